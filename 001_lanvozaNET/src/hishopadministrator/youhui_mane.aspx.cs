/*
 * Admin page that lists the lanvoza_youhui rows with youhuitype 0 in DataGrid2, lets an admin
 * edit, delete or toggle them, and inserts new ones. Page_Load binds the grid and sets up
 * Adminclassgoods2db1 on the first request; each grid command writes straight to the database
 * through shopfanction and then rebinds. Gift goods and scope rows picked before the new record
 * exists are stored with thistemp=1 under the session ID, and uploads go to
 * upimages/YouhuiImages/TEMP/. After a successful insert, addyouhui_Click moves all of these to
 * the new id. Deleting a record also removes its goods rows, scope rows, image folder and
 * lanvoza_file rows.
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
using lanvoza.NET.check;
using System.IO;
namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// Code-behind page whose protected fields are the controls declared in the markup; event
	/// handlers are attached in InitializeComponent.
	/// </summary>
	public class youhui_mane : System.Web.UI.Page
	{
    
    protected System.Web.UI.WebControls.DataGrid DataGrid2;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
        protected System.Web.UI.WebControls.Button addyouhui;
        protected System.Web.UI.WebControls.TextBox youhuiname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label Err;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        /// <summary>
        /// Supplies the start and end dates (getnowdate, getdate) that addyouhui_Click compares and
        /// stores.
        /// </summary>
        protected lanvoza.NET.hishopadministrator.select_datetime Select_datetime1;     
        protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1; //选择用户等级
        protected lanvoza.NET.hishopadministrator.adminclassgoods2db Adminclassgoods2db1; //选择优惠范围
        protected lanvoza.NET.hishopadministrator.youhui_selectgoods Youhui_selectgoods1; //优惠商品选择（即赠品选择）
        /// <summary>
        /// When checked, the second amount is stored as -1 and youhuimoney2 and its three
        /// validators are disabled by youhuimoney2MAX_CheckedChanged.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox youhuimoney2MAX;
        protected System.Web.UI.WebControls.CompareValidator youhuimoney2_v3;
        protected System.Web.UI.WebControls.RegularExpressionValidator youhuimoney2_v2;
        protected System.Web.UI.WebControls.RequiredFieldValidator youhuimoney2_v1;
        protected System.Web.UI.WebControls.TextBox youhuimoney2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox youhuimoney;
        protected lanvoza.NET.hishopadministrator.CreatHtmlnow CreatHtmlnow1;

        
		private void Page_Load(object sender, System.EventArgs e)
		{

            // Runs on every request, postbacks included, and points the session's upload path at
            // the TEMP folder; addyouhui_Click later renames that folder to the new record's id.
            Session["upimagesurl"] = "upimages/YouhuiImages/TEMP/";

            // Set outside the postback check, so the scope selector is pointed at
            // lanvoza_youhuitype on every request, not only the first.
            Adminclassgoods2db1.tablename = "lanvoza_youhuitype";

            // The grid and the selector defaults are set only on the first request, so a postback
            // does not reset a selection in progress.
            if (!this.IsPostBack)
            {
                databind2();
                //初始化选择优惠范围
                Adminclassgoods2db1.baohanxiaji = true;
                Adminclassgoods2db1.baohanxiajiChange = false;
                Adminclassgoods2db1.all = 1;
                Adminclassgoods2db1.index = 0;
                Adminclassgoods2db1.goodstype = 1;
                Adminclassgoods2db1.goodstype2 = 1;
                Adminclassgoods2db1.goodstype3 = 1;
                Adminclassgoods2db1.goods = 0;
            }



		
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// Web 窗体设计器所必需的
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so Page_Load and the grid and button
			// handlers are attached before the Load and control events fire.
			base.OnInit(e);
		}		
		private void InitializeComponent()
		{    
            this.DataGrid2.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_ItemCommand);
            this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
            this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
            this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        /// <summary>
        /// Reloads only youhuitype 0 rows from the database; every handler that changes data or
        /// edit state calls this so the grid matches the table.
        /// </summary>
        private void databind2()
        {
            //为datagrid读数据
            lanvoza.NET.shop.shopfanction shopfanction1 = new shopfanction();
            System.Data.DataSet ds = shopfanction1.fanctiondataset("select * from lanvoza_youhui where youhuitype=0");
            DataGrid2.DataSource = ds;
            DataGrid2.DataBind();
        }
        /// <summary>
        /// Puts the clicked row into edit mode; EditItemIndex has to be set before databind2 so
        /// that row renders with its edit controls.
        /// </summary>
        public void datagrid2_edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            DataGrid2.EditItemIndex = e.Item.ItemIndex;
            databind2();

        }


        public void datagrid2_cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // An index of -1 leaves no row in edit mode.
            DataGrid2.EditItemIndex = -1;
            databind2();
        }
        /// <summary>
        /// Checks name, amount, start and end time, adding one message to Label5 for each failure
        /// so the admin sees all problems at once; the row is written only when all five flags are
        /// true. Cell 0 of the row holds the record id used in the WHERE clause.
        /// </summary>
        public void datagrid2_update(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //检查优惠名是否为空
            Label5.Visible = false;
            Label5.Text = "";
            bool ok1;
            bool ok2;
            bool ok3;
            bool ok4;
            // Only ok5 needs a starting value, because it is set only when both dates parse; ok1
            // to ok4 are assigned on every path.
            bool ok5 = false;
            System.Web.UI.WebControls.TextBox name1 = new TextBox();
            // In edit mode, the first control of cell 1 is the TextBox holding the name.
            name1 = (TextBox)((System.Web.UI.WebControls.TableRow)e.Item).Cells[1].Controls[0];
            if (name1.Text == "")
            {
                Label5.Visible = true;
                Label5.Text = Label5.Text + "更改后的商品名不能为空<br>";
                ok1 = false;
            }
            else
            {
                ok1 = true;
            }
            //检查优惠金额
            System.Web.UI.WebControls.TextBox name2 = new TextBox();
            name2 = (TextBox)e.Item.FindControl("TextBox1");
            try
            {
                // The parsed number is discarded; this only checks the text, and the text itself
                // goes into the SQL.
                System.Convert.ToDouble(name2.Text);
                ok2 = true;
            }
            catch
            {
                ok2 = false;
                Label5.Visible = true;
                Label5.Text = Label5.Text + "更改后的金额不能为空并且必须为一个数字<br>";
            }
            //检查优惠时间
            System.Web.UI.WebControls.TextBox name3 = new TextBox();
            name3 = (TextBox)e.Item.FindControl("TextBox2");
            try
            {
                System.Convert.ToDateTime(name3.Text);
                ok3 = true;
            }
            catch
            {
                ok3 = false;
                Label5.Visible = true;
                Label5.Text = Label5.Text + "更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
            }
            System.Web.UI.WebControls.TextBox name4 = new TextBox();
            name4 = (TextBox)e.Item.FindControl("TextBox3");
            try
            {
                System.Convert.ToDateTime(name4.Text);
                ok4 = true;
            }
            catch
            {
                ok4 = false;
                Label5.Visible = true;
                Label5.Text = Label5.Text + "更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
            }
            if (ok3)
            {
                if (ok4)
                {
                    // Strictly earlier: equal start and end times, e.g. both 2002-3-23 23:00:00,
                    // give ok5 = false.
                    if (System.Convert.ToDateTime(name3.Text) < System.Convert.ToDateTime(name4.Text))
                    {
                        ok5 = true;
                    }
                    else
                    {
                        ok5 = false;
                        Label5.Visible = true;
                        Label5.Text = Label5.Text + "更改后的起始时间必须要比更改后的终止时间早";
                    }
                }
            }
            // Read whether or not validation passed; SelectedItem.Value becomes the
            // youhuizengsongtype number.
            int youhuizengsongtype = System.Convert.ToInt32(((DropDownList)e.Item.FindControl("DropDownList1")).SelectedItem.Value);
            if (ok1)
            {
                if (ok2)
                {
                    if (ok3)
                    {
                        if (ok4)
                        {
                            if (ok5)
                            {
                                lanvoza.NET.shop.shopfanction shopfanction1 = new shopfanction();

                                // Text fields have single quotes doubled before going inside
                                // quoted SQL literals; the amount is placed as typed once the
                                // Convert check has passed.
                                string thisresult = shopfanction1.fanctiondatabase("update  lanvoza_youhui set youhuiname='" + name1.Text.Replace("'", "''") + "',youhuimoney=" + name2.Text + ",youhuitime='" + name3.Text.Replace("'", "''") + "',youhuitime2='" + name4.Text.Replace("'", "''") + "',youhuizengsongtype="+youhuizengsongtype+" where id=" + ((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
                                // fanctiondatabase returns "ok" on success and error text
                                // otherwise, which replaces any earlier messages in Label5.
                                if (thisresult != "ok")
                                {
                                    Label5.Visible = true;
                                    Label5.Text = "在更改到数据库时现了以下错误：<br>" + thisresult;
                                }
                                // Edit mode is left and the grid rebound even when the database
                                // update failed.
                                DataGrid2.EditItemIndex = -1;
                                databind2();
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Deletes a record together with its dependent goods, scope, file rows and image folder.
        /// </summary>
        public void datagrid2_del(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            Label5.Visible = true;
            // A row in edit mode cannot be deleted, so that the edit controls are not left bound
            // to a record that no longer exists.
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                Label5.Text = "在编辑状态下不允许删除,请先退出编辑状态";
                return;

            }
            else
            {
                lanvoza.NET.shop.shopfanction shopfanction1 = new shopfanction();
                // The main row is deleted first; on failure the method returns before any
                // dependent data is touched.
                string thisresult = shopfanction1.fanctiondatabase("delete lanvoza_youhui where id=" + ((TableRow)e.Item).Cells[0].Text);
                if (thisresult != "ok")
                {
                    Label5.Text = "在删除时出现以下错误：<br>" + thisresult;
                    return;
                }
                // The results of this delete and the next one are not checked.
                shopfanction1.fanctiondatabase("delete lanvoza_youhuigoods where youhuiid=" + ((TableRow)e.Item).Cells[0].Text);//同时删除适用的商品
                shopfanction1.fanctiondatabase("delete lanvoza_youhuitype where youhuiid=" + ((TableRow)e.Item).Cells[0].Text);//同时删除适用的分类

                //同时删除文件夹 及其下文件
                if (System.IO.Directory.Exists(Server.MapPath("../upimages/YouhuiImages/" + ((TableRow)e.Item).Cells[0].Text + "/")))
                {
                    // Recursive delete, so the folder goes even if it still holds images.
                    System.IO.Directory.Delete(Server.MapPath("../upimages/YouhuiImages/" + ((TableRow)e.Item).Cells[0].Text + "/"), true);
                }
                //同时删除数据库中的记录
                shopfanction1.fanctiondatabase("delete lanvoza_file where fileurl like 'upimages/YouhuiImages/" + ((TableRow)e.Item).Cells[0].Text + "/%'");


                // Success is reported once the main row is gone, whatever the later steps
                // returned.
                Label5.Text = "删除成功";
                databind2();
            }
        
        }
        /// <summary>
        /// Sets the labels and command arguments of the two toggle buttons from the bound row, and
        /// fills or locks the gift-mode column depending on whether the row is in edit mode.
        /// </summary>
        private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Cast before the item-type check; for header and footer rows DataItem is null, but it
            // is only read inside the branch below.
            System.Data.DataRowView dr = ((System.Data.DataRowView)e.Item.DataItem);
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
            {
                // Cell 10 (aedit) toggles the visible column and cell 9 (aupdate) toggles enabled;
                // DataGrid2_ItemCommand writes each button's CommandArgument to the database.
                Button aedit = ((System.Web.UI.WebControls.Button)((System.Web.UI.WebControls.TableRow)e.Item).Cells[10].Controls[0]);
                Button aupdate = ((System.Web.UI.WebControls.Button)((System.Web.UI.WebControls.TableRow)e.Item).Cells[9].Controls[0]);
                bool visible = (bool)dr["visible"];
                bool enabled = (bool)dr["enabled"];
                // The argument is the value to write, the opposite of the current one: enabled
                // true gives "0", so a click sets enabled=0.
                if (enabled == true)
                {
                    aupdate.Text = "不在前台显示";
                    aupdate.CommandArgument = "0";
                }
                else
                {
                    aupdate.Text = "在前台显示";
                    aupdate.CommandArgument = "1";
                }
                if (visible == true)
                {
                    aedit.Text = "禁用此优惠";
                    aedit.CommandArgument = "0";
                }
                else
                {
                    aedit.Text = "启用此优惠";
                    aedit.CommandArgument = "1";
                }
                if (e.Item.ItemType == ListItemType.EditItem)
                {
                    // In edit mode Controls[1] of cell 5 is the DropDownList; stored value "0"
                    // selects index 0, and any other value selects index 1.
                    DropDownList DropDownList1 = ((DropDownList)((System.Web.UI.WebControls.TableRow)e.Item).Cells[5].Controls[1]);
                    if (dr["youhuizengsongtype"].ToString() == "0")
                    {
                        DropDownList1.SelectedIndex = 0;
                    }
                    else
                    {
                        DropDownList1.SelectedIndex = 1;
                    }
                    // Both toggles are disabled while the row is being edited.
                    aedit.Enabled = false;
                    aupdate.Enabled = false;
                }
               

                else
                {
                    aedit.Enabled = true;
                    aupdate.Enabled = true;

                    // Outside edit mode the same position holds a Label bound to the raw value,
                    // which is replaced with display text: "0" and anything else get different
                    // captions.
                    Label Label6 = ((Label)((System.Web.UI.WebControls.TableRow)e.Item).Cells[5].Controls[1]);
                    if (Label6.Text =="0")
                    {
                        Label6.Text = "全部赠送";
                    }
                    else
                    {
                        Label6.Text = "只选其一";
                    }
                    System.Web.UI.WebControls.LinkButton linkbutton1 = ((System.Web.UI.WebControls.LinkButton)((System.Web.UI.WebControls.TableRow)e.Item).Cells[8].Controls[0]);
                    // The client-side confirm returns false on cancel, which stops the delete
                    // postback.
                    linkbutton1.Attributes.Add("onclick", "return confirm('确定要删除吗?')");
                }
            }



        }

        /// <summary>
        /// Validates the form, inserts a new type 0 record, then moves the session's temporary
        /// goods, scope rows, images and file paths to the new id before redirecting.
        /// </summary>
        private void addyouhui_Click(object sender, System.EventArgs e)
        {
            Err.Visible = true;
            Err.Text = "";
            // Each failed check adds a message; the insert runs only if Err.Text stays empty.
            if (Youhui_selectgoods1.getgoodsnum < 1)
            {
                Err.Text = Err.Text + "至少应添加一个礼品<br>";
            }
            if (Adminclassgoods2db1.getfanweinum < 1)
            {
                Err.Text = Err.Text + "至少应添加一个应用范围<br>";
            }
            if (Selectgrade1.lanvoza_grade == "")
            {
                Err.Text = Err.Text + "至少应选择一个应用用户等级<br>";
            }
            // Uses >=, so a start equal to the end date is rejected.
            if (Select_datetime1.getnowdate >= Select_datetime1.getdate)
            {
                Err.Text = Err.Text + "活动的起始日期应小于截止日期";
            }
            if (Err.Text == "")
            {
                
                string pagename = youhuiname.Text.Replace("'", "''");//优惠名称
                string pagenow = Select_datetime1.getnowdate.ToString();//优惠开始日
                string pageend = Select_datetime1.getdate.ToString();//优惠截止日
                string pagemoney = youhuimoney.Text; //优惠金额
                string pagemoney2 = youhuimoney2.Text; //满些金额
                if ( youhuimoney2MAX.Checked)
                {
                    // -1 is stored in place of the typed amount when the max box is checked.
                    pagemoney2="-1";
                }
                double moneycheck;
                // Both amounts must parse; this message replaces Err.Text, and the parsed value is
                // not used.
                if (!double.TryParse(pagemoney, out moneycheck) || !double.TryParse(pagemoney2, out moneycheck))
                {
                    Err.Text = "金额必须为一个数字";
                    return;
                }
                string pagetype = "0";//优惠类型（0为满额优惠）
                string fuzengtype = youhuizengsongtype.SelectedItem.Value;//赠送方式（0为全部赠送，1为单一选择）

                string sql = "insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,youhuimoney,youhuimoney2,youhuitype,youhuizengsongtype,usergrade) values ('" + pagename + "','" + pagenow + "','" + pageend + "'," + pagemoney + "," + pagemoney2 + "," + pagetype + "," + fuzengtype + ",'"+Selectgrade1.lanvoza_grade.Replace("'", "''")+"')";
                lanvoza.NET.shop.shopfanction shopfanction1 = new shopfanction();
                string executeresult = shopfanction1.fanctiondatabase(sql);//执行添加操作
                if (executeresult != "ok")
                {
                    Err.Text = "在添加数据到数据库时出现以下错误:<br>" + executeresult;
                    return;
                }
                // The new id is read back as the highest id in the table.
                string addid = shopfanction1.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc"); //取得刚添加的id
                // The goods rows this session added before the record existed are given the new id
                // and have thistemp cleared.
                shopfanction1.fanctiondatabase("update lanvoza_youhuigoods set thistemp=0,youhuiid=" + addid + " where thistemp=1 and  sessionid='" + Session.SessionID + "'");
                //把优惠范围添加项，也更新一下ID（此前用SESSIONID为ID）
                shopfanction1.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid=" + addid + " where thistemp=1 and  sessionid='" + Session.SessionID + "'");
                if (System.IO.Directory.Exists(Server.MapPath("../upimages/YouhuiImages/TEMP/")))//判断是否存在 ../upimages/YouhuiImages/TEMP/ 这个目录
                {
                    // Renames TEMP to the id folder; Directory.Move throws if the target folder
                    // already exists.
                    System.IO.Directory.Move(Server.MapPath("../upimages/YouhuiImages/TEMP/"), Server.MapPath("../upimages/YouhuiImages/" + addid + "/"));
                   
                }
                //过滤用于编辑器编辑的text
                string newcontent = lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                // Rewrites the editor HTML's TEMP paths to the id folder, matching the folder move
                // and the lanvoza_file update below.
                newcontent = newcontent.Replace("upimages//YouhuiImages/TEMP/", "upimages//YouhuiImages/" + addid + "/");
                //给图片地址字段批量替换
                shopfanction1.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/YouhuiImages/TEMP/','upimages/YouhuiImages/" + addid + "/') where fileurl like 'upimages/YouhuiImages/TEMP/%'");
                //完成
                shopfanction1.fanctiondatabase("update lanvoza_youhui set text='" + newcontent + "' where id=" + addid);

                // Writes the output of lanvoza_JS_Isok_Gotouri for the success message and this
                // page; Response.End then stops the request, so no normal page output follows.
                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新满额优惠方案成功！", "youhui_mane.aspx"));
                Response.End();

            }
        }

        /// <summary>
        /// Runs for every grid command, but only "visible" and "enabled" write to the database; the
        /// grid is always rebound afterwards.
        /// </summary>
        private void DataGrid2_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            lanvoza.NET.shop.shopfanction shopfanction1 = new shopfanction();
            if (e.CommandName == "visible")
            {
                shopfanction1.fanctiondatabase("update lanvoza_youhui set visible=" + e.CommandArgument + " where id=" + ((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
            }
            if (e.CommandName == "enabled")
            {
                shopfanction1.fanctiondatabase("update lanvoza_youhui set enabled=" + e.CommandArgument + " where id=" + ((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
            }
            databind2();
        }

        /// <summary>
        /// With the max box checked, the validators on youhuimoney2 are turned off so an empty
        /// second amount does not block the submit.
        /// </summary>
        private void youhuimoney2MAX_CheckedChanged(object sender, System.EventArgs e)
        {
            if (youhuimoney2MAX.Checked)
            {
                youhuimoney2.Enabled = false;
                youhuimoney2_v1.Enabled = false;
                youhuimoney2_v2.Enabled = false;
                youhuimoney2_v3.Enabled = false;
            }
            else
            {
                youhuimoney2.Enabled = true;
                youhuimoney2_v1.Enabled = true;
                youhuimoney2_v2.Enabled = true;
                youhuimoney2_v3.Enabled = true;
            }
        }


}
}
