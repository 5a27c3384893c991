/*
 * Writes the second-level category name of the current page into Literal1. It is a link to
 * defaulttype2.aspx unless showlink is false, in which case it is plain text. On viewgoods it
 * finds the ids from the goodsid query value through hishopclasstype. On defaulttype2 and
 * defaulttype3 it starts from the type2id query value. Any other page, a postback or a missing
 * query value leaves the literal empty.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class navigation_type2name : System.Web.UI.UserControl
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
				// The page is identified by file name alone, lowercased, so
				// "/shop/DefaultType2.aspx" gives "defaulttype2".
				string filename=System.IO.Path.GetFileNameWithoutExtension(Request.Url.AbsolutePath).ToLower();
                // defaulttype3 lands in the default case, so it also needs a type2id query value.
                if (filename == "defaulttype2" || filename == "defaulttype3" || filename == "viewgoods")
				{
					hishopclasstype myclasstype=new hishopclasstype();
					string typeid,type2id,type2name;
					switch(filename)
					{
						case "viewgoods":
							if(Request.QueryString["goodsid"]!=null)
							{
								// Both ids are looked up from the goods record, and the name then
								// comes from the second-level id.
								typeid=myclasstype.lanvoza_Getclasstypeid(Request.QueryString["goodsid"],"goods");
								type2id=myclasstype.lanvoza_Getclasstype2id(Request.QueryString["goodsid"],"goods");
                                type2name = myclasstype.lanvoza_Getclasstype2name(type2id, "goodstype2");
                                if (showlink)
                                {
                                    // These ids come from the lookups rather than the query
                                    // string, and they go into the URL without urlid.
                                    Literal1.Text = "<a href='defaulttype2.aspx?typeid=" + typeid + "&type2id=" + type2id + "' alt='" + type2name + "'>" + type2name + "</a>";
                                }
                                else
                                {
                                    Literal1.Text = type2name;
                                }

							}
							break;
						default:
							if(Request.QueryString["type2id"]!=null)
							{
								// The raw query text is used for both lookups and is encoded only
								// where it enters the link.
								type2id=Request.QueryString["type2id"];
                                typeid = myclasstype.lanvoza_Getclasstypeid(type2id, "goodstype2");
                                type2name = myclasstype.lanvoza_Getclasstype2name(type2id, "goodstype2");
                                if (showlink)
                                {
                                    // The name appears in both the alt attribute and the link text
                                    // exactly as the lookup returned it.
                                    Literal1.Text = "<a href='defaulttype2.aspx?typeid=" + urlid(typeid) + "&type2id=" + urlid(type2id) + "' alt='" + type2name + "'>" + type2name + "</a>";
                                }
                                else
                                {
                                    Literal1.Text = type2name;
                                }
                            }
							break;
					}
				}
			}
		}

        /// <summary>
        /// URL-encodes a value and then turns any apostrophe still present into %27, so "5'a"
        /// becomes "5%27a" and no raw apostrophe reaches the single-quoted href.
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
