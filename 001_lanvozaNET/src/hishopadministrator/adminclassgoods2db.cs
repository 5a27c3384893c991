/*
 * A user control for building a list of scope rows in a configurable table. Each row names the
 * whole catalogue, the home page, a class at one of three levels, or a single goods item.
 * Page_Load fills the radio list on the first request and, on every request, builds two WHERE
 * fragments: in edit mode they match rows with keyidname=keyid and thistemp=0, otherwise rows of
 * the current session with thistemp=1. Addfanwei_Click inserts the checked entries, skipping
 * duplicates and entries covered by a parent row with baohanxiaji=1. When the checkbox is on, it
 * also deletes lower rows the new parent now covers. databind reloads the grid after each change
 * and locks input when an 'all' row exists.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using lanvoza.NET.shop;

	public abstract class adminclassgoods2db : System.Web.UI.UserControl
	{
		/// <summary>
		/// Grid of the stored scope rows matched by strsqlwhere; its row count is exposed through
		/// getfanweinum and its cell 0 id drives dblist_del.
		/// </summary>
		public System.Web.UI.WebControls.DataGrid dblist;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.Button sousuo;

		protected System.Web.UI.WebControls.Button Addfanwei;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;

		protected global::lanvoza.NET.hishopadministrator.selectclass Selectclass1;
		protected global::lanvoza.NET.hishopadministrator.selectclass2 Selectclass2;
		protected global::lanvoza.NET.hishopadministrator.selectclass3 Selectclass3;
		protected System.Web.UI.WebControls.Label Err;
		protected global::lanvoza.NET.hishopadministrator.selectgoods Selectgoods1;
		protected System.Web.UI.WebControls.CheckBox Baohanxiaji;

		/// <summary>
		/// When true, rows belong to an existing record through keyidname=keyid and are stored with
		/// thistemp=0; when false they belong to the session ID with thistemp=1.
		/// </summary>
		public bool isedit=false;
		public string tablename;
		public string keyid;
		public string keyidname;
		/// <summary>
		/// strsqlwhere is used in single-table queries, while strsqlwhere2 prefixes every column
		/// with tablename so it stays unambiguous inside the joins of chkclass2type, chkclass3type
		/// and chkgoods; both are rebuilt on every load from tablename, keyidname and keyid, so
		/// those must be set before Page_Load runs.
		/// </summary>
		public string strsqlwhere;
		public string strsqlwhere2;
		
		/// <summary>
		/// Each of these six flags adds its item to RadioButtonList1 on the first request when it
		/// equals 1; any other value leaves that scope type out, and the items keep the order all,
		/// home, main, sub, sub-sub, goods.
		/// </summary>
		public int all=1;
		public int index=1;
		public int goodstype=1;
		public int goodstype2=1;
		public int goodstype3=1;
		public int goods=1;
		/// <summary>
		/// Initial checked state of the Baohanxiaji checkbox, applied only on the first request;
		/// baohanxiajiChange decides whether the user may toggle it.
		/// </summary>
		public bool baohanxiaji { get; set; } = true;
		public bool baohanxiajiChange=true;

        /// <summary>
        /// Used for every database call; the code treats the string "ok" from fanctiondatabase as
        /// success and any other string as an error message to show.
        /// </summary>
        private lanvoza.NET.shop.shopfanction myshop = new shopfanction();


        private void Page_Load(object sender, System.EventArgs e)
		{	
			// Items are added only on the first request because view state restores them on
			// postbacks, and adding them again would duplicate every item.
			if (!Page.IsPostBack)
			{
				if(all==1)
				{
					RadioButtonList1.Items.Add("所有分类(商品)");
				}
				if(index==1)
				{
					RadioButtonList1.Items.Add("首页");
				}				
				if(goodstype==1)
				{
					RadioButtonList1.Items.Add("主分类");
				}
				if(goodstype2==1)
				{
					RadioButtonList1.Items.Add("子分类");
				}
				if(goodstype3==1)
				{
					RadioButtonList1.Items.Add("次子分类");
				}
				if(this.goods==1)
				{
					RadioButtonList1.Items.Add("商品");
				}
				if(baohanxiaji==true)
				{
					Baohanxiaji.Checked=true;
				}
				else
				{
					Baohanxiaji.Checked=false;
				}
				
				if(baohanxiajiChange)
				{
					Baohanxiaji.Enabled=true;
				}
				else
				{
					Baohanxiaji.Enabled=false;
				}
			}


			// Example: keyidname "pid" and keyid "7" give " pid=7 and thistemp=0 " and "T.pid=7
			// and T.thistemp=0" for tablename "T". Only edit mode binds the grid here; in new mode
			// the grid is bound only after an add or delete.
			if(isedit)
			{
				this.strsqlwhere=" "+keyidname+"="+keyid+" and thistemp=0 ";
				this.strsqlwhere2=tablename+"."+keyidname+"="+keyid+" and "+tablename+".thistemp=0";
				databind();
			}
			else
			{
				// In new mode rows are drafts keyed by the session ID, so one browser session sees
				// only its own thistemp=1 rows.
				this.strsqlwhere=" sessionid='"+Session.SessionID+"' and thistemp=1 ";
				this.strsqlwhere2=tablename+".sessionid='"+Session.SessionID+"' and "+tablename+".thistemp=1";
			}
		}
		


		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Addfanwei.Click += new System.EventHandler(this.Addfanwei_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Shows only the picker that matches the selected item text; the all and home items need
		/// no picker, so the default case hides all four. Cases are matched by displayed text, so
		/// they must equal the texts added in Page_Load.
		/// </summary>
		public void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Addfanwei.Enabled=true;
			switch(RadioButtonList1.SelectedItem.Text)
			{
				case "主分类":
					Selectclass1.Visible=true;
					Selectclass2.Visible=false;
					Selectclass3.Visible=false;
					Selectgoods1.Visible=false;
					break;
				case "子分类":
					Selectclass1.Visible=false;
					Selectclass2.Visible=true;
					Selectclass3.Visible=false;
					Selectgoods1.Visible=false;
					break;
				case "次子分类":
					Selectclass1.Visible=false;
					Selectclass2.Visible=false;
					Selectclass3.Visible=true;
					Selectgoods1.Visible=false;
					break;
				case "商品":
					Selectclass1.Visible=false;
					Selectclass2.Visible=false;
					Selectclass3.Visible=false;
					Selectgoods1.Visible=true;
					break;
				default:
					Selectclass1.Visible=false;
					Selectclass2.Visible=false;
					Selectclass3.Visible=false;
					Selectgoods1.Visible=false;
					break;
			}
		}
		
		/// <summary>
		/// Handles one add request for the selected scope type, walking the checked entries of the
		/// visible picker and collecting warnings in Err before the grid is rebound.
		/// </summary>
		private void Addfanwei_Click(object sender, System.EventArgs e)
		{
			string returnstr="";
			int returnint=0;
			string insertsql="";
			string classvalues;
			DataList classlist;
			// jiancezhu marks a checked entry that already has a row of the same type; jianceqita
			// marks one that is covered by a parent row with baohanxiaji=1. Each stays set once
			// any entry in the loop triggers it.
			bool jiancezhu=false;
			bool jianceqita=false;
			int baohanxiajiindex=0;
			string thisid="";
			int chkindex;
						
			string currentday=System.DateTime.Now.ToString();
			
			jiancezhu=false;
			jianceqita=false;

            Err.Text = "";

			// The checkbox state is written into every class and goods insert as 1 or 0 in the
			// baohanxiaji column.
			if(Baohanxiaji.Checked)
			{
				baohanxiajiindex=1;
			}
			else
			{
				baohanxiajiindex=0;
			}

			switch(RadioButtonList1.SelectedItem.Text)
			{
				// The 'all' row is inserted first and the other rows are deleted only after that
				// insert returns "ok"; on failure the break leaves the existing rows untouched.
				case "所有分类(商品)":
					if(!isedit)
					{
						returnstr=myshop.fanctiondatabase("insert into "+this.tablename+" (sessionid,classtype,datetime,thistemp) values ('"+Session.SessionID+"','all',getdate(),1)");
					}
					else
					{
						returnstr=myshop.fanctiondatabase("insert into "+this.tablename+" ("+keyidname+",sessionid,classtype,datetime,thistemp) values ("+keyid+",'"+Session.SessionID+"','all',getdate(),0)");
					}
					if(returnstr!="ok")
					{
						Err.Text="在添加 所有分类(商品) 到数据库时出现以下错误："+returnstr+"";
						break;
					}
					// Once 'all' exists every narrower row is redundant, so the rows under the
					// same where fragment are removed and both inputs are disabled.
					myshop.fanctiondatabase("delete from "+this.tablename+" where "+this.strsqlwhere+" and classtype<>'all'");
					RadioButtonList1.Enabled=false;
					Addfanwei.Enabled=false;
					Err.Text="添加应用范围： 所有分类（商品） 成功！。但由于此范围囊括了所有其它应用范围，所以不允许再添加新的应用范围，直至将此条应用范围删除";
					break;

				case "首页":
					// A home row is inserted only when the check returns 0; a return of 1 reports
					// a duplicate, and any other value does neither.
					returnint=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and classtype='首页'");
					//判断数据表内是否已存在此记录
					if(returnint==0)
					{
						//插入首页
						if(!isedit)
						{
							returnstr=myshop.fanctiondatabase("insert into "+this.tablename+" (sessionid,classtype,datetime,thistemp) values ('"+Session.SessionID+"','首页',getdate(),1)");
						}
						else
						{
							returnstr=myshop.fanctiondatabase("insert into "+this.tablename+" ("+keyidname+",sessionid,classtype,datetime,thistemp) values ("+keyid+",'"+Session.SessionID+"','首页',getdate(),0)");
						}
					}
					if (returnint==1)
					{
						Err.Text="己经有应用范围： 首页 存在，不能重复添加";
					}
					break;

				case "主分类":
					// Each DataList item carries the class id as its checkbox Text and the display
					// name as the literal at Controls[2]; the name is used only in messages.
					classlist=Selectclass1.classlist;
					
					foreach (DataListItem df1 in classlist.Items)
					{		
						CheckBox ck= (CheckBox)df1.FindControl("classid");
						if(ck.Checked)
						{
							thisid=((CheckBox)df1.FindControl("classid")).Text;//text在这里指的是主分类的Id
							classvalues=((DataBoundLiteralControl)df1.Controls[2]).Text.Trim();
						
							returnint=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and classtype='goodstype' and classid='"+thisid+"'");
							if(returnint==1)
							{
								jiancezhu=true;
							}
							else
							{
								if(!isedit)
								{
									//插入主分类
									insertsql="insert into "+tablename+" (sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ('"+Session.SessionID+"',"+thisid+",'goodstype',getdate(),1,"+baohanxiajiindex+")";
								}
								else
								{
									insertsql="insert into "+tablename+" ("+keyidname+",sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ("+keyid+",'"+Session.SessionID+"',"+thisid+",'goodstype',getdate(),0,"+baohanxiajiindex+")";
								}
								returnstr=myshop.fanctiondatabase(insertsql);
								// After a main class is stored with the checkbox on, rows of lower
								// levels whose goodstypeid equals this id are deleted: sub
								// classes, then sub-sub classes, then goods.
								if(returnstr=="ok")
								{
									if(Baohanxiaji.Checked)
									{
										chkclass2type(thisid,"goodstypeid",classvalues);//判断是否添加了当前类别的子分类
										chkclass3type(thisid,"goodstypeid",classvalues);
										chkgoods(thisid,"goodstypeid",classvalues);
									}
								}
							}
						}	
					}
					// Messages are appended with += so the deletion notes written by
					// chkclass2type, chkclass3type and chkgoods during the loop stay visible.
					if(jiancezhu)
					{
						Err.Text+="</br>在此次添加的主分类中有一个或多个己经在数据库中存在，不能重复添加。";
					}
					else
					{
						Err.Text+="";
					}
					break;

				case "子分类":
					classlist=Selectclass2.class2list;
					foreach (DataListItem df1 in classlist.Items)
					{
						CheckBox ck= (CheckBox)df1.FindControl("goodsclass2id");
						if(ck.Checked)//如果被选中了，存储子分类ID和子分类中文名称
						{
							thisid=((CheckBox)df1.FindControl("goodsclass2id")).Text;
							classvalues=((DataBoundLiteralControl)df1.Controls[2]).Text.Trim();
						
							returnint=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and classtype='goodstype2' and classid="+ck.Text);
							if(returnint==1)
							{
								jiancezhu=true;
							}
							else
							{
								chkindex=0;
								// The parent main class id comes from lanvoza_type2; if a
								// main-class row for it with baohanxiaji=1 already exists, this
								// sub class is covered and is skipped with jianceqita set.
								string strgoodstypeid=myshop.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+thisid);
								chkindex=myshop.fantionCompareEepeat("select id from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1 and classtype='goodstype' and classid="+strgoodstypeid+"");
								if(chkindex==1)
								{
									jianceqita=true;
								}
								else
								{
							
									if(!isedit)
									{
										//插入子分类
										insertsql="insert into "+tablename+" (sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ('"+Session.SessionID+"',"+thisid+",'goodstype2',getdate(),1,"+baohanxiajiindex+")";
									}
									else
									{
										insertsql="insert into "+tablename+" ("+keyidname+",sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ("+keyid+",'"+Session.SessionID+"',"+thisid+",'goodstype2',getdate(),0,"+baohanxiajiindex+")";
									}
									returnstr=myshop.fanctiondatabase(insertsql);						
									if(returnstr=="ok")
									{
										if(Baohanxiaji.Checked)
										{
											// A stored sub class can only cover sub-sub classes
											// and goods, so only those two levels are cleared.
											chkclass3type(thisid,"goodstype2id",classvalues);//判断是否添加了当前类别的次子分类
											chkgoods(thisid,"goodstype2id",classvalues);
										}
									}
								}
							}
						}	
					}
					if(jiancezhu)
					{
						Err.Text+="在此次添加的子分类中有一个或多个己经在数据库中存在，不能重复添加。";
					}
					else
					{
						Err.Text+="";
					}
					if(jianceqita)
					{
						Err.Text+="<br>在此次添加的子分类中有一个或多个属于己添加的主分类，不能添加。";
					
					}
					else
					{
						Err.Text+="";						
					}
					break;

				case "次子分类":
					
					classlist=Selectclass3.class3list;
					foreach (DataListItem df1 in classlist.Items)
					{
						CheckBox ck= (CheckBox)df1.FindControl("goodsclass2id");
						if(ck.Checked)//如果被选中了，存储类别ID和类别中文名称
						{
							thisid=((CheckBox)df1.FindControl("goodsclass2id")).Text;
							classvalues=((DataBoundLiteralControl)df1.Controls[2]).Text.Trim();
						
							returnint=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and classtype='goodstype3' and classid="+ck.Text);
							if(returnint==1)
							{
								jiancezhu=true;
							}
							else
							{
								chkindex=0;
								// The parent ids come from the sub class and main class selected
								// in Selectclass3's dropdowns, not from each checked item, so
								// every checked entry in one click is tested against the same
								// parents. The sub-class test runs only with the checkbox on,
								// while the main-class test below runs either way.
								if(Baohanxiaji.Checked)
								{
									string strsecondclass2=Selectclass3.class2list.SelectedItem.Text;
									string strsecondclass2id=Selectclass3.class2list.SelectedItem.Value;
									chkindex=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1"+" "+" and classtype='goodstype2'"+" "+" and classid="+strsecondclass2id);
								}
								if(chkindex==1)
								{
									jianceqita=true;
								}
								else
								{
									string strsecondclass1=Selectclass3.classlist.SelectedItem.Text;
									string strsecondclass1id=Selectclass3.classlist.SelectedItem.Value;
									chkindex=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1"+" "+"and classtype='goodstype'"+" "+" and classid="+strsecondclass1id);
									if(chkindex==1)
									{
										jianceqita=true;
									}
									else
									{
										if(!isedit)
										{
											//插入次子分类
											insertsql="insert into "+tablename+" (sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ('"+Session.SessionID+"',"+thisid+",'goodstype3',getdate(),1,"+baohanxiajiindex+")";
										}
										else
										{
											insertsql="insert into "+tablename+" ("+keyidname+",sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ("+keyid+",'"+Session.SessionID+"',"+thisid+",'goodstype3',getdate(),0,"+baohanxiajiindex+")";
										}
									
										returnstr=myshop.fanctiondatabase(insertsql);
										if(returnstr=="ok")
										{
											if(Baohanxiaji.Checked)
											{
												// Only goods rows lie below a sub-sub class, so only
												// chkgoods is called.
												chkgoods(thisid,"goodstype3id",classvalues);
											}
										}
									}
								}
							}
						}	
					}
					if(jiancezhu)
					{
						Err.Text+="在此次添加的次子分类中有一个或多个己经在数据库中存在，不能重复添加。<br>";
					}
					if(jianceqita)
					{
						Err.Text+="在此次添加的次子分类中有一个或多个属于己添加的主分类或子分类，不能添加。<br>";
					}
					break;
					
				case "商品":
					classlist=Selectgoods1.goodslist;
					foreach (DataListItem df1 in classlist.Items)
					{
						CheckBox ck= (CheckBox)df1.FindControl("goods2id");
						if(ck.Checked)//如果被选中了，存储商品ID和商品名称
						{
							thisid=((CheckBox)df1.FindControl("goods2id")).Text;
							classvalues=((DataBoundLiteralControl)df1.Controls[2]).Text.Trim();
							returnint=myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and classtype='goods' and classid="+ck.Text);
							if(returnint==1)
							{
								jiancezhu=true;
							}
							else
							{
								chkindex=0;
								// The parent test starts at the deepest visible filter list of
								// Selectgoods1 and moves upward, stopping at the first result of
								// 1. Example: with class3list visible, addgoodschkclass3 returns 0
								// and addgoodschkclass2 returns 1, so chkindex is 1 and the goods
								// item is skipped. With the checkbox off chkindex stays 0 and the
								// item is inserted.
								if(Baohanxiaji.Checked)
								{
									if(Selectgoods1.class3list.Visible)
									{
										chkindex=addgoodschkclass3();
										if(chkindex!=1)
										{
											chkindex=addgoodschkclass2();
											if(chkindex!=1)
											{
												chkindex=addgoodschkclass();
											}
										}
									}
									else if(Selectgoods1.class2list.Visible)
									{
										if(!Selectgoods1.class3list.Visible)
										{
											chkindex=addgoodschkclass2();
											if(chkindex!=1)
											{
												chkindex=addgoodschkclass();
											}
										}
									}
									else if(Selectgoods1.classlist.Visible)
									{
										if(!Selectgoods1.class2list.Visible)
										{
											chkindex=addgoodschkclass();
										}
									}
								}													

								if(chkindex==1)
								{
									jianceqita=true;
								}
								else
								{							
									// Goods have no lower level, so a goods insert triggers no
									// deletions and its return value is not checked.
									if(!isedit)
									{
										//插入商品
										insertsql="insert into "+tablename+" (sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ('"+Session.SessionID+"',"+ck.Text+",'goods',getdate(),1,"+baohanxiajiindex+")";
									}
									else
									{
										insertsql="insert into "+tablename+" ("+keyidname+",sessionid,classid,classtype,datetime,thistemp,baohanxiaji) values ("+keyid+",'"+Session.SessionID+"',"+ck.Text+",'goods',getdate(),0,"+baohanxiajiindex+")";
									}
									returnstr=myshop.fanctiondatabase(insertsql);
								}
							}
						}	
					
					}
					if(jiancezhu)
					{
						Err.Text+="在此次添加的商品中有一个或多个己经在数据库中存在，不能重复添加。";
					}
					if(jianceqita)
					{
						Err.Text+="<br>在此次添加的商品中有一个或多个属于己添加的主分类或子分类或次子分类，不能添加。";
					}
					break;




			}
			// The grid is rebound after every case, including failed or skipped ones, so it always
			// reflects the stored rows.
			databind();
		}
		
		
		/// <summary>
		/// Binds all rows under strsqlwhere, then reads one classtype value from the same query and
		/// compares only that value with "all". After an 'all' insert the other rows have been
		/// deleted, so that row is the one read. The lock message is set only when Err is empty, so
		/// earlier text is kept.
		/// </summary>
		private void databind()
		{
			dblist.DataSource=myshop.fanctiondataset("select * from  "+tablename+"  where "+strsqlwhere);
			dblist.DataBind();
			string strwhere=myshop.fantionGetvalue("select classtype from "+tablename+" where "+strsqlwhere);
			if(strwhere=="all")
			{
				RadioButtonList1.Enabled=false;
				Addfanwei.Enabled=false;
				if(Err.Text=="")
				{
					Err.Text="当前应用范围包含所有其它应用范围，所以不允许再添加新的应用范围，直至将此条应用范围删除";
				}
			}

		}
		
		/// <summary>
		/// Cells are read as 1 for classtype, 2 for classid and 3 for baohanxiaji; codes are
		/// replaced by labels and ids by names looked up in the matching table. Header and footer
		/// rows are skipped, and unknown codes are left as they are.
		/// </summary>
		public void dblist_itembind(object sender, DataGridItemEventArgs e)
		{

			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{

				switch(e.Item.Cells[1].Text)
				{
					case "goods":
						e.Item.Cells[1].Text="商品";
                        // Unlike the class lookups, the goods id is quoted as a string when
                        // compared with goodsid.
                        e.Item.Cells[2].Text = myshop.fantionGetvalue("select goodsname from lanvoza_goods where goodsid='" + e.Item.Cells[2].Text + "'");
						break;

					case "goodstype":
						e.Item.Cells[1].Text="主分类";
                        e.Item.Cells[2].Text = myshop.fantionGetvalue("select goodstype from lanvoza_type where id=" + e.Item.Cells[2].Text);
						break;

					case "goodstype2":
						e.Item.Cells[1].Text="子分类";
                        e.Item.Cells[2].Text = myshop.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + e.Item.Cells[2].Text);
						break;

					case "goodstype3":
						e.Item.Cells[1].Text="次子分类";
                        e.Item.Cells[2].Text = myshop.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + e.Item.Cells[2].Text);
						break;

					case "all":
						e.Item.Cells[1].Text="所有分类及商品";
						break;

				}

				// A bit column renders as "True" or "False"; any other text is left unchanged.
				switch(e.Item.Cells[3].Text)
				{
					case "True":
						e.Item.Cells[3].Text="包含";
						break;

					case "False":
						e.Item.Cells[3].Text="不包含";
						break;

				}

			}

		}
		
		//删除某条应用范围
		public void dblist_del(object sender, DataGridCommandEventArgs e)
		{
			// Cell 0 holds the row id used for the delete.
			string id=e.Item.Cells[0].Text;
			string returnstr=myshop.fanctiondatabase("delete from "+tablename+" where id="+id+"");
			if(returnstr!="ok")
			{
				Err.Text="在删除某列应用范围时出现以下错误:<br>"+returnstr;
			}

			// When the grid is empty after the rebind, the inputs are enabled again and the first
			// radio item is selected. This is how removing an 'all' row unlocks the control;
			// SelectedIndex 0 is whichever item Page_Load added first.
			databind();
			if(dblist.Items.Count<=0)
			{
				RadioButtonList1.Enabled=true;
				Addfanwei.Enabled=true;
				RadioButtonList1.SelectedIndex=0;
			}
		}

		/// <summary>
		/// Returns the number of rows in the grid as last bound.
		/// </summary>
		public int getfanweinum
		{
			get
			{
				return dblist.Items.Count;
			}
		}

		/// <summary>
		/// setkeyid and setkeyidname wrap keyid and keyidname; set them before Page_Load so the
		/// edit-mode where fragments use them.
		/// </summary>
		public string setkeyid
		{
			get
			{
				return keyid;
			}
			set
			{
				keyid=value;
			}
		}

		public string setkeyidname
		{
			get
			{
				return keyidname;
			}
			set
			{
				keyidname=value;
			}
		}
		
		
		
		// chkclass2type方法 用于删除己添加的、属于此次添加类别的子分类
		private void chkclass2type(string classid,string classtypeid,string classvalues)
		{
			// Joins the scope table to lanvoza_type2 on classid and filters by the parent column
			// named in classtypeid (for example goodstypeid=5). Each matched row is deleted by id
			// while the reader is open, and one message naming classvalues is added when at least
			// one row matched.
			System.Data.SqlClient.SqlDataReader dr=myshop.fanctiondatareader("select "+tablename+".id from "+tablename+" join lanvoza_type2 on lanvoza_type2.id="+tablename+".classid"+" "+"where"+" "+"lanvoza_type2."+classtypeid+"="+classid+" "+" and  "+tablename+".classtype='goodstype2' and "+strsqlwhere2);
			if(dr.Read())
			{
				do
				{
					myshop.fanctiondatabase("delete "+tablename+" where id='"+dr[0].ToString()+"'");
	
				}
				while(dr.Read());
				Err.Text+="有一个或多个己添加的子分类属于此次添加的 "+ classvalues + " 分类，故将这些子分类删除以免重复应用。<br>";

			}
			dr.Close();
		}

		// chkclass3type方法 用于删除己添加的、属于此次添加类别的次子分类
		private void chkclass3type(string classid,string classtypeid,string classvalues)
		{
			// Same pattern as chkclass2type against lanvoza_type3; classtypeid is goodstypeid or
			// goodstype2id depending on the caller's level.
			System.Data.SqlClient.SqlDataReader dr=myshop.fanctiondatareader("select "+tablename+".id from "+tablename+" join lanvoza_type3 on lanvoza_type3.id="+tablename+".classid"+" "+" where"+" "+"lanvoza_type3."+classtypeid+"="+classid+" "+" and  "+tablename+".classtype='goodstype3' and "+strsqlwhere2);
			if(dr.Read())
			{
				do
				{
					myshop.fanctiondatabase("delete "+tablename+" where id='"+dr[0].ToString()+"'");
				}
				while(dr.Read());
				Err.Text+="有一个或多个己添加的次子分类属于此次添加的 "+ classvalues + " 分类，故将这些次子分类删除以免重复应用。<br>";

			}
			dr.Close();
		}
		
		private void chkgoods(string classid,string classtypeid,string classvalues)//检查是否需要删除商品应用范围
		{
			// Joins on goodsid and filters goods rows by the parent column passed as classtypeid:
			// goodstypeid, goodstype2id or goodstype3id.
			System.Data.SqlClient.SqlDataReader dr=myshop.fanctiondatareader("select "+tablename+".id from "+tablename+" join lanvoza_goods on lanvoza_goods.goodsid = "+tablename+".classid"+" "+"where"+" "+"lanvoza_goods."+classtypeid+"="+classid+" "+" and  "+tablename+".classtype='goods' and "+strsqlwhere2+"");
			if(dr.Read())
			{
				do
				{
					myshop.fanctiondatabase("delete "+tablename+" where id='"+dr[0].ToString()+"'");
	
				}
				while(dr.Read());
				Err.Text+="有一个或多个己添加的商品属于此次添加的 "+ classvalues + " 分类，故将这些商品删除以免重复应用。<br>";

			}
			dr.Close();
		}

		//商品检查类别方法1
		private int addgoodschkclass()//检查当前选择的类别是否已经存在，1表示已经存在
		{
			// Tests the main class selected in Selectgoods1's dropdown for a main-class row with
			// baohanxiaji=1 and returns the check result, which the caller compares with 1.
			string strclass2=Selectgoods1.classlist.SelectedItem.Text;
			string strclass2id=Selectgoods1.classlist.SelectedItem.Value;
			return myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1"+" "+"and classtype='goodstype'"+" "+"and classid="+strclass2id);
		}

		
		//商品检查类别方法2
		private int addgoodschkclass2()//检查当前选择的类别是否已经存在，1表示已经存在
		{
			// Same test against the selected sub class and goodstype2 rows.
			string strclass2=Selectgoods1.class2list.SelectedItem.Text;
			string strclass2id=Selectgoods1.class2list.SelectedItem.Value;
			return myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1"+" "+"and classtype='goodstype2'"+" "+"and classid="+strclass2id);
		}
		//商品检查类别方法3
		private int addgoodschkclass3()//检查当前选择的类别是否已经存在，1表示已经存在
		{
			// Same test against the selected sub-sub class and goodstype3 rows; the caller tries
			// this first when class3list is visible.
			string strclass2=Selectgoods1.class3list.SelectedItem.Text;
			string strclass2id=Selectgoods1.class3list.SelectedItem.Value;
			return myshop.fantionCompareEepeat("select * from "+tablename+" where "+strsqlwhere+" and baohanxiaji=1"+" "+"and classtype='goodstype3'"+" "+"and classid="+strclass2id);
		}

	}
}
