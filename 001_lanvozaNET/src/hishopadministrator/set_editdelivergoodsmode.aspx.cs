/*
 * Edit page for one delivery mode, chosen by a numeric id in the query string. On the first load
 * it reads the row's nine columns, fills the form, re-ticks the stored areas and runs the same
 * visibility handlers as the add page so the fee inputs match the stored settings. The save button
 * validates the form much as the add page does, writes one update against the id kept in the
 * modeid label, then redirects to the list page.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	public class set_editdelivergoodsmode : System.Web.UI.Page
	{
        protected Label Err;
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
        protected Label modeid;
        protected RadioButtonList type;
        protected Literal Literal1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RangeValidator RangeValidator2;
        protected TextBox money2;
        protected TextBox input_gongshi;
        protected RadioButtonList deliver_inputtype;
        protected RadioButtonList delivertype;
        protected CreatHtmlnow CreatHtmlnow1;

        private void Page_Load(object sender, System.EventArgs e)
        {

            // Nothing is loaded unless the id is present and numeric. Uploads for this mode go
            // straight to its own id folder, since saving does no TEMP move.
            if (!Page.IsPostBack && Request.QueryString["id"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
            {
                Session["upimagesurl"] = "upimages/DeliverGoodsMode/" + Request.QueryString["id"] + "/";

                //在这部分会把数据库里已经有的内容读取出来然后填写
                modeid.Text = Request.QueryString["id"];
                areaid.DataTextField = "area";
                areaid.DataValueField = "id";
                shopfanction fanction = new shopfanction();


                areaid.DataSource = fanction.fanctiondataset("select * from lanvoza_paymentarea order by id desc");
                areaid.DataBind();

                // fantionGetvalues returns the nine columns in query order, so fan[0] is areaid,
                // fan[5] the stored text and fan[8] the formula.
                string[] fan = fanction.fantionGetvalues("select areaid,type,name,themoney,times,text,delivertype,themoney2,gongshi from lanvoza_delivergoods where id=" + modeid.Text, 9);
                name.Text = fan[2];
                type.Items.FindByValue(fan[1]).Selected = true;
                money.Text = fan[3];
                times.Text = fan[4];

                CreatHtmlnow1.settext = hishopcheck.hishopconver_db2CreatHtml(fan[5]);

                input_gongshi.Text = fan[8];//输入的公式
                //==============判断计算类型
                if (fan[8].Trim() != string.Empty) {//返回不能为空,表示输入公式,
                    this.deliver_inputtype.Items[1].Selected = true;
                } else {//没有数据则表示输入费用.
                    this.deliver_inputtype.Items[0].Selected = true;
                }
                //=====================物流计算方式
                if (delivertype.Items.FindByValue(fan[6]) != null) {
                    delivertype.Items.FindByValue(fan[6]).Selected = true;
                }
                // Called directly because no change event fires on a first load.
                this.delivertype_SelectedIndexChanged(delivertype, EventArgs.Empty);//强制执行

                // Setting the fee after the handler is fine, because the handler only changes
                // visibility and the unit label.
                money2.Text = fan[7];

                //多选框的选择
                string[] someArea;
                // Splitting a stored ",3,5," gives "", "3", "5", ""; the empty pieces are skipped
                // by the null check unless some checkbox has an empty value.
                someArea = fan[0].Split(',');
                foreach (string t in someArea)
                {
                    if (areaid.Items.FindByValue(t) != null)
                    {

                        areaid.Items.FindByValue(t).Selected = true;
                    }
                }
            }

        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.adddelivergoodsmode.Click += new System.EventHandler(this.adddelivergoodsmode_Click);//编辑框里保存按钮的“Click”事件

            this.deliver_inputtype.SelectedIndexChanged += new System.EventHandler(this.deliver_inputtype_SelectedIndexChanged);//物流计算,选择金额计算方式的时候发生
            this.delivertype.SelectedIndexChanged += new System.EventHandler(this.delivertype_SelectedIndexChanged);//物流计算,金额计算方式
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void adddelivergoodsmode_Click(object sender, EventArgs e)
        {

            adderr.Visible = true;
            if (areaid.SelectedIndex == -1)
            {
                adderr.Text = "至少应选择一个应用范围";
                return;
            }
            string name1;
            string type1;
            string times1;
            string text;
            string money1;

            string areachoose = "";

            string delivertype_value;//保存物流计算方式 
            string money2_value;
            string input_gongshi_value = string.Empty;

            // Areas are saved in the same comma-wrapped form the add page uses, which the load
            // code above splits.
            areachoose = ",";
            foreach (ListItem li in areaid.Items)
                if (li.Selected)
                    areachoose += li.Value.Replace("'", "''") + ",";
            name1 = name.Text.Trim().Replace("'", "''");
            // Unlike the add page, type is not parsed to an integer here; it is only quote-doubled
            // and written as a quoted value.
            type1 = type.SelectedItem.Value.Replace("'", "''");
            times1 = times.Text.Trim().Replace("'", "''");
            text = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
            money1 = money.Text.Trim();


            delivertype_value = delivertype.SelectedValue;

            // Fee rules match the add page: mode 0 stores 0, weight mode with a formula stores 0
            // plus the formula, and every other case stores the typed fee.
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
            // Same fee check as the add page: only a sign and a decimal point are accepted, and
            // the checked text is what gets concatenated.
            if (!decimal.TryParse(money1, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out moneyCheck)
                || !decimal.TryParse(money2_value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out moneyCheck))
            {
                adderr.Text = "费用必须为数字";
                return;
            }
            int delivertypeCheck;
            if (!int.TryParse(delivertype_value, NumberStyles.Integer, CultureInfo.InvariantCulture, out delivertypeCheck))
            {
                adderr.Text = "参数错误";
                return;
            }
            delivertype_value = delivertypeCheck.ToString(CultureInfo.InvariantCulture);

            shopfanction Myfanction = new shopfanction();
            // Leaving out this id lets the mode keep its current name.
            if ((Myfanction.fantionCompareEepeat("select id from lanvoza_delivergoods where name='" + name1 + "' and id<>" + modeid.Text) == 1))
            {
                adderr.Text = "己有同名的配送方式存在,请修改名称后再添加";
                return;
            }
            // datetime is reset to the current time on every save.
            string exe = "update lanvoza_delivergoods set areaid='" + areachoose + "',type='" + type1 + "',name='" + name1 + "',themoney=" + money1 + ",times='" + times1 + "',text='" + text + "',datetime=getdate(),delivertype=" + delivertype_value + ",themoney2=" + money2_value + ",gongshi='" + input_gongshi_value + "'\twhere id=" + modeid.Text;
            string exeok = Myfanction.fanctiondatabase(exe);
            // fanctiondatabase returns "ok" on success and otherwise error text, which is shown
            // below.
            if (exeok == "ok")
            {
                #region ===
                Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("编辑配送方式成功!", "set_delivergoodsmode.aspx"));
                Response.End();
                #endregion

            }
            else
            {
                adderr.Text = "编辑配送方式到数据库时出现以下错误:<br>" + exeok;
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


		            // Same rules as the add page: every fee input is shown first, then each case
		            // hides what does not apply, and weight mode defers to the input-type handler.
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
		                    this.deliver_inputtype_SelectedIndexChanged(deliver_inputtype, EventArgs.Empty);//强制执行

                		break;

                case "2"://表示按数量计算
                    this.deliver_inputtype.Visible = false;
                    this.input_gongshi.Visible = false;
                    this.Literal1.Text = "元/件";
                    break;


                default:
                    break;
            }
		}
		
		 private void deliver_inputtype_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Input type "0" shows the per-1000-gram fee box; any other value shows the formula
            // box and its help text.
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
    }
}
