/*
 * Drives the goods search results. On Load it finds the sibling goodslist, searchpage_title,
 * searchpage_orderby and searchpage_desc controls by id, hands its resource manager to the two
 * sort controls and fills them. It then reads the query string into a search mode. On the first
 * request it counts the matching goods to size the AspNetPager, fetches one page of goods into
 * goodslist and writes a summary into the title. The pager's page changes and the sort controls'
 * selection changes also call goodslistbound, so that method reads the current page index and sort
 * choice each time.
 */
using System;
using Wuqi.Webdiyer;
using System.Data;
using lanvoza.NET.tables;
using lanvoza.NET.goods;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
	public class searchpage_setpage : lanvoza.NET.Newindex.cs.myascx
	{
		protected AspNetPager AspNetPager1;

		//搜索的类型 0-正常的搜索 1-没有分类ID时的搜索 2-没有分类ID2时的搜索 3-没有分类ID3时的搜索
		//-1-没有任何id
		private int searchtype=0;
		//实例化各种需要用到的类
		ctables mytables=new ctables();
		/// <summary>
		/// searchtype, set by getrequestvalues, drives the switches in both goodslistpagecount and
		/// goodslistbound, so any new mode needs a case in each.
		/// </summary>
		hishopgoods mygoods=new hishopgoods();

		//表示的是goodlist这个控件
		private goodslist glist;
		//表示的是searchpage_title这个控件
		private searchpage_title stitle;
		//表示的是searchpage_orderby控件
		private searchpage_orderby sorderby;
		//表示的是searchpage_desc控件
		private searchpage_desc sdesc;

		//以下是搜索要用到的参数
		private string listbounk;
		/// <summary>
		/// Apart from listbounk, these are filled only in mode 0. Modes 1 to 3 set just the
		/// matching goodstype field, and mode -1 sets none.
		/// </summary>
		private string goodskey;
		private string goodstype;
		private string goodstype2;
		private string goodstype3;
		private string goodsorderby;
		private string topn;
		private int listtype;
		/// <summary>
		/// Overwritten in goodslistbound with the zero-based offset of the first row on the current
		/// page.
		/// </summary>
		private int listnum;
		private int goodsdesc;

		/// <summary>
		/// Runs on every request, postbacks included. getrequestvalues is evaluated before the
		/// IsPostBack test and returns true in every branch, so the search fields are refilled each
		/// time for pager and sort events that fire later in the same request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//资源文件资源
			this.lanvoza_bind_rm("search_lanvoza",typeof(searchpage_setpage).Assembly);

			// Each lookup is optional. A missing control leaves its field null, and the steps that
			// use it are skipped.
			if(this.Page.FindControl("goodslist")!=null)
			{
				this.glist=(goodslist)this.Page.FindControl("goodslist");
			}
			//获取searchpage_title这个控件
			if(this.Page.FindControl("searchpage_title")!=null)
			{
				this.stitle=(searchpage_title)this.Page.FindControl("searchpage_title");
			}
			//获取searchpage_orderby控件
			if(this.Page.FindControl("searchpage_orderby")!=null)
			{
				this.sorderby=(searchpage_orderby)this.Page.FindControl("searchpage_orderby");
				//先要把资源文件传过去才绑定数据。如果先绑定数据的话，资源文件就传不过来了
				this.sorderby.lanvoza_set_rm=this.rm;
				this.sorderby.lanvoza_bindlist();
			}
			if(this.Page.FindControl("searchpage_desc")!=null)
			{
				this.sdesc=(searchpage_desc)this.Page.FindControl("searchpage_desc");
				//先要把资源文件传过去才绑定数据。如果先绑定数据的话，资源文件就传不过来了
				this.sdesc.lanvoza_set_rm=this.rm;
				this.sdesc.hshop_bind_list();
			}
			//从数据查询中取到最后的结果权集
			if(this.getrequestvalues()&&!this.Page.IsPostBack)
			{
				//统计分页信息
				this.goodslistpagecount();
				//显示商品
				this.goodslistbound();
			}
		}

		/// <summary>
		/// 函数getrequestvalues
		/// 获取页面的查询参数，同时返回结果。不同的查询参数都走不同的搜索方式
		/// </summary>
		/// <returns></returns>
		private bool getrequestvalues()
		{
			//如果这些值有一个为空时就没有完整的查询条件，按分类ID搜索
			if(this.Request.QueryString["listbounk"]==null||this.Request.QueryString["listnum"]==null||this.Request.QueryString["listtype"]==null||this.Request.QueryString["goodskey"]==null||this.Request.QueryString["type3id"]==null||this.Request.QueryString["typeid"]==null||this.Request.QueryString["type2id"]==null||this.Request.QueryString["goodsorderby"]==null||this.Request.QueryString["goodsdesc"]==null)
			{
				// Reached when any of the nine parameters is missing. The most specific category
				// id wins: type3id=5&typeid=2 gives mode 3 with goodstype3 "5". With none of the
				// three ids present, mode -1 lists all goods.
				if(this.Request.QueryString["type3id"]!=null)
				{
					this.searchtype=3;
					this.goodstype3=this.Request.QueryString["type3id"];
					return true;
				}
				else if(this.Request.QueryString["type2id"]!=null)
				{
					this.searchtype=2;
					this.goodstype2=this.Request.QueryString["type2id"];
					return true;
				}
				else if(this.Request.QueryString["typeid"]!=null)
				{
					this.searchtype=1;
					this.goodstype=this.Request.QueryString["typeid"];
					return true;
				}
				else
				{
					this.searchtype=-1;
					return true;
				}
				
			}
			//获取要查询的条件
			this.listbounk=this.Request.QueryString["listbounk"];
			this.goodskey=this.Request.QueryString["goodskey"];
			this.goodstype=this.Request.QueryString["typeid"];
			this.goodstype2=this.Request.QueryString["type2id"];
			this.goodstype3=this.Request.QueryString["type3id"];
			// All nine parameters are present here. A listtype, listnum or goodsdesc that is empty
			// or not numeric makes Convert.ToInt32 throw a FormatException.
			this.listtype=System.Convert.ToInt32(this.Request.QueryString["listtype"]);
			this.listnum=System.Convert.ToInt32(this.Request.QueryString["listnum"]);
			this.goodsorderby=this.Request.QueryString["goodsorderby"];
			this.goodsdesc=System.Convert.ToInt32(this.Request.QueryString["goodsdesc"]);

			//如果前台指定了要搜索宝贝的个数，这里只是确定搜索范围
			if(this.Request.QueryString["topn"]==null||this.Request.QueryString["topn"]=="-1")
			{
				//搜索所有的记录
				this.topn="-1";
			}
			else
			{
				// Any other topn, an empty one included, is passed on as text. A missing topn or
				// "-1" has already become "-1", which means all records.
				this.topn=this.Request.QueryString["topn"];
			}
			return true;
		}

		#region 绑定数据
		/// <summary>
		/// 函数goodslistpagecount
		/// 获取翻页的统计信息和设置翻页信息，让他在分页信息里面显示信息
		/// </summary>
		private void goodslistpagecount()
		{
			//主要用来统计有多少条搜索出来的记录
			int countnum=0;

			// Modes 1 to 3 pass the id with its column name: goodstypeid, goodstype2id or
			// goodstype3id.
			switch(this.searchtype)
			{
				case 0:
				{
					//根据条件得到结果集
					countnum=this.mytables.getgoodslistnum(this.topn,this.listtype,this.listbounk,this.goodskey,this.goodstype,this.goodstype2,this.goodstype3,this.goodsorderby,goodsdesc);
					break;	
				}
				case 1:
				{
					countnum=this.mygoods.lanvoza_GetClassTypeGoodsCountNum(this.goodstype,"goodstypeid");
					break;	
				}
				case 2:
				{
					countnum=this.mygoods.lanvoza_GetClassTypeGoodsCountNum(this.goodstype2,"goodstype2id");
					break;	
				}
				case 3:
				{
					countnum=this.mygoods.lanvoza_GetClassTypeGoodsCountNum(this.goodstype3,"goodstype3id");
					break;	
				}
				case -1:
				{
					countnum=this.mygoods.lanvoza_GetAllGoodsCountNum();
					break;	
				}
			}

			//获取web配置文件搜索页面每页显示的商品个数
			int pagesize=System.Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistnum"));
			//设置分页控件的行数和每页的大小
			this.AspNetPager1.RecordCount=countnum;
			// The page size comes from the search.aspx.goodslistnum config entry, and a
			// non-numeric entry throws in Convert.ToInt32 above.
			this.AspNetPager1.PageSize=pagesize;
			// Resets to the first page. This runs only on the first request; later page changes go
			// through AspNetPager1_PageChanged.
			this.AspNetPager1.CurrentPageIndex=1;
		}

		/// <summary>
		/// 函数goodslistbound
		/// 绑定数据,显示商品
		/// </summary>
		public void goodslistbound()
		{
			//如果是存在这个页面数时才显示相应的列表
			if(this.AspNetPager1.PageCount>0)
			{
				//如果不为空的话
				if(this.glist!=null)
				{
					//默认排序
					string orderby="goodsname";
					//如果是其他的控件，显示那里的数据
					if(this.sorderby!=null)
					{
						// The goodsname default is always replaced: by the drop-down value when
						// that control exists, otherwise by goodsorderby, which is null outside
						// mode 0.
						orderby=this.sorderby.lanvoza_get_orderby;
					}
					else
					{
						orderby=this.goodsorderby;
					}

					//默认升序,0: 升序,1:降序
					int desc=0;
					//如果是其他的控件，显示那里的数据
					if(this.sdesc!=null)
					{
						// Parses the drop-down value "0" or "1". Without searchpage_desc, the
						// query value is used instead, and it stays 0 outside mode 0.
						desc=int.Parse(this.sdesc.lanvoza_get_desc);
					}
					else
					{
						desc=this.goodsdesc;
					}

					//设置当前显示多少个
					this.listnum=this.AspNetPager1.CurrentPageIndex*this.AspNetPager1.PageSize-this.AspNetPager1.PageSize;

					// listnum now holds the offset of the page's first row: page 3 with PageSize
					// 20 gives 3*20-20 = 40. The switch then fetches one page for the current
					// mode. Mode 0 also receives RecordCount and the sort settings.
					DataSet ds=null;
					switch(this.searchtype)
					{
						case 0:
						{
							//根据条件得到结果集
							ds=this.mytables.getgoodslist(this.topn,this.listtype,this.listbounk,this.goodskey,this.listnum,this.goodstype,this.goodstype2,this.goodstype3,orderby,desc,this.AspNetPager1.RecordCount,orderby,desc.ToString());
							break;	
						}
						case 1:
						{
							ds=this.mygoods.lanvoza_GetClassTypeGoodsList(this.goodstype,"goodstypeid",this.listnum,this.AspNetPager1.PageSize);
							break;	
						}
						case 2:
						{
							ds=this.mygoods.lanvoza_GetClassTypeGoodsList(this.goodstype2,"goodstype2id",this.listnum,this.AspNetPager1.PageSize);
							break;	
						}
						case 3:
						{
							ds=this.mygoods.lanvoza_GetClassTypeGoodsList(this.goodstype3,"goodstype3id",this.listnum,this.AspNetPager1.PageSize);
							break;	
						}
						case -1:
						{
							ds=this.mygoods.lanvoza_GetAllGoodsList(this.listnum,this.AspNetPager1.PageSize);
							break;	
						}
					}
					//设置取得的值
					if(ds!=null)
					{
						// A null DataSet leaves the list as it was last bound.
						this.glist.lanvoza_set_dataset=ds;
						this.glist.lanvoza_bind_list();
					}
				}
				//设置统计信息,共有商品/页
				if(this.stitle!=null)
				{
					// Builds the summary from resource fragments placed around bold figures for
					// the total, the current page, the page size and the page count. For example,
					// 45 records at 20 per page give 3 pages.
					this.stitle.lanvoza_set_title=this.rm.GetString("text_1_1")+" <b>"+this.AspNetPager1.RecordCount+"</b> "+this.rm.GetString("text_1_2")+","+this.rm.GetString("text_2_1")+" <b>"+this.AspNetPager1.CurrentPageIndex+"</b> "+this.rm.GetString("text_2_2")+", <b>"+this.AspNetPager1.PageSize+"</b> "+this.rm.GetString("text_3")+","+this.rm.GetString("text_4_1")+" <b>"+this.AspNetPager1.PageCount+"</b> "+this.rm.GetString("text_4_2");
				}
			}
			else
			{
				//如果咩有任何商品数据,直接隐藏
				if(this.glist!=null)
				{
					// A PageCount of 0 means no goods matched, so the list is hidden and the title
					// shows err_2.
					this.glist.Visible=false;
				}
				//设置错误信息
				if(this.stitle!=null)
				{
					this.stitle.lanvoza_set_title=this.rm.GetString("err_2");
				}
			}

		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// The pager's PageChanged handler stores the new page index and rebinds. It relies on
		/// Page_Load having refilled the search fields earlier in the same postback.
		/// </summary>
		private void InitializeComponent()
		{
			this.AspNetPager1.PageChanged+=new PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// 函数AspNetPager1_PageChanged
		/// 处理分页
		/// </summary>
		/// <param name="src"></param>
		/// <param name="e"></param>
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			//将页值再次赋值过去
			this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			//绑定商品列表
			this.goodslistbound();
		}
		#endregion
	}
}
