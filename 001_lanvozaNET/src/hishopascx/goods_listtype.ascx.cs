 /*
  * Renders a list of goods in one of twelve numbered layouts inside an ASP.NET user control. The
  * host sets the layout number, the items per row and either SQL text or a DataSet, then calls
  * lanvoza_bind_list. Non-null SQL text is run through shopfanction; otherwise the DataSet is
  * used. Layouts 1 to 7, 11 and 12 bind a single DataList, and for all of them except 11 an
  * ItemDataBound handler fills each item's name and, depending on the layout, its price and
  * shortened text. Layouts 8 to 10 show one or two featured goods in fixed controls and list the
  * remaining rows beneath them. Two static strings hold the cart image and the discount icon, and
  * every instance shares them.
  */
 using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
using lanvoza.NET.tables;

using System.Resources;

namespace lanvoza.NET.hishopascx
{
  /// <summary>
  ///	商品列表模板
  ///	使用方法：
  ///	<OBJECT id="Goods_list1" codeBase="hishopascx/goods_listtype.ascx" height="0" width="0" VIEWASTEXT classid=clsid:<CLASSALLID>
  ///	VIEWASTEXT> <PARAM NAME="listnum" VALUE=""> <PARAM NAME="listrownum" VALUE=""> <PARAM NAME="strsql" VALUE="">
  ///	<PARAM NAME="myset" VALUE=""> </OBJECT> 主要参数... listnum: listnum为模板编号
  ///	1一排4格式(DataList1:文本,序号,适合2排以上显示) 2 2排3格式(DataList2简介,文本,序号,3格并列显示,适合2排显示)
  ///	3 2排2格，一格包上下2格（文本,适合1排显示) 4 2排2格式(DataList4简介,文本,序号，左1右1显示,适合1排显示)
  ///	5 左1，右3列(文本,序号,适合2行显示) 6 2排1格式(DataList6简介,文本,序号,1格上下排列显示,适合1排显示)
  ///	7 2格排一格排列(Datalist7简介,序号,2格并列显示,适合2排显示);
  ///	8 1格无显示(无显示,适合1排显示) 9 1格横排，显示图片，连接地址，简介，文本 10 3格横排，显示图片，连接地址，简介，文本
  ///	listrownum:lustrownum为每排列数 strsql: strsql为从数据库读取数据的SQL语句 myset:myset为传入要显示数据集
  ///</summary>
  public abstract class goods_listtype : System.Web.UI.UserControl
  {
      /// <summary>
      /// Supplies display strings such as the cart link text and the second-price label from the
      /// goods_listtype_lanvoza resources in this assembly. GetString returns null for a key that
      /// is not there.
      /// </summary>
      protected ResourceManager rm = new ResourceManager("lanvoza.NET.hishopascx.goods_listtype_lanvoza", typeof(goods_listtype).Assembly);
      
    /// <summary>
    /// Loading binds nothing here. The data is supplied and bound only through lanvoza_bind_list.
    /// </summary>
    private void Page_Load(object sender, System.EventArgs e)
    {
      // 在此处放置用户代码以初始化页面
    }
    #region 参数 

