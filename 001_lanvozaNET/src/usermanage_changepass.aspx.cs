/*
 * Switches the member account page between two tables, changepass and changerequest. On every
 * request Page_Load requires a member session and otherwise redirects to loggin.aspx. On the first
 * request it sets the stylesheet, the title and both link texts from resources, then calls
 * ischangepass_Click directly so changepass starts out visible. Each LinkButton handler shows one
 * table and hides the other, so exactly one table is visible after any click.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using System.Resources;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_changepass 的摘要说明。
	/// </summary>
	public class usermanage_changepass : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable changerequest;
		protected System.Web.UI.HtmlControls.HtmlTable changepass;
		protected System.Web.UI.WebControls.LinkButton ischangepass;
		protected System.Web.UI.WebControls.LinkButton ischangequest;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		
		        protected ResourceManager rm ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			 // The resources are loaded before the session check because the title and link texts
			 // below need them.
			 rm = new ResourceManager("lanvoza.NET.usermanage_changepass_lanvoza", typeof(usermanage_changepass).Assembly);
			//在此处放置用户代码以初始化页面
			if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				if (!this.Page.IsPostBack)
				{
					string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
					
					ctables xstuyle=new ctables();
					web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
					css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
					
					titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+this.rm.GetString("title")+"</title>";
					
					ischangepass.Text = this.rm.GetString("linkbutton_text1");
					ischangequest.Text = this.rm.GetString("linkbutton_text2");
					// Calling the handler by hand sets the starting state without repeating its
					// code. The handler reads neither sender nor EventArgs.Empty.
					ischangepass_Click(ischangepass,EventArgs.Empty);	
					
					
				}
			}
			else 
			{
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_changepass.aspx",true);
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
			this.ischangepass.Click += new System.EventHandler(this.ischangepass_Click);
			this.ischangequest.Click += new System.EventHandler(this.ischangequest_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// A server control with Visible set to false is not rendered at all, so the hidden table's
		/// fields never reach the browser.
		/// </summary>
		private void ischangepass_Click(object sender, System.EventArgs e)
		{
			this.changepass.Visible=true;
		   this.changerequest.Visible=false;
		}

		/// <summary>
		/// This mirrors ischangepass_Click, and the two must stay in step so that one table is
		/// always shown.
		/// </summary>
		private void ischangequest_Click(object sender, System.EventArgs e)
		{
		  this.changepass.Visible=false;
		    
			this.changerequest.Visible=true;
		}
	}
}
