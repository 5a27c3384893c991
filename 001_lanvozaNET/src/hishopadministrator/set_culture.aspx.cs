/*
 * Maintains the currency table lanvoza_culture, where each row holds a display name, a culture
 * code and an exchange rate. The form below the grid adds rows, and the grid edits and deletes
 * existing ones. Adds and updates stamp the row's datetime with the database clock. Each change
 * then calls databind so the grid reloads the table. Both write paths check the rate with
 * hishopcheck_isdouble first, because it goes into the SQL as a bare number.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// set_culture 的摘要说明。
	/// </summary>
	public class set_culture : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox cultureid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.TextBox culturename;
		protected System.Web.UI.WebControls.TextBox exchange;
		protected System.Web.UI.WebControls.Label err;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		#endregion 

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Clearing this on every request means a message shows only on the postback that set
			// it.
			err.Text="";
			if(!Page.IsPostBack)
				databind();
		}

		private void databind()//将数据绑定在DATAGRID上。
		{	
			DataSet data=new DataSet();
			shopfanction fantion=new shopfanction();
			// Rows are sorted by id descending, so the newest come first.
			data=fantion.fanctiondataset("select * from lanvoza_culture order by id desc");
			DataGrid1.DataSource=data;
			DataGrid1.DataBind();
		}
		#endregion 

		#region 事件注册
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Datagrid操作定义
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			databind();
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{			
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// In the edit row, cells 1 to 3 hold the name, code and rate TextBoxes, and cell 0
			// holds the id as text.
			string culturename=((TextBox)((TableRow)e.Item).Cells[1].Controls[0]).Text.Trim();
			string cultureid=((TextBox)((TableRow)e.Item).Cells[2].Controls[0]).Text.Trim();
			string exchange=((TextBox)((TableRow)e.Item).Cells[3].Controls[0]).Text.Trim();
			// On an empty field or a non-numeric rate, the handler returns without resetting
			// EditItemIndex, so the row stays in edit mode with the message shown.
			if(culturename==""||cultureid==""||exchange=="")
			{
				err.Text="修改后的币种名称，文化代码，汇率均不能为空!";
				return;
			}
			if(!hishopcheck.hishopcheck_isdouble(exchange))
			{
				err.Text="修改后的汇率必须为一个数字";
				return;
			}

			string id=((TableRow)e.Item).Cells[0].Text;
			if(!hishopcheck.hishopcheck_isnum(id))
				return;
			shopfanction fantion=new shopfanction();
			// The rate goes in unquoted as a number, while the text fields have single quotes
			// doubled. getdate() records when the change happened.
			fantion.fanctiondatabase("update lanvoza_culture set culturename='"+culturename.Replace("'","''")+"',cultureid='"+cultureid.Replace("'","''")+"',exchange="+exchange+",datetime=getdate() where id="+ id);
			DataGrid1.EditItemIndex=-1;
			databind();	
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{			
			string id=((TableRow)e.Item).Cells[0].Text;
			// A non-numeric id cell ends the handler without deleting or rebinding.
			if(!hishopcheck.hishopcheck_isnum(id))
				return;
			shopfanction fantion=new shopfanction();
			fantion.fanctiondatabase("delete lanvoza_culture where id="+id);
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item||e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Normal rows carry the delete button in cell 6, which gets a browser confirm.
				// Returning here skips the edit-row branch.
				LinkButton delbutton=(LinkButton)((TableRow)e.Item).Cells[6].Controls[0];
				delbutton.Attributes.Add("onclick","return confirm ('确实要删除吗?')");
				return;
			}

			if(e.Item.ItemType==ListItemType.EditItem)
			{
				LinkButton canbutton=(LinkButton)((TableRow)e.Item).Cells[5].Controls[0];
				// Cell 5 of the edit row holds the cancel button. It skips validation so the
				// page's validators do not block leaving edit mode.
				canbutton.CausesValidation=false;
			}
		}


		#endregion

		#region 表单操作定义
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string culturename=this.culturename.Text.Trim();
			string cultureid=this.cultureid.Text.Trim();
			string exchange=this.exchange.Text.Trim();
			if(!hishopcheck.hishopcheck_isdouble(exchange))
			{
				// The rate must parse as a number because it is inserted unquoted.
				err.Text="汇率必须为一个数字";
				return;
			}
			shopfanction fantion=new shopfanction();
			fantion.fanctiondatabase("insert into lanvoza_culture (culturename,cultureid,exchange,datetime) values('"+culturename.Replace("'","''")+"','"+cultureid.Replace("'","''")+"',"+exchange+",getdate())");
			// The form is emptied after the insert so the next entry starts blank.
			this.culturename.Text="";
			this.cultureid.Text="";
			this.exchange.Text="";
			databind();
		}
		#endregion 
	}
}
