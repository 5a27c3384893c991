/*
 * Renders the shell of the registration page: on a first, non-postback request it builds a
 * stylesheet link and a title element from shop configuration and localized resources, and writes
 * them into the generic controls css and titli. OnInit hooks Page_Load to the Load event through
 * InitializeComponent, so that wiring has to happen before the Load phase.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET
{
	/// <summary>
	/// reguser 的摘要说明。
	/// </summary>
	public class reguser : Page
	{
		protected HtmlTable allpage;
		protected HtmlGenericControl titli;
		protected HtmlGenericControl nogoods;
		private DateTime nowdate;
		private DateTime lastdate;
		protected HtmlGenericControl css;
		protected HtmlGenericControl processed;
		protected System.Resources.ResourceManager rm;

		private void Page_Load(object sender, EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			nowdate=		System.DateTime.Now;
			// Built on every request, postbacks included, so any later use of rm finds it set.
			rm=new System.Resources.ResourceManager("lanvoza.NET.reguser_lanvoza",typeof(reguser).Assembly);
			if(!Page.IsPostBack)
			{
				string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				lanvoza.NET.tables.ctables mytable=new lanvoza.NET.tables.ctables();
				style=mytable.lanvoza_GetStylePath(style,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
				titli.InnerHtml=	"<title>"+ hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+rm.GetString("regnewuser")+"</title>";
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
