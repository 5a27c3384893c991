/*
 * Fills a category drop-down on the first request from lanvoza_type, lanvoza_type2 or
 * lanvoza_type3 depending on the current page, and exposes the chosen id to the search control
 * through lanvoza_get_classtype. Settings come from a parameter object on every request, but the
 * list is built only when not posting back. On the deeper pages the ancestor categories and an
 * all-goods entry with value "0" are inserted above the database rows, and the search control
 * compares the selected value with the query-string ids to work out its level.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET;
using lanvoza.NET.hishopascx;
using System.Data.SqlClient;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
public class search_classtype : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.DropDownList sousuogoodstype;
    private string configname; //当前页面标志
    private string sqltype; //当前类型列
    private string goodstype, goodstypeid, goodstype2, goodstype2id;  //第一，二,三类
    private string pagename;
    protected void Page_Load(object sender, EventArgs e)
    {
        string typename = "goodstype";
        parameter myhishopascx = new parameter();
        configname = myhishopascx.configname; //哪个页面
        sqltype = myhishopascx.sqltype; //类型列
        goodstype = myhishopascx.goodstype;  //类型
        goodstypeid = myhishopascx.goodstypeid; //类型ID
        goodstype2= myhishopascx.goodstype2;
        goodstype2id = myhishopascx.goodstype2id;
        pagename = myhishopascx.pagename;
        if (!this.Page.IsPostBack)
        {
            shopfanction myfanction = new shopfanction();
            SqlDataReader myreader = null;
            // The last character of configname is dropped and the rest lowercased before matching,
            // so "Other" plus one trailing character matches "other"; an empty configname makes
            // Substring throw, and a value matching no case leaves the list empty and myreader
            // null.
            switch (configname.Substring(0, configname.Length - 1).ToLower())
            {
                case "other":
                    typename = "goodstype";
                    // sqltype sits straight before visible=1 in the WHERE clause, so it must be
                    // empty or a condition ending with a connective such as and.
                    myreader = myfanction.fanctiondatareader("select " + typename + ",id from lanvoza_type where " + sqltype + " visible=1");
                    this.sousuogoodstype.DataTextField = typename;
                    this.sousuogoodstype.DataValueField = "id";
                    this.sousuogoodstype.DataSource = myreader;
                    this.sousuogoodstype.DataBind();
                    ListItem newmenuitem = new ListItem("所有商品", "0");
                    // Inserted at index 0 after DataBind, so the entry with value "0" comes first
                    // and is selected by default; onsearch_click treats "0" as no category.
                    this.sousuogoodstype.Items.Insert(0, newmenuitem);
                    break;

                case "default.aspx": //主页传来的type1

                    typename = "goodstype";
                    myreader = myfanction.fanctiondatareader("select " + typename + ",id from lanvoza_type where " + sqltype + " visible=1");
                    this.sousuogoodstype.DataTextField = typename;
                    this.sousuogoodstype.DataValueField = "id";
                    this.sousuogoodstype.DataSource = myreader;
                    this.sousuogoodstype.DataBind();
                    ListItem newmenuitem1 = new ListItem("所有商品", "0");
                    this.sousuogoodstype.Items.Insert(0, newmenuitem1);
                    break;
                case "defaulttype.aspx"://当前是type2传来的type1
                    typename = "goodstype2";
                    myreader = myfanction.fanctiondatareader("select " + typename + ",id from lanvoza_type2 where " + sqltype + " visible=1");
                    this.sousuogoodstype.DataTextField = typename;
                    this.sousuogoodstype.DataValueField = "id";
                    this.sousuogoodstype.DataSource = myreader;
                    this.sousuogoodstype.DataBind();
                    // Each Insert at 0 pushes earlier items down, giving the order: all goods,
                    // current first-level category, then second-level rows.
                    ListItem newmenuitemdefaultype = new ListItem(goodstype, goodstypeid);
                    this.sousuogoodstype.Items.Insert(0, newmenuitemdefaultype);
                    ListItem menuitemdefaultype = new ListItem("所有商品", "0");
                    this.sousuogoodstype.Items.Insert(0, menuitemdefaultype);
                    break;
                case "defaulttype2.aspx"://当前是type3传来的type1
                    typename = "goodstype3";
                    myreader = myfanction.fanctiondatareader("select " + typename + ",id from lanvoza_type3 where " + sqltype + " visible=1");
                    this.sousuogoodstype.DataTextField = typename;
                    this.sousuogoodstype.DataValueField = "id";
                    this.sousuogoodstype.DataSource = myreader;
                    this.sousuogoodstype.DataBind();
                    // Same pattern one level deeper: all goods, current first level, current
                    // second level, then third-level rows.
                    ListItem newmenuitemdefaultype1 = new ListItem(goodstype2, goodstype2id);
                    this.sousuogoodstype.Items.Insert(0, newmenuitemdefaultype1);

                    ListItem newmenuitemdefaultype2 = new ListItem(goodstype, goodstypeid);
                    this.sousuogoodstype.Items.Insert(0, newmenuitemdefaultype2);
                    ListItem menuitemdefaultype1 = new ListItem("所有商品", "0");
                    this.sousuogoodstype.Items.Insert(0, menuitemdefaultype1);
                    break;
            }
            if (myreader != null)
            {
                myreader.Close();
            }
         
        }
    }


    //设置和取值函数
    public string lanvoza_get_classtype
    {
        // Returns the selected id, "0" for the all-goods entry, or an empty string when the list
        // has no items.
        get { return this.sousuogoodstype.SelectedValue; }
    }
    public int width
    {
        set { this.sousuogoodstype.Width = value; }
    }
    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }
    private void InitializeComponent()
    {
        this.Load += new System.EventHandler(this.Page_Load);
    }
}
}
