/*
 * Lists type 4 promotions in a grid and adds new ones, storing a name, start and end dates, a
 * lower and an upper amount, a discount rate and the allowed user grades. Before a record exists,
 * scope rows in lanvoza_youhuitype are marked thistemp=1 for this session, and images sit in a
 * TEMP folder. After the insert, both are moved onto the new record id. The grid's update, delete
 * and toggle handlers write straight to lanvoza_youhui and then call databind to reload the list.
 * A checkbox switches the upper amount off, and -1 is then stored in its place.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;
namespace lanvoza.NET.hishopadministrator
{
	public class youhui_mane_adio : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label5;
		
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		protected System.Web.UI.WebControls.TextBox youhuiname;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		
		protected System.Web.UI.WebControls.Label Err;
		
		protected System.Web.UI.WebControls.TextBox adio;
		
		protected System.Web.UI.WebControls.RangeValidator goodsadiov1;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		
		protected System.Web.UI.WebControls.Button addyouhui;
		
		protected adminclassgoods2db Adminclassgoods2db1;
		
		protected select_datetime Select_datetime1;
		
		protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1;
		
		protected System.Web.UI.WebControls.TextBox youhuimoney2;
		
		protected System.Web.UI.WebControls.CheckBox youhuimoney2MAX;
		
		protected System.Web.UI.WebControls.RegularExpressionValidator youhuimoney2_v2;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator youhuimoney2_v1;
		
		protected System.Web.UI.WebControls.CompareValidator youhuimoney2_v3;
		
		protected CreatHtmlnow CreatHtmlnow1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            // These two lines run on every request, not just the first, so the scope control
            // always works against lanvoza_youhuitype. Session upimagesurl is set to the TEMP
            // folder, which addyouhui_Click later renames after the new id.
            Adminclassgoods2db1.tablename = "lanvoza_youhuitype";
            Session["upimagesurl"]="upimages/YouhuiImages/TEMP/";
			// Only on first load. On later postbacks the handlers that change data rebind the grid
			// themselves.
			if (!Page.IsPostBack)
			{
				databind();
                Adminclassgoods2db1.baohanxiaji = true;
                Adminclassgoods2db1.baohanxiajiChange = false;
				Adminclassgoods2db1.all=1;
				Adminclassgoods2db1.index=0;
				Adminclassgoods2db1.goodstype=1;
				Adminclassgoods2db1.goodstype2=1;
				Adminclassgoods2db1.goodstype3=1;
				Adminclassgoods2db1.goods=1;
			}
		}
		/// <summary>
		/// Reloads every type 4 row into the grid. It is called after each change so the list
		/// matches the database.
		/// </summary>
		private void databind()
		{
			shopfanction fanction=new shopfanction();
			DataGrid2.DataSource=fanction.fanctiondataset("select * from lanvoza_youhui where youhuitype=4");
			DataGrid2.DataBind();
		}
		protected override void OnInit(EventArgs e)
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
			this.DataGrid2.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_ItemCommand);
			this.DataGrid2.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_CancelCommand);
			this.DataGrid2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_EditCommand);
			this.DataGrid2.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_UpdateCommand);
			this.DataGrid2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_DeleteCommand);
			this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Runs only once the page validators pass, then adds checks those validators can't make.
		/// Each failed check appends a line to Err, and only an empty Err lets the insert go ahead.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
			{
				return;
			}
			Err.Visible=true;
			Err.Text="";
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
            if (Selectgrade1.lanvoza_grade == "")
            {
                Err.Text += "至少应选择一个应用用户等级<br>";
            }
			// An equal start and end also fails, so the period must have positive length.
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			if(Err.Text=="")
			{
				shopfanction fanction=new shopfanction();
				string sql_youhuiname=youhuiname.Text.Replace("'","''");
				string sql_youhuitime=Select_datetime1.getnowdate.ToString();
				string sql_youhuitime2=Select_datetime1.getdate.ToString();
				string sql_youhuimoney=youhuimoney.Text;
				string sql_youhuimoney2;
				// When the checkbox is ticked, -1 is written in place of the upper amount; the
				// textbox and its validators are disabled in that state.
				if(youhuimoney2MAX.Checked)
				{
					sql_youhuimoney2="-1";
				}
				else
				{
					sql_youhuimoney2=youhuimoney2.Text;
				}
				string sql_youhuitype="4";
				string sql_youhuizengsongtype=adio.Text.Trim();//在这个字段插入 折扣率
				// The two amounts and the rate go in unquoted as numeric values, while the name,
				// dates and grade are quoted text.
				string sql="insert into lanvoza_youhui "+
					"(youhuiname,youhuitime,youhuitime2,youhuimoney,youhuimoney2,youhuitype,youhuizengsongtype,usergrade) values ('"+
					sql_youhuiname+"','"+sql_youhuitime+"','"+sql_youhuitime2+"',"+sql_youhuimoney+","+sql_youhuimoney2+","+sql_youhuitype+
					","+sql_youhuizengsongtype+",'"+Selectgrade1.lanvoza_grade+"')";
				string back=fanction.fanctiondatabase(sql);
				// fanctiondatabase returns "ok" on success and otherwise the error text shown
				// here. Returning stops the method before the id lookup.
				if(back!="ok")
				{
					Err.Text="在添加数据到数据库时出现以下错误:<br>"+back;
					return;
				}
				// The newest id is taken to be the row just inserted. Every step below depends on
				// it, so these steps must come after the insert.
				string sql_youhuiid=fanction.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc");//得到ID
				// Scope rows added during this session before the record had an id are attached to
				// it, and their temporary flag is cleared.
				fanction.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid="+sql_youhuiid+" where thistemp=1 and  sessionid='"+Session.SessionID+"'");//把类型归正
				
				// Example: with id 57, the TEMP folder becomes upimages/YouhuiImages/57/. The HTML
				// text and the lanvoza_file urls below are rewritten from the TEMP path to the id
				// path, so links follow the move.
				if(System.IO.Directory.Exists(Server.MapPath("../upimages/YouhuiImages/TEMP/")))//移动临时文件夹
				{
					System.IO.Directory.Move(Server.MapPath("../upimages/YouhuiImages/TEMP/"),Server.MapPath("../upimages/YouhuiImages/"+sql_youhuiid+"/"));
				}
                string youhuitext = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                youhuitext = youhuitext.Replace("upimages//YouhuiImages/TEMP/", "upimages//YouhuiImages/" + sql_youhuiid + "/");
				fanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/YouhuiImages/TEMP/','upimages/YouhuiImages/"+sql_youhuiid+"/') where fileurl like 'upimages/YouhuiImages/TEMP/%'");//修改数据库中的上传文件
				fanction.fanctiondatabase("update lanvoza_youhui set text='"+youhuitext+"' where id="+sql_youhuiid);
				// Response.End stops the page here, so the success script is the whole response.
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新满额打折方案成功！","youhui_mane_adio.aspx"));
				Response.End();
			}
		}

		/// <summary>
		/// Adds a delete confirmation to the link in cell 8 and sets up the two toggle buttons in
		/// cells 9 and 10. Each button's CommandArgument, "0" or "1", is the value
		/// DataGrid2_ItemCommand writes to the database.
		/// </summary>
		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DataRowView dr=(DataRowView)e.Item.DataItem;
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.SelectedItem)
			{
				LinkButton lb=(LinkButton)((System.Web.UI.WebControls.TableRow)e.Item).Cells[8].Controls[0];
				lb.Attributes.Add("onclick","return confirm('确定要删除吗?')");
				Button btnenabled=(System.Web.UI.WebControls.Button)((System.Web.UI.WebControls.TableRow)e.Item).Cells[10].Controls[0];
				Button btnvisible=(System.Web.UI.WebControls.Button)((System.Web.UI.WebControls.TableRow)e.Item).Cells[9].Controls[0];
				// A selected row gets both toggles disabled.
				if(e.Item.ItemType==ListItemType.SelectedItem)
				{
					btnenabled.Enabled=false;
					btnvisible.Enabled=false;
				}
				else
				{
					btnenabled.Enabled=true;
					btnvisible.Enabled=true;
					bool visible=(bool)dr["visible"];
					bool enabled=(bool)dr["enabled"];
					if(enabled)
					{
						btnvisible.Text="不在前台显示";
						btnvisible.CommandArgument="0";
					}
					else
					{
						btnvisible.Text="在前台显示";
						btnvisible.CommandArgument="1";
					}
					if(visible)
					{
						btnenabled.Text="禁用此优惠";
						btnenabled.CommandArgument="0";
					}
					else
					{
						btnenabled.Text="启用此优惠";
						btnenabled.CommandArgument="1";
					}
				}
			}
		}

		/// <summary>
		/// Setting EditItemIndex and rebinding renders that row with edit textboxes, which
		/// DataGrid2_UpdateCommand reads back.
		/// </summary>
		private void DataGrid2_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid2.EditItemIndex=e.Item.ItemIndex;		
			databind();
		}

		private void DataGrid2_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{		
			DataGrid2.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Checks each edited value and collects every failure message in Label5. The row is
		/// written only when all six flags are true, and its id is taken from the text of cell 0.
		/// </summary>
		private void DataGrid2_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Label5.Visible=false;
			Label5.Text="";

			bool bo1;
			bool bo2;
			bool bo3;
			bool bo4;
			bool bo5;
			bool bo6=false;

							// Cells 1 and 5 are read through their first control, while the amount
							// and the two dates come from textboxes found by id.
							TextBox tb1=new TextBox();
							tb1=(TextBox)((System.Web.UI.WebControls.TableRow)e.Item).Cells[1].Controls[0];
							if(tb1.Text=="")
							{
								Label5.Visible=true;
								Label5.Text+="更改后的商品名不能为空<br>";
								bo1=false;
							}
							else
							{
								bo1=true;
							}

							TextBox tb2=new TextBox();
							tb2=(TextBox)e.Item.FindControl("TextBox1");
							double money=0;
							try
							{
								money=Convert.ToDouble(tb2.Text);
								bo2=true;
							}
							catch
							{
								bo2=false;
								Label5.Visible=true;
								Label5.Text+="更改后的金额不能为空并且必须为一个数字<br>";
							}

							TextBox tb3=new TextBox();
							tb3=(TextBox)e.Item.FindControl("TextBox2");
							try
							{
                                Convert.ToDateTime(tb3.Text);
								bo3=true;
							}
							catch
							{
								bo3=false;
								Label5.Visible=true;
								Label5.Text+="更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
							}

							TextBox tb4=new TextBox();
							tb4=(TextBox)e.Item.FindControl("TextBox3");
							try
							{
                                Convert.ToDateTime(tb4.Text);
								bo4=true;
							}
							catch
							{
								bo4=false;
								Label5.Visible=true;
								Label5.Text+="更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
							}
							// bo6, the date-order check, runs only when both dates parsed.
							// Otherwise it stays false, so an unparsable date alone blocks the
							// update.
							if(bo3)
							{
								if(bo4)
								{
                                    if (Convert.ToDateTime(tb3.Text) < Convert.ToDateTime(tb4.Text))
									{
										bo6=true;
									}
									else
									{
										bo6=false;
										Label5.Visible=true;
										Label5.Text+="更改后的起始时间必须要比更改后的终止时间早";
									}
								}
							}
							
							double dbl=0;
							string str=((TextBox)((System.Web.UI.WebControls.TableRow)e.Item).Cells[5].Controls[0]).Text;
							// An empty string is rejected before hishopcheck_isdouble is called.
							if(str==""||!hishopcheck.hishopcheck_isdouble(str))
							{
								bo5=false;
								Label5.Visible=true;
								Label5.Text+="修改后的折率必须为一个大于0小于10的数字";
							}
							else
							{
								bo5=true;
								dbl=Convert.ToDouble(str);
							}

							if(bo1)
							{
								if(bo2)
								{
									if(bo3)
									{
										if(bo4)
										{
											if(bo6)
											{
												if(bo5)
												{
													string strb;
													shopfanction fun=new shopfanction();
													// money is formatted with the invariant culture so
													// its decimal point is always '.'. The dates are
													// sent as typed, with their quotes doubled.
													strb=fun.fanctiondatabase("update  lanvoza_youhui set youhuiname='"+tb1.Text.Replace("'","''")+"',youhuimoney="+
														money.ToString(System.Globalization.CultureInfo.InvariantCulture)+",youhuitime='"+tb3.Text.Replace("'","''")+"',"+
														"youhuitime2='"+tb4.Text.Replace("'","''")+"',youhuizengsongtype="+dbl+" where id="+
														((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text+"");
													// Even when the write fails, edit mode ends and the
													// grid reloads, with Label5 showing the error.
													if(strb!="ok")
													{
														Label5.Visible=true;
														Label5.Text="在更改到数据库时现了以下错误："+"<br>"+strb;
													}
													DataGrid2.EditItemIndex=-1;
													databind();
												}
											}
										}
									}
								}
							}
		}

		/// <summary>
		/// Removes the promotion, then its rows in lanvoza_youhuigoods and lanvoza_youhuitype, all
		/// keyed by the id in cell 0.
		/// </summary>
		private void DataGrid2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction fun=new shopfanction();
			fun.fanctiondatabase("delete lanvoza_youhui where id="+((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
			fun.fanctiondatabase("delete lanvoza_youhuigoods where youhuiid="+((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
			fun.fanctiondatabase("delete lanvoza_youhuitype where youhuiid="+((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
			databind();
		}

		/// <summary>
		/// CommandName picks the column, visible or enabled, and the CommandArgument set in
		/// DataGrid2_ItemDataBound supplies the 0 or 1 written. Any other command name only
		/// rebinds.
		/// </summary>
		private void DataGrid2_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction fun=new shopfanction();
			if(e.CommandName=="visible")
			{
				fun.fanctiondatabase("update lanvoza_youhui set visible="+e.CommandArgument+" where id="+((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
			}
			if(e.CommandName=="enabled")
			{
				fun.fanctiondatabase("update lanvoza_youhui set enabled="+e.CommandArgument+" where id="+((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
			}
			databind();
		}

		/// <summary>
		/// Disabling the validators along with the textbox keeps Page.IsValid from failing on an
		/// empty upper amount while the checkbox is ticked. Unticking restores both.
		/// </summary>
		private void youhuimoney2MAX_CheckedChanged(object sender, System.EventArgs e)
		{
			if(youhuimoney2MAX.Checked)
			{
				youhuimoney2.Enabled=false;
				youhuimoney2_v1.Enabled=false;
				youhuimoney2_v2.Enabled=false;
				youhuimoney2_v3.Enabled=false;
			}
			else
			{
				youhuimoney2.Enabled=true;
				youhuimoney2_v1.Enabled=true;
				youhuimoney2_v2.Enabled=true;
				youhuimoney2_v3.Enabled=true;
			}
		}
	}
}
