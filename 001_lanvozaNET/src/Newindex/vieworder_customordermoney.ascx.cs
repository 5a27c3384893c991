/*
 * Shows a decimal amount as currency text in one literal and parses it back on read, both under
 * the current culture.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
    public class vieworder_customordermoney : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;

        private void Page_Load(object sender, System.EventArgs e)
        {
           //// 在此处放置用户代码以初始化页面
        }

        /// <summary>
        /// Round trip under en-US: 12.5 is stored as "$12.50" and read back as 12.50.
        /// </summary>
        public decimal lanvoza_get_set_customordermoney
        {
            set { Literal1.Text  = value.ToString("c"); }
            // Trim drops surrounding spaces first; an empty text, or one that is not
            // currency-shaped in the current culture, makes decimal.Parse throw FormatException.
            get { return decimal.Parse(Literal1.Text.Trim(), NumberStyles.Currency); }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
