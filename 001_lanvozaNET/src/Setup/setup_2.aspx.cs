namespace lanvoza.NET.Setup {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		setup_2 的摘要说明。
	/// </summary>
	public class setup_2 : System.Web.UI.Page {
		protected System.Web.UI.WebControls.ImageButton agree;
		protected System.Web.UI.WebControls.TextBox copyright;
		protected System.Web.UI.WebControls.ImageButton noagree;

		/// <summary>
		/// Only the first request builds the agreement text. On a postback from either button, the
		/// text box keeps the posted text, so the string is not rebuilt.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack) {
				// The text is one concatenated literal that uses \r\n line breaks and \t indents,
				// so the multi-line box shows the clauses with their own layout.
				copyright.Text="\r\nFentaria 软件最终用户许可协议\r\n" +
					"\r\nLanvoza 3.0\r\n" +
					"\r\n请仔细阅读以下最终用户许可协议（《协议》）。一旦安装\r\n或使用随此《协议》提供的软件（“软件”），即表明您同\r\n意本《协议》的各项条款。如果您不同意，则不要使用“软\r\n件”。\r\n" +
					"\r\n本“软件产品”受中华人民共和国著作权法和其它知识产权法及条约的保护。本“软件产品”只是提供使用许可协议，而非出售。\r\n" +
					"\r\n软件产品许可协议\r\n" + 
					"\r\n1．许可协议的授予 \r\n    本《协议》授予您下列权利：\r\n\t本“软件产品”只允许在一台计算机上使用，不允许在两台或两台以上的计算机上同时使用。\r\n\t数据库可以放至另一台计算机上使用。\r\n" +
					"\r\n2．其它权利和限制说明 \r\n    对反相工程（Reverse Engineering）、反编译（Decompilation）、反汇编（Disassembly）的限制：您不得对本“软件产品”进行反相工程（reverse engineer）、反编译（decompile）或反汇编 （disassemble）。 \r\n" +
					"    各部分的分开：本“软件产品”是被当成一单一系统而被授予许可协议，不得将各部分分开在多计算机局域网上使用，及不在同一地的单台计算机上安装使用。数据库可以放到另一台计算机上使用。\r\n" +
					"    出租：不得出租或租赁本“软件产品”。\r\n" +
					"    软件的转让：您可永久转让您在本《协议》下的所有权利，但您不得保留副本，并将本“软件产品”全部转让（包括所有组成部分、媒体和印刷材料、任何更新版本以及本《协议》，若有“真实性证书”亦一并转让），且受让人须接受本《协议》的各项条件。如本“软件产品”属于更新版本，则任何转让必须包括本“软件产品”以前的所有版本。\r\n" +
					"    终止：如您未遵守本《协议》的各项条件，在不损害其它权利的情况下，Fentaria可将本《协议》终止。如发生此种情况，则您必须销毁“软件”及其各部分的所有副本。 \r\n" +
					"\r\n3．更新版本\r\n    如本“软件产品”属于FentaRia产品的更新版本，则您只可根据本《协议》使用该更新版产品。 \r\n    如本“软件产品”是一套软件包中一组成部分的更新版，而您的该软件包许可协议是将其视为一单一产品，则您只可将本“软件产品”在该软件包下使用和转让，不得将其在多工程项目的计算机上分开使用。\r\n" +
					"\r\n4．著作权 \r\n    本“软件产品”包括但不限于本“软件产品”中所含的任何图象、照片、动画、录像、录音、音乐、文字和附加程序（applets）、随附的印刷材料、及本“软件产品”的任何副本的产权和著作权，均由Fentaria或其供应商拥有。 本“软件产品”受著作权法及国际条约条款保护。因此，您必须将本“软件产品”与任何拥有著作权的资料同样对待。\r\n" +
					"\r\n有限担保责任\r\n" +
					"\r\n    如您是Fentaria产品的正式用户，下列有限担保责任适用于您：\r\n1．Fentaria担保如下 \r\n    “软件”自交货后九十日内大致符合附加书面材料所述的功能。\r\n" +
					"\r\n 2．客户所享有的补偿权 \r\n    Fentaria对您所应负的全部责任，以及您所享有的全部补偿权以下列两者之一为限（以何种为准，由Fentaria全权决定）：\r\n    退还您已付的价款。 \r\n    修正或更换不符合Fentaria有限担保的“软件”，但应连同您所持有的收据一并退还Fentaria。如“软件”，是因使用盗版、修改软件产品、意外事故、使用不当或错误操作所引起的，则本有限担保无效。经更换的“软件”的担保期限为原担保期限的剩余期限或三十天（以较长者为准）。 \r\n" +
					"3．无其它担保责任 \r\n    在相关法律所允许的最大范围内，Fentaria不做其它明示或默许担保，其中包括（但不限于）有关“软件”及附随的产品使用手册、书面资料与硬件的适售性或符合特定使用目的的默许担保。 \r\n" +
					"4．就间接损害不负赔偿责任 \r\n    在相关法律所允许的最大范围内，FentaRia或其它供应商绝不就因使用或不能使用本公司产品所发生的其它损害（包括，但不限于营业利益的损失、营业中断、商业信息的遗失或其它金钱上的损失）负赔偿责任，即使是公司事先被告知该损害发生的可能性。不论任何情况，Fentaria依本约任何条款所应负的责任总额，以您就“软件”所实际已付的价款为限。 " +
					"\r\n本协议以中华人民共和国法律为准。 " +
					"\r\n若您就本协议有任何疑问，或您因任何事情拟洽询本公司时，请与 http://www.vendor.example 联系" +
					"\r\n\r\n\r\n";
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
			this.agree.Click += new System.Web.UI.ImageClickEventHandler(this.agree_Click);
			this.noagree.Click += new System.Web.UI.ImageClickEventHandler(this.noagree_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Server.Transfer runs setup_3 within this request, so the browser's address still shows
		/// setup_2.aspx and no round trip happens.
		/// </summary>
		private void agree_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			Server.Transfer("setup_3.aspx");		
		}

		/// <summary>
		/// Redirect ends this request and makes the browser request setup_exit.aspx afresh, so no
		/// later setup step is reached from this button.
		/// </summary>
		private void noagree_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			Response.Redirect("setup_exit.aspx");	
		}
	}
}
