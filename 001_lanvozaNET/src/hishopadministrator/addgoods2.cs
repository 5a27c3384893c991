/*
 * Adds one product to the shop catalogue from an admin form. On first load it verifies the admin
 * session, fills the category lists from the typeid, type2id and type3id query values, emits
 * client scripts that derive the price fields from one another, and builds one input row per
 * extension attribute in DataGrid1. Image uploads go to temporary folders (TEMP for the large and
 * small images, TEMP1 for extra images). Button1_Click then computes prices, inserts the
 * lanvoza_goods row, moves the files into a folder named by the category ids and the new goods id,
 * and writes the extension attribute values. bindextfield runs on every request, postbacks
 * included, so the attribute controls exist again when the click handlers look them up with
 * FindControl.
 */
namespace lanvoza.NET.hishopadministrator {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Mobile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using lanvoza.NET.check;
    using lanvoza.NET.shop;
    using lanvoza.NET.tables;
    
    
    /// <summary>
    /// Page whose state lives in its controls: category selection, price text, the extension labels
    /// fieldgoodstypeid and fieldclasstype, and the grids of attribute rows and extra images. It
    /// keeps no fields of its own besides these controls.
    /// </summary>
    public class addgoods2 : System.Web.UI.Page {
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
        
        protected System.Web.UI.WebControls.TextBox goodsname;
        
        /// <summary>
        /// Holds exactly one item, the category given by typeid, so its SelectedValue is that id
        /// everywhere below.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList goodstype;
        
        protected System.Web.UI.WebControls.DropDownList goodstype2;
        
        protected System.Web.UI.WebControls.DropDownList goodstype3;
        
        /// <summary>
        /// Free description text; Button1_Click only doubles its single quotes before putting it
        /// into the insert.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox goodsinc;
        
        protected System.Web.UI.WebControls.CheckBox visible;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected System.Web.UI.WebControls.CheckBox goodstop;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        
        protected System.Web.UI.WebControls.TextBox goodsno;
        
        /// <summary>
        /// Relative path of the small image after upload to TEMP; if left empty, Button1_Click
        /// derives a small image from goodsbigimage.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox goodsimages;
        
        protected System.Web.UI.WebControls.Label viewimage;
        
        /// <summary>
        /// Relative path of the large image after upload to TEMP; Button1_Click always moves this
        /// file, so a large image must have been uploaded.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox goodsbigimage;
        
        protected System.Web.UI.WebControls.Label viewimage2;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
        
        protected System.Web.UI.WebControls.DataGrid moreimageslist;
        
        protected System.Web.UI.WebControls.RadioButtonList goodstextinputtype;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        protected System.Web.UI.WebControls.TextBox goodstext2;
        
        protected System.Web.UI.WebControls.TextBox goodstext;
        
        protected System.Web.UI.WebControls.Button Button3;
        
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        
        protected System.Web.UI.HtmlControls.HtmlInputFile File2;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton upbigimages;
        
        /// <summary>
        /// Receives element 0 of lanvoza_GetExtField in bindextfield; Button1_Click reads it back
        /// to name the extension table and to filter lanvoza_goodstable.
        /// </summary>
        protected System.Web.UI.WebControls.Label fieldgoodstypeid;
        
        /// <summary>
        /// Receives element 1 of lanvoza_GetExtField; "0" selects a table named by the id alone,
        /// any other value the "type2_" prefixed table.
        /// </summary>
        protected System.Web.UI.WebControls.Label fieldclasstype;
        
        /// <summary>
        /// When checked, the product is stored with stock -1 and stocknum2 is ignored.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox stocknum;
        
        protected System.Web.UI.WebControls.TextBox stocknum2;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
        
        protected System.Web.UI.WebControls.TextBox heft;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator4;
        
        protected System.Web.UI.WebControls.TextBox money;
        
        /// <summary>
        /// Sale price; accepts a number or a percentage of money, such as "90%".
        /// </summary>
        protected System.Web.UI.WebControls.TextBox goodsmoney;
        
        /// <summary>
        /// Second price; accepts a number or a percentage of goodsmoney.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox goodsmoney2;
        
        protected System.Web.UI.WebControls.Literal agentonename;
        
        protected System.Web.UI.WebControls.Literal agenttwoname;
        
        protected System.Web.UI.WebControls.Literal agentthreename;
        
        protected System.Web.UI.WebControls.TextBox agentthreemoney;
        
        protected System.Web.UI.WebControls.TextBox agenttwomoney;
        
        protected System.Web.UI.WebControls.TextBox agentonemoney;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        
        protected System.Web.UI.WebControls.TextBox goodsmoneyvip;
        
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator7;
        
        protected System.Web.UI.WebControls.TextBox goodssupplier;
        
        protected System.Web.UI.WebControls.DropDownList goodskind;
        
        /// <summary>
        /// Rich text editor whose settext supplies goodstext2 when goodstextinputtype has index 1.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        
        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置用户代码以初始化页面
            hishopcheck mycheck = new hishopcheck();
            // Set on every request, before the postback test; the HTML branch of Button1_Click
            // later moves this temp2 folder into the new goods folder and rewrites paths that
            // point into it.
            Session["upimagesurl"] = "upimages/ProductPic/temp2/";
            File2.EnableViewState = true;

