/*
 * Shows a logged-in user's lanvoza_orderitem rows with gwctype=1 one page at a time, and lets the
 * user move ticked rows to the cart or delete them. Page_Load checks the session and redirects to
 * loggin.aspx when it fails. On first load it sets the stylesheet, the title and the delete
 * confirmation, then calls bindlist. The delete handlers rebind the list afterwards, while adding
 * to the cart leaves the list unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_ordertemp 的摘要说明。
	/// </summary>
	public class usermanage_ordertemp : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label userID;
		protected System.Web.UI.WebControls.Label id;
		protected System.Web.UI.WebControls.DataGrid orderlist;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.WebControls.Button deleteitem;
		protected System.Web.UI.WebControls.Button additem2gwc;
        protected System.Web.UI.HtmlControls.HtmlGenericControl css;
        protected System.Web.UI.HtmlControls.HtmlTable allpage;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["userid"]!=null&&Session["id"]!=null&&Session["isok"].ToString()=="ok")
			{
				if(!Page.IsPostBack)
				{
                    //css
                    string sls = System.Configuration.ConfigurationSettings.AppSettings["-1"];
					ctables table=new ctables();
                    // The value read under the appSettings key "-1" and the file name are passed
                    // to lanvoza_GetStylePath, and its result becomes the path under style/.
                    sls = table.lanvoza_GetStylePath(sls, "GMycss.css");
                    css.InnerHtml = "<LINK href=\"style/" + sls + "\" type=\"text/css\" rel=\"stylesheet\">";
					userID.Text=Session["userid"].ToString();
					titli.InnerHtml="<title>"+System.Configuration.ConfigurationSettings.AppSettings["shopname"]+" - 用户管理 - 暂存区</title>";
					// The onclick returns the result of the script call, so a false result cancels
					// the postback.
					deleteitem.Attributes.Add("onclick","return confire('确实要删除这些收藏的商品吗')");
					bindlist();
				}
			}
			else
			{
				Response.Redirect ("loggin.aspx?ReturnUrl=usermanage_ordertemp.aspx",true);		
			}
		}
		private void bindlist()
		{
			shopfanction fanction=new shopfanction();
			string userid=Session["userid"].ToString().Replace("'","''");
			// With custom paging the grid uses VirtualItemCount, the total count of the user's
			// rows, to build its pager while holding only one page of data.
			orderlist.VirtualItemCount=int.Parse(fanction.fantionGetvalue("select count(*) from lanvoza_orderitem where userid='"+userid+"' and gwctype=1"));
			int pagenum;
			int pagetwise=orderlist.PageSize;
			// The offset is page index times page size; page 2 with a PageSize of 10 gives 20,
			// which is passed to fanctionN2Ndataset together with the size.
			pagenum=orderlist.CurrentPageIndex*pagetwise;

			DataSet ds=fanction.fanctionN2Ndataset("select id,goodsid,goodsname,addtime from lanvoza_orderitem  where userid='"+userid+"'  and gwctype=1 order by id desc",pagenum,pagetwise);
			orderlist.DataSource=ds;
			orderlist.DataBind();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.orderlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_DeleteCommand);
			this.orderlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.orderlist_ItemDataBound);
			this.additem2gwc.Click += new System.EventHandler(this.additem2gwc_Click);
			this.deleteitem.Click += new System.EventHandler(this.deleteitem_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void additem2gwc_Click(object sender, System.EventArgs e)
		{
			CheckBox cb;
			lanvoza.NET.gwc.shopgwc gwc=new lanvoza.NET.gwc.shopgwc();
			foreach(DataGridItem dgi in orderlist.Items)
			{
				// The CheckBox must sit at index 1 of the first cell's controls; any other layout
				// makes the cast throw.
				cb=(CheckBox)((System.Web.UI.WebControls.TableRow)dgi).Cells[0].Controls[1];
				if(cb.Checked)
				{
					// The text of cell 2 is passed as the goods id, with an empty second argument.
					gwc.addgoodstogwc(((System.Web.UI.WebControls.TableRow)dgi).Cells[2].Text.Trim(),"");
				}
			}
			Err.Visible=true;
			Err.Text="添加选定的商品到购物车完成!";
		}

		private void deleteitem_Click(object sender, System.EventArgs e)
		{
			CheckBox cb;
			shopfanction fantion=new shopfanction();

			foreach(DataGridItem dgi in orderlist.Items)
			{
				cb=(CheckBox)((System.Web.UI.WebControls.TableRow)dgi).Cells[0].Controls[1];
				if(cb.Checked)
				{
					// Cell 1 holds the row id, which is placed unquoted in the delete.
					fantion.fanctiondatabase("delete lanvoza_orderitem where id="+((System.Web.UI.WebControls.TableRow)dgi).Cells[1].Text);
				}
			}
			Err.Visible=true;
			Err.Text="删除选定的暂存区商品完成!";
			bindlist();
		}

		private void orderlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction fantion=new shopfanction();
			fantion.fanctiondatabase("delete lanvoza_orderitem where id="+e.Item.Cells[1].Text);
			Err.Visible=true;
			Err.Text="删除成功!";
			bindlist();
		}

		private void orderlist_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// The sixth cell's first control is the row's delete LinkButton; when confirm
				// returns false, DeleteCommand is not raised.
				LinkButton lb=(LinkButton)e.Item.Cells[5].Controls[0];
				lb.Attributes.Add ("onclick","return confirm('确实要删除此暂存区商品吗?')");
			}
		}
	}
}
