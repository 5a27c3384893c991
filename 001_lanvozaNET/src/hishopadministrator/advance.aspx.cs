/*
 * Administers members' prepaid balances and prepayment orders. ViewState["strsql"] holds the query
 * behind advancelist, so paging and rebinding after changes rerun whichever listing was last
 * chosen: members with balance rows, all members, or a filtered search. Selecting a row opens
 * Panel1, where add and Button2 pass a positive or negated amount to ctables.lanvoza_addadvance
 * for the user in cell 0. advancelist_ItemDataBound localizes the row buttons from rm2 and
 * replaces cell 4 with the outcome of hishopcheck.hishoppass_verifyUserAdvance. DataGrid1 lists
 * type 1 orders and lets the admin flip an order between states 2 and 0 or delete it through
 * hishoporder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Resources;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// advance 的摘要说明。
	/// </summary>
	public class advance : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList seachtype;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label selectuser;
		protected System.Web.UI.WebControls.Button add;
		protected System.Resources.ResourceManager rm;
		protected System.Resources.ResourceManager rm2;
		protected System.Web.UI.WebControls.TextBox seachtext;
		protected System.Web.UI.WebControls.Button seach;
		protected System.Web.UI.WebControls.Button seachall;
		protected System.Web.UI.WebControls.TextBox advancenum;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button close;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox advancetext;
		protected System.Web.UI.WebControls.DataGrid advancelist;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Reloaded on every request, postbacks included, because ItemDataBound reads it
			// whenever advancelist rebinds.
			rm2 = new ResourceManager("lanvoza.NET.hishopadministrator.advance_Lanvoza", typeof(advance).Assembly);
			if (!IsPostBack)
			{
				// Set only on first load and then carried across postbacks by ViewState. The inner
				// join limits this default listing to members who have balance rows.
				ViewState["strsql"] = "select lanvoza_user.id,lanvoza_user.userid,lanvoza_user.name,lanvoza_advance.advance,lanvoza_advance.enhash from lanvoza_advance join lanvoza_user on lanvoza_user.id=lanvoza_advance.userid order by lanvoza_advance.id desc";
				databind();
				databind2();
			}
			// 在此处放置用户代码以初始化页面
			
		}


		
		/// <summary>
		/// Runs the stored query and binds the result to advancelist; callers that change the
		/// listing set CurrentPageIndex first.
		/// </summary>
		private void databind()
		{
			shopfanction fantion  = new shopfanction();
			DataSet ds= fantion.fanctiondataset(this.ViewState["strsql"].ToString());
			this.advancelist.DataSource=ds ;
			this.advancelist.SelectedIndex=-1;//Mono's HyperLinkColumn makes no link in a selected item, which ItemDataBound reads
			this.advancelist.DataBind(); 
		
			

   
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
			this.seach.Click += new System.EventHandler(this.seach_Click);
			this.seachall.Click += new System.EventHandler(this.seanchall_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.add.Click += new System.EventHandler(this.add_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.close.Click += new System.EventHandler(this.close_Click);
			this.advancelist.PageIndexChanged +=new DataGridPageChangedEventHandler(advancelist_PageIndexChanged);
			this.advancelist.DeleteCommand +=new DataGridCommandEventHandler(advancelist_DeleteCommand);
			this.advancelist.ItemDataBound +=new DataGridItemEventHandler(advancelist_ItemDataBound);
			this.advancelist.SelectedIndexChanged +=new System.EventHandler(advancelist_SelectedIndexChanged);
			this.DataGrid1.ItemCommand +=new DataGridCommandEventHandler(DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged +=new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand +=new DataGridCommandEventHandler(DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound +=new DataGridItemEventHandler(DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
		private void advancelist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.advancelist.CurrentPageIndex = e.NewPageIndex;
			this.databind();
		}

		private void seanchall_Click(object sender, System.EventArgs e)
		{
			if( this.ViewState["strsql"] !=null)
			{
				this.ViewState["strsql"] ="select lanvoza_user.id,lanvoza_user.userid,lanvoza_user.name,lanvoza_advance.advance,lanvoza_advance.enhash from lanvoza_advance join lanvoza_user on lanvoza_user.id=lanvoza_advance.userid order by lanvoza_advance.id desc";
			}
			// Returns to page 0 because the new result may have fewer pages than the current
			// index, which DataGrid rejects.
			this.advancelist.CurrentPageIndex = 0;
			this.databind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if( this.ViewState["strsql"] !=null)
			{
				// The right join keeps members without a balance row. Their advance column is
				// empty, so ItemDataBound leaves cell 4 unchanged for them.
				this.ViewState["strsql"] ="select lanvoza_user.id,lanvoza_user.userid,lanvoza_user.name,lanvoza_advance.advance,lanvoza_advance.enhash from lanvoza_advance right join lanvoza_user on lanvoza_user.id=lanvoza_advance.userid order by lanvoza_advance.id desc";
			}
			this.advancelist.CurrentPageIndex = 0;
			this.databind();	
		}

		private void seach_Click(object sender, System.EventArgs e)
		{
			if( this.ViewState["strsql"] !=null)
			{
				// The dropdown value is used as the lanvoza_user column name and the trimmed text
				// as a substring with single quotes doubled; for example, abc becomes like
				// '%abc%'.
				this.ViewState["strsql"] ="select lanvoza_user.id,lanvoza_user.userid,lanvoza_user.name,lanvoza_advance.advance,lanvoza_advance.enhash from lanvoza_advance right join lanvoza_user on lanvoza_user.id=lanvoza_advance.userid where lanvoza_user."+this.seachtype.SelectedValue+" like '%"+this.seachtext.Text.Trim().Replace("'","''")+"%' order by lanvoza_advance.id desc";
			}
			this.advancelist.CurrentPageIndex = 0;
			this.databind();				
		}
		private void advancelist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			// Panel1 is made visible only here. add and Button2 read SelectedItem, which is null,
			// so they throw, if no row has been selected.
			this.Panel1.Visible= true;
			this.selectuser.Text ="当前选定用户:"+this.advancelist.SelectedItem.Cells[2].Text+"("+ this.advancelist.SelectedItem.Cells[1].Text+")";
		}

		private void add_Click(object sender, System.EventArgs e)
		{
		    string userid=this.advancelist.SelectedItem.Cells[0].Text.Trim(); 
		    // decimal.Parse throws FormatException for non-numeric text.
		    decimal num=decimal.Parse(this.advancenum.Text.Trim());
		    ctables tabadd=new ctables();
		    // The change is recorded with "admin" as its source and the trimmed advancetext as its
		    // note.
		    tabadd.lanvoza_addadvance(userid,num,"admin",this.advancetext.Text.Trim());
		    this.advancenum.Text ="";
			this.Err.Text ="";
			this.Err.Visible=false;
			this.Panel1.Visible =false;
			this.databind();
		}

		private void close_Click(object sender, System.EventArgs e)
		{
			this.Panel1.Visible =false;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			string userid=this.advancelist.SelectedItem.Cells[0].Text.Trim(); 
			decimal num=decimal.Parse(this.advancenum.Text.Trim());
		    ctables tabadd=new ctables();
			// Makes the same call as add with the amount negated, so 50 becomes -50 and the
			// balance is reduced.
			tabadd.lanvoza_addadvance(userid,decimal.Negate(num),"admin",this.advancetext.Text);
			this.advancenum.Text ="";
			this.Err.Text ="";
			this.Err.Visible=false;
			this.Panel1.Visible =false;
			this.databind();
		}

		private void advancelist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows are skipped, and the selected row is handled like any
			// other data row.
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType ==ListItemType.SelectedItem )
			{
				LinkButton lab_3=(LinkButton)e.Item.Cells[5].Controls[0];
				lab_3.Text=this.rm2.GetString("advancelist_5");

				HyperLink lab_4=(HyperLink)e.Item.Cells[6].Controls[0];
				lab_4.Text=this.rm2.GetString("advancelist_6");

				LinkButton lab_5=(LinkButton)e.Item.Cells[7].Controls[0];
				// The delete link asks for confirmation in the browser before posting back.
				lab_5.Attributes.Add("onclick","return confirm('"+ this.rm2.GetString("advancelist_ItemDataBound_txt_3") +"')");
				lab_5.Text=this.rm2.GetString("advancelist_7");
				DataRowView rowv = (DataRowView)e.Item.DataItem;
				// DBNull converts to an empty string, so rows without a balance record skip
				// verification.
				if(rowv["advance"].ToString()!="")
				{
				hishopcheck hscheck=new hishopcheck();
				// An exception from the verification shows the same text as a failed check.
				try
				{
					if (hscheck.hishoppass_verifyUserAdvance(rowv["id"].ToString())==true)
					{
						e.Item.Cells[4].Text=this.rm2.GetString("advancelist_ItemDataBound_txt_1");
					}
					else
					{
						e.Item.Cells[4].Text=this.rm2.GetString("advancelist_ItemDataBound_txt_2");
					}
				}
				catch
				{
					e.Item.Cells[4].Text=this.rm2.GetString("advancelist_ItemDataBound_txt_2");
				}
				}
				
			}

		}

		private void advancelist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		    
			shopfanction fantion =new shopfanction();
			// Removes every balance row for the user id in cell 0, then rebinds.
			fantion.fanctiondatabase("delete lanvoza_advance where userid="+e.Item.Cells[0].Text);
			this.databind();
		}

		private void databind2()
		{
		    shopfanction fantion=new shopfanction();
           // Only type 1 orders appear, newest first.
           this.DataGrid1.DataSource =fantion.fanctiondataset("select * from lanvoza_order where type=1 order by id desc");
		   this.DataGrid1.DataBind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType ==ListItemType.SelectedItem )
			{
				shopfanction fantion=new shopfanction();
				DataRowView rowv = (DataRowView)e.Item.DataItem;
				// Displayed order numbers get an A prefix, so id 15 shows as A15.
				e.Item.Cells[1].Text="A"+rowv["id"].ToString();
				// Runs one lookup per row, and an "err" result is displayed as 未知.
				string paymode=fantion.fantionGetvalue("select name from lanvoza_paymentmode where id="+rowv["paymentmode"].ToString());
				if (paymode=="err")
				{
					paymode="未知";
				}
				e.Item.Cells[4].Text=paymode;
				LinkButton lab_del=(LinkButton)e.Item.Cells[7].Controls[0];
				lab_del.Attributes.Add("onclick","return confirm('确定要删除吗(对于己存入的单子,其己存入的预付款同时取消)?');");
				Button lab_set=(Button)e.Item.Cells[6].Controls[0];
				// The button argument is the state to switch to. An order in state 2 offers 0 and
				// any other state offers 2, so each click flips the order.
				if (rowv["state"].ToString()=="2")
				{
					e.Item.Cells[5].Text="己存入";
					lab_set.Text="取消存入";
					lab_set.CommandArgument ="0";
				}
				else
				{
                    e.Item.Cells[5].Text="未存入";
					lab_set.Text="存入";
					lab_set.CommandArgument ="2";
				}

			}

		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			hishoporder order =new hishoporder();
			// Cell 0 is taken as the order id, and the list is rebound afterwards.
			order.lanvoza_del_order(e.Item.Cells[0].Text);
			databind2();
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            // Only the setstate command is handled. The target state comes from the
            // CommandArgument set in DataGrid1_ItemDataBound and is parsed as a float.
            if(e.CommandName=="setstate")
			{
				hishoporder orders=new hishoporder();
			    orders.lanvoza_set_orderstat(e.Item.Cells[0].Text,float.Parse(e.CommandArgument.ToString()));
			    this.databind2();
			}
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
		    this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.databind2();
		}
	}
}
