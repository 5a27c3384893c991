/*
 * Shows a quick-login page: a visitor whose session already holds userid, id and isok set to "ok"
 * is sent to usermanage.aspx. Otherwise the first request gets the stylesheet link and the shop
 * name as its title, and every request data-binds the page so markup expressions can read
 * returnurl.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;

namespace lanvoza.NET
{
	public class speedlogin : Page
	{
		protected HtmlGenericControl css;
		protected HtmlGenericControl titli;
		protected HtmlTable allpage;
		protected HtmlGenericControl nogoods;
		protected System.Resources.ResourceManager rm;

		private void Page_Load(object sender, EventArgs e)
		{
			rm=new System.Resources.ResourceManager("lanvoza.NET.loggin_lanvoza",typeof(loggin).Assembly);
			if(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				// Passing true ends the response, so nothing after this runs.
				Response.Redirect("usermanage.aspx",true);
				return;
			}
			if(!Page.IsPostBack)
			{
				string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				ctables mytable=new ctables();
				style=mytable.lanvoza_GetStylePath(style,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"</title>";
			}
			this.DataBind();
		}

		protected string returnurl
		{
			get
			{
				// Yields an empty string instead of null when the query has no returnurl.
				string url="";
				if(Request.QueryString["returnurl"]!=null)
				{
					url=Request.QueryString["returnurl"];
				}
				return url;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
