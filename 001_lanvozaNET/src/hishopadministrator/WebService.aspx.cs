/*
 * Fetches data from hishopwebservice on first load, binding HI_Getgg's DataSet to the paged GGlist
 * grid and placing HI_GetggTOP's HTML into TOP.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		WebService 的摘要说明。
	/// </summary>
	public class WebService : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl TOP;

		#region Web 窗体设计器生成的代码
		protected System.Web.UI.WebControls.DataGrid GGlist;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{bind();
			lanvoza.NET.hishopwebservice hws=new lanvoza.NET.hishopwebservice();
				string GGTOP=hws.HI_GetggTOP();
				if(GGTOP!="")
				{
				// Rewrites relative "admin//" links into absolute ones so they still resolve from
				// this page.
				GGTOP=GGTOP.Replace("admin//","http://www.fentaria.example/admin/");
				TOP.InnerHtml=GGTOP;
				}
				}
			}

		private void bind() 
		{
			lanvoza.NET.hishopwebservice hws=new lanvoza.NET.hishopwebservice();
			DataSet hds=hws.HI_Getgg();
			// A null DataSet hides the grid instead of binding it.
			if(hds!=null)
			{
				GGlist.DataSource=hds;
				GGlist.DataBind();
			}
			else{GGlist.Visible=false;}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.GGlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.GGlist_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void GGlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index must be set before bind re-fetches the data, or the grid stays on
			// its old page.
			GGlist.CurrentPageIndex=e.NewPageIndex;
			bind();
		}

	}

}
