/*
 * Moves shop orders between numbered states and applies the side effects each move needs: points,
 * postings through mytable, agent commissions, card records, per-item shipped flags and stock
 * counts. lanvoza_set_orderstat loads the order's current values into instance fields, then hands
 * off to one handler per target state or group of states. The handlers read those fields instead
 * of querying again, so they depend on that load having run first for the same order. Each handler
 * ends by writing the new state and then calling hishoppass_CreateOrderSHA. The remaining methods
 * delete orders, choose a follow-up page, post an order to an external system, and list, check or
 * adjust stock.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET
{

	/// <summary>
	/// 做单文件用的类
	/// <para>时间：2005</para>
	/// </summary>
	public class hishoporder
	{
		shopfanction myshop;
		hishopcheck mycheck;
		ctables mytable;
		SqlDataReader myred;
		/// <summary>
		/// The order's stored state as read by lanvoza_set_orderstat; handlers compare it with the
		/// requested state (stat) to decide which reversals or postings apply.
		/// </summary>
		float state;
		/// <summary>
		/// Order total from the order row; lanvoza_set_orderstat_2to4 can lower it by nowmoney
		/// before charging the account.
		/// </summary>
		decimal countmoney;
		/// <summary>
		/// Text user id from the order row; lanvoza_order2agent also overwrites it with the order's
		/// userid.
		/// </summary>
		string userid;
		/// <summary>
		/// Numeric id from the joined lanvoza_user row, passed as text to lanvoza_addadvance.
		/// </summary>
		int theuserid;
		/// <summary>
		/// 获取订单使用的积分
		/// </summary>
		int countpoint;
		/// <summary>
		/// 付款方式的ID
		/// </summary>
		int paymentmode;
		/// <summary>
		/// 付款方式的类型
		/// </summary>
		int paymentmodetype;
		/// <summary>
		/// Running sum of the signed amounts returned by lanvoza_setissend2 while a state-2.5 order
		/// is walked item by item; reset to 0 before each walk.
		/// </summary>
		decimal noconsignmentmoney=0;
		/// <summary>
		/// 现金帐户需要支付的款项
		/// </summary>
		decimal nowmoney;
		/// <summary>
		/// 现金帐户使用的付款方式ID
		/// </summary>
		int nowpayment;
		/// <summary>
		/// 现金帐户付款方式的类型
		/// </summary>
		int nowpaytype;
		/// <summary>
		/// 订单类型(1为充值,0为普通订单)
		/// </summary>
		int type;
		/// <summary>
		/// 临时添加获取货单信息的临时对象
		/// <para>时间：2006-08-25</para>
		/// </summary>
		object[] objects;

		/// <summary>
		/// 构造函数
		/// <para>时间：2005</para>
		/// </summary>
		public hishoporder()
		{
			myshop=new shopfanction();
			mycheck=new hishopcheck();
			mytable=new ctables();
		}

		/// <summary>
		/// 创建用于WebService的实例的构造函数
		/// <para>时间：2006-10-12</para>
		/// </summary>
		/// <param name="isfromwebservice">是否是webservice调用</param>
		public hishoporder(bool isfromwebservice)
		{
			myshop=new shopfanction();
			mycheck=new hishopcheck();
			// Whatever isfromwebservice holds, ctables is built with true; this is the only
			// difference from the parameterless constructor.
			mytable=new ctables(true);
		}

		/// <summary>
		/// 更新用户订单状态信息
		/// <para>时间：2005</para>
		/// </summary>
		/// <param name="orderid">订单编号</param>
		/// <param name="stat">状态数值</param>
		public void lanvoza_set_orderstat(string orderid,float stat)
		{
			checkid(orderid);
			// One row gives the current state plus everything the handlers need: the payment-mode
			// type through the left join on paymentmode, the numeric user id through lanvoza_user,
			// and the order type. If no row matches, the fields keep default or earlier values.
			myred=myshop.fanctiondatareader("select t1.state,t1.countmoney,t1.userid,t1.paymentmode,t2.type,t3.id,t1.type from lanvoza_order t1 left join lanvoza_paymentmode t2 on t2.id=t1.paymentmode left join lanvoza_user t3 on t3.userid=t1.userid "+" where t1.id="+orderid);
			if(myred.Read())
			{
				if(myred[0]!=null)
				{
					state=(float)myred.GetDouble(0);
				}
				if(myred[1]!=null)
				{
					countmoney=myred.GetDecimal(1);
				}
				if(myred[2]!=null)
				{
					userid=myred.GetString(2);
				}
				if(myred[3]!=System.DBNull.Value)
				{
					paymentmode=myred.GetInt32(3);
				}
				if(myred[4]!=System.DBNull.Value)
				{
					paymentmodetype=myred.GetInt32(4);
				}
				if(myred[5]!=System.DBNull.Value)
				{
					theuserid=myred.GetInt32(5);
				}
				if(myred[6]!=System.DBNull.Value)
				{
					type=myred.GetInt32(6);
				}
			}
			myred.Close();
			// Sum of points over the order's items. Example: items with 100 and 50 points give
			// countpoint 150, which is handed back when the order moves to -2 and taken again when
			// it leaves -2.
			object objpoint=myshop.fantionGetvalue_object("select sum(point) from lanvoza_orderitem where orderid="+orderid);
			if(objpoint!=null)
			{
				countpoint=(int)objpoint;
			}
			else
			{
				countpoint=0;
			}
			// Same query as lanvoza_getnowmoney; objects stays set so the handlers can test
			// objects[0] for a cash-account part. A missing payment type from the left join is
			// stored as -1, which never matches 5.
			objects=myshop.fantionGetvalues_object("select t1.nowmoney,t1.nowpaymentmode,t2.type from "+
				" lanvoza_order t1 left join lanvoza_paymentmode t2 on t2.id=t1.nowpaymentmode where t1.id="+orderid,3);
			if(objects[0]!=null)
			{
				nowmoney=(decimal)objects[0];
				nowpayment=(int)objects[1];
				if(objects[2]!=System.DBNull.Value)
				{
					nowpaytype=(int)objects[2];
				}
				else
				{
					nowpaytype=-1;
				}
			}
			// Dispatch on the requested state: -2, the group -1/0/1, 1.5 and the group 2/3/4 each
			// have a handler, and each handler writes stat to the order itself.
			if(stat==-2)
			{
				lanvoza_set_orderstat_fu2(orderid,stat);
			}
			else if(stat==-1f || stat==0f || stat==1f)
			{
				lanvoza_set_orderstat_fu1to1(orderid,stat);
			}
			else if(stat==1.5f)//增加1.5状态,允许部分发货后申请退款.
			{
				lanvoza_set_orderstat_fu1dot5(orderid,stat);
			}
			else if(stat==2f || stat==3f || stat==4f)
			{
				lanvoza_set_orderstat_2to4(orderid,stat);
			}
			// After the handler, per-item shipped flags follow the new state: at 2 or below every
			// item's issend2 becomes null, and at 3 or above they become 1, except when the order
			// was in 2.5, whose per-item flags are left as they stand.
			if(stat<=2f)
			{
				lanvoza_setissend2_byorderid(orderid,-1);
			}
			else if(stat>=3f && state!=2.5f)
			{
				lanvoza_setissend2_byorderid(orderid,1);
			}
		}

		#region 订单状态操作分函数
		#region 订单状态为-2的函数
		/// <summary>
		/// 订单状态为-2的处理(子函数)
		/// <para>时间：2006-10-30</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="stat">使状态变为什么样</param>
		public void lanvoza_set_orderstat_fu2(string orderid,float stat)
		{
			checkid(orderid);
			// Points used by the order are returned as a positive count, e.g. countpoint 150 posts
			// "150"; leaving -2 through the -1..1 or 1.5 handlers posts "-150".
			if(countpoint>0)
			{
				mytable.lanvoza_addpoint(userid,countpoint.ToString("f0"),orderid);
			}
            // Every handler ends with this state write followed by hishoppass_CreateOrderSHA, so
            // that call comes after the new state is stored.
            myshop.fanctiondatabase("update lanvoza_order set state="+stat.ToString()+" where id="+orderid);
			mycheck.hishoppass_CreateOrderSHA(orderid);
		}
		#endregion
		/// <summary>
		/// 订单状态在-1到1之间的处理
		/// <para>时间：2006-10-30</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="stat">使状态变为什么样</param>
		public void lanvoza_set_orderstat_fu1to1(string orderid,float stat)
		{
			checkid(orderid);
			// Top-up orders (type 1) only reverse the deposit: the negated total is posted under
			// "A"+orderid, the reference lanvoza_set_orderstat_2to4 uses for the deposit, and only
			// when the current state is exactly 2.
			if(type==1)
			{
				if(state==2f)
				{
					mytable.lanvoza_addadvance(theuserid.ToString(),decimal.Negate(countmoney),"A"+orderid,"取消存入的预付款");
				}
			}
			else
			{
				// Moving down from state 2 or above undoes what lanvoza_set_orderstat_2to4 did on
				// the way up: card records, points equal to the rounded total, agent commissions,
				// the type-5 account charge, and stock when above 2.
				if(state>=2f)
				{
					if(state==2.5f)//如果是状态值2.5则还有可能创建了退款.
					{
						// In 2.5 each item carries its own shipped flag; resetting each to -1
						// returns a signed amount, and the sum is posted in one call.
						myred=myshop.fanctiondatareader("select id from lanvoza_orderitem where orderid="+orderid);
						noconsignmentmoney=0;
						while(myred.Read())
						{
							noconsignmentmoney=noconsignmentmoney+this.lanvoza_setissend2(myred["id"].ToString(),-1);
						}
						mytable.lanvoza_addadvance(theuserid.ToString(),noconsignmentmoney,orderid,"部分发货(退款/重付款)");
						myred.Close();
					}
					//删除记录并退货
					myshop.fanctiondatabase("delete lanvoza_card_online from  lanvoza_card_online t1 join lanvoza_orderitem t2 on t1.orderitemid=t2.id where t2.orderid="+orderid);
					// Points taken back equal the total rounded to whole units, e.g. countmoney
					// 128.40 posts "-128".
					mytable.lanvoza_addpoint(userid,"-"+countmoney.ToString("f0"),orderid);
					this.lanvoza_order2agent(orderid,false);
					// Payment type 5 was charged to the account when the order went up, so the
					// full total is posted back.
					if(paymentmodetype==5)
					{
						mytable.lanvoza_addadvance(theuserid.ToString(),countmoney,orderid);
					}
					// Stock is returned only from states above 2, matching
					// lanvoza_set_orderstat_2to4, which deducts it only when crossing above 2.
					if(state>2)
					{
						addstock(orderid);//状态从3到1的情况怎加库存.
					}
				}
				else if(state==-2)//原来积分订单现在订单恢复使用
				{
					// Leaving -2 takes back the points that lanvoza_set_orderstat_fu2 returned.
					if(countpoint>0)
					{
						mytable.lanvoza_addpoint(userid,"-"+countpoint.ToString("f0"),orderid);
					}
				}
				else if(state==1.5f && objects[0]!=null)
				{
					// From 1.5 with a cash-account part, a type-5 nowmoney is posted back; the
					// nowmoney columns are then cleared whatever the type.
					if(nowpaytype==5)
					{
						mytable.lanvoza_addadvance(theuserid.ToString(),nowmoney,orderid);
					}
					myshop.fanctiondatabase("update lanvoza_order set nowmoney=0,nowpaymentmode=0 where id="+orderid);
				}
			}
			myshop.fanctiondatabase("update lanvoza_order set state="+stat.ToString()+" where id="+orderid);
			mycheck.hishoppass_CreateOrderSHA(orderid);
		}

		/// <summary>
		/// 订单状态在1.5的处理(子函数)
		/// <para>时间：2006-11-02</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="stat">使状态变为什么样</param>
		/// <para>修改增加部分发货后申请退款.</para>
		public void lanvoza_set_orderstat_fu1dot5(string orderid,float stat)
		{
			checkid(orderid);
			// Same reversal as the ordinary-order branch of lanvoza_set_orderstat_fu1to1; this
			// handler has no check on the order type.
			if(state>=2)
			{
				if(state==2.5f)//如果是状态值2.5则还有可能创建了退款.
				{
					myred=myshop.fanctiondatareader("select id from lanvoza_orderitem where orderid="+orderid);
					noconsignmentmoney=0;
					while(myred.Read())
					{
						noconsignmentmoney=noconsignmentmoney+this.lanvoza_setissend2(myred["id"].ToString(),-1);
					}
					mytable.lanvoza_addadvance(theuserid.ToString(),noconsignmentmoney,orderid,"部分发货(退款/重付款)");
					myred.Close();
				}
				//删除记录并退货
				myshop.fanctiondatabase("delete lanvoza_card_online from lanvoza_card_online t1 join lanvoza_orderitem t2 on t1.orderitemid=t2.id where t2.orderid="+orderid);
				mytable.lanvoza_addpoint(userid,"-"+countmoney.ToString("f0"),orderid);
				this.lanvoza_order2agent(orderid,false);
				if(paymentmodetype==5)
				{
					mytable.lanvoza_addadvance(theuserid.ToString(),countmoney,orderid);
				}
				if(state>2)
				{
					addstock(orderid);//状态从3到1的情况怎加库存.
				}
			}
			else if(state==-2)//原来积分订单现在订单恢复使用
			{
				if(countpoint>0)
				{
					mytable.lanvoza_addpoint(userid,"-"+countpoint.ToString("f0"),orderid);
				}
			}
			// Entering 1.5 from another state with a cash-account part charges a type-5 nowmoney
			// (negated), the mirror of the refund lanvoza_set_orderstat_fu1to1 makes when leaving
			// 1.5; staying at 1.5 posts nothing here.
			if(state!=1.5f && objects[0]!=null)
			{
				if(nowpaytype==5)
				{
					mytable.lanvoza_addadvance(theuserid.ToString(),decimal.Negate(nowmoney),orderid);
				}
			}
			myshop.fanctiondatabase("update lanvoza_order set state="+stat.ToString()+" where id="+orderid);
			mycheck.hishoppass_CreateOrderSHA(orderid);
		}

		/// <summary>
		/// 订单状态在2到4之间的处理(子函数)
		/// <para>时间：2006-10-30</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="stat">使状态变为什么样</param>
		public void lanvoza_set_orderstat_2to4(string orderid,float stat)
		{
			checkid(orderid);
			// Top-up orders post the positive total under "A"+orderid unless the current state is
			// 2, the one state from which lanvoza_set_orderstat_fu1to1 reverses it.
			if(type==1)
			{
				if(state!=2f)
				{
					mytable.lanvoza_addadvance(theuserid.ToString(),countmoney,"A"+orderid,"存入预付款");
				}
			}
			else
			{
				// Crossing up from below 2 applies the paid-order effects: the procedure
				// lanvoza_orderitem2cardonline runs with the order id, points equal to the rounded
				// total are added, and agent commissions are credited.
				if(state<2f)
				{
                    //增加在线卡基消息

                    myshop.fanctiondatabase("lanvoza_orderitem2cardonline " + orderid);
					mytable.lanvoza_addpoint(userid,countmoney.ToString("f0"),orderid);
					this.lanvoza_order2agent(orderid,true);
					// For payment type 5 the total is charged to the account. If the order was in
					// 1.5 and part was already taken as a type-5 nowmoney, that part is subtracted
					// first and the nowmoney columns are cleared; example: countmoney 300 and
					// nowmoney 100 charge -200.
					if(paymentmodetype==5)
					{
						if(state==1.5f && objects[0]!=null)
						{
							if(nowpaytype==5)
							{
								countmoney=countmoney-nowmoney;
								myshop.fanctiondatabase("update lanvoza_order set nowmoney=0,nowpaymentmode=0 where id="+orderid);
							}
						}
						mytable.lanvoza_addadvance(theuserid.ToString(),decimal.Negate(countmoney),orderid);
					}
				}
				else if(state==2.5f && stat!=4f)
				{
					//状态2-->2.5或2.5-->3或3-->2.5
					int issendweizhi;
					// From 2.5 to any target but 4: returning to 2 resets each item's flag to null
					// (-1), and any other target marks them 1; the signed amounts are summed and
					// posted once.
					if(stat==2)
					{
						issendweizhi=-1;
					}
					else
					{
						issendweizhi=1;
					}
					myred=myshop.fanctiondatareader("select id from lanvoza_orderitem where orderid="+orderid);
					noconsignmentmoney=0;
					while(myred.Read())
					{
						noconsignmentmoney=noconsignmentmoney+this.lanvoza_setissend2(myred["id"].ToString(),issendweizhi);
					}
					mytable.lanvoza_addadvance(theuserid.ToString(),noconsignmentmoney,orderid,"部分发货(退款/重付款)");
					myred.Close();
				}

			}
			// Stock moves once per crossing of 2: from above 2 down to exactly 2 restocks, and
			// from 2 or below up to above 2 deducts. Example: 2 to 3 deducts, 3 to 4 does neither,
			// 3 to 2 restocks.
			if(state>2 && stat==2)
			{
				addstock(orderid);
			}
			else if(state<=2 && stat>2)
			{
				delstock(orderid);
			}
			myshop.fanctiondatabase("update lanvoza_order set state="+stat.ToString()+" where id="+orderid);
			mycheck.hishoppass_CreateOrderSHA(orderid);
		}
		#endregion

		/// <summary>
		/// 在删除订单前删除所有关联记录
		/// <para>时间：2005</para>
		/// </summary>
		/// <param name="orderid">订单编号</param>
		/// <returns>操作是否成功</returns>
		public string lanvoza_del_order(string orderid)
		{
			checkid(orderid);
			// Setting -1 first runs the reversals (points, commissions, account postings, stock)
			// while the order and its items still exist.
			lanvoza_set_orderstat(orderid,-1);
			string[] sql_setorder=new string[3];

			// Card rows are deleted before the items because they are found through the item join;
			// all three statements go to fanctionTransaction together, and its result string is
			// returned.
			sql_setorder[0]="delete lanvoza_order where id="+orderid;
			sql_setorder[1]="delete lanvoza_card_online from lanvoza_card_online t1 join lanvoza_orderitem t2 on t1.orderitemid =t2.id where t2.orderid="+orderid;
			sql_setorder[2]="delete lanvoza_orderitem where orderid="+orderid;

			return myshop.fanctionTransaction(sql_setorder,3);
		}

		/// <summary>
		/// 订单结束后跳转的地方
		/// <para>时间：2006-09-06</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <returns>跳转去的页面</returns>
		public string lanvoza_order_go2where(string orderid)
		{            

			checkid(orderid);
			// Returns either the card-pickup page or an empty string.
			string whereyougo;//要去什么地方
			// If the gateway and password settings are set and toothersystem_stat is "1", the
			// order is posted to that system; when it finds the order and an item, that call ends
			// the response, so the empty return here is reached only when nothing was posted.
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_getway")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_getway")!="" 
				&& hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_password")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_password")!=""
				&& hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_stat")=="1")
			{
				this.lanvoza_send_order_to_othersystem(orderid);//发送信息给别的系统
				whereyougo="";
			}//充值才能跳到自动充值页面.
			else if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("gotoonlinecard")!="" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("gotoonlinecard")=="1" 
				&& myshop.fantionCompareEepeat("select top 1 t1.id from lanvoza_orderitem t1 join lanvoza_goods t2 on t2.goodsid=t1.goodsid "+
				" where t1.islipin=0 and (t2.goodskind=1 or t2.goodskind=2 or t2.goodskind=20) and t1.orderid="+
				orderid)==1)
			{
				//如果是点卡网站的情况,跳转到取卡页面
				whereyougo="usermanage_getcard.aspx";
			}
			else
			{
				// This empty result is used when no external posting applies and either
				// gotoonlinecard is not "1" or fantionCompareEepeat does not return 1 for a
				// non-gift item of goodskind 1, 2 or 20.
				whereyougo="";
			}
			return whereyougo;//返回要去的地方
		}

		/// <summary>
		/// 发送信息给别的线上系统
		/// <para>时间：2006-06-08</para>
		/// </summary>
		/// <param name="orderid">订单编号</param>
		public void lanvoza_send_order_to_othersystem(string orderid)
		{
			checkid(orderid);
			//找出相关信息
			object[] info=myshop.fantionGetvalues_object("select userid,countmoney from lanvoza_order where id="+orderid,2);
			// Only one item is read, with top 1 and no ordering; its id, quantity and amount are
			// sent as the first-goods fields.
			object[] goods=myshop.fantionGetvalues_object("select top 1 goodsid,goodsnum,totalmoney from lanvoza_orderitem where orderid="+orderid,3);
			// Nothing is written unless the order and an item were found and both gateway and
			// password are set.
			if(info[0]!=null && goods[0]!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_getway")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_getway")!="" 
				&& hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_password")!=null && hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_password")!="")
			{
				//创建md5验证码
				string md5key=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile (orderid+info[0].ToString()+((decimal)info[1]).ToString("f2")+hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_password"),"md5").ToLower();
				//创建表单
				string getwaystr="<form name='form1' method='post' action='"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("toothersystem_getway")+"'>";
				// The md5key field is the lowercase MD5 hex of orderid, userid, the total with two
				// decimals and the shared password joined in that order, e.g.
				// "15"+"abc"+"20.00"+password, so the receiver can recompute it from the posted
				// fields.
				getwaystr=getwaystr+"<input type='hidden' name='orderid' value='"+orderid+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='userid' value='"+info[0].ToString()+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='money' value='"+((decimal)info[1]).ToString("f2")+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='firstgoodsid' value='"+goods[0].ToString()+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='firstgoodsnum' value='"+goods[1].ToString()+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='firstgoodsmoney' value='"+((decimal)goods[2]).ToString("f2")+"'>";
				getwaystr=getwaystr+"<input type='hidden' name='md5key' value='"+md5key+"'>";
				// The inline script submits the form as soon as the browser loads it.
				getwaystr+="<Script>";                   
				getwaystr+="form1.submit();";
				getwaystr+="</Script>";
				// Response.End stops the current request after the form is written, so the
				// caller's code after this call does not run.
				HttpContext.Current.Response.Write(getwaystr);
				HttpContext.Current.Response.End();
			}
		}

		/// <summary>
		/// 订单杨其他系统的关系函数
		/// <para>时间：2006-06-09</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="jiaorjian">增加还是减少</param>
		public void lanvoza_order2agent(string orderid,bool jiaorjian)
		{
			checkid(orderid);
			// Reads the order's user and its three agent ids; an agent id of 0 skips that level.
			object[] info=myshop.fantionGetvalues_object("select userid,agentone,agenttwo,agentthree from lanvoza_order where id="+orderid,4);
			decimal totalmoney=0;
			decimal totalmoney2=0;
			decimal totalmoney3=0;
			// totalmoney3 is the order's value at the goodsmoney2 price: non-gift items plus gift
			// items whose name also appears among the order's non-gift items.
			object orderhuiyuanjiage=myshop.fantionGetvalue_object("select sum(goodsmoney2 * goodsnum) from lanvoza_orderitem where islipin=0 and orderid="+orderid);
			object lipinhuiyuanjiage=myshop.fantionGetvalue_object("select sum(goodsmoney2 * goodsnum) from lanvoza_orderitem where islipin=1 and goodsname in (select goodsname from lanvoza_orderitem where islipin=0 and orderid="+orderid+" ) and orderid="+orderid);
			if(orderhuiyuanjiage!=null)
			{
				totalmoney=(decimal)orderhuiyuanjiage;
			}
			if(lipinhuiyuanjiage!=null)
			{
				totalmoney2=(decimal)lipinhuiyuanjiage;
			}
			totalmoney3=totalmoney+totalmoney2;
			if(info!=null)
			{
				// The shared userid field is overwritten here with the order's user.
				userid=(string)info[0];
				int agentone,agenttwo,agentthree;
				agentone=(int)info[1];
				agenttwo=(int)info[2];
				agentthree=(int)info[3];
				// The user's agent column decides which levels are paid: level three needs 0,
				// level two needs 3 or 0, level one needs 3, 2 or 0.
				object userkind=myshop.fantionGetvalue_object("select agent from lanvoza_user  where userid='"+(userid==null?null:userid.Replace("'","''"))+"'");
				decimal theagentonemoney=0;
				decimal theagenttwomoney=0;
				decimal theagentthreemoney=0;
				if(userkind!=null)
				{
					object theagentonemoneyo;
					object theagenttwomoneyo;
					object theagentthreemoneyo;
					int theuserkind=(int)userkind;
					// Each level earns totalmoney3 less the sum of its own price column, floored
					// at 0, minus what the lower levels got. Example: totalmoney3 100, with
					// agentthreemoney, agenttwomoney and agentonemoney sums of 90, 80 and 70,
					// gives 10, 20-10=10 and 30-10-10=10.
					if(agentthree!=0  && theuserkind==0)
					{
						theagentthreemoneyo=myshop.fantionGetvalue_object("select sum(agentthreemoney * goodsnum) from lanvoza_orderitem where islipin=0 and orderid="+orderid);
						if(theagentthreemoneyo!=null)
						{
							theagentthreemoney=totalmoney3-(decimal)theagentthreemoneyo;
							if(theagentthreemoney<0)
							{
								theagentthreemoney=0;
							}

						}
						// On reversal (jiaorjian false) the amount is negated so the same posting
						// undoes the credit.
						if(!jiaorjian)
						{
							theagentthreemoney=decimal.Negate(theagentthreemoney);
						}
						mytable.lanvoza_addadvance(agentthree.ToString("f0"),theagentthreemoney,orderid,"代理提成");
					}
					if(agenttwo!=0 )
					{

						if(theuserkind==3 || theuserkind==0)
						{
							theagenttwomoneyo=myshop.fantionGetvalue_object("select sum(agenttwomoney * goodsnum) from lanvoza_orderitem where islipin=0 and orderid="+orderid);
							if(theagenttwomoneyo!=null)
							{
								theagenttwomoney=totalmoney3-(decimal)theagenttwomoneyo;
								if(theagenttwomoney<0)
								{
									theagenttwomoney=0;
								}
							}
							if(!jiaorjian)
							{
								theagenttwomoney=decimal.Negate(theagenttwomoney);
							}
							// The lower share is subtracted after the sign change, so on reversal
							// both terms are negative; the clamp below keeps the result from
							// taking the wrong sign.
							theagenttwomoney=theagenttwomoney-theagentthreemoney;
							if((jiaorjian && theagenttwomoney<0) || (!jiaorjian && theagenttwomoney>0))
							{
								theagenttwomoney=0;
							}
							mytable.lanvoza_addadvance(agenttwo.ToString("f0"),theagenttwomoney,orderid,"代理提成");
						}
					}
					if(agentone!=0 )
					{
						if(theuserkind==3 || theuserkind==2 || theuserkind==0)
						{
							theagentonemoneyo=myshop.fantionGetvalue_object("select sum(agentonemoney * goodsnum) from lanvoza_orderitem where islipin=0 and orderid="+orderid);
							if(theagentonemoneyo!=null)
							{
								theagentonemoney=totalmoney3-(decimal)theagentonemoneyo;
								if(theagentonemoney<0)
								{
									theagentonemoney=0;
								}
							}
							if(!jiaorjian)
							{
								theagentonemoney=decimal.Negate(theagentonemoney);
							}
							// Both lower shares are removed; a level that was skipped contributes
							// 0.
							theagentonemoney=theagentonemoney-theagenttwomoney-theagentthreemoney;
							if((jiaorjian && theagentonemoney<0) || (!jiaorjian && theagentonemoney>0))
							{
								theagentonemoney=0;
							}
							mytable.lanvoza_addadvance(agentone.ToString("f0"),theagentonemoney,orderid,"代理提成");
						}
					}
				}
			}
		}

		/// <summary>
		/// 获取现金账户的情况
		/// <para>时间：2006-08-26</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <returns>包含相关值的数组</returns>
		public object[] lanvoza_getnowmoney(string orderid)
		{
			checkid(orderid);
			// Returns [nowmoney, nowpaymentmode, payment type] and also fills the shared fields
			// read by the lanvoza_set_orderstat handlers; a missing type from the left join
			// becomes nowpaytype -1.
			objects=myshop.fantionGetvalues_object("select t1.nowmoney,t1.nowpaymentmode,t2.type from "+
				" lanvoza_order t1 left join lanvoza_paymentmode t2 on t2.id=t1.nowpaymentmode where t1.id="+orderid,3);
			if(objects[0]!=null)
			{
				nowmoney=(decimal)objects[0];
				nowpayment=(int)objects[1];
				if(objects[2]!=System.DBNull.Value)
				{
					nowpaytype=(int)objects[2];
				}
				else
				{
					nowpaytype=-1;
				}
			}
			return objects;
		}

		/// <summary>
		/// 设置货是否已经完全发出
		/// <para>时间：2006-09-27</para>
		/// </summary>
		/// <param name="orderitemid">订单项ID</param>
		/// <param name="issend">什么运货状态</param>
		/// <returns>产生的退款</returns>
		public decimal lanvoza_setissend2(string orderitemid,int issend)
		{
			checkid(orderitemid);
			decimal totalmoney=0;
			string issend2="0";
			object[] objarr;
			// Maps -1, 0 and 1 to the SQL literals null, 0 and 1; any other value keeps "0".
			switch(issend)
			{
				case -1:
					issend2="null";
					break;
				case 0:
					issend2="0";
					break;
				case 1:
					issend2="1";
					break;
			}
			objarr=myshop.fantionGetvalues_object("select totalmoney,issend2 from lanvoza_orderitem where id="+orderitemid,2);
			// The return is 0 when the item is missing or the change is not listed. Null to 0 and
			// 1 to 0 give +totalmoney, and 0 to -1 or 1 gives -totalmoney; example: totalmoney 50
			// moving from 0 to 1 returns -50.
			if(objarr[0]!=null)
			{
				if(objarr[1]==System.DBNull.Value)
				{
					if(issend==0)
					{
						totalmoney=(decimal)objarr[0];
					}
				}
				else if((bool)objarr[1]==false)
				{
					if(issend==-1)
					{
						totalmoney=decimal.Negate((decimal)objarr[0]);
					}
					else if(issend==1)
					{
						totalmoney=decimal.Negate((decimal)objarr[0]);
					}
				}
				else
				{
					if(issend==0)
					{
						totalmoney=(decimal)objarr[0];
					}
				}
				// The flag is written whatever amount is returned, but only when the item row
				// exists.
				myshop.fanctiondatabase("update lanvoza_orderitem set issend2="+issend2+" where id="+orderitemid);
			}
			return totalmoney;
		}

		/// <summary>
		/// 设置货是否已经完全发出
		/// <para>时间：2006-10-12</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		/// <param name="issend">什么运货状态</param>
		public void lanvoza_setissend2_byorderid(string orderid,int issend)
		{
			checkid(orderid);
			string issend2="0";
			switch(issend)
			{
				case -1:
					issend2="null";
					break;
				case 0:
					issend2="0";
					break;
				case 1:
					issend2="1";
					break;
			}
			// Sets every item of the order in one statement and returns no amount;
			// lanvoza_set_orderstat calls it after the handler.
			myshop.fanctiondatabase("update lanvoza_orderitem set issend2="+issend2+" where orderid="+orderid);
		}

		/// <summary>
		/// 获取管理员页面未看的订单数据
		/// <para>时间：2006-10-25</para>
		/// </summary>
		/// <returns>查询结果列</returns>
		public DataSet lanvoza_get_neworder()
		{
			// Lists orders flagged isnew=1 with columns from the buyer's lanvoza_user row; memo is
			// returned as an empty column.
			return myshop.fanctiondataset("select t1.id,t1.userid,t2.name,t2.shengfen,t2.diqu,t1.countmoney,'' as memo,t1.state,t1.inowfukuan from lanvoza_order t1 join lanvoza_user t2 on t1.userid=t2.userid where t1.isnew=1");
		}

		/// <summary>
		/// 设置订单id信息
		/// <para>时间：2006-10-25</para>
		/// </summary>
		public void lanvoza_set_neworderidok()
		{
			// Clears the flag on every order flagged at the time of the call, not only on those an
			// earlier lanvoza_get_neworder returned.
			myshop.fanctiondatabase("update lanvoza_order set isnew=0 where isnew=1");
		}

		/// <summary>
		/// 获取订单列表(分页)
		/// <para>时间：2006-11-06</para>
		/// </summary>
		/// <param name="page">表示第几页</param>
		/// <param name="num">每页显示多少项</param>
		/// <param name="state">订单的状态</param>
		/// <returns>查询结果列</returns>
		public DataSet lanvoza_get_orderlist(int page,int num,float state)
		{
			// state is formatted with the invariant culture so 1.5 reaches the filter text as 1.5
			// and never with a comma; page and num are passed to lanvoza_GetRecordFromPage as
			// given.
			return myshop.fanctiondataset("lanvoza_GetRecordFromPage 'lanvoza_order','id',"+num.ToString()+","+page.ToString()+",0,1,'state="+state.ToString(System.Globalization.CultureInfo.InvariantCulture)+"','*'");
		}

		/// <summary>
		/// 检测库存量是否够定单中的数量(根据订单编号)
		/// <para>时间：2007-03-10</para>
		/// </summary>
		/// <param name="orderid">订单编号</param>
		/// <returns>返回订单相关的哪些商品缺货</returns>
		public string chkstock(string orderid)
		{
			checkid(orderid);
			// The result starts as "ok" and each short item's goodsname is appended with ";", so
			// "ok" alone means nothing is short, and "okA;B;" lists two.
			string result="ok";
			// Gift items and goods with stocknum -1 or goodskind 1 are never reported; delstock
			// and addstock skip the same goods.
			SqlDataReader myredr=this.myshop.fanctiondatareader("select t2.goodsname from lanvoza_orderitem t1 join lanvoza_goods t2 on t2.goodsid=t1.goodsid where t2.stocknum<>-1 and t1.goodsnum>t2.stocknum and t2.goodskind<>1 and  t1.islipin=0 and t1.orderid="+orderid);
			if(myredr.Read())
			{
				do
				{
					result+=myredr["goodsname"].ToString()+";";
				}while(myredr.Read());
			}
			myredr.Close();
			return result;
		}

		/// <summary>
		/// 减少库存量
		/// <para>时间：2007-05-21</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		public void delstock(string orderid)
		{
			checkid(orderid);
			// One update per non-gift item, each run on its own, with the same stocknum -1 and
			// goodskind 1 exclusions as chkstock; addstock applies the opposite change.
			DataSet dset=this.myshop.fanctiondataset("select goodsid,goodsnum from lanvoza_orderitem where islipin=0 and orderid="+orderid);
			for(int i=0;i<dset.Tables[0].Rows.Count;i++)
			{
				this.myshop.fanctiondatabase("update lanvoza_goods set stocknum=stocknum-"+
					dset.Tables[0].Rows[i]["goodsnum"].ToString()+
					" where stocknum<>-1 and goodskind<>1 and goodsid="+
					dset.Tables[0].Rows[i]["goodsid"].ToString());
			}
		}

		/// <summary>
		/// 增加库存量
		/// <para>时间：2007-05-21</para>
		/// </summary>
		/// <param name="orderid">订单ID</param>
		public void addstock(string orderid)
		{
			checkid(orderid);
			DataSet dset=this.myshop.fanctiondataset("select goodsid,goodsnum from lanvoza_orderitem where islipin=0 and orderid="+orderid);
			for(int i=0;i<dset.Tables[0].Rows.Count;i++)
			{
				this.myshop.fanctiondatabase("update lanvoza_goods set stocknum=stocknum+"+
					dset.Tables[0].Rows[i]["goodsnum"].ToString()+
					" where stocknum<>-1 and goodskind<>1 and goodsid="+
					dset.Tables[0].Rows[i]["goodsid"].ToString());
			}
		}

		/// <summary>
		/// 检查编号是否为整数
		/// </summary>
		/// <param name="id">编号</param>
		private static void checkid(string id)
		{
			// After trimming, accepts an optional leading minus followed only by ASCII digits;
			// null, empty and a lone "-" throw. Example: " -12 " passes, "1.5" and "12a" throw.
			// The methods that take an id call it before building SQL text from that id.
			string s=id==null?"":id.Trim();
			if(s.StartsWith("-"))
			{
				s=s.Substring(1);
			}
			if(s.Length==0)
			{
				throw new ArgumentException("编号必须是整数","id");
			}
			foreach(char c in s)
			{
				if(c<'0' || c>'9')
				{
					throw new ArgumentException("编号必须是整数","id");
				}
			}
		}
	}
}
