/*
 * Builds a link to loggin.aspx whose text comes from rm, so the owner must set rm through
 * lanvoza_set_rm before calling lanvoza_bind_links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	findpass3_returnlogin 的摘要说明。
	/// </summary>
	public class findpass3_returnlogin : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public void lanvoza_bind_links()
		{
			this.HyperLink1.Text=rm.GetString("login");
			// A non-empty returnurl is passed on as written: returnurl=cart.aspx gives
			// loggin.aspx?returnurl=cart.aspx, while a missing or empty value gives plain
			// loggin.aspx.
			if(this.Request.QueryString["returnurl"]!=null && this.Request.QueryString["returnurl"]!="")
			{
				this.HyperLink1.NavigateUrl="loggin.aspx?returnurl="+this.Request.QueryString["returnurl"];
			}
			else
			{
				this.HyperLink1.NavigateUrl="loggin.aspx";
			}

		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
