/*
 * Admin page for gifts stored in lanvoza_gift. The top form inserts a new gift and can upload a
 * small and a big image through ctables. DataGrid1 lists all gifts, newest first, with paging,
 * inline edit, update and delete. The grid handlers set the edit or page index and then call
 * databind, which reloads the whole table. Form messages go to Label1 and grid messages go to Err.
 * Text values are put into SQL strings with their single quotes doubled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using MetaBuilders.WebControls;
using System.Data.SqlClient;
namespace lanvoza.NET.hishopadministrator
{
	public class youhui_addgoods : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox goodsname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox goodsinc;
		protected System.Web.UI.WebControls.TextBox goodstext;
		protected System.Web.UI.WebControls.CheckBox visible;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// File1 supplies the small image and File2 the big one; both are stored under
		/// upimages/giftimages, and either may be left empty.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.TextBox goodsmoney;
		protected System.Web.UI.WebControls.DropDownList goodskind;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
	
		/// <summary>
		/// The grid is bound only on the first request; on postbacks it comes back from view state
		/// so its command events can fire, and each handler rebinds after changing the grid state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				databind();   //绑定礼品列表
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 数据库绑定
		/// <summary>
		/// Loads every lanvoza_gift row, highest id first, and binds it to DataGrid1; the current
		/// EditItemIndex and CurrentPageIndex decide which rows show and which one renders its edit
		/// template, so callers set those before calling.
		/// </summary>
		private void databind()
		{
			System.Data.DataSet DataSet1;   //声明内存资料暂存器
			lanvoza.NET.shop.shopfanction myfanction =new lanvoza.NET.shop.shopfanction();
			DataSet1=myfanction.fanctiondataset("select * from lanvoza_gift order by id desc");
			DataGrid1.DataSource = DataSet1;
			DataGrid1.DataBind();
			DataSet1.Dispose();				//释放内存资料暂存器
		}
		#endregion
		#region 添加新礼品
		/// <summary>
		/// Runs in this order: duplicate-name check, amount check, image uploads, then the insert.
		/// Any failure sets Label1 and returns before the insert. After a successful insert the
		/// uploaded files are registered and the page redirects to itself.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			 lanvoza.NET.tables.ctables newfile=new lanvoza.NET.tables.ctables();
			String smallimage="",bigimage="";
			String mygoodsname,mygoodsinc,mygoodstext,mygoodsmoney,upurl;
			int myvisible;
			upurl="";
			// Quotes are doubled before the duplicate check, so the same escaped name is used in
			// both the lookup query and the insert.
			mygoodsname=goodsname.Text.Trim().Replace("'","''");

			int res;
			lanvoza.NET.shop.shopfanction CompareEepeat=new  lanvoza.NET.shop.shopfanction();
			res = CompareEepeat.fantionCompareEepeat("select id from lanvoza_gift where goodsname='"+mygoodsname+"'"); 
			// A result of 1 from fantionCompareEepeat is treated as another gift with this name
			// already existing.
			if (res == 1) 
			{ 
				this.Label1.Visible=true; 
				this.Label1.Text="己经有重名的礼品存在，请输入不同的礼品名"; 
				return; 
			} 
			mygoodsmoney=goodsmoney.Text;
			// A blank amount is stored as 0. A non-blank one must pass hishopcheck_isdouble,
			// because it is inserted without quotes as a numeric literal.
			if(mygoodsmoney=="")
			{
			mygoodsmoney="0";
			}
			else if(!lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(mygoodsmoney))
			{
				this.Label1.Visible=true;
				this.Label1.Text="请输入一个正确的金额数(小数点后最多4位)";
				return;
			}
if(File1.Value.Trim()!="")
{
			// upimage returns the stored relative path on success; any result not starting with
			// upimages is treated as an error message and gathered in upurl, which later blocks
			// the insert.
			smallimage=newfile.upimage(File1,"flash","upimages/giftimages",false);
			if(smallimage.Substring(0,8)!="upimages")
			{
			upurl="在上传小图时出现以下错误:<br>"+smallimage+"<br>";
			}
  }
if(File2.Value.Trim()!="")
{
			// If the big image fails, a small image already saved is deleted so no file is left
			// for a gift that will not be written.
			bigimage=newfile.upimage(File2,"flash","upimages/giftimages",false);
			if(bigimage.Substring(0,8)!="upimages" )
			{
			upurl=upurl+"在上传大图时出现以下错误:<br>"+bigimage+"<br>";
			if(smallimage!="" && System.IO.File.Exists(Server.MapPath("../"+smallimage)))
			{
				System.IO.File.Delete(Server.MapPath("../"+smallimage));
			}
			
			}
	else if(smallimage=="")
			{
      // With only File2 filled, lanvoza_bigimage2image derives the small image from the big one,
      // so the row still gets both image columns.
      smallimage=newfile.lanvoza_bigimage2image(bigimage,false);
			}
   }
			// goodsinc only has its quotes doubled, while goodstext goes through
			// hishopconver_txt2db before it is embedded.
			mygoodsinc=goodsinc.Text.Replace("'","''");
			mygoodstext=lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodstext.Text);
			
			if(visible.Checked)
			{
				myvisible=1;
			}
			else
			{
				myvisible=0;
			}
			
			// Upload errors are reported here, after both uploads have run, so messages for both
			// images can be shown together.
			if(upurl!="")
			{
				Label1.Visible=true;
				Label1.Text=upurl;
				return;
			}
			string strSql;
			lanvoza.NET.shop.shopfanction myfanction=new shop.shopfanction();
			// goodsmoney and visible are written unquoted as numbers, goodstime is set by the
			// database with getdate(), and goodskind is the selected list value converted to an
			// int.
			strSql="insert into lanvoza_gift (goodsname,goodsimage,goodsbigimage,goodsmoney,goodsinc,goodstext,goodstime,visible,goodskind) values ('"+mygoodsname+"','"+smallimage+"','"+bigimage+"',"+mygoodsmoney+",'"+mygoodsinc+"','"+mygoodstext+"',getdate(),"+myvisible+","+Convert.ToInt32(goodskind.SelectedValue)+")";
			
			upurl=myfanction.fanctiondatabase(strSql);
			this.Label1.Visible=true;
			// Going by this check, fanctiondatabase returns the text ok on success and an error
			// text otherwise.
			if(upurl=="ok")
			{
       if(smallimage!="" && System.IO.File.Exists(Server.MapPath("../"+smallimage)))
			{
       // Files are registered with lanvoza_file2db only after the row is saved, and only if they
       // exist on disk.
       newfile.lanvoza_file2db(smallimage);
      }
      if(bigimage!="" && System.IO.File.Exists(Server.MapPath("../"+bigimage)))
			{
				newfile.lanvoza_file2db(bigimage);
			}     
      // Redirecting with endResponse true stops this request; the following GET clears the form
      // and rebinds the grid through Page_Load.
      Response.Redirect("youhui_addgoods.aspx",true);
			}
			else
			{
				Label1.Text="在添加新礼品到数据库时出现以下错误：<br>"+upurl;
				// On a failed insert both uploaded files are deleted, so no image is kept for a
				// row that was never written.
				if(smallimage!="" && System.IO.File.Exists(Server.MapPath("../"+smallimage)))
			{
				System.IO.File.Delete(Server.MapPath("../"+smallimage));
			}
			if(bigimage!="" && System.IO.File.Exists(Server.MapPath("../"+bigimage)))
			{
				System.IO.File.Delete(Server.MapPath("../"+bigimage));
			}
			}
		}
		#endregion
		#region 绑定数据后对数据进行处理
		/// <summary>
		/// Data rows get a delete confirmation, a currency-formatted amount and display text for
		/// the visible flag; the row in edit mode gets its visible drop-down preselected.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//格式化金额显示并加入删除提示
			System.Data.DataRowView drv=(System.Data.DataRowView)e.Item.DataItem;
			
			if (((e.Item.ItemType == ListItemType.AlternatingItem) ||(e.Item.ItemType == ListItemType.Item)) )
			{
				// Column 7 holds the delete link; confirm returns false when the user cancels,
				// which stops the postback.
				LinkButton deleteButton = (LinkButton)e.Item.Cells[7].Controls[0];
                deleteButton.Attributes.Add("onclick", "return confirm('确定要删除吗?')");
				// A null amount turns into an empty string in the row view, so the cell is blanked
				// instead of parsed; otherwise the cell text is shown in the current culture's
				// currency format.
				if(drv["goodsmoney"].ToString()!="")
				{
				e.Item.Cells[2].Text= double.Parse(e.Item.Cells[2].Text).ToString("c");					
				}
				else
				{
					e.Item.Cells[2].Text="";
				}
			
				// Cell 4 holds a Label at control index 1 with the visible flag as True or False,
				// which is replaced by display text; any other text is left unchanged.
				Label mylabel=(Label)e.Item.Cells[4].Controls[1];
				if(mylabel.Text=="True")
				{
					mylabel.Text="否";
				}
				else if(mylabel.Text=="False")
				{
					mylabel.Text="是";
				}
			}
			else if(e.Item.ItemType == ListItemType.EditItem)
			{
				
				// In edit mode the same cell holds a drop-down where index 1 stands for a true
				// visible flag and 0 for false; UpdateCommand reads this control back from the
				// same position.
				DropDownList goodskind=(DropDownList)e.Item.Cells[4].Controls[1];
				if(drv["visible"].ToString()=="True")
				{
				goodskind.SelectedIndex=1;
				}
				else
				{
			  goodskind.SelectedIndex=0;
				}

				
			}
		}
		#endregion
		#region 处理编辑状态
		/// <summary>
		/// The clicked row needs a rebind to enter edit mode, since the edit template is only built
		/// during DataBind.
		/// </summary>
		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex = e.Item.ItemIndex;
			databind();
		}
		#endregion
		
		#region 取消编辑状态
		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=false;
			// An edit index of -1 means no row is in edit mode.
			DataGrid1.EditItemIndex = -1;
			databind(); //重绑数据
		}
		#endregion
     #region 删除资料
		/// <summary>
		/// Rows in edit mode are refused before anything is read or deleted.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible =true;
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				Err.Text="请先退出编辑状态，再执行删除操作";
				return;
			}
			lanvoza.NET.shop.shopfanction myfanction=new  lanvoza.NET.shop.shopfanction();
			// Both image paths are read before the delete, because they are needed to clear the
			// lanvoza_file entries and are gone once the gift row is removed. The three statements
			// go to fanctionTransaction together with their count.
			string goodssmallimage=myfanction.fantionGetvalue("select goodsimage from lanvoza_gift where id="+e.Item.Cells[0].Text);
			string goodsbigimage=myfanction.fantionGetvalue("select goodsbigimage from lanvoza_gift where id="+e.Item.Cells[0].Text);

			string[] mystring=new string[3];
			mystring[0]="delete lanvoza_gift where id="+e.Item.Cells[0].Text;
			mystring[1]="delete lanvoza_file where fileurl='"+goodssmallimage+"'";
			mystring[2]="delete lanvoza_file where fileurl='"+goodsbigimage+"'";
     string res= myfanction.fanctionTransaction(mystring,3);
		 if(res=="ok")
		 {
			 Err.Text="删除成功";
		 }
		 else
		 {
			 Err.Text="在删除时出现以下错误：<br>"+res;
		 }
			databind();
				
		}
    #endregion
     #region 更改礼品的设置
		/// <summary>
		/// Reads the edited values from fixed cell positions, gathers validation messages in
		/// Err.Text and writes the row only when no message was added; if validation fails, the row
		/// stays in edit mode without a rebind.
		/// </summary>
		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			Err.Visible=true;
			Err.Text="";
			lanvoza.NET.shop.shopfanction myfanction=new  lanvoza.NET.shop.shopfanction();
      string goodsid=e.Item.Cells[0].Text;
			TextBox name=(TextBox)e.Item.Cells[1].Controls[0];
			string name1=name.Text.Trim().Replace("'","''");
			TextBox money=(TextBox)e.Item.Cells[2].Controls[0];
			string money1=money.Text.Trim();
			TextBox inc=(TextBox)e.Item.Cells[3].Controls[0];
			string inc1=inc.Text.Trim().Replace("'","''");
			DropDownList Visible=(DropDownList)e.Item.Cells[4].Controls[1];
			string Visible1=Convert.ToInt32(Visible.SelectedItem.Value).ToString();

			if(name1=="")
			{
				Err.Text="礼品名不能为空<br>";
			}
			else
			{
			int res;
			 res= myfanction.fantionCompareEepeat("select id from lanvoza_gift where goodsname='"+name1+"' and id<>"+goodsid); 
			  if(res==1)
        {
          Err.Text="己经有重名的礼品存在，请输入不同的礼品名<br>";
        }
			}
   
			
			if(inc1=="")
			{
				inc1="null";
			}
			else
			{
				inc1="'"+inc1+"'";
			}
			
			// A blank amount sets goodsmoney to NULL; a non-blank one must pass
			// hishopcheck_isdouble, and its message is appended after any name error.
			if(money1!="")
			{
				if(!lanvoza.NET.check.hishopcheck .hishopcheck_isdouble(money1))
				{
        Err.Text+="请输入一个正确的金额数(小数点后最多4位)";
         }		
				
			}
			else
			{
				money1="null";
			}
			if(Err.Text=="")
			{
		     string strSql;
         strSql="update lanvoza_gift set goodsname='"+name1+"',goodsmoney="+money1+",Goodsinc='"+inc1+"',visible="+Visible1+" where id="+goodsid;	
     string res=myfanction.fanctiondatabase(strSql);
		 if(res=="ok")
		 {
       Err.Text="更新成功！";
		 }
		 else
		 {
			 Err.Text="在更新到数据库时发生以下错误:<br>"+res;
		 }
			// Edit mode is left and the grid reloaded whether or not the update succeeded; the
			// outcome stays in Err.
			DataGrid1.EditItemIndex = -1; //取消编辑状态
			databind();
			}
		}
		#endregion
		#region 设定当当翻页按钮按下时的执行程序
		/// <summary>
		/// The new page index must be set before rebinding so the grid shows that page.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			databind();
		}
		#endregion

		
		
	}
}
