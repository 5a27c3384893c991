/*
 * Shows the cart box in the left column unless the config key formed from configname plus
 * "leftclassgwc" is "0". The parent leftclass sets configname and the header image before this
 * control's Load.
 */
using System;
using System.Resources;

namespace lanvoza.NET.hishopascx
{
    public class leftclass_gwc : System.Web.UI.UserControl
    {


        protected System.Web.UI.WebControls.Image imagegwc;
        protected System.Web.UI.WebControls.Panel gwc;


        protected string configname;
        protected System.Resources.ResourceManager rm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Created on every request, but nothing in this control reads from it.
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.leftclass_gwc_lanvoza", typeof(leftclass_gwc).Assembly);
            if (!Page.IsPostBack)
            {

                // This check runs only on the first request. A missing key is not "0", so the box
                // stays visible.
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "leftclassgwc") == "0")
                {
                    gwc.Visible = false;
                    return;
                }
            }

        }

        public string lanvoza_set_configname
        {
            set
            {
                configname = value;
            }
        }


        /// <summary>
        /// Setting the image also rebinds the whole control, once for each assignment.
        /// </summary>
        public string lanvoza_set_icon_imagegwc
        {
            set
            {
                imagegwc.ImageUrl = value;
                this.DataBind();
            }
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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
