/*
 * Logs the user out by clearing the session keys the member pages test, then sends the visitor to
 * default.aspx. isok becomes "no" rather than null, so checks that call Session["isok"].ToString()
 * still get a string. usermoneytype is reset to "0".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.shop;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_exit 的摘要说明。
	/// </summary>
	public class usermanage_exit : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
						Session["userid"]=null;
						Session["id"]=null;
						Session["isok"]="no";
						Session["grade"]=null;
						Session["gradename"]=null;
						Session["agent"]=null;
						
						Session["usermoneytype"]="0";
						
						// Passing true ends the response right after the session is cleared, so
						// this page renders nothing.
						Response.Redirect("default.aspx",true);
					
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
