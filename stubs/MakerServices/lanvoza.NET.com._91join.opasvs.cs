// Stand-in for the 91join/OIPS ("随行付") payment verification web service proxy "verify" (a generated
// Web Reference; the service can't be had). Verify answers <result>0</result> only for a payment
// the service has on record (same order id and amount) and <result>1</result> otherwise;
// hishoppay.oips_verify treats only "0" as paid. Nothing is on record unless a test's own call
// adds it through Confirm, so every payment return is unpaid.
using System.Collections.Generic;
using System.Xml;
namespace lanvoza.NET.com._91join.opasvs
{
    [System.Web.Services.WebServiceBinding(Name = "verifySoap", Namespace = "http://tempuri.org/")]
    public class verify : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        static readonly Dictionary<string, decimal> paid = new Dictionary<string, decimal>();

        /// <summary>Records a payment as received (for tests).</summary>
        public static void Confirm(string orderid, decimal amount) { lock (paid) paid[orderid] = amount; }

        public XmlNode Verify(string orderid, string countmoney, string datetime, string sign)
        {
            bool ok;
            lock (paid) ok = orderid != null && paid.TryGetValue(orderid, out var amount)
                && decimal.TryParse(countmoney, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var m) && m == amount;
            var doc = new XmlDocument();
            var result = doc.CreateElement("result");
            result.AppendChild(doc.CreateTextNode(ok ? "0" : "1"));
            doc.AppendChild(result);
            return result;
        }
    }
}
