// Stand-in for the maker's second web service proxy "Miremex_gettodate" (a generated Web Reference;
// the maker's server can't be had). Its one called member is the developer test page's
// multiplication (hishopadministrator/WebForm1.aspx.cs), computed here; nothing is sent.
namespace lanvoza.NET.com.fentaria.www
{
    [System.Web.Services.WebServiceBinding(Name = "Miremex_gettodateSoap", Namespace = "http://tempuri.org/")]
    public class Miremex_gettodate : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public int HI_getcheng(int a, int b) => a * b;
    }
}
