/*
 * Shows an order page that adds the sender's name, address, unit, postcode and phone, each read by
 * key from hishopwebconfig on the first request. The order id and the browser title come from the
 * vieworder_orderid control in PreRender, after the Load stage of the page and its child controls.
 * On postbacks the five sender literals are not read again; they keep their text through view
 * state.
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
	/// Vieworder_fahuo 的摘要说明。
	/// </summary>
	public class Vieworder_fahuo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Literal title;
		protected System.Web.UI.WebControls.Literal orderid2;
		protected vieworder_orderid vieworder_orderid;
		/// <summary>
		/// One config reader is created per page instance, and each of the five lookups below goes
		/// through it by key.
		/// </summary>
		protected hishopwebconfig mywebconfig=new hishopwebconfig();
	       
	       protected System.Web.UI.WebControls.Literal fahuo_name;
                protected System.Web.UI.WebControls.Literal fahuo_post;
                protected System.Web.UI.WebControls.Literal fahuo_danwei;
                protected System.Web.UI.WebControls.Literal fahuo_address;
                protected System.Web.UI.WebControls.Literal fahuo_tel;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Literal text is kept in view state, so on a postback the values from the first
			// request are restored without reading the config again.
			if(!this.Page.IsPostBack)
			{
				this.fahuo_name.Text=mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_name");
                                this.fahuo_address.Text=mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_address");
                                this.fahuo_danwei.Text=mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_danwei");
                                this.fahuo_post.Text=mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_post");
                                this.fahuo_tel.Text=mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_tel");
	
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
		this.PreRender+=new EventHandler(Vieworder_fahuo_PreRender);
	}
	#endregion

	private void Vieworder_fahuo_PreRender(object sender, EventArgs e)
	{
		// The same control value feeds both the title and the order-number literal, so the two
		// always match.
		this.title.Text="<title>发货单 - "+this.vieworder_orderid.lanvoza_get_orderid+"</title>";
		this.orderid2.Text=this.vieworder_orderid.lanvoza_get_orderid;
	}
	}
}
