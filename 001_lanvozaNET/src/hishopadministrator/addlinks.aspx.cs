/*
 * Manages the friendly links stored in lanvoza_Links. A DataGrid lists the links and supports
 * paging, inline editing, updating and deleting. A separate form uploads a logo and adds a new
 * link. Each grid event changes the edit or page index and then calls databind, which queries the
 * table again. ItemDataBound turns stored rows into display markup and prepares the edit row's
 * controls. Both the update and add paths infer the link type from the file extension of the
 * "present" text: 0 for text, 1 for image, 2 for Flash. Both also store -1 when width or height is
 * left empty.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	 
	using lanvoza.NET.check ;
	using lanvoza.NET.shop;
	using lanvoza.NET.tables ;

	/// <summary>
	///		addlinks 的摘要说明。
	/// </summary>
	 
	public class addlinks : System.Web.UI.Page
	{
	
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button upimg;
		protected System.Web.UI.WebControls.Button addlink;
		protected System.Web.UI.WebControls.Label datagriderr;
		protected System.Web.UI.WebControls.Label adderr;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox _Present;
		protected System.Web.UI.WebControls.TextBox _width;
		protected System.Web.UI.WebControls.TextBox _high;
		protected System.Web.UI.WebControls.TextBox _uri;
		protected System.Web.UI.WebControls.TextBox _title;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				databind();
			}
		}
		/// <summary>
		/// Reloads every link row and binds it to the grid. The grid's current page and edit index
		/// decide which rows are shown and which one is editable.
		/// </summary>
		private void databind()
		{
			shopfanction sf=new shopfanction();
			DataSet ls=sf.fanctiondataset("select * from lanvoza_Links");
			DataGrid1.DataSource=ls;
			DataGrid1.DataBind();

			ls.Clear();ls.Dispose();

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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.upimg.Click += new System.EventHandler(this.upimg_Click);
			this.addlink.Click += new System.EventHandler(this.addlink_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Cell positions are fixed by the grid layout. Cell 0 is id, 1 present, 2 width, 3 height,
		/// 4 uri, 5 title, 6 visible, 7 edit, 8 delete and 9 type.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				System.Web.UI.WebControls.Label visibleLabel = ((System.Web.UI.WebControls.Label)(e.Item.Cells[6]).Controls[1]);
				// The stored boolean text "True" is replaced by one display word, and every other
				// value by the other.
				if(visibleLabel.Text=="True")
					visibleLabel.Text="否";
				else
				{
					visibleLabel.Text="是";
				}



				System.Web.UI.WebControls.LinkButton deleter = ((System.Web.UI.WebControls.LinkButton)(e.Item.Cells[8]).Controls[0]);
				deleter.Attributes.Add("onclick","return confirm('确定要删除吗?')");

				// 呈现方式 0文本 1图片 2 FLASH
				if(e.Item.Cells[9].Text=="1")
				{

					e.Item.Cells[1].Text=hishopcheck.hishopconver_db2Image("../"+e.Item.Cells[1].Text,System.Convert.ToInt32(e.Item.Cells[2].Text),System.Convert.ToInt32(e.Item.Cells[3].Text),e.Item.Cells[4].Text.Trim(),e.Item.Cells[5].Text.Trim(),true,true);
				}
				else if(e.Item.Cells[9].Text=="2")
				{
					e.Item.Cells[1].Text=hishopcheck.hishopconver_db2falsh("../"+e.Item.Cells[1].Text,System.Convert.ToInt32(e.Item.Cells[2].Text),System.Convert.ToInt32(e.Item.Cells[3].Text));
				}
			}
			else if(e.Item.ItemType==ListItemType.EditItem)
			{

				System.Web.UI.WebControls.LinkButton yes = ((System.Web.UI.WebControls.LinkButton)(e.Item.Cells[7]).Controls[0]);  
				// Switching off validation keeps the add form's validators from blocking the grid
				// update.
				yes.CausesValidation =false;
				// 宽度设为25像素
				System.Web.UI.WebControls.TextBox width = ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[2]).Controls[0]);
				width.Width = 25;                                       
				// 高度设为25像素
				System.Web.UI.WebControls.TextBox high = ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[3]).Controls[0]);
				high.Width =25;
				// 如果有为呈现方式 设置索引
				System.Web.UI.WebControls.DropDownList visible = ((System.Web.UI.WebControls.DropDownList)(e.Item.Cells[6]).Controls[1]);
				DataRowView rv = (DataRowView) e.Item.DataItem;

				// The list is expected to hold the visible choice at index 0 and the hidden choice
				// at index 1.
				if( (bool)rv["visible"])
				{
					visible.SelectedIndex = 0;
				}
				else
				{
					visible.SelectedIndex = 1;
				}

			}
		}

		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			databind();
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//不显示错误
			datagriderr.Visible=false;
			// 不在编辑状态
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Each check appends a message to 错误 instead of returning early, so one update shows every
		/// problem at once. If any message is present, the handler returns before the write and the
		/// row stays in edit mode.
		/// </summary>
		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			datagriderr.Visible=true;
			// 错误变量
			string 错误="";
			//获取ID
			string id=((TableRow)e.Item).Cells[0].Text;
			//获取Present
			string Present;
			// 获取width
			string width;
			//获取high
			string high;
			//获取uri
			string uri;
			//获取title
			string title;
			string linkType;
			 

			string RdoToggle;


			title=((System.Web.UI.WebControls.TextBox)(e.Item.Cells[5]).Controls[0]).Text.Trim();
			Present=((System.Web.UI.WebControls.TextBox)(e.Item.Cells[1]).Controls[0]).Text.Trim();
			shopfanction sf=new shopfanction();
			int True1;
			if(Present=="")
			{
					错误="呈现部分不能为空<br>";
			}
			else
			{
				// The row's own id is excluded, so keeping the same present text does not count as
				// a duplicate.
				True1=sf.fantionCompareEepeat("select id from lanvoza_links where linkspresent='"+Present.Replace("'","''")+"' and id<>"+id);
				if(True1==1)
				{
					错误+="数据库中己有与此次添加的友情链接相同呈现部分的记录存在，不能重复添加<br>";
				}
			}
			width=((System.Web.UI.WebControls.TextBox)(e.Item.Cells[2]).Controls[0]).Text.Trim();
			high=((System.Web.UI.WebControls.TextBox)(e.Item.Cells[3]).Controls[0]).Text.Trim();
			// An empty value and -1 both mean "unset" and are stored as -1. Any other value must
			// pass the numeric check.
			if(width!="-1" && width!="")
			{
				if(!hishopcheck.hishopcheck_isnum(width))
				{
					错误=错误+"宽度必须为 空 、-1 或一个整数<br>";
				}
			}
			else
			{
				width="-1";
			}
			if(high!="-1" && high!="")
			{
				if(!hishopcheck.hishopcheck_isnum(high))
				{
					错误=错误+"高度必须为 空 、-1 或一个整数<br>";
				}
			}
			else
			{
				high="-1";
			}
			uri=((System.Web.UI.WebControls.TextBox)(e.Item.Cells[4]).Controls[0]).Text.Trim();
			// The link address is optional, but a non-empty one must pass the URL check.
			if(uri!="")
			{
				bool urichek;
				urichek=hishopcheck.hishopcheck_isurl(uri);
				if(!urichek)
				{
					错误=错误+"请输入正确的链接地址。如http://www.sample-store.example";
				}
			}
			if(错误!="")
			{
				datagriderr.Text=错误;
				return;
			}
			// Text of four characters or fewer cannot hold a name plus an extension, so it is
			// treated as text. For example, "logo.JPG" lowercases to "logo.jpg", ends in ".jpg"
			// and becomes type 1.
			if(Present.Length<=4)
			{
				linkType="0";
			}
			else if(Present.ToLower().Substring(Present.Length-4,4)==".gif"||Present.ToLower().Substring(Present.Length-4,4)==".jpg")
			{
				linkType="1";
			}
			else if(Present.ToLower().Substring(Present.Length-4,4)==".swf")
			{
				linkType="2";
			}
			else
			{
				linkType="0";
			}
			
					System.Web.UI.WebControls.DropDownList visible;
					visible = ((System.Web.UI.WebControls.DropDownList)(e.Item.Cells[6]).Controls[1]);                 
					// The selected option's value is written directly into the visible column.
					RdoToggle = visible.SelectedItem.Value;


					错误=sf.fanctiondatabase("update lanvoza_Links set linkspresent='"+Present.Replace("'","''")+"',linkswidth="+width+",linkshigh="+high+",linksuri='"+uri.Replace("'","''")+"',linkstitle='"+title.Replace("'","''")+"',linkstype="+linkType+",visible="+RdoToggle+" where id="+id);
					if(错误=="ok")
					{
						datagriderr.Text="更新成功！";
					}
					else
					{
						datagriderr.Text="在更新数据到数据库时出现以下错误:<br>"+错误;
					}
			
			// 不在编辑状态
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Deleting from a row that is being edited is refused until the edit is cancelled.
			if(e.Item.ItemType==ListItemType.EditItem)
			{
				datagriderr.Visible=true;
				datagriderr.Text="编辑状态下不允许删除！请选退出编辑状态";
					return;
			}
					shopfanction sf=new shopfanction();
					// The id is read from the row's first cell. The grid is rebound after both
					// success and failure.
					string cc=sf.fanctiondatabase("delete lanvoza_Links where id="+((TableRow)e.Item).Cells[0].Text);
					datagriderr.Visible=true;
					if(cc=="ok")
						datagriderr.Text="删除成功!";
					else
						datagriderr.Text="在删除ID为"+((TableRow)e.Item).Cells[0].Text+"的友情链接时出现以下错误:<br>"+cc;
					databind();
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void upimg_Click(object sender, System.EventArgs e)
		{
			ctables Ctables=new ctables();
			// upimage returns the saved path, which starts with "upimages", on success. Otherwise
			// it returns an error message, so the prefix test tells the two cases apart.
			string upinfo=Ctables.upimage(File1,"falsh","upimages/Linkslogo");
			if(upinfo.StartsWith("upimages"))
			{
				// The uploaded path becomes the present text, so a later add stores it as an image
				// or Flash link.
				_Present.Text=upinfo;
				adderr.Text="";
			}
			else
			{
				adderr.Text="在上传图片到服务器时出现以下错误:<br>"+upinfo;
			}

		}

		private void addlink_Click(object sender, System.EventArgs e)
		{
			string rsx;

			//获取Present
			string Present;
			// 获取width
			string width;
			//获取high
			string high;
			//获取uri
			string uri;
			//获取title
			string title;
			string linkType;
			Present=_Present.Text.Trim();
			// Only an exactly empty width or height is changed to -1. The value is not trimmed
			// before that test.
			if(_width.Text=="")
			{
				width="-1";
			}
			else
			{
				width=_width.Text;
			}
			if(_high.Text=="")
			{
				high="-1";
			}
			else
			{
				high=_high.Text;
			}
			uri=_uri.Text;
			title=_title.Text;

			if(Present.Length<=4)
			{
				linkType="0";
			}
			else if(Present.ToLower().Substring(Present.Length-4,4)==".gif"||Present.ToLower().Substring(Present.Length-4,4)==".jpg")
			{
				linkType="1";
			}
			else if(Present.ToLower().Substring(Present.Length-4,4)==".swf")
			{
				linkType="2";
			}
			else
			{
				linkType="0";
			}
			// Width and height are checked after the type is worked out but before the duplicate
			// lookup. The first failure returns with its own message.
			if(width!="-1" && !hishopcheck.hishopcheck_isnum(width))
			{
				adderr.Text="宽度必须为 空 、-1 或一个整数";
				return;
			}
			if(high!="-1" && !hishopcheck.hishopcheck_isnum(high))
			{
				adderr.Text="高度必须为 空 、-1 或一个整数";
				return;
			}
			shopfanction sf=new shopfanction();
			// A result of 0 means no link has this present text yet. Only then is the row
			// inserted, always as visible.
			int True1=sf.fantionCompareEepeat("select id from lanvoza_links where linkspresent='"+Present.Replace("'","''")+"'");
			if(True1==0)
			{
				rsx=sf.fanctiondatabase("insert into lanvoza_links (linkspresent,linkswidth,linkshigh,linksuri,linkstitle,linkstype,visible) values ('"+Present.Replace("'","''")+"',"+width+","+high+",'"+uri.Replace("'","''")+"','"+title.Replace("'","''")+"',"+linkType+",1)");
				if(rsx=="ok")
				{
					// On success the page writes a script that reloads addlinks.aspx, which clears
					// the form and shows the new row. Response.End then stops further output.
					Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新友情链接成功！","addlinks.aspx"));
					Response.End();
				}
				else
				{
					adderr.Text="在添加新友情链接到数据库时出现以下错误:<br>"+rsx;
				}
			}
			else
			{
				adderr.Text="数据库中己有与此次添加的友情链接相同呈现部分的记录存在，不能重复添加";
			}
		}
	}
}
