/*
 * Builds the right-hand sidebar of the shop pages in two parts. parameter derives page context
 * from the current request: it takes the lower-cased file name of the request path, and for the
 * home page, the three category levels, the goods detail page and the search page it fills in a
 * key prefix, the level shown, category ids and names, a query-string fragment and a SQL condition
 * fragment. right is a user control that, on the first non-postback load, copies values from a
 * theparameter object into its optional child panels, tags its ad slots and sets panel icons from
 * an XML style file.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Drawing.Text;
using System.Drawing.Imaging;
/********************
*说明：系统右边栏
********************/
namespace lanvoza.NET.hishopascx{ 
    /// <summary>
    /// Request-derived sidebar context; all state is set in the constructor and read through public
    /// fields. Fields that no branch sets keep their defaults: on an unmatched page configname
    /// stays "other." and classtype and classtypeid stay "all".
    /// </summary>
    public class parameter
    {
        /// <summary>
        /// Key prefix ending in a dot, such as "defaulttype.aspx."; the sidebar panels in this
        /// document append suffixes like "righthot" to a configname to form a settings key.
        /// </summary>
        public string configname;
        /// <summary>
        /// SQL condition fragment ending in "and", or empty; every id in it goes through sqlid, so
        /// only integer text reaches it.
        /// </summary>
        public string sqltype;
        /// <summary>
        /// Category names for levels one to three, filled from hishopclasstype lookups; the
        /// matching id fields below hold raw request values, which are null when the query
        /// parameter is missing.
        /// </summary>
        public string goodstype;
        public string goodstype2;
        public string goodstype3;
        public string goodstypeid;
        public string goodstype2id;
        public string goodstype3id;
        /// <summary>
        /// Level the page shows: "default", "goodstype", "goodstype2", "goodstype3", "goods" or
        /// "all"; classtypeid is the raw id for that level.
        /// </summary>
        public string classtype;
        public string classtypeid;
        public string style;
        /// <summary>
        /// Query-string fragment carrying the three category ids, e.g.
        /// "typeid=5&amp;type2id=&amp;type3id="; values are inserted as received.
        /// </summary>
        public string searchtype;//传值操作
        /// <summary>
        /// Lower-cased page file name; a category search replaces it with "search_goodstypeid".
        /// </summary>
        public string pagename;
        /// <summary>
        /// Needs a live request, because it reads HttpContext.Current.Request, which is null
        /// outside request processing.
        /// </summary>
        public parameter()
        {
            configname = "other.";
            sqltype = "";
            goodstype = "";
            goodstype2 = "";
            goodstype3 = "";
            goodstypeid = "";
            goodstype2id = "";
            goodstype3id = "";
            classtype = "all";
            classtypeid = "all";
            new tables.ctables();
            searchtype = "";
            pagename = "default";
            hishopclasstype hishopclasstype =new hishopclasstype();
            // Takes the last path segment without its extension and lower-cases it, e.g.
            // "/Shop/DefaultType2.aspx" gives "defaulttype2". This overwrites the "default" set
            // above, and page names not listed in the switch keep the other defaults.
            pagename = System.IO.Path.GetFileNameWithoutExtension(System.Web.HttpContext.Current.Request.Path).ToLower();

            //首页右测栏
            switch (pagename) {
                case "default":
                    classtype = "default";
                    classtypeid = "default";
                    configname = "default.aspx.";
                    pagename = "default";
                    // Home page: there is no category filter, so sqltype stays empty and
                    // searchtype carries blank ids.
                    searchtype = "typeid=&type2id=&type3id=";
                    break;
                //一级目录右测栏
                case "defaulttype":
                    classtype = "goodstype";
                    // classtypeid and goodstypeid both take the raw typeid; only the SQL fragment
                    // goes through sqlid. For example, typeid "12" gives " goodstypeid =12 and ",
                    // and "abc" gives " goodstypeid =0 and ".
                    classtypeid = System.Web.HttpContext.Current.Request["typeid"];
                    goodstypeid = System.Web.HttpContext.Current.Request["typeid"];
                    goodstype = hishopclasstype.lanvoza_Getclasstypename(goodstypeid, "goodstype");

                    configname = "defaulttype.aspx.";
                    pagename = "defaulttype";
                    searchtype = "typeid="+classtypeid+"&type2id=&type3id=";
                    sqltype = " goodstypeid =" + sqlid(classtypeid) + " and ";
                    break;
                //二级目录右测栏
                case "defaulttype2":
                    // Level two: both ids come from the request and both names are looked up. For
                    // example, typeid 3 and type2id 8 give the SQL fragment " goodstypeid =3 and
                    // goodstype2id=8 and".
                    classtype = "goodstype2";
                    classtypeid = System.Web.HttpContext.Current.Request["type2id"];
                    goodstypeid = System.Web.HttpContext.Current.Request["typeid"];
                    goodstype = hishopclasstype.lanvoza_Getclasstypename(goodstypeid, "goodstype");
                    goodstype2id = System.Web.HttpContext.Current.Request["type2id"];
                    goodstype2 = hishopclasstype.lanvoza_Getclasstype2name(goodstype2id, "goodstype2");
                    configname = "defaulttype2.aspx.";
                    pagename = "defaulttype2";
                    searchtype = "typeid=" + goodstypeid + "&type2id=" + goodstype2id + "&type3id=";
                    sqltype = " goodstypeid =" + sqlid(goodstypeid) + " and goodstype2id=" + sqlid(goodstype2id) + " and";
                    break;
                //三级目录右测栏
                case "defaulttype3":
                    // Level three adds type3id, so all three ids, all three names and all three
                    // SQL conditions are filled.
                    classtype = "goodstype3";
                    classtypeid = System.Web.HttpContext.Current.Request["type3id"];
                    goodstypeid = System.Web.HttpContext.Current.Request["typeid"];
                    goodstype = hishopclasstype.lanvoza_Getclasstypename(goodstypeid, "goodstype");
                    goodstype2id = System.Web.HttpContext.Current.Request["type2id"];
                    goodstype2 = hishopclasstype.lanvoza_Getclasstype2name(goodstype2id, "goodstype2");
                    goodstype3id = System.Web.HttpContext.Current.Request["type3id"];
                    goodstype3 = hishopclasstype.lanvoza_Getclasstype3name(goodstype3id, "goodstype3");
                    configname = "defaulttype3.aspx.";
                    pagename = "defaulttype3";
                    searchtype = "typeid=" + goodstypeid + "&type2id=" + goodstype2id + "&type3id=" + goodstype3id;
                    sqltype = " goodstypeid =" + sqlid(goodstypeid) + " and goodstype2id=" + sqlid(goodstype2id) + " and goodstype3id=" + sqlid(goodstype3id) + " and ";
                    break;
                //详细商品页右测栏
                case "viewgoods":
                    // Goods detail page: goodsid is the only request input, and the level-one and
                    // level-two ids and names come from lookups keyed by it with "goods".
                    // configname stays "other.", pagename stays "viewgoods" and sqltype stays
                    // empty.
                    classtype = "goods";
                    classtypeid = System.Web.HttpContext.Current.Request["goodsid"];
                    goodstypeid = hishopclasstype.lanvoza_Getclasstypeid(classtypeid, "goods");
                    goodstype = hishopclasstype.lanvoza_Getclasstypename(classtypeid, "goods");
                    goodstype2id = hishopclasstype.lanvoza_Getclasstype2id(classtypeid, "goods");
                    goodstype2 = hishopclasstype.lanvoza_Getclasstype2name(classtypeid, "goods");
                    break;
                //搜索右测栏
                case "search":
                    // Category search runs only when typeid is present, non-empty and accepted by
                    // hishopcheck_isnum; otherwise the page is a plain search and the category
                    // fields keep their defaults.
                    if (System.Web.HttpContext.Current.Request["typeid"] != null && System.Web.HttpContext.Current.Request["typeid"] != "" && check.hishopcheck.hishopcheck_isnum(System.Web.HttpContext.Current.Request["typeid"]))
                    {
                        //搜索一级目录右测栏
                        pagename = "search_goodstypeid";
                        // The most specific non-empty id decides the level. For example,
                        // typeid=2&type2id=7 with no type3id makes classtype "goodstype2" and
                        // classtypeid "7".
                        if (System.Web.HttpContext.Current.Request["type3id"] != null && System.Web.HttpContext.Current.Request["type3id"] != "")
                        {
                            classtype = "goodstype3";
                            classtypeid = System.Web.HttpContext.Current.Request["type3id"];
                        }
                        else if (System.Web.HttpContext.Current.Request["type2id"] != null && System.Web.HttpContext.Current.Request["type2id"] != "")
                        {
                            classtype = "goodstype2";
                            classtypeid = System.Web.HttpContext.Current.Request["type2id"];
                        }
                        else
                        {
                            classtype = "goodstype";
                            classtypeid = System.Web.HttpContext.Current.Request["typeid"];
                        }
                        //根据分类名
                        if (System.Web.HttpContext.Current.Request["typeid"] != null)
                        {
                            goodstypeid = System.Web.HttpContext.Current.Request["typeid"];
                            goodstype = hishopclasstype.lanvoza_Getclasstypename(goodstypeid, "goodstype");
                        }
                        // These are null checks only, so a type2id or type3id sent as an empty
                        // string is still copied and looked up.
                        if (System.Web.HttpContext.Current.Request["type2id"] != null)
                        {
                            goodstype2id = System.Web.HttpContext.Current.Request["type2id"];
                            goodstype2 = hishopclasstype.lanvoza_Getclasstype2name(goodstype2id, "goodstype2");
                        }
                        if (System.Web.HttpContext.Current.Request["type3id"] != null)
                        {
                            goodstype3id = System.Web.HttpContext.Current.Request["type3id"];
                            goodstype3 = hishopclasstype.lanvoza_Getclasstype3name(goodstype3id, "goodstype3");
                        }
                    }
                    else
                    {
                        pagename = "search";
                    }
                    break;
            }
        }

