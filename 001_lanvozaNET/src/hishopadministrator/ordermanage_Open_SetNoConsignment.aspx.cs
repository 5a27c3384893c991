/*
 * A dialog that records which order items have been shipped. On the first GET with a numeric
 * orderid, Page_Load fills DataGrid1 with items where islipin=0 and Datagrid2 with items where
 * islipin=1. Both ItemDataBound handlers tick the column-6 checkbox from issend2. Button1_Click
 * raises the order state to 2 if it is lower and writes each DataGrid1 checkbox to its row. The
 * same flag is copied to islipin=1 rows that have the same goodsname. The amounts returned by
 * lanvoza_setissend2 are summed and passed to lanvoza_addadvance for the order's user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// ordermanage_Open_SetNoConsignment 的摘要说明。
	/// </summary>
	public class ordermanage_Open_SetNoConsignment : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if((Request.QueryString["orderid"]!=null) && (lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])) && (!this.Page.IsPostBack))
			{
				DataSet ds=myshop.fanctiondataset("select id,goodsname,goodsid,issend2,goodsnum,totalmoney,goodsmoney2 from lanvoza_orderitem where islipin=0 and orderid="+Request.QueryString["orderid"]);
				DataSet tesedatagrid=myshop.fanctiondataset("select id,goodsname,goodsid,issend2,goodsnum,totalmoney,point from lanvoza_orderitem where islipin=1 and orderid="+Request.QueryString["orderid"]);
				DataGrid1.DataSource=ds;
				DataGrid1.DataBind();
				Datagrid2.DataSource=tesedatagrid;
				Datagrid2.DataBind();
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
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Datagrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Datagrid2_ItemDataBound);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// A new instance is created for each page object and shared by Page_Load and
		/// Button1_Click.
		/// </summary>
		lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if((Request.QueryString["orderid"]==null) || !(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])))
			{
				return;
			}
			
			// The state is unboxed as double. A column of any other type makes the cast throw
			// InvalidCastException.
			double orderstate=(double)myshop.fantionGetvalue_object("select state from lanvoza_order where id="+Request.QueryString["orderid"]);

			decimal totalmoney=0;
			hishoporder myorder=new hishoporder();
			// The state is only ever raised: 1.5 becomes 2, and 3 stays 3.
			if(orderstate<2)
			{
				myorder.lanvoza_set_orderstat(Request.QueryString["orderid"],2f);
			}

			int issend2valueint;
			System.Web.UI.WebControls.CheckBox thebox;
			foreach(System.Web.UI.WebControls.DataGridItem item in this.DataGrid1.Items)
			{
				// The checkbox is read as the second control in column 6 of the template, so it
				// must stay at that position in the markup.
				thebox=(CheckBox)item.Cells[6].Controls[1];
				if(thebox.Checked==true)
				{
					issend2valueint=1;
				}
				else
				{
					issend2valueint=0;
				}
				// The first cell's text is passed as the item id. The returned amount adds to
				// totalmoney.
				totalmoney+= myorder.lanvoza_setissend2(item.Cells[0].Text,issend2valueint);
				//根据第一个CollcetionList 的值查询出关联的第二个DataGrid的礼品值
				SqlDataReader thisdataRead=myshop.fanctiondatareader("select id from lanvoza_orderitem where orderid="+Request.QueryString["orderid"]+" and islipin=1 and goodsname='"+item.Cells[1].Text.Replace("'","''")+"'");
				while(thisdataRead.Read())
				{
					totalmoney+=myorder.lanvoza_setissend2(thisdataRead[0].ToString(),issend2valueint);
				}
				// The reader is closed on each pass, before the next row's query is run.
				thisdataRead.Close();
			}

			string userid=myshop.fantionGetvalue("select t1.id from lanvoza_user t1 join lanvoza_order t2 on t1.userid=t2.userid  where t2.id="+Request.QueryString["orderid"]);
			// If the user lookup returns "err", no advance is recorded and the dialog stays open.
			if(userid!="err")
			{
				lanvoza.NET.tables.ctables mytables=new lanvoza.NET.tables.ctables();
				mytables.lanvoza_addadvance(userid,totalmoney,Request.QueryString["orderid"],"部分发货(退款/重付款)");

				// The dialog returns 'ok' to the window that opened it and then closes.
				string refreshstring="<script language=\"javascript\">window.returnValue ='ok';window.close();</script>";
				this.Page.RegisterStartupScript("script1",refreshstring);
			}



		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item) || (e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRowView item=(DataRowView)e.Item.DataItem;
				CheckBox ck=(CheckBox)e.Item.Cells[6].Controls[1];
				// A DBNull issend2 leaves the checkbox in its markup default state.
				if(!(Convert.IsDBNull(item["issend2"])))
				{
					if((bool)item["issend2"]==true)
					{
						ck.Checked=true;
					}
					else
					{
						ck.Checked=false;
					}
				}
			}
		}

		private void Datagrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType ==ListItemType.Item)|| (e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRowView item=(DataRowView)e.Item.DataItem;
				CheckBox ck=(CheckBox)e.Item.Cells[6].Controls[1];
				if(!(Convert.IsDBNull(item["issend2"])))
				{
					if((bool)item["issend2"]==true)
					{
						ck.Checked=true;
					}
					else
					{
						ck.Checked=false;
					}
				}

			}
		}
	}
}
