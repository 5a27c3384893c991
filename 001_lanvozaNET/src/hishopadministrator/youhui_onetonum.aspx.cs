namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	/// Page for lanvoza_youhui rows with youhuitype 1: lists them in DataGrid3, edits and deletes
	/// them inline, and adds new ones together with their goods and scope rows.
	/// </summary>
	public class youhui_onetonum : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button addyouhui;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.DataGrid DataGrid3;
		protected System.Web.UI.WebControls.Label Label5;
		protected select_datetime Select_datetime1;
		protected adminclassgoods2db Adminclassgoods2db1;
		protected youhui_selectgoods Youhui_selectgoods1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, not just the first, so the selector has its table name on
			// postbacks as well.
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			if(!this.Page.IsPostBack)
			{
				// The grid and the selector's start settings are only set up on first load.
				databind2();
				Adminclassgoods2db1.baohanxiaji=true;
				Adminclassgoods2db1.baohanxiajiChange=false;
				Adminclassgoods2db1.all= 1;
				Adminclassgoods2db1.index=0;
				Adminclassgoods2db1.goodstype=1;
				Adminclassgoods2db1.goodstype2=1;
				Adminclassgoods2db1.goodstype3=1;
				Adminclassgoods2db1.goods=1;
			}
		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.DataGrid3.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}



		/// <summary>
		/// Reloads the type 1 rows and rebinds DataGrid3. It is called after every EditItemIndex
		/// change, because the grid shows the new mode only after it is rebound. The DataSet is
		/// disposed once DataBind has run.
		/// </summary>
		private void databind2()
		{
			lanvoza.NET.shop.shopfanction shop1=new lanvoza.NET.shop.shopfanction();
			System.Data.DataSet mydataset2=shop1.fanctiondataset("select * from lanvoza_youhui where youhuitype=1");
			this.DataGrid3.DataSource=mydataset2.Tables[0];
			this.DataGrid3.DataBind();
			mydataset2.Dispose();
		}
		public void datagrid2_edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)   
		{   
			// Rebinding renders this row with its edit template.
			this.DataGrid3.EditItemIndex = (int)(e.Item.ItemIndex);   
			databind2();   
		}   
		public void datagrid2_cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)   
		{   
			// -1 means no row is in edit mode.
			this.DataGrid3.EditItemIndex = -1;   
			databind2();   
		}   

		

		/// <summary>
		/// Checks every field on its own and adds each failure to Label5, so all problems show at
		/// once. The row is written only when all five flags are true.
		/// </summary>
		public void datagrid2_update(object sender, DataGridCommandEventArgs e)   
		{   
			Label5.Visible=false;
			Label5.Text="";
			bool ispass;
			///xiaopin更改后商品名
			bool ispass2;
			///youhuimoney金额
			bool ispass3;
			///更改后的起始时间
			bool ispass4;
			///更改后的终止时间
			bool ispass5=false;
			
			///判断product名是否为空
			System.Web.UI.WebControls.TextBox t;
			t=new System.Web.UI.WebControls.TextBox();
			// The name box is the first control in column 1. This index has to match the grid
			// markup.
			t=(System.Web.UI.WebControls.TextBox)e.Item.Cells[1].Controls[0];
			if(t.Text=="")
			{
				Label5.Visible=true;
				Label5.Text+="更改后的商品名不能为空<br>";
				ispass=false;
			}
			else
			{
				ispass=true;
			}

			///判断youhuimoney是否为空并且为mox
			System.Web.UI.WebControls.TextBox t2;
			t2=new System.Web.UI.WebControls.TextBox();
			t2=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox1");

			try
			{
				System.Convert.ToDouble(t2.Text);
				ispass2=true;
			}
			catch
			{
				ispass2=false;
				Label5.Visible=true;
				Label5.Text+="更改后的金额不能为空并且必须为一个数字<br>";
			}


			///判断起始时间是否为时间
			System.Web.UI.WebControls.TextBox t3;
			t3=new System.Web.UI.WebControls.TextBox();
			t3=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox2");
			try
			{
				
				System.Convert.ToDateTime(t3.Text);
				ispass3=true;
			}
			catch
			{
				ispass3=false;
				Label5.Visible=true;
				Label5.Text+="更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}

			///判断终止时间是否为时间
			System.Web.UI.WebControls.TextBox t4;
			t4=new System.Web.UI.WebControls.TextBox();
			t4=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox3");
			try
			{
				
				System.Convert.ToDateTime(t4.Text);
				ispass4=true;
			}
			catch
			{
				ispass4=false;
				Label5.Visible=true;
				Label5.Text+="更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}

			///比较时间
			if(ispass3)
			{
				if(ispass4)
				{
					if(System.Convert.ToDateTime(t3.Text)<System.Convert.ToDateTime(t4.Text))
					{
						ispass5=true;
					}
					else
					{
						ispass5=false;
						Label5.Visible=true;
						Label5.Text+="更改后的起始时间必须要比更改后的终止时间早";
					}

				}
			}


			System.Web.UI.WebControls.DropDownList myDrop;
			myDrop=(System.Web.UI.WebControls.DropDownList)e.Item.FindControl("DropDownList1");
			// This is parsed before the checks. The values are "0" or "1", matching the mapping in
			// DataGrid2_ItemDataBound.
			int youhuizengsongtype=System.Convert.ToInt32(myDrop.SelectedItem.Value);

			if(ispass)
			{
				if(ispass2)
				{
					if(ispass3)
					{
						if(ispass4)
						{
							if(ispass5)
							{
								
								lanvoza.NET.shop.shopfanction myshopfanction1=new lanvoza.NET.shop.shopfanction();
								string str2;
								// The parsed dates are turned back into text with the current
								// culture's default format before they go into the SQL.
								string youhuitime2=System.Convert.ToDateTime(t3.Text).ToString();
								string youhuitime4=System.Convert.ToDateTime(t4.Text).ToString();
								// Single quotes in the name are doubled. The row id comes from the
								// text of cell 0.
								str2=myshopfanction1.fanctiondatabase("update  lanvoza_youhui set youhuiname='"+t.Text.Replace("'","''")+"',youhuimoney="+System.Convert.ToDouble(t2.Text)+",youhuitime='"+youhuitime2+"',youhuitime2='"+youhuitime4+"',youhuizengsongtype="+youhuizengsongtype+" where id="+e.Item.Cells[0].Text+"");
								// fanctiondatabase returns "ok" on success and an error text
								// otherwise. That text is shown as it is.
								if(str2!="ok")
								{
									Label5.Visible=true;
									Label5.Text="在更改到数据库时现了以下错误："+"<br>"+str2;
								}
								// The grid leaves edit mode and rebinds whether the update
								// succeeded or not.
								this.DataGrid3.EditItemIndex = -1; 
								databind2(); 
							}
						}
					}
				}
			}
		}   


		public void datagrid2_del(object sender, DataGridCommandEventArgs e)   
		{   
			Label5.Visible=true;
			// A row in edit mode cannot be deleted. The user has to cancel first.
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				Label5.Text="在编辑状态下不允许删除,请先退出编辑状态";
				return;
			}
			lanvoza.NET.shop.shopfanction myshopfanction1=new lanvoza.NET.shop.shopfanction();
			
			string str2;
			// Only the lanvoza_youhui row is deleted here.
			str2=myshopfanction1.fanctiondatabase("delete lanvoza_youhui where id="+e.Item.Cells[0].Text+"");
			if(str2!="ok")
			{
				Label5.Text="在删除时出现以下错误："+"<br>"+str2;
				return;
			}
			Label5.Text="删除成功";
			databind2();
		}
		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// drv is null for header and footer items. It is read only in the EditItem branch.
			System.Data.DataRowView drv=(System.Data.DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)   
			{ 
				System.Web.UI.WebControls.Label tmplabel1;
				tmplabel1=(System.Web.UI.WebControls.Label)e.Item.Cells[5].Controls[1];
				// A stored "0" gets the first label text. Any other value gets the second.
				if(tmplabel1.Text=="0")
				{
					tmplabel1.Text="全部赠送";
				}
				else
				{
					tmplabel1.Text="只选其一";
				}
				System.Web.UI.WebControls.LinkButton b;
				// The delete button is the first control in column 8. Returning false from confirm
				// cancels the postback.
				b=(System.Web.UI.WebControls.LinkButton)e.Item.Cells[8].Controls[0];
				b.Attributes.Add("onclick","return confirm('确定要删除吗?')");
			}

			if(e.Item.ItemType==ListItemType.EditItem)
			{
				System.Web.UI.WebControls. DropDownList myDrop;
				// Dropdown index 0 stands for mode "0" and index 1 for any other value, so the
				// item order in the markup must follow this.
				myDrop=(System.Web.UI.WebControls.DropDownList)e.Item.Cells[5].Controls[1];

				if(drv["youhuizengsongtype"].ToString()=="0")
				{
					myDrop.SelectedIndex=0;
				}
				else
				{
					myDrop.SelectedIndex=1;
				}
				
			}

		}
		/// <summary>
		/// Err.Text being empty is the only gate for the insert, so every failed check has to
		/// append text.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			Err.Visible=true;
			Err.Text="";
			if(Youhui_selectgoods1.getgoodsnum<1)
			{
				Err.Text+="至少应添加一个礼品<br>";
			}
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			double youhuimoneyvalue;
			// The invariant culture accepts "12.5" on any server culture. Writing it back with the
			// same culture keeps the dot in the SQL, so 12.5 becomes "12.5".
			if(!double.TryParse(youhuimoney.Text,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out youhuimoneyvalue))
			{
				Err.Text+="金额必须为一个数字<br>";
			}
			if(Err.Text=="")
			{
				
				///youhuiname
				string youhuiname2=youhuiname.Text.Replace("'","''");
				///youhuitime
				string youhuitime2=Select_datetime1.getnowdate.ToString();
				///youhuitime2
				string youhuitime4=Select_datetime1.getdate.ToString();
				///youhuimoney
				string youhuimoney2=youhuimoneyvalue.ToString(System.Globalization.CultureInfo.InvariantCulture);
				///youhuitype
				string youhuitype2="1";
				///youhuizengsongtype
				string youhuizengsongtype2=youhuizengsongtype.SelectedItem.Value;

				///构造sql语句
				string tempsql="insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,youhuimoney,youhuitype,youhuizengsongtype) values ('"+youhuiname2+"','"+youhuitime2+"','"+youhuitime4+"',"+youhuimoney2+","+youhuitype2+","+youhuizengsongtype2+")";
				lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
				string str2;
				str2=myshopfanction.fanctiondatabase(tempsql);
				if(str2!="ok")
				{
					Err.Text="在添加数据到数据库时出现以下错误:"+"<br>"+str2;
				}
				else
				{
					///查询SESSION
					///获取插入的优惠id
					string returnid;
					// The new id is taken as the highest id in the table right after the insert.
					returnid=myshopfanction.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc");

					///更改临时的商品
					myshopfanction.fanctiondatabase("update lanvoza_youhuigoods set thistemp=0,youhuiid="+returnid+" where thistemp=1 and sessionid='"+Session.SessionID+"'");
					

					///更改临时的类别
					myshopfanction.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid="+returnid+" where thistemp=1 and  sessionid='"+Session.SessionID+"'");
					
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加买一送几优惠方案成功！","youhui_onetonum.aspx"));
					// Ends the response after the script is written, so the page is not rendered.
					Response.End();
				}
			}
		}
	}
}
