/*
 * Runs the order-confirmation step of checkout. On each load it finds the sibling order controls
 * on the page by fixed IDs, gives them one shared resource manager and one shopfanction, and binds
 * their lists on the first request. Either submit button calls onclick(false). That method
 * rechecks stock, collects the user's choices from those controls, adds option and payment-mode
 * charges, and checks any prepaid balance. It then creates the order through a stored procedure,
 * records agents, clears the cart and redirects. When the prepaid balance is short, client script
 * fills hidden boxes and clicks gotoother, whose dialog picks a second payment mode and clicks
 * isok2, so onclick(true) splits the payment. Page_Load must run on every request, postbacks
 * included, because the click handlers read the fields it fills.
 */
namespace lanvoza.NET.Newindex
{
    using lanvoza.NET.check;
    using lanvoza.NET.gwc;
    using lanvoza.NET.shop;
    using lanvoza.NET.tables;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Resources;
    using System.Web;
    using System.Web.Mail;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// Relies on the base class for rm and lanvoza_bind_rm; rm stays unset until Page_Load binds
    /// it, so every GetString call in this class depends on that load having run.
    /// </summary>
    public class add2order_click : cs.myascx
    {
        /// <summary>
        /// Text submit button; its Enabled state is also driven by the payment-area count on first
        /// load and by lanvoza_get_set_isokEnabled.
        /// </summary>
        protected Button isok;
        /// <summary>
        /// Each of these fields stays null when the page has no control with the matching ID, and
        /// every use below checks for null first.
        /// </summary>
        private add2order_fukuan afukuan;
        private add2order_consignee aconsignee;
        private add2order_culture aculture;
        private add2order_paymentarea apaymentarea;
        private add2order_paymentmode apaymentmode;
        private add2order_delivergoods adelivergoods;
        private add2order_senddate asenddate;
        private add2order_customorder acustomorder;
        private add2order_err aerr;
        private add2order_text atext;
        /// <summary>
        /// The setter turns the given path into a client URL with ResolveUrl; any non-empty value
        /// swaps the text button for ImageButton1 in Page_Load.
        /// </summary>
        public string image
        {
            get
            {
                return this.imgurl;
            }
            set
            {
                this.imgurl = this.Page.ResolveUrl(value);
            }
        }
        protected ImageButton ImageButton1;
        private usermanage_err uerr;
        private shopfanction myshop;

        /// <summary>
        /// Backing value for image; it is null until image is set, which Page_Load treats the same
        /// as "".
        /// </summary>
        private string imgurl;

