/*
 * Lists goods matching a search described by query-string values. Page_Load picks the style from
 * the lanvoza_type row named by typeid or else from configuration, writes the stylesheet link and
 * title, and reads the add-to-cart image from the style's images.xml. getrequestvalues then copies
 * the query values into fields and, through bindparameter, passes category data to the side
 * controls. On a first request the sort lists are filled and preselected, goodslistpagecount sets
 * up AspNetPager1 and goodslistbound shows the list. Changing a sort list redirects to a fresh
 * search URL, while a page change rebinds in place.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
	public class search : Page
	{
		protected HtmlGenericControl nogoods;
		protected HtmlForm Form1;
		protected HtmlGenericControl titli;
		protected Label searchisnull;
		protected HtmlTable allpage;
		protected HtmlGenericControl css;
		protected hishopascx.goods_listtype Goods_listtype1;
		protected hishopascx.left Left1;
		protected hishopascx.leftclass Leftclass1;
		protected hishopascx.top Top1;
		protected HtmlGenericControl processed;
		private string style;
		private DateTime nowdate;
		private DateTime lastdate;
		protected DropDownList userorderbylist;
		protected DropDownList userdesclist;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Resources.ResourceManager rm;
		private string listbounk;
		private string goodskey;
		private string goodstype;
		private string goodstype2;
		private string goodstype3;
		private string goodsorderby;
		private string topn;
		private int listtype;
		private int listnum;
		private int goodsdesc;
		private string goodslistvisibletype;
		private string goodslistrownum;
		private ctables mytables;

		private void Page_Load(object sender, EventArgs e)
		{
			mytables=new ctables();
			rm=new System.Resources.ResourceManager("lanvoza.NET.search_lanvoza",typeof(search).Assembly);
			nowdate=DateTime.Now;
			if(Request.QueryString["typeid"]!=null && Request.QueryString["typeid"]!="")
			{
				int typeId;
				// If typeid is not a number, TryParse leaves typeId at 0 and the query runs with
				// id=0.
				int.TryParse(Request.QueryString["typeid"],out typeId);
				shopfanction shopFunction=new shopfanction();
				string[] typeValues=shopFunction.fantionGetvalues("select goodstype,style from lanvoza_type where id="+typeId,2);
				// Index 1 is the style column of the two-column result.
				style=typeValues[1];
			}
			else
			{
				style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
			}
			ctables mytable=new ctables();
			css.InnerHtml="<LINK href=\"style/"+mytable.lanvoza_GetStylePath(style,"GMycss.css")+"\" type=\"text/css\" rel=\"stylesheet\">";
			titli.InnerHtml="<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+" - "+rm.GetString("title")+"</title>";

			XmlTextReader reader=new XmlTextReader(Server.MapPath("style/"+mytable.lanvoza_GetStylePath(style,"images.xml")));
			// A null resolver keeps the reader from fetching external DTDs or entities referenced
			// by the file.
			reader.XmlResolver=null;
			while(reader.Read())
			{
				// Each add2gwc element overwrites the static theadd2gwcimages, so the last one in
				// the file wins, and being static the value is shared by every request.
				if(reader.NodeType==XmlNodeType.Element && reader.Name=="add2gwc")
				{
					hishopascx.goods_listtype.theadd2gwcimages="../"+reader.ReadElementString();
				}
			}
			reader.Close();
			// From here style holds the images.xml path instead of the style name, and
			// bindparameter passes that value on as parameter.style.
			style="style/"+mytable.lanvoza_GetStylePath(style,"images.xml");

			// Runs on postbacks too, so the fields the pager handler relies on are filled again on
			// each request.
			getrequestvalues();
			if(!Page.IsPostBack)
			{
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodsname"),"goodsname"));
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodsmoney"),"goodsmoney2"));
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodsadio"),"goodsadio"));
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodstime"),"goodstime"));
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodsviewnum"),"goodsviewnum"));
				userorderbylist.Items.Add(new ListItem(rm.GetString("goodsnum"),"goodsnum"));
				userdesclist.Items.Add(new ListItem(rm.GetString("aec"),"0"));
				userdesclist.Items.Add(new ListItem(rm.GetString("desc"),"1"));
				if(Request.QueryString["goodsorderby"]==null || Request.QueryString["goodsorderby"]=="")
				{
					userorderbylist.Items[0].Selected=true;
				}
				else
				{
					userorderbylist.Items.FindByValue(Request.QueryString["goodsorderby"]).Selected=true;
				}
				if(Request.QueryString["goodsdesc"]==null || Request.QueryString["goodsdesc"]=="")
				{
					userdesclist.Items[0].Selected=true;
				}
				else
				{
					userdesclist.Items.FindByValue(Request.QueryString["goodsdesc"]).Selected=true;
				}
				// goodslistpagecount has to run first, since goodslistbound reads PageCount and
				// RecordCount from the pager it configures.
				goodslistpagecount();
				goodslistbound();
			}
		}

		/// <summary>
		/// Reads the display settings, replacing a goodslistvisible setting of "0" with "4", then
		/// requires all nine search keys to be present; if any is missing the page body is hidden,
		/// the err_1 notice is shown, and the search fields stay unset.
		/// </summary>
		private void getrequestvalues()
		{
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistvisible")=="0")
			{
				goodslistvisibletype="4";
				goodslistrownum=hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistrownum");
			}
			else
			{
				goodslistvisibletype=hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistvisible");
				goodslistrownum=hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistrownum");
			}
			if(Request.QueryString["listbounk"]==null || Request.QueryString["listnum"]==null || Request.QueryString["listtype"]==null
				|| Request.QueryString["goodskey"]==null || Request.QueryString["type3id"]==null || Request.QueryString["typeid"]==null
				|| Request.QueryString["type2id"]==null || Request.QueryString["goodsorderby"]==null || Request.QueryString["goodsdesc"]==null)
			{
				allpage.Visible=false;
				nogoods.InnerHtml="<IMG src='images/icon/05.gif'><font class='bigfont'>"+rm.GetString("err_1")+"<font>";
				return;
			}
			listbounk=Request.QueryString["listbounk"];
			goodskey=Request.QueryString["goodskey"];
			goodstype=Request.QueryString["typeid"];
			goodstype2=Request.QueryString["type2id"];
			goodstype3=Request.QueryString["type3id"];
			bindparameter(goodstype,goodstype2,goodstype3);
			listtype=Convert.ToInt32(Request.QueryString["listtype"]);
			listnum=Convert.ToInt32(Request.QueryString["listnum"]);
			goodsorderby=Request.QueryString["goodsorderby"];
			goodsdesc=Convert.ToInt32(Request.QueryString["goodsdesc"]);
			// topn stays "-1" when absent or "-1"; any other value is passed on as given.
			if(Request.QueryString["topn"]==null || Request.QueryString["topn"]=="-1")
			{
				topn="-1";
				return;
			}
			topn=Request.QueryString["topn"];
		}

		/// <summary>
		/// Counts the matching goods with the same filters as the list query, then gives the pager
		/// that count, the configured page size and page 1; for example 45 records at 20 per page
		/// make 3 pages.
		/// </summary>
		private void goodslistpagecount()
		{
			ctables mytable=new ctables();
			int recordCount=mytable.getgoodslistnum(topn,listtype,listbounk,goodskey,goodstype,goodstype2,goodstype3,goodsorderby,goodsdesc);
			int pageSize=Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistnum"));
			AspNetPager1.RecordCount=recordCount;
			AspNetPager1.PageSize=pageSize;
			AspNetPager1.CurrentPageIndex=1;
		}

		/// <summary>
		/// Binds the list only when the pager has at least one page; otherwise the list control is
		/// hidden and the err_2 message is shown instead.
		/// </summary>
		private void goodslistbound()
		{
			if(AspNetPager1.PageCount>0)
			{
				// listnum is the query value on a first load and the start position computed by
				// AspNetPager1_PageChanged when paging; the sort column and direction come from
				// the two lists.
				DataSet goodsSet=mytables.getgoodslist(topn,listtype,listbounk,goodskey,listnum,goodstype,goodstype2,goodstype3,goodsorderby,goodsdesc,AspNetPager1.RecordCount,userorderbylist.SelectedValue,userdesclist.SelectedValue);
				Goods_listtype1.setlistrownum=goodslistrownum;
				Goods_listtype1.setlistnum=goodslistvisibletype;
				Goods_listtype1.setmyset=goodsSet;
				Goods_listtype1.lanvoza_bind_list();
				searchisnull.Visible=true;
				searchisnull.Text=" <font class='bigfont'><IMG src='images/icon/03.gif'><font class='bigfont'> "
					+rm.GetString("text_1_1")+" <b>"+AspNetPager1.RecordCount+"</b> "+rm.GetString("text_1_2")+","
					+rm.GetString("text_2_1")+" <b>"+AspNetPager1.CurrentPageIndex+"</b> "+rm.GetString("text_2_2")+", <b>"
					+AspNetPager1.PageSize+"</b> "+rm.GetString("text_3")+","
					+rm.GetString("text_4_1")+" <b>"+AspNetPager1.PageCount+"</b> "+rm.GetString("text_4_2")+"</font>";
				return;
			}
			Goods_listtype1.Visible=false;
			searchisnull.Visible=true;
			searchisnull.Text="<IMG src='images/icon/05.gif'><font class='bigfont'>"+rm.GetString("err_2")+"</font>";
		}

		/// <summary>
		/// Builds the shared parameter for Left1, Leftclass1 and Top1. The deepest non-empty
		/// category sets classtype: with typeid=2, type2id=5 and an empty type3id it is goodstype2
		/// with id 5. Each non-empty id also gets its display name looked up.
		/// </summary>
		private void bindparameter(string goodstypeid,string goodstype2id,string goodstype3id)
		{
			hishopclasstype classType=new hishopclasstype();
			hishopascx.theparameter parameter=new hishopascx.theparameter(true);
			if(goodstype3id!="")
			{
				parameter.classtype="goodstype3";
				parameter.classtypeid=goodstype3id;
			}
			else if(goodstype2id!="")
			{
				parameter.classtype="goodstype2";
				parameter.classtypeid=goodstype2id;
			}
			else if(goodstypeid!="")
			{
				parameter.classtype="goodstype";
				parameter.classtypeid=goodstypeid;
			}
			parameter.goodstypeid=goodstypeid;
			parameter.goodstype2id=goodstype2id;
			parameter.goodstype3id=goodstype3id;
			if(goodstypeid!="")
			{
				parameter.goodstype=classType.lanvoza_Getclasstypename(goodstypeid,"goodstype");
			}
			if(goodstype2id!="")
			{
				parameter.goodstype2=classType.lanvoza_Getclasstype2name(goodstype2id,"goodstype2");
			}
			if(goodstype3id!="")
			{
				parameter.goodstype3=classType.lanvoza_Getclasstype3name(goodstype3id,"goodstype3");
			}
			parameter.configname="other.";
			// pagename is search_goodstypeid whenever typeid is given, even when a deeper id set
			// classtype.
			if(goodstypeid!="")
			{
				parameter.pagename="search_goodstypeid";
			}
			else
			{
				parameter.pagename="search";
			}
			parameter.style=style;
			// The object cast makes each test a plain reference check; a side control absent from
			// the markup is null and is skipped.
			if((object)Left1!=null)
			{
				Left1.lanvoza_set_theparameter=parameter;
			}
			if((object)Leftclass1!=null)
			{
				Leftclass1.lanvoza_set_theparameter=parameter;
			}
			if((object)Top1!=null)
			{
				Top1.lanvoza_set_theparameter=parameter;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.userorderbylist.SelectedIndexChanged += new System.EventHandler(this.userorderbylist_SelectedIndexChanged);
			this.userdesclist.SelectedIndexChanged += new System.EventHandler(this.userdesclist_SelectedIndexChanged);
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
			this.PreRender += new System.EventHandler(this.Page_PreRender);
		}

		/// <summary>
		/// Runs after the event handlers, so the timing covers Page_Load and any postback handler;
		/// milliseconds over 1000 give seconds, so 250 ms shows as 0.25, and memory is read without
		/// forcing a collection.
		/// </summary>
		private void Page_PreRender(object sender, EventArgs e)
		{
			lastdate=DateTime.Now;
			processed.InnerText="Processed in "+((lastdate-nowdate).TotalMilliseconds/1000d).ToString()+" second(s)";
			processed.InnerText=processed.InnerText+" Memory:"+GC.GetTotalMemory(false).ToString("###,###");
		}

		/// <summary>
		/// Rebuilds the search URL from the current query values with the newly chosen sort column
		/// and direction, then redirects so the new request takes the first-load path and starts
		/// again at page 1.
		/// </summary>
		private void userorderbylist_SelectedIndexChanged(object sender, EventArgs e)
		{
			string searchListBounk=Request.QueryString["listbounk"];
			string searchKey=Request.QueryString["goodskey"];
			string typeId=Request.QueryString["typeid"];
			string type2Id=Request.QueryString["type2id"];
			string type3Id=Request.QueryString["type3id"];
			int searchListType=Convert.ToInt32(Request.QueryString["listtype"]);
			int searchListNum=Convert.ToInt32(Request.QueryString["listnum"]);
			Convert.ToInt32(Request.QueryString["goodsdesc"]);
			string topCount;
			if(Request.QueryString["topn"]==null || Request.QueryString["topn"]=="-1")
			{
				topCount="-1";
			}
			else
			{
				topCount=Request.QueryString["topn"];
			}
			Response.Redirect("search.aspx?topn="+topCount+"&typeid="+typeId+"&type2id="+type2Id+"&type3id="+type3Id
				+"&listnum="+searchListNum+"&listbounk="+searchListBounk+"&listtype="+searchListType+"&goodskey="+searchKey
				+"&goodsorderby="+userorderbylist.SelectedValue+"&goodsdesc="+userdesclist.SelectedValue);
		}

		/// <summary>
		/// Same redirect as the sort-column handler; both send the current values of both lists.
		/// </summary>
		private void userdesclist_SelectedIndexChanged(object sender, EventArgs e)
		{
			string searchListBounk=Request.QueryString["listbounk"];
			string searchKey=Request.QueryString["goodskey"];
			string typeId=Request.QueryString["typeid"];
			string type2Id=Request.QueryString["type2id"];
			string type3Id=Request.QueryString["type3id"];
			int searchListType=Convert.ToInt32(Request.QueryString["listtype"]);
			int searchListNum=Convert.ToInt32(Request.QueryString["listnum"]);
			Convert.ToInt32(Request.QueryString["goodsdesc"]);
			string topCount;
			if(Request.QueryString["topn"]==null || Request.QueryString["topn"]=="-1")
			{
				topCount="-1";
			}
			else
			{
				topCount=Request.QueryString["topn"];
			}
			Response.Redirect("search.aspx?topn="+topCount+"&typeid="+typeId+"&type2id="+type2Id+"&type3id="+type3Id
				+"&listnum="+searchListNum+"&listbounk="+searchListBounk+"&listtype="+searchListType+"&goodskey="+searchKey
				+"&goodsorderby="+userorderbylist.SelectedValue+"&goodsdesc="+userdesclist.SelectedValue);
		}

		/// <summary>
		/// Turns the 1-based page index into a start position: page 3 at page size 20 gives 3*20-20
		/// = 40. It then rebinds using the fields that getrequestvalues refilled in Page_Load.
		/// </summary>
		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			listnum=e.NewPageIndex*AspNetPager1.PageSize-AspNetPager1.PageSize;
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			goodslistbound();
		}
	}
}
