/*
 * Renders a search button, or an image button when an image URL is given, and on click builds a
 * redirect to search.aspx from the search field, category and keyword held by sibling
 * search_bounk, search_classtype and search_keyword controls. Page_Load runs on every request and
 * looks those controls up, first by page-level IDs and then inside Leftclass1/Leftclass_sousuo1,
 * storing them in sb, sc and sk. Load fires before postback click events, so the fields are filled
 * by the time onsearch_click reads them. Page_Load also wires Enter in the keyword box to the
 * visible button, and pagename decides which category level the chosen id fills.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
public class search : System.Web.UI.UserControl
{
   protected System.Web.UI.WebControls.Button buttonsousuo;
   protected System.Web.UI.WebControls.ImageButton ImageButton1;
   private string pagename;
  
    //设置搜索栏
   private search_bounk sb;
   private search_classtype sc;
   private search_keyword sk;
   private string imgurl;
    protected void Page_Load(object sender, EventArgs e)
    {
        
        
        if (!this.Page.IsPostBack)
        {
            this.buttonsousuo.Text = "搜索";
            // The button choice and caption are made only on the first request; a null or empty
            // image keeps the text button, otherwise the image button shows the resolved URL.
            if (image == null || image == "")
            {
                buttonsousuo.Visible = true;
                ImageButton1.Visible = false;
            }
            else
            {
                buttonsousuo.Visible = false;
                ImageButton1.Visible = true;
                ImageButton1.ImageUrl = image;               
            }
        }
    
        // pagename is read on every request because onsearch_click, which runs on postback,
        // switches on it.
        parameter myhishopascx = new parameter();
        pagename = myhishopascx.pagename;
        
        // Page-level controls with the all_ prefix take priority; Page.FindControl searches only
        // the page's own naming container, so controls nested inside other user controls are not
        // found here.
        if ( this.Page.FindControl("all_search_bounk") != null)
        {
              sb = (search_bounk)this.Page.FindControl("all_search_bounk");
        }
        if ( this.Page.FindControl("all_search_classtype") != null)
        {
            sc  = (search_classtype)this.Page.FindControl("all_search_classtype");

        }
        if (this.Page.FindControl("all_search_keyword") != null)
        {
            sk  = (search_keyword)this.Page.FindControl("all_search_keyword");
            string sousuobutton;
            // The script must target the button that is actually rendered, since a hidden control
            // is not written to the output; ClientID gives its client-side id.
            if (this.buttonsousuo.Visible == true)
            {
                sousuobutton = buttonsousuo.ClientID;
            }
            else
            {
                sousuobutton = ImageButton1.ClientID;
            }
            TextBox searchkey = (TextBox)sk.FindControl("wordkey");
            // Enter (keyCode 13) clicks the chosen button through document.all, and return false
            // keeps the browser from submitting the form on its own; the cast assumes
            // search_keyword holds a TextBox with ID wordkey.
            searchkey.Attributes.Add("onkeydown", "javascript:if (event.keyCode==13) {document.all." + sousuobutton + ".click();return false;}");

        }


        #region   处理左侧的搜索类型

        // Runs only when neither a category nor a field control was found at page level; the
        // keyword control is not tested, so a page-level keyword box alone does not stop this
        // branch, and a nested one then replaces sk.
        if ( sc == null &&  sc == null &&  sb == null    && this.Page.FindControl("Leftclass1") != null && this.Page.FindControl("Leftclass1").FindControl("Leftclass_sousuo1") != null)
        {
            Control shezhi = this.Page.FindControl("Leftclass1").FindControl("Leftclass_sousuo1");
            if (shezhi.FindControl("search_bounk") != null)
            {
                sb = (search_bounk)shezhi.FindControl("search_bounk");
            }
            if (shezhi.FindControl("search_classtype") != null)
            {
                sc = (search_classtype)shezhi.FindControl("search_classtype");

            }
            if (shezhi.FindControl("search_keyword") != null)
            {
                sk = (search_keyword)shezhi.FindControl("search_keyword");
                string sousuobutton;
                if (this.buttonsousuo.Visible == true)
                {
                    sousuobutton = buttonsousuo.ClientID;
                }
                else
                {
                    sousuobutton = ImageButton1.ClientID;
                }
                TextBox searchkey = (TextBox)sk.FindControl("wordkey");
                searchkey.Attributes.Add("onkeydown", "javascript:if (event.keyCode==13) {document.all." + sousuobutton + ".click();return false;}");

            }

        }
        #endregion 
        
    }
    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }
    private void InitializeComponent()
    {
        this.buttonsousuo.Click += new System.EventHandler(this.buttonsousuo_Click);
        this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
        this.Load += new System.EventHandler(this.Page_Load);
    }

 
    protected void buttonsousuo_Click(object sender, EventArgs e)
    {
       onsearch_click();
    }
   
    /// <summary>
    /// Each missing control leaves its default: category "0", field goodsname, empty keyword. Every
    /// branch ends in Response.Redirect with endResponse true, so the request stops there.
    /// </summary>
    private void onsearch_click()
    {

        string typeid = "0";
        string listbounk = "goodsname";
        string wordkey = "";

        if (sc != null)
        {
            typeid = sc.lanvoza_get_classtype;
        }
        if (sb != null)
        {
            listbounk = sb.lanvoza_get_bounk;
        }
        if (sk != null)
        {
            wordkey = sk.lanvoza_get_set_wordkey;
        }
        // pagename tells which category level the current page shows, and so whether the chosen id
        // is a first, second or third level id; only typeid, type2id, type3id, listbounk and
        // goodskey differ between the URLs.
        switch (pagename)
        {
            case "default":
                // "0" is the all-goods entry, so all three type ids are sent empty.
                if (typeid == "0")
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + typeid + "&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }

                break;

            case "defaulttype":
                if (typeid == "0")
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else if (typeid == Request.QueryString["typeid"])
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + typeid + "&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else
                {
                    // Any other choice is taken as a second-level id under the current typeid; on
                    // ?typeid=5, choosing 12 redirects with typeid=5&type2id=12.
                    Response.Redirect("search.aspx?topn=-1&typeid=" + Request.QueryString["typeid"] + "&type2id=" + typeid + "&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                break;

            case "defaulttype2":
            case "defaulttype3":
                // With ?typeid=5&type2id=12, choosing 5 gives typeid=5, choosing 12 gives
                // typeid=5&type2id=12, and choosing 40 gives typeid=5&type2id=12&type3id=40.
                if (typeid == "0")
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else if (typeid == Request.QueryString["typeid"])
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + typeid + "&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else if (typeid == Request.QueryString["type2id"])
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + Request.QueryString["typeid"] + "&type2id=" + typeid + "&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + Request.QueryString["typeid"] + "&type2id=" + Request.QueryString["type2id"] + "&type3id=" + typeid + "&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                break;

            default:
                if (typeid == "0")
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                else
                {
                    Response.Redirect("search.aspx?topn=-1&typeid=" + typeid + "&type2id=&type3id=&listnum=0&listbounk=" + listbounk + "&listtype=1&goodskey=" + wordkey + "&goodsorderby=goodsname&goodsdesc=0", true);
                }
                break;
        }

    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        this.onsearch_click();
    }
    /// <summary>
    /// The setter passes the value through Page.ResolveUrl, so a "~/" path becomes app-rooted; it
    /// must be set before Load for the first-request button choice to see it.
    /// </summary>
    public string image
    {
        get { return this.imgurl; }
        set { imgurl = this.Page.ResolveUrl( value ); }


    }
}
}
