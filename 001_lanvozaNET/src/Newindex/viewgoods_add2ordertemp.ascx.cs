/*
 * A link to add2ordertemp.aspx for one goods item. The icon property turns the link into an image,
 * and lanvoza_set_goodsid sets the target URL.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewgoods_add2ordertemp 的摘要说明。
	/// </summary>
	public class viewgoods_add2ordertemp : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink add2ordertemp;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		
		}
	
	
			#region 公开属性
			public string icon
		{
			set
			{
				this.add2ordertemp.ImageUrl=this.Page.ResolveUrl(value);
				// With ImageUrl set, HyperLink renders an image and uses Text as its alternate
				// text. Clearing Text leaves only the image with no caption.
				this.add2ordertemp.Text="";
			}
		}
		public string lanvoza_set_goodsid
		{
				// The path goes one folder above the current page, and the value is appended
				// without URL encoding.
				set{this.add2ordertemp.NavigateUrl="../add2ordertemp.aspx?goodsid="+value;}
			
		}
		#endregion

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
	}
}
