/*
 * Edits one type 4 promotion chosen by the numeric youhuiid query value. The first load reads
 * seven of its columns into the form, and the save click writes them back in one update. The
 * record id is kept in the youhuiid label, and every request uses it to key the scope and grade
 * controls to that record. Session upimagesurl names the promotion's own folder, and the save does
 * no folder move or path rewrite.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;
namespace lanvoza.NET.hishopadministrator
{
	public class youhui_mane_adio_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label youhuiid;
		
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		protected System.Web.UI.WebControls.TextBox youhuiname;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		
		protected System.Web.UI.WebControls.Label Err;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		
		protected System.Web.UI.WebControls.RangeValidator goodsadiov1;
		
		protected System.Web.UI.WebControls.TextBox adio;
		
		protected System.Web.UI.WebControls.Button addyouhui;
		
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
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// A missing or non-numeric id, or a lookup that does not return 1, hides the page
				// and ends the response with a link back to the list.
				if(Request.QueryString["youhuiid"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"]))
				{
					Session["upimagesurl"]="upimages/YouhuiImages/"+Request.QueryString["youhuiid"]+"/";
					shopfanction fanction=new shopfanction();
					int isyes=fanction.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id="+Request.QueryString["youhuiid"]);
					if(isyes==1)
					{
						youhuiid.Text=Request.QueryString["youhuiid"].Trim();
						// obj is read by position, in the column order of this select. obj[6] is
						// the upper amount, where -1 means the checkbox was ticked.
						object[] obj=fanction.fantionGetvalues_object("select youhuiname,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype,usergrade,youhuimoney2 from lanvoza_youhui where id="+youhuiid.Text,7);
						youhuiname.Text=obj[0].ToString();
						youhuimoney.Text=obj[3].ToString();
						youhuimoney2.Text=obj[6].ToString();
						if((decimal)obj[6]==-1)
						{
							youhuimoney2MAX.Checked=true;
						}
						else
						{
							youhuimoney2MAX.Checked=false;
						}
						// Calling the handler directly makes the textbox and validator state match
						// the loaded checkbox, since no CheckedChanged event fires on the first
						// load.
						youhuimoney2MAX_CheckedChanged(youhuimoney2MAX,System.EventArgs.Empty);
						usergrade.Text=obj[5].ToString();
						adio.Text=obj[4].ToString();
						Select_datetime1.isedit=true;
						Select_datetime1.senddbnowdate=(DateTime)obj[1];
						Select_datetime1.senddbdate=(DateTime)obj[2];
						Adminclassgoods2db1.baohanxiaji = true;
                        Adminclassgoods2db1.baohanxiajiChange = false;
						Adminclassgoods2db1.all=1;
						Adminclassgoods2db1.index=0;
						Adminclassgoods2db1.goodstype=1;
						Adminclassgoods2db1.goodstype2=1;
						Adminclassgoods2db1.goodstype3=1;
						Adminclassgoods2db1.goods=1;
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
			// Runs on every request, after the first-load block, so postbacks still key the scope
			// and grade controls by the id and grade held in the labels' view state.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			Adminclassgoods2db1.isedit=true;
			Adminclassgoods2db1.setkeyid=youhuiid.Text;
			Adminclassgoods2db1.setkeyidname="youhuiid";
			Selectgrade1.lanvoza_set_isxiugai=true;
			Selectgrade1.lanvoza_grade=usergrade.Text;
		}
		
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
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Applies the same checks as the add page. Only an empty Err lets the update run.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
			{
				return;
			}
			Err.Visible=true;
			Err.Text="";
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
            if (Selectgrade1.lanvoza_grade == "")
            {
                Err.Text += "至少应选择一个应用用户等级<br>";
            }
			if(Err.Text=="")
			{
				
				string sql_youhuiname=youhuiname.Text.Replace("'","''");
				string sql_youhuitime=Select_datetime1.getnowdate.ToString();
				string sql_youhuitime2=Select_datetime1.getdate.ToString();
				string sql_youhuimoney=youhuimoney.Text;
				// The textbox value is read first and replaced by -1 when the checkbox is ticked.
				string sql_youhuimoney2=youhuimoney2.Text;
				if(youhuimoney2MAX.Checked)
				{
					sql_youhuimoney2="-1";
				}
				string sql_youhuizengsongtype=adio.Text.Trim();//在这个字段插入 折扣率
                string youhuitext = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
				// This single update also writes the HTML text and the grade, keyed by the id held
				// in the label.
				string sql="update lanvoza_youhui set youhuiname='"+sql_youhuiname+"',youhuitime='"+sql_youhuitime+"',youhuitime2='"+sql_youhuitime2+"',youhuimoney="+
					sql_youhuimoney+",youhuimoney2="+sql_youhuimoney2+",youhuizengsongtype="+sql_youhuizengsongtype+",usergrade='"+Selectgrade1.lanvoza_grade+
					"',text='"+youhuitext+"' where id="+youhuiid.Text;
				shopfanction fanction=new shopfanction();
				string back=fanction.fanctiondatabase(sql);
				if(back!="ok")
				{
					Err.Text="在修改数据到数据库时出现以下错误:<br>"+back;
					return;
				}
				// Response.End stops the page after the success script.
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改新满额打折优惠方案成功！","youhui_mane_adio.aspx"));
				Response.End();
			}
		}

		/// <summary>
		/// Also called from Page_Load. It switches the upper amount and its three validators on or
		/// off together.
		/// </summary>
		private void youhuimoney2MAX_CheckedChanged(object sender, System.EventArgs e)
		{
			if(youhuimoney2MAX.Checked)
			{
				youhuimoney2.Enabled=false;
				youhuimoney2_v1.Enabled=false;
				youhuimoney2_v2.Enabled=false;
				youhuimoney2_v3.Enabled=false;
			}
			else
			{
				youhuimoney2.Enabled=true;
				youhuimoney2_v1.Enabled=true;
				youhuimoney2_v2.Enabled=true;
				youhuimoney2_v3.Enabled=true;
			}
		}
	}
}