            // Everything up to the else runs only on the first GET; postbacks rely on view state
            // for the lists and labels filled here.
            if (this.Page.IsPostBack == false) {
                // A failed check sends the browser to the login page; Response.Redirect with one
                // argument ends the current response, so nothing below runs.
                if (mycheck.hishoppass_verifyMAC() == false)
                {
                    Response.Redirect("administratorlogin.aspx");
                }
                // Extra-image list and its upload button start disabled, and the HTML editor and
                // third-level list start hidden.
                moreimageslist.Enabled = false;
                Button3.Enabled = false;
                // Index 0 is plain text and index 1 is HTML; Button1_Click and
                // goodstextinputtype_SelectedIndexChanged both branch on these indexes.
                goodstextinputtype.Items.Add("普通文本模式");
                goodstextinputtype.Items.Add("HTML模式");
                goodstextinputtype.SelectedIndex = 0;
                CreatHtmlnow1.Visible = false;
                goodstype3.Visible = false;
                goodstype2.AutoPostBack = false;
                Label1.Visible = false;


                // Round-trips typeid through int so mytypeid holds only an integer; a missing
                // typeid becomes "0" and a non-numeric one throws FormatException.
                string mytypeid = System.Convert.ToInt32(Request.QueryString["typeid"]).ToString();
                shopfanction myshopfanction = new shopfanction();
                ctables ctable = new ctables();
                // A result of 1 is taken to mean this category has at least one lanvoza_type2 row.
                int setgoodstype2 = myshopfanction.fantionCompareEepeat("select id from lanvoza_type2 where goodstypeid=" + mytypeid);
                // Text is the category name read from lanvoza_type, value the id itself.
                ListItem mytypeinfo = new ListItem(myshopfanction.fantionGetvalue("select goodstype from lanvoza_type where id=" + mytypeid), mytypeid);
                goodstype.Items.Add(mytypeinfo);
                // With subcategories the second list is bound; without them a hint is shown and
                // goodstype2 stays empty, which later makes type2id -1.
                if (setgoodstype2 == 1) {
                    goodstype2.DataTextField = "goodstype2";
                    goodstype2.DataValueField = "id";
                    goodstype2.DataSource = myshopfanction.fanctiondataset("select goodstype2,id from lanvoza_type2 where goodstypeid=" + mytypeid);
                    goodstype2.DataBind();

                    // Preselects the subcategory passed back by the success redirect of
                    // Button1_Click, but only when it is numeric and present in the list;
                    // otherwise the first item stays selected.
                    if(Request.QueryString["type2id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["type2id"]))
                    {
                        if (goodstype2.Items.FindByValue(Request.QueryString["type2id"]) != null)
                        {
                            goodstype2.Items.FindByValue(Request.QueryString["type2id"]).Selected = true;
                        }
                    }
                    string goodstype2selectid = goodstype2.SelectedItem.Value;
                    // Calls the change handler directly, which has an empty body;
                    // goodstype2.AutoPostBack is false, so the list does not post back on change.
                    goodstype2_SelectedIndexChanged(goodstype2, System.EventArgs.Empty);



                    // Same preselection for the third level, tried only when that list has items.
                    if ((goodstype3.Items.Count>0) && Request.QueryString["type3id"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["type3id"]))
                    {
                        if (goodstype3.Items.FindByValue(Request.QueryString["type3id"]) != null)
                        {
                            goodstype3.Items.FindByValue(Request.QueryString["type3id"]).Selected = true;
                        }
                    }
                }
                else {
                    Label1.Visible = true;
                    Label1.Text = "建议：当前" + goodstype.SelectedItem.Text + "主分类下无子分类,从长远看是不太合理的,建议添加子分类.";
                }
                // Scripts and agent names are set up on first load only; the onKeyUp attributes
                // survive postbacks in view state, while the registered script blocks are emitted
                // only for this response.
                regscript();
                bindextfield();
            }
            else {
                string mytype2id = Request.QueryString["typeid"];
                // Rebinds DataGrid1 on postback so ItemDataBound recreates the dynamic controls
                // before Button1_Click or addnewselectbutton_Command read them.
                bindextfield();
            }

        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches handlers before base.OnInit; note Button3 runs
        /// Button2_Click (extra-image upload) and the HTML button Button2 runs upsoft_ServerClick
        /// (small-image upload).
        /// </summary>
        protected override void OnInit(EventArgs e) {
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
        private void InitializeComponent() {
            this.goodstype2.SelectedIndexChanged += new System.EventHandler(this.goodstype2_SelectedIndexChanged);
            this.moreimageslist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.moreimageslist_DeleteCommand);
            this.moreimageslist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moreimageslist_ItemDataBound);
            this.Button3.Click += new System.EventHandler(this.Button2_Click);
            this.goodstextinputtype.SelectedIndexChanged += new System.EventHandler(goodstextinputtype_SelectedIndexChanged);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.upbigimages.ServerClick += new System.EventHandler(this.upbigimages_ServerClick);
            this.Button2.ServerClick += new System.EventHandler(this.upsoft_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        /// <summary>
        /// 增加所有需要的脚本
        /// </summary>
        private void regscript() {
            // Typing in goodsmoney2 recomputes the three agent prices through checkme.
            goodsmoney2.Attributes.Add("onKeyUp", "return checkme()");
            // Agent adjustments default to "0" (add nothing); default price rules default to
            // empty, which suppresses their scripts below.
            string payintegral = "0";
            string cashintegral = "0";
            string moreintegral = "0";
            string defaultmoney = "";
            string defaultmoney2 = "";

            // An agentmoneytype of null, empty or "0" takes the rules from the site config; any
            // other value reads them from this category's row in lanvoza_type.
            if ((hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == null) || (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == "") || (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentmoneytype") == "0")) {
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney") != "") {
                    payintegral = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonemoney");
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney") != "") {
                    cashintegral = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwomoney");
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney") != "") {
                    moreintegral = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreemoney");
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney") != "") {
                    defaultmoney = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney");
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2") != "") {
                    defaultmoney2 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultgoodsmoney2");
                }
            }
            else {
                shopfanction myshopfanction = new shopfanction();
                string[] myintegral;
                // Array positions follow the select list: 0 defaultgoodsmoney, 1
                // defaultgoodsmoney2, 2 agentonemoney, 3 agenttwomoney, 4 agentthreemoney.
                myintegral = myshopfanction.fantionGetvalues("select defaultgoodsmoney,defaultgoodsmoney2,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_type where id=" + System.Convert.ToInt32(Request.QueryString["typeid"]).ToString());
                // A first element of "err" is treated as a failed lookup and leaves all defaults
                // in place; empty columns also keep their default.
                if (myintegral[0] != "err") {
                    if (myintegral[0] != "") {
                        defaultmoney = myintegral[0];
                    }
                    if (myintegral[1] != "") {
                        defaultmoney2 = myintegral[1];
                    }
                    if (myintegral[2] != "") {
                        payintegral = myintegral[2];
                    }
                    if (myintegral[3] != "") {
                        cashintegral = myintegral[3];
                    }
                    if (myintegral[4] != "") {
                        moreintegral = myintegral[4];
                    }
                }
            }

            // checkme reads goodsmoney2 into bl; if it holds "%" it resolves it against
            // goodsmoney, which is first resolved against money when it is itself a percentage.
            // Example: money 200, goodsmoney "90%", goodsmoney2 "50%" gives bl2 = 90 * 200 / 100 =
            // 180 and bl = 50 * 180 / 100 = 90.
            string myscript = " <script language=\"JavaScript\">";
            myscript = myscript + "function checkme(){";
            myscript = myscript + "var bl=document.all." + goodsmoney2.ClientID + ".value;";
            myscript = myscript + "var isbai=bl.indexOf(\"%\");";
            myscript = myscript + " if (isbai!=\"-1\"){";
            myscript = myscript + " bl=bl.replace(\"%\",\"\");";
            myscript = myscript + " var bl2=document.all." + goodsmoney.ClientID + ".value;";
            myscript = myscript + " isbai=bl2.indexOf(\"%\");";
            myscript = myscript + " if (isbai!=\"-1\"){";
            myscript = myscript + " bl2=bl2.replace(\"%\",\"\");";
            myscript = myscript + " bl2=bl2 * document.all." + money.ClientID + ".value / 100;";
            myscript = myscript + "}";
            myscript = myscript + " bl=bl * bl2 / 100;";
            myscript = myscript + "}";
            // A rule without "%" is added to bl; "bl - 0" turns the field text into a number so
            // JavaScript adds instead of joining strings. With bl 90, a rule "-5" gives 85 and
            // "80%" gives 90 * 80 / 100 = 72.
            if (payintegral.LastIndexOf('%') == -1) {
                myscript = myscript + "document.all." + agentonemoney.ClientID + ".value=bl - 0 + " + payintegral + ";";
            }
            else {
                payintegral = payintegral.Replace("%", "");
                myscript = myscript + "document.all." + agentonemoney.ClientID + ".value=bl * " + payintegral + " / 100;";
            }

            if (cashintegral.LastIndexOf('%') == -1) {
                myscript = myscript + "document.all." + agenttwomoney.ClientID + ".value=bl  - 0 +" + cashintegral + ";";
            }
            else {
                cashintegral = cashintegral.Replace("%", "");
                myscript = myscript + "document.all." + agenttwomoney.ClientID + ".value=bl * " + cashintegral + " / 100;";
            }

            if (moreintegral.LastIndexOf('%') == -1) {
                myscript = myscript + "document.all." + agentthreemoney.ClientID + ".value=bl  - 0 +" + moreintegral + ";";
            }
            else {
                moreintegral = moreintegral.Replace("%", "");
                myscript = myscript + "document.all." + agentthreemoney.ClientID + ".value=bl * " + moreintegral + " / 100;";
            }
            myscript = myscript + "}</script>";
            // Registered under key "script1"; the page emits only one script per key.
            this.Page.RegisterStartupScript("script1", myscript);

            // checkme3 exists only when defaultmoney2 is set: on each key in goodsmoney it
            // resolves goodsmoney (percent of money if needed), writes goodsmoney2 as that plus
            // the rule or that times the rule percent, then calls checkme to cascade into the
            // agent prices.
            if (defaultmoney2 != "") {
                goodsmoney.Attributes.Add("onKeyUp", "return checkme3()");
                string defaultmoney2script;

                defaultmoney2script = " <script language=\"JavaScript\">";
                defaultmoney2script = defaultmoney2script + "function checkme3(){";
                defaultmoney2script = defaultmoney2script + "var bl2=document.all." + goodsmoney.ClientID + ".value;";
                defaultmoney2script = defaultmoney2script + "var isbai=bl2.indexOf(\"%\");";
                defaultmoney2script = defaultmoney2script + " if (isbai!=\"-1\"){";
                defaultmoney2script = defaultmoney2script + " bl2=bl2.replace(\"%\",\"\");";
                defaultmoney2script = defaultmoney2script + " bl2=bl2 * document.all." + money.ClientID + ".value / 100;";
                defaultmoney2script = defaultmoney2script + "}";
                if (defaultmoney2.LastIndexOf('%') == -1) {
                    defaultmoney2script = defaultmoney2script + "document.all." + goodsmoney2.ClientID + ".value=bl2  - 0 +" + defaultmoney2 + ";";
                }
                else {
                    defaultmoney2 = defaultmoney2.Replace("%", "");
                    defaultmoney2script = defaultmoney2script + "document.all." + goodsmoney2.ClientID + ".value=bl2 * " + defaultmoney2 + " / 100;";

                }
                defaultmoney2script = defaultmoney2script + "checkme();";
                defaultmoney2script = defaultmoney2script + "}</script>";
                this.Page.RegisterStartupScript("script3", defaultmoney2script);
            }

            // checkme2, bound to money, writes goodsmoney from money and defaultmoney (added, or
            // as a percentage) and then calls checkme3, so one edit of money flows through
            // goodsmoney and goodsmoney2 to the agent fields.
            if (defaultmoney != "") {
                money.Attributes.Add("onKeyUp", "return checkme2()");
                string defaultmoneyscript;

                defaultmoneyscript = " <script language=\"JavaScript\">";
                defaultmoneyscript = defaultmoneyscript + "function checkme2(){";
                defaultmoneyscript = defaultmoneyscript + "var bl=document.all." + money.ClientID + ".value;";
                if (defaultmoney.LastIndexOf('%') == -1) {
                    defaultmoneyscript = defaultmoneyscript + "document.all." + goodsmoney.ClientID + ".value=bl  - 0 +" + defaultmoney + ";";
                }
                else {
                    defaultmoney = defaultmoney.Replace("%", "");
                    defaultmoneyscript = defaultmoneyscript + "document.all." + goodsmoney.ClientID + ".value=bl * " + defaultmoney + " / 100;";

                }
                defaultmoneyscript = defaultmoneyscript + "checkme3();";
                defaultmoneyscript = defaultmoneyscript + "}</script>";
                this.Page.RegisterStartupScript("script2", defaultmoneyscript);


            }

            // Replaces the agent column captions only when the config holds a non-empty name.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename") != "") {
                agentonename.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename");
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname") != "") {
                agenttwoname.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname");
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename") != null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename") != "") {
                agentthreename.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename");
            }
            // Setting disabled to the non-empty string "false" disables stocknum2 in the browser,
            // and the empty string enables it, so checking stocknum (unlimited stock) locks the
            // number box.
            string script4 = "<script language=\"JavaScript\" type=\"text/JavaScript\">\r\nfunction stocknumclick()\r\n{\r\n\r\n\tif (document.all." + stocknum.ClientID + ".checked){\r\n\t\tdocument.all." + stocknum2.ClientID + ".disabled=\"false\";\r\n\t\t}\r\n\telse{\r\n\t\tdocument.all." + stocknum2.ClientID + ".disabled=\"\";\r\n\t\t}\r\n\r\n}\r\n</script>";
            this.Page.RegisterClientScriptBlock("thestocknumclick", script4);
            stocknum.Attributes.Add("onClick", "stocknumclick()");
        }
        /// <summary>
        /// 绑定商品的扩展属性
        /// </summary>
        private void bindextfield() {
            // Picks the extension attribute set for the chosen category and subcategory, passing
            // "-1" when the category has no subcategories.
            shopfanction myshopfanction = new shopfanction();
            ctables ctable = new ctables();
            string[] thetype;
            if (goodstype2.Items.Count > 0) {
                thetype = ctable.lanvoza_GetExtField(goodstype.SelectedValue, goodstype2.SelectedValue);
            }
            else {
                thetype = ctable.lanvoza_GetExtField(goodstype.SelectedValue, "-1");
            }

            // Kept in labels so the values survive to the postback in which Button1_Click builds
            // the extension insert.
            fieldclasstype.Text = thetype[1];
            fieldgoodstypeid.Text = thetype[0];
            // Filter and order by id must stay identical to the column-name query in
            // Button1_Click, because the two are paired row by row by position; it keeps plain
            // text fields that are not user-selectable and every type from 1 to 9.
            DataGrid1.DataSource = myshopfanction.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type,thedefault,isnull,isuserselect from lanvoza_goodstable where goodstypeid=" + thetype[0] + " and classtype=" + thetype[1] + " and ((type=0 and isuserselect=0) or (type>0 and type<10))  order by id");
            DataGrid1.DataBind();
        }
        //增加商品
        private void Button1_Click(object sender, System.EventArgs e) {
            // When the entry exists, each add flips Cache["goods_depend"] between "0" and "1"; a
            // missing entry is left missing.
            if (Cache["goods_depend"] != null) {
                if (Cache["goods_depend"].ToString() == "0") {
                    Cache["goods_depend"] = "1";
                }
                else {
                    Cache["goods_depend"] = "0";
                }
            }

            shopfanction myshopfanction = new shopfanction();
            hishopcheck mycheck = new hishopcheck();
            // A false quota check shows a message and a target page through
            // lanvoza_JS_Isok_Gotouri; any exception thrown by the check ends in a redirect.
            try {
                if(!mycheck.hishoppass_verifyGoodsnum())
                {
                    hishopcheck.lanvoza_JS_Isok_Gotouri("抱歉,您当前的商品总数己达到或超过您当前版本的限制数量!\n如需添加更多商品,请考虑购买其它版本", "administratorstart.aspx");
                }
            }
            catch {
                Response.Redirect("");
            }
            string upimageserr = "";
            string thetitle = hishopcheck.hishopconver_txt2db(goodsname.Text);
            string thetype = goodstype.SelectedItem.Text;
            int typeid = System.Convert.ToInt32(goodstype.SelectedItem.Value);
            int type2id;
            // Without subcategories type2id is -1, which selects the shorter folder path and is
            // stored in goodstype2id.
            if (goodstype2.Items.Count > 0) {
                string type2 = goodstype2.SelectedItem.Text;
                type2id = System.Convert.ToInt32(goodstype2.SelectedItem.Value);
            }
            else {
                type2id = -1;
            }
            // type3id stays -1 in this method, so typedir is built from typeid and, when set,
            // type2id; the same -1 goes into goodstype3id and the success redirect.
            int type3id = -1;
            string aimages2 = goodsbigimage.Text.Trim();
            string aimages;
            ctables ctable = new ctables();
            // With no small image uploaded, one is derived from the large image; a result not
            // starting with "upimages" is treated as an error text, shown in Label1, and the add
            // stops before anything is written.
            if (goodsimages.Text.Trim() == "") {

                aimages = ctable.lanvoza_bigimage2image(aimages2, false);
                if (aimages.Substring(0, 8) != "upimages") {
                    upimageserr = upimageserr + aimages;
                    Label1.Visible = true;
                    Label1.Text = upimageserr;
                    return;
                }
            }
            else {
                aimages = goodsimages.Text.Trim();
            }

            string typedir;
            // Example: typeid 3 and type2id 12 give upimages/ProductPic/3/12; typeid 3 with no
            // subcategory gives upimages/ProductPic/3.
            if (type2id == -1 && type3id == -1) {
                typedir = "upimages/ProductPic/" + typeid.ToString();
            }
            else {
                if (type3id == -1) {
                    typedir = "upimages/ProductPic/" + typeid.ToString() + "/" + type2id.ToString();
                }
                else {
                    typedir = "upimages/ProductPic/" + typeid.ToString() + "/" + type2id.ToString() + "/" + type3id.ToString();
                }
            }

            // Paths are mapped with "../" because they are relative to the site root while this
            // page serves from the admin folder.
            if (System.IO.Directory.Exists(Server.MapPath("../" + typedir)) != true) {
                System.IO.Directory.CreateDirectory(Server.MapPath("../" + typedir));
            }

            string agoodsinc = goodsinc.Text.Replace("'", "''");
            string agoodssupplier = hishopcheck.hishopcheck_string(goodssupplier.Text.Trim());
            string agoodskind = goodskind.SelectedValue;
            double amoney;
            double agoodsmoney = 0;

            // A percentage sale price is taken from money: money 200 and goodsmoney "90%" give
            // 180; otherwise the text is parsed as the price.
            if (goodsmoney.Text.LastIndexOf('%') != -1)
            {
              agoodsmoney=System.Convert.ToDouble(money.Text.Trim()) * System.Convert.ToDouble(goodsmoney.Text.Trim().Replace("%","")) / 100;
            }
            else { agoodsmoney = System.Convert.ToDouble(goodsmoney.Text.Trim()); }
            // An empty money falls back to the sale price, so amoney always has a value in the
            // insert.
            if (money.Text.Trim() == "") { amoney = agoodsmoney; }
            else { amoney = System.Convert.ToDouble(money.Text.Trim()); }

            double agoodsmoney2;
            // Empty goodsmoney2 copies the sale price; a percentage is taken of the sale price, so
            // 180 with "50%" gives 90.
            if (goodsmoney2.Text.Trim() == "") {
                agoodsmoney2 = agoodsmoney;
            }
            else
            {
                if (goodsmoney2.Text.LastIndexOf('%') != -1)
                {
                    agoodsmoney2 = agoodsmoney * System.Convert.ToDouble(goodsmoney2.Text.Trim().Replace("%", "")) / 100;
                }
                else { agoodsmoney2 = System.Convert.ToDouble(goodsmoney2.Text.Trim()); }
            }
            // Ratio of the second price to the sale price times ten, 0 when the sale price is 0 to
            // avoid dividing by zero; 90 against 180 gives 5.
            double agoodsadio;
            if (agoodsmoney == 0) {
                agoodsadio = 0;
            }
            else {
                agoodsadio = agoodsmoney2 / agoodsmoney * 10;
            }

            // Empty VIP price copies goodsmoney2, but a VIP percentage is taken of the sale price
            // agoodsmoney, not of goodsmoney2.
            double goodsmoneyvip2;
            if (goodsmoneyvip.Text.Trim() == "") {
                goodsmoneyvip2 = agoodsmoney2;
            }
            else
            {
                if (goodsmoneyvip.Text.LastIndexOf('%') != -1)
                {
                    goodsmoneyvip2 = agoodsmoney * System.Convert.ToDouble(goodsmoneyvip.Text.Trim().Replace("%", "")) / 100;
                }
                else {
                    goodsmoneyvip2 = System.Convert.ToDouble(goodsmoneyvip.Text.Trim());
                }
            }

            // Each agent price: empty copies goodsmoney2, a percentage is taken of goodsmoney2,
            // anything else is parsed as a number; the same rule repeats for agent two and three.
            double agentonemoney2;
            if (agentonemoney.Text.Trim() == "") {
                agentonemoney2 = agoodsmoney2;
            }
            else
            {
                if (agentonemoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    agentonemoney2 = agoodsmoney2 * System.Convert.ToDouble(agentonemoney.Text.Trim().Replace("%", "")) / 100;
                }
                else {
                    agentonemoney2 = System.Convert.ToDouble(agentonemoney.Text.Trim());
                }
            }

            double agenttwomoney2;
            if (agenttwomoney.Text.Trim() == "")
            {
                agenttwomoney2 = agoodsmoney2;
            }
            else
            {
                if (agenttwomoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    agenttwomoney2 = agoodsmoney2 * System.Convert.ToDouble(agenttwomoney.Text.Trim().Replace("%", "")) / 100;
                }
                else {
                    agenttwomoney2 = System.Convert.ToDouble(agenttwomoney.Text.Trim());
                }
            }

            double agentthreemoney2;
            if (agentthreemoney.Text.Trim() == "")
            {
                agentthreemoney2 = agoodsmoney2;
            }
            else
            {
                if (agentthreemoney.Text.Trim().LastIndexOf('%') != -1)
                {
                    agentthreemoney2 = agoodsmoney2 * System.Convert.ToDouble(agentthreemoney.Text.Trim().Replace("%", "")) / 100;
                }
                else {
                    agentthreemoney2 = System.Convert.ToDouble(agentthreemoney.Text.Trim());
                }
            }
            // Plain-text mode stores goodstext2 through hishopconver_txt2db; HTML mode takes the
            // editor's settext through hishopconver_CreatHtml2db.
            string athetext = hishopcheck.hishopconver_txt2db(goodstext.Text);
            string athetext2;
            if (goodstextinputtype.SelectedIndex == 0) {
                athetext2 = hishopcheck.hishopconver_txt2db(goodstext2.Text);
            }
            else {
                athetext2 = CreatHtmlnow1.settext;
                athetext2 = hishopcheck.hishopconver_CreatHtml2db(athetext2);
            }



            // Stored as "1" or "0"; the checks below force "0" when the category or, if set, the
            // subcategory has its visible column false, so a product never starts visible under a
            // hidden category.
            string avisible = visible.Checked.ToString();
            if (avisible == "True") {
                avisible = "1";
            }
            else {
                avisible = "0";
            }
            // The result is cast to bool, so these lookups rely on visible being a bit column and
            // the row existing.
            if ((bool)myshopfanction.fantionGetvalue_object("select visible from lanvoza_type where id=" + typeid) == false) {
                avisible = "0";
            }
            else if (type2id != -1 && (bool)myshopfanction.fantionGetvalue_object("select visible from lanvoza_type2 where id=" + type2id) == false) {
                avisible = "0";
            }
            else if (type3id != -1 && (bool)myshopfanction.fantionGetvalue_object("select visible from lanvoza_type3 where id=" + type3id) == false) {
                avisible = "0";
            }

            string agoodstop = goodstop.Checked.ToString();
            if (agoodstop == "True") {
                agoodstop = "1";
            }
            else {
                agoodstop = "0";
            }

            string mystocknum;
            // Checked means unlimited and stores -1; otherwise stocknum2 must parse as an int or
            // Convert.ToInt32 throws.
            if (stocknum.Checked == true) {
                mystocknum = "-1";
            }
            else {
                mystocknum = System.Convert.ToInt32(stocknum2.Text.Trim()).ToString();
            }
            // Round-trips weight through double so only a number reaches the insert text.
            string myheft = System.Convert.ToDouble(heft.Text.Trim()).ToString();

            // Inserts the product and appends "select @@identity" so fantionGetvalue returns the
            // new goods id. Prices are written with two decimals, the image columns still hold the
            // temporary paths (rewritten after the files move), goodstime comes from getdate() and
            // goodstexttype is the selected text mode index.
            string mygoodsid = myshopfanction.fantionGetvalue("insert into lanvoza_goods (goodsno,goodsname,goodstypeid,goodstype2id,goodstype3id,goodsimage,goodsinc,goodssupplier,themoney,goodsmoney,goodsmoney2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney,goodsadio,goodstext,goodstext2,visible,goodstime,goodstop,goodsbigimage,goodstexttype,stocknum,heft,goodskind) values ('" + goodsno.Text.Trim().Replace("'", "''") + "','" + thetitle + "'," + typeid + "," + type2id + "," + type3id + ",'" + aimages.Replace("'", "''") + "','" + agoodsinc + "','" + agoodssupplier + "'," + amoney.ToString() + "," + agoodsmoney.ToString("f2") + "," + agoodsmoney2.ToString("f2") + "," + goodsmoneyvip2.ToString("f2") + "," + agentonemoney2.ToString("f2") + "," + agenttwomoney2.ToString("f2") + "," + agentthreemoney2.ToString("f2") + "," + agoodsadio.ToString(".0") + ",'" + athetext + "','" + athetext2 + "','" + avisible + "',getdate(),'" + agoodstop + "','" + aimages2.Replace("'", "''") + "'," + goodstextinputtype.SelectedIndex + "," + mystocknum + "," + myheft + "," + agoodskind + ")  select @@identity");
            // The insert result "err" stops the add before any file is moved.
            if (mygoodsid == "err") {
                Label1.Visible = true;
                Label1.Text = "在添加基本信息到数据库中时出现以下错误：" + mygoodsid;
                return;
            }

            // In HTML mode the whole temp2 folder moves to typedir/goodsid; this must happen
            // before the goods folder is created below, because Directory.Move throws when the
            // destination already exists.
            if ((goodstextinputtype.SelectedIndex == 1)) {
                if (System.IO.Directory.Exists(Server.MapPath("../upimages/ProductPic/temp2/"))) {
                    string oldpath, newpath;
                    oldpath = Server.MapPath("../upimages/Productpic/temp2/");
                    newpath = Server.MapPath("../" + typedir + "/" + mygoodsid + "/");
                    System.IO.Directory.Move(oldpath, newpath);
                }
                // Rewrites lanvoza_file rows that point into temp2 to the new goods folder.
                myshopfanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/Productpic/temp2/','" + typedir + "/" + mygoodsid + "/') where fileurl like 'upimages/Productpic/temp2/%'");

                // Rewrites the double-slash form of the temp2 path inside the stored HTML text.
                // Example: typedir upimages/ProductPic/3/12 and goods 57 turn
                // "upimages//ProductPic/temp2/" into "upimages//ProductPic/3/12/57/".
                myshopfanction.fanctiondatabase("update lanvoza_goods set goodstext2='" + athetext2.Replace("upimages//ProductPic/temp2/", typedir.Replace("upimages/", "upimages//") + "/" + mygoodsid + "/") + "' where goodsid=" + mygoodsid);
            }

            //自动新建目录

            if (System.IO.Directory.Exists(Server.MapPath("../" + typedir + "/" + mygoodsid + "/")) == false) {
                System.IO.Directory.CreateDirectory(Server.MapPath("../" + typedir + "/" + mygoodsid + "/"));
            }

            //移动原图
            string file_oldpath;
            // Moves the large image from its temporary path into the goods folder, keeping its
            // file name.
            file_oldpath = Server.MapPath("../" + aimages2);


            System.IO.File.Move(file_oldpath, Server.MapPath("../" + typedir + "/" + mygoodsid + "/") + System.IO.Path.GetFileName(Server.MapPath("../" + aimages2)));

            //移动缩略图
            string file_oldpath2;
            file_oldpath2 = Server.MapPath("../" + aimages);



            // Moves the small image the same way, whether it was uploaded or derived from the
            // large one.
            System.IO.File.Move(file_oldpath2, Server.MapPath("../" + typedir + "/" + mygoodsid + "/") + System.IO.Path.GetFileName(Server.MapPath("../" + aimages)));

            // New relative paths such as upimages/ProductPic/3/12/57/a.jpg, registered with
            // lanvoza_file2db and written back over the temporary paths stored by the insert.
            aimages2 = typedir + "/" + mygoodsid + "/" + System.IO.Path.GetFileName(Server.MapPath("../" + aimages2));
            aimages = typedir + "/" + mygoodsid + "/" + System.IO.Path.GetFileName(Server.MapPath("../" + aimages));

            ctable.lanvoza_file2db(aimages2);
            ctable.lanvoza_file2db(aimages);
            myshopfanction.fanctiondatabase("update lanvoza_goods set goodsbigimage='" + aimages2.Replace("'", "''") + "',goodsimage='" + aimages.Replace("'", "''") + "' where goodsid=" + mygoodsid);

            // Each extra-image row holds the full source path in Cells[0] and the file name in
            // Cells[2]; the file moves into the goods folder and one lanvoza_goodsmoreimages row
            // is inserted with the show flag from the row's check box.
            foreach (DataGridItem eado in moreimageslist.Items) {
                //移动图片
                string file_oldpath3;
                file_oldpath3 = eado.Cells[0].Text;
                System.IO.File.Move(file_oldpath3, Server.MapPath("../" + typedir + "/" + mygoodsid + "/") + eado.Cells[2].Text);
                //插入数据库

                System.Web.UI.WebControls.CheckBox mycheck2 = (System.Web.UI.WebControls.CheckBox)eado.Cells[3].Controls[1];
                string myshow = "0";
                if (mycheck2.Checked) {
                    myshow = "1";
                }
                // The value returned by lanvoza_file2db is written unquoted into the url column.
                string morepic = ctable.lanvoza_file2db(typedir + "/" + mygoodsid + "/" + eado.Cells[2].Text);
                myshopfanction.fanctiondatabase("insert into lanvoza_goodsmoreimages (goodsid,url,show) values (" + mygoodsid + "," + morepic + "," + myshow + ")");
            }

            string myclasstablename;
            //取得扩展属性名
            string fieldgoodstype;
            // Example: id 5 with classtype "0" uses table [5]; with classtype "1" it uses
            // [type2_5].
            if (fieldclasstype.Text == "0") {
                fieldgoodstype = fieldgoodstypeid.Text;
            }
            else {
                fieldgoodstype = "type2_" + fieldgoodstypeid.Text;
            }
            myclasstablename = fieldgoodstype;

            // With no attribute rows the extension table still gets a row holding only goodsid,
            // then the success page is written and Response.End stops the request.
            if (DataGrid1.Items.Count <= 0) {
                myshopfanction.fanctiondatabase("insert into [" + myclasstablename + "] (goodsid) values (" + mygoodsid + ")");

                Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新商品成功！", "addgoods2.aspx?typeid=" + typeid.ToString() + "&type=" + thetype));
                Response.End();
            }
            else {
                //写入扩展属性
                string myid;
                myid = fieldgoodstypeid.Text;//扩展属性对应的ID
                System.Data.SqlClient.SqlDataReader myfieldname;
                // Same filter and order as the DataGrid1 query in bindextfield, so the n-th name
                // belongs to the n-th grid row.
                myfieldname = myshopfanction.fanctiondatareader("select fieldname from lanvoza_goodstable where goodstypeid=" + myid + " and classtype=" + fieldclasstype.Text + " and ((type=0 and isuserselect=0) or (type>0 and type<10))  order by id");
                int indexgrid;
                indexgrid = 0;
                string houtoperate = "insert into [" + myclasstablename + "] ( goodsid,";
                // Appends one column name per grid row, reading the next reader row each time;
                // with names color and size this builds "insert into [T] ( goodsid,color,size".
                if (myfieldname.Read()) {

                    //取得扩展属性名
                    indexgrid = 0;
                    while (indexgrid < DataGrid1.Items.Count)
                    {
                        if (indexgrid == (DataGrid1.Items.Count - 1))
                        {
                            houtoperate = houtoperate + myfieldname[0];
                        }
                        else
                        {
                            houtoperate = houtoperate + myfieldname[0] + ",";
                        }
                        myfieldname.Read();
                        indexgrid = indexgrid + 1;
                    }
                    myfieldname.Close();

                    houtoperate = houtoperate + ") ";
                    // The value list starts with the new goods id, then one value per grid row in
                    // the same order as the column names.
                    houtoperate = houtoperate + "values('" + mygoodsid + "',";
                    string values;
                    values = "";
                    for (indexgrid = 0; indexgrid < DataGrid1.Items.Count; indexgrid++)
                    {
                        string thefieldtype;
                        // Cells[6] holds the row's control kind (0 text, 1 drop-down, 2
                        // multi-select), Cells[0] the field id used as the control ID, and
                        // Cells[7] the SQL type name.
                        thefieldtype = DataGrid1.Items[indexgrid].Cells[6].Text.Trim();
                        string thefieldname = DataGrid1.Items[indexgrid].Cells[5].Text.Trim();
                        string thefieldid = DataGrid1.Items[indexgrid].Cells[0].Text.Trim();
                        if (thefieldtype == "0")
                        {
                            //单行文本
                            TextBox mytext;
                            mytext = (TextBox)DataGrid1.Items[indexgrid].Cells[2].FindControl(thefieldid);
                            // Multi-line boxes come from "text" fields and go through
                            // hishopconver_txt2db; single-line values only have quotes doubled.
                            if (mytext.TextMode == System.Web.UI.WebControls.TextBoxMode.MultiLine)
                            {
                                values = "'" + hishopcheck.hishopconver_txt2db(mytext.Text.Trim()) + "'";
                            }
                            else
                            {
                                values = "'" + mytext.Text.Trim().Replace("'", "''") + "'";
                                // An empty int or float field is written as SQL null instead of an
                                // empty string; the validators let empty input through.
                                if (mytext.Text.Trim() == "" && (DataGrid1.Items[indexgrid].Cells[7].Text == "int" || DataGrid1.Items[indexgrid].Cells[7].Text == "float"))
                                {
                                    values = "null";
                                }
                            }
                        }
                        else if (thefieldtype == "1")
                        {
                            //下拉菜单
                            DropDownList myddl;
                            TextBox mytext;
                            myddl = (DropDownList)DataGrid1.Items[indexgrid].Cells[2].FindControl(thefieldid);
                            mytext = (TextBox)DataGrid1.Items[indexgrid].Cells[2].FindControl(thefieldid + "_other");
                            // List-type columns in the extension table hold the literal
                            // 'in_lanvoza_goodsexpselect'; the real choices go to
                            // lanvoza_goodsExpselect rows.
                            values = "'in_lanvoza_goodsexpselect'";
                            // "-1" is the blank item appended last in DataGrid1_ItemDataBound; it
                            // means the typed "other" value is stored with goodstableselectid -1,
                            // which addnewselectbutton_Command later relinks to a real option.
                            if (myddl.SelectedValue == "-1")
                            {
                                myshopfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values (" + myid + "," + mygoodsid + "," + thefieldid + ",-1,'" + mytext.Text.Trim().Replace("'", "''") + "'," + fieldclasstype.Text + ")");
                            }
                            else
                            {
                                myshopfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values (" + myid + "," + mygoodsid + "," + thefieldid + "," + System.Convert.ToInt32(myddl.SelectedValue).ToString() + ",'" + myddl.SelectedItem.Text.Trim().Replace("'", "''") + "'," + fieldclasstype.Text + ")");
                            }
                        }
                        else if (thefieldtype == "2")
                        {
                            //多重下拉框
                            values = "'in_lanvoza_goodsexpselect'";
                            // Checks lanvoza_goodstable again because rows of kind 2 are rendered
                            // either as a CheckBoxList or as per-option check boxes with prices,
                            // depending on isuserselect.
                            if (myshopfanction.fantionGetvalue("select isuserselect from lanvoza_goodstable where id=" + thefieldid) == "False")
                            {
                                System.Web.UI.WebControls.CheckBoxList mychkboxlist;
                                System.Web.UI.WebControls.TextBox mytext;
                                mychkboxlist = (System.Web.UI.WebControls.CheckBoxList)DataGrid1.Items[indexgrid].Cells[2].FindControl(thefieldid);
                                mytext = (TextBox)DataGrid1.Items[indexgrid].Cells[2].FindControl(thefieldid + "_other");
                                // One lanvoza_goodsExpselect row per checked option, plus one row
                                // with id -1 for any non-empty "more" text.
                                for (int sh = 0; sh < mychkboxlist.Items.Count; sh++)
                                {
                                    if (mychkboxlist.Items[sh].Selected == true)
                                    {
                                        myshopfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values (" + myid + "," + mygoodsid + "," + thefieldid + "," + System.Convert.ToInt32(mychkboxlist.Items[sh].Value).ToString() + ",'" + mychkboxlist.Items[sh].Text.Trim().Replace("'", "''") + "'," + fieldclasstype.Text + ")");
                                    }
                                }
                                if (mytext.Text.Trim() != "")
                                {
                                    myshopfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values (" + myid + "," + mygoodsid + "," + thefieldid + ",-1,'" + mytext.Text.Trim().Replace("'", "''") + "'," + fieldclasstype.Text + ")");
                                }
                            }
                            else
                            {
                                //写入用户自选择多重下拉框数据
                                myfieldname = myshopfanction.fanctiondatareader("select id,thevalue from lanvoza_goodstableSelect where goodstableid=" + thefieldid);
                                while (myfieldname.Read())
                                {
                                    System.Web.UI.WebControls.CheckBox mychkbox;
                                    System.Web.UI.WebControls.TextBox mytext;
                                    mychkbox = (System.Web.UI.WebControls.CheckBox)DataGrid1.Items[indexgrid].Cells[2].FindControl("goodstableselect_" + myfieldname[0].ToString());
                                    mytext = (System.Web.UI.WebControls.TextBox)DataGrid1.Items[indexgrid].Cells[2].FindControl("mygoodsselectbox_" + myfieldname[0].ToString());
                                    if (mychkbox.Checked == true)
                                    {
                                        myshopfanction.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype,money) values (" + myid + "," + mygoodsid + "," + thefieldid + "," + myfieldname[0].ToString() + ",'" + myfieldname[1].ToString().Replace("'", "''") + "'," + fieldclasstype.Text + "," + System.Convert.ToDouble(mytext.Text.Trim()).ToString() + ")");
                                    }

                                }
                                myfieldname.Close();

                            }

                        }

                        // Comma after every value except the last, matching the column list built
                        // above.
                        if (indexgrid != (DataGrid1.Items.Count - 1))
                        {
                            houtoperate = houtoperate + values + ",";
                        }
                        else
                        {
                            houtoperate = houtoperate + values + "";
                        }



                    }
                    houtoperate = houtoperate + ")";
                    // fanctiondatabase returning anything but "ok" is shown together with the full
                    // insert text; mygoodsid is overwritten here but the redirect below does not
                    // use it.
                    mygoodsid = myshopfanction.fanctiondatabase(houtoperate);
                    if (mygoodsid != "ok")
                    {
                        Label1.Visible = true;
                        Label1.Text = "在添加扩展属性到数据库中时出现以下错误：" + mygoodsid + "<br>" + houtoperate;
                    }
                    else
                    {




                        // Passing type2id and type3id back lets Page_Load preselect the same
                        // subcategory for the next product.
                        Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新商品成功!", "addgoods2.aspx?typeid="
                            + typeid.ToString() + "&type=" + thetype
                            + "&type2id=" + type2id
                            + "&type3id=" + type3id
                            ));
                        Response.End();
                    }

                }
                else
                { myfieldname.Close(); }
            }
        }

        /// <summary>
        /// Has an empty body; Page_Load calls it directly and goodstype2 does not auto-post back.
        /// </summary>
        private void goodstype2_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Builds the input for one attribute row in Cells[2], chosen by the SQL type (fieldtype)
        /// and by the control kind (type). Every row gets a text box whose ID is the field id, a
        /// validator and an edit link; list kinds also get hidden panels for adding options and
        /// typing an "other" value. Because bindextfield rebinds on every request, these controls
        /// are recreated with the same IDs each time.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
            if ((e.Item.ItemType) == ListItemType.Item || (e.Item.ItemType == ListItemType.AlternatingItem)) {
                shopfanction myshopfanction = new shopfanction();
                DataRowView d1 = (DataRowView)e.Item.DataItem;
                TextBox mytext = new TextBox();
                mytext.ID = d1["id"].ToString();
                mytext.Text = d1["thedefault"].ToString();

                RegularExpressionValidator mysqlcheck = new RegularExpressionValidator();
                mysqlcheck.ID = d1["id"].ToString() + "_exp";
                mysqlcheck.Text = "*";
                HyperLink mylink = new HyperLink();
                mylink.ID = d1["id"].ToString() + "_editmore";
                // returnurl appends the current query so the editor can return to this page with
                // the same category.
                mylink.NavigateUrl = "viewfield_edit.aspx?id=" + d1["id"].ToString() + "&returnurl=addgoods2.aspx" + Request.Url.Query;
                mylink.Text = "[编辑此属性...]";
                System.Web.UI.WebControls.Literal theliteral;
                System.Web.UI.WebControls.Literal theliteral2;
                System.Web.UI.WebControls.Literal theliteral3;
                System.Web.UI.WebControls.Literal theliteral4;
                System.Web.UI.WebControls.Literal theliteral5;
                // Pairs of literals open and close hidden divs; the links toggle their display by
                // element id, and the THEJSOTHER and THEMYBOXID placeholders are replaced per
                // control kind further down.
                theliteral = new System.Web.UI.WebControls.Literal();
                theliteral.ID = "display_addnewselectbox_1+" + d1["id"].ToString();
                theliteral.Text = "<div id='display_1_" + d1["id"].ToString() + "' style=\"DISPLAY: none\">";
                theliteral2 = new System.Web.UI.WebControls.Literal();
                theliteral2.ID = "display_addnewselectbox_2+" + d1["id"].ToString();
                theliteral2.Text = "</div>";
                theliteral3 = new System.Web.UI.WebControls.Literal();
                theliteral3.ID = "display_addnewselectbox_link_open" + d1["id"].ToString();
                theliteral3.Text = "\r\n\t\t\t\t\t\t<a href='#:null' onclick=\"display_1_" + d1["id"].ToString() + ".style.display='';display_link_1_close_" + d1["id"].ToString() + ".style.display=''\">[添加新的选项值]</a>";
                theliteral4 = new System.Web.UI.WebControls.Literal();
                theliteral4.ID = "display_addnewselectbox_link_close" + d1["id"].ToString();
                theliteral4.Text = "\r\n\t\t\t\t\t\t<a href='#:null' id='display_link_1_close_" + d1["id"].ToString() + "' onclick=\"display_1_" + d1["id"].ToString() + ".style.display='none';display_link_1_close_" + d1["id"].ToString() + ".style.display='none'\" style=\"DISPLAY: none\">[关闭]</a>";
                theliteral5 = new System.Web.UI.WebControls.Literal();
                theliteral5.ID = "display_other_1+" + d1["id"].ToString();
                theliteral5.Text = "<div id='display_other_" + d1["id"].ToString() + "' style=\"DISPLAY: none\">";
                System.Web.UI.WebControls.Literal mytheliteral6 = new System.Web.UI.WebControls.Literal();
                mytheliteral6.ID = "display_other_2+" + d1["id"].ToString();
                mytheliteral6.Text = "</div>";
                System.Web.UI.WebControls.Literal mytheliteral7 = new System.Web.UI.WebControls.Literal();
                mytheliteral7.ID = "display_other_link_open" + d1["id"].ToString();
                mytheliteral7.Text = "\r\n\t\t\t\t\t\t<a href='#:null' onclick=\"THEJSOTHER;display_other_" + d1["id"].ToString() + ".style.display='';display_other_link_close_" + d1["id"].ToString() + ".style.display='';\">[其它值]</a>";
                System.Web.UI.WebControls.Literal mytheliteral8 = new System.Web.UI.WebControls.Literal();
                mytheliteral8.ID = "display_other_link_close" + d1["id"].ToString();
                mytheliteral8.Text = "\r\n\t\t\t\t\t\t<a href='#:null' id='display_other_link_close_" + d1["id"].ToString() + "' onclick=\"display_other_" + d1["id"].ToString() + ".style.display='none';display_other_link_close_" + d1["id"].ToString() + ".style.display='none';THEJSOTHER;document.all.THEMYBOXID.value='';\" style=\"DISPLAY: none\">[取消并关闭]</a>";

                // Overrides the ID and URL given to mylink above; this second ID is the one the
                // control keeps.
                mylink.ID = d1["id"].ToString() + "_display_addnewselectbox_link";
                mylink.NavigateUrl = "viewfield_edit.aspx?id=" + d1["id"].ToString() + "&returnurl=addgoods2.aspx" + Request.Url.Query;
                mylink.Text = "[编辑此属性...]";
                string themydefault_checkedvalue;
                themydefault_checkedvalue = "";
                switch (d1["fieldtype"].ToString().Trim()) {
                    case "varchar":
                        mysqlcheck.ValidationExpression = "[^']{0,}";
                        mysqlcheck.ErrorMessage = "扩展属性 " + d1["fieldnamechina"].ToString() + " 不允许输入 ' 符号";
                        mysqlcheck.ControlToValidate = mytext.ID;

                        mytext.MaxLength = System.Convert.ToInt32(d1["fieldsize"].ToString());

                        // Kind 0 is a plain text box holding the field's default.
                        if (d1["type"].ToString() == "0") {
                            e.Item.Cells[2].Controls.Add(mytext);
                            e.Item.Cells[2].Controls.Add(mylink);
                        }
                        else if (d1["type"].ToString() == "1") {
                            //自定义下拉菜单

                            DropDownList myDropDownList;
                            myDropDownList = new DropDownList();
                            myDropDownList.ID = d1["id"].ToString();
                            System.Data.DataSet thedataset;


                            // Options come from lanvoza_goodstableSelect for this field; Cells[0]
                            // carries the field id.
                            thedataset = myshopfanction.fanctiondataset("select id,thevalue,thedefault from lanvoza_goodstableSelect where goodstableid=" + e.Item.Cells[0].Text);
                            myDropDownList.DataTextField = "thevalue";
                            myDropDownList.DataValueField = "id";
                            myDropDownList.DataSource = thedataset;
                            myDropDownList.DataBind();
                            // Blank item with value "-1" placed last; Button1_Click reads that
                            // value as "use the other box".
                            System.Web.UI.WebControls.ListItem emptytext = new ListItem("", "-1");
                            myDropDownList.Items.Add(emptytext);

                            //增加默认选项
                            themydefault_checkedvalue = myshopfanction.fantionGetvalue("select top 1 id from lanvoza_goodstableSelect where thedefault=1 and goodstableid=" + e.Item.Cells[0].Text);
                            if (themydefault_checkedvalue == "err") {
                                themydefault_checkedvalue = "-1";
                            }
                            if (myDropDownList.Items.FindByValue(themydefault_checkedvalue) != null) {
                                myDropDownList.Items.FindByValue(themydefault_checkedvalue).Selected = true;
                            }
                            TextBox mynewtext = new TextBox();
                            mynewtext.ID = d1["id"].ToString() + "_newselectbox";

                            // CommandName carries the row index and CommandArgument the new-option
                            // box ID so addnewselectbutton_Command can find both; CausesValidation
                            // is off so other page validators do not block adding an option.
                            Button mybutton = new Button();
                            mybutton.CausesValidation = false;
                            mybutton.ID = d1["id"].ToString() + "_newselectbutton";
                            mybutton.Text = "添加";
                            mybutton.CommandName = e.Item.ItemIndex.ToString();
                            mybutton.CommandArgument = mynewtext.ID;
                            mybutton.Command += new CommandEventHandler(this.addnewselectbutton_Command);


                            // The default text box is reused as the "other" input; its ID must end
                            // in "_other" because Button1_Click finds it that way.
                            mytext.ID = d1["id"].ToString() + "_other";
                            e.Item.Cells[2].Controls.Add(myDropDownList);
                            e.Item.Cells[2].Controls.Add(mytheliteral7);
                            e.Item.Cells[2].Controls.Add(mytheliteral8);
                            e.Item.Cells[2].Controls.Add(theliteral5);
                            e.Item.Cells[2].Controls.Add(mytext);
                            // Opening "other" saves the current index in the page variable
                            // nowindex and selects the last (blank) item so the typed value is
                            // used; closing restores nowindex and clears the box.
                            mytheliteral7.Text = mytheliteral7.Text.Replace("THEJSOTHER", "nowindex=document.all." + myDropDownList.ClientID + ".selectedIndex;document.all." + myDropDownList.ClientID + ".selectedIndex=document.all." + myDropDownList.ClientID + ".length-1");
                            mytheliteral8.Text = mytheliteral8.Text.Replace("THEMYBOXID", mytext.ClientID);
                            mytheliteral8.Text = mytheliteral8.Text.Replace("THEJSOTHER", "document.all." + myDropDownList.ClientID + ".selectedIndex=nowindex");
                            e.Item.Cells[2].Controls.Add(mytheliteral6);
                            e.Item.Cells[2].Controls.Add(theliteral3);
                            e.Item.Cells[2].Controls.Add(theliteral4);
                            e.Item.Cells[2].Controls.Add(theliteral);
                            e.Item.Cells[2].Controls.Add(mynewtext);
                            e.Item.Cells[2].Controls.Add(mybutton);
                            e.Item.Cells[2].Controls.Add(theliteral2);
                            e.Item.Cells[2].Controls.Add(mylink);

                        }
                        else if (d1["type"].ToString() == "2") {
                            // isuserselect "False" gives a four-column CheckBoxList with the
                            // thedefault=1 options checked; otherwise each option gets its own
                            // check box and price box.
                            if (d1["isuserselect"].ToString() == "False") {
                                //多重下拉框
                                System.Web.UI.WebControls.CheckBoxList myCheckBoxList;
                                myCheckBoxList = new System.Web.UI.WebControls.CheckBoxList();
                                myCheckBoxList.ID = d1["id"].ToString();

                                System.Data.DataSet thedataset;
                                thedataset = myshopfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid=" + e.Item.Cells[0].Text);
                                myCheckBoxList.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
                                myCheckBoxList.RepeatColumns = 4;
                                myCheckBoxList.DataTextField = "thevalue";
                                myCheckBoxList.DataValueField = "id";
                                myCheckBoxList.DataSource = thedataset;
                                myCheckBoxList.DataBind();

                                //增加默认选项
                                System.Data.SqlClient.SqlDataReader mythedefault;
                                mythedefault = myshopfanction.fanctiondatareader("select id from lanvoza_goodstableSelect where thedefault=1 and goodstableid=" + e.Item.Cells[0].Text);
                                while (mythedefault.Read()) {
                                    if (myCheckBoxList.Items.FindByValue(mythedefault[0].ToString()) != null) {
                                        myCheckBoxList.Items.FindByValue(mythedefault[0].ToString()).Selected = true;
                                    }
                                }
                                mythedefault.Close();
                                //加入自定义框
                                TextBox mynewtext = new TextBox();
                                mynewtext.ID = d1["id"].ToString() + "_newselectbox";

                                Button mynewbutton = new Button();
                                mynewbutton.ID = d1["id"].ToString() + "_newselectbutton";
                                mynewbutton.CausesValidation = false;
                                mynewbutton.Text = "添加新的选项值";
                                mynewbutton.CommandName = e.Item.ItemIndex.ToString();
                                mynewbutton.CommandArgument = mynewtext.ID;
                                mynewbutton.Command += new CommandEventHandler(this.addnewselectbutton_Command);


                                mytext.ID = d1["id"].ToString() + "_other";
                                e.Item.Cells[2].Controls.Add(myCheckBoxList);
                                e.Item.Cells[2].Controls.Add(mytheliteral7);
                                // For a CheckBoxList the placeholders are removed, the link reads
                                // "more values" and closing no longer clears the box, so extra
                                // text can sit beside ticked options.
                                mytheliteral7.Text = mytheliteral7.Text.Replace("THEJSOTHER", "");
                                mytheliteral8.Text = mytheliteral8.Text.Replace("THEJSOTHER", "");
                                e.Item.Cells[2].Controls.Add(mytheliteral8);
                                e.Item.Cells[2].Controls.Add(theliteral5);
                                e.Item.Cells[2].Controls.Add(mytext);
                                mytheliteral7.Text = mytheliteral7.Text.Replace("[其它值]", "[更多值]");
                                mytheliteral8.Text = mytheliteral8.Text.Replace("document.all.THEMYBOXID.value='';", "");
                                e.Item.Cells[2].Controls.Add(mytheliteral6);
                                e.Item.Cells[2].Controls.Add(theliteral3);
                                e.Item.Cells[2].Controls.Add(theliteral4);
                                e.Item.Cells[2].Controls.Add(theliteral);
                                e.Item.Cells[2].Controls.Add(mynewtext);
                                e.Item.Cells[2].Controls.Add(mynewbutton);
                                e.Item.Cells[2].Controls.Add(theliteral2);
                                e.Item.Cells[2].Controls.Add(mylink);

                            }
                            else {
                                //用户多重下拉框
                                System.Data.SqlClient.SqlDataReader reader;
                                // Per option: a check box "goodstableselect_" + id, a price box
                                // "mygoodsselectbox_" + id filled with defaultmoney to two
                                // decimals, and validators requiring a number between -10000000
                                // and 10000000.
                                reader = myshopfanction.fanctiondatareader("select id,thevalue,thedefault,defaultmoney from lanvoza_goodstableSelect where goodstableid=" + e.Item.Cells[0].Text);
                                while (reader.Read()) {
                                    System.Web.UI.WebControls.CheckBox theCheckBox;
                                    theCheckBox = new System.Web.UI.WebControls.CheckBox();
                                    theCheckBox.ID = "goodstableselect_" + reader[0].ToString();
                                    theCheckBox.Text = reader[1].ToString();
                                    if (reader[2].ToString() == "True")
                                    {
                                        theCheckBox.Checked = true;
                                    }
                                    else
                                    {
                                        theCheckBox.Checked = false;
                                    }
                                    e.Item.Cells[2].Controls.Add(theCheckBox);

                                    System.Web.UI.WebControls.Literal thezhushi;
                                    thezhushi = new Literal();
                                    thezhushi.ID = "myliteral_" + reader[0].ToString();
                                    thezhushi.Text = " <font class='zhushi'>增加费用:</font> ";
                                    e.Item.Cells[2].Controls.Add(thezhushi);
                                    TextBox thetextbox;
                                    thetextbox = new TextBox();
                                    thetextbox.ID = "mygoodsselectbox_" + reader[0].ToString();
                                    thetextbox.Width = 50;
                                    thetextbox.Text = ((decimal)reader["defaultmoney"]).ToString("f2");
                                    e.Item.Cells[2].Controls.Add(thetextbox);
                                    RequiredFieldValidator myrq = new RequiredFieldValidator();
                                    myrq.ID = "myrequired_" + reader[0].ToString();
                                    myrq.ControlToValidate = thetextbox.ID;
                                    myrq.ErrorMessage = "用户自选择扩展属性金额不能为空";
                                    myrq.Text = "*";
                                    e.Item.Cells[2].Controls.Add(myrq);
                                    RangeValidator myrange = new RangeValidator();
                                    myrange.ID = "myrange_" + reader[0].ToString();
                                    myrange.ControlToValidate = thetextbox.ID;
                                    myrange.Type = ValidationDataType.Double;
                                    myrange.MinimumValue = "-10000000";
                                    myrange.MaximumValue = "10000000";
                                    myrange.ErrorMessage = "用户自选择属性金额必须为一个大于0的数字";
                                    myrange.Text = "*";
                                    e.Item.Cells[2].Controls.Add(myrange);
                                    Literal thezhushi2 = new Literal();
                                    thezhushi2.ID = "myliteral2_" + reader[0].ToString();
                                    thezhushi2.Text = "<br>";
                                    e.Item.Cells[2].Controls.Add(thezhushi2);
                                }
                                reader.Close();
                                // The "other" box is hidden here but still added, so the shared
                                // validator added after this branch finds its target ID.
                                mytext.ID = d1["id"].ToString() + "_other";
                                mytext.Visible = false;

                                e.Item.Cells[2].Controls.Add(mytext);
                            }
                            e.Item.Cells[2].Controls.Add(mylink);
                        }
                        // Resets the target because mytext may have been renamed to "_other" after
                        // ControlToValidate was first set.
                        mysqlcheck.ControlToValidate = mytext.ID;
                        e.Item.Cells[2].Controls.Add(mysqlcheck);
                        break;
                    case "int":
                        // The validator must match the whole input, so this allows up to nine
                        // digits; empty input is not checked, and Button1_Click turns it into
                        // null.
                        mysqlcheck.ValidationExpression = @"\d{0,9}";
                        mysqlcheck.ControlToValidate = mytext.ID;
                        mysqlcheck.ErrorMessage = "扩展属性 " + d1["fieldnamechina"].ToString() + " 最多允许9位数字";
                        mytext.MaxLength = 9;
                        e.Item.Cells[2].Controls.Add(mytext);
                        e.Item.Cells[2].Controls.Add(mysqlcheck);
                        e.Item.Cells[2].Controls.Add(mylink);

                        break;
                    case "float":
                        // Accepts digits or digits.digits, such as 1234.56.
                        mysqlcheck.ValidationExpression = @"(\d{1,}|\d{1,}\.\d{1,})$";
                        mysqlcheck.ControlToValidate = mytext.ID;
                        mysqlcheck.ErrorMessage = "扩展属性 " + d1["fieldnamechina"].ToString() + " :请输入正确的浮点数字,如: 1234.56";
                        mytext.MaxLength = 9;
                        e.Item.Cells[2].Controls.Add(mytext);
                        e.Item.Cells[2].Controls.Add(mysqlcheck);
                        e.Item.Cells[2].Controls.Add(mylink);

                        break;
                    case "datetime":
                        // Four-digit year, then one- or two-digit month and day, such as 2003-8-8.
                        mysqlcheck.ValidationExpression = @"\d\d\d\d-\d{1,2}-\d{1,2}";
                        mysqlcheck.ControlToValidate = mytext.ID;
                        mysqlcheck.ErrorMessage = "扩展属性 " + d1["fieldnamechina"].ToString() + " :请输入正确的日期格式,如: 2003-8-8";
                        mytext.MaxLength = 10;
                        e.Item.Cells[2].Controls.Add(mytext);
                        e.Item.Cells[2].Controls.Add(mysqlcheck);
                        e.Item.Cells[2].Controls.Add(mylink);

                        break;
                    case "text":
                        mysqlcheck.ValidationExpression = "[^']{0,}";
                        mysqlcheck.ErrorMessage = "扩展属性 " + d1["fieldnamechina"].ToString() + " 不允许输入 ' 符号";
                        mysqlcheck.ControlToValidate = mytext.ID;
                        // Multi-line mode here is what Button1_Click checks to send the value
                        // through hishopconver_txt2db.
                        mytext.TextMode = TextBoxMode.MultiLine;
                        mytext.Rows = 5;
                        mytext.Width = 300;
                        e.Item.Cells[2].Controls.Add(mytext);
                        e.Item.Cells[2].Controls.Add(mysqlcheck);
                        e.Item.Cells[2].Controls.Add(mylink);
                        break;
                }
            }
        }










        private void addnewselectbutton_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e) {
            string thetype;
            thetype = DataGrid1.Items[int.Parse(e.CommandName)].Cells[6].Text.Trim();
            string mygoodstableid;
            mygoodstableid = DataGrid1.Items[int.Parse(e.CommandName)].Cells[0].Text;
            System.Web.UI.WebControls.TextBox mytext = (TextBox)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(e.CommandArgument.ToString());
            string mytextvalue;
            mytextvalue = mytext.Text.Trim();
            if (mytextvalue == "") {
                this.Page.RegisterStartupScript("err", hishopcheck.lanvoza_JS_ISok("新的选项值不能为空!"));
                return;
            }
            string mysqlvalue = mytextvalue.Replace("'", "''");
            shopfanction myshopfanction = new shopfanction();
            if (myshopfanction.fantionCompareEepeat("select id from lanvoza_goodstableSelect where goodstableid=" + mygoodstableid + " and thevalue='" + mysqlvalue + "'") == 1) {
                this.Page.RegisterStartupScript("err", hishopcheck.lanvoza_JS_ISok("在数据库中己有同样的选项值存在,不能重复添加"));
                return;
            }

            string returnmsg;
            returnmsg = myshopfanction.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue) values (" + mygoodstableid + ",'" + mysqlvalue + "') select @@identity");
            // A non-numeric insert result is treated as an error message and shown.
            if (hishopcheck.hishopcheck_isnum(returnmsg) == false) {
                this.Page.RegisterStartupScript("err", hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n" + returnmsg));
                return;
            }
            else if (thetype == "1") {
                //下拉菜单
                returnmsg = myshopfanction.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid=" + returnmsg + " where goodstableselectid=-1 and goodstableid=" + mygoodstableid + " and thevalue='" + mysqlvalue + "'");
                if (returnmsg != "ok") {
                    this.Page.RegisterStartupScript("err", hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n" + returnmsg));
                }
                DropDownList myddl;
                myddl = (DropDownList)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(mygoodstableid);
                System.Data.DataSet thedataset2;

                thedataset2 = myshopfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid=" + mygoodstableid);
                myddl.DataTextField = "thevalue";
                myddl.DataValueField = "id";
                myddl.DataSource = thedataset2;
                myddl.DataBind();
                System.Web.UI.WebControls.ListItem emptytext2 = new ListItem("", "-1");
                myddl.Items.Add(emptytext2);

            }
            else if (thetype == "2") {
                //多重下拉框
                returnmsg = myshopfanction.fanctiondatabase("Lanvoza_AddNewSelectValue '" + mysqlvalue + "','" + returnmsg + "','" + goodstype.SelectedItem.Value + "','" + mygoodstableid + "'");
                if (returnmsg != "ok") {
                    this.Page.RegisterStartupScript("err", hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n" + returnmsg));
                }
                System.Web.UI.WebControls.CheckBoxList mycheckbox;
                mycheckbox = (CheckBoxList)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(mygoodstableid);
                System.Data.DataSet thedataset2;
                thedataset2 = myshopfanction.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid=" + mygoodstableid);
                mycheckbox.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
                mycheckbox.RepeatColumns = 4;
                mycheckbox.DataTextField = "thevalue";
                mycheckbox.DataValueField = "id";
                mycheckbox.DataSource = thedataset2;
                mycheckbox.DataBind();
            }
        }

        /// <summary>
        /// Uploads File2 into TEMP as the small image; a result starting with "upimages" is the
        /// relative path and fills goodsimages, anything else is shown as an error.
        /// </summary>
        private void upsoft_ServerClick(object sender, System.EventArgs e) {
            ctables ctable = new ctables();
            string msg;
            msg = ctable.upimage(File2, "flash", "upimages/ProductPic/TEMP/", false);
            if (msg.Substring(0, 8) == "upimages") {
                goodsimages.Text = msg;
                viewimage.Text = "<a href='../" + msg + "' target='_blank'>查看图片</a>";
            }
            else {
                Label1.Visible = true;
                Label1.Text = "商品图片(小图)：" + msg;
            }
        }

        /// <summary>
        /// Same upload from File2 into TEMP, but the path fills goodsbigimage for the large image.
        /// </summary>
        private void upbigimages_ServerClick(object sender, System.EventArgs e) {
            ctables ctable = new ctables();
            string msg;
            msg = ctable.upimage(File2, "flash", "upimages/ProductPic/TEMP/", false);
            if (msg.Substring(0, 8) == "upimages") {
                goodsbigimage.Text = msg;
                viewimage2.Text = "<a href='../" + msg + "' target='_blank'>查看图片</a>";
            }
            else {
                Label1.Visible = true;
                Label1.Text = "商品图片(大图)：" + msg;
            }
        }

        /// <summary>
        /// Lists the files in TEMP1; each row's Cells[0] holds the full path that Button1_Click
        /// moves and moreimageslist_DeleteCommand deletes.
        /// </summary>
        private void bindmoreimageslist()
        {
            ctables ctable = new ctables();
            moreimageslist.DataSource = ctable.lanvoza_GetDirlist("upimages/ProductPic/TEMP1");
            moreimageslist.DataBind();

        }

        /// <summary>
        /// Uploads File2 into TEMP1 and relists the folder, so the grid shows every extra image
        /// uploaded so far.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e) {
            ctables ctable = new ctables();
            ctable.upimage(File2, "flash", "upimages/ProductPic/TEMP1/", false);
            bindmoreimageslist();
        }

        /// <summary>
        /// Deletes the file at the row's Cells[0] path and relists TEMP1.
        /// </summary>
        private void moreimageslist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
            System.IO.File.Delete(e.Item.Cells[0].Text);
            bindmoreimageslist();
        }

        /// <summary>
        /// Index 0 shows the plain text box and hides the editor; index 1 does the reverse,
        /// matching the choice Button1_Click makes when saving goodstext2.
        /// </summary>
        private void goodstextinputtype_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (goodstextinputtype.SelectedIndex == 0) {
                CreatHtmlnow1.Visible = false;
                goodstext2.Visible = true;
            }
            else {
                CreatHtmlnow1.Visible = true;
                goodstext2.Visible = false;
            }
        }

        private void moreimageslist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
            if ((e.Item.ItemType == (ListItemType.Item) || (e.Item.ItemType == (ListItemType.AlternatingItem)))) {
                // Numbers images from one, so ItemIndex 0 shows as image 1.
                e.Item.Cells[1].Text = "第" + (e.Item.ItemIndex + 1) + "张图";
            }
        }
    }
}
