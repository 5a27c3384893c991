/*
 * Shows and saves the full profile of one user, chosen by the userid query value. On the first
 * load, every field is filled from the user row, and the province list drives the district list,
 * both then and when the province changes. Saving writes every field back in a single update. The
 * password box shows a placeholder, so an unchanged password keeps the stored hash and its
 * isshapass flag, while any new text is stored as an MD5 hash with isshapass set to 1.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
namespace lanvoza.NET.hishopadministrator
{
	public class viewuser_xx_aspx : Page
	{
		protected ValidationSummary ValidationSummary1;
		protected Label Label1;
		protected TextBox id;
		protected TextBox youbian;
		protected TextBox dizhi;
		protected TextBox qq;
		protected TextBox tel;
		protected TextBox touxiang;
		protected TextBox username;
		protected TextBox shengri;
		protected TextBox name;
		protected TextBox mail;
		protected TextBox answer;
		protected TextBox question;
		protected TextBox pass;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected RequiredFieldValidator RequiredFieldValidator3;
		protected RequiredFieldValidator RequiredFieldValidator4;
		protected RequiredFieldValidator RequiredFieldValidator5;
		protected RequiredFieldValidator RequiredFieldValidator6;
		protected RequiredFieldValidator RequiredFieldValidator7;
		protected RequiredFieldValidator RequiredFieldValidator8;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected RegularExpressionValidator RegularExpressionValidator4;
		protected RadioButtonList sex;
		protected Button button1;
		protected DropDownList shengfen;
		protected DropDownList diqu;
		protected RequiredFieldValidator RequiredFieldValidator9;
		protected RequiredFieldValidator RequiredFieldValidator10;
		protected Label password;
		
		private shopfanction myshop=new shopfanction();

		/// <summary>
		/// Doubles single quotes for use inside a SQL string literal, so O'Neil becomes O''Neil. A
		/// null input is returned as null.
		/// </summary>
		private static string sqlquote(string s)
		{
			return s==null ? s : s.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// With no userid, or with no matching row, the page content is hidden and only a
				// link back to the user list is written.
				if(Request.QueryString["userid"]==null)
				{
					Page.Visible=false;Response.Write("<a href='viewuser.aspx'>请选择一个用户再进入</a>");
				}
				else
				{
					SqlDataReader myreader=myshop.fanctiondatareader("select * from lanvoza_user where id='"+sqlquote(Request.QueryString["userid"].Trim())+"'");
					if(!myreader.Read())
					{
						Page.Visible=false;Response.Write("<a href='viewuser.aspx'>请选择一个用户再进入</a>");myreader.Close();
					}
					else
					{
						id.Text=myreader["id"].ToString();
						// This placeholder text is compared again in button1_Click to tell whether
						// the password was changed.
						this.pass.Text="[密码己隐藏]";
						this.password.Text="";
						youbian.Text=myreader["youbian"].ToString();
						dizhi.Text=myreader["dizhi"].ToString();
						qq.Text=myreader["qq"].ToString();
						tel.Text=myreader["tel"].ToString();
						touxiang.Text=myreader["images"].ToString();
						username.Text=myreader["username"].ToString();
						shengri.Text=myreader["shengri"].ToString();
						name.Text=myreader["name"].ToString();
						mail.Text=myreader["mail"].ToString();
						answer.Text=myreader["answer"].ToString();
						question.Text=myreader["question"].ToString();
						// sex "True" selects the first option and any other value selects the
						// second.
						if(myreader["sex"].ToString()=="True"){sex.SelectedIndex=0;}else{sex.SelectedIndex=1;}
			
						// The user's province is selected by text, and the district list is
						// filtered by the stored province so that the stored district can then be
						// selected.
						shengfen.DataTextField="shengfen";shengfen.DataValueField="shengfen";shengfen.DataSource=myshop.fanctiondataset("select * from lanvoza_shengfen");shengfen.DataBind();
						if(shengfen.Items.FindByText(myreader["shengfen"].ToString())!=null){shengfen.Items.FindByText(myreader["shengfen"].ToString()).Selected=true;}
						
						diqu.DataTextField="diqu";diqu.DataValueField="diqu";diqu.DataSource=myshop.fanctiondataset("select * from lanvoza_diqu where shengfen='"+sqlquote(myreader["shengfen"].ToString())+"'");diqu.DataBind();
						if(diqu.Items.FindByText(myreader["diqu"].ToString())!=null){diqu.Items.FindByText(myreader["diqu"].ToString()).Selected=true;}
						myreader.Close();	
					}
				}
			}
		}
		#region Set Initialize Component
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.shengfen.SelectedIndexChanged += new System.EventHandler(this.shengfen_SelectedIndexChanged);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinding the districts for the newly chosen province replaces the old list, so the
		/// first district of that province becomes selected.
		/// </summary>
		private void shengfen_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			diqu.DataTextField="diqu";diqu.DataValueField="diqu";diqu.DataSource=myshop.fanctiondataset("select * from lanvoza_diqu where shengfen='"+sqlquote(shengfen.SelectedItem.Text)+"'");diqu.DataBind();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			string ssengfen=shengfen.SelectedItem.Text;		
			string sdiqu=diqu.SelectedItem.Text;		
			string mypassword;
			// If the placeholder is still in the box, the stored hash is read again and written
			// back unchanged. If the row is missing, an empty string is written.
			if(pass.Text=="[密码己隐藏]")
			{
				SqlDataReader passreader=myshop.fanctiondatareader("select pass from lanvoza_user where id='"+sqlquote(id.Text)+"'");
				mypassword=passreader.Read() ? passreader["pass"].ToString() : "";
				passreader.Close();
			}
			else
			{
				mypassword=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pass.Text,"md5");
			}
			string displayresult;
			int sex1;
			// The first sex option is saved as 1 and the other as 0.
			if(sex.SelectedIndex==0){sex1=1;}else{sex1=0;}

			// When the password is unchanged, isshapass is assigned to itself and so keeps its
			// value. Otherwise it is set to 1 for the new hash.
			displayresult=myshop.fanctiondatabase("update lanvoza_user set pass='"+sqlquote(mypassword)+"',youbian='"+sqlquote(youbian.Text)+"',dizhi='"+sqlquote(dizhi.Text)+"',qq='"+sqlquote(qq.Text)+"',tel='"+sqlquote(tel.Text)+"',images='"+sqlquote(touxiang.Text)+"',username='"+sqlquote(username.Text)+"',shengri='"+sqlquote(shengri.Text)+"',name='"+sqlquote(name.Text)+"',mail='"+sqlquote(mail.Text)+"',answer='"+sqlquote(answer.Text)+"',question='"+sqlquote(question.Text)+"',sex="+sex1+",shengfen='"+sqlquote(ssengfen)+"',diqu='"+sqlquote(sdiqu)+"',isshapass="+(pass.Text=="[密码己隐藏]"?"isshapass":"1")+" where id='"+sqlquote(id.Text)+"'");
			if(displayresult!="ok")
			{
				Label1.Visible = true;
				Label1.Text = "在更新用户信息时出现了以下错误：<br>"+displayresult;
			}
			else
			{
				Label1.Visible=true;Label1.Text="更新成功！";
			}
		}


		
	}
}
