/*
 * First setup page. Page_Load does nothing, and clicking Next redirects the browser to
 * Setup_1.aspx. The disaccord button and the two tables are declared from the markup, but no
 * handler here uses them.
 */
namespace lanvoza.NET.Setup {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		_defualt 的摘要说明。
	/// </summary>
	public class _default : System.Web.UI.Page {
		protected System.Web.UI.WebControls.ImageButton Next;
		protected System.Web.UI.WebControls.ImageButton disaccord;
		protected System.Web.UI.HtmlControls.HtmlTable setup_1;
		protected System.Web.UI.HtmlControls.HtmlTable setup_2;

		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack) {

			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Next.Click += new System.Web.UI.ImageClickEventHandler(this.Next_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Next_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			// Redirect makes the browser send a new request, so its address shows Setup_1.aspx,
			// unlike the Server.Transfer calls in the next steps.
			Response.Redirect("Setup_1.aspx");
		}
	}
}
