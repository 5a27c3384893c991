using System;
using System.Data;
namespace lanvoza.NET.Newindex
{
    public class System_Selectdate : System.Web.UI.UserControl { public string lanvoza_getdatetime { get; set; } }
}
