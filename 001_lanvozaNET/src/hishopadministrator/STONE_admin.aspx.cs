/*
 * Admin page that lists the rows of LANVOZA_stoneuser in a paged DataGrid, where each row can be
 * searched, filtered, edited or deleted. The SQL behind the grid is kept in ViewState under
 * "strsql". The search and filter handlers overwrite it and reset the page to 0, and every handler
 * ends by calling databind, which re-runs that query or falls back to the default one. As each row
 * binds, extra per-row queries keyed on the id in cell 0 fill its computed columns. The code
 * relies on fixed column positions: cell 0 is the id, cell 4 the goods limit, and cells 9 and 10
 * hold link buttons.
 */
namespace lanvoza.NET.hishopadministrator
{	
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		STONE_查看 的摘要说明。
	/// </summary>
	public class STONE_admin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList stonetype;
		protected System.Web.UI.WebControls.TextBox searchtext;
		protected System.Web.UI.WebControls.DropDownList searchtype;
		protected System.Web.UI.WebControls.Button seach;
		protected System.Web.UI.WebControls.Label err;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so that every handler, including
			// Page_Load, is attached before the Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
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
 			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
    private void Page_Load(object sender, System.EventArgs e){
      // The grid is bound only on the first request; on a postback each handler rebinds after
      // changing the query, page or edit index.
      if(!this.Page.IsPostBack){
        databind();
      }
    }
    void databind(){//绑定数据
      string sql;
      // A stored query from a search or filter takes priority; a missing or empty value falls back
      // to all rows, newest id first.
      if(this.ViewState["strsql"]!=null && this.ViewState["strsql"].ToString()!=""){//如果进行了查询
        sql=this.ViewState["strsql"].ToString();
      }else{
        sql="select * from LANVOZA_stoneuser order by id desc";
      }
      shop.shopfanction fan=new shop.shopfanction();
      DataSet ds=fan.fanctiondataset(sql);
      DataGrid1.DataSource=ds;
      DataGrid1.DataBind();
    }
    private void seach_Click(object sender, System.EventArgs e) {
      //构造查询语句
      string keyword=searchtext.Text.Trim().Replace("'","''");
        if(this.ViewState["strsql"]!=null && this.ViewState["strsql"].ToString()!=""){
        // The selected value of searchtype is used directly as the column name. For example, the
        // keyword ab becomes like '%ab%'. Both branches store the same text: the indexer replaces
        // an existing entry and Add creates a new one.
        this.ViewState["strsql"]="select * from LANVOZA_stoneuser where "+searchtype.SelectedValue+" like '%"+keyword+"%' order by id desc";
      }else{
        this.ViewState.Add("strsql","select * from LANVOZA_stoneuser where "+searchtype.SelectedValue+" like '%"+keyword+"%' order by id desc");
        }
      //执行数据绑定
      DataGrid1.CurrentPageIndex=0;
      databind();
    }

