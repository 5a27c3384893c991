/*
 * Resolves the level-one, level-two or level-three category id or name for a product or a
 * lower-level category. It reads single values from lanvoza_type, lanvoza_type2, lanvoza_type3 and
 * lanvoza_goods through shopfanction.fantionGetvalue. The idtype argument tells each method which
 * table the id belongs to: a goods id is matched as quoted text against goodsid, while category
 * ids are matched as numbers against id. Name lookups usually read the parent id first and then
 * the name, so they issue two queries. Each lookup method builds its own shopfanction and keeps no
 * state.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using lanvoza.NET.shop;

    namespace lanvoza.NET
{
    public class hishopclasstype
    {
        public hishopclasstype()
        {
        }

        /// <summary>
        /// Turns an id into a numeric SQL literal by parsing it as a 64-bit integer with invariant
        /// culture and writing it back in canonical form, so " 42" becomes 42 and "-7" stays -7.
        /// "4.2", "abc", null or a value past the long range yields the literal null, so the
        /// condition reads id=null instead of carrying the raw text.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (value != null && long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "null";
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each apostrophe, so O'Neil
        /// becomes O''Neil; null becomes an empty string and the caller adds the quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// 根据分类的ID,goodstype类型,获得分类名称,goodstype类型说明"goodstype","goodstype2","goodstype3","goods"
        /// </summary> 
        /// <param name="id"></param>
        /// <param name="idtype"></param>
        /// <returns></returns>
        public string lanvoza_Getclasstypename(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            string typename;
            string typeid;
            // Each non-default branch reads the row's level-one parent id (goodstypeid) and then
            // that parent's name. For example, idtype "goodstype3" with id "15" reads goodstypeid
            // from lanvoza_type3 row 15, say 2, then goodstype from lanvoza_type row 2. Any other
            // idtype, including null, takes id as a lanvoza_type id.
            switch (idtype)
            {
                case "goodstype2":
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_type2 where id=" + SqlNumber(id));
                    typename = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + typeid);
                    break;
                case "goodstype3":
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_type3 where id=" + SqlNumber(id));
                    typename = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + typeid);
                    break;
                case "goods":
                    // Goods are keyed by goodsid as text, so the id is escaped and quoted rather
                    // than parsed as a number.
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid='" + SqlText(id) + "'");
                    typename = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + typeid);
                    break;
                default:
                    typename = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + SqlNumber(id));
                    break;
            }
            // A result equal to the text "err" is handed back as an empty name; anything else is
            // trimmed.
            if (typename == "err")
            {
                return "";
            }
            return typename.Trim();
        }

 /// <summary>
/// 根据分类的ID,goodstype类型,获得分类ID,goodstype类型说明"goodstype2","goodstype3","goods"
/// </summary>
/// <param name="id">商品或分类的ID</param>
/// <param name="idtype">类型说明"goodstype2","goodstype3","goods"</param>
/// <returns></returns>
        public string lanvoza_Getclasstypeid(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            string typeid;
            // Any idtype other than "goodstype3" or "goods", including "goodstype2" and null,
            // reads lanvoza_type2, so a level-one id cannot be passed here.
            switch (idtype)
            {
                case "goodstype3":
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_type3 where id=" + SqlNumber(id));
                    break;
                case "goods":
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid='" + SqlText(id) + "'");
                    break;
                default:
                    typeid = myshop.fantionGetvalue("select goodstypeid from lanvoza_type2 where id=" + SqlNumber(id));
                    break;
            }
            // The value is only trimmed; unlike the name lookups there is no check for "err".
            return typeid.Trim();
        }

   /// <summary>
/// 根据商品或分类的ID,goodstype类型,获得分类名称,goodstype类型说明"goodstype2","goodstype3","goods"
/// </summary>
/// <param name="id"></param>
/// <param name="idtype"></param>
/// <returns></returns>
        public string lanvoza_Getclasstype2name(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            string typename;
            string typeid;
            // Same two-step pattern one level down: goodstype2id is read first and the name comes
            // from lanvoza_type2; the default branch takes id as a lanvoza_type2 id directly.
            switch (idtype)
            {
                case "goodstype3":
                    typeid = myshop.fantionGetvalue("select goodstype2id from lanvoza_type3 where id=" + SqlNumber(id));
                    typename = myshop.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + typeid);
                    break;
                case "goods":
                    typeid = myshop.fantionGetvalue("select goodstype2id from lanvoza_goods where goodsid='" + SqlText(id) + "'");
                    typename = myshop.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + typeid);
                    break;
                default:
                    typename = myshop.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + SqlNumber(id));
                    break;
            }
            if (typename == "err")
            {
                return "";
            }
            return typename.Trim();
        }


        /// <summary>
        /// 根据商品或分类的ID,goodstype类型,获得分类ID,goodstype类型说明
        /// </summary>
        /// <param name="id">商品或分类的ID</param>
        /// <param name="idtype">类型说明"goodstype3","goods"</param>
        /// <returns></returns>
        public string lanvoza_Getclasstype2id(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            string typeid;
            // Only "goods" is told apart; every other idtype value is taken as a lanvoza_type3 id.
            if (idtype == "goods")
            {
                typeid = myshop.fantionGetvalue("select goodstype2id from lanvoza_goods where goodsid='" + SqlText(id) + "'");
            }
            else
            {
                typeid = myshop.fantionGetvalue("select goodstype2id from lanvoza_type3 where id=" + SqlNumber(id));
            }
            return typeid.Trim();
        }

        /// <summary>
        /// 根据商品或分类的ID,goodstype类型,获得分类名称,goodstype类型说明
        /// </summary>
        /// <param name="id">商品或分类的ID</param>
        /// <param name="idtype">类型说明"goodstype3","goods"</param>
        /// <returns></returns>
        public string lanvoza_Getclasstype3name(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            string typename;
            string typeid;
            // For a product the level-three id is read from the goods row first; otherwise id is
            // used directly as a lanvoza_type3 id.
            if (idtype == "goods")
            {
                typeid = myshop.fantionGetvalue("select goodstype3id from lanvoza_goods where goodsid='" + SqlText(id) + "'");
                typename = myshop.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + typeid);
            }
            else
            {
                typename = myshop.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + SqlNumber(id));
            }
            if (typename == "err")
            {
                return "";
            }
            return typename.Trim();
        }

              /// <summary>
        /// 根据商品的ID,获得其所属分类ID.
        /// </summary>
        /// <param name="id">商品的ID</param>
        /// <param name="idtype">类型说明"goods"</param>
        /// <returns></returns>
        public string lanvoza_Getclasstype3id(string id, string idtype)
        {
            shopfanction myshop = new shopfanction();
            // idtype is not consulted: id is always looked up as a goodsid.
            return myshop.fantionGetvalue("select goodstype3id from lanvoza_goods where goodsid='" + SqlText(id) + "'").Trim();
        }
    }
}
