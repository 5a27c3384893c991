using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Cryptography;
using System.Management;
using lanvoza.NET.tables;

namespace lanvoza.NET.check
{
	/// <summary>
	/// 校验模块:输入校验,文本转换,脚本提示,购物车/订单/预付款校验码,用户等级,安装检查及许可证检查
	/// </summary>
	public class hishopcheck
	{
		public hishopcheck()
		{
		}

		#region 输入校验
		/// <summary>
		/// 是否为大于或等于0的整数(只含数字,空值不通过)
		/// </summary>
		public static bool hishopcheck_isnum(string strings)
		{
			// \z instead of $ makes a trailing newline fail. + needs at least one digit, so an
			// empty string fails.
			return strings!=null && Regex.IsMatch(strings,"^[0-9]+\\z");
		}
		/// <summary>
		/// 是否为大于或等于0的数(整数或小数)
		/// </summary>
		public static bool hishopcheck_isdouble(string strings)
		{
			// No sign, no exponent, and no bare dot. "1.5" passes, while ".5" and "1." fail.
			return strings!=null && Regex.IsMatch(strings,"^[0-9]+(\\.[0-9]+)?\\z");
		}
		/// <summary>
		/// 折率是否在0.1-9.9之间
		/// </summary>
		public static bool hishopcheck_isadio(string strings)
		{
			if(!hishopcheck_isdouble(strings)) return false;
			// Invariant culture keeps "." as the decimal point whatever the server culture is.
			double adio=double.Parse(strings,System.Globalization.CultureInfo.InvariantCulture);
			return adio>=0.1 && adio<=9.9;
		}
		/// <summary>
		/// 名称是否只由字母,数字,下划线及汉字组成(样式,模板,帮助类别名)
		/// </summary>
		public static bool hishopcheck_isright(string strings)
		{
			return strings!=null && Regex.IsMatch(strings,"^[A-Za-z0-9_\u4e00-\u9fa5]+\\z");
		}
		/// <summary>
		/// 是否为完整的链接地址,如http://www.sample-store.example
		/// </summary>
		public static bool hishopcheck_isurl(string strings)
		{
			Uri uri;
			// Relative URLs, and schemes other than http and https, fail.
			return strings!=null && Uri.TryCreate(strings,UriKind.Absolute,out uri) && (uri.Scheme==Uri.UriSchemeHttp || uri.Scheme==Uri.UriSchemeHttps);
		}
		/// <summary>
		/// 用户名是否只由字母,数字,下划线及汉字组成,长度1-16
		/// </summary>
		public static bool hishopcheck_isusername(string strings)
		{
			// The length counts characters, so 16 Chinese characters pass.
			return strings!=null && Regex.IsMatch(strings,"^[A-Za-z0-9_\u4e00-\u9fa5]{1,16}\\z");
		}
		/// <summary>
		/// 过滤用户输入的文本,单引号转为 &amp;#39; 后可直接放入SQL的'...'中
		/// </summary>
		public static string hishopcheck_string(string strings)
		{
			if(strings==null) return "";
			// Only the single quote is replaced, so the result belongs inside '...' in SQL.
			return strings.Replace("'","&#39;");
		}
		#endregion

