/*
 * Lists the signed-in user's type 0 orders in a paged DataGrid and lets the user flip an order's
 * payment flag, confirm receipt or toggle its state from row buttons. Page_Load checks the
 * session, loads the resources into rm and shares them with a usermanage_order_search control on
 * the page, then on first load sets localized headers and calls bindlist. orderlist_ItemDataBound
 * rewrites each row's cells from the bound row and its state code. orderisok,
 * orderlist_SelectedIndexChanged and the lanvoza_bind_search setter change or re-query orders and
 * rebind, and both row actions first confirm through isuserorder that the id belongs to the
 * session user.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	/// <summary>
	///		usermanage 的摘要说明。
	/// </summary>
	public class usermanage_order_list : cs.myascx
	{
		/// <summary>
		/// Code relies on fixed cell positions: cell 2 holds the payment mode id, 3 the state, 5
		/// and 6 the link buttons, 7 the order id, 8 the message icon and 9 the paid icon.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid orderlist;
		private string strsql;
		/// <summary>
		/// Search control found on the page; it is given this control's rm so both read the same
		/// resource set.
		/// </summary>
		private usermanage_order_search uos;
		/// <summary>
		/// Message control found on the page; it stays null when the page has none, so each use is
		/// guarded.
		/// </summary>
		private usermanage_err ue;
		lanvoza.NET.shop.shopfanction myshop;
		/// <summary>
		/// Created on every request that passes the session check, including postbacks, because the
		/// handlers that change order state use it.
		/// </summary>
		hishoporder myorder;	
		private void Page_Load(object sender, System.EventArgs e)
		{
		
			// 在此处放置用户代码以初始化页面
            if(Session["userid"]!=null&&Session["id"]!=null&&Session["isok"].ToString()=="ok")
            {
				myorder=new hishoporder();
				
                // The icon paths are relative by default; resolving them against this control's
                // location before binding makes the image URLs written into cells correct.
                _icon=base.ResolveUrl(_icon);
                _icon2=base.ResolveUrl(_icon2);
                _icon3=base.ResolveUrl(_icon3);
				// Must run before any rm.GetString call below and before rm is handed to the
				// search control.
				lanvoza_bind_rm("usermanage_order_lanvoza",typeof(usermanage_order_list).Assembly);
				if(this.Page.FindControl("usermanage_order_search")!=null)
				{
					uos=(usermanage_order_search)this.Page.FindControl("usermanage_order_search");
					uos.lanvoza_set_rm=rm;
					uos.DataBind();
				}
				if(this.Page.FindControl("usermanage_err")!=null)
				{
					ue=(usermanage_err)this.Page.FindControl("usermanage_err");
				}

				// Created on every request, because the postback event handlers run after
				// Page_Load and query through it.
				myshop=new shopfanction();
				if(!IsPostBack)
				{
					// Headers are set on first load only; the grid's columns keep them in view
					// state across postbacks.
					orderlist.Columns[0].HeaderText=rm.GetString("orderlist_head_1");
					orderlist.Columns[1].HeaderText=rm.GetString("orderlist_head_2");
					orderlist.Columns[2].HeaderText=rm.GetString("orderlist_head_3");
					orderlist.Columns[3].HeaderText=rm.GetString("orderlist_head_4");
					orderlist.Columns[4].HeaderText=rm.GetString("orderlist_head_5");
					// Binds the markup expressions first; bindlist then binds the grid to its own
					// data source.
					this.DataBind();
					bindlist();

				}
			}
			else
			{
				// Passing true ends the response, so nothing below runs for a signed-out user.
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_order.aspx",true);//跳转到登陆页面
			}
		}

		/// <summary>
		/// Custom paging: VirtualItemCount receives the user's total type 0 order count, then
		/// fanctionN2Ndataset is passed the start row and page size. For example, CurrentPageIndex
		/// 2 with PageSize 10 gives no=20.
		/// </summary>
		private void bindlist()
		{
			orderlist.VirtualItemCount=int.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_order where type=0 and userid='"+Session["userid"].ToString()+"'"));
			int no=0;
			int pages=orderlist.PageSize;
			no=orderlist.CurrentPageIndex*pages;

			DataSet ds=myshop.fanctionN2Ndataset("select id,countmoney,paymentmode,state,datetime,biaoti,message,isreader,inowfukuan from lanvoza_order where userid='"+Session["userid"].ToString()+"' and type=0 order by id desc",no,pages);
			HyperLinkColumn hc=(HyperLinkColumn )orderlist.Columns[0];
			// The format string is rebuilt on every bind so the link points to vieworder.aspx
			// resolved from this page, with {0} taking the column's field value.
			hc.DataNavigateUrlFormatString=this.Page.ResolveUrl("vieworder.aspx")+"?orderid={0}";
			orderlist.DataSource=ds;
			orderlist.DataBind();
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
			this.orderlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.orderlist_PageIndexChanged);
			this.orderlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.orderlist_ItemDataBound);
			this.orderlist.SelectedIndexChanged += new System.EventHandler(this.orderlist_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs for item, alternating and selected rows only; header, footer and pager rows are
		/// left unchanged.
		/// </summary>
		private void orderlist_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType ==ListItemType.Item|| e.Item.ItemType ==ListItemType.SelectedItem || e.Item.ItemType==ListItemType.AlternatingItem )
			{
				DataRowView dr=(DataRowView)e.Item.DataItem;
				
				//修改状态栏为显示“状态”
				LinkButton lb=(LinkButton)e.Item.Cells[6].Controls[1];
				
				// The order id in cell 7 travels as CommandName so orderisok can parse it on
				// postback.
				lb.CommandName=e.Item.Cells[7].Text;
				// When inowfukuan is true the button carries argument 0 and the paid icon is
				// shown, otherwise argument 1; orderisok writes inowfukuan from that argument, so
				// each click flips the flag.
				if(dr["inowfukuan"].ToString()=="True")
				{
					lb.Text=rm.GetString("orderlist_6_text3");
					lb.CommandArgument="0";
					e.Item.Cells[9].Text="<img border=0 src='"+_icon3+"'>";
				}
				else
				{
					lb.Text=rm.GetString("orderlist_6_text2");
					lb.CommandArgument="1";
					e.Item.Cells[9].Text="";
				}
				

				//修改支付方式
				e.Item.Cells[2].Text=myshop.fantionGetvalue("select name from lanvoza_paymentmode where id="+e.Item.Cells[2].Text);
				//修改留言
				if(dr["biaoti"].ToString()!=""||dr["message"].ToString()!="")
				{
					if(dr["isreader"].ToString()=="False")
					{
						e.Item.Cells[8].Text="<a href='#:null'><img border=0 src='"+_icon+"' onclick='showModalDialog(\""+Page.ResolveUrl("~/usermanage_order_viewMessage.aspx")+"?type=order&id="+dr["id"].ToString()+"\",null,\"dialogWidth:500pt;dialogHeight:300pt;status:0\");' ></a>";
					}
					else
					{
						e.Item.Cells[8].Text="<a href='#:null'><img border=0 src='"+_icon2+"' onclick='showModalDialog(\""+Page.ResolveUrl("~/usermanage_order_viewMessage.aspx")+"?type=order&id="+dr["id"].ToString()+"\",null,\"dialogWidth:500pt;dialogHeight:300pt;status:0\");' ></a>";
					}
				}
			
				//处理状态
				string str="";
				LinkButton lb2=(LinkButton)e.Item.Cells[5].Controls[0];
				
				lb2.Text=rm.GetString("orderlist_5_text");
				lb2.Attributes.Add("onclick","return confirm('"+rm.GetString("orderlist_5_alert")+"');");
				
				// The state text in cell 3 selects the label and which buttons stay enabled; an
				// unlisted value leaves str empty and clears the cell. State 3 gives lb argument
				// 2, which orderisok turns into state 4.
				switch(e.Item.Cells[3].Text)
				{
					case "-2":
						str=rm.GetString("orderlist_3_0");
						lb.Enabled=false;
						lb2.Text=rm.GetString("orderlist_5_text2");
						lb2.Attributes.Remove("onclick");
						break;
					case "-1":
						str=rm.GetString("orderlist_3_1");
						lb.Enabled=false;
						lb2.Enabled=false;
						break;
					case "0":
						str=rm.GetString("orderlist_3_2");
						break;
					case "1":
						str=rm.GetString("orderlist_3_3");
						break;
					case "1.5":
						str="部分支付";
						break;
					case "2":
						str=rm.GetString("orderlist_3_4");
						lb.Enabled=false;
						lb2.Enabled=false;
						break;
					case "3":
						str=rm.GetString("orderlist_3_5");
						lb.Text=rm.GetString("orderlist_6_text");
						lb.Attributes.Add("onclick","return confirm('"+rm.GetString("orderlist_6_alert")+"')");
						lb.Enabled=true;
						lb.CommandArgument="2";
						lb2.Enabled=false;
						break;
					case "4":
						lb.Text="";
                     	str=rm.GetString("orderlist_3_6");
						lb.Enabled=false;
						lb2.Enabled=false;
						break;
				}
				e.Item.Cells[3].Text=str;
			}
		}

		private void orderlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Only the page index changes; bindlist fetches that page.
			orderlist.CurrentPageIndex=e.NewPageIndex;
			bindlist();
		}

        /// <summary>
        /// CommandArgument picks the action: 2 sets state 4, 0 clears inowfukuan, anything else
        /// sets it and may mail the shop. An unparsable id or another user's order just rebinds.
        /// </summary>
        protected void orderisok(object sender,CommandEventArgs e)
        {
			//确认订单后做的事情
			long orderid;
			if(!long.TryParse(e.CommandName.Trim(),out orderid)||!isuserorder(orderid))
			{
				bindlist();
				return;
			}
			if(e.CommandArgument.ToString()=="2")
			{
				//进入到收货阶段
				try
				{
					// A failure is reported through ue when present, and the list is still rebound
					// at the end.
					myorder.lanvoza_set_orderstat(orderid.ToString(),4);
				}
				catch
				{
					if(ue!=null)
					{
						ue.lanvoza_set_err=rm.GetString("orderisok_text");
					}
				}
			}
			else if(e.CommandArgument.ToString()=="0")
			{
				myshop.fanctiondatabase("update lanvoza_order set inowfukuan=0 where id="+orderid.ToString()+" and userid='"+Session["userid"].ToString()+"'");
			}
			else
			{
				myshop.fanctiondatabase("update lanvoza_order set inowfukuan=1 where id="+orderid.ToString()+" and userid='"+Session["userid"].ToString()+"'");
                // The mail is sent only when the message_new_isfukuan setting is exactly 1.
                if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_isfukuan")!="")
                    if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_isfukuan")=="1"){
                        lanvoza.NET.tables.ctables t=new lanvoza.NET.tables.ctables();
                        t.lanvoza_sendMail(hishopwebconfig.lanvoza_static_Gethishopwebconfig("email"),"",hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"通知:用户"+Session["userid"].ToString()+"于"+DateTime.Now.ToString()+"声明其"+orderid.ToString()+"号定单己付款");
                    }
			}
			bindlist();
        }
		
		private void orderlist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			long orderid;
			// Toggles the state: any value other than -2 becomes -2, and -2 becomes 0.
			if(!long.TryParse(orderlist.SelectedItem.Cells[7].Text.Trim(),out orderid)||!isuserorder(orderid))
			{
				bindlist();
				return;
			}
			// The unboxing cast requires the state value to come back as a double.
			double state=(double)myshop.fantionGetvalue_object("select state from lanvoza_order where id="+orderid.ToString());

			if(state!=-2)
			{
				myorder.lanvoza_set_orderstat(orderid.ToString(),-2);
			}
			else
			{
				myorder.lanvoza_set_orderstat(orderid.ToString(),0);
			}
			bindlist();
		}

		private bool isuserorder(long orderid)
		{
			// Any count other than "0" counts as owned.
			return myshop.fantionGetvalue("select count(*) from lanvoza_order where type=0 and userid='"+Session["userid"].ToString()+"' and id="+orderid.ToString())!="0";
		}

		/// <summary>
		/// Binds the grid to the one order with that id for this user; non-numeric text searches
		/// for id 0, and the page index resets to 0.
		/// </summary>
		public string lanvoza_bind_search
		{
			set
			{
				long orderid;
				if(!long.TryParse(value,out orderid))
				{
					orderid=0;
				}
				DataSet ds=myshop.fanctiondataset("select id,countmoney,paymentmode,state,datetime,biaoti,message,isreader,inowfukuan from lanvoza_order where type=0 and userid='"+Session["userid"].ToString()+"' and id="+orderid.ToString());
				orderlist.CurrentPageIndex=0;
				orderlist.DataSource=ds;
				orderlist.DataBind();
			}
		}
		/// <summary>
		/// Used in cell 8 when isreader is False; the icon setter replaces it before Page_Load
		/// resolves it.
		/// </summary>
		private string _icon="../images/icon/mail2.gif"; 
		public string icon
		{
			set
			{
				_icon=value;
			}
		}
		/// <summary>
		/// Used in cell 8 when isreader is not False.
		/// </summary>
		private string _icon2="../images/icon/mail3.gif";
		public string icon2
		{
			set
			{
				_icon2=value;
			}
		}
		/// <summary>
		/// Shown in cell 9 when inowfukuan is true.
		/// </summary>
		private string _icon3="../images/icon/dolla.gif";
		public string icon3
		{
			set
			{
				_icon3=value;
			}
		}
	}
}
