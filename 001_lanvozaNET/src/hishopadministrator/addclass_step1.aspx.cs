/*
 * Declares the controls for a category-name entry step: a name box with validators, a message
 * label and a next button. InitializeComponent wires the Load and next2 Click events to their
 * handlers, and OnInit runs it before base.OnInit so the wiring exists before those events fire.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopadministrator
{
	public class addclass_step1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button next2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox goodstypename;
		protected System.Web.UI.WebControls.Label Label1;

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
			this.next2.Click += new System.EventHandler(this.next2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void next2_Click(object sender, System.EventArgs e)
		{
		}
		}
}
