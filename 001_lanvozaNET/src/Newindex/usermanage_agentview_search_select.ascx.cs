/*
 * Wraps the dropdown that chooses the search field; the agent-view search button reads its value,
 * treating "goodsname" as a name search and anything else as an ID search.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    public class usermanage_agentview_search_select : System.Web.UI.UserControl
    {
        protected DropDownList DropDownList1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns the selected item's value, not its display text.
        /// </summary>
        public string lanvoza_get_select
        {
            get
            {
                return this.DropDownList1.SelectedValue;
            }
        }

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
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
