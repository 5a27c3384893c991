/*
 * Records in lanvoza_statpage how long a session stayed on the previously viewed category or
 * product. Session keys carry state between requests: logintime holds when the previous page was
 * shown, and classtype and goodsname hold what it showed. On each load Page_Load reads those
 * values and computes the elapsed time. Where the page kind allows, it calls add2db for the
 * previous view, then stores the current category path and product. Finally it resets logintime to
 * now.
 */
using System; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
namespace lanvoza.NET.Newindex
{ 
	/// <summary> 
	///		top_stat 的摘要说明。 
	/// </summary> 
	public class top_stat : System.Web.UI.UserControl { 
	 
		private string userid,userip;

		/// <summary>
		/// listtime is the TimeSpan text of the time since the previous page; logintime is that
		/// page's time formatted with en-US culture. Both are empty when there is no earlier view.
		/// </summary>
		private string listtime="",logintime;
		private string classtype="",goodsname="";
		 

		lanvoza.NET.shop.shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
		
			myshop = new lanvoza.NET.shop.shopfanction();
			lanvoza.NET.hishopascx.parameter par = new lanvoza.NET.hishopascx.parameter();
			// Both keys exist only after an earlier request through this control. For example, a
			// previous view at 10:00:00 read at 10:02:30 gives listtime 00:02:30 plus any
			// fractional seconds.
			if (Session["logintime"] != null && Session["classtype"] != null)
			{
                this.logintime = ((System.DateTime)Session["logintime"]).ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
				this.listtime = (System.DateTime.Now-(System.DateTime)Session["logintime"]).ToString();
				this.classtype = Session["classtype"].ToString();
				this.goodsname = Session["goodsname"].ToString();
			}
			else
			{
				this.logintime ="";
			}
			// Anonymous visitors are logged as userid "0".
			if (Session["userid"] != null)
			{
				this.userid = Session["userid"].ToString();
			}
			else
			{
				this.userid = "0";
			}
			this.userip = Request.UserHostAddress;
			// Each case logs the previous view, if any, and then records the current one; the
			// category path is the ids joined by colons, e.g. 2, 5 and 9 give "2:5:9". On the home
			// page classtype is set to "index" only when an earlier view exists.
			switch(par.pagename)
			{
				case "default":
					if (this.logintime != "")
					{
						add2db();
						Session["classtype"] = "index";
						Session["goodsname"] = "";
					}
					break;
				// A non-numeric id skips both logging and the session update, although logintime
				// is still reset below.
				case "defaulttype":
					if (par.goodstypeid !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(par.goodstypeid))
					{
						if (this.logintime != "")
						{
							add2db();
						}
						Session["classtype"] = par.goodstypeid;
						Session["goodsname"] = "";
					}
					break;
				case "defaulttype2":
					if (par.goodstypeid !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(par.goodstypeid) && par.goodstype2id !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(par.goodstype2id))
					{
						if (this.logintime != "")
						{
							add2db();
						}
						Session["classtype"] = par.goodstypeid +":"+par.goodstype2id;
						Session["goodsname"] = "";
					}
					break;
				case "defaulttype3":
					if (par.goodstypeid !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(par.goodstypeid) && par.goodstype2id !="" && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(par.goodstype2id))
					{
						if (this.logintime != "")
						{
							add2db();
						}
						Session["classtype"] = par.goodstypeid +":"+par.goodstype2id+":"+par.goodstype3id;
						Session["goodsname"] = "";
					}
					break;
				// Search pages neither log nor change classtype, so the next logged view keeps the
				// category shown before the search, with its time measured from the search page.
				case "search":
					break;
				// Product pages always record the current path, with par.classtypeid stored as
				// goodsname.
				case "viewgoods":
					if (this.logintime != "")
					{
						add2db();
					}
					Session["classtype"] = par.goodstypeid +":"+par.goodstype2id+":"+par.goodstype3id;
					Session["goodsname"] = par.classtypeid;
					break;
			}
			// This is reset on every request, so elapsed time is always measured from the latest
			// load.
			Session["logintime"] = System.DateTime.Now;
		}
		/// <summary>
		/// Looks for a row from the same session within the last day with the same category and
		/// product. The code treats "err" as no match and inserts a row; otherwise it overwrites
		/// that row's userid, logintime and listtime, so repeat views in a day keep one row holding
		/// the latest duration.
		/// </summary>
		private void add2db()
		{
			string isok = this.myshop.fantionGetvalue("select top 1 id from lanvoza_statpage where logintime > dateadd(day,-1,getdate()) and sessionid='"+Session.SessionID+"' and listdir ='"+sqlquote(this.classtype)+"' and listgoods='"+sqlquote(this.goodsname)+"'");
			if (isok =="err")
			{
				this.myshop.fanctiondatabase("insert into lanvoza_statpage (sessionid,userid,userip,logintime,listdir,listgoods,listtime) values ('"+Session.SessionID+"','"+sqlquote(this.userid)+"','"+sqlquote(this.userip)+"','"+this.logintime+"','"+sqlquote(this.classtype)+"','"+sqlquote(this.goodsname)+"','"+this.listtime+"')");
			}
			else
			{
				this.myshop.fanctiondatabase("update lanvoza_statpage set userid='"+sqlquote(this.userid)+"',logintime='"+this.logintime+"',listtime='"+this.listtime+"' where id="+isok);
			}
		}
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null stays null.
		/// </summary>
		private static string sqlquote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit( EventArgs e )
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit( e );
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
