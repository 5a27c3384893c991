/*
 * Shows and edits the extended fields of one category, named by the goodstypeid and classtype
 * query values; classtype 0 means the lanvoza_type table, and any other value means lanvoza_type2.
 * Page_Load checks the query string on every request and copies both values into Fieldadd1,
 * because Databind and the delete handler read the table id back from that control. On the first
 * visit it redirects when the category takes its fields from another category, then fills the
 * grid. updatefieldtype_Click marks the current field rows, copies, shares or loads fields from a
 * template, and then either deletes the marked rows or clears the mark.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewfield 的摘要说明。
	/// </summary>
	public class viewfield : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label deltype;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// goodstypeid and classtype are filled by Page_Load on each request, because plain fields
		/// do not survive a postback; goodstype is set only on the first visit.
		/// </summary>
		private string goodstypeid;
		private string goodstype;
		private int classtype;
		protected System.Web.UI.WebControls.TextBox TemplastName;
		protected System.Web.UI.WebControls.Button CreatFieldTemplast;
		protected System.Web.UI.WebControls.CheckBox fugaiItemlast;
		protected System.Web.UI.WebControls.TextBox TemplastGoodstype;
		protected System.Web.UI.WebControls.TextBox Templastauthor;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator3;

		/// <summary>
		/// long.TryParse gives false for null or empty input, so this also tells whether the query
		/// value is present at all.
		/// </summary>
		private static bool isid(string value)
		{
			long number;
			return long.TryParse(value,out number);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{


			// This also runs on postbacks, so the event handlers that run later in the same
			// request see the ids. int.Parse throws if classtype is present but not numeric.
			if(isid(Request.QueryString["goodstypeid"])&& Request.QueryString["classtype"]!=null)
			{
				goodstypeid=Request.QueryString["goodstypeid"];
				classtype=int.Parse(Request.QueryString["classtype"]);
				Fieldadd1.lanvoza_setclasstype=classtype;
				Fieldadd1.lanvoza_set_tableid=Request.QueryString["goodstypeid"];
			}
			if(!this.IsPostBack)
			{

				// On the first visit without a numeric id or a classtype, the form is hidden and
				// only a link back to viewclass.aspx is written.
				if(!isid(Request.QueryString["goodstypeid"]) || Request.QueryString["classtype"]==null)
				{
					Page.Visible=false;
					Response.Write("<a href='viewclass.aspx'> 请进入选择一个分类再进行</a>");
					return;
				}
				
				classtype=int.Parse(Request.QueryString["classtype"]);

			
				goodstypeid=Request.QueryString["goodstypeid"];
				lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
				lanvoza.NET.tables.ctables tables = new lanvoza.NET.tables.ctables();
                // Element 0 is compared with this category's id. When it differs, the admin goes
                // to viewfield_howto.aspx, which shows elements 0 and 1 as the source category's
                // id and class type. Redirect with true ends the response here.
                string[] extproindex = tables.lanvoza_GetExtProID(goodstypeid, classtype.ToString());
                if (extproindex[0] != goodstypeid)
				{
					Response.Redirect("viewfield_howto.aspx?goodstypeid="+goodstypeid+"&classtype="+classtype,true);
				}

				// A result of 0 from fantionCompareEepeat is taken to mean that no category row
				// has this id.
				int exist=0;
				if(classtype==0)
					exist=fanction.fantionCompareEepeat("select * from lanvoza_type where id="+goodstypeid);
				else
					exist=fanction.fantionCompareEepeat("select * from lanvoza_type2 where id="+goodstypeid);

				if(exist==0)
				{
					Page.Visible=false;
					Response.Write("<a href='viewclass.aspx'>对不起，没有这个分类，请进入选择一个分类再进入</a>");
					return;
				}


				lanvoza.NET.tables.ctables tableadds =new lanvoza.NET.tables.ctables();
				hishopclasstype hishopclass=new hishopclasstype();
				if(classtype==0)
					goodstype=hishopclass.lanvoza_Getclasstypename(goodstypeid,"goodstype");
				else
					goodstype=hishopclass.lanvoza_Getclasstype2name(goodstypeid,"goodstype2");

				Label1.Text=goodstype;
				TemplastGoodstype.Text=goodstype;
				Databind();
				// The option with value "2" is added only on the first visit. The list keeps its
				// items through ViewState, so adding it on every load would duplicate it.
				field_neworold.Visible=false;
				oldfiledlist.Visible=false;
				ListItem useotherfield=new ListItem("使用其它分类的扩展属性","2");
				field_neworold.Items.Add(useotherfield);
				oldfiledlist.Visible=false;

				// Returning false from the confirm dialog cancels the postback of this risky
				// button.
				updatefieldtype.Attributes.Add("onclick","return confirm('此操作有较大的风险!确定吗?');");

			}


		}
		/// <summary>
		/// Filters on Fieldadd1's table id rather than on goodstypeid, so Page_Load must have set
		/// that id earlier in the same request. Rows are ordered by the sort column.
		/// </summary>
		private void Databind()
		{
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
			DataGrid1.DataSource=fanction.fanctiondataset("select * from lanvoza_goodstable where goodstypeid="+Fieldadd1.lanvoza_set_tableid+" order by sort");
			DataGrid1.DataBind();
		}
		public void datagrid1_editcommand(object sender,DataGridCommandEventArgs e)
		{
			// When the grid is bound again, this row uses its edit template, and
			// DataGrid1_ItemDataBound preselects its two drop-downs.
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			Databind();
		}
		public  void datagrid_cancelcommand(object sender, DataGridCommandEventArgs e)
		{

			DataGrid1.EditItemIndex=-1;
			Databind();
		}

		public  void datagrid_updatecommand(object sender, DataGridCommandEventArgs e)
		{
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();

			TextBox textbox;
			textbox=(TextBox)e.Item.FindControl("TextBox2");
			TextBox goodstypeshow;
			goodstypeshow=(TextBox)e.Item.FindControl("TextBox3");
			String result;
			// The grid layout fixes the cell positions: cell 9 holds the field id, cells 5 and 6
			// the show-value and visible drop-downs, cell 11 the sort box, and cell 12 the class
			// type passed to xfield.
			string editfieldid=e.Item.Cells[9].Text;
			DropDownList visible=((DropDownList)(e.Item.Cells[6].Controls[1]));
			DropDownList showthevalue=((DropDownList)(e.Item.Cells[5].Controls[1]));
			string sort=((TextBox)(e.Item.Cells[11].Controls[1])).Text;
			lanvoza.NET.tables.ctables db =new lanvoza.NET.tables.ctables();
			// The name text, the display text and a sort value accepted by hishopcheck_isnum are
			// all required. The row stays in edit mode when one is missing.
			if(textbox.Text==""||goodstypeshow.Text=="" || ! lanvoza.NET.check.hishopcheck.hishopcheck_isnum(sort))
			{
				Label2.Visible=true;
				Label2.Text="您要编辑的这几个字段均不能为空,且排序要为一个大于0的整数";
			
				return;
			}
			// xfield returns "ok" or an error text, and the error text is shown in Label2.
			result=db.xfield(editfieldid,Fieldadd1.lanvoza_set_tableid,textbox.Text,
                                goodstypeshow.Text,visible.SelectedValue,int.Parse(e.Item.Cells[12].Text),showthevalue.SelectedValue);
			if(result!="ok")
			{
				Label2.Visible=true;
				Label2.Text="更新字段时出现了以下错误：<br>"+result;
			}
			else
			{
				Label2.Visible=true;
				Label2.Text="更新字段成功!";
                // The sort value is saved only after xfield succeeds, converted through
                // hishopconver_Uint2int.
                fanction.fanctiondatabase("update lanvoza_goodstable set sort="+lanvoza.NET.check.hishopcheck.hishopconver_Uint2int(sort)+" where id="+editfieldid);
				DataGrid1.EditItemIndex=-1;
				Databind();
			}
			
		}

		public void datagrid_deletecommand(object sender, DataGridCommandEventArgs e)
		{
			lanvoza.NET.tables.ctables db =new lanvoza.NET.tables.ctables();
			// Type 11 in cell 13 makes the delete cover the whole group. Every type-11 field of
			// this category is removed through dfield with its own classtype, not just the clicked
			// row.
			if(e.Item.Cells[13].Text=="11")
			{
				lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
				System.Data.SqlClient.SqlDataReader enumdr=fanction.fanctiondatareader("select id,classtype from lanvoza_goodstable where goodstypeid="+Fieldadd1.lanvoza_set_tableid+" and type=11");
				while(enumdr.Read())
				{
					db.dfield(enumdr["id"].ToString(),(int)enumdr["classtype"]);
				}
				// The reader is closed only after each row has been handed to dfield.
				enumdr.Close();
			}
			else
			{			
				db.dfield(e.Item.Cells[9].Text,int.Parse(e.Item.Cells[12].Text));
			}
			Databind();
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
			this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.updatefield.Click += new System.EventHandler(this.updatefield_Click);
			this.CreatFieldTemplast.Click += new System.EventHandler(this.CreatFieldTemplast_Click);
			this.field_neworold.SelectedIndexChanged += new System.EventHandler(this.field_neworold_SelectedIndexChanged);
			this.updatefieldtype.Click += new System.EventHandler(this.updatefieldtype_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item  || e.Item.ItemType==ListItemType.EditItem)
			{
				// Rows of type 11 get a light blue background, the same type that makes a delete
				// remove the whole group.
				if(e.Item.Cells[13].Text=="11")
				{
					e.Item.BackColor=Color.FromArgb(230,242,255);

				}
				LinkButton LinkButton1 = (LinkButton)e.Item.Cells[8].Controls[0];
				LinkButton1.Attributes.Add("onclick","return confirm('确定要删除吗?');");

				
				System.Data.DataRowView myDRV;			
				myDRV=(System.Data.DataRowView)e.Item.DataItem; 
				System.Web.UI.WebControls.DropDownList EditdropDropDownList;
				// In edit mode, item 0 of each drop-down is selected for a True value and item 1
				// for anything else.
				if(e.Item.ItemType==ListItemType.EditItem)
				{
					EditdropDropDownList=(System.Web.UI.WebControls.DropDownList)e.Item.FindControl("DropDownList1");
					if(myDRV["visible"].ToString()=="True")
						EditdropDropDownList.Items[0].Selected=true;
					else 
						EditdropDropDownList.Items[1].Selected=true;

					EditdropDropDownList=(System.Web.UI.WebControls.DropDownList)e.Item.FindControl("DropDownList2");
					if(myDRV["showthevalue"].ToString()=="True")
						EditdropDropDownList.Items[0].Selected=true;
					else 
						EditdropDropDownList.Items[1].Selected=true;
				}
				else
				{
					System.Web.UI.WebControls.Label visibleLabel=(System.Web.UI.WebControls.Label)e.Item.FindControl("Label8");
					if(myDRV["showthevalue"].ToString()=="True")
						visibleLabel.Text="是";
					else 
						visibleLabel.Text="否";
	
					// Label6 shows the opposite of the visible column: True displays 否 and any
					// other value displays 是. Label8 follows showthevalue directly.
					visibleLabel=(System.Web.UI.WebControls.Label)e.Item.FindControl("Label6");
					if(myDRV["visible"].ToString()=="True")
						visibleLabel.Text="否";
					else 
						visibleLabel.Text="是";
				}				
			}
		}
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button updatefield;
		protected System.Web.UI.WebControls.DropDownList oldfiledlist;
		protected System.Web.UI.WebControls.Label Label3;
		protected lanvoza.NET.hishopadministrator.ascx.fieldadd Fieldadd1;
		protected System.Web.UI.WebControls.RadioButtonList field_neworold;
		protected System.Web.UI.WebControls.Button updatefieldtype;

		/// <summary>
		/// Saves this category's fields as a named template through cfield2Templast. fugaiItemlast
		/// is passed as its overwrite flag, and any exception message is shown in Label2.
		/// </summary>
		private void CreatFieldTemplast_Click(object sender, System.EventArgs e)
		{
			Label2.Visible=true;
			string templastname=TemplastName.Text.Trim();
			string templastgoodstypename=TemplastGoodstype.Text.Trim();
			// hishopcheck_isright screens the name for the characters listed in the message, since
			// the name is used for the template.
			if(templastname=="" || ! lanvoza.NET.check.hishopcheck.hishopcheck_isright(templastname))
			{
				Label2.Text="模板名不能为空并且不能包含有 /\\*<>|? 等特殊字符";
				return;
			}
			if(templastgoodstypename=="")
			{
				Label2.Text="模板适用分类不能为空!";
				return;
			}
			lanvoza.NET.tables.ctables tb=new lanvoza.NET.tables.ctables();
			try
			{
				tb.cfield2Templast("Fieldtemplate",templastname,Fieldadd1.lanvoza_set_tableid,fugaiItemlast.Checked,templastgoodstypename,Templastauthor.Text.Trim());
				Label2.Text="创建扩展属性模板成功!";
			}
			catch(Exception e2)
			{
				Label2.Text=e2.Message;
			}
		}

		/// <summary>
		/// Only binds the grid again, for example so it shows a field just added through Fieldadd1.
		/// </summary>
		private void updatefield_Click(object sender, System.EventArgs e)
		{
			Databind();
		}

		/// <summary>
		/// Fills oldfiledlist for the chosen mode: "1" copies fields, "2" uses another category's
		/// fields, and "3" loads a template. Only categories with ext=0 other than this one are
		/// listed; for a subcategory, the list is limited to siblings under the same parent.
		/// </summary>
		private void field_neworold_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oldfiledlist.Visible=true;
			updatefieldtype.Enabled=true;
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
			System.Data.DataSet goodstypeDataSet;

			if(field_neworold.SelectedValue=="1")
			{
				oldfiledlist.DataTextField="goodstype";
				oldfiledlist.DataValueField="id";
				if(this.classtype==0)
					goodstypeDataSet=fanction.fanctiondataset("select id,goodstype from lanvoza_type where ext=0 and id<>"+goodstypeid);
				else
					goodstypeDataSet=fanction.fanctiondataset("select id,goodstype2 as goodstype from lanvoza_type2 where ext=0 and id<>"+goodstypeid+" and goodstypeid="+fanction.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+goodstypeid));

				oldfiledlist.DataSource=goodstypeDataSet;
				oldfiledlist.DataBind();
				if(this.classtype==1)
				{
					string parent=fanction.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+goodstypeid);
					string parentname=fanction.fantionGetvalue("select goodstype from lanvoza_type where id="+parent);
					ListItem parentitem=new ListItem(parentname,parent);
					// For a subcategory the parent goes in at index 0 and the prompt is inserted
					// above it. The parent ends up at index 1, so an index above 1 means a
					// sibling.
					oldfiledlist.Items.Insert(0,parentitem);
				}
				oldfiledlist.Items.Insert(0,"请选择要与之相同扩展属性的分类");
			}
			else if(field_neworold.SelectedValue=="2")
			{
				int exist=0;
				if(this.classtype==0)
					exist=fanction.fantionCompareEepeat("Select id from lanvoza_type where ext="+goodstypeid);
				else
					exist=fanction.fantionCompareEepeat("Select id from lanvoza_type2 where ext="+goodstypeid);
				// A count of 1 means another category already points its ext at this one, so
				// sharing in that direction is refused and the button is disabled.
				if(exist==1)
				{
					Label3.Text="有其它的分类在使用当前分类的扩展属性!此操作无法进行!";
					updatefieldtype.Enabled=false;
				}
				else
				{
					oldfiledlist.DataTextField="goodstype";
					oldfiledlist.DataValueField="id";
					if(this.classtype==0)
						goodstypeDataSet=fanction.fanctiondataset("select id,goodstype from lanvoza_type where ext=0 and id<>"+goodstypeid);					
					else
						goodstypeDataSet=fanction.fanctiondataset("select id,goodstype2 as goodstype from lanvoza_type2 where ext=0 and id<>"+goodstypeid+" and goodstypeid="+fanction.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+goodstypeid));

					oldfiledlist.DataSource=goodstypeDataSet;
					oldfiledlist.DataBind();
					oldfiledlist.Items.Insert(0,"请选择要使用的扩展属性的分类");
				}
			}
			else if(field_neworold.SelectedValue=="3")
			{				
				// Template items carry the file path from the url column as their value.
				// updatefieldtype_Click checks that path on disk.
				oldfiledlist.DataTextField="dirname";
				oldfiledlist.DataValueField="url";

				lanvoza.NET.tables.ctables tb=new lanvoza.NET.tables.ctables();
				oldfiledlist.DataSource=tb.lanvoza_GetFieldTemplastDirlist();
				oldfiledlist.DataBind();
				oldfiledlist.Items.Insert(0,"请选择要使用的模板");
			}

		}

		private void updatefieldtype_Click(object sender, System.EventArgs e)
		{
			string result="err";
			lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
			lanvoza.NET.tables.ctables tb=new lanvoza.NET.tables.ctables();
			// Marks every existing field of this category with goodstypetemp '0', so the rows that
			// existed before can be found and removed once the new set is in place.
			fanction.fanctiondatabase("update lanvoza_goodstable set goodstypetemp='0' where goodstypeid="+goodstypeid+" and classtype="+classtype);

			int nofugai=0;
			if(field_neworold.SelectedValue=="1")
			{
				// Index 0 is the prompt item. result then stays "err", so the final branch clears
				// the mark again.
				if(this.oldfiledlist.SelectedIndex==0)
				{
					Label3.Visible=true;
					Label3.Text="请选择要与之相同扩展属性的主分类";
				}
				else
				{
					// Example: for a subcategory whose list reads prompt, parent, sibling,
					// choosing the sibling at index 2 sends nofugai=1 to cfield_copy; choosing the
					// parent sends 0.
					if(this.classtype==1 && this.oldfiledlist.SelectedIndex>1)
						nofugai=1;

					result=tb.cfield_copy(this.oldfiledlist.SelectedValue,nofugai,this.goodstypeid,this.classtype);
					if(result!="ok")
					{
						Label3.Visible=true;
						Label3.Text="在拷贝扩展属性时出现以下错误:"+result;
					}
				}
			}
			else if(field_neworold.SelectedValue=="2")
			{
				if(this.oldfiledlist.SelectedIndex==0)
				{
					Label3.Visible=true;
					Label3.Text="请选择要使用的扩展属性的主分类";
				}
				else
				{
					// classtype is passed both as this category's class type and as the source's
					// class type, because only categories of the same level are listed.
					result=tb.cfield_use(this.goodstypeid,this.classtype,this.oldfiledlist.SelectedValue,this.classtype);
					if(result!="ok")
					{
						Label3.Visible=true;
						Label3.Text="在使用其它分类的扩展属性时出现以下错误:"+result;
					}
				}				
			}
			else if(field_neworold.SelectedValue=="3")
			{
				if(this.oldfiledlist.SelectedIndex==0)
				{
					Label3.Visible=true;
					Label3.Text="请选择要使用的模板";
				}
				else
				{
					if(System.IO.File.Exists(this.oldfiledlist.SelectedValue))
					{						
						result=tb.cfieldFromTemplast(this.oldfiledlist.SelectedValue,this.goodstypeid,this.classtype);
					}
					else
					{
						Label3.Visible=true;
						Label3.Text="没有找到这个模板文件,可能不存在或己删除";
					}

				}				
			}

			
			
			// On success each row still marked '0' is deleted through dfield. A script that
			// reloads viewfield.aspx is written, and Response.End stops the page there.
			if(result=="ok")
			{
				System.Data.SqlClient.SqlDataReader dr=fanction.fanctiondatareader("select id,classtype from lanvoza_goodstable where goodstypetemp='0' and classtype="+classtype+" and goodstypeid="+goodstypeid);
				while(dr.Read())
				{
					tb.dfield(dr[0].ToString(),dr.GetInt32(1));
				}
				dr.Close();
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("操作成功!","viewfield.aspx?goodstypeid="+goodstypeid+"&classtype="+classtype));
				Response.End();

			}
			else
			{
				// On failure the mark is set back to null, so the old fields stay as they were.
				fanction.fanctiondatabase("update lanvoza_goodstable set goodstypetemp=null where goodstypeid="+goodstypeid+" and classtype="+classtype);
			}
		}




	}
}
