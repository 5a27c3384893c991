/*
 * Draws the shop header. The host hands in a theparameter, and on the first request Page_Load
 * hides the optional rows and reopens the goods sub-type rows when the page name and ids call for
 * them. It then sets up the two ad slots, loads the icon image paths from the style XML file named
 * in par.style, and finally hides the whole page with a resource message when no visible goods
 * type exists. The ResourceManager rm is created on every load and supplies that message.
 */
namespace lanvoza.NET.hishopascx
{
    using System;
    using System.Data;
    using System.Resources;
    using System.Reflection;
    using lanvoza.NET.check;
    using lanvoza.NET.Newindex;
    using lanvoza.NET.shop;
    using lanvoza.NET.tables;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml;

    public abstract class top : UserControl
    {
        protected HtmlTable goodstype;
        protected HtmlTable goodstypeline;
        protected HtmlTable goodstype2;
        protected HtmlTable goodstype2line;
        protected HtmlTable goodstype3;
        protected HtmlGenericControl DIV1;
        protected HtmlGenericControl DIV2;
        protected HtmlGenericControl DIV3;
        protected HtmlTable goodstype3line;
        protected HtmlTable adstong;
        protected HtmlTable topads2line;
        protected HtmlImage ICON_userreg;
        protected HtmlImage ICON_userlogin;
        protected HtmlImage ICON_usermanage;
        protected HtmlImage ICON_orderseach;
        protected HtmlImage ICON_viewgwc;
        protected HtmlImage ICON_help;
        /// <summary>
        /// Must be assigned through lanvoza_set_theparameter before Load. A default struct has null
        /// strings, so the switch matches no case and par.style has no path.
        /// </summary>
        protected theparameter par;
        protected HtmlImage ICON_stone;
        protected HtmlAnchor stoneadd;
        protected ResourceManager rm;
        protected ads All_ads1;
        protected ads All_ads2;

        /// <summary>
        /// Only the row count is used. With zero visible types the whole page is hidden and the
        /// "goodsisnull" resource text is written in its place.
        /// </summary>
        private void disptype()
        {
            shopfanction fanction = new shopfanction();
            DataSet set = fanction.fanctiondataset("select goodstype,id,images,selectimages from lanvoza_type where visible=1 order by sort");
            int count = set.Tables[0].Rows.Count;
            if (count <= 0)
            {
                this.Page.Visible = false;
                base.Response.Write(this.rm.GetString("goodsisnull"));
            }
        }

        private void disptype2(string typeid)
        {
            shopfanction fanction = new shopfanction();
            // typeid goes into the SQL unquoted, and every caller shown checks it with
            // hishopcheck_isnum first. A result of 0 means no visible sub-type exists, so both the
            // row and its divider line are hidden.
            if (fanction.fantionCompareEepeat("select top 1 goodstype2,id from lanvoza_type2 where goodstypeid=" + typeid + " and visible=1 order by sort") == 0)
            {
                this.goodstype2.Visible = false;
                this.goodstype2line.Visible = false;
            }
            else
            {
                this.goodstype2.Visible = true;
                this.goodstype2line.Visible = true;
            }
        }

        private void disptype3(string type2id, string typeid)
        {
        }

        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            this.rm = new ResourceManager("lanvoza.NET.hishopascx.top_Lanvoza", typeof(top).Assembly);

            if (!base.Page.IsPostBack)
            {
                new shopfanction();
                new ctables();
                // Every optional row is hidden first, and the switch below turns the sub-type rows
                // back on only when the data calls for them.
                this.stoneadd.Visible = false;
                this.goodstype2.Visible = false;
                this.goodstype2line.Visible = false;
                this.goodstype3.Visible = false;
                this.goodstype3line.Visible = false;
                this.topads2line.Visible = false;
                // Only these page names show sub-types. A search page, for example, with
                // goodstypeid "3" runs disptype2("3"), and it also runs disptype3 when
                // goodstype2id is numeric.
                switch (this.par.pagename)
                {
                    case "defaulttype":
                        if ((this.par.goodstypeid != "") && hishopcheck.hishopcheck_isnum(this.par.goodstypeid))
                        {
                            this.disptype2(this.par.goodstypeid);
                        }
                        break;

                    case "defaulttype2":
                    case "defaulttype3":
                    case "search":
                        if ((this.par.goodstypeid != "") && hishopcheck.hishopcheck_isnum(this.par.goodstypeid))
                        {
                            this.disptype2(this.par.goodstypeid);
                            if ((this.par.goodstype2id != "") && hishopcheck.hishopcheck_isnum(this.par.goodstype2id))
                            {
                                this.disptype3(this.par.goodstype2id, this.par.goodstypeid);
                            }
                        }
                        break;
                }
                this.viewads(this.par.classtype, this.par.classtypeid, this.par.configname);
                // The path is resolved against the site folder. Each listed element's text becomes
                // the matching icon's src with "../" in front, so a path stored as images/reg.gif
                // becomes ../images/reg.gif.
                XmlTextReader reader = new XmlTextReader(base.Server.MapPath(this.par.style));
                while (reader.Read())
                {
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_userreg"))
                    {
                        this.ICON_userreg.Src = "../" + reader.ReadElementString();
                    }
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_userlogin"))
                    {
                        this.ICON_userlogin.Src = "../" + reader.ReadElementString();
                    }
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_usermanage"))
                    {
                        this.ICON_usermanage.Src = "../" + reader.ReadElementString();
                    }
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_orderseach"))
                    {
                        this.ICON_orderseach.Src = "../" + reader.ReadElementString();
                    }
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_viewgwc"))
                    {
                        this.ICON_viewgwc.Src = "../" + reader.ReadElementString();
                    }
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ICON_help"))
                    {
                        this.ICON_help.Src = "../" + reader.ReadElementString();
                    }
                }
                reader.Close();
                // Runs last, after the icons are set, because it may hide the whole page.
                this.disptype();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void viewads(string classtype, string classtypeid, string configname)
        {
            // The null checks let markup leave out either ad control without an error.
            if (this.All_ads1 != null)
            {
                this.All_ads1.adstype = "topads1";
            }
            if (this.All_ads2 != null)
            {
                this.All_ads2.adstype = "topads2";
                // The second ad strip and its divider line are shown only when the ad text is not
                // blank after trimming.
                if (this.All_ads2.lanvoza_get_adstext.Trim() != "")
                {
                    this.adstong.Visible = true;
                    this.topads2line.Visible = true;
                }
                else
                {
                    this.adstong.Visible = false;
                    this.topads2line.Visible = false;
                }
            }
        }

        public theparameter lanvoza_set_theparameter
        {
            set
            {
                this.par = value;
            }
        }
    }
}
