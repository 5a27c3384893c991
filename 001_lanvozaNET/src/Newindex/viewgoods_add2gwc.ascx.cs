/*
 * Add-to-cart image button. When clicked, it first stores the selection text from a
 * viewgoods_userselect control on the page in Session["returntext"], or an empty string if there
 * is none. It then redirects to add2gwc.aspx with a goods id. The id set through
 * lanvoza_set_goodsid is preferred; otherwise a numeric goodsid from the query string is used.
 * With neither, the click only updates the session.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewgoods_add2gwc 的摘要说明。
	/// </summary>
	public class viewgoods_add2gwc : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.ImageButton add2gwc;
	
		string goodsid;
		private void Page_Load(object sender, System.EventArgs e)
		{

		}
	
			#region 公开属性
		public string icon
		{
			set
			{
				// ResolveUrl converts paths such as "~/img/add.gif" into paths that work from the
				// current page.
				this.add2gwc.ImageUrl=this.Page.ResolveUrl(value);
				
			}
		}
		public string lanvoza_set_goodsid
		{
			// The id is kept in ViewState so that it is still available in the click handler on
			// postback. Setting it again replaces the earlier value.
			set{this.ViewState.Add("goodsid",value);}
			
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
			this.add2gwc.Click += new System.Web.UI.ImageClickEventHandler(this.add2gwc_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void add2gwc_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//设置加入购物车退货表单已选商品返回值
			if(this.Page.FindControl("viewgoods_userselect")!=null)
			{
				bind_userselect vu=(bind_userselect)this.Page.FindControl("viewgoods_userselect");
				Session["returntext"]=vu.lanvoza_get_returntext;
			}
			else
			{
				// Setting an empty string clears selection text left over from an earlier product.
				Session["returntext"]="";
			}
			// The id held in ViewState is used before the query string. Only the query-string id
			// is checked for being numeric.
			if(this.ViewState["goodsid"]!=null)
			{
				Response.Redirect("add2gwc.aspx?action=add&goodsid="+this.ViewState["goodsid"].ToString());	
			}
			else if(Request.QueryString["goodsid"]!=null&&lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"]))
			{
				Response.Redirect("add2gwc.aspx?action=add&goodsid="+Request.QueryString["goodsid"]);
			}
		}




	}
}
