/*
 * Code-behind for a signed-in member page that writes a stylesheet link and a resource-based title
 * on first load. A visitor without a complete login session is redirected to loggin.aspx, with
 * usermanage_ordertemp.aspx as the ReturnUrl.
 */
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace lanvoza.NET
{
    public class usermanage_ordertemp2 : Page
    {
        protected Label id;
        protected HtmlGenericControl titli;
        protected HtmlGenericControl css;
        protected HtmlTable allpage;
        protected ResourceManager rm;

        private void Page_Load(object sender, EventArgs e)
        {
            // Strings come from the usermanage_ordertemp_lanvoza resource set in this page's
            // assembly. The ResourceManager is created before the login check, on every request.
            this.rm = new ResourceManager("lanvoza.NET.usermanage_ordertemp_lanvoza", typeof(usermanage_ordertemp2).Assembly);
            // All three session conditions must hold: userid and id present, and isok equal to
            // 'ok'. Otherwise the request is redirected.
            if ((this.Session["userid"] != null) && (this.Session["id"] != null) && (this.Session["isok"].ToString() == "ok"))
            {
                // Head markup is written only on the first request, not on postbacks.
                if (!this.Page.IsPostBack)
                {
                    // The style path is built from the setting under key '-1' and GMycss.css, then
                    // prefixed with style/ in the link tag.
                    string str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
                    lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
                    str = ctables.lanvoza_GetStylePath(str, "GMycss.css");
                    this.css.InnerHtml = "<LINK href=\"style/" + str + "\" type=\"text/css\" rel=\"stylesheet\">";
                    this.titli.InnerHtml = "<title>" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") + " - " + this.rm.GetString("title") + "</title>";
                }
            }
            else
            {
                // Redirect with true ends the request here, so no page output follows.
                this.Response.Redirect("loggin.aspx?ReturnUrl=usermanage_ordertemp.aspx", true);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
