/*
 * Wraps the order's tel text box in a user control. The host page reads the value, trimmed and
 * passed through hishopcheck.hishopcheck_string, and can set the box's size through write-only
 * properties.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;

namespace lanvoza.NET.Newindex
{
    public class add2order_fukuan_tel : System.Web.UI.UserControl
    {
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox tel;

        private void Page_Load(object sender, EventArgs e)
        {
        }
        public string lanvoza_get_set_fukuan_tel
        {
            // Trimming comes first, so input made only of spaces reaches hishopcheck_string as an
            // empty string.
            get { return hishopcheck.hishopcheck_string(tel.Text.Trim()); }
            set { tel.Text = value; }
        }

        public int width
        {
            set { tel.Width = value; }
        }
        public int heigth
        {
            set { tel.Height = value; }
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