        /// <summary>
        /// SQL条件中使用的数字编号
        /// </summary>
        private static string sqlid(string value)
        {
            long id;
            // Text that does not parse as a 64-bit integer, including null, empty, letters and
            // out-of-range digits, becomes "0". Parsed values are printed again, so " 12" yields
            // "12" and "-4" yields "-4".
            return long.TryParse(value, out id) ? id.ToString() : "0";
        }
    }
}

namespace lanvoza.NET
{
    /// <summary>
    ///	right 的摘要说明。
    /// </summary>
    public abstract class right : System.Web.UI.UserControl
    {
        //调查
        protected lanvoza.NET.hishopascx.right_vote Right_vote1;
        //查询当前位置
        protected lanvoza.NET.hishopascx.right_nowtype Right_nowtype1;
        //热点
        protected hishopascx.right_hot Right_hot1;
        //十大TOP
        protected hishopascx.right_top10 Right_top101;

        //打折促销信息
        protected hishopascx.right_youhui Right_youhui1;
        //专题
        protected lanvoza.NET.hishopascx.right_zhuanti Right_zhuanti1;
        //友情链接
        protected lanvoza.NET.hishopascx.right_link Right_link1;
        //页面参数
        protected lanvoza.NET.hishopascx.theparameter par;

        //右边栏广告
        protected lanvoza.NET.Newindex.ads ADS1;
        protected lanvoza.NET.Newindex.ads ADS2;
        protected lanvoza.NET.Newindex.ads ADS3;
        protected lanvoza.NET.Newindex.ads ADS4;
        protected lanvoza.NET.Newindex.ads ADS5;
        protected lanvoza.NET.Newindex.ads ADS6;
        protected lanvoza.NET.Newindex.ads ADS7;
        protected lanvoza.NET.Newindex.ads ADS8;

