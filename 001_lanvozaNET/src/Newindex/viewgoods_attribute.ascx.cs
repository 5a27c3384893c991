/*
 * Builds a product's attribute table as raw HTML and appends it to DIV1. A host control sets the
 * labels, the table styling and the product values through write-only properties, then calls
 * databind. The product-number, market-price and member-price rows are always written. The
 * discounted-price, maker and stock rows appear only when their values call for them. Nothing is
 * appended on postback.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data.SqlClient;
	using System.Web;

	public class viewgoods_attribute : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
		/// <summary>
		/// Default label texts, one per row; each can be replaced through its matching setter
		/// before databind runs.
		/// </summary>
		private string _goodsnoname="商品编号:";

		private string _goodsmoneyname="市场价:";
		private string _incname="生产公司:";
		private string _goodsmoney2name="优惠价:";
		private string _goodsmoneyvipname="您的价格:";
		private string _stock="库存:";
		/// <summary>
		/// _abundance is the stock text shown when the stock value is "-1", and _abundance2
		/// replaces it when the stock is "0"; _abundance2 has no setter.
		/// </summary>
		private string _abundance="充足";
		private string _abundance2="不足";


		/// <summary>
		/// Styling values are copied into the markup exactly as given, so any unit or color name
		/// passes through unchanged.
		/// </summary>
		private string _border="0";
		private string _width="100%";
		private string _cellspacing="0";
		private string _cellpadding="0";
		private string _leftcolor="#ffffff";
		private string _rightcolor="#ffffff";
		private string _bordercolor="#ffffff";
		private string _leftwidth="70";
		/// <summary>
		/// Product values filled by the host before databind: the two double prices are parsed from
		/// strings, and the member price arrives as a decimal.
		/// </summary>
		double goodsmoney;
		double goodsmoney2;
		decimal goodsmoneyvip;
		string inc;
		string stocknum;
		private string _goodsno;
		//代码经过格式化，为便于阅读
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		///<summary>
		///绑定表格的边框尺寸
		///</summary>
		public string border
		{
			set
			{
				this._border=value;
			}
		}
		///<summary>
		///绑定表格的宽度
		///</summary>
		public string width
		{
			set
			{
				this._width=value;
			}
		}
		///<summary>
		///左宽度
		///</summary>
		public string leftwidth
		{
			set
			{
				this._leftwidth=value;
			}
		}
		///<summary>
		///绑定表格的间距
		///</summary>
		public string cellspacing
		{
			set
			{
				this._cellspacing=value;
			}
		}

		///<summary>
		///绑定表格的填充
		///</summary>
		public string cellpandding
		{
			set
			{
				this._cellpadding=value;
			}
		}
		///<summary>
		///绑定表格左边的颜色
		///</summary>
		public string leftcolor
		{
			set
			{
				this._leftcolor=value;
			}
		}
		///<summary>
		///绑定表格右边的颜色
		///</summary>
		public string rightcolor
		{
			set
			{
				this._rightcolor=value;
			}
		}
		///<summary>
		///绑定表格的线条颜色
		///</summary>
		public string bordercolor
		{
			set
			{
				this._bordercolor=value;
			}
		}

		///<summary>
		///绑定商品编号提示文字
		///</summary>
		public  string goodsnoname
		{
			set
			{
				this._goodsnoname=value;
			}
		}
	
		///<summary>
		///绑定商品编号
		///</summary>
		public string lanvoza_set_goodsno
		{
			set
			{
				this._goodsno=value;
			}
		}
		///<summary>
		///绑定市场价提示文字
		///</summary>
		public  string goodsmoneyname
		{
			set
			{
				this._goodsmoneyname=value;
			}
		}
		///<summary>
		///绑定优惠价提示文字
		///</summary>
		public  string goodsmoney2name
		{
			set
			{
				this._goodsmoney2name=value;
			}
		}
		///<summary>
		///绑定会员价格提示文字
		///</summary>
		public  string goodsmoneyvipname
		{
			set
			{
				this._goodsmoneyvipname=value;
			}
		}
		///<summary>
		///绑定生产公司提示文字
		///</summary>
		public  string incname
		{
			set
			{
				this._incname=value;
			}
		}
	
		public string lanvoza_set_goodsmoney
		{
			set
			{
				// double.Parse follows the current culture, so the text must match its number
				// format; "12.50" becomes 12.5 and is printed later with the currency format.
				this.goodsmoney=double.Parse(value);
			}
		}
		public string lanvoza_set_goodsmoney2
		{
			set
			{
				this.goodsmoney2=double.Parse(value);
			}
		}
		public decimal lanvoza_set_goodsmoneyvip
		{
			set
			{
				this.goodsmoneyvip=value;
			}
		}
		public string lanvoza_set_inc
		{
			set
			{
				this.inc=value;
			}
		}
		public string lanvoza_set_stocknum
		{
			set
			{
				this.stocknum=value;
			}
		}
		///<summary>
		///绑定库存的提示文字
		///</summary>
		public string stock
		{
			set
			{
				this._stock=value;
			}
		}
		///<summary>
		///绑定 充足的提示文字
		///</summary>
		public string abundance
		{
			set
			{
				this._abundance=value;
			}
		}
		/// <summary>
		/// Call this after every setter, because it reads the fields directly; inc and stocknum are
		/// trimmed, so both are expected to have been set.
		/// </summary>
		public void databind()
		{
			if (!Page.IsPostBack)
			{
						// Appending keeps any markup DIV1 already holds ahead of the table;
						// ToString("c") adds the current culture's currency symbol and its
						// decimals.
						this.DIV1.InnerHtml=
							this.DIV1.InnerHtml
							+"<table border=\""+_border+"\" width=\""+_width+"\" cellspacing=\""+_cellspacing+"\" cellpadding=\""+_cellpadding+"\" bordercolor=\""+_bordercolor+"\">"
							+"<tr>"
							+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_goodsnoname+"</td>"
							+"<td  height='25'  bgcolor='" + _rightcolor + "'>"+_goodsno+"</td>"
							+"</tr>"
							+"<tr>"
							+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_goodsmoneyname+"</td>"
							+"<td  height='25'  bgcolor='" + _rightcolor + "'><font class=goodsmoney>"+goodsmoney.ToString("c")+"</font>"
							+"</tr>";
						// A discounted price of -1 hides this row, while 0 still shows as a zero
						// price.
						if (goodsmoney2 >-1)
						{
							this.DIV1.InnerHtml=
								this.DIV1.InnerHtml
								+"<tr>"
								+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_goodsmoney2name+"</td>"
								+"<td  height='25'  bgcolor='" + _rightcolor + "'>"+goodsmoney2.ToString("c")+"</td>"
								+"</tr>";
						}
						this.DIV1.InnerHtml=
							this.DIV1.InnerHtml
							+"<tr>"
							+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_goodsmoneyvipname+"</td>"
							+"<td  height='25'  bgcolor='" + _rightcolor + "'><font class=goodsmoney2>"+goodsmoneyvip.ToString("c")+"</font></td>"
							+"</tr>";
						// The maker row is left out when inc is empty or holds only whitespace.
						if (inc.Trim()!="")
						{
							this.DIV1.InnerHtml=
								this.DIV1.InnerHtml
								+"<tr>"
								+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_incname+"</td>"
								+"<td  height='25'  bgcolor='" + _rightcolor + "'>"+inc+"</font>"
								+"</tr>";
						}
						// An empty stock value means the host chose to hide stock, so the row is
						// left out.
						if (stocknum.Trim()!="")
						{
							// "37" is shown as the number itself, "0" shows the shortage text, and
							// "-1" keeps the default text; the chosen text is written back into
							// _abundance.
							if (stocknum!="-1"&&stocknum!="0")
							{
								this._abundance=stocknum;
							}
							else if (stocknum=="0")
							{
								this._abundance=this._abundance2;
							}
							this.DIV1.InnerHtml=
								this.DIV1.InnerHtml
								+"<tr>"
								+"<td width='"+_leftwidth+"' height='25'  bgcolor='" + _leftcolor + "'>"+_stock+"</td>"
								+"<td  height='25'  bgcolor='" + _rightcolor + "'>"+_abundance+"</font>"
								+"</tr>";
						}
						// The closing tag comes after all optional rows, so the table is complete
						// whichever rows were added.
						this.DIV1.InnerHtml=
							this.DIV1.InnerHtml
							+"</table>";

			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page_Load is empty, so the table is produced only when a host calls databind.
		/// </summary>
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
