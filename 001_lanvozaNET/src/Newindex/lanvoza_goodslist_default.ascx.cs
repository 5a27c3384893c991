/*
 * Fills a goods list from cached query results chosen by request parameters. Page_Load reads
 * sqltype, the type ids and the class filters from a parameter object. It then asks
 * hishopcache.GetGoodsList for thelistnum rows starting at startnum and sets the shared cart icon
 * on goods_listtype. When rows come back, it binds them into Goodslist1 with this control's rownum
 * and liststyle.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.hishopascx;
namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	goodslist_default 的摘要说明。
	/// </summary>
	public class goodslist_default : System.Web.UI.UserControl
	{
		private int therownum=2;
		private int thelistnum=10;
		private int themorenum=20;
		private int thestartnum=0;
		private string theliststyle="1";
		private string themoreicon="";
		private string themoretext="更多推荐...";
		private string thegwcicon="";
		private string configname;
		private string sqltype;
		private string typeid;
		private string type2id;
		private string type3id;
		private string thelisttype="list";
		private string classtype;
		private string classtypeid;
		private string searchtype;

		protected System.Web.UI.WebControls.HyperLink leftmore1;
		protected goodslist Goodslist1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected goodslist Goodslist2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			//先取得相应的参数
				//1 参数名
				parameter para=new parameter();
				configname=para.configname;
				//2 信息类别 goods1 品牌 goods2 新闻 napnews
				sqltype=para.sqltype;
				//3 商品类型
				typeid=para.goodstypeid;
				//4 搜索类型
				searchtype=para.searchtype;
				classtype=para.classtype;
				classtypeid=para.classtypeid;

				// An empty goods type id becomes "0" before the cache lookup.
				if(typeid=="")
				{
					typeid="0";
				}
				//5 二级类型
				type2id=para.goodstype2id;
				//6 三级类型
				type3id=para.goodstype3id;

			//goodslist1 --左1
			DataSet typeset;

			hishopcache hishopcache1=new hishopcache();
			// Startnum is already zero-based here; thelistnum defaults to 10 and thelisttype
			// defaults to "list".
			typeset=hishopcache1.GetGoodsList(sqltype,typeid,this.startnum,thelistnum,classtype,classtypeid,thelisttype);

			//增加购物车图标(当使用WAP时，需要使用)
			lanvoza.NET.hishopascx.goods_listtype.theadd2gwcimages=this.thegwcicon;

			// Goodslist1 is bound only when rows exist and the child is present; otherwise the
			// list stays empty.
			if(typeset.Tables[0].Rows.Count>0)
			{
				if(this.Goodslist1!=null)
				{
					this.Goodslist1.lanvoza_set_dataset=typeset;
					this.Goodslist1.rownum=this.rownum;
					this.Goodslist1.liststyle=this.theliststyle;
					this.Goodslist1.lanvoza_bind_list();
				}
			}

			hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore1num");
		}


		public string listtype
		{
			set
			{
				thelisttype=value;
			}
		}
		public string moreicon
		{
			set
			{
				// ResolveUrl maps the path relative to this control before leftmore1 uses it.
				this.leftmore1.ImageUrl=this.ResolveUrl(value);
			}
		}
		public string moretext
		{
			set
			{
				themoretext=value;
			}
		}
		public int rownum
		{
			get
			{
				return therownum;
			}
			set
			{
				therownum=value;
			}
		}
		/// <summary>
		/// Converts a one-based position to a zero-based start: 1 gives 0 and 5 gives 4, while 0 or
		/// a negative value gives 0.
		/// </summary>
		public int startnum
		{
			get
			{
				return thestartnum;
			}
			set
			{
				if(value>0)
				{
					thestartnum=value-1;
				}
				else
				{
					thestartnum=0;
				}
			}
		}
		public int listnum
		{
			set
			{
				thelistnum=value;
			}
		}
		public string liststyle
		{
			set
			{
				theliststyle=value;
			}
		}
		public int morenum
		{
			set
			{
				themorenum=value;
			}
		}
		public string gwcicon
		{
			set
			{
				this.thegwcicon=this.Page.ResolveUrl(value);
			}
		}
		/// <summary>
		/// Forwards the value straight to Goodslist1; if that child is null at this point, the
		/// value is dropped.
		/// </summary>
		public int textnum
		{
			set
			{
				if(this.Goodslist1!=null)
				{
					this.Goodslist1.textnum=value;
				}
			}
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
