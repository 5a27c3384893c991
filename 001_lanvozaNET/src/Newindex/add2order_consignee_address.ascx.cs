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
    /// <summary>
    /// Address field. Its value is read back by add2order_consignee for both the insert and the
    /// update.
    /// </summary>
    public class add2order_consignee_address : System.Web.UI.UserControl
    {
        protected TextBox address;
        protected RequiredFieldValidator RequiredFieldValidator1;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// บท๓ตุึท
        /// </summary>
        public string lanvoza_get_set_consignee_address
        {
            get
            {
                // Only the getter passes the text through hishopcheck_string; the setter stores
                // the value as given.
                return hishopcheck.hishopcheck_string(address.Text);
            }
            set
            {
                address.Text = value;
            }
        }

        /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤฟํถศ
        /// </summary>
        public int width
        {
            set
            {
                // The int converts implicitly to a pixel Unit.
                address.Width = value;
            }
        }

        /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤธ฿ถศ
        /// </summary>
        public int heigth
        {
            set
            {
                address.Height = value;
            }
        }
        /// <summary>
        /// ษ่ึรม็ลฬตฤฯ๚ิฮ
        /// </summary>
        public bool lanvoza_set_enabled
        {
            set
            {
                // The required validator is switched together with the box, so a disabled box with
                // copied or empty text cannot block the page.
                address.Enabled = value;
                RequiredFieldValidator1.Enabled = value;
            }
        }
        #region Web Form Designer generated code
        /// <summary>
        /// ต๗ำรมหcs.dllภเตฤหตัม
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.PreRender += new EventHandler(add2order_consignee_address_PreRender);
        }
        #endregion

        private void add2order_consignee_address_PreRender(object sender, EventArgs e)
        {

        }
    }
}
