/*
 * Wraps the order's youbian text box and its regular-expression validator in a user control. Its
 * property returns the trimmed text after hishopcheck.hishopcheck_string, and the width and heigth
 * setters size the box.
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

namespace lanvoza.NET.Newindex
{
    public class add2order_fukuan_youbian : System.Web.UI.UserControl
    {
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox youbian;

        private void Page_Load(object sender, EventArgs e)
        {
 
        }
        public string lanvoza_get_set_fukuan_youbian
        {
            // The setter writes the raw value, while only the getter trims it and runs
            // hishopcheck_string, so a value that is set and then read back can differ.
            get { return hishopcheck.hishopcheck_string(youbian.Text.Trim()); }
            set { youbian.Text = value; }
        }

        public int width
        {
            set { youbian.Width = value; }
        }
        public int heigth
        {
            set { youbian.Height = value; }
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
