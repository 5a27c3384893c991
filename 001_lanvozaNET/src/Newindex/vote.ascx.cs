/*
 * Lists polls chosen by page type, each with its options as radio buttons and a vote button.
 * Page_Load reads the page's config name and goods type from parameter, picks the poll query and
 * binds DataList1. For each poll, DataList1_ItemDataBound binds its options and stores the item
 * index and the poll id on the button. myaddvote_Click uses those two values to find the chosen
 * option and then redirects to view-addvote.aspx.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.hishopascx;

	/// <summary>
	///	vote 的摘要说明。
	///</summary>
	public	class vote : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;

		/// <summary>
		/// Markup placed before each poll; it stays "·" until icon is set.
		/// </summary>
		private string theicon="·";
		private int thevoteselectlistnum=0;
		private string configname;
		private string goodstypeid;
		private shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{

				// Kept in a field because DataList1_ItemDataBound, raised during the DataBind
				// below, runs its queries through it.
				myshop=new shopfanction();
				System.Data.SqlClient.SqlDataReader thedata;

				lanvoza.NET.hishopascx.parameter myparameter=new lanvoza.NET.hishopascx.parameter();
				configname=myparameter.configname;
				goodstypeid=myparameter.goodstypeid;

				
				
				string mysql="";
				// Compared in lowercase. The row limit comes from the setting named configname
				// plus "rightdiaochanum", for example "default.aspx.rightdiaochanum". Type pages
				// take polls with typeid -1 or their own goods type, the home page takes typeid -1
				// or 0, and other pages take -1 only.
				switch (configname.ToLower())
				{
					case "defaulttype2.aspx.":
					case "defaulttype3.aspx.":
					case "defaulttype.aspx.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"rightdiaochanum")+" id,name from lanvoza_vote where id in (select voteid from lanvoza_votefw where typeid=-1 or typeid="+goodstypeid+") and visible=1";
						break;
					case "default.aspx.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"rightdiaochanum")+" id,name from lanvoza_vote where id in (select voteid from lanvoza_votefw where typeid=-1 or typeid=0) and visible=1";
						break;
					case "other.":
						mysql="select top "+hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"rightdiaochanum")+" id,name from lanvoza_vote where id in (select voteid from lanvoza_votefw where typeid=-1) and visible=1";
						break;
				}

				thedata=myshop.fanctiondatareader(mysql);
				DataList1.DataSource=thedata;
				DataList1.DataBind();
				// Binding has read every row, so the reader is closed here.
				thedata.Close();

			}
			
		
		}
		/// <summary>
		/// 设置图标
		/// </summary>
		public string icon
		{
			get
			{
				return theicon;
			}
			set
			{
				theicon="<img src='"+Page.ResolveUrl(value)+"'>";
			}
		}
		/// <summary>
		/// 设置方向
		/// </summary>
		public int fangxiang
		{
			set
			{
				if (value==1)
				{
					DataList1.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					DataList1.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}
		/// <summary>
		/// 设置列表 排列个数
		/// </summary>
		public int listnum
		{
			set
			{
				DataList1.RepeatColumns=value;
			}
		}
		public int voteselectlistnum
		{
			set
			{
				thevoteselectlistnum=value;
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
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				System.Data.SqlClient.SqlDataReader thedata;
                System.Data.Common.DbDataRecord TheDataRowView = (System.Data.Common.DbDataRecord)e.Item.DataItem;
				string thevoteid=TheDataRowView["id"].ToString();
			
				thedata=myshop.fanctiondatareader("select voteselect,id from lanvoza_voteselect where voteid="+thevoteid);
				System.Web.UI.WebControls.RadioButtonList myvoteselectlist=(System.Web.UI.WebControls.RadioButtonList)e.Item.FindControl("voteselectlist");
				// Uses voteselectlistnum, so that value must be set before Page_Load binds the
				// list.
				myvoteselectlist.RepeatColumns=thevoteselectlistnum;
				myvoteselectlist.DataTextField="voteselect";
				myvoteselectlist.DataValueField="id";
				myvoteselectlist.DataSource=thedata;
				myvoteselectlist.DataBind();
				thedata.Close();

				Button MyAddvote=(Button)e.Item.FindControl("addvote");
				// The button carries the item index as CommandArgument and the poll id as
				// CommandName; myaddvote_Click reads both back on postback.
				MyAddvote.CommandArgument=e.Item.ItemIndex.ToString();
				MyAddvote.CommandName=thevoteid;

				
				
	
			}
		
		}


		public void myaddvote_Click(object sender, System.EventArgs e)
		{
			Button MyAddvote=((Button)sender);
			// The index finds this poll's item again in DataList1.Items, which view state rebuilt
			// on the postback, so its radio list can be read.
			System.Web.UI.WebControls.RadioButtonList myvoteselectlist=(System.Web.UI.WebControls.RadioButtonList)DataList1.Items[Convert.ToInt32(MyAddvote.CommandArgument.ToString())].FindControl("voteselectlist");
			// With no option picked, selectvoteid=-1 is sent; otherwise the id of the chosen
			// option from lanvoza_voteselect is sent.
			if (myvoteselectlist.SelectedIndex==-1)
			{
                Response.Redirect("view-addvote.aspx?action=add&voteid=" + MyAddvote.CommandName + "&selectvoteid=-1", true);
				Response.End();
			}
			else
			{
                Response.Redirect("view-addvote.aspx?action=add&voteid=" + MyAddvote.CommandName + "&selectvoteid=" + myvoteselectlist.SelectedItem.Value, true);
				Response.End();
			}
		}
	}
}
