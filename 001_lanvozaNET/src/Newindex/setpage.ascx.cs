/*
 * Shows one configured HTML fragment in a Literal, chosen by the type property: types 1 to 3 read
 * setpage_top1 to setpage_top3 and type 4 reads setpage_di1, each converted through
 * hishopcheck.hishopconvert_XML2Html. Afterwards every "~/" in the text is replaced by the
 * application root so embedded links and images resolve from any page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
    public class all_setpage : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;

        private int thetype;
        protected void Page_Load(object sender, EventArgs e)
        {
            // type must be set before Load, for example as a markup attribute; any value outside 1
            // to 4, including the default 0, or an empty setting leaves Literal1 unchanged.
            switch (thetype)
            {
               
                    case 1:
                     if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top1") != "")
                    {
                Literal1.Text = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top1"));
                }
                  break;
                   case 2:
                      if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top2") != "")
                  {
                   Literal1.Text = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top2"));
                  }
                  break;
                  case 3:
                     if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top3") != "")
                {
                 Literal1.Text = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_top3"));
                }
                break;
                case 4:
                    
                    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_di1") != "")
                        {
                         Literal1.Text = hishopcheck.hishopconvert_XML2Html(hishopwebconfig.lanvoza_static_Gethishopwebconfig("setpage_di1"));
                        }
                    break;


            }
           // Runs for every type; with the site at /shop, ResolveUrl("~/") is /shop/, so
           // ~/images/a.gif becomes /shop/images/a.gif.
           Literal1.Text =Literal1.Text.Replace("~/", this.Page.ResolveUrl("~/"));
        }

        public int type
        {
            get { return this.thetype; }
            set { this.thetype = value; }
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
