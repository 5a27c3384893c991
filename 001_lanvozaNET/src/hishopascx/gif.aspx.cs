/*
 * Serves a GIF showing a random string of digits and keeps that string in session state. With no
 * type query value it makes 6 digits and stores them under both nowimagestring and
 * thenowimagestring; with any type value it makes 4 digits and stores only thenowimagestring.
 * Digits come from securenext, which draws from RNGCryptoServiceProvider, and writegif2 draws
 * them, writes the image and ends the response.
 */
namespace lanvoza.NET.hishopascx
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
    using System.Text;
	using System.Security.Cryptography;


	/// <summary>
	///		gif 的摘要说明。
	/// </summary>
	public class gif : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
            if((string)Request.QueryString["type"]==null)
            {
                string checkSource;
                checkSource = getnum2(6);

                // Session.Add replaces any earlier value under the same key, so each request
                // overwrites the string from the previous image.
                Session.Add("nowimagestring", checkSource);
                Session.Add("thenowimagestring", checkSource);
                writegif2(checkSource);
            }
            else
            {
                string checkSource;
                checkSource = getnum2(4);
                Session.Add("thenowimagestring", checkSource);
                writegif2(checkSource);
            }
		}
		/// <summary>
		/// Reads four random bytes as an unsigned integer and takes the remainder, giving 0 to
		/// max-1; for example 1234567 % 10 = 7. max must be positive, since 0 throws on the
		/// division.
		/// </summary>
		private static int securenext(int max)
		{
			byte[] buf=new byte[4];
			using(RNGCryptoServiceProvider rng=new RNGCryptoServiceProvider())
			{
				rng.GetBytes(buf);
			}
			return (int)(BitConverter.ToUInt32(buf,0)%(uint)max);
		}
		/// <summary>
		/// Picks num entries from the 35-item list, using one securenext(35) index for each, and
		/// joins them.
		/// </summary>
		private string getnum(int num)
		{
			string num2="0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,w,x,y,z";
			string[] str=num2.Split(new char[] {','});
			string returnstr="";
			for(int i=0;i<num;i++)
			{
				returnstr+=str[securenext(35)];
			}
			return returnstr;
		}
        private string getnum2(int num)
        {
            string num2 = "0,1,2,3,4,5,6,7,8,9";
            string[] str = num2.Split(new char[] { ',' });
            string returnstr = "";
            for (int i = 0; i < num; i++)
            {
                returnstr += str[securenext(10)];
            }
            return returnstr;
        }
		private void writegif(string strings)
		{
			Bitmap i = new Bitmap(strings.Length*13,20);
			Graphics g=Graphics.FromImage (i);
			g.Clear(Color.White);
			g.DrawRectangle(new Pen(Color.Plum,2),0,0,i.Width,i.Height);
			Random r=new Random();
			for (int x=0, n=r.Next(20,30);x<n;x++)
			g.DrawEllipse (new Pen(new SolidBrush (Color.FromArgb(r.Next(0,255),r.Next(0,255),r.Next(0,255)))),r.Next(0,i.Width),r.Next(0,i.Height),r.Next(1,3),r.Next(1,3));
			g.DrawString(strings,new Font("Arial Black",11),new SolidBrush(Color.Blue),1,1);
			MemoryStream   ms   =   new   MemoryStream();
			i.Save(ms,   ImageFormat.Gif);
			Response.ClearHeaders();
			Response.ContentType="image/Gif";
			Response.BinaryWrite(ms.ToArray());
			g.Dispose();
			i.Dispose();
			Response.End();
		}
        private void writegif2(string strings)
        {
            // Allows 12 pixels per character by 20 high, so 6 digits give 72x20 and 4 digits give
            // 48x20.
            Bitmap i = new Bitmap(strings.Length *12, 20);
            Graphics g = Graphics.FromImage(i);
            g.Clear(Color.White);
            g.DrawRectangle(new Pen(Color.DimGray, 2), 0, 0, i.Width, i.Height);
            // System.Random only places and colours the 5 to 14 noise dots (the upper bound is
            // exclusive); it plays no part in picking the digits.
            Random r = new Random();
            for (int x = 0, n = r.Next(5, 15); x < n; x++)
                g.DrawEllipse(new Pen(new SolidBrush(Color.FromArgb(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255)))), r.Next(0, i.Width), r.Next(0, i.Height), r.Next(1, 3), r.Next(1, 3));
            g.DrawString(strings, new Font("Arial", 12), new SolidBrush(Color.Blue), 1, 1);
            MemoryStream ms = new MemoryStream();
            i.Save(ms, ImageFormat.Gif);
            Response.ClearHeaders();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(ms.ToArray());
            // Disposed before Response.End, which stops the request and would skip any code after
            // it.
            g.Dispose();
            i.Dispose();
            Response.End();
        }
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
