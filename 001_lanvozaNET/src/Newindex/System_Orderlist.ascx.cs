/*
 * Shows the line items of one order in two grids. Regular items (islipin=0) go in DataGrid1 and
 * gift items (islipin=1) in DataGrid2, and each grid ends with an appended totals row. Two labels
 * show the currency totals of both groups. Page_Load does nothing, so a host sets
 * lanvoza_set_orderid and optionally type, then calls lanvoza_set_bindlist. The type setter only
 * changes column visibility and headers and hides the money labels. The binding method fills the
 * data and hides DataGrid2 and the gift label when the order has no gift rows.
 */
namespace lanvoza.NET.Newindex
{
    using lanvoza.NET.shop;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class System_Orderlist : UserControl
    {
        protected DataGrid DataGrid1;
        protected DataGrid DataGrid2;
        protected Label totalgiftmoney;
        protected Label totalgoodsmoney;
        protected HtmlTable Table3;
        protected HtmlTable Table4;
        /// <summary>
        /// Raw order id from the host. It reaches SQL only after lanvoza_set_bindlist reduces it to
        /// a parsed long or "0".
        /// </summary>
        private string orderid = "";

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Sums each money and count column over all existing rows of the first table, skipping
        /// DBNull values, and appends the sums as a new totals row. themoney, goodsmoney and
        /// totalmoney are checked with Columns.Contains because the two queries in
        /// lanvoza_set_bindlist return different column sets.
        /// </summary>
        private void lanvoza_get_tongji(DataSet myset)
        {
            decimal d = 0M;
            decimal d2 = 0M;
            int num = 0;
            int num2 = 0;
            decimal num3 = 0M;
            decimal num4 = 0M;
            foreach (DataRow row in myset.Tables[0].Rows)
            {
                if (myset.Tables[0].Columns.Contains("themoney") && !Convert.IsDBNull(row["themoney"]))
                {
                    // These are unboxing casts, so the stored values must be exactly decimal (and
                    // int for the count columns) or they throw.
                    d += (decimal)row["themoney"];
                }
                if (myset.Tables[0].Columns.Contains("goodsmoney") && !Convert.IsDBNull(row["goodsmoney"]))
                {
                    num3 += (decimal)row["goodsmoney"];
                }
                if (myset.Tables[0].Columns.Contains("totalmoney") && !Convert.IsDBNull(row["totalmoney"]))
                {
                    num4 += (decimal)row["totalmoney"];
                }
                // goodsmoney2, goodsnum and goodsnum2 are read without a column check, so every
                // table passed in must have them. Example: goodsnum 2 and 3 with goodsnum2 2 and 0
                // give totals of 5 and 2.
                if (!Convert.IsDBNull(row["goodsmoney2"]))
                {
                    d2 += (decimal)row["goodsmoney2"];
                }
                if (!Convert.IsDBNull(row["goodsnum"]))
                {
                    num += (int)row["goodsnum"];
                }
                if (!Convert.IsDBNull(row["goodsnum2"]))
                {
                    num2 += (int)row["goodsnum2"];
                }
            }
            // An empty table still gets a totals row, holding zeros.
            DataRow row2 = myset.Tables[0].NewRow();
            row2["goodsname"] = "<div align=right>小计</div>";
            if (myset.Tables[0].Columns.Contains("themoney"))
            {
                row2["themoney"] = d;
            }
            if (myset.Tables[0].Columns.Contains("goodsmoney"))
            {
                row2["goodsmoney"] = num3;
            }
            if (myset.Tables[0].Columns.Contains("totalmoney"))
            {
                row2["totalmoney"] = num4;
            }
            row2["goodsmoney2"] = d2;
            row2["goodsnum"] = num;
            row2["goodsnum2"] = num2;
            myset.Tables[0].Rows.Add(row2);
        }

        public void lanvoza_set_bindlist()
        {
            long number;
            // Only a value that parses as a long is put into the SQL text, and anything else,
            // including an empty orderid, becomes "0". Example: "00123" becomes "123".
            string id = long.TryParse(this.orderid, out number) ? number.ToString() : "0";
            shopfanction fanction = new shopfanction();
            // goodsno falls back to the goodsid text when it is empty. goodsnum2 equals goodsnum
            // only where issend2 is 1 and is 0 otherwise, so its total counts just those rows.
            DataSet myset = fanction.fanctiondataset("select t1.id,t1.goodsname,CASE t1.goodsno WHEN '' THEN CAST(t1.goodsid AS varchar(20))  ELSE t1.goodsno END as goodsno ,t2.goodstype,t1.themoney,t3.goodsmoney2,t3.goodsnum,CASE t3.issend2 WHEN 1 THEN t3.goodsnum ELSE 0 END as goodsnum2,t1.goodsinc,t1.goodssupplier,t3.thetext,t3.totalmoney  from lanvoza_goods t1 join lanvoza_type t2 on t1.goodstypeid=t2.id join lanvoza_orderitem t3 on  t1.goodsid=t3.goodsid where t3.islipin=0 and t3.orderid=" + id);
            this.lanvoza_get_tongji(myset);
            this.DataGrid1.DataSource = myset;
            this.DataGrid1.DataBind();
            // After lanvoza_get_tongji the last bound item is the appended totals row, so it gets
            // the footer class and its cell 12 is hidden. With no order items, that row is the
            // only item in the grid.
            this.DataGrid1.Items[this.DataGrid1.Items.Count - 1].CssClass = "FooterStyle";
            this.DataGrid1.Items[this.DataGrid1.Items.Count - 1].Cells[12].Visible = false;
            // Gift rows come back in gwcyouhuiid order. A non-empty thetext gets a bold label
            // prefix, and an empty or null thetext becomes an empty string.
            myset = fanction.fanctiondataset("select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,goodsnum as goodsnum2,totalmoney,CASE when thetext='' or thetext is null then '' else '<b>备注</b>'+thetext end as thetext,islipin,gwcyouhuiid,youhuiname,point  from lanvoza_orderitem where islipin=1 and orderid=" + id + " order by gwcyouhuiid");
            if (myset.Tables[0].Rows.Count > 0)
            {
                this.lanvoza_get_tongji(myset);
                this.DataGrid2.DataSource = myset;
                this.DataGrid2.DataBind();
                this.DataGrid2.Items[this.DataGrid2.Items.Count - 1].CssClass = "FooterStyle";
                this.DataGrid2.Items[this.DataGrid2.Items.Count - 1].Cells[8].Visible = false;
            }
            else
            {
                this.DataGrid2.Visible = false;
                this.totalgiftmoney.Visible = false;
            }
            // The label totals come from separate SUM queries, not from the totals rows. A null or
            // empty result, as with an order that has no rows, is treated as 0.
            object obj2 = fanction.fantionGetvalue_object("select sum(totalmoney) from lanvoza_orderitem where islipin=0 and orderid=" + id);
            object obj3 = fanction.fantionGetvalue_object("select sum(totalmoney) from lanvoza_orderitem where islipin=1 and orderid=" + id);
            if ((obj2 == null) || (obj2.ToString() == ""))
            {
                obj2 = 0M;
            }
            if ((obj3 == null) || (obj3.ToString() == ""))
            {
                obj3 = 0M;
            }
            // The "C" format follows the current culture's currency symbol and decimals. Example:
            // 1234.5 gives "¥1,234.50" under zh-CN.
            this.totalgoodsmoney.Text = ((decimal)obj2).ToString("C");
            this.totalgiftmoney.Text = ((decimal)obj3).ToString("C");
        }
        /// <summary>
        /// Write-only layout switch. Values 1 and 2 hide and show different columns, rename the
        /// quantity header and hide both money labels. Value 3 only hides DataGrid1 column 4, and
        /// any other value changes nothing. Binding does not touch the columns, so these settings
        /// remain after lanvoza_set_bindlist runs.
        /// </summary>
        public int type
        {
            set
            {
                switch (value)
                {
                    case 1:
                        this.DataGrid1.Columns[12].Visible = true;
                        this.DataGrid2.Columns[7].Visible = true;
                        this.DataGrid1.Columns[5].Visible = false;
                        this.DataGrid1.Columns[6].HeaderText = "要货量";
                        this.DataGrid1.Columns[8].Visible = false;
                        this.DataGrid1.Columns[9].Visible = true;
                        this.DataGrid1.Columns[10].Visible = true;
                        this.DataGrid2.Columns[2].HeaderText = "要货量";
                        this.DataGrid2.Columns[6].Visible = false;
                        this.DataGrid2.Columns[7].Visible = false;
                        this.DataGrid2.Columns[8].Visible = true;
                        this.totalgoodsmoney.Visible = false;
                        this.totalgiftmoney.Visible = false;
                        break;

                    case 2:
                        this.DataGrid1.Columns[4].Visible = false;
                        this.DataGrid1.Columns[5].Visible = false;
                        this.DataGrid1.Columns[8].Visible = false;
                        this.DataGrid1.Columns[6].HeaderText = "要货量";
                        this.DataGrid1.Columns[7].Visible = true;
                        this.totalgoodsmoney.Visible = false;
                        this.totalgiftmoney.Visible = false;
                        this.DataGrid2.Columns[6].Visible = false;
                        this.DataGrid2.Columns[2].HeaderText = "要货量";
                        this.DataGrid2.Columns[3].Visible = true;
                        break;

                    case 3:
                        this.DataGrid1.Columns[4].Visible = false;
                        break;

                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Set this before calling lanvoza_set_bindlist, which reads it.
        /// </summary>
        public string lanvoza_set_orderid
        {
            get
            {
                return this.orderid;
            }
            set
            {
                this.orderid = value;
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
