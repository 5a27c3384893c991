/*
 * A user control that lets a logged-in user submit a question. On load it checks session values,
 * binds resources, finds the question list, text box and error display elsewhere on the page, and
 * picks which submit button to show. On click it counts the user's type-0 questions against a
 * configured limit, then inserts the new question, reports the outcome and, if configured, emails
 * the shop.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MetaBuilders.WebControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;


namespace lanvoza.NET.Newindex
{
	public class usermanage_question_click : cs.myascx
	{
		usermanage_question_list uql;
		usermanage_question_text uqt;
		usermanage_err ue;

		protected System.Web.UI.WebControls.Button addRuestion;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		string imgurl;
		shopfanction myshop;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// All three session values must be set and isok must equal "ok"; otherwise the visitor
			// goes to the login page with this page as return URL.
			if(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				// The click handler queries through myshop, so it must be created here; Load runs
				// before postback click events.
				myshop=new shopfanction();
				lanvoza_bind_rm("usermanage_question_lanvoza",typeof(usermanage_question_list).Assembly);

				// 绑定DataGrid
				if(Page.FindControl("usermanage_question_list")!=null)
				{
					uql=(usermanage_question_list)Page.FindControl("usermanage_question_list");
					// The list gets the same shop helper and rm before binding.
					uql.lanvoza_set_myshop=myshop;
					uql.lanvoza_set_rm=rm;
					uql.lanvoza_bind_list();
					uql.DataBind();
				}

				// 找到文本框
				if(Page.FindControl("usermanage_question_text")!=null)
				{
					uqt=(usermanage_question_text)Page.FindControl("usermanage_question_text");
				}

				// 错误
				if(Page.FindControl("usermanage_err")!=null)
				{
					ue=(usermanage_err)Page.FindControl("usermanage_err");
				}

				// 按钮
				if(image==null || image=="")
				{
					addRuestion.Visible=true;
					ImageButton1.Visible=false;
				}
				else
				{
					addRuestion.Visible=false;
					ImageButton1.Visible=true;
				}

				// 必须有的成份
				if(uql==null || uqt==null)
				{
					// Missing controls only produce this message; the page still renders.
					Response.Write("本页缺少必要的无素,请重新构建<br>");
					Response.Write("必须的无素有 usermanage_question_list(反馈列表)、usermanage_question_text(收货人姓名)、usermanage_moreconsignee_tel(收货人电话)、usermanage_moreconsignee_postalcode(反馈文本框)");
				}
			}
			else
			{
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_question.aspx",true);
			}
		}

		// lanvoza function
		public string text
		{
			set{addRuestion.Text=value;}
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
			this.addRuestion.Click += new System.EventHandler(this.addRuestion_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.addRuestion_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void addRuestion_Click(object sender, System.EventArgs e)
		{
			// 判断
			string r=myshop.fantionGetvalue("select count(*) from lanvoza_question where type=0 and userid='"+Session["userid"].ToString().Replace("'","''")+"'");
			
			// Both values are parsed as int. With a limit of 5 and 5 existing rows, the error is
			// shown and nothing is inserted.
			if(int.Parse(r)>=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("userquestionnum")))
			{
				// 错误
				if(ue!=null)
				{
					ue.lanvoza_set_err=rm.GetString("err_1_1")+" "+hishopwebconfig.lanvoza_static_Gethishopwebconfig("userquestionnum")+" ,"+rm.GetString("err_1_2");
				}
			}
			else
			{
				// 插入
				r=myshop.fanctiondatabase("insert into lanvoza_question (userid,question) values ('"+Session["userid"].ToString().Replace("'","''")+"','"+hishopcheck.hishopconver_txt2db(uqt.lanvoza_get_set_text)+"')");
				
				// 错误
				if(r!="ok")
				{
					if(ue!=null)
					{
						// Any result other than "ok" is appended after the err_3 text.
						ue.lanvoza_set_err=rm.GetString("err_3")+"<br>"+r;
					}
				}
				else
				{
					if(ue!=null)
					{
						ue.lanvoza_set_err=rm.GetString("err_4");
						// 如果允许 就发出邮件
						if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_question")!="" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("message_new_question")=="1")
						{
							// Mail is sent only inside the ue branch and only when
							// message_new_question is "1".
							ctables tb=new ctables();
							tb.lanvoza_sendMail(hishopwebconfig.lanvoza_static_Gethishopwebconfig("email"),uqt.lanvoza_get_set_text,hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"通知:用户"+Session["userid"].ToString()+"于"+DateTime.Now+"给您留言...");
						}
					}
				}

				// Rebinding lets the new question appear at once; it is skipped when the limit is
				// hit.
				uql.lanvoza_bind_list();
			}
		}

		public string image
		{
			get{return imgurl;}
			// Stored already resolved, so "~/" paths become application-relative URLs.
			set{imgurl=Page.ResolveUrl(value);}
		}

		
	}
}
