/*
 * Registers a store for the logged-in user, or edits that user's existing store, on one form. The
 * host picks the mode through setisupdate and, for editing, names the owner through setuserid.
 * Page_Load then shows either the register button or the update button, and in edit mode it fills
 * the fields from the stored row. Both click handlers build SQL from the trimmed fields through
 * sqltext and sqlmoney and pass it to fanctiondatabase. An "ok" reply sends a script that shows a
 * message and moves on, and any other reply is shown in ERR.
 */
namespace lanvoza.NET.hishopascx
{
    using lanvoza.NET.check;
    using lanvoza.NET.shop;
    using System;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class stoneadd : UserControl
    {
        /// <summary>
        /// Read in Page_Load, so the host must set it before this control's Load event. Left false,
        /// the control works in register mode.
        /// </summary>
        private bool isupdate = false;
        protected Button next2;
        protected DropDownList money;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox reckoning_addre;
        protected TextBox reckoning_name;
        protected TextBox reckoning_youbian;
        protected TextBox compayaddree;
        protected TextBox compayname;
        protected TextBox email;
        protected TextBox idcard;
        protected TextBox msn;
        protected TextBox qq;
        protected TextBox stonename;
        protected TextBox tel;
        protected TextBox web;
        protected Button update;
        /// <summary>
        /// Owner of the row that edit mode loads and updates. It comes only from setuserid, not
        /// from session.
        /// </summary>
        private string userid = "";

        protected Label ERR;

        /// <summary>
        /// Null becomes "", and each single quote is doubled so the text stays inside a quoted SQL
        /// literal. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string sqltext(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with invariant culture and then prints the same way, so the value goes into SQL
        /// unquoted with a "." decimal point. For example, "1,000.50" gives "1000.50". Text that is
        /// not a number throws FormatException.
        /// </summary>
        private static string sqlmoney(string value)
        {
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private void InitializeComponent()
        {
            this.next2.Click += new EventHandler(this.next2_Click);
            this.update.Click += new EventHandler(this.update_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Checks run in order: a duplicate store name, then an expired session, then the insert.
        /// So a taken name is reported even when the session has already timed out.
        /// </summary>
        private void next2_Click(object sender, EventArgs e)
        {
            shopfanction fanction = new shopfanction();
            // A result of 1 is treated as "a row with this name exists".
            if (fanction.fantionCompareEepeat("select id from lanvoza_stoneuser where stonename='" + sqltext(this.stonename.Text.Trim()) + "'") == 1)
            {
                this.ERR.Visible = true;
                this.ERR.Text = "己有相同的店铺名称存在,请填写其它的名称!";
            }
            else if (base.Session["userid"] == null)
            {
                base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("己超时,请重新登陆!", "loggin.aspx?returnurl=stoneadd.aspx"));
                // Response.End stops the page here, so no further output follows the redirect
                // script.
                base.Response.End();
            }
            else
            {
                // The owner id comes from session, not from the userid field, so a new store
                // always belongs to whoever is logged in.
                string fantionsql = "insert into lanvoza_stoneuser (userid,stonename,compayname,compayaddree,idcard,email,qq,msn,web,tel,reckoning_addre,reckoning_youbian,reckoning_name,money) values ('" + sqltext(base.Session["userid"].ToString()) + "','" + sqltext(this.stonename.Text.Trim()) + "','" + sqltext(this.compayname.Text.Trim()) + "','" + sqltext(this.compayaddree.Text.Trim()) + "','" + sqltext(this.idcard.Text.Trim()) + "','" + sqltext(this.email.Text.Trim()) + "','" + sqltext(this.qq.Text.Trim()) + "','" + sqltext(this.msn.Text.Trim()) + "','" + sqltext(this.web.Text.Trim()) + "','" + sqltext(this.tel.Text.Trim()) + "','" + sqltext(this.reckoning_addre.Text.Trim()) + "','" + sqltext(this.reckoning_youbian.Text.Trim()) + "','" + sqltext(this.reckoning_name.Text.Trim()) + "'," + sqlmoney(this.money.SelectedValue) + ")";
                string str2 = fanction.fanctiondatabase(fantionsql);
                // fanctiondatabase replies with the literal "ok" on success, and otherwise with
                // text that is shown to the user as the error.
                if (str2 == "ok")
                {
                    base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("注册成功!", "usermanage.aspx"));
                    base.Response.End();
                }
                else
                {
                    this.ERR.Text = "在注册商家时出现以下错误:" + str2;
                }
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            if (this.isupdate)
            {
                shopfanction fanction = new shopfanction();
                this.update.Visible = true;
                this.next2.Visible = false;
                // The row is loaded only on the first request. On postback the fields keep what
                // the user typed, so update_Click saves the edits and not the stored values.
                if (!base.Page.IsPostBack)
                {
                    string fantionsqlstr = "select * from LANVOZA_stoneuser where userid='" + sqltext(this.userid) + "'";
                    SqlDataReader reader = fanction.fanctiondatareader(fantionsqlstr);
                    if (reader.Read())
                    {
                        this.stonename.Text = reader["stonename"].ToString();
                        this.compayname.Text = reader["compayname"].ToString();
                        this.compayaddree.Text = reader["compayaddree"].ToString();
                        this.idcard.Text = reader["idcard"].ToString();
                        this.email.Text = reader["email"].ToString();
                        this.qq.Text = reader["qq"].ToString();
                        this.msn.Text = reader["msn"].ToString();
                        this.web.Text = reader["web"].ToString();
                        this.tel.Text = reader["tel"].ToString();
                        this.reckoning_addre.Text = reader["reckoning_addre"].ToString();
                        this.reckoning_youbian.Text = reader["reckoning_youbian"].ToString();
                        this.reckoning_name.Text = reader["reckoning_name"].ToString();
                        // Column ordinal 14 of select * is read as money and formatted with no
                        // decimal digits, so 500.0000 can match a list item whose value is "500".
                        // If no item matches, the selection is left unchanged.
                        if (this.money.Items.FindByValue(reader.GetSqlMoney(14).Value.ToString("###.").Trim()) != null)
                        {
                            this.money.Items.FindByValue(reader.GetSqlMoney(14).Value.ToString("###.").Trim()).Selected = true;
                        }
                    }
                    reader.Close();
                }
            }
            else
            {
                this.update.Visible = false;
                this.next2.Visible = true;
                // In register mode the money list starts at the "500" item when one exists.
                if (!base.Page.IsPostBack && (this.money.Items.FindByValue("500") != null))
                {
                    this.money.Items.FindByValue("500").Selected = true;
                }
            }
        }

        private void update_Click(object sender, EventArgs e)
        {
            // The row is chosen by the userid field, so setuserid must have been called on this
            // request as well, not only on the first load.
            string fantionsql = "update lanvoza_stoneuser set stonename='" + sqltext(this.stonename.Text.Trim()) + "',compayname='" + sqltext(this.compayname.Text.Trim()) + "',compayaddree='" + sqltext(this.compayaddree.Text.Trim()) + "',idcard='" + sqltext(this.idcard.Text.Trim()) + "',email='" + sqltext(this.email.Text.Trim()) + "',qq='" + sqltext(this.qq.Text.Trim()) + "',msn='" + sqltext(this.msn.Text.Trim()) + "',web='" + sqltext(this.web.Text.Trim()) + "',tel='" + sqltext(this.tel.Text.Trim()) + "',reckoning_addre='" + sqltext(this.reckoning_addre.Text.Trim()) + "',reckoning_youbian='" + sqltext(this.reckoning_youbian.Text.Trim()) + "',reckoning_name='" + sqltext(this.reckoning_name.Text.Trim()) + "',money=" + sqlmoney(this.money.SelectedValue) + " where userid='" + sqltext(this.userid) + "'";
            string str2 = new shopfanction().fanctiondatabase(fantionsql);
            if (str2 == "ok")
            {
                base.Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!", "editstone.aspx"));
                base.Response.End();
            }
            else
            {
                this.ERR.Visible = true;
                this.ERR.Text = "在修改商家时出现以下错误:" + str2;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        public bool setisupdate
        {
            set
            {
                this.isupdate = value;
            }
        }

        public string setuserid
        {
            set
            {
                this.userid = value;
            }
        }
    }
}
