/*
 * Sets up the second registration page: each request loads the reguser2_lanvoza resources, and
 * only the first, non-postback request writes a stylesheet link, chosen from the configured style,
 * into the css control. OnInit registers Page_Load before the base class raises Load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using lanvoza.NET.tables;

namespace lanvoza.NET
{
	public class reguser2 : Page
	{
		protected HtmlTable allpage;
		protected HtmlGenericControl css;
		public reguser reg1;
		protected HtmlTable Table1;
		protected HtmlTable reg_zh;
		protected System.Resources.ResourceManager rm;

		private void Page_Load(object sender, EventArgs e)
		{
			rm=new System.Resources.ResourceManager("lanvoza.NET.reguser2_lanvoza",typeof(reguser2).Assembly);
			if(!IsPostBack)
			{
				string style=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1");
				ctables mytable=new ctables();
				style=mytable.lanvoza_GetStylePath(style,"GMycss.css");
				css.InnerHtml="<LINK href=\"style/"+style+"\" type=\"text/css\" rel=\"stylesheet\">";
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
