/*
 * Runs an admin page that lists, adds, edits, hides and deletes announcement rows (rowtype 1 in
 * lanvoza_zhuanti), each tied to scope rows in lanvoza_zhuantixx. Page_Load fills the scope check
 * list, and databind2 fills the grid; every grid action rebinds through databind2 afterwards. An
 * announcement is either a plain link (type 5) or an editor page (type 6). For type 6, images are
 * uploaded to a TEMP folder named in Session["upimagesurl"], and that folder is renamed to the new
 * row id once the insert returns it. The "xiugai" grid command loads a row into the same form and
 * swaps Button1 for the xiugai button, which saves the changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
    /// <summary>
    ///	addgonggao 的摘要说明。
    /// </summary>
    public class addgonggao : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox goodsnameinfo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox links;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.CheckBoxList fanwei;
        protected System.Web.UI.WebControls.Label Label3;
        protected CreatHtmlnow CreatHtmlnow1;
        /// <summary>
        /// Error label for the add form; Label3 carries grid edit and delete errors, and Label2
        /// shows database failures from the add path.
        /// </summary>
        protected System.Web.UI.WebControls.Label Err;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        protected System.Web.UI.WebControls.Button xiugai;
        /// <summary>
        /// Holds the id of the row being edited, so xiugai_Click can read it on the save postback.
        /// </summary>
        protected System.Web.UI.WebControls.Label xiugaiid;

        /// <summary>
        /// Every database call on this page goes through this one per-request instance. Its
        /// string-returning methods signal success with "ok", and fantionGetvalue signals a failed
        /// lookup with "err".
        /// </summary>
        shop.shopfanction myshop = new shop.shopfanction();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; a null input is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Binding happens only on the first request; on postbacks the check list and grid keep
        /// their items and selections from view state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {
                string coltext = "goodstype";
                // Only visible types are offered as scopes. Each item shows goodstype as its text
                // and the type id as its value.
                SqlDataReader objReader = myshop.fanctiondatareader("select " + coltext + ",id from lanvoza_type where visible=1");
                this.fanwei.DataTextField = coltext;
                this.fanwei.DataValueField = "id";
                this.fanwei.DataSource = objReader;
                this.fanwei.DataBind();
                // Adds the home-page scope with value "0" at the top. datagrid_bind looks for this
                // same "0" when it names scopes.
                ListItem newItem = new ListItem("首页", "0");
                this.fanwei.Items.Insert(0, newItem);
                // The reader is closed only after DataBind has read every row.
                objReader.Close();

                this.databind2();


            }
        }
        /// <summary>
        /// Reloads the grid with rowtype 1 rows, newest id first. It also sets up the rows in edit
        /// mode or on a new page after EditItemIndex or CurrentPageIndex changes.
        /// </summary>
        private void databind2()
        {
            DataSet objDataSet;
            //					 0    1   2       3       4    5    6       7
            objDataSet = myshop.fanctiondataset("select id,name,fanwei,goodstypeid,type,datetime,visible,rowtype from lanvoza_zhuanti where rowtype=1 order by id desc");


            DataGrid1.DataSource = objDataSet;
            DataGrid1.DataBind();
        }
        /// <summary>
        /// Runs once per grid row during binding. It reads the row's fixed cells: 0 is the id, 3
        /// the scope list, 4 the type, 6 and 7 the labels, 11 delete and 12 the hide/show button.
        /// Edit-mode rows fail the first test, so none of this touches them.
        /// </summary>
        public void datagrid_bind(Object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.SelectedItem)
            {

                //	在删除前显示确认对话框。
                LinkButton DeleteButton = (LinkButton)e.Item.Cells[11].Controls[0];
                // The browser confirm box cancels the delete postback when the user answers no.
                DeleteButton.Attributes.Add("onclick", "return confirm('确实要删除吗?建议设置为隐藏以达到相同效果')");

                HyperLink mylink = (HyperLink)e.Item.FindControl("Link1");
                // A type 5 row keeps its link as stored, because the stored value is the user's
                // own URL. Every other type gets "../" added in front, so its site-relative page
                // resolves from this admin folder.
                if (e.Item.Cells[4].Text != "5")
                {
                    mylink.NavigateUrl = "../" + mylink.NavigateUrl;
                }

                ListBox fanweimylist = (ListBox)e.Item.Cells[3].Controls[1];
                // Runs one query per grid row, plus one extra lookup for each non-home scope.
                // Large pages therefore cost many round trips.
                SqlDataReader myreader = myshop.fanctiondatareader("select * from lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text);
                while (myreader.Read())
                {
                    if (myreader["fanwei"].ToString() == "0")
                    {
                        fanweimylist.Items.Add("首页");
                    }
                    else
                    {
                        string getgoodsname = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + myreader["fanwei"].ToString());
                        // A scope whose type row no longer exists returns "err" and is left out of
                        // the list.
                        if (getgoodsname != "err")
                        {
                            fanweimylist.Items.Add(getgoodsname);
                        }
                    }
                }
                myreader.Close();

                // Throws if the type cell is not numeric. Types other than 5 and 6 keep whatever
                // link text the template gave them.
                switch (Convert.ToInt32(e.Item.Cells[4].Text))
                {
                    case 5:
                        mylink.Text = "一个链接";
                        break;
                    case 6:
                        mylink.Text = "自创建页面";
                        break;

                }
                // 从数据绑定表达式中检索当前数据项。
                DataRowView drv = (DataRowView)e.Item.DataItem;
                //设置编辑按钮显示的状态
                if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
                {
                    //定义控件
                    LinkButton Visible_submitbutton;
                    Label Visible_label = (Label)e.Item.Cells[6].Controls[1];
                    Label Iscommended_label = (Label)e.Item.Cells[7].Controls[1];
                    Visible_submitbutton = (LinkButton)e.Item.Cells[12].Controls[0];

                    // The DataSet renders the bit column as "True" or "False". A visible row shows
                    // "否" and offers the hide action, and a hidden row offers show;
                    // DataGrid1_ItemCommand reads this button text back to decide the update.
                    if (drv.Row["visible"].ToString() == "True")
                    {
                        Visible_label.Text = "否";
                        Visible_submitbutton.Text = "隐藏";
                    }
                    else
                    {
                        Visible_label.Text = "是";
                        Visible_submitbutton.Text = "显示";
                    }

                    Iscommended_label.Text = "公告";


                }

            }
        }
        /// <summary>
        /// Setting the index alone changes nothing on screen; the rebind renders that row with its
        /// edit template.
        /// </summary>
        public void datagrid_edit(Object sender, DataGridCommandEventArgs e)
        {
            DataGrid1.EditItemIndex = (int)e.Item.ItemIndex;
            databind2();
        }
        public void datagrid_cancel(Object sender, DataGridCommandEventArgs e)
        {
            this.Label3.Visible = false;
            DataGrid1.EditItemIndex = -1;
            databind2();
        }
        /// <summary>
        /// Saves an inline grid edit. It checks that the name is not empty and that no other id
        /// uses it, then writes the name, visibility and rowtype taken from the edit dropdowns.
        /// </summary>
        public void datagrid_update(Object sender, DataGridCommandEventArgs e)
        {
            if (((TextBox)e.Item.Cells[1].Controls[0]).Text == "")
            {
                this.Label3.Visible = true;
                Label3.Text = "专题名不能为空！";
                return;
            }
            this.Label3.Visible = false;
            int myinteger2;
            // The "id<>" clause keeps the row from matching itself, so saving an unchanged name
            // passes. A result of 1 means another row already has the name.
            myinteger2 = myshop.fantionCompareEepeat("select id from lanvoza_zhuanti where name='" + SqlText(((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim()) + "' and id<>" + e.Item.Cells[0].Text);
            if (myinteger2 == 1)
            {
                this.Label3.Visible = true;
                this.Label3.Text = "您更改后的专题名于其它专题的专题名重复，请重新输入一个。";
            }

            else
            {
                // Both dropdown values must parse as integers, or int.Parse throws before the
                // update runs.
                int visible = int.Parse(((DropDownList)e.Item.Cells[6].Controls[1]).SelectedItem.Value);

                int rowtype = int.Parse(((DropDownList)e.Item.Cells[7].Controls[1]).SelectedItem.Value);

                this.Label3.Visible = false;
                string mymsg = "";
                mymsg = myshop.fanctiondatabase("update lanvoza_zhuanti set name='" + SqlText(((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim()) + "',visible=" + visible + ",rowtype=" + rowtype + " where id='" + e.Item.Cells[0].Text + "'");
                if (mymsg != "ok")
                {
                    this.Label3.Visible = true;
                    this.Label3.Text = "在更新到数据库时出现了以下错误：" + mymsg;
                }
                else
                {
                    this.Label3.Visible = false;
                    this.DataGrid1.EditItemIndex = -1;
                    databind2();
                }
            }
        }
        /// <summary>
        /// Removes an announcement by running three statements as one transaction: its scope links,
        /// its row, and the file records under its image folder. For id 42 the last statement
        /// matches fileurl like 'upimages/goodsinfoimages/42/%'.
        /// </summary>
        public void datagrid_del(Object sender, DataGridCommandEventArgs e)
        {
            string mymsg;
            string[] strSql ={"delete lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text
                             ,"delete lanvoza_zhuanti where id=" + e.Item.Cells[0].Text
                             ,"delete lanvoza_file where fileurl like 'upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/%'"
                        };
            mymsg = myshop.fanctionTransaction(strSql, 3);
            if (mymsg != "ok")
            {
                this.Label3.Visible = true;
                this.Label3.Text = "在删除专题时出现了以下错误：" + mymsg;
                return;
            }
            else
            {
                // The folder is deleted only after the transaction reports "ok". A failed delete
                // therefore leaves both the rows and the files in place. The recursive flag also
                // removes subfolders.
                if (System.IO.Directory.Exists(Server.MapPath("../upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/")))
                {
                    System.IO.Directory.Delete(Server.MapPath("../upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/"), true);
                }
                this.Label3.Visible = false;
                this.databind2();
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent has to run before base.OnInit so the Load and control handlers are
        /// attached before those events fire.
        /// </summary>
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
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Switches the form between link entry (5) and the HTML editor (6). Other values leave the
        /// panels as they are.
        /// </summary>
        private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (Convert.ToInt32(this.RadioButtonList1.SelectedItem.Value))
            {
                case 5:
                    this.links.Enabled = true;
                    Panel4.Visible = true;
                    CreatHtmlnow1.Visible = false;
                    break;
                case 6:
                    this.links.Enabled = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = true;

                    // A new type 6 announcement has no id yet, so uploads go to TEMP.
                    // Button1_Click moves that folder once the insert returns the id.
                    Session["upimagesurl"] = "upimages/goodsinfoimages/TEMP/";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds a new announcement after checking that its name is unused and that at least one
        /// scope is selected. A numeric result from the insert is the new id, and any other result
        /// is shown as the error text.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            string strSql = "";
            int myint = myshop.fantionCompareEepeat("select id from lanvoza_zhuanti where name='" + SqlText(goodsnameinfo.Text.Trim().ToLower()) + "'");
            if (myint == 1)
            {
                this.Err.Visible = true;
                Err.Text = "对不起，此项专题己有一同名的存在";
                return;
            }
            // SelectedValue is the value of the first ticked item and is empty when none is
            // ticked. The home scope's value "0" is not empty, so it counts as a selection.
            if (this.fanwei.SelectedValue == "")
            {
                this.Err.Visible = true;
                Err.Text = "请至少选择一个此热点/专题商品的应用范围";
                return;
            }
            Label2.Visible = false;
            this.Err.Visible = true;
            // mynum is never assigned anything else, so goodstypeid is always stored as an empty
            // string.
            string mynum = "";
            string msg;
            string restr;
            int type = Convert.ToInt32(this.RadioButtonList1.SelectedItem.Value);
            switch (type)
            {
                case 5:
                    // For a link, the URL is stored in the fanwei column. The trailing select
                    // @@identity makes fantionGetvalue return the new id.
                    strSql = "INSERT INTO lanvoza_zhuanti (name,fanwei,goodstypeid,type,datetime,rowtype)"
                                  + "VALUES ('" + SqlText(goodsnameinfo.Text) + "','" + SqlText(links.Text.Trim()) + "','" + mynum + "',5,getdate(),1) select @@identity";

                    break;
                case 6:

                    msg = check.hishopcheck.hishopconver_CreatHtml2db(this.CreatHtmlnow1.settext);
                    // The batch fills fanwei from the new id, so id 42 gets
                    // viewhelp.aspx?id=42&type=1, and then returns that id. A type 6 row's link
                    // therefore always points at its own view page.
                    strSql = "INSERT INTO lanvoza_zhuanti (name,zhuantitext,goodstypeid,type,datetime,rowtype)"
                                  + "VALUES ('" + SqlText(goodsnameinfo.Text) + "','" + msg + "','" + mynum + "',6,getdate(),1)  update lanvoza_zhuanti set fanwei='viewhelp.aspx?id='+CONVERT(varchar(20),@@identity)+'&type=1' where id=@@identity select @@identity";
                    break;
                default:
                    break;
            }

            if (strSql != "")
            {
                if (this.RadioButtonList1.SelectedItem.Value == "6")
                {
                    restr = myshop.fantionGetvalue(strSql);
                    if (check.hishopcheck.hishopcheck_isnum(restr))
                    {
                        // Adds one lanvoza_zhuantixx row per ticked scope; these rows are what the
                        // grid lists in its scope column.
                        foreach (ListItem li in fanwei.Items)
                        {
                            if (li.Selected)
                            {
                                myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + restr + "," + li.Value + ")");
                            }
                        }
                        if (System.IO.Directory.Exists(Server.MapPath("../upimages/goodsinfoimages/TEMP/")))
                        {
                            // Renames TEMP to the id folder, for example
                            // upimages/goodsinfoimages/42/. The next three steps rewrite the
                            // stored paths so they match.
                            System.IO.Directory.Move(Server.MapPath("../upimages/goodsinfoimages/TEMP/"), Server.MapPath("../upimages/goodsinfoimages/" + restr + "/"));
                        }
                        string mytextstr = myshop.fantionGetvalue("select zhuantitext from lanvoza_zhuanti where id=" + restr);
                        // Rewrites the TEMP path to the id path inside the saved editor text
                        // before writing it back.
                        mytextstr = mytextstr.Replace("upimages//goodsinfoimages/TEMP/", "upimages//goodsinfoimages/" + restr + "/");
                        // Moves the file records' URLs from TEMP to the id folder so datagrid_del
                        // can later find them by that prefix.
                        myshop.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/goodsinfoimages/TEMP/','upimages/goodsinfoimages/" + restr + "/') where fileurl like 'upimages/goodsinfoimages/TEMP/%'");

                        restr = myshop.fanctiondatabase("update lanvoza_zhuanti set zhuantitext='" + SqlText(mytextstr) + "' where id=" + restr);
                        if (restr != "ok")
                        {
                            this.Label2.Visible = true;
                            Label2.Text = restr;
                        }
                        else
                        {
                            goodsnameinfo.Text = "";
                            links.Text = "";
                            Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加公告成功!", "addgonggao.aspx"));
                            // Response.End stops the request right after the redirect script is
                            // written, so nothing after this line runs.
                            Response.End();
                        }
                    }
                    else
                    {
                        this.Label2.Visible = true;
                        Label2.Text = restr;
                    }
                }
                else
                {
                    restr = myshop.fantionGetvalue(strSql);
                    this.Label2.Visible = false;

                    if (check.hishopcheck.hishopcheck_isnum(restr))
                    {
                        foreach (ListItem li in fanwei.Items)
                        {
                            if (li.Selected)
                            {
                                myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + restr + "," + li.Value + ")");
                            }
                        }
                        goodsnameinfo.Text = "";
                        links.Text = "";
                        Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加公告成功!", "addgonggao.aspx"));
                        Response.End();
                    }
                    else
                    {
                        this.Label2.Visible = true;
                        Label2.Text = restr;
                    }
                }
            }
        }
        /// <summary>
        /// The new page index only takes effect once databind2 rebinds the grid.
        /// </summary>
        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            databind2();
        }

        private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "visible") //设置显示与否
            {
                LinkButton visible_lb = (LinkButton)e.CommandSource;
                // The action follows the button's current text: "隐藏" (set by datagrid_bind for
                // visible rows) hides the row, and anything else shows it.
                if (visible_lb.Text == "隐藏")
                {
                    myshop.fanctiondatabase("update lanvoza_zhuanti set visible=0 where id=" + e.Item.Cells[0].Text);
                }
                else
                {
                    myshop.fanctiondatabase("update lanvoza_zhuanti set visible=1 where id=" + e.Item.Cells[0].Text);
                }
                databind2();
            }

            // Loads one row into the add form for editing, then swaps the add button for the save
            // button.
            if (e.CommandName == "xiugai")
            {
                //name,fanwei,goodstypeid,zhuantitext,type,rowtype
                string[] mymsgstr = myshop.fantionGetvalues("select name,fanwei,goodstypeid,zhuantitext,type,rowtype from lanvoza_zhuanti where id=" + e.Item.Cells[0].Text, 6);
                SqlDataReader objReader = myshop.fanctiondatareader("select fanwei from lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text);
                // Clears the old ticks first, then ticks each stored scope that is still in the
                // list. Scopes whose type is now hidden are skipped.
                this.fanwei.ClearSelection();
                while (objReader.Read())
                {
                    if (this.fanwei.Items.FindByValue(objReader[0].ToString()) != null)
                    {
                        this.fanwei.Items.FindByValue(objReader[0].ToString()).Selected = true;
                    }
                }
                objReader.Close();
                this.RadioButtonList1.SelectedIndex = -1;
                if (this.RadioButtonList1.Items.FindByValue(mymsgstr[4]) != null)
                {
                    this.RadioButtonList1.Items.FindByValue(mymsgstr[4]).Selected = true;
                }

                // Selecting an item in code raises no event, so the handler is called directly to
                // show the matching panel. If the stored type matches no item, SelectedItem is
                // null here.
                RadioButtonList1_SelectedIndexChanged(this.RadioButtonList1, EventArgs.Empty);

                // This must come after the handler call, which sets TEMP for type 6. Edits upload
                // straight into the existing id folder.
                Session["upimagesurl"] = "upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/";
                goodsnameinfo.Text = mymsgstr[0];
                this.xiugaiid.Text = e.Item.Cells[0].Text;
                links.Text = mymsgstr[1];
                this.CreatHtmlnow1.settext = hishopcheck.hishopconver_db2CreatHtml(mymsgstr[3]);

                this.xiugai.Visible = true;
                Button1.Visible = false;
            }
        }

        /// <summary>
        /// Saves the form for the row held in xiugaiid. For type 6 it rebuilds fanwei as that row's
        /// view page link.
        /// </summary>
        private void xiugai_Click(object sender, System.EventArgs e)
        {
            string strsql = "";
            switch (this.RadioButtonList1.SelectedValue)
            {
                case "5":
                    strsql = "update lanvoza_zhuanti set name='" + SqlText(goodsnameinfo.Text) + "',fanwei='" + SqlText(links.Text.Trim()) + "',type=5,rowtype='1' where id=" + this.xiugaiid.Text + "";
                    break;
                case "6":
                    string msg = hishopcheck.hishopconver_CreatHtml2db(this.CreatHtmlnow1.settext);
                    strsql = "update lanvoza_zhuanti set name='" + SqlText(goodsnameinfo.Text) + "',fanwei='viewhelp.aspx?id=" + xiugaiid.Text + "&type=1',zhuantitext='" + msg + "',type=6,rowtype='1' where id=" + this.xiugaiid.Text + "";
                    break;
            }


            if (strsql != "") myshop.fanctiondatabase(strsql);



            // Scope links are replaced outright: all existing rows are deleted and each ticked
            // scope is inserted again. This step runs even when no type was selected.
            myshop.fanctiondatabase("delete lanvoza_zhuantixx where zhuantiid=" + this.xiugaiid.Text);
            foreach (ListItem li in fanwei.Items)
            {
                if (li.Selected)
                {
                    myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + this.xiugaiid.Text + "," + li.Value + ")");
                }
            }
            Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "addgonggao.aspx"));
            // Ends the request after the success script, the same way Button1_Click does.
            Response.End();


        }
    }
}
