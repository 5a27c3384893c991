/*
 * Offers five star ratings as a radio list, builds it on the first request only and preselects 5.
 * Item i shows i star images and has the value "i". On postbacks the items are not rebuilt, and
 * the click control reads the chosen value as the vote.
 */
namespace lanvoza.NET.Newindex{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewgoods_vote_star 的摘要说明。
	/// </summary>
	public class viewgoods_vote_star : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.RadioButtonList star;
		private string iconstar="../images/icon/star.gif";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (this.Page.IsPostBack==false)
			{
				// Resolved here, so a path given through icon before load is resolved too.
				iconstar= ResolveUrl(iconstar);
				string icontemp="";
				for (int i=1;i<6;i++)
				{
					for (int ii=0;ii<i;ii++)
					{
						icontemp+="<img src='"+icon+"' border='0'>";
					}
					star.Items.Add(new ListItem(icontemp,i.ToString()));
					if (i==5)
					{
						// i==5 selects Items[4], the five-star option, as the default.
						star.Items[i-1].Selected =true;
					}
					icontemp="";
				}
			}
		}
		/// <summary>
		/// 设置星星图标
		/// </summary>
		public string icon
		{
			set
			{
				iconstar=value;

			}
			get
			{
				return iconstar;
			}
		}
		/// <summary>
		/// Returns the chosen option's value, "1" to "5".
		/// </summary>
		public string lanvoza_get_selectvalue
		{
			get
			{
				return star.SelectedValue;
			}
		}
		/// <summary>
		/// 列表方向
		/// </summary>
		public int fangxiang
		{
			// 1 lays the options out horizontally; any other value lays them out vertically.
			set
			{
				if (value==1)
				{
					star.RepeatDirection=RepeatDirection.Horizontal;
				}
				else
				{
					star.RepeatDirection=RepeatDirection.Vertical;
				}
			}
		}
		/// <summary>
		/// 表格宽度
		/// </summary>
		public int width
		{
			set
			{
				star.Width=value;
			}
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
