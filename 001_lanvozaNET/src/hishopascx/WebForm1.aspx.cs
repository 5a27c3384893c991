/*
 * Loads every row of lanvoza_goods into a DataSet and renders it through goodslist_style5.ascx,
 * which is loaded at run time and cast to goodslist_style.
 */
namespace lanvoza.NET.hishopascx 
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;

	
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		

		private void Page_Load(object sender, System.EventArgs e)
		{			
			shopfanction sc=new shopfanction();
			DataSet ds=sc.fanctiondataset("select * from lanvoza_goods");
			lanvoza.NET.Newindex.goodslist_style u=(lanvoza.NET.Newindex.goodslist_style)this.LoadControl("goodslist_style5.ascx");
			// The control joins the page tree first, and then gets rownum, its DataSet and the
			// bind call, in that order.
			this.Page.Controls.Add(u);
			u.rownum=3;
			u.lanvoza_get_set_DataSet=ds;		
			u.lanvoza_bind_list();
					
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
            this.PreRender += new System.EventHandler(this.Page_Unload);

		}
		#endregion

        /// <summary>
        /// Wired to PreRender, not Unload, and does nothing.
        /// </summary>
        private void Page_Unload(object sender, System.EventArgs e)
        {

        }
    }
}
