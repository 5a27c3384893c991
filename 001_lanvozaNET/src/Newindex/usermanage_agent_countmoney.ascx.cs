/*
 * Sums the money column of lanvoza_advanceXX for the session member's rows that have a fixed text
 * value, and shows the result as currency. The type property picks the range: 0 is all time, 1 is
 * the last day days up to now, and 2 is between fromdate and todate. With autoload on, the sum is
 * computed on first load only. Otherwise the host sets the properties and calls
 * lanvoza_rebind_money.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
    /// <summary>
    ///	usermanage_agent_countmoney 的摘要说明。
    /// </summary>
    public class usermanage_agent_countmoney : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal agentmoney;
        /// <summary>
        /// Accepts 0, 1 or 2. Any other value runs no query, so money keeps its last value, which
        /// is null at first.
        /// </summary>
        int thetype = 0;
        /// <summary>
        /// Length of the window in days for type 1; the default is 7.
        /// </summary>
        int theday = 7;
        string thefromdate;
        string thetodate;
        /// <summary>
        /// When autoload is false the host must call lanvoza_rebind_money itself, as the date
        /// search button does.
        /// </summary>
        bool theautoload = true;
        /// <summary>
        /// Holds the result of the last sum query and is null until a query runs.
        /// </summary>
        object money;
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (theautoload)
            {
                // 在此处放置用户代码以初始化页面
                if (!this.Page.IsPostBack)
                {
                    bindagentcount();
                }
            }

        }

        /// <summary>
        /// 每次绑定
        /// </summary>
        private void bindagentcount() 
        {
            // Without a session id nothing is queried and the Literal keeps its markup text.
            if (Session["id"] != null)
            {
                //本月提成计算
                shopfanction thisshopfanction = new shopfanction();
                switch (this.thetype)
                {
                    //所有提成
                    case 0:
                        money = thisshopfanction.fantionGetvalue_object("select sum(money) from lanvoza_advanceXX where text='代理提成' and userid=" + Session["id"].ToString());
                        break;
                    case 1:
                        // Example: with day 7 the condition keeps rows after now minus 7 days and
                        // before now, with both bounds exclusive.
                        money = thisshopfanction.fantionGetvalue_object("select sum(money) from lanvoza_advanceXX where text='代理提成' and userid=" + Session["id"].ToString() + " and (datetime<getdate() and datetime>dateadd(day,-" + this.theday + ",getdate()))");
                        break;
                    case 2:
                        // Both dates must be non-empty; otherwise no query runs and money keeps
                        // its previous value.
                        if (thefromdate != null && thetodate != null && thefromdate != "" && thetodate!="")
                        {
                            // Both bounds are exclusive, unlike the ledger list's >= and <=
                            // filters. Single quotes in the dates are doubled.
                            money = thisshopfanction.fantionGetvalue_object("select sum(money) from lanvoza_advanceXX where text='代理提成' and userid=" + Session["id"].ToString() + " and (datetime<'" + thetodate.Replace("'", "''") + "' and datetime>'" + thefromdate.Replace("'", "''") + "')");
                        }
                        break;

                }
                if (money != null)
                {
                    // The cast expects the scalar as a Decimal. "c" formats it with the current
                    // culture's currency format.
                    agentmoney.Text = ((Decimal)money).ToString("c");
                }
                else
                {
                    agentmoney.Text = "无记录";
                }
            }
        
        }
        /// <summary>
        /// 设置类型
        /// </summary>
        public int type
        {
            set
            { 
                // Selects the range mode that bindagentcount switches on.
                thetype = value;
            }
            get 
            {
                return thetype;
            }

        }
        /// <summary>
        /// 设置天数范围 (小等于today ,today-day)
        /// </summary>
        public int day
        {
            set
            {
                // Used only when the type is 1.
                theday = value;
            }
            get
            {
                return theday;
            }

        }
        public string fromdate
        {
            set
            {
                // Start date for type 2. It is compared as text, so it must be a form the database
                // accepts as a date.
                thefromdate = value;
            }
            get
            {
                return thefromdate;
            }

        }
        public string todate
        {
            set
            {
                // End date for type 2; both dates are needed for a query to run.
                thetodate = value;
            }
            get
            {
                return thetodate;
            }

        }
        /// <summary>
        /// 刷新金额
        /// </summary>
        public void lanvoza_rebind_money()
        {
            // Recomputes from the current property values, regardless of autoload or postback
            // state.
            bindagentcount();
        }

        /// <summary>
        /// 是否自动按设置查询
        /// </summary>
        public bool autoload
        {
            set
            {
                // Must be set before Load to have any effect, because Page_Load reads it.
                theautoload = value;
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
            this.Load += new System.EventHandler(this.Page_Load);

        }

    }
}
