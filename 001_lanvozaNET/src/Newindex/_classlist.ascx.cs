/*
 * Builds category navigation lists. The outer DataList1 holds group rows, and its ItemDataBound
 * fills nested lists with subcategories or filterable field values. Page_Load reads the type ids
 * and page name from parameter, blanks non-numeric ids and looks up the extension ids, then calls
 * hishopclass and DataBind. hishopclass picks the row set by pagename. Category pages get an
 * optional subcategory group row plus one row per searchable field of extproid. Any other page, or
 * a category page that yields no rows, gets lanvoza_get_default_classtype. DataList1_ItemDataBound
 * branches on the same pagename, which hishopclass may have switched to "default", and on each
 * row's isclasstype marker.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;
using lanvoza.NET.check;
using lanvoza.NET.hishopascx;
using lanvoza.NET.shop;


namespace lanvoza.NET.Newindex
{
    public class classlist : System.Web.UI.UserControl
    {
        protected DataList DataList1;
        private string goodstypeid;
        private string goodstype2id;
        private string goodstype3id;
        /// <summary>
        /// Selects the branch in both hishopclass and DataList1_ItemDataBound, and hishopclass may
        /// overwrite it with "default".
        /// </summary>
        private string pagename;
        private string configname;
        /// <summary>
        /// Holds the first element that lanvoza_GetExtProID returns for goodstypeid with "0"; it
        /// stays null when goodstypeid is empty.
        /// </summary>
        private string extproid;
        private string extpro2id;
        private shopfanction myshop;
        private ctables mytables;
        private string[] nowexttype;
        /// <summary>
        /// Defaults to a single space, and the separator setter overrides it.
        /// </summary>
        protected string theseparator = " ";

        private void Page_Load(object sender, EventArgs e)
        {
            mytables = new ctables();
            myshop = new shopfanction();
            parameter ps = new parameter();
            goodstypeid = ps.goodstypeid;
            goodstype2id = ps.goodstype2id;
            goodstype3id = ps.goodstype3id;
            // A non-numeric id is reset to empty, so later steps that test for "" skip it.
            if (!string.IsNullOrEmpty(goodstypeid) && !hishopcheck.hishopcheck_isnum(goodstypeid))
            {
                goodstypeid = "";
            }
            if (!string.IsNullOrEmpty(goodstype2id) && !hishopcheck.hishopcheck_isnum(goodstype2id))
            {
                goodstype2id = "";
            }
            if (!string.IsNullOrEmpty(goodstype3id) && !hishopcheck.hishopcheck_isnum(goodstype3id))
            {
                goodstype3id = "";
            }
            pagename = ps.pagename;
            configname = ps.configname;
            // Only a non-empty numeric goodstypeid loads extproid and nowexttype, while
            // goodstype2id loads extpro2id using "1" instead of "0".
            if (goodstypeid != "" && hishopcheck.hishopcheck_isnum(goodstypeid))
            {
                extproid = mytables.lanvoza_GetExtProID(goodstypeid, "0")[0];
            }
            if (goodstype2id != "" && hishopcheck.hishopcheck_isnum(goodstype2id))
            {
                extpro2id = mytables.lanvoza_GetExtProID(goodstype2id, "1")[0];
            }
            if (goodstypeid != "" && hishopcheck.hishopcheck_isnum(goodstypeid))
            {
                nowexttype = mytables.lanvoza_GetExtField(goodstypeid, goodstype2id);
            }
            // Runs after every id and extproid are set, because hishopclass builds its queries
            // from them.
            hishopclass();
            DataBind();
        }
        private void hishopclass()
        {
            DataSet myds0 = null;
            DataSet myds1 = null;
            // Only "other" binds nothing. The five category page names share one branch, and every
            // other name falls through to the default class list.
            switch (pagename)
            {
                case "other":
                    break;
                case "defaulttype":
                case "defaulttype2":
                case "defaulttype3":
                case "viewgoods":
                case "search_goodstypeid":
                    // Counts the visible subcategories of goodstypeid that have no third-level
                    // rows. If there are any, one synthetic row with isclasstype 2 and the
                    // top-level id is built so ItemDataBound lists those subcategories.
                    if ((int)myshop.fantionGetvalue_object("select count(*) from lanvoza_type2 t2 where t2.leftclassvisible=1 and visible=1 and id not in (select goodstype2id from lanvoza_type3 where goodstypeid=" + goodstypeid + ") and goodstypeid=" + goodstypeid) > 0)
                    {
                        myds0 = myshop.fanctiondataset("select top 1 " + goodstypeid + " as id,'' as goodstype,leftclassnum,2 as isclasstype,sort,'' as fieldname from lanvoza_type2 where leftclassvisible=1 and visible=1 and goodstypeid=" + goodstypeid);
                    }
                    // Yields one row per searchable field of extproid that has a positive
                    // leftclassnum and a left-visible option; isclasstype 0 marks these as field
                    // rows.
                    myds1 = myshop.fanctiondataset("select DISTINCT t1.id,t1.fieldnamechina as goodstype,t1.leftclassnum,0 as isclasstype,t1.sort,t1.fieldname  from lanvoza_goodstable t1 join lanvoza_goodstableselect t2 on t2.goodstableid=t1.id  where t1.type>0 and t1.leftclassnum>0 and classtype=0 and t2.leftclassvisible=1 and t1.goodstypeid=" + extproid + "  and t1.issearch=1 order by t1.sort");
                    if (myds0 != null)
                    {
                        // When a synthetic row exists, the field rows are merged in after it;
                        // otherwise the field rows are used alone.
                        myds0.Merge(myds1);
                    }
                    else
                    {
                        myds0 = myds1;
                    }
                    // An empty result falls back to the default list and switches pagename to
                    // "default", so ItemDataBound takes the matching branch.
                    if (myds0.Tables[0].Rows.Count <= 0)
                    {
                        myds0 = lanvoza_get_default_classtype;
                        pagename = "default";
                    }
                    DataList1.DataSource = myds0;
                    DataList1.DataBind();
                    break;
                default:
                    myds0 = lanvoza_get_default_classtype;
                    DataList1.DataSource = myds0;
                    DataList1.DataBind();
                    break;
            }
        }

        /*以下是外部调用的控件*/
        public string separator
        {
            set { theseparator = value; }
        }
        /// <summary>
        /// A value of 1 lays rows out horizontally; any other value lays them out vertically.
        /// </summary>
        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    DataList1.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    DataList1.RepeatDirection = RepeatDirection.Vertical;
                }
            }
        }

        /// <summary>
        /// Fills each outer row's nested DataList according to the row's isclasstype. On category
        /// pages, 2 lists subcategories and 0 lists a field's option values. In the default branch,
        /// 2 lists categories without subcategories, and any other value lists a category's
        /// subcategories and options.
        /// </summary>
        private void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            DataRowView RowView = (DataRowView)e.Item.DataItem;
            DataList mylist = null;
            shopfanction theshopfanction = new shopfanction();
            DataSet myds = null;
            Label lb_type = (Label)e.Item.FindControl("theclasstype");

            switch (pagename)
            {
                case "other":
                    break;
                case "defaulttype":
                case "defaulttype2":
                case "defaulttype3":
                case "viewgoods":
                case "search_goodstypeid":

                    // Rows with isclasstype 1 come only from the default list, so on category
                    // pages no such rows reach this branch.
                    if (((DataRowView)e.Item.DataItem).Row["isclasstype"].ToString() == "1")
                    {
                    }
                    else if (RowView["isclasstype"].ToString() == "2")
                    {
                        mylist = (DataList)e.Item.FindControl("Datalist2");
                        // The row's leftclassnum sets the nested list's column count, and
                        // int.Parse throws if that value is not an integer.
                        mylist.RepeatColumns = int.Parse(RowView.Row["leftclassnum"].ToString());
                        mylist.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Table;
                        // Selects the subcategories of the row's category that have no third-level
                        // entries, in sort order.
                        myds = theshopfanction.fanctiondataset("select id,goodstype2,goodstypeid from lanvoza_type2 t2 where t2.leftclassvisible=1 and visible=1 and id not in (select goodstype2id from lanvoza_type3 where goodstypeid=" + RowView["id"].ToString() + ") and goodstypeid=" + RowView["id"].ToString() + " order by t2.sort");
                        mylist.DataSource = myds;
                        mylist.DataBind();
                    }
                    else
                    {
                        mylist = (DataList)e.Item.FindControl("Datalist4");
                        mylist.RepeatColumns = int.Parse(RowView.Row["leftclassnum"].ToString());
                        mylist.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Table;
                        lb_type.Text = RowView.Row["goodstype"].ToString();
                        // Each option row also carries the current three type ids and the field's
                        // name as columns for the nested template.
                        myds = theshopfanction.fanctiondataset("select " + goodstypeid + " AS goodstypeid,'" + goodstype2id + "' as goodstype2id,'" + goodstype3id + "' as goodstype3id,id,thevalue,'" + RowView.Row["fieldname"].ToString() + "'as fieldname  from lanvoza_goodstableSelect where  leftclassvisible=1 and goodstableid=" + RowView.Row["id"].ToString());
                    }
                    // Shared bind for both branches; an isclasstype 1 row leaves both values null
                    // and binds nothing.
                    if (myds != null && mylist != null)
                    {
                        mylist.DataSource = myds;
                        mylist.DataBind();
                    }
                    break;
                default:
                    // The synthetic row from lanvoza_get_default_classtype lists the top-level
                    // categories that have no subcategories in Datalist0.
                    if (RowView.Row["isclasstype"].ToString() == "2")
                    {
                        mylist = (DataList)e.Item.FindControl("Datalist0");
                        mylist.RepeatColumns = int.Parse(RowView.Row["leftclassnum"].ToString());
                        mylist.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Table;
                        myds = theshopfanction.fanctiondataset("select id,goodstype from lanvoza_type where leftclassnum>0 and visible=1 and id not in (select goodstypeid from lanvoza_type2) order by sort");
                        mylist.DataSource = myds;
                        mylist.DataBind();
                    }
                    else
                    {
                        mylist = (DataList)e.Item.FindControl("Datalist2");
                        mylist.RepeatColumns = int.Parse(RowView.Row["leftclassnum"].ToString());
                        mylist.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Table;
                        myds = theshopfanction.fanctiondataset("select id,goodstypeid,goodstype2 from lanvoza_type2 where visible=1 and leftclassvisible=1 and goodstypeid=" + RowView.Row["id"].ToString() + " order by sort");
                        // A category with no visible subcategories gets no title and no nested
                        // lists.
                        if (myds.Tables[0].Rows.Count > 0)
                        {
                            // The title links to defaulttype.aspx with the category id.
                            lb_type.Text = "<a href='defaulttype.aspx?typeid=" + RowView.Row["id"].ToString() + "'><font class=\"leftclass_type_bigfont\">" + RowView.Row["goodstype"].ToString().Trim() + "</font></a>";
                            mylist.DataSource = myds;
                            mylist.DataBind();
                            // Selects option values flagged for the index view from the category's
                            // own fields, with goodstypeid set to the category id.
                            DataSet myds2 = theshopfanction.fanctiondataset("select CONVERT(varchar(15), lanvoza_goodstable.goodstypeid) AS goodstypeid,'" + goodstype2id + "' AS goodstype2id,'" + goodstype3id + "' AS goodstype3id,lanvoza_goodstableSelect.id,lanvoza_goodstableSelect.thevalue,lanvoza_goodstable.fieldname  from lanvoza_goodstableSelect join lanvoza_goodstable on lanvoza_goodstableSelect.goodstableid=lanvoza_goodstable.id where lanvoza_goodstableSelect.leftclassindexvisible=1 and lanvoza_goodstable.goodstypeid=" + RowView.Row["id"].ToString());
                            if (myds2 != null)
                            {
                                // Adds options from classtype 1 fields of the category's
                                // subcategories; here the subcategory id goes in goodstype2id and
                                // the current goodstypeid goes in goodstypeid.
                                myds2.Merge(theshopfanction.fanctiondataset("select '" + goodstypeid + "' as goodstypeid,CONVERT(varchar(15),lanvoza_goodstable.goodstypeid) AS goodstype2id,'" + goodstype3id + "' AS goodstype3id,lanvoza_goodstableSelect.id,lanvoza_goodstableSelect.thevalue,lanvoza_goodstable.fieldname  from lanvoza_goodstableSelect join lanvoza_goodstable on lanvoza_goodstableSelect.goodstableid=lanvoza_goodstable.id join lanvoza_type2 t3 on t3.id=lanvoza_goodstable.goodstypeid where lanvoza_goodstable.classtype=1 and lanvoza_goodstableSelect.leftclassindexvisible=1 and t3.goodstypeid=" + RowView.Row["id"].ToString() + ""));
                            }
                            // Datalist4 is bound only when either query found options.
                            if (myds2.Tables[0].Rows.Count > 0)
                            {

                                mylist = (DataList)e.Item.FindControl("Datalist4");
                                mylist.RepeatColumns = int.Parse(RowView.Row["leftclassnum"].ToString());
                                mylist.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Table;
                                mylist.DataSource = myds2;
                                mylist.DataBind();
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Builds the default row set. It holds an optional synthetic row (id 0, isclasstype 2)
        /// when some visible category with a positive leftclassnum has no subcategories. It then
        /// holds one isclasstype 1 row per visible category with a left-visible subcategory,
        /// ordered by sort.
        /// </summary>
        private DataSet lanvoza_get_default_classtype
        {
            get
            {
                DataSet myds0 = null;
                DataSet alltype = null;
                if ((int)myshop.fantionGetvalue_object("select count(*) from lanvoza_type  where leftclassnum>0 and visible=1 and id not in (select goodstypeid from lanvoza_type2) ") > 0)
                {
                    // Without an order by, top 1 takes leftclassnum and sort from whichever
                    // visible category the database returns first.
                    myds0 = myshop.fanctiondataset("select top 1 0 as id,'' as goodstype,leftclassnum,sort, 2 as isclasstype from lanvoza_type where leftclassnum>0 and visible=1");
                }
                // DISTINCT collapses the join, so a category with several qualifying subcategories
                // appears only once.
                alltype = myshop.fanctiondataset("select DISTINCT lanvoza_type.id,lanvoza_type.goodstype,lanvoza_type.leftclassnum,lanvoza_type.sort,1 as isclasstype from lanvoza_type join lanvoza_type2 on lanvoza_type2.goodstypeid=lanvoza_type.id where lanvoza_type.visible=1 and lanvoza_type.leftclassnum>0 and lanvoza_type2.leftclassvisible=1 order by lanvoza_type.sort");
                if (myds0 != null)
                {
                    myds0.Merge(alltype);
                }
                else
                {
                    myds0 = alltype;
                }
                return myds0;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.DataList1.ItemDataBound += new DataListItemEventHandler(this.DataList1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
