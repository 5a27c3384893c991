/*
 * Survey panel of the right sidebar. The parent sets configname, the category id, the title image
 * and an optional small icon before Load. Page_Load shows the panel only when configname +
 * "rightdiaocha" is exactly "1", and in that case passes the small icon on to the inner Vote1
 * control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：右边栏调查
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_vote : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string goodstypeid;
		protected string configname;

        protected System.Web.UI.WebControls.Image Imagediaocha;
		protected System.Web.UI.WebControls.Panel diaocha;
		protected lanvoza.NET.Newindex.vote Vote1;
        /// <summary>
        /// Starts empty; the parent fills it only when its XML icon file has an ICON_vote element.
        /// </summary>
        private string icondiaocha = "";

        private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_vote_Lanvoza", typeof(right_vote).Assembly);
			if (!Page.IsPostBack)
			{
				// Any value other than "1" hides the panel, so this panel is off unless it is
				// switched on.
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "rightdiaocha") != "1")
				{
					diaocha.Visible=false;
				}
				else
				{
					// Vote1 keeps its own icon unless a non-empty value was stored here before
					// Load.
					if(icondiaocha != "")
					{
						Vote1.icon = icondiaocha;
					}
				}
			}
			
		}

		/// <summary>
		/// 某类商品
		/// </summary>
		public string lanvoza_set_goodstypeid
		{
			set{goodstypeid = value;}
		}

		/// <summary>
		/// 配置名称
		/// </summary>
		public string lanvoza_set_configname
		{
			set{configname = value;}
		}

		/// <summary>
		/// 图标：              			参与调查&RIGHT_VOTE_TITLE
		/// </summary>
		public string lanvoza_set_icon_Imagediaocha
		{
			set{Imagediaocha.ImageUrl = value;this.DataBind();}
		}


		/// <summary>
		/// 小图标
		/// </summary>
		public string lanvoza_set_icon_iconciaocha
		{
            // Only stored here; it takes effect in Page_Load, so it must be set before Load, which
            // the parent sidebar does.
            set { icondiaocha = value;}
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
