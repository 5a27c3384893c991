/*
 * Wraps the required repass text box in a property that reads the trimmed text and writes the raw
 * value.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class reguser2_repass : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox repass;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		public string lanvoza_get_set_repass
		{
			get
			{
				// Trimmed on read, so a value made only of spaces reads back as an empty string.
				return repass.Text.Trim();
			}
			set
			{
				repass.Text=value;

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
