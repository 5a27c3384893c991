/*
 * Holds configuration strings set by the host and passes the ad type on to the inner Newindex ads
 * control Ads1 when it exists. The configname, classtype and classtypeid setters only store values
 * in protected fields, while Ads1 is read for its ad text to report whether any is present.
 */
namespace lanvoza.NET.hishopascx
{
    using System;
    using System.Web;
    using lanvoza.NET.Newindex;

    /// <summary>
    ///		ADS 的摘要说明。
    /// </summary>
    public class ADS : System.Web.UI.UserControl
    {
        protected string configname;
        protected string classtype;
        protected string classtypeid;
        protected string adstype;
        /// <summary>
        /// May be null; both members below check for that.
        /// </summary>
        protected lanvoza.NET.Newindex.ads Ads1;
         private void Page_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// 属性名称：configname
        /// 功能：设置configname的值
        /// </summary>
        public string lanvoza_set_configname
        {
            set{configname=value;}
        }
        /// <summary>
        /// 属性名称：classtype
        /// 功能：设置classtype的值
        /// </summary>
        public string lanvoza_set_classtype
        {
            set{classtype=value;}
        }
        /// <summary>
        /// 属性名称：classtypeid
        /// 功能：设置classtypeid的值
        /// </summary>
        public string lanvoza_set_classtypeid
        {
            set{classtypeid=value;}
        }
        /// <summary>
        /// If Ads1 is null, the value is only kept in adstype and this code does not forward it
        /// later.
        /// </summary>
        public string hisop_set_adstype
        {
            set{adstype=value;
                if(Ads1!=null)
                {
                    Ads1.adstype=adstype;
                }
            }
        }
        /// <summary>
        /// Returns false only when Ads1 exists and its text is the empty string; a missing Ads1 or
        /// any non-empty text gives true.
        /// </summary>
        public bool  lanvoza_get_adstextisnull
        {
            get
            {
                if(Ads1!=null)
                {
                    if(this.Ads1.lanvoza_get_adstext=="")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }
        public void lanvoza_showads()
        {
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
