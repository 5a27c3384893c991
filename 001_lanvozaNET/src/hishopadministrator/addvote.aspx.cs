/*
 * Runs an admin page that creates surveys, edits or deletes them, and manages their options in
 * three DataGrids. New options are first inserted into lanvoza_voteselect with a null voteid,
 * forming a pending set. Button1_Click then validates the form, inserts the lanvoza_vote row,
 * reads its identity, assigns every pending option to it and writes the scope rows to
 * lanvoza_votefw. Choosing an existing survey stores its id in ViewState["voteid"], which the
 * option editor reads on later postbacks. All queries go through myshop; for writes, the returned
 * string "ok" is treated as success and any other text is shown as the error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using lanvoza.NET.shop;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// 添加新调查
	/// </summary>
	public class addvote : System.Web.UI.Page
	{
		/// <summary>
		/// Designer controls: Label3 reports on survey and option edits, neirongerr reports on the
		/// pending option list, and fanweierr reports on creating a survey.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.RadioButton RadioButton1;
		protected System.Web.UI.WebControls.RadioButton RadioButton2;
		protected System.Web.UI.WebControls.TextBox select;
		protected System.Web.UI.WebControls.Button addselect;
		protected System.Web.UI.WebControls.DataGrid selectlist;
		protected System.Web.UI.WebControls.Label fanweierr;
		protected System.Web.UI.WebControls.DataGrid diaochaselect;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CheckBoxList fanwei;
		protected System.Web.UI.WebControls.Label neirongerr;
		protected System.Web.UI.WebControls.TextBox diaochaname;
		protected System.Web.UI.WebControls.Button addnewvoteselect;
		protected System.Web.UI.WebControls.TextBox newvoteselect;
		protected System.Web.UI.WebControls.Button guanbi;
		protected System.Web.UI.WebControls.DataGrid diaocha;
		protected System.Web.UI.WebControls.CheckBox visiblediaochajeiguo;
		protected System.Web.UI.WebControls.CheckBox diaochajeiguo;
		/// <summary>
		/// Shared reader field reassigned by most methods, and each of them closes it after binding
		/// or checking.
		/// </summary>
		SqlDataReader myred;
		/// <summary>
		/// Gateway for every query on this page, both readers and single values.
		/// </summary>
		shopfanction myshop = new shopfanction();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The grid is bound only on the first request; on postbacks it keeps its rows in view
			// state, and each handler rebinds after it changes data.
			if (!Page.IsPostBack)
			{
				diaochabind();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent must run first, because it attaches every handler, Page_Load
			// included; without it no button or grid event on this page would run.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.diaocha.ItemDataBound+=new DataGridItemEventHandler(diaocha_itembind);
			this.addnewvoteselect.Click += new System.EventHandler(this.addnewvoteselect_Click);
			this.guanbi.Click += new System.EventHandler(this.guanbi_Click);
			this.addselect.Click += new System.EventHandler(this.addselect_Click);
			this.RadioButton1.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
			this.RadioButton2.CheckedChanged += new System.EventHandler(this.RadioButton2_CheckedChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}	
		#endregion

		private static string sqlstr(string s)
		{
			// Doubles single quotes so user text can sit inside a '...' SQL literal; for example,
			// O'Neil becomes O''Neil.
			return s.Replace("'", "''");
		}

		/// <summary>
		/// Lists every survey; the EditItemIndex set before the call decides which row renders with
		/// edit controls.
		/// </summary>
		private void diaochabind()
		{
			myred=myshop.fanctiondatareader("select * from lanvoza_vote");
			diaocha.DataSource=myred;
			diaocha.DataBind();
			myred.Close();
		}

		/// <summary>
		/// Replaces the stored boolean text with display words. In visibleLabel, "True" shows 否 and
		/// anything else shows 是; in visiblediaochajeiguo, "True" shows 显示 and anything else shows
		/// 不显示.
		/// </summary>
		public void diaocha_bind(object sender,DataGridItemEventArgs e)
		{
			// Only data rows carry these labels; if a template lacked one, FindControl would
			// return null and reading Text would throw.
			if ((e.Item.ItemType==ListItemType.AlternatingItem)||(e.Item.ItemType==ListItemType.Item))
			{
				Label visiblelb = new Label();
				visiblelb =(Label)e.Item.FindControl("visibleLabel");
				if (visiblelb.Text=="True")
				{
					visiblelb.Text="否";
				}
				else
				{
					visiblelb.Text="是";
				}
				Label visiblejeiguolb = new Label();
				visiblejeiguolb =(Label)e.Item.FindControl("visiblediaochajeiguo");
				if (visiblejeiguolb.Text=="True")
				{
					visiblejeiguolb.Text="显示";
				}
				else
				{
					visiblejeiguolb.Text="不显示";
				}
			}
		}

		public void diaocha_edit(object sender,DataGridCommandEventArgs e)
		{
			// Setting the index alone changes nothing on screen; the rebind renders that row with
			// edit controls.
			diaocha.EditItemIndex=e.Item.ItemIndex;
			diaochabind();
		}

		public void diaocha_cancel(object sender,DataGridCommandEventArgs e)
		{
			// An index of -1 means no row is in edit mode.
			diaocha.EditItemIndex=-1;
			diaochabind();
		}
        /// <summary>
        /// Saves a renamed survey together with its two display flags. This relies on cell 0 still
        /// showing the survey id as plain text while the row is in edit mode, since that id keys
        /// both the duplicate check and the update.
        /// </summary>
        public void diaocha_update(object sender, DataGridCommandEventArgs e)
        {
            Label3.Visible = false;
            // Convert.ToInt32 requires the dropdown values to be integer strings, such as 0 or 1.
            int zxk = Convert.ToInt32(((DropDownList)(e.Item.FindControl("visible"))).SelectedItem.Value);
            string diaochaname = ((TextBox)(((TableRow)e.Item).Cells[1].Controls[0])).Text.Trim();
            int jieguoshifouxianshi = Convert.ToInt32(((DropDownList)(e.Item.FindControl("Dropdownlist1"))).SelectedItem.Value);
            if (diaochaname != "")
            {
                myred = myshop.fanctiondatareader("select id from lanvoza_vote where name='" + sqlstr(diaochaname) + "'");
                // A name is allowed when no survey has it or when the found id is this row's own.
                // Example: row 5 saved as "A" finds id 5 and proceeds; if "A" belongs to id 7,
                // then 7 ≠ 5 and a duplicate is reported.
                if (!(myred.Read()) || (myred[0].ToString() == ((TableRow)e.Item).Cells[0].Text))
                {
                    // The reader is closed before the update runs; the second Close further down
                    // has no effect on a reader that is already closed.
                    myred.Close();
                    string reee = myshop.fanctiondatabase("update lanvoza_vote set name='" + sqlstr(diaochaname) + "',visible=" + zxk + ",visiblejeiguo=" + jieguoshifouxianshi + " where id='" + ((TableRow)e.Item).Cells[0].Text + "'");
                    if (reee == "ok")
                    {
                        Label3.Visible = true;
                        Label3.Text = "更改成功";
                    }
                    else
                    {
                        Label3.Visible = true;
                        Label3.Text = "在将更改后的信息添加到数据库时出现了以下错误:" + reee;
                    }
                    // Edit mode is cleared after any update attempt, including a failed one, so
                    // the grid returns to display mode.
                    diaocha.EditItemIndex = -1;
                    diaochabind();
                }
                else
                {
                    Label3.Visible = true;
                    Label3.Text = "您更改后的调查名称其它的调查名重复，请重新输入";
                }
                myred.Close();
            }
            else
            {
                Label3.Visible = true;
                Label3.Text = "调查名称不能为空";
            }

        }
        /// <summary>
        /// Removes a survey, its options and its scope rows, all keyed by the id in cell 0. The
        /// result of the scope delete is not part of the status check.
        /// </summary>
        public void diaocha_del(object sender, DataGridCommandEventArgs e)
        {
            Label3.Visible = false;
            string dd = myshop.fanctiondatabase("delete from lanvoza_vote where id='" + ((TableRow)e.Item).Cells[0].Text + "'");
            string ff = myshop.fanctiondatabase("delete from lanvoza_voteselect where voteid='" + ((TableRow)e.Item).Cells[0].Text + "'");
            myshop.fanctiondatabase("delete from lanvoza_votefw where voteid='" + ((TableRow)e.Item).Cells[0].Text + "'");
            // Both results are already evaluated, so & and && would behave the same here. Example:
            // if only the option delete fails, the message ends with "ok，" followed by that error.
            if ((dd == "ok") & (ff == "ok"))
            {
                Label3.Visible = true;
                Label3.Text = "删除成功";
            }
            else
            {
                Label3.Visible = true;
                Label3.Text = "在删除调查时出现以下错误：" + dd + "，" + ff;
            }
            diaochabind();
        }

        private void selectlistbind()
        {
            // Pending options are those with no voteid yet, newest first; Button1_Click later
            // assigns them to the survey it creates.
            myred = myshop.fanctiondatareader("select id,voteselect from lanvoza_voteselect where (voteid is null) order by id desc");
            selectlist.DataSource = myred;
            selectlist.DataBind();
            myred.Close();
        }

        public void selectlist_edit(object sender, DataGridCommandEventArgs e)
        {
            selectlist.EditItemIndex = e.Item.ItemIndex;
            selectlistbind();
        }
        public void selectlist_cancel(object sender, DataGridCommandEventArgs e)
        {
            selectlist.EditItemIndex = -1;
            selectlistbind();
        }
        /// <summary>
        /// Edits the text of a pending option. The duplicate check also matches the row being
        /// edited, so the new text must differ from every pending option, including this row's
        /// current text.
        /// </summary>
        public void selectlist_update(object sender, DataGridCommandEventArgs e)
        {
            string newselect = ((TextBox)(((TableRow)e.Item).Cells[1].Controls[0])).Text.Trim();
            if (newselect != "")
            {
                myred = myshop.fanctiondatareader("select * from lanvoza_voteselect where (voteid is null) and voteselect='" + sqlstr(newselect) + "'");
                if (!(myred.Read()))
                {
                    myred.Close();
                    string retur = myshop.fanctiondatabase("update lanvoza_voteselect set voteselect='" + sqlstr(newselect) + "' where id='" + ((TableRow)e.Item).Cells[0].Text + "'");
                    if (retur != "ok")
                    {
                        neirongerr.Visible = true;
                        neirongerr.Text = "在添加调查内容到数据库时，出现了以下错误：" + retur;
                    }
                    else
                    {
                        neirongerr.Visible = false;
                        selectlist.EditItemIndex = -1;
                        selectlistbind();
                    }
                    // The add textbox is cleared whatever the update result was.
                    select.Text = "";
                }
                else
                {
                    neirongerr.Visible = true;
                    neirongerr.Text = "修改后的调查内容与己输入的其它调查内容重复，请重新输入或取消";
                }
                myred.Close();
            }
            else
            {
                neirongerr.Visible = true;
                neirongerr.Text = "修改后的调查内容不能为空，请重新输入或取消";
            }
        }
        public void selectlist_del(object sender, DataGridCommandEventArgs e)
        {
            // The id is taken from the first cell's text.
            string id = ((TableRow)e.Item).Cells[0].Text;
            string fanhuijg = myshop.fanctiondatabase("delete lanvoza_voteselect where id='" + id + "'");
            if (fanhuijg != "ok")
            {
                neirongerr.Visible = true;
                neirongerr.Text = "在从数据库中删除调查内容时出现以下错误：" + fanhuijg;
            }
            else
            {
                neirongerr.Visible = false;
                neirongerr.Text = "删除成功!";
                selectlistbind();
            }
        }
        /// <summary>
        /// Adds a pending option. Its voteid stays null, so it joins the set that Button1_Click
        /// counts and later claims.
        /// </summary>
        private void addselect_Click(object sender, System.EventArgs e)
        {
            neirongerr.Visible = false;
            // The empty check looks at the untrimmed text, while the duplicate query and the
            // insert use the trimmed text.
            if (select.Text == "")
            {
                neirongerr.Visible = true;
                neirongerr.Text = "不能输入为空的调查内容，请输入长度不超过25个中文字符的内容";
            }
            else
            {
                myred = myshop.fanctiondatareader("select voteselect from lanvoza_voteselect where (voteid is null) and voteselect='" + sqlstr(select.Text.Trim()) + "'");
                // On a duplicate the reader stays open here and is closed at the end of the
                // method.
                if (myred.Read())
                {
                    neirongerr.Visible = true;
                    neirongerr.Text = "您此次输入的调查内容己经在数据库中存在了，请重新输入";
                    select.Text = "";
                }
                else
                {
                    myred.Close();
                    string reee = myshop.fanctiondatabase("insert into lanvoza_voteselect (voteselect) values ('" + sqlstr(select.Text.Trim()) + "')");
                    if (reee != "ok")
                    {
                        neirongerr.Visible = true;
                        neirongerr.Text = "在添加调查内容到数据库时，出现了以下错误：" + reee;
                    }
                    else
                    {
                        neirongerr.Visible = false;
                        // The list is made visible once it has at least the row just inserted.
                        selectlist.Visible = true;
                        selectlistbind();
                    }
                    select.Text = "";
                }
                myred.Close();
            }
        }

        private void RadioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            // "All categories" needs no category picks, so the checkbox list is hidden.
            fanwei.Visible = false;
        }

        private void RadioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            fanwei.Visible = true;
            // Loads the visible categories (text goodstype, value id). DataBind replaces the
            // list's items, so earlier ticks are lost whenever this option is chosen again.
            myred = myshop.fanctiondatareader("select goodstype,id from lanvoza_type where visible=1");
            fanwei.DataSource = myred;
            fanwei.DataTextField = "goodstype";
            fanwei.DataValueField = "id";
            fanwei.DataBind();
            // The home page entry uses value 0, which diaocha_itembind later shows as 首页.
            ListItem list1 = new ListItem("首页", "0");
            fanwei.Items.Insert(0, list1);
            myred.Close();
        }

        /// <summary>
        /// Validates the new survey, then creates it. Every check appends its message to tishi,
        /// separated by &lt;br&gt;, and clears panduan, so the user sees all problems at once
        /// instead of only the first.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            string zishu;
            bool panduan = true;
            string tishi = "";
            //定义一个变量用于判断用户的输入是否合法


            if (diaochaname.Text == "")
            {
                tishi = "调查名不能为空<br>";
                panduan = false;
            }
            //判断用户是否输入为空
            int chongfu = myshop.fantionCompareEepeat("select * from lanvoza_vote where name='" + sqlstr(diaochaname.Text.Trim()) + "'");
            // A result of 1 means a survey with this trimmed name already exists.
            if (chongfu == 1)
            {
                tishi = tishi + "此次的调查名称（主题）己经在数据库中存在，请重新输入<br>";
                diaochaname.Text = "";
                panduan = false;
            }


            //开始定义一个变量fanweistr用于存储不同应用范围所对应的分类的ID号
            zishu = myshop.fantionGetvalue("select count(*)  from lanvoza_voteselect where (voteid is null)");
            // At least two pending options must exist before a survey can be created from them.
            if ((Convert.ToInt32(zishu)) < 2)
            {
                tishi = tishi + "调查内容应至少有2或2条以上<br>";
                panduan = false;
            }
            // fanweistr only detects whether a scope was chosen; the scope rows are written from
            // the controls further down.
            string fanweistr = "";
            //定义结束
            if (RadioButton1.Checked)
            {
                fanweistr = "-1,";
            }
            if (RadioButton2.Checked)
            {
                for (int i = 0; i < fanwei.Items.Count; i++)
                {
                    if (fanwei.Items[i].Selected)
                    {
                        // Example: ticking 首页 and category 3 gives "0,3,", which the
                        // trailing-comma removal below turns into "0,3".
                        fanweistr = fanweistr + fanwei.Items[i].Value + ",";
                    }
                }
            }
            //开始判断用户是否选择新调查的应用范围
            if (fanweistr == "")
            {
                tishi = tishi + "应至少选择一个或多个分类(应用范围)";
                panduan = false;
            }
            else
            {
                fanweistr = ((fanweistr).Remove(((fanweistr).Length) - 1, 1));
            }
            //判断结束


            //开始判断是通过
            if (panduan == true)
            {
                fanweierr.Visible = false;
                //添加调查名称（主题）
                int jieguosfxs;
                // Turns the checkbox into 1 or 0 for the visiblejeiguo column.
                if (diaochajeiguo.Checked.ToString() == "True")
                {
                    jieguosfxs = 1;
                }
                else
                {
                    jieguosfxs = 0;
                }

                // The INSERT and the select of @@identity run in one batch, so tishi now holds the
                // new survey id, for example "12", or "err" if the helper reports a failure.
                tishi = myshop.fantionGetvalue("INSERT INTO lanvoza_vote(name,datetime,visiblejeiguo) VALUES ('" + sqlstr(diaochaname.Text.Trim()) + "',getdate(),'" + jieguosfxs + "') select @@identity");
                if (tishi == "err")
                {
                    fanweierr.Visible = true;
                    fanweierr.Text = "在添加新调查到数据库时出现了以下错误：<br>" + tishi;
                }
                else
                {
                    //把调查内容的voteid更改为等于该调查名称所对应的voteid
                    myshop.fanctiondatabase("update lanvoza_voteselect set voteid='" + tishi + "' where (voteid is null)");
                    //判断用户添加的调查类型是哪一种
                    if (RadioButton1.Checked)
                    {
                        //用户应用范围选择了所有应用范围的调查
                        myshop.fanctiondatabase("insert into lanvoza_votefw (voteid,type,typeid) values (" + tishi + ",'所有分类',-1)");
                    }
                    else if (RadioButton2.Checked)
                    {
                        //用户应用范围选择了某些分类的调查
                        for (int i = 0; i < fanwei.Items.Count; i++)
                        {
                            // Each ticked item adds one scope row; its typeid is the category id,
                            // or 0 for the home page.
                            if (fanwei.Items[i].Selected)
                            {
                                myshop.fanctiondatabase("insert into lanvoza_votefw (voteid,type,typeid) values (" + tishi + ",'goodstype'," + fanwei.Items[i].Value + ")");
                            }
                        }
                    }
                    if (tishi == "err")
                    {
                        fanweierr.Visible = true;
                        fanweierr.Text = "在添加新调查到到数据库时出现了以下错误：<br>" + tishi;
                    }
                    else //如果一切都通过了
                    {

                        //添加成功后把其它相关信息清空
                        fanweierr.Visible = true;
                        // On success the form resets: the radio returns to all categories, the
                        // category and pending lists are hidden, and the survey grid rebinds to
                        // show the new survey.
                        fanweierr.Text = "添加新调查成功";
                        diaochaname.Text = "";
                        select.Text = "";
                        RadioButton1.Checked = true;
                        RadioButton2.Checked = false;
                        fanwei.Visible = false;
                        selectlist.Visible = false;
                        diaochabind();
                    }

                }
            }
            else
            {
                fanweierr.Visible = true;
                fanweierr.Text = "出现了以下错误:<br>" + tishi;
            }
            //判断是否通过结束
        }


        /// <summary>
        /// The command name carries the survey id. It is kept in ViewState so that the later edit,
        /// update, delete and add postbacks rebind the same survey's options.
        /// </summary>
        public void viewselectcommand(object sender, CommandEventArgs e)
        {
            diaochaselect.Visible = true;
            ViewState["voteid"] = e.CommandName;
            myred = myshop.fanctiondatareader("select * from lanvoza_voteselect where voteid='" + e.CommandName + "'");
            diaochaselect.DataSource = myred;
            diaochaselect.DataBind();
            myred.Close();
            addnewvoteselect.Visible = true;
            newvoteselect.Visible = true;
            guanbi.Visible = true;
        }

        /// <summary>
        /// Rebinds the options of the survey saved by viewselectcommand. If none was saved, the
        /// null id concatenates as an empty string and the query compares voteid with ''.
        /// </summary>
        public void diaochaselectbind()
        {
            //获取当前选择的调查的ID号
            string voteid = (string)ViewState["voteid"];
            myred = myshop.fanctiondatareader("select * from lanvoza_voteselect where voteid='" + voteid + "'");
            diaochaselect.DataSource = myred;
            diaochaselect.DataBind();
            myred.Close();
        }

        public void diaochaselect_edit(object sender, DataGridCommandEventArgs e)
        {
            diaochaselect.EditItemIndex = e.Item.ItemIndex;
            diaochaselectbind();
        }

        /// <summary>
        /// In edit mode the cells are: 0 survey id, 1 option id, 2 option text, 3 count. The count
        /// must pass hishopcheck_isnum, because it is placed unquoted into the update.
        /// </summary>
        public void diaochaselect_update(object sender, DataGridCommandEventArgs e)
        {
            string jieguostr = ((TextBox)(e.Item.Cells[2].Controls[0])).Text.Trim();
            string num = ((TextBox)(e.Item.Cells[3].Controls[0])).Text.Trim();
            if ((jieguostr != "") && (num != "") && check.hishopcheck.hishopcheck_isnum(num))
            {
                // The id<> clause leaves the edited row out of the duplicate check, so saving
                // unchanged text is allowed here.
                int panduan = myshop.fantionCompareEepeat("select * from lanvoza_voteselect where voteid= '" + e.Item.Cells[0].Text + "' and voteselect='" + sqlstr(jieguostr) + "' and id<>" + e.Item.Cells[1].Text);
                if (panduan == 1)
                {
                    Label3.Visible = true;
                    Label3.Text = "此调查中己有重复的调查存在，请修改后重新编辑";
                }
                else
                {
                    string yuju = myshop.fanctiondatabase("update lanvoza_voteselect  set voteselect='" + sqlstr(jieguostr) + "',num=" + num + " where id='" + e.Item.Cells[1].Text + "'");
                    if (yuju == "ok")
                    {
                        Label3.Visible = true;
                        Label3.Text = "编辑新调查内容成功";
                        diaochaselect.EditItemIndex = -1;
                        diaochaselectbind();
                    }
                    else
                    {
                        Label3.Visible = true;
                        Label3.Text = "在添加新调查内容到数据中时出现以下错误：" + yuju;
                    }
                }
            }
            else
            {
                Label3.Visible = true;
                Label3.Text = "修改后的调查内容不能为空!请重新输入或取消编辑";
            }
        }
        public void diaochaselect_cancel(object sender, DataGridCommandEventArgs e)
        {
            diaochaselect.EditItemIndex = -1;
            diaochaselectbind();
        }
        public void diaochaselect_del(object sender, DataGridCommandEventArgs e)
        {
            // The option id is read from cell 1, because cell 0 holds the survey id in this grid.
            string yuju = myshop.fanctiondatabase("delete lanvoza_voteselect where id='" + e.Item.Cells[1].Text + "'");
            if (yuju != "ok")
            {
                Label3.Visible = true;
                Label3.Text = "在删除调查内容时出现以下错误:" + yuju;
            }
            else
            {
                Label3.Visible = true;
                Label3.Text = "删除调查内容成功!";
            }
            // Edit mode is cleared whether or not the delete succeeded.
            diaochaselect.EditItemIndex = -1;
            diaochaselectbind();
        }

        private void addnewvoteselect_Click(object sender, System.EventArgs e)
        {
            Label3.Visible = false;
            //判断用户是否有输入添加的调查内容
            //并判断用户输入的调查内容与己存储的调查内容是否重复
            if (newvoteselect.Text.Trim() != "")
            {
                // The duplicate check covers only the options of the survey currently stored in
                // ViewState.
                myred = myshop.fanctiondatareader("select * from lanvoza_voteselect where voteid='" + (string)ViewState["voteid"] + "' and voteselect='" + sqlstr(newvoteselect.Text.Trim()) + "'");
                if (myred.Read())
                {
                    myred.Close();
                    Label3.Visible = true;
                    Label3.Text = "此调查中己有重复的调查存在，请修改后重新添加";
                }
                else
                {
                    myred.Close();
                    // A new option is tied directly to the open survey, so it skips the pending
                    // set.
                    string retur = myshop.fanctiondatabase("insert into lanvoza_voteselect (voteid,voteselect) values ('" + (string)ViewState["voteid"] + "','" + sqlstr(newvoteselect.Text.Trim()) + "')");
                    if (retur == "ok")
                    {
                        Label3.Visible = true;
                        Label3.Text = "添加新调查内容成功";
                        diaochaselectbind();
                        newvoteselect.Text = "";
                    }
                    else
                    {
                        Label3.Visible = true;
                        Label3.Text = "在添加新调查内容到数据中时出现以下错误：" + retur;
                    }
                }
            }
            else
            {
                Label3.Visible = true;
                Label3.Text = "添加的新调查内容不能为空";
                newvoteselect.Text = "";
            }
        }

        /// <summary>
        /// Only hides the option editor; ViewState["voteid"] keeps the last survey until another
        /// one is chosen.
        /// </summary>
        private void guanbi_Click(object sender, System.EventArgs e)
        {
            diaochaselect.Visible = false;
            addnewvoteselect.Visible = false;
            newvoteselect.Visible = false;
            guanbi.Visible = false;
        }

        /// <summary>
        /// Runs for each survey row while diaochabind is still iterating myred, so it uses its own
        /// local reader instead of the shared field.
        /// </summary>
        private void diaocha_itembind(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == (ListItemType.Item)) || (e.Item.ItemType == (ListItemType.SelectedItem)) || (e.Item.ItemType == (ListItemType.AlternatingItem)) || ((e.Item.ItemType) == ListItemType.EditItem))
            {
                LinkButton lb = (LinkButton)((e.Item.Cells[7]).Controls[0]);
                // Returning false from confirm cancels the delete postback; the delete link is
                // expected as the first control of cell 7.
                lb.Attributes.Add("onclick", "return confirm('确定要删除此调查吗?(建议用隐藏来达到同一效果)')");

                string aaa = ((TableRow)e.Item).Cells[0].Text;
                // Reads the scope rows of this survey, using the id shown in cell 0.
                SqlDataReader fwred = myshop.fanctiondatareader("select type,typeid from lanvoza_votefw where voteid=" + aaa);
                while (fwred.Read())
                {
                    // A typeid of -1 replaces the cell text with 所有分类; 0 appends 首页; any other id
                    // triggers one more query for the category name. Example: typeids 0 and 3,
                    // where 3 is named A, give "首页 A ".
                    if (fwred[1].ToString() == "-1")
                    {
                        ((TableRow)e.Item).Cells[2].Text = "所有分类";
                    }
                    else if (fwred[1].ToString() == "0")
                    {
                        ((TableRow)e.Item).Cells[2].Text += "首页";
                        ((TableRow)e.Item).Cells[2].Text += " ";
                    }
                    else
                    {
                        ((TableRow)e.Item).Cells[2].Text += myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + fwred[1].ToString());
                        ((TableRow)e.Item).Cells[2].Text += " ";
                    }
                }
                // The local reader is closed here, separately from myred, which the ongoing bind
                // is still using.
                fwred.Close();
            }
        }
	}
}
