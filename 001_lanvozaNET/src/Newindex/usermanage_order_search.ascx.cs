/*
 * Passes the trimmed search text to the usermanage_order_list control on the same page, whose
 * lanvoza_bind_search setter rebinds the grid to that one order; nothing happens when the list
 * control is absent.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		usermanage 的摘要说明。
	/// </summary>
	public class usermanage_order_search : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.TextBox searchtext;
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void search_Click(object sender, System.EventArgs e)
		{
			if(this.Page.FindControl("usermanage_order_list")!=null)
			{
				usermanage_order_list uo=(usermanage_order_list)this.Page.FindControl("usermanage_order_list");
				// Non-numeric text still reaches the setter, which then searches for order id 0.
				uo.lanvoza_bind_search=searchtext.Text.Trim();
			}
		}
	}
}
