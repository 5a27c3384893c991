/*
 * Builds a three-level category tree in TreeView1 on each load, with a home root node first.
 * Page_Load first works out from the query string which node the request points at: type3id, then
 * type2id, then typeid, or, for goodsid, the product's deepest category found through
 * hishopclasstype. It then reads lanvoza_type, opens a lanvoza_type2 reader for each row and a
 * lanvoza_type3 reader for each second-level row, and expands the path to the matching node as it
 * adds nodes. After the tree is built, the host page's string properties supply the font styles,
 * icons and colors.
 */
using System; 
using System.Data.SqlClient; 
using Microsoft.VisualBasic;
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using Microsoft.Web.UI.WebControls;
using TreeNode = Microsoft.Web.UI.WebControls.TreeNode;
namespace lanvoza.NET.Newindex
{ 
	/// <summary> 
	///		all_top_type_tree 的摘要说明。 
	/// </summary> 
	public class all_top_type_tree : System.Web.UI.UserControl { 
		protected Microsoft.Web.UI.WebControls.TreeView TreeView1;
        /// <summary>
        /// Backs style, the inline CSS for the home and top-level labels; it defaults to 10.5pt
        /// text, while the second- and third-level styles default to empty.
        /// </summary>
        private string _fontstyle="font-size: 10.5pt;";
        private string _fontstyle2="";
        private string _fontstyle3 = "";
		/// <summary>
		/// These stay null until the host sets them, and Page_Load applies only the non-null ones,
		/// so unset values leave the TreeView defaults in place.
		/// </summary>
		private string _color;
		private string _hovercolor;
		private string _hoverbackcolor;
		private string _selectcolor;
		private string _selectbackcolor;
		private string _icon;
		private string _icon2;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Stays null unless a node matching navtype and value is met during the build; only
			// then is SelectedNodeIndex assigned.
			string selectnodeindex=null;
			string navtype,value;
			string navvalue;
			// Keys are checked deepest first, so a request carrying both type3id and typeid is
			// treated as a third-level target. A value that fails hishopcheck_isnum falls through
			// to the next key.
			if (Request.QueryString["type3id"] !=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["type3id"]))
			{
				navtype="goodstype3";
				value = Request.QueryString["type3id"];
			}
			else if (Request.QueryString["type2id"] !=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["type2id"]))
			{
				navtype="goodstype2";
				value = Request.QueryString["type2id"];
			}
			else if (Request.QueryString["typeid"] !=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["typeid"]))
			{
				navtype="goodstype";
				value = Request.QueryString["typeid"];
			}
			else if (Request.QueryString["goodsid"] !=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["goodsid"]))
			{
				// For a product, the code tries its third-level, then second-level, then top-level
				// category and takes the first result that is not "-1". For example, no third
				// level but second-level id 12 gives navtype goodstype2 and value 12.
				hishopclasstype tmpclasstype = new hishopclasstype();
				value = tmpclasstype.lanvoza_Getclasstype3id(Request.QueryString["goodsid"],"goods");
				if (value !="-1")
				{
					navtype="goodstype3";
				}
				else
				{
					value = tmpclasstype.lanvoza_Getclasstype2id(Request.QueryString["goodsid"],"goods");
					if (value !="-1")
					{
						navtype="goodstype2";
					}
					else
					{
						value = tmpclasstype.lanvoza_Getclasstypeid(Request.QueryString["goodsid"],"goods");
						if (value !="-1")
						{
							navtype="goodstype";
						}
						else
						{
							// With no category found, the empty navtype matches none of the checks
							// below, so nothing is expanded or selected.
							navtype="";
							value="";
						}
					}
				}
			}
			else
			{
				navtype="";
				value="";
			}
			// navvalue is separate from navtype and value: it uses only typeid and decides which
			// top-level row and home root show a selected image. A type2id or goodsid request
			// without typeid leaves it at "0", which the home root treats as being on the home
			// page.
			if (Request.QueryString["typeid"] !=null && lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["typeid"]))
			{
				navvalue = Request.QueryString["typeid"];
			}
			else
			{
				navvalue = "0";
			}

			lanvoza.NET.shop.shopfanction myshop = new lanvoza.NET.shop.shopfanction();
			SqlDataReader myreader = myshop.fanctiondatareader("select goodstype,id,images,selectimages from lanvoza_type where visible=1 order by sort");
			//开始加入节点
			TreeNode tmpnode;
			//建立根节点
			tmpnode = new TreeNode();
			// The root label uses style. It is replaced by an image when the config path is
			// neither empty nor "-1": indexselectimg when navvalue is "0", otherwise indeximg.
			tmpnode.Text="<font style='"+ style +"'>首页</font>";
			if (navvalue !="0")
			{
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg") !="" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg")!="-1")
				{
					tmpnode.Text="<img src='"+this.ResolveUrl("../"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("indeximg"))+"'>"; 
				}
			}
			else
			{
				if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg") !="" && hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg")!="-1")
				{
					tmpnode.Text="<img src='"+this.ResolveUrl("../"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("indexselectimg"))+"'>"; 
				}
			}
			tmpnode.ID="default_0";
			tmpnode.NavigateUrl="default.aspx";
			//将根节点加入菜单
			this.TreeView1.Nodes.Add (tmpnode);
			// Expanded is cleared for each node after it is added; only the match branches below
			// turn it back on.
			tmpnode.Expanded = false;
			while(myreader.Read())
			{
				tmpnode = new TreeNode();
				// The styled name is the default label. If the row's id equals typeid and
				// selectimages is not "-1", an image link to defaulttype.aspx replaces it;
				// otherwise images is used when it is not "-1". Here only "-1" counts as no image,
				// whereas the root also skips empty paths.
				tmpnode.Text = "<font style='"+ style +"'>"+myreader["goodstype"].ToString()+"</font>";
				if (navvalue == myreader["id"].ToString())
				{
					if (myreader["selectimages"].ToString() !="-1") 
					{
						tmpnode.Text = "<a href='defaulttype.aspx?typeid="+myreader["id"].ToString()+"'><img src='"+this.ResolveUrl("../"+myreader["selectimages"].ToString())+"' border=0></a>";
					}
				}
				else
				{
					if (myreader["images"].ToString() !="-1") 
					{
						tmpnode.Text = "<a href='defaulttype.aspx?typeid="+myreader["id"].ToString()+"'><img src='"+this.ResolveUrl("../"+myreader["images"].ToString())+"' border=0></a>";
					}
				}
				tmpnode.ID="goodstype_"+myreader["id"].ToString();
				tmpnode.NavigateUrl= "defaulttype.aspx?typeid="+myreader["id"].ToString();
				this.TreeView1.Nodes.Add(tmpnode);
				tmpnode.Expanded = false;
				// A top-level match expands only this node and records its index, which is taken
				// after the node has been added to the tree.
				if (navtype == "goodstype" && myreader["id"].ToString() == value)
				{
					tmpnode.Expanded = true;
					selectnodeindex = tmpnode.GetNodeIndex();

				}
				// One lanvoza_type2 query runs per top-level row, and one lanvoza_type3 query per
				// second-level row, while the outer readers stay open. Each inner reader is closed
				// before the outer loop reads its next row.
				SqlDataReader myreader2 = myshop.fanctiondatareader("select goodstype2,id from lanvoza_type2 where visible=1 and goodstypeid="+myreader["id"].ToString()+" order by sort");
				while(myreader2.Read())
				{
					TreeNode tmpnode2 = new TreeNode();
                    tmpnode2.Text = "<font style='" + style2 + "'>" + myreader2["goodstype2"].ToString() + "</font>";
					// Child URLs carry their ancestors' ids, so the target page gets the whole
					// path, e.g. type2id=5&typeid=2.
					tmpnode2.NavigateUrl= "defaulttype2.aspx?type2id="+myreader2["id"].ToString()+"&typeid="+myreader["id"].ToString();
					tmpnode2.ID="goodstype2_"+myreader2["id"].ToString();
					tmpnode.Nodes.Add(tmpnode2);
					tmpnode2.Expanded = false;
					// A match at a lower level also expands every ancestor so the selected node is
					// visible; a later match would overwrite selectnodeindex.
					if (navtype == "goodstype2" && myreader2["id"].ToString() == value)
					{
						tmpnode2.Expanded = true;
						tmpnode.Expanded = true;
						selectnodeindex = tmpnode2.GetNodeIndex();
					}
					SqlDataReader myreader3= myshop.fanctiondatareader("select goodstype3,id from lanvoza_type3 where visible=1 and goodstype2id="+myreader2["id"].ToString()+" order by sort");
					while(myreader3.Read())
					{
						
						TreeNode tmpnode3 = new TreeNode();
                        tmpnode3.Text = "<font style='" + style3 + "'>" + myreader3["goodstype3"].ToString() + "</font>";
						tmpnode3.NavigateUrl= "defaulttype3.aspx?type2id="+myreader2["id"].ToString()+"&typeid="+myreader["id"].ToString()+"&type3id="+myreader3["id"].ToString();
						tmpnode3.ID="goodstype3_"+myreader2["id"].ToString();
						tmpnode2.Nodes.Add(tmpnode3);
						tmpnode3.Expanded = false;
						if (navtype == "goodstype3" && myreader3["id"].ToString() == value)
						{
							tmpnode3.Expanded = true;
							tmpnode2.Expanded = true;
							tmpnode.Expanded = true;
							selectnodeindex = tmpnode3.GetNodeIndex();
						}
					}
					myreader3.Close();
				}
				myreader2.Close();
			}
			myreader.Close();
			// Selection and styling are applied only after all readers are closed and the whole
			// tree exists.
			if (selectnodeindex != null)
			{
				TreeView1.SelectedNodeIndex = selectnodeindex;
			}
			// icon and icon2 set the collapsed and expanded node images for the whole tree.
			if (icon != null)
			{
				TreeView1.ImageUrl = icon;
			}
			if (icon2 !=null)
			{
				TreeView1.ExpandedImageUrl = icon2;
			}
			// Each color is added to the relevant TreeView style collection under the CSS key
			// color or background-color.
			if (color != null)
			{
				TreeView1.DefaultStyle.Add("color",color);
			}
			if (hovercolor != null)
			{
				TreeView1.HoverStyle.Add("color",hovercolor);
			}
			if (hoverbackcolor != null)
			{
				TreeView1.HoverStyle.Add("background-color",hoverbackcolor);
			}
			if (selectbackcolor != null)
			{
				TreeView1.SelectedStyle.Add("background-color",selectbackcolor);
			}
			if (selectcolor != null)
			{
				TreeView1.SelectedStyle.Add("color",selectcolor);
			}	
			
			
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent wires Page_Load to the Load event; without this call no tree is
		/// built.
		/// </summary>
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

		private void Button1_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// null, the default, leaves the TreeView's own text color.
		/// </summary>
		public string color
		{
			get 
			{
				return this._color;
			}
			set 
			{
				this._color = value;
			}
		}
		public string hovercolor
		{
			get 
			{
				return this._hovercolor;
			}
			set 
			{
				this._hovercolor = value;
			}
		}
		public string hoverbackcolor
		{
			get 
			{
				return this._hoverbackcolor;
			}
			set 
			{
				this._hoverbackcolor = value;
			}
		}
		public string selectcolor
		{
			get 
			{
				return this._selectcolor;
			}
			set 
			{
				this._selectcolor = value;
			}
		}
		public string selectbackcolor
		{
			get 
			{
				return this._selectbackcolor;
			}
			set 
			{
				this._selectbackcolor = value;
			}
		}
		public string icon
		{
			get 
			{
				return this._icon;
			}
			set 
			{
				this._icon = value;
			}
		}

		public string icon2
		{
			get 
			{
				return this._icon2;
			}
			set 
			{
				this._icon2 = value;
			}
		}
		/// <summary>
		/// style, style2 and style3 are the inline CSS put in the font tag of top-level,
		/// second-level and third-level labels; the home label also uses style.
		/// </summary>
		public string style
		{
			set
			{
				this._fontstyle = value;
			}
			get
			{
				return this._fontstyle;
			}
		}
        public string style2
        {
            set
            {
                this._fontstyle2 = value;
            }
            get
            {
                return this._fontstyle2;
            }
        }
        public string style3
        {
            set
            {
                this._fontstyle3 = value;
            }
            get
            {
                return this._fontstyle3;
            }
        }
	}
}
