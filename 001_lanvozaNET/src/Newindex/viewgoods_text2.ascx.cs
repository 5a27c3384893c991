/*
 * Writes the value given to lanvoza_set_text2 into the Literal text2, replacing every "~/" with
 * the application root from Page.ResolveUrl: with the application at "/shop", "~/img/a.gif"
 * becomes "/shop/img/a.gif", so stored links work from any page depth.
 */
using System;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	viewgoods_text2 的摘要说明。
	/// </summary>
	public class viewgoods_text2 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal text2;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_set_text2
		{
			set{ this.text2.Text=value.Replace("~/",this.Page.ResolveUrl("~/"));}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
