/*
 * Formats third-level category links in DataList1 from records carrying goodstype3, id,
 * goodstype2id, goodstypeid, images and selectimages columns. ItemDataBound builds a
 * defaulttype3.aspx link carrying all three ids and uses the row's image when one is set. For the
 * row matching par.goodstype3id it uses the selected image instead. The fangxiang and listnum
 * setters adjust the list layout.
 */
using System; 
using System.Web; 
using System.Data.SqlClient; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using lanvoza.NET.check;
namespace lanvoza.NET.hishopascx.Top
{ 
	/// <summary> 
	///		top_type3 的摘要说明。 
	/// </summary> 
	public class top_type3 : System.Web.UI.UserControl { 
		protected System.Web.UI.WebControls.DataList DataList1;
		
		private string theseparator="";
		parameter par = new parameter();
		private void Page_Load(object sender, System.EventArgs e)
		{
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

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The cast requires a data-reader source; a DataSet source would pass DataRowView
				// items instead.
				System.Data.Common.DbDataRecord drv=(System.Data.Common.DbDataRecord)e.Item.DataItem;
				HyperLink tmp;
				if (e.Item.ItemType == ListItemType.Item)
				{
					tmp = (HyperLink)e.Item.FindControl("Hyperlink1");
				}
				else
				{
					tmp = (HyperLink)e.Item.FindControl("Hyperlink2");
				}
				// For example, id 9 under second-level 5 and top-level 2 gives
				// defaulttype3.aspx?type3id=9&type2id=5&typeid=2.
				tmp.NavigateUrl = this.Page.ResolveUrl("defaulttype3.aspx?type3id="+drv["id"].ToString()+"&type2id="+drv["goodstype2id"].ToString()+"&typeid="+drv["goodstypeid"].ToString());
				tmp.Text = "<font class=\"pagetop_goodstype3font\">"+drv["goodstype3"].ToString()+"</font>";
				// drv[0] is the reader's first column, so the tooltip shows the name only while
				// goodstype3 is selected first.
				tmp.ToolTip = drv[0].ToString();
				if (drv["images"].ToString() !="" && drv["images"].ToString() !="-1")
				{
					tmp.ImageUrl = "~/"+drv["images"].ToString();
				}
				// The selected image replaces the normal one only for the current third-level id,
				// and only when it is neither empty nor "-1".
				if (par.goodstype3id !="" && par.goodstype3id == drv["id"].ToString() && drv["selectimages"].ToString() !="" && drv["selectimages"].ToString() !="-1")
				{
					tmp.ImageUrl = "~/"+drv["selectimages"].ToString();
				}
			}
		}

    }
}
