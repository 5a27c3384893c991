/*
 * Two-step category picker: classlist lists lanvoza_type rows after a placeholder item at index 0,
 * and choosing a main category loads its lanvoza_type2 children. The mode n, set through
 * setlisttype, decides whether the children go into the class2list DataList (0) or into
 * dropDownclass2List (any other value), and err reports a main category without children.
 * SelectValue exposes the chosen child id from the drop-down, or -1 when it holds no items.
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

    public abstract class selectclass2 : UserControl
    {
        protected DropDownList classlist;
        public DataList class2list;
        protected Label err;
        protected DropDownList dropDownclass2List;
        private shopfanction myshop = new shopfanction();
        /// <summary>
        /// Display mode: 0 binds children to class2list, and any other value binds them to
        /// dropDownclass2List.
        /// </summary>
        private int n = 0;

        private void classlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            SqlDataReader reader;
            // Both branches first compare the selected text with the placeholder inserted by
            // Page_Load; choosing the placeholder hides the child list instead of running a query.
            if (this.n == 0)
            {
                this.err.Visible = false;
                if (this.classlist.SelectedItem.Text == "请选择一个主分类")
                {
                    this.class2list.Visible = false;
                }
                else
                {
                    // The placeholder was inserted with text only, so its value equals its text;
                    // the placeholder check above has to run first, or int.Parse would throw
                    // FormatException.
                    reader = this.myshop.fanctiondatareader("select id,goodstype2 from lanvoza_type2 where goodstypeid=" + int.Parse(this.classlist.SelectedItem.Value));
                    this.class2list.Visible = true;
                    this.class2list.DataSource = reader;
                    this.class2list.DataBind();
                    // The reader is closed only after DataBind has copied its rows into the list.
                    reader.Close();
                    // An empty result leaves the list visible but empty and shows err with the
                    // main category's name.
                    if (this.class2list.Items.Count <= 0)
                    {
                        this.err.Visible = true;
                        this.err.Text = "当前主分类 " + this.classlist.SelectedItem.Text + " 下无子分类";
                    }
                }
            }
            else
            {
                this.err.Visible = false;
                if (this.classlist.SelectedItem.Text == "请选择一个主分类")
                {
                    this.dropDownclass2List.Visible = false;
                }
                else
                {
                    reader = this.myshop.fanctiondatareader("select id,goodstype2 from lanvoza_type2 where goodstypeid=" + int.Parse(this.classlist.SelectedItem.Value));
                    // The text and value fields are set on every change, so the drop-down always
                    // shows goodstype2 and carries id as its value.
                    this.dropDownclass2List.DataTextField = "goodstype2";
                    this.dropDownclass2List.DataValueField = "id";
                    this.dropDownclass2List.Visible = true;
                    this.dropDownclass2List.DataSource = reader;
                    this.dropDownclass2List.DataBind();
                    reader.Close();
                    if (this.dropDownclass2List.Items.Count <= 0)
                    {
                        this.err.Visible = true;
                        this.err.Text = "当前主分类 " + this.classlist.SelectedItem.Text + " 下无子分类";
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.classlist.SelectedIndexChanged += new EventHandler(this.classlist_SelectedIndexChanged);
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.classlist.DataTextField = "goodstype";
                this.classlist.DataValueField = "id";
                this.classlist.DataSource = this.myshop.fanctiondataset("select ID,goodstype from lanvoza_type");
                this.classlist.DataBind();
                // Inserted after DataBind, because binding replaces the items; at index 0 it is
                // what the list starts on.
                this.classlist.Items.Insert(0, "请选择一个主分类");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Returns -1 when no child list has been loaded or the chosen main category had no
        /// children; otherwise it returns the selected child id.
        /// </summary>
        public string SelectValue
        {
            get
            {
                if (this.dropDownclass2List.Items.Count <= 0)
                {
                    return "-1";
                }
                return this.dropDownclass2List.SelectedItem.Value;
            }
            set
            {
                // The selection is set only when items exist, and the value must be one of the
                // loaded ids.
                if (this.dropDownclass2List.Items.Count > 0)
                {
                    this.dropDownclass2List.Items.FindByValue(value).Selected = true;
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
                // Mode 1 also switches visibility at once, so setting it before the control
                // renders shows the drop-down in place of the DataList.
                this.n = value;
                if (this.n == 1)
                {
                    this.class2list.Visible = false;
                    this.dropDownclass2List.Visible = true;
                }
            }
        }
    }
}
