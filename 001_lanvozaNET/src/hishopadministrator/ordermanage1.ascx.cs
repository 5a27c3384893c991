/*
 * Lists orders of type 0 in a custom-paged DataGrid and lets an operator filter, search, advance,
 * edit, cancel and delete them. Every handler first adjusts the grid's page or edit index, or the
 * search mode kept in ViewState, and then calls bindlist, which is the only place that queries and
 * rebinds. Search mode and both search SQL strings live in ViewState, so paging keeps showing
 * search results across postbacks, while inputtype and stoneid are plain fields the host must
 * assign on every request. State changes go through orderlist_UpdateCommand or setmode_oncommand,
 * which check stock before moving an order to state 2, 3 or 4. Two hidden buttons, clicked by
 * client script, record a partial payment or mark an order 2.5 and then reuse the update path.
 */
namespace lanvoza.NET.hishopadministrator 
{	
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI; 
	using System.Web.UI.WebControls; 
	using System.Web.UI.HtmlControls; 
    using Microsoft.VisualBasic;

    /// <summary>
    ///	定单管理 的摘要说明。
    /// </summary>
	public class ordermanage1:UserControl
	{

		/// <summary>
		/// Filled by bindpaymentmode with lanvoza_paymentmode ids as values and an "all" item at
		/// index 0; read only by the non-search branch of bindlist.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList paymentmode;
		protected System.Web.UI.WebControls.Button changestateandmode;
		/// <summary>
		/// Item values come from the markup and are expected to be "all", "inowfukuan" or a numeric
		/// state; bindlist parses the numeric ones as double.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList state;
		protected System.Web.UI.WebControls.TextBox searchtext;
		/// <summary>
		/// Item values "orderid", "userid", "name" and "address" are added in Page_Load and must
		/// match the cases in search_Click.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList searchtype;
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.DataGrid orderlist;
		/// <summary>
		/// Receives the value returned by the modal dialog in the startup script;
		/// buttonotherpayment_Click splits it on ':' into payment mode id, amount and order id.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox selectotherpayment;
		/// <summary>
		/// Clicked from the generated script, not by the user, once the other-payment dialog
		/// returns a value.
		/// </summary>
		protected System.Web.UI.WebControls.Button buttonotherpayment;
		/// <summary>
		/// Clicked from the generated script after the no-consignment dialog returns a value.
		/// </summary>
		protected System.Web.UI.WebControls.Button buttonsetnoconsignment;

        /// <summary>
        /// Zero leaves the filter list unscoped; a nonzero value adds a stoneid filter, and the
        /// value 1 also disables the next-state button and the state dropdown.
        /// </summary>
        int inputtype = 0;
        /// <summary>
        /// Concatenated into SQL without quotes, so it has to hold a numeric store id; the default
        /// "0" is used when the host never assigns it.
        /// </summary>
        string stoneid = "0";

        /// <summary>
        /// One instance shared by the stock check, state change and delete handlers of this
        /// request.
        /// </summary>
        hishoporder myorder = new hishoporder();


         
	
		/// <summary>
		/// Runs its setup only on the first request; later postbacks rely on ViewState for the list
		/// items and the search mode.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack)
			{
                ListItem orderby = new ListItem("定单号", "orderid");
                searchtype.Items.Add(orderby);
                orderby = new ListItem("用户名", "userid");
                searchtype.Items.Add(orderby);
                orderby = new ListItem("姓名", "name");
                searchtype.Items.Add(orderby);
                orderby = new ListItem("省份/城市", "address");
                searchtype.Items.Add(orderby);
                searchtype.SelectedIndex = 0;
                  // Must be written before bindlist, because the setissearch getter unboxes the
                  // ViewState entry and throws if it was never stored.
                  setissearch = 0;
                bindpaymentmode();

                // A userid in the query string opens the control straight into search mode, with
                // an exact match on that user within stoneid.
                if (Request.QueryString["userid"] != null)
                {
                    setissearch = 1;
                    setsearchsql = "select * from lanvoza_order where  stoneid=" + stoneid + " and userid = '" + sqlstr(Request.QueryString["userid"]) + "' and type=0 order by id desc";
                    setsearchcountsql = "select count(*) from lanvoza_order where  stoneid=" + stoneid + " and type=0 and userid = '" + sqlstr(Request.QueryString["userid"]) + "'";
                }
                bindlist();
			}
		}

