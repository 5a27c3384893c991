/*
 * Keeps editor content in a hidden input. Writes to settext pass through
 * hishopcheck.hishopconver_db2CreatHtml before they are stored, so reads return the converted
 * text, not the assigned text.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	///		CreatHtmlnow 的摘要说明。
	/// </summary>
	public  abstract class CreatHtmlnow : System.Web.UI.UserControl
	{
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden WebEditor1;
		protected System.Web.UI.WebControls.Label settextvalues;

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The getter does not undo the conversion, so adxmladd_2 applies hishopconver_CreatHtml2db
		/// itself before saving.
		/// </summary>
		public string settext
		{
			get
			{
				return this.WebEditor1.Value;
			}
			set
			{
				WebEditor1.Value=hishopcheck.hishopconver_db2CreatHtml(value);
			}
		}
	}
}
