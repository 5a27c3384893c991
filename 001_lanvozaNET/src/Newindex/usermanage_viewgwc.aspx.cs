/*
 * Shopping-cart page. Load requires the userid, id and isok session keys; if any is missing, it
 * redirects to the login page with a ReturnUrl pointing back here. It binds the order list, then
 * either shows the empty-cart label and hides the list and both tables, or shows the cart total.
 * The clean button empties the cart and reloads the page.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
using lanvoza.NET.gwc;
	public class usermanage_viewgwc : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button clean;
		protected System.Web.UI.WebControls.Label totalmoney;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		protected System.Web.UI.WebControls.Label gwcisnull;
		protected gwc_order_list Gwc_order_list1;
		protected shopgwc mygwc;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// mygwc is created on every request, because Load runs before click events and
			// clean_Click depends on this instance.
			mygwc=new shopgwc ();
			lanvoza_bind_rm("usermanage_viewgwc_lanvoza",typeof(usermanage_viewgwc).Assembly);//binding resources

			if(Session["userid"]!=null&&Session["id"]!=null&&Session["isok"]!=null)
			{
                
				Gwc_order_list1.listbind();
			    if(Gwc_order_list1.getlistnum<=0)
				{
					gwcisnull.Visible=true;
					Gwc_order_list1.Visible=false;

					Table3.Visible=false;
					Table4.Visible=false;
				}
				else
				{
					// "C" formats the total as currency using the current culture's symbol and
					// decimal places.
					totalmoney.Text=mygwc.gettotalmoney2().ToString("C");
				}
				
			}
			else
			{
				// Passing true ends the response, so the DataBind below does not run for users who
				// are not logged in.
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_viewgwc.aspx",true);
			}
			this.DataBind();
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
			mygwc.cleangwc();
			// Redirecting back to this page makes a fresh request, so the list and total are
			// rebuilt from the now-empty cart.
			Response.Redirect("usermanage_viewgwc.aspx",true);
		}




	}
}
