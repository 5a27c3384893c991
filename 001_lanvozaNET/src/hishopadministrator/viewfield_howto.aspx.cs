/*
 * Explains a category whose extended fields come from another category; viewfield.aspx redirects
 * here in that case. On the first visit Page_Load shows this category's name and the source
 * category's id, class type and name. Each name is looked up in the top-level or subcategory table
 * according to its class type. LinkButton1 later reads the id and class type back from the labels,
 * which keep their text across the postback, and opens viewfield.aspx for the source category.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewfield_howto 的摘要说明。
	/// </summary>
	public class viewfield_howto : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label goodstype;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected System.Web.UI.WebControls.Label goodstypeid;
		protected System.Web.UI.WebControls.Label extproid;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label extproclasstype;
		protected System.Web.UI.WebControls.Label extpro;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack && Request.QueryString["goodstypeid"]!=null && Request.QueryString["goodstypeid"]!="")
			{
				lanvoza.NET.tables.ctables tb=new lanvoza.NET.tables.ctables();
				hishopclasstype hishopclass=new hishopclasstype();
				string goodstypeidtemp=Request.QueryString["goodstypeid"];
				// The raw query value is HTML-encoded before it is displayed.
				goodstypeid.Text=HttpUtility.HtmlEncode(goodstypeidtemp);
				// Only goodstypeid is checked above, so classtype has to be present and numeric or
				// int.Parse throws.
				int classtypetemp=int.Parse(Request.QueryString["classtype"]);

                string[] extproindextemp = tb.lanvoza_GetExtProID(goodstypeidtemp, classtypetemp.ToString());

                // Element 0 is the source category's id and element 1 its class type. They are
                // kept in labels so LinkButton1_Click can read them on postback.
                extproid.Text = extproindextemp[0];
                extproclasstype.Text = extproindextemp[1];
				if(classtypetemp==0)
					goodstype.Text=hishopclass.lanvoza_Getclasstypename(goodstypeidtemp,"goodstype");
				else
					goodstype.Text=hishopclass.lanvoza_Getclasstype2name(goodstypeidtemp,"goodstype2");

				if(extproclasstype.Text=="0")
					extpro.Text=hishopclass.lanvoza_Getclasstypename(extproid.Text,"goodstype");
				else
					extpro.Text=hishopclass.lanvoza_Getclasstype2name(extproid.Text,"goodstype2");
				
				LinkButton2.Attributes.Add("onclick","return confirm('确实要这样作吗?')");
				LinkButton2.Visible=false;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.LinkButton1.Click += new System.EventHandler(this.LinkButton1_Click);
			this.LinkButton2.Click += new System.EventHandler(this.LinkButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			// Opens the field list of the category whose fields this one uses, with the class type
			// and id taken from the labels filled on the first load.
			Response.Redirect("viewfield.aspx?classtype="+extproclasstype.Text+"&goodstypeid="+extproid.Text,true);
		}

		private void LinkButton2_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
