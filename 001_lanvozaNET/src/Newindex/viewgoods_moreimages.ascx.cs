/*
 * Shows a product's extra images as thumbnails in DataList1, each linking to a large view, and
 * reveals a "more" link when not every image is listed. databind needs a numeric goodsid; it binds
 * the images marked show=1, with their stored sizes, and compares that count with the product's
 * total image rows. DataList1_ItemDataBound sizes each thumbnail from the stored width and height,
 * so no image file is opened.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///	viewgoods_moreimages 的摘要说明。
	/// </summary>
	public class viewgoods_moreimages : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.HyperLink viewmoreimages;
		
		protected string goodsid;
		/// <summary>
		/// Bound in pixels for the longer side of each thumbnail.
		/// </summary>
		private int _imagewidth=100;
		private string _moreimagetext="更多图片...";


		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public int imagewidth
		{
			get{return this._imagewidth;}
			set{this._imagewidth=value;}
		}

		public string moreimagetext
		{
			get{return this._moreimagetext;}
			set{this._moreimagetext=value;}
		}

		public string lanvoza_set_goodsid
		{
			set{goodsid=value;}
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
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
			{
				DataRowView dv=(DataRowView) e.Item.DataItem;
				HtmlAnchor href1=(HtmlAnchor) e.Item.FindControl("href1");
				System.Web.UI.WebControls.Image images1=(System.Web.UI.WebControls.Image) e.Item.FindControl("Images1");
				href1.HRef="../viewbigimages.aspx?imageurl=" + dv["fileurl"].ToString();
				int width1,height1;
				double width,high;
				// filewidth and filehigh must parse as doubles, or binding throws.
				width=double.Parse(dv["filewidth"].ToString());
				high=double.Parse(dv["filehigh"].ToString());
				// With imagewidth 100, a 60x40 image keeps 60x40, and a 300x150 image becomes 100
				// by (100/300)*150 = 50. A square 200x200 image takes the else branch and becomes
				// 100x100. The short side never goes below 10 pixels.
				if(width<this.imagewidth && high<this.imagewidth)
				{
					width1=Convert.ToInt32(width);
					height1=Convert.ToInt32(high);
				}
				else
				{
					if(width>high)
					{
						height1=Convert.ToInt32(((double)imagewidth/width)*high);
						if(height1<=10)
						{
							height1=10;
						}
						width1=imagewidth;
					}
					else
					{
						width1=Convert.ToInt32(((double)imagewidth/high)*width);
						if(width1<=10)
						{
							width1=10;
						}
						height1=imagewidth;
					}
				}

				images1.Width=Unit.Pixel((int)width1);
				images1.Height=Unit.Pixel((int)height1);
				images1.ImageUrl="../" + dv["fileurl"].ToString();
			}
		}

		public void databind()
		{
			long goodsnum;
			if(!long.TryParse(this.goodsid,out goodsnum))
			{
				return;
			}
			lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
			DataSet ds=myshop.fanctiondataset("select t2.filewidth,t2.filehigh,t2.fileurl from lanvoza_file t2 join lanvoza_goodsmoreimages t1 on t1.url=t2.id where t1.show=1 and t1.goodsid=" + this.goodsid);		
			// The count includes hidden rows and rows without a matching file. For example, 3
			// shown out of 5 total shows the link.
			int i=int.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_goodsmoreimages t1 where  t1.goodsid=" + this.goodsid));
			if(ds.Tables[0].Rows.Count<i)
			{
				this.viewmoreimages.Visible=true;
				viewmoreimages.Text=moreimagetext;
				viewmoreimages.NavigateUrl=ResolveUrl("../viewmoreimages.aspx?goodsid=" + goodsid);
			}
			DataList1.DataSource=ds;
			DataList1.DataBind();		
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
					this.DataList1.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					this.DataList1.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}

		public int listnum
		{
			get
			{
				return this.DataList1.RepeatColumns;
			}

			set
			{
				this.DataList1.RepeatColumns=value;
			}
		}
	}
}
