/*
 * Holds the order-list filter controls: a state choice, a payment-mode choice, a text box, two
 * buttons and the order grid. bindpaymentmode fills the payment modes from the database and puts a
 * catch-all entry, valued "all", first and selected.
 */
namespace lanvoza.NET.hishopascx
{
    using lanvoza.NET.shop;
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public abstract class theorderlist : UserControl
    {
        protected RadioButtonList state;
        protected RadioButtonList paymentmode;
        protected TextBox TextBox1;
        protected Button Button1;
        protected Button Button2;
        protected DataGrid orderlist;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        public void bindpaymentmode()
        {
            shopfanction fanction = new shopfanction();
            this.paymentmode.DataTextField = "name";
            this.paymentmode.DataValueField = "id";
            this.paymentmode.DataSource = fanction.fanctiondataset("select id,name from lanvoza_paymentmode");
            this.paymentmode.DataBind();
            // The entry is inserted after DataBind because binding replaces the existing items,
            // which would drop an entry added earlier.
            ListItem item = new ListItem("全部定单", "all");
            this.paymentmode.Items.Insert(0, item);
            this.paymentmode.SelectedIndex = 0;
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
