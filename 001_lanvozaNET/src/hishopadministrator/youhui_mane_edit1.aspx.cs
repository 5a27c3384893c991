/*
 * Loads one existing lanvoza_youhui record into an edit form and writes the edited values back
 * with a single UPDATE. Page_Load fills the fields only on the first request, from a numeric
 * youhuiid in the query string. On every request it passes the id held in the youhuiid label to
 * the range, gift and grade user controls, so they keep working on that record across postbacks.
 * addyouhui_Click collects every validation message in Err and writes to the database only when
 * Err stays empty. A checked youhuimoney2MAX is stored as youhuimoney2 = -1, and its handler
 * switches the upper-amount box and its validators on or off.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
	public class youhui_mane_edit1 : System.Web.UI.Page
	{
		 protected System.Web.UI.WebControls.Label youhuiid;
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.Label Err;
        protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox youhuiname;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected youhui_selectgoods Youhui_selectgoods1;
        protected select_datetime Select_datetime1;
        protected adminclassgoods2db Adminclassgoods2db1;
		protected System.Web.UI.WebControls.Label usergrade;
        protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1;
        protected System.Web.UI.WebControls.CheckBox youhuimoney2MAX;
        protected System.Web.UI.WebControls.CompareValidator youhuimoney2_v3;
        protected System.Web.UI.WebControls.RegularExpressionValidator youhuimoney2_v2;
        protected System.Web.UI.WebControls.RequiredFieldValidator youhuimoney2_v1;
        protected System.Web.UI.WebControls.TextBox youhuimoney2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox youhuimoney;
        protected CreatHtmlnow CreatHtmlnow1;
	

	
	

		/// <summary>
		/// If youhuiid is missing or not numeric, or the existence check does not return 1, the
		/// page is hidden. A link back to youhui_mane.aspx is written and the response ends, so
		/// nothing after that point runs.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
					// 在此处放置用户代码以初始化页面
					if (!this.Page.IsPostBack)
					{
                        if (this.Request.QueryString["youhuiid"] != null && hishopcheck.hishopcheck_isnum(this.Request.QueryString["youhuiid"]))
						{


							//读取原有的优惠活动
                            Session["upimagesurl"] = "upimages/YouhuiImages/" + this.Request.QueryString["youhuiid"] + "/";
                            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                            // The record is loaded only when this lookup returns exactly 1. Any
                            // other result takes the not-found branch below.
                            int myint = myfanction.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id=" + this.Request.QueryString["youhuiid"]);
							if (myint==1)
							{
								this.youhuiid.Text=this.Request.QueryString["youhuiid"].Trim();
                                // The indexes follow the column list: 0 name, 1 start, 2 end, 3
                                // money, 4 zengsongtype, 5 usergrade, 6 text, 7 money2. The values
                                // come back as objects, so the casts below depend on the column
                                // types. If a column is not decimal, double or DateTime as cast,
                                // the cast throws InvalidCastException.
                                object[] tvalues = myfanction.fantionGetvalues_object("select youhuiname,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype,usergrade,text,youhuimoney2 from lanvoza_youhui where id=" + this.youhuiid.Text, 8);
								this.youhuiname.Text=tvalues[0].ToString();
								this.youhuimoney.Text=tvalues[3].ToString();
                                this.youhuimoney2.Text = tvalues[7].ToString();

                                // The stored value -1 marks "no upper amount" and checks the box.
                                // The text box still receives the stored value from the line
                                // above.
                                if ((decimal)tvalues[7] == -1)
                                {
                                    youhuimoney2MAX.Checked = true;
                                }
                                else
                                {
                                    youhuimoney2MAX.Checked = false;
                                }
                                // Setting Checked in code does not raise CheckedChanged. The
                                // handler is called directly so the box and its three validators
                                // match the loaded state.
                                youhuimoney2MAX_CheckedChanged(this.youhuimoney2MAX, System.EventArgs.Empty);
								this.usergrade.Text=tvalues[5].ToString();
                                // Stored values other than 0 or 1 leave the radio list's default
                                // selection unchanged.
                                if ((double)tvalues[4] == 1)
								{
									this.youhuizengsongtype.SelectedIndex = 1;
								}
                                else if ((double)tvalues[4] == 0)
								{
									this.youhuizengsongtype.SelectedIndex = 0;
								}
							

                                // The stored text is converted for the editor here. The save path
                                // applies the reverse conversion, hishopconver_CreatHtml2db.
                                CreatHtmlnow1.settext = hishopcheck.hishopconver_db2CreatHtml(tvalues[6].ToString());

								// With isedit set, the picker is preset to the stored start and
								// end dates instead of its own defaults.
								this.Select_datetime1.isedit=true;
                                this.Select_datetime1.senddbnowdate = (DateTime)tvalues[1];
                                this.Select_datetime1.senddbdate = (DateTime)tvalues[2];

								this.Adminclassgoods2db1.baohanxiaji=true;
								this.Adminclassgoods2db1.baohanxiajiChange=false;
								this.Adminclassgoods2db1.all=1;
								this.Adminclassgoods2db1.index=0;
								this.Adminclassgoods2db1.goodstype=1;
								this.Adminclassgoods2db1.goodstype2=1;
								this.Adminclassgoods2db1.goodstype3=1;
								this.Adminclassgoods2db1.goods=0;
							}
							else 
							{
								this.Page.Visible=false;
								Response.Write("<a href='youhui_mane.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
								Response.End();
							}
						}
						else 
						{	
							this.Page.Visible=false;
							Response.Write("<a href='youhui_mane.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
							Response.End();
						}
					}
					// This block sits outside the IsPostBack check, so it runs on every request.
					// On postbacks the youhuiid label keeps its text through view state, so the
					// controls still receive the record id.
					this.Adminclassgoods2db1.tablename = "lanvoza_youhuitype";	
					this.Adminclassgoods2db1.isedit=true;
					this.Adminclassgoods2db1.setkeyid=this.youhuiid.Text;
					this.Adminclassgoods2db1.setkeyidname="youhuiid";
					this.Youhui_selectgoods1.isedit=true;
					this.Youhui_selectgoods1.setyouhuiid=this.youhuiid.Text;
					this.Selectgrade1.lanvoza_set_isxiugai=true;
					this.Selectgrade1.lanvoza_grade=this.usergrade.Text;
				
			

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
            this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Every check runs before the decision, so the user sees all problems at once. The date
		/// check rejects a start equal to the end, because start must be strictly earlier.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			this.Err.Visible=true;
			this.Err.Text="";
			//获得已添加的商品的数量
			if (Youhui_selectgoods1.getgoodsnum<1)
			{
				this.Err.Text+="至少应添加一个礼品<br>";
			}
			//获得添加后个分类的数量
			if (this.Adminclassgoods2db1.getfanweinum<1)
			{
				this.Err.Text+="至少应添加一个应用范围<br>";
			}
			//用户等级
			if (Selectgrade1.lanvoza_grade=="")
			{
				this.Err.Text+="至少应选择一个应用用户等级<br>";
			}
			//时间验证
			if (this.Select_datetime1.getnowdate>=this.Select_datetime1.getdate)
			{
				this.Err.Text+="活动的起始日期应小于截止日期";
			}
			//如果没有错误先进行数据库操作
			if (this.Err.Text=="")
			{
				//获得优惠活动信息
				string fantion_youhuiname=this.youhuiname.Text.Replace("'", "''");
                // The dates are written with the current culture's DateTime format inside quotes.
                string fantion_youhuitime = this.Select_datetime1.getnowdate.ToString();
                string fantion_youhuitime2 = this.Select_datetime1.getdate.ToString();
				// Convert.ToDecimal parses in the current culture and throws FormatException on
				// non-numeric text. Invariant formatting then puts a '.' separator into the SQL;
				// e.g. "12,5" under a comma culture becomes 12.5.
				string fantion_youhuimoney=Convert.ToDecimal(this.youhuimoney.Text).ToString(System.Globalization.CultureInfo.InvariantCulture);
                string fantion_youhuimoney2;
                // When the box is checked, -1 is written whatever the text box holds. The handler
                // has already disabled that box's validators.
                if (youhuimoney2MAX.Checked)
                {
                    fantion_youhuimoney2 = "-1";
                }
                else
                {
                    fantion_youhuimoney2 = Convert.ToDecimal(this.youhuimoney2.Text).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

				string fantion_youhuizengsongtype=this.youhuizengsongtype.SelectedItem.Value;
                string fantion_CreatHtmlnow = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);

				//更新数据库操作
                string fantion_sql = "update lanvoza_youhui set youhuiname='" + fantion_youhuiname + "',youhuitime='" + fantion_youhuitime + "',youhuitime2='" + fantion_youhuitime2 + "',youhuimoney=" + fantion_youhuimoney + ",youhuimoney2=" + fantion_youhuimoney2 + ",youhuizengsongtype=" + fantion_youhuizengsongtype + ",usergrade='" + Selectgrade1.lanvoza_grade + "',text='" + fantion_CreatHtmlnow + "' where id=" + this.youhuiid.Text;
                string fantion_id;

                lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                // The helper returns "ok" on success. Any other string is treated as the error
                // message and shown in Err.
                fantion_id = myfanction.fanctiondatabase(fantion_sql);

				//判断是否修改成功
				if (fantion_id!="ok")
				{
					this.Err.Text="在修改数据到数据库时出现以下错误:<br>"+fantion_id;
				}
				else 
				{

					// The script from lanvoza_JS_Isok_Gotouri shows the message and goes to
					// youhui_mane.aspx. Response.End stops the page from rendering after it.
					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改新满额优惠方案成功！","youhui_mane.aspx"));
					Response.End();
				}
			}
				
		}

        /// <summary>
        /// Checking the box disables the upper-amount box and all three of its validators, so an
        /// empty or invalid value cannot block the submit. Unchecking re-enables all four.
        /// Page_Load also calls this handler.
        /// </summary>
        private void youhuimoney2MAX_CheckedChanged(object sender, EventArgs e)
        {
           

            if (youhuimoney2MAX.Checked)
            {
                this.youhuimoney2.Enabled = false;
                this.youhuimoney2_v1.Enabled = false;
                this.youhuimoney2_v2.Enabled = false;
                this.youhuimoney2_v3.Enabled = false;
            }
            else
            {
                this.youhuimoney2.Enabled = true;
                this.youhuimoney2_v1.Enabled = true;
                this.youhuimoney2_v2.Enabled = true;
                this.youhuimoney2_v3.Enabled = true;
            }
        }
		
	
	}
}
