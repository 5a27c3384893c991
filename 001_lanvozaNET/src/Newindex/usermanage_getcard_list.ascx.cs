/*
 * Shows a signed-in user the cards assigned to them, and on first load first fills their paid card
 * orders. Page_Load fetches card numbers from an external source for unsent items of goods kind 20
 * and inserts them into lanvoza_card. Under a static lock, it then claims free cards for unsent
 * items of kinds 1 or 20 and marks items and orders as sent. bindlist binds the user's assigned
 * cards; while binding, DataGrid1_ItemDataBound decrypts passwords, looks up names and order ids,
 * and collects rows claimed in this request into sendmailtext, which bindlist then mails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.Newindex.cs;

namespace lanvoza.NET.Newindex
{
	public class usermanage_getcard_list : myascx
    {
        #region ¸øÓÃ»§·¢ËÍµÄ¿¨
        /// <summary>
        /// Built up row by row in DataGrid1_ItemDataBound during bindlist's DataBind, and mailed by
        /// bindlist once binding ends; a new control instance starts each request empty.
        /// </summary>
        string sendmailtext = "";

        #endregion
        protected DataGrid DataGrid1;
        protected usermanage_err ue;
        protected shopfanction myshop;
        /// <summary>
        /// Dgetcarddate is the moment this request began loading. ItemDataBound compares each
        /// card's datetime2 against it to decide which cards belong in the mail.
        /// </summary>
        string Sgetcarddate;
        DateTime Dgetcarddate;
        hishoporder myorder;
        /// <summary>
        /// Static, so one lock object is shared by every instance of this control in the process.
        /// The claim step is serialized across concurrent requests handled by that process.
        /// </summary>
        private static readonly object cardLock = new object();
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only sessions holding userid, id and isok equal to "ok" go on; all others are
            // redirected to login with a return to the card page.
            if ((Session["userid"] != null) && (Session["id"] != null) && (Session["isok"].ToString() == "ok"))
            {
                myorder = new hishoporder();
                Dgetcarddate = DateTime.Now;
                Sgetcarddate = Dgetcarddate.ToString(CultureInfo.CreateSpecificCulture("en-US"));
                myshop = new shopfanction();
                // Binds rm, which supplies the column headers and error texts used below.
                lanvoza_bind_rm("usermanage_getcard_lanvoza", typeof(usermanage_getcard).Assembly);
                // The error display control is optional; without it, the collected err text is
                // never shown.
                if (this.Page.FindControl("usermanage_err") != null)
                {
                    ue = (usermanage_err)this.Page.FindControl("usermanage_err");
                }


                if (!Page.IsPostBack)
                {
                    string err = "";

                    // Column indexes must match the grid's column order in the markup.
                    this.DataGrid1.Columns[1].HeaderText = rm.GetString("cardsn");
                    this.DataGrid1.Columns[2].HeaderText = rm.GetString("cardpass");
                    this.DataGrid1.Columns[3].HeaderText = rm.GetString("goodsid");
                    this.DataGrid1.Columns[4].HeaderText = rm.GetString("getcardtime");
                    this.DataGrid1.Columns[5].HeaderText = rm.GetString("ip");
                    this.DataGrid1.Columns[6].HeaderText = rm.GetString("order");

                    hishopcheck mycheck = new hishopcheck();
                    string sql;
                    string scardno;
                    string scardplassword;

                    //È¡¿¨¹¦ÄÜ

                    sql = "select DISTINCT t1.id,t1.goodsid,t1.goodsnum,t1.orderid,t1.goodsname,t4.goodsno,t1.addtime from lanvoza_orderitem t1 join lanvoza_order t2 on t1.orderid=t2.id " +
                         "join lanvoza_goods t4 on t4.goodsid=t1.goodsid where t2.state>=2 and t1.issend=0 and t4.goodskind=20 and t2.userid='" + Session["userid"].ToString().Replace("'", "''") + "'";
                    // Kind 20 items are fetched from the external source here, before the claim
                    // loop below, so their cards already exist when it runs.
                    SqlDataReader objReadera = myshop.fanctiondatareader(sql);
                    string db;
                    while (objReadera.Read())
                    {
                        
                        DateTime aa=(DateTime)objReadera["addtime"];
                        // Built from the item's add date formatted as yyyyMMdd, a hyphen and the
                        // item id, plus the goods number and quantity.
                        i800j myi800j = new i800j(aa.ToString("yyyyMMdd") + "-" + objReadera["id"].ToString(), objReadera["goodsno"].ToString(), objReadera["goodsnum"].ToString());
                        if (myi800j.lanvoza_get_value("succeed") == "000")
                        {
                            // A result of "000" means success; cardno then holds entries separated
                            // by "|", each being card number and password separated by a comma.
                            string[] card = myi800j.lanvoza_get_value("cardno").Split('|');
                            for (int b = 0; b < card.Length; b++)
                            {
                                db = card[b];
                                scardno = db.Split(',')[0].Replace("'", "''");
                                // Passwords are stored encrypted with hishoppass_creatENPASS;
                                // DataGrid1_ItemDataBound reverses this with
                                // hishoppass_creatDNPASS for display.
                                scardplassword = mycheck.hishoppass_creatENPASS(db.Split(',')[1]).Replace("'", "''");
                                // Inserted rows carry istemp=0 and the item's goodsid, the same
                                // filters the claim query below uses.
                                myshop.fanctiondatabase("insert into lanvoza_card (cardsn,cardpass,istemp,goodsid) values ('" + scardno + "','" + scardplassword + "',0," + objReadera["goodsid"].ToString() + ")");
                            }
                        }
                        else
                        {
                            err = err + "<font color='#000099'>" + objReadera["goodsname"].ToString() + "从骏网取数字卡失败:" + myi800j.getsucceed() + " </font><br>";
                        }

                    }
                    objReadera.Close();
                    // Holding the lock while cards are counted and claimed keeps two requests in
                    // this process from working through the same stock at once.
                    lock (cardLock)
                    {
                    /*Ö´ÐÐÈ¡¿¨´úÂë¹ý³Ì*/

                    sql = "select DISTINCT t1.id,t1.goodsid,t1.goodsnum,t1.orderid,t1.goodsname from lanvoza_orderitem t1 join lanvoza_order t2 on t1.orderid=t2.id " +
                        " join lanvoza_goods t4 on t4.goodsid=t1.goodsid where t2.state>=2 and t1.issend=0 and (t4.goodskind=1 or t4.goodskind=20) and t2.userid='" + Session["userid"].ToString().Replace("'", "''") + "'";
                    SqlDataReader objReader = myshop.fanctiondatareader(sql);
                    while (objReader.Read())
                    {
                        // nm is how many cards this item still lacks. Example: goodsnum 3 with 1
                        // card already linked to the item gives 3-1 = 2 cards to claim.
                        int nm = Int32.Parse(myshop.fantionGetvalue("select " + objReader["goodsnum"].ToString() + "-count(*) as a from lanvoza_card where orderitemid=" + objReader["id"].ToString()));
                        int a;
                        if (nm > 0)
                        {
                            // Column 3 is orderid in the select list above; items whose order
                            // fails this check get no cards.
                            if (mycheck.hishoppass_verifyOrder(objReader[3].ToString()))
                            {

                                for (a = 0; a < nm; a++)
                                {

                                    // The subquery picks one free card of this goodsid. The outer
                                    // state=0 test makes the update touch nothing if that card was
                                    // taken meanwhile, so the returned count tells whether a card
                                    // was won.
                                    int affected = myshop.fanctiondatabase("update lanvoza_card set state=1,orderitemid=" +
                                            objReader[0].ToString() + ",userid='" + Session["userid"].ToString().Replace("'", "''") + "',datetime2=getdate(),userip='" +
                                            Request.UserHostAddress + "' from (select top 1 id from lanvoza_card where state=0 and istemp=0 and goodsid=" + objReader[1].ToString() + " ) as t1 where lanvoza_card.id=t1.id and lanvoza_card.state=0", true);

                                    // No free card: the loop stops and reports how many are
                                    // missing. Example: nm 3 failing at a=1 reports 3-1 = 2. Then
                                    // a < nm, so the item stays unsent and the next visit retries
                                    // with a fresh nm.
                                    if (affected == 0)
                                    {
                                        err = err + rm.GetString("err_1_1") + "<font color='#000099'> " + objReader["goodsname"].ToString() + "</font> " +
                                            rm.GetString("err_1_2") + "<font color='#000099'> " + (nm - a) + " </font>" + rm.GetString("err_1_3") + "<br>";
                                        break;
                                    }

                                }
                                // Reached only when every needed card was claimed.
                                if (nm == a)
                                {
                                    //ísendÎª1
                                    myshop.fanctiondatabase("update lanvoza_orderitem set issend=1 where id=" + objReader[0].ToString());
                                    //¼ì²é·¢»õÊÇ·ñÍê±Ï£¬Èç¹ûÍê±ÏÉèÖÃ¶©µ¥×´Ì¬Îª3
                                    int sendc = Int32.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_orderitem where orderid=" + objReader["orderid"].ToString()));
                                    // When every item of the order is marked sent, the order moves
                                    // to state 3.
                                    int sendcc = Int32.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_orderitem where issend=1 and  orderid=" + objReader["orderid"].ToString()));
                                    if (sendc == sendcc)
                                    {
                                        myorder.lanvoza_set_orderstat(objReader["orderid"].ToString(), 3);
                                    }
                                }

                            }
                            else
                            {
                                // Reports the order id taken from column 3.
                                err = err + objReader[3].ToString() + rm.GetString("err_2") + "<br>";
                            }
                        }
                    }
                    objReader.Close();
                    }

                    // Runs after the claim step so newly claimed cards appear in the list and the
                    // mail.
                    bindlist();
                    if (err != "" && ue != null)
                    {
                        ue.lanvoza_set_err = err;
                    }
                }
            }
            else
            {

                // Login redirect for sessions that fail the check above.
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_getcard.aspx");
            }
        }



        #region Web ´°Ìå¼ÇÂ¼ÉèÖÃÉú³ÉµÄ´úÂë
        /// <summary>
        /// InitializeComponent wires the grid and Load handlers before base.OnInit runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: ¸ÃµÈ·ûºÅ¶îÍâ¶¨Òå±»£®NET Web ´°Ìå¼ÇÂ¼ÉèÖÃ²úÉú
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// ÉèÖÃ±ØÒªµÄ Designer Ö§³Ö - ²»Òª
        /// ÓÃ´úÂë±à¼­Æ÷ÐÞ¸Ä´Ë·½·¨µÄÄÚÈÝ¡£
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Fills display cells for each data row and gathers cards claimed during this request into
        /// the mail text.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // The cast happens before the row type check; header rows carry a null DataItem, which
            // casts without error.
            DataRowView oo = (DataRowView)e.Item.DataItem;
            hishopcheck mycheck = new hishopcheck();
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Cell 2 gets the decrypted password, and that plain value is what the mail text
                // below picks up.
                e.Item.Cells[2].Text = mycheck.hishoppass_creatDNPASS(oo["cardpass"].ToString());
                e.Item.Cells[3].Text = myshop.fantionGetvalue("select goodsname from lanvoza_goods where goodsid=" + oo["goodsid"].ToString());
                e.Item.Cells[6].Text = myshop.fantionGetvalue("select orderid from lanvoza_orderitem where id='" + oo["orderitemid"].ToString()+"'");
                DateTime theddd = (DateTime)oo["datetime2"];
                // Cards assigned today show a bold short date in place of the bound value.
                if (theddd.Date == DateTime.Now.Date)
                {
                    e.Item.Cells[4].Text = "<b>" + theddd.ToShortDateString() + "</b>";
                }
                // Only cards whose datetime2 is at or after this request's start go into the mail
                // text, so cards claimed earlier are left out.
                if (theddd >= Dgetcarddate)
                {
                    sendmailtext = sendmailtext + "商品:" + e.Item.Cells[3].Text + " 卡号:" + e.Item.Cells[1].Text + " 密码:" + e.Item.Cells[2].Text + "<br>";
                }
            }
        }

        /// <summary>
        /// Paging rebinds through bindlist, which mails again whenever rows match the date test.
        /// </summary>
        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.bindlist();
        }


        /// <summary>
        /// Binds every card assigned to the user with state 1, newest first by datetime2.
        /// </summary>
        void bindlist()
        {
            string sql = "select * from lanvoza_card where state=1 and userid='" + Session["userid"].ToString().Replace("'", "''") + "' " +
                         " order by datetime2 desc";

            DataSet ds = myshop.fanctiondataset(sql);
            this.DataGrid1.DataSource = ds;
            this.DataGrid1.DataBind();

            // The mail is sent after DataBind because sendmailtext is only filled while rows bind;
            // the subject holds the shop name and the request start time.
            if (sendmailtext != "")
            {
                ctables mt = new ctables();
                mt.lanvoza_sendMail(Session["userid"].ToString(), sendmailtext, "您在" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") +" "+Dgetcarddate.ToString()+ "所取数字卡信息", true);
            }
        }

    }
}
