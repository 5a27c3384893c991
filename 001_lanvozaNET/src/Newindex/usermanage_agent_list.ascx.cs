/*
 * Lists the members whose level column in lanvoza_user holds the viewer's id and lets the viewer
 * change their level inline. The column is agentone, agenttwo or agentthree, chosen by the
 * viewer's own level. The click control must set the data helper and the three level names before
 * any bind, because bindlist queries through that helper and labels rows with those names. Each
 * bind reloads the viewer's level and builds the options for the edit dropdown. It can filter by a
 * search column and text, binds the grid and, on first load, sends totals to the count controls.
 * The grid events change edit or page state and then call the parameterless bindlist, which reuses
 * the search kept by the click control.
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

namespace lanvoza.NET.Newindex
{
    /// <summary>
    ///	user_agent_list 的摘要说明。
    /// </summary>
    public class usermanage_agent_list : System.Web.UI.UserControl
    {
        /// <summary>
        /// Null until lanvoza_set_shopfanction runs, so no bind can happen before that setter is
        /// called on the request.
        /// </summary>
        shopfanction myshop;
        string s_agentonename;
        string s_agenttwoname;
        string s_agentthreename;
        private usermanage_err ue;

        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        /// <summary>
        /// Optional sibling displays, looked up by id on every bind and skipped when absent.
        /// </summary>
        private usermanage_agent_count uacount;
        private usermanage_agent_twocount uatwocount;
        private usermanage_agent_threecount uathreecount;
        private usermanage_agent_zerocount uazerocount;
        private usermanage_agent_click uaclick;
        private usermanage_agent_nowagent uanowagent;
        /// <summary>
        /// Options the edit dropdown may offer. bindlist rebuilds them from the viewer's level
        /// before ItemDataBound reads them in the same bind.
        /// </summary>
        private ListItem[] mylistitem;
        /// <summary>
        /// An agentsetagent setting of "0" hides the edit column, so levels cannot be changed. Any
        /// other value, empty included, keeps the column.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //重要参数.设置按钮栏.可编辑
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentsetagent") != "" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentsetagent") == "0")
            {
                DataGrid1.Columns[4].Visible = false;
            }
        }
        /// <summary>
        /// Used by the grid events. It rebinds with the criteria the click control saved in
        /// ViewState, or with none if that control is absent.
        /// </summary>
        public void bindlist()
        {
            if (this.Page.FindControl("usermanage_agent_click") != null)
            {
                uaclick = (usermanage_agent_click)this.Page.FindControl("usermanage_agent_click");
                bindlist(uaclick.lanvoza_get_text, uaclick.lanvoza_get_select);
            }
            else
            {
                bindlist("", "");
            }

        }
        /// <summary>
        /// Filtering applies only when both text and select are non-empty. select must be a column
        /// name of lanvoza_user.
        /// </summary>
        public void bindlist(string text, string select)
        {
            if (this.Page.FindControl("usermanage_err") != null)
            {
                ue = (usermanage_err)this.Page.FindControl("usermanage_err");
            }
            if (this.Page.FindControl("usermanage_agent_count") != null)
            {
                uacount = (usermanage_agent_count)this.Page.FindControl("usermanage_agent_count");
            }
            if (this.Page.FindControl("usermanage_agent_twocount") != null)
            {
                uatwocount = (usermanage_agent_twocount)this.Page.FindControl("usermanage_agent_twocount");
            }
            if (this.Page.FindControl("usermanage_agent_threecount") != null)
            {
                uathreecount = (usermanage_agent_threecount)this.Page.FindControl("usermanage_agent_threecount");
            }
            if (this.Page.FindControl("usermanage_agent_zerocount") != null)
            {
                uazerocount = (usermanage_agent_zerocount)this.Page.FindControl("usermanage_agent_zerocount");
            }
            if (this.Page.FindControl("usermanage_agent_nowagent") != null)
            {
                uanowagent = (usermanage_agent_nowagent)this.Page.FindControl("usermanage_agent_nowagent");


            }

            DataSet ds;
            string wheresql = "";
            // Reads the viewer's own level. A null or 0 result means the viewer is not an agent
            // and gets a script message instead of a list.
            object agentint = myshop.fantionGetvalue_object("select agent from lanvoza_user where id=" + Session["id"].ToString());//自己的代理级别
            if (agentint != null && (int)agentint > 0)
            {
                int agent = (int)agentint;

                // Each level sees members in the column named after it and may assign only lower
                // levels or customer. Level 1 offers 2, 3 and 0, level 2 offers 3 and 0, and level
                // 3 offers only 0.
                switch (agent)
                {
                    case 1:
                        wheresql = "agentone";
                        mylistitem = new ListItem[3];
                        mylistitem[0] = new ListItem(s_agenttwoname, "2");
                        mylistitem[1] = new ListItem(s_agentthreename, "3");
                        mylistitem[2] = new ListItem("普通顾客", "0");
                        if (uanowagent != null)
                        {
                            uanowagent.lanvoza_set_nowagent = s_agentonename;
                        }
                        break;
                    case 2:
                        wheresql = "agenttwo";
                        mylistitem = new ListItem[2];
                        mylistitem[0] = new ListItem(s_agentthreename, "3");
                        mylistitem[1] = new ListItem( "普通顾客", "0");
                        if (uanowagent != null)
                        {
                            uanowagent.lanvoza_set_nowagent = s_agenttwoname;
                        }
                        break;
                    case 3:
                        wheresql = "agentthree";
                        mylistitem = new ListItem[1];
                        mylistitem[0] = new ListItem("普通顾客", "0");
                        if (uanowagent != null)
                        {
                            uanowagent.lanvoza_set_nowagent = s_agentthreename;
                        }
                        break;



                }
                // A level above 3 leaves wheresql empty and falls through to the not-an-agent
                // message.
                if (wheresql != "")
                {
                    // Example: viewer 5 at level 2 runs "select * from lanvoza_user where
                    // agenttwo=5 and (agent=0 or agent>2) order by id desc".
                    ds = myshop.fanctiondataset("select * from lanvoza_user where " + wheresql + "=" + Session["id"].ToString() + " and (agent=0 or agent>" + agent + ") order by id desc");
                    //条件查询
                    if (text != "" && select != "")
                    {
                        // Clone copies only the schema, so ImportRow can add the matched rows to
                        // an empty table.
                        DataTable newdt = ds.Tables[0].Clone();
                        DataRow[] dr = ds.Tables[0].Select(select + " like '%" + (text ?? "").Replace("'", "''") + "%'");
                        for (int i = 0; i < dr.Length; i++)
                        {
                            newdt.ImportRow(dr[i]);
                        }
                        DataGrid1.DataSource = newdt;
                    }
                    else
                    {

                        DataGrid1.DataSource = ds.Tables[0];
                    }
                    DataGrid1.DataBind();
                    // Counts come from the unfiltered result and are set only on first load. The
                    // count Literals keep them on postback.
                    if (!this.Page.IsPostBack)
                    {
                       
                        
                        
                        if (uacount != null)
                        {
                            uacount.lanvoza_set_agentcount = ds.Tables[0].Rows.Count.ToString();
                        }
                        if (uatwocount != null)
                        {
                            // Each Select counts the rows at one level, for example agent=2.
                            uatwocount.lanvoza_set_twocount = ds.Tables[0].Select("agent=2").Length.ToString();
                        }
                        if (uathreecount != null)
                        {
                            uathreecount.lanvoza_set_threecount = ds.Tables[0].Select("agent=3").Length.ToString();
                        }
                        if (uazerocount != null)
                        {
                            uazerocount.lanvoza_set_zerocount = ds.Tables[0].Select("agent=0").Length.ToString();
                        }
                    }

                }
                else
                {
                    // Client scripts registered under the same key are emitted once, so this
                    // message appears at most once per response.
                    this.Page.RegisterClientScriptBlock("err", lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("您现在并不是代理商,不能查看此页", "usermanage.aspx"));
                }
            }
            else
            {
                this.Page.RegisterClientScriptBlock("err", lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("抱歉，找不到您的代理信息", "usermanage.aspx"));
            }

        }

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
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
            this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
            this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // DataItem is null for header and pager items, but rowView is used only in the data
            // and edit branches.
            DataRowView rowView = (DataRowView)e.Item.DataItem;
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                // The label is the second control of the template cell, so changing the template
                // layout shifts this index.
                Label mylabel = (Label)e.Item.Cells[3].Controls[1];
                // Levels outside 0 to 3 leave the label's template text as it is. The cast expects
                // an int column.
                switch ((int)rowView["agent"])
                {
                    case 0:
                        mylabel.Text = "普通顾客";

                        break;
                    case 1:
                        mylabel.Text = s_agentonename;
                        break;
                    case 2:
                        mylabel.Text = s_agenttwoname;
                        break;
                    case 3:
                        mylabel.Text = s_agentthreename;
                        break;
                }

            }
            else if (e.Item.ItemType == ListItemType.EditItem)
            {

                // The current level is preselected only if it is among the offered options.
                // Otherwise the dropdown shows its first option.
                DropDownList mydownlist = (DropDownList)e.Item.Cells[3].Controls[1];
                mydownlist.Items.AddRange(mylistitem);
                if (mydownlist.Items.FindByValue(rowView["agent"].ToString()) != null)
                {
                    mydownlist.Items.FindByValue(rowView["agent"].ToString()).Selected=true;
                }
            }
        }

        /// <summary>
        /// Edit mode is set before rebinding so that ItemDataBound sees an EditItem and fills its
        /// dropdown.
        /// </summary>
        private void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
        {
            DataGrid1.EditItemIndex = e.Item.ItemIndex;
            bindlist();
        }

        private void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // -1 leaves edit mode before the rebind.
            DataGrid1.EditItemIndex = -1;
            bindlist();
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            bindlist();
        }

        /// <summary>
        /// Reads the new level from the edit dropdown and the member id from the text of cell 0.
        /// The update runs only when both parse as integers; edit mode then ends and the list
        /// rebinds.
        /// </summary>
        private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            DropDownList edit1 = null;
            if (e.Item.Cells[3].Controls[1] != null)
            {
                edit1 = (DropDownList)e.Item.Cells[3].Controls[1];
            }

            int newagent;
            int userid;
            if (edit1 != null && int.TryParse(edit1.SelectedValue, out newagent) && int.TryParse(e.Item.Cells[0].Text, out userid))
            {
                myshop.fanctiondatabase("update lanvoza_user set agent=" + newagent.ToString() + " where id=" + userid.ToString());
            }
            DataGrid1.EditItemIndex = -1;
            bindlist();
        }

        /// <summary>
        /// 用来设置系统自定义的菜单(数据库操作类)
        /// </summary>
        public lanvoza.NET.shop.shopfanction lanvoza_set_shopfanction
        {
            set
            {
                // Must be set on every request before bindlist, because the field is not kept
                // between requests.
                myshop = value;
            }
        }

        /// <summary>
        /// 设置一级代理名称
        /// </summary>		
        public string lanvoza_set_agentonename
        {
            set
            {
                // Used as the label for level 1 rows and as the viewer's level name.
                s_agentonename = value;
            }
        }
        /// <summary>
        /// 设置二级代理名称
        /// </summary>		
        public string lanvoza_set_agenttwoname
        {
            set
            {
                // Used for level 2 rows and as an edit option for level 1 viewers.
                s_agenttwoname = value;
            }
        }
        /// <summary>
        /// 设置三级代理名称
        /// </summary>		
        public string lanvoza_set_agentthreename
        {
            set
            {
                // Used for level 3 rows and as an edit option for level 1 and 2 viewers.
                s_agentthreename = value;
            }
        }

    }
}
