/*
 * Loads, edits and saves the shop's site settings on a single administration page. On the first
 * GET, Page_Load reads each key through mywebconfig and fills the text boxes, check boxes and
 * lists. It then calls the mail, other-system and agent-price handlers directly, so their
 * dependent controls start in the matching visible or enabled state. xiugai_Click writes the
 * general settings back through ctables.configset and sets the culture on a hishopwebconfig opened
 * over the parent web.config, while textbutton_Click saves one mail or order template at a time.
 * The agent-price handlers switch between global prices kept in LanvozaWebSet.config and per-type
 * prices kept in lanvoza_type, and reallagentmoney_Click rewrites the agent prices in
 * lanvoza_goods from the three agent boxes.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;

namespace lanvoza.NET.hishopadministrator
{
    /// <summary>
    /// Code-behind for set_webset.aspx. The protected fields are bound by name to controls declared
    /// in the page markup, so renaming a field needs the same change in the markup.
    /// </summary>
    public class set_webset : System.Web.UI.Page
    {

        /// <summary>
        /// Empty. All set-up happens in OnInit, which wires the events, and in Page_Load, which
        /// fills the controls.
        /// </summary>
        public set_webset()
        {
        }

        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.HtmlControls.HtmlInputButton up1;
        /// <summary>
        /// Holds the logo path as a relative string. It is filled from the "logo" key, replaced by
        /// a successful upload, and saved back as "logo" by xiugai_Click.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox imagelogo;
        /// <summary>
        /// File input read by Button1_ServerClick when up1 posts the page.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected System.Web.UI.WebControls.TextBox shopname;
        protected System.Web.UI.WebControls.TextBox shopwebadd;
        protected System.Web.UI.WebControls.TextBox shopcompanyname;
        protected System.Web.UI.WebControls.TextBox shopcompanyadd;
        protected System.Web.UI.WebControls.Button xiugai;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox tel;
        protected System.Web.UI.WebControls.TextBox email;
        protected System.Web.UI.WebControls.TextBox qq;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.Button cancel;
        protected System.Web.UI.WebControls.TextBox gwcmaxgoodsnum;
        protected System.Web.UI.WebControls.TextBox usermoreconsigneenum;
        protected System.Web.UI.WebControls.TextBox ordertempnum;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator17;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator18;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator19;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.TextBox userquestionnum;
        protected System.Web.UI.WebControls.TextBox moneyfu;
        protected System.Web.UI.WebControls.CheckBox engwc;
        protected System.Web.UI.WebControls.CheckBox enorder;
        /// <summary>
        /// Filled in code on first load. Item values are culture names, and the selected value is
        /// the setting written to the parent web.config.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList themoney;
        protected System.Web.UI.WebControls.TextBox goodsmoney2name;
        /// <summary>
        /// The load maps a stored "0" to the second item and anything else, including a missing
        /// key, to the first. The save stores SelectedValue.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList regtype;
        /// <summary>
        /// Values "0" to "3" choose which template the editor below shows and saves.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList selecttexttype;
        protected System.Web.UI.WebControls.Label textreadme;
        protected System.Web.UI.WebControls.Button textbutton;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox textbiaoti;
        protected System.Web.UI.WebControls.Label texterr;
        protected System.Web.UI.WebControls.TextBox defaultwidth;
        protected System.Web.UI.WebControls.TextBox defaulthigh;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
        /// <summary>
        /// Index 0 hides every mail field. Value "1" shows only the SMTP server box, and any other
        /// choice also shows the jmail panel.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList issendmail;
        protected System.Web.UI.WebControls.Literal smtptext;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.Panel jmail;
        protected System.Web.UI.WebControls.CheckBox mailenque;
        protected System.Web.UI.WebControls.TextBox mailname;
        protected System.Web.UI.WebControls.TextBox mailpass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected System.Web.UI.WebControls.TextBox smtpserver;
        /// <summary>
        /// Receives the preview HTML built by getlogohtml. A Literal writes its text into the page
        /// as it stands.
        /// </summary>
        protected System.Web.UI.WebControls.Literal logo;
        protected System.Web.UI.WebControls.CheckBox enadvance;
        protected System.Web.UI.WebControls.Button rebig2small;
        protected System.Web.UI.WebControls.CheckBox commentonverify;
        protected System.Web.UI.WebControls.TextBox commentonmaxlenght;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator3;

        /// <summary>
        /// Its three items line up with the stored values "0", "1" and "2".
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList viewstocknum;

        protected System.Web.UI.WebControls.CheckBox message_new_order;
        protected System.Web.UI.WebControls.CheckBox message_new_question;
        protected System.Web.UI.WebControls.CheckBox message_new_isfukuan;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        /// <summary>
        /// Shows "-1" when the key is missing or already holds "-1".
        /// </summary>
        protected System.Web.UI.WebControls.TextBox gwcmaxgoods;
        protected System.Web.UI.WebControls.TextBox toothersystem_getway;
        protected System.Web.UI.WebControls.TextBox toothersystem_password;
        protected System.Web.UI.WebControls.CheckBox toothersystem_stat;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator15;
        protected System.Web.UI.WebControls.CheckBox issenddate;
        protected System.Web.UI.WebControls.CheckBox noreg;
        protected System.Web.UI.WebControls.Button reallagentmoney;
        protected System.Web.UI.WebControls.Button upagentmoney;
        protected System.Web.UI.WebControls.Label err3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator10;
        protected System.Web.UI.WebControls.TextBox agentthreemoney;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator11;
        protected System.Web.UI.WebControls.TextBox agenttwomoney;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator12;
        protected System.Web.UI.WebControls.TextBox agentonemoney;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
        protected System.Web.UI.WebControls.TextBox defaultgoodsmoney2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
        protected System.Web.UI.WebControls.TextBox defaultgoodsmoney;
        /// <summary>
        /// Bound to lanvoza_type with the row id as item value. It is shown only in per-type price
        /// mode.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList selectagenttypeid;
        /// <summary>
        /// Value "0" selects global agent prices. Any other value selects prices per product type.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList selectagentmoney;
        /// <summary>
        /// Editor control whose settext property carries the template body in and out.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        /// <summary>
        /// Created anew in Page_Load on each request and used for the lanvoza_type and
        /// lanvoza_goods queries.
        /// </summary>
        shop.shopfanction myshop;
        protected System.Web.UI.WebControls.CheckBox issoftkeyboard;
        /// <summary>
        /// Created with each page instance. Every load-time read and every template read goes
        /// through its lanvoza_getLanvozaWebConfig.
        /// </summary>
        hishopwebconfig mywebconfig = new hishopwebconfig();
        /// <summary>
        /// Created in Page_Load. upagentmoney_Click uses it to write the price keys.
        /// </summary>
        lanvoza.NET.tables.ctables mytable;
        protected System.Web.UI.WebControls.TextBox fahuo_post;
        protected System.Web.UI.WebControls.TextBox fahuo_address;
        protected System.Web.UI.WebControls.TextBox fahuo_danwei;
        protected System.Web.UI.WebControls.TextBox fahuo_name;
        protected System.Web.UI.WebControls.TextBox fahuo_tel;
        protected System.Web.UI.WebControls.TextBox site_description;
        protected System.Web.UI.WebControls.TextBox site_keyword;
        protected System.Web.UI.WebControls.CheckBox commenton_isreguser;				

        /// <summary>
        /// Runs on every request. The helper objects and the confirm prompt are set each time, but
        /// controls are filled only on the first GET, so values posted back by the browser are not
        /// overwritten with stored ones.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Load runs before postback events, so these helpers already exist when a click
            // handler later in the same request needs them.
            mytable = new tables.ctables();
            myshop = new shop.shopfanction();
            // The onclick returns the result of confirm, so choosing Cancel in the browser stops
            // the postback and no recalculation runs.
            reallagentmoney.Attributes.Add("onclick", "return confirm('重新计算后将无法恢复,确定吗?');");
            if (!this.Page.IsPostBack)
            {
                // These contact fields are copied straight from their keys with no default value.
                shopname.Text = mywebconfig.lanvoza_getLanvozaWebConfig("shopname");
                shopwebadd.Text = mywebconfig.lanvoza_getLanvozaWebConfig("shopwebadd");
                shopcompanyname.Text = mywebconfig.lanvoza_getLanvozaWebConfig("shopcompanyname");
                shopcompanyadd.Text = mywebconfig.lanvoza_getLanvozaWebConfig("shopcompanyadd");
                tel.Text = mywebconfig.lanvoza_getLanvozaWebConfig("tel");
                email.Text = mywebconfig.lanvoza_getLanvozaWebConfig("email");
                qq.Text = mywebconfig.lanvoza_getLanvozaWebConfig("qq");
							//发货人信息
							fahuo_name.Text = mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_name");
							fahuo_address.Text  =mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_address");
							fahuo_danwei.Text =mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_danwei") ;
							fahuo_post.Text =mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_post") ;
							fahuo_tel.Text =mywebconfig.lanvoza_getLanvozaWebConfig("fahuo_tel") ;
							site_description.Text=mywebconfig.lanvoza_getLanvozaWebConfig("site_description") ;
							// The box is named site_keyword but the key is site_keywords.
							// xiugai_Click writes the same key, so load and save stay paired.
							site_keyword.Text=mywebconfig.lanvoza_getLanvozaWebConfig("site_keywords") ; 				
							//运费
							moneyfu.Text = mywebconfig.lanvoza_getLanvozaWebConfig("moneyfu");
							// Only a stored "1" checks noreg. A missing key or any other value
							// leaves it cleared.
							if(mywebconfig.lanvoza_getLanvozaWebConfig("noreg")!=null)
							{
							if (mywebconfig.lanvoza_getLanvozaWebConfig("noreg") == "1")
								noreg.Checked=true;
							else
								noreg.Checked=false;
							}
							else
								noreg.Checked=false;
                // A missing key forces the first item. A stored value other than "0", "1" or "2"
                // matches no case and leaves whatever item the markup preselects.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("viewstocknum") != null)
                {
                    switch (mywebconfig.lanvoza_getLanvozaWebConfig("viewstocknum"))
                    {
                        case "0":
                            viewstocknum.Items[0].Selected = true;
                            break;
                        case "1":
                            viewstocknum.Items[1].Selected = true;
                            break;
                        case "2":
                            viewstocknum.Items[2].Selected = true;
                            break;
                    }
                }
                else
                    viewstocknum.Items[0].Selected = true;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("commentonverify") != null)
                {
                    if (mywebconfig.lanvoza_getLanvozaWebConfig("commentonverify") == "1")
                        commentonverify.Checked = true;
                    else
                        commentonverify.Checked = false;
                }
                else
                    commentonverify.Checked = false;
								// This check has no separate null branch. A missing key fails the
								// comparison and clears the box, the same outcome as the pattern
								// around it.
								if(mywebconfig.lanvoza_getLanvozaWebConfig("commenton_isreguser")=="1")
									commenton_isreguser.Checked=true;
								else
									commenton_isreguser.Checked=false;


                    
                // Defaults to 100 when the key is missing, so the box is never blank on first
                // load.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("commentonmaxlenght") != null)
                   commentonmaxlenght.Text = mywebconfig.lanvoza_getLanvozaWebConfig("commentonmaxlenght");
                else
                   commentonmaxlenght.Text = "100";


                // A missing key and "-1" both show -1. Any other stored text is shown unchanged.
                if(mywebconfig.lanvoza_getLanvozaWebConfig("gwcmaxgoods")==null || mywebconfig.lanvoza_getLanvozaWebConfig("gwcmaxgoods")=="-1")
                    gwcmaxgoods.Text="-1";
                else
                    gwcmaxgoods.Text=mywebconfig.lanvoza_getLanvozaWebConfig("gwcmaxgoods");
                gwcmaxgoodsnum.Text = mywebconfig.lanvoza_getLanvozaWebConfig("gwcmaxgoodsnum");
                usermoreconsigneenum.Text = mywebconfig.lanvoza_getLanvozaWebConfig("usermoreconsigneenum");
                ordertempnum.Text = mywebconfig.lanvoza_getLanvozaWebConfig("ordertempnum");
                userquestionnum.Text = mywebconfig.lanvoza_getLanvozaWebConfig("userquestionnum");
                smtpserver.Text = mywebconfig.lanvoza_getLanvozaWebConfig("smtpserver");
                // A missing key or "0" selects index 0, "1" selects index 1, and anything else
                // selects index 2. This mapping needs at least three items in the markup list.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("issendmail") == null)
                    issendmail.SelectedIndex = 0;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("issendmail") == "0")
                    issendmail.SelectedIndex = 0;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("issendmail") == "1")
                    issendmail.SelectedIndex = 1;
                else
                    issendmail.SelectedIndex = 2;
                // Setting SelectedIndex in code raises no change event. The handler is called here
                // so the SMTP box, its validator and the jmail panel match the loaded choice.
                issendmail_SelectedIndexChanged(issendmail, EventArgs.Empty);
                mailname.Text = mywebconfig.lanvoza_getLanvozaWebConfig("mailname");
                mailpass.Text = mywebconfig.lanvoza_getLanvozaWebConfig("mailpass");
                // Unlike the other flags, a missing mailenque key defaults to checked. Only a
                // stored value other than "1" clears it.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("mailenque") == null)
                    mailenque.Checked = true;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("mailenque") == "1")
                    mailenque.Checked = true;
                else
                    mailenque.Checked = false;
                goodsmoney2name.Text = mywebconfig.lanvoza_getLanvozaWebConfig("goodsmoney2name");
                // Any value except "0", including a missing key, counts as enabled. enorder below
                // follows the same rule.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("engwc") == "0")
                    engwc.Checked = false;
                else
                    engwc.Checked = true;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("enorder") == "0")
                    enorder.Checked = false;
                else
                    enorder.Checked = true;
                // When enadvance has never been saved it follows enorder. Once the key exists, only
                // a stored "1" shows the box checked.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("enadvance") == null)
                {
                    if (mywebconfig.lanvoza_getLanvozaWebConfig("enorder") == "0")
                        enadvance.Checked = false;
                    else
                        enadvance.Checked = true;
                }
                else
                    enadvance.Checked = mywebconfig.lanvoza_getLanvozaWebConfig("enadvance") == "1";
                // Only a stored "1" turns on issoftkeyboard.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("issoftkeyboard") == "1")
                    issoftkeyboard.Checked = true;
                else
                    issoftkeyboard.Checked = false;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("regtype") == "0")
                    regtype.Items[1].Selected = true;
                else
                    regtype.Items[0].Selected = true;
                // A missing key or any value but "1" clears the box. The same rule applies to the
                // three message_new flags that follow.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("issenddate") == null)
                    issenddate.Checked = false;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("issenddate") == "1")
                    issenddate.Checked = true;
                else
                    issenddate.Checked = false;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_order") == null)
                    message_new_order.Checked = false;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_order") == "1")
                    message_new_order.Checked = true;
                else
                    message_new_order.Checked = false;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_isfukuan") == null)
                    message_new_isfukuan.Checked = false;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_isfukuan") == "1")
                    message_new_isfukuan.Checked = true;
                else
                    message_new_isfukuan.Checked = false;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_question") == null)
                    message_new_question.Checked = false;
                else if (mywebconfig.lanvoza_getLanvozaWebConfig("message_new_question") == "1")
                    message_new_question.Checked = true;
                else
                    message_new_question.Checked = false;
                // The items are added only on first load. They persist across postbacks through
                // view state, so adding them on every request would duplicate them. Each value is
                // a culture name and each text is the currency label shown to the user.
                ListItem li = new ListItem("人民币", "zh-CN");
                themoney.Items.Add(li);
                li = new ListItem("港币", "zh-HK");
                themoney.Items.Add(li);
                li = new ListItem("澳门币", "zh-MO");
                themoney.Items.Add(li);
                li = new ListItem("台币", "zh-TW");
                themoney.Items.Add(li);
                li = new ListItem("新加坡元", "zh-SG");
                themoney.Items.Add(li);
                li = new ListItem("英镑", "en-GB");
                themoney.Items.Add(li);
                li = new ListItem("美元", "en-US");
                themoney.Items.Add(li);
                li = new ListItem("日元", "ja-JP");
                themoney.Items.Add(li);
                li = new ListItem("欧元", "fr-FR");
                themoney.Items.Add(li);


                // The culture is kept in web.config one folder up, not in LanvozaWebSet.config.
                hishopwebconfig myweb = new hishopwebconfig(Server.MapPath("../web.config"));
                string web = myweb.lanvoza_culture;
                // If the stored culture is not one of the nine values, no item is marked, and the
                // drop-down list falls back to showing its first item.
                if (themoney.Items.FindByValue(web) != null)
                {
                    themoney.Items.FindByValue(web).Selected = true;

                }


                // The stored path fills both the text box and the preview literal, so the preview
                // matches what will be saved.
                imagelogo.Text = mywebconfig.lanvoza_getLanvozaWebConfig("logo");
                getlogohtml(mywebconfig.lanvoza_getLanvozaWebConfig("logo"));
                //获得图片大小默认比例
                if (mywebconfig.lanvoza_getLanvozaWebConfig("defaultwidth") != null)
                    defaultwidth.Text = mywebconfig.lanvoza_getLanvozaWebConfig("defaultwidth");
                else
                    defaultwidth.Text = "90";
                if (mywebconfig.lanvoza_getLanvozaWebConfig("defaulthigh") != null)
                    defaulthigh.Text = mywebconfig.lanvoza_getLanvozaWebConfig("defaulthigh");
                else
                    defaulthigh.Text = "90";

                // The same confirm pattern as reallagentmoney. Cancel in the browser stops the
                // thumbnail rebuild.
                rebig2small.Attributes.Add("onclick", "return confirm('如果图片比较多,会消耗较多的时间,确定吗?');");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_stat") == null)
                    toothersystem_stat.Checked = false;
                else
                {
                    // A missing key, an empty string or "0" clears the box. Any other value checks
                    // it.
                    if (mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_stat") == "" || mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_stat") == "0")
                        toothersystem_stat.Checked = false;
                    else
                        toothersystem_stat.Checked = true;
                }
                // A missing gateway or password shows as an empty box.
                if (mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_getway") == null)
                    toothersystem_getway.Text = "";
                else
                    toothersystem_getway.Text = mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_getway");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_password") == null)
                    toothersystem_password.Text = "";
                else
                    toothersystem_password.Text = mywebconfig.lanvoza_getLanvozaWebConfig("toothersystem_password");
                // Called directly for the same reason as issendmail. The first call sets the
                // enabled state of the gateway fields and their validators. The second loads agent
                // prices for the mode preselected in the markup.
                toothersystem_stat_CheckedChanged(toothersystem_stat, EventArgs.Empty);
                selectagentmoney_SelectedIndexChanged(selectagentmoney, EventArgs.Empty);
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches every handler, including Page_Load. Without this call none
        /// of the page's events would run.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rebig2small.Click += new System.EventHandler(this.rebig2small_Click);
            this.issendmail.SelectedIndexChanged += new System.EventHandler(this.issendmail_SelectedIndexChanged);
            this.selectagentmoney.SelectedIndexChanged += new System.EventHandler(this.selectagentmoney_SelectedIndexChanged);
            this.selectagenttypeid.SelectedIndexChanged += new System.EventHandler(this.selectagenttypeid_SelectedIndexChanged);
            this.upagentmoney.Click += new System.EventHandler(this.upagentmoney_Click);
            this.reallagentmoney.Click += new System.EventHandler(this.reallagentmoney_Click);
            this.toothersystem_stat.CheckedChanged += new System.EventHandler(this.toothersystem_stat_CheckedChanged);
            this.selecttexttype.SelectedIndexChanged += new System.EventHandler(this.selecttexttype_SelectedIndexChanged);
            this.textbutton.Click += new System.EventHandler(this.textbutton_Click);
            this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            this.up1.ServerClick += new System.EventHandler(this.Button1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        /// <summary>
        /// Handles up1. It saves the posted file through ctables.upimage into upimages/logoimages
        /// and, on success, puts the returned path in imagelogo and refreshes the preview.
        /// </summary>
        private void Button1_ServerClick(object sender, System.EventArgs e)
        {
            // Hidden first so an error from an earlier upload does not stay on screen after a
            // successful one.
            Label1.Visible = false;
            HtmlInputButton btnID = (HtmlInputButton)sender;
            // These new controls are placeholders. The switch replaces them for up1, the only
            // button wired to this handler in InitializeComponent.
            HtmlInputFile File1 = new HtmlInputFile();
            System.Web.UI.WebControls.TextBox Text1 = new TextBox();
            switch (btnID.ID.ToString())
            {
                case "up1":
                    File1 = this.File1;
                    Text1 = this.imagelogo;
                    break;
            }
            tables.ctables up1 = new ctables();
            string err = up1.upimage(File1, "flash", "upimages/logoimages");
            // upimage returns the saved relative path, which starts with upimages, on success. Any
            // other text is treated as an error message and shown in Label1 without changing the
            // logo.
            if (err.Substring(0, 8).ToString() != "upimages")
            {
                Label1.Visible = true;
                Label1.Text = err;
                return;
            }
            else
            {
                // Only the text box is updated here. The path reaches LanvozaWebSet.config only
                // when the settings are saved with xiugai.
                Text1.Text = err;
                getlogohtml(err);
            }
        }
        /// <summary>
        /// 获得LOGO图片地址或者是FLash图片
        /// </summary>
        private void getlogohtml(string err)
        {
            // Chooses the preview markup from the last three characters of the path, lower-cased.
            // Example: upimages/logoimages/a.PNG becomes ../upimages/logoimages/a.PNG, its ending
            // "png" selects the image case, and the image links to shopwebadd. Any other ending
            // leaves html empty, which clears the preview.
            string filelujing = "../" + err;
            string html = "";
            switch (filelujing.Substring(filelujing.Length - 3, 3).ToLower().ToString())
            {
                
                case "swf":
                    // swf files get an object element with a nested embed element. Both point at
                    // the same path and are sized to fill their container.
                    html = "<OBJECT codeBase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,2,0'  classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000' width='100%' height='100%'>";
                    html=html+"<PARAM NAME='_cx' VALUE='10425'>";
                    html=html+"<PARAM NAME='_cy' VALUE='1852'>";
                    html=html+"<PARAM NAME='FlashVars' VALUE='10425'>";
                    html=html+"<PARAM NAME='Movie' VALUE='"+filelujing+"'>";
                    html=html+"<PARAM NAME='Src' VALUE='"+filelujing+"'>";
                    html=html+"<PARAM NAME='WMode' VALUE='Window'>";
                    html=html+"<PARAM NAME='Play' VALUE='-1'>";
                    html=html+"<PARAM NAME='Loop' VALUE='-1'>";
                    html=html+"<PARAM NAME='Quality' VALUE='High'>";
                    html=html+"<PARAM NAME='SAlign' VALUE=''>";
                    html=html+"<PARAM NAME='Menu' VALUE='-1'>";
                    html=html+"<PARAM NAME='Base' VALUE=''>";
                    html=html+"<PARAM NAME='AllowScriptAccess' VALUE='always'>";
                    html=html+"<PARAM NAME='Scale' VALUE='ExactFit'>";
                    html=html+"<PARAM NAME='DeviceFont' VALUE='0'>";
                    html=html+"<PARAM NAME='EmbedMovie' VALUE='0'>";
                    html=html+"<PARAM NAME='BGColor' VALUE=''>";
                    html=html+"<PARAM NAME='SWRemote' VALUE=''>";
                    html=html+"<embed src='"+filelujing+"' quality='high' width=100% height=100% pluginspage='http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash' type='application/x-shockwave-flash' scale='exactfit' bgcolor=''>";
                    html=html+"</embed>";
                    html=html+"</OBJECT>";
                    break;
                case "gif":
                case "jpg":
                case "png":
                    // Images are wrapped in a link to the stored shop address, which opens in a
                    // new window.
                    html="<A href='"+ mywebconfig.lanvoza_getLanvozaWebConfig("shopwebadd")+"' target=_blank><IMG  src='"+filelujing+"' border=0></A>";
                    break;
            }
            logo.Text = html;
        }

        #region 修改网站参数
        //修改网店参数
        private void xiugai_Click(object sender, System.EventArgs e)
        {
            // Writes every general setting in one pass, whether or not it changed. Each configset
            // call names the key, the value and LanvozaWebSet.config. Check boxes are stored as
            // "1" or "0", the same values Page_Load tests for.
            lanvoza.NET.tables.ctables ctables1 = new lanvoza.NET.tables.ctables();
            ctables1.configset("logo", imagelogo.Text, "LanvozaWebSet.config");
            ctables1.configset("shopname", shopname.Text, "LanvozaWebSet.config");
            ctables1.configset("shopwebadd", shopwebadd.Text, "LanvozaWebSet.config");
            ctables1.configset("shopcompanyname", shopcompanyname.Text, "LanvozaWebSet.config");
            ctables1.configset("shopcompanyadd", shopcompanyadd.Text, "LanvozaWebSet.config");
            ctables1.configset("tel", tel.Text, "LanvozaWebSet.config");
            ctables1.configset("email", email.Text, "LanvozaWebSet.config");
            ctables1.configset("qq", qq.Text, "LanvozaWebSet.config");

							// The shipper and site fields are trimmed before saving. The contact
							// fields above are stored exactly as typed.
							ctables1.configset("fahuo_name",fahuo_name.Text.Trim(),"LanvozaWebSet.config");
							ctables1.configset("fahuo_address",fahuo_address.Text.Trim(),"LanvozaWebSet.config");
							ctables1.configset("fahuo_post",fahuo_post.Text.Trim(),"LanvozaWebSet.config");
				ctables1.configset("fahuo_danwei",fahuo_danwei.Text.Trim(),"LanvozaWebSet.config");
				ctables1.configset("fahuo_tel",fahuo_tel.Text.Trim(),"LanvozaWebSet.config");
				ctables1.configset("site_description",site_description.Text.Trim(),"LanvozaWebSet.config");
				ctables1.configset("site_keywords",site_keyword.Text.Trim(),"LanvozaWebSet.config");
				
							if(noreg.Checked)
								ctables1.configset("noreg","1","LanvozaWebSet.config");
							else
								ctables1.configset("noreg","0","LanvozaWebSet.config");
				
				
				
                // SelectedItem.Value yields "0", "1" or "2", the values the load-time switch
                // matches.
                ctables1.configset("viewstocknum", viewstocknum.SelectedItem.Value, "LanvozaWebSet.config");
								if(commentonverify.Checked)
									ctables1.configset("commentonverify", "1", "LanvozaWebSet.config");
								else
									ctables1.configset("commentonverify", "0", "LanvozaWebSet.config");
								// Saved as trimmed text. Page_Load shows it unchanged, with 100
								// used only when the key is missing.
								ctables1.configset("commentonmaxlenght",commentonmaxlenght.Text.Trim(),"LanvozaWebSet.config");	
								if(commenton_isreguser.Checked)
									ctables1.configset("commenton_isreguser","1","LanvozaWebSet.config");
								else
									ctables1.configset("commenton_isreguser","0","LanvozaWebSet.config");	
				
				
				
                            
            ctables1.configset("moneyfu", moneyfu.Text, "LanvozaWebSet.config");

            ctables1.configset("gwcmaxgoods", gwcmaxgoods.Text, "LanvozaWebSet.config");
            ctables1.configset("gwcmaxgoodsnum", gwcmaxgoodsnum.Text, "LanvozaWebSet.config");
            ctables1.configset("usermoreconsigneenum", usermoreconsigneenum.Text, "LanvozaWebSet.config");
            ctables1.configset("ordertempnum", ordertempnum.Text, "LanvozaWebSet.config");
            ctables1.configset("userquestionnum", userquestionnum.Text, "LanvozaWebSet.config");
            ctables1.configset("goodsmoney2name", goodsmoney2name.Text, "LanvozaWebSet.config");
            ctables1.configset("smtpserver", smtpserver.Text, "LanvozaWebSet.config");
            // The save stores SelectedValue while the load maps stored text back to an index. The
            // markup item values must therefore be "0", "1" and a third value for the setting to
            // survive a round trip.
            ctables1.configset("issendmail", issendmail.SelectedValue, "LanvozaWebSet.config");
            ctables1.configset("mailname", mailname.Text, "LanvozaWebSet.config");
            ctables1.configset("mailpass", mailpass.Text, "LanvozaWebSet.config");
            if (mailenque.Checked)
                ctables1.configset("mailenque", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("mailenque", "0", "LanvozaWebSet.config");
            if (engwc.Checked)
                ctables1.configset("engwc", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("engwc", "0", "LanvozaWebSet.config");


            if (enorder.Checked)
                ctables1.configset("enorder", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("enorder", "0", "LanvozaWebSet.config");
            if (enadvance.Checked)
                ctables1.configset("enadvance", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("enadvance", "0", "LanvozaWebSet.config");
            if (issoftkeyboard.Checked)
                ctables1.configset("issoftkeyboard", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("issoftkeyboard", "0", "LanvozaWebSet.config");
            if (issenddate.Checked)
                ctables1.configset("issenddate", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("issenddate", "0", "LanvozaWebSet.config");
            if (message_new_order.Checked)
                ctables1.configset("message_new_order", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("message_new_order", "0", "LanvozaWebSet.config");
            if (message_new_isfukuan.Checked)
                ctables1.configset("message_new_isfukuan", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("message_new_isfukuan", "0", "LanvozaWebSet.config");
            if (message_new_question.Checked)
                ctables1.configset("message_new_question", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("message_new_question", "0", "LanvozaWebSet.config");

            // The culture is not written through configset. It is assigned to the lanvoza_culture
            // property of a hishopwebconfig opened over the parent web.config.
            hishopwebconfig myweb = new hishopwebconfig(Server.MapPath("../web.config"));
            string web = myweb.lanvoza_culture;
            // The list value is a culture name such as zh-CN or en-US, so the stored setting is a
            // culture, not a currency code.
            myweb.lanvoza_culture = themoney.SelectedValue;



            ctables1.configset("regtype", regtype.SelectedValue, "LanvozaWebSet.config");
            // The global agent defaults are also saved here, but only in global mode, so prices
            // loaded for a product type are not stored as defaults.
            if (selectagentmoney.SelectedValue == "0")
            {
                ctables1.configset("defaultgoodsmoney", defaultgoodsmoney.Text.Trim(), "LanvozaWebSet.config");
                ctables1.configset("defaultgoodsmoney2", defaultgoodsmoney2.Text.Trim(), "LanvozaWebSet.config");
            }
            // Width and height are saved here without rebuilding thumbnails. rebig2small_Click
            // does both.
            ctables1.configset("defaultwidth", defaultwidth.Text.Trim(), "LanvozaWebSet.config");
            ctables1.configset("defaulthigh", defaulthigh.Text.Trim(), "LanvozaWebSet.config");
            if (toothersystem_stat.Checked)
                ctables1.configset("toothersystem_stat", "1", "LanvozaWebSet.config");
            else
                ctables1.configset("toothersystem_stat", "0", "LanvozaWebSet.config");
            ctables1.configset("toothersystem_getway", toothersystem_getway.Text.Trim(), "LanvozaWebSet.config");
            ctables1.configset("toothersystem_password", toothersystem_password.Text.Trim(), "LanvozaWebSet.config");

            // The confirmation script is registered to run when the returned page loads in the
            // browser.
            Page.RegisterStartupScript("script1", check.hishopcheck.lanvoza_JS_ISok("修改成功!"));
        }
        //取消修改
        private void cancel_Click(object sender, System.EventArgs e)
        {
            // The redirect turns the next request into a GET, so Page_Load refills every control
            // from the stored values and unsaved edits are dropped.
            Response.Redirect("set_webset.aspx");
        }
        #endregion



        /// <summary>
        /// Loads the subject and body of the chosen template. Values "0", "1" and "2" are mail
        /// templates and show a subject box and a list of bracketed placeholders. Value "3" has a
        /// body only, so the subject and help text are hidden. Each stored body goes through
        /// hishopconvert_XML2Html before it reaches the editor.
        /// </summary>
        private void selecttexttype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CreatHtmlnow1.Visible = true;
            textbiaoti.Visible = true;
            // Hides the success message left by an earlier save of another template.
            texterr.Visible = false;
            textreadme.Visible = true;
            switch (selecttexttype.SelectedValue)
            {
                case "0":
                    textreadme.Text = "以下字符将会在发邮件中替换为实际的值(要带中括号[])<br>[hishopusername] 表示 用户的用户名<br>[hishoppassword] 表示 用户的密码<br>[hishopquestion] 表示 用户的问题<br>[hishopanswer] 表示 用户的答案";
                    textbiaoti.Text = mywebconfig.lanvoza_getLanvozaWebConfig("reguserok_biaoti");
                    CreatHtmlnow1.settext = check.hishopcheck.hishopconvert_XML2Html(mywebconfig.lanvoza_getLanvozaWebConfig("reguserok_text"));
                    break;
                case "1":
                    textreadme.Text = "以下字符将会在发邮件中替换为实际的值(要带中括号[])<br>[hishopusername] 表示 用户的用户名<br>[hishoppassword] 表示 用户的密码";
                    textbiaoti.Text = mywebconfig.lanvoza_getLanvozaWebConfig("fandpass_biaoti");
                    CreatHtmlnow1.settext = check.hishopcheck.hishopconvert_XML2Html(mywebconfig.lanvoza_getLanvozaWebConfig("fandpass_text"));
                    break;
                case "2":
                    textreadme.Text = "以下字符将会在发邮件中替换为实际的值(要带中括号[])<br>[hishopusername] 表示 用户的用户名<br>[hishoporderid] 表示 用户的订单号<br>[hishopcountmoney]   表示 订单的总金额";
                    textbiaoti.Text = mywebconfig.lanvoza_getLanvozaWebConfig("ordermail_biaoti");
                    CreatHtmlnow1.settext = check.hishopcheck.hishopconvert_XML2Html(mywebconfig.lanvoza_getLanvozaWebConfig("ordermail_text"));
                    break;
                case "3":
                    textbiaoti.Visible = false;
                    textreadme.Visible = false;
                    CreatHtmlnow1.settext = check.hishopcheck.hishopconvert_XML2Html(mywebconfig.lanvoza_getLanvozaWebConfig("ordertext"));
                    break;
            }
        }

        private void textbutton_Click(object sender, System.EventArgs e)
        {
            // Saves the template chosen in selecttexttype. The subject and body are each converted
            // with hishopconver_Html2XML before configset writes them, and the load side converts
            // bodies back with hishopconvert_XML2Html. If no case matches, no key is written.
            texterr.Visible = true;
            tables.ctables ctables1 = new ctables();
            switch (selecttexttype.SelectedValue)
            {

                case "0":
                    // Template "0" pairs the keys reguserok_biaoti and reguserok_text. The other
                    // cases use fandpass, ordermail and ordertext in the same way as
                    // selecttexttype_SelectedIndexChanged.
                    ctables1.configset("reguserok_biaoti", check.hishopcheck.hishopconver_Html2XML(textbiaoti.Text), "LanvozaWebSet.config");
                    ctables1.configset("reguserok_text", check.hishopcheck.hishopconver_Html2XML(CreatHtmlnow1.settext), "LanvozaWebSet.config");
                    break;
                case "1":
                    ctables1.configset("fandpass_biaoti", check.hishopcheck.hishopconver_Html2XML(textbiaoti.Text), "LanvozaWebSet.config");
                    ctables1.configset("fandpass_text", check.hishopcheck.hishopconver_Html2XML(CreatHtmlnow1.settext), "LanvozaWebSet.config");
                    break;
                case "2":
                    ctables1.configset("ordermail_biaoti", check.hishopcheck.hishopconver_Html2XML(textbiaoti.Text), "LanvozaWebSet.config");
                    ctables1.configset("ordermail_text", check.hishopcheck.hishopconver_Html2XML(CreatHtmlnow1.settext), "LanvozaWebSet.config");
                    break;
                case "3":
                    ctables1.configset("ordertext", check.hishopcheck.hishopconver_Html2XML(CreatHtmlnow1.settext), "LanvozaWebSet.config");
                    break;
            }
            texterr.Text = "修改成功!";
        }
        /// <summary>
        /// 选择发送邮件的方式
        /// </summary>
        private void issendmail_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 hides the server box, its label and RequiredFieldValidator7. A hidden
            // validator does not validate, so the server box is required only while it is shown.
            if (issendmail.SelectedIndex == 0)
            {
                smtptext.Visible = false;
                smtpserver.Visible = false;
                RequiredFieldValidator7.Visible = false;
                jmail.Visible = false;
            }
            else
            {
                smtptext.Visible = true;
                smtpserver.Visible = true;
                RequiredFieldValidator7.Visible = true;
                // Value "1" uses the server box alone. Any other non-zero choice also shows the
                // jmail panel with the account name, password and mailenque.
                if (issendmail.SelectedValue == "1")
                {
                    jmail.Visible = false;
                }
                else
                {
                    jmail.Visible = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds every thumbnail at the width and height typed, then saves both values.
        /// Int32.Parse throws on text that is not a whole number. Unlike xiugai_Click, configset is
        /// called here with no file name.
        /// </summary>
        private void rebig2small_Click(object sender, System.EventArgs e)
        {
            lanvoza.NET.tables.ctables ctables1 = new lanvoza.NET.tables.ctables();
            ctables1.lanvoza_smallimage2smallimageALL(Int32.Parse(defaultwidth.Text.Trim()), Int32.Parse(defaulthigh.Text.Trim()));
            ctables1.configset("defaultwidth", defaultwidth.Text.Trim());
            ctables1.configset("defaulthigh", defaulthigh.Text.Trim());
            // Response.End stops the page after the script is written. The normal page output is
            // not sent, and the script sends the browser back to set_webset.aspx.
            Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri("重新生成所有小图成功!", "set_webset.aspx"));
            Response.End();
        }

        /// <summary>
        /// A disabled validator does not validate, so the gateway and password are required only
        /// while toothersystem_stat is checked.
        /// </summary>
        private void toothersystem_stat_CheckedChanged(object sender, System.EventArgs e)
        {
            if (toothersystem_stat.Checked)
            {
                toothersystem_getway.Enabled = true;
                toothersystem_password.Enabled = true;
                RequiredFieldValidator14.Enabled = true;
                RequiredFieldValidator15.Enabled = true;

            }
            else
            {
                toothersystem_getway.Enabled = false;
                toothersystem_password.Enabled = false;
                RequiredFieldValidator14.Enabled = false;
                RequiredFieldValidator15.Enabled = false;
            }
        }

        /// <summary>
        /// Switches between global agent prices (value "0", read from LanvozaWebSet.config) and
        /// per-type prices (any other value, read from lanvoza_type). Boxes whose key is missing
        /// keep their current text.
        /// </summary>
        private void selectagentmoney_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clears the message from an earlier save or recalculation whenever the mode changes.
            err3.Text = "";
            if (selectagentmoney.SelectedValue == "0")
            {
                // Global mode hides the type list. Each box takes its stored key only when the
                // read is not null.
                selectagenttypeid.Visible = false;
                if (mywebconfig.lanvoza_getLanvozaWebConfig("defaultgoodsmoney") != null)
                    defaultgoodsmoney.Text = mywebconfig.lanvoza_getLanvozaWebConfig("defaultgoodsmoney");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("defaultgoodsmoney2") != null)
                    defaultgoodsmoney2.Text = mywebconfig.lanvoza_getLanvozaWebConfig("defaultgoodsmoney2");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("agentthreemoney") != null)
                    agentthreemoney.Text = mywebconfig.lanvoza_getLanvozaWebConfig("agentthreemoney");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("agenttwomoney") != null)
                    agenttwomoney.Text = mywebconfig.lanvoza_getLanvozaWebConfig("agenttwomoney");
                if (mywebconfig.lanvoza_getLanvozaWebConfig("agentonemoney") != null)
                    agentonemoney.Text = mywebconfig.lanvoza_getLanvozaWebConfig("agentonemoney");
            }
            else
            {
                // Per-type mode rebinds the type list from lanvoza_type each time. DataBind raises
                // no change event, so the type handler is called directly to load the prices of
                // the type the list now selects, which is its first row.
                selectagenttypeid.Visible = true;
                selectagenttypeid.DataTextField = "goodstype";
                selectagenttypeid.DataValueField = "id";
                selectagenttypeid.DataSource = myshop.fanctiondataset("select goodstype,id from lanvoza_type");

                selectagenttypeid.DataBind();
                selectagenttypeid_SelectedIndexChanged(selectagenttypeid, EventArgs.Empty);

            }
        }
        /// <summary>
        /// Both action buttons start disabled and are enabled only after the prices of a type have
        /// loaded into the boxes.
        /// </summary>
        private void selectagenttypeid_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            err3.Text = "";
            upagentmoney.Enabled = false;
            reallagentmoney.Enabled = false;
            long typeId;
            // The count check covers an empty lanvoza_type table, where nothing is selected and no
            // query is run.
            if (selectagenttypeid.Items.Count > 0 && TryGetSelectedTypeId(out typeId))
            {
                // The id is written as digits in the invariant culture. The five columns come back
                // in query order and are copied by position: items 0 and 1 go to the two default
                // prices, and items 2 to 4 go to agent levels one to three.
                string[] price = myshop.fantionGetvalues("select defaultgoodsmoney,defaultgoodsmoney2,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_type where id=" + typeId.ToString(CultureInfo.InvariantCulture));
                // A first element of "err" leaves the boxes as they were and both buttons
                // disabled.
                if (price[0] != "err")
                {
                    defaultgoodsmoney.Text = price[0];
                    defaultgoodsmoney2.Text = price[1];
                    agentonemoney.Text = price[2];
                    agenttwomoney.Text = price[3];
                    agentthreemoney.Text = price[4];
                    upagentmoney.Enabled = true;
                    reallagentmoney.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Saves the five price fields. Mode "0" writes them to LanvozaWebSet.config as global
        /// values. Mode "1" writes them to the selected row of lanvoza_type. agentmoneytype records
        /// which of the two is in force ("0" global, "1" per type).
        /// </summary>
        private void upagentmoney_Click(object sender, System.EventArgs e)
        {
            // Global mode writes all five price keys plus agentmoneytype "0". Per-type mode
            // updates one row and sets agentmoneytype to "1".
            if (selectagentmoney.SelectedValue == "0")
            {
                mytable.configset("defaultgoodsmoney", defaultgoodsmoney.Text.Trim(), "LanvozaWebSet.config");
                mytable.configset("defaultgoodsmoney2", defaultgoodsmoney2.Text.Trim(), "LanvozaWebSet.config");
                mytable.configset("agentonemoney", agentonemoney.Text.Trim(), "LanvozaWebSet.config");
                mytable.configset("agenttwomoney", agenttwomoney.Text.Trim(), "LanvozaWebSet.config");
                mytable.configset("agentthreemoney", agentthreemoney.Text.Trim(), "LanvozaWebSet.config");
                mytable.configset("agentmoneytype", "0", "LanvozaWebSet.config");
            }
            else
            {
                long typeId;
                // Nothing is written when the selected value is not a number, for example when the
                // type list is empty.
                if (!TryGetSelectedTypeId(out typeId))
                    return;
                // Values are trimmed and each single quote is doubled so it stays inside its
                // quoted literal. For example, the text 5' becomes '5''' in the statement. The id
                // is the parsed number.
                string sqlstring = "update lanvoza_type  set agentonemoney='" + agentonemoney.Text.Trim().Replace("'", "''") + "',agenttwomoney='" + agenttwomoney.Text.Trim().Replace("'", "''") + "',agentthreemoney='" + agentthreemoney.Text.Trim().Replace("'", "''") + "',defaultgoodsmoney='" + defaultgoodsmoney.Text.Trim().Replace("'", "''") + "',defaultgoodsmoney2='" + defaultgoodsmoney2.Text.Trim().Replace("'", "''") + "' where id=" + typeId.ToString(CultureInfo.InvariantCulture);
                myshop.fanctiondatabase(sqlstring);
                mytable.configset("agentmoneytype", "1", "LanvozaWebSet.config");
            }
            err3.Text = "修改成功";
        }

        /// <summary>
        /// Rewrites agentonemoney, agenttwomoney and agentthreemoney in lanvoza_goods from
        /// goodsmoney2 and the three agent boxes. With mode "1" only goods of the selected type
        /// change. With any other mode the statement has no where clause and covers every row.
        /// </summary>
        private void reallagentmoney_Click(object sender, System.EventArgs e)
        {
            string goodsstring = "";
            if (selectagentmoney.SelectedValue == "1")
            {
                long typeId;
                if (!TryGetSelectedTypeId(out typeId))
                    return;
                // Example: type id 7 gives " where goodstypeid=7", appended after the three
                // assignments.
                goodsstring = " where goodstypeid=" + typeId.ToString(CultureInfo.InvariantCulture);
            }
            string price1;
            try
            {
                // Each box can take two forms. Text that parses as a decimal is an amount added to
                // goodsmoney2, so 10 gives agentonemoney=goodsmoney2+10. Otherwise the percent
                // sign is removed and the rest is a percentage, so 90% gives goodsmoney2 * 90/100.
                // Parsing uses the current culture, but the number is written in the invariant
                // culture, so the SQL always holds a decimal point.
                price1 = " agentonemoney=goodsmoney2+" + decimal.Parse(agentonemoney.Text).ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
                decimal percent1;
                // Text that fits neither form ends the handler silently, before any SQL is built
                // or run.
                if (!decimal.TryParse(agentonemoney.Text.Replace("%", ""), out percent1))
                    return;
                price1 = " agentonemoney=goodsmoney2 * " + percent1.ToString(CultureInfo.InvariantCulture) + "/100";
            }
            string price2;
            try
            {
                // Level two follows the same two forms as level one.
                price2 = " agenttwomoney=goodsmoney2+" + decimal.Parse(agenttwomoney.Text).ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
                decimal percent2;
                if (!decimal.TryParse(agenttwomoney.Text.Replace("%", ""), out percent2))
                    return;
                price2 = " agenttwomoney=goodsmoney2 * " + percent2.ToString(CultureInfo.InvariantCulture) + "/100";
            }
            string price3;
            try
            {
                // Level three follows the same two forms as level one.
                price3 = " agentthreemoney=goodsmoney2+" + decimal.Parse(agentthreemoney.Text).ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
                decimal percent3;
                if (!decimal.TryParse(agentthreemoney.Text.Replace("%", ""), out percent3))
                    return;
                price3 = " agentthreemoney=goodsmoney2 * " + percent3.ToString(CultureInfo.InvariantCulture) + "/100";
            }

            // The statement is built only after all three boxes parse, so a bad third box leaves
            // every price unchanged. Example for type 7 with 10, 95% and 5: update lanvoza_goods
            // set  agentonemoney=goodsmoney2+10, agenttwomoney=goodsmoney2 * 95/100,
            // agentthreemoney=goodsmoney2+5 where goodstypeid=7.
            string sqlstring = "update lanvoza_goods set " + price1 + "," + price2 + "," + price3 + goodsstring;

            myshop.fanctiondatabase(sqlstring);
            err3.Text = "重新计算成功!";

        }

        /// <summary>
        /// Parses the type list's selected value as a whole number in the invariant culture. An
        /// empty list has an empty selected value, so parsing fails, the method returns false, and
        /// each caller stops.
        /// </summary>
        private bool TryGetSelectedTypeId(out long typeId)
        {
            // NumberStyles.Integer accepts surrounding white space and a leading sign but no
            // decimal point or thousands separator.
            return long.TryParse(selectagenttypeid.SelectedValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out typeId);
        }

    }
}
