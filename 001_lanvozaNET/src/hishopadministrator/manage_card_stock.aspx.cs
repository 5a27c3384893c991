/*
 * Shows an admin grid of goods with stock figures and per-item sales for a chosen period, the
 * current month, week and day, plus total amount labels. A first load with a goodsid query binds
 * only that item. Otherwise the first load runs the "today" handler. Every button handler writes
 * the ViewState keys fromdate, todate and strsql and then calls databind. databind copies those
 * keys into starttime and endtime before binding, because DataGrid2_ItemDataBound reads those
 * fields for every row's queries. get_all_money fills the two total labels.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;

	/// <summary>
	///		manage_card_stock 的摘要说明。
	/// </summary>
	public class manage_card_stock : System.Web.UI.Page
	{
		/// <summary>
		/// Single helper for every query on this page; the grid's per-row handler issues up to
		/// eight queries per row through it.
		/// </summary>
		shopfanction myshop=new shopfanction();
		/// <summary>
		/// MinValue means "no lower bound" throughout this page. The field starts fresh on each
		/// request and is only changed when databind reads ViewState.
		/// </summary>
		DateTime starttime=DateTime.MinValue;
		DateTime endtime=DateTime.Now;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Button search_date;
		protected System.Web.UI.WebControls.Button search_all;
		protected lanvoza.NET.Newindex.System_SelectFromdate System_SelectFromdate1;
		protected lanvoza.NET.Newindex.System_SelectTodate System_SelectTodate1;
		protected System.Web.UI.WebControls.Button search_nowday;
		protected System.Web.UI.WebControls.Button search_nowweek;
		protected System.Web.UI.WebControls.Button search_nowmonth;
		protected System.Web.UI.WebControls.Button search_nowdate;
		protected System.Web.UI.WebControls.Label nowallmoney;
		protected System.Web.UI.WebControls.Label nowalllirun;
		protected System.Web.UI.WebControls.Label nowtype;
		/// <summary>
		/// Scratch array reused for each three-sum query in the row handler; it holds the quantity,
		/// the amount, and the amount minus themoney times quantity.
		/// </summary>
		private Object[] myobject ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				if(Request.QueryString["goodsid"]!=null)
				{
					
					// Nothing is in ViewState on first load, so databind builds the single-item
					// query from the querystring.
					databind();
				}
				else
				{
					// Default view is today's sold goods, produced through the same handler the
					// button uses.
					search_now_Click(search_nowday,System.EventArgs.Empty);
				}

			}

		}
		private void databind()
		{
			// These values must be loaded before DataBind runs, since the row handler builds its
			// date clauses from starttime and endtime.
			if(this.ViewState["fromdate"]!=null)
			{
				starttime=(DateTime)this.ViewState["fromdate"];
			}
			if(this.ViewState["todate"]!=null)
			{
				endtime=(DateTime)this.ViewState["todate"];
			}
			string strsql;
			// strsql is null for the full list and the single item; bindsearchnow stores a period
			// query here so paging keeps it.
			if(this.ViewState["strsql"]==null)
			{
				if(Request.QueryString["goodsid"]!=null)
				{
					int goodsid;
					// An unparsable goodsid leaves 0 in goodsid.
					int.TryParse(Request.QueryString["goodsid"],out goodsid);
					strsql="select goodsid,goodsname,goodskind,stocknum from lanvoza_goods where goodsid="+goodsid;
				}
				else
				{
					strsql="select goodsid,goodsname,goodskind,stocknum from lanvoza_goods order by id desc";
					// Totals are refreshed only for the full listing; the single-item path leaves
					// the labels as they were.
					get_all_money(starttime,endtime);
				}

			}
			else
			{
				strsql=this.ViewState["strsql"].ToString();
			}
			
			DataSet mydataset=myshop.fanctiondataset(strsql);
			DataGrid2.DataSource=mydataset;
			DataGrid2.DataBind();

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
			this.search_date.Click += new System.EventHandler(this.search_date_Click);
			this.search_all.Click += new System.EventHandler(this.search_all_Click);
			this.search_nowdate.Click += new System.EventHandler(this.search_nowdate_Click);
			this.search_nowday.Click += new System.EventHandler(this.search_now_Click);
			this.search_nowweek.Click += new System.EventHandler(this.search_nowweek_Click);
			this.search_nowmonth.Click += new System.EventHandler(this.search_nowmonth_Click);
			this.DataGrid2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid2_PageIndexChanged);
			this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager rows have no DataItem, so only data rows are filled.
			if(e.Item.ItemType==ListItemType.AlternatingItem ||e.Item.ItemType==ListItemType.Item)
			{
				DataRowView dr=(DataRowView) e.Item.DataItem;
				//数量
				if((int)dr["goodskind"]==1)
				{
					e.Item.Cells[2].Text = myshop.fantionGetvalue("select count(*) from lanvoza_card where goodsid="+dr["goodsid"].ToString());
					e.Item.Cells[3].Text = myshop.fantionGetvalue("select count(*) from lanvoza_card where state=0 and goodsid="+dr["goodsid"].ToString());
				}
				else
				{
					e.Item.Cells[8].Visible=false;
					e.Item.Cells[2].Text = "-";
					if((int)dr["stocknum"]==-1)
					{
						e.Item.Cells[3].Text = "无限";
					}
					else
					{
						e.Item.Cells[3].Text = dr["stocknum"].ToString();
					}
				}
				//选定时段
				string strfromdate="";
				string strtodate="";

				// The lower bound uses only the date, while the upper bound keeps the time, so a
				// start of 5 May 14:00 still counts orders from 5 May 00:00.
				if(starttime==DateTime.MinValue)
				{
					strfromdate="";
				}
				else
				{
					strfromdate="  t2.datetime >='"+starttime.ToString("yyyy-MM-dd")+"' and ";
				}
				strtodate=" t2.datetime <='"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' ";
				
				// The first sum has no state filter and only decides between "-" and the detail.
				// The second query keeps orders with state>=2. For example, 3 units at goodsmoney2
				// 10 with themoney 6 gives (3| 30/12), with the amounts formatted in the current
				// culture's currency.
				e.Item.Cells[4].Text=myshop.fantionGetvalue("select sum(t1.goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where  "+strfromdate+strtodate+" and  t1.goodsid="+dr["goodsid"].ToString());
				if(e.Item.Cells[4].Text=="")
				{
					e.Item.Cells[4].Text="-";
				}
				else
				{

					myobject=myshop.fantionGetvalues_object("select sum(t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and "+strfromdate+strtodate+" and  t1.goodsid="+dr["goodsid"].ToString(),3);
					if(myobject[0]!=null && !Convert.IsDBNull(myobject[0]))
					{
						

						e.Item.Cells[4].Text+="(<b>"+ (int) myobject[0]  +"</b>";
					}
					else
					{
						e.Item.Cells[4].Text+="(<b>0</b>";
					}
					if(myobject[1]!=null && !Convert.IsDBNull(myobject[1]))
					{
						e.Item.Cells[4].Text+="| <font color='000099'>"+((decimal)myobject[1]).ToString("C")+"</font>";
					}
					if(myobject[2]!=null && !Convert.IsDBNull(myobject[2]))
					{
						e.Item.Cells[4].Text+="/<font color='ff0000'>"+((decimal)myobject[2]).ToString("C")+"</font>";
					}
					e.Item.Cells[4].Text+=")";
				}
				
				
				//当月销售量
				DateTime d = new DateTime(endtime.Year, endtime.Month, 1, 0, 0, 0, 0);
				e.Item.Cells[5].Text=myshop.fantionGetvalue("select sum(t1.goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d.Date.ToString("yyyy-MM-dd")+"'");
				if(e.Item.Cells[5].Text=="")
				{
					e.Item.Cells[5].Text="-";
				}
				else
				{
					myobject=myshop.fantionGetvalues_object("select sum(t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum)  from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d.Date.ToString("yyyy-MM-dd")+"'",3);
					if(myobject[0]!=null && !Convert.IsDBNull(myobject[0]))
					{
						e.Item.Cells[5].Text+="(<b>"+ (int) myobject[0]  +"</b>";
					}
					else
					{
						e.Item.Cells[5].Text+="(<b>0</b>";
					}
					if(myobject[1]!=null && !Convert.IsDBNull(myobject[1]))
					{
						e.Item.Cells[5].Text+="| <font color='000099'>"+((decimal)myobject[1]).ToString("C")+"</font>";
					}
					if(myobject[2]!=null && !Convert.IsDBNull(myobject[2]))
					{
						e.Item.Cells[5].Text+="/<font color='ff0000'>"+((decimal)myobject[2]).ToString("C")+"</font>";
					}
					e.Item.Cells[5].Text+=")";
				}
				
				//当周销售量
				int noweekday=hishopcheck.lanvoza_getweek(endtime.DayOfWeek);
				// Week window starts at the date of endtime minus the number of days returned by
				// lanvoza_getweek, with the time cut to midnight.
				e.Item.Cells[6].Text=myshop.fantionGetvalue("select sum(t1.goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where  t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+endtime.AddDays(noweekday*-1).Date.ToString("yyyy-MM-dd")+"'");
				if(e.Item.Cells[6].Text=="")
				{
					e.Item.Cells[6].Text="-";
				}
				else
				{

					myobject=myshop.fantionGetvalues_object("select sum(t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum)  from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+endtime.AddDays(noweekday*-1).Date.ToString("yyyy-MM-dd")+"'",3);
					if(myobject[0]!=null && !Convert.IsDBNull(myobject[0]))
					{
						e.Item.Cells[6].Text+="(<b>"+ (int) myobject[0]  +"</b>";
					}
					else
					{
						e.Item.Cells[6].Text+="(<b>0</b>";
					}
					if(myobject[1]!=null && !Convert.IsDBNull(myobject[1]))
					{
						e.Item.Cells[6].Text+="| <font color='000099'>"+((decimal)myobject[1]).ToString("C")+"</font>";
					}
					if(myobject[2]!=null && !Convert.IsDBNull(myobject[2]))
					{
						e.Item.Cells[6].Text+="/<font color='ff0000'>"+((decimal)myobject[2]).ToString("C")+"</font>";
					}
					e.Item.Cells[6].Text+=")";
				}
				
				//当天
				d=new System.DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day,0,0,1,0);
				e.Item.Cells[7].Text=myshop.fantionGetvalue("select sum(t1.goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d.Date.ToString("yyyy-MM-dd HH:mm:ss")+"'");
				if(e.Item.Cells[7].Text=="")
				{
					e.Item.Cells[7].Text="-";
					return;
				}
				else
				{
					myobject=myshop.fantionGetvalues_object("select sum(t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and t1.goodsid="+dr["goodsid"].ToString()+" and t2.datetime<'"+endtime.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d.Date.ToString("yyyy-MM-dd HH:mm:ss")+"'",3);
					
					if(myobject[0]!=null && !Convert.IsDBNull(myobject[0]))
					{
						e.Item.Cells[7].Text+="(<b>"+ (int) myobject[0]  +"</b>";
					}
					else
					{
						e.Item.Cells[7].Text+="(<b>0</b>";
					}
					if(myobject[1]!=null && !Convert.IsDBNull(myobject[1]))
					{
						e.Item.Cells[7].Text+="| <font color='000099'>"+((decimal)myobject[1]).ToString("C")+"</font>";
					}
					if(myobject[2]!=null && !Convert.IsDBNull(myobject[2]))
					{
						e.Item.Cells[7].Text+="/<font color='ff0000'>"+((decimal)myobject[2]).ToString("C")+"</font>";
					}
					e.Item.Cells[7].Text+=")";

				}
				




			}
		}

		private void DataGrid2_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// 在此处放置用户代码以处理页索引更改事件。
			DataGrid2.CurrentPageIndex = e.NewPageIndex; 
			// Rebinding reuses the ViewState query and dates, so the selected period survives
			// paging.
			databind();

		}

		private void search_date_Click(object sender, System.EventArgs e)
		{
			this.nowtype.Text="统计选定日期所有";
			this.ViewState["fromdate"]=DateTime.Parse(System_SelectFromdate1.lanvoza_get_fromdate);
			// The end date is pushed to 23:59:59 so the whole last day is included; DateTime.Parse
			// throws if the picker text is not a date.
			this.ViewState["todate"]=DateTime.Parse(System_SelectTodate1.lanvoza_get_todate).AddHours(23).AddMinutes(59).AddSeconds(59);
			// Clearing strsql makes databind list all goods and recompute totals for the range.
			this.ViewState["strsql"]=null;
			databind();

		}

		private void search_all_Click(object sender, System.EventArgs e)
		{
			this.nowtype.Text="统计所有";
			// With both keys cleared, starttime stays MinValue and endtime is the request time.
			this.ViewState["fromdate"]=null;
			this.ViewState["todate"]=null;
			this.ViewState["strsql"]=null;
			databind();
		}

		private void search_now_Click(object sender, System.EventArgs e)
		{
			// 核算当天
			
			this.nowtype.Text="统计当天销售的商品";
			// The dates are cleared, so the per-row period column has no lower bound, while the
			// list and totals use only today.
			this.ViewState["fromdate"]=null;
			this.ViewState["todate"]=null;

			// One second past midnight; with the strict ">" in bindsearchnow this excludes orders
			// stamped exactly at midnight.
			DateTime fromdate=new System.DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day,0,0,1,0);
			// endtime is still its initializer value, DateTime.Now, because databind has not run
			// yet.
			DateTime todate=endtime;
			bindsearchnow(fromdate,todate);

		}

		private void search_nowdate_Click(object sender, System.EventArgs e)
		{
			// 核算指定日期

			this.nowtype.Text="统计选定日期销售的商品";
			this.ViewState["fromdate"]=DateTime.Parse(System_SelectFromdate1.lanvoza_get_fromdate);
			this.ViewState["todate"]=DateTime.Parse(System_SelectTodate1.lanvoza_get_todate).AddHours(23).AddMinutes(59).AddSeconds(59);
			// Keeping the dates in ViewState makes the per-row period column match the listed
			// range.
			bindsearchnow((DateTime)this.ViewState["fromdate"],(DateTime)this.ViewState["todate"]);
			
		}

		private void bindsearchnow(DateTime d1,DateTime d2)
		{
			// Lists each item ordered in the window with islipin=0, regardless of order state. The
			// page index is reset because the new result may have fewer pages than the current
			// index.
			this.ViewState["strsql"]="select DISTINCT t1.goodsid,t1.goodsname,t3.goodskind,t3.stocknum from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid join lanvoza_goods t3 on t3.goodsid=t1.goodsid where t1.islipin=0 and t2.datetime<'"+d2.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d1.ToString("yyyy-MM-dd HH:mm:ss")+"'";
			this.DataGrid2.CurrentPageIndex=0;
			

			databind();
			// Totals run after binding over the same window, but only on orders with state>=2.
			get_all_money(d1,d2);
			
		}

		private void search_nowweek_Click(object sender, System.EventArgs e)
		{
			this.nowtype.Text="统计当周销售的商品";
			// 本周
			this.ViewState["fromdate"]=null;
			this.ViewState["todate"]=null;

			int noweekday=hishopcheck.lanvoza_getweek(endtime.DayOfWeek);
			// Unlike the grid's week column, this keeps the current time of day in the start
			// value.
			DateTime fromdate=System.DateTime.Now.AddDays(noweekday*-1);
			DateTime todate=endtime;
			bindsearchnow(fromdate,todate);
		}

		private void search_nowmonth_Click(object sender, System.EventArgs e)
		{
			// 统计本月
			this.nowtype.Text="统计当月销售的商品";
			this.ViewState["fromdate"]=null;
			this.ViewState["todate"]=null;

			DateTime d = new DateTime(endtime.Year, endtime.Month, 1, 0, 0, 0, 0);
			DateTime fromdate=d;
			DateTime todate=endtime;
			bindsearchnow(fromdate,todate);	
		}
		
		private void get_all_money(DateTime d1,DateTime d2)
		{
			Object[] myresult;
			// With no start date only the upper bound is applied, so totals cover everything
			// before d2.
			if(d1==DateTime.MinValue)
			{
				myresult=myshop.fantionGetvalues_object("select sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and t2.datetime<'"+d2.ToString("yyyy-MM-dd HH:mm:ss")+"'",2);
			}
			else
			{
				myresult=myshop.fantionGetvalues_object("select sum(t1.goodsmoney2*t1.goodsnum),sum(t1.goodsmoney2*t1.goodsnum-t1.themoney*goodsnum) from lanvoza_orderitem t1 join lanvoza_order t2 on t2.id=t1.orderid where t2.state>=2 and t2.datetime<'"+d2.ToString("yyyy-MM-dd HH:mm:ss")+"' and t2.datetime>'"+d1.ToString("yyyy-MM-dd HH:mm:ss")+"'",2);
			}
			// SUM over no rows returns DBNull, which leaves the label empty.
			if(myresult[0]!=null && !Convert.IsDBNull(myresult[0]))
			{
				nowallmoney.Text=((decimal)myresult[0]).ToString("C");
			}
			else
			{
				nowallmoney.Text="";
			}
			if(myresult[1]!=null && !Convert.IsDBNull(myresult[1]))
			{
				nowalllirun.Text=((decimal)myresult[1]).ToString("C");
			}
			else
			{
				nowalllirun.Text="";
			}
		}
		
	}
}
