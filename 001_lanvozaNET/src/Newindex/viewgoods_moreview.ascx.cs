/*
 * Lists the products most often viewed in the same sessions as the current product during the last
 * month, and reuses goodslist for the display. lanvoza_set_shopfanction and lanvoza_set_goodsid
 * must be set before lanvoza_bind_moreview. The query finds the sessions in lanvoza_statpage that
 * viewed this product, counts the other products those sessions listed, and keeps the top listnum
 * of them by count. It then loads those products' visible rows, but the outer select has no ORDER
 * BY, so the ranking decides which products appear and not their display order.
 */
using System;
using System.Web;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	viewgoods_moreview 的摘要说明。
	/// </summary>
	public class viewgoods_moreview : lanvoza.NET.Newindex.goodslist
	{
		private string goodsid;
		private lanvoza.NET.shop.shopfanction myshop;
		/// <summary>
		/// Inserted into the TOP clause; it defaults to 10.
		/// </summary>
		private int _listnum=10;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string lanvoza_set_goodsid
		{
			set{goodsid=value;}
		}

		public int listnum
		{
			get{return _listnum;}
			set{_listnum=value;}
		}

		public lanvoza.NET.shop.shopfanction lanvoza_set_shopfanction
		{
			set{myshop=value;}
		}

		public void lanvoza_bind_moreview()
		{
			long goodsnum;
			// A null or non-numeric goodsid binds nothing, and goodsid is only concatenated into
			// the query after it passes this check.
			if(!long.TryParse(goodsid,out goodsnum))
			{
				return;
			}
			string comstr="select goodsid,goodsname,goodsmoney,goodsmoney2,goodsimage,goodstext,goodstime,goodsviewnum,goodsnum,goodsyouhuiid,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods where visible=1 and goodsid in ( SELECT top " + listnum +  " listgoods FROM lanvoza_statpage WHERE listgoods <> " + goodsid + " and listgoods <> '' AND sessionid IN ( SELECT DISTINCT sessionid FROM lanvoza_statpage  WHERE listgoods = " + goodsid + " AND logintime < GETDATE() AND logintime > DATEADD(month, - 1, GETDATE()))  GROUP BY listgoods HAVING count(*) > 0 ORDER BY count(*) DESC )" ;
			this.lanvoza_set_dataset=this.myshop.fanctiondataset(comstr);
			this.lanvoza_set_shopfanction=myshop;

			this.lanvoza_bind_list();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
