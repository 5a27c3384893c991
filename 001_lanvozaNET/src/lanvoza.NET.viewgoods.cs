/*
 * Builds the goods detail page for the goods id in the query string. Page_Load reads the goods row
 * and looks up the names of up to three category levels. It also reads the style of the top-level
 * category, which sets both the stylesheet link and the images.xml file that supplies icons to the
 * two add controls. The ids and names are then packed into one theparameter object and passed to
 * whichever of the left, class and top controls exist. An unknown id redirects to default.aspx,
 * while a missing or non-numeric id leaves the page unfilled.
 */
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.Newindex;
using lanvoza.NET.shop;
using System;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

namespace lanvoza.NET
{
    public class viewgoods : Page
    {
        protected HtmlTable allpage;
        protected HtmlGenericControl DIV2;
        protected HtmlGenericControl nogoods;
        protected HtmlGenericControl titli;
        protected HtmlGenericControl css;
        protected lanvoza.NET.hishopascx.left Left1;
        protected leftclass Leftclass1;
        protected top Top1;
        protected ResourceManager rm;
        /// <summary>
        /// Zoom link whose target is set below from the goods row's big image value.
        /// </summary>
        protected HyperLink fangdaimage;
        /// <summary>
        /// These user controls get their icon text from the add2gwc and add2ordertemp elements of
        /// images.xml.
        /// </summary>
        protected viewgoods_add2gwc viewgoods_add2gwc;
        protected viewgoods_add2ordertemp viewgoods_add2ordertemp;

        private void Page_Load(object sender, EventArgs e)
        {
            this.rm = new ResourceManager("lanvoza.NET.viewgoods_Lanvoza", typeof(viewgoods).Assembly);
            // A missing or non-numeric goodsid skips all setup with no redirect.
            if ((this.Request.QueryString["goodsid"] != null) && hishopcheck.hishopcheck_isnum(this.Request.QueryString["goodsid"]))
            {
                string str = this.Request.QueryString["goodsid"];
                string str2;
                string str3;
                string str4;
                string str5;
                string str6;
                string str7;
                shopfanction function = new shopfanction();
                lanvoza.NET.tables.ctables ctables = new lanvoza.NET.tables.ctables();
                // The id has passed hishopcheck_isnum before it is spliced into the SQL. The
                // reader stays open while the lookups below use its values, and both branches
                // close it.
                SqlDataReader reader = function.fanctiondatareader("select * from lanvoza_goods where goodsid=" + str);
                if (reader.Read())
                {
                    // Ids of three category levels. The code below treats '-1' in the second or
                    // third as no category at that level.
                    str3 = reader["goodstypeid"].ToString();
                    str4 = reader["goodstype2id"].ToString();
                    str5 = reader["goodstype3id"].ToString();
                    // The raw goodsbigimage value is appended as the imageurl query value, which
                    // viewbigimages HTML-encodes when it renders.
                    this.fangdaimage.NavigateUrl = "viewbigimages.aspx?imageurl=" + reader["goodsbigimage"].ToString();
                    // Slot 0 holds the top-level category name and slot 1 its style, in select
                    // order. This style, not the '-1' setting the other pages use, decides the
                    // stylesheet and images.xml here.
                    string[] strArray = function.fantionGetvalues("select goodstype,style from lanvoza_type where id=" + str3, 2);
                    string stryle = strArray[1];
                    this.css.InnerHtml = "<LINK href=\"style/" + ctables.lanvoza_GetStylePath(stryle, "GMycss.css") + "\" type=\"text/css\" rel=\"stylesheet\">";
                    // Each node of the style's images.xml is scanned, and element text becomes the
                    // icon of the matching control. A missing element leaves that icon unchanged,
                    // and a repeated one leaves its last text.
                    XmlTextReader reader2 = new XmlTextReader(base.Server.MapPath("style/" + ctables.lanvoza_GetStylePath(stryle, "images.xml")));
                    while (reader2.Read())
                    {
                        if ((reader2.NodeType == XmlNodeType.Element) && (reader2.Name == "add2gwc"))
                        {
                            this.viewgoods_add2gwc.icon = reader2.ReadElementString();
                        }
                        if ((reader2.NodeType == XmlNodeType.Element) && (reader2.Name == "add2ordertemp"))
                        {
                            this.viewgoods_add2ordertemp.icon = reader2.ReadElementString();
                        }
                    }
                    reader2.Close();
                    str2 = strArray[0];
                    // Example: goodstype2id '-1' gives an empty second-level name and no database
                    // call, while '8' gives the goodstype2 value of lanvoza_type2 row 8.
                    if (str4 != "-1")
                    {
                        str6 = function.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + str4);
                    }
                    else
                    {
                        str6 = "";
                    }
                    if (str5 != "-1")
                    {
                        str7 = function.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + str5);
                    }
                    else
                    {
                        str7 = "";
                    }
                    // Carries the page context to the shared controls: classtype 'goods', the
                    // goods id as classtypeid, and the top-level category id and name.
                    theparameter theparameter = new theparameter(true)
                    {
                        classtype = "goods",
                        classtypeid = str,
                        goodstypeid = str3,
                        goodstype = str2
                    };
                    // A level's id is assigned only when the level exists, so '-1' leaves whatever
                    // the constructor set. The name is always assigned, possibly as an empty
                    // string.
                    if (str4 != "-1")
                    {
                        theparameter.goodstype2id = str4;
                    }
                    theparameter.goodstype2 = str6;
                    if (str5 != "-1")
                    {
                        theparameter.goodstype3id = str5;
                    }
                    theparameter.goodstype3 = str7;
                    theparameter.configname = "other.";
                    theparameter.pagename = "viewgoods";
                    // This is the same images.xml path read above, given with the style/ prefix.
                    theparameter.style = "style/" + ctables.lanvoza_GetStylePath(stryle, "images.xml");
                    // Each null check lets the markup omit that control without an error.
                    if (this.Left1 != null)
                    {
                        this.Left1.lanvoza_set_theparameter = theparameter;
                    }
                    if (this.Leftclass1 != null)
                    {
                        this.Leftclass1.lanvoza_set_theparameter = theparameter;
                    }
                    if (this.Top1 != null)
                    {
                        this.Top1.lanvoza_set_theparameter = theparameter;
                    }
                    reader.Close();
                }
                else
                {
                    // The reader is closed before the redirect, because Redirect with true ends
                    // the response and no code after it runs.
                    reader.Close();
                    this.Response.Redirect("default.aspx", true);
                }
            }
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
