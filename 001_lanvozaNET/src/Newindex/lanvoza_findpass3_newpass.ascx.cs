/*
 * Final recovery step: shows the new password taken from the newpass query value and prepares the
 * link back to login. Page_Load binds rm to the findpass_lanvoza resources. It then hands rm to
 * the findpass3_returnlogin control, if the page has one, and asks it to build its link.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	findpass3_newpass 的摘要说明。
	/// </summary>
	public class findpass3_newpass : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Literal newpass;
		findpass3_returnlogin freturnlogin;

		private void Page_Load(object sender, System.EventArgs e)
		{
			lanvoza_bind_rm("findpass_lanvoza",typeof(findpass3_newpass).Assembly);


			if(this.Request.QueryString["newpass"]!=null)
			{
				// HtmlEncode makes the Literal show the query value as text rather than render it
				// as markup.
				this.newpass.Text=HttpUtility.HtmlEncode(this.Request.QueryString["newpass"]);
			}

			if(this.Page.FindControl("findpass3_returnlogin")!=null)
			{
				freturnlogin=(findpass3_returnlogin)this.Page.FindControl("findpass3_returnlogin");
				freturnlogin.lanvoza_set_rm=rm;
				freturnlogin.lanvoza_bind_links();
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
