using System;
using System.Data.SqlClient;
using System.Web.UI;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
    /// <summary>
    /// Favourites ("暂存区"): add2ordertemp.aspx?goodsid=N keeps one product, add2ordertemp.aspx
    /// without goodsid keeps every product of the cart. They are lanvoza_orderitem rows with
    /// gwctype=1 of the member (listed by usermanage_ordertemp), each product once. Members only.
    /// </summary>
    public class add2ordertemp : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            string goodsid = this.Request.QueryString["goodsid"];
            if ((this.Session["userid"] == null) || (this.Session["id"] == null) || (this.Session["isok"] == null) || (this.Session["isok"].ToString() != "ok"))
            {
                // The return URL is the page name with its query, so after login the same
                // favourite action is repeated.
                this.Response.Redirect("loggin.aspx?ReturnUrl=" + this.Server.UrlEncode(this.Request.RawUrl.Substring(this.Request.RawUrl.LastIndexOf('/') + 1)), true);
                return;
            }
            string sql = "insert into lanvoza_orderitem (orderid,userid,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,gwctype,addtime) "
                + "select 0,@userid,t1.goodsid,t1.goodsname,t1.goodsmoney,t1.goodsmoney2,1,t1.goodsmoney2,1,getdate() from lanvoza_goods t1 where ";
            SqlConnection conn = new SqlConnection(new shopfanction().conntmp);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.Parameters.AddWithValue("@userid", this.Session["userid"].ToString());
            if ((goodsid != null) && hishopcheck.hishopcheck_isnum(goodsid))
            {
                cmd.CommandText = sql + "t1.goodsid=@goodsid";
                cmd.Parameters.AddWithValue("@goodsid", int.Parse(goodsid));
            }
            else
            {
                // Without a numeric goodsid, every product in this session's cart with gwctype 0
                // and islipin 0 is kept.
                cmd.CommandText = sql + "t1.goodsid in (select goodsid from lanvoza_gwc where sessionid=@sessionid and gwctype=0 and islipin=0)";
                cmd.Parameters.AddWithValue("@sessionid", this.Session.SessionID);
            }
            // Products the member already keeps are skipped, so each product appears once.
            cmd.CommandText += " and t1.goodsid not in (select goodsid from lanvoza_orderitem where userid=@userid and gwctype=1)";
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // The connection is closed even when the insert throws; the redirect happens only
                // after the insert succeeds.
                conn.Close();
            }
            this.Response.Redirect("usermanage_ordertemp.aspx", true);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }
    }
}
