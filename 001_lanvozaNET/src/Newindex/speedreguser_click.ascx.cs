/*
 * Runs the quick registration form. On Load it sends an already logged-in user to usermanage.aspx
 * and shows either the text button or the image button. It also finds the user id, password,
 * repeat-password, error and no-registration controls on the page by id. Either button calls
 * onclick, which validates the three inputs in order. onclick then inserts the account with an
 * MD5-hashed password and any agent ids held in session, stores the login and grade values in
 * session, and redirects to add2order.aspx. Failures are reported through the error control when
 * it exists.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class speedreguser_click : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.ImageButton imagereguser;
		protected System.Web.UI.WebControls.Button reguser;

		//图片点击按钮要用到
		string imgurl;
		//获取注册帐号控件speedreguser_userid
		speedreguser_userid suserid;
		//获取注册帐号密码控件speedreguser_pass
		speedreguser_pass spass;
		//获取确认密码控件speedreguser_repass
		speedreguser_repass srepass;
		//错误信息的控件speedreguser_err
		speedreguser_err serr;
		//免注册付款控件speedreguser_noreg_click
		speedreguser_noreg_click snoregclick;

		//实例化功能类
		lanvoza.NET.shop.shopfanction myshop;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果已经登陆，就转到用户管理页面
			if(this.Session["userid"]!=null&&this.Session["id"]!=null&&this.Session["isok"].ToString()=="ok")
			{
				// Passing true ends the response here, so nothing below runs for a logged-in user.
				this.Response.Redirect("usermanage.aspx",true);
			}
			//实例化功能类
			this.myshop=new lanvoza.NET.shop.shopfanction();

			//如果有客户指定了图片路径用图片处理点击按钮，否则用button按钮
			if(this.image==null||this.image=="")
			{
				// With no image set, the text button is used. image is normally assigned from
				// markup before Load.
				this.reguser.Visible=true;
				this.imagereguser.Visible=false;
			}
			else
			{
				this.reguser.Visible=false;
				this.imagereguser.Visible=true;
			}

			//绑定资源文件
			this.lanvoza_bind_rm("speedreguser_lanvoza",typeof(speedreguser_click).Assembly);
			//设置button的文本值
			this.reguser.Text=this.rm.GetString("click_text");
			//设置按回车无效
			//获取按钮的ClientID
			if(this.Page.FindControl("speedreguser_repass")!=null)
			{
				// Makes Enter in the repeat-password box click whichever button was made visible
				// above and cancel the default submit.
				this.srepass=(speedreguser_repass)this.Page.FindControl("speedreguser_repass");
				System.Web.UI.WebControls.TextBox repass=(System.Web.UI.WebControls.TextBox)this.srepass.FindControl("repass");
				string s="";
				if(this.reguser.Visible)
				{
					s=this.reguser.ClientID;
				}
				else
				{
					s=this.imagereguser.ClientID;
				}
				// The script uses the button's ClientID, so it matches the id actually rendered in
				// the page.
				repass.Attributes.Add("onkeydown","javascript:if (event.keyCode==13) {document.all."+s+".click();return false;}");
			}

			if(this.Page.FindControl("speedreguser_userid")!=null)
			{
				this.suserid=(speedreguser_userid)this.Page.FindControl("speedreguser_userid");
			}
			if(this.Page.FindControl("speedreguser_pass")!=null)
			{
				this.spass=(speedreguser_pass)this.Page.FindControl("speedreguser_pass");
			}
			if(this.Page.FindControl("speedreguser_err")!=null)
			{
				this.serr=(speedreguser_err)this.Page.FindControl("speedreguser_err");
			}
			//获取免注册付款按钮
			if(this.Page.FindControl("speedreguser_noreg_click")!=null)
			{
				this.snoregclick=(speedreguser_noreg_click)this.Page.FindControl("speedreguser_noreg_click");
				// Only sets the label of the no-registration control; this class uses that control
				// nowhere else.
				this.snoregclick.text=this.rm.GetString("noreg_click_text");
			}
			//如果至少一个输入模块没有建立的话，提示用户
			if(this.suserid==null||this.spass==null||this.srepass==null)
			{
				// A missing input control only triggers this notice and the page still renders.
				// onclick then treats the missing value as empty, so the first check fails.
				this.Response.Write("此页的元素不完全，请从新构建<br>");
				this.Response.Write("至少需要以下元素 loggin_username、loggin_userpass、loggin_err");
			}
		}

		/// <summary>
		/// 函数onclick
		/// 当此按钮点击的时候触发
		/// </summary>
		private void onclick()
		{
			//定义接受变量
			string regsuserid="";
			string regspass="";
			string regsrepass="";
			// Stays "ok" only if every check passes; otherwise it holds the error text that serr
			// will show.
			string judgevalue="ok";

			//获取值和处理
			if(this.suserid!=null)
			{
				// Each value goes through hishopcheck_string before it is checked. A missing
				// control leaves its value empty.
				regsuserid=lanvoza.NET.check.hishopcheck.hishopcheck_string(this.suserid.lanvoza_get_set_userid);
			}
			if(this.spass!=null)
			{
				regspass=lanvoza.NET.check.hishopcheck.hishopcheck_string(this.spass.lanvoza_get_set_pass);
			}
			if(this.srepass!=null)
			{
				regsrepass=lanvoza.NET.check.hishopcheck.hishopcheck_string(this.srepass.lanvoza_get_set_repass);
			}

			//判断帐号和密码是否为空
			if(regsuserid==""||regspass==""||regsrepass=="")
			{
				// The checks form one chain, so only the first failure is reported: an empty field
				// (err_1), a password mismatch (err_2), an existing user id (err_3), then an
				// invalid name (err_5).
				judgevalue=this.rm.GetString("err_1");
			}
			//判断密码是否对应正确
			else if(regspass!=regsrepass)
			{
				judgevalue=this.rm.GetString("err_2");
			}
			//判断命名为此用户ID的帐号是否存在
			else if(this.myshop.fantionCompareEepeat("select id from lanvoza_user where userid='"+regsuserid+"'")==1)
			{
				// A result of 1 from fantionCompareEepeat is taken to mean the user id is already
				// in use.
				judgevalue=this.rm.GetString("err_3");
			}
			//判断帐号名称是否合法
			else if(!lanvoza.NET.check.hishopcheck.hishopcheck_isusername(regsuserid))
			{
				judgevalue=this.rm.GetString("err_5");
			}
			//如果为OK，验证通过
			if(judgevalue=="ok")
			{
				//定义id
				string id;
				//检测在登陆前是否点击过返利的链接
				//检测一级的
				string agentoneid="0";
				//验证二级的
				string agenttwoid="0";
				//验证三级的
				string agentthreeid="0";
				//验证当前的
				string agentnowid="0";
				//如果存在我一个对象
				if(this.Session["agentoneid"]!=null&&this.Session["agentoneid"].ToString()!="")
				{
					// Each agent id starts as "0" and is replaced only by a non-empty session
					// value. The values go into the insert without quotes.
					agentoneid=this.Session["agentoneid"].ToString();
				}
				if(this.Session["agenttwoid"]!=null&&this.Session["agenttwoid"].ToString()!="")
				{
					agenttwoid=this.Session["agenttwoid"].ToString();
				}
				if(this.Session["agentthreeid"]!=null&&this.Session["agentthreeid"].ToString()!="")
				{
					agentthreeid=this.Session["agentthreeid"].ToString();
				}
				if(this.Session["agentnow"]!=null&&this.Session["agentnow"].ToString()!="")
				{
					agentnowid=this.Session["agentnow"].ToString();
				}

				// The password is hashed with MD5 through FormsAuthentication before storage, and
				// isshapass is written as 1.
				regspass=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(regspass,"md5");
				//创建帐号
				id=this.myshop.fantionGetvalue("insert into lanvoza_user (userid,pass,isshapass,verifynowdate,agentone,agenttwo,agentthree,agentnow) values('"+regsuserid+"','"+regspass+"',1,getdate(),"+agentoneid+","+agenttwoid+","+agentthreeid+","+agentnowid+") select @@identity");
				// select @@identity after the insert returns the new id; "err" signals that the
				// insert failed.
				if(id=="err")
				{
					// Without serr, a failed insert shows no message and the method simply ends.
					if(this.serr!=null)
					{
						this.serr.lanvoza_set_err=this.rm.GetString("err_4");
						return;
					}
				}
				else
				{
					//赋值登陆标记和用户ID
					this.Session["id"]=id;
					this.Session["userid"]=regsuserid;
					this.Session["isok"]="ok";
                    // Marks the new session with agent "0".
                    this.Session["agent"] = "0";
					lanvoza.NET.check.hishopcheck hcheck=new lanvoza.NET.check.hishopcheck();
					// Slots 0, 1 and 2 of the grade result go to grade, gradename and gradepoint.
					// Each is written through the indexer or through Add, depending on whether the
					// key already exists.
					string[] gradevalue=hcheck.lanvoza_getgrade(regsuserid);
					if(this.Session["grade"]!=null)
					{
						this.Session["grade"]=gradevalue[0];
					}
					else
					{
						this.Session.Add("grade",gradevalue[0]);
					}
					if(this.Session["gradename"]!=null)
					{
						this.Session["gradename"]=gradevalue[1];
					}
					else
					{
						this.Session.Add("gradename",gradevalue[1]);
					}
					if(this.Session["gradepoint"]!=null)
					{
						this.Session["gradepoint"]=gradevalue[2];
					}
					else
					{
						this.Session.Add("gradepoint",gradevalue[2]);
					}

					//跳转到购买页面
					this.Response.Redirect("add2order.aspx",true);
					return;
				}
			}
			else if(this.serr!=null)
			{
				//赋值错误信息
				this.serr.lanvoza_set_err=judgevalue;
			}
		}
		public string text
		{
			set
			{
				// Load writes click_text into the same caption, so a value set before Load is
				// replaced.
				this.reguser.Text=value;
			}
		}
		//图片点击按钮要用到
		public string image
		{
			get
			{
				return this.imgurl;
			}
			set
			{
				// The value is stored already resolved, so "~/img/reg.gif" becomes a path under
				// the application root. Load only tests it for being empty.
				this.imgurl=this.Page.ResolveUrl(value);
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.imagereguser.Click+=new System.Web.UI.ImageClickEventHandler(this.imagereguser_Click);
			this.reguser.Click+=new System.EventHandler(this.reguser_Click);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		private void reguser_Click(object sender, System.EventArgs e)
		{
			// Both buttons share onclick, so the text and image variants behave the same.
			this.onclick();
		}

		private void imagereguser_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.onclick();		
		}
	}
}
