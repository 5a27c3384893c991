/*
 * Lists the signed-in user's type 1 orders, the type the deposit control inserts, in a paged grid
 * with view and delete links. bindlist reloads the grid on first load, after a page change and
 * after a delete. ItemDataBound fills the display columns for each row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class usermanage_advance_addadvance_list : System.Web.UI.UserControl
	{
	
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		shopfanction myshop;
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A new shopfanction is created on every request, including postbacks, because the
			// grid events call bindlist after Page_Load.
			myshop=new shopfanction();
			if (Page.IsPostBack!=true)
			{
				bindlist();
			}
		}
		void bindlist()
		{
			if (myshop!=null)
			{
				DataGrid1.DataSource=myshop.fanctiondataset("select * from lanvoza_order where type=1 and userid='"+Session["userid"].ToString().Replace("'","''")+"'");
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.SelectedItem)
			{

				DataRowView dr=(DataRowView)e.Item.DataItem;
				// The shown number is the id with an A prefix, so id 42 shows A42; cell 0 keeps
				// the raw id that view and delete use.
				e.Item.Cells[1].Text="A"+dr["id"].ToString();
				string payment=myshop.fantionGetvalue("select name from lanvoza_paymentmode where id="+dr["paymentmode"].ToString());
				if (payment=="err")
				{
					payment="未知";
				}
				e.Item.Cells[3].Text=payment;
				LinkButton del=(LinkButton)e.Item.Cells[6].Controls[0];
					
				del.Attributes.Add("onclick","return confirm('确定要删除吗?');");

				LinkButton view=(LinkButton)e.Item.Cells[5].Controls[0];
				view.Attributes.Add("onclick","window.open('usermanage_addadvance_pop.aspx?orderid="+e.Item.Cells[0].Text+"','','menubar=no,toolbar=no,location=no,directories=no,status=no,scrollbars=1,resizable=0,width=650,top=60,left=60,height=500');return false;");
				// Delete starts disabled: rows with state 2 keep it disabled and get one label,
				// while any other state gets the other label and an enabled link.
				del.Enabled=false;
				if (dr["state"].ToString()=="2")
				{
					e.Item.Cells[4].Text="己存入";	
				}
				else
				{
					e.Item.Cells[4].Text="未存入";
					del.Enabled=true;
				}
			}
			
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			bindlist();
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			hishoporder hishoporder1=new hishoporder();
			hishoporder1.lanvoza_del_order(e.Item.Cells[0].Text);
			bindlist();
		}

	}
}
