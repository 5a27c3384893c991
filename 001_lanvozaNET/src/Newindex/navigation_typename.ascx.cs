/*
 * Writes the top-level category name into Literal1 for defaulttype, defaulttype2, defaulttype3 and
 * viewgoods pages. It is a link to defaulttype.aspx?typeid=… unless showlink is false, in which
 * case it is plain text. viewgoods finds typeid from the goodsid query value. The three category
 * pages read typeid straight from the query string. Postbacks and missing query values leave the
 * literal empty.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class navigation_typename : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal Literal1;
        bool showlinks = true;
        public bool showlink
        {
            get { return showlinks; }
            set { showlinks = value; }
        }
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				string filename=System.IO.Path.GetFileNameWithoutExtension(Request.Url.AbsolutePath).ToLower();
				// All three category levels fall to the default case and need typeid in the query.
				// For example, defaulttype3.aspx?typeid=2&type2id=5 shows the name of type 2.
				if (filename=="defaulttype" || filename=="defaulttype2" ||filename=="defaulttype3" ||filename=="viewgoods")
				{
					hishopclasstype myclasstype=new hishopclasstype();
					string typeid,typename;
					switch(filename)
					{
						case "viewgoods":
								if(Request.QueryString["goodsid"]!=null)
								{
									// The goods record gives typeid, and the name is then looked
									// up in the "goodstype" source.
									typeid=myclasstype.lanvoza_Getclasstypeid(Request.QueryString["goodsid"],"goods");
									typename=myclasstype.lanvoza_Getclasstypename(typeid,"goodstype");
                                    if (showlink)
                                    {
                                        // The looked-up typeid goes into the URL without urlid.
                                        Literal1.Text = "<a href='defaulttype.aspx?typeid=" + typeid + "' alt='" + typename + "'>" + typename + "</a>";
                                    }
                                    else
                                    {
                                        Literal1.Text = typename;
                                    }
								}
								break;
						default:
							if (Request.QueryString["typeid"] != null)
							{
								// The raw query text is used for the name lookup and is encoded
								// only when placed in the link.
								typeid=Request.QueryString["typeid"];
								typename=myclasstype.lanvoza_Getclasstypename(typeid,"goodstype");
                                if (showlink)
                                {
                                    // Only typeid is encoded. The name appears unchanged in alt
                                    // and the link text.
                                    Literal1.Text = "<a href='defaulttype.aspx?typeid=" + urlid(typeid) + "' alt='" + typename + "'>" + typename + "</a>";
                                }
                                else
                                {
                                    Literal1.Text = typename;
                                }
                            }
							break;
					}
				}
			}
		}

        /// <summary>
        /// URL-encodes the value and replaces any remaining apostrophe with %27, so "3'b" becomes
        /// "3%27b".
        /// </summary>
        private string urlid(string value)
        {
            return Server.UrlEncode(value).Replace("'", "%27");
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
