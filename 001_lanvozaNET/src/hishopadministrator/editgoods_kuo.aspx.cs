/*
 * Lets an administrator edit the extension attributes of one goods record, identified by the
 * goodsid query string. The first load checks that the record exists and stores its type ids in
 * labels. bindextfield uses those labels to find the attribute definitions and binds them to
 * DataGrid1. DataGrid1_ItemDataBound then builds an input for each definition, and Button1_Click
 * reads those inputs back. Plain values are written into a per-type table with one UPDATE, and
 * selection values go into lanvoza_goodsExpselect rows. addnewselectbutton_Command adds a new
 * option to a row's list and rebinds it; the labels keep their text across postbacks through view
 * state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using Microsoft.VisualBasic;
using lanvoza.NET.check;
using System.Data.SqlClient;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// editgoods_kuo 的摘要说明。
	/// </summary>
	public class editgoods_kuo : System.Web.UI.Page
	{
		/// <summary>
		/// Hidden on first load; shown with the database error text and the failing SQL when the
		/// final UPDATE in Button1_Click does not return "ok".
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		/// <summary>
		/// Holds the goodsid from the query string, so postback handlers can build their SQL from
		/// it.
		/// </summary>
		protected System.Web.UI.WebControls.Label Goodsid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Receives element 0 of lanvoza_GetExtField, the type id used to name the attribute table
		/// and to filter lanvoza_goodstable.
		/// </summary>
		protected System.Web.UI.WebControls.Label fieldgoodstypeid;
		/// <summary>
		/// Receives element 1 of lanvoza_GetExtField: "0" means the attribute table is named by the
		/// type id alone, and any other value adds the "type2_" prefix.
		/// </summary>
		protected System.Web.UI.WebControls.Label fieldclasstype;
		/// <summary>
		/// Holds the goods record's goodstype2id, which bindextfield passes to lanvoza_GetExtField
		/// together with Label4.
		/// </summary>
		protected System.Web.UI.WebControls.Label goodstype2id;
		protected System.Web.UI.WebControls.Button Button1;
	
	

		/// <summary>
		/// On a postback it only rebinds the grid. The dynamic controls and their Command handlers
		/// must exist again before the click events run, or FindControl in Button1_Click and
		/// addnewselectbutton_Command would return null.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.IsPostBack == true)
			{
				bindextfield();
				return;
			}
			// A missing or non-numeric goodsid hides the page and writes a message. Response.End
			// then aborts the request, so nothing below runs.
			if (Request.QueryString["goodsid"]==null || !hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"]))
			{
				this.Page.Visible=false;
				Response.Write("请从正确的路径访问本页");
				Response.End();
			}
			string goodsid=Request.QueryString["goodsid"];
			int okid;
			shopfanction myfanction=new shopfanction();
			ctables mytables=new ctables();

			// A result of 0 is treated as no matching goods record and ends the request the same
			// way.
			okid=myfanction.fantionCompareEepeat("select * from lanvoza_goods where goodsid='"+goodsid+"'");
			if (okid==0)
			{
				this.Page.Visible=false;
				Response.Write("请从正确的路径访问本页");
				Response.End();
			}

			// This type id is shown in Label4 and reused later by bindextfield and by the stored
			// procedure call in addnewselectbutton_Command.
			string goodstypeid2=myfanction.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid='"+goodsid+"'");
			Label1.Visible=false;
			Label2.Text=myfanction.fantionGetvalue("select goodsname from lanvoza_goods where goodsid='"+goodsid+"'");
			Label3.Text=myfanction.fantionGetvalue("select goodstype from lanvoza_type where id="+goodstypeid2);
			goodstype2id.Text=myfanction.fantionGetvalue("select goodstype2id from lanvoza_goods where goodsid='"+goodsid+"'");
			Label4.Text=goodstypeid2;
			Goodsid.Text=goodsid;
			// The labels must be filled before this call, because bindextfield reads Label4 and
			// goodstype2id.
			bindextfield();
		}
		/// <summary>
		/// Resolves the attribute table's type id and class type from the two labels and binds the
		/// attribute definitions to DataGrid1. Binding raises DataGrid1_ItemDataBound for each row,
		/// which builds that row's input controls.
		/// </summary>
		private void bindextfield()
		{
			shopfanction myfanction=new shopfanction();
			ctables mytables=new ctables();

			// Both halves are copied into labels so that later postbacks can rebuild the same
			// table name. For example, {"12","1"} gives the table "type2_12".
			string[] temp=mytables.lanvoza_GetExtField(Label4.Text,goodstype2id.Text);
			fieldclasstype.Text=temp[1];
			fieldgoodstypeid.Text=temp[0];
			int okid;
			// With no definition rows, a client script shows an alert and closes the window, and
			// Response.End stops the page.
			okid=myfanction.fantionCompareEepeat("select TOP 1 ID from lanvoza_goodstable where goodstypeid="+temp[0]+" and classtype="+temp[1]);
			if (okid==0)
			{
				this.Page.Visible=false;
				this.Response.Write("<script language='javascript'>");
				this.Response.Write("alert('您要修改的软件并没有扩展属性信息！');window.close();");
				this.Response.Write("</script>");
				this.Response.End();
			}
			// Keeps rows whose type is 0 with isuserselect 0, or whose type is 1 to 9, ordered by
			// id. The handlers read grid cells by position: cell 0 as the row id, 5 as the column
			// name, 6 as the control kind (0, 1 or 2) and 7 as the data type. The grid's column
			// layout must keep those positions.
			DataGrid1.DataSource=myfanction.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type,thedefault,isnull,isuserselect from lanvoza_goodstable where goodstypeid="+temp[0]+" and classtype="+temp[1]+" and ((type=0 and isuserselect=0) or (type>0 and type<10)) order by id");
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
			this.DataGrid1.ItemDataBound+=new DataGridItemEventHandler(DataGrid1_ItemDataBound);
			this.Button1.Click+=new EventHandler(Button1_Click);
			this.Load+=new EventHandler(Page_Load);
		}
		#endregion

		/// <summary>
		/// Saves every grid row into the attribute table and lanvoza_goodsExpselect, then closes
		/// the window with a success script. Plain text values are gathered into one UPDATE.
		/// Drop-down and check-box rows store a fixed marker in their column, and their real
		/// choices go into lanvoza_goodsExpselect.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			shopfanction myfanction=new shopfanction();
			ctables mytables=new ctables();

			string classtablename;//属性表
			// Same table-name rule as in DataGrid1_ItemDataBound; the two must stay in step.
			if (fieldclasstype.Text=="0")
			{
				classtablename=fieldgoodstypeid.Text;
			}
			else
			{
				classtablename="type2_"+fieldgoodstypeid.Text;
			}

			string sql;
			sql="update ["+classtablename+"] set ";
			string fieldname;
			string fieldtype;
			string fieldid;
			string goodstypeid=fieldgoodstypeid.Text;//扩展属性的类别ID
			string fieldvalue="";
			// Creates a bare row for this goods record if none exists, so the single UPDATE at the
			// end has a row to change.
			if (myfanction.fantionCompareEepeat("select goodsid from ["+classtablename+"] where goodsid="+Goodsid.Text)==0)
			{
				myfanction.fanctiondatabase("insert into ["+classtablename+"] (goodsid) values ("+Goodsid.Text+")");
			}
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{
				fieldname=DataGrid1.Items[i].Cells[5].Text.Trim();
				fieldtype=DataGrid1.Items[i].Cells[6].Text.Trim();
				fieldid=DataGrid1.Items[i].Cells[0].Text.Trim();
				if (fieldtype=="0")	//普通文本
				{
					// The text box was given the row id as its ID when the grid was bound, so that
					// id finds it again here.
					TextBox mybox=(TextBox)DataGrid1.Items[i].Cells[2].FindControl(fieldid);
					if (mybox.TextMode==TextBoxMode.MultiLine)
					{
						// Multi-line boxes come only from "text" columns and are converted through
						// hishopconver_txt2db. Single-line values only have their quotes doubled.
						fieldvalue="'"+hishopcheck.hishopconver_txt2db(mybox.Text.Trim())+"'";
					}
					else
					{
						fieldvalue="'"+mybox.Text.Trim().Replace("'","''")+"'";
						// An empty box for an int or float column is written as SQL null instead
						// of an empty string.
						if (mybox.Text.Trim()=="" && (DataGrid1.Items[i].Cells[7].Text=="int" || DataGrid1.Items[i].Cells[7].Text=="float"))
						{
							fieldvalue="null";
						}
					}
				}
				else if (fieldtype=="1")//网站下拉列表强制选择菜单
				{
					DropDownList myDLL=(DropDownList)DataGrid1.Items[i].Cells[2].FindControl(fieldid);
					TextBox mybox=(TextBox)DataGrid1.Items[i].Cells[2].FindControl(fieldid+"_other");

					// The column itself only stores this marker. The real choice is kept in
					// lanvoza_goodsExpselect.
					fieldvalue="'in_lanvoza_goodsexpselect'";

					// Earlier choices for this goods record and field are deleted first, so saving
					// again replaces them instead of adding duplicates.
					myfanction.fanctiondatabase("delete lanvoza_goodsExpselect where goodsid="+Goodsid.Text+" and goodstableid="+fieldid);

					// "-1" is the blank item appended last to the list. It stands for a free
					// value, so the text typed in the "_other" box is stored with
					// goodstableselectid -1.
					if (myDLL.SelectedValue=="-1")
					{
						myfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values ("+goodstypeid+","+Goodsid.Text+","+fieldid+",-1,'"+mybox.Text.Trim().Replace("'","''")+"',"+fieldclasstype.Text+")");
					}
					else
					{
						myfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values ("+goodstypeid+","+Goodsid.Text+","+fieldid+","+myDLL.SelectedValue+",'"+myDLL.SelectedItem.Text.Trim().Replace("'","''")+"',"+fieldclasstype.Text+")");
					}
				}
				else if (fieldtype=="2")	//用户选择框
				{
					fieldvalue="'in_lanvoza_goodsexpselect'";

					myfanction.fanctiondatabase("delete lanvoza_goodsExpselect where goodsid="+Goodsid.Text+" and goodstableid="+fieldid);

					// The flag is read from the database as a string, and "False" selects the
					// plain check-box list layout. Any other value uses the per-option check box
					// with a price box.
					if (myfanction.fantionGetvalue("select isuserselect from lanvoza_goodstable where id="+fieldid)=="False")
					{
						CheckBoxList mycheck=(CheckBoxList)DataGrid1.Items[i].Cells[2].FindControl(fieldid);
						TextBox mybox=(TextBox)DataGrid1.Items[i].Cells[2].FindControl(fieldid+"_other");
						for (int okbox=0;okbox<mycheck.Items.Count;okbox++)
						{
							if (mycheck.Items[okbox].Selected==true)
							{
								myfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values ("+goodstypeid+","+Goodsid.Text+",'"+fieldid+"',"+mycheck.Items[okbox].Value+",'"+mycheck.Items[okbox].Text.Trim().Replace("'","''")+"',"+fieldclasstype.Text+")");
							}
						}
						// A non-empty "_other" box adds one more row with goodstableselectid -1,
						// next to the ticked options.
						if (mybox.Text.Trim()!="")
						{
							myfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values ("+goodstypeid+","+Goodsid.Text+",'"+fieldid+"',-1,'"+mybox.Text.Trim().Replace("'","''")+"',"+fieldclasstype.Text+")");
						}
					}
					else
					{
						SqlDataReader okreader;
						// Walks the same options the grid built controls for, finding each check
						// box and price box by the option id in their IDs.
						okreader=myfanction.fanctiondatareader("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+fieldid);
						while (okreader.Read())
						{
							CheckBox okbox=(CheckBox)DataGrid1.Items[i].Cells[2].FindControl("goodstableselect_"+okreader[0].ToString());
							TextBox mybox=(TextBox)DataGrid1.Items[i].Cells[2].FindControl("mygoodsselectbox_"+okreader[0].ToString());
							decimal money;
							// An option is stored only when ticked and its price parses as a
							// decimal. Ticked options with an unparsable price are skipped.
							if (okbox.Checked==true && decimal.TryParse(mybox.Text.Trim(),out money))
							{
								myfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype,money) values ("+goodstypeid+","+Goodsid.Text+","+fieldid+","+okreader[0].ToString()+",'"+okreader[1].ToString().Replace("'","''")+"',"+fieldclasstype.Text+","+mybox.Text.Trim()+")");
							}
						}
						okreader.Close();
					}
				}
				// Assignments are joined with commas, and the last row adds the WHERE clause. For
				// example, rows "a" (text x) and "b" (empty int) give "update [12] set
				// a='x',b=null where goodsid=5".
				if (i==DataGrid1.Items.Count-1)
				{
					sql=sql+fieldname+"="+fieldvalue+" where goodsid="+Goodsid.Text;
				}
				else
				{
					sql=sql+fieldname+"="+fieldvalue+",";
				}
			}
			// fanctiondatabase returns "ok" on success. Any other text is shown with the SQL, and
			// the page stays open.
			string ok=myfanction.fanctiondatabase(sql);
			if (ok!="ok")
			{
				Label1.Visible=true;
				Label1.Text="在修改扩展属性到数据库中时出现以下错误："+ok+"<br>"+sql;
				return;
			}
			Response.Write(hishopcheck.lanvoza_JS_ISok_Close("修改扩展属性成功!"));
			Response.End();
		}

		/// <summary>
		/// Builds one row's input controls from its definition: data type, control kind and
		/// isuserselect. Control IDs are built from the row id and option ids, so that the click
		/// handlers can find them again with FindControl.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				ctables mytable=new ctables();
				string goodstypeid=fieldgoodstypeid.Text;
				string fieldclasstypeid=fieldclasstype.Text;
				string classtable;
				if (fieldclasstypeid=="0")
				{
					classtable=fieldgoodstypeid.Text;
				}
				else
				{
					classtable="type2_"+fieldgoodstypeid.Text;
				}

				// The row comes from the DataSet bound in bindextfield, so its columns are read by
				// name.
				DataRowView myrowview=(DataRowView)e.Item.DataItem;
				
				TextBox mybox=new TextBox();
				// The plain text box's ID is the row id. Types 1 and 2 rename it to "<id>_other",
				// freeing that ID for the drop-down or check-box list.
				mybox.ID=myrowview["id"].ToString();//设置ID名
				RegularExpressionValidator myreg=new RegularExpressionValidator();
				myreg.ID=myrowview["id"].ToString()+"_exp";
				myreg.Text="*";
				HyperLink myLink=new HyperLink();
				myLink.ID=myrowview["id"].ToString()+"_editmore";
				// The edit link passes this page's own query string as returnurl, so the editor
				// can come back to the same goods record.
				myLink.NavigateUrl="viewfield_edit.aspx?id="+myrowview["id"].ToString()+"&returnurl=editgoods_kuo.aspx"+Request.Url.Query;
				myLink.Text="[编辑此属性...]";

				Literal myliteral1=new Literal();
				myliteral1.ID="display_addnewselectbox_1+"+myrowview["id"].ToString();
				// Hidden block that wraps the "add new option" box and button. The links below
				// show or hide it on the client by its id.
				myliteral1.Text="<div id='display_1_"+myrowview["id"].ToString()+"' style=\"DISPLAY: none\">";

				Literal myliteral2=new Literal();
				myliteral2.ID="display_addnewselectbox_2+"+myrowview["id"].ToString();
				myliteral2.Text="</div>";

				Literal myliteralLink_open=new Literal();
				myliteralLink_open.ID="display_addnewselectbox_link_open"+myrowview["id"].ToString();
				myliteralLink_open.Text=@"
						<a href='#:null' onclick=""display_1_"+myrowview["id"].ToString()+@".style.display='';display_link_1_close_"+myrowview["id"].ToString()+".style.display=''\">[添加新的选项值]</a>";
				
						
				Literal myliteralLink_close=new Literal();
				myliteralLink_close.ID="display_addnewselectbox_link_close"+myrowview["id"].ToString();
				myliteralLink_close.Text=@"
						<a href='#:null' id='display_link_1_close_"+myrowview["id"].ToString()+@"' onclick=""display_1_"+myrowview["id"].ToString()+@".style.display='none';display_link_1_close_"+myrowview["id"].ToString()+@".style.display='none'"" style=""DISPLAY: none"">[关闭]</a>";

						
				Literal myliteral_other_1=new Literal();
				myliteral_other_1.ID="display_other_1+"+myrowview["id"].ToString();
				myliteral_other_1.Text="<div id='display_other_"+myrowview["id"].ToString()+"' style=\"DISPLAY: none\">";

				Literal myliteral_other_2=new Literal();
				myliteral_other_2.ID="display_other_2+"+myrowview["id"].ToString();
				myliteral_other_2.Text="</div>";

						
				Literal myliteral_other_Link_open=new Literal();
				myliteral_other_Link_open.ID="display_other_link_open"+myrowview["id"].ToString();
				// THEJSOTHER and THEMYBOXID are placeholders that are replaced with real script
				// and client IDs once the controls are in the item.
				myliteral_other_Link_open.Text=@"
						<a href='#:null' onclick=""THEJSOTHER;display_other_"+myrowview["id"].ToString()+@".style.display='';display_other_link_close_"+myrowview["id"].ToString()+@".style.display='';"">[其它值]</a>";

				Literal myliteral_other_Link_close=new Literal();
				myliteral_other_Link_close.ID="display_other_link_close"+myrowview["id"].ToString();
				myliteral_other_Link_close.Text=@"
						<a href='#:null' id='display_other_link_close_"+myrowview["id"].ToString()+@"' onclick=""display_other_"+myrowview["id"].ToString()+@".style.display='none';display_other_link_close_"+myrowview["id"].ToString()+@".style.display='none';THEJSOTHER;document.all.THEMYBOXID.value='';"" style=""DISPLAY: none"">[取消并关闭]</a>";				
						
						
				shopfanction myfanction=new shopfanction();
				// Reads the currently stored value of this column for the goods record.
				// fantionGetvalue answers "err" on failure, which becomes an empty box.
				string backBoxValue=myfanction.fantionGetvalue("select "+myrowview["fieldname"].ToString()+" from ["+classtable+"] where goodsid="+Goodsid.Text+"");
				if (backBoxValue=="err")
				{
					backBoxValue="";
				}
				switch (myrowview["fieldtype"].ToString().Trim())
				{
					// Only varchar columns can be drop-downs (type 1) or check boxes (type 2). The
					// other data types always get a single text box.
					case "varchar":
						// RegularExpressionValidator must match the whole value, so any single
						// quote fails this pattern. Empty input is not checked by this validator.
						myreg.ValidationExpression="[^']{0,}";
						myreg.ErrorMessage="扩展属性 "+ myrowview["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
						mybox.MaxLength=int.Parse(myrowview["fieldsize"].ToString());
						if (myrowview["type"].ToString()=="0")
						{
							mybox.Text=backBoxValue;
							e.Item.Cells[2].Controls.Add(mybox);
							e.Item.Cells[2].Controls.Add(myLink);
						}
						else if (myrowview["type"].ToString()=="1")
						{
							DropDownList mydll=new DropDownList();
							mydll.ID=myrowview["id"].ToString();
							DataSet mydata=myfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
							mydll.DataTextField="thevalue";
							mydll.DataValueField="id";
							mydll.DataSource=mydata;
							mydll.DataBind();
							// The blank "-1" item is appended after binding, so it is always the
							// last entry, which the client script relies on.
							ListItem myli=new ListItem("","-1");
							mydll.Items.Add(myli);
							mybox.ID=myrowview["id"].ToString()+"_other";
							string[] dllselect=myfanction.fantionGetvalues("select goodstableselectid,thevalue from lanvoza_goodsExpselect where goodstableid="+myrowview["id"].ToString()+" and goodsid="+Goodsid.Text);
							// The stored choice is either "-1" with free text, or an option id.
							// With "-1" the "other" block and its close link start visible,
							// because their inline DISPLAY: none is removed.
							if (dllselect[0]=="-1")
							{
								mybox.Text=dllselect[1];
								mydll.Items.FindByValue("-1").Selected=true;
								myliteral_other_1.Text=myliteral_other_1.Text.Replace("DISPLAY: none","DISPLAY:");
								myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("DISPLAY: none","DISPLAY:");
							}
							else if (mydll.Items.FindByValue(dllselect[0])!=null)
							{
								mydll.Items.FindByValue(dllselect[0]).Selected=true;
							}
							// The button skips validation so a new option can be added while other
							// fields are invalid. CommandName carries the item index and
							// CommandArgument the new-option box's ID, which
							// addnewselectbutton_Command uses to find the row.
							TextBox myaddnewselectbox=new TextBox();
							myaddnewselectbox.ID=myrowview["id"].ToString()+"_newselectbox";
							Button myaddnewselectbutton=new Button();
							myaddnewselectbutton.CausesValidation=false;
							myaddnewselectbutton.ID=myrowview["id"].ToString()+"_newselectbutton";
							myaddnewselectbutton.Text="添加新的选项值";
							myaddnewselectbutton.CommandName=e.Item.ItemIndex.ToString();
							myaddnewselectbutton.CommandArgument=myaddnewselectbox.ID;
							myaddnewselectbutton.Command+=new CommandEventHandler(addnewselectbutton_Command);

							mybox.ID=myrowview["id"].ToString()+"_other";
							e.Item.Cells[2].Controls.Add(mydll);
							e.Item.Cells[2].Controls.Add(myliteral_other_Link_open);
							e.Item.Cells[2].Controls.Add(myliteral_other_Link_close);
							e.Item.Cells[2].Controls.Add(myliteral_other_1);
							e.Item.Cells[2].Controls.Add(mybox);
						
							// These replacements come after the controls are added, because
							// ClientID depends on the naming container. Opening saves the selected
							// index in nowindex and selects the last ("-1") item; closing restores
							// it and clears the box.
							myliteral_other_Link_open.Text=myliteral_other_Link_open.Text.Replace("THEJSOTHER",@"nowindex=document.all."+mydll.ClientID+@".selectedIndex;document.all."+mydll.ClientID+@".selectedIndex=document.all."+mydll.ClientID+".length-1");
							myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("THEMYBOXID",mybox.ClientID);
							myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("THEJSOTHER","document.all."+mydll.ClientID+".selectedIndex=nowindex");
						
							e.Item.Cells[2].Controls.Add(myliteral_other_2);
							e.Item.Cells[2].Controls.Add(myliteralLink_open);
							e.Item.Cells[2].Controls.Add(myliteralLink_close);
							e.Item.Cells[2].Controls.Add(myliteral1);
							e.Item.Cells[2].Controls.Add(myaddnewselectbox);
							e.Item.Cells[2].Controls.Add(myaddnewselectbutton);
							e.Item.Cells[2].Controls.Add(myliteral2);
							e.Item.Cells[2].Controls.Add(myLink);
						}
						
						else if (myrowview["type"].ToString()=="2")
						{
							// A "False" isuserselect gives a multi-select check-box list. Stored
							// "-1" rows fill the "other" box, and stored option ids tick matching
							// items.
							if (myrowview["isuserselect"].ToString()=="False")
							{
								CheckBoxList mycheck=new CheckBoxList();
								mycheck.ID=myrowview["id"].ToString();
								DataSet mydata=myfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
								mycheck.RepeatDirection=RepeatDirection.Horizontal;
								mycheck.RepeatColumns=4;
								mycheck.DataTextField="thevalue";
								mycheck.DataValueField="id";
								mycheck.DataSource=mydata;
								mycheck.DataBind();
							
								mybox.ID=myrowview["id"].ToString()+"_other";
								SqlDataReader okreader;
								okreader=myfanction.fanctiondatareader("select goodstableselectid,thevalue from lanvoza_goodsExpselect where goodstableid="+myrowview["id"].ToString()+" and goodsid="+Goodsid.Text);
								while (okreader.Read())
								{
									if (okreader[0].ToString()=="-1")
									{
										mybox.Text=okreader[1].ToString();

										myliteral_other_1.Text=myliteral_other_1.Text.Replace("DISPLAY: none","DISPLAY:");
										myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("DISPLAY: none","DISPLAY:");
									}
									else if (mycheck.Items.FindByValue(okreader[0].ToString())!=null)
									{
										mycheck.Items.FindByValue(okreader[0].ToString()).Selected=true;
									}
								}
								okreader.Close();

								TextBox myaddnewselectbox=new TextBox();
								myaddnewselectbox.ID=myrowview["id"].ToString()+"_newselectbox";

								Button myaddnewselectbutton=new Button();
								myaddnewselectbutton.ID=myrowview["id"].ToString()+"_newselectbutton";
								myaddnewselectbutton.CausesValidation=false;
								myaddnewselectbutton.Text="添加新的选项值";
								myaddnewselectbutton.CommandName=e.Item.ItemIndex.ToString();
								myaddnewselectbutton.CommandArgument=myaddnewselectbox.ID;
								myaddnewselectbutton.Command+=new CommandEventHandler(addnewselectbutton_Command);

								mybox.ID=myrowview["id"].ToString()+"_other";
								e.Item.Cells[2].Controls.Add(mycheck);
								e.Item.Cells[2].Controls.Add(myliteral_other_Link_open);
								// A check-box list has no selected index to save or restore, so
								// both script placeholders become empty.
								myliteral_other_Link_open.Text=myliteral_other_Link_open.Text.Replace("THEJSOTHER",@"");

								myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("THEJSOTHER",@"");
								e.Item.Cells[2].Controls.Add(myliteral_other_Link_close);

								e.Item.Cells[2].Controls.Add(myliteral_other_1);
								e.Item.Cells[2].Controls.Add(mybox);
						
								myliteral_other_Link_open.Text=myliteral_other_Link_open.Text.Replace("[其它值]","[更多值]");
								// The open link's label is swapped, and the close link no longer
								// clears the box, so the typed extra value survives closing the
								// block.
								myliteral_other_Link_close.Text=myliteral_other_Link_close.Text.Replace("document.all.THEMYBOXID.value='';","");
								
								e.Item.Cells[2].Controls.Add(myliteral_other_2);
								e.Item.Cells[2].Controls.Add(myliteralLink_open);
								e.Item.Cells[2].Controls.Add(myliteralLink_close);
								e.Item.Cells[2].Controls.Add(myliteral1);
								e.Item.Cells[2].Controls.Add(myaddnewselectbox);
								e.Item.Cells[2].Controls.Add(myaddnewselectbutton);
								e.Item.Cells[2].Controls.Add(myliteral2);
								e.Item.Cells[2].Controls.Add(myLink);
							}
							else
							{
								// Each option gets its own check box and price box. Their IDs
								// "goodstableselect_<optionid>" and "mygoodsselectbox_<optionid>"
								// are the ones Button1_Click looks up.
								SqlDataReader okreader=myfanction.fanctiondatareader("select id,thevalue,thedefault,defaultmoney from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
								while (okreader.Read())
								{
									CheckBox mychk=new CheckBox();
									mychk.ID="goodstableselect_"+okreader[0].ToString();
									mychk.Text=okreader[1].ToString();
									e.Item.Cells[2].Controls.Add(mychk);

									Literal myliteralmore=new Literal();
									myliteralmore.ID="myliteral_"+okreader[0].ToString();
									myliteralmore.Text=" <font class='zhushi'>增加费用:</font> ";
									
									e.Item.Cells[2].Controls.Add(myliteralmore);

									TextBox mymorebox=new TextBox();
									mymorebox.ID="mygoodsselectbox_"+okreader[0].ToString();
									mymorebox.Width=Unit.Pixel(50);
									// The price box starts at the option's default money with two
									// decimals. A stored row for this goods record replaces it and
									// ticks the box.
									mymorebox.Text=((decimal)okreader["defaultmoney"]).ToString("f2");
									e.Item.Cells[2].Controls.Add(mymorebox);

									object ok=myfanction.fantionGetvalue_object("select money from lanvoza_goodsExpselect where goodstableselectid="+okreader[0].ToString()+" and goodsid="+Goodsid.Text);
									if (ok!=null)
									{
										mychk.Checked=true;
										mymorebox.Text=((decimal)ok).ToString("f2");
									}

									RequiredFieldValidator myreq=new RequiredFieldValidator();
									myreq.ID="myrequired_"+okreader[0].ToString();
									myreq.ControlToValidate=mymorebox.ID;
									myreq.ErrorMessage="用户自选择扩展属性金额不能为空";
									myreq.Text="*";
									e.Item.Cells[2].Controls.Add(myreq);

									// Accepts any double between -10000000 and 10000000.
									RangeValidator myrangevalidator=new RangeValidator();
									myrangevalidator.ID="myrange_"+okreader[0].ToString();
									myrangevalidator.ControlToValidate=mymorebox.ID;
									myrangevalidator.Type=ValidationDataType.Double;
									myrangevalidator.MinimumValue="-10000000";
									myrangevalidator.MaximumValue="10000000";
									myrangevalidator.ErrorMessage="用户自选择属性金额必须为一个大于0的数字";
									myrangevalidator.Text="*";
									e.Item.Cells[2].Controls.Add(myrangevalidator);

									Literal myliteral=new Literal();
									
									myliteral.ID="myliteral2_"+okreader[0].ToString();
									myliteral.Text="<br>";
									e.Item.Cells[2].Controls.Add(myliteral);
								}
								okreader.Close();
								// The box is still added, though hidden, so the validator attached
								// after this branch has a control to point at.
								mybox.ID=myrowview["id"].ToString()+"_other";
								mybox.Visible=false;
								e.Item.Cells[2].Controls.Add(mybox);
							}
							e.Item.Cells[2].Controls.Add(myLink);
						}
						myreg.ControlToValidate=mybox.ID;
						e.Item.Cells[2].Controls.Add(myreg);
						break;
					case "int":
						// Allows up to nine digits, matching MaxLength, so the value fits an int.
						myreg.ValidationExpression="\\d{0,9}";
						myreg.ControlToValidate=mybox.ID;
						myreg.ErrorMessage="扩展属性 "+ myrowview["fieldnamechina"].ToString()+" 最多允许9位数字";
						mybox.MaxLength=9;
						mybox.Text=backBoxValue;
						e.Item.Cells[2].Controls.Add(mybox);
						e.Item.Cells[2].Controls.Add(myreg);
						e.Item.Cells[2].Controls.Add(myLink);
						break;
					case "float":
						// Accepts digits with an optional fraction, so 1234.56 passes and 1234.
						// does not.
						myreg.ValidationExpression="(\\d{1,}|\\d{1,}\\.\\d{1,})$";
						myreg.ControlToValidate=mybox.ID;
						myreg.ErrorMessage="扩展属性 "+ myrowview["fieldnamechina"].ToString()+" :请输入正确的浮点数字,如: 1234.56";
						mybox.MaxLength=9;
						mybox.Text=backBoxValue;
						e.Item.Cells[2].Controls.Add(mybox);
						e.Item.Cells[2].Controls.Add(myreg);
						e.Item.Cells[2].Controls.Add(myLink);
						break;
					case "datetime":
						// Expects a four-digit year, then one- or two-digit month and day,
						// separated by hyphens.
						myreg.ValidationExpression="\\d\\d\\d\\d-\\d{1,2}-\\d{1,2}";
						myreg.ControlToValidate=mybox.ID;
						myreg.ErrorMessage="扩展属性 "+ myrowview["fieldnamechina"].ToString()+" :请输入正确的日期格式,如: 2003-8-8";
						mybox.MaxLength=10;
						mybox.Text=backBoxValue;
						e.Item.Cells[2].Controls.Add(mybox);
						e.Item.Cells[2].Controls.Add(myreg);
						e.Item.Cells[2].Controls.Add(myLink);
						break;
					case "text":
						myreg.ValidationExpression="[^']{0,}";
						myreg.ErrorMessage="扩展属性 "+ myrowview["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
						mybox.Rows=5;
						mybox.Width=300;
						// The MultiLine mode is what makes Button1_Click save this box through
						// hishopconver_txt2db.
						mybox.TextMode=TextBoxMode.MultiLine;
						myreg.ControlToValidate=mybox.ID;
						mybox.Text=backBoxValue;
						e.Item.Cells[2].Controls.Add(mybox);
						e.Item.Cells[2].Controls.Add(myreg);
						e.Item.Cells[2].Controls.Add(myLink);
						break;
				}
			}
		}

		/// <summary>
		/// Adds a typed option to a row's option list and rebinds that row's list. Errors are
		/// reported with a startup script under the key "err", so each request shows at most one
		/// message.
		/// </summary>
		private void addnewselectbutton_Command(object sender, CommandEventArgs e) 
		{
			string fieldtypeid;
			string okgoodstypeid;
			// The item index from CommandName locates the row. Cell 6 gives the control kind and
			// cell 0 the field id.
			string fieldtablestatus=((TableRow)DataGrid1.Items[int.Parse(e.CommandName)]).Cells[6].Text.Trim();
			fieldtypeid=((TableRow)DataGrid1.Items[int.Parse(e.CommandName)]).Cells[0].Text;
			TextBox okbox=(TextBox)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(e.CommandArgument.ToString());
			okgoodstypeid=okbox.Text.Trim().Replace("'","''");
			if (okgoodstypeid=="")
			{
				this.Page.RegisterStartupScript("err",hishopcheck.lanvoza_JS_ISok("新的选项值不能为空!"));
				return;
			}
			shopfanction myfanction=new shopfanction();
			
			int okint;
			// A result of 1 is treated as an existing option with the same text, and the insert is
			// refused.
			okint=myfanction.fantionCompareEepeat("select id from lanvoza_goodstableSelect where goodstableid="+fieldtypeid+" and thevalue='"+okgoodstypeid+"'");
			if (okint==1)
			{
				this.Page.RegisterStartupScript("err",hishopcheck.lanvoza_JS_ISok("在数据库中己有同样的选项值存在,不能重复添加"));
				return;
			}
			string ok;
			// The insert and the identity query run as one batch, so a numeric result is the new
			// option's id. Any other text is an error message.
			ok=myfanction.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue) values ("+fieldtypeid+",'"+okgoodstypeid+"') select @@identity");
			if (!hishopcheck.hishopcheck_isnum(ok))
			{
				this.Page.RegisterStartupScript("err",hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+ok));
				return;
			}
			if (fieldtablestatus=="1")
			{
				// Stored free values with the same text become links to the new option id, so a
				// value typed as "other" turns into a real choice.
				ok=myfanction.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid="+ok+" where goodstableselectid=-1 and goodstableid="+fieldtypeid+" and thevalue='"+okgoodstypeid+"'");
				if (ok!="ok")
				{
					this.Page.RegisterStartupScript("err",hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+ok));
				}
				
				DropDownList firstac;
				firstac=(DropDownList)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(fieldtypeid);
				DataSet mydata=myfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+fieldtypeid);
				firstac.DataTextField="thevalue";
				firstac.DataValueField="id";
				firstac.DataSource=mydata;
				firstac.DataBind();
				// The blank "-1" item is appended again after rebinding, keeping it last for the
				// client script.
				ListItem myli=new ListItem("","-1");
				firstac.Items.Add(myli);
			}
			else if (fieldtablestatus=="2")
			{
				// For check-box rows, the stored procedure receives the option text, the new id,
				// the goods type id from Label4 and the field id.
				ok=myfanction.fanctiondatabase("Lanvoza_AddNewSelectValue '"+okgoodstypeid+"','"+ok+"','"+Label4.Text+"','"+fieldtypeid+"'");
				if (ok!="ok")
				{
					this.Page.RegisterStartupScript("err",hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+ok));
				}
				// Rebinds the row's check-box list so the new option shows at once.
				CheckBoxList mycheck=(CheckBoxList)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(fieldtypeid);
				DataSet mydata=myfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+fieldtypeid);
				mycheck.RepeatDirection=RepeatDirection.Horizontal;
				mycheck.RepeatColumns=4;
				mycheck.DataTextField="thevalue";
				mycheck.DataValueField="id";
				mycheck.DataSource=mydata;
				mycheck.DataBind();
			}
		}

		

	}
}
