/*
 * Manages the list of product categories in an editable DataGrid, with an image editor for each
 * category. Databind loads the category rows sorted by sort and always inserts a synthetic
 * home-page row with id -1 at the top. The home row's values live in LanvozaWebSet.config instead
 * of the lanvoza_type table, so most handlers branch on whether cell 0 is "-1". Selecting a row
 * fills the three hidden panel tables with that row's two image paths, and the upload, clear and
 * cancel buttons act on the same selected row.
 */
namespace lanvoza.NET
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	public class ViewClass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label _err;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.HtmlControls.HtmlTable Table3;
		protected System.Web.UI.WebControls.Button upimages;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.WebControls.TextBox images;
		protected System.Web.UI.WebControls.TextBox selectimages;
		protected System.Web.UI.WebControls.Label oldimages;
		protected System.Web.UI.WebControls.Label oldselectimages;
		protected System.Web.UI.WebControls.Button cancel;
		/// <summary>
		/// Style directory list, reloaded on every request in Page_Load; binding relies on its rows
		/// being in the same order as the style dropdown items bound from the same call.
		/// </summary>
		private DataTable dt;
		/// <summary>
		/// Page-level instance created in Page_Load, used by Datagrid1_Delete and Button1_Click;
		/// several other handlers create their own local instance.
		/// </summary>
		private lanvoza.NET.tables.ctables mytables;
		protected System.Web.UI.WebControls.Button Button1;
			
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		/// <summary>
		/// The style list and the helper are rebuilt on every request, postbacks included, because
		/// later handlers read them. The panels are hidden and the grid is bound only on the first
		/// request; after that the grid comes back from view state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{			
			 mytables = new lanvoza.NET.tables.ctables();
		    dt=mytables.lanvoza_GetStyleDirlist();
		
			if (!Page.IsPostBack)
			{
				Table1.Visible=false;						
				Table2.Visible=false;						
				Table3.Visible=false;						
				Databind();
				// Client-side confirm prompt before the button that clears both images of the
				// selected row.
				Button1.Attributes.Add("onclick","return confirm('确定要取消图片吗?')");
			}
		}

		/// <summary>
		/// Formats each data row as it binds. Header, footer and pager items are skipped because
		/// only the four data item types pass the check below.
		/// </summary>
		public void binding(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			DataRowView r=(DataRowView)e.Item.DataItem;
			if (e.Item.ItemType==ListItemType.EditItem||e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.SelectedItem)
				{
					lanvoza.NET.tables.ctables mytables=new lanvoza.NET.tables.ctables();
				// The edit row gets editable controls; every other data row has its raw values
				// turned into display text.
				if (e.Item.ItemType==ListItemType.EditItem)
				 {
					DropDownList dStyle=(DropDownList)e.Item.FindControl("DropDownList1");
					// Index 1 is chosen when the row's visible value is "True", otherwise index 0,
					// so the dropdown's item order must match this mapping.
					if (r["visible"].ToString()=="True")
					{
						dStyle.SelectedIndex=1;
					}
					else
					{
						dStyle.SelectedIndex=0;					
					}
						TextBox te=(TextBox)((TableRow)e.Item).Cells[1].Controls[0];
						te.Width=60;
					
					shop.shopfanction myfan = new lanvoza.NET.shop.shopfanction();
					// Style dropdown in cell 13; the code expects it at Controls[1] of that cell.
					DropDownList d=(DropDownList)((TableRow)e.Item).Cells[13].Controls[1];
					d.DataTextField="stylename";
					d.DataValueField="dirname";					
					d.DataSource=mytables.lanvoza_GetStyleDirlist();
						d.DataBind();			
					
					// Items and dt rows are matched by position. For a style row of type "1", the
					// item value gets the type appended, e.g. dirname "blue" becomes "blue:1".
					// Datagrid1_Update splits on ':' to detect this.
					for (int i =0;i<d.Items.Count;i++)
					{
						if (dt.Rows[i]["type"].ToString() =="1")
						{
							ListItem l=d.Items[i];
							l.Value=l.Value +":"+dt.Rows[i]["type"].ToString();
						}
					}
					// Preselects the row's stored style if the list has that value; an unknown
					// style leaves the default selection.
					string mystyle=mytables.lanvoza_Getstyle(((TableRow)e.Item).Cells[0].Text);
					if (d.Items.FindByValue(mystyle)!=null)
					{                         
						d.Items.FindByValue(mystyle).Selected=true;
					}
					// On the home row only the style can be edited, so name and ratio are
					// disabled. On category rows the style dropdown is disabled instead, because
					// the style is set for all categories at once from the home row.
					if(((TableRow)e.Item).Cells[0].Text =="-1")
					{
						te.Enabled =false;
						te=(TextBox)e.Item.FindControl("goodsadio");
						te.Enabled =false;						
					}
					else
					{

						d.Enabled=false;
					}
					
					}
					else
					{
						// The visible flag is shown inverted: "True" gets one word and any other
						// text gets the other.
						Label l=(Label)((TableRow)e.Item).Cells[4].Controls[1];
						if (l.Text=="True")
						{
							l.Text="否";
						}
						else
						{
							l.Text="是";
						}
						
						// The delete link's confirm prompt includes the category name taken from
						// cell 1.
						LinkButton ldelete=(LinkButton)((TableRow)e.Item).Cells[9].Controls[0];
						ldelete.Attributes.Add("onclick","return confirm('确实要删除"+((TableRow)e.Item).Cells[1].Text+"主分类吗?建议隐藏以实现相同功能')");

						// This unbox cast works only if the goodsadio column holds doubles; a
						// ratio of -1 means no ratio and is shown as a fixed text.
						if ((double)r["goodsadio"]==-1)
						{
							l=(Label)((TableRow)e.Item).Cells[2].Controls[1];
							l.Text="不设置";					
						}						
						l=(Label)((TableRow)e.Item).Cells[13].Controls[1];
						l.Text=mytables.lanvoza_Getstyle(((TableRow)e.Item).Cells[0].Text);
						// A stored style such as "blue:1" is looked up in dt by its dirname part
						// and type 1 to show its display name. A style with no ':' is shown as
						// stored.
						string[] s=l.Text.Split(':');
						if (s.Length>1)
						{
							DataRow[] drs=dt.Select("type='1' and dirname='"+s[0]+"'");
							if (drs.Length>0)
							{
								l.Text=drs[0]["stylename"].ToString();
							}
							else
							{
								l.Text="不存在样式";
							}
						}

					}
					// Image cells hold a path relative to the site's parent folder, or "-1" for
					// none. For example, "upimages/typeimages/a.gif" becomes an img tag with src
					// "../upimages/typeimages/a.gif".
					if(((TableRow)e.Item).Cells[10].Text =="-1")
					{
						((TableRow)e.Item).Cells[10].Text="无图片";
					}
					else
					{
						((TableRow)e.Item).Cells[10].Text="<img src='../"+((TableRow)e.Item).Cells[10].Text+"'>";
					}

					if(((TableRow)e.Item).Cells[11].Text =="-1")
					{
						((TableRow)e.Item).Cells[11].Text="无图片";
					}
					else
					{
						((TableRow)e.Item).Cells[11].Text="<img src='../"+((TableRow)e.Item).Cells[11].Text+"'>";
					}
					// The home row cannot be deleted, and the links in cells 5 to 7 are disabled
					// for it.
					if( ((TableRow)e.Item).Cells[0].Text=="-1")
					{
						((LinkButton)((TableRow)e.Item).Cells[9].Controls[0]).Enabled=false;
                        ((HyperLink)((TableRow)e.Item).Cells[5].Controls[0]).Enabled=false;
						((HyperLink)((TableRow)e.Item).Cells[6].Controls[0]).Enabled=false;
						((HyperLink)((TableRow)e.Item).Cells[7].Controls[0]).Enabled=false;
					}

				}


		}

		/// <summary>
		/// Putting the clicked row into edit mode takes effect only after rebinding, which lets
		/// binding build the edit controls.
		/// </summary>
		public void Datagrid1_edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			
			Databind();

		}
		public void Datagrid1_cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=-1;
			Databind();
			_err.Visible=false;
		}
		/// <summary>
		/// Saves the edit row. The home row writes its style and visibility to the config file and
		/// changes the style of every category; other rows are validated and then updated field by
		/// field.
		/// </summary>
		public void Datagrid1_Update(Object Sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			_err.Visible=true;			
			string id=string.Empty,mygoodstype=string.Empty,myadio=string.Empty,visible=string.Empty;
			DropDownList dVisible= ((DropDownList)((TableRow)e.Item).Cells[4].Controls[1]);

			id=((TableRow)e.Item).Cells[0].Text;	
			lanvoza.NET.tables.ctables mytables = new lanvoza.NET.tables.ctables();
                 
			// A value with a ':' suffix marks a type-1 style. Its folder is created from the
			// dirname part if ../dirname does not exist yet.
			DropDownList dStyle=(DropDownList)((TableRow)e.Item).Cells[13].Controls[1];
            string selectstyle=dStyle.SelectedValue; 
			string[] s=selectstyle.Split(':');
		  
			if (s.Length>1)
			{
				if (!System.IO.Directory.Exists(Server.MapPath("../"+s[0])))
				{
					mytables.lanvoza_CreatNewStyle2(s[0]);
				}
			}
			if (id=="-1")
			{
				// The config key here is the id string itself, "-1".
				mytables.configset(id,dStyle.SelectedItem.Value,"LanvozaWebSet.config");
				mytables.configset("indexvisible",dVisible.SelectedItem.Value,"LanvozaWebSet.config");

				shop.shopfanction myfan2 = new lanvoza.NET.shop.shopfanction();
				// The update has no where clause, so every category takes the home row's style.
				myfan2.fanctiondatabase("update lanvoza_type set style='"+dStyle.SelectedItem.Value.Replace("'","''")+"'");
				
				DataGrid1.EditItemIndex=-1;
						Databind();
						// Redirect with true ends the response, so nothing after it in this branch
						// runs.
						Response.Redirect("ViewClass.aspx",true);
				return;
			}

 
			// Cell positions for name, ratio and sort must match the grid's edit template.
			mygoodstype=((TextBox)((TableRow)e.Item).Cells[1].Controls[0]).Text.Trim();
			myadio=((TextBox)((TableRow)e.Item).Cells[2].Controls[1]).Text.Trim();
			string sort=((TextBox)((TableRow)e.Item).Cells[14].Controls[1]).Text.Trim();
	
			if (mygoodstype.Length>0)
			{
				// The ratio must parse as a number or be "-1"; sort must pass the numeric check.
				// If any test fails, control drops to the message block at the end of the method.
				if (lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(myadio)||myadio=="-1")       
				{
					if (lanvoza.NET.check.hishopcheck.hishopcheck_isnum(sort))
					{
																		
						shop.shopfanction mysh = new lanvoza.NET.shop.shopfanction();
						// Looks for another category with the same name by excluding this id; a
						// result of 1 stops the save before anything is written.
						int i = mysh.fantionCompareEepeat("select * from lanvoza_type where goodstype='"+mygoodstype.Replace("'","''")+"' and id<>"+id);
						if (i ==1)
						{
							_err.Visible=true;
							_err.Text="您修改后的主类名 "+mygoodstype+"己经在数据库中存在";
							return;
						}

					Response.Write(id);
					Response.Write(mygoodstype);
					// A rename error is shown but does not stop the other updates.
					string str1=mytables.xtable(id,mygoodstype);		
					if (str1!="ok")
					{
						_err.Visible=true;
						_err.Text="在修改主分类时出现了以下错误："+str1;       
					}
					// Only ratios strictly between 0 and 10 are kept. For example, 8.5 is stored,
					// while 10, 0 or -1 are stored as -1, meaning no ratio.
					if (double.Parse(myadio)>=10 || double.Parse(myadio)<=0 )
					{
						mytables.xadio("-1",id,"goodstype");
					}
					else
					{
						mytables.xadio(myadio,id,"goodstype");
					}
					mytables.xvisible(dVisible.SelectedItem.Value.ToString(),id,"goodstype");

					mysh.fanctiondatabase("update lanvoza_type set sort="+lanvoza.NET.check.hishopcheck.hishopconver_Uint2int(sort)+ " where id="+id);
					
					
						DataGrid1.EditItemIndex=-1;
						Databind();
						// The redirect ends the response, so the page reloads with a fresh grid.
						Response.Redirect("ViewClass.aspx",true);

                    _err.Text="对主分类"+mygoodstype+"的修改成功";					
						return;
					}
       
				}
			}
			// Reached only when validation failed. The first failed check replaces the message
			// text, and later ones append to it.
			if (mygoodstype.Length<=0)
			{
				_err.Text="请输入非空的主分类名<br>";
			}
			if (!lanvoza.NET.check.hishopcheck.hishopcheck_isdouble(myadio))
			{
				_err.Text+="折率请输入一个数字<br>";
			}
				if (!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(sort))
			{
				_err.Text+="排序必须为一个大于0的数字";
			}

		}

		/// <summary>
		/// Deletion is refused while the row is being edited, and also when another category refers
		/// to this id through its ext column.
		/// </summary>
		public void Datagrid1_Delete(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{  
			_err.Visible=true;
			if (e.Item.ItemType==ListItemType.EditItem)
			{
				_err.Text="在编辑状态下不允许删除，请先退出编辑状态";
				return; 
			}    
			string id=((TableRow)e.Item).Cells[0].Text;
			shop.shopfanction myfc = new lanvoza.NET.shop.shopfanction();
			// A return of 1 means at least one row has ext equal to this id.
			int i = myfc.fantionCompareEepeat("Select id from lanvoza_type where ext="+id);
			if (i ==1)
			{
				_err.Text="有一个或多个其它的分类使用此分类的扩展属性,不能删除<br>请将其隐藏以达到相同效果.";
				return;
			}
          string str1=mytables.dtable(id);
			if(str1=="ok")
			{
				_err.Text="删除成功";
			}
			else
			{
				_err.Text="在从数据库删除主分类"+((TableRow)e.Item).Cells[1].Text+"时出现以下错误:"+str1;
			}
			Databind();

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
			this.upimages.Click += new System.EventHandler(this.upimages_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Rebinds the grid with all categories sorted by sort. The synthetic home row is always
		/// placed at index 0, so the edit and selection indexes count it.
		/// </summary>
		private void Databind()
		{
			shop.shopfanction myfan = new lanvoza.NET.shop.shopfanction();
			DataSet myds = myfan.fanctiondataset("select * from lanvoza_type order by sort");
			DataRow dr = myds.Tables[0].NewRow();
			dr["id"] =-1;
			dr["goodstype"] ="首页";
			dr["goodsadio"] =-1;
			// Config values fill the home row's image paths, which use the same "-1" convention
			// for no image.
			dr["images"] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg");
			dr["selectimages"] = hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg");
			// int.Parse throws unless the indexvisible config value is integer text.
			dr["visible"] = int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexvisible"));
			myds.Tables[0].Rows.InsertAt(dr,0);
			DataGrid1.DataSource =myds;
			DataGrid1.DataBind();

		}
		/// <summary>
		/// Opens the image panels for the selected row. The current paths are kept in the old*
		/// labels so upimages_Click can tell whether the textboxes were changed.
		/// </summary>
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
				Table1.Visible=true;
				Table2.Visible=true;
			Table3.Visible=true;
            string id=((TableRow)DataGrid1.SelectedItem).Cells[0].Text;
			string[] mystr=new string[2];


			// The home row's images come from config; a category's two images come from its row,
			// read as two values in column order.
			if (id=="-1")
			{
				//首页图片的设置
				mystr[0]=hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg");
				mystr[1]=hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg");
			}
			else
			{
				shop.shopfanction myfan = new lanvoza.NET.shop.shopfanction();  
                mystr = myfan.fantionGetvalues("select images,selectimages from lanvoza_type where id="+ id,2);
			}
				// "-1" means no image and is shown as an empty textbox and an empty old value.
				if (mystr[0]!="-1")
				{	
					images.Text=mystr[0];
					oldimages.Text=mystr[0];
				}
				else
				{
					images.Text="";
					oldimages.Text="";
				}
				if (mystr[1]!="-1")
				{
					selectimages.Text=mystr[1];
					oldselectimages.Text=mystr[1];
				}
				else
				{
					selectimages.Text="";
					oldselectimages.Text="";
				}
		}

		/// <summary>
		/// Handles the normal and selected images one after the other, each in one of three ways: a
		/// posted file wins, then a changed path typed in the textbox, then a cleared textbox. Each
		/// writes either the config key (home row) or the category row, and deletes the old file
		/// when it is replaced.
		/// </summary>
		private void upimages_Click(object sender, System.EventArgs e)
		{
			string str1;
			lanvoza.NET.tables.ctables mytables= new lanvoza.NET.tables.ctables();
			shop.shopfanction myfan = new lanvoza.NET.shop.shopfanction();  
			_err.Text="";
			_err.Visible=false;
			// upimage returns the saved path on success, which starts with "upimages", and error
			// text otherwise. Substring(0,8) needs a result of at least eight characters.
			if (File1.PostedFile.FileName.Trim()!="")
			{
				str1=mytables.upimage(File1,"flash","upimages/typeimages");       
				if (str1.Substring(0,8)!="upimages")
				{
					_err.Visible=true;
					_err.Text="在上传图片时出现以下错误:<br>"+str1;
				}
				else
				{

					// The old file is deleted only after a successful upload, so a failed upload
					// keeps the old image.
					if (oldimages.Text.Trim()!="")
					{
						DeleteImageFile(oldimages.Text.Trim());
					}
					if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
					{
						mytables.configset("indeximg",str1,"LanvozaWebSet.config");
					}
					else
					{
						myfan.fanctiondatabase("update lanvoza_type set images='"+str1.Replace("'","''")+"' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
					}
				}

			
			}
			else if(images.Text.Trim()!="" && images.Text.Trim().ToLower()!=oldimages.Text.Trim().ToLower())
				{
				// A typed path that differs from the old one, ignoring case, is stored as entered,
				// and the old file is deleted.
				if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
				{
					mytables.configset("indeximg",images.Text.Trim(),"LanvozaWebSet.config");
				}
				else
				{
					myfan.fanctiondatabase("update lanvoza_type set images='"+images.Text.Trim().Replace("'","''")+"' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				}
				if (oldimages.Text.Trim()!="")
				{
					DeleteImageFile(oldimages.Text.Trim());
				}
			}
			else if(images.Text.Trim()=="" && images.Text.Trim().ToLower()!=oldimages.Text.Trim().ToLower())
				{
				// Clearing a textbox that had a value stores "-1" and deletes the old file.
				if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
				{
					mytables.configset("indeximg","-1","LanvozaWebSet.config");
				}
				else
				{
					myfan.fanctiondatabase("update lanvoza_type set images='-1' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				}
				DeleteImageFile(oldimages.Text.Trim());
			}
			if (File2.PostedFile.FileName.Trim()!="")
			{
				str1=mytables.upimage(File2,"flash","upimages/typeimages");       
				if (str1.Substring(0,8)!="upimages")
				{
					_err.Visible=true;
					_err.Text+="<br>在上传图片时出现以下错误:<br>"+str1;
				}
				else
				{

					if (oldselectimages.Text.Trim()!="")
					{
						DeleteImageFile(oldselectimages.Text.Trim());
					}
					if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
					{
						mytables.configset("indexselectimg",str1,"LanvozaWebSet.config");
					}
					else
					{
						myfan.fanctiondatabase("update lanvoza_type set selectimages='"+str1.Replace("'","''")+"' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
					}
				}

			
			}
			else if (selectimages.Text.Trim()=="")
			{
				// Unlike the normal image, this branch runs whenever the textbox is empty, even if
				// no image was set; then "-1" is written again and no file is deleted.
				if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
				{
					mytables.configset("indexselectimg","-1","LanvozaWebSet.config");
				}
				else
				{
					myfan.fanctiondatabase("update lanvoza_type set selectimages='-1' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				}
				if (oldselectimages.Text.Trim()!="")
				{
					DeleteImageFile(oldselectimages.Text.Trim());
				}
			}
			else if(selectimages.Text.Trim().ToLower()!=oldselectimages.Text.Trim().ToLower())
			{
				// A changed path for the selected image, compared ignoring case, replaces the
				// stored one.
				if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
				{
					mytables.configset("indexselectimg",selectimages.Text.Trim(),"LanvozaWebSet.config");
				}
				else
				{
					myfan.fanctiondatabase("update lanvoza_type set selectimages='"+selectimages.Text.Trim().Replace("'","''")+"' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				}
				if (oldselectimages.Text.Trim()!="")
				{
					DeleteImageFile(oldselectimages.Text.Trim());
				}
			}
			
			// The panels close and the grid is rebound, so the new image paths show at once.
			Table1.Visible=false;
			Table2.Visible=false;
			Table3.Visible=false;
			Databind();
		}

		/// <summary>
		/// Closes the image panels without saving.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			Table1.Visible=false;
			Table2.Visible=false;
			Table3.Visible=false;
		}



		/// <summary>
		/// Deletes an image file given its path relative to the site's parent folder, but only if
		/// the full path lies inside ../upimages. For example, "upimages/typeimages/a.gif" is
		/// deleted, while "../web.config" resolves outside that folder and is left alone.
		/// </summary>
		private void DeleteImageFile(string relpath)
		{
			string sep=System.IO.Path.DirectorySeparatorChar.ToString();
			// The trailing separator keeps a sibling folder such as "upimagesX" from passing the
			// prefix test.
			string basedir=System.IO.Path.GetFullPath(Server.MapPath("../upimages"));
			if (!basedir.EndsWith(sep))
			{
				basedir+=sep;
			}
			// GetFullPath collapses ".." segments before the comparison, so the check is made on
			// the real target.
			string full=System.IO.Path.GetFullPath(Server.MapPath("../"+relpath));
			if (full.StartsWith(basedir,StringComparison.OrdinalIgnoreCase))
			{
				System.IO.File.Delete(full);
			}
		}

		/// <summary>
		/// Removes both images of the selected row: the files are deleted and both stored paths are
		/// set to "-1".
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (oldselectimages.Text.Trim()!="")
			{
				DeleteImageFile(oldselectimages.Text.Trim());
			}
			if (oldimages.Text.Trim()!="")
			{
				DeleteImageFile(oldimages.Text.Trim());
			}
			// This handler uses the page-level mytables created in Page_Load, because no local
			// instance is created here.
			if (((TableRow)DataGrid1.SelectedItem).Cells[0].Text=="-1")
				{
					mytables.configset("indexselectimg","-1","LanvozaWebSet.config");
					mytables.configset("indeximg","-1","LanvozaWebSet.config");
				}
				else
				{
	 
					shop.shopfanction myfan = new lanvoza.NET.shop.shopfanction();  
                    myfan.fanctiondatabase("update lanvoza_type set selectimages='-1' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
					myfan.fanctiondatabase("update lanvoza_type set images='-1' where id="+((TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				}
			Table1.Visible=false;
			Table2.Visible=false;
			Table3.Visible=false;
			Databind();
		}
}
}
