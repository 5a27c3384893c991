/*
 * Builds the member link bar. When the session marks a logged-in user it writes order, favourite,
 * order-search and logout links. Otherwise it writes login and register links that carry a return
 * URL. All link texts come from the resource set loaded by lanvoza_bind_rm, which must run before
 * rm is read.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;
    using lanvoza.NET.Newindex.cs;
    using System.Resources;

    public class gwc_message : myascx
    {
        protected System.Web.UI.WebControls.Literal message;
        private void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, ahead of the IsPostBack check, so rm is ready for both
            // branches.
            lanvoza_bind_rm("gwc_message_lanvoza", typeof(gwc_message).Assembly);
            if (!Page.IsPostBack)
            {
                // Because of the && order, isok is read only when userid and id are both present.
                // If those two are present and isok is missing, ToString throws
                // NullReferenceException.
                if (Session["userid"] != null && Session["id"] != null && Session["isok"].ToString() == "ok")
                {
                    // Appending with += keeps any text the literal already had from its markup
                    // ahead of the links.
                    this.message.Text += "<a href='add2order.aspx'>" + rm.GetString("toorder") + "</a> ";
                    this.message.Text += "<a href='add2ordertemp.aspx'>" + rm.GetString("favorite") + "</a> ";
                    this.message.Text += "<a href='usermanage_order.aspx'>" + rm.GetString("searchorder") + "</a> ";
                    this.message.Text += "<a href='usermanage_exit.aspx' onclick=\"return confirm('" + rm.GetString("confirm_exit") + "')\">[" + rm.GetString("logout") + "]</a> <br>";
                }
                else
                {
                    // This branch starts with = and so replaces markup text. The login return URL
                    // is only the file path without the query string, while the register link
                    // passes the full URL. Both are URL-encoded to fit in one query parameter.
                    this.message.Text = "<a href='loggin.aspx?returnurl=" + Server.UrlEncode(Request.FilePath) + "'>" + rm.GetString("loggin") + "</a> ";
                    this.message.Text += "<a href='reguser.aspx?returnurl=" + Server.UrlEncode(Request.Url.ToString()) + "'>" + rm.GetString("reguser") + "</a> <br>";
                }
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
