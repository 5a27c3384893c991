namespace RenvaZo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 配置帐户信息: 服务地址,管理员帐号,密码,写入 RenvaZo.exe.config 的 appSettings
	/// </summary>
	public class first : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox serviceurl;
		private System.Windows.Forms.TextBox username;
		private System.Windows.Forms.TextBox password;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label err;
		/// <summary>
		/// true: 首次运行(或帐号检测失败),保存后重新启动程序,取消则退出程序;false: 从菜单重新配置
		/// </summary>
		public bool isfirst=true;
		private bool issave=false;
		private System.ComponentModel.Container components = null;

		public first()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.serviceurl = new System.Windows.Forms.TextBox();
			this.username = new System.Windows.Forms.TextBox();
			this.password = new System.Windows.Forms.TextBox();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "服务地址:";
			// 
			// serviceurl
			// 
			this.serviceurl.Location = new System.Drawing.Point(96, 20);
			this.serviceurl.Name = "serviceurl";
			this.serviceurl.Size = new System.Drawing.Size(320, 21);
			this.serviceurl.TabIndex = 1;
			this.serviceurl.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "管理员帐号:";
			// 
			// username
			// 
			this.username.Location = new System.Drawing.Point(96, 52);
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(160, 21);
			this.username.TabIndex = 3;
			this.username.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "密码:";
			// 
			// password
			// 
			this.password.Location = new System.Drawing.Point(96, 84);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(160, 21);
			this.password.TabIndex = 5;
			this.password.Text = "";
			// 
			// err
			// 
			this.err.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.err.Location = new System.Drawing.Point(16, 116);
			this.err.Name = "err";
			this.err.Size = new System.Drawing.Size(400, 16);
			this.err.TabIndex = 6;
			// 
			// button_ok
			// 
			this.button_ok.Location = new System.Drawing.Point(232, 140);
			this.button_ok.Name = "button_ok";
			this.button_ok.TabIndex = 7;
			this.button_ok.Text = "保存";
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(328, 140);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.TabIndex = 8;
			this.button_cancel.Text = "取消";
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// first
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(432, 176);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.serviceurl);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.username);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.password);
			this.Controls.Add(this.err);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "first";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "lanvoza 提醒精灵 1.0 - 配置帐户信息";
			this.Closed += new System.EventHandler(this.first_Closed);
			this.Load += new System.EventHandler(this.first_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void first_Load(object sender, System.EventArgs e)
		{
			serviceurl.Text=System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"];
			username.Text=System.Configuration.ConfigurationSettings.AppSettings["username"];
			password.Text=System.Configuration.ConfigurationSettings.AppSettings["password"];
		}

		/// <summary>
		/// 保存到 RenvaZo.exe.config 的 appSettings
		/// </summary>
		private void button_ok_Click(object sender, System.EventArgs e)
		{
			// Only the password is checked untrimmed, so a password of only spaces passes and is
			// saved exactly as typed.
			if(serviceurl.Text.Trim()=="" || username.Text.Trim()=="" || password.Text=="")
			{
				err.Text="服务地址,管理员帐号和密码都不能为空";
				return;
			}
			anquan myanquan=new anquan(Application.StartupPath);
			string configfile=Application.ExecutablePath+".config";
			// Each key is written only if the previous write returned "ok", so a failure leaves
			// the earlier keys already saved. issetup goes last and is set only after the other
			// three succeed.
			string res=myanquan.configset("RenvaZo.Link2Lanvoza.RenvaZoService",serviceurl.Text.Trim(),configfile);
			if(res=="ok") res=myanquan.configset("username",username.Text.Trim(),configfile);
			if(res=="ok") res=myanquan.configset("password",password.Text,configfile);
			if(res=="ok") res=myanquan.configset("issetup","1",configfile);
			if(res!="ok")
			{
				err.Text="保存失败:"+res;
				return;
			}
			// Set before any Close, or first_Closed will exit the program.
			issave=true;
			if(isfirst)
			{
				// 新的设置在重新启动后生效,重新启动后连接服务器检测帐号.
				// 主窗体关闭时只隐藏到托盘(取消关闭),所以不用 Application.Restart: 启动新实例(Mono 下经 mono 运行)后直接退出
				string runner=System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
				// If the running module is not the program itself but a runtime host, the quoted
				// program path is passed as its argument.
				System.Diagnostics.Process.Start(runner,runner==Application.ExecutablePath?"":"\""+Application.ExecutablePath+"\"");
				System.Environment.Exit(0);
			}
			else
			{
				MessageBox.Show("配置己保存,重新启动程序后生效","配置",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.Close();
			}
		}

		private void button_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 首次配置未保存则退出程序
		/// </summary>
		private void first_Closed(object sender, System.EventArgs e)
		{
			// Closed fires on the title-bar close button too, not only on Cancel.
			if(isfirst && !issave)
			{
				System.Environment.Exit(0);
			}
		}
	}
}
