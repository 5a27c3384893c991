namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	/// Edits one lanvoza_youhui row, identified by the youhuiid query string. The goods and scope
	/// controls are switched to edit mode for that id.
	/// </summary>
	public class youhui_onetonum_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		
		lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label youhuiid;
		protected select_datetime Select_datetime1;
		protected adminclassgoods2db Adminclassgoods2db1;
		protected youhui_selectgoods Youhui_selectgoods1;		
	
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				// The id must be present and pass hishopcheck_isnum, because it is concatenated
				// straight into the queries below.
				if(Request.QueryString["youhuiid"]!=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"]))
				{
					lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
					int numrows=myshopfanction.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id="+Request.QueryString["youhuiid"]);
					// Exactly one matching row is required. Otherwise only a link is written and
					// the response ends.
					if(numrows==1)
					{
						this.youhuiid.Text=Request.QueryString["youhuiid"].Trim();
						// The values come back in select order: 0 name, 1 start, 2 end, 3 money, 4
						// mode.
						string[] databasevalues=myshopfanction.fantionGetvalues("select youhuiname,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype from lanvoza_youhui where id="+this.youhuiid.Text,5);
						this.youhuiname.Text=databasevalues[0];
						this.youhuimoney.Text=databasevalues[3];
						// A mode other than "1" or "0" leaves the radio list's default selection.
						if(databasevalues[4]=="1")
						{
							this.youhuizengsongtype.SelectedIndex=1;
						}
						else if(databasevalues[4]=="0")
						{
							this.youhuizengsongtype.SelectedIndex=0;
						}
						this.Select_datetime1.isedit=true;
						// Convert.ToDateTime throws if the stored text is not a date.
						this.Select_datetime1.senddbnowdate=System.Convert.ToDateTime(databasevalues[1]);
						this.Select_datetime1.senddbdate=System.Convert.ToDateTime(databasevalues[2]);

						///全选
						Adminclassgoods2db1.baohanxiaji=true;
						Adminclassgoods2db1.baohanxiajiChange=false;
						Adminclassgoods2db1.all= 1;
						Adminclassgoods2db1.index=0;
						Adminclassgoods2db1.goodstype=1;
						Adminclassgoods2db1.goodstype2=1;
						Adminclassgoods2db1.goodstype3=1;
						Adminclassgoods2db1.goods=1;
					}
					else
					{
						this.Page.Visible=false;
						Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
						Response.End();
					}
				}
				else
				{
					this.Page.Visible=false;
					Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
					Response.End();
				}

			}
			// This runs on every request. On postbacks youhuiid.Text still holds the id set on
			// first load, through the label's view state.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			Adminclassgoods2db1.isedit=true;
			Adminclassgoods2db1.setkeyid=this.youhuiid.Text;
			Adminclassgoods2db1.setkeyidname="youhuiid";

			Youhui_selectgoods1.isedit=true;
			Youhui_selectgoods1.setyouhuiid=this.youhuiid.Text;


		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		/// <summary>
		/// Same checks as the add page. It updates the row whose id is in the label. Goods and
		/// scope rows are not written here.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			Err.Visible=true;
			Err.Text="";
			if(Youhui_selectgoods1.getgoodsnum<1)
			{
				Err.Text+="至少应添加一个礼品<br>";
			}
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			double youhuimoneyvalue;
			// The invariant culture is used both to parse and to write, so the SQL always gets a
			// dot decimal.
			if(!double.TryParse(youhuimoney.Text,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out youhuimoneyvalue))
			{
				Err.Text+="金额必须为一个数字<br>";
			}
			if(Err.Text=="")
			{

				///youhuiname
				string youhuiname2=youhuiname.Text.Replace("'","''");
				///youhuitime
				string youhuitime2=Select_datetime1.getnowdate.ToString();
				///youhuitime2
				string youhuitime4=Select_datetime1.getdate.ToString();
				///youhuimoney
				string youhuimoney2=youhuimoneyvalue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				///youhuizengsongtype
				string youhuizengsongtype2=youhuizengsongtype.SelectedItem.Value;

				///构造sql语句
				string tempsql="update lanvoza_youhui set youhuiname='"+youhuiname2+"',youhuitime='"+youhuitime2+"',youhuitime2='"+youhuitime4+"',youhuimoney="+youhuimoney2+",youhuizengsongtype="+youhuizengsongtype2+" where id="+this.youhuiid.Text+"";
				lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
				string str2;
				str2=myshopfanction.fanctiondatabase(tempsql);
				if(str2!="ok")
				{
					Err.Text="在修改数据到数据库时出现以下错误:"+"<br>"+str2;
				}
				else
				{
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改买一送几优惠方案成功！","youhui_onetonum.aspx"));
					Response.End();
				}
			}
		}
	}
}
