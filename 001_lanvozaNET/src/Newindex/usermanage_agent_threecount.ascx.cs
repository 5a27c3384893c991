/*
 * Shows how many of the viewer's listed members are at level 3. The agent list counts them from
 * its unfiltered query on first load.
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
    ///	usermanage_agent_threecount 的摘要说明。
    /// </summary>
    public class usermanage_agent_threecount : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal threecount;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
        }
        public string lanvoza_set_threecount
        {
            set 
            {
                // Shown as given. The Literal keeps it in view state across postbacks, and before
                // it is set the markup text shows.
                threecount.Text = value;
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
