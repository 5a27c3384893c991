/*
 * Edits one stored custom order group, chosen by the numeric id in the query string. Unlike the
 * create page, it keeps no table in ViewState. Each option is inserted, deleted or toggled
 * straight in lanvoza_customorderxx, and the grid is then rebound from the database. Every
 * database action checks the id again, and saving changes only the group's title, selection type
 * and description.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	public class set_customorder_edit : Page
	{
		shopfanction myshop=new shopfanction() ;
		protected Label Err;
		protected TextBox biaoti;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected RadioButtonList selecttype;
		protected DataGrid selectlist;
		protected TextBox thevalue;
		protected TextBox themoney;
		protected Button addnewselect;
		protected RegularExpressionValidator validator_themoney;
		protected TextBox thetext;
		protected Button Button1;
		protected HtmlInputFile FILE1;
		protected TextBox userinputbiaoti;
		protected CheckBox isuserinput;
		protected CheckBox userinputisnull;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
			// Request["id"] also searches form, cookie and server values, but only the query
			// string value is checked and used.
			if (Request["id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
			{
			object[] obj=myshop.fantionGetvalues_object("select biaoti,selecttype,thetext from lanvoza_customorder where id="+Request.QueryString["id"],3);
			// An empty first value means no group has this id, and the admin is sent back to the
			// list page.
			if (obj[0]!=null)
			{
			biaoti.Text=obj[0].ToString();
			// A true selecttype selects the second radio item (multiple choice) and false selects
			// the first.
			if ((bool)obj[1]==true)
			{
			selecttype.Items[1].Selected=true;
			}
			else
			{
			selecttype.Items[0].Selected=true;
			}
			thetext.Text=obj[2].ToString();
			bindselect();
			}
			else
			{
			Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_Isok_Gotouri("没有找到你要编辑的项","set_customorder.aspx"));
			}
			}
			else
			{
			Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_Isok_Gotouri("请从正确的路径进入本页","set_customorder.aspx"));
			}
			}
		}
		void bindselect()
		{
		if (Request.QueryString["id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
		{
		string myselect="select * from lanvoza_customorderxx where customorderid="+Request.QueryString["id"];
		selectlist.DataSource=myshop.fanctiondataset(myselect);
		selectlist.DataBind();
		}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET 窗体设计器所必需的。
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
			this.selectlist.ItemCommand += new DataGridCommandEventHandler(this.selectlist_ItemCommand);
			this.selectlist.DeleteCommand += new DataGridCommandEventHandler(this.selectlist_DeleteCommand);
			this.selectlist.ItemDataBound += new DataGridItemEventHandler(this.selectlist_ItemDataBound);
			this.isuserinput.CheckedChanged += new EventHandler(this.isuserinput_CheckedChanged);
			this.addnewselect.Click += new EventHandler(this.addnewselect_Click);
			this.Button1.Click += new EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void selectlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Cell 0 holds the option's database id here, so every column is one place to the
			// right of the create page's grid.
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
			DataRowView dr=(DataRowView)e.Item.DataItem;
			if ((bool)dr["isbai"]==false)
			{
			e.Item.Cells[2].Text=((decimal)dr["themoney"]).ToString("C");
			}
			else
			{
			e.Item.Cells[2].Text=((decimal)dr["themoney"]).ToString(".00")+"%";
			}
			LinkButton deletebut=(LinkButton)e.Item.Cells[4].Controls[0];
			if ((bool)dr["thedefault"]==true)
			{
			e.Item.Cells[3].Text="是";
			deletebut.Text="取消默认值";
			}
			else
			{
			e.Item.Cells[3].Text="否";
			deletebut.Text="设为默认值";
			}
			if (dr["theimages"].ToString()!="")
			{
			e.Item.Cells[5].Text="<img width='60' height='60' src='../"+dr["theimages"].ToString()+"'>";
			}
			if ((bool)dr["isuserinput"]==true)
			{
			e.Item.Cells[6].Text="是";
			}
			else
			{
			e.Item.Cells[6].Text="否";
			}
			if ((bool)dr["userinputisnull"]==true)
			{
			e.Item.Cells[8].Text="是";
			}
			else
			{
			e.Item.Cells[8].Text="否";
			}
			}
		}

		private void selectlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		// Cell 0 is the option's database id; the row is deleted only when that id is numeric, and
		// the grid is rebound in either case.
		if (hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
		{
		myshop.fanctiondatabase("delete lanvoza_customorderxx where id="+e.Item.Cells[0].Text);
		}
		bindselect();
		}

		private void selectlist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
        if (e.CommandName=="setdefault" && hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
		{
		// The current flag is read from the database and the opposite value is written, so each
		// click toggles it. Other options are not changed.
		if ((bool)myshop.fantionGetvalue_object("select thedefault from lanvoza_customorderxx where id="+e.Item.Cells[0].Text)==true)
		{
		myshop.fanctiondatabase("update  lanvoza_customorderxx set thedefault=0 where id="+e.Item.Cells[0].Text);
		}
		else
		{
		myshop.fanctiondatabase("update  lanvoza_customorderxx set thedefault=1 where id="+e.Item.Cells[0].Text);
		}
		bindselect();
		}
		}

		private void addnewselect_Click(object sender, System.EventArgs e)
		{
        if (thevalue.Text!="" && themoney.Text!="" && validator_themoney.IsValid && Request.QueryString["id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
		{
		// A result other than 1 is taken to mean this group has no option with the same value yet.
		if (myshop.fantionCompareEepeat("select id from lanvoza_customorderxx where customorderid="+Request.QueryString["id"]+" and thevalue='"+thevalue.Text.Replace("'","''")+"'")!=1)
		{
		decimal themoney1;
		// The flags are kept as "0" or "1" strings because they go into the insert statement as
		// bit values.
		string isbai="0";
		string isuserinput1="0";
			string isnull="0";
			if (isuserinput.Checked) 
			{
			isuserinput1="1";
			}
			else
			{
            isuserinput1="0";
			}
			
			if (userinputisnull.Checked) 
			{
			isnull="1";
			}
			else
			{
            isnull="0";
			}

		// A percent sign marks a percentage, so "15%" stores 15 with isbai = 1.
		if (themoney.Text.IndexOf("%")!=-1)
		{
		themoney1=decimal.Parse(themoney.Text.Replace("%",""));
		isbai="1";
		}
		else
		{
		themoney1=decimal.Parse(themoney.Text);
		}
		string theimg=string.Empty;
		if (FILE1.Value.Length>0)
		{
		ctables f1=new ctables() ;
		// The group id is already known, so images go straight into the group's own folder rather
		// than TEMP.
		theimg=f1.upimage(FILE1,"gif","upimages/CustomOrderImages/"+Request.QueryString["id"]+"/");
		if (theimg.ToString().Substring(0,8)!="upimages")
			{
			// With no image, theimages is stored as an empty string, which the grid's empty-string
			// check skips.
			theimg=string.Empty;
			}
		}
		

		// The "f" format writes the amount with two decimals, so 15 becomes 15.00.
		myshop.fanctiondatabase("insert into lanvoza_customorderxx (customorderid,thevalue,themoney,theimages,isbai,isuserinput,userinputbiaoti,userinputisnull) values ("+Request.QueryString["id"]+",'"+thevalue.Text.Replace("'","''")+"',"+themoney1.ToString("f")+",'"+theimg+"',"+isbai+","+isuserinput1+",'"+userinputbiaoti.Text.Trim().Replace("'","''")+"',"+isnull+")");
		bindselect();
		}
		else
		{
		Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_ISok("您输入的新选项值己经存在"));
		}
		}
		else
		{
		Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_ISok("选项值及其价值不应为空或价值的格式错误"));
		}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
        if (RequiredFieldValidator1.IsValid && Request.QueryString["id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]) && hishopcheck.hishopcheck_isnum(selecttype.SelectedValue))
		{
        // Only the group row is updated; option rows were saved as each one was added, toggled or
        // removed.
        myshop.fanctiondatabase("update lanvoza_customorder set biaoti='"+biaoti.Text.Replace("'","''")+"',selecttype="+selecttype.SelectedValue+",thetext='"+thetext.Text.Replace("'","''")+"' where id="+Request.QueryString["id"]);
		Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功","set_customorder.aspx"));
		}
		}

		private void isuserinput_CheckedChanged(object sender, System.EventArgs e)
		{
        this.userinputbiaoti.Enabled=isuserinput.Checked ;
        this.userinputisnull.Enabled=isuserinput.Checked ;
		}	

	}
}
