/*
 * Lets the user whose id is in Session["userid"] choose where an order ships, and saves that
 * choice to the lanvoza_usermore table. A radio list offers the "-1" entry, which copies the
 * add2order_fukuan_* controls, then each of the user's saved rows, then "0" for a new entry.
 * Page_Load finds the sibling field controls by ID, and lanvoza_set_myshop supplies the database
 * helper. lanvoza_bind_consignee fills the list and runs the selection handler, which fills,
 * enables or disables those fields. Reading lanvoza_get_consignee then inserts or updates the row
 * and yields its id. myshop must be set before binding or reading, and any field control missing
 * from the page is skipped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
    public class add2order_consignee : lanvoza.NET.Newindex.cs.myascx
    {
        /// <summary>
        /// Holds the values "-1", saved row ids, or "0"; both the selection handler and
        /// lanvoza_get_consignee branch on the selected value.
        /// </summary>
        protected RadioButtonList consignee;

        /// <summary>
        /// Keeps a reference to each field control found on the page by ID. A control absent from
        /// the page leaves its field null, and every later use checks for null first. The
        /// postal-code control is looked up under the ID add2order_consignee_postalcode.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (Page.FindControl("add2order_consignee_name") != null)
            {
                acname = (add2order_consignee_name)Page.FindControl("add2order_consignee_name");
            }
            if (Page.FindControl("add2order_consignee_postalcode") != null)
            {
                acyoubian = (add2order_consignee_youbian)Page.FindControl("add2order_consignee_postalcode");
            }
            if (Page.FindControl("add2order_consignee_mail") != null)
            {
                acmail = (add2order_consignee_mail)Page.FindControl("add2order_consignee_mail");
            }
            if (Page.FindControl("add2order_consignee_tel") != null)
            {
                actel = (add2order_consignee_tel)Page.FindControl("add2order_consignee_tel");
            }
            if (Page.FindControl("add2order_consignee_address") != null)
            {
                acaddress = (add2order_consignee_address)Page.FindControl("add2order_consignee_address");
            }
            if (Page.FindControl("add2order_consignee_qq") != null)
            {
                acqq = (add2order_consignee_qq)Page.FindControl("add2order_consignee_qq");
            }
        }
        /// <summary>
        /// ปจึรส๔ะลตฤทฝฯ๒
        /// </summary>
        public int fangxiang
        {
            set 
            {
                // Any value other than 1, including 0, lays the options out vertically.
                if (value == 1)
                {
                    this.consignee.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    this.consignee.RepeatDirection = RepeatDirection.Vertical;
                }
            }
        }
        public int listnum
        {
            set 
            {
                this.consignee.RepeatColumns = value; 
            }
        }
        /// <summary>
        /// ษ่ึรมห shopfanctionภเตฤหตัม
        /// </summary>
        public lanvoza.NET.shop.shopfanction lanvoza_set_myshop
        {
            set
            {
                // Must be set before lanvoza_bind_consignee, lanvoza_get_consignee or selecting a
                // saved row, because all of them query through myshop.
                myshop = value;
            }
        }
        /// <summary>
        /// ฝจม๗วืสีตฤส
        /// </summary>
        public void lanvoza_bind_consignee()
        {
            consignee.DataTextField = "name";
            consignee.DataValueField = "id";
            // Reads the id and name of every saved row for Session["userid"]; a missing session
            // value makes ToString throw before any query runs.
            consignee.DataSource = myshop.fanctiondataset("select id,name from lanvoza_usermore where userid='" +Session["userid"].ToString()+"'");
            consignee.DataBind();
            // Added after DataBind, which replaces the items: the "-1" entry goes first and the
            // "0" entry last, so a user with two saved rows gets four options.
            ListItem tong = new ListItem("同付款人", "-1");
            this.consignee.Items.Insert(0, tong);
            this.consignee.Items.Add(new ListItem("新收货人", "0"));
            if (this.consignee.Items.Count > 0)
            {
                // Preselects the "-1" entry; the list always holds at least the two entries added
                // above.
                this.consignee.Items[0].Selected = true;
            }
            // Setting Selected in code raises no SelectedIndexChanged, so the handler is called
            // directly to fill the fields. It uses the references Page_Load stored and skips any
            // that are still null.
            consignee_SelectedIndexChanged(this.consignee, EventArgs.Empty);
        }
        public string lanvoza_get_consignee
        {
            get
            {
                // Returned unchanged when the "-1" entry is selected, so nothing is written in
                // that case.
                string g="-1";//ทตปุµฤ
                if (consignee.SelectedValue != "-1")//ตฑัก(อฌธถฟ๎ศหภํ)ตฤสฑบ๒
                {
                    // Each SET fragment (n, address, m, tell, youbian, qq) is either empty or ends
                    // in a comma; the matching value strings feed the insert.
                    string n="";
                    string youbian = "";
                    string m = "";
                    string tell="";
                    string address="";
                    string names="";
                    string qq="";
                    // Postal code and qq go into the SQL unquoted, so their default is the literal
                    // null rather than an empty string.
                    string youbianvalues = "null";
                    string tels="";
                    string addresss="";
                    string mails="";
                    string qqs="null";
                    if (acaddress!=null)
                    {
                        addresss = acaddress.lanvoza_get_set_consignee_address;
                        address = "address='" + addresss + "',";
                    }
                    if (acmail != null)
                    {
                        mails = acmail.lanvoza_get_set_consignee_mail;
                        m = "mail='" + mails + "',";
                    }
                    if (acname != null)
                    {
                        names = acname.lanvoza_set_consignee_name;
                        n = "name='" + names + "',";
                    }
                    if (actel != null)
                    {
                        tels = actel.lanvoza_get_set_consignee_tel;
                        tell = "tel='" + tels + "',";
                    }
                    if (acyoubian != null)
                    {
                        youbianvalues = acyoubian.lanvoza_get_set_consignee_youbian;
                        // Empty or non-digit input becomes null for an insert and drops youbian
                        // from an update. So "12a" keeps the stored value, while "100080" adds
                        // youbian=100080, to the SET list.
                        if (youbianvalues == "" || !isdigits(youbianvalues))
                        {
                            youbianvalues = "null";
                        }
                        else
                        {
                            youbian = "youbian=" + youbianvalues + ",";
                        }
                    }
                    else
                    {
                        youbianvalues = "null";
                    }
                    if (acqq != null)
                    {
                        qqs = acqq.lanvoza_get_set_consignee_qq;
                        // Same rule as the postal code: only a digits-only qq is written,
                        // unquoted; anything else gives null on insert and no change on update.
                        if (qqs == "" || !isdigits(qqs))
                        {
                            qqs = "null";
                        }
                        else
                        {
                            qq = "qq=" + qqs + ",";
                        }
                    }
                    if (consignee.SelectedValue == "0")//ะยข๙
                    {
                        // The trailing select @@identity makes fantionGetvalue return the new
                        // row's id, which becomes the result. String fields whose controls are
                        // missing are inserted as empty strings.
                        string sq = "insert into lanvoza_usermore (userid,name,youbian,address,tel,mail,qq) values ('" +Session["userid"].ToString()+ "','" + names + "'," + youbianvalues + ",'" + addresss + "','" + tels + "','" + mails + "'," + qqs + ") select @@identity";
                        g = myshop.fantionGetvalue(sq);
                    } 
                    else  //ธ๚ธฤ
                    {
                        // The fixed userid=userid ends the SET list, absorbing the last fragment's
                        // comma and keeping the clause valid when every fragment is empty. With
                        // only name x and tel 123 the statement is update lanvoza_usermore set
                        // name='x',tel='123',userid=userid where id=7.
                        myshop.fanctiondatabase("update lanvoza_usermore set " + n + address + m + tell + youbian + qq + "userid=userid where id=" + consignee.SelectedValue);
                        g = consignee.SelectedValue;
                    }
                   
                }
                return g;//ทตปุid ป๒ฟีด๓ะกฑ์สถ
            }
        }

        /// <summary>
        /// Checks that a value holds digits only
        /// </summary>
        private static bool isdigits(string value)
        {
            // Null and empty count as not digits, so both callers fall back to null.
            if (value == null || value.Length == 0)
            {
                return false;
            }
            foreach (char c in value)
            {
                // Only ASCII 0 to 9 pass; "-5", "1.5" and full-width digits fail, so the unquoted
                // value is always a bare number.
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// ต๗ำรมหcs.dllภเตฤหตัม
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Runs after InitializeComponent has attached Page_Load and the list's change handler,
            // so both are in place before Load and postback change events are raised.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.consignee.SelectedIndexChanged += new EventHandler(this.consignee_SelectedIndexChanged);
            this.Load += new EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Fills the field controls and enables or disables them to match the selected entry. It is
        /// raised on a postback change and also called directly by lanvoza_bind_consignee.
        /// </summary>
        private void consignee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For "-1", each present field is disabled along with its validators. It takes the
            // matching add2order_fukuan_* value when that control exists, and otherwise keeps its
            // current text.
            if (consignee.SelectedValue == "-1")
            {
                if (acaddress != null)
                {
                    acaddress.lanvoza_set_enabled = false;
                    if (Page.FindControl("add2order_fukuan_address") != null)
                    {
                        add2order_fukuan_address af = (add2order_fukuan_address)Page.FindControl("add2order_fukuan_address");
                        acaddress.lanvoza_get_set_consignee_address = af.lanvoza_get_set_fukuan_address;
                    }
                }
                if (acmail != null)
                {
                    acmail.lanvoza_set_enabled = false;
                    if (Page.FindControl("add2order_fukuan_mail") != null)
                    {
                        add2order_fukuan_mail af = (add2order_fukuan_mail)Page.FindControl("add2order_fukuan_mail");
                        acmail.lanvoza_get_set_consignee_mail = af.lanvoza_get_set_mail;
                    }
                }
                if (acname != null)
                {
                    acname.lanvoza_set_enabled = false;
                    if (Page.FindControl("add2order_fukuan_name") != null)
                    {
                        add2order_fukuan_name af = (add2order_fukuan_name)Page.FindControl("add2order_fukuan_name");
                        acname.lanvoza_set_consignee_name = af.lanvoza_set_fukuan_name;
                    }
                }
                if (actel != null)
                {
                    actel.lanvoza_set_enabled = false;
                    if (Page.FindControl("add2order_fukuan_tel") != null)
                    {
                        add2order_fukuan_tel af = (add2order_fukuan_tel)Page.FindControl("add2order_fukuan_tel");
                        actel.lanvoza_get_set_consignee_tel = af.lanvoza_get_set_fukuan_tel;
                    }
                }
                if (acyoubian != null)
                {
                    if (Page.FindControl("add2order_fukuan_postalcode") != null)
                    {
                        add2order_fukuan_youbian af = (add2order_fukuan_youbian)Page.FindControl("add2order_fukuan_postalcode");
                        acyoubian.lanvoza_get_set_consignee_youbian = af.lanvoza_get_set_fukuan_youbian;
                    }
                    acyoubian.lanvoza_set_enabled = false;
                }
                if (acqq != null)
                {
                    if (Page.FindControl("add2order_fukuan_qq") != null)
                    {
                        add2order_fukuan_qq af = (add2order_fukuan_qq)Page.FindControl("add2order_fukuan_qq");
                        acqq.lanvoza_get_set_consignee_qq= af.lanvoza_get_qq;
                    }
                    acqq.lanvoza_set_enabled = false;
                }
            }
            else
            {
                // Stays null for "0", so each field is enabled and cleared for a new entry.
                string[] gd = null;
                if (consignee.SelectedValue != "0")//ฒปตฑักะยข๙ตฤสฑบ๒
                {
                    // The column order fixes the indexes used below: 0 name, 1 youbian, 2 address,
                    // 3 tel, 4 mail, 5 qq.
                    gd = myshop.fantionGetvalues("select name,youbian,address,tel,mail,qq  from lanvoza_usermore where id=" + consignee.SelectedValue);
                }
                if (acaddress != null)
                {
                    acaddress.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        acaddress.lanvoza_get_set_consignee_address = gd[2];
                    }
                    else
                    {
                        acaddress.lanvoza_get_set_consignee_address = "";
                    }
                }
                if (acmail != null)
                {
                    acmail.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        acmail.lanvoza_get_set_consignee_mail = gd[4];
                    }
                    else
                    {
                        acmail.lanvoza_get_set_consignee_mail = "";
                    }
                }
                if (acname != null)
                {
                    acname.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        acname.lanvoza_set_consignee_name = gd[0];
                    } 
                    else
                    {
                        acname.lanvoza_set_consignee_name = "";
                    }
                }
                if (actel != null)
                {
                    actel.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        actel.lanvoza_get_set_consignee_tel = gd[3];
                    } 
                    else
                    {
                        actel.lanvoza_get_set_consignee_tel = "";
                    }
                }
                if (acyoubian != null)
                {
                    acyoubian.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        acyoubian.lanvoza_get_set_consignee_youbian = gd[1];
                    }
                    else
                    {
                        acyoubian.lanvoza_get_set_consignee_youbian = "";
                    }
                }
                if (acqq != null)
                {
                    acqq.lanvoza_set_enabled = true;
                    if (gd != null)
                    {
                        acqq.lanvoza_get_set_consignee_qq = gd[5];
                    }
                    else
                    {
                        acqq.lanvoza_get_set_consignee_qq = "";
                    }
                }
            }
        }
        #region ะ้าช
        /// <summary>
        /// Database helper supplied through lanvoza_set_myshop; it stays null until then.
        /// </summary>
        private lanvoza.NET.shop.shopfanction myshop;
        
        /// <summary>
        /// References found in Page_Load; each is null when the page lacks that control.
        /// </summary>
        private add2order_consignee_name acname;
        private add2order_consignee_youbian acyoubian;
        private add2order_consignee_mail acmail;
        private add2order_consignee_tel actel;
        private add2order_consignee_address acaddress;
        private add2order_consignee_qq acqq;
        #endregion
    }
}
