// Stand-in for an outside web service that can't be had here (see README).
using System;
using System.Data;
namespace lanvoza.NET.com.hishopsoft.www
{
    public class Hishoposft_gettodate : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public bool HI_verifyMAC(string mac, string cpuid, byte[] enmac, string theip, bool islogin) => false;
        public bool HI_regtrylist(string mac, string cpuid, byte[] enmac, string theip, bool islogin) => false;
        public DataSet HI_GetAffiche(string type) => null;
        public string HI_GetAfficheTOP(string type) => "";
        public DataSet HI_Getupdatelist(string copytype, string vertype) => null;
        public string[] HI_getfiles(string dir, string copytype, string vertype, string url) => null;
        public void HI_WriteErrLOG(string path, string source, string message, string stacktrace, string targetsite) { }
        public void HI_setcountonlinebuy(string gouri, string userip) { }
    }
}
