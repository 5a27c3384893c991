namespace lanvoza.NET.hishopadministrator { 
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Web.UI;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;
	
	/// <summary>
	/// Lists, edits, deletes and adds promotions stored in lanvoza_youhui with youhuitype 2.
	/// </summary>
	public class youhui_numtonum : System.Web.UI.Page { 
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected select_datetime Select_datetime1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.Label Err;
		protected adminclassgoods2db Adminclassgoods2db1;
		protected System.Web.UI.WebControls.DataGrid DataGrid3;
		protected youhui_selectgoods Youhui_selectgoods1;

		private void Page_Load(object sender, System.EventArgs e) {
			// This is set outside the IsPostBack check, so it is in place on every request.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			if (!Page.IsPostBack){
				// The range control's starting values are applied only on first load.
				databind2();
				Adminclassgoods2db1.baohanxiaji=true;
				Adminclassgoods2db1.baohanxiajiChange=false;
				Adminclassgoods2db1.all=0;
				Adminclassgoods2db1.index=0;
				Adminclassgoods2db1.goodstype=0;
				Adminclassgoods2db1.goodstype2=0;
				Adminclassgoods2db1.goodstype3=0;
				Adminclassgoods2db1.goods=1;
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		private void InitializeComponent() {    
			this.DataGrid3.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void databind2(){

			shopfanction mysh = new shopfanction();
            // youhuitype=2 selects this promotion kind, and addyouhui inserts with the same value.
            System.Data.DataSet ds = mysh.fanctiondataset("select * from lanvoza_youhui where youhuitype=2");
			
			DataGrid3.DataSource=ds.Tables[0];
			DataGrid3.DataBind();
            ds.Dispose();
		}

		/// <summary>
		/// The edit, cancel, update and delete handlers are public and are not wired in
		/// InitializeComponent.
		/// </summary>
		public void datagrid2_edit(Object sender, DataGridCommandEventArgs e)
		{
			// Rebinding is needed for the grid to render the row with its edit template.
			DataGrid3.EditItemIndex = e.Item.ItemIndex;
			databind2();
		}

		public void datagrid2_cancel(Object sender, DataGridCommandEventArgs e)
		{
			DataGrid3.EditItemIndex = -1;
			databind2();
		}

		public void datagrid2_update(Object sender, DataGridCommandEventArgs e)
		{
			Label5.Visible=false;
			Label5.Text="";
			// Every field is checked, even after one fails, so all messages appear together in
			// Label5.
			bool fl1,fl2,fl3,fl4;
			bool flend=false;
			TextBox tb1=new TextBox();
			// In edit mode cell 1 holds the name box, while TextBox1 to TextBox3 hold the amount,
			// start and end.
			tb1=(TextBox) e.Item.Cells[1].Controls[0];
			if (tb1.Text==""){
				Label5.Visible=true;
				Label5.Text=Label5.Text + "更改后的商品名不能为空<br>";
				fl1=false;
			}else{
				fl1=true;
			}
			TextBox tb2=new TextBox();
			tb2=(TextBox)e.Item.FindControl("TextBox1");
			try{
				System.Convert.ToDouble(tb2.Text);
				fl2 =true;
			}catch{
				fl2 =false;
				Label5.Visible=true;
				Label5.Text=Label5.Text + "更改后的金额不能为空并且必须为一个数字<br>";
			}
			TextBox tb3=new TextBox();
			tb3=(TextBox)e.Item.FindControl("TextBox2");

			try{
				System.Convert.ToDateTime(tb3.Text);
				fl3 =true;
			}catch{
				fl3 =false;
				Label5.Visible=true;
				Label5.Text=Label5.Text + "更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}
			TextBox tb4=new TextBox();
			tb4=(TextBox)e.Item.FindControl("TextBox3");
			try{
				System.Convert.ToDateTime(tb4.Text);
				fl4 =true;
			}catch{
				fl4 =false;
				Label5.Visible=true;
				Label5.Text=Label5.Text + "更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}
			// The order is compared only when both dates parse. Otherwise flend stays false and no
			// update runs.
			if (fl3==true){
				if (fl4==true){
					if (System.Convert.ToDateTime(tb3.Text)<System.Convert.ToDateTime(tb4.Text)){
						flend=true;
					}else{
						flend =false;
						Label5.Visible=true;
						Label5.Text=Label5.Text + "更改后的起始时间必须要比更改后的终止时间早";
					}
				}
			}
			DropDownList myddl=new DropDownList();
			myddl=(DropDownList)e.Item.FindControl("DropDownList1");
			// The value is 0 for giving all gifts and 1 for choosing one, as mapped in
			// DataGrid2_ItemDataBound.
			int ddltipe=System.Convert.ToInt32(myddl.SelectedItem.Value );
			if (fl1==true){
				if (fl2==true){
					if (fl3==true){
						if (fl4==true){
							if (flend==true){
								string sqlstr;
								shopfanction mysh=new shopfanction();
								string stime=System.Convert.ToDateTime(tb3.Text).ToString();
								string etime=System.Convert.ToDateTime(tb4.Text).ToString();
								// Invariant culture keeps '.' as the decimal separator in the SQL.
								// For example, 12.5 is written as 12.5, not 12,5.
								sqlstr="update  lanvoza_youhui set youhuiname='"+ tb1.Text.Replace("'","''") +"',youhuimoney=" + System.Convert.ToDouble(tb2.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) +",youhuitime='"+ stime + "',youhuitime2='"+ etime +"',youhuizengsongtype="+ddltipe+" where id=" + e.Item.Cells[0].Text;
								string cl=mysh.fanctiondatabase(sqlstr);
								if (cl!="ok"){
									Label5.Visible =true;
									Label5.Text ="在更改到数据库时现了以下错误：<br>" + cl;
								}
								// Edit mode is left even when the update fails, and the error
								// stays in Label5.
								DataGrid3.EditItemIndex = -1;
								databind2();
							}
						}
					}
				}
			}
		}

		public void datagrid2_del(Object sender, DataGridCommandEventArgs e){
			
			Label5.Visible =true;
			// Deleting is refused while the row is in edit mode.
			if (e.Item.ItemType == ListItemType.EditItem){
		
                Label5.Text = "在编辑状态下不允许删除,请先退出编辑状态";

			}else{

				shopfanction mysh=new shopfanction();
				string cl=mysh.fanctiondatabase("delete lanvoza_youhui where id=" + e.Item.Cells[0].Text);
				if (cl!="ok"){
					Label5.Text ="在删除时出现以下错误：<br>" + cl;
				}else{
					Label5.Text ="删除成功";
					databind2();
				}
			}
		}

		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			DataRowView dr = (DataRowView) e.Item.DataItem;
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem)){
				// Cell 5 keeps its label or dropdown at Controls[1]. A value of 0 shows 全部赠送 and
				// any other value shows 只选其一.
				Label ll=(Label)e.Item.Cells[5].Controls[1];
				if (ll.Text=="0"){
					ll.Text="全部赠送";
				}else{
					ll.Text="只选其一";
				}
				LinkButton lb=(LinkButton) e.Item.Cells[8].Controls[0];
				lb.Attributes.Add("onclick","return confirm('确定要删除吗?')");
			}else if(e.Item.ItemType == ListItemType.EditItem){
				// Index 0 is selected for type 0 and index 1 otherwise, which matches the values
				// read back in the update.
				DropDownList ddl=(DropDownList)e.Item.Cells[5].Controls[1];
				if (dr["youhuizengsongtype"].ToString()=="0"){
					ddl.SelectedIndex=0;
				}else{
					ddl.SelectedIndex=1;
				}
			}
		}

		private void addyouhui_Click(object sender, System.EventArgs e) {
			Err.Visible=true;
			Err.Text="";
			// Errors accumulate in Err, so an empty Err.Text means every check passed.
			if (Youhui_selectgoods1.getgoodsnum<1){
				Err.Text=Err.Text + "至少应添加一个礼品<br>";
			}
			if (Adminclassgoods2db1.getfanweinum <1){
				Err.Text=Err.Text + "至少应添加一个应用范围<br>";
			}
			if (Select_datetime1.getnowdate>=Select_datetime1.getdate){
				Err.Text=Err.Text + "活动的起始日期应小于截止日期";
			}
			// An optional minus sign and decimal part are allowed, because the amount is inserted
			// unquoted.
			if (!System.Text.RegularExpressions.Regex.IsMatch(youhuimoney.Text, "^-?[0-9]+(\\.[0-9]+)?$")){
				Err.Text=Err.Text + "<br>优惠金额必须为一个数字";
			}
			if (Err.Text==""){

				string youhuinames=youhuiname.Text.Replace("'","''");
				string ysdate,yedate,youhuimoneys,youhuitypes,youhuizengsongtypes,sqlstr;
				ysdate=Select_datetime1.getnowdate.ToString();
				yedate=Select_datetime1.getdate.ToString();
				youhuimoneys=youhuimoney.Text;
				youhuitypes="2";
				youhuizengsongtypes=System.Convert.ToInt32(youhuizengsongtype.SelectedItem.Value).ToString();
				sqlstr="insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,youhuimoney,youhuitype,youhuizengsongtype) values ('" + youhuinames + "','" + ysdate + "','"+ yedate +"'," + youhuimoneys+ "," +youhuitypes +"," +youhuizengsongtypes+ ")";
				shopfanction mysh = new shopfanction();
				string cls=mysh.fanctiondatabase(sqlstr);
				if (cls!="ok"){
					Err.Text ="在添加数据到数据库时出现以下错误:<br>" + cls;
				}else{
					// The new promotion is taken to be the row with the highest id.
					string youhuiid=mysh.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc");
					// Gift and range rows staged with thistemp=1 for this session are attached to
					// the new promotion and made permanent.
					mysh.fanctiondatabase("update lanvoza_youhuigoods set thistemp=0,youhuiid="+youhuiid+" where thistemp=1 and  sessionid='"+ Session.SessionID +"'");
					mysh.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid="+youhuiid+" where thistemp=1 and  sessionid='"+ Session.SessionID +"'");
					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加买几送几优惠方案成功！","youhui_numtonum.aspx"));
					Response.End();
				}
			}

		}

	}
}
