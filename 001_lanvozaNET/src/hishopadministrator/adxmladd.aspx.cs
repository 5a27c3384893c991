/*
 * Starts adding an advertisement by forwarding the chosen option to adxmladd_2.aspx, passing the
 * selected radio item's text as Adstype and its value as xmlfile.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Resources;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// adxmladd 的摘要说明。
	/// </summary>
	public class adxmladd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Button ADD;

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
			this.ADD.Click += new System.EventHandler(this.ADD_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		private void ADD_Click(object sender, System.EventArgs e)
		{
            // SelectedItem is null when no option is chosen, and this line then throws; the values
            // go into the query string as they are.
            Response.Redirect("adxmladd_2.aspx?Adstype="+this.RadioButtonList1.SelectedItem.Text+"&xmlfile="+this.RadioButtonList1.SelectedItem.Value  );
		}
	}
}
