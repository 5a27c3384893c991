/*
 * Writes the third-level category name for defaulttype3 and viewgoods pages into Literal1. It is a
 * link to defaulttype3.aspx carrying all three ids, or plain text when showlink is false. On
 * viewgoods all three ids are looked up from the goodsid query value. On defaulttype3 the two
 * parent ids are looked up from the type3id query value. Other pages, postbacks and missing query
 * values leave the literal empty.
 */
namespace lanvoza.NET.Newindex
{
    using System;
    using System.Web.UI.WebControls;

    public class navigation_type3name : System.Web.UI.UserControl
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
                string filename = System.IO.Path.GetFileNameWithoutExtension(Request.Url.AbsolutePath).ToLower();
                // defaulttype2 is left out here, so this control writes nothing on second-level
                // pages.
                if (filename == "defaulttype3" || filename == "viewgoods")
				{
					hishopclasstype myclasstype=new hishopclasstype();
					string typeid,type2id,type3id,type3name;
					switch(filename)
					{
						case "viewgoods":
								if(Request.QueryString["goodsid"]!=null)
								{
									// Three separate lookups against the goods record supply the
									// ids, and the name then comes from type3id in the
									// "goodstype3" source.
									typeid=myclasstype.lanvoza_Getclasstypeid(Request.QueryString["goodsid"],"goods");
									type2id=myclasstype.lanvoza_Getclasstype2id(Request.QueryString["goodsid"],"goods");
									type3id=myclasstype.lanvoza_Getclasstype3id(Request.QueryString["goodsid"],"goods");
									type3name=myclasstype.lanvoza_Getclasstype3name(type3id,"goodstype3");
                                    if (showlink)
                                    {
                                        // Ids taken from the lookups go into the URL without
                                        // urlid.
                                        Literal1.Text = "<a href='defaulttype3.aspx?typeid=" + typeid + "&type2id=" + type2id + "&type3id=" + type3id + "' alt='" + type3name + "'>" + type3name + "</a>";
                                    }
                                    else
                                    {
                                        Literal1.Text = type3name;
                                    }
								}
								break;
						default:
							if(Request.QueryString["type3id"]!=null)
							{
								// The raw query value serves as the key for finding both parent
								// ids and the name.
								type3id=Request.QueryString["type3id"];
                                type2id = myclasstype.lanvoza_Getclasstype2id(type3id, "goodstype3");
                                typeid = myclasstype.lanvoza_Getclasstypeid(type3id, "goodstype3");
                                type3name = myclasstype.lanvoza_Getclasstype3name(type3id, "goodstype3");
                                if (showlink)
                                {
                                    // Each id is passed through urlid, while the name is used as
                                    // returned in both alt and the link text.
                                    Literal1.Text = "<a href='defaulttype3.aspx?typeid=" + urlid(typeid) + "&type2id=" + urlid(type2id) + "&type3id=" + urlid(type3id) + "' alt='" + type3name + "'>" + type3name + "</a>";
                                }
                                else
                                {
                                    Literal1.Text = type3name;
                                }
                            }
							break;

					}
				}
			}
		}

        /// <summary>
        /// Same encoding as the sibling navigation controls: "7'x" becomes "7%27x", keeping raw
        /// apostrophes out of the single-quoted href.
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
