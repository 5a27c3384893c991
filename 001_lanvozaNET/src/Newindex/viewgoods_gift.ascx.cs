/*
 * Lists the gifts offered by promotions that are active now and apply to the product being viewed.
 * databind reads the visible, enabled promotions from lanvoza_youhui whose period contains the
 * current time. It checks each one's scope rows in lanvoza_youhuitype against the product id and
 * the three category ids. A matching promotion with youhuitype below 3 adds one row per linked
 * gift; any other matching promotion adds one row with blank gift fields. giftlist_ItemDataBound
 * then scales each gift image. The id setters must run before databind, while fangxiang and
 * listnum write straight to giftlist.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;

	/// <summary>
	///	viewgoods_gift 的摘要说明。
	/// </summary>
	public class viewgoods_gift : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList giftlist;
		
		/// <summary>
		/// Compared as strings with classid; an id that was never set stays null and matches no
		/// scope row.
		/// </summary>
		private string goodsid;
		private string goodstypeid;
		private string goodstype2id;
		private string goodstype3id;
		protected ResourceManager rm;


		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string setgoodsid
		{
			get{return goodsid;}
			set{goodsid=value;}
		}

		public string setgoodstypeid
		{
			set{goodstypeid=value;}
		}

		public string setgoodstype2id
		{
			set{goodstype2id=value;}
		}

		public string setgoodstype3id
		{
			set{goodstype3id=value;}
		}

		/// <summary>
		/// 1 lays items out horizontally; any other value lays them out vertically.
		/// </summary>
		public int fangxiang
		{
			set
			{
				if(value==1)
				{
					giftlist.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					this.giftlist.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}

		public int listnum
		{
			set
			{
				this.giftlist.RepeatColumns=value;
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
			this.giftlist.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.giftlist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public void databind()
		{
			lanvoza.NET.shop.shopfanction myfanction=new lanvoza.NET.shop.shopfanction();
			DataSet ds=myfanction.fanctiondataset("select id,youhuiname,youhuitime,youhuitime2,youhuitype from lanvoza_youhui where youhuitime< getdate() and youhuitime2>getdate() and visible=1 and enabled=1 order by id desc");
			int dsnum=ds.Tables[0].Rows.Count;
			// Shared across promotions; it is reset after a match, so each promotion starts from
			// false.
			bool checkgoods=false;

			DataTable mydt=new DataTable();
			mydt.Columns.Add("youhuiname",System.Type.GetType("System.String"));
			mydt.Columns.Add("youhuiid",System.Type.GetType("System.String"));
			mydt.Columns.Add("giftid",System.Type.GetType("System.String"));
			mydt.Columns.Add("giftname",System.Type.GetType("System.String"));
			mydt.Columns.Add("giftimage",System.Type.GetType("System.String"));

			for(int i=0;i<dsnum;i++)
			{
				string youhuiid=ds.Tables[0].Rows[i]["id"].ToString();
				System.Data.SqlClient.SqlDataReader dr=myfanction.fanctiondatareader("select classid,classtype from lanvoza_youhuitype where youhuiid=" + youhuiid);
				while(dr.Read())
				{
					// Unknown classtype values match nothing, and the first matching scope row
					// stops the reader.
					switch(dr["classtype"].ToString())
					{
						case "all":
							checkgoods=true;
							break;
						case "goodstype":
							if(dr["classid"].ToString()==goodstypeid)
							{
								checkgoods=true;
							}
							break;
						case "goodstype2":
							if(goodstype2id==dr["classid"].ToString())
							{
								checkgoods=true;
							}
							break;
						case "goodstype3":
							if(goodstype3id==dr["classid"].ToString())
							{
								checkgoods=true;
							}
							break;
						case "goods":
							if(this.goodsid==dr["classid"].ToString())
							{
								checkgoods=true;
							}
							break;
					}

					if(checkgoods)
					{
						break;
					}
				}
				dr.Close();

				if(!checkgoods)
				{
					ds.Tables[0].Rows[i].Delete();
				}
				else
				{
					checkgoods=false;
					// The cast requires youhuitype to come back as an int column.
					if((int)ds.Tables[0].Rows[i]["youhuitype"]<3)
					{
						// Uses goodsimage, and falls back to goodsbigimage when goodsimage is an
						// empty string.
						System.Data.SqlClient.SqlDataReader dr2=myfanction.fanctiondatareader("select lanvoza_youhuigoods.goodsid,case lanvoza_gift.goodsimage when '' then lanvoza_gift.goodsbigimage else lanvoza_gift.goodsimage end as image,lanvoza_gift.goodsname from lanvoza_youhuigoods join lanvoza_gift on lanvoza_gift.id=lanvoza_youhuigoods.goodsid where lanvoza_youhuigoods.youhuiid=" + ds.Tables[0].Rows[i]["id"].ToString());
						while(dr2.Read())
						{
							DataRow ndr=mydt.NewRow();
							ndr[0]=ds.Tables[0].Rows[i]["youhuiname"].ToString();
							ndr[1]=ds.Tables[0].Rows[i]["id"].ToString();
							ndr[2]=dr2["goodsid"].ToString();
							ndr[3]=dr2["goodsname"].ToString();
							ndr[4]=dr2["image"].ToString();
							mydt.Rows.Add(ndr);
						}
						dr2.Close();
					}
					else
					{
						// Blank gift fields keep the promotion name in the list; the empty image
						// path hides Image1 unless the hishopcheck_isnum check returns first.
						DataRow ndr=mydt.NewRow();
						ndr[0]=ds.Tables[0].Rows[i]["youhuiname"].ToString();
						ndr[1]=ds.Tables[0].Rows[i]["id"].ToString();
						ndr[2]="";
						ndr[3]="";
						ndr[4]="";

						mydt.Rows.Add(ndr);
					}
				}
			}

			ds.Clear();
			this.giftlist.DataSource=mydt;
			this.giftlist.DataBind();
			
		}

		/// <summary>
		/// Leaves the image as the template sets it when the value passes hishopcheck_isnum, and
		/// hides it when the value is blank. Otherwise it loads the file to read its pixel size and
		/// shrinks it, keeping the aspect ratio, only once the long side reaches the configured
		/// default. For example, 400x200 with defaultwidth 100 becomes 100x50. Any failure, such as
		/// a missing file or a non-numeric setting, is swallowed.
		/// </summary>
		private void giftlist_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			DataRowView dv=(DataRowView) e.Item.DataItem;

			if(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(dv["giftimage"].ToString()))
			{
				return;
			}
			System.Web.UI.WebControls.Image image1=(System.Web.UI.WebControls.Image) e.Item.FindControl("Image1");

			if(dv["giftimage"].ToString().Trim()=="")
			{
				image1.Visible=false;
				return;
			}

			try
			{
				Bitmap b1 = new System.Drawing.Bitmap(Server.MapPath(ResolveUrl("../" + dv["giftimage"].ToString())));
				int defaultwidth=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultwidth"));
				int defaulthigh=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaulthigh"));
				// Square images take the height branch.
				if(b1.Width>b1.Height)
				{
					if(b1.Width>=defaultwidth)
					{
						image1.Width=Unit.Pixel(defaultwidth);
						image1.Height=Unit.Pixel((int)((double)defaultwidth*((double)b1.Height/(double)b1.Width)));
						// The short side never drops below 10 pixels.
						if(image1.Height.Value<10)
						{
							image1.Height=Unit.Pixel(10);
						}
					}
				}
				else
				{
					if(b1.Height>=defaulthigh)
					{
						image1.Height=Unit.Pixel(defaulthigh);
						image1.Width=Unit.Pixel((int)((double)defaulthigh*((double)b1.Width/(double)b1.Height)));
						if(image1.Width.Value<10)
						{
							image1.Width=Unit.Pixel(10);
						}
					}
				}
				b1.Dispose();
			}
			catch (System.Exception)
			{

			}

		}
	}
}
