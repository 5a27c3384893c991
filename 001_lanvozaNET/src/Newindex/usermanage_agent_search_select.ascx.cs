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
    ///	usermanage_agent_search_select 的摘要说明。
    /// </summary>
    public class usermanage_agent_search_select : cs.myascx
    {
        /// <summary>
        /// Search field choice; its values are used as column names in the list's row filter.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DropDownList1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                // The values must match columns of lanvoza_user, since they go straight into the
                // row filter.
                DropDownList1.Items.Add(new ListItem("姓名","name"));
                DropDownList1.Items.Add(new ListItem("用户名", "userid"));
            }
        }
        /// <summary>
        /// Empty if the list has no items, which the list treats as no search.
        /// </summary>
        public string lanvoza_get_selectvalue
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
