/*
 * Shows the visible payment areas as a radio list and drives the order form's dependent controls
 * when the chosen area changes. The host must set lanvoza_set_myshop before calling
 * lanvoza_bind_list, which loads the areas and preselects the first. A selection change rebinds
 * the add2order_paymentmode control for that area. If that control returns modes, this one enables
 * add2order_click's lanvoza_get_set_isokEnabled and cascades into the payment-mode handler. If it
 * returns none, this one disables that flag and writes an error into usermanage_err. Each sibling
 * control is looked up by ID on the Page and skipped when it is absent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.hishopascx;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.Newindex.cs;


namespace lanvoza.NET.Newindex
{
    public class add2order_paymentarea : myascx
    {
        protected RadioButtonList paymentarea;
        /// <summary>
        /// Supplied by the host page and null until lanvoza_set_myshop is assigned, so
        /// lanvoza_bind_list must come after it.
        /// </summary>
        private shopfanction myshop;

        private void Page_Load(object sender, EventArgs e)
        {

        }
        public shopfanction lanvoza_set_myshop
        {
            set { myshop = value; }
        }

        public void lanvoza_bind_list()
        {
            paymentarea.DataTextField = "area";
            paymentarea.DataValueField = "id";
            paymentarea.DataSource = myshop.fanctiondataset("select id,area from lanvoza_paymentarea where visible=1");
            paymentarea.DataBind();
            // Selecting index 0 gives lanvoza_get_paymentareaid a value right after binding; with
            // no rows, SelectedValue stays empty.
            if (paymentarea.Items.Count > 0)
            {
                paymentarea.Items[0].Selected = true;
            }
        }
        public string lanvoza_get_paymentareaid
        {
            get
            {
                return paymentarea.SelectedValue;
            }
        }

        public int lanvoza_get_paymentareacount
        {
            get { return paymentarea.Items.Count; }
        }
        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    paymentarea.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    paymentarea.RepeatDirection = RepeatDirection.Vertical;
                }
            }
        }
        public int listnum
        {
            set { paymentarea.RepeatColumns = value; }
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
            this.paymentarea.SelectedIndexChanged += new System.EventHandler(this.paymentarea_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        /// <summary>
        /// Runs the same handler without a client event, for example right after lanvoza_bind_list
        /// when nothing was posted back.
        /// </summary>
        public void lanvoza_SelectedIndexChanged()
        {
            paymentarea_SelectedIndexChanged(this.paymentarea, EventArgs.Empty);
        }
        private void paymentarea_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Page.FindControl("add2order_paymentmode") != null)
            {
                add2order_paymentmode hi_add2order_paymentmode = (add2order_paymentmode)Page.FindControl("add2order_paymentmode");
                hi_add2order_paymentmode.lanvoza_bind_list(lanvoza_get_paymentareaid);
                // Modes exist for this area, so ordering is enabled and the payment-mode handler
                // runs to rebind the delivery list for the first mode.
                if (hi_add2order_paymentmode.lanvoza_get_paymentmodecount > 0)
                {
                    if (Page.FindControl("add2order_click") != null)
                    {
                        add2order_click hi_add2order_click = (add2order_click)Page.FindControl("add2order_click");
                        hi_add2order_click.lanvoza_get_set_isokEnabled = true;
                    }
                    hi_add2order_paymentmode.lanvoza_SelectedIndexChanged();
                }
                else
                {
                    if (Page.FindControl("add2order_click") != null)
                    {
                        add2order_click hi_add2order_click = (add2order_click)Page.FindControl("add2order_click");
                        hi_add2order_click.lanvoza_get_set_isokEnabled = false;
                    }
                    if (Page.FindControl("usermanage_err") != null)
                    {
                        usermanage_err hi_usermanage_err = (usermanage_err)Page.FindControl("usermanage_err");
                        // No modes came back: err_2 is used when areas exist but this one offers
                        // no mode, and err_3 when there are no areas at all.
                        if (lanvoza_get_paymentareacount > 0)
                        {
                            hi_usermanage_err.lanvoza_set_err = rm.GetString("err_2");
                        }
                        else
                        {
                            hi_usermanage_err.lanvoza_set_err = rm.GetString("err_3");
                        }
                    }

                }
            }
        }
    }
}
