/*
 * Discount and special-offer panel of the right sidebar. The parent sets configname, the category
 * id and the icon before Load. Page_Load hides the panel only when configname + "rightyouhui" is
 * exactly "0"; any other value leaves it visible.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：右边栏的打折与特价
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_youhui : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string configname;
		protected string goodstypeid;

		protected System.Web.UI.WebControls.Image imageyouhui;
		protected System.Web.UI.WebControls.Panel youhui;

		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_youhui_lanvoza", typeof(right_youhui).Assembly);
			if (!Page.IsPostBack)
			{
    // For example, configname "default.aspx." gives the key "default.aspx.rightyouhui".
    if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"rightyouhui") == "0")
				{
					youhui.Visible = false;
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
		/// 促销
		/// </summary>
		public string lanvoza_set_goodstypeid
		{
			set{goodstypeid = value;}
		}

		/// <summary>
		/// 图标：打折与特价
		/// </summary>
		public string lanvoza_set_icon_imageyouhui
		{
			// Sets the panel's title image and data-binds the control and its children.
			set{imageyouhui.ImageUrl = value;this.DataBind();}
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
