/*
 * Adds a new consignee record for the signed-in user. On load it finds sibling field controls on
 * the page by ID (name, postal code, phone, address, mail and the error panel), hands each one the
 * shared resource manager and binds it. It also chooses between text and image buttons, depending
 * on whether image and image2 are set. The add handler reads the values back from those same
 * controls, checks the user's record count against the configured limit and rejects duplicate
 * names before inserting. Page_Load must run before the click handler, because it creates myshop
 * and fills the control references the handler reads.
 */
namespace lanvoza.NET.Newindex;
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.SessionState;

/// <summary>
	///usermanage_moreconsignee_click 的摘要说明。
	/// </summary>
	public class usermanage_moreconsignee_click : Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button addconsignee;
      protected System.Web.UI.HtmlControls.HtmlInputButton go2add2order_one;
      protected System.Web.UI.WebControls.ImageButton ImageButton1;
      protected System.Web.UI.WebControls.ImageButton ImageButton2;
      /// <summary>
      /// References to sibling controls located by ID in Page_Load. Each stays null when the page
      /// lacks that control, and the click handler then uses an empty string for that value.
      /// </summary>
      usermanage_moreconsignee_name umn;
      usermanage_moreconsignee_postalcode ump;
      usermanage_moreconsignee_tel umt;
      usermanage_moreconsignee_address uma;
      usermanage_moreconsignee_mail umm;
      usermanage_err ue;
      shop.shopfanction myshop;
		/// <summary>
		/// Resolved URLs set through image and image2. When one is empty, the matching plain button
		/// is shown instead of the image button.
		/// </summary>
		string imgurl;
      string imgurl2;
		private void Page_Load(object sender, System.EventArgs e)
		{
         // Only a session with userid and id present and isok equal to "ok" gets the form. Any
         // other request is redirected to the login page, with a return URL back to the consignee
         // page.
         if(Session["userid"]!=null && Session["id"]!=null && Session["isok"].ToString() == "ok")
         {
            myshop=new lanvoza.NET.shop.shopfanction();
            // Loads the resource set that supplies every localized string used below, both here
            // and in the child controls through rm.
            lanvoza_bind_rm("usermanage_moreconsignee_lanvoza",(typeof(usermanage_moreconsignee_click).Assembly));
            if(Page.FindControl("usermanage_moreconsignee_name")!=null)
            {
               umn=(usermanage_moreconsignee_name)Page.FindControl("usermanage_moreconsignee_name");
               // Child controls share this control's resource manager, so their bound text comes
               // from the same resource set.
               umn.lanvoza_set_rm=this.rm;
               umn.DataBind();
            }
            if(Page.FindControl("usermanage_moreconsignee_postalcode")!=null)
            {
               ump=(usermanage_moreconsignee_postalcode)Page.FindControl("usermanage_moreconsignee_postalcode");
					ump.lanvoza_set_rm=this.rm;
               ump.DataBind();
            }
            if(Page.FindControl("usermanage_moreconsignee_tel")!=null)
            {
               umt=(usermanage_moreconsignee_tel)Page.FindControl("usermanage_moreconsignee_tel");
               umt.lanvoza_set_rm=this.rm;
               umt.DataBind();
            }
            if(Page.FindControl("usermanage_moreconsignee_address")!=null)
            {
               uma=(usermanage_moreconsignee_address)Page.FindControl("usermanage_moreconsignee_address");
               uma.lanvoza_set_rm=this.rm;
               uma.DataBind();
            }
            if(Page.FindControl("usermanage_moreconsignee_mail")!=null)
            {
               umm=(usermanage_moreconsignee_mail)Page.FindControl("usermanage_moreconsignee_mail");
               umm.lanvoza_set_rm=this.rm;
               umm.DataBind();
            }
            if(Page.FindControl("usermanage_err")!=null)
            {
               ue=(usermanage_err)Page.FindControl("usermanage_err");
            }
            // With image left unset, the text button addconsignee is shown. With image set, for
            // example to an app-relative path, ImageButton1 is shown instead. Both buttons are
            // wired to the same click handler.
            if(image==null || image=="")
            {
               addconsignee.Visible=true;
               ImageButton1.Visible=false;
            }
            else
            {
               addconsignee.Visible=false;
               ImageButton1.Visible=true;
            }
            // The return button is configured only on the first request. On postbacks these
            // settings are not reapplied.
            if(!this.Page.IsPostBack)
            {
               // With a non-empty returnurl query value, exactly one of the two return buttons is
               // shown and its click navigates to that URL. Without the value, both stay hidden.
               if(Request.QueryString["returnurl"]!=null && Request.QueryString["returnurl"]!="")
               {
                  if(image2==null || image2=="")
                  {
                     go2add2order_one.Visible=true;
                     go2add2order_one.Attributes.Add("onclick",returnscript(Request.QueryString["returnurl"]));
                     ImageButton2.Visible=false;
                  }
                  else
                  {
                     go2add2order_one.Visible=false;
                     ImageButton2.Visible=true;
                     ImageButton2.Attributes.Add("onclick",returnscript(Request.QueryString["returnurl"]));
                  }
               }
               else
               {
                  go2add2order_one.Visible=false;
                  ImageButton2.Visible=false;
               }
               this.DataBind();
            }
            // Checks that the four required field controls were found; mail and the error panel
            // are optional. When one is missing, a message naming the required control IDs is
            // written to the response and loading stops.
            if(umn==null || ump==null || umt==null || uma==null)
            {
               Response.Write("本页缺少必要的无素,请重新构建<br>");
               Response.Write("必须的无素有 usermanage_moreconsignee_name(收货人姓名)、usermanage_moreconsignee_tel(收货人电话)、usermanage_moreconsignee_postalcode(收货人邮编)、usermanage_moreconsignee_address(收货人详细地址)");
               return;
            }
         }
         else
         {
            // The second argument ends the response right after the redirect.
            Response.Redirect("loggin.aspx?ReturnUrl=usermanage_moreconsignee.aspx",true);
         }
			// 在此处放置用户代码以初始化页面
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
         addconsignee.Click += new System.EventHandler(addconsignee_Click);
         ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(addconsignee_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

      /// <summary>
      /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns null
      /// into an empty string. Example: O'Neil becomes O''Neil.
      /// </summary>
      private static string sqlsafe(string value)
      {
         return value==null ? "" : value.Replace("'","''");
      }

      /// <summary>
      /// Builds client script that navigates to url. The URL is trimmed only for parsing, while the
      /// untrimmed string is what gets encoded. Input that does not parse, or an absolute URL whose
      /// scheme is not http or https, becomes empty and yields location='';. The value is
      /// JavaScript-string encoded, so quotes and backslashes in it are escaped inside the
      /// single-quoted literal.
      /// </summary>
      private static string returnscript(string url)
      {
         Uri u;
         if(url==null || !Uri.TryCreate(url.Trim(),UriKind.RelativeOrAbsolute,out u) || (u.IsAbsoluteUri && u.Scheme!=Uri.UriSchemeHttp && u.Scheme!=Uri.UriSchemeHttps))
         {
            url="";
         }
         return "location='"+HttpUtility.JavaScriptStringEncode(url)+"';";
      }

      /// <summary>
      /// Runs only when the page validators pass. It counts the user's existing consignee rows and
      /// compares that count with the usermoreconsigneenum setting. Example: with a limit of 5 and
      /// 5 rows already stored, no insert happens and the err_3 message quotes the limit.
      /// </summary>
      private void addconsignee_Click(object sender, System.EventArgs e)
      {
         if(this.Page.IsValid)
         {
            if(Convert.ToInt32(myshop.fantionGetvalue("select count(*) from lanvoza_usermore where userid='"+Session["userid"].ToString()+"'"))<Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("usermoreconsigneenum")))
            {
               // Values default to empty strings, so a missing optional control still gives a
               // value for every column in the insert.
               string name="",pastalcode="",tel="",address="",mail="";
               if(umn!=null)
               {
                  name=umn.lanvoza_get_name;
               }
               if(ump!=null)
               {
                  pastalcode=ump.lanvoza_get_pastalcode;
               }
               if(umt!=null)
               {
                  tel=umt.lanvoza_get_tel;
               }
               if(uma!=null)
               {
                  address=uma.lanvoza_get_address;
               }
               if(umm!=null)
               {
                  mail=umm.lanvoza_get_mail;
               }
               // Blocks the insert when this user already has a row with the same name. A result
               // of 0 from fantionCompareEepeat is taken to mean there is no match.
               int cou=myshop.fantionCompareEepeat("select id from lanvoza_usermore where name='"+sqlsafe(name)+"' and userid='"+Session["userid"].ToString()+"'");
               if(cou==0)
               {
                  string sqlstr="insert into lanvoza_usermore (userid,name,youbian,tel,address,mail) values ('"+Session["userid"].ToString()+"','"+sqlsafe(name)+"','"+sqlsafe(pastalcode)+"','"+sqlsafe(tel)+"','"+sqlsafe(address)+"','"+sqlsafe(mail)+"')";
                  // fanctiondatabase returns "ok" on success. Any other string is shown after
                  // err_1 as the error detail.
                  string reshu=myshop.fanctiondatabase(sqlstr);
                  if(reshu=="ok")
                  {
                     string dd="";
                     // The returnurl is carried forward URL-encoded, so the reloaded page still
                     // offers the return button.
                     if(Request.QueryString["returnurl"]!=null && Request.QueryString["returnurl"]!="")
                     {
                        dd="?returnurl="+HttpUtility.UrlEncode(Request.QueryString["returnurl"]);
                     }
                     // Writes script that shows alert_1 and then goes to the consignee page.
                     // Response.End stops the rest of the page from running and rendering.
                     Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("alert_1"),"usermanage_moreconsignee.aspx"+dd));
                     Response.End();
                  }
                  else
                  {
                     if(ue!=null)
                     {
                        ue.lanvoza_set_err=rm.GetString("err_1")+"<br>"+reshu;
                     }
                  }
               }
               else
               {
                  if(ue!=null)
                  {
                     ue.lanvoza_set_err=rm.GetString("err_2");
                  }
               }
            }
            else
            {
               if(ue!=null)
               {
                  // The message joins err_3_1, the configured limit in parentheses, a comma and
                  // err_3_2.
                  ue.lanvoza_set_err=rm.GetString("err_3_1")+"("+hishopwebconfig.lanvoza_static_Gethishopwebconfig("usermoreconsigneenum")+"),"+rm.GetString("err_3_2");
               }
            }

         }
      }
      /// <summary>
      /// The setter resolves app-relative paths such as ~/images/add.gif against the application
      /// root. A non-empty value makes Page_Load show the image button instead of the text button.
      /// </summary>
      public string image
		{
			get 
			{
				return imgurl; 
			}
			set
			{
				imgurl = Page.ResolveUrl(value);
			}
		}
      /// <summary>
      /// Works like image but for the return button. It is only consulted on the first request, and
      /// only when returnurl is present.
      /// </summary>
      public string image2
      {
         get
         {
            return imgurl2;
         }
         set
         {
            imgurl2=Page.ResolveUrl(value); 
         }
      }
	}
