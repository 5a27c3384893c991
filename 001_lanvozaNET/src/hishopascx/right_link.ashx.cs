/*
 * Shows the friendship-links panel only when its setting is explicitly on. Page_Load reads
 * configname + "rightlinks" and hides the panel for any value other than "1", whereas the hot,
 * top-10 and discount panels hide only on "0". configname must be set before Load, which the
 * parent sidebar does.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：系统友情链接
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_link : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string configname;

		protected System.Web.UI.WebControls.Image imagelink;
		protected System.Web.UI.WebControls.Panel link;

		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_link_lanvoza", typeof(right_link).Assembly);
			if (!Page.IsPostBack)
			{
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"rightlinks") != "1")
				{
					link.Visible=false;
				}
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

		/// <summary>
		/// 图标：友情链接文字显示内的标题
		/// </summary>
		public string lanvoza_set_icon_imagelink
		{
			// Sets the title image and data-binds the control; the parent sidebar calls this while
			// reading its XML icon file.
			set{imagelink.ImageUrl = value;this.DataBind();}
		}

		/// <summary>
		/// 配置文档名
		/// </summary>
		public string lanvoza_set_configname
		{
			set{configname = value;}
		}
	}
}
