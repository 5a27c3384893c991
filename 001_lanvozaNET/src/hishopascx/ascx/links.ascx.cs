/*
 * Lists the visible lanvoza_links rows in DataList1 on the first request. The ItemDataBound
 * handler turns each row into markup by linkstype: 0 gives a text link, 1 an image link and 2 a
 * Flash embed, the last two built by hishopcheck helpers. Relative image and target paths are
 * resolved from the application root before use. fangxiang and listnum set the list layout.
 */
namespace lanvoza.NET.hishopascx.ascx
{
	using System;
	using System.Data.Common;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    /// <summary>
    ///		links 的摘要说明。
    /// </summary>
    public class links : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataList DataList1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
				System.Data.SqlClient.SqlDataReader MyDataRead;
				// Every column is selected because the item handler reads linkspresent, linksuri,
				// linkswidth, linkshigh, linkstitle and linkstype by name.
				MyDataRead=myshop.fanctiondatareader("select * from lanvoza_links where visible=1");
				DataList1.DataSource=MyDataRead;
				DataList1.DataBind();
				// By the time the reader is closed, ItemDataBound has already run for every row.
				MyDataRead.Close();
			}
		}
		/// <summary>
		/// 横排还是竖排
		/// </summary>
		public int fangxiang
		{
			set
			{
				// Only 1 gives horizontal, and any other value gives vertical.
				if (value==1)
				{
					this.DataList1.RepeatDirection=System.Web.UI.WebControls.RepeatDirection.Horizontal;
				}
				else
				{
					this.DataList1.RepeatDirection=System.Web.UI.WebControls.RepeatDirection.Vertical;
				}
			}
		}
        /// <summary>
        /// 列数
        /// </summary>
        public int listnum
        {
            get
            {
                // Reads back whatever RepeatColumns currently holds, 0 unless it has been set.
                return DataList1.RepeatColumns;
            }
            set
            {
                this.DataList1.RepeatColumns = value;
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
			this.DataList1.ItemDataBound += new DataListItemEventHandler(DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
		{
			// DataItem is a DbDataRecord because the list is bound from a SqlDataReader. A DataSet
			// source would give DataRowView and break this cast.
			DbDataRecord MyRead=(DbDataRecord)e.Item.DataItem;
			Label Label1;
            string present = MyRead["linkspresent"].ToString();
            if (present.Length > 7 && !present.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !present.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                present = ResolveUrl("~/" +present);
            }
            string uri = MyRead["linksuri"].ToString();
            if (uri.Length > 7 && !uri.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !uri.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                uri = ResolveUrl("~/" + uri);
            }
			// These direct casts need int columns, and a DBNull value throws InvalidCastException.
			int width=(int)MyRead["linkswidth"];
			int high=(int)MyRead["linkshigh"];
			string title=MyRead["linkstitle"].ToString();
			int type=(int)MyRead["linkstype"];
			Label1=(Label)e.Item.FindControl("links");
			// Any linkstype other than 0, 1 or 2 leaves the label with its markup text.
			switch(type)
			{
				case 0:
                    // Type 0 uses the raw column values, not the resolved present and uri strings.
                    Label1.Text = "<a href='" + MyRead["linksuri"].ToString() + "'target=_blank>" + MyRead["linkspresent"] + "</a>";
					break;
				case 1:
					
                    // Type 1 passes the resolved image path, size, resolved target and title to
                    // the image helper.
                    Label1.Text =lanvoza.NET.check.hishopcheck.hishopconver_db2Image(present,width,high,uri,title,true,true);
					break;
				case 2:
                    // Type 2 passes only the resolved present path and the size to the Flash
                    // helper.
                    Label1.Text = lanvoza.NET.check.hishopcheck.hishopconver_db2falsh(present, width, high);
					break;
			}
		}
    }
}
