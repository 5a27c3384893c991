/*
 * Exposes one postal code text box as a read/write string property; a required-field validator and
 * a regular-expression validator are declared alongside it.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class reguser2_postalcode : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator11;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox youbian;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_get_set_postalcode
		{
			get
			{
				// A blank or whitespace-only box reads back as the literal text "null", not an
				// empty string. A non-blank value is returned untrimmed, so " 100 " stays " 100 ".
				if(this.youbian.Text.Trim()=="")
				{
					return "null";
				}
				return youbian.Text;
			}
			set
			{
				youbian.Text=value;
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
