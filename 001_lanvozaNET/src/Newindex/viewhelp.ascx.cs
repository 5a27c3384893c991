/*
 * Fills the page's title and text display controls, on first load only, with one record chosen by
 * the id and type query values. It finds the two display controls on the page by id and picks one
 * of three tables from the type value. It then fetches a two-column row through shopfanction and
 * gives the first column to the title control. The second column goes to the text control, with
 * its app-relative paths rewritten. Either display control may be missing, and then its part is
 * skipped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;

namespace lanvoza.NET.Newindex
{
    public class viewhelp : System.Web.UI.UserControl
    {
        /// <summary>
        /// Null when the page has no control with id viewtext_title, so every write to it sits
        /// behind a null check.
        /// </summary>
        private viewtext_title vtitle;
        private viewtext_text vtext;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // On postback nothing is reloaded, and the display controls keep whatever view state
            // restores.
            if (!this.Page.IsPostBack)
            {
                if (this.Page.FindControl("viewtext_title") != null)
                {
                    vtitle = (viewtext_title)this.Page.FindControl("viewtext_title");
                }
                if (this.Page.FindControl("viewtext_text") != null)
                {
                    vtext = (viewtext_text)this.Page.FindControl("viewtext_text");
                }

                // With no id, or an id that fails the numeric check, no query runs and both
                // controls keep their markup content.
                if (Request.QueryString["id"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
                {
                    shopfanction myshop = new shopfanction();
                    string[] thevalues = new string[2];
                    // A missing type selects the help table, and "1" and "2" select the other two
                    // tables; any other type value shows nothing.
                    if (Request.QueryString["type"] == null)//帮助
                    {
                        thevalues = myshop.fantionGetvalues("select helpbiaoti,helptext from lanvoza_helpxx where id=" + Request.QueryString["id"]);
                        // The code treats "err" in the first slot as a failed lookup and leaves
                        // both controls unchanged.
                        if (thevalues[0] != "err")
                        {
                            if (vtitle != null)
                            {
                                vtitle.lanvoza_set_title = thevalues[0];
                            }
                            if (vtext != null)
                            {
                                // ResolveUrl("../") resolves against this control's own folder.
                                // For a control under /site/Newindex/, the text ~/img/a.gif
                                // becomes /site/img/a.gif.
                                vtext.lanvoza_set_text = thevalues[1].Replace("~/", this.ResolveUrl("../"));
                            }
                        }
                    }
                    else if (Request.QueryString["type"] == "1")//专题
                    {
                        thevalues = myshop.fantionGetvalues("select name,zhuantitext from lanvoza_zhuanti where id=" + Request.QueryString["id"]);
                        if (thevalues[0] != "err")
                        {
                            if (vtitle != null)
                            {
                                vtitle.lanvoza_set_title = thevalues[0];
                            }
                            if (vtext != null)
                            {
                                vtext.lanvoza_set_text = thevalues[1].Replace("~/", this.ResolveUrl("../"));
                            }
                        }
                    }
                    else if (Request.QueryString["type"] == "2")
                    {
                        thevalues = myshop.fantionGetvalues("select youhuiname,text from lanvoza_youhui where id=" + Request.QueryString["id"]);
                        if (thevalues[0] != "err")
                        {
                            if (vtitle != null)
                            {
                                vtitle.lanvoza_set_title = thevalues[0];
                            }
                            if (vtext != null)
                            {
                                vtext.lanvoza_set_text = thevalues[1].Replace("~/", this.ResolveUrl("../"));
                            }
                        }
                    }
                }
            }

        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
