/*
 * Two parallel sets of year, month, day and hour drop-downs let a page pick two date-times, one
 * set prefixed now and one not, and each set is read back as a DateTime with minutes and seconds
 * zero. The host page must set isedit, senddbdate and senddbnowdate before Load runs, because
 * Page_Load reads them only on the first request to preselect stored values; otherwise both sets
 * start on today's date. Changing a month rebinds that set's day list to the month's length, and
 * getdate and getnowdate parse the selected item texts on demand.
 */
namespace lanvoza.NET.hishopadministrator
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public abstract class select_datetime : UserControl
    {
        /// <summary>
        /// dbdate feeds the unprefixed lists and dbnowdate the now-prefixed lists, but only when
        /// thisedit is true on the first request.
        /// </summary>
        protected DateTime dbdate;
        protected DateTime dbnowdate;
        protected DropDownList day;
        protected DropDownList month;
        protected DropDownList nowday;
        protected DropDownList nowmonth;
        protected DropDownList nowxiaoshi;
        protected DropDownList nowyear;
        protected Label nowdate;
        protected Label date;
        /// <summary>
        /// Set through isedit; Page_Load uses it to choose between preselecting the stored dates
        /// and preselecting today.
        /// </summary>
        protected bool thisedit = false;
        protected DropDownList xiaoshi;
        protected DropDownList year;

        /// <summary>
        /// Runs from OnInit, so the month handlers and Page_Load are attached before the Load stage
        /// of every request.
        /// </summary>
        private void InitializeComponent()
        {
            this.nowmonth.SelectedIndexChanged += new EventHandler(this.nowmonth_SelectedIndexChanged);
            this.month.SelectedIndexChanged += new EventHandler(this.month_SelectedIndexChanged);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Rebinds day with 1 to DaysInMonth for the selected year and month; for example, year
        /// 2024 and month 2 give 29 items. DataBind replaces the items, so the previous day choice
        /// is not kept. The local named year holds the day count, not a year.
        /// </summary>
        private void month_SelectedIndexChanged(object sender, EventArgs e)
        {
            int year = DateTime.DaysInMonth(Convert.ToInt32(this.year.SelectedItem.Text), Convert.ToInt32(this.month.SelectedItem.Text));
            ArrayList list = new ArrayList();
            for (int i = 1; i <= year; i++)
            {
                list.Add(i);
            }
            this.day.DataSource = list;
            this.day.DataBind();
        }

        /// <summary>
        /// Works like month_SelectedIndexChanged, but reads nowyear and nowmonth and rebinds
        /// nowday.
        /// </summary>
        private void nowmonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            int year = DateTime.DaysInMonth(Convert.ToInt32(this.nowyear.SelectedItem.Text), Convert.ToInt32(this.nowmonth.SelectedItem.Text));
            ArrayList list = new ArrayList();
            for (int i = 1; i <= year; i++)
            {
                list.Add(i);
            }
            this.nowday.DataSource = list;
            this.nowday.DataBind();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The lists are filled only on the first request; on postbacks their items come back
            // from view state, so the user's selections survive.
            if (!this.Page.IsPostBack)
            {
                ArrayList dataSource = new ArrayList();
                // Years 2003 through 2099 inclusive, 97 items; a stored or current year outside
                // that range has no item to select.
                for (int i = 2003; i < 2100; i++)
                {
                    dataSource.Add(i);
                }
                this.nowyear.DataSource = dataSource;
                this.nowyear.DataBind();
                this.year.DataSource = dataSource;
                this.year.DataBind();
                // Clearing is possible after DataBind because the drop-downs have already copied
                // the values into their own items; the same list is then reused for hours 0 to 23.
                dataSource.Clear();
                for (int j = 0; j < 24; j++)
                {
                    dataSource.Add(j);
                }
                this.nowxiaoshi.DataSource = dataSource;
                this.nowxiaoshi.DataBind();
                this.xiaoshi.DataSource = dataSource;
                this.xiaoshi.DataBind();
                dataSource.Clear();
                // Each stored part is turned into text so that FindByText can match it against the
                // bound item texts; every value must exist in its list, or FindByText returns
                // null.
                if (this.thisedit)
                {
                    string text = this.dbnowdate.Year.ToString();
                    string text2 = this.dbnowdate.Month.ToString();
                    string text3 = this.dbnowdate.Day.ToString();
                    string text4 = this.dbnowdate.Hour.ToString();
                    string text5 = this.dbdate.Year.ToString();
                    string text6 = this.dbdate.Month.ToString();
                    string text7 = this.dbdate.Day.ToString();
                    string text8 = this.dbdate.Hour.ToString();
                    this.nowyear.Items.FindByText(text).Selected = true;
                    this.nowmonth.Items.FindByText(text2).Selected = true;
                    // The day list has to be rebound for the stored month before its day is
                    // selected; for example, month 3 of 2024 gives items 1 to 31, so a stored day
                    // of 31 can be found.
                    int num2 = DateTime.DaysInMonth(Convert.ToInt32(text), Convert.ToInt32(text2));
                    for (int k = 1; k <= num2; k++)
                    {
                        dataSource.Add(k);
                    }
                    this.nowday.DataSource = dataSource;
                    this.nowday.DataBind();
                    this.nowday.Items.FindByText(text3).Selected = true;
                    this.nowxiaoshi.Items.FindByText(text4).Selected = true;
                    this.year.Items.FindByText(text5).Selected = true;
                    this.month.Items.FindByText(text6).Selected = true;
                    num2 = DateTime.DaysInMonth(Convert.ToInt32(text5), Convert.ToInt32(text6));
                    // Cleared again so that the second day list gets only its own month's days
                    // rather than both months appended.
                    dataSource.Clear();
                    for (int m = 1; m <= num2; m++)
                    {
                        dataSource.Add(m);
                    }
                    this.day.DataSource = dataSource;
                    this.day.DataBind();
                    this.day.Items.FindByText(text7).Selected = true;
                    this.xiaoshi.Items.FindByText(text8).Selected = true;
                }
                else
                {
                    // Both day lists share one list sized for the current month, for example 30
                    // items in a 30-day month.
                    for (int n = 1; n <= DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); n++)
                    {
                        dataSource.Add(n);
                    }
                    this.nowday.DataSource = dataSource;
                    this.nowday.DataBind();
                    this.day.DataSource = dataSource;
                    this.day.DataBind();
                    dataSource.Clear();
                    this.nowyear.Items.FindByText(DateTime.Now.Year.ToString()).Selected = true;
                    this.year.Items.FindByText(DateTime.Now.Year.ToString()).Selected = true;
                    // Months are found by value, so the month items' values must be the plain
                    // numbers 1 to 12.
                    this.nowmonth.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
                    this.month.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
                    this.nowday.Items.FindByText(DateTime.Now.Day.ToString()).Selected = true;
                    this.day.Items.FindByText(DateTime.Now.Day.ToString()).Selected = true;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Builds the date from the four selected item texts with minutes and seconds set to zero;
        /// an impossible combination such as day 31 in a 30-day month makes the DateTime
        /// constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime getdate
        {
            get
            {
                string text = this.year.SelectedItem.Text;
                string text2 = this.month.SelectedItem.Text;
                string text3 = this.day.SelectedItem.Text;
                string text4 = this.xiaoshi.SelectedItem.Text;
                return new DateTime(int.Parse(text), int.Parse(text2), int.Parse(text3), int.Parse(text4), 0, 0);
            }
        }

        /// <summary>
        /// Builds the date the same way from the now-prefixed lists.
        /// </summary>
        public DateTime getnowdate
        {
            get
            {
                string text = this.nowyear.SelectedItem.Text;
                string text2 = this.nowmonth.SelectedItem.Text;
                string text3 = this.nowday.SelectedItem.Text;
                string text4 = this.nowxiaoshi.SelectedItem.Text;
                return new DateTime(int.Parse(text), int.Parse(text2), int.Parse(text3), int.Parse(text4), 0, 0);
            }
        }

        /// <summary>
        /// Write-only, and it only takes effect if set before Load, since Page_Load reads thisedit
        /// only on the first request.
        /// </summary>
        public bool isedit
        {
            set
            {
                this.thisedit = value;
            }
        }

        /// <summary>
        /// Write-only input for edit mode, meant to be set together with senddbnowdate and isedit.
        /// </summary>
        public DateTime senddbdate
        {
            set
            {
                this.dbdate = value;
            }
        }

        public DateTime senddbnowdate
        {
            set
            {
                this.dbnowdate = value;
            }
        }
    }
}
