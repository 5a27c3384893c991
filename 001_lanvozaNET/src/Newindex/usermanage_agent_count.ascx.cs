/*
 * Shows the total number of members listed under the current agent. The agent list writes this
 * value on first load from its unfiltered query.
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
    /// <summary>
    ///	usermanage_agent_count 的摘要说明。
    /// </summary>
    public class usermanage_agent_count : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal count;

        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        public string lanvoza_set_agentcount
        {
            set
            {
                // The string is shown as given. The Literal keeps it in view state across
                // postbacks.
                count.Text = value;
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
            this.Load += new System.EventHandler(this.Page_Load);

        }

    }
}
