/*
 * Counts a click on an ad and sends the browser on to the ad's link. On first load, adsid must be
 * numeric and url non-blank and equal to the navigateurl stored for that id. When they match, the
 * click count is raised and the browser is redirected. Otherwise a script alert with a localized
 * message points back to default.aspx.
 */
namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Lanvoza_adsGOTO 的摘要说明。
	/// </summary>
	public class Lanvoza_adsGOTO : System.Web.UI.Page
	{
		protected System.Resources.ResourceManager rm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			if(!this.Page.IsPostBack){
				// Messages come from the Lanvoza_adsGOTO_lanvoza resources in this page's
				// assembly.
				rm=new System.Resources.ResourceManager("lanvoza.NET.Lanvoza_adsGOTO_lanvoza",typeof(Lanvoza_adsGOTO).Assembly);

				//代码开始执行
				if(Request.QueryString["adsid"]!=null && check.hishopcheck.hishopcheck_isnum(Request.QueryString["adsid"]) && Request.QueryString["url"]!=null && Request.QueryString["url"].Trim()!="" && new shop.shopfanction().fantionGetvalues("select navigateurl from Lanvoza_adsxml where id=@id",1,new System.Data.SqlClient.SqlParameter("@id",Request.QueryString["adsid"]))[0]==Request.QueryString["url"]){
					shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();
					string isok=fantion.fanctiondatabase("update Lanvoza_adsxml set clicknum=clicknum+1 where id="+Request.QueryString["adsid"]);
					// Only the exact reply "ok" counts as success; any other reply shows err_1.
					if(isok=="ok"){
						Response.Redirect(Request.QueryString["url"],true);
					}
					else{
						Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_1"),"default.aspx"));
					}
					// Returning here keeps the err_2 message below from following a matched link.
					return;
				}
				Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_2"),"default.aspx"));
				Response.End();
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
