/*
 * Lets an administrator pick a storefront page from RadioButtonList1 and choose, for that page,
 * which ad slots, product lists and sidebar blocks are shown. Each choice is stored in
 * LanvozaWebSet.config under a key made of the page's value followed by a control name. Page_Load
 * trims the option lists once. Button1_Click reads the stored keys into the controls and reveals
 * Panel2, and Button2_Click writes them back under the same prefix, so the two handlers must keep
 * the same key list. The value "other." skips the common left column and the product lists in both
 * handlers. A second part loads one of four stored template texts into CreatHtmlnow1 when settype
 * changes, and sethtml_Click saves the edited text back through the reverse conversions.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
    /// <summary>
    /// 功能：网站布局设置
    /// </summary>
    public class set_pageset : System.Web.UI.Page
    {
        /// <summary>
        /// Panel1 holds the page chooser and Panel2 holds the settings form. Page_Load hides Panel2
        /// on the first request, and Button1_Click hides Panel1 and shows Panel2, so the chooser
        /// comes first.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Panel Panel2;
        /// <summary>
        /// setpage shows the chosen page's display text after Button1_Click. setpage_text is a
        /// separate status label used only by the template editor.
        /// </summary>
        protected System.Web.UI.WebControls.Label setpage;
        protected System.Web.UI.WebControls.CheckBox topads1;
        protected System.Web.UI.WebControls.CheckBox topads2;
        /// <summary>
        /// Each goods*visible list pairs with a goods*num box and a goods*rownum box. All three are
        /// read and written under keys named after the control, for example the prefix followed by
        /// "goodstopnum".
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList goodstopvisible;
        protected System.Web.UI.WebControls.TextBox goodstopnum;
        protected System.Web.UI.WebControls.DropDownList goodsnewvisible;
        protected System.Web.UI.WebControls.TextBox goodsnewnum;
        protected System.Web.UI.WebControls.DropDownList goodshotvisible;
        protected System.Web.UI.WebControls.TextBox goodshotnum;
        protected System.Web.UI.WebControls.DropDownList goodsadiovisible;
        protected System.Web.UI.WebControls.TextBox goodsadionum;
        protected System.Web.UI.WebControls.DropDownList goodslistvisible;
        protected System.Web.UI.WebControls.TextBox goodslistnum;
        protected System.Web.UI.WebControls.CheckBox leftads1;
        protected System.Web.UI.WebControls.CheckBox leftads2;
        protected System.Web.UI.WebControls.CheckBox leftads3;
        protected System.Web.UI.WebControls.CheckBox leftads4;
        protected System.Web.UI.WebControls.CheckBox leftads5;
        /// <summary>
        /// Each right-column block except rightnowtype has a checkbox and a count box. The two are
        /// stored under separate keys, the count key being the checkbox name plus "num".
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox rightyouhui;
        protected System.Web.UI.WebControls.TextBox rightyouhuinum;
        protected System.Web.UI.WebControls.CheckBox righttop10;
        protected System.Web.UI.WebControls.TextBox righttop10num;
        protected System.Web.UI.WebControls.CheckBox righttextlinks;
        protected System.Web.UI.WebControls.TextBox righttextlinksnum;
        protected System.Web.UI.WebControls.CheckBox rightdiaocha;
        protected System.Web.UI.WebControls.TextBox rightdiaochanum;
        protected System.Web.UI.WebControls.CheckBox rightlinks;
        protected System.Web.UI.WebControls.TextBox rightlinksnum;
        protected System.Web.UI.WebControls.CheckBox rightads1;
        protected System.Web.UI.WebControls.CheckBox rightads2;
        protected System.Web.UI.WebControls.CheckBox rightads3;
        protected System.Web.UI.WebControls.CheckBox rightads4;
        protected System.Web.UI.WebControls.CheckBox rightads5;
        /// <summary>
        /// The required and regular-expression validators are declared for the markup. The handlers
        /// below never reference them directly.
        /// </summary>
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator7;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator8;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator9;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator10;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator13;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        protected System.Web.UI.WebControls.TextBox righthotnum;
        protected System.Web.UI.WebControls.CheckBox righthot;
        /// <summary>
        /// leftTable wraps the common left-column checkboxes leftads1 to leftads5. It is hidden for
        /// the "other." page, and the keys for those boxes are neither loaded nor saved for that
        /// page.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTable leftTable;
        protected System.Web.UI.WebControls.CheckBox leftclassads4;
        protected System.Web.UI.WebControls.CheckBox leftclassads3;
        protected System.Web.UI.WebControls.CheckBox leftclassads2;
        protected System.Web.UI.WebControls.CheckBox leftclassads1;
        protected System.Web.UI.WebControls.CheckBox leftclasstype;
        protected System.Web.UI.WebControls.CheckBox leftclassgwc;
        protected System.Web.UI.WebControls.CheckBox leftclasssousuo;
        /// <summary>
        /// rightads6 and rightads7 follow the same "1"/"0" key rule as rightads1 to rightads5,
        /// under keys ending in "rightads6" and "rightads7".
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox rightads6;
        protected System.Web.UI.WebControls.CheckBox rightads7;
        protected System.Web.UI.WebControls.CheckBox rightnowtype;
        protected RegularExpressionValidator RegularExpressionValidator11;
        protected RequiredFieldValidator RequiredFieldValidator11;
        /// <summary>
        /// The *rownum boxes are stored next to their *num boxes. Button1_Click copies their stored
        /// text straight in, and Button2_Click saves the text back, trimmed except for
        /// goodsnewrownum.
        /// </summary>
        protected TextBox goodstoprownum;
        protected RegularExpressionValidator RegularExpressionValidator12;
        protected RequiredFieldValidator RequiredFieldValidator12;
        protected TextBox goodsnewrownum;
        protected RegularExpressionValidator RegularExpressionValidator14;
        protected RequiredFieldValidator RequiredFieldValidator14;
        protected TextBox goodshotrownum;
        protected RegularExpressionValidator RegularExpressionValidator15;
        protected RequiredFieldValidator RequiredFieldValidator15;
        protected TextBox goodsadiorownum;
        protected RegularExpressionValidator RegularExpressionValidator16;
        protected RequiredFieldValidator RequiredFieldValidator16;
        protected TextBox goodslistrownum;
        /// <summary>
        /// leftclasssousuo_2 has its own key, "leftclasssousuo_2", which is separate from the key
        /// for leftclasssousuo.
        /// </summary>
        protected CheckBox leftclasssousuo_2;
        /// <summary>
        /// settype chooses which stored template the editor works on. Its values "top_1", "top_2",
        /// "top_3" and "di_1" map to the config keys "setpage_top1", "setpage_top2", "setpage_top3"
        /// and "setpage_di1".
        /// </summary>
        protected RadioButtonList settype;
        /// <summary>
        /// sethtml saves the editor text for the current settype value, and Button2 saves the page
        /// layout form. The two handlers write disjoint sets of keys.
        /// </summary>
        protected Button sethtml;
        protected Button Button2;
        protected Label setpage_text;
        /// <summary>
        /// CreatHtmlnow1 is the template editor control. Its settext property carries the text both
        /// ways: settype_SelectedIndexChanged fills it and sethtml_Click reads it back.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Event wiring happens here, before base.OnInit, so the Load, Click and
        /// SelectedIndexChanged handlers are attached before the page reaches its load and
        /// postback-event stages. If InitializeComponent were dropped, none of the handlers below
        /// would ever run.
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.settype.SelectedIndexChanged += new System.EventHandler(this.settype_SelectedIndexChanged);
            this.sethtml.Click += new System.EventHandler(this.sethtml_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Page_Load only prepares the first request and does nothing on postbacks. That keeps the
        /// item removals from running again against lists that already lost those items, and lets
        /// the controls keep their posted state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                // Panel2 and the editor start hidden. Button1_Click and
                // settype_SelectedIndexChanged reveal them.
                Panel2.Visible = false;
                CreatHtmlnow1.Visible = false;
                setpage_text.Text = "";
                // The path is kept in session state, so it stays available to later requests from
                // the same session after this page has rendered.
                Session["upimagesurl"] = "upimages/PageSetImages/";
                // RemoveAt shifts every later item down by one. The list in the markup must have
                // at least four items, or this call throws ArgumentOutOfRangeException.
                RadioButtonList1.Items.RemoveAt(3);//移除功能导航
                // The removals go from index 10 down to 8 so that each call still finds its
                // original item. If index 8 were removed first, the old item 10 would move to
                // index 9, and RemoveAt(10) on an 11-item list would then throw. Each of these
                // five lists needs at least 11 items in the markup.
                goodsadiovisible.Items.RemoveAt(10);
                goodsadiovisible.Items.RemoveAt(9);
                goodsadiovisible.Items.RemoveAt(8);

                goodshotvisible.Items.RemoveAt(10);
                goodshotvisible.Items.RemoveAt(9);
                goodshotvisible.Items.RemoveAt(8);

                goodslistvisible.Items.RemoveAt(10);
                goodslistvisible.Items.RemoveAt(9);
                goodslistvisible.Items.RemoveAt(8);

                goodsnewvisible.Items.RemoveAt(10);
                goodsnewvisible.Items.RemoveAt(9);
                goodsnewvisible.Items.RemoveAt(8);

                // After this runs, the five goods lists all offer the same reduced options.
                // Button1_Click falls back to Items[0] when a stored value is no longer among
                // them.
                goodstopvisible.Items.RemoveAt(10);
                goodstopvisible.Items.RemoveAt(9);
                goodstopvisible.Items.RemoveAt(8);
            }
        }

        #region 选择要设置的页面
        /// <summary>
        /// Switches from the chooser to the form and loads every stored setting for the chosen
        /// page. Each key is the selected value followed by the control name; with a value of
        /// "other.", the first read is "other.topads1". A checkbox is ticked only when its key
        /// equals "1". Any other value leaves the box as the markup or posted state had it, so this
        /// handler never clears a box.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {


            Panel1.Visible = false;
            Panel2.Visible = true;
            // An item must be selected in RadioButtonList1. With no selection, SelectedItem is
            // null and this line throws a NullReferenceException before anything is loaded.
            setpage.Text = RadioButtonList1.SelectedItem.Text;
            // setpagename is used only as the key prefix. Button2_Click rebuilds the same prefix
            // from the same list, which is what ties the stored keys to one page.
            string setpagename=RadioButtonList1.SelectedItem.Value;

            #region 页面头部
            // Each check calls lanvoza_static_Gethishopwebconfig separately, so one load makes one
            // config read per key, plus a second read for each dropdown that matches.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "topads1") == "1")
            {
                topads1.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "topads2") == "1")
            {
                topads2.Checked = true;
            }
            #endregion

            #region 页面左边
            // For "other.", the common left-column keys are skipped and leftTable is hidden. The
            // product-category ads below are still loaded for every page, "other." included.
            if (setpagename != "other.")
            {
                #region 页面公共左边
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftads1") == "1")
                {
                    leftads1.Checked = true;
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftads2") == "1")
                {
                    leftads2.Checked = true;
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftads3") == "1")
                {
                    leftads3.Checked = true;
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftads4") == "1")
                {
                    leftads4.Checked = true;
                }
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftads5") == "1")
                {
                    leftads5.Checked = true;
                }
                #endregion
            }
            else
            {
                leftTable.Visible = false;//愿望，购物车隐藏左边公共
            }
            #region 左边商品分类
            // These four leftclassads boxes are read for every page, matching Button2_Click, which
            // also writes them for every page.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclassads1") == "1")
            {
                leftclassads1.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclassads2") == "1")
            {
                leftclassads2.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclassads3") == "1")
            {
                leftclassads3.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclassads4") == "1")
            {
                leftclassads4.Checked = true;
            }
            #endregion
            #endregion

            #region 右边
            // Right-column ad slots 1 to 7 use the same rule: only a stored "1" ticks the box.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads1") == "1")
            {
                rightads1.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads2") == "1")
            {
                rightads2.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads3") == "1")
            {
                rightads3.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads4") == "1")
            {
                rightads4.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads5") == "1")
            {
                rightads5.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads6") == "1")
            {
                rightads6.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightads7") == "1")
            {
                rightads7.Checked = true;
            }
            #endregion

            #region 商品列表
            // The product lists are loaded only for pages other than "other.". For that page, the
            // five lists and their number boxes keep their initial contents.
            if (setpagename != "other.")
            {
                // FindByValue runs twice with the same key, once to test and once to select. A
                // stored value that is missing, empty or one of the items Page_Load removed falls
                // back to the first item; for example, a stored value that matched only an item
                // from old index 9 makes the list show Items[0].
                if (goodstopvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodstopvisible")) != null)
                {
                    goodstopvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodstopvisible")).Selected = true;
                }
                else
                {
                    goodstopvisible.Items[0].Selected = true;
                }
                // The number boxes receive the stored string as it is, with no parsing, so any
                // text stored under the key appears in the box unchanged.
                goodstopnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodstopnum");
                goodstoprownum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodstoprownum");

                if (goodshotvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodshotvisible")) != null)
                {
                    goodshotvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodshotvisible")).Selected = true;
                }
                else
                {
                    goodshotvisible.Items[0].Selected = true;
                }
                goodshotnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodshotnum");
                goodshotrownum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodshotrownum");

                if (goodsnewvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsnewvisible")) != null)
                {
                    goodsnewvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsnewvisible")).Selected = true;
                }
                else
                {
                    goodsnewvisible.Items[0].Selected = true;
                }
                goodsnewnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsnewnum");
                goodsnewrownum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsnewrownum");

                if (goodslistvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodslistvisible")) != null)
                {
                    goodslistvisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodslistvisible")).Selected = true;
                }
                else
                {
                    goodslistvisible.Items[0].Selected = true;
                }
                goodslistnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodslistnum");
                goodslistrownum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodslistrownum");

                if (goodsadiovisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsadiovisible")) != null)
                {
                    goodsadiovisible.Items.FindByValue(hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsadiovisible")).Selected = true;
                }
                else
                {
                    goodsadiovisible.Items[0].Selected = true;
                }
                goodsadionum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsadionum");
                goodsadiorownum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "goodsadiorownum");
            }
            #endregion

            #region 左边商城区
            // The left shop-area boxes are loaded for every page, "other." included, and follow
            // the "1" means ticked rule.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclasssousuo") == "1")
            {
                leftclasssousuo.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclasssousuo_2") == "1")
            {
                leftclasssousuo_2.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclassgwc") == "1")
            {
                leftclassgwc.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "leftclasstype") == "1")
            {
                leftclasstype.Checked = true;
            }
            #endregion
            #region 右边
            // rightnowtype has only a checkbox. Every other block below also copies its count
            // text, whether or not its box ends up ticked.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightnowtype") == "1")
            {
                rightnowtype.Checked = true;
            }
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righthot") == "1")
            {
                righthot.Checked = true;
            }
            // The count is loaded independently of righthot, so a block that is switched off still
            // shows its last saved count.
            righthotnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righthotnum");
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightyouhui") == "1")
            {
                rightyouhui.Checked = true;
            }
            rightyouhuinum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightyouhuinum");
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righttop10") == "1")
            {
                righttop10.Checked = true;
            }
            righttop10num.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righttop10num");
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righttextlinks") == "1")
            {
                righttextlinks.Checked = true;
            }
            righttextlinksnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "righttextlinksnum");
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightdiaocha") == "1")
            {
                rightdiaocha.Checked = true;
            }
            rightdiaochanum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightdiaochanum");
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightlinks") == "1")
            {
                rightlinks.Checked = true;
            }
            rightlinksnum.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig(setpagename + "rightlinksnum");
            #endregion
        }
        #endregion

        #region 保存修改过的设置
        /// <summary>
        /// Writes every setting shown on the panel back to LanvozaWebSet.config under the same page
        /// prefix that Button1_Click used to read it. Checkboxes are always written as "1" or "0",
        /// so after one save each of those keys exists explicitly for that page. Each configset
        /// call is a separate write. A failure partway through leaves the earlier keys already
        /// changed.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {

            // Relies on RadioButtonList1 still holding the selection made before Button1_Click, so
            // reads and writes use the same prefix. If no item is selected, SelectedItem is null
            // and nothing is written.
            string setpagename = RadioButtonList1.SelectedItem.Value;
            // One ctables instance serves every write. Each configset call names the key, the
            // value and the file LanvozaWebSet.config.
            ctables ctb = new ctables();

            #region 页面头部
            // Each checkbox is stored as "1" or "0", and Button1_Click treats only "1" as ticked,
            // so the values round-trip.
            if (topads1.Checked == true)
            {
                ctb.configset(setpagename + "topads1", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "topads1", "0", "LanvozaWebSet.config");
            }
            if (topads2.Checked == true)
            {
                ctb.configset(setpagename + "topads2", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "topads2", "0", "LanvozaWebSet.config");
            }
            #endregion

            #region 页面左边
            // For "other.", the leftads1 to leftads5 keys are not written, so any values already
            // stored under that prefix stay untouched.
            if (setpagename != "other.")
            {
                #region 页面公共左边
                if (leftads1.Checked == true)
                {
                    ctb.configset(setpagename + "leftads1", "1", "LanvozaWebSet.config");
                }
                else
                {
                    ctb.configset(setpagename + "leftads1", "0", "LanvozaWebSet.config");
                }
                if (leftads2.Checked == true)
                {
                    ctb.configset(setpagename + "leftads2", "1", "LanvozaWebSet.config");
                }
                else
                {
                    ctb.configset(setpagename + "leftads2", "0", "LanvozaWebSet.config");
                }
                if (leftads3.Checked == true)
                {
                    ctb.configset(setpagename + "leftads3", "1", "LanvozaWebSet.config");
                }
                else
                {
                    ctb.configset(setpagename + "leftads3", "0", "LanvozaWebSet.config");
                }
                if (leftads4.Checked == true)
                {
                    ctb.configset(setpagename + "leftads4", "1", "LanvozaWebSet.config");
                }
                else
                {
                    ctb.configset(setpagename + "leftads4", "0", "LanvozaWebSet.config");
                }
                if (leftads5.Checked == true)
                {
                    ctb.configset(setpagename + "leftads5", "1", "LanvozaWebSet.config");
                }
                else
                {
                    ctb.configset(setpagename + "leftads5", "0", "LanvozaWebSet.config");
                }
                #endregion
            }

            // The leftclassads keys are written for every page, matching what Button1_Click reads
            // for every page.
            if (leftclassads1.Checked == true)
            {
                ctb.configset(setpagename + "leftclassads1", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclassads1", "0", "LanvozaWebSet.config");
            }
            if (leftclassads2.Checked == true)
            {
                ctb.configset(setpagename + "leftclassads2", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclassads2", "0", "LanvozaWebSet.config");
            }
            if (leftclassads3.Checked == true)
            {
                ctb.configset(setpagename + "leftclassads3", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclassads3", "0", "LanvozaWebSet.config");
            }
            if (leftclassads4.Checked == true)
            {
                ctb.configset(setpagename + "leftclassads4", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclassads4", "0", "LanvozaWebSet.config");
            }
            #endregion

            #region 右边
            // The rightads1 to rightads7 keys are written for every page and read back by the
            // "right" region of Button1_Click.
            if (rightads1.Checked == true)
            {
                ctb.configset(setpagename + "rightads1", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads1", "0", "LanvozaWebSet.config");
            }
            if (rightads2.Checked == true)
            {
                ctb.configset(setpagename + "rightads2", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads2", "0", "LanvozaWebSet.config");
            }
            if (rightads3.Checked == true)
            {
                ctb.configset(setpagename + "rightads3", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads3", "0", "LanvozaWebSet.config");
            }
            if (rightads4.Checked == true)
            {
                ctb.configset(setpagename + "rightads4", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads4", "0", "LanvozaWebSet.config");
            }
            if (rightads5.Checked == true)
            {
                ctb.configset(setpagename + "rightads5", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads5", "0", "LanvozaWebSet.config");
            }
            if (rightads6.Checked == true)
            {
                ctb.configset(setpagename + "rightads6", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads6", "0", "LanvozaWebSet.config");
            }
            if (rightads7.Checked == true)
            {
                ctb.configset(setpagename + "rightads7", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightads7", "0", "LanvozaWebSet.config");
            }
            #endregion

            #region 商品列表
            // Each dropdown stores SelectedItem.Value, which Button1_Click later matches with
            // FindByValue. The number boxes are trimmed first, so " 8 " is stored as "8".
            if (setpagename != "other.")
            {
                ctb.configset(setpagename + "goodstopvisible", goodstopvisible.SelectedItem.Value, "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodstopnum", goodstopnum.Text.Trim(), "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodstoprownum", goodstoprownum.Text.Trim(), "LanvozaWebSet.config");

                ctb.configset(setpagename + "goodshotvisible", goodshotvisible.SelectedItem.Value, "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodshotrownum", goodshotrownum.Text.Trim(), "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodshotnum", goodshotnum.Text.Trim(), "LanvozaWebSet.config");

                ctb.configset(setpagename + "goodsnewvisible", goodsnewvisible.SelectedItem.Value, "LanvozaWebSet.config");
                // This value and rightlinksnum are stored without Trim, so any surrounding spaces
                // typed into those two boxes are kept in the config.
                ctb.configset(setpagename + "goodsnewrownum", goodsnewrownum.Text, "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodsnewnum", goodsnewnum.Text.Trim(), "LanvozaWebSet.config");

                ctb.configset(setpagename + "goodslistvisible", goodslistvisible.SelectedItem.Value, "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodslistrownum", goodslistrownum.Text.Trim(), "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodslistnum", goodslistnum.Text.Trim(), "LanvozaWebSet.config");

                ctb.configset(setpagename + "goodsadiovisible", goodsadiovisible.SelectedItem.Value, "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodsadiorownum", goodsadiorownum.Text.Trim(), "LanvozaWebSet.config");
                ctb.configset(setpagename + "goodsadionum", goodsadionum.Text.Trim(), "LanvozaWebSet.config");
            }
            #endregion

            #region 左边商城区
            // The left shop-area keys are written for every page, "other." included, as "1" or
            // "0".
            if (leftclasssousuo.Checked == true)
            {
                ctb.configset(setpagename + "leftclasssousuo", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclasssousuo", "0", "LanvozaWebSet.config");
            }
            if (leftclasssousuo_2.Checked == true)
            {
                ctb.configset(setpagename + "leftclasssousuo_2", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclasssousuo_2", "0", "LanvozaWebSet.config");
            }
            if (leftclassgwc.Checked == true)
            {
                ctb.configset(setpagename + "leftclassgwc", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclassgwc", "0", "LanvozaWebSet.config");
            }
            if (leftclasstype.Checked == true)
            {
                ctb.configset(setpagename + "leftclasstype", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "leftclasstype", "0", "LanvozaWebSet.config");
            }
            #endregion
            #region 右边
            if (rightnowtype.Checked == true)
            {
                ctb.configset(setpagename + "rightnowtype", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightnowtype", "0", "LanvozaWebSet.config");
            }
            if (righthot.Checked == true)
            {
                ctb.configset(setpagename + "righthot", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "righthot", "0", "LanvozaWebSet.config");
            }
            // Count boxes are saved even when their block is unticked, so a count survives when
            // the block is turned off and on again.
            ctb.configset(setpagename + "righthotnum", righthotnum.Text.Trim(), "LanvozaWebSet.config");
            if (rightyouhui.Checked == true)
            {
                ctb.configset(setpagename + "rightyouhui", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightyouhui", "0", "LanvozaWebSet.config");
            }
            ctb.configset(setpagename + "rightyouhuinum", rightyouhuinum.Text.Trim(), "LanvozaWebSet.config");
            if (righttop10.Checked == true)
            {
                ctb.configset(setpagename + "righttop10", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "righttop10", "0", "LanvozaWebSet.config");
            }
            ctb.configset(setpagename + "righttop10num", righttop10num.Text.Trim(), "LanvozaWebSet.config");
            if (righttextlinks.Checked == true)
            {
                ctb.configset(setpagename + "righttextlinks", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "righttextlinks", "0", "LanvozaWebSet.config");
            }
            ctb.configset(setpagename + "righttextlinksnum", righttextlinksnum.Text.Trim(), "LanvozaWebSet.config");
            if (rightdiaocha.Checked == true)
            {
                ctb.configset(setpagename + "rightdiaocha", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightdiaocha", "0", "LanvozaWebSet.config");
            }
            ctb.configset(setpagename + "rightdiaochanum", rightdiaochanum.Text.Trim(), "LanvozaWebSet.config");
            if (rightlinks.Checked == true)
            {
                ctb.configset(setpagename + "rightlinks", "1", "LanvozaWebSet.config");
            }
            else
            {
                ctb.configset(setpagename + "rightlinks", "0", "LanvozaWebSet.config");
            }
            ctb.configset(setpagename + "rightlinksnum", rightlinksnum.Text, "LanvozaWebSet.config");
            #endregion

            // Writes whatever lanvoza_JS_Isok_Gotouri returns for the success message and
            // "set_pageset.aspx". The message is built from the chosen page's display text.
            Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改" + RadioButtonList1.SelectedItem.Text + "设置成功!", "set_pageset.aspx"));
            // Response.End stops the response here, so the normal page output is not rendered
            // after the written text.
            Response.End();
        }
        #endregion

        #region   生成模板部分
        /// <summary>
        /// Shows the editor and fills it with the stored template for the chosen type. Each case
        /// reads its key twice, once to test for "" and once to keep the value. An unmatched value
        /// or an empty stored value leaves htmlstring as "".
        /// </summary>
        private void settype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CreatHtmlnow1.Visible = true;
            string htmlstring = "";
            switch (settype.SelectedValue)
            {
                case "top_1":
                    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top1") != "")
                    {
                        htmlstring = hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top1");
                    }
                    break;
                case "top_2":
                    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top2") != "")
                    {
                        htmlstring = hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top2");
                    }
                    break;
                case "top_3":
                    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top3") != "")
                    {
                        htmlstring = hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top3");
                    }
                    break;
                case "di_1":
                    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_di1") != "")
                    {
                        htmlstring = hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_di1");
                    }
                    break;

            }
            // The text passes through hishopconvert_XML2Html and then hishopconver_db2CreatHtml.
            // sethtml_Click applies hishopconver_CreatHtml2db and then hishopconver_Html2XML, the
            // reverse order, so a change to one chain needs the matching change in the other.
            CreatHtmlnow1.settext = hishopcheck.hishopconver_db2CreatHtml(hishopcheck.hishopconvert_XML2Html(htmlstring));
        }

        /// <summary>
        /// Saves the editor text under the key for the current settype value, using the same
        /// value-to-key mapping as settype_SelectedIndexChanged. A value outside the four cases
        /// writes nothing.
        /// </summary>
        private void sethtml_Click(object sender, System.EventArgs e)
        {
            ctables ctb = new ctables();
            switch (settype.SelectedValue)
            {
                case "top_1":
                    // The editor text is converted before it is stored, so the config holds the
                    // converted form, not the raw editor text.
                    ctb.configset("setpage_top1", hishopcheck.hishopconver_Html2XML(hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext)), "LanvozaWebSet.config");
                    break;
                case "top_2":
                    ctb.configset("setpage_top2", hishopcheck.hishopconver_Html2XML(hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext)), "LanvozaWebSet.config");
                    break;
                case "top_3":
                    ctb.configset("setpage_top3", hishopcheck.hishopconver_Html2XML(hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext)), "LanvozaWebSet.config");
                    break;
                case "di_1":
                    ctb.configset("setpage_di1", hishopcheck.hishopconver_Html2XML(hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext)), "LanvozaWebSet.config");
                    break;

            }
            // The status label is set after the switch, so it appears for any settype value,
            // including one that matched no case.
            setpage_text.Text = "修改成功!";
        }
        #endregion
    }
}
