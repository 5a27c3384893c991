/*
 * Runs the second registration step. Page_Load requires a non-empty Session["regusername"] and
 * keeps it in ViewState. It looks up each optional sibling field control on the page by id, gives
 * it the resource manager rm, binds it, and chooses whether the text button or the image button is
 * shown. Either button calls onclick, which reads every control that was found and builds one
 * INSERT into lanvoza_user by string concatenation through sqltext and sqlnumber. On success
 * onclick fills the session, sends a welcome mail and redirects. Page_Load must run in the same
 * request before onclick, because it is the only place the control fields and myshop are set.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using lanvoza.NET.check;
    using lanvoza.NET.tables;
    using lanvoza.NET.shop;

    /// <summary>
    /// rm and lanvoza_bind_rm are not declared here, so they come from the cs.myascx base.
    /// Everything else this class uses lives in the per-request fields below and in ViewState and
    /// Session.
    /// </summary>
    public class reguser2_click : cs.myascx
    {
        /// <summary>
        /// Plain button, shown when image is empty; otherwise ImageButton1 replaces it. Both click
        /// handlers call onclick.
        /// </summary>
        protected Button next2;
        /// <summary>
        /// 密码
        /// </summary>
		reguser2_pass rp;
        /// <summary>
        /// 确认密码
        /// </summary>
		reguser2_repass rr;
        /// <summary>
        /// 所在国家,包括省份，城市
        /// </summary>
		reguser2_country rc;
        /// <summary>
        /// 用户名
        /// </summary>
		reguser2_userid ru;
        /// <summary>
        /// 密码提示问题
        /// </summary>
		reguser2_question rq;
        /// <summary>
        /// 密码提示答案
        /// </summary>
		reguser2_answer ra;
        /// <summary>
        /// 真正名字
        /// </summary>
		reguser2_name rn;
        /// <summary>
        /// 电子邮件
        /// </summary>
		reguser2_mail rmail;
        /// <summary>
        /// 电话
        /// </summary>
		reguser2_phone rphone;
        /// <summary>
        /// 邮政编码
        /// </summary>
		reguser2_postalcode rpostalcode;
        /// <summary>
        /// 地址
        /// </summary>
		reguser2_address raddress;
        /// <summary>
        /// qq
        /// </summary>
		reguser2_qq rqq;
        /// <summary>
        /// 生日
        /// </summary>
		reguser2_birthday rbirthday;
        /// <summary>
        /// 性别
        /// </summary>
		reguser2_sex rsex;
        /// <summary>
        /// msn
        /// </summary>
		reguser2_msn rmsn;
        /// <summary>
        /// 错误提示
        /// </summary>
		reguser2_err rerr;
        protected ImageButton ImageButton1;
        /// <summary>
        /// Holds the URL already resolved by the image setter; Page_Load only tests it for empty to
        /// choose the button.
        /// </summary>
        string imgurl;

        /// <summary>
        /// Created in Page_Load and handed to the country control, so the province and city queries
        /// and the insert in onclick use the same instance.
        /// </summary>
        shopfanction myshop;

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs before rm is handed to any child control below.
            this.lanvoza_bind_rm("reguser2_lanvoza", typeof(reguser2_click).Assembly);
            // Without the userid from the first step no row can be built, so the else branch sends
            // the visitor back to reguser.aspx.
            if (Session["regusername"] != null && Session["regusername"].ToString() != "")
            {
                // onclick reads the userid from ViewState, not from Session.
                this.ViewState.Add("userid", Session["regusername"].ToString());
                // Each sibling control is optional. When FindControl returns null the field stays
                // null, and onclick keeps its default value for that column.
                if (this.Page.FindControl("reguser2_userid") != null)
                {
                    // The userid box is filled from the session rather than typed, so it shows the
                    // name chosen in step one.
                    this.ru = ((reguser2_userid)this.Page.FindControl("reguser2_userid"));
                    ru.lanvoza_get_set_userid = Session["regusername"].ToString();
                }
                myshop = new shopfanction();
                if (this.Page.FindControl("reguser2_pass") != null)
                {
                    rp = (reguser2_pass)this.Page.FindControl("reguser2_pass");
                    rp.lanvoza_set_rm = rm;
                    // DataBind is called after rm is assigned, so the child already has rm when it
                    // binds.
                    rp.DataBind();
                }
                if (this.Page.FindControl("reguser2_repass") != null)
                {
                    rr = (reguser2_repass)this.Page.FindControl("reguser2_repass");
                    rr.lanvoza_set_rm = rm;
                    rr.DataBind();
                }
                if (this.Page.FindControl("reguser2_question") != null)
                {
                    rq = (reguser2_question)this.Page.FindControl("reguser2_question");
                    rq.lanvoza_set_rm = rm;
                    rq.DataBind();
                }
                if (this.Page.FindControl("reguser2_answer") != null)
                {
                    ra = (reguser2_answer)this.Page.FindControl("reguser2_answer");
                    ra.lanvoza_set_rm = rm;
                    ra.DataBind();
                }
                if (this.Page.FindControl("reguser2_country") != null)
                {
                    rc = (reguser2_country)this.Page.FindControl("reguser2_country");
                    rc.lanvoza_set_rm = rm;
                    // The country control needs myshop before lanvoza_bind_guojia, which queries
                    // the province and city tables through it.
                    rc.lanvoza_set_myshop = myshop;
                    // Items are added only on the first request; adding them again on a postback
                    // would duplicate the entries.
                    if (!this.Page.IsPostBack)
                    {
                        rc.lanvoza_bind_guojia();
                    }
                }
                if (this.Page.FindControl("reguser2_name") != null)
                {
                    rn = (reguser2_name)this.Page.FindControl("reguser2_name");
                    rn.lanvoza_set_rm = rm;
                    rn.DataBind();
                }
                if (this.Page.FindControl("reguser2_mail") != null)
                {
                    rmail = (reguser2_mail)this.Page.FindControl("reguser2_mail");
                    rmail.lanvoza_set_rm = rm;
                    rmail.DataBind();
                }
                if (this.Page.FindControl("reguser2_phone") != null)
                {
                    rphone = (reguser2_phone)this.Page.FindControl("reguser2_phone");
                    rphone.lanvoza_set_rm = rm;
                    rphone.DataBind();
                }
                if (this.Page.FindControl("reguser2_postalcode") != null)
                {
                    rpostalcode = (reguser2_postalcode)this.Page.FindControl("reguser2_postalcode");
                    rpostalcode.lanvoza_set_rm = rm;
                    rpostalcode.DataBind();
                }
                if (this.Page.FindControl("reguser2_address") != null)
                {
                    raddress = (reguser2_address)this.Page.FindControl("reguser2_address");
                    raddress.lanvoza_set_rm = rm;
                    raddress.DataBind();
                }
                if (this.Page.FindControl("reguser2_qq") != null)
                {
                    rqq = (reguser2_qq)this.Page.FindControl("reguser2_qq");
                    rqq.lanvoza_set_rm = rm;
                    rqq.DataBind();
                }
                if (this.Page.FindControl("reguser2_birthday") != null)
                {
                    rbirthday = (reguser2_birthday)this.Page.FindControl("reguser2_birthday");
                    rbirthday.lanvoza_set_rm = rm;
                    rbirthday.DataBind();
                }
                if (this.Page.FindControl("reguser2_sex") != null)
                {
                    rsex = (reguser2_sex)this.Page.FindControl("reguser2_sex");
                    rsex.lanvoza_set_rm = rm;
                    // The sex control fills its list through lanvoza_bind_list instead of
                    // DataBind.
                    rsex.lanvoza_bind_list();
                }
                if (this.Page.FindControl("reguser2_msn") != null)
                {
                    rmsn = (reguser2_msn)this.Page.FindControl("reguser2_msn");
                    rmsn.lanvoza_set_rm = rm;
                    rmsn.DataBind();
                }
                if (this.Page.FindControl("reguser2_err") != null)
                {
                    // The error control only receives messages, so it is given no rm.
                    this.rerr = ((reguser2_err)this.Page.FindControl("reguser2_err"));
                }
                // For example, image set to "~/img/next.gif" shows ImageButton1 and hides next2,
                // while a null or empty image shows next2.
                if (this.image == null || this.image == "")
                {
                    this.next2.Visible = true;
                    this.ImageButton1.Visible = false;
                }
                else
                {
                    this.next2.Visible = false;
                    this.ImageButton1.Visible = true;
                }
                // Binds this control's own markup after all children and the button choice are
                // set.
                this.DataBind();
            }
            else
            {
                // Response.End stops the request here, so onclick, which uses myshop, is never
                // reached without a session userid.
                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("状态消失，请重新选择用户名", "reguser.aspx"));
                Response.End();
            }
        }

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: esta llamada es exigida por el Diseñador de Web Forms ASP.NET.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
            this.next2.Click += new System.EventHandler(this.next2_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}

        private void next2_Click(object sender, EventArgs e)
        {
            onclick();
        }

        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            onclick();
        }

        /// <summary>
        /// Doubles every single quote so the text can sit between quotes in the SQL that onclick
        /// builds, and turns null into empty. For example O'Neil becomes O''Neil.
        /// </summary>
        private static string sqltext(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private static bool islocalurl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            foreach (char ch in url)
            {
                if (char.IsControl(ch) || char.IsWhiteSpace(ch) || ch == '\\')
                    return false;
            }
            if (url.StartsWith("//"))
                return false;
            Uri parsed;
            return Uri.TryCreate(url, UriKind.Relative, out parsed);
        }

        /// <summary>
        /// Returns text to paste unquoted into SQL as a number. Null, empty, or any non-digit after
        /// trimming gives fallback, and the word null passes through as SQL null. For example " 42
        /// " gives 42, "4a" with fallback "null" gives null, and "-1" gives the fallback because
        /// '-' is not a digit.
        /// </summary>
        private static string sqlnumber(string value, string fallback)
        {
            if (value == null)
                return fallback;
            string trimmed = value.Trim();
            if (trimmed == "null")
                return trimmed;
            if (trimmed == "")
                return fallback;
            foreach (char ch in trimmed)
            {
                if (ch < '0' || ch > '9')
                    return fallback;
            }
            return trimmed;
        }

        private void onclick()
        {
			// All validators in the child controls must pass; otherwise nothing is read or
			// written.
			if(this.Page.IsValid)
			{
				string new_question="";
				string new_mail="";
				string new_name="";
				string new_guojia="";
				string new_shengfen="";
				string new_chenshi="";
				string new_dizhi="";
				string new_answer="";
				// Numeric columns default to the text null, so a missing control writes SQL NULL
				// through sqlnumber.
				string new_youbian  ="null";
				// Birthday does not go through sqlnumber. It stays the bare null or becomes a
				// quoted string below.
				string new_birthday   ="null";
				string new_sex   ="null";
				string new_qq="null";
				string new_msn="";
				string new_phone ="";
				string new_answermd ="";
				string new_passmd ="";
            
                string userid = "";
                if (this.ViewState["userid"] != null)
                {
                    userid = this.ViewState["userid"].ToString();
                }
                // Written as 1 into both isshapass and isshaanswer, next to the hashed password
                // and answer.
                string new_ischeck = "1";
                
               
                if(rq!=null)
				{
					new_question=rq.lanvoza_get_set_question;
				}
				if(ra!=null)
				{                   
                    // Only the MD5 hex digest of the answer goes into the row; the plain answer is
                    // kept for the welcome mail.
                    new_answermd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(this.ra.lanvoza_get_set_answer, "md5");
                    new_answer = this.ra.lanvoza_get_set_answer;
				}
				if(rmail!=null)
				{
					new_mail=rmail.lanvoza_get_set_mail;
				}
				if(rn!=null)
				{
					new_name=rn.lanvoza_get_set_name;
				}
				if(rc!=null)
				{
					new_guojia=rc.lanvoza_get_set_guojia;
					new_shengfen=rc.lanvoza_get_set_shengfen;
					new_chenshi=rc.lanvoza_get_set_chengshi;
				}
				if(raddress!=null)
				{
					new_dizhi=raddress.lanvoza_get_set_address;
				}
				if(rpostalcode!=null)
				{
					new_youbian=rpostalcode.lanvoza_get_set_postalcode;
				}
				if(rphone!=null)
				{
					new_phone=rphone.lanvoza_get_set_phone;
				}
				if(rqq!=null)
				{
					new_qq=rqq.lanvoza_get_set_qq;
				}
				if(rbirthday!=null)
				{
					// The trimmed birthday text is quoted, so an empty box gives '' rather than
					// null.
					new_birthday="'"+sqltext(rbirthday.lanvoza_get_set_birthday)+"'";
				}
				if(rsex!=null)
				{
					new_sex=rsex.lanvoza_get_set_sex;
				}
				if(rmsn!=null)
				{
					new_msn=rmsn.lanvoza_get_set_msn;
				}

                string new_pass = "";
                string new_rpass = "";
                if (rp != null)
                {
                    new_pass = rp.lanvoza_get_pass;
                    // As with the answer, only the digest is stored, while new_pass keeps the
                    // plain text for the mail.
                    new_passmd = FormsAuthentication.HashPasswordForStoringInConfigFile(rp.lanvoza_get_pass, "md5");
                }
                if (rr != null)
                    new_rpass = this.rr.lanvoza_get_set_repass;

                // The userid is looked up again at submit time. When the lookup returns 1, the
                // err_1 script is written and no row is inserted.
                if (myshop.fantionCompareEepeat("select id from lanvoza_user where userid='" + sqltext(userid) + "'") == 1)
                {
                    Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_1"), "reguser.aspx"));
                    return;
                }
                // When rp and rr are both missing, both sides stay empty and compare equal, so the
                // insert still runs.
                if (new_pass != new_rpass)
                {
                    if (rerr != null)
                    {
                        rerr.lanvoza_set_err = rm.GetString("repass_v2");
                    }
                }
                else
                {
                    // Referral ids come from the session when non-empty and otherwise default to
                    // 0. sqlnumber later turns any non-digit value into 0.
                    string agenttwoid = "0", agentoneid = "0", agentthreeid = "0", agentnow = "0";
                    {
                        if (Session["agentoneid"] != null && Session["agentoneid"].ToString() != "")
                            agentoneid = Session["agentoneid"].ToString();
                        if (Session["agenttwoid"] != null && Session["agenttwoid"].ToString() != "")
                            agenttwoid = Session["agenttwoid"].ToString();
                        if (Session["agentthreeid"] != null && Session["agentthreeid"].ToString() != "")
                            agentthreeid = Session["agentthreeid"].ToString();
                        if (Session["agentnow"] != null && Session["agentnow"].ToString() != "")
                            agentnow = Session["agentnow"].ToString();
                    }//结束
                    // Column order and value order must match one to one. Text goes through
                    // sqltext inside quotes and numbers through sqlnumber, and the trailing select
                    // @@identity makes the batch return the new row's identity value.
                    string sqlstr = "insert into lanvoza_user (userid,pass,question,answer,name,guojia,shengfen,diqu,dizhi,youbian,mail,qq,msn,shengri,sex,isshapass,isshaanswer,tel,countpoint,nowcycpoint,nowcountpoint,nowsystempoint,verifynowdate,agent,agentone,agenttwo,agentthree,agentnow) values ('" + sqltext(userid) + "','" + sqltext(new_passmd) + "','" + sqltext(new_question) + "','" + sqltext(new_answermd) + "','" + sqltext(new_name) + "','" + sqltext(new_guojia) + "','" + sqltext(new_shengfen) + "','" + sqltext(new_chenshi) + "','" + sqltext(new_dizhi) + "'," + sqlnumber(new_youbian, "null") + ",'" + sqltext(new_mail) + "'," + sqlnumber(new_qq, "null") + ",'" + sqltext(new_msn) + "'," + new_birthday + "," + sqlnumber(new_sex, "null") + "," + new_ischeck + "," + new_ischeck + ",'" + sqltext(new_phone) + "',0,0,0,0,getdate(),0," + sqlnumber(agentoneid, "0") + "," + sqlnumber(agenttwoid, "0") + "," + sqlnumber(agentthreeid, "0") + "," + sqlnumber(agentnow, "0") + ") select @@identity";
                    // fantionGetvalue returns either the identity value or the text err, and err
                    // is the only failure signal tested.
                    string approveResult = this.myshop.fantionGetvalue(sqlstr);
                    if (approveResult != "err")
                    {
                        // The session now holds the new row id taken from @@identity, together
                        // with the userid.
                        Session["id"] = approveResult;
                        Session["userid"] = userid;
                        Session["isok"] = "ok";
                        Session["agent"] = "0";

                        //读取级别
                        hishopcheck mycheck = new hishopcheck();
                        // mystr is indexed 0 to 2, so lanvoza_getgrade must return at least three
                        // entries: grade, grade name and grade point, in that order.
                        string[] mystr = mycheck.lanvoza_getgrade(userid);
                        if (Session["grade"] != null)
                            Session["grade"] = mystr[0];
                        else
                            Session.Add("grade", mystr[0]);
                        if (Session["gradename"] != null)
                            Session["gradename"] = mystr[1];
                        else
                            Session.Add("gradename", mystr[1]);
                        if (Session["gradepoint"] != null)
                            Session["gradepoint"] = mystr[2];
                        else
                            Session.Add("gradepoint", mystr[2]);//结束

                        //mail
                        ctables mymail = new ctables();
                        //mail biaoti
                        string biaoti = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("reguserok_biaoti")).Replace("[hishopusername]", userid).Replace("[hishoppassword]", new_pass).Replace("[hishopquestion]", new_question).Replace("[hishopanswer]", new_answer);
                        //mail body
                        string mailbody = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("reguserok_text")).Replace("[hishopusername]", userid).Replace("[hishoppassword]", new_pass).Replace("[hishopquestion]", new_question).Replace("[hishopanswer]", new_answer);

                        //send mail
                        try
                        {
                            // A mail failure is swallowed, so the registered user still gets the
                            // session and the redirect.
                            mymail.lanvoza_sendMail(new_mail, mailbody, biaoti);
                        }
                        catch
                        { }
                        // Removing regusername ends the step, so a later request to this page is
                        // sent back to reguser.aspx.
                        Session.Remove("regusername");

                        // A returnurl that is missing, empty or fails islocalurl falls back to
                        // usermanage.aspx.
                        if (Request.QueryString["returnurl"] == null || Request.QueryString["returnurl"] == "" || !islocalurl(Request.QueryString["returnurl"]))
                        {
                            Response.Redirect("usermanage.aspx");
                        }
                        else
                        {
                            Response.Redirect(Request.QueryString["returnurl"]);
                        }
                    }
                    else
                    {
                        if (rerr != null)
                        {
                            // In this branch approveResult is always the text err, appended after
                            // a line break.
                            rerr.lanvoza_set_err = rm.GetString("err_2") + "<br>" + approveResult;
                        }
                    }
                }
			}
        }

        /// <summary>
        /// The setter passes the value through Page.ResolveUrl, so Page must already be set; the
        /// getter returns the resolved form.
        /// </summary>
        public string image
        {
            get
            {
                return this.imgurl;
            }
            set
            {
                this.imgurl = this.Page.ResolveUrl(value);
            }
        }
    }
}
