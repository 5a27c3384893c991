/*
 * Edits a user's profile through optional registration sub-controls found on the page. Page_Load
 * picks whose profile to edit: Request["userid"] for admins, the session userid otherwise. It
 * gives each found control the resource set rm (the country control also gets myshop) and, on
 * first load, fills them from one lanvoza_user row. Either button runs onclick, which reads the
 * controls back and writes one UPDATE for that userid. Text values are quoted through sqltext and
 * numbers checked by sqlnumber. Columns of controls not on the page are written as empty text or
 * null.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.Newindex.cs;
namespace lanvoza.NET.Newindex
{
	public class usermanage_info_click : myascx
    {
        #region ×Ó¿Ø¼þ
        /// <summary>
        /// Each field is null unless a control with the matching id is found on the page during
        /// Page_Load.
        /// </summary>
        reguser2_pass rp;
        reguser2_repass rr;
        reguser2_country rc;
        reguser2_userid ru;
        reguser2_question rq;
        reguser2_answer ra;
        reguser2_name rn;
        reguser2_mail rmail;
        reguser2_phone rphone;
        reguser2_postalcode rpostalcode;
        reguser2_address raddress;
        reguser2_qq rqq;
        reguser2_birthday rbirthday;
        reguser2_sex rsex;
        reguser2_msn rmsn;
        #endregion

        protected Button xiugai;
        protected ImageButton ImageButton1;

        shopfanction myshop;
        /// <summary>
        /// Resolved URL set through the image property; its emptiness decides which submit button
        /// shows.
        /// </summary>
        string imgurl;

        string userid;
        
        private void Page_Load(object sender, System.EventArgs e)
        {
            // && binds tighter than ||, so access is granted either to a full user session
            // (userid, id, isok "ok") or to any session with isadmin equal to 1, even without
            // userid.
            if ((Session["userid"] != null)&&(Session["id"] != null) && (Session["isok"].ToString() == "ok") || (Session["isadmin"] != null) && ((int)Session["isadmin"] == 1)
                )
            {
                // Admins edit the user named in the request; if none is given, sqltext turns the
                // null into an empty string in the queries.
                if (Session["isadmin"] != null && Session["isadmin"].ToString() == "1")
                {
                    userid = Request["userid"];
                }
                else
                {userid=Session["userid"].ToString();}
                lanvoza_bind_rm("reguser2_lanvoza", typeof(usermanage_info_click).Assembly);
                myshop = new shopfanction();
                #region ¹ú¼Ò
                // Controls are looked up on the whole Page by id, not inside this control.
                if (this.Page.FindControl("reguser2_country") != null)
                {
                    rc = (reguser2_country)this.Page.FindControl("reguser2_country");
                    rc.lanvoza_set_rm = rm;
                    rc.lanvoza_set_myshop = myshop;
                    // The country list is bound only on first load so a posted selection is not
                    // reset before onclick reads it.
                    if (!Page.IsPostBack)
                    {
                        rc.lanvoza_bind_guojia();
                    }
                }
                #endregion

                #region ÐÕÃû
                if (this.Page.FindControl("reguser2_name") != null)
                {
                    rn = (reguser2_name)this.Page.FindControl("reguser2_name");
                    rn.lanvoza_set_rm = rm;
                    rn.DataBind();
                }
                #endregion

                #region ÓÊ¼þµØÖ·
                if (this.Page.FindControl("reguser2_mail") != null)
                {
                    rmail = (reguser2_mail)this.Page.FindControl("reguser2_mail");
                    rmail.lanvoza_set_rm = rm;
                    rmail.DataBind();
                }
                #endregion

                if (this.Page.FindControl("reguser2_phone") != null)
                {
                    rphone = (reguser2_phone)this.Page.FindControl("reguser2_phone");
                    rphone.lanvoza_set_rm = rm;
                    rphone.DataBind();
                }

                #region ÓÊ±à
                if (this.Page.FindControl("reguser2_postalcode") != null)
                {
                    rpostalcode = (reguser2_postalcode)this.Page.FindControl("reguser2_postalcode");
                    rpostalcode.lanvoza_set_rm = rm;
                    rpostalcode.DataBind();
                }
                #endregion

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
                    rsex.lanvoza_bind_list();
                }

                if (this.Page.FindControl("reguser2_msn") != null)
                {
                    rmsn = (reguser2_msn)this.Page.FindControl("reguser2_msn");
                    rmsn.lanvoza_set_rm = rm;
                    rmsn.DataBind();
                }

                // An empty or unset image shows the text button xiugai; otherwise the image button
                // replaces it.
                if (image == null || image == "")
                {
                    xiugai.Visible = true;
                    ImageButton1.Visible = false;
                }
                else
                {
                    xiugai.Visible = false;
                    ImageButton1.Visible = true;
                }

                // Evaluates the data-binding expressions of this control and its children on every
                // request.
                this.DataBind();

                // The profile is loaded only on first load; on a postback the posted values must
                // survive for onclick to read them.
                if (!Page.IsPostBack)
                {
                    // userid is escaped with sqltext before being quoted into the query.
                    SqlDataReader objdr = myshop.fanctiondatareader("select name,guojia,shengfen,diqu,dizhi,youbian,mail,tel,qq,msn,sex,shengri from lanvoza_user where userid='" + sqltext(userid) + "'");
                    if (objdr.Read())
                    {
                        if (rmail != null)
                        {
                            rmail.lanvoza_get_set_mail = objdr["mail"].ToString();
                        }


                        if (rn != null)
                        {
                            rn.lanvoza_get_set_name = objdr["name"].ToString();
                        }

                        if (rc != null)
                        {
                            rc.lanvoza_get_set_guojia = objdr["guojia"].ToString();
                            rc.lanvoza_get_set_shengfen = objdr["shengfen"].ToString();
                            rc.lanvoza_get_set_chengshi = objdr["diqu"].ToString();
                        }

                        if (raddress != null)
                        {
                            raddress.lanvoza_get_set_address = objdr["dizhi"].ToString();
                        }

                        if (rpostalcode != null)
                        {
                            rpostalcode.lanvoza_get_set_postalcode = objdr["youbian"].ToString();
                        }

                        if (rphone != null)
                        {
                            rphone.lanvoza_get_set_phone = objdr["tel"].ToString();
                        }
  
                        if (rqq != null)
                        {
                            rqq.lanvoza_get_set_qq = objdr["qq"].ToString();
                        }

                        if (rbirthday != null)
                        {
                            rbirthday.lanvoza_get_set_birthday = objdr["shengri"].ToString();
                        }

                        if (rsex != null)
                        {
                            rsex.lanvoza_get_set_sex = objdr["sex"] is bool ? ((bool)objdr["sex"] ? "1" : "0") : objdr["sex"].ToString(); // a bit column reads True/False, the list holds 0/1
                        }

                        if (rmsn != null)
                        {
                            rmsn.lanvoza_get_set_msn = objdr["msn"].ToString();
                        }
                    }
                    // Closed whether or not a row was found.
                    objdr.Close();
                }
            }
            else
            {
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info.aspx");
            }
        }

        #region Web ´°Ìå¼ÇÂ¼ÉèÖÃÉú³ÉµÄ´úÂë
        /// <summary>
        /// InitializeComponent wires Load and both click handlers before base.OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: ¸ÃµÈ·ûºÅ¶îÍâ¶¨Òå±»£®NET Web ´°Ìå¼ÇÂ¼ÉèÖÃ²úÉú
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// ÉèÖÃ±ØÒªµÄ Designer Ö§³Ö - ²»Òª
        /// ÓÃ´úÂë±à¼­Æ÷ÐÞ¸Ä´Ë·½·¨µÄÄÚÈÝ¡£
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);

        }
        #endregion

        /// <summary>
        /// Both buttons share onclick, so only the visible one needs to post back.
        /// </summary>
        private void xiugai_Click(object sender, System.EventArgs e)
        {
            this.onclick();
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.onclick();
        }

        //ÐÞ¸Ä
        void onclick()
        {
            // Text columns default to empty strings; numeric columns and the birthday default to
            // the bare word null, so a missing control writes SQL NULL there.
            string smail="", sname = "", sguojia="", sshengfen="", sdiqu="", saddress="",spostalcode = "null", stel = "", sqq = "null", sshengri="null", ssex="null",smsn="";
            if (rmail != null)
            {
                smail = rmail.lanvoza_get_set_mail;
            }

            if (rn != null)
            {
                sname = rn.lanvoza_get_set_name;
            }

            if (rc != null)
            {
                sguojia = rc.lanvoza_get_set_guojia;
                sshengfen = rc.lanvoza_get_set_shengfen;
                sdiqu = rc.lanvoza_get_set_chengshi;
            }

            if (raddress != null)
            {
                saddress = raddress.lanvoza_get_set_address;
            }

            if (rpostalcode != null)
            {
                spostalcode = rpostalcode.lanvoza_get_set_postalcode;
            }

            if (rphone != null)
            {
                stel = rphone.lanvoza_get_set_phone;
            }

            if (rqq != null)
            {
                sqq = rqq.lanvoza_get_set_qq;
            }

            if (rbirthday != null)
            {
                // The birthday is quoted as text after escaping; when the control is absent it
                // stays the unquoted null.
                sshengri ="'"+ sqltext(rbirthday.lanvoza_get_set_birthday)+"'";
            }

            if (rsex != null)
            {
                ssex = rsex.lanvoza_get_set_sex;
            }

            if (rmsn != null)
            {
                smsn = rmsn.lanvoza_get_set_msn;
            }
            // Numbers go in unquoted after sqlnumber. Example: postal code "100080" is kept as is,
            // "10a" and "" become null, and qq follows the same rule.
            string sql = "update lanvoza_user set name='" + sqltext(sname) + "',guojia='" + sqltext(sguojia) + "',shengfen='" + sqltext(sshengfen) + "',diqu='" + sqltext(sdiqu)
                    + "',dizhi='" + sqltext(saddress) + "',mail='" + sqltext(smail) + "',youbian=" + sqlnumber(spostalcode) + ",tel='" + sqltext(stel) + "',qq=" + sqlnumber(sqq)
                    + ",shengri=" + sshengri + ",sex=" + sqlnumber(ssex) + ",msn='" + sqltext(smsn) + "'  where userid='" + sqltext(userid) + "'";
            myshop.fanctiondatabase(sql);
        }

        /// <summary>
        /// Doubles single quotes so values stay inside their SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        string sqltext(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the input unchanged when it parses as a long with only an optional leading sign,
        /// e.g. "-5" or "+12". Anything else, including "", spaces, decimals or values beyond
        /// long's range, becomes the SQL word null.
        /// </summary>
        string sqlnumber(string value)
        {
            long number;
            return long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number) ? value : "null";
        }

        /// <summary>
        /// Sets the caption of the text button xiugai.
        /// </summary>
        public string text
        {
            set
            {
                xiugai.Text = value;
            }
        }
        /// <summary>
        /// The setter resolves the given path against the application with ResolveUrl, so "~/"
        /// paths work; the getter returns null until a value is set.
        /// </summary>
        public string image
        {
            set
            {
                imgurl = this.Page.ResolveUrl(value);

            }
            get
            {
                return imgurl;
            }
        }

    }
}
