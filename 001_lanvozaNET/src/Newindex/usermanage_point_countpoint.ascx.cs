/*
 * Reads the signed-in user's point values and verify date from lanvoza_user in one query on first
 * load, shows the first in Literal1 and pushes the rest into sibling display controls found on the
 * page by id. Each sibling is optional and skipped when absent. The end date is the start date
 * plus the verifydate setting in months, or a fixed label when that setting is -1. A missing
 * session leaves every value empty without a redirect.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	/// <summary>
	///		usermanage_point_countpoint 的摘要说明。
	/// </summary>
	public class usermanage_point_countpoint : System.Web.UI.UserControl
	{
		/// <summary>
		/// Shows countpoint, the first selected column.
		/// </summary>
		protected System.Web.UI.WebControls.Literal Literal1;
		
		private lanvoza.NET.shop.shopfanction myshop;

		/// <summary>
		/// Each sibling reference is assigned only when FindControl finds it and is used only
		/// within Page_Load.
		/// </summary>
		private usermanage_point_nowcycpoint upcycpoint;
		
		private usermanage_point_nowcountpoint upnowcountpoint;
		
		private usermanage_point_nowsystempoint upnowsystempoint;
		
		private usermanage_point_nowadminpoint upadminpoint;
		
		private usermanage_point_verifystartdate upverifystartdate;
		
		private usermanage_point_verifyenddate upverifyenddate;
		
		private void Page_Load(object sender, System.EventArgs e) 
		{
			// 在此处放置用户代码以初始化页面
			if(Page.IsPostBack==false)
			{
				myshop=new shopfanction();
				if(Session["userid"] != null && Session["id"] != null && Session["isok"].ToString()=="ok")
				{
					
					// Six values come back in select-list order, so str[0] is countpoint through
					// str[5] verifynowdate; the row is looked up by Session id, not userid.
					string[] str=myshop.fantionGetvalues("select countpoint,nowcycpoint,nowcountpoint,nowsystempoint,nowadminpoint,verifynowdate from lanvoza_user where id="+Session["id"].ToString(),6);
					// A first element of "err" marks a failed read and leaves every display
					// unchanged.
					if(str[0]!="err")
					{
						Literal1.Text=str[0];
						if(this.Page.FindControl("usermanage_point_nowcycpoint")!=null)
						{
							upcycpoint=(usermanage_point_nowcycpoint)this.Page.FindControl("usermanage_point_nowcycpoint");
							upcycpoint.lanvoza_set_get_nowcycpoint=str[1];
						}
						if(this.Page.FindControl("usermanage_point_nowcountpoint")!=null)
						{
							upnowcountpoint=(usermanage_point_nowcountpoint)this.Page.FindControl("usermanage_point_nowcountpoint");
							upnowcountpoint.lanvoza_get_set_nowcountpoint=str[2];
						}
						
						if(this.Page.FindControl("usermanage_point_nowsystempoint")!=null)
						{
							upnowsystempoint=(usermanage_point_nowsystempoint)this.Page.FindControl("usermanage_point_nowsystempoint");
							upnowsystempoint.lanvoza_get_set_nowsystempoint=str[3];
						}
						
						if(this.Page.FindControl("usermanage_point_nowadminpoint")!=null)
						{
							upadminpoint=(usermanage_point_nowadminpoint)this.Page.FindControl("usermanage_point_nowadminpoint");
							upadminpoint.lanvoza_get_set_nowadminpoint=str[4];
						}
						
						if(this.Page.FindControl("usermanage_point_verifystartdate")!=null)
						{
							upverifystartdate=(usermanage_point_verifystartdate)this.Page.FindControl("usermanage_point_verifystartdate");
							upverifystartdate.lanvoza_get_set_startdate=str[5];
						}
						
						if(this.Page.FindControl("usermanage_point_verifyenddate")!=null)
						{
							upverifyenddate=(usermanage_point_verifyenddate)this.Page.FindControl("usermanage_point_verifyenddate");
							// An empty verifydate setting leaves the end date unset.
							if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("verifydate")!="")
							{
								if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("verifydate")!="-1")
								{
									// AddMonths clamps to the month's end, so a start on the 31st
									// plus 1 month lands on the last day of the next month; str[5]
									// must parse as a date.
									DateTime dt=DateTime.Parse(str[5]).AddMonths(int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("verifydate")));
									upverifyenddate.lanvoza_get_set_verifyenddate=dt.ToString();
								}
								else
								{
									upverifyenddate.lanvoza_get_set_verifyenddate="即时";
								}
							}
						}
					}
				}
			}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
