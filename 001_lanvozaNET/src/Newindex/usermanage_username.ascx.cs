/*
 * Shows the signed-in user's name. On the first, non-postback request, when the session holds a
 * userid, one query reads the name from lanvoza_user through shopfanction and places it in the
 * Username literal. An "err" result leaves the literal unchanged.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		usermanage_username 的摘要说明。
	/// </summary>
	public class usermanage_username : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal Username;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack &&Session["userid"]!=null)
			{
				lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction(); 
				string userid=Session["userid"].ToString();
				// Single quotes in userid are doubled so that the id stays inside the SQL string
				// literal.
				string u = sf.fantionGetvalue("select name from lanvoza_user where userid='"+userid.Replace("'","''")+"'");
				if(u!="err")
				{
					Username.Text=u;
				}

			}
		}
	
	
			#region 公开属性
		public string lanvoza_get_username
		{
			// Returns whatever the literal currently holds, which is empty if the lookup was
			// skipped or failed.
			get{return Username.Text;}
		}

		#endregion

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
