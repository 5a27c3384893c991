/*
 * Lets an admin write a message on an order and optionally email it to the order's user. A first
 * load with non-empty type and id querystring values stores an upload folder path for that id in
 * Session. It also sets the mail checkbox from the "issendmail" config value and prefills the
 * subject. Any message already stored on the order is loaded into the editor. On sending, the
 * message is saved on the order with isreader reset to 0. The user's mail address may then be
 * looked up and the mail sent. Success writes a closing script and ends the response.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.tables;
	using lanvoza.NET.check;
	/// <summary>
	///		order_sender_messag 的摘要说明。
	/// </summary>
	public class order_sender_messag : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox biaoti;
		protected System.Web.UI.WebControls.TextBox to;
		protected System.Web.UI.WebControls.CheckBox issendmail;
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.Button sendmessage;
		protected CreatHtmlnow CreatHtmlnow1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(this.Page.IsPostBack==false)
			{
				if(Request.QueryString["type"]!=null&& Request.QueryString["type"]!="" && Request.QueryString["id"]!=null&& Request.QueryString["id"]!="" )
				{
					int folderid;
					// A non-numeric id leaves folderid at 0, giving the folder
					// upimages/ordermessage/0/.
					int.TryParse(Request.QueryString["id"],out folderid);
					string upimagesurl="upimages/ordermessage/"+folderid+"/";
					if(Session["upimagesurl"]!=null)
					{
						Session["upimagesurl"]=upimagesurl;
					}
					else
					{
						Session.Add("upimagesurl",upimagesurl);
					}
					// Only the exact config value "0" unchecks the box; any other value checks it.
					if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("issendmail")=="0")
					{
						this.issendmail.Checked=false;
					}
					else
					{
						this.issendmail.Checked=true;
					}
					string typestr=Request.QueryString["type"].ToString();
					string idstr=Request.QueryString["id"].ToString();
					switch(typestr)
					{
						// Only the "order" type builds the default subject from the shop name and
						// order id; other types leave it blank.
						case "order":
							to.Text=Request.QueryString["id"].ToString();
							biaoti.Text=hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+"对您的"+ to.Text+"号定单的消息留言";
							
							break;
						default:
							break;
					}
					int idnum;
					int.TryParse(idstr,out idnum);
					shopfanction myfanction=new shopfanction();
					string[] myresult=myfanction.fantionGetvalues("select message,biaoti from lanvoza_order where id="+idnum,2);
					// "err" or an empty message is treated as nothing stored, so the default
					// subject stays; otherwise the stored subject replaces it.
					if(myresult[0]!="err" && myresult[0]!="")
					{
						CreatHtmlnow1.settext=lanvoza.NET.check.hishopcheck.hishopconver_db2CreatHtml(myresult[0]);
						biaoti.Text=myresult[1].ToString();
					}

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
			this.sendmessage.Click += new System.EventHandler(this.sendmessage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void sendmessage_Click(object sender, System.EventArgs e)
		{
			if(Request.QueryString["type"]!=null&& Request.QueryString["type"]!="" && Request.QueryString["id"]!=null&& Request.QueryString["id"]!="" )
			{
				string typestr=Request.QueryString["type"].ToString();
				string idstr=Request.QueryString["id"].ToString();
				int idnum;
				int.TryParse(idstr,out idnum);
				switch(typestr)
				{
					case "order":
					{

						// Both the editor text and the subject must be non-empty before anything
						// is written.
						if(CreatHtmlnow1.settext==""||biaoti.Text=="")
						{
							Err.Text="消息的标题和内容不能为空!";
							return;
						}
						else
						{
							string message_text=hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
							shopfanction myfanction=new shopfanction();
							// The subject has single quotes doubled because it goes inside a SQL
							// string literal; the message goes through hishopconver_CreatHtml2db
							// first.
							myfanction.fanctiondatabase("update lanvoza_order set message='"+message_text+"',biaoti='"+biaoti.Text.Trim().Replace("'","''")+"',isreader=0 where id="+idnum);
							// 是否发送邮件
							if(issendmail.Checked==true)
							{
								// 有没有邮件
								string myresult=myfanction.fantionGetvalue("select t2.mail from lanvoza_order as t1 join lanvoza_user as t2 on t2.userid=t1.userid where t1.id="+idnum);
								// An "err" result is treated as no mail address for the order's
								// user.
								if(myresult!="err")
								{
									ctables mysendobj=new ctables();
									try
									{
										// The mail body is the raw editor text, not the converted
										// database form.
										mysendobj.lanvoza_sendMail(myresult,CreatHtmlnow1.settext,biaoti.Text);
										Response.Write(hishopcheck.lanvoza_JS_ISok_Close("发送成功!"));
										Response.End();

									}
									catch(Exception ex)
									{
										// The order row was already updated above, so a failed
										// send still leaves the saved message.
										Err.Text=ex.Message;
									}

								}
								else
								{
									Err.Text="没有找到当前用户的Email地址!";
									return;
								}
								
							}
							else
							{
								// Without mail, success is reported straight after the database
								// update.
								Response.Write(hishopcheck.lanvoza_JS_ISok_Close("发送成功!"));
								Response.End();
							}
						
						}

						break;

					}
					default:
						break;
				}

			}
		}
	}
}
