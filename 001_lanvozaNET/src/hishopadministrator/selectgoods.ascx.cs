/*
 * A cascade of three category drop-downs ends in a DataList of goods from lanvoza_goods. Choosing
 * a main category fills class2list; if there are sub-categories, the first one fills class3list,
 * and goods are listed for the first third-level entry, or for the sub-category itself when it has
 * no third level. If the main category has no sub-categories, goods are listed for it directly.
 * Choosing a sub-category or a third-level category reruns the lower part of this chain, and err
 * shows a message when a level has no goods.
 */
namespace lanvoza.NET.hishopadministrator
{
    using lanvoza.NET.shop;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public abstract class selectgoods : UserControl
    {
        protected Label err;
        public DropDownList class2list;
        public DropDownList class3list;
        public DropDownList classlist;
        public DataList goodslist;
        private shopfanction myshop = new shopfanction();

        /// <summary>
        /// Fills class3list for one sub-category and then chooses which goods to list. For example,
        /// a sub-category with third-level ids 7 and 9 lists the goods whose goodstype3id is 7.
        /// </summary>
        private void bindclass3list(string goodstype2id)
        {
            this.goodslist.Visible = true;
            this.err.Visible = false;
            this.class3list.DataTextField = "goodstype3";
            this.class3list.DataValueField = "id";
            SqlDataReader reader = this.myshop.fanctiondatareader("select id,goodstype3 from lanvoza_type3 where goodstype2id=" + int.Parse(goodstype2id));
            this.class3list.DataSource = reader;
            this.class3list.DataBind();
            reader.Close();
            // With no third level, class3list is hidden and disabled so the user cannot pick from
            // it, and goods are matched on goodstype2id instead.
            if (this.class3list.Items.Count <= 0)
            {
                this.class3list.Visible = false;
                this.class3list.Enabled = false;
                DataSet set = this.myshop.fanctiondataset("select goodsid,goodsname from lanvoza_goods where goodstype2id=" + int.Parse(goodstype2id));
                // An empty result is not bound; the goods list is hidden instead, so its previous
                // items are not shown.
                if (set.Tables[0].Rows.Count > 0)
                {
                    this.goodslist.DataSource = set;
                    this.goodslist.DataBind();
                }
                else
                {
                    this.goodslist.Visible = false;
                    this.err.Visible = true;
                    this.err.Text = "当前子分类下没有商品";
                }
                // Disposed after DataBind has copied the rows into the DataList items.
                set.Dispose();
            }
            else
            {
                this.class3list.Visible = true;
                this.class3list.Enabled = true;
                DataSet set2 = this.myshop.fanctiondataset("select goodsid,goodsname from lanvoza_goods where goodstype3id=" + int.Parse(this.class3list.Items[0].Value));
                if (set2.Tables[0].Rows.Count > 0)
                {
                    this.goodslist.DataSource = set2;
                    this.goodslist.DataBind();
                }
                else
                {
                    this.goodslist.Visible = false;
                    this.err.Visible = true;
                    this.err.Text = "当前次子分类下没有商品";
                }
                set2.Dispose();
            }
        }

        private void class2list_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bindclass3list(this.class2list.SelectedItem.Value);
        }

        /// <summary>
        /// Lists goods for the chosen third-level category; visibility is reset first so that an
        /// earlier empty result does not keep the list hidden.
        /// </summary>
        private void class3list_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.goodslist.Visible = true;
            this.err.Visible = false;
            DataSet set = this.myshop.fanctiondataset("select goodsid,goodsname from lanvoza_goods where goodstype3id=" + int.Parse(this.class3list.SelectedItem.Value));
            if (set.Tables[0].Rows.Count > 0)
            {
                this.goodslist.DataSource = set;
                this.goodslist.DataBind();
            }
            else
            {
                this.goodslist.Visible = false;
                this.err.Visible = true;
                this.err.Text = "当前次子分类下没有商品";
            }
        }

        private void classlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.err.Visible = false;
            this.goodslist.Visible = true;
            // The placeholder's value equals its text, so this check must come before int.Parse;
            // choosing the placeholder hides all three lower lists.
            if (this.classlist.SelectedItem.Text == "请选择一个主分类")
            {
                this.class2list.Visible = false;
                this.class3list.Visible = false;
                this.goodslist.Visible = false;
            }
            else
            {
                this.class2list.DataTextField = "goodstype2";
                this.class2list.DataValueField = "id";
                SqlDataReader reader = this.myshop.fanctiondatareader("select id,goodstype2 from lanvoza_type2 where goodstypeid=" + int.Parse(this.classlist.SelectedItem.Value));
                this.class2list.DataSource = reader;
                this.class2list.DataBind();
                reader.Close();
                // With no sub-categories, goods are matched on goodstypeid, and an empty result
                // only hides the list without setting err.
                if (this.class2list.Items.Count <= 0)
                {
                    this.class2list.Visible = false;
                    this.class3list.Visible = false;
                    DataSet set = this.myshop.fanctiondataset("select goodsid,goodsname from lanvoza_goods where goodstypeid=" + int.Parse(this.classlist.SelectedItem.Value));
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        this.goodslist.DataSource = set;
                        this.goodslist.DataBind();
                        this.goodslist.Visible = true;
                    }
                    else
                    {
                        this.goodslist.Visible = false;
                    }
                    set.Dispose();
                }
                else
                {
                    this.class2list.Visible = true;
                    this.class2list.Enabled = true;
                    // The first sub-category is used because the freshly bound drop-down starts on
                    // index 0.
                    this.bindclass3list(this.class2list.Items[0].Value);
                }
            }
        }

        private void InitializeComponent()
        {
            this.classlist.SelectedIndexChanged += new EventHandler(this.classlist_SelectedIndexChanged);
            this.class2list.SelectedIndexChanged += new EventHandler(this.class2list_SelectedIndexChanged);
            this.class3list.SelectedIndexChanged += new EventHandler(this.class3list_SelectedIndexChanged);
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
                // Inserted after DataBind, since binding replaces all items; the list therefore
                // starts on the placeholder, and no goods query runs until a real category is
                // chosen.
                this.classlist.Items.Insert(0, "请选择一个主分类");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
