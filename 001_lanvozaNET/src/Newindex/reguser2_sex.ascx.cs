/*
 * Builds a two-choice radio list and lets the host page set the layout direction, the column count
 * and the selected value. Item labels come from the man and woman properties, which fall back to
 * the inherited resource manager when they are not overridden. Because lanvoza_bind_list reads
 * those labels when it creates the items, overrides or resources must be in place before it runs.
 */
using System;
using System.Resources;

namespace lanvoza.NET.Newindex
{
	public class reguser2_sex : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

		/// <summary>
		/// Empty means not overridden; the getter then falls back to the sex1 resource string.
		/// </summary>
		private string _man="";
		private string _woman="";

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		//初始化并且绑定数据
		public void lanvoza_bind_list()
		{
			if(!this.Page.IsPostBack)
			{
				// Item values are "0" for the man label and "1" for the woman label.
				// lanvoza_get_set_sex reads and writes these values, not the labels.
				this.RadioButtonList1.Items.Add(new System.Web.UI.WebControls.ListItem(this.man,"0"));
				this.RadioButtonList1.Items.Add(new System.Web.UI.WebControls.ListItem(this.woman,"1"));
				// The first item starts selected, so SelectedValue is "0" until the user or the
				// setter changes it.
				this.RadioButtonList1.SelectedIndex=0;
				//水平显示
				this.RadioButtonList1.RepeatDirection=System.Web.UI.WebControls.RepeatDirection.Horizontal;

			}
		}

		//获取男
		public string man
		{
			get
			{
				// Setting man back to "" brings back the resource label.
				if(this._man=="")
				{
					return this.rm.GetString("sex1");
				}
				return this._man;
			}
			set
			{
				this._man=value;
			}
		}

		//获取女
		public string woman
		{
			get
			{
				if(this._woman=="")
				{
					return this.rm.GetString("sex2");
				}
				return this._woman;
			}
			set
			{
				this._woman=value;
			}
		}

		//设置方向
		public int fangxiang
		{
			set
			{
				// Only 1 gives a horizontal layout; 0, 2 or any other number gives a vertical one.
				if(value==1)
				{
					this.RadioButtonList1.RepeatDirection=System.Web.UI.WebControls.RepeatDirection.Horizontal;
				}
				else
				{
					this.RadioButtonList1.RepeatDirection=System.Web.UI.WebControls.RepeatDirection.Vertical;
				}
			}
		}

		//设置个数
		public int listnum
		{
			set
			{
				this.RadioButtonList1.RepeatColumns=value;
			}
		}

		//从新设置获取选择的人物
		public string lanvoza_get_set_sex
		{
			get
			{
				return this.RadioButtonList1.SelectedValue;
			}
			set
			{
				// A value with no matching item, such as "2", leaves the current selection as it
				// was.
				System.Web.UI.WebControls.ListItem item=this.RadioButtonList1.Items.FindByValue(value);
				//清空
				if(item!=null)
				{
					// Clears the previous selection first, so only the found item ends up
					// selected.
					this.RadioButtonList1.SelectedIndex=-1;
					this.RadioButtonList1.Items.FindByValue(value).Selected=true;
				}
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load+=new System.EventHandler(this.Page_Load);
		}
	}
}
