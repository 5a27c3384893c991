/*
 * Runs an admin page for help categories (table lanvoza_help) and the help items inside them
 * (lanvoza_helpxx). DataGrid1 lists categories and decides which category's items DataGrid2 shows.
 * The nowclassid label holds the selected category id across postbacks, and each DataGrid2 command
 * handler reads it. A new item is saved with its images under a shared TEMP upload folder. Its
 * stored text, the lanvoza_file rows and the folder are then moved to a path built from the
 * category id and the new item id. Deletes run their SQL through one fanctionTransaction call and
 * remove folders on disk only after it returns "ok".
 */
namespace lanvoza.NET.hishopadministrator
{
    using lanvoza.NET.check;
    using lanvoza.NET.shop;
    using System;
    using System.Data;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class addhelp : Page
    {
        protected Button addhelpclass;
        protected Label addhelpclasserr;
        protected Button addhelpxx;
        protected Label addhelpxxerr;
        protected TextBox biaoti;
        /// <summary>
        /// Its settext value supplies the HTML body of a new help item.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        protected DataGrid DataGrid1;
        protected DataGrid DataGrid2;
        protected Label datagrid1err;
        protected Label datagrid2err;
        protected TextBox helpclassname;
        /// <summary>
        /// Holds the id of the category whose items DataGrid2 shows; it is set on first load and on
        /// row selection and read by every DataGrid2 command.
        /// </summary>
        protected Label nowclassid;
        protected RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// Bound to the same category data as DataGrid1, so each item value is a category id.
        /// </summary>
        protected DropDownList selecthelpclass;

        private void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request; postbacks rely on the grids' view state
            // until a handler rebinds them.
            if (!this.Page.IsPostBack)
            {
                // Points uploads at the shared TEMP folder, which addhelpxx_Click later renames to
                // the new item's own folder.
                base.Session["upimagesurl"] = "upimages/HelpImages/TEMP/";
                this.bindclass();
                // bindclass leaves DataGrid1 unbound when there are no categories, so the first
                // row is read only if one exists.
                if (this.DataGrid1.Items.Count > 0)
                {
                    // Cell 0 holds the category id and cell 1 its name; the first row is the
                    // newest category because of the id desc ordering.
                    this.nowclassid.Text = this.DataGrid1.Items[0].Cells[0].Text;
                    this.bindhelp(this.nowclassid.Text, this.DataGrid1.Items[0].Cells[1].Text);
                }
            }
        }

        private void addhelpclass_Click(object sender, EventArgs e)
        {
            string str = this.helpclassname.Text.Trim();
            // Checks run in order: empty name, then hishopcheck_isright, then the duplicate
            // lookup, then the insert, each failure with its own message.
            if (str != "")
            {
                if (hishopcheck.hishopcheck_isright(str))
                {
                    shopfanction _shopfanction = new shopfanction();
                    // A count of 0 means no category already has this name.
                    int num = _shopfanction.fantionCompareEepeat("select id from lanvoza_help where helpclass='" + str.Replace("'", "''") + "'");
                    if (num == 0)
                    {
                        // fanctiondatabase returns "ok" on success and otherwise an error text,
                        // which is shown to the user.
                        string str2 = _shopfanction.fanctiondatabase("insert into lanvoza_help (helpclass,datetime) values ('" + str.Replace("'", "''") + "',getdate())");
                        if (str2 == "ok")
                        {
                            this.addhelpclasserr.Visible = false;
                            // Clears any row edit state before the rebind so the new category
                            // appears in a plain grid.
                            this.DataGrid1.EditItemIndex = -1;
                            this.bindclass();
                        }
                        else
                        {
                            this.addhelpclasserr.Visible = true;
                            this.addhelpclasserr.Text = "在添加分类到数据库时出现以下错误:<br>" + str2;
                        }
                    }
                    else
                    {
                        this.addhelpclasserr.Visible = true;
                        this.addhelpclasserr.Text = "您输入的分类名在数据库中有同名的存在，请改名再添加";
                    }
                }
                else
                {
                    this.addhelpclasserr.Visible = true;
                    this.addhelpclasserr.Text = "分类名长度不应超过50个字符并且分类名中不得含有 /\\*<>|? 等特殊字符";
                }
            }
            else
            {
                this.addhelpclasserr.Visible = true;
                this.addhelpclasserr.Text = "分类名不能为空";
            }
        }

