/*
 * Wraps a goods list that hands rendering to a child control chosen at bind time. The host
 * supplies data through lanvoza_set_dataset or lanvoza_set_sql, sets rownum, liststyle and
 * textnum, then calls lanvoza_bind_list. Styletype 0 loads a goodslist_style control, either by
 * number or driven by a template. Styletype 1 loads goods_listtype from hishopascx, and any other
 * value adds nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	goodslist 的摘要说明。
	/// </summary>
	public class goodslist : System.Web.UI.UserControl
	{
		/// <summary>
		/// Passed unchanged to the child control's rownum; the default is 2.
		/// </summary>
		private int therownum=2;
		private string theliststyle="1";
		int thestyletype=0;
		private DataSet myset;
		private string strsql="";
		/// <summary>
		/// A value of -1 marks textnum as unset, so the child keeps its own value.
		/// </summary>
		private int _textnum=-1;
		private string thegwcicon="../images/icon/addtogwc.gif";
		


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		public int rownum
		{
			get
			{
				return therownum;
			}
			set
			{
				therownum=value;
			}
		}
		public string liststyle
		{
			get
			{
				return theliststyle;
			}
			set
			{
				theliststyle=value;
			}
		}
		public int styletype
		{
			get
			{
				return thestyletype;
			}
			set
			{
				thestyletype=value;
			}
		}
		public string gwcicon
		{
			get
			{
				return thegwcicon;
			}
			set
			{
				// ResolveUrl maps the path against this control's location before it is stored.
				thegwcicon=this.ResolveUrl(value);
			}
		}
		public string lanvoza_set_sql
		{
			set
			{
				strsql=value;
			}
		}

		public DataSet lanvoza_set_dataset
		{
			set
			{
				myset=value;
			}
		}
		public void lanvoza_bind_list()
		{

			if(this.styletype==0)
			{
				goodslist_style gs;

				// A numeric liststyle such as "3" loads goodslist_style3.ascx; any other value is
				// treated as a template path for goodslist_style_zero.
				if(lanvoza.NET.check.hishopcheck.hishopcheck_isnum(liststyle))
				{
					gs=(goodslist_style) this.LoadControl("goodslist_style"+liststyle+".ascx");
				}
				else
				{
					gs=(goodslist_style) this.LoadControl("goodslist_style_zero.ascx");
					gs.lanvoza_load_ItemIemplate(liststyle);
				}
				// The child joins Controls before its data and settings are assigned and it is
				// bound.
				this.Controls.Add(gs);
				gs.lanvoza_get_set_DataSet=myset;
				gs.lanvoza_get_set_strsql=strsql;
				gs.rownum=rownum;
				if(this.textnum!=-1)
				{
					gs.textnum=this.textnum;
				}
				gs.lanvoza_bind_list();
			}
			else if(this.styletype==1)
			{
				//公众平台使用的列表

				lanvoza.NET.hishopascx.goods_listtype gs1=(lanvoza.NET.hishopascx.goods_listtype) this.LoadControl("../hishopascx/goods_listtype.ascx");
				this.Controls.Add(gs1);
				// This is assigned on the type rather than on gs1, so every goods_listtype in the
				// application shares it.
				lanvoza.NET.hishopascx.goods_listtype.theadd2gwcimages=this.gwcicon;

				gs1.lanvoza_set_dataset=myset;
				// Setstrsql is null here, so this path lists only the DataSet, and liststyle is
				// passed on as setlistnum.
				gs1.setstrsql=null;
				gs1.setlistnum=liststyle;
				gs1.setlistrownum=rownum.ToString();
				gs1.lanvoza_bind_list();

			}
		
		}
		public int textnum
		{
			get
			{
				return this._textnum;
			}
			set
			{
				this._textnum=value;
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
