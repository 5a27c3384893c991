/*
 * Reads and writes site settings in two separate ways. The parameterless constructor and the
 * static getter load hishopwebset.config into a DataSet and keep it in the ASP.NET cache under
 * "hishopwebconfig", tied to a file dependency so that editing the file drops the cached copy.
 * Keys are then looked up in the DataSet's second table. The constructor that takes a path serves
 * the attribute methods instead, which load that XML file fresh on every call and edit the first
 * element with a given tag name. Each instance holds only its own half of the state: url stays
 * null after the parameterless constructor, and myset stays null after the path constructor.
 */
using System.Data;
using System.Xml;
using System.Configuration;

namespace lanvoza.NET
{
	/// <summary>
	/// hishopwebconfig 的摘要说明。
	/// </summary>
	public class hishopwebconfig
	{
		/// <summary>
		/// Path of the XML file read and rewritten by lanvoza_getattribute and
		/// lanvoza_setattribute; only the one-argument constructor sets it.
		/// </summary>
		private string url=null;
		/// <summary>
		/// The DataSet taken from the cache is the cached object itself, not a copy, so every
		/// instance and the static getter share it until the cache entry is dropped.
		/// </summary>
		private DataSet myset;
		 /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="webconfigpath">config文件路径</param>
		public hishopwebconfig(string webconfigpath)
		{
            // Only url is set here, so lanvoza_getLanvozaWebConfig on such an instance finds myset
            // null and returns "".
            url=webconfigpath;
		}

