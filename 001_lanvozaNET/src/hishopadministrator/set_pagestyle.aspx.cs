/*
 * Lists the page style schemes in a grid and lets the admin create a new scheme or copy an
 * existing one under a new name. Page_Load binds the grid from lanvoza_GetStyleDirlist on the
 * first request only. DataGrid1_ItemDataBound then sets up each row's controls, including the type
 * label in cell 10 and the command data on the save button in cell 9, which SaveAs reads back.
 * Both create and save-as validate the name, refuse it if the target folder exists, and then hand
 * the copy to style2style. Type "1" schemes live under ../newstyle and type "0" schemes under
 * ../style.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;

namespace lanvoza.NET.hishopadministrator
{
	public class set_pagestyle : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button creatnewstyle;
		protected System.Web.UI.WebControls.TextBox stylename;
		protected System.Web.UI.WebControls.TextBox author;
		protected System.Web.UI.WebControls.TextBox url;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.Label adderr;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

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
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.creatnewstyle.Click += new System.EventHandler(this.creatnewstyle_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				lanvoza.NET.tables.ctables checkadmin = new lanvoza.NET.tables.ctables();
				DataGrid1.DataSource=checkadmin.lanvoza_GetStyleDirlist();
				DataGrid1.DataBind();
				
							
			}
		}


		/// <summary>
		/// Runs for each data row only, not for header or footer. The text written into cell 10
		/// here is what SaveAs later compares against to choose the scheme type.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item ||e.Item.ItemType == ListItemType.AlternatingItem) 
			{
                // The save button in cell 9 carries the source folder name from cell 0 as
                // CommandName and the row index as CommandArgument, so SaveAs can find both the
                // folder and the row's textbox.
                Button savedata = (Button)e.Item.Cells[9].Controls[3];
				savedata.CommandName=e.Item.Cells[0].Text;
				savedata.CommandArgument=e.Item.ItemIndex.ToString();

                System.Data.DataRowView rowView = (System.Data.DataRowView)e.Item.DataItem;

                // A row of type "1" loses the two links in cells 7 and 8. Any other type value
                // loses the button in cell 11 instead.
                if (rowView["type"].ToString() == "1")
                {
                    e.Item.Cells[10].Text = "完全自定义";
                    HyperLink hrlcssedit = (HyperLink)e.Item.Cells[7].Controls[0];
                    hrlcssedit.Enabled = false;
                    hrlcssedit = (HyperLink)e.Item.Cells[8].Controls[0];
                    hrlcssedit.Enabled = false;
                }
                else
                {
                    e.Item.Cells[10].Text = "不完全自定义";
                    Button editstyle = (Button)e.Item.Cells[11].Controls[0];
                    editstyle.Enabled = false;
                }

                HyperLink hrlpre = (HyperLink)e.Item.Cells[5].Controls[0];
                // With NavigateUrl "#", the link is only a hover target. It shows the scheme's
                // image through the visiblediv and hiddendiv script calls.
                hrlpre.NavigateUrl="#";
                // The image path is built under ../newstyle/<dirname>/. An empty file name
                // disables the link instead.
                if (rowView["preview"].ToString()!="")
				{
                    hrlpre.Attributes.Add("onMouseOver", "visiblediv('<img src=../newstyle/" + rowView["dirname"] + "/" + rowView["preview"].ToString() + " border=0>');");
					hrlpre.Attributes.Add("onMouseOut","hiddendiv();");
				}
				else
				{
					hrlpre.Enabled=false;
				}				

                HyperLink hrlads = (HyperLink)e.Item.Cells[6].Controls[0];
                hrlads.NavigateUrl = "#";

                if (rowView["adslocation"].ToString() != "")
                {
                    hrlads.Attributes.Add("onMouseOver", "visiblediv('<img src=../newstyle/" + rowView["dirname"] + "/" + rowView["adslocation"].ToString() + " border=0>');");
					hrlads.Attributes.Add("onMouseOut","hiddendiv();");
				}
				else
				{
					hrlads.Enabled=false;
				}				
			}
		}

		/// <summary>
		/// Expects CommandName to hold the source folder name and CommandArgument the row index, as
		/// set on the cell 9 button during binding. An empty Err.Text serves as the flag that every
		/// check passed.
		/// </summary>
		public void SaveAs(object sender,System.Web.UI.WebControls.CommandEventArgs e)
		{
			string stylename;
			string olddirname=e.CommandName.Trim();
			// The new name comes from the textbox at Controls[1] of the same cell 9 that holds the
			// button.
			int rows=int.Parse(e.CommandArgument.ToString());
			string type="1";
			stylename=((System.Web.UI.WebControls.TextBox)(DataGrid1.Items[rows].Cells[9].Controls[1])).Text.Trim();
			Err.Text = "";
			if (stylename=="" || lanvoza.NET.check.hishopcheck.hishopcheck_isright(stylename)==false)
			{
				Err.Visible=true;
				Err.Text="请输入不为空且只有大小写字母及下划线组成的样式方案名";
			}
			else
			{
				// The existence check looks in the folder that style2style will write to. It uses
				// ../newstyle for the "完全自定义" label (type "1") and ../style otherwise (type "0").
				if (DataGrid1.Items[rows].Cells[10].Text == "完全自定义")
				{
					type="1";
					if ( System.IO.Directory.Exists( Server.MapPath("../newstyle/"+stylename))==true)
					{
						Err.Visible=true;
						Err.Text="您输入的样式方案名己经存在,请修改后重试";
					}
				}
				else
				{
					type="0";
					if ( System.IO.Directory.Exists(Server.MapPath("../style/"+stylename))==true)
					{
						Err.Visible=true;
						Err.Text="您输入的样式方案名己经存在,请修改后重试";
					}
				}
			}

			// Only reached with Err.Text still empty when neither the name check nor the existence
			// check set a message.
			if (Err.Text =="")
			{
				try
				{
					style2style(olddirname,stylename,type);
					// On success the response is replaced by the script from
					// lanvoza_JS_Isok_Gotouri, which points back to this page.
					Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("另存为样式方案成功!","set_pagestyle.aspx"));
					Response.End();
				}
				catch(Exception err)
				{
					Err.Visible = true;
					Err.Text=err.Message; 
				}
			}
		}

		/// <summary>
		/// Every new scheme is a copy of the "default" folder under ../style, so it is always type
		/// "0".
		/// </summary>
		private void creatnewstyle_Click(object sender, System.EventArgs e)
		{
			adderr.Visible = false;
			if (stylename.Text.Trim()=="" || lanvoza.NET.check.hishopcheck.hishopcheck_isright(stylename.Text.Trim())==false)
			{
				adderr.Visible = true;
				adderr.Text="请输入不为空且只有大小写字母及下划线组成的样式方案名";
				return;
			}
			if (System.IO.Directory.Exists( Server.MapPath("../style/"+stylename.Text.Trim())))
			{
				adderr.Visible = true;
				adderr.Text="己有相同方案名的方案存在,同修改后重试.";
				return;
			}
			try
			{
				style2style("default",stylename.Text.Trim(),"0");
				lanvoza.NET.tables.ctables writexml = new lanvoza.NET.tables.ctables();
				
				// These writes go to the info.xml inside the new folder, so they must come after
				// the copy made by style2style.
				writexml.lanvoza_xml_set("author",author.Text.Trim(),"../style/"+stylename.Text.Trim()+"/info.xml","theinfo","utf-8");
				writexml.lanvoza_xml_set("url",url.Text.Trim(),"../style/"+stylename.Text.Trim()+"/info.xml","theinfo","utf-8");
				writexml.lanvoza_xml_set("mail",email.Text.Trim(),"../style/"+stylename.Text.Trim()+"/info.xml","theinfo","utf-8");
				
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("创建新样式解决方案成功!","set_pagestyle.aspx"));
				Response.End();
			}
			catch(Exception err)
			{
				adderr.Visible = true;
				adderr.Text=err.Message; 
			}					
		}

		/// <summary>
		/// Copies the scheme folder, then, for type "0" only, rewrites the paths inside the copy.
		/// For example, copying "default" to "blue" turns "style/default/top.gif" into
		/// "style/blue/top.gif".
		/// </summary>
		private void style2style(string olddirname,string dirname,string type)
		{
			string olddir, newdir;
			
			if (type=="1")
			{
				olddir =Server.MapPath("../newstyle/"+ olddirname);
				newdir =Server.MapPath("../newstyle/"+ dirname);				
			}
			else
			{
				olddir=Server.MapPath("../style/"+ olddirname);
				newdir=Server.MapPath("../style/"+ dirname);
			
			}

			lanvoza.NET.tables.ctables filedir = new lanvoza.NET.tables.ctables();
			filedir.lanvoza_CopyDirector(olddir,newdir);
			if (type=="0")
			{
				// The timestamp uses en-US formatting, so its text does not depend on the server's
				// culture.
				filedir.lanvoza_xml_set("datetime",System.DateTime.Now.ToString(new CultureInfo("en-US")),"../style/"+dirname+"/info.xml","theinfo","utf-8");
	
				
				DataSet ds = new DataSet();
				DataSet ds2 = new DataSet();

				ds.ReadXml(Server.MapPath("../style/"+dirname+"/images.xml"));					
				// Only row 0 of the first table in images.xml is rewritten, so the file must have
				// at least one row. Each column's value is replaced as text.
				foreach(DataColumn dc in ds.Tables[0].Columns)
				{
					ds.Tables[0].Rows[0][dc]=ds.Tables[0].Rows[0][dc].ToString().Replace("style/"+olddirname,"style/"+dirname);
				}
				ds.WriteXml(Server.MapPath("../style/"+dirname+"/images.xml"));	
				
				ds2.ReadXml(Server.MapPath("../style/"+dirname+"/GMycss.xml"));					
				// In GMycss.xml, row 0 of every table is rewritten, so every table needs at least
				// one row.
				foreach(DataTable dt in ds2.Tables)
				{
					foreach(DataColumn dc in dt.Columns)
					{
						dt.Rows[0][dc]=dt.Rows[0][dc].ToString().Replace("style/"+olddirname,"style/"+dirname);
					}
				}
				ds2.WriteXml(Server.MapPath("../style/"+dirname+"/GMycss.xml"));	
				ds.Dispose();
				ds2.Dispose();

			}

		
		}

		/// <summary>
		/// Handles the grid command "creatnewstyle" by passing the folder name from cell 0 to
		/// lanvoza_CreatNewStyle2. The confirmation message uses the display text in cell 1.
		/// </summary>
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName=="creatnewstyle")
			{
				lanvoza.NET.tables.ctables csstype = new lanvoza.NET.tables.ctables();
				csstype.lanvoza_CreatNewStyle2(e.Item.Cells[0].Text);
				Err.Visible=true;
				Err.Text="重新生成完全自定义样式: "+e.Item.Cells[1].Text+" 成功!";
			}
		}

	}
}
