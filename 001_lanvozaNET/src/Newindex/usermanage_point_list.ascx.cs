/*
 * Lists lanvoza_pointxx rows for the user in Session userid, newest first, in a paged DataGrid.
 * Page_Load loads resources and sets headers, then on first load binds when the user is signed in
 * or the session marks an admin, otherwise redirects to login. moneyfulist_ItemDataBound turns
 * each row's type into a colored in or out label and its who value into an admin label or a link
 * to that order.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;

	/// <summary>
	///		usermanage_point_list 的摘要说明。
	/// </summary>
	public class usermanage_point_list :  lanvoza.NET.Newindex.cs.myascx
	{
		private lanvoza.NET.shop.shopfanction myshop;
		protected System.Web.UI.WebControls.DataGrid pointlist;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			lanvoza_bind_rm("usermanage_point_lanvoza",typeof(usermanage_point_list).Assembly);
			myshop=new shopfanction();
			if(!IsPostBack)
			{
				pointlist.Columns[1].HeaderText=rm.GetString("datagrid_headertext1");
				pointlist.Columns[2].HeaderText=rm.GetString("datagrid_headertext2");
				pointlist.Columns[3].HeaderText=rm.GetString("datagrid_headertext3");
				pointlist.Columns[4].HeaderText=rm.GetString("datagrid_headertext4");
				if((Session["userid"] != null && Session["id"] != null && Session["isok"].ToString()=="ok") || (Session["isadmin"]!=null && (int)Session["isadmin"]==1))
				{
					databind();
				}
				else
				{
					Response.Redirect("loggin.aspx?ReturnUrl=usermanage_point.aspx",true);//跳转到登陆页面
				}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.pointlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.moneyfulist_PageIndexChanged);
			this.pointlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moneyfulist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void databind()
		{
			// An admin session without userid passes Page_Load's check but binds nothing here.
			if(Session["userid"]!=null && Session["userid"].ToString()!="")
			{
				// All matching rows are bound and the grid shows the page at CurrentPageIndex;
				// doubling single quotes keeps the user id inside the SQL string literal.
				pointlist.DataSource=myshop.fanctiondataset("select * from lanvoza_pointxx where userid='"+Session["userid"].ToString().Replace("'","''")+"' order by id desc");
				pointlist.DataBind();
			}
		}
		private void moneyfulist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			pointlist.CurrentPageIndex=e.NewPageIndex;
			databind();
		}
		/// <summary>
		/// Out rows use outcolor and in rows incolor; the color and color2 setters replace them.
		/// </summary>
		private string outcolor="#ff0000";
		private string incolor="#0000ff";
		public string color
		{
			set
			{
				outcolor=value;
			}
		}
		public string color2
		{
			set
			{
				incolor=value;
			}
		}
		private void moneyfulist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType ==ListItemType.Item|| e.Item.ItemType==ListItemType.AlternatingItem )
			{
				DataRowView dr=(DataRowView)e.Item.DataItem;
				// A type of "False" shows the out label in outcolor; any other value shows the in
				// label.
				if(dr["type"].ToString()=="False")
				{
					e.Item.Cells[1].Text="<font color="+outcolor+">"+rm.GetString("out")+"</font>";
				}
				else
				{
					e.Item.Cells[1].Text="<font color="+incolor+">"+rm.GetString("in")+"</font>";
				}
				
				HyperLink hl=(HyperLink)e.Item.Cells[3].Controls[0];
				// who holds either admin or an order id; the id is shown after the order label and
				// becomes vieworder.aspx's orderid.
				if(dr["who"].ToString()=="admin")
				{
					hl.Text=rm.GetString("admin");
				}
				else
				{
					hl.Text=rm.GetString("order")+dr["who"].ToString();
					hl.NavigateUrl=Page.ResolveUrl("vieworder.aspx?orderid="+dr["who"].ToString());
				}
			}
		}
	}
}