		public hishopwebconfig()
		{
		    // HttpContext.Current only exists during a request, so this constructor can be used
		    // only while a request is being served.
		    System.Web.HttpContext myContext=System.Web.HttpContext.Current;
            // If two requests miss the cache at once, both load the file and the later Insert
            // replaces the earlier entry.
            if(myContext.Cache["hishopwebconfig"]==null)
            {
                myset=new DataSet();
                XmlTextReader myxmldoc=new XmlTextReader(myContext.Server.MapPath("~/hishopwebset.config"));
                // A null resolver keeps the reader from fetching external resources such as DTDs
                // that the file refers to.
                myxmldoc.XmlResolver=null;
                // ReadXml infers its tables from the element structure; later lookups use
                // Tables[1], so the file must yield at least two tables.
                myset.ReadXml(myxmldoc);
                myxmldoc.Close();
                // The dependency removes the cache entry when the file changes, and the next call
                // reloads it from disk.
                System.Web.Caching.CacheDependency mydependency=new System.Web.Caching.CacheDependency(myContext.Server.MapPath("~/hishopwebset.config"));
                myContext.Cache.Insert("hishopwebconfig",myset,mydependency);
            }
            else
            {
                myset=(DataSet)myContext.Cache["hishopwebconfig"];
            }
		}
		/// <summary>
        /// 设置节点属性
        /// </summary>
        /// <param name="nodename">节点名称</param>
        /// <param name="attributename">属性名称</param>
        /// <param name="attributevalue">属性值</param>
        public void lanvoza_setattribute(string nodename,string attributename,string attributevalue)
        {
            //读取配置文件
            XmlDocument mydoc=new XmlDocument();
            mydoc.XmlResolver=null;
            // The file is parsed again on every call; nothing from the cached DataSet is used
            // here.
            mydoc.Load(url);
            //选择要配置的节点
            XmlNodeList nodes=mydoc.GetElementsByTagName(nodename);
            // GetElementsByTagName searches the whole document, and only the first match is
            // changed. With no match, nodes[0] is null and the call throws.
            if(nodes[0].Attributes[attributename]==null)
            {
                // A missing attribute is created and appended, so this method both adds new
                // attributes and updates existing ones.
                XmlAttribute att = mydoc.CreateAttribute(attributename);
                att.Value=attributevalue;
                nodes[0].Attributes.Append(att);
            }
            else
            {
                nodes[0].Attributes[attributename].Value = attributevalue;
            }
            // The whole document is written back to url, so the process needs write access to that
            // file.
            mydoc.Save(url);
            
        }
        /// <summary>
        /// 按着所给节点和属性获取相关信息
        /// </summary>
        /// <param name="nodename"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public string lanvoza_getattribute(string nodename,string attributename)
        {
            
            //读取配置文件
            XmlDocument mydoc=new XmlDocument();
            mydoc.XmlResolver=null;
            mydoc.Load(url);
            //选择要设置的节点
            XmlNodeList nodes=mydoc.GetElementsByTagName(nodename);
            // A missing attribute returns null here, while the DataSet lookups below return "" for
            // a missing key.
            if(nodes[0].Attributes[attributename]!=null)
            {
                return(nodes[0].Attributes[attributename].Value);
            }
            return null;
        }
        /// <summary>
        /// 获取文化代码
        /// </summary>
        public string lanvoza_culture
        {
            get
            {
                // Reads the culture attribute of the first globalization element in the file at
                // url, so it needs an instance built with a path.
                return(lanvoza_getattribute("globalization","culture"));
            }
            set
            {
                this.lanvoza_setattribute("globalization","culture",value);
            }
        }
        /// <summary>
        /// 获取数据库用户名
        /// </summary>
        /// <returns>返回数据库的连接用户名</returns>
        public string lanvoza_getDBuser()
        {
            // The greedy group captures everything from "user id=" up to the last ";packet size=".
            // For "server=s;user id=sa;packet size=4096" it yields "sa".
            string pa="user id=(?<ok>.*);packet size=";
           
            System.Text.RegularExpressions.Regex r=new System.Text.RegularExpressions.Regex(pa);
            System.Text.RegularExpressions.Match m=r.Match(ConfigurationSettings.AppSettings["DSN"]);
            string resultstring=m.Result("${ok}");
            return(resultstring);
        }
        /// <summary>
        /// 获取商店的名字
        /// </summary>
        /// <returns></returns>
        public string lanvoza_GetShopName()
        {
            // Goes through the static lookup with key "shopname" rather than this instance's
            // myset, so it works for either kind of instance.
            return(hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname"));
            
        }
        /// <summary>
        /// 获取配置项目
        /// </summary>
        /// <param name="configname"></param>
        /// <returns></returns>
         public string lanvoza_getLanvozaWebConfig(string configname)
        {
            if(myset!=null)
            {
            // Builds a filter such as key='shopname' on the second table. Only the first matching
            // row is used, and no match or a null myset gives "".
            DataRow[] datarows=myset.Tables[1].Select("key='"+configname+"'");
            if(datarows.Length>0)
            {
               return(datarows[0]["value"].ToString());
            }
            }
            return("");
        }
        /// <summary>
        /// 获取配置项目
        /// </summary>
        /// <param name="configname"></param>
        /// <returns></returns>
        public static string lanvoza_static_Gethishopwebconfig(string configname)
        {
            // Same load-and-cache sequence as the parameterless constructor under the same cache
            // key, so whichever runs first fills the cache for the other.
            DataSet myset;
            System.Web.HttpContext myContext=System.Web.HttpContext.Current;
            if(myContext.Cache["hishopwebconfig"]==null)
            {
                myset=new DataSet();
                XmlTextReader myxmldoc=new XmlTextReader(myContext.Server.MapPath("~/hishopwebset.config"));
                myxmldoc.XmlResolver=null;
                myset.ReadXml(myxmldoc);
                myxmldoc.Close();
                System.Web.Caching.CacheDependency mydependency=new System.Web.Caching.CacheDependency(myContext.Server.MapPath("~/hishopwebset.config"));
                myContext.Cache.Insert("hishopwebconfig",myset,mydependency);
            }
            else
            {
                myset=(DataSet)myContext.Cache["hishopwebconfig"];
            }
            if(myset!=null)
            {
            // Same lookup rule as lanvoza_getLanvozaWebConfig: first row whose key column equals
            // configname, otherwise "".
            DataRow[] datarows=myset.Tables[1].Select("key='"+configname+"'");
            if(datarows.Length>0)
            {
               return(datarows[0]["value"].ToString());
            }
			}
            return("");
        }
	}
}
