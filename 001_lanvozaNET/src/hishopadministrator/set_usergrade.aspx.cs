/*
 * Admin page for customer grades: it lists rows of lanvoza_usergrade ordered by themoney, with a
 * built-in default-grade row in front, and lets each row be edited, deleted or added. Edits to the
 * default row go to defaultgrade and defaultusermoneytype in LanvozaWebSet.config, while other
 * rows are updated in the table. Each grid command ends by calling databind again, so the grid
 * always reflects the stored data. A separate box saves the verifydate setting into the same
 * config file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using System.Data.OleDb;
namespace lanvoza.NET.hishopadministrator
{
	public class set_usergrade : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Err2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.TextBox themoney;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.TextBox thevalue;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox verifydate;
		protected System.Web.UI.WebControls.Button setverifydate;
		protected System.Web.UI.WebControls.DropDownList usermoneytype;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				databind();
				// An empty verifydate setting is shown as "-1", the same value setverifydate_Click
				// stores when the box is left blank.
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("verifydate") != "")
				{
					verifydate.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("verifydate");
				}
				else
				{
					verifydate.Text = "-1";
				}
			}
			// Page_Load runs before the event handlers, so this clears the previous message and
			// any new error set by a handler still shows.
			Err2.Text = "";
		}

		/// <summary>
		/// Re-queries the table on every call, so the grid shows the stored state after each edit,
		/// cancel, update, delete or add.
		/// </summary>
		void databind()
		{
			shopfanction myfan = new shopfanction();
			DataSet ds = myfan.fanctiondataset("select * from lanvoza_usergrade order by themoney");
			// The fake row is filled by column position (id, themoney, thevalue, usermoneytype),
			// so it relies on select * returning the columns in that order.
			DataRow dr = ds.Tables[0].NewRow();
			dr[0] = 0;
			dr[1] = "0";
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgrade")!="")
			{
				dr[2] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgrade");
			}
			else
			{
				dr[2] = "一般顾客";
			}
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultusermoneytype")!="")
			{
				dr[3] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultusermoneytype");
			}
			else
			{
				dr[3] = "0";
			}
			// Placing the default row at index 0 is what lets the handlers treat ItemIndex 0 as
			// the config-backed grade.
			ds.Tables[0].Rows.InsertAt(dr,0);
			DataGrid1.DataSource = ds;
			DataGrid1.DataBind();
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
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.setverifydate.Click += new System.EventHandler(this.setverifydate_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DataRowView drv = (DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.EditItem)
			{
				((LinkButton)e.Item.Cells[4].Controls[0]).CausesValidation = false;
				// For the default row the amount box is disabled, because its amount is fixed at
				// 0.
				if(e.Item.ItemIndex == 0)
				{
					((TextBox)e.Item.Cells[1].Controls[0]).Enabled = false;
					((LinkButton)e.Item.Cells[5].Controls[0]).Enabled = false;
				}
				DropDownList Type = (DropDownList)e.Item.Cells[3].Controls[1];
				if(Type.Items.FindByValue(drv["usermoneytype"].ToString())!=null)
				{
					// Clearing the selection first is needed because a DropDownList may not have
					// two items selected at once.
					Type.SelectedIndex = -1;
					Type.Items.FindByValue(drv["usermoneytype"].ToString()).Selected = true;
				}
			}
			else if (e.Item.ItemType == ListItemType.Item||e.Item.ItemType == ListItemType.AlternatingItem)
			{
				if(e.Item.ItemIndex == 0)
				{
					((LinkButton)e.Item.Cells[5].Controls[0]).Enabled = false;
				}
				// Read-only rows show the price-type label for the stored code instead of the raw
				// number.
				Label Type = (Label)e.Item.Cells[3].Controls[1];
				Type.Text = getusermonetype(drv["usermoneytype"].ToString());
			}
		}

		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex = e.Item.ItemIndex;
			databind();
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex = -1;
			databind();
		}

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction myfan = new shopfanction();
			string themoney = ((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim();
			string thevalue = ((TextBox)e.Item.Cells[2].Controls[0]).Text.Trim();
			string Type = ((DropDownList)e.Item.Cells[3].Controls[1]).SelectedValue;
			// Both fields must be filled in, and the amount must be numeric, before anything is
			// saved.
			if(themoney == ""||thevalue == "")
			{
				Err2.Text = "等级金额或等级名称不能为空!";
				return;
			}
			if(hishopcheck.hishopcheck_isnum(themoney) == false)
			{
				Err2.Text = "等级金额必须是个数字!";
				return;
			}
			string safevalue = thevalue.Replace("'", "''");
			// The duplicate check excludes the row's own id. So renaming id 5 is allowed unless
			// another row already has that amount or name. An amount of "0" is also refused, since
			// 0 belongs to the default row.
			if(e.Item.ItemIndex != 0)
			{
				if(myfan.fantionCompareEepeat("select id from lanvoza_usergrade where (themoney="+hishopcheck.hishopconver_Uint2int(themoney)+" or thevalue='"+safevalue+"') and id<>"+int.Parse(e.Item.Cells[0].Text)) == 1 || themoney=="0")
				{
					Err2.Text = "己经有相同的登记金额或等级名称存在!";
					return;
				}
			}
			// The default row is saved to the config file only, and the amount typed for it is
			// ignored.
			if(e.Item.ItemIndex == 0)
			{
				ctables webmyset = new ctables();
				webmyset.configset("defaultgrade",thevalue,"LanvozaWebSet.config");
				webmyset.configset("defaultusermoneytype",Type,"LanvozaWebSet.config");				
			}
			else
			{
				myfan.fanctiondatabase("update lanvoza_usergrade set themoney="+hishopcheck.hishopconver_Uint2int(themoney)+",thevalue='"+safevalue+"',usermoneytype="+ int.Parse(Type) +" where id="+int.Parse(e.Item.Cells[0].Text));
			}
			// Resetting EditItemIndex before rebinding takes the grid out of edit mode.
			DataGrid1.EditItemIndex = -1;
			databind();
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction myfan = new shopfanction();
			// The id is taken from the text of cell 0. The default row's delete link is disabled,
			// so its id of 0 is not sent here through the grid.
			myfan.fanctiondatabase("delete lanvoza_usergrade where id=" + int.Parse(e.Item.Cells[0].Text));
			databind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			shopfanction myfan = new shopfanction();
			if(hishopcheck.hishopcheck_isnum(themoney.Text.Trim()) == false)
			{
				Err.Text = "等级金额必须是个数字!";
				return;
			}
			string safevalue = thevalue.Text.Trim().Replace("'", "''");
			// A new grade is rejected when it matches an existing amount or name, or when its
			// amount is "0".
			if(myfan.fantionCompareEepeat("select id from lanvoza_usergrade where themoney="+themoney.Text.Trim() + " or thevalue='"+safevalue+"'") == 1 || themoney.Text.Trim() == "0")
			{
				Err.Text = "己经有相同的等级金额或等级名称存在!";
				return;
			}
			else
			{
				Err.Text = "";
			}
			string r;
			r = myfan.fanctiondatabase("insert into lanvoza_usergrade (themoney,thevalue,usermoneytype) values (" + themoney.Text.Trim() + ",'"+safevalue+"',"+int.Parse(usermoneytype.SelectedValue)+")");
			// fanctiondatabase is treated as successful only when it returns "ok", and the grid is
			// rebound only in that case.
			if(r != "ok")
			{
				Err.Text = "添加失败!";
				return;
			}
			databind();
		}

		private void setverifydate_Click(object sender, System.EventArgs e)
		{
			string vdays = "-1";
			if(verifydate.Text.Trim() != "")
			{
				vdays = verifydate.Text.Trim();
			}
			ctables myset = new ctables();
			// The value is written to the config file as text, without a numeric check.
			myset.configset("verifydate",vdays,"LanvozaWebSet.config");
		}
		/// <summary>
		/// Maps usermoneytype codes to display labels. Any code not listed gets the same label as
		/// "0".
		/// </summary>
		private string getusermonetype(string type)
		{
			string s;
			switch(type)	
			{
				case "0":	
				{
					s = "优惠价";
					break;
				}
				case "1":	
				{
					s = "一级代理价";
					break;
				}
				case "2":	
				{
					s = "二级代理价";
					break;
				}
				case "-1":	
				{
					s = "市场价";
					break;
				}
				case "-2":	
				{
					s = "进价";
					break;
				}
				case "-3":	
				{
					s = "VIP价";
					break;
				}
				default:	
				{
					s = "优惠价";
					break;
				}
			}
			return s;
		}
	}
}
