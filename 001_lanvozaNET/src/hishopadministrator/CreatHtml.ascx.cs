/*
 * A user control that shows or hides Panel1 according to the mode picked in RadioButtonList1. The
 * host sets type and change before the first load. On that first request Page_Load turns type into
 * a starting selection and a panel visibility, and locks or unlocks the list from change. On later
 * postbacks RadioButtonList1_SelectedIndexChanged shows the panel for item values "0" and "2" and
 * hides it for "1" and "3".
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.hishopadministrator
{
	/// <summary>
	///		CreatHtml 的摘要说明。
	/// </summary>
	public abstract  class CreatHtml : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		public System.Web.UI.HtmlControls.HtmlTextArea Content;

		/// <summary>
		/// 0 and 2 show Panel1 and 1 and 3 hide it, and the same number becomes SelectedIndex. So
		/// the list needs at least type+1 items. Any other value leaves both controls as the markup
		/// set them.
		/// </summary>
		public int type=0;
		/// <summary>
		/// When false, the list is disabled, so the starting mode picked from type cannot be
		/// changed.
		/// </summary>
		public bool change=true;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack)
			{
                

			
				// This runs only on the first request, so a mode the user picks later is not reset
				// on postback.
				switch(this.type)/*type=0表示打开页面的时候显示在线编辑器*HTML代码切换工具，type=1表示打开页面隐藏在线编辑器+HTML切换工具*/
				{
					case 0: //显示选择项，且默认为编辑器模式
						this.Panel1.Visible=true;
						this.RadioButtonList1.SelectedIndex=0;
						break;
					case 1://显示选择项，且默认为编辑文本模式
						this.Panel1.Visible=false;
						this.RadioButtonList1.SelectedIndex=1;
						break;

                    case 2://显示选择项，且默认为编辑器模式
                        this.Panel1.Visible = true;
                        this.RadioButtonList1.SelectedIndex = 2;
                        break;
                    case 3://显示选择项，且默认为编辑文本模式
                        this.Panel1.Visible = false;
                        this.RadioButtonList1.SelectedIndex = 3;
                        break;

				}
				if(change)
				{
					this.RadioButtonList1.Enabled=true;
				}
				else
				{
					this.RadioButtonList1.Enabled=false;
				}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The switch uses the item's Value, not its index; any value other than "0" to "3"
			// leaves Panel1 as it was.
			switch(this.RadioButtonList1.SelectedItem.Value)
			{
                case "0":
                    this.Panel1.Visible = true;
                    break;
                case "1":
                    this.Panel1.Visible = false;
                    break;
                case "2":
                    this.Panel1.Visible = true;
                    break;
                case "3":
                    this.Panel1.Visible = false;
                    break;
			}
		}
}
}
