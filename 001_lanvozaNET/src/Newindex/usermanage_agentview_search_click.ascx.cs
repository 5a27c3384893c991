/*
 * Connects the search box, the search-field dropdown and the goods list, which it finds on the
 * page by ID during Load. A session holding both userid and id gets the list bound on the first
 * request; any other session is redirected to the login page. Either button passes the search text
 * to the list's goods-name or goods-ID search and rebinds the list.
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
    public class usermanage_agentview_search_click : System.Web.UI.UserControl
    {
        protected Button Button1;
        private usermanage_agentview_list ual;
        private usermanage_agentview_search_text uast;
        protected ImageButton ImageButton1;
        private usermanage_agentview_search_select uass;

        /// <summary>
        /// Load runs before the button click events, so the three fields are set by the time
        /// onclick runs. A control missing from the page leaves its field null.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.FindControl("usermanage_agentview_list") != null)
            {
                ual = (usermanage_agentview_list)this.Page.FindControl("usermanage_agentview_list");
            }

            if (this.Page.FindControl("usermanage_agentview_search_text") != null)
            {
                uast = (usermanage_agentview_search_text)this.Page.FindControl("usermanage_agentview_search_text");
            }

            if (this.Page.FindControl("usermanage_agentview_search_select") != null)
            {
                uass = (usermanage_agentview_search_select)this.Page.FindControl("usermanage_agentview_search_select");
            }

            if (Session["userid"] != null && Session["id"] != null)
            {
                if (!this.Page.IsPostBack && ual != null)
                {
                    ual.lanvoza_bind_list();
                }
            }
            else
            {
                Response.Redirect("loggin.aspx?returnurl=usermanage_agentview.aspx");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // 必需的设计器支持
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            onclick();
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            onclick();
        }

        /// <summary>
        /// Does nothing unless all three controls were found. Any dropdown value other than
        /// "goodsname" searches by goods ID.
        /// </summary>
        private void onclick()
        {
            if (uast != null && uass != null && ual != null)
            {
                if (uass.lanvoza_get_select == "goodsname")
                {
                    ual.lanvoza_set_searchby_goodsname = uast.lanvoza_get_text;
                }
                else
                {
                    ual.lanvoza_set_searchby_goodsid = uast.lanvoza_get_text;
                }
                // The rebind uses the strsql that was just set, so the filter applies on this same
                // request.
                ual.lanvoza_bind_list();
            }

        }
        /// <summary>
        /// Setting an image swaps the text button for the image button, and the URL is resolved
        /// against the page.
        /// </summary>
        public string image
        {
            set
            {
                Button1.Visible = false;
                ImageButton1.Visible = true;
                ImageButton1.ImageUrl = this.Page.ResolveUrl(value);
            }
        }

    }
}
