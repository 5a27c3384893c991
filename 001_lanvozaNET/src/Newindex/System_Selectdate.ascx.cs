using System;
using System.Web.UI.WebControls;
namespace lanvoza.NET.Newindex
{
    /// <summary>Date picker used by System_SelectFromdate, System_SelectTodate, add2order_senddate and bind_userselect: a yyyy-MM-dd date in one text box.</summary>
    public class System_Selectdate : System.Web.UI.UserControl
    {
        protected TextBox datetime;
        protected CompareValidator datetime_check;

        public string lanvoza_getdatetime
        {
            get
            {
                DateTime d;
                string s = datetime.Text.Trim();
                return DateTime.TryParse(s, out d) ? d.ToString("yyyy-MM-dd") : s;
            }
            set { datetime.Text = value; }
        }
    }
}
