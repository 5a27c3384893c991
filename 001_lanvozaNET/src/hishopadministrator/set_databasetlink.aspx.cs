/*
 * Shows and replaces the SQL Server connection string stored under the DSN key in the parent
 * folder's web.config. The file is read as XML into a DataSet, and the table at index 1, with its
 * key and value columns, holds the settings. On load the DSN value is shown with its password
 * masked. On submit a new string is built and tested by creating and dropping a table. The old DSN
 * entry is then renamed to DSNBF, replacing any earlier DSNBF, a new DSN row is added, and the
 * file is written back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data.OleDb;

using lanvoza.NET.check;
using lanvoza.NET.tables;

namespace lanvoza.NET.hishopadministrator
{
	public class set_databasetlink : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox servername;
		protected System.Web.UI.WebControls.TextBox serverkou;
		protected System.Web.UI.WebControls.TextBox id;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.TextBox datebase;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button1;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! Page.IsPostBack){
				DataSet ds1=new DataSet();
				ds1.ReadXml(Server.MapPath("../web.config"));

				DataRow[] dr=ds1.Tables[1].Select("key='DSN'");

				foreach (DataRow d in dr){
					// The greedy group runs from "password=" to the last ";user id=". For "data
					// source=s;password=abc;user id=u", ok is "abc", and every occurrence of abc
					// is replaced by the placeholder.
					string regexpress="password=(?<ok>.*);user id=";
					Regex r = new Regex(regexpress);
					Match m = r.Match(d["value"].ToString());
					if (m.Success){
					string  mypass=m.Result("${ok}");
					this.Label2.Text=mypass==""?d["value"].ToString():d["value"].ToString().Replace(mypass,"[密码己隐藏]");
					}

				}  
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
		string myserver;
		// Without a port the server name is used alone; with one it becomes name,port, for example
		// db1,1433.
		if (this.serverkou.Text=="")
		{
		 myserver="data source="+servername.Text+";initial catalog="+datebase.Text+";password="+pass.Text+";user id="+id.Text+";packet size=4096";
		}
		else
		{
		 myserver="data source="+servername.Text+","+this.serverkou.Text+";initial catalog="+datebase.Text+";password="+pass.Text+";user id="+id.Text+";packet size=4096";
		}
		
	    //*********测试数据库是否能链接。
		SqlConnection mysqlcon=new SqlConnection(myserver);
		try
		{
			mysqlcon.Open();
			SqlCommand mysqlcom=new SqlCommand();
			mysqlcom.Connection=mysqlcon;


			//建立测试表;
			mysqlcom.CommandText="CREATE TABLE [dbo].hishoptest ( [goodsid] [varchar] (20) COLLATE Chinese_PRC_CI_AS NOT NULL PRIMARY KEY ) ON [PRIMARY]";
			mysqlcom.ExecuteNonQuery();
			mysqlcom.CommandText="DROP TABLE hishoptest";
			mysqlcom.ExecuteNonQuery();
			//**测试结束
			Label1.Visible=false;
			Label1.Visible=true;
			Label1.Text="测试并修改成功！";


			DataSet ds1=new DataSet();
			ds1.ReadXml(Server.MapPath("../web.config"));
             
			// Any earlier backup entry is removed first, so only one DSNBF remains after the
			// rename below.
			DataRow[] dr=ds1.Tables[1].Select("key='DSNBF'");
			foreach (DataRow d1 in dr)
			{
			d1.Delete();
			}
            
			DataRow[] dr1=ds1.Tables[1].Select("key='DSN'");
			foreach (DataRow d2 in dr1)
			{

			// The current string is kept under DSNBF as a backup before the new DSN row is added.
			d2["key"]="DSNBF";
			}
                     
			//修改Web.config
             
			DataRow drcango = ds1.Tables[1].NewRow();
            
			//添加数据db.
			drcango["key"]="DSN";
			drcango["value"]=myserver;
			drcango[2]=0;
              
			ds1.Tables[1].Rows.Add(drcango);
			ds1.WriteXml(Server.MapPath("../web.config"));
			// The file is read again after writing, so the label shows the string as actually
			// saved.
			ds1.Reset();
			ds1.ReadXml(Server.MapPath("../web.config"));
			DataRow[] dr2=ds1.Tables[1].Select("key='DSN'");
			foreach (DataRow d in dr2){
			string regexpress="password=(?<ok>.*);user id=";
			Regex r = new Regex(regexpress);
			Match m = r.Match(d["value"].ToString());
			if (m.Success){
			string  mypass=m.Result("${ok}");
			this.Label2.Text=mypass==""?d["value"].ToString():d["value"].ToString().Replace(mypass,"[密码己隐藏]");
			}
			 }  
		}
		catch (Exception insert) 
		{
		// An exception whose TargetSite is named Open is reported as a login failure. Anything
		// else, including failures while writing web.config, is reported as a permission problem
		// with its message.
		string myerr=insert.TargetSite.Name;
		switch (myerr) {
        case "Open": 
			Label1.Visible=true;
			Label1.Text="错误！登陆失败，请检查您输入的相关信息是否有错！" ;
			break;
        default: 
			Label1.Visible=true;
            Label1.Text="错误！您不拥有此数据库的所有权限，请与SQL server管理员联系";
			Label1.Text+="<br>系统输入的错误为:<br>"+insert.Message;
            break;
			}
		}
        finally
		{
         // Close runs on both the success and error paths, including when Open failed.
         mysqlcon.Close();
		}
		}
	}
}