        /// <summary>
        /// ASP.NET raises Load on a parent before its children, so the values pushed here are in
        /// place when each panel's own Page_Load decides its visibility. On postback nothing is
        /// pushed, and the children's Load logic is also limited to non-postbacks.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // par must have been assigned through lanvoza_set_theparameter before Load;
                // nothing here checks it for null.
                bindads(par.configname, par.classtype, par.classtypeid);
                #region 参数描述
                // Optional children are null-checked because a field stays null when the markup
                // has no control with that ID. Right_vote1 is used unchecked here and in
                // bindimage, so the markup must declare it.
                if(Right_youhui1!=null){
                Right_youhui1.lanvoza_set_configname=par.configname;
                Right_youhui1.lanvoza_set_goodstypeid=par.goodstypeid;
                }
                if(Right_nowtype1!=null)
                {
                Right_nowtype1.lanvoza_set_pagename=par.pagename;
                Right_nowtype1.lanvoza_set_configname=par.configname;
                Right_nowtype1.lanvoza_set_goodstype=par.goodstype;
                Right_nowtype1.lanvoza_set_goodstype2=par.goodstype2;
                Right_nowtype1.lanvoza_set_goodstype3=par.goodstype3;
                }
                if(Right_top101!=null)
                {
                Right_top101.lanvoza_set_configname=par.configname;
                // Right_top101 is the only child that receives sqltype, and Right_nowtype1 the
                // only one that gets pagename and the category names.
                Right_top101.lanvoza_set_sqltype=par.sqltype;
                Right_top101.lanvoza_set_goodstypeid=par.goodstypeid;
                }
                if(Right_hot1!=null)
                {
                Right_hot1.lanvoza_set_configname=par.configname;
                Right_hot1.lanvoza_set_goodstypeid=par.goodstypeid;
                }
                if(Right_zhuanti1!=null)
                {
                Right_zhuanti1.lanvoza_set_configname=par.configname;
                Right_zhuanti1.lanvoza_set_goodstypeid=par.goodstypeid;
                } 
                Right_vote1.lanvoza_set_configname=par.configname;
                Right_vote1.lanvoza_set_goodstypeid=par.goodstypeid;
                if(Right_link1!=null)
                {
                Right_link1.lanvoza_set_configname=par.configname;
                }
                #endregion
                //图标
                bindimage();
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent hooks Page_Load onto Load before base.OnInit runs, so the handler is
        /// attached in time for this request's Load.
        /// </summary>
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

