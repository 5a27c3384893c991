/*
 * Wraps one phone text box so a registration page can read its value with surrounding spaces
 * removed and write a value back unchanged.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class reguser2_phone : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.TextBox phone;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_get_set_phone
		{
			get
			{
				return phone.Text.Trim();
			}
			set
			{
				phone.Text=value;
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