        /// <summary>
        /// Does nothing unless Session holds both "userid" and "id" and Session["isok"] reads "ok";
        /// in that case every child field stays null and rm is never bound.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if ((this.Session["userid"] != null) && (this.Session["id"] != null))
            {
                if (this.Session["isok"].ToString() == "ok")
                {
                    // One instance is created per request and handed to several child controls, so
                    // they share it with onclick.
                    this.myshop = new shopfanction();
                    // Loads the "add2order_one_lanvoza" resources from this assembly into rm; this
                    // has to happen before any GetString call and before rm is passed to the
                    // children.
                    base.lanvoza_bind_rm("add2order_one_lanvoza", typeof(add2order_click).Assembly);
                    this.isok.Text = base.rm.GetString("row_6");
                    ((HtmlForm)this.Page.FindControl("Form1")).Attributes.Add("onsubmit", "return confirm('" + base.rm.GetString("confirm_1") + "');ValidatorOnSubmit();");
                    // Child lookups by fixed ID; a missing control leaves its field null and the
                    // related step in onclick falls back to a default.
                    if (this.Page.FindControl("add2order_fukuan") != null)
                    {
                        this.afukuan = (add2order_fukuan)this.Page.FindControl("add2order_fukuan");
                        this.afukuan.lanvoza_set_rm = base.rm;
                    }
                    if (this.Page.FindControl("add2order_consignee") != null)
                    {
                        this.aconsignee = (add2order_consignee)this.Page.FindControl("add2order_consignee");
                        this.aconsignee.lanvoza_set_myshop = this.myshop;
                        this.aconsignee.lanvoza_set_rm = base.rm;
                    }
                    if (this.Page.FindControl("add2order_culture") != null)
                    {
                        this.aculture = (add2order_culture)this.Page.FindControl("add2order_culture");
                        this.aculture.lanvoza_set_rm = base.rm;
                        this.aculture.lanvoza_set_myshop = this.myshop;
                    }
                    if (this.Page.FindControl("add2order_paymentarea") != null)
                    {
                        this.apaymentarea = (add2order_paymentarea)this.Page.FindControl("add2order_paymentarea");
                        this.apaymentarea.lanvoza_set_myshop = this.myshop;
                        this.apaymentarea.lanvoza_set_rm = base.rm;
                    }
                    if (this.Page.FindControl("add2order_paymentmode") != null)
                    {
                        this.apaymentmode = (add2order_paymentmode)this.Page.FindControl("add2order_paymentmode");
                        this.apaymentmode.lanvoza_set_myshop = this.myshop;
                        this.apaymentmode.lanvoza_set_rm = base.rm;
                    }
                    if (this.Page.FindControl("add2order_delivergoods") != null)
                    {
                        this.adelivergoods = (add2order_delivergoods)this.Page.FindControl("add2order_delivergoods");
                        this.adelivergoods.lanvoza_set_rm = base.rm;
                        this.adelivergoods.lanvoza_set_myshop = this.myshop;
                    }
                    if (this.Page.FindControl("add2order_text") != null)
                    {
                        this.atext = (add2order_text)this.Page.FindControl("add2order_text");
                    }
                    if (this.Page.FindControl("add2order_senddate") != null)
                    {
                        this.asenddate = (add2order_senddate)this.Page.FindControl("add2order_senddate");
                    }
                    if (this.Page.FindControl("usermanage_err") != null)
                    {
                        this.uerr = (usermanage_err)this.Page.FindControl("usermanage_err");
                    }
                    if (this.Page.FindControl("add2order_err") != null)
                    {
                        this.aerr = (add2order_err)this.Page.FindControl("add2order_err");
                    }
                    if (this.Page.FindControl("add2order_customorder") != null)
                    {
                        this.acustomorder = (add2order_customorder)this.Page.FindControl("add2order_customorder");
                    }
                    // The text button and the image button are mutually exclusive, and both lead
                    // to onclick(false).
                    if ((this.image == null) || (this.image == ""))
                    {
                        this.isok.Visible = true;
                        this.ImageButton1.Visible = false;
                    }
                    else
                    {
                        this.isok.Visible = false;
                        this.ImageButton1.Visible = true;
                    }
                    // Lists are bound only on the first request, so postbacks keep what the user
                    // picked instead of rebinding.
                    if (!this.Page.IsPostBack)
                    {
                        if (this.afukuan != null)
                        {
                            this.afukuan.lanvoza_bind_fukuan();
                        }
                        if (this.aconsignee != null)
                        {
                            this.aconsignee.lanvoza_bind_consignee();
                        }
                        if (this.aculture != null)
                        {
                            this.aculture.lanvoza_bind_list();
                        }
                        if (this.apaymentarea != null)
                        {
                            this.apaymentarea.lanvoza_bind_list();
                            // With at least one payment area, the button is enabled and the area's
                            // selection-change logic runs for the area bound first. Otherwise
                            // err_1 is shown and the button disabled, but only when an error
                            // control exists.
                            if (this.apaymentarea.lanvoza_get_paymentareacount > 0)
                            {
                                this.isok.Enabled = true;
                                this.apaymentarea.lanvoza_SelectedIndexChanged();
                            }
                            else
                            {
                                if (aerr != null)
                                {
                                    aerr.lanvoza_set_err = base.rm.GetString("err_1");
                                    this.isok.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are attached before base.OnInit, so Page_Load is already subscribed when the
        /// Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// isok and ImageButton1 start a normal order, gotoother opens the second-payment dialog,
        /// and isok2 starts a split-payment order.
        /// </summary>
        private void InitializeComponent()
        {
            this.isok.Click += new EventHandler(this.isok_Click);
            this.ImageButton1.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            this.gotoother.Click += new System.EventHandler(this.gotoother_Click);
            this.isok2.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Normal order path: the payment mode comes from the payment-mode control.
        /// </summary>
        private void isok_Click(object sender, EventArgs e)
        {
            this.onclick(false);
        }

        
        /// <summary>
        /// Same path as isok_Click, for when an image URL is configured.
        /// </summary>
        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            this.onclick(false);
        }


        /// <summary>
        /// Write-only, so other code can enable or disable the text submit button.
        /// </summary>
        public bool lanvoza_get_set_isokEnabled
        {
            set
            {
                this.isok.Enabled = value;
            }
        }

        /// <summary>
        /// isother is true only on the split-payment path. There the prepaid amount comes from
        /// nowmoney, the prepaid mode ID from selectpayment, and the second mode ID from
        /// selectotherpayment_text.
        /// </summary>
        private void onclick(bool isother)
        {
            // Success page; the new order ID is appended as a query parameter.
            string iniurl = "vieworder.aspx";
            shopgwc shoppingcart = new shopgwc();
            ctables ctab = new ctables();
            hishoporder orderp = new hishoporder();
            bool isgowild = true;
            // An empty cart produces a script alert (err_13) and a redirect to default.aspx.
            // Response.End stops the request, so none of the code below runs.
            DataSet ds = shoppingcart.getallgwcgoods();
            if (ds.Tables[0].Rows.Count <= 0)
            {
                base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri(this.rm.GetString("err_13"), "default.aspx"));
                base.Response.End();
            }
            int num;
            // Every cart row is checked against stock. A row that fails has its quantity rewritten
            // to the num returned by chkstock, and after the loop the user is sent back to
            // viewgwc.aspx with err_14.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // The cast requires the goodsnum column to hold an int.
                if (!shoppingcart.chkstock(ds.Tables[0].Rows[i]["goodsid"].ToString(), (int)ds.Tables[0].Rows[i]["goodsnum"], out num))
                {
                    isgowild = false;
                    shoppingcart.upgoodstogwc(ds.Tables[0].Rows[i]["goodsid"].ToString(), ds.Tables[0].Rows[i]["id"].ToString(), num);
                }
            }
            if (!isgowild)
            {
                base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri(this.rm.GetString("err_14"), "viewgwc.aspx"));
                base.Response.End();
            }
            string userid;
            string paymentareaid = "";
            string paymentmodeid = "";
            string delivergoodsid = "";
            string consigneeid = "";
            string paymentnumber = "";
            userid = base.Session["userid"].ToString();

            decimal countmoney;

            // Delivery charge, filled from the delivery control's selected value.
            decimal otherpayment = 0;
            // These defaults are kept when there is no culture control or its selection is "0".
            string cultureid = "0";
            string exchange = "0";

            // The goods total is rounded to two places by formatting and reparsing; for example,
            // 123.456 becomes "123.46" and then 123.46m.
            double totalmoney = shoppingcart.gettotalmoney2(cultureid);
            countmoney = decimal.Parse(totalmoney.ToString("f2"));
            if (apaymentarea != null)
            {
                paymentareaid = apaymentarea.lanvoza_get_paymentareaid;
            }
            // On the split path, the second mode ID typed into the hidden box must parse as an
            // int; otherwise paymentmodeid stays empty.
            if (isother)
            {
                int othermodeid;
                if (int.TryParse(this.selectotherpayment_text.Text, out othermodeid))
                {
                    paymentmodeid = othermodeid.ToString();
                }
            }
            else
            {
                if (apaymentmode != null)
                {
                    paymentmodeid = apaymentmode.lanvoza_get_paymentmodeid;

                }
            }
            if (adelivergoods != null)
            {
                // The selected value has the form "id;price". For example, "4;12.5" gives
                // delivergoodsid "4" and otherpayment 12.50. A value without ';' makes the [1]
                // index throw.
                delivergoodsid = adelivergoods.lanvoza_get_delivergoodsselectvalue.Split(';')[0];
                totalmoney = Convert.ToDouble(adelivergoods.lanvoza_get_delivergoodsselectvalue.Split(';')[1]);
                otherpayment = decimal.Parse(totalmoney.ToString("f2"));
            }
            if (aconsignee != null)
            {
                consigneeid = aconsignee.lanvoza_get_consignee;
            }
            else
            {
                // "-1" is passed to the order procedure when the page has no consignee control.
                consigneeid = "-1";
            }
            if (aculture != null)
            {
                // Any selection other than "0" replaces both defaults with that culture row's
                // cultureid and exchange values.
                if (aculture.lanvoza_get_selectvalue != "0")
                {
                    cultureid = this.myshop.fantionGetvalue("select cultureid from lanvoza_culture where id=" + aculture.lanvoza_get_selectvalue);
                    exchange = myshop.fantionGetvalue("select exchange from lanvoza_culture where id=" + aculture.lanvoza_get_selectvalue);
                }
            }
            if (afukuan != null)
            {
                paymentnumber = afukuan.lanvoza_get_fukuan;
            }

            // Running total of goods plus delivery; option charges and the payment-mode fee are
            // added to it in turn.
            decimal nowsumofmoney = countmoney + otherpayment;
            decimal ordercustomorderprice = 0;

            // Payment-mode fee, passed to the order procedure as its own argument.
            decimal customorderswitchprice = 0;
            // One row per chosen custom option; the table is saved with insertorderext once the
            // order ID exists.
            DataTable dtxx = new DataTable();
            dtxx.Columns.Add("customorderid", Type.GetType("System.Int32"));
            dtxx.Columns.Add("customorderxxid", Type.GetType("System.Int32"));
            dtxx.Columns.Add("biaoti", Type.GetType("System.String"));
            dtxx.Columns.Add("thevalue", Type.GetType("System.String"));
            dtxx.Columns.Add("themoney", Type.GetType("System.Decimal"));
            dtxx.Columns.Add("userinputbiaoti", Type.GetType("System.String"));
            dtxx.Columns.Add("userinputvalue", Type.GetType("System.String"));
            dtxx.Columns.Add("isuserinput", Type.GetType("System.Boolean"));

            if (acustomorder != null)
            {
                //此处添加各定制属性值验证
                DataTable selectval = acustomorder.lanvoza_get_selectcustomorderid();


                decimal thevalue = 0;
                System.Data.DataView myView = selectval.DefaultView;
                // Sorting by isbai puts fixed-amount options (false) before percentage ones
                // (true), so each percentage is taken from the total including earlier charges.
                // For example, with a subtotal of 100, a fixed 10 and a 5% option give
                // (100+10)*5/100 = 5.5, so the options total 15.5.
                myView.Sort = "isbai ASC";
                string errs = "";
                for (int i = 0; i < myView.Count; i++)
                {
                    DataRow dr = myView[i].Row;
                    // Returns nine values in select order: 0 thevalue, 1 themoney, 2 theimages, 3
                    // isbai, 4 customorderid, 5 biaoti, 6 userinputbiaoti, 7 isuserinput, 8
                    // userinputisnull. A null result means no matching row, and the option is
                    // skipped.
                    object[] myval = this.myshop.fantionGetvalues_object("select t1.thevalue,t1.themoney,t1.theimages,t1.isbai,t1.customorderid,t2.biaoti,t1.userinputbiaoti,t1.isuserinput,t1.userinputisnull from lanvoza_customorderXX t1 join lanvoza_customorder t2 on t2.id=t1.customorderid where t1.id=" + dr[0] + " order by isbai ", 9);
                    if (myval != null)
                    {
                        // An option that takes user input and does not allow it empty fails when
                        // the text is blank after trimming. Errors from all options are collected
                        // before anything is reported.
                        if ((bool)myval[7]&&!(bool)myval[8]&&(dr[1].ToString().Trim() == "")) { errs += "- " + myval[6] + " 不允许为空 \\n"; }

                        if ((bool)myval[3])
                        {
                            thevalue = (nowsumofmoney + ordercustomorderprice) * ((decimal)myval[1]) / (decimal)100;
                        }
                        else
                        {
                            thevalue = (decimal)myval[1];
                        }
                        ordercustomorderprice += thevalue;
                        // The values follow dtxx's column order; the typed text is passed through
                        // hishopcheck_string before it is stored.
                        dtxx.Rows.Add(new object[] { myval[4], (int)dr[0], myval[5], myval[0], thevalue,myval[6],hishopcheck.hishopcheck_string(dr[1].ToString()),myval[7] });
                    }
                }
                if (errs != "")
                {
                    // Any missing required input shows one alert listing all of them and returns
                    // before any order data is written.
                    Page.RegisterStartupScript("isnullerr", hishopcheck.lanvoza_JS_ISok(errs));
                    return;
                }
                // Only a positive options total is added to the running sum.
                if (ordercustomorderprice > 0)
                {
                    nowsumofmoney = nowsumofmoney + ordercustomorderprice;
                }
            }
            
            //开始计算支付方式的选择
            if (paymentmodeid != "")
            {
                // isbai true means paymoney is a percentage of the running total (goods + delivery
                // + options); otherwise it is a fixed fee. For example, 115.5 at 2% gives 2.31.
                object[] payinfo = this.myshop.fantionGetvalues_object("select paymoney,isbai from lanvoza_paymentmode where id=" + paymentmodeid, 2);
                if (payinfo[0] != null)
                {
                    if ((bool)payinfo[1])
                    {
                        customorderswitchprice = nowsumofmoney * ((decimal)payinfo[0]) / (decimal)100;
                    }
                    else
                    {
                        customorderswitchprice = (decimal)payinfo[0];
                    }
                    nowsumofmoney = nowsumofmoney + customorderswitchprice;
                }
            }
            //结束支付方式的选择
            hishopcheck hishopcheck1 = new hishopcheck();
            // isgo gates order creation; isusepayadvance marks a prepaid order, which is set to
            // state 2 once the cart is cleared.
            bool isgo = true;
            bool isusepayadvance = false;

            //开始预付款支付判断 判断目前客户所支付的金额是否超过当前剩余预付款 如果超过则定单流程终止
            string noTrans = myshop.fantionGetvalue("select type from lanvoza_paymentmode where id=" + paymentmodeid);
            if (noTrans == "5")
            {
                isusepayadvance = true;
                try
                {
                    // The balance is looked up by Session["id"], while the order itself uses
                    // Session["userid"].
                    decimal payadvancecv = hishopcheck1.hishoppass_getUserAdvance(this.Session["id"].ToString());                        
                    // If the balance is not above zero, the user is told to choose another mode.
                    // Otherwise a confirm offers to pay part from the balance; for example, a
                    // balance of 40 against an order of 100 leaves 60 to pay another way.
                    // Accepting fills nowmoney and selectpayment and clicks gotoother.
                    if (payadvancecv < nowsumofmoney)
                    {
                        if (payadvancecv <= 0)
                        {
                            if (aerr != null)
                            {
                                aerr.lanvoza_set_err = "您尚无预付款,请选择其它支付支付方式";
                            }
                        }
                        else
                        {
                            if (aerr != null)
                            {
                                // The prompt is skipped when ViewState["isaddadvance"] is true.
                                if (ViewState["isaddadvance"] == null || (bool)ViewState["isaddadvance"] == false)
                                {
                                    this.Page.RegisterStartupScript("script1", "<script language=\"javascript\">if (confirm(\"您当前预付款余额 " + payadvancecv.ToString("f2") + " 不足以支付此订单总额 " + nowsumofmoney.ToString("c") + "\\n 您是否愿意先用预付款支付,再用其它方式补充余下的" + (nowsumofmoney - payadvancecv).ToString("c") + "? \")){document.all." + this.nowmoney.ClientID + ".value=" + payadvancecv.ToString("f2") + ";document.all." + this.selectpayment.ClientID + ".value=" + paymentmodeid + ";document.all." + this.gotoother.ClientID + ".click();}else{}</script>");
                                }
                            }
                        }
                        // A short balance always stops this request, whether or not the prompt was
                        // shown.
                        isgo = false;
                    }
                }
                catch
                {
                    // Any failure while reading the balance shows err_8 and stops the order.
                    if (aerr != null)
                    {
                        aerr.lanvoza_set_err = this.rm.GetString("err_8");
                    }
                    isgo = false;
                }
            }
            //检测意思是：验证结果为正常通过True 如果isgo为FALSE 则证明上述某个验证出错
            if (isgo)
            {
                // Points from gift rows (islipin) that carry positive points are summed and
                // deducted after the order is created. Other rows must pass hishoppass_verifyGwc,
                // and the first failure stops with err_9.
                int pointmoney = 0;
                // Reads this session's cart rows whose gwctype is 0; column 0 is the row ID, 1 the
                // gift flag and 2 the points.
                SqlDataReader dr = this.myshop.fanctiondatareader("select id,islipin,point from lanvoza_gwc where sessionid='" + Session.SessionID + "' and gwctype=0");
                try
                {
                    while (dr.Read())
                    {

                        if (dr.GetBoolean(1))
                        {
                            if (dr.GetInt32(2) > 0)
                            {
                                pointmoney = pointmoney + dr.GetInt32(2);
                            }
                        }
                        else
                        {
                            //验证每个加入购物车的物品信息
                            if (!hishopcheck1.hishoppass_verifyGwc(dr[0].ToString()))
                            {
                                isgo = false;
                                if (aerr == null) break;
                                aerr.lanvoza_set_err = this.rm.GetString("err_9");
                                break;
                            }
                        }
                    }
                }
                catch (Exception f)
                {
                    // A read error stops the order and shows the exception message.
                    isgo = false;
                    if (aerr != null)
                    {
                        aerr.lanvoza_set_err = f.Message;
                    }
                }
                // The reader is closed after the loop whether or not a read failed, before any
                // further queries run.
                dr.Close();
                if (isgo)
                {
                    string text = "";
                    if (atext != null)
                    {
                        text = atext.lanvoza_get_text;
                    }
                    // "0" is passed when the page has no send-date control.
                    string senddate = "0";
                    if (asenddate != null)
                    {
                        senddate = asenddate.lanvoza_get_selectdate;
                    }
                    string[] mysqlstr = new string[2];
                    // On the split path, the prepaid amount from the hidden box is clamped to
                    // between 0 and the balance read again now. For example, "40.00" against a
                    // balance of 35 becomes 35. An unparsable mode ID gives 0. The normal path
                    // passes 0 and 0 in those two slots.
                    if (isother)
                    {
                        decimal advancemoney;
                        int advancepaymentid;
                        decimal.TryParse(this.nowmoney.Text.Trim(), out advancemoney);
                        decimal useradvance = hishopcheck1.hishoppass_getUserAdvance(this.Session["id"].ToString());
                        if (advancemoney > useradvance) advancemoney = useradvance;
                        if (advancemoney < 0) advancemoney = 0;
                        int.TryParse(this.selectpayment.Text.Trim(), out advancepaymentid);
                        // Argument order for Lanvoza_CreatOrder: user, goods, delivery, mode fee,
                        // options, total, prepaid amount, prepaid mode, culture, exchange, area,
                        // mode, delivery ID, consignee, payment number, session, note, send date.
                        // Quoted text goes through sqltext.
                        mysqlstr[1] = "Lanvoza_CreatOrder '" + sqltext(userid) + "'," + countmoney + "," + otherpayment + "," + customorderswitchprice + "," + ordercustomorderprice + "," + nowsumofmoney + "," + advancemoney + "," + advancepaymentid + ",'" + sqltext(cultureid) + "'," + exchange + "," + paymentareaid + "," + paymentmodeid + "," + delivergoodsid + "," + consigneeid + "," + paymentnumber + ",'" + sqltext(Session.SessionID) + "','" + sqltext(text) + "','" + sqltext(senddate) + "'";
                    }
                    else
                    {
                        mysqlstr[1] = "Lanvoza_CreatOrder '" + sqltext(userid) + "'," + countmoney + "," + otherpayment + "," + customorderswitchprice + "," + ordercustomorderprice + "," + nowsumofmoney + ",0,0,'" + sqltext(cultureid) + "'," + exchange + "," + paymentareaid + "," + paymentmodeid + "," + delivergoodsid + "," + consigneeid + "," + paymentnumber + ",'" + sqltext(Session.SessionID) + "','" + sqltext(text) + "','" + sqltext(senddate) + "'";
                    }

                    // "err" marks failure; on success the procedure's returned value is the new
                    // order ID.
                    string createorderid = "err";
                    // These IDs are placed in the command without quotes, so the procedure is
                    // called only when all of them parse as numbers. An empty paymentnumber or
                    // paymentmodeid fails here, leaves "err" and shows err_12.
                    if (isnumber(paymentareaid) && isnumber(paymentmodeid) && isnumber(delivergoodsid) && isnumber(consigneeid) && isnumber(paymentnumber))
                    {
                        createorderid = this.myshop.fantionGetvalue(mysqlstr[1]);
                    }
                    if (createorderid != "err")
                    {
                        // Option rows collected earlier are stored against the new order.
                        this.myshop.insertorderext(dtxx, createorderid);

                        //开始增加分销分佣金的切入点
                        string[] agencel = myshop.fantionGetvalues("select agentone,agenttwo,agentthree,agent from lanvoza_user  where userid='" + sqltext(userid) + "'", 4);
                        string agenth1 = "0";
                        string agenth2 = "0";
                        string agenth3 = "0";
                        if (agencel[0] != "0" && agencel[0] != "" && myshop.fantionCompareEepeat("select id from lanvoza_user where agent=1 and id=" + agencel[0]) == 1) { agenth1 = agencel[0]; }
                        if (agencel[1] != "0" && agencel[1] != "" && myshop.fantionCompareEepeat("select id from lanvoza_user where agent=2 and id=" + agencel[1]) == 1) { agenth2 = agencel[1]; }
                        if (agencel[2] != "0" && agencel[2] != "" && myshop.fantionCompareEepeat("select id from lanvoza_user where agent=3 and id=" + agencel[2]) == 1) { agenth3 = agencel[2]; }
                        this.myshop.fanctiondatabase("update lanvoza_order set agentone=" + agenth1 + ",agenttwo=" + agenth2 + ",agentthree=" + agenth3 + " where id=" + createorderid);
                        //结束增加分销分佣金的切入点



                        string mysqlstr2 = "lanvoza_cleangwc '" + Session.SessionID + "'";
                        //开始清除购物车信息
                        string mycleangwc = this.myshop.fanctiondatabase(mysqlstr2);
                     
                        if (mycleangwc == "ok")
                        {
                            // Prepaid orders move to state 2 here, before the state changes below.
                            if (isusepayadvance)
                            {
                                //开始让定单设置为通过审核
                                orderp.lanvoza_set_orderstat(createorderid, 2f);
                            }
                            try
                            {

                                //如果pointmoney大于0则表明有扣点现象 开始扣点
                                if (pointmoney > 0)
                                {
                                    // Points are deducted by passing the total as a negative
                                    // string; for example, 30 points becomes "-30".
                                    ctab.lanvoza_addpoint(base.Session["userid"].ToString(), "-" + pointmoney.ToString(), createorderid);
                                }
                                // Split-payment orders are set to state 1.5; normal orders go
                                // through hishoppass_CreateOrderSHA instead.
                                if (isother)
                                {
                                    orderp.lanvoza_set_orderstat(createorderid, 1.5f);
                                }
                                else
                                {
                                    hishopcheck1.hishoppass_CreateOrderSHA(createorderid);
                                }
                                if (this.Session["userid"] != null)
                                {
                                    // Cached session values are refreshed after the cart is
                                    // cleared: the balance formatted with ".00", plus the cart
                                    // count and total.
                                    this.Session["advance"] = hishopcheck1.hishoppass_getUserAdvance(this.Session["id"].ToString()).ToString(".00");
                                }
                                this.Session["gwcgoodsnum"] = shoppingcart.gettotalgoods();
                                this.Session["gwccountmoney"] = shoppingcart.gettotalmoney2();
                                // Subject and body come from config templates. [hishopusername],
                                // [hishoporderid] and [hishopcountmoney] are replaced; the last
                                // uses the goods-only total in currency format.
                                string mailbiaoti = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("ordermail_biaoti")).Replace("[hishopusername]", userid).Replace("[hishoporderid]", createorderid).Replace("[hishopcountmoney]", countmoney.ToString("c"));
                                string mailshotcontent = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("ordermail_text")).Replace("[hishopusername]", userid).Replace("[hishoporderid]", createorderid).Replace("[hishopcountmoney]", countmoney.ToString("c"));
                                // A failure sending the customer's mail is swallowed, so the order
                                // flow still continues to the redirect.
                                try
                                {
                                    ctab.lanvoza_sendMail(this.myshop.fantionGetvalue("select mail from lanvoza_user where userid='" + sqltext(userid) + "'"), mailshotcontent, mailbiaoti);
                                }
                                catch { }
                                // The shop notice is sent only when message_new_order is "1". With
                                // the same argument order as the customer mail, the second
                                // argument is empty and the text goes in the third.
                                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_order") != "" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_order") == "1")
                                {
                                    ctab.lanvoza_sendMail(hishopwebconfig.lanvoza_static_Gethishopwebconfig("email"), "", hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") + "通知:您于" + System.DateTime.Now.ToString() + "收到用户 " + userid + " 所下 " + createorderid + " 定单");
                                }


                                //是否为立体购物车模式
                                if (this.Request.QueryString["stoneid"] != null && hishopcheck.hishopcheck_isnum(this.Request.QueryString["stoneid"]))
                                {
                                    if (this.Session["mytable"] != null)
                                    {
                                        DataTable myTable = (DataTable)this.Session["mytable"];
                                        if (myTable.DefaultView.Count < 1)
                                        {
                                            Response.Redirect(iniurl + "?firstread=1&orderid=" + createorderid, true);
                                        }
                                    }
                                    Response.Redirect(iniurl + "?firstread=1&orderid=" + createorderid + "&stoneid=" + this.Request.QueryString["stoneid"], true);
                                }
                                else
                                {
                                    Response.Redirect(iniurl + "?firstread=1&orderid=" + createorderid, true);
                                }
                            }
                            catch (Exception h)
                            {
                                // Failures after the cart is cleared show err_10 with the
                                // exception message; the order and the cleared cart remain.
                                if (aerr != null)
                                {
                                    aerr.lanvoza_set_err = this.rm.GetString("err_10") + "<br>" + h.Message;
                                }
                            }
                        }
                        else
                        {

                            if (aerr != null)
                            {
                                aerr.lanvoza_set_err = this.rm.GetString("err_11") + "<br>" + mycleangwc;
                            }
                        }


                    }
                    else
                    {
                        if (aerr != null)
                        {
                            this.aerr.lanvoza_set_err = this.rm.GetString("err_12");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the confirm script clicks gotoother. It opens System_SelectOtherPayment.aspx
        /// for the current payment area; a returned value goes into selectotherpayment_text, and
        /// isok2 is clicked, which runs onclick(true). Nothing happens without a payment-area
        /// control.
        /// </summary>
        private void gotoother_Click(object sender, System.EventArgs e)
        {
            if (apaymentarea != null)
            {
                this.Page.RegisterStartupScript("script2", "<script language=\"javascript\"> var selectother=\"" + ResolveUrl("System_SelectOtherPayment.aspx") + "?areaid=" + apaymentarea.lanvoza_get_paymentareaid + "\"; strAttr = \"status:no;dialogWidth:300px;dialogHeight:430px;scroll: yes; resizable: no; help:no\"; var thevalue=showModalDialog(selectother,window,strAttr); if (thevalue){document.all." + this.selectotherpayment_text.ClientID + ".value=thevalue;document.all." + this.isok2.ClientID + ".click();}</script>");
            }
        }
        /// <summary>
        /// Split-payment path triggered by isok2.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            this.onclick(true);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null becomes "".
        /// </summary>
        private static string sqltext(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Uses the invariant culture and allows only a sign, a decimal point and surrounding
        /// spaces. For example, "12" and " -3.5 " pass, while "", "1,000" and "1e3" fail.
        /// </summary>
        private static bool isnumber(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// These controls carry the split-payment flow between requests: nowmoney holds the prepaid
        /// amount, selectpayment the prepaid mode ID and selectotherpayment_text the second mode
        /// ID, all written by client script.
        /// </summary>
        protected Button gotoother;
        protected TextBox selectotherpayment_text;
        protected Button isok2;
        protected TextBox nowmoney;
        protected TextBox selectpayment;
    }
}
