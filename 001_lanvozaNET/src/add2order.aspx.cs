using System;
using System.Web.UI;
using lanvoza.NET.gwc;

namespace lanvoza.NET
{
    /// <summary>
    /// Entry to checkout (linked from the cart, gwc_message and the quick register/login controls).
    /// An empty cart goes back to the cart, a visitor to the quick login page, a member to the
    /// order form add2order_one.aspx.
    /// </summary>
    public class add2order : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            shopgwc mygwc = new shopgwc();
            if (mygwc.gettotalgoods() <= 0)
            {
                this.Response.Redirect("viewgwc.aspx", true);
                return;
            }
            if ((this.Session["userid"] == null) || (this.Session["id"] == null) || (this.Session["isok"] == null) || (this.Session["isok"].ToString() != "ok"))
            {
                this.Response.Redirect("speedlogin.aspx?returnurl=add2order.aspx", true);
                return;
            }
            this.Response.Redirect("add2order_one.aspx", true);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
