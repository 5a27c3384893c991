/*
 * Renders the extra consignees page shell for a logged-in member. Page_Load loads its resources.
 * When the session holds userid, id and an isok of "ok", it sets the stylesheet link and resource
 * title on the first request. Otherwise it redirects every request to loggin.aspx with a ReturnUrl
 * back here.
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
	public class usermanage_moreconsignee : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable changerequest;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		    protected ResourceManager rm ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			 rm = new ResourceManager("lanvoza.NET.usermanage_moreconsignee_lanvoza", typeof(usermanage_moreconsignee).Assembly);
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
				// The ReturnUrl names this page, so loggin.aspx receives the page to return to.
				// Passing true ends the response here.
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_moreconsignee.aspx",true);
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
