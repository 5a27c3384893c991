/*
 * Handles sign-in for the administration area. Page_Load first asks
 * hishopcheck.hishoppass_verifyMAC(true); if that fails, it hides the login table and panel and
 * shows only the error label. login_Click checks the input in a fixed order: empty fields, then
 * username format and password length, then the captcha held in Session["nowimagestring"], then
 * the account row, then the SHA1 password hash. A match fills the session, writes a success row to
 * lanvoza_adminlog and issues a forms authentication ticket. Every other outcome writes a failure
 * row whose cause is the message shown in Err2.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Resources;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// administratorlogin 的摘要说明。
	/// </summary>
	public class administratorlogin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button login;
		protected System.Web.UI.WebControls.TextBox loginpassword;
		protected System.Web.UI.WebControls.TextBox loginuserid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.CheckBox checkcookie;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label iserr;
		protected System.Web.UI.HtmlControls.HtmlTable REGTable;
		protected System.Web.UI.WebControls.TextBox copyright;
		protected System.Web.UI.WebControls.Button UPdate;
		protected System.Web.UI.WebControls.Label ERR;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.TextBox vcode;
		protected System.Web.UI.WebControls.Label Err2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			hishopcheck hscheck = new hishopcheck();
			if(!hscheck.hishoppass_verifyMAC(true))
			{
				REGTable.Visible = false;
				this.Panel1.Visible = false;
                this.iserr.Visible = true;
				this.iserr.Text =  "网络故障或您己经过了试用期!如希望继续使用,请于 <a href='http://www.vendor.example'>http://www.vendor.example</a> 联系";
				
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.UPdate.Click += new System.EventHandler(this.UPdate_Click);
			this.login.Click += new System.EventHandler(this.login_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
 


		//----------------------------------管理员区


		private void login_Click(object sender, System.EventArgs e)
		{
			
		         shopfanction fantion=new shopfanction();
		         string userid,pass,ip;
                  int cansql=0;   
				  userid =this.loginuserid.Text.Trim();
				  pass = this.loginpassword.Text.Trim();
			      string[] str;
			      System.DateTime d=System.DateTime.Now;
			      d.ToString();
    
			      ip=this.Request.UserHostAddress;

		// Err2 is made visible up front because each failure branch only sets its text, and that
		// same text is later logged as the cause.
		this.Err2.Visible =true;
		if(userid =="" || pass=="" || vcode.Text=="")
		{
		    Err2.Text="登陆失败:用户名或密码或验证码不能为空"; 
		 }
		 else if (!(hishopcheck.hishopcheck_isusername(userid)) || pass.Length>16)
		 {
			 Err2.Text="登陆失败:用户名或密码错误"; 
		 }

		
			else if (  (Session["nowimagestring"] == null) ||    (vcode.Text != Session["nowimagestring"].ToString()) )
			
			{
				if (Session["nowimagestring"] == null)
				{
					 Err2.Text="验证码尚未生成，请在验证码生成后再登陆。"; 
				}
				else
				{
					Err2.Text="验证码错误，请重新输入";
				}
			}

				
		 else
		 {
			
            
		 // The code is removed before the lookup, so each captcha serves one attempt; a retry
		 // without a fresh image lands in the not-yet-generated branch.
		 Session.Remove("nowimagestring");
		 // Only rows with visible=1 match. Indices 0 and 2 of the result are read as pass and
		 // Authorityid, following the select column order, and a first value of "err" is treated
		 // as no account.
		 str=fantion.fantionGetvalues("select pass,id,Authorityid from lanvoza_adminuser where visible=1 and userid='"+userid.Replace("'","''")+"'",3);
          if (str[0]=="err")
		  {
		     Err2.Text ="登陆失败:您没有管理权限"; 
		  }
		else
		{
     		// The typed password becomes an SHA1 hex string that is compared with == against the
     		// stored value, so the stored hash must use the same letter case.
     		pass=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pass,"sha1");
			if (pass ==str[0].ToString())
			{
				Session["isadmin"] = 1;
				Session["userid"]= userid;
				// int.Parse throws if the stored Authorityid is not numeric.
				Session["Authorityid"]= int.Parse(str[2]);//调用权限
				// cansql becomes 1 only here, and it decides both which log row is written and
				// whether a ticket is issued.
				cansql=1;
     		}
             else
			 {
				 Err2.Text ="登陆失败:密码错误"; 
			 }
		}
            	
		 }
		if (cansql==1)
		{
			 fantion.fanctiondatabase("insert into lanvoza_adminlog (userid,logintime,ip,isok) values ('"+userid.Replace("'","''")+"',getdate(),'"+ip+"',"+cansql+")");
			int version=1;
			string sid=Session["userid"].ToString();
			System.DateTime now=System.DateTime.Now ;
			d =System.DateTime.Now ;
			// The ticket names the user, expires 120 minutes after issue and is persistent when
			// the checkbox is ticked. It carries Authorityid as UserData, which adminleft reads
			// back as the permission level.
			System.Web.Security.FormsAuthenticationTicket tikAdmin = new System.Web.Security.FormsAuthenticationTicket(version,sid,now,d.AddMinutes(120),checkcookie.Checked,Session["Authorityid"].ToString(),System.Web.Security.FormsAuthentication.FormsCookiePath);
			string encTikAdmin = System.Web.Security.FormsAuthentication.Encrypt(tikAdmin);
			Response.Cookies.Add(new HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName,encTikAdmin));
			// GetRedirectUrl returns the ReturnUrl query value when one is present, such as
			// default.aspx from adminleft's redirect, and otherwise the configured default page.
			Response.Redirect(System.Web.Security.FormsAuthentication.GetRedirectUrl(  Session["userid"].ToString(),checkcookie.Checked));
			return;
		}
		else
		{
            // The failure row stores Err2.Text as the cause and 0 as isok.
            fantion.fanctiondatabase("insert into lanvoza_adminlog (userid,logintime,ip,cause,isok) values ('"+userid.Replace("'","''")+"',getdate(),'"+ip+"','"+this.Err2.Text  +"',"+cansql+")");
		}

 
		}

		private void UPdate_Click(object sender, System.EventArgs e)
		{

	
		}

	}
}
