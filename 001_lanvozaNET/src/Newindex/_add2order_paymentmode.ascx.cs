/*
 * Lists the payment modes available for a given payment area and pay type as a radio list,
 * appending each mode's fee to its label. lanvoza_set_myshop, and paytype if it should differ from
 * 0, must be set before lanvoza_bind_list, which add2order_paymentarea calls when its own
 * selection changes. On a selection change the handler rebinds add2order_delivergoods for the
 * chosen mode and area. It then enables add2order_click when delivery options exist. Otherwise it
 * disables add2order_click and writes an error into usermanage_err, picked by how far up the area,
 * mode and delivery chain the lists are empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.Newindex.cs;

namespace lanvoza.NET.Newindex
{
    public class add2order_paymentmode : myascx
    {
        protected RadioButtonList paymentmode;
        private shopfanction myshop;
        /// <summary>
        /// Value placed in the query's paytype filter; it stays 0 until the paytype setter runs.
        /// </summary>
        private int thepaytype = 0;
        private void Page_Load(object sender, EventArgs e)
        {

        }

        public shopfanction lanvoza_set_myshop
        {
            set { myshop = value; }
        }

        public void lanvoza_bind_list(string paymentareaid)
        {
            // A non-numeric id becomes empty, and a null or empty id puts the pattern '%,,%' into
            // the area filter.
            if (!string.IsNullOrEmpty(paymentareaid) && !hishopcheck.hishopcheck_isnum(paymentareaid))
            {
                paymentareaid = "";
            }
            hishopcheck hishopcheckmoney = new hishopcheck();
            decimal myyufukuan = 0;
            // The balance stays 0 for anonymous visitors. With a session id it is fetched through
            // hishoppass_getUserAdvance and shown to two decimals in the label of type-5 modes.
            if (Session["id"] != null && Session["id"].ToString() != "")
            {
                myyufukuan = hishopcheckmoney.hishoppass_getUserAdvance(Session["id"].ToString());
            }
            paymentmode.DataTextField = "name";
            paymentmode.DataValueField = "id";
            // areaid and paytype hold comma-wrapped lists, so like '%,3,%' matches area 3 in
            // ',1,3,7,' but not in ',13,'.
            paymentmode.DataSource = myshop.fanctiondataset("select id,CASE type WHEN 5 THEN name+' (您的预付款余额:" + myyufukuan.ToString("f2") + ")' ELSE name END as name from lanvoza_paymentmode where areaid like '%," + paymentareaid + ",%' and paytype like '%," + thepaytype.ToString() + ",%' and visible=1");
            paymentmode.DataBind();
            Object[] objs = new object[2];
            foreach (System.Web.UI.WebControls.ListItem li in paymentmode.Items)
            {
                // One extra query per listed mode fetches its fee and whether the fee is a
                // percentage.
                objs = myshop.fantionGetvalues_object("select paymoney,isbai from lanvoza_paymentmode where id=" + li.Value, 2);
                // A fee of 12.5 renders as 12.50% when isbai is true, and otherwise as 12.5 in the
                // server culture's currency format; a zero or null fee adds nothing.
                if (objs[0] != null && ((decimal)objs[0]) > 0)
                {
                    if ((bool)objs[1])
                    {
                        li.Text += "(手续费:<font class='goodsmoney2'>" + ((decimal)objs[0]).ToString(".00") + "%</font>)";
                    }
                    else
                    {
                        li.Text += "(手续费:<font class='goodsmoney2'>" + ((decimal)objs[0]).ToString("C") + "</font>)";
                    }
                }
            }
            // Preselecting the first mode gives lanvoza_get_paymentmodeid and the cascade a value
            // to work with.
            if (paymentmode.Items.Count > 0)
            {
                paymentmode.Items[0].Selected = true;
            }
        }
        public int paytype
        {
            set { thepaytype = value; }
        }

        public int lanvoza_get_paymentmodecount
        {
            get { return paymentmode.Items.Count; }
        }
        public string lanvoza_get_paymentmodeid
        {
            get
            {
                return paymentmode.SelectedValue;
            }
        }

        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    paymentmode.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    paymentmode.RepeatDirection = RepeatDirection.Vertical;
                }
            }
        }
        public int listnum
        {
            set { paymentmode.RepeatColumns = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.paymentmode.SelectedIndexChanged += new System.EventHandler(this.paymentmode_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        public void lanvoza_SelectedIndexChanged()
        {
            paymentmode_SelectedIndexChanged(this.paymentmode, EventArgs.Empty);
        }
        private void paymentmode_SelectedIndexChanged(object sender, EventArgs e)
        {
 
            // The handler does nothing unless both the delivery control and the area control are
            // on the page.
            if (Page.FindControl("add2order_delivergoods") != null && Page.FindControl("add2order_paymentarea") != null)
            {
                add2order_delivergoods hi_add2order_delivergoods = (add2order_delivergoods)Page.FindControl("add2order_delivergoods");
                add2order_paymentarea hi_add2order_paymentarea = (add2order_paymentarea)Page.FindControl("add2order_paymentarea");
                hi_add2order_delivergoods.lanvoza_bind_list(paymentmode.SelectedValue, hi_add2order_paymentarea.lanvoza_get_paymentareaid);
                usermanage_err hi_usermanage_err = null;
                if (Page.FindControl("usermanage_err") != null)
                {
                    hi_usermanage_err = (usermanage_err)Page.FindControl("usermanage_err");
                }
                // No delivery options: err_4 is used when modes exist, err_5 when only areas
                // exist, and err_6 when there are no areas either.
                if (hi_add2order_delivergoods.lanvoza_get_delivergoodscount <= 0)
                {
                    if (Page.FindControl("add2order_click") != null)
                    {
                        add2order_click hi_add2order_click = (add2order_click)Page.FindControl("add2order_click");
                        hi_add2order_click.lanvoza_get_set_isokEnabled = false;
                    }
                    if (hi_usermanage_err != null)
                    {
                        if (lanvoza_get_paymentmodecount > 0)
                        {
                            hi_usermanage_err.lanvoza_set_err = rm.GetString("err_4");
                        }
                        else if (hi_add2order_paymentarea.lanvoza_get_paymentareacount > 0)
                        {
                            hi_usermanage_err.lanvoza_set_err = rm.GetString("err_5");
                        }
                        else
                        {
                            hi_usermanage_err.lanvoza_set_err = rm.GetString("err_6");
                        }
                    }
                }
                else
                {
                    // The error text is cleared only when add2order_click is found.
                    if (Page.FindControl("add2order_click") != null)
                    {
                        add2order_click hi_add2order_click = (add2order_click)Page.FindControl("add2order_click");
                        hi_add2order_click.lanvoza_get_set_isokEnabled = true;
                        if (hi_usermanage_err != null)
                        {
                            hi_usermanage_err.lanvoza_set_err = "";
                        }
                    }
                }


            }
        }
        /// <summary>
        /// Turning this on makes a user's change post back and raise
        /// paymentmode_SelectedIndexChanged on the server.
        /// </summary>
        public bool lanvoza_set_isAutoPostBack
        {
            set { paymentmode.AutoPostBack = value; }

        }
    }
}
