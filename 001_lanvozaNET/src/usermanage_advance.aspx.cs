/*
 * Renders the advance page shell for a logged-in member or an admin. On the first request only,
 * Page_Load accepts either a member session (userid, id and an isok of "ok") or isadmin equal to
 * 1. It then sets the stylesheet link and a title made of shopname and the resource title. Anyone
 * else goes to loggin.aspx with a ReturnUrl back here, and postbacks skip both the check and the
 * setup.
 */
using System;
using System.Data;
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
	/// usermanage_advance 的摘要说明。
	/// </summary>
	public class usermanage_advance : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		private string theid,theuserid;
		        protected ResourceManager rm ;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new ResourceManager("lanvoza.NET.usermanage_advance_lanvoza", typeof(usermanage_advance).Assembly);
			//在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				// The member test is tried first, and the admin test only if it fails. isadmin is
				// unboxed as int, so the session must hold a boxed int under that key.
				if ((Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok") ||(Session["isadmin"]!=null && (int)Session["isadmin"]==1) )
				{
                     string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
					
					ctables xstuyle=new ctables();
                    web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
					css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
					titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+this.rm.GetString("title")+"</title>";
				}
				else
				{
				   Response.Redirect("loggin.aspx?ReturnUrl=usermanage_advance.aspx",true);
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
