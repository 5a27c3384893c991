/*
 * Lists visible goods with their type, agent prices and margins in a paged DataGrid. A search
 * control calls one of the two search setters, which builds a WHERE fragment in strsql, copies it
 * to ViewState and then calls lanvoza_bind_list. On a page change the fragment is read back from
 * ViewState before rebinding, so the filter survives paging. After each bind, columns are hidden
 * according to the session's agent level.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    public class usermanage_agentview_list : System.Web.UI.UserControl
    {
        protected DataGrid DataGrid1;
        private lanvoza.NET.shop.shopfanction myshop;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void lanvoza_bind_list()
        {
            myshop = new lanvoza.NET.shop.shopfanction();
            // Each lirun column is goodsmoney2 minus that level's price: goodsmoney2 100 and
            // agentonemoney 80 give agentonelirun 20. Only rows with visible=1 are listed.
            string mystrsql = @"select t1.goodsid,t1.goodsname,t1.goodsmoney,
									t1.goodsmoney2,t1.agentonemoney,t1.goodsmoney2-t1.agentonemoney as agentonelirun,
									t1.agenttwomoney,t1.goodsmoney2-t1.agenttwomoney as agenttwolirun,
									t1.agentthreemoney,t1.goodsmoney2-t1.agentthreemoney as agentthreelirun,t2.goodstype,t1.goodstypeid
									 from lanvoza_goods t1 join lanvoza_type t2 on t1.goodstypeid=t2.id  where t1.visible=1 ";
            // strsql must begin with " and " because it is appended after the WHERE clause. The
            // ORDER BY keeps goods grouped by type.
            mystrsql = mystrsql + strsql + " order by t2.id,t1.id";
            DataSet ds = myshop.fanctiondataset(mystrsql);
            DataGrid1.DataSource = ds;
            DataGrid1.DataBind();
            // Columns are hidden by fixed index, so reordering the grid's columns in markup
            // changes what each level sees. Level "1" keeps all columns and "2" hides 4–5. "3" or
            // any other value hides 4–7, and no level or "0" hides 4–9.
            if (Session["agent"] != null && Session["agent"].ToString() != "0")
            {
                switch (Session["agent"].ToString())
                {
                    case "1":
                        break;
                    case "2":
                        DataGrid1.Columns[4].Visible = false;
                        DataGrid1.Columns[5].Visible = false;
                        break;
                    case "3":
                        DataGrid1.Columns[4].Visible = false;
                        DataGrid1.Columns[5].Visible = false;
                        DataGrid1.Columns[6].Visible = false;
                        DataGrid1.Columns[7].Visible = false;
                        break;
                    default:
                        DataGrid1.Columns[4].Visible = false;
                        DataGrid1.Columns[5].Visible = false;
                        DataGrid1.Columns[6].Visible = false;
                        DataGrid1.Columns[7].Visible = false;
                        break;

                }

            }
            else
            {
                DataGrid1.Columns[4].Visible = false;
                DataGrid1.Columns[5].Visible = false;
                DataGrid1.Columns[6].Visible = false;
                DataGrid1.Columns[7].Visible = false;
                DataGrid1.Columns[8].Visible = false;
                DataGrid1.Columns[9].Visible = false;
            }

        }

        private string strsql = "";
        protected override void OnInit(EventArgs e)
        {
            // 必需的设计器支持
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // Restores the filter set on an earlier request; without it, a page change would list
            // all goods.
            if (ViewState["strsql"] != null)
            {
                strsql = ViewState["strsql"].ToString();
            }
            this.lanvoza_bind_list();
        }

        public string lanvoza_set_searchby_goodsname
        {
            set
            {
                this.DataGrid1.CurrentPageIndex = 0;
                // Quotes are doubled, so "O'Neil" appears as O''Neil inside the literal. A null or
                // empty value gives like '%%', which matches every name.
                strsql = " and t1.goodsname like '%" + (value ?? "").Replace("'", "''") + "%' ";
                ViewState["strsql"] = strsql;
            }
        }

        public string lanvoza_set_searchby_goodsid
        {
            set
            {
                this.DataGrid1.CurrentPageIndex = 0;
                long goodsid;
                // "12" gives " and t1.goodsid = 12". Text that is not a whole number, including
                // empty text, gives " and 1=0 ", which returns no rows.
                if (long.TryParse(value, out goodsid))
                {
                    strsql = " and t1.goodsid = " + goodsid;
                }
                else
                {
                    strsql = " and 1=0 ";
                }
                ViewState["strsql"] = strsql;
            }
        }
    }
}
