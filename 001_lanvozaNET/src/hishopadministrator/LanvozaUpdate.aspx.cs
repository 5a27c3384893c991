/*
 * Lists local upgrade packages and those offered by a remote service, downloads remote packages
 * into the site, and applies a local package by running the instructions in its XML file. On first
 * load bindver fills the edition and version labels that the remote list query then reads.
 * DataGrid1_ItemDataBound enables a package's upgrade button only when the package matches the
 * current edition and version. Applying a package runs its steps row by row, then marks its
 * issetup row true and rewrites its file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// LanvozaUpdate 的摘要说明。
	/// </summary>
	public class LanvozaUpdate : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label copytype;
		protected System.Web.UI.WebControls.Label ver;
		protected System.Web.UI.WebControls.Label Err;
		/// <summary>
		/// Remote packages: the directory of column 0 goes to HI_getfiles, columns 3 and 1 name the
		/// local download folder, and column 5 is the download button.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		/// <summary>
		/// Holds the edition from hishoppass_getnowprogramedition(true), which is sent as the
		/// remote query parameter and used in the edition check of DataGrid1_ItemDataBound.
		/// </summary>
		protected System.Web.UI.WebControls.Label copytypeen;
		/// <summary>
		/// Local packages: column 0 is the path of the package's instruction XML, 1 its edition, 2
		/// a pipe-separated list of versions, 4 the installed flag and 7 the upgrade button.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (! this.Page.IsPostBack)
			{
				DataGrid1.Columns[3].HeaderText="升级包版本";
				DataGrid1.Columns[4].HeaderText="是否己安装";
				DataGrid1.Columns[5].HeaderText="发布日期";
				System.Web.UI.WebControls.ButtonColumn mycolumn=(ButtonColumn)DataGrid1.Columns[7];
				mycolumn.Text ="升级";
				// bindver must run before the remote query below, which reads copytypeen.Text and
				// ver.Text.
				bindver();
				databind();

				// Any failure of the remote list is written raw into the response, so the local
				// grid still renders.
				try
				{
					DataGrid2.Columns[1].HeaderText="升级包版本";
					DataGrid2.Columns[2].HeaderText="发布日期";
					mycolumn=(ButtonColumn)DataGrid2.Columns[5];
					mycolumn.Text ="下载此升级包到本地服务器";
					hishopwebservice w=new hishopwebservice();
					DataSet ds=w.HI_Getupdatalist(copytypeen.Text,ver.Text);

					DataView dv=ds.Tables[0].DefaultView;
					dv.Sort="datetime desc";
					DataGrid2.DataSource=dv;		
					DataGrid2.DataBind();
				}
				catch(Exception ex)
				{
					Response.Write(ex.Message);
				}
				
			}
		}

		/// <summary>
		/// Rebinds the local list from ctables.lanvoza_GetUpdatelist; paging, applying and
		/// downloading call it because the data source is not kept across postbacks.
		/// </summary>
		void databind()
		{
			lanvoza . NET . tables .ctables tb=new lanvoza.NET.tables.ctables();
			DataGrid1.DataSource=tb.lanvoza_GetUpdatelist();
			DataGrid1.DataBind();

		}

		void bindver()
		{
			lanvoza . NET . check . hishopcheck check=new lanvoza . NET . check . hishopcheck();
			copytype.Text=check.hishoppass_getnowprogramedition();	
			copytypeen.Text=check.hishoppass_getnowprogramedition(true);	
			ver.Text=check.hishoppass_getnowVersion().ToString();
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
			this.DataGrid2.SelectedIndexChanged += new System.EventHandler(this.DataGrid2_SelectedIndexChanged);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType ==ListItemType.Item || e.Item.ItemType ==ListItemType.AlternatingItem || e.Item.ItemType ==ListItemType.EditItem)
			{
				lanvoza . NET . check . hishopcheck check=new lanvoza . NET . check . hishopcheck();
				System.Web.UI.WebControls.LinkButton lk=(LinkButton)((System.Web.UI.WebControls.TableRow)e.Item).Cells[7].Controls[0];
				// Only the exact text false counts as not installed; any other value is shown as
				// installed and gets the repeat-use prompt.
				if(((System.Web.UI.WebControls.TableRow)e.Item).Cells[4].Text=="false")
				{
					((System.Web.UI.WebControls.TableRow)e.Item).Cells[4].Text="否";
					lk.Attributes.Add("onclick","return confirm('确实要升级吗?')");
				}
				else
				{
					((System.Web.UI.WebControls.TableRow)e.Item).Cells[4].Text="是";
					lk.Attributes.Add("onclick","return confirm('当前升级文件己经使用过,确定再重复使用一次吗?')");
				}

				

				System.Version ver=check.hishoppass_getnowVersion();
				string s=((System.Web.UI.WebControls.TableRow)e.Item).Cells[2].Text;
				// The button ends enabled only if some entry equals the current version: a match
				// breaks the loop, otherwise the last entry leaves it disabled. With version 2.1
				// the list 2.0|2.1 disables on 2.0, then enables on 2.1. An empty or unparseable
				// entry disables it, and 2.1 would not match 2.1.0.
				foreach(string a in s.Split('|'))
				{
					try
					{
						System.Version f=new Version(a);
						if(f.CompareTo(ver)==0)
						{
							lk.Enabled=true;
							break;
						}
						else
						{
							lk.Enabled=false;
						}
					}
					catch
					{
						lk.Enabled=false;
					}
				}

				// The edition check runs after the version check, so a mismatched edition disables
				// the button even when a version matched.
				if(((System.Web.UI.WebControls.TableRow)e.Item).Cells[1].Text!=check.hishoppass_getnowprogramedition(true))
				{
					lk.Enabled=false;
				}

				if(! lk.Enabled)
				{
					lk.Attributes.Add("onclick","alert('当前升级补丁不适合您现在的系统!')");		
				}
				
				
			}
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();		
		}

		
		/// <summary>
		/// Applies the selected package: the instruction file from column 0 is read into a DataSet
		/// whose first table has one row per step, run in file order, and the file's directory
		/// supplies package files. A failing step ends the apply through the catch below, leaving
		/// earlier steps in place and the package unmarked.
		/// </summary>
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				
				//信息文件路径
				string filepath =System.IO.Path.GetDirectoryName(((System.Web.UI.WebControls.TableRow)DataGrid1.SelectedItem).Cells[0].Text);
				// Each apply gets a fresh GUID backup folder, so backups from repeated runs do not
				// overwrite one another.
				string backup=Guid.NewGuid().ToString();
				
				
				//升级文件保存目录
				System.IO.Directory.CreateDirectory(Server.MapPath("update/BACKUP/" + backup + "/" ));

				DataSet ds=new DataSet();
				ds.ReadXml(((System.Web.UI.WebControls.TableRow)DataGrid1.SelectedItem).Cells[0].Text);

				if(ds.Tables[0].Rows.Count>0)
				{
					tables.ctables t=new tables.ctables();
					shop.shopfanction fantion=new lanvoza.NET.shop.shopfanction();

					for(int i=0;i<ds.Tables[0].Rows.Count;i++)
					{
						DataRow dr=ds.Tables[0].Rows[i];
						XmlDocument xml;
						switch(dr["type"].ToString())
						{    
							// A source file missing from the package directory makes this step do
							// nothing; column 2 of the row is the target path relative to the site
							// root, and value names the file in the package.
							case "file":
								//复制文件
								if(File.Exists(filepath + "/" + dr["value"].ToString()))
								{
									// With value3 true the existing target is first copied to the
									// backup folder, which fails if it does not exist, then
									// overwritten; otherwise the copy refuses to overwrite, so an
									// existing target ends the apply.
									if( dr["value3"].ToString()=="true")
									{
										File.Copy(Server.MapPath("../" + dr[2].ToString()),Server.MapPath("update/BACKUP/"+backup+"/" + dr["value"].ToString()),false);
										File.Copy(filepath + "/" + dr["value"].ToString(),Server.MapPath("../" + dr[2].ToString()),true);
									}
									else
									{
										File.Copy(filepath + "/" + dr["value"].ToString(),Server.MapPath("../" + dr[2].ToString()),false);
                                    }

								}
								break;
							case "sqlfile":
								//执行SQL脚本
								fantion.fantionExecutoSQLfile(filepath + "/" + dr["value"].ToString(),"");
								break;
							case "sql":
								//执行数据库语句
								fantion.fanctiondatabase(dr["value"].ToString());
								break;
							case "config_add":
								//Web.Config Appsetings添加
								t.configadd(dr["value"].ToString(),dr["value2"].ToString());
								break;
							case "config_set":
								//Web.Config Appsetings修改
								t.configset(dr["value"].ToString(),dr["value2"].ToString());
								break;
							case "config_del":
								//Web.Config Appsetings删除
								t.configdel(dr["value"].ToString());
								break;
							// An empty value5 selects the four-argument overload, otherwise value5
							// is passed fifth; the argument order is value3, value4, value,
							// value2.
							case "xml_add":
								//Xml具体项目添加
								if(dr["value5"].ToString()=="")
								{
									t.lanvoza_xml_add(dr["value3"].ToString(),dr["value4"].ToString(),dr["value"].ToString(),dr["value2"].ToString());
								}
								else
								{
									t.lanvoza_xml_add(dr["value3"].ToString(),dr["value4"].ToString(),dr["value"].ToString(),dr["value2"].ToString(),dr["value5"].ToString());
								}
								break;
							case "xml_set":
								//Xml具体项目修改
								if(dr["value5"].ToString()=="")
								{
									t.lanvoza_xml_set(dr["value3"].ToString(),dr["value4"].ToString(),dr["value"].ToString(),dr["value2"].ToString());
								}
								else
								{
									t.lanvoza_xml_set(dr["value3"].ToString(),dr["value4"].ToString(),dr["value"].ToString(),dr["value2"].ToString(),dr["value5"].ToString());
								}
								break;
							case "xml_del":
								//Xml具体项目删除
								t.lanvoza_xml_del(dr["value3"].ToString(),dr["value"].ToString(),dr["value2"].ToString());
								break;
							// Every subdirectory of ../style containing GMycss.xml gets the same
							// change; subdirectories without it are skipped.
							case "style_css_add":
								//添加CSS样式(添加所有CSS样式风格)
								string[] styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/GMycss.xml"))
									{
										if(dr["value2"].ToString()=="")
										{
											Err.Text+=t.lanvoza_xml_add(dr["value"].ToString(),styles[j] + "/gmycss.xml");
										}
										else
										{
											Err.Text+=t.lanvoza_xml_add(dr["value2"].ToString(),dr["value3"].ToString(),styles[j] + "/Gmycss.xml",dr["value"].ToString());
										}
									}
								}
								break;
							case "style_css_set":
								//设置CSS样式(添加所有CSS样式风格)
								styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/GMycss.xml"))
									{
										t.lanvoza_xml_set(dr["value2"].ToString(),dr["value3"].ToString(),styles[j] + "/Gmycss.xml",dr["value"].ToString());
									}
								}
								break;
							case "style_css_del":
								//删除CSS样式(添加所有CSS样式风格)
								styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/GMycss.xml"))
									{
										t.lanvoza_xml_del(dr["value2"].ToString(),styles[j] + "/Gmycss.xml",dr["value"].ToString());
									}
								}
								break;
							case "style_image_add":
								//添加编辑器图片按钮
								styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/images.xml"))
									{
										t.lanvoza_xml_add(dr["value"].ToString(),dr["value2"].ToString(),styles[j] + "/images.xml","imageslist");
									}
								}
								break;
							case "style_image_set":
								//修改编辑器图片按钮
								styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/images.xml"))
									{
										t.lanvoza_xml_set(dr["value"].ToString(),dr["value2"].ToString(),styles[j] + "/images.xml","imageslist");
									}
								}
								break;
							case "style_image_del":
								//删除编辑器图片按钮
								styles=Directory.GetDirectories(Server.MapPath("../style"));
								for(int j=0;j<styles.Length;j++)
								{
									if(File.Exists(styles[j] + "/images.xml"))
									{
										t.lanvoza_xml_del(dr["value"].ToString(),styles[j] + "/images.xml","imageslist");
									}
								}
								break;
							// Every .xml file in Fieldtemplate is loaded, changed in each Field
							// element and saved back.
							case "fieldtemplate_add":
								//添加扩展字段
								string[] temp=Directory.GetFiles(Server.MapPath("Fieldtemplate"),"*.xml");
								for(int j=0;j<temp.Length;j++)
								{
									xml=new XmlDocument();
									xml.Load(temp[j]);
									foreach(XmlNode xn in xml.GetElementsByTagName("Field"))
									{
										// The new element is named by value and holds value2; a
										// value that is not a valid XML name makes CreateElement
										// throw and ends the apply.
										XmlElement el=xml.CreateElement(dr["value"].ToString());
										el.InnerText=dr["value2"].ToString();
										// It goes before the selectlist child; with no such child
										// the reference is null and InsertBefore appends it at the
										// end.
										xn.InsertBefore(el,xn["selectlist"]);
									}
									xml.Save(temp[j]);
								}
								break;
							case "fieldtemplate_set":
								//设置扩展字段
								temp=Directory.GetFiles(Server.MapPath("Fieldtemplate"),"*.xml");
								for(int j=0;j<temp.Length;j++)
								{
									xml=new XmlDocument();
									xml.Load(temp[j]);
									foreach(XmlNode xn in xml.GetElementsByTagName("Field"))
									{
										// Only the first child with that name is changed; Field
										// elements without it are left as they are.
										XmlNode mxn=xn[dr["value"].ToString()];
										if(mxn!=null) mxn.InnerText=dr["value2"].ToString();
									}
									xml.Save(temp[j]);
								}
								break;
							case "fieldtemplate_del":
								//删除扩展字段
								temp=Directory.GetFiles(Server.MapPath("Fieldtemplate"),"*.xml");
								for(int j=0;j<temp.Length;j++)
								{
									xml=new XmlDocument();
									xml.Load(temp[j]);
									foreach(XmlNode xn in xml.GetElementsByTagName("Field"))
									{
										XmlNode mxn=xn[dr["value"].ToString()];
										if(mxn!=null) xn.RemoveChild(mxn);
										
									}
									xml.Save(temp[j]);
								}
								break;
						}
					}
				}
				
				//写入
				DataRow[] isupdate=ds.Tables[0].Select("type='issetup'");	
				// Only the first issetup row is marked; without such a row the instruction file is
				// still rewritten, without schema.
				if(isupdate.Length>0)
				{
					isupdate[0]["value"]="true";
				}
				ds.WriteXml(((System.Web.UI.WebControls.TableRow)DataGrid1.SelectedItem).Cells[0].Text,XmlWriteMode.IgnoreSchema);
				Err.Text="升级成功!";
				databind();
				bindver();
				
			}
			catch( Exception  ex)
			{
				Err.Text=ex.Message;
				Err.Text+=ex.Source;
			}

		}

		/// <summary>
		/// Downloads the selected remote package into update/lanvoza plus column 3 plus column 1,
		/// so column 3 std and version 1.2 give update/lanvozastd1.2/.
		/// </summary>
		private void DataGrid2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			hishopwebservice w=new hishopwebservice();
			string[] files=w.HI_getfiles(Path.GetDirectoryName(((System.Web.UI.WebControls.TableRow)DataGrid2.SelectedItem).Cells[0].Text),((System.Web.UI.WebControls.TableRow)DataGrid2.SelectedItem).Cells[3].Text,((System.Web.UI.WebControls.TableRow)DataGrid2.SelectedItem).Cells[1].Text,Request.Url.ToString());
			
			string dowlocalroot=Server.MapPath("update/lanvoza" 
				+ ((System.Web.UI.WebControls.TableRow)DataGrid2.SelectedItem).Cells[3].Text 
				+ ((System.Web.UI.WebControls.TableRow)DataGrid2.SelectedItem).Cells[1].Text +"/" );

			// Fetching the file list and creating the folder happen outside the try, so their
			// failures are not reported in Err.
			if (! Directory.Exists(dowlocalroot))
			{
				Directory.CreateDirectory(dowlocalroot);
			}
			try
			{
				string setupxmlfilepath="";
				tables.ctables t=new tables.ctables();
				Server.ScriptTimeout=6000;
				for(int i=0;i<files.Length;i++)
				{
					// setup.xml is held back and fetched last, only after every other file
					// succeeded; a failed download leaves it unfetched.
					if(Path.GetFileName(files[i])!="setup.xml")
					{
						t.lanvoza_downloadfile(files[i],dowlocalroot);
					}
					else
					{
						setupxmlfilepath=files[i];
					}
				}
				t.lanvoza_downloadfile(setupxmlfilepath,dowlocalroot);
				Err.Text="下载成功!";
				databind();
			}
			catch(Exception ex)
			{
				Err.Text="下载失败!";
				Err.Text+=ex.Message;
			}
			
		}
	}
}
