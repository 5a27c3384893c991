/*
 * Builds a new custom order group: option rows collect in an in-memory DataTable that is carried
 * between postbacks in ViewState, and their images are uploaded into a shared TEMP folder. Saving
 * inserts the group row into lanvoza_customorder and passes the table and the new id to
 * myshop.insertcustomonorderxx. It then renames the TEMP folder to that id. A second grid lists
 * the stored groups and lets the admin switch a group's visibility or delete it together with its
 * option rows and image folder. Page_Load has to rebuild or restore mytable first, because every
 * event handler below reads it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using System.Data ;

namespace lanvoza.NET.hishopadministrator
{
	public class set_customorder : Page
	{
		shopfanction myshop = new shopfanction() ;
		protected Label Err;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected TextBox biaoti;
		protected TextBox thevalue;
		protected TextBox themoney;
		protected Button addnewselect;
		protected DataGrid selectlist;
		protected Button Button1;
		protected DataGrid alllist;
		protected RadioButtonList selecttype;
		protected RegularExpressionValidator validator_themoney;
		/// <summary>
		/// Options of the group being built; the eight columns created in Page_Load fix the order
		/// of values that addnewselect_Click adds.
		/// </summary>
		private DataTable mytable ;
		protected HtmlInputFile FILE1;
		protected TextBox thetext;
		protected CheckBox isuserinput;
		protected TextBox userinputbiaoti;
		protected CheckBox userinputisnull;
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// ASP.NET raises the button and grid events after Load, so the handlers always see the
			// restored table or a new empty one.
			if (this.ViewState["selectlist"]!=null)
			{
			mytable=(DataTable)this.ViewState["selectlist"];
			}
			else
			{
			mytable=new DataTable() ;
			mytable.Columns.Add("thevalue",System.Type.GetType("System.String"));
			mytable.Columns.Add("themoney",System.Type.GetType("System.Decimal"));
			mytable.Columns.Add("theimages",System.Type.GetType("System.String"));
			mytable.Columns.Add("isbai",System.Type.GetType("System.Boolean"));
			mytable.Columns.Add("thedefault",System.Type.GetType("System.Boolean"));
			mytable.Columns.Add("isuserinput",System.Type.GetType("System.Boolean"));
			mytable.Columns.Add("userinputbiaoti",System.Type.GetType("System.String"));
			mytable.Columns.Add("userinputisnull",System.Type.GetType("System.Boolean"));
			}
			// The stored-groups grid is bound only on the first request; the handlers that change
			// it rebind it themselves.
			if(!Page.IsPostBack)
			{
			bindlist();
			}
		}
		void bindlist()
		{
		alllist.DataSource=myshop.fanctiondataset("select * from lanvoza_customorder order by id desc");
		alllist.DataBind();
		}
		void bindselectlist()
		{
        if (mytable!=null)
		{
		selectlist.DataSource=mytable;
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
			this.alllist.ItemCommand += new DataGridCommandEventHandler(this.alllist_ItemCommand);
			this.alllist.DeleteCommand += new DataGridCommandEventHandler(this.alllist_DeleteCommand);
			this.alllist.ItemDataBound += new DataGridItemEventHandler(this.alllist_ItemDataBound);
			this.selectlist.ItemCommand += new DataGridCommandEventHandler(this.selectlist_ItemCommand);
			this.selectlist.DeleteCommand += new DataGridCommandEventHandler(this.selectlist_DeleteCommand);
			this.selectlist.ItemDataBound += new DataGridItemEventHandler(this.selectlist_ItemDataBound);
			this.isuserinput.CheckedChanged += new EventHandler(this.isuserinput_CheckedChanged);
			this.addnewselect.Click += new EventHandler(this.addnewselect_Click);
			this.Button1.Click += new EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void addnewselect_Click(object sender, System.EventArgs e)
		{
			if (thevalue.Text != "" && themoney.Text != "" && validator_themoney.IsValid)
			{
			// Doubling single quotes keeps a value such as it's from breaking the Select filter
			// expression; a match means the value is already in the table.
			DataRow[] dr=mytable.Select("thevalue='"+thevalue.Text.Replace("'","''")+"'");
			if (dr==null || dr.Length==0)
			{
			decimal themoney1;
			bool isbai= false ;
			
			// A trailing percent sign marks a percentage. For example, "15%" gives themoney1 = 15
			// and isbai = true, while "15" gives 15 and isbai = false.
			if (themoney.Text.IndexOf("%")!=-1)
			{
			themoney1=decimal.Parse(themoney.Text.Replace("%",""));
			isbai=true ;
			}
			else
			{
			themoney1=decimal.Parse(themoney.Text);
			}

			object theimg=System.DBNull.Value;
			if (FILE1.Value.Length>0)
			{
			ctables f1=new ctables() ;
			theimg=f1.upimage(FILE1,"gif","upimages/CustomOrderImages/TEMP/");
			// Any result from upimage that does not begin with "upimages" is treated as no image,
			// and the column stays DBNull.
			if (theimg.ToString().Substring(0,8)!="upimages")
			{
			theimg=System.DBNull.Value;
			}
			}
			// The values follow the column order from Page_Load, and a new option never starts as
			// the default.
			mytable.Rows.Add(new object[8] { thevalue.Text, themoney1, theimg,isbai,false,isuserinput.Checked,userinputbiaoti.Text.Trim(),userinputisnull.Checked});
	
			bindselectlist();
			// Storing the table here lets the next postback restore it in Page_Load.
			ViewState["selectlist"]=mytable;
			}
			else
			{
			Page.RegisterStartupScript("err1",hishopcheck.lanvoza_JS_ISok("您输入选项值己经存在"));
			}
			}
			else
			{
			Page.RegisterStartupScript("err2",hishopcheck.lanvoza_JS_ISok("选项值及其价值不应为空或价值的格式错误"));
			}
		}

		private void selectlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
			DataRowView dr=(DataRowView)e.Item.DataItem;
			if ((bool)dr["isbai"]==false)
			{
			// A fixed amount is shown as currency; a percentage is shown with two decimals and a
			// percent sign, so 15 becomes "15.00%".
			e.Item.Cells[1].Text=((decimal)dr["themoney"]).ToString("C");
			}
			else
			{
			e.Item.Cells[1].Text=((decimal)dr["themoney"]).ToString(".00")+"%";
			}
			// The link button in cell 3 runs the setdefault command, so its text switches between
			// the set-default and cancel-default labels.
			LinkButton deletebut=(LinkButton)e.Item.Cells[3].Controls[0];
			if ((bool)dr["thedefault"]==true)
			{
			e.Item.Cells[2].Text="是";
			deletebut.Text="取消默认值";
			}
			else
			{
			e.Item.Cells[2].Text="否";
			deletebut.Text="设为默认值";
			}
			if (dr["theimages"].ToString()!="")
			{
			// Stored image paths are relative to the site root, and the page sits one folder below
			// it, hence "../".
			e.Item.Cells[4].Text="<img width='60' height='60' src='../"+dr["theimages"].ToString()+"'>";
			}
			if ((bool)dr["isuserinput"]==true)
			{
			e.Item.Cells[5].Text="是";
			}
			else
			{
			e.Item.Cells[5].Text="否";
			}
			if ((bool)dr["userinputisnull"]==true)
			{
			e.Item.Cells[7].Text="是";
			}
			else
			{
			e.Item.Cells[7].Text="否";
			}

			}
		}

		private void selectlist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
        if (e.CommandName=="setdefault")
		{
		// Rows are found by the option value shown in cell 0. Each match has its flag flipped, and
		// other rows are left as they are, so more than one option can be the default.
		DataRow[] dr=mytable.Select("thevalue='"+e.Item.Cells[0].Text+"'");
		if (dr!=null && dr.Length!=0)
		{
		foreach(DataRow d in dr)
		{
		if ((bool)d["thedefault"] ==true)
		{
		d["thedefault"]=false ;
		}
		else
		{
		d["thedefault"]=true;
		}
		}
		}
		}
		// The grid is rebound for any command, not only setdefault.
		bindselectlist();

		}

		private void selectlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
        DataRow[] dr=mytable.Select("thevalue='"+e.Item.Cells[0].Text+"'");
		if (dr!=null && dr.Length!=0)
		{
		foreach(DataRow d in dr)
		{
		// The uploaded image file is removed from disk before its row is deleted.
		if (d["theimages"].ToString()!="" && System.IO.File.Exists(Server.MapPath("~/"+d["theimages"].ToString())))
		{
		System.IO.File.Delete(Server.MapPath("~/"+d["theimages"].ToString()));
		}
		d.Delete();
		}
		}
		bindselectlist();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
		// The selection type must be numeric because it is placed in the insert statement without
		// quotes.
		if (RequiredFieldValidator1.IsValid && hishopcheck.hishopcheck_isnum(selecttype.SelectedValue))
		{
		if (mytable.Rows.Count > 0)
		{
		string td1=biaoti.Text.Trim().Replace("'","''");
		string td2=selecttype.SelectedValue;
		string td3=thetext.Text.Trim().Replace("'","''");
		// The trailing "select @@identity" returns the id of the new group row; that id links the
		// option rows and names the image folder.
		string CustomOrderID=myshop.fantionGetvalue("insert into lanvoza_customorder (biaoti,selecttype,thetext) values ('"+td1+"',"+td2+",'"+td3+"') select @@identity");
		myshop.insertcustomonorderxx(mytable,CustomOrderID);
		// The folder is created when no image was uploaded, so the Move below always has a source.
		if (!System.IO.Directory.Exists(Server.MapPath("~/upimages/CustomOrderImages/TEMP/")))
		{
		System.IO.Directory.CreateDirectory(Server.MapPath("~/upimages/CustomOrderImages/TEMP/"));
		}
		// Renaming TEMP to the new id moves every image uploaded for this group into
		// upimages/CustomOrderImages/{id}/.
		System.IO.Directory.Move(Server.MapPath("~/upimages/CustomOrderImages/TEMP/"),Server.MapPath("~/upimages/CustomOrderImages/"+CustomOrderID+"/"));
		Page.RegisterStartupScript("addok",hishopcheck.lanvoza_JS_Isok_Gotouri("添加成功!","set_customorder.aspx"));
		}
		else
		{
		Page.RegisterStartupScript("err_4",hishopcheck.lanvoza_JS_ISok("请添加至少一个选择项"));
		}
		}
		else
		{
		Page.RegisterStartupScript("err_3",hishopcheck.lanvoza_JS_ISok("标题不能为空"));
		}

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
		}

		private void alllist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
			DataRowView dv=(DataRowView)e.Item.DataItem;
			// A true selecttype is shown as multiple choice and false as single choice, matching
			// the numeric values saved from the radio list.
			if ((bool)dv["selecttype"]==true)
			{
			e.Item.Cells[2].Text="多项选择";
			}
			else
			{
		    e.Item.Cells[2].Text="单项选择";
			}
            LinkButton showdelt=(LinkButton)e.Item.Cells[5].Controls[0];
			if ((bool)dv["visible"]==true)
			{
			e.Item.Cells[3].Text="启用";
			showdelt.Text="设为不启用";
			}
			else
			{
			e.Item.Cells[3].Text="不启用";
			showdelt.Text="设为启用";
			}
			// Descriptions longer than 30 characters are shortened by
			// hishopconver_SubStringSBC2DBC with a limit of 30 and "..." as the suffix.
			if (dv["thetext"].ToString().Length>30)
			{
			hishopcheck hc1=new hishopcheck() ;
			e.Item.Cells[4].Text=hc1.hishopconver_SubStringSBC2DBC(dv["thetext"].ToString(),30,"...");
			}
			}
		}

		private void alllist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
        // Cell 0 holds the group id; if it is not numeric, nothing is deleted.
        if (!hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
		{
		return;
		}
        string[] mysqlstring=new string[2];
		mysqlstring[0]="delete lanvoza_customorder where id="+e.Item.Cells[0].Text;
		mysqlstring[1]="delete lanvoza_customorderXX where customorderid="+e.Item.Cells[0].Text;
		// Both deletes run through fanctionTransaction with a count of 2, so the group and its
		// option rows are removed together.
		myshop.fanctionTransaction(mysqlstring,2);
		if (System.IO.Directory.Exists(Server.MapPath("~/upimages/CustomOrderImages/"+e.Item.Cells[0].Text)))
		{
		// The group's image folder is deleted recursively along with every file in it.
		System.IO.Directory.Delete(Server.MapPath("~/upimages/CustomOrderImages/"+e.Item.Cells[0].Text),true );
		}
		}

		private void alllist_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
        if (e.CommandName=="setvisible" && hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
		{
        // The current state is read from the cell text set in alllist_ItemDataBound, not from the
        // database. An enabled group is set to visible = 0, otherwise to 1.
        if (e.Item.Cells[3].Text=="启用")
		{
		myshop.fanctiondatabase("update lanvoza_customorder set visible=0 where id="+e.Item.Cells[0].Text);
		}
		else
		{
		myshop.fanctiondatabase("update lanvoza_customorder set visible=1 where id="+e.Item.Cells[0].Text);
		}
		}
		bindlist();
		}

		private void isuserinput_CheckedChanged(object sender, System.EventArgs e)
		{
		// The caption and may-be-empty fields only apply to options that take user input, so they
		// follow this checkbox.
		this.userinputbiaoti.Enabled=isuserinput.Checked ;
        this.userinputisnull.Enabled=isuserinput.Checked ;
		}

	}
}
