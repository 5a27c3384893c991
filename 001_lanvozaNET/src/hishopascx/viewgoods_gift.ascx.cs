/*
 * Wraps a viewgoods_gift control that lists gift goods. The host passes the goods id and the three
 * type ids through the setters, which go straight to the inner control. On the first request
 * Page_Load sets the list count to 2 and binds, so the ids must be set before this control's Load
 * event to affect what is listed.
 */
namespace lanvoza.NET.hishopascx
{
    using lanvoza.NET.Newindex;
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Viewgoods_gift : UserControl
    {
        protected lanvoza.NET.Newindex.viewgoods_gift Viewgoods_gift1;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                // Set and bound only on the first request; postbacks rely on the inner control
                // keeping its own state.
                this.Viewgoods_gift1.listnum = 2;
                this.Viewgoods_gift1.databind();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Only a pass-through: both get and set read and write the inner control, and no copy is
        /// kept here.
        /// </summary>
        public string setgoodsid
        {
            get
            {
                return this.Viewgoods_gift1.setgoodsid;
            }
            set
            {
                this.Viewgoods_gift1.setgoodsid = value;
            }
        }

        public string setgoodstypeid
        {
            set
            {
                this.Viewgoods_gift1.setgoodstypeid = value;
            }
        }

        public string setgoodstype2id
        {
            set
            {
                this.Viewgoods_gift1.setgoodstype2id = value;
            }
        }

        public string setgoodstype3id
        {
            set
            {
                this.Viewgoods_gift1.setgoodstype3id = value;
            }
        }
    }
}
