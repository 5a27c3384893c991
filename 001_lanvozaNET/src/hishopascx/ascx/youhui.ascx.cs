/*
 * Lists promotions that are visible and enabled and whose time window contains the current moment,
 * each as a link. On type pages, Page_Load also drops promotions whose scope rows in
 * lanvoza_youhuitype do not reach the page's goods type; other pages get every current promotion.
 * DataList1_ItemDataBound then points each link at the promotion page, or at the help page when
 * the promotion has text.
 */
namespace lanvoza.NET.hishopascx.ascx
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
    using lanvoza.NET.check;
	/// <summary>
	///	youhui 的摘要说明。
	///</summary>
	public class youhui : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Repeater Repeater2;
		private string theicon="·";
		private string configname;
		private string goodstypeid;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
				
				parameter mypatameter=new parameter();
				configname=mypatameter.configname;
				goodstypeid=mypatameter.goodstypeid;

				
				
				string thetop=hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"youhuinum");
				shopfanction myshopfanctions=new shopfanction();

				System.Data.DataSet ds;

				// Compared exactly as given, without lowercasing.
				switch (configname)
				{
					case "defaulttype2.aspx.":
					case "defaulttype3.aspx.":
					case "defaulttype.aspx.":
						ds=myshopfanctions.fanctiondataset("select id,youhuiname,youhuitime,youhuitime2,youhuitype,text from lanvoza_youhui where youhuitime<getdate() and youhuitime2>getdate() and visible=1 and enabled=1 order by id desc");
												
						int allrowsnum;
						string myyouhiuid="";
						allrowsnum=ds.Tables[0].Rows.Count;
						bool hasright=false;
						// Each promotion keeps hasright false until one of its scope rows matches,
						// so a promotion with no scope rows is removed too. hasright is reset at
						// the end of each pass, so every promotion starts unmatched.
						for(int ii=0;ii<allrowsnum;ii++)
						{
							myyouhiuid=ds.Tables[0].Rows[ii]["id"].ToString();
							System.Data.SqlClient.SqlDataReader mydatareader;
							mydatareader=myshopfanctions.fanctiondatareader("select classid,classtype from lanvoza_youhuitype where youhuiid="+myyouhiuid);
							
							if (mydatareader.Read())
							{
								do
								{
									// The "all" scope matches any page. "goodstype" compares
									// classid with the goods type. "goodstype2", "goodstype3" and
									// "goods" look up the goods type of the referenced type2,
									// type3 or goods row and compare that. Unknown scope types
									// never match.
									switch (mydatareader["classtype"].ToString())
									{
										case "all":
											hasright=true;
											break;
										case "goodstype":
											if (mydatareader["classid"].ToString()==goodstypeid)
											{
												hasright=true;
											}
											break;
										case "goodstype2":
											if (goodstypeid==myshopfanctions.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+mydatareader["classid"].ToString()))
											{
												hasright=true;
											}
											break;
										case "goodstype3":
											if (goodstypeid==myshopfanctions.fantionGetvalue("select goodstypeid from lanvoza_type3 where id="+mydatareader["classid"].ToString()))
											{
												hasright=true;
											}
											break;
										case "goods":
											if (goodstypeid==myshopfanctions.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid='"+mydatareader["classid"].ToString()+"'"))
											{
												hasright=true;
											}
											break;
									}
								}while (hasright==true?false:mydatareader.Read());

							}
							mydatareader.Close();
							
							if (hasright==false)
							{						
								// Delete only marks the row, so the indexes of later rows stay
								// valid during the loop, and the table's default view used for
								// binding leaves deleted rows out. Example: three promotions,
								// where the middle one is scoped only to goodstype 5, on a page
								// whose goods type is 3. The middle one is marked deleted and two
								// links are shown.
								ds.Tables[0].Rows[ii].Delete();
							}
							hasright=false;

						}

						break;
					default:
						ds=myshopfanctions.fanctiondataset("select id,youhuiname,youhuitime,youhuitime2,youhuitype,text from lanvoza_youhui where youhuitime<getdate() and youhuitime2>getdate() and visible=1 and enabled=1  order by id desc");
						break;
				}

				DataList1.DataSource=ds.Tables[0];
				DataList1.DataBind();
				ds.Dispose();
			}
		}
		public string icon
		{
			get
			{
				return theicon;
			}
			set
			{
				// The value is used without resolving it against the page, unlike the icon path in
				// vote.
				theicon="<img src='"+value+"'>";
			}
		}
		/// <summary>
		/// 设置方向
		/// </summary>
		public int fangxiang
		{
			set
			{
				if (value==1)
				{
					DataList1.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					DataList1.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}
		/// <summary>
		/// 设置列表 排列个数
		/// </summary>
		public int listnum
		{
			set
			{
				DataList1.RepeatColumns=value;
			}
			get
			{
				return DataList1.RepeatColumns;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
                System.Data.DataRowView TheDataRowView = (System.Data.DataRowView)e.Item.DataItem;
				if (e.Item.FindControl("hl1")!=null)
				{
					HyperLink myHyperLink=(HyperLink)e.Item.FindControl("hl1");
					myHyperLink.Text=TheDataRowView["youhuiname"].ToString();
					// Promotions without text link to viewyouhui.aspx, and those with text link to
					// viewhelp.aspx with type=2. Both URLs are resolved against the page.
					if (TheDataRowView["text"].ToString().Trim()=="")
					{
						myHyperLink.NavigateUrl=Page.ResolveUrl("viewyouhui.aspx?youhuiid="+TheDataRowView["id"].ToString());
					}
					else
					{
						myHyperLink.NavigateUrl=Page.ResolveUrl("viewhelp.aspx?type=2&id="+TheDataRowView["id"].ToString());
					}
				}
			}
		
		}

		
	}
}
