/*
 * Handles the login page. A user whose session already holds userid, id and isok equal to "ok" is
 * sent to usermanage.aspx. Otherwise, on first load, the page gets the style's stylesheet and a
 * title of shop name plus a localized word, and returnurl is exposed to binding expressions in the
 * markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;

namespace lanvoza.NET
{
	/// <summary>
	/// loggin 的摘要说明。
	/// </summary>
	public class loggin : System.Web.UI.Page
	{
		/// <summary>
		/// Placeholder that receives the whole title element.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		/// <summary>
		/// Localized strings from the loggin_lanvoza resources embedded in this assembly.
		/// </summary>
		protected System.Resources.ResourceManager rm;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            // All three session values must be present and isok must equal "ok" for the visitor to
            // count as logged in.
            if((Session["userid"]!=null)&&(Session["id"]!=null)&&(Session["isok"].ToString()=="ok"))
            {
                // Redirect with true ends the response, so the return after it is normally not
                // reached.
                Response.Redirect("usermanage.aspx",true);
                return;
            }
			// Created on every request, postbacks included, so rm is usable in binding expressions
			// on every request.
			rm=new System.Resources.ResourceManager("lanvoza.NET.loggin_lanvoza",typeof(lanvoza.NET.loggin).Assembly);

			if (!Page.IsPostBack)
			{
				string hi_lanvoza_styletemp=lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				lanvoza.NET.tables.ctables _ctables=new lanvoza.NET.tables.ctables();
				hi_lanvoza_styletemp=_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+hi_lanvoza_styletemp+"\" type=\"text/css\" rel=\"stylesheet\">";
                // With shopname "A", the title becomes "A - " followed by the localized "login"
                // string.
                titli.InnerHtml="<title>"+lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+rm.GetString("login")+"</title>";
			}
			// Runs on every request so that binding expressions such as returnurl are evaluated on
			// postbacks too.
			this.DataBind();
		}

        /// <summary>
        /// Returns the raw returnurl query value, or "" when it is absent; it is neither decoded
        /// nor checked here.
        /// </summary>
        protected string returnurl
        {
            get
            {
                string _returnurl="";
                if(Request.QueryString["returnurl"]!=null)
                _returnurl=Request.QueryString["returnurl"];
                return(_returnurl);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}

		
		#endregion
		
	}
}
