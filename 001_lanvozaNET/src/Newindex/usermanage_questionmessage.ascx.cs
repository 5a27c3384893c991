/*
 * On the first request only, shows how many of the logged-in user's rows in lanvoza_question are
 * both answered and still flagged new; binding the question list clears that flag, so the count
 * drops after the list has been shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
namespace lanvoza.NET.Newindex {
	public class usermanage_questionmessage : System.Web.UI.UserControl {
		protected System.Web.UI.WebControls.Literal message;

		private void Page_Load(object sender, System.EventArgs e) {
			if(!Page.IsPostBack){
				if(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok"){
					shopfanction af=new shopfanction();
					string r=af.fantionGetvalue("select count(*) from lanvoza_question where isanswer=1 and  isnewquestion=1 and userid='"+Session["userid"].ToString().Replace("'","''")+"'");
					// An empty result from fantionGetvalue is shown as 0 rather than left blank.
					if(r==""){
						message.Text="0";
					}
					else{
						message.Text=r;
					}
				}
				else{
					// Without a login the user is redirected; the one-argument Redirect ends the
					// response.
					Response.Redirect("loggin.aspx?ReturnUrl=usermanage.aspx");
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
