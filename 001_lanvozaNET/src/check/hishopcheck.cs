using System;
using System.Data;
namespace lanvoza.NET.check
{
    public class hishopcheck
    {
        public hishopcheck() { }
        // ---- static validators ----
        public static bool hishopcheck_isnum(string s) => false;
        public static bool hishopcheck_isdouble(string s) => false;
        public static bool hishopcheck_isadio(string s) => false;
        public static bool hishopcheck_isright(string s) => false;
        public static bool hishopcheck_isurl(string s) => false;
        public static bool hishopcheck_isusername(string s) => false;
        public static string hishopcheck_string(string s) => s;
        // ---- static converters ----
        public static string hishopconver_txt2db(string s) => s;
        public static string hishopconver_db2txt(string s) => s;
        public static string hishopconver_CreatHtml2db(string s) => s;
        public static string hishopconver_db2CreatHtml(string s) => s;
        public static string hishopconver_Html2XML(string s) => s;
        public static string hishopconvert_XML2Html(string s) => s;
        public static string hishopconver_Uint2int(string s) => s;
        public static string hishopconver_db2Image(string src, int width, int height, string uri, string title, bool b1, bool b2) => "";
        public static string hishopconver_db2falsh(string src, int width, int height) => "";
        public static string lanvoza_JS_ISok(string msg) => "";
        public static string lanvoza_JS_ISok_Close(string msg) => "";
        public static string lanvoza_JS_Isok_Gotouri(string msg, string uri) => "";
        public static int lanvoza_getweek(DayOfWeek d) => 0;
        // ---- instance ----
        public string hishopconver_SubStringSBC2DBC(string s, int len, string dot) => s;
        public string hishopconver_string2MD5(byte[] b) => "";
        public byte[] hishoppass_num2bytes(string digits) => null;
        public string hishoppass_creatENPASS(string s) => s;
        public string hishoppass_creatDNPASS(string s) => s;
        public string[] hishoppass_CreatRSA() => null;
        public void hishoppass_CreateNewRSA2Webconfig() { }
        public void hishoppass_CreatGwcSHA(string gwcid) { }
        public bool hishoppass_verifyGwc(string gwcid) => false;
        public void hishoppass_CreateOrderSHA(string orderid) { }
        public bool hishoppass_verifyOrder(string orderid) => false;
        public bool hishoppass_veriftOrderMoney(string orderid, decimal paid) => false;
        public void hishoppass_createNewAdvanceSHA(string userid) { }
        public bool hishoppass_verifyUserAdvance(string userid) => false;
        public decimal hishoppass_getUserAdvance(string userid) => 0m;
        public bool hishoppass_verifyMAC() => false;
        public bool hishoppass_verifyMAC(bool islogin) => false;
        public string hishoppass_verify() => "";
        public bool hishoppass_verify(string serial) => false;
        public bool hishoppass_verifyGoodsnum() => false;
        public bool hishoppass_verifygoodstypenum() => false;
        public bool hishoppass_verifygoodstype2num() => false;
        public string hishoppass_getprogramname() => "";
        public string hishoppass_getprogramedition() => "";
        public string hishoppass_getprogramedition1() => "";
        public string hishoppass_getprogramedition2() => "";
        public string hishoppass_getprogramedition3() => "";
        public string hishoppass_getprogramaccredit() => "";
        public string hishoppass_getIP() => "";
        public string hishoppass_getfromtime() => "";
        public string hishoppass_gettotime() => "";
        public string hishoppass_getnowprogramedition() => "";
        public string hishoppass_getnowprogramedition(bool english) => "";
        public Version hishoppass_getnowVersion() => null;
        public string lanvozaRunCheck_FreamworkVersion() => "ok";
        public string lanvozaRunCheck_MDACversion() => "ok";
        public string lanvozaRunCheck_WriteDisk(string dir) => "ok";
        public string lanvozaRunCheck_getCPUid() => "";
        public string lanvozaRunCheck_DBlink(string server, string port, string database, string password, string user, string mdfPath, string ldfPath) => "";
        public byte[] lanvoza_gethash(string s) => null;
        public string[] lanvoza_getgrade(string userid) => null;
        public string[] lanvoza_getgradeORagent(string userid) => null;
        public string[] lanvoza_getusermoney(string userid) => null;
        public string lanvoza_getusermoney_en(string usermoneytype) => "";
    }
}
