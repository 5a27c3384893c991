/*
 * Gates merchant registration. A logged-in user (session userid, id and isok set) who already has
 * a LANVOZA_stoneuser row is alerted and sent to usermanage.aspx, and one arriving without isread
 * is sent to stoneadd_read.aspx. A visitor who is not logged in is alerted and sent to loggin.aspx
 * with stoneadd.aspx as the return URL.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using lanvoza.NET.check;

namespace lanvoza.NET
{
	public class stoneadd : Page
	{
		protected HtmlTable allpage;
		protected HtmlGenericControl css;

		private void Page_Load(object sender, EventArgs e)
		{
			if(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok")
			{
				string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				ctables mytable=new ctables();
				style=mytable.lanvoza_GetStylePath(style,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
				shopfanction shopFunction=new shopfanction();
				// Single quotes in the session user id are doubled before it is placed in the SQL
				// literal.
				if(shopFunction.fantionCompareEepeat("select id from LANVOZA_stoneuser where userid='"+Session["userid"].ToString().Trim().Replace("'","''")+"'")==1)
				{
					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("您己经注册为本站商户了,不能重复注册!","usermanage.aspx"));
					Response.End();
					return;
				}
				if(Request.QueryString["isread"]==null)
				{
					Response.Redirect("stoneadd_read.aspx");
					return;
				}
			}
			else
			{
				Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("您必须首先注册成为本站的一个用户,然后登陆后进入本页!","loggin.aspx?returnurl=stoneadd.aspx"));
				Response.End();
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
