/*
 * Renders the price overview page shell. On the first request only, Page_Load writes the
 * stylesheet link built from the "-1" setting and GMycss.css, then sets the title to shopname
 * followed by a fixed Chinese suffix. Postbacks change nothing, and no session value is checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.tables;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_agentview 的摘要说明。
	/// </summary>
	public class usermanage_agentview : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				
				ctables xstuyle=new ctables();
				web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
				css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
				// A complete title element is written into titli, so where that control sits in
				// the markup decides where the title ends up.
				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"- 价格一览</title>";
				
				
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
