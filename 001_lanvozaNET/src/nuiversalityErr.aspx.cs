/*
 * General error page. On first load it shows a message from the err query value and an optional
 * return link. The value "404" maps to the localized err_1 string; any other value is URL-decoded
 * and HTML-encoded before display. The link is shown only when returnurl is non-empty and its
 * decoded value passes IsLinkTarget; otherwise it is hidden.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
namespace lanvoza.NET
{
	/// <summary>
	/// nuiversalityErr 的摘要说明。
	/// </summary>
	public class nuiversalityErr : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.WebControls.HyperLink url;
		protected System.Web.UI.HtmlControls.HtmlGenericControl processed;
		protected System.Resources.ResourceManager rm;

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Localized strings come from the nuiversalityErr_lanvoza resources embedded in
				// this assembly.
				rm=new System.Resources.ResourceManager("lanvoza.NET.nuiversalityErr_lanvoza",typeof(lanvoza.NET.nuiversalityErr).Assembly);
				url.Text = rm.GetString("return");
				
				string hi_lanvoza_styletemp=lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				lanvoza.NET.tables.ctables _ctables=new lanvoza.NET.tables.ctables();
				hi_lanvoza_styletemp=_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+hi_lanvoza_styletemp+"\" type=\"text/css\" rel=\"stylesheet\">";
                // Title is shop name, " - ", then the localized "title" string.
                titli.InnerHtml="<title>"+lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+rm.GetString("title")+"</title>";
				if(Request.QueryString["err"]!=null)
				{
					switch(Request.QueryString["err"])
					{
						case "404":
							Err.Text=rm.GetString("err_1");
							break;
						default:
							// HtmlEncode makes any markup in the decoded text display as literal
							// characters.
							Err.Text=Server.HtmlEncode(Server.UrlDecode(Request.QueryString["err"]));
							break;
					}
				}
				// The check runs on the trimmed decoded value, while NavigateUrl below receives
				// the decoded value untrimmed.
				if((Request.QueryString["returnurl"]!=null)&&(Request.QueryString["returnurl"]!="")&&IsLinkTarget(Server.UrlDecode(Request.QueryString["returnurl"])))
				{
					url.NavigateUrl=Server.UrlDecode(Request.QueryString["returnurl"]);   
				}
				else
				{
					url.Visible=false;
				}
			}
		}

		private static bool IsLinkTarget(string target)
		{
			string t=target.Trim();
			int colon=t.IndexOf(':');
			if(colon==-1)
			{
				return true;
			}
			int sep=t.IndexOfAny(new char[]{'/','?','#'});
			if((sep!=-1)&&(sep<colon))
			{
				return true;
			}
			string scheme=t.Substring(0,colon);
			return (string.Compare(scheme,"http",true)==0)||(string.Compare(scheme,"https",true)==0);
		}
        
	}
}
