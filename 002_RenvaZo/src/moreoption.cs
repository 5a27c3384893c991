namespace RenvaZo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 其它选项: 获取新消息的时间间隔(getservicetime,毫秒)
	/// </summary>
	public class moreoption : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown servicetime;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
		private System.ComponentModel.Container components = null;

		public moreoption()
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
			this.servicetime = new System.Windows.Forms.NumericUpDown();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.servicetime)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "获取新消息的间隔(秒):";
			// 
			// servicetime
			// 
			this.servicetime.Location = new System.Drawing.Point(176, 20);
			this.servicetime.Maximum = new System.Decimal(new int[] {3600, 0, 0, 0});
			this.servicetime.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.servicetime.Name = "servicetime";
			this.servicetime.Size = new System.Drawing.Size(64, 21);
			this.servicetime.TabIndex = 1;
			this.servicetime.Value = new System.Decimal(new int[] {8, 0, 0, 0});
			// 
			// button_ok
			// 
			this.button_ok.Location = new System.Drawing.Point(80, 64);
			this.button_ok.Name = "button_ok";
			this.button_ok.TabIndex = 2;
			this.button_ok.Text = "确定";
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Location = new System.Drawing.Point(168, 64);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "取消";
			// 
			// moreoption
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(272, 104);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.servicetime);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "moreoption";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "其它选项";
			this.Load += new System.EventHandler(this.moreoption_Load);
			((System.ComponentModel.ISupportInitialize)(this.servicetime)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void moreoption_Load(object sender, System.EventArgs e)
		{
			// The setting holds milliseconds while the box shows seconds; a missing or empty
			// setting keeps the default of 8.
			string time=System.Configuration.ConfigurationSettings.AppSettings["getservicetime"];
			if(time!=null && time!="")
			{
				// Integer division drops the remainder (8500 gives 8). Clamping to 1..3600 keeps
				// NumericUpDown from throwing on an out-of-range Value. A non-numeric setting
				// makes long.Parse throw.
				servicetime.Value=Math.Min(servicetime.Maximum,Math.Max(servicetime.Minimum,long.Parse(time)/1000));
			}
		}

		private void button_ok_Click(object sender, System.EventArgs e)
		{
			anquan myanquan=new anquan(Application.StartupPath);
			// Written back as milliseconds: 8 becomes "8000".
			string res=myanquan.configset("getservicetime",((long)servicetime.Value*1000).ToString(),Application.ExecutablePath+".config");
			if(res=="ok")
			{
				MessageBox.Show("设置己保存,重新启动程序后生效","其它选项",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.Close();
			}
			else
			{
				MessageBox.Show("保存失败:"+res,"其它选项",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
	}
}
