/*
 * Admin page for adding and managing the ads of one xml file; the xml file and a display name
 * arrive in the query string. A new ad is either an uploaded image or .swf file (selectads index
 * 0) or custom HTML from CreatHtmlnow1 (index 1), which is saved as a .txt file. Uploads first
 * land in a shared TEMP folder. On save, the inserted row's identity is used to claim this
 * session's temporary scope rows, rewrite stored TEMP paths and move TEMP into a folder named by
 * the id. The Nowads grid lists existing ads and edits or deletes them inline.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using System.IO;
using lanvoza.NET.check;
using System.Data.SqlClient;
using System.Globalization;
namespace lanvoza.NET.hishopadministrator
{
    /// <summary>
    /// adxmladd_2 的摘要说明。
    /// </summary>
     public class adxmladd_2 : System.Web.UI.Page
     {
     protected System.Web.UI.WebControls.Label err;
     protected System.Web.UI.WebControls.RadioButtonList selectads;
     protected System.Web.UI.WebControls.Label adstext;
     protected System.Web.UI.WebControls.TextBox Adsimagesurl;
     protected System.Web.UI.WebControls.Label HTMLADSReadme;
     protected System.Web.UI.WebControls.TextBox impressions;
     protected System.Web.UI.WebControls.TextBox navigateurl;
     protected System.Web.UI.WebControls.TextBox alternatetext;
     protected System.Web.UI.WebControls.Label addfanweierr;
     protected System.Web.UI.WebControls.Button addxmlads;
     protected System.Web.UI.HtmlControls.HtmlInputFile filename;
     protected System.Web.UI.HtmlControls.HtmlInputButton upfile;
     protected adminclassgoods2db Adminclassgoods2db1;
     protected System.Web.UI.WebControls.TextBox imagewidth;
     protected System.Web.UI.WebControls.TextBox imagehigh;
     protected System.Web.UI.WebControls.DataGrid Nowads;
     protected System.Web.UI.WebControls.Label Nowadstype;
     protected System.Web.UI.WebControls.Label EditNowadsErr;
     protected CreatHtmlnow CreatHtmlnow1;
     private void Page_Load(object sender, System.EventArgs e)
     {
      // Assigned on every request, postbacks included, not only on the first load.
      Adminclassgoods2db1.tablename="lanvoza_adsxmlxx";
      if (!this.Page.IsPostBack)
      {
       // upfile_ServerClick passes this folder to upimage, so every upload goes to TEMP until
       // addxmlads_Click moves it under the new ad's id.
       Session["upimagesurl"]="upimages/AdsImages/TEMP/";
       // Adstype must be in the query string; a missing value makes Trim throw here.
       Nowadstype.Text="当前广告位："+Server.HtmlEncode(Request.QueryString["Adstype"].Trim());
       // Stored in ViewState so databind and the redirect after saving still have the xml file on
       // postbacks.
       ViewState.Add("xmlfile",Request.QueryString["xmlfile"]);
       databind();
      }
     }

     private void databind()
     {
      shopfanction shopfanction1=new shopfanction();
      System.Data.SqlClient.SqlDataReader myreader;
      // Lists only this xml file's ads, newest id first; single quotes in the name are doubled
      // before it is put into the SQL text.
      myreader=shopfanction1.fanctiondatareader("select * from lanvoza_adsxml where xmlfile='"+ViewState["xmlfile"].ToString().Replace("'","''")+"' order by id DESC");
      Nowads.DataSource=myreader;
      Nowads.DataBind();
      // The reader is closed right after binding; the grid holds no data of its own, so every
      // edit, cancel, update and delete calls databind again.
      myreader.Close();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.Nowads.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Nowads_CancelCommand);
            this.Nowads.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Nowads_EditCommand);
            this.Nowads.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Nowads_UpdateCommand);
            this.Nowads.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Nowads_DeleteCommand);
            this.Nowads.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Nowads_ItemDataBound);
            this.selectads.SelectedIndexChanged += new System.EventHandler(this.selectads_SelectedIndexChanged);
            this.addxmlads.Click += new System.EventHandler(this.addxmlads_Click);
            this.upfile.ServerClick += new System.EventHandler(this.upfile_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

     }
     #endregion

     private void upfile_ServerClick(object sender, System.EventArgs e)
     {
      err.Text="";
      ctables ctables1=new ctables();
      // upimage returns either the saved relative path or an error message. The two are told apart
      // by the first eight characters: a path starts with "upimages", and anything else is shown
      // as the error.
      string upflag=ctables1.upimage(filename,"flash",Session["upimagesurl"].ToString());
      if(upflag.Substring(0,8)=="upimages")
      {
       Adsimagesurl.Text=upflag;
       // The link starts with ../ because this page sits one folder below the site root, where the
       // upimages folder is.
       err.Text="上传成功！<a href='../"+upflag+"' target=_blank>点击查看</a>";
      }
      else
      {
       err.Text=upflag;
      }
     }

     private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
     {
      if(selectads.SelectedItem.Value=="1")//系统内置HTML
      {
       adstext.Visible=false;
       Adsimagesurl.Visible=false;
       filename.Visible=false;
       upfile.Visible=false;
       CreatHtmlnow1.Visible=true;
       HTMLADSReadme.Visible=true;
      }
      else
      {
       adstext.Visible=true;
       Adsimagesurl.Visible=true;
       filename.Visible=true;
       upfile.Visible=true;
       CreatHtmlnow1.Visible=false;
       HTMLADSReadme.Visible=false;
      }
     }

     private void addxmlads_Click(object sender, System.EventArgs e)
     {
      addfanweierr.Text="";
      // Each failed check appends a message ending in <br>, so all problems show at once; the save
      // runs only if errmsg is still empty.
      string errmsg;
      errmsg="";
      // Index 1 is custom HTML, which needs editor content. Any other index needs an image path,
      // either typed in or filled by an upload.
      if(this.selectads.SelectedIndex==1)
      {
       if (this.CreatHtmlnow1.settext=="")
       {
        errmsg="自定义广告内容不能为空<br>";
       }
      }
      else
      {
       if (this.Adsimagesurl.Text=="")
       {
        errmsg=errmsg+"广告图片地址不能为空<br>";
       }
      }
      // At least one entry must have been added to the scope list of Adminclassgoods2db1.
      if(Adminclassgoods2db1.dblist.Items.Count<=0)
      {
       errmsg=errmsg+"广告应用范围不能空<br>";
      }
      if (this.impressions.Text=="")
      {
       errmsg=errmsg+"广告显示频率不能为空<br>";
      }
      else
      {
       try
       {
        // For example, "50" passes, "150" gets the range message, and "abc" fails conversion and
        // lands in the catch with the integer message.
        int Temp_int=System.Convert.ToInt32(this.impressions.Text);
        if(Temp_int<0 || Temp_int>100)
        {
         errmsg=errmsg+"广告显示频率必须为0-100的整数<br>";
        }
       }
       catch
       {
        errmsg=errmsg+"广告显示频率必须为一个整数<br>";
       }  

      }

      // Width and height are optional and only checked for being integers; empty values are
      // replaced with -1 when saving.
      if (this.imagewidth.Text!="")
      {
       try
       {
        System.Convert.ToInt32(this.imagewidth.Text);
       }
       catch
       {
        errmsg=errmsg+"广告图片宽度必须为一个整数<br>";
       }
      }
      if (this.imagehigh.Text!="")
      {
       try
       {
        System.Convert.ToInt32(this.imagehigh.Text);
       }
       catch
       {
        errmsg=errmsg+"广告图片高度必须为一个整数<br>";
       }

      }
      
      if(errmsg=="")
      {
       string Xmlfile;
       
       string adsimagesurl;
       int selectads1;
       int impressions1;
       string navigateurl1;
       string alternatetext1;
       string Tempvalue;
       Xmlfile=Request.QueryString["xmlfile"];

        string candisableint;
       // candisableint carries the image width and sendday the image height. -1 stands for an
       // empty field, which the grid's update message calls no limit.
       if (this.imagewidth.Text=="")
       {
        candisableint="-1";
       }
       else
       {
        candisableint=this.imagewidth.Text;
       }

       string sendday;
       if (this.imagehigh.Text=="")
       {
        sendday="-1";
       }
       else
       {
        sendday=this.imagehigh.Text;
       }

       string adsid;
       if (selectads.SelectedIndex==0)
       {
        
        adsimagesurl= Adsimagesurl.Text;
        selectads1=0;
       }
       else
       {
        // The custom HTML file name is the xml file's name, an underscore, the current time in
        // en-US format with dashes, spaces, colons and both slash kinds removed, the seconds
        // again, then .txt. For example, a time like 3/5/2024 7:08:09 PM becomes 35202470809PM
        // followed by 9.
        adsimagesurl=System.IO.Path.GetFileName(Xmlfile)+"_"+DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US")).Replace("-","").Replace(" ","").Replace(":","").Replace(@"\","").Replace("/","")+DateTime.Now.Second+".txt";
        selectads1=1;
       }
       impressions1=System.Convert.ToInt32(this.impressions.Text);
       navigateurl1=this.navigateurl.Text;
       alternatetext1=this.alternatetext.Text;

       shopfanction shopfanction1=new shopfanction();
       // The insert and select @@identity run as one batch, so adsid is the new row's id. Width
       // and height go in without quotes, which is why they were checked as integers or set to -1.
       // Once adsid is known, this session's rows flagged thistemp=1 in lanvoza_adsxmlxx are
       // linked to it and unflagged.
       adsid=shopfanction1.fantionGetvalue("insert into Lanvoza_adsxml(imageurl,selectads,impressions,navigateurl,alternatetext,Xmlfile,imagewidth,imagehigh) values('"+adsimagesurl.Replace("'","''")+"',"+selectads1+","+impressions1+",'"+navigateurl1.Replace("'","''")+"','"+alternatetext1.Replace("'","''")+"','"+Xmlfile.Replace("'","''")+"',"+candisableint+","+sendday+")   select @@identity");
       //解除当前临时标识 - 开始
       
        shopfanction1.fanctiondatabase("uPDATE Lanvoza_adsxmlxx SET thistemp=0,adsid="+adsid+" where sessionid='"+Session.SessionID+"' and thistemp=1");
        ctables ctables1=new ctables();

       //替换上传图片的内容中的Html连接中的图片地址
       shopfanction1.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/AdsImages/TEMP/','upimages/AdsImages/"+adsid+"/') where fileurl like 'upimages/AdsImages/TEMP/%'");

       // Renaming TEMP to the id folder moves the uploaded files along with the ad, matching the
       // lanvoza_file path rewrite just above. Without TEMP, an empty id folder is created so the
       // HTML file can still be written. The parent AdsImages folder is created first in both
       // cases.
       if(System.IO.Directory.Exists(Server.MapPath("../upimages/AdsImages/TEMP/")))
       {
        if(!System.IO.Directory.Exists(Server.MapPath("../upimages/AdsImages/")))
        {
         System.IO.Directory.CreateDirectory(Server.MapPath("../upimages/AdsImages/"));
        }

        System.IO.Directory.Move(Server.MapPath("../upimages/AdsImages/TEMP/"),Server.MapPath("../upimages/AdsImages/"+adsid+"/"));
       }
       else
       {
        if(!System.IO.Directory.Exists(Server.MapPath("../upimages/AdsImages/")))
        {
         System.IO.Directory.CreateDirectory(Server.MapPath("../upimages/AdsImages/"));
        }
        System.IO.Directory.CreateDirectory(Server.MapPath("../upimages/AdsImages/"+adsid+"/"));
       }

              
       //添加的是内置的数据类型的广告，生成指定文件 - 开始
       if(selectads1==1)
       {
       // The editor text is turned back into its stored form, then its TEMP file paths are pointed
       // at the id folder.
       Tempvalue=hishopcheck.hishopconver_CreatHtml2db(this.CreatHtmlnow1.settext);
       //替换临时目录中的文件地址为正式地址
       Tempvalue=Tempvalue.Replace("upimages//AdsImages/TEMP/","upimages//AdsImages/"+adsid+"/");

       // The HTML is written into the id folder. The row's imageurl then gets the full relative
       // path, because the insert stored only the bare file name.
       ctables1.lanvoza_CreatFile(Server.MapPath("../upimages/AdsImages/"+adsid+"/"+adsimagesurl),Tempvalue);
       
       
        shopfanction1.fanctiondatabase("update lanvoza_adsxml set imageurl='upimages/AdsImages/"+adsid+"/"+adsimagesurl.Replace("'","''")+"' where id="+adsid);
       //替换广告上传地址
       }
       else
       {
        // For an uploaded file, only the TEMP part of the stored path is replaced with the id
        // folder.
        shopfanction1.fanctiondatabase("update lanvoza_adsxml set imageurl=REPLACE(imageurl,'upimages/AdsImages/TEMP/','upimages/AdsImages/"+adsid+"/') where id="+adsid);
       //替换广告上传地址
       }
       //添加的是内置的数据类型的广告，生成指定文件 - 结束
       Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新广告成功!","adxmladd_2.aspx?Adstype="+Server.UrlEncode(Request.QueryString["Adstype"])+"&xmlfile="+ViewState["xmlfile"].ToString() ));
       // The alert-and-redirect script is the whole response; ending it here keeps the page from
       // rendering after it.
       Response.End();
       return;
      }
      // Reached only when validation failed, so no database or file changes have been made.
      addfanweierr.Text=errmsg;
     }

     /// <summary>
     /// Index 1 shows the HTML editor and its note and hides the image path, file picker and upload
     /// button; any other index does the reverse.
     /// </summary>
     private void selectads_SelectedIndexChanged(object sender, System.EventArgs e)
     {
      if(this.selectads.SelectedIndex==1)//系统内置HTML
      {
       this.CreatHtmlnow1.Visible=true;
       this.adstext.Visible=false;
       this.Adsimagesurl.Visible=false;
       this.filename.Visible=false;
       this.upfile.Visible=false;
       this.HTMLADSReadme.Visible=true;
      }
      else
      {
       this.CreatHtmlnow1.Visible=false;
       this.adstext.Visible=true;
       this.Adsimagesurl.Visible=true;
       this.filename.Visible=true;
       this.upfile.Visible=true;
       this.HTMLADSReadme.Visible=false;
      }
     }

     /// <summary>
     /// Header, footer and edit rows are skipped. DataItem is a DbDataRecord because the grid is
     /// bound to a SqlDataReader.
     /// </summary>
     private void Nowads_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
     {
      if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
      {
       System.Data.Common.DbDataRecord rowv = (System.Data.Common.DbDataRecord)e.Item.DataItem;
       if(rowv["ImageUrl"]!=null && rowv["ImageUrl"].ToString()!= "" )
       {

// Column 1 previews the ad at 100×45. A .txt file gets no preview, .swf gets object and embed
// tags, and any other extension gets an img tag. The checks are case-sensitive, so ".SWF" takes
// the img branch.
if(System.IO.Path.GetExtension(rowv["ImageUrl"].ToString())!=".txt")
{
 if(System.IO.Path.GetExtension(rowv["ImageUrl"].ToString())!=".swf")
  {
  e.Item.Cells[1].Text="<img width='100' height='45' src='../"+rowv["ImageUrl"].ToString()+"'>";
 }
 else//为flash格式
 {
  e.Item.Cells[1].Text="<OBJECT codeBase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,2,0' width='"+100+"' height='"+45+"' classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='_cx' VALUE='10425'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='_cy' VALUE='1852'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='FlashVars' VALUE='10425'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Movie' VALUE='../"+rowv["ImageUrl"].ToString()+"'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Src' VALUE='../"+rowv["ImageUrl"].ToString()+"'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='WMode' VALUE='Window'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Play' VALUE='-1'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Loop' VALUE='-1'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Quality' VALUE='High'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='SAlign' VALUE=''>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Menu' VALUE='-1'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Base' VALUE=''>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='AllowScriptAccess' VALUE='always'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='Scale' VALUE='ExactFit'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='DeviceFont' VALUE='0'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='EmbedMovie' VALUE='0'>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='BGColor' VALUE=''>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<PARAM NAME='SWRemote' VALUE=''>";


  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"<embed src='"+rowv["ImageUrl"].ToString()+"' quality='high' pluginspage='http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash' type='application/x-shockwave-flash' scale='exactfit' width='"+100+"' height='"+45+"' bgcolor=''>";
  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"</embed>";

  e.Item.Cells[1].Text=e.Item.Cells[1].Text+"</OBJECT>";
 }
} 
       }


       // Column 6 shows the visible bit as text. True is shown as 否 and False as 是, matching the
       // update handler, which stores 1 when 否 is chosen.
       Label visiblestatus=(Label)e.Item.Cells[6].Controls[1];

       LinkButton LinkButton1=(LinkButton)e.Item.Cells[9].Controls[0];
       // If the confirm box is declined, the script returns false and no delete postback is sent.
       LinkButton1.Attributes.Add("onclick", "return confirm('确定要删除此广告项?')");

       if(visiblestatus.Text=="True")
       {
        visiblestatus.Text="否";
       }
       else if(visiblestatus.Text=="False")
       {
        visiblestatus.Text="是";
       }
         
      }
     }

     private void Nowads_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
     {
      // Edit mode only shows once the grid is bound again with the new EditItemIndex.
      Nowads.EditItemIndex=e.Item.ItemIndex;
      databind();
     }

     private void Nowads_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
     {
      EditNowadsErr.Visible=false;
      Nowads.EditItemIndex=-1;
      databind();
     }

     private void Nowads_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
     {
      EditNowadsErr.Visible=true;
      string myredirect;
      // The edit row's cells are read by position: 2 is the link address, 3 the height, 4 the
      // width and 6 the visible list.
      TextBox NowadsUrl=(TextBox)e.Item.Cells[2].Controls[0];
      TextBox Nowadsimagehigh=(TextBox)e.Item.Cells[3].Controls[1];
      TextBox Nowadsimagewidth=(TextBox)e.Item.Cells[4].Controls[1];
      DropDownList Nowadsvisible=(DropDownList)e.Item.Cells[6].Controls[1];
      string Nowadsnavigateurl;
      string Nowadshigh;
      string Nowadswidth;
      int myvisible;
      if(Nowadsvisible.SelectedItem.Value=="否")
      {
       myvisible=1;
      }
      else
      {
       myvisible=0;
      }

      Nowadsnavigateurl=NowadsUrl.Text;
      Nowadshigh=Nowadsimagehigh.Text;
      Nowadswidth=Nowadsimagewidth.Text;
      
      if(Nowadshigh==""|| Nowadswidth=="" )
      {
       EditNowadsErr.Text="链接地址、高、宽 这几项的值均不能为空";
       return;
      }
      bool heightbool,widthbool;
      // Only plain digits or exactly "-1" are accepted; for example, "200" passes and "-5" or
      // "2.5" fail. The values are then put into the SQL text without quotes.
      if(System.Text.RegularExpressions.Regex.IsMatch(Nowadshigh,"^\\d+$") || Nowadshigh=="-1")
      {
       heightbool=true;
      }
      else
      {
       heightbool=false;
      }
      if(System.Text.RegularExpressions.Regex.IsMatch(Nowadswidth,"^\\d+$") || Nowadswidth=="-1")
      {
       widthbool=true;
      }
      else
      {
       widthbool=false;
      }
      if(heightbool==false || widthbool==false)
      {
       EditNowadsErr.Text="修改后的高和宽均必须为一个数字或为 -1 (表示空、不限制)";
       return;
      }


      string myadsid;
      // Column 0 holds the ad id, which is used in the WHERE clause.
      myadsid=e.Item.Cells[0].Text;

      shopfanction shopfanction1=new shopfanction();
      myredirect=shopfanction1.fanctiondatabase("update Lanvoza_adsxml set navigateurl='"+Nowadsnavigateurl.Replace("'","''")+"',imagehigh="+Nowadshigh+",imagewidth="+Nowadswidth+",visible="+myvisible+" where id="+myadsid);

      // fanctiondatabase returns "ok" on success; any other text is shown as the error.
      if(myredirect=="ok")
      {
       EditNowadsErr.Text="对ID号为 "+myadsid+" 的广告项编辑成功！";
      }
      else
      {
       EditNowadsErr.Text="在编辑ID号为 "+myadsid+" 的广告项到数据库时出现以下错误:"+myredirect;
      }

      // The grid leaves edit mode whether or not the update succeeded.
      Nowads.EditItemIndex=-1;
      databind();


     }

     private void Nowads_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
     {
      shopfanction shopfanction1=new shopfanction();
      string myredirect;
      string myadsid;
      myadsid=e.Item.Cells[0].Text;
      //删除表中的广告记录
      string[] fanctionstringlist=new string[3];
      // The ad row, its scope rows and its file records are deleted together through
      // fanctionTransaction.
      fanctionstringlist[0]="delete Lanvoza_adsxml where id="+myadsid;
      fanctionstringlist[1]="delete Lanvoza_adsxmlxx where adsid="+myadsid;
      fanctionstringlist[2]="delete lanvoza_file where fileurl like 'upimages/AdsImages/"+myadsid+"/%'";
      myredirect=shopfanction1.fanctionTransaction(fanctionstringlist,3);

      EditNowadsErr.Visible=true;
      if(myredirect=="ok")
      {
       //删除广告上传的文件 - 开始
       if(System.IO.Directory.Exists(Server.MapPath("../upimages/AdsImages/"+myadsid+"/")))
       {
        // The id folder is deleted only after the transaction reports ok, so a failed delete
        // leaves the files on disk.
        System.IO.Directory.Delete(Server.MapPath("../upimages/AdsImages/"+myadsid+"/"),true);
       }
       //删除广告上传的文件 - 结束

       EditNowadsErr.Text="删除ID号为 "+myadsid+" 的广告项成功！";
       databind();
       return;
       }
       // On failure the grid is not bound again and keeps showing the row.
       EditNowadsErr.Text="在删除ID号为 "+myadsid+" 的广告项时出现以下错误："+myredirect;
     }
  }
}
