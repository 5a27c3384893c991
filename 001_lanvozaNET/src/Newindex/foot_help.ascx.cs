/*
 * Renders a two-level help menu. The visible lanvoza_help classes are loaded once into a DataSet
 * that feeds both Repeater2 and DataList1. As each DataList1 item binds, its nested Repeater1 is
 * filled with the visible lanvoza_helpxx titles of that class. The myshop field is created in
 * Page_Load and reused by the item handler, so Load must run before binding. The string properties
 * only hold table styling values, and icon turns a path into img markup.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    /// <summary>
    ///		foot_help 的摘要说明。
    /// </summary>
    public class foot_help : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater DataList1;
        protected System.Web.UI.WebControls.Repeater Repeater2;
        /// <summary>
        /// Shared by Page_Load and DataList1_ItemDataBound, and null until Page_Load assigns it.
        /// </summary>
        lanvoza.NET.shop.shopfanction myshop;
        string _border="1";
        public string border
        {
            get
            {
                return _border;
            }
            set
            {
                _border=value;
            }
        }
        string _width="100%";
        public string width
        {
            get
            {
                return _width;
            }
            set
            {
                _width=value;
            }
        }
        string _cellspacing="0";
        public string cellspacing
        {
            get
            {
                return _cellspacing;
            }
            set
            {
                _cellspacing=value;
            }
        }
        string _cellpadding="0";
        public string cellpandding
        {
            get
            {
                return _cellpadding;
            }
            set
            {
                _cellpadding=value;
            }
        }
        string _topcolor="";
        public string topcolor
        {
            get
            {
                return _topcolor;
            }
            set
            {
                _topcolor=value;
            }
        }
        string _footcolor="";
        public string footcolor
        {
            get
            {
                return _footcolor;
            }
            set
            {
                _footcolor=value;
            }
        }
        string _bordercolor="#d3d3d3";
        public string bordercolor
        {
            get
            {
                return _bordercolor;
            }
            set
            {
                _bordercolor=value;
            }
        }
        /// <summary>
        /// Starts as a middle-dot text bullet. After icon is set it holds full img markup instead
        /// of the given path.
        /// </summary>
        string imageurl="·";
        public string icon
        {
            get
            {
                return imageurl;
            }
            set
            {
                // The getter returns this markup, not the value given. Setting "~/images/a.gif" in
                // an application rooted at /app reads back as <img src='/app/images/a.gif'>.
                imageurl="<img src='"+Page.ResolveUrl(value)+"'>" ;
            }
        }
		/// <summary>
		/// Has no IsPostBack check, so the data is queried and bound again on every request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			myshop=new lanvoza.NET.shop.shopfanction();
			DataSet MyDataSet=myshop.fanctiondataset("select id,helpclass from lanvoza_help where visible=1");
			Repeater2.DataSource =MyDataSet;
			Repeater2.DataBind();
			// Uses the same DataSet as Repeater2. Binding raises ItemDataBound once per class row,
			// and that handler fills the nested repeater.
			DataList1.DataSource =MyDataSet;
			DataList1.DataBind();
			// Control.DataBind evaluates the markup's binding expressions and also binds the child
			// repeaters again, so ItemDataBound runs a second time for each class.
			DataBind();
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
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// Header, footer and separator items carry no data row, so only Item and
			// AlternatingItem are handled.
			if ((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				Repeater Repeater=(Repeater)e.Item.FindControl("Repeater1");
				// The cast holds because the source is a DataSet. A data reader source would give
				// DbDataRecord instead.
				DataRowView DataReview=(DataRowView)e.Item.DataItem;
				string id=DataReview.Row["id"].ToString();
				// Runs one query per class. A class with no visible detail rows gets an empty
				// nested repeater.
				System.Data.SqlClient.SqlDataReader mydataread=myshop.fanctiondatareader("select id,helpbiaoti from lanvoza_helpxx where helpclassid="+id+" and visible=1") ;
				Repeater.DataSource=mydataread;
				Repeater.DataBind();
				mydataread.Close();
			}

		}
    }
}
