/*
 * Runs the administrator login form of the mobile admin pages. A click on Command1 reads the user
 * id and password, checks their shape, fetches the stored SHA-1 hash and authority id for that
 * user, and compares hashes. On a match it stores the admin flag, user id and authority id in
 * session state. The empty-field case swaps Form1 for Form2 and shows the message in err, while
 * every other outcome writes plain text straight to the response.
 */
namespace lanvoza.NET.Mobileadmin
{
    using lanvoza.NET.shop;
    using lanvoza.NET.check;
    using System;
    using System.Web;
    using System.Web.Mobile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;

    public class MobileWebForm1 : MobilePage
    {
        protected Command Command1;
        protected Command Command2;
        protected Form Form1;
        protected Form Form2;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected TextBox loginpassword;
        protected TextBox loginuserid;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Label err;

        private void Page_Load(object sender, EventArgs e)
        {
        }

        private void Command1_Click(object sender, EventArgs e)
        {
            shopfanction fanction = new shopfanction();
            string fantionSqlstring = this.loginuserid.Text.Trim();
            string str2 = this.loginpassword.Text.Trim();
            // Both fields are trimmed first, so input made only of spaces counts as empty here.
            if ((fantionSqlstring == "") || (str2 == ""))
            {
                this.Form1.Visible = false;
                this.Form2.Visible = true;
                this.err.Text = "登陆失败:用户名或密码不能为空";
            }
            else if ((!hishopcheck.hishopcheck_isusername(fantionSqlstring) || (str2.Length > 0x10)))
                base.Response.Write("登陆失败:用户名或密码错误");
            else
            {
                // Doubling single quotes keeps the user id inside the quoted literal. The three
                // returned slots follow the column order: pass, id, Authorityid.
                string[] strArray = fanction.fantionGetvalues("select pass,id,Authorityid from lanvoza_adminuser where userid='" + fantionSqlstring.Replace("'", "''") + "'", 3);
                // A first slot of "err" is taken as "no such admin user", so it is reported as a
                // missing-rights failure rather than a bad password.
                if (strArray[0] == "err")
                {
                    base.Response.Write("登陆失败:您没有管理权限");
                }
                else
                {
                    // The hash comes back as uppercase hex, and == is case-sensitive, so the
                    // stored pass column must hold the same uppercase form to match.
                    str2 = FormsAuthentication.HashPasswordForStoringInConfigFile(str2, "sha1");
                    if (str2 == strArray[0])
                    {
                        this.Session["isadmin"] = 1;
                        this.Session["userid"] = fantionSqlstring;
                        // int.Parse throws if Authorityid is not a whole number.
                        this.Session["Authorityid"] = int.Parse(strArray[2]);
                        base.Response.Write("登陆成功");
                    }
                    else
                    {
                        base.Response.Write("登陆失败:密码错误");
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are wired before base.OnInit so that Page_Load is subscribed before the Load
        /// event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Command1.Click += new EventHandler(this.Command1_Click);
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
