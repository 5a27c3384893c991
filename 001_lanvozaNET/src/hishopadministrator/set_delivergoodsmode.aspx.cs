/*
 * Admin page that lists delivery modes from lanvoza_delivergoods in a DataGrid and adds new ones.
 * Page_Load binds the grid and the area checklist, then runs the delivery-type handler so the fee
 * inputs match the default selection. The grid's edit, cancel, update and delete commands all work
 * on the row whose id sits in its first cell. Adding a mode builds an insert from the form, then
 * uses the returned identity to move uploaded images out of the shared TEMP folder and rewrite
 * their paths in the stored text and in lanvoza_file. The two visibility handlers decide which fee
 * inputs show, and they are also called directly to bring the form in line with the current
 * selection.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	public class set_delivergoodsmode : System.Web.UI.Page
	{
        protected Label Err;
        protected DataGrid arealist;
        protected TextBox name;
        protected CheckBoxList areaid;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected Label adderr;
        protected Button adddelivergoodsmode;
        protected TextBox money;
        protected TextBox times;
        protected RangeValidator RangeValidator1;
        protected ValidationSummary ValidationSummary1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox money2;
        protected Literal Literal1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RangeValidator RangeValidator2;
        protected RadioButtonList delivertype;
        protected RadioButtonList type;
        protected RadioButtonList deliver_inputtype;
        protected TextBox input_gongshi;
        protected Literal deliver_type_readme;
        /// <summary>
        /// Rich-text editor whose settext value is converted with hishopconver_CreatHtml2db before
        /// it is stored in the mode's text column.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // This is set on every request, not only the first, so images uploaded while filling
            // the add form go to the shared TEMP folder; a successful insert later moves that
            // folder to one named after the new id.
            Session["upimagesurl"] = "upimages/DeliverGoodsMode/TEMP/";
            if (!Page.IsPostBack)
            {
                bindarealist();
                areaid.DataTextField = "area";
                areaid.DataValueField = "id";
                shopfanction fanction = new shopfanction();
                areaid.DataSource = fanction.fanctiondataset("select * from lanvoza_paymentarea order by id desc");
                areaid.DataBind();
                bindarealist();

                // Called directly because SelectedIndexChanged does not fire on a first load; it
                // shows or hides the fee inputs for whichever item the markup preselects.
                this.delivertype_SelectedIndexChanged(delivertype, EventArgs.Empty);

                // With no areas to choose from, no mode can be added, so the page writes a script
                // that alerts and redirects to the payment-area page, then ends the response.
                if (areaid.Items.Count <= 0) 
                {
                    Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("应至少添加一项应用范围才能添加配送方法", "set_paymentmode.aspx"));
                    Response.End();
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Runs from OnInit so the grid commands and list change handlers are attached before
        /// postback events are raised.
        /// </summary>
        private void InitializeComponent()
        {    
            this.arealist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_CancelCommand);//取消事件说明
            this.arealist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_EditCommand);//编辑表中的一个项目时发生。
            this.arealist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_UpdateCommand);
            this.arealist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.arealist_DeleteCommand);
            this.arealist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.arealist_ItemDataBound);
            this.type.SelectedIndexChanged += new System.EventHandler(this.type_SelectedIndexChanged);//实时配送时,单选框变化事件
            this.delivertype.SelectedIndexChanged += new System.EventHandler(this.delivertype_SelectedIndexChanged);
            this.deliver_inputtype.SelectedIndexChanged += new System.EventHandler(this.deliver_inputtype_SelectedIndexChanged);
            this.adddelivergoodsmode.Click += new System.EventHandler(this.adddelivergoodsmode_Click);//添加按钮Click事件			
            this.Load += new System.EventHandler(this.Page_Load);

        }
        /// <summary>
        /// Loads the columns newest first; the handlers below read cell 0 as the id, cell 1 as the
        /// name, cell 2 as the type code and cell 3 as the visible flag.
        /// </summary>
        private void bindarealist()
        {
            shopfanction fanction = new shopfanction();
            string sql = "select id,name,type,datetime,visible from lanvoza_delivergoods order by id desc";
            arealist.DataSource = fanction.fanctiondataset(sql);
            arealist.DataBind();
        }
        private void arealist_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            #region GoodsClass html

            //gridview的每一行时运行
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
            {
                // Replaces the stored type code with a readable label; any code other than 0, 1 or
                // 2 is left as the raw number.
                switch (e.Item.Cells[2].Text)
                {
                    case "0":
                        e.Item.Cells[2].Text = "一般配送方式";
                        break;
                    case "1":
                        e.Item.Cells[2].Text = "送货上门/用户自提方式";
                        break;
                    case "2":
                        e.Item.Cells[2].Text = "实时配送方式";
                        break;
                    default:
                        break;
                }

                LinkButton del_l;
                del_l = (LinkButton)e.Item.Cells[7].Controls[0];
                // If the user cancels the confirm it returns false, which stops the postback, so
                // no delete runs.
                del_l.Attributes.Add("onclick", "return confirm('确实要删除吗?建议用隐藏以达到相同效果')");//Javascript的确认提示

                DataRowView row = (DataRowView)e.Item.DataItem;

                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    Label visible_l = (Label)e.Item.Cells[3].Controls[1];
                    // The column is compared with the string "True", so a stored true shows one
                    // text and anything else, including a null, shows the other.
                    if (row.Row["visible"].ToString() == "True")
                    {
                        visible_l.Text = "否";
                    }
                    else
                    {
                        visible_l.Text = "是";
                    }
                }
                else
                {
                    DropDownList visible_l = (DropDownList)e.Item.Cells[3].Controls[1];
                    if (row.Row["visible"].ToString() == "True")
                    {
                        // Dropdown index 1 stands for a stored True and index 0 for anything else;
                        // the update handler parses the selected item's value back into the
                        // column.
                        visible_l.SelectedIndex = 1;
                    }
                    else
                    {
                        visible_l.SelectedIndex = 0;
                    }

                    LinkButton upd_l;
                    upd_l = (LinkButton)e.Item.Cells[5].Controls[0];
                    upd_l.CausesValidation = false;//写了验证控件的时候,需要加这句，否则不会执行. 
                }
            }
            #endregion
        }

        //进入编辑

        private void arealist_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Setting the edit index takes effect only after rebinding, which renders the edit
            // templates for that row.
            arealist.EditItemIndex = e.Item.ItemIndex;
            bindarealist();
        }


        //取消编辑
        private void arealist_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            Err.Visible = false;
            arealist.EditItemIndex = -1;
            bindarealist();
        }

        //修改信息
        private void arealist_UpdateCommand(object source, DataGridCommandEventArgs e)
        {      //点 update Command 时响应事件，该名称不能更改
            Err.Visible = true;
            shopfanction orderfanction = new shopfanction();
            TextBox name = (TextBox)e.Item.Cells[1].Controls[0];
            string name1 = name.Text.Trim().Replace("'", "''");
            // The duplicate query leaves out the row's own id from cell 0, so keeping the current
            // name is allowed; an empty name or a result of 1 stops the update.
            if ((name1 == "") || (orderfanction.fantionCompareEepeat("select id from lanvoza_delivergoods where name='" + name1 + "' and id<>" + e.Item.Cells[0].Text) == 1))
            {
                Err.Text = "编辑后的支付方式名称不能为空,并且不能与其它的支付方式重名";
                return;
            }

            DropDownList visible = (DropDownList)e.Item.Cells[3].Controls[1];
            int visibleValue;
            // Only an integer parsed from the dropdown's selected value is written into visible.
            if (!int.TryParse(visible.SelectedItem.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out visibleValue))
            {
                Err.Text = "参数错误";
                return;
            }
            string zhixing = orderfanction.fanctiondatabase("update lanvoza_delivergoods set name='" + name1 + "',visible=" + visibleValue.ToString(CultureInfo.InvariantCulture) + " where id=" + e.Item.Cells[0].Text);
            // fanctiondatabase returns "ok" on success and otherwise error text, which is shown in
            // Err.
            if (zhixing == "ok")
            {
                Err.Text = "编辑成功";
                arealist.EditItemIndex = -1;
                bindarealist();
            }
            else
            {
                Err.Text = "在修改到数据库时出现以下错误:<br>" + zhixing;
                arealist.EditItemIndex = -1;
            }

        }


        //删除信息

        private void arealist_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            shopfanction orderfanction = new shopfanction();
            Err.Visible = true;
            string zhixing = orderfanction.fanctiondatabase("delete lanvoza_delivergoods where id=" + e.Item.Cells[0].Text);
            if (zhixing == "ok")
            {
                // The image folder (deleted recursively) and the lanvoza_file records under this
                // id's prefix are removed only after the row delete returns "ok"; if the delete
                // fails, both are kept.
                if (Directory.Exists(Server.MapPath("../upimages/DeliverGoodsMode/" + e.Item.Cells[0].Text + "/")))
                {
                    Directory.Delete(Server.MapPath("../upimages/DeliverGoodsMode/" + e.Item.Cells[0].Text + "/"), true);
                }
                orderfanction.fanctiondatabase("delete lanvoza_file where fileurl like 'upimages/DeliverGoodsMode/" + e.Item.Cells[0].Text + "/%'");

                Err.Text = "删除成功";
            }
            else
            {
                Err.Text = "在删除时出现以下错误:<br>" + zhixing;
            }
            // The edit index is reset and the grid rebound whether or not the delete worked.
            arealist.EditItemIndex = -1;
            bindarealist();
        }

        //添加新的送货类型

        private void adddelivergoodsmode_Click(object sender, EventArgs e)
        {
            adderr.Visible = true;      //将Label设置为可见
            // SelectedIndex is -1 only when no checkbox is ticked.
            if (areaid.SelectedIndex == -1)
            {
                adderr.Text = "至少应选择一个应用范围";
                return;
            }
            string name1;
            string type1;
            string times1;
            string text;
            string money1;      //为这五个变量赋值
            string areachoose = "";//保存对应用范围的选择

            string delivertype_value;//保存物流计算方式 
            string money2_value;
            string input_gongshi_value = string.Empty;
            #region 提交数据前进行数据处理

            // Selected area ids are stored wrapped in commas. For example, ticking ids 3 and 5
            // gives ",3,5,", so every id sits between two commas. The edit page splits this string
            // to re-tick the boxes.
            areachoose = ",";
            foreach (ListItem li in areaid.Items)
                if (li.Selected)
                    areachoose += li.Value.Replace("'", "''") + ",";
            name1 = name.Text.Trim().Replace("'", "''");
            type1 = type.SelectedItem.Value;
            times1 = times.Text.Trim().Replace("'", "''");
            text = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
            money1 = money.Text.Trim();
            delivertype_value = delivertype.SelectedValue;

            // Mode 0 stores 0 as the second fee. Mode 1 with input type 1 stores 0 as the fee and
            // keeps the formula text instead. Every other case stores the typed second fee with an
            // empty formula.
            if (delivertype_value == "0")
            {//如果没有启用物流计算则,不保存物流计算对应的信息
                money2_value = "0";
            } 
            else
            {
                money2_value = money2.Text.Trim();

                //在启用了物流计算的计算类型,即为自定义公式 时候

                if (delivertype_value == "1" && deliver_inputtype.SelectedValue == "1")
                {
                    money2_value = "0";
                    input_gongshi_value = input_gongshi.Text.Replace("'", "''");//保存一个公式
                }
            
            }

            decimal moneyCheck;
            // Both fees must parse with only a sign and a decimal point allowed, so "12.5" and
            // "-3" pass while "1,000", "1e3" or an empty box fail; the checked text, not the
            // parsed value, goes into the SQL.
            if (!decimal.TryParse(money1, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out moneyCheck)
                || !decimal.TryParse(money2_value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out moneyCheck))
            {
                adderr.Text = "费用必须为数字";
                return;
            }
            int typeCheck;
            int delivertypeCheck;
            if (!int.TryParse(type1, NumberStyles.Integer, CultureInfo.InvariantCulture, out typeCheck)
                || !int.TryParse(delivertype_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out delivertypeCheck))
            {
                adderr.Text = "参数错误";
                return;
            }
            // Writing back the parsed integers normalises input such as "+1" to "1" before it is
            // concatenated into the insert.
            type1 = typeCheck.ToString(CultureInfo.InvariantCulture);
            delivertype_value = delivertypeCheck.ToString(CultureInfo.InvariantCulture);
            #endregion
            //构建数据库类
            shopfanction Myfanction = new shopfanction();
            // A result of 1 from fantionCompareEepeat is taken to mean a mode with this name
            // already exists.
            if ((Myfanction.fantionCompareEepeat("select id from lanvoza_delivergoods where name='" + name1 + "'") == 1))
            {//比较数据库里是否有同名的方式，否的话可以添加
                adderr.Text = "己有同名的配送方式存在,请修改名称后再添加";
                return;
            }
            // The batch ends with select @@identity, so fantionGetvalue returns the new id when
            // the insert succeeds.
            string exe = "insert into lanvoza_delivergoods (areaid,type,name,themoney,times,text,datetime,delivertype,themoney2,gongshi) values ('" + areachoose + "'," + type1 + ",'" + name1 + "'," + money1 + ",'" + times1 + "','" + text + "',getdate(),"+delivertype_value+","+money2_value+",'"+input_gongshi_value+"')  select @@identity";//插入配送方式的SQL语句
            string exeok = Myfanction.fantionGetvalue(exe);

            // A numeric return is read as the new id; anything else is treated as the error
            // message shown below.
            if (hishopcheck.hishopcheck_isnum(exeok))
            {//以数字的方式返回表明添加成功
                //配送方式图片管理文件夹移动开始,如果有图片的话
                if (Directory.Exists(Server.MapPath("../upimages/DeliverGoodsMode/TEMP/")))
                {
                    // Moving the TEMP folder renames it to the id folder; it exists only if images
                    // were uploaded while the form was filled in.
                    Directory.Move(Server.MapPath("../upimages/DeliverGoodsMode/TEMP/"), Server.MapPath("../upimages/DeliverGoodsMode/" + exeok + "/"));
                }

                // The text is read back and its TEMP links are pointed at the id folder; this can
                // happen only after the insert, because the id is unknown before then.
                string moveText = Myfanction.fantionGetvalue("select text from lanvoza_delivergoods where id=" + exeok);
                moveText = moveText.Replace("upimages//DeliverGoodsMode/TEMP/", "upimages//DeliverGoodsMode/" + exeok + "/");//把临时表中说以词条的连接改为对的目录，因为是以临时表保存的，所以是添加成功以后才更改

                // File records still under the TEMP prefix are pointed at the same id folder, so
                // they match the moved directory.
                Myfanction.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/DeliverGoodsMode/TEMP/','upimages/DeliverGoodsMode/" + exeok + "/') where fileurl like 'upimages/DeliverGoodsMode/TEMP/%'");

                // The result of this update overwrites exeok and is not checked; the success
                // script below is written regardless.
                exeok = Myfanction.fanctiondatabase("update lanvoza_delivergoods set text='" + moveText.Replace("'", "''") + "' where id=" + exeok);
                #region ===


                // Writes an alert-and-redirect script back to this page and ends the response, so
                // the next view is a fresh first load.
                Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新配送方式成功!", "set_delivergoodsmode.aspx"));
                Response.End();
                #endregion 
            }
            else
            {
                adderr.Text = "添加新配送方式到数据库时出现以下错误:<br>" + exeok;
            }
        }

        /// <summary>
        /// [功能说明]根据物流计算方式,显示不同的输入信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delivertype_SelectedIndexChanged(object sender, EventArgs e)
        {

            //开始物流计算部分, 首先全部设置为可见,然后用选择时再变为不可见
            this.money2.Visible = true;
            this.Literal1.Visible = true;
            this.RangeValidator2.Visible = true;
            this.RequiredFieldValidator2.Visible = true;
            this.deliver_inputtype.Visible = true;
            this.input_gongshi.Visible = true;


            // Everything was made visible first, so each case only hides what does not apply; a
            // value outside 0 to 2 leaves every fee input showing.
            switch (delivertype.SelectedValue)
            {
                case "0"://表示不启物流计算
                    this.money2.Visible = false;
                    this.Literal1.Visible = false;
                    this.RangeValidator2.Visible = false;
                    this.RequiredFieldValidator2.Visible = false;
                    this.deliver_inputtype.Visible = false;
                    this.input_gongshi.Visible = false;
                    break;

                case "1"://表示按重量计算


                    // Weight mode hands off to the input-type handler, which chooses between the
                    // per-1000-gram fee box and the formula box.
                    this.deliver_inputtype_SelectedIndexChanged(deliver_inputtype, EventArgs.Empty);//强制执行

                    break;

                case "2"://表示按数量计算
                    this.deliver_inputtype.Visible = false;
                    this.input_gongshi.Visible = false;
                    // Count mode uses the second fee as a per-piece price and hides the formula
                    // choice and box.
                    this.Literal1.Text = "元/件";

                    break;


                default:
                    break;

            }
        }

        
        private void deliver_inputtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Input type "0" means a fixed rate per 1000 grams; any other value shows the formula
            // box, with help text naming countheft as the total weight.
            if (this.deliver_inputtype.SelectedValue == "0")
            {
                this.money2.Visible = true;
                this.input_gongshi.Visible = false;
                this.Literal1.Text = "元/1000克";

            }
            else
            {
                this.money2.Visible = false;
                this.input_gongshi.Visible = true;
                this.Literal1.Text = "可以输入自定义的公式<br>其中countheft表示总重量<br>请输入准备的运算覆盖 乘号(*)、除号(/)、加号(+)、减号(-)。<br>有以下公式:'(邮件实际重量克/10克-1)*1.5+5' 可以这样输入 '(countheft/10-1)*1.5+5'";
            }
        }
        
        /// <summary>
        /// [益智服务]实时配送类型发生变化的时候提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type 2 pre-fills the name and time boxes and shows a note; switching to another type
            // clears only the note and leaves the pre-filled text.
            if (this.type.SelectedValue == "2")
            {
                this.deliver_type_readme.Text = "<font class='zhushi'>* 当用户订单内的商品类型全部为在线取卡/在线冲值/骏网数字卡及礼品全部为非配送礼品的时候,系统会且仅显示此类型的配送方式。</font>";
                this.name.Text = "实时配送";
                this.times.Text = "实时";
            }
            else
            {
                this.deliver_type_readme.Text = string.Empty;
            }


        }
	}
}
