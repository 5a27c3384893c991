// Stand-in for an outside web service that can't be had here (see README).
using System;
using System.Data;
namespace lanvoza.NET.com.fentaria.www
{
    public class hishopwebservice : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public string HI_GetggTOP() => ""; public DataSet HI_Getgg() => null;
    }
    public class Miremex_gettodate : System.Web.Services.Protocols.SoapHttpClientProtocol { public int HI_getcheng(int a, int b) => 0; }
}