        private void addhelpxx_Click(object sender, EventArgs e)
        {
            string str = this.biaoti.Text.Trim();
            string text = this.CreatHtmlnow1.settext;
            // When the body, the title or the category list is missing, the branches below test
            // the category count first, so with no categories that message wins even if the title
            // is empty too.
            if ((text.Trim() != "") && ((str != "") && (this.selecthelpclass.Items.Count > 0)))
            {
                string str2 = sqlnumber(this.selecthelpclass.SelectedItem.Value);
                text = hishopcheck.hishopconver_CreatHtml2db(text);
                shopfanction _shopfanction = new shopfanction();
                // The batch ends with select @@identity, so str3 is the new row id on success; on
                // failure it holds error text, which hishopcheck_isnum rejects.
                string str3 = _shopfanction.fantionGetvalue(string.Concat(new object[] { "insert into lanvoza_helpxx (helpclassid,helpbiaoti,helptext,datetime) values ('", str2, "','", str.Replace("'", "''"), "','", text, "',getdate())  select @@identity" }));
                if (hishopcheck.hishopcheck_isnum(str3))
                {
                    string str4 = _shopfanction.fantionGetvalue("select helptext from lanvoza_helpxx where id=" + str3);
                    // Rewrites image paths in the saved body; for category 3 and new item 17,
                    // "upimages//HelpImages/TEMP/" becomes "upimages//HelpImages/3/17/".
                    str4 = str4.Replace("upimages//HelpImages/TEMP/", "upimages//HelpImages/" + str2 + "/" + str3 + "/");
                    _shopfanction.fanctiondatabase("update lanvoza_helpxx set helptext='" + str4.Replace("'", "''") + "' where id=" + str3);
                    // Re-points every lanvoza_file row still under the TEMP prefix, not only rows
                    // added for this item.
                    _shopfanction.fanctiondatabase(string.Concat(new object[] { "update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/HelpImages/TEMP/','upimages/HelpImages/", str2, "/", str3, "/') where fileurl like 'upimages/HelpImages/TEMP/%'" }));
                    // Creates the category folder first because Directory.Move needs the
                    // destination's parent to exist.
                    if (Directory.Exists(base.Server.MapPath("../upimages/HelpImages/TEMP/")))
                    {
                        if (!Directory.Exists(base.Server.MapPath("../upimages/HelpImages/" + str2 + "/")))
                        {
                            Directory.CreateDirectory(base.Server.MapPath("../upimages/HelpImages/" + str2 + "/"));
                        }
                        // Renames the TEMP folder itself to the item folder, so TEMP no longer
                        // exists afterward; Directory.Move throws IOException if the destination
                        // already exists.
                        Directory.Move(base.Server.MapPath("../upimages/HelpImages/TEMP/"), base.Server.MapPath(string.Concat(new object[] { "../upimages/HelpImages/", str2, "/", str3, "/" })));
                    }
                    // Writes a script that shows a success message and goes back to addhelp.aspx;
                    // Response.End stops the rest of the page from running.
                    base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新项目成功!", "addhelp.aspx"));
                    base.Response.End();
                }
                else
                {
                    this.addhelpxxerr.Visible = true;
                    this.addhelpxxerr.Text = "在添加项目到数据库时出现以下错误:<br>" + str3;
                }
            }
            else if (this.selecthelpclass.Items.Count <= 0)
            {
                this.addhelpxxerr.Visible = true;
                this.addhelpxxerr.Text = "请至少添加一个分类";
            }
            else
            {
                this.addhelpxxerr.Visible = true;
                this.addhelpxxerr.Text = "请输入项目内容";
            }
        }

