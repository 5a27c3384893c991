/*
 * Shows the message attached to one of the logged-in member's orders and marks it read. Page_Load
 * needs a member session plus non-empty type and id query values, or else it writes the err_1
 * script and ends. For type "order" it parses id as an integer and reads five columns of that
 * lanvoza_order row. It shows the subject and message only when the row's userid matches the
 * session userid, ignoring case, and sets isreader to 1 on the first view. A different owner gets
 * err_1, while an id that fails to parse or a first returned value of "err" gets err_2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;
using System.Resources;

namespace lanvoza.NET
{
	/// <summary>
	/// usermanage_order_viewMessage 的摘要说明。
	/// </summary>
	public class usermanage_order_viewMessage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label biaoti;
		protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		protected System.Web.UI.WebControls.Label text;
		
		        protected ResourceManager rm ;
		private void Page_Load(object sender, System.EventArgs e)
		{
			rm = new ResourceManager("lanvoza.NET.usermanage_order_viewMessage_lanvoza", typeof(usermanage_order_viewMessage).Assembly);
			//在此处放置用户代码以初始化页面
			if ((Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString()=="ok") && (Request.QueryString["type"]!=null && Request.QueryString["type"]!="") && (Request.QueryString["id"]!=null && Request.QueryString["id"]!=""))
			{
		
					string web_config=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
					
					ctables xstuyle=new ctables();
				
					// A style value containing a colon is replaced with "default" before the path
					// is built, so the style/ link only ever gets a value without a colon.
					if (web_config.IndexOf(":")!=-1) {
						web_config="default";
				    }
					web_config=xstuyle.lanvoza_GetStylePath(web_config,"GMycss.css");
					
					css.InnerHtml="<"+"LINK href=\"style/"+web_config+"\" type=\"text/css\" rel=\"stylesheet\">";
					
					string typestr=Request.QueryString["type"];
					string idstr=Request.QueryString["id"];
					switch (typestr)
					{
						case "order":
							string thestr;
							thestr=Request.QueryString["id"];
							shopfanction thisfanction=new shopfanction();
							int orderid;
							string[] mystr;
							// TryParse keeps the query numeric before the id is appended. For
							// example, "12a" fails, becomes the err marker, and no query runs.
							if (int.TryParse(thestr,out orderid))
								mystr=thisfanction.fantionGetvalues("select id,userid,biaoti,message,isreader from lanvoza_order where id="+orderid,5);
							else
								mystr=new string[]{"err"};
							if (mystr[0]!="err") {
							// Both sides are lowercased, so "User1" and "user1" match. mystr[1]
							// holds userid because of the column order in the select above.
							if (Session["userid"].ToString().ToLower()==mystr[1].ToLower())
							{
								biaoti.Text=mystr[2];
								text.Text=hishopcheck.hishopconver_db2txt(mystr[3]);
								// isreader comes back as text, and only "False" triggers the
								// update, so later views write nothing.
								if (mystr[4]=="False") {//阅读
                                   thisfanction.fanctiondatabase("update lanvoza_order set isreader=1 where id="+orderid);
								}
							}
							else 
							{
								Response.Write(hishopcheck.lanvoza_JS_ISok_Close(rm.GetString("err_1")));
								Response.End();
							}
							   }
							else 
							   {
                                  Response.Write(hishopcheck.lanvoza_JS_ISok_Close(rm.GetString("err_2")));
							      Response.End();
							   }
							// Any type other than "order" drops out of the switch, leaving biaoti
							// and text empty on an otherwise normal page.
							break;
					}
			 }
			else
			{
				Response.Write(hishopcheck.lanvoza_JS_ISok_Close(rm.GetString("err_1")));
				Response.End();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
