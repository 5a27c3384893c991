/*
 * Caches goods lists in the ASP.NET application cache. The constructor makes sure a "goods_depend"
 * key exists, and every list inserted here depends on that key, so replacing or removing
 * "goods_depend" evicts all cached lists at once. GetGoodsList and GetGoodsListOther each build a
 * cache key from their arguments. On a miss they call the hishopdb query that matches the list
 * type, then return the cached DataSet.
 */
namespace lanvoza.NET
{
	/// <summary>
	/// hishopcache 的摘要说明。
	/// </summary>
	public class hishopcache
	{
		//实例化一个用户系统类
		protected lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
		//实例化一个数据库操作类
		protected hishopdb myshopdb=new hishopdb();
		//获得缓存对象
		System.Web.HttpContext myCache=System.Web.HttpContext.Current;
		/// <summary>
		/// 执行缓存变化类的初始化工作
		/// </summary>
		public hishopcache()
		{
			//判断产品在的变化是否被记录
			if(myCache.Cache["goods_depend"]==null)
			{
				// The marker must exist because every cached list registers a dependency on this
				// key.
				myCache.Cache.Insert("goods_depend","0");
			}
		}
		/// <summary>
		/// 依赖于商品的变化，返回商品的列表集
		/// </summary>
		/// <param name="sqltype">SQL判断条件</param>
		/// <param name="typeid">类型ID</param>
		/// <param name="startnum">起始数量</param>
		/// <param name="listnum">获取数量</param>
		/// <param name="classtype">数据等类型goodstype,goodstype2,goodstype3，goodsbrand,goodsbatch</param>
		/// <param name="classtypeid">数据等ID</param>
		/// <param name="type">数据集类型top,hot,new,list,adio</param>
		/// <returns>DataSet</returns>
		public System.Data.DataSet GetGoodsList(string sqltype,string typeid,int startnum,int listnum,string classtype,string classtypeid,string type)
		{
			//缓存名称
			string cachename=type.Replace(",","_")+"_"+classtype+"_"+classtypeid+"_"+startnum;
			// The key uses only type, classtype, classtypeid and startnum; for example "hot",
			// "goodstype", "5" and 0 give "hot_goodstype_5_0". Calls that differ only in sqltype,
			// typeid or listnum therefore share one entry.
			if(myCache.Cache[cachename]==null)
			{
				//用来记录数据变化的文件名称（目录）
				string[] cachedepende=new string[1];
				cachedepende[0]="goods_depend";
				// A new dependency is built for each insert: null means no files, and the array
				// holds the single marker key.
				System.Web.Caching.CacheDependency dep=new System.Web.Caching.CacheDependency(null,cachedepende);
				switch(type)
				{
					case "top":
						myCache.Cache.Insert(cachename,myshopdb.topgoodslist(sqltype,typeid,startnum,listnum),dep);
						break;
					case "hot":
						myCache.Cache.Insert(cachename,myshopdb.hotgoodslist(sqltype,typeid,startnum,listnum),dep);
						break;
					case "new":
						myCache.Cache.Insert(cachename,myshopdb.newgoodslist(sqltype,typeid,startnum,listnum),dep);
						break;
					case "adio":
						myCache.Cache.Insert(cachename,myshopdb.adiogoodslist(sqltype,typeid,startnum,listnum),dep);
						break;
					case "list":
						myCache.Cache.Insert(cachename,myshopdb.goodslist(sqltype,typeid,startnum,listnum),dep);
						break;
					// Any other type string is passed unchanged to goodslist_bygoodsid; commas in
					// it became underscores in the cache key above.
					default:
						myCache.Cache.Insert(cachename,myshopdb.goodslist_bygoodsid(type),dep);
						break;
				}
			}
			return ((System.Data.DataSet) (myCache.Cache[cachename]));
		}
		/// <summary>
		/// 依赖于商品的变化，返回指定商品的列表集（热销，最新、推荐、促销）
		/// </summary>
		/// <param name="typeid">类型ID</param>
		/// <param name="classtype">检索类型（大类为：goodstype，goodstype2，goodstype3；品牌为：goodsbrand,生产厂商为：goodsbatch）</param>
		/// <param name="classtypeid">ID</param>
		/// <param name="type">数据集类型top,hot,new,list,adio</param>
		/// <returns>返回符合条件的记录集DataSet</returns>
		public System.Data.DataSet GetGoodsListOther(string typeid,string classtype,string classtypeid,string type)
		{
			//缓存的名称
			string cachename=type+"_other_"+classtype+"_"+classtypeid;
			// The key is type, "_other_", classtype and classtypeid, for example
			// "hot_other_goodstype_5", so typeid does not distinguish entries.
			if(myCache.Cache[cachename]==null)
			{
				//用来记录数据变化的文件名称（目录）
				string[] cachedepende=new string[1];
				cachedepende[0]="goods_depend";
				System.Web.Caching.CacheDependency dep=new System.Web.Caching.CacheDependency(null,cachedepende);
				// There is no default case, so a type outside the five names inserts nothing and
				// the method returns null.
				switch(type)
				{
					case "top":
						myCache.Cache.Insert(cachename,myshopdb.topgoodslist_other(typeid),dep);
						break;
					case "hot":
						myCache.Cache.Insert(cachename,myshopdb.hotgoodslist_other(typeid),dep);
						break;
					case "new":
						myCache.Cache.Insert(cachename,myshopdb.newgoodslist_other(typeid),dep);
						break;
					case "adio":
						myCache.Cache.Insert(cachename,myshopdb.adiogoodslist_other(typeid),dep);
						break;
					case "list":
						myCache.Cache.Insert(cachename,myshopdb.goodslist_other(typeid),dep);
						break;
				}
			}
			return ((System.Data.DataSet) (myCache.Cache[cachename]));
		}
	}
}
