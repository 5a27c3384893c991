/*
 * Shows a store heading and, from the session DataTable "mytable", either a list of stores, the
 * wrapped order list for the current store, or both. The host sets nowstone and
 * setorderlistvisible before Load. The heading is the shop name for stone "0" or when there is no
 * session table. Otherwise it comes from the table or the database.
 */
using System;
using System.Data;
using System.Resources;

namespace lanvoza.NET.hishopascx
{
    public class morestone : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DataList DataList1;
        protected lanvoza.NET.hishopascx.Gwc_order_list_old Gwc_order_list1;

        protected System.Resources.ResourceManager rm;
        /// <summary>
        /// "0" stands for the shop as a whole rather than a single store.
        /// </summary>
        private string nowstone = "0";


        private bool orderlistvisible = true;
        private void Page_Load(object sender, System.EventArgs e)
        {
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.morestone_lanvoza", typeof(morestone).Assembly);
            // Both lists start hidden, and the branches below decide which ones to show.
            DataList1.Visible = false;
            Gwc_order_list1.Visible = false;
            if (Session["mytable"] != null)
            {
                DataTable s = (DataTable)Session["mytable"];

                // With 3 rows the DataList is always bound. With 1 row it is bound only when the
                // order list is turned off. With 0 rows neither list is shown.
                if (s.DefaultView.Count > 0)
                {
                    if (s.DefaultView.Count > 1)
                    {
                        DataList1.DataSource = s;
                        DataList1.DataBind();
                        DataList1.Visible = true;
                    }
                    else if (!orderlistvisible)
                    {

                        DataList1.DataSource = s.DefaultView;
                        DataList1.DataBind();
                        DataList1.Visible = true;
                    }
                    if (orderlistvisible)
                    {
                        // List type 0 is combined with the current store id before listbind, the
                        // order the wrapper relies on.
                        Gwc_order_list1.setlisttype = 0;
                        Gwc_order_list1.setstoneid = nowstone;
                        Gwc_order_list1.listbind();
                        Gwc_order_list1.Visible = true;
                    }


                }
                if (nowstone == "0")
                {
                    // With the session table present and nowstone "0", the shop name from config
                    // is used.
                    Label1.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname");
                }

                else
                {
                    if (orderlistvisible)
                    {
                        // The name comes from the first row with this stoneid, if any.
                        DataRow[] stonerows = s.Select("stoneid='" + nowstone + "'");
                        if (stonerows.Length > 0)
                        {
                            Label1.Text = stonerows[0]["stonename"].ToString();
                        }
                    }
                    else
                    {
                        lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
                        int stoneid;
                        // A nowstone value that is not numeric leaves stoneid at 0 before the
                        // lookup.
                        int.TryParse(nowstone, out stoneid);
                        Label1.Text = myshop.fantionGetvalue("select stonename from LANVOZA_stoneuser where id=" + stoneid);
                    }
                }

            }
            else
            {
                // With no session table, only the shop name is shown and both lists stay hidden.
                Label1.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname");
            }

        }

        /// <summary>
        /// Must be set before Load, since Page_Load reads it.
        /// </summary>
        public string setnowstone
        {
            set
            {
                nowstone = value;
            }

        }

        /// <summary>
        /// Defaults to true, which makes the order list show whenever the session table has rows.
        /// </summary>
        public bool setorderlistvisible
        {
            set
            {
                orderlistvisible = value;
            }

        }


        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
