/*
 * Lists hot topic rows from lanvoza_zhuanti in listhot on the first request. A parameter object
 * supplies the page kind and goods type. The page kind picks one of three queries, each capped at
 * a row count read from the site configuration under the page kind plus "righthotnum". fangxiang
 * and listnum shape the list layout, and lanvoza_get_hotnum reports how many items were bound.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class hot : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataList listhot;
        private string configname;
        private string goodstypeid;
        /// <summary>
        /// Default middle-dot bullet. Setting icon replaces it with img markup, and the getter
        /// returns that markup.
        /// </summary>
        string iconimages = "·";
        public string icon
        {
            get { return iconimages; }
            // The resolved path is written into src without quotes around it.
            set { iconimages = "<img src=" + Page.ResolveUrl(value) + ">"; }
        }
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
                //热点商品
                lanvoza.NET.hishopascx.parameter para = new lanvoza.NET.hishopascx.parameter();
                configname = para.configname;
                goodstypeid = para.goodstypeid;
                int goodstypevalue;
                // A goods type id that is not an integer becomes "0" before it is placed in the
                // numeric comparison: "abc" becomes "0", while "12" stays "12".
                if (!int.TryParse(goodstypeid, out goodstypevalue))
                {
                    goodstypeid = "0";
                }
                // sql stays empty when configname matches none of the cases below.
                string sql = "";
                // The keys end with a dot, so configname is expected in that form, such as
                // "Default.aspx.". Lowercasing makes the match case-insensitive, and a null
                // configname throws here.
                switch (configname.ToLower())
                {
                    // All three category pages share one query that filters by goods type through
                    // lanvoza_zhuantixx.fanwei.
                    case "defaulttype2.aspx.":
                    case "defaulttype3.aspx.":
                    case "defaulttype.aspx.":
                        sql = "select top " + hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "righthotnum") + " lanvoza_zhuanti.* from lanvoza_zhuanti join lanvoza_zhuantixx on lanvoza_zhuantixx.zhuantiid=lanvoza_zhuanti.id where lanvoza_zhuantixx.fanwei=" + goodstypeid + " and lanvoza_zhuanti.visible=1 and lanvoza_zhuanti.rowtype=1 order by lanvoza_zhuanti.id desc";
                        break;
                    // The home page fixes fanwei at 0 instead of using the goods type.
                    case "default.aspx.":
                        sql = "select top " + hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "righthotnum") + " lanvoza_zhuanti.* from lanvoza_zhuanti join lanvoza_zhuantixx on lanvoza_zhuantixx.zhuantiid=lanvoza_zhuanti.id  where lanvoza_zhuantixx.fanwei=0 and lanvoza_zhuanti.visible=1 and lanvoza_zhuanti.rowtype=1 order by lanvoza_zhuanti.id desc";
                        break;
                    case "other.":
                        // "other." reads lanvoza_zhuanti alone, without the join, so it has no
                        // fanwei filter.
                        sql = "select top " + hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "righthotnum") + " * from lanvoza_zhuanti where visible=1 and rowtype=1 order by lanvoza_zhuanti.id desc";
                        break;
                }
                // Binds the control's markup expressions, such as the icon, before the query.
                // listhot has no DataSource yet at this point, so this bind creates no items.
                this.DataBind();
                lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
                System.Data.SqlClient.SqlDataReader mydataread = myshop.fanctiondatareader(sql);
                this.listhot.DataSource = mydataread;
                this.listhot.DataBind();
                mydataread.Close();
            }
        }
        /// <summary>
        /// 横排还是竖排
        /// </summary>
        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    this.listhot.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
                }
                else
                {
                    this.listhot.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Vertical;
                }
            }
        }

        /// <summary>
        /// 列数
        /// </summary>
        public int listnum
        {
            set
            {
                this.listhot.RepeatColumns = value;
            }
        }

        /// <summary>
        /// 提供计算 热点商品数目
        /// </summary>
        public int lanvoza_get_hotnum
        {
            // Counts the items made by the latest bind, so it is 0 if read before Load has bound
            // the list.
            get { return listhot.Items.Count; }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
