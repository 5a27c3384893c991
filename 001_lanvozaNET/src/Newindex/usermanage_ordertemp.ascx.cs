/*
 * Shows the signed-in user's lanvoza_orderitem rows with gwctype 1 in a paged DataGrid with a
 * check box per row. Checked rows can be passed to shopgwc.addgoodstogwc or deleted, each from
 * either a text button or an image button; which one of each pair shows depends on whether image
 * or image2 holds a URL. A single row can also be deleted through the grid's delete command. Every
 * delete goes through deleteuseritem, which parses the id and limits the delete to the session
 * user's rows.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	/// <summary>
	///		usermanage 的摘要说明。
	/// </summary>
	public class usermanage_ordertemp : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button deleteitem;
		protected System.Web.UI.WebControls.Button additem2gwc;
		/// <summary>
		/// Cell 0 holds the check box as its second control, cell 1 the item id, cell 2 the value
		/// passed to addgoodstogwc and cell 5 the delete link.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid orderlist;
		shopfanction myshop;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
		usermanage_err ue;

		/// <summary>
		/// The setter resolves the URL against the page at once, so any non-empty value makes
		/// Page_Load show ImageButton1 instead of additem2gwc.
		/// </summary>
		public string image
		{
			get
			{
				return theimage;
			}
			set
			{
				theimage=this.Page.ResolveUrl(value);				
			}
		}
        
		public string image2
		{
			get
			{
				return theimage2;
			}
			set
			{
				theimage2=this.Page.ResolveUrl(value);				
			}
		}
		
		/// <summary>
		/// Empty by default, which keeps the text buttons visible.
		/// </summary>
		private string theimage="";
		private string theimage2="";


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if(Session["userid"]!=null&&Session["id"]!=null&&Session["isok"].ToString()=="ok")
			{
				// Created on every request because the postback handlers query through it.
				myshop=new shopfanction();
				lanvoza_bind_rm("usermanage_ordertemp_lanvoza",typeof(usermanage_ordertemp).Assembly);
				
				if(this.Page.FindControl("usermanage_err")!=null)
				{
					ue=(usermanage_err)this.Page.FindControl("usermanage_err");
				}

				if(!IsPostBack)
				{
					orderlist.Columns[2].HeaderText=rm.GetString("datagrid_head_2");
					orderlist.Columns[3].HeaderText=rm.GetString("datagrid_head_3");
					orderlist.Columns[4].HeaderText=rm.GetString("datagrid_head_4");
					this.DataBind();
					// Added on first load only; the button's attributes persist in view state.
					deleteitem.Attributes.Add("onclick","return confirm('"+rm.GetString("deleteitem_alert")+"')");

					bindlist();
					if(theimage=="")
					{
						additem2gwc.Visible=true;
						ImageButton1.Visible=false;
					}
					else
					{
						additem2gwc.Visible=false;
						ImageButton1.Visible=true;
					}
					if(theimage2=="")
					{
						deleteitem.Visible=true;
						ImageButton2.Visible=false;
					}
					else
					{
						deleteitem.Visible=false;
						ImageButton2.Visible=true;
					}
				}
			}
			else
			{
				Response.Redirect("loggin.aspx?ReturnUrl=usermanage_ordertemp.aspx",true);//跳转到登陆页面
			}
		}

		private void bindlist()
		{
			// Same custom paging as the order list: page 1 with PageSize 10 starts at row 10.
			orderlist.VirtualItemCount=int.Parse(myshop.fantionGetvalue("select count(*) from lanvoza_orderitem where userid='"+Session["userid"].ToString()+"' and gwctype=1"));
			int no=0;
			int pages=orderlist.PageSize;
			no=orderlist.CurrentPageIndex*pages;

			DataSet ds=myshop.fanctionN2Ndataset("select id,goodsid,goodsname,addtime from lanvoza_orderitem  where userid='"+Session["userid"].ToString()+"'  and gwctype=1 order by id desc",no,pages);
			
		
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
			this.orderlist.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.orderlist_PageIndexChanged);
			this.orderlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.orderlist_DeleteCommand);
			this.orderlist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.orderlist_ItemDataBound);
			this.additem2gwc.Click += new System.EventHandler(this.additem2gwc_Click);
			this.deleteitem.Click += new System.EventHandler(this.deleteitem_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void orderlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cell 1 holds the item id; the rebind removes the deleted row from view.
			deleteuseritem(e.Item.Cells[1].Text);
			if(ue!=null)
			{
				ue.lanvoza_set_err=rm.GetString("delok");
			}
			bindlist();
		}

		private void orderlist_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType ==ListItemType.Item|| e.Item.ItemType==ListItemType.AlternatingItem )
			{
				// The confirm prompt lets the browser cancel the click before the delete command
				// posts back.
				LinkButton lb2=(LinkButton)e.Item.Cells[5].Controls[0];
				lb2.Text=rm.GetString("datagrid_del");
				lb2.Attributes.Add("onclick","return confirm('"+rm.GetString("datagrid_del_alert")+"')");
			}
		}

		private void additem2gwc_Click(object sender, System.EventArgs e)
		{
			additem2gwc_click();
		}
		/// <summary>
		/// Counts checked rows and passes each row's cell 2 text to addgoodstogwc; zero checked
		/// rows shows err_3, otherwise err_1. The grid is not rebound here.
		/// </summary>
		private void additem2gwc_click()
		{
			CheckBox cb;
			lanvoza.NET.gwc.shopgwc mygwc=new lanvoza.NET.gwc.shopgwc();
			int no=0;
			foreach(DataGridItem dgi in orderlist.Items)
			{
				cb=(CheckBox)dgi.Cells[0].Controls[1];
				if(cb.Checked)
				{
					no++;
					mygwc.addgoodstogwc(dgi.Cells[2].Text.Trim(),"");
				}
			}
			if(no==0)
			{
				if(ue!=null)
				{
					ue.lanvoza_set_err=rm.GetString("err_3");
				}
			}	
			else
			{
				if(ue!=null)
				{
					ue.lanvoza_set_err=rm.GetString("err_1");
				}
			}
		}

		private void deleteitem_Click(object sender, System.EventArgs e)
		{
			deleteitem_click();
		}
		/// <summary>
		/// Deletes each checked row, then shows err_2 and rebinds; err_2 is shown even when no row
		/// was checked.
		/// </summary>
		private void deleteitem_click()
		{
			CheckBox cb;
			foreach(DataGridItem dgi in orderlist.Items)
			{
				cb=(CheckBox)dgi.Cells[0].Controls[1];
				if(cb.Checked)
				{
					deleteuseritem(dgi.Cells[1].Text);
				}
			}

			if(ue!=null)
			{
				ue.lanvoza_set_err=rm.GetString("err_2");
			}
			bindlist();
		}
		/// <summary>
		/// Ids that fail to parse are skipped without a message; the userid condition restricts the
		/// delete to the session user's rows.
		/// </summary>
		private void deleteuseritem(string itemid)
		{
			long id;
			if(long.TryParse(itemid.Trim(),out id))
			{
				myshop.fanctiondatabase("delete lanvoza_orderitem where id="+id.ToString()+" and userid='"+Session["userid"].ToString()+"'");
			}
		}
		private void orderlist_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			orderlist.CurrentPageIndex=e.NewPageIndex;
			bindlist();
		}

        /// <summary>
        /// Same action as additem2gwc for the image variant.
        /// </summary>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            additem2gwc_click();
        }

        private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Same action as deleteitem for the image variant.
            deleteitem_click();
        }
	}
}
