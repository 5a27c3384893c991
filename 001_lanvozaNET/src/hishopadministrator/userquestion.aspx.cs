/*
 * Administers user questions from lanvoza_question. The admin can view them by status one page at
 * a time, answer with typed text or a preset "fast" reply, switch audit state, mark answered
 * questions as featured, and delete them. The preset replies live in config/fastquestion.xml,
 * which is reread on each bind and for each row, and is rewritten through tables.ctables when
 * replies are added or deleted. getstrsql picks the query and total count for a status and keeps
 * the query in ViewState["strsql"]; bindquestionlist then fetches only the current page with it.
 * Row buttons carry their item index in CommandName, so the public handlers wired from markup can
 * find their row in questionlist.Items.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.hishopadministrator
{
	public class userquestion : System.Web.UI.Page
	{ 
		protected System.Web.UI.WebControls.DataGrid questionlist;
		protected System.Web.UI.WebControls.Button viewquestion;
		protected System.Web.UI.WebControls.RadioButtonList questiontype;
		protected System.Web.UI.WebControls.DataGrid fastquestionlist;
		protected System.Web.UI.WebControls.TextBox newfastanswer;
		protected System.Web.UI.WebControls.Button addnewfastanswer;
		protected System.Web.UI.WebControls.Label Err2;
		protected System.Web.UI.WebControls.Label Err;

		/// <summary>
		/// Created in Page_Load on every request, so it is ready for the event handlers that run
		/// after Load.
		/// </summary>
		private shop.shopfanction myshop;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化
			myshop=new shop.shopfanction();
			if(!Page.IsPostBack)
			{
				//绑定数据
				bindfastquest();

			}
		}
		//绑定快速回复值
		private void bindfastquest()
		{
			DataSet ds=redxml();
			fastquestionlist.DataSource=ds.Tables[0].DefaultView;
			fastquestionlist.DataBind();
			//绑定回复列表
			this.getstrsql("0");
			bindquestionlist();
		}
		//得到相关参数
		/// <summary>
        /// 问题查询条件
        /// </summary>
        /// <param name="type"></param>
        /// <remarks>
        /// <para>即type是查询问题类似的参数标注 键值有0未回复,1已回复,2精彩留言</para>
        /// </remarks>
		private void getstrsql(string type)
		{
			string strsql="";
			string strcount="";
			switch(type)
			{
				case "0":
					strsql="select * from lanvoza_question where isanswer=0 order by id desc";
					strcount="select count(*) from lanvoza_question where isanswer=0";
					break;
				case "1":
					strsql="select * from lanvoza_question where isanswer=1 and isembody=0 order by id desc";
					strcount="select count(*) from lanvoza_question where isanswer=1";
					break;
				case "2":
					strsql="select * from lanvoza_question where isembody=1 order by id desc";
					strcount="select count(*) from lanvoza_question where isanswer=1";
					break;
			}
			questionlist.VirtualItemCount=int.Parse(myshop.fantionGetvalue(strcount));
			if(this.ViewState["strsql"]==null)
			{
				ViewState.Add("strsql",strsql);
			}
			else
			{
				ViewState["strsql"]=strsql;
			}

		}
		//绑定数据
		private void bindquestionlist()
		{
			// begin is the row offset and end is the row count, not an end index. Page index 2
			// with PageSize 10 passes begin 20 and end 10.
			int begin=questionlist.CurrentPageIndex*questionlist.PageSize;
			int end=questionlist.PageSize;
			DataSet ds=myshop.fanctionN2Ndataset(ViewState["strsql"].ToString(),begin,end);
			questionlist.DataSource=ds;
			questionlist.DataBind();
		}
		//读取快速回复的XML文件
		private DataSet redxml()
		{	
			DataSet ds=new DataSet();
			// The path is resolved through MapPath. Callers use Tables[0], whose fastquestion
			// column is also column 0.
			ds.ReadXml(Server.MapPath("config/fastquestion.xml"));
			return ds;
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
			this.viewquestion.Click += new System.EventHandler(this.viewquestion_Click);
			this.questionlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.questionlist_PageIndexChanged);
			this.questionlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.questionlist_DeleteCommand);
			this.questionlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.questionlist_ItemDataBound);
			this.questionlist.SelectedIndexChanged += new System.EventHandler(this.questionlist_SelectedIndexChanged);
			this.fastquestionlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.fastquestionlist_DeleteCommand);
			this.fastquestionlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.fastquestionlist_ItemDataBound);
			this.addnewfastanswer.Click += new System.EventHandler(this.addnewfastanswer_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void fastquestionlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//获得fastquestion.xml文件的DataSet
			DataSet ds=redxml();

			//过滤得到需要与快速相应的记录(删除) 
			DataRow[] drarr=ds.Tables[0].Select("fastquestion='"+e.Item.Cells[0].Text.Replace("'","''")+"'");
			// Deletes the first row whose text matches the clicked cell. When nothing matches,
			// indexing drarr[0] throws IndexOutOfRangeException.
			drarr[0].Delete();
			//读取的datatable的内容（除删除的那条）
			//datatable的内容写入xml文件中
			tables.ctables T=new tables.ctables();
			// The whole DataSet is written back to the file. "ok" means success; any other string
			// is error text and is shown to the user.
			string rewrite_xmlresult=T.lanvoza_xml_write(ds,"config/fastquestion.xml","utf-8");
			
			//隐藏错误提示
			this.Err.Visible=false;
			if(rewrite_xmlresult!="ok")
			{	//显示警告
				this.Err.Visible=true;
				this.Err.Text="在删除时出现以下错误:<br>"+rewrite_xmlresult;
			}
			bindfastquest();

		}
		//添加新的快速回复值
		private void addnewfastanswer_Click(object sender, System.EventArgs e)
		{
			//获得fastquestion.xml文件的DataSet
			DataSet ds=redxml();

			//过滤得到需要与快速相应的记录(搜索) 
			DataRow[] drarr=ds.Tables[0].Select("fastquestion='"+this.newfastanswer.Text.Trim().Replace("'","''")+"'");	
			// The duplicate check compares the exact trimmed text. If a match is found, nothing is
			// written.
			if(drarr.GetLength(0)>0)
			{
				this.Err.Visible=true;
				this.Err.Text="己有同样的快速回复值存在，请修改后再添加";
			}
			else
			{
				DataRow dr=ds.Tables[0].NewRow();
				dr[0]=this.newfastanswer.Text.Trim();
				ds.Tables[0].Rows.Add(dr);
				//datatable的内容写入xml文件中
				tables.ctables T=new tables.ctables();
				string rewrite_xmlresult=T.lanvoza_xml_write(ds,"config/fastquestion.xml","utf-8");

				//隐藏错误提示
				this.Err.Visible=false;
				if(rewrite_xmlresult!="ok")
				{	//显示警告
					this.Err.Visible=true;
					this.Err.Text="在添加新快速回复值时出现以下错误:<br>"+rewrite_xmlresult;
				}
				this.newfastanswer.Text="";
				bindfastquest();
			}
		
		}

		private void questionlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// For each question row, the delete link in cell 4 gets a confirm, and the row's
			// fastanswer dropdown is filled from the XML file. The addfastanswer and addanswer
			// buttons store the item index for onaddfastanswer and onaddanswer. The question label
			// adds the date, user id, goods name and vote; a goodsid of "0" shows the none text
			// instead of looking up a goods name.
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.SelectedItem)
			{
				//js警告代码
				LinkButton tempbutton=(LinkButton)(e.Item.Cells[4].Controls[0]);
				tempbutton.Attributes.Add("onclick","return confirm('确实要删除吗?')");
				//设置快速回复的
				tables.ctables ct=new tables.ctables();
				DropDownList fastanswer=(DropDownList)e.Item.FindControl("fastanswer");
				fastanswer.DataTextField="fastquestion";
				fastanswer.DataValueField="fastquestion";
				fastanswer.DataSource=redxml();
				fastanswer.DataBind();
				//设置快速回复按钮的索引值
				Button addfast=(Button)e.Item.FindControl("addfastanswer");
				addfast.CommandName=e.Item.ItemIndex.ToString();
				Button addanswer=(Button)e.Item.FindControl("addanswer");
				addanswer.CommandName=e.Item.ItemIndex.ToString();

				//获得问题的详细信息 编辑状态的绑定
				DataRowView drv=(DataRowView) e.Item.DataItem;
				
				//将问题的每个属性分开
				Label question=(Label)e.Item.FindControl("question");
				TextBox answer=(TextBox)e.Item.FindControl("answer");
				// The stored answer is converted with hishopconver_db2txt for display, and
				// onaddanswer converts it back with hishopconver_txt2db.
				answer.Text=check.hishopcheck.hishopconver_db2txt(drv.Row["answer"].ToString());
				question.Text="·"+drv.Row["question"].ToString()+"<br><font color=DarkGray>[提交日期:"+drv.Row["datetime"].ToString()+" 用户ID:"+drv.Row["userid"].ToString()+" 对商品:"+((drv["goodsid"].ToString()=="0")?"无":myshop.fantionGetvalue("select goodsname from lanvoza_goods where goodsid="+drv["goodsid"].ToString()))+" 此商品得分:"+drv.Row["vote"].ToString()+"] <font>";
				//得到是否审核
				bool auditing=(bool)drv["auditing"];
				if(auditing)
				{	//已经审核
					e.Item.Cells[2].Text="己审核";
					((LinkButton)e.Item.Cells[3].Controls[0]).Text="取消审核";
					
				}
				else
				{
					//未审核
					e.Item.Cells[2].Text="未审核";
					((LinkButton)e.Item.Cells[3].Controls[0]).Text="通过审核";
					
				}
				// The featured button is the second control in cell 5. It is enabled, and given
				// its row index, only while the answered list ("1") is selected.
				LinkButton tempbuttonembody=(LinkButton)e.Item.Cells[5].Controls[1];
				if(this.questiontype.SelectedItem.Value=="1")
				{
					tempbuttonembody.Enabled=true;
					tempbuttonembody.CommandName=e.Item.ItemIndex.ToString();
				}
				else
				{
					tempbuttonembody.Enabled=false;
				}
			}

		}
		//添加快速回复
		public void onaddfastanswer(object sender,CommandEventArgs e)
		{
			this.Err2.Text="";
			// The index refers to questionlist.Items on the current page, as stored by
			// questionlist_ItemDataBound.
			int index=int.Parse(e.CommandName);
			//得到是哪项点击了 然后绑定相应的快速回复绑定的值
			DropDownList tempdrop=(DropDownList) this.questionlist.Items[index].FindControl("fastanswer");
			// An empty dropdown, or an empty selected value, shows an error and writes nothing.
			if(tempdrop.Items.Count<=0||tempdrop.SelectedItem.Value.Trim()=="")
			{	//还没有快速回复值
				this.Err2.Visible=true;
				this.Err2.Text="快速回复值为空,请先添加快速回复值后才能使用快速回复";

			}
			else
			{	//隐藏错误提示
				this.Err2.Visible=false;
				string answer=tempdrop.SelectedItem.Value.Replace("'","''");
				// Marks the question answered and sets isnewquestion to 1. The rebind reuses the
				// stored query, so under the "0" view the row drops out.
				this.myshop.fanctiondatabase("update lanvoza_question set answer='"+answer+"',isanswer=1,isnewquestion=1 where id="+this.questionlist.Items[index].Cells[0].Text);
				bindquestionlist();
			}
			
		}
		//添加自定义回复
		public void onaddanswer(object sender,CommandEventArgs e)
		{
			this.Err2.Text="";
			int index=int.Parse(e.CommandName);
			//得到是哪项点击了 然后绑定相应的快速回复绑定的值
			TextBox tempanswer=(TextBox) this.questionlist.Items[index].FindControl("answer");
			if(tempanswer.Text.Trim()=="")
			{	//自定义回复为空
				this.Err2.Visible=true;
				this.Err2.Text="不能输入为空的回复!";
			}
			else
			{	//隐藏错误提示
				this.Err2.Visible=false;
				// This local variable hides the myshop field, but the update goes through the same
				// shopfanction API.
				shop.shopfanction myshop=new shop.shopfanction();
				myshop.fanctiondatabase("update lanvoza_question set answer='"+check.hishopcheck.hishopconver_txt2db(tempanswer.Text)+"',isanswer=1,isnewquestion=1 where id="+this.questionlist.Items[index].Cells[0].Text);
				bindquestionlist();
			}

		}
		//添加精彩留言
		public void onaddembody(object sender,CommandEventArgs e)
		{
			this.Err2.Text="";
			int index=int.Parse(e.CommandName);
			
			//隐藏错误提示
			this.Err2.Visible=false;
			// Sets isembody, so on the next bind of the "1" query the row moves out of that list
			// and into "2".
			this.myshop.fanctiondatabase("update lanvoza_question set isembody=1 where id="+this.questionlist.Items[index].Cells[0].Text);
			bindquestionlist();
		}

		private void fastquestionlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// The first preset reply's delete link is disabled, so that entry cannot be
				// removed from this grid.
				if(e.Item.ItemIndex==0)
				{
					LinkButton link=(LinkButton)e.Item.Cells[1].Controls[0];
					link.Enabled=false;
				}
			}
		}

		private void viewquestion_Click(object sender, System.EventArgs e)
		{
			// CurrentPageIndex is left as it is when the status changes.
			this.getstrsql(questiontype.SelectedItem.Value);
			this.bindquestionlist();
		}

		private void questionlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			questionlist.CurrentPageIndex=e.NewPageIndex;
			this.bindquestionlist();
		}

		private void questionlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// "ok" means the delete succeeded; any other returned string is shown as the error.
			string resulitr=this.myshop.fanctiondatabase("delete lanvoza_question where id="+e.Item.Cells[0].Text);
			this.Err2.Visible=true;
			if(resulitr=="ok")
			{
				this.Err2.Text="删除成功!";
			}
			else
			{
				this.Err2.Text="在删除时出现以下错误:<br>"+resulitr;
			}
			this.bindquestionlist();

		}

		private void questionlist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//根据此行单元格的审核来判断 准备用来更新数据
			string temp;
			// Cell 2 holds the label set in questionlist_ItemDataBound: the reviewed label sets
			// auditing to 0, and any other text sets it to 1.
			if(this.questionlist.SelectedItem.Cells[2].Text=="己审核")
			{	
				temp="0";
			}
			else
			{	
				temp="1";
			}
			this.myshop.fanctiondatabase("update lanvoza_question set auditing="+temp+" where id="+this.questionlist.SelectedItem.Cells[0].Text);
			this.bindquestionlist();
			
		}
}
}
