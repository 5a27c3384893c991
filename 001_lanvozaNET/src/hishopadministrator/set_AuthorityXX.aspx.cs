/*
 * Edits one permission group, chosen by the numeric id in the query string. The first request
 * loads the group's name and ticks the checkboxes from its stored page settings. The save button
 * renames the group and rewrites all of its page settings. The id is copied into the Id label on
 * first load, and the save handler reads it back from there.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using lanvoza.NET.shop;


namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// set_AuthorityXX 的摘要说明。
	/// </summary>
	public class set_AuthorityXX : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label Id;
		protected System.Web.UI.WebControls.CheckBoxList authoritylist;
		protected System.Web.UI.WebControls.Button addnewauthority;
		#endregion

		#region Page_load

		private void Page_Load(object sender, System.EventArgs e)
		{
			//获取当前要修改的子权限
			if(Request.QueryString["id"]==null||!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
			{
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("请从正确的路径进行本页","set_Authority.aspx"));
				Response.End();
				return;
			}
			if(!Page.IsPostBack)
			{
				Id.Text=Request.QueryString["id"];
				shopfanction fantion=new shopfanction();
				name.Text=fantion.fantionGetvalue("select name from lanvoza_Authority where id="+Id.Text);
				SqlDataReader read=fantion.fanctiondatareader("select pagename,Authority from lanvoza_Authorityxx where Authorityid="+Id.Text);
				while(read.Read())
				{
					// Stored page names with no matching checkbox value are skipped. Items with no
					// stored row keep their markup default.
					if(authoritylist.Items.FindByValue(read[0].ToString())!=null)
					{
						// Authority is compared by its text, so only a value that renders as
						// "True" ticks the box.
						if(read[1].ToString()=="True")
							authoritylist.Items.FindByValue(read[0].ToString()).Selected=true;
						else
							authoritylist.Items.FindByValue(read[0].ToString()).Selected=false;
					}
				}
				read.Close();
			}
		}
		#endregion

		#region 事件注册
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.addnewauthority.Click += new System.EventHandler(this.addnewauthority_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 处理权限
		private void addnewauthority_Click(object sender, System.EventArgs e)
		{
			if(!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Id.Text))
				return;
			shopfanction fantion=new shopfanction();
			//首先对权限名称进行修改。
			if(name.Text.Trim()=="系统管理员"||name.Text.Trim()==""||fantion.fantionCompareEepeat("select id from lanvoza_Authority where name='"+name.Text.Trim().Replace("'","''")+"' and id<>"+Id.Text)==1)
			{
				Err.Visible=true;
				Err.Text="权限项名称不能为空并且不能与其它权限项名称重复";
				return;
			}
			string newid=fantion.fanctiondatabase("update lanvoza_authority set name='"+name.Text.Trim().Replace("'","''")+"' where id="+Id.Text);
			//接着更新表hishop_authorityxx，对应的权限项已被删除
			if(newid!="ok")
			{
				// A failed rename returns before the detail rows are deleted, so the old settings
				// stay in place.
				Err.Visible=true;
				Err.Text="在添加权限项时出现错误!";
				return;
			}

			// All detail rows are deleted and then reinserted, one per checkbox, so the stored set
			// matches the list exactly: 1 for checked, 0 otherwise.
			fantion.fanctiondatabase("delete lanvoza_AuthorityXX where Authorityid="+Id.Text);
			//接着更新权限项目对应的权限分项
			//遍历CheckBoxList中的所有项目。
			int isCheck;
			foreach(ListItem li in authoritylist.Items)
			{
				if(li.Selected)
					isCheck=1;
				else
					isCheck=0;
				fantion.fanctiondatabase("insert into lanvoza_AuthorityXX (Authorityid,pagename,Authority) values  ("+Id.Text+",'"+li.Value.Replace("'","''")+"',"+isCheck+")");
			}
			Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("修改新权限项成功!","set_Authority.aspx"));
			Response.End();

		}
		#endregion
	}
}
