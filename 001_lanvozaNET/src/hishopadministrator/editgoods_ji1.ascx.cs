/*
 * Loads one goods record, chosen by the goodsid query-string value, into an edit form, lets the
 * user upload images and change prices, categories and description, then writes everything back in
 * one UPDATE. On first load Page_Load fills the fields and builds the three cascading category
 * lists. It stores the record's upload folder in Session and ViewState, and keeps the original
 * image paths and category ids in hidden labels. The upload handlers save files into the folder
 * held in Session. Button1_Click compares the form against the hidden labels and, when categories
 * changed, moves the folder and rewrites stored file URLs before saving. setinputtype must be set
 * before Load, because Page_Load and Button1_Click both read it.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using lanvoza.NET.shop;
using lanvoza.NET.tables;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
    public class editgoods_ji1 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.CheckBox goodstop;
        protected System.Web.UI.WebControls.CheckBox visible;
        protected System.Web.UI.WebControls.TextBox goodstext2;
        protected System.Web.UI.WebControls.RadioButtonList goodstextinputtype;
        protected System.Web.UI.WebControls.TextBox goodstext;
        protected System.Web.UI.WebControls.Label goodsadiolabel;
        protected System.Web.UI.WebControls.RangeValidator goodsadiov1;
        protected System.Web.UI.WebControls.TextBox goodsadio;
        protected System.Web.UI.WebControls.Label goodsmoney2label;
        protected System.Web.UI.WebControls.CompareValidator goodsmoney2v2;
        protected System.Web.UI.WebControls.RangeValidator goodsmoney2v1;
        protected System.Web.UI.WebControls.TextBox goodsmoney2;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox goodsmoney;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator2;
        protected System.Web.UI.WebControls.TextBox money;
        protected System.Web.UI.WebControls.Label viewimage;
        protected System.Web.UI.WebControls.Label viewimage2;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.DataGrid moreimageslist;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox goodsimages;
        protected System.Web.UI.WebControls.TextBox goodsbigimage;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox goodsname;
        protected System.Web.UI.WebControls.DropDownList Goodstype3;
        protected System.Web.UI.WebControls.DropDownList Goodstype2;
        protected System.Web.UI.WebControls.DropDownList Goodstype;
        protected System.Web.UI.WebControls.TextBox goodsinc;
        protected System.Web.UI.WebControls.TextBox goodsno;
        /// <summary>
        /// These labels keep the values read on first load across postbacks, so Button1_Click can
        /// tell whether categories or images were changed.
        /// </summary>
        protected System.Web.UI.WebControls.Label oldgoodsbigimage;
        protected System.Web.UI.WebControls.Label oldgoodsimages;
        protected System.Web.UI.WebControls.Label oldgoodstype3id;
        protected System.Web.UI.WebControls.Label oldgoodstype2id;
        protected System.Web.UI.WebControls.Label oldgoodstypeid;
        protected System.Web.UI.WebControls.Label goodsid;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.HtmlControls.HtmlInputFile File2;
        protected System.Web.UI.HtmlControls.HtmlInputButton upbigimages;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
        /// <summary>
        /// Rich editor used when the description is in HTML mode; its settext property carries the
        /// HTML in and out.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        /// <summary>
        /// inputtype 0 offers the HTML description mode and closes the window after saving; any
        /// other value offers only plain text and redirects to viewgoods.aspx after saving.
        /// </summary>
        int inputtype=0;
        public int setinputtype
        {
            get { return inputtype; }
            set { inputtype = value; }
        }
        string stoneid="0";
        public string setstoneid
        {
           get { return stoneid; }
           set { stoneid = value; }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
        /// into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string sqltext(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Everything here runs only on the first request; postbacks keep control state and rely on
        /// the event handlers.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                shopfanction s = new shopfanction();
                // A missing parameter becomes an empty string, so the lookup still runs, and the
                // check below rejects it.
                goodsid.Text = (Request.QueryString["goodsid"] ?? "").Trim().ToString();
                SqlDataReader d = s.fanctiondatareader("select * from lanvoza_goods where goodsid='" + sqltext(goodsid.Text) + "'");
                // Either a missing parameter or no matching row hides the control and writes only
                // a link back to the list; the reader is closed before returning.
                if (Request.QueryString["goodsid"] == null || d.Read() == false)
                {
                    Page.Visible = false;
                    Response.Write("<a href='viewgoods.aspx'>没有找到您要编辑的软件，请重新选择</a>");
                    d.Close();
                    return;
                }
                else
                {
                    goodsimages.Text = d["goodsimage"].ToString();
                    // The original small image path is copied so that a later upload into
                    // goodsimages can be detected on save.
                    oldgoodsimages.Text = goodsimages.Text;
                    if (goodsimages.Text != "")
                    {
                        viewimage.Text = "<a href='../" + goodsimages.Text + "' target='_blank'>查看图片</a>";
                    }
                    goodsbigimage.Text = d["goodsbigimage"].ToString();
                    oldgoodsbigimage.Text = goodsbigimage.Text;
                    if (goodsbigimage.Text != "")
                    {
                        viewimage2.Text = "<a href='../" + goodsbigimage.Text + "' target='_blank'>查看图片</a>";
                    }
                    goodsinc.Text = d["goodsinc"].ToString();
                    money.Text = d["themoney"].ToString();
                    goodsmoney.Text = d["goodsmoney"].ToString();
                    goodsmoney2.Text = d["goodsmoney2"].ToString();
                    goodsadio.Text = d["goodsadio"].ToString();
                    // The stored description is converted back to editable text by hishopcheck
                    // before it is shown.
                    goodstext.Text =hishopcheck.hishopconver_db2txt(d["goodstext"].ToString());
                    goodstext2.Text = d["goodstext2"].ToString();
                    goodsname.Text = d["goodsname"].ToString();
                    // A bit column read through ToString yields "True" or "False", hence the
                    // string comparison.
                    if (d["visible"].ToString() == "True")
                    {
                        visible.Checked = true;
                    }
                    else
                    {
                        visible.Checked = false;
                    }
                    if (d["goodstop"].ToString() == "True")
                    {
                        goodstop.Checked = true;
                    }
                    else
                    {
                        goodstop.Checked = false;
                    }
                    String gt, gn2, gn3, Goodstypeid, Goodstype2id, Goodstype3id;
                    String goodstexttype = d["goodstexttype"].ToString();
                    Goodstypeid = d["goodstypeid"].ToString();
                    oldgoodstypeid.Text = Goodstypeid;
                    Goodstype2id = d["goodstype2id"].ToString();
                    oldgoodstype2id.Text = Goodstype2id;
                    // The third-level list is hidden, and the second-level list no longer posts
                    // back on change, so goodstype2_SelectedIndexChanged only runs when some other
                    // control causes a postback.
                    Goodstype3.Visible = false;
                    Goodstype2.AutoPostBack = false;
                    Goodstype3id = d["goodstype3id"].ToString();
                    oldgoodstype3id.Text = Goodstype3id;
                    d.Close();
                    // An id of -1 means no category at that level, so the name is left empty and
                    // no lookup is made.
                    if (Goodstypeid == "-1")
                    {
                        gt = ""; //一级分类名称
                    }
                    else
                    {
                        gt = s.fantionGetvalue("select goodstype from lanvoza_type where id=" + Goodstypeid);//一级分类名称
                    }
                    if (Goodstype2id == "-1")
                    {
                        gn2 = "";//二级分类名称
                    }
                    else
                    {
                        gn2 = s.fantionGetvalue("select goodstype2 from lanvoza_type2 where id=" + Goodstype2id);//二级分类名称
                    }
                    if (Goodstype3id == "-1")
                    {
                        gn3 = "";//三级分类名称
                    }
                    else
                    {
                        gn3 = s.fantionGetvalue("select goodstype3 from lanvoza_type3 where id=" + Goodstype3id);//三级分类名称
                    }
                    // The upload folder goes down to the deepest level that has a name, then adds
                    // the goods id. For example, ids 3, 7 and -1 with goods 42 give
                    // upimages/ProductPic/3/7/42/. If the first-level name is empty, nothing is
                    // stored, and the ViewState entry stays null.
                    if (gn3 != "" && gn2 != "" && gt != "")
                    {
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + Goodstypeid + "/" + Goodstype2id + "/" + Goodstype3id + "/" + goodsid.Text + "/";  //商品日记图片上传路径
                    }
                    else if (gt != "" && gn2 != "")
                    {
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + Goodstypeid + "/" + Goodstype2id + "/" + goodsid.Text + "/";  //商品日记图片上传路径
                    }
                    else if (gt != "")
                    {
                        Session["upimagesurl"] = ViewState["upimagesurl"] = "upimages/ProductPic/" + Goodstypeid + "/" + goodsid.Text + "/";  //商品日记图片上传路径
                    }
                    // The extra-images grid and its upload button start disabled on first load.
                    moreimageslist.Enabled = false;
                    Button3.Enabled = false;

                    //开始
                    goodstextinputtype.Items.Add("普通文本模式");
                    // The HTML item exists only when inputtype is 0, so in the other mode the list
                    // holds just index 0.
                    if (inputtype == 0)
                    {
                        goodstextinputtype.Items.Add("HTML模式");
                    }
                    goodstextinputtype.SelectedIndex = 0;
                    // A type of empty or 0 selects plain text and 1 selects the editor; any other
                    // value keeps index 0 without changing which box is visible.
                    if (goodstexttype == "" || goodstexttype == "0")
                    {
                        goodstextinputtype.SelectedIndex = 0;
                        goodstext2.Visible = true;
                        CreatHtmlnow1.Visible = false;
                        goodstext2.Text = hishopcheck.hishopconver_db2txt(goodstext2.Text);
                    }
                    else if (goodstexttype == "1")
                    {
                        goodstextinputtype.SelectedIndex = 1;
                        goodstext2.Visible = false;
                        CreatHtmlnow1.Visible = true;
                        CreatHtmlnow1.settext = hishopcheck.hishopconver_db2CreatHtml(goodstext2.Text); //转换
                    }
                    //结束


                    //一级分类
                    d = s.fanctiondatareader("select goodstype,id from lanvoza_type");
                    Goodstype.DataTextField = "goodstype";
                    Goodstype.DataValueField = "id";
                    Goodstype.DataSource = d;
                    Goodstype.DataBind();
                    ListItem l = new ListItem(gt, Goodstypeid);
                    Goodstype.Items.Insert(0, l);
                    Goodstype.SelectedIndex = 0;
                    d.Close();

                    //二级分类
                    d = s.fanctiondatareader("select goodstype2,id from lanvoza_type2 where goodstypeid=" + Goodstypeid);
                    Goodstype2.DataTextField = "goodstype2";
                    Goodstype2.DataValueField = "id";
                    Goodstype2.DataSource = d;
                    Goodstype2.DataBind();
                    ListItem l2 = new ListItem(gn2, Goodstype2id);
                    Goodstype2.Items.Insert(0, l2);
                    Goodstype2.SelectedIndex = 0;
                    d.Close();

                    //三级分类
                    d = s.fanctiondatareader("select goodstype3,id from lanvoza_type3 where goodstype2id=" + Goodstype2id + " and goodstypeid=" + Goodstypeid);
                    Goodstype3.DataTextField = "goodstype3";
                    Goodstype3.DataValueField = "id";
                    Goodstype3.DataSource = d;
                    Goodstype3.DataBind();
                    ListItem l3 = new ListItem(gn3, Goodstype3id);
                    Goodstype3.Items.Insert(0, l3);
                    Goodstype3.SelectedIndex = 0;
                    d.Close();
                }
            }
        }

        /// <summary>
        /// Handlers are wired before base.OnInit so that the Load event already has Page_Load
        /// attached.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Button3 is routed to Button2_Click, which uploads extra images, while the HTML button
        /// Button2 is routed to upsoft_ServerClick, which uploads the small image.
        /// </summary>
        private void InitializeComponent()
        {
            this.Goodstype.SelectedIndexChanged += new System.EventHandler(this.goodstype_SelectedIndexChanged);
            this.Goodstype2.SelectedIndexChanged += new System.EventHandler(this.goodstype2_SelectedIndexChanged);
            this.moreimageslist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.moreimageslist_DeleteCommand);
            this.moreimageslist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moreimageslist_ItemDataBound);
            this.Button3.Click += new System.EventHandler(this.Button2_Click);
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.goodstextinputtype.SelectedIndexChanged += new System.EventHandler(this.goodstextinputtype_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.upbigimages.ServerClick += new System.EventHandler(this.upbigimages_ServerClick);
            this.Button2.ServerClick += new System.EventHandler(this.upsoft_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }


        private void Button1_Click(object sender, System.EventArgs e) //修改
        {
            // The placeholder item inserted by goodstype_SelectedIndexChanged has its text as its
            // value, so a value equal to that text means no real subcategory was picked.
            if (Goodstype2.SelectedItem.Value == "选择一个子分类") //如果没有选择一个二级分类
            {
                Label1.Visible = true;
                Label1.Text = "请选择一个子分类";
            }
            else
            {
                shopfanction s = new shopfanction();
                ctables c = new ctables();
                string goodname = goodsname.Text;
                string goodstype = Goodstype.SelectedItem.Value;
                string goodtype2;
                // An empty value, which comes from the blank item added when a category has no
                // children, is saved as -1.
                if (Goodstype2.SelectedItem.Value != "" && Goodstype2.Items.Count > 0)
                {
                    goodtype2 = Goodstype2.SelectedItem.Value;
                }
                else
                {
                    goodtype2 = ("-1");
                }

                // The third level is not read from Goodstype3: it is fixed at -1, so both the new
                // folder and the UPDATE use at most two levels.
                string goodstype3 = "-1";
                string gooodsinc = goodsinc.Text;
                string gt, gn2, gg3, onoffbuy, recommob, oldgoodssizeimagesurl;
                double goodsadio1 = Convert.ToDouble(goodsmoney.Text);
                double goodsmoney3, goodsadio2;
                // With mode "0" the user types the sale price and the ratio is derived in tenths;
                // otherwise the user types the ratio and the price is derived. For example, list
                // 200 with sale 150 gives ratio 7.5, and ratio 8 gives price 160. An empty box
                // gives the list price and ratio 10.
                if (RadioButtonList1.SelectedItem.Value == "0")
                {
                    if (goodsmoney2.Text.Trim() == "")
                    {
                        goodsmoney3 = goodsadio1;
                        goodsadio2 = 10;
                    }
                    else
                    {
                        goodsmoney3 = Convert.ToDouble(goodsmoney2.Text.Trim());
                        goodsadio2 = (goodsmoney3 / goodsadio1) * 10;
                    }
                }
                else
                {
                    if (goodsadio.Text.Trim() == "")
                    {
                        goodsmoney3 = goodsadio1;
                        goodsadio2 = 10;
                    }
                    else
                    {
                        goodsadio2 = Convert.ToDouble(goodsadio.Text.Trim());
                        goodsmoney3 = (goodsadio1 * goodsadio2) / 10;
                    }
                }
                double themoney;
                // An empty money box falls back to the list price.
                if (money.Text.Trim() == "")
                {
                    themoney = goodsadio1;
                }
                else
                {
                    themoney = Convert.ToDouble(money.Text);
                }
                string sql;

                //确定可见
                if (visible.Checked == true)
                {
                    onoffbuy = visible.Checked.ToString();
                    onoffbuy = "1";
                }
                else
                {
                    onoffbuy = visible.Checked.ToString();
                    onoffbuy = "0";
                }
                //确定推荐
                if (goodstop.Checked == true)
                {
                    recommob = goodstop.Checked.ToString();
                    recommob = "1";
                }
                else
                {
                    recommob = goodstop.Checked.ToString();
                    recommob = "0";
                }
                // Despite its name, this variable holds the current big image path, and after any
                // folder move it is the value saved.
                oldgoodssizeimagesurl = goodsbigimage.Text.Trim();
                string newgoodsimageurl;//声明商品图片变量
                // When no small image was given, one is derived from the big image path by
                // ctables.lanvoza_bigimage2image.
                if (goodsimages.Text.Trim() == "")
                {
                    newgoodsimageurl = c.lanvoza_bigimage2image(oldgoodssizeimagesurl, false);//改
                }
                else
                {
                    newgoodsimageurl = goodsimages.Text.Trim();
                }
                string newpath;
                string oldpath = ViewState["upimagesurl"] as string;
                // The new folder follows the same pattern as in Page_Load; for example,
                // first-level 5 with no second level and goods 42 gives upimages/ProductPic/5/42/.
                if (goodtype2 == "-1" && goodstype3 == "-1")
                {
                    newpath = "upimages/ProductPic/" + goodstype;
                }
                else if (goodstype3 == "-1")
                {
                    newpath = "upimages/ProductPic/" + goodstype.ToString() + "/" + goodtype2.ToString();
                }
                else
                {
                    newpath = "upimages/ProductPic/" + goodstype.ToString() + "/" + goodtype2.ToString() + "/" + goodstype3.ToString();
                }
                newpath = newpath + "/" + goodsid.Text + "/";   //更新上传的路径，把商品编号加上
                #region  生成文件夹
                // The target folder is created here. When categories changed, it is deleted again
                // below so that Directory.Move, which needs a missing destination, can succeed.
                if (!Directory.Exists(Server.MapPath("../" + newpath)))//如果目录不存在的存在则创建
                {
                    Directory.CreateDirectory(Server.MapPath("../" + newpath));//创建目录
                }
                #endregion
                #region  修改图片连接
                // When categories are unchanged, only the file table is refreshed: if either image
                // path differs from the original, both old records are removed and both current
                // paths are registered.
                if (goodstype == oldgoodstypeid.Text && goodtype2 == oldgoodstype2id.Text && goodstype3 == oldgoodstype3id.Text)
                {
                    if (newgoodsimageurl.ToLower() != oldgoodsimages.Text.Trim().ToLower() || oldgoodssizeimagesurl.ToLower() != oldgoodsbigimage.Text.Trim().ToLower())//商品图片或者商品大图都不相同的时候删除旧的图片
                    {
                        s.fanctiondatabase("delete lanvoza_file where fileurl='" + sqltext(oldgoodsimages.Text.Trim()) + "'");//删除原来的文件
                        s.fanctiondatabase("delete lanvoza_file where fileurl='" + sqltext(oldgoodsbigimage.Text.Trim()) + "'");//删除原来的文件

                        c.lanvoza_file2db(newgoodsimageurl);//把该文件加入文件记录表
                        c.lanvoza_file2db(oldgoodssizeimagesurl);//把该文件加入文件记录表

                    }
                }
                else
                {
                    if (newgoodsimageurl.ToLower() != oldgoodsimages.Text.Trim().ToLower() || oldgoodssizeimagesurl.ToLower() != oldgoodsbigimage.Text.Trim().ToLower())//商品图片或者商品大图都不相同的时候删除旧的图片
                    {
                        s.fanctiondatabase("delete lanvoza_file where fileurl='" + sqltext(oldgoodsimages.Text.Trim()) + "'");//删除原来的文件
                        s.fanctiondatabase("delete lanvoza_file where fileurl='" + sqltext(oldgoodsbigimage.Text.Trim()) + "'");//删除原来的文件
                        c.lanvoza_file2db(newgoodsimageurl);//把该文件加入文件记录表
                        c.lanvoza_file2db(oldgoodssizeimagesurl);//把该文件加入文件记录表
                    }
                    // A null oldpath means Page_Load stored no folder, so there is nothing to move
                    // or rewrite.
                    if (oldpath != null)
                    {
                    //判断路径是否存在
                    if (Directory.Exists(Server.MapPath("../" + oldpath)))
                    {
                    // Anything already at the new path, including the folder just created, is
                    // removed with its contents before the old folder is moved there.
                    if (Directory.Exists(Server.MapPath("../" + newpath)))//如果目录存在的存在则删除
                    {
                        Directory.Delete(Server.MapPath("../" + newpath), true);
                    }
                    Directory.Move(Server.MapPath("../" + oldpath), Server.MapPath("../" + newpath));//整个目录移动到下一个目录
                    }

                    //将目录转移以后数据库中文件的连接也应该发生变化
                    s.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'" + oldpath + "','" + newpath + "') where fileurl like '" + oldpath + "%'");
                    // The same prefix rewrite applied to URLs stored with a double slash after the
                    // upimages segment.
                    s.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'" + oldpath.Replace("upimages/", "upimages//") + "','" + newpath.Replace("upimages/", "upimages//")
                        + "') where fileurl like '" + oldpath.Replace("upimages/", "upimages//") + "%'");
                    //以上的两行是改变相对路径的问题
                    //改变当前页面的图片路径
                    newgoodsimageurl = newgoodsimageurl.Replace(oldpath, newpath);
                    oldgoodssizeimagesurl = oldgoodssizeimagesurl.Replace(oldpath, newpath);
                    }
                }
                #endregion
                #region   管理更多图片
                // Each grid row's checkbox in cell 4 becomes the show flag for the id in cell 0.
                // The grid only has rows after an upload or delete in this page's life, because it
                // is not bound on first load.
                foreach (DataGridItem di in moreimageslist.Items)
                {
                    CheckBox ck = (CheckBox)(di.Cells[4].Controls[1]);
                    string show = "0";
                    if (ck.Checked == true)
                    {
                        show = "1";
                    }
                    s.fanctiondatabase("update lanvoza_goodsmoreimages set show=" + show + " where id=" + di.Cells[0].Text);
                }
                #endregion
                //一级分类改变时删除该商品的评论
                if (goodstype != oldgoodstypeid.Text)
                {
                    s.fanctiondatabase("delete [" + goodstype + "] where goodsid='" + sqltext(goodsid.Text.Trim()) + "'");//删除该商品的评论
                }

                // 0是文本模式， 1为HTML模式
                gt = hishopcheck.hishopconver_txt2db(goodstext.Text);
                if (goodstextinputtype.SelectedIndex == 0)
                {
                    gn2 = hishopcheck.hishopconver_txt2db(goodstext2.Text);
                }
                else
                {
                    gn2 = CreatHtmlnow1.settext;
                    // Image URLs embedded in the HTML are rewritten from the old folder to the new
                    // one before conversion to storage form.
                    if (oldpath != null) gn2 = gn2.Replace(oldpath, newpath);//和编辑器以及上传文件夹有关系
                    gn2 = hishopcheck.hishopconver_CreatHtml2db(gn2);
                }
                // Prices are formatted with ".00" and the ratio with ".0", so 150 becomes 150.00
                // and 7.5 stays 7.5. goodstexttype stores the selected description mode index, 0
                // or 1.
                sql = "update lanvoza_goods set goodsname='" + sqltext(goodname) + "',goodstypeid=" + goodstype + ",goodstype2id=" + goodtype2 + ",goodstype3id=" + goodstype3 + ",goodsinc='" + sqltext(gooodsinc) + "',themoney=" + themoney + ",goodsmoney=" + goodsadio1 + ",goodsmoney2=" + goodsmoney3.ToString(".00") + ",goodsadio=" + goodsadio2.ToString(".0") + ",goodstext='" + gt + "',goodstext2='" + gn2 + "',visible='" + onoffbuy + "',goodstime=getdate(),goodsimage='" + sqltext(newgoodsimageurl) + "',goodstop='" + recommob + "',goodsbigimage='" + sqltext(oldgoodssizeimagesurl) + "',goodstexttype=" + goodstextinputtype.SelectedIndex + " where goodsid='" + sqltext(goodsid.Text) + "'";
                gg3 = s.fanctiondatabase(sql);
                // fanctiondatabase returns "ok" on success; any other text is shown as the error.
                if (gg3 == "ok")
                {
                    // Response.End stops the page after the script is written, so nothing else
                    // renders.
                    if (inputtype == 0)
                    {
                        Response.Write(hishopcheck.lanvoza_JS_ISok_Close("修改商品" + goodname + "的基本属性成功!"));
                        Response.End();
                    }
                    else
                    {
                        Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("修改商品" + goodname + "的基本属性成功!","viewgoods.aspx"));
                        Response.End();
                    }
                }
                else
                {
                    Label1.Visible = true;
                    Label1.Text = "在修改基本信息到数据库中时出现以下错误：" + gg3;
                }
            }
        }

        /// <summary>
        /// Choosing the placeholder leaves the third-level list with only a blank item.
        /// </summary>
        private void goodstype2_SelectedIndexChanged(object sender, System.EventArgs e) //选择二级分类
        {
            if (Goodstype2.SelectedItem.Text == "选择一个子分类")
            {
                Goodstype3.Items.Clear();
                ListItem l = new ListItem("", "");
                Goodstype3.Items.Add(l);
            }
            else
            {
                shopfanction s = new shopfanction();
                Goodstype3.DataTextField = "goodstype3";
                Goodstype3.DataValueField = "id";
                // Third-level rows are filtered by the currently selected first-level and
                // second-level values.
                SqlDataReader d = s.fanctiondatareader("select goodstype3,id from lanvoza_type3 where goodstype2id=" + Goodstype2.SelectedItem.Value + " and goodstypeid=" + Goodstype.SelectedItem.Value);
                Goodstype3.DataSource = d;
                Goodstype3.DataBind();
                d.Close();
                // A blank item keeps the list from being empty when a subcategory has no children.
                if (Goodstype3.Items.Count <= 0)
                {
                    ListItem l = new ListItem("", "");
                    Goodstype3.Items.Add(l);
                }
            }
        }

        /// <summary>
        /// Rebinds the second-level list for the newly chosen first level.
        /// </summary>
        private void goodstype_SelectedIndexChanged(object sender, System.EventArgs e) //选择一级分类，同时改变二级分类和三级分类
        {
            shopfanction s = new shopfanction();//加载二级分类
            Goodstype2.DataTextField = "goodstype2";
            Goodstype2.DataValueField = "id";
            SqlDataReader d = s.fanctiondatareader("select goodstype2,id from lanvoza_type2 where goodstypeid=" + Goodstype.SelectedItem.Value);
            Goodstype2.DataSource = d;
            Goodstype2.DataBind();
            // With children, the placeholder goes first and is selected, so saving is refused
            // until a real subcategory is picked; without children, both lower lists get a blank
            // item whose empty value Button1_Click saves as -1.
            if (Goodstype2.Items.Count > 0)
            {
                Goodstype2.Items.Insert(0, "选择一个子分类");
                Goodstype2.SelectedIndex = 0;
            }
            else
            {
                ListItem l = new ListItem("", "");
                Goodstype2.Items.Add(l);
                Goodstype3.Items.Clear();
                Goodstype3.Items.Add(l);
            }
            d.Close();
        }

        /// <summary>
        /// Uploads File2 as the small image into the folder held in Session. ctables.upimage
        /// returns a path starting with upimages on success and a message otherwise, so the first
        /// eight characters decide which it is.
        /// </summary>
        private void upsoft_ServerClick(object sender, System.EventArgs e)//上传商品图片
        {
            Label1.Visible = false;
            string path;
            ctables c = new ctables();
            path = c.upimage(File2, "gif", Session["upimagesurl"].ToString(), false);
            if (path.Substring(0, 8).ToString() != "upimages")
            {
                Label1.Visible = true;
                Label1.Text = path;
            }
            else
            {
                goodsimages.Text = path;
                viewimage.Text = "<a href='../" + path + "' target='_blank'>查看图片</a>";
            }
        }

        /// <summary>
        /// Same flow as upsoft_ServerClick, but the file goes to the big image box and errors get a
        /// prefix.
        /// </summary>
        private void upbigimages_ServerClick(object sender, System.EventArgs e)//上传商品大图
        {
            Label1.Visible = false;
            string path;
            ctables c = new ctables();
            path = c.upimage(File2, "flash", Session["upimagesurl"].ToString(), false);
            if (path.Substring(0, 8).ToString() != "upimages")
            {
                Label1.Visible = true;
                Label1.Text = "商品图片：" + path;
            }
            else
            {
                goodsbigimage.Text = path;
                viewimage2.Text = "<a href='../" + path + "' target='_blank'>查看图片</a>";
            }

        }

        /// <summary>
        /// Shows either the sale-price box with its label and validators (mode "0") or the ratio
        /// box, matching how Button1_Click reads the same value.
        /// </summary>
        private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (RadioButtonList1.SelectedItem.Value == "0")
            {
                goodsadio.Visible = false;
                goodsadiolabel.Visible = false;
                goodsadiov1.Visible = false;
                goodsmoney2.Visible = true;
                goodsmoney2v1.Visible = true;
                goodsmoney2v2.Visible = true;
                goodsmoney2label.Visible = true;
            }
            else
            {
                goodsmoney2.Visible = false;
                goodsmoney2v1.Visible = false;
                goodsmoney2v2.Visible = false;
                goodsmoney2label.Visible = false;
                goodsadio.Visible = true;
                goodsadiolabel.Visible = true;
                goodsadiov1.Visible = true;
            }

        }
        /// <summary>
        /// The url column is the file table path, id is the extra-image row id and id2 is the file
        /// record id; show drives the checkbox in ItemDataBound.
        /// </summary>
        private void bindmoreimageslist() //首先加载它
        {
            shopfanction s = new shopfanction();
            DataSet d = s.fanctiondataset("select t1.id,t2.fileurl as url,t2.id as id2,t1.show from lanvoza_file t2 join lanvoza_goodsmoreimages t1 on t1.url=t2.id where t1.goodsid=" + goodsid.Text);
            moreimageslist.DataSource = d;
            moreimageslist.DataBind();
        }

        /// <summary>
        /// Reached through Button3, which starts disabled. Registers the uploaded file, links it to
        /// this goods with show set to 1 by file id, and rebinds the grid.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e) //上传更多图片，同时显示在提示栏目中图片连接
        {
            ctables c = new ctables();
            string path = c.upimage(File2, "flash", Session["upimagesurl"].ToString(), false);//上传图片，如果又多个
            string id2 = c.lanvoza_file2db(path);//加入数据库中
            shopfanction s = new shopfanction();
            s.fanctiondatabase("insert into lanvoza_goodsmoreimages (goodsid,url,show) values (" + goodsid.Text + "," + id2 + ",1)"); //更多图片表
            bindmoreimageslist();
        }

        /// <summary>
        /// Text is carried across when switching modes so the content is kept; no storage
        /// conversion happens until Button1_Click.
        /// </summary>
        private void goodstextinputtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //0-----普通文本模式  goodstext2
            //1-----可视化编辑模式 CreatHtmlnow1
            if (goodstextinputtype.SelectedIndex == 0)
            {
                CreatHtmlnow1.Visible = false;
                goodstext2.Visible = true;
                goodstext2.Text = CreatHtmlnow1.settext;
                
            }
            else
            {
                CreatHtmlnow1.Visible = true;
                goodstext2.Visible = false;
                CreatHtmlnow1.settext = goodstext2.Text;                                
            }
        }

        /// <summary>
        /// Removes the file at the path mapped from cell 2, then the extra-image row by the id in
        /// cell 0 and the file record by the id in cell 1, and rebinds.
        /// </summary>
        private void moreimageslist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            shopfanction s = new shopfanction();
            File.Delete(Server.MapPath("../" + e.Item.Cells[2].Text));
            s.fanctiondatabase("delete lanvoza_goodsmoreimages where id=" + e.Item.Cells[0].Text);//删除原来的文件
            s.fanctiondatabase("delete lanvoza_file where id=" + e.Item.Cells[1].Text);//删除原来的文件
            bindmoreimageslist();

        }

        private void moreimageslist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) //显示更多图片列表
        {
            // Only data rows are handled; header and footer rows have no DataItem.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Cell 2 gets a numbered caption counting from 1, so the first row is image 1.
                e.Item.Cells[2].Text = "第" + (e.Item.ItemIndex + 1) + "张图";
                CheckBox ck = (CheckBox)(e.Item.Cells[4].Controls[1]);//显示图片，连接图片地址
                DataRowView dr = (DataRowView)(e.Item.DataItem);
                if (dr["show"].ToString() == "True")
                {
                    ck.Checked = true;
                }
                else
                {
                    ck.Checked = false;
                }
            }

        }



    }
}
