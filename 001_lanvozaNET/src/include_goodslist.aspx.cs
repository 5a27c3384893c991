/*
 * Renders a goods-list fragment driven entirely by the query string. It does nothing unless
 * liststyle, listnum, listtype, classtype and rownum are all present. It fetches the list through
 * hishopcache and links the current style's stylesheet. It takes the add-to-cart image path from
 * that style's images.xml. It then hands the style, row count and data to Goods_listtype1, and
 * binds the control last.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.hishopascx;
using lanvoza.NET.tables;
using System.Xml;

namespace lanvoza.NET
{
	/// <summary>
	/// include_goodslist 的摘要说明。
	/// </summary>
	public class include_goodslist : System.Web.UI.Page
	{
		/// <summary>
		/// Placeholder that receives the stylesheet LINK tag.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl css;
		/// <summary>
		/// List control filled and bound at the end of Page_Load.
		/// </summary>
		protected lanvoza.NET.hishopascx.goods_listtype Goods_listtype1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            if(((Request.QueryString["liststyle"]!=null)&&(Request.QueryString["listnum"]!=null))&&((Request.QueryString["listtype"]!=null)&&(Request.QueryString["classtype"]!=null))&&(Request.QueryString["rownum"]!=null))
            {
                string myliststyle=Request.QueryString["liststyle"];
                string mylistnum=Request.QueryString["listnum"];
                string mylisttype=Request.QueryString["listtype"];
                string myclasstype=Request.QueryString["classtype"];
                // Anything other than an optional minus sign followed by digits becomes "0", so
                // only integer text reaches the filter fragment built below; for example "12" is
                // kept and "abc" becomes "0".
                if(!System.Text.RegularExpressions.Regex.IsMatch(myclasstype,@"^-?\d+$"))
                {
                    myclasstype="0";
                }
                string myfilename=Request.QueryString["filename"];
                string myrownum=Request.QueryString["rownum"];
                DataSet theset;
                string key;
                string _classtype;
                // "0" means no category filter and the "default" list kind. Otherwise the key
                // becomes " goodstypeid =12 and " for classtype 12, a fragment that ends in "and"
                // and is passed on to GetGoodsList.
                if(myclasstype=="0")
                {
                    key="";
                    _classtype="default";
                }
                else
                {
                    key=" goodstypeid ="+myclasstype+" and ";
                    _classtype="goodstype";
                }
                hishopcache myhishopcache=new hishopcache();            
                // listnum is not validated, so a non-integer value makes int.Parse throw
                // FormatException.
                theset=myhishopcache.GetGoodsList(key,myclasstype,0,int.Parse(mylistnum),_classtype,myclasstype,mylisttype);
                
                // The setting stored under key "-1" holds the style name; a value containing ':'
                // is replaced by "default", and a missing key gives "".
                string hi_lanvoza_styletemp=lanvoza.NET.hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
                if (hi_lanvoza_styletemp.IndexOf(":") != -1)
                {
                    hi_lanvoza_styletemp="default";
                }
                ctables _ctables=new ctables();
                // The stylesheet path comes from lanvoza_GetStylePath for the style name and
                // "GMycss.css" and is prefixed with "style/".
                css.InnerHtml="<LINK href=\"style/"+_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"GMycss.css")+"\" type=\"text/css\" rel=\"stylesheet\">";

                hi_lanvoza_styletemp="style/"+_ctables.lanvoza_GetStylePath(hi_lanvoza_styletemp,"images.xml");
                XmlTextReader myxml=new XmlTextReader(Server.MapPath(hi_lanvoza_styletemp));
                myxml.XmlResolver=null;
                // Scans the whole images.xml; each add2gwc element overwrites the value, so the
                // last one wins. ReadElementString also moves the reader past that element.
                while(myxml.Read())
                {
                    if(((myxml.NodeType==XmlNodeType.Element)&&(myxml.Name=="add2gwc")))
                    {
                        // theadd2gwcimages is static, so the path set here is shared by every
                        // goods_listtype instance and every request.
                        goods_listtype.theadd2gwcimages="../"+myxml.ReadElementString();
                    }
                }
                myxml.Close();
        
                // All three settings must be assigned before lanvoza_bind_list, which binds from
                // them.
                Goods_listtype1.setlistnum=myliststyle;
                Goods_listtype1.setlistrownum=myrownum;
                Goods_listtype1.setmyset=theset;
                Goods_listtype1.lanvoza_bind_list();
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
