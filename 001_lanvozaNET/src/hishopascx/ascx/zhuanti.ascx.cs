/*
 * Lists visible topics with rowtype 0, chosen by page type, and binds them to DataList1. Page_Load
 * takes the config name and goods type from parameter. Type pages show topics joined through
 * lanvoza_zhuantixx whose fanwei equals the goods type, the home page shows those with fanwei 0,
 * and other pages show all such topics without the join. The public properties set the icon markup
 * and the list layout.
 */
namespace lanvoza.NET.hishopascx.ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;
	/// <summary>
	///	zhuanti 的摘要说明。
	///</summary>
	public class zhuanti : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;

		private string theicon="·";
		private string configname;


		private string goodstypeid;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
				
				
				shopfanction myshopfanction =new shopfanction();
				

				lanvoza.NET.hishopascx.parameter MyParamter=new parameter();
				configname=MyParamter.configname;
				goodstypeid=MyParamter.goodstypeid;

				string mysql="";
				
				// Compared exactly as given. The row limit comes from the setting named configname
				// plus "righttextlinksnum", for example "other.righttextlinksnum".
				switch (configname)
				{
					case "defaulttype2.aspx.":
					case "defaulttype3.aspx.":
					case "defaulttype.aspx.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righttextlinksnum")+" lanvoza_zhuanti.* from lanvoza_zhuanti join lanvoza_zhuantixx on lanvoza_zhuantixx.zhuantiid=lanvoza_zhuanti.id where lanvoza_zhuantixx.fanwei="+goodstypeid+" and lanvoza_zhuanti.visible=1 and lanvoza_zhuanti.rowtype=0";
						break;
					case "default.aspx.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righttextlinksnum")+" lanvoza_zhuanti.* from lanvoza_zhuanti join lanvoza_zhuantixx on lanvoza_zhuantixx.zhuantiid=lanvoza_zhuanti.id where lanvoza_zhuantixx.fanwei=0 and lanvoza_zhuanti.visible=1 and lanvoza_zhuanti.rowtype=0 ";
						break;
					case "other.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righttextlinksnum")+" * from lanvoza_zhuanti where  visible=1 and rowtype=0 ";
						break;
				}

				
				System.Data.SqlClient.SqlDataReader mydatareader;
				mydatareader=myshopfanction.fanctiondatareader(mysql);
	
				DataList1.DataSource=mydatareader;
				DataList1.DataBind();
				// The reader is closed once binding has read all of it.
				mydatareader.Close();
			}
		}

		/// <summary>
		/// 设置图标
		/// </summary>
		public string icon
		{
			get
			{
				return theicon;
			}
			set
			{
				// Wraps the given path in an img tag exactly as given; the getter returns "·"
				// until this runs.
				theicon="<img src='"+value+"'>";
			}
		}
		/// <summary>
		/// 设置方向
		/// </summary>
		public int fangxiang
		{
			set
			{
				// A value of 1 lays the items out horizontally; any other value lays them out
				// vertically.
				if (value==1)
				{
					DataList1.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					DataList1.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}

		/// <summary>
		/// 设置列表 排列个数
		/// </summary>
		public int listnum
		{
			set
			{
				// Sets the number of columns DataList1 spreads its items over.
				DataList1.RepeatColumns=value;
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
