/*
 * Breadcrumb panel of the right sidebar that shows the current category path. The parent sets
 * pagename, configname, the three category names and the icon before Load. Page_Load hides the
 * panel when configname + "rightnowtype" is "0"; otherwise it chooses which level rows to show
 * from the page name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
/********************
*说明：系统当前位置
********************/
namespace lanvoza.NET.hishopascx
{
	public class right_nowtype : System.Web.UI.UserControl
	{

		protected System.Resources.ResourceManager rm;
		protected string pagename;
		protected string thegoodstype;
		protected string thegoodstype2;
		protected string thegoodstype3;
        protected string configname;

        protected System.Web.UI.WebControls.Image imagenowtype;
		protected System.Web.UI.WebControls.Panel nowtype;
		protected System.Web.UI.HtmlControls.HtmlTable Goodstype;
		protected System.Web.UI.HtmlControls.HtmlTable Goodstype2;
		protected System.Web.UI.HtmlControls.HtmlTable Goodstype3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.right_nowtype_Lanvoza", typeof(right_nowtype).Assembly);
			if (!Page.IsPostBack)
            {
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "rightnowtype") == "0")
				{
					nowtype.Visible = false;
				}
				else
				{
					nowtype.Visible = true;
					// pagename must be set before Load, because ToLower is called on it.
					// "defaulttype" keeps only the level-one row, "defaulttype2" keeps levels one
					// and two, and "defaulttype3" keeps all three. Any other page, such as
					// "viewgoods", "search" or "search_goodstypeid", hides the whole panel even
					// when the setting allows it.
					switch (pagename.ToLower())
					{
						case "defaulttype":
							Goodstype2.Visible=false;
							Goodstype3.Visible=false;
							break;
						case "defaulttype2":
							Goodstype3.Visible=false;
							break;
						case "defaulttype3":
							break;
						default:
							nowtype.Visible = false;
							break; 
					}
				}
			}
		}


		/// <summary>
		/// 页面名称
		/// </summary>
		public string lanvoza_set_pagename
		{
			set{pagename = value;}
		}

		/// <summary>
		/// 商品大类
		/// </summary>
		public string lanvoza_set_goodstype
		{
			set{thegoodstype = value;}
		}

		/// <summary>
		/// 商品中类
		/// </summary>
		public string lanvoza_set_goodstype2
		{
			set{thegoodstype2 = value;}
		}

		/// <summary>
		/// 商品小类
		/// </summary>
		public string lanvoza_set_goodstype3
		{
			set{thegoodstype3 = value;}
		}

		/// <summary>
		/// 配置名
		/// </summary>
		public string lanvoza_set_configname
		{
			set{configname = value;}
		}

		/// <summary>
		/// 图标：当前位置
		/// </summary>
		public string lanvoza_set_icon_imagenowtype
		{
			// Sets the breadcrumb icon and data-binds the control and its children.
			set{imagenowtype.ImageUrl = value;this.DataBind();}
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