    protected System.Web.UI.WebControls.DataList DataList_1;
    protected System.Web.UI.WebControls.DataList DataList_2;
    protected System.Web.UI.WebControls.DataList Datalist_3;
    protected System.Web.UI.WebControls.DataList Datalist_4;
    protected System.Web.UI.WebControls.DataList Datalist_5;
    protected System.Web.UI.WebControls.DataList Datalist_7;
    protected System.Web.UI.WebControls.DataList Datalist_6;
    /// <summary>
    /// Panel for layout 8. It is made visible only when the data holds at least one row.
    /// </summary>
    protected System.Web.UI.WebControls.Panel Datalist_8;
    protected System.Web.UI.WebControls.DataList _datalist1;
    protected System.Web.UI.WebControls.Label _goodstext1;
    protected System.Web.UI.WebControls.DataList _datalist2;
    protected System.Web.UI.WebControls.Label _goodstext2;
    protected System.Web.UI.WebControls.HyperLink _hyperlink1;
    protected System.Web.UI.WebControls.Panel Datalist_9;
    private int listnum = 0;//模版ID
    private int listrownum = 0;//一排显示数量
    protected System.Web.UI.WebControls.HyperLink _goodsname1;
    protected System.Web.UI.WebControls.HyperLink _goodsname2;
    /// <summary>
    /// Query text run by lanvoza_bind_list; when it is null, the DataSet in myset is used instead.
    /// Every ItemDataBound handler tests it again to choose how to read each item, so it must keep
    /// the same value from the switch through the binding events.
    /// </summary>
    private string strsql;
    protected System.Web.UI.WebControls.Label _goodsmoney2;
    protected System.Web.UI.WebControls.Label _goodsmoney2_1;
    protected System.Web.UI.WebControls.Label _goodsmoney;
    protected System.Web.UI.WebControls.Label _goodsmoney_1;
    protected System.Web.UI.HtmlControls.HtmlImage IMG2;
    protected System.Web.UI.HtmlControls.HtmlImage IMG1;
    /// <summary>
    /// Rows to show when strsql is null. Layouts 8 to 10 overwrite it with the query result when
    /// strsql is set, and they change row states on it while binding.
    /// </summary>
    private System.Data.DataSet myset;
    protected System.Web.UI.WebControls.DataList _datalist3;
    protected System.Web.UI.WebControls.HyperLink _goodsname3;
    protected System.Web.UI.WebControls.Label _goodsmoney_2;
    protected System.Web.UI.WebControls.Label _goodsmoney2_2;
    protected System.Web.UI.WebControls.Label _goodstext3;
    protected System.Web.UI.WebControls.HyperLink _goodsname4;
    protected System.Web.UI.WebControls.Label _goodsmoney_3;
    protected System.Web.UI.WebControls.Label _goodsmoney2_3;
    protected System.Web.UI.WebControls.Label _goodstext4;
    protected System.Web.UI.HtmlControls.HtmlImage IMG3;
    protected System.Web.UI.HtmlControls.HtmlImage IMG4;
    /// <summary>
    /// Table holding the second featured item of layout 10. It is hidden when the data has fewer
    /// than two rows.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTable Table7;
      protected System.Web.UI.WebControls.Panel Datalist_10;
      protected System.Web.UI.WebControls.DataList Datalist_info_1;
      /// <summary>
      /// Because this field is static, one value is shared by every instance of this control in the
      /// application domain, not per page or request.
      /// </summary>
      private static string add2gwcimages="";
    protected System.Web.UI.WebControls.DataList DataList_11;
    private static string iconyouhui="";
    protected System.Web.UI.WebControls.HyperLink _hyperlink2;
    protected System.Web.UI.WebControls.HyperLink _hyperlink3;
    protected System.Web.UI.WebControls.HyperLink _hyperlink4;
    /// <summary>
    /// Label for the second price. lanvoza_bind_list fills it before any list is bound, so the
    /// handlers that use it as a prefix see the configured text or the resource text.
    /// </summary>
    protected string goodsmoney2name; 
    #endregion
    #region 属性
     ///<summary>
    ///模版设置
     ///</summary>
    public string setlistnum
    {
      get
      {
        return listnum.ToString();
      }


      // Non-numeric text falls back to 0, which matches no case in lanvoza_bind_list, so no list
      // is shown and only the final rebind runs. For example, "abc" gives 0, while "3" selects
      // layout 3.
      set
      {
        if (hishopcheck.hishopcheck_isnum(value))
          listnum = Convert.ToInt32(hishopcheck.hishopconver_Uint2int(value));
        else
          listnum = 0;
      }
    }
    ///<summary>
    ///一排显示数量
    ///</summary>
    public string setlistrownum
    {
      get
      {
        return listrownum.ToString();
      }


      // Non-numeric text also gives 0. Assigned to RepeatColumns, 0 sets no column limit, so the
      // DataList places all items in one row or one column, depending on its RepeatDirection.
      set
      {
        if (hishopcheck.hishopcheck_isnum(value))
          listrownum = Convert.ToInt32(hishopcheck.hishopconver_Uint2int(value));
        else
          listrownum = 0;
      }
    }
    ///<summary>
    ///SQL语句
    ///</summary>
    public string setstrsql
    {
      get
      {
        return strsql;
      }
      // Only null selects the DataSet path. An empty string counts as set and is passed to the
      // query helpers.
      set
      {
        strsql = value;
      }
    }
    ///<summary>
    ///数据集
    ///</summary>
    public DataSet setmyset
    {
      // setmyset and lanvoza_set_dataset write the same field, so whichever is set last wins. The
      // DataSet is used only when setstrsql is left null.
      set
      {
        myset = value;
      }
    }
    ///<summary>
    ///数据集(版本控件传入)
    ///</summary>
    public DataSet lanvoza_set_dataset
    {
      set
      {
        myset = value;
      }
    }
    /// <summary>
    /// Static, like the field it wraps. lanvoza_bind_list replaces the value with the resolved URL,
    /// so later reads return the resolved form.
    /// </summary>
    public static string theadd2gwcimages
    {
        get
        {
            return add2gwcimages;
        }

        set
        {
            add2gwcimages = value;
        }
    }
    /// <summary>
    /// Write-only. The icon string is handed to lanvoza_Getgoodsyouhui for the featured goods and
    /// for every list item.
    /// </summary>
    public static string lanvoza_set_icon_iconyouhui
    {
        set
        {
            iconyouhui = value;
        }
    }
    #endregion

