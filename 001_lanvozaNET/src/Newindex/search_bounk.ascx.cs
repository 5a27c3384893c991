/*
 * Drop-down of the product fields a search can cover, read by the search control through
 * lanvoza_get_bounk and sent as the listbounk query value.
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
public class search_bounk : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.DropDownList listbounk;
    protected void Page_Load(object sender, EventArgs e)
    {
          
        // Items are added only on the first request; on postback the list relies on its view
        // state, so adding them again would duplicate them.
        if (!this.Page.IsPostBack)
        {
        	
            ListItem newlist = new ListItem("按商品名", "goodsname");
            this.listbounk.Items.Add(newlist);
            // A value can name several columns separated by commas, as here and in the last
            // option.
            newlist = new ListItem("按商品编号", "goodsid,goodsno");
            this.listbounk.Items.Add(newlist);
            newlist = new ListItem("按简要介绍", "goodstext");
            this.listbounk.Items.Add(newlist);
            newlist = new ListItem("按详细介绍", "goodstext2");
            this.listbounk.Items.Add(newlist);
            newlist = new ListItem("全部", "goodsname,goodstext,goodstext2");
            this.listbounk.Items.Add(newlist);
        }
    }


    //设置和取值函数
    public string lanvoza_get_bounk
    {
        get { return this.listbounk.SelectedValue; }
    }
    public int width
    {
        set { this.listbounk.Width =  value; }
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
