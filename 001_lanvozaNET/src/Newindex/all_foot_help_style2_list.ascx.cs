/*
 * Binds the helpbiaoti titles of the lanvoza_helpxx rows that belong to the num-th help class into
 * DataList1 on the first request. num must be set before Load runs. fangxiang and listnum write
 * straight into DataList1's layout. icon and separator are only stored and handed back by their
 * getters.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class all_foot_help_style2_list : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataList DataList1;
        private int _num = 1;
        /// <summary>
        /// Default icon path, returned by the icon getter until a caller sets another.
        /// </summary>
        private string _icon = "~/images/icon/dot.gif";
        private string theseparator;

		private void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				lanvoza.NET.shop.shopfanction mydb = new lanvoza.NET.shop.shopfanction();
				// The inner TOP (num-1) skip picks one class id: num=2 skips one id and takes the
				// second. The outer IN then returns every detail row of that class.
				System.Data.SqlClient.SqlDataReader mydataread = mydb.fanctiondatareader("SELECT id,helpbiaoti FROM lanvoza_helpxx where helpclassid in (select top 1 id from lanvoza_help WHERE id NOT IN (SELECT TOP " + (num-1) + " id FROM lanvoza_help))");
				this.DataList1.DataSource = mydataread;
				this.DataList1.DataBind();
				// DataBind has read all rows by this point, so the reader can be closed.
				mydataread.Close();
			}
     }

        /// <summary>
        /// 必需是数字
        /// </summary>
        public int num
        {
            get { return _num; }

            set { _num = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public string icon
        {
            get { return _icon; }

            set { _icon = value; }
        }

        /// <summary>
        /// 与前一个分开的分隔符 
        /// </summary>
        public string separator
        {
            get { return theseparator; }
            set { theseparator = value; }
        }

        /// <summary>
        /// 方向1横向
        /// </summary>
        public int fangxiang
        {
            set
            {
                // Only 1 gives horizontal. Every other value, including 0 and negatives, gives
                // vertical.
                if (value == 1)
                {
                    this.DataList1.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
                }
                else
                {
                    this.DataList1.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Vertical;
                }
            }
        }

        /// <summary>
        /// 显示列数
        /// </summary>
        public int listnum
        {
            set
            {
                // Passed through unchanged. DataList treats 0 as no column limit and throws
                // ArgumentOutOfRangeException for negatives.
                this.DataList1.RepeatColumns = value;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
