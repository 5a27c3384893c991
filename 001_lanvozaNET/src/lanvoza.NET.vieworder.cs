/*
 * Opens an order view page to three kinds of visitor and sends everyone else to loggin.aspx.
 * Page_Load decides access first. Then, on the first request only, it fills three error labels
 * from resources and writes the stylesheet link.
 */
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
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
    public class vieworder : Page
    {
        protected Label id;
        protected Button isok;
        protected HtmlGenericControl titli;
        protected HtmlTable allpage;
        protected HtmlTable imagesTable;
        protected HtmlTable nowpaymentTable;
        protected HtmlTable texttable;
        protected HtmlTable paymentmodexxTable;
        protected HtmlTable paymentmodetable;
        protected Label paymentmodeErr;
        protected HtmlTable paymentareatable;
        protected Label paymentareaErr;
        protected HtmlTable delivergoodstable;
        protected Label delivergoodsErr;
        protected HtmlGenericControl css;
        protected HtmlGenericControl othenowpayment;
        protected ResourceManager rm;
        protected HtmlGenericControl firstview;

        private void Page_Load(object sender, EventArgs e)
        {
            shopfanction function = new shopfanction();
            // && binds tighter than ||, so any one of three cases grants access. The first is a
            // logged-in member (userid, id, isok 'ok') with a numeric orderid. The second is a
            // session whose isadmin holds the int 1, with no orderid check. The third is a session
            // stoneid equal to the stoneid column of that order. Example: session stoneid '5' with
            // orderid=100, whose row stores 5, passes. Because of short-circuiting, the database
            // lookup runs only when the earlier tests fail. The (int) cast requires isadmin to
            // hold a boxed int.
            if (((this.Session["userid"] != null) && (this.Session["id"] != null) && ((this.Session["isok"].ToString() == "ok") && (this.Request.QueryString["orderid"] != null))) && hishopcheck.hishopcheck_isnum(this.Request.QueryString["orderid"]) || ((((this.Session["isadmin"] != null) && (((int) this.Session["isadmin"]) == 1)) || ((this.Session["stoneid"] != null) && (this.Request.QueryString["orderid"] != null) && hishopcheck.hishopcheck_isnum(this.Request.QueryString["orderid"]) && (this.Session["stoneid"].ToString() == function.fantionGetvalue("select stoneid from lanvoza_order where id=" + this.Request.QueryString["orderid"]))))))
            {
                // rm is created only after access is granted, so redirected requests never load
                // resources.
                this.rm = new ResourceManager("lanvoza.NET.vieworder_lanvoza", typeof(vieworder).Assembly);
                if (!this.Page.IsPostBack)
                {
                    // Resource keys err_1, err_2 and err_3 fill the payment area, delivery and
                    // payment mode error labels in that order.
                    this.paymentareaErr.Text = this.rm.GetString("err_1");
                    this.delivergoodsErr.Text = this.rm.GetString("err_2");
                    this.paymentmodeErr.Text = this.rm.GetString("err_3");
                    // The '-1' setting value and GMycss.css go to lanvoza_GetStylePath, and the
                    // result is used under style/.
                    string str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
                    lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
                    str = ctables.lanvoza_GetStylePath(str, "GMycss.css");
                    this.css.InnerHtml = "<LINK href=\"style/" + str + "\" type=\"text/css\" rel=\"stylesheet\">";
                }
            }
            else
            {
                // No ReturnUrl is passed, unlike the member pages. endResponse true stops the
                // request.
                this.Response.Redirect("loggin.aspx", true);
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
