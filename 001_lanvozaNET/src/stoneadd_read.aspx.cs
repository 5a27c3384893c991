/*
 * Shows a read-only terms text before the stoneadd.aspx step and lets the visitor go on or leave.
 * On the first request only, Page_Load adds the stylesheet link and fills TextBox1 from the
 * database. next_Click sends the visitor on with isread=True in the query string, and
 * Button1_Click returns to default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;

namespace lanvoza.NET
{
	/// <summary>
	/// stoneadd_read 的摘要说明。
	/// </summary>
	public class stoneadd_read : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.WebControls.Button next;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				ctables xstuyle=new ctables();

				// lanvoza_GetStylePath combines the configured value for key "-1" with the file
				// name GMycss.css. The next line puts the result under style/ in a LINK tag and
				// writes that tag into the css control.
				web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
				css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
				
				shopfanction sfanction=new shopfanction();
				// Shows the terms text stored in the regread column of LANVOZA_Admin, so it is
				// edited there and not in the page.
				TextBox1.Text=sfanction.fantionGetvalue("select regread from LANVOZA_Admin");
				
				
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
			this.next.Click += new System.EventHandler(this.next_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void next_Click(object sender, System.EventArgs e)
		{
		  	 // The flag is passed only in the URL. This page stores nothing in the session.
		  	 Response.Redirect("stoneadd.aspx?isread=True");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
		  Response.Redirect("default.aspx");
		}
	}
}
