/*
 * Fills a drop-down with the two sort-direction choices, preselects the one named in the goodsdesc
 * query string, and reports the chosen value. When the user changes the choice, it asks the page's
 * searchpage_setpage control to rebind the goods list, and that rebind reads lanvoza_get_desc
 * back.
 */
using System;
using System.Resources;

namespace lanvoza.NET.Newindex
{
	public class searchpage_desc : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.DropDownList userdesclist;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public void hshop_bind_list()
		{
			if(!this.Page.IsPostBack)
			{
				// Values "0" and "1" follow the 0 ascending, 1 descending convention that
				// searchpage_setpage parses with int.Parse.
				System.Web.UI.WebControls.ListItem item=new System.Web.UI.WebControls.ListItem(this.rm.GetString("aec"),"0");
				this.userdesclist.Items.Add(item);
				item=new System.Web.UI.WebControls.ListItem(this.rm.GetString("desc"),"1");
				this.userdesclist.Items.Add(item);
				//如果查询参数为空
				if(this.Request.QueryString["goodsdesc"]==null||this.Request.QueryString["goodsdesc"]=="")
				{
					//就选择第一个，同时赋值给要搜索的数组
					this.userdesclist.Items[0].Selected=true;
				}
				else
				{
					// An unknown goodsdesc such as "5" selects nothing explicitly, so the
					// drop-down falls back to its first item, "0".
					if(this.userdesclist.Items.FindByValue(this.Request.QueryString["goodsdesc"])!=null)
					{
						this.userdesclist.Items.FindByValue(this.Request.QueryString["goodsdesc"]).Selected=true;
					}
				}

			}
		}
		public string lanvoza_get_desc
		{
			//获取选择了 由高到低 还是 由低到高
			get
			{
				return this.userdesclist.SelectedValue;
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.userdesclist.SelectedIndexChanged+=new System.EventHandler(this.userdesclist_SelectedIndexChanged);
			this.Load+=new System.EventHandler(this.Page_Load);
		}

		private void userdesclist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the page has no control with that id, the change is ignored.
			if(this.Page.FindControl("searchpage_setpage")!=null)
			{
				searchpage_setpage setpage=(searchpage_setpage)this.Page.FindControl("searchpage_setpage");
				setpage.goodslistbound();
			}
		}
	}
}
