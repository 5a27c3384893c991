using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
namespace lanvoza.NET.Newindex
{
    /// <summary>
    /// Lists goods that appeared in the same orders as the current item. The goods id and the shop
    /// helper must be set before lanvoza_bind_morebuy is called.
    /// </summary>
    public class viewgwc_morebuy : goodslist
    {
        private string goodsid;
        private shopfanction myshop;

        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        public string lanvoza_set_goodsid
        {
            set{goodsid=value;}
        }

        private int _listnum=10;
        public int listnum
        {
            set { _listnum = value; }
            get { return _listnum; }
        }


        public shopfanction lanvoza_set_shopfanction
        {
            set { myshop = value; }
        }


        /// <summary>
        /// Binds at most listnum goods. They are ranked by how many order lines they share with
        /// this item, most first. Gift lines (islipin=0 filter) and the item itself are left out.
        /// </summary>
        public void lanvoza_bind_morebuy()
        {
            long goodsnum;
            // The id is concatenated into the query, so a value that does not parse as a long
            // binds nothing and leaves the list empty.
            if (!long.TryParse(goodsid, out goodsnum))
            {
                return;
            }
            //以下是获取和该件商品一起购买的商品
            string stm = "select goodsid,goodsname,goodsmoney,goodsmoney2,goodsimage,goodstext,goodstime,goodsviewnum,goodsnum,goodsyouhuiid,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoneyvip,agentonemoney,agenttwomoney,agentthreemoney from lanvoza_goods where visible=1 and goodsid in " +
                   " (select top " + listnum.ToString() + " goodsid from lanvoza_orderitem where orderid in (select orderid from lanvoza_orderitem where goodsid=" + goodsid +
                      ")  and goodsid<>" + goodsid + " and islipin=0 group by goodsid having (count(*)>0) order by count(*) desc)";
            // The dataset must be handed over before lanvoza_bind_list runs, because the base list
            // binds from it.
            lanvoza_set_dataset = myshop.fanctiondataset(stm);
            lanvoza_set_shopfanction = myshop;
            lanvoza_bind_list();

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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
