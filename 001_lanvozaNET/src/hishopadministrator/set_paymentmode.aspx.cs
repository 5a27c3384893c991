/*
 * Maintains the lanvoza_paymentarea table: lists the payment areas, adds new ones, and edits,
 * hides or deletes existing ones through the arealist grid. Every change goes through shopfanction
 * as SQL text, and then databind reloads the grid. Area names have single quotes doubled before
 * they are placed in SQL. Names must be unique: a duplicate found by fantionCompareEepeat blocks
 * both insert and update.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace lanvoza.NET.hishopadministrator
{
	public class set_paymentmode : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid arealist;
		protected System.Web.UI.WebControls.TextBox areaname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Button addarea;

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
			this.arealist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_CancelCommand);
			this.arealist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_EditCommand);
			this.arealist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_UpdateCommand);
			this.arealist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_DeleteCommand);
			this.arealist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.arealist_ItemDataBound);
			this.addarea.Click += new System.EventHandler(this.addarea_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				databind();
			}
		}

		/// <summary>
		/// A count of 0 from fantionCompareEepeat means no row has this name, so the insert may
		/// proceed. fanctiondatabase returns "ok" on success and the error text otherwise.
		/// </summary>
		private void addarea_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid == true)
			{
				lanvoza.NET.shop.shopfanction ctl = new lanvoza.NET.shop.shopfanction();
				Err.Visible=true;
				string safearea = areaname.Text.Trim().Replace("'","''");
				int exe = ctl.fantionCompareEepeat("select id from lanvoza_paymentarea where area='"+safearea+"'");
				if (exe==0)
				{					
					string exe2 = ctl.fanctiondatabase("insert into lanvoza_paymentarea (area,datetime) values ('"+safearea+"',getdate())");
					if (exe2 =="ok")
					{
						Err.Text="添加新支付范围成功.";
						// Clears any open edit row before rebinding, so the grid returns to
						// display mode with the new area listed.
						arealist.EditItemIndex = -1;
						databind();
					}
					else
					{
						Err.Text="在添加新支付范围时出现以下错误:<br>"+exe2;					
					}
				}
				else
				{
					Err.Text = "己经相同的支付范围存在,请输入其它的支付范围";
				}
			}
		}
		/// <summary>
		/// Orders by id descending, so the newest area appears first.
		/// </summary>
		private void databind()
		{
			lanvoza.NET.shop.shopfanction ctl = new lanvoza.NET.shop.shopfanction();
			DataSet ds =ctl.fanctiondataset("select * from lanvoza_paymentarea order by id desc");
			arealist.DataSource = ds;
			arealist.DataBind();
			
		}

		private void arealist_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			arealist.EditItemIndex = e.Item.ItemIndex;
			databind();
		}

		private void arealist_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=false;
			arealist.EditItemIndex = -1;
			databind();
		}

		/// <summary>
		/// The duplicate check excludes the row's own id from cell 0, so saving an unchanged name
		/// still passes.
		/// </summary>
		private void arealist_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=true;
			lanvoza.NET.shop.shopfanction ctl = new lanvoza.NET.shop.shopfanction();
			string mybh = ((TextBox)e.Item.Cells[1].Controls[0]).Text;
			string safebh = mybh.Replace("'","''");
			if (mybh=="" || ctl.fantionCompareEepeat("select id from lanvoza_paymentarea where area='"+safebh+"' and id<>"+e.Item.Cells[0].Text)==1)
			{
				Err.Text="修改后的支付范围不能为空,或己有相同的支付范围存在.";
			}
			else
			{			
				DropDownList showkzj=(DropDownList)(e.Item.Cells[2].Controls[1]);
				// The visible flag is taken directly from the value of the selected dropdown item.
				string exe="update lanvoza_paymentarea set area='"+safebh+"',visible="+showkzj.SelectedItem.Value+" where id="+e.Item.Cells[0].Text;
				string exe2 = ctl.fanctiondatabase(exe);
				if (exe2 =="ok")
				{
					Err.Text="修改成功!";
				}
				else
				{
					Err.Text="在修改数据时出现了以下错误:<br>"+exe2;					
				}
				// Editing ends and the grid rebinds after either result; the validation failure
				// branch above leaves the row in edit mode.
				arealist.EditItemIndex = -1;
				databind();
			}
		}

		private void arealist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=true;
			lanvoza.NET.shop.shopfanction ctl = new lanvoza.NET.shop.shopfanction();
			// Leaves edit mode before deleting, because the row being edited may be the one
			// removed.
			arealist.EditItemIndex = -1;
			string exe = ctl.fanctiondatabase("delete from lanvoza_paymentarea where id="+e.Item.Cells[0].Text);			
			if (exe =="ok")
			{
				Err.Text="删除成功!";
			}
			else
			{
				Err.Text="在删除时出现以下错误:<br>"+exe;	
			}
			databind();
		}

		private void arealist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
            // The cast is done before the item type check. For header and footer items the
            // DataItem is null, and rowv is never used for them.
            System.Data.DataRowView rowv = (System.Data.DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.Item ||e.Item.ItemType == ListItemType.AlternatingItem)
			{
				Label showid = (Label)(e.Item.Cells[2].Controls[1]);
				// A visible flag of "True" shows "否" and any other value shows "是". Edit mode
				// mirrors this by selecting index 1 or index 0.
				if (rowv["visible"].ToString()=="True")
				{
					showid.Text="否";
				}
				else
				{
					showid.Text="是";
				}
				LinkButton confirmdel = (LinkButton)e.Item.Cells[5].Controls[0];
				confirmdel.Attributes.Add("onclick","return confirm('确实要删除此支付区域吗?其区域下的所有支付方法将同时删除!\\n建议用隐藏以达到同样效果.')");
			}
			else if (e.Item.ItemType ==ListItemType.EditItem)
			{
				DropDownList showkzj=(DropDownList)(e.Item.Cells[2].Controls[1]);
				
				if (rowv["visible"].ToString()=="True")
				{
					showkzj.SelectedIndex=1;
				}
				else
				{
					showkzj.SelectedIndex=0;
				}
			
				LinkButton confirmdel = (LinkButton)e.Item.Cells[5].Controls[0];
				confirmdel.Attributes.Add("onclick","return confirm('确实要删除此支付区域吗?其区域下的所有支付方法将同时删除!\\n建议用隐藏以达到同样效果.')");
				LinkButton canceleditbtn = (LinkButton)e.Item.Cells[4].Controls[0];
				// Turns off validation on the cancel link, so page validators cannot block leaving
				// edit mode.
				canceleditbtn.CausesValidation=false;
			}
		}

	}
}
