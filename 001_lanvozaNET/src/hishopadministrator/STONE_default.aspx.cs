/*
 * Settings page for a default goods limit and a regread text, both stored in LANVOZA_admin, plus a
 * grid of rate ranges stored in LANVOZA_admin_adio. On the first request Page_Load loads both
 * settings and binds the grid. The save handlers treat a result of "err" from fantionGetvalue as
 * meaning no admin row exists, and then insert a row instead of updating. databind reloads the
 * grid after each add or delete.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		STONE_默认摘要的摘要说明。
	/// </summary>
	public class STONE_default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label err;
		protected System.Web.UI.WebControls.Button addnewadio;
		protected System.Web.UI.WebControls.Button xiugaimoren;
		protected System.Web.UI.WebControls.TextBox money;
		protected System.Web.UI.WebControls.TextBox money2;
		protected System.Web.UI.WebControls.TextBox adio;
		protected System.Web.UI.WebControls.TextBox adio2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.TextBox goodsnum;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox defaultadio;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator6;
		protected System.Web.UI.WebControls.TextBox regread;
		protected System.Web.UI.WebControls.Button xiugai;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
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
			this.xiugaimoren.Click += new System.EventHandler(this.xiugaimoren_Click);
			this.addnewadio.Click += new System.EventHandler(this.addnewadio_Click);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
			this.Load += new System.EventHandler(this.Page_Load);

			}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化操作变量
			if(!Page.IsPostBack){
			  shop.shopfanction fan=new shop.shopfanction();
			  //获取商品数
			  string  ssss=fan.fantionGetvalue("select top 1 goodsnum from LanvoZa_admin");
				// A result of "err" is shown as 0 in the text box.
				if(ssss !="err"){
				  goodsnum.Text=ssss;
				}else{
				  goodsnum.Text="0";
				}
				
				databind();//绑定数据
				regread.Text=fan.fantionGetvalue("select top 1 regread from LANVOZA_Admin");
				
			}

		}
		void databind(){//绑定数据
			shop.shopfanction fan2=new shop.shopfanction();
			DataSet ds=fan2.fanctiondataset("select * from LANVOZA_Admin_adio");
			DataGrid1.DataSource=ds;
			DataGrid1.DataBind();

		}
		private void xiugaimoren_Click(object sender, System.EventArgs e) {
		  //初始化
		  err.Visible=true;
		  // Empty or non-numeric input returns before any database call, leaving the error label
		  // visible.
		  if(goodsnum.Text.Trim()=="" || !check.hishopcheck.hishopcheck_isnum(goodsnum.Text.Trim())){
		    err.Text="默认商品数量必须为一个大于或等于0的整数";
		    return;
		  }
		  shop.shopfanction fan2=new shop.shopfanction();
			string  ssss2=fan2.fantionGetvalue("select top 1 goodsnum from LanvoZa_admin");
				if(ssss2 !="err"){//如果存在
				  // The update has no WHERE clause, so it sets goodsnum on every row of
				  // LANVOZA_admin.
				  fan2.fanctiondatabase("update LANVOZA_admin set goodsnum="+goodsnum.Text);
				}else{//如果不存在
				  fan2.fanctiondatabase("insert into LANVOZA_admin (goodsnum) values ("+goodsnum.Text+")");
				}
				  err.Text="修改成功!";



		}


    private void addnewadio_Click(object sender, System.EventArgs e) {
      //初始化操作类
      shop.shopfanction fan=new shop.shopfanction();
      // The three rate boxes are parsed with double.Parse, while the two money boxes are only
      // checked afterwards with hishopcheck_isdouble.
      double oldadio=double.Parse(adio.Text.Trim());
      double oldadio2=double.Parse(adio2.Text.Trim());
      double defaultoldadio=double.Parse(defaultadio.Text.Trim());//默认拥金比率
      //检测金额
      if(!check.hishopcheck.hishopcheck_isdouble(money.Text.Trim()) || !check.hishopcheck.hishopcheck_isdouble(money2.Text.Trim())){
        err.Visible=true;
        err.Text="金额必须为数字";
        return;
      }
      //检测拥金比率
      if((defaultoldadio<oldadio) || (defaultoldadio>oldadio2)){
        err.Visible=true;
        err.Text="默认拥金比率必须为大于或等于起始拥金比率并小于或等于终止拥金比率";
      }else{
          // The column values are the raw text box strings, not the parsed doubles.
          fan.fanctiondatabase("insert into lanvoza_admin_adio (money,money2,adio1,adio2,defaultadio) values ("+money.Text+","+money2.Text+","+adio.Text+","+adio2.Text+","+defaultadio.Text+")");
        databind();//绑定数据源
        err.Visible=true;
          err.Text="添加成功!";
      }
    }
  
    private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
      //删除该拥金比率记录
      shop.shopfanction fan=new shop.shopfanction();
      // The record id comes from the first grid column.
      fan.fanctiondatabase("delete LANVOZA_admin_adio where id="+e.Item.Cells[0].Text);
      databind();
    }

    private void xiugai_Click(object sender, System.EventArgs e) {
      //初始化
      shop.shopfanction fan2=new shop.shopfanction();
      // Single quotes are doubled so the text stays inside the SQL string literal.
      string regreadtext=regread.Text.Replace("'","''");
			// The row's existence is tested by reading goodsnum, the same check that
			// xiugaimoren_Click uses.
			string  ssss2=fan2.fantionGetvalue("select top 1 goodsnum from LanvoZa_admin");
				if(ssss2 !="err"){//如果存在
				  fan2.fanctiondatabase("update LANVOZA_admin set regread='"+regreadtext+"'");
				}else{//如果不存在
				  fan2.fanctiondatabase("insert into LANVOZA_admin (regread) values ('"+regreadtext+"')");
				}
				  // err.Visible is not set in this handler, so the message appears only if the
				  // label is already visible.
				  err.Text="修改成功!";
    }

    public STONE_default() {
    }

	}
}
