/*
 * Each button on this page runs one independent action when posted back. The actions include
 * license and key calls on hishopcheck, exporting query results to XML, writing and reading text
 * files, sending a mail, posting a form to a local page, and bulk database inserts. Button11,
 * Button12, Button13 and the removeback callback share state through the application Cache keys
 * "test1", "table" and "mytest" and the static itemRemoved flag. Loading the cached table requires
 * Button11 to run first, and Button13 then triggers the table's removal and rebuild.
 */
namespace lanvoza.NET.hishopadministrator
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using System.Security.Cryptography;
	using lanvoza.NET.com.fentaria.www;
	using lanvoza.NET.check;
	using lanvoza.NET.shop;
	using System.Data.SqlClient;
	using lanvoza.NET.tables;
	using System.IO;
	using System.Web.Caching;
	using System.Xml;
	using jmail;
	using System.Net;
	
	/// <summary>
	///		WebForm1 的摘要说明。
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label getkey;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button7;
		protected System.Web.UI.WebControls.Button getdirectname;
		protected System.Web.UI.WebControls.Button Button8;
		protected System.Web.UI.WebControls.TextBox a;
		protected System.Web.UI.WebControls.TextBox b;
		protected System.Web.UI.WebControls.Button Button9;
		protected System.Web.UI.WebControls.Button Button10;
		protected System.Web.UI.WebControls.Button Button11;
		protected System.Web.UI.WebControls.Button Button12;
		protected System.Web.UI.WebControls.Button Button13;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button14;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button15;
		protected System.Web.UI.WebControls.Button Button16;
		protected System.Web.UI.WebControls.Button Button17;
		protected System.Web.UI.WebControls.Button Button18;
		protected System.Web.UI.WebControls.Button Button19;
		protected System.Web.UI.WebControls.Button Button20;
		protected System.Web.UI.WebControls.Button Button21;
		protected System.Web.UI.WebControls.Button Button22;
		protected System.Web.UI.WebControls.Button Button23;

	
		/// <summary>
		/// Writes 23423 as currency twice: first in the server's current culture, then in en-US,
		/// where it shows as "$23,423.00".
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			int tt=23423;
			Response.Write(tt.ToString("c")+"<br>");
			Response.Write(tt.ToString("c",System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that Load and every Click handler are
		/// attached before the page raises those events.
		/// </summary>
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
			this.Button14.Click += new System.EventHandler(this.Button14_Click);
			this.Button15.Click += new System.EventHandler(this.Button15_Click);
			this.Button19.Click += new System.EventHandler(this.Button19_Click);
			this.Button20.Click += new System.EventHandler(this.Button20_Click);
			this.Button16.Click += new System.EventHandler(this.Button16_Click);
			this.Button17.Click += new System.EventHandler(this.Button17_Click);
			this.Button21.Click += new System.EventHandler(this.Button21_Click);
			this.Button22.Click += new System.EventHandler(this.Button22_Click);
			this.Button18.Click += new System.EventHandler(this.Button18_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.getdirectname.Click += new System.EventHandler(this.getdirectname_Click);
			this.Button8.Click += new System.EventHandler(this.Button8_Click);
			this.Button9.Click += new System.EventHandler(this.Button9_Click);
			this.Button10.Click += new System.EventHandler(this.Button10_Click);
			this.Button11.Click += new System.EventHandler(this.Button11_Click);
			this.Button12.Click += new System.EventHandler(this.Button12_Click);
			this.Button13.Click += new System.EventHandler(this.Button13_Click);
			this.Button23.Click += new System.EventHandler(this.Button23_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The confirm prompt is attached only during this click, so it affects later renderings of
		/// the button and not the click that added it.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Button1.Attributes.Add("onclick","return confirm('确定吗?')");
			UnicodeEncoding UE=new UnicodeEncoding();
			byte[] UEbyte=UE.GetBytes("203.0.113.77 lanvoza.SUPER || FULL.V1.0.924");
			hishopcheck hp=new hishopcheck();
			string[] keycode=hp.hishoppass_CreatRSA();
			// The first two entries of the array returned by hishoppass_CreatRSA are shown in the
			// two labels.
			Label1.Text=keycode[0];
			Label2.Text=keycode[1];
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			hishopcheck hp=new hishopcheck();
			TextBox2.Text+=hp.hishoppass_verify();
		}

		/// <summary>
		/// Each value is followed by a comma, so the label ends with a trailing comma. Because of
		/// +=, new values are appended to the label's existing text rather than replacing it.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			hishopcheck hp=new hishopcheck();
			hp.hishoppass_getprogramname();
			getkey.Text+=hp.hishoppass_getprogramname()+",";
			getkey.Text+=hp.hishoppass_getprogramedition()+",";
			getkey.Text+=hp.hishoppass_getprogramedition1()+",";
			getkey.Text+=hp.hishoppass_getprogramedition2()+",";
			getkey.Text+=hp.hishoppass_getprogramedition3()+",";
			getkey.Text+=hp.hishoppass_getprogramaccredit()+",";
			getkey.Text+=hp.hishoppass_getIP()+",";
			getkey.Text+=hp.hishoppass_getfromtime()+",";
			getkey.Text+=hp.hishoppass_gettotime()+",";
			
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			shopfanction hs=new shopfanction();
			// Every row of the lanvoza_shengfen query is handed to lanvoza_xml_write together with
			// a relative output path and the utf-8 encoding name.
			DataSet hds=hs.fanctiondataset("select shengfen from lanvoza_shengfen");
			ctables ct=new ctables();
			ct.lanvoza_xml_write(hds,"../setup/sf.xml","utf-8");
		}

		private void Button6_Click(object sender, System.EventArgs e)
		{
			shopfanction hs=new shopfanction();
			DataSet hds=hs.fanctiondataset("select shengfen,diqu from lanvoza_diqu");
			ctables ct=new ctables();
			ct.lanvoza_xml_write(hds,"../setup/dq.xml","utf-8");
		}

		private void Button7_Click(object sender, System.EventArgs e)
		{
			ctables ct=new ctables();
		}

		private void getdirectname_Click(object sender, System.EventArgs e)
		{
			// Path.GetDirectoryName drops the final segment, mail_546.gif, and writes the rest of
			// the path.
			Response.Write(Path.GetDirectoryName("upimages/ProductPic/220/320/161/10001132//mail_546.gif"));
		}

		private void Button8_Click(object sender, System.EventArgs e)
		{
			hishopwebconfig config=new hishopwebconfig(Server.MapPath("../web.config"));
			config.lanvoza_culture="zh-MO";
		}

		private void Button9_Click(object sender, System.EventArgs e)
		{
			Miremex_gettodate hgd=new Miremex_gettodate();
			// int.Parse throws FormatException if either text box is empty or not an integer.
			int aa=hgd.HI_getcheng(int.Parse(a.Text),int.Parse(b.Text));
			Response.Write(aa);
		}
	
		private void Button10_Click(object sender, System.EventArgs e)
		{
			// XmlTextWriter opened on a file name creates aaa.xml beside this page or overwrites
			// it, and encodes it as GB2312.
			XmlTextWriter textWriter = new XmlTextWriter(Server.MapPath("aaa.xml"),System.Text.Encoding.GetEncoding("GB2312"));
			textWriter.Formatting = Formatting.Indented; //设置缩进
			textWriter.WriteStartDocument(); //开始文档
			textWriter.WriteStartElement("lanvoza");//定义节点的开始元素
			textWriter.WriteStartElement("man");//定义节点的开始元素

			textWriter.WriteElementString("name","张三");//元素名name
			textWriter.WriteElementString("mail","zhangsan@mail.example");//元素名mail

			// The first WriteEndElement closes man and the second closes lanvoza, giving lanvoza >
			// man > name, mail.
			textWriter.WriteEndElement();
			textWriter.WriteEndElement();
			textWriter.WriteEndDocument(); //结束文档
			textWriter.Flush();
			textWriter.Close();
		}

		private void Button11_Click(object sender, System.EventArgs e)
		{
			bindcache();
		}

		/// <summary>
		/// Builds a 50,000-row table in memory and caches it under "table", so that its lifetime is
		/// tied to the cache key "test1".
		/// </summary>
		private void bindcache()
		{
			DataTable dtable=new DataTable("aaa");
			dtable.Columns.Add("id",System.Type.GetType("System.Int32"));
			dtable.Columns.Add("title");
			dtable.Columns.Add("title2");
			dtable.Columns.Add("title3");
			dtable.Columns.Add("title4");
			DataRow hrow;
			for(int i=0;i<50000;i++)
			{hrow=dtable.NewRow();
				hrow["id"]=i;
				hrow["title"]="这是第多少个标题呢?:"+i.ToString();
				hrow["title2"]="11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。";
				hrow["title3"]="11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。11月15日，魔术在客场以106-101输给掘金，麦格雷迪拿下了全场最高的51分！但是掘金赢得了魔术最渴望的胜利，麦蒂成为赛季初的悲情英雄。"+"这是第多少个标题呢?:"+i.ToString()+"";
				hrow["title4"]="这是第多少个标题呢?:"+i.ToString();
				dtable.Rows.Add(hrow);
			}
			// "test1" must exist before the dependency is created, because a CacheDependency on a
			// missing key makes the dependent item invalid at once.
			Cache["test1"]="aaa";
			string[] cacheddex2={"test1"};
			CacheItemRemovedCallback onRemove=new CacheItemRemovedCallback(removeback);
			CacheDependency dep=new CacheDependency(null,cacheddex2);
			// TimeSpan.Zero equals Cache.NoSlidingExpiration, so only a change to "test1" or
			// eviction removes the table. BelowNormal priority lets memory pressure evict it
			// earlier. The removal, for any reason, calls removeback.
			Cache.Insert("table",dtable,dep,Cache.NoAbsoluteExpiration,TimeSpan.Zero,CacheItemPriority.BelowNormal,onRemove);
			Cache.Insert("mytest","asdfasdjfalskdjf");
		}

		private void Button12_Click(object sender, System.EventArgs e)
		{
			// When the table is cached, this shows its row count, the "mytest" string, and whether
			// removeback has run.
			if(Cache["table"]!=null)
			{
				DataTable table=(DataTable)Cache["table"];
			
				Response.Write(table.Rows.Count);
				Response.Write(Cache["mytest"].ToString());
				Response.Write(itemRemoved.ToString());
			
			}
			else
			{
	
				GC.Collect();

			}
		}

		private void Button13_Click(object sender, System.EventArgs e)
		{
			// Assigning "test1" replaces the cache entry even when the value is the same. That
			// invalidates the dependency, so "table" is removed and removeback runs.
			Cache["test1"]="aaa";
		}

		/// <summary>
		/// The flag is static, so it is shared by all requests in the application domain, and
		/// nothing shown sets it back to false.
		/// </summary>
		static bool itemRemoved=false;

		/// <summary>
		/// Runs outside any request when "table" leaves the cache. It marks the removal, overwrites
		/// "mytest", and calls bindcache again, so the table is rebuilt with a fresh dependency on
		/// "test1".
		/// </summary>
		private void removeback(string k,object v,CacheItemRemovedReason cir)
		{
			itemRemoved=true;
			Cache["mytest"]="run at cache";
			bindcache();
		}

		private void Button14_Click(object sender, System.EventArgs e)
		{
			hishopcheck hp=new hishopcheck();
			// Replaces the text box content with the result of hishoppass_creatENPASS; Button15
			// does the same with hishoppass_creatDNPASS.
			TextBox3.Text=hp.hishoppass_creatENPASS(TextBox3.Text);
		}

		private void Button15_Click(object sender, System.EventArgs e)
		{
			hishopcheck hp=new hishopcheck();
			TextBox3.Text=hp.hishoppass_creatDNPASS(TextBox3.Text);
		}

		private void Button16_Click(object sender, System.EventArgs e)
		{
			Random rm=new Random();
			int nu;
			StringBuilder sb=new StringBuilder(200000);
			// Writes 500 lines, each with two 9-digit numbers joined by ';', for example
			// "123456789;987654321". Random.Next excludes its upper bound, so the values run from
			// 100000000 to 999999998.
			for(int i=0;i<500;i++)
			{
				nu=rm.Next(100000000,999999999);
				sb.Append(nu.ToString()+";");
				nu=rm.Next(100000000,999999999);
				sb.Append(nu.ToString()+"\r\n");
			}
			ctables ct=new ctables();
			ct.lanvoza_CreatFile(Server.MapPath("../upimages/test.txt"),sb.ToString(),true);
		}

		private void Button17_Click(object sender, System.EventArgs e)
		{
			StreamReader sr=new StreamReader(Server.MapPath("../upimages/test.txt"));
			hishopcheck hp=new hishopcheck();
			StringBuilder sb=new StringBuilder(2000000);
			// Peek returns -1 at end of file, which ends the loop. Each line of test.txt becomes
			// one hishoppass_creatENPASS result per line in test2.txt.
			while (sr.Peek()>=1)
			{
				sb.Append(hp.hishoppass_creatENPASS(sr.ReadLine())+"\r\n");
			}
			ctables ct=new ctables();
			ct.lanvoza_CreatFile(Server.MapPath("../upimages/test2.txt"),sb.ToString(),true);
			sr.Close();
		}

		private void Button18_Click(object sender, System.EventArgs e)
		{
				Random rm=new Random();
				// Next(97,122) yields 97 to 121, so the two characters range from 'a' to 'y' and
				// never 'z'.
				char rn=(char)Convert.ToChar(rm.Next(97,122));
				char rk=(char)Convert.ToChar(rm.Next(97,122));
				string keycode=rn.ToString()+rk.ToString();
			    string infocode="haha";
			// The MD5 digest is 32 uppercase hex characters, so the key is 34 characters long: the
			// two letters, then the hash of those letters followed by "haha".
			keycode+=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(keycode+infocode,"md5");

			TextBox3.Text=keycode;
		}

		private void Button19_Click(object sender, System.EventArgs e)
		{
			Message jmsg=new MessageClass();
			jmsg.ContentType="text/html";
			jmsg.Charset="gb2312";
			jmsg.Subject="mynewtest";
			jmsg.Body="这是什么?";
			jmsg.AddRecipient("receiver@mail.example","","");
			
			// The mail server credentials come from the config entries "mailpass" and "mailname".
			jmsg.MailServerPassWord=hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailpass");
			jmsg.MailServerUserName=hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailname");
			jmsg.From="lanvoza@fentaria.example";
			// Send returns false on failure, and the page reports the outcome as 成功 or 失败.
			bool result=jmsg.Send("fentaria.example",true);

			if(result)
				
			{Response.Write("成功");}
			else
			{Response.Write("失败");}
		}

		private void Button20_Click(object sender, System.EventArgs e)
		{
			ctables ctb=new ctables();
			ctb.lanvoza_CreatNewStyle2("DefaultStyle");
		}

		private void Button21_Click(object sender, System.EventArgs e)
		{


			// 创建一个新的 HttpWebRequest 的实例。
			string strUrl = "http://localhost/lanvoza.NET/payreturn.aspx?paytype=ipay";
			HttpWebRequest webReq = (HttpWebRequest) System.Net.WebRequest.Create (strUrl);

			// Builds a form body with a merchant id, an order id, a bank name, status 20, a status
			// text, an amount and a date.
			string strData = "v_mid=" + "0001" + "&v_oid=" + "123456";
			strData = strData + "&v_pmode=" + Server.UrlEncode("招商银行") + "&v_pstatus=" + "20" + "&v_pstring=" + Server.UrlEncode("支付成功");
			strData = strData + "&v_pamount=" + "12.34" + "&v_pdate=" + "20030603";
			webReq.Method="POST";
		
			// ContentLength must be the byte count after GB2312 encoding, not the string length,
			// and it must be set before GetRequestStream.
			byte[] b=System.Text.Encoding.GetEncoding("gb2312").GetBytes(strData);
			webReq.ContentLength=b.Length ; 
			webReq.ContentType="application/x-www-form-urlencoded" ;
			Stream os = webReq.GetRequestStream() ;
			os.Write(b,0,b.Length) ;
			os.Close();
			HttpWebResponse response= (HttpWebResponse) webReq.GetResponse() ; 
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
			StreamReader receiveStream=new StreamReader(response.GetResponseStream(),enc);


			string strResult = receiveStream.ReadToEnd();
			// The reply is decoded as GB2312 and re-sent with the same encoding, so the Chinese
			// text arrives unchanged.
			Response.ContentEncoding=enc;
			Response.Write(strResult);

			response.Close();
			receiveStream.Close();
		}

		private void Button22_Click(object sender, System.EventArgs e)
		{
			string mypass=TextBox3.Text;
			// Replaces the text box content with its MD5 hash in 32-character uppercase hex.
			TextBox3.Text=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(mypass,"MD5");
		}

		private void Button23_Click(object sender, System.EventArgs e)
		{
			shopfanction hs=new shopfanction();
			int aa;
			aa=10002131;
			// Inserts 3 rows for each of 20,000 order ids, 60,000 rows in total. The order ids run
			// from 10002131 to 10022130, and each order gets goods 10001011, 10001213 and
			// 10001233.
			for(int i=0;i<20000;i++)
			{
				int jj=hs.fanctiondatabase("insert into lanvoza_orderitem (userid,goodsid,islipin,orderid) values "
					+"('zhangsan',10001011,0,"+(i+aa)+")",true);
				jj=hs.fanctiondatabase("insert into lanvoza_orderitem (userid,goodsid,islipin,orderid) values "
					+"('zhangsan',10001213,0,"+(i+aa)+")",true);
				jj=hs.fanctiondatabase("insert into lanvoza_orderitem (userid,goodsid,islipin,orderid) values "
					+"('zhangsan',10001233,0,"+(i+aa)+")",true);

			}

		}
	}
}
