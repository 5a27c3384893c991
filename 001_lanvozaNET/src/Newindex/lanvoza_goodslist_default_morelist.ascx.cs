/*
 * Builds a "more" link to search.aspx for the current goods category. On first load it reads the
 * three type ids from a parameter object and maps listtype through convert into the listbounk,
 * goodskey, goodsorderby and goodsdesc values. It writes these, with topn taken from listnum, into
 * HyperLink1's URL. The text and image of the link are set through properties.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	goodslist_default_morelist 的摘要说明。
	/// </summary>
	public class goodslist_default_morelist : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		private string _listnum="20";
		string classtypeid;
		string classtype2id;
		string classtype3id;
		/// <summary>
		/// Defaults to "list", which convert treats the same as any unknown value.
		/// </summary>
		string listbounk="list";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Page.IsPostBack==false)
			{
				parameter parameter1=new parameter();
				classtypeid=parameter1.goodstypeid;
				classtype2id=parameter1.goodstype2id;
				classtype3id=parameter1.goodstype3id;

				string[] getstr;
				getstr=this.convert(this.listbounk);
				// The URL is built only on first load and is not rebuilt on postback.
				this.HyperLink1.NavigateUrl=this.Page.ResolveUrl("search.aspx?topn="+this._listnum+"&typeid="+classtypeid+"&type2id="+classtype2id+"&type3id="+classtype3id+"&listnum=0&listbounk="+getstr[0]+"&listtype=1&goodskey="+getstr[1]+"&goodsorderby="+getstr[2]+"&goodsdesc="+getstr[3]);

			}
		}
		/// <summary>
		/// Each case fills four slots in order: listbounk, goodskey, the sort column and a
		/// descending flag. For example, "hot" yields empty listbounk and goodskey,
		/// goodsorderby=goodsnum and goodsdesc=1.
		/// </summary>
		private string[] convert(string listbounk)
		{
			string[] thestr=new string[4];
			switch(listbounk)
			{
				case "top":

					thestr[0]="goodstop";
					thestr[1]="1";
					thestr[2]="goodsname";
					thestr[3]="0";

					break;
				case "hot":
						
					thestr[0]="";
					thestr[1]="";
					thestr[2]="goodsnum";
					thestr[3]="1";

					break;
				case "new":
						
					thestr[0]="";
					thestr[1]="";
					thestr[2]="id";
					thestr[3]="1";

					break;
				case "adio":
						
					thestr[0]="";
					thestr[1]="";
					thestr[2]="goodsadio";
					thestr[3]="0";

					break;
				case "list":
				default:

					thestr[0]="";
					thestr[1]="";
					thestr[2]="goodsname";
					thestr[3]="0";
					break;
			}
			return thestr;
		}
		public string image
		{
			set
			{
				this.HyperLink1.ImageUrl=this.Page.ResolveUrl(value);
			}
		}
		public string text
		{
			set
			{
				this.HyperLink1.Text=value;
			}
		}
		public string listtype
		{
			set
			{
				this.listbounk=value;
			}
		}
		public string listnum
		{
			set
			{
				this._listnum=value;
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
