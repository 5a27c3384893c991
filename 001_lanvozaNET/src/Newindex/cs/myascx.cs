/*
 * Serves as a base user control that holds a ResourceManager for its subclasses, either built from
 * a resource name and assembly or assigned directly through lanvoza_set_rm.
 */
using System.Web;
using System.Web.UI;
using System.Resources;
using System.Reflection;

namespace lanvoza.NET.Newindex.cs
{
	/// <summary>
	/// 所有lanvoza控件的父类
	/// </summary>
	/// 
	public class myascx : System.Web.UI.UserControl
	{
		
		/// <summary>
		/// Stays null until lanvoza_bind_rm or lanvoza_set_rm is called, so subclasses must call
		/// one of them before looking up strings.
		/// </summary>
		protected System.Resources.ResourceManager rm;

		
		public myascx()
		{}

       //用于绑定资源文件
		public void lanvoza_bind_rm(string resourcename,System.Reflection.Assembly myassembly)
		{
            if (System.Web.HttpContext.Current.Session != null)
            {
                if (System.Web.HttpContext.Current.Session["defaultculture"] != null)
                {
                   string userdefaultculture = this.Session["defaultculture"].ToString();
                }
                else
                {
                    string defaultculture = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultculture");
                }
            }
            else
            {
                if (hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultculture") != "")
                {
                    string defaultculture = hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultculture");
                }
            }
            // The resource base name is "lanvoza.NET.Newindex.languages." followed by
            // resourcename, looked up in the given assembly.
            rm = new System.Resources.ResourceManager("lanvoza.NET.Newindex.languages." + resourcename, myassembly);
        }

        //用于绑定资源文件
        public System.Resources.ResourceManager lanvoza_set_rm
		{set{rm=value;}}

	}
}
