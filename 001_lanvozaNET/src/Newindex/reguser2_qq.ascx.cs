/*
 * Exposes the qq text box as a read/write string property; a regular-expression validator is
 * declared alongside it.
 */
using System;

namespace lanvoza.NET.Newindex
{
	public class reguser2_qq : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.TextBox qq;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		public string lanvoza_get_set_qq
		{
			get
			{
				// Whitespace-only input reads back as the four-letter string "null". Any other
				// input is returned as typed, without trimming.
				if(this.qq.Text.Trim()=="")
				{
					return "null";
				}
				return qq.Text;
			}
			set
			{
				qq.Text=value;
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
