/*
 * Renders the cart page around the Newindex viewgwc user control. Page_Load resolves the
 * stylesheet and images.xml paths for the style under setting key '-1'. On the first request it
 * writes the stylesheet link, gives the cart control three icons read from images.xml and sets the
 * title.
 */
using lanvoza.NET.hishopascx;
using lanvoza.NET.Newindex;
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
    public class viewgwc : Page
    {
        protected HtmlGenericControl titli;
        protected HtmlGenericControl css;
        protected ResourceManager rm;
        /// <summary>
        /// style holds the images.xml path and cssstyle the stylesheet path. Neither has the style/
        /// prefix, which is added where they are used.
        /// </summary>
        private string style;
        private string cssstyle;
        protected HtmlTable allpage;
        private lanvoza.NET.tables.ctables mytable;
        /// <summary>
        /// This type is fully qualified because the page class itself is also named viewgwc.
        /// </summary>
        protected lanvoza.NET.Newindex.viewgwc Viewgwc1;

        private void Page_Load(object sender, EventArgs e)
        {
            // Both paths are resolved on every request, postbacks included, though only the first
            // request uses them below.
            this.mytable = new lanvoza.NET.tables.ctables();
            this.style = this.mytable.lanvoza_GetStylePath(hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1"), "images.xml");
            this.cssstyle = this.mytable.lanvoza_GetStylePath(hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1"), "GMycss.css");
            this.rm = new ResourceManager("lanvoza.NET.viewgwc_Lanvoza", typeof(viewgwc).Assembly);
            if (!this.Page.IsPostBack)
            {
                this.css.InnerHtml = "<LINK href=\"style/" + this.cssstyle + "\" type=\"text/css\" rel=\"stylesheet\">";
                // The keys ICON_err, ICON_hint and add2gift are looked up in the style's
                // images.xml and go to icon, icon2 and icon3 in that order.
                this.Viewgwc1.icon = this.mytable.lanvoza_GetstyleIcon("style/" + this.style, "ICON_err");
                this.Viewgwc1.icon2 = this.mytable.lanvoza_GetstyleIcon("style/" + this.style, "ICON_hint");
                this.Viewgwc1.icon3 = this.mytable.lanvoza_GetstyleIcon("style/" + this.style, "add2gift");
                // The title joins the shopname setting and the resource title with a dash.
                this.titli.InnerHtml = "<title>" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") + " - " + this.rm.GetString("title") + "</title>";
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
