/*
 * Shows who is browsing, on the first load only. A logged-in user sees the session user id as a
 * link to usermanage_info.aspx. Otherwise the control shows the userid query value, HTML-encoded,
 * and without that value it shows the notloggin resource text.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///	gwc_userid 的摘要说明。
	///</summary>
	public	class gwc_userid : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Literal userid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
                lanvoza_bind_rm("gwc_userid_lanvoza", typeof(gwc_userid).Assembly);
				// Counts as logged in only when userid and id are both set and isok equals "ok".
				// isok is read only after the first two checks pass.
				if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
				{
					userid.Text="<a href='usermanage_info.aspx'>"+Session["userid"].ToString()+"</a>";
				}
				else
				{
					if (Request.QueryString["userid"]!=null)
					{
						userid.Text=HttpUtility.HtmlEncode(Request.QueryString["userid"]);
					}
					else
					{
						userid.Text=rm.GetString("notloggin");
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
