/*
 * Runs the second step of password recovery: it checks the user's security answer and, on a match,
 * sets a random six-digit password. On first load it takes the question from the findpass_click
 * control and the user id from findpass_username on the handling page, and keeps the id in
 * ViewState for the postback. Both buttons run onclick. Onclick hashes the typed answer with MD5
 * and with SHA1 and compares each hash with the stored answer. A match stores the MD5 of a new
 * password and transfers to findpass3.aspx; a miss shows an error and counts failures per user in
 * the application cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	findpass2_click 的摘要说明。
	/// </summary>
	public class findpass2_click : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button next2;
		/// <summary>
		/// All three sibling controls must be on the page, because Page_Load ends the response when
		/// any of them is missing.
		/// </summary>
		findpass2_question fq;
		findpass2_answer fa;
		findpass2_err fe;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		/// <summary>
		/// This is filled only after a correct answer and is read through lanvoza_get_newpass.
		/// </summary>
		private string newpass;

		private void Page_Load(object sender, System.EventArgs e)
		{
			

			// Rm must be bound before it is handed to the answer control below.
			lanvoza_bind_rm("findpass_lanvoza",typeof(findpass2_click).Assembly);


			if(this.Page.FindControl("findpass2_question")!=null)
			{
				fq=(findpass2_question)this.Page.FindControl("findpass2_question");
			}
			if(this.Page.FindControl("findpass2_answer")!=null)
			{
				this.fa=(findpass2_answer) this.Page.FindControl("findpass2_answer");
				fa.lanvoza_set_rm=rm;
				fa.lanvoza_bind_resouces();
			}
			if(this.Page.FindControl("findpass2_err")!=null)
			{
				this.fe=(findpass2_err) this.Page.FindControl("findpass2_err");
			}
			// Response.End stops the request here, so nothing below runs without all three
			// controls.
			if(fq==null || fa==null || fe==null)
			{
				Response.Write("此页的元素不完全，请从新构建<br>");
				Response.Write("至少需要以下元素 findpass2_question(问题)、findpass2_answer(答案输入)、findpass2_err(错误提示页面)");
				Response.End();
			}

			if(!this.Page.IsPostBack)
			{
				this.ViewState.Add("findpassnum",0);
				Page thepage;
				// The question and the user id are read from controls of the handler page, and
				// each step is skipped when its control is absent.
				thepage=(Page)this.Context.Handler;
				if(thepage.FindControl("findpass_click")!=null)
				{
					findpass_click click=(findpass_click)thepage.FindControl("findpass_click");
					if(fq!=null)
					{
						fq.lanvoza_set_question=click.lanvoza_get_question;
					}
				}
				if(thepage.FindControl("findpass_username")!=null)
				{
					findpass_username username=(findpass_username)thepage.FindControl("findpass_username");
					this.ViewState.Add("userid",username.lanvoza_get_userid);
				}
			}
		}

	        public string text
		{
			set
			{
				this.next2.Text=value;
			}
		}
	 

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.next2.Click += new System.EventHandler(this.next2_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void next2_Click(object sender, System.EventArgs e)
		{
			onclick();
		}
		private void onclick()
		{
			shopfanction sf=new shopfanction();
			string theid="";
			if(this.ViewState["userid"]!=null)
			{
				// Single quotes are doubled because the id is placed inside SQL string literals;
				// when ViewState holds no id, an empty id is queried.
				theid=this.ViewState["userid"].ToString().Replace("'","''");
			}
			string userinput="";
			if(fa!=null)
			{
				userinput=fa.lanvoza_get_answer;
			}
			string sqlpass=sf.fantionGetvalue("select answer from lanvoza_user where userid='"+theid+"'");
			string comparepass,comparepass3;
			// Both hashes are tried, so a stored answer in either MD5 or SHA1 hex form matches.
			comparepass=FormsAuthentication.HashPasswordForStoringInConfigFile(userinput,"md5");
			comparepass3=FormsAuthentication.HashPasswordForStoringInConfigFile(userinput,"sha1");

			if(sqlpass==comparepass || sqlpass==comparepass3)
			{
				//把密码值随机，然后存入数据库
				byte[] rndbytes=new byte[4];
				new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(rndbytes);
				// Four random bytes become an unsigned int taken mod 1000000, so the result lies
				// in 0 to 999999; for example, 3000000123 gives 123.
				double thenum=BitConverter.ToUInt32(rndbytes,0)%1000000;
				// Zero-pads to six integer digits, so 123 is written as 000123.
				newpass=thenum.ToString("000000.");
				// Only the MD5 hash is written to the database; the plain value travels on to the
				// next page.
				string newpass2=FormsAuthentication.HashPasswordForStoringInConfigFile(newpass,"md5");
                sf.fanctiondatabase("update lanvoza_user set pass='"+newpass2+"' where userid='"+theid+"'");

				// The new password goes to findpass3.aspx in the newpass query value, which
				// findpass3_newpass then displays.
				Server.Transfer("findpass3.aspx?newpass="+newpass,false);
			}
			else
			{
				if(fe!=null)
				{
					fe.lanvoza_set_err=rm.GetString("err_5");
				}
				// The counter is keyed by user id in the shared cache, so it counts across
				// sessions and postbacks. Its sliding expiry of Session.Timeout minutes drops the
				// count after that much idle time.
				string numkey="findpassnum_"+theid;
				int findpassnum=(HttpRuntime.Cache[numkey]==null?0:(int)HttpRuntime.Cache[numkey])+1;
				HttpRuntime.Cache.Insert(numkey,findpassnum,null,System.Web.Caching.Cache.NoAbsoluteExpiration,TimeSpan.FromMinutes(Session.Timeout));
				this.ViewState["findpassnum"]=findpassnum;
				// The tenth failure within that window sends the user to findpass.aspx and ends
				// the response.
				if(findpassnum>=10)
				{
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_6"),"findpass.aspx"));
					Response.End();
				}
	

			}


		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}

		public string lanvoza_get_newpass
		{
			get
			{
				return this.newpass;
			}
		}
		public string image
		{
			set
			{
				ImageButton1.Visible=true;
				next2.Visible=false;
				this.ImageButton1.ImageUrl=this.Page.ResolveUrl(value);
			}
		}

	}
}