    private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
      //判断行类型
      if(e.Item.ItemType==ListItemType.EditItem || e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.SelectedItem){
        //从行集合中获取各种必要的值
        shop.shopfanction fan=new shop.shopfanction();
        // The row id in cell 0 is joined straight into the three count and sum queries below.
        string stoneidgetvalue=e.Item.Cells[0].Text;
        e.Item.Cells[3].Text=fan.fantionGetvalue("select count(*) from LANVOZA_stonegoods where stoneid="+stoneidgetvalue+"");//商品数
        // Cell 5 is filled from orders with state 0 and cell 6 from orders with state 1, summing
        // stonemoney for this row's id.
        e.Item.Cells[5].Text=fan.fantionGetvalue("select CASE CONVERT(varchar(20), SUM(stonemoney))  WHEN '' THEN 0 ELSE sum(stonemoney) END from LANVOZA_order where state=0 and stoneid="+stoneidgetvalue+"");//待结款
        e.Item.Cells[6].Text=fan.fantionGetvalue("select CASE CONVERT(varchar(20), SUM(stonemoney))  WHEN '' THEN 0 ELSE sum(stonemoney) END from LANVOZA_order where state=1 and stoneid="+stoneidgetvalue+"");//已结款
        // Any text that hishopcheck_isdouble rejects is shown as zero; otherwise the value is
        // formatted with "c", the current culture's currency format.
        if(check.hishopcheck.hishopcheck_isdouble(e.Item.Cells[5].Text)){//进行转换
          e.Item.Cells[5].Text=Convert.ToDouble(e.Item.Cells[5].Text).ToString("c");
        }else{
          e.Item.Cells[5].Text=(0).ToString("c");
        }
        if(check.hishopcheck.hishopcheck_isdouble(e.Item.Cells[6].Text)){//进行转换
          e.Item.Cells[6].Text=Convert.ToDouble(e.Item.Cells[6].Text).ToString("c");
        }else{
          e.Item.Cells[6].Text=(0).ToString("c");
        }
        // In display rows a stored limit of -1 is replaced by a label. In the edit row, cell 4
        // holds the TextBox that UpdateCommand reads later.
        if(e.Item.ItemType!=ListItemType.EditItem){//隐藏编辑框的情况下判断
          if(e.Item.Cells[4].Text=="-1"){//商品数为-1的情况下
            e.Item.Cells[4].Text="系统默认值[-1]";
          }
        }else{//在为编辑框的情况下
          TextBox editbox=(TextBox)((System.Web.UI.WebControls.TableCell)e.Item.Cells[4]).Controls[0];//强制类型转换
          editbox.Width=70;
        }
        System.Web.UI.WebControls.LinkButton delconfirm;//定义一个btn
        // Cells 9 and 10 must each contain a LinkButton as their first control; the client-side
        // confirm cancels the postback when it returns false.
        delconfirm=(LinkButton)((TableCell)e.Item.Cells[9]).Controls[0];//强制类型转换
        delconfirm.Attributes.Add("onclick","return confirm('确定要结款吗?');");
        System.Web.UI.WebControls.LinkButton delconfirm2;//定义一个btn
        delconfirm2=(LinkButton)((TableCell)e.Item.Cells[10]).Controls[0];//强制类型转换
        delconfirm2.Attributes.Add("onclick","return confirm('确定要删除吗?如想禁用此商户,把其限制商品数设为0即可');");


      }
    }


    private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
      // ItemIndex is relative to the current page, which matches how EditItemIndex is interpreted.
      DataGrid1.EditItemIndex=e.Item.ItemIndex;//将编辑项索引更改为当前选定项
      databind();
    }

    private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
      // -1 takes the grid out of edit mode.
      DataGrid1.EditItemIndex=-1;
      databind();
    }

    private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
      TextBox goodsnumbox;
      // This reads the same cell 4 TextBox that ItemDataBound sized for the edit row.
      goodsnumbox=(TextBox)((TableCell)e.Item.Cells[4]).Controls[0];//强制类型转换
       string goodsnum=goodsnumbox.Text.Trim();
      bool isdo=false;
      // -1 is accepted without the hishopcheck_isnum test. Any other value must pass that test, or
      // an error is shown and the grid stays in edit mode.
      if(goodsnum!="-1"){//判断该值是否为-1
        if(check.hishopcheck.hishopcheck_isnum(goodsnum)){//进行判断
          isdo=true;
        }else{
          err.Visible=true;
          err.Text="限制商品数必须为一个整数!";
          
        }
      }else{
        isdo=true;
      }
      if(isdo==true){
        //初始化操作类
        shop.shopfanction fan=new  shop.shopfanction();
        // The id again comes from cell 0, and the text passes through hishopconver_Uint2int before
        // it goes into the SQL.
        fan.fanctiondatabase("update LANVOZA_stoneuser set goodsnum="+check.hishopcheck.hishopconver_Uint2int(goodsnum)+" where id="+e.Item.Cells[0].Text);
        DataGrid1.EditItemIndex=-1;
        databind();
      }
    }

    private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
    {
      // The query in ViewState is kept, so paging stays within the current search or filter.
      DataGrid1.CurrentPageIndex=e.NewPageIndex;
      databind();
    }

    private void stonetype_SelectedIndexChanged(object sender, System.EventArgs e) {
      // "-1" selects all rows. Any other value keeps only the rows whose summed order stonemoney
      // is greater than their own money column.
      if(stonetype.SelectedValue=="-1"){//选择全部商户
       if(this.ViewState["strsql"]!=null && this.ViewState["strsql"].ToString()!=""){
        this.ViewState["strsql"]="select * from LANVOZA_stoneuser order by id desc";
      }else{
        this.ViewState.Add("strsql","select * from LANVOZA_stoneuser order by id desc");
      }
      }else{
      if(this.ViewState["strsql"]!=null && this.ViewState["strsql"].ToString()!=""){
        this.ViewState["strsql"]="SELECT * FROM LANVOZA_stoneuser lanvoza_stoneuser_1 WHERE (id IN  (SELECT t2.stoneid FROM LANVOZA_stoneuser t1 INNER JOIN    LANVOZA_order t2 ON t1.id = t2.stoneid  GROUP BY t2.stoneid, t1.money     HAVING (SUM(t2.stonemoney) > t1.money))) oRDER BY id DESC";
        }else{
        this.ViewState.Add("strsql","SELECT * FROM LANVOZA_stoneuser lanvoza_stoneuser_1 WHERE (id IN  (SELECT t2.stoneid FROM LANVOZA_stoneuser t1 INNER JOIN    LANVOZA_order t2 ON t1.id = t2.stoneid  GROUP BY t2.stoneid, t1.money     HAVING (SUM(t2.stonemoney) > t1.money))) oRDER BY id DESC");
        }
      }
      // Going back to page 0 keeps the current page index inside the new, possibly shorter, result
      // set.
      DataGrid1.CurrentPageIndex=0;
      databind();
    }

    private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
      //初始化
      shop.shopfanction fan=new shop.shopfanction();
      //删除商户
      fan.fanctiondatabase("delete LANVOZA_stoneuser where id="+e.Item.Cells[0].Text);
      //调用删除类
      tables.ctables dgoodsclass=new tables.ctables();
      // For id "0" only the stoneuser row is deleted; its goods and its LANVOZA_stonegoods rows
      // are left in place.
      if(e.Item.Cells[0].Text.Trim()!="0"){//管理员不能修改归属
        //删除商户所监管的商品
        System.Data.SqlClient.SqlDataReader mydr=fan.fanctiondatareader("select goodsid from LANVOZA_stonegoods where stoneid="+e.Item.Cells[0].Text);
        // dgoods is called once for each goodsid linked to this id; the reader is closed before
        // the link rows are deleted.
        while(mydr.Read()){
          dgoodsclass.dgoods(mydr[0].ToString());
        }
        mydr.Close();
        //删除监管记录
        fan.fanctiondatabase("delete LANVOZA_stonegoods where stoneid="+e.Item.Cells[0].Text);
      }
      // Items.Count still reflects the page before the delete, so 1 means this page becomes empty.
      // Stepping back one page avoids binding an empty page, for example going from page 3 to page
      // 2.
      if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0){
        DataGrid1.CurrentPageIndex--;
      }
      databind();
    }

    public STONE_admin() {
    }

  }
}
