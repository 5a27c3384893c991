/*
 * Lets the user choose a main category and opens set_leftclass_index.aspx to edit its left-column
 * display. On first load the leftclasstype list is bound to lanvoza_type and gets an extra "-1"
 * entry at the top. Choosing that entry opens the index page with no query string; any other entry
 * passes its id as typeid. Button1 passes the leftclasstype2 selection as type2id, but it is
 * disabled on first load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using lanvoza.NET.check;
using lanvoza.NET.shop;
using System.Web.UI.HtmlControls;
using System.Web.UI;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// set_leftclass 的摘要说明。
	/// </summary>

	public class set_leftclass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButtonList leftclasstype;

		protected System.Web.UI.WebControls.RadioButtonList leftclasstype2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button selectok;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				shopfanction userClass=new shopfanction();

				DataSet ds=userClass.fanctiondataset("select id,goodstype from lanvoza_type");
				
				leftclasstype.DataTextField="goodstype";
				leftclasstype.DataValueField="id";
				leftclasstype.DataSource=ds;
				leftclasstype.DataBind();

				// The "-1" entry is a marker for the overall list; it is selected by default so
				// that selectok always has a value to test.
				System.Web.UI.WebControls.ListItem index=new System.Web.UI.WebControls.ListItem("首页","-1");
				leftclasstype.Items.Insert(0,index);
				leftclasstype.Items[0].Selected=true;

				Button1.Enabled=false;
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
			this.selectok.Click += new System.EventHandler(this.selectok_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			

		}
		#endregion

		private void selectok_Click(object sender, System.EventArgs e)
		{
			// No typeid is sent for the marker, so the index page lists every main category
			// instead of one category's children.
			if(leftclasstype.SelectedValue=="-1")
			{
				Response.Redirect("set_leftclass_index.aspx",true);
    		}
			else
			{
				Response.Redirect("set_leftclass_index.aspx?typeid="+leftclasstype.SelectedValue,true);
			}
		
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// If nothing is selected, SelectedValue is empty and "type2id=" is sent. The index
			// page then still takes the type2id branch, and TryParse leaves 0.
			Response.Redirect("set_leftclass_index.aspx?type2id="+leftclasstype2.SelectedValue,true);
		}


	}
}
