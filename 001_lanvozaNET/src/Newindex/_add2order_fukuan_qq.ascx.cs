/*
 * Wraps one QQ text box and its regular-expression validator as a user control, so an order page
 * can read or prefill the value through lanvoza_get_qq.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace lanvoza.NET.Newindex
{
    public class add2order_fukuan_qq : System.Web.UI.UserControl
    {
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox QQ;

        private void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns QQ.Text exactly as typed, without trimming.
        /// </summary>
        public string lanvoza_get_qq
        {
            get { return QQ.Text; }
            set { QQ.Text = value; }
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
