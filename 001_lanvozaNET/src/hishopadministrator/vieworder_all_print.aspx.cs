/*
 * Printable order detail page whose code only sets the browser title. The title is read from the
 * vieworder_orderid control in PreRender, after the Load stage of the page and its child controls;
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.Newindex;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// Vieworder_all_print 的摘要说明。
	/// </summary>
	public class Vieworder_all_print : System.Web.UI.Page
	{
	protected System.Web.UI.WebControls.Literal title;	
		
		protected System.Web.UI.WebControls.Label paymentareaErr;
		protected System.Web.UI.WebControls.Label delivergoodsErr;
		protected System.Web.UI.WebControls.Label paymentmodeErr;
		
		protected System.Web.UI.HtmlControls.HtmlTable paymentareatable;
		protected System.Web.UI.HtmlControls.HtmlTable delivergoodstable;
		protected System.Web.UI.HtmlControls.HtmlTable paymentmodetable;
protected vieworder_orderid vieworder_orderid;

	private void Page_Load(object sender, System.EventArgs e)
	{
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
		this.PreRender+=new EventHandler(Vieworder_all_print_PreRender);
	}
	#endregion

	private void Vieworder_all_print_PreRender(object sender, EventArgs e)
	{
		// The title text matches the non-print detail page, so both pages show the same browser
		// title for a given order.
		title.Text="<title>定单详细 - "+this.vieworder_orderid.lanvoza_get_orderid+"</title>";
	}
	}
}
