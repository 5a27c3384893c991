/*
 * Drives the agent search page. On each load it checks the member session, reads the three
 * configured level names and finds the sibling controls by id. It passes the member id to the
 * referral link control and binds it. It gives the list control a new data helper and the level
 * names, and binds an unfiltered list on first load only. Either button reads the search text and
 * column, keeps them in ViewState and rebinds the list. The list reads them back through the two
 * getters when it rebinds after edits or paging.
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
    /// <summary>
    ///	usermanage_agent_click 的摘要说明。
    /// </summary>
    public class usermanage_agent_click : System.Web.UI.UserControl
    {


        /// <summary>
        /// Both buttons run the same search through onclick.
        /// </summary>
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;

        private usermanage_agent_list ualist;
        private usermanage_err ue;
        private usermanage_agent_search_select uass;
        private usermanage_agent_search_text uast;
        private usermanage_agent_link ualink;

        /// <summary>
        /// Display names for agent levels 1 to 3, read from configuration on every load.
        /// </summary>
        string s_agentonename;
        string s_agenttwoname;
        string s_agentthreename;

        string imgurl = "";
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Without a complete member session the response ends with a redirect to the login
            // page.
            if (Session["userid"] == null || Session["id"] == null || Session["isok"].ToString() != "ok")
            {
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_agent.aspx", true);
                return;
            }
            s_agentonename = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentonename");
            s_agenttwoname = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenttwoname");
            s_agentthreename = hishopwebconfig.lanvoza_static_Gethishopwebconfig("agentthreename");
            // FindControl returns null for an id that is not on the page. The null checks below
            // let this control work when some siblings are absent.
            ue = (usermanage_err)this.Page.FindControl("usermanage_err");
            uass = (usermanage_agent_search_select)this.Page.FindControl("usermanage_agent_search_select");
            uast = (usermanage_agent_search_text)this.Page.FindControl("usermanage_agent_search_text");
            ualink = (usermanage_agent_link)this.Page.FindControl("usermanage_agent_link");
            ualist = (usermanage_agent_list)this.Page.FindControl("usermanage_agent_list");
            if (ualink != null)
            {
                ualink.lanvoza_set_id = Session["id"].ToString();
                ualink.lanvoza_bind_list();
            }
            // The helper and names must be set on every request, postbacks included, because the
            // list's fields do not survive between requests. Only the first unfiltered bind is
            // limited to the first load.
            if (ualist != null)
            {
                ualist.lanvoza_set_shopfanction = new lanvoza.NET.shop.shopfanction();
                ualist.lanvoza_set_agentonename = s_agentonename;
                ualist.lanvoza_set_agenttwoname = s_agenttwoname;
                ualist.lanvoza_set_agentthreename = s_agentthreename;
                if (!this.Page.IsPostBack)
                {
                    ualist.bindlist("", "");
                }
            }
        }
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            onclick();

        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            onclick();
        }

        /// <summary>
        /// The criteria are saved in ViewState so that later rebinds from edit, cancel, update or
        /// paging keep the same filter. Without both search controls, the list is rebound
        /// unfiltered and ViewState is left unchanged.
        /// </summary>
        private void onclick()
        {
            string thetext = "";
            string theselect = "";
            if (uass != null && uast != null)
            {
                thetext = uast.lanvoza_get_text;
                theselect = uass.lanvoza_get_selectvalue;
                ViewState["text"] = thetext;
                ViewState["select"] = theselect;
            }
            if (ualist != null)
            {
                ualist.bindlist(thetext, theselect);
            }
        }
        /// <summary>
        /// Returns the text saved by the last search, or an empty string before any search.
        /// </summary>
        public string lanvoza_get_text
        {
            get
            {
                if (ViewState["text"] != null)
                {
                    return ViewState["text"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public string lanvoza_get_select
        {
            get
            {
                if (ViewState["select"] != null)
                {

                    return ViewState["select"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Sets the caption of the text button.
        /// </summary>
        public string text
        {
            set
            {
                Button1.Text = value;
            }
        }
        public string image
        {
            set
            {
                // Only stores the resolved URL; neither button is changed here.
                imgurl = Page.ResolveUrl(value);
            }
            get
            {
                return imgurl;
            }
        }

    }
}
