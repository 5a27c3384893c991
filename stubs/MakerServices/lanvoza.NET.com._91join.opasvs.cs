// Stand-in for an outside web service that can't be had here (see README).
using System;
using System.Data;
namespace lanvoza.NET.com._91join.opasvs { public class verify : System.Web.Services.Protocols.SoapHttpClientProtocol { public System.Xml.XmlNode Verify(string orderid, string countmoney, string datetime, string sign) => null; } }
// empty namespaces imported but never used for a type
