/*
 * Shows an error message written by the registration click control. Its property is write-only and
 * replaces any earlier message.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class speedreguser_err : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal err;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		public string lanvoza_set_err
		{
			set
			{
				this.err.Text=value;
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load+=new System.EventHandler(this.Page_Load);
		}
	}
}
