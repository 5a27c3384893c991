/*
 * Builds the product lists for the home and category pages, plus two schema checks, as SQL strings
 * run through the shopfanction helper in the myshop field. Each list method first takes up to
 * listnum products that a topic row pins to the given scope, picked by rowtype (2 top, 4 hot, 3
 * new, 5 discount, 6 general). When those fall short, it merges in ordinary visible products from
 * lanvoza_goods ordered by a list-specific column. The matching _other methods return the name and
 * fanwei of topic rows with a non-zero type for the same rowtype and scope. Results are stored in
 * the shared myset field before being returned.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
    public class hishopdb
    {
        /// <summary>
        /// Holds the DataSet of the last query; each list method reassigns it, so on a shared
        /// instance it reflects only the most recent call.
        /// </summary>
        protected DataSet myset;
        /// <summary>
        /// One helper per instance, used by every list method; vtable and lanvoza_get_columnsnum
        /// build their own local one instead.
        /// </summary>
        protected shopfanction myshop = new shopfanction();

        public hishopdb()
        {
        }

        /// <summary>
        /// Parses the value to a long with invariant culture and writes back canonical digits, or
        /// the literal null for anything unparsable, so numeric conditions never carry raw text.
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
        /// Doubles apostrophes so the value stays inside a single-quoted literal; null becomes
        /// empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of an IN list from comma-separated ids. Each item is trimmed of spaces,
        /// then of surrounding apostrophes, then escaped and requoted, so "a1, 'b2'" becomes
        /// 'a1','b2'. Empty or null input gives a single empty literal, so the list is never
        /// syntactically empty.
        /// </summary>
        private static string SqlTextList(string values)
        {
            string[] items = (values == null ? "" : values).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = "'" + SqlText(items[i].Trim().Trim('\'')) + "'";
            }
            return string.Join(",", items);
        }


        ///*********************************
        /// <summary>
        /// 首页或分类页显示商品
        /// </summary>
        /// <param name="sqltype">类型条件语句</param>
        /// <param name="typeid">类型ID</param>
        /// <param name="startnum">开始ID</param>
        /// <param name="listnum">多少个</param>
        /// <returns></returns>
        public DataSet topgoodslist(string sqltype, string typeid, int startnum, int listnum)
        {
            // The topic row (lanvoza_zhuanti) points at one product through goodstypeid = goodsid,
            // and lanvoza_zhuantiXX ties it to the scope typeid through fanwei; type=0 with
            // rowtype=2 picks the pinned entries. The topic's name is returned as goodsname so
            // these rows share column names with the fill query.
            myset = myshop.fanctiondataset("select top " + listnum + " h3.id,h3.goodsid,h1.name as goodsname,h3.goodstext,h3.goodsimage,h3.goodsmoney,h3.goodsmoney2,h3.goodsyouhuiadio,h3.goodsyouhuitime,h3.goodsyouhuitime2,h3.goodsmoneyvip,h3.agentonemoney,h3.agenttwomoney,h3.agentthreemoney from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  join lanvoza_goods h3 on h1.goodstypeid=h3.goodsid  where h1.type=0 and h1.rowtype=2 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            // Shortfall still to fill: with listnum 8 and 3 pinned rows, 5 more products are
            // fetched; once pinned rows reach listnum nothing is added.
            int nownum = listnum - myset.Tables[0].Rows.Count;
            if (nownum > 0)
            {
                // sqltype is pasted unchanged in front of "visible=1", so it must be empty or a
                // complete condition ending in "and ". Only products flagged goodstop=1 are used,
                // newest goodsid first, and startnum and nownum are passed to fanctionN2Ndataset
                // with the query.
                myset.Merge(myshop.fanctionN2Ndataset("select top " + nownum + startnum + " id,goodsid,goodsname,goodstext,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where " + sqltype + " visible=1 and goodstop=1 order by goodsid desc", startnum, nownum));
            }
            return myset;
        }
        /// <summary>
        /// 获得专题其他类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataSet topgoodslist_other(string typeid)
        {
            // Returns name and fanwei of rowtype 2 topic rows with a non-zero type in this scope,
            // rather than pinned products.
            myset = myshop.fanctiondataset("select h1.name,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  where h1.type<>0 and h1.rowtype=2 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            return myset;
        }

        ///*********************************
        /// <summary>
        /// 热销商品
        /// </summary>
        /// <param name="sqltype">类型条件语句</param>
        /// <param name="typeid">类型ID</param>
        /// <param name="startnum">开始ID</param>
        /// <param name="listnum">多少个</param>
        /// <returns></returns>
        public DataSet hotgoodslist(string sqltype, string typeid, int startnum, int listnum)
        {
            // Same fill pattern with rowtype 4; fallback products are ordered by goodsnum, highest
            // first.
            myset = myshop.fanctiondataset("select top " + listnum + " h3.id,h3.goodsid,h1.name as goodsname,h3.goodstext,h3.goodsimage,h3.goodsmoney,h3.goodsmoney2,h3.goodsyouhuiadio,h3.goodsyouhuitime,h3.goodsyouhuitime2,h3.goodsmoneyvip,h3.agentonemoney,h3.agenttwomoney,h3.agentthreemoney from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  join lanvoza_goods h3 on h1.goodstypeid=h3.goodsid  where h1.type=0 and h1.rowtype=4 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            int nownum = listnum - myset.Tables[0].Rows.Count;
            if (nownum > 0)
            {
                myset.Merge(myshop.fanctionN2Ndataset("select top " + nownum + startnum + " id,goodsid,goodsname,goodstext,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where " + sqltype + " visible=1 order by goodsnum desc", startnum, nownum));
            }
            return myset;
        }
        /// <summary>
        /// 获得专题其他类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataSet hotgoodslist_other(string typeid)
        {
            // Non-zero-type topic rows for rowtype 4 in this scope.
            myset = myshop.fanctiondataset("select h1.name,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  where h1.type<>0 and h1.rowtype=4 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            return myset;
        }
        ///*********************************

        /// <summary>
        /// 新品推荐
        /// </summary>
        /// <param name="sqltype">类型条件语句</param>
        /// <param name="typeid">类型ID</param>
        /// <param name="startnum">开始ID</param>
        /// <param name="listnum">多少个</param>
        /// <returns></returns>
        public DataSet newgoodslist(string sqltype, string typeid, int startnum, int listnum)
        {
            // rowtype 3 pins new products; the fallback lists the newest goodsid first.
            myset = myshop.fanctiondataset("select top " + listnum + " h3.id,h3.goodsid,h1.name as goodsname,h3.goodstext,h3.goodsimage,h3.goodsmoney,h3.goodsmoney2,h3.goodsyouhuiadio,h3.goodsyouhuitime,h3.goodsyouhuitime2,h3.goodsmoneyvip,h3.agentonemoney,h3.agenttwomoney,h3.agentthreemoney from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  join lanvoza_goods h3 on h1.goodstypeid=h3.goodsid  where h1.type=0 and h1.rowtype=3 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            int nownum = listnum - myset.Tables[0].Rows.Count;
            if (nownum > 0)
            {
                myset.Merge(myshop.fanctionN2Ndataset("select top " + nownum + startnum + " id,goodsid,goodsname,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodstext,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where " + sqltype + " visible=1 order by  goodsid desc", startnum, nownum));
            }
            return myset;
        }

        public DataSet newgoodslist_other(string typeid)
        {
            // Non-zero-type topic rows for rowtype 3 in this scope.
            myset = myshop.fanctiondataset("select h1.name,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  where h1.type<>0 and h1.rowtype=3 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            return myset;
        }
        ///*********************************
        /// <summary>
        /// 最新优惠
        /// </summary>
        /// <param name="sqltype">类型条件语句</param>
        /// <param name="typeid">类型ID</param>
        /// <param name="startnum">开始ID</param>
        /// <param name="listnum">多少个</param>
        /// <returns></returns>
        public DataSet adiogoodslist(string sqltype, string typeid, int startnum, int listnum)
        {
            myset = myshop.fanctiondataset("select top " + listnum + " h3.id,h3.goodsid,h1.name as goodsname,h3.goodstext,h3.goodsimage,h3.goodsmoney,h3.goodsmoney2,h3.goodsyouhuiadio,h3.goodsyouhuitime,h3.goodsyouhuitime2,h3.goodsmoneyvip,h3.agentonemoney,h3.agenttwomoney,h3.agentthreemoney from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  join lanvoza_goods h3 on h1.goodstypeid=h3.goodsid  where h1.type=0 and h1.rowtype=5 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            int nownum = listnum - myset.Tables[0].Rows.Count;
            if (nownum > 0)
            {
                // rowtype 5 list; fallback ordered by goodsadio ascending, SQL's default direction
                // when none is given.
                myset.Merge(myshop.fanctionN2Ndataset("select top " + nownum + startnum + " id,goodsid,goodsname,goodstext,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where " + sqltype + " visible=1 order by goodsadio", startnum, nownum));
            }
            return myset;
        }
        /// <summary>
        /// 获得专题其他类型
        /// </summary>
        /// <param name="typeid">类型ID</param>
        /// <returns></returns>
        public DataSet adiogoodslist_other(string typeid)
        {
           // Non-zero-type topic rows for rowtype 5 in this scope.
           myset = myshop.fanctiondataset("select h1.name,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  where h1.type<>0 and h1.rowtype=5 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            return myset;
        }

        ///*********************************
        /// <summary>
        /// 新品推荐II
        /// </summary>
        /// <param name="sqltype">类型条件语句</param>
        /// <param name="startnum">开始ID</param>
        /// <param name="listnum">多少个</param>
        /// <returns></returns>
        public DataSet goodslist(string sqltype, string typeid, int startnum, int listnum)
        {
            // rowtype 6 list built the same way as the others.
            myset = myshop.fanctiondataset("select top " + listnum + " h3.id,h3.goodsid,h1.name as goodsname,h3.goodstext,h3.goodsimage,h3.goodsmoney,h3.goodsmoney2,h3.goodsyouhuiadio,h3.goodsyouhuitime,h3.goodsyouhuitime2,h3.goodsmoneyvip,h3.agentonemoney,h3.agenttwomoney,h3.agentthreemoney from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  join lanvoza_goods h3 on h1.goodstypeid=h3.goodsid  where h1.type=0 and h1.rowtype=6 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            int nownum = listnum - myset.Tables[0].Rows.Count;
            if (nownum > 0)
            {
                // The row cap is nownum plus startnum, so nownum 5 and startnum 10 give top 15.
                myset.Merge(myshop.fanctionN2Ndataset("select top " + (nownum + startnum) + " id,goodsid,goodsname,goodstext,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where " + sqltype + " visible=1 order by  goodsid desc", startnum, nownum));
            }
            return myset;
        }
        /// <summary>
        /// 或得专题其他类型
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public DataSet goodslist_other(string typeid)
        {
            // Non-zero-type topic rows for rowtype 6 in this scope.
            myset = myshop.fanctiondataset("select h1.name,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid  where h1.type<>0 and h1.rowtype=6 and h1.visible=1 and h2.fanwei=" + SqlNumber(typeid));
            return myset;
        }

        /// <summary>
        /// 按商品ID列出商品
        /// </summary>
        /// <param name="goodsidlist">商品ID列表</param>
        /// <returns></returns>
        public DataSet goodslist_bygoodsid(string goodsidlist)
        {
            // Fetches visible products whose goodsid is in the given list, in database order; ids
            // that are unknown or hidden are simply absent.
            myset = myshop.fanctiondataset("select id,goodsid,goodsname,goodstext,goodsimage,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods  where goodsid in ( " + SqlTextList(goodsidlist) + ") and visible=1");
            return myset;
        }
        /// <summary>
        /// 判断数据表是否存在的函数
        /// </summary>
        /// <param name="tablename">数据表名称</param>
        /// <returns>存在返回true,不存在返回false</returns>
        public bool vtable(string tablename)
        {
            shopfanction myshop = new shopfanction();
            // Asks SQL Server's sysobjects catalogue whether a user table of that name exists; the
            // batch selects '1' or '0', and any other returned text also counts as absent.
            if (myshop.fantionGetvalue("if exists(select 1 from sysobjects where name='" + SqlText(tablename) + "' and objectproperty(id,'IsUserTable')=1)  select '1' else  select '0'") == "1")
            {
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// 判断数据表某张表的列的数目
        /// </summary>
        /// <param name="tablename">数据表名称</param>
        /// <returns>返回列的数目</returns>
        public  int lanvoza_get_columnsnum(string tablename)
        {
            shopfanction myshop = new shopfanction();
            // Counts syscolumns rows for the table's object id; for an unknown name object_id
            // gives NULL and the count is 0, while non-numeric text from the helper makes
            // Int32.Parse throw.
            int num = Int32.Parse(myshop.fantionGetvalue("select count(*)  from syscolumns where id=object_id('"+SqlText(tablename)+"')"));
            return num;



        }

    }





}
