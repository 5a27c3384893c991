/*
 * Renders the order page shell for a logged-in member. On every request Page_Load checks for
 * userid, id and an isok of "ok", and redirects to loggin.aspx when any is missing. On the first
 * request it adds the stylesheet link and a title of shopname plus the order resource title.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.tables;
using System.Resources;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_order 的摘要说明。
	/// </summary>
	public class usermanage_order : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.WebControls.Label id;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		        protected ResourceManager rm ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new ResourceManager("lanvoza.NET.usermanage_order_lanvoza", typeof(usermanage_order).Assembly);
			//在此处放置用户代码以初始化页面
			if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				if (!this.Page.IsPostBack)
				{
					string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
					
					ctables xstuyle=new ctables();
					web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
					css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
					
					titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+this.rm.GetString("title")+"</title>";
				}
			}
			else
			{
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_order.aspx",true);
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
