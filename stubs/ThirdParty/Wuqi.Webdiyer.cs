// Stand-in for Webdiyer's AspNetPager (Wuqi.Webdiyer, a third-party pager no registry serves).
// From RecordCount, PageSize and CurrentPageIndex (1-based, kept in view state) it renders
// first/previous, up to ten numbered pages around the current one, next/last. Links post back
// (Page.ClientScript.GetPostBackClientHyperlink) and raise PageChanged with NewPageIndex; with
// UrlPaging they are plain links carrying the page number in the query string (UrlPageIndexName).
using System;
using System.Web;
using System.Web.UI;
namespace Wuqi.Webdiyer
{
    public class PageChangedEventArgs : EventArgs
    {
        public PageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
        public int NewPageIndex { get; }
    }
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

    public class AspNetPager : System.Web.UI.WebControls.WebControl, IPostBackEventHandler
    {
        public AspNetPager() : base(HtmlTextWriterTag.Div) { }
        int Get(string k, int d) => ViewState[k] is int v ? v : d;
        public int RecordCount { get => Get("RecordCount", 0); set => ViewState["RecordCount"] = Math.Max(0, value); }
        public int PageSize { get => Get("PageSize", 10); set => ViewState["PageSize"] = value > 0 ? value : 10; }
        public int CurrentPageIndex { get => Get("CurrentPageIndex", 1); set => ViewState["CurrentPageIndex"] = value; }
        public int PageCount => (RecordCount + PageSize - 1) / PageSize;
        /// <summary>Links carry the page in the query string instead of posting back (set in markup).</summary>
        public bool UrlPaging { get => ViewState["UrlPaging"] is bool b && b; set => ViewState["UrlPaging"] = value; }
        public string UrlPageIndexName { get => ViewState["UrlPageIndexName"] as string ?? "page"; set => ViewState["UrlPageIndexName"] = value; }

        public event PageChangedEventHandler PageChanged;
        protected virtual void OnPageChanged(PageChangedEventArgs e) => PageChanged?.Invoke(this, e);

        public void RaisePostBackEvent(string eventArgument)
        {
            if (int.TryParse(eventArgument, out int n) && n >= 1 && n <= Math.Max(1, PageCount)) OnPageChanged(new PageChangedEventArgs(n));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && !UrlPaging) Page.ClientScript.GetPostBackEventReference(this, ""); // needs __doPostBack
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            int count = PageCount, cur = Math.Min(Math.Max(1, CurrentPageIndex), Math.Max(1, count));
            if (count == 0) return;
            int first = Math.Max(1, Math.Min(cur - 4, count - 9)), last = Math.Min(count, first + 9);
            Link(w, 1, "首页", cur > 1); Link(w, cur - 1, "上一页", cur > 1);
            for (int i = first; i <= last; i++) Link(w, i, i.ToString(), i != cur);
            Link(w, cur + 1, "下一页", cur < count); Link(w, count, "尾页", cur < count);
        }

        void Link(HtmlTextWriter w, int page, string text, bool enabled)
        {
            if (!enabled) { w.Write("<span>" + text + "</span> "); return; }
            w.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Href(page)) + "\">" + text + "</a> ");
        }

        string Href(int page)
        {
            if (!UrlPaging) return Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString());
            var q = HttpUtility.ParseQueryString(Page.Request.Url.Query);
            q[UrlPageIndexName] = page.ToString();
            return Page.Request.Path + "?" + q;
        }
    }
}
