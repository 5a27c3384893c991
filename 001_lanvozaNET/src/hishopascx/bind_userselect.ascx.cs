/*
 * Wraps the Newindex bind_userselect control held in Viewgoods_userselect1. Every setter writes
 * straight to it, both getters read from it, and binduserselect delegates to it, so no value is
 * kept here. The inner control therefore has to exist before any member is used, because none of
 * them checks for null.
 */
namespace lanvoza.NET.hishopascx
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using lanvoza.NET.Newindex;

    /// <summary>
    ///		bind_userselect 的摘要说明。
    /// </summary>
    public class bind_userselect : System.Web.UI.UserControl
    {
        /// <summary>
        /// The inner control that every member below forwards to.
        /// </summary>
        protected lanvoza.NET.Newindex.bind_userselect Viewgoods_userselect1;

        private void Page_Load(object sender, System.EventArgs e)
        {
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
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    

            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// 方法名：binduserselect
        /// 功能：绑定bind_userselect.ascx指定商品的参数
        /// </summary>
        public void binduserselect()
        {
            // Binding runs on the inner control with whatever values were set on it before this
            // call.
            Viewgoods_userselect1.binduserselect();
        }
        public string lanvoza_set_goodsmoney2
        {
            set{Viewgoods_userselect1.lanvoza_set_goodsmoney2=value;}
        }
        public string lanvoza_set_sessionid
        {
            set{Viewgoods_userselect1.lanvoza_set_sessionid=value;}
        }
        public string lanvoza_set_gwcid
        {
            set{Viewgoods_userselect1.lanvoza_set_gwcid=value;}
        }
        public string lanvoza_set_goodsid
        {
            set{Viewgoods_userselect1.lanvoza_set_goodsid=value;}
        }
        public string lanvoza_get_returntext
        {
            // Passed back unchanged from the inner control.
            get{return Viewgoods_userselect1.lanvoza_get_returntext;}
        }
        /// <summary>
        /// 属性名称：lanvoza_get_defaultReturntext
        /// 功能：获取bind_userselect控件的ascx控件的hishop_get_defaultReturntext属性值
        /// </summary>
        public string lanvoza_get_defaultReturntext
        {
            get{return Viewgoods_userselect1.lanvoza_get_defaultReturntext;}
        }

    }
}
