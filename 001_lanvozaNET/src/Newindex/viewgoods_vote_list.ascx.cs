/*
 * Lists one page of approved comments for the goods id in the query string, through a DataList and
 * an AspNetPager. The shop helper must be set through lanvoza_set_shopfanction before
 * lanvoza_bind_list runs; the click control does both in its Page_Load. The string properties hold
 * table colors, sizes and icons. The protected helpers turn a row's reply, vote and user id into
 * display HTML.
 */
namespace lanvoza.NET.Newindex{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;

	/// <summary>
	///		viewgoods_vote_list 的摘要说明。
	/// </summary>
	public class viewgoods_vote_list : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		private string _border="0",_width="100%",_cellspacing="0",_cellpadding="0",_leftcolor="#ffffff",_rightcolor="#ffffff",_bordercolor="#ffffff",_useridcolor="#eeeeee";
		private string _datetimecolor="#eeeeee";
		/// <summary>
		/// Holds a path until Page_Load wraps it in an img tag. The icon setter stores an img tag
		/// built from the value without resolving it.
		/// </summary>
		private string _icon = "../images/icon/question.gif";
		private string _icon2 = "";
		/// <summary>
		/// Kept as a plain URL, because getvote builds the img tags itself.
		/// </summary>
		private string _icon3 = "../images/icon/star.gif";
		private int _pagesize = 10;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		private shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
			_icon="<img src='"+ResolveUrl(_icon)+"'>";
			_icon3=ResolveUrl(_icon3);
		}

		/// <summary>
		/// 设置可以操作功能的分类类
		/// </summary>

		public shopfanction lanvoza_set_shopfanction
		{
			set
			{
				myshop=value;
			}
		}

		/// <summary>
		/// 绑定对应的留言列表
		/// </summary>
		public void lanvoza_bind_list()
		{
			int recordCount;
			//获取消息总数
			recordCount = int.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_question where goodsid="+Request.QueryString["goodsid"]+""));
			AspNetPager1.RecordCount =recordCount;
			AspNetPager1.PageSize =pagesize;
			// A numeric page query value selects the page; otherwise the first page.
			if (Request.QueryString["page"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["page"]) ==true)
			{
				AspNetPager1.CurrentPageIndex = int.Parse(Request.QueryString["page"]);
			}
			else
			{
				AspNetPager1.CurrentPageIndex =1;
			}
			// Skips pagesize*(page-1) rows, newest id first. Example: page 3 with 10 per page
			// skips 20 rows and takes the next 10.
			DataSet dsc = myshop.fanctionN2Ndataset("select * from lanvoza_question where auditing=1 and goodsid="+Request.QueryString["goodsid"]+" order by id desc",AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1) , AspNetPager1.PageSize);
			DataList1.DataSource=dsc;
			DataList1.DataBind();
		}

		/// <summary>
		/// 列表边框粗细
		/// </summary>
		public string border
		{
			set
			{
				_border=value;
			}
			get
			{
				return _border;
			}
		}
		/// <summary>
		/// 列表宽度
		/// </summary>
		public string width
		{
			set
			{
				_width=value;
			}
			get
			{
				return _width;
			}
		}
		/// <summary>
		/// 列表边距
		/// </summary>
		public string cellspacing
		{
			set
			{
				_cellspacing=value;
			}
			get
			{
				return _cellspacing;
			}
		}
		public string cellpandding
		{
			set
			{
				_cellpadding=value;
			}
			get
			{
				return _cellpadding;
			}
		}
		/// <summary>
		/// 背景的颜色
		/// </summary>
		public string bgcolor
		{
			set
			{
				_leftcolor=value;
			}
			get
			{
				return _leftcolor;
			}
		}
		public string bgcolor2
		{
			set
			{
				_rightcolor=value;
			}
			get
			{
				return _rightcolor;
			}
		}
		/// <summary>
		/// 列表边框颜色
		/// </summary>
		public string bordercolor
		{
			set
			{
				_bordercolor=value;
			}
			get
			{
				return _bordercolor;
			}
		}
		/// <summary>
		/// 问题图标
		/// </summary>
		public string icon
		{
			set
			{
				_icon="<img src='"+value+"'>";
			}
			get
			{
				return _icon;
			}
		}
		/// <summary>
		/// 回复图标
		/// </summary>
		public string icon2
		{
			set
			{
				_icon2="<img src='"+value+"'>";
			}
			get
			{
				return _icon2;
			}
		}
		/// <summary>
		/// 可选星星图标
		/// </summary>
		public string icon3
		{
			set
			{
				_icon3=value;
			}
			get
			{
				return _icon3;
			}
		}
		/// <summary>
		/// 用户文字颜色
		/// </summary>
		public string useridcolor
		{
			set
			{
				_useridcolor=value;
			}
			get
			{
				return _useridcolor;
			}
		}
		/// <summary>
		/// 时间文字颜色
		/// </summary>
		public string datetimecolor
		{
			set
			{
				_datetimecolor=value;
			}
			get
			{
				return _datetimecolor;
			}
		}

		/// <summary>
		/// Rows per page, default 10, read by lanvoza_bind_list.
		/// </summary>
		public int pagesize
		{
			set
			{
				_pagesize=value;
			}
			get
			{
				return _pagesize;
			}
		}

		/// <summary>
		/// An empty or whitespace-only reply gives an empty string. Otherwise the reply is prefixed
		/// with icon2 (empty unless set) and the reply label.
		/// </summary>
		protected string getanswer(string strings){
			if (strings.Trim()!="")
			{
				return icon2+"管理员回复:"+strings;
			}
			return "";
		}

		/// <summary>
		/// The value is cast straight to int and yields one star img per point. Example: 4 gives
		/// four tags; 0 or less gives an empty string.
		/// </summary>
		protected string getvote(object vote){
			string starhtml="";
			for (int i=0;i<(int)vote;i++)
			{
				starhtml +="<img src='"+icon3+"' border=0>";
			}
			return starhtml;
		}

		/// <summary>
		/// "-1" is the user id stored for comments without a session user; it is shown as the
		/// anonymous label.
		/// </summary>
		protected string verifyuserid(string strings){
			if (strings=="-1")
			{
				return "匿名";
			}
			return strings;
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
