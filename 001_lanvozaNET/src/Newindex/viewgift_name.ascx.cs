/*
 * Gift detail control, and the driver for its sibling controls. On the first load with a numeric
 * id, it looks up the money, inc, text and images controls on the page by their IDs. It then
 * fetches six gift columns in one query, shows the name, and passes each remaining value to
 * whichever siblings it found. A missing or non-numeric id, or a failed lookup, redirects to
 * default.aspx.
 */
namespace lanvoza.NET.Newindex 
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewgift_name 的摘要说明。
	/// </summary>
	public class viewgift_name : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal name;
	
		/// <summary>
		/// These stay null unless the matching control is found; each one is checked before use, so
		/// any of them can be left off the page.
		/// </summary>
		viewgift_money vmoney;
		viewgift_inc vinc;
		viewgift_text vtext;
		viewgift_images vimages;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The id must pass the numeric check here because it is concatenated into the SQL
			// below without quoting.
			if(Request.QueryString["id"]!=null&&lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
			{
			
				if(!this.Page.IsPostBack)
				{
					// Page.FindControl searches only the page's own naming container, so a sibling
					// nested inside another naming container is not found and its value is
					// skipped.
					if(this.Page.FindControl("viewgift_money")!=null)
					{
						vmoney=(lanvoza.NET.Newindex.viewgift_money)this.Page.FindControl("viewgift_money");
					}
					if(this.Page.FindControl("viewgift_inc")!=null)
					{
						vinc=(lanvoza.NET.Newindex.viewgift_inc)this.Page.FindControl("viewgift_inc");
					}
					if(this.Page.FindControl("viewgift_text")!=null)
					{
						vtext=(lanvoza.NET.Newindex.viewgift_text)this.Page.FindControl("viewgift_text");
					}
					if(this.Page.FindControl("viewgift_images")!=null)
					{
						vimages=(lanvoza.NET.Newindex.viewgift_images)this.Page.FindControl("viewgift_images");
					}
					lanvoza.NET.shop.shopfanction sf=new lanvoza.NET.shop.shopfanction(); 
					string[] s = new string[6];
					// The returned array replaces the one allocated above. Its indexes follow the
					// select list: 0 name, 1 image, 2 big image, 3 money, 4 text, 5 inc.
					s=sf.fantionGetvalues("select goodsname,goodsimage,goodsbigimage,goodsmoney,goodstext,goodsinc from lanvoza_gift where id="+Request.QueryString["id"]);
					if(s[0]!="err")
					{
						name.Text=s[0];
						if(vmoney!=null)
						{
							vmoney.lanvoza_set_money=System.Convert.ToDouble(s[3]).ToString("c");
						}
						if(vinc!=null)
						{
							vinc.lanvoza_set_inc=s[5];
						}
						if(vtext!=null)
						{
							vtext.lanvoza_set_text=s[4];
						}

						if(vimages!=null)
						{
							// The normal image takes priority; the big image is used only when the
							// normal image field is empty.
							if(s[1]!="")
							{
								vimages.Image1.ImageUrl=s[1];
								try
								{
									System.Drawing.Bitmap bm=new System.Drawing.Bitmap(Server.MapPath(s[1]));
									// Wide images are capped at 205 pixels while keeping their
									// aspect ratio: 410x300 becomes 205 wide and 205*(300/410)=150
									// high. Narrower images keep their natural size.
									if(bm.Width>=205)
									{
										vimages.Image1.Width=205;
										vimages.Image1.Height=(int)(205*((double)bm.Height/(double)bm.Width));
									}
									bm.Dispose();
								}
								catch{}	
							}
							else if(s[2]!="")
							{
								try
								{
									System.Drawing.Bitmap bm=new System.Drawing.Bitmap(Server.MapPath(s[2]));
									if(bm.Width>=205)
									{
										vimages.Image1.Width=205;
										vimages.Image1.Height=(int)(205*((double)bm.Height/(double)bm.Width));
									}
									bm.Dispose();
								}
								catch{}
								// In this branch, the URL is set after the sizing attempt; the
								// result is the same because the catch never rethrows.
								vimages.Image1.ImageUrl=s[2];	
							}
						}
						

					}
					else
					{
						// Redirect with only a URL also ends the response.
						Response.Redirect("default.aspx");
					}
				}
			}
			else
			{
				Response.Redirect("default.aspx",true);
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
