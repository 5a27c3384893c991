/*
 * Fills a drop-down with the rows of lanvoza_culture, each labelled with its culturename and its
 * exchange rate against the current culture's currency symbol. The site's configured culture, read
 * from web.config, goes at the top with value "0". lanvoza_set_myshop may replace the helper
 * before lanvoza_bind_list runs. lanvoza_get_selectvalue later returns either "0" or a
 * lanvoza_culture id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

namespace lanvoza.NET.Newindex
{
    public class add2order_culture : lanvoza.NET.Newindex.cs.myascx
    {
        protected DropDownList culture;

        /// <summary>
        /// Starts as a fresh instance, so binding works even when lanvoza_set_myshop is never
        /// called.
        /// </summary>
        private lanvoza.NET.shop.shopfanction myshop=new lanvoza.NET.shop.shopfanction();

        private void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// ษ่ึรmyshopภเตฤสตภํ
        /// </summary>
        public lanvoza.NET.shop.shopfanction lanvoza_set_myshop
        {
            set
            {
                myshop = value;
            }
        }
        /// <summary>
        /// ฝจม๗หัถจลฬ
        /// </summary>
        public void lanvoza_bind_list()
        {
            this.culture.DataTextField = "cultureid";
            this.culture.DataValueField = "id";
            // The cultureid text is only temporary; the loop below reads it and then overwrites
            // it.
            this.culture.DataSource = myshop.fanctiondataset("select cultureid,id from lanvoza_culture order by id desc");
            this.culture.DataBind();
            for (int i = 0; i < this.culture.Items.Count; i++)
            {
                // Sets each text to culturename plus the "exchangerate" text from rm. In that
                // text, %0% becomes the current currency symbol followed by 1, and %1% becomes the
                // symbol of the culture in the old text followed by the exchange column. The right
                // side reads Items[i].Text before the assignment, so it still holds the cultureid.
                // Each item costs two extra queries.
                this.culture.Items[i].Text=myshop.fantionGetvalue("select culturename from lanvoza_culture where id="+this.culture.Items[i].Value)+rm.GetString("exchangerate").Replace("%0%",CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol+"1").Replace("%1%",CultureInfo.CreateSpecificCulture(this.culture.Items[i].Text).NumberFormat.CurrencySymbol+""+myshop.fantionGetvalue("select exchange from lanvoza_culture where id="+this.culture.Items[i].Value));
            }
            string dang;//ตฑวฐstring
            // Reads the configured culture from the web.config one folder above this control's
            // path.
            hishopwebconfig hishopw1 = new hishopwebconfig(Server.MapPath(ResolveUrl("../web.config")));//วฟ
            // Picks the label of the top entry from the configured culture code; any code not
            // listed gets the same label as zh-CN.
            switch (hishopw1.lanvoza_culture)//ปชึฝ
            {
                case "zh-CN":
                    dang = "人民币";
                    break;
                case "zh-HK":
                    dang = "港币";
                    break;
                case "zh-MO":
                    dang = "澳门币";
                    break;
                case "zh-TW":
                    dang = "台币";
                    break;
                case "zh-SG":
                    dang = "新加坡元";
                    break;
                case "en-GB":
                    dang = "英镑";
                    break;
                case "en-US":
                    dang = "美元";
                    break;
                case "ja-JP":
                    dang = "日元";
                    break;
                case "fr-FR":
                    dang = "欧元";
                    break;
                default :
                    dang="人民币";
                    break;
            }
            // Inserted after binding and labelling so neither DataBind nor the loop touches it;
            // value "0" marks the site's own currency.
            ListItem tongyi = new ListItem(dang, "0");//ธณึต
            this.culture.Items.Insert(0, tongyi);
        }
        /// <summary>
        /// ทตปุักำะฒลตฅตฤึต
        /// </summary>
        public string lanvoza_get_selectvalue
        {
            get
            {
                // Returns an empty string if the list was never bound.
                return this.culture.SelectedValue;
            }
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