        /// <summary>
        /// Parses and reprints a numeric id, so only an optional minus sign and digits reach the
        /// SQL text. For example, " 007" becomes "7". Empty or non-numeric input throws
        /// FormatException, and values outside the long range throw OverflowException.
        /// </summary>
        private static string sqlnumber(string value)
        {
            return long.Parse(value).ToString();
        }

        private void bindclass()
        {
            shopfanction _shopfanction = new shopfanction();
            // Ordered newest first; one DataSet feeds both the grid and the dropdown, so their
            // rows line up.
            DataSet set = _shopfanction.fanctiondataset("select * from lanvoza_help order by id desc");
            // With zero rows neither control is rebound, so both keep whatever they last
            // displayed.
            if (set.Tables[0].Rows.Count != 0)
            {
                this.DataGrid1.DataSource = set;
                this.DataGrid1.DataBind();
                this.selecthelpclass.DataTextField = "helpclass";
                this.selecthelpclass.DataValueField = "id";
                this.selecthelpclass.DataSource = set;
                this.selecthelpclass.DataBind();
            }
        }

        private void bindhelp(string bindnowclassid, string bindnowclassname)
        {
            shopfanction _shopfanction = new shopfanction();
            // Lists only the items of the given category, newest first.
            DataSet tt = _shopfanction.fanctiondataset("select id,helpclassid,helpbiaoti,datetime,visible from lanvoza_helpxx where helpclassid=" + sqlnumber(bindnowclassid) + " order by id desc");
            if (tt.Tables[0].Rows.Count != 0)
            {
                this.datagrid2err.Visible = false;
                this.DataGrid2.Visible = true;
                this.DataGrid2.DataSource = tt;
                this.DataGrid2.DataBind();
            }
            else
            {
                this.DataGrid2.Visible = false;
                this.datagrid2err.Visible = true;
                // With no items the grid is hidden and a message naming the category is shown
                // instead.
                this.datagrid2err.Text = "当前" + bindnowclassname + "分类没有项目存在";
            }
        }

