/*
 * Records one vote from query-string values and shows the poll result. Page_Load acts only for
 * action=add with a numeric voteid and a selectvoteid present. It counts the chosen option unless
 * an isvote cookie exists, then either binds all options to Repeater1 or turns the title into a
 * link back to the referrer. The title and the total go to sibling controls that are found on the
 * page by ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using System.Resources;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class viewvote_list : cs.myascx
	{
		protected System.Web.UI.WebControls.Repeater Repeater1;
	
		private viewvote_title vt;
		private viewvote_countnum vc;
		private string bar="../images\\icon\\bar.gif";
		shopfanction myshop;
		public string icon
		{
			set{bar=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			bar=this.ResolveUrl(bar);
			int k=0;
			string voteid="";
			string selectvoteid="";
			// Every condition must hold; otherwise the control leaves the repeater and the sibling
			// controls untouched.
			if(Request.QueryString["action"]=="add"  &&  Request.QueryString["voteid"]!=null && hishopcheck.hishopcheck_isnum(Request.QueryString["voteid"]) && Request.QueryString["selectvoteid"]!=null) 
			{
                lanvoza_bind_rm("view_addvote_lanvoza", typeof(viewvote_list).Assembly);
				myshop=new shopfanction();
				// A missing sibling control leaves its field null, and every later write to it is
				// skipped.
				if(this.Page.FindControl("viewvote_title")!=null)
				{
					vt=(viewvote_title)this.Page.FindControl("viewvote_title");
				}
				if(this.Page.FindControl("viewvote_countnum")!=null)
				{
					vc=(viewvote_countnum)this.Page.FindControl("viewvote_countnum");
				}
				
				voteid=Request.QueryString["voteid"];
				selectvoteid=Request.QueryString["selectvoteid"];


				if(selectvoteid=="-1")
				{
					k=1;
				}
				else
				{
					k=1;
                    // addvote sets this session cookie only after a successful update, so later
                    // submits in the same browser session add nothing.
                    if (Request.Cookies["isvote"] == null)
                    {
                        addvote(selectvoteid);
                    }
				}
                // Results are shown only when the lookup returns the exact string "True"; any
                // other return hides the repeater instead.
                if (myshop.fantionGetvalue("select visiblejeiguo from lanvoza_vote where id=" + voteid) == "True")
                {
                    viewvote(voteid);
                }
                else
                {
                    if (selectvoteid == "-1")
                    {
                        Repeater1.Visible = false;
                        if (vt != null)
                        {
                            vt.lanvoza_set_title = "<a href='" + referrerhref() + "'>" + rm.GetString("votezhuti_text_1") + "</a>";
                        }
                    }
                    else
                    {
                        Repeater1.Visible = false;
                        if (vt != null)
                        {
                            vt.lanvoza_set_title = "<a href='" + referrerhref() + "'>" + rm.GetString("votezhuti_text_2") + "</a>";
                        }
                    }
                }

			}
		}

	

		/// <summary>
		/// Returns an empty string when there is no referrer. Single quotes become &amp;#39;
		/// because the result is placed inside a single-quoted href.
		/// </summary>
		private string referrerhref()
		{
			if (Request.UrlReferrer == null)
			{
				return "";
			}
			return HttpUtility.HtmlEncode(Request.UrlReferrer.ToString()).Replace("'", "&#39;");
		}

		/// <summary>
		/// A non-numeric id makes the method return without output. The cookie is added only when
		/// fanctiondatabase returns "ok"; any other return is written to the response.
		/// </summary>
		private void addvote(string _selectvoteid)
		{
			if(!hishopcheck.hishopcheck_isnum(_selectvoteid))
			{
				return;
			}
			string sql="update lanvoza_voteselect SET num = num + 1 where id =" + _selectvoteid;
			string err=myshop.fanctiondatabase(sql);
			if(err!="ok")
			{
				Response.Write(rm.GetString("err_1") + err);
				return;
			}
			else
			{
				Response.Cookies.Add(new System.Web.HttpCookie("isvote","1"));
			}
		   
		}
		

		private void viewvote(string _voteid)
		{
			string sql1="select name from lanvoza_vote where id=" + _voteid;
			string abcd=myshop.fantionGetvalue(sql1);
			if(abcd!="err")
			{
				if(vt!=null)
				{
					vt.lanvoza_set_title=abcd;
				}
				DataSet ds=myshop.fanctiondataset("select * from lanvoza_voteselect where voteid=" + Request["voteid"].ToString());
				ds.Tables[0].Columns.Add("countnum",System.Type.GetType("System.Int32"),"sum(num)");
				// The sum(num) expression column holds the total in every row, so row 0 gives it:
				// options with 3, 5 and 2 votes give 10. count must be set before DataBind,
				// because the item handler reads it.
				count=(int)ds.Tables[0].Rows[0]["countnum"];
				Repeater1.DataSource=ds;
				Repeater1.DataBind();
				if(vc!=null)
				{
					vc.lanvoza_set_countnum=count.ToString();	
				}
			}
			else
			{
				Response.Write(rm.GetString("err_2"));
			}
		}
		int count=0;
		public void repeater1_itembind(object sender ,RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRowView drv=(DataRowView)e.Item.DataItem;

				int n=(int)drv.Row["num"];
				double bili;
				// A total of zero gives every option a 0 share and a 5-pixel bar.
				if(count<=0)
				{
					bili=0;
				}
				else
				{
					// With n = 3 and count = 10, bili is 0.3, shown through "p" as 30 percent. The
					// bar width is 0.3 × 200 + 5 = 65 pixels.
					bili=(double)n/count;
				}
				((Label)e.Item.FindControl("bili")).Text=bili.ToString("p"); 
			
				Image img=(Image)e.Item.FindControl("bar");
				img.ImageUrl=this.Page.ResolveUrl(bar);
				img.Width=(int)(bili*200)+5;
				img.Height=15;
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
