/*
 * Shows a product's large image, scaled down to a maximum width while keeping its aspect ratio.
 * The host sets the path and optionally the width, then calls databind.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Drawing;
	using System.Web;


	public class viewgoods_bigimage : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Image bigimage;
		private int _width=205;
		string imageurl;
		//代码经过格式化，为便于阅读
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		public string lanvoza_set_bigimage
		{
			set
			{
				// The path is prefixed with "../" and then resolved against this control's
				// location.
				imageurl=base.ResolveUrl( "../"+value);
			}
		}
		public int width
		{
			set
			{
				this._width=value;
			}
		}
		public void databind()
		{
			bigimage.ImageUrl=imageurl;
			try
			{
				System.Drawing.Bitmap bitmap=new System.Drawing.Bitmap(Server.MapPath(imageurl));
				// Only images at least _width pixels wide are resized; a 410×205 image at width
				// 205 gets height 205×0.5=102.5, truncated to 102.
				if (bitmap.Width>=this._width)
				{
					bigimage.Width=_width;
					bigimage.Height=(int)(this._width*((double)bitmap.Height/(double)bitmap.Width));
				}
				bitmap.Dispose();
			}
			catch
			{
				
			}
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
