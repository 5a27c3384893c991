/*
 * Lets the buyer pick a delivery time. The radio list always has a fixed first item and, when the
 * issenddate setting is "1", a second item that reveals the System_Selectdate picker.
 * lanvoza_get_selectdate returns "0" for the first item, or the picker's lanvoza_getdatetime
 * otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
    public class add2order_senddate : System.Web.UI.UserControl
    {
        protected RadioButtonList selectdate;
        protected System_Selectdate System_Selectdate1;

        private void Page_Load(object sender, EventArgs e)
        {
            // Items are added only on the first load; on postback they return from view state, and
            // adding them again would duplicate them.
            if (this.Page.IsPostBack == false)
            {
                selectdate.Items.Add("尽快");
                // Unless issenddate is exactly "1", the list has a single item and the picker can
                // never be shown.
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("issenddate") != "" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("issenddate") == "1")
                {
                    selectdate.Items.Add("特定的时间");
                }
                selectdate.SelectedIndex = 0;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.selectdate.SelectedIndexChanged += new System.EventHandler(this.selectdate_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void selectdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectdate.SelectedIndex == 0)
            {
                System_Selectdate1.Visible = false;
            }
            else
            {
                System_Selectdate1.Visible = true;
            }
        }
        public string lanvoza_get_selectdate
        {
            get
            {
                // The first item returns "0" whatever the picker holds, so callers can treat "0"
                // as meaning no specific time.
                if (selectdate.SelectedIndex == 0)
                {
                    return "0";
                }
                else
                {
                   return System_Selectdate1.lanvoza_getdatetime;
                }
            }
        }
        /// <summary>
        /// A value of 1 lays the items out horizontally; any other value, including 0, lays them
        /// out vertically.
        /// </summary>
        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    selectdate.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    selectdate.RepeatDirection = RepeatDirection.Vertical;
                }
            }
        }
        public int listnum
        {
            set { selectdate.RepeatColumns = value; }
        }
    }
}
