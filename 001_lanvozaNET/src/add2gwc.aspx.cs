using System;
using System.Web.UI;
using lanvoza.NET.check;
using lanvoza.NET.gwc;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
    /// <summary>
    /// add2gwc.aspx?action=add&amp;goodsid=N puts one product in the cart. The options come from
    /// Session["returntext"] (set by viewgoods_add2gwc); without them the product's default options
    /// are read through Viewgoods_userselect1. Then the cart (or, for single-goods buying, the order)
    /// is shown.
    /// </summary>
    public class add2gwc : Page
    {
        protected lanvoza.NET.Newindex.bind_userselect Viewgoods_userselect1;

        private void Page_Load(object sender, EventArgs e)
        {
            string goodsid = this.Request.QueryString["goodsid"];
            if ((this.Request.QueryString["action"] != "add") || (goodsid == null) || !hishopcheck.hishopcheck_isnum(goodsid))
            {
                this.Response.Redirect("viewgwc.aspx", true);
                return;
            }
            string returntext = (this.Session["returntext"] == null) ? "" : this.Session["returntext"].ToString();
            this.Session["returntext"] = "";
            if (returntext == "")
            {
                shopfanction myshop = new shopfanction();
                this.Viewgoods_userselect1.lanvoza_set_goodsid = goodsid;
                this.Viewgoods_userselect1.lanvoza_set_sessionid = this.Session.SessionID;
                this.Viewgoods_userselect1.lanvoza_set_goodsmoney2 = myshop.fantionGetvalue("select goodsmoney2 from lanvoza_goods where goodsid=" + goodsid);
                this.Viewgoods_userselect1.binduserselect();
                returntext = this.Viewgoods_userselect1.lanvoza_get_defaultReturntext;
                if (returntext == "err-0001")
                {
                    // A required option has no default: the customer must choose it on the product page.
                    this.Response.Redirect("viewgoods.aspx?goodsid=" + goodsid, true);
                    return;
                }
            }
            shopgwc mygwc = new shopgwc();
            string result = mygwc.addgoodstogwc(goodsid, returntext);
            if (result == "ok")
            {
                this.Response.Redirect("viewgwc.aspx?goodsid=" + goodsid, true);
            }
            else if (result == "gotoorder")
            {
                this.Response.Redirect("add2order.aspx", true);
            }
            else
            {
                this.Response.Redirect("nuiversalityErr.aspx?err=" + this.Server.UrlEncode(result) + "&returnurl=" + this.Server.UrlEncode("viewgoods.aspx?goodsid=" + goodsid), true);
            }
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