        /// <summary>
        /// 绑定广告Ads
        /// </summary>
        /// <param name="configname">配置名称</param>
        private void bindads(string configname, string classtype, string classtypeid)
        {
            // Each present ad slot gets a fixed key: ADS1 gets "rightads1", and so on up to ADS8
            // with "rightads8". Absent slots are skipped.
            if (ADS1 != null)
                ADS1.adstype = "rightads1";
            if (ADS2 != null)
                ADS2.adstype = "rightads2";
            if (ADS3 != null)
                ADS3.adstype = "rightads3";
            if (ADS4 != null)
                ADS4.adstype = "rightads4";
            if (ADS5 != null)
                ADS5.adstype = "rightads5";
            if (ADS6 != null)
                ADS6.adstype = "rightads6";
            if (ADS7 != null)
                ADS7.adstype = "rightads7";
            if (ADS8 != null)
                ADS8.adstype = "rightads8";
        }

        /// <summary>
        /// 更改图标
        /// </summary>
        private void bindimage()
        {
            // par.style is mapped to a physical path and read as XML. With XmlResolver set to
            // null, external resources such as DTDs are not fetched.
            System.Xml.XmlTextReader XmlTextReaderObj = new System.Xml.XmlTextReader(Server.MapPath(par.style));
            XmlTextReaderObj.XmlResolver = null;
            // Every node is scanned. An element whose name matches a known tag has its text read
            // with ReadElementString, which throws if the element has child elements, and that
            // text goes to the matching child's icon setter. Unknown elements are ignored, and a
            // repeated tag is applied again, so its last value wins.
            while (XmlTextReaderObj.Read())
            {
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_nowtype")
                {
                    if (Right_nowtype1 != null)
                        Right_nowtype1.lanvoza_set_icon_imagenowtype = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_hot")
                {
                    if (Right_hot1 != null)
                        Right_hot1.lanvoza_set_icon_imagehot = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_top10")
                {
                    if (Right_top101 != null)
                        Right_top101.lanvoza_set_icon_imagetop10 = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_vote")
                {
                    Right_vote1.lanvoza_set_icon_Imagediaocha = XmlTextReaderObj.ReadElementString();
                }
                // ICON_vote is only stored by right_vote; that control applies it to its inner
                // vote control in its own Load, which runs after this.
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "ICON_vote")
                {
                    Right_vote1.lanvoza_set_icon_iconciaocha = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_textlinks")
                {
                    if (Right_zhuanti1 != null)
                        Right_zhuanti1.lanvoza_set_icon_imagetextlinks = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_links")
                {
                    if (Right_link1 != null)
                        Right_link1.lanvoza_set_icon_imagelink = XmlTextReaderObj.ReadElementString();
                }
                if (XmlTextReaderObj.NodeType == System.Xml.XmlNodeType.Element && XmlTextReaderObj.Name == "right_youhui")
                {
                    if (Right_youhui1 != null)
                        Right_youhui1.lanvoza_set_icon_imageyouhui = XmlTextReaderObj.ReadElementString();
                }
            }
            XmlTextReaderObj.Close();
        }

        /// <summary>
        /// 网页参数设置
        /// </summary>
        /// <param name="value"></param>
        public lanvoza.NET.hishopascx.theparameter lanvoza_set_theparameter { set { par = value; } }
    }
}
