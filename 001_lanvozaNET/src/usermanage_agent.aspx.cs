/*
 * Renders the agent management page shell. On the first request only, Page_Load writes the
 * stylesheet link and a title of shopname followed by a fixed Chinese suffix. No session value is
 * checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.tables;

namespace lanvoza.NET
{
	public class usermanage_agent : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				
				ctables xstuyle=new ctables();
				web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
				css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
				// No space comes before the hyphen, unlike the resource-based titles on the other
				// member pages, so the suffix follows the shop name directly.
				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"-代理管理</title>";
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
