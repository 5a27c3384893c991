/*
 * Handles a payment gateway's return to the shop. Page_Load picks a handler from the paytype
 * value. Each handler checks the callback its own way: status codes and a recomputed code, an MD5
 * over fields plus a key read from lanvoza_paymentmode, attach and signature helpers, or posting
 * the data back for validation. On success a handler sets the order state to 2.0 through
 * hishoporder. The outcome text in message and usermanage_order.aspx are then passed to
 * lanvoza_JS_Isok_Gotouri, its output is written, and the response ends. An unknown paytype leaves
 * message at "ok", and a request without paytype writes nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;
using System.Web.Security;
namespace lanvoza.NET
{
	/// <summary>
	/// payreturn 的摘要说明。
	/// </summary>
	public class payreturn : System.Web.UI.Page
	{
		/// <summary>
		/// Page passed with the outcome message after every handled callback.
		/// </summary>
		string defaultreturnurl="usermanage_order.aspx";
		lanvoza.NET.shop.shopfanction myshop;
		/// <summary>
		/// Starts as "ok"; each handler overwrites it on every outcome it reports, so only an
		/// unmatched paytype keeps "ok".
		/// </summary>
		string message="ok";
		/// <summary>
		/// Order id resolved by the handler and passed to lanvoza_set_orderstat.
		/// </summary>
		string orderid;
		hishoporder myorder;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both helpers are created before dispatch because every handler relies on them.
			myshop=new lanvoza.NET.shop.shopfanction();
			myorder=new hishoporder();
			if(Request.QueryString["paytype"]!=null)
			{
				string mypaytype=Request.QueryString["paytype"];
				switch(mypaytype)
				{
					case "8848":
						this.pay8848();
						break;
					case "ipay":
						this.ipay();
						break;
					case "oips":
						this.oips();
						break;
					case "chinaebank":
						chinaebank();
						break;
					case "westpay":
						westpay();
						break;
					case "payex":
						payex();
						break;
				}
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(message,defaultreturnurl));
				// Ending the response stops the page from rendering its own markup after the
				// written output.
				Response.End();
			}
		}

        /// <summary>
        /// 处理8848返回信息
        /// </summary>
		private void pay8848()
		{
			// All six values must be present; otherwise the handler only reports that parameters
			// are missing.
			if((Request.QueryString["username"]!=null)&&(Request.QueryString["shopid"]!=null)&&(Request.QueryString["orderid"]!=null)&&(Request.QueryString["ordermoney"]!=null)&&(Request.QueryString["succeedflag"]!=null)&&(Request.QueryString["mac"]!=null))
            {
                string username=Request.QueryString["username"];//用户名
                string shopid=Request.QueryString["shopid"];//店铺id
                this.orderid=Request.QueryString["orderid"];//订单id
                string ordermoney=Request.QueryString["ordermoney"];//定单金额
                string succeedflag=Request.QueryString["succeedflag"];//支付工具标记
                string mac=Request.QueryString["mac"];//签名结果
                string mymes="";
                // A mac holding one of the listed error codes is reported as is, and the signature
                // is not computed.
                switch(mac)
                {
                    case "ERR-00001":
                        mymes="缺少必须参数";
                        break;
                    case "ERR-00002":
                        mymes="您不是来自受信任的IP";
                        break;
                    case "ERR-00003":
                        mymes="商家提供的订单号重复";
                        break;
                    case "ERR-00004":
                        mymes="8848验证时没有找到匹配的订单";
                        break;
                    case "ERR-00005":
                        mymes="验证返回给商家的信息时没有找到匹配的订单";
                        break;
                    case "ERR-00006":
                        mymes="发生异常";
                        break;
                }
                if(mymes!="") 
                {
                    this.message=mymes;
                    return;
                }
                hishoppay _8848=new hishoppay();
                // The expected code is recomputed from the other five values and must match mac
                // exactly before succeedflag is trusted.
                string _8848mac=_8848._8848_return_code(username,shopid,orderid,ordermoney,succeedflag);
                if(mac!=_8848mac)
                {
                    this.message="校验失败";
                    return;
                }
                else
                {
                    mymes="";
                    // Only "1" counts as paid. A value not listed leaves mymes as "", which is not
                    // "ok", so message becomes "".
                    switch(succeedflag)
                    {
                        case "-1":
                            mymes="检验失败";
                            break;
                        case "-2":
                            mymes="没有找到相应店铺";
                            break;
                        case "-3":
                            mymes="缺少必需参数";
                            break;
                        case "-4":
                            mymes="支付方式初始化故障";
                            break;
                        case "-5":
                            mymes="银行返回失败";
                            break;
                        case "1":
                            mymes="ok";
                            break;    
                    }
                    if(mymes!="ok")
                    {
                        this.message=mymes;
                        return;  
                    }
                    else
                    {
                        //正确
                        try
                        {
                            // Order state 2.0 is written only after both the code and the flag
                            // checks pass; a failure here is reported, not rethrown.
                            this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
                            this.message="支付成功!";
                        }
                        catch
                        {
                            this.message="对定单进行签名失败";
                        }
                    }
                }
            }
            else
            {
                this.message="返回的参数不全";
            }
		}

        /// <summary>
        /// 处理ipay返回信息
        /// </summary>
		private void  ipay()
		{
			//取得加密前的字符串
			System.Text.Encoding lanvoza_gb2312 = System.Text.Encoding.GetEncoding("gb2312");
			// Each field arrives base64-encoded and is decoded as gb2312 text. A missing field
			// makes FromBase64String throw, and nothing in this method catches it. pmode is read
			// with Request[], which also searches the query string and cookies.
			byte[] Mb = Convert.FromBase64String(Request.Form["v_base64_mid"]);
			byte[] Oi = Convert.FromBase64String(Request.Form["v_base64_oid"]);
			byte[] Pa = Convert.FromBase64String(Request.Form["v_base64_pamount"]);
			byte[] PM = Convert.FromBase64String(Request["v_base64_pmode"]);
			byte[] Ps = Convert.FromBase64String(Request.Form["v_base64_pstatus"]);
			byte[] Pe = Convert.FromBase64String(Request.Form["v_base64_pstring"]);
			byte[] Pd = Convert.FromBase64String(Request.Form["v_base64_pdate"]);
			string mid = lanvoza_gb2312.GetString(Mb);
			string oid = lanvoza_gb2312.GetString(Oi);
			string pamount = lanvoza_gb2312.GetString(Pa);
			string pmode = lanvoza_gb2312.GetString(PM);
			string pstatus = lanvoza_gb2312.GetString(Ps);
			string pstring = lanvoza_gb2312.GetString(Pe);
			string pdate = lanvoza_gb2312.GetString(Pd);
			string phpmd5 = lanvoza_gb2312.GetString(Convert.FromBase64String(Request.Form["v_base64_phpmd5"]));
			// Key for the MD5 check comes from the payment-mode row; a result of "err" is treated
			// as no configured key.
			string mykey=myshop.fantionGetvalue("select card from lanvoza_paymentmode where type=6 and visible=1");
			if(mykey!="err")
			{
                
				lanvoza.NET.check.hishopcheck hishopcheck=new lanvoza.NET.check.hishopcheck();
				// Concatenation order is mid, oid, pmode, pstatus, pstring, pamount, pdate, then
				// the key; the hash is taken over the gb2312 bytes and must equal phpmd5 as an
				// exact string.
				string ii=mid+oid+pmode+pstatus+pstring+pamount+pdate+mykey;

				string jj=hishopcheck.hishopconver_string2MD5(lanvoza_gb2312.GetBytes(ii));
				if(phpmd5==jj)
				{
					// Only status "20" marks the order paid; any other status reports pstring.
					if(pstatus=="20")
					{
						// Order id is the first two characters of the newest id in lanvoza_order
						// plus oid, for example newest "XY123" and oid "456" give "XY456". An id
						// shorter than two characters makes Substring throw.
						this.orderid=myshop.fantionGetvalue("select top 1 id from lanvoza_order order by id desc").Substring(0,2)+oid;

						try
						{
							this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
							this.message="支付成功!";
						}
						catch
						{
							this.message="对定单进行签名失败";
						}
					}
					else
					{
						this.message="支付失败，系统提示为："+pstring;
					}
				}
				else
				{
					this.message="校验签名错误!";
				}


			}
			else
			{
				this.message="未在您的系统中发现IPAY在线支付方式";
			}
		}
		
        /// <summary>
        /// 处理网银在线返回信息
        /// </summary>
		private void chinaebank()
		{
			// A result of "err" means no key was found and the callback is rejected.
			string mykey=myshop.fantionGetvalue("select card from lanvoza_paymentmode where type=11 and visible=1");
			if(mykey!="err")
			{
				string v_oid =Request["v_oid"];//订单号。
				string  v_pstatus=Request["v_pstatus"];//支付状态。20（支付成功）；30（支付失败）
				string  v_pstring=Request["v_pstring"];//当v_pstatus=20时，v_pstring为"支付成功"
				//当v_pstatus=30时，v_pstring为"支付失败"
				string  v_pmode=Request["v_pmode"];//支付方式（如牡丹贷记卡，骏卡贷记卡）
				string  v_amount=Request["v_amount"];//订单实际支付金额。
				string  v_moneytype=Request["v_moneytype"];//币种
				string  v_md5=Request["v_md5"];//网银在线extra_return_param生成的md5校验串
    
				//md5校验源串=MD5(v_oid +v_pstatus
				//+v_amount +v_moneytype +密钥)
            
				string md5valuese=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(v_oid+v_pstatus+v_amount+v_moneytype+mykey,"md5");

				if(v_md5==md5valuese)
				{
					// Any status other than "30" is treated as paid, not only "20".
					if(v_pstatus!="30")
					{
						// The order id is the third '-'-separated part of v_oid, for example
						// "a-b-123" gives "123". Fewer than two dashes makes nj[2] throw, and
						// nothing here catches it.
						string[] nj=v_oid.Split('-');
						this.orderid=nj[2];
						try
						{
							this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
							this.message="支付成功!";
						}
						catch
						{
							this.message="对定单进行签名失败";
						}
					}
					else
					{
						this.message="支付失败";
					}
				}
				else
				{
					this.message="检验签名失败";
				}
			}
			else
			{
				this.message="未在您的系统中发现网银在线支付平台";
			}
		}
		
        /// <summary>
        /// 处理Oips返回信息
        /// </summary>
		private void oips()
		{
			orderid=Request["billno"];                     //订单ID
			string amount=Request["amount"];             //支付金额
			string pdate=Request["pdate"];               //支付日期
			string succ=Request["succ"];                 //支付结果
			string msg=Request["msg"];                   //支付结果返回信息
			string attach=Request["attach"];             //订单备注信息
			string signature=Request["signature"];       //数据签名

			// Only succ "Y" is checked further; anything else, including a missing value, reports
			// failure.
			if( succ =="Y")
			{
				hishoppay _oips=new hishoppay();
				// The amount is re-formatted to two decimals, "12.5" becoming "12.50", before the
				// expected attach text is computed. Double.Parse uses the current culture and
				// throws on a missing or non-numeric amount.
				if(attach==_oips.oips_attach(orderid,Double.Parse(amount).ToString("f2")))
				{
					if(_oips.oips_verify(orderid,amount,pdate,signature))
					{
						lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
						string oid=myshop.fantionGetvalue("select top 1 id from lanvoza_order order by id desc").Substring(0,2)+orderid;
						try
						{
							// billno is used directly as the order id.
							this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
							this.message="支付成功!";
						}
						catch
						{
							this.message="对定单进行签名失败";
						}
					}
					else
					{
						this.message="服务器检验错误";
					}
				}
				else
				{
					this.message="数据检验错误";
				}
			}
			else
			{
				this.message="交易失败!";
			}
		}

        /// <summary>
        /// 处理WestPay返回信息
        /// </summary>
		private void westpay()
		{
			//返回参数
			string WestPayOrderNumber=Request["WestPayOrderNumber"];  //WestPay的订单号
			orderid=Request["MerchantOrderNumber"];                     //商家订单号
			string PaidAmount=Request["PaidAmount"];			        //商家订单号金额
			string OrderDate=Request["OrderDate"];			            //商家订单日期

			// The returned fields are echoed back with cmd=validate appended, and the reply body
			// decides whether the callback is genuine.
			string validateStr="WestPayOrderNumber="+WestPayOrderNumber+"&MerchantOrderNumber="+orderid+"&PaidAmount="+PaidAmount+"&OrderDate="+OrderDate+"&cmd=validate"; //验证字符串
			//在线验证地址
			string validateUrl="http://www.WestPay.com.cn/pay/ISPN.asp";

			//将返回信息以Web表单形式POST到WestPay指定URL上,WestPay服务器将会返回本次信息是否真实
			StreamReader validateResponse = null;
			HttpWebResponse response = null ;
        
			try
			{		
				//创建一个HTTP请求
				HttpWebRequest request =(HttpWebRequest)HttpWebRequest.Create(validateUrl);
			
				//修改请求方式理以POST方式
				request.Method="POST";
			
				//指定HTTP请求的内容类型
				byte[] validateRequestByte = System.Text.Encoding.GetEncoding("gb2312").GetBytes(validateStr);
				// ContentLength is the byte count of the gb2312-encoded text, not its character
				// count.
				request.ContentLength=validateRequestByte.Length;           //HTTP请求的文本长度
				request.ContentType = "application/x-www-form-urlencoded";  //修改为网页表单形式传输
			
				//获取HTTP请求对应的Stream流  
				Stream os = request.GetRequestStream();
			 
				//将数据通过Stream流POST发送到WestPay上
				os.Write(validateRequestByte,0,validateRequestByte.Length);
				// The request stream must be closed before GetResponse sends the request.
				os.Close();

				//获取WestPay返回的HTTP响应	
				response = (HttpWebResponse)request.GetResponse() ;
		
				//获取HTTP响应的Stream流
				System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
				validateResponse = new StreamReader(response.GetResponseStream(),encoding);

				// The whole reply body is compared exactly, so extra whitespace or other text
				// falls to the final branch and is shown to the user.
				string res = validateResponse.ReadToEnd();
				
				//内码应该改为gb2312
				Response.ContentEncoding = encoding ;
				
				//如果WestPay返回VERIFIED,则信息真实
				if(res == "VERIFIED")
				{
                    lanvoza.NET.check.hishopcheck _check=new lanvoza.NET.check.hishopcheck();
                    // Even after a verified reply, the paid amount must match the stored order.
                    // decimal.Parse throws on a missing or malformed amount, and that exception is
                    // reported by the catch below.
                    if(_check.hishoppass_veriftOrderMoney(orderid,decimal.Parse(PaidAmount)))
                    {
                        try
						{
							this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
							this.message="支付成功!";
						}
						catch
						{
							this.message="对定单进行签名失败";
						}
                    }
                    else
                    {
                        this.message="对订单的校验失败";
                    }
				}
				else if(res == "INVALID")
				{	//如果WestPay返回INVALID,则信息被人篡改
					this.message="验证失败";
				}
				else
				{
					this.message="验证过程中出现了以下错误:"+res;
				}
			} 
			catch(Exception excep) 
			{
				// Any failure, whether network, HTTP or parsing, becomes the message instead of
				// propagating.
				this.message="在到服务器端验证中出现了以下错误:"+excep.Message;
			}
			finally
			{
               
				//关闭HTTP响应
				if(response!=null)
				{
					// Both are closed in finally, so they are released on success and on error
					// alike.
					response.Close();
				}
			
				//关闭Stream流				
				if (validateResponse !=null)
				{
					validateResponse.Close();
				}
			}      
		}

        /// <summary>
        /// 处理PayEx返回信息
        /// </summary>
		private void payex()
		{
			// A result of "err" means this payment mode has no key, and the callback is rejected.
			string KeyValue=myshop.fantionGetvalue("select card from lanvoza_paymentmode where type=15 and visible=1");
			if(KeyValue!="err")
			{
               
				lanvoza.NET.check.hishopcheck hishopcheck=new lanvoza.NET.check.hishopcheck();
				string merid = Request["merid"];                   //商户号
				string payid = Request["payid"];                   //订单号
				string amount = Request["amount"];                 //支付金额
				string date = Request["date"];                     //支付日期
				string succ = Request["succ"];                     //支付结果
				string verifymd5 = Request["verifymd5"];           //校验MD5
				//参数拼装
				string parms = merid + payid + amount + date + succ + KeyValue;
				// Hash input order is merid, payid, amount, date, succ, then the key; the hash is
				// lower-cased, so verifymd5 must be lower-case hex to match.
				string PostVerifyMD5=FormsAuthentication.HashPasswordForStoringInConfigFile(parms,"md5").ToLower();

				if(verifymd5==PostVerifyMD5)
				{
					if(succ == "Y")
					{
						// Order id is built the same way as in ipay(): the first two characters of
						// the newest order id plus payid.
						this.orderid=myshop.fantionGetvalue("select top 1 id from lanvoza_order order by id desc").Substring(0,2)+payid;
						try
						{
							this.myorder.lanvoza_set_orderstat(orderid,(float)2.0);
							this.message="支付成功!";
						}
						catch
						{
							this.message="对定单进行签名失败";
						}
					}
					else
					{
						// On failure the gateway's msg value is appended to the message as
						// received.
						this.message="支付失败，系统提示为："+Request["msg"];
					}
				}
				else
				{
					this.message="校验签名错误!";
				}


			}
			else
			{
				this.message="未在您的系统中发现PayEx在线支付方式";
			}
		}	

		#region Web 窗体设计器生成的代码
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
	}
}
