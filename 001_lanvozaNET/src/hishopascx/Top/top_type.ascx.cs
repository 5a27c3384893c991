/*
 * Shows the visible top-level categories from lanvoza_type as DataList links, with a home row
 * inserted first. ItemDataBound turns each row into a HyperLink and uses the row's image when one
 * is set. It swaps in the selected image for the home row on the default page, or for the row
 * whose id matches the current goodstypeid. The fangxiang and listnum setters change the layout
 * directly on DataList1.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
namespace lanvoza.NET.hishopascx.Top
{ 
	/// <summary> 
	///		top_type 的摘要说明。 
	/// </summary> 
	public class top_type : System.Web.UI.UserControl { 
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		
		private string theseparator="";
		parameter par = new parameter();
		private void Page_Load(object sender, System.EventArgs e)
		{

			lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
			DataSet myds = myshop.fanctiondataset("select goodstype,id,images,selectimages from lanvoza_type where visible=1 order by sort");
			// The home row is filled by column position in the select order (name, id, image,
			// selected image). Its id "0" marks it for the special case in ItemDataBound, and its
			// images come from the indeximg and indexselectimg config keys.
			DataRow dRow = myds.Tables[0].NewRow();
			dRow[0] = "首页";
			dRow[1] = "0";
			dRow[2] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg");
			dRow[3] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg");
			myds.Tables[0].Rows.InsertAt(dRow,0);
			DataList1.DataSource = myds;
			DataList1.DataBind();
		}
		/// <summary>
		/// A value of 1 gives a horizontal list; any other value gives a vertical one.
		/// </summary>
		public int fangxiang
		{ 
			set 
			{
				if (value == 1)
				{
				
					DataList1.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					DataList1.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}
		public int listnum
		{ 
			set 
			{
				DataList1.RepeatColumns=value;
			}
		}
		public string separator
		{
			get 
			{
				return this.theseparator;
			}
			set
			{
				this.theseparator = value;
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
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Item and alternating rows use separate templates, so the link is looked up as HyperLink1
		/// or HyperLink2; header, footer and separator items are left alone.
		/// </summary>
		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item  || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView drv=(DataRowView)e.Item.DataItem;
				HyperLink tmp;
				if (e.Item.ItemType == ListItemType.Item)
				{
					tmp = (HyperLink)e.Item.FindControl("HyperLink1");
				}
				else
				{
					tmp = (HyperLink)e.Item.FindControl("HyperLink2");
				}
				tmp.NavigateUrl= this.Page.ResolveUrl("defaulttype.aspx?typeid="+drv[1].ToString());
				tmp.Text= "<font class=\"pagetop_goodstypefont\">"+drv[0].ToString()+"</font>";
				tmp.ToolTip = drv[0].ToString();
				// An image counts as set only when it is neither empty nor "-1"; setting ImageUrl
				// makes the HyperLink render the image in place of its text.
				if (drv[2].ToString() !="" && drv[2].ToString() !="-1")
				{
					tmp.ImageUrl = "~/"+drv[2].ToString();
				}
				// The home row links to default.aspx instead of defaulttype.aspx, and shows its
				// selected image only when par.pagename is "default".
				if (drv[1].ToString()=="0")
				{
					tmp.NavigateUrl= "~/default.aspx";
					if (par.pagename=="default" && drv[3].ToString() !="" && drv[3].ToString() !="-1")
					{
						tmp.ImageUrl = "~/"+drv[3].ToString();
					}
				}
				else
				{
					// Other rows show the selected image when their id equals the current
					// goodstypeid, e.g. the row with id 3 when goodstypeid is 3.
					if (par.goodstypeid !="" && par.goodstypeid == drv[1].ToString() && drv[3].ToString() !="" && drv[3].ToString() !="-1")
					{
						tmp.ImageUrl = "~/"+drv[3].ToString();
					}
				}
			}
		}

    }
}
