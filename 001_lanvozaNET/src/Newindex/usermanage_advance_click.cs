/*
 * Drives a date and type filter for the advance list. On first load it sets the start date to one
 * month ago and the end date to today, then binds the list. A click copies the dates and the
 * selected type into the list and binds it again. Sibling controls are found by id on the page,
 * and any that are missing stay null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
	public class usermanage_advance_click : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button Button1;
		private Newindex.System_SelectFromdate ssfdate;
		private Newindex.System_SelectTodate sstdate;
		private Newindex.usermanage_advance_selecttype uaselecttype;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		private Newindex.usermanage_advance_list ualist;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.FindControl("System_SelectFromdate")!=null)
			{
				ssfdate=(System_SelectFromdate)Page.FindControl("System_SelectFromdate");
				if (Page.IsPostBack!=true)
				{
					// AddMonths clamps to the last valid day, so starting from the 31st the date
					// may land on the 28th, 29th or 30th of the previous month.
					ssfdate.lanvoza_get_fromdate=DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				}
			}
			if (Page.FindControl("System_SelectTodate")!=null)
			{
				sstdate=(System_SelectTodate)Page.FindControl("System_SelectTodate");
				if (Page.IsPostBack!=true)
				{
					sstdate.lanvoza_get_todate=DateTime.Now.ToString("yyyy-MM-dd");
				}
			}
			if (Page.FindControl("usermanage_advance_selecttype")!=null)
			{
				uaselecttype=(Newindex.usermanage_advance_selecttype)Page.FindControl("usermanage_advance_selecttype");
			}
			if (Page.FindControl("usermanage_advance_list")!=null)
			{
				ualist=(Newindex.usermanage_advance_list)Page.FindControl("usermanage_advance_list");
				if (Page.IsPostBack!=true)
				{
					ualist.lanvoza_bind_list();	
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			onclick();
		}
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}
		void onclick(){
			
			// Nothing happens unless the list and both date controls were found; a missing type
			// selector falls back to type 0.
			if (ualist!=null&&ssfdate!=null&&sstdate!=null)
			{
				ualist.lanvoza_set_fromdate=ssfdate.lanvoza_get_fromdate;
				ualist.lanvoza_set_todate=sstdate.lanvoza_get_todate;
				if (uaselecttype==null)
				{
					ualist.lanvoza_set_type="0";
				}
				else
				{
					ualist.lanvoza_set_type=uaselecttype.lanvoza_get_selectype;
					
				}
				ualist.lanvoza_bind_list();
			}
		}
		public string image
		{
			set
			{
				Button1.Visible=false;
				ImageButton1.Visible=true;
				ImageButton1.ImageUrl=Page.ResolveUrl(value);
			}
		}

	}
}
