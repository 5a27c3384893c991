// Stand-in for the maker's licence/update web service proxy "Hishoposft_gettodate" (a generated
// Web Reference; the maker's server can't be had). It answers as a server that grants no licence
// and has nothing to offer, and never touches the network: no member calls Invoke, so Url,
// Timeout and RequestEncoding (inherited from SoapHttpClientProtocol) are kept but never used
// to send. Used only through lanvoza.NET.hishopwebservice.
using System.Data;
namespace lanvoza.NET.com.hishopsoft.www
{
    [System.Web.Services.WebServiceBinding(Name = "Hishoposft_gettodateSoap", Namespace = "http://tempuri.org/")]
    public class Hishoposft_gettodate : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        // Licence check: no licence is held here, so every machine is refused.
        public bool HI_verifyMAC(string mac, string cpuid, byte[] enmac, string theip, bool islogin) => false;
        // Trial registration: no trial is granted.
        public bool HI_regtrylist(string mac, string cpuid, byte[] enmac, string theip, bool islogin) => false;
        // Announcements: an empty list (one table, no rows) and an empty headline.
        public DataSet HI_GetAffiche(string type) => Empty("affiche", "title", "datetime");
        public string HI_GetAfficheTOP(string type) => "";
        // Online update: no packages (callers sort the first table on "datetime").
        public DataSet HI_Getupdatelist(string copytype, string vertype) => Empty("updatelist", "file", "version", "datetime", "copytype");
        public string[] HI_getfiles(string dir, string copytype, string vertype, string url) => new string[0];
        // Error reports and buy clicks are accepted and dropped.
        public void HI_WriteErrLOG(string path, string source, string message, string stacktrace, string targetsite) { }
        public void HI_setcountonlinebuy(string gouri, string userip) { }

        static DataSet Empty(string table, params string[] columns)
        {
            var t = new DataTable(table);
            foreach (var c in columns) t.Columns.Add(c, c == "datetime" ? typeof(System.DateTime) : typeof(string));
            var ds = new DataSet(); ds.Tables.Add(t); return ds;
        }
    }
}
