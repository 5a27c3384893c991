/*
 * Lets an administrator tick visible gifts from lanvoza_gift and attach each one, with one amount,
 * to lanvoza_youhuigoods, then edit amounts or delete rows in a grid. The host must set isedit,
 * setyouhuiid and ispoint before Load, because Page_Load builds sqlwhere from them, and every
 * query, insert and display reads sqlwhere or moneytype. In edit mode rows belong to youhuiid with
 * thistemp=0; otherwise they belong to this session with thistemp=1. Each grid command writes to
 * the database and then rebinds through databindyouhuigoods.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Globalization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;

	/// <summary>
	///		youhui_selectgoods 的摘要说明。
	/// </summary>
	public abstract  class youhui_selectgoods : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid nowselectgift;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.DataList selectgift;
		protected System.Web.UI.WebControls.LinkButton close;
		protected System.Web.UI.WebControls.Button addgift;
		protected string tablename;
		protected string youhuiid;
		protected System.Web.UI.WebControls.TextBox money;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;

		
		/// <summary>
		/// A plain field that is not kept in view state: it starts false on every request, so the
		/// host has to set isedit again each time.
		/// </summary>
		protected bool thisedit=false;
		private string moneytype = "money";

		/// <summary>
		/// The filter set in Page_Load. It scopes the grid and the duplicate check, and the inserts
		/// are built to match it.
		/// </summary>
		protected string sqlwhere;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Edit mode filters by rule id, so youhuiid "12" gives " youhuiid=12"; add mode
			// filters by this session's temporary rows.
			if(thisedit)
			{
				sqlwhere=" youhuiid="+youhuiid;
			}
			else
			{
				sqlwhere=" sessionid='"+Session.SessionID+"' and thistemp=1";
			}
			if(!Page.IsPostBack)
			{
				this.databind();
				if(thisedit)
				{
                    this.databindyouhuigoods();
				}
			}
		}
		//读取现有礼品列表
		private void databind()
		{
						
			shopfanction thiscategory=new shopfanction();
			int a = thiscategory.fantionCompareEepeat("select top 1 id from lanvoza_gift where visible=1");
			// A result of 0 from the lookup is treated as no visible gift, so the grid is hidden
			// and a message with a link to the gift page is shown instead.
			if(a == 0)
			{
				this.nowselectgift.Visible = false;
				this.Err.Visible = true;
				this.Err.Text="当前无可用礼品,可能是没有礼品或全为隐藏.<a href='youhui_addgoods.aspx'>点击进入添加、设置</a>";
			}
			else
			{
				SqlDataReader thisProductReader=thiscategory.fanctiondatareader("select id,goodsname from lanvoza_gift where visible=1");
		
				this.selectgift.DataSource=thisProductReader;
				this.selectgift.DataBind();
                thisProductReader.Close();
			}
			
		}
		//读取优惠规则关联的礼品列表
		private void databindyouhuigoods()
		{					
			shopfanction thiscategory=new shopfanction();
			this.nowselectgift.DataSource=thiscategory.fanctiondataset("select * from lanvoza_youhuigoods where "+sqlwhere+"");
			this.nowselectgift.DataBind();
            
		}
		
		//回传值
		public string gettablename
		{
			get{return tablename;}
			set{tablename=value;}
		}
		public int getgoodsnum
		{
			get{
                return nowselectgift.Items.Count;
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
			this.nowselectgift.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowselectgift_CancelCommand);
			this.nowselectgift.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowselectgift_EditCommand);
			this.nowselectgift.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowselectgift_UpdateCommand);
			this.nowselectgift.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowselectgift_DeleteCommand);
			this.nowselectgift.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.nowselectgift_ItemDataBound);
			this.addgift.Click += new System.EventHandler(this.addgift_Click);
			this.close.Click += new System.EventHandler(this.close_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void close_Click(object sender, System.EventArgs e)
		{
			// The link caption is the toggle state: one caption hides the list and the button, and
			// any other caption shows them again.
			if(close.Text=="隐藏")
			{
				this.selectgift.Visible=false;
				this.addgift.Visible=false;
				close.Text="选择礼品";
			}
			else
			{
				this.addgift.Visible=true;
				this.selectgift.Visible=true;
				close.Text="隐藏";
			}
				
		}
        //添加礼品至银篮
		private void addgift_Click(object sender, System.EventArgs e)
		{		
			// The validators run here, and then the text is parsed in the current culture and
			// written back with "R" in the invariant culture. In a comma-decimal culture "1,5"
			// therefore becomes 1.5 in SQL, and NaN or infinity is refused because it would print
			// as a word.
			this.RangeValidator1.Validate();
			this.RequiredFieldValidator1.Validate();
			double giftmoney;
			if(this.RangeValidator1.IsValid && this.RequiredFieldValidator1.IsValid
				&& double.TryParse(money.Text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out giftmoney)
				&& !double.IsNaN(giftmoney) && !double.IsInfinity(giftmoney))
			{
				string moneyvalue=giftmoney.ToString("R", CultureInfo.InvariantCulture);
				this.Err.Visible=false;
				shopfanction thiscategory=new shopfanction();
				foreach(DataListItem itm2 in this.selectgift.Items)
				{
					// Assumes the item template puts the CheckBox at index 1, with its Text
					// holding the gift id.
					CheckBox cb = (CheckBox)itm2.Controls[1];  
					if(cb.Checked)
					{
						int a = thiscategory.fantionCompareEepeat("select id from lanvoza_youhuigoods where goodsid='"+cb.Text+"' and "+sqlwhere);
						if(a == 0)
						{//不存在
							if(thisedit)
							{//编辑
								// An edit-mode row is permanent (thistemp=0) and tied to youhuiid;
								// the add-mode insert below omits youhuiid and sets thistemp=1 so
								// that it matches that mode's filter.
								thiscategory.fanctiondatabase("insert into lanvoza_youhuigoods (youhuiid,sessionid,goodsid,thistemp,"+moneytype+") values ("+youhuiid+",'"+Session.SessionID+"',"+cb.Text+",0,"+moneyvalue+")");
							}
							else
							{//添加
								thiscategory.fanctiondatabase("insert into lanvoza_youhuigoods (sessionid,goodsid,thistemp,"+moneytype+") values ('"+Session.SessionID+"',"+cb.Text+",1,"+moneyvalue+")");
							}
						}
						else
						{
							// A duplicate only sets the message; the loop goes on and still
							// inserts the other ticked gifts.
							Err.Visible=true;
							Err.Text="您此次添加的礼品中有一项或多项己在数据库中存在，不能重复添加";
						}
					}
					this.databindyouhuigoods();
				}
			}
		}
       //编辑优惠项目列表项
		private void nowselectgift_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DataRowView rowView = (DataRowView) e.Item.DataItem;
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{	
				shopfanction thiscategory=new shopfanction();
				// The hyperlink cell arrives holding the gift id, which becomes the link target;
				// its text is then swapped for the gift name looked up by that id.
				HyperLink lb= (HyperLink)e.Item.Cells[1].Controls[0];
				lb.NavigateUrl="../viewyouhui.aspx?id="+lb.Text;
				lb.Text=thiscategory.fantionGetvalue("select goodsname from lanvoza_gift where id="+lb.Text+"");
				e.Item.Cells[2].Text = rowView[this.moneytype].ToString();

			}

			if(e.Item.ItemType==ListItemType.EditItem)
			{
				LinkButton lb= (LinkButton)e.Item.Cells[3].Controls[0];
				// Lets this button post back without the money validators blocking it.
				lb.CausesValidation=false;
				TextBox box =(TextBox)e.Item.Cells[2].Controls[0];
				box.Text=rowView[this.moneytype].ToString();
			}
		}
        //删除已选择的项目
		private void nowselectgift_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			shopfanction thiscategory=new shopfanction();
			thiscategory.fanctiondatabase("delete lanvoza_youhuigoods where id="+e.Item.Cells[0].Text+"");
			this.databindyouhuigoods();
		}
        //编辑优惠项目列表
		private void nowselectgift_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			nowselectgift.EditItemIndex=e.Item.ItemIndex;
			this.databindyouhuigoods(); 
		}
        //编辑优惠项目取消
		private void nowselectgift_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			nowselectgift.EditItemIndex=-1;
			this.databindyouhuigoods(); 
		}
        //编辑优惠项目
		private void nowselectgift_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			TextBox box =(TextBox)e.Item.Cells[2].Controls[0];
			if(hishopcheck.hishopcheck_isdouble(box.Text.Trim()))
			{
				double k=Convert.ToDouble(box.Text.Trim());
				// Once parsed, 3.5 is written back as the trimmed text and edit mode closes; a
				// value below zero leaves the row in edit mode with an error.
				if(k>=0)
				{			
					this.Err.Visible=false;
					shopfanction thiscategory=new shopfanction();
					thiscategory.fanctiondatabase("update lanvoza_youhuigoods set "+this.moneytype+"="+box.Text.Trim()+" where id="+e.Item.Cells[0].Text+"");		
					nowselectgift.EditItemIndex=-1;
					this.databindyouhuigoods(); 
				}
				else
				{
					this.Err.Visible=true;
					this.Err.Text="修改后礼品价应大于或等于0";
				}
			}
			else
			{
				this.Err.Visible=true;
				this.Err.Text="修改后礼品价应为一个数字";
			}
		}
		
		//编辑
		public bool isedit
		{
			get{return thisedit;}
			set{thisedit=value;}
		}
		//优惠规则ID
		public string setyouhuiid
		{
			set{youhuiid=value;}
		}
		//币种选择
		public bool ispoint
		{
			set
			{
				if(value)
				{
					moneytype="point";
				}
				else
				{
					moneytype="money";
				}
			}
		}
	}
}
