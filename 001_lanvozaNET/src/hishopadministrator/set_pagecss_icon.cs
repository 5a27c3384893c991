/*
 * Lets an administrator replace the icon and button images of one site style, chosen by the
 * stylename query value. On every request Page_Load reads each image key from that style's
 * images.xml into a TextBox and points the matching Image control at the same path one folder up.
 * Each upload button passes its file input, TextBox and XML key to add2xml. add2xml uploads the
 * file through ctables, removes the old database row and the old file, writes the new path into
 * images.xml and redirects back here. Page_Load must run first on every request, because it sets
 * the stylename and mytables fields that the upload path relies on.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using lanvoza.NET.tables;
using lanvoza.NET.shop;
using System.IO;
using System.Web.Security;

namespace lanvoza.NET.hishopadministrator
{
	public class set_pagecss_icon : System.Web.UI.Page
	{
		/// <summary>
		/// Used only to run the delete statement in add2xml that removes the database row for a
		/// replaced image.
		/// </summary>
		shopfanction myshop=new shopfanction();

		/// <summary>
		/// Style folder name taken from the query string. Page_Load checks it with IsStyleName
		/// before any file path is built from it.
		/// </summary>
		private string stylename;

		/// <summary>
		/// Shows upload errors. Only upimages sets it, making it visible when an upload fails.
		/// </summary>
		protected System.Web.UI.WebControls.Label Err;

		/// <summary>
		/// Created afresh in Page_Load on each request. upimages and add2xml call it, so they
		/// depend on Load having run first; postback events satisfy this.
		/// </summary>
		private lanvoza.NET.tables.ctables mytables;


		/// <summary>
		/// Runs on the first load and on every postback, before any button Click handler. This
		/// order gives the handlers a validated stylename and a ready mytables.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
     		mytables=new ctables();

			// A missing stylename ends the response. In classic ASP.NET Response.End throws
			// ThreadAbortException, so execution stops here and IsStyleName is never called with
			// null.
			if(Request.QueryString["stylename"]!=null)
				stylename=Request.QueryString["stylename"];
			else
                Response.End();

			// Names such as "blue" pass. "a/b" fails because it contains a path separator, and
			// ".." fails because it is empty once the dots are removed. Either failure ends the
			// request before any file is read.
			if(!IsStyleName(stylename))
				Response.End();

		
		// Each pair reads one key from the imageslist section of ../style/{stylename}/images.xml.
		// The stored path is relative to the site root, for example "style/blue/a.gif", so the
		// Image gets "../style/blue/a.gif" to reach it from this folder. This also overwrites Text
		// on postbacks, so add2xml later sees the stored path rather than anything typed into the
		// box.
		add2gwc.Text=mytables.lanvoza_xml_get("add2gwc","../style/"+stylename+"/images.xml","imageslist");
		img_add2gwc.ImageUrl="../"+add2gwc.Text;
	
		add2ordertemp.Text =mytables.lanvoza_xml_get("add2ordertemp","../style/"+stylename+"/images.xml","imageslist");
		img_add2ordertemp.ImageUrl="../"+add2ordertemp.Text;

		add2gift.Text=mytables.lanvoza_xml_get("add2gift","../style/"+stylename+"/images.xml","imageslist");
		img_add2gift.ImageUrl="../"+add2gift.Text;

		left_goodshot.Text=mytables.lanvoza_xml_get("left_goodshot","../style/"+stylename+"/images.xml","imageslist");
		img_left_goodshot.ImageUrl="../"+left_goodshot.Text;
        																 
        left_goodsnew.Text=mytables.lanvoza_xml_get("left_goodsnew","../style/"+stylename+"/images.xml","imageslist");
		img_left_goodsnew.ImageUrl="../"+left_goodsnew.Text;
        
        left_goodstop.Text=mytables.lanvoza_xml_get("left_goodstop","../style/"+stylename+"/images.xml","imageslist");
		img_left_goodstop.ImageUrl="../"+left_goodstop.Text;
        
        left_goodslist.Text=mytables.lanvoza_xml_get("left_goodslist","../style/"+stylename+"/images.xml","imageslist");
		img_left_goodslist.ImageUrl="../"+left_goodslist.Text;

        left_goodsadio.Text=mytables.lanvoza_xml_get("left_goodsadio","../style/"+stylename+"/images.xml","imageslist");
		img_left_goodsadio.ImageUrl="../"+left_goodsadio.Text;

        right_nowtype.Text=mytables.lanvoza_xml_get("right_nowtype","../style/"+stylename+"/images.xml","imageslist");
		img_right_nowtype.ImageUrl="../"+right_nowtype.Text;
        																 
        right_hot.Text=mytables.lanvoza_xml_get("right_hot","../style/"+stylename+"/images.xml","imageslist");
		img_right_hot.ImageUrl="../"+right_hot.Text;
        
        right_top10.Text=mytables.lanvoza_xml_get("right_top10","../style/"+stylename+"/images.xml","imageslist");
		img_right_top10.ImageUrl="../"+right_top10.Text;
        
        right_vote.Text=mytables.lanvoza_xml_get("right_vote","../style/"+stylename+"/images.xml","imageslist");
		img_right_vote.ImageUrl="../"+right_vote.Text;

        right_textlinks.Text=mytables.lanvoza_xml_get("right_textlinks","../style/"+stylename+"/images.xml","imageslist");
		img_right_textlinks.ImageUrl="../"+right_textlinks.Text;

        right_links.Text=mytables.lanvoza_xml_get("right_links","../style/"+stylename+"/images.xml","imageslist");
		img_right_links.ImageUrl="../"+right_links.Text;

        right_youhui.Text=mytables.lanvoza_xml_get("right_youhui","../style/"+stylename+"/images.xml","imageslist");
		img_right_youhui.ImageUrl="../"+right_youhui.Text;

        leftclass_sousuo.Text=mytables.lanvoza_xml_get("leftclass_sousuo","../style/"+stylename+"/images.xml","imageslist");
		img_leftclass_sousuo.ImageUrl="../"+leftclass_sousuo.Text;

        leftclass_gwc.Text=mytables.lanvoza_xml_get("leftclass_gwc","../style/"+stylename+"/images.xml","imageslist");
		img_leftclass_gwc.ImageUrl="../"+leftclass_gwc.Text;

        leftclass_type.Text=mytables.lanvoza_xml_get("leftclass_type","../style/"+stylename+"/images.xml","imageslist");
		img_leftclass_type.ImageUrl="../"+leftclass_type.Text;

        ICON_userreg.Text=mytables.lanvoza_xml_get("ICON_userreg","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_userreg.ImageUrl="../"+ICON_userreg.Text;

        ICON_userlogin.Text=mytables.lanvoza_xml_get("ICON_userlogin","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_userlogin.ImageUrl="../"+ICON_userlogin.Text;

        ICON_usermanage.Text=mytables.lanvoza_xml_get("ICON_usermanage","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_usermanage.ImageUrl="../"+ICON_usermanage.Text;

        ICON_orderseach.Text=mytables.lanvoza_xml_get("ICON_orderseach","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_orderseach.ImageUrl="../"+ICON_orderseach.Text;

        ICON_viewgwc.Text=mytables.lanvoza_xml_get("ICON_viewgwc","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_viewgwc.ImageUrl="../"+ICON_viewgwc.Text;

        ICON_help.Text=mytables.lanvoza_xml_get("ICON_help","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_help.ImageUrl="../"+ICON_help.Text;

        ICON_err.Text=mytables.lanvoza_xml_get("ICON_err","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_err.ImageUrl="../"+ICON_err.Text;

        ICON_hint.Text=mytables.lanvoza_xml_get("ICON_hint","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_hint.ImageUrl="../"+ICON_hint.Text;

        ICON_vote.Text=mytables.lanvoza_xml_get("ICON_vote","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_vote.ImageUrl="../"+ICON_vote.Text;

        ICON_youhuilipin.Text=mytables.lanvoza_xml_get("ICON_youhuilipin","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_youhuilipin.ImageUrl="../"+ICON_youhuilipin.Text;

        ICON_adiotime.Text=mytables.lanvoza_xml_get("ICON_adiotime","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_adiotime.ImageUrl="../"+ICON_adiotime.Text;

        // The ICON_stone slot is the one updated by Button29 and File29.
        ICON_stone.Text=mytables.lanvoza_xml_get("ICON_stone","../style/"+stylename+"/images.xml","imageslist");
		img_ICON_stone.ImageUrl="../"+ICON_stone.Text;


		}

		/// <summary>
		/// Asks ctables.upimage to store the posted file under style/{stylename}. A result that
		/// begins with "style" is taken as the saved root-relative path and returned. Any other
		/// result is treated as error text: it is shown in Err and replaced by the sentinel "err",
		/// which add2xml checks before changing anything.
		/// </summary>
		private string upimages(System.Web.UI.HtmlControls.HtmlInputFile myfile)
		{
			string tempvalue=mytables.upimage(myfile,"flash","style/"+stylename);

		if(tempvalue.Substring(0,5)!="style")					 
		{	Err.Visible=true;
			// The message from ctables is placed after a fixed prefix and a line break, so the
			// label shows that message unchanged.
			Err.Text="在上传图片时出现以下错误:<br>"+tempvalue;
			return "err";}
			
			return tempvalue;

		}



		/// <summary>
		/// Each handler binds one slot by passing its file input, its TextBox and the images.xml
		/// key. The key always equals the TextBox name, and the file number follows the button
		/// number, for example Button1 with File1.
		/// </summary>
		private void Button1left_goodshot_Click(object sender, System.EventArgs e)
		{	add2xml(File1, left_goodshot,"left_goodshot");}

        private void Button2left_goodsnew_Click(object sender, System.EventArgs e)
		{	add2xml(File2, left_goodsnew,"left_goodsnew");}

        private void Button3left_goodstop_Click(object sender, System.EventArgs e)
		{	add2xml(File3, left_goodstop,"left_goodstop");}

        private void Button4left_goodslist_Click(object sender, System.EventArgs e)
		{	add2xml(File4, left_goodslist,"left_goodslist");}

        private void Button5right_hot_Click(object sender, System.EventArgs e)
		{	add2xml(File5, right_hot,"right_hot");}

        private void Button6right_top10_Click(object sender, System.EventArgs e)
		{	add2xml(File6, right_top10,"right_top10");}

        private void Button7right_vote_Click(object sender, System.EventArgs e)
		{	add2xml(File7, right_vote,"right_vote");}

        private void Button8right_textlinks_Click(object sender, System.EventArgs e)
		{	add2xml(File8, right_textlinks,"right_textlinks");}

        private void Button9right_links_Click(object sender, System.EventArgs e)
		{	add2xml(File9, right_links,"right_links");}

        private void Button10right_youhui_Click(object sender, System.EventArgs e)
		{	add2xml(File10, right_youhui,"right_youhui");}

        private void Button12add2gwc_Click(object sender, System.EventArgs e)
		{	add2xml(File12, add2gwc,"add2gwc");}


		/// <summary>
		/// Upload first, then clean up, then record. A failed upload returns "err" and leaves the
		/// database row, the old file and images.xml all unchanged. On success the old row and file
		/// go, the key is repointed to the new file, and the page reloads.
		/// </summary>
		private void add2xml(System.Web.UI.HtmlControls.HtmlInputFile myfile,TextBox mybox,string key)
		{	string tempvalue;
			tempvalue=upimages(myfile);
		if(tempvalue!="err")
			{ 
				// Removes the lanvoza_file row whose fileurl equals the old path. Single quotes
				// are doubled so the path stays one SQL string literal: "o'k.gif" becomes
				// "o''k.gif".
				myshop.fanctiondatabase("delete lanvoza_file where fileurl='"+mybox.Text.Trim().Replace("'","''")+"'");
				// The old path is root-relative like the Image URLs, so "../" is added before
				// MapPath turns it into a physical path.
				string oldfile=Server.MapPath("../"+mybox.Text.Trim());
				// The old file is deleted only when it resolves inside this style's folder and
				// exists. A path leading elsewhere, or to a missing file, is left alone and the
				// update still goes ahead.
				if(IsInStyleFolder(oldfile) && File.Exists(oldfile))
          		{ File.Delete(oldfile);}

				// Written only after the old entry is cleaned up, so images.xml never points at a
				// deleted file while the new upload is saved.
				mytables.lanvoza_xml_set(key,tempvalue,"../style/"+stylename+"/images.xml","imageslist");
			
			  	// Passing true ends the response after the redirect, so nothing below runs. The
			  	// browser then reloads the page with a GET, and Page_Load shows the updated XML
			  	// values. The query value reused here is the one Page_Load has already checked on
			  	// this request.
			  	Response.Redirect("set_pagecss_icon.aspx?stylename="+Request.QueryString["stylename"],true);

			}
	
		}

		/// <summary>
		/// Returns false when the name has any character that GetInvalidFileNameChars rejects, or
		/// when only dots and spaces are left: "blue" passes, while "..", " . " and "a/b" fail.
		/// </summary>
		private static bool IsStyleName(string name)
		{
			return name.IndexOfAny(Path.GetInvalidFileNameChars())<0 && name.Replace(".","").Trim().Length>0;
		}

		/// <summary>
		/// Builds the full style folder path with exactly one trailing separator, then tests the
		/// file path as a case-insensitive prefix. With stylename "blue", "...\style\blue\x.gif"
		/// matches. "...\style\blue2\x.gif" does not, because the prefix ends in "blue\".
		/// </summary>
		private bool IsInStyleFolder(string filepath)
		{
			string folder=Path.GetFullPath(Server.MapPath("../style/"+stylename)).TrimEnd(Path.DirectorySeparatorChar)+Path.DirectorySeparatorChar;
			return Path.GetFullPath(filepath).StartsWith(folder,StringComparison.OrdinalIgnoreCase);
		}

		private void Button13ICON_userreg_Click(object sender, System.EventArgs e)
		{	add2xml(File13, ICON_userreg,"ICON_userreg");}

        private void Button14ICON_userlogin_Click(object sender, System.EventArgs e)
		{	add2xml(File14, ICON_userlogin,"ICON_userlogin");}

        private void Button15ICON_usermanage_Click(object sender, System.EventArgs e)
		{	add2xml(File15, ICON_usermanage,"ICON_usermanage");}

        private void Button16ICON_orderseach_Click(object sender, System.EventArgs e)
		{	add2xml(File16, ICON_orderseach,"ICON_orderseach");}

        private void Button17ICON_viewgwc_Click(object sender, System.EventArgs e)
		{	add2xml(File17, ICON_viewgwc,"ICON_viewgwc");}

        private void Button18ICON_help_Click(object sender, System.EventArgs e)
		{	add2xml(File18, ICON_help,"ICON_help");}

        private void Button19ICON_err_Click(object sender, System.EventArgs e)
		{	add2xml(File19, ICON_err,"ICON_err");}

        private void Button20ICON_hint_Click(object sender, System.EventArgs e)
		{	add2xml(File20, ICON_hint,"ICON_hint");}

        private void Button21ICON_vote_Click(object sender, System.EventArgs e)
		{	add2xml(File21, ICON_vote,"ICON_vote");}

        private void Button22ICON_youhulipin_Click(object sender, System.EventArgs e)
		{	add2xml(File22, ICON_youhuilipin,"ICON_youhuilipin");}

        private void Button23ICON_adiotime_Click(object sender, System.EventArgs e)
		{	add2xml(File23, ICON_adiotime,"ICON_adiotime");}

        private void Button24left_goodsadio_Click(object sender, System.EventArgs e)
		{	add2xml(File24, left_goodsadio,"left_goodsadio");}

        private void Button11leftclass_sousuo_Click(object sender, System.EventArgs e)
		{	add2xml(File11, leftclass_sousuo,"leftclass_sousuo");}

        private void Button25leftclass_gwc_Click(object sender, System.EventArgs e)
		{	add2xml(File25, leftclass_gwc,"leftclass_gwc");}

        private void Button26leftclass_type_Click(object sender, System.EventArgs e)
		{	add2xml(File26, leftclass_type,"leftclass_type");}

        private void Button27right_nowtype_Click(object sender, System.EventArgs e)
		{	add2xml(File27, right_nowtype,"right_nowtype");}

        private void Button28add2gift_Click(object sender, System.EventArgs e)
		{	add2xml(File28, add2gift,"add2gift");}

        private void Button29_Click(object sender, System.EventArgs e)
		{	add2xml(File29, ICON_stone,"ICON_stone");}

        private void Button30add2ordertemp_Click(object sender, System.EventArgs e)
		{	add2xml(File30, add2ordertemp,"add2ordertemp");}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and Click handlers are attached
		/// before the page raises those events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Wires each upload button to its handler and Page_Load to the Load event. A handler that
		/// is missing here is never called, even though its method exists.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Button12add2gwc.Click += new System.EventHandler(this.Button12add2gwc_Click);
            this.Button28add2gift.Click += new System.EventHandler(this.Button28add2gift_Click);
            this.Button1left_goodshot.Click += new System.EventHandler(this.Button1left_goodshot_Click);
            this.Button2left_goodsnew.Click += new System.EventHandler(this.Button2left_goodsnew_Click);
            this.Button3left_goodstop.Click += new System.EventHandler(this.Button3left_goodstop_Click);
            this.Button4left_goodslist.Click += new System.EventHandler(this.Button4left_goodslist_Click);
            this.Button24left_goodsadio.Click += new System.EventHandler(this.Button24left_goodsadio_Click);
            this.Button11leftclass_sousuo.Click += new System.EventHandler(this.Button11leftclass_sousuo_Click);
            this.Button25leftclass_gwc.Click += new System.EventHandler(this.Button25leftclass_gwc_Click);
            this.Button26leftclass_type.Click += new System.EventHandler(this.Button26leftclass_type_Click);
            this.Button27right_nowtype.Click += new System.EventHandler(this.Button27right_nowtype_Click);
            this.Button5right_hot.Click += new System.EventHandler(this.Button5right_hot_Click);
            this.Button6right_top10.Click += new System.EventHandler(this.Button6right_top10_Click);
            this.Button7right_vote.Click += new System.EventHandler(this.Button7right_vote_Click);
            this.Button8right_textlinks.Click += new System.EventHandler(this.Button8right_textlinks_Click);
            this.Button9right_links.Click += new System.EventHandler(this.Button9right_links_Click);
            this.Button10right_youhui.Click += new System.EventHandler(this.Button10right_youhui_Click);
            this.Button13ICON_userreg.Click += new System.EventHandler(this.Button13ICON_userreg_Click);
            this.Button14ICON_userlogin.Click += new System.EventHandler(this.Button14ICON_userlogin_Click);
            this.Button15ICON_usermanage.Click += new System.EventHandler(this.Button15ICON_usermanage_Click);
            this.Button16ICON_orderseach.Click += new System.EventHandler(this.Button16ICON_orderseach_Click);
            this.Button17ICON_viewgwc.Click += new System.EventHandler(this.Button17ICON_viewgwc_Click);
            this.Button18ICON_help.Click += new System.EventHandler(this.Button18ICON_help_Click);
            this.Button29.Click += new System.EventHandler(this.Button29_Click);
            this.Button19ICON_err.Click += new System.EventHandler(this.Button19ICON_err_Click);
            this.Button20ICON_hint.Click += new System.EventHandler(this.Button20ICON_hint_Click);
            this.Button21ICON_vote.Click += new System.EventHandler(this.Button21ICON_vote_Click);
            this.Button22ICON_youhuilipin.Click += new System.EventHandler(this.Button22ICON_youhulipin_Click);
            this.Button23ICON_adiotime.Click += new System.EventHandler(this.Button23ICON_adiotime_Click);
            this.Button30add2ordertemp.Click += new System.EventHandler(this.Button30add2ordertemp_Click);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Control fields: ASP.NET binds each one to the control with the same ID in the .aspx
		/// markup, so renaming one needs the same change on both sides. Each slot normally has an
		/// Image named img_ plus the key, a TextBox named after the key, an upload Button and an
		/// HtmlInputFile.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile File12;
		protected System.Web.UI.HtmlControls.HtmlInputFile File9;
		protected System.Web.UI.HtmlControls.HtmlInputFile File10;
		
		protected System.Web.UI.WebControls.Image img_right_youhui;
		protected System.Web.UI.WebControls.TextBox right_youhui;
		
		
		protected System.Web.UI.WebControls.Image img_right_links;
		protected System.Web.UI.WebControls.TextBox right_links;
		

		protected System.Web.UI.WebControls.Image img_right_textlinks;
		protected System.Web.UI.WebControls.TextBox right_textlinks;
		

		protected System.Web.UI.WebControls.Image img_right_vote;
		protected System.Web.UI.WebControls.TextBox right_vote;
		


		protected System.Web.UI.WebControls.Image img_right_top10;
		protected System.Web.UI.WebControls.TextBox right_top10;
		

		protected System.Web.UI.WebControls.Image img_right_hot;
		protected System.Web.UI.WebControls.TextBox right_hot;
		


		protected System.Web.UI.WebControls.Image img_left_goodslist;
		protected System.Web.UI.WebControls.TextBox left_goodslist;
		

		protected System.Web.UI.WebControls.Image img_left_goodstop;
		protected System.Web.UI.WebControls.TextBox left_goodstop;
		

		protected System.Web.UI.WebControls.Image img_left_goodsnew;
		protected System.Web.UI.WebControls.TextBox left_goodsnew;
		

		protected System.Web.UI.WebControls.Image img_left_goodshot;
		protected System.Web.UI.WebControls.TextBox left_goodshot;
		
		protected System.Web.UI.HtmlControls.HtmlInputFile File6;
		protected System.Web.UI.HtmlControls.HtmlInputFile File7;
		protected System.Web.UI.HtmlControls.HtmlInputFile File8;
		
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File3;
		protected System.Web.UI.HtmlControls.HtmlInputFile File4;
		protected System.Web.UI.HtmlControls.HtmlInputFile File5;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button Button1left_goodshot;
		protected System.Web.UI.WebControls.Button Button2left_goodsnew;
		protected System.Web.UI.WebControls.Button Button3left_goodstop;
		protected System.Web.UI.WebControls.Button Button4left_goodslist;
		protected System.Web.UI.WebControls.Button Button5right_hot;
		protected System.Web.UI.WebControls.Button Button6right_top10;
		protected System.Web.UI.WebControls.Button Button7right_vote;
		protected System.Web.UI.WebControls.Button Button8right_textlinks;
		protected System.Web.UI.WebControls.Button Button9right_links;
		protected System.Web.UI.WebControls.Button Button10right_youhui;




		/// <summary>
		/// Slot for the add2gwc key, uploaded through Button12add2gwc with File12.
		/// </summary>
		protected System.Web.UI.WebControls.Image img_add2gwc;
		protected System.Web.UI.WebControls.Button Button12add2gwc;
		protected System.Web.UI.WebControls.TextBox add2gwc;


		protected System.Web.UI.HtmlControls.HtmlInputFile File13;
		protected System.Web.UI.HtmlControls.HtmlInputFile File14;
		protected System.Web.UI.HtmlControls.HtmlInputFile File15;
		protected System.Web.UI.HtmlControls.HtmlInputFile File16;
		protected System.Web.UI.HtmlControls.HtmlInputFile File17;
		protected System.Web.UI.HtmlControls.HtmlInputFile File18;

				
		/// <summary>
		/// From here on the ICON_ slots follow the same pattern, each with its own numbered Button
		/// and File field.
		/// </summary>
		protected System.Web.UI.WebControls.Image img_ICON_userreg;
		protected System.Web.UI.WebControls.Button Button13ICON_userreg;
		protected System.Web.UI.WebControls.TextBox ICON_userreg;
		


		protected System.Web.UI.WebControls.Image img_ICON_userlogin;
		protected System.Web.UI.WebControls.Button Button14ICON_userlogin;
		protected System.Web.UI.WebControls.TextBox ICON_userlogin;
		
		

		protected System.Web.UI.WebControls.Image img_ICON_usermanage;
		protected System.Web.UI.WebControls.Button Button15ICON_usermanage;
		protected System.Web.UI.WebControls.TextBox ICON_usermanage;
	

		protected System.Web.UI.WebControls.Image img_ICON_orderseach;
		protected System.Web.UI.WebControls.Button Button16ICON_orderseach;
		protected System.Web.UI.WebControls.TextBox ICON_orderseach;
		

		protected System.Web.UI.WebControls.Image img_ICON_viewgwc;
		protected System.Web.UI.WebControls.Button Button17ICON_viewgwc;
		protected System.Web.UI.WebControls.TextBox ICON_viewgwc;
		

		protected System.Web.UI.WebControls.Image img_ICON_help;
		protected System.Web.UI.WebControls.Button Button18ICON_help;
		protected System.Web.UI.WebControls.TextBox ICON_help;
		

		protected System.Web.UI.WebControls.Image img_ICON_err;
		protected System.Web.UI.WebControls.Button Button19ICON_err;
		protected System.Web.UI.WebControls.TextBox ICON_err;
		
		protected System.Web.UI.HtmlControls.HtmlInputFile File19;


		protected System.Web.UI.WebControls.Image img_ICON_hint;
		protected System.Web.UI.WebControls.Button Button20ICON_hint;
		protected System.Web.UI.WebControls.TextBox ICON_hint;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File20;


		protected System.Web.UI.WebControls.Image img_ICON_vote;
		protected System.Web.UI.WebControls.Button Button21ICON_vote;
		protected System.Web.UI.WebControls.TextBox ICON_vote;

		protected System.Web.UI.HtmlControls.HtmlInputFile File21;

		
		protected System.Web.UI.HtmlControls.HtmlInputFile File22;


		protected System.Web.UI.WebControls.Image img_ICON_adiotime;
		protected System.Web.UI.WebControls.Button Button23ICON_adiotime;
		protected System.Web.UI.WebControls.TextBox ICON_adiotime;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File23;

		
		/// <summary>
		/// The button field is Button22ICON_youhuilipin, but InitializeComponent attaches it to the
		/// method Button22ICON_youhulipin_Click, which updates the ICON_youhuilipin key.
		/// </summary>
		protected System.Web.UI.WebControls.Image img_ICON_youhuilipin;
		protected System.Web.UI.WebControls.Button Button22ICON_youhuilipin;
		protected System.Web.UI.WebControls.TextBox ICON_youhuilipin;
		

		protected System.Web.UI.WebControls.Image img_left_goodsadio;
		protected System.Web.UI.WebControls.Button Button24left_goodsadio;
		protected System.Web.UI.WebControls.TextBox left_goodsadio;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File24;


		protected System.Web.UI.WebControls.Image img_leftclass_sousuo;
		protected System.Web.UI.WebControls.Button Button11leftclass_sousuo;
		protected System.Web.UI.WebControls.TextBox leftclass_sousuo;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File11;


		protected System.Web.UI.WebControls.Image img_leftclass_gwc;
		protected System.Web.UI.WebControls.Button Button25leftclass_gwc;
		protected System.Web.UI.WebControls.TextBox leftclass_gwc;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File25;


		protected System.Web.UI.WebControls.Image img_leftclass_type;
		protected System.Web.UI.WebControls.Button Button26leftclass_type;
		protected System.Web.UI.WebControls.TextBox leftclass_type;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File26;


		protected System.Web.UI.WebControls.Image img_right_nowtype;
		protected System.Web.UI.WebControls.Button Button27right_nowtype;
		protected System.Web.UI.WebControls.TextBox right_nowtype;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File27;


		protected System.Web.UI.WebControls.Image img_add2gift;
		protected System.Web.UI.WebControls.Button Button28add2gift;
		protected System.Web.UI.WebControls.TextBox add2gift;
		

		protected System.Web.UI.HtmlControls.HtmlInputFile File28;
		





		
		
		
		protected System.Web.UI.WebControls.Panel Panel1;



		/// <summary>
		/// The ICON_stone slot has a Button named only by its number. Button29_Click pairs it with
		/// File29.
		/// </summary>
		protected System.Web.UI.WebControls.Image img_ICON_stone;
		protected System.Web.UI.WebControls.Button Button29;
		protected System.Web.UI.WebControls.TextBox ICON_stone;
		


		protected System.Web.UI.HtmlControls.HtmlInputFile File29;
		





		protected System.Web.UI.WebControls.Image img_add2ordertemp;
		protected System.Web.UI.WebControls.Button Button30add2ordertemp;
		protected System.Web.UI.WebControls.TextBox add2ordertemp;
		

		/// <summary>
		/// Paired with add2ordertemp through Button30add2ordertemp_Click.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile File30;
		
	}
}