        private void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            this.datagrid1err.Visible = false;
            this.DataGrid1.EditItemIndex = -1;
            this.bindclass();
        }

        private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            this.datagrid1err.Visible = true;
            // A row in edit mode refuses deletion until the edit is cancelled.
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                this.datagrid1err.Text = "在编辑状态不充许删除,请先退出编辑状态";
            }
            else
            {
                string str;
                shopfanction _shopfanction = new shopfanction();
                string classid = sqlnumber(e.Item.Cells[0].Text);
                // Three statements in one transaction: the category row, all its items, and its
                // file rows, matched by the category's path prefix. The count argument matches the
                // array length.
                str = _shopfanction.fanctionTransaction(new string[] { "delete lanvoza_help where id=" + classid, "delete lanvoza_helpxx where helpclassid=" + classid, "delete lanvoza_file where fileurl like 'upimages/HelpImages/" + classid + "/%'" }, 3);
                if (str == "ok")
                {
                    // The folder is deleted recursively, and only after the database rows are
                    // gone.
                    if (Directory.Exists(base.Server.MapPath("../upimages/HelpImages/" + classid + "/")))
                    {
                        Directory.Delete(base.Server.MapPath("../upimages/HelpImages/" + classid + "/"), true);
                    }
                    this.datagrid1err.Text = "删除" + e.Item.Cells[1].Text + "分类成功!";
                }
                else
                {
                    this.datagrid1err.Text = "在删除" + e.Item.Cells[1].Text + "分类时出现以下错误:<br>" + str;
                }
                // Rebinds whether or not the delete succeeded.
                this.bindclass();
            }
        }

        private void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Setting the index and then rebinding makes that row render with its edit template.
            this.DataGrid1.EditItemIndex = e.Item.ItemIndex;
            this.bindclass();
        }

        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            DataRowView dataItem = (DataRowView) e.Item.DataItem;
            // Display rows get the delete confirmation and the visibility text; the edit row gets
            // its editors set up below.
            if (((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item)) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                // Cell 4 holds the delete link; returning false from confirm cancels the postback.
                LinkButton button = (LinkButton) e.Item.Cells[4].Controls[0];
                button.Attributes.Add("onclick", "return confirm('确实要删除" + e.Item.Cells[1].Text + "分类吗?建议用隐藏以达到同样效果\\n如果删除此分类，则其下的所有项目将同时删除!')");
                // The bit column is compared as text: "True" shows 否, and any other value,
                // including DBNull (an empty string), shows 是.
                if (dataItem.Row["visible"].ToString() == "True")
                {
                    e.Item.Cells[2].Text = "否";
                }
                else
                {
                    e.Item.Cells[2].Text = "是";
                }
            }
            else if (e.Item.ItemType == ListItemType.EditItem)
            {
                TextBox box3 = (TextBox) e.Item.Cells[1].Controls[0];
                box3.Width = 100;
                // 50 matches the name-length limit given in the add-category error message.
                box3.MaxLength = 50;
                DropDownList list = (DropDownList) e.Item.Cells[2].Controls[1];
                // The dropdown index is 1 for "True" and 0 otherwise, the same mapping used for
                // the display text.
                if (dataItem.Row["visible"].ToString() == "True")
                {
                    list.SelectedIndex = 1;
                }
                else
                {
                    list.SelectedIndex = 0;
                }
                LinkButton button2 = (LinkButton) e.Item.Cells[3].Controls[0];
                // Cell 3 holds the Update/Cancel links; turning off validation keeps the page's
                // validators from blocking this postback.
                button2.CausesValidation = false;
            }
        }

        private void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataGrid2.EditItemIndex = -1;
            // Binds the selected category's items, then stores its id in nowclassid and binds
            // again with that id, then rebinds the category grid and dropdown.
            this.bindhelp(this.DataGrid1.SelectedItem.Cells[0].Text.Trim(), this.DataGrid1.SelectedItem.Cells[1].Text.Trim());
            this.nowclassid.Text = this.DataGrid1.SelectedItem.Cells[0].Text.Trim();
            this.bindhelp(this.nowclassid.Text, this.DataGrid1.SelectedItem.Cells[1].Text.Trim());
            this.bindclass();
        }

        private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            this.datagrid1err.Visible = true;
            string str = ((TextBox) e.Item.Cells[1].Controls[0]).Text.Trim();
            // Applies the same name rules as addhelpclass_Click.
            if ((str != "") && hishopcheck.hishopcheck_isright(str.Trim()))
            {
                shopfanction _shopfanction = new shopfanction();
                string classid = sqlnumber(e.Item.Cells[0].Text);
                // Excludes the row's own id, so saving an unchanged name does not count as a
                // duplicate.
                int num = _shopfanction.fantionCompareEepeat("select id from lanvoza_help where helpclass='" + str.Replace("'", "''") + "' and id<>" + classid);
                if (num == 0)
                {
                    // The dropdown value goes into the visible column, parsed as a number first.
                    string selectedValue = sqlnumber(((DropDownList) e.Item.Cells[2].Controls[1]).SelectedItem.Value);
                    string str3 = _shopfanction.fanctiondatabase(string.Concat(new object[] { "update lanvoza_help set helpclass='", str.Replace("'", "''"), "',visible=", selectedValue, " where id=", classid }));
                    if (str3 == "ok")
                    {
                        this.datagrid1err.Text = "修改分类成功!";
                    }
                    else
                    {
                        this.datagrid1err.Text = "在修改数据到数据库时出现以下错误:<br>" + str3;
                    }
                    // Leaves edit mode only after a save attempt; a duplicate name keeps the row
                    // in edit mode.
                    this.DataGrid1.EditItemIndex = -1;
                    this.bindclass();
                }
                else
                {
                    this.datagrid1err.Text = "在数据库中己有重名的存在，请重新重新输入分类名";
                }
            }
            else
            {
                this.datagrid1err.Text = "修改后的分类名不能为空，并且不能包含 /\\*<>|? 这几个字符";
            }
        }

        private void DataGrid2_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            this.DataGrid2.EditItemIndex = -1;
            // Reloads the items of the category held in nowclassid.
            this.bindhelp(this.nowclassid.Text, e.Item.Cells[1].Text);
        }

        private void DataGrid2_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            this.datagrid2err.Visible = true;
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                this.datagrid2err.Text = "在编辑状态不充许删除,请先退出编辑状态";
            }
            else
            {
                string str;
                shopfanction _shopfanction = new shopfanction();
                // The folder path uses nowclassid as the category, which matches the layout
                // addhelpxx_Click builds for items still in that category.
                string classid = sqlnumber(this.nowclassid.Text);
                string helpid = sqlnumber(e.Item.Cells[0].Text);
                // Two statements in one transaction: the item row and the file rows under that
                // item's folder prefix.
                str = _shopfanction.fanctionTransaction(new string[] { "delete lanvoza_helpxx where id=" + helpid, "delete lanvoza_file where fileurl like 'upimages/HelpImages/" + classid + "/" + helpid + "/%'" }, 2);
                if (str == "ok")
                {
                    if (Directory.Exists(base.Server.MapPath("../upimages/HelpImages/" + classid + "/" + helpid + "/")))
                    {
                        Directory.Delete(base.Server.MapPath("../upimages/HelpImages/" + classid + "/" + helpid + "/"), true);
                    }
                    this.datagrid2err.Text = "删除" + e.Item.Cells[1].Text + "项目成功!";
                }
                else
                {
                    this.datagrid2err.Text = "在删除" + e.Item.Cells[1].Text + "项目时出现以下错误:<br>" + str;
                }
                this.bindhelp(this.nowclassid.Text, e.Item.Cells[1].Text);
            }
        }

        private void DataGrid2_EditCommand(object source, DataGridCommandEventArgs e)
        {
            this.DataGrid2.EditItemIndex = e.Item.ItemIndex;
            this.bindhelp(this.nowclassid.Text, e.Item.Cells[1].Text);
        }

        private void DataGrid2_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            DataRowView dataItem = (DataRowView) e.Item.DataItem;
            if (((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item)) || (e.Item.ItemType == ListItemType.SelectedItem))
            {
                // Cell 6 holds the delete link, and cell 2 holds the item title used in the
                // prompt.
                LinkButton button = (LinkButton) e.Item.Cells[6].Controls[0];
                button.Attributes.Add("onclick", "return confirm('确实要删除" + e.Item.Cells[2].Text + "项目吗?建议用隐藏以达到同样效果')");
                if (dataItem.Row["visible"].ToString() == "True")
                {
                    e.Item.Cells[3].Text = "否";
                }
                else
                {
                    e.Item.Cells[3].Text = "是";
                }
                shopfanction _shopfanction = new shopfanction();
                // The label in cell 1 arrives holding the category id, and one query per row
                // replaces it with the category name.
                Label label3 = (Label) e.Item.Cells[1].Controls[1];
                label3.Text = _shopfanction.fantionGetvalue("select helpclass from lanvoza_help where id=" + label3.Text.Trim());
            }
            else if (e.Item.ItemType == ListItemType.EditItem)
            {
                TextBox box2 = (TextBox) e.Item.Cells[2].Controls[0];
                box2.Width = 100;
                DropDownList list = (DropDownList) e.Item.Cells[3].Controls[1];
                if (dataItem.Row["visible"].ToString() == "True")
                {
                    list.SelectedIndex = 1;
                }
                else
                {
                    list.SelectedIndex = 0;
                }
                shopfanction _shopfanction2 = new shopfanction();
                DropDownList list2 = (DropDownList) e.Item.Cells[1].Controls[1];
                list2.DataTextField = "helpclass";
                list2.DataValueField = "id";
                // The edit row's category dropdown lists every category, so an item can be moved
                // to another category.
                list2.DataSource = _shopfanction2.fanctiondataset("select * from lanvoza_help order by id desc");
                list2.DataBind();
                // FindByValue returns null when the item's category id is not in the list, and
                // setting Selected then throws NullReferenceException.
                list2.Items.FindByValue(dataItem.Row["helpclassid"].ToString()).Selected = true;
                LinkButton button2 = (LinkButton) e.Item.Cells[4].Controls[0];
                button2.CausesValidation = false;
            }
        }

        private void DataGrid2_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            this.datagrid2err.Visible = true;
            string str = ((TextBox) e.Item.Cells[2].Controls[0]).Text.Trim();
            if (str != "")
            {
                shopfanction _shopfanction = new shopfanction();
                string helpid = sqlnumber(e.Item.Cells[0].Text);
                // A title is a duplicate only within the current category, and the item's own row
                // is excluded.
                int num = _shopfanction.fantionCompareEepeat("select id from lanvoza_helpxx where helpbiaoti='" + str.Replace("'", "''") + "' and id<>" + helpid + " and helpclassid=" + sqlnumber(this.nowclassid.Text));
                if (num == 0)
                {
                    string selectedValue = sqlnumber(((DropDownList) e.Item.Cells[3].Controls[1]).SelectedItem.Value);
                    // The newly chosen category id; when it differs from nowclassid, the item
                    // leaves the list after the rebind below.
                    string str4 = sqlnumber(((DropDownList) e.Item.Cells[1].Controls[1]).SelectedItem.Value);
                    string str5 = _shopfanction.fanctiondatabase(string.Concat(new object[] { "update lanvoza_helpxx set helpbiaoti='", str.Replace("'", "''"), "',visible=", selectedValue, ",helpclassid=", str4, " where id=", helpid }));
                    if (str5 == "ok")
                    {
                        this.datagrid2err.Text = "修改项目成功!";
                    }
                    else
                    {
                        this.datagrid2err.Text = "在修改数据到数据库时出现以下错误:<br>" + str5;
                    }
                    this.DataGrid2.EditItemIndex = -1;
                    // Rebinds the current category; the second argument only feeds the empty-list
                    // message.
                    this.bindhelp(this.nowclassid.Text, str4);
                }
                else
                {
                    this.datagrid2err.Text = "在数据库中己有同分类并且同标题的数据的存在，请重新输入标题名";
                }
            }
            else
            {
                this.datagrid2err.Text = "修改后的标题名不能为空";
            }
        }

        /// <summary>
        /// Handlers are attached before base.OnInit so the Load handler is in place before the Load
        /// event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.DataGrid1.CancelCommand += new DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
            this.DataGrid1.EditCommand += new DataGridCommandEventHandler(this.DataGrid1_EditCommand);
            this.DataGrid1.UpdateCommand += new DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
            this.DataGrid1.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
            this.DataGrid1.ItemDataBound += new DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.DataGrid1.SelectedIndexChanged += new EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.addhelpclass.Click += new EventHandler(this.addhelpclass_Click);
            this.DataGrid2.CancelCommand += new DataGridCommandEventHandler(this.DataGrid2_CancelCommand);
            this.DataGrid2.EditCommand += new DataGridCommandEventHandler(this.DataGrid2_EditCommand);
            this.DataGrid2.UpdateCommand += new DataGridCommandEventHandler(this.DataGrid2_UpdateCommand);
            this.DataGrid2.DeleteCommand += new DataGridCommandEventHandler(this.DataGrid2_DeleteCommand);
            this.DataGrid2.ItemDataBound += new DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
            this.addhelpxx.Click += new EventHandler(this.addhelpxx_Click);
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
