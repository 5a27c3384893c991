/*
 * Popup page that lists the payment modes for the area given in the query string and hands the
 * chosen mode id back to the window that opened it. On first load it binds the radio list and
 * preselects the first item. It then emits a script whose theclick function sets
 * window.returnValue to the checked value and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class System_SelectOtherPayment1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList otherpayment;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.IsPostBack!=true)
			{
				// Only a numeric areaid binds the list; without one the page shows an empty list
				// and writes no script.
				if (Request.QueryString["areaid"]!=null&&Request.QueryString["areaid"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["areaid"]))
				{
					shopfanction shopfanction1=new shopfanction();
					otherpayment.DataTextField="name";
					otherpayment.DataValueField="id";
					// The pattern matches the area id between commas, so the areaid column holds a
					// comma-delimited id list. For example, areaid 3 matches ',3,7,' but not
					// ',37,'.
					otherpayment.DataSource=shopfanction1.fanctiondataset("select id,name from lanvoza_paymentmode where areaid like '%,"+Request.QueryString["areaid"]+",%' and type<>5 and visible=1");
					otherpayment.DataBind();
					if (otherpayment.Items.Count>0)
					{
						otherpayment.Items[0].Selected=true;
					}
					string myscript="<script language=\"javascript\">"
						+"function theclick(){"
						+"var obj=document.all."+otherpayment.ClientID+";"
						+"for(i=0;i<obj.length;i++){"
						+"if(obj[i].checked)"
						+"{window.returnValue =obj[i].value;"
						+"window.close();}}}"
						+"</script>";
					Page.RegisterStartupScript("script1",myscript);
					Response.Write(myscript);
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
