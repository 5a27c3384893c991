/*
 * Shows the left-column category box unless the config key formed from configname plus
 * "leftclasstype" is "0" or pagename is empty. The parent leftclass pushes the configname, page
 * name, type ids and header image in before this control's Load.
 */
using System;
using System.Resources;

namespace lanvoza.NET.hishopascx
{
    public class leftclass_type : System.Web.UI.UserControl
    {

        protected System.Web.UI.WebControls.Image imagetype;
        protected System.Web.UI.WebControls.Panel type;


        protected string configname;
        protected string pagename;
        protected string goodstypeid;
        protected string goodstype2id;
        protected string goodstype3id;
        protected string extproid;
        protected string extpro2id;
        protected System.Resources.ResourceManager rm;
        private void Page_Load(object sender, System.EventArgs e)
        {
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishopascx.leftclass_type_lanvoza", typeof(leftclass_type).Assembly);
            // Unlike the cart and search boxes, this check runs on postbacks too.
            if (hishopwebconfig.lanvoza_static_Gethishopwebconfig(configname + "leftclasstype") == "0")
            {
                type.Visible = false;
                return;
            }
            // Only an empty string hides the box here. A null pagename leaves it visible.
            if (pagename == "")
            {
                type.Visible = false;
            }
        }

        public string lanvoza_set_configname
        {
            // A null configname makes the lookup key just "leftclasstype".
            set { configname = value; }
        }

        public string lanvoza_set_pagename
        {
            set { pagename = value; }
        }

        public string lanvoza_set_goodstypeid { set { goodstypeid = value; } }

        public string lanvoza_set_goodstype2id { set { goodstype2id = value; } }

        public string lanvoza_set_goodstype3id { set { goodstype3id = value; } }
        /// <summary>
        /// Assigns the header image and then rebinds the whole control.
        /// </summary>
        public string lanvoza_set_icon_imagetype
        {
            set
            {
                imagetype.ImageUrl = value;
                this.DataBind();
            }
        }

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
