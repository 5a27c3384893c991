/*
 * Carries the page context that top reads: which goods type levels and class are active, the
 * search type, the page name and the path of the icon style file. The bool constructor fills
 * neutral defaults, and the host then overwrites whichever fields apply.
 */
namespace lanvoza.NET.hishopascx
{
    public struct theparameter
    {
        public string configname;
        public string sqltype;
        public string goodstype;
        public string goodstype2;
        public string goodstype3;
        public string goodstypeid;
        public string goodstype2id;
        public string goodstype3id;
        public string classtype;
        public string classtypeid;
        public string style;
        public string searchtype;
        public string pagename;
        /// <summary>
        /// The isother argument is not read. Class fields start as "all", and style is built from
        /// the config value looked up with "-1", giving style/&lt;value&gt;/images.xml.
        /// </summary>
        public theparameter(bool isother)
        {
            this.configname = "other.";
            this.sqltype = "";
            this.goodstype = "";
            this.goodstype2 = "";
            this.goodstype3 = "";
            this.goodstypeid = "";
            this.goodstype2id = "";
            this.goodstype3id = "";
            this.classtype = "all";
            this.classtypeid = "all";
            new lanvoza.NET.tables.ctables();
            this.style = "style/" + hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1") + "/images.xml";
            this.searchtype = "";
            this.pagename = "default";
        }
    }
}
