/*
 * Runs the change-security-question form for a logged-in session. Load binds the language
 * resources, finds the question, old answer, new answer and error controls, and hands each the
 * resource manager. It then picks the text or image button and, on the first request only, fills
 * the question box from the user's row. A click needs both required validators to pass and checks
 * the old answer against the stored one. It then saves the MD5 hash of the new answer, the flag 1
 * and the question as now typed, and reports through a script alert or the error box.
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
    public class usermanage_changequest_click : lanvoza.NET.Newindex.cs.myascx
    {
        protected Button clickchangerequest;
        private usermanage_changequest_question ucq;
        private usermanage_changequest_oldanswer uco;
        private usermanage_changequest_newanswer ucn;
        private usermanage_err ue;
        protected ImageButton ImageButton1;
        private string imgurl;
        /// <summary>
        /// Created in Load and used by onclick; click handlers run after Load on the same request,
        /// so it is set by then.
        /// </summary>
        private lanvoza.NET.shop.shopfanction myshop;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requires userid, id and isok equal to "ok" in the session, and redirects to login
            // otherwise. The resources come from the change-password form's set, which holds the
            // alert and error keys used below.
            if (Session["userid"] != null && Session["id"] != null && Session["isok"].ToString() == "ok")
            {
                //绑定多语言		
                base.lanvoza_bind_rm("usermanage_changepass_lanvoza", typeof(usermanage_changequest_click).Assembly);

                //开始采集页面中的元素
                if (this.Page.FindControl("usermanage_changequest_question") != null)
                {
                    ucq = (usermanage_changequest_question)this.Page.FindControl("usermanage_changequest_question");
                    ucq.lanvoza_set_rm = this.rm;
                    ucq.DataBind();
                }

                if (this.Page.FindControl("usermanage_changequest_oldanswer") != null)
                {
                    uco = (usermanage_changequest_oldanswer)this.Page.FindControl("usermanage_changequest_oldanswer");
                    uco.lanvoza_set_rm = this.rm;
                    uco.DataBind();
                }

                if (this.Page.FindControl("usermanage_changequest_newanswer") != null)
                {
                    ucn = (usermanage_changequest_newanswer)this.Page.FindControl("usermanage_changequest_newanswer");
                    ucn.lanvoza_set_rm = this.rm;
                    ucn.DataBind();
                }

                if (this.Page.FindControl("usermanage_err") != null)
                {
                    ue = (usermanage_err)this.Page.FindControl("usermanage_err");
                }

                if (this.image == null || this.image == "")
                {
                    this.clickchangerequest.Visible = true;
                    this.ImageButton1.Visible = false;

                }
                else
                {
                    this.clickchangerequest.Visible = false;
                    this.ImageButton1.Visible = true;
                }

                myshop = new lanvoza.NET.shop.shopfanction();
                // On postbacks the question box keeps what the user typed, and that text is what
                // onclick saves.
                if (!this.Page.IsPostBack)
                {
                    string[] re = myshop.fantionGetvalues("select question,isshaanswer from lanvoza_user where userid='" + Session["userid"].ToString().Replace("'", "''") + "'");
                    // When the first returned value is "err", the user is sent to the login page
                    // instead of seeing the question.
                    if (re[0] != "err")
                    {
                        if (ucq != null)
                        {
                            ucq.lanvoza_set_get_question = re[0];
                        }
                    }
                    else
                    {
                        Response.Redirect("loggin.aspx?ReturnUrl=usermanage_changequest.aspx", true);
                    }
                }

                //开始判断是否页面元素都齐全
                if (ucq == null || ucn == null || uco == null)
                {
                    // Unlike the password form, this one stops Load right after the message when a
                    // part is missing.
                    Response.Write("本页缺少必要的无素,请重新构建<br>");
                    Response.Write("必须的无素有 usermanage_changequest_question(问题)、usermanage_changequest_oldanswer(旧答案)、usermanage_changequest_newanswer(新答案)");
                    return;
                }
            }
            else
            {
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_changequest.aspx", true);
            }
        }

        public string text
        {
            set
            {
                clickchangerequest.Text = value;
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
            this.clickchangerequest.Click += new EventHandler(clickchangerequest_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            onclick();
        }
        void clickchangerequest_Click(object sender, EventArgs e)
        {
            onclick();
        }

        private void onclick()
        {
            int isssArequest;
            string oldanswer = "";
            string oldanswerMD = "";
            string oldanswerSHA = "";
            bool questionissok = false;
            bool newanswerisok = false;
            string question = "";
            if (ucq != null)
            {
                question = ucq.lanvoza_set_get_question;
                // IsValid reflects the required validator after the page validates. ASP.NET runs
                // validation before a button's click handler when that button causes validation.
                questionissok = ucq.lanvoza_get_isverify;
            }
            if (uco != null)
            {
                oldanswer = uco.lanvoza_get_oldanswer;
            }
            if (ucn != null)
            {
                newanswerisok = ucn.lanvoza_get_isverify;
            }
            // If either required field fails, nothing happens here and no error is written.
            if (newanswerisok)
            {
                if (questionissok)
                {
                    string[] re = myshop.fantionGetvalues("select isshaanswer,answer from lanvoza_user where userid='" + Session["userid"].ToString().Replace("'", "''") + "'");
                    // The old answer is hashed only when the flag is "True" and a stored answer
                    // exists. An empty stored answer is compared as plain text, so an empty old
                    // answer matches it.
                    if (re[0] == "True" && re[1] != "")
                    {
                        oldanswerSHA = FormsAuthentication.HashPasswordForStoringInConfigFile(oldanswer, "SHA1");
                        oldanswerMD = FormsAuthentication.HashPasswordForStoringInConfigFile(oldanswer, "md5");
                    }
                    else
                    {
                        oldanswerSHA = oldanswer;
                        oldanswerMD = oldanswer;
                    }
                    if (re[1] == oldanswerSHA || re[1] == oldanswerMD)
                    {
                        string newanswer = "";
                        if (ucn != null)
                        {
                            newanswer = ucn.lanvoza_get_newanswer;
                        }
                        // The flag becomes 1 because the new answer is stored as an MD5 hash. The
                        // question is written with its quotes doubled, so "Mom's name" goes into
                        // the literal as Mom''s name and is stored as typed.
                        isssArequest = 1;
                        newanswer = FormsAuthentication.HashPasswordForStoringInConfigFile(newanswer, "md5");
                        string r = myshop.fanctiondatabase("update lanvoza_user set isshaanswer=" + isssArequest + ",answer='" + newanswer + "',question='" + (question ?? "").Replace("'", "''") + "' where id=" + Session["id"].ToString());
                        if (r == "ok")
                        {
                            // On success the script alerts and sends the user to the
                            // change-password page, and Response.End stops further rendering.
                            Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("alert_2"), "usermanage_changepass.aspx"));
                            Response.End();
                        }
                        else
                        {
                            if (ue != null)
                            {
                                // A failed update shows the resource message plus the text the
                                // update call returned.
                                ue.lanvoza_set_err = rm.GetString("err_3") + "<br>" + r;
                            }
                        }
                    }
                    else
                    {
                        if (ue != null)
                        {
                            // The old answer matched neither the hashed nor the plain form of the
                            // stored one.
                            ue.lanvoza_set_err = rm.GetString("err_4");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stays null until set; Load uses it to show the image button instead of the text button.
        /// </summary>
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
