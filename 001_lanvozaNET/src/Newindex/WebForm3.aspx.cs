/*
 * Test page that, on every load, reads all rows of lanvoza_goods through shopfanction into a
 * DataSet, gives that set to the Goodslist_style1 control and then calls its lanvoza_bind_list.
 */
namespace lanvoza.NET.Newindex {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		WebForm3 的摘要说明。
	/// </summary>
	public class WebForm3 : System.Web.UI.Page {
		protected goodslist_style Goodslist_style1;

		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			//热门商品
			DataSet lanvoza_index_hotds=fanction.fanctiondataset("select * from lanvoza_goods");
			// The set is assigned first and the bind call comes after it on the same control.
			Goodslist_style1.lanvoza_get_set_DataSet=lanvoza_index_hotds;
			Goodslist_style1.lanvoza_bind_list();
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent hooks Page_Load before base.OnInit runs, so the handler is in place
		/// when Load fires.
		/// </summary>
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
