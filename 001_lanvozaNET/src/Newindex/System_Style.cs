/*
 * Sends the visitor to the same page in the style folder that should serve it. The folder comes
 * from the goods type in the query string, or else from a site-wide default. Page_Load works out
 * the current folder name and the type id, then compares the first colon-separated part of that
 * type's style value with the folder; todefault does the same with the default setting. A mismatch
 * ends the response through writehtml, which writes a page that redirects by script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.check;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	public class System_Style : System.Web.UI.UserControl
	{
		private string defaultstyle;
		private string nowstyle;
		private System.Uri myuri;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			defaultstyle=lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
			myuri=Request.Url;
			nowstyle=System.IO.Path.GetDirectoryName(Request.Path);
			// Keeps only the last folder segment: for /shop/blue/viewgoods.aspx the directory is
			// /shop/blue, or \shop\blue, and nowstyle becomes blue.
			int i=nowstyle.LastIndexOfAny(new char[]{'\\','/'})+1;
			nowstyle=nowstyle.Substring(i,nowstyle.Length-i);
			string filename=System.IO.Path.GetFileNameWithoutExtension(Request.Path);
			filename=filename.ToLower();
			// Only a typeid, or a goodsid on the viewgoods page, leads to a per-type style; any
			// other request uses the default style and stops here.
			if (Request.QueryString["typeid"]!=null)
			{
			}
			else if (Request.QueryString["goodsid"]!=null&&filename=="viewgoods")
			{
			}
			else
			{
				todefault();
				return ;
			}
			shopfanction shopfanction1=new shopfanction();
			string id;
			if (Request.QueryString["typeid"]!=null)
			{
				id=Request.QueryString["typeid"];
			}
			else
			{
				 hishopclasstype hishopclasstype1=new hishopclasstype();
				id=hishopclasstype1.lanvoza_Getclasstypeid(Request.QueryString["goodsid"],"goods");
			}
			
			if (id!="err"&&id!=""&&hishopcheck.hishopcheck_isnum(id))
			{
				string style=shopfanction1.fantionGetvalue("select style from lanvoza_type where id="+id);
				string[] list=style.Split(':');
				if (list.Length>1)
				{
					if (list[0].ToLower()!=nowstyle.ToLower())
					{
						writehtml(Page.ResolveUrl("../"+list[0]+"/"+System.IO.Path.GetFileName(Request.Path)+myuri.Query));

					}
				}
				else
				{
					// With no colon the style names no folder, so the page is sent one level up to
					// the same file name and query string.
					writehtml(Page.ResolveUrl("../"+System.IO.Path.GetFileName(Request.Path)+myuri.Query));
				}
		
			}
			else
			{
				todefault();	

			}
		

		}
		void todefault()
		{
			if (defaultstyle.Split(':').Length>1)
			{
				if (defaultstyle.Split(':')[0].ToLower()!=nowstyle.ToLower())
				{
					writehtml(Page.ResolveUrl("../"+defaultstyle.Split(':')[0]+"/"+System.IO.Path.GetFileName(Request.Path)+myuri.Query));
				}
			}
			else
			{
				writehtml(Page.ResolveUrl(Page.ResolveUrl("../"+System.IO.Path.GetFileName(Request.Path)+myuri.Query)));
			}
		}
		void writehtml(string gotourl)
		{
			// These characters would otherwise end the single-quoted href value and the script
			// string that the URL is written into.
			gotourl=gotourl.Replace("\\","%5C").Replace("'","%27").Replace("\"","%22").Replace("<","%3C").Replace(">","%3E");
			string text="<html>"
			+"\r\n<head>"
			+"\r\n<meta name=\"description\" content=\""+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_description")+"\">"
			+"\r\n<meta name=\"Keywords\" content=\""+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_keywords")+"\">"
			+"\r\n<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_keywords")+"</title>"
			+"\r\n</head>"
			+"\r\n<body>"
			+"\r\n<a href='"+gotourl+"' id=\"gotochs\" name=\"gotochs\">Loading...</a>"
			+"\r\n<script language='javascript'>"
			+"\r\n//document.all.gotochs.click();"
			+"\r\nlocation.href='"+gotourl+"';"
			+"\r\n</script>"
			+"\r\n</body>"
			+"\r\n</html>";
			Response.Write(@text);
			
			// Ending the response keeps the rest of the page from rendering after the redirect
			// markup.
			Response.End();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
