/*
 * Lists goods from lanvoza_goods in a DataGrid that fetches one page of rows at a time, and lets
 * the user filter, sort, edit name, discount and price inline, and delete rows. The filter clause
 * and the two SQL strings (row query and count query) live in view state, and the sort order lives
 * in the nowsort label's text, so they survive postbacks. Every handler changes one piece of that
 * state (page index, edit row, sort or query) and then calls Databind, which rebuilds the SQL,
 * counts the rows, fetches the current page and binds it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using lanvoza.NET.tables;

namespace lanvoza.NET.hishopadministrator
{
	public class viewgoods : System.Web.UI.Page
	{
		/// <summary>
		/// Runs all of this page's SQL: scalar counts through fantionGetvalue, one page of rows
		/// through fanctionN2Ndataset, and updates through fanctiondatabase.
		/// </summary>
		shopfanction myshop=new shopfanction();
		
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox ssgoodsname;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label nowsort;
		protected System.Web.UI.WebControls.Label errtext;
		protected System.Web.UI.WebControls.Literal countgoods;
		protected System.Web.UI.WebControls.Literal nowgoods;
		/// <summary>
		/// Empty at the start of every request; Databind falls back to nowsort.Text, so the last
		/// chosen order carries across postbacks.
		/// </summary>
		String sort;
		String strsql;
		String strsqlcount;
		protected System.Web.UI.WebControls.Button lookgoods;
		protected System.Web.UI.WebControls.Literal nowviewgoodsnum;
		protected System.Web.UI.WebControls.RadioButtonList viewgoodstype;

		
		private void Page_Load(object sender, System.EventArgs e)
		{		
			
			// Hidden on every request. DataGrid1_bind still reaches cell 11 to attach the delete
			// confirmation.
			this.DataGrid1.Columns[11].Visible=false;
			this.DataGrid1.Columns[12].Visible=false;

			// If the entry exists, it flips between "0" and "1" on each load of this page; if it
			// is absent, nothing is created.
			if(this.Cache["goods_depend"]!=null)
			{
				if(this.Cache["goods_depend"].ToString()=="0")
				{
					this.Cache["goods_depend"]="1";
				}
				else
				{
					this.Cache["goods_depend"]="0";
				}
			}

			if(!this.Page.IsPostBack)
			{
				Databind();
			}
		}
		
		private void Databind()
		{
			// Default query, newest goods first; a filter below replaces it.
			this.strsql="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods order by goodstime desc";
			this.strsqlcount="select count(*)from lanvoza_goods";		
			// Only the first query-string key found is used, in this order: ssgoodsname,
			// goodstype3id, goodstype2id, goodstypeid. For example, ?goodstype2id=5&goodstypeid=1
			// filters on goodstype2id='5'. The clause goes into view state so postbacks keep it.
			if(Request.QueryString.Count==0)
			{
				this.strsql="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods order by goodstime desc";
				this.strsqlcount="select count(*)from lanvoza_goods";
			}
			else if(Request.QueryString["ssgoodsname"]!=null) 
			{ 
				this.ViewState["thewhere"]=" where goodsname like '%"+Request["ssgoodsname"].Replace("'","''")+"%' ";		
			} 
			else if(Request.QueryString["goodstype3id"]!=null) 
			{
				this.ViewState["thewhere"]=" where goodstype3id='"+Request["goodstype3id"].Replace("'","''")+"' ";	
			}
			else if(Request.QueryString["goodstype2id"]!=null)
			{
				this.ViewState["thewhere"]=" where goodstype2id='"+Request["goodstype2id"].Replace("'","''")+"' ";
			}
			else if(Request.QueryString["goodstypeid"]!=null)
			{
				this.ViewState["thewhere"]=" where goodstypeid='"+Request["goodstypeid"].Replace("'","''")+"' ";
			}


			 
			if(this.ViewState["thewhere"]!=null)
			{
				this.strsql="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods "+this.ViewState["thewhere"].ToString()+" order by goodstime desc";
			
				this.strsqlcount="select count(*) from lanvoza_goods "+this.ViewState["thewhere"].ToString();				
			}
		

			// The SQL is stored only when view state has none, so later calls keep using the
			// stored strings. This lets the queries set by lookgoods_Click win over the ones
			// rebuilt above.
			if(this.ViewState["strsql"]==null)
			{
				this.ViewState.Add("strsql",this.strsql);
				this.ViewState.Add("strsqlcount",this.strsqlcount);
			}
			

			if(this.sort==null||this.sort=="")
			{
				this.sort=nowsort.Text;
			}
			
			// The total comes from the stored count query, not from the rows bound, because only
			// one page of rows is fetched. The grid builds its pager from this total.
			DataGrid1.VirtualItemCount = Convert.ToInt32(myshop.fantionGetvalue(this.ViewState["strsqlcount"].ToString()));
			nowviewgoodsnum.Text=this.DataGrid1.VirtualItemCount.ToString();
			// Set on the first request only: countgoods holds the filtered total, and nowgoods
			// counts goods whose goodstime falls within the last day.
			if(!this.Page.IsPostBack)
			{		
				countgoods.Text=this.DataGrid1.VirtualItemCount.ToString();
				nowgoods.Text=myshop.fantionGetvalue("select count(*) from lanvoza_goods where goodstime<getdate() and goodstime>dateadd(day,-1,getdate())");
			}
			// The offset of the current page. For example, page index 2 with PageSize 20 gives
			// lowernumber 40 and upnumber 20, both passed to fanctionN2Ndataset.
			int lowernumber;
			if(DataGrid1.CurrentPageIndex==0)
			{
				lowernumber=0;
			}
			else
			{
				lowernumber=DataGrid1.CurrentPageIndex*DataGrid1.PageSize;
			}
			int upnumber=DataGrid1.PageSize;
			string thesql=this.ViewState["strsql"].ToString();
			// Replaces everything after the last " order by " with the chosen sort. For example,
			// "...order by goodstime desc" with sort "goodsname DESC" becomes "...order by
			// goodsname DESC". A query without that text is used unchanged.
			if(this.sort!="" && thesql.LastIndexOf(" order by ")>=0)
			{
				thesql=thesql.Substring(0,thesql.LastIndexOf(" order by "))+" order by "+this.sort;
			}
			DataSet ds=myshop.fanctionN2Ndataset(thesql,lowernumber,upnumber);
			
			// When no rows come back, the grid is hidden and the message links back to the
			// unfiltered list.
			if(ds.Tables[0].Rows.Count>0)
			{
				this.errtext.Visible=false;
				this.DataGrid1.Visible=true;
				this.DataGrid1.DataSource=ds;
				this.DataGrid1.DataBind();
			}
			else
			{
				errtext.Visible=true;
				errtext.Text="对不起，没有找到您要查找的商品信息/当前数据库中尚无商品信息<a href='viewgoods.aspx'><b>点击查看所有商品</b></a>";
				this.DataGrid1.Visible=false;
			}
		}
       
		/// <summary>
		/// Only the page index changes; the filter and sort are taken from view state and nowsort
		/// during Databind.
		/// </summary>
		public void DataGrid1_PageChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			Databind();
		}
		
		/// <summary>
		/// Refuses to delete the row being edited and any row whose first cell is not numeric.
		/// dgoods returns "ok" on success and otherwise returns error text that is shown to the
		/// user. The grid is rebound afterwards, so the list reflects the result.
		/// </summary>
		public void Datagrid1_Delete(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{	
			errtext.Visible=true;
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				errtext.Text="错误：在编辑模式下不能进行删除操作,请先退出编辑模式";
				return;
			}

			if(!hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
			{
				errtext.Text="错误：商品编号无效";
				return;
			}

			ctables mytables=new ctables();
			string errmessage=mytables.dgoods(e.Item.Cells[0].Text);
			if(errmessage=="ok")
			{
				errtext.Visible=true;
				errtext.Text="删除成功!";
			}
			else
			{
				errtext.Visible=true;
				errtext.Text="在删除商品时出现以下错误:<br>"+errmessage;
			}

			if(nowsort.Text!="")
			{
				sort=nowsort.Text;				
			}
			Databind();
		}
		
		/// <summary>
		/// The direction toggles on the previous sort, whatever column it used. If nowsort ends in
		/// "DESC", the clicked column sorts ascending; otherwise it sorts descending. For example,
		/// after "goodsname DESC", a click on goodsmoney gives "goodsmoney".
		/// </summary>
		public void Datagrid1_sort(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{

			if(nowsort.Text==""||nowsort.Text.Substring(nowsort.Text.Length-4,4)!="DESC")
			{
				sort=e.SortExpression.ToString()+" DESC";
				nowsort.Text=sort;
				Databind();
			}
			else
			{
				sort=e.SortExpression.ToString();
				nowsort.Text=sort;
				Databind();
			}
		}
		
		/// <summary>
		/// Runs for each bound row, including the row being edited. It adds a confirm prompt to the
		/// delete button, replaces the type id in cell 2 with its name, and hides cell 15 unless
		/// goodskind is 1.
		/// </summary>
		public void DataGrid1_bind(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.EditItem)
			{
				DataRowView thedatarowview=(DataRowView)e.Item.DataItem;
				
				LinkButton delbutton=(LinkButton)e.Item.Cells[11].Controls[0]; 

				delbutton.Attributes.Add("onclick","return confirm('确定要删除此商品吗?(建议用隐藏以实现相同效果)')");
												
				string thetypeid=e.Item.Cells[2].Text;

				string typename;
				ctables mytables=new ctables();

				hishopclasstype myshoptype=new hishopclasstype();
				typename=myshoptype.lanvoza_Getclasstypename(thetypeid,"goodstype");






				e.Item.Cells[2].Text=typename;

				// The (int) unboxing requires the goodskind column to hold a 32-bit integer.
				if((int)thedatarowview["goodskind"]!=1)
				{
					
					e.Item.Cells[15].Visible=false;
				
				}				
			}
		}


		protected override void OnInit(EventArgs e)
		{
			
			InitializeComponent();
			base.OnInit(e);
		}
		
		
		
		private void InitializeComponent()
		{    
			this.lookgoods.Click += new System.EventHandler(this.lookgoods_Click);
			this.DataGrid1.CancelCommand+= new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid_cancel);
			this.DataGrid1.EditCommand+= new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid_edit);
			this.DataGrid1.UpdateCommand+= new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid_update);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		/// <summary>
		/// The redirect starts a fresh GET with an empty view state, so Databind builds the
		/// ssgoodsname filter from the query string.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.Response.Redirect("viewgoods.aspx?ssgoodsname="+Server.UrlEncode(ssgoodsname.Text));
		}
		
		private void DataGrid_edit(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// ItemIndex counts rows within the current page, which matches how EditItemIndex is
			// read when the grid binds that page.
			DataGrid1.EditItemIndex = (int)e.Item.ItemIndex;
			if(nowsort.Text!="")
			{
				sort=nowsort.Text;                 
			}
			Databind();
		}
		
		private void DataGrid_cancel(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex = -1;
			if(nowsort.Text!="")
			{
				sort=nowsort.Text;              
			}
			Databind();
		}
		 
		/// <summary>
		/// Reads the name from cell 1, the discount from cell 5 and the price from cell 3, each
		/// from the TextBox at Controls[1]. It validates them, derives the discounted price and
		/// writes all four values to the row whose id is in cell 0.
		/// </summary>
		private void DataGrid_update(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e)		
		{
			this.errtext.Visible=false;
			if(((TextBox)e.Item.Cells[1].Controls[1]).Text.Trim()=="")
			{
				this.errtext.Visible=true;
				this.errtext.Text="编辑后的商品名不能为空";
				return;
			}
			string theadio;
			string theaprice;
			string thegoodsname;
			double thenadio=0;
			double thenaprice=0;
			thegoodsname=((TextBox)e.Item.Cells[1].Controls[1]).Text.Trim();
			theadio=((TextBox)e.Item.Cells[5].Controls[1]).Text.Trim();
			theaprice=((TextBox)e.Item.Cells[3].Controls[1]).Text.Trim();
			string thetishi="";
			try
			{
				thenadio=Convert.ToDouble(theadio);
				thenaprice=Convert.ToDouble(theaprice);
			}
			catch
			{
				thetishi="err";
			}

			if(thetishi=="err")
			{
				this.errtext.Visible=true;
				this.errtext.Text="编辑后的折率、市场价、优惠价不能为空并且必须是一个数字";
				return;
			}

			// A discount outside the range (0, 10) is treated as 10, meaning full price. For
			// example, price 200 with discount 8 gives goodsmoney2 160, and discount 12 gives 200.
			if(thenadio<=0||thenadio>=10)
			{
				thenadio=10;
			}
			double thenaprice2=thenaprice*thenadio/10;

			if(!hishopcheck.hishopcheck_isnum(e.Item.Cells[0].Text))
			{
				this.errtext.Visible=true;
				this.errtext.Text="错误：商品编号无效";
				return;
			}

			thetishi=myshop.fanctiondatabase("UPDATE Lanvoza_goods SET goodsname='"+thegoodsname.Replace("'","''")+"',goodsadio="+thenadio+",goodsmoney="+thenaprice+",goodsmoney2="+thenaprice2+" where goodsid="+e.Item.Cells[0].Text);
			if(thetishi=="ok")
			{
				this.errtext.Visible=true;
				this.errtext.Text="更新成功！";
			}
			else
			{
				this.errtext.Visible=true;
				this.errtext.Text="在更新到数据库中发生如下错误："+"<br>"+thetishi;
			}

			// The grid leaves edit mode even when the update failed, then rebinds so the stored
			// values show.
			DataGrid1.EditItemIndex = -1;
			if(nowsort.Text!="")
			{
				sort=nowsort.Text;                 
			}
			Databind();
		}

		/// <summary>
		/// Adds one stock, visibility or top condition to the current filter. For example, " where
		/// goodstypeid='3' " becomes " where goodstypeid='3'  and  stocknum=0". thewhere itself is
		/// not changed, so each choice replaces the last one instead of adding to it.
		/// </summary>
		private void lookgoods_Click(object sender, System.EventArgs e)
		{
			string thenowwhere=" where ";
			if(this.ViewState["thewhere"]!=null)
			{
				thenowwhere=this.ViewState["thewhere"].ToString()+" and ";
			}

			switch(this.viewgoodstype.SelectedValue)
			{
				// Loads the page again with no query string, which starts over with no filter and
				// an empty view state.
				case "0":
					this.Response.Redirect("viewgoods.aspx",true);
					this.ViewState["strsql"]="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods order by goodstime desc";
					this.ViewState["strsqlcount"]="select count(*)from lanvoza_goods";
					this.ViewState["thewhere"]=null;
					break;
				case "1":
					this.ViewState["strsql"]="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods "+thenowwhere+" stocknum=0 order by goodstime desc";
					this.ViewState["strsqlcount"]="select count(*)from lanvoza_goods "+thenowwhere+" stocknum=0";
					break;
				case "2":
					// Low stock (1 to 10 items) is listed with the smallest stock first, not
					// newest first.
					this.ViewState["strsql"]="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods "+thenowwhere+" stocknum>0 and stocknum<=10  order by stocknum";
					this.ViewState["strsqlcount"]="select count(*)from lanvoza_goods "+thenowwhere+" stocknum>0 and stocknum<=10 ";
					break;
				case "3":
					this.ViewState["strsql"]="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods "+thenowwhere+" visible=0 order by goodstime desc";
					this.ViewState["strsqlcount"]="select count(*)from lanvoza_goods "+thenowwhere+" visible=0";
					break;
				case "4":
					this.ViewState["strsql"]="select goodsno,goodsname,goodsid,goodstypeid,goodsmoney,goodsmoney2,goodsadio,goodskind,goodsviewnum,goodsnum from lanvoza_goods "+thenowwhere+" goodstop=1 order by goodsid desc";
					this.ViewState["strsqlcount"]="select count(*)from lanvoza_goods "+thenowwhere+" goodstop=1";
					break;
				// Any other value leaves the stored queries as they are and only rebinds from the
				// first page.
				default:
					break;
			}
			
			// The result count may shrink, so the page index is reset before rebinding to keep it
			// within the new page count.
			this.DataGrid1.CurrentPageIndex=0;
			Databind();
		}




	}
}
