/*
 * Sets the head of a page open to every visitor. On every request, postbacks included, it writes
 * the stylesheet link for the style given by the '-1' setting and a title made of the shop name
 * and the resource title. There is no login or query check.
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
    public class view_addvote : Page
    {
        protected HtmlGenericControl nogoods;
        protected HtmlTable allpage;
        protected HtmlForm Form1;
        protected HtmlGenericControl titli;
        protected HtmlGenericControl css;
        private int count;
        protected ResourceManager rm;

        private void Page_Load(object sender, EventArgs e)
        {
            // Strings come from the view_addvote_Lanvoza resource set in this page's assembly.
            this.rm = new ResourceManager("lanvoza.NET.view_addvote_Lanvoza", typeof(view_addvote).Assembly);
            // This setup is not wrapped in an IsPostBack test, so it repeats on each postback.
            string str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
            lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
            str = ctables.lanvoza_GetStylePath(str, "GMycss.css");
            // The stylesheet path from lanvoza_GetStylePath is placed under the style/ folder.
            this.css.InnerHtml = "<LINK href=\"style/" + str + "\" type=\"text/css\" rel=\"stylesheet\">";
            this.titli.InnerHtml = "<title>" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") + " - " + this.rm.GetString("title") + "</title>";
        }

        /// <summary>
        /// Page_Load is attached to Load before the base init runs.
        /// </summary>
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
