/*
 * Lists the scope of a promotion in DataGrid1 and turns each row's scope key and id into readable
 * text as the row binds. The page must supply the data object through lanvoza_set_myshop before it
 * assigns the DataSet. Binding runs at once, and the row handler uses that object for name
 * lookups.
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
	public class viewyouhui_area : cs.myascx
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Binds as soon as the value is assigned, so the row handler runs inside this setter.
		/// </summary>
		public DataSet lanvoza_bind_area
		{
			set{
				   DataGrid1.DataSource=value;
				   DataGrid1.DataBind();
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
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender,System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Matches the lowercased first cell, so "GoodsType" is handled as "goodstype". A row
			// with any other key keeps its text.
			switch(e.Item.Cells[0].Text.ToLower())
			{
				case "all":
					
					// For all, the second cell is overwritten with the same label instead of being
					// looked up.
					e.Item.Cells[0].Text=rm.GetString("bind_1");
					e.Item.Cells[1].Text=rm.GetString("bind_1");
					break;
				case "goodstype":
					e.Item.Cells[0].Text=rm.GetString("bind_2");
					e.Item.Cells[1].Text=myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + e.Item.Cells[1].Text);
					break;
				case "goodstype2":
					e.Item.Cells[0].Text=rm.GetString("bind_3");
					e.Item.Cells[1].Text=myshop.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + e.Item.Cells[1].Text);
					break;
				case "goodstype3":
					e.Item.Cells[0].Text=rm.GetString("bind_4");
					e.Item.Cells[1].Text=myshop.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + e.Item.Cells[1].Text);
					break;
				// Both keys treat the second cell as a quoted goodsid and double any single quote;
				// the other cases insert the id unquoted.
				case "goods":
				case "goodsid":
					e.Item.Cells[0].Text=rm.GetString("bind_5");
					e.Item.Cells[1].Text=myshop.fantionGetvalue("select goodsname from lanvoza_goods where goodsid='" + e.Item.Cells[1].Text.Replace("'", "''") + "'");
					break;
			}
		}
	}
}
