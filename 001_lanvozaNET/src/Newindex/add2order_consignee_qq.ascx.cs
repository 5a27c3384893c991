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
    /// QQ field. Its value is inserted unquoted into SQL by add2order_consignee, which rejects
    /// non-digit text there.
    /// </summary>
    public class add2order_consignee_qq : System.Web.UI.UserControl
    {
        protected TextBox QQ;
        protected RegularExpressionValidator RegularExpressionValidator1;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// สนตฟบอตฤQQบล
        /// </summary>
        public string lanvoza_get_set_consignee_qq
        {
            get
            {
                // Returned raw, with no trim and no hishopcheck_string, unlike the other fields.
                // Surrounding spaces make isdigits fail.
                return this.QQ.Text;
            }
            set
            {
                this.QQ.Text = value;
            }
        }
        /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤฟํถศ
        /// </summary>
        public int width
        {
            set
            {
                QQ.Width = value;
            }
        }

        /// <summary>
        /// ษ่ึรตฅฯ๎ฟ๒ตฤธ฿ถศ
        /// </summary>
        public int heigth
        {
            set
            {
                QQ.Height = value;
            }
        }
        /// <summary>
        /// ษ่ึรม็ลฬตฤฯ๚ิฮ
        /// </summary>
        public bool lanvoza_set_enabled
        {
            set
            {
                QQ.Enabled = value;
                // The format validator is switched together with the box.
                RegularExpressionValidator1.Enabled = value;
            }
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
