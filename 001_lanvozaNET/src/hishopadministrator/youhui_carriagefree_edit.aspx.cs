/*
 * Edits one existing promotion row in lanvoza_youhui together with its delivery-mode links in
 * lanvoza_youhuigoods. On the first request, Page_Load checks the youhuiid query value and fills
 * the form from the row and its links; if the record can't be found, it writes a link back and
 * ends the response. On every request, it passes the record id and grade to the
 * Adminclassgoods2db1 and Selectgrade1 controls. addyouhui_Click collects problems into Err and
 * saves only when Err stays empty: it updates the row, then rewrites the links. youhuimoney2MAX
 * switches the upper amount between typed text and the stored value -1.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;

	/// <summary>
	///		youhui_carriagefree_edit 的摘要说明。
	/// </summary>
	public class youhui_carriagefree_edit : System.Web.UI.Page
	{
		/// <summary>
		/// Label text persists in view state, so the id loaded on the first request is still here
		/// on postbacks and is concatenated into every later query.
		/// </summary>
		protected System.Web.UI.WebControls.Label youhuiid;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		/// <summary>
		/// Holds the stored grade string; the end of Page_Load hands it to Selectgrade1 on every
		/// request.
		/// </summary>
		protected System.Web.UI.WebControls.Label usergrade;
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.CheckBoxList delivergoodsmode;
		protected System.Web.UI.WebControls.Label Err;
		protected adminclassgoods2db Adminclassgoods2db1;
		protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1;
		protected System.Web.UI.WebControls.CheckBox youhuimoney2MAX;
		protected System.Web.UI.WebControls.CompareValidator youhuimoney2_v3;
		protected System.Web.UI.WebControls.RegularExpressionValidator youhuimoney2_v2;
		protected System.Web.UI.WebControls.RequiredFieldValidator youhuimoney2_v1;
		protected System.Web.UI.WebControls.TextBox youhuimoney2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected select_datetime Select_datetime1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on the first request; refilling on postback would overwrite
			// the user's edits with database values.
			if (!Page.IsPostBack)
			{		
			// The id must exist and pass hishopcheck_isnum because it is appended straight into
			// the SQL text below.
			if((Request.QueryString["youhuiid"]!=null) && (hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"])))
			{
				shopfanction shop=new shopfanction();
				int thiswe = shop.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id="+Request.QueryString["youhuiid"]);
				// Only a result of exactly 1 is treated as found; any other value takes the
				// not-found branch.
				if(thiswe==1)
				{	
					youhuiid.Text=Request.QueryString["youhuiid"].Trim();
					// getinfo indexes follow the select list: 0 name, 1 and 2 start and end dates,
					// 3 and 6 amounts, 5 grade.
					object[] getinfo=shop.fantionGetvalues_object("select youhuiname,youhuitime,youhuitime2,youhuimoney,youhuizengsongtype,usergrade,youhuimoney2 from lanvoza_youhui where id="+youhuiid.Text,7);
					youhuiname.Text=getinfo[0].ToString();	
					youhuimoney.Text=getinfo[3].ToString();
					youhuimoney2.Text=getinfo[6].ToString();
					// Casting to decimal requires that column to come back as a decimal; a stored
					// -1 ticks the box and shows "-1".
					if((decimal)getinfo[6]==-1)
					{
						youhuimoney2.Text="-1";
						youhuimoney2MAX.Checked=true;
					}
					else
					{
						youhuimoney2MAX.Checked=false;
					}
					// Setting Checked in code raises no CheckedChanged event, so the handler is
					// called directly to apply the matching enabled state.
					this.youhuimoney2MAX_CheckedChanged(youhuimoney2MAX,System.EventArgs.Empty);
					usergrade.Text=getinfo[5].ToString();
					Select_datetime1.isedit=true;
					Select_datetime1.senddbnowdate=(DateTime)getinfo[1];
					Select_datetime1.senddbdate=(DateTime)getinfo[2];

					Adminclassgoods2db1.baohanxiaji=true;
					Adminclassgoods2db1.baohanxiajiChange=false;
					Adminclassgoods2db1.all=1;
					Adminclassgoods2db1.index=0;					
					Adminclassgoods2db1.goodstype=1;
					Adminclassgoods2db1.goodstype2=0;
					Adminclassgoods2db1.goodstype3=0;
					Adminclassgoods2db1.goods=0;
					
					// All delivery modes are bound before the reader runs so it can tick the ones
					// linked to this record.
					this.delivergoodsmode.DataTextField="name";
					this.delivergoodsmode.DataValueField="id";
					this.delivergoodsmode.DataSource=shop.fanctiondataset("select id,name from lanvoza_delivergoods");
					this.delivergoodsmode.DataBind();
					System.Data.SqlClient.SqlDataReader thisds;
					thisds=shop.fanctiondatareader("select goodsid from lanvoza_youhuigoods where youhuiid="+youhuiid.Text);
					try
					{
					while(thisds.Read())
					{
						// A linked goodsid with no matching list item is skipped instead of
						// throwing.
						if(delivergoodsmode.Items.FindByValue(thisds[0].ToString())!=null)
						{
							delivergoodsmode.Items.FindByValue(thisds[0].ToString()).Selected=true;						
						}
					}					
					}
					finally
					{
						// The reader is closed even if Read throws part-way.
						thisds.Close();
					}
				}
				else
				{
					// Hiding the page and ending the response sends only the back link.
					Page.Visible=false;
					Response.Write("<a href='youhui_mane.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
					Response.End();
				}
			}
			else
			{
				Page.Visible=false;
				Response.Write("<a href='youhui_mane.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
				Response.End();
			}
			}
			// Runs on postbacks too, so the child controls always get the table name, key and
			// grade before they handle their own events.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			Adminclassgoods2db1.isedit=true;
			Adminclassgoods2db1.setkeyid=youhuiid.Text;
			Adminclassgoods2db1.setkeyidname="youhuiid";
			Selectgrade1.lanvoza_set_isxiugai=true;
			Selectgrade1.lanvoza_grade=usergrade.Text;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			// Messages are appended; an empty Err at the end means every check passed.
			Err.Visible=true;
			Err.Text="";
			// else-if: with no modes listed, only the first message is shown.
			if(delivergoodsmode.Items.Count<=0)
			{
				Err.Text+="当前无可用的配送方式";
			}
			else
				if(delivergoodsmode.SelectedIndex==-1)
			{
				Err.Text+="至少应选择一个要免费的配送方式<br>";
			}
			
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			if(Selectgrade1.lanvoza_grade=="")
			{
				Err.Text+="至少应选择一个应用用户等级<br>";
			}
			// Equal start and end dates fail too; the start must be strictly earlier.
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			if(Err.Text=="")
			{
				string thisname=youhuiname.Text;
				string timenow,timeend;
				timenow=Select_datetime1.getnowdate.ToString();
				timeend=Select_datetime1.getdate.ToString();
					
				string thismoney=youhuimoney.Text;
				string thismoney2=youhuimoney2.Text;
				// A ticked box overrides whatever text remains in the disabled box.
				if(youhuimoney2MAX.Checked)
				{
					thismoney2="-1";
				}
				decimal moneyvalue;
				// Parsing only checks the format and the parsed value is discarded; e.g. "12,5"
				// fails the invariant-culture parse, while "12.5" passes and is written as typed.
				if(!decimal.TryParse(thismoney,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out moneyvalue)
					|| !decimal.TryParse(thismoney2,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out moneyvalue))
				{
					Err.Text="金额格式不正确";
					return ;
				}
				string dosql;
				dosql="update lanvoza_youhui set youhuiname='"+thisname.Replace("'","''")+
					"',youhuitime='"+timenow+
					"',youhuitime2='"+timeend+
					"',youhuimoney="+thismoney+
					",youhuimoney2="+thismoney2+
					",usergrade='"+Selectgrade1.lanvoza_grade+
					"' where id="+youhuiid.Text;
					
				shopfanction sf=new shopfanction();
				string dbok;
				dbok=sf.fanctiondatabase(dosql);
				// Anything other than "ok" is error text to display, and the link rewrite is
				// skipped.
				if(dbok!="ok")
				{
					Err.Text="在修改数据到数据库时出现以下错误:<br>"+dbok;
					return ;
				}
				// Links are rebuilt from the current ticks: all rows for this id are deleted, then
				// one row is inserted per selected item.
				sf.fanctiondatabase("delete lanvoza_youhuigoods where youhuiid="+youhuiid.Text);
				for(int i=0;i<delivergoodsmode.Items.Count;i++)
				{
					if(this.delivergoodsmode.Items[i].Selected)
					{
						sf.fanctiondatabase("insert into lanvoza_youhuigoods (thistemp,youhuiid,goodsid) values (0,"+youhuiid.Text+
							","+delivergoodsmode.Items[i].Value+")");						
					}
				}		
						
				this.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改满额免运费方案成功！","youhui_carriagefree.aspx"));
				Response.End();	
			}
			
		}

		/// <summary>
		/// The validators are switched together with the box, so an empty disabled box cannot block
		/// submission.
		/// </summary>
		private void youhuimoney2MAX_CheckedChanged(object sender, System.EventArgs e)
		{
			if(youhuimoney2MAX.Checked)
			{
				this.youhuimoney2.Enabled=false;
				this.youhuimoney2_v1.Enabled=false;
				this.youhuimoney2_v2.Enabled=false;
				this.youhuimoney2_v3.Enabled=false;
			}
			else
			{
				this.youhuimoney2.Enabled=true;
				this.youhuimoney2_v1.Enabled=true;
				this.youhuimoney2_v2.Enabled=true;
				this.youhuimoney2_v3.Enabled=true;
			}
		}

	}
}
