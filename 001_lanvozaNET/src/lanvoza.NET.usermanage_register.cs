/*
 * Code-behind for a signed-in member page that, on first load, writes the stylesheet link and a
 * title holding only the shop name. A request without a complete login session is redirected to
 * loggin.aspx, with usermanage_register.aspx as the ReturnUrl.
 */
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Mail;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace lanvoza.NET
{
    public class usermanage_register : Page
    {
        protected HtmlGenericControl css;
        protected HtmlGenericControl titli;

        private void Page_Load(object sender, EventArgs e)
        {
            // A login is complete only when userid and id are in the session and isok reads 'ok'.
            if ((this.Session["userid"] != null) && (this.Session["id"] != null) && (this.Session["isok"].ToString() == "ok"))
            {
                // Head markup is built on the first request only.
                if (!this.Page.IsPostBack)
                {
                    // lanvoza_GetStylePath receives the '-1' setting value and the file name. Its
                    // result is used under style/.
                    string str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
                    lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
                    str = ctables.lanvoza_GetStylePath(str, "GMycss.css");
                    this.css.InnerHtml = "<LINK href=\"style/" + str + "\" type=\"text/css\" rel=\"stylesheet\">";
                    // This page has no ResourceManager, so the title is just the shopname setting
                    // followed by a space.
                    this.titli.InnerHtml = "<title>" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") + " </title>";
                }
            }
            else
            {
                // Redirects to login with this page as ReturnUrl and ends the response.
                this.Response.Redirect("loggin.aspx?ReturnUrl=usermanage_register.aspx", true);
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
