/*
 * Renders a product's buyer-selectable options as rows of a DataGrid and turns what the buyer
 * entered back into a summary string and rows in lanvoza_gwc_userselect. The host sets goodsid,
 * goodsmoney2, sessionid and optionally gwcid through the setter properties, then calls
 * binduserselect, which queries lanvoza_goodstable and binds the grid. During binding,
 * userselect_ItemDataBound builds one input per row through CreatControls: a text box, a date
 * control or a drop-down, chosen by the row's type and fieldtype. Type 11 rows form a
 * shipping-address group whose values move between the field_11_* fields, the Session keys of the
 * same names and ViewState["firstmydropvalue"]; field_11_writhvalue writes them into the controls,
 * and the address drop-down's postback refreshes them. Reading lanvoza_get_returntext, or
 * lanvoza_get_defaultReturntext, which checks required fields first, walks the grid, stores one
 * row per field and returns the text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Threading;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	用户自选项控件.
	/// </summary>
	public class bind_userselect : System.Web.UI.UserControl
	{
		/// <summary>
		/// Product id that is spliced into the SQL text and also returned as the goodsid column; it
		/// must be set before binduserselect or lanvoza_get_defaultReturntext is used.
		/// </summary>
		protected string goodsid;
		protected System.Web.UI.WebControls.DataGrid userselect;
		/// <summary>
		/// Written into the sessionid column of every row inserted by lanvoza_get_returntext.
		/// </summary>
		private string sessionid;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// Passed as the third argument of the Lanvoza_Getuserselect procedure when the option
		/// lists are built.
		/// </summary>
		private string goodsmoney2;
		/// <summary>
		/// Summary text built by lanvoza_get_returntext; it starts empty for each control instance
		/// and is appended to with +=.
		/// </summary>
		protected string returntext="";
		/// <summary>
		/// Empty means there is no cart line: controls show defaults, and saved rows get istemp=1
		/// with no gwcid. Non-empty means saved values are loaded, and that line's rows are deleted
		/// and re-inserted with istemp=0.
		/// </summary>
		private string gwcid="";

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches ItemDataBound before base.OnInit, so the handler is in
		/// place before any DataBind.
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
			this.userselect.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.userselect_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 属性
		/// <summary>
		/// Write-only; Unit.Parse takes strings such as "1px" or "2" and throws FormatException on
		/// anything it cannot parse.
		/// </summary>
		public string borderwidth
		{
			set
			{
				this.userselect.BorderWidth = System.Web.UI.WebControls.Unit.Parse(value);
			}
		}
		/// <summary>
		/// Write-only; ColorTranslator.FromHtml accepts "#RRGGBB" forms and named colours.
		/// </summary>
		public string bordercolor
		{
			set
			{
				this.userselect.BorderColor = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}
		#endregion
		#region 显示用户自选项
		/// <summary>
		/// Resolves the product's two class-type ids, then asks ctables for the extension-field
		/// info, where element 0 is the goods type id and element 1 the classtype. It loads only
		/// fields with isuserselect=1 and visible=1; with zero rows the grid is left unbound.
		/// </summary>
		public void binduserselect()
		{
			lanvoza.NET.tables.ctables mycls = new tables.ctables();
			hishopclasstype hishopclasstypecls = new hishopclasstype();
			string goodsclasstypeid=hishopclasstypecls.lanvoza_Getclasstypeid(goodsid,"goods");
			string goodsclasstype2id=hishopclasstypecls.lanvoza_Getclasstype2id(goodsid,"goods");
			string[] fieldarr=mycls.lanvoza_GetExtField(goodsclasstypeid,goodsclasstype2id);

			string goodstypeid=fieldarr[0];
			
			// The getter later reads the name, type, fieldtype, field id and exp back from grid
			// cells 0, 2, 3, 4 and 5, so the grid's column layout must keep those positions.
			System.Data.DataSet ds=new shop.shopfanction().fanctiondataset("select fieldnamechina,id,"+goodsid+" as goodsid,type,fieldtype,fieldsize,fieldnamechina,isnull,thedefault,exp from lanvoza_goodstable where isuserselect=1 and visible=1 and goodstypeid="+goodstypeid+" and classtype="+fieldarr[1]);
			if(ds.Tables[0].Rows.Count>0)
			{
				userselect.DataSource=ds;
				userselect.DataBind();
				// Must follow DataBind, because it looks up the field_11_* controls that
				// ItemDataBound created.
				field_11_writhvalue();//写入'字段11'的数据到各相应控件中.
			}
		}

		/// <summary>
		/// Only Item and AlternatingItem rows carry data, so header and footer rows are skipped.
		/// Each control gets the id "controlid_" plus the field id, for example controlid_42 for
		/// field 42.
		/// </summary>
		private void userselect_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
                DataRowView row = (DataRowView)e.Item.DataItem;

                shop.shopfanction shopfanctioncls = new shop.shopfanction();

                string controlId = "controlid_" + row["id"].ToString();
                string gwcUserSelectValue = "";
                string goodsexpselectid = "";
                // With a cart line, two separate lookups fetch the saved text value and the saved
                // option id for this field.
                if (this.gwcid != "")
                {
                    gwcUserSelectValue = shopfanctioncls.fantionGetvalue("select t1.thevalue from lanvoza_gwc_userselect t1 join lanvoza_goodstable t2 on t2.id=t1.goodstableid  where t2.id=" + row["id"].ToString() + " and t1.gwcid=" + this.gwcid);
                    goodsexpselectid = shopfanctioncls.fantionGetvalue("select t1.goodsexpselectid from lanvoza_gwc_userselect t1 join lanvoza_goodstable t2 on t2.id=t1.goodstableid  where t2.id=" + row["id"].ToString() + " and t1.gwcid=" + this.gwcid);
                }
                //------------------判断单元格类型 开始------------------------------
                switch ((Int16)row["type"])
                {
                    //---单元格类型 0 自定义---
                    case 0:
                        // Type 0 is a free-entry field. The unboxing casts of fieldsize to int and
                        // isnull to bool throw InvalidCastException unless the columns hold
                        // exactly those types.
                        if (row["fieldtype"].ToString() == "datetime")//若类型为datetime
                        {
                            System_Selectdate cls = (System_Selectdate)this.CreatControls("datetime", "", 0, controlId, false, e.Item.Cells[1]);
                            if (this.gwcid != "")
                            {
                                cls.lanvoza_getdatetime = gwcUserSelectValue;
                            }
                            else
                            {
                                cls.lanvoza_getdatetime = DateTime.Now.Date.ToString("yyyy-MM-dd");
                            }
                        }
                        else
                        {
                            TextBox tb = (TextBox)this.CreatControls(row["fieldtype"].ToString(), row["fieldnamechina"].ToString(), (int)row["fieldsize"], controlId, (bool)row["isnull"], e.Item.Cells[1]);
                            if (this.gwcid != "")
                            {
                                tb.Text = gwcUserSelectValue;
                            }
                            else
                            {
                                // A new entry starts with the field's thedefault value.
                                tb.Text = row["thedefault"].ToString();
                            }
                        }
                        break;
                    //---单元格类型 11 收获地址---
                    case 11:
                        // exp picks the address part. These controls get fixed ids (field_11_*)
                        // instead of controlid_, so field_11_writhvalue and the drop-down handler
                        // can find them by name.
                        switch (row["exp"].ToString())
                        {
                            case "select"://优先选择
                                // AutoPostBack makes each change post back at once, so
                                // mylist_SelectedIndexChanged can fill the address boxes.
                                DropDownList myMydrop = (DropDownList)this.CreatControls("drop", row["fieldnamechina"].ToString(), 20, "field_11_select", false, e.Item.Cells[1]);
                                myMydrop.AutoPostBack = true;
                                myMydrop.SelectedIndexChanged += new EventHandler(mylist_SelectedIndexChanged);
                                if (base.Session["userid"] != null)
                                {
                                    myMydrop.DataTextField = "name";
                                    myMydrop.DataValueField = "id";
                                    myMydrop.DataSource = shopfanctioncls.fanctiondataset("select name,id from lanvoza_usermore where userid='" + base.Session["userid"].ToString() + "'");
                                    myMydrop.DataBind();
                                    myMydrop.Items.Insert(0, new ListItem("我自己", "0"));
                                }
                                // Both inserts go at index 0, so a logged-in user sees "其它..."
                                // (-1), then "我自己" (0), then the saved addresses. An anonymous
                                // user sees only "其它...".
                                myMydrop.Items.Insert(0, new ListItem("其它...", "-1"));

                                if (this.gwcid != "")
                                {
                                    // The saved choice is held in the field and applied later by
                                    // field_11_writhvalue; the text-box cases below do the same
                                    // with their parts.
                                    this.field_11_select = gwcUserSelectValue;
                                }

                                break;
                            case "name"://收货人姓名
                                TextBox mytb_name = (TextBox)this.CreatControls("varchar", row["fieldnamechina"].ToString(), 20, "field_11_name", false, e.Item.Cells[1]);
                                if (this.gwcid != "")
                                {
                                    this.field_11_name = gwcUserSelectValue;
                                }
                                break;
                            case "youbian"://邮编
                                TextBox mytb_youbian = (TextBox)this.CreatControls("varchar", row["fieldnamechina"].ToString(), 6, "field_11_youbian", false, e.Item.Cells[1]);
                                if (this.gwcid != "")
                                {
                                    this.field_11_youbian = gwcUserSelectValue;
                                }
                                break;
                            case "tel"://联系电话
                                TextBox mytb_tel = (TextBox)this.CreatControls("varchar", row["fieldnamechina"].ToString(), 30, "field_11_tel", false, e.Item.Cells[1]);
                                if (this.gwcid != "")
                                {
                                    this.field_11_tel = gwcUserSelectValue;
                                }
                                break;
                            case "addree"://地址
                                TextBox mytb_addree = (TextBox)this.CreatControls("varchar", row["fieldnamechina"].ToString(), 200, "field_11_addree", false, e.Item.Cells[1]);
                                if (this.gwcid != "")
                                {
                                    this.field_11_addree = gwcUserSelectValue;
                                }
                                break;
                        }
                        break;
                    //---单元格类型 其它---
                    default:
                        // Any other type is a priced option list. The procedure receives the goods
                        // id, the field id, goodsmoney2 and the current culture's currency symbol,
                        // and returns display text in r1 with the option id in id.
                        DataSet mysetselect = shopfanctioncls.fanctiondataset("Lanvoza_Getuserselect " + row["goodsid"].ToString() + "," + row["id"].ToString() + "," + this.goodsmoney2 + ",'" + Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + "'");
                        if (mysetselect.Tables[0].Rows.Count > 0)
                        {
                            DropDownList mydrop = (DropDownList)this.CreatControls("drop", row["fieldnamechina"].ToString(), (int)row["fieldsize"], controlId, (bool)row["isnull"], e.Item.Cells[1]);
                            mydrop.DataTextField = "r1";
                            mydrop.DataValueField = "id";
                            mydrop.DataSource = mysetselect;
                            mydrop.DataBind();
                            if (this.gwcid != "")
                            {
                                // FindByValue returns null when the saved option is no longer
                                // offered; the list's default selection is then kept.
                                if(mydrop.Items.FindByValue(goodsexpselectid)!=null)
                                {
                                    mydrop.Items.FindByValue(goodsexpselectid).Selected=true;
                                }
                            }
                        }
                        else
                        {
                            // A field with no options is hidden, and lanvoza_get_returntext skips
                            // invisible items.
                            e.Item.Visible = false;
                        }
                        break;
                }
                
			}
		}
		#endregion
		#region userselect暴露给本体的属性
		public string lanvoza_set_goodsmoney2
		{
			set
			{
				this.goodsmoney2=value;
			}
		}
        public string lanvoza_set_sessionid
		{
			set
			{
				this.sessionid=value;
			}
        }
        public string lanvoza_set_gwcid
        {
            set
            {
                this.gwcid = value;
            }
        }
        public string lanvoza_set_goodsid
        {
            set
            {
                this.goodsid = value;
            }
        }
		#endregion
		#region userselect的几个返回值
		/// <summary>
		/// Each read writes to the database. For every visible data item with a control, the value
		/// is read according to the type in cell 2 and stored as one lanvoza_gwc_userselect row,
		/// and the same value is appended to returntext.
		/// </summary>
		public string lanvoza_get_returntext//将返回自选内容的字符串赋
		{
			get
			{
				
				int myuserselect_int=this.userselect.Items.Count;
				shop.shopfanction mycls =new shop.shopfanction();
				if(gwcid!="")
				{
					// Clearing the cart line first makes the inserts below replace its saved set.
					// With no gwcid nothing is deleted, so each read adds new istemp=1 rows under
					// sessionid.
					mycls.fanctiondatabase("delete lanvoza_gwc_userselect where gwcid="+this.gwcid);
				}

				for(int i=0;i<myuserselect_int;i++)
				{
					if(this.userselect.Items[i].Visible)
					{
						if ((userselect.Items[i].ItemType==ListItemType.Item)||(userselect.Items[i].ItemType==ListItemType.AlternatingItem))
						{
							//显示错误:
							if(userselect.Items[i].Cells[1].Controls.Count>0)
							{
								if((userselect.Items[i].Cells[1].Controls[0]!=null))
								{
									string myname=userselect.Items[i].Cells[0].Text;
									string mygoodstableid=userselect.Items[i].Cells[4].Text;//@goodstableid
									switch(userselect.Items[i].Cells[2].Text)
									{
										// Free-entry values are stored with goodsexpselectid 0 and
										// appended as "name:value ".
										case "0":
                                            string mytext;
                                            if (userselect.Items[i].Cells[3].Text == "datetime")
                                            {
                                                System_Selectdate mymrel = (System_Selectdate)userselect.Items[i].Cells[1].Controls[0];
                                                mytext = mymrel.lanvoza_getdatetime;
                                            }
                                            else
                                            {
                                                TextBox mymrel = (TextBox)userselect.Items[i].Cells[1].Controls[0];
                                                mytext = mymrel.Text;
                                            }
											returntext+=myname+":"+mytext+" "; 
											if(gwcid=="")
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (goodstableid,goodsexpselectid,fieldname,thevalue,sessionid,istemp) values ("+mygoodstableid+",0,'"+SqlText(myname)+"','"+SqlText(mytext)+"','"+sessionid+"',1)");
											}
											else
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (gwcid,goodstableid,goodsexpselectid,fieldname,thevalue,sessionid,istemp) values ("+gwcid+","+mygoodstableid+",0,'"+SqlText(myname)+"','"+SqlText(mytext)+"','"+sessionid+"',0)");
											}
											break;
										// For the address drop-down, the chosen id is stored but
										// not added to returntext. Text-box parts are trimmed and
										// appended.
										case "11":
											switch(userselect.Items[i].Cells[5].Text)
											{
												case "select":
													DropDownList mylist=(DropDownList)userselect.Items[i].Cells[1].Controls[0];
													mytext=mylist.SelectedValue;
													break;
												default:
													TextBox mytb=(TextBox)userselect.Items[i].Cells[1].Controls[0];
													mytext=mytb.Text.Trim();
													returntext+=myname+":"+mytext+" ";
													break;
											}
											// Copying each part to Session under field_11_<exp>
											// lets later renders and lanvoza_get_defaultReturntext
											// see it, for example field_11_tel.
											if(base.Session["field_11_"+userselect.Items[i].Cells[5].Text]!=null)
											{
												base.Session["field_11_"+userselect.Items[i].Cells[5].Text]=mytext;
											}
											else
											{
												base.Session.Add("field_11_"+userselect.Items[i].Cells[5].Text,mytext);
											}
											if(gwcid=="")
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (goodstableid,goodsexpselectid,fieldname,thevalue,sessionid,istemp) values ("+mygoodstableid+",0,'"+SqlText(myname)+"','"+SqlText(mytext)+"','"+sessionid+"',1)");
											}
											else
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (gwcid,goodstableid,goodsexpselectid,fieldname,thevalue,sessionid,istemp) values ("+gwcid+","+mygoodstableid+",0,'"+SqlText(myname)+"','"+SqlText(mytext)+"','"+sessionid+"',0)");
											}
											break;
										// The selected option id drives two parameterised lookups:
										// goodsTableInfo holds the field name [0] and table id
										// [1], and mymontyanddisplay holds the option value [0],
										// the money [1] and the show flag '1' or '0' [2].
										default:
											DropDownList mydrop=(DropDownList)userselect.Items[i].Cells[1].Controls[0];
											string mygoodsexpselectid=mydrop.SelectedValue.Trim();

                                            string[] goodsTableInfo = mycls.fantionGetvalues("select t1.fieldnamechina,t1.id from lanvoza_goodstable t1 join lanvoza_goodsexpselect t2 on t2.goodstableid = t1.id where t2.id=@goodsexpselectid", 2, new System.Data.SqlClient.SqlParameter("@goodsexpselectid", mygoodsexpselectid));//@fieldnamechina,@id
											string[] mymontyanddisplay=mycls.fantionGetvalues("select t1.thevalue,t1.money,case t2.showthevalue WHEN 1 THEN '1' ELSE '0' END as show from lanvoza_goodsexpselect t1 join lanvoza_goodstableSelect t2 on t1.goodstableselectid=t2.id  where t1.id=@goodsexpselectid",3,new System.Data.SqlClient.SqlParameter("@goodsexpselectid",mygoodsexpselectid));//@mymoney,@mymontyvlaue,@show
											if(gwcid=="")
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (goodstableid,goodsexpselectid,fieldname,thevalue,money,sessionid,istemp,showthevalue) values ("+goodsTableInfo[1]+",@goodsexpselectid,'"+SqlText(goodsTableInfo[0])+"','"+ SqlText(mymontyanddisplay[0])+"',"+ mymontyanddisplay[1]+",'"+sessionid+"',1,"+mymontyanddisplay[2]+")",new System.Data.SqlClient.SqlParameter("@goodsexpselectid",mygoodsexpselectid));
											}
											else
											{
												mycls.fanctiondatabase("insert into lanvoza_gwc_userselect (gwcid,goodstableid,goodsexpselectid,fieldname,thevalue,money,sessionid,istemp,showthevalue) values ("+gwcid+","+ goodsTableInfo[1] + ",@goodsexpselectid,'"+SqlText(goodsTableInfo[0])+"','"+ SqlText(mymontyanddisplay[0])+"',"+ mymontyanddisplay[1]+",'"+sessionid+"',0,"+mymontyanddisplay[2]+")",new System.Data.SqlClient.SqlParameter("@goodsexpselectid",mygoodsexpselectid));
											}
											// Example: field Color, option Red, money 5 and show 1
											// give "Color:Red <font
											// class=goodsmoney2>$5.00</font>; " under en-US. With
											// show 0 the "Red " part is left out.
											returntext+=goodsTableInfo[0]+":";
											if(mymontyanddisplay[2]=="1")
											{
												returntext+=mymontyanddisplay[0]+" ";
											}
											returntext+="<font class=goodsmoney2>"+Convert.ToDouble(mymontyanddisplay[1]).ToString("c")+"</font>; "; 
											break;
									}

								}
							}
						}
					}
				}
				return returntext;

			}
		}
		/// <summary>
		/// Validation pass before the summary. It re-runs the field query and returns "err-0001" as
		/// soon as a type-0 field is not nullable and has an empty thedefault, judged from the
		/// definition rather than the typed value, or when a type-11 field exists while Session
		/// lacks field_11_select or field_11_name. Otherwise it returns lanvoza_get_returntext,
		/// with its database writes.
		/// </summary>
		public string lanvoza_get_defaultReturntext
		{
			get
			{
				/*这个是默认的返回,是默认字段定义返回*/
				tables.ctables ctables_mycls = new tables.ctables();
				hishopclasstype hishopclasstypecls = new hishopclasstype();
				string goodsclasstypeid=hishopclasstypecls.lanvoza_Getclasstypeid(goodsid,"goods");
				string goodsclasstype2id=hishopclasstypecls.lanvoza_Getclasstype2id(goodsid,"goods");
				string[] fieldarr=ctables_mycls.lanvoza_GetExtField(goodsclasstypeid,goodsclasstype2id);

				string tableClassTypeValue=fieldarr[1];
				string typeId=fieldarr[0];
				shop.shopfanction mycls =new shop.shopfanction();
				
				DataRow row;
				DataSet myds=mycls.fanctiondataset("select fieldnamechina,id,"+goodsid+" as goodsid,type,fieldtype,fieldsize,fieldnamechina,isnull,thedefault,exp from lanvoza_goodstable where isuserselect=1 and visible=1 and goodstypeid="+typeId+" and classtype="+tableClassTypeValue);
				
				for (int k=0; k < myds.Tables[0].Rows.Count; k++)
				{
					row = myds.Tables[0].Rows[k]; 
					switch(row["type"].ToString())
					{
						case "0":
							if(!(bool)row["isnull"] && row["thedefault"].ToString()=="")
							{
								return "err-0001";//异常状态值，当是自定义，而且不能为空值时出现
							}
							break;
						case "11":
							if((base.Session["field_11_select"]==null)||(base.Session["field_11_name"]==null))
							{
								return "err-0001";//异常状态值，当是自定义，而且不能为空值时出现
							}
							break;
						default:
							break;
					}
				}
				return lanvoza_get_returntext; 
			}
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a '...' SQL literal, for example
		/// O'Neil becomes O''Neil. Null is returned as null and concatenates as empty text.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
		#endregion
		#region Controller:创建可验证的控件
		//自动创建相关验证(输入类型),返回相应控件
		public object CreatControls(string fieldtype,string fieldnamechina,int fieldsize,string controlid,bool isnull,System.Web.UI.WebControls.TableCell mycell)
		{
			// Builds the input for fieldtype, adds it to mycell together with its validators and
			// returns it for the caller to cast. "drop" gives a DropDownList, "datetime" gives
			// System_Selectdate, and every other value gives a TextBox. That TextBox is added to
			// the cell only for varchar, int, float and text.
			TextBox tb=null;
			DropDownList drop=null;
			System_Selectdate cls=null;
			if(fieldtype=="drop")
			{
				drop=new DropDownList();
				drop.ID=controlid;
			}
			else if(fieldtype!="datetime")
			{
				tb = new TextBox();
				tb.ID = controlid;
			}

			// ControlToValidate is resolved within the same naming container, so the validators
			// must go into the same cell as their control. This one is added only for int, float
			// and text.
			RegularExpressionValidator expvalidator=new RegularExpressionValidator();
			expvalidator.ID=controlid+"_exp";
			expvalidator.Text="*";
			expvalidator.ControlToValidate=controlid;

			RequiredFieldValidator requiredvalidator=new RequiredFieldValidator();
			requiredvalidator.ID=controlid+"_rfv";
			requiredvalidator.ControlToValidate=controlid;
			requiredvalidator.ErrorMessage=fieldnamechina+" :不允许为空";
			requiredvalidator.Text="*";

			switch(fieldtype)
			{
				case "varchar":
					tb.MaxLength = fieldsize;
					mycell.Controls.Add(tb);
					break;
				case "int":
					// Up to nine digits. The regex validator does not check empty input, so blank
					// passes unless the required validator is added.
					expvalidator.ValidationExpression="\\d{0,9}";
					expvalidator.ErrorMessage=fieldnamechina+" 最多允许9位数字";
					tb.MaxLength = 9;
					mycell.Controls.Add(tb);
					mycell.Controls.Add(expvalidator);
					break;
				case "float":
					// Accepts values such as "12" or "1234.56"; a sign, ".5" or "1." fail.
					expvalidator.ValidationExpression = "(\\d{1,}|\\d{1,}\\.\\d{1,})$";
					expvalidator.ErrorMessage=fieldnamechina+" :请输入正确的浮点数字,如: 1234.56";
					tb.MaxLength = 9;
					mycell.Controls.Add(tb);
					mycell.Controls.Add(expvalidator);
					break;
				case "text":
					// The expression excludes apostrophes, so any ' in the input fails validation.
					expvalidator.ValidationExpression="[^']{0,}";
					expvalidator.ErrorMessage=fieldnamechina+" 不允许输入 ' 符号";
					tb.TextMode = TextBoxMode.MultiLine;
					tb.Rows = 3;
					tb.Width = 200;
					tb.MaxLength = 1000;
					mycell.Controls.Add(tb);
					mycell.Controls.Add(expvalidator);
					break;
				case "datetime":
					// Loaded by relative path, given the caller's id and preset to today's date as
					// yyyy-MM-dd.
					cls=(System_Selectdate)base.LoadControl("System_Selectdate.ascx");
					cls.ID=controlid;
					cls.lanvoza_getdatetime=DateTime.Now.Date.ToString("yyyy-MM-dd");
                    mycell.Controls.Add(cls);
					break;
				case "drop":
					mycell.Controls.Add(drop);
					break;
				
			}
			// Date fields never get the required validator. Every other non-nullable type does,
			// including drop-downs.
			if (!isnull && fieldtype != "datetime")
			{
				mycell.Controls.Add(requiredvalidator);
			}
			// Return order is TextBox, then DropDownList, then the date control; exactly one of
			// them is non-null for any fieldtype.
			if(tb!=null)
			{
				return tb;
			}
			else if(drop!=null)
			{
				return drop;	
			}
            else
            {
                return cls;
            }
		}
		#endregion
		#region  功能函式:[收获地址]:将收获地址的信息写到相应的控件中
		/// <summary>
		/// Fills the address controls. For each part, the value comes first from the field_11_*
		/// member, then from Session, else nothing is written. mydrop is read by the text-box
		/// branches, so the select row must come before the text-box rows in the grid.
		/// </summary>
		private void field_11_writhvalue()
		{
			TextBox mytb=null;
			DropDownList mydrop=null; 
			bool drop_enable=false;//是否需要打开文本框

			string field_select=null;
			string field_name=null;
			string field_youbian=null;
			string field_tel=null;
			string field_addree=null;
		
			for (int i=0; i < this.userselect.Items.Count; i++) 
			{
				if((this.userselect.Items[i].Cells[1].FindControl("field_11_select") as DropDownList)!=null)//当是field_select控件时
				{
					mydrop=(userselect.Items[i].Cells[1].FindControl("field_11_select"))as DropDownList;
					if(field_11_select!=null)
					{
						field_select=field_11_select;
					}
					else if(base.Session["field_11_select"]!=null)
					{
						field_select=base.Session["field_11_select"].ToString();
					}
					if(field_select!=null)//是否从session中从session中读取值
					{
						if (mydrop.Items.FindByValue(field_select)!=null)
						{
							mydrop.SelectedIndex=-1;
							mydrop.Items.FindByValue(field_select).Selected=true;
						}
					}
					else
					{
						// With no saved choice, the selection is cleared and item 0 is selected,
						// which is "其它..." (-1), so the address boxes start editable.
						mydrop.SelectedIndex=-1;
						mydrop.SelectedIndex=0;
					}
					
					//如果select的值为-1需要将相应的控件置为可修改
					if(mydrop.SelectedValue=="-1")
					{
						drop_enable=true;
					}
					else
					{
						drop_enable=false;
					}
					// Records the first selection shown. ViewState keeps it across postbacks, so
					// later changes do not overwrite it.
					if(ViewState["firstmydropvalue"]==null)
					{
						//第一次显示
						ViewState.Add("firstmydropvalue",mydrop.SelectedValue);
					}
				}
				if((this.userselect.Items[i].Cells[1].FindControl("field_11_name") as TextBox)!=null)//当是field_11_name控件
				{
					if(field_11_name!=null)
					{
						field_name=field_11_name;
					}
					else if(base.Session["field_11_name"]!=null)
					{
						// Session values fill the box unless the buyer switched to "其它..." from a
						// different first choice. Example: first value 0, now -1 means the box is
						// not filled; first value -1, now -1 means it is filled.
						if((mydrop.SelectedValue!="-1")||((mydrop.SelectedValue=="-1")&&(ViewState["firstmydropvalue"].ToString()=="-1")))
						{
							field_name=base.Session["field_11_name"].ToString();
						}
					}

					mytb=(userselect.Items[i].Cells[1].FindControl("field_11_name"))as TextBox;
					if(field_name!=null)//是否从session中从session中读取值
					{
						mytb.Text=field_name;
					}

				} 
				if((this.userselect.Items[i].Cells[1].FindControl("field_11_youbian") as TextBox)!=null)//当是field_11_youbian控件
				{
					if(field_11_youbian!=null)
					{
						field_youbian=field_11_youbian;
					}
					else if(base.Session["field_11_youbian"]!=null)
					{
						if((mydrop.SelectedValue!="-1")||((mydrop.SelectedValue=="-1")&&(ViewState["firstmydropvalue"].ToString()=="-1")))
						{
							field_youbian=base.Session["field_11_youbian"].ToString();
						}
					}
					mytb=(userselect.Items[i].Cells[1].FindControl("field_11_youbian"))as TextBox;
					if(field_youbian!=null)//是否从session中从session中读取值
					{
						mytb.Text=field_youbian;
					}

				} 
				if((this.userselect.Items[i].Cells[1].FindControl("field_11_tel") as TextBox)!=null)//当是field_11_tel控件
				{
					if(field_11_tel!=null)
					{
						field_tel=field_11_tel;
					}
					else if(base.Session["field_11_tel"]!=null)
					{
						if((mydrop.SelectedValue!="-1")||((mydrop.SelectedValue=="-1")&&(ViewState["firstmydropvalue"].ToString()=="-1")))
						{
							field_tel=base.Session["field_11_tel"].ToString();
						}
					}
					mytb=(userselect.Items[i].Cells[1].FindControl("field_11_tel"))as TextBox;
					if(field_tel!=null)//是否从session中从session中读取值
					{
						mytb.Text=field_tel;
					}

				} 
				if((this.userselect.Items[i].Cells[1].FindControl("field_11_addree") as TextBox)!=null)//当是field_11_addree控件
				{
					if(field_11_addree!=null)
					{
						field_addree=field_11_addree;
					}
					else if(base.Session["field_11_addree"]!=null)
					{
						if((mydrop.SelectedValue!="-1")||((mydrop.SelectedValue=="-1")&&(ViewState["firstmydropvalue"].ToString()=="-1")))
						{
							field_addree=base.Session["field_11_addree"].ToString();
						}
					}
					mytb=(userselect.Items[i].Cells[1].FindControl("field_11_addree"))as TextBox;
					if(field_addree!=null)//是否从session中从session中读取值
					{
						mytb.Text=field_addree;
					}

				}

				// Each item holds one control, so this enables the text box just found only when
				// "其它..." (-1) is selected and disables it otherwise.
				if(mytb!=null)
				{
					
					if(drop_enable==true)
					{
						mytb.Enabled=true;
					}
					else
					{
						mytb.Enabled=false;
					}
				}
			}
		}
		/// <summary>
		/// select的value值发生改变时
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mylist_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs on the address drop-down's postback, after ItemDataBound has recreated the
			// controls.
			DropDownList thisdrop=(DropDownList)sender;
			shop.shopfanction mycls=new shop.shopfanction();
			string[] mystring=null;
			this.field_11_select=thisdrop.SelectedValue;//select
			// Switching to "其它..." from a different first choice clears the members; the check in
			// field_11_writhvalue also skips the Session copy, so no stored values are written
			// into the boxes.
			if((thisdrop.SelectedValue=="-1")&&(ViewState["firstmydropvalue"].ToString()!="-1"))
			{
				field_11_name=null;field_11_youbian=null;field_11_tel=null;field_11_addree=null;
			}

			if(thisdrop.SelectedValue!="-1")
			{
				if(thisdrop.SelectedValue=="0")
				{
					// Value 0 reads the logged-in user's own record by Session userid; it is
					// offered only when userid is set. Any other id reads a saved address from
					// lanvoza_usermore.
					mystring=mycls.fantionGetvalues("select name,youbian,tel,dizhi from lanvoza_user where userid='"+base.Session["userid"].ToString()+"'",4);
				}
				else
				{
					mystring=mycls.fantionGetvalues("select name,youbian,tel,address from lanvoza_usermore where id=@id",4,new System.Data.SqlClient.SqlParameter("@id",thisdrop.SelectedValue));
				}
				// Both queries return the parts in name, postcode, phone, address order, matching
				// these four assignments.
				field_11_name=mystring[0];
				field_11_youbian=mystring[1];
				field_11_tel=mystring[2];
				field_11_addree=mystring[3];

			}
			
			// Rewrites the boxes and their enabled state from the new values.
			field_11_writhvalue();//根据session中的值写控件

		}
		/// <summary>
		/// Per-request holders, not kept in ViewState. They start null on each request and are set
		/// by ItemDataBound from a saved cart line or by the drop-down handler.
		/// </summary>
		private string field_11_select;
		private string field_11_name;
		private string field_11_youbian;
		private string field_11_tel;
		private string field_11_addree;

		#endregion
		
		

	}
}
