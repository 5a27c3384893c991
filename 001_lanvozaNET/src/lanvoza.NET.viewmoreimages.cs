/*
 * Lists the extra images of one goods item as a column of image tags. Rows of
 * lanvoza_goodsmoreimages for the goods id are joined to lanvoza_file through the url column to
 * get each file's address.
 */
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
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
    public class viewmoreimages : Page
    {
        protected HtmlGenericControl mylabel;

        private void Page_Load(object sender, EventArgs e)
        {
            // There are three checks in order: present, non-empty and accepted by
            // hishopcheck_isnum. Failing any one leaves mylabel as the markup defines it.
            if ((this.Request.QueryString["goodsid"] != null) && (this.Request.QueryString["goodsid"] != "") && hishopcheck.hishopcheck_isnum(this.Request.QueryString["goodsid"]))
            {
                shopfanction function = new shopfanction();
                string str = "select t2.filewidth,t2.filehigh,t2.fileurl from lanvoza_file t2 join lanvoza_goodsmoreimages t1 on t1.url=t2.id where t1.goodsid=" + this.Request.QueryString["goodsid"];
                SqlDataReader reader = function.fanctiondatareader(str);
                while (reader.Read())
                {
                    // Each row appends one paragraph, in the order the reader returns rows.
                    // ResolveUrl turns an app-relative '~/' address into one the browser can load,
                    // and no rows leaves the label unchanged.
                    this.mylabel.InnerHtml = this.mylabel.InnerHtml + "<p><img src='" + base.ResolveUrl(reader["fileurl"].ToString()) + "' border=0></p>";
                }
                reader.Close();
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
