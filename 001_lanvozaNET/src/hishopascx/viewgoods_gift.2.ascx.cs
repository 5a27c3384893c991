/*
 * Lists lanvoza_gift items that belong to active lanvoza_youhui rows applying to one goods item.
 * The host sets the goods id and the three type ids before Page_Load runs. On first load the code
 * reads the rows whose youhuitime is before now and youhuitime2 after now, and checks each row's
 * lanvoza_youhuitype scopes against those ids. The ids that match are OR-joined into one query. If
 * nothing matches, Table1 is hidden; otherwise giftlist is bound to the result.
 */
namespace lanvoza.NET.hishopascx
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.tables;
	using lanvoza.NET.shop;

	/// <summary>
	///		viewgoods_gift 的摘要说明。
	/// </summary>
	public class viewgoods_gift : System.Web.UI.UserControl
	{
		private string goodsid;
		private string goodstypeid;
		private string goodstype2id;
		private string goodstype3id;
		protected System.Web.UI.WebControls.DataList giftlist;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				shopfanction fantion=new shopfanction();
				// The current time is inserted as text in the current culture's default format, so
				// the comparison depends on how the database reads that string.
				DataSet ds=fantion.fanctiondataset("select id,youhuiname,youhuitime,youhuitime2,youhuitype from lanvoza_youhui where youhuitime<'"+System.DateTime.Now.ToString()+"' and youhuitime2>'"+System.DateTime.Now.ToString()+"' order by id desc");
				int num=ds.Tables[0].Rows.Count;
				bool isthistable=false;
				// The query ends in "where ", and each matching id later appends "
				// lanvoza_youhuigoods.youhuiid=N or" to it.
				string sqlstring="select DISTINCT lanvoza_youhuigoods.goodsid,lanvoza_youhui.youhuiname,lanvoza_youhui.id,case lanvoza_gift.goodsimage when '' then lanvoza_gift.goodsbigimage else lanvoza_gift.goodsimage end as image,lanvoza_gift.goodsname from lanvoza_youhuigoods join lanvoza_youhui on lanvoza_youhui.id=lanvoza_youhuigoods.youhuiid "+
					" join lanvoza_gift on lanvoza_gift.id=lanvoza_youhuigoods.goodsid  "+
					" where ";
				for(int ii=0;ii<num;ii++)
				{
					string youhuiid=ds.Tables[0].Rows[ii]["id"].ToString();
					SqlDataReader dr2=fantion.fanctiondatareader("select classid,classtype from lanvoza_youhuitype where youhuiid="+youhuiid);
					// The first Read lets an empty reader skip the loop; the do-while then
					// examines each scope row in turn.
					if(dr2.Read())
					{
						do
						{
							switch(dr2["classtype"].ToString())
							{
								case "all":
									isthistable=true;
									break;
								case "goodstype":
									if(dr2["classid"].ToString()==goodstypeid)
										isthistable=true;
									break;
								case "goodstype2":
									if(goodstype2id==dr2["classid"].ToString())
										isthistable=true;
									break;
								case "goodstype3":
									if(goodstype3id==dr2["classid"].ToString())
										isthistable=true;
									break;
								case "goods":
									if(goodsid==dr2["classid"].ToString())
										isthistable=true;
									break;
							}
							// The first matching scope appends the id once, and this break leaves
							// the reading loop, so the remaining scope rows are not read.
							if(isthistable)
							{
								sqlstring+=" lanvoza_youhuigoods.youhuiid="+youhuiid+" or";
								break;
							}
						}while(dr2.Read());
					}
					dr2.Close();
					if(!isthistable)
					{
						// Delete only marks the row, so the indices used by the loop stay valid;
						// AcceptChanges below removes the marked rows, so Rows.Count then counts
						// only matches.
						ds.Tables[0].Rows[ii].Delete();
					}
					// Reset for the next row, since the flag is shared across loop passes.
					isthistable=false;
				}
				ds.Tables[0].AcceptChanges();
				if(ds.Tables[0].Rows.Count<=0)
				{
					Table1.Visible=false;
				}
				else
				{
					// At least one " or" was appended on this path; cutting two characters turns
					// "... youhuiid=5 or" into "... youhuiid=5 ".
					sqlstring=sqlstring.Substring(0,sqlstring.Length-2);
					ds=fantion.fanctiondataset(sqlstring);
					giftlist.DataSource=ds;
					giftlist.DataBind();
				}
				ds.Dispose();
			}
		}
		/// <summary>
		/// Unlike the three type setters below, this property also has a getter.
		/// </summary>
		public string setgoodsid
		{
			get
			{
				return goodsid;
			}
			set
			{
				goodsid=value;
			}
		}
		public string setgoodstypeid
		{
			set
			{
				goodstypeid=value;
			}
		}
		public string setgoodstype2id
		{
			set
			{
				goodstype2id=value;
			}
		}
		public string setgoodstype3id
		{
			set
			{
				goodstype3id=value;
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