		#region 文本转换
		/// <summary>
		/// 转换文本到数据库中(同 RenvaZo.anquan)
		/// </summary>
		public static string hishopconver_txt2db(string strings)
		{
			return RenvaZo.anquan.hishopconver_txt2db(strings);
		}
		/// <summary>
		/// 把数据库中的格式化文本还原为原始文本(同 RenvaZo.anquan)
		/// </summary>
		public static string hishopconver_db2txt(string strings)
		{
			return RenvaZo.anquan.hishopconver_db2txt(strings);
		}
		/// <summary>
		/// 编辑器中的HTML存入数据库或文件:单引号转为 &amp;#39;(HTML中显示不变),可直接放入SQL的'...'中
		/// </summary>
		public static string hishopconver_CreatHtml2db(string strings)
		{
			if(strings==null) return "";
			return strings.Replace("'","&#39;");
		}
		/// <summary>
		/// 数据库中的HTML还原给编辑器,重复调用结果不变
		/// </summary>
		public static string hishopconver_db2CreatHtml(string strings)
		{
			if(strings==null) return "";
			return strings.Replace("&#39;","'");
		}
		/// <summary>
		/// HTML存为XML配置值:HTML编码并保留换行,[hishop...]标记不变
		/// </summary>
		public static string hishopconver_Html2XML(string strings)
		{
			if(strings==null) return "";
			// CR and LF become character references so that XML attribute normalisation does not
			// turn them into spaces.
			return HttpUtility.HtmlEncode(strings).Replace("\r","&#13;").Replace("\n","&#10;");
		}
		/// <summary>
		/// XML配置值还原为HTML(hishopconver_Html2XML的逆转换)
		/// </summary>
		public static string hishopconvert_XML2Html(string strings)
		{
			if(strings==null) return "";
			return HttpUtility.HtmlDecode(strings);
		}
		/// <summary>
		/// 非负整数字符串转为int可接受的数字:去掉前导0,超过int最大值时取最大值
		/// </summary>
		public static string hishopconver_Uint2int(string strings)
		{
			// Expects a string of digits; any other character makes long.Parse throw.
			string num=strings==null?"":strings.Trim().TrimStart('0');
			if(num=="") return "0";
			// The length test comes first so long.Parse cannot overflow. For example, "00042"
			// gives "42", and "3000000000" or any 11-digit string gives "2147483647".
			if(num.Length>10 || long.Parse(num)>int.MaxValue) return int.MaxValue.ToString();
			return num;
		}
		/// <summary>
		/// 图片链接的HTML,宽或高为-1时不设置
		/// </summary>
		/// <param name="islink">是否加上链接</param>
		/// <param name="isblank">是否在新窗口打开</param>
		public static string hishopconver_db2Image(string src,int width,int height,string uri,string title,bool islink,bool isblank)
		{
			// A negative width or height leaves that attribute out. src, uri and title go into
			// single-quoted attributes as given.
			string img="<img src='"+src+"'"+(width>=0?" width='"+width+"'":"")+(height>=0?" height='"+height+"'":"")+" alt='"+title+"' title='"+title+"' border='0'>";
			if(!islink) return img;
			return "<a href='"+uri+"'"+(isblank?" target='_blank'":"")+">"+img+"</a>";
		}
		/// <summary>
		/// FLASH的HTML,宽或高为-1时不设置
		/// </summary>
		public static string hishopconver_db2falsh(string src,int width,int height)
		{
			string size=(width>=0?" width='"+width+"'":"")+(height>=0?" height='"+height+"'":"");
			return "<object classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000'"+size+"><param name='movie' value='"+src+"'><param name='quality' value='high'>"+
				"<embed src='"+src+"' quality='high' type='application/x-shockwave-flash'"+size+"></embed></object>";
		}
		/// <summary>
		/// 截取显示文本,全角(汉字)字符算2个长度,截取时加上dot
		/// </summary>
		public string hishopconver_SubStringSBC2DBC(string strings,int len,string dot)
		{
			if(strings==null) return "";
			int n=0;
			for(int i=0;i<strings.Length;i++)
			{
				// Characters above 255 count 2. For example, "ab中文" with len 4 counts 1, 2, 4, 6
				// and returns "ab中" plus dot.
				n+=strings[i]>255?2:1;
				if(n>len) return strings.Substring(0,i)+dot;
			}
			return strings;
		}
		/// <summary>
		/// MD5值,小写十六进制(同PHP md5())
		/// </summary>
		public string hishopconver_string2MD5(byte[] mybyte)
		{
			MD5 md5=MD5.Create();
			// 32 lowercase hex characters without dashes.
			return BitConverter.ToString(md5.ComputeHash(mybyte)).Replace("-","").ToLower();
		}
		/// <summary>
		/// 本周(周一开始)已过的天数,周一为0
		/// </summary>
		public static int lanvoza_getweek(DayOfWeek day)
		{
			// DayOfWeek has Sunday as 0, so Sunday is mapped to 6 and Monday to 0.
			return day==DayOfWeek.Sunday?6:(int)day-1;
		}
		#endregion

