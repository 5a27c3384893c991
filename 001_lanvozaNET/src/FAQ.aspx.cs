namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		FAQ 的摘要说明。
	/// </summary>
	public class theFAQ : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		protected System.Web.UI.HtmlControls.HtmlGenericControl processed;
		protected System.Resources.ResourceManager rm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			rm=new System.Resources.ResourceManager("lanvoza.NET.FAQ_Lanvoza",typeof(theFAQ).Assembly);
			if(!this.Page.IsPostBack)
			{
				#region

				//设置样式
				string style;//样式
				//处理主目录
				style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				tables.ctables table=new lanvoza.NET.tables.ctables();
				style=table.lanvoza_GetStylePath(style,"GMycss.css");
				//设置调用的css
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
				#endregion
				#region 标题

				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+rm.GetString("row1")+"</title>";
				#endregion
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
