/*
 * Handles posting a product comment and its star vote, and gates commenting on login. On each load
 * it looks up the star, text, error and list controls on the page by ID; any it can't find stay
 * null and are skipped. With a numeric goodsid in the query string, it binds the comment list. If
 * the visitor is not logged in and unregistered comments are not allowed, it disables both submit
 * buttons and shows a register/login message. Either button runs onclick, which reads the audit
 * flag, the length limit, the rating and the text. It then inserts the comment and stores the
 * goods' new rounded average vote in one transaction, and writes a script message that returns the
 * browser to the goods page.
 */
namespace lanvoza.NET.Newindex{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;

	/// <summary>
	///		viewgoods_vote_click 的摘要说明。
	/// </summary>
	public class viewgoods_vote_click : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button click;
		protected string _icon = string.Empty;
		private viewgoods_vote_star vvs;
		private viewgoods_vote_text vvt;
		private viewgoods_vote_err vve;
		private viewgoods_vote_list vvl;
		/// <summary>
		/// Image alternative to the text button; the icon setter shows it and hides click.
		/// </summary>
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		/// <summary>
		/// Created on every load and passed to the list control, so both issue their queries
		/// through the same helper object.
		/// </summary>
		private shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{

            
            // 在此处放置用户代码以初始化页面
			myshop = new shopfanction();
			
			if (this.Page.FindControl("viewgoods_vote_star")!=null)
			{
				vvs =(viewgoods_vote_star)this.Page.FindControl("viewgoods_vote_star");
			}
			if (this.Page.FindControl("viewgoods_vote_text")!=null)
			{
				vvt = (viewgoods_vote_text)this.Page.FindControl("viewgoods_vote_text");
			}
			if (this.Page.FindControl("viewgoods_vote_err")!=null)
			{
				vve = (viewgoods_vote_err)this.Page.FindControl("viewgoods_vote_err");
			}
			if (this.Page.FindControl("viewgoods_vote_list")!=null)
			{
				vvl = (viewgoods_vote_list)this.Page.FindControl("viewgoods_vote_list");
			}

			// Without a numeric goodsid nothing else in this method runs, so the list stays
			// unbound and the buttons stay enabled.
			if(Request.QueryString["goodsid"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"])==true)
			{
				//判断评论控件是否存在
				if (vvl!=null)
				{
					vvl.lanvoza_set_shopfanction=myshop;
					vvl.lanvoza_bind_list();
				}
				//判断是否会员登陆 //是否允许发表评论
				if (Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
				{
				}
				else
				{
					// Only the config value "1" lets unregistered visitors comment; any other
					// value, including empty, disables both buttons.
					if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("commenton_isreguser")!="1")
					{
						click.Enabled=false;
						ImageButton1.Enabled=false;
						if (vve!=null)
						{
							// Both links carry goodsid and the #vote anchor as returnurl, so the
							// visitor comes back to this product's comment area.
							vve.lanvoza_set_err="您尚未登陆,请先[<a href='reguser.aspx?returnurl=viewgoods.aspx?goodsid="+Request.QueryString["goodsid"]+"#vote'>注册</a>]或[<a href='loggin.aspx?returnurl=viewgoods.aspx?goodsid="+Request.QueryString["goodsid"]+"#vote'>登陆</a>]";
						}   
					}
				}
			}
            
		}
		/// <summary>
		/// 按钮标题
		/// </summary>
		public string text
		{
			set
			{
				click.Text=value;
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the Load and Click handlers here, before base.OnInit, so
		/// they are in place before those events are raised.
		/// </summary>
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
			this.click.Click += new System.EventHandler(this.click_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void click_Click(object sender, System.EventArgs e)
		{
			onclick();
		}

		private void onclick(){
			string Msg;
			// Repeats the load-time login and config test at submit time; on failure it sends the
			// not-logged-in script message and stops the response.
			if (!(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok") && hishopwebconfig.lanvoza_static_Gethishopwebconfig("commenton_isreguser")!="1")
			{
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("您尚未登陆,请先注册或登陆", "viewgoods.aspx?goodsid="+Request.QueryString["goodsid"]));
				Response.End();
				return;
			}
			// auditing "1" stores the comment as published; it becomes "0" only when
			// commentonverify is "1". The list shows only auditing=1 rows, so those comments wait
			// for approval.
			string auditing="1";
			#region 是否审核
			if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("commentonverify")!="")
			{
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("commentonverify")=="1")
				{
					auditing="0";
				}
				else
				{
					auditing="1";
				}
			}
			else
			{
				auditing="1";
			}
			#endregion

			// Stays 100 unless the config holds a numeric value.
			int commentonmaxlenght=100;
			#region 读取文字限制
			if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("commentonmaxlenght")!="" && hishopcheck.hishopcheck_isnum(hishopwebconfig.lanvoza_static_Gethishopwebconfig("commentonmaxlenght"))==true)
			{
				commentonmaxlenght=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("commentonmaxlenght"));
			}
			#endregion
			//以下读取表单
			string vote="5",txt=null;
			if (vvs!=null)
			{
				vote=vvs.lanvoza_get_selectvalue;
			}
			if (vvt!=null)
			{
				// Example: a limit of 100 and a 130-character comment store the first 100
				// characters plus "...", 103 in all, before conversion.
				if (vvt.lanvoza_get_set_text.Length>commentonmaxlenght)
				{
					txt = vvt.lanvoza_get_set_text.Substring(0,commentonmaxlenght)+"...";
				}
				else
				{
					txt=vvt.lanvoza_get_set_text;
				}
				txt=hishopcheck.hishopconver_txt2db(txt);
			}
			if (Request.QueryString["goodsid"]==null || hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"])==false)
			{
				Msg="参数错误";
			}
			else if (txt!=null)
			{
				string [] sqlarr= new string[2];
				string useridv;
				if (Session["userid"]!=null)
				{
					useridv=Session["userid"].ToString();
				}
				else
				{
					// Anonymous comments get user id "-1", which the list control shows with an
					// anonymous label.
					useridv="-1";
				}
				sqlarr[0]="insert into lanvoza_question (userid,question,goodsid,auditing,vote) values ('"+useridv+"','"+txt+"',"+Request.QueryString["goodsid"]+","+auditing+","+vote+")";
				string[] values;
				int allcounts=0,allvote=0,allvotes;
				// Counts and sums the votes of every existing row for this goods; the sum comes
				// back empty when there are no rows, so allvote stays 0.
				values = myshop.fantionGetvalues("select count(*),sum(vote) from lanvoza_question where goodsid="+Request.QueryString["goodsid"]+"",2);
				allcounts = int.Parse(values[0]);
				if (values[1] != "")
					allvote = int.Parse(values[1]);
				allcounts++;
				allvote +=int.Parse(vote);
				// Adds the new vote, then rounds the mean. Example: 3 rows summing 12 plus a vote
				// of 5 give 17/4 = 4.25, stored as 4. Math.Round sends midpoints to the even
				// number, so 9/2 = 4.5 also gives 4.
				allvotes = System.Convert.ToInt32(Math.Round((double)allvote/(double)allcounts));
				sqlarr[1] = "update lanvoza_goods set vote="+allvotes+" where goodsid="+Request.QueryString["goodsid"];
				// Both statements run in one transaction; any result other than "ok" is shown to
				// the visitor as the message.
				string a = myshop.fanctionTransaction(sqlarr,2);
				if (a == "ok")
				{
					if (auditing=="1")
					{
						Msg="发表成功,谢谢您的评论或建议";
					}
					else
					{
						Msg="谢谢您的评论或建议,我们会尽快审核并发表";
					}
				}
				else
				{
					Msg = a;
				}
			}
			else
			{
				Msg="未找到评论模块";
			}
			// Every path that reaches here ends with a script message and a redirect to the goods
			// page, then ends the response.
			Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri(Msg, "viewgoods.aspx?goodsid="+Request.QueryString["goodsid"]));
			Response.End();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}
		/// <summary>
		/// 按钮图片地址
		/// </summary>
		public string icon
		{
			// Switches to the image button and resolves the given path against the page.
			set
			{
				click.Visible=false;
				ImageButton1.Visible=true;
				ImageButton1.ImageUrl=this.Page.ResolveUrl(value);
			}
		}
	}
}