		#region 脚本提示
		/// <summary>
		/// 转为JS单引号字符串的内容
		/// </summary>
		private static string jsstring(string strings)
		{
			if(strings==null) return "";
			// Backslashes go first so that later escapes are not doubled. "</" is split so the
			// text cannot close the surrounding script block.
			return strings.Replace("\\","\\\\").Replace("'","\\'").Replace("\"","\\\"").Replace("\r","\\r").Replace("\n","\\n").Replace("</","<\\/");
		}
		/// <summary>
		/// 弹出提示的脚本
		/// </summary>
		public static string lanvoza_JS_ISok(string msg)
		{
			return "<script language=\"javascript\">alert('"+jsstring(msg)+"');</script>";
		}
		/// <summary>
		/// 弹出提示后关闭窗口的脚本
		/// </summary>
		public static string lanvoza_JS_ISok_Close(string msg)
		{
			return "<script language=\"javascript\">alert('"+jsstring(msg)+"');window.close();</script>";
		}
		/// <summary>
		/// 弹出提示后转到uri的脚本
		/// </summary>
		public static string lanvoza_JS_Isok_Gotouri(string msg,string uri)
		{
			return "<script language=\"javascript\">alert('"+jsstring(msg)+"');window.location.href='"+jsstring(uri)+"';</script>";
		}
		#endregion

		#region 加密(同 RenvaZo.anquan)
		private RenvaZo.anquan myanquan()
		{
			// The application path without a trailing slash, or null outside ASP.NET hosting.
			return new RenvaZo.anquan(HttpRuntime.AppDomainAppPath==null?null:HttpRuntime.AppDomainAppPath.TrimEnd('/','\\'));
		}
		public byte[] hishoppass_num2bytes(string strings)
		{
			return myanquan().hishoppass_num2bytes(strings);
		}
		/// <summary>
		/// RSA加密(公钥 System_D)
		/// </summary>
		public string hishoppass_creatENPASS(string thestring)
		{
			return myanquan().hishoppass_creatENPASS(thestring);
		}
		/// <summary>
		/// RSA解密(私钥 System_E)
		/// </summary>
		public string hishoppass_creatDNPASS(string thestring)
		{
			return myanquan().hishoppass_creatDNPASS(thestring);
		}
		/// <summary>
		/// 产生新的RSA密钥对
		/// </summary>
		/// <returns>[0]公钥 [1]私钥,都是数字串(UTF-16的XML每字节3位数字)</returns>
		public string[] hishoppass_CreatRSA()
		{
			CspParameters CspPara=new CspParameters();
			// The machine key store works under an account without a loaded user profile.
			CspPara.Flags=CspProviderFlags.UseMachineKeyStore;
			RSACryptoServiceProvider RsaKey=new RSACryptoServiceProvider(1024,CspPara);
			// With persistence off and Clear called at the end, the generated pair is not left in
			// a key container.
			RsaKey.PersistKeyInCsp=false;
			UnicodeEncoding ByteConvertert=new UnicodeEncoding();
			RenvaZo.anquan aq=myanquan();
			string[] keys=new string[2];
			// The key XML is UTF-16 encoded before conversion to digits, so it must be read back
			// with UnicodeEncoding.
			keys[0]=aq.hishoppass_bytes2num(ByteConvertert.GetBytes(RsaKey.ToXmlString(false)));
			keys[1]=aq.hishoppass_bytes2num(ByteConvertert.GetBytes(RsaKey.ToXmlString(true)));
			RsaKey.Clear();
			return keys;
		}
		/// <summary>
		/// 产生新的RSA密钥对写入web.config的System_D(公钥)及System_E(私钥)
		/// </summary>
		public void hishoppass_CreateNewRSA2Webconfig()
		{
			string[] keys=hishoppass_CreatRSA();
			ctables config=new ctables();
			// Each value is deleted first so the add replaces any existing one. A new System_E
			// also changes the shavalue key, so every stored enhash then fails verification.
			config.configdel("System_D");
			config.configadd("System_D",keys[0]);
			config.configdel("System_E");
			config.configadd("System_E",keys[1]);
		}
		/// <summary>
		/// 字符串的SHA1值(上传注册信息用)
		/// </summary>
		public byte[] lanvoza_gethash(string strings)
		{
			return SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(strings==null?"":strings));
		}
		#endregion

