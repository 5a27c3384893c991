/*
 * Lets a signed-in user request an advance deposit by creating an order record and then reloading
 * the deposit page. Page_Load finds the payment area, payment mode and amount controls on the page
 * and gives them one shared shopfanction. Both buttons run onclick, which checks the amount and
 * ids, inserts the order and passes its id to hishoppass_CreateOrderSHA. PreRender enables the
 * button only when all three controls exist and both lists have items.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class usermanage_advance_addadvance : System.Web.UI.UserControl
	{
		/// <summary>
		/// One instance serves both payment controls and the insert for the whole request.
		/// </summary>
		private shopfanction myshop=new shopfanction();
		private add2order_paymentarea paymentarea;
		protected System.Web.UI.WebControls.Button Button1;
		private add2order_paymentmode paymentmode;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		private usermanage_advance_addadvance_money advance_money;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.FindControl("add2order_paymentarea")!=null)
			{
				paymentarea=(add2order_paymentarea)Page.FindControl("add2order_paymentarea");
				paymentarea.lanvoza_set_myshop=myshop;
			}
			if (Page.FindControl("add2order_paymentmode")!=null)
			{
				paymentmode=(add2order_paymentmode)Page.FindControl("add2order_paymentmode");
				paymentmode.lanvoza_set_myshop=myshop;
				paymentmode.lanvoza_set_isAutoPostBack=false;
			}
			if (Page.FindControl("usermanage_advance_addadvance_money")!=null)
			{
				advance_money=(usermanage_advance_addadvance_money)Page.FindControl("usermanage_advance_addadvance_money");
			}
			if (Page.IsPostBack!=true)
			{
				// On first load the area list is bound and, if it has items, its change handler
				// runs once as if the first area had been picked.
				paymentarea.lanvoza_bind_list();
				if (paymentarea.lanvoza_get_paymentareacount>0)
				{
					paymentarea.lanvoza_SelectedIndexChanged();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.PreRender += new System.EventHandler(this.usermanage_advance_addadvance_PreRender);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			onclick();
			
		
		}
		void onclick()
		{
			if (advance_money!=null)
			{
				decimal moneyvalue;
				// An amount that does not parse under invariant-culture number rules ends the
				// click silently. Formatting it back with the invariant culture keeps a dot as the
				// decimal mark in the SQL, so 100.50 stays 100.50.
				if (!decimal.TryParse(advance_money.lanvoza_get_addadvance_money,System.Globalization.NumberStyles.Number,System.Globalization.CultureInfo.InvariantCulture,out moneyvalue))
				{
					return;
				}
				string money=moneyvalue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				string areaid=paymentarea.lanvoza_get_paymentareaid;
				string modeid=paymentmode.lanvoza_get_paymentmodeid;
				// Both ids must be numeric before they are placed into the insert.
				if (!hishopcheck.hishopcheck_isnum(areaid)||!hishopcheck.hishopcheck_isnum(modeid))
				{
					return;
				}
				string userid=Session["userid"].ToString().Replace("'","''");
				// Ending with select @@identity makes the returned value the new order's id; type
				// is 1 and the three columns after paymentmode are set to -1.
				string sql="insert into lanvoza_order(userid,goodscountmoney,countmoney,paymentarea,paymentmode,delivergoods,fukuan,consignee,type)values ('"
					+userid+"',"+money+","+money+","+areaid+","+modeid+",-1,-1,-1,1) select @@identity";
				string orderid=myshop.fantionGetvalue(sql);
				hishopcheck hishopcheck1=new hishopcheck();
				hishopcheck1.hishoppass_CreateOrderSHA(orderid);
				Response.Redirect("usermanage_addadvance.aspx",true);
			}
		}
		void checkisnull()
		{
			if (paymentmode!=null&&paymentarea!=null&&advance_money!=null)
			{
				if (paymentarea.lanvoza_get_paymentareacount<=0||paymentmode.lanvoza_get_paymentmodecount<=0)
				{
					Button1.Enabled=false;
				}
				else
				{
					Button1.Enabled=true;
				}
			}
			else
			{
				Button1.Enabled=false;
			}
		}

		private void usermanage_advance_addadvance_PreRender(object sender, System.EventArgs e)
		{
			checkisnull();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}
		/// <summary>
		/// Setting this swaps the text button for an image button showing the given page-resolved
		/// image.
		/// </summary>
		public string image
		{
			set
			{
				Button1.Visible=false;
				ImageButton1.Visible=true;
				ImageButton1.ImageUrl=Page.ResolveUrl(value);
			}
		}


	}
}
