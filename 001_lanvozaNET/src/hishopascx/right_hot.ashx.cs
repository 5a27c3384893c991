/*
 * Shows the hot-items panel of the right sidebar unless its setting turns it off. The parent
 * sidebar sets configname and the icon before this control loads. Page_Load then looks up
 * configname + "righthot" and hides the panel only when the value is exactly "0"; any other value
 * leaves it visible.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：右边系统热点
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_hot : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string configname;
		protected string goodstypeid;

		protected System.Web.UI.WebControls.Image imagehot;
		protected System.Web.UI.WebControls.Panel hot;
		protected lanvoza.NET.Newindex.hot Hot1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_hot_lanvoza", typeof(right_hot).Assembly);
			if (!Page.IsPostBack)
			{
    // For example, configname "defaulttype.aspx." gives the key "defaulttype.aspx.righthot".
    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righthot") == "0")
				{
					hot.Visible=false;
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
		/// 热门
		/// </summary>
		public string lanvoza_set_goodstypeid
		{
			set{goodstypeid = value;}
		}

		/// <summary>
		/// 图标：热点
		/// </summary>
		public string lanvoza_set_icon_imagehot
		{
			// Setting the icon also runs DataBind on this control and its children, including
			// Hot1.
			set{imagehot.ImageUrl=value;this.DataBind();}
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
