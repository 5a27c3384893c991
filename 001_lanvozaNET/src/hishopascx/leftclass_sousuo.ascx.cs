/*
 * Shows the left-column search box, whose settings and icons the parent leftclass pushes in before
 * Load. On the first request, two config flags decide its visibility: one hides the whole box, and
 * one shows an extra panel only when it is exactly "1". The hint image's source is then set from
 * the icon path that leftclass read from the style file.
 */
using System;
using System.Resources;
using lanvoza.NET.tables;
using lanvoza.NET.shop;

namespace lanvoza.NET.hishopascx
{
    public class leftclass_sousuo : System.Web.UI.UserControl
    {

        protected System.Web.UI.WebControls.Panel sousuo;

        /// <summary>
        /// All of these fields are filled only through the lanvoza_set_ setters, and they stay null
        /// if the parent never sets them.
        /// </summary>
        protected string configname;
        protected string sqltype;
        protected string goodstype;
        protected string goodstypeid;
        protected string goodstype2;
        protected string goodstype2id;
        protected string goodstype3;
        protected string goodstype3id;
        protected string pagename;
        protected string style;
        protected string iconsousuo;

        protected System.Web.UI.HtmlControls.HtmlImage hint;
        protected System.Web.UI.WebControls.Image Imagesousuo;

        protected System.Web.UI.WebControls.Panel Panel1;

        protected System.Resources.ResourceManager rm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.leftclass_sousuo_lanvoza", typeof(leftclass_sousuo).Assembly);
            if (!Page.IsPostBack)
            {



                // A value of "0" hides the whole box and skips the rest. A missing key leaves it
                // shown.
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "leftclasssousuo") == "0")
                {
                    sousuo.Visible = false;
                    return;
                }


                // This flag defaults the other way: Panel1 is hidden unless the key is exactly
                // "1", so a missing key hides it.
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "leftclasssousuo_2") != "1")
                {
                    Panel1.Visible = false;

                }
                ctables mystyle = new ctables();
                hint.Src = "../" + mystyle.lanvoza_GetstyleIcon(style, "ICON_hint");
                // iconsousuo holds the text of the style file's ICON_hint element, and "../" is
                // prefixed to it here.
                hint.Src = "../" + iconsousuo;

            }
        }

        public string lanvoza_set_configname
        {
            set
            {
                configname = value;
            }
        }

        public string lanvoza_set_sqltype { set { sqltype = value; } }

        public string lanvoza_set_goodstype { set { goodstype = value; } }

        public string lanvoza_set_goodstypeid { set { goodstypeid = value; } }

        public string lanvoza_set_goodstype2 { set { goodstype2 = value; } }

        public string lanvoza_set_goodstype2id { set { goodstype2id = value; } }

        public string lanvoza_set_goodstype3id { set { goodstype3id = value; } }

        /// <summary>
        /// Assigns the header image and rebinds the control on each assignment.
        /// </summary>
        public string lanvoza_set_icon_imagesousuo
        {
            set
            {
                Imagesousuo.ImageUrl = value;
                this.DataBind();
            }
        }
        public string lanvoza_set_icon_iconsousuo { set { iconsousuo = value; } }

        public string lanvoza_set_pagename { set { pagename = value; } }

        public string lanvoza_set_style { set { style = value; } }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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
