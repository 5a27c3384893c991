namespace lanvoza.NET.hishopadministrator { 
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using System.Web.UI;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;

	/// <summary>
	/// Edits one buy-N-get-N promotion, chosen by the youhuiid query value.
	/// </summary>
	public class youhui_numtonum_edit : System.Web.UI.Page { 
		
		private shopfanction myshop=new shopfanction();
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected select_datetime Select_datetime1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label youhuiid;
		protected adminclassgoods2db Adminclassgoods2db1;
		protected youhui_selectgoods Youhui_selectgoods1;

		private void Page_Load(object sender, System.EventArgs e) {
			if (!Page.IsPostBack){
				
				// The id must be present and numeric before it goes into SQL.
				if (Request.QueryString["youhuiid"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"]) ){
					shopfanction mysh = new shopfanction();
					// Exactly one matching row is required. Otherwise the same message as for a
					// bad id is shown.
					int keynum=mysh.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id=" + Request.QueryString["youhuiid"]);
					if (keynum==1){
						
						youhuiid.Text=Request.QueryString["youhuiid"].Trim();
						// The five values come back in select-list order: name, start, end,
						// amount, giving type.
						string[] youhuidbstr=mysh.fantionGetvalues("select youhuiname,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype from lanvoza_youhui where id=" + youhuiid.Text,5);
						youhuiname.Text=youhuidbstr[0];
						youhuimoney.Text=youhuidbstr[3] ;
						// A giving type other than "0" or "1" leaves the list's default selection.
						if(youhuidbstr[4]=="1"){
							youhuizengsongtype.SelectedIndex=1;
						}else if (youhuidbstr[4]=="0"){
							youhuizengsongtype.SelectedIndex=0;
						}

						Select_datetime1.isedit=true;
						Select_datetime1.senddbnowdate=System.Convert.ToDateTime(youhuidbstr[1] );
						Select_datetime1.senddbdate=System.Convert.ToDateTime(youhuidbstr[2]);

						Adminclassgoods2db1.baohanxiaji=true;
						Adminclassgoods2db1.baohanxiajiChange=false;
						Adminclassgoods2db1.all=0;
						Adminclassgoods2db1.index=0;
						Adminclassgoods2db1.goodstype=0;
						Adminclassgoods2db1.goodstype2=0;
						Adminclassgoods2db1.goodstype3=0;
						Adminclassgoods2db1.goods=1;
					}else{
						// The page is hidden and the response ended so that only the link is sent.
						Page.Visible =false;
						Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
						Response.End();
					}
				}else{
					Page.Visible =false;
					Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
					Response.End();
				}

			}
			// This runs on every request. On postbacks youhuiid.Text comes from the label's view
			// state, which was filled on first load.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			Adminclassgoods2db1.isedit=true;
			Adminclassgoods2db1.setkeyid=youhuiid.Text;
			Adminclassgoods2db1.setkeyidname="youhuiid";

			Youhui_selectgoods1.isedit=true;
			Youhui_selectgoods1.setyouhuiid=youhuiid.Text;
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
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void addyouhui_Click(object sender, System.EventArgs e) {

			Err.Visible=true;
			Err.Text="";
			if (Youhui_selectgoods1.getgoodsnum<1){
				Err.Text=Err.Text + "至少应添加一个礼品<br>";
			}
			if (Adminclassgoods2db1.getfanweinum <1){
				Err.Text=Err.Text + "至少应添加一个应用范围<br>";
			}
			// These are the same checks as on the add page, and they must pass before the update.
			if (Select_datetime1.getnowdate>=Select_datetime1.getdate){
				Err.Text=Err.Text + "活动的起始日期应小于截止日期";
			}
			if (!System.Text.RegularExpressions.Regex.IsMatch(youhuimoney.Text, "^-?[0-9]+(\\.[0-9]+)?$")){
				Err.Text=Err.Text + "<br>优惠金额必须为一个数字";
			}
			if (Err.Text==""){

				string youhuinames=youhuiname.Text.Replace("'","''");
				string ysdate,yedate,youhuimoneys,youhuitypes,youhuizengsongtypes,sqlstr;
				ysdate=Select_datetime1.getnowdate.ToString();
				yedate=Select_datetime1.getdate.ToString();
				youhuimoneys=youhuimoney.Text;
				youhuizengsongtypes=System.Convert.ToInt32(youhuizengsongtype.SelectedItem.Value).ToString();
				// The row is chosen by the id in the youhuiid label, set from the validated query
				// value.
				sqlstr="update lanvoza_youhui set youhuiname='"+youhuinames +"',youhuitime='"+ ysdate +"',youhuitime2='"+ yedate +"',youhuimoney="+ youhuimoneys +",youhuizengsongtype="+youhuizengsongtypes +" where id=" + youhuiid.Text;
				shopfanction mysh = new shopfanction();
				string cls=mysh.fanctiondatabase(sqlstr);
				if (cls!="ok"){
					Err.Text ="在修改数据到数据库时出现以下错误:<br>" + cls;
				}else{

					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改买几送几优惠方案成功！","youhui_numtonum.aspx"));
					Response.End();
				}

			}

		}

	}
}
