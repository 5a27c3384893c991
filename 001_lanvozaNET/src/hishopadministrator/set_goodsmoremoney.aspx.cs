/*
 * Holds the controls for a goods search grid, but wires up nothing beyond the load event.
 * InitializeComponent runs from OnInit before the base initialisation and hooks only Page_Load,
 * whose body is empty, so no data is bound here.
 */
using System;
using System.Data.SqlClient;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using System.Web.UI.HtmlControls;
using System.Web.UI;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// set_goodsmoremoney 的摘要说明。
	/// </summary>

	public class set_goodsmoremoney : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label nowuser;

		protected System.Web.UI.WebControls.TextBox searchgoodsname;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Button searchclick;
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		#region Web Form 设计器生成的代码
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
