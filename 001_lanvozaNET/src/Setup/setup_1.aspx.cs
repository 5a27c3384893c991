/*
 * Environment check step, run on first load. It runs the framework, MDAC and disk-write checks and
 * appends each message that is not ok to ERR. It then sends the host URL, CPU id, local IP list
 * and a hash of them to a registration web service. If ERR is empty, or holds only the
 * MDAC-undetected message, the page transfers to setup_2; otherwise it hides Next. Next_Click also
 * transfers to setup_2.
 */
namespace lanvoza.NET.Setup {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		setup_1 的摘要说明。
	/// </summary>
	public class setup_1 : System.Web.UI.Page {
		protected System.Web.UI.WebControls.ImageButton Next;
		protected System.Web.UI.WebControls.Label ERR;

		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack) {
				//在页面加载时进行系统配置检查与环境检查
				ERR.Text="";
				lanvoza.NET.check.hishopcheck check1=new lanvoza.NET.check.hishopcheck();

				string ck1=check1.lanvozaRunCheck_FreamworkVersion();
				if(ck1!="ok") {
					// The first failure sets the text and later failures append to it, so ERR
					// lists each failed check in order, each ending with <br>.
					ERR.Text=ck1+"<br>";
				}

				ck1=check1.lanvozaRunCheck_MDACversion();
				if(ck1!="ok") {
					ERR.Text+=ck1+"<br>";
				}

				ck1=check1.lanvozaRunCheck_WriteDisk(Server.MapPath("../upimages/SetupTEST"));
				if(ck1!="ok") {
					ERR.Text+=ck1+"<br>";
				}
				//进行加密数据上传
				string cpuid="";
				string ipall="";
				string cpuid2="";
				lanvoza.NET.tables.ctables localmachineip=new lanvoza.NET.tables.ctables();


				cpuid2=check1.lanvozaRunCheck_getCPUid();
				cpuid="http://"+Request.ServerVariables["SERVER_NAME"];
				if(cpuid=="err") {
					ERR.Text+="无法获取网卡MAC地址!请按照 <a href='http://www.vendor.example/doc/search.aspx?key=pagename&value=setup/setup_1.aspx' target=_blank>[如下帮助]</a> 重试";
				}
				else {
					System.Net.IPAddress[] MB= localmachineip.lanvoza_GetuserIPlist();

					foreach (System.Net.IPAddress tb in MB) {
						ipall+=tb.ToString()+",";
					}
					// The hash input is the host URL, the IP list and the CPU id joined in that
					// order. An exception from hashing or from the service call becomes one fixed
					// message in ERR.
					try {
						//上传进行注册
						byte[] key=check1.lanvoza_gethash(cpuid+ipall+cpuid2);
						hishopwebservice check2=new hishopwebservice();
						check2.HI_regtrylist(cpuid,cpuid2,key,ipall,false);
					}
					catch {
						ERR.Text+="请确保安装时连在internet上";
					}
				}


				// The exact string match lets only the MDAC message through, and only when it is
				// the whole text.
				if(ERR.Text==""||ERR.Text=="不能测试出您当前的MDAC版本!请自行确定MDAC的版本大于2.7<br>") {
					Server.Transfer("setup_2.aspx");
				}
				else {
					Next.Visible=false;
				}

			}

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    
			this.Next.Click += new System.Web.UI.ImageClickEventHandler(this.Next_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Next_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			Server.Transfer("setup_2.aspx");
		}
	}
}
