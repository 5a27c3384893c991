/*
 * Edits one gift row in lanvoza_gift. On the first request, Page_Load requires a numeric id that
 * exists, stores it in giftID and lets databind fill the form. The two upload handlers save a file
 * to the TEMP folder and put the returned relative path in the matching text box. Button1_Click
 * checks name uniqueness, the amount and the image paths. It then moves changed images out of TEMP
 * into giftimages, removing the replaced files and their lanvoza_file rows, and updates the row.
 * The oldimage and oldbigimage labels keep the first-loaded paths; they are the baseline for
 * spotting changes.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.check;
	using lanvoza.NET.tables;
	using System.IO;

	/// <summary>
	///		youhui_editgoods 的摘要说明。
	/// </summary>
	public class youhui_editgoods : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox goodsname;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox goodsmoney;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox goodsinc;
		protected System.Web.UI.WebControls.TextBox goodstext;
		protected System.Web.UI.WebControls.CheckBox visible;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.WebControls.TextBox goodsimage;
		protected System.Web.UI.WebControls.Label viewimage;
		protected System.Web.UI.WebControls.Label oldimage;
		protected System.Web.UI.WebControls.TextBox goodsbigimage;
		protected System.Web.UI.WebControls.Label viewimage2;
		protected System.Web.UI.WebControls.Label oldbigimage;
		protected System.Web.UI.HtmlControls.HtmlInputButton upsoft;
		protected System.Web.UI.HtmlControls.HtmlInputButton upbigimages;
		protected System.Web.UI.WebControls.DropDownList goodskind;
		/// <summary>
		/// Keeps the gift id across postbacks through view state; every query on this page appends
		/// it.
		/// </summary>
		protected System.Web.UI.WebControls.Label giftID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) //如果不是? 第一此调用主?
			{
                // Each failure hides the page and leaves Page_Load, so only the written message is
                // rendered.
                if (Request.QueryString["id"] == null || Request.QueryString["id"] == "")
                {
                    Page.Visible = false;
                    Response.Write("请从正确的途径进入本页");
                    return;
                }
                if (hishopcheck.hishopcheck_isnum(Request.QueryString["id"]) == false)
                {
                    Page.Visible = false;
                    Response.Write("请从正确的途径进入本页");
                    return;
                }

                shopfanction sf = new shopfanction();
				// A result of 0 means no row has this id.
				int theid=sf.fantionCompareEepeat("select id from lanvoza_gift where id="+Request.QueryString["id"]);
				if(theid==0)
				{
                    Page.Visible = false;
                    Response.Write("未找到此ID的礼品，请从正确的途径进入本页");
                    return;
				}
				giftID.Text=Request.QueryString["id"];				
				this.databind();
			}
		}

        /// <summary>
        /// 绑定礼品数据
        /// </summary>
		private void databind()
		{
			shopfanction sf=new shopfanction();
			// getname indexes follow the select list: 0 name, 1 small image, 2 big image, 3 money,
			// 4 inc, 5 text, 6 visible, 7 kind.
			string[] getname=sf.fantionGetvalues("select goodsname,goodsimage,goodsbigimage,goodsmoney,goodsinc,goodstext,visible,goodskind from lanvoza_gift where id="+giftID.Text,8);
			goodsname.Text=getname[0];
			goodsimage.Text=getname[1];
			// The original paths are kept so Button1_Click can tell a new image from an unchanged
			// one.
			oldimage.Text=goodsimage.Text;
			goodsbigimage.Text=getname[2];
			oldbigimage.Text=goodsbigimage.Text;
			goodsmoney.Text=getname[3];
			goodsinc.Text=getname[4];
			// The reverse conversion, hishopconver_txt2db, is applied in Button1_Click before
			// saving.
			goodstext.Text=hishopcheck.hishopconver_db2txt(getname[5]);
			// Kind "0" selects the second list item; any other value leaves the list as declared.
			if(getname[7]=="0")
			{
				goodskind.Items[1].Selected=true;
			}
			// Only the exact text "True" ticks the box.
			if(getname[6]=="True")
			{	visible.Checked=true;}
			else
			{visible.Checked=false;}			
			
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.upsoft.ServerClick += new System.EventHandler(this.upsoft_ServerClick);
			this.upbigimages.ServerClick += new System.EventHandler(this.upbigimages_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        /// <summary>
        /// 小图
        /// </summary>
		private void upsoft_ServerClick(object sender, System.EventArgs e)
		{
			ctables ct=new ctables();
			string uploadstr=ct.upimage(File1,"flash","upimages/giftimages/TEMP",false);
			// A result starting with "upimages" is taken as the saved path, e.g.
			// "upimages/giftimages/TEMP/a.jpg"; any other text is shown as an error.
			if(uploadstr.Substring(0,8)=="upimages")
			{
				goodsimage.Text=uploadstr;
				viewimage.Text="<a href='../"+uploadstr+"' target='_blank'>查看图片</a>";
			}
			else
			{
				Err.Visible=true;
				Err.Text="商品图片(小图)："+uploadstr;
			}	
		}

        /// <summary>
        /// 大图
        /// </summary>
		private void upbigimages_ServerClick(object sender, System.EventArgs e)
		{
			ctables ct=new ctables();
			string uploadstr=ct.upimage(File2,"flash","upimages/giftimages/TEMP",false);
			// Same rule as the small-image upload, for the big image.
			if(uploadstr.Substring(0,8)=="upimages")
			{
				goodsbigimage.Text=uploadstr;
				viewimage2.Text="<a href='../"+uploadstr+"' target='_blank'>查看图片</a>";
			}
			else
			{
				Err.Visible=true;
				Err.Text="商品图片(大图)："+uploadstr;
			}	
		}

        /// <summary>
        /// 修改礼品数据
        /// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			ctables ct=new ctables();
			//初始化变量
			
			string thisname=goodsname.Text.Trim();
			string thisimage,thisbigimage,thisinc,thistext;
			string thismoney=goodsmoney.Text;
			thisimage=goodsimage.Text;
			thisbigimage=goodsbigimage.Text;
			thisinc=goodsinc.Text;
			thistext=hishopcheck.hishopconver_txt2db(goodstext.Text);
			int thisvision;
			if(visible.Checked)
			{thisvision=1;}
			else
			{thisvision=0;}
			
			shopfanction sf=new shopfanction();

			// The row's own id is excluded, so keeping the current name passes.
			int thisin=sf.fantionCompareEepeat("select id from lanvoza_gift where goodsname='"+thisname.Replace("'","''")+"' and id<>"+giftID.Text);

			if(thisin==1)
			{
				Err.Visible=true;
				Err.Text="己经有重名的其它礼品存在，请输入不同的礼品名";
				return ;
			}

			decimal moneyvalue;
			// Only the format is checked; the raw text, not moneyvalue, goes into the update.
			if(!decimal.TryParse(thismoney,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out moneyvalue))
			{
				Err.Visible=true;
				Err.Text="金额格式不正确";
				return ;
			}

			// Each path must be unchanged, equal to the other original, empty, or inside
			// giftimages; e.g. "../web.config" resolves outside that folder and is rejected.
			if((thisimage!=oldimage.Text && thisimage!=oldbigimage.Text && thisimage!="" && !isuploadpath(thisimage))
				|| (thisbigimage!=oldbigimage.Text && thisbigimage!=oldimage.Text && thisbigimage!="" && !isuploadpath(thisbigimage)))
			{
				Err.Visible=true;
				Err.Text="图片路径不正确";
				return ;
			}
			
			// A path counts as changed only if it differs from both originals, so swapping the
			// small and big images moves and deletes nothing.
			if(thisimage!=oldimage.Text && thisimage!=oldbigimage.Text)
			{
				// The old file is deleted only if it lies inside giftimages and still exists; its
				// lanvoza_file row is removed first.
				if(oldimage.Text!="" && isuploadpath(oldimage.Text))
				{
					if(File.Exists(Server.MapPath("../"+oldimage.Text))==true)
					{
						sf.fanctiondatabase("delete lanvoza_file where fileurl='"+oldimage.Text.Replace("'","''")+"'");
						System.IO.File.Delete(Server.MapPath("../"+oldimage.Text));
					}
				}
				
				if(thisimage!="")
				{
					// The file keeps its name but moves into giftimages, e.g.
					// "upimages/giftimages/TEMP/a.jpg" becomes "upimages/giftimages/a.jpg"; the
					// new path is then registered through lanvoza_file2db.
					File.Move(Server.MapPath("../"+thisimage),Server.MapPath("../upimages/giftimages/"+Path.GetFileName(thisimage)));
					thisimage="upimages/giftimages/"+Path.GetFileName(thisimage);
					ct.lanvoza_file2db(thisimage);
				}	
			}
			
			// Same steps as for the small image, applied to the big image.
			if(thisbigimage!=oldbigimage.Text && thisbigimage!=oldimage.Text)
			{
				if(oldbigimage.Text!="" && isuploadpath(oldbigimage.Text))
				{
					if(File.Exists(Server.MapPath("../"+oldbigimage.Text))==true)
					{
						sf.fanctiondatabase("delete lanvoza_file where fileurl='"+oldbigimage.Text.Replace("'","''")+"'");
						System.IO.File.Delete(Server.MapPath("../"+oldbigimage.Text));
					}
				}
				
				if(thisbigimage!="")
				{
					File.Move(Server.MapPath("../"+thisbigimage),Server.MapPath("../upimages/giftimages/"+Path.GetFileName(thisbigimage)));
					thisbigimage="upimages/giftimages/"+Path.GetFileName(thisbigimage);
					ct.lanvoza_file2db(thisbigimage);
				}	
			}
			
			string dosql;
			// goodstime is set by the database's getdate(), not by server-side .NET time.
			dosql="update lanvoza_gift set goodsname='"+thisname.Replace("'","''")+
				"',goodsimage='"+thisimage.Replace("'","''")+
				"',goodsbigimage='"+thisbigimage.Replace("'","''")+
				"',goodsmoney="+thismoney+
				",goodsinc='"+thisinc.Replace("'","''")+
				"',goodstext='"+thistext+
				"',goodstime=getdate(),visible="+thisvision+
				",goodskind="+goodskind.SelectedValue+" where id="+giftID.Text;
			string ok=sf.fanctiondatabase(dosql);
			Err.Visible=true;
            // On success, a script alert closes the window and Err stays empty; otherwise the
            // database text is shown.
            if (ok == "ok")
            {
                Response.Write("<script language='javascript'>");
                Response.Write("alert('修改成功！');window.close();");
                Response.Write("</script>");
            }
            else
            {
                Err.Text = "在修改礼品到数据库时出现以下错误：<br>" + ok;
            }
		}

        /// <summary>
        /// 判断图片路径是否位于礼品图片目录内
        /// </summary>
		private bool isuploadpath(string relpath)
		{
			// A trailing separator is added so the prefix test rejects sibling folders; e.g.
			// "...\giftimagesX\a.jpg" does not start with "...\giftimages\".
			string basepath=Path.GetFullPath(Server.MapPath("../upimages/giftimages/"));
			if(!basepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basepath+=Path.DirectorySeparatorChar;
			}
			string fullpath;
			try
			{
				// GetFullPath resolves ".." segments before the comparison; any exception from
				// mapping or resolving counts as outside.
				fullpath=Path.GetFullPath(Server.MapPath("../"+relpath));
			}
			catch(Exception)
			{
				return false;
			}
			// Compared ordinally, ignoring case, so differences in letter case alone don't cause a
			// rejection.
			return fullpath.StartsWith(basepath,StringComparison.OrdinalIgnoreCase);
		}

	}
}
