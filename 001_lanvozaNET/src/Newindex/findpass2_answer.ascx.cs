/*
 * Supplies the answer text box for the second password-recovery step, together with its
 * required-field validator. The caller reads the typed answer through lanvoza_get_answer. The
 * caller must also give this control a resource set in rm before calling lanvoza_bind_resouces,
 * which takes the validator message from the err_3 entry.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	///	findpass2_answer 的摘要说明。
	///</summary>
	public	class findpass2_answer : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox answer;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		public string lanvoza_get_answer
		{
			get
			{
				return answer.Text;
			}
		}
		public void lanvoza_bind_resouces()
		{
			RequiredFieldValidator2.Text=rm.GetString("err_3");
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
