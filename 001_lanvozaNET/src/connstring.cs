	/*
	 * Exposes the "DSN" connection string from appSettings. The field is filled when the page
	 * object is built, and the Conntmp property reads the setting again on each call and stores it
	 * back in the field.
	 */
	using System.Data.SqlClient;
	using System.Configuration;
	using System.Timers;
	
	namespace lanvoza.NET
	{
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
		/// <summary>
		///连接字符串类，目前就一个连接字符串
		/// </summary>
		public class connstring:System.Web.UI.Page
		{
			public string conntmp=System.Configuration.ConfigurationSettings.AppSettings["DSN"];//数据库连接字符串
			/// <summary>
			/// 执行一些必须的初始化操作
			/// </summary>
			public connstring()
			{
			
			}
			/// <summary>
			/// 获得连接字符串
			/// </summary>
			public string Conntmp
			{
				get
				{
					// Reading again means a caller always gets the current setting, even if
					// conntmp was reassigned.
					conntmp=System.Configuration.ConfigurationSettings.AppSettings["DSN"];
					return conntmp;
				}
			}
		}
	}
