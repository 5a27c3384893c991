/*
 * Serves the second step of password recovery. Like the first step, it writes only the site
 * stylesheet link, and only on the first request.
 */
namespace lanvoza.NET
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		findpass2 的摘要说明。
	/// </summary>
	public class findpass2 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlTable step2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		/// <summary>
		/// Loads findpass's resource set from findpass's assembly, so the recovery steps share one
		/// set of strings.
		/// </summary>
		protected System.Resources.ResourceManager rm=new System.Resources.ResourceManager("lanvoza.NET.findpass_lanvoza",typeof(findpass).Assembly);
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			if(!this.Page.IsPostBack)
			{
				//设置样式
				string style;//样式
				//处理主目录
				style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				tables.ctables table=new lanvoza.NET.tables.ctables();
				// The style is resolved to the GMycss.css path before it is written into the link.
				style=table.lanvoza_GetStylePath(style,"GMycss.css");
				//设置调用的css
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{		
			//
			// CODEGEN：该调用是 ASP.NET Web 窗体设计器所必需的。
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
