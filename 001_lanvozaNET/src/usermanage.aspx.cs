/*
 * Builds the member centre menu page for a logged-in user. On every request, Page_Load first sets
 * the moruser and advance anchors to show the err1 alert instead of navigating, and then checks
 * the session. Without userid, id and an isok of "ok", it redirects to loggin.aspx with a
 * ReturnUrl back here. On the first request only, it sets the stylesheet link and points
 * usermanage_info at usermanage_info_overseas.aspx when regtype is "1", or at usermanage_info.aspx
 * otherwise. It also writes a title made of shopname and a resource string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.shop;
using lanvoza.NET.tables;
using System.Resources;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage 的摘要说明。
	/// </summary>
	public class usermanage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label id;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlAnchor advance;
		protected System.Web.UI.HtmlControls.HtmlAnchor moruser;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		        /// <summary>
		        /// rm reads the usermanage_Lanvoza resources under the hishopascx namespace, and
		        /// rm2 reads the page's own usermanage_Lanvoza resources. Both are rebuilt on every
		        /// Page_Load.
		        /// </summary>
		        protected ResourceManager rm ;
		protected System.Web.UI.HtmlControls.HtmlAnchor usermanage_info;
         protected ResourceManager rm2;
		
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			 rm = new ResourceManager("lanvoza.NET.hishopascx.usermanage_Lanvoza", typeof(usermanage).Assembly);
			 rm2 = new ResourceManager("lanvoza.NET.usermanage_Lanvoza",typeof(usermanage).Assembly);
			  // This runs before the login check and on postbacks too, so both anchors show the
			  // err1 alert on every request. Their href is "#", so a click stays on the page.
			  this.moruser.Attributes.Add("onclick","alert('"+this.rm.GetString("err1")+"')");		 this.moruser.HRef="#";				 this.advance.Attributes.Add("onclick","alert('"+this.rm.GetString("err1")+"')");		 this.advance.HRef="#";	
	
			//在此处放置用户代码以初始化页面
			if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				if (!this.Page.IsPostBack)
				{
					string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
					
					ctables xstuyle=new ctables();
					web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
					css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
					
					if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("regtype")=="1") {   this.usermanage_info.HRef="usermanage_info_overseas.aspx";}
					
					else {this.usermanage_info.HRef="usermanage_info.aspx";}
					
					titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+rm2.GetString("title")+"</title>";
					
				}
			}
			else
			{
				// Passing true ends the response here, so none of the page setup below runs for a
				// visitor without a session.
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage.aspx",true);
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
