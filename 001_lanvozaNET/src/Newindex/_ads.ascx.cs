/*
 * Renders the advert HTML for one ad slot into the adstext literal. Setting adstype runs bindads
 * at once. On the first load, bindads asks lanvoza_ReadAds2Display for the slot's markup unless
 * the slot's config entry is "0", then rewrites the relative paths in that markup for the current
 * page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
    public class ads : System.Web.UI.UserControl
    {
        protected Literal adstext;
        public string _adstype;
        private void Page_Load(object sender, EventArgs e)
        {

        }
        public string adstype
        {
            get { return _adstype; }
            // Binding runs inside this setter rather than in Page_Load, and only when the page is
            // not a postback.
            set
            {
                _adstype = value;
                bindads();
            }
        }
        private void bindads()
        {
            if (this.Page.IsPostBack == false)
            {
                shopfanction myshop = new shopfanction();
                ctables mytables = new ctables();
                parameter ps = new parameter();
                // The config key is ps.configname followed by the slot name, and only the exact
                // value "0" turns the slot off.
                if (!(hishopwebconfig.lanvoza_static_Gethishopwebconfig(ps.configname + adstype) == "0"))
                {
                    string netstring = mytables.lanvoza_ReadAds2Display(adstype, ps.classtype, ps.classtypeid, Request.PhysicalApplicationPath);
                    // The string "null" from the reader means there is no advert, so the literal
                    // is emptied.
                    if (netstring == "null")
                    {
                        adstext.Text = "";
                    }
                    else
                    {
                        // Rewrites "~/", the upimages path and the hishopadministrator path
                        // through ResolveUrl so they resolve from the requesting page.
                        netstring = netstring.Replace("~/", ResolveUrl(""));
                        netstring = netstring.Replace("Lanvoza_adsGOTO.aspx", ResolveUrl("/") + "Lanvoza_adsGOTO.aspx");
                        adstext.Text = netstring.Replace("upimages", ResolveUrl("../upimages")).Replace("hishopadministrator/", ResolveUrl("../hishopadministrator/"));
                    }
                }
                // For "rightads1" the text is replaced with a fixed script tag, which overrides
                // both the config check and the markup read above.
                if (adstype == "rightads1")
                {
                    adstext.Text = "<script language='JavaScript' type='text/JavaScript' src='http://www.ads-vendor.example/ad.aspx'></script>";
                }

            }
        }
        public string lanvoza_get_adstext
        {
            get { return adstext.Text; }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
