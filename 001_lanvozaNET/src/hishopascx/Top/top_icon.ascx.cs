/*
 * Points the header logo image and its link at the logo and shopwebadd settings on every request.
 */
using System;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopascx.Top
{
    public class top_icon : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlAnchor logourl;
        protected System.Web.UI.HtmlControls.HtmlImage Logo;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The setting is prefixed with ..\ rather than passed through ResolveUrl, so where the
            // image points depends on the requesting page's folder.
            this.Logo.Src = "..\\"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("logo");
            // The link target is used exactly as configured.
            this.logourl.HRef = hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopwebadd");
        }

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
