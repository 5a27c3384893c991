/*
 * Shows the helpclass text of one lanvoza_help row, picked by position through num, in Literal1 on
 * the first request only. num must be set before Load runs. A query result of "err" leaves the
 * literal unchanged.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class all_foot_help_style2_biaoti : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;
        private int _num = 1;
		private void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				lanvoza.NET.shop.shopfanction mydb = new lanvoza.NET.shop.shopfanction();
				// The subquery skips the first num-1 ids. num=1 gives TOP 0 and returns the first
				// row, and num=3 skips two ids and returns the third row.
				string myselect = mydb.fantionGetvalue("SELECT TOP 1 helpclass FROM lanvoza_help WHERE id NOT IN (SELECT TOP " + (num-1) + " id FROM lanvoza_help)");
				if (myselect!="err")
				{
					this.Literal1.Text = myselect;
				}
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
