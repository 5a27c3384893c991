/*
 * Lists rows in DataGrid1 from one of two sources. The host sets setlisttype and setorderid, calls
 * listbind, and only then reads getlistnum. A listtype of 0 binds shopgwc.getallgwcgoods; any
 * other value binds the lanvoza_orderitem rows for orderid. While items are bound, rows with
 * "True" in the eighth cell get a link to viewlipin.aspx and a marker added to their text.
 */
namespace lanvoza.NET.hishopascx
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.gwc;
	using lanvoza.NET.tables;
	using lanvoza.NET.shop;

	/// <summary>
	///		gwc_order_list 的摘要说明。
	/// </summary>
	public abstract class gwc_order_list : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Defaults to 0, so listbind uses shopgwc unless setlisttype is called with another value.
		/// </summary>
		protected int listtype=0;
		protected int orderid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if (Page.IsPostBack)
			{
			}
		}
		public int setlisttype
		{
			set
			{
				listtype=value;
			}
		}
		public int setorderid
		{
			set
			{
				orderid=value;
			}
		}
		/// <summary>
		/// Counts only the items already bound, so it is zero until listbind has run.
		/// </summary>
		public int getlistnum
		{
			get
			{
				return DataGrid1.Items.Count;
			}
		}
		public void listbind()
		{
			if(listtype==0)
			{
				shopgwc gwc=new shopgwc();
				DataGrid1.DataSource=gwc.getallgwcgoods();
				// Binds the whole control, not only the grid.
				this.DataBind();
			}
			else
			{
				shopfanction fantion=new shopfanction();
				DataGrid1.DataSource=fantion.fanctiondataset("select * from lanvoza_orderitem where orderid="+orderid);
				DataGrid1.DataBind();
			}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// Cells are zero-based, so index 7 is the eighth column; cell 6 supplies the id,
				// and cell 1 must hold a HyperLink as its first control or the cast throws.
				if(e.Item.Cells[7].Text=="True")
				{
                    HyperLink hl_hyl = (HyperLink)((TableRow)e.Item).Cells[1].Controls[0];
                    hl_hyl.NavigateUrl = "../viewlipin.aspx?id=" + ((TableRow)e.Item).Cells[6].Text;
                    hl_hyl.Text += " <font class='zhushi'>[赠品]</font>";
				}
			}
		}
	}
}