     //绑定数据
    public void lanvoza_bind_list()
    {
        // A configured second-price label takes priority; a null or empty setting falls back to
        // the resource string. The configuration lookup runs up to three times in this statement.
        if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name") == null || hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name")=="")
        {
            this.goodsmoney2name = rm.GetString("goodsmoney2");
        }
        else
        {
            this.goodsmoney2name = hishopwebconfig.lanvoza_static_Gethishopwebconfig("goodsmoney2name");
        }
        // An empty image setting is left as it is, so the four cart links get an empty ImageUrl
        // and show their text. A non-empty setting is resolved against this control's location and
        // written back into the shared static field.
        if (goods_listtype.add2gwcimages != "")
        {
            goods_listtype.add2gwcimages = base.ResolveUrl(goods_listtype.add2gwcimages);
        }
        // All four cart links are labelled on every call, whatever the layout, so these four
        // controls must exist for every listnum value.
        this._hyperlink1.Text = rm.GetString("add2gwc");
        this._hyperlink2.Text = rm.GetString("add2gwc");
        this._hyperlink3.Text = rm.GetString("add2gwc");
        this._hyperlink4.Text = rm.GetString("add2gwc");
        this._hyperlink1.ImageUrl =goods_listtype.add2gwcimages;
        this._hyperlink2.ImageUrl = goods_listtype.add2gwcimages;
        this._hyperlink3.ImageUrl = goods_listtype.add2gwcimages;
        this._hyperlink4.ImageUrl = goods_listtype.add2gwcimages;

