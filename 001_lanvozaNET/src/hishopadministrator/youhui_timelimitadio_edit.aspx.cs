/*
 * Edits one existing lanvoza_youhui row and then reapplies it to lanvoza_goods. On first load
 * Page_Load checks the youhuiid query value, fills the name, rate and both dates from that row,
 * and sets up the Select_datetime1 and Adminclassgoods2db1 controls. On every request it points
 * Adminclassgoods2db1 at lanvoza_youhuitype, keyed by youhuiid.Text. addyouhui_Click validates the
 * inputs and updates the row, then clears every goods row linked to this id and relinks goods for
 * each scope row stored in lanvoza_youhuitype.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using System.Data.SqlClient;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// youhui_timelimitadio_edit 的摘要说明。
	/// </summary>
	public class youhui_timelimitadio_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox youhuiadio;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label youhuiid;
		protected System.Web.UI.WebControls.Button addyouhui;
		protected lanvoza.NET.hishopadministrator.select_datetime Select_datetime1;
		protected lanvoza.NET.hishopadministrator.adminclassgoods2db Adminclassgoods2db1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack)
            {
                // Only a value that passes hishopcheck_isnum reaches the SQL; a missing or failing
                // value takes the else branch below, which ends the response with a link back.
                if (Request.QueryString["youhuiid"] != null && check.hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"]))
                {
                    shopfanction fanction = new shopfanction();
                    // The page proceeds only when fantionCompareEepeat returns exactly 1; any
                    // other result, such as zero matching rows, is treated as not found.
                    int do_search = fanction.fantionCompareEepeat("select youhuiname from lanvoza_youhui where id=" + Request.QueryString["youhuiid"]);

                    if (do_search == 1)
                    {
						youhuiid.Text = Request.QueryString["youhuiid"].Trim();
						// The second argument 4 matches the four selected columns, so values[0] to
						// values[3] are the name, start time, end time and money, in that order.
						string[] values = fanction.fantionGetvalues("select youhuiname,youhuitime,youhuitime2,youhuimoney from lanvoza_youhui where id=" + youhuiid.Text,4);
						youhuiname.Text = values[0];
						// The custom format ".0" keeps one decimal and writes no leading zero, so
						// 8 becomes "8.0" and 0.5 becomes ".5".
						youhuiadio.Text = Convert.ToDouble(values[3]).ToString(".0");
						Select_datetime1.isedit = true;
						Select_datetime1.senddbnowdate=Convert.ToDateTime(values[1]);
						Select_datetime1.senddbdate=Convert.ToDateTime(values[2]);
						Adminclassgoods2db1.baohanxiaji=true;
						Adminclassgoods2db1.baohanxiajiChange=false;
						Adminclassgoods2db1.all=1;
						Adminclassgoods2db1.index=0;
						Adminclassgoods2db1.goodstype=1;
						Adminclassgoods2db1.goodstype2=1;
						Adminclassgoods2db1.goodstype3=1;
						Adminclassgoods2db1.goods=1;
                    }
                    else
                    {
                        // Hiding the page and calling Response.End stops the request here, so
                        // nothing further is rendered.
                        Page.Visible = false;
                        Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
                        Response.End();
                    }
                }
                else
                {
                    Page.Visible = false;
                    Response.Write("<a href='youhui_numtonum.aspx'>未找到您要编辑的优惠活动项，请重新选择</a>");
                    Response.End();
                }
			}
			// These lines run on every request, postbacks included, so the scope control always
			// has its table and key; youhuiid.Text keeps its value across postbacks through view
			// state.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			Adminclassgoods2db1.isedit = true;
			Adminclassgoods2db1.setkeyid = youhuiid.Text;
			Adminclassgoods2db1.setkeyidname="youhuiid";
		}//Page_Load() end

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
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			// Err.Text collects every message, so several errors can show at once, and the update
			// below runs only if none was added.
			Err.Visible=true;
			Err.Text="";
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			double adiovalue;
			// The text is parsed with the current culture; NaN and infinity are rejected as well,
			// so only a finite number goes on to be written into the SQL.
			if(!double.TryParse(youhuiadio.Text.Trim(),System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.CurrentCulture,out adiovalue)||double.IsNaN(adiovalue)||double.IsInfinity(adiovalue))
			{
				Err.Text+="优惠比率应为数字<br>";
			}
			// Equal start and end times are rejected, as well as reversed ones.
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			if(Err.Text=="")
			{
				string youhuiname1 = youhuiname.Text.Replace("'","''");
				// Both times become strings in the current culture's default DateTime format and
				// are placed in quotes in the SQL.
				string youhuipid = Select_datetime1.getnowdate.ToString();
				string youhuitype = Select_datetime1.getdate.ToString();
				// Format "R" with the invariant culture always uses '.' as the decimal point, so a
				// value like 0.85 is written as 0.85 unquoted, whatever the server culture is.
				string youhuimoney=adiovalue.ToString("R",System.Globalization.CultureInfo.InvariantCulture);
				string id=youhuiid.Text;
				string ok=null;
                string sql = "update lanvoza_youhui set youhuiname='" + youhuiname1 + "',youhuitime='" + youhuipid + "',youhuitime2='" + youhuitype + "',youhuimoney=" + youhuimoney + " where id=" + id;
				shopfanction fan=new shopfanction();
				ok=fan.fanctiondatabase(sql);

				// fanctiondatabase returns "ok" on success; any other string is shown as the error
				// text in the else branch.
				if(ok=="ok")
				{
					DataSet ds=fan.fanctiondataset("select classid,classtype from lanvoza_youhuitype where youhuiid="+id);
					// Every goods row carrying this id is cleared first, with the rate reset to
					// -1, so goods no longer in scope lose the link before the loop relinks the
					// current scope.
					fan.fanctiondatabase("update lanvoza_goods set goodsyouhuiid=null,goodsyouhuiadio=-1,goodsyouhuitime=null,goodsyouhuitime2=null where goodsyouhuiid="+id);
					foreach(DataRow dr in ds.Tables[0].Rows)
					{
						// "all" updates every goods row and "goods" matches goodsid; any other
						// classtype is used as a column prefix, so classtype "goodstype2" gives
						// where goodstype2id='classid'.
						switch(dr["classtype"].ToString())
						{
							case "all":
								fan.fanctiondatabase("update lanvoza_goods set goodsyouhuiid="+id+",goodsyouhuiadio="+youhuimoney+",goodsyouhuitime='"+youhuipid+"',goodsyouhuitime2='"+youhuitype+"'");
								break;
							case "goods":
								fan.fanctiondatabase("update lanvoza_goods set goodsyouhuiid="+id+",goodsyouhuiadio="+youhuimoney+",goodsyouhuitime='"+youhuipid+"',goodsyouhuitime2='"+youhuitype+"' where goodsid='"+dr["classid"].ToString()+"'");
								break;
							default:
								fan.fanctiondatabase("update lanvoza_goods set goodsyouhuiid="+id+",goodsyouhuiadio="+youhuimoney+",goodsyouhuitime='"+youhuipid+"',goodsyouhuitime2='"+youhuitype+"' where "+dr["classtype"].ToString()+"id='"+dr["classid"].ToString()+"'");
								break;
						}
					}
					// On success the script returned by lanvoza_JS_Isok_Gotouri is written,
					// pointing to youhui_timelimitadio.aspx, and the response ends.
					Response.Write(check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改新打折优惠方案成功！","youhui_timelimitadio.aspx"));
					Response.End();
				}
				else
				{
					Err.Text="在修改数据到数据库时出现以下错误:<br>"+ok;
				}
			}
		}
	}
}
