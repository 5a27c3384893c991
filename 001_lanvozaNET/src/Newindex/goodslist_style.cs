/*
 * Serves as a base user control that binds a DataSet of goods to a DataList and fills each item's
 * named Literal controls with formatted fields. Callers set lanvoza_get_set_DataSet, and
 * optionally rownum, textnum and the SQL text, before calling bindlist. bindlist attaches
 * DataList_ItemDataBound and binds. The handler fills a control only when the template contains
 * it. The member-price column comes from the session user type, chosen in the constructor.
 */
using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.tables;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	/// goodslist_style 的摘要说明。
	/// </summary>
	/// 
	public class goodslist_style : System.Web.UI.UserControl
	{
		protected System.Data.DataSet myset;
		/// <summary>
		/// These fields are overwritten on every item, so after binding they refer to the last
		/// item's controls only.
		/// </summary>
		private System.Web.UI.WebControls.Literal fuhao;
		private System.Web.UI.WebControls.Literal fuhao2;
		private System.Web.UI.WebControls.Literal goodsname;
		private System.Web.UI.WebControls.Literal goodsmoney;
		private System.Web.UI.WebControls.Literal goodsmoney2;
		private System.Web.UI.WebControls.Literal goodsmoneyname;
		private System.Web.UI.WebControls.Literal goodsmoney2name;
		private System.Web.UI.WebControls.Literal goodsmoneyvipname;
		private System.Web.UI.WebControls.Literal fuhaovip;
		private System.Web.UI.WebControls.Literal goodsmoneyvip;
		private System.Web.UI.WebControls.Literal goodsmoney2_1;
		private System.Web.UI.WebControls.Literal goodstext;
		private System.Web.UI.WebControls.Literal goodsmoneyvip_2;
		/// <summary>
		/// -1 means RepeatColumns is left as the DataList already has it.
		/// </summary>
		protected int _rownum = -1;
		protected string strsql = "";
		protected string theadd2gwcimage = "";
		/// <summary>
		/// The length passed to the goods-text shortening call; 50 unless a page sets textnum.
		/// </summary>
		protected int _textnum=50;
		System.Web.HttpContext mycon;
		/// <summary>
		/// The column read for the member price; it stays "goodsmoney2" unless the session holds a
		/// user money type.
		/// </summary>
		string moneyvip="goodsmoney2";
		
		protected System.Resources.ResourceManager rm=new System.Resources.ResourceManager("lanvoza.NET.hishopascx.goods_listtype_lanvoza",typeof(goodslist_style).Assembly );

		

		public goodslist_style()
		{
			// With no current request there is no session, so moneyvip keeps its default.
			if(System.Web.HttpContext.Current!=null)
			{
				mycon=System.Web.HttpContext.Current;
				if(mycon.Session["usermoneytype"]!=null)
				{
					hishopcheck a=new hishopcheck();
					moneyvip=a.lanvoza_getusermoney_en(mycon.Session["usermoneytype"].ToString());
				}
			}
			
		}

		
		public int rownum
		{set{_rownum=value;}get{return _rownum;}}

	
		
		//传入一个dataset
		public System.Data.DataSet lanvoza_get_set_DataSet
		{set{myset=value;}get{return myset;}}

        //传入一个查询的基本SQL语句
		public string lanvoza_get_set_strsql
		{set{strsql=value;}get{return strsql;}}
		
		//绑定一个dataset,注意不用加载 OnClick_Add2GWC 事件
		public virtual void lanvoza_bind_list(){}
		
		//设置模板,模板文件的物理路径与文件名称
		public virtual void lanvoza_load_ItemIemplate(string Itemplateurl){}
		
		//绑定一个list对象
		public void bindlist(System.Web.UI.WebControls.DataList mylist)
		{
			//设置行分隔数量
			if(rownum!=-1)
				mylist.RepeatColumns=rownum;
			//加载显示处理事件
			mylist.ItemDataBound+= new DataListItemEventHandler(DataList_ItemDataBound);
			//绑定list
			mylist.DataSource=myset;
			// The handler has to be attached before DataBind, because ItemDataBound is raised
			// during binding.
			mylist.DataBind();
		}
		
		//显示多少字
		public int textnum
		{set{_textnum=value;}get{return _textnum;}}

		//图片地址,能显示更多购物车选项
		public string add2gwcimage
		{set{theadd2gwcimage=value;}get{return theadd2gwcimage;}}

		//绑定list时的类型处理事件
		public void DataList_ItemDataBound(System.Object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			System.Web.UI.Control c;
			// When the item wraps a single child, such as a loaded template, controls are searched
			// inside that child; otherwise they are searched in the item itself.
			if( e.Item.Controls.Count==1)
				c=e.Item.Controls[0];
			else
				c=e.Item;
			ctables hishopdb=new ctables();
			System.Data.DataRowView j;
			j=(System.Data.DataRowView)e.Item.DataItem;
			//判断用户注册时，需要什么 会员字段
			string registermoney="";
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name")!=null&&hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name")!="")
				registermoney=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name");
			
			if(c.FindControl("fuhao")!=null)
			{
				fuhao=(System.Web.UI.WebControls.Literal)c.FindControl("fuhao");
				// The symbol comes from the current thread culture, not from the data.
				fuhao.Text=System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
			}
			if(c.FindControl("fuhao2")!=null)
			{
				fuhao2=(System.Web.UI.WebControls.Literal)c.FindControl("fuhao2");
				fuhao2.Text=System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
			}
			if(c.FindControl("fuhaovip")!=null)
			{
				fuhaovip=(System.Web.UI.WebControls.Literal)c.FindControl("fuhaovip");
				fuhaovip.Text=System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
			}
			if(c.FindControl("goodsname")!=null)
			{
				goodsname=(System.Web.UI.WebControls.Literal)c.FindControl("goodsname");
				goodsname.Text=j["goodsname"].ToString();
			}
			if(c.FindControl("goodsmoney")!=null)
			{
				goodsmoney=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoney");
				// The "n2" format gives two decimals with group separators, for example 1234.5
				// becomes "1,234.50" under an en-US culture.
				goodsmoney.Text=((decimal)(j["goodsmoney"])).ToString("n2");
			}
			if(c.FindControl("goodsmoney2")!=null)
			{
				goodsmoney2=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoney2");
				goodsmoney2.Text=((decimal)(j["goodsmoney2"])).ToString("n2");
				// Drops the last two digits and keeps the decimal separator: "1,234.50" becomes
				// "1,234.", so a template can show the cents in a separate literal.
				goodsmoney2.Text=goodsmoney2.Text.Substring(0,goodsmoney2.Text.Length-2);
			}
			if(c.FindControl("goodsmoney2_1")!=null)
			{
				goodsmoney2_1=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoney2_1");
				goodsmoney2_1.Text=((decimal)(j["goodsmoney2"])).ToString("n2");
				// Keeps only the two decimal digits, so "1,234.50" gives "50", pairing with the
				// goodsmoney2 literal.
				goodsmoney2_1.Text=goodsmoney2_1.Text.Substring(goodsmoney2_1.Text.Length-2,2);
			}
			if(c.FindControl("goodsmoneyname")!=null)
			{
				goodsmoneyname=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoneyname");
				
				// Labels come from configuration when it is non-empty, otherwise from the built-in
				// default text.
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyname")!="")
					goodsmoneyname.Text=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyname");
				else
					goodsmoneyname.Text="市场价:";
			}
			if(c.FindControl("goodsmoney2name")!=null)
			{
				goodsmoney2name=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoney2name");
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name")!="")
					goodsmoney2name.Text=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name");
				else
					goodsmoney2name.Text="优惠价:";
			}
			if(c.FindControl("goodsmoneyvipname")!=null)
			{
				goodsmoneyvipname=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoneyvipname");
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyvipname")!="")
					goodsmoneyvipname.Text=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyvipname");
				else
					goodsmoneyvipname.Text="您的价格:";
			}
			if(c.FindControl("goodsmoneyvip")!=null)
			{
				goodsmoneyvip=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoneyvip");
				// Falls back to goodsmoney2 when the member-price column holds DBNull.
				if(j[moneyvip]!=null&&j[moneyvip]!=System.DBNull.Value)
					goodsmoneyvip.Text=((decimal)(j[moneyvip])).ToString("n2");
				else
					goodsmoneyvip.Text=((decimal)(j["goodsmoney2"])).ToString("n2");
				// Splits the price into an integer part and decimals the same way as goodsmoney2
				// and goodsmoney2_1.
				goodsmoneyvip.Text=goodsmoneyvip.Text.Substring(0,goodsmoneyvip.Text.Length-2);
			}
			if(c.FindControl("goodsmoneyvip_2")!=null)
			{
				goodsmoneyvip_2=(System.Web.UI.WebControls.Literal)c.FindControl("goodsmoneyvip_2");
				if(j[moneyvip]!=null&&j[moneyvip]!=System.DBNull.Value)
					goodsmoneyvip_2.Text=((decimal)(j[moneyvip])).ToString("n2");
				else
					goodsmoneyvip_2.Text=((decimal)(j["goodsmoney2"])).ToString("n2");
				goodsmoneyvip_2.Text=goodsmoneyvip_2.Text.Substring(goodsmoneyvip_2.Text.Length-2,2);
			}
			
			if(c.FindControl("goodstext")!=null)
			{
				goodstext=(System.Web.UI.WebControls.Literal)c.FindControl("goodstext");
				hishopcheck a=new hishopcheck();
				// Hands the text, textnum and "..." to hishopcheck's
				// hishopconver_SubStringSBC2DBC, which produces the displayed text.
				goodstext.Text=a.hishopconver_SubStringSBC2DBC(j["goodstext"].ToString(),textnum,"...");
			}
		}
	}
}
