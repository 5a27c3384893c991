// Stand-in for an outside web service that can't be had here (see README).
using System;
using System.Data;
namespace lanvoza.NET.com._8848.estore { public class PayGateway : System.Web.Services.Protocols.SoapHttpClientProtocol { public string PayGatewayEncrypt(string resource, string type) => ""; } }
