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
    ///	usermanage_advance_selecttype 的摘要说明。
    /// </summary>
    public class usermanage_advance_selecttype : System.Web.UI.UserControl
    {
        /// <summary>
        /// Type filter list whose values "0" and "1" match the cases of lanvoza_set_type in the
        /// ledger control.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DropDownList1;


        private void Page_Load(object sender, System.EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                // Items are added only on the first request; on postback they come back from view
                // state, so adding again would duplicate them.
                DropDownList1.Items.Add(new ListItem("所有类型", "0"));
                DropDownList1.Items.Add(new ListItem("代理提成", "1"));

            }
        }
        /// <summary>
        /// Returns "0" or "1"; returns an empty string if the list has no items.
        /// </summary>
        public string lanvoza_get_selectype
        {
            get
            {
                return DropDownList1.SelectedValue;
            }
        }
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


    }
}
