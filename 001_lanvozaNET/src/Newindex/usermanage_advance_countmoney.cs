/*
 * Shows an advance balance with two decimals followed by the configured currency text. The balance
 * belongs to the session user or, for an admin, to a user id given in the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;

namespace lanvoza.NET.Newindex
{
	public class usermanage_advance_countmoney : System.Web.UI.UserControl
	{
		
		protected System.Web.UI.WebControls.Literal moneyfu;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.IsPostBack!=true)
			{
				
				// Runs only when a user or admin session exists; otherwise the literal keeps its
				// markup text.
				if (Session["userid"]!=null||((Session["isadmin"]!=null)&&(int)Session["isadmin"]==1))
				{
					
					try
					{
						hishopcheck hishopcheck1=new hishopcheck();
						if ((Session["isadmin"]!=null)&&(int)Session["isadmin"]==1&&Request.QueryString["id"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
						{
							// The .00 format gives two decimals with no forced leading digit, so
							// 0.5 shows .50 and 12 shows 12.00.
							moneyfu.Text=hishopcheck1.hishoppass_getUserAdvance(Request.QueryString["id"]).ToString(".00");
						}
						else
						{
							moneyfu.Text=hishopcheck1.hishoppass_getUserAdvance(Session["id"].ToString()).ToString(".00");
						}
						moneyfu.Text=moneyfu.Text+ " "+hishopwebconfig.lanvoza_static_Gethishopwebconfig("moneyfu");
					}
					catch (Exception exc)
					{
						// Any failure shows the exception message in place of the balance.
						moneyfu.Text=exc.Message;
					}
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
		
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
