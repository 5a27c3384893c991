/*
 * Shows one enlarged image whose address arrives as the imageurl query value, the form of link the
 * goods page builds for its zoom link. Without that value the imageurl control keeps whatever the
 * markup gives it.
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
    public class viewbigimages : Page
    {
        protected HtmlGenericControl imageurl;

        private void Page_Load(object sender, EventArgs e)
        {
            if (this.Request.QueryString["imageurl"] != null)
            {
                // HtmlEncode is applied before the value is placed inside the single-quoted src
                // attribute.
                this.imageurl.InnerHtml = "<img src='" + HttpUtility.HtmlEncode(this.Request.QueryString["imageurl"]) + "' border=0>";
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
