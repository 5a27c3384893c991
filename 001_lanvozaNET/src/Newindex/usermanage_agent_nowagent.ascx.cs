/*
 * Displays the name of the viewer's own agent level. The agent list writes it on each bind when
 * the viewer's level is 1, 2 or 3.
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
    ///	usermanage_agent_nowagent 的摘要说明。
    /// </summary>
    public class usermanage_agent_nowagent : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal nowagent;
        private void Page_Load(object sender, System.EventArgs e)
        {
        
        }
        public string lanvoza_set_nowagent
        {
            set
            {
                // The value is shown as given. For any other level nothing sets it, and the
                // Literal keeps its markup text.
                nowagent.Text = value;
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
