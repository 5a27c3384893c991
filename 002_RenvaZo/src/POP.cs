namespace RenvaZo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 新消息提示框: 在屏幕右下角显示,点击"查看"打开主窗口的相应选项卡,10秒后自动关闭
	/// </summary>
	public class POP : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label thetext;
		private System.Windows.Forms.LinkLabel viewlink;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private Form_zhu form_zhu;
		private int type;

		public POP(Form_zhu theform)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			form_zhu=theform;
		}

		/// <summary>
		/// 提示的内容
		/// </summary>
		public string lanvoza_set_text
		{
			set
			{
				thetext.Text=value;
			}
		}
		/// <summary>
		/// 点击查看时打开的选项卡(0订单 1问题/评论 2在线冲值)
		/// </summary>
		public int lanvoza_set_type
		{
			set
			{
				type=value;
			}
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
			this.components = new System.ComponentModel.Container();
			this.thetext = new System.Windows.Forms.Label();
			this.viewlink = new System.Windows.Forms.LinkLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// thetext
			// 
			this.thetext.Location = new System.Drawing.Point(16, 16);
			this.thetext.Name = "thetext";
			this.thetext.Size = new System.Drawing.Size(208, 88);
			this.thetext.TabIndex = 0;
			// 
			// viewlink
			// 
			this.viewlink.Location = new System.Drawing.Point(176, 108);
			this.viewlink.Name = "viewlink";
			this.viewlink.Size = new System.Drawing.Size(48, 16);
			this.viewlink.TabIndex = 1;
			this.viewlink.TabStop = true;
			this.viewlink.Text = "查看";
			this.viewlink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewlink_LinkClicked);
			// 
			// timer1
			// 
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// POP
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(240, 132);
			this.Controls.Add(this.thetext);
			this.Controls.Add(this.viewlink);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "POP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Lanvoza 提醒精灵";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.POP_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void POP_Load(object sender, System.EventArgs e)
		{
			Rectangle area=Screen.PrimaryScreen.WorkingArea;
			// Placed in Load so Width and Height are final. With StartPosition Manual this puts
			// the box flush in the bottom-right corner of the primary screen's working area, above
			// the taskbar.
			this.Location=new System.Drawing.Point(area.Right-this.Width,area.Bottom-this.Height);
			timer1.Start();
		}

		private void viewlink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// type is passed on as set, and stays 0 if lanvoza_set_type was never called.
			form_zhu.lanvoza_set_showandto(type);
			this.Close();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stop the timer first so it cannot tick again and call Close a second time.
			timer1.Stop();
			this.Close();
		}
	}
}
