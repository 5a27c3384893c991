/*
 * Builds JavaScript include files in ../myinclude by fetching pages of this site over HTTP, making
 * their links absolute against systemurl and wrapping each line in document.write. Product-list
 * includes are recorded in ../myinclude/js.xml, listed in DataGrid1, and can be added, regenerated
 * together or deleted; another button regenerates top.js and foo.js. systemurl is recomputed in
 * Page_Load on every request, and every handler relies on it.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// getinclude 的摘要说明。
	/// </summary>
	public class getinclude : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label top;
		protected System.Web.UI.WebControls.Label ERR;
		protected System.Web.UI.WebControls.Label foot;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DropDownList liststyle;
		protected System.Web.UI.WebControls.DropDownList listtype;
		protected System.Web.UI.WebControls.DropDownList classtype;
		protected System.Web.UI.WebControls.TextBox listnum;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox filename;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox rownum;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

		string systemurl;
		protected System.Web.UI.WebControls.Button Button3;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			systemurl="http://" + Request.Url.Authority + Request.ServerVariables["URL"].Replace("hishopadministrator/getinclude.aspx","");
			
			if(! this.Page.IsPostBack)
			{
				top.Text=systemurl+"myinclude/top.js";
				foot.Text=systemurl+"myinclude/foo.js";
				shop.shopfanction a=new lanvoza.NET.shop.shopfanction();
				// On the first request the category list gets the lanvoza_type rows with
				// visible=1, then 所有 with value 0 appended last; the reader is closed once bound.
				System . Data . SqlClient . SqlDataReader dr=a.fanctiondatareader("select * from lanvoza_type where visible=1");
				classtype.DataTextField="goodstype";
				classtype.DataValueField="id";
				classtype.DataSource=dr;
				classtype.DataBind();
				dr.Close();
				System . Web . UI . WebControls . ListItem item=new System.Web.UI.WebControls.ListItem("所有","0");
				classtype.Items.Add(item);
				databind();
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
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Shows the js rows of js.xml; with no file nothing changes, and with no rows the grid is
		/// hidden.
		/// </summary>
		void databind()
		{
			if (File.Exists(Server.MapPath("../myinclude/js.xml")))
			{
				System . Data . DataSet ds=new DataSet();
				ds.ReadXml(Server.MapPath("../myinclude/js.xml") , System.Data.XmlReadMode.Auto);

				if(ds.Tables.Count>0 && ds.Tables["js"].Rows.Count>0)
				{
					DataGrid1.Visible=true;
					DataGrid1.DataSource=ds;
					DataGrid1.DataBind();
				}
				else
				{
					DataGrid1.Visible=false;
				}
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Substring(8,3) takes the three characters after include_, so include_foot.aspx gives
			// foo.js and include_top.aspx gives top.js, matching the labels; the empty entry is
			// skipped.
			string [] arr={"include_foot.aspx","include_top.aspx",""};

			hishopwebconfig h =new hishopwebconfig(Server.MapPath("../web.config"));

			foreach(string a in arr)
			{
				if(a!="")
					creatjs(Server.MapPath("../myinclude/" + a.Substring(8,3) + ".js"),systemurl + a);
			}
			ERR.Text="写入成功";
		}

		/// <summary>
		/// Adds a product-list include: loads js.xml or creates the js table with seven string
		/// columns, refuses a name already recorded, then saves the row and generates the file.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			if(File.Exists(Server.MapPath("../myinclude/js.xml")))
			{
				ds.ReadXml(Server.MapPath("../myinclude/js.xml") , System.Data.XmlReadMode.Auto);
				if(ds.Tables.Count<=0 || ds.Tables["js"].Rows.Count<=0)
				{
					System.Data.DataTable mytable = new System.Data.DataTable("js");
					mytable.Columns.Add( "filename",Type.GetType("System.String"));
					mytable.Columns.Add( "listtype",Type.GetType("System.String"));
					mytable.Columns.Add( "liststyle",Type.GetType("System.String"));
					mytable.Columns.Add( "classtype",Type.GetType("System.String"));
					mytable.Columns.Add( "listnum",Type.GetType("System.String"));
					mytable.Columns.Add( "rownum",Type.GetType("System.String"));
					mytable.Columns.Add( "datetime",Type.GetType("System.String"));
					ds.Tables.Add(mytable);	
				}
			}
			else
			{
				System.Data.DataTable mytable = new System.Data.DataTable("js");
				mytable.Columns.Add( "filename",Type.GetType("System.String"));
				mytable.Columns.Add( "listtype",Type.GetType("System.String"));
				mytable.Columns.Add( "liststyle",Type.GetType("System.String"));
				mytable.Columns.Add( "classtype",Type.GetType("System.String"));
				mytable.Columns.Add( "listnum",Type.GetType("System.String"));
				mytable.Columns.Add( "rownum",Type.GetType("System.String"));
				mytable.Columns.Add( "datetime",Type.GetType("System.String"));
				ds.Tables.Add(mytable);
			}

			System.Data.DataRow mydatarow;

			DataTable dt=ds.Tables[0];
			// Path.GetFileName drops any directory part of the typed name, so lists/new becomes
			// new and the file lands in myinclude.
			string jsname=Path.GetFileName(filename.Text.Trim());
			// Duplicates are found by the full generated URL, so the same name under another host
			// or path counts as new.
			if(dt.Select("filename='" + systemurl + "myinclude/" + jsname + ".js'").Length==0)
			{
				mydatarow=ds.Tables["js"].NewRow();

				mydatarow["filename"]=systemurl + "myinclude/" + jsname + ".js";
				mydatarow["listtype"]=listtype.SelectedValue;
				mydatarow["liststyle"]=liststyle.SelectedValue;
				mydatarow["classtype"]=classtype.SelectedValue;
				mydatarow["listnum"]=listnum.Text.Trim();
				mydatarow["rownum"]=rownum.Text.Trim();
				// This text is the key DataGrid1_DeleteCommand later matches through cell 6.
				mydatarow["datetime"]=DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString();
			
				ds.Tables["js"].Rows.Add(mydatarow);
				// js.xml is written before the page is fetched, so a failed fetch leaves the row
				// recorded without a generated file.
				ds.WriteXml (Server.MapPath("../myinclude/js.xml"));

				databind();

				creatjs(Server.MapPath("../myinclude/" + jsname + ".js"), systemurl + "include_goodslist.aspx?listtype=" + listtype.SelectedValue + "&liststyle=" + liststyle.SelectedValue + "&classtype=" + classtype.SelectedValue + "&listnum=" + listnum.Text.Trim() + "&rownum="+ rownum.Text.Trim());	

			}
			else
			{
				ERR.Text="有同名的商品列表调用存在，请设为其它的名称";
			}
			
		}
		/// <summary>
		/// Fetches url, decoding with the requestEncoding attribute of the globalization element in
		/// web.config, rewrites and wraps each line, then writes the result to filename in that
		/// encoding, replacing any existing file. A failed fetch throws before the writer opens, so
		/// the old file is kept.
		/// </summary>
		private  void creatjs(string filename,string url)
		{
			System.Net.HttpWebRequest request;
			System.Net.HttpWebResponse response = null;
			StreamReader sr = null;
			StreamWriter sw;

			hishopwebconfig h =new hishopwebconfig(Server.MapPath("../web.config"));

			request =(System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			System.Text.StringBuilder mystu=new StringBuilder();
			try
			{
				response=(System.Net.HttpWebResponse)request.GetResponse();
				sr=new StreamReader(response.GetResponseStream(),System.Text.Encoding.GetEncoding(h.lanvoza_getattribute("globalization","requestEncoding")));
			while(sr.Peek()>=0)
			{
				string val=sr.ReadLine();
				val=val.Replace("href='","href='" + systemurl);
				val=val.Replace("href=\"","href=\"" + systemurl);
				val=val.Replace("action=\"","action=\"" + systemurl);
				val=val.Replace("background=\"../","background=\"" + systemurl);
				val=val.Replace("src=\"/","src=XXXhttp://" + Request.ServerVariables["SERVER_NAME"] + "/");
				val=val.Replace("src='/","src=XXXhttp://" + Request.ServerVariables["SERVER_NAME"] + "/");
				val=val.Replace("src=/","src=XXXhttp://" + Request.ServerVariables["SERVER_NAME"] + "/");
				val=val.Replace("src='","src='" + systemurl);
				val=val.Replace("src=\"","src=\"" + systemurl);
				val=val.Replace("src=XXX", "src=\"");
				// Bare upimages references after a quote or equals sign are prefixed with
				// systemurl and a slash.
				val=val.Replace("'upimages","'" + systemurl + "/upimages");
				val=val.Replace("\"upimages","\"" + systemurl + "/upimages");
				val=val.Replace("=upimages","=" + systemurl + "/upimages");
				// Turning every single quote into a double quote keeps the line from ending the
				// single-quoted document.write string early.
				val=val.Replace("'","\"");
				mystu.Append("document.write('" + val + "');");
			}

			}
			finally
			{
				// The reader and response are closed even when reading throws; the exception still
				// reaches the caller.
				if(sr!=null) sr.Close();
				if(response!=null) response.Close();
			}

			sw = new StreamWriter(filename,false,System.Text.Encoding.GetEncoding(h.lanvoza_getattribute("globalization","requestEncoding")));
			try
			{
				sw.Write(mystu);
			}
			finally
			{
				sw.Close();
			}
		}

		/// <summary>
		/// Deletes every js.xml row whose datetime equals cell 6 of the clicked row, with its file
		/// in ../myinclude, then rewrites js.xml and rebinds.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string swhere=((System.Web.UI.WebControls.TableRow)e.Item).Cells[6].Text;

			DataSet ds=new DataSet();
			if(File.Exists(Server.MapPath("../myinclude/js.xml")))
			{
				ds.ReadXml(Server.MapPath("../myinclude/js.xml") , System.Data.XmlReadMode.Auto);
			}

			DataRow[] dr=ds.Tables["js"].Select("datetime='" + swhere + "'");
			foreach(DataRow d in dr)
			{
				if(File.Exists(Server.MapPath("../myinclude/" + Path.GetFileName(d["filename"].ToString()))))
				{
					File.Delete(Server.MapPath("../myinclude/" + Path.GetFileName(d["filename"].ToString())));
				}
				d.Delete();
			}
			ds.WriteXml (Server.MapPath("../myinclude/js.xml"));
			databind();		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Regenerates each listed include from the file name in cell 0 and the settings in
			// cells 1 to 5 of its grid row.
			foreach(DataGridItem di in DataGrid1.Items)
			{
				if(di.ItemType==ListItemType.Item || di.ItemType==ListItemType.AlternatingItem)
				{
					string src=Path.GetFileName(((System.Web.UI.WebControls.TableRow)di).Cells[0].Text);
					
					creatjs(Server.MapPath("../myinclude/" + src), systemurl + "include_goodslist.aspx?listtype=" + ((System.Web.UI.WebControls.TableRow)di).Cells[1].Text + "&liststyle=" + ((System.Web.UI.WebControls.TableRow)di).Cells[2].Text + "&classtype=" + ((System.Web.UI.WebControls.TableRow)di).Cells[3].Text + "&listnum=" + ((System.Web.UI.WebControls.TableRow)di).Cells[4].Text + "&rownum="+ ((System.Web.UI.WebControls.TableRow)di).Cells[5].Text);
					// The success message is set only when at least one row was regenerated.
					ERR.Visible=true;
					ERR.Text="重新生成所有现有的商品列表JS成功!";
				}
			}
		}
	}
}