		#region 数据库
		private static DataTable dbtable(string sql,params object[] values)
		{
			// A new connection to the DSN app setting is used on every call.
			using(SqlConnection conn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["DSN"]))
			{
				SqlCommand cmd=new SqlCommand(sql,conn);
				for(int i=0;i<values.Length;i++)
				{
					cmd.Parameters.AddWithValue("@p"+i,values[i]);
				}
				DataTable table=new DataTable();
				new SqlDataAdapter(cmd).Fill(table);
				return table;
			}
		}
		private static int dbexec(string sql,params object[] values)
		{
			using(SqlConnection conn=new SqlConnection(System.Configuration.ConfigurationSettings.AppSettings["DSN"]))
			{
				conn.Open();
				SqlCommand cmd=new SqlCommand(sql,conn);
				for(int i=0;i<values.Length;i++)
				{
					cmd.Parameters.AddWithValue("@p"+i,values[i]);
				}
				return cmd.ExecuteNonQuery();
			}
		}
		#endregion

		#region 购物车/订单/预付款校验码
		/// <summary>
		/// 校验码:HMAC-SHA1,密钥为web.config的System_E(商店的RSA私钥),未设置时用DSN
		/// </summary>
		private static string shavalue(string text)
		{
			// The HMAC key is System_E. Changing it makes every existing gwc, order and advance
			// enhash fail verification.
			string key=System.Configuration.ConfigurationSettings.AppSettings["System_E"];
			if(key==null || key=="")
			{
				key=System.Configuration.ConfigurationSettings.AppSettings["DSN"];
			}
			HMACSHA1 hmac=new HMACSHA1(Encoding.UTF8.GetBytes(key==null?"":key));
			// 40 uppercase hex characters, compared as a string with the stored enhash.
			return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-","");
		}
		private static decimal money(object value)
		{
			// Rounded to 2 decimals with DBNull as 0, so the hash text does not depend on how the
			// column stores the value.
			return value==DBNull.Value?0m:Math.Round(Convert.ToDecimal(value),2);
		}
		private static string moneytext(decimal value)
		{
			// Invariant "0.00" format: 12.5 gives "12.50" under any server culture.
			return Math.Round(value,2).ToString("0.00",System.Globalization.CultureInfo.InvariantCulture);
		}
		private static string numtext(object value)
		{
			// Up to 4 decimals with trailing zeros dropped: 2.0 gives "2" and 1.5 gives "1.5".
			// DBNull gives "".
			return value==DBNull.Value?"":Convert.ToDouble(value).ToString("0.####",System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// 购物车商品的校验文本.
		/// 查看购物车时(viewgwc.checkagent)会按会员价重写goodsmoney2及totalmoney并保持 totalmoney-goodsmoney2*goodsnum(选项金额)不变,
		/// 所以校验的是此差额而不是两个值本身
		/// </summary>
		private static string gwctext(string gwcid,out string enhash)
		{
			enhash="";
			DataTable table=dbtable("select id,sessionid,goodsid,goodsmoney,goodsmoney2,goodsnum,totalmoney,enhash from lanvoza_gwc where id=@p0",int.Parse(gwcid));
			if(table.Rows.Count==0) return null;
			DataRow dr=table.Rows[0];
			enhash=dr["enhash"].ToString();
			// The field order is fixed; changing this text makes every stored hash fail. Example:
			// goodsmoney2 10, goodsnum 3, totalmoney 36 puts an option amount of 6.00 in the text.
			return "gwc|"+dr["id"]+"|"+dr["sessionid"]+"|"+dr["goodsid"]+"|"+moneytext(money(dr["goodsmoney"]))+"|"+numtext(dr["goodsnum"])+"|"+moneytext(money(dr["totalmoney"])-money(dr["goodsmoney2"])*money(dr["goodsnum"]));
		}
		/// <summary>
		/// 加入或修改购物车商品后产生校验码(lanvoza_gwc.enhash)
		/// </summary>
		public void hishoppass_CreatGwcSHA(string gwcid)
		{
			string enhash;
			string text=gwctext(gwcid,out enhash);
			// A missing row throws instead of writing a hash.
			if(text==null) throw new Exception("购物车中没有此商品:"+gwcid);
			dbexec("update lanvoza_gwc set enhash=@p0 where id=@p1",shavalue(text),int.Parse(gwcid));
		}
		/// <summary>
		/// 校验购物车商品,数据被改动时返回false
		/// </summary>
		public bool hishoppass_verifyGwc(string gwcid)
		{
			string enhash;
			string text=gwctext(gwcid,out enhash);
			// A missing row returns false.
			return text!=null && shavalue(text)==enhash;
		}
		/// <summary>
		/// 订单的校验文本:订单的用户,类型,状态,金额,付款方式及各商品的数量和金额
		/// </summary>
		private static string ordertext(string orderid,out string enhash)
		{
			enhash="";
			DataTable table=dbtable("select id,userid,type,state,countmoney,goodscountmoney,paymentmode,enhash from lanvoza_order where id=@p0",int.Parse(orderid));
			if(table.Rows.Count==0) return null;
			DataRow dr=table.Rows[0];
			enhash=dr["enhash"].ToString();
			StringBuilder text=new StringBuilder("order|"+dr["id"]+"|"+dr["userid"]+"|"+numtext(dr["type"])+"|"+numtext(dr["state"])+"|"+moneytext(money(dr["countmoney"]))+"|"+moneytext(money(dr["goodscountmoney"]))+"|"+numtext(dr["paymentmode"]));
			// Items are taken in id order so the text stays stable. Adding, removing or changing
			// an item, or any order field above, needs a new hishoppass_CreateOrderSHA, or
			// verification fails.
			foreach(DataRow item in dbtable("select id,goodsid,goodsnum,totalmoney from lanvoza_orderitem where orderid=@p0 order by id",int.Parse(orderid)).Rows)
			{
				text.Append("|"+item["id"]+","+item["goodsid"]+","+numtext(item["goodsnum"])+","+moneytext(money(item["totalmoney"])));
			}
			return text.ToString();
		}
		/// <summary>
		/// 创建订单或改变订单状态后产生校验码(lanvoza_order.enhash)
		/// </summary>
		public void hishoppass_CreateOrderSHA(string orderid)
		{
			string enhash;
			string text=ordertext(orderid,out enhash);
			if(text==null) throw new Exception("没有此订单:"+orderid);
			dbexec("update lanvoza_order set enhash=@p0 where id=@p1",shavalue(text),int.Parse(orderid));
		}
		/// <summary>
		/// 校验订单,数据被改动时返回false
		/// </summary>
		public bool hishoppass_verifyOrder(string orderid)
		{
			string enhash;
			string text=ordertext(orderid,out enhash);
			return text!=null && shavalue(text)==enhash;
		}
		/// <summary>
		/// 支付金额是否等于订单总额并且订单校验通过
		/// </summary>
		public bool hishoppass_veriftOrderMoney(string orderid,decimal paid)
		{
			DataTable table=dbtable("select countmoney from lanvoza_order where id=@p0",int.Parse(orderid));
			// paid is rounded with the decimal default, round half to even: 100.004 gives 100.00
			// and 0.125 gives 0.12.
			return table.Rows.Count>0 && money(table.Rows[0][0])==Math.Round(paid,2) && hishoppass_verifyOrder(orderid);
		}
		private static string advancetext(DataRow dr)
		{
			return "advance|"+dr["userid"]+"|"+moneytext(money(dr["advance"]));
		}
		/// <summary>
		/// 修改预付款后产生校验码(lanvoza_advance.enhash),userid为lanvoza_user.id
		/// </summary>
		public void hishoppass_createNewAdvanceSHA(string userid)
		{
			DataTable table=dbtable("select userid,advance from lanvoza_advance where userid=@p0",int.Parse(userid));
			if(table.Rows.Count==0) throw new Exception("没有此会员的预付款帐户:"+userid);
			dbexec("update lanvoza_advance set enhash=@p0 where userid=@p1",shavalue(advancetext(table.Rows[0])),int.Parse(userid));
		}
		/// <summary>
		/// 校验会员的预付款,数据被改动或没有帐户时返回false
		/// </summary>
		public bool hishoppass_verifyUserAdvance(string userid)
		{
			DataTable table=dbtable("select userid,advance,enhash from lanvoza_advance where userid=@p0",int.Parse(userid));
			return table.Rows.Count>0 && shavalue(advancetext(table.Rows[0]))==table.Rows[0]["enhash"].ToString();
		}
		/// <summary>
		/// 会员当前的预付款余额.没有帐户时建立余额为0的帐户;校验不通过时余额作0处理(不能使用)
		/// </summary>
		public decimal hishoppass_getUserAdvance(string userid)
		{
			DataTable table=dbtable("select userid,advance,enhash from lanvoza_advance where userid=@p0",int.Parse(userid));
			if(table.Rows.Count==0)
			{
				// The text must match advancetext for the new row ("advance|id|0.00"), or the
				// first verification fails.
				dbexec("insert into lanvoza_advance (userid,advance,enhash) values (@p0,0,@p1)",int.Parse(userid),shavalue("advance|"+int.Parse(userid)+"|"+moneytext(0m)));
				return 0m;
			}
			DataRow dr=table.Rows[0];
			// When verification fails, 0 is returned and the row is left unchanged.
			if(shavalue(advancetext(dr))!=dr["enhash"].ToString()) return 0m;
			return money(dr["advance"]);
		}
		#endregion

		#region 会员等级及价格
		private static string configvalue(string key,string defaultvalue)
		{
			string value=hishopwebconfig.lanvoza_static_Gethishopwebconfig(key);
			return value==null || value==""?defaultvalue:value;
		}
		/// <summary>
		/// 会员等级.[0]等级ID [1]等级名 [2]积分 [3]价格类型;
		/// 管理员指定的等级优先,否则按本期积分(nowcycpoint)达到的最高等级,都没有时为默认等级0;userid为空时返回默认等级
		/// </summary>
		public string[] lanvoza_getgrade(string userid)
		{
			// The default grade has id "0", the configured default name, points "0" and the
			// default price type.
			string[] grade=new string[]{"0",configvalue("defaultgrade","一般顾客"),"0",configvalue("defaultusermoneytype","0")};
			if(userid==null || userid=="") return grade;
			DataTable user=dbtable("select grade,nowcycpoint,nowcountpoint from lanvoza_user where userid=@p0",userid);
			if(user.Rows.Count==0) return grade;
			DataRow dr=user.Rows[0];
			// A grade above 0 is set by an admin, 0 is derived from nowcycpoint, and a negative
			// grade marks an agent.
			int gradeid=dr["grade"]==DBNull.Value?0:Convert.ToInt32(dr["grade"]);
			// [2] reports nowcountpoint, while the level is chosen by nowcycpoint.
			grade[2]=dr["nowcountpoint"]==DBNull.Value?"0":dr["nowcountpoint"].ToString();
			DataTable table;
			if(gradeid>0)
			{
				table=dbtable("select id,thevalue,usermoneytype from lanvoza_usergrade where id=@p0",gradeid);
			}
			else if(gradeid==0)
			{
				// Picks the highest level whose themoney is at most the points. With thresholds 0,
				// 100 and 500, 320 points gives the 100 level.
				table=dbtable("select top 1 id,thevalue,usermoneytype from lanvoza_usergrade where themoney<=@p0 order by themoney desc",dr["nowcycpoint"]==DBNull.Value?0:Convert.ToInt32(dr["nowcycpoint"]));
			}
			else
			{
				//代理商 grade=-agent,价格类型为代理价
				grade[0]=gradeid.ToString();
				// Example: grade -2 gives price type "2".
				grade[3]=(-gradeid).ToString();
				return grade;
			}
			if(table.Rows.Count>0)
			{
				grade[0]=table.Rows[0]["id"].ToString();
				grade[1]=table.Rows[0]["thevalue"].ToString();
				grade[3]=table.Rows[0]["usermoneytype"].ToString();
			}
			return grade;
		}
		/// <summary>
		/// 会员等级,代理商时[1]为代理商级别名
		/// </summary>
		public string[] lanvoza_getgradeORagent(string userid)
		{
			string[] grade=lanvoza_getgrade(userid);
			// A null userid is queried as "" and matches no row. Agent codes other than 1-3 keep
			// the grade name.
			DataTable table=dbtable("select agent from lanvoza_user where userid=@p0",userid==null?"":userid);
			if(table.Rows.Count==0) return grade;
			switch(table.Rows[0][0].ToString())
			{
				case "1":
					grade[1]=configvalue("agentonename","一级代理商");
					break;
				case "2":
					grade[1]=configvalue("agenttwoname","二级代理商");
					break;
				case "3":
					grade[1]=configvalue("agentthreename","三级代理商");
					break;
			}
			return grade;
		}
		/// <summary>
		/// 会员的价格类型.[0]类型代码(没有此会员时为err) [1]类型名
		/// </summary>
		public string[] lanvoza_getusermoney(string userid)
		{
			DataTable table=dbtable("select usermoneytype from lanvoza_user where userid=@p0",userid==null?"":userid);
			if(table.Rows.Count==0) return new string[]{"err",""};
			// A NULL price type on the user falls back to the grade's price type.
			string type=table.Rows[0][0]==DBNull.Value?lanvoza_getgrade(userid)[3]:table.Rows[0][0].ToString();
			string name;
			switch(type)
			{
				case "1": name="一级代理价"; break;
				case "2": name="二级代理价"; break;
				case "3": name="三级代理价"; break;
				case "-1": name="市场价"; break;
				case "-2": name="进价"; break;
				case "-3": name="VIP价"; break;
				default: name="优惠价"; break;
			}
			return new string[]{type,name};
		}
		/// <summary>
		/// 价格类型对应的lanvoza_goods价格字段名(只返回这些字段名)
		/// </summary>
		public string lanvoza_getusermoney_en(string usermoneytype)
		{
			// Only these fixed column names come back; any unknown type gives goodsmoney2.
			switch(usermoneytype)
			{
				case "1": return "agentonemoney";
				case "2": return "agenttwomoney";
				case "3": return "agentthreemoney";
				case "-1": return "goodsmoney";
				case "-2": return "themoney";
				case "-3": return "goodsmoneyvip";
				default: return "goodsmoney2";
			}
		}
		#endregion

		#region 许可证
		/// <summary>
		/// 向开发商的服务校验本商店(域名,CPU,IP),服务拒绝或不能连接时返回false
		/// </summary>
		public bool hishoppass_verifyMAC()
		{
			return hishoppass_verifyMAC(false);
		}
		public bool hishoppass_verifyMAC(bool islogin)
		{
			string mac="err";
			if(HttpContext.Current!=null)
			{
				// The SERVER_NAME of the current request, or "err" outside a request.
				mac="http://"+HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
			}
			string cpuid=lanvozaRunCheck_getCPUid();
			string ipall="";
			foreach(IPAddress ip in new ctables(true).lanvoza_GetuserIPlist())
			{
				ipall+=ip.ToString()+",";
			}
			hishopwebservice service=new hishopwebservice();
			return service.HI_verifyMAC(mac,cpuid,lanvoza_gethash(mac+ipall+cpuid),ipall,islogin);
		}
		/// <summary>
		/// 许可证状态,没有许可证
		/// </summary>
		public string hishoppass_verify()
		{
			return "没有许可证";
		}
		/// <summary>
		/// 序列号校验.序列号只能按开发商的许可证校验,这里没有许可证,所以不接受任何序列号
		/// </summary>
		public bool hishoppass_verify(string serial)
		{
			return false;
		}
		/// <summary>
		/// 商品总数是否在版本限额内.没有许可证,限额为0
		/// </summary>
		public bool hishoppass_verifyGoodsnum()
		{
			return false;
		}
		/// <summary>
		/// 商品类别数是否在版本限额内.没有许可证,限额为0
		/// </summary>
		public bool hishoppass_verifygoodstypenum()
		{
			return false;
		}
		/// <summary>
		/// 商品子类别数是否在版本限额内.没有许可证,限额为0
		/// </summary>
		public bool hishoppass_verifygoodstype2num()
		{
			return false;
		}
		//许可证信息:没有许可证
		public string hishoppass_getprogramname() { return "没有许可证"; }
		public string hishoppass_getprogramedition() { return "没有许可证"; }
		public string hishoppass_getprogramedition1() { return "没有许可证"; }
		public string hishoppass_getprogramedition2() { return "没有许可证"; }
		public string hishoppass_getprogramedition3() { return "没有许可证"; }
		public string hishoppass_getprogramaccredit() { return "没有许可证"; }
		public string hishoppass_getIP() { return ""; }
		public string hishoppass_getfromtime() { return ""; }
		public string hishoppass_gettotime() { return ""; }
		/// <summary>
		/// 当前版本名,没有许可证
		/// </summary>
		public string hishoppass_getnowprogramedition()
		{
			return "没有许可证";
		}
		/// <summary>
		/// 当前版本代码,没有许可证时为空
		/// </summary>
		public string hishoppass_getnowprogramedition(bool english)
		{
			return "";
		}
		/// <summary>
		/// 当前程序版本
		/// </summary>
		public Version hishoppass_getnowVersion()
		{
			return typeof(hishopcheck).Assembly.GetName().Version;
		}
		#endregion

		#region 安装检查
		/// <summary>
		/// .NET Framework版本是否在1.1以上
		/// </summary>
		public string lanvozaRunCheck_FreamworkVersion()
		{
			if(Environment.Version>=new Version(1,1)) return "ok";
			return "您当前的.NET Framework版本为"+Environment.Version.ToString()+",需要1.1或以上版本!";
		}
		/// <summary>
		/// 数据访问组件是否可用
		/// </summary>
		public string lanvozaRunCheck_MDACversion()
		{
			try
			{
				new SqlConnection().Dispose();
				return "ok";
			}
			catch
			{
				return "不能测试出您当前的MDAC版本!请自行确定MDAC的版本大于2.7";
			}
		}
		/// <summary>
		/// 目录是否可写:在目录中写入并删除一个文件
		/// </summary>
		public string lanvozaRunCheck_WriteDisk(string dir)
		{
			try
			{
				// Only a directory created by this check is removed again; an existing one is
				// kept.
				bool isnew=!Directory.Exists(dir);
				Directory.CreateDirectory(dir);
				string file=Path.Combine(dir,"lanvoza_writetest.txt");
				File.WriteAllText(file,"lanvoza");
				File.Delete(file);
				if(isnew) Directory.Delete(dir);
				return "ok";
			}
			catch(Exception ex)
			{
				return "目录 "+dir+" 不可写,请设置写入权限!"+ex.Message;
			}
		}
		/// <summary>
		/// CPU的ID,失败时返回err
		/// </summary>
		public string lanvozaRunCheck_getCPUid()
		{
			try
			{
				return getCPUid();
			}
			catch
			{
				return "err";
			}
		}
		private static string getCPUid()
		{
			ManagementObjectSearcher query=new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
			foreach(ManagementObject mo in query.Get())
			{
				// The first processor that reports an id is used; with none, the result is "err".
				if(mo["ProcessorId"]!=null) return mo["ProcessorId"].ToString();
			}
			return "err";
		}
		/// <summary>
		/// 测试数据库连接,数据库不存在时创建
		/// </summary>
		/// <returns>连接字符串;不能连接时返回出错信息</returns>
		public string lanvozaRunCheck_DBlink(string server,string port,string database,string password,string user,string mdfPath,string ldfPath)
		{
			// The values are joined as given. The "server,port" form is the SqlClient way to name
			// a port.
			string connstr="data source="+server+","+port+";initial catalog="+database+";password="+password+";user id="+user+";packet size=4096";
			try
			{
				using(SqlConnection conn=new SqlConnection(connstr))
				{
					conn.Open();
				}
			}
			catch(SqlException ex)
			{
				//4060:数据库不存在(或不能打开),在master中创建
				if(ex.Number!=4060) return "数据库连接失败:"+ex.Message;
				try
				{
					using(SqlConnection conn=new SqlConnection("data source="+server+","+port+";initial catalog=master;password="+password+";user id="+user+";packet size=4096"))
					{
						conn.Open();
						// Any ] in the name is doubled so the bracket-quoted name stays one
						// identifier.
						new SqlCommand("CREATE DATABASE ["+database.Replace("]","]]")+"]",conn).ExecuteNonQuery();
					}
					using(SqlConnection conn=new SqlConnection(connstr))
					{
						//连接池记住了刚才的失败,清除后再连接
						SqlConnection.ClearPool(conn);
						conn.Open();
					}
				}
				catch(Exception ex2)
				{
					return "创建数据库失败:"+ex2.Message;
				}
			}
			catch(Exception ex)
			{
				return "数据库连接失败:"+ex.Message;
			}
			// Success returns the connection string and failure returns a message, so callers must
			// tell them apart by content.
			return connstr;
		}
		#endregion
	}
}
