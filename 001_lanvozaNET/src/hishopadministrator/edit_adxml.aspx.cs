/*
 * Edits one advertisement row in lanvoza_adsxml, picked by the numeric id in the query string. The
 * first request checks that the id is numeric and exists, then loads the row into the form. It
 * also chooses image mode or custom HTML mode and stores the upload folder in Session and the
 * content file path in ViewState. The upload button puts a file into that folder, and the save
 * button validates every field before updating the row, writing the HTML file in HTML mode. On
 * every request Page_Load also points Adminclassgoods2db1 at this ad's id.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.check;
	public class edit_adxml : System.Web.UI.Page
	{
        /// <summary>
        /// 错误信息标签
        /// </summary>
        protected System.Web.UI.WebControls.Label err;

        /// <summary>
        /// 选择的广告类型
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList selectads;

        /// <summary>
        /// 选择广告图片标签
        /// </summary>
        protected System.Web.UI.WebControls.Label adstext;

        /// <summary>
        /// 选择广告图片
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Adsimagesurl;

        /// <summary>
        /// 广告图片宽度
        /// </summary>
        protected System.Web.UI.WebControls.TextBox imagewidth;

        /// <summary>
        /// 广告图片高度
        /// </summary>
        protected System.Web.UI.WebControls.TextBox imagehigh;

        /// <summary>
        /// 广告显示频率
        /// </summary>
        protected System.Web.UI.WebControls.TextBox impressions;

        /// <summary>
        /// 广告连接地址
        /// </summary>
        protected System.Web.UI.WebControls.TextBox navigateurl;

        /// <summary>
        /// 广告搜索引擎应用文本
        /// </summary>
        protected System.Web.UI.WebControls.TextBox alternatetext;

        /// <summary>
        /// 错误信息
        /// </summary>
        protected System.Web.UI.WebControls.Label addfanweierr;

        /// <summary>
        /// 添加广告提交按钮
        /// </summary>
		protected Button addxmlads;

        /// <summary>
        /// 广告文件路径
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputFile filename;

        /// <summary>
        /// 要编辑的广告ID
        /// </summary>
        protected System.Web.UI.WebControls.Label NowadsID;

        /// <summary>
        /// 广告文件上传按钮
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputButton upfile;

        /// <summary>
        /// 广告应用范围选择控件
        /// </summary>
        protected adminclassgoods2db Adminclassgoods2db1;

        /// <summary>
        /// 自定义广告提示
        /// </summary>
        protected Label HTMLADSReadme;

		/// <summary>
		/// Data file chosen for the ad; its selected value is saved to the xmlfile column and
		/// becomes the prefix of a newly generated content file name.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList xmlfile;

        /// <summary>
        /// 自定义广告内容
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
 

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The row is loaded only on the first request; on postbacks the controls keep their
            // own posted values, and reloading here would overwrite the admin's edits.
            if (!this.Page.IsPostBack)
            {
                if (Request.QueryString["id"] == null)
                {
                    this.Page.Visible = false;
                    Response.Write("请选择一个项目再进行编辑");
                }
                else
                {
                    string adsid = Request.QueryString["id"];
                    // A non-numeric id hides the page before the id is concatenated into any SQL
                    // text.
                    if (hishopcheck.hishopcheck_isnum(adsid) == false)
                    {
                        this.Page.Visible = false;
                        Response.Write("你的IP己被记录！");
                    }
                    else
                    {
                        lanvoza.NET.shop.shopfanction adsfanction = new lanvoza.NET.shop.shopfanction();
                        int adscount = adsfanction.fantionCompareEepeat("select id from lanvoza_adsxml where id=" + adsid);
                        // A result of 0 from fantionCompareEepeat is treated as no matching row.
                        if (adscount == 0) //判断广告表中是否含有ID为adsid的记录
                        {
                            this.Page.Visible = false;
                            Response.Write("没找到记录，请重新选择");
                        }
                        else
                        {
                            // Per-ad upload folder, for example upimages/AdsImages/12/ for id 12;
                            // upfile_ServerClick reads it, so uploads rely on this first load
                            // having run in the same session.
                            Session["upimagesurl"] = "upimages/AdsImages/" + adsid + "/";
                            NowadsID.Text = adsid;
                            // Result indexes follow the column order: 0 ImageUrl, 1 imagehigh, 2
                            // imagewidth, 3 selectads, 4 impressions, 5 navigateurl, 6
                            // alternatetext, 7 caption, 8 xmlfile.
                            string[] adsinfo = adsfanction.fantionGetvalues("select ImageUrl,imagehigh,imagewidth,selectads,impressions,navigateurl,alternatetext,caption,xmlfile from lanvoza_adsxml where id=" + adsid, 9);
                            imagehigh.Text = adsinfo[1];
                            imagewidth.Text = adsinfo[2];
                            impressions.Text = adsinfo[4];
                            navigateurl.Text = adsinfo[5];
                            alternatetext.Text = adsinfo[6];
							// Precondition: the stored xmlfile value must match one of the
							// dropdown items, because FindByValue returns null when nothing
							// matches.
							xmlfile.Items.FindByValue(adsinfo[8]).Selected=true;
							this.ViewState.Add("defaultxmlfile",this.xmlfile.SelectedValue);


                            // selectads comes back as the text "True" for custom HTML ads (radio
                            // index 1); any other text is handled as an image ad (index 0).
                            if (adsinfo[3] == "True")//静态展示
                            {
                                selectads.SelectedIndex = 1;
                                CreatHtmlnow1.Visible = true;
                                adstext.Visible = false;
                                Adsimagesurl.Visible = false;
                                filename.Visible = false;
                                upfile.Visible = false;
                                HTMLADSReadme.Visible = true;
                                tables.ctables mydome3 = new tables.ctables();
                                // In HTML mode ImageUrl holds a content file path relative to the
                                // folder one level above this page, and that file's text is shown
                                // in the editor.
                                CreatHtmlnow1.settext = mydome3.lanvoza_ReadFile(Server.MapPath("../" + (string)(adsinfo[0])));
                                // Keeping the same path lets the save handler rewrite the existing
                                // file instead of creating a new one.
                                this.ViewState.Add("adsimagesurl", (string)(adsinfo[0]));

                            }
                            else
                            {
                                selectads.SelectedIndex = 0;
                                CreatHtmlnow1.Visible = false;
                                adstext.Visible = true;
                                Adsimagesurl.Visible = true;
                                filename.Visible = true;
                                upfile.Visible = true;
                                HTMLADSReadme.Visible = false;
                                Adsimagesurl.Text = adsinfo[0];
                                // Prepares a content path in case the admin switches an image ad
                                // to HTML mode. It joins the ad folder, the xmlfile value and "_",
                                // then the en-US date-time text with dashes, spaces, colons and
                                // slashes removed, then the current second again and ".txt". For
                                // id 12 and value top this gives upimages/AdsImages/12/top_<digits
                                // and AM/PM><second>.txt.
                                this.ViewState.Add("adsimagesurl", "upimages/AdsImages/" + adsid + "/" + this.xmlfile.SelectedValue + "_" + DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US")).Replace("-", "").Replace(" ", "").Replace(":", "").Replace("\\","").Replace("/","") + DateTime.Now.Second.ToString() + ".txt");

                            }

                        }

                    }

                }
            }

            // Runs on postbacks too, so the range control always receives this ad's id; NowadsID
            // keeps its text across postbacks, and it stays empty when the first request was
            // rejected.
            Adminclassgoods2db1.tablename = "lanvoza_adsxmlxx";
            Adminclassgoods2db1.isedit = true;
            Adminclassgoods2db1.keyidname = "adsid";
            Adminclassgoods2db1.keyid = NowadsID.Text;

        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is in
        /// place before the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.selectads.SelectedIndexChanged += new System.EventHandler(this.selectads_SelectedIndexChanged);
            this.addxmlads.Click += new System.EventHandler(this.addxmlads_Click);
            this.upfile.ServerClick += new System.EventHandler(this.upfile_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Only switches which inputs are visible; the content path in ViewState stays whatever
        /// Page_Load prepared for the loaded mode.
        /// </summary>
        private void selectads_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (selectads.SelectedIndex == 1)
            {
                CreatHtmlnow1.Visible = true;
                adstext.Visible = false;
                Adsimagesurl.Visible = false;
                filename.Visible = false;
                upfile.Visible = false;
                HTMLADSReadme.Visible = true;


            }
            else
            {
                CreatHtmlnow1.Visible = false;
                adstext.Visible = true;
                Adsimagesurl.Visible = true;
                filename.Visible = true;
                upfile.Visible = true;
                HTMLADSReadme.Visible = false;

            }

        }

        /// <summary>
        /// The file control, the "flash" type and the session folder go to ctables.upimage; a
        /// returned string starting with "upimages" counts as the saved file path, and any other
        /// return value is shown as the error message.
        /// </summary>
        private void upfile_ServerClick(object sender, System.EventArgs e)
        {
            err.Text = "";
            lanvoza.NET.tables.ctables mydome = new lanvoza.NET.tables.ctables();
            string upfileimageurl = mydome.upimage(filename, "flash", Session["upimagesurl"].ToString());
            if (upfileimageurl.Substring(0, 8) == "upimages")
            {
                Adsimagesurl.Text = upfileimageurl;
                err.Text = "上传成功！<a href='../"+upfileimageurl+"' target=_blank>点击查看</a>";
            }
            else
            {
                err.Text = upfileimageurl;
            }


        }

        /// <summary>
        /// Every check appends its own message to errto, so the admin sees all the problems at
        /// once, and nothing is written unless errto stays empty.
        /// </summary>
        private void addxmlads_Click(object sender, System.EventArgs e)
        {
            addfanweierr.Text = "";
            string errto = "";

            // Only the content of the active mode is required: HTML text for index 1, an image
            // address otherwise.
            if (selectads.SelectedIndex == 1)
            {
                if (CreatHtmlnow1.settext == "")
                {
                    errto += "自定义广告内容不能为空<br>";
                }

            }else 
            {
                if (Adsimagesurl.Text == "")
                {
                    errto += "广告图片地址不能为空<br>";
                }
            }
            // At least one entry must be present in the range control's list.
            if (Adminclassgoods2db1.dblist.Items.Count <= 0)
            {
                errto += "广告应用范围不能空<br>";
            }
			

            int impressioninput;
            if (impressions.Text == "")
            {
                errto += "广告显示频率不能为空<br>";
            }
            else
            {
                // Convert.ToInt32 failures, whether bad format or overflow, land in the catch. The
                // range is 0 to 100 inclusive, so "150" gets the range message and "abc" gets the
                // integer message.
                try
                {
                    impressioninput = Convert.ToInt32(impressions.Text);
                    if (impressioninput < 0 || impressioninput > 100)
                    {
                        errto += "广告显示频率必须为0-100的整数<br>";
                    }
                }
                catch
                {
                    errto += "广告显示频率必须为一个整数<br>";
                }
            }

            // A blank width or height is stored as -1. A filled value is kept when
            // hishopcheck_isnum accepts it or when it is exactly "-1", and it goes into the SQL
            // unquoted.
            string imagewidthinput = "-1";
            string imagehighinput = "-1";
            if (imagewidth.Text == "")
            {
                imagewidthinput = "-1";
            }
            else
            {
                if (hishopcheck.hishopcheck_isnum(imagewidth.Text.Trim()) != false || imagewidth.Text.Trim() == "-1" )
                {
                    imagewidthinput = imagewidth.Text.Trim();
                }
                else
                {
                    errto += "广告图片宽度必须为一个整数<br>";
                }

            }

            if (imagehigh.Text == "")
            {
                imagehighinput = "-1";
            }
            else
            {
                if (hishopcheck.hishopcheck_isnum(imagehigh.Text.Trim()) != false || imagehigh.Text.Trim() == "-1")
                {
                    imagehighinput = imagehigh.Text.Trim();
                }
                else
                {
                    errto += "广告图片高度必须为一个整数<br>";
                }

            }



            if (errto == "")
            {
                string adsimagesurl;
                int selectadsinput;

                if (selectads.SelectedIndex == 0)
                {
                    adsimagesurl = Adsimagesurl.Text;
                    selectadsinput = 0;
                }
                else
                {
                    // HTML ads store the content file path from ViewState, not the text box value,
                    // so the row points at the file that is written below.
                    adsimagesurl = this.ViewState["adsimagesurl"].ToString();
                    selectadsinput = 1;
                }

                // Validation above has already confirmed that this text parses as an integer.
                int impressionsinput = Convert.ToInt32(impressions.Text);
                string navigateurlinput = navigateurl.Text;
                string alternatetextinput = alternatetext.Text;
				string xmlfilename = this.xmlfile.SelectedItem.Value;
                
                
                lanvoza.NET.shop.shopfanction mydome = new lanvoza.NET.shop.shopfanction();


                // Text values have single quotes doubled for SQL string literals, numeric values
                // are inserted as they are, and the row is chosen by the id kept in NowadsID.
                mydome.fanctiondatabase("update lanvoza_adsxml set imageurl='"+adsimagesurl.Replace("'", "''")+"',selectads="+selectadsinput+",impressions="+impressionsinput+",navigateurl='"+navigateurlinput.Replace("'", "''")+"',alternatetext='"+alternatetextinput.Replace("'", "''")+"',xmlfile='"+xmlfilename.Replace("'", "''")+"',imagewidth="+imagewidthinput+",imagehigh="+imagehighinput+" where id=" +NowadsID.Text);
                if (selectadsinput == 1)
                {
                    lanvoza.NET.tables.ctables mydome2 = new lanvoza.NET.tables.ctables();
                    // The editor text is converted by hishopconver_CreatHtml2db and written to the
                    // content file under the mapped site path, so the row and the file are updated
                    // together.
                    string p = hishopcheck.hishopconver_CreatHtml2db(CreatHtmlnow1.settext);
                    mydome2.lanvoza_CreatFile(Server.MapPath("../" + adsimagesurl), p, true);

                }

                // The script shows a success alert and goes back one page; Response.End then stops
                // the rest of the page from rendering.
                Response.Write("<SCRIPT LANGUAGE=\"JavaScript\">");
                Response.Write("alert('修改成功！');history.back(1);");
                Response.Write("</script>");
                Response.End();
            }
            else
            {
                // With validation errors the row is left unchanged and the joined messages are
                // shown under the form.
                addfanweierr.Text = errto;
            }

        }




	}
}
