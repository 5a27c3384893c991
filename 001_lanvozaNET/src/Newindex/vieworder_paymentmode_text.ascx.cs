/*
 * Holds payment instruction text in one Literal and rewrites application-relative paths inside
 * that text when it is set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using System.Resources;

namespace lanvoza.NET.Newindex
{
	public class vieworder_paymentmode_text : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal text;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// The setter replaces every "~/" with the resolved application root. With root /shop,
		/// "&lt;img src='~/a.gif'&gt;" is stored as "&lt;img src='/shop/a.gif'&gt;", and the getter
		/// returns that rewritten form.
		/// </summary>
		public string lanvoza_get_set_text
		{
			get{return text.Text;}
			set{text.Text=value.Replace("~/", this.Page.ResolveUrl("~/"));}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
