/*
 * Manages permission groups. A grid lists the groups, with a fixed administrator entry at the top.
 * A form adds a group from a name and a checkbox list of pages. The grid renames or deletes
 * existing groups. Each grid handler changes EditItemIndex or the database and then calls
 * databind, because Page_Load binds only on the first request. Adding writes the lanvoza_Authority
 * row first, and its returned id is then used for the lanvoza_AuthorityXX rows.
 */
#region Using Directives

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;

#endregion

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// 系统权限、管理员权限管理。
	/// </summary>
	public class set_Authority : System.Web.UI.Page
	{
		#region 页面控件声明

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button addnewauthority;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label datagriderr;
		protected System.Web.UI.WebControls.CheckBoxList authoritylist;

		#endregion

		#region Page_load
		/// <summary>
		/// Postbacks rely on the grid's view state until a handler rebinds it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
				databind();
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
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.addnewauthority.Click += new System.EventHandler(this.addnewauthority_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 数据绑定
		private void databind()//将数据绑定在DATAGRID上，并对datagrid操作进行定义。
		{	
			shopfanction fantion=new shopfanction();
			DataSet data=fantion.fanctiondataset("select id,name from lanvoza_Authority");
			//增加一个特殊项目(系统管理员)
			DataRow dr=data.Tables[0].NewRow();
			// Id 0 marks a row that is never stored. ItemDataBound recognises it only by its
			// position at index 0.
			dr[0]=0;
			dr[1]="系统管理员";
			data.Tables[0].Rows.InsertAt(dr,0);
			DataGrid1.DataSource=data;
			DataGrid1.DataBind();
		}
		#endregion

		#region 处理权限
		private void addnewauthority_Click(object sender, System.EventArgs e)
		{
			shopfanction fantion=new shopfanction();
			// The add is rejected when the trimmed name is empty, equals the synthetic row's
			// reserved name, or the lookup returns 1 for an existing group with that name. Single
			// quotes are doubled so the text stays inside the SQL literal.
			if(name.Text.Trim()=="系统管理员"||name.Text.Trim()==""||fantion.fantionCompareEepeat("select id from lanvoza_Authority where name='"+name.Text.Trim().Replace("'","''")+"'")==1)
			{
				Err.Visible=true;
				Err.Text="权限项名称不能为空并且不能与其它权限项名称重复";
				return;
			}
			//首先增加一个权限项目
			string newid=fantion.fantionGetvalue("insert into lanvoza_authority (name) values ('"+name.Text.Trim().Replace("'","''")+"') select @@identity");
			// The insert and the identity select run as one batch, so newid holds the new group's
			// id, or "err" if the call failed. Returning here means no detail rows are written
			// under a bad id.
			if(newid=="err")
			{
				Err.Visible=true;
				Err.Text="在添加权限项时出现错误!";
				return;
			}
			//接着更新权限项目对应的权限分项
			//遍历CheckBoxList中的所有项目。
			int isCheck;
			foreach(ListItem li in authoritylist.Items)
			{
				if(li.Selected)
					isCheck=1;
				else
					isCheck=0;
				// Every item gets a row, with Authority 0 for unchecked items, so each page has an
				// explicit setting for the new group.
				fantion.fanctiondatabase("insert into lanvoza_AuthorityXX (Authorityid,pagename,Authority) values  ("+newid+",'"+li.Value.Replace("'","''")+"',"+isCheck+")");
			}
			Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新权限项成功!","set_Authority.aspx"));
			// Response.End stops the request after the redirect script, so the page does not
			// render.
			Response.End();
		}
		#endregion

		#region 操作及视图的操作定义。
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The new EditItemIndex only shows after a rebind, which databind performs.
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			databind();
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			datagriderr.Visible=false;
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction fantion=new shopfanction();
			// In edit mode, cell 1 holds the name TextBox and cell 0 holds the row id as plain
			// text.
			TextBox dt=(TextBox)((TableRow)e.Item).Cells[1].Controls[0]; 
			string id=((TableRow)e.Item).Cells[0].Text;
			// A non-numeric id ends the handler without a message, before the id reaches the SQL.
			if(!hishopcheck.hishopcheck_isnum(id))
				return;
			// The duplicate search excludes this row's own id, so saving an unchanged name passes.
			if(dt.Text.Trim()=="系统管理员"||dt.Text.Trim()==""||fantion.fantionCompareEepeat("select * from lanvoza_Authority where name='"+dt.Text.Trim().Replace("'","''")+"' and id<>"+id)==1)
			{
				datagriderr.Visible=true;
				datagriderr.Text="修改后的权限项名不能为空，并且不能与其它权限名重复";
				return;
			}
			fantion.fanctiondatabase("update lanvoza_Authority set name='"+dt.Text.Replace("'","''")+"' where id="+id);
			datagriderr.Visible=true;
			datagriderr.Text="修改成功";
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem ||e.Item.ItemType==ListItemType.EditItem)
			{
				LinkButton sb=(LinkButton)((TableRow)e.Item).Cells[4].Controls[0];
				LinkButton del=(LinkButton)((TableRow)e.Item).Cells[3].Controls[0];
				HyperLink hp=(HyperLink)((TableRow)e.Item).Cells[2].Controls[0];
				// Index 0 is the synthetic row added by databind, which has no database record to
				// edit or delete.
				if(e.Item.ItemIndex==0)
				{
					//当为特殊项目时隐藏按钮
					sb.Visible=false;
					del.Visible=false;
					hp.Visible=false;
				}
				else
				{
					sb.Attributes.Add("onclick","return confirm('确实要删除吗?')");
					if(e.Item.ItemType==ListItemType.EditItem)
					{
						del=(LinkButton)((TableRow)e.Item).Cells[3].Controls[0];
						// The edit row's control in cell 3 skips validation, so the add form's
						// required name field does not block that postback.
						del.CausesValidation=false;
					}
				}
			}
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction fantion=new shopfanction();
			string id=((TableRow)e.Item).Cells[0].Text;
			if(!hishopcheck.hishopcheck_isnum(id))
				return;
			// The group row is deleted first, then its detail rows. result keeps only the second
			// call's outcome, and that alone decides the message.
			string result=fantion.fanctiondatabase("delete lanvoza_Authority where id="+id);
			result=fantion.fanctiondatabase("delete lanvoza_authorityxx where Authorityid="+id);
			datagriderr.Visible=true;
			if(result=="ok")
				datagriderr.Text="删除成功!";
			else
				datagriderr.Text="在删除时出现以下错误:<br>"+result;
			databind();
		}
		#endregion
	}
}
