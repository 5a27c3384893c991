/*
 * Shows a progress dialog while a worker thread checks the configured account against the web
 * service, then reports the outcome to the main form. On load, one background thread advances the
 * bar and another makes the check. A 50 ms UI timer polls the flag the check sets when it ends,
 * then stops both threads and passes the result to Form_zhu.checkisok.
 */
namespace RenvaZo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;

	/// <summary>
	/// checklink 的摘要说明。
	/// </summary>
	public class checklink : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		private Form_zhu form_zhu;
		public Thread mythread;
		public Thread mythread2;
		/// <summary>
		/// The check thread sets isxiugai in every outcome and sets ischeck only when virify
		/// returns true. The timer reads both flags on the UI thread.
		/// </summary>
		private bool isxiugai=false;
		private bool ischeck=false;
		#region Windows 窗体设计器生成的代码
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(24, 80);
			this.progressBar1.Maximum = 600 * 100;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(256, 23);
			this.progressBar1.Step = 600;
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(48, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "正在连接到您的服务器,请等待...";
			// 
			// checklink
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(306, 160);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "checklink";
			this.Text = "lanvoza 提醒精灵 1.0 - 正在连接服务器";
			this.Load += new System.EventHandler(this.checklink_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public checklink(Form_zhu theform)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			form_zhu=theform;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void checklink_Load(object sender, System.EventArgs e)
		{
			mythread=new Thread(new ThreadStart(setjindu));
			mythread2=new Thread(new ThreadStart(check));
			mythread.IsBackground=true;
			mythread2.IsBackground=true;
			mythread.Start();
			mythread2.Start();
			mythread2.Name="线程2";
			timer1.Interval=50;
			timer1.Tick+=new EventHandler(this.timer1_Tick);
			timer1.Start();


		}
		//通过一个线程启动检测功能....
		private void check()
		{
			RenvaZo.Link2Lanvoza.RenvaZoService hishopservice=null;
			try
			{
				hishopservice=new RenvaZo.Link2Lanvoza.RenvaZoService();
				// If a call is still waiting after 60 s, it fails with an exception, and the catch
				// below shows that exception's message.
				hishopservice.Timeout=60000;//设置60S超时
				anquan myanquan=new anquan(Application.StartupPath);
				string username=System.Configuration.ConfigurationSettings.AppSettings["username"];
				string password=System.Configuration.ConfigurationSettings.AppSettings["password"];
				string the_macid=myanquan.lanvozaRunCheck_getMACaddress();
				if(hishopservice.virify(username,password,the_macid))
				{
					ischeck=true;
				}
				else
				{
					showerr("管理员帐号或密码错误!");
				}

			}
			catch(System.Exception e)
			{
				showerr(e.Message);
			}
			finally
			{
				// This flag is set in finally, so the timer sees completion in every case. Because
				// showerr blocks on Invoke, any error box has already been closed by the time the
				// flag is set.
				isxiugai=true;
				if(hishopservice!=null)
				{
					hishopservice.Dispose();
				}
			}
		}
		private void showerr(string err)
		{
			// Shown on the UI thread: Mono's message box does not take input when opened from this worker thread.
			this.Invoke(new MethodInvoker(delegate { MessageBox.Show("检测失败,错误提示为:"+err+" 系统将重新进入配置页面","检测失败",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1); }));
		}
		private void setjindu()
		{
			// The loop makes 101 passes of 600 ms each. Every PerformStep adds 600 to a bar whose
			// maximum is 60000, so the bar is full after 100 steps, about 60 s.
			for(int i=0;i<=100;i++)
			{
				Thread.Sleep(600);
				if(this.IsDisposed || !this.IsHandleCreated)
				{
					return;
				}
				try
				{
					this.BeginInvoke(new MethodInvoker(progressBar1.PerformStep));
				}
				catch(InvalidOperationException)
				{
					return;
				}
			}
		}
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if(isxiugai)
			{
				this.timer1.Stop();
				// Aborting both threads ends the progress loop even if its steps are not finished,
				// before the result is handed to the main form.
				mythread.Abort();
				mythread2.Abort();
				form_zhu.checkisok(ischeck);
				
			}
		}
	}
}
