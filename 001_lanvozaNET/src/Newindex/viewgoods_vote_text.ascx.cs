namespace lanvoza.NET.Newindex{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewgoods_vote_text 的摘要说明。
	/// </summary>
	public class viewgoods_vote_text : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox text;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}
		/// <summary>
		/// 设置文本框宽
		/// </summary>
		public int width
		{
			set
			{
				// The int converts to a pixel Unit.
				text.Width=value;
			}
		}
		/// <summary>
		/// 设置文本框高
		/// </summary>
		public int height
		{
			set
			{
				text.Height=value;
			}
		}
		/// <summary>
		/// 获取或设置用户输入的留言
		/// </summary>
		public string lanvoza_get_set_text
		{
			get
			{
				// The raw text is returned. viewgoods_vote_click truncates it and passes it
				// through hishopconver_txt2db before storing it.
				return text.Text;
			}
			set
			{
				text.Text=value;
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
