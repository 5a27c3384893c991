/*
 * Exposes the required question text box as a string property that trims on read and writes the
 * raw value.
 */
using System;

namespace lanvoza.NET.Newindex
{

	public class reguser2_question : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox question;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_get_set_question
		{
			get
			{
				// Trimming happens only on read, so spaces in a value set here appear in the box
				// but are dropped when it is read back.
				return question.Text.Trim();
			}
			set
			{
				question.Text=value;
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
