/*
 * Registers Page_Load for the Load event, but the handler is empty, so this class adds no
 * behaviour of its own beyond its markup template.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class navigation_default : System.Web.UI.UserControl
    {
		private void Page_Load(object sender, System.EventArgs e)
		{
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
