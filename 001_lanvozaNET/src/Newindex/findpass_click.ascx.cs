/*
 * Starts password recovery for the id typed into a findpass_username control and reports problems
 * through a findpass_err control; both are looked up on the page on each load. A click looks the
 * user up. When the regtype setting is "1", it mails the credentials and ends the response with an
 * alert; otherwise it keeps the security question and transfers to findpass2.aspx. An unknown user
 * only sets the error text.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.hishopascx;
	/// <summary>
	///	findpass_click 的摘要说明。
	///</summary>
	public	class findpass_click : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button next;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected lanvoza.NET.Newindex.findpass_username fu;
		protected lanvoza.NET.Newindex.findpass_err fe;

		private string question;
		
	
		/// <summary>
		/// Runs on postbacks too, because click events fire after Load and onclick needs fu and fe.
		/// The username control gets this control's rm before it binds its validator texts.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			lanvoza_bind_rm("findpass_lanvoza", typeof(findpass_click).Assembly);
			if (this.Page.FindControl("findpass_username")!=null)
			{
				fu=(findpass_username)this.Page.FindControl("findpass_username");
				fu.lanvoza_set_rm=rm;
				fu.lanvoza_bind_resouces();
			}
			if (this.Page.FindControl("findpass_err")!=null)
			{
				fe=(findpass_err)this.Page.FindControl("findpass_err");
			}
			if (fu==null || fe==null)
			{
				Response.Write("此页的元素不完全，请从新构建<br>");
				Response.Write("至少需要以下元素 findpass_username(用户名)、findpass_err(错误提示页面)");
			}


		}
		public string text
		{
			set
			{
				next.Text=value;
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
			this.next.Click += new System.EventHandler(this.next_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void next_Click(object sender, System.EventArgs e)
		{
			onclick();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}
		private void onclick()
		{
			shopfanction myshopfanction=new shopfanction();

			
			string[] userinfo;

			string myuserid="";
			if (fu!=null)
			{
				myuserid=fu.lanvoza_get_userid;
			}
			// Doubles each single quote so the id stays inside the quoted SQL literal.
			string mysafeuserid=myuserid.Replace("'","''");

			// The five columns come back in this order: question, isshaanswer, isshapass, pass,
			// mail. A first value of "err" means no user matched.
			userinfo=myshopfanction.fantionGetvalues("select question,isshaanswer,isshapass,pass,mail from lanvoza_user where userid='"+mysafeuserid+"'",5);
			
			if (userinfo[0]!="err")
			{
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("regtype")=="1")
				{
					string mypassword;
					byte[] myrandombytes=new byte[4];
					System.Security.Cryptography.RandomNumberGenerator myrd=System.Security.Cryptography.RandomNumberGenerator.Create();
					myrd.GetBytes(myrandombytes);
					// Four random bytes read as an unsigned integer and divided by 2^32 give a
					// value in [0,1). That value is scaled to [0,1000000) and formatted as a
					// zero-padded whole number: 2147483648 gives 0.5 and then "500000"; 42949
					// gives about 9.9997 and then "000010".
					double mydouble=BitConverter.ToUInt32(myrandombytes,0)/4294967296.0;
					mydouble=mydouble*1000000;
					mypassword=mydouble.ToString("000000.");
				
					string newpassword=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(mypassword,"md5");

					// Only when isshapass is "True" is the MD5 hash of the new password stored.
					// Otherwise nothing is updated, and the stored pass value is mailed in place
					// of the generated one.
					if (userinfo[2]=="True")
					{
						myshopfanction.fanctiondatabase("update lanvoza_user set pass='"+newpassword+"' where userid='"+mysafeuserid+"'");
					}
					else
					{
						mypassword=userinfo[3];
					}

					lanvoza.NET.tables.ctables mysss=new lanvoza.NET.tables.ctables();

					string mymessage=lanvoza.NET.check.hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("fandpass_biaoti")).Replace("[hishopusername]",myuserid).Replace("[hishoppassword]",mypassword);
					string mymessage2=lanvoza.NET.check.hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("fandpass_text")).Replace("[hishopusername]",myuserid).Replace("[hishoppassword]",mypassword);
					
					// Send failures are ignored, so the success alert below is written either way.
					try
					{
						mysss.lanvoza_sendMail(userinfo[4],mymessage2,mymessage);
					}
					catch
					{}
		
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("mailok"),""));
					Response.End();

				}
				else
				{
					// Saved before the transfer so that lanvoza_get_question can return it while
					// the request continues in findpass2.aspx.
					question=userinfo[0];
					Server.Transfer("findpass2.aspx");
				}
			}
			else
			{
				if (fe!=null)
				{
					fe.lanvoza_set_err=rm.GetString("err_4");
				}
			}
		}

		public string lanvoza_get_question
		{
			get
			{
				return question;
			}
		}
	
		public string image
		{
			set
			{
				next.Visible=false;
				ImageButton1.Visible=true;
				ImageButton1.ImageUrl=Page.ResolveUrl(value);
			}
		}
	}
}
