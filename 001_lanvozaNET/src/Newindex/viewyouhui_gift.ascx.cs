/*
 * Shows a promotion's gift list in DataGrid2 and an optional note in Label6. Binding first looks
 * up the page's viewyouhui_type control. Each data row then turns its id into a delivery method
 * name or a link to viewlipin.aspx with the gift name, depending on that control's type.
 * lanvoza_set_myshop must be set before binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using System.Resources;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class viewyouhui_gift : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Label Label6;
	
		private viewyouhui_type vyt;
		shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// Setting the note also makes Label6 visible.
		/// </summary>
		public string lanvoza_set_gifttext
		{
			set{Label6.Visible=true;
				Label6.Text=value;}
		}

		public DataSet lanvoza_bind_giftlist
		{
			set{
				// The type control is found at bind time, so it must already hold its value. If it
				// is absent, every row takes the gift-link branch.
				if(this.Page.FindControl("viewyouhui_type")!=null)
				{
					vyt=(viewyouhui_type)this.Page.FindControl("viewyouhui_type");
				}
				DataGrid2.Visible=true;
				DataGrid2.DataSource=value;
				DataGrid2.DataBind();
			   }
		}
		public shopfanction lanvoza_set_myshop
		{
			set{myshop=value;}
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
			this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid2_ItemDataBound(object sender ,DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// Only an exact match with this literal selects the delivery-name lookup.
				if(vyt !=null && vyt.lanvoza_set_type=="满额免运费")
				{						
					e.Item.Cells[0].Text=myshop.fantionGetvalue("select name from lanvoza_delivergoods where id=" + e.Item.Cells[0].Text);
				}
				else
				{
					e.Item.Cells[0].Text="<a href=viewlipin.aspx?id=" + e.Item.Cells[0].Text + " target=_blank>" + myshop.fantionGetvalue("select goodsname from lanvoza_gift where id=" + e.Item.Cells[0].Text) + "</a>";
				}
			}
		}
	}
}
