using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    /// <summary>
    /// Name field. Despite its name, lanvoza_set_consignee_name is read as well as written by
    /// add2order_consignee.
    /// </summary>
    public class add2order_consignee_name : System.Web.UI.UserControl
    {
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox name;

        /// <summary>
        /// สนตฟต๋ผ๛ำท
        /// </summary>
        public string lanvoza_set_consignee_name
        {
            get
            {
                // The getter filters through hishopcheck_string; the setter does not.
                return lanvoza.NET.check.hishopcheck.hishopcheck_string(name.Text);
            }
            set
            {
                name.Text = value;
            }
        }

         /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤฟํถศ
        /// </summary>
        public int width
        {
            set
            {
                name.Width = value;
            }
        }

        /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤธ฿ถศ
        /// </summary>
        public int heigth
        {
            set
            {
                name.Height = value;
            }
        }
        /// <summary>
        /// ษ่ึรม็ลฬตฤฯ๚ิฮ
        /// </summary>
        public bool lanvoza_set_enabled
        {
            set
            {
                name.Enabled = value;
                // The required validator follows the box, so a locked name cannot fail the empty
                // check.
                RequiredFieldValidator1.Enabled = value;
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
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

        }
        #endregion
    }
}
