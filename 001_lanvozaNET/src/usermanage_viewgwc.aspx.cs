/*
 * Shows the current user's cart through the gwc_order_list control, together with its total, and
 * can empty it. On first load with a valid session the page sets the stylesheet and title and
 * binds the list with the control's default listtype. An empty list shows gwcisnull and hides the
 * list, tables and note; otherwise gettotalmoney2 is shown formatted as currency. Without a valid
 * session the request is redirected to loggin.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.gwc;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_viewgwc 的摘要说明。
	/// </summary>
	public class usermanage_viewgwc : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label userID;
		protected System.Web.UI.WebControls.Label id;
		protected System.Web.UI.WebControls.Label totalmoney;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
		protected System.Web.UI.WebControls.Button clean;
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		protected System.Web.UI.WebControls.Label gwcisnull;
		protected System.Web.UI.WebControls.Label zhushi;
        protected System.Web.UI.HtmlControls.HtmlTable allpage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl css;
        protected lanvoza.NET.hishopascx.gwc_order_list Gwc_order_list1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
                // The session check sits inside the !IsPostBack branch, so postbacks such as the
                // clean button do not run it.
                if (Session["userid"] != null && Session["id"] != null && Session["isok"].ToString() == "ok")
				{
                    //css
                    string sls = System.Configuration.ConfigurationSettings.AppSettings["-1"];
					ctables table=new ctables();
                    sls = table.lanvoza_GetStylePath(sls, "GMycss.css");
                    css.InnerHtml = "<LINK href=\"style/" + sls + "\" type=\"text/css\" rel=\"stylesheet\">";
					userID.Text=Session["userid"].ToString();
					titli.InnerHtml="<title>"+System.Configuration.ConfigurationSettings.AppSettings["shopname"]+" - 用户管理 - 当前购物车</title>";
					shopgwc gwc=new shopgwc();
					// listbind must run before getlistnum is read, because getlistnum counts the
					// grid items that are already bound.
					Gwc_order_list1.listbind();
					if(Gwc_order_list1.getlistnum<=0)
					{
						gwcisnull.Visible=true;
						Gwc_order_list1.Visible=false;
						Table3.Visible=false;
						Table4.Visible=false;
						zhushi.Visible=false;
					}
					else
					{
						// Format "C" uses the current culture's currency symbol and decimal
						// places.
						totalmoney.Text=gwc.gettotalmoney2().ToString("C");
					}
				}
				else
				{
					Response.Redirect ("loggin.aspx?ReturnUrl=usermanage_viewgwc.aspx",true);		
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.clean.Click += new System.EventHandler(this.clean_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void clean_Click(object sender, System.EventArgs e)
		{
			shopgwc gwc=new shopgwc();
			gwc.cleangwc();
			// Redirecting to the same page makes a fresh request, so the first-load path runs
			// again and shows the now empty cart; true ends this response.
			Response.Redirect ("usermanage_viewgwc.aspx",true);		
		}

	}
}
