/*
 * Shows the page for one top-level goods type. Page_Load checks that typeid is numeric and that at
 * least one goods row uses it. When the check fails, a numeric typeid redirects to the generic
 * error page with the type's name and a return URL; any other value redirects to default.aspx. For
 * a valid type, the page style comes from the type's own row. A theparameter is then filled with
 * class, search and SQL filter values for this type and handed to each user control present.
 */
namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	///		defaulttype 的摘要说明。
	/// </summary>
	public class defaulttype : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable allpage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nogoods;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected right Right1;
		protected lanvoza.NET.hishopascx.left Left1;
		protected lanvoza.NET.hishopascx.leftclass Leftclass1;
		protected lanvoza.NET.hishopascx.top Top1;
		protected System.Resources.ResourceManager rm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			rm=new System.Resources.ResourceManager("lanvoza.NET.defaulttype_Lanvoza",typeof(defaulttype).Assembly);
			// The condition below relies on short-circuit ||: the numeric check runs before typeid
			// is put into the goods query, so the query runs only for numeric values.
			shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();
			//判断传入参数是否正确及数据是否存在
			#region
			if((Request.QueryString["typeid"]==null) || (!check.hishopcheck.hishopcheck_isnum(Request.QueryString["typeid"])) || (fantion.fantionCompareEepeat("select top 1 id from lanvoza_goods where goodstypeid="+Request.QueryString["typeid"].Trim())==0)){
				//数据不存在，显示错误处理块
				allpage.Visible=false;
				nogoods.Visible=true;
				// This check separates a numeric type that has no goods, which gets a named
				// message, from a missing or non-numeric typeid, which goes to the home page.
				if((Request["typeid"]!=null) && (check.hishopcheck.hishopcheck_isnum(Request.QueryString["typeid"]))){
					string typename="";
					typename=fantion.fantionGetvalue("select goodstype from lanvoza_type where id="+Request["typeid"].Trim());
					// The type name is wrapped in brackets between two resource strings; for
					// example, name X gives row1 + " [X] " + row2, URL-encoded.
					string isubmit=Server.UrlEncode(rm.GetString("row1")+" ["+typename+"] "+rm.GetString("row2"));
					string url;
					// UrlReferrer is null when the browser sends no Referer header; the error page
					// then returns to default.aspx.
					if (Request.UrlReferrer!=null)
					{
						url=Server.UrlEncode(Request.UrlReferrer.ToString());
					}
					else
					{
						url="default.aspx";
					}
					Response.Redirect("nuiversalityErr.aspx?err="+isubmit+"&returnurl="+url,true);
				}
				else{
					Response.Redirect("default.aspx",true);
				}
				return;
			}
			//传入的参数正确，开始执行
			//判断参数并分类
			#endregion
			string[] temp=fantion.fantionGetvalues("select goodstype,style from lanvoza_type where id="+Request["typeid"].Trim(),2);
			// Unlike the home page, the style here comes from the category row and not from the
			// site-wide setting.
			string style=temp[1];
			tables.ctables table=new lanvoza.NET.tables.ctables();
			hishopclasstype type=new hishopclasstype();
			//设置调用的css
			css.InnerHtml="<LINK href=\"style/"+table.lanvoza_GetStylePath(style,"GMycss.css")+"\" type=\"text/css\" rel=\"stylesheet\">";
			// 处理分类及数据相关操作
			#region 
			lanvoza.NET.hishopascx.theparameter hishopparameter=new lanvoza.NET.hishopascx.theparameter(true);
			hishopparameter.classtype="goodstype";
			// For a top-level type, the class id and the goods type id are the same value.
			hishopparameter.classtypeid=Request["typeid"];
			hishopparameter.goodstypeid=Request["typeid"];
			hishopparameter.goodstype=type.lanvoza_Getclasstypename(hishopparameter.goodstypeid,"goodstype");
			hishopparameter.configname="defaulttype.aspx.";
			hishopparameter.pagename="defaulttype";
			// For typeid 5, the search string becomes "typeid=5&type2id=&type3id=" and the SQL
			// fragment becomes " goodstypeid =5 and ". Because the fragment ends in "and", a
			// further condition must follow it.
			hishopparameter.style="style/"+table.lanvoza_GetStylePath(style,"images.xml");
			//放置搜索条件
			hishopparameter.searchtype="typeid="+hishopparameter.classtypeid+"&type2id=&type3id=";
			//为数据库提供SQL查询条件
			hishopparameter.sqltype=" goodstypeid ="+hishopparameter.classtypeid+" and ";
			#endregion
			
			//处理ASCX自定义控件（左、右、上、下）
			#region
			//向右侧赋值
			if(Right1!=null){
				// All present controls receive the same parameter instance.
				Right1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向左侧赋值
			if(Left1!=null){
				Left1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向左侧类型控件里面赋值
			if(Leftclass1!=null){
				Leftclass1.lanvoza_set_theparameter=hishopparameter;	
			}
			//向上面赋值
			if(Top1!=null){
				Top1.lanvoza_set_theparameter=hishopparameter;	
			}
			#endregion
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN：该调用是 ASP.NET Web 窗体设计器所必需的。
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
