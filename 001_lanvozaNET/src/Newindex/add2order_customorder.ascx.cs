/*
 * Renders the shop's custom order options on the order page. Each visible row of
 * lanvoza_customorder becomes an item of DataList1, and DataList1_ItemDataBound fills that item
 * with a check box list or a radio button list of its choices from lanvoza_customorderXX.
 * getbaianddefault adds each choice's price, preselects defaults, and can add a text input with a
 * required-field marker; the registration script for those markers is gathered in thejs and
 * emitted by Page_Load after binding. Binding happens only on the first request, and on postback
 * lanvoza_get_selectcustomorderid reads the checked choices back into a DataTable of id, entered
 * text and isbai. fangxiang2, listnum2, imagewidth and imageheight take effect only if set before
 * that first bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check ;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///		add2order_customorder 的摘要说明。
	/// </summary>
    public class add2order_customorder : System.Web.UI.UserControl
    {
        /// <summary>
        /// One item per option group. FindControl looks up check1 and radio1 in each item, and the
        /// code skips whichever is absent.
        /// </summary>
        protected System.Web.UI.WebControls.DataList DataList1;

        /// <summary>
        /// Database helper used for every query in this control.
        /// </summary>
        private shopfanction myshop = new shopfanction();

        /// <summary>
        /// Choices of the group currently being bound. It is reassigned for each DataList item and
        /// passed to getbaianddefault for price and default lookups.
        /// </summary>
        private DataSet myset2;
        /// <summary>
        /// Scratch references to the list control of the item currently being bound or read.
        /// </summary>
        private RadioButtonList myradio;
        private CheckBoxList mycheck;

        /// <summary>
        /// Direction (1 means vertical, any other value horizontal) and column count applied to the
        /// inner choice lists. Both are 0 unless set.
        /// </summary>
        private int _fangxiang2 = 0;
        private int _listnum2 = 0;
        /// <summary>
        /// Pixel size written into the image tags of choices that have a picture. It is 60 by 60
        /// unless imagewidth or imageheight is set first.
        /// </summary>
        private uint _imagewidth=60;
        private uint _imageheight=60;

        /// <summary>
        /// Result table for lanvoza_get_selectcustomorderid. Columns are added in Page_Load and
        /// rows in getselectvalue.
        /// </summary>
        private DataTable mytable = new DataTable();
        private DataRow[] myrows;

        /// <summary>
        /// Client script collected during binding. Each required text input appends one statement
        /// that registers its marker span in Page_Validators.
        /// </summary>
        private string thejs = "";
        
        #region 页面所用变量的申明
        #endregion

        #region 页面所有控件的初始化默认值和变量的赋值
        //窗体装载
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Columns of the returned selection: choice id, text typed for the choice, and isbai.
            // The table is a new instance with each control instance, so the columns are added
            // once per request.
            mytable.Columns.Add("id",System.Type.GetType("System.Int32"));
            mytable.Columns.Add("thevalue", System.Type.GetType("System.String"));
            mytable.Columns.Add("isbai", System.Type.GetType("System.Boolean"));

            //只在第一次时装载
            if (!Page.IsPostBack)
            {
                //装载自定义选项卡的名称
                DataSet myset = myshop.fanctiondataset("select * from lanvoza_customorder where visible=1");
                // DataBind raises DataList1_ItemDataBound for each group, and that is what fills
                // thejs. The thejs check therefore has to follow the bind.
                DataList1.DataSource = myset;
                DataList1.DataBind();
                //如果有附加的客户端验证代码，则添加验证函数
                if (thejs != "")
                {
                    // Postbacks skip binding, so thejs is filled and this block is registered only
                    // on the first request.
                    this.Page.RegisterStartupScript("thejs", "<script language=\"javascript\" type=\"text/javascript\">" + thejs + "</script>");
                }

                //添加增加选项卡的验证函数
                this.Page.RegisterStartupScript("theradio", "<script language=\"javascript\" type=\"text/javascript\">\r\nfunction selectverify(selectname)\r\n"
                    + "{\r\n\tfor(i=0;i<document.all[selectname.name].lenght;i++)\r\n\t{\r\n\t\tif (selectname[i].chacked)"
                    + "\r\n\t\t{\r\n\t\t\t//表示选中\r\n\t\t\tdocument.all[\"add2order_customorder_vali_\"+selectname[i].value].enabled=\"True\";"
                    + "\r\n\t\t}\t\t\r\n\t\telse\r\n\t\t{\r\n\t\t\tdocument.all[\"add2order_customorder_vali_\"+selectname[i].value].enabled=\"False\";"
                    + "\t\t\t\r\n\t\t}\r\n\t}\r\n}\r\n</script>");
            }
        }

        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches the Load and ItemDataBound handlers. Without it neither
        /// Page_Load nor the per-item binding would run.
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
            this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        //在绑定到数据源前绑定子子列表数据
        private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
        {
            // Header, footer and separator items carry no data row, so only Item and
            // AlternatingItem are filled.
            if (e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item )
            {
                DataRowView myrowview = (DataRowView)e.Item.DataItem;
                // The display text is built in SQL. If theimages is empty, thevalue2 is thevalue
                // alone. Otherwise it is an image tag sized by _imagewidth and _imageheight with
                // src under the application root, then a space and thevalue; e.g. 'a.gif' at root
                // '/' gives '<image width=60 height=60 src=/a.gif> Red'.
                myset2 = myshop.fanctiondataset("select id,CASE theimages WHEN '' THEN thevalue ELSE '<image width=" + _imagewidth + " height=" + _imageheight + " src=" + ResolveUrl("~/") + "'+theimages+'> '+thevalue END as thevalue2,isbai,themoney,thedefault,isuserinput,userinputbiaoti,userinputisnull from lanvoza_customorderXX  where customorderid=" + myrowview["id"].ToString());
                // When selecttype is true the group becomes a check box list, which allows several
                // choices; when false it becomes a radio button list, which allows one.
                if ((bool)myrowview["selecttype"] == true)
                {
                    if (e.Item.FindControl("check1") != null)
                    {
                        mycheck = (CheckBoxList)e.Item.FindControl("check1");

                        mycheck.DataTextField = "thevalue2";
                        mycheck.DataValueField = "id";
                        mycheck.DataSource = myset2;
                        mycheck.DataBind();
                        // The list is made visible here. lanvoza_get_selectcustomorderid reads
                        // only visible lists, so a list left hidden contributes no choices.
                        mycheck.Visible = true;

                        foreach (ListItem myitem in mycheck.Items)
                        {
                            // This runs after DataBind, so each item's Value already holds the
                            // choice id used to find its row.
                            getbaianddefault(myitem, myset2);
                            // selectverify is the client function registered in Page_Load. It
                            // looks up spans named add2order_customorder_vali_ plus the item
                            // value, which are the ids getbaianddefault writes.
                            myitem.Attributes.Add("onclick", "selectverify(this)");
                        }
                        // A fangxiang2 of 1 stacks the choices vertically; any other value lays
                        // them out horizontally.
                        if (fangxiang2 == 1)
                        {
                            mycheck.RepeatDirection = RepeatDirection.Vertical;
                        }
                        else
                        {
                            mycheck.RepeatDirection = RepeatDirection.Horizontal;
                        }
                        mycheck.RepeatColumns = listnum2;
                    }
                }
                else
                {
                    if (e.Item.FindControl("radio1") != null)
                    {
                        myradio = (RadioButtonList)e.Item.FindControl("radio1");
                        myradio.DataTextField = "thevalue2";
                        myradio.DataValueField = "id";
                        myradio.DataSource = myset2;
                        myradio.DataBind();
                        myradio.Visible = true;

                        foreach (ListItem myitem in myradio.Items)
                        {
                            // Radio choices get the same price, default and input decoration as
                            // check box choices.
                            getbaianddefault(myitem, myset2);
                            myitem.Attributes.Add("onclick", "return confirm('aaaa');");
                            myitem.Attributes.Add("ssss", "sdfs");
                        }
                        if (fangxiang2 == 1)
                        {
                            myradio.RepeatDirection = RepeatDirection.Vertical;
                        }
                        else
                        {
                            myradio.RepeatDirection = RepeatDirection.Horizontal;
                        }
                        myradio.RepeatColumns = listnum2;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the choice's row in myset by id and preselects the item when thedefault is true.
        /// It then appends the price, and optionally a text input with a required-field marker, to
        /// the item's Text as HTML.
        /// </summary>
        private void getbaianddefault(ListItem myitem, DataSet myset)
        {
            // The filter uses the id taken from the item value. If no row matches, the item is
            // left unchanged.
            myrows = myset.Tables[0].Select("id=" + myitem.Value);
            if (myrows.Length > 0)
            {
                if ((bool)myrows[0]["thedefault"] == true)
                {
                    // Selection is set before the marker span is built, so a default choice gets
                    // its marker enabled.
                    myitem.Selected = true;
                }
                if ((bool)myrows[0]["isbai"] == true)
                {
                    // When isbai is true, themoney is shown as a percentage, e.g. 5 becomes
                    // "5.00%". Otherwise it is formatted as currency in the current culture.
                    myitem.Text = myitem.Text + "(<font class='goodsmoney2'>" + ((decimal)myrows[0]["themoney"]).ToString(".00") + "%</font>)";
                }
                else
                {
                    myitem.Text = myitem.Text + "(<font class='goodsmoney2'>" + ((decimal)myrows[0]["themoney"]).ToString("C") + "</font>)";
                }
                //增加自定义文本框--------------------------------------
                if ((bool)myrows[0]["isuserinput"] == true)
                {
                    // The input is named input_ plus the choice id. getselectvalue reads it back
                    // from Request.Form under that name.
                    myitem.Text = myitem.Text + " "
                        + myrows[0]["userinputbiaoti"]
                        + ": <input type=\"text\" name=\"input_" + myrows[0]["id"].ToString()
                        + "\" id=\"input_" + myrows[0]["id"].ToString() + "\">";
                    //如果非空，则添加验证代码

                    if ((bool)myrows[0]["userinputisnull"] != true)
                    {
                        // The span carries the attributes of an ASP.NET client validator:
                        // controltovalidate, evaluationfunction
                        // RequiredFieldValidatorEvaluateIsValid, initialvalue and enabled. Its
                        // enabled value renders as True or False from the item's selection.
                        myitem.Text = myitem.Text + "<span id=\"add2order_customorder_vali_" + myitem.Value
                            + "\" controltovalidate=\"input_" + myrows[0]["id"].ToString() + "\" errormessage=\""
                            + myrows[0]["userinputbiaoti"] + "不能为空\" evaluationfunction=\"RequiredFieldValidatorEvaluateIsValid\" initialvalue=\"\" enabled=\"" + myitem.Selected + "\" style=\"color:Red;visibility:hidden;\">*</span>";
                        // Adding the span to Page_Validators is what makes client validation check
                        // it. These statements build up in thejs until Page_Load emits them.
                        thejs = thejs + "Page_Validators[Page_Validators.length]=document.all[\"add2order_customorder_vali_" + myitem.Value + "\"];";
                    }

                }

             }
        }
        //设置或者获取方向
        public int fangxiang
        {
            // Sets the layout of DataList1 itself: 1 means vertical, any other value horizontal.
            set
            {
                if (value == 1)
                {
                    this.DataList1.RepeatDirection = RepeatDirection.Vertical;
                }
                else
                {
                    this.DataList1.RepeatDirection = RepeatDirection.Horizontal;
                }
            }
        }

        //设置列数
        public int listnum
        {
            get
            {
                // Column count of DataList1 itself, not of the inner choice lists.
                return this.DataList1.RepeatColumns;
            }
            set
            {
                this.DataList1.RepeatColumns = value;
            }
        }
        /// <summary>
        /// Read in DataList1_ItemDataBound, so it must be set before the first-request bind.
        /// </summary>
        public int fangxiang2
        {
            get
            {
                return _fangxiang2;
            }
            set
            {
                _fangxiang2 = value;
            }
        }
        public int listnum2
        {
            get
            {
                return _listnum2;
            }
            set
            {
                _listnum2 = value;
            }
        }
        #region
        //设置和获取保存选择的ID值的dataset的数据
        public DataTable lanvoza_get_selectcustomorderid()
        {
           
            // Walks every group item and passes each choice of a visible list to getselectvalue,
            // which keeps only selected ones, then returns mytable. mytable is not cleared, so a
            // second call in the same request appends the same rows again.
            foreach (DataListItem myitem in DataList1.Items)
            {
              
                if (myitem.ItemType == ListItemType.Item || myitem.ItemType == ListItemType.AlternatingItem)
                {
                    //当前项为子列表
                    if (myitem.FindControl("radio1") != null)
                    {
                        myradio = (RadioButtonList)myitem.FindControl("radio1");
                        if (myradio.Visible == true)
                        {
                            foreach (ListItem mylist2 in myradio.Items)
                            {
                                getselectvalue(mylist2);
                            }
                        }
                    }
                    if (myitem.FindControl("check1") != null)
                    {
                        mycheck = (CheckBoxList)myitem.FindControl("check1");
                        if (mycheck.Visible == true)
                        {
                            foreach (ListItem mylist2 in mycheck.Items)
                            {
                                getselectvalue(mylist2);
                            }
                        }
                    }
                }
            }
          
             return mytable;
        }
        private void getselectvalue(ListItem myitem)
        {
            if (myitem.Selected == true)
            {
                DataRow mynewrow = mytable.NewRow();
                // Item values are choice ids, so they parse as int.
                mynewrow[0] = int.Parse(myitem.Value);
                // A choice without a text input posts nothing under its name, so its thevalue
                // column stays DBNull.
                if (Request.Form["input_" + myitem.Value] != null)
                {
                    mynewrow[1] = Request.Form["input_" + myitem.Value];
                }
                // isbai is read from the database because myset2 is filled only during the
                // first-request bind.
                mynewrow[2] = myshop.fantionGetvalue_object("select isbai from lanvoza_customorderXX where id=" + myitem.Value);
                mytable.Rows.Add(mynewrow);
            }
        }
        #endregion

        //设置图片高度和宽度
        public uint imagewidth
        {
            // Used only when the choice lists are bound, so it must be set before Page_Load on the
            // first request.
            set
            {
                this._imagewidth = value;
            }
        }
        public uint imageheight
        {
            set 
            {
                this._imageheight = value;
            }
        }
    }
}
