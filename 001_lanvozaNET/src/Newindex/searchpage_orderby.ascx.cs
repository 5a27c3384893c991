/*
 * Fills a drop-down with six sort-field choices labelled from the resource manager, preselects the
 * field named in the goodsorderby query string, and exposes the selected field name.
 * searchpage_setpage assigns lanvoza_set_rm before it calls lanvoza_bindlist, because the labels
 * are read from rm here. A change of choice asks the page's searchpage_setpage control to rebind
 * the list, which then reads lanvoza_get_orderby.
 */
using System;
using System.Resources;
using System.Web.UI.WebControls;

namespace lanvoza.NET.Newindex
{
	public class searchpage_orderby : lanvoza.NET.Newindex.cs.myascx
	{
		protected DropDownList userorderbylist;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public void lanvoza_bindlist()
		{
			// Items are added only on the first request of a page visit.
			if(!this.Page.IsPostBack)
			{
				//添加项
				ListItem item=new ListItem(this.rm.GetString("goodsname"),"goodsname");
				this.userorderbylist.Items.Add(item);
				// The money item's value is goodsmoney2, not goodsmoney. lanvoza_get_orderby
				// returns this value, not the label.
				item=new ListItem(this.rm.GetString("goodsmoney"),"goodsmoney2");
				this.userorderbylist.Items.Add(item);
				item=new ListItem(this.rm.GetString("goodsadio"),"goodsadio");
				this.userorderbylist.Items.Add(item);
				item=new ListItem(this.rm.GetString("goodstime"),"goodstime");
				this.userorderbylist.Items.Add(item);
				item=new ListItem(this.rm.GetString("goodsviewnum"),"goodsviewnum");
				this.userorderbylist.Items.Add(item);
				item=new ListItem(this.rm.GetString("goodsnum"),"goodsnum");
				this.userorderbylist.Items.Add(item);
				//如果查询参数为空
				if(this.Request.QueryString["goodsorderby"]==null||this.Request.QueryString["goodsorderby"]=="")
				{
					//就选择第一个，同时赋值给要搜索的数组
					this.userorderbylist.Items[0].Selected=true;
				}
				else
				{
					// An unmatched goodsorderby such as "price" leaves no explicit selection, so
					// the first item, goodsname, is used.
					if(this.userorderbylist.Items.FindByValue(this.Request.QueryString["goodsorderby"])!=null)
					{
						this.userorderbylist.Items.FindByValue(this.Request.QueryString["goodsorderby"]).Selected=true;
					}
				}

			}
		}
		public string lanvoza_get_orderby
		{
			//获取选择显示的方式
			get
			{
				return this.userorderbylist.SelectedValue;
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.userorderbylist.SelectedIndexChanged+=new System.EventHandler(this.userorderbylist_SelectedIndexChanged);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		private void userorderbylist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.Page.FindControl("searchpage_setpage")!=null)
			{
				searchpage_setpage setpage=(searchpage_setpage)this.Page.FindControl("searchpage_setpage");
				setpage.goodslistbound();
			}
		}
	}
}
