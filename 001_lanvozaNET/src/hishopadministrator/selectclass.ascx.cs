/*
 * Shows the rows of lanvoza_type either in a DataList or in a drop-down, chosen by setlisttype,
 * and lets the host read or set the drop-down's selected id. The host must set setlisttype before
 * Load, because Page_Load reads n only on the first request to pick the display.
 */
namespace lanvoza.NET.hishopadministrator
{
    using lanvoza.NET.shop;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public abstract class selectclass : UserControl
    {
        protected DropDownList dropdownclasslist;
        /// <summary>
        /// A value of 0 binds the DataList and hides the drop-down, 1 binds the drop-down with
        /// goodstype as text and id as value, and any other value binds neither.
        /// </summary>
        private int n = 0;
        public DataList classlist;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                shopfanction function = new shopfanction();
                // The query runs before the switch, so it is issued even when n matches no case.
                DataSet set = function.fanctiondataset("select id,goodstype from lanvoza_type");
                switch (this.n)
                {
                    case 0:
                        this.dropdownclasslist.Visible = false;
                        this.classlist.DataSource = set;
                        this.classlist.DataBind();
                        break;

                    case 1:
                        this.classlist.Visible = false;
                        this.dropdownclasslist.Visible = true;
                        this.dropdownclasslist.DataTextField = "goodstype";
                        this.dropdownclasslist.DataValueField = "id";
                        this.dropdownclasslist.DataSource = set;
                        this.dropdownclasslist.DataBind();
                        break;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Reads and writes the drop-down by id value, so it is meaningful only in mode 1; the
        /// value that is set must be one of the bound ids, or FindByValue returns null.
        /// </summary>
        public string SelectValue
        {
            get
            {
                return this.dropdownclasslist.SelectedItem.Value;
            }
            set
            {
                this.dropdownclasslist.Items.FindByValue(value).Selected = true;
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
