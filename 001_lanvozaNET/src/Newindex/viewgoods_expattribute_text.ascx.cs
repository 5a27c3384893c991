/*
 * Writes attribute name/value pairs received from another control into Literal1.
 * viewgoods_expattribute sets lanvoza_set_mydt and then calls lanvoza_bind. Each row emits the
 * name, then spacehtml, then the value, and each part is wrapped in a styled font tag when its
 * style is non-empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///	viewgoods_expattribute_text 的摘要说明。
	/// </summary>
	public class viewgoods_expattribute_text : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal Literal1;

		private string _style="";
		private string _style2="";
		/// <summary>
		/// Goes only between a name and its value; nothing is inserted between one row and the
		/// next.
		/// </summary>
		private string _spacehtml="<br>";
		private DataTable mydt;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		public string style
		{
			get{return _style;}
			set{_style=value;}
		}

		public string style2
		{
			get{return _style2;}
			set{_style2=value;}
		}

		public string spacehtml
		{
			get{return _spacehtml;}
			set{_spacehtml=value;}
		}

		public DataTable lanvoza_set_mydt
		{
			set{mydt=value;}
		}

		public void lanvoza_bind()
		{
			// A null or empty table appends nothing.
			if(mydt!=null && mydt.Rows.Count>0)
			{
				for(int i=0;i<mydt.Rows.Count;i++)
				{
					// Text is appended rather than replaced, so output from earlier calls stays in
					// the literal.
					Literal1.Text+= style=="" ?mydt.Rows[i][0].ToString() :"<font style=\"" + style + "\">" + mydt.Rows[i][0].ToString() + "</font>";
					Literal1.Text+=spacehtml;
					Literal1.Text+= style2=="" ? mydt.Rows[i][1].ToString() : "<font style=\"" + style2 + "\">" + mydt.Rows[i][1].ToString() + "</font>"; 
				}
				// Clears the caller's own table, so a second bind with the same table adds
				// nothing.
				mydt.Clear();
			}
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 Web 窗体设计器所必需的。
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
