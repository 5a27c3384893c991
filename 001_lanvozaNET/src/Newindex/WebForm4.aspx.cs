/*
 * Test page with two actions. Each load writes two strings straight into the response, ahead of
 * the rendered markup: the word 软件 converted to Traditional Chinese by the VB StrConv helper, and
 * an absolute URL to welcome.aspx. Button1 fills an i800j object with a fixed
 * name=value&name=value string and writes what lanvoza_get_value returns for cardid. The color,
 * icon and style properties only store and return strings in their backing fields, and nothing
 * else in this class reads them.
 */
namespace lanvoza.NET.Newindex {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		WebForm4 的摘要说明。
	/// </summary>
	public class WebForm4 : System.Web.UI.Page {
		/// <summary>
		/// Only the style field starts with a value. The style2 and style3 fields start empty, and
		/// the color and icon fields stay null until they are set.
		/// </summary>
		private string _fontstyle="font-size: 10.5pt;";
		private string _fontstyle2="";
		private string _fontstyle3="";
		private string _color;
		private string _hovercolor;
		private string _hoverbackcolor;
		private string _selectcolor;
		private string _selectbackcolor;
		private string _icon;
		private string _icon2;

		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			Response.Write(Microsoft.VisualBasic.Strings.StrConv("软件",Microsoft.VisualBasic.VbStrConv.TraditionalChinese,0));
			Response.Write("http://"+Request.ServerVariables["SERVER_NAME"]+ResolveUrl("~/welcome.aspx"));
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Button1_Click(object sender, System.EventArgs e) {
			lanvoza.NET.Newindex.cs.i800j i800j=new lanvoza.NET.Newindex.cs.i800j();
			// The text follows the query-string shape, and the next call asks for its cardid
			// entry.
			i800j.thereturn="cardid=abcd&sss=dfss";

			Response.Write(i800j.lanvoza_get_value("cardid"));
		}


		public string color 
		{
			get
			{
				return _color;
			}
			set
			{
				this._color=value;
			}
		}

		public string hovercolor
		{
			get
			{
				return _hovercolor;

			}
			set
			{
				this._hovercolor=value;
			}
		} 

		public string hoverbackcolor 
		{
			get
			{
				return _hoverbackcolor;
			}
			set
			{
				this._hoverbackcolor=value;
			}
		}

		public string selectcolor
		{
			get
			{
				return _selectcolor;
			}
			set
			{
				this._selectcolor=value;
			}
		}

		public string selectbackcolor
		{

			get
			{
				return _selectbackcolor;
			}
			set
			{
				this._selectbackcolor=value;
			}
		}

		public string icon
		{
			get
			{
				return _icon;
			}
			set
			{
				this._icon=value;
			}

		}

		public string icon2
		{
			get
			{
				return _icon2;
			}
			set
			{
				this._icon2=value;
			}
		}

		/// <summary>
		/// 样式
		/// </summary>
		public string style
		{

			get
			{
				return _fontstyle;
			}
			set
			{
				_fontstyle=value;
			}
		}
		public string style2
		{
			//获取点开后的样式
			get
			{
				return _fontstyle2;
			}
			set
			{
				_fontstyle2=value;
			}

		}
		public string style3
		{
			//获取活动标签样式
			get
			{
				return _fontstyle3;
			}
			set
			{
				_fontstyle3=value;
			}

		}
	}
}
