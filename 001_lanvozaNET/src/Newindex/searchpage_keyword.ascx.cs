/*
 * Shows the current search term above the results. The term is passed together with lenght and
 * "..." to the hishopconver_SubStringSBC2DBC helper. When listtype is present, the term comes from
 * the goodskey query value, either used directly or looked up by numeric id. When listtype is
 * absent, it is taken from a category field of a parameter object, chosen by page name. A goodstop
 * list with goodskey "1" shows no term.
 */
using System;
using System.Resources;

namespace lanvoza.NET.Newindex
{
	public class searchpage_keyword : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal key;

		//截取字符串的长度
		private int _lenght=8;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//定义接受值
			string keyvalue="";
			//实例验证类
			lanvoza.NET.check.hishopcheck checks=new lanvoza.NET.check.hishopcheck();
			//如果为空
			if(this.Request.QueryString["listbounk"]==null||this.Request.QueryString["listbounk"]!="goodstop"||this.Request.QueryString["goodskey"]==null||this.Request.QueryString["goodskey"]!="1")
			{
				//new一个对象
				//表示搜索值的来源
				//获取键盘传入的值
				if(this.Request.QueryString["listtype"]!=null)
				{
					//获取数据库里面对应的值
					lanvoza.NET.shop.shopfanction shop=new lanvoza.NET.shop.shopfanction();
					// Reached only when listbounk is not "goodstop" or goodskey is not "1". Any
					// listtype other than "1" or "2" leaves the term empty.
					switch(this.Request.QueryString["listtype"])
					{
						case "1":
						{
							if(this.Request.QueryString["goodskey"]!=null)
							{
								keyvalue=this.Request.QueryString["goodskey"];
							}
							break;
						}
						case "2":
						{
							if(this.Request.QueryString["goodskey"]!=null)
							{
								keyvalue=this.Request.QueryString["goodskey"];
								int keyid;
								// listtype 2 treats goodskey as an id: "12" looks up thevalue for
								// id 12, while "abc" leaves the term empty.
								if(int.TryParse(keyvalue,out keyid))
								{
									keyvalue=shop.fantionGetvalue("select thevalue from lanvoza_goodstableSelect where id="+keyid);
								}
								else
								{
									keyvalue="";
								}
							}
							break;
						}
					}//end switch
				}//end if

				else	//如果搜索值来源非键盘传入的值,那么根据当前页面判断来源情况
				{
					//实例化参数类
					lanvoza.NET.hishopascx.parameter param=new lanvoza.NET.hishopascx.parameter();
					// A page name other than the three defaulttype values leaves the term empty.
					switch(param.pagename)
					{
						case "defaulttype":
						{
							//从数据库可以知道，绝对不会为空
							keyvalue=param.goodstype;
							break;
						}
						case "defaulttype2":
						{
							keyvalue=param.goodstype2;
							break;
						}
						case "defaulttype3":
						{
							keyvalue=param.goodstype3;
							break;
						}
					}//end switch
				}//end else

			}

			//如果搜索值非空
			if(keyvalue!="")
			{
				// Only a non-empty term is written; otherwise the literal keeps whatever text the
				// markup gave it.
				this.key.Text=checks.hishopconver_SubStringSBC2DBC(keyvalue,this.lenght,"...");
			}
		}
		public int lenght
		{
			get
			{
				return this._lenght;
			}
			set
			{
				this._lenght=value;
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load+=new System.EventHandler(this.Page_Load);
		}
	}
}
