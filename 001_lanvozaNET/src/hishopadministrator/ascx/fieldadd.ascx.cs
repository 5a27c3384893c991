/*
 * Adds or edits one extended attribute of a goods type, either through its own form in Panel1 or
 * by hosting a fieldadd_11 control in Panel2 when the attribute is of type 11 or the user picks
 * the load option. Selection-type attributes keep their option values in lanvoza_goodstableSelect.
 * The sqlwhere filter scopes those values to temporary rows tied to the session while adding, and
 * to the attribute's own rows while editing. The host page has to set the lanvoza_set_* properties
 * before Load runs, and lanvoza_setclasstype before lanvoza_set_tableid, because the setters and
 * Page_Load read that state. Button1 creates the attribute and seeds defaults into existing goods;
 * xiugai rewrites an existing attribute, converting stored values or rebuilding its column when
 * the storage type grows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator.ascx
{
    /// <summary>
    /// User control whose event handlers all share the fields below, so the values Page_Load puts
    /// in them decide which rows every later handler reads and writes.
    /// </summary>
    public class fieldadd : System.Web.UI.UserControl
    {
        protected TextBox fieldtext;
        protected RadioButtonList issearch;
        protected RangeValidator RangeValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox fieldsize;
        protected DropDownList fieldtype;
        protected CheckBox isuserselect;
        protected RegularExpressionValidator Regularexpressionvalidator6;
        protected Button addgoodstableSelectthevalue2;
        protected TextBox goodstableSelectthevalue2;
        protected Button addgoodstableSelectthevalue;
        protected TextBox goodstableSelectthevalue;
        protected DataGrid goodstableSelectlist;
        protected Label Err;
        protected RadioButtonList goodstabletype;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox fieldnamechina;
        protected Label tableid;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox tablename;
        protected HtmlTable Table5;
        protected HtmlTable type1;
        protected ValidationSummary ValidationSummary1;
        protected Button Button1;
        protected Label Err2;
        protected TextBox thedefault;
        protected CheckBox isnull;
        protected HtmlTable type0;
        protected Button xiugai;
        protected Label id;
        protected Label oldfieldname;
        protected Label oldfieldsize;
        protected Label oldfieldtype;
        protected Label oldgoodstabletype;
        protected Label fieldname;
        protected Panel Panel1;
        protected RadioButtonList selectextattribtype;
        protected Panel Panel2;
        protected TextBox defaultmoney;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RangeValidator RangeValidator2;

        /// <summary>
        /// Edit-mode flag set by the host page. It picks the sqlwhere scope in Page_Load and makes
        /// the option add handlers insert rows bound to the attribute id instead of
        /// session-temporary rows.
        /// </summary>
        private bool isxiugai2 = false;
        /// <summary>
        /// Id of the lanvoza_goodstable row being edited. It is only read in Page_Load, where it is
        /// copied into the id label and the edit-mode filter.
        /// </summary>
        private string fieldid = "";
        /// <summary>
        /// WHERE fragment shared by databind and every option query. It is rebuilt in each
        /// Page_Load, so handlers running later in the same request always see the current mode's
        /// scope.
        /// </summary>
        private string sqlwhere = "";
        /// <summary>
        /// Goods class. 0 uses lanvoza_type and the [tableid] goods table; 1 uses lanvoza_type2 and
        /// the [type2_tableid] table. Any other value matches neither branch in the tableid setter.
        /// </summary>
        private int classtype = 0;
        #region id,tablename属性

        /// <summary>
        /// 获取或设置TABLEID,tablename属性;由页面调用
        /// </summary>
        public string lanvoza_set_tableid
        {
            get
            {
                return tableid.Text;
            }
            // Storing the id also looks up the type's display name, so classtype must already be
            // set. If classtype is neither 0 nor 1, tablename keeps its previous text.
            set
            {
                tableid.Text = value;
                if (classtype == 0)
                {
                    shopfanction shopf = new shopfanction();
                    tablename.Text = shopf.fantionGetvalue("select goodstype from lanvoza_type where id=" + tableid.Text);
                }
                else if (classtype == 1)
                {
                    shopfanction shopf = new shopfanction();
                    tablename.Text = shopf.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + tableid.Text);
                }
            }
        }
        #endregion

        #region 是否是修改

        /// <summary>
        /// 是否是修改;由页面调用
        /// </summary>
        public bool lanvoza_set_isxiugai
        {
            set
            {
                // Hiding the selector also keeps edits from switching to the
                // load-extended-attribute panel. Page_Load then decides the panels from the stored
                // attribute type alone.
                isxiugai2 = value;
                if (isxiugai2) { this.selectextattribtype.Visible = false; }//在修改时隐藏扩展附表单
            }
        }
        #endregion

        #region  fieldid,ID不为空时为修改

        /// <summary>
        /// 设置ID值,ID不为空时为修改;由页面调用
        /// </summary>
        public string lanvoza_set_fieldid
        {
            set
            {
                // Only stored here; Page_Load reads it to build the edit filter and to load the
                // attribute row. It must therefore be set before Load when editing.
                fieldid = value;
            }
        }
        #endregion

        #region classtype商品大类型,商品大类型   0为电子商品服务类,1为实物商品类型

        /// <summary>
        /// 设置classtype商品大类型,商品大类型   0为电子商品服务类,1为实物商品类型
        /// </summary>
        public int lanvoza_setclasstype
        {
            set
            {
                classtype = value;
            }
        }
        #endregion

        #region   fieldadd Page_Load
        /// <summary>
        /// Runs on every request, postbacks included, because fieldadd_11 is added dynamically and
        /// has to be recreated each time for its state and events to survive. Only the form filling
        /// at the end is limited to the first load.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!isxiugai2)
            {
                // Adding has no attribute id yet, so option values live as temporary rows keyed by
                // the session. For a session id abc the fragment becomes " istemp=1 and
                // sessionid='abc'".
                sqlwhere = " istemp=1 and sessionid='" + Session.SessionID + "'";
            }
            else
            {
                // Editing scopes options to the attribute itself; for fieldid 42 the fragment is "
                // goodstableid=42".
                sqlwhere = "  goodstableid=" + fieldid;
            }
            shopfanction shopf = new shopfanction();
            // Indexes follow the column order of the select below: 0 fieldname, 1 fieldtype, 2
            // fieldtypechina, 3 fieldsize, 4 fieldnamechina, 5 goodstypeid, 6 fieldtext, 7 type, 8
            // issearch, 9 isuserselect, 10 thedefault, 11 isnull.
            string[] tempString = new string[12];
            if (isxiugai2)//修改
            {
                this.id.Text = fieldid;

                tempString = shopf.fantionGetvalues("select fieldname,fieldtype,fieldtypechina,fieldsize,fieldnamechina,goodstypeid,fieldtext,type,issearch,isuserselect,thedefault,isnull from lanvoza_goodstable where id=" + this.id.Text, 12);
                // An attribute stored with type 11 is edited by fieldadd_11 instead of this form.
                // The goods type id from index 5 is passed to it rather than the tableid label,
                // which may not be filled yet.
                switch (shopf.fantionGetvalue("select type from lanvoza_goodstable where id=" + fieldid))
                {
                    case "11"://远程输入，运费计算
                        Panel2.Visible = true;
                        Panel1.Visible = false;
                        fieldadd_11 ucfieldadd_11t = (fieldadd_11)Page.LoadControl("ascx/fieldadd_11.ascx");
                        Panel2.Controls.Add(ucfieldadd_11t);
                        ucfieldadd_11t.lanvoza_set_isxiugai = true;
                        ucfieldadd_11t.lanvoza_set_tableid = tempString[5];
                        ucfieldadd_11t.lanvoza_set_classtype = classtype;
                        ucfieldadd_11t.lanvoza_set_fieldid = fieldid;
                        break;
                    default:
                        Panel2.Visible = false;
                        Panel1.Visible = true;
                        break;
                }

            }
            else
            {
                // In add mode the panel follows the posted value of selectextattribtype, so the
                // load option survives postbacks. Any value other than "0" or "1" leaves both
                // panels as declared in markup.
                switch (this.selectextattribtype.SelectedValue)
                {
                    case "0": //自行添加
                        Panel2.Visible = false;
                        Panel1.Visible = true;
                        break;
                    case "1"://载入扩展属性
                        Panel2.Visible = true;
                        Panel1.Visible = false;
                        fieldadd_11 ucfieldadd_11 = (fieldadd_11)Page.LoadControl("ascx/fieldadd_11.ascx");
                        Panel2.Controls.Add(ucfieldadd_11);
                        ucfieldadd_11.lanvoza_set_isxiugai = false;
                        ucfieldadd_11.lanvoza_set_tableid = tableid.Text;
                        ucfieldadd_11.lanvoza_set_classtype = classtype;
                        break;
                }
            }
            // First-load setup: the three input modes get values 0, 1 and 2, which the handlers
            // and the stored type column compare against. The option editor starts hidden.
            if (!Page.IsPostBack)
            {
                ListItem lstItem;
                lstItem = new ListItem("自行输入方式", "0");
                this.goodstabletype.Items.Add(lstItem);
                lstItem = new ListItem("单项选择输入方式", "1");
                this.goodstabletype.Items.Add(lstItem);
                lstItem = new ListItem("多项选择输入方式", "2");
                this.goodstabletype.Items.Add(lstItem);
                goodstabletype.SelectedIndex = 0;
                goodstableSelectlist.Visible = false;
                Err.Visible = false;
                goodstableSelectthevalue.Visible = false;
                addgoodstableSelectthevalue.Visible = false;
                type1.Visible = false;
                fieldtype.Enabled = true;
                issearch.SelectedIndex = 0;
                issearch.Enabled = true;
                // Form filling happens only in edit mode with the manual panel showing, so type 11
                // attributes handled by fieldadd_11 are skipped.
                if (isxiugai2 && Panel1.Visible)//修改
                {

                    this.Button1.Visible = false;
                    this.xiugai.Visible = true;
                    if (classtype == 0)
                    {
                        tablename.Text = shopf.fantionGetvalue("select goodstype from lanvoza_type where id=" + tempString[5]);
                    }
                    else
                    {
                        tablename.Text = shopf.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + tempString[5]);
                    }
                    this.tableid.Text = tempString[5];
                    this.fieldname.Text = tempString[0];
                    this.oldfieldname.Text = tempString[0];
                    this.fieldnamechina.Text = tempString[4];
                    // Clearing the selection first leaves the stored type as the only selected
                    // item. If the stored value is not 0, 1 or 2, FindByValue returns null and the
                    // assignment throws.
                    this.goodstabletype.SelectedIndex = -1;
                    this.goodstabletype.Items.FindByValue(tempString[7].Trim()).Selected = true;//展示类型下拉
                    // The original type is kept in a label so xiugai_Click can compare old and new
                    // modes and pick the conversion procedure.
                    this.oldgoodstabletype.Text = tempString[7].Trim();
                    if (tempString[7].Trim() == "0")//自行输入
                    {
                        goodstableSelectlist.Visible = false;
                        type1.Visible = false;
                        thedefault.Enabled = true;
                    }
                    else
                    {
                        // Selection modes load this attribute's option rows and disable the free
                        // default, because defaults then come from flagged option rows.
                        databind();
                        thedefault.Enabled = false;
                        goodstableSelectlist.Visible = true;
                        Err.Visible = true;
                        goodstableSelectthevalue.Visible = true;
                        addgoodstableSelectthevalue.Visible = true;
                        type1.Visible = true;
                    }
                    // The dropdown is matched on the stored type code, while oldfieldtype keeps
                    // the display text. That is because xiugai_Click compares old and new types by
                    // item text.
                    this.fieldtype.Items.FindByValue(tempString[1].Trim()).Selected = true;//输入方式下拉
                    this.oldfieldtype.Text = tempString[2].Trim();
                    // Only the type whose text is "文本" has an editable length; the other types
                    // keep their fixed size.
                    if (tempString[2].Trim() != "文本")
                    {
                        fieldsize.Enabled = false;
                    }
                    this.fieldsize.Text = tempString[3].Trim();//长度
                    this.oldfieldsize.Text = tempString[3].Trim();
                    // The flags come back as boolean text, so only the exact string "True" counts
                    // as set and anything else, including empty, counts as unset.
                    if (tempString[8] == "True")//是否为搜索条件
                    {
                        this.issearch.SelectedIndex = 1;
                    }
                    else
                    {
                        this.issearch.SelectedIndex = 0;
                    }
                    if (tempString[9] == "True")
                    {
                        this.isuserselect.Checked = true;
                    }
                    else
                    {
                        this.isuserselect.Checked = false;
                    }
                    this.thedefault.Text = tempString[10];
                    if (tempString[11] == "True")//是否可以为空
                    {
                        this.isnull.Checked = true;
                    }
                    else
                    {
                        this.isnull.Checked = false;
                    }
                    this.fieldtext.Text = tempString[6].Trim();
                }
            }
        }
        #endregion

        #region 填充选项值数据集

        /// <summary>
        /// 填充选项值数据集
        /// </summary>
        private void databind()
        {
            // Reloads the option grid from whatever sqlwhere holds at call time. The grid's
            // EditItemIndex is left as is, so callers set it before binding.
            shopfanction shopf = new shopfanction();
            goodstableSelectlist.DataSource = shopf.fanctiondataset("select * from  lanvoza_goodstableSelect where " + sqlwhere);
            goodstableSelectlist.DataBind();
            goodstableSelectlist.Visible = true;
        }
        #endregion

        #region SQL字符串值转义

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string sqlstring(string value)
        {
            // Doubles single quotes for values placed inside quoted SQL literals, so O'Neil
            // becomes O''Neil. A null value throws here.
            return value.Replace("'", "''");
        }
        #endregion

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Handlers are wired before base.OnInit so the Load handler is already attached when the
        /// Load event fires.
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
            this.selectextattribtype.SelectedIndexChanged += new System.EventHandler(this.selectextattribtype_SelectedIndexChanged);
            this.goodstableSelectlist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.goodstableSelectlist_CancelCommand);
            this.goodstableSelectlist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.goodstableSelectlist_EditCommand);
            this.goodstableSelectlist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.goodstableSelectlist_UpdateCommand);
            this.goodstableSelectlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.goodstableSelectlist_DeleteCommand);
            this.goodstableSelectlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.goodstableSelectlist_ItemDataBound);
            this.goodstableSelectlist.SelectedIndexChanged += new System.EventHandler(this.goodstableSelectlist_SelectedIndexChanged);
            this.addgoodstableSelectthevalue.Click += new System.EventHandler(this.addgoodstableSelectthevalue_Click);
            this.addgoodstableSelectthevalue2.Click += new System.EventHandler(this.addgoodstableSelectthevalue2_Click);
            this.goodstabletype.SelectedIndexChanged += new System.EventHandler(this.goodstabletype_SelectedIndexChanged);
            this.fieldtype.SelectedIndexChanged += new System.EventHandler(this.fieldtype_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        #region 输入选择方式发型变化事件


        /// <summary>
        /// Index 0 is free input, which restores the plain form. Any other index turns on the
        /// option editor and moves defaults onto option rows.
        /// </summary>
        private void goodstabletype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Err.Visible = false;
            if (goodstabletype.SelectedIndex == 0)
            {
                goodstableSelectlist.Visible = false;
                this.Err.Visible = false;
                goodstableSelectthevalue.Visible = false;
                addgoodstableSelectthevalue.Visible = false;
                type1.Visible = false;
                issearch.SelectedIndex = 0;
                issearch.Enabled = true;
                fieldtype.Enabled = true;
                thedefault.Enabled = true;
            }
            else
            {
                if (goodstabletype.SelectedValue == "1")//单项选择输入方式
                {
                    shopfanction shopf = new shopfanction();
                    // Switching to single selection counts the default-flagged options in the
                    // current scope, since this mode allows at most one.
                    int defaultvalue = int.Parse(shopf.fantionGetvalue("select count(*) from lanvoza_goodstableSelect where thedefault=1 and " + sqlwhere));//查询当前有几个默认值
                    // With two or more defaults, every default in scope is cleared rather than
                    // choosing one. For example, 3 flagged rows all become 0, and the user must
                    // flag one again.
                    if (defaultvalue > 1)//如果当前有一个以上的默认值
                    {
                        this.Err.Visible = true;
                        this.Err.Text = "对于单项选择输入方式,只能有一个默认值!系统己将所有默认项取消,请重新选择!";
                        shopf.fanctiondatabase("update lanvoza_goodstableselect set thedefault=0 where " + sqlwhere);
                        databind();
                    }
                }
                // Edit mode reloads the grid from the attribute's rows; in add mode the grid keeps
                // its earlier binding.
                if (isxiugai2)
                {
                    databind();
                }
                goodstableSelectlist.Visible = true;
                goodstableSelectthevalue.Visible = true;
                addgoodstableSelectthevalue.Visible = true;
                type1.Visible = true;
                fieldtype.Enabled = false;
                // Selection modes force the second search option and empty the free default, so a
                // stale typed default is not saved with option-based defaults.
                issearch.SelectedIndex = 1;
                this.thedefault.Enabled = false;
                this.thedefault.Text = "";
            }

        }
        #endregion

        #region 添加选项值

        /// <summary>
        /// Checks run in order: a duplicate value in scope, then an empty value, then a non-numeric
        /// default price. Only when all pass is a row inserted.
        /// </summary>
        private void addgoodstableSelectthevalue_Click(object sender, System.EventArgs e)
        {
            shopfanction shopf = new shopfanction();
            // A result of 1 means a row with this value already exists in the current scope,
            // whether that is the session's temporary rows or the attribute's rows.
            int result = shopf.fantionCompareEepeat("select id from lanvoza_goodstableSelect where " + sqlwhere + " and thevalue='" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "'");
            if (result == 1)
            {
                Err.Visible = true;
                this.Err.Text = "在数据库中己有同样的选项值存在,不能重复添加";
            }
            else if (goodstableSelectthevalue.Text.Trim() == "")
            {
                this.Err.Visible = true;
                this.Err.Text = "请输入不为空的选项值!";
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(defaultmoney.Text.Trim(), "^-?[0-9]+(\\.[0-9]+)?\\z"))
            {
                this.Err.Visible = true;
                this.Err.Text = "默认价值必须为一个数字";
            }
            else
            {
                string insertid;
                // When editing, the row is bound to the attribute id at once, and the appended
                // select @@identity returns the new option id. For class 1 the row also gets
                // leftclassvisible 0 and leftclass2visible 1.
                if (isxiugai2)//如果是在修改中操作
                {
                    if (classtype == 0)
                    {
                        insertid = shopf.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue,showthevalue,defaultmoney) values ('" + id.Text + "','" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "',1," + defaultmoney.Text + ") select @@identity");
                    }
                    else
                    {
                        insertid = shopf.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue,showthevalue,leftclassvisible,leftclass2visible,defaultmoney) values ('" + id.Text + "','" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "',1,0,1," + defaultmoney.Text + ") select @@identity");
                    }
                    // A non-numeric return is treated as the error text from the insert, so it is
                    // shown and the goods links are left alone.
                    if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(insertid))
                    {
                        Err.Visible = true;
                        this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertid;
                    }
                    else
                    {
                        this.Err.Visible = false;
                        //单项选择项
                        if (oldgoodstabletype.Text == "1")
                        {
                            // For an attribute that was single-selection, goods rows that stored
                            // this value with placeholder id -1 are pointed at the new option id,
                            // so their match runs on value text.
                            insertid = shopf.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid=" + insertid + " where goodstableid=" + id.Text + " and goodstableselectid=-1 and thevalue='" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "'");
                            if (insertid != "ok")
                            {
                                Err.Visible = true;
                                this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertid;
                            }
                        }

                        //多项选择
                        else if (oldgoodstabletype.Text == "2")
                        {
                            // For an attribute that was multi-selection, the stored procedure
                            // receives the value, the new option id, the goods type id and the
                            // attribute id to link goods to the new value.
                            insertid = shopf.fanctiondatabase("Lanvoza_AddNewSelectValue '" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "','" + insertid + "','" + tableid.Text.Trim() + "','" + id.Text + "'");
                            if (insertid != "ok")
                            {
                                Err.Visible = true;
                                this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertid;
                            }
                        }
                        databind();
                    }
                }
                else
                {
                    // In add mode the row is only a session-temporary option with no attribute id.
                    // Success is the literal string "ok"; any other return is error text.
                    string flage = shopf.fanctiondatabase("insert into lanvoza_goodstableSelect (thevalue,istemp,sessionid,showthevalue,defaultmoney) values ('" + sqlstring(goodstableSelectthevalue.Text.Trim()) + "',1,'" + Session.SessionID + "',1," + defaultmoney.Text + ")");
                    if (flage != "ok")
                    {
                        Err.Visible = true;
                        this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + flage;
                    }
                    else
                    {
                        Err.Visible = false;
                        databind();
                    }
                }
            }
            // The input box is cleared whatever the outcome, including after a rejected or failed
            // add.
            goodstableSelectthevalue.Text = "";
        }
        #endregion

        #region 批量添加选择项

        /// <summary>
        /// Adds comma-separated values in one go. "red,blue,,red" yields red and blue; the empty
        /// piece and the second red set the duplicate warning, because red was inserted before that
        /// check ran. Pieces are not trimmed, so " blue" keeps its leading space.
        /// </summary>
        private void addgoodstableSelectthevalue2_Click(object sender, System.EventArgs e)
        {
            shopfanction shopf = new shopfanction();
            bool warms = false;
            bool warms2 = false;
            string[] selectvalueallstringArray;
            string thevalueallstring = goodstableSelectthevalue2.Text.Trim();
            selectvalueallstringArray = thevalueallstring.Split(',');
            // The empty check runs on the whole trimmed text; empty pieces between commas are
            // caught inside the loop instead.
            if (goodstableSelectthevalue2.Text.Trim() == "")
            {
                this.Err.Visible = true;
                this.Err.Text = "请输入不为空的选项值!";
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(defaultmoney.Text.Trim(), "^-?[0-9]+(\\.[0-9]+)?\\z"))
            {
                this.Err.Visible = true;
                this.Err.Text = "默认价值必须为一个数字";
            }
            else
            {
                foreach (string thevalue in selectvalueallstringArray)
                {
                    int result = shopf.fantionCompareEepeat("select id from lanvoza_goodstableSelect where " + sqlwhere + " and thevalue='" + sqlstring(thevalue) + "'");
                    // Duplicates and empty pieces are skipped rather than stopping the batch, and
                    // only a flag is raised for the message after the loop.
                    if (result == 1 || thevalue == "")//如果有同名项,则继续下一次循环
                    {
                        warms2 = true;
                    }
                    else
                    {
                        string insertresult;
                        if (isxiugai2)//如果是在修改中操作
                        {
                            if (classtype == 0)
                            {
                                insertresult = shopf.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue,showthevalue,defaultmoney) values ('" + id.Text + "','" + sqlstring(thevalue) + "',1," + defaultmoney.Text + ") select @@identity");
                            }
                            else
                            {
                                insertresult = shopf.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue,showthevalue,leftclassvisible,leftclass2visible,defaultmoney) values ('" + id.Text + "','" + sqlstring(thevalue) + "',1,0,1," + defaultmoney.Text + ") select @@identity");
                            }
                            // Edit-mode failures write Err at once; a later successful piece sets
                            // Err.Visible to false again, so only failures after the last success
                            // remain visible.
                            if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(insertresult))
                            {
                                Err.Visible = true;
                                this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertresult;
                            }
                            else
                            {
                                this.Err.Visible = false;
                                //单项选择项
                                if (oldgoodstabletype.Text == "1")
                                {
                                    insertresult = shopf.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid=" + insertresult + " where goodstableid=" + id.Text + " and goodstableselectid=-1 and thevalue='" + sqlstring(thevalue) + "'");
                                    if (insertresult != "ok")
                                    {
                                        Err.Visible = true;
                                        this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertresult;
                                    }
                                }

                                //多项选择
                                else if (oldgoodstabletype.Text == "2")
                                {
                                    insertresult = shopf.fanctiondatabase("Lanvoza_AddNewSelectValue '" + sqlstring(thevalue) + "','" + insertresult + "','" + tableid.Text.Trim() + "','" + id.Text + "'");
                                    if (insertresult != "ok")
                                    {
                                        Err.Visible = true;
                                        this.Err.Text = "在添加新选项值到数据库时出现以下错误:<br>" + insertresult;
                                    }
                                }
                            }
                        }
                        else
                        {
                            string flage = shopf.fanctiondatabase("insert into lanvoza_goodstableSelect (thevalue,istemp,sessionid,showthevalue,defaultmoney) values ('" + sqlstring(thevalue) + "',1,'" + Session.SessionID + "',1," + defaultmoney.Text + ")");
                            // Add-mode failures only set a flag, so the batch carries on and a
                            // single generic message is appended after the loop.
                            if (flage != "ok")
                            {
                                warms = true;
                            }
                        }
                    }
                }
                // The grid is rebound once after all pieces, not once per insert.
                databind();
                if (warms2)
                {
                    Err.Visible = true;
                    this.Err.Text = "在批量添加时,有一个或多个选项值己经在数据库中存在，不能重复添加!";
                }
                // Appended rather than assigned, so the error text follows the duplicate warning
                // when both flags are set.
                if (warms)
                {
                    Err.Visible = true;
                    this.Err.Text = this.Err.Text + "在批量添加时出现了一些错误";
                }

            }
            goodstableSelectthevalue2.Text = "";
        }
        #endregion

        #region 选项值删除命令

        /// <summary>
        /// Cell 0 holds the option id. The goods links to this option are deleted only after the
        /// option row itself was deleted successfully.
        /// </summary>
        private void goodstableSelectlist_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            shopfanction shopf = new shopfanction();
            string flage = shopf.fanctiondatabase("delete lanvoza_goodstableselect where id=" + e.Item.Cells[0].Text);
            this.Err.Visible = true;
            if (flage == "ok")
            {
                shopf.fanctiondatabase("delete lanvoza_goodsExpselect where goodstableselectid=" + e.Item.Cells[0].Text);
                this.Err.Text = "删除成功!";
            }
            else
            {
                this.Err.Text = "在删除时出现以下错误:<br>" + flage;
            }
            databind();
        }
        #endregion

        #region 添加扩展属性

        /// <summary>
        /// Creates a new extended attribute. Its column name is built from the goods type id and
        /// the current time, and the attribute is checked for a duplicate name, validated for
        /// defaults, created through ctables.cfield and then given default values in existing
        /// goods.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Time parts are not zero-padded. For tableid 5 at 9:07:03.045 the name is
            // "lanvoza_1_" + "5" + "9" + "7" + "3" + "45", which gives lanvoza_1_597345.
            string tablename = "lanvoza_1_" + tableid.Text + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();//前缀加TABLEID加当前时间
            shopfanction shopf = new shopfanction();
            int agencyflage = shopf.fantionCompareEepeat("select * from lanvoza_goodstable where goodstypeid=" + tableid.Text + " and classtype=" + classtype + " and  fieldname ='" + fieldname + "'");
            // Zero means no lanvoza_goodstable row for this goods type and class matched the name
            // condition, so creation may go ahead.
            if (agencyflage == 0)//总表中,扩展属性的英文名不重复
            {
                ctables ctables = new ctables();
                string isuserselect2;
                if (isuserselect.Checked == true)
                {
                    isuserselect2 = "1";
                }
                else
                {
                    isuserselect2 = "0";
                }
                string isnull2;
                if (isnull.Checked == true)
                {
                    isnull2 = "1";
                }
                else
                {
                    isnull2 = "0";
                }

                // The warm flag passes when the attribute may be empty. For a required attribute,
                // free input needs a default text or the user-select box, and selection input
                // needs at least one default-flagged option in scope.
                bool warm = false;//是否可以为空及是否可以设置为用户选中
                if (isnull2 == "0")//是否可以为空
                {
                    if (this.goodstabletype.SelectedValue == "0")//为自行输入
                    {
                        if (thedefault.Text.Trim() != "" || isuserselect.Checked)//默认或是用户可见
                        {
                            warm = true;
                        }
                        else
                        {
                            warm = false;
                        }
                    }
                    else//是值选择项
                    {
                        if (shopf.fantionCompareEepeat("select * from lanvoza_goodstableSelect where thedefault=1 and " + sqlwhere) == 1)
                        {
                            warm = true;
                        }
                        else
                        {
                            warm = false;
                        }
                    }

                }
                else
                {
                    warm = true;
                }
                if (!warm)//如果为必选字到,且没有默认值或用户不可见
                {
                    this.Err2.Visible = true;
                    this.Err2.Text = "在不允许为空的状态下,必须要有一个以上的默认值!";
                    return;
                }
                // fieldsize must hold an integer or Convert.ToInt32 throws. A numeric result is
                // the new attribute id, which is used below as goodstableid; anything else is
                // error text.
                string result = ctables.cfield(tableid.Text, tablename, fieldtype.SelectedItem.Value, fieldtype.SelectedItem.Text, System.Convert.ToInt32(fieldsize.Text), this.fieldnamechina.Text.ToString(), this.fieldtext.Text.ToString(), goodstabletype.SelectedItem.Value, issearch.SelectedItem.Value, isuserselect2, thedefault.Text, isnull2, classtype);
                if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(result))
                {
                    Err2.Visible = true;
                    this.Err2.Text = "在添加扩展属性时出现了以下错误：<br>" + result;
                }
                else
                {
                    // Required attributes get their default written into goods that already exist,
                    // because those rows would otherwise have no value in the new column.
                    if (isnull2 == "0")//是否可以为空
                    {
                        if (this.goodstabletype.SelectedValue == "0")//为自行输入		
                        {
                            if (classtype == 0)
                            {
                                // Free input writes the typed default into the new column of every
                                // row of the goods type's table; class 1 uses the type2_ table
                                // instead.
                                shopf.fanctiondatabase("update [" + tableid.Text + "] set " + tablename + "='" + sqlstring(thedefault.Text.Trim()) + "'");
                            }
                            else
                            {
                                shopf.fanctiondatabase("update [type2_" + tableid.Text + "] set " + tablename + "='" + sqlstring(thedefault.Text.Trim()) + "'");
                            }
                        }
                        else
                        {
                            SqlDataReader rs;
                            if (classtype == 0)
                            {
                                // Goods are picked by goodstypeid for class 0 and goodstype2id for
                                // class 1.
                                rs = shopf.fanctiondatareader("select goodsid from lanvoza_goods where goodstypeid=" + tableid.Text);
                            }
                            else
                            {
                                rs = shopf.fanctiondatareader("select goodsid from lanvoza_goods where goodstype2id=" + tableid.Text);
                            }

                            // Default options are read by the new attribute id in result, not by
                            // the session filter.
                            DataSet ds = shopf.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where thedefault=1 and goodstableid=" + result);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                if (classtype == 0)
                                {
                                    // The column gets a marker value instead of data, and real
                                    // values go into one lanvoza_goodsExpselect row per goods and
                                    // per default option. For example, 3 goods with 2 defaults
                                    // give 6 link rows.
                                    shopf.fanctiondatabase("update [" + tableid.Text + "] set " + tablename + "='in_lanvoza_goodsexpselect'");
                                }
                                else
                                {
                                    shopf.fanctiondatabase("update [type2_" + tableid.Text + "] set " + tablename + "='in_lanvoza_goodsexpselect'");
                                }
                                while (rs.Read())
                                {
                                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                    {
                                        shopf.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue,classtype) values ('" + tableid.Text.Trim() + "'," + rs[0].ToString() + "," + result + "," + ds.Tables[0].Rows[i]["id"].ToString() + ",'" + sqlstring(ds.Tables[0].Rows[i]["thevalue"].ToString()) + "'," + classtype + ")");
                                    }
                                }
                            }
                            // The reader is closed even when there were no default options and it
                            // was never read.
                            ds.Dispose();
                            rs.Close();
                        }
                    }
                    // After success the form is reset for the next attribute, with the
                    // may-be-empty box checked again.
                    fieldnamechina.Text = "";
                    goodstableSelectlist.DataSource = null;
                    goodstableSelectlist.DataBind();
                    goodstableSelectlist.Visible = false;
                    goodstableSelectthevalue.Text = "";
                    fieldtext.Text = "";
                    thedefault.Text = ""; isnull.Checked = true;
                    this.Err.Visible = false;
                    this.Err2.Visible = true;
                    this.Err2.Text = "添加新扩展分类成功!";
                }

            }
            else
            {
                Err2.Visible = true;
                this.Err2.Text = "扩展属性 " + fieldname + " 己经在数据库中存在";
            }

        }
        #endregion

        #region 输入方式选择改变事件

        /// <summary>
        /// Sets the length for the chosen storage type by item text. Only "文本" stays editable,
        /// starting at 255; the others are fixed at 4, 8, 8 and 16. Item texts not listed leave the
        /// length untouched.
        /// </summary>
        private void fieldtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (fieldtype.SelectedItem.Text)//绑定扩展属性的输入方式并设置默认值
            {
                case "文本":
                    fieldsize.Enabled = true;
                    fieldsize.Text = "255";
                    break;
                case "整形数字":
                    fieldsize.Enabled = false;
                    fieldsize.Text = "4";
                    break;
                case "浮点数字":
                    fieldsize.Enabled = false;
                    fieldsize.Text = "8";
                    break;
                case "日期":
                    fieldsize.Enabled = false;
                    fieldsize.Text = "8";
                    break;
                case "备注":
                    fieldsize.Enabled = false;
                    fieldsize.Text = "16";
                    break;
            }
        }
        #endregion

        #region 在ItemDataBound命令

        /// <summary>
        /// Formats each data row of the option grid. Cell 0 is the id, 1 the value, 2 the visible
        /// flag, 3 showthevalue, 4 the default price, 5 the default marker, 6 the default toggle
        /// link, 7 the edit link and 8 the delete link.
        /// </summary>
        private void goodstableSelectlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.EditItem) || (e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                if (e.Item.ItemType == ListItemType.EditItem)
                {
                    // In edit rows a visible value of "True" selects the first item and anything
                    // else selects the second.
                    DropDownList lstvisible = (DropDownList)e.Item.Cells[2].Controls[1];
                    if (drv["visible"].ToString() == "True")
                    {
                        lstvisible.Items[0].Selected = true;
                    }
                    else
                    {
                        lstvisible.Items[1].Selected = true;
                    }
                    DropDownList lstshowthevalue = (DropDownList)e.Item.Cells[3].Controls[1];
                    // showthevalue maps the other way round to visible: "True" selects the second
                    // item.
                    if (drv["showthevalue"].ToString() == "True")
                    {
                        lstshowthevalue.Items[1].Selected = true;

                    }
                    else
                    {
                        lstshowthevalue.Items[0].Selected = true;
                    }
                    TextBox txt = (TextBox)e.Item.Cells[1].Controls[0];
                    txt.Width = 80;
                    txt = (TextBox)e.Item.Cells[4].Controls[0];
                    txt.Width = 50;//宽度
                    LinkButton LU = (LinkButton)e.Item.Cells[7].Controls[0];
                    // The update link skips validation so the main form's required-field
                    // validators do not block saving a grid row.
                    LU.CausesValidation = false;
                }
                else
                {
                    // Read-only rows show "否" when the flag text is "True" and "是" otherwise, for
                    // both visible and showthevalue.
                    Label lab2 = (Label)e.Item.Cells[2].Controls[1];
                    if (drv["visible"].ToString() == "True")
                    {
                        lab2.Text = "否";
                    }
                    else
                    {
                        lab2.Text = "是";
                    }
                    Label lab3 = (Label)e.Item.Cells[3].Controls[1];
                    if (drv["showthevalue"].ToString() == "True")
                    {
                        lab3.Text = "否";
                    }
                    else
                    {
                        lab3.Text = "是";
                    }
                }
                LinkButton LB = (LinkButton)e.Item.Cells[8].Controls[0];
                // Deleting asks for confirmation in the browser first; returning false from
                // onclick stops the postback.
                LB.Attributes.Add("onclick", "return confirm('确实要删除此选项值吗?它会同时删除所有商品中的此选项值')");
                LinkButton LB2 = (LinkButton)e.Item.Cells[6].Controls[0];
                // Cell 5 is filled with "是" or "否" here, and the select handler reads that text
                // back to decide whether to clear or set the default.
                if (drv["thedefault"].ToString() == "True")//是否为默认值
                {
                    LB2.Text = "取消默认";
                    e.Item.Cells[5].Text = "是";
                }
                else
                {
                    e.Item.Cells[5].Text = "否";
                }
            }
        }
        #endregion

        #region BaseDataList,SelectedIndexChanged事件

        /// <summary>
        /// The select link toggles an option's default flag, using the marker text that
        /// ItemDataBound wrote into cell 5.
        /// </summary>
        private void goodstableSelectlist_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            shopfanction shopf = new shopfanction();
            this.Err.Visible = false;
            // A row already marked "是" is un-defaulted without further checks.
            if (goodstableSelectlist.SelectedItem.Cells[5].Text == "是")//如果是默认值
            {
                shopf.fanctiondatabase("update lanvoza_goodstableselect set thedefault=0 where id=" + goodstableSelectlist.SelectedItem.Cells[0].Text);
            }
            else
            {
                //如果是单项选则,只能有一个默认
                if (goodstabletype.SelectedValue == "1" && shopf.fantionCompareEepeat("select * from lanvoza_goodstableSelect where thedefault=1 and " + sqlwhere) == 1)
                {
                    // Single selection refuses a second default while one already exists in scope;
                    // the user has to clear the old one first.
                    this.Err.Visible = true;
                    this.Err.Text = "对于单项选择输入方式,只能同时有一个默认值!";
                }
                else
                {
                    shopf.fanctiondatabase("update lanvoza_goodstableselect set thedefault=1 where id=" + goodstableSelectlist.SelectedItem.Cells[0].Text);
                }
            }
            databind();
        }
        #endregion

        #region Edit命令
        private void goodstableSelectlist_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Setting the index and rebinding puts that row's templates into edit mode.
            goodstableSelectlist.EditItemIndex = e.Item.ItemIndex;
            databind();
        }
        #endregion

        #region Cancel命令
        private void goodstableSelectlist_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            goodstableSelectlist.EditItemIndex = -1;
            databind();
        }
        #endregion

        #region Update命令
        /// <summary>
        /// Saves an edited option row. The price must be non-empty and numeric, and the value must
        /// be non-empty and must not match another row (id differs) whose goodstableid equals the
        /// tableid label.
        /// </summary>
        private void goodstableSelectlist_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            shopfanction shopf = new shopfanction();
            TextBox txtthevalue = (TextBox)e.Item.Cells[1].Controls[0];
            DropDownList ddlvisible = (DropDownList)e.Item.Cells[2].Controls[1];
            DropDownList ddlshowthevalue = (DropDownList)e.Item.Cells[3].Controls[1];
            TextBox txtdefaultmoney = (TextBox)e.Item.Cells[4].Controls[0];
            // The empty check comes first; hishopcheck_isdouble then decides whether the text
            // counts as a number.
            if (txtdefaultmoney.Text.Trim() == "" || !lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(txtdefaultmoney.Text.Trim()))
            {
                Err.Visible = true;
                this.Err.Text = "修改后的默认价值必须为一个数字";
            }
            else
            {
                Err.Visible = true;

                if (txtthevalue.Text.Trim() != "" && shopf.fantionCompareEepeat("select id from lanvoza_goodstableSelect where thevalue='" + sqlstring(txtthevalue.Text.Trim()) + "' and id<>" + e.Item.Cells[0].Text + " and goodstableid=" + this.tableid.Text) != 1)
                {
                    string[] strsql = new String[2];
                    // The option row and the value text copied into goods links are changed in one
                    // transaction, so the links never hold an older value than the option.
                    strsql[0] = "update lanvoza_goodstableSelect set defaultmoney=" + txtdefaultmoney.Text.Trim() + ",thevalue ='" + sqlstring(txtthevalue.Text.Trim()) + "',visible=" + ddlvisible.SelectedValue + ",showthevalue=" + ddlshowthevalue.SelectedValue + " where id=" + e.Item.Cells[0].Text;
                    strsql[1] = "update lanvoza_goodsExpselect set thevalue='" + sqlstring(txtthevalue.Text.Trim()) + "' where goodstableselectid=" + e.Item.Cells[0].Text;
                    string flage = shopf.fanctionTransaction(strsql, 2);
                    if (flage == "ok")
                    {
                        this.Err.Text = "修改ID为" + e.Item.Cells[0].Text + "的选项值成功!";
                    }
                    else
                    {
                        this.Err.Text = "在修改ID为" + e.Item.Cells[0].Text + "的选项值时出现以下错误:<Br>" + flage;
                    }
                    // The grid leaves edit mode only after an attempted save; a rejected value
                    // keeps the row open for correction.
                    goodstableSelectlist.EditItemIndex = -1;
                    databind();
                }
                else
                {
                    this.Err.Text = "修改后的选项值不能为空,且不能与其它选项值重复";
                }
            }
        }

        #endregion

        #region 修改按钮事件

        /// <summary>
        /// Saves changes to an existing attribute. It may run a type-conversion procedure, then
        /// either updates metadata only or rebuilds the storage column in one five-statement
        /// transaction, and finally redirects on success.
        /// </summary>
        private void xiugai_Click(object sender, System.EventArgs e)
        {
            int fieldsizevalue;
            // The length is checked here because the comparison and the rebuild statements below
            // parse and concatenate it.
            if (!int.TryParse(fieldsize.Text.Trim(), out fieldsizevalue))
            {
                this.Err.Visible = true;
                this.Err.Text = "长度必须为一个整数";
                return;
            }
            // isupstring marks a column rebuild: a non-text type moving to "文本" or "备注", "文本"
            // moving to "备注", or "文本" growing. For example, old size 50 with new 100 rebuilds; new
            // 30 does not.
            bool isupstring = false;
            if (oldfieldtype.Text != "文本" && oldfieldtype.Text != "备注")
            {
                if (fieldtype.SelectedItem.Text == "文本" || fieldtype.SelectedItem.Text == "备注")//从下文本的方式到文本
                {
                    isupstring = true;
                }
            }
            if (oldfieldtype.Text == "文本" && fieldtype.SelectedItem.Text == "备注")//从下文本的方式到文本（如果文本原来大小小于要修改的大小也要调用此方法）
            {
                isupstring = true;
            }
            else if (oldfieldtype.Text == "文本" && fieldtype.SelectedItem.Text == "文本" && int.Parse(fieldsize.Text) > int.Parse(oldfieldsize.Text))//如果从文本到文本且要修改大小
            {
                isupstring = true;
            }
            shopfanction shopf = new shopfanction();
            string errmsg = "ok";
            // Each mode change runs its own stored procedure in a transaction. The pairs handled
            // are 0→2, 0→1, 1→0, 1→2 and 2→0; any other pair, or no change, runs nothing and
            // leaves errmsg as "ok".
            if (oldgoodstabletype.Text == "0" && goodstabletype.SelectedItem.Value == "2")//自行输入到多种选择(在正式添加)
            {
                string[] strsql = new String[1];
                strsql[0] = "Lanvoza_conver_1to3 '" + oldfieldname.Text.Trim() + "','" + tableid.Text.Trim() + "','" + id.Text + "'," + classtype;
                errmsg = shopf.fanctionTransaction(strsql, 1);
            }
            else if (oldgoodstabletype.Text == "0" && goodstabletype.SelectedItem.Value == "1")//自行输入到单项选择(在正式添加)
            {
                string[] strsql = new String[1];
                strsql[0] = "Lanvoza_conver_1to2 '" + oldfieldname.Text.Trim() + "','" + tableid.Text.Trim() + "','" + id.Text + "'," + classtype;
                errmsg = shopf.fanctionTransaction(strsql, 1);
            }
            else if (oldgoodstabletype.Text == "1" && goodstabletype.SelectedItem.Value == "0")//单项选择到自行输入(在正式添加)
            {

                string[] strsql = new String[1];
                strsql[0] = "Lanvoza_conver_2to1 '" + oldfieldname.Text.Trim() + "','" + tableid.Text.Trim() + "','" + id.Text + "'," + classtype;
                errmsg = shopf.fanctionTransaction(strsql, 1);
            }
            else if (oldgoodstabletype.Text == "1" && goodstabletype.SelectedItem.Value == "2")//单项选择到多种选择(在正式添加)
            {

                string[] strsql = new String[1];
                strsql[0] = "Lanvoza_conver_2to3 '" + oldfieldname.Text.Trim() + "','" + tableid.Text.Trim() + "','" + id.Text + "'," + classtype;
                errmsg = shopf.fanctionTransaction(strsql, 1);
            }
            else if (oldgoodstabletype.Text == "2" && goodstabletype.SelectedItem.Value == "0")//多种选择到自行输入(在正式添加)
            {

                string[] strsql = new String[1];
                strsql[0] = "Lanvoza_conver_3to1 '" + oldfieldname.Text.Trim() + "','" + tableid.Text.Trim() + "','" + id.Text + "'," + classtype;
                errmsg = shopf.fanctionTransaction(strsql, 1);
            }
            if (errmsg == "ok")
            {
                string isuserselect2;
                if (isuserselect.Checked)
                {
                    isuserselect2 = "1";
                }
                else
                {
                    isuserselect2 = "0";
                }
                string isnull2;
                if (isnull.Checked)
                {
                    isnull2 = "1";
                }
                else
                {
                    isnull2 = "0";
                }
                // Without a rebuild only the metadata row changes, and ctables.xfield updates the
                // name and help text.
                if (!isupstring)//如果是文本到文本,备注等的修改
                {
                    string upstr = "update lanvoza_goodstable set type=" + goodstabletype.SelectedItem.Value + ",issearch=" + issearch.SelectedItem.Value + ",isuserselect=" + isuserselect2 + ",thedefault='" + sqlstring(thedefault.Text.Trim()) + "',isnull=" + isnull2 + " where id=" + id.Text;
                    shopf.fanctiondatabase(upstr);
                    ctables ctables = new ctables();
                    ctables.xfield(id.Text, tableid.Text, fieldnamechina.Text.Trim(), fieldtext.Text.Trim(), "2", classtype, "2");
                    // Option rows of this attribute are deleted when the selected storage type
                    // value is "0".
                    if (fieldtype.SelectedItem.Value.Trim() == "0")//如果是自行输入
                    {
                        shopf.fanctiondatabase("delete lanvoza_goodstableSelect where goodstableid=" + id.Text);
                    }
                    // A non-empty returnurl query value wins over the default attribute list page.
                    // Response.End stops the rest of the request once the script is written.
                    if (Request.QueryString["returnurl"] != null && Request.QueryString["returnurl"] != "")
                    {
                        Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", Request.QueryString["returnurl"]));
                        Response.End();
                        return;
                    }
                    Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "Viewfield.aspx?goodstypeid=" + tableid.Text.Trim() + "&classtype=" + classtype.ToString()));
                    Response.End();
                }
                else//从文本到备注或文本到文本等大修改
                {
                    ctables ctables = new ctables();
                    // The rebuild runs five statements in one transaction: add a hishoptemp column
                    // of the new type, copy the old values into it, drop the old column, rename
                    // hishoptemp to the field name, then update the metadata row.
                    string[] str = new String[5];
                    if (classtype == 0)
                    {
                        //添加一个临时列
                        if (fieldtype.SelectedItem.Value == "text")//如果为文本
                        {
                            // A type value of "text" gets no length, while other types get the
                            // length in parentheses, e.g. "ADD [hishoptemp] <type>(100) NULL" for
                            // size 100.
                            str[0] = "ALTER TABLE dbo.[" + tableid.Text.Trim() + "] ADD [hishoptemp] " + fieldtype.SelectedItem.Value + " NULL";
                        }
                        else
                        {
                            str[0] = "ALTER TABLE dbo.[" + tableid.Text.Trim() + "] ADD [hishoptemp] " + fieldtype.SelectedItem.Value + "(" + fieldsize.Text.Trim() + ") NULL";
                        }
                        //将原有的值填充到临时列
                        if (fieldtype.SelectedItem.Value == "text")//text比较特殊
                        {
                            // Values are copied straight into the text column; other types convert
                            // through varchar of the new length.
                            str[1] = "update [" + tableid.Text.Trim() + "] set hishoptemp = " + oldfieldname.Text.Trim() + "";

                        }
                        else
                        {
                            // The old value is converted to varchar of the new length before it is
                            // stored in the temporary column.
                            str[1] = "update [" + tableid.Text.Trim() + "] set hishoptemp = CONVERT(varchar(" + fieldsize.Text.Trim() + "), " + oldfieldname.Text.Trim() + ")";
                        }
                        //删除原有的列
                        str[2] = "ALTER TABLE dbo.[" + tableid.Text.Trim() + "] DROP COLUMN " + oldfieldname.Text.Trim() + "";
                        //改为原来的名字
                        str[3] = "sp_rename N'dbo.[" + tableid.Text.Trim() + "].hishoptemp', N'" + fieldname.Text.Trim() + "'";
                    }
                    else
                    {
                        //添加一个临时列
                        if (fieldtype.SelectedItem.Value == "text")//如果为文本
                        {
                            str[0] = "ALTER TABLE dbo.[type2_" + tableid.Text.Trim() + "] ADD [hishoptemp] " + fieldtype.SelectedItem.Value + " NULL";
                        }
                        else
                        {
                            str[0] = "ALTER TABLE dbo.[type2_" + tableid.Text.Trim() + "] ADD [hishoptemp] " + fieldtype.SelectedItem.Value + "(" + fieldsize.Text.Trim() + ") NULL";
                        }
                        //将原有的值填充到临时列
                        if (fieldtype.SelectedItem.Value == "text")//text比较特殊
                        {
                            str[1] = "update [type2_" + tableid.Text.Trim() + "] set hishoptemp = " + oldfieldname.Text.Trim() + "";

                        }
                        else
                        {
                            str[1] = "update [type2_" + tableid.Text.Trim() + "] set hishoptemp = CONVERT(varchar(" + fieldsize.Text.Trim() + "), " + oldfieldname.Text.Trim() + ")";
                        }
                        //删除原有的列
                        str[2] = "ALTER TABLE dbo.[type2_" + tableid.Text.Trim() + "] DROP COLUMN " + oldfieldname.Text.Trim() + "";
                        //改为原来的名字
                        str[3] = "sp_rename N'dbo.[type2_" + tableid.Text.Trim() + "].hishoptemp', N'" + fieldname.Text.Trim() + "'";
                    }
                    //修改总表
                    str[4] = "update lanvoza_goodstable set fieldtype='" + fieldtype.SelectedItem.Value + "',fieldtypechina='" + fieldtype.SelectedItem.Text + "',fieldsize=" + fieldsize.Text.Trim() + ",fieldnamechina='" + sqlstring(fieldnamechina.Text.Trim()) + "',fieldname='" + fieldname.Text.Trim() + "',fieldtext='" + sqlstring(fieldtext.Text.Trim()) + "',type=" + goodstabletype.SelectedItem.Value + ",issearch=" + issearch.SelectedItem.Value + ",isuserselect=" + isuserselect2 + ",thedefault='" + sqlstring(thedefault.Text.Trim()) + "',isnull=" + isnull2 + ",classtype=" + classtype.ToString() + " where id=" + id.Text;
                    // Any failure in the five statements is reported without redirecting, so the
                    // form stays open for another try.
                    errmsg = shopf.fanctionTransaction(str, 5);
                    if (errmsg != "ok")
                    {
                        this.Err.Visible = true;
                        this.Err.Text = "在修改时出现以下错误:<br>" + errmsg;
                    }
                    else
                    {

                        if (fieldtype.SelectedItem.Value.Trim() == "0")//如果是自行输入
                        {
                            shopf.fanctiondatabase("delete lanvoza_goodstableSelect where goodstableid=" + id.Text);
                        }
                        if (Request.QueryString["returnurl"] != null && Request.QueryString["returnurl"] != "")
                        {
                            Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", Request.QueryString["returnurl"]));
                            Response.End();
                            return;
                        }
                        Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "Viewfield.aspx?goodstypeid=" + tableid.Text.Trim() + "&classtype=" + classtype.ToString()));
                        Response.End();
                    }
                }
            }
            else
            {
                this.Err.Visible = true;
                this.Err.Text = "在修改扩展属性到数据库时出现以下错误:<br>" + errmsg;
            }
        }
        #endregion

        #region 选择扩展方式选方式改变事件

        /// <summary>
        /// Only toggles which panel shows. fieldadd_11 itself is loaded in Page_Load, which already
        /// reads the posted selection, so by this point it already exists in Panel2 when "1" is
        /// chosen.
        /// </summary>
        private void selectextattribtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (selectextattribtype.SelectedValue)
            {
                case "0": //自行添加
                    Panel2.Visible = false;
                    Panel1.Visible = true;
                    break;

                case "1"://载入扩展属性
                    Panel2.Visible = true;
                    Panel1.Visible = false;
                    break;
            }


        }
        #endregion

    }
}
