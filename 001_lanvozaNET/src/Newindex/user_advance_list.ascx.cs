/*
 * Binds the rows of lanvoza_advanceXX for one user into a paged DataGrid and rewrites the type,
 * amount and source cells of each row. The host page sets the filter properties, which store SQL
 * fragments, and then calls lanvoza_bind_list. databind chooses the user id, appends the stored
 * fragments to the query and binds the grid. Page_Load only gates access by session. The fragment
 * fields start empty on each request, so a paging postback uses only the fragments set again
 * during that request.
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
    /// <summary>
    /// Member ledger grid: lists rows of lanvoza_advanceXX for one user, newest first, narrowed by
    /// the date and type filters set through the properties below.
    /// </summary>
    public class usermanage_advance_list : cs.myascx
    {
        /// <summary>
        /// Column headers 1 to 4 are set in databind. ItemDataBound rewrites cells 1 to 3 and
        /// expects a HyperLink as the first control of cell 3.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid moneyfulist;

        shop.shopfanction myshop = new shop.shopfanction();
        private usermanage_err ue;
        /// <summary>
        /// Colour for rows whose type reads False. The color property replaces it.
        /// </summary>
        string outcolor = "#ff0000";
        /// <summary>
        /// Colour for every other row. The color2 property replaces it.
        /// </summary>
        string incolor = "#0000ff";
        /// <summary>
        /// Each non-empty fragment begins with " and ", so any mix of them can follow the userid
        /// condition. An empty string adds no condition.
        /// </summary>
        string thefromdate = "";
        string thetodate = "";
        string theselecttype = "";
        /// <summary>
        /// Admins pass even without a member session, which lets databind show another user's rows
        /// from the id query value. Anyone else without a complete session is redirected and the
        /// response ends.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["userid"] == null || Session["id"] == null || Session["isok"].ToString() != "ok")
            {

                if (Session["isadmin"] != null && (int)Session["isadmin"] == 1)
                {
                    return;
                }
                else
                {
                    Response.Redirect("loggin.aspx?ReturnUrl=usermanage_advance.aspx", true);
                    return;
                }
            }
        }

        /// <summary>
        /// Call this after setting the filter properties, because databind reads the fragment
        /// fields at call time.
        /// </summary>
        public void lanvoza_bind_list()
        {
            databind();
        }
        private void databind()
        {

            lanvoza_bind_rm("usermanage_advance_lanvoza", typeof(usermanage_advance_list).Assembly);

            if (this.Page.FindControl("usermanage_err") != null)
            {
                ue = (usermanage_err)this.Page.FindControl("usermanage_err");
            }
            // Headers are filled on first load only, and the grid's columns keep them in view
            // state on postback.
            if (!this.Page.IsPostBack)
            {
                moneyfulist.Columns[1].HeaderText = rm.GetString("datagrid_headertext1");
                moneyfulist.Columns[2].HeaderText = rm.GetString("datagrid_headertext2");
                moneyfulist.Columns[3].HeaderText = rm.GetString("datagrid_headertext3");
                moneyfulist.Columns[4].HeaderText = rm.GetString("datagrid_headertext4");
            }
            string getrequest = "";
            // An admin with a numeric id in the query string sees that user's rows; otherwise the
            // member's own session id is used. The id is placed unquoted in the SQL, so only a
            // value that passes the numeric check is taken from the query string.
            if (Session["isadmin"] != null && (int)Session["isadmin"] == 1 && Request.QueryString["id"] != null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
            {
                getrequest = Request.QueryString["id"];
            }
            else if (Session["id"] != null && Session["id"].ToString() != "")
            {
                getrequest = Session["id"].ToString();
            }
            // When neither source gives an id, nothing is bound and the grid stays empty.
            if (getrequest != "")
            {
                // Example: for id 12 with only type 1 chosen, the query is "select * from
                // lanvoza_advanceXX where userid=12" followed by the text condition and then
                // "order by id desc".
                string sql = "select * from lanvoza_advanceXX where userid=" + getrequest + " " + thefromdate + thetodate + theselecttype + " order by id desc";
                DataSet ds = myshop.fanctiondataset(sql);
                if (ds != null)
                {

                    moneyfulist.DataSource = ds;
                    moneyfulist.DataBind();

                }
            }

        }
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            moneyfulist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.moneyfulist_PageIndexChanged);
            moneyfulist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moneyfulist_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// The new index must be set before rebinding. The query runs again because the grid holds
        /// no data source across postbacks.
        /// </summary>
        private void moneyfulist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            moneyfulist.CurrentPageIndex = e.NewPageIndex;
            databind();
        }

        private void moneyfulist_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows have a DataItem, so header, footer and pager items are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRowView rowView = (DataRowView)e.Item.DataItem;

                // A boolean column value prints as "False". Those rows get the out label in
                // outcolor, and every other row gets the in label in incolor.
                if (rowView["type"].ToString() == "False")
                {
                    e.Item.Cells[1].Text = "<font color=" + outcolor + ">" + rm.GetString("out") + "</font>";
                }
                else
                {
                    e.Item.Cells[1].Text = "<font color=" + incolor + ">" + rm.GetString("in") + "</font>";
                }
                // Appends the configured value stored under the key moneyfu to the amount text
                // already rendered in cell 2.
                e.Item.Cells[2].Text = e.Item.Cells[2].Text + " " + hishopwebconfig.lanvoza_static_Gethishopwebconfig("moneyfu");
                HyperLink explainlink = (HyperLink)e.Item.Cells[3].Controls[0];
                // The who column holds either admin or an order id. Admin rows get only label
                // text. Order rows show the id and link to vieworder.aspx with it.
                if (rowView["who"].ToString() == "admin")
                {
                    explainlink.Text = rm.GetString("admin");
                }
                else
                {
                    explainlink.Text = rm.GetString("order") + rowView["who"].ToString();
                    explainlink.NavigateUrl = this.Page.ResolveUrl("vieworder.aspx?orderid=" + rowView["who"].ToString());
                }
            }
        }
        /// <summary>
        /// 提现页面用来确认显示底部时和收入交易的提示
        /// </summary>
        public string color
        {
            // The value is inserted unquoted into the font tag for rows whose type is False.
            set
            {
                outcolor = value;

            }


        }
        /// <summary>
        /// 提现页面用来确认班底部时和支出交易的提示
        /// </summary>
        public string color2
        {
            // The value is inserted unquoted into the font tag for rows whose type is not False.
            set
            {
                incolor = value;

            }
        }
        /// <summary>
        /// 日期查询(起始)
        /// </summary>
        public string lanvoza_set_fromdate
        {
            set
            {

                // Single quotes are doubled so the value stays a single SQL literal, and null
                // becomes an empty literal.
                thefromdate = " and datetime>='" + (value ?? "").Replace("'", "''") + "' ";
            }

        }
        /// <summary>
        /// 日期查询(结束)
        /// </summary>
        public string lanvoza_set_todate
        {
            set
            {

                // Works like the start date but compares with <=, so the bound is inclusive.
                thetodate = " and datetime<='" + (value ?? "").Replace("'", "''") + "' ";
            }
        }
        /// <summary>
        /// 所有类型
        /// </summary>
        public string lanvoza_set_type
        {
            set
            {

                // Values other than "0" and "1" leave the fragment unchanged, and it starts empty.
                // "1" keeps only rows whose text column equals the second option of the type
                // dropdown.
                switch (value)
                {
                    case "0":
                        theselecttype = "";
                        break;
                    case "1":
                        theselecttype = " and text='代理提成' ";
                        break;

                }
            }
        }
    }
}
