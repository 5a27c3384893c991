/*
 * Builds the hand-off form that sends one order to an online payment gateway. Page_Load requires a
 * logged-in session and a numeric orderid; without them it redirects to loggin.aspx. It loads the
 * buyer profile, the order and the order's payment mode, and stops if the order belongs to another
 * user. The payment mode type selects one pay_ method, which concatenates hidden fields into an
 * HTML form and places it in the gotopay literal for the browser to submit. systemurl is set in
 * Page_Load before dispatch and is rewritten by several methods into the payreturn.aspx callback
 * address.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		paysend 的摘要说明。
	/// </summary>
	public class paysend : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal gotopay;
		private NET.shop.shopfanction myshop;
		/// <summary>
		/// Absolute URL of this request, built from SERVER_NAME and URL. pay_8848, pay_westpay,
		/// pay_paypal and pay_payex replace paysend.aspx in it with payreturn.aspx plus a paytype
		/// query.
		/// </summary>
		private string systemurl;

		private void Page_Load(object sender, System.EventArgs e)
		{

			// orderid must pass hishopcheck_isnum here, before it is placed unquoted in the order
			// and payment queries.
			if (Session["userid"] != null  && Session["id"] != null && Session["isok"].ToString()=="ok"  && Request.QueryString["orderid"]!=null &&  lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"]) )
			{

				systemurl="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"];
				myshop=new NET.shop.shopfanction();
				// userinfo indexes: 0 name, 1 guojia, 2 shengfen, 3 diqu, 4 dizhi, 5 youbian, 6
				// tel, 7 mail.
				string[] userinfo=myshop.fantionGetvalues("select name,guojia,shengfen,diqu,dizhi,youbian,tel,mail from lanvoza_user where userid='"+Session["userid"].ToString().Replace("'","''")+"'",8);
				// orderinfo indexes used later: 0 userid, 1 goodscountmoney, 2 delivergoodsmoney,
				// 3 countmoney, 4 datetime, 6 paymentmode, 9 thetext. Every gateway charges
				// countmoney except pay_paypal, which sends goods and delivery separately.
				string[] orderinfo=myshop.fantionGetvalues("select userid,goodscountmoney,delivergoodsmoney,countmoney,datetime,paymentarea,paymentmode,delivergoods,consignee,thetext,state,fukuan,cultureid,culturecountmoney from lanvoza_order where id="+Request.QueryString["orderid"],14);
				// The order's userid must match the session user after trimming, ignoring case.
				// Otherwise the literal stays empty.
				if (orderinfo==null || orderinfo[0]==null || string.Compare(orderinfo[0].Trim(),Session["userid"].ToString().Trim(),true)!=0)
				{
					return;
				}
				// payinfo indexes used: 0 type, 2 dizhi (sent as the merchant id), 3 gatewayuri
				// (form action), 4 card (appended to signed strings), 6 returnuri (flag read by
				// pay_8848).
				string[] paymode=myshop.fantionGetvalues("select type,name,dizhi,gatewayuri,card,cardname,returnuri,payee,youbian,images,text from lanvoza_paymentmode where id="+orderinfo[6],11);
				// Types not listed here leave gotopay empty.
				switch (paymode[0])
				{
					case "6":
						pay_ipay(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "7":
						pay_1stpay(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "10":
						pay_8848(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "11":
						pay_chinaebank(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "12":
						pay_oips(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "13":
						pay_westpay(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "14":
						pay_paypal(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
					case "15":
						pay_payex(userinfo,orderinfo,paymode,Request.QueryString["orderid"]);
						break;
				}
			}
			else
			{
				Response.Redirect("loggin.aspx");
			}
		}

		/// <summary>
		/// The order number is zero-padded to at least six characters and only the last six are
		/// sent. For example, "42" becomes "000042" and "1234567" becomes "234567". The MD5 input
		/// joins merchant id, that number, the total in ".00" format and the card value.
		/// HashPasswordForStoringInConfigFile returns uppercase hex, so the digest is lowercased.
		/// </summary>
		private void pay_ipay(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			orderid=orderid.PadLeft(6,'0');
			string voucher=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(payinfo[2]+orderid.Substring(orderid.Length-6,6)+double.Parse(orderinfo[3]).ToString(".00")+payinfo[4],"md5");
			string mystring="<form method='post' action='"+payinfo[3]+"' name='post'>";
			mystring=mystring+"<input type='hidden' id=v_amount name=v_amount value="+double.Parse(orderinfo[3]).ToString("f2")+">";
			mystring=mystring+"<input type='hidden' id=v_rnote name=v_rnote value='"+orderinfo[9]+"'>";
			mystring=mystring+"<input type='hidden' id=v_remail name=v_remail value='"+userinfo[7]+"'>";
			mystring=mystring+"<input type='hidden' id=v_raddr name=v_raddr value='"+userinfo[4]+"'>";
			mystring=mystring+"<input type='hidden' id=v_rname name=v_rname value='"+userinfo[0]+"'>";
			mystring=mystring+"<input type='hidden' id=v_oid name=v_oid  value='"+orderid.Substring(orderid.Length-6,6)+"'>";
			mystring=mystring+"<input type='hidden' id=v_mid name=v_mid value='"+payinfo[2]+"'>";
			mystring=mystring+"<input type='hidden' id=v_phpmd5 name=v_phpmd5 value='"+voucher.ToLower()+"'>";
			mystring=mystring+"<input type='hidden' id=v_rtel name=v_rtel value='"+userinfo[6]+"'>";
			mystring=mystring+"<input TYPE='submit' VALUE='点击进入IPAY在线支付平台' name=v_action>";
			mystring=mystring+"</form>";
			// Switches the response encoding to gb2312, and the gateway form text is written in
			// that encoding.
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
		}
		
		/// <summary>
		/// v_oid is today's yyyyMMdd, the merchant id and the order id joined by '-'. The return
		/// URL points at payreturn.aspx?paytype=chinaebank. The MD5 input chains "0", date, amount,
		/// trimmed phone, the v_oid value, merchant id, return URL and card in that order, so any
		/// change to a sent field must be mirrored here.
		/// </summary>
		private void pay_chinaebank(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			string dateString=System.DateTime.Now.Date.ToString("yyyyMMdd");
			
			string vreturnurl="http://"+Request.ServerVariables["SERVER_NAME"]+Request.ServerVariables["URL"].Replace("paysend.aspx","payreturn.aspx?paytype=chinaebank");
			string voucher=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("0"+dateString+double.Parse(orderinfo[3]).ToString("f2")+userinfo[6].Trim()+dateString+"-"+payinfo[2]+"-"+orderid+payinfo[2]+vreturnurl+
				payinfo[4],"md5");
			string mystring="<form method=post action='"+payinfo[3]+"'>";
			mystring=mystring+"<input type=hidden name=v_mid value='"+payinfo[2]+"'>";
			mystring=mystring+"<input type=hidden name=v_oid value='"+dateString+"-"+payinfo[2]+"-"+orderid+"'>";
			mystring=mystring+"<input type=hidden name=v_rcvname value='"+userinfo[0]+"'>";
			mystring=mystring+"<input type=hidden name=v_rcvaddr value='"+userinfo[4]+"'>";
			mystring=mystring+"<input type=hidden name=v_rcvtel value='"+userinfo[6].Trim()+"'>";
			mystring=mystring+"<input type=hidden name=v_rcvpost value='"+userinfo[5]+"'>";
			mystring=mystring+"<input type=hidden name=v_amount value='"+double.Parse(orderinfo[3]).ToString("f2")+"'>";
			mystring=mystring+"<input type=hidden name=v_ymd value='"+dateString+"'>";
			mystring=mystring+"<input type=hidden name=v_orderstatus value='0'>";
			mystring=mystring+"<input type=hidden name=v_ordername value='"+userinfo[0]+"'>";
			mystring=mystring+"<input type=hidden name=v_moneytype value='0'>";
			mystring=mystring+"<input type=hidden name=v_url value='"+vreturnurl+"'>";
			mystring=mystring+"<input type=hidden name=v_md5info value='"+voucher+"'>";
			mystring=mystring+"<input type=submit name=v_action value='点击进入网银在线支付平台'>";
			mystring=mystring+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
		}
		
		/// <summary>
		/// When returnuri is "1", RETURNFLAG is 1 and the callback URL is kept. Otherwise systemurl
		/// becomes "0", the Replace leaves it unchanged, and "0" is both sent as RETURNURL and
		/// passed into the MAC.
		/// </summary>
		private void pay_8848(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			string mystring="<form method='post' name='frm_odrinfo' action='"+payinfo[3]+"'>";
			mystring=mystring+"<input  type='hidden' name='SHOPID'  value='"+payinfo[2]+"'> ";
			mystring=mystring+"<input  type='hidden' name='ORDERID'  value='"+orderid+"'> ";
			mystring=mystring+"<input  type='hidden' name='USERNAME' value='"+userinfo[0]+"'>";
			mystring=mystring+"<input  type='hidden' name='ORDERMONEY' value='"+double.Parse(orderinfo[3]).ToString("f2")+"'>";
			if (payinfo[6]=="1")
			{
				mystring=mystring+"<input  type='hidden' name='RETURNFLAG' value='1'> ";
			}
			else
			{
				mystring=mystring+"<input  type='hidden' name='RETURNFLAG' value='0'> ";
				systemurl="0";
			}
			systemurl=systemurl.Replace("paysend.aspx","payreturn.aspx?paytype=8848");
			mystring=mystring+"<input type='hidden' name='RETURNURL' value='"+systemurl+"'>";
			mystring=mystring+"<input type='hidden' name='MEMO' value='"+orderinfo[9]+"'>";
			// The MAC comes from hishoppay._8848_post_code over the same name, merchant, order id,
			// amount, memo and return URL that are placed in the form.
			hishoppay mypay=new hishoppay();
			string send_8848mac;
			send_8848mac=mypay._8848_post_code(userinfo[0],payinfo[2],orderid,double.Parse(orderinfo[3]).ToString("f2"),orderinfo[9],systemurl);
			mystring=mystring+"<input type='hidden' name='MAC' value='"+send_8848mac+"'>";
			mystring=mystring+"<input type='submit' VALUE='点击进入8848在线支付平台'>";
			mystring=mystring+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
			
		}
		/// <summary>
		/// Opens the gateway in a new window (target _blank). The six-digit order number goes in
		/// shopname, softwareid, payfangshi and leixing are fixed values, and no digest is computed
		/// here.
		/// </summary>
		private void pay_1stpay(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			orderid=orderid.PadLeft(6,'0');
			string mystring="<form method='post' action='"+payinfo[3]+"' target='_blank' name='post'>";
			mystring=mystring+"<input type=hidden id=softwareid name=softwareid value=46>";
			mystring=mystring+"<input type='hidden' id=username name=username value='"+payinfo[2]+"'>";
			mystring=mystring+"<input type='hidden' id=cash name=cash value="+double.Parse(orderinfo[3]).ToString(".00")+">";
			mystring=mystring+"<input type='hidden' id=note name=note value='"+orderinfo[9]+"'>";
			mystring=mystring+"<input type='hidden' id=email name=email value='"+userinfo[7]+"'>";
			mystring=mystring+"<input type='hidden' id=address name=address value='"+userinfo[4]+"'>";
			mystring=mystring+"<input type='hidden' id=name name=name value='"+userinfo[0]+"'>";
			mystring=mystring+"<input type='hidden' id=shopname name=shopname  value='"+orderid.Substring(orderid.Length-6,6)+"'>";
			mystring=mystring+"<input type='hidden' id=tel name=tel value='"+userinfo[6]+"'>";			
			mystring=mystring+"<input type='hidden' id=payfangshi name=payfangshi value='1'>";
			mystring=mystring+"<input type='hidden' id=leixing name=leixing value='3'>";
			mystring=mystring+"<input TYPE='submit' VALUE='点击进入1stPAY在线支付平台' name=v_action>";
			mystring=mystring+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
		}
		
		/// <summary>
		/// Sends the last six characters of the padded order number as billno along with today's
		/// date. attach is produced by hishoppay.oips_attach from that number and the f2 amount.
		/// </summary>
		private void pay_oips(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			orderid=orderid.PadLeft(6,'0');
			hishoppay mypayer=new hishoppay();
			string mystring="<form method=Post action='"+payinfo[3]+"'>";
			mystring=mystring+"<input type=hidden name=code value='"+payinfo[2]+"'>";
			mystring=mystring+"<input type=hidden name=billno value='"+orderid.Substring(orderid.Length-6,6)+"'>";
			mystring=mystring+"<input type=hidden name=amount value='"+double.Parse(orderinfo[3]).ToString("f2")+"'>";	
			mystring=mystring+"<input type=hidden name=Pdate value='"+System.DateTime.Now.Date.ToString("yyyyMMdd")+"'>";
			mystring=mystring+"<input type=hidden name=attach value='"+mypayer.oips_attach(orderid.Substring(orderid.Length-6,6),double.Parse(orderinfo[3]).ToString("f2"))+"'>";
			mystring=mystring+"<INPUT TYPE=submit value='点击进入中文网服OIPS在线支付平台'>";
			mystring=mystring+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
		}

		/// <summary>
		/// Sends the merchant id, the unpadded order id, the amount and the payreturn.aspx callback
		/// with paytype=westpay; no digest is computed.
		/// </summary>
		private void pay_westpay(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			string mystring="<form method='post' name='SendOrderToWestPay' action='"+payinfo[3]+"'>";
			mystring=mystring+"<input  type='hidden' name='MerchantID'  value='"+payinfo[2]+"'> ";
			mystring=mystring+"<input  type='hidden' name='OrderNumber'  value='"+orderid+"'> ";
			mystring=mystring+"<input  type='hidden' name='OrderAmount' value='"+double.Parse(orderinfo[3]).ToString("f2")+"'>";
			systemurl=systemurl.Replace("paysend.aspx","payreturn.aspx?paytype=westpay");
			mystring=mystring+"<input type='hidden' name='PostBackURL' value='"+systemurl+"'>";
			mystring=mystring+"<input type='submit' VALUE='点击进入西部支持WestPay在线支付平台'>";
			mystring=mystring+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=mystring;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Charges goodscountmoney as amount and delivergoodsmoney as shipping in USD, and uses the
		/// same callback for return and cancel_return. Unlike the other methods, it leaves the
		/// response encoding unchanged.
		/// </summary>
		private void pay_paypal(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			string mystring="<form method='post' name='checkout_confirmation' action='"+payinfo[3]+"'>";
			mystring=mystring+"<input type='hidden' name='cmd' value='_xclick'> ";
			mystring=mystring+"<input  type='hidden' name='business'  value='"+payinfo[2]+"'> ";
			mystring=mystring+"<input  type='hidden' name='item_name'  value='"+orderid+"'> ";
			mystring=mystring+"<input  type='hidden' name='amount' value='"+double.Parse(orderinfo[1]).ToString("f2")+"'>";
			mystring=mystring+"<input  type='hidden' name='shipping' value='"+double.Parse(orderinfo[2]).ToString("f2")+"'>";
			mystring=mystring+"<input  type='hidden' name='currency_code' value='USD'>";
			systemurl=systemurl.Replace("paysend.aspx","payreturn.aspx?paytype=paypal");
			mystring=mystring+"<input type='hidden' name='return' value='"+systemurl+"'>";
			mystring=mystring+"<input type='hidden' name='cancel_return' value='"+systemurl+"'>";
			mystring=mystring+"<input type='submit' VALUE='点击进入PayPal在线支付平台'>";
			mystring=mystring+"</form>";
			gotopay.Text=mystring;
			
		}
		/// <summary>
		/// Signs merchant id, six-digit order number, f2 amount, order date and card value with
		/// MD5, sent lowercased. The date comes from the order's datetime column, unlike
		/// pay_chinaebank and pay_oips, which use today.
		/// </summary>
		private void pay_payex(string[] userinfo,string[] orderinfo,string[] payinfo,string orderid)
		{
			orderid=orderid.PadLeft(6,'0');
			//付款请求连接串参数
			
			//3. date 订单日期
			string order_date=DateTime.Parse(orderinfo[4]).ToString("yyyyMMdd");
			//20060808
			//4. verifyMD5 认证串 32位的小写md5摘要：
			string ModifyVerifyMD5=payinfo[2]+orderid.Substring(orderid.Length-6,6)+double.Parse(orderinfo[3]).ToString("f2")+order_date+payinfo[4];
			string httpsend;
			ModifyVerifyMD5=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(ModifyVerifyMD5,"md5");
			httpsend="<form method='post' action='"+ payinfo[3]+"' name='post'>";

			//支付请求信息
			httpsend=httpsend+"<input type='hidden' id=amount name=amount value="+double.Parse(orderinfo[3]).ToString("f2")+">";
			httpsend=httpsend+"<input type='hidden' id=date name=date value="+order_date+">";
			httpsend=httpsend+"<input type='hidden' id=rnote name=rnote value='"+orderinfo[9]+"'>";
			httpsend=httpsend+"<input type='hidden' id=remail name=remail value='"+userinfo[7]+"'>";
			httpsend=httpsend+"<input type='hidden' id=raddr name=raddr value='"+userinfo[4]+"'>";
			httpsend=httpsend+"<input type='hidden' id=rname name=rname value='"+userinfo[0]+"'>";
			httpsend=httpsend+"<input type='hidden' id=pname name=pname value='"+userinfo[0]+"'>";	
			httpsend=httpsend+"<input type='hidden' id=rpost name=rpost value='"+userinfo[5]+"'>";
			httpsend=httpsend+"<input type='hidden' id=payid name=payid  value='"+orderid.Substring(orderid.Length-6,6)+"'>";
			httpsend=httpsend+"<input type='hidden' id=merid name=merid value='"+payinfo[2]+"'>";
			httpsend=httpsend+"<input type='hidden' id=verifymd5 name=verifymd5 value='"+ModifyVerifyMD5.ToLower()+"'>";
			httpsend=httpsend+"<input type='hidden' id=rtel name=rtel value='"+userinfo[6]+"'>";
			systemurl=systemurl.Replace("paysend.aspx","payreturn.aspx?paytype=payex");
			httpsend=httpsend+"<input type='hidden' id='merchanturl' name='merchanturl' value='"+systemurl+"'>";
			httpsend=httpsend+"<input TYPE='submit' VALUE='点击进入PayEx在线支付平台' name=v_action>";
			httpsend=httpsend+"</form>";
			HttpContext.Current.Response.ContentEncoding=System.Text.Encoding.GetEncoding("gb2312");
			gotopay.Text=httpsend;
		}
	}
}
