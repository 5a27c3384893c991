/*
 * Three-level category picker: main categories from lanvoza_type fill classlist, and choosing one
 * fills class2list from lanvoza_type2 and loads the lanvoza_type3 level for the first
 * sub-category. Choosing another sub-category reloads that third level. Mode n, set through
 * setlisttype, sends the third level to the class3list DataList (0) or to dropDownclass3List (any
 * other value). err names both parents when a sub-category has no children, and SelectValue
 * returns the chosen third-level id, or -1 when the drop-down is empty.
 */
namespace lanvoza.NET.hishopadministrator
{
    using lanvoza.NET.shop;
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public abstract class selectclass3 : UserControl
    {
        protected Label err;
        private shopfanction myshop = new shopfanction();
        private int n = 0;
        public DataList class3list;
        public DropDownList class2list;
        protected DropDownList dropDownclass3List;
        public DropDownList classlist;

        /// <summary>
        /// The two parent names are used only to build the err text, and goodstype2id is parsed to
        /// int before it enters the SQL. In drop-down mode an empty result also hides the
        /// drop-down, so only err is left showing.
        /// </summary>
        private void bindclass3list(string goodstype2id, string goodstype2, string goodstype)
        {
            string[] strArray;
            if (this.n == 0)
            {
                this.err.Visible = false;
                this.class3list.DataSource = this.myshop.fanctiondataset("select id,goodstype3 from lanvoza_type3 where goodstype2id=" + int.Parse(goodstype2id));
                this.class3list.DataBind();
                if (this.class3list.Items.Count <= 0)
                {
                    this.err.Visible = true;
                    Label label = this.err;
                    strArray = new string[] { "在当前主分类 ", goodstype, " 下的子分类 ", goodstype2, " 下无次子分类" };
                    label.Text = string.Concat(strArray);
                }
            }
            else
            {
                this.class3list.Visible = false;
                this.err.Visible = false;
                this.dropDownclass3List.Visible = true;
                this.dropDownclass3List.DataTextField = "goodstype3";
                this.dropDownclass3List.DataValueField = "id";
                this.dropDownclass3List.DataSource = this.myshop.fanctiondataset("select id,goodstype3 from lanvoza_type3 where goodstype2id=" + int.Parse(goodstype2id));
                this.dropDownclass3List.DataBind();
                if (this.dropDownclass3List.Items.Count <= 0)
                {
                    this.dropDownclass3List.Visible = false;
                    this.err.Visible = true;
                    Label label2 = this.err;
                    strArray = new string[] { "在当前主分类 ", goodstype, " 下的子分类 ", goodstype2, " 下无次子分类" };
                    label2.Text = string.Concat(strArray);
                }
            }
        }

        /// <summary>
        /// class3list is made visible and err hidden before rebinding, so leftovers from the
        /// previous main category do not stay on screen; in drop-down mode bindclass3list hides
        /// class3list again.
        /// </summary>
        private void classlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.class3list.Visible = true;
            this.err.Visible = false;
            // The placeholder's value equals its text, so this check must come before int.Parse on
            // the selected value.
            if (this.classlist.SelectedItem.Text == "请选择一个主分类")
            {
                this.class2list.Visible = false;
            }
            else
            {
                this.class2list.Visible = true;
                this.class2list.DataTextField = "goodstype2";
                this.class2list.DataValueField = "id";
                SqlDataReader reader = this.myshop.fanctiondatareader("select id,goodstype2 from lanvoza_type2 where goodstypeid=" + int.Parse(this.classlist.SelectedItem.Value));
                this.class2list.DataSource = reader;
                this.class2list.DataBind();
                reader.Close();
                // With no sub-categories, class2list is disabled and the third-level drop-down is
                // emptied, so SelectValue then returns -1.
                if (this.class2list.Items.Count <= 0)
                {
                    this.class2list.Enabled = false;
                    this.class3list.Visible = false;
                    this.dropDownclass3List.Items.Clear();
                }
                else
                {
                    this.class2list.Enabled = true;
                    // The first sub-category is used because a freshly bound drop-down starts on
                    // index 0, which is also the item the user sees selected.
                    this.bindclass3list(this.class2list.Items[0].Value, this.class2list.Items[0].Text, this.classlist.SelectedItem.Text);
                }
            }
        }

        private void class2list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the third level for the chosen sub-category; the main category name comes
            // from classlist's current selection.
            this.bindclass3list(this.class2list.SelectedItem.Value, this.class2list.SelectedItem.Text, this.classlist.SelectedItem.Text);
        }

        private void InitializeComponent()
        {
            this.classlist.SelectedIndexChanged += new EventHandler(this.classlist_SelectedIndexChanged);
            this.class2list.SelectedIndexChanged += new EventHandler(this.class2list_SelectedIndexChanged);
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.classlist.DataTextField = "goodstype";
                this.classlist.DataValueField = "id";
                SqlDataReader reader = this.myshop.fanctiondatareader("select ID,goodstype from lanvoza_type");
                this.classlist.DataSource = reader;
                this.classlist.DataBind();
                reader.Close();
                // Inserted after the bind, because DataBind replaces all items.
                this.classlist.Items.Insert(0, "请选择一个主分类");
                // n is read here only on the first request, so setlisttype has to be set before
                // Load for the DataList to start hidden.
                if (this.n == 1)
                {
                    this.class3list.Visible = false;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        public string SelectValue
        {
            get
            {
                if (this.dropDownclass3List.Items.Count <= 0)
                {
                    return "-1";
                }
                return this.dropDownclass3List.SelectedItem.Value;
            }
            set
            {
                if (this.dropDownclass3List.Items.Count > 0)
                {
                    this.dropDownclass3List.Items.FindByValue(value).Selected = true;
                }
            }
        }

        public int setlisttype
        {
            get
            {
                return this.n;
            }
            set
            {
                this.n = value;
            }
        }
    }
}
