/*
 * Shows and saves the profile of one user, with free-text country, province and area fields. On
 * the first request, Page_Load admits a member or an admin and picks whose record to load: the
 * userid query value for an admin, or the session userid otherwise. It reads that record through
 * Lanvoza_GetUserInfo and fills the text boxes, or redirects to loggin.aspx when no row comes
 * back. xiugai_Click repeats the access check, reads the id again for the target userid, and calls
 * Lanvoza_setuserinfoxx with the edited fields. Every quoted argument passes through escapesql.
 */
using System;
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
	/// usermanage_info_overseas 的摘要说明。
	/// </summary>
	public class usermanage_info_overseas : System.Web.UI.Page
	{
		
		protected System.Web.UI.WebControls.Button xiugai;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.TextBox mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox phone;
		protected System.Web.UI.WebControls.TextBox guojia_2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator11;
		protected System.Web.UI.WebControls.TextBox youbian;
		protected System.Web.UI.WebControls.TextBox shengfen_2;
		protected System.Web.UI.WebControls.TextBox diqu_2;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator8;
		protected System.Web.UI.WebControls.TextBox dizhi;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.HtmlControls.HtmlTable reg_zh;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label id;
		protected System.Web.UI.WebControls.Label userID;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		    protected ResourceManager rm ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The reguser2_lanvoza resource set is located through the assembly of the
			// usermanage_info type.
			rm = new ResourceManager("lanvoza.NET.reguser2_lanvoza", typeof(usermanage_info).Assembly);
			// DataBind runs on every request, before the postback test, so binding expressions in
			// the markup are evaluated each time.
			this.DataBind();
			//在此处放置用户代码以初始化页面
			if (!this.Page.IsPostBack)
			{
				string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				
				ctables xstuyle=new ctables();
					web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
				css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - 用户管理 - 用户信息</title>";
				if ((Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok") || (Session["isadmin"]!=null && (int)Session["isadmin"]==1 )) 
				{
					shopfanction thisfanction=new shopfanction();
					// An admin edits the user named in the query string. A member always gets
					// their own session userid, so any query value is ignored for them.
					if (Session["isadmin"]!=null && (int)Session["isadmin"]==1) {
                           userID.Text=Request.QueryString["userid"];
						}
					else {userID.Text=Session["userid"].ToString();}

					// The user id is trimmed, escaped and placed inside quotes as the argument of
					// the stored procedure call.
					System.Data.SqlClient.SqlDataReader shopdatareader=thisfanction.fanctiondatareader("Lanvoza_GetUserInfo '"+escapesql(userID.Text.Trim())+"'");
					// Only the first row is used. When there is no row, the reader is closed
					// before the redirect, because the redirect ends the request.
					if (shopdatareader.Read())
					{
						id.Text=shopdatareader["id"].ToString();
						youbian.Text=shopdatareader["youbian"].ToString();
						dizhi.Text=shopdatareader["dizhi"].ToString();
						phone.Text=shopdatareader["tel"].ToString();
						name.Text=shopdatareader["name"].ToString();
		
						mail.Text=shopdatareader["mail"].ToString();
						// The three location boxes are made visible before they are filled, so
						// they show whatever their markup setting is.
						this.guojia_2.Visible=true;
					
					
					
						this.guojia_2.Text=shopdatareader["guojia"].ToString();
						this.shengfen_2.Visible=true;
						this.diqu_2.Visible=true;
						this.shengfen_2.Text=shopdatareader["shengfen"].ToString();
						this.diqu_2.Text=shopdatareader["diqu"].ToString();
						shopdatareader.Close();
						
					}
					else
					{   
						shopdatareader.Close();
						
					    Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info_overseas.aspx",true);
					}
				 }
				else
				{
					Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info_overseas.aspx",true);
				}
			}
				
			
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a T-SQL string literal, and turns
		/// null into an empty string. For example, O'Neil becomes O''Neil.
		/// </summary>
		private static string escapesql(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		//更新个人信息
		private void xiugai_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				// The admin flag is worked out once and reused. The extra isok null test here
				// means a session without isok falls through to the redirect.
				bool isadmin=Session["isadmin"]!=null && (int)Session["isadmin"]==1;
				if (!isadmin && !(Session["userid"]!=null && Session["id"]!=null && Session["isok"]!=null && Session["isok"].ToString()=="ok"))
				{
					Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info_overseas.aspx",true);
					return;
				}
				// A member's target is reset to their own session userid, so the update uses their
				// own id whatever the posted label held. An admin keeps the label value set on
				// first load, which label view state carries across the postback.
				if (!isadmin)
				{
					userID.Text=Session["userid"].ToString();
				}

				shopfanction thisfanction=new shopfanction();
				// The id label is not used as posted. It is read again from the database for the
				// target userid, and no row leads to the login redirect.
				System.Data.SqlClient.SqlDataReader shopdatareader=thisfanction.fanctiondatareader("Lanvoza_GetUserInfo '"+escapesql(userID.Text.Trim())+"'");
				if (shopdatareader.Read())
				{
					id.Text=shopdatareader["id"].ToString();
					shopdatareader.Close();
				}
				else
				{
					shopdatareader.Close();
					Response.Redirect("loggin.aspx?ReturnUrl=usermanage_info_overseas.aspx",true);
					return;
				}

				string mysqlstr;
				string phonestr;
				// An empty phone is sent as SQL null, and any other value as a quoted, escaped
				// string. For example, "" becomes null and 0123 becomes '0123'.
				if (phone.Text.Trim()=="")
					phonestr="null";
				else
					phonestr="'"+escapesql(phone.Text.Trim())+"'";
				// This argument is always null. The mail box text goes into a later argument of
				// the call.
				string emailstr = "null";
				string guojia=this.guojia_2.Text.Trim();
					string shengfen=this.shengfen_2.Text.Trim();
					string diqu=this.diqu_2.Text.Trim();
				
				shopfanction thisfanction2=new shopfanction();
				// The id is inserted without quotes, since it comes from the database row read
				// above. The order of the arguments must match what Lanvoza_setuserinfoxx expects.
				mysqlstr=thisfanction2.fanctiondatabase("Lanvoza_setuserinfoxx "+id.Text+",'"+escapesql(userID.Text.Trim())+"','"+escapesql(youbian.Text.Trim())+"','"+escapesql(dizhi.Text.Trim())+"',"+emailstr+
					","+phonestr+",null,null,null,'"+escapesql(name.Text.Trim())+"','"+escapesql(mail.Text.Trim())+"',1,'"+escapesql(guojia)+"','"+escapesql(shengfen)+"','"+escapesql(diqu)+"'");
				// Only the exact string "ok" counts as success. Any other returned text is shown
				// in Err as the database error.
				if (mysqlstr=="ok")
				{
					// An admin gets the script from lanvoza_JS_ISok_Close, and a member gets the
					// one from lanvoza_JS_Isok_Gotouri pointing back to this page. Response.End
					// stops normal rendering after either script.
					if (Session["isadmin"]!=null && (int)Session["isadmin"]==1){Response.Write(hishopcheck.lanvoza_JS_ISok_Close("修改个人信息成功!"));
						Response.End();
						return;}
					
					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改个人信息成功!","usermanage_info_overseas.aspx"));
					Response.End();
				}
				else
				{
					// On failure the page renders again with the values as they were posted, plus
					// the error text.
					Err.Visible=true;
					Err.Text="在修改个人信息到数据库时出现以下错误:<br>"+mysqlstr;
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
			this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
