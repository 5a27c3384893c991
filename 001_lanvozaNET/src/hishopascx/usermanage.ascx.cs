/*
 * Creates the ResourceManager rm for this user-management control from the usermanage_Lanvoza
 * resources in this control's assembly on every Load, for the markup to use.
 */
namespace lanvoza.NET.hishopascx
{
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public abstract class usermanage : UserControl
    {
        protected ResourceManager rm;

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.rm = new ResourceManager("lanvoza.NET.hishopascx.usermanage_Lanvoza", typeof(usermanage).Assembly);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
