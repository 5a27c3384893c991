/*
 * Loads one stored payment mode, picked by the numeric "id" query value, into an admin edit form
 * and writes the edited form back. On the first request Page_Load reads the shared columns, then
 * switches on the stored type code to show one panel and fill that type's controls. The modeid and
 * TYPE labels carry the id and type code across postbacks, so every later handler relies on that
 * first load having run. Saving goes through addpaymentmode_Click, which checks the shared fields
 * and asks an addtypeNmode builder for one UPDATE statement, then stores the pay types and money
 * settings in two more updates. For type 2, separate handlers add and delete sent and returned
 * key/value rows in lanvoza_paymentmodexx and rebind their grids, and upimagesbutton_Click puts an
 * uploaded image path into nowimages for the next save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;




namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// Code-behind page; the protected fields below are matched by ID to controls declared in the
	/// page markup, so a field can only be renamed together with its markup control.
	/// </summary>
	public class set_editpaymentmode2 : Page
	{
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Panel Panel0;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		/// <summary>
		/// Type 2 switch for returned values: value "0" hides the netmodereturn table, any other
		/// value shows it; on first load index 0 is chosen when the stored returnuri is empty,
		/// index 1 otherwise.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList3;
		protected System.Web.UI.WebControls.Button addpaymentmode;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.HtmlControls.HtmlTable netmodereturn;
		protected System.Web.UI.WebControls.TextBox netcustomvalues;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox youbian;
		protected System.Web.UI.WebControls.TextBox huikuandizhi;
		protected System.Web.UI.WebControls.TextBox payee;
		protected System.Web.UI.WebControls.TextBox yinhangdizhi;
		protected System.Web.UI.WebControls.TextBox yinghangname;
		protected System.Web.UI.WebControls.TextBox card;
		protected System.Web.UI.WebControls.TextBox netyinhangdizhi;
		protected System.Web.UI.WebControls.TextBox gatewayuri;
		protected System.Web.UI.WebControls.TextBox netkey;
		/// <summary>
		/// Source of a sent value for type 2: "-1" means take the free text in netcustomvalues,
		/// "[orderid]" also asks for a digit count in orderidnum, and any other item value is
		/// stored exactly as listed.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList netvalues;
		protected System.Web.UI.WebControls.TextBox netreturnkey;
		protected System.Web.UI.WebControls.TextBox netreturnvalues;
		protected System.Web.UI.WebControls.Button addreturnvalues;
		protected System.Web.UI.WebControls.DataGrid listvalues;
		/// <summary>
		/// Optional digit count for an [orderid] sent value; left empty it is stored as -1,
		/// otherwise it must be a whole number from 1 to 10.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox orderidnum;
		protected System.Web.UI.WebControls.Label orderidnumlabel;
		protected System.Web.UI.WebControls.Label Err2;
		protected System.Web.UI.WebControls.Label Err3;
		protected System.Web.UI.WebControls.DataGrid listreturnvalues;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox cardname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		/// <summary>
		/// Regions this mode applies to, bound from lanvoza_paymentarea; the selection is stored as
		/// a comma-wrapped id list such as ",3,7,".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBoxList areaid;
		protected System.Web.UI.WebControls.Label adderr;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		/// <summary>
		/// Type code read on first load and kept in view state, so the save switch in
		/// addpaymentmode_Click still sees it on postback.
		/// </summary>
		protected System.Web.UI.WebControls.Label TYPE;
		/// <summary>
		/// Record id copied from the query string after the numeric check; every SQL statement on
		/// this page appends this text unquoted.
		/// </summary>
		protected System.Web.UI.WebControls.Label modeid;
		/// <summary>
		/// Current image path: filled from the row on load, replaced by a successful upload, and
		/// written back by whichever builder runs on save.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox nowimages;
		protected System.Web.UI.WebControls.Button upimagesbutton;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.Panel Panel6;
		protected System.Web.UI.WebControls.TextBox ipay_getway;
		protected System.Web.UI.WebControls.TextBox ipay_no;
		protected System.Web.UI.WebControls.TextBox ipay_pass;
		protected System.Web.UI.WebControls.TextBox onepay_username;
		protected System.Web.UI.WebControls.TextBox onestpay_getgay;
		protected System.Web.UI.WebControls.Panel Panel7;
		protected System.Web.UI.WebControls.Panel Panel8;
		protected System.Web.UI.WebControls.TextBox west_addree;
		protected System.Web.UI.WebControls.TextBox west_payee;
		protected System.Web.UI.WebControls.Panel Panel9;
		protected System.Web.UI.WebControls.CheckBox _8848_check;
		protected System.Web.UI.WebControls.TextBox _8848_no;
		protected System.Web.UI.WebControls.TextBox _8848_getway;
		protected System.Web.UI.WebControls.Panel Panel10;
		protected System.Web.UI.WebControls.Literal ipay_returnurl;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.TextBox chinaebank_pass;
		protected System.Web.UI.WebControls.TextBox chinaebank_no;
		protected System.Web.UI.WebControls.TextBox chinaebank_getway;
		protected System.Web.UI.WebControls.Panel Panel11;
		protected System.Web.UI.WebControls.TextBox oips_no;
		protected System.Web.UI.WebControls.TextBox oips_getway;
		protected System.Web.UI.WebControls.Literal oips_returnurl;
		protected System.Web.UI.WebControls.Panel Panel12;
		protected System.Web.UI.WebControls.TextBox westpay_no;
		protected System.Web.UI.WebControls.TextBox westpay_getway;
		protected System.Web.UI.WebControls.Panel Panel13;
		protected System.Web.UI.WebControls.TextBox payex_pass;
		protected System.Web.UI.WebControls.TextBox payex_no;
		protected System.Web.UI.WebControls.TextBox payex_getway;
		protected System.Web.UI.WebControls.Panel Panel15;
		protected System.Web.UI.WebControls.TextBox paypal_no;
		protected System.Web.UI.WebControls.TextBox paypal_getway;
		protected System.Web.UI.WebControls.Panel Panel14;
		protected System.Web.UI.WebControls.Button addnetalues;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.CheckBox isbai;
		/// <summary>
		/// Fixed amount saved alongside isbai only when its text parses as a decimal; see the
		/// TryParse step in addpaymentmode_Click.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox paymoney;
		/// <summary>
		/// Together with paytype_0, these boxes are saved as a comma-wrapped list such as ",0,1,",
		/// or as an empty string when neither is ticked.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox paytype_1;
		protected System.Web.UI.WebControls.CheckBox paytype_0;
		/// <summary>
		/// Editor control whose settext holds the description; the text is converted by hishopcheck
		/// when it is loaded and again when it is saved.
		/// </summary>
		protected CreatHtmlnow CreatHtmlnow1;

		/// <summary>
		/// The first request fills the form from the database; later postbacks rely on view state
		/// and only refresh the upload path in session.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//根据Session对象值的不同来动态创建图片上传路径
			if(Request.QueryString["id"]==null || hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
			{
				// Runs on every request, postbacks included, so the session upload folder follows
				// the current id; with no id at all the folder becomes "upimages/payment//".
				Session["upimagesurl"]="upimages/payment/"+Request.QueryString["id"]+"/";
			}
			// Filling the controls again on postback would overwrite what the administrator typed
			// before the click handlers read it.
			if (!this.Page.IsPostBack)
			{
				// Without a numeric id nothing is bound, so the panels keep whatever visibility
				// the markup gives them.
				if(Request.QueryString["id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
				{
					//绑定地区部分
					areaid.DataTextField="area";
					areaid.DataValueField="id";
					shopfanction hf=new shopfanction();
					// The region list has to be bound before the stored selection is applied
					// below, because FindByValue only searches items that already exist.
					areaid.DataSource=hf.fanctiondataset("select * from lanvoza_paymentarea order by id desc");
					areaid.DataBind();
		
					modeid.Text=Request.QueryString["id"];
					// Returns the six columns as objects in select order: 0 name, 1 type, 2
					// areaid, 3 paytype, 4 paymoney, 5 isbai; the casts below expect paymoney to
					// be a decimal and isbai a bool.
					object[] objvue=hf.fantionGetvalues_object("select name,type,areaid,paytype,paymoney,isbai from lanvoza_paymentmode where id="+modeid.Text,6);
					TYPE.Text=objvue[1].ToString();
					name.Text=objvue[0].ToString();
					paymoney.Text=((decimal)objvue[4]).ToString("g");
					if((bool)objvue[5])
					{
						isbai.Checked=true;
					}
					else
					{
						isbai.Checked=false;
					}
					// A stored value such as ",3,7," splits into "", "3", "7", ""; the empty
					// pieces match no item and the null check skips them.
					string[] ss=objvue[2].ToString().Split(',');
					foreach(string st in ss)
					{
						if(areaid.Items.FindByValue(st)!=null)
						{
							areaid.Items.FindByValue(st).Selected=true;//反填充已选地区
						}
					}
		
					//绑定支付方式支持方式
					string[] ss2=objvue[3].ToString().Split(',');
					// Only the pieces "0" and "1" tick a box; any box not matched keeps its markup
					// default, and type 5 below can still override paytype_1.
					foreach(string st in ss2)
					{
						if(st=="0")
						{
							paytype_0.Checked=true;
						}
						if(st=="1")
						{
							paytype_1.Checked=true;
						}
					}

		
					// Each case reads its own columns with fantionGetvalues and a column count,
					// and the indexes used afterwards follow the order of its select list, so a
					// change to a select list means shifting those indexes.
					switch(TYPE.Text)
					{
						case "0":
							Panel0.Visible = true;
							// Indexes here are 0 dizhi, 1 payee, 2 youbian, 3 images, 4 text;
							// addtype0mode writes the same controls back to the same columns.
							objvue=hf.fantionGetvalues("select dizhi,payee,youbian,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							youbian.Text=objvue[2].ToString();
							huikuandizhi.Text=objvue[0].ToString();
							payee.Text=objvue[1].ToString();
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							break;
						case "1":
							Panel1.Visible = true;
							// The payee column (index 3) is shown in yinghangname; addtype1mode
							// writes that box back to payee, so the round trip stays consistent.
							objvue=hf.fantionGetvalues("select dizhi,card,cardname,payee,images,text from lanvoza_paymentmode where id="+modeid.Text,6);
							yinhangdizhi.Text=objvue[0].ToString();
							card.Text=objvue[1].ToString();
							cardname.Text=objvue[2].ToString();
							yinghangname.Text=objvue[3].ToString();
							nowimages.Text=objvue[4].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[5].ToString());
							break;
						case "2":
							Panel2.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,returnuri,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							netyinhangdizhi.Text=objvue[0].ToString();
							gatewayuri.Text=objvue[1].ToString();
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							// An empty returnuri means the mode has no returned values, so the
							// return table is hidden and only the sent-values grid is bound.
							if(objvue[2].ToString()=="")
							{
								netmodereturn.Visible=false;
								RadioButtonList3.SelectedIndex=0;
							}
							else
							{
								RadioButtonList3.SelectedIndex=1;
								bindlistreturnvalues();
							}
							// The sent-values grid is bound for every type 2 record, whichever
							// return choice was made above.
							bindlistvalues();
							break;
						// Types 3, 4, 5 and 8 keep only the image and description; on save all
						// four go through addtype3_4mode.
						case "3"://点卡托收
							objvue=hf.fantionGetvalues("select images,text from lanvoza_paymentmode where id="+modeid.Text,2);
							nowimages.Text=objvue[0].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[1].ToString());
							Panel3.Visible = true;
							break;
						case "4"://在线充值
							objvue=hf.fantionGetvalues("select images,text from lanvoza_paymentmode where id="+modeid.Text,2);
							nowimages.Text=objvue[0].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[1].ToString());
							Panel4.Visible = true;
							break;
						case "8"://8848
							objvue=hf.fantionGetvalues("select images,text from lanvoza_paymentmode where id="+modeid.Text,2);
							nowimages.Text=objvue[0].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[1].ToString());
							Panel8.Visible = true;
							break;
						case "5"://货到付款
							objvue=hf.fantionGetvalues("select images,text from lanvoza_paymentmode where id="+modeid.Text,2);
							nowimages.Text=objvue[0].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[1].ToString());
							Panel5.Visible=true;
							// Type 5 forces paytype_1 off and disables it, overriding what the
							// stored paytype loop set above, so that loop has to run before this
							// switch.
							paytype_1.Enabled=false;
							paytype_1.Checked=false;
							break;
						case "6":
							Panel6.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,card,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							ipay_no.Text=objvue[0].ToString();
							ipay_getway.Text=objvue[1].ToString();
							ipay_pass.Text=objvue[2].ToString();
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							ipay_returnurl.Text="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"].Replace("hishopadministrator/set_editpaymentmode2.aspx","payreturn.aspx?paytype=ipay");
							break;
						case "7":
							Panel7.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,images,text from lanvoza_paymentmode where id="+modeid.Text,4);
							onepay_username.Text=objvue[0].ToString();
							onestpay_getgay.Text=objvue[1].ToString();
							nowimages.Text=objvue[2].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[3].ToString());
							break;
						case "9":
							Panel9.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,payee,images,text from lanvoza_paymentmode where id="+modeid.Text,4);
							west_payee.Text=objvue[1].ToString();
							west_addree.Text=objvue[0].ToString();
							nowimages.Text=objvue[2].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[3].ToString());
							break;
						case "10"://8848点卡宝
							Panel10.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,images,text,returnuri from lanvoza_paymentmode where id="+modeid.Text,5);
							_8848_getway.Text=objvue[1].ToString();
							_8848_no.Text=objvue[0].ToString();
							// For type 10 the returnuri column holds the text flag "1" or "0", not
							// an address; addtype10mode writes the same flag back from the
							// checkbox.
							if(objvue[4].ToString()=="1")
							{
								_8848_check.Checked=true;
							}
							else
							{
								_8848_check.Checked=false;
							}
							nowimages.Text=objvue[2].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[3].ToString());
							break;
						case "11":
							Panel11.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,card,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							chinaebank_no.Text=objvue[0].ToString();
							chinaebank_getway.Text=objvue[1].ToString();
							chinaebank_pass.Text=objvue[2].ToString();
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							break;
						case "12":
							Panel12.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,card,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							oips_no.Text=objvue[0].ToString();
							oips_getway.Text=objvue[1].ToString();
							// Index 2 (card) is read for type 12 but never displayed, and
							// addtype12mode does not write card either.
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							oips_returnurl.Text="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"].Replace("hishopadministrator/set_editpaymentmode2.aspx","payreturn.aspx?paytype=oips");
							break;
							case "13":
								Panel13.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							westpay_getway.Text=objvue[1].ToString();
							westpay_no.Text=objvue[0].ToString();
							nowimages.Text=objvue[2].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[3].ToString());
							break;
						case "14":
							Panel14.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							paypal_getway.Text=objvue[1].ToString();
							paypal_no.Text=objvue[0].ToString();
							nowimages.Text=objvue[2].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[3].ToString());
							break;
						case "15":
							Panel15.Visible = true;
							objvue=hf.fantionGetvalues("select dizhi,gatewayuri,card,images,text from lanvoza_paymentmode where id="+modeid.Text,5);
							payex_no.Text=objvue[0].ToString();
							payex_getway.Text=objvue[1].ToString();
							payex_pass.Text=objvue[2].ToString();
							nowimages.Text=objvue[3].ToString();
							CreatHtmlnow1.settext=hishopcheck.hishopconver_db2CreatHtml(objvue[4].ToString());
							break;
					}
				}
				// The custom value box always starts hidden and is shown only when netvalues
				// selects "-1".
				netcustomvalues.Visible=false;
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent has to run before base.OnInit so the handlers, Page_Load included,
		/// are attached before the Load event fires.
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
			this.listvalues.DeleteCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.listvalues_DeleteCommand);
			this.listvalues.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.listvalues_ItemDataBound);
			this.netvalues.SelectedIndexChanged+=new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.addnetalues.Click+=new System.EventHandler(this.addnetalues_Click);
			this.RadioButtonList3.SelectedIndexChanged+=new System.EventHandler(this.RadioButtonList3_SelectedIndexChanged);
			this.listreturnvalues.DeleteCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.listreturnvalues_DeleteCommand);
			this.addreturnvalues.Click+=new System.EventHandler(this.addreturnvalues_Click);
			this.upimagesbutton.Click+=new System.EventHandler(this.upimagesbutton_Click);
			this.addpaymentmode.Click+=new System.EventHandler(this.addpaymentmode_Click);
			this.Load+=new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so typed text can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null is returned unchanged. The description text goes through
		/// hishopconver_CreatHtml2db instead.
		/// </summary>
		private static string sqlstr(string s)
		{
			return s==null ? s : s.Replace("'","''");
		}

		/// <summary>
		/// Shows the return-values table for any selected value other than "0".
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
		/// Wired to netvalues in InitializeComponent despite its name; it shows custom text entry
		/// for "-1", the digit count for "[orderid]", and neither for any other value.
		/// </summary>
		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(netvalues.SelectedItem.Value=="-1")
			{
				netcustomvalues.Visible = true;
				orderidnum.Visible = false;
				orderidnumlabel.Visible = false;
			}
			else if(netvalues.SelectedItem.Value=="[orderid]")
			{
				netcustomvalues.Visible = false;
				orderidnum.Visible = true;
				orderidnumlabel.Visible = true;
			}
			else
			{
				netcustomvalues.Visible = false;
				orderidnum.Visible = false;
				orderidnumlabel.Visible = false;
			}
		}

		/// <summary>
		/// Sent values are the rows with type 0 for this modeid, newest id first; returned values
		/// below use type 1 with the same ordering.
		/// </summary>
		private void bindlistvalues()
		{
			 shopfanction hf=new shopfanction();
			string sql="select * from lanvoza_paymentmodexx where type=0 and modeid="+modeid.Text+" order by id desc";
			 listvalues.DataSource=hf.fanctiondataset(sql);
			 listvalues.DataBind();
		}
		private void bindlistreturnvalues()
		{
			 shopfanction hf=new shopfanction();
			string sql="select * from lanvoza_paymentmodexx where type=1 and modeid="+modeid.Text+" order by id desc";
			 listreturnvalues.DataSource=hf.fanctiondataset(sql);
			 listreturnvalues.DataBind();
		}

		

		/// <summary>
		/// Only header and footer rows are excluded; data rows get the placeholder tokens in cell 2
		/// replaced by readable labels and -1 in cell 3 shown as "unlimited". This changes the
		/// display only, and the cell indexes depend on the grid's column layout in the markup.
		/// </summary>
		private void listvalues_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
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
				if(e.Item.Cells[3].Text=="-1")	//位数如果是-1即是不限制
				{
					e.Item.Cells[3].Text="不限制";
				}
			}
		}
		/// <summary>
		/// The row id is read from the text of cell 0, so the grid's first column must display the
		/// id; the grid is rebound whether or not the delete reports "ok".
		/// </summary>
		private void listvalues_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			 string sql,Msg;
			 shopfanction hf=new shopfanction();
			sql="delete lanvoza_paymentmodexx where id="+e.Item.Cells[0].Text;
			Msg=hf.fanctiondatabase(sql);
			if(Msg=="ok")
			{
				Err2.Text="删除成功";
			}
			else
			{
				Err2.Text="在删除时出现以下错误:<br>"+Msg;
			}
			bindlistvalues();
		}
		/// <summary>
		/// Same as listvalues_DeleteCommand, but for returned values: messages go to Err3 and the
		/// return grid is rebound.
		/// </summary>
		private void listreturnvalues_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			 string sql,Msg;
			 shopfanction hf=new shopfanction();
			sql="delete lanvoza_paymentmodexx where id="+e.Item.Cells[0].Text;
			Msg=hf.fanctiondatabase(sql);
			if(Msg=="ok")
			{
				Err3.Text="删除成功";
			}
			else
			{
				Err3.Text="在删除时出现以下错误:<br>"+Msg;
			}
			bindlistreturnvalues();
		}



		/// <summary>
		/// Adds one sent key/value row for type 2. Errors are collected in thes and joined with
		/// &lt;br&gt;, so an empty key and a bad digit count are reported together before anything
		/// touches the database.
		/// </summary>
		private void addnetalues_Click(object sender, System.EventArgs e)
		{
			 string sql,Msg;
			string _key=netkey.Text.Trim();
			string _values;
			// Starts as the literal text "null" so that, placed unquoted in the INSERT, it stores
			// SQL NULL for values other than [orderid].
			string _ordernum="null";
			string thes="";
			if(netvalues.SelectedItem.Value=="-1")
			{
				_values=netcustomvalues.Text.Trim();
			}
			else
			{
			
				_values=netvalues.SelectedItem.Value;
			}
			if(netvalues.SelectedItem.Value=="[orderid]")
			{
				if(orderidnum.Text.Trim()=="")
				{
					_ordernum="-1";
				}
				else
				{
					_ordernum=orderidnum.Text.Trim();
				}
			}
			if(_key=="" || _values=="")
			{
				thes="发送的键名或值不能为空";
			}
			// Only an explicit digit count is range-checked: "5" passes, while "12" or "abc" adds
			// the 1–10 message; -1 and null skip the check.
			if(_ordernum!="-1" && _ordernum!="null")
			{
				if( !(hishopcheck.hishopcheck_isnum(_ordernum) && int.Parse(_ordernum)>=1 && int.Parse(_ordernum)<=10) )
				{
					thes+="<br>发送订单的位数应为空,或为 1-10 之间的值";
				}
			}
			if(thes!="")
			{
				Err2.Text=thes;
				return;
			}

			 shopfanction hf=new shopfanction();
			// A result of 1 from fantionCompareEepeat is treated as an existing key with the same
			// name among this mode's sent values (type 0).
			if( hf.fantionCompareEepeat("select id from lanvoza_paymentmodexx where thekey='"+sqlstr(_key)+"' and type=0 and modeid="+modeid.Text)==1 )
			{
				Err2.Text="己经重名的键名存在,不能添加";
				return;
			}

			// The key and value are quoted after sqlstr, while ordernum and modeid go in unquoted,
			// so ordernum has to be a number or the text null at this point.
			sql="insert into lanvoza_paymentmodexx (thekey,thevalue,ordernum,type,istemp,modeid) values ('"+sqlstr(_key)+"','"+sqlstr(_values)+"',"+ _ordernum + ",0,0,"+ modeid.Text +")";
			Msg=hf.fanctiondatabase(sql);
			if(Msg=="ok")
			{
				Err2.Text="添加新发送键/值成功.";
			}
			else
			{
				Err2.Text="在添加新发送键/值时出现以下错误:<br>"+Msg;
			}

			bindlistvalues();
		}

		/// <summary>
		/// Adds one returned key/value row (type 1); only the key must be non-empty and unique
		/// within this mode, and the value may be blank.
		/// </summary>
		private void addreturnvalues_Click(object sender, System.EventArgs e)
		{
			string sql,Msg;
			string _key=netreturnkey.Text.Trim();
			string _values=netreturnvalues.Text.Trim();
			shopfanction hf=new shopfanction();
			if(_key=="")
			{
				Err3.Text="返回的键名不能为空";
				return;
			}
			if( hf.fantionCompareEepeat("select id from lanvoza_paymentmodexx where thekey='"+sqlstr(_key)+"' and type=1 and modeid="+modeid.Text)==1 )
			{
				Err3.Text="己有重复的键名存在，不能添加";
				return;
			}
			// Returned rows have no ordernum, so that column is left out of the INSERT.
			sql="insert into lanvoza_paymentmodexx (thekey,thevalue,type,istemp,modeid) values ('"+sqlstr(_key)+"','"+ sqlstr(_values) +"',1,0,"+ modeid.Text +")";
			Msg=hf.fanctiondatabase(sql);
			if(Msg=="ok")
			{
				Err3.Text="添加新发送键/值成功.";
			}
			else
			{
				Err3.Text="在添加新发送键/值时出现以下错误:<br>"+Msg;
			}
			bindlistreturnvalues();
		}




		/// <summary>
		/// Saves the form. Shared checks (name present and unique, at least one region) run first
		/// and show all their messages together; then the type-specific builder makes the main
		/// UPDATE, and the pay-type and money updates follow.
		/// </summary>
		private void addpaymentmode_Click(object sender, System.EventArgs e)
		{
			adderr.Visible=true;
			string addthem="";
			string _name="";
			string _images=sqlstr(nowimages.Text.Trim());
			string _areaid="";
			string sql,Msg;;
			
			shopfanction hf=new shopfanction();
			if(name.Text.Trim()=="")
			{
				addthem="支付方式名不能为空";
			}
			else
			{
				// Excluding the current id lets a record keep its own name while still blocking a
				// name used by another mode.
				int _intoo=hf.fantionCompareEepeat("select id from lanvoza_paymentmode where name='"+ sqlstr(name.Text.Trim()) +"' and id<>"+modeid.Text);
				if(_intoo==1)
				{
					addthem="有重复的支付方式名存在,请换一个名字后再添加";
				}
				else
				{
					// _name is only filled when the name is valid; if it stays empty, addthem is
					// non-empty and the method returns before any SQL is built.
					_name=sqlstr(name.Text.Trim());	//放到这里是为了减少运行次数
				}
			}
			//取得选中的地区的值
			if(this.areaid.SelectedIndex==-1)
			{
				addthem+="<br>请至少选择一个支付范围";
			}
			else
			{
				// Builds a list such as ",3,7," with leading and trailing commas, which the
				// first-load loop splits back into ids.
				_areaid=",";
				foreach(ListItem li in areaid.Items)
				{
					if(li.Selected==true)
					{
						_areaid+=li.Value+",";
					}
				}
			}
			
			if(addthem!="")
			{
				adderr.Text=addthem;
				return;
			}

			// Maps the type code to its builder; an unlisted code leaves sql empty, and that empty
			// string is still passed to fanctiondatabase below.
			switch(TYPE.Text)
			{
				case "0":
					sql=addtype0mode(_name,_images,_areaid);
					break;
				case "1":
					sql=addtype1mode(_name,_images,_areaid);
					break;
				case "2":
					sql=addtype2mode(_name,_images,_areaid);
					break;
				case "3":
				case "4":
				case "5":
				case "8":
					sql=addtype3_4mode(_name,_images,_areaid);
					break;
				case "6":
					sql=addtype6mode(_name,_images,_areaid);
					break;
				case "7":
					sql=addtype7mode(_name,_images,_areaid);
					break;
				case "9":
					sql=addtype9mode(_name,_images,_areaid);
					break;
				case "10":
					sql=addtype10mode(_name,_images,_areaid);
					break;
				case "11":
					sql=addtype11mode(_name,_images,_areaid);
					break;
				case "12":
					sql=addtype12mode(_name,_images,_areaid);
					break;
				case "13":
					sql=addtype13mode(_name,_images,_areaid);
					break;
				case "14":
					sql=addtype14mode(_name,_images,_areaid);
					break;
				case "15":
					sql=addtype15mode(_name,_images,_areaid);
					break;
				default:
					sql="";
					break;
			}
			// Of the builders, only addtype0mode returns "err", when the postal code is not
			// numeric.
			if(sql=="err")
			{
				adderr.Text="未通过验证!";
				return;
			}

			// Msg from this main update alone decides the final message; the two updates below
			// always run and their results are ignored.
			Msg=hf.fanctiondatabase(sql);

			string _paytype=",";
			if(paytype_0.Checked){_paytype+="0,";}
			if(paytype_1.Checked){_paytype+="1,";}
			// With neither box ticked the column gets an empty string rather than a lone comma.
			if(_paytype==","){_paytype="";}
			hf.fanctiondatabase("update lanvoza_paymentmode set paytype='"+_paytype+"' where id="+modeid.Text);

			string _isbai="0";
			if(isbai.Checked){_isbai="1";}
			decimal _paymoney;
			// The invariant parse only allows a decimal point and a leading sign: "12.5" and "-3"
			// pass, while "1,000" or "1e3" fail. On failure isbai is not saved either, and on
			// success the trimmed text, not _paymoney, goes into the SQL.
			if(decimal.TryParse(paymoney.Text.Trim(),System.Globalization.NumberStyles.AllowDecimalPoint|System.Globalization.NumberStyles.AllowLeadingSign,System.Globalization.CultureInfo.InvariantCulture,out _paymoney))
			{
				hf.fanctiondatabase("update lanvoza_paymentmode set isbai="+_isbai+",paymoney="+paymoney.Text.Trim()+" where id="+modeid.Text);
			}

			if(Msg=="ok")
			{
				// On success a script reply is written and Response.End stops the request, so the
				// page does not render again.
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改支付方式成功!","set_paymentmode2.aspx"));
				Response.End();
			}
			else
			{
				adderr.Text="在修改支付方式到数据库时出现以下错误:<br>"+Msg;
			}
		}




		#region 添加信息修改语句
		/// <summary>
		/// The postal code is put into the SQL unquoted, so it is checked as numeric first and
		/// "err" is returned otherwise.
		/// </summary>
		private string addtype0mode(string _name, string _images, string _areaid)
		{
			adderr.Visible=true;
			string _youbian=youbian.Text.Trim();
			if(!hishopcheck.hishopcheck_isnum(_youbian))
			{
				return "err";
			}
			string _huikuandizhi=sqlstr(huikuandizhi.Text.Trim());
			string _payee=sqlstr(payee.Text.Trim());
			string _text=hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim());
			// Every builder stamps datetime=getdate() and limits the update to the current modeid.
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',dizhi='"+ _huikuandizhi + "',payee='"+ _payee + "',youbian="+ _youbian +",images='"+ _images +"',text='"+ _text +"',datetime=getdate() where id="+modeid.Text;

			return _SQL;
		}

		/// <summary>
		/// The yinghangname box goes to the payee column, the same column Page_Load reads it from
		/// for type 1.
		/// </summary>
		private string addtype1mode(string _name, string _images, string _areaid)
		{
			adderr.Visible=true;
			string _yinhangdizhi=sqlstr(yinhangdizhi.Text.Trim());
			string _card=sqlstr(card.Text.Trim());
			string _cardname=sqlstr(cardname.Text.Trim());
			string _yinghangname=sqlstr(yinghangname.Text.Trim());
			string _text=hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim());
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',dizhi='"+ _yinhangdizhi + "',card='"+ _card + "',cardname='"+ _cardname +"',payee='"+ _yinghangname +"',images='"+ _images +"',text='"+ _text +"',datetime=getdate() where id="+modeid.Text;
			return _SQL;
		}

		/// <summary>
		/// Saves only the address, gateway and common fields; the sent and returned key/value rows
		/// are kept up to date by their own handlers.
		/// </summary>
		private string addtype2mode(string _name, string _images, string _areaid)
		{
			string _yinghangdizhi=sqlstr(netyinhangdizhi.Text.Trim());
			string _gatewayuri=sqlstr(gatewayuri.Text.Trim());
			string _text=hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim());

			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',dizhi='"+ _yinghangdizhi + "',gatewayuri='"+ _gatewayuri +"',images='"+ _images +"',text='"+ _text +"',datetime=getdate() where id="+modeid.Text;
			return _SQL;
		}

		/// <summary>
		/// Shared by types 3, 4, 5 and 8, which store only region, name, image and description.
		/// </summary>
		private string addtype3_4mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate() where id="+modeid.Text;
			return _SQL;
		}


		/// <summary>
		/// For type 6 the card column holds the ipay_pass value, matching index 2 in the load
		/// query.
		/// </summary>
		private string addtype6mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(ipay_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(ipay_getway.Text.Trim()) +"',card='"+ sqlstr(ipay_pass.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype7mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(onepay_username.Text.Trim()) +"',gatewayuri='"+ sqlstr(onestpay_getgay.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype9mode(string _name, string _images, string _areaid)
		{
			adderr.Visible=true;
			string _addreee=sqlstr(west_addree.Text.Trim());
			string _payee=sqlstr(west_payee.Text.Trim());
			string _text=hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim());
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',dizhi='"+ _addreee +"',payee='"+ _payee +"',images='"+ _images +"',text='"+ _text +"',datetime=getdate() where id="+modeid.Text;
			return _SQL;
		}

		/// <summary>
		/// The checkbox is stored as the text "1" or "0" in returnuri, which Page_Load compares
		/// against "1".
		/// </summary>
		private string addtype10mode(string _name, string _images, string _areaid)
		{
			string _returntype;
			if(_8848_check.Checked)
			{
				_returntype ="1";
			}
			else
			{
				_returntype ="0";
			}
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(_8848_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(_8848_getway.Text.Trim()) +"',returnuri='"+ _returntype +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype11mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(chinaebank_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(chinaebank_getway.Text.Trim()) +"',card='"+ sqlstr(chinaebank_pass.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype12mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(oips_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(oips_getway.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}
		private string addtype13mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(westpay_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(westpay_getway.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype14mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(paypal_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(paypal_getway.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}

		private string addtype15mode(string _name, string _images, string _areaid)
		{
			string _SQL="update lanvoza_paymentmode set areaid='"+ _areaid +"',name='"+_name+"',images='"+ _images +"',text='"+ hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext.Trim()) +"',datetime=getdate(),dizhi='"+ sqlstr(payex_no.Text.Trim()) +"',gatewayuri='"+ sqlstr(payex_getway.Text.Trim()) +"',card='"+ sqlstr(payex_pass.Text.Trim()) +"' where id="+modeid.Text;
			return _SQL;
		}
		#endregion

		/// <summary>
		/// Uploads an image into the id's folder. The id is checked again here because this handler
		/// builds its own path from the query string rather than using the session value.
		/// </summary>
		private void upimagesbutton_Click(object sender, System.EventArgs e)
		{
			if(File1.PostedFile.FileName != "")
			{
				if(Request.QueryString["id"]==null || !hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
				{
					adderr.Text="未通过验证!";
					return;
				}
				lanvoza.NET.tables.ctables hf = new lanvoza.NET.tables.ctables();
				string Msg = hf.upimage(this.File1,"flash","upimages/payment/"+Request.QueryString["id"]+"/");
				// Success is recognised by the returned text starting with "upimages"; any other
				// text is shown as the upload error.
				if(Msg.Substring(0,8)!="upimages")
				{
					adderr.Text="<br>在上传图片时出现以下错误:<br>"+Msg;
				}
				else
				{
					// The new path only sits in the textbox; the record keeps its old image until
					// addpaymentmode_Click saves it.
					nowimages.Text = Msg;
				}
			}
			else
			{
				adderr.Text = "请输入要上传图片的路径";
			}
		}

	}
}
