/*
 * Lists non-admin users in a paged DataGrid and lets an administrator search, sort, edit, delete
 * and reset passwords for them. Page_Load sets the total row count once, and every handler changes
 * some grid state (page index, edit index, sort, saved search) and then calls Databind to fetch
 * the current page again. The search term and column are kept in Label4 and Label5, so paging and
 * editing keep the same filter across postbacks. Row binding turns raw column values into display
 * text or fills the edit controls. The update handler reads those controls back by cell index, so
 * cell positions must match the grid layout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;
namespace lanvoza.NET.hishopadministrator
{
	public class viewuser : Page
	{
		protected DataGrid DataGrid1;
		protected Label Label1;
		protected ValidationSummary ValidationSummary1;
		protected TextBox userid;

		protected DropDownList DropDownList3;
		protected Button Button1;
		protected Label Label4;
		protected Label Label5;
		protected Label nowsort;
		protected Panel Panel1;
		protected TextBox newpass;
		protected Button upnewpass;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected Label nowuser;
		protected Button closenewpass;
		private string strsql;
		private shopfanction myfan = new shopfanction();
		/// <summary>
		/// Default sort for the DataView. This field is re-created on every request, so it only
		/// holds a different value when Datagrid1_sort sets it just before calling Databind.
		/// </summary>
		private string sort = "id desc";
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack) //判断是否为第一次加载该页面，如果是则不执，以免重复加载影响初始状态
			{
				//定义DATAGRID的总行数
				DataGrid1.VirtualItemCount = System.Convert.ToInt32(myfan.fantionGetvalue("select count (*) from lanvoza_user where admin<>1"));
				// Because VirtualItemCount is set once from a count query, the pager can show
				// every page while each Databind fetches only one page's rows.
				Databind();
			}
		}
		/// <summary>
		/// Works out the starting row as CurrentPageIndex*PageSize (page index 2 with PageSize 10
		/// gives 20) and passes it with the page size and the query to fanctionN2Ndataset.
		/// </summary>
		private void Databind()
		{
			int currentpage,pagesize;
			DataSet myds;
			//若为第一页，则开始条目
			if(DataGrid1.CurrentPageIndex == 0)
			{currentpage=0;}else{
			currentpage=DataGrid1.CurrentPageIndex*DataGrid1.PageSize;}

			//每页显示行数
			pagesize=DataGrid1.PageSize;
			
			// The saved column name is put into the query only when it matches a value offered in
			// DropDownList3. Otherwise, or when the term is empty, the unfiltered query is used.
			// Single quotes in the term are doubled.
			if(Label4.Text.Length>0 && DropDownList3.Items.FindByValue(Label5.Text)!=null)
			{
				this.strsql="select * from lanvoza_user where "+Label5.Text+" like '%"+Label4.Text.Replace("'","''")+"%' and admin=0 order by id desc";
			}
			else
			{
				this.strsql="select * from lanvoza_user where admin=0 order by id desc";
			}
			myds = myfan.fanctionN2Ndataset(strsql,currentpage,pagesize);
			DataGrid1.Visible = true;
			// Label1 is not hidden here when rows are found, so an earlier message stays visible
			// until a handler hides it.
			if(myds.Tables[0].Rows.Count<=0)
			{
				DataGrid1.Visible = false;
				Label1.Visible=true;
				Label1.Text="没有找到符合条件的用户/当前数据库中并无用户信息 <a href=\"viewuser.aspx\">查看所有用户</a>";
			}

            // This sort reorders only the rows of the fetched page. The SQL itself always orders
            // by id desc.
            myds.Tables[0].DefaultView.Sort = sort;
			DataGrid1.DataSource=myds.Tables[0].DefaultView;
			
			DataGrid1.DataBind();


		}	


		/// <summary>
		/// Setting EditItemIndex before rebinding makes datagrid1_itembound build the edit controls
		/// for that row.
		/// </summary>
		public void datagrid1_edit(object sender, DataGridCommandEventArgs e)
		{

			DataGrid1.EditItemIndex=e.Item.ItemIndex;
	        Databind();
		}
		public void datagrid1_cancel(object sender, DataGridCommandEventArgs e)
		{
			Label1.Visible=false;//按取消键应不显示前次操作过程中的结果 
			DataGrid1.EditItemIndex = -1;
			Databind();
		}

		/// <summary>
		/// Reads the row by cell position: 0 is the id, 1 the user name, 6 the new points, 7 the
		/// old points, 11 the grade, 12 the lock flag and 13 the money type.
		/// </summary>
		public void datagrid1_update(object sender, DataGridCommandEventArgs e)
		{
			ctables mytable=new ctables();
			DropDownList myddl = (DropDownList)e.Item.FindControl("Dropdownlist2");

			DropDownList myddl2 = (DropDownList)e.Item.Cells[11].Controls[1];
			DropDownList myddl3 = (DropDownList)e.Item.Cells[13].Controls[1];
			string displayresult;

			CheckBox mychk=(CheckBox)e.Item.Cells[12].Controls[1];
			int reschk;
			if(mychk.Checked==true)
			{
				reschk=1;
			}
			else
			{
				reschk=0;
			}
		//判断代理商情况
			int thevalue=int.Parse(myddl2.SelectedValue.Trim());
			// A negative grade value marks an agent level. For example, -2 calls
			// lanvoza_agent_chage with level 2. A value of zero or more clears agent and
			// usermoneytype first.
			if(thevalue<0)
			{
				int newagentlevel=thevalue*-1;
				mytable.lanvoza_agent_chage(e.Item.Cells[0].Text.Trim(),newagentlevel.ToString());
			}
			else
			{
				myfan.fanctiondatabase("update lanvoza_user set agent=0,usermoneytype=0 where id="+e.Item.Cells[0].Text.ToString());
			}


			int visiblevalue=int.Parse(myddl.SelectedItem.Value.Trim());
			int moneytypevalue=int.Parse(myddl3.SelectedValue.Trim());
			// grade stores the dropdown value as-is, negative values included. usermoneytype here
			// overwrites the 0 written in the non-agent branch.
			displayresult = myfan.fanctiondatabase("update lanvoza_user set visible="+visiblevalue+",grade="+thevalue+",islock="+reschk+",usermoneytype="+moneytypevalue+" where id="+e.Item.Cells[0].Text.ToString());
			// On failure the method returns early, so the row stays in edit mode with the message
			// shown.
			if(displayresult!="ok")
			{
				Label1.Visible = true;
				Label1.Text = "在更新用户"+e.Item.Cells[1].Text+"的信息时出现了以下错误：<br>"+displayresult;
				return;
			}
			else
			{
				// The points are checked only after the user row has already been updated, so an
				// empty or non-numeric value leaves those changes saved and the row still in edit
				// mode.
				TextBox nowpoint = (TextBox)e.Item.Cells[6].Controls[0];
				
				string nowpointflong = nowpoint.Text.Trim();
				if(nowpointflong=="")
				{
					Label1.Visible = true;
					Label1.Text = "修改后的点数不能为空";
					return;
				}
				else
				{
					if(!hishopcheck.hishopcheck_isnum(nowpointflong))
					{
						Label1.Visible = true;
						Label1.Text = "修改后的点数必须为一个整数.";
						return;
					}
					else
					{
						int newpoint=int.Parse(hishopcheck.hishopconver_Uint2int(nowpointflong));
						int oldpoint=int.Parse(hishopcheck.hishopconver_Uint2int(e.Item.Cells[7].Text));

						// The difference is sent, not the new total. For example, new 150 and old
						// 100 pass "50" to lanvoza_addadminpoint for the user name in cell 1.
						int pointout = newpoint - oldpoint;
						mytable.lanvoza_addadminpoint(e.Item.Cells[1].Text,pointout.ToString("f0"));

					}
				}


			}

			// Leaves edit mode only after both the field update and the points change have gone
			// through.
			DataGrid1.EditItemIndex = -1;
			Databind();





		}		

		/// <summary>
		/// Deletes by the id in cell 0 and shows the result in Label1, then rebinds so the row
		/// disappears.
		/// </summary>
		public void datagrid1_delete(object sender, DataGridCommandEventArgs e)
		{
			Label1.Visible=true;
			DataGrid1.EditItemIndex = -1;
			string displayresult;
			shopfanction myfan=new shopfanction();
			displayresult=myfan.fanctiondatabase("delete from lanvoza_user where id="+e.Item.Cells[0].Text);
			if(displayresult=="ok")
			{
				Label1.Text="删除成功";
			}
			else
			{
				Label1.Text="在删除时出现以下错误:"+displayresult;
			}
			Databind();
		}
		/// <summary>
		/// Clicking the same column twice sorts it descending. For example: the first click on
		/// "name" sorts "name" and stores it in nowsort. The second click matches nowsort, so it
		/// sorts "name DESC" and sets nowsort to "Label1". A third click then starts again with
		/// ascending order.
		/// </summary>
		public void Datagrid1_sort (Object sender, DataGridSortCommandEventArgs e)
		{
            if (nowsort.Text.ToString() == e.SortExpression.ToString())
            {
                sort = e.SortExpression.ToString() + " DESC";
                Databind();
                nowsort.Text = "Label1";
                return;
            }
			sort=e.SortExpression.ToString();
			Databind();
			nowsort.Text = e.SortExpression.ToString();
		}
		/// <summary>
		/// Header and footer items are skipped. For each data or edit row, the delete link in cell
		/// 14 gets a confirmation prompt, and the link in cell 10 is disabled when nowcountpoint is
		/// null. Grade and money type are then looked up by the user name in cell 1.
		/// </summary>
		public void datagrid1_itembound(object sender, DataGridItemEventArgs e)
		{
            DataRowView drv = (DataRowView)e.Item.DataItem;
            //检查你的项类型是Item、AlternatingItem 或 EditItem
            if (((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem)) || (e.Item.ItemType == ListItemType.EditItem))
            {
                //取得所要控制的控件
                LinkButton lb;
                lb = (LinkButton)e.Item.Cells[14].Controls[0];

                //给控件的属性赋值；
                lb.Attributes.Add("onclick", "return confirm('删实要删除吗?建议用禁用来达到相同效果')");
                lb = (LinkButton)e.Item.Cells[10].Controls[1];
                if (Convert.IsDBNull(drv["nowcountpoint"]))
                {
                    lb.Enabled = false;
                }
                Label mylabel;
                shopfanction myfan = new shopfanction();
                hishopcheck mydata = new hishopcheck();
                string[] mycheck = mydata.lanvoza_getgradeORagent(e.Item.Cells[1].Text);
                string[] mycmoney = mydata.lanvoza_getusermoney(e.Item.Cells[1].Text);


                // For the row being edited, the controls are preset from the current row so that
                // datagrid1_update reads back unchanged values when nothing is touched.
                if (e.Item.ItemType == ListItemType.EditItem)
                {
                    TextBox mytext = (TextBox)e.Item.Cells[6].Controls[0];
                    mytext.Width = Unit.Pixel(40);
                    DropDownList myddl;
                    myddl = (DropDownList)e.Item.Cells[4].Controls[1];
                    // Visible "True" selects index 0 and anything else selects index 1.
                    if (drv["visible"].ToString() == "True")
                    {
                        myddl.SelectedIndex = 0;
                    }
                    else
                    {
                        myddl.SelectedIndex = 1;
                    }
                    myddl = (DropDownList)e.Item.Cells[11].Controls[1];

                    myddl.Width = Unit.Pixel(70);
                    DataSet mydataset = myfan.fanctiondataset("select id,thevalue from lanvoza_usergrade order by themoney");
                    //增加默认项目
                    DataRow newrow = mydataset.Tables[0].NewRow();
                    // The added default row has id 0, so choosing it sends grade 0 to
                    // datagrid1_update, which takes the non-agent branch.
                    newrow[0]= 0;
                    newrow[1]= mydata.lanvoza_getgrade("")[1];
                    mydataset.Tables[0].Rows.InsertAt(newrow, 0);

                    myddl.DataTextField = "thevalue"; myddl.DataValueField = "id";
                    myddl.DataSource = mydataset;
                    myddl.DataBind();
                    // The current grade is matched by display text, not by id.
                    if (myddl.Items.FindByText(mycheck[1]) != null)
                    {
                        myddl.Items.FindByText(mycheck[1]).Selected = true;
                    }

                    CheckBox mychk;
                    mychk = (CheckBox)e.Item.Cells[12].Controls[1];
                    
                    mychk.Checked=(bool)drv["islock"];

                    // An "err" result from lanvoza_getusermoney leaves the money-type dropdown at
                    // its default selection.
                    if (mycmoney[0] != "err")
                    {
                        myddl = (DropDownList)e.Item.Cells[13].Controls[1];
                        if (myddl.Items.FindByValue( mycmoney[0]) != null)
                        {
                            myddl.Items.FindByValue(mycmoney[0]).Selected=true;
                        }


                    }





                }
                else
                {
                    // For read-only rows the raw values are replaced with text: visible becomes 正常
                    // (normal) or 禁用 (disabled), islock becomes 锁定 (locked) or 不锁定 (not locked),
                    // and the grade and money type show their looked-up names.
                    mylabel = (Label)e.Item.Cells[4].Controls[1];
                    if (mylabel.Text == "True")
                    {
                        mylabel.Text = "正常";
                    }
                    else { mylabel.Text = "禁用"; }
                    mylabel=(Label)e.Item.Cells[11].Controls[1];
                    mylabel.Text = mycheck[1];
                    mylabel = (Label)e.Item.Cells[12].Controls[1];
                    if ((bool)drv["islock"] == true)
                    {
                        mylabel.Text = "锁定";
                    }
                    else
                    {
                        mylabel.Text = "不锁定";
                    }
                    if (mycmoney[0] != "err")
                    {
                        mylabel = (Label)e.Item.Cells[13].Controls[1];                        
                        mylabel.Text = mycmoney[1];
                    }




                }


            }




		}		
        #region Set Initialize Component
        protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
            base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.upnewpass.Click += new EventHandler(this.upnewpass_Click);
			this.closenewpass.Click += new EventHandler(this.closenewpass_Click);
			this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Button1.Click += new EventHandler(this.Button1_Click);
			this.Load += new EventHandler(this.Page_Load);

        }
        #endregion

		/// <summary>
		/// Stores the search term and column in labels so that later Databind calls, from paging or
		/// editing, keep applying the same filter.
		/// </summary>
		private void Button1_Click(object sender, EventArgs e)
		{
			Label4.Text=userid.Text.Trim().ToString();
			Label5.Text =DropDownList3.SelectedItem.Value.ToString();
			this.strsql="select id,visible,userid,admintype,name,shengfen,diqu from lanvoza_user where "+DropDownList3.SelectedItem.Value.ToString()+" like '%"+userid.Text.Trim().ToString().Replace("'","''")+"%'";
			Databind();
		}

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			Databind();
		}

		/// <summary>
		/// Opens the password panel for the selected row and shows its user name from cell 1.
		/// </summary>
		private void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
		{
			Panel1.Visible=true;
			this.nowuser.Text=DataGrid1.SelectedItem.Cells[1].Text;
		}

		private void upnewpass_Click(object sender, EventArgs e)
		{
			shopfanction myfan=new shopfanction();
			// The new password is stored as an MD5 hash, and isshapass is set to 1 for the row
			// whose id is in cell 0 of the selected item.
			string pnewpass=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(this.newpass.Text,"md5");
			myfan.fanctiondatabase("update lanvoza_user set pass='"+pnewpass+"',isshapass=1 where id="+DataGrid1.SelectedItem.Cells[0].Text);
			Panel1.Visible=false;
			newpass.Text="";
			Label1.Visible=true;
			Label1.Text="修改成功!";
		}

		/// <summary>
		/// Hides the panel and message and clears the typed password without saving anything.
		/// </summary>
		private void closenewpass_Click(object sender, EventArgs e)
		{
			Label1.Visible=false;
			Panel1.Visible=false;
			newpass.Text="";
		}

	}
}
