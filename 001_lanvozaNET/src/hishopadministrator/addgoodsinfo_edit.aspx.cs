/*
 * Edits one existing lanvoza_zhuanti row, identified by the numeric id in the query string. On
 * first load the page fills the fanwei checkbox list from the visible lanvoza_type rows plus a
 * fixed "0" item. It then checks the items stored in lanvoza_zhuantixx and preselects rowtype and
 * RadioButtonList1 from the stored row. Postbacks from RadioButtonList1 or adiooleornew switch
 * which editor panel or class selector is shown for types 0–6, while sousuo_Click and
 * datagrid3_page share the goods query through ViewState["strsql"]. Button1_Click validates the
 * form, builds one UPDATE for the chosen type, and after an "ok" result rewrites the zhuantixx
 * rows and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using System.Data.SqlClient;

namespace lanvoza.NET.hishopadministrator
{
    public class addgoodsinfo_edit : System.Web.UI.Page
    {
        protected ValidationSummary ValidationSummary1;
        protected RadioButtonList rowtype;
        protected TextBox goodsnameinfo;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RadioButtonList RadioButtonList1;
        protected Panel Panel1;
        protected TextBox key;
        protected RequiredFieldValidator Requiredfieldvalidator3;
        protected DropDownList sousuogoodstype;
        protected DropDownList type;
        protected Panel Panel3;
        protected TextBox links;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Panel Panel4;
        protected Label Label2;
        protected CheckBoxList fanwei;
        protected Label Err;
        protected Button Button1;
        protected CreatHtmlnow CreatHtmlnow1;
        protected selectclass Selectclass1;
        protected selectclass2 Selectclass21;
        protected selectclass3 Selectclass31;
        /// <summary>
        /// Holds the row id taken from the query string on first load; every SQL statement in
        /// Button1_Click uses this label's text as the key, so it must be filled before any save.
        /// </summary>
        protected Label goodsinfoid;
        protected Panel Panel2;
        protected Label Label1;
        protected DataGrid DataGrid3;
        protected TextBox goodsname;
        protected Button sousuo;
        protected Panel Panel5;
        /// <summary>
        /// Index 0 keeps the stored fanwei and goodstypeid and only updates name and rowtype; index
        /// 1 rewrites them from the visible editor.
        /// </summary>
        protected RadioButtonList adiooleornew;
        /// <summary>
        /// Shows the currently stored fanwei value as a link while Panel5 is visible.
        /// </summary>
        protected HyperLink oldvalues;

        /// <summary>
        /// Every request, including postbacks, repeats the id check, so a postback without a
        /// numeric id is answered with the script and never reaches the event handlers.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["id"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
            {
                // Set on every request, not only the first, so the three class selectors get the
                // same value on postbacks as well.
                Selectclass1.setlisttype = Selectclass21.setlisttype = Selectclass31.setlisttype = 1;
                if (!this.Page.IsPostBack)
                {

                    string goodstype;
                    SqlDataReader re;
                    shopfanction fanc = new shopfanction();
                    // The column name is kept in a variable so the same string is both selected
                    // and used as the list's text field.
                    goodstype = "goodstype";
                    // The display areas are the visible rows of lanvoza_type, shown by name and
                    // valued by id.
                    re = fanc.fanctiondatareader("select " + goodstype + ",id from lanvoza_type where visible=1");
                    fanwei.DataTextField = goodstype;
                    fanwei.DataValueField = "id";
                    fanwei.DataSource = re;
                    fanwei.DataBind();
                    // Inserted after DataBind because binding replaces the list items; inserted
                    // before, the "0" item would be lost.
                    ListItem pinsetlistItem = new ListItem("首页", "0");
                    fanwei.Items.Insert(0, pinsetlistItem);

                    // The reader is closed before fanc runs the next queries.
                    re.Close();
                    // Copying the id into the label lets the save handler read it from view state
                    // instead of the query string.
                    goodsinfoid.Text = Request.QueryString["id"];
                    // Gives later uploads a per-row folder, e.g. id 15 gives
                    // "upimages/goodsinfoimages/15/".
                    Session["upimagesurl"] = "upimages/goodsinfoimages/" + goodsinfoid.Text + "/";
                    // Index order follows the select list: 0 name, 1 fanwei, 2 goodstypeid, 3
                    // zhuantitext, 4 type, 5 rowtype; index 2 is not read on this page.
                    string[] values = fanc.fantionGetvalues("select name,fanwei,goodstypeid,zhuantitext,type,rowtype from lanvoza_zhuanti where id=" + goodsinfoid.Text, 6);
                    re = fanc.fanctiondatareader("select fanwei from lanvoza_zhuantixx where zhuantiid=" + goodsinfoid.Text);
                    while (re.Read())
                    {
                        // Stored values with no matching checkbox, such as an id whose
                        // lanvoza_type row is no longer visible, are skipped rather than causing
                        // an error.
                        if (fanwei.Items.FindByValue(re[0].ToString()) != null)
                            fanwei.Items.FindByValue(re[0].ToString()).Selected = true;
                    }
                    re.Close();
                    // Preselected only when the stored value matches an item; otherwise nothing is
                    // selected and the save handler rejects the form until a choice is made.
                    if (rowtype.Items.FindByValue(values[5]) != null)
                        rowtype.Items.FindByValue(values[5]).Selected = true;

                    if (RadioButtonList1.Items.FindByValue(values[4]) != null)
                        RadioButtonList1.Items.FindByValue(values[4]).Selected = true;
                    goodsnameinfo.Text = values[0];
                    // Start with every editor hidden and Panel5 showing the current target, so a
                    // save without changing the type takes the index-0 branch of adiooleornew that
                    // keeps fanwei.
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Panel5.Visible = true;

                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    oldvalues.Text = values[1];
                    // Stored targets are page paths relative to the site root, e.g.
                    // "defaulttype.aspx?typeid=3", so one level up is added for this folder.
                    oldvalues.NavigateUrl = "../" + values[1];
                    oldvalues.Target = "_break";
                    // values[4] must convert to an int here; the stored type picks which preview
                    // or editor is shown.
                    switch (Convert.ToInt32(values[4]))
                    {
                        case 5:
                            // Type 5 stores a link typed by the user, so it is used as it stands
                            // without the "../" prefix.
                            oldvalues.NavigateUrl = values[1];
                            break;
                        case 6:
                            //专题类型为客户自己写文章
                            Panel5.Visible = false;
                            Panel2.Visible = false;
                            links.Enabled = false;
                            Panel1.Visible = false;
                            Panel3.Visible = false;
                            Panel4.Visible = false;
                            CreatHtmlnow1.Visible = true;
                            Selectclass1.Visible = false;
                            Selectclass21.Visible = false;
                            Selectclass31.Visible = false;
                            // Loads the stored text into the editor, so saving straight away
                            // writes the same text back through case 6 of Button1_Click.
                            CreatHtmlnow1.settext = values[3];
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Sent when the id is missing or not numeric; Response.End stops the page before
                // any control is bound.
                Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("请从正确的路径进行本页", "addgoodsinfo.aspx"));
                Response.End();
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the handlers, Page_Load included, are
        /// attached before the Load event fires.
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
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.adiooleornew.SelectedIndexChanged += new System.EventHandler(this.adiooleornew_SelectedIndexChanged);
            this.sousuo.Click += new System.EventHandler(this.sousuo_Click);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string sqlstr(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Picking a new type hides Panel5 and forces adiooleornew to index 1, so the next save
        /// rewrites the target from the newly shown editor instead of keeping the old one.
        /// </summary>
        private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Panel5.Visible = false;
            adiooleornew.SelectedIndex = 1;
            SqlDataReader re;
            shopfanction fanc = new shopfanction();
            // Each case shows exactly one editor: 0 the goods search panel, 1–3 Panel1 with one
            // class selector each, 4 the search panel, 5 the link box, 6 the text editor.
            switch (Convert.ToInt32(RadioButtonList1.SelectedItem.Value))
            {
                case 0:
                    Panel2.Visible = true;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 1:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = true;
                    break;
                case 2:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = true;
                    Selectclass31.Visible = false;
                    break;
                case 3:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = true;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 4:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = true;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    string goodstype = "goodstype";
                    // Rebound each time type 4 is chosen; the leading "所有商品" item gets that text
                    // as its value too, which Button1_Click compares against.
                    re = fanc.fanctiondatareader("select " + goodstype + ",id from lanvoza_type where visible=1");
                    sousuogoodstype.DataTextField = goodstype;
                    sousuogoodstype.DataValueField = "id";
                    sousuogoodstype.DataSource = re;
                    sousuogoodstype.DataBind();
                    sousuogoodstype.Items.Insert(0, "所有商品");
                    re.Close();
                    break;
                case 5:
                    Panel2.Visible = false;
                    links.Enabled = true;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = true;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 6:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = true;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Repeats the layout switch of RadioButtonList1_SelectedIndexChanged for the current type,
        /// but leaves adiooleornew's index as the user set it, so choosing index 0 still shows the
        /// editor even though a save will then ignore it.
        /// </summary>
        private void adiooleornew_SelectedIndexChanged(object sender, EventArgs e)
        {
            Panel5.Visible = false;
            SqlDataReader re;
            shopfanction fanc = new shopfanction();
            switch (Convert.ToInt32(RadioButtonList1.SelectedItem.Value))
            {
                case 0:
                    Panel2.Visible = true;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 1:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = true;
                    break;
                case 2:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = true;
                    Selectclass31.Visible = false;
                    break;
                case 3:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    Panel1.Visible = true;
                    Panel3.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = true;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 4:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = true;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    string goodstype = "goodstype";
                    re = fanc.fanctiondatareader("select " + goodstype + ",id from lanvoza_type where visible=1");
                    sousuogoodstype.DataTextField = goodstype;
                    sousuogoodstype.DataValueField = "id";
                    sousuogoodstype.DataSource = re;
                    sousuogoodstype.DataBind();
                    sousuogoodstype.Items.Insert(0, "所有商品");
                    re.Close();
                    break;
                case 5:
                    Panel2.Visible = false;
                    links.Enabled = true;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = true;
                    CreatHtmlnow1.Visible = false;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                case 6:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel1.Visible = false;
                    Panel3.Visible = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = true;
                    Selectclass1.Visible = false;
                    Selectclass21.Visible = false;
                    Selectclass31.Visible = false;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Default query listing all goods, newest goodstime first; as a field it is reset on every
        /// request, so paging reloads any search from ViewState.
        /// </summary>
        string strsql = "select goodsname,id,goodsid from lanvoza_goods order by goodstime desc";

        /// <summary>
        /// Binds DataGrid3 to whatever strsql holds; on an empty result only Label1 is shown, and
        /// the grid's visibility is left unchanged.
        /// </summary>
        private void databind()
        {
            shopfanction fanction = new shopfanction();
            DataSet ds = new DataSet();

            ds = fanction.fanctiondataset(strsql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                Label1.Visible = false;
                DataGrid3.Visible = true;
                DataGrid3.DataSource = ds;
                DataGrid3.DataBind();
            }
            else
            {
                Label1.Visible = true;
                Label1.Text = "没有找到您要查找的商品(当要搜索的商品名为空时，则显示所有的商品)";
            }
            ds.Dispose();
        }

        /// <summary>
        /// The page index is set before rebinding so DataBind renders the requested page; without a
        /// saved search the default all-goods query is used.
        /// </summary>
        public void datagrid3_page(Object sender, DataGridPageChangedEventArgs e)
        {
            this.DataGrid3.CurrentPageIndex = e.NewPageIndex;
            if (ViewState["strsql"] != null)
                strsql = (string)ViewState["strsql"];
            databind();
        }

        /// <summary>
        /// A blank keyword is refused; otherwise the LIKE query is kept in ViewState so later page
        /// changes repeat the same search.
        /// </summary>
        private void sousuo_Click(object sender, System.EventArgs e)
        {
            if (goodsname.Text.Trim() != "")
            {
                Label1.Visible = false;
                strsql = "select goodsname,id,goodsid from lanvoza_goods where goodsname like '%" + sqlstr(goodsname.Text) + "%' order by goodsid desc";
                ViewState["strsql"] = strsql;
                // Reset to page 0 so a page index from an earlier, longer result cannot exceed the
                // new result's page count.
                this.DataGrid3.CurrentPageIndex = 0;
                this.databind();
            }
            else
            {
                this.Label1.Visible = true;
                this.Label1.Text = "要搜索的商品名关键字不能为空!";
            }
        }

        /// <summary>
        /// Checks run in order: duplicate name, at least one checked area, numeric rowtype; the
        /// first failure shows its message in Err and returns before anything is written.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            shopfanction fanc = new shopfanction();


            string temp = "";
            SqlDataReader re;
            int p;
            // The name is trimmed and lower-cased only for this comparison and the current row is
            // excluded by id; a result of 1 is treated as a clash.
            p = fanc.fantionCompareEepeat("select id from lanvoza_zhuanti where name='" + sqlstr(goodsnameinfo.Text.Trim().ToLower()) + "' and id<>" + goodsinfoid.Text);
            if (p == 1)
            {

                Err.Visible = true;
                Err.Text = "对不起，此项专题己有同名的存在,请更换其它的专题名";
                return;
            }
            // SelectedValue is empty only when no checkbox is checked; the fixed "0" item counts
            // as a selection.
            if (fanwei.SelectedValue == "")
            {

                Err.Visible = true;
                Err.Text = "请至少选择一个此热点/专题商品的应用范围";
                return;
            }
            if (rowtype.SelectedItem == null || !hishopcheck.hishopcheck_isnum(rowtype.SelectedItem.Value))
            {

                Err.Visible = true;
                Err.Text = "请选择一个显示方式";
                return;
            }
            Label2.Visible = false;
            // Err is made visible before the switch so any message a case sets is shown; temp
            // stays empty in those cases and nothing is saved.
            Err.Visible = true;
            int i;
            int pp = Convert.ToInt32(RadioButtonList1.SelectedItem.Value);
            string selectgoodstype;
            // Escaped once here and reused in every UPDATE below; the stored name keeps its
            // original case and spacing.
            string name = sqlstr(goodsnameinfo.Text);
            switch (pp)
            {
                case 0:
                    i = 0;
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        temp = "update lanvoza_zhuanti set name='" + name + "',type=0,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    else
                    {
                        // The posted selectgoods values come from the search grid; without any, an
                        // error message is set and temp stays empty.
                        if (Request.Form.GetValues("selectgoods") == null)
                        {
                            Err.Text = "请选择一个商品";
                        }
                        else
                        {
                            Label1.Visible = false;
                            // Non-numeric values are skipped and each numeric one overwrites temp,
                            // so the last wins, e.g. {"12","x","30"} saves goods 30; if none is
                            // numeric temp stays empty.
                            for (i = 0; i < Request.Form.GetValues("selectgoods").Length; i++)
                            {
                                if (!hishopcheck.hishopcheck_isnum(Request.Form.GetValues("selectgoods")[i]))
                                    continue;
                                temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='viewgoods.aspx?goodsid=" + Request.Form.GetValues("selectgoods")[i] + "',goodstypeid=" + Request.Form.GetValues("selectgoods")[i] + ",type=0,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                            }
                        }
                    }
                    break;
                case 1:
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        temp = "update lanvoza_zhuanti set name='" + name + "',rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    else
                    {
                        // "-1" or a non-numeric value means no class was picked; the row is looked
                        // up only after both checks pass.
                        if (Selectclass31.SelectValue == "-1" || !hishopcheck.hishopcheck_isnum(Selectclass31.SelectValue))
                        {
                            Err.Text = "请选择一个次子分类";
                        }
                        else
                        {
                            re = fanc.fanctiondatareader("select * from lanvoza_type3 where id=" + Selectclass31.SelectValue);
                            // The link needs the parent ids from the lanvoza_type3 row; if no row
                            // matches, temp stays empty and nothing is saved.
                            if (re.Read())
                            {
                                temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='defaulttype3.aspx?type3id=" + Server.UrlEncode(re["id"].ToString()) + "&type2id=" + Server.UrlEncode(re["goodstype2id"].ToString()) + "&typeid=" + Server.UrlEncode(re["goodstypeid"].ToString()) + "',goodstypeid=" + Selectclass31.SelectValue + ",type=1,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                            }
                            re.Close();
                        }
                    }
                    break;
                case 2:
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        temp = "update lanvoza_zhuanti set name='" + name + "',rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    else
                    {
                        if (Selectclass21.SelectValue == "-1" || !hishopcheck.hishopcheck_isnum(Selectclass21.SelectValue))
                        {
                            Err.Text = "请选择一个子分类";
                        }
                        else
                        {
                            // Same pattern as the type-1 branch, one level up: the lanvoza_type2
                            // row supplies the parent typeid for the link.
                            re = fanc.fanctiondatareader("select * from lanvoza_type2 where id=" + Selectclass21.SelectValue);
                            if (re.Read())
                            {
                                temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='defaulttype2.aspx?type2id=" + Server.UrlEncode(re["id"].ToString()) + "&typeid=" + Server.UrlEncode(re["goodstypeid"].ToString()) + "',goodstypeid=" + Selectclass21.SelectValue + ",type=2,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                            }
                            re.Close();
                        }
                    }
                    break;
                case 3:
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        // rowtype is written without quotes in this branch, which works because it
                        // was checked as numeric above.
                        temp = "update lanvoza_zhuanti set name='" + name + "',rowtype=" + rowtype.SelectedItem.Value + " where id=" + goodsinfoid.Text;
                    }
                    else
                    {
                        if (Selectclass1.SelectValue == "-1" || !hishopcheck.hishopcheck_isnum(Selectclass1.SelectValue))
                        {
                            Err.Text = "请选择一个主分类";
                        }
                        else
                        {
                            // Only the main class id is needed, so no row lookup is made; the
                            // selector's value goes into both the link and goodstypeid.
                            temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='defaulttype.aspx?typeid=" + Server.UrlEncode(Selectclass1.SelectValue) + "',goodstypeid=" + Selectclass1.SelectValue + ",type=3,rowtype=" + rowtype.SelectedItem.Value + " where id=" + goodsinfoid.Text;
                        }
                    }
                    break;
                case 4:
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        temp = "update lanvoza_zhuanti set name='" + name + "',rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    else
                    {
                        selectgoodstype = "";
                        // Choosing the leading "所有商品" item leaves typeid empty in the stored
                        // search link; any other value is the lanvoza_type id.
                        if (sousuogoodstype.SelectedItem.Value == "所有商品")
                        {
                            selectgoodstype = "";
                        }
                        else
                        {
                            selectgoodstype = sqlstr(sousuogoodstype.SelectedItem.Value);
                        }
                        // The type list picks the listbounk field: "0" gives goodsname, any other
                        // value goodsinc; goodstypeid is not changed for type 4.
                        if (type.SelectedItem.Value == "0")
                        {
                            // The keyword is URL-encoded first and then quote-escaped, so it
                            // survives both the query string and the SQL literal.
                            temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='search.aspx?topn=-1&typeid=" + selectgoodstype + "&type2id=&type3id=&listnum=0&listbounk=goodsname&listtype=1&goodsorderby=goodsname&goodsdesc=0&goodskey=" + sqlstr(Server.UrlEncode(key.Text)) + "',type=4,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                        }
                        else
                        {
                            temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='search.aspx?topn=-1&typeid=" + selectgoodstype + "&type2id=&type3id=&listnum=0&listbounk=goodsinc&listtype=1&goodsorderby=goodsname&goodsdesc=0&goodskey=" + sqlstr(Server.UrlEncode(key.Text)) + "',type=4,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                        }
                    }
                    break;
                case 5:
                    if (adiooleornew.SelectedIndex == 0)
                    {
                        temp = "update lanvoza_zhuanti set name='" + name + "',rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    else
                    {

                        // The typed link is stored as entered, trimmed and quote-escaped, which is
                        // why Page_Load uses it without a prefix.
                        temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='" + sqlstr(links.Text.Trim()) + "',type=5,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    }
                    break;
                // Type 6 ignores adiooleornew and always writes the editor text, pointing fanwei
                // at viewhelp.aspx with this row's own id.
                case 6:
                    //专题类型为客户能自己写文章
                    temp = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                    temp = "update lanvoza_zhuanti set name='" + name + "',fanwei='viewhelp.aspx?id=" + goodsinfoid.Text + "&type=1',zhuantitext='" + temp + "',type=6,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + goodsinfoid.Text;
                    break;
                default:
                    break;
            }
            // An empty temp means a case refused the input or found no row, so nothing is written
            // and the Err message stays on screen.
            if (temp != "")
            {
                if (RadioButtonList1.SelectedItem.Value == "6")
                {
                    // fanctiondatabase returns "ok" on success; any other string is shown in
                    // Label2 and the lanvoza_zhuantixx rows are left untouched.
                    string authenticate = fanc.fanctiondatabase(temp);
                    if (authenticate == "ok")
                    {

                        // After a successful update, the old area rows are deleted and one row is
                        // inserted per checked numeric item, "0" included; the return values of
                        // these calls are not checked.
                        fanc.fanctiondatabase("delete lanvoza_zhuantixx where zhuantiid=" + goodsinfoid.Text);
                        foreach (ListItem itemfanwei in fanwei.Items)
                        {
                            if (itemfanwei.Selected && hishopcheck.hishopcheck_isnum(itemfanwei.Value))
                            {
                                fanc.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + goodsinfoid.Text + "," + itemfanwei.Value + ")");
                            }
                        }
                        // Response.End stops the page after the redirect script, so nothing below
                        // runs.
                        Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "addgoodsinfo.aspx"));
                        Response.End();
                    }
                    else
                    {
                        Label2.Visible = true;
                        Label2.Text = authenticate;
                    }
                }
                else
                {
                    // Same steps as the type-6 branch: update first, then replace the area rows
                    // only after an "ok" result.
                    string authenticate;
                    authenticate = fanc.fanctiondatabase(temp);
                    Label2.Visible = false;
                    if (authenticate != "ok")
                    {
                        Label2.Visible = true;
                        Label2.Text = authenticate;
                    }
                    else
                    {
                        // Areas are rewritten only after the main update succeeds, so a failed
                        // update leaves both the row and its areas as they were.
                        fanc.fanctiondatabase("delete lanvoza_zhuantixx where zhuantiid=" + goodsinfoid.Text);
                        foreach (ListItem itemfanwei in fanwei.Items)
                        {
                            if (itemfanwei.Selected && hishopcheck.hishopcheck_isnum(itemfanwei.Value))
                            {
                                fanc.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + goodsinfoid.Text + "," + itemfanwei.Value + ")");
                            }
                        }

                        Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "addgoodsinfo.aspx"));
                        Response.End();
                    }
                }
            }


        }

    }
}
