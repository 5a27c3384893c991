/*
 * Serves the home page. Page_Load sends an unconfigured install to setup/, marks a start time,
 * writes the site stylesheet link, and redirects to the generic error page when no visible goods
 * exist. Otherwise it builds one theparameter describing the "default" page and assigns that same
 * instance to each of the right, left, class and top user controls that are present.
 * Page_PreRender runs after loading and writes the elapsed time since the start mark, along with
 * the managed heap size.
 */
namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	///		default 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		private DateTime nowdate, lastdate ;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl processed;
		protected right Right1;
		protected lanvoza.NET.hishopascx.leftclass Leftclass1;
		protected lanvoza.NET.hishopascx.left Left1;
		protected lanvoza.NET.hishopascx.top Top1;
		protected System.Resources.ResourceManager rm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			rm=new System.Resources.ResourceManager("lanvoza.NET.default_Lanvoza",typeof(WebForm1).Assembly);
			// An empty or "0" setup value redirects before any other work is done.
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("setup")=="" || hishopwebconfig.lanvoza_static_Gethishopwebconfig("setup")=="0"){
				Response.Redirect("setup/",true);
			}
			// The start mark is taken after the setup check, so the reported time covers the rest
			// of the request up to PreRender.
			nowdate=DateTime.Now;
			//处理主目录
			#region
			string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
			tables.ctables table=new lanvoza.NET.tables.ctables();
			//设置调用的css
			css.InnerHtml="<LINK href=\"style/"+table.lanvoza_GetStylePath(style,"GMycss.css")+"\" type=\"text/css\" rel=\"stylesheet\">";
			// Put user code to initialize the page here
			#endregion
			//验证表数据是否存在
			#region
			shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();
			// A result of 0 from fantionCompareEepeat is treated as "no visible goods row".
			int isoks=fantion.fantionCompareEepeat("select top 1 id from lanvoza_goods where visible=1");
			if(isoks==0){//数据不存在，转入到错误处理块中
				// The message is URL-encoded so it can travel as the err query value.
				string url=Server.UrlEncode(rm.GetString("nogoods_InnerHtml"));
				Response.Redirect("nuiversalityErr.aspx?err="+url,true);
				return;
			}
			else{nogoods.Visible=false;}
			#endregion
			//处理ASCX自定义控件（左、右、上、下）
			lanvoza.NET.hishopascx.theparameter hishopparameter=new lanvoza.NET.hishopascx.theparameter(true);
			hishopparameter.classtype="default";
			hishopparameter.classtypeid="default";
			hishopparameter.configname="default.aspx.";
			hishopparameter.pagename="default";
			hishopparameter.style="style/"+table.lanvoza_GetStylePath(style,"images.xml");
			// The home page has no category filter, so all three keys are left empty.
			hishopparameter.searchtype="typeid=&type2id=&type3id=";
			
			//向右侧赋值
			if(Right1!=null){
				Right1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向左侧赋值
			if(Left1!=null){
				Left1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向左侧类型控件里面赋值
			if(Leftclass1!=null){
				Leftclass1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向上面赋值
			if(Top1!=null){
				Top1.lanvoza_set_theparameter=hishopparameter;	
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
			this.PreRender += new System.EventHandler(this.Page_PreRender);

		}
		#endregion

		private void Page_PreRender(object sender, System.EventArgs e)
		{
			//获得结束时间，计算出程序耗时
			lastdate=DateTime.Now;
			// The milliseconds are divided by 1000 to give seconds; for example, 250 ms shows as
			// "Processed in 0.25 second(s)".
			processed.InnerText="Processed in "+((lastdate-nowdate).TotalMilliseconds/1000).ToString()+" second(s)";
			// The format groups thousands, so 1234567 becomes "1,234,567"; false means no
			// collection is forced before the heap is measured.
			processed.InnerText=processed.InnerText+" Memory:"+GC.GetTotalMemory(false).ToString("###,###");
		}
	}
}
