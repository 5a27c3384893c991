/*
 * Next button for the registration step. On load it binds the resource set, passes it to the
 * username and error controls found on the page, and shows either the text or the image button.
 * Either click runs onclick. When the page validators pass, onclick rejects a name already in
 * lanvoza_user; otherwise it stores the name in Session["regusername"] and redirects to
 * reguser2.aspx.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		reguser_clicknext 的摘要说明。
	/// </summary>
	public class reguser_clicknext : NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Button next;
		private reguser_err myerr;
	
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		private string imgurl;
		private lanvoza.NET.Newindex.reguser_username myusername;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Must be bound before the child controls receive rm, because their
			// lanvoza_bind_resource calls read from it.
			lanvoza_bind_rm("reguser_lanvoza",System.Reflection.Assembly.GetExecutingAssembly());
			if (Page.FindControl("reguser_username")!=null)
			{
				myusername=(reguser_username)Page.FindControl("reguser_username");
				myusername.lanvoza_set_rm=rm;
				myusername.lanvoza_bind_resource();
			}
			if(Page.FindControl("reguser_err")!=null)
			{
				myerr=(reguser_err)Page.FindControl("reguser_err");
				myerr.lanvoza_set_rm=rm;
				myerr.lanvoza_bind_resource();
			}
			if (image==null || image=="")
			{
				next.Visible=true;
				ImageButton1.Visible =false;
			}
			else
			{
				next.Visible=false;
				ImageButton1.Visible =true;
				ImageButton1.ImageUrl =image;
			}
			// Evaluates any data-binding expressions in this control after rm and the button
			// choice are set.
			this.DataBind();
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
			this.next.Click += new System.EventHandler(this.next_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void next_Click(object sender, System.EventArgs e)
		{
			onclick();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			onclick();
		}

		private void onclick()
		{
			if (Page.IsValid)
			{
				if (myusername!=null && myerr!=null)
				{
					lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();
					// A result of 1 is treated as an existing row with that userID and shows
					// err_3. A null name is queried as an empty string, with single quotes
					// doubled.
					int RegCode = myshop.fantionCompareEepeat("select id from lanvoza_user where userID='"+(myusername.lanvoza_get_userid==null ? "" : myusername.lanvoza_get_userid.Replace("'","''"))+"'");
					if (RegCode==1)
					{
						myerr.lanvoza_set_err=rm.GetString("err_3");
						return;
					}
				
					Session["regusername"]=myusername.lanvoza_get_userid;
					Response.Redirect("reguser2.aspx");
				}
			}
			else
			{
				Response.Write("此页缺少必须的无素，请重新创建");
			}
		}
		/// <summary>
		/// The setter resolves the URL against the page. A non-empty value hides the text button
		/// and is shown on ImageButton1.
		/// </summary>
		public string image
		{
			get
			{
				return imgurl;
			}
			set
			{
				imgurl=Page.ResolveUrl(value);
			}
		}
	}
}
