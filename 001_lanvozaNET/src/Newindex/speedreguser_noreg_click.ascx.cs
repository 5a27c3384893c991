/*
 * Offers one-click registration through a text button or an image button. A click creates a user
 * account with a generated user id and password, signs that account into the session and redirects
 * to add2order.aspx. Page_Load creates the shopfanction helper and chooses which button is
 * visible, if any. Both buttons route into onclick, which runs after Load and needs that helper.
 */
namespace lanvoza.NET.Newindex
{
    using lanvoza.NET.check;
    using lanvoza.NET.shop;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class speedreguser_noreg_click : UserControl
    {
        protected Button click;
        protected ImageButton imageclick;
        private string imgurl;
        private shopfanction myshop;

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
        private void click_Click(object sender, EventArgs e)
        {
            this.onclick();
        }

        private void imageclick_Click(object sender, ImageClickEventArgs e)
        {
            this.onclick();
        }
        private void InitializeComponent()
        {
            this.click.Click += new EventHandler(this.click_Click);
            this.imageclick.Click += new ImageClickEventHandler(this.imageclick_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Returns the parsed long re-formatted as text, or "0" when the value does not parse.
        /// Example: " 0012 " gives "12" and "12a" gives "0".
        /// </summary>
        private static string numberorzero(string value)
        {
            long number;
            if (long.TryParse(value, out number))
            {
                return number.ToString();
            }
            return "0";
        }

        public void onclick()
        {
            // Four random bytes from the cryptographic generator are reduced modulo 1,000,000 and
            // zero-padded. Example: 4294967295 gives "967295" and 42 gives "000042".
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider())
            {
                provider.GetBytes(buffer);
            }
            string str = (BitConverter.ToUInt32(buffer, 0) % 1000000).ToString("000000");
            // A non-empty defaultpass setting replaces the random password for every account
            // created here.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultpass") != "")
            {
                str = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultpass");
            }
            // Only the uppercase MD5 hex digest is stored, and the plain password is not used
            // again in this method.
            string str1 = FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5");
            // The user id is the local time to hundredths of a second, 16 digits long.
            string str3 = DateTime.Now.ToString("yyyyMMddHHmmssff");
            string str4 = "0";
            string str5 = "0";
            string str6 = "0";
            string str7 = "0";
            if ((base.Session["agentoneid"] != null) && (base.Session["agentoneid"].ToString() != ""))
            {
                str4 = numberorzero(base.Session["agentoneid"].ToString());
            }
            if ((base.Session["agenttwoid"] != null) && (base.Session["agenttwoid"].ToString() != ""))
            {
                str5 = numberorzero(base.Session["agenttwoid"].ToString());
            }
            if ((base.Session["agentthreeid"] != null) && (base.Session["agentthreeid"].ToString() != ""))
            {
                str6 = numberorzero(base.Session["agentthreeid"].ToString());
            }
            if ((base.Session["agentnow"] != null) && (base.Session["agentnow"].ToString() != ""))
            {
                str7 = numberorzero(base.Session["agentnow"].ToString());
            }
            // The insert and the identity lookup run as one batch, so the returned text is the id
            // of the new row.
            string str2 = this.myshop.fantionGetvalue("insert into lanvoza_user (userid,pass,isshapass,verifynowdate,agentone,agenttwo,agentthree,agentnow) values('" + str3 + "','" + str1 + "',1,getdate()," + str4 + "," + str5 + "," + str6 + "," + str7 + ") select @@identity");
            // On "err" the session is left unchanged and no redirect happens, so the page simply
            // renders again.
            if (str2 != "err")
            {
                base.Session["id"] = str2;
                base.Session["userid"] = str3;
                base.Session["isok"] = "ok";
                base.Session["agent"] = "0";
                // Elements 0, 1 and 2 of the grade lookup for the new user id fill grade,
                // gradename and gradepoint.
                hishopcheck check = new hishopcheck();
                string[] strArray = check.lanvoza_getgrade(str3);
                if (base.Session["grade"] != null)
                {
                    base.Session["grade"] = strArray[0];
                }
                else
                {
                    base.Session.Add("grade", strArray[0]);
                }
                if (base.Session["gradename"] != null)
                {
                    base.Session["gradename"] = strArray[1];
                }
                else
                {
                    base.Session.Add("gradename", strArray[1]);
                }
                if (base.Session["gradepoint"] != null)
                {
                    base.Session["gradepoint"] = strArray[2];
                }
                else
                {
                    base.Session.Add("gradepoint", strArray[2]);
                }
                // Passing true ends the response, so nothing after this line runs for the request.
                base.Response.Redirect("add2order.aspx", true);
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.myshop = new shopfanction();
            // Only the exact setting "0" hides both buttons. Otherwise an empty image shows the
            // text button, and a set image shows the image button.
            if ((hishopwebconfig.lanvoza_static_Gethishopwebconfig("noreg") != "") && (hishopwebconfig.lanvoza_static_Gethishopwebconfig("noreg") == "0"))
            {
                this.click.Visible = false;
                this.imageclick.Visible = false;
            }
            else if ((this.image == null) || (this.image == ""))
            {
                this.click.Visible = true;
                this.imageclick.Visible = false;
            }
            else
            {
                this.click.Visible = false;
                this.imageclick.Visible = true;
            }
        }

        public string image
        {
            get
            {
                return this.imgurl;
            }
            set
            {
                // ResolveUrl turns an app-relative path such as "~/img/a.gif" into one usable from
                // the page. It needs the control to be attached to a page at the time it is set.
                this.imgurl = base.Page.ResolveUrl(value);
            }
        }

        /// <summary>
        /// Write-only, and it sets only the caption of the text button.
        /// </summary>
        public string text
        {
            set
            {
                this.click.Text = value;
            }
        }
    }
}
