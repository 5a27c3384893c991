/*
 * Opens the Fieldadd1 control in edit mode for one field, given by the numeric id query value.
 * databind looks up the field's category id and class type in lanvoza_goodstable and passes them
 * to the control together with the field id.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Drawing.Imaging;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewfield_aspx_edit 的摘要说明。
	/// </summary>
	public class viewfield_aspx_edit : System.Web.UI.Page
	{
		protected lanvoza.NET.hishopadministrator.ascx.fieldadd Fieldadd1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();	
			// This also runs on postbacks, so the control gets its settings on every request.
			// Without a valid id, the control is left unset.
			if(Request.QueryString["id"] !=null && Request.QueryString["id"] !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
			{
				databind();
			}
		}
		private void databind()
		{
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
			Fieldadd1.lanvoza_set_isxiugai=true;
			Fieldadd1.lanvoza_set_fieldid=Request.QueryString["id"];
			// fantionGetvalues with 2 returns the selected columns in order, so index 0 is
			// goodstypeid and index 1 is classtype.
			string[] goodstypid=fanction.fantionGetvalues("select goodstypeid,classtype from lanvoza_goodstable where id="+Request.QueryString["id"],2);
			Fieldadd1.lanvoza_set_tableid=goodstypid[0];
			Fieldadd1.lanvoza_setclasstype=int.Parse(goodstypid[1]);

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
