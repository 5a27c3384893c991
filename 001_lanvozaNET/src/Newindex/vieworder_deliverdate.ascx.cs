/*
 * Shows a delivery date in one literal, reduced to the current culture's short date form whenever
 * the value parses as a date.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
    public class vieworder_deliverdate : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal deliverdate;

        private void Page_Load(object sender, System.EventArgs e)
        {
            //// 在此处放置用户代码以初始化页面

        }


        public string lanvoza_set_get_deliverdate
        {
            get
            {
                return deliverdate.Text;
            }
            set
            {
                // Encode mode is set before either branch runs, so the raw fallback text is
                // encoded too.
                deliverdate.Mode = LiteralMode.Encode;
                try
                {
                    // A value that includes a time of day loses the time part, and the day is
                    // printed in the server culture's short date pattern.
                    deliverdate.Text = DateTime.Parse(value).ToShortDateString();
                }
                catch
                {
                    // Any parse failure, null included, keeps the original string as the text.
                    deliverdate.Text = value;
                }
            }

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
