/*
 * Lists the current user's type 1 rows of lanvoza_question, newest first, in the questionlist
 * DataGrid, formats each entry and its answer, and handles paging and deletion. All loading goes
 * through lanvoza_bind_list, which needs myshop and rm to be set first by the owning control; the
 * paging and delete handlers call it again after changing state.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
namespace lanvoza.NET.Newindex {
	public class usermanage_register_list : cs.myascx {
		protected System.Web.UI.WebControls.DataGrid questionlist;
		string _border="0";
		string _width="100%";
		string _cellspacing="0";
		string _cellpadding="0";
		string _leftcolor="#ffffff";
		string _rightcolor="#ffffff";
		string _bordercolor="#ffffff";
		string _icon="·";
		string _icon2="";
		shopfanction myshop;
		usermanage_err ue;

		private void Page_Load(object sender, System.EventArgs e) {
			// 错误
			if(Page.FindControl("usermanage_err")!=null){
				// When the page has no usermanage_err control, ue stays null and every error
				// report in this class is skipped.
				ue=(usermanage_err)Page.FindControl("usermanage_err");
			}
		}

		public shopfanction lanvoza_set_myshop{
			set {myshop=value;}
		}

		public void lanvoza_bind_list(){
			// 得到列表
			DataSet r=myshop.fanctiondataset("select * from lanvoza_question where userid='"+Session["userid"].ToString().Replace("'","''")+"' and type=1 order by id desc");

			// 使问题变为旧
			string f;

			// 如果超过 
			if(r.Tables[0].Rows.Count>=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("userquestionnum"))){
				// Reaching the limit only shows a message and the rows are still bound; with
				// userquestionnum 5 and 5 type 1 rows, the message appears.
				if(ue!=null){
					ue.lanvoza_set_err=rm.GetString("err_1_1")+" "+hishopwebconfig.lanvoza_static_Gethishopwebconfig("userquestionnum")+" ,"+rm.GetString("err_1_2");
				}
			}

			// dataBind
			questionlist.DataSource=r;
			// Binding happens before the rows are marked old; the update that follows clears
			// isnewquestion on every row of the user, type 0 included, which lowers the count
			// usermanage_questionmessage shows.
			questionlist.DataBind();

			// 老化
			f=myshop.fanctiondatabase("update lanvoza_question set isnewquestion=0 where userid='"+Session["userid"].ToString().Replace("'","''")+"'");
			
			// 错误
			if(f!="ok"){
				if(ue!=null){
					ue.lanvoza_set_err=rm.GetString("err_2")+"<br>"+f;
				}
			}
		}

		

		
		public string border{
			get {return _border;}
			set{_border=value;}
		}
		public string width{
			get {return _width;}
			set {_width=value;}
		}
		public string cellspacing{
			get {return _cellspacing;}
			set{_cellspacing=value;}
		}
		public string cellpandding{
			get {return _cellpadding;}
			set {_cellpadding=value;}
		}
		public string bgcolor{
			get{return _leftcolor;}
			set{_leftcolor=value;}
		}
		public string bgcolor2{
			get {return _rightcolor;}
			set{_rightcolor=value;}
		}
		public string bordercolor{
			get{return _bordercolor;}
			set{_bordercolor=value;}
		}
		public string icon{
			get{return _icon;}
			// The setter wraps the value in an img tag, so setting a.gif makes the getter return
			// <img src='a.gif'> rather than the URL.
			set{_icon="<img src='"+value+"'>";}
		}
		public string icon2{
			get{return _icon2;}
			set{_icon2="<img src='"+value+"'>";}
		}
		
		
		#region Web 窗体设计器生成的代码 
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {
			this.questionlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.questionlist_PageIndexChanged);
			this.questionlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.questionlist_DeleteCommand);
			this.questionlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.questionlist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void questionlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			// Display items only
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
				DataRowView dview=(DataRowView)e.Item.DataItem;
				
				// 找到相对位置
				Label question=(Label)e.Item.FindControl("question");
				Label answer=(Label)e.Item.FindControl("answer");

				question.Text=_icon+dview.Row["question"]+"<font color=DarkGray>["+dview.Row["datetime"]+"]</font>";
				// An empty answer shows the mylabel2_text resource in gray; otherwise the answer
				// goes on a new line after the icon2 prefix.
				if(dview.Row["answer"].ToString()==""){
					answer.Text=rm.GetString("mylabel2_text");
					answer.ForeColor=System.Drawing.Color.DarkGray;
					answer.Width=200;
				}
				else{
					answer.Text="<br>";
					answer.Text=answer.Text+_icon2+dview.Row["answer"]+"<br>";
				}

				// 删除按钮
				LinkButton dell=(LinkButton)e.Item.Cells[2].Controls[0];
				// dell is taken as the first control of the third cell, so the grid's columns must
				// keep the delete button there; the confirm script returns false on cancel, which
				// stops the postback.
				dell.Text=rm.GetString("questionlist_del");

				// 提醒
				dell.Attributes.Add("onclick","return confirm('"+rm.GetString("questionlist_del_alert")+"')");
			}
		}

		private void questionlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) {
			
			// The DataGrid keeps no data source across postbacks, so the list is queried again for
			// the new page.
			questionlist.CurrentPageIndex=e.NewPageIndex;
			lanvoza_bind_list();
		}

		private void questionlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			string r;
			long id;
			// The first cell must hold the row id, and the userid condition keeps the delete to
			// the user's own rows; an id that is not a number leaves r empty, so err_5 is shown
			// with no detail.
			if(long.TryParse(e.Item.Cells[0].Text.Trim(),out id)){
				r=myshop.fanctiondatabase("delete lanvoza_question where id="+id.ToString()+" and userid='"+Session["userid"].ToString().Replace("'","''")+"'");
			}
			else{
				r="";
			}
			
			// 错误
			if(r!="ok"){
				if(ue!=null){
					ue.lanvoza_set_err=rm.GetString("err_5")+"<br>"+r;
				}
			}

			// 再绑定
			lanvoza_bind_list();
		}
	}
}
