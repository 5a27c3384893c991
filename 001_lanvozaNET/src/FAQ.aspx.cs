/*
 * Renders a page of published question-and-answer entries. On the first request Page_Load writes a
 * stylesheet link and a page title into placeholder controls, then calls bindlist. bindlist
 * queries the rows with isembody=1, newest id first, and either binds them to the questionlist
 * grid or shows a message that there are none. questionlist_ItemDataBound formats each bound row.
 * Paging moves the page index and then rebinds through bindlist, so every page change queries the
 * database again.
 */
namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;

	/// <summary>
	///		FAQ 的摘要说明。
	/// </summary>
	public class theFAQ : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		protected System.Web.UI.HtmlControls.HtmlGenericControl processed;
		protected System.Resources.ResourceManager rm;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.DataGrid questionlist;
		protected System.Web.UI.WebControls.Label biaoti;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			rm=new System.Resources.ResourceManager("lanvoza.NET.FAQ_Lanvoza",typeof(theFAQ).Assembly);
			// Styling, title and the first binding run on the first request only; paging postbacks
			// skip them and rebind through the page-change handler.
			if(!this.Page.IsPostBack)
			{
				#region

				//设置样式
				string style;//样式
				//处理主目录
				style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				tables.ctables table=new lanvoza.NET.tables.ctables();
				// The configured style and the file name are combined by lanvoza_GetStylePath, and
				// the result is placed after "style/" in the link's href.
				style=table.lanvoza_GetStylePath(style,"GMycss.css");
				//设置调用的css
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
				#endregion
				#region 标题

				titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+rm.GetString("row1")+"</title>";
				#endregion
				bindlist();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN：该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.questionlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.questionlist_PageIndexChanged);
			this.questionlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.questionlist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void bindlist()
		{
			shopfanction fanction=new shopfanction();
			DataSet ds=fanction.fanctiondataset("select * from lanvoza_question where isembody=1 order by id desc");
			// With no rows, the error label replaces the list and the heading is hidden; the grid
			// is left unbound.
			if(ds.Tables[0].Rows.Count<=0)
			{
				Err.Visible=true;
				Err.Text="当前尚无问答集,我们会尽快整理发布的!";
				biaoti.Visible=false;
			}
			else
			{
				Err.Visible=false;
				questionlist.DataSource=ds;
				questionlist.DataBind();
			}
		}
		private void questionlist_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Only Item and AlternatingItem rows carry a DataRowView, so header, footer and pager
			// items are skipped.
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRowView rv=(DataRowView)e.Item.DataItem;
				Label question=(Label)e.Item.FindControl("question");
				Label answer=(Label)e.Item.FindControl("answer");
				// Angle brackets in the question are escaped so stored markup shows as text, and
				// then the escaped form of <br> is turned back into a real line break; for example
				// "a<br>b<i>" becomes "a<br>b&lt;i&gt;".
				question.Text="问: "+rv.Row["question"].ToString().Replace("<","&lt;").Replace(">","&gt;").Replace("&lt;br&gt;","<br>")+"<font color=DarkGray>[整理时间: "+rv.Row["datetime"].ToString()+"]<font>";
				// A database null in answer also converts to "", so unanswered and empty answers
				// both show the grey placeholder.
				if(rv.Row["answer"].ToString()=="")
				{
					answer.Text="尚未回复";
					answer.ForeColor=Color.DarkGray;
					answer.Width=200;
				}
				else
					answer.Text="答: "+rv.Row["answer"].ToString();
								
			}
		}

		private void questionlist_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// The new index has to be set before rebinding so that DataBind renders the requested
			// page.
			questionlist.CurrentPageIndex=e.NewPageIndex;
			bindlist();
		}
	}
}
