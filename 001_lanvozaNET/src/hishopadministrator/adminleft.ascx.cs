/*
 * Sidebar user control for administration pages that also acts as their access gate. Page_Load
 * redirects to the login page when hishopcheck.hishoppass_verifyMAC fails. It turns several menu
 * anchors into alerts showing the err_1 resource text and hides some management links. It then
 * decrypts the forms authentication cookie and treats its UserData, the Authorityid stored at
 * login, as a permission level; a positive level is checked against lanvoza_AuthorityXX for the
 * current page. The exit button signs out and returns to the start page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Resources;
using System.Reflection;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator{
	/// <summary>
	/// adminleft 的摘要说明。
	/// </summary>
	public abstract class adminleft : System.Web.UI.UserControl{
		protected System.Web.UI.WebControls.LinkButton exitlogin;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_1;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_2;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_3;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_4;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_5;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_7;
		protected System.Web.UI.HtmlControls.HtmlAnchor guanli_10;
		protected System.Web.UI.HtmlControls.HtmlAnchor A1;
		protected System.Web.UI.WebControls.LinkButton hishopnowupdate;
		protected System.Web.UI.HtmlControls.HtmlTable stonemanage;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_8;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_6;
		protected System.Web.UI.HtmlControls.HtmlAnchor youhui_9;
		protected System.Web.UI.HtmlControls.HtmlAnchor manage_agent;
		protected System.Web.UI.HtmlControls.HtmlAnchor manage_card;
		protected System.Web.UI.HtmlControls.HtmlAnchor manage_stock;
		protected System.Web.UI.HtmlControls.HtmlAnchor manage_line;
		/// <summary>
		/// Loaded from the adminleft_Lanvoza resources on each load, and supplies the alert and
		/// exit-button texts.
		/// </summary>
		protected System.Resources.ResourceManager rm;

		private void Page_Load(object sender, System.EventArgs e){
			// 在此处放置用户代码以初始化页面
			rm = new ResourceManager("lanvoza.NET.hishopadministrator.adminleft_Lanvoza",Assembly.GetExecutingAssembly()) ;
			hishopcheck hscheck=new hishopcheck();
			if (!(hscheck.hishoppass_verifyMAC()))
			{
				// Response.Redirect with one argument ends the response, so the rest of Page_Load
				// does not run.
				Response.Redirect("administratorlogin.aspx");
			}

			youhui_3.HRef ="#";
			youhui_3.Attributes.Add("onclick","alert('" + rm.GetString("err_1") +"')");
			youhui_4.HRef ="#";
			youhui_4.Attributes.Add("onclick","alert('" + rm.GetString("err_1") +"')");
			youhui_5.HRef ="#";
			youhui_5.Attributes.Add("onclick","alert('"+ rm.GetString("err_1") +"')");
	
			youhui_6.HRef ="#";
			youhui_6.Attributes.Add("onclick","alert('" + rm.GetString("err_1") +"')");
			youhui_7.HRef ="#";
			youhui_7.Attributes.Add("onclick","alert('" + rm.GetString("err_1") +"')");
			guanli_10.HRef ="#";
			guanli_10.Attributes.Add("onclick","alert('" +rm.GetString("err_1") +"')");
			
			hishopnowupdate.Visible =true;
            manage_agent.Visible =false;
            manage_card.Visible =false;
			manage_line.Visible =false;
			stonemanage.Visible = false;
			exitlogin.Text = rm.GetString("row7");
			// Despite its name, userid holds the ticket's UserData, not a login name, and the
			// forms cookie must be present for this read to succeed.
			string userid= System.Web.Security.FormsAuthentication.Decrypt(Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName].Value).UserData;
			// Any non-numeric value sends the user back to log in, with default.aspx as the return
			// page.
			if (hishopcheck.hishopcheck_isnum(userid)  )
			{
				Session["isadmin"] = 1;

                // A level of 0 or below skips the per-page check entirely.
                if (int.Parse(userid)>0)//-1表示为创始人
				{
					// The last segment of the request URL, for example advance.aspx, is the key
					// matched against pagename.
					string thispage=System.IO.Path.GetFileName(Request.Url.ToString());
					shopfanction fantion=new shopfanction();
					string str= fantion.fantionGetvalue("select Authority from  lanvoza_AuthorityXX where Authorityid="+userid+" and pagename='"+thispage.Replace("'","''")+"'");
					// Only the exact text "False" denies access; any other result lets the page
					// render.
					if (str=="False")
					{
						Response.Redirect("Err_noauthority.aspx");
						return;
					}
				}
			}
			else
			{
				Response.Redirect("administratorlogin.aspx?ReturnUrl=default.aspx"); 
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
		private void InitializeComponent(){    
			this.hishopnowupdate.Click += new System.EventHandler(this.hishopnowupdate_Click);
			this.exitlogin.Click += new System.EventHandler(this.exitlogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void exitlogin_Click(object sender, System.EventArgs e){
			// Removing isadmin alongside the forms sign-out clears both markers that login and
			// this control set.
			System.Web.Security.FormsAuthentication.SignOut();  
			Session.Remove("isadmin");   
			Response.Redirect("administratorstart.aspx");

		}



		private void hishopnowupdate_Click(object sender, System.EventArgs e)
		{
			string returnurl="http://www.vendor.example/buy/";
		    hishopwebservice webservice=new hishopwebservice();
		    // The client address is reported to the web service before the browser is sent to the
		    // purchase page.
		    webservice.HI_setcountonlinebuy(returnurl,Request.UserHostAddress);
			Response.Redirect(returnurl,true);
		}

		
	}
}
