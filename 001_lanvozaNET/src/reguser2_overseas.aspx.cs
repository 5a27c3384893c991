/*
 * Registers an overseas customer. Page_Load loads the reguser2_lanvoza resources and, on a first
 * request, data-binds the page and writes the stylesheet link. When next2 is clicked and
 * validation passed, next2_Click stores the password either hashed or as typed, rejects a taken
 * userid, inserts the user and reads the new id, logs the user in through session keys, mails a
 * welcome message and redirects. SqlText quotes each value placed in the SQL text, and IsLocalUrl
 * decides whether returnurl or usermanage.aspx is the redirect target.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using lanvoza.NET.check;

namespace lanvoza.NET
{
	public class reguser2_overseas : Page
	{
		protected Label Err;
		protected TextBox userID;
		protected CheckBox sha;
		protected TextBox guojia_2;
		protected TextBox shengfen_2;
		protected TextBox diqu_2;
		protected TextBox pass;
		protected RegularExpressionValidator Regularexpressionvalidator1;
		protected RequiredFieldValidator Requiredfieldvalidator3;
		protected TextBox repass;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected CompareValidator CompareValidator1;
		protected TextBox mail;
		protected RegularExpressionValidator Regularexpressionvalidator2;
		protected RequiredFieldValidator Requiredfieldvalidator6;
		protected TextBox name;
		protected RequiredFieldValidator Requiredfieldvalidator7;
		protected TextBox dizhi;
		protected RequiredFieldValidator Requiredfieldvalidator8;
		protected TextBox youbian;
		protected RequiredFieldValidator Requiredfieldvalidator11;
		protected Button next2;
		protected HtmlTable allpage;
		protected HtmlTable reg_zh;
		protected TextBox phone;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected HtmlGenericControl css;
		public reguser reg1;
		protected System.Resources.ResourceManager rm;

		private void Page_Load(object sender, EventArgs e)
		{
			rm=new System.Resources.ResourceManager("lanvoza.NET.reguser2_lanvoza",typeof(reguser2).Assembly);
			if(!IsPostBack)
			{
				Page.DataBind();
				string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				ctables mytable=new ctables();
				style=mytable.lanvoza_GetStylePath(style,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.next2.Click += new System.EventHandler(this.next2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a single-quoted SQL literal: O'Neil
		/// becomes O''Neil. Null is returned unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? value : value.Replace("'","''");
		}

		/// <summary>
		/// Accepts only a non-empty relative URI with no control or whitespace characters that does
		/// not start with two slashes, a slash and a backslash, or a backslash: usermanage.aspx
		/// passes, //host/x fails.
		/// </summary>
		private static bool IsLocalUrl(string url)
		{
			if(url==null || url=="" || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
			{
				return false;
			}
			foreach(char c in url)
			{
				if(char.IsControl(c) || char.IsWhiteSpace(c))
				{
					return false;
				}
			}
			Uri relative;
			return Uri.TryCreate(url,UriKind.Relative,out relative);
		}

		private void next2_Click(object sender, EventArgs e)
		{
			if(!Page.IsValid)
			{
				return;
			}
			string password;
			int isSha;
			// The same flag goes into both isshapass and isshaanswer, recording whether pass holds
			// a SHA1 hash or the typed text.
			if(sha.Checked)
			{
				password=FormsAuthentication.HashPasswordForStoringInConfigFile(pass.Text.ToString(),"SHA1");
				isSha=1;
			}
			else
			{
				password=pass.Text.ToString();
				isSha=0;
			}
			string email=mail.Text.Trim();
			string realName=name.Text.Trim();
			string country=guojia_2.Text.Trim();
			string province=shengfen_2.Text.Trim();
			string area=diqu_2.Text.Trim();
			string address=dizhi.Text.Trim();
			string postcode=youbian.Text.Trim();

			shopfanction shopFunction=new shopfanction();
			int exists=shopFunction.fantionCompareEepeat("select id from lanvoza_user where userid='"+SqlText(userID.Text)+"'");
			// A lookup result of 1 shows the err_1 alert, sends the visitor to reguser.aspx and
			// skips the insert.
			if(exists==1)
			{
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_1"),"reguser.aspx"));
				return;
			}

			// The trailing select @@identity returns the new row's id from the same call; the text
			// "err" marks a failed call.
			string newId=shopFunction.fantionGetvalue("insert into lanvoza_user (userid,pass,tel,name,guojia,shengfen,diqu,dizhi,youbian,mail,isshapass,isshaanswer) values ('"
				+SqlText(userID.Text)+"','"+SqlText(password)+"','"+SqlText(phone.Text)+"','"+SqlText(realName)+"','"+SqlText(country)+"','"
				+SqlText(province)+"','"+SqlText(area)+"','"+SqlText(address)+"','"+SqlText(postcode)+"','"+SqlText(email)+"',"
				+isSha+","+isSha+") select @@identity");
			if(newId!="err")
			{
				// These are the session keys that speedlogin and stoneadd test, so the new user
				// counts as logged in.
				Session["id"]=newId;
				Session["userid"]=userID.Text.Trim();
				Session["isok"]="ok";
				ctables mytable=new ctables();
				// Placeholders in the configured subject and body are filled with the user name
				// and the password as typed, never the hash.
				string subject=hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("reguserok_biaoti")).Replace("[hishopusername]",userID.Text).Replace("[hishoppassword]",pass.Text);
				string body=hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("reguserok_text")).Replace("[hishopusername]",userID.Text).Replace("[hishoppassword]",pass.Text);
				// A mail error is ignored so the registration still completes.
				try
				{
					mytable.lanvoza_sendMail(email,body,subject);
				}
				catch
				{
				}
				if(!IsLocalUrl(Request.QueryString["returnurl"]))
				{
					Response.Redirect("usermanage.aspx");
					return;
				}
				Response.Redirect(Request.QueryString["returnurl"]);
				return;
			}
			// Reached only when newId is "err"; that value is shown after the message.
			Err.Visible=true;
			Err.Text=rm.GetString("err_2")+"在添加用户信息到数据库时出现以下错误:<br>"+newId;
		}
	}
}
