/*
 * Prepares the help page head. On the first request with a numeric id in the query string, it
 * writes the stylesheet link for the style under setting key '-1'. No title is set and nothing
 * redirects, so a missing or non-numeric id leaves the head without a stylesheet.
 */
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace lanvoza.NET
{
    public class viewhelp : Page
    {
        protected HtmlGenericControl css;
        protected HtmlGenericControl titli;
        protected HtmlTable allpage;
        protected HtmlGenericControl nogoods;
        protected HtmlGenericControl processed;
        protected ResourceManager rm;

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // rm is created only on the first request, so it stays null during postbacks.
                this.rm = new ResourceManager("lanvoza.NET.viewhelp_lanvoza", typeof(viewhelp).Assembly);
                // The id is validated here but not read further. It only gates the stylesheet
                // link.
                if ((this.Request.QueryString["id"] != null) && hishopcheck.hishopcheck_isnum(this.Request.QueryString["id"]))
                {
                    string str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
                    lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
                    str = ctables.lanvoza_GetStylePath(str, "GMycss.css");
                    // The path from lanvoza_GetStylePath is placed under style/.
                    this.css.InnerHtml = "<LINK href=\"style/" + str + "\" type=\"text/css\" rel=\"stylesheet\">";
                }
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
