// Stand-in for the 8848 payment gateway's web service proxy "PayGateway" (a generated Web Reference;
// the gateway can't be had). PayGatewayEncrypt signs the gateway's "K=V|K=V" text with a secret
// key, as the gateway would: hishoppay sends the "SEND" signature with the order, and payreturn.aspx
// accepts a payment return only if its mac equals the "RETURN" signature. The key is random per
// process and known to nobody outside, so no return from outside is ever confirmed (unpaid).
// Only a test's own call can confirm one: by setting Key, or by signing in the same process.
using System;
using System.Security.Cryptography;
using System.Text;
namespace lanvoza.NET.com._8848.estore
{
    [System.Web.Services.WebServiceBinding(Name = "PayGatewaySoap", Namespace = "http://tempuri.org/")]
    public class PayGateway : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        static byte[] key = NewKey();
        /// <summary>The gateway's signing key; tests may set it.</summary>
        public static byte[] Key { get => key; set => key = value ?? NewKey(); }

        public string PayGatewayEncrypt(string resource, string type)
        {
            using (var h = new HMACMD5(key))
                return BitConverter.ToString(h.ComputeHash(Encoding.UTF8.GetBytes(type + "\n" + resource))).Replace("-", "");
        }

        static byte[] NewKey() { var k = new byte[32]; using (var r = RandomNumberGenerator.Create()) r.GetBytes(k); return k; }
    }
}
