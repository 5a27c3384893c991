/*
 * Edits which sub-items are shown in the left category column, and how many appear per row, for
 * each listed category. With no query string, DataList1 lists every lanvoza_type row marked
 * isclasstype 1. With typeid or type2id, it lists the lanvoza_type2 children of the resolved main
 * category (isclasstype 2) merged with attribute rows from lanvoza_goodstable (isclasstype 0).
 * theclasstype records "1" or "2" for the key that was used. DataList1_ItemDataBound fills each
 * item's checkbox list, ticks the visible entries and stores the item index and row id on its isok
 * button. isok_oncommand reads these back and writes the count and one flag per checkbox.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// set_leftclass_index 的摘要说明。
	/// </summary>
	public class set_leftclass_index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label classname;
		protected System.Web.UI.WebControls.Label theclasstype;

		protected System.Web.UI.WebControls.DataList DataList1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				if(Request.QueryString["typeid"]==null && Request.QueryString["type2id"]==null)
				{
					shopfanction fanc=new shopfanction();
					
					// The constant "1 as isclasstype" reaches the item template and makes
					// ItemDataBound take its main-category branch.
					DataSet ds=fanc.fanctiondataset("select id,goodstype,leftclassnum,1 as isclasstype from lanvoza_type");
					DataList1.DataSource=ds;
					DataList1.DataBind();

					classname.Text="首页";
				}
				else
				{
					shopfanction fanc=new shopfanction();

					string typeid="";

					int type2id=0;
					
					// type2id is checked first, so it wins if both keys are present; its main
					// category is looked up from lanvoza_type2.goodstypeid.
					if(Request.QueryString["type2id"]!=null)
					{
						theclasstype.Text="2";

						int.TryParse(Request.QueryString["type2id"],out type2id);

						typeid=fanc.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+type2id);
					}
					else
					{
						theclasstype.Text="1";

						int typeidnum;
						// A non-numeric typeid parses to 0, giving typeid "0".
						int.TryParse(Request.QueryString["typeid"],out typeidnum);

						typeid=typeidnum.ToString();
					}


					// Every query aliases its columns to id, goodstype, leftclassnum and
					// isclasstype, so the merged rows share one shape for the DataList.
					DataSet ds=fanc.fanctiondataset("select id,goodstype2 as goodstype ,leftclassnum,2 as isclasstype from lanvoza_type2 where goodstypeid="+typeid);
					
					ds.Merge(fanc.fanctiondataset("select id,fieldnamechina as goodstype,leftclassnum,0 as isclasstype from lanvoza_goodstable where type>0 and classtype=0 and  goodstypeid="+typeid));
					
					// Category-linked attributes (classtype 1) hang off a lanvoza_type2 row. The
					// typeid view takes those of every child of the main category; the type2id
					// view takes only that one child's.
					if(theclasstype.Text=="1")
					{
						ds.Merge(fanc.fanctiondataset("select t1.id,t1.fieldnamechina as goodstype,t1.leftclassnum,0 as isclasstype from lanvoza_goodstable t1 join lanvoza_type2 t2 on t1.goodstypeid=t2.id where t1.type>0 and t1.classtype=1 and t2.goodstypeid="+typeid));
					}
					else
					{
						ds.Merge(fanc.fanctiondataset("select t1.id,t1.fieldnamechina as goodstype,t1.leftclassnum,0 as isclasstype from lanvoza_goodstable t1 join lanvoza_type2 t2 on t1.goodstypeid=t2.id where t1.type>0 and t1.classtype=1 and t2.id="+type2id));
					}
					


					// Only Tables[0] is counted. When it is empty, a script message returns the
					// user to set_leftclass.aspx, and Response.End stops the rest of the page.
					if(ds.Tables[0].Rows.Count<=0)
					{
						Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("当前主分类下无任何次子分类及扩展属性","set_leftclass.aspx"));
						Response.End();
        			}
					else
					{
						DataList1.DataSource=ds;
						DataList1.DataBind();
					}
				}
			
			}
		}

		#region Web Form 设计器生成的代码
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
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e) 
		{
			DataRowView rowv = (DataRowView)e.Item.DataItem;

			shopfanction fanc=new shopfanction();

			CheckBoxList classtype2=(CheckBoxList)e.Item.FindControl("classtype2");
			
			DataSet ds=new DataSet();
			
			Label isclasstype=(Label)e.Item.FindControl("isclasstype");

			// The item's isclasstype label decides which tables feed its checkbox list: 1 for a
			// main category, 2 for a second-level category, 0 for an attribute.
			switch(isclasstype.Text)
			{
				case "1":
					// Ids get a prefix naming their table, since one list mixes three tables;
					// isok_oncommand splits on it. For example, lanvoza_type2 id 15 becomes
					// "1_15".
					ds=fanc.fanctiondataset("select '1_' + CONVERT(varchar(20), id) AS id,goodstype2,leftclassvisible as v1 from lanvoza_type2 where goodstypeid="+rowv.Row["id"]);
		
					ds.Merge(fanc.fanctiondataset("select '2_' + CONVERT(varchar(20), id) AS id,goodstype3 as goodstype2,leftclassindexvisible as v1 from lanvoza_type3 where goodstypeid="+rowv.Row["id"]));

					// Attribute options are collected twice: those whose attribute hangs directly
					// on the main category (classtype 0), then those under its second-level
					// children (classtype 1).
					ds.Merge(fanc.fanctiondataset("select '0_' + CONVERT(varchar(20), lanvoza_goodstableSelect.id) AS id,lanvoza_goodstableSelect.thevalue as goodstype2,lanvoza_goodstableSelect.leftclassindexvisible v1 from lanvoza_goodstableSelect  join lanvoza_goodstable on lanvoza_goodstable.id=lanvoza_goodstableSelect.goodstableid where lanvoza_goodstable.classtype=0 and lanvoza_goodstable.goodstypeid="+rowv.Row["id"]));
					ds.Merge(fanc.fanctiondataset("select '0_' + CONVERT(varchar(20), lanvoza_goodstableSelect.id) AS id,lanvoza_goodstableSelect.thevalue as goodstype2,lanvoza_goodstableSelect.leftclassindexvisible v1 from lanvoza_goodstableSelect  join lanvoza_goodstable on lanvoza_goodstable.id=lanvoza_goodstableSelect.goodstableid join lanvoza_type2 on lanvoza_goodstable.goodstypeid=lanvoza_type2.id where lanvoza_goodstable.classtype=1 and lanvoza_type2.goodstypeid="+rowv.Row["id"]));

					classtype2.DataTextField="goodstype2";
					classtype2.DataValueField="id";
					classtype2.DataSource=ds;
					classtype2.DataBind();

					break;
					

				case "2": 
					
					// A page opened by typeid shows and saves leftclassvisible; one opened by
					// type2id uses leftclass2visible. isok_oncommand makes the same choice, so the
					// two must stay in step.
					if(theclasstype.Text=="1")
					{
						ds=fanc.fanctiondataset("select id,goodstype3,leftclassvisible v1 from lanvoza_type3 where goodstype2id="+rowv.Row["id"]);
					}
					else
					{
						ds=fanc.fanctiondataset("select id,goodstype3,leftclass2visible v1 from lanvoza_type3 where goodstype2id="+rowv.Row["id"]);
					}

					classtype2.DataTextField="goodstype3";
					classtype2.DataValueField="id";
					classtype2.DataSource=ds;
					classtype2.DataBind();

					break;

				case "0":
					
					if(theclasstype.Text=="1")
					{
						ds=fanc.fanctiondataset("select id,thevalue,leftclassvisible v1 from lanvoza_goodstableSelect where goodstableid="+rowv.Row["id"]);
					}
					else
					{
						ds=fanc.fanctiondataset("select id,thevalue,leftclass2visible v1 from lanvoza_goodstableSelect where goodstableid="+rowv.Row["id"]);
					}

					classtype2.DataTextField="thevalue";
					classtype2.DataValueField="id";
					classtype2.DataSource=ds;
					classtype2.DataBind();

					break;
			}
		
			//选中功能
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				// Bit columns convert to the string "True", so only rows whose flag is set are
				// ticked.
				if(ds.Tables[0].Rows[i]["v1"].ToString()=="True" && classtype2.Items.FindByValue(ds.Tables[0].Rows[i]["id"].ToString())!=null)
				{
					classtype2.Items.FindByValue(ds.Tables[0].Rows[i]["id"].ToString()).Selected=true;
    			}
			}
		
			Button isok=(Button)e.Item.FindControl("isok");

			// The button keeps the item index and row id for isok_oncommand. For example, the
			// third item with id 42 gets CommandName "2" and CommandArgument "42".
			isok.CommandName	=e.Item.ItemIndex.ToString();
			isok.CommandArgument=rowv.Row["id"].ToString();
		}

		public void isok_oncommand(object sender,CommandEventArgs e)
		{
			
			// The item is found again by the index stored in CommandName at bind time.
			DataListItem thedata=DataList1.Items[int.Parse(e.CommandName)];

			CheckBoxList classtype2=(CheckBoxList)thedata.FindControl("classtype2");

			shopfanction fanc=new shopfanction();

			MetaBuilders.WebControls.UpDown num=(MetaBuilders.WebControls.UpDown)thedata.FindControl("num");

			//检查数值输入是否合法
			if(!hishopcheck.hishopcheck_isnum(num.Text.Trim()))
			{
				Label classname=(Label)thedata.FindControl("classtype");

				Response.Write(hishopcheck.lanvoza_JS_ISok(classname.Text+" 的每行显示行数必须为大于或等于0的整数"));
				return;
			}
			else
			{
				// Past the check, the trimmed text goes straight to int.Parse and is stored as
				// leftclassnum.
				int num2=int.Parse(num.Text.Trim());

				int itemid=int.Parse(e.CommandArgument.ToString());

				Label isclasstype=(Label)thedata.FindControl("isclasstype");
			
				switch(isclasstype.Text)
				{
					case "1":		//主分类
						fanc.fanctiondatabase("update lanvoza_type set leftclassnum="+num2+" where id="+itemid);

						// Every checkbox is written, ticked as 1 and unticked as 0, so clearing a
						// box hides that entry.
						foreach(ListItem l in classtype2.Items)
						{
							int isok;

							if(l.Selected)
							{
								isok=1;
							}
							else
							{
								isok=0;
							}

							// The two-character prefix picks the table, and the prefix is removed
							// to get the id; "2_7" updates lanvoza_type3 id 7.
							switch(l.Value.Substring(0,2))
							{
								case "1_":
									fanc.fanctiondatabase("update lanvoza_type2 set leftclassvisible="+isok+" where id="+int.Parse(l.Value.Replace("1_","")));
									break;
								case "2_":
									fanc.fanctiondatabase("update lanvoza_type3 set leftclassindexvisible="+isok+" where id="+int.Parse(l.Value.Replace("2_","")));
									break;
								case "0_":
									fanc.fanctiondatabase("update lanvoza_goodstableSelect set leftclassindexvisible="+isok+" where id="+int.Parse(l.Value.Replace("0_","")));
									break;
							}

						}

						break;
					case "2":
						fanc.fanctiondatabase("update lanvoza_type2 set leftclassnum="+num2+" where id="+itemid);

						foreach(ListItem l in classtype2.Items)
						{
							int isok;

							if(l.Selected)
							{
								isok=1;
							}
							else
							{
								isok=0;
							}

							// The column is chosen by theclasstype, which keeps its text across
							// the postback, so it matches the column that was read at bind time.
							if(theclasstype.Text=="1")
							{
								fanc.fanctiondatabase("update lanvoza_type3 set leftclassvisible="+isok+" where id="+int.Parse(l.Value));
							}
							else
							{
								fanc.fanctiondatabase("update lanvoza_type3 set leftclass2visible="+isok+" where id="+int.Parse(l.Value));
							}
														
						}

						break;
					// Attribute rows update the attribute's leftclassnum and then set each
					// option's flag in lanvoza_goodstableSelect.
					case "0":
						fanc.fanctiondatabase("update lanvoza_goodstable set leftclassnum="+num2+" where id="+itemid);

						foreach(ListItem l in classtype2.Items)
						{
							int isok;

							if(l.Selected)
							{
								isok=1;
							}
							else
							{
								isok=0;
							}

							if(theclasstype.Text=="1")
							{
								fanc.fanctiondatabase("update lanvoza_goodstableSelect set leftclassvisible="+isok+" where id="+int.Parse(l.Value));
							}
							else
							{
								fanc.fanctiondatabase("update lanvoza_goodstableSelect set leftclass2visible="+isok+" where id="+int.Parse(l.Value));
							}
						}


						break;
				}

			}

		}

	}
}
