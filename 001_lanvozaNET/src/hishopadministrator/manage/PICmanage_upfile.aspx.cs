/*
 * Saves an uploaded file into the folder named by Session["upimagesurl"], one level above this
 * page, and then returns to the file list. When the session value is missing or empty, the click
 * does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace lanvoza.NET.hishopadministrator.manage
{
	/// <summary>
	/// PICmanage_upfile 的摘要说明。
	/// </summary>
	public class PICmanage_upfile : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button Button1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string mypathtemp="";
			if(Session["upimagesurl"] !=null && Session["upimagesurl"].ToString()!="")
			{
				mypathtemp=Session["upimagesurl"].ToString();
			}

			if(mypathtemp!="")
			{
				lanvoza.NET.tables.ctables mytables=new tables.ctables();
				// The target folder is created first if needed, so it exists before
				// mytables.upimage is called.
				if(!System.IO.Directory.Exists(Server.MapPath("../"+mypathtemp)))
				{
					System.IO.Directory.CreateDirectory(Server.MapPath("../"+mypathtemp));
				}
				mytables.upimage(File1,"all",mypathtemp);

				//表示上传成功
				Response.Redirect("Picmanage_file.aspx",true);
			}
		}
	}
}
