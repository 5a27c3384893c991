/*
 * Drives the date-range commission total. It finds the two date pickers and the money control by
 * id and hides the money control on every load. On first load it fills the pickers with a range
 * from one month ago to today. Either button shows the money control, switches it to date-range
 * mode and recomputes the sum for the chosen dates.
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
    /// <summary>
    ///	usermanage_agent_selectdate_click 的摘要说明。
    /// </summary>
    public class usermanage_agent_selectdate_click : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button Button1;

        private System_SelectFromdate ssfdate;
        private System_SelectTodate sstdate;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        private usermanage_agent_countmoney uacmoney;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (this.Page.FindControl("System_SelectFromdate") != null)
            {
                ssfdate = (System_SelectFromdate)this.Page.FindControl("System_SelectFromdate");
            }
            if (this.Page.FindControl("System_SelectTodate") != null)
            {
                sstdate = (System_SelectTodate)this.Page.FindControl("System_SelectTodate");
            }
            if (this.Page.FindControl("usermanage_agent_countmoney") != null)
            {
                uacmoney = (usermanage_agent_countmoney)this.Page.FindControl("usermanage_agent_countmoney");
                // Hidden on every request, so the total appears only on a button postback, which
                // shows it again.
                uacmoney.Visible = false;
            }
            if (!this.Page.IsPostBack)
            {
                //设置默认起始日期
                DateTime thisdatetime = System.DateTime.Now;
                // AddMonths keeps the day but clamps it to the end of the month, so the 31st
                // becomes the 30th when the previous month has 30 days.
                thisdatetime = thisdatetime.AddMonths(-1);//上个月

                if (ssfdate != null)
                {
                    ssfdate.lanvoza_get_fromdate = thisdatetime.ToString("yyyy-MM-dd");
                }
                if (sstdate != null)
                {
                    sstdate.lanvoza_get_todate = System.DateTime.Now.ToString("yyyy-MM-dd");
                }
            }

        }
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            onclick();

        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            onclick();
        }

        private void onclick()
        {
            // All three controls must be present; otherwise nothing happens and the money control
            // stays hidden.
            if (ssfdate != null && sstdate != null && uacmoney != null)
            {
                uacmoney.Visible = true;

                // Type 2 sums between the two picker dates, with both bounds exclusive.
                uacmoney.type = 2;
                uacmoney.fromdate = ssfdate.lanvoza_get_fromdate;
                uacmoney.todate = sstdate.lanvoza_get_todate;
                uacmoney.lanvoza_rebind_money();
            }

        }
        public string image
        {
            set
            {
                // Swaps the text button for the image button, which shows the resolved URL.
                Button1.Visible = false;
                ImageButton1.Visible = true;
                ImageButton1.ImageUrl = Page.ResolveUrl(value);
            
            
            }
        }
    }
}
