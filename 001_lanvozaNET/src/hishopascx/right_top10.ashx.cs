/*
 * Top-10 ranking panel of the right sidebar. The parent sets configname, the SQL condition
 * fragment, the category id and the icon before Load. Page_Load hides the panel only when
 * configname + "righttop10" is exactly "0".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：十大top排行
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_top10 : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string configname;
		protected string sqltype;
		protected string goodstypeid;
        
		protected System.Web.UI.WebControls.Image imagetop10;
		protected System.Web.UI.WebControls.Panel top10;

		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_top10_lanvoza", typeof(right_top10).Assembly);
			if (!Page.IsPostBack)
			{
    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righttop10") == "0")
				{
					top10.Visible = false;
				}
			}
		}

		/// <summary>
		/// 配置名称
		/// </summary>
		public string lanvoza_set_configname
		{
			set{configname = value;}
		}

		/// <summary>
		/// sql判断语句
		/// </summary>
		public string lanvoza_set_sqltype
		{
			// Stored as given: a condition fragment ending in "and", or empty on pages without a
			// category filter.
			set{sqltype = value;}
		}

		/// <summary>
		/// 图标：                   十大排行榜
		/// </summary>
		public string lanvoza_set_icon_imagetop10
		{
			set{imagetop10.ImageUrl = value;this.DataBind();}
		}

		/// <summary>
		/// 某类商品
		/// </summary>
		public string lanvoza_set_goodstypeid
		{
			set{goodstypeid = value;
				// Null, empty or whitespace-only ids become "0", so "" and "  " both end up as
				// "0", while "5" is kept as it is.
				if(goodstypeid == null || goodstypeid.Trim() =="")
				{
					goodstypeid = "0";
				};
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
