/*
 * Builds a side column with five goods sections, named top, hot, new, list and adio, from a
 * theparameter that the host page sets. On the first request it loads link texts from a resource
 * set, gives the ad slots their keys, and reads header images and shared goods_listtype settings
 * from the style XML. Each section then checks a config flag, fetches goods through hishopcache
 * and feeds them to a goods_listtype control. A second query per section comes from
 * GetGoodsListOther and can turn that section's panel back on.
 */
using System;
using System.Data;
using System.Resources;
using System.Xml;

namespace lanvoza.NET.hishopascx
{
    public abstract class left : System.Web.UI.UserControl
    {
        lanvoza.NET.shop.shopfanction myshop;


        protected System.Web.UI.WebControls.Image imagetop;
        protected System.Web.UI.WebControls.HyperLink leftmore1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.HyperLink leftmore2;
        protected System.Web.UI.WebControls.Image imagenew;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.HyperLink leftmore3;
        protected System.Web.UI.WebControls.Image imagehot;
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.HyperLink leftmore4;
        protected System.Web.UI.WebControls.Image imagelist;
        protected System.Web.UI.WebControls.Panel Panel5;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype1;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype2;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype3;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype4;
        protected System.Web.UI.WebControls.HyperLink leftmore5;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype5;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype_1;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype_2;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype_3;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype_4;
        protected System.Web.UI.WebControls.Image imageadio;
        protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype_5;
        protected lanvoza.NET.Newindex.ads ADS1;
        protected lanvoza.NET.Newindex.ads ADS2;
        protected lanvoza.NET.Newindex.ads ADS3;
        protected lanvoza.NET.Newindex.ads ADS4;
        protected lanvoza.NET.Newindex.ads ADS5;

        /// <summary>
        /// Per-instance helper that runs every section's GetGoodsList and GetGoodsListOther query.
        /// </summary>
        protected hishopcache myhishopcache = new hishopcache();
        /// <summary>
        /// Must be set through lanvoza_set_theparameter before Load, since Page_Load and bindimg
        /// read it without a null check.
        /// </summary>
        protected theparameter par;


        /// <summary>
        /// Created again on every Load, including postbacks, although the texts are only read on
        /// the first request.
        /// </summary>
        protected System.Resources.ResourceManager rm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The base name must match a resource set embedded in this assembly, or GetString
            // throws MissingManifestResourceException.
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.left_lanvoza", typeof(left).Assembly);
            // All querying and binding happens here, so on a postback no section is fetched again.
            if (!Page.IsPostBack)
            {

                leftmore1.Text = rm.GetString("row1");
                leftmore2.Text = rm.GetString("row2");
                leftmore3.Text = rm.GetString("row3");
                leftmore4.Text = rm.GetString("row5");
                leftmore5.Text = rm.GetString("row4");

                // These defaults are overwritten at once by the par values below. If par is null,
                // the first read throws.
                string configname = "default.aspx.";
                string sqltype = "";
                string searchtype = "";
                string classtype = "all";
                string classtypeid = "all";
                string goodstypeid = "";
                configname = par.configname;
                sqltype = par.sqltype;
                searchtype = par.searchtype;
                classtype = par.classtype;
                classtypeid = par.classtypeid;
                goodstypeid = par.goodstypeid;
                // An empty goodstypeid becomes "0" before the queries. A null value is not equal
                // to "", so it passes through unchanged.
                if (goodstypeid == "")
                    goodstypeid = "0";

                // Ad keys and style images are set before the control-wide DataBind, and the goods
                // sections are filled after it.
                bindads(par.configname, par.classtype, par.classtypeid);
                bindimg();
                // DataBind runs before the sections below, so the goods lists bind on their own
                // through lanvoza_bind_list.
                this.DataBind();
                System.Data.DataSet ds;

                String theurl;
                String theurl1;
                String theurl2;

                //---------------goodstop-----------------
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodstopvisible") != "0")
                {
                    // The flag key is configname plus a suffix: configname "default.aspx." gives
                    // "default.aspx.goodstopvisible". Any value other than "0", including a
                    // missing key, shows the section. int.Parse throws if the goodstopnum setting
                    // is missing or not an integer.
                    ds = myhishopcache.GetGoodsList(sqltype, goodstypeid, 0, int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodstopnum")), classtype, classtypeid, "top");
                    if (ds != null)
                    {
                        // Tables[0] is read without a check, so the returned DataSet must contain
                        // at least one table.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Goods_listtype1 != null)
                            {
                                // The row count and the list number both come from config. The
                                // visible flag value doubles as the list number.
                                Goods_listtype1.setlistrownum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodstoprownum");
                                Goods_listtype1.setlistnum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodstopvisible");
                                Goods_listtype1.setmyset = ds;
                                Goods_listtype1.lanvoza_bind_list();
                            }
                        }
                        else Panel1.Visible = false;
                    }
                    else Panel1.Visible = false;


                    // If this second query has rows, the panel is shown even when the first query
                    // hid it. If it has no rows, the panel keeps the state the first query left.
                    ds = myhishopcache.GetGoodsListOther(goodstypeid, classtype, classtypeid, "top");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.Panel1.Visible = true;
                            if (Goods_listtype1 != null)
                            {
                                // Every secondary list uses the fixed list number "11".
                                Goods_listtype_1.setlistnum = "11";
                                Goods_listtype_1.setmyset = ds;
                                Goods_listtype_1.lanvoza_bind_list();
                            }


                        }
                    }
                    // Unlike the other sections, the top link is set whenever the section is
                    // enabled, even if its list came back empty.
                    theurl = hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore1num");
                    // searchtype is inserted raw between two ampersands, so it must already be in
                    // query-string form. With leftmore1num "10" and searchtype "a=1", the link
                    // starts with "../search.aspx?topn=10&a=1&listnum=0".
                    leftmore1.NavigateUrl = "../search.aspx?topn=" + theurl + "&" + searchtype + "&listnum=0&listbounk=goodstop&listtype=1&goodskey=1&goodsorderby=goodstime&goodsdesc=1";
                }
                else Panel1.Visible = false;

