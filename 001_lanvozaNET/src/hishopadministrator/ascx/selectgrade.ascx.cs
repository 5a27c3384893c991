/*
 * Lets the user pick which member grades apply. On the first load gradelist is filled from
 * lanvoza_usergrade in themoney order, with an id 0 row named by hishopcheck at the top. In edit
 * mode a stored grade of "-1" checks all and disables the list; otherwise the comma-separated ids
 * are preselected. The lanvoza_grade getter turns the current choice back into that same format.
 */
namespace lanvoza.NET.hishopadministrator.ascx
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;

	/// <summary>
	///		selectgrade 的摘要说明。
	/// </summary>
	public class selectgrade : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.CheckBox all;
		protected System.Web.UI.WebControls.CheckBoxList gradelist;
		bool isxiugai=false;
		/// <summary>
		/// "-1" means all grades; otherwise a comma-wrapped id list such as ",0,3,".
		/// </summary>
		string grade="-1";
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				shopfanction fan=new shopfanction();
				DataSet ds=fan.fanctiondataset("select id,thevalue from lanvoza_usergrade order by themoney");
				DataRow dr=ds.Tables[0].NewRow();
				dr[0]=0;
				hishopcheck che=new lanvoza.NET.check.hishopcheck();
				dr[1]=	che.lanvoza_getgrade("")[1];
				ds.Tables[0].Rows.InsertAt(dr,0);
				gradelist.DataTextField="thevalue";
				gradelist.DataValueField="id";
				gradelist.DataSource=ds;
				gradelist.DataBind();
				if(isxiugai==true)
				{
					//修改，设置显示
					if(grade=="-1")
					{
						all.Checked=true;
						this.gradelist.Enabled=false;
					}
					else
					{
						// Empty pieces from the surrounding commas match no item and are skipped.
						string[] getgrade=grade.Split(',');
						foreach(string getgrade2 in getgrade)
						{
							if(gradelist.Items.FindByValue(getgrade2)!=null)
								gradelist.Items.FindByValue(getgrade2).Selected=true;
						}

					}
				}
			}
		}

		#region 与页面交互
		public bool lanvoza_set_isxiugai
		{
			set
			{
				isxiugai=value;
			}
		}

		/// <summary>
		/// Getter example: with items 0 and 3 checked it returns ",0,3,"; with none checked it
		/// returns "". It also overwrites the grade field.
		/// </summary>
		public string lanvoza_grade
		{
			get
			{
				//设置权限
				if(all.Checked==true)
				{
					return "-1";
				}
				else
				{
					grade=",";
					for(int ii=0;ii<gradelist.Items.Count;ii++)
					{
						if(gradelist.Items[ii].Selected==true)
						{
							grade=grade+gradelist.Items[ii].Value+",";
						}
					}
					if(grade==",")
					{
						grade="";
					}

				}
				return grade;
			}
			set
			{
				grade=value;
			}
		}
		#endregion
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
			this.all.CheckedChanged += new System.EventHandler(this.all_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Keeps the list disabled while all is checked, matching the "-1" result the getter gives.
		/// </summary>
		private void all_CheckedChanged(object sender, System.EventArgs e)
		{
			if(all.Checked==true)
			{
				this.gradelist.Enabled=false;
			}
			else
			{
				this.gradelist.Enabled=true;	
			}
		}

		}
}
