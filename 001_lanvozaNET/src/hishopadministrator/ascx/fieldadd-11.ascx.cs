/*
 * Creates or relabels a set of five type-11 fields (exp values select, name, youbian, tel, addree)
 * for one goods type and class in lanvoza_goodstable. The host sets tableid, classtype, fieldid
 * and isxiugai through write-only properties before Load; isxiugai decides whether add or xiugai
 * is shown. In edit mode the first load fills each textbox with its stored fieldnamechina. add
 * creates all five fields through ctables.cfield only when the existence check returns 0; xiugai
 * updates each label by exp and then writes a script that confirms and redirects.
 */
namespace lanvoza.NET.hishopadministrator.ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.tables;

	/// <summary>
	///		selectfield 的摘要说明。
	/// </summary>
	public class fieldadd_11 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox select;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox youbian;
		protected System.Web.UI.WebControls.TextBox tel;
        protected System.Web.UI.WebControls.Button add;
		protected System.Web.UI.WebControls.Button xiugai;
		protected System.Web.UI.WebControls.TextBox addree;
		
		private string fieldtype;
		private string fieldid;
		private string tableid;
		private int classtype;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		/// <summary>
		/// Built in Page_Load on every request, so the click handlers, which run after Load, can
		/// use it.
		/// </summary>
		shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{

			myshop=new shopfanction();
			if(!Page.IsPostBack)
			{
				// Depends on lanvoza_set_isxiugai having been set by the host before Load runs.
				if(isxiugai2==true)
				{
					//修改
					//初始化字段

					int fieldint=int.Parse(fieldid);//得到需要修改的字段的类型id
				
// Each textbox is read from the one row whose exp tag matches it; the same tags are written by
// add_Click.
select.Text=myshop.fantionGetvalue("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='select'");
					
					name.Text=myshop.fantionGetvalue("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and  exp='name'");
					youbian.Text=myshop.fantionGetvalue("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and  exp='youbian'");
					tel.Text=myshop.fantionGetvalue("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and  exp='tel'");
					addree.Text=myshop.fantionGetvalue("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and  exp='addree'");
					
					
				}

			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// OnInit
		/// </summary>
		/// <param name="e"></param>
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
			this.add.Click += new System.EventHandler(this.add_Click);
			this.xiugai.Click += new System.EventHandler(this.xiugai_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void add_Click(object sender, System.EventArgs e)
		{
		    // The five fields are created only when this check over existing type-11 rows for the
		    // goods type and class returns 0.
		    if( myshop.fantionCompareEepeat("select fieldnamechina from lanvoza_goodstable where goodstypeid="+tableid+" and classtype="+classtype+" and type=11")==0)
			{
				ctables ct= new ctables();
				// Field names are built from the unpadded clock, e.g. tableid 5 at 9:07:03.045
				// gives "lanvoza_1_597345"; the other four add _1 to _4.
				string fieldnametime="lanvoza_1_"+tableid+DateTime.Now.Hour.ToString()+DateTime.Now.Minute.ToString()+DateTime.Now.Second.ToString()+DateTime.Now.Millisecond.ToString();
				// The last argument is the exp tag that Page_Load and xiugai_Click use to find
				// this field again.
				ct.cfield(tableid,fieldnametime,"varchar","文本",255,select.Text,"系统扩展属性,可在前台显示收货人供顾客选择","11","0","1","","0",classtype,"select");
				ct.cfield(tableid,fieldnametime+"_1","varchar","文本",255,name.Text,"系统扩展属性,可在前台显示收货人供顾客选择","11","0","1","","0",classtype,"name");
				ct.cfield(tableid,fieldnametime+"_2","varchar","文本",255,youbian.Text,"系统扩展属性,可在前台显示收货人供顾客选择","11","0","1","","0",classtype,"youbian");
				ct.cfield(tableid,fieldnametime+"_3","varchar","文本",255,tel.Text,"系统扩展属性,可在前台显示收货人供顾客选择","11","0","1","","0",classtype,"tel");
				ct.cfield(tableid,fieldnametime+"_4","varchar","文本",255,addree.Text,"系统扩展属性,可在前台显示收货人供顾客选择","11","0","1","","0",classtype,"addree");
			}
		}

		private void xiugai_Click(object sender, System.EventArgs e)
		{
			// Each update is keyed by goods type, class, type 11 and exp, so it changes only that
			// one label; quotes are doubled to keep the text inside the literal.
			myshop.fanctiondatabase("update lanvoza_goodstable set fieldnamechina='"+select.Text.Replace("'","''")+"'  where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='select'");
			myshop.fanctiondatabase("update lanvoza_goodstable set fieldnamechina='"+name.Text.Replace("'","''")+"'  where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='name'");
			myshop.fanctiondatabase("update lanvoza_goodstable set fieldnamechina='"+youbian.Text.Replace("'","''")+"'  where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='youbian'");
			myshop.fanctiondatabase("update lanvoza_goodstable set fieldnamechina='"+tel.Text.Replace("'","''")+"'  where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='tel'");
			myshop.fanctiondatabase("update lanvoza_goodstable set fieldnamechina='"+addree.Text.Replace("'","''")+"'  where goodstypeid="+tableid+" and classtype="+classtype+" and type=11 and exp='addree'");
			
			// A non-empty returnurl query value takes priority over the default Viewfield.aspx
			// destination.
			if(Request.QueryString["returnurl"]!=null&&Request.QueryString["returnurl"]!="")
			{
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!",Request.QueryString["returnurl"]));
				// Response.End stops page processing, so nothing after the redirect script is
				// written.
				Response.End();
				return;
			}
			
			Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改成功!","Viewfield.aspx?goodstypeid="+tableid+"&classtype="+classtype));
		
			Response.End();
		}

		
		#region 属性
		public int lanvoza_set_classtype
		{
			//设置商品分类类型
			set
			{
				classtype=value;
			}
		}
		
		public string lanvoza_set_tableid
		{
			//设置表id
			set
			{
				tableid=value;
			}
		}

		bool isxiugai2=false;
		/// <summary>
		/// Sets the mode and at once toggles the buttons, so exactly one of add or xiugai is
		/// visible.
		/// </summary>
		public bool lanvoza_set_isxiugai
		{
			set
			{
				isxiugai2=value;
				if(isxiugai2==false)
				{
					this.add.Visible=true;
					this.xiugai.Visible=false;
				}
				else
				{
					this.add.Visible=false;
					this.xiugai.Visible=true;
				}
			}
		}


		public string lanvoza_set_fieldtype
		{
			set
			{
				fieldtype=value;
			}
		}
		

		
		public string lanvoza_set_fieldid
		{
			set
			{
				fieldid=value;
			}
		}
		
		
		
		#endregion
		

		

		}
}
