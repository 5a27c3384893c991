/*
 * Holds the user id in a Literal, so it is shown as page text rather than an input, and exposes it
 * as a read/write string.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class reguser2_userid : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Literal userid;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_get_set_userid
		{
			get
			{
				return this.userid.Text;
			}
			set
			{
				this.userid.Text=value;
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