    // Holds the reader for the SQL path of the single-list layouts. Each branch closes it right
    // after DataBind, because the DataList reads every row during that call.
    System.Data.SqlClient.SqlDataReader myread;
    shopfanction myfc = new shopfanction();
      string sstrmoneys = "";
    // Values outside 1 to 12, including the 0 produced by invalid input, match no case and fall
    // through to the final rebind.
    switch (listnum)
    {
   
      // A DataSet with no DataMember binds its first table, so each item's DataItem is a
      // DataRowView. That is the type the strsql == null branch of DataList_1_ItemDataBound casts
      // to.
      case 1:
        DataList_1.RepeatColumns = listrownum;
        if (strsql == null)
        {
          DataList_1.Visible = true;
          // If myset was never set, this binds a null source and the list shows no items.
          DataList_1.DataSource = myset;
          DataList_1.DataBind();
        }
        else
        {
          // When bound through a reader, each item's DataItem is a DbDataRecord, which matches the
          // else branch of the handler. The reader is closed right after binding and is not used
          // again.
          myread = myfc.fanctiondatareader(strsql);
          DataList_1.Visible = true;
          DataList_1.DataSource = myread;
          DataList_1.DataBind();
          myread.Close();
        }
        break;
      case 2:
        DataList_2.RepeatColumns = listrownum;
        if (strsql == null)
        {
          DataList_2.Visible = true;
          // Binding the first table's DefaultView gives the same DataRowView items as binding the
          // DataSet. Here, however, a null myset throws on the Tables access instead of giving an
          // empty list.
          DataList_2.DataSource = myset.Tables[0].DefaultView;
          DataList_2.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          DataList_2.Visible = true;
          DataList_2.DataSource = myread;
          DataList_2.DataBind();
          myread.Close();
        }
        break;
      case 3:
        Datalist_3.RepeatColumns = listrownum;
        if (strsql == null)
        {
          Datalist_3.Visible = true;
          Datalist_3.DataSource = myset;
          Datalist_3.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          Datalist_3.Visible = true;
          Datalist_3.DataSource = myread;
          Datalist_3.DataBind();
          myread.Close();
        }
        break;
      case 4:
        Datalist_4.RepeatColumns = listrownum;
        if (strsql == null)
        {
          Datalist_4.Visible = true;
          Datalist_4.DataSource = myset;
          Datalist_4.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          Datalist_4.Visible = true;
          Datalist_4.DataSource = myread;
          Datalist_4.DataBind();
          myread.Close();
        }
        break;
      case 5:
        Datalist_5.RepeatColumns = listrownum;
        if (strsql == null)
        {
          Datalist_5.Visible = true;
          Datalist_5.DataSource = myset;
          Datalist_5.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          Datalist_5.Visible = true;
          Datalist_5.DataSource = myread;
          Datalist_5.DataBind();
          myread.Close();
        }
        break;
      case 6:
        Datalist_6.RepeatColumns = listrownum;
        if (strsql == null)
        {
          Datalist_6.Visible = true;
          Datalist_6.DataSource = myset;
          Datalist_6.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          Datalist_6.Visible = true;
          Datalist_6.DataSource = myread;
          Datalist_6.DataBind();
          myread.Close();
        }
        break;
      case 7:
        Datalist_7.RepeatColumns = listrownum;
        if (strsql == null)
        {
          Datalist_7.Visible = true;
          Datalist_7.DataSource = myset;
          Datalist_7.DataBind();
        }
        else
        {
          myread = myfc.fanctiondatareader(strsql);
          Datalist_7.Visible = true;
          Datalist_7.DataSource = myread;
          Datalist_7.DataBind();
          myread.Close();
        }
        break;
      case 8:
        // Layout 8 needs a DataSet rather than a reader because it reads the first row directly
        // and then binds the rest. When strsql is set, the query result replaces myset.
        if (strsql != null)
          myset = myfc.fanctiondataset(strsql);

        // With no rows, the layout ends early and the panel's visibility is left untouched. A null
        // myset throws here.
        if (myset.Tables[0].Rows.Count == 0)
          break;
        Datalist_8.Visible = true;

        DataRow rowone = myset.Tables[0].Rows[0];
        // The image path is taken one directory above this control and resolved to a URL. The alt
        // text joins getalt's result and the name with a hyphen.
        IMG1.Src = base.ResolveUrl("../" + rowone["goodsimage"]);
        IMG1.Alt = getalt(rowone["goodsid"].ToString())+"-"+rowone["goodsname"].ToString();
        // Text of up to 60 characters is kept whole. Longer text is cut to 60 characters and gets
        // "...", so a 61-character text becomes 63 characters.
        if (rowone["goodstext"].ToString().Length <= 60)
          _goodstext1.Text = rowone["goodstext"].ToString();
        else
          _goodstext1.Text = rowone["goodstext"].ToString().Substring(0, 60) + "...";


        sstrmoneys = rowone["goodsmoney2"].ToString();
        ctables hm0 = new ctables();
        // Builds the displayed name from the name, id, both prices, the discount fields and the
        // icon. The second-price text comes back through sstrmoneys.
        _goodsname1.Text = hm0.lanvoza_Getgoodsyouhui(rowone["goodsname"].ToString(), rowone["goodsid"].ToString(), rowone["goodsmoney"].ToString(), rowone["goodsmoney2"].ToString(), out sstrmoneys, rowone["goodsyouhuiadio"].ToString(), rowone["goodsyouhuitime"].ToString(), rowone["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);
        _goodsname1.NavigateUrl = "viewgoods.aspx?goodsid=" + rowone["goodsid"];
        _goodsname1.ToolTip = getalt(rowone["goodsid"].ToString()) + "-" + rowone["goodsname"].ToString();
        // DataBind on the user control recurses into every child control and evaluates their
        // binding expressions. The price and cart link below are assigned after it, so that pass
        // leaves them as set.
        this.DataBind();

        // The price is parsed as a double and formatted with the current culture's currency
        // format. A non-numeric value throws FormatException, and DBNull becomes an empty string,
        // which also throws.
        _goodsmoney.Text = Convert.ToDouble(rowone["goodsmoney"].ToString()).ToString("c");
        _goodsmoney2.Text = sstrmoneys;
        _hyperlink1.NavigateUrl = "../add2gwc.aspx?action=add&goodsid=" + rowone["goodsid"];
        // Marks the featured row Deleted rather than removing it, so
        // GetChanges(DataRowState.Unchanged) copies only the other rows. With 5 rows, _datalist1
        // gets rows 1 to 4. This relies on the rows being Unchanged: Added or Modified rows are
        // left out of the copy. If no row remains, GetChanges returns null and the list binds
        // empty.
        myset.Tables[0].Rows[0].Delete();
        this._datalist1.RepeatColumns = listrownum;
        this._datalist1.DataSource = myset.Tables[0].GetChanges(DataRowState.Unchanged);
        this._datalist1.DataBind();
        // Restores the deleted row. It also discards any other pending edits in the whole DataSet,
        // so every row goes back to its original values.
        myset.RejectChanges();
        break;
      case 9:
        // As in layout 8, a query result replaces myset, and the first row becomes the featured
        // item.
        if (strsql != null)
          myset = myfc.fanctiondataset(strsql);

        if (myset.Tables[0].Rows.Count == 0)
          break;
        // The panel is made visible only after the empty check has passed.
        Datalist_9.Visible = true;

        DataRow rowtwo = myset.Tables[0].Rows[0];
        IMG2.Src = base.ResolveUrl("../" + rowtwo["goodsimage"]);
        IMG2.Alt = getalt(rowtwo["goodsid"].ToString()) + "-" + rowtwo["goodsname"].ToString();
        ctables hm1 = new ctables();
        sstrmoneys = rowtwo["goodsmoney2"].ToString();

        _goodsname2.Text = hm1.lanvoza_Getgoodsyouhui(rowtwo["goodsname"].ToString(), rowtwo["goodsid"].ToString(), rowtwo["goodsmoney"].ToString(), rowtwo["goodsmoney2"].ToString(), out sstrmoneys, rowtwo["goodsyouhuiadio"].ToString(), rowtwo["goodsyouhuitime"].ToString(), rowtwo["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);

        _goodsname2.NavigateUrl = "viewgoods.aspx?goodsid=" + rowtwo["goodsid"];
        // Reuses the alt text built above, so getalt runs only once for this row.
        _goodsname2.ToolTip = IMG2.Alt;

        this.DataBind();


        // Same 60-character cut as layout 8, but here it runs after the DataBind call.
        if (rowtwo["goodstext"].ToString().Length <= 60)
          _goodstext2.Text = rowtwo["goodstext"].ToString();
        else
          _goodstext2.Text = rowtwo["goodstext"].ToString().Substring(0, 60) + "...";


        _goodsmoney_1.Text = Convert.ToDouble(rowtwo["goodsmoney"].ToString()).ToString("c");
        _goodsmoney2_1.Text = sstrmoneys;
        _hyperlink2.NavigateUrl = "../add2gwc.aspx?action=add&goodsid=" + rowtwo["goodsid"];
        // Same delete, copy and RejectChanges sequence as layout 8, listing every row except the
        // featured one in _datalist2.
        myset.Tables[0].Rows[0].Delete();
        this._datalist2.RepeatColumns = listrownum;
        this._datalist2.DataSource = myset.Tables[0].GetChanges(DataRowState.Unchanged);
        this._datalist2.DataBind();
        myset.RejectChanges();
        break;
      case 10:
        if (strsql != null)
          myset = myfc.fanctiondataset(strsql);

        if (myset.Tables[0].Rows.Count == 0)
          break;
        Datalist_10.Visible = true;

        DataRow rowthree = myset.Tables[0].Rows[0];
        IMG3.Src = base.ResolveUrl("../" + rowthree["goodsimage"]);
        IMG3.Alt = getalt(rowthree["goodsid"].ToString()) + "-" + rowthree["goodsname"].ToString();
        ctables hm2 = new ctables();
        sstrmoneys = rowthree["goodsmoney2"].ToString();

        _goodsname3.Text = hm2.lanvoza_Getgoodsyouhui(rowthree["goodsname"].ToString(), rowthree["goodsid"].ToString(), rowthree["goodsmoney"].ToString(), rowthree["goodsmoney2"].ToString(), out sstrmoneys, rowthree["goodsyouhuiadio"].ToString(), rowthree["goodsyouhuitime"].ToString(), rowthree["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);

        _goodsname3.NavigateUrl = "viewgoods.aspx?goodsid=" + rowthree["goodsid"];
        _goodsname3.ToolTip = IMG3.Alt;

        this.DataBind();


        // Layout 10 uses a 40-character cut: a 40-character text stays whole, and a 41-character
        // text becomes 40 characters plus "...".
        if (rowthree["goodstext"].ToString().Length <= 40)
          _goodstext3.Text = rowthree["goodstext"].ToString();
        else
          _goodstext3.Text = rowthree["goodstext"].ToString().Substring(0, 40) + "...";


        _goodsmoney_2.Text = Convert.ToDouble(rowthree["goodsmoney"].ToString()).ToString("c");
        _goodsmoney2_2.Text = sstrmoneys;
        _hyperlink3.NavigateUrl = "../add2gwc.aspx?action=add&goodsid=" + rowthree["goodsid"];
        // Delete keeps the row in the collection, so Rows.Count below still counts it and Rows[1]
        // is the second row of the data. With 3 rows, rows 0 and 1 are featured and _datalist3
        // gets row 2. With 1 row, Table7 is hidden and the list binds empty.
        myset.Tables[0].Rows[0].Delete();

        if (myset.Tables[0].Rows.Count > 1)
        {
            DataRow rowfour = myset.Tables[0].Rows[1];
            IMG4.Src = base.ResolveUrl("../" + rowfour["goodsimage"]);
            IMG4.Alt = getalt(rowfour["goodsid"].ToString()) + "-" + rowfour["goodsname"].ToString();
            sstrmoneys = rowfour["goodsmoney2"].ToString();

            // Reuses the same ctables instance for the second featured item.
            _goodsname4.Text = hm2.lanvoza_Getgoodsyouhui(rowfour["goodsname"].ToString(), rowfour["goodsid"].ToString(), rowfour["goodsmoney"].ToString(), rowfour["goodsmoney2"].ToString(), out sstrmoneys, rowfour["goodsyouhuiadio"].ToString(), rowfour["goodsyouhuitime"].ToString(), rowfour["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);

            _goodsname4.NavigateUrl = "viewgoods.aspx?goodsid=" + rowfour["goodsid"];
            _goodsname4.ToolTip = IMG4.Alt;

            this.DataBind();


            if (rowfour["goodstext"].ToString().Length <= 40)
                _goodstext4.Text = rowfour["goodstext"].ToString();
            else
                _goodstext4.Text = rowfour["goodstext"].ToString().Substring(0, 40) + "...";


            _goodsmoney_3.Text = Convert.ToDouble(rowfour["goodsmoney"].ToString()).ToString("c");
            _goodsmoney2_3.Text = sstrmoneys;
            _hyperlink4.NavigateUrl = "../add2gwc.aspx?action=add&goodsid=" + rowfour["goodsid"];
            // Marking the second row Deleted as well keeps it out of the copy bound below.
            // RejectChanges restores both rows.
            myset.Tables[0].Rows[1].Delete();
        }
        else
            Table7.Visible = false;

        // RepeatColumns applies only to the remaining rows, not to the featured items above them.
        this._datalist3.RepeatColumns = listrownum;
        this._datalist3.DataSource = myset.Tables[0].GetChanges(DataRowState.Unchanged);
        this._datalist3.DataBind();
        myset.RejectChanges();
        break;
      // Layout 11 sets no RepeatColumns and has no ItemDataBound handler attached, so nothing in
      // this file adjusts its items.
      case 11:
            if (strsql == null)
            {
                Datalist_info_1.Visible = true;
                Datalist_info_1.DataSource = myset;
                Datalist_info_1.DataBind();
            }
            else
            {
                myread = myfc.fanctiondatareader(strsql);
                Datalist_info_1.Visible = true;
                Datalist_info_1.DataSource = myread;
                Datalist_info_1.DataBind();
                myread.Close();
            }
        break;
        // Layout 12 binds DataList_11 the same way layout 2 binds DataList_2, using DefaultView on
        // the DataSet path.
        case 12:
            DataList_11.RepeatColumns = listrownum;
            if (strsql == null)
            {
                DataList_11.Visible = true;
                DataList_11.DataSource = myset.Tables[0].DefaultView;
                DataList_11.DataBind();
            }
            else
            {
                myread = myfc.fanctiondatareader(strsql);
                DataList_11.Visible = true;
                DataList_11.DataSource = myread;
                DataList_11.DataBind();
                myread.Close();
            }
            break;
    }

        // Rebinds the whole control after the layout-specific work, so binding expressions in the
        // markup are evaluated last. This is skipped when a list was bound from a reader that is
        // now closed.
        if (strsql == null || listnum < 1 || (listnum >= 8 && listnum <= 10) || listnum > 12)
            this.DataBind();
   
    }
    #region Web 窗体设计器生成的代码
    /// <summary>
    /// InitializeComponent runs before base.OnInit, so the Load and ItemDataBound handlers are
    /// attached before the Init event is raised and before any binding happens.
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
        this.DataList_1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList_1_ItemDataBound);
        this.DataList_2.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList_2_ItemDataBound);
        this.Datalist_3.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.Datalist_3_ItemDataBound);
        this.Datalist_4.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.Datalist_4_ItemDataBound);
        this.Datalist_5.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.Datalist_5_ItemDataBound);
        this.Datalist_6.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.Datalist_6_ItemDataBound);
        this.Datalist_7.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.Datalist_7_ItemDataBound);
        this.DataList_11.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList_11_ItemDataBound);
        this.Load += new System.EventHandler(this.Page_Load);


    }
    #endregion

    /// <summary>
    /// Fills each item of layout 2: cuts the text to 60 characters, builds the discount-aware name
    /// and prefixes the second price. The labels are found by ID inside the item, so an ID missing
    /// from the template gives null and an exception on first use. The cast must match the source
    /// chosen in lanvoza_bind_list, hence the same strsql test.
    /// </summary>
    private void DataList_2_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
      ctables myctables = new ctables();
      System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_2");
      System.Web.UI.WebControls.Label _goodstext = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodstext_2");
      System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_2");
      // strsql is read when the event fires inside DataBind, so it still holds the value
      // lanvoza_bind_list branched on.
      if (strsql == null)
      {
        DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        // Strictly less than 60 keeps the text, so a text of exactly 60 characters is cut to the
        // same 60 and still gets "...". Layout 8 uses <= instead.
        if (texlength < 60)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 60) + "...";
        }
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString())+"-"+rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
      else
      {
        // Records from a reader support the same column-name indexer, so the steps repeat with
        // only the cast changed.
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 60)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 60) + "...";
        }

        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);
        // This branch prefixes the resource text directly and sets no tooltip, so a
        // goodsmoney2name from configuration does not appear on reader-bound items.
        _goodsmoney2.Text = rm.GetString("goodsmoney2") + sstrmoneys;
      }
    }
    /// <summary>
    /// Fills layout 3 items with a 36-character cut, the discount-aware name and the prefixed
    /// second price. A 36-character text becomes 36 characters plus "...".
    /// </summary>
    private void Datalist_3_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodstext = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodstext_3");
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_3");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_3");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 36)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 36) + "...";
        }
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString())+"-"+rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 36)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 36) + "...";
        }

        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);

        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
    }

    /// <summary>
    /// Fills layout 4 items with a 40-character cut. Apart from the cut length and the label IDs,
    /// the steps match layout 3.
    /// </summary>
    private void Datalist_4_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_4");
        System.Web.UI.WebControls.Label _goodstext = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodstext_4");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_4");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 40)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 40) + "...";
        }

        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 40)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 40) + "...";
        }
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
    }
    /// <summary>
    /// Fills layout 5 items with the longest cut, 120 characters. A 119-character text stays whole,
    /// and a 120-character one gets "...".
    /// </summary>
    private void Datalist_5_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_5");
        System.Web.UI.WebControls.Label _goodstext = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodstext_5");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_5");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 120)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 120) + "...";
        }
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        int texlength = rowdatacat["goodstext"].ToString().Length;
        if (texlength < 120)
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString();
        }
        else
        {
          _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 120) + "...";
        }
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
    }

    /// <summary>
    /// Layout 1 items have no text label, so only the name, the tooltip on the DataSet path and the
    /// prefixed second price are filled.
    /// </summary>
    private void DataList_1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
      ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_1");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_1");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;

        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;

        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(),goods_listtype.iconyouhui);
        _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
      }
    }

    /// <summary>
    /// Layout 6 fills only the name label, plus its tooltip when the items come from the DataSet.
    /// </summary>
    private void Datalist_6_ItemDataBound(object sender, DataListItemEventArgs e)
    {
      ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_6");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
      }
    }

    /// <summary>
    /// Layout 7 shows the second price on its own, without the goodsmoney2name prefix.
    /// </summary>
    private void Datalist_7_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_7");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_7");
      if (strsql == null)
      {
          DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
        _goodsmoney2.Text = sstrmoneys;
      }
      else
      {
        System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
        string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
        _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
        _goodsmoney2.Text = sstrmoneys;
      }
    }
    /// <summary>
    /// Layout 12 is bound to DataList_11 and uses a 50-character cut. Like layout 2, its reader
    /// branch uses the resource text as the price prefix instead of goodsmoney2name.
    /// </summary>
    private void DataList_11_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        ctables myctables = new ctables();
        System.Web.UI.WebControls.Label _goodsmoney2 = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsmoney2_11");
        System.Web.UI.WebControls.Label _goodstext = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodstext_11");
        System.Web.UI.WebControls.Label _goodsname = (System.Web.UI.WebControls.Label)e.Item.FindControl("goodsname_11");
        if (strsql == null)
        {
            DataRowView rowdatacat = (DataRowView)e.Item.DataItem;
            int texlength = rowdatacat["goodstext"].ToString().Length;
            if (texlength < 50)
            {
                _goodstext.Text = rowdatacat["goodstext"].ToString();
            }
            else
            {
                _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 50) + "...";
            }

            string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
            _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
            _goodsname.ToolTip = getalt(rowdatacat["goodsid"].ToString()) + "-" + rowdatacat["goodsname"].ToString();
            _goodsmoney2.Text = this.goodsmoney2name + sstrmoneys;
        }
        else
        {
            System.Data.Common.DbDataRecord rowdatacat = (System.Data.Common.DbDataRecord)e.Item.DataItem;
            int texlength = rowdatacat["goodstext"].ToString().Length;
            if (texlength < 50)
            {
                _goodstext.Text = rowdatacat["goodstext"].ToString();
            }
            else
            {
                _goodstext.Text = rowdatacat["goodstext"].ToString().Substring(0, 50) + "...";
            }
            string sstrmoneys = rowdatacat["goodsmoney2"].ToString();
            _goodsname.Text = myctables.lanvoza_Getgoodsyouhui(rowdatacat["goodsname"].ToString(), rowdatacat["goodsid"].ToString(), rowdatacat["goodsmoney"].ToString(), rowdatacat["goodsmoney2"].ToString(), out sstrmoneys, rowdatacat["goodsyouhuiadio"].ToString(), rowdatacat["goodsyouhuitime"].ToString(), rowdatacat["goodsyouhuitime2"].ToString(), goods_listtype.iconyouhui);
            _goodsmoney2.Text = rm.GetString("goodsmoney2") + sstrmoneys;
        }
    }

    /// <summary>
    /// Builds the alt-text prefix for one product by passing its id and the fixed string "goods" to
    /// lanvoza_GetGoodsAlt. Callers append "-" and the product name. A new hishopgoods is created
    /// on each call, so every featured item and every DataSet-bound row makes its own call.
    /// </summary>
    protected string getalt(string goodsid)
    {
      lanvoza.NET.goods.hishopgoods hm = new lanvoza.NET.goods.hishopgoods();
      return hm.lanvoza_GetGoodsAlt(goodsid, "goods");
    }
  }
}
