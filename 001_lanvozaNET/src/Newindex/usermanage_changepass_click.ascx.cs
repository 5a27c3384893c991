/*
 * Runs the change-password form. On Load it checks the session and binds the language resources.
 * It also finds the old, new and repeat password controls and the error box, gives each the same
 * resource manager, and chooses the text or image button. A click compares the new and repeated
 * passwords, reads the stored hash flag and password for the session's userid, and checks the old
 * password against them. On a match it stores the MD5 hash of the new password with the flag set
 * to 1, shows a script alert and ends the response. Otherwise it writes a resource message to the
 * error box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    public class usermanage_changepass_click : lanvoza.NET.Newindex.cs.myascx
    {
        protected Button clickchangepass;
        private usermanage_changepass_oldpass uco;
        private usermanage_changepass_newpass ucn;
        private usermanage_changepass_renewpass ucr;
        protected ImageButton ImageButton1;
        private usermanage_err ue;
        /// <summary>
        /// Holds the resolved image URL; it stays null until the image property is set.
        /// </summary>
        private string imgurl;

        /// <summary>
        /// Load runs before the click events, so uco, ucn, ucr and ue are looked up before onclick
        /// uses them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["userid"] != null && Session["id"] != null && Session["isok"].ToString() == "ok")
            {
                //绑定多语言		
                base.lanvoza_bind_rm("usermanage_changepass_lanvoza", typeof(usermanage_changepass_click).Assembly);

                //开始采集页面中的元素
                if (this.Page.FindControl("usermanage_changepass_oldpass") != null)
                {
                    uco = (usermanage_changepass_oldpass)this.Page.FindControl("usermanage_changepass_oldpass");
                    uco.lanvoza_set_rm = this.rm;
                    uco.DataBind();
                }

                if (this.Page.FindControl("usermanage_changepass_newpass") != null)
                {
                    ucn = (usermanage_changepass_newpass)this.Page.FindControl("usermanage_changepass_newpass");
                    ucn.lanvoza_set_rm = this.rm;
                    ucn.DataBind();
                }

                if (this.Page.FindControl("usermanage_changepass_renewpass") != null)
                {
                    ucr = (usermanage_changepass_renewpass)this.Page.FindControl("usermanage_changepass_renewpass");
                    ucr.lanvoza_set_rm = this.rm;
                    ucr.DataBind();
                }

                if (this.Page.FindControl("usermanage_err") != null)
                {
                    ue = (usermanage_err)this.Page.FindControl("usermanage_err");
                }
                //开始判断是否页面元素都齐全
                if (uco == null || ucn == null || ucr == null)
                {
                    // A missing part only produces this message; Load goes on, and onclick then
                    // works with empty strings for the missing values.
                    Response.Write("本页缺少必要的无素,请重新构建<br>");
                    Response.Write("必须的无素有 usermanage_changepass_oldpass(旧密码)、usermanage_changepass_newpass(新密码)、usermanage_changepass_renewpass(重复新密码)");
                }

                // The image button replaces the text button only when an image was set; both
                // buttons run onclick.
                if (this.image == null || this.image == "")
                {
                    this.clickchangepass.Visible = true;
                    this.ImageButton1.Visible = false;

                }
                else
                {
                    this.clickchangepass.Visible = false;
                    this.ImageButton1.Visible = true;
                }
            }
            else
            {
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_changepass.aspx", true);
            }
        }

        public string text
        {
            set
            {
                clickchangepass.Text = value;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.clickchangepass.Click+=new EventHandler(clickchangepass_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            onclick();
        }

        void clickchangepass_Click(object sender,EventArgs e)
        {
            onclick();
        }
        private void onclick()
        {
            string newpass = "";
            string repass = "";
            if (ucn != null)
            {
                newpass = ucn.lanvoza_get_newpass;
            }
            if (ucr != null)
            {
                repass = ucr.lanvoza_get_repass;
            }
            // If the new and repeat controls are both absent, both values are empty and compare
            // equal, so this check passes.
            if (newpass == repass)
            {
                lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
                int isssApass;
                string oldpassmd = "";
                string oldpasssha = "";
                string oldpass = "";
                if (uco != null)
                {
                    oldpass = uco.lanvoza_get_oldpass;
                }
                // The first returned value is the hash flag and the second is the stored password.
                // Quotes in userid are doubled so the value stays inside the literal.
                string[] re = myshop.fantionGetvalues("select isshapass,pass from lanvoza_user where userid='" + Session["userid"].ToString().Replace("'", "''") + "'");
                // With the flag "True", the old password is hashed with both SHA1 and MD5, so a
                // stored hash of either kind can match. With any other flag value, the stored
                // value is compared as plain text.
                if (re[0] == "True")
                {
                    oldpasssha = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpass, "SHA1");
                    oldpassmd = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpass, "md5");
                }
                else
                {
                    oldpassmd = oldpass;
                    oldpasssha = oldpass;
                }
                if (re[1] == oldpasssha || re[1] == oldpassmd)
                {
                    // The flag becomes 1 because the new value is always stored hashed.
                    // HashPasswordForStoringInConfigFile returns upper-case hex, the same form the
                    // MD5 comparison above uses.
                    isssApass = 1;
                    newpass = FormsAuthentication.HashPasswordForStoringInConfigFile(newpass, "md5");
                    string r = myshop.fanctiondatabase("update lanvoza_user set isshapass=" + isssApass + ",pass='" + newpass + "' where id=" + Session["id"].ToString());
                    if (r == "ok")
                    {
                        // The script shows the alert and goes to the change-password page.
                        // Response.End stops the rest of the page from rendering after it.
                        Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("alert_1"), "usermanage_changepass.aspx"));
                        Response.End();
                    }
                    else
                    {
                        if (ue != null)
                        {
                            // A failed update shows the resource message followed by the text the
                            // update call returned.
                            ue.lanvoza_set_err = rm.GetString("err_1") + "<br>" + r;
                        }
                    }
                }
                else
                {
                    if (ue != null)
                    {
                        // The old password matched neither form of the stored value.
                        ue.lanvoza_set_err = rm.GetString("err_2");
                    }
                }
            }
            else
            {
                if (ue != null)
                {
                    // The new and repeated passwords differ, so nothing is read from or written to
                    // the database.
                    ue.lanvoza_set_err = rm.GetString("repass_v2");
                }
            }
        }
        public string image
        {
            get
            {
                return imgurl;
            }
            set
            {
                imgurl = this.Page.ResolveUrl(value);
            }
        }
    }
}
