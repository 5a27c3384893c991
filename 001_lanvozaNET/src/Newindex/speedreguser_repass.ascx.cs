/*
 * Exposes the repeat-password text box so a host can read or set its text through
 * lanvoza_get_set_repass. Page_Load is empty.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class speedreguser_repass : UserControl
    {
        protected TextBox repass;

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        public string lanvoza_get_set_repass
        {
            get
            {
                // Returns the text untrimmed, so it compares character for character with the
                // password box value.
                return this.repass.Text;
            }
            set
            {
                this.repass.Text = value;
            }
        }
    }
}
