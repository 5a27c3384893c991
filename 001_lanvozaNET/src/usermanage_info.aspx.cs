/*
 * Renders the user info page shell for either a logged-in member or an admin. On the first request
 * only, Page_Load writes the stylesheet link and a fixed Chinese title, then checks the session. A
 * member session or an isadmin of 1 lets the page render unchanged, and anything else redirects to
 * loggin.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;

using System.Resources;


namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_info 的摘要说明。
	/// </summary>
	public class usermanage_info : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		
        protected ResourceManager rm ;
		
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			rm = new ResourceManager("lanvoza.NET.usermanage_info_lanvoza", typeof(usermanage_info).Assembly);
			if (!this.Page.IsPostBack)
			{
				string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				
				ctables xstuyle=new ctables();
				web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
				css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
				// The title is set before the access check. The redirect with true ends the
				// response, though, so a rejected visitor never receives it.
				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - 用户管理 - 用户信息</title>";
				if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
				{
					
				}
				else
				{
				  // An admin passes even without a member session. Both accepting branches are
				  // empty, so this class loads no user data itself.
				  if (Session["isadmin"]!=null && (int)Session["isadmin"]==1 ) {
				  }
				  else {
				     Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info.aspx",true);
				   }
				}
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
