/*
 * Builds the top-bar fragment. It resolves the style name from the setting under key "-1", emits
 * the stylesheet LINK tag, and fills a theparameter object with fixed default-page values and the
 * style's images.xml path. It passes that object to the Top1 control when the control exists.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.hishopascx;
using lanvoza.NET;
using lanvoza.NET.tables;
using System.Resources;
namespace lanvoza.NET
{
	/// <summary>
	/// include_top 的摘要说明。
	/// </summary>
	public class include_top : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected lanvoza.NET.hishopascx.top Top1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Same rule as the other pages: a style name containing ':' falls back to "default".
            string hi_lanvoza_styletemp=lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
            if (hi_lanvoza_styletemp.IndexOf(":") != -1)
            {
                hi_lanvoza_styletemp="default";
            }

            ctables _ctables=new ctables();
		    css.InnerHtml="<LINK href=\"style/"+_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"GMycss.css")+"\" type=\"text/css\" rel=\"stylesheet\">";
        
		    // Every value is fixed, so the top bar always renders as it does for the default page,
		    // with empty search type ids.
		    theparameter _theparameter=new theparameter(true);
		    _theparameter.classtype="default";
		    _theparameter.classtypeid="default";
		    _theparameter.configname="default.aspx.";
		    _theparameter.pagename="default";
		    _theparameter.style="style/"+_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"images.xml");
		    _theparameter.searchtype="typeid=&type2id=&type3id=";
		    
        // Top1 is null when the markup does not declare the control; the parameter object is then
        // simply dropped.
        if(Top1!=null)
        Top1.lanvoza_set_theparameter=_theparameter;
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
