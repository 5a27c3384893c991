/*
 * Runs a multi-panel wizard for creating a product main category. Panel1 is shown first, or Panel2
 * when an addclasstype query value is present. Button1_Click creates the category and records its
 * id. next3_Click then attaches extension attributes by copying them, sharing them, loading a
 * template, or leaving them to be entered through Fieldadd1. The Panel4 handlers add subcategories
 * one at a time or as a comma-separated batch. The new category's id is kept in the goodstypeid
 * label, which survives postbacks, and the later grid queries and Fieldadd1 depend on it being set
 * first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	public class addclass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.TextBox goodstypename;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Label typename;
		protected System.Web.UI.WebControls.Button next2;
		protected System.Web.UI.WebControls.Button next3;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.Button addallclass2;
		protected System.Web.UI.WebControls.TextBox goodsalltype2name;
		protected System.Web.UI.WebControls.Button addtype2;
		protected System.Web.UI.WebControls.TextBox goodstype2name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button next4;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.DropDownList goodstype2;
		protected System.Web.UI.WebControls.Button addtype3;
		protected System.Web.UI.WebControls.TextBox goodstype3name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.TextBox goodsalltype3name;
		protected System.Web.UI.WebControls.Button addalltype3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button end;
		protected System.Web.UI.WebControls.DataGrid DataGrid3;
		protected System.Web.UI.WebControls.Panel Panel6;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.CheckBox alltype3;
		protected System.Web.UI.WebControls.RadioButtonList field_neworold;
		protected System.Web.UI.WebControls.DropDownList oldfiledlist;
		protected System.Web.UI.WebControls.Panel Panel2;
		/// <summary>
		/// Holds the main category id set in Button1_Click. Because a Label keeps its text in view
		/// state, Page_Load can hand the id to Fieldadd1 on each postback.
		/// </summary>
		protected System.Web.UI.WebControls.Label goodstypeid;
		protected System.Web.UI.WebControls.Label tablename;
		protected System.Web.UI.WebControls.Button updatefield;
		protected lanvoza.NET.hishopadministrator.ascx.fieldadd Fieldadd1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so Fieldadd1 keeps targeting the category
			// created earlier in the wizard. Before that the label is empty and nothing is passed.
			if (goodstypeid.Text !="" )
				this.Fieldadd1.lanvoza_set_tableid=goodstypeid.Text;
			if (!this.Page.IsPostBack )
			{ 
				lanvoza.NET.check.hishopcheck check=new lanvoza.NET.check.hishopcheck();
				// Sessions that fail this check are sent to the login page, and Response.Redirect
				// ends the request, so the rest of this setup does not run.
				if (!check.hishoppass_verifyMAC()) Response.Redirect("administratorlogin.aspx");	
				shopfanction myhishopfanction=new shopfanction();		
				// When this check on lanvoza_type returns 0, the options offered are a new
				// attribute set ("0") and a template ("3"), with the template preselected. Any
				// other result instead fills the list with main categories whose ext is 0.
				if (myhishopfanction.fantionCompareEepeat("select * from lanvoza_type")==0)
				{
					ListItem newbox=new ListItem("创建一个新的扩展属性","0");
					this.field_neworold.Items.Add(newbox);
					ListItem oldbox=new ListItem("使用扩展属性模板创建扩展属性","3");
					this.field_neworold.Items.Add(oldbox);
					field_neworold.Items.FindByValue("3").Selected =true;
					// The handler is called directly because selecting an item in code raises no
					// change event, and it fills oldfiledlist with the template list.
					this.field_neworold_SelectedIndexChanged(field_neworold,System.EventArgs.Empty);
				}
				else
				{
					this.DataGrid1.Visible=false;
					this.Fieldadd1.Visible=false;
					this.oldfiledlist.Visible=true;
					oldfiledlist.DataTextField="goodstype";	//分类中文
                    oldfiledlist.DataValueField="id";			//ID
					DataSet remenclass=myhishopfanction.fanctiondataset("select id,goodstype from lanvoza_type where ext=0");
					oldfiledlist.DataSource=remenclass;
					this.oldfiledlist.DataBind();
					// The prompt at index 0 is what next3_Click tests with SelectedIndex==0 to
					// detect that nothing was chosen.
					this.oldfiledlist.Items.Insert(0,"请选择要使用的扩展属性的主分类");
				}
				// The option to share another main category's attributes ("2") is added in both
				// branches, so in the else branch it is the only item.
				ListItem oldbox1=new ListItem("使用其它主分类的扩展属性","2");
				this.field_neworold.Items.Add(oldbox1);
				// In the first branch "3" is already selected at index 1, so nothing changes. In
				// the else branch nothing is selected (index -1), so "2" becomes selected.
				if (field_neworold.SelectedIndex <=0)
					this.field_neworold.Items[0].Selected =true;
				next4.Text="完成分类向导";
				// An addclasstype query value starts the wizard on Panel2 instead of Panel1. In
				// either case Panels 3 to 6 start hidden.
				if ( Request.QueryString["addclasstype"]!=null)
				{
					this.Panel1.Visible =false;
					this.Panel3.Visible =false;
					this.Panel4.Visible =false;
					this.Panel5.Visible =false;
					this.Panel6.Visible =false;
				}
				else
				{
					this.Panel2.Visible =false;
					this.Panel3.Visible =false;
					this.Panel4.Visible =false;
					this.Panel5.Visible =false;
					this.Panel6.Visible =false;
				}
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load and the click handlers before base.OnInit runs,
		/// so the wiring is in place before those events fire.
		/// </summary>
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
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.next2.Click += new System.EventHandler(this.Button1_Click);
			this.field_neworold.SelectedIndexChanged += new System.EventHandler(this.field_neworold_SelectedIndexChanged);
			this.DataGrid1.DeleteCommand +=new DataGridCommandEventHandler(this.DatatGrid1_del);
			this.updatefield.Click += new System.EventHandler(this.updatefield_Click);
			this.next3.Click += new System.EventHandler(this.next3_Click);
			this.DataGrid2.DeleteCommand +=new DataGridCommandEventHandler(this.DataGrid2_del);
			this.addtype2.Click += new System.EventHandler(this.addtype2_Click);
            
			this.addallclass2.Click += new System.EventHandler(this.addallclass2_Click);
			this.next4.Click += new System.EventHandler(this.next4_Click);
			this.DataGrid3.DeleteCommand +=new DataGridCommandEventHandler(this.DataGrid4_del);
			this.DataGrid3.ItemDataBound +=new DataGridItemEventHandler(this.DataGrid3_ItemBind);
			this.alltype3.CheckedChanged +=new EventHandler(this.alltype3_CheckedChanged);
			this.addtype3.Click += new System.EventHandler(this.addtype3_Click);
			this.addalltype3.Click += new System.EventHandler(this.addalltype3_Click);
			this.end.Click += new System.EventHandler(this.end_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
        
		/// <summary>
		/// Switches from the first panel to Panel2, the same starting point that an addclasstype
		/// query value gives.
		/// </summary>
		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			this.Panel2.Visible=true;  
			this.Panel1.Visible=false;
		}

		/// <summary>
		/// Handles next2. It rejects a name already in lanvoza_type, creates the main category
		/// through ctables.ctable, reads back its id and moves to the extension attribute step on
		/// Panel3.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{			
			shopfanction myhishopfanction=new shopfanction();
			// Single quotes are doubled so the name stays inside the SQL string literal. Only a
			// return value of exactly 1 counts as a duplicate.
			int icount =myhishopfanction.fantionCompareEepeat("select * from lanvoza_type where goodstype='"+goodstypename.Text.Trim().Replace("'","''")+"'");
			if (icount==1)
			{
				Label1.Visible=true;
				Label1.Text=goodstypename.Text+" 类己经在数据库中存在。";
				return ;
			}
			
			string result;
			ctables mytables=new ctables();			
			result=mytables.ctable(goodstypename.Text.Trim());			
			// Any result other than "ok" is shown as error text, and the wizard stays on this
			// step.
			if (result!="ok")
			{
				Label1.Visible=true;
				Label1.Text="在创建主分类 "+ goodstypename.Text+" 时出现了如下错误：<br>";
				Label1.Text=Label1.Text+result;
				return ;
			}
            typename.Text=goodstypename.Text.Trim();
			tablename.Text=typename.Text;
			   // The id is looked up by name, which relies on the uniqueness check above. Storing
			   // it in the label and in Fieldadd1 ties the later steps to this category.
			   goodstypeid.Text=myhishopfanction.fantionGetvalue("select id from lanvoza_type where goodstype='"+typename.Text.Replace("'","''")+"'");
			this.Fieldadd1.lanvoza_set_tableid=goodstypeid.Text;
            this.Panel1.Visible=false;
			this.Panel2.Visible=false;
			this.Panel3.Visible=true;
		}

		/// <summary>
		/// Acts on the field_neworold choice. "1" copies attributes from the chosen category, "2"
		/// shares them, "3" builds them from a template file, and any other value just advances.
		/// Each of the first three moves to Panel4 only on success and otherwise leaves a message
		/// in Label2.
		/// </summary>
		private void next3_Click(object sender, System.EventArgs e)
		{
			
			if (this.field_neworold.SelectedValue=="1")
			{
				if (oldfiledlist.SelectedIndex==0)
				{
					Label2.Visible=true;
					Label2.Text="请选择要与之相同扩展属性的主分类";
					return ;
				}
				
				ctables mytables=new ctables();
				// Uses the selected category id as the source and the new category id as the
				// target. A result other than "ok" keeps the wizard on Panel3.
				string result=mytables.cfield_copy(oldfiledlist.SelectedValue,0,goodstypeid.Text,0);
				if (result!="ok")
				{
					Label2.Visible=true;
					Label2.Text="在拷贝扩展属性时出现以下错误:"+result;
					return;
				}	
				this.Panel3.Visible =false;
				this.Panel4.Visible =true;				
			}
			else if (this.field_neworold.SelectedValue=="2")
			{
				if (oldfiledlist.SelectedIndex==0)
				{
					Label2.Visible=true;
					Label2.Text="请选择要使用的扩展属性的主分类";
					return ;
				}

				ctables mytables=new ctables();
				// The argument order is the reverse of cfield_copy: the new category comes first
				// and the chosen one second.
				string result=mytables.cfield_use(goodstypeid.Text,0,oldfiledlist.SelectedValue,0);
				if (result!="ok")
				{
					Label2.Visible=true;
					Label2.Text="在使用其它主分类的扩展属性时出现以下错误:"+result;
					return;
				}				
				this.Panel3.Visible =false;
				this.Panel4.Visible =true;
			}
			else if (this.field_neworold.SelectedValue=="3")
			{
				if (oldfiledlist.SelectedIndex==0)
				{
					Label2.Visible=true;
					Label2.Text="请选择要使用的模板";
					return;
				}    
				//开始创建扩展
				ctables mytables=new ctables();
				// For templates, the list value is the url column from
				// lanvoza_GetFieldTemplastDirlist, and it is checked here as a file path. The step
				// advances as soon as the file exists.
				if (File.Exists(oldfiledlist.SelectedValue))
				{
					mytables.cfieldFromTemplast(oldfiledlist.SelectedValue,this.goodstypeid.Text,0);
					this.Panel3.Visible =false;
					this.Panel4.Visible =true;
				}
				else
				{
				    Label2.Visible=true;
                    Label2.Text ="没有找到这个模板文件,可能不存在或己删除";
				}
			}
			else
			{
				this.Panel3.Visible =false;
				this.Panel4.Visible =true;
			}
		}

		/// <summary>
		/// Adds one subcategory under the current main category, refusing an empty name or one
		/// already present for that goodstypeid. It then rebinds DataGrid2 with all of that
		/// category's subcategories.
		/// </summary>
		private void addtype2_Click(object sender, System.EventArgs e)
		{
			if (this.goodstype2name.Text  =="")
			{
				Label3.Visible =true;
				Label3.Text="添加时子分类名不能为空!";
				return;
			}
			ctables mytables=new ctables();            
			shopfanction myhishopfanction=new shopfanction();
			// The duplicate check is limited to this main category, so the same subcategory name
			// may exist under another one.
			int icount = myhishopfanction.fantionCompareEepeat("select * from lanvoza_type2 where goodstypeid="+goodstypeid.Text+" and goodstype2='"+goodstype2name.Text.Replace("'","''")+"'");
			if (icount==1)
			{
				Label3.Visible=true;
				Label3.Text="子分类 "+goodstype2name.Text +" 己经在数据库中存在";
				return;
			}			
			string result=mytables.ctype2(goodstypeid.Text,goodstype2name.Text);
			if (result!="ok")
			{
				Label3.Visible=true;
				Label3.Text="在添加子分类 " +goodstype2name.Text +"时出现了以下错误：<br>"+result;
				return;
			}
			Label3.Visible =true;
			Label3.Text="添加子分类" +goodstype2name.Text +"成功!";
			this.DataGrid2.Visible =true;
			System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_type2 where goodstypeid="+goodstypeid.Text);
			 this.DataGrid2.DataSource=dr;
			this.DataGrid2.DataBind();

			// The reader is closed once DataBind has read all its rows.
			dr.Close();
		}

		/// <summary>
		/// Creates several subcategories from one comma-separated entry in two passes. The first
		/// pass collects every name already present, and only if there are none does the second
		/// create them all. For "a,b,c" where b exists, the message names "b," and nothing is
		/// added.
		/// </summary>
		private void addallclass2_Click(object sender, System.EventArgs e)
		{
			//批量添加子类
			ctables mytables=new ctables();            
			shopfanction myhishopfanction=new shopfanction();
			int icount;
			string[] s_goodstype2name;
			string result;
			string errorinfo="";
			string havedexistinfo ="";
			string goodstype2name = this.goodsalltype2name.Text.ToString();
			// Names are not trimmed, so "a, b" yields " b" with a leading space. An empty box
			// yields a single empty name.
			s_goodstype2name=goodstype2name.Split(',');
			for (int i=0;i<s_goodstype2name.Length;i++)
			{
				icount =myhishopfanction.fantionCompareEepeat("select * from lanvoza_type2 where goodstypeid="+goodstypeid.Text+" and goodstype2='"+s_goodstype2name[i].Replace("'","''")+"'");
				if (icount==1)
				{
					havedexistinfo =havedexistinfo+s_goodstype2name[i] +",";
				}					
			}
			if (havedexistinfo =="")
			{
				for (int i=0;i<s_goodstype2name.Length;i++)
				{						
					result=mytables.ctype2(goodstypeid.Text,s_goodstype2name[i]);
					if (result !="ok")
					{
						// Each failure overwrites errorinfo, so only the last error is shown.
						// Names created before a failure remain in the database.
						errorinfo=result;
					}
				}
				if (errorinfo!="")
				{
					Label3.Visible =true;
					Label3.Text="批量添加时出现了以下错误：<br>"+errorinfo;
					return;
				}
				Label3.Visible =true;
				Label3.Text="批量添加子分类成功！";
				this.DataGrid2.Visible =true;
				System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_type2 where goodstypeid="+goodstypeid.Text);
				this.DataGrid2.DataSource=dr;
				this.DataGrid2.DataBind();
				dr.Close();
			}
			else
			{
				Label3.Visible =true;
				Label3.Text="在批量添加的子分类名中 "+havedexistinfo +"等几项在数据库中己经存在";
				return;
			}			
		}

		/// <summary>
		/// Ends the subcategory step by hiding Panel4 and showing the closing Panel6.
		/// </summary>
		private void next4_Click(object sender, System.EventArgs e)
		{
				this.Panel4.Visible =false;
				this.Panel5.Visible =false;
				this.Panel6.Visible =true;
		}
		private void addtype3_Click(object sender, System.EventArgs e)
		{
		}

		private void addalltype3_Click(object sender, System.EventArgs e)
		{
		}

		private void end_Click(object sender, System.EventArgs e)
		{
			this.Panel5.Visible =false;
			this.Panel6.Visible =true;
		}

		/// <summary>
		/// Deletes an extension attribute using the id in column 5 of the clicked row, then rebinds
		/// DataGrid1 from lanvoza_goodstable. On failure, column 1 supplies the name for the
		/// message.
		/// </summary>
		private void DatatGrid1_del(object source,DataGridCommandEventArgs e) 
		{
			string result;
			ctables mytables =new ctables();
			result=mytables.dfield(e.Item.Cells[5].Text.Trim(),0);
			if (result=="ok")
			{
				shopfanction myhishopfanction=new shopfanction();
				Label2.Visible=false;
				System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_goodstable where goodstypeid ="+goodstypeid.Text);
				this.DataGrid1.DataSource=dr;
				this.DataGrid1.DataBind();
				dr.Close();
			}		
			else
			{
				Label2.Visible=true;
				Label2.Text="在删除扩展属性:"+e.Item.Cells[1].Text+"时出现以下错误："+ result;
			}
		}

		/// <summary>
		/// Follows the same pattern for subcategories: column 2 holds the id passed to dtype2, and
		/// column 0 holds the name shown if it fails.
		/// </summary>
		private void DataGrid2_del(object source,DataGridCommandEventArgs e) 
		{
			string result;
			ctables mytables =new ctables();
			result=mytables.dtype2(e.Item.Cells[2].Text.Trim());
			if (result=="ok")
			{
				shopfanction myhishopfanction=new shopfanction();
				Label3.Visible=false;
				System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_type2 where goodstypeid="+goodstypeid.Text);
				this.DataGrid2.DataSource=dr;
				this.DataGrid2.DataBind();
				dr.Close();
			}		
			else
			{
				Label3.Visible=true;
				Label3.Text="在删除子分类:"+e.Item.Cells[0].Text+"时出现以下错误："+ result;
			}
		}

		/// <summary>
		/// Handles deletes in DataGrid3: column 3 holds the id passed to dtype3. The rebinding
		/// query orders rows by goodstype2id, so they stay grouped by subcategory.
		/// </summary>
		private void DataGrid4_del(object source,DataGridCommandEventArgs e) 
		{
			string result;
			ctables mytables =new ctables();
			result=mytables.dtype3(e.Item.Cells[3].Text.Trim());
			if (result=="ok")
			{
				shopfanction myhishopfanction=new shopfanction();
				Label4.Visible=false;
                System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_type3 where goodstypeid="+goodstypeid.Text+" order by goodstype2id");
				this.DataGrid3.DataSource=dr;
				this.DataGrid3.DataBind();
				dr.Close();
			}		
			else
			{
				Label4.Visible=true;
				Label4.Text="在删除次子分类:"+e.Item.Cells[1].Text+"时出现以下错误："+ result;
			}
		}

		/// <summary>
		/// Replaces the subcategory id in column 1 with its display name as each data row binds.
		/// Header and footer rows fail the item type test and are left alone.
		/// </summary>
		private void DataGrid3_ItemBind(Object sender, DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)|(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				ctables mytables=new ctables();
                hishopclasstype mydoclass = new hishopclasstype();
				string id_goodstype2 =e.Item.Cells[1].Text;
				string name_goodstype2;

				// An id of -1 stands for all subcategories and gets a fixed label instead of a
				// name lookup.
				if (id_goodstype2!="-1")
				{
					name_goodstype2=mydoclass.lanvoza_Getclasstype2name(id_goodstype2,"goodstype2");
				}
				else
				{
					name_goodstype2="所有子分类";
				}
				e.Item.Cells[1].Text=name_goodstype2;

			}
		}

		/// <summary>
		/// Keeps the goodstype2 dropdown enabled exactly when this box is unchecked.
		/// </summary>
		private void alltype3_CheckedChanged(object sender, EventArgs e)
		{
			if (alltype3.Checked)
				goodstype2.Enabled=false;
			else
				goodstype2.Enabled=true;
		}

		/// <summary>
		/// For "1", "2" and "3", refills oldfiledlist and hides the new-attribute editor (DataGrid1
		/// and Fieldadd1). Any other value hides the list and shows the editor instead.
		/// </summary>
		private void field_neworold_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (field_neworold.SelectedValue=="1")
			{
				this.DataGrid1.Visible=false;
				this.Fieldadd1.Visible=false;
				this.oldfiledlist.Visible=true;
				oldfiledlist.DataTextField="goodstype";	//分类中文
                oldfiledlist.DataValueField="id";			//ID

				shopfanction myhishopfanction=new shopfanction();
				// Leaves out the current category so it cannot be picked as its own source. The
				// query concatenates goodstypeid, so it expects the category to have been created
				// already.
				DataSet remenclass=myhishopfanction.fanctiondataset("select id,goodstype from lanvoza_type where ext=0 and id<>"+this.goodstypeid.Text  
					);
				oldfiledlist.DataSource=remenclass;
				this.oldfiledlist.DataBind();
				this.oldfiledlist.Items.Insert(0,"请选择要与之相同扩展属性的主分类");
			}
			else if (field_neworold.SelectedValue=="2")
			{
				this.DataGrid1.Visible=false;
				this.Fieldadd1.Visible=false;
				this.oldfiledlist.Visible=true;
				oldfiledlist.DataTextField="goodstype";	//分类中文
                oldfiledlist.DataValueField="id";			//ID

				shopfanction myhishopfanction=new shopfanction();
				DataSet remenclass=myhishopfanction.fanctiondataset("select id,goodstype from lanvoza_type where ext=0 and id<>"+this.goodstypeid.Text );
				oldfiledlist.DataSource=remenclass;
				this.oldfiledlist.DataBind();
				this.oldfiledlist.Items.Insert(0,"请选择要使用的扩展属性的主分类");					
			}
			else if (field_neworold.SelectedValue=="3")
			{
				this.DataGrid1.Visible=false;
				this.Fieldadd1.Visible=false;
				this.oldfiledlist.Visible=true;
				// Templates bind the dirname column as display text and url as the value, which
				// next3_Click later treats as a file path.
				oldfiledlist.DataTextField="dirname";	//目录中文
				oldfiledlist.DataValueField="url";			//URL

				ctables mytables=new ctables();
				oldfiledlist.DataSource=mytables.lanvoza_GetFieldTemplastDirlist();
				this.oldfiledlist.DataBind();
				this.oldfiledlist.Items.Insert(0,"请选择要使用的模板");					
			    
			}
			else
			{
				this.oldfiledlist.Visible=false;
				this.DataGrid1.Visible=true;
				this.Fieldadd1.Visible=true;
			}
		}

		/// <summary>
		/// Reloads DataGrid1 with the extension attribute rows stored in lanvoza_goodstable for the
		/// current category.
		/// </summary>
		private void updatefield_Click(object sender, System.EventArgs e)
		{
			shopfanction myhishopfanction=new shopfanction();
			System.Data.SqlClient.SqlDataReader dr=myhishopfanction.fanctiondatareader("select * from lanvoza_goodstable where goodstypeid ="+goodstypeid.Text);
			this.DataGrid1.Visible =true;
			this.DataGrid1.DataSource=dr;
			this.DataGrid1.DataBind();
			dr.Close();
		}
	}
}
