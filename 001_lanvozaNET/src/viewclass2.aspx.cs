/*
 * Runs an admin page that manages the subcategories of one parent category, whose id comes from
 * the query string. Page_Load checks that id and keeps it in the typeid label, and every query and
 * insert after that reads it from there. Databind reloads the grid after each add, edit, delete or
 * image change. The grid's item command opens an image panel that stores the row id and the
 * current image paths in labels. upimages_Click and Button1_Click then use those labels to update
 * the row and delete replaced files. A value of "-1" in the discount, images and selectimages
 * columns means "not set".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;

namespace lanvoza.NET
{
	/// <summary>
	/// Subcategories are rows of lanvoza_type2, linked to their parent through goodstypeid.
	/// </summary>
	public class ViewClass2 : System.Web.UI.Page
	{
		//声明控件
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label type ;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button addtype2;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button addallclass2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		/// <summary>
		/// Holds the parent category id across postbacks, and is used directly in every SQL
		/// statement on the page, so it must only ever be given a value that passed int.TryParse.
		/// </summary>
		protected System.Web.UI.WebControls.Label typeid;
		protected System.Web.UI.WebControls.Label _err;
		protected System.Web.UI.WebControls.Button cancel;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button upimages;
		/// <summary>
		/// The selected-state image path as it was when the panel opened; an empty string means the
		/// row had "-1" (no image).
		/// </summary>
		protected System.Web.UI.WebControls.Label oldselectimages;
		protected System.Web.UI.WebControls.TextBox selectimages;
		/// <summary>
		/// The normal image path as loaded when the panel opened; it is compared with the edited
		/// textbox to decide whether a change happened and which file to delete.
		/// </summary>
		protected System.Web.UI.WebControls.Label oldimages;
		protected System.Web.UI.WebControls.TextBox images;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
		protected System.Web.UI.WebControls.Panel Panel_changeimage;
		/// <summary>
		/// The id of the row whose images are being edited; it is set by the "changetu" command and
		/// read by the upload and clear-image handlers.
		/// </summary>
		protected System.Web.UI.WebControls.Label chage_image_id;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

		//加载页面
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first request; on postbacks the labels and grid restore themselves
			// from view state.
			if(!Page.IsPostBack)
			{
				//检查传送进来的值是否为有效的数字，不是则返回到viewclass.aspx,并退出
				int typeidvalue;
				// Both a missing value and a non-numeric value (for example "3a") lead to the
				// hidden page with only the return link.
				if (Request.QueryString["goodstypeid"]!=null && int.TryParse(Request.QueryString["goodstypeid"],out typeidvalue))
				{
					//将主分类的值传送到lable控件
					typeid.Text=Request.QueryString["goodstypeid"];
					// fantionGetvalue returns the literal "err" when the parent row is not found,
					// and that case is handled the same as a bad id.
					string result;
					shopfanction lanvoza=new shopfanction();
					//查找出相应的主分类
					result=lanvoza.fantionGetvalue("select goodstype from lanvoza_type where id="+typeid.Text+"");
					//如果找不到相应的主分类，退出
					if (result=="err")
					{
						Page.Visible=false;
						Response.Write("<a href='viewclass.aspx'>未发现当前的子分类的主分类！到主分类中选择！</a>");
						return ;
					}

					//显示主分类名称
					type.Text=result;
					//绑定子分类
					Databind();
				}
				else
				{
					Page.Visible=false;
					Response.Write("<a href='viewclass.aspx'>未发现当前的子分类的主分类！到主分类中选择！</a>");
					return ;
				}
			}
		}


		//定义datagrid1的下拉框显示的问题
		public void binding(object sender, DataGridItemEventArgs e)
		{
			//如果是数据项或者是编辑项
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem ||e.Item.ItemType==ListItemType.EditItem)
			{	//处理每一行数据
				// DataItem is only available during data binding, which is why this handler reads
				// the visible, goodsadio and image columns here and not later.
				DataRowView rowview =(DataRowView) e.Item.DataItem;
				//非编辑状态下
				if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
				{
					//将label textbox中的true设为"是"，将false设为"否"
					Label _l=(Label)e.Item.Cells[4].Controls[1];
					// Cell 4 holds the visible flag; the text "True" maps to the first label text
					// and any other value maps to the second.
					if (_l.Text=="True")
					{_l.Text="否";}
					else
					{_l.Text="是";}
					//设置删除确认框
					LinkButton _d=(LinkButton)e.Item.Cells[9].Controls[0];
					// The client-side confirm returns false when the user cancels, which stops the
					// postback, so Datagrid1_Delete never runs.
					_d.Attributes.Add("onclick","return confirm('确实要删除"+e.Item.Cells[1].Text+"子分类吗?建议用隐藏以实现相同功能')");
					//折扣率未设置时显示"不设置"
					if (rowview["goodsadio"].ToString()=="-1")
					{
						// A stored discount of "-1" is shown as the "not set" text instead of the
						// number.
						Label _lbl=(Label)e.Item.Cells[2].Controls[1];
						_lbl.Text="不设置";
					}

				}
				//处理编辑状态下
				if (e.Item.ItemType==ListItemType.EditItem)
				{
					//赋值给dropdwnlist展示
					DropDownList curstate=(DropDownList)e.Item.Cells[4].Controls[1];
					// The dropdown item order pairs visible "True" with index 1 and anything else
					// with index 0, so the values sent back by Datagrid1_Update depend on that
					// order.
					if (rowview["visible"].ToString()=="True")
					{
						curstate.SelectedIndex=1;
					}
					else
					{
						curstate.SelectedIndex=0;
					}
				}
				//处理无论是非编辑状态还是编辑状态
				if (e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem ||e.Item.ItemType==ListItemType.EditItem)
				{
					//隐藏链接，并显示图片或无图片文字
					HyperLink _btn=(HyperLink)e.Item.Cells[5].Controls[0];
					// Cell 5's hyperlink is hidden in every row state, and cells 11 and 12 show
					// the two images as HTML, with paths taken relative to the parent folder.
					_btn.Visible=false;
					if (rowview["images"].ToString() != "-1")
					{
						e.Item.Cells[11].Text="<img src='../"+rowview["images"]+"'>";
					}
					else
					{
						e.Item.Cells[11].Text="无图片";
					}

					if (rowview["selectimages"].ToString() != "-1")
					{
						e.Item.Cells[12].Text="<img src='../"+rowview["selectimages"]+"'>";
					}
					else
					{
						e.Item.Cells[12].Text="无图片";
					}
				


				}
			}
		}


		//点击编辑按钮是的处理过程
		public void Datagrid1_edit(object sender, DataGridCommandEventArgs e)
		{
			//得到选择行的索引，并将datagrid1编辑行设置为选择行
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			//重新绑定子分类
			Databind();
		}
		//点击取消按钮的代码
		public void Datagrid1_cancel(object sender, DataGridCommandEventArgs e)
		{
			//将错误信息隐藏
			_err.Visible=false;
			//取消
			DataGrid1.EditItemIndex=-1;
			//重新绑定子分类
			Databind();
		}

		//点击更新按钮事的代码
		public void Datagrid1_Update(object Sender, DataGridCommandEventArgs e)
		{
			//定义一个dropdownlist控件并将编辑的dropdownlist控件赋值给它
			DropDownList _d = (DropDownList) e.Item.Cells[4].Controls[1];
			//让错误提示信息窗口显示
			_err.Text="";
			// The label is cleared first so that the validation messages below can be added to it
			// with +=.
			_err.Visible=true;
			//定义三个变量

			string _str1,_str2,_str3;
			//分别赋值给三个变量
			_str1= ((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim();
			// Cell 2 is the discount and cell 10 is the sort number; the name in cell 1 is
			// Controls[0], while these are Controls[1].
			_str2=((TextBox)e.Item.Cells[2].Controls[1]).Text.Trim();
			_str3=((TextBox)e.Item.Cells[10].Controls[1]).Text.Trim();
			//得到子分类id
			string rowid=e.Item.Cells[0].Text;

			//进行判断变量中值的合法性
			if (_str1.Length>0)
			{
				// The update runs only when all three checks pass, and any failure drops to the
				// message block after the nested ifs.
				if (hishopcheck.hishopcheck_isdouble(_str2) || _str2=="-1")
				{
					if (hishopcheck.hishopcheck_isnum(_str3))
					{
						shopfanction fc_lanvoza=new shopfanction();
						//查找分类名中是否有重复
						int selectnum=fc_lanvoza.fantionCompareEepeat("select id from lanvoza_type2 where goodstype2 ='"+_str1.Replace("'","''")+"' and goodstypeid="+typeid.Text+" and id<>"+rowid);
						// The duplicate check leaves out the row's own id, so saving a row under
						// its current name is not reported as a duplicate.
						if (selectnum==1)
						{_err.Text="您编辑的子分类名 "+_str1+"己经在数据库中存在了";return ;}
						
						//处理更新到数据库中 等于1表示没有重复，可以更新到数据库中
						ctables mytables=new ctables();
						// A failed rename only sets the message; the discount, visibility and sort
						// updates still run after it. Discounts strictly between 0 and 10 are
						// stored as given, for example "8.5" stays 8.5, while "12", "0" and "-1"
						// are all stored as "-1".
						string result;
						//调用更新子分类名的方法，并将值传入
						result=mytables.xtype2(rowid,_str1);
						//检查是否有错，没有则ok
						if (result!="ok")
						{_err.Text="在更改子分类名时出现了以下错误："+result;}
						//调用更新折扣率的方法
						if (double.Parse(_str2)>0 && double.Parse(_str2)<10)
						{mytables.xadio(_str2,rowid,"goodstype2");}
						else
						{mytables.xadio("-1",rowid,"goodstype2");}
						//更新状态
						mytables.xvisible(_d.SelectedItem.Value.ToString(),rowid,"goodstype2");
						//调用更新排序号的方法
						fc_lanvoza.fanctiondatabase("update lanvoza_type2 set sort="+hishopcheck.hishopconver_Uint2int(_str3)+" where id="+rowid);
						//取消编辑状态
						DataGrid1.EditItemIndex=-1;
						//调用绑定子分类的方法，更新子分类的值
						Databind();
						//写入提示信息
						_err.Text="对子分类"+_str1+"的更新成功";
						//返回
						return ;
					}
				}
			}
			//处理提示信息
			if (_str1.Length<=0)
			{
				// Each failed check adds its own line, so several problems can be reported at
				// once.
				_err.Text="请输入非空的主分类名<br>";
			}
			if (!hishopcheck.hishopcheck_isdouble(_str2))
			{
				_err.Text+="折率请输入一个数字<Br>";
			}
			if (!hishopcheck.hishopcheck_isnum(_str3))
			{
				_err.Text+="排序须为一个大于0的整数!";
			}
		}


		/// <summary>
		/// Deletes the row through ctables.dtype2 and reports failure text that is anything other
		/// than "ok".
		/// </summary>
		public void Datagrid1_Delete(object sender, DataGridCommandEventArgs e)
		{
			//让错误提示窗口可见
			_err.Visible=true;
			//判断当前是否处于编辑状态
			if (e.Item.ItemType==ListItemType.EditItem)
			{
				// An item in edit mode refuses deletion, so the row must leave edit mode first.
				_err.Text="错误：在编辑模式下不能进行删除操作,请先退出编辑模式";
				return ;
			}
			//执行删除方法
			string str;
			ctables mytables=new ctables();
			str=mytables.dtype2(e.Item.Cells[0].Text);
			if (str!="ok")
			{
				_err.Text="在删除"+e.Item.Cells[1].Text+"子分类时出现以下错误:<br>"+str;
				return ;
			}
			//绑定子分类，使更改生效
			Databind();
			//显示成功提示信息
			_err.Text="删除成功";
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the Load and click handlers are
		/// attached before the events fire.
		/// </summary>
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
			this.upimages.Click += new System.EventHandler(this.upimages_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.addtype2.Click += new System.EventHandler(this.addtype2_Click);
			this.addallclass2.Click += new System.EventHandler(this.addallclass2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	
		//绑定子分类
		void Databind()
		{
			// Loads the parent's subcategories ordered by sort; with no rows the grid is hidden
			// and only the message is shown.
			shopfanction lanvoza=new shopfanction();
			DataSet ds;
			
			//取出所有的子分类
			ds=lanvoza.fanctiondataset("select * from lanvoza_type2 where goodstypeid="+typeid.Text+" order by sort");
			//如果有记录，将该记录绑定到datagrid1控件，
			if (ds.Tables[0].Rows.Count>0)
			{
				DataGrid1.Visible=true;
				DataGrid1.DataSource=ds;
				DataGrid1.DataBind();
				return ;
			}
			//如果没有记录，显示信息
			DataGrid1.Visible=false;
			// Setting this message does not make _err visible, so callers that set Visible earlier
			// decide whether it appears.
			_err.Text="[当前的主分类下暂无子分类，您可以在下面进行添加]";


		}


		//批量添加子分类
		private void addallclass2_Click(object sender, System.EventArgs e)
		{
			//显示错误提示信息窗口
			_err.Visible=true;
			//定义控件
			ctables mytables=new ctables();
			shopfanction lanvoza=new shopfanction();
			string[] a;
			string gettype;
		
			//先将子分类添加框中的值(已用","分开的子分类名)定义成字符串变量
			string _error="";//叠加错误信息
			string _errorepeat="";//叠加重复的信息
			// Each comma-separated piece is added separately, and the text is not trimmed, so "A,
			// B" gives the names "A" and " B".
			string atype=TextBox2.Text.ToString();
			string typenoepeat=atype;
			int i,result;
			//将用"，"分开的子分类名放到数组中
			a=typenoepeat.Split(',');
			// Each piece is checked against the database before insertion, so a name inserted
			// earlier in this loop is found as existing by a later check in the same batch.
			for (i=0;i<a.Length;i++)
			{
				//返回没有重复子分类的id，如果有重复次子分类名则result=1
				result=lanvoza.fantionCompareEepeat("select id from lanvoza_type2 where goodstypeid="+typeid.Text+" and goodstype2='"+a[i].Replace("'","''")+"'");
				//如果没有重复，进行下面的操作
				if (result!=1)
				{
					//添加子分类
					gettype=mytables.ctype2(typeid.Text,a[i]);
					//如果写入数据库过程中有错，将错误信息放到_error中
					if (gettype!="ok")
					{
						// Only the last insert error is kept, because each one overwrites the
						// previous.
						_error=gettype;
					}
					//如果已重复，则不会写入数据库，将重复的值叠加到_errorepeat中
				}
				else
				{
					_errorepeat= _errorepeat + a[i] + ",";
				}
			}
			//在显示提示信息前先判断写入过程中是否有错误
			if (_error!="")
			{
				_err.Text="批量添加时出现了以下错误：<br>"+_error;
			}
			else
			{
				_err.Text="批量添加子分类成功！";
			}
			
			//如果_errorepeat不为空，出现提示信息，如果是全重复，_error=""
			if (_errorepeat!="")
			{
				// When any names were duplicates, this message replaces both the success text and
				// the error text set above.
				_err.Text="<font color='red'>错误：在批量添加的子分类名中 "+_errorepeat+"等几项在数据库中己经存在,这几项未能添加</font>";
			}
			//绑定子分类，使子分类改到显示，确认添加成功
			Databind();
		}


		private void addtype2_Click(object sender, System.EventArgs e)
		{
			//定义控件
			ctables mytables=new ctables();
			shopfanction lanvoza=new shopfanction();
			//显示错误提示信息窗口
			_err.Visible=true;
			
			//定义两个字符串变量
			string gettype;
			// An empty name is rejected here; a name made only of spaces passes this check.
			string addtype=TextBox1.Text.ToString();
			//检查分类名是否为空
			if (addtype=="")
			{
				_err.Text="错误：要添加的子分类名不能为空";
				return ;
			}
			//查找出数据库中是否存在相同的子分类
			int result;
			result=lanvoza.fantionCompareEepeat("select id from lanvoza_type2 where goodstypeid="+typeid.Text+" and goodstype2='"+addtype.Replace("'","''")+"'");
			// Only a result of 0 counts as "not found"; any other return is reported as a
			// duplicate.
			if (result==0)
			{				
				//添加新子分类
				gettype=mytables.ctype2(typeid.Text,addtype);
				if (gettype!="ok")
				{
					_err.Text="添加子分类 "+ addtype +" 时出现了以下错误：<br>"+ gettype;
					return ;
				}
				//重新绑定主分类,确认新添加的子分类出现
				Databind();
				_err.Text="添加子分类 "+ addtype +" 成功！";
			}
			else
			{
				_err.Text="错误：子分类 "+ addtype +"己经在数据库中存在";
				return ;
			
			}
		}

		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// "changetu" is the only command this handler acts on; other grid commands pass
			// through unchanged.
			if (e.CommandName=="changetu")
			{
				Panel_changeimage.Visible=true;
				string rowid=e.Item.Cells[0].Text;
				chage_image_id.Text=rowid;
				shopfanction fc_lanvoza=new shopfanction();
				// Reads two columns of one row; a null first element is treated as no row found,
				// which leaves all four fields empty.
				string[] getvalue =fc_lanvoza.fantionGetvalues("select images,selectimages from lanvoza_type2 where id="+rowid,2);
				images.Text="";
				oldimages.Text="";
				selectimages.Text="";
				oldselectimages.Text="";
				if (getvalue[0]!=null)
				{
					// "-1" means no image, so those fields stay empty rather than showing "-1".
					if (getvalue[0]!="-1")
					{
						images.Text=getvalue[0];
						oldimages.Text=getvalue[0];
					}
					if (getvalue[1]!="-1")
					{
						selectimages.Text=getvalue[1];
						oldselectimages.Text=getvalue[1];
					}
				}

			}
		}

		/// <summary>
		/// Handles the two images one after the other, each in its own way: a newly chosen file
		/// wins over the typed path, and otherwise the typed path is compared with the path the
		/// panel opened with.
		/// </summary>
		private void upimages_Click(object sender, System.EventArgs e)
		{
			string getvalue;
			ctables fc_lanvoza=new ctables();
			shopfanction fc_shopfanction=new shopfanction();
			_err.Text="";
			_err.Visible=false;
			//指定上传文件的路径必须存在
			if (File1.PostedFile.FileName.Trim() !="")
			{
				// upimage returns a path starting with "upimages" on success and error text
				// otherwise; that prefix is the only success test.
				getvalue=fc_lanvoza.upimage(File1,"flash","upimages/typeimages");
				if (getvalue.Substring(0,8) !="upimages")
				{
					_err.Visible=true;		
					_err.Text="在上传图片时出现以下错误:<br>"+getvalue;
				}
				else
				{

					// The old file is deleted only after a successful upload, so a failed upload
					// keeps the existing image.
					if (oldimages.Text.Trim() != "")
					{
						DeleteTypeImage(oldimages.Text.Trim());
					}

					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set images='"+getvalue+"' where id="+chage_image_id.Text);
				}
			
			}
			//指定上传文件的路径为空
			else
			{
				//更改图片地址：显示路径不为空且与最初地址不同
				if (images.Text.Trim() !="" && images.Text.Trim().ToLower() != oldimages.Text.Trim().ToLower())
				{
					// The comparison ignores case, so retyping the same path in other case changes
					// nothing.
					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set images='"+images.Text.Trim().Replace("'","''")+"' where id="+chage_image_id.Text);
					if (oldimages.Text.Trim() !="")
					{
						DeleteTypeImage(oldimages.Text.Trim());
					}
				}
				//删除图片地址：显示路径为空而最初地址不为空
				else if (images.Text.Trim() =="" && images.Text.Trim().ToLower() != oldimages.Text.Trim().ToLower())
				{
					// An emptied field with a non-empty original stores "-1" and removes the old
					// file.
					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set images='-1' where id="+chage_image_id.Text);
					DeleteTypeImage(oldimages.Text.Trim());
				}
			
			}

			//指定上传文件的路径必须存在
			if (File2.PostedFile.FileName.Trim() !="")
			{
				getvalue=fc_lanvoza.upimage(File2,"flash","upimages/typeimages");
				if (getvalue.Substring(0,8) !="upimages")
				{
					_err.Visible=true;
					_err.Text+="<br>在上传图片时出现以下错误:<br>"+getvalue;
				}
				else
				{
					if (oldselectimages.Text.Trim() !="")
					{
						DeleteTypeImage(oldselectimages.Text.Trim());
					}
					
					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set selectimages='"+getvalue+"' where id="+chage_image_id.Text);
				}
			}

				//指定上传文件的路径为空
			else
			{
			
				//删除图片地址：显示路径为空
				if (selectimages.Text.Trim() =="")
				{
					// Unlike the normal image, an empty selected-image field always stores "-1",
					// even when no image existed before.
					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set selectimages='-1' where id="+chage_image_id.Text);
					if (oldselectimages.Text.Trim() != "")
					{DeleteTypeImage(oldselectimages.Text.Trim());}
					
				}				
				//更改图片地址：显示路径不为空且与最初地址不同
				else if( selectimages.Text.Trim().ToLower() != oldselectimages.Text.Trim().ToLower())
				{
					fc_shopfanction.fanctiondatabase("update lanvoza_type2 set selectimages='"+selectimages.Text.Trim().Replace("'","''")+"' where id="+chage_image_id.Text);
					if (oldselectimages.Text.Trim() != "")
					{DeleteTypeImage(oldselectimages.Text.Trim());}
				}
			}
			
			// The panel closes and the grid rebinds even when an upload failed, and the error
			// stays visible in _err.
			Panel_changeimage.Visible=false;
			Databind();
		}

		/// <summary>
		/// Removes both image files and resets both columns to "-1" for the row in chage_image_id.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//删除原有图片并清除数据库中的图片地址
			if (oldselectimages.Text.Trim() !="")
			{DeleteTypeImage(oldselectimages.Text.Trim());}
			if (oldimages.Text.Trim() !="")
			{
				DeleteTypeImage(oldimages.Text.Trim());
			}
			shopfanction lanvoza=new shopfanction();
			lanvoza.fanctiondatabase("update lanvoza_type2 set selectimages='-1' where id="+chage_image_id.Text);
			lanvoza.fanctiondatabase("update lanvoza_type2 set images='-1' where id="+chage_image_id.Text);
			Panel_changeimage.Visible=false;
			Databind();
		}

		/// <summary>
		/// Only hides the panel; nothing is written to the database.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			Panel_changeimage.Visible=false;
		}

		//删除子分类图片，只删除子分类图片上传目录中的文件
		private void DeleteTypeImage(string path)
		{
			// The trailing separator keeps a sibling folder whose name starts with "typeimages"
			// from matching. For example, "upimages/typeimages/a.gif" resolves inside this base,
			// while "upimages/typeimages2/a.gif" does not.
			string baseDir=System.IO.Path.GetFullPath(Server.MapPath("../upimages/typeimages")).TrimEnd(System.IO.Path.DirectorySeparatorChar)+System.IO.Path.DirectorySeparatorChar;
			string fullPath=System.IO.Path.GetFullPath(Server.MapPath("../"+path));
			// Paths that resolve outside the base folder are ignored without any message, and
			// their files are left in place.
			if (fullPath.StartsWith(baseDir,StringComparison.OrdinalIgnoreCase))
			{
				System.IO.File.Delete(fullPath);
			}
		}



		
	}
}
