// Stand-in for the ASP.NET mobile controls (System.Web.Mobile): Mono's System.Web.Mobile.dll holds no types (see README).
using System;
namespace System.Web.Mobile { internal class __e { } }
namespace System.Web.UI.MobileControls
{
    public class MobilePage : System.Web.UI.Page { }
    public class Form : System.Web.UI.HtmlControls.HtmlForm { }
    public class Label : System.Web.UI.WebControls.Label { }
    public class TextBox : System.Web.UI.WebControls.TextBox { }
    public class Command : System.Web.UI.WebControls.Button { }
}
