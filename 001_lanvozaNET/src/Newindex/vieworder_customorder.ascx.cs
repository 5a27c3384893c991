/*
 * Lists the custom order groups of one order and, inside each group, that group's option rows.
 * lanvoza_bind_list binds DataList1 to the distinct customorderid and biaoti pairs for the order
 * id. DataList1 then raises ItemDataBound for each item, and the handler fills that item's nested
 * datalist2 with the group's rows. The shopfanction instance created in lanvoza_bind_list is
 * shared with the handler, so binding has to start there. Outer-list layout settings go straight
 * to DataList1, while inner-list settings are kept in fields and applied item by item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
    public class vieworder_customorder : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataList datalist2;
        /// <summary>
        /// Assigned only in lanvoza_bind_list, just before DataList1.DataBind, which is when the
        /// handler that uses it runs.
        /// </summary>
        private shopfanction myshop;
        private DataSet myset2;
        private DataList mylist2;
        private int _fangxiang2 = 0;
        private int _listnum2 = 0;
        private string orderid;
        private DataRow[] myrows;
        private uint _imagewidth = 60;
        private uint _imageheight = 60;
        protected System.Web.UI.WebControls.DataList DataList1;
        private string thevalue;


        private void Page_Load(object sender, System.EventArgs e)
        {
            //// 在此处放置用户代码以初始化页面
            

 
        }

        public uint imagewidth
        {
            set { _imagewidth = value; }
            get { return _imagewidth; }
        }
        public uint imageheight
        {
            set { _imageheight = value; }
            get { return _imageheight; }
        }


        /// <summary>
        /// This property is write-only: a value of 1 lays DataList1 out horizontally, and any other
        /// value lays it out vertically.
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
        /// Maps straight onto DataList1.RepeatColumns, so reading it returns the list's current
        /// column count.
        /// </summary>
        public int listnum
        {
            set { DataList1.RepeatColumns = value; }
            get { return DataList1.RepeatColumns; }
        }

        public int fangxiang2
        {
            set { _fangxiang2 = value; }
            get { return _fangxiang2; }
        }

        /// <summary>
        /// The default of 0 leaves each inner list's RepeatColumns as it comes.
        /// </summary>
        public int listnum2
        {
            set { _listnum2 = value; }
            get { return _listnum2; }
        }



        public string lanvoza_set_get_orderid
        {
            set { orderid = value; }
            get { return orderid; }
        }



        public void lanvoza_bind_list()
        {
            // On postback nothing is rebound and the lists keep their view state content; an order
            // id that is missing or not numeric leaves DataList1 unbound.
            if (!Page.IsPostBack)
            {
                long ordernum;
                if (!long.TryParse(lanvoza_set_get_orderid, out ordernum))
                {
                    return;
                }

                myshop = new shopfanction();

                DataSet myset = myshop.fanctiondataset("select DISTINCT customorderid,biaoti from lanvoza_orderext where orderid=" + lanvoza_set_get_orderid);

                DataList1.DataSource = myset;
                DataList1.DataBind();

            }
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DataList1.ItemDataBound += new System.Web.UI.WebControls.DataListItemEventHandler(this.DataList1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }





        #endregion

        private void DataList1_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
        {
            // Items whose template has no datalist2 are skipped.
            if (e.Item.FindControl("datalist2") != null)
            {
                DataRowView row = (DataRowView)e.Item.DataItem;

                mylist2 = (DataList)e.Item.FindControl("datalist2");


                // Uses the same rule as fangxiang: 1 means horizontal, and anything else means
                // vertical.
                if (_fangxiang2 == 1)
                {
                    mylist2.RepeatDirection = RepeatDirection.Horizontal;
                }
                else
                {
                    mylist2.RepeatDirection = RepeatDirection.Vertical;
                }
                if (_listnum2 != 0)
                {
                    mylist2.RepeatColumns = _listnum2;

                }

                // The CASE adds a colon after userinputbiaoti only when isuserinput is 1, so a
                // title of Size becomes "Size:" and every other row gets an empty string.
                mylist2.DataSource = myshop.fanctiondataset("select thevalue,themoney,CASE isuserinput WHEN 1 THEN userinputbiaoti+':' ELSE '' END as userinputbiaoti,userinputvalue from lanvoza_orderext where customorderid="+row["customorderid"].ToString()+" and orderid=" + lanvoza_set_get_orderid);
                mylist2.DataBind();
            }
        }
    }
}
