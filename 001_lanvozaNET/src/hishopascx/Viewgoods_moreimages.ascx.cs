/*
 * Wraps a viewgoods_moreimages control so a host page can show a product's extra images. Setting
 * lanvoza_set_goodsid passes the id down and binds at once, so the images load whenever the host
 * assigns it.
 */
namespace lanvoza.NET.hishopascx
{
    using lanvoza.NET.Newindex;
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Viewgoods_moreimages : UserControl
    {
        protected viewgoods_moreimages Viewgoods_moreimages1;
        protected string goodsid;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        public string lanvoza_set_goodsid
        {
            // Binding runs inside the setter itself, so each assignment queries and redraws again,
            // and the inner control must already exist.
            set
            {
                this.Viewgoods_moreimages1.lanvoza_set_goodsid = value;
                this.Viewgoods_moreimages1.databind();
            }
        }
    }
}
