// Stand-in for a third-party component that no registry serves (see README).
using System;
using System.Data;
namespace Wuqi.Webdiyer
{
    public class PageChangedEventArgs : EventArgs { public int NewPageIndex { get; } }
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);
    public class AspNetPager : System.Web.UI.WebControls.WebControl
    {
        public int RecordCount { get; set; } public int PageSize { get; set; } public int CurrentPageIndex { get; set; }
        public int PageCount { get; }
        public event PageChangedEventHandler PageChanged;
    }
}
