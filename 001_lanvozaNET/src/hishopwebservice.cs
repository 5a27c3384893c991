/*
 * Forwards calls to the generated web-service proxy Hishoposft_gettodate, creating a new proxy for
 * each call and keeping no state between calls. Some methods catch every exception and return a
 * neutral value (false, null or ""), so callers cannot tell a remote failure from a negative
 * answer. HI_Getupdatalist, HI_getfiles and HI_setcountonlinebuy have no try block and let proxy
 * exceptions reach the caller.
 */
using System;
using lanvoza.NET.com.hishopsoft.www;
using System.Data;
namespace lanvoza.NET
{
	/// <summary>
	/// hishopwebservier 的摘要说明。
	/// </summary>
	public class hishopwebservice
	{
		public hishopwebservice()
		{
		}
		/// <summary>
		/// 验证MAC值
		/// </summary>
		/// <param name="mac">库中的明文MAC值</param>
		/// <param name="cpuid">库中的明文CPUID值</param>
		/// <param name="enmac">加密mac的值</param>
		/// <param name="theip">商店的ip值</param>
		/// <param name="islogin">是否登录的值</param>
		/// <returns></returns>
		public bool HI_verifyMAC(string mac,string cpuid,byte[] enmac,string theip,bool islogin)
		{
			// A mac or cpuid equal to "err" is rejected at once without any remote call; the
			// non-short-circuit | evaluates both comparisons, which is harmless for string
			// equality.
			if((mac=="err")|(cpuid=="err"))
			{
				return(false);
			}
			else
			{
				Hishoposft_gettodate hi_hi_hishoposft_gettodate=new Hishoposft_gettodate();
				try
				{
					// The proxy Timeout is in milliseconds, so the remote check gives up after 5
					// seconds.
					hi_hi_hishoposft_gettodate.Timeout=5000;
					return(hi_hi_hishoposft_gettodate.HI_verifyMAC(mac,cpuid,enmac,theip,islogin));
				}
				catch
				{
					// A timeout or any other exception gives the same false as a rejection.
					return(false);
				}
			}

		}
		/// <summary>
		/// 获取试用序列号列表
		/// </summary>
		/// <param name="mac">mac值</param>
		/// <param name="cpuid">cpuid值</param>
		/// <param name="enmac">mac值加密值</param>
		/// <param name="theip">ip地址</param>
		/// <param name="islogin">时候登录</param>
		/// <returns></returns>
		public bool HI_regtrylist(string mac,string cpuid,byte[] enmac,string theip,bool islogin)
		{
			if((mac=="err")|(cpuid=="err"))
			{
				return(false);
			}
			else
			{
				// Unlike HI_verifyMAC, no Timeout is set here, so the proxy's default applies.
				Hishoposft_gettodate hi_hi_hishoposft_gettodate=new Hishoposft_gettodate();
				try
				{
					return(hi_hi_hishoposft_gettodate.HI_regtrylist(mac,cpuid,enmac,theip,islogin));
				}
				catch
				{
					return(false);
				}
			}

		}
		/// <summary>
        /// 返回商城公告清单
        /// </summary>
        /// <returns></returns>
		public System.Data.DataSet HI_Getgg()
		{
            // The result starts as null so that the catch path returns null; callers must check
            // for null before using the DataSet.
            System.Data.DataSet myset=null;
            try
            {
            Hishoposft_gettodate mytodate=new Hishoposft_gettodate();
            // One-second limit; a slow reply ends in the catch and returns null.
            mytodate.Timeout=1000;
            mytodate.RequestEncoding=System.Text.Encoding.GetEncoding("utf-8");
            myset=mytodate.HI_GetAffiche("TRY");
            return(myset);
            }
            catch
            {
                myset=null;
                return(myset);  
            }
		}

        /// <summary>
        /// 返回头对象信息
        /// </summary>
        /// <returns></returns>
        public string HI_GetggTOP()
        {
            try
            {
               string myset="";
               Hishoposft_gettodate mytodate=new Hishoposft_gettodate();
               mytodate.Timeout=1000;
                mytodate.RequestEncoding=System.Text.Encoding.GetEncoding("utf-8");
               myset=mytodate.HI_GetAfficheTOP("TRY");
               // An "err" reply and an exception both end up as "", so callers only need to test
               // for an empty string; the text is trimmed before it is returned.
               if(myset=="err")
               {
                   myset="";
               }
               return(myset.Trim());
            }
            catch
            {
                return("");  
            }
        }
		   /// <summary>
        /// 返回升级列表
        /// </summary>
        /// <param name="copytype">版本类型</param>
        /// <param name="vertype">版本编号</param>
        /// <returns></returns>
        public System.Data.DataSet HI_Getupdatalist(string copytype,string vertype)
        {
            Hishoposft_gettodate mytodate=new Hishoposft_gettodate();
            // No exception handling: a failure in the remote call propagates to the caller.
            return(mytodate.HI_Getupdatelist(copytype,vertype));
        }
        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="dir">文件夹</param>
        /// <param name="copytype">方案</param>
        /// <param name="vertype">版本</param>
        /// <param name="url">ftp地址</param>
        /// <returns></returns>
        public string[] HI_getfiles(string dir,string copytype,string vertype,string url)
        {
            Hishoposft_gettodate mytodate=new Hishoposft_gettodate();
            // No exception handling: a failure in the remote call propagates to the caller.
            return(mytodate.HI_getfiles(dir,copytype,vertype,url));
        }
        /// <summary>
        /// 写入错误
        /// </summary>
        /// <param name="path"></param>
        /// <param name="source"></param>
        /// <param name="message"></param>
        /// <param name="stacktrace"></param>
        /// <param name="targetsite"></param>
        public void HI_WriteErrLOG(string path, string source, string message, string stacktrace, string targetsite)
        {
            // Any exception from the remote log call is discarded, so writing a log entry never
            // throws back into the page that is already handling an error.
            try
            {
                Hishoposft_gettodate mytodate=new Hishoposft_gettodate();
                mytodate.HI_WriteErrLOG(path,source,message,stacktrace,targetsite);
            }
            catch
            {

            }

        }
        /// <summary>
        /// 设置商铺点击数量
        /// </summary>
        /// <param name="gouri">域名</param>
        public void HI_setcountonlinebuy(string gouri, string userip)
        {
            lanvoza.NET.com.hishopsoft.www.Hishoposft_gettodate hi_hi_hishoposft_gettodate = new Hishoposft_gettodate();
            // No exception handling: a failure in the remote call reaches the caller.
            hi_hi_hishoposft_gettodate.HI_setcountonlinebuy(gouri, userip);
        }
	}
}
