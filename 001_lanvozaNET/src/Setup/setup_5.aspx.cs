namespace lanvoza.NET.Setup {
	using System;

	/// <summary>
	///		安装完成:记下商店已安装,首页不再转到安装向导
	/// </summary>
	public class setup_5 : System.Web.UI.Page {
		override protected void OnInit(EventArgs e) {
			this.Load += new System.EventHandler(this.Page_Load);
			base.OnInit(e);
		}

		private void Page_Load(object sender, System.EventArgs e) {
			// Writes setup=1 to hishopwebset.config every time this page loads.
			new lanvoza.NET.tables.ctables().configset("setup","1","hishopwebset.config");
		}
	}
}
