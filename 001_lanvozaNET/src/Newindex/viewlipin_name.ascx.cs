/*
 * Shows one gift record, chosen by the numeric id query value, by spreading its columns over the
 * name literal and up to four goods display controls found on the page by id. Each control that is
 * present gets its slots of the fetched row, and gets its bind call where it has one.
 */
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
    public class viewlipin_name : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal giftname;
        private viewgoods_attribute va;
        private viewgoods_bigimage vb;
        private viewgoods_blowup vblow;
        private viewgoods_text vt;


        /// <summary>
        /// Runs on every load, postbacks included, so each request queries the row again.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["id"] != null && hishopcheck.hishopcheck_isnum(Request.QueryString["id"]))
            {

                shopfanction myshop = new shopfanction();
                string[] thevalues = new string[6];
                // The slots follow the select list: 0 name, 1 image, 2 big image, 3 money, 4 text,
                // 5 inc.
                thevalues = myshop.fantionGetvalues("select goodsname,goodsimage,goodsbigimage,goodsmoney,goodstext,goodsinc from lanvoza_gift where id=" + Request.QueryString["id"]);

                this.giftname.Text = thevalues[0];


                if (this.Page.FindControl("viewgoods_attribute") != null)
                {
                    va = (viewgoods_attribute)this.Page.FindControl("viewgoods_attribute");
                    // Every setter must run before databind, because databind renders from the
                    // values set; goodsmoney2 gets "-1" and stocknum an empty string here.
                    va.lanvoza_set_goodsmoney =thevalues[3];
                    va.lanvoza_set_goodsmoney2="-1";
                    va.lanvoza_set_inc =thevalues[5];
                    va.lanvoza_set_stocknum ="";
                    va.databind();
                }

                if (this.Page.FindControl("viewgoods_bigimage") != null)
                {
                    vb = (viewgoods_bigimage)this.Page.FindControl("viewgoods_bigimage");
                    vb.lanvoza_set_bigimage = thevalues[2];
                    vb.databind();
                }

                //滚动图
                if (this.Page.FindControl("viewgoods_blowup") != null)
                {
                    vblow = (viewgoods_blowup)this.Page.FindControl("viewgoods_blowup");

                    // The same big image slot feeds both this control and viewgoods_bigimage.
                    vblow.lanvoza_set_bigimage = thevalues[2];

                    vblow.lanvoza_bind_links();
                }

                if (this.Page.FindControl("viewgoods_text") != null)
                {
                    vt = (viewgoods_text)this.Page.FindControl("viewgoods_text");
                    vt.lanvoza_set_text = thevalues[4];
                }
            }
            else
            {
                // A missing or non-numeric id sends the browser to default.aspx, and
                // Response.Redirect ends the current response there.
                Response.Redirect("default.aspx");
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
