/*
 * An ASP.NET admin page that lists rows of lanvoza_zhuanti in a DataGrid and lets the user add,
 * edit, hide or show, and delete them. Each row has a kind in its type column: 0 points at one
 * product picked through a search, 5 holds a typed link, and 6 holds HTML from the CreatHtmlnow1
 * editor. Each row also has scope rows in lanvoza_zhuantixx that hold ids from lanvoza_type, with
 * 0 for the fixed first entry. Button1_Click inserts rows, the grid's "xiugai" command loads a row
 * into the same form, and xiugai_Click writes it back using the id kept in the xiugaiid label.
 * Kind 6 rows own an upload folder named by their id, which starts as the shared TEMP folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Mail;
using System.Data.SqlClient;
using System.Net.Mail;
using System.IO;
using System.Xml.XPath;

namespace lanvoza.NET.hishopadministrator
{
    public class addgoodsinfo : System.Web.UI.Page
    {
        protected TextBox goodsnameinfo;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected ValidationSummary ValidationSummary1;
        protected Button Button1;
        protected RadioButtonList RadioButtonList1;
        protected Panel Panel2;
        protected TextBox goodsname;
        protected Button sousuo;
        protected Label Label1;
        protected Panel Panel4;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox links;
        protected Label Label2;
        protected CheckBoxList fanwei;
        protected Label Label3;
        protected CreatHtmlnow CreatHtmlnow1;
        protected Label Err;
        protected RadioButtonList rowtype;
        protected CheckBoxList CheckBoxList1;
        protected Label xiugaiid;
        protected Button xiugai;
        protected DataGrid DataGrid1;
        protected DropDownList searchgoodswhere;
        protected DropDownList searchgoodslist;

        string strsql = "select goodsname,id,goodsid from lanvoza_goods order by goodstime desc";
        /// <summary>
        /// Helper created for each page instance; every handler below sends its SQL through it and
        /// reads its string results, with "ok" meaning success for writes.
        /// </summary>
        lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The scope list is filled only on the first request, so the boxes checked on postback
            // are not reset by a rebind.
            if (!this.Page.IsPostBack)
            {
                string showboard;
                showboard = "goodstype";
                //绑定类别
                SqlDataReader query;
                // Only types with visible=1 are offered as scopes, with goodstype as the shown
                // text and id as the value.
                query = myshop.fanctiondatareader("select "+showboard+",id from lanvoza_type where visible=1");
                fanwei.DataTextField = showboard;
                fanwei.DataValueField = "id";
                fanwei.DataSource=query;
                fanwei.DataBind();
                ListItem item;
                // The extra entry at index 0 has value "0", the same value datagrid_bind treats as
                // this fixed entry when it lists a row's scopes.
                item = new ListItem("首页","0");
                fanwei.Items.Insert(0,item);
                // The reader is closed once DataBind has copied the rows into the list items.
                query.Close();

                databind2();
            }
        }
        /// <summary>
        /// Reloads the grid from the database. Every handler that changes data, the edit index or
        /// the page index calls this afterwards so the grid shows the new state. Rows with rowtype
        /// 1 are never listed here.
        /// </summary>
        private void databind2()
        {
            DataSet myds=myshop.fanctiondataset("select id,name,fanwei,goodstypeid,type,datetime,visible,rowtype from lanvoza_zhuanti where rowtype<>1 order by id desc");
            DataGrid1.DataSource = myds;
            DataGrid1.DataBind();
        }

        /// <summary>
        /// Formats each data, alternating or edit row after binding; header and footer rows are
        /// skipped. Cell 0 holds the row id, cell 4 the type, cell 3 a ListBox for scopes, cells 6
        /// and 7 the visible and rowtype controls, and cells 11 and 12 the delete and show/hide
        /// buttons.
        /// </summary>
        public void datagrid_bind(Object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
            {
                LinkButton delbutton = (LinkButton)(e.Item.Cells[11].Controls[0]);
                // If the user cancels the browser confirm, the handler returns false and the
                // delete postback is not sent.
                delbutton.Attributes.Add("onclick", "return confirm('确实要删除吗?建议设置为隐藏以达到相同效果')");
                HyperLink link1 = (HyperLink)(e.Item.FindControl("Link1"));
                //热点和专题实际上是链接页面对应的一个子类
                if(e.Item.Cells[4].Text!="5")
                {
                    // Stored URLs such as "viewgoods.aspx?goodsid=12" are relative to the site
                    // root, so they become "../viewgoods.aspx?goodsid=12" from this folder. A type
                    // 5 link is kept exactly as it was typed.
                    link1.NavigateUrl = "../" + link1.NavigateUrl;
                }
                ListBox fanweilist = (ListBox)(e.Item.Cells[3].Controls[1]);
                string fanweinum;
                SqlDataReader fanwquery;
                // One extra query is run for each grid row to collect its scope entries.
                fanwquery = myshop.fanctiondatareader("select * from lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text + "");
                while (fanwquery.Read())
                {
                    // Scope value 0 is the fixed first entry of the fanwei list and has no
                    // lanvoza_type row, so it gets its label directly.
                    if (fanwquery["fanwei"].ToString() == "0")
                    {
                        fanweilist.Items.Add("首页");
                        continue;
                    }
                    fanweinum = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + fanwquery ["fanwei"].ToString()+ "");
                    // A scope whose lookup returns "err" is left out of the list instead of
                    // showing the error text.
                    if (fanweinum != "err")
                    {
                        fanweilist.Items.Add(fanweinum);
                    }
                }
                fanwquery.Close();
                // Only 0 and 6 have their own label; 5 and every other value fall to the link
                // label.
                switch (System.Convert.ToInt32(e.Item.Cells[4].Text))
                {
                    case 0:
                        link1.Text = "一件商品";
                        break;
                    case 6:
                        link1.Text = "自创建页面";
                        break;
                    default:
                        link1.Text = "一个链接页面";
                        break;
                }
                DataRowView row = (DataRowView)e.Item.DataItem;

                // Edit rows have DropDownLists in cells 6 and 7, which datagrid_update reads, so
                // the Label casts are only done for display rows.
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    Label vis = (Label)(e.Item.Cells[6].Controls[1]);
                    Label typeadd = (Label)(e.Item.Cells[7].Controls[1]);
                    LinkButton visbutton = (LinkButton)(e.Item.Cells[12].Controls[0]);
                    if (row["visible"].ToString() == "True")
                    {
                        vis.Text = "否";
                        // The text set here is what DataGrid1_ItemCommand compares to decide
                        // whether to write visible=0 or visible=1.
                        visbutton.Text = "隐藏";
                    }
                    else
                    {
                        vis.Text = "是";
                        visbutton.Text = "显示";
                    }
                    // rowtype 1 never reaches this switch because databind2 filters it out, and
                    // unknown values leave the label as it was bound.
                    switch (int.Parse(row["rowtype"].ToString()))
                    {
                        case 0:
                            typeadd.Text = "专题商品";
                            break;
                        case 2:
                            typeadd.Text = "推荐商品";
                            break;
                        case 3:
                            typeadd.Text = "新品上架";
                            break;
                        case 4:
                            typeadd.Text = "畅销商品";
                            break;
                        case 5:
                            typeadd.Text = "打折商品";
                            break;
                        case 6:
                            typeadd.Text = "商品列表";
                            break;
                        case 7:
                            typeadd.Text = "商品TOP10";
                            break;
                        default:
                            break;
                    }
                    
                }
            }
        }

        public void datagrid_edit(Object sender, DataGridCommandEventArgs e)
        {
            // Setting the index and then rebinding makes the clicked row render with its edit
            // template.
            DataGrid1.EditItemIndex = e.Item.ItemIndex;
            databind2();
        }

        public void datagrid_cancel(Object sender, DataGridCommandEventArgs e)
        {
            Label3.Visible = false;
            // An index of -1 takes the grid out of edit mode once the rebind runs.
            DataGrid1.EditItemIndex =  -1;
            databind2();
        }

        public void datagrid_update(Object sender, DataGridCommandEventArgs e)
        {
            if (((TextBox)e.Item.Cells[1].Controls[0]).Text == "")
            {
                Label3.Visible = true;
                Label3.Text = "专题名不能为空！";
                return;
            }
            Label3.Visible = false;
            // The id<> condition keeps the row from matching its own name, so saving without
            // renaming passes. A count of 1 is treated as a clash with another row.
            int num = myshop.fantionCompareEepeat("select id from lanvoza_zhuanti where name='" + ((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim().Replace("'", "''") + "' and id<>" + e.Item.Cells[0].Text + "");
            if (num == 1)
            {
                Label3.Visible = true;
                Label3.Text = "您更改后的专题名于其它专题的专题名重复，请重新输入一个。";
                return;
            }
            // Both values come from DropDownLists in the edit template and are parsed as integers
            // before they go into the update.
            int vis = int.Parse(((DropDownList)e.Item.Cells[6].Controls[1]).SelectedItem.Value);
            int typeid = int.Parse(((DropDownList)e.Item.Cells[7].Controls[1]).SelectedItem.Value);
            Label3.Visible = false;
            string myflag;
            myflag = myshop.fanctiondatabase("update lanvoza_zhuanti set name='" + ((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim().Replace("'", "''") + "',visible=" + vis + ",rowtype=" + typeid + " where id='" + e.Item.Cells[0].Text + "'" );
            // On any result other than "ok", the error is shown and EditItemIndex is left alone,
            // so the row stays editable.
            if (myflag != "ok")
            {
                Label3.Visible = true;
                Label3.Text = "在更新到数据库时出现了以下错误：" + myflag;
                return;
            }
            Label3.Visible = false;
            DataGrid1.EditItemIndex = -1;
            databind2();
        }
        public void datagrid_del(Object sender, DataGridCommandEventArgs e)
        {
            string myflag;
            string[] sqlcom;
            sqlcom = new string[3];
            // The three deletes run through fanctionTransaction with a count of 3: scope rows
            // first, then the row itself, then the file records under the row's upload folder. For
            // id 15 these are the files under 'upimages/goodsinfoimages/15/'.
            sqlcom[0] = "delete lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text + "";
            sqlcom[1] = "delete lanvoza_zhuanti where id=" + e.Item.Cells[0].Text + "";
            sqlcom[2] = "delete lanvoza_file where fileurl like 'upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/%'";
            myflag = myshop.fanctionTransaction(sqlcom, 3);
            if (myflag != "ok")
            {
                Label3.Visible = true;
                Label3.Text = "在删除专题时出现了以下错误："+myflag;
                return;
            }
            
            // The folder is removed from disk only after the transaction returned "ok". The
            // recursive flag also deletes the files and subfolders inside it.
            if (System.IO.Directory.Exists(Server.MapPath("../upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/")))
            {
                System.IO.Directory.Delete(Server.MapPath("../upimages/goodsinfoimages/" + e.Item.Cells[0].Text + "/"), true);//删掉文件夹及其子文件
            }
            Label3.Visible = false;
            databind2();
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
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.sousuo.Click += new System.EventHandler(this.sousuo_Click);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Load += new System.EventHandler (this.Page_Load);

        }
        #endregion

        private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Switches the form between the three kinds: 0 shows the product search panel, 5
            // enables the link box and its panel, and 6 shows the HTML editor. Values not listed
            // here leave the panels as they were.
            switch (System.Convert.ToInt32(RadioButtonList1.SelectedItem.Value))
            {
                case 0:
                    Panel2.Visible = true;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = false;
                    break;
                case 5:
                    Panel2.Visible = false;
                    links.Enabled = true;
                    Panel4.Visible = true;
                    CreatHtmlnow1.Visible = false;
                    break;
                case 6:
                    Panel2.Visible = false;
                    links.Enabled = false;
                    Panel4.Visible = false;
                    CreatHtmlnow1.Visible = true;
                    // New kind 6 content has no id yet, so uploads made while writing it go to the
                    // shared TEMP folder.
                    Session["upimagesurl"] = "upimages/goodsinfoimages/TEMP/";
                    break;
            }

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            string sqlstr="";
            // The name is trimmed and lowercased for this check, but the insert below stores it
            // unchanged.
            int num = myshop.fantionCompareEepeat("select id from lanvoza_zhuanti where name='" + goodsnameinfo.Text.Trim().ToLower().Replace("'", "''") + "'");
            if (num == 1)
            {
                Err.Visible = true;
                Err.Text = "对不起，此项专题己有一同名的存在";
                return;
            }
            // SelectedValue is empty only when no box in the scope list is checked.
            if (fanwei.SelectedValue=="")
            {
                Err.Visible = true;
                Err.Text = "请至少选择一个此热点/专题商品的应用范围";
                return;
            }
            Label2.Visible = false;
            // Err is made visible here so that a message set in the switch, such as a missing
            // product, is shown when sqlstr stays empty.
            Err.Visible = true;
            string goodstype = "";

            string isok, fanweinum, hcontent;
            switch (System.Convert.ToInt32(RadioButtonList1.SelectedItem.Value))
            {
                case 0:
                    if (searchgoodslist.SelectedIndex < 0)
                    {
                        Err.Text = "请选择一个商品";
                    }
                    else
                    {
                        Label1.Visible = false;
                        // For a product row, fanwei holds the product page URL and goodstypeid
                        // holds the goods id. The trailing "select @@identity" makes
                        // fantionGetvalue return the new row id.
                        sqlstr = "INSERT INTO lanvoza_zhuanti (name,fanwei,goodstypeid,type,datetime,rowtype)VALUES ('" + goodsnameinfo.Text.Replace("'", "''") + "','viewgoods.aspx?goodsid=" + searchgoodslist.SelectedValue + "'," + searchgoodslist.SelectedValue + ",0,getdate()," + rowtype.SelectedItem.Value + ") select @@identity";
                    }
                    break;
                case 5:
                    // goodstype is still "", so goodstypeid is written as an empty string for link
                    // rows.
                    sqlstr = "INSERT INTO lanvoza_zhuanti (name,fanwei,goodstypeid,type,datetime,rowtype)VALUES ('" + goodsnameinfo.Text.Replace("'", "''") + "','" + links.Text.Trim().Replace("'", "''") + "','" + goodstype + "',5,getdate()," + rowtype.SelectedItem.Value + ") select @@identity";
                    break;
                case 6:
                    hcontent = lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                    // The update inside the same batch builds the page URL from the new id. For id
                    // 27 it stores "viewhelp.aspx?id=27&type=1". The final select then returns 27.
                    sqlstr = "INSERT INTO lanvoza_zhuanti (name,zhuantitext,goodstypeid,type,datetime,rowtype)VALUES ('" + goodsnameinfo.Text.Replace("'", "''") + "','" + hcontent + "','" + goodstype + "',6,getdate()," + rowtype.SelectedItem.Value + ")  update lanvoza_zhuanti set fanwei='viewhelp.aspx?id='+CONVERT(varchar(20),@@identity)+'&type=1' where id=@@identity select @@identity";
                    break;
            }
            // An empty sqlstr means kind 0 had no product chosen or the radio value was not
            // handled, so nothing is written.
            if (sqlstr == "")
            {
                return;
            }
            if (RadioButtonList1.SelectedItem.Value=="6")
            {
                isok = myshop.fantionGetvalue(sqlstr);//新建专题
                // A non-numeric result is taken as an error message and shown in Label2.
                if (lanvoza.NET.check.hishopcheck.hishopcheck_isnum(isok))
                {
                    foreach (ListItem item in fanwei.Items)
                    {
                        if (item.Selected)
                        {
                            // One scope row is inserted for each checked box, including value 0
                            // for the fixed first entry.
                            myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + isok + "," + item.Value + ")");//新建专题关于范围
                        }
                        
                    }   
                    //专题仅在添加时可以自由上载文件到TEMP通用目录，添加专题完成后，
                    //如果文件夹不存在则机械式创建ID框架

                    if (System.IO.Directory.Exists(Server.MapPath("../upimages/goodsinfoimages/TEMP/")))
                    {
                        // The TEMP folder is renamed to the new id, so later uploads and deletes
                        // for this row use "upimages/goodsinfoimages/{id}/".
                        System.IO.Directory.Move(Server.MapPath("../upimages/goodsinfoimages/TEMP/"), Server.MapPath("../upimages/goodsinfoimages/" + isok + "/"));
                    }
                
                    fanweinum = myshop.fantionGetvalue("select zhuantitext from lanvoza_zhuanti where id=" + isok + "");
                    // The saved HTML is read back and its TEMP paths are rewritten to the id
                    // folder. The search text has a double slash after upimages, so only paths
                    // written in that form are changed.
                    fanweinum = fanweinum.Replace("upimages//goodsinfoimages/TEMP/", "upimages//goodsinfoimages/" + isok + "/");

                    // File records that pointed into TEMP are moved to the id folder to match the
                    // renamed directory.
                    myshop.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/goodsinfoimages/TEMP/','upimages/goodsinfoimages/" + isok + "/') where fileurl like 'upimages/goodsinfoimages/TEMP/%'");
                    isok = myshop.fanctiondatabase("update lanvoza_zhuanti set zhuantitext='" + fanweinum.Replace("'", "''") + "' where id=" + isok + "");
                    if (isok != "ok")
                    {
                        Label2.Visible = true;
                        Label2.Text = isok;
                        return;
                    }
                    

                    goodsnameinfo.Text = "";
                    links.Text = "";
                    // The script message and redirect are written out, and Response.End stops the
                    // page so the form is not rendered again.
                    Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加自定义商品列表成功!", "addgoodsinfo.aspx"));
                    Response.End();
                }
                else
                {
                    Label2.Visible = true;
                    Label2.Text = isok;
                }
                return;
            }
            // Kinds 0 and 5 need no folder or content rewrite; they only need the new id for their
            // scope rows.
            isok = myshop.fantionGetvalue(sqlstr);//新建专题
            Label2.Visible = false;
            if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(isok))
            {
                Label2.Visible = true;
                Label2.Text = isok;
                return;
            }
            foreach (ListItem item in fanwei.Items)
            {
                if (item.Selected)
                {
                    myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + isok + "," + item.Value + ")");//新建专题关于范围
                }
            }   
            goodsnameinfo.Text = "";
            links.Text = "";
            Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加自定义商品列表成功!", "addgoodsinfo.aspx"));
            Response.End();
            
        }

        private void sousuo_Click(object sender, System.EventArgs e)
        {
            if (goodsname.Text == "")
            {
                Label1.Visible = true;
                Label1.Text = "要搜索的商品名关键字不能为空!";
                return;
            }
            searchgoodslist.DataTextField = "goodsname";
            searchgoodslist.DataValueField = "goodsid";
            // The selected value of searchgoodswhere is used as the column name, and the keyword
            // is wrapped in % so any name containing it matches. Values are goodsid, the same id
            // the kind 0 insert and update store.
            strsql = "select goodsname,goodsid from lanvoza_goods where " + searchgoodswhere.SelectedValue + " like '%" + goodsname.Text.Replace("'", "''") + "%'";
            searchgoodslist.DataSource=myshop.fanctiondataset(strsql);
            searchgoodslist.DataBind();
            
        }

        private void DataGrid1_PageIndexChanged (object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Only the page index changes here; databind2 then shows that page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            databind2();
        }

        private void DataGrid1_ItemCommand(object source,System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "visible")
            {
                LinkButton op = (LinkButton)e.CommandSource;
                // The button text set in datagrid_bind tells which way to toggle the row.
                if (op.Text == "隐藏")
                {
                    myshop.fanctiondatabase("update lanvoza_zhuanti set visible=0 where id="+e.Item.Cells[0].Text+"");
                }
                else
                {
                    myshop.fanctiondatabase("update lanvoza_zhuanti set visible=1 where id="+e.Item.Cells[0].Text+"");
                }
                databind2();
            }
            if (e.CommandName == "xiugai")//提取出相关属性置为修改状态
            {
                string[] myzhuanti;
                // The six values come back in the select's column order: [0] name, [1] fanwei, [2]
                // goodstypeid, [3] zhuantitext, [4] type, [5] rowtype.
                myzhuanti = myshop.fantionGetvalues("select name,fanwei,goodstypeid,zhuantitext,type,rowtype from lanvoza_zhuanti where id=" + e.Item.Cells[0].Text + "", 6);
                SqlDataReader gquerys;
                gquerys = myshop.fanctiondatareader("select fanwei from lanvoza_zhuantixx where zhuantiid=" + e.Item.Cells[0].Text + "");
                // Earlier checks are cleared first, so only this row's stored scopes end up
                // checked. Stored values not present in the list are skipped.
                this.fanwei.ClearSelection();
                while(gquerys.Read())
                {
                    if (fanwei.Items.FindByValue(gquerys[0].ToString()) != null)
                    {
                        fanwei.Items.FindByValue(gquerys[0].ToString()).Selected = true;
                    }
                }
                gquerys.Close();
                if (rowtype.Items.FindByValue(myzhuanti[5]) != null)
                {
                    rowtype.Items.FindByValue(myzhuanti[5]).Selected = true;
                }
                RadioButtonList1.SelectedIndex = -1;//对原有的选择未知或者选项为其他情况的弥补办法
                if (RadioButtonList1.Items.FindByValue(myzhuanti[4]) != null)
                {
                    RadioButtonList1.Items.FindByValue(myzhuanti[4]).Selected = true;
                }
                // The handler is called directly so the panels match the loaded kind. For kind 6
                // it sets the session folder to TEMP, which the next line then replaces with this
                // row's own folder, so the order matters.
                RadioButtonList1_SelectedIndexChanged(RadioButtonList1, EventArgs.Empty);
                
                Session["upimagesurl"]="upimages/goodsinfoimages/"+e.Item.Cells[0].Text+"/";
                goodsnameinfo.Text = myzhuanti[0];
                xiugaiid.Text = e.Item.Cells[0].Text;
                if (myzhuanti[4] == "0")
                {
                    searchgoodslist.Items.Clear();
                    // The search list gets a single item, the stored product, so
                    // searchgoodslist.SelectedValue in xiugai_Click can point at it.
                    searchgoodslist.Items.Add(new ListItem(myshop.fantionGetvalue("select goodsname from lanvoza_goods where goodsid=" + myzhuanti[2] + ""),myzhuanti[2]));
                }
                else
                {
                    // For any kind other than 0, both the link box and the editor are filled,
                    // since either may be shown.
                    links.Text = myzhuanti[1];
                    CreatHtmlnow1.settext = lanvoza.NET.check.hishopcheck.hishopconver_db2CreatHtml(myzhuanti[3]);
                }
                // Swapping the buttons makes the next submit go to xiugai_Click instead of
                // inserting a new row.
                xiugai.Visible = true;
                Button1.Visible = false;
            }
        }

        private void xiugai_Click(object sender, System.EventArgs e)
        {
            string sqlstr="";
            string tsql;
            // The kind comes from the radio list as it stands now, so an edit can also change a
            // row's kind. xiugaiid holds the id loaded by the "xiugai" command.
            switch (RadioButtonList1.SelectedValue)
            {
                case "0":
                    if (searchgoodslist.SelectedIndex < 0)
                    {
                        Err.Text = "请选择一个商品";
                    }
                    else
                    {
                        sqlstr = "update lanvoza_zhuanti set name='" + goodsnameinfo.Text.Replace("'", "''") + "',fanwei='viewgoods.aspx?goodsid=" + searchgoodslist.SelectedValue + "',goodstypeid=" + searchgoodslist.SelectedValue + ",type=0,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + xiugaiid.Text + "";
                    }
                    break;
                case "5":
                    sqlstr = "update lanvoza_zhuanti set name='" + goodsnameinfo.Text.Replace("'", "''") + "',fanwei='" + links.Text.Trim().Replace("'", "''") + "',type=5,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + xiugaiid.Text + "";
                    break;
                case "6":
                    tsql = lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                    // The page URL is rebuilt from the existing id, in the same form that the
                    // insert creates for kind 6.
                    sqlstr = "update lanvoza_zhuanti set name='" + goodsnameinfo.Text.Replace("'", "''") + "',fanwei='viewhelp.aspx?id=" + xiugaiid.Text + "&type=1',zhuantitext='" + tsql + "',type=6,rowtype='" + rowtype.SelectedItem.Value + "' where id=" + xiugaiid.Text + "";
                    break;
            }
            // When no SQL was built, for example kind 0 with no product chosen, nothing is written
            // and the page simply renders again.
            if (sqlstr != "")
            {
                myshop.fanctiondatabase(sqlstr);//修改内容
                // The scope rows are replaced as a whole: all old rows are deleted, then one row
                // is inserted for each box that is checked now.
                myshop.fanctiondatabase("delete lanvoza_zhuantixx where zhuantiid=" + xiugaiid.Text + "");//清除关于范围的更改前情况
                foreach (ListItem item in fanwei.Items)
                {
                    if (item.Selected)
                    {
                        myshop.fanctiondatabase("insert into lanvoza_zhuantixx (zhuantiid,fanwei) values (" + xiugaiid.Text + "," + item.Value + ")");//新建专题关于范围
                    }
                }
                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "addgoodsinfo.aspx"));
                Response.End();
            }
        }

    }
}
