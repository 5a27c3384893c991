/*
 * On a first, non-postback load, writes a description meta tag into Literal1, taking its content
 * from the site setting "site_description". On postbacks the tag is not rebuilt, and the Literal
 * keeps its earlier text through view state.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class System_Description : UserControl
    {
        protected Literal Literal1;

        protected override void OnInit(EventArgs e)
        {
            // Page_Load is attached here, before the Load phase begins.
            this.InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.Literal1.Text = "<meta name=\"description\" content=\"" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_description") + "\">";
            }
        }
    }
}
