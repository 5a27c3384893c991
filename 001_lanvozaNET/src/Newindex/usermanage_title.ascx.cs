/*
 * Builds the account navigation menu. On each load, Page_Load fills a four-column DataTable (icon
 * HTML, caption, target page, extra attribute) with one row per account page and binds it to
 * DataList1. A page is left out when its file name occurs anywhere in the string given to
 * novisible. The icon setters turn image URLs into img tags, so novisible and the icons must be
 * set before Load runs to take effect. The remaining setters write directly to DataList1's layout
 * and styles, so their values are fixed when they are assigned.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		usermanage_title 的摘要说明。
	/// </summary>
	public class usermanage_title : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		private string _visible="";
		private bool _showtext=true;
		private bool _showimage=true;
		/// <summary>
		/// Each field holds a complete img tag built by its setter, or null if the host never set
		/// it; a null icon simply leaves that row's icon column empty.
		/// </summary>
		private string _icon1,_icon2,_icon3,_icon4,_icon5,_icon6,_icon7,_icon8,_icon9,_icon10,_icon11,_icon12,_icon13,_icon14;
		private void Page_Load(object sender, System.EventArgs e)
		{

			DataTable dt=new DataTable();
			dt.Columns.Add("icon");
			dt.Columns.Add("text");
			dt.Columns.Add("links");
			dt.Columns.Add("other");
			// One array is reused for every row because Rows.Add copies the current values into a
			// new row. s[3] is only filled for the last (exit) row, so every earlier row has a
			// null "other" column.
			string[] s=new string[4];
			// The hide test is a plain substring search on _visible. For example,
			// novisible="usermanage_order.aspx,usermanage_exit.aspx" drops both of those rows.
			// When _visible is empty, IndexOf returns -1 and every row is shown.
			if(_visible.IndexOf("usermanage_viewgwc.aspx")==-1)
			{
			  s[0]=icon1;
			  s[1]="我的购物车";
			  s[2]="usermanage_viewgwc.aspx";
              dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_ordertemp.aspx")==-1)
			{
				s[0]=icon2;
				s[1]="收藏夹";
				s[2]="usermanage_ordertemp.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_agentview.aspx")==-1)
			{
				// The third menu row uses icon14, so the icon numbers do not follow the menu
				// order.
				s[0]=icon14;
				s[1]="价格一览";
				s[2]="usermanage_agentview.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_advance.aspx")==-1)
			{
				s[0]=icon3;
				s[1]="预付款";
				s[2]="usermanage_advance.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_order.aspx")==-1)
			{
				s[0]=icon4;
				s[1]="定单查询";
				s[2]="usermanage_order.aspx";
				dt.Rows.Add(s);
			}

			if(_visible.IndexOf("usermanage_info.aspx")==-1)
			{
				s[0]=icon5;
				s[1]="个人信息";
				s[2]="usermanage_info.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_changepass.aspx")==-1)
			{
				s[0]=icon6;
				s[1]="修改密码";
				s[2]="usermanage_changepass.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_point.aspx")==-1)
			{
				s[0]=icon7;
				s[1]="我的积分";
				s[2]="usermanage_point.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_moreconsignee.aspx")==-1)
			{
				s[0]=icon8;
				s[1]="更多收货人";
				s[2]="usermanage_moreconsignee.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_question.aspx")==-1)
			{
				s[0]=icon9;
				s[1]="问题/意见/建议";
				s[2]="usermanage_question.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_register.aspx")==-1)
			{
				s[0]=icon13;
				s[1]="缺货登记";
				s[2]="usermanage_register.aspx";
				dt.Rows.Add(s);
			}
			if(_visible.IndexOf("usermanage_exit.aspx")==-1)
			{
				s[0]=icon10;
				s[1]="退出登陆";
				s[2]="usermanage_exit.aspx";
				// The exit row's "other" column carries an onclick attribute that opens a browser
				// confirm dialog; returning false cancels the navigation.
				s[3]="onclick=\"return confirm('确实要退出登陆吗?')\"";
				dt.Rows.Add(s);
			}
			// These styles are reapplied on every load, so middle vertical alignment holds
			// whatever value was given to align.
			DataList1.ItemStyle.VerticalAlign=System.Web.UI.WebControls.VerticalAlign.Middle;
			DataList1.AlternatingItemStyle.VerticalAlign=System.Web.UI.WebControls.VerticalAlign.Middle;
			DataList1.DataSource=dt;
			DataList1.DataBind();	
		}
		#region 公开属性
		/// <summary>
		/// 排列方向，1_横排列，其他_竖排列
		/// </summary>
		public int fangxiang
		{
	
			set
			{
				
				// Only 1 gives horizontal repetition; 0, negative numbers and every other value
				// fall through to vertical.
				if(value == 1)
				{
					DataList1.RepeatDirection = RepeatDirection.Horizontal;
				}
				else
				{
					DataList1.RepeatDirection = RepeatDirection.Vertical;

				}
			}
		}
		/// <summary>
		/// 设置显示列数
		/// </summary>
		public int listnum
		{
			set
			{
				// The value is passed straight to the DataList: 0 puts all items in one row or
				// column, and a negative value makes the DataList throw.
				DataList1.RepeatColumns = value;
			}

		}
		public string icon1
		{
			set
			{
				// For example, "img/cart.gif" is stored as <img src='img/cart.gif' border=0>. The
				// value is inserted as given, inside single quotes.
				_icon1="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon1;
			}
		}
		public string icon2
		{
			set
			{
				_icon2="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon2;
			}
		}
		public string icon3
		{
			set
			{
				_icon3="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon3;
			}
		}
		public string icon4
		{
			set
			{
				_icon4="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon4;
			}
		}
		public string icon5
		{
			set
			{
				_icon5="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon5;
			}
		}
		public string icon6
		{
			set
			{
				_icon6="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon6;
			}
		}
		public string icon7
		{
			set
			{
				_icon7="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon7;
			}
		}
		public string icon8
		{
			set
			{
				_icon8="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon8;
			}
		}
		public string icon9
		{
			set
			{
				_icon9="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon9;
			}
		}
		public string icon10
		{
			set
			{
				_icon10="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon10;
			}
		}
		public string icon11
		{
			set
			{
				_icon11="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon11;
			}
		}
		public string icon12
		{
			set
			{
				_icon12="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon12;
			}
		}
		public string icon13
		{
			set
			{
				_icon13="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon13;
			}
		}
		public string icon14
		{
			set
			{
				_icon14="<img src='"+value+"' border=0>";
			}
			get
			{
				return _icon14;
			}
		}
		/// <summary>
		///  设置主行的背景色
		/// </summary>
		public string backcolor
		{
			set
			{
				// This colour applies to alternating items (the 2nd, 4th and so on), and
				// backcolor2 colours the rest. ColorTranslator.FromHtml accepts "#RRGGBB" or
				// colour names and throws on a string it cannot parse.
				DataList1.AlternatingItemStyle.BackColor=ColorTranslator.FromHtml(value);
				
			}
		}
		/// <summary>
		/// 设置子行的背景色
		/// </summary>
		public string backcolor2
		{
			set
			{
				DataList1.ItemStyle.BackColor=ColorTranslator.FromHtml(value);
			}
		}
		/// <summary>
		/// 设置父类和子类的显示位置
		/// </summary>
		public string align
		{
			set
			{
				
				// The assigned value is not read; both item styles are set to middle alignment,
				// the same as in Page_Load.
				DataList1.ItemStyle.VerticalAlign=System.Web.UI.WebControls.VerticalAlign.Middle;
				DataList1.AlternatingItemStyle.VerticalAlign=System.Web.UI.WebControls.VerticalAlign.Middle;
			}
		}
		/// <summary>
		/// 设置不显示的标题
		/// </summary>
		public string novisible
		{
			set
			{
				// Stored and searched as a substring in Page_Load, so several file names can be
				// joined in one string with any separator.
				_visible=value;
				
			}

		}
		/// <summary>
		/// 是否显示文本
		/// </summary>
		public bool showtext
		{
			set
			{
				_showtext=value;
			}
			get
			{
				return _showtext;
			}
		}
		/// <summary>
		/// 获取或设置是否显示图片
		/// </summary>
		public bool showimage
		{
			set
			{
				_showimage=value;
			}
			get
			{
				return _showimage;
			}
		}
		/// <summary>
		/// 使用表格布局
		/// </summary>
		public bool repeatlayout
		{
			set
			{
				// true renders the items inside a table; false uses flow layout, with spans and
				// line breaks instead.
				if(value)
				{
					DataList1.RepeatLayout=System.Web.UI.WebControls.RepeatLayout.Table;
				}
				else
				{
					DataList1.RepeatLayout=System.Web.UI.WebControls.RepeatLayout.Flow;

				}

			}

		}
		#endregion
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the Load handler is attached before
		/// the page raises Load.
		/// </summary>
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
