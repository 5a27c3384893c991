/*
 * Lets an administrator edit one help item. On first load, Page_Load checks the numeric id in the
 * query string and confirms the row exists. It then fills the class list, title and editor from
 * the lanvoza_helpxx row and records the item's image folder in Session["upimagesurl"].
 * addhelpxx_Click saves the edit and relies on that session value. If the class changed, it first
 * moves the item's image folder and rewrites every stored image path that points into it.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using lanvoza.NET.check ;
	using lanvoza.NET.shop;

	using lanvoza.NET.tables ;
	/// <summary>
	///		addhelp_edit 的摘要说明。
	/// </summary>
	public class addhelp_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList selecthelpclass;
		protected System.Web.UI.WebControls.TextBox biaoti;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label addhelpxxerr;
		protected System.Web.UI.WebControls.Label helpid;
		protected System.Web.UI.WebControls.Button addhelpxx;
		protected CreatHtmlnow CreatHtmlnow1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
					// A missing or non-numeric id writes a script that goes back to addhelp.aspx,
					// and Response.End stops the rest of Page_Load from running.
					if(Request.QueryString["id"]==null || !hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
					{
						Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("请从正确的路径进入本页!","addhelp.aspx"));
						Response.End();
					}
					helpid.Text=Request.QueryString["id"];
					shopfanction sf =new shopfanction();
					// A result of 0 means no row has this id, so the page cannot be filled.
					int found=sf.fantionCompareEepeat("select id from lanvoza_helpxx where id="+helpid.Text);
					if(found==0)
					{
						Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("没找到此ID的帮助/说明项,请重新选择!","addhelp.aspx"));
						Response.End();
					}

					selecthelpclass.DataTextField="helpclass";
					selecthelpclass.DataValueField="id";
					selecthelpclass.DataSource=sf.fanctiondataset("select helpclass,id from lanvoza_help");
					selecthelpclass.DataBind();
					// The three returned values are read in the order requested: class id, title,
					// then body HTML.
					string[] values=sf.fantionGetvalues("select helpclassid,helpbiaoti,helptext from lanvoza_helpxx where id="+helpid.Text,3);
					// The item's class must be one of the bound options, because the pre-selection
					// looks it up by class id.
					selecthelpclass.Items.FindByValue(values[0]).Selected=true;
					biaoti.Text=values[1];
					CreatHtmlnow1.settext=values[2];
					// The folder is keyed by class id and item id, for example class 3 and item 12
					// give "upimages/HelpImages/3/12/". The click handler compares against this
					// value to detect a class change.
					Session["upimagesurl"]="upimages/HelpImages/"+values[0]+"/"+helpid.Text+"/";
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.addhelpxx.Click += new System.EventHandler(this.addhelpxx_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void addhelpxx_Click(object sender, System.EventArgs e)
		{
				string selecthelp=selecthelpclass.SelectedItem.Value;
				string biaotitext=biaoti.Text.Trim();
				string helptext=CreatHtmlnow1.settext;
					// An empty body stops the save and shows the message label. Nothing is
					// written.
					if(helptext.Trim()=="")
					{
						addhelpxxerr.Visible=true;
						addhelpxxerr.Text="请输入项目内容";
						return;
					}
					helptext=hishopcheck.hishopconver_CreatHtml2db(helptext);
					string cc;
					// This is the folder path for the class now chosen. With class 5 and item 12
					// it is "upimages/HelpImages/5/12/".
					string UserName="upimages/HelpImages/"+selecthelp+"/"+helpid.Text+"/";
					shopfanction sf=new shopfanction();
					// The path differs only when the class changed. In that case the body HTML,
					// the lanvoza_file rows and the folder on disk are all moved from the old path
					// to the new one before the item row is updated.
					if(Session["upimagesurl"].ToString()!=UserName)
					{
						helptext=helptext.Replace(Session["upimagesurl"].ToString(),UserName);
						sf.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'"+Session["upimagesurl"].ToString()+"','"+UserName+"') where fileurl like '"+Session["upimagesurl"].ToString()+"%'");
						// The class folder is created first because Directory.Move needs the
						// destination's parent folder to exist.
						if(!System.IO.Directory.Exists(Server.MapPath("../upimages/HelpImages/"+selecthelp+"/")))
						{
							System.IO.Directory.CreateDirectory(Server.MapPath("../upimages/HelpImages/"+selecthelp+"/"));
						}
						// An item that never had uploaded images has no folder, so the move is
						// skipped.
						if(System.IO.Directory.Exists(Server.MapPath("../"+Session["upimagesurl"].ToString())))
						System.IO.Directory.Move(Server.MapPath("../"+Session["upimagesurl"].ToString()),Server.MapPath("../"+UserName));
					}
					cc=sf.fanctiondatabase("update lanvoza_helpxx set helpclassid="+selecthelp+",helpbiaoti='"+biaotitext.Replace("'","''")+"',helptext='"+helptext+"' where id="+helpid.Text);
					// fanctiondatabase returns "ok" on success. Any other value is shown as the
					// error text.
					if(cc=="ok")
					{
						Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改项目成功!","addhelp.aspx"));
						Response.End();
					}
					else
					{
						addhelpxxerr.Visible=true;
						addhelpxxerr.Text="在修改项目到数据库时出现以下错误:<br>"+cc;
					}
		}
	}
}
