/*
 * Displays the error message that Application_Error saved in the session under "ERR". If no
 * message is stored, Label1 keeps its markup text.
 */
namespace lanvoza.NET
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		defaultError 的摘要说明。
	/// </summary>
	public class defaultError : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Resources.ResourceManager rm;
		private void Page_Load(object sender, System.EventArgs e)
		{	
			// 在此处放置初始化页的用户代码
			rm=new System.Resources.ResourceManager("lanvoza.NET.defaultError_Lanvoza",typeof(defaultError).Assembly);
			// The key is not removed here, so the same message keeps showing until a later error
			// replaces it or the session ends.
			if(Session["ERR"]!=null){
				Label1.Text=Session["ERR"].ToString();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN：该调用是 ASP.NET Web 窗体设计器所必需的。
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
