/*
 * Builds the HTML title element for shop pages from the shop name, the current page's file name,
 * and names looked up for the type ids in the query string. On first load it resolves typeid,
 * type2id and type3id to names. A switch on the lower-cased file name then appends page-specific
 * parts, each joined with ' - ', and the closing tag comes last. Some pages also check their query
 * string and redirect to the site root or end the response instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class System_Title : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal title;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Page.IsPostBack!=true)
			{
				hishopclasstype Myhishopclasstype=new hishopclasstype();
				string filename=System.IO.Path.GetFileNameWithoutExtension(Request.Url.AbsolutePath).ToLower();
				string typeid="";
				string type2id="";
				string type3Id="";
				// Each of the three type ids is handled the same way: a numeric value becomes a
				// name, and an empty value leaves the name empty. Any other value redirects to the
				// site root, and Redirect with true ends the request so no later code runs.
				if (Request.QueryString["typeid"]!=null)
				{
					if (hishopcheck.hishopcheck_isnum(Request.QueryString["typeid"]))
					{
						typeid=Myhishopclasstype.lanvoza_Getclasstypename(Request.QueryString["typeid"],"goodstype");
					}
					else
					{
						if (Request.QueryString["typeid"]!="")
						{
							Response.Redirect("~/",true);
						}
					}
				}
				if (Request.QueryString["type2id"]!=null)
				{
					if (hishopcheck.hishopcheck_isnum(Request.QueryString["type2id"]))
					{
						type2id=Myhishopclasstype.lanvoza_Getclasstype2name(Request.QueryString["type2id"],"goodstype2");
					}
					else
					{
						if (Request.QueryString["type2id"]!="")
						{
							Response.Redirect("~/",true);
						}
					}
				}
				if (Request.QueryString["type3id"]!=null)
				{
					if (hishopcheck.hishopcheck_isnum(Request.QueryString["type3id"]))
					{
						type3Id=Myhishopclasstype.lanvoza_Getclasstype3name(Request.QueryString["type3id"],"goodstype3");
					}
					else
					{
						if (Request.QueryString["type3id"]!="")
						{
							Response.Redirect("~/",true);
						}
					}
				}
				
				// The tag is opened here and closed after the switch, so every case only adds text
				// between the two.
				title.Text="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"";
				// File names not listed here get only the shop name.
				switch (filename)
				{
					case "default":
						title.Text=title.Text+" - 首页";
						break;
					case "defaulttype":
						// A missing or empty typeid still adds the ' - ' separator followed by
						// nothing.
						title.Text=title.Text+" - "+typeid+"";
						break;
					case "defaulttype2":
						title.Text=title.Text+" - "+typeid+"";
						title.Text=title.Text+" - "+type2id+"";
						break;
					case "defaulttype3":
						title.Text=title.Text+" - "+typeid+"";
						title.Text=title.Text+" - "+type2id+"";
						title.Text=title.Text+" - "+type3Id+"";
						break;
					case "search":
						title.Text=title.Text+" - "+typeid+"";
						title.Text=title.Text+" - "+type2id+"";
						title.Text=title.Text+" - "+type3Id+"";
						// Only a non-empty goodskey is added, HTML-encoded because it is copied
						// from the query string into page markup.
						if (Request.QueryString["goodskey"]!=null&&Request.QueryString["goodskey"]!="")
						{
							title.Text=title.Text+" - "+HttpUtility.HtmlEncode(Request.QueryString["goodskey"])+"";
						}
						break;
					case "viewgoods":	
						if (Request.QueryString["goodsid"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"]))
						{
							shopfanction shopfanction1=new shopfanction();
							string goodsname=shopfanction1.fantionGetvalue("select goodsname from lanvoza_goods where goodsid="+Request.QueryString["goodsid"]);
							// The lookup value err is taken as a missing goods row, and an alert
							// page pointing to default.aspx is written instead of a title.
							if (goodsname!="err")
							{
								// The three class names are fetched with the goods id rather than
								// a type id, and the goods name comes last, giving shop - A - B -
								// C - name.
								title.Text=title.Text+" - "+Myhishopclasstype.lanvoza_Getclasstypename(Request.QueryString["goodsid"],"goods")+"";
								title.Text=title.Text+" - "+Myhishopclasstype.lanvoza_Getclasstype2name(Request.QueryString["goodsid"],"goods")+"";
								title.Text=title.Text+" - "+Myhishopclasstype.lanvoza_Getclasstype3name(Request.QueryString["goodsid"],"goods")+"";
								title.Text=title.Text+" - "+goodsname+"";
							}
							else
							{
								Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("未找到您要查看的商品","default.aspx"));
								Response.End();
							}
						}
						else
						{
							Response.Redirect("~/",true);
						}
						break;
					case "add2order_one":
						title.Text=title.Text+" - 下订单第一步";
						break;
					case "reguser": 
						title.Text=title.Text+" - 注册第一步";
						break;
					case "reguser2":
						title.Text=title.Text+" - 注册第二步";
						break;
					case "loggin": 
						title.Text=title.Text+" - 登陆";
						break;
					case "findpass":
						title.Text=title.Text+" - 查找密码";
						break;
					case "findpass2": 
						title.Text=title.Text+" - 查找密码第二步";
						break;
					case "findpass3":
						title.Text=title.Text+" - 查找密码第三步";
						break;
					case "usermanage": 
						title.Text=title.Text+" - 用户管理 - 首页";
						break;
					case "usermanage_advance":
						title.Text=title.Text+" - 用户管理 - 预付款管理";
						break;
					case "usermanage_changepass": 
						title.Text=title.Text+" - 用户管理 - 修改密码";
						break;
					case "usermanage_agent":
						title.Text=title.Text+" - 用户管理 - 代理管理";
						break;
					case "usermanage_getcard":
						title.Text=title.Text+" - 用户管理 - 在线取卡";
						break;
					case "usermanage_info":
						title.Text=title.Text+" - 用户管理 - 用户信息";
						break;
					case "usermanage_moreconsignee":
						title.Text=title.Text+" - 用户管理 - 更多收货人";
						break;
					case "usermanage_order":
						title.Text=title.Text+" - 用户管理 - 订单管理";
						break;
					case "usermanage_ordertemp":
						title.Text=title.Text+" - 用户管理 - 我的收藏夹";
						break;
					case "usermanage_point":
						title.Text=title.Text+" - 用户管理 - 积分管理";
						break;
					case "usermanage_question":
						title.Text=title.Text+" - 用户管理 - 意见反馈";
						break;
					case "usermanage_register":
						title.Text=title.Text+" - 用户管理 - 缺货登记";
						break;
					case "usermanage_viewgwc":
						title.Text=title.Text+" - 用户管理 - 我的购物车";
						break;
					case "view-addvote": 
						title.Text=title.Text+" - 查看调查";
						break;
					case "viewgwc":
						title.Text=title.Text+" - 查看购物车";
						break;
					case "viewhelp":
						title.Text=title.Text+" - 查看帮助";
						break;
					case "vieworder": 
						title.Text=title.Text+" - 查看订单";
						// Without a numeric orderid the visitor is redirected to the root, and the
						// title text built so far is dropped with the request.
						if (Request.QueryString["orderid"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["orderid"]))
						{
						
						}
						else
						{
							Response.Redirect("~/",true);
						}
						break;
					case "viewyouhui":
						title.Text=title.Text+" - 查看优惠";
						break;
					case "speedlogin":
						title.Text=title.Text+" - 快速注册/登陆";
						break;
				}
				title.Text=title.Text +" </title>";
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
