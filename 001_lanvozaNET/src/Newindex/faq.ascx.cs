/*
 * Lists published questions and their answers in a paged grid and sets the heading of a faq_title
 * control found on the page. Page_Load loads the resource set into rm, looks up the title control
 * and calls bindlist on the first request. Paging postbacks call bindlist again with the new page
 * index. Each row is rendered by questionlist_ItemDataBound, which reads its texts from rm, so rm
 * must be loaded before any binding.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;

	/// <summary>
	///	faq 的摘要说明。
	///</summary>
	public	class faq : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.DataGrid questionlist;
		
		private faq_title ftitle;

		private void Page_Load(object sender, System.EventArgs e)
		{
      // Runs on every request, outside the postback check, because the paging handler and the row
      // binding both read rm later in the same request.
      lanvoza_bind_rm("faq_lanvoza", typeof(faq).Assembly);
			if ( !Page.IsPostBack) 
			{
				if (Page.FindControl("faq_title")!=null)
				{
					ftitle=(faq_title)Page.FindControl("faq_title");
				}
				if (ftitle!=null)
				{
					ftitle.lanvoza_set_biaoti=rm.GetString("row7");
				}


				bindlist();
					

			}
		}


		private void bindlist()
		{
			shopfanction myshopfanction=new shopfanction();
			System.Data.DataSet myaddrdataset;


			// Takes only rows flagged isembody=1, newest id first. When there are none, the grid
			// gets no data source and the title switches to the row2 text.
			myaddrdataset=myshopfanction.fanctiondataset("select * from lanvoza_question where isembody=1 order by id desc");
			if (myaddrdataset.Tables[0].Rows.Count>0)
			{
				questionlist.DataSource=myaddrdataset;
				questionlist.DataBind();
			}
			else
			{

				if (ftitle!=null)
				{
					ftitle.lanvoza_set_biaoti=rm.GetString("row2");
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.questionlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.questionlist_PageIndexChanged);
			this.questionlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.questionlist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void questionlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
                System.Data.DataRowView TheDataRowView = (System.Data.DataRowView)e.Item.DataItem;
				Label question=(Label)e.Item.FindControl("question");
				Label answer=(Label)e.Item.FindControl("answer");
		
				// Escapes < and > and then turns the escaped <br> back into a tag, so line breaks
				// survive and other tags show as text: "a<b>c<br>d" becomes "a&lt;b&gt;c<br>d".
				// The date follows in gray after the row4 text and before a closing bracket.
				question.Text=rm.GetString("row3")+TheDataRowView.Row["question"].ToString().Replace("<","&lt;").Replace(">","&gt;").Replace("&lt;br&gt;","<br>")+"<font color=DarkGray>"+rm.GetString("row4")+TheDataRowView.Row["datetime"].ToString()+"]<font>";
				// An empty answer shows the row5 text in gray at width 200. Otherwise the answer
				// follows the row6 text as stored.
				if (TheDataRowView.Row["answer"].ToString()=="")
				{
					answer.Text=rm.GetString("row5");
					answer.ForeColor=Color.DarkGray;
					answer.Width=200;
				}
				else
				{
					answer.Text=rm.GetString("row6")+TheDataRowView.Row["answer"].ToString();
				}

			}
		}



		private void questionlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid shows the new page only after its data is bound again, so the index is set
			// before bindlist runs the query again.
			questionlist.CurrentPageIndex = e.NewPageIndex;
			bindlist();
		}

	}
}
