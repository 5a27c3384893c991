/*
 * Builds and checks values exchanged with outside payment services. _8848_post_code and
 * _8848_return_code join KEY=value fields with "|" and pass the string to
 * PayGateway.PayGatewayEncrypt, in "SEND" mode for an outgoing request and in "RETURN" mode for a
 * returned result. oips_verify asks the verify service about a payment and accepts only a "0"
 * reply. oips_attach derives an MD5 code through DES encryption keyed from an application setting.
 * The class keeps no state.
 */
using System.Configuration;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using lanvoza.NET.com._8848.estore;
using lanvoza.NET.com._91join.opasvs;
using System.Web.Security;
using lanvoza.NET.check;

namespace lanvoza.NET
{
	/// <summary>
	/// 支付相关的类
	/// <para>用于处理支付相关的情况,把所有支持支付方式的函数如何过程都写清楚.</para>
	/// <para>时间：2005</para>
	/// </summary>
	public class hishoppay
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public hishoppay(){}

		/// <summary>
		/// 创建发送给8848的信息
		/// <para>时间：2006-07-24</para>
		/// </summary>
		/// <param name="name">网站名称</param>
		/// <param name="_8848_no">8848给予用户的标志码</param>
		/// <param name="orderid">用户的订单ID</param>
		/// <param name="countmoney">支付金额</param>
		/// <param name="memo">备注</param>
		/// <param name="returnurl">回传地址</param>
		/// <returns>返回div标记中包含的内容</returns>
		public string _8848_post_code(string name,string _8848_no,
			string orderid,string countmoney,string memo,string returnurl)
		{
			// returnflag is "0" exactly when returnurl is "0", otherwise "1".
			string returnflag;
			if(returnurl=="0")
			{
				returnflag="0";
			}
			else
			{
				returnflag="1";
			}
			// The fields follow a fixed order, e.g. "USERNAME=Shop|SHOPID=7|ORDERID=15|...",
			// before encryption.
			string resource="USERNAME="+name+"|SHOPID="+_8848_no+"|"+
				"ORDERID="+orderid+"|"+"ORDERMONEY="+countmoney+"|"+
				"RETURNFLAG="+returnflag+"|"+"RETURNURL="+returnurl+"|"+
				"MEMO="+memo;
			PayGateway mypaygateway=new PayGateway();								
			string t_encrypted_str = mypaygateway.PayGatewayEncrypt(resource,"SEND");
			return (t_encrypted_str);
		}

		/// <summary>
		/// 创建通过8848返回页面获取信息字符串的值
		/// <para>时间：2006-07-24</para>
		/// </summary>
		/// <param name="name">网站名称</param>
		/// <param name="_8848_no">8848给予用户的标志码</param>
		/// <param name="orderid">用户的订单ID</param>
		/// <param name="countmoney">支付金额</param>
		/// <param name="returnflag">支付结果</param>
		/// <returns>返回生成字符串</returns>
		public string _8848_return_code(string name,string _8848_no,
			string orderid,string countmoney,string returnflag)
		{
			string resource="USERNAME="+name+"|SHOPID="+_8848_no+"|"+
				"ORDERID="+orderid+"|"+"ORDERMONEY="+countmoney+"|"+
				"SUCCEEDFLAG="+returnflag;
			PayGateway mypaygateway=new PayGateway();								
			string t_encrypted_str = mypaygateway.PayGatewayEncrypt(resource,"RETURN");//转换
			return (t_encrypted_str);
		}

		/// <summary>
		/// 向随行付提交验证信息
		/// </summary>
		/// <param name="orderid">订单编号</param>
		/// <param name="countmoney">订单金额</param>
		/// <param name="datetime">发送时间</param>
		/// <param name="sign">发送的验证码</param>
		/// <returns>验证结果<para>成功：true;失败:false</para></returns>
		public bool oips_verify(string orderid,string countmoney,string datetime,string sign)
		{
			verify mymook=new verify();
			System.Xml.XmlNode verify;
			//发送验证
			verify=mymook.Verify(orderid,countmoney,datetime,sign);
			// Success means the reply's first child node has the value "0"; any other value
			// returns false.
			if(verify.FirstChild.Value=="0")
			{
				//操作成功
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 创建随行付后台验证码
		/// </summary>
		/// <param name="orderid">订单编号</param>
		/// <param name="countmoney">订单金额</param>
		/// <returns>验证码</returns>
		public string oips_attach(string orderid,string countmoney)
		{
			hishopcheck mod=new hishopcheck();
			DESCryptoServiceProvider des=new DESCryptoServiceProvider();
			// The DES key comes from the first 24 characters of the System_D setting through
			// hishoppass_num2bytes, and the same bytes are used as the IV.
			des.Key=mod.hishoppass_num2bytes(System.Configuration.ConfigurationSettings.AppSettings["System_D"].Substring(0,24));
			des.IV=des.Key;
			MemoryStream strm=new MemoryStream(System.Text.Encoding.UTF8.GetBytes(orderid+countmoney));
			CryptoStream desc=new CryptoStream(strm,des.CreateEncryptor(),CryptoStreamMode.Read);
			byte[] tem=new byte[256];
			desc.Read(tem,0,256);
			string decom="";
			for(int i=0;i<tem.Length;i++)
			{
				decom+=i.ToString("x");
			}
			desc.Close();
			strm.Close();
			string attach=FormsAuthentication.HashPasswordForStoringInConfigFile(decom,"md5");
			return attach;
		}
	}
}
