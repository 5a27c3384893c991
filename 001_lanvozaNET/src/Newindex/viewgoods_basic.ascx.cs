/*
 * Loads one product row by the numeric goodsid query value and hands its fields to sibling user
 * controls found on the page by ID, then counts a view. It works out the stock text from
 * configuration, fills viewgoods_attribute and calls its databind, and passes images, texts, ids
 * and the shared shopfanction to whichever other controls exist. Controls that are absent are
 * skipped. If the row is missing or hidden, it registers a script built from an error message and
 * default.aspx.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	using lanvoza.NET.check;
	using lanvoza.NET.gwc;
	using lanvoza.NET.shop;
	using lanvoza.NET.tables;

	public class viewgoods_basic : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal goodsname;


		private void Page_Load(object sender, System.EventArgs e)
		{
			//作用：绑定商品基本信息	
			if (Request.QueryString["goodsid"]!=null&&hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"].ToString()))
			{
				string lanvoza_error=string.Empty;
				// Label texts come from configuration and fall back to built-in defaults when the
				// setting is empty.
				string _goodsmoneyname=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyname");
				if (_goodsmoneyname=="")
				{
					_goodsmoneyname="市场价:";
				}
				string _goodsmoneyvipname=hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoneyvipname");
				if (_goodsmoneyvipname=="")
				{
					_goodsmoneyvipname="您的价格:";
				}
				
				string goodsid=Request.QueryString["goodsid"].ToString();//商品ID号
				string goodstypeid;
				string goodstype2id;
				string goodstype3id;
				string goodsmoney;
				string goodsmoney2;
				string lanvoza_stocknum;
				lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
				lanvoza.NET.tables.ctables ctables=new ctables();
				SqlDataReader dr;
				dr=shopfanction.fanctiondatareader("select * from lanvoza_goods where goodsid="+goodsid);
				if (dr.Read())
				{
					// A hidden product still fills every control below; only the error message,
					// and so the registered script, differs.
					if ((bool)dr["visible"]==false)
					{
						lanvoza_error="未找到您要查看的商品";
					}
					
					goodsname.Text=dr["goodsname"].ToString();

							goodstypeid=dr["goodstypeid"].ToString();
							goodstype2id=dr["goodstype2id"].ToString();
							goodstype3id=dr["goodstype3id"].ToString();
							goodsmoney=dr["goodsmoney"].ToString();
							goodsmoney2=dr["goodsmoney2"].ToString();
							// Setting "1" always calls getstock; "2" calls it only when the row's
							// stocknum is "0"; any other value gives "", which makes
							// viewgoods_attribute drop the stock row. For example, "2" with
							// stocknum "15" gives "" and no stock row.
							if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("viewstocknum")!="")
							{
								if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("viewstocknum")=="1"||(hishopwebconfig.lanvoza_static_Gethishopwebconfig("viewstocknum")=="2"&&dr["stocknum"].ToString()=="0"))
								{
									lanvoza.NET.gwc.shopgwc shopgwc=new shopgwc();
									lanvoza_stocknum=shopgwc.getstock(goodsid).ToString();
								}
								else
								{
									lanvoza_stocknum="";
								}
							}
							else
							{
								lanvoza_stocknum="";
							}
							//获取基本属性
							if (this.Page.FindControl("viewgoods_attribute")!=null)
							{
								viewgoods_attribute viewgoods_attribute=(viewgoods_attribute)this.Page.FindControl("viewgoods_attribute");
								// The goods number falls back to goodsid when goodsno is empty.
								viewgoods_attribute.lanvoza_set_goodsno=dr["goodsno"].ToString()!=""?dr["goodsno"].ToString():dr["goodsid"].ToString();
								viewgoods_attribute.lanvoza_set_goodsmoney=goodsmoney;
								viewgoods_attribute.lanvoza_set_goodsmoney2=goodsmoney2;
								viewgoods_attribute.lanvoza_set_inc=dr["goodsinc"].ToString();
								viewgoods_attribute.lanvoza_set_stocknum=lanvoza_stocknum;
								hishopcheck hishopcheck=new hishopcheck();
								// With a usermoneytype in the session, lanvoza_getusermoney_en
								// turns it into a column name, and that column's value is used
								// when not DBNull; otherwise the goodsmoney2 column is used.
								// Either cast expects a decimal column value.
								if (Session["usermoneytype"]!=null&&dr[hishopcheck.lanvoza_getusermoney_en(Session["usermoneytype"].ToString())]!=System.DBNull.Value)
								{
									viewgoods_attribute.lanvoza_set_goodsmoneyvip=(decimal)dr[hishopcheck.lanvoza_getusermoney_en(Session["usermoneytype"].ToString())];
								}
								else
								{
									viewgoods_attribute.lanvoza_set_goodsmoneyvip=(decimal)dr["goodsmoney2"];
								}
								// databind runs last because it reads the fields the setters just
								// filled.
								viewgoods_attribute.databind();
							}

						// The view counter rises on every load that finds the row, including
						// postbacks and hidden products.
						ctables.addgoodsnum(goodsid,"goodsviewnum");

					// Each block below finds a control by ID and casts it to its type; a control
					// with that ID but another type would make the cast throw.
					viewgoods_bigimage viewgoods_bigimage;
					if(this.Page.FindControl("viewgoods_bigimage")!=null)
					{
						viewgoods_bigimage=(viewgoods_bigimage)this.Page.FindControl("viewgoods_bigimage");
						viewgoods_bigimage.lanvoza_set_bigimage=dr["goodsbigimage"].ToString();
						viewgoods_bigimage.databind();
					}
					viewgoods_blowup viewgoods_blowup;
					if(this.Page.FindControl("viewgoods_blowup")!=null)
					{
						viewgoods_blowup=(viewgoods_blowup)this.Page.FindControl("viewgoods_blowup");
						viewgoods_blowup.lanvoza_set_bigimage=dr["goodsbigimage"].ToString();
						viewgoods_blowup.lanvoza_bind_links();
					}
					viewgoods_text viewgoods_text;
					if(this.Page.FindControl("viewgoods_text")!=null)
					{
						viewgoods_text=(viewgoods_text)this.Page.FindControl("viewgoods_text");
						viewgoods_text.lanvoza_set_text=dr["goodstext"].ToString();
					}
					viewgoods_text2 viewgoods_text2;
					if(this.Page.FindControl("viewgoods_text2")!=null)
					{
						viewgoods_text2=(viewgoods_text2)this.Page.FindControl("viewgoods_text2");
						viewgoods_text2.lanvoza_set_text2=dr["goodstext2"].ToString();
					}
					bind_userselect bind_userselect;
					if (this.Page.FindControl("viewgoods_userselect")!=null)
					{
						bind_userselect=(bind_userselect)this.Page.FindControl("viewgoods_userselect");
						bind_userselect.lanvoza_set_sessionid=Session.SessionID;
						bind_userselect.lanvoza_set_goodsid=goodsid;
						bind_userselect.lanvoza_set_goodsmoney2=goodsmoney2;
						bind_userselect.binduserselect();
					}
					viewgoods_add2gwc viewgoods_add2gwc;
					if (this.Page.FindControl("viewgoods_add2gwc")!=null)
					{
						viewgoods_add2gwc=(viewgoods_add2gwc)this.Page.FindControl("viewgoods_add2gwc");
						viewgoods_add2gwc.lanvoza_set_goodsid=goodsid;
					}
					viewgoods_add2ordertemp viewgoods_add2ordertemp;
					if (this.Page.FindControl("viewgoods_add2ordertemp")!=null)
					{
						viewgoods_add2ordertemp=(viewgoods_add2ordertemp)this.Page.FindControl("viewgoods_add2ordertemp");
						viewgoods_add2ordertemp.lanvoza_set_goodsid=goodsid;
					}
					viewgoods_expattribute viewgoods_expattribute;
					if(this.Page.FindControl("viewgoods_expattribute")!=null)
					{
						viewgoods_expattribute=(viewgoods_expattribute)this.Page.FindControl("viewgoods_expattribute");
						viewgoods_expattribute.lanvoza_set_goodsid=goodsid;
						viewgoods_expattribute.lanvoza_set_goodstypeid=goodstypeid;
						viewgoods_expattribute.lanvoza_set_goodstype2id=goodstype2id;
						viewgoods_expattribute.databind();
					}
					viewgwc_morebuy viewgwc_morebuy;
					if (this.Page.FindControl("viewgwc_morebuy")!=null)
					{
						viewgwc_morebuy=(viewgwc_morebuy)this.Page.FindControl("viewgwc_morebuy");
						// These two controls receive the same shopfanction instance that produced
						// dr.
						viewgwc_morebuy.lanvoza_set_shopfanction=shopfanction;
						if (Request.QueryString["goodsid"]!=null)
						{
							viewgwc_morebuy.lanvoza_set_goodsid=goodsid;
							viewgwc_morebuy.lanvoza_bind_morebuy();
						}
					}
					viewgoods_moreview viewgoods_moreview;
					if (this.Page.FindControl("viewgoods_moreview")!=null)
					{
						viewgoods_moreview=(viewgoods_moreview)this.Page.FindControl("viewgoods_moreview");
						viewgoods_moreview.lanvoza_set_shopfanction=shopfanction;
						if (Request.QueryString["goodsid"]!=null)
						{
							viewgoods_moreview.lanvoza_set_goodsid=goodsid;
							viewgoods_moreview.lanvoza_bind_moreview();
						}
					}
					// Extra images and gifts are bound only on the first request, while the
					// controls above get values on every load.
					if (!this.Page.IsPostBack)
					{
						viewgoods_moreimages viewgoods_moreimages;
						if(this.Page.FindControl("viewgoods_moreimages")!=null)
						{
							viewgoods_moreimages=(viewgoods_moreimages)this.Page.FindControl("viewgoods_moreimages");
							viewgoods_moreimages.lanvoza_set_goodsid=goodsid;
							viewgoods_moreimages.databind();
						}
						viewgoods_gift viewgoods_gift;
						if(this.Page.FindControl("viewgoods_gift")!=null)
						{
							viewgoods_gift=(viewgoods_gift)this.Page.FindControl("viewgoods_gift");
							viewgoods_gift.setgoodstypeid=goodstypeid;
							viewgoods_gift.setgoodstype2id=goodstype2id;
							viewgoods_gift.setgoodstype3id=goodstype3id;
							viewgoods_gift.setgoodsid=goodsid;
							viewgoods_gift.databind();
						}
					}
				}
				else
				{
					lanvoza_error="未找到您要查看的商品";
				}
				// The reader is closed only after every block has read its fields from dr.
				dr.Close();
				if (lanvoza_error!=string.Empty)
				{
					// The script is registered under the key "err1", so registering it a second
					// time under the same key adds nothing.
					this.Page.RegisterClientScriptBlock("err1",
						hishopcheck.lanvoza_JS_Isok_Gotouri(lanvoza_error,"default.aspx"));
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
