/*
 * Shows the cart item count from Session["gwcgoodsnum"] in the goodsnum literal on every request,
 * postbacks included. With no session value the literal keeps its markup text.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class gwc_goodsnum : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal goodsnum;
		private void Page_Load(object sender, EventArgs e)
		{
			if (Session["gwcgoodsnum"]!=null)
			{
				// The stored object's own ToString output is shown without any number formatting.
				this.goodsnum.Text = Session["gwcgoodsnum"].ToString();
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
