/*
 * Drives the login form. On load it sends an already logged-in session straight to usermanage.aspx
 * and picks either the text button or the image button. It then finds the sibling username,
 * password, verify and error controls on the page by ID, and makes Enter in their text boxes click
 * the visible button. Both click handlers call onclick, which length-limits the inputs, checks the
 * verification code against the session, loads the user row and compares the password in plain,
 * MD5 or SHA1 form. On success it fills the session and redirects; failures are reported through
 * the loggin_err control when it is present.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		loggin_click 的摘要说明。
	/// </summary>
	public class loggin_click : NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button loggin;
		/// <summary>
		/// Sibling user controls found in Page_Load by control ID. Each stays null when the page
		/// lacks that control, and onclick checks for null before using it.
		/// </summary>
		private loggin_password lp;
		private loggin_username lu;
		private loggin_verify lv;
		private loggin_err le;
		/// <summary>
		/// Resolved image URL from the image property. Null or empty means the text button is shown
		/// instead of ImageButton1.
		/// </summary>
		private string imgurl;

		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A session is treated as logged in when these keys hold the values onclick sets on
			// success. Redirect with true ends the request, so nothing below runs.
			if (Session["userid"] != null  && Session["id"] != null && Session["isok"].ToString()=="ok")
			{
				
				Response.Redirect("usermanage.aspx",true);
				return;
			}
			// Exactly one button is made visible, and this happens before myid is chosen so the
			// Enter-key script targets the rendered button.
			if (image==null || image=="")
			{
				loggin.Visible=true;
				ImageButton1.Visible =false;
			}
			else
			{
				loggin.Visible=false;
				ImageButton1.Visible =true;
			}
			string myid;
			if (loggin.Visible)
			{
				// ClientID is the rendered HTML id, which the onkeydown scripts below embed.
				myid=loggin.ClientID;
			}
			else
			{
				myid=ImageButton1.ClientID;
			}

			// Binds the resource set for the button caption and the err_1, err_2 and err_3
			// messages used in onclick. This must happen before any rm lookup.
			lanvoza_bind_rm("loggin_lanvoza",System.Reflection.Assembly.GetExecutingAssembly());
			loggin.Text=rm.GetString("login");  
			if (Page.FindControl("loggin_password")!=null)
			{
				lp=(loggin_password)Page.FindControl("loggin_password");
				TextBox tt=(TextBox)lp.FindControl("loginpassword");
				// Key code 13 (Enter) clicks the visible login button and returns false, so the
				// browser's own default submit is suppressed.
				tt.Attributes.Add("onkeydown","javascript:if (event.keyCode==13) {document.all."+myid+".click();return false;}");
			}
			if(Page.FindControl("loggin_username")!=null)
			{
				lu=(loggin_username)Page.FindControl("loggin_username");
			}
			if(Page.FindControl("loggin_err")!=null)
			{
				le=(loggin_err)Page.FindControl("loggin_err");
			}
			if(Page.FindControl("loggin_verify")!=null)
			{
				lv=(loggin_verify)Page.FindControl("loggin_verify");
				TextBox tt=(TextBox)lv.FindControl("TextBox1");
				tt.Attributes.Add("onkeydown","javascript:if (event.keyCode==13) {document.all."+myid+".click();return false;}");
			}
			// The verify control is optional. Only a missing username, password or error control
			// triggers this warning text.
			if (lp==null ||lu==null ||le==null )
			{
				Response.Write("此页的元素不完全，请从新构建<br>");
				Response.Write("至少需要以下元素 loggin_username、loggin_userpass、loggin_err");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.loggin.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			onclick();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}

		/// <summary>
		/// Each input goes through hishopcheck_string and is then blanked if too long: over 16
		/// characters for the name and password, over 4 for the code. An over-long value therefore
		/// fails the checks below exactly like an empty one.
		/// </summary>
		private void onclick()
		{
            string username = "";
            string userpass = "";
            string verifytext = "";
            if (lu != null)
            {
                username = lanvoza.NET.check.hishopcheck.hishopcheck_string(lu.lanvoza_get_userid);
                if (username.Length > 16)
                {
                    username = "";
                }
            }
            if (lp != null)
            {
                userpass = lanvoza.NET.check.hishopcheck.hishopcheck_string(lp.lanvoza_get_pass);
                if (userpass.Length > 16)
                {
                    userpass = "";
                }
            }
			if(lv!=null)
			{
                verifytext = lanvoza.NET.check.hishopcheck.hishopcheck_string(lv.lanvoza_get_verifytext);
                if (verifytext.Length > 4)
                {
                    verifytext = "";
                }
			}
			// A missing name or password shows err_1 and nothing further happens.
			if (username=="" ||  userpass=="") 
			{
				if(le!=null) 
				{
					le.lanvoza_set_err=rm.GetString("err_1");
                    return;
				}
			}
			else
			{
				if(lv!=null) 
				{
					// The typed code must equal Session["thenowimagestring"]. On a match the
					// stored code is removed, so each code is accepted once and a repeated post
					// must use a new code.
					if (verifytext=="" || Session["thenowimagestring"]==null || Session["thenowimagestring"].ToString()!=verifytext) 
					{
						if(le!=null) 
						{
							le.lanvoza_set_err="校验码尚未生成或输入错误,请重新输入";
						}
						return;
					}
					Session.Remove("thenowimagestring");
				}
				// The name must pass hishopcheck_isusername; otherwise err_2 is shown.
				if (!lanvoza.NET.check.hishopcheck.hishopcheck_isusername(username)  || userpass.Length>16)
				{
					if (le!=null)
					{
						le.lanvoza_set_err=rm.GetString("err_2");
                        return;
					}
				}
				else
				{
					NET.shop.shopfanction NBSF =new NET.shop.shopfanction();
					// Six columns come back in order (isshapass, pass, id, visible, agent,
					// usermoneytype), so userinfo[0] to userinfo[5] map to them. Single quotes in
					// the name are doubled. A first element of "err" is treated as an unknown
					// user.
					string[] userinfo=NBSF.fantionGetvalues("select isshapass,pass,id,visible,agent,usermoneytype from lanvoza_user where userid='"+username.Replace("'","''")+"'",6);
					if (userinfo[0]=="err")
					{
						if (le!=null)
						{
							le.lanvoza_set_err=rm.GetString("err_2");
                            return;
						}
					}
					else
					{
						// When isshapass is "True", the stored pass is compared with both the MD5
						// and the SHA1 hash of the typed password; otherwise both copies stay
						// plain. A match on either one succeeds.
						string userpass2 =userpass ;
						if (userinfo[0]=="True")
						{
							userpass=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(userpass,"md5");
							userpass2=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(userpass2,"sha1");
						}
						// A visible value of "False" marks a disabled account, and login stops
						// with a message.
						if(userinfo[3]=="False")
						{
							if (le!=null)
							{
                                 le.lanvoza_set_err = "登陆失败:您的帐号己停用";
                                 return;
							}
						}
						else
						{
							if (userpass==userinfo[1]   ||  userpass2==userinfo[1])
							{
								// Increments the login counter and records the time and client IP
								// for this user id.
								NBSF.fanctiondatabase("update lanvoza_user set denglunum=denglunum+1,lasttime=getdate(),ip='"+(Request.UserHostAddress==null ? "" : Request.UserHostAddress.Replace("'","''"))+"' where id="+userinfo[2]);
								// These are the session keys Page_Load tests to skip the form on
								// later visits.
								Session["id"]=userinfo[2];
								Session["userid"]=username;
								Session["isok"]="ok";
								Session["agent"]=userinfo[4];
								lanvoza.NET.check.hishopcheck thecheck=new lanvoza.NET.check.hishopcheck();
								// Only grade[0] to grade[3] are used here: grade, grade name,
								// points, and the money type used when the user row has none.
								string[] grade =thecheck.lanvoza_getgrade(username);
								Session["grade"]=grade[0];
								Session["gradename"]=grade[1];
								if (userinfo[5]=="")
								{
									Session["usermoneytype"] =grade[3];
								}
								else
								{
									Session["usermoneytype"] =userinfo[5];
								}
								// Agent levels "1", "2" and "3" replace the grade name with a
								// configured label, or with a built-in label when the setting is
								// null or empty. Any other non-"0" value keeps the grade name.
								if (userinfo[4]!="0")
								{
									switch(userinfo[4])
									{
										case "1":
											if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename")!="")
											{
												Session["gradename"] =hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename");
											}
											else
											{
												Session["gradename"] ="一级代理商";
											}
											break;
										case "2":
											if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname")!="")
											{
												Session["gradename"] =hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname");
											}
											else
											{
												Session["gradename"] ="二级代理商";
											}
											break;
										case "3":
											if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename")!="")
											{
												Session["gradename"] =hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename");
											}
											else
											{
												Session["gradename"] ="三级代理商";
											}
											break;
									}
								}
								if (Session["gradepoint"]!=null)
								{
									Session["gradepoint"] =grade[2];
								}
								else
								{
									Session.Add("gradepoint",grade[2]);
								}
								// The ".00" format gives two decimals, e.g. 12.5 becomes "12.50".
								Session["advance"]=thecheck.hishoppass_getUserAdvance(userinfo[2]).ToString(".00");
								
					
								if (Request.QueryString["returnurl"]==null)
								{
									Response.Redirect("",true);
								}
								else
								{
									string returnurl=Request.QueryString["returnurl"];
									// Only the part before '?' is checked. After tabs and line
									// breaks are stripped and backslashes become slashes, a colon
									// or a leading "//" replaces the target with default.aspx. For
									// example, "\\host\p" becomes "//host/p" and is rejected.
									string returnpath=returnurl.Split('?')[0].Replace("\\","/").Replace("\t","").Replace("\r","").Replace("\n","").Trim();
									if (returnpath.IndexOf(':')!=-1 || returnpath.StartsWith("//"))
									{
										returnurl="default.aspx";
									}
									// This test reads the raw query value, not the possibly
									// replaced returnurl. A search.aspx target always goes to
									// default.aspx.
									if (System.IO.Path.GetFileName(Request.QueryString["returnurl"]).ToLower()=="search.aspx")	
									{
										Response.Redirect("default.aspx",true);
									}
									else
									{
										// Every other query parameter is appended to the target,
										// using '?' when it has none yet and '&' after that. For
										// example, ?returnurl=cart.aspx&id=5 redirects to
										// cart.aspx?id=5.
										string[] thekeys=Request.QueryString.AllKeys;
										foreach(string thekey in thekeys )	
										{
											if (thekey!="returnurl")
											{
												if (returnurl.LastIndexOf('?')==-1)
												{
													returnurl+="?";
												}
												else
												{
													returnurl+="&";
												}
												returnurl=returnurl+thekey+"="+Request.QueryString[thekey];
											}
										}
										Response.Redirect(returnurl,true);
									}
								}
							}
							else if (le!=null)
							{
								// A wrong password shows err_3.
								le.lanvoza_set_err=rm.GetString("err_3");
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Write-only. Page_Load later overwrites the caption from the resource set.
		/// </summary>
		public string text
		{
			set
			{
				this.loggin.Text=value;
			}
		}
		/// <summary>
		/// The setter resolves the URL against the page. Page_Load only tests whether it is empty
		/// to pick the visible button.
		/// </summary>
		public string image
		{
			get
			{
				return imgurl;
			}
			set
			{
				imgurl=Page.ResolveUrl(value);
			}
		}
	}
}
