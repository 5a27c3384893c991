/*
 * Wraps a free-text box as a user control. lanvoza_get_text returns the trimmed entry, and
 * write-only width and height setters let the host page size the box.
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
    public class add2order_text : System.Web.UI.UserControl
    {
        protected TextBox text;

        private void Page_Load(object sender, EventArgs e)
        {
        }
        public string lanvoza_get_text
        {
            // There is no setter, so the box cannot be prefilled through this property, and input
            // made only of whitespace reads as empty.
            get { return text.Text.Trim(); }
        }
        public int width
        {
            set { text.Width = value; }
        }
        public int height
        {
            set { text.Height = value; }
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
