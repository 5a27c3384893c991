/*
 * Fills the left category column by passing theparameter values down to three optional child
 * controls: category type, cart and search. It then sets their header images from a style XML
 * file. Everything runs in Page_Load on every request. ASP.NET raises a parent's Load before its
 * children's, so the children's own Page_Load handlers see these values.
 */
using System;
using System.IO;
using System.Resources;
using System.Xml;

namespace lanvoza.NET.hishopascx
{
    public class leftclass : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set through lanvoza_set_theparameter before Load. Page_Load reads it without a null
        /// check.
        /// </summary>
        protected theparameter par;
        protected lanvoza.NET.hishopascx.leftclass_sousuo Leftclass_sousuo1;
        protected lanvoza.NET.hishopascx.leftclass_gwc Leftclass_gwc1;
        protected lanvoza.NET.hishopascx.leftclass_type Leftclass_type1;
        protected lanvoza.NET.Newindex.ads ADS1;
        protected lanvoza.NET.Newindex.ads ADS2;
        protected lanvoza.NET.Newindex.ads ADS3;
        protected lanvoza.NET.Newindex.ads ADS4;

        private void Page_Load(object sender, System.EventArgs e)
        {

            // Each child is null-checked, so the markup may omit any of them.
            if (Leftclass_type1 != null)
            {
                Leftclass_type1.lanvoza_set_configname = par.configname;
                Leftclass_type1.lanvoza_set_pagename = par.pagename;
                Leftclass_type1.lanvoza_set_goodstypeid = par.goodstypeid;
                Leftclass_type1.lanvoza_set_goodstype2id = par.goodstype2id;
                Leftclass_type1.lanvoza_set_goodstype3id = par.goodstype3id;
            }
            bindads();
            if (Leftclass_gwc1 != null)
            {
                Leftclass_gwc1.lanvoza_set_configname = par.configname;
            }
            if (Leftclass_sousuo1 != null)
            {
                Leftclass_sousuo1.lanvoza_set_configname = par.configname;
                Leftclass_sousuo1.lanvoza_set_sqltype = par.sqltype;
                Leftclass_sousuo1.lanvoza_set_goodstype = par.goodstype;
                Leftclass_sousuo1.lanvoza_set_goodstype2 = par.goodstype2;
                Leftclass_sousuo1.lanvoza_set_goodstypeid = par.goodstypeid;
                Leftclass_sousuo1.lanvoza_set_goodstype2id = par.goodstype2id;
                Leftclass_sousuo1.lanvoza_set_goodstype3id = par.goodstype3id;
                Leftclass_sousuo1.lanvoza_set_pagename = par.pagename;
                Leftclass_sousuo1.lanvoza_set_style = par.style;


            }

            // If the mapped style file does not exist, the shared default is used instead. For
            // example, a missing "style/blue/images.xml" falls back to "style/default/images.xml".
            string style = par.style;




            if (!File.Exists(Server.MapPath(style)))
            {
                style = Server.MapPath("style/default/images.xml");
            }
            else style = Server.MapPath(style);

            // Only four element names are used, and each is applied only if its target child
            // exists.
            XmlTextReader reader = new XmlTextReader(style);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "leftclass_sousuo" && Leftclass_sousuo1 != null)
                {
                    // These icon setters call DataBind on the child as they assign the image.
                    Leftclass_sousuo1.lanvoza_set_icon_imagesousuo = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "ICON_hint" && Leftclass_sousuo1 != null)
                {
                    // The search control uses this value as its hint image source.
                    Leftclass_sousuo1.lanvoza_set_icon_iconsousuo = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "leftclass_gwc" && Leftclass_gwc1 != null)
                {
                    Leftclass_gwc1.lanvoza_set_icon_imagegwc = reader.ReadElementString();
                }

                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "leftclass_type" && Leftclass_type1 != null)
                {
                    Leftclass_type1.lanvoza_set_icon_imagetype = reader.ReadElementString();
                }




            }
            reader.Close();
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




        /// <summary>
        /// Gives each present ad slot a fixed key, leftclassads1 through leftclassads4.
        /// </summary>
        private void bindads()
        {

            if (ADS1 != null)
            {
                ADS1.adstype = "leftclassads1";
            }
            if (ADS2 != null)
            {
                ADS2.adstype = "leftclassads2";
            }
            if (ADS3 != null)
            {
                ADS3.adstype = "leftclassads3";
            }
            if (ADS4 != null)
            {
                ADS4.adstype = "leftclassads4";
            }

        }


        /// <summary>
        /// Write-only. It must be set before Load.
        /// </summary>
        public theparameter lanvoza_set_theparameter
        {
            set
            {
                par = value;
            }
        }
    }
}
