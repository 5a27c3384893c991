/*
 * A dialog page that records a payment on an order through a chosen payment mode. Page_Load checks
 * that orderid is numeric and reads the order's state, total and payment area. Through hishoporder
 * it also reads the current paid amount, payment mode and mode type. It then fills a radio list
 * with the visible modes for that area and registers a client script that returns the chosen
 * values to the opener. Button1_Click relies on the fields Page_Load set earlier in the same
 * request (state, nowmoney, nowpaytype, myorder). It adjusts advance balances when mode type 5 is
 * involved and then sets the order state to 1.5.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// ordermanage_Open_SelectOtherPayment 的摘要说明。
	/// </summary>
	public class ordermanage_Open_SelectOtherPayment : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList otherpayment;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		private float state;
		private int paymentarea;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private int nowpaytype;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if((Request.QueryString["orderid"]!=null)&&(Request.QueryString["orderid"]!=null)&&(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])))
			{

				// The reload link points back to this page for the same order.
				reload.HRef="ordermanage_Open_SelectOtherPayment.aspx?orderid="+Request.QueryString["orderid"];
				myshop=new lanvoza.NET.shop.shopfanction();
				myorder = new hishoporder();
				// The database value is unboxed as double and then narrowed to float. A column of
				// any other type makes the cast throw InvalidCastException.
				state=(float)(double)myshop.fantionGetvalue_object("select state from lanvoza_order where  id="+Request.QueryString["orderid"]);
				// The hidden field holds the order total with two decimals. The client script
				// checks the entered amount against it.
				maxmoney.Value=((decimal)(myshop.fantionGetvalue_object("select countmoney from lanvoza_order where id="+Request.QueryString["orderid"]))).ToString("f2");

				paymentarea=(int)myshop.fantionGetvalue_object("select paymentarea from lanvoza_order where id="+Request.QueryString["orderid"]);

				object[] result=myorder.lanvoza_getnowmoney(Request.QueryString["orderid"]);
				// When no current payment is returned, nowmoney and nowpayment stay 0 and
				// nowpaytype stays at its default of 0.
				if(result[0]!=null)
				{
					nowmoney=(decimal)result[0];
					if(state==(float)1.5)
					{
						TextBox1.Text=nowmoney.ToString("f2");
					}


					nowpayment=(int)result[1];
					// A DBNull payment type becomes -1, so the type-5 checks in Button1_Click
					// fail.
					if(!Convert.IsDBNull(result[2]))
					{
						nowpaytype=(int)result[2];
					}
					else
					{
						nowpaytype=-1;
					}
				}
				
				// The returned string is "modeid:amount:orderid", for example "3:25.00:1024". The
				// orderid is concatenated without quotes, which works because it passed the
				// numeric check.
				string theclickScript = "<script language=\"javascript\">"
					+"function theclick(){"
					+"if(!(isregname(document.all."
					+TextBox1.ClientID
					+".value))){alert(\"请输入正确的己支付金额数\");return(false);}"
					+"else if((document."+"all."
					+maxmoney.ClientID
					+".value - document."+"all."
					+TextBox1.ClientID
					+".value)<0){alert(\"己支付部分金额不可大于订单的总金额\");return(false);}"
					+"else{"
					+"var obj="+"document"+"."+"all"+"."+otherpayment.ClientID+";"
					+"for(i=0;i<obj.length;i++){"
					+"if(obj[i].checked){"
					+"window.returnValue =obj[i].value+\":\"+document"+"."+"all"+"."+TextBox1.ClientID+".value"+"+\":\"+"+Request.QueryString["orderid"]+";"
					+"window.close();"
					+"}}}}"
					+"</script>";
				// The script is registered on every request, including postbacks.
				this.Page.RegisterStartupScript("script1",theclickScript);
				if(!this.Page.IsPostBack)
				{
					otherpayment.DataTextField="name";
					otherpayment.DataValueField="id";
					// areaid is matched by a pattern that has commas on both sides. Area 5 gives
					// '%,5,%', which matches a stored value such as ",3,5,7,".
					otherpayment.DataSource=myshop.fanctiondataset("select id,name from lanvoza_paymentmode where areaid like '%," + paymentarea.ToString() + ",%' and visible=1");
					otherpayment.DataBind();
					if (otherpayment.Items.Count>0)
					{
						// The first mode is selected by default. When the state is 1.5, the
						// previously used mode is also selected if it is in the list.
						otherpayment.Items[0].Selected=true;
						if((nowpayment != 0) && (state == (float)1.5) && (otherpayment.Items.FindByValue(nowpayment.ToString())!=null))
						{
							otherpayment.Items.FindByValue(nowpayment.ToString()).Selected=true;
						}

					}
				}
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

		private decimal nowmoney=new decimal(0);
		private int nowpayment=0;
		private hishoporder myorder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden maxmoney;
		protected System.Web.UI.HtmlControls.HtmlAnchor reload;
		
		private lanvoza.NET.shop.shopfanction myshop;

		/// <summary>
		/// Page_Load runs before this handler in the same request, so myorder, state, nowmoney and
		/// nowpaytype are already set when the orderid is valid.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if((Request.QueryString["orderid"]==null) || !(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"])))
			{
				return;
			}
			lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
			lanvoza.NET.tables.ctables mytables=new lanvoza.NET.tables.ctables();
			string userid=myshop.fantionGetvalue("select t2.id from lanvoza_order t1 left join lanvoza_user t2 on t2.userid=t1.userid  where t1.id="+Request.QueryString["orderid"]);
			int patytype=(int)myshop.fantionGetvalue_object("select type from lanvoza_paymentmode where id="+otherpayment.SelectedValue);

			decimal value=decimal.Parse(TextBox1.Text);
			// The entered amount is negated, so 25.00 becomes -25.00.
			decimal money=decimal.Negate(value);
			if(patytype==5)
			{
				if(nowpaytype==5)
				{
						if((nowpaytype==5) && (state==(float)1.5) && (nowmoney != new Decimal(0)))
						{
							// The old type-5 amount is added back to the new charge. For example,
							// nowmoney 30 and a new amount of 25 give 30 + (-25) = 5.
							money=nowmoney+money;
						}
				}				
				mytables.lanvoza_addadvance(userid,money,Request.QueryString["orderid"]);
			}
			if(nowpaytype==5)
			{
				// When the order moves from a type-5 payment to another type, the earlier amount
				// is passed as a positive value.
				if((nowpaytype==5) && (state==(float)1.5) && (nowmoney != new Decimal(0)) && (patytype!=5))
				{
					mytables.lanvoza_addadvance(userid,nowmoney,Request.QueryString["orderid"]);
				}

			}

			// The state is set to 1.5 after any advance adjustment.
			myorder.lanvoza_set_orderstat(Request.QueryString["orderid"],float.Parse("1.5"));
		}
	}
}
