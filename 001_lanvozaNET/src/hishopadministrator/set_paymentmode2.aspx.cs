/*
 * Serves an admin page that adds payment modes and edits, hides or deletes the ones stored in
 * lanvoza_paymentmode. Page_Load fills the area checklist and the list of existing modes.
 * Radioselectmode then picks which input panel is shown. Send and return key/value rows for the
 * online-bank type are stored first in lanvoza_paymentmodexx as rows with istemp=1, tied to the
 * current session id. addpaymentmode_Click validates the shared fields, asks one addtypeNmode
 * builder for the insert statement, and runs it. It then takes the newest id and moves the TEMP
 * upload folder and stored paths onto that id. Last, it writes the extra columns and, for type 2,
 * attaches the session's temporary rows to the new mode.
 */
namespace lanvoza.NET.hishopadministrator 
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Globalization;

	public class set_paymentmode2 : System.Web.UI.Page
	{
		protected Label Err;
		protected DataGrid arealist;
		protected Panel Panel0;
		protected Panel Panel1;
		protected Panel Panel2;
		protected RadioButtonList RadioButtonList3;
		protected Button addpaymentmode;
		protected RadioButtonList Radioselectmode;
		protected Panel Panel3;
		protected Panel Panel4;
		protected HtmlTable netmodereturn;
		protected TextBox netcustomvalues;
		protected TextBox name;
		protected TextBox youbian;
		protected TextBox huikuandizhi;
		protected TextBox payee;
		protected TextBox yinhangdizhi;
		protected TextBox yinghangname;
		protected TextBox card;
		protected TextBox netyinhangdizhi;
		protected TextBox gatewayuri;
		protected TextBox netkey;
		protected RadioButtonList netvalues;
		protected TextBox netreturnkey;
		protected TextBox netreturnvalues;
		protected Button addreturnvalues;
		protected DataGrid listvalues;
		protected TextBox orderidnum;
		protected Label orderidnumlabel;
		protected Label Err2;
		protected Label Err3;
		protected DataGrid listreturnvalues;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected TextBox cardname;
		protected RequiredFieldValidator RequiredFieldValidator3;
		protected RequiredFieldValidator RequiredFieldValidator4;
		protected RequiredFieldValidator RequiredFieldValidator5;
		protected RequiredFieldValidator RequiredFieldValidator6;
		protected RequiredFieldValidator RequiredFieldValidator7;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected RequiredFieldValidator RequiredFieldValidator8;
		protected CheckBoxList areaid;
		protected Label adderr;
		protected HtmlInputFile File1;
		protected Panel Panel5;
		protected Panel Panel6;
		protected TextBox ipay_no;
		protected TextBox ipay_pass;
		protected TextBox ipay_getway;
		protected Panel Panel7;
		protected TextBox onestpay_getgay;
		protected TextBox onepay_username;
		protected Panel Panel8;
		protected Panel Panel9;
		protected TextBox west_payee;
		protected TextBox west_addree;
		protected Panel Panel10;
		protected TextBox _8848_getway;
		protected TextBox _8848_no;
		protected CheckBox _8848_check;
		protected Literal ipay_returnurl;
		protected TextBox chinaebank_no;
		protected TextBox chinaebank_getway;
		protected Panel Panel11;
		protected TextBox chinaebank_pass;
		protected TextBox oips_no;
		protected TextBox oips_getway;
		protected Literal oips_returnurl;
		protected Panel Panel12;
		protected TextBox westpay_no;
		protected TextBox westpay_getway;
		protected Panel Panel13;
		protected TextBox paypal_no;
		protected TextBox paypal_getway;
		protected Panel Panel14;
		protected TextBox payex_pass;
		protected TextBox payex_no;
		protected TextBox payex_getway;
		protected Panel Panel15;
		protected Button addnetalues;
		protected CheckBox isbai;
		protected RangeValidator RangeValidator1;
		protected TextBox paymoney;
		protected RequiredFieldValidator RequiredFieldValidator9;
		protected CheckBox paytype_0;
		protected CheckBox paytype_1;
		protected CreatHtmlnow CreatHtmlnow1;


		/// <summary>
		/// Stores the TEMP upload folder in session on every request, postbacks included. The
		/// first-load block then shows only Panel0. Panels 9 to 15 are not set here, so their
		/// starting visibility comes from the markup.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			// 在此处放置用户代码以初始化页面
			Session["upimagesurl"]="upimages/payment/TEMP/";
			if(!Page.IsPostBack)
			{

				Panel0.Visible=true;
				Panel1.Visible=false;
				Panel2.Visible=false;
				Panel3.Visible=false;
				Panel4.Visible=false;
				Panel5.Visible=false;
				Panel6.Visible=false;
				Panel7.Visible=false;
				Panel8.Visible=false;
		
		
				netmodereturn.Visible=false;
				netcustomvalues.Visible=false;

				areaid.DataTextField="area";
				areaid.DataValueField="id";
				lanvoza.NET.shop.shopfanction fanc=new lanvoza.NET.shop.shopfanction();
				areaid.DataSource=fanc.fanctiondataset("select * from lanvoza_paymentarea order by id desc");

				areaid.DataBind();

				bindarealist();
				// A mode cannot be added without an area. When the area table is empty, a script
				// goes out and Response.End stops the page, so none of the later setup runs.
				if(areaid.Items.Count<=0)
				{
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("应至少添加一项应用范围才能添加支付方法","set_paymentmode.aspx"));
					Response.End();
				}

				ipay_returnurl.Text="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"].Replace("hishopadministrator/set_paymentmode2.aspx","payreturn.aspx?paytype=ipay");
			
				oips_returnurl.Text="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"].Replace("hishopadministrator/set_paymentmode2.aspx","payreturn.aspx?paytype=oips");
			
			}

		}

		#region Web Form 设计器生成的代码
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
			this.arealist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_CancelCommand);
			this.arealist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_EditCommand);
			this.arealist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_UpdateCommand);
			this.arealist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_DeleteCommand);
			this.arealist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.arealist_ItemDataBound);
			this.Radioselectmode.SelectedIndexChanged += new System.EventHandler(this.Radioselectmode_SelectedIndexChanged);
			this.listvalues.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.listvalues_DeleteCommand);
			this.listvalues.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.listvalues_ItemDataBound);
			this.netvalues.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.addnetalues.Click += new System.EventHandler(this.addnetalues_Click);
			this.RadioButtonList3.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList3_SelectedIndexChanged);
			this.listreturnvalues.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.listreturnvalues_DeleteCommand);
			this.addreturnvalues.Click += new System.EventHandler(this.addreturnvalues_Click);
			this.addpaymentmode.Click += new System.EventHandler(this.addpaymentmode_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Shows exactly one of Panel0 to Panel15: the one whose number equals the selected value.
		/// For example, value "7" makes Panel7 visible and hides every other panel found. Panels
		/// that FindControl cannot reach from the page are skipped. The method expects an item to
		/// be selected, because SelectedItem.Value is parsed as an int on each pass.
		/// </summary>
		private void Radioselectmode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
			for(int i=0;i<=15;i++)
			{
				if( Page.FindControl("Panel"+i.ToString())!=null)
				{
		
					Panel _Panel=(Panel)Page.FindControl("Panel"+i.ToString());
		
					if(i==int.Parse(Radioselectmode.SelectedItem.Value))
					{
						_Panel.Visible=true;
					}
					else
					{
						_Panel.Visible=false;
					
					}
				}
			}

			// Type 5 switches off and clears paytype_1. Every other type re-enables and re-checks
			// it, which overrides anything the admin had set before changing type.
			if(Radioselectmode.SelectedValue=="5")
			{
				paytype_1.Enabled=false;
				paytype_1.Checked=false;
			}
			else
			{
				paytype_1.Enabled=true;
				paytype_1.Checked=true;
			
			}
		
		}

		/// <summary>
		/// Value "0" hides the return key/value table. Any other value shows it.
		/// </summary>
		private void RadioButtonList3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(RadioButtonList3.SelectedItem.Value=="0")
			{
				netmodereturn.Visible=false;
			}
			else
			{
				netmodereturn.Visible=true;
			}
		}

		/// <summary>
		/// "-1" means a custom value, so the free-text box is shown. "[orderid]" shows the
		/// order-number digit-count box instead. Any other placeholder needs neither box.
		/// </summary>
		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(netvalues.SelectedItem.Value=="-1")
			{
				netcustomvalues.Visible=true;
				orderidnum.Visible=false;
				orderidnumlabel.Visible=false;
			}
			else if(netvalues.SelectedItem.Value=="[orderid]")
			{
				netcustomvalues.Visible=false;
				orderidnum.Visible=true;
				orderidnumlabel.Visible=true;
			
			}
			else
			{
				netcustomvalues.Visible=false;
				orderidnum.Visible=false;
				orderidnumlabel.Visible=false;
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a '...' SQL literal. For example, O'Neil
		/// becomes O''Neil. Null passes through as null. Every text value that goes into the
		/// concatenated SQL below goes through here, except the area list, the image path and the
		/// session id.
		/// </summary>
		private static string sqlstr(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		#region bind
		/// <summary>
		/// Loads all modes, newest first. arealist_ItemDataBound and the command handlers read
		/// cells by position, so the grid's column order has to match these fields, with the id in
		/// cell 0.
		/// </summary>
		private void bindarealist()
		{
			lanvoza.NET.shop.shopfanction hifanction =new  lanvoza.NET.shop.shopfanction();
			string sql="select id,name,type,datetime,visible from lanvoza_paymentmode order by id desc";
			arealist.DataSource=hifanction.fanctiondataset(sql);
			arealist.DataBind();
		}
		/// <summary>
		/// Lists only the current session's unsaved send rows (type 0). Rows already attached to a
		/// mode have istemp=0 and drop out.
		/// </summary>
		private void bindlistvalues()
		{
			lanvoza.NET.shop.shopfanction hifanction =new  lanvoza.NET.shop.shopfanction();
			string sql="select * from lanvoza_paymentmodexx where istemp=1 and type=0 and sessionid='"+Session.SessionID+"' order by id desc";
			listvalues.DataSource=hifanction.fanctiondataset(sql);
			listvalues.DataBind();
		}
		/// <summary>
		/// Same as bindlistvalues, but for the session's unsaved return rows (type 1).
		/// </summary>
		private void bindlistreturnvalues()
		{
			lanvoza.NET.shop.shopfanction hifanction =new  lanvoza.NET.shop.shopfanction();
			string sql="select * from lanvoza_paymentmodexx where istemp=1 and type=1 and sessionid='"+Session.SessionID+"' order by id desc";
			listreturnvalues.DataSource=hifanction.fanctiondataset(sql);
			listreturnvalues.DataBind();
		}
		#endregion

		#region arealist_操作
		/// <summary>
		/// Rewrites each row for display: the numeric type code in cell 2 becomes a name for codes
		/// 0 to 15, and any other code is left as stored. The delete link in cell 7 gets a confirm
		/// prompt.
		/// </summary>
		private void arealist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		
			if  (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem
				|| e.Item.ItemType == ListItemType.EditItem)
			{
				switch(e.Item.Cells[2].Text)
				{
					case "0":e.Item.Cells[2].Text="邮政方式";break;
					case "1":e.Item.Cells[2].Text="银行方式";break;
					case "2":e.Item.Cells[2].Text="网上银行";break;
					case "3":e.Item.Cells[2].Text="货到付款";break;
					case "4":e.Item.Cells[2].Text="其它方式";break;
					case "5":e.Item.Cells[2].Text="预付款方式";break;

					case "6":e.Item.Cells[2].Text="Ipay在线支付";break;
					case "7":e.Item.Cells[2].Text="1st-PAY在线支付";break;
					case "8":e.Item.Cells[2].Text="信用卡支付";break;
					case "9":e.Item.Cells[2].Text="西联支持";break;
					case "10":e.Item.Cells[2].Text="8848在线支付";break;
					case "11":e.Item.Cells[2].Text="网银在线支付";break;
					case "12":e.Item.Cells[2].Text="中文网服在线支付";break;
					case "13":e.Item.Cells[2].Text="WestPay 西部支付";break;
					case "14":e.Item.Cells[2].Text="PayPal支付方式";break;
					case "15":e.Item.Cells[2].Text="PayEx支付方式";break;


				}

				LinkButton deletebutton=(LinkButton)e.Item.Cells[7].Controls[0];
				deletebutton.Attributes.Add("onclick","return confirm('确实要删除吗?建议用隐藏以达到相同效果')");


				// Cell 3 holds a template. In normal rows it has a label showing one of two fixed
				// texts, chosen by whether visible is "True". In the edit row it has a dropdown
				// instead.
				DataRowView rowview=(DataRowView) e.Item.DataItem;
				if  (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
				{
					Label nowtext=(Label)e.Item.Cells[3].Controls[1];

				
					if(rowview.Row["visible"].ToString()=="True")
					{
						nowtext.Text="否";            
					}
					else
					{
						nowtext.Text="是"; 
					}

				}
				else
				{
					DropDownList nowtext=(DropDownList)e.Item.Cells[3].Controls[1];

					if(rowview.Row["visible"].ToString()=="True")
					{
						// Index 1 stands for visible True and index 0 for False.
						// arealist_UpdateCommand writes the chosen item's value straight into the
						// visible column, so the dropdown's item order and values must follow this
						// mapping.
						nowtext.SelectedIndex=1;
					}
					else
					{
						nowtext.SelectedIndex=0; 
					}
					// Turning off validation on the Cancel link lets the edit be cancelled even
					// while the add-form validators on the same page would fail.
					LinkButton CancelButton=(LinkButton)e.Item.Cells[5].Controls[0];
					CancelButton.CausesValidation = false	;


				}


					
						
		

			}
	

		}

		/// <summary>
		/// Setting EditItemIndex alone does not change the output. The rebind is what renders the
		/// edit template for that row.
		/// </summary>
		private void arealist_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{		
			arealist.EditItemIndex = e.Item.ItemIndex;
			bindarealist();	

		}

		private void arealist_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=false;
			arealist.EditItemIndex=-1;
			bindarealist();
		
		}

		/// <summary>
		/// Reads the row id from cell 0 and the new name from the text box in cell 1. The name is
		/// rejected when it is empty or when fantionCompareEepeat returns 1 for another row with
		/// the same name; "id&lt;&gt;" excludes the row being edited.
		/// </summary>
		private void arealist_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=true;
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			TextBox _name=(TextBox)e.Item.Cells[1].Controls[0];
			

			
			string vname=sqlstr(_name.Text.Trim());
			if(vname==""||fanction.fantionCompareEepeat("select id from lanvoza_paymentmode where name='"+vname+"' and id<>"+e.Item.Cells[0].Text)==1)
			{
				Err.Text="编辑后的支付方式名称不能为空,并且不能与其它的支付方式重名";
				return;
			}
			
			DropDownList _visible=(DropDownList)e.Item.Cells[3].Controls[1];

			// fanctiondatabase returns "ok" on success and error text otherwise; the branches
			// below depend on that. On failure, EditItemIndex is reset but the grid is not rebound
			// in this handler.
			string fanctionvalue=fanction.fanctiondatabase("update lanvoza_paymentmode set name='"+vname+"',visible="+_visible.SelectedItem.Value+" where id="+e.Item.Cells[0].Text);

			if(fanctionvalue=="ok")
			{
				Err.Text="编辑成功";
				arealist.EditItemIndex=-1;
				bindarealist();
			}
			else
			{
				Err.Text="在修改到数据库时出现以下错误:<br>" + fanctionvalue;
				arealist.EditItemIndex=-1;	
			}
		}
		
		/// <summary>
		/// Deletes the mode and then its detail rows. Each fanctiondatabase call returns "ok" on
		/// success, so the two results joined give "okok" only when both succeed. Any error text
		/// breaks the match and is shown. The mode row is deleted even if the detail delete then
		/// fails.
		/// </summary>
		private void arealist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			Err.Visible=true;

			string eror=fanction.fanctiondatabase("delete lanvoza_paymentmode where id="+e.Item.Cells[0].Text);
			eror+=fanction.fanctiondatabase("delete lanvoza_paymentmodexx where modeid="+e.Item.Cells[0].Text);
			if(eror=="okok")
			{
				// After a full success, the mode's upload folder is removed recursively. The
				// lanvoza_file records whose path starts with that folder are deleted too, so
				// files and their records go together.
				if(Directory.Exists(Server.MapPath("../upimages/payment/"+e.Item.Cells[0].Text+"/")))
				{
					Directory.Delete(Server.MapPath("../upimages/payment/"+e.Item.Cells[0].Text+"/"),true);
				}
				fanction.fanctiondatabase("delete lanvoza_file where fileurl like 'upimages/payment/"+e.Item.Cells[0].Text+"/%'");
				Err.Text="删除成功";
			}
			else
			{
				Err.Text="在删除时出现以下错误:<br>"+eror;
			}
			arealist.EditItemIndex=-1;	
			
			bindarealist();
		}
		#endregion


		#region listvalues_操作
		/// <summary>
		/// Turns the stored placeholders in cell 2 into display text. In cell 3, a digit count of
		/// -1 is shown as a no-limit label.
		/// </summary>
		private void listvalues_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if  (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				if(e.Item.Cells[2].Text=="[orderid]")
				{
					e.Item.Cells[2].Text="定单号";
				}
				if(e.Item.Cells[2].Text=="[totalmoney]")
				{
					e.Item.Cells[2].Text="总金额";
				}
				if(e.Item.Cells[2].Text=="[datetime]")
				{
					e.Item.Cells[2].Text="定单发送日期";
				}
				if(e.Item.Cells[3].Text=="-1")
				{
					e.Item.Cells[3].Text = "不限制";
				}
			}
			
		}

		/// <summary>
		/// Deletes one unsaved send row by the id in cell 0, then rebinds so the list matches the
		/// table.
		/// </summary>
		private void listvalues_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			string eror;
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			eror=fanction.fanctiondatabase("delete lanvoza_paymentmodexx where id="+e.Item.Cells[0].Text);
			if(eror=="ok")
			{
				Err2.Text="删除成功";
			}
			else
			{
				Err2.Text="在删除时出现以下错误:<br>"+eror;
			}
			bindlistvalues();
		}

		/// <summary>
		/// Same as listvalues_DeleteCommand, for the return rows, with messages going to Err3.
		/// </summary>
		private void listreturnvalues_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			string eror;
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			eror=fanction.fanctiondatabase("delete lanvoza_paymentmodexx where id="+e.Item.Cells[0].Text);
			if(eror=="ok")
			{
				Err3.Text="删除成功";
			}
			else
			{
				Err3.Text="在删除时出现以下错误:<br>"+eror;
			}
			bindlistreturnvalues();
		}
		#endregion

		#region 增加方式
		/// <summary>
		/// Adds one unsaved send key/value row for this session. The value is either the custom
		/// text (when "-1" is selected) or the selected placeholder itself. orderidnums stays the
		/// literal SQL text null unless the placeholder is [orderid].
		/// </summary>
		private void addnetalues_Click(object sender, System.EventArgs e)
		{
			string eror;
			string netkeys=sqlstr(netkey.Text.Trim());
			string netvaluess;
			string orderidnums="null";
						
			string erors="";
			if(netvalues.SelectedItem.Value=="-1")
			{
				netvaluess=sqlstr(netcustomvalues.Text.Trim());

			}
			else
			{
				netvaluess=sqlstr(netvalues.SelectedItem.Value);

			}
			if(netvalues.SelectedItem.Value=="[orderid]")
			{
				// An empty digit count for [orderid] is stored as -1, which the list shows as no
				// limit.
				if(orderidnum.Text.Trim()=="")
				{
					orderidnums="-1";
				}
				else
				{
					orderidnums=orderidnum.Text.Trim();
				}
			}

			if(netkeys==""||netvaluess=="")
			{
				erors="发送的键名或值不能为空";
			}
			// Any other count must be a number from 1 to 10. hishopcheck_isnum runs first, so
			// int.Parse is only reached for numeric text. For example, "12" adds the range error
			// and "" was already turned into -1. This error and the empty-key error both add to
			// erors, so one message can report both.
			if(orderidnums!="-1" && orderidnums!="null")
			{
				if(!(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(orderidnums) && int.Parse(orderidnums)>=1 && int.Parse(orderidnums)<=10))
				{
					erors+="<br>发送订单的位数应为空,或为 1-10 之间的值";
				}
			}

			if(erors!="")
			{
				Err2.Text=erors;
				return;

			}
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			// Keys must be unique among this session's unsaved send rows. A key already saved to a
			// mode (istemp=0) does not count.
			if(fanction.fantionCompareEepeat("select id from lanvoza_paymentmodexx where thekey='"+netkeys+"' and istemp=1 and type=0 and sessionid='"+Session.SessionID+"'")==1)
			{
				Err2.Text="己经重名的键名存在,不能添加";
				return;
			}
			// The insert leaves istemp out, while every lookup filters on istemp=1, so the row
			// only appears if the table's default sets it to 1. orderidnums goes in unquoted, so
			// it becomes either NULL or a number.
			eror="insert into lanvoza_paymentmodexx (thekey,thevalue,ordernum,type,sessionid) values ('"+netkeys+"','"+netvaluess+"',"+orderidnums+",0,'"+Session.SessionID+"')";

			erors=fanction.fanctiondatabase(eror);
			if(erors=="ok")
			{
				Err2.Text="添加新发送键/值成功.";
			}
			else
			{
				Err2.Text="在添加新发送键/值时出现以下错误:<br>" + erors;
			}
			bindlistvalues();

		}

		/// <summary>
		/// Adds an unsaved return row (type 1). Only the key is required; the value may be empty.
		/// The key must be unique among this session's unsaved return rows.
		/// </summary>
		private void addreturnvalues_Click(object sender, System.EventArgs e)
		{
			string eror;
			string netkeys=sqlstr(netreturnkey.Text.Trim());
			string netvaluess=sqlstr(netreturnvalues.Text.Trim());
			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			if(netkeys=="")
			{
				Err3.Text="返回的键名不能为空";
				return;

			}
		
			if(fanction.fantionCompareEepeat("select id from lanvoza_paymentmodexx where thekey='"+netkeys+"' and istemp=1 and type=1 and sessionid='"+Session.SessionID+"'")==1)
			{
				Err3.Text="己有重复的键名存在，不能添加";
				return;
			}
			eror="insert into lanvoza_paymentmodexx (thekey,thevalue,type,sessionid) values ('"+netkeys+"','"+netvaluess+"',1,'"+Session.SessionID+"')";

			string erors=fanction.fanctiondatabase(eror);
			if(erors=="ok")
			{
				Err3.Text="添加新发送键/值成功.";
			}
			else
			{
				Err3.Text="在添加新发送键/值时出现以下错误:<br>" + erors;
			}
			bindlistreturnvalues();


		}
		/// <summary>
		/// Validation errors collect in eror, so the name, area and upload problems are all
		/// reported together before anything is written.
		/// </summary>
		private void addpaymentmode_Click(object sender, System.EventArgs e)
		{
			adderr.Visible=true;
			string eror="";
			string _name="";
			string _images="";
			string _areaid="";
			string sql="";

			lanvoza.NET.shop.shopfanction fanction=new lanvoza.NET.shop.shopfanction();
			if(name.Text.Trim()=="")
			{
				eror="支付方式名不能为空";
			}
			else
			{
				// fantionCompareEepeat returning 1 means a mode with this name already exists.
				// _name is set only when the name is new.
				int bl=fanction.fantionCompareEepeat("select id from lanvoza_paymentmode where name='"+sqlstr(name.Text.Trim())+"'");
				if(bl==1)
				{
					eror="有重复的支付方式名存在,请换一个名字后再添加";
				}
				else
				{
					_name=sqlstr(name.Text.Trim());
				}

			}

			if(areaid.SelectedIndex==-1)
			{
				eror+="<br>请至少选择一个支付范围";

			}
			else
			{
				// Builds a comma-wrapped id list. For example, selecting areas 3 and 5 gives
				// ",3,5,".
				_areaid=",";
				foreach (ListItem li in areaid.Items)
				{
					if (li.Selected)
					{
						_areaid+=li.Value+",";
						
					}
				}
			}

			lanvoza.NET.tables.ctables cti;


			// upimage returns a path beginning with "upimages" on success, and any other text is
			// treated as an error message. The file goes into the TEMP folder, because the mode's
			// id does not exist yet.
			if(File1.PostedFile.FileName!="")
			{
				cti=new lanvoza.NET.tables.ctables();
				_images=cti.upimage(File1,"flash","upimages/payment/TEMP");
				if(_images.Substring(0,8)!="upimages")
				{
					eror+="<br>在上传图片时出现以下错误:<br>"+_images;
				}
				
			}
			
			if(eror!="")
			{
				adderr.Text=eror;
				return;
			}

			string _paymoney="";
			try
			{
				// Parsing with the invariant culture and writing the result back makes sure the
				// number uses '.' before it goes unquoted into the later UPDATE. For example,
				// "12.50" stays "12.50" and "1e2" becomes "100". Empty or non-numeric input ends
				// the request with a message.
				_paymoney=decimal.Parse(paymoney.Text.Trim(),NumberStyles.Float,CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			}
			catch(Exception)
			{
				adderr.Text="支付金额必须为数字";
				return;
			}
			
		
			// Types 3, 4, 5 and 8 have no extra fields, so they share one builder that writes the
			// selected code as the type. Every other known type has its own builder.
			switch(Radioselectmode.SelectedItem.Value)
			{
				case "0":
					sql=addtype0mode(_name,_images,_areaid);break;
				case "1":
					sql=addtype1mode(_name,_images,_areaid);break;
				case "2":
					sql=addtype2mode(_name,_images,_areaid);break;
				case "3":
				case "4":
				case "5":
				case "8":
					sql=addtype3_4mode(_name,_images,_areaid);break;
				case "6":
					sql=addtype6mode(_name,_images,_areaid);break;
				case "7":
					sql=addtype7mode(_name,_images,_areaid);break;
				case "9":
					sql=addtype9mode(_name,_images,_areaid);break;
				case "10":
					sql=addtype10mode(_name,_images,_areaid);break;
				case "11":
					sql=addtype11mode(_name,_images,_areaid);break;
				case "12":
					sql=addtype12mode(_name,_images,_areaid);break;
				case "13":
					sql=addtype13mode(_name,_images,_areaid);break;
				case "14":
					sql=addtype14mode(_name,_images,_areaid);break;
				case "15":
					sql=addtype15mode(_name,_images,_areaid);break;
				default:
					break;
			}
			if(sql=="err")
			{
				adderr.Text="未通过验证!";
				return;
			}
				
			eror=fanction.fanctiondatabase(sql);
			if(eror!="ok")
			{
				adderr.Text="在添加新支付方式到数据库时出现以下错误:<br>" + eror;
				return;
			}

			// Takes the highest id as the id of the row just inserted. Everything after this uses
			// it to move files and update that row.
			string paymodenum=fanction.fantionGetvalue("select top 1 id from lanvoza_paymentmode order by id desc");

				
			// Renames the whole TEMP folder to the new id, so uploads made while creating this
			// mode now live under that id's folder.
			if(Directory.Exists(Server.MapPath("../upimages/payment/TEMP/")))
				{
				Directory.Move(Server.MapPath("../upimages/payment/TEMP/"),Server.MapPath("../upimages/payment/"+paymodenum+"/"));
				}
			
			// The stored text is matched in its double-slash form, while lanvoza_file and images
			// are rewritten with single-slash paths. Each replacement has to match how that column
			// spells the path.
			string newtext=fanction.fantionGetvalue("select text from lanvoza_paymentmode where id="+paymodenum);
			newtext=newtext.Replace("upimages//payment/TEMP/","upimages//payment/"+paymodenum+"/");
			fanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/payment/TEMP/','upimages/payment/"+paymodenum+"/') where fileurl like 'upimages/payment/TEMP/%'");
			// Only this text update's result sets the final success message. The results of the
			// other follow-up updates are not checked.
			eror=fanction.fanctiondatabase("update lanvoza_paymentmode set text='"+sqlstr(newtext)+"' where id="+paymodenum);
			fanction.fanctiondatabase("update lanvoza_paymentmode set images=REPLACE(images,'upimages/payment/TEMP/','upimages/payment/"+paymodenum+"/') where id="+paymodenum);
			string _isbai="0";
			if(isbai.Checked)
			{
				_isbai="1";
			}
			fanction.fanctiondatabase("update lanvoza_paymentmode set isbai="+_isbai+",paymoney="+_paymoney+" where id="+paymodenum);

			// Stores the checked pay types as a comma-wrapped list. For example, both checked
			// gives ",0,1," and only paytype_1 gives ",1,". When none is checked, an empty string
			// is stored instead of a lone comma.
			string paytypes=",";
			if (paytype_0.Checked)
			{
				paytypes+="0,";
			}
			if (paytype_1.Checked)
			{
				paytypes+="1,";
			}
			if(paytypes==",")
			{
				paytypes="";
			}
            fanction.fanctiondatabase("update lanvoza_paymentmode set paytype='"+paytypes+"' where id="+paymodenum);

			
			
			// For the online-bank type only, every unsaved row of this session, send and return
			// alike, is attached to the new mode and marked istemp=0. This takes them out of the
			// temporary lists.
			if(Radioselectmode.SelectedItem.Value=="2")
			{
				fanction.fanctiondatabase("update lanvoza_paymentmodeXX set modeid="+paymodenum+",istemp=0 where istemp=1 and sessionid='"+Session.SessionID+"'");
			}
			// On success, a script confirms and reloads this page, and Response.End stops further
			// output.
			if(eror=="ok")
			{
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新支付方式成功!","set_paymentmode2.aspx"));
				Response.End();
			}
			else
			{
				adderr.Text="在添加新支付方式到数据库时出现以下错误:<br>" + eror;
			}

		}
		
		#region 支付方式模块
		/// <summary>
		/// Each builder below reads its own panel's text boxes and quotes them through sqlstr. It
		/// converts the editor content with hishopconver_CreatHtml2db and returns one INSERT that
		/// stamps datetime with getdate(). This one writes the remittance address to dizhi, along
		/// with payee and the postal code.
		/// </summary>
		private string addtype0mode(string _name,string _images,string _areaid)
		{
			adderr.Visible=true;
			string yb="";
			string eb="";
			string pe="";
			string sql;

			string _youbian=youbian.Text.Trim();
		
		
			yb=sqlstr(_youbian);
			eb=sqlstr(huikuandizhi.Text.Trim());
			pe=sqlstr(payee.Text.Trim());

			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			
			sql="insert into lanvoza_paymentmode (areaid,type,name,dizhi,payee,youbian,images,text,datetime) values ('"+_areaid+"',0,'"+_name+"','"+eb+"','"+pe+"','"+yb+"','"+_images+"','"+texts+"',getdate())";
			

			return sql;
		}

		/// <summary>
		/// Writes the bank address to dizhi, the card number to card and the holder name to
		/// cardname. The bank name goes into the payee column.
		/// </summary>
		private string addtype1mode(string _name,string _images,string _areaid)
		{	
			adderr.Visible=true;
			string yinhang_dizhi="";
			string kahao="";
			string kaname="";
			string yinhangname="";

			string sql;

			yinhang_dizhi=sqlstr(yinhangdizhi.Text.Trim());
			yinhangname=sqlstr(yinghangname.Text.Trim());
			kaname=sqlstr(cardname.Text.Trim());
			kahao=sqlstr(card.Text.Trim());

			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);

			sql="insert into lanvoza_paymentmode (areaid,type,name,dizhi,card,cardname,payee,images,text,datetime) values ('"+_areaid+"',1,'"+_name+"','"+yinhang_dizhi+"','"+kahao+"','"+kaname+"','"+yinhangname+"','"+_images+"','"+texts+"',getdate())";


			return sql;
		}
		
		/// <summary>
		/// Writes the online bank's address to dizhi and its gateway to gatewayuri. The key/value
		/// rows are attached later by addpaymentmode_Click.
		/// </summary>
		private string addtype2mode(string _name,string _images,string _areaid)
		{
			string dizhi=sqlstr(netyinhangdizhi.Text.Trim());
			string uri=sqlstr(gatewayuri.Text.Trim());
			string texts =lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);

			string sql="insert into lanvoza_paymentmode (areaid,type,name,dizhi,gatewayuri,images,text,datetime) values ('"+_areaid+"',2,'"+_name+"','"+dizhi+"','"+uri+"','"+_images+"','"+texts+"',getdate())";
			return sql;

		}
	
		/// <summary>
		/// Has no fields of its own: the type column takes the selected value as it is, so one
		/// statement serves types 3, 4, 5 and 8.
		/// </summary>
		private string addtype3_4mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate())";
			return sql;
		}

		/// <summary>
		/// Reuses the shared columns: the merchant number goes to dizhi, the gateway to gatewayuri
		/// and the password to card.
		/// </summary>
		private string addtype6mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string ipaygetways=sqlstr(ipay_getway.Text.Trim());
			string ipayno=sqlstr(ipay_no.Text.Trim());
			string ipaypass=sqlstr(ipay_pass.Text.Trim());

			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri,card) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+ipayno+"','"+ipaygetways+"','"+ipaypass+"')";
			return sql;
		}
		/// <summary>
		/// Writes the account name to dizhi and the gateway to gatewayuri.
		/// </summary>
		private string addtype7mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string onestpay_username_=sqlstr(onepay_username.Text.Trim());
			string onestpay_getgay_=sqlstr(onestpay_getgay.Text.Trim());

			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+onestpay_username_+"','"+onestpay_getgay_+"')";
			return sql;
		}
		/// <summary>
		/// Writes the address to dizhi and the payee to payee.
		/// </summary>
		private string addtype9mode(string _name,string _images,string _areaid)
		{	
			adderr.Visible=true;
			string dizhi=sqlstr(west_addree.Text.Trim());
			string payee_=sqlstr(west_payee.Text.Trim());
			string texts =lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);

			string sql="insert into lanvoza_paymentmode (areaid,type,name,dizhi,payee,images,text,datetime) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+dizhi+"','"+payee_+"','"+_images+"','"+texts+"',getdate())";

			return sql;
		}
		/// <summary>
		/// The checkbox is stored as "1" or "0" in returnuri. The number and gateway go to dizhi
		/// and gatewayuri.
		/// </summary>
		private string addtype10mode(string _name,string _images,string _areaid)
		{	
			string returnuris;
			if(_8848_check.Checked)
			{
				returnuris="1";
			}
			else
			{
				returnuris="0";
			}
			
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _8848getways=sqlstr(_8848_getway.Text.Trim());
			string _8848nos=sqlstr(_8848_no.Text.Trim());
			
			
			
			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri,returnuri) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_8848nos+"','"+_8848getways+"','"+returnuris+"')";

			return sql;
		}
		/// <summary>
		/// Same layout as addtype6mode: number in dizhi, gateway in gatewayuri, password in card.
		/// </summary>
		private string addtype11mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _getways=sqlstr(chinaebank_getway.Text.Trim());
			string _no=sqlstr(chinaebank_no.Text.Trim());
			string _passs=sqlstr(chinaebank_pass.Text.Trim());

			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri,card) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_no+"','"+_getways+"','"+_passs+"')";
			return sql;
		}
		/// <summary>
		/// Writes the number to dizhi and the gateway to gatewayuri, with no password column.
		/// </summary>
		private string addtype12mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _getways=sqlstr(oips_getway.Text.Trim());
			string _no=sqlstr(oips_no.Text.Trim());
			
			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_no+"','"+_getways+"')";
			return sql;
		}


		
		/// <summary>
		/// Same two columns as addtype12mode, read from this type's own panel.
		/// </summary>
		private string addtype13mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _getways=sqlstr(westpay_getway.Text.Trim());
			string _no=sqlstr(westpay_no.Text.Trim());
			
			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_no+"','"+_getways+"')";
			return sql;
		}
		/// <summary>
		/// Same two columns as addtype12mode, read from this type's own panel.
		/// </summary>
		private string addtype14mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _getways=sqlstr(paypal_getway.Text.Trim());
			string _no=sqlstr(paypal_no.Text.Trim());
			
			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_no+"','"+_getways+"')";
			return sql;
		}
		/// <summary>
		/// Same three columns as addtype6mode: number in dizhi, gateway in gatewayuri, password in
		/// card.
		/// </summary>
		private string addtype15mode(string _name,string _images,string _areaid)
		{	
			string texts=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
			string _getways=sqlstr(payex_getway.Text.Trim());
			string _no=sqlstr(payex_no.Text.Trim());
			string _pass=sqlstr(payex_pass.Text.Trim());


			
			string sql="insert into lanvoza_paymentmode (areaid,type,name,images,text,datetime,dizhi,gatewayuri,card) values ('"+_areaid+"',"+Radioselectmode.SelectedItem.Value+",'"+_name+"','"+_images+"','"+texts+"',getdate(),'"+_no+"','"+_getways+"','"+_pass+"')";
			return sql;
		}
		
		#endregion

		#endregion

	}
}
