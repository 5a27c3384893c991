/*
 * Lists the administrator accounts in a grid and lets an operator add one, change an account's
 * authority and enabled state, or delete it. Authority choices come from lanvoza_Authority plus an
 * extra row with id 0 that stands for the system administrator. SQL is built as strings and run
 * through shopfanction helpers. Success is judged by the helper returning "ok" and anything else
 * is shown as error text. Every handler that changes data ends with Databind, so the grid is
 * re-read from lanvoza_adminuser.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;
	using System.Web.Security;

	/// <summary>
	///		addadminstrators 的摘要说明。
	/// </summary>
	public class addadminstrators : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox adminname;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.DropDownList admintype;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CheckBox sha;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;	
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// Shared by Page_Load, Databind, the update handler and Button1_Click; the row-binding and
		/// delete handlers create their own instance.
		/// </summary>
		shopfanction myfan=new shopfanction();
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first request; on postbacks the dropdown items and the grid are
			// restored from view state.
			if(!Page.IsPostBack)
			{
				//绑定权限
			
				DataSet ds=myfan.fanctiondataset("select id,name from lanvoza_Authority");
				// Adds a row with id 0 at index 0, so the system administrator entry comes first
				// and is the default selection.
				DataRow dr=ds.Tables[0].NewRow();
				dr[0]=0;
				dr[1]="系统管理员";
				ds.Tables[0].Rows.InsertAt(dr,0);
				this.admintype.DataTextField="name";
				this.admintype.DataValueField="id";
				this.admintype.DataSource=ds;
				this.admintype.DataBind();
					
				Databind();
				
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinding also applies the current EditItemIndex, which is why every edit, cancel,
		/// update and delete calls this afterwards.
		/// </summary>
		private void Databind()
		{
			this.DataGrid1.DataSource=myfan.fanctiondataset("select id,visible,userid,Authorityid from lanvoza_adminuser");
			DataGrid1.DataBind();
		}
		public void datagrid1_edit(object sender,DataGridCommandEventArgs e)
			{
				DataGrid1.EditItemIndex=e.Item.ItemIndex;
				Databind();
			}
		public void datagrid1_cancel(object sender,DataGridCommandEventArgs e)
			{
				// -1 means no row is in edit mode.
				DataGrid1.EditItemIndex=-1;
				Databind();
			}
		public void datagrid1_update(object sender,DataGridCommandEventArgs e)
			{
				
				DropDownList ddl1=(DropDownList)e.Item.FindControl("Dropdownlist1");
				DropDownList ddl2=(DropDownList)e.Item.FindControl("Dropdownlist2");
				string cs;
				string visible;
				// The first item of the visibility list means enabled and is stored as "1"; any
				// other selection stores "0".
				if(ddl2.SelectedIndex==0)
				{
					visible="1";
				}
				else
				{
					visible="0";
				}

				// Cells[0] holds the row id and Cells[1] the user name. If the call does not
				// return "ok", its text is shown in Label1, and edit mode still closes.
				cs=myfan.fanctiondatabase("update lanvoza_adminuser set Authorityid='"+ddl1.SelectedItem.Value+"',visible='"+visible+"' where id='"+e.Item.Cells[0].Text.ToString()+"'");
				if(cs!="ok")
				{
					Label1.Visible=true;
					Label1.Text="在更新管理员"+e.Item.Cells[1].Text+"时出现了以下错误：<br>"+cs;
				}
				DataGrid1.EditItemIndex=-1;
				Databind();
			}
		
		/// <summary>
		/// Header and footer rows are skipped because they carry no DataRowView.
		/// </summary>
		public void datagrid1_itembound(object sender, DataGridItemEventArgs e) {
				if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)) 
				{
					System.Data.DataRowView drv = (System.Data.DataRowView) e.Item.DataItem;
					
					// The delete link in Cells[5] asks for confirmation first; cancelling the
					// dialog stops the postback.
					LinkButton lb1=(LinkButton)((TableCell) e.Item.Cells[5]).Controls[0];
					lb1.Attributes.Add("onclick","return confirm('确实要删除吗?建议禁用以达到同样效果')");
					shopfanction myfan=new shopfanction();
					if(e.Item.ItemType==ListItemType.EditItem)
					{
						DropDownList ddl11=(DropDownList)((TableCell) e.Item.Cells[2]).Controls[1];
						
						DataSet ds=myfan.fanctiondataset("select id,name from lanvoza_Authority");
						DataRow dr=ds.Tables[0].NewRow();
						dr[0]=0;
						dr[1]="系统管理员";
						ds.Tables[0].Rows.InsertAt(dr,0);
						ddl11.DataTextField="name";
						ddl11.DataValueField="id";
						ddl11.DataSource=ds;
						ddl11.DataBind();
						// The null check leaves the default selection in place when the stored
						// Authorityid has no matching item, instead of throwing.
						if(ddl11.Items.FindByValue(drv.Row["Authorityid"].ToString())!=null)
						{
							ddl11.Items.FindByValue(drv.Row["Authorityid"].ToString()).Selected=true;
						
						}
						ddl11=(DropDownList)((TableCell) e.Item.Cells[3]).Controls[1];
						if(ddl11.Items.FindByValue(drv.Row["visible"].ToString())!=null)
						{
							ddl11.Items.FindByValue(drv.Row["visible"].ToString()).Selected=true;
						}
					}
					else
					{	
						Label lb11=(Label)((TableCell) e.Item.Cells[2]).Controls[1];
						// Id 0 has no row in lanvoza_Authority, so its name is set directly. Other
						// ids are looked up, and a result of "err" is shown as unknown.
						if(drv.Row["Authorityid"].ToString()=="0")
							lb11.Text="系统管理员";
						else
						{
							lb11.Text=myfan.fantionGetvalue("select name from lanvoza_Authority where id="+drv.Row["Authorityid"].ToString());
							if(lb11.Text=="err")
							{
								lb11.Text="[未知]";
							}
						}
						lb11=(Label)((TableCell) e.Item.Cells[3]).Controls[1];
						// A boolean column converts to the string "True". Any other value, DBNull
						// included, is shown as disabled.
						if(drv.Row["visible"].ToString()=="True")
						{
							lb11.Text="启用";
						}
						else
						{
							lb11.Text="禁用";
					
						}

					}
				}
			}
	
		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//新增管理员
			Label1.Visible=false;
		
		
		// Both branches store the SHA1 hash of the password. The only difference is whether the
		// hash is computed before or inside the insert string.
		if(sha.Checked==true)
		{
			string pas=FormsAuthentication.HashPasswordForStoringInConfigFile(pass.Text.ToString(),"SHA1");
			// Single quotes in the name are doubled before it is placed in the query. If a row
			// comes back, the name already exists and nothing is inserted.
			SqlDataReader DataReader = myfan.fanctiondatareader("select userid from lanvoza_adminuser where userid='"+adminname.Text.Replace("'","''")+"'");
			if(DataReader.Read())
			{
				//用户名已经存在
				Label1.Visible=true;
				Label1.Text="对不起，您要添加的用户名己经在数据库中存在";
			}
			else
			{
			
			
				string ss=myfan.fanctiondatabase("insert into lanvoza_adminuser (userid,pass,Authorityid) values ('"+adminname.Text.Replace("'","''")+"','"+pas+"','"+admintype.SelectedItem.Value+"')");
				if(ss!="ok")
				{
					Label1.Visible=true;
					Label1.Text="在添加新管理员时出现了以下错误：<br>"+ss;
				}
			}
			// The reader is closed on both the duplicate and the insert path.
			DataReader.Close();
		}
		else
		{
			SqlDataReader DataReader = myfan.fanctiondatareader("select userid from lanvoza_adminuser where userid='"+adminname.Text.Replace("'","''")+"'");
			if(DataReader.Read())
			{
				//用户名已经存在
				Label1.Visible=true;
				Label1.Text="对不起，您要添加的用户名己经在数据库中存在";
			}
			else
			{
				
			
				string ss=myfan.fanctiondatabase("insert into lanvoza_adminuser (userid,pass,Authorityid) values ('"+adminname.Text.Replace("'","''")+"','"+FormsAuthentication.HashPasswordForStoringInConfigFile(pass.Text.ToString(),"SHA1")+"','"+admintype.SelectedItem.Value+"')");
				if(ss!="ok")
				{
					Label1.Visible=true;
					Label1.Text="在添加新管理员时出现了以下错误：<br>"+ss;
				}
			}
			DataReader.Close();
		}
			// Runs even after an error, so the grid always shows the current table.
			Databind();
			
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			//删除
			
			
			shopfanction myfan=new shopfanction();
			
			// Cells[0] supplies the id. Edit mode is cleared so the edit index does not point past
			// the removed row.
			myfan.fanctiondataset("delete lanvoza_adminuser where id="+e.Item.Cells[0].Text);
			DataGrid1.EditItemIndex=-1;
			Databind();
		}

		}
}