                //---------------goodshot--------------------
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodshotvisible") != "0")
                {
                    // Same pattern as the top section, keyed by the "goodshot" settings and the
                    // "hot" list kind.
                    ds = myhishopcache.GetGoodsList(sqltype, goodstypeid, 0, int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodshotnum")), classtype, classtypeid, "hot");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Goods_listtype3 != null)
                            {
                                Goods_listtype3.setlistrownum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodshotrownum");
                                Goods_listtype3.setlistnum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodshotvisible");
                                Goods_listtype3.setmyset = ds;
                                Goods_listtype3.lanvoza_bind_list();
                            }
                            theurl1 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore3num");
                            // This link is only set when the hot list returned rows.
                            leftmore3.NavigateUrl = "../search.aspx?topn=" + theurl1 + "&" + searchtype + "&listnum=0&listbounk=&listtype=1&goodskey=&goodsorderby=goodsnum&goodsdesc=1";

                        }
                        else Panel3.Visible = false;
                    }
                    else Panel3.Visible = false;


                    // The secondary hot list can re-show Panel3 after the main query hid it.
                    ds = myhishopcache.GetGoodsListOther(goodstypeid, classtype, classtypeid, "hot");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.Panel3.Visible = true;
                            if (Goods_listtype3 != null)
                            {
                                Goods_listtype_3.setlistnum = "11";
                                Goods_listtype_3.setmyset = ds;
                                Goods_listtype_3.lanvoza_bind_list();
                            }


                        }
                    }
                }
                else Panel3.Visible = false;

                //---------------goodsnew------------------

                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsnewvisible") != "0")
                {
                    // New-goods section, keyed by the "goodsnew" settings and the "new" list kind.
                    ds = myhishopcache.GetGoodsList(sqltype, goodstypeid, 0, int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsnewnum")), classtype, classtypeid, "new");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Goods_listtype2 != null)
                            {
                                Goods_listtype2.setlistrownum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsnewrownum");
                                Goods_listtype2.setlistnum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsnewvisible");
                                Goods_listtype2.setmyset = ds;
                                Goods_listtype2.lanvoza_bind_list();
                            }
                            theurl2 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore2num");
                            // The link sorts by goodstime, newest first (goodsdesc=1).
                            leftmore2.NavigateUrl = "../search.aspx?topn=" + theurl2 + "&" + searchtype + "&listnum=0&listbounk=&listtype=1&goodskey=&goodsorderby=goodstime&goodsdesc=1";

                        }
                        else Panel2.Visible = false;
                    }
                    else Panel2.Visible = false;


                    // The secondary new list can re-show Panel2.
                    ds = myhishopcache.GetGoodsListOther(goodstypeid, classtype, classtypeid, "new");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.Panel2.Visible = true;
                            if (Goods_listtype2 != null)
                            {
                                Goods_listtype_2.setlistnum = "11";
                                Goods_listtype_2.setmyset = ds; ;
                                Goods_listtype_2.lanvoza_bind_list();
                            }
                        }
                    }
                }
                else Panel2.Visible = false;

                //---------------goodslist-----------------


                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodslistvisible") != "0")
                {
                    // General list section, keyed by the "goodslist" settings and the "list" list
                    // kind.
                    ds = myhishopcache.GetGoodsList(sqltype, goodstypeid, 0, int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodslistnum")), classtype, classtypeid, "list");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Goods_listtype4 != null)
                            {
                                Goods_listtype4.setlistrownum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodslistrownum");
                                Goods_listtype4.setlistnum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodslistvisible");
                                Goods_listtype4.setmyset = ds;
                                Goods_listtype4.lanvoza_bind_list();
                            }
                            theurl1 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore4num");
                            leftmore4.NavigateUrl = "../search.aspx?topn=" + theurl1 + "&" + searchtype + "&listnum=0&listbounk=&listtype=1&goodskey=&goodsorderby=goodstime&goodsdesc=1";

                        }
                        else Panel4.Visible = false;
                    }
                    else Panel4.Visible = false;
                    // The secondary general list can re-show Panel4.
                    ds = myhishopcache.GetGoodsListOther(goodstypeid, classtype, classtypeid, "list");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.Panel4.Visible = true;
                            if (Goods_listtype4 != null)
                            {
                                Goods_listtype_4.setlistnum = "11";
                                Goods_listtype_4.setmyset = ds; ;
                                Goods_listtype_4.lanvoza_bind_list();
                            }
                        }
                    }
                }
                else Panel4.Visible = false;



                //------------------goodsadio-------------------------

                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsadiovisible") != "0")
                {
                    // Adio section, keyed by the "goodsadio" settings and the "adio" list kind.
                    ds = myhishopcache.GetGoodsList(sqltype, goodstypeid, 0, int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsadionum")), classtype, classtypeid, "adio");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Goods_listtype5 != null)
                            {
                                Goods_listtype5.setlistrownum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsadiorownum");
                                Goods_listtype5.setlistnum = hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "goodsadiovisible");
                                Goods_listtype5.setmyset = ds;
                                Goods_listtype5.lanvoza_bind_list();
                            }
                            theurl1 = hishopwebconfig.lanvoza_static_Gethishopwebconfig("leftmore5num");
                            // Unlike the other links, this one sorts by goodsadio in ascending
                            // order (goodsdesc=0).
                            leftmore5.NavigateUrl = "../search.aspx?topn=" + theurl1 + "&" + searchtype + "&listnum=0&listbounk=&listtype=1&goodskey=&goodsorderby=goodsadio&goodsdesc=0";

                        }
                        else Panel5.Visible = false;
                    }
                    else Panel5.Visible = false;

                    // The secondary adio list can re-show Panel5.
                    ds = myhishopcache.GetGoodsListOther(goodstypeid, classtype, classtypeid, "adio");
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            this.Panel5.Visible = true;
                            if (Goods_listtype5 != null)
                            {
                                Goods_listtype_5.setlistnum = "11";
                                Goods_listtype_5.setmyset = ds; ;
                                Goods_listtype_5.lanvoza_bind_list();
                            }
                        }
                    }
                }
                else Panel5.Visible = false;
                //-------------------------------------------------------------------




            }


        }


        /// <summary>
        /// Walks every node of the style XML named by par.style and copies the text of each
        /// recognised element into an image URL or a goods_listtype setting. Elements with other
        /// names are skipped.
        /// </summary>
        private void bindimg()
        {

            // The path in par.style is mapped to a server file. Unlike leftclass, there is no
            // fallback if the file is missing.
            XmlTextReader reader = new XmlTextReader(Server.MapPath(par.style));
            // With a null resolver, external resources such as a DTD or external entities
            // referenced by the file are not fetched.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "left_goodshot")
                {
                    imagetop.ImageUrl = reader.ReadElementString();
                }
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "left_goodsnew")
                {
                    imagenew.ImageUrl = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "left_goodstop")
                {
                    imagehot.ImageUrl = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "left_goodslist")
                {
                    imagelist.ImageUrl = reader.ReadElementString();
                }
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "left_goodsadio")
                {
                    imageadio.ImageUrl = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "add2gwc")
                {
                    // These settings are assigned through the type name, so they are static and
                    // apply to every goods_listtype instance, not just this column's. The cart
                    // image path gets a "../" prefix.
                    goods_listtype.theadd2gwcimages = "../" + reader.ReadElementString();
                }
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "ICON_adiotime")
                {
                    goods_listtype.lanvoza_set_icon_iconyouhui = reader.ReadElementString();
                }


            }
            reader.Close();


        }

        /// <summary>
        /// Gives each ad slot present in the markup a fixed key, leftads1 through leftads5. Slots
        /// absent from the markup are null and are skipped.
        /// </summary>
        private void bindads(string configname, string classtype, string classtypeid)
        {

            if (ADS1 != null)
            {
                ADS1.adstype = "leftads1";
            }
            if (ADS2 != null)
            {
                ADS2.adstype = "leftads2";
            }
            if (ADS3 != null)
            {
                ADS3.adstype = "leftads3";
            }
            if (ADS4 != null)
            {
                ADS4.adstype = "leftads4";
            }
            if (ADS5 != null)
            {
                ADS5.adstype = "leftads5";
            }

        }


        /// <summary>
        /// Write-only. The host page must set it before this control's Load, because Page_Load and
        /// bindimg read par directly.
        /// </summary>
        public theparameter lanvoza_set_theparameter
        {
            set
            {
                par = value;
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so that the Load handler is attached before
        /// the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
