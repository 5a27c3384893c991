/*
 * Fills a ranked Repeater with up to a configured number of entries. First come rowtype 7 items
 * from lanvoza_zhuanti linked to the current top-level category through lanvoza_zhuantiXX, newest
 * first; any remaining places go to the most viewed visible goods. The count comes from the config
 * key par.configname plus "righttop10num", and par.sqltype is put in front of the goods filter.
 * ItemDataBound trims each name when lenght is set. It fills the marker with a rank number, a
 * single icon or a per-position icon, as chosen by showimage and icontype.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Data.SqlClient; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using lanvoza.NET.check;
namespace lanvoza.NET.hishopascx.ascx
{ 
	/// <summary> 
	///		top10 的摘要说明。 
	/// </summary> 
	public class top10 : System.Web.UI.UserControl { 
		protected System.Web.UI.WebControls.Repeater Repeater1;
	
		private int theshowimage=0;
		private int theicontype = 0;
		private string theicon = "";
		private int thelenght=-1;
		private string thedot="...";
		private string theseparatoricon="";
		private string configname;
		private string sqltype;
		private string goodstypeid;
		private hishopcheck mycheck;
		private void Page_Load(object sender, System.EventArgs e)
		{
			mycheck = new hishopcheck();
			parameter par = new parameter();
			configname = par.configname;
			sqltype = par.sqltype;
			goodstypeid = par.goodstypeid;
			// A missing or non-numeric category id falls back to "0", so rows with h2.fanwei=0 are
			// matched instead.
			if (goodstypeid.Trim() == "" || !hishopcheck.hishopcheck_isnum(goodstypeid))
			{
				goodstypeid = "0";
			}
			
			lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
			DataSet myds;
			string shownum =hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname+"righttop10num");
			myds = myshop.fanctiondataset("select top "+shownum+" h1.name as goodsname,h1.fanwei from lanvoza_zhuanti h1 join lanvoza_zhuantiXX h2 on h1.id=h2.zhuantiid "+
				" where h1.rowtype=7 and h1.visible=1 and h2.fanwei="+goodstypeid+" order by h1.id desc");
			// This is the top-up count: shownum 10 with 3 featured rows fetches 7 goods. int.Parse
			// throws if the config value is not an integer.
			int tmpnum = int.Parse(shownum)-(myds.Tables[0].Rows.Count);
			if (tmpnum >0)
			{
				// Both queries return columns named goodsname and fanwei, so the merged goods rows
				// have the same shape; the goods query builds fanwei as a viewgoods.aspx link from
				// goodsid.
				myds.Merge(myshop.fanctiondataset("select top "+tmpnum+" goodsname,'viewgoods.aspx?goodsid='+CONVERT(varchar(20),goodsid) as fanwei from lanvoza_goods where "+sqltype+" visible=1 order by goodsviewnum desc"));
			}
			// With no rows, the Repeater is left unbound.
			if (myds.Tables[0].Rows.Count > 0)
			{
				Repeater1.DataSource= myds;
				Repeater1.DataBind();
			}
			myds.Dispose();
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
			this.Repeater1.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.Repeater1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Each item must have the literal1 and goodsname controls; the separatoricon control is
		/// optional and checked for null.
		/// </summary>
		private void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			Literal tmplit1 = (Literal)e.Item.FindControl("literal1");
			Literal tmpgoodsname = (Literal)e.Item.FindControl("goodsname");
			DataRowView drv = (DataRowView)e.Item.DataItem;
			// When lenght is above 0, the name, lenght and dot (default "...") are handed to
			// hishopconver_SubStringSBC2DBC; the default -1 shows the name whole.
			if (thelenght > 0 )
			{
				tmpgoodsname.Text = mycheck.hishopconver_SubStringSBC2DBC(drv["goodsname"].ToString(),thelenght,dot );
			}
			else
			{
				tmpgoodsname.Text = drv["goodsname"].ToString();
			}
			// With showimage 0 the 1-based rank is shown, e.g. the third item shows 3.
			if (theshowimage == 0)
			{
				int tmpnum = e.Item.ItemIndex+1;
				tmplit1.Text = tmpnum.ToString();
			}
			else 
			{				
				if (theicontype == 0)
				{
					tmplit1.Text = "<img src='"+theicon+"'>";
				}
				else
				{
					// A non-zero icontype treats icon as a comma list indexed by position; items
					// past the end of the list fall back to the rank. For example, with
					// "a.gif,b.gif" the third item shows 3.
					string[] testArray;
					testArray = theicon.Split(',');
					if (e.Item.ItemIndex < testArray.Length && testArray[e.Item.ItemIndex] != null)
					{
						tmplit1.Text = "<img src='"+testArray[e.Item.ItemIndex]+ "'>";
					}
					else
					{
						int tmpnum = e.Item.ItemIndex+1;
						tmplit1.Text = tmpnum.ToString();
					}
				}
			}
			// This holds once separatoricon has been set, because the setter wraps even an empty
			// value in an img tag.
			if (separatoricon !="")
			{
				Literal literal1 = (Literal)e.Item.FindControl("separatoricon");
				if (literal1 != null)
				{
					literal1.Text = separatoricon;
				}
			}
		}
		public int showimage
		{
			set
			{
				this.theshowimage = value;
			}
		}
		public string icon
		{
			set
			{
				this.theicon = value;
			}
		}
		public int icontype
		{
			set
			{
				this.theicontype = value;
			}
		}
		public int lenght
		{
			set
			{
				this.thelenght=value;
			}
		}
		public string dot
		{
			get
			{
				return this.thedot;
			}
			set
			{
				this.thedot=value;
			}
		}
		/// <summary>
		/// The value is stored already wrapped in an img tag, so the getter returns markup rather
		/// than the path.
		/// </summary>
		public string separatoricon
		{
			get
			{
				return this.theseparatoricon;
			}
			set
			{
				this.theseparatoricon="<img src='"+value+"' border='0'>";
			}
		}

	}
}
