/*
 * An ASP.NET Web Forms admin page that loads one product row chosen by the "goodsid" query-string
 * value, fills the edit controls, and on save writes the edited fields back in one UPDATE. On the
 * first request, Page_Load reads the row and keeps the original image paths and category ids in
 * the old* labels. It also builds the product's upload folder path into Session and ViewState
 * under "upimagesurl" and fills the cascading category dropdowns. The upload handlers read that
 * Session path, so Page_Load must have run first. Button1_Click compares the new values against
 * the old* labels, recomputes prices from absolute or percent inputs, moves the upload folder when
 * categories change, and then updates the row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace lanvoza.NET.hishopadministrator
{
    /// <summary>
    /// Page class for editing one product; the protected fields are bound to the markup controls by
    /// ID, and the event wiring is done in InitializeComponent.
    /// </summary>
    public class editgoods_ji : System.Web.UI.Page
    {
        /// <summary>
        /// Status and error label shown by the save and upload handlers when validation or an
        /// operation fails.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox goodsname;
        protected System.Web.UI.WebControls.CheckBox visible;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.CheckBox goodstop;
        protected System.Web.UI.WebControls.DropDownList Goodstype;
        protected System.Web.UI.WebControls.DropDownList Goodstype2;
        protected System.Web.UI.WebControls.DropDownList Goodstype3;
        /// <summary>
        /// Holds the product id taken from the query string; its Text survives postbacks through
        /// view state and is concatenated into SQL and folder paths by later handlers.
        /// </summary>
        protected System.Web.UI.WebControls.Label goodsid;
        protected System.Web.UI.WebControls.Label viewimage;
        protected System.Web.UI.WebControls.TextBox goodsimages;
        protected System.Web.UI.WebControls.Label viewimage2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox goodsbigimage;
        protected System.Web.UI.HtmlControls.HtmlInputFile File2;
        protected System.Web.UI.HtmlControls.HtmlInputButton upbigimages;
        /// <summary>
        /// Keeps the big-image path loaded from the database so Button1_Click can detect whether
        /// the image was replaced.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodsbigimage;
        /// <summary>
        /// Keeps the small-image path loaded from the database for the same comparison in
        /// Button1_Click.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodsimages;
        /// <summary>
        /// Original top-level category id; Button1_Click compares it with the selected one to
        /// decide whether the upload folder must be moved.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodstypeid;
        /// <summary>
        /// Original second-level category id, used in the same folder-move comparison.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodstype2id;
        /// <summary>
        /// Original third-level category id, used in the same comparison.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodstype3id;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
        protected System.Web.UI.WebControls.DataGrid moreimageslist;
        protected System.Web.UI.WebControls.RadioButtonList goodstextinputtype;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox goodstext2;
        protected System.Web.UI.WebControls.TextBox goodstext;
        protected System.Web.UI.WebControls.Button Button3;
        /// <summary>
        /// When checked, stock is stored as -1 and stocknum2 is ignored; when unchecked, stocknum2
        /// supplies the stored value.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox stocknum;
        protected System.Web.UI.WebControls.TextBox stocknum2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
        protected System.Web.UI.WebControls.TextBox heft;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.TextBox agentthreemoney;
        protected System.Web.UI.WebControls.Literal agentthreename;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.TextBox agenttwomoney;
        protected System.Web.UI.WebControls.Literal agenttwoname;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.TextBox agentonemoney;
        protected System.Web.UI.WebControls.Literal agentonename;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox goodsmoney2;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox goodsmoney;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.TextBox money;
        /// <summary>
        /// Rich editor whose settext property carries the body text when HTML mode (index 1 of
        /// goodstextinputtype) is selected.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        /// <summary>
        /// Set only in the first-request branch of Page_Load; each request creates a new page
        /// instance, so on postbacks this and the next two fields stay null unless assigned again.
        /// </summary>
        private string goodstypeid;
        private string goodstype2id;
        private string goodstype3id;
        protected System.Web.UI.WebControls.TextBox goodsmoneyvip;
        protected System.Web.UI.WebControls.DropDownList goodskind;
        protected System.Web.UI.WebControls.TextBox goodssupplier;
        protected System.Web.UI.WebControls.TextBox goodsinc;
        protected System.Web.UI.WebControls.TextBox goodsno;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator7;

        /// <summary>
        /// On the first request only, loads the product and prepares every control; postbacks rely
        /// on view state for control values and on the old* labels for the original values.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                SqlDataReader theforumreader;

                // A missing query value becomes an empty string, so the SQL below still runs and
                // simply finds no row.
                goodsid.Text = (Request.QueryString["goodsid"] ?? "").Trim().ToString();
                // Single quotes are doubled so the id stays inside the quoted literal; the reader
                // stays open until the field copies below are done.
                theforumreader=myfanction.fanctiondatareader("select * from lanvoza_goods where goodsid='" + goodsid.Text.Replace("'", "''") + "'");
                // The single | evaluates both sides, so Read() is always called; when it finds a
                // row, that call also positions the reader on it for the copies that follow.
                if ((Request.QueryString["goodsid"] == null) | (!theforumreader.Read()))
                {
                    // With no product, the form is hidden and only a link back to the list page is
                    // written.
                    this.Page.Visible = false;
                    Response.Write(@"<a href='viewgoods.aspx'>没有找到您要编辑的软件，请重新选择</a>");

                    theforumreader.Close();
                    return;
                }
                else
                { //开始判断
                    // Copy each column into its control; the reader stays open until all needed
                    // columns, including the type ids further down, have been read.
                    goodsno.Text = theforumreader["goodsno"].ToString();
                    goodsimages.Text = theforumreader["goodsimage"].ToString();
                    // The original path is kept separately because goodsimages.Text can be changed
                    // by the upload button before saving.
                    oldgoodsimages.Text = goodsimages.Text;
                    if (goodsimages.Text != "")
                    {
                        // Stored paths are relative to the site root (upload results start with
                        // "upimages"), so the link goes up one folder from this admin page.
                        viewimage.Text = @"<a href='../" + goodsimages.Text + "' target='_blank'>查看图片</a>";
                    }
                    goodsbigimage.Text = theforumreader["goodsbigimage"].ToString();
                    // Same pairing as for the small image: the shown value may change, while the
                    // label keeps what was loaded.
                    oldgoodsbigimage.Text = goodsbigimage.Text;
                    if (goodsbigimage.Text != "")
                    {
                        viewimage2.Text = @"<a href='../" + goodsbigimage.Text + "' target='_blank'>查看图片</a>";
                    }

                    goodsinc.Text = theforumreader["goodsinc"].ToString();
                    goodssupplier.Text = theforumreader["goodssupplier"].ToString();

                    // The direct cast requires a non-null decimal column, because DBNull cannot be
                    // cast to decimal; "f2" always shows two decimals, e.g. 12.5 becomes "12.50".
                    money.Text = ((decimal)theforumreader["themoney"]).ToString("f2");
                    goodsmoney.Text = ((decimal)theforumreader["goodsmoney"]).ToString("f2");
                    goodsmoney2.Text = ((decimal)theforumreader["goodsmoney2"]).ToString("f2");
                    goodsmoneyvip.Text = ((decimal)theforumreader["goodsmoneyvip"]).ToString("f2");
                    agentonemoney.Text = ((decimal)theforumreader["agentonemoney"]).ToString("f2");
                    agenttwomoney.Text = ((decimal)theforumreader["agenttwomoney"]).ToString("f2");
                    agentthreemoney.Text = ((decimal)theforumreader["agentthreemoney"]).ToString("f2");

                    // The stored body is passed through hishopconver_db2txt before being placed in
                    // the text box; goodstext2 is converted further down, depending on the input
                    // mode.
                    goodstext.Text = lanvoza.NET.check.hishopcheck.hishopconver_db2txt(theforumreader["goodstext"].ToString());
                    goodstext2.Text = theforumreader["goodstext2"].ToString();


                    goodsname.Text = theforumreader["goodsname"].ToString();
                    heft.Text = theforumreader["heft"].ToString();
                    // A bit column's ToString gives "True" or "False", so only "True" checks the
                    // box.
                    if (theforumreader["visible"].ToString() == "True")
                    {
                        visible.Checked = true;
                    }
                    else
                    {
                        visible.Checked = false;
                    }
                    if (theforumreader["goodstop"].ToString() == "True")
                    {
                        goodstop.Checked = true;
                    }
                    else
                    {
                        goodstop.Checked = false;
                    }
                    //库存
                    string thestocknum = theforumreader["stocknum"].ToString();
                    // A stored stock of -1 is shown as a checked box with the number box disabled;
                    // any other value is put into stocknum2 for editing.
                    if (thestocknum == "-1")
                    {
                        stocknum.Checked = true;
                        stocknum2.Enabled = false;
                    }
                    else
                    {

                        stocknum.Checked = false;
                        stocknum2.Enabled = true;
                        stocknum2.Text = thestocknum;
                    }
                    // Read now because the reader is closed a few lines below, before the mode
                    // switch that uses this value.
                    string thegoodstexttype = theforumreader["goodstexttype"].ToString();
                    goodstypeid = theforumreader["goodstypeid"].ToString();
                    // Each id is mirrored into a label so the value survives postbacks for
                    // Button1_Click's change check.
                    oldgoodstypeid.Text = goodstypeid;
                    goodstype2id = theforumreader["goodstype2id"].ToString();
                    oldgoodstype2id.Text = goodstype2id;
                    // The third-level list starts hidden, and the second-level list does not post
                    // back on change.
                    Goodstype3.Visible = false;
                    Goodstype2.AutoPostBack = false;
                    goodstype3id = theforumreader["goodstype3id"].ToString();
                    oldgoodstype3id.Text = goodstype3id;
                    // Closed here, before the name lookups and dropdown queries below open readers
                    // of their own.
                    theforumreader.Close();

                    #region 删目获取
                    string thegoodstypename;

                    // An id of "-1" means no category at this level, so the name is left empty and
                    // no lookup runs.
                    if (goodstypeid == "-1")
                    {
                        thegoodstypename = "";
                    }
                    else
                    {
                        // The id is concatenated unquoted, so it must be numeric for the query to
                        // parse.
                        thegoodstypename = myfanction.fantionGetvalue("select goodstype from lanvoza_type where id=" + goodstypeid);
                    }
                    string thegoodstype2name;

                    if (goodstype2id == "-1")
                    {
                        thegoodstype2name = "";
                    }
                    else
                    {
                        thegoodstype2name = myfanction.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + goodstype2id);
                    }
                    string thegoodstype3name;
                    if (goodstype3id == "-1")
                    {
                        thegoodstype3name = "";
                    }
                    else
                    {
                        thegoodstype3name = myfanction.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + goodstype3id);
                    }
                    #endregion

                    //记录session
                    if (thegoodstype3name != "" & thegoodstype2name != "" & thegoodstypename != "")
                    {
                        // The folder depth follows how many category names were found; e.g. ids 3,
                        // 7, 12 and product 55 give "upimages/ProductPic/3/7/12/55/". The chained
                        // assignment stores the same string in Session for the upload handlers and
                        // in ViewState for Button1_Click.
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + goodstypeid + "/" + goodstype2id + "/" + goodstype3id + "/" + goodsid.Text + "/";
                    }
                    else if (thegoodstypename != "" & thegoodstype2name != "")
                    {
                        // Two levels only, e.g. "upimages/ProductPic/3/7/55/".
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + goodstypeid + "/" + goodstype2id + "/" + goodsid.Text + "/";
                    }
                    else if (thegoodstypename != "")
                    {
                        // Top level only, e.g. "upimages/ProductPic/3/55/"; when even the
                        // top-level name is empty, neither key is set on this request.
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + goodstypeid + "/" + goodsid.Text + "/";
                    }


                    // The extra-images grid and its add button (Button3) start disabled on the
                    // first load.
                    moreimageslist.Enabled = false;
                    Button3.Enabled = false;
                    // Index 0 is plain text and index 1 is HTML; the selected index is written
                    // back as goodstexttype on save.
                    goodstextinputtype.Items.Add("普通文本模式");
                    goodstextinputtype.Items.Add("HTML模式");
                    // An empty or "0" type means plain mode; "1" means HTML mode; any other value
                    // leaves the list unselected and both editors in their markup state.
                    if (thegoodstexttype == "" | thegoodstexttype == "0")
                    {
                        goodstextinputtype.SelectedIndex = 0;
                        goodstext2.Visible = true;
                        CreatHtmlnow1.Visible = false;
                        // Only the plain-mode text goes through db2txt; the HTML branch converts
                        // the same raw value with the CreatHtml variant instead.
                        goodstext2.Text = lanvoza.NET.check.hishopcheck.hishopconver_db2txt(goodstext2.Text);
                    }
                    else if (thegoodstexttype == "1")
                    {
                        goodstextinputtype.SelectedIndex = 1;
                        goodstext2.Visible = false;
                        CreatHtmlnow1.Visible = true;
                        CreatHtmlnow1.settext = lanvoza.NET.check.hishopcheck.hishopconver_db2CreatHtml(goodstext2.Text);
                    }


                    // Binds every top-level category, then inserts the current one at index 0 and
                    // selects it, so the product's category shows first (it also stays at its
                    // bound position in the list).
                    theforumreader = myfanction.fanctiondatareader("select goodstype,id from lanvoza_type");
                    Goodstype.DataTextField = "goodstype";
                    Goodstype.DataValueField = "id";
                    Goodstype.DataSource = theforumreader;
                    Goodstype.DataBind();
                    ListItem theitem = new ListItem(thegoodstypename, goodstypeid);
                    Goodstype.Items.Insert(0, theitem);
                    Goodstype.SelectedIndex = 0;
                    theforumreader.Close();

                    // Binds the second-level categories of the stored top level; unlike
                    // goodstype_SelectedIndexChanged, no placeholder item is added here.
                    theforumreader = myfanction.fanctiondatareader("select goodstype2,id from lanvoza_type2 where goodstypeid=" + goodstypeid);
                    Goodstype2.DataTextField = "goodstype2";
                    Goodstype2.DataValueField = "id";
                    Goodstype2.DataSource = theforumreader;
                    Goodstype2.DataBind();
                    theforumreader.Close();

                    // Select the stored sub-category only if it is actually in the list, because
                    // FindByValue returns null otherwise.
                    if (Goodstype2.Items.Count > 0 & Goodstype2.Items.FindByValue(goodstype2id) != null)
                    {
                        Goodstype2.Items.FindByValue(goodstype2id).Selected = true;
                    }
                    // The handler is called directly so the third-level list gets filled for the
                    // selected sub-category without waiting for a postback.
                    goodstype2_SelectedIndexChanged(Goodstype2, System.EventArgs.Empty);

                    // Same guarded selection for the third level, run after the handler above has
                    // rebound Goodstype3.
                    if (Goodstype3.Items.Count > 0 & Goodstype3.Items.FindByValue(goodstype3id) != null)
                    {
                        Goodstype3.Items.FindByValue(goodstype3id).Selected = true;
                    }


                }
            }

        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so that the handlers, including Page_Load on
        /// the Load event, are attached before those events fire.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // Calling the base keeps the normal Init event sequence for the page and its controls.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Goodstype.SelectedIndexChanged += new System.EventHandler(this.goodstype_SelectedIndexChanged);
            this.Goodstype2.SelectedIndexChanged += new System.EventHandler(this.goodstype2_SelectedIndexChanged);
            this.moreimageslist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.moreimageslist_DeleteCommand);
            this.moreimageslist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moreimageslist_ItemDataBound);
            this.Button3.Click += new System.EventHandler(this.Button2_Click);
            this.goodstextinputtype.SelectedIndexChanged += new System.EventHandler(this.goodstextinputtype_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.upbigimages.ServerClick += new System.EventHandler(this.upbigimages_ServerClick);
            this.Button2.ServerClick += new System.EventHandler(this.upsoft_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }


        #region 按钮
        /// <summary>
        /// Builds client-side JavaScript that recomputes the dependent price boxes as the user
        /// types. The adjustment values come either from site-wide config or, when "agentmoneytype"
        /// is set to something other than empty or "0", from the product's top-level category row.
        /// Each value is either an absolute amount or a percentage ending in "%".
        /// </summary>
        private void regscript()
        {
            // Typing in the member-price box runs checkme, which refreshes the three agent price
            // boxes.
            goodsmoney2.Attributes.Add("onKeyUp", "return checkme()");
            // Agent adjustments default to "0", which adds nothing; the default-price values start
            // empty, meaning their scripts are not emitted.
            string theagentonemoney = "0";
            string theagenttwomoney = "0";
            string theagentthreemoney = "0";
            string thedefaultgoodsmoney = "";
            string thedefaultgoodsmoney2 = "";

            //代理商
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == null | hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == "" || hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == "0") //所有产品相同
            {
                // Each config value overrides the default only when present and non-empty.
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney") != "")
                {
                    theagentonemoney = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney");
                }

                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney") != "")
                {
                    theagenttwomoney = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney");
                }

                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney") != "")
                {
                    theagentthreemoney = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney");
                }


                //金额计算
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney") != "")
                {
                    thedefaultgoodsmoney = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney");
                }

                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2") != "")
                {
                    thedefaultgoodsmoney2 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2");
                }
            }
            else //独立设置
            {
                // The per-category branch reads goodstypeid, which has a value only when this runs
                // in the same request as the first-load branch of Page_Load.
                lanvoza.NET.shop.shopfanction shopmyfanction = new lanvoza.NET.shop.shopfanction();
                // Returns the five columns in query order; a first element of "err" marks a failed
                // lookup, in which case all defaults stay unchanged.
                string[] berthlanvoza = shopmyfanction.fantionGetvalues("select defaultgoodsmoney,defaultgoodsmoney2,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_type where id=" + goodstypeid);
                if (berthlanvoza[0] != "err")
                {
                    // Empty columns keep their defaults, so a category can override only some of
                    // the values.
                    if (berthlanvoza[0] != "")
                    {
                        thedefaultgoodsmoney = berthlanvoza[0];
                    }
                    if (berthlanvoza[1] != "")
                    {
                        thedefaultgoodsmoney2 = berthlanvoza[1];
                    }
                    if (berthlanvoza[2] != "")
                    {
                        theagentonemoney = berthlanvoza[2];
                    }
                    if (berthlanvoza[3] != "")
                    {
                        theagenttwomoney = berthlanvoza[3];
                    }
                    if (berthlanvoza[4] != "")
                    {
                        theagentthreemoney = berthlanvoza[4];
                    }
                }
            }

            //代理商
            string thescript = " <script language=\"JavaScript\">function checkme(){var bl=document." + "all." + this.goodsmoney2.ClientID + ".value;";
            // checkme takes the member price; if it contains "%", it is treated as a percent of
            // the shop price, which itself may be a percent of the market price. E.g. market 200,
            // shop "90%" gives 180, and member "80%" gives 144.
            thescript = thescript + "var isbai=bl.indexOf(\"" + "%" + "\")" + ";" + "";
            thescript = thescript + " if (isbai!=\"" + "-1" + "\")" + "{";
            thescript = thescript + " bl=bl.replace(\"" + "%" + "\",\"" + "" + "\");";
            thescript = thescript + " var bl2=document." + "all." + this.goodsmoney.ClientID + ".value;";
            thescript = thescript + " isbai=bl2.indexOf(\"" + "%" + "\")" + ";" + "";
            thescript = thescript + " if (isbai!=\"" + "-1" + "\")" + "{";
            thescript = thescript + " bl2=bl2.replace(\"" + "%" + "\",\"" + "" + "\");";
            thescript = thescript + " bl2=bl2 * document." + "all." + this.money.ClientID + ".value / 100;";
            thescript = thescript + "}";
            thescript = thescript + " bl=bl * bl2 / 100;";
            thescript = thescript + "}";

            // Without "%", the adjustment is added: "bl - 0 +" forces bl to a number first so +
            // does not concatenate strings. E.g. bl 144 and "-10" give 134; "95%" gives 144 * 95 /
            // 100 = 136.8.
            if (theagentonemoney.LastIndexOf('%') == -1)
            {
                thescript = thescript + "document." + "all." + this.agentonemoney.ClientID + ".value=bl - 0 + " + theagentonemoney + ";";
            }
            else
            {
                thescript = thescript + "document." + "all." + this.agentonemoney.ClientID + ".value=bl * " + theagentonemoney.Replace("%", "") + " / 100;";
            }
            // Same rule for the second agent level.
            if (theagenttwomoney.LastIndexOf('%') == -1)
            {
                thescript = thescript + "document." + "all." + this.agenttwomoney.ClientID + ".value=bl  - 0 +" + theagenttwomoney + ";";
            }
            else
            {
                thescript = thescript + "document." + "all." + this.agenttwomoney.ClientID + ".value=bl * " + theagenttwomoney.Replace("%", "") + " / 100;";
            }

            // Same rule for the third agent level.
            if (theagentthreemoney.LastIndexOf('%') == -1)
            {
                thescript = thescript + "document." + "all." + this.agentthreemoney.ClientID + ".value=bl  - 0 +" + theagentthreemoney + ";";
            }
            else
            {
                thescript = thescript + "document." + "all." + this.agentthreemoney.ClientID + ".value=bl * " + theagentthreemoney.Replace("%", "") + " / 100;";
            }
            thescript = thescript + "}</script>";

            // Registered as a startup script under a fixed key, so registering the same key again
            // in one request emits it only once.
            Page.RegisterStartupScript("script1", thescript);




            //计算会员价
            if (thedefaultgoodsmoney2 != "")
            {

                // Emitted only when a default member-price rule exists: typing the shop price then
                // derives the member price.
                goodsmoney.Attributes.Add("onKeyUp", "return checkme3()");

                // checkme3 resolves a percent shop price against the market price, the same way
                // checkme does.
                string thescript3 = " <script language=\"JavaScript\">function checkme3(){var bl2=document." + "all." + this.goodsmoney.ClientID + ".value;";
                thescript3 = thescript3 + "var isbai=bl2.indexOf(\"" + "%" + "\")" + ";" + "";
                thescript3 = thescript3 + " if (isbai!=\"" + "-1" + "\")" + "{";
                thescript3 = thescript3 + " bl2=bl2.replace(\"" + "%" + "\",\"" + "" + "\");";
                thescript3 = thescript3 + " bl2=bl2 * document." + "all." + this.money.ClientID + ".value / 100;";
                thescript3 = thescript3 + "}";
                if (thedefaultgoodsmoney2.LastIndexOf('%') == -1)
                {
                    // Absolute rule: member = shop + value; percent rule: member = shop * value /
                    // 100, e.g. 180 and "80%" give 144.
                    thescript3 = thescript3 + "document." + "all." + this.goodsmoney2.ClientID + ".value=bl2  - 0 +" + thedefaultgoodsmoney2 + ";";
                }
                else
                {
                    thescript3 = thescript3 + "document." + "all." + this.goodsmoney2.ClientID + ".value=bl2 * " + thedefaultgoodsmoney2.Replace("%", "") + " / 100;";
                }
                // Chains to checkme so the agent prices follow the new member price.
                thescript3 = thescript3 + "checkme();";
                thescript3 = thescript3 + "}</script>";
                Page.RegisterStartupScript("script3", thescript3);
            }

            //计算市场价
            if (thedefaultgoodsmoney != "")
            {
                // Emitted only when a default shop-price rule exists: typing the market price
                // derives the shop price.
                money.Attributes.Add("onKeyUp", "return checkme2()");

                string thescript2 = " <script language=\"JavaScript\">function checkme2(){var bl=document." + "all." + this.money.ClientID + ".value;";
                if (thedefaultgoodsmoney.LastIndexOf('%') == -1)
                {
                    // Absolute rule adds the value to the market price; percent rule scales it,
                    // e.g. 200 and "90%" give 180.
                    thescript2 = thescript2 + "document." + "all." + this.goodsmoney.ClientID + ".value=bl  - 0 +" + thedefaultgoodsmoney + ";";
                }
                else
                {
                    thescript2 = thescript2 + "document." + "all." + this.goodsmoney.ClientID + ".value=bl * " + thedefaultgoodsmoney.Replace("%", "") + " / 100;";
                }
                // Chains to checkme3, which in turn calls checkme, so one keystroke in the market
                // price refreshes every price below it.
                thescript2 = thescript2 + "checkme3();";
                thescript2 = thescript2 + "}</script>";

                Page.RegisterStartupScript("script2", thescript2);
            }

            //代理商名称
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename") != "")
            {
                // Configured agent-level names replace the literals' markup text only when
                // present.
                agentonename.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename");
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname") != "")
            {
                agenttwoname.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname");
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename") != "")
            {
                agentthreename.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename");
            }

            //库存脚本
            String thecheckstr = "<script language=\"JavaScript\" type=\"text/JavaScript\">\r\nfunction stocknumclick()\r\n{\r\n\r\n\tif (document.all." + stocknum.ClientID + ".checked){\r\n\t\tdocument.all." + stocknum2.ClientID + ".disabled=\"false\";\r\n\t\t}\r\n\telse{\r\n\t\tdocument.all." + stocknum2.ClientID + ".disabled=\"\";\r\n\t\t}\r\n\r\n}\r\n</script>";
            // In stocknumclick, a checked box assigns the non-empty string "false", which
            // JavaScript treats as true and so disables stocknum2; the empty string enables it
            // again.
            Page.RegisterClientScriptBlock("thestocknumclick", thecheckstr);
            // Wires the client toggle so the number box follows the checkbox without a postback.
            stocknum.Attributes.Add("onClick", "stocknumclick()");
        }

        #endregion

        #region 自定义函数

        //绑定更多图片
        private void bindmoreimageslist()
        {
            // Rebinds the extra-images grid for the current product.
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            // Each row joins a more-images record with its file record: id is the more-images row
            // id, id2 the file id, url the stored path and show the display flag. The handlers
            // below read the grid cells by position (cell 0 as the row id, cell 1 as the file id),
            // so column order matters.
            DataSet moreimagesds = myfanction.fanctiondataset("select t1.id,t2.fileurl as url,t2.id as id2,t1.show from lanvoza_file t2 join lanvoza_goodsmoreimages t1 on t1.url=t2.id where t1.goodsid=" + goodsid.Text + "");
            moreimageslist.DataSource = moreimagesds;
            moreimageslist.DataBind();
        }

        //修改商品
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // The placeholder is inserted with Items.Insert(0, string), so its value equals its
            // text; saving is refused while it is selected.
            if (Goodstype2.SelectedItem != null && Goodstype2.SelectedItem.Value == "选择一个子分类")
            {
                Label1.Visible = true;
                Label1.Text = "请选择一个子分类";
                return;
            }

            double theheftcheck;
            double thestocknumcheck;
            // Weight must parse as an invariant-culture number, e.g. "1.5" passes and "1,5" fails;
            // stock is checked only when the box is unchecked, because a checked box stores -1.
            if (!double.TryParse(heft.Text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out theheftcheck) || (!stocknum.Checked && !double.TryParse(stocknum2.Text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out thestocknumcheck)))
            {
                Label1.Visible = true;
                Label1.Text = "重量和库存必须是数字";
                return;
            }

            lanvoza.NET.shop.shopfanction fanction = new lanvoza.NET.shop.shopfanction();
            lanvoza.NET.tables.ctables ctable = new lanvoza.NET.tables.ctables();

            // The name is converted to database form here; the converted value is used both in the
            // UPDATE and in the success message.
            string thegoodsname = lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodsname.Text);
            string thegoodstypeid = Goodstype.SelectedItem.Value;
            string thegoodstype2id;
            // An empty list, or a selected item with an empty value (the blank item the handlers
            // add), stores "-1" for the second level.
            if ((Goodstype2.Items.Count > 0) && (Goodstype2.SelectedItem.Value != ""))
            {
                thegoodstype2id = Goodstype2.SelectedItem.Value;
            }
            else
            {
                thegoodstype2id = "-1";
            }

            long theidcheck;
            // These three values are placed unquoted into the UPDATE, so each must parse as a long
            // before anything is written.
            if (!long.TryParse(thegoodstypeid, out theidcheck) || !long.TryParse(thegoodstype2id, out theidcheck) || !long.TryParse(goodskind.SelectedValue, out theidcheck))
            {
                Label1.Visible = true;
                Label1.Text = "分类和商品类型必须是数字";
                return;
            }

            // The third level is always saved as "-1"; the Goodstype3 selection is not read here.
            string thegoodstype3id = "-1";
            // The maker text only has its quotes doubled, while the supplier goes through
            // hishopcheck_string.
            string thegoodsinc = goodsinc.Text.Replace("'", "''");
            string thegoodssupplier = lanvoza.NET.check.hishopcheck.hishopcheck_string(goodssupplier.Text.Trim());
            double goodsmoney0;



            if (goodsmoney.Text.LastIndexOf('%') != -1)
            {
                goodsmoney0 = Convert.ToDouble(money.Text.Trim()) * Convert.ToDouble(goodsmoney.Text.Trim().Replace("%", "")) / 100;
            }
            else
            {
                goodsmoney0 = Convert.ToDouble(goodsmoney.Text.Trim());
            }

            double goodsmoney1;

            // An empty market price falls back to the computed shop price.
            if (money.Text.Trim() == "")
            {
                goodsmoney1 = goodsmoney0;

            }
            else
            {
                goodsmoney1 = Convert.ToDouble(money.Text.Trim());
            }

            double themoney;
            #region 计算商品会员价格
            // The member price defaults to the shop price and a percent is taken of the shop
            // price, e.g. 180 and "80%" give 144.
            if (goodsmoney2.Text.Trim() == "")
            {
                themoney = goodsmoney0;
            }
            else
            {
                if (goodsmoney2.Text.LastIndexOf('%') != -1)
                {
                    themoney = goodsmoney0 * Convert.ToDouble(goodsmoney2.Text.Trim().Replace("%", "")) / 100;
                }
                else
                {
                    themoney = Convert.ToDouble(goodsmoney2.Text.Trim());
                }

            }
            #endregion

            double goodsadio;
            #region 计算商品会员折扣
            // The discount is the member/shop ratio times ten, e.g. 144 / 180 * 10 = 8.0; a zero
            // shop price stores 0 rather than the NaN or Infinity the division would give.
            if (goodsmoney0 == 0)
            {
                goodsadio = 0;
            }
            else
            {
                goodsadio = themoney / goodsmoney0 * 10;
            }
            #endregion



            double thegoodsmoneyvip;
            #region 计算商品VIP会员价格

            // The VIP price follows the same rules as the member price: empty means the shop
            // price, and a percent is taken of the shop price.
            if (goodsmoneyvip.Text.Trim() == "")
            {
                thegoodsmoneyvip = goodsmoney0;
            }
            else
            {
                if (goodsmoneyvip.Text.LastIndexOf('%') != -1)
                {
                    thegoodsmoneyvip = goodsmoney0 * Convert.ToDouble(goodsmoneyvip.Text.Trim().Replace("%", "")) / 100;
                }
                else
                {
                    thegoodsmoneyvip = Convert.ToDouble(goodsmoneyvip.Text.Trim());
                }

            }
            #endregion



            double thegoodsmoneyvip2;
            #region 计算代理商价格

            // Agent prices are based on the member price rather than the shop price: empty means
            // the member price, and "95%" of 144 gives 136.8. The empty test uses the untrimmed
            // text.
            if (agentonemoney.Text == "")
            {
                thegoodsmoneyvip2 = themoney;
            }
            else
            {
                if (agentonemoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    thegoodsmoneyvip2 = themoney * Convert.ToDouble(agentonemoney.Text.Trim().Replace("%", "")) / 100;
                }
                else
                {
                    thegoodsmoneyvip2 = Convert.ToDouble(agentonemoney.Text.Trim());
                }

            }
            #endregion

            double thegoodsmoneyvip3;
            #region 计算代理商价格

            // Second agent level, same rules.
            if (agenttwomoney.Text == "")
            {
                thegoodsmoneyvip3 = themoney;
            }
            else
            {
                if (agenttwomoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    thegoodsmoneyvip3 = themoney * Convert.ToDouble(agenttwomoney.Text.Trim().Replace("%", "")) / 100;
                }
                else
                {
                    thegoodsmoneyvip3 = Convert.ToDouble(agenttwomoney.Text.Trim());
                }

            }
            #endregion


            double thegoodsmoneyvip4;
            #region 计算代理商价格

            // Third agent level, same rules.
            if (agentthreemoney.Text == "")
            {
                thegoodsmoneyvip4 = themoney;
            }
            else
            {
                if (agentthreemoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    thegoodsmoneyvip4 = themoney * Convert.ToDouble(agentthreemoney.Text.Trim().Replace("%", "")) / 100;
                }
                else
                {
                    thegoodsmoneyvip4 = Convert.ToDouble(agentthreemoney.Text.Trim());
                }

            }
            #endregion

            string thevisible;
            // The flags are written as quoted "1" or "0" into the UPDATE.
            if (visible.Checked == true)
            {
                thevisible = "1";
            }
            else
            {
                thevisible = "0";
            }
            string thegoodstop;
            if (goodstop.Checked == true)
            {
                thegoodstop = "1";
            }
            else
            {
                thegoodstop = "0";
            }

            string thegoodsimage;
            string thegoodsbigimage;

            thegoodsbigimage = goodsbigimage.Text.Trim();

            if (goodsimages.Text.Trim() == "")
            {
                // With no small image given, one is derived from the big-image path by
                // lanvoza_bigimage2image.
                thegoodsimage = ctable.lanvoza_bigimage2image(thegoodsbigimage, false);
            }
            else
            {
                thegoodsimage = goodsimages.Text.Trim();
            }
            string thepath;
            // Because the third-level id is fixed at "-1" above, only the first two branches can
            // be taken here. E.g. type 3, sub 7 and product 55 end as
            // "upimages/ProductPic/3/7/55/".
            if (thegoodstype2id == "-1" && thegoodstype3id == "-1")
            {

                thepath = "upimages/ProductPic/" + thegoodstypeid;
            }
            else if (thegoodstype3id == "-1")
            {
                thepath = "upimages/ProductPic/" + thegoodstypeid.ToString() + "/" + thegoodstype2id.ToString();
            }
            else
            {
                thepath = "upimages/ProductPic/" + thegoodstypeid.ToString() + "/" + thegoodstype2id.ToString() + "/" + thegoodstype3id.ToString();
            }
            thepath = thepath + "/" + goodsid.Text + "/";
            // Paths are mapped relative to the parent folder of this page, matching how the image
            // links are built.
            if (!System.IO.Directory.Exists(Server.MapPath("../" + thepath)))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("../" + thepath));
            }

            //删除文件
            if ((thegoodstypeid == oldgoodstypeid.Text) & (thegoodstype2id == oldgoodstype2id.Text) & (thegoodstype3id == oldgoodstype3id.Text) == true)
            {
                // Same categories: file records change only when either image path changed,
                // compared case-insensitively.
                if ((thegoodsimage.ToLower() != oldgoodsimages.Text.Trim().ToLower()) || (thegoodsbigimage.ToLower() != oldgoodsbigimage.Text.Trim().ToLower()))
                {
                    // Records for the old paths are removed by URL and the current paths are
                    // registered through lanvoza_file2db.
                    fanction.fanctiondatabase("delete lanvoza_file where fileurl='" + oldgoodsimages.Text.Trim() + "'");
                    fanction.fanctiondatabase("delete lanvoza_file where fileurl='" + oldgoodsbigimage.Text.Trim() + "'");
                    ctable.lanvoza_file2db(thegoodsimage);
                    ctable.lanvoza_file2db(thegoodsbigimage);
                }
            }
            else
            {
                // Categories changed: the same file-record refresh runs, followed by the folder
                // move below.
                if ((thegoodsimage.ToLower() != oldgoodsimages.Text.Trim().ToLower()) || (thegoodsbigimage.ToLower() != oldgoodsbigimage.Text.Trim().ToLower()))
                {
                    fanction.fanctiondatabase("delete lanvoza_file where fileurl='" + oldgoodsimages.Text.Trim() + "'");
                    fanction.fanctiondatabase("delete lanvoza_file where fileurl='" + oldgoodsbigimage.Text.Trim() + "'");
                    ctable.lanvoza_file2db(thegoodsimage);
                    ctable.lanvoza_file2db(thegoodsbigimage);
                }
                //删除文件夹
                if (System.IO.Directory.Exists(Server.MapPath("../" + thepath)))
                {
                    // The target folder, just created above, is deleted recursively because
                    // Directory.Move throws when the destination already exists; anything already
                    // in it is lost.
                    System.IO.Directory.Delete(Server.MapPath("../" + thepath), true);
                }
                if (ViewState["upimagesurl"] != null)
                {
                    if (System.IO.Directory.Exists(Server.MapPath("../" + ViewState["upimagesurl"].ToString())))
                    {
                        // Moves the old upload folder (from ViewState) to the new category path,
                        // provided the old folder exists.
                        System.IO.Directory.Move(Server.MapPath("../" + ViewState["upimagesurl"].ToString()), Server.MapPath("../" + thepath));
                    }
                    // Rewrites the prefix of every stored file URL, e.g.
                    // "upimages/ProductPic/3/7/55/" becomes "upimages/ProductPic/4/55/".
                    fanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'" + ViewState["upimagesurl"].ToString() + "','" + thepath + "') where fileurl like '" + ViewState["upimagesurl"].ToString() + "%'");
                    // The same rewrite for URLs stored with a doubled slash after "upimages".
                    fanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'" + ViewState["upimagesurl"].ToString().Replace("upimages/", "upimages//") + "','" + thepath.Replace("upimages/", "upimages//") + "') where fileurl like '" + ViewState["upimagesurl"].ToString().Replace("upimages/", "upimages//") + "%'");
                    // The in-memory image paths get the same prefix change, so the UPDATE stores
                    // the moved locations.
                    thegoodsimage = thegoodsimage.Replace(ViewState["upimagesurl"].ToString(), thepath);
                    thegoodsbigimage = thegoodsbigimage.Replace(ViewState["upimagesurl"].ToString(), thepath);
                }

            }

            //更多图片显示更新
            foreach (DataGridItem thedatagrigitem in moreimageslist.Items)
            {
                // The show checkbox is the second control of the fifth cell, the same position
                // ItemDataBound uses.
                CheckBox thewhh = (CheckBox)thedatagrigitem.Cells[4].Controls[1];
                string theshow = "0";
                if (thewhh.Checked)
                {
                    theshow = "1";

                }
                // Each grid row's show flag is saved by its more-images id from cell 0.
                fanction.fanctiondatabase("update lanvoza_goodsmoreimages set show=" + theshow + " where id=" + thedatagrigitem.Cells[0].Text + "");
            }
            if (thegoodstypeid != oldgoodstypeid.Text)
            {
                // When the top category changed, rows for this product are deleted from a table
                // named by the new category id in brackets.
                fanction.fanctiondatabase("delete [" + thegoodstypeid + "] where goodsid='" + goodsid.Text.Trim() + "'");
            }

            string thegoodstext = lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodstext.Text);
            string thegoodstext2;
            // Plain mode converts the text box contents; HTML mode takes the editor text, rewrites
            // the old upload prefix to the new path so embedded image links follow the moved
            // folder, and then converts it for storage.
            if (goodstextinputtype.SelectedIndex == 0)
            {
                thegoodstext2 = lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodstext2.Text);
            }
            else
            {
                thegoodstext2 = CreatHtmlnow1.settext;
                if (ViewState["upimagesurl"] != null)
                {
                    thegoodstext2 = thegoodstext2.Replace(ViewState["upimagesurl"].ToString(), thepath);
                }
                thegoodstext2 = lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(thegoodstext2);
            }

            string theback;
            // The two UPDATE statements are identical except for stocknum: -1 when the box is
            // checked, the typed number otherwise.
            if (stocknum.Checked)
            {
                // ".00" has no digit before the point, so 0.5 is written as ".50"; goodsmoney0 and
                // goodsmoney1 are written with the default ToString.
                theback = fanction.fanctiondatabase("update lanvoza_goods set goodsno='" + goodsno.Text.Trim().Replace("'", "''") + "',goodsname='" + thegoodsname + "',goodstypeid=" + thegoodstypeid + ",goodstype2id=" + thegoodstype2id + ",goodstype3id=" + thegoodstype3id + ",goodsinc='" + thegoodsinc + "',goodssupplier='" + thegoodssupplier + "',themoney=" + goodsmoney1 + ",goodsmoney=" + goodsmoney0 + ",goodsmoney2=" + themoney.ToString(".00") + ",goodsmoneyvip=" + thegoodsmoneyvip.ToString(".00") + ",goodsadio=" + goodsadio.ToString(".0") + ",agentonemoney=" + thegoodsmoneyvip2.ToString("f2") + ",agenttwomoney=" + thegoodsmoneyvip3.ToString("f2") + ",agentthreemoney=" + thegoodsmoneyvip4.ToString("f2") + ",goodstext='" + thegoodstext + "',goodstext2='" + thegoodstext2 + "',visible='" + thevisible + "',goodstime=getdate()" + ",goodsimage='" + thegoodsimage.Replace("'", "''") + "',goodstop='" + thegoodstop + "',goodsbigimage='" + thegoodsbigimage.Replace("'", "''") + "',goodstexttype=" + goodstextinputtype.SelectedIndex + ",stocknum=-1,heft=" + heft.Text.Trim() + ",goodskind=" + goodskind.SelectedValue + " where goodsid='" + goodsid.Text + "'");

                // fanctiondatabase returns "ok" on success; any other text is shown as the error
                // and the page stays open.
                if (theback != "ok")
                {
                    Label1.Visible = true;
                    Label1.Text = "在修改基本信息到数据库中时出现以下错误：" + theback;
                    return;
                }
                // Single quotes in the name become double quotes before going into the script
                // text; Response.End then stops the page.
                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok_Close("修改商品" + thegoodsname.Replace("'", "\"") + "的基本属性成功!"));
                Response.End();
            }
            else
            {

                // Same statement as above, but with the typed stock value, which was checked as
                // numeric earlier.
                theback = fanction.fanctiondatabase("update lanvoza_goods set goodsno='" + goodsno.Text.Trim().Replace("'", "''") + "',goodsname='" + thegoodsname + "',goodstypeid=" + thegoodstypeid + ",goodstype2id=" + thegoodstype2id + ",goodstype3id=" + thegoodstype3id + ",goodsinc='" + thegoodsinc + "',goodssupplier='" + thegoodssupplier + "',themoney=" + goodsmoney1 + ",goodsmoney=" + goodsmoney0 + ",goodsmoney2=" + themoney.ToString(".00") + ",goodsmoneyvip=" + thegoodsmoneyvip.ToString(".00") + ",goodsadio=" + goodsadio.ToString(".0") + ",agentonemoney=" + thegoodsmoneyvip2.ToString("f2") + ",agenttwomoney=" + thegoodsmoneyvip3.ToString("f2") + ",agentthreemoney=" + thegoodsmoneyvip4.ToString("f2") + ",goodstext='" + thegoodstext + "',goodstext2='" + thegoodstext2 + "',visible='" + thevisible + "',goodstime=getdate()" + ",goodsimage='" + thegoodsimage.Replace("'", "''") + "',goodstop='" + thegoodstop + "',goodsbigimage='" + thegoodsbigimage.Replace("'", "''") + "',goodstexttype=" + goodstextinputtype.SelectedIndex + ",stocknum=" + stocknum2.Text.Trim() + ",heft=" + heft.Text.Trim() + ",goodskind=" + goodskind.SelectedValue + " where goodsid='" + goodsid.Text + "'");

                // Same result check as in the other branch.
                if (theback != "ok")
                {
                    Label1.Visible = true;
                    Label1.Text = "在修改基本信息到数据库中时出现以下错误：" + theback;
                    return;
                }
                // Same success script and response end as in the other branch.
                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok_Close("修改商品" + thegoodsname.Replace("'", "\"") + "的基本属性成功!"));
                Response.End();
            }
        }
        //查看子分类3
        private void goodstype2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // With no selection or the placeholder selected, the third-level list is reset to a
            // single blank item.
            if (Goodstype2.SelectedItem == null || Goodstype2.SelectedItem.Text == @"选择一个子分类")
            {
                Goodstype3.Items.Clear();
                ListItem theitem = new ListItem("", "");
                Goodstype3.Items.Add(theitem);
            }
            else
            {
                SqlDataReader theforumreader;

                lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                // Text and value fields must be set before DataBind so items take the name and id
                // columns.
                Goodstype3.DataTextField = "goodstype3";
                Goodstype3.DataValueField = "id";
                long thetype2id;
                long thetypeid;
                // Non-numeric selections become -1, so the concatenated query stays numeric and
                // matches no rows.
                if (!long.TryParse(Goodstype2.SelectedItem.Value, out thetype2id))
                {
                    thetype2id = -1;
                }
                if (!long.TryParse(Goodstype.SelectedItem.Value, out thetypeid))
                {
                    thetypeid = -1;
                }
                // Third-level categories are filtered by both parent ids.
                theforumreader = myfanction.fanctiondatareader("select goodstype3,id from lanvoza_type3 where goodstype2id=" + thetype2id.ToString() + " and goodstypeid=" + thetypeid.ToString() + "");
                Goodstype3.DataSource = theforumreader;
                Goodstype3.DataBind();
                theforumreader.Close();
                // An empty result still gets one blank item, which keeps SelectedItem from being
                // null.
                if (Goodstype3.Items.Count <= 0)
                {
                    ListItem theitem = new ListItem("", "");
                    Goodstype3.Items.Add(theitem);
                }
            }
        }
        //查看子分类2
        private void goodstype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Rebinds the second-level list for the chosen top category.
            SqlDataReader theforumreader;

            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            Goodstype2.DataTextField = "goodstype2";
            Goodstype2.DataValueField = "id";
            long theselectedtypeid;
            // A non-numeric value becomes -1, which matches no rows.
            if (!long.TryParse(Goodstype.SelectedItem.Value, out theselectedtypeid))
            {
                theselectedtypeid = -1;
            }
            theforumreader = myfanction.fanctiondatareader("select goodstype2,id from lanvoza_type2 where goodstypeid=" + theselectedtypeid.ToString() + "");
            Goodstype2.DataSource = theforumreader;
            Goodstype2.DataBind();
            // With results, the "choose a subcategory" placeholder goes first and is selected,
            // forcing an explicit choice before saving.
            if (Goodstype2.Items.Count > 0)
            {
                Goodstype2.Items.Insert(0, "选择一个子分类");
                Goodstype2.SelectedIndex = 0;
            }
            else
            {
                // With no sub-categories, both lower lists get the same blank item instance.
                ListItem theitem = new ListItem("", "");
                Goodstype2.Items.Add(theitem);
                Goodstype3.Items.Clear();
                Goodstype3.Items.Add(theitem);
            }
            theforumreader.Close();
        }
        /// <summary>
        /// Attached to Button2's ServerClick; uploads the small image into the product folder from
        /// Session, which Page_Load must have set.
        /// </summary>
        private void upsoft_ServerClick(object sender, System.EventArgs e)
        {
            Label1.Visible = false;

            string bigimage;

            lanvoza.NET.tables.ctables ctable = new lanvoza.NET.tables.ctables();

            // upimage returns the stored path on success and message text otherwise; the result is
            // judged by its first eight characters.
            bigimage = ctable.upimage(File2, "gif", Session["upimagesurl"].ToString(), false);

            // A result that does not start with "upimages" is shown as an error.
            if (bigimage.Substring(0, 8).ToString() != "upimages")
            {
                Label1.Visible = true;
                Label1.Text = bigimage;
            }
            else
            {
                // On success, the text box and preview link take the new path; records change only
                // when Button1_Click saves.
                goodsimages.Text = bigimage;
                viewimage.Text = @"<a href='../" + bigimage + "' target='_blank'>查看图片</a>";
            }
        }
        /// <summary>
        /// Uploads the big image from the same file input, using the "flash" type argument.
        /// </summary>
        private void upbigimages_ServerClick(object sender, System.EventArgs e)
        {
            Label1.Visible = false;

            string bigimage;

            lanvoza.NET.tables.ctables ctable = new lanvoza.NET.tables.ctables();

            // Same success test as upsoft_ServerClick, on the first eight characters of the
            // result.
            bigimage = ctable.upimage(File2, "flash", Session["upimagesurl"].ToString(), false);

            if (bigimage.Substring(0, 8).ToString() != "upimages")
            {
                Label1.Visible = true;
                Label1.Text = "商品图片：" + bigimage;
            }
            else
            {
                // On success, the text box and preview link take the new big-image path.
                goodsbigimage.Text = bigimage;
                viewimage2.Text = @"<a href='../" + bigimage + "' target='_blank'>查看图片</a>";
            }
        }
        //添加更多图片
        private void Button2_Click(object sender, System.EventArgs e)
        {

            // Attached to Button3.Click; uploads an extra image, registers the file, links it to
            // the product with show = 1, and rebinds the grid.
            lanvoza.NET.tables.ctables ctable = new lanvoza.NET.tables.ctables();
            string bigimage = ctable.upimage(File2, "flash", Session["upimagesurl"].ToString(), false);
            // The id returned by lanvoza_file2db becomes the url column of the more-images row,
            // which the grid query joins back to the file record.
            string theID = ctable.lanvoza_file2db(bigimage);
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            myfanction.fanctiondatabase("insert into lanvoza_goodsmoreimages (goodsid,url,show) values (" + goodsid.Text + "," + theID + ",1)");
            bindmoreimageslist();

        }
        /// <summary>
        /// Switching modes copies the current text between the plain box and the HTML editor, so
        /// the content carries over to the newly visible control.
        /// </summary>
        private void goodstextinputtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (goodstextinputtype.SelectedIndex == 0)
            {
                CreatHtmlnow1.Visible = false;
                goodstext2.Visible = true;
                goodstext2.Text = CreatHtmlnow1.settext;
            }
            else
            {
                CreatHtmlnow1.Visible = true;
                goodstext2.Visible = false;
                CreatHtmlnow1.settext = goodstext2.Text;
            }
        }
        //删除图片
        private void moreimageslist_DeleteCommand(object source, DataGridCommandEventArgs e)
        {

            // Deletes the file on disk, then the more-images row (cell 0 id) and the file record
            // (cell 1 id), and rebinds the grid.
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            // The path in cell 2 is mapped relative to the parent folder, matching how the other
            // image paths are resolved.
            System.IO.File.Delete(Server.MapPath("../" + e.Item.Cells[2].Text));

            myfanction.fanctiondatabase("delete lanvoza_goodsmoreimages where id=" + e.Item.Cells[0].Text);
            myfanction.fanctiondatabase("delete lanvoza_file where id=" + e.Item.Cells[1].Text);

            bindmoreimageslist();

        }
        //转换为第一张
        private void moreimageslist_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows are handled; header, footer and pager rows have no DataItem.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // Cell 2 is relabeled with a 1-based ordinal, e.g. ItemIndex 0 shows "第1张图" (image
                // 1).
                e.Item.Cells[2].Text = "第" + (e.Item.ItemIndex + 1) + "张图";
                CheckBox thewhh = (CheckBox)e.Item.Cells[4].Controls[1];
                DataRowView rowv = (DataRowView)e.Item.DataItem;
                // The bit column's ToString gives "True" or "False", so the checkbox reflects the
                // stored show flag.
                if (rowv["show"].ToString() == "True")
                {
                    thewhh.Checked = true;
                }
                else
                {
                    thewhh.Checked = false;
                }
            }
        }
        #endregion



    }
}
