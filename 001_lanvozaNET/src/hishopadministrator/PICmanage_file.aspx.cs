/*
 * Lists the files recorded in lanvoza_file as a grid of thumbnails, 30 per page, and lets a file
 * be deleted. The list is narrowed to the folder prefix in Session["upimagesurl"], to the optional
 * key and ext query values, or to a default image extension list. databind builds a count query
 * and a page query with the same where clause, passes both to shopfanction, and then writes page
 * links and folder totals into the labels. DataList1_ItemDataBound turns each row into a clickable
 * thumbnail and a delete button that carries the row's id and path. onimagedeletecommand reads the
 * id and path from that button, and search_Click starts a new GET request with the search key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	/// PICmanage_file 的摘要说明。
	/// </summary>
	public class PICmanage_file : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox searchtxt;
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Label filecountnum;
		protected System.Web.UI.WebControls.Label filecountsize;
		/// <summary>
		/// labelpagenum and labelpagenum2 receive identical page-link HTML, so the links can be
		/// shown in two places on the page.
		/// </summary>
		protected System.Web.UI.WebControls.Label labelpagenum;
		protected System.Web.UI.WebControls.Label labelpagenum2;
		protected System.Web.UI.WebControls.DataList DataList1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{

			// Binding runs only on the first GET. Delete calls databind itself after it succeeds,
			// and search redirects, so neither depends on this line.
			if(!this.Page.IsPostBack)
			{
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void databind()
		{
			// sqladd is either empty or a complete condition that ends in "and ", so it can be
			// placed straight in front of the next condition. For example, the session value
			// "upimages/" gives "fileurl like 'upimages/%' and ".
			string sqladd="";
			//先判断要显示那个文件夹下的资源
			if(Session["upimagesurl"]!=null && Session["upimagesurl"].ToString()!="")
			{
				sqladd="fileurl like '"+Session["upimagesurl"].ToString()+"%' and " ;
			}
			//最终构成的sql语句格式
			//select a from b where sqladd like '%sql%' and (fileext='' ...) order by id desc
			string sqlcmd;
			string sqlcmd2;
			string exts;
			// Without an ext query value only the four image extensions are listed. The
			// comma-separated list is split again further down.
			if(Request.QueryString["ext"]==null)
			{
				exts="jpg,gif,jpeg,png";
			}
			else
			{
				exts=Request.QueryString["ext"];
			}
			// The row query and the count query start from the same where text and get the same
			// additions, so the total and the page always describe the same set of rows.
			sqlcmd="select id,fileurl,filesize,datetime,fileext,filewidth,filehigh from lanvoza_file where "+sqladd;
			sqlcmd2="select count(*) from lanvoza_file where "+sqladd;

			if(Request.QueryString["key"]!=null)
			{
				// The key is matched anywhere inside fileurl. Single quotes are doubled so the key
				// stays inside the SQL string literal.
				sqlcmd=sqlcmd+"fileurl like '%"+Request.QueryString["key"].Replace("'","''")+"%' and (";
				sqlcmd2=sqlcmd2+"fileurl like '%"+Request.QueryString["key"].Replace("'","''")+"%' and (";
			}
			else
			{
				sqlcmd=sqlcmd+"(";
				sqlcmd2=sqlcmd2+"(";
			}
			
			//计算当前页码
			int nownum;
			if(Request.QueryString["nowpage"]==null)
			{
				nownum=1;
			}
			else
			{
				// A missing nowpage means page 1. A value that is not numeric makes
				// Convert.ToInt32 throw a FormatException.
				nownum=Convert.ToInt32(Request.QueryString["nowpage"]);
			}

			string [] extstring=exts.Split(',');
			foreach(string str in extstring)
			{
				// Each extension adds "fileext='x' or ". For "jpg,gif" the text becomes
				// "(fileext='jpg' or fileext='gif' or ", and the Substring below cuts off the last
				// three characters, "or ".
				sqlcmd=sqlcmd+"fileext='"+str.Replace("'","''")+"' or ";
				sqlcmd2=sqlcmd2+"fileext='"+str.Replace("'","''")+"' or ";
			}
			sqlcmd=sqlcmd.Substring(0,sqlcmd.Length-3);
			sqlcmd2=sqlcmd2.Substring(0,sqlcmd2.Length-3);
			// Only the row query is ordered, with the newest id first. The count query just needs
			// its bracket closed.
			sqlcmd=sqlcmd+") order by id desc";
			sqlcmd2=sqlcmd2+") ";
			

			lanvoza.NET.shop.shopfanction myshopfan=new lanvoza.NET.shop.shopfanction();
			string allnum=myshopfan.fantionGetvalue(sqlcmd2);
			int recordscount;
			// An empty string from fantionGetvalue is read as zero records.
			if(allnum!="")
			{
				recordscount=Convert.ToInt32(allnum);
			}
			else
			{
				recordscount=0;
			}
			// The offset comes from the page number. Page 3 passes (3-1)*30 = 60 and a row count
			// of 30.
			DataSet ds=myshopfan.fanctionN2Ndataset(sqlcmd,(nownum-1)*30,30);

			// When the page has no rows, a message names the extension filter and the list is
			// hidden. The page labels are left unchanged.
			if(ds.Tables[0].Rows.Count<=0)
			{
				Err.Visible=true;
				if(Request.QueryString["key"]!=null)
				{
					Err.Text="在当前扩展名 "+HttpUtility.HtmlEncode(exts)+" 下未找到您要搜索的附件";
				}
				else
				{
					Err.Text="没有扩展名为 "+HttpUtility.HtmlEncode(exts)+" 的文件存在";
				}
				DataList1.Visible=false;
			}
			else
			{
				DataList1.DataSource=ds;
				DataList1.DataBind();
				//计算页码
				int pagecount;
				// This rounds the page count up. 60 records give 2 pages, and 61 give 61/30+1 = 3
				// pages.
				if(recordscount%30==0)
				{
					pagecount=recordscount/30;
				}
				else
				{
					pagecount=recordscount/30+1;
				}
			
				labelpagenum.Text="总共找到 "+recordscount+" 个附件,分 "+pagecount+" 页,当前是第 "+nownum+" 页";
				for(int i=1;i<=pagecount;i++)
				{
					// Each link carries ext, and key when present. The values are URL-encoded and
					// each ' becomes %27, so nothing can end the single-quoted href early.
					labelpagenum.Text=labelpagenum.Text+"<a href='picmanage_file.aspx?ext="+HttpUtility.UrlEncode(exts).Replace("'","%27");
					labelpagenum.Text+="&nowpage="+i;
					if(Request.QueryString["key"]!=null)
					{
						labelpagenum.Text+="&key="+HttpUtility.UrlEncode(Request.QueryString["key"]).Replace("'","%27");
					}
					labelpagenum.Text=labelpagenum.Text+"'>["+i+"]</a>";
				}
				labelpagenum2.Text=labelpagenum.Text;
			}
			string[] tempstring;
			// The totals cover the whole session folder, or the whole table when there is no
			// folder. They ignore the ext and key filters.
			if (sqladd=="")
			{
				tempstring=myshopfan.fantionGetvalues("select count(*),sum(filesize) from lanvoza_file");
			}
			else
			{
				tempstring=myshopfan.fantionGetvalues("select count(*),sum(filesize) from lanvoza_file where fileurl like '"+Session["upimagesurl"].ToString()+"%'");
			}
			if(tempstring[0]=="")
			{
				filecountnum.Text="0";
			}
			else
			{
				filecountnum.Text=tempstring[0];
			}
			if(tempstring[1]=="")
			{
				filecountsize.Text="0";
			}
			else
			{
				// The sum is in KB, because each row is shown with " KB". Integer division by 1024
				// gives MB, so 3000 becomes 2 and is shown as "2.00M".
				filecountsize.Text=Convert.ToDouble(Convert.ToInt32(tempstring[1])/1024).ToString("n")+"M";
			}


			
		}		

		private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
		{
			// Only data rows get a DataRowView. Header and footer items are skipped.
			if ((e.Item.ItemType ==ListItemType.Item)|| (e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRowView item=(DataRowView)e.Item.DataItem;
				Label url=(Label)e.Item.FindControl("fileurl");
				// Every branch builds the same anchor with a different icon. The img title holds
				// "../" plus fileurl. On mouse-over the title is copied into the form field url,
				// and a double-click returns that value through window.returnValue and closes the
				// window.
				if(item.Row["fileext"].ToString().ToLower()=="swf")
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/swf.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				//视频
				else if("asf,asx,wmv,wma,wmf,avi,mpeg,mpg".IndexOf(item.Row["fileext"].ToString().ToLower())!=-1)
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/mediaplay.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
					//rm rmvb
				else if("rm,rmvb".IndexOf(item.Row["fileext"].ToString().ToLower())!=-1)
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/rm.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				else if(item.Row["fileext"].ToString().ToLower()=="mov")
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/quicktime.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				else if(item.Row["fileext"].ToString().ToLower()=="rar")
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/rar.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				else if(item.Row["fileext"].ToString().ToLower()=="zip")
				{
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src='../images/FileExtImages/zip.gif' border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				else
				{
					// Any extension not listed above uses the file itself as a 100 by 100
					// thumbnail.
					url.Text="<a href=#:null onDblClick=\"window.returnValue =document.forms[0].url.value;window.close();\">"
						+"<img title=../"+item.Row["fileurl"].ToString()+" src=\"../"+item.Row["fileurl"].ToString()+"\" border=0 width=100 height=100 onMouseOver='this.className=\"click\";document.forms[0].url.value=this.title;'"
						+"onMouseOut=\"this.className='';\"></a>";
				}
				Label filesize=(Label)e.Item.FindControl("filesize");
				Label datetime=(Label)e.Item.FindControl("datetime");
				// filesize is unboxed as an int. A value of 0 or less is shown as "< 1KB".
				if((int)item.Row["filesize"]<=0)
				{
					filesize.Text="< 1KB";
				}
				else
				{
					filesize.Text=((int)item.Row["filesize"]).ToString("n")+" KB";
				}
				//图片
				Label imgwidth=(Label)e.Item.FindControl("width");
				// Width by height is shown only when the extension is found in "gif,jpg,png".
				// Otherwise the label is hidden.
				if("gif,jpg,png".IndexOf(item.Row["fileext"].ToString().ToLower())!=-1)
				{
					imgwidth.Text=item.Row["filewidth"].ToString()+"*"+item.Row["filehigh"].ToString();
				}
				else
				{
					imgwidth.Visible=false;
				}
				// The stored value goes through its string form and is then shown as a short date
				// in the server's current culture.
				datetime.Text=Convert.ToDateTime(item.Row["datetime"].ToString()).ToString("d");

				Label filename=(Label)e.Item.FindControl("filename");
				filename.Text=System.IO.Path.GetFileName(item.Row["fileurl"].ToString());

				//删除按钮代码
				ImageButton imagedelete=(ImageButton)e.Item.FindControl("imagedelete");
				// If confirm returns false, the image button's postback does not start.
				imagedelete.Attributes.Add("onclick","return confirm('确实要删除这个附件吗?');");
				//拿出文件ID,以便删除时定位
				imagedelete.CommandName=item.Row["id"].ToString();
				imagedelete.CommandArgument=item.Row["fileurl"].ToString();

				//附件格式小图标
				System.Web.UI.WebControls.Image filetype=(Image)e.Item.FindControl("filetype");
				filetype.ImageUrl="../images/icon/"+item.Row["fileext"].ToString()+".gif";
				filetype.ToolTip="此附件为"+item.Row["fileext"].ToString()+"格式";


			}

		}

		#region 处理具体附件的删除
		public void onimagedeletecommand(object sender,CommandEventArgs e)
		{
			Err.Visible=true;
			// The path is mapped from the parent folder, matching the "../" prefix used for the
			// thumbnails.
			string filepath=Server.MapPath("../"+e.CommandArgument);
			string basefolder="../";
			// The allowed root starts as the parent folder and is narrowed to the session folder
			// when one is set.
			if(Session["upimagesurl"]!=null && Session["upimagesurl"].ToString()!="")
			{
				basefolder="../"+Session["upimagesurl"].ToString();
			}
			if(!isinsidefolder(filepath,Server.MapPath(basefolder)))
			{
				Err.Text="在删除附件的时候出现以下错误:<br>附件路径无效";
				return;
			}
			lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
			// The table row is deleted first. The file on disk is removed only when the call
			// returns "ok"; any other returned text is shown as the error.
			string resvalue=myshop.fanctiondatabase("delete lanvoza_file where id="+e.CommandName);
			if(resvalue=="ok")
			{
				System.IO.File.Delete(filepath);
				Err.Text="删除成功";
				// Rebinding refreshes the list and the totals after the deletion.
				databind();
			}
			else
			{
				Err.Text="在删除附件的时候出现以下错误:<br>"+resvalue;
			}
		}

		/// <summary>
		/// Both paths are normalised with GetFullPath, which resolves ".." segments. A separator is
		/// added to the root so that a root ending in "upimages" does not also match
		/// "upimages2\x.jpg". The comparison ignores case.
		/// </summary>
		private bool isinsidefolder(string filepath,string folderpath)
		{
			string root=System.IO.Path.GetFullPath(folderpath);
			if(!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				root=root+System.IO.Path.DirectorySeparatorChar;
			}
			string full=System.IO.Path.GetFullPath(filepath);
			return full.ToLower().StartsWith(root.ToLower());
		}
		#endregion

		#region 搜索功能
		private void search_Click(object sender, System.EventArgs e)
		{
			if(Request.QueryString["ext"]==null)
			{
				// Redirect with true ends this response. The new GET request shows the key results
				// through databind, and the current ext filter is kept.
				Response.Redirect("PICmanage_file.aspx?key="+searchtxt.Text.Trim(),true);
			}
			else
			{
				Response.Redirect("PICmanage_file.aspx?key="+searchtxt.Text.Trim()+"&ext="+Request.QueryString["ext"].Trim(),true);
			}
		}
		#endregion
	}
}
