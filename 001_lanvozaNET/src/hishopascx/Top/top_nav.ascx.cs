/*
 * Sets the header navigation icons: on the first request it hides the stoneadd link and its icon
 * and points each of the six other icons at a default image under ~/images/icon/, while write-only
 * properties let a hosting page set any of those images.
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
    public class top_nav : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlImage ICON_userreg;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_userlogin;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_usermanage;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_orderseach;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_viewgwc;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_help;
        protected System.Web.UI.HtmlControls.HtmlAnchor stoneadd;
        protected System.Web.UI.HtmlControls.HtmlImage ICON_stone;
        protected System.Resources.ResourceManager rm;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                rm = new ResourceManager("lanvoza.NET.hishopascx.top_Lanvoza", typeof(top).Assembly);
                // Hidden unconditionally; nothing in this control shows them again.
                this.stoneadd.Visible = false;
                this.ICON_stone.Visible = false;
                // base.ResolveUrl resolves against the control's own folder, but these paths start
                // with "~/", so they become app-rooted wherever the control is placed.
                ICON_userreg.Src = base.ResolveUrl("~/images/icon/top_userreg.gif" );
                ICON_userlogin.Src = base.ResolveUrl( "~/images/icon/top_userloggin.gif");
                ICON_usermanage.Src = base.ResolveUrl("~/images/icon/top_usermanage.gif");
                ICON_orderseach.Src = base.ResolveUrl("~/images/icon/top_order.gif");
                ICON_viewgwc.Src = base.ResolveUrl("~/images/icon/top_gwc.gif");
                ICON_help.Src = base.ResolveUrl("~/images/icon/top_faq.gif");

            }
        }
       
        /// <summary>
        /// Setters use Page.ResolveUrl, so a value without "~/" is resolved relative to the hosting
        /// page's folder rather than this control's; a "~/" value becomes app-rooted either way.
        /// </summary>
        public string userregimg
        {
             set { ICON_userreg.Src =this.Page.ResolveUrl( value ); }
        }
        public string userloginimg
        {

            set { ICON_userlogin.Src =this.Page.ResolveUrl( value ); }
        }
        public string usermanageimg
        {

            set { ICON_usermanage.Src =this.Page.ResolveUrl (value ); }
        }
        public string ordersearchimg
        {

            set { ICON_orderseach.Src = this.Page.ResolveUrl( value ); }
        }
        public string viewgwcimg
        {

            set { ICON_viewgwc.Src =this.Page.ResolveUrl( value ); }
        }
        public string helpimg
        {

            set { ICON_help.Src =this.Page.ResolveUrl( value ); }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
