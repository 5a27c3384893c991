// Stand-in for the i800 ("骏网") card gateway that Newindex/cs/i800j.cs calls over HTTP (the real one
// can't be had). It is an IHttpHandler served by the site itself; hishopwebset.config's
// i800_getwayurl and i800_getwayurl2 point at it on this machine (web.config maps the path).
// It checks the request as the caller signs it (MD5 of "shopid=..&cardid=..[..]&pricetype=0|||key")
// and answers "succeed=<code>&..." in gb2312. The gateway has no merchants and no cards on record,
// so every call answers 002 (no such merchant): no stock, no card issued. Only a test's own
// call may add a merchant and cards (Merchants, Products).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
namespace lanvoza.NET.com.i800j
{
    public class CardGateway : IHttpHandler
    {
        public class Merchant { public string Md5Key; public decimal Balance; internal Dictionary<string, string> Bills = new Dictionary<string, string>(); }
        public class Product { public decimal Price; public List<string> Cards = new List<string>(); } // "cardno,password"

        public static readonly Dictionary<string, Merchant> Merchants = new Dictionary<string, Merchant>();
        public static readonly Dictionary<string, Product> Products = new Dictionary<string, Product>();

        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = Encoding.GetEncoding("gb2312");
            context.Response.Charset = "gb2312";
            context.Response.Write(Answer(context.Request.QueryString));
        }

        /// <summary>Stock query (shopid, cardid, pricetype, sign) or card purchase (adds billid, cardnum).</summary>
        public static string Answer(NameValueCollection q)
        {
            string shop = q["shopid"], card = q["cardid"], bill = q["billid"], num = q["cardnum"], price = q["pricetype"], sign = q["sign"];
            if (shop == null || card == null || price == null || sign == null || (bill != null && num == null)) return "succeed=001";
            lock (Merchants)
            {
                if (!Merchants.TryGetValue(shop, out var m)) return "succeed=002";
                string signed = "shopid=" + shop + (bill != null ? "&billid=" + bill : "") + "&cardid=" + card
                    + (bill != null ? "&cardnum=" + num : "") + "&pricetype=" + price + "|||" + m.Md5Key;
                if (!string.Equals(Md5(signed), sign, StringComparison.OrdinalIgnoreCase)) return "succeed=004";
                if (price != "0") return "succeed=005";
                if (!Products.TryGetValue(card, out var p)) return "succeed=006";
                if (bill == null)
                    return "succeed=000&stocknum=" + p.Cards.Count + "&bankamt=" + m.Balance.ToString(System.Globalization.CultureInfo.InvariantCulture)
                        + "&purchaseprice=" + p.Price.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string bought = card + "&" + num; // a bill is sold once; asking again gives the same answer
                if (m.Bills.TryGetValue(bill, out var prev)) return prev.StartsWith(bought + "\n") ? prev.Substring(bought.Length + 1) : "succeed=007";
                if (!int.TryParse(num, out int n) || n < 1) return "succeed=001";
                if (p.Cards.Count < n) return "succeed=006";
                if (m.Balance < p.Price * n) return "succeed=008";
                var sold = p.Cards.Take(n).ToList();
                p.Cards.RemoveRange(0, n);
                m.Balance -= p.Price * n;
                string answer = "succeed=000&billid=" + bill + "&cardno=" + string.Join("|", sold);
                m.Bills[bill] = bought + "\n" + answer;
                return answer;
            }
        }

        static string Md5(string s)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
        }
    }
}
