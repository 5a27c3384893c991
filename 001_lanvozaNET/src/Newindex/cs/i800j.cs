/*
 * Sends one signed GET request to a card-purchase gateway and keeps the whole reply for later
 * parsing. Each argument constructor first loads the gateway URLs, shop id and MD5 key from site
 * configuration. It then builds the query string, appends an MD5 sign and reads the response as
 * gb2312 text into thereturn. After that, lanvoza_get_value reads name=value pairs from that text,
 * and getsucceed turns its "succeed" code into a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using System.Text;

namespace lanvoza.NET.Newindex.cs
{
	public class i800j
	{

		string getwayurl;//首次充值getway
		string getwayurl2;//续费getway
		string shopid;//商户id
		/// <summary>
		/// Raw response body, for example "succeed=000&amp;billid=..."; lanvoza_get_value parses
		/// this text.
		/// </summary>
		public string thereturn;//返回全部字符串
		string themd5key;//md5key
		
		public string orderid;

		public i800j()
		{
		}

		/// <summary>
		/// i800j构造函数
		/// </summary>
		/// <param name="thecardid"></param>
		public i800j(string thecardid)
		{
			getcanshuo();
			// The sign value is appended last, so it must stay the final query parameter.
			string url=getwayurl+"?shopid="+shopid+"&cardid="+thecardid+"&pricetype=0&sign=";
			StringBuilder signdata=new StringBuilder();
			signdata.Append("shopid="+shopid);
			signdata.Append("&cardid="+thecardid);
			signdata.Append("&pricetype=0");
			// The sign input is the same parameters in the same order, then "|||" and the key; the
			// MD5 hex digest is lowercased before it goes into the URL.
			signdata.Append("|||"+this.themd5key);
			url+=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(signdata.ToString(),"md5").ToLower();
			HttpWebRequest req=(HttpWebRequest)WebRequest.Create(url);
			HttpWebResponse res=(HttpWebResponse)req.GetResponse();
			Stream resStream=res.GetResponseStream();
			Encoding enc=Encoding.GetEncoding("gb2312");
			StreamReader reader=new StreamReader(resStream,enc);

			// Reads up to 256 characters at a time and appends each chunk until Read returns 0 at
			// end of stream.
			char[] cbuffer=new char[256];
			int byteRead=reader.Read(cbuffer,0,256);
			string thestr="";
			while(byteRead>0)
			{
				thestr+=new String(cbuffer,0,byteRead);
				byteRead=reader.Read(cbuffer,0,256);
			}
			res.Close();
			reader.Close();
			thereturn=thestr;
		}

		public i800j(string orderid,string cardid,string cardnum)
		{

			getcanshuo();
			// Renewal goes to the second gateway URL and adds billid and cardnum; they are signed
			// in the same order as in the URL.
			string url=getwayurl2+"?shopid="+shopid+"&billid="+orderid+"&cardid="+cardid+"&cardnum="+cardnum+"&pricetype=0&sign=";
			StringBuilder signdata=new StringBuilder();
			signdata.Append("shopid="+shopid);
			signdata.Append("&billid="+orderid);
			signdata.Append("&cardid="+cardid);
			signdata.Append("&cardnum="+cardnum);
			signdata.Append("&pricetype=0");
			signdata.Append("|||"+this.themd5key);
			url+=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(signdata.ToString(),"md5").ToLower();
			HttpWebRequest req=(HttpWebRequest)WebRequest.Create(url);
			HttpWebResponse res=(HttpWebResponse)req.GetResponse();
			Stream resStream=res.GetResponseStream();
			Encoding enc=Encoding.GetEncoding("gb2312");
			StreamReader reader=new StreamReader(resStream,enc);

			char[] cbuffer=new char[256];
			int byteRead=reader.Read(cbuffer,0,256);
			string thestr="";
			while(byteRead>0)
			{
				
				thestr+=new String(cbuffer,0,byteRead);
				byteRead=reader.Read(cbuffer,0,256);
			}
			res.Close();
			reader.Close();
			thereturn=thestr;
		}
		
		/// <summary>
		/// 获取字符串的值
		/// </summary>
		/// <param name="thevaluename"></param>
		/// <returns></returns>
		public string lanvoza_get_value(string thevaluename)
		{
			// This local shadows the field, so the method returns an empty string when no pair
			// matches.
			string thereturn=string.Empty;
			if(this.thereturn!=string.Empty)
			{
				foreach(string c in this.thereturn.Split('&'))
				{
					// The name is the text before the first "=" and the value is everything after
					// it; for "succeed=000&cardid=9", asking for "succeed" gives "000".
					if(c.Substring(0,c.IndexOf("="))==thevaluename)
					{
						thereturn=c.Substring(c.IndexOf("=")+1,c.Length-c.IndexOf("=")-1);
						break;
					}
				}
			}

			return thereturn;
		
		}

		/// <summary>
		/// Must run before either URL is built, because every gateway value starts out null.
		/// </summary>
		private void getcanshuo()
		{
			getwayurl=hishopwebconfig.lanvoza_static_Gethishopwebconfig("i800_getwayurl");
			getwayurl2=hishopwebconfig.lanvoza_static_Gethishopwebconfig("i800_getwayurl2");
			shopid=hishopwebconfig.lanvoza_static_Gethishopwebconfig("i800_shopid");
			themd5key=hishopwebconfig.lanvoza_static_Gethishopwebconfig("i800_md5key");

		}

		public string getsucceed()
		{
			string thereturn=string.Empty;

			// A missing code or any code not listed leaves the result empty.
			switch(lanvoza_get_value("succeed"))
			{
				case "000":
					{ thereturn="购买成功";	break;}
				case "001":
					{ thereturn="传入参数有误";	break;}
				case "002":
					{ thereturn="用户ID错误(无此用户或没开通此接口)";	break;}
				case "003":
					{ thereturn="IP验证错误";	break;}
				case "004":
					{ thereturn="MD5验证错误";	break;}
				case "005":
					{ thereturn="ATC功能未开通不能使用ATC价格等级";	break;}
				case "006":
					{ thereturn="产品不存在或上级没此卡的库存";	break;}
				case "007":
					{ thereturn="传入订单号己经存在,而且传入数据与原始定单不符";	break;}
				case "008":
					{ thereturn="商户余额不足或透支金额己满";	break;}
				case "998":
					{ thereturn="接口维护中";	break;}
				case "999":
					{ thereturn="系统错误";	break;}
			}

			return thereturn;

		}
	}
}
