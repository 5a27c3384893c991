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
    ///	user_agent_link 的摘要说明。
    /// </summary>
    public class usermanage_agent_link : System.Web.UI.UserControl
    {
        /// <summary>
        /// Shows the reseller's referral link to the welcome page.
        /// </summary>
        protected System.Web.UI.WebControls.Literal Literal1;
        string id;
        private void Page_Load(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Must be set before lanvoza_bind_list, since the link is built from it.
        /// </summary>
        public string lanvoza_set_id
        {
            set
            {
                id = value;
            }
        }
        public void lanvoza_bind_list()
        {

            // Always uses http and the host name the request came in on, so the link follows
            // whatever name the site was opened under.
            Literal1.Text = "http://"+Request.ServerVariables["SERVER_NAME"]  + Page.ResolveUrl("~/welcome.aspx?id="+id);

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