        #region 得到传过来的值
        /// <summary>
        /// 前台传过来的是商家登录还是管理员登录 商家登录为1 管理员登录为0
        /// </summary> 
        public int setinputtype
        {
            get { return inputtype; }
            set { inputtype = value; }
        }
        /// <summary>
        /// 商家编号
        /// </summary>
        public string setstoneid
        {
            get { return stoneid; }
            set { stoneid = value; }
        }
        #endregion

        /// <summary>
        /// 设为查询状态的值 0为非查询 1为查询
        /// </summary>
        private int setissearch
        {
            // Unboxing a missing entry throws, so every request path that reads this relies on
            // Page_Load having stored it on the first request.
            get { return (int)ViewState["issearch"]; }
            set { ViewState.Add("issearch", value); }
        }
        /// <summary>
        /// 搜索查询的Sql语句
        /// </summary>
        private string setsearchsql
        {
            // Read only while issearch is 1; Page_Load stores both search strings whenever it sets
            // that flag.
            get { return ViewState["searchsql"].ToString(); }
            set { ViewState.Add("searchsql", value); }
        }

        /// <summary>
        /// Count query paired with setsearchsql; bindlist uses it for the grid's VirtualItemCount,
        /// so it must match the same rows.
        /// </summary>
        private string setsearchcountsql
        {
            get { return ViewState["searchcountsql"].ToString(); }
            set { ViewState.Add("searchcountsql", value); }
        }

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        private string sqlstr(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil, and null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 绑定支付方式的下拉菜单
        /// </summary>
        private void bindpaymentmode()
        {
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            paymentmode.DataTextField = "name";
            paymentmode.DataValueField = "id";
            paymentmode.DataSource = myfanction.fanctiondataset("select id,name from lanvoza_paymentmode");
            paymentmode.DataBind();
            // Inserted after DataBind so binding does not remove it; being at index 0 and
            // selected, it makes "all payment modes" the default filter.
            ListItem myitem = new ListItem("所有支付方式","all");
            paymentmode.Items.Insert(0,myitem);
            paymentmode.SelectedIndex = 0;
        }

        #region 绑定定单列表
        /// <summary>
        /// Uses custom paging: the count query sets VirtualItemCount and only one page of rows is
        /// fetched. For example PageSize 10 on page index 2 gives start 20 and count 10.
        /// </summary>
        private void bindlist()
        {
            DataSet ds;
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();

            if (setissearch == 1)
            {
                // 查询绑定
                int start = orderlist.PageSize*orderlist.CurrentPageIndex ;
                int count = orderlist.PageSize;
                // The count comes back as text and is parsed; the pager needs it to show the total
                // page count.
                orderlist.VirtualItemCount = int.Parse(myfanction.fantionGetvalue(setsearchcountsql));
                ds = myfanction.fanctionN2Ndataset(setsearchsql,start,count);
            }
            else
            {
                // 得到所选择状态和支付方式
                string nowpaymentmode,nowstate;
                string chk = "";
                // Both lists need a selected item here; paymentmode gets one from bindpaymentmode.
                nowpaymentmode = paymentmode.SelectedItem.Value;
                nowstate = state.SelectedItem.Value;
                if (nowpaymentmode != "all")
                {
                    // Round-tripping through int.Parse means only integer text reaches the SQL,
                    // such as "03" becoming "3"; any other text throws FormatException.
                    nowpaymentmode = int.Parse(nowpaymentmode, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                // "inowfukuan" is a flag filter rather than a state number, so it is kept as text
                // like "all".
                if (nowstate != "all" && nowstate != "inowfukuan")
                {
                    // Parsed as double so fractional states survive; "1.5" stays "1.5" under the
                    // invariant culture.
                    nowstate = double.Parse(nowstate, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                // Each branch yields either an empty string or text starting with "and", because
                // it is appended after "where type=0".
                if (nowpaymentmode == "all" && nowstate == "all")
                {
                    chk = "";
                }
                else if (nowpaymentmode == "all" && nowstate == "inowfukuan")
                {
                    // With every payment mode, the inowfukuan filter does not restrict state.
                    chk = "and inowfukuan=1";
                }
                else if (nowpaymentmode == "all")
                {
                    chk = "and state=" + nowstate;
                }
                else if (nowstate == "all")
                {
                    chk = "and paymentmode=" + nowpaymentmode;
                }
                else if(nowstate=="inowfukuan")
                {
                    // With a specific payment mode, the inowfukuan filter also keeps only states 0
                    // and 1.
                    chk  = "and paymentmode=" + nowpaymentmode + " and inowfukuan=1 and (state=0 or state=1)";
                }
                else
                {
                    chk = "and paymentmode=" + nowpaymentmode + " and state=" + nowstate;
                }
                // Both branches append the same stoneid filter, so any nonzero inputtype limits
                // the list to one store.
                if (inputtype != 0)
                {
                    if (nowpaymentmode == "all" && nowstate == "all")
                    {
                        chk = chk + " and stoneid=" + stoneid;
                    }
                    else
                    {
                        chk = chk + " and stoneid=" + stoneid;
                    }
                }
                // 普通绑定
                int start = orderlist.PageSize * orderlist.CurrentPageIndex;
                int count = orderlist.PageSize;
                // The count and row queries share chk, which keeps the pager total consistent with
                // the rows shown.
                orderlist.VirtualItemCount = int.Parse(myfanction.fantionGetvalue("select count(*) from lanvoza_order where type=0 " + chk + " "));
                ds = myfanction.fanctionN2Ndataset("select * from lanvoza_order where type=0  " + chk + " order by id desc",start,count);
            }
            // DataBind raises ItemDataBound for each row, where the display text and buttons are
            // set.
            orderlist.DataSource = ds;
            orderlist.DataBind();
        }
        #endregion

        #region Web 窗体设计器生成的代码

		/// <summary>
		/// InitializeComponent attaches all grid and button handlers before the base init runs.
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
			this.changestateandmode.Click += new System.EventHandler(this.changestateandmode_Click);
			this.search.Click += new System.EventHandler(this.search_Click);
			this.orderlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.orderlist_PageIndexChanged);
			this.orderlist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_CancelCommand);
			this.orderlist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_EditCommand);
			this.orderlist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_UpdateCommand);
			this.orderlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_DeleteCommand);
			this.orderlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.orderlist_ItemDataBound);
			this.buttonotherpayment.Click += new System.EventHandler(this.buttonotherpayment_Click);
			this.buttonsetnoconsignment.Click += new System.EventHandler(this.buttonsetnoconsignment_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        #region 处理行的编辑 刷新 取消

        /// <summary>
        /// 修改定单状态和支付方式
        /// </summary>
        private void orderlist_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Rebinding after setting the index renders that row with its edit template, and
            // ItemDataBound then wires the state dropdown.
            orderlist.EditItemIndex = e.Item.ItemIndex;

            bindlist();
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        private void orderlist_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // Hides any message left by an earlier update before leaving edit mode.
            Err.Visible = false;
			orderlist.EditItemIndex=-1;

			bindlist();
        }
        #endregion

        /// <summary>
        /// 修改为指定的定单状态
        /// </summary>
        private void orderlist_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
			// "ok" means no stock shortage; otherwise chkstock returns text describing the items
			// that are short.
			string msg = "ok";

            Err.Visible = true;
            // The edit template's state dropdown; Cells[10] holds the order id, which the handlers
            // in this control read.
            DropDownList DropDownListstate = (DropDownList)(e.Item.Cells[4].Controls[1]);

            lanvoza.NET.gwc.shopgwc mygwc = new lanvoza.NET.gwc.shopgwc();
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            // 得到以前的定单状态
            double nowstate = (double)myfanction.fantionGetvalue_object(
                "select state from lanvoza_order where id=" + e.Item.Cells[10].Text + "");

            //判断现在的状态的次序和以前的状态的次序的大小 以前的定单状态小于等于2才检测库存
            if (nowstate <= 2)
            {
                // Stock is checked only when the stored state is at most 2 and the target is 2, 3
                // or 4. For example, stored 1 and target 3 is checked, while stored 3 and target 4
                // is not.
                if (DropDownListstate.SelectedValue == "2"
                    || DropDownListstate.SelectedValue == "3"
                    || DropDownListstate.SelectedValue == "4")
                {
                    msg = myorder.chkstock( e.Item.Cells[10].Text);
                }
            }
			
			// A move to "2" goes ahead even with a shortage and only adds a warning; a move to 3
			// or 4 with a shortage stops and leaves the row in edit mode.
			if (msg=="ok" || DropDownListstate.SelectedValue =="2" )
			{
				//将定单设为指定状态
				try
				{
					//设定定单状态
                    myorder.lanvoza_set_orderstat(e.Item.Cells[10].Text, float.Parse(DropDownListstate.SelectedItem.Value));

                    // The target is parsed with float.Parse, so fractional choices such as 1.5 or
                    // 2.5 are passed through.
                    Err.Text = "更新成功!";
					if (msg!="ok")
					{
						Err.Text+="<br>不过此定单的以下商品库存不足!请尽快补充:<br>"+msg;
					}
				}
				catch(Exception myexp)
				{
					// Any exception from the state change is shown with its message, and the grid
					// still leaves edit mode below.
					Err.Text = "在重新生成校验码时出现了错误!" + myexp.Message;
				}
               
                orderlist.EditItemIndex = -1;
                bindlist();
			}
			else
			{
                // On refusal the grid is not rebound and keeps its edit row, so the user can retry
                // after restocking.
                Err.Text = "此定单的内的商品:<br>"+msg +"<br>的库存不足,请补充库存后再尝试!"   ;
			}
        }

        #region 删除定单
        /// <summary>
        /// The order id comes from Cells[10]; the grid is rebound whatever lanvoza_del_order
        /// returns.
        /// </summary>
        private void orderlist_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            Err.Visible = true;
            string msg = myorder.lanvoza_del_order(e.Item.Cells[10].Text);

            if (msg == "ok")
            {
                Err.Text = "删除成功!";
            }  
            else
	        {
                Err.Text = "在删除定单时出现以下错误:<br>" + msg;
	        }   

            bindlist();
        }
        #endregion

        #region 处理数据绑定时的显示格式

        /// <summary>
        /// 设置每行显示的用户、支付方式、操作按钮和定单状态
        /// </summary>
        private void orderlist_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            // Only data rows, including the row in edit mode, are formatted; header, footer and
            // pager rows are skipped.
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.EditItem))
            {

                lanvoza.NET.shop.shopfanction MyHtmlEncoderFanction = new lanvoza.NET.shop.shopfanction();
                System.Data.DataRowView mydataitem = (System.Data.DataRowView)e.Item.DataItem;
 
                // 得到每个 支付方式和用户名
                e.Item.Cells[1].Text = HttpUtility.HtmlEncode(MyHtmlEncoderFanction.fantionGetvalue(
                    "select name from lanvoza_user where userid='" + sqlstr(mydataitem["userid"].ToString()) + "'")) + "(" +
                    HttpUtility.HtmlEncode(mydataitem["userid"].ToString()) + ")";
 
                // Cell 3 is replaced with the payment mode name looked up by the row's numeric id.
                e.Item.Cells[3].Text = MyHtmlEncoderFanction.fantionGetvalue(
                        "select name from lanvoza_paymentmode where id=" + mydataitem["paymentmode"].ToString());

                // The next-state button carries the order id as CommandArgument and the target
                // state as CommandName, the two values setmode_oncommand reads.
                Button nextmode = (Button)(e.Item.Cells[8].Controls[1]);
                // Turned off so page validators do not block the state change.
                nextmode.CausesValidation = false;
                nextmode.CommandArgument = e.Item.Cells[10].Text;


                Button deleteorder = (Button)(e.Item.Cells[9].Controls[1]);
                // The order id is stored as CommandName, which is where cancel_oncommand reads its
                // order id.
                deleteorder.CommandName = e.Item.Cells[10].Text;

                // 查看定单发货信息的链接
                HyperLink sendermessage = (HyperLink)(e.Item.Cells[11].Controls[0]);
                // Both popups open the same sender page; the inputtype 0 view gets a 730x600
                // window, the others get 350x300.
                if (inputtype == 0)
                {
                    sendermessage.Attributes.Add("onclick", "window.open('order_sender_messag.aspx?type=order&id=" + e.Item.Cells[10].Text
                        + "','','menubar=no,toolbar=no,location=no,directories=no,status=no,scrollbars=1,resizable=0,width=730,top=60,left=60,height=600')");
                }
                else
                {
                    sendermessage.Attributes.Add("onclick", "window.open('order_sender_messag.aspx?type=order&id=" + e.Item.Cells[10].Text
                        + "','','menubar=no,toolbar=no,location=no,directories=no,status=no,scrollbars=1,resizable=0,width=350,top=60,left=60,height=300')");
                }

                // 删除前确认
                LinkButton deletelink = (LinkButton)(e.Item.Cells[7].Controls[0]);
                // Returning false from confirm stops the postback when the user declines.
                deletelink.Attributes.Add("onclick", "return confirm('确实要删除吗?建议对这一类定单将其取消，而不是删除')");

                // Merchant rows start with the button disabled; the state 2 case below enables it
                // again.
                if (inputtype == 1)
                {
                    nextmode.Enabled = false;
                }

                // 无论是否是编辑状态 都可以在进行校验后将定单设为下一定单状态
                switch (((DataRowView)e.Item.DataItem).Row["state"].ToString())
                {
                    case "-1":
                        nextmode.Text = "无下一状态";
                        nextmode.Enabled = false;
                        break;
                    case "0":
                        nextmode.Text = "未支付";
                        nextmode.CommandName = "1";
                        break;
                    case "1":
                    case "1.5":
                        nextmode.Text = "己支付";
                        nextmode.CommandName = "2";
                        break;
                    case "2":
                        // A merchant may only advance a paid order to shipped, from 2 to 3.
                        if (inputtype == 1)
                        {
                            nextmode.Enabled = true;
                        }
                        nextmode.Text = "己发货";
                        nextmode.CommandName = "3";
                        break;
                    case "2.5":
                    case "3":
                        nextmode.Text = "交易完成";
                        nextmode.CommandName = "4";
                        break;
                    case "4":
                        nextmode.Text = "无下一状态";
                        nextmode.Enabled = false;
                        break;
                    default:
                        break;
                }

                if (e.Item.ItemType == ListItemType.EditItem)
                {
                    // The cell 6 button's CommandName is later reused by the two hidden-button
                    // handlers to build update arguments for this row.
                    Button chkstate = (Button)(e.Item.Cells[6].Controls[0]);
                    chkstate.CausesValidation = false;


                    DropDownList commitstateddl = (DropDownList)(e.Item.Cells[4].Controls[1]);
                    // The onChange handler calls stateonchange, defined in the startup script
                    // registered next. Choosing 1.5 opens the other-payment dialog, writes its
                    // return value into selectotherpayment and clicks buttonotherpayment. Choosing
                    // 2.5 opens the no-consignment dialog and clicks buttonsetnoconsignment. The
                    // script uses showModalDialog and document.all, which only some older browsers
                    // support.
                    commitstateddl.Attributes.Add("onChange", "stateonchange(this.options[selectedIndex].value)");

                    // 当定单状态改变时作的处理
                    Page.RegisterStartupScript("script2", "<script language=\"javascript\">function stateonchange(selectstate)"+
                        "{if (selectstate==\"1.5\"){ var selectother=\"" + ResolveUrl("ordermanage_Open_SelectOtherPayment.aspx?orderid=" 
                        + e.Item.Cells[10].Text) + "&isok=ok\"; strAttr = \"status:no;dialogWidth:300px;dialogHeight:430px;scroll: yes; resizable: no; help:no\";"
                        + " var thevalue=showModalDialog(selectother,window,strAttr); if (thevalue){document.all." + selectotherpayment.ClientID 
                        + ".value=thevalue;document.all." + buttonotherpayment.ClientID + ".click();}}"
                        +"else if (selectstate==\"2.5\"){ var selectother=\"" + ResolveUrl("ordermanage_Open_SetNoConsignment.aspx?orderid=" 
                        + e.Item.Cells[10].Text) + "&isok=ok\"; strAttr = \"status:no;dialogWidth:600px;dialogHeight:430px;scroll: yes; resizable: no; help:no\";"
                        + " var thevalue=showModalDialog(selectother,window,strAttr); if (thevalue){document.all." + buttonsetnoconsignment.ClientID 
                        + ".click();}}"
                        +"}</script>");

                    // Merchants see the state but cannot change it in edit mode.
                    if (inputtype == 1)
                    {
                        commitstateddl.Enabled = false;
                    }

                    // 根据从数据库内取出的数据设置对象为选中状态
                    commitstateddl.Items.FindByValue(((DataRowView)e.Item.DataItem).Row["state"].ToString()).Selected = true;
                }
                else
                {
                    // In display rows the numeric state label is turned into text, for example
                    // "2.5" into 己部分发货; values not listed become an empty label.
                    string paymentmoderword = "";
                    //显示已经认证的定单状态
                    Label radiostate = (Label)(e.Item.Cells[4].Controls[1]);
                    switch (radiostate.Text)
                    {
                        case "-2":
                            paymentmoderword = "用户取消";
                            break;
                        case "-1":
                            paymentmoderword = "客服取消";
                            break;
                        case "0":
                            paymentmoderword = "未处理";
                            break;
                        case "1":
                            paymentmoderword = "未支付";
                            break;
                        case "1.5":
                            paymentmoderword = "部分支付";
                            break;
                        case "2":
                            paymentmoderword = "己支付";
                            break;
                        case "2.5":
                            paymentmoderword = "己部分发货";
                            break;
                        case "3":
                            paymentmoderword = "己发货";
                            break;
                        case "4":
                            paymentmoderword = "交易完成";
                            break;
                        default:
                            break;
                    }
                    radiostate.Text = paymentmoderword;
                }
            }

        }

        #endregion

        /// <summary>
        /// 处理定单列表翻页
        /// </summary>
        private void orderlist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Only the page index changes; the search flag in ViewState is kept, so paging stays
            // inside search results.
            orderlist.CurrentPageIndex = e.NewPageIndex;
            bindlist();
        }

        /// <summary>
        /// 按状态所属查询
        /// </summary>
        private void changestateandmode_Click(object sender, System.EventArgs e)
        {
            // Leaves search mode and restarts from the first page with no row in edit mode, so the
            // radio list filters apply again.
            setissearch = 0;
            orderlist.CurrentPageIndex = 0;
            orderlist.EditItemIndex = -1;
            bindlist();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void search_Click(object sender, System.EventArgs e)
        {
            // The keyword is quote-escaped and placed inside LIKE patterns; unlike the filter
            // branch, every search is limited to stoneid regardless of inputtype.
            setissearch = 1;
            string keyword = sqlstr(searchtext.Text);


            switch(searchtype.SelectedValue)
            {
                case "orderid":		//订单号
                    // The order id is compared with LIKE, so a partial number such as 12 also
                    // matches 1205.
                    setsearchsql = "select * from lanvoza_order where stoneid=" + stoneid + " and id like '%" + keyword + "%' and type=0 order by id desc";
                    setsearchcountsql = "select count(*) from lanvoza_order where stoneid=" + stoneid + " and type=0 and id like '%" + keyword + "%'";
                    break;
                case "userid":		//用户名
                    setsearchsql = "select * from lanvoza_order where  stoneid=" + stoneid + " and type=0  and userid like '%" + keyword + "%' order by id desc";
                    setsearchcountsql = "select count(*) from lanvoza_order where  stoneid=" + stoneid + " and type=0  and userid like '%" + keyword + "%'";
                    break;
                case "name":		//姓名
                    // Name and address searches join lanvoza_user on userid; the address search
                    // matches either shengfen or diqu.
                    setsearchsql = "select t1.* from lanvoza_order t1 join lanvoza_user t2 on t1.userid=t2.userid where  t1.stoneid=" + stoneid + " and type=0  and t2.name like '%" + keyword + "%' order by t1.id desc";
                    setsearchcountsql = "select count(*) from lanvoza_order t1 join lanvoza_user t2 on t1.userid=t2.userid where t1.stoneid=" + stoneid + " and type=0  and  t2.name like '%" + keyword + "%'";
                    break;
                case "address":		//省份/城市
                    setsearchsql = "select t1.* from lanvoza_order t1 join lanvoza_user t2 on t1.userid=t2.userid where   t1.stoneid=" + stoneid + " and type=0 and  (t2.shengfen like '%" + keyword + "%' or t2.diqu like '%" + keyword + "%') order by t1.id desc";
                    setsearchcountsql = "select count(*) from lanvoza_order t1 join lanvoza_user t2 on t1.userid=t2.userid where   t1.stoneid=" + stoneid + " and type=0  and  (t2.shengfen like '%" + keyword + "%' or t2.diqu like '%" + keyword + "%')";
                    break;
                // An unknown search type leaves the SQL stored by an earlier search in ViewState.
                default:
                    break;
            }
            // Returning to the first page is needed because the new result set may have fewer
            // pages than the current index.
            orderlist.CurrentPageIndex = 0;
            orderlist.EditItemIndex = -1;
            bindlist();
        }

        #region 调用审核定单状态函数
        /// <summary>
        /// 审核定单命令
        /// <br>处理程序: set_mode_oncommand</br>
        /// <br>commandargument: 要审核的定单号</br>
        /// <br>commandname:  审核到的状态，以数字表示</br>
        /// </summary>
        public void setmode_oncommand(Object sender, CommandEventArgs e)
        {
            // Applies the same stock rule as orderlist_UpdateCommand, taking the order id from
            // CommandArgument and the target from CommandName; the targets set in ItemDataBound
            // are whole numbers, which suits int.Parse.
            string msg = "ok";
            Err.Visible = true;
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            // 得到以前的定单状态
            double nowstate = (double)myfanction.fantionGetvalue_object(
                "select state from lanvoza_order where id=" + e.CommandArgument.ToString() + "");

            //判断现在的状态的次序和以前的状态的次序的大小 以前的定单状态小于等于2才检测库存
            if (nowstate <= 2)
            {
                // Checks stock only when the stored state is at most 2 and the target is 2, 3 or
                // 4.
                if (e.CommandName == "2"
                    || e.CommandName == "3"
                    || e.CommandName == "4")
                {
                    msg = myorder.chkstock( e.CommandArgument.ToString());
                }
            }

            // As in the update handler, target 2 is applied despite a shortage and the shortage
            // text is appended as a warning.
            if (msg == "ok" || e.CommandName == "2")
            {
                //将定单设为指定状态
                try
                {
                    //设定定单状态
                    myorder.lanvoza_set_orderstat(e.CommandArgument.ToString(), int.Parse(e.CommandName));

                    Err.Text = "更新成功!";
                    if (msg != "ok")
                    {
                        Err.Text += "<br>不过此定单的以下商品库存不足!请尽快补充:<br>" + msg;
                    }
                }
                catch (Exception myexp)
                {
                    Err.Text = "在重新生成校验码时出现了错误!" + myexp.Message;
                }
                // Rebinds without touching EditItemIndex, so a row already in edit mode stays in
                // edit mode.
                bindlist();
            }
            else
            {
                // On refusal the grid is not rebound, so the message shows above the unchanged
                // list.
                Err.Text = "此定单的内的商品:<br>" + msg + "<br>的库存不足,请补充库存后再尝试!";
            }


            
        }
        #endregion

        #region 调用取消定单函数
        /// <summary>
        /// 作废定单命令
        /// <br>处理程序: cancel_oncommand</br>
        /// <br>commandname: 要作废的定单号</br>
        /// </summary>
        public void cancel_oncommand(Object sender, CommandEventArgs e)
        {
            // The order id is read from CommandName, matching how ItemDataBound fills the delete
            // button, and the order is moved to state -1.
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            myorder.lanvoza_set_orderstat_fu1to1(e.CommandName, -1);

            orderlist.EditItemIndex = -1;
            bindlist();
        }
        #endregion



        /// <summary>
        /// 重算校验码
        /// </summary>
        private void rehash(string orderid)
        {
            // Recomputes the order's check value by passing the order id to
            // hishoppass_CreateOrderSHA.
            lanvoza.NET.check.hishopcheck mycheck = new lanvoza.NET.check.hishopcheck();
            mycheck.hishoppass_CreateOrderSHA(orderid);
        }

        #region 其他支付方式
        /// <summary>
        /// Only works while a row is in edit mode; it wraps that row and its cell 6 button in
        /// DataGridCommandEventArgs so orderlist_UpdateCommand can be reused at the end.
        /// </summary>
        private void buttonotherpayment_Click(object sender, System.EventArgs e)
        {
            DataGridItem thisdatagriditemitem = orderlist.Items[orderlist.EditItemIndex];
            Button chkstate = (Button)(thisdatagriditemitem.Cells[6].Controls[0]);
            CommandEventArgs myeventargs = new CommandEventArgs(chkstate.CommandName,"aaaaa");
            DataGridCommandEventArgs myeventargs2 = new DataGridCommandEventArgs(thisdatagriditemitem,chkstate,myeventargs);
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            lanvoza.NET.tables.ctables myctables = new lanvoza.NET.tables.ctables();

            
            //取出其他支付方式中的支付方式和交易号订通用于更改支付方式
            string[] istr=selectotherpayment.Text.Split(':');
            // Expects "modeid:amount:orderid", for example "3:50.00:1024" gives mode 3, amount
            // 50.00 and order 1024; the int and long round-trips throw on non-numeric ids before
            // they reach SQL.
            istr[0] = int.Parse(istr[0]).ToString();
            istr[2] = long.Parse(istr[2]).ToString();
            // 得到用户id
            string userid = myfanction.fantionGetvalue("select t2.id from lanvoza_order t1 left join lanvoza_user t2 on t2.userid=t1.userid  where t1.id=" + istr[2]);
            // 得到当前定单使用的支付方式的类型
            int paymentmodeType = (int)myfanction.fantionGetvalue_object("select type from lanvoza_paymentmode where id=" + istr[0]);
            // 得到要支付的额度
            decimal payValue=decimal.Parse(istr[1]);
            
            // 得到负的支付额度
            decimal payValueNo = decimal.Negate(payValue);

            // 得到以前的定单状态
            float nowstate = (float)(double)myfanction.fantionGetvalue_object(
                "select state from lanvoza_order where  id=" + istr[2] + "");
            
            // lanvoza_getnowmoney returns an array whose item 0 is the amount already paid and
            // items 1 and 2 are payment mode ids; a null item 0 leaves both defaults at zero.
            hishoporder mymod = new hishoporder();
            decimal nowlowmoney = 0;
            int lowmoneypaymodeid = 0;
            object[] hishoporderlowmoney = mymod.lanvoza_getnowmoney(istr[2]);
            if (hishoporderlowmoney[0] != null)
            {
                nowlowmoney = (decimal)hishoporderlowmoney[0];
                 
                // This value is replaced straight away, by item 2 or by -1 when item 2 is DBNull.
                lowmoneypaymodeid = (int)hishoporderlowmoney[1];

                if (!Convert.IsDBNull(hishoporderlowmoney[2]))
                {
                    lowmoneypaymodeid = (int)hishoporderlowmoney[2];
                }
                else
                {
                    lowmoneypaymodeid = -1;
                }
                 
            }
            
            // 支付额度大于0说明充值 小于0说明提现
            if (paymentmodeType == 5)
            {
                // 如果用用户余额支付则提现显示的余额和欠额度相加
                // 条件:原支付方式不能为-1 必须为用户余额支付
                // 而且状态必须为1.5 已部分支付
                // 而且原已支付余额大于0
                if (lowmoneypaymodeid != 0 && lowmoneypaymodeid == 5 && nowstate == 1.5f && nowlowmoney != 0)
                {
                    // When the new mode is type 5 and the previous partial payment was also mode 5
                    // in state 1.5, only the difference is charged: a previous 30 and a new 50
                    // give 30 + (-50) = -20.
                    payValueNo = nowlowmoney + payValueNo;
                }

                // 如果是用余额支付的 将原余额清空
                // 执行提现操作
                myctables.lanvoza_addadvance(userid, payValueNo, istr[2]);
            }
            else
            {
                // Switching to a mode whose type is not 5 after a partial mode 5 payment in state
                // 1.5 credits the earlier amount back through lanvoza_addadvance.
                if (lowmoneypaymodeid != 0 && lowmoneypaymodeid == 5 && nowstate == 1.5f && nowlowmoney != 0)
                {
                    myctables.lanvoza_addadvance(userid, nowlowmoney, istr[2]);
                }
            }
            
            // 修改定单的支付额度和支付方式
            myfanction.fanctiondatabase("update lanvoza_order set nowmoney=" + payValue.ToString("f2") + ",nowpaymentmode=" + istr[0]
                + " where id=" + istr[2]);

            // The update handler reads the edit row's dropdown, 1.5 after the script, and applies
            // that state with its usual stock rule.
            orderlist_UpdateCommand(orderlist, myeventargs2);
        }

        #endregion


        #region 设置不需要配送
        /// <summary>
        /// Writes state 2.5 first and then runs the update handler on the edit row; since the
        /// stored state is then above 2, the stock check is skipped and the dropdown's 2.5 is
        /// written again.
        /// </summary>
        private void buttonsetnoconsignment_Click(object sender, System.EventArgs e)
        {
            // 得到当前view
            DataGridItem thisdatagriditemitem = orderlist.Items[orderlist.EditItemIndex];
            // 得到view中的是否审核按钮--不用它！只用它的参数（即：操作定单id）
            Button chkstate = (Button)(thisdatagriditemitem.Cells[6].Controls[0]);
            // 构造一个参数集合
            CommandEventArgs myeventargs = new CommandEventArgs(chkstate.CommandName, "aaaaa");
            // 构造一个元数据 相当于view中的按钮加上参数和子弹
            DataGridCommandEventArgs myeventargs2 = new DataGridCommandEventArgs(thisdatagriditemitem, chkstate, myeventargs);

 

            // The order id comes from Cells[10] of the edit row.
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            // 更改定单状态为不需要配送 状态为 2.5
            myfanction.fanctiondatabase("update lanvoza_order set state=2.5 where id=" + thisdatagriditemitem.Cells[10].Text);
            // Leaves edit mode and rebinds, unless an exception from the state change is shown
            // instead.
            orderlist_UpdateCommand(orderlist, myeventargs2);
        }
        #endregion


    }
}
