/*
 * Keeps a shopping cart in SQL tables keyed by the ASP.NET session id, and re-checks the cart
 * against time-limited rules after every change. Goods lines are lanvoza_gwc rows with islipin=0.
 * Rule state for the session lives in lanvoza_gwcyouhui rows, and rule-linked extra lines are
 * lanvoza_gwc rows with islipin=1 that point back through gwcyouhuiid. Every change to a goods
 * line first runs add2gwcyouhui, which dispatches to chkmane, chkmane_adio or chkmane_point or
 * handles rule types 1 and 2 inline, and then runs chklipinnum to bring the quantities of islipin
 * rows in line with the lines they depend on. Public methods report success as the string "ok" and
 * failure as resource text from rm, so callers must compare against "ok". The sessionid field set
 * in the constructor scopes most queries, while a few methods read HttpContext.Current.Session
 * directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Resources;

namespace lanvoza.NET.gwc
{
	/// <summary>
	/// 购物车
	/// </summary>
	public class shopgwc : connstring
	{
		//错误信??
		protected ResourceManager rm;
		
		//session id
		private string sessionid="";
		/// <summary>
		/// Only read and written through getuserid; none of the queries below use it.
		/// </summary>
		private string userid="";
		/// <summary>
		/// Needs a live HttpContext with session state: HttpContext.Current is null outside a
		/// request, so construction there throws. rm is loaded here because every non-"ok" result
		/// is built from its strings.
		/// </summary>
		public shopgwc()
		{
			rm=new ResourceManager("lanvoza.NET.hishopgwc_lanvoza",typeof(shopgwc).Assembly) ;
			// Goes through the property setter, so sessionid gets the current SessionID.
			// chklipinnum, cleangwc and getallgwcgift read the session directly, so changing
			// getsessionid later does not affect them.
			getsessionid=System.Web.HttpContext.Current.Session.SessionID;
		}
		//获得sessionid
		public string getsessionid
		{
			get{
				return sessionid;
			}
			// Nothing is checked here; an empty value makes the add, delete and update methods
			// return addgoodstogwc_err5 and makes the total and count methods return -1.
			set{
				sessionid=value;
			}
			
		}

		public string getuserid
		{
			get{return userid;}
			set{userid=value;}
		}

		//数字参数
		private static string safenum(string value)
		{
			// Converts text to canonical integer digits before it is concatenated into SQL.
			// NumberStyles.Integer allows surrounding spaces and a leading sign, so " 42" gives
			// "42" and "-7" gives "-7".
			long num;
			if(value!=null && long.TryParse(value,System.Globalization.NumberStyles.Integer,System.Globalization.CultureInfo.InvariantCulture,out num))
			{
				return num.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			// Null, empty, "3.5", "12abc" and values beyond the long range all become "0", so a
			// bad id turns into a query for id 0 rather than an exception.
			return "0";
		}

		//字符参数
		private static string safestr(string value)
		{
			// Doubles every single quote so the value can sit inside a '...' SQL literal, for
			// example O'Neil becomes O''Neil; null becomes an empty string.
			if(value==null) return "";
			return value.Replace("'","''");
		}

		/// <summary>
		/// 添加商品到购物?
		/// </summary>
		/// <returns></returns>
		public string addgoodstogwc(string goodsid,string userselectvalues)
		{
			//添加商品到购物车的列??
			//1.检查数量是否超过允许?
			//2.检查库存是否足??
			//3.检查是否己有??
			goodsid=safenum(goodsid);
			// With a session, reads the goods row and prices it. An existing line with the same
			// goodsid and the same option text goes up by one unit. Otherwise a new line is
			// inserted after the distinct-line cap and stock checks. Both paths end with the rule
			// pass and the islipin quantity sync.
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				int goodsnum;
				SqlDataReader myreader;
				string goodsname;
				double goodsmoney;
				double goodsmoney2;
				int gwcnum;
				myreader=dba.fanctiondatareader("select goodsname,goodsmoney,goodsmoney2,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,agentonemoney,agenttwomoney,agentthreemoney,themoney,goodsmoneyvip from lanvoza_goods where goodsid='"+goodsid+"'");
				if(myreader.Read())
				{
					goodsmoney2=3;
					goodsmoney=3;
					goodsname=myreader[0].ToString();
					goodsmoney=double.Parse(myreader[1].ToString());
					goods.hishopgoods th=new lanvoza.NET.goods.hishopgoods();
					// The starting unit price comes from the five columns, passed to
					// hishopgoods.lanvoza_Getgoodsyouhuimoney2; its returned string is parsed as a
					// double, while goodsmoney keeps the list price.
					goodsmoney2=double.Parse(th.lanvoza_Getgoodsyouhuimoney2(myreader["goodsyouhuiadio"].ToString(),myreader["goodsyouhuitime"].ToString(),myreader["goodsyouhuitime2"].ToString(),myreader["goodsmoney"].ToString(),myreader["goodsmoney2"].ToString())) ;
					if(System.Web.HttpContext.Current.Session["usermoneytype"].ToString()!=null && System.Web.HttpContext.Current.Session["usermoneytype"].ToString()!="0")
					{
						switch(System.Web.HttpContext.Current.Session["usermoneytype"].ToString())
						{
							case "1":
								if(myreader["agentonemoney"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["agentonemoney"].ToString());
								}
								break;
							case "2":
								if(myreader["agenttwomoney"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["agenttwomoney"].ToString());
								}
								break;
							case "3":
								if(myreader["agentthreemoney"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["agentthreemoney"].ToString());
								}
								break;
							case "-1":
								if(myreader["goodsmoney"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["goodsmoney"].ToString());
								}
								break;
							case "-2":
								if(myreader["themoney"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["themoney"].ToString());
								}
								break;
							case "-3":
								if(myreader["goodsmoneyvip"]!=DBNull.Value)
								{
									goodsmoney2=double.Parse(myreader["goodsmoneyvip"].ToString());
								}
								break;
						}
					}
					// Closed before any other query is run through dba.
					myreader.Close();
					
					//检查是否己有
					string[] youvalue;
					// An existing line matches only on the same goodsid, identical thetext,
					// islipin=0 and this session, so the same goods with different options become
					// separate lines. The code reads "err" in slot 0 as no match.
					youvalue=dba.fantionGetvalues("select id,goodsnum from lanvoza_gwc where goodsid='"+goodsid+"' and thetext='"+safestr(userselectvalues)+"' and islipin=0 and sessionid='"+sessionid+"'",2);
					if(youvalue[0]!="err")
					{
						//删除临时表中的数据
						dba.fanctiondatabase("delete lanvoza_gwc_userselect where istemp=1 and sessionid='"+sessionid+"'");
						//已有此商??
						goodsnum=int.Parse(youvalue[1]);
						// gwcmaxgoodsnum caps the quantity on one line. Example: with a cap of 5,
						// a line at 4 is raised to 5 and a line at 5 gets err2 with back and cart
						// links. A missing value converts to 0, which blocks every increment.
						int gwcMaxNum=Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoodsnum"));
						if (goodsnum<gwcMaxNum)
						{
							string tmype=upgoodstogwc(goodsid,youvalue[0],goodsnum+1);
							if(tmype!="ok") return rm.GetString("addgoodstogwc_err1")+tmype;
						}
						else
						{
							//达到最大值
							return rm.GetString("addgoodstogwc_err2")+hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoodsnum") + ". <a href=\"javascript:history.back(1)\">"+rm.GetString("return")+"</a> | <a href='viewgwc.aspx'>"+rm.GetString("gwc")+"</a>";
						}
					}
					else
					{
						// gwcmaxgoods caps the number of distinct goods lines, and null, "" or
						// "-1" turns the cap off. Example: with a cap of 10 and 10 lines present,
						// the add is refused with the inline message.
						if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods")!="" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods")!="-1")
						{
							int gwcMaxNum=Int32.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods"));
							// gettotalgoods returns -1 or -2 when it cannot count, and those
							// values always pass the comparison.
							gwcnum=gettotalgoods();
							if (gwcnum>=gwcMaxNum)
							{
								return "您购物车内不同的商品的总量,己达到系统允许的最大限度"+ gwcMaxNum +"种<br>请取消一些商品后再购买更多商品";
							}
						}
						//新商品加?
						int stocknum=0;//库存
						// A new line needs stock for one unit; the stocknum output is not used on
						// this path.
						if(!chkstock(goodsid,1,out stocknum))
						{
							return rm.GetString("addgoodstogwc_err6");
						}
						//成功
						string gwcid=dba.fantionGetvalue("insert into lanvoza_gwc (sessionid,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,addtime,gwctype,islipin,thetext) values ('"+sessionid+"','"+goodsid+"','"+lanvoza.NET.check.hishopcheck.hishopcheck_string(goodsname)+"',"+goodsmoney+","+goodsmoney2+",1,"+goodsmoney2+",getdate(),0,0,'"+lanvoza.NET.check.hishopcheck.hishopcheck_string(userselectvalues)+"')  select @@identity");
						// The insert is followed by select @@identity, so gwcid should be the new
						// row id. A non-numeric result is treated as driver error text and
						// appended to err3. totalmoney starts equal to goodsmoney2 because the
						// quantity is 1.
						if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(gwcid))
						{
							return rm.GetString("addgoodstogwc_err3")+gwcid;
						}

						dba.fanctiondatabase("update lanvoza_gwc_userselect set istemp=0,gwcid="+gwcid+" where istemp=1 and sessionid='"+sessionid+"'");

						// Adds the option money for one unit. Example: goodsmoney2 50 with options
						// of 5 and 3 gives totalmoney 58.
						dba.fanctiondatabase("update lanvoza_gwc set totalmoney=totalmoney+"+getuserselectmoney(gwcid,1)+" where id="+gwcid); 
						//-----新增产生验证?
						lanvoza.NET.check.hishopcheck newster=new lanvoza.NET.check.hishopcheck();
						try
						{
							// Runs once the row is final. upgoodstogwc calls hishoppass_verifyGwc
							// on the same id before a quantity change and calls this again
							// afterwards, so these two calls must stay paired. If it throws, the
							// inserted row stays and err3 is returned.
							newster.hishoppass_CreatGwcSHA(gwcid);
						}
						catch(Exception ster)
						{
							return rm.GetString("addgoodstogwc_err3")+ster.Message;
						}
					}
					// lanvoza_goods.goodsnum gets +1 on both the existing-line and the new-line
					// paths; no method here ever lowers it.
					dba.fanctiondatabase("UPDATE lanvoza_goods set goodsnum=goodsnum+1 where goodsid="+goodsid);
					//检查优惠
					string mytype;
					// The rule pass runs after the goods line is final, because its thresholds
					// read current cart totals. chklipinnum runs even when the pass fails, and
					// then the failure text is returned instead of "ok".
					mytype=add2gwcyouhui();
					chklipinnum();
					if(mytype!="ok") return mytype;
					// Caches the distinct line count in the session; only this method refreshes
					// it.
					System.Web.HttpContext.Current.Session["gwcgoodsnum"]=gettotalgoods();
					//检查是否设置单商品购买?
					if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoods")=="1"  && hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoodsnum")=="1")
					{
						// Returned when gwcmaxgoods is "1" and gwcmaxgoodsnum is "1", meaning a
						// cart of one line holding one unit, instead of "ok".
						return "gotoorder";
					}
					return "ok";
				}
				else
				{
					myreader.Close();
					// No lanvoza_goods row for the id; ids that safenum turned into "0" end here
					// unless a row with goodsid 0 exists.
					return rm.GetString("addgoodstogwc_err4");
				}
			}
			else
			{
				// An empty session id skips all database work.
				return rm.GetString("addgoodstogwc_err5");
			}
		}

		/// <summary>
		/// 从购物车删除商品
		/// </summary>
		/// <returns></returns>
		public string delgoodstogwc(string gwcid,string goodsid)
		{
			//删除购物车中商??
			//?且把相关优惠也删??
			gwcid=safenum(gwcid);
			// Uses safestr rather than safenum because goodsid is placed inside LIKE '%...%'
			// patterns below, not compared as a number.
			goodsid=safestr(goodsid);
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				string tmype;
				// The delete is limited to this session, so an id from another session matches
				// nothing.
				tmype=dba.fanctiondatabase("delete lanvoza_gwc where id='"+gwcid+"' and sessionid='"+sessionid+"'");
				if(tmype!="ok") return rm.GetString("delgoodstogwc_err1")+tmype;
				tmype=dba.fanctiondatabase("delete lanvoza_gwc from lanvoza_gwc  join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='"+sessionid+"' and lanvoza_gwc.sessionid='"+sessionid+"' and lanvoza_gwc.gwctype=0 and lanvoza_gwcyouhui.isgoods like '%"+goodsid+"%'");
				// Then removes the lanvoza_gwcyouhui rows themselves; case 2 of add2gwcyouhui
				// stores a comma list of goods ids in isgoods, and case 1 stores a single id.
				dba.fanctiondatabase("delete lanvoza_gwcyouhui where isgoods like '%"+goodsid+"%' and sessionid='"+sessionid+"'");
				//临时表清?
				dba.fanctiondatabase("delete lanvoza_gwc_userselect where gwcid="+gwcid);
				//检查优??
				add2gwcyouhui();
				// Runs after add2gwcyouhui, whose result is not checked on this path, so the
				// remaining islipin rows take quantities from the lines that are left.
				chklipinnum();
				if(tmype!="ok") return tmype;
				return "ok";
			}
			else
			{
				return rm.GetString("addgoodstogwc_err5");
			}
		}

		/// <summary>
		/// 更新购物车数据表
		/// </summary>
		/// <returns></returns>
		public string upgoodstogwc(string goodsid,string gwcid,int goodsnum)
		{
			//修改数量
            string mycgtype;
			// Both ids are normalised; a non-numeric gwcid becomes "0" and the queries below then
			// find no row.
			goodsid=safenum(goodsid);
			gwcid=safenum(gwcid);
			if(sessionid!="")
			{
				lanvoza.NET.check.hishopcheck newster=new lanvoza.NET.check.hishopcheck();
				string tmype;
				// A quantity of zero is turned into a removal through delgoodstogwc, which runs
				// its own rule pass.
				if(goodsnum==0)
				{
					tmype=delgoodstogwc(gwcid,goodsid);
				}
				else
				{
					//?测库存是否充足
					int stocknum=0;
					// Stock is checked for the full new quantity, not the increase. Example: stock
					// 3 and a request for 5 returns upgoodstogwc_err3 followed by "3".
					if(!chkstock(goodsid,goodsnum,out stocknum))
					{
						return rm.GetString("upgoodstogwc_err3")+stocknum.ToString();
					}
					lanvoza.NET.goods.hishopgoods tt=new lanvoza.NET.goods.hishopgoods();
					shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
					// The unit price is taken from the stored line, not re-read from
					// lanvoza_goods, so the price fixed at add time carries over.
					double n_goodsmoney2=double.Parse(dba.fantionGetvalue("select goodsmoney2 from lanvoza_gwc where id="+gwcid));
					int current_num=System.Convert.ToInt32(dba.fantionGetvalue("select goodsnum from lanvoza_gwc where id="+gwcid));
					// If the stored check value does not verify, or verifying throws, the method
					// jumps to chgotype and returns upgoodstogwc_err1 without changing anything.
					try
					{
						//校验购物车数据
						if(!newster.hishoppass_verifyGwc(gwcid))
						{
							mycgtype=rm.GetString("upgoodstogwc_err1");
							goto chgotype;
						}
					}
					catch
					{
						mycgtype=rm.GetString("upgoodstogwc_err1");
						goto chgotype;
					}
					// totalmoney is recomputed as goodsnum × goodsmoney2 plus the option money ×
					// goodsnum. Example: 3 units at 20 with 2 of options gives 60 + 6 = 66.
					tmype=dba.fanctiondatabase("UPDATE lanvoza_gwc set goodsnum="+goodsnum+",totalmoney="+(goodsnum * n_goodsmoney2 + getuserselectmoney(gwcid,goodsnum))+" where goodsid='"+goodsid+"' and id='"+gwcid+"'");
					tmype=add2gwcyouhui();
				}
				if(tmype!="ok") return rm.GetString("upgoodstogwc_err2")+tmype;
				// Resyncs islipin quantities after the goods line and the rule rows have changed.
				chklipinnum();
				try
				{
					// Regenerates the check value after the quantity and total change, so the next
					// hishoppass_verifyGwc call on this line matches. An exception's message
					// becomes the return value.
					newster.hishoppass_CreatGwcSHA(gwcid);
					mycgtype="ok";
				}
				catch(Exception Sterm)
				{
					mycgtype=Sterm.Message;
				}
			}
			else
			{
				return rm.GetString("addgoodstogwc_err5");
			}

			//返回操作
			chgotype:
			return mycgtype;
		}

		/// <summary>
		/// 获取购物车中全部商品信?
		/// 
		/// </summary>
		/// <returns></returns>
		public DataSet getallgwcgoods()
		{
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			DataSet gotogwcds;
			// Returns only goods lines (islipin=0, gwctype=0). A non-empty thetext is prefixed
			// with a bold resource label as HTML, issend2 is the constant 0, and rows come in
			// insertion order by id.
			gotogwcds=dba.fanctiondataset("select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,"
				+"case when thetext='' or thetext is null then '' else '<b>"+rm.GetString("getallgwcgoods_row1")+" </b>'+thetext end as thetext,"
				+"islipin,0 as issend2 from lanvoza_gwc where sessionid='"+sessionid+"' and islipin=0 and gwctype=0 order by id,islipin");
			return gotogwcds;
		}
		/// <summary>
		/// 获取购物车中礼??
		/// </summary>
		/// <returns></returns>
		public DataSet getallgwcgift()
		{
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			DataSet gotogwcds;
            // Lists islipin rows joined to their lanvoza_gwcyouhui row. The column named
            // gwcyouhuiid carries t2.youhuiid, the rule id, not the lanvoza_gwcyouhui row id.
            // Scoping uses Session.SessionID instead of the sessionid field.
            gotogwcds = dba.fanctiondataset("select t1.id,t1.goodsid,t1.goodsname,t1.goodsnum,t1.goodsmoney2,t1.totalmoney,t2.youhuiname,t2.youhuitype,t2.youhuiid as gwcyouhuiid,t1.point from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t1.gwcyouhuiid=t2.id where t1.gwctype=0 and t1.sessionid='"+Session.SessionID+"' and t1.islipin=1  order by t2.youhuitype ,t1.id");
			return gotogwcds;
		}
		/// <summary>
		/// 获取购物车中全部商品信?
		/// </summary>
		/// <returns></returns>
		public DataSet getallgwcgoods(string stoneid)
		{
			// The store-filtered variant of getallgwcgoods.
			stoneid=safenum(stoneid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			DataSet gotogwcds;
			// Unlike the overload above, this one does not filter on islipin, so rule-linked rows
			// with the same stoneid are returned too.
			gotogwcds=dba.fanctiondataset("select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,"
				+"case when thetext='' or thetext is null then '' else '<b>"+rm.GetString("getallgwcgoods_row1")+" </b>'+thetext end as thetext,"
				+"islipin,0 as issend2 from lanvoza_gwc where sessionid='"+sessionid+"' and gwctype=0 and stoneid="+stoneid+" order by id,islipin");
			return gotogwcds;
		}
		/// <summary>
		/// 获取购物车中全部商品的总?(??溢出?
		/// </summary>
		/// <returns></returns>
		public double gettotalmoney2()
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// Sums every gwctype=0 row, islipin rows included, so negative adjustment rows
				// from chkmane_adio lower the total. add2gwcyouhui compares rule thresholds
				// against this value.
				string countnumtemp=dba.fantionGetvalue("select sum(totalmoney) from lanvoza_gwc where sessionid='"+sessionid+"' and gwctype=0");
				// SUM over no rows comes back empty and the code treats that as 0; -1 marks a
				// missing session.
				if (countnumtemp=="") return 0;
				return Convert.ToDouble(countnumtemp);
				
			}
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// 获取购物车中全部商品的总?(??溢出?
		/// </summary>
		/// <returns></returns>
		public double gettotalmoney2(string stoneid)
		{
			stoneid=safenum(stoneid);
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// Same as the sum above, limited to one store; stoneid goes through safenum first.
				string countnumtemp=dba.fantionGetvalue("select sum(totalmoney) from lanvoza_gwc where sessionid='"+sessionid+"' and gwctype=0 and stoneid="+stoneid);
				if (countnumtemp=="") return 0;
				return Convert.ToDouble(countnumtemp);
				
			}
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// 获取购物车中某个分类中商品的总值
		/// </summary>
		/// <param name="classtypeid"></param>
		/// <returns></returns>
		public double gettotalmoney2(int classtypeid)
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// Sums the lines whose goods belong to lanvoza_type id classtypeid; the int
				// parameter is concatenated without further conversion.
				string countnumtemp=dba.fantionGetvalue("select sum(t1.totalmoney) from lanvoza_gwc t1 join lanvoza_goods t2 on t1.goodsid=t2.goodsid join lanvoza_type t3 on t3.id=t2.goodstypeid where t3.id="+classtypeid+" and t1.sessionid='"+sessionid+"' and t1.gwctype=0");
				if (countnumtemp=="") return 0;
				return System.Convert.ToDouble(countnumtemp);
				
			}
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// 取得购物车中的商品的总价
		/// </summary>
		/// <returns></returns>
		public double getgoodstotalmoney()
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// Goods lines only; unlike gettotalmoney2, islipin rows are left out.
				string countnumtemp=dba.fantionGetvalue("select sum(totalmoney) from lanvoza_gwc where sessionid='"+sessionid+"' and islipin=0 and gwctype=0");
				if (countnumtemp=="") return 0;
				return System.Convert.ToDouble(countnumtemp);
			}
			else
			{
				return -1;
			}
		}

		//取得购物车中礼品的总??
		public double getgifttotalmoney()
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// The sum for islipin rows only, including negative adjustment rows.
				string countnumtemp=dba.fantionGetvalue("select sum(totalmoney) from lanvoza_gwc where sessionid='"+sessionid+"' and islipin=1 and gwctype=0");
				if (countnumtemp=="") return 0;
				return System.Convert.ToDouble(countnumtemp);
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// 取得购物车中商品的总数
		/// </summary>
		/// <returns></returns>
		public int gettotalgoods()
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// Counts lines, not units. Example: lines with quantities 3 and 1 count as 2.
				string countnumtemp=dba.fantionGetvalue("select count(*) from lanvoza_gwc where sessionid='"+sessionid+"' and islipin=0 and gwctype=0");
				// An empty result gives -2; a missing session gives -1. Callers comparing against
				// limits have to allow for these negatives.
				if (countnumtemp!="") return System.Convert.ToInt32(countnumtemp);
				return -2;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// 取得购物车中礼品的总数
		/// </summary>
		/// <returns></returns>
		public int gettotallipin()
		{
			if(sessionid!="")
			{
				shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
				// The same count for islipin rows.
				string countnumtemp=dba.fantionGetvalue("select count(*) from lanvoza_gwc where sessionid='"+sessionid+"' and islipin=1 and gwctype=0");
				if (countnumtemp!="") return System.Convert.ToInt32(countnumtemp);
				return -2;
			}
			else
			{
				return -1;
			}
		}

		///<summary>
		///检查购物车中的优惠是否还满足金额
		///</summary>
		private string chktotalmoney()
		{
			double youhuimoney;
			string mytemp;
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();
			SqlDataReader temp;
			// Goes through each distinct rule attached to this session and deletes its
			// lanvoza_gwcyouhui row when the matching cart total has dropped below youhuimoney.
			// Rule types other than 0 and 1 are passed over.
			temp=mydata.fanctiondatareader("select DISTINCT youhuiid,youhuitype"
				+" from lanvoza_gwcyouhui where sessionid='"+sessionid+"'");
			if(temp.Read())
			{
				do
				{
					switch(System.Convert.ToInt32(temp["youhuitype"]))
					{
						case 0:
							#region
							// The threshold comes from lanvoza_youhui; the targeting rows read
							// next decide which lines count toward it.
							youhuimoney=System.Convert.ToDouble(mydata.fantionGetvalue("select youhuimoney from lanvoza_youhui where id="+temp["youhuiid"].ToString()));
							SqlDataReader temp2;
							temp2=mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid="+temp["youhuiid"].ToString());
							if(temp2.Read())
							{
                                // A classtype of "all" counts every gwctype=0 row, islipin rows
                                // included, for type 0; the type 1 branch below excludes islipin
                                // rows.
                                if (temp2[0].ToString() == "all")
								{
									mytemp="select sum(totalmoney) from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0";
								}
								else
								{
									// Otherwise builds an OR list from each targeting row, using
									// the column name classtype+"id". Example: classtype c with
									// classids 7 and 9 gives "lanvoza_goods.cid ='7' or
									// lanvoza_goods.cid ='9' or ".
									mytemp="select sum(lanvoza_gwc.totalmoney) from lanvoza_gwc join lanvoza_goods on lanvoza_gwc.goodsid=lanvoza_goods.goodsid join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid="+temp["youhuiid"].ToString()+" where (";
									do
									{
										//取得满足金额的操作对像
										mytemp+="lanvoza_goods."+temp2[0].ToString()+"id ='"+temp2[1].ToString()+"' or ";
									}while(temp2.Read());
									// The loop appends " or " after every term, so the last "or"
									// is always the trailing one and removing two characters
									// closes the list.
									mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
									mytemp=mytemp+") and lanvoza_gwc.sessionid='"+sessionid+"' and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0";
								}
								temp2.Close();
								string youhuum;
								double youhuumoney;
								youhuum=mydata.fantionGetvalue(mytemp);
								if (youhuum!="")
								{
									youhuumoney=System.Convert.ToDouble(youhuum);
								}
								else
								{
									youhuumoney=0;
								}
								if (youhuumoney<youhuimoney)
								{
									// Only the lanvoza_gwcyouhui row is deleted; islipin lines
									// that point to it stay until another method clears them.
									mydata.fanctiondatabase("delete lanvoza_gwcyouhui where youhuiid='"+temp["youhuiid"].ToString()+"' and sessionid='"+sessionid+"'");
								}
							}
							else
							{
								temp2.Close();
							}
							break;
							#endregion
						case 1:
							#region
							//此优惠是否还满足
							youhuimoney=System.Convert.ToDouble(mydata.fantionGetvalue("select youhuimoney from lanvoza_youhui where id="+temp["youhuiid"].ToString()));
							SqlDataReader temp3;
							temp3=mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid="+temp["youhuiid"].ToString());
							if(temp3.Read())
							{
								//商品优惠
								//此商品的总金额
								if (temp3[0].ToString()=="all")
								{
									mytemp="select sum(totalmoney) as totalmoney from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0 and islipin=0";
								}
								else
								{					
									// Type 1 counts only goods lines; the result is read through a
									// reader rather than fantionGetvalue.
									mytemp="select sum(DISTINCT lanvoza_gwc.totalmoney) as totalmoney from lanvoza_gwc join lanvoza_goods on lanvoza_gwc.goodsid=lanvoza_goods.goodsid join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid='"+temp["youhuiid"].ToString()+"'"+"  where (";
									do
									{
										//取得满足金额的操作对像
										mytemp+="lanvoza_goods."+temp3[0].ToString()+"id='"+temp3[1].ToString()+"' or ";
									}while(temp3.Read());
									mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
									mytemp=mytemp+") and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0 and lanvoza_gwc.sessionid='"+sessionid+"'";
								}
								temp3.Close();
								temp3=mydata.fanctiondatareader(mytemp);
								// An empty sum means no matching lines, and the rule row is then
								// left as it is.
								if(temp3.Read() && temp3[0].ToString()!="")
								{
									//匹配的商品优惠项目
									if(System.Convert.ToDouble(temp3[0].ToString())<youhuimoney)
									{
										//达不到优惠
										mydata.fanctiondatabase("delete lanvoza_gwcyouhui where youhuiid='"+temp["youhuiid"].ToString()+"' and sessionid='"+sessionid+"'");
                                    }
									temp3.Close();
								}
								else
								{
									temp3.Close();
								}
							}
							else
							{
								temp3.Close();
							}
							break;
							#endregion
					}
				}while(temp.Read());
				temp.Close();
				return "ok";
			}
			else
			{
				temp.Close();
				return "ok";
			}
		}

		//检查特定优??(包括广告和赠??)
		private string chkmane(string youhuiid,string youhuitype,string youhuimoney,string youhuimoney2 ,string youhuizengsongtype ,string youhuiname)
		{
			#region
			string tmype;
			string mytemp;
			//此优惠是否还满足
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();
			SqlDataReader temp;
			// No targeting rows for the rule means nothing is changed and "ok" is returned.
			temp=mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid='"+youhuiid+"'");
			if(temp.Read())
			{
				//商品优惠
				//此商品的总金额
				if (temp[0].ToString()=="all")
				{
					// Counts all goods lines of the session toward the threshold.
					mytemp="select sum(totalmoney) from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0 and islipin=0";
				}
				else
				{					
					// The inner DISTINCT id subquery is needed because the join to
					// lanvoza_youhuitype matches on youhuiid only, which repeats each line once
					// per targeting row; summing the ids once avoids counting a line twice.
					mytemp="select sum(lanvoza_gwc.totalmoney) from lanvoza_gwc where id in(select DISTINCT lanvoza_gwc.id from lanvoza_gwc join lanvoza_goods on lanvoza_gwc.goodsid=lanvoza_goods.goodsid join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid="+youhuiid+" where (";
					do
					{
						//取得满足金额的操作对像
						mytemp+="lanvoza_goods."+temp[0].ToString()+"id ='"+temp[1].ToString()+"' or ";
					}while(temp.Read());
					mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
					mytemp=mytemp+") and lanvoza_gwc.sessionid='"+sessionid+"' and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0)";
				}
				temp.Close();
				string youhuum;
				youhuum=mydata.fantionGetvalue(mytemp);
				double youhuimetemp;
				if(youhuum=="")
				{
					youhuimetemp=0;
				}
				else
				{
					youhuimetemp=double.Parse(youhuum);
				}
				double tyouhumoney=double.Parse(youhuimoney);
				double tyouhumoney2=double.Parse(youhuimoney2);
				// Three outcomes. Example with youhuimoney 100 and youhuimoney2 -1: a sum of 120
				// activates the row (youhuitemp=0), a sum of 80 leaves it pending with a shortfall
				// of 100 − 80 = 20, and a sum of 0 deletes it. youhuimoney2 other than -1 is an
				// upper bound, so with 150 a sum of 200 is deleted.
				if(youhuimetemp>=tyouhumoney)
				{
					//说明满足条?
					if(System.Convert.ToDouble(youhuimoney2)==-1 || youhuimetemp <= tyouhumoney2)
					{
						//匹配的是赠送礼??
						//加入优??
						string temiiid;
						temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
						// An existing row is reactivated instead of duplicated; a new one is
						// inserted with youhuitype 0 and youhuitemp 0.
						if(temiiid!="err")
						{
							tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set youhuitemp=0 where id="+temiiid);
						}
						else
						{
							tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',0,0)");
						}
						//如果失??
						if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype;
						return "ok";
					}
				}
				//加入优??
				if(youhuimetemp>0)
				{
					if(System.Convert.ToDouble(youhuimoney2)==-1 || youhuimetemp <= tyouhumoney2)
					{
						string tstrx;
						// The shortfall is formatted with ToString("c"), so it uses the current
						// culture's currency format.
						tstrx=rm.GetString("chkmane_temptext_1")+" "+(tyouhumoney-youhuimetemp).ToString("c")+rm.GetString("chkmane_temptext_2");
						string temiiid;
						temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
						if(temiiid=="err")
						{
							tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',0,1,'"+tstrx+"')");
						}
						else
						{
							// Moving back to pending shows the row again and deletes the islipin
							// lines attached to it, such as gifts added through addyouhui2gwc, so
							// they must be chosen again once the threshold is met.
							tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+tstrx+"' where id="+temiiid);
							tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+temiiid);
						}
						if(tmype!="ok") return rm.GetString("chkmane_err1")+tmype;
						return "ok";
					}
				}
				//不满足则删除此优惠
				string[] mysqltype;
				mysqltype=new string[2];
				// Lines tied to the rule are deleted first because this statement joins through
				// lanvoza_gwcyouhui, which the second statement removes.
				mysqltype[0]="delete lanvoza_gwc from lanvoza_gwc join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='"+sessionid+"' and "+" lanvoza_gwcyouhui.youhuiid="+youhuiid;
				mysqltype[1]="delete lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'";
				// Both deletes run through fanctionTransaction with a count of 2.
				tmype=mydata.fanctionTransaction(mysqltype,2);
				if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype;
			}
			#endregion
			return "ok";
		}
		//检查特定优??(包括老顾客优惠--满??折)
		private string chkmane_adio(string youhuiid,string youhuitype,string youhuimoney,string youhuimoney2 ,string youhuizengsongtype ,string youhuiname)
		{
			string tmype;
			string mytemp;
			string tytemiieeid;
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();

            // Runs before any threshold check. It drops type-4 islipin rows whose goodsid no
            // longer matches the id of any goods line in the session, since type-4 rows store the
            // id of the cart line they adjust in goodsid.
            mydata.fanctiondatabase("delete lanvoza_gwc from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t1.gwcyouhuiid=t2.id  where t2.youhuitype=4 and  t1.islipin=1 and t1.sessionid='" + sessionid + "' and t1.goodsid not in (select id from lanvoza_gwc where islipin=0 and sessionid='" + sessionid + "')");

			#region
			//此优惠是否还满足
			SqlDataReader temp;
			temp=mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid='"+youhuiid+"'");
			if(temp.Read())
			{
				if (temp[0].ToString()=="all")
				{
					// Selects the matching lines themselves rather than their sum, because each
					// one later gets its own adjustment row.
					mytemp="select totalmoney,goodsid,goodsmoney2,goodsnum,goodsname,id from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0 and islipin=0";
				}
				else
				{
					// Uses the same DISTINCT id subquery as chkmane, so each line appears once
					// however many targeting rows there are.
					mytemp="select totalmoney,goodsid,goodsmoney2,goodsnum,goodsname,id from lanvoza_gwc where id in(select DISTINCT lanvoza_gwc.id from lanvoza_gwc join lanvoza_goods on lanvoza_gwc.goodsid=lanvoza_goods.goodsid join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid="+youhuiid+" where (";
					do
					{
						//取得满足金额的操作对像
						mytemp+="lanvoza_goods."+temp[0].ToString()+"id ='"+temp[1].ToString()+"' or ";
					}while(temp.Read());
					mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
					mytemp=mytemp+") and lanvoza_gwc.sessionid='"+sessionid+"' and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0)";
				}
				temp.Close();
                DataSet dscmpo = mydata.fanctiondataset(mytemp);
                double youhuimetemp;
                if (dscmpo.Tables[0].Rows.Count <= 0)
                {
                    youhuimetemp = 0;
                }
                else
                {
					// No matching lines gives 0; otherwise the lines are summed in memory,
					// skipping rows whose goodsid is '0'.
					youhuimetemp=double.Parse(dscmpo.Tables[0].Compute("Sum(totalmoney)","goodsid<>'0'").ToString());
				}
				double tyouhumoney=double.Parse(youhuimoney);
				double tyouhumoney2=double.Parse(youhuimoney2);
				// Same threshold and upper-bound rule as chkmane: at or above youhuimoney and
				// within youhuimoney2 (or -1), every matching line gets an adjustment.
				if(youhuimetemp>=tyouhumoney)
				{
					//说明满足条件
					if(System.Convert.ToDouble(youhuimoney2)==-1 || youhuimetemp <= tyouhumoney2)
					{//匹配的是赠送礼品
						//加入优惠
						//判断此商品是否己参加此活??
						string temiiid;
						// An existing rule row is reused and marked isaddgwc=1, visible=0,
						// youhuitemp=0; otherwise a row with youhuitype 4 is inserted and its id
						// is read back through select @@identity.
						temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
						if(temiiid!="err")
						{
							mydata.fanctiondatabase("update lanvoza_gwcyouhui set isaddgwc=1,visible=0,youhuitemp=0 where id="+temiiid);
							tytemiieeid=temiiid;
						}
						else
						{
							tytemiieeid=mydata.fantionGetvalue("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',4,0) select @@identity");
						}
						// A non-numeric id means the rule row could not be obtained, and the
						// method returns chkmane_err1 with the rule id.
						if(!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(tytemiieeid))
						{
							return rm.GetString("chkmane_err1")+youhuiid ;
						}
						for(int i2=0;i2<dscmpo.Tables[0].Rows.Count;i2++)
						{
							// youhuizengsongtype is parsed as the number y2, so it must be numeric
							// for type 4 rules.
							double y2 = double.Parse(youhuizengsongtype);
							double y1 = double.Parse(dscmpo.Tables[0].Rows[i2]["goodsmoney2"].ToString()) + getuserselectmoney(dscmpo.Tables[0].Rows[i2]["id"].ToString(), 1);//结算价包含属性费用
							// Per-unit deduction = (unit price + per-unit option money) × (10 −
							// y2) / 10. Example: price 100, options 20, y2 8 gives 120 × 2 / 10 =
							// 24; at quantity 3 the adjustment row stores goodsmoney2 −24 and
							// totalmoney −72.
							double youhuicha = y1 * (10 - y2) / 10;//差额
							// Looks for an existing type-4 adjustment row for this cart line.
							// Three paths follow: a row from another rule may be replaced, a row
							// from the same rule is refreshed with the current deduction and
							// quantity, and no row means a new negative row is inserted with the
							// cart line id as its goodsid.
							string[] oldyouhui = mydata.fantionGetvalues("select t2.youhuiid,t1.id from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t1.gwcyouhuiid=t2.id where t2.youhuitype=4 and t1.islipin=1 and t1.sessionid='" + sessionid + "' and t1.goodsid=" + dscmpo.Tables[0].Rows[i2]["id"].ToString(), 2);
							string oldyouhuiid = oldyouhui[0];
							//已经存在优惠项目满??折
							if (oldyouhuiid != "err")
							{
								//已经存在礼品款了--但优惠项目代码与之前不?
								if (oldyouhuiid != youhuiid)
								{
									//优惠项目最低消费额是否达到--是则?
									string oldyouhuimoney = mydata.fantionGetvalue("select youhuimoney from lanvoza_youhui where id=" + oldyouhuiid);
									// The code treats "err" as the older rule no longer existing,
									// and returns the inline message without touching the
									// remaining lines.
									if (oldyouhuimoney != "err")
									{
										// The rule with the higher threshold wins. Example: an
										// older rule at 100 and this one at 200 makes this rule
										// take over the row; an older rule at 300 keeps it.
										if (double.Parse(oldyouhuimoney) < tyouhumoney)
										{//达到 则把之前的优惠项目的设置去掉-仅优惠价格还给客户
											// Overwrites the row with this rule's deduction and
											// quantity and moves it to this rule through
											// gwcyouhuiid.
											mydata.fanctiondatabase("update lanvoza_gwc set goodsmoney2=-" + youhuicha + ",goodsnum=" + dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString() + ",totalmoney=-" + (youhuicha * int.Parse(dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString())).ToString() + ",gwcyouhuiid=" + tytemiieeid + " where islipin=1 and sessionid='" + sessionid + "' and goodsid=" + dscmpo.Tables[0].Rows[i2]["id"].ToString());
										}
									}
									else
									{
										return "在检测满额打折时未找到以前的优惠项";
									}
								}
								else
								{
									//优惠项目代码与之前相?直接更改
									mydata.fanctiondatabase("update lanvoza_gwc set goodsmoney2=-" + youhuicha + ",goodsnum=" + dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString() + ",totalmoney=-" + (youhuicha * int.Parse(dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString())).ToString() + " where islipin=1 and sessionid='" + sessionid + "' and goodsid=" + dscmpo.Tables[0].Rows[i2]["id"].ToString());
								}
							}
							else
							{
								//不存?直接加入?
								mydata.fanctiondatabase("insert into lanvoza_gwc (sessionid,goodsid,goodsname,goodsmoney2,goodsnum,totalmoney,islipin,gwcyouhuiid) values ('" + sessionid + "'," + dscmpo.Tables[0].Rows[i2]["id"].ToString() + ",'" + safestr(dscmpo.Tables[0].Rows[i2]["goodsname"].ToString()) + "',-" + youhuicha.ToString() + "," + dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString() + ",-" + (youhuicha * int.Parse(dscmpo.Tables[0].Rows[i2]["goodsnum"].ToString())).ToString() + ",1," + tytemiieeid + ")");
								// After inserting a new adjustment row, the rule row is hidden and
								// marked as added.
								mydata.fanctiondatabase("update lanvoza_gwcyouhui set isaddgwc=1,visible=0,youhuitemp=0 where id=" + tytemiieeid);
							}
						}
						// Returns after all matching lines have been processed.
						return "ok";
                    }
                }
				//不满金额？
				if(youhuimetemp>0)
				{
					// Below the threshold but with a positive sum and within the upper bound, the
					// rule stays pending with youhuitype 4 and a shortfall text.
					if(System.Convert.ToDouble(youhuimoney2)==-1 || youhuimetemp <= tyouhumoney2)
					{
						string tstrx;
						tstrx=rm.GetString("chkmane_temptext_1")+" "+(tyouhumoney-youhuimetemp).ToString("c")+rm.GetString("chkmane_temptext_2");
						string temiiid;
						temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
						if(temiiid=="err")
						{
							tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',4,1,'"+tstrx+"')");
						}
						else
						{
							tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+tstrx+"' where id="+temiiid);
							// Deletes the adjustment rows of a rule that fell back to pending;
							// chkmane_adio recreates them once the cart qualifies again.
							tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+temiiid);
						}
						if(tmype!="ok") return rm.GetString("chkmane_err1")+tmype; 
						return "ok";
					}
				}
				// Otherwise the rule's attached lines and its row are removed together, lines
				// first.
				string[] mysqltype;
				mysqltype=new string[2];
				mysqltype[0]="delete lanvoza_gwc from lanvoza_gwc join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='"+sessionid+"' and "+" lanvoza_gwcyouhui.youhuiid="+youhuiid;
				mysqltype[1]="delete lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'";
				tmype=mydata.fanctionTransaction(mysqltype,2);
				if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype;
			}
			#endregion
			return "ok";
		}
		//检查特定优??(包括积分满??
		private string chkmane_point(string youhuiid,string youhuitype,string youhuimoney ,string youhuizengsongtype ,string youhuiname)
		{
			#region
			string tmype;
			string mytemp;
			//此优惠是否还满足
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();
			SqlDataReader temp;
			// Same structure as chkmane, but there is only a lower threshold and new rows get
			// youhuitype 6.
			temp=mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid='"+youhuiid+"'");
			if(temp.Read())
			{
				//商品优惠
				//此商品的总金额
				if (temp[0].ToString()=="all")
				{
					// Counts only goods lines of the session.
					mytemp="select sum(totalmoney) from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0 and islipin=0";
				}
				else
				{
					// Same DISTINCT id subquery as chkmane, so each line counts once.
					mytemp="select sum(lanvoza_gwc.totalmoney) from lanvoza_gwc where id in(select DISTINCT lanvoza_gwc.id from lanvoza_gwc join lanvoza_goods on lanvoza_gwc.goodsid=lanvoza_goods.goodsid join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid="+youhuiid+" where (";
					do
					{
						//取得满足金额的操作对像
						mytemp+="lanvoza_goods."+temp[0].ToString()+"id ='"+temp[1].ToString()+"' or ";
					}while(temp.Read());
					mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
					mytemp=mytemp+") and lanvoza_gwc.sessionid='"+sessionid+"' and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0)";
				}
				temp.Close();
				string youhuum;
				youhuum=mydata.fantionGetvalue(mytemp);
				double youhuimetemp;
				if(youhuum=="")
				{
					youhuimetemp=0;
				}
				else
				{
					youhuimetemp=double.Parse(youhuum);
				}
				double tyouhumoney=double.Parse(youhuimoney);
				// Example with youhuimoney 50: a sum of 60 activates the row, 30 leaves it pending
				// with a shortfall of 20, and 0 removes it.
				if(youhuimetemp>=tyouhumoney)
				{
					//说明满足条?
					//加入优??
					string temiiid;
					// Reuses the existing rule row if there is one; otherwise inserts it with
					// youhuitype 6.
					temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
					if(temiiid!="err")
					{
						tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set youhuitemp=0 where id="+temiiid);
					}
					else
					{
						tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',6,0)");
					}
					//如果失??
					if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype;
				}
				else if(youhuimetemp>0)
				{
					//加入优??
					string tstrx;
					// Shortfall text for the pending state, in the same format as chkmane.
					tstrx=rm.GetString("chkmane_temptext_1")+" "+(tyouhumoney-youhuimetemp).ToString("c")+rm.GetString("chkmane_temptext_2");
					string temiiid;
					temiiid=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'");
					if(temiiid=="err")
					{
						tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+youhuiid+"','"+youhuizengsongtype+"',6,1,'"+tstrx+"')");
					}
					else
					{
						// Returning to pending shows the row again and deletes the lines attached
						// to it.
						tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+tstrx+"' where id="+temiiid);
						tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+temiiid);
					}

					if(tmype!="ok") return rm.GetString("chkmane_err1")+tmype;
				}
				else
				{
					// A zero sum removes the rule's lines and then its row, in one transaction.
					string[] mysqltype;
					mysqltype=new string[2];
					mysqltype[0]="delete lanvoza_gwc from lanvoza_gwc join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='"+sessionid+"' and "+" lanvoza_gwcyouhui.youhuiid="+youhuiid;
					mysqltype[1]="delete lanvoza_gwcyouhui where youhuiid="+youhuiid+" and sessionid='"+sessionid+"'";
					tmype=mydata.fanctionTransaction(mysqltype,2);
					if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype; 
				}
			}
			#endregion
			return "ok";
		}
        /// <summary>
        /// 将商品添加到购物车的优惠项目
        /// </summary>
        /// <returns></returns>
		public string add2gwcyouhui()
		{
			// Re-evaluates every rule the user may get against the current cart. Rule types 0, 2,
			// 4 and 6 are handled once per pass, type 1 once per goods line, and any other type is
			// ignored.
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();

			string tempgoodsid, tmype, tempaddstr;
			string tempyouhuiid, tempyouhuitype, tempyouhuimoney, tempyouhuimoney2, youhuizengsongtype, youhuiname;
			string mytemp, tempspstr, youhuierr, youhuigoodsids;
			double gwctotalmoney2, temp3, temp5;
			DataSet dscmpo, gwcgoods, dscmpo2;
			int dax2cmp2, grucntmp, youhuitgood, grucponum;
			SqlDataReader temp2;
			//判断会员是代理
			gwctotalmoney2=gettotalmoney2();
			// Chooses the rule set. A session agent other than "0" matches usergrade containing
			// ",-agent,". A missing or "-1" grade matches ",0,". Any other grade matches
			// ",grade,". usergrade '-1' matches everyone. Only rules with youhuitime ≤ now ≤
			// youhuitime2 and visible=1 are included.
			if(System.Web.HttpContext.Current.Session["agent"]!=null && System.Web.HttpContext.Current.Session["agent"].ToString()!="0")
			{
				dscmpo=mydata.fanctiondataset("select id,youhuitype,youhuimoney,youhuizengsongtype,youhuiname,youhuimoney2"
					+" from lanvoza_youhui where youhuitime<=getdate() and youhuitime2>=getdate() and visible=1 and (usergrade='-1'"
					+" or usergrade like '%,-"+System.Web.HttpContext.Current.Session["agent"].ToString()+",%')");
                // Also deletes lines and rule rows for rules this user no longer qualifies for;
                // the lines go first because they are found through lanvoza_gwcyouhui.
                mydata.fanctiondatabase("DELETE lanvoza_gwc FROM lanvoza_gwc t1 JOIN lanvoza_gwcyouhui t3 ON t3.id = t1.gwcyouhuiid JOIN  lanvoza_youhui t2 ON t3.youhuiid = t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,-"+System.Web.HttpContext.Current.Session["agent"].ToString()+",%' and t1.sessionid='"+getsessionid+"'");
                mydata.fanctiondatabase("delete lanvoza_gwcyouhui from lanvoza_gwcyouhui t1 join lanvoza_youhui t2 on t1.youhuiid=t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,-" + System.Web.HttpContext.Current.Session["agent"].ToString() + ",%' and t1.sessionid='" + getsessionid + "'");
			}
            else if (System.Web.HttpContext.Current.Session["grade"] == null || System.Web.HttpContext.Current.Session["grade"].ToString()=="-1")
            {
				// Same selection, using the ",0," token for sessions without a grade.
				dscmpo=mydata.fanctiondataset("select id,youhuitype,youhuimoney,youhuizengsongtype,youhuiname,youhuimoney2 from lanvoza_youhui where youhuitime<=getdate() and youhuitime2>=getdate() and visible=1 and (usergrade='-1' or usergrade like '%,0,%')");
				mydata.fanctiondatabase("DELETE lanvoza_gwc FROM lanvoza_gwc t1 JOIN lanvoza_gwcyouhui t3 ON t3.id = t1.gwcyouhuiid JOIN  lanvoza_youhui t2 ON t3.youhuiid = t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,0,%' and t1.sessionid='"+getsessionid+"'");
				mydata.fanctiondatabase("delete lanvoza_gwcyouhui from lanvoza_gwcyouhui t1 join lanvoza_youhui t2 on t1.youhuiid=t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,0,%' and t1.sessionid='"+getsessionid+"'");
			}
            else
            {
				// usergrade is a comma-wrapped list, so ",0,3," matches grade 3 and sessions
				// without a grade, but not grade 13.
				dscmpo=mydata.fanctiondataset("select id,youhuitype,youhuimoney,youhuizengsongtype,youhuiname,youhuimoney2 from lanvoza_youhui where youhuitime<=getdate() and youhuitime2>=getdate()  and visible=1 and (usergrade='-1' or usergrade like '%,"+System.Web.HttpContext.Current.Session["grade"].ToString()+",%')");
				mydata.fanctiondatabase("DELETE lanvoza_gwc FROM lanvoza_gwc t1 JOIN lanvoza_gwcyouhui t3 ON t3.id = t1.gwcyouhuiid JOIN  lanvoza_youhui t2 ON t3.youhuiid = t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,"+System.Web.HttpContext.Current.Session["grade"].ToString()+",%' and t1.sessionid='"+getsessionid+"'");
				mydata.fanctiondatabase("delete lanvoza_gwcyouhui from lanvoza_gwcyouhui t1 join lanvoza_youhui t2 on t1.youhuiid=t2.id where t2.usergrade<>'-1' and t2.usergrade not like '%,"+System.Web.HttpContext.Current.Session["grade"].ToString()+",%' and t1.sessionid='"+getsessionid+"'");
			}
			
			// The goods lines drive the loop below; no gwctype filter is applied here.
			gwcgoods=mydata.fanctiondataset("select goodsid from lanvoza_gwc where islipin=0 and sessionid='"+sessionid+"'");
			//不存在商品就删除所有优惠选项
			if(gwcgoods.Tables[0].Rows.Count <= 0)
			{
				// An empty cart is handed to cleangwc and its result is not checked; the loop then
				// runs zero times and "ok" is returned.
				cleangwc();
			}
            // Outer loop over goods lines, inner loop over the rules. Example: with 3 lines and
            // rules of types 0 and 1, chkmane runs once and the type 1 block runs three times.
            for (int mycgoceng1 = 0; mycgoceng1 < gwcgoods.Tables[0].Rows.Count;mycgoceng1++ )
            {
                tempgoodsid = gwcgoods.Tables[0].Rows[mycgoceng1][0].ToString();
                if (dscmpo.Tables[0].Rows.Count > 0)
				{
                    for (int mycgoceng3 = 0; mycgoceng3 < dscmpo.Tables[0].Rows.Count; mycgoceng3++)
					{
                        tempyouhuiid = dscmpo.Tables[0].Rows[mycgoceng3][0].ToString();
                        tempyouhuitype = dscmpo.Tables[0].Rows[mycgoceng3][1].ToString();
                        tempyouhuimoney = dscmpo.Tables[0].Rows[mycgoceng3][2].ToString();
                        tempyouhuimoney2 = dscmpo.Tables[0].Rows[mycgoceng3][5].ToString();
                        // These two values are placed inside quoted SQL literals by the helpers,
                        // so their quotes are doubled here.
                        youhuizengsongtype = safestr(dscmpo.Tables[0].Rows[mycgoceng3][3].ToString());
                        youhuiname = safestr(dscmpo.Tables[0].Rows[mycgoceng3][4].ToString());
						// A type string that is not an integer makes Convert.ToInt32 throw and
						// ends the pass.
						switch(System.Convert.ToInt32(tempyouhuitype))
						{
							// Cart-wide rules run only on the first goods line (mycgoceng1 == 0);
							// any non-"ok" result stops the whole pass.
							case 6:
								//检查优惠额总
                                if (mycgoceng1 == 0)
								{
                                    // chkmane_point takes no upper bound, so youhuimoney2 is not
                                    // passed.
                                    tmype = chkmane_point(tempyouhuiid, tempyouhuitype, tempyouhuimoney, youhuizengsongtype, youhuiname);
									if(tmype!="ok") return tmype;
								}
								break;
							case 4:
								//检查优惠额总
                                if (mycgoceng1 == 0)
								{
                                    // chkmane_adio also writes the negative adjustment rows for
                                    // the matching lines.
                                    tmype = chkmane_adio(tempyouhuiid, tempyouhuitype, tempyouhuimoney, tempyouhuimoney2, youhuizengsongtype, youhuiname);
									if(tmype!="ok") return tmype;
								}
								break;
							case 0:
								//检查优惠额总
                                if (mycgoceng1 == 0)
								{
                                    // Type 0 checks the threshold and upper bound over the
                                    // matching lines.
                                    tmype = chkmane(tempyouhuiid, tempyouhuitype, tempyouhuimoney, tempyouhuimoney2, youhuizengsongtype, youhuiname);
									if(tmype!="ok") return tmype;
								}
								break;

							// Type 1 is per line: each goods line that matches the rule's targets
							// gets its own lanvoza_gwcyouhui row, found again through isgoods =
							// goodsid.
							case 1:
								//如果优惠条件符合
                                temp2 = mydata.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid='" + tempyouhuiid + "'");
								if(temp2.Read())
								{
									// With "all", any line of the session with this goodsid counts
									// as a match.
									if (temp2[0].ToString()=="all")
									{
										mytemp="select id from lanvoza_gwc  where sessionid='"+sessionid+"' and gwctype=0 and islipin=0 and goodsid='"+tempgoodsid+"'";
									}
									else
									{
										// Otherwise the targets are built into an OR list the same
										// way as in chkmane.
										mytemp="select DISTINCT lanvoza_gwc.goodsid from lanvoza_gwc join lanvoza_goods on lanvoza_goods.goodsid='"+tempgoodsid+"'"+" join lanvoza_youhuitype on lanvoza_youhuitype.youhuiid='"+tempyouhuiid+"'"+" where (";
										do
										{
											//取得满足金额的操作对像
                                            mytemp = mytemp + "lanvoza_goods." + temp2[0].ToString() + "id='" + temp2[1].ToString() + "' or ";
										}while(temp2.Read());
										mytemp=mytemp.Remove(mytemp.LastIndexOf("or"),2);
										mytemp=mytemp+") and lanvoza_gwc.gwctype=0 and lanvoza_gwc.islipin=0 and lanvoza_gwc.sessionid='"+sessionid+"'";
                                    }
                                    temp2.Close();
									// The code continues only when fantionCompareEepeat returns 1.
									dax2cmp2=mydata.fantionCompareEepeat(mytemp);
									if (dax2cmp2==1)
									{
										temp3=double.Parse(tempyouhuimoney);
										temp5=double.Parse(tempyouhuimoney2);
										//判断是都达到优惠金额
										if(gwctotalmoney2>=temp3)
										{
											if((temp5==-1 || gwctotalmoney2<=temp5))
											{
												// Looked up by rule id, session and isgoods, so each
												// qualifying line has at most one row per rule.
												tempspstr=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid='"+tempyouhuiid+"' and sessionid='"+sessionid+"'and isgoods='"+tempgoodsid+"'");
												if(tempspstr=="err")
												{
													tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,isgoods,youhuitemp) values ('"+sessionid+"','"+youhuiname+"','"+tempyouhuiid+"','"+youhuizengsongtype+"',1,'"+tempgoodsid+"',0)");
												}
												else
												{
													tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set youhuitemp=0 where id="+tempspstr);
												}
												if(tmype!= "ok") return rm.GetString("chkmane_err1")+tmype;
												// This break leaves the switch, not the loop, so the
												// next rule is checked for the same line.
												break;
											}
										}//加入优惠语句
										//若未达到则加入优惠历史--无优惠条款
										if((temp5==-1 || gwctotalmoney2<=temp5))
										{
											// Reached only below the threshold. Example:
											// youhuimoney 300 and a total of 250 gives a pending
											// row with a shortfall of 50 in currency format.
											tempaddstr=rm.GetString("add2gwcyouhui_temptext_1")+" "+((double)(temp3-gwctotalmoney2)).ToString("c")+rm.GetString("add2gwcyouhui_temptext_2");
											tempspstr=mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid='"+tempyouhuiid+"' and sessionid='"+sessionid+"'and isgoods='"+tempgoodsid+"'");
											if(tempspstr=="err")
											{
												tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,isgoods,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+tempyouhuiid+"','"+youhuizengsongtype+"',1,'"+tempgoodsid+"',1,'"+tempaddstr+"')");
											}
											else
											{
												// Reactivating as pending deletes the lines that
												// were attached to the row.
												tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+tempaddstr+"' where id="+tempspstr);
												tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+tempspstr);
											}
											if (tmype != "ok") return rm.GetString("chkmane_err1") + tmype;
										}
										else
										{
                                            //原条款不满足，删除此条款
                                            mytemp = "delete lanvoza_gwc_userselect where gwcid in ( select lanvoza_gwc.id from lanvoza_gwc join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='" + sessionid + "' and lanvoza_gwc.sessionid='" + sessionid + "' and lanvoza_gwc.gwctype=0 and lanvoza_gwcyouhui.youhuiid= " + tempyouhuiid + ")";
                                            // Above the upper bound: option rows of the attached
                                            // lines go first, then the lines, then the rule rows.
                                            // The first two are found through lanvoza_gwcyouhui,
                                            // so that table is cleared last; the three statements
                                            // are not run in a transaction.
                                            mydata.fanctiondatabase(mytemp);
                                            mytemp = "delete lanvoza_gwc from lanvoza_gwc  join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='" + sessionid + "' and lanvoza_gwc.sessionid='" + sessionid + "' and lanvoza_gwc.gwctype=0 and lanvoza_gwcyouhui.youhuiid= " + tempyouhuiid;
                                            mydata.fanctiondatabase(mytemp);
                                            mydata.fanctiondatabase("delete lanvoza_gwcyouhui where youhuiid=" + tempyouhuiid + " and sessionid='" + sessionid + "'");
                                        }
                                    }
                                    else
                                    {
                                        // Closes the reader when the rule has no targeting rows.
                                        temp2.Close();
                                    }
                                }
                                break;

							// Type 2 requires every listed goods id (classid) to be in the cart.
							// The left join lists targets that have no line in this session.
							case 2:
								//如果优惠条件符合
                                if (mycgoceng1 == 0)
								{
									//检查优惠产品数量是否达到
									mytemp="select lanvoza_goods.goodsname,lanvoza_youhuitype.classid from lanvoza_youhuitype"
										+" LEFT OUTER join lanvoza_gwc on lanvoza_youhuitype.classid=lanvoza_gwc.goodsid and"
										+" lanvoza_gwc.sessionid='"+sessionid+"'"
										+" LEFT OUTER join lanvoza_goods on lanvoza_goods.goodsid=lanvoza_youhuitype.classid where"
										+" lanvoza_youhuitype.youhuiid="+tempyouhuiid+" and lanvoza_gwc.id is null";
									dscmpo2=mydata.fanctiondataset(mytemp);
									// grucntmp is the number of targets missing from the cart;
									// youhuitgood below is the number of targets.
									grucntmp=dscmpo2.Tables[0].Rows.Count;
									youhuierr="";
                                    youhuigoodsids = "";
									youhuitgood=0;
									temp2=mydata.fanctiondatareader("select classid from lanvoza_youhuitype where youhuiid="+tempyouhuiid);
								    while	(temp2.Read())
								    {
                                        youhuigoodsids += temp2[0].ToString() + ",";
								    	youhuitgood++;
								    }
								    temp2.Close();
                                    if (youhuitgood > 0)
                                    {
                                        // Strips the trailing comma, so targets 5, 8 and 13 give
                                        // isgoods "5,8,13", which chklipinnum later splits.
                                        youhuigoodsids = youhuigoodsids.Substring(0, youhuigoodsids.Length - 1);
                                        youhuigoodsids = safestr(youhuigoodsids);
                                    }
								    // Removed when all targets are missing, or when the total is
								    // above a youhuimoney2 other than -1. Example: targets 5, 8
								    // and 13 with only 8 in the cart is 2 missing out of 3, so the
								    // rule becomes pending.
								    if ((grucntmp>0 && grucntmp==youhuitgood) || (double.Parse(tempyouhuimoney2) != -1 && double.Parse(tempyouhuimoney2) < gwctotalmoney2))
								    {
                                        //不满足条款则删除
                                        string[] gwcerrs;
                                        gwcerrs = new string[2];
                                        gwcerrs[0] = "delete lanvoza_gwc from lanvoza_gwc join lanvoza_gwcyouhui on lanvoza_gwcyouhui.id=lanvoza_gwc.gwcyouhuiid where lanvoza_gwcyouhui.sessionid='" + sessionid + "' and "
                                        + " lanvoza_gwcyouhui.youhuiid=" + tempyouhuiid;
                                        gwcerrs[1] = "delete lanvoza_gwcyouhui where youhuiid=" + tempyouhuiid + " and sessionid='" + sessionid + "'";
                                        tmype = mydata.fanctionTransaction(gwcerrs, 2);
                                        if (tmype != "ok") return rm.GetString("chkmane_err1") + tmype;
								    }
								    else if (grucntmp>0) 
                                    {
                                        //未参加此优惠活动的商品
                                        youhuierr = rm.GetString("add2gwcyouhui_temptext_3") + " ";
                                        // Builds HTML links to the missing goods from the left
                                        // join's goodsname and classid.
                                        for (grucponum=0;grucponum<grucntmp;grucponum++)
                                        {
                                            youhuierr=youhuierr+"<a href=viewgoods.aspx?goodsid="+dscmpo2.Tables[0].Rows[grucponum][1].ToString()+">"+dscmpo2.Tables[0].Rows[grucponum][0].ToString()+"</a><br>";
                                        }
                                        //金额不达标
                                        if (double.Parse(tempyouhuimoney) > gwctotalmoney2)
                                        {
                                            // The amount note is added only when the threshold is
                                            // also not met.
                                            youhuierr = youhuierr + rm.GetString("add2gwcyouhui_temptext_4") + "<br>" + double.Parse(tempyouhuimoney).ToString("c") + " ";
                                        }
                                        youhuierr+= rm.GetString("chkmane_temptext_2");
                                        // The whole message is stored in a quoted literal, so its
                                        // quotes are doubled.
                                        youhuierr = safestr(youhuierr);

                                        tempspstr = mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid=" + tempyouhuiid + " and sessionid='" + sessionid + "'");
                                        if(tempspstr=="err")
                                        {
                                            // A pending row stores the target list in isgoods.
                                            tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,isgoods,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+tempyouhuiid+"','"+youhuizengsongtype+"',2,'"+youhuigoodsids+"',1,'"+youhuierr+"')");
                                        }
                                        else
                                        {
                                            tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+youhuierr+"' where id="+tempspstr);
                                            tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+tempspstr);
                                        }
                                        if(tmype!="ok") return rm.GetString("chkmane_err1")+tmype;
                                    }
                                    else if(double.Parse(tempyouhuimoney) > gwctotalmoney2)
                                    {
                                        // All targets present but the total is below the
                                        // threshold: pending with the shortfall amount.
                                        youhuierr = rm.GetString("add2gwcyouhui_temptext_1") + ((double)(double.Parse(tempyouhuimoney) - gwctotalmoney2)).ToString("c") + rm.GetString("add2gwcyouhui_temptext_2");
                                        tempspstr = mydata.fantionGetvalue("select id from lanvoza_gwcyouhui where youhuiid=" + tempyouhuiid + " and sessionid='" + sessionid + "'");
                                        if (tempspstr=="err")
                                        {
                                            tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,isgoods,youhuitemp,temptext) values ('"+sessionid+"','"+youhuiname+"','"+tempyouhuiid+"','"+youhuizengsongtype+"',2,'"+youhuigoodsids+"',1,'"+youhuierr+"')");
                                        }
                                        else
                                        {
                                            tmype=mydata.fanctiondatabase("update lanvoza_gwcyouhui set visible=1,youhuitemp=1,temptext='"+youhuierr+"' where id="+tempspstr);
                                            tmype=mydata.fanctiondatabase("delete lanvoza_gwc where gwcyouhuiid="+tempspstr);
                                        }
                                        if (tmype != "ok") return rm.GetString("chkmane_err1") + tmype;
                                    }
								    else
								    {
                                        string[] stringpc;
                                        // All targets present and the threshold met: a missing row
                                        // is inserted as active.
                                        stringpc = mydata.fantionGetvalues("select id,youhuitemp from lanvoza_gwcyouhui where youhuiid=" + tempyouhuiid + " and sessionid='" + sessionid + "'");
                                        if (stringpc[0] == "err")
									    {
										    tmype=mydata.fanctiondatabase("insert into lanvoza_gwcyouhui (sessionid,youhuiname,youhuiid,youhuizengsongtype,youhuitype,isgoods,youhuitemp) values ('"+sessionid+"','"+youhuiname+"','"+tempyouhuiid+"','"+youhuizengsongtype+"',2,'"+youhuigoodsids+"',0)");
                                            if(tmype!="ok") return rm.GetString("chkmane_err1")+tmype;
									    }
									    else if (stringpc[1] == "True")
                                        {
                                            // An existing row is only flipped when youhuitemp
                                            // reads as "True", the string form of the bit column.
                                            tmype = mydata.fanctiondatabase("update lanvoza_gwcyouhui set youhuitemp=0 where id=" + stringpc[0]);
                                            if (tmype != "ok") return rm.GetString("chkmane_err1") + tmype;
                                        }
                                    } 
                                }
							    break;
						}
					}
				}
			}
			return "ok";
		}

		//加入优惠到购物车的某一项目
		//id表示商品--gwcid表示优惠项目
		public string addyouhui2gwc(string id,string goodsname,string youhuizengsongtype,string gwcyouhuiid)
		{
			// Adds a gift chosen by the user for one rule row. id selects a lanvoza_youhuigoods
			// row and gwcyouhuiid the session's lanvoza_gwcyouhui row.
			id=safenum(id);
			gwcyouhuiid=safenum(gwcyouhuiid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			string[] dscmpo;
			// The session id is passed as a parameter. The candidate has to belong to the rule of
			// this session's row, otherwise the slot reads "err" and add2gwcyouhui_err1 is
			// returned.
			dscmpo=dba.fantionGetvalues("select goodsid,money,point from lanvoza_youhuigoods where id="+id+" and youhuiid in (select youhuiid from lanvoza_gwcyouhui where id="+gwcyouhuiid+" and sessionid=@sessionid)",3,new System.Data.SqlClient.SqlParameter("@sessionid",sessionid));
			if(dscmpo[0]=="err") return rm.GetString("add2gwcyouhui_err1");
			double inmomey;
			int inpoint=0;
			// Points that are empty or not numeric count as 0.
			if(dscmpo[2]!="")
			{
				try
				{
					inpoint=int.Parse(dscmpo[2]);
				}
				catch
				{
					inpoint=0;
				}
			}
			try
			{
				inmomey = System.Convert.ToDouble(dscmpo[1].Trim());
				// Money is trimmed and converted; negative or unparsable values become 0. Example:
				// " 12.5 " gives 12.5, and "-3" gives 0.
				if(inmomey<=0) inmomey=0;
			}
			catch
			{
				inmomey=0;
			}
			
			//优惠正有效
			if(dba.fantionCompareEepeat("select id from lanvoza_gwcyouhui where visible=0 and id="+gwcyouhuiid)!=1)
			{
				//尚未加?--门?
				if(dba.fantionCompareEepeat("select id from lanvoza_gwc where gwcyouhuiid="+gwcyouhuiid+" and goodsid='"+safestr(dscmpo[0])+"' and islipin=1")!=1)
				{
					// Nothing is added when the rule row is already closed (visible=0) or this
					// gift is already attached; even then chklipinnum runs and "ok" is returned.
					string tmpstrerr="";
					// When the caller passes "1", the gift insert and closing the row run in one
					// transaction, so the row accepts a single gift. The argument is not read from
					// the stored row.
					if(youhuizengsongtype=="1")
					{
						string[] tmpsmiles;
						tmpsmiles=new string[2];
						// goodsnum is left to chklipinnum, which sets it by rule type. goodsname
						// is looked up in lanvoza_gift by the candidate's goodsid.
						tmpsmiles[0]="insert into lanvoza_gwc (sessionid,goodsid,goodsname,addtime,islipin,gwcyouhuiid,goodsmoney2,totalmoney,point) values ('"+sessionid+"','"+safestr(dscmpo[0])+"','"+safestr(dba.fantionGetvalue("select goodsname from lanvoza_gift where id='"+safestr(dscmpo[0])+"'"))+"',getdate(),1,"+gwcyouhuiid+","+inmomey+","+inmomey+","+inpoint+")";
						tmpsmiles[1]="update lanvoza_gwcyouhui set visible=0 where id="+gwcyouhuiid;
						tmpstrerr=dba.fanctionTransaction(tmpsmiles,2);
						if(tmpstrerr!="ok")
						{
							return rm.GetString("add2gwcyouhui_err1")+"<br>"+tmpstrerr;
						}
					}
					else
					{
						string tmypestr;
						// The other mode inserts without closing the row, so further gifts can
						// still be picked.
						tmypestr="insert into lanvoza_gwc (sessionid,goodsid,goodsname,addtime,islipin,gwcyouhuiid,goodsmoney2,totalmoney,point) values ('"+sessionid+"','"+safestr(dscmpo[0])+"','"+safestr(dba.fantionGetvalue("select goodsname from lanvoza_gift where id='"+safestr(dscmpo[0])+"'"))+"',getdate(),1,"+gwcyouhuiid+","+inmomey+","+inmomey+","+inpoint+")";
						tmpstrerr=dba.fanctiondatabase(tmypestr);
						if(tmpstrerr!="ok")
						{
							return rm.GetString("add2gwcyouhui_err1")+"<br>"+tmpstrerr;
						}
						//检查是否需要关闭本条优??
						int totalneednum;
						int nownum;
						// Closes the row once the number of attached lines equals the number of
						// candidates. Example: with 3 candidates, the third pick hides it.
						totalneednum=System.Convert.ToInt32(dba.fantionGetvalue("select count(*) from lanvoza_youhuigoods join lanvoza_gwcyouhui on lanvoza_youhuigoods.youhuiid=lanvoza_gwcyouhui.youhuiid where lanvoza_gwcyouhui.id="+gwcyouhuiid));
						nownum=System.Convert.ToInt32(dba.fantionGetvalue("select count(*) from lanvoza_gwc where gwcyouhuiid="+gwcyouhuiid));
						if(totalneednum==nownum)
						{
							dba.fanctiondatabase("update lanvoza_gwcyouhui set visible=0 where id="+gwcyouhuiid);
						}
					}
				}
			}
			// Sets the new gift's quantity according to its rule type.
			chklipinnum();//整理数量
			return "ok";
		}

		/// <summary>
		/// 从购物车某?优惠项目中删除某个商品
		/// id表示gwc表中自增加的字?
		/// </summary>
		/// <returns></returns>
		public string delyouhui2gwc(string id,string gwcyouhuiid)
		{
			id=safenum(id);
			gwcyouhuiid=safenum(gwcyouhuiid);
			string tmype;
			shop.shopfanction mydata=new lanvoza.NET.shop.shopfanction();
			// Reads the stored youhuizengsongtype, scoped to the session through a parameter; a
			// missing row reads as "err" and ends in the "ok" branch.
			string tempss=mydata.fantionGetvalues("select youhuizengsongtype from lanvoza_gwcyouhui where id="+gwcyouhuiid+" and sessionid=@sessionid",1,new System.Data.SqlClient.SqlParameter("@sessionid",sessionid))[0];
			// Only the "1" and "0" modes are undone. The row is shown again and the gift removed
			// in one transaction, and the delete needs both the line id and the rule row id to
			// match.
			if (tempss=="1" || tempss=="0")
			{
                string[] chagewcstring=new string[2];
				chagewcstring[0]="update lanvoza_gwcyouhui set visible=1 where id="+gwcyouhuiid;
				chagewcstring[1]="delete lanvoza_gwc where id="+id+" and gwcyouhuiid="+gwcyouhuiid;
				tmype=mydata.fanctionTransaction(chagewcstring,2);
				if(tmype=="ok")
				{
					return "ok";
				}
				else
				{
					return rm.GetString("del2gwcyouhui_err1")+tmype;
				}
			}
			else
			{//原条件不符合则直接返回
				// Any other mode returns "ok" without changing anything.
				return "ok";
			}
			
		}

		//添加礼品??
		public string addlipin()
		{
			return "ok";
		}

		/// <summary>
		/// 整理购物车中礼品的数量
		/// </summary>
		public void chklipinnum()
		{
			string tedtmp;
			SqlDataReader scxhl1;
			SqlDataReader scxhl2;
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			// Visits each rule row that has islipin lines in this session and sets those lines'
			// quantities by rule type. Rule types not listed in the switch are left alone.
			scxhl1=dba.fanctiondatareader("select DISTINCT gwcyouhuiid from lanvoza_gwc where sessionid='"+ System.Web.HttpContext.Current.Session.SessionID+"' and gwctype=0 and islipin=1");
			while(scxhl1.Read())
			{
				// The type comes back as a string, which is why the cases are string literals.
				switch(dba.fantionGetvalue("select youhuitype from lanvoza_gwcyouhui where id="+scxhl1[0].ToString()))
				{
					// Types 0 and 6 fix the quantity at 1; totalmoney is not recomputed here.
					case "0":
                        dba.fanctiondatabase("update lanvoza_gwc set goodsnum=1 where gwcyouhuiid="+scxhl1[0].ToString()+" and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"' and gwctype=0 and islipin=1");
						break;
					case "6":
                        dba.fanctiondatabase("update lanvoza_gwc set goodsnum=1 where gwcyouhuiid=" + scxhl1[0].ToString() + " and sessionid='" + System.Web.HttpContext.Current.Session.SessionID + "' and gwctype=0 and islipin=1");
						break;
					case "4":
						//赠送菜单款
						scxhl2=dba.fanctiondatareader("select goodsid from lanvoza_gwc where gwcyouhuiid="+scxhl1[0].ToString()+" and islipin=1 and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"'");
						// Type 4: each adjustment row's goodsid is the id of a cart line, so it
						// copies that line's quantity and recomputes totalmoney. Example: a line
						// going from 3 to 5 units at goodsmoney2 −24 gives −120.
						while(scxhl2.Read())
						{
							tedtmp=dba.fantionGetvalue("select goodsnum from lanvoza_gwc where id='"+safestr(scxhl2["goodsid"].ToString())+"'");
							dba.fanctiondatabase("update lanvoza_gwc set goodsnum="+tedtmp+",totalmoney=goodsmoney2 * "+tedtmp+" where goodsid='"+safestr(scxhl2["goodsid"].ToString())+"' and gwcyouhuiid="+scxhl1[0].ToString()+" and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"' and islipin=1");
						}
						scxhl2.Close();
						break;
					case "1":
						//赠送菜单款
						tedtmp=dba.fantionGetvalue("select goodsnum from lanvoza_gwc where goodsid='"+safestr(dba.fantionGetvalue("select isgoods from lanvoza_gwcyouhui where id="+scxhl1[0].ToString()))+"' and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"'");
						// Type 1: the quantity is copied from the line whose goodsid equals the
						// rule row's isgoods, and totalmoney = goodsmoney2 × quantity.
						dba.fanctiondatabase("update lanvoza_gwc set goodsnum="+tedtmp+",totalmoney=goodsmoney2 * "+tedtmp+" where gwcyouhuiid="+scxhl1[0].ToString()+" and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"' and gwctype=0 and islipin=1");
						break;
					// Type 2: the quantity is the smallest quantity among the goods in isgoods.
					// Example: "5,8" with quantities 2 and 4 gives 2; goods not in the cart are
					// skipped, and if none are found i stays 1.
					case "2":
						int i=1;
						int j=0;
						string[] strarray;
						string strcyw;
						tedtmp=dba.fantionGetvalue("select isgoods from lanvoza_gwcyouhui where id="+scxhl1[0].ToString());
						// isgoods is the comma list written in add2gwcyouhui case 2.
						strarray=tedtmp.Split(',');
						foreach(string myxw in strarray)
						{
							j++;
							strcyw=myxw;
							scxhl2=dba.fanctiondatareader("select goodsnum from lanvoza_gwc where goodsid='"+safestr(strcyw)+"' and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"'");
							if(scxhl2.Read())
							{
								// The first id in the list seeds i with its quantity when it has a
								// row; after that only smaller quantities replace it.
								if(j==1)
								{
									i=int.Parse(scxhl2[0].ToString());
								}
								if(i>int.Parse(scxhl2[0].ToString()))
								{
									i=int.Parse(scxhl2[0].ToString());
								}
							}
							scxhl2.Close();
						}
						// Updates every islipin line of the rule row to the smallest quantity
						// found.
						dba.fanctiondatabase("update lanvoza_gwc set goodsnum="+i+",totalmoney=goodsmoney2 * "+i+"  where gwcyouhuiid="+scxhl1[0].ToString()+" and sessionid='"+System.Web.HttpContext.Current.Session.SessionID+"' and gwctype=0 and islipin=1");
						break;
				
				}
			}
			scxhl1.Close();
		}

		//清空购物车
		public string cleangwc()
		{
			string tmype;
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			// Calls the stored procedure Lanvoza_CleanGwc with the session id as its single
			// argument; the work is done in the database.
			tmype=dba.fanctiondatabase("Lanvoza_CleanGwc '"+System.Web.HttpContext.Current.Session.SessionID+"'");
			if(tmype=="ok")
			{
				return "ok";
			}
			return rm.GetString("cleangwc_err1")+tmype;
		}

        //获取商店店名
        public string getstonename(string goodsid)
        {
			goodsid=safenum(goodsid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			string tmpstr;
			// Finds the store that lists the goods. Without a mapping the code gets "err" and
			// falls back to the shopname setting.
			tmpstr=dba.fantionGetvalue("select t1.stonename from LANVOZA_stoneuser t1 join LANVOZA_stonegoods t2 on t1.id=t2.stoneid where t2.goodsid="+goodsid);
			if(tmpstr=="err")
			{
				return hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname") ;
			}
			return tmpstr;
        }

        //获取商店的id--json调?

        public string getstoneid(string goodsid)
        {
            goodsid = safenum(goodsid);
            shop.shopfanction dba = new lanvoza.NET.shop.shopfanction();
            string tmpstr;
            // Same lookup returning the store id, and "0" when there is no mapping.
            tmpstr = dba.fantionGetvalue("select t1.id from LANVOZA_stoneuser t1 join LANVOZA_stonegoods t2 on t1.id=t2.stoneid where t2.goodsid=" + goodsid);
            if (tmpstr == "err")
            {
                return "0";
            }
            return tmpstr;
        }

		public double getuserselectmoney(string gwcid,int num)
		{
			gwcid=safenum(gwcid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			string tmpstr;
			// Sums the option money attached to a cart line.
			tmpstr=dba.fantionGetvalue("select SUM(money) from lanvoza_gwc_userselect where gwcid="+ gwcid);
			// No option rows, or a failed lookup, counts as 0.
			if(tmpstr==""||tmpstr=="err") tmpstr="0";
			double reval=Convert.ToDouble(tmpstr);
			// Scales by the quantity. Example: options of 5 and 3 with num 2 gives 16.
			reval=reval * num;
			return reval;
		}

		//当订单生成时把存入门店订单的序??
		public void copyorder2stoneorder(string orderid)
		{
			orderid=safenum(orderid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			string tmypei;
			// Orders whose stoneid is empty, "0" or "err" are not copied.
			tmypei=dba.fantionGetvalue("select stoneid from lanvoza_order where id="+orderid);
			if(tmypei!="" && tmypei!="0" && tmypei!="err")
			{
				string[] strtmp=new string[3];
				strtmp[0]="INSERT INTO LANVOZA_order (orderid, stoneid, countmoney) SELECT id, stoneid, countmoney FROM lanvoza_order where id="+orderid;
				// Per-item store amount is totalmoney × (100 − adio) / 100. Example: totalmoney
				// 200 with adio 15 gives 170. Only items listed by the order's store are copied.
				strtmp[1]="Insert into LanvoZa_orderxx  select t1.orderid,t1.goodsid,t1.goodsname,t1.goodsmoney2,t1.goodsnum,t1.totalmoney,t2.adio,t1.totalmoney*(100-t2.adio)/100 from  lanvoza_orderitem t1 join LANVOZA_stonegoods t2 on t2.goodsid=t1.goodsid where t1.orderid="+orderid+" and t2.stoneid="+tmypei;
				strtmp[2]="update lanvoza_order set stonemoney = (select sum(stonemoney) from LANVOZA_orderxx where orderid="+orderid+") where orderid="+orderid;
				// The three statements run as one transaction; the detail rows must exist before
				// the third statement sums them into stonemoney.
				dba.fanctionTransaction(strtmp,3);
			}
		}



		/// <summary>
		/// 取得当前购物车的门店号,如果没有返回=-1
		/// </summary>
		/// <returns></returns>
		public string getnowgwcstoneid()
		{
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			// top 1 without ORDER BY, so in a cart holding lines from several stores any one of
			// their stoneids may come back.
			return dba.fantionGetvalue("select top 1 stoneid from lanvoza_gwc where sessionid='"+getsessionid+"' and gwctype=0");
		}


		/// <summary>
		/// 检查商品库存(返回的是库存数量)
		/// </summary>
		/// <param name="goodsid">商品ID</param>
		/// <param name="nownum">需要库存数</param>
		/// <param name="stocknum">实际库存数(用于显示)</param>
		/// <returns></returns>
		public bool chkstock(string goodsid,int nownum,out int stocknum)
		{
			goodsid=safenum(goodsid);
			// getstock gives the available count; the out value reports it even when the check
			// fails.
			stocknum=getstock(goodsid);
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			object goodskind=dba.fantionGetvalue_object("select goodskind from lanvoza_goods where goodsid="+goodsid);
			// -1 from getstock means stock is not limited, and any quantity passes.
			if(stocknum==-1)
				return true;
			// For goodskind 1, the card_stocknum setting "1" allows the quantity whatever the
			// count; otherwise the count must cover nownum.
			if(goodskind!=null && (int)goodskind==1)
			{
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("card_stocknum")=="1")//没有库存,允许订??
					return true;
				if(stocknum>=nownum)
					return true;
				else return false;
			}
			else
			{
				// Other kinds reject a count of 0 first. Example: a stock of 4 with 5 needed
				// returns false with stocknum 4.
				if(stocknum==0) return false;
				if(stocknum>=nownum)
					return true;
				else return false;
			}
		}
		/// <summary>
		/// 检查商品库存
		/// </summary>
		/// <param name="goodsid">商品ID</param>
		/// <returns>返回库存数量</returns>
		public int getstock(string goodsid)
		{
			goodsid=safenum(goodsid);
			int stocknum=0;
			shop.shopfanction dba=new lanvoza.NET.shop.shopfanction();
			// Reads the stock column, the goods kind and goodsno in one row; no row leaves
			// stocknum at 0.
			object[] mygoodsn=dba.fantionGetvalues_object("select stocknum,goodskind,goodsno from lanvoza_goods where goodsid="+goodsid,3);
			if(mygoodsn!=null)
			{
				// The column value is the answer unless the kind replaces it below.
				stocknum=(int)mygoodsn[0];
				if((int)mygoodsn[1]==1)
				{
					// Kind 1 counts the lanvoza_card rows with state=0 for the goods instead.
					stocknum=(int)dba.fantionGetvalue_object("select count(*) from lanvoza_card where state=0 and goodsid="+goodsid);
				}
                else if ((int)mygoodsn[1] == 20)
                {
                    //金蝶库存
                    lanvoza.NET.Newindex.cs.i800j mydsystem = new lanvoza.NET.Newindex.cs.i800j(mygoodsn[2].ToString());

                    // Kind 20 asks an i800j built from goodsno. Only a "succeed" value of "000"
                    // replaces the database stock; anything else keeps the column value.
                    if (mydsystem.lanvoza_get_value("succeed") == "000")
                    {
                        stocknum = int.Parse(mydsystem.lanvoza_get_value("stocknum"));
                        //加入月可销库存控制
                        //可用余额/进价=月可销库存 ,小于0则设置为0
                        decimal myxsql = decimal.Parse(mydsystem.lanvoza_get_value("bankamt"));
                        decimal myxspric = decimal.Parse(mydsystem.lanvoza_get_value("purchaseprice"));
                        // Caps stock at bankamt / purchaseprice; a purchaseprice of 0 throws
                        // DivideByZeroException.
                        decimal myaaa = myxsql / myxspric;
                        // "f0" rounds to the nearest whole number. Example: 1000 / 30 = 33.33
                        // gives 33, so a stock of 50 becomes 33.
                        int mysalenum = int.Parse(myaaa.ToString("f0"));
                        // A negative balance gives a negative cap, which is raised to 0; for
                        // example −200 / 30 rounds to −7 and becomes 0.
                        if (mysalenum < 0) mysalenum = 0;
                        if (stocknum > mysalenum)
                        {
                            stocknum = mysalenum;
                        }
                    }
                }
			}
			return stocknum;
		}
	}
}
