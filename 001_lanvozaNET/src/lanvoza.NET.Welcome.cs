/*
 * Records which agent tier referred the visitor when the query string carries an agent user id,
 * then redirects. Page_Load reads the agent columns of that user row and fills the agentoneid,
 * agenttwoid, agentthreeid and agentnow session values. It then sends the browser to the
 * configured agenturl, or to default.aspx when that setting is blank.
 */
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace lanvoza.NET
{
    public class Welcome : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
            shopfanction function = new shopfanction();
            if ((this.Request.QueryString["id"] != null) && hishopcheck.hishopcheck_isnum(this.Request.QueryString["id"]))
            {
                // The columns come back in select order: slot 0 is this user's tier, and slots 1
                // and 2 are its first- and second-level parents. The id is spliced in only after
                // hishopcheck_isnum accepts it.
                string[] strArray = function.fantionGetvalues("select agent,agentone,agenttwo,agentthree from lanvoza_user where id=" + this.Request.QueryString["id"]);
                // The code treats 'err' in slot 0 as a failed lookup and '0' as a non-agent, and
                // leaves the session untouched in both cases.
                if ((strArray[0] != "err") && (strArray[0] != "0"))
                {
                    switch (strArray[0])
                    {
                        case "1":
                            this.Session["agentoneid"] = this.Request.QueryString["id"];
                            this.Session["agenttwoid"] = "0";
                            this.Session["agentthreeid"] = "0";
                            break;

                        // Example: id=42 with agent '2' and agentone '7' gives agentoneid=7,
                        // agenttwoid=42 and agentthreeid=0. The visiting id fills the slot of its
                        // own tier.
                        case "2":
                            this.Session["agentoneid"] = strArray[1];
                            this.Session["agenttwoid"] = this.Request.QueryString["id"];
                            this.Session["agentthreeid"] = "0";
                            break;

                        case "3":
                            this.Session["agentoneid"] = strArray[1];
                            this.Session["agenttwoid"] = strArray[2];
                            this.Session["agentthreeid"] = this.Request.QueryString["id"];
                            break;
                    }
                    // This runs for any tier value that passed the check above, including one
                    // outside 1 to 3 that the switch ignores.
                    this.Session["agentnow"] = this.Request.QueryString["id"];
                }
            }
            // This runs whether or not an agent id was given. Redirect with true ends the
            // response, so nothing after either branch executes.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenturl").Trim() == "")
            {
                this.Response.Redirect("default.aspx", true);
            }
            else
            {
                this.Response.Redirect(hishopwebconfig.lanvoza_static_Gethishopwebconfig("agenturl").Trim(), true);
            }
        }

        /// <summary>
        /// InitializeComponent attaches Page_Load to Load before base.OnInit runs. Without that
        /// call Page_Load would never run.
        /// </summary>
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
