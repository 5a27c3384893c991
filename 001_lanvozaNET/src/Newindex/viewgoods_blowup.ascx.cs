/*
 * Turns a product image path into a link to viewbigimages.aspx that carries the resolved image
 * URL, and lets the host choose the link's icon. lanvoza_set_bigimage must run before
 * lanvoza_bind_links, which reads the stored URL.
 */
namespace lanvoza.NET.Newindex
{
	using System;

	public class viewgoods_blowup : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink fangdaimage;

		string imageurl;
		//代码经过格式化，为便于阅读
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 绑定放大的图片
		/// </summary>
		public string icon
		{
			set
			{
				// The icon resolves against the page, while the image path resolves against this
				// control with a "../" prefix.
				this.fangdaimage.ImageUrl=this.Page.ResolveUrl(value);
			}
		}
		public string lanvoza_set_bigimage
		{
			set
			{
				imageurl=base.ResolveUrl("../"+value);
			}
		}
		public void lanvoza_bind_links()
		{
			// The resolved image URL becomes the imageurl query value of the link target.
			this.fangdaimage.NavigateUrl= this.Page.ResolveUrl( "viewbigimages.aspx?imageurl="+imageurl);
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
