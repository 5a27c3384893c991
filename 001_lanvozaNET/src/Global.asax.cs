/*
 * Handles application-level events. Session_Start seeds the per-visitor keys for cart count, cart
 * total, member grade, coupon amount and currency type. It also records a language, taken from the
 * browser's first preferred language or else from the globalization culture in web.config.
 * Application_Error unwraps the last error one level, stores its message in the session under
 * "ERR", where the defaultError page reads it, and writes the error to a log through
 * hishopwebservice and to the Lanvoza_ErrLOG table. Session_End clears the visitor's cart rows
 * and, for admin sessions, the temporary rows tied to the session ID.
 */
namespace lanvoza.NET
{
	using System;
	using System.Web;
	using System.Web.SessionState;

	/// <summary>
	/// Global 的摘要说明。
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{
			//加入购物车数量控件
			Session.Add("gwcgoodsnum",0);
			//加入购物车的商品总金额
			Session.Add("gwccountmoney",0);
			//此会员等级（比例）
			Session.Add("grade","0");
			//此会员可享受的优惠券金额
			Session.Add("advance","0");
			//2004-11-10增加一个键，以区分当前的账户内的金钱是哪个符号来表示
			Session.Add("usermoneytype","0");
			// UserLanguages is null when the request has no Accept-Language header; otherwise
			// element 0 is the first listed tag.
			if(Request.UserLanguages!=null)
			{
				Session.Add("languages",Request.UserLanguages[0]);
			}
			else
			{
				lanvoza.NET.hishopwebconfig myxml=new hishopwebconfig(Server.MapPath("web.config"));
				Session.Add("languages",myxml.lanvoza_getattribute("globalization","culture"));			
			}
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			//处理错误块
			Exception myErr=Server.GetLastError();
			// Unhandled page exceptions usually reach here wrapped in HttpUnhandledException, so
			// one level of unwrapping exposes the original error.
			if(myErr.InnerException!=null)
			{
				myErr=myErr.InnerException;
			}
			
			string pathis=Request.Path;
			string source=myErr.Source;
			string message=myErr.Message;
			string stacktrace=myErr.StackTrace;
			string targetsite=myErr.TargetSite.Name;
			
			//写错误日志文件
			hishopwebservice mywebfanction=new hishopwebservice();
			// Some requests run without session state, so the message is stored only when a
			// session exists.
			if(Context.Session!=null)
			{
				Context.Session.Add("ERR",message);
			}
			
			mywebfanction.HI_WriteErrLOG(pathis,source,message,stacktrace,targetsite);
			//通过数据记下来此错误
			shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();
			//处理sql句子
			string sql="insert into Lanvoza_ErrLOG (path,source,message,stacktrace,targetsite) values ('"+SqlText(pathis)+"','"+SqlText(source)+"','"+SqlText(message)+"','"+SqlText(stacktrace)+"','"+SqlText(targetsite)+"')";
			//向数据库写日志吧
			fantion.fanctiondatabase(sql);
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL string literal, and turns null
		/// into an empty string; for example it's becomes it''s.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		protected void Session_End(Object sender, EventArgs e)
		{
			shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();
			//清除此用户购物车的所有记录
			fantion.fanctiondatabase("Lanvoza_CleanGwc '"+Session.SessionID+"'");
			// The admin flag counts only when its string form is exactly "1".
			if(Session["isadmin"]!=null && Session["isadmin"].ToString()=="1")
			{
				fantion.fanctiondatabase("delete Lanvoza_adsxmlxx where sessionid='"+Session.SessionID+"' and thistemp=1");
				fantion.fanctiondatabase("delete lanvoza_youhuigoods where sessionid='"+Session.SessionID+"' and thistemp=1");
				fantion.fanctiondatabase("delete lanvoza_paymentmodeXX where sessionid='"+Session.SessionID+"' and istemp=1");
				fantion.fanctiondatabase("delete lanvoza_goodstableSelect where sessionid='"+Session.SessionID+"' and istemp=1");
			}
		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
