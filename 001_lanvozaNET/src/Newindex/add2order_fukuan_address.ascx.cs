/*
 * Wraps the address text box so the payee control can read and fill it. The getter passes the
 * typed text through hishopcheck.hishopcheck_string before returning it, while the setter assigns
 * text as given. width and heigth set the box size, and lanvoza_get_clientid gives the box's
 * rendered id for client script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///		add2order_fukuan_address 的摘要说明。
	/// </summary>
    public class add2order_fukuan_address : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected System.Web.UI.WebControls.TextBox address;


        #region 页面所有控件的初始化默认值和变量的赋值
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region 公共方法
        public string lanvoza_get_set_fukuan_address
        {
            get
            {
                return lanvoza.NET.check.hishopcheck.hishopcheck_string(this.address.Text);
            }
            set
            {
                address.Text = value;
            }
        }
        #endregion
        #region CSS属性相关设置
        //设置宽度
        public int width
        {
            set
            {
                // Values are pixels, e.g. 200 gives a box 200px wide.
                address.Width = Unit.Pixel(value);
            }
        }
        //设置高度
        public int heigth
        {
            set
            {
                address.Height = Unit.Pixel(value);
            }
        }
        #endregion

        public string lanvoza_get_clientid
        {
            get
            {
                // ClientID includes naming-container prefixes, so it differs from the server id
                // "address".
                return this.address.ClientID;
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
