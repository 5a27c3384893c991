/*
 * Adds one new product from an admin form. Page_Load reads the category id from the typeid query
 * string, fills the category dropdowns, and binds DataGrid1 to that category's extension field
 * definitions. DataGrid1_ItemDataBound then builds one input control per field inside cell 2, with
 * the field id as the control ID. The upload handlers put image files into temporary folders and
 * write their relative paths into text boxes. Button1_Click inserts the product row and moves the
 * images into a folder named from the category ids and the new product id. It then writes the
 * extension values and chosen options and ends with a script message, a redirect or Response.End.
 * The grid is rebound on every request, so Button1_Click and addnewselectbutton_Command can find
 * the dynamic controls by ID.
 */
namespace lanvoza.NET.hishopadministrator
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;


    /// <summary>
    /// The hosting page can set setinputtype and setstoneid; both values are read only in
    /// Button1_Click.
    /// </summary>
    public class addgoods : System.Web.UI.UserControl{
        #region 页面控件声明
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.TextBox goodsno;
        protected System.Web.UI.WebControls.TextBox goodsinc;
        protected System.Web.UI.WebControls.DropDownList goodstype;
        protected System.Web.UI.WebControls.DropDownList goodstype2;
        protected System.Web.UI.WebControls.DropDownList goodstype3;
        protected System.Web.UI.WebControls.TextBox goodsname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox goodsbigimage;
        protected System.Web.UI.WebControls.TextBox goodsimages;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        /// <summary>
        /// Lists uploaded extra images. Button1_Click and moreimageslist_DeleteCommand use cell 0
        /// text as the file path on disk, cell 2 text as the file name, and the second control of
        /// cell 3 as a show checkbox.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid moreimageslist;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Label viewimage2;
        protected System.Web.UI.WebControls.Label viewimage;
        protected System.Web.UI.WebControls.TextBox money;
        protected System.Web.UI.WebControls.RangeValidator Rangevalidator2;
        protected System.Web.UI.WebControls.TextBox goodsmoney;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.TextBox goodsmoney2;
        protected System.Web.UI.WebControls.RangeValidator goodsmoney2v1;
        protected System.Web.UI.WebControls.CompareValidator goodsmoney2v2;
        protected System.Web.UI.WebControls.Label goodsmoney2label;
        protected System.Web.UI.WebControls.TextBox goodsadio;
        protected System.Web.UI.WebControls.RangeValidator goodsadiov1;
        protected System.Web.UI.WebControls.Label goodsadiolabel;
        protected System.Web.UI.WebControls.TextBox goodstext;
        protected System.Web.UI.WebControls.RadioButtonList goodstextinputtype;
        protected System.Web.UI.WebControls.TextBox goodstext2;
        protected System.Web.UI.WebControls.CheckBox visible;
        protected System.Web.UI.WebControls.CheckBox goodstop;
        /// <summary>
        /// Bound to rows of lanvoza_goodstable. The code reads cell 0 as the field id and cell 6 as
        /// the input type, and places the generated input controls in cell 2.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlInputFile File2;
        protected System.Web.UI.HtmlControls.HtmlInputButton upbigimages;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
        /// <summary>
        /// Its settext value is used as the long description only when goodstextinputtype has index
        /// 1 selected.
        /// </summary>
        protected CreatHtmlnow CreatHtmlnow1;
        #endregion

        #region 属性变量声明
        /// <summary>
        /// When it is 1, a successful add hides the new product, links it to Session["stoneid"] and
        /// redirects to addgoods3.aspx. Any other value ends with the success script.
        /// </summary>
        private int inputtype = 0;
        /// <summary>
        /// Concatenated unquoted into the product INSERT as the stoneid column, so it must hold a
        /// numeric literal; the default is "0".
        /// </summary>
        private string stoneid="0";
        #endregion

        #region 页面加载
        /// <summary>
        /// Both branches bind DataGrid1 with the same query. Only the first load checks the admin
        /// login and builds the category dropdowns; on postbacks those lists come back from view
        /// state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //得到当前类型id

            lanvoza.NET.check.hishopcheck cho=new lanvoza.NET.check.hishopcheck();
            // Set on every request, before the postback split, so it is present for any upload
            // made during this form's lifetime.
            this.Session["upimagesurl"]="upimages/ProductPic/temp2/";
            File2.EnableViewState=true;
            // On postback the grid is rebound so DataGrid1_ItemDataBound re-creates the dynamic
            // field controls. Without this, the FindControl calls in Button1_Click and
            // addnewselectbutton_Command would find nothing.
            if (this.Page.IsPostBack) 
            {
                int typeidvalue;
                // A missing or non-integer typeid becomes "0". For example "12" stays "12", and
                // "12abc" or an absent value gives "0", so the later SQL always gets an integer
                // literal.
                string opid_typeid = int.TryParse(this.Request.QueryString["typeid"],out typeidvalue)?typeidvalue.ToString():"0";
                shop.shopfanction ifan = new shop.shopfanction();
                tables.ctables clab=new tables.ctables();
                // The first element returned by lanvoza_GetExtProID for the category is the id
                // used to select field definitions here. Button1_Click uses the same value as the
                // extension table name, so the two stay in step.
                DataGrid1.DataSource=ifan.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type from lanvoza_goodstable where goodstypeid="+clab.lanvoza_GetExtProID(opid_typeid,"0")[0]+" order by id");
                DataGrid1.DataBind();
            }
            else
            {
                // Checked only on the first GET. If the check fails, the user is redirected to the
                // login page before any control is set up.
                if(!cho.hishoppass_verifyMAC())
                {
                    Response.Redirect("administratorlogin.aspx");
                    return;
                }
                // Initial UI state: the extra-image list and its upload button start disabled, the
                // third-level dropdown is hidden, and the rich-text editor is hidden, so the plain
                // text box is used.
                moreimageslist.Enabled=false;
                Button3.Enabled=false;
                // One item is added and selected, so SelectedIndex is 0 and Button1_Click takes
                // the plain-text branch unless the markup supplies more items.
                goodstextinputtype.Items.Add("普通文本模式");
                goodstextinputtype.SelectedIndex=0;
                goodstextinputtype.AutoPostBack=false;
                CreatHtmlnow1.Visible=false;
                goodstype3.Visible=false;
                goodstype2.AutoPostBack=false;
                Label1.Visible=false;

                #region 初始化
                int typeidvalue;
                string opid_typeid = int.TryParse(this.Request.QueryString["typeid"],out typeidvalue)?typeidvalue.ToString():"0";
                shop.shopfanction ifan = new shop.shopfanction();
                tables.ctables clab=new tables.ctables();

                DataGrid1.DataSource=ifan.fanctiondataset("select id,fieldname,fieldtypechina,fieldsize,fieldnamechina,fieldtext,fieldtype,type from lanvoza_goodstable where goodstypeid="+clab.lanvoza_GetExtProID(opid_typeid,"0")[0]+" order by id");
				DataGrid1.DataBind();
                
                // The code treats a result of 1 as meaning the category has second-level rows, and
                // a is reused the same way for the third level.
                int a=ifan.fantionCompareEepeat("select id from lanvoza_type2 where goodstypeid="+opid_typeid);
                // The main category dropdown gets a single item: the name from lanvoza_type as
                // text and the parsed typeid as value. Button1_Click reads both.
                System.Web.UI.WebControls.ListItem li=new ListItem(ifan.fantionGetvalue("select goodstype from lanvoza_type where id="+opid_typeid),opid_typeid);
                goodstype.Items.Add(li);

                if(a == 1 )
                {
                    goodstype2.DataTextField="goodstype2";
                    goodstype2.DataValueField="id";
                    // After binding, the first row is selected by default, and its id drives the
                    // third-level query below.
                    goodstype2.DataSource=ifan.fanctiondataset("select goodstype2,id from lanvoza_type2 where goodstypeid="+opid_typeid);
                    goodstype2.DataBind();	
                    
                    string b=goodstype2.SelectedItem.Value;
                    // Third-level rows whose goodstype2id is -1 are included together with those
                    // tied to the selected second-level item.
                    a=ifan.fantionCompareEepeat("select id from lanvoza_type3 where (goodstype2id=-1 or goodstype2id="+b+") and goodstypeid="+opid_typeid);
                
                    if ( a == 1 )
                    {
                        goodstype3.DataTextField="goodstype3";
                        goodstype3.DataValueField="id";
                        goodstype3.DataSource=ifan.fanctiondataset("select goodstype3,id from lanvoza_type3 where (goodstype2id=-1 or goodstype2id="+b+") and goodstypeid="+opid_typeid);
                        // Bound even though goodstype3 was hidden at the start of this branch.
                        goodstype3.DataBind();	
                    }
                }
                else
                {
                    // Without sub-categories only an advisory label is shown; the add still works
                    // with goodstype2_v left at -1.
                    Label1.Visible=true;
                    Label1.Text="建议：当前"+goodstype.SelectedItem.Text+"主分类下无子分类,从长远看是不太合理的,建议添加子分类.";
                }
                #endregion    
            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler and the control events
        /// are attached before they can fire. Button3.Click is attached to Button2_Click, which
        /// uploads to TEMP1, and the HTML Button2 is attached to upsoft_ServerClick, which uploads
        /// the small image.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.goodstype2.SelectedIndexChanged += new System.EventHandler(this.goodstype2_SelectedIndexChanged);
            this.moreimageslist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.moreimageslist_DeleteCommand);
            this.moreimageslist.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.moreimageslist_ItemDataBound);
            this.Button3.Click += new System.EventHandler(this.Button2_Click);
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.goodstextinputtype.SelectedIndexChanged += new System.EventHandler(this.goodstextinputtype_SelectedIndexChanged);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.upbigimages.ServerClick += new System.EventHandler(this.upbigimages_ServerClick);
            this.Button2.ServerClick += new System.EventHandler(this.upsoft_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 扩展方法声明
        /// <summary>
        /// Saves the product in stages. It validates the image paths, inserts the base row and gets
        /// its identity, moves files into the product folder, and fixes the stored paths. It then
        /// inserts extra images and extension values. Each stage depends on sqlstring, the new
        /// goods id, from the INSERT.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // If the entry exists, its value flips between "0" and "1" on each add. If the entry
            // is absent, it stays absent.
            if(Cache["goods_depend"]!=null){
                if(Cache["goods_depend"].ToString()=="0"){
                   Cache["goods_depend"] ="1";
                }
                else{
                   Cache["goods_depend"] ="0";
                }
            }
            shop.shopfanction s=new shop.shopfanction();
            lanvoza.NET.check.hishopcheck cho=new lanvoza.NET.check.hishopcheck();
            try
            {
                // Gates the add against the product-count limit. Any exception from the check goes
                // to the catch below.
                if(!cho.hishoppass_verifyGoodsnum ())
                {
                    lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("抱歉,您当前的商品总数己达到或超过您当前版本的限制数量!\n如需添加更多商品,请考虑购买其它版本","administratorstart.aspx");
                }
            }
            catch
            {
                Response.Redirect("");
            }

            string sqlstring="";

            string goodsname1=goodsname.Text;
            string goodstype1=goodstype.SelectedItem.Text;
            int goodstype1_v=Convert.ToInt32(goodstype.SelectedItem.Value);
            // -1 marks an absent category level. Both values go into the INSERT and decide how
            // deep the image folder is.
            int goodstype2_v=-1;
            int goodstype3_v=-1;
            
            string goodsbigimage1=goodsbigimage.Text.Trim();
            string goodsimages1=goodsimages.Text.Trim();
            // An empty small-image box is filled by deriving a small image from the big one. A
            // result that does not start with "upimages" is treated as an error text and shown in
            // Label1.
            if(goodsimages1=="")
            {
                goodsimages1=new tables.ctables().lanvoza_bigimage2image(goodsbigimage1,false);
                if(goodsimages1.Substring(0,8)!="upimages")
                {
                    Label1.Visible=true;
                    Label1.Text=goodsimages1;
                    return;
                }
            }
            // Both image paths must resolve under upimages/ProductPic/ before any file is moved.
            // Otherwise the add stops with a message and nothing is written.
            if(!isinfolder(goodsbigimage1,"upimages/ProductPic/") || !isinfolder(goodsimages1,"upimages/ProductPic/"))
            {
                Label1.Visible=true;
                Label1.Text="商品图片路径不正确";
                return;
            }
            // Only a non-empty second-level list supplies a value, so a category without
            // sub-categories keeps -1.
            if(goodstype2.Items.Count>0)
            {
                goodstype2_v=Convert.ToInt32(goodstype2.SelectedItem.Value);
            }
            string dir="";
            // The folder depth follows the category levels. For example, type 5 with no
            // sub-category gives "upimages/ProductPic/5", and type 5 with sub-category 12 gives
            // "upimages/ProductPic/5/12".
            if(goodstype2_v==-1 && goodstype3_v==-1)
            {
                dir="upimages/ProductPic/"+goodstype1_v.ToString();
            }
            else if(goodstype3_v==-1)
            {
                dir="upimages/ProductPic/"+goodstype1_v.ToString()+"/"+goodstype2_v.ToString();
            }
            else
            {
                dir="upimages/ProductPic/"+goodstype1_v.ToString()+"/"+goodstype2_v.ToString()+"/"+goodstype3_v.ToString();
            }
            // Paths are relative to the parent of this control's folder, hence the "../" before
            // every MapPath here.
            if(!System.IO.Directory.Exists(Server.MapPath("../"+dir)))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("../"+dir));
            }
            
            string goodsinc1=goodsinc.Text;
            double goodsmoney1=Convert.ToDouble(goodsmoney.Text.Trim());
            double goodsmoney21=0;
            double goodsadio1=0;

            // Value "0" means the member price is entered and the ratio is derived on a scale of
            // 10. For example, a price of 200 with 160 gives 160/200*10 = 8. Otherwise the ratio
            // is entered and the price derived, so 200 with ratio 8.5 gives 170. An empty entry
            // gives the full price and ratio 10.
            if(RadioButtonList1.SelectedItem.Value=="0")
            {
		    
                if(goodsmoney2.Text.Trim()=="")
                {
                    goodsmoney21=goodsmoney1;
                    goodsadio1=10;
                }
                else
                {
                    goodsmoney21=Convert.ToDouble(goodsmoney2.Text.Trim());
                    goodsadio1=goodsmoney21/goodsmoney1*10;
                }
            }
            else
            {
                if(goodsadio.Text.Trim()=="")
                {
                    goodsmoney21=goodsmoney1;
                    goodsadio1=10;
                }
                else
                {
                    goodsadio1=Convert.ToDouble(goodsadio.Text.Trim());
                    goodsmoney21=goodsmoney1*goodsadio1/10;
                }
            }

            double money1;
            // An empty money box takes the value of goodsmoney.
            if(money.Text.Trim()=="")
            {
                money1=goodsmoney1;
            }
            else
            {
                money1=Convert.ToDouble(money.Text.Trim());
            }

            // The short text always goes through hishopconver_txt2db. The long text uses the same
            // conversion in plain mode and hishopconver_CreatHtml2db on the editor's HTML in mode
            // 1.
            string goodstext1=lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodstext.Text);
            string goodstext21="";
            if(goodstextinputtype.SelectedIndex==0)
            {
                goodstext21=lanvoza.NET.check.hishopcheck.hishopconver_txt2db(goodstext2.Text);
            }
            else
            {
                goodstext21=CreatHtmlnow1.settext ;
                goodstext21=lanvoza.NET.check.hishopcheck.hishopconver_CreatHtml2db(goodstext21);
            }
            // Checkbox states are stored as the strings "1" and "0".
            string visible1=visible.Checked.ToString();
            if(visible1=="True")
            {
                visible1="1";
            }
            else
            {
                visible1="0";
            }

            string goodstop1=goodstop.Checked.ToString();
            if(goodstop1=="True")
            {
                goodstop1="1";
            }
            else
            {
                goodstop1="0";
            }
            // The batch ends with select @@identity, so fantionGetvalue returns the new goodsid as
            // text. The format ".00" turns 170 into "170.00" and ".0" turns 8 into "8.0". The
            // stored goodstexttype is the selected text-mode index.
            sqlstring=s.fantionGetvalue("insert into lanvoza_goods (goodsno,goodsname,goodstypeid,goodstype2id,goodstype3id,goodsimage,goodsinc,themoney,goodsmoney,goodsmoney2,goodsadio,goodstext,goodstext2,visible,goodstime,goodstop,goodsbigimage,goodstexttype,stoneid) values ('"+sqlquote(goodsno.Text.Trim())+"','"+sqlquote(goodsname1)+"',"+goodstype1_v+","+goodstype2_v+","+goodstype3_v+",'"+sqlquote(goodsimages1)+"','"+sqlquote(goodsinc1)+"',"+money1+","+goodsmoney1+","+goodsmoney21.ToString(".00")+","+goodsadio1.ToString(".0")+",'"+goodstext1+"','"+goodstext21+"','"+visible1+"',getdate(),'"+goodstop1+"','"+sqlquote(goodsbigimage1)+"',"+goodstextinputtype.SelectedIndex+","+stoneid+")  select @@identity");
            
            
            // "err" is the failure value the code expects from fantionGetvalue. Any other result
            // is taken as the new id.
            if(sqlstring=="err")
            {
                Label1.Visible=true;
                Label1.Text="在添加基本信息到数据库中时出现以下错误："+sqlstring;
                return;
            }
            else
            {
                
                // In rich-text mode, files uploaded into temp2 while editing move into this
                // product's folder. The lanvoza_file URLs and the stored goodstext2 are rewritten
                // to the new location.
                if(goodstextinputtype.SelectedIndex==1)
                {
                    //对图文混排进行操作
                    if(System.IO.Directory.Exists(Server.MapPath("../upimages/ProductPic/temp2/")))
                    {
                        System.IO.Directory.Move(Server.MapPath("../upimages/Productpic/temp2/"),Server.MapPath("../"+dir+"/"+sqlstring+"/"));
                    }
                    s.fanctiondatabase("update lanvoza_file set fileurl=REPLACE(fileurl,'upimages/Productpic/temp2/','"+dir+"/"+sqlstring+"/') where fileurl like 'upimages/Productpic/temp2/%'");
                    // goodstext2 holds these paths with a doubled slash after "upimages", so dir
                    // is rewritten the same way before the replacement. For example, dir
                    // "upimages/ProductPic/5" and id 42 give "upimages//ProductPic/5/42/".
                    s.fanctiondatabase("update lanvoza_goods set goodstext2=REPLACE(goodstext2,'upimages//Productpic/temp2/','"+dir.Replace("upimages/","upimages//")+"/"+sqlstring+"/') where goodsid="+sqlstring);
                }
                // Makes sure the per-product folder exists, since it may not have been created by
                // a move above.
                if(!System.IO.Directory.Exists(Server.MapPath("../"+dir+"/"+sqlstring+"/")))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath("../"+dir+"/"+sqlstring+"/"));
                }
                // The images keep their file names and move into the product folder. For example,
                // "upimages/ProductPic/TEMP/a.jpg" becomes "upimages/ProductPic/5/12/42/a.jpg" for
                // category 5/12 and product 42, and the row is then updated with these paths.
                System.IO.File.Move(Server.MapPath("../"+goodsbigimage1),Server.MapPath("../"+dir+"/"+sqlstring+"/")+System.IO.Path.GetFileName(Server.MapPath("../"+goodsbigimage1)));
                System.IO.File.Move(Server.MapPath("../"+goodsimages1),Server.MapPath("../"+dir+"/"+sqlstring+"/")+System.IO.Path.GetFileName(Server.MapPath("../"+goodsimages1)));
                goodsbigimage1=dir+"/"+sqlstring+"/"+System.IO.Path.GetFileName(Server.MapPath("../"+goodsbigimage1));
                goodsimages1=dir+"/"+sqlstring+"/"+System.IO.Path.GetFileName(Server.MapPath("../"+goodsimages1));

                tables.ctables lab=new tables.ctables();
                lab.lanvoza_file2db(goodsbigimage1);
                lab.lanvoza_file2db(goodsimages1);
                s.fanctiondatabase("update lanvoza_goods set goodsbigimage='"+sqlquote(goodsbigimage1)+"',goodsimage='"+sqlquote(goodsimages1)+"' where goodsid="+sqlstring);
                
                // Each listed extra image is moved into the product folder and registered through
                // lanvoza_file2db. That call's return value is written unquoted as url, with the
                // show flag taken from the row's checkbox.
                foreach(System.Web.UI.WebControls.DataGridItem itemlist in moreimageslist.Items)
                {
                    string moreimagesfilename=((System.Web.UI.WebControls.TableRow)itemlist).Cells[0].Text;
                    System.IO.File.Move(moreimagesfilename,Server.MapPath("../"+dir+"/"+sqlstring+"/")+((System.Web.UI.WebControls.TableRow)itemlist).Cells[2].Text);
                    System.Web.UI.WebControls.CheckBox linkc=(System.Web.UI.WebControls.CheckBox)(object)((System.Web.UI.WebControls.TableRow)itemlist).Cells[3].Controls[1];
                    string show="0";
                    if(linkc.Checked)show="1";
                    string moreimagesfilename2=lab.lanvoza_file2db(dir+"/"+sqlstring+"/"+((System.Web.UI.WebControls.TableRow)itemlist).Cells[2].Text);
                    s.fanctiondatabase("insert into lanvoza_goodsmoreimages (goodsid,url,show) values ("+sqlstring+","+moreimagesfilename2+","+show+")");
                }
 
                // A category with no extension fields still gets a row in its extension table
                // holding only goodsid. The success script is written and Response.End stops the
                // page.
                if (DataGrid1.Items.Count<=0)
                {
                    s.fanctiondatabase("insert into ["+lab.lanvoza_GetExtProID(goodstype1_v.ToString(),"0")[0]+"] (goodsid) values ("+sqlstring+")");
                    Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新商品成功！","addgoods2.aspx?typeid="+goodstype1_v.ToString()+"&type="+goodstype1));
                    Response.End();
                }
                else
                {
                    string extid=lab.lanvoza_GetExtProID(goodstype1_v.ToString(),"0")[0];
                    // The columns are read in id order, the same order used to bind DataGrid1.
                    // That keeps the i-th column name matched to the i-th grid row's value.
                    SqlDataReader lr=s.fanctiondatareader("select fieldname from lanvoza_goodstable where goodstypeid="+extid+" order by id");
                    int i=0;
                    // The first Read happens before the loop and each pass reads the next row at
                    // its end. With fields a, b and c and table id 7, the start becomes "insert
                    // into [7] ( goodsid,a,b,c) values('42',".
                    if(lr.Read())
                    {
                        i=0;
                        string insertsql="insert into ["+extid+"] ( goodsid,";
                        for(;i<DataGrid1.Items.Count;i++)
                        {
                            
                            if(i==DataGrid1.Items.Count-1)
                                insertsql+=lr[0];
                            else
                                insertsql+=lr[0]+",";
                            lr.Read();
                        }
                        lr.Close();
                        insertsql=insertsql+") values('"+sqlstring+"',";
                        
                        string fanctionstring2="";
                        for(i=0;i<DataGrid1.Items.Count;i++)
                        {

                            string fanctiontype2=((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[6].Text.Trim() ;
                            string fanctiontext=((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[5].Text.Trim() ;
                            string fanctionid=((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[0].Text.Trim() ;
                            
                            // Type 0 uses the text box value: multi-line text goes through
                            // hishopconver_txt2db, single-line text gets its quotes doubled. Types
                            // 1 and 2 put the placeholder "in_lanvoza_goodsexpselect" in the
                            // column and store the real choices as rows in lanvoza_goodsExpselect.
                            if(fanctiontype2=="0")
                            {
                                System.Web.UI.WebControls.TextBox flab=(System.Web.UI.WebControls.TextBox)(object)((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[2].FindControl(fanctionid);
                                if(flab.TextMode==System.Web.UI.WebControls.TextBoxMode.MultiLine)
                                    fanctionstring2=lanvoza.NET.check.hishopcheck.hishopconver_txt2db(flab.Text.Trim());
                                else
                                    fanctionstring2=sqlquote(flab.Text.Trim());
                            }
                            else if(fanctiontype2=="1")
                            {
                                System.Web.UI.WebControls.DropDownList fanctionoption=(System.Web.UI.WebControls.DropDownList)(object)((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[2].FindControl(fanctionid);
                                System.Web.UI.WebControls.TextBox fanctionoption2=(System.Web.UI.WebControls.TextBox)(object)((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[2].FindControl(fanctionid+"_other");
                                fanctionstring2="in_lanvoza_goodsexpselect";
                                
                                // The blank item added with value -1 stands for the free-text
                                // choice, so the "_other" box text is stored with
                                // goodstableselectid -1.
                                if(fanctionoption.SelectedValue=="-1") //其它值
                                {
                                    s.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+extid+","+sqlstring+","+fanctionid+",-1,'"+sqlquote(fanctionoption2.Text.Trim())+"')");
                                }
                                else
                                {
                                    s.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+extid+","+sqlstring+","+fanctionid+","+fanctionoption.SelectedValue+",'"+sqlquote(fanctionoption.SelectedItem.Text.Trim())+"')");
                                }
                            }
                            else if(fanctiontype2=="2")
                            {
                                fanctionstring2="in_lanvoza_goodsexpselect";
                                System.Web.UI.WebControls.CheckBoxList fancCheckBoxOption=(System.Web.UI.WebControls.CheckBoxList)(object)((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[2].FindControl(fanctionid);
                                System.Web.UI.WebControls.TextBox fancCheckBoxOption2=(System.Web.UI.WebControls.TextBox)(object)((System.Web.UI.WebControls.TableRow)DataGrid1.Items[i]).Cells[2].FindControl(fanctionid+"_other");
                                // Each checked item gives one row. A non-empty "_other" box adds
                                // one more row with id -1.
                                for(int z=0;z<fancCheckBoxOption.Items.Count;z++)
                                {
                                    if(fancCheckBoxOption.Items[z].Selected)
                                        s.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+extid+","+sqlstring+","+fanctionid+","+fancCheckBoxOption.Items[z].Value+",'"+sqlquote(fancCheckBoxOption.Items[z].Text.Trim())+"')");
                                }
                                if(fancCheckBoxOption2.Text.Trim()!="")
                                {
                                    s.fanctiondatabase("insert into lanvoza_goodsExpselect (classtypeid,goodsid,goodstableid,goodstableselectid,thevalue) values ("+extid+","+sqlstring+","+fanctionid+",-1,'"+sqlquote(fancCheckBoxOption2.Text.Trim())+"')");
                                }
                            }

                            if(i==DataGrid1.Items.Count-1)
                                insertsql+="'"+fanctionstring2+"'";
                            else 
                                insertsql+="'"+fanctionstring2+"',";
                        }
                        insertsql+=")";
                        string sqlresult=s.fanctiondatabase(insertsql);
                        // fanctiondatabase returns "ok" on success. Any other text is shown
                        // together with the failing SQL.
                        if(sqlresult!="ok")
                        {
                            Label1.Visible=true;
                            Label1.Text="在添加扩展属性到数据库中时出现以下错误："+sqlresult+"<br>"+insertsql;
                            return;
                        }
                        else
                        {
                            // The stone id here comes from Session["stoneid"], not from the
                            // stoneid field, and Redirect with true ends the response.
                            if(inputtype==1)
                            {
                                //隐藏此商品题
                                s.fanctiondatabase("update lanvoza_goods set visible=0 where goodsid="+sqlstring);
                                //为此商品题添加固有的值
                                s.fanctiondatabase("insert into LANVOZA_stonegoods (stoneid,goodsid) values ("+Session["stoneid"].ToString()+","+sqlstring+")");
                                Response.Redirect("addgoods3.aspx?goodsid="+sqlstring ,true);
                            }
                            else
                            {
                                Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri("添加新商品成功!","addgoods2.aspx?typeid="+goodstype1_v.ToString()+"&type="+goodstype1));
                                Response.End();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // If no field names come back while the grid has rows, the reader is
                        // closed and the method ends without a message.
                        lr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Has no body. goodstype2 has AutoPostBack turned off on first load.
        /// </summary>
        private void goodstype2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows either the member-price input or the ratio input, each with its label and
        /// validators. This matches the branch Button1_Click takes on the same selected value.
        /// </summary>
        private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(RadioButtonList1.SelectedItem.Value=="0")
            {
                goodsadio.Visible=false;
                goodsadiolabel.Visible=false;
                goodsadiov1.Visible=false;
                goodsmoney2.Visible=true;
                goodsmoney2v1.Visible=true;
                goodsmoney2v2.Visible=true;
                goodsmoney2label.Visible=true;
            }
            else
            {
                goodsmoney2.Visible=false;
                goodsmoney2v1.Visible=false;
                goodsmoney2v2.Visible=false;
                goodsmoney2label.Visible=false;
                goodsadio.Visible=true;
                goodsadiolabel.Visible=true;
                goodsadiov1.Visible=true;
            }
        }

        /// <summary>
        /// Builds the field controls for data rows only, choosing by fieldtype and, for varchar, by
        /// type. The text box ID is the field id; select types rename it to id+"_other", and the
        /// select list takes the bare id instead. Button1_Click and addnewselectbutton_Command
        /// depend on these IDs.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem )
            {
                DataRowView drv=(DataRowView)e.Item.DataItem;
                System.Web.UI.WebControls.TextBox boxtext=new System.Web.UI.WebControls.TextBox();
                boxtext.ID=drv["id"].ToString();//设置控件名称

                // A RegularExpressionValidator must match the whole input and passes empty input.
                // So "\d{0,9}" accepts "" and "123456789", "[^']{0,}" rejects any text containing
                // an apostrophe, and the float pattern accepts "12.5" but not ".5".
                System.Web.UI.WebControls.RegularExpressionValidator v=new RegularExpressionValidator();
                v.ID=drv["id"].ToString()+"_exp";
                v.Text ="*";

                System.Web.UI.WebControls.HyperLink tt=new HyperLink();
                tt.ID=drv["id"].ToString()+"_editmore";
                // The current query string is appended after "addgoods2.aspx", so the edit page
                // gets the same typeid back in its returnurl. The link is created hidden.
                tt.NavigateUrl="viewfield_edit.aspx?id="+drv["id"].ToString()+"&returnurl=addgoods2.aspx"+this.Request.Url.Query;
                tt.Text="[编辑此属性...]";
                tt.Visible=false;
                switch (drv["fieldtype"].ToString().Trim())
                {
                    case "varchar"://普通文本
                        v.ValidationExpression="[^']{0,}";
                        v.ErrorMessage="扩展属性 "+drv["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
                        // The field's fieldsize value becomes the box's maximum length.
                        boxtext.MaxLength=int.Parse(drv["fieldsize"].ToString());
                        if(drv["type"].ToString()=="0")
                        {
                            e.Item.Cells[2].Controls.Add(boxtext);
                            e.Item.Cells[2].Controls.Add(tt);
                        }
                        else if(drv["type"].ToString()=="1")//下拉数据库选项
                        {
                            DropDownList select=new DropDownList();
                            select.ID=drv["id"].ToString();
                            shop.shopfanction ifan=new shop.shopfanction();
                            // Cell 0 text is the field id, so the options for this field come from
                            // lanvoza_goodstableSelect.
                            DataSet options=ifan.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
                            select.DataTextField="thevalue";
                            select.DataValueField="id";
                            select.DataSource=options;
                            select.DataBind();
                            // A blank item with value -1 is added after the data items.
                            // Button1_Click reads -1 as "use the _other text box".
                            ListItem li=new ListItem("","-1");
                            select.Items.Add(li);

                            TextBox otheroption1=new TextBox();
                            otheroption1.ID=drv["id"].ToString()+"_newselectbox";
                            Button addoption=new Button();
                            addoption.CausesValidation=false;
                            addoption.ID=drv["id"].ToString()+"_newselectbutton";
                            addoption.Text="添加新的选项值";
                            
                            // The row index travels in CommandName and the new-option box ID in
                            // CommandArgument. addnewselectbutton_Command uses them to find the
                            // row and the box. CausesValidation is off, so adding an option does
                            // not trigger form validation.
                            addoption.CommandName=e.Item.ItemIndex.ToString();
                            addoption.CommandArgument=otheroption1.ID;
                            addoption.Command+=new CommandEventHandler(this.addnewselectbutton_Command);
                            
                            Label otherfixlabel=new Label();
                            otherfixlabel.ID=drv["id"].ToString()+"_label";
                            otherfixlabel.Text=":其它值<br>";


                            boxtext.ID=drv["id"].ToString()+"_other";

                            e.Item.Cells[2].Controls.Add(select);
                            e.Item.Cells[2].Controls.Add(boxtext);
                            e.Item.Cells[2].Controls.Add(otherfixlabel);
                            e.Item.Cells[2].Controls.Add(otheroption1);
                            e.Item.Cells[2].Controls.Add(addoption);
                            e.Item.Cells[2].Controls.Add(tt);
                        }
                        else if(drv["type"].ToString()=="2")//复选
                        {
                            CheckBoxList select=new CheckBoxList();
                            select.ID=drv["id"].ToString();
                            shop.shopfanction ifan=new shop.shopfanction();
                            DataSet options=ifan.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+e.Item.Cells[0].Text);
                            select.RepeatDirection=RepeatDirection.Horizontal;
                            select.RepeatColumns=4;
                            select.DataTextField="thevalue";
                            select.DataValueField="id";
                            select.DataSource=options;
                            select.DataBind();

                            TextBox otheroption=new TextBox();
                            otheroption.ID=drv["id"].ToString()+"_newselectbox";
                            Button addoption=new Button();
                            addoption.ID=drv["id"].ToString()+"_newselectbutton";
                            addoption.CausesValidation=false;
                            addoption.Text="添加新的选项值";
                            addoption.CommandName=e.Item.ItemIndex.ToString();
                            addoption.CommandArgument=otheroption.ID;
                            addoption.Command+=new CommandEventHandler(this.addnewselectbutton_Command);

                            Label otherfixlabel=new Label();
                            otherfixlabel.ID=drv["id"].ToString()+"_label";
                            otherfixlabel.Text=":其它值<br>";

                            boxtext.ID=drv["id"].ToString()+"_other";

                            e.Item.Cells[2].Controls.Add(select);
                            e.Item.Cells[2].Controls.Add(boxtext);
                            e.Item.Cells[2].Controls.Add(otherfixlabel);
                            e.Item.Cells[2].Controls.Add(otheroption);
                            e.Item.Cells[2].Controls.Add(addoption);
                            e.Item.Cells[2].Controls.Add(tt);
                        }
                        // For select types this points the apostrophe check at the "_other" box,
                        // because boxtext.ID was changed above.
                        v.ControlToValidate=boxtext.ID;//设置关键属性
                        e.Item.Cells[2].Controls.Add(v);
                        break;

                    case "int":
                        // Up to nine digits, which keeps the value within int range.
                        v.ValidationExpression="\\d{0,9}";
                        v.ControlToValidate=boxtext.ID;
                        v.ErrorMessage="扩展属性 "+drv["fieldnamechina"].ToString()+" 最多允许9位数字";
                        boxtext.MaxLength=9;
                        e.Item.Cells[2].Controls.Add(boxtext);
                        e.Item.Cells[2].Controls.Add(v);
                        e.Item.Cells[2].Controls.Add(tt);
                        break;

                    case "float":
                        v.ValidationExpression="(\\d{1,}|\\d{1,}\\.\\d{1,})$";
                        v.ControlToValidate=boxtext.ID;
                        v.ErrorMessage="扩展属性 "+drv["fieldnamechina"].ToString()+" :请输入正确的浮点数字,如: 1234.56";
                        boxtext.MaxLength=9;
                        e.Item.Cells[2].Controls.Add(boxtext);
                        e.Item.Cells[2].Controls.Add(v);
                        e.Item.Cells[2].Controls.Add(tt);
                        break;

                    case "datetime":
                        // A four-digit year, then a one- or two-digit month and day, as in
                        // 2003-8-8; the numbers are not range-checked.
                        v.ValidationExpression="\\d\\d\\d\\d-\\d{1,2}-\\d{1,2}";
                        v.ControlToValidate=boxtext.ID;
                        v.ErrorMessage="扩展属性 "+drv["fieldnamechina"].ToString()+" :请输入正确的日期格式,如: 2003-8-8";
                        boxtext.MaxLength=10;
                        e.Item.Cells[2].Controls.Add(boxtext);
                        e.Item.Cells[2].Controls.Add(v);
                        e.Item.Cells[2].Controls.Add(tt);
                        break;

                    case "text":
                        v.ValidationExpression="[^']{0,}";
                        v.ErrorMessage="扩展属性 "+drv["fieldnamechina"].ToString()+" 不允许输入 ' 符号";
                        boxtext.TextMode=TextBoxMode.MultiLine;
                        boxtext.Rows =5;
                        boxtext.Width=Unit.Pixel(300);
                        v.ControlToValidate=boxtext.ID;
                        e.Item.Cells[2].Controls.Add(boxtext);
                        e.Item.Cells[2].Controls.Add(v);
                        e.Item.Cells[2].Controls.Add(tt);
                        break;
                    // Unknown field types get no input control in cell 2.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a new option value to a select-type field and refreshes the list in place. Empty
        /// and duplicate values are rejected with a startup alert. On success, the new id is linked
        /// to earlier free-text entries with the same text.
        /// </summary>
        private void addnewselectbutton_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            // Cell 6 holds the field's input type: "1" for a dropdown, "2" for a checkbox list.
            string fuckstring=((System.Web.UI.WebControls.TableRow)DataGrid1.Items[int.Parse(e.CommandName)]).Cells[6].Text.Trim();
            string tableid=((System.Web.UI.WebControls.TableRow)DataGrid1.Items[int.Parse(e.CommandName)]).Cells[0].Text;
            TextBox addnewselectbox=(TextBox)(object)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(e.CommandArgument.ToString());
            string thevalue=addnewselectbox.Text.Trim();
            if(thevalue=="")
            {
                this.Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("新的选项值不能为空!"));
                return;
            }

            shop.shopfanction ifan=new shop.shopfanction();
            // The duplicate check compares the trimmed text for this field only, so the same value
            // may exist under another field.
            if(ifan.fantionCompareEepeat("select id from lanvoza_goodstableSelect where goodstableid="+tableid+" and thevalue='"+sqlquote(thevalue)+"'")==1)
            {
                this.Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在数据库中己有同样的选项值存在,不能重复添加"));
                return;
            }
            // The identity is returned as text. A non-numeric result is treated as an error
            // message and shown.
            string valr=ifan.fantionGetvalue("insert into lanvoza_goodstableSelect (goodstableid,thevalue) values ("+tableid+",'"+sqlquote(thevalue)+"') select @@identity");
            if(!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(valr))
            {
                this.Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+valr ));
                return;
            }
            if(fuckstring=="1")//下拉框
            {
                // Earlier saved "other" entries with the same text and id -1 are repointed to the
                // new option id.
                valr=ifan.fanctiondatabase("update lanvoza_goodsExpselect set goodstableselectid="+valr+" where goodstableselectid=-1 and goodstableid="+tableid+" and thevalue='"+sqlquote(thevalue)+"'");
                if(valr!="ok")
                {
                    this.Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+valr ));
                }
                
                DropDownList addnewselect=(DropDownList)(object)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(tableid);
                // The list is rebound from the database and the -1 blank item is appended again,
                // so the free-text choice stays available.
                DataSet options=ifan.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+tableid );
                addnewselect.DataTextField="thevalue";
                addnewselect.DataValueField="id";
                addnewselect.DataSource=options;
                addnewselect.DataBind();
            
                ListItem li=new ListItem("","-1");
                addnewselect.Items.Add(li);
            }
            else
            {
                if(fuckstring=="2")//多选框
                {
                    // For checkbox lists the linking is left to the stored procedure, which gets
                    // the value, the new id, the main category id and the field id.
                    valr=ifan.fanctiondatabase("Lanvoza_AddNewSelectValue '"+sqlquote(thevalue)+"','"+valr+"','"+goodstype.SelectedItem.Value+"','"+tableid+"'");
                    if(valr!="ok")
                    {
                        this.Page.RegisterStartupScript("err",lanvoza.NET.check.hishopcheck.lanvoza_JS_ISok("在添加新选项值到数据库时出现以下错误:\n"+valr ));
                    }
                    
                    CheckBoxList addnewselect=(CheckBoxList)(object)DataGrid1.Items[int.Parse(e.CommandName)].FindControl(tableid);
                    DataSet options=ifan.fanctiondataset("select id,thevalue from lanvoza_goodstableSelect where goodstableid="+tableid );
                    addnewselect.RepeatDirection=RepeatDirection.Horizontal;
                    addnewselect.RepeatColumns=4;
                    addnewselect.DataTextField="thevalue";
                    addnewselect.DataValueField="id";
                    addnewselect.DataSource=options;
                    addnewselect.DataBind();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals; null is returned unchanged.
        /// For example, "it's" becomes "it''s".
        /// </summary>
        private static string sqlquote(string value)
        {
            return value==null?value:value.Replace("'","''");
        }

        /// <summary>
        /// Both paths are mapped under "../" and expanded with GetFullPath, so ".." segments are
        /// resolved before the prefix test. The separator is added so that a sibling such as
        /// "ProductPicX" does not match. The test ignores case, and any mapping exception gives
        /// false. For example, "upimages/ProductPic/TEMP/a.jpg" passes and
        /// "upimages/ProductPic/../x.jpg" fails.
        /// </summary>
        private bool isinfolder(string relpath, string folder)
        {
            string sep=System.IO.Path.DirectorySeparatorChar.ToString();
            string basepath=System.IO.Path.GetFullPath(Server.MapPath("../"+folder));
            if(!basepath.EndsWith(sep))
                basepath+=sep;
            string full;
            try
            {
                full=System.IO.Path.GetFullPath(Server.MapPath("../"+relpath));
            }
            catch
            {
                return false;
            }
            return full.StartsWith(basepath,StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region 
        /// <summary>
        /// Uploads the small image into TEMP. A result that starts with "upimages" is the saved
        /// path and fills goodsimages; any other result is shown as an error.
        /// </summary>
        private void upsoft_ServerClick(object sender, System.EventArgs e)
        {
            tables.ctables l=new tables.ctables();
            string filename=l.upimage (File2,"flash","upimages/ProductPic/TEMP/",false);
            if(filename.Substring(0,8)=="upimages")
            {
                goodsimages.Text=filename;
                viewimage.Text="<a href='../"+filename+"' target='_blank'>查看图片</a>";
            }
            else
            {
                Label1.Visible=true;
                Label1.Text="商品图片(小图)："+filename;
            }
        }
 
        /// <summary>
        /// Same as the small-image upload, but the result goes to goodsbigimage and viewimage2.
        /// </summary>
        private void upbigimages_ServerClick(object sender, System.EventArgs e)
        {
            tables.ctables l=new tables.ctables();
            string filename=l.upimage (File2,"flash","upimages/ProductPic/TEMP/",false);
            if(filename.Substring(0,8)=="upimages")
            {
                goodsbigimage.Text=filename;
                viewimage2.Text="<a href='../"+filename+"' target='_blank'>查看图片</a>";
            }
            else
            {
                Label1.Visible=true;
                Label1.Text="商品图片(大图)："+filename;
            }
        }
 
        /// <summary>
        /// Rebinds the extra-image grid from the files currently in TEMP1.
        /// </summary>
        private void bindmoreimageslist()
        {
            tables.ctables l=new tables.ctables();
            moreimageslist.DataSource=l.lanvoza_GetDirlist("upimages/ProductPic/TEMP1");
            moreimageslist.DataBind();
        }

        /// <summary>
        /// Uploads into TEMP1 and then relists the folder, so the grid shows every file there.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            tables.ctables l=new tables.ctables();
            string filename=l.upimage (File2,"flash","upimages/ProductPic/TEMP1/",false);

            bindmoreimageslist();
        }

        /// <summary>
        /// Deletes the file whose path is in cell 0, then relists TEMP1 so the grid matches the
        /// folder.
        /// </summary>
        private void moreimageslist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            System.IO.File.Delete(((System.Web.UI.WebControls.TableRow)e.Item).Cells[0].Text);
            bindmoreimageslist();
        }

        /// <summary>
        /// Index 0 shows the plain text box and hides the editor; any other index does the reverse.
        /// Button1_Click picks its text source by the same index.
        /// </summary>
        private void goodstextinputtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(goodstextinputtype.SelectedIndex==0)
            {
                CreatHtmlnow1.Visible=false;
                goodstext2.Visible=true;
            }
            else
            {
                CreatHtmlnow1.Visible=true;
                goodstext2.Visible=false;
            }     
        }

        /// <summary>
        /// Writes a 1-based ordinal label into cell 1, so item index 0 is shown as image 1.
        /// </summary>
        private void moreimageslist_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if((e.Item.ItemType == ListItemType.Item ) || (e.Item.ItemType == ListItemType.AlternatingItem ))
            {
                ((System.Web.UI.WebControls.TableRow)e.Item).Cells[1].Text="第"+(e.Item.ItemIndex+1)+"张图";
            }
        }
        #endregion
	
        #region 公共属性改写
        /// <summary>
        /// Stores the mode read by Button1_Click after the extension insert succeeds.
        /// </summary>
        public int setinputtype
        {
            get
            {
                return inputtype;
            }
            set
            {
                inputtype=value;
            }
        }

        /// <summary>
        /// The value is put into the product INSERT without quotes.
        /// </summary>
        public string setstoneid
        {
            get
            {
                return stoneid;
            }
            set
            {
                stoneid=value;
            }
        }
        #endregion
    }
}
