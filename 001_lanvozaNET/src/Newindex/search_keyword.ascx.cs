/*
 * Wraps the keyword text box so the search control can read its text through
 * lanvoza_get_set_wordkey and find it by the ID wordkey to attach the Enter-key script.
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
public class search_keyword : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.TextBox wordkey;
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public string lanvoza_get_set_wordkey
    {
        get { return this.wordkey.Text; }
        set { this.wordkey.Text = value; }
    }
    public int width
    {
        // Write-only; an int converts to a pixel Unit.
        set { this.wordkey.Width = value; }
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
