/*
 * Admin page for lanvoza_youhui promotions of type 5, whose linked items are delivery methods from
 * lanvoza_delivergoods. DataGrid2 lists those rows with inline edit, delete, and two buttons that
 * flip the visible and enabled flags through ItemCommand. The add form validates its inputs and
 * inserts the promotion, taking the highest id as the new row's id. It then links each checked
 * delivery method in lanvoza_youhuigoods and attaches the scope rows that Adminclassgoods2db1 left
 * in lanvoza_youhuitype with thistemp=1 for this session. Selectgrade1 supplies the user-grade
 * string, and Select_datetime1 gives the start date through getnowdate and the end date through
 * getdate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using MetaBuilders.WebControls;
namespace lanvoza.NET.hishopadministrator
{
	public class youhui_carriagefree : System.Web.UI.Page
	{
		protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox youhuiname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.CheckBoxList delivergoodsmode;
		protected System.Web.UI.WebControls.Button addyouhui;
		protected select_datetime Select_datetime1;
		/// <summary>
		/// When checked there is no upper amount: youhuimoney2 and its three validators are
		/// switched off, and -1 is stored instead.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox youhuimoney2MAX;
		protected System.Web.UI.WebControls.CompareValidator youhuimoney2_v3;
		protected System.Web.UI.WebControls.RegularExpressionValidator youhuimoney2_v2;
		protected System.Web.UI.WebControls.RequiredFieldValidator youhuimoney2_v1;
		protected System.Web.UI.WebControls.TextBox youhuimoney2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox youhuimoney;
		protected lanvoza.NET.hishopadministrator.adminclassgoods2db Adminclassgoods2db1;
		
		/// <summary>
		/// tablename is set on every request, before the postback check, so Adminclassgoods2db1
		/// uses lanvoza_youhuitype on postbacks too; the delivery-method list is filled only on the
		/// first request, with names as text and ids as values.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			Adminclassgoods2db1.tablename="lanvoza_youhuitype";
			if(!Page.IsPostBack)
			{
				databind2();
				Adminclassgoods2db1.baohanxiaji=true;
				Adminclassgoods2db1.baohanxiajiChange=false;
				Adminclassgoods2db1.all=1;
				Adminclassgoods2db1.index=0;
				Adminclassgoods2db1.goodstype=1;
				Adminclassgoods2db1.goodstype2=0; 
				Adminclassgoods2db1.goodstype3=0;
				Adminclassgoods2db1.goods=0;
				
				lanvoza.NET.shop.shopfanction myfanction=new  lanvoza.NET.shop.shopfanction();
		
		
				delivergoodsmode.DataTextField="name";                  
				delivergoodsmode.DataValueField="id";    
				delivergoodsmode.DataSource=myfanction.fanctiondataset("select id,name from lanvoza_delivergoods");
				delivergoodsmode.DataBind();

			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.DataGrid2.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_ItemCommand);
			this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.youhuimoney2MAX.CheckedChanged += new System.EventHandler(this.youhuimoney2MAX_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 绑定优惠活动消费限制设置
		/// <summary>
		/// Binds only rows with youhuitype 5, the same type addyouhui_Click inserts, so new
		/// promotions appear here.
		/// </summary>
		private void  databind2()
		{
			System.Data.DataSet DataSet1;   //声明内存资料暂存器
			lanvoza.NET.shop.shopfanction myfanction =new lanvoza.NET.shop.shopfanction();
			DataSet1=myfanction.fanctiondataset("select * from lanvoza_youhui where youhuitype=5");
			DataGrid2.DataSource = DataSet1;
			DataGrid2.DataBind();

		}
		#endregion
		#region 优惠活动消费限制设置
		/// <summary>
		/// The edit index needs a rebind so the chosen row's edit template is built.
		/// </summary>
		public void datagrid2_edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid2.EditItemIndex=e.Item.ItemIndex;
			databind2();

		}
		public void datagrid2_cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid2.EditItemIndex=-1;
			databind2();
		}
		/// <summary>
		/// Checks name, amount, start and end separately and appends a message to Label5 for each
		/// failure, so all problems show at once; the database is written only when every check
		/// passes and the start is before the end.
		/// </summary>
		public void datagrid2_update(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
    
			//用作输出错误用
			Label5.Visible=false;
			Label5.Text="";
		   bool bla_youhuiname;
			 bool bla_youhuimoney;
			 bool bla_youhuistart;
			 bool bla_youhuiend;
	      System.Web.UI.WebControls.TextBox myyouhuiname=new TextBox();
      myyouhuiname=(System.Web.UI.WebControls.TextBox)e.Item.Cells[1].Controls[0];
		
      if(myyouhuiname.Text=="")
      {
        Label5.Visible=true;
        Label5.Text+="更改后的商品名不能为空<br>";
				bla_youhuiname=false;
      }
			else
			{
				bla_youhuiname=true;
			}
			System.Web.UI.WebControls.TextBox myyouhuimoney=new TextBox();
			myyouhuimoney=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox1");
			try
			{
				Convert.ToDouble(myyouhuimoney.Text);
				bla_youhuimoney=true;
			}
      catch
			{
				bla_youhuimoney=false;
				Label5.Visible=true;
				Label5.Text+="更改后的金额不能为空并且必须为一个数字<br>";
			}
			System.Web.UI.WebControls.TextBox myyouhuistart=new TextBox();
			myyouhuistart=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox2");
			try
			{
				Convert.ToDateTime(myyouhuistart.Text);
				bla_youhuistart=true;

			}
		  catch
			{
				bla_youhuistart=false;
				Label5.Visible=true;
				Label5.Text+="更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}
			System.Web.UI.WebControls.TextBox myyouhuiend=new TextBox();
			myyouhuiend=(System.Web.UI.WebControls.TextBox)e.Item.FindControl("TextBox3");
			try
			{
				Convert.ToDateTime(myyouhuiend.Text);
				bla_youhuiend=true;
			}
			catch
			{
				bla_youhuiend=false;
				Label5.Visible=true;
				Label5.Text+="更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
			}

			// youhuisj stays false unless both dates parsed, so a bad date also blocks the write
			// without a second message. The comparison is strict: a start and end of 2002-3-23
			// 23:00:00 is rejected.
			bool youhuisj=false;
			if(bla_youhuistart)
			{
				if(bla_youhuiend)
				{
					if(Convert.ToDateTime(myyouhuistart.Text) < Convert.ToDateTime(myyouhuiend.Text))
					{
						youhuisj=true;
					}
					else
					{
						youhuisj=false;
						Label5.Visible=true;
						Label5.Text+="更改后的起始时间必须要比更改后的终止时间早";
					}
				}
			}

		
		
				// The value of DropDownList1 is the giving mode stored in youhuizengsongtype;
				// ItemDataBound gives 0 one caption and every other value another.
				DropDownList DropDownList1=(DropDownList)e.Item.FindControl("DropDownList1");
			int youhuizengsong=Convert.ToInt32(DropDownList1.SelectedItem.Value);
			
	

			if(bla_youhuiname)
			{
				if(bla_youhuimoney)
				{
					if(bla_youhuistart)
					{
						if(bla_youhuiend)
						{
							if(youhuisj)
							{
								string res;
					lanvoza.NET.shop.shopfanction myfanction =new lanvoza.NET.shop.shopfanction();
				// Both dates are parsed again and written with DateTime.ToString, so they are
				// stored in the current culture's format rather than as typed; the name has its
				// quotes doubled.
				res=myfanction.fanctiondatabase("update  lanvoza_youhui set youhuiname='"+myyouhuiname.Text.Replace("'","''")+"',youhuimoney="+myyouhuimoney.Text+",youhuitime='"+Convert.ToDateTime(myyouhuistart.Text).ToString()+"',youhuitime2='"+Convert.ToDateTime(myyouhuiend.Text).ToString()+"',youhuizengsongtype="+youhuizengsong+" where id="+e.Item.Cells[0].Text);	
				if(res!="ok")
				{
					Label5.Visible=true;
					Label5.Text="在更改到数据库时现了以下错误：<br>"+res;
				}  
					// The row leaves edit mode and rebinds even after a failed update; the error
					// text stays in Label5.
					DataGrid2.EditItemIndex=-1;
					databind2();
							}
						}
					}
				}
			}
         
			
				
		
			
		}
		/// <summary>
		/// Label5 is shown first so that both the edit-mode refusal and the delete result reach it.
		/// </summary>
		public void datagrid2_del(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//表示删除按钮有可能将报错自此放在最上面
			Label5.Visible=true;
			
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				Label5.Text="在编辑状态下不允许删除,请先退出编辑状态";
				return ;
			}
	
      lanvoza.NET.shop.shopfanction myfanction =new lanvoza.NET.shop.shopfanction();
		string res=myfanction.fanctiondatabase("delete lanvoza_youhui where id="+e.Item.Cells[0].Text);
		if(res!="ok")
		{
			Label5.Text="在删除时出现以下错误：<br>"+res;
			return;
	
		}
     // The delivery links and scope rows are removed only after the promotion row was deleted with
     // ok, and the results of these two deletes are not checked.
     myfanction.fanctiondatabase("delete lanvoza_youhuigoods where youhuiid="+e.Item.Cells[0].Text);
			myfanction.fanctiondatabase("delete lanvoza_youhuitype where youhuiid="+e.Item.Cells[0].Text);   
			Label5.Text="删除成功";
			databind2();
		}
		#endregion
		#region 绑定数据后对数据进行处理
		/// <summary>
		/// Normal rows get toggle captions and arguments from the current flags, a caption for the
		/// giving mode and a delete confirmation; the edit row gets both toggle buttons disabled
		/// and its mode drop-down preselected.
		/// </summary>
		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			System.Data.DataRowView drv=(System.Data.DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.EditItem)
			{
				// Column 10 holds the button driven by the visible column, and column 9 the one
				// driven by enabled.
				Button PageBtn=(Button)e.Item.Cells[10].Controls[0];
				Button AvailableBtn=(Button)e.Item.Cells[9].Controls[0];
				if(e.Item.ItemType != ListItemType.EditItem)
				{
				
				AvailableBtn.Enabled=true;
				PageBtn.Enabled=true;
				bool aaa=(bool)drv["visible"];
				bool bbb=(bool)drv["enabled"];
				// Each CommandArgument is the opposite of the current flag, true giving 0 and
				// false giving 1. ItemCommand writes it back into the matching column, so a click
				// flips the flag.
				if(bbb)
				{
					AvailableBtn.Text="不在前台显示";
					AvailableBtn.CommandArgument="0";
				}
				else
				{
					AvailableBtn.Text="在前台显示";
					AvailableBtn.CommandArgument="1";
				}
				if(aaa)
				{
					PageBtn.Text="禁用此优惠";
					PageBtn.CommandArgument="0";
				}
				else
				{
					PageBtn.Text="启用此优惠";
					PageBtn.CommandArgument="1";
				}
				Label mylabel=(Label)e.Item.Cells[5].Controls[1];
				if(mylabel.Text=="0")
				{
					mylabel.Text="全部赠送";
				}
				else
				{
					mylabel.Text="只选其一";
				}
				
				LinkButton deleteButton=(LinkButton)e.Item.Cells[8].Controls[0];
        deleteButton.Attributes.Add("onclick", "return confirm('确定要删除吗?')");
				}
				else
				{
				// In edit mode the toggles are disabled; drop-down index 0 stands for a stored
				// mode of 0 and index 1 for any other value.
				AvailableBtn.Enabled=false;
				PageBtn.Enabled=false;
				DropDownList youhuizengsongtype=(DropDownList)e.Item.Cells[5].Controls[1];
				if(drv["youhuizengsongtype"].ToString()=="0")
				{
					youhuizengsongtype.SelectedIndex=0;
				}
				else
				{
					youhuizengsongtype.SelectedIndex=1;
				}
				}
				
					
					
					
					
				
			}
		}
		#endregion
	
		#region 添加新优惠活动
		/// <summary>
		/// Gathers every validation message in Err and inserts only when none was added, so the
		/// user sees all problems at once.
		/// </summary>
		private void addyouhui_Click(object sender, System.EventArgs e)
		{
			Err.Visible=true;

			Err.Text="";
			// An empty delivery list and an empty selection get separate messages; SelectedIndex
			// -1 means no box is checked.
			if(delivergoodsmode.Items.Count<=0)
			{
        Err.Text+="当前无可用的配送方式";
			}
      else
			{
	   	if(delivergoodsmode.SelectedIndex==-1)
			{
				Err.Text+="至少应选择一个要免费的配送方式<br>";
			}
			 }
			if(!lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(youhuimoney.Text))
			{
				Err.Text+="请输入一个正确的金额数(小数点后最多4位)<br>";
			}
			// The upper amount is checked only when the no-limit box is clear, which matches the
			// validators being disabled in youhuimoney2MAX_CheckedChanged.
			if(!youhuimoney2MAX.Checked && !lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(youhuimoney2.Text))
			{
				Err.Text+="请输入一个正确的金额数(小数点后最多4位)<br>";
			}
			// getfanweinum counts the scope entries added through Adminclassgoods2db1, and at
			// least one is required; the grade string from Selectgrade1 must also be non-empty.
			if(Adminclassgoods2db1.getfanweinum<1)
			{
				Err.Text+="至少应添加一个应用范围<br>";
			}
			if(Selectgrade1.lanvoza_grade=="")
			{
				Err.Text+="至少应选择一个应用用户等级<br>";
			}
			
			// Equal start and end dates are rejected too, because the test uses >=.
			if(Select_datetime1.getnowdate>=Select_datetime1.getdate)
			{
				Err.Text+="活动的起始日期应小于截止日期";
			}
			
			if(Err.Text=="")
			{
				string youhuiname1=youhuiname.Text.Replace("'","''");
     
			    string youhuitime;
				string youhuitime2;
			
				youhuitime=Select_datetime1.getnowdate.ToString();
				youhuitime2=Select_datetime1.getdate.ToString();
			
				string youhuimoney1=youhuimoney.Text;
				string youhuimoney2_1=youhuimoney2.Text;
				if(youhuimoney2MAX.Checked)
				{
					// With no upper limit -1 is stored, so a typed value such as 500 is ignored
					// while the box is checked.
					youhuimoney2_1="-1";
				}
				string youhuitype="5";
     
		
				// thistemp is inserted into youhuizengsongtype, so new promotions start with
				// giving mode 0.
				string thistemp="0";
        string strSql="insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,youhuimoney,youhuimoney2,youhuitype,youhuizengsongtype,usergrade) values ('"+youhuiname1+"','"+youhuitime+"','"+youhuitime2+"',"+youhuimoney1+","+youhuimoney2_1+","+youhuitype+","+thistemp+",'"+Selectgrade1.lanvoza_grade+"')";
				lanvoza.NET.shop.shopfanction myfanction=new lanvoza.NET.shop.shopfanction();
				string result=myfanction.fanctiondatabase(strSql);	
				if(result!="ok")
				{
					Err.Text="在添加数据到数据库时出现以下错误:<br>"+result;
					return;
				}
				string youhuiid;
				// The new row's id is taken as the highest id in lanvoza_youhui right after the
				// insert; both linking steps below use it.
				youhuiid=myfanction.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc");
				int j;
				// Each checked delivery method gets one lanvoza_youhuigoods row with its id as
				// goodsid; the insert results are not checked.
				for(j=0;j<delivergoodsmode.Items.Count;j++)
				{
					if(delivergoodsmode.Items[j].Selected)
					{
						
						myfanction.fanctiondatabase("insert into lanvoza_youhuigoods (thistemp,youhuiid,goodsid) values (0,"+youhuiid+","+delivergoodsmode.Items[j].Value+")");
					}
				}
				// Scope rows staged for this session with thistemp=1 are attached to the new
				// promotion and marked final with thistemp=0.
				myfanction.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid="+youhuiid+" where thistemp=1 and  sessionid='"+Session.SessionID+"'");
				
				// The script from lanvoza_JS_Isok_Gotouri is written out, and Response.End stops
				// the page so nothing else renders after it.
				Response.Write(
					lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新满额免运费方案成功！","youhui_carriagefree.aspx")
					);
				Response.End();
			}
		}
		#endregion
		#region 优惠活动启用禁用对话监护程序
		/// <summary>
		/// CommandName picks the column, visible or enabled, and CommandArgument, set to 0 or 1 in
		/// DataGrid2_ItemDataBound, is the new value; any other command name only rebinds.
		/// </summary>
		private void DataGrid2_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			lanvoza.NET.shop.shopfanction myfanction =new lanvoza.NET.shop.shopfanction();
			if(e.CommandName=="visible")
			{
				myfanction.fanctiondatabase("update lanvoza_youhui set visible="+e.CommandArgument+" where id="+e.Item.Cells[0].Text);
			}
			

			if(e.CommandName=="enabled")
			{
				myfanction.fanctiondatabase("update lanvoza_youhui set enabled="+e.CommandArgument+" where id="+e.Item.Cells[0].Text);
			}
			databind2();
		}
		#endregion
		#region 优惠活动类型更改显示客查询
		/// <summary>
		/// Disabling the text box and its required, pattern and compare validators stops validation
		/// from demanding an upper amount while the no-limit box is checked; clearing the box turns
		/// all four back on.
		/// </summary>
		private void youhuimoney2MAX_CheckedChanged(object sender, System.EventArgs e)
		{
			if(youhuimoney2MAX.Checked)
			{
				this.youhuimoney2.Enabled=false;
				this.youhuimoney2_v1.Enabled=false;
				this.youhuimoney2_v2.Enabled=false;
				this.youhuimoney2_v3.Enabled=false;

			}
			else
			{
			this.youhuimoney2.Enabled=true;
			this.youhuimoney2_v1.Enabled=true;
			this.youhuimoney2_v2.Enabled=true;
			this.youhuimoney2_v3.Enabled=true;
			}
		}

		#endregion

	}
}
