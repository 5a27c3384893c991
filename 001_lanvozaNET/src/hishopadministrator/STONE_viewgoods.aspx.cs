/*
 * Lists store-goods rows, each joined to its store and goods names, in an admin grid. The admin
 * can search, filter by review state, page through results, edit the adio value, delete rows and
 * switch a row's review state. The active query is kept in ViewState under "strsql": the search
 * and filter handlers overwrite it, and every handler then calls databind, which runs that query
 * through shop.shopfanction and rebinds DataGrid1. Because the query survives postbacks, paging,
 * editing and deleting keep showing the last search or filter. Grid cells are read by fixed
 * position, so the column order in the markup must match these indexes.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class STONE_viewgoods : System.Web.UI.Page
	{ 
		protected System.Web.UI.WebControls.RadioButtonList stonetype;
		protected System.Web.UI.WebControls.TextBox searchtext;
		protected System.Web.UI.WebControls.DropDownList searchtype;
		protected System.Web.UI.WebControls.Button seach;
		protected System.Web.UI.WebControls.Label err;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;


		/// <summary>
		/// Only the first request binds here; on postback each event handler rebinds after it has
		/// changed the grid state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			if (!Page.IsPostBack) 
			{ 
				databind();
			}	
		
		}

		/// <summary>
		/// Runs the query stored in ViewState, or the unfiltered list ordered newest id first when
		/// none is stored. The CASE maps visible 0 to the not-reviewed label and every other value
		/// to the reviewed label, and DataGrid1_ItemDataBound compares against that exact text.
		/// Call this after any change to CurrentPageIndex or EditItemIndex so the grid shows the
		/// change.
		/// </summary>
		private void databind() 
		{ 
			string strsql;
			if(ViewState[ "strsql" ]!=null&&ViewState[ "strsql" ].ToString()!="")
			{ 
				//页面跳转，数据更新获得数据源
				strsql=ViewState[ "strsql" ].ToString();
			}
			else 
			{
				//页面初次加载
				strsql="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid  order by t1.id desc" ;
		
			}
			shop.shopfanction F=new shop.shopfanction();
			DataSet ds=F.fanctiondataset(strsql);
			DataGrid1.DataSource=ds;
			DataGrid1.DataBind();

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
			this.stonetype.SelectedIndexChanged += new System.EventHandler(this.stonetype_SelectedIndexChanged);
			this.seach.Click += new System.EventHandler(this.seach_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void seach_Click(object sender, System.EventArgs e)
		{
			// Returns to the first page because the new result may have fewer pages than the
			// current index.
			DataGrid1.CurrentPageIndex=0;
			// Both outer branches build identical queries; they differ only in assigning an
			// existing key versus adding a new one.
			if(this.ViewState["strsql"]!=null&&this.ViewState["strsql"].ToString()!="")
			{
				//点过搜索，在页面跳转时，继续按上次搜索的产品显示
				if(searchtype.SelectedValue=="goodsname")
				{
					// searchtype decides the column: goodsname filters t3.goodsname, stonename
					// filters t2.stonename, and any other value filters t2.userid. The trimmed
					// text, with single quotes doubled, goes inside LIKE '%...%', so O'Neil
					// becomes '%O''Neil%'. An empty box matches every non-null value.
					ViewState["strsql"]="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t3.goodsname like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc";
					
				}
				else if(searchtype.SelectedValue=="stonename")
				{
					ViewState["strsql"]="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t2.stonename like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc";
				
				}
				else
				{
					ViewState["strsql"]="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t2.userid like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc";
				
				}
			}
			else
			{
				//第一次点搜索
				if(searchtype.SelectedValue=="goodsname")
				{
					ViewState.Add("strsql","select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t3.goodsname like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc");
					
				}
				else if(searchtype.SelectedValue=="stonename")
				{
					ViewState.Add("strsql","select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t2.stonename like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc");
					
				}
				else
				{
					ViewState.Add("strsql","select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid   where  t2.userid like '%"+searchtext.Text.Trim().Replace("'","''")+"%' order by t1.id desc");
			
				}
			}
			databind();


		}

		/// <summary>
		/// Cells 8 and 9 hold the delete and review link buttons, and both get a browser confirm.
		/// When the row's label is the reviewed one, the review button's text becomes the
		/// cancel-review text. DataGrid1_SelectedIndexChanged reads that text later to decide which
		/// way to switch the row, so the two must stay in step.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.EditItem||e.Item.ItemType==ListItemType.SelectedItem)
			{ 
				//前台js代码
				DataRowView drv=(DataRowView) e.Item.DataItem;
				//下面这句为删除按钮加上确认框
				LinkButton linkbut=(LinkButton)(e.Item.Cells[8].Controls[0]);
				linkbut.Attributes.Add("onclick","return confirm('确实要删除吗?')");
				LinkButton linkbutvisible=(LinkButton)(e.Item.Cells[9].Controls[0]);
				linkbutvisible.Attributes.Add("onclick","return confirm('确定吗?')");
				if(drv["visible"].ToString()=="己审核")
				{
					linkbutvisible.Text="取消审核";
				}


				// In edit mode cell 5 renders as the adio textbox, which is narrowed to 70 pixels.
				if(e.Item.ItemType==ListItemType.EditItem)
				{  
					
					//设定推广商的拥金调整的text文本框
					TextBox tianjia_adio=(TextBox)(e.Item.Cells[5].Controls[0]);
					tianjia_adio.Width=Unit.Pixel(70);
					
				}
			}		



		}

		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// ItemIndex is the row's position within the current page, which is the index
			// EditItemIndex expects.
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			this.databind();

		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// -1 leaves edit mode.
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//获取各个textbox中的值
				
			//拥金			
			string adio=((TextBox)(e.Item.Cells[5].Controls[0])).Text.Trim();
			// If the text is empty or hishopcheck_isdouble rejects it, the row stays in edit mode
			// and the error label is shown. Otherwise the text goes straight into the SET clause
			// as a number, cell 0 supplies the row id, and the grid leaves edit mode.
			if(adio!=""&&check.hishopcheck.hishopcheck_isdouble(adio))
			{
				shop.shopfanction s=new shop.shopfanction();
				s.fanctiondatabase("update LANVOZA_stonegoods set adio="+adio+" where id="+e.Item.Cells[0].Text);
	
				DataGrid1.EditItemIndex=-1;
				databind();
				err.Visible=true;
				err.Text="修改成功!";
			}
			else
			{
				err.Visible=true;
				err.Text="修改后的拥金不能为空并且必须为一个数字!";
			}


		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shop.shopfanction s=new shop.shopfanction();
			s.fanctiondatabase("delete LANVOZA_stonegoods where id="+e.Item.Cells[0].Text);
			// If the deleted row was the only one on a page after the first, the grid steps back
			// one page so the rebind does not target an empty page. For example, deleting the
			// single row on page index 2 moves the grid to index 1.
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
			{
				DataGrid1.CurrentPageIndex--;
			}
			tables.ctables ct=new tables.ctables();
			// ctables.dgoods receives the goodsid from cell 1. The success or failure message
			// depends only on whether it returns "ok", not on the row delete above.
			if(ct.dgoods(e.Item.Cells[1].Text)=="ok")
			{
				err.Visible=true;
				err.Text="删除成功!";
				
			}
			else 
			{
				err.Visible=true;
				err.Text="在删除时出现了错误!删除失败";

			}
			databind();

		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Paging keeps the stored query, so a search or filter stays applied across pages.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();

		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The review button is the select command, and its own text shows the current state.
			// The cancel-review text means the row is reviewed, so visible is set to 0; any other
			// text sets visible to 1.
			string stoneisvisible=((LinkButton)(DataGrid1.SelectedItem.Cells[9].Controls[0])).Text;
		
			shop.shopfanction fanction=new shop.shopfanction();
			if(stoneisvisible=="取消审核")
			{
				fanction.fanctiondatabase("update LANVOZA_stonegoods  set visible=0 where id="+DataGrid1.SelectedItem.Cells[0].Text);
			}
			else
			{ 
				fanction.fanctiondatabase("update LANVOZA_stonegoods  set visible=1 where id="+DataGrid1.SelectedItem.Cells[0].Text);

			}
			//更新
			databind();
		}

	

		private void stonetype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// "-1" restores the full list, and any other value shows only visible=0 rows. Either
			// way the stored query is replaced, so a previous search no longer applies.
			if(stonetype.SelectedValue=="-1")
			{
				//全部
				if(ViewState[ "strsql" ]!=null&&ViewState[ "strsql" ].ToString()!="")
				{ 
					ViewState[ "strsql" ]="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid  order by t1.id desc";
			
				}
				else 
				{
					ViewState.Add("strsql","select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid  order by t1.id desc" );
			
				}
			}
			else 
			{
				//未审核
				if(ViewState[ "strsql" ]!=null&&ViewState[ "strsql" ].ToString()!="")
				{ 
					ViewState[ "strsql" ]="select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid  where t1.visible=0 order by t1.id desc";
					
				}
				else 
				{
					ViewState.Add("strsql","select t1.id,t1.goodsid,t1.adio,t1.stoneid,CASE t1.visible WHEN 0 THEN '未审核' ELSE '己审核' END as visible ,t2.stonename,t2.userid,t3.goodsname  from LANVOZA_stonegoods t1 join LANVOZA_stoneuser t2 on t1.stoneid=t2.id join lanvoza_goods t3 on t1.goodsid=t3.goodsid  where t1.visible=0 order by t1.id desc" );
					
				}
			}
			// Returns to page 0 because the filtered list may be shorter than the current page.
			DataGrid1.CurrentPageIndex=0;
			databind();
		}
}
}
