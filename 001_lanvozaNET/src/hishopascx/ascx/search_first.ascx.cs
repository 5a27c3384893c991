/*
 * Shows or hides a panel of left-column search content, and when shown calls DataBind so binding
 * expressions can read the category ids copied from a parameter object into goodstypeid,
 * goodstype2id and goodstype3id.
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
using lanvoza.NET.hishopascx;

namespace lanvoza.NET.hishopascx.ascx
{
    public class search_first : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Panel Panel1;
        bool isshow=false;

        protected string goodstypeid, goodstype2id, goodstype3id;
          protected void Page_Load(object sender, EventArgs e)
          {
              // Runs only on the first request, so the show decision and binding are not redone on
              // postback.
              if (!this.Page.IsPostBack)
              {
                    parameter myhishopascx  = new parameter();

                    goodstypeid = myhishopascx.goodstypeid;
                    goodstype2id = myhishopascx.goodstype2id;
                    goodstype3id = myhishopascx.goodstype3id;

                    // shownow, set by the host, forces the panel to show; otherwise the setting
                    // named configname followed by leftclasssousuo_2 must equal "1", and any other
                    // value, empty included, hides the panel without binding.
                    if (shownow == false)
                    {
                        if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(myhishopascx.configname + "leftclasssousuo_2") != "1")
                        {
                            Panel1.Visible = false;
                        }
                        else
                        {
                            DataBind();
                        }
                    }
                    else
                    {
                        DataBind();
                    }
                   
                }

          }
          public bool shownow
          {
              get { return isshow ; }
              set { isshow = value; }
          }
          protected override void OnInit(EventArgs e)
          {
              InitializeComponent();
              base.OnInit(e);
          }
          private void InitializeComponent()
          {
              this.Load += new System.EventHandler(this.Page_Load);
          }
       }
}
