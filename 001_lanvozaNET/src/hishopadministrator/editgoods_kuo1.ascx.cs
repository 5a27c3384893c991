/*
 * Lets an administrator edit the extended attributes of one product. On first load it checks the
 * goodsid query value and finds the product's type. It then binds one grid row per attribute
 * defined for that type, and DataGrid1_ItemDataBound builds a prefilled text box, drop-down or
 * check-box list for each row. On postback the grid is rebound from the type id kept in Label4,
 * which rebuilds the dynamic controls. Button1_Click then stores plain values with one UPDATE on
 * the table named by lanvoza_GetExtProID, and stores choice values as rows in
 * lanvoza_goodsExpselect. addnewselectbutton_Command adds a new option to a choice list and
 * refreshes that row's list.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		editgoods_kuo1 的摘要说明。
	/// </summary>
	public class editgoods_kuo1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Goodsid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;

		/// <summary>
		/// Picks the response after a successful save: 0 writes the script that closes the window,
		/// any other value writes the script that goes to viewgoods.aspx. The host sets it through
		/// setinputtype.
		/// </summary>
		private int inputtype=0;
		/// <summary>
		/// Only stored and returned by setstoneid; no other code in this class reads it.
		/// </summary>
		private string stoneid="0";

		private void Page_Load(object sender, System.EventArgs e)
		{

			// On postback the grid is rebound so that DataGrid1_ItemDataBound recreates the
			// dynamic controls under the same IDs, letting the click handlers find them with
			// FindControl. The query checks are skipped here because Label4 already carries the
			// type id.
			if (Page.IsPostBack)
			{
				lanvoza.NET.shop.shopfanction sf0=new lanvoza.NET.shop.shopfanction();
				lanvoza.NET.tables.ctables ct0=new lanvoza.NET.tables.ctables();

				DataGrid1.DataSource=sf0.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type from lanvoza_goodstable where goodstypeid="+ct0.lanvoza_GetExtProID(this.Label4.Text,"0")[0]+" order by id");
				DataGrid1.DataBind();
				return;
			}
			// Response.End stops the request, so none of the lookups below run without a goodsid.
			if (Request.QueryString ["goodsid"]==null)
			{
				Page.Visible=false;
				Response.Write("请从正确的路径访问本页");
				Response.End();
			}
			string goodsid=Request.QueryString ["goodsid"];
			int rs1,rs2;
			lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction();
			lanvoza.NET.tables.ctables ct=new lanvoza.NET.tables.ctables();
             
			//检查goodsid是否存在
			rs1=sf.fantionCompareEepeat("select * from lanvoza_goods where goodsid='"+sqlstr(goodsid)+"'");
			// A result of 0 from fantionCompareEepeat is treated as no matching product.
			if (rs1==0)
			{
				Page.Visible=false;
				Response.Write("请从正确的路径访问本页");
				Response.End();
			}
			//取得软件的类型
			string gtypeid=sf.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid='"+sqlstr(goodsid)+"'");
			//检查是否有扩展属性
			rs2=sf.fantionCompareEepeat("select TOP 1 ID from lanvoza_goodstable where goodstypeid="+ct.lanvoza_GetExtProID(gtypeid,"0")[0]);
			// No rows in lanvoza_goodstable for this type means there is nothing to edit, so an
			// alert script closes the window instead.
			if (rs2==0)
			{
				Page.Visible=false;
				Response.Write("<script language='javascript'>");
				Response.Write("alert('您要修改的软件并没有扩展属性信息！');window.close();");
				Response.Write("</script>");
				Response.End();
			}
			// Label1 stays hidden unless Button1_Click reports a save error.
			this.Label1.Visible=false;
			this.Label2.Text=sf.fantionGetvalue("select goodsname from lanvoza_goods where goodsid='"+sqlstr(goodsid)+"'");
			this.Label3.Text=sf.fantionGetvalue("select goodstype from lanvoza_type where id="+gtypeid);
			// Label4 and Goodsid carry the type id and product id into postbacks, Button1_Click
			// and the item-bound handler.
			this.Label4.Text=gtypeid;
			this.Goodsid.Text=goodsid;

			// The handlers read cell 0 as the attribute id, cell 5 as the column name and cell 6
			// as the input type, so the grid's columns must keep that layout.
			DataGrid1.DataSource=sf.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type from lanvoza_goodstable where goodstypeid="+ct.lanvoza_GetExtProID(gtypeid,"0")[0]+" order by id");
			DataGrid1.DataBind();

		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load, click and item-bound handlers
		/// are attached before those events fire.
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
			DataGrid1.ItemDataBound+=new DataGridItemEventHandler(DataGrid1_ItemDataBound);
			Button1.Click+=new EventHandler(Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string sqlstr(string s)
		{
			// Doubles each single quote so the text can sit inside a quoted SQL literal; for
			// example O'Neil becomes O''Neil. A null input becomes the empty string.
			if (s==null)
				return "";
			return s.Replace("'","''");
		}

		/// <summary>
		/// 取得数字形式的值,不是整数时返回0
		/// </summary>
		private static string sqlnum(string s)
		{
			// Returns the trimmed text when it is an optional minus sign followed only by digits,
			// otherwise "0". For example " -42 " gives "-42", while "12a", "-" and an empty string
			// give "0". Length is not checked.
			if (s==null)
				return "0";
			s=s.Trim();
			// start is 1 when there is a leading minus, so the digit loop skips it.
			int start=(s.Length>0 && s[0]=='-')?1:0;
			if (s.Length==start)
				return "0";
			for (int i=start;i<s.Length;i++)
			{
				if (s[i]<'0' || s[i]>'9')
					return "0";
			}
			return s;
		}

		/// <summary>
		/// Builds and runs one UPDATE for the product's row in the storage table. Choice-type
		/// attributes also rewrite their rows in lanvoza_goodsExpselect.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{  
			lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction();
			lanvoza.NET.tables.ctables ct=new lanvoza.NET.tables.ctables();
            string strsql;
			string tname=ct.lanvoza_GetExtProID(Label4.Text,"0")[0];
			string name,type,tid;
			int i;
			string upstr="";
			string valuea;
			// A non-numeric Goodsid turns into 0 here rather than into raw SQL text.
			string gid=sqlnum(Goodsid.Text);
			// Each grid row appends "column='value'", and the last row appends the WHERE clause.
			// Page_Load ends the response when the type has no attributes, so the grid normally
			// has at least one row.
			strsql="update ["+tname+"] set ";
			//检查扩展属性存储表中是否存在此软件的值,如果没有表示此软件己没有其扩展属性值了,
			//重新创建一个记录以存储该软件的扩展属性值
			if (sf.fantionCompareEepeat("select goodsid from ["+tname+"] where goodsid="+gid)==0)
			{
				// Creates the product's row first, so the UPDATE built below has a row to change.
				sf.fanctiondatabase("insert into ["+tname+"] (goodsid) values ("+gid+")");
			}
			
			//开始生成update语句
			for (i=0;i<DataGrid1.Items.Count;i++)
			{
				// name is the storage column, type is the input kind (0 text, 1 single choice, 2
				// multiple choice), and tid is the attribute id that DataGrid1_ItemDataBound used
				// as the control ID.
				name=DataGrid1.Items[i].Cells[5].Text.Trim();
				type=DataGrid1.Items[i].Cells[6].Text.Trim();
				tid=DataGrid1.Items[i].Cells[0].Text.Trim();
                
				if (type=="0")
				{	
					TextBox tb=(TextBox) DataGrid1.Items[i].Cells[2].FindControl(tid);
					if (tb.TextMode==TextBoxMode.MultiLine)
					{
						// Multi-line text is passed through hishopconver_txt2db; single-line text
						// is stored as typed.
						upstr=lanvoza.NET.check.hishopcheck.hishopconver_txt2db(tb.Text.Trim());

					}
					else
					{
						upstr=tb.Text.Trim();
					}

				}
				else if (type=="1")
				{
					DropDownList ddl=(DropDownList) DataGrid1.Items[i].Cells[2].FindControl(tid);
					TextBox txt=(TextBox) DataGrid1.Items[i].Cells[2].FindControl(tid+"_other");
					// For choice types the storage column receives this fixed marker, and the real
					// choice goes into lanvoza_goodsExpselect.
					upstr="in_lanvoza_goodsexpselect";
					// Old rows for this product and attribute are deleted first, so exactly one
					// new row replaces them.
					sf.fanctiondatabase("delete lanvoza_goodsExpselect where goodsid="+gid+" and goodstableid="+tid);
					// The value -1 is the blank item added at the end of the list; in that case
					// the typed "other" text is saved with option id -1.
					if (ddl.SelectedValue=="-1")
					{
						sf.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+tname+","+gid+","+tid+",-1,'"+sqlstr(txt.Text.Trim())+"')");
					}
					else
					{
						sf.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+tname+","+gid+","+tid+","+sqlnum(ddl.SelectedValue)+",'"+sqlstr(ddl.SelectedItem.Text.Trim())+"')");
					}

				}
				else if (type=="2")
				{ 
					upstr="in_lanvoza_goodsexpselect";
					CheckBoxList cbl=(CheckBoxList) DataGrid1.Items[i].Cells[2].FindControl(tid);  
					TextBox txt=(TextBox) DataGrid1.Items[i].Cells[2].FindControl(tid+"_other");
					// Deletes the old rows, then adds one row per checked box, plus a -1 row when
					// the "other" box has text.
					sf.fanctiondatabase("delete lanvoza_goodsExpselect where goodsid="+gid+" and goodstableid="+tid);
					for (int j=0;j<cbl.Items.Count;j++)
					{
						if (cbl.Items[j].Selected)
						{
							sf.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+tname+","+gid+",'"+tid+"',"+sqlnum(cbl.Items[j].Value)+",'"+sqlstr(cbl.Items[j].Text.Trim())+"')");
						}
					}
					if (txt.Text.Trim()!="")
					{
						sf.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+tname+","+gid+",'"+tid+"',-1,'"+sqlstr(txt.Text.Trim())+"')");
					}

				}
				// The last row closes the statement with the WHERE clause instead of a comma.
				if (i==DataGrid1.Items.Count-1)
				{
					strsql=strsql+name+"='"+sqlstr(upstr)+"' where goodsid="+gid;
				}
				else
				{
					strsql=strsql+name+"='"+sqlstr(upstr)+"',";
				}
			}
			//执行生成的sql语句
			valuea=sf.fanctiondatabase(strsql);
			if (valuea!="ok")
			{
				this.Label1.Visible=true;
				Label1.Text="在修改扩展属性到数据库中时出现以下错误："+valuea+"<br>"+strsql;
			}
			else
			{
				// inputtype decides whether the success script closes the window or goes to
				// viewgoods.aspx.
				if (this.inputtype==0)
				{
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok_Close("修改扩展属性成功!"));
					Response.End();
				}
				else
				{
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改扩展属性成功!","viewgoods.aspx"));
					Response.End();
				}
			}
			
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows get controls; header and footer rows are left alone.
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				lanvoza.NET.tables.ctables ct=new lanvoza.NET.tables.ctables();
				string tname=ct.lanvoza_GetExtProID(Label4.Text,"0")[0];
				System.Data.DataRowView rowView=(System.Data.DataRowView) e.Item.DataItem;
				//创建一个文本框
				TextBox newtextbox1=new TextBox();
				//设置文本框的ID名以此数据表里扩展属性数据表的ID值相同
				newtextbox1.ID=rowView["id"].ToString();

				// Each attribute gets a validator with ID "<id>_exp". Its pattern depends on
				// fieldtype below.
				RegularExpressionValidator rev=new RegularExpressionValidator();
				rev.ID=rowView["id"].ToString()+"_exp";
				rev.Text="*";
                //创建一个连接编辑此属性
				HyperLink mylink=new HyperLink();
				mylink.ID=rowView["id"].ToString()+"_editmore";
				// The edit link passes the current query string in returnurl so the field editor
				// can return here. It is created hidden.
				mylink.NavigateUrl="viewfield_edit.aspx?id="+rowView["id"].ToString()+"&returnurl=editgoods_kuo.aspx"+Request.Url.Query;
				mylink.Text="[编辑此属性...]";
				mylink.Visible=false;
				lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction();
				//接收扩展属性的值
				string value=sf.fantionGetvalue("select "+rowView["fieldname"].ToString()+" from ["+tname+"] where goodsid="+sqlnum(Request.QueryString ["goodsid"])); 
				// A result of "err" from fantionGetvalue is treated as no stored value, so the box
				// starts empty.
				if (value=="err")
					value="";

				//定义扩展属性控件的其它属性
				switch (rowView["fieldtype"].ToString().Trim())
				{
					//Text类型的
					case "varchar":
						// The varchar pattern rejects any single quote. MaxLength comes from the
						// field's declared size.
						rev.ValidationExpression="[^']{0,}";
						rev.ErrorMessage="扩展属性 "+rowView["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
						newtextbox1.MaxLength=int.Parse(rowView["fieldsize"].ToString());
						if (rowView["type"].ToString()=="0")
						{
							newtextbox1.Text=value;
							e.Item.Cells[2].Controls.Add(newtextbox1);
							e.Item.Cells[2].Controls.Add(mylink);
						}
						else if (rowView["type"].ToString()=="1")
						{
							//创建一个DropDownList
							DropDownList newddl=new DropDownList();
							// The list takes the attribute id, which is the ID Button1_Click looks
							// up. The text box is renamed to "<id>_other" so the two IDs do not
							// clash.
							newddl.ID=rowView["id"].ToString();
							//取得扩展属性字段的可选值
							DataSet ds=sf.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
							
							newddl.DataTextField="thevalue";
							newddl.DataValueField="id";
							newddl.DataSource=ds;
							newddl.DataBind();
							//单选下拉列表框最后加入其他值
							ListItem li=new ListItem("","-1");
							// The blank item with value -1 stands for "other": picking it means
							// the text box holds the value.
							newddl.Items.Add(li);

							//修改文本框的ID,让其和扩展属性数据表的ID不同
							newtextbox1.ID=rowView["id"].ToString()+"_other";
							//取得已经选择的扩展属性的值
                            string [] vv=sf.fantionGetvalues("select goodstableselectid,thevalue from lanvoza_goodsExpselect where goodstableid="+rowView["id"].ToString()+" and goodsid="+sqlnum(Request.QueryString["goodsid"]));
							//如果是用户输入的值
							if (vv[0]=="-1")
							{
                                // A stored option id of -1 means the user typed the value, so it
                                // goes into the text box and the blank item is selected.
                                newtextbox1.Text=vv[1].ToString();
								newddl.Items.FindByValue("-1").Selected=true;
							}
							else
							{
								// A stored option id may no longer exist in the list; then nothing
								// is preselected.
								if (newddl.Items.FindByValue(vv[0])!=null)
								{
									//选择先前选择的项
									newddl.Items.FindByValue(vv[0]).Selected=true;
								}
							}

							//创建一个可以输入新的选项值的文本框
							TextBox newboxneweselect=new TextBox();
							newboxneweselect.ID=rowView["id"].ToString()+"_newselectbox";
							Button newnewselect=new Button();
							// CausesValidation is false so that adding an option is not blocked by
							// the attribute validators.
							newnewselect.CausesValidation=false;
							newnewselect.ID=rowView["id"].ToString()+"_newselectbutton";
							newnewselect.Text="添加新的选项值";
							// CommandName carries the grid row index and CommandArgument the ID of
							// the new-option box. addnewselectbutton_Command uses both to find its
							// row and its input.
							newnewselect.CommandName=e.Item.ItemIndex.ToString();
							newnewselect.CommandArgument=newboxneweselect.ID;
							newnewselect.Command+=new CommandEventHandler(addnewselectbutton_Command);
							Label newselectlabel=new Label();
							newselectlabel.ID=rowView["id"].ToString()+"_label";
							newselectlabel.Text=":其它值<br>";
							//改变文本框的ID
							newtextbox1.ID=rowView["id"].ToString()+"_other";

							//加入控件
							e.Item.Cells[2].Controls.Add(newddl);
							e.Item.Cells[2].Controls.Add(newtextbox1);
							e.Item.Cells[2].Controls.Add(newselectlabel);
							e.Item.Cells[2].Controls.Add(newboxneweselect);
							e.Item.Cells[2].Controls.Add(newnewselect);
							e.Item.Cells[2].Controls.Add(mylink);
						}
						else if (rowView["type"].ToString()=="2")
						{ 
							//创建一个CheckBoxList
							CheckBoxList newcb=new CheckBoxList();
							newcb.ID=rowView["id"].ToString();
							//取得扩展属性字段的可选值
							DataSet ds=sf.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
							
							newcb.RepeatDirection=RepeatDirection.Horizontal;
							newcb.RepeatColumns=4;
							newcb.DataTextField="thevalue";
							newcb.DataValueField="id";
							newcb.DataSource=ds;
							newcb.DataBind();

							//修改文本框的ID,让其和扩展属性数据表的ID不同
							newtextbox1.ID=rowView["id"].ToString()+"_other";
							//取得已经选择的扩展属性的值
							SqlDataReader readertemp=sf.fanctiondatareader("select goodstableselectid,thevalue from lanvoza_goodsExpselect where goodstableid="+rowView["id"].ToString()+" and goodsid="+sqlnum(Request.QueryString["goodsid"]));
							// Several stored rows may exist: a -1 row fills the "other" box, and
							// every other row checks its matching option if that option is still
							// listed.
							while (readertemp.Read())
							{     							
								//如果是用户输入的值
								if (readertemp[0].ToString()=="-1")
								{
									newtextbox1.Text=readertemp[1].ToString();
								}
								else
								{
									if (newcb.Items.FindByValue(readertemp[0].ToString())!=null)
									{
										//选择先前选择的项
										newcb.Items.FindByValue(readertemp[0].ToString()).Selected=true;
									}
								}
							}
							// The reader is closed before the row's remaining controls are built.
							readertemp.Close();
							//创建一个可以输入新的选项值的文本框
							TextBox newboxneweselect=new TextBox();
							newboxneweselect.ID=rowView["id"].ToString()+"_newselectbox";
							Button newnewselect=new Button();
							newnewselect.ID=rowView["id"].ToString()+"_newselectbutton";
							newnewselect.CausesValidation=false;
							newnewselect.Text="添加新的选项值";
							newnewselect.CommandName=e.Item.ItemIndex.ToString();
							newnewselect.CommandArgument=newboxneweselect.ID;
							newnewselect.Command+=new CommandEventHandler(addnewselectbutton_Command);
							Label newselectlabel=new Label();
							newselectlabel.ID=rowView["id"].ToString()+"_label";
							newselectlabel.Text=":其它值<br>";
							//改变文本框的ID
							newtextbox1.ID=rowView["id"].ToString()+"_other";

							//加入控件
							e.Item.Cells[2].Controls.Add(newcb);
							e.Item.Cells[2].Controls.Add(newtextbox1);
							e.Item.Cells[2].Controls.Add(newselectlabel);
							e.Item.Cells[2].Controls.Add(newboxneweselect);
							e.Item.Cells[2].Controls.Add(newnewselect);
							e.Item.Cells[2].Controls.Add(mylink);

						}
						// This runs after the ID change, so for choice types the validator checks
						// the "<id>_other" box.
						rev.ControlToValidate=newtextbox1.ID;
						e.Item.Cells[2].Controls.Add(rev);
						break;
					//整数类型的
					case "int":
						// Up to nine digits keeps any entry under 999,999,999, inside the int
						// range. MaxLength 9 enforces the same limit in the browser.
						rev.ValidationExpression="\\d{0,9}";
						rev.ControlToValidate=newtextbox1.ID;
						rev.ErrorMessage="扩展属性 "+rowView["fieldnamechina"].ToString()+" 最多允许9位数字";
						newtextbox1.MaxLength=9;
						newtextbox1.Text=value;
						e.Item.Cells[2].Controls.Add(newtextbox1);
						e.Item.Cells[2].Controls.Add(rev);
						e.Item.Cells[2].Controls.Add(mylink);
						break;
					//浮动小数类型的
					case "float":
						// Accepts digits, or digits, a dot and digits, for example 1234.56, but
						// not .5 or 12.
						rev.ValidationExpression="(\\d{1,}|\\d{1,}\\.\\d{1,})$";
						rev.ControlToValidate=newtextbox1.ID;
						rev.ErrorMessage="扩展属性 "+rowView["fieldnamechina"].ToString()+" :请输入正确的浮点数字,如: 1234.56";
						newtextbox1.MaxLength=9;
						newtextbox1.Text=value;
						e.Item.Cells[2].Controls.Add(newtextbox1);
						e.Item.Cells[2].Controls.Add(rev);
						e.Item.Cells[2].Controls.Add(mylink);
						break;
					//日期时间类型的
					case "datetime":
						// Expects year-month-day with four year digits. 2003-8-8 takes 8
						// characters and 2003-12-31 takes 10, which matches MaxLength.
						rev.ValidationExpression="\\d\\d\\d\\d-\\d{1,2}-\\d{1,2}";
						rev.ControlToValidate=newtextbox1.ID;
						rev.ErrorMessage="扩展属性 "+rowView["fieldnamechina"].ToString()+" :请输入正确的日期格式,如: 2003-8-8";
						newtextbox1.MaxLength=10;
						newtextbox1.Text=value;
						e.Item.Cells[2].Controls.Add(newtextbox1);
						e.Item.Cells[2].Controls.Add(rev);
						e.Item.Cells[2].Controls.Add(mylink);
						break;

					//文本类型的
					case "text":
						// Text fields get a five-row multi-line box, which Button1_Click sends
						// through hishopconver_txt2db on save.
						rev.ValidationExpression="[^']{0,}";
						rev.ErrorMessage="扩展属性 "+rowView["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
						newtextbox1.Rows=5;
						newtextbox1.Width=System.Web.UI.WebControls.Unit.Parse("300");
						newtextbox1.TextMode=TextBoxMode.MultiLine;
						rev.ControlToValidate=newtextbox1.ID;
						newtextbox1.Text=value;
						e.Item.Cells[2].Controls.Add(newtextbox1);
						e.Item.Cells[2].Controls.Add(rev);
						e.Item.Cells[2].Controls.Add(mylink);
						break;
				}
			}
		}
		/// <summary>
		/// 向扩展表中添加新的选项值.
		/// </summary>
		private void addnewselectbutton_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			//fieldid表示扩展属性id，newvalue表示新的扩展属性值
			string fieldid,newvalue;
			// The row index in CommandName selects the grid row; its cell 6 gives the input type
			// and cell 0 gives the attribute id.
			string tp=DataGrid1.Items[int.Parse( e.CommandName)].Cells[6].Text.Trim();
			fieldid=DataGrid1.Items[int.Parse( e.CommandName)].Cells[0].Text;
			TextBox myb=(TextBox) DataGrid1.Items[int.Parse( e.CommandName)].FindControl(e.CommandArgument.ToString());
			newvalue=myb.Text.Trim();
			// An empty new value is rejected with a startup alert and nothing is written.
			if (newvalue=="")
			{
				Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("新的选项值不能为空!"));
				return;
			}
			lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction();
			//检查是否存在此选项
			int rs;
			rs=sf.fantionCompareEepeat("select id from lanvoza_goodstableSelect where goodstableid="+fieldid+" and thevalue='"+sqlstr(newvalue)+"'");
			// A count of 1 means this option text already exists for the attribute.
			if (rs==1)
			{
				Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在数据库中己有同样的选项值存在,不能重复添加"));
				return;
			}
			string value;
			// The INSERT is followed by select @@identity, so the returned text is the new option
			// id. A non-numeric result is treated as an error message.
			value=sf.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue) values ("+fieldid+",'"+sqlstr(newvalue)+"') select @@identity");
			if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(value))
			{
				Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+value));
				return;
			}
			//如果是单选多项设置该扩展属性的值,把已经输入的其它值设置到新的数据库设置里，并重新显示
			if (tp=="1")
			{
				// Existing "other" (-1) rows of this attribute whose text equals the new option
				// are relinked to the new id, for every product, since goodsid is not part of the
				// filter.
				value=sf.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid="+value+" where goodstableselectid=-1 and goodstableid="+fieldid+" and thevalue='"+sqlstr(newvalue)+"'");
                 if (value!="ok")
				{
					Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+value));
				}
				 // The drop-down is rebound so the new option appears, and the blank -1 item is
				 // added back because DataBind replaces the items.
				 DropDownList ddl=(DropDownList) DataGrid1.Items[int.Parse( e.CommandName)].FindControl(fieldid);
				DataSet ds=sf.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+fieldid);
				ddl.DataTextField="thevalue";
				ddl.DataValueField="id";
				ddl.DataSource=ds;
				ddl.DataBind();
				//单选下拉列表框最后加入其他值
				ListItem li=new ListItem("","-1");
				ddl.Items.Add(li);


			}
			else if (tp=="2")
			{
				//重新显示
				value=sf.fanctiondatabase("Lanvoza_AddNewSelectValue '"+sqlstr(newvalue)+"','"+value+"','"+Label4.Text+"','"+fieldid+"'");
				if (value!="ok")
				{
					Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+value));
				}
				// The check-box list is rebound with the same layout settings as in
				// DataGrid1_ItemDataBound so the new option is shown.
				CheckBoxList newcb=(CheckBoxList) DataGrid1.Items[int.Parse( e.CommandName)].FindControl(fieldid);
				DataSet ds=sf.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+fieldid);
				
				newcb.RepeatDirection=RepeatDirection.Horizontal;
				newcb.RepeatColumns=4;
				newcb.DataTextField="thevalue";
				newcb.DataValueField="id";
				newcb.DataSource=ds;
				newcb.DataBind();				
			}
		}
		/// <summary>
		/// 设置输入类型,同时用于确定提交后的响应提示方式
		/// </summary>
		public int setinputtype
		{
			// Setting this picks the script written after a successful save, as used at the end of
			// Button1_Click.
			set
			{
				this.inputtype=value;
			}
			get
			{
				return this.inputtype;
			}
		}
		/// <summary>
		/// Only stores and returns stoneid.
		/// </summary>
		public string setstoneid
		{
			set
			{
				this.stoneid=value;
			}
			get
			{
				return this.stoneid;
			}
		}
	}
}
