/*
 * Shows one order, chosen by the orderid query value, by filling in sibling controls that sit on
 * the same page. Page_Load lets the request through if it is an admin view, a logged-in user, an
 * admin session, or a session whose stoneid matches the order's. Any other request is redirected
 * to the login page. Each optional peer control is then looked up by its fixed id. On first load
 * the order row is read once and ownership is checked again. Values then go to whichever controls
 * exist, with getconsignee, getdelivergoods, getpaymentmode and getstate each handling one group
 * and running its own lookup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using lanvoza.NET.shop;
using lanvoza.NET.check;


namespace lanvoza.NET.Newindex
{
    /// <summary>
    /// Acts as a coordinator rather than a renderer: apart from the orderid Literal it writes into
    /// peer controls found on the hosting Page. rm and lanvoza_bind_rm are not declared in this
    /// class, so they come from myascx.
    /// </summary>
    public class vieworder_orderid : lanvoza.NET.Newindex.cs.myascx
    {
        /// <summary>
        /// Holds the raw orderid query value once Page_Load has run. Everything later reads the id
        /// back from orderid.Text: list binding, the payment links and the public
        /// lanvoza_get_orderid.
        /// </summary>
        protected Literal orderid;
        /// <summary>
        /// Runs every database lookup in this control. It is created fresh on each Page_Load, so it
        /// must not be used before Load.
        /// </summary>
        shopfanction myshop;
        /// <summary>
        /// Used only for the order verification call, whose result is shown through uerr and
        /// vsecurity.
        /// </summary>
        lanvoza.NET.check.hishopcheck mycheck;
        /// <summary>
        /// Peer control references. Each one stays null when the page has no control with the
        /// matching id, and every write below is guarded by a null check, so a page may include any
        /// subset of them.
        /// </summary>
        vieworder_datetime vdatetime;
        vieworder_state vstate;
        vieworder_countmoney vcountmoney;
        vieworder_goodscountmoney vgoodscountmoney;
        vieworder_culturecountmoney vculturecountmoney;
        vieworder_customordermoney  vcustomordermoney;
        vieworder_thetext vthetext;
        vieworder_userid vuserid;

        /// <summary>
        /// Payer group. It is filled from the owner's user profile, and only when the order's
        /// fukuan column is -1.
        /// </summary>
        vieworder_fukuan_name vfname;
        vieworder_fukuan_postalcode vfpostalcode;
        vieworder_fukuan_tel vftel;
        vieworder_fukuan_mail vfmail;
        vieworder_fukuan_country vfcountry;
        vieworder_fukuan_province vfprovince;
        vieworder_fukuan_city vfcity;
        vieworder_fukuan_address vfaddress;
        vieworder_fukuan_qq vfqq;
        

        /// <summary>
        /// Consignee group, filled by getconsignee from either the user profile or a
        /// lanvoza_usermore row.
        /// </summary>
        vieworder_consignee_name vcname;
        vieworder_consignee_postalcode vcpostalcode;
        vieworder_consignee_address vcaddress;
        vieworder_consignee_tel vctel;
        vieworder_consignee_mail vcmail;
        vieworder_consignee_qq vcqq;

        vieworder_paymentarea vpaymentarea;

        vieworder_delivergoods_name vdname;
        vieworder_delivergoods_time vdtime;
        vieworder_delivergoods_text vdtext;
        vieworder_delivergoods_money vdmoney;

        /// <summary>
        /// Payment mode name and fee, filled by getpaymentmode.
        /// </summary>
        vieworder_paymentmode_name vpname;
        vieworder_paymentmode_money vpmoney;

        vieworder_paymentmode_pic vppic;
        vieworder_paymentmode_text vptext;
        vieworder_paymentmode_online vponline;

        /// <summary>
        /// Generic label slots. Their text depends on the payment mode type chosen in
        /// getpaymentmode's switch, and some types use only three of the four.
        /// </summary>
        vieworder_paymentmode_key1 vpkey1;
        vieworder_paymentmode_key2 vpkey2;
        vieworder_paymentmode_key3 vpkey3;
        vieworder_paymentmode_key4 vpkey4;

        /// <summary>
        /// Value slots paired with vpkey1 to vpkey4 by number. Each value is set in the same switch
        /// case as its label.
        /// </summary>
        vieworder_paymentmode_value1 vpv1;
        vieworder_paymentmode_value2 vpv2;
        vieworder_paymentmode_value3 vpv3;
        vieworder_paymentmode_value4 vpv4;

        
        /// <summary>
        /// Both of these receive the same verifyok or verifyerr text from the order verification.
        /// </summary>
        vieworder_security vsecurity;
        usermanage_err uerr;

        vieworder_customorder vcustomorder;
        gwc_order_list gwcorderlist;
        System_Orderlist systemorderlist;

        /// <summary>
        /// Shows senddatetime, or a resource fallback text when that column is empty.
        /// </summary>
        vieworder_deliverdate vdeliverdate;

        /// <summary>
        /// The order owner's userid, taken from the order row (index 0) and not from the session.
        /// It keys the profile lookup whose array feeds the payer and consignee groups.
        /// </summary>
        string userid;
        
        /// <summary>
        /// Runs on every request, but only the first, non-postback load reads and displays the
        /// order. Because of how the big condition groups, a session with isadmin equal to 1 passes
        /// even without an orderid. In that case the order read yields the err sentinel and the
        /// user is sent to usermanage_order.aspx with err_5. The stoneid branch runs an extra query
        /// just to compare store ids.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            myshop = new shopfanction();
            mycheck = new check.hishopcheck();
            //检查本地语言
            lanvoza_bind_rm("vieworder_lanvoza", typeof(vieworder_orderid).Assembly);
            //检查用户是否已登录
            if ((isadminview && Request.QueryString["orderid"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])) || (Session["userid"] != null && Session["id"] != null && Session["isok"].ToString() == "ok" && Request.QueryString["orderid"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"]) || (Session["isadmin"] != null && (int)Session["isadmin"] == 1) || Session["stoneid"] != null && Request.QueryString["orderid"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"]) && Session["stoneid"].ToString() == myshop.fantionGetvalue("select stoneid from lanvoza_order where id=" + Request.QueryString["orderid"])))
            {
                //是否存在控件
                if (this.Page.FindControl("vieworder_datetime") != null)
                {
                    // All lookups below search from the Page, not from this control, so each peer
                    // must be reachable by this exact id through the page's naming containers. A
                    // control with the id but a different type would make the cast throw.
                    vdatetime = (vieworder_datetime)this.Page.FindControl("vieworder_datetime");
                }

                if (this.Page.FindControl("vieworder_state") != null)
                {
                    vstate = (vieworder_state)this.Page.FindControl("vieworder_state");
                }

                if (this.Page.FindControl("vieworder_countmoney") != null)
                {
                    vcountmoney = (vieworder_countmoney)this.Page.FindControl("vieworder_countmoney");
                }

                if (this.Page.FindControl("vieworder_goodscountmoney") != null)
                {
                    vgoodscountmoney = (vieworder_goodscountmoney)this.Page.FindControl("vieworder_goodscountmoney");
                }


                if (this.Page.FindControl("vieworder_culturecountmoney") != null)
                {
                    vculturecountmoney = (vieworder_culturecountmoney)this.Page.FindControl("vieworder_culturecountmoney");
                }

                if (this.Page.FindControl("vieworder_customordermoney") != null)
                {
                    vcustomordermoney = (vieworder_customordermoney)this.Page.FindControl("vieworder_customordermoney");
                }

                if (this.Page.FindControl("vieworder_thetext") != null)
                {
                    vthetext = (vieworder_thetext)this.Page.FindControl("vieworder_thetext");
                }


                if (this.Page.FindControl("vieworder_userid") != null)
                {
                    vuserid = (vieworder_userid)this.Page.FindControl("vieworder_userid");
                }




                if (this.Page.FindControl("vieworder_fukuan_name") != null)
                {
                    vfname = (vieworder_fukuan_name)this.Page.FindControl("vieworder_fukuan_name");
                }

                if (this.Page.FindControl("vieworder_fukuan_postalcode") != null)
                {
                    vfpostalcode = (vieworder_fukuan_postalcode)this.Page.FindControl("vieworder_fukuan_postalcode");
                }

                if (this.Page.FindControl("vieworder_fukuan_tel") != null)
                {
                    vftel = (vieworder_fukuan_tel)this.Page.FindControl("vieworder_fukuan_tel");
                }

                if (this.Page.FindControl("vieworder_fukuan_mail") != null)
                {
                    vfmail = (vieworder_fukuan_mail)this.Page.FindControl("vieworder_fukuan_mail");
                }

                if (this.Page.FindControl("vieworder_fukuan_country") != null)
                {
                    vfcountry = (vieworder_fukuan_country)this.Page.FindControl("vieworder_fukuan_country");
                }

                if (this.Page.FindControl("vieworder_fukuan_province") != null)
                {
                    vfprovince = (vieworder_fukuan_province)this.Page.FindControl("vieworder_fukuan_province");
                }

                if (this.Page.FindControl("vieworder_fukuan_city") != null)
                {
                    vfcity = (vieworder_fukuan_city)this.Page.FindControl("vieworder_fukuan_city");
                }

                if (this.Page.FindControl("vieworder_fukuan_address") != null)
                {
                    vfaddress = (vieworder_fukuan_address)this.Page.FindControl("vieworder_fukuan_address");
                }

                if (this.Page.FindControl("vieworder_fukuan_qq") != null)
                {
                    vfqq = (vieworder_fukuan_qq)this.Page.FindControl("vieworder_fukuan_qq");
                }
                

                if (this.Page.FindControl("vieworder_consignee_name") != null)
                {
                    vcname = (vieworder_consignee_name)this.Page.FindControl("vieworder_consignee_name");
                }

                if (this.Page.FindControl("vieworder_consignee_postalcode") != null)
                {
                    vcpostalcode = (vieworder_consignee_postalcode)this.Page.FindControl("vieworder_consignee_postalcode");
                }

                if (this.Page.FindControl("vieworder_consignee_address") != null)
                {
                    vcaddress = (vieworder_consignee_address)this.Page.FindControl("vieworder_consignee_address");
                }

                if (this.Page.FindControl("vieworder_consignee_tel") != null)
                {
                    vctel = (vieworder_consignee_tel)this.Page.FindControl("vieworder_consignee_tel");
                }

                if (this.Page.FindControl("vieworder_consignee_mail") != null)
                {
                    vcmail = (vieworder_consignee_mail)this.Page.FindControl("vieworder_consignee_mail");
                }

                if (this.Page.FindControl("vieworder_consignee_qq") != null)
                {
                    vcqq = (vieworder_consignee_qq)this.Page.FindControl("vieworder_consignee_qq");
                }


                if (this.Page.FindControl("vieworder_paymentarea") != null)
                {
                    vpaymentarea = (vieworder_paymentarea)this.Page.FindControl("vieworder_paymentarea");
                }

                if (this.Page.FindControl("vieworder_delivergoods_name") != null)
                {
                    vdname = (vieworder_delivergoods_name)this.Page.FindControl("vieworder_delivergoods_name");
                }

                if (this.Page.FindControl("vieworder_delivergoods_time") != null)
                {
                    vdtime = (vieworder_delivergoods_time)this.Page.FindControl("vieworder_delivergoods_time");
                }

                if (this.Page.FindControl("vieworder_delivergoods_text") != null)
                {
                    vdtext = (vieworder_delivergoods_text)this.Page.FindControl("vieworder_delivergoods_text");
                }

                if (this.Page.FindControl("vieworder_delivergoods_money") != null)
                {
                    vdmoney = (vieworder_delivergoods_money)this.Page.FindControl("vieworder_delivergoods_money");
                }


                if (this.Page.FindControl("vieworder_paymentmode_name") != null)
                {
                    vpname = (vieworder_paymentmode_name)this.Page.FindControl("vieworder_paymentmode_name");
                }

                if (this.Page.FindControl("vieworder_paymentmode_money") != null)
                {
                    vpmoney = (vieworder_paymentmode_money)this.Page.FindControl("vieworder_paymentmode_money");
                }



                if (this.Page.FindControl("vieworder_paymentmode_pic") != null)
                {
                    vppic = (vieworder_paymentmode_pic)this.Page.FindControl("vieworder_paymentmode_pic");
                }

                if (this.Page.FindControl("vieworder_paymentmode_text") != null)
                {
                    vptext = (vieworder_paymentmode_text)this.Page.FindControl("vieworder_paymentmode_text");
                }

                if (this.Page.FindControl("vieworder_paymentmode_online") != null)
                {
                    vponline = (vieworder_paymentmode_online)this.Page.FindControl("vieworder_paymentmode_online");
                }



                if (this.Page.FindControl("vieworder_paymentmode_key1") != null)
                {
                    vpkey1 = (vieworder_paymentmode_key1)this.Page.FindControl("vieworder_paymentmode_key1");
                }

                if (this.Page.FindControl("vieworder_paymentmode_key2") != null)
                {
                    vpkey2 = (vieworder_paymentmode_key2)this.Page.FindControl("vieworder_paymentmode_key2");
                }

                if (this.Page.FindControl("vieworder_paymentmode_key3") != null)
                {
                    vpkey3 = (vieworder_paymentmode_key3)this.Page.FindControl("vieworder_paymentmode_key3");
                }

                if (this.Page.FindControl("vieworder_paymentmode_key4") != null)
                {
                    vpkey4 = (vieworder_paymentmode_key4)this.Page.FindControl("vieworder_paymentmode_key4");
                }



                if (this.Page.FindControl("vieworder_paymentmode_value1") != null)
                {
                    vpv1 = (vieworder_paymentmode_value1)this.Page.FindControl("vieworder_paymentmode_value1");
                }

                if (this.Page.FindControl("vieworder_paymentmode_value2") != null)
                {
                    vpv2 = (vieworder_paymentmode_value2)this.Page.FindControl("vieworder_paymentmode_value2");
                }

                if (this.Page.FindControl("vieworder_paymentmode_value3") != null)
                {
                    vpv3 = (vieworder_paymentmode_value3)this.Page.FindControl("vieworder_paymentmode_value3");
                }

                if (this.Page.FindControl("vieworder_paymentmode_value4") != null)
                {
                    vpv4 = (vieworder_paymentmode_value4)this.Page.FindControl("vieworder_paymentmode_value4");
                }

                if (this.Page.FindControl("usermanage_err") != null)
                {
                    uerr =(usermanage_err) this.Page.FindControl("usermanage_err");
                }
                
                if (this.Page.FindControl("vieworder_security") != null)
                {
                    vsecurity = (vieworder_security)this.Page.FindControl("vieworder_security");
                }
                //gwc_order_list
                if (this.Page.FindControl("gwc_order_list") != null)
                {
                    gwcorderlist = (gwc_order_list)this.Page.FindControl("gwc_order_list");
                }
                //systemorderlist
                if (this.Page.FindControl("system_Orderlist") != null)
                {
                    // The id searched for starts with a lowercase s while the type is
                    // System_Orderlist, so the page's control must carry exactly this id.
                    systemorderlist = (System_Orderlist)this.Page.FindControl("system_Orderlist");
                }
                //vieworder_customorder
                if (this.Page.FindControl("vieworder_customorder") != null)
                {
                    vcustomorder = (vieworder_customorder)this.Page.FindControl("vieworder_customorder");
                }

                if (this.Page.FindControl("vieworder_deliverdate") != null)
                {
                    vdeliverdate = (vieworder_deliverdate)this.Page.FindControl("vieworder_deliverdate");
                }
                

                //开始
                orderid.Text = Request.QueryString["orderid"];
                // On postback nothing below runs, so whatever is displayed depends on what the
                // peer controls keep across postbacks themselves.
                if (!this.Page.IsPostBack)
                {
                    // Reads 18 columns, indexed 0 userid, 1 goodscountmoney, 2 delivergoodsmoney,
                    // 3 countmoney, 4 datetime, 5 paymentarea, 6 paymentmode, 7 delivergoods, 8
                    // consignee, 9 thetext, 10 state, 11 fukuan, 12 cultureid, 13
                    // culturecountmoney, 14 senddatetime, 15 nowmoney, 16 paymentmodemoney, 17
                    // customordermoney. A missing or non-numeric id skips the query and yields the
                    // single-element array {"err"}, the same sentinel checked for a failed read.
                    string[] getordervalue = (Request.QueryString["orderid"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])) ? myshop.fantionGetvalues("select userid,goodscountmoney,delivergoodsmoney,countmoney,datetime,paymentarea,paymentmode,delivergoods,consignee,thetext,state,fukuan,cultureid,culturecountmoney,senddatetime,nowmoney,paymentmodemoney,customordermoney from lanvoza_order where id=" + Request.QueryString["orderid"], 18) : new string[] { "err" };
                    // Only element 0 is checked for the sentinel. Later code indexes up to 17, so
                    // it assumes a successful read returns all 18 columns.
                    if (getordervalue[0] != "err")
                    {
                        //检查是否属于本人操作
                        bool isback = false;
                        // Ownership check: an admin view or an admin session may see any order.
                        // Otherwise the session store id must own the order, or the session user
                        // id must equal the order's userid.
                        if (isadminview)
                        {
                            isback = true;
                        }
                        else if (Session["isadmin"] != null && (int)Session["isadmin"] == 1)
                        {
                            isback = true;
                        }
                        else if (Session["stoneid"] != null && Session["stoneid"].ToString() == myshop.fantionGetvalue("select stoneid from lanvoza_order where id=" + Request.QueryString["orderid"]))
                        {
                            isback = true;
                        }
                        else if (Session["userid"] != null && Session["userid"].ToString() == getordervalue[0])
                        {
                            isback = true;
                        }
                        // Assigned, and passed to vuserid, before the isback decision, so this
                        // happens even for a request that is about to be rejected.
                        userid = getordervalue[0];
                        if (vuserid != null)
                        {
                            vuserid.lanvoza_set_userid = userid;
                        }
                        if (isback == true)
                        {
                            //显示
                            try
                            {
                                // Both the true and false results set the same two controls, just
                                // with different resource texts.
                                if (mycheck.hishoppass_verifyOrder(Request.QueryString["orderid"]))
                                {
                                    if (uerr != null)
                                    {
                                        uerr.lanvoza_set_err = rm.GetString("verifyok");
                                    }
                                    if (vsecurity != null)
                                    {
                                        vsecurity.lanvoza_set_security = rm.GetString("verifyok");
                                    }
                                }else
                                {
                                    if (uerr != null)
                                    {
                                        uerr.lanvoza_set_err = rm.GetString("verifyerr");
                                    }
                                    if (vsecurity != null)
                                    {
                                        vsecurity.lanvoza_set_security = rm.GetString("verifyerr");
                                    } 
                                } 
                            }
                            catch
                            {
                                if (uerr != null)
                                {
                                    uerr.lanvoza_set_err = rm.GetString("verifyerr");
                                }
                                if (vsecurity != null)
                                {
                                    vsecurity.lanvoza_set_security =rm.GetString("verifyerr") ;
                                }
                            }

                            if (vdatetime != null)
                            {
                                vdatetime.lanvoza_get_set_datetime = getordervalue[4];
                            }
                            if (vstate != null)
                            {
                                vstate.lanvoza_get_set_state = getstate(getordervalue[10]);
                            }
                            if (vcountmoney != null)
                            {
                                // The "c" format uses the current thread culture. Under en-US, for
                                // example, a countmoney of 12.5 becomes "$12.50".
                                vcountmoney.lanvoza_get_set_countmoney = double.Parse(getordervalue[3]).ToString("c");
                                // State is compared as text. For state "1.5" the amount already
                                // paid (nowmoney, index 15) is appended in parentheses, formatted
                                // the same way.
                                if (getordervalue[10] == "1.5")
                                {
                                    vcountmoney.lanvoza_get_set_countmoney = vcountmoney.lanvoza_get_set_countmoney + "(己支付:" + double.Parse(getordervalue[15]).ToString("c") + ")";
                                }
                            }

                            if (vdeliverdate != null)
                            {
                                // An empty senddatetime falls back to the deliverdate_jinkuai
                                // resource text.
                                if (getordervalue[14] != "")
                                {
                                    vdeliverdate.lanvoza_set_get_deliverdate = getordervalue[14];
                                }else
                                {
                                    vdeliverdate.lanvoza_set_get_deliverdate = rm.GetString("deliverdate_jinkuai");
                                }
                            }

                            if (gwcorderlist != null)
                            {
                                gwcorderlist.setlisttype = 1;
                                // orderid.Text passed hishopcheck_isnum in the access check.
                                // int.Parse still throws if the digits exceed the int range.
                                gwcorderlist.setorderid = int.Parse(orderid.Text);
                                gwcorderlist.listbind();
                            }

                            // This list gets the id as a string, while gwcorderlist above gets it
                            // parsed to int.
                            if (systemorderlist != null)
                            {
                                systemorderlist.lanvoza_set_orderid = orderid.Text;
                                systemorderlist.lanvoza_set_bindlist();
                            }

                            if (vgoodscountmoney != null)
                            {
                                vgoodscountmoney.lanvoza_get_set_goodscountmoney = double.Parse(getordervalue[1]).ToString("c");
                            }

                            // A cultureid of "0" means no converted amount is shown. Any other
                            // value is used as a culture name. For example "en-US" with
                            // culturecountmoney 99 shows "$99.00" inside the coloured font tag.
                            if (vculturecountmoney != null && getordervalue[12] != "0")
                            {
                                vculturecountmoney.lanvoza_get_set_culturecountmoney = "换算为您选择的货币总金额: <font color=#C00000>" + double.Parse(getordervalue[13]).ToString("c", CultureInfo.CreateSpecificCulture(getordervalue[12])) + "</font>";
                            }

                            if (vcustomordermoney != null)
                            {
                                // decimal.Parse throws on an empty or non-numeric
                                // customordermoney. Nothing here catches it.
                                vcustomordermoney.lanvoza_get_set_customordermoney = decimal.Parse(getordervalue[17]);
                            }
                            
                            // Loads the owner's profile with indexes 0 name, 1 guojia, 2 shengfen,
                            // 3 diqu, 4 dizhi, 5 youbian, 6 tel, 7 mail, 8 qq. Single quotes in
                            // userid are doubled and a null userid becomes an empty key. The same
                            // array feeds the payer fields, getconsignee and getpaymentmode.
                            string[] userinfos =myshop.fantionGetvalues("select name,guojia,shengfen,diqu,dizhi,youbian,tel,mail,qq from lanvoza_user where userid='" + (userid == null ? "" : userid.Replace("'", "''")) + "'", 9);

                            // A fukuan of "-1" means the payer is the account holder. For any
                            // other value the payer controls are left untouched.
                            if (getordervalue[11] == "-1")
                            {
                                if (vfname != null)
                                {
                                    vfname.lanvoza_get_set_name = userinfos[0];
                                }
                                if (vfpostalcode != null)
                                {
                                    vfpostalcode.lanvoza_get_set_postalcode = userinfos[5];
                                }
                                if (vftel != null)
                                {
                                    vftel.lanvoza_get_set_tel = userinfos[6];
                                }
                                if (vfmail != null)
                                {
                                    vfmail.lanvoza_get_set_mail = userinfos[7];
                                }
                                if (vfcountry != null)
                                {
                                    vfcountry.lanvoza_get_set_country = userinfos[1];
                                }
                                if (vfprovince != null)
                                {
                                    vfprovince.lanvoza_get_set_province = userinfos[2];
                                }
                                if (vfcity != null)
                                {
                                    vfcity.lanvoza_get_set_city = userinfos[3];
                                }
                                if (vfaddress != null)
                                {
                                    vfaddress.lanvoza_get_set_address = userinfos[4];
                                }
                                if (vfqq != null)
                                {
                                    vfqq.lanvoza_set_fukuan_qq = userinfos[8];
                                }
                            }


                            // Must run after userinfos is loaded, because consignee id -1 reuses
                            // that array.
                            getconsignee(getordervalue[8], userinfos);


                            if (vpaymentarea != null)
                            {
                               // The lookup's "err" result is swapped for the err_1 resource text.
                               // Otherwise the area text is shown as is.
                               vpaymentarea.lanvoza_get_set_paymentarea = myshop.fantionGetvalue("select area from lanvoza_paymentarea where id=" + getordervalue[5]);
                               if (vpaymentarea.lanvoza_get_set_paymentarea == "err")
                               {
                                    vpaymentarea.lanvoza_get_set_paymentarea = rm.GetString("err_1");
                               }
                            }

                            if (vthetext != null)
                            {
                                // An empty order note shows the thetext_text resource text instead
                                // of blank.
                                if (getordervalue[9] == "")
                                {
                                    vthetext.lanvoza_get_set_text = rm.GetString("thetext_text");
                                }
                                else
                                {
                                    vthetext.lanvoza_get_set_text = getordervalue[9];
                                }
                            }

                            // Passes the delivery method id and the order's own delivery charge.
                            // The charge is formatted inside getdelivergoods.
                            getdelivergoods(getordervalue[7], getordervalue[2]);

                            // Receives the whole order array because it needs paymentmodemoney
                            // (index 16) and countmoney (index 3).
                            getpaymentmode(getordervalue[6], getordervalue, userinfos);

                            if (vcustomorder != null)
                            {
                                // Runs last so this list binds after all the other fields are
                                // filled.
                                vcustomorder.lanvoza_set_get_orderid = orderid.Text;
                                vcustomorder.lanvoza_bind_list();
                            }
                        }
                        else
                        {
                            // Response.End stops the request after writing the alert script that
                            // sends the user to usermanage_order.aspx. The return only ends the
                            // method formally.
                            Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_4"), "usermanage_order.aspx"));
                            Response.End();
                            return;
                        }
                    }
                    else
                    {
                        Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("err_5"), "usermanage_order.aspx"));
                        Response.End();
                        return;
                    }
                }



            }
            else
            {
                // The true argument ends the response, so nothing after the redirect runs.
                Response.Redirect("loggin.aspx", true);
            }
        }
        /// <summary>
        /// Valid only after Page_Load has set orderid.Text. Before that it returns the Literal's
        /// initial text.
        /// </summary>
        public string lanvoza_get_orderid
        {
            get { return orderid.Text;}
        }

        /// <summary>
        /// A consigneeid of "-1" means the recipient is the account holder and reuses the profile
        /// array. Otherwise the consignee is read from lanvoza_usermore.
        /// </summary>
        void getconsignee(string consigneeid, string[] userinfo)
        {
            // The -1 branch also fills the consignee qq, which the other branch never sets.
            if (consigneeid == "-1")
            {
                if (vcname != null)
                {
                    vcname.lanvoza_get_set_name = userinfo[0];
                }
                if (vcpostalcode != null)
                {
                    vcpostalcode.lanvoza_get_set_postalcode = userinfo[5];
                }
                if (vctel != null)
                {
                    vctel.lanvoza_get_set_tel = userinfo[6];
                }
                if (vcaddress != null)
                {
                    vcaddress.lanvoza_get_set_address = userinfo[4];
                }
                if (vcmail != null)
                {
                    vcmail.lanvoza_get_set_mail = userinfo[7];
                }

                if (vcqq != null)
                {
                    vcqq.lanvoza_set_consignee_qq = userinfo[8];
                }
            }
            else
            {
                // Reassigning the parameter changes only the local array, so the caller's
                // userinfos stays the profile. Indexes here are 0 name, 1 youbian, 2 address, 3
                // tel, 4 mail, which is a different order from the profile array.
                userinfo =myshop.fantionGetvalues("select name,youbian,address,tel,mail from lanvoza_usermore where id=" + consigneeid, 5);
                // If the usermore row is missing, every consignee control is left as it was.
                if (userinfo[0] == "err")
                {
                    return;
                }

                if (vcname != null)
                {

                    vcname.lanvoza_get_set_name = userinfo[0];
                }
                if (vcpostalcode != null)
                {
                    vcpostalcode.lanvoza_get_set_postalcode = userinfo[1];
                }
                if (vctel != null)
                {
                    vctel.lanvoza_get_set_tel = userinfo[3];
                }
                if (vcaddress != null)
                {
                    vcaddress.lanvoza_get_set_address = userinfo[2];
                }
                if (vcmail != null)
                {
                    vcmail.lanvoza_get_set_mail = userinfo[4];
                }
            }
        }
        /// <summary>
        /// Loads the mode row with indexes 0 type, 1 name, 2 dizhi, 3 gatewayuri, 4 card, 5
        /// cardname, 6 returnuri, 7 payee, 8 youbian, 9 images, 10 text. It sets the common name,
        /// fee, picture and text, then switches on type to fill the label and value slots or build
        /// a payment link. userinfo is accepted but not read here.
        /// </summary>
        void getpaymentmode(string modeid,string[] orderinfo,string[] userinfo)
        {
            string[] paymentmode =myshop.fantionGetvalues("select type,name,dizhi,gatewayuri,card,cardname,returnuri,payee,youbian,images,text from lanvoza_paymentmode where id=" + modeid, 11);
                    // On a failed lookup only the name slot gets err_3, and every other payment
                    // control is left unset.
                    if (paymentmode[0] == "err")
                    {
                
                        if (vpname != null)
                        {
                            vpname.lanvoza_set_get_name = rm.GetString("err_3");
                        }
                        return;
                    }
                    else
                    {
                        if (vpname != null)
                        {

                            vpname.lanvoza_set_get_name = paymentmode[1];
                        }
                        if (vpmoney != null)
                        {
                            // The fee shown comes from the order's paymentmodemoney (index 16),
                            // not from the mode row.
                            vpmoney.lanvoza_set_get_paymentmoney =decimal.Parse( orderinfo[16]);
                        }

                        // The picture and text slots are set only when the mode has a non-empty
                        // image path or text.
                        if (vppic != null && paymentmode[9] != "")
                        {
                            vppic.lanvoza_get_set_pictext = rm.GetString("viewpic");
                            // The image path is resolved one directory up and passed as the
                            // imageurl query value of viewbigimages.aspx.
                            vppic.lanvoza_set_picurl = "viewbigimages.aspx?imageurl=" + Page.ResolveUrl("../" + paymentmode[9]);
                        }
                        if (vptext != null && paymentmode[10] != "")
                        {
                            vptext.lanvoza_get_set_text = paymentmode[10];
                        }


                        // The type is compared as a string. Each case decides which of the four
                        // label and value slots get used.
                        switch (paymentmode[0])
                        {
                            // Type 0 uses three slots: payee, postal code and the address column
                            // dizhi.
                            case "0":
                                if (vpkey1 != null)
                                {
                                    vpkey1.lanvoza_set_get_key1 =rm.GetString("shoukuanren");
                                }
                                if (vpv1 != null)
                                {
                                    vpv1.lanvoza_get_set_value1 = paymentmode[7];
                                }
                                if (vpkey2 != null)
                                {
                                    vpkey2.lanvoza_set_get_key2 =rm.GetString("youbian");
                                }
                                if (vpv2 != null)
                                {
                                    vpv2.lanvoza_get_set_value2 = paymentmode[8];
                                }


                                if (vpkey3 != null)
                                {
                                    vpkey3.lanvoza_get_set_key3 =rm.GetString("huikuandizhi") ;
                                }
                                if (vpv3 != null)
                                {
                                    vpv3.lanvoza_get_set_values3 = paymentmode[2];
                                }
                                break;
                            // Type 1 uses all four slots: dizhi, payee, card and cardname.
                            case "1":
                                if (vpkey1 != null)
                                {
                                    vpkey1.lanvoza_set_get_key1 = rm.GetString("kuaihuyinhang");
                                }
                                if (vpv1 != null)
                                {
                                    vpv1.lanvoza_get_set_value1 = paymentmode[2];
                                }
                                if (vpkey2 != null)
                                {
                                    vpkey2.lanvoza_set_get_key2 =rm.GetString("kuaihuren");
                                }
                                if (vpv2 != null)
                                {
                                    vpv2.lanvoza_get_set_value2 = paymentmode[7];
                                }


                                if (vpkey3 != null)
                                {
                                    vpkey3.lanvoza_get_set_key3 = rm.GetString("card");
                                }
                                if (vpv3 != null)
                                {
                                    vpv3.lanvoza_get_set_values3 = paymentmode[4];
                                }

                                if (vpkey4 != null)
                                {
                                    vpkey4.lanvoza_get_set_key4 =rm.GetString("cardtype") ;
                                }
                                if (vpv4 != null)
                                {
                                    vpv4.lanvoza_get_set_value4 = paymentmode[5];
                                }
                                break;
                            // Type 2 builds the gateway link, but only when vponline exists.
                            // Without it, the parameter rows are not even queried.
                            case "2":
                                //在线支付
                                if (vponline != null)
                                {
                                    vponline.lanvoza_set_get_text = rm.GetString("nowpayment");
                                    // The link starts as gatewayuri plus "?". Each parameter row
                                    // then appends key=value&, so the finished link always ends
                                    // with "&".
                                    vponline.lanvoza_set_get_link = paymentmode[3] + "?";
                                    // Reads only type 0 parameter rows for this mode. The query
                                    // has no ORDER BY, so the parameters appear in whatever order
                                    // the database returns.
                                    DataTable paymentmodexxlist =myshop.fanctiondataset("select thekey,thevalue,ordernum from lanvoza_paymentmodexx where type=0 and modeid=" + modeid).Tables[0];
                                    foreach (DataRow paymentmodexxrow in paymentmodexxlist.Rows)
                                    {
                                        
                                        // The key is appended as stored, with no URL encoding. The
                                        // same is true for the values below.
                                        vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + paymentmodexxrow["thekey"].ToString() + "=";
                                        switch (paymentmodexxrow["thevalue"].ToString())
                                        {

                                            case "[orderid]":
                                                // ordernum sets the length of the id. For orderid
                                                // "123", -1 or 3 gives "123", 6 gives "000123", and
                                                // 2 keeps the last two digits, "23". A non-numeric
                                                // ordernum makes int.Parse throw.
                                                int thelength = int.Parse(paymentmodexxrow["ordernum"].ToString());
                                                if (thelength == -1)
                                                {
                                                    vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + orderid.Text + "&";
                                                }
                                                else if (thelength == orderid.Text.Length)
                                                {
                                                    vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + orderid.Text + "&";
                                                }
                                                else if (thelength > orderid.Text.Length)
                                                {
                                                    vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + orderid.Text.PadLeft(thelength, '0') + "&";
                                                }
                                                else
                                                {
                                                    vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + orderid.Text.Substring(orderid.Text.Length - thelength, thelength) + "&";
                                                }
                                                break;
                                            case "[totalmoney]":
                                                // The custom ".00" format always gives two decimals
                                                // and no leading zero. 15 gives "15.00" and 0.5
                                                // gives ".50", with the current culture's decimal
                                                // separator.
                                                vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + double.Parse(orderinfo[3]).ToString(".00") + "&";
                                                break;
                                            case "[datetime]":
                                                // Uses the server's local date at render time, for
                                                // example "20240131" in yyyyMMdd form, not the
                                                // order's datetime.
                                                vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + System.DateTime.Now.ToString("yyyyMMdd") + "&";
                                                break;
                                            case "[returnurl]":
                                                // Always uses the http scheme, the request's host
                                                // and the current path without its query string. The
                                                // page name vieworder.aspx is then swapped for
                                                // returnurl.aspx.
                                                string returnuri = "http://" + Request.ServerVariables["HTTP_HOST"] + Request.Path;
                                                returnuri = returnuri.Replace("vieworder.aspx", "returnurl.aspx");
                                                vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + returnuri + "&";
                                                break;
                                            default:
                                                // A value that is not one of the bracketed
                                                // placeholders is copied into the link literally.
                                                vponline.lanvoza_set_get_link = vponline.lanvoza_set_get_link + paymentmodexxrow["thevalue"].ToString() + "&";
                                                break;
                                        }
                                    }
                                }
                                break;
                            // Types 3, 4 and 5 set nothing beyond the common name, fee, picture
                            // and text.
                            case "3":

                                break;
                            case "4":

                                break;
                            case "5":

                                break;
                            // Type 9 puts a fixed external link in slot 1, then payee and the
                            // dizhi address in slots 2 and 3.
                            case "9":
                                if (vpkey1 != null)
                                {
                                    vpkey1.lanvoza_set_get_key1 = "web:";
                                }
                                if (vpv1 != null)
                                {
                                    vpv1.lanvoza_get_set_value1 = "<a href='http://www.westernunion.com'>http://www.westernunion.com</a>";
                                }
                                if (vpkey2 != null)
                                {
                                    vpkey2.lanvoza_set_get_key2 = rm.GetString("shoukuanren");
                                }
                                if (vpv2 != null)
                                {
                                    vpv2.lanvoza_get_set_value2 = paymentmode[7];
                                }


                                if (vpkey3 != null)
                                {
                                    vpkey3.lanvoza_get_set_key3 = rm.GetString("huikuandizhi");
                                }
                                if (vpv3 != null)
                                {
                                    vpv3.lanvoza_get_set_values3 = paymentmode[2];
                                }
                                break;
                            // Any other type, including unknown codes, gets a link to paysend.aspx
                            // one directory up, carrying the order id.
                            default:
                                if (vponline != null)
                                {
                                    vponline.lanvoza_set_get_otherlink = "<a href='" + Page.ResolveUrl("../paysend.aspx") + "?orderid=" + orderid.Text + "'><b>在线支付</b></a>";
                                }

                                break;
                        }
                    }
           

                
        }
        /// <summary>
        /// Reads 0 name, 1 themoney, 2 times, 3 text for the delivery method. On a failed lookup
        /// only the name slot gets err_2.
        /// </summary>
        void getdelivergoods(string id,string _delivergoodsmoney)
        {
            string[] delivergoods =myshop.fantionGetvalues(  "select name,themoney,times,text from lanvoza_delivergoods where id="+id,4);
			//输出快递类型
            if(delivergoods[0]=="err")
            {
               
                if (vdname != null)
                {
                    vdname.lanvoza_get_set_name = rm.GetString("err_2");
                }
            }else
            {
                if (vdname != null)
                {
                    vdname.lanvoza_get_set_name = delivergoods[0];
                }
                if (vdtime != null)
                {
                    vdtime.lanvoza_get_set_time = delivergoods[2];
                }
                if (vdmoney != null)
                {
                    // Displays the order's stored delivery charge, not the method's themoney
                    // column, so later price changes to the method do not alter old orders.
                    vdmoney.lanvoza_get_set_money = double.Parse(_delivergoodsmoney).ToString("c");
                }
                if (vdtext != null)
                {

                    // An empty method text falls back to the same thetext_text resource used for
                    // the order note.
                    if (delivergoods[3] == "")
                    {
                        vdtext.lanvoza_get_set_text = rm.GetString("thetext_text");
                    }
                    else
                    {
                        vdtext.lanvoza_get_set_text = delivergoods[3];
                    }
                }                
            }
        }
        /// <summary>
        /// Maps an order state code to its localized label. Resource keys do not follow the codes:
        /// "-1" uses state_1, "0" uses state_2 and "1.5" uses state_7. An unrecognised code is
        /// returned unchanged, so it shows as the raw text.
        /// </summary>
        string getstate(string _state)
        {
            switch (_state)
            {
                case "-2":
                    _state = rm.GetString("state_-2");
                    break;
                case "-1":
                    _state = rm.GetString("state_1");
                    break;
                case "0":
                    _state = rm.GetString("state_2");
                    break;
                case "1":
                    _state = rm.GetString("state_3");
                    break;
                case "1.5":
                    _state = rm.GetString("state_7");
                    break;
                case "2":
                    _state = rm.GetString("state_4");
                    break;
                case "2.5":
                    _state = rm.GetString("state_8");
                    break;
                case "3":
                    _state = rm.GetString("state_5");
                    break;
                case "4":
                    _state = rm.GetString("state_6");
                    break;
            }

            return _state;
        }

        /// <summary>
        /// False by default. The hosting page must set it before Load for it to take effect.
        /// </summary>
        private bool _isadminview = false;

        /// <summary>
        /// When true, the request passes both the access check and the ownership check with no
        /// session at all, as long as orderid is numeric.
        /// </summary>
        public bool isadminview
        {
            get { return _isadminview; }
            set { _isadminview = value; }
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load to Load before base.OnInit runs. Without this
        /// wiring the control would render nothing.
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
