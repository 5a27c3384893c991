/*
 * Wraps one required TextBox for a consignee address. lanvoza_get_address returns its trimmed
 * text, e.g. "  Main St " gives "Main St". The width setter parses a unit string such as "200px"
 * or "80%" onto the box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.Newindex;
using lanvoza.NET.Newindex.cs;
namespace lanvoza.NET.Newindex
{
	public class usermanage_moreconsignee_address : myascx
    {
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox address;
        
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Trims leading and trailing whitespace from the box's text.
        /// </summary>
        public string lanvoza_get_address
        {
            get
            {
                return address.Text.Trim();
            }
        }

        public string width
        {

            set
            {
                // Unit.Parse throws a FormatException on a string it cannot read as a unit.
                this.address.Width = Unit.Parse(value);
            }
        }
        #region Web ´°Ìå¼ÇÂ¼ÉèÖÃÉú³ÉµÄ´úÂë
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: ¸ÃµÈ·ûºÅ¶îÍâ¶¨Òå±»£®NET Web ´°Ìå¼ÇÂ¼ÉèÖÃ²úÉú
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// ÉèÖÃ±ØÒªµÄ Designer Ö§³Ö - ²»Òª
        /// ÓÃ´úÂë±à¼­Æ÷ÐÞ¸Ä´Ë·½·¨µÄÄÚÈÝ¡£
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            
        }
        #endregion
    }
}
