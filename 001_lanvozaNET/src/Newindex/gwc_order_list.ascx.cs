/*
 * Shows an order's lines in two grids, with ordinary goods in DataGrid1 and gift rows (islipin=1)
 * in DataGrid2, and the money total for each. The host sets listtype, stoneid and orderid through
 * the write-only properties, then calls listbind, which loads the localized headers, picks a data
 * source and binds. With listtype 0 the rows and totals come from a shopgwc object; any other
 * listtype reads lanvoza_orderitem for the given orderid. Listbind hides the gift grid and Table3
 * when there are no gift rows, or when stoneid is "0".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.gwc;
namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	gwc_order_list 的摘要说明。
	/// </summary>
	public class gwc_order_list : lanvoza.NET.Newindex.cs.myascx
	{
		/// <summary>
		/// A value of 0 takes the rows and totals from the shopgwc object; any other value switches
		/// listbind to the stored order rows.
		/// </summary>
		protected int listtype=0;
		/// <summary>
		/// "-1" is the unset default; any other value selects the second cart branch, and "0" also
		/// hides the gift section.
		/// </summary>
		private string stoneid="-1";
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Read only when listtype is not 0, where it is appended to the SQL text as a number.
		/// </summary>
		protected int orderid;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Label totalgoodsmoney;
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		protected System.Web.UI.WebControls.Label totalgiftmoney;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
		public int setlisttype
		{
			set
			{
				listtype=value;
			}
		}
		public int setorderid
		{
			set
			{
				orderid=value;
			}
		}

		/// <summary>
		/// Counts the goods rows bound in DataGrid1, so the value is 0 until listbind has run.
		/// </summary>
		public int getlistnum
		{
			get
			{
				return DataGrid1.Items.Count;
			}
		}
		public string setstoneid
		{
			set
			{
				stoneid=value;
			}
		}

		/// <summary>
		/// The order matters: the resource manager is bound first, because the headers and the SQL
		/// text below both embed rm strings.
		/// </summary>
		public void listbind()
		{

			// Every rm.GetString below, including those inside the SQL, depends on this call
			// running first.
			lanvoza_bind_rm("gwc_order_list_lanvoza",typeof(gwc_order_list).Assembly);


			DataGrid1.Columns[1].HeaderText=rm.GetString("datagrid_1");
			DataGrid1.Columns[2].HeaderText=rm.GetString("datagrid_2");
			DataGrid1.Columns[3].HeaderText=rm.GetString("datagrid_3");
			DataGrid1.Columns[6].HeaderText=rm.GetString("datagrid_6");
			// Column 6 gets a header but is hidden here, and no later step in listbind makes it
			// visible again.
			DataGrid1.Columns[6].Visible=false;

			DataGrid2.Columns[1].HeaderText=rm.GetString("grid2_header_1");
			DataGrid2.Columns[2].HeaderText=rm.GetString("grid2_header_2");
			DataGrid2.Columns[3].HeaderText=rm.GetString("grid2_header_3");
			DataGrid2.Columns[6].HeaderText=rm.GetString("grid2_header_4");
			// Column 4 of the gift grid reuses the goods grid's datagrid_3 header text.
			DataGrid2.Columns[4].HeaderText=rm.GetString("datagrid_3");

			DataSet gwcset;
			DataSet giftgwcset;
			shopgwc thegwc=new shopgwc();


			if(listtype==0 && stoneid=="-1" )
			{

				//购物车的填写时，程序执行到此，
				//或者未确认时返回购物车列表页也执行到此

				gwcset=thegwc.getallgwcgoods();
	
				giftgwcset=thegwc.getallgwcgift();
		
				DataGrid1.Columns[6].Visible=false;

				DataGrid1.DataSource=gwcset;
				DataGrid1.DataBind();
		

				// Tables[0] must exist; an empty table hides the gift grid together with its
				// surrounding Table3.
				if(giftgwcset.Tables[0].Rows.Count<=0)
				{
					this.DataGrid2.Visible=false;
					this.Table3.Visible=false;
				}
				else
				{
					DataGrid2.DataSource=giftgwcset;
					DataGrid2.DataBind();
				}
			}
			else if(listtype==0 && stoneid!="-1")
			{
				//购物车的填写时，程序执行到此，
				//该页为确定或者修改的页。或者重新显示数据

				gwcset=thegwc.getallgwcgoods(stoneid);

				//确定页利用该列来控制修改时的弹出层是否出现。
				DataGrid1.Columns[6].Visible=false;

				DataGrid1.DataSource=gwcset;
				DataGrid1.DataBind();

				// A stoneid of "0" hides the gift section without loading any gift rows.
				if(stoneid=="0")
				{
					this.DataGrid2.Visible=false;
					this.Table3.Visible=false;

				}
				else
				{
					
					giftgwcset=thegwc.getallgwcgift();

					DataGrid2.DataSource=giftgwcset;	
					DataGrid2.DataBind();
				}


			}
			else
			{

				shopfanction sf=new shopfanction();

				// The SQL builds thetext itself: rows with islipin 1 get the bold note label and
				// the gift text, empty or null text becomes '', and any other text is prefixed
				// with the bold note label. Issend2 is turned into one of two localized strings.
				gwcset=sf.fanctiondataset("select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,case when islipin=1 then '<b>"+rm.GetString("beizhu")+" </b> "+rm.GetString("gift")+"' when thetext='' or thetext is null then '' else '<b>"+rm.GetString("beizhu")+" </b>'+thetext end as thetext,islipin,point,CASE WHEN issend2=1 THEN '"+rm.GetString("issend2_true")+"' ELSE '"+rm.GetString("issend2_false")+"' END as issend2  from lanvoza_orderitem where islipin=0 and orderid="+orderid);

				// Gift rows are ordered by gwcyouhuiid, so rows with the same gwcyouhuiid value
				// come out next to each other.
				giftgwcset=sf.fanctiondataset("select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,CASE when thetext='' or thetext is null then '' else '<b>"+rm.GetString("beizhu")+" </b>'+thetext end as thetext,islipin,gwcyouhuiid,youhuiname,point  from lanvoza_orderitem where islipin=1 and orderid="+orderid +" order by gwcyouhuiid");


				DataGrid1.DataSource=gwcset;
				DataGrid1.DataBind();

				if(giftgwcset.Tables[0].Rows.Count<=0)
				{
					this.DataGrid2.Visible=false;
					this.Table3.Visible=false;
				}
				else
				{
					DataGrid2.DataSource=giftgwcset;
					DataGrid2.DataBind();
				}



			}

			if(listtype==0)
			{
				// The "C" format uses the current culture's currency symbol and decimal places.
				totalgoodsmoney.Text=thegwc.getgoodstotalmoney().ToString("C");
				totalgiftmoney.Text=thegwc.getgifttotalmoney().ToString("C");
			}
			else
			{
				//此为确认页
				shopfanction sf=new shopfanction();

				string thegoodstotalmoney;
				string thegifttotalmoney;

				thegoodstotalmoney=sf.fantionGetvalue("select sum(totalmoney) from lanvoza_orderitem where islipin=0 and orderid="+orderid);
				thegifttotalmoney=sf.fantionGetvalue("select sum(totalmoney) from lanvoza_orderitem where islipin=1 and orderid="+orderid);

				if(thegoodstotalmoney=="")
				{
					thegoodstotalmoney="0";
				}
				if(thegifttotalmoney=="")
				{
					thegifttotalmoney="0";
				}

				totalgoodsmoney.Text=Convert.ToDouble(thegoodstotalmoney).ToString("C");
				totalgiftmoney.Text=Convert.ToDouble(thegifttotalmoney).ToString("C");

			}



		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{


		}

	}
}
