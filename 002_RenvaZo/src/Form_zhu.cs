/*
 * Runs a notifier that sits in the system tray, polls a web service for new orders,
 * questions/comments and online top-ups, and lets the operator view and clear them in three grid
 * tabs. At load it opens either the setup dialog or a checklink dialog that is given this form.
 * checkisok, which closes that dialog, either falls back to setup or loads the credentials and MAC
 * address used by OpenWebService, hides the window and starts a background timer that pops a POP
 * notice for each batch of new items. Each tab change starts a worker thread that fetches that
 * tab's table, adds a boolean isselect column and binds the table through Invoke. Worker threads
 * and timer callbacks report reachability through the shared servicestate flag, which a 400 ms UI
 * timer turns into the tray icon and the err label, and which the clear buttons check before
 * calling the service.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Reflection;

namespace RenvaZo
{
	/// <summary>
	/// Lanvoza 提醒精灵
	/// 功能：订单/在线冲值id提醒|在线冲值相关操作|新订单/问题/评论提醒及相关操作
	/// </summary>
	public class Form_zhu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage3, tabPage4, onlinecard;
		private System.Windows.Forms.Button button1, clean_all_orderid, clean_select_order, clean_select_question, clean_all_question, answer_send, answer_close;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.DataGrid orderlist;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Resources.ResourceManager rm;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.TextBox answer_text, answer_quest;
		private System.Windows.Forms.Panel answer_panel1;
		private System.Windows.Forms.Label answer_id;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.CheckBox answer_auditing;
		/// <summary>
		/// the_1, the_2 and the_3 all use MappingName "table1", so their column layouts apply only
		/// when the bound DataTable has that name. The column numbers used in the mouse handlers
		/// follow the order of the column styles in each of them.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle the_2;
		private System.Windows.Forms.DataGridBoolColumn select_2;
		private System.Windows.Forms.DataGridTextBoxColumn orderid_2;
		private System.Windows.Forms.DataGridTextBoxColumn userid_2;
		private System.Windows.Forms.DataGridTextBoxColumn name_2;
		private System.Windows.Forms.DataGridTextBoxColumn countmoney_2;
		private System.Windows.Forms.DataGridTextBoxColumn shengfen_2;
		private System.Windows.Forms.DataGridTextBoxColumn diqu_2;
		private System.Windows.Forms.DataGridTextBoxColumn memo_2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridBoolColumn select_3;
		private System.Windows.Forms.DataGridTextBoxColumn userid_3;
		private System.Windows.Forms.DataGridTextBoxColumn name_3;
		private System.Windows.Forms.DataGridTextBoxColumn goodsname_3;
		private System.Windows.Forms.DataGridTextBoxColumn question_3;
		private System.Windows.Forms.DataGridTextBoxColumn datetime_3;
		private System.Windows.Forms.DataGridTextBoxColumn type_3;
		private System.Windows.Forms.DataGridBoolColumn auditing_3;
		private System.Windows.Forms.DataGridTextBoxColumn id_3;
		private System.Windows.Forms.DataGridTableStyle the_1;
		private System.Windows.Forms.DataGridTableStyle the_3;
		private System.Windows.Forms.DataGridBoolColumn isselect__1;
		private System.Windows.Forms.DataGridTextBoxColumn id__1;
		private System.Windows.Forms.DataGridTextBoxColumn goodsname__1;
		private System.Windows.Forms.DataGridTextBoxColumn userid__1;
		private System.Windows.Forms.DataGridTextBoxColumn gamequ__1;
		private System.Windows.Forms.DataGridTextBoxColumn gameuserid;
		private System.Windows.Forms.DataGridTextBoxColumn mono_11;
		private System.Windows.Forms.DataGridTextBoxColumn datetime_11;
		private System.Windows.Forms.LinkLabel goto_order;
		private System.Windows.Forms.LinkLabel linkLabel1, goto_oncard;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem4, menuItem6, menuItem9, menuItem_exit, menuItem_first, menuItem_xuanxiang; 
		private System.Windows.Forms.MenuItem menuItem_gofentaria, menuItem11_abore, menuItem5, menuItem7;
		/// <summary>
		/// Created in Form1_Load only when setup is done; checkisok closes it, so checkisok depends
		/// on that branch having run.
		/// </summary>
		private checklink mylink;
		private double vieworderstate;
		private System.Windows.Forms.Label err;
		/// <summary>
		/// Hands the clicked customer id from viewuserxx to the lookup thread, which reads the
		/// field rather than taking a parameter.
		/// </summary>
		private string userid;
		private System.Threading.Timer timer3;
		/// <summary>
		/// mybd is first assigned on a tab change and mybp in checkisok; the worker threads skip
		/// binding or popping while either is still null.
		/// </summary>
		BindDataGridDelegate mybd; BindPop mybp;
		private System.Windows.Forms.Timer timer_verifynowstate;
		private System.Windows.Forms.MenuItem menuItem_help;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem10, menuItem11, menuItem12;
		private System.Windows.Forms.Panel userxx;
		private System.Windows.Forms.Label user_name_bt, user_name, user_mail, user_mail_bt, user_qq, user_QQ_bt, user_msn, user_msn_bt, user_tel, user_tel_bt, user_address, user_address_bt;
		private System.Windows.Forms.Button user_close;
		private System.Threading.Thread thread_getservice;
		/// <summary>
		/// Filled once in checkisok and copied by OpenWebService into every request's
		/// authentication header; they stay null until the link check succeeds.
		/// </summary>
		private string theusername, thepassword, themacid;
		/// <summary>
		/// Polling interval in milliseconds for timer3, 8000 unless the getservicetime setting
		/// overrides it.
		/// </summary>
		private long period;
		/// <summary>
		/// Written by worker threads, the polling callback and the lookup thread, and read on the
		/// UI thread; it starts true, so the buttons work before the first call completes.
		/// </summary>
		private bool servicestate = true;

		#region 有安全键值
		/// <summary>
		/// Used only to read the MAC address that is sent with each service call.
		/// </summary>
		private anquan myanquan = new anquan();
		public Form_zhu()
		{
			// No service work happens here; everything that needs configuration waits until Load.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The tray icon is disposed here explicitly so that it is removed from the tray when
			// the form goes away.
			if (disposing)
			{
				notifyIcon1.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_zhu));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.goto_order = new System.Windows.Forms.LinkLabel();
			this.clean_select_order = new System.Windows.Forms.Button();
			this.clean_all_orderid = new System.Windows.Forms.Button();
			this.orderlist = new System.Windows.Forms.DataGrid();
			this.the_2 = new System.Windows.Forms.DataGridTableStyle();
			this.select_2 = new System.Windows.Forms.DataGridBoolColumn();
			this.orderid_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.userid_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.name_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.shengfen_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.diqu_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.countmoney_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.memo_2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.clean_all_question = new System.Windows.Forms.Button();
			this.clean_select_question = new System.Windows.Forms.Button();
			this.answer_panel1 = new System.Windows.Forms.Panel();
			this.answer_id = new System.Windows.Forms.Label();
			this.answer_auditing = new System.Windows.Forms.CheckBox();
			this.answer_quest = new System.Windows.Forms.TextBox();
			this.answer_close = new System.Windows.Forms.Button();
			this.answer_send = new System.Windows.Forms.Button();
			this.answer_text = new System.Windows.Forms.TextBox();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.the_1 = new System.Windows.Forms.DataGridTableStyle();
			this.select_3 = new System.Windows.Forms.DataGridBoolColumn();
			this.userid_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.name_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.goodsname_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.question_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.datetime_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.type_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.auditing_3 = new System.Windows.Forms.DataGridBoolColumn();
			this.id_3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.onlinecard = new System.Windows.Forms.TabPage();
			this.goto_oncard = new System.Windows.Forms.LinkLabel();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.the_3 = new System.Windows.Forms.DataGridTableStyle();
			this.isselect__1 = new System.Windows.Forms.DataGridBoolColumn();
			this.id__1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.goodsname__1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.userid__1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.gamequ__1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.gameuserid = new System.Windows.Forms.DataGridTextBoxColumn();
			this.mono_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.datetime_11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button1 = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.Label();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.timer_verifynowstate = new System.Windows.Forms.Timer(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem_exit = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem_first = new System.Windows.Forms.MenuItem();
			this.menuItem_xuanxiang = new System.Windows.Forms.MenuItem();
			this.menuItem_help = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem_gofentaria = new System.Windows.Forms.MenuItem();
			this.menuItem11_abore = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.userxx = new System.Windows.Forms.Panel();
			this.user_close = new System.Windows.Forms.Button();
			this.user_address = new System.Windows.Forms.Label();
			this.user_address_bt = new System.Windows.Forms.Label();
			this.user_tel = new System.Windows.Forms.Label();
			this.user_tel_bt = new System.Windows.Forms.Label();
			this.user_msn = new System.Windows.Forms.Label();
			this.user_msn_bt = new System.Windows.Forms.Label();
			this.user_qq = new System.Windows.Forms.Label();
			this.user_QQ_bt = new System.Windows.Forms.Label();
			this.user_mail = new System.Windows.Forms.Label();
			this.user_mail_bt = new System.Windows.Forms.Label();
			this.user_name = new System.Windows.Forms.Label();
			this.user_name_bt = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.orderlist)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.answer_panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			this.onlinecard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.userxx.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.onlinecard);
			this.tabControl1.HotTrack = true;
			this.tabControl1.Location = new System.Drawing.Point(8, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(616, 400);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.goto_order);
			this.tabPage3.Controls.Add(this.clean_select_order);
			this.tabPage3.Controls.Add(this.clean_all_orderid);
			this.tabPage3.Controls.Add(this.orderlist);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(608, 375);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "新订单提醒";
			// 
			// goto_order
			// 
			this.goto_order.Location = new System.Drawing.Point(488, 352);
			this.goto_order.Name = "goto_order";
			this.goto_order.Size = new System.Drawing.Size(120, 16);
			this.goto_order.TabIndex = 6;
			this.goto_order.TabStop = true;
			this.goto_order.Text = "进入后台的订单管理";
			this.goto_order.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.goto_order_LinkClicked);
			// 
			// clean_select_order
			// 
			this.clean_select_order.Location = new System.Drawing.Point(48, 344);
			this.clean_select_order.Name = "clean_select_order";
			this.clean_select_order.Size = new System.Drawing.Size(136, 23);
			this.clean_select_order.TabIndex = 5;
			this.clean_select_order.Text = "清除选中的订单提醒";
			this.clean_select_order.Click += new System.EventHandler(this.clean_select_order_Click);
			// 
			// clean_all_orderid
			// 
			this.clean_all_orderid.Location = new System.Drawing.Point(200, 344);
			this.clean_all_orderid.Name = "clean_all_orderid";
			this.clean_all_orderid.Size = new System.Drawing.Size(112, 23);
			this.clean_all_orderid.TabIndex = 4;
			this.clean_all_orderid.Text = "清除所有订单提醒";
			this.clean_all_orderid.Click += new System.EventHandler(this.clean_all_orderid_Click);
			// 
			// orderlist
			// 
			this.orderlist.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
			this.orderlist.DataMember = "";
			this.orderlist.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.orderlist.Location = new System.Drawing.Point(8, 0);
			this.orderlist.Name = "orderlist";
			this.orderlist.Size = new System.Drawing.Size(592, 336);
			this.orderlist.TabIndex = 3;
			this.orderlist.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.the_2});
			this.orderlist.MouseUp += new System.Windows.Forms.MouseEventHandler(this.orderlist_MouseUp);
			// 
			// the_2
			// 
			this.the_2.DataGrid = this.orderlist;
			this.the_2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																									 this.select_2,
																									 this.orderid_2,
																									 this.userid_2,
																									 this.name_2,
																									 this.shengfen_2,
																									 this.diqu_2,
																									 this.countmoney_2,
																									 this.memo_2});
			this.the_2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.the_2.MappingName = "table1";
			// 
			// select_2
			// 
			this.select_2.FalseValue = false;
			this.select_2.HeaderText = "选中";
			this.select_2.MappingName = "isselect";
			this.select_2.NullValue = "False";
			this.select_2.TrueValue = true;
			this.select_2.Width = 30;
			// 
			// orderid_2
			// 
			this.orderid_2.Format = "";
			this.orderid_2.FormatInfo = null;
			this.orderid_2.HeaderText = "定单ID";
			this.orderid_2.MappingName = "id";
			this.orderid_2.ReadOnly = true;
			this.orderid_2.Width = 75;
			// 
			// userid_2
			// 
			this.userid_2.Format = "";
			this.userid_2.FormatInfo = null;
			this.userid_2.HeaderText = "用户名";
			this.userid_2.MappingName = "userid";
			this.userid_2.ReadOnly = true;
			this.userid_2.Width = 75;
			// 
			// name_2
			// 
			this.name_2.Format = "";
			this.name_2.FormatInfo = null;
			this.name_2.HeaderText = "姓名";
			this.name_2.MappingName = "name";
			this.name_2.ReadOnly = true;
			this.name_2.Width = 75;
			// 
			// shengfen_2
			// 
			this.shengfen_2.Format = "";
			this.shengfen_2.FormatInfo = null;
			this.shengfen_2.HeaderText = "省份";
			this.shengfen_2.MappingName = "shengfen";
			this.shengfen_2.ReadOnly = true;
			this.shengfen_2.Width = 50;
			// 
			// diqu_2
			// 
			this.diqu_2.Format = "";
			this.diqu_2.FormatInfo = null;
			this.diqu_2.HeaderText = "地区";
			this.diqu_2.MappingName = "diqu";
			this.diqu_2.ReadOnly = true;
			this.diqu_2.Width = 50;
			// 
			// countmoney_2
			// 
			this.countmoney_2.Format = "C";
			this.countmoney_2.FormatInfo = null;
			this.countmoney_2.HeaderText = "总金额";
			this.countmoney_2.MappingName = "countmoney";
			this.countmoney_2.ReadOnly = true;
			this.countmoney_2.Width = 75;
			// 
			// memo_2
			// 
			this.memo_2.Format = "";
			this.memo_2.FormatInfo = null;
			this.memo_2.HeaderText = "类型";
			this.memo_2.MappingName = "memo";
			this.memo_2.ReadOnly = true;
			this.memo_2.Width = 75;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.linkLabel1);
			this.tabPage4.Controls.Add(this.clean_all_question);
			this.tabPage4.Controls.Add(this.clean_select_question);
			this.tabPage4.Controls.Add(this.answer_panel1);
			this.tabPage4.Controls.Add(this.dataGrid2);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(608, 375);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "新问题/评论提醒";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(488, 352);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(120, 16);
			this.linkLabel1.TabIndex = 8;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "进入后台的用户反馈";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// clean_all_question
			// 
			this.clean_all_question.Location = new System.Drawing.Point(200, 344);
			this.clean_all_question.Name = "clean_all_question";
			this.clean_all_question.Size = new System.Drawing.Size(168, 23);
			this.clean_all_question.TabIndex = 7;
			this.clean_all_question.Text = "清除所有的新问题/评论提醒";
			this.clean_all_question.Click += new System.EventHandler(this.clean_all_question_Click);
			// 
			// clean_select_question
			// 
			this.clean_select_question.Location = new System.Drawing.Point(16, 344);
			this.clean_select_question.Name = "clean_select_question";
			this.clean_select_question.Size = new System.Drawing.Size(168, 23);
			this.clean_select_question.TabIndex = 6;
			this.clean_select_question.Text = "清除选中的新问题/评论提醒";
			this.clean_select_question.Click += new System.EventHandler(this.clean_select_question_Click);
			// 
			// answer_panel1
			// 
			this.answer_panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.answer_panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.answer_panel1.Controls.Add(this.answer_id);
			this.answer_panel1.Controls.Add(this.answer_auditing);
			this.answer_panel1.Controls.Add(this.answer_quest);
			this.answer_panel1.Controls.Add(this.answer_close);
			this.answer_panel1.Controls.Add(this.answer_send);
			this.answer_panel1.Controls.Add(this.answer_text);
			this.answer_panel1.Location = new System.Drawing.Point(240, 48);
			this.answer_panel1.Name = "answer_panel1";
			this.answer_panel1.Size = new System.Drawing.Size(288, 208);
			this.answer_panel1.TabIndex = 5;
			this.answer_panel1.Visible = false;
			// 
			// answer_id
			// 
			this.answer_id.Location = new System.Drawing.Point(16, 144);
			this.answer_id.Name = "answer_id";
			this.answer_id.Size = new System.Drawing.Size(48, 16);
			this.answer_id.TabIndex = 6;
			this.answer_id.Text = "label2";
			// 
			// answer_auditing
			// 
			this.answer_auditing.Location = new System.Drawing.Point(160, 136);
			this.answer_auditing.Name = "answer_auditing";
			this.answer_auditing.TabIndex = 5;
			this.answer_auditing.Text = "通过审核";
			// 
			// answer_quest
			// 
			this.answer_quest.Location = new System.Drawing.Point(16, 16);
			this.answer_quest.Multiline = true;
			this.answer_quest.Name = "answer_quest";
			this.answer_quest.Size = new System.Drawing.Size(248, 48);
			this.answer_quest.TabIndex = 4;
			this.answer_quest.Text = "";
			// 
			// answer_close
			// 
			this.answer_close.Location = new System.Drawing.Point(160, 168);
			this.answer_close.Name = "answer_close";
			this.answer_close.TabIndex = 3;
			this.answer_close.Text = "关闭";
			this.answer_close.Click += new System.EventHandler(this.answer_close_Click);
			// 
			// answer_send
			// 
			this.answer_send.Location = new System.Drawing.Point(48, 168);
			this.answer_send.Name = "answer_send";
			this.answer_send.TabIndex = 2;
			this.answer_send.Text = "回复";
			this.answer_send.Click += new System.EventHandler(this.answer_send_Click);
			// 
			// answer_text
			// 
			this.answer_text.Location = new System.Drawing.Point(16, 80);
			this.answer_text.Multiline = true;
			this.answer_text.Name = "answer_text";
			this.answer_text.Size = new System.Drawing.Size(248, 48);
			this.answer_text.TabIndex = 0;
			this.answer_text.Text = "";
			// 
			// dataGrid2
			// 
			this.dataGrid2.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
			this.dataGrid2.DataMember = "";
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(8, 0);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(592, 336);
			this.dataGrid2.TabIndex = 4;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.the_1});
			this.dataGrid2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid2_MouseUp);
			// 
			// the_1
			// 
			this.the_1.DataGrid = this.dataGrid2;
			this.the_1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																									 this.select_3,
																									 this.userid_3,
																									 this.name_3,
																									 this.goodsname_3,
																									 this.question_3,
																									 this.datetime_3,
																									 this.type_3,
																									 this.auditing_3,
																									 this.id_3});
			this.the_1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.the_1.MappingName = "table1";
			// 
			// select_3
			// 
			this.select_3.AllowNull = false;
			this.select_3.FalseValue = false;
			this.select_3.HeaderText = "选中";
			this.select_3.MappingName = "isselect";
			this.select_3.NullValue = "False";
			this.select_3.TrueValue = true;
			this.select_3.Width = 30;
			// 
			// userid_3
			// 
			this.userid_3.Format = "";
			this.userid_3.FormatInfo = null;
			this.userid_3.HeaderText = "用户名";
			this.userid_3.MappingName = "userid";
			this.userid_3.ReadOnly = true;
			this.userid_3.Width = 60;
			// 
			// name_3
			// 
			this.name_3.Format = "";
			this.name_3.FormatInfo = null;
			this.name_3.HeaderText = "姓名";
			this.name_3.MappingName = "name";
			this.name_3.ReadOnly = true;
			this.name_3.Width = 50;
			// 
			// goodsname_3
			// 
			this.goodsname_3.Format = "";
			this.goodsname_3.FormatInfo = null;
			this.goodsname_3.HeaderText = "针对对象";
			this.goodsname_3.MappingName = "goodsname";
			this.goodsname_3.ReadOnly = true;
			this.goodsname_3.Width = 70;
			// 
			// question_3
			// 
			this.question_3.Format = "";
			this.question_3.FormatInfo = null;
			this.question_3.HeaderText = "问题";
			this.question_3.MappingName = "question";
			this.question_3.ReadOnly = true;
			this.question_3.Width = 120;
			// 
			// datetime_3
			// 
			this.datetime_3.Format = "";
			this.datetime_3.FormatInfo = null;
			this.datetime_3.HeaderText = "日期";
			this.datetime_3.MappingName = "datetime";
			this.datetime_3.ReadOnly = true;
			this.datetime_3.Width = 75;
			// 
			// type_3
			// 
			this.type_3.Format = "";
			this.type_3.FormatInfo = null;
			this.type_3.HeaderText = "类型";
			this.type_3.MappingName = "type";
			this.type_3.ReadOnly = true;
			this.type_3.Width = 75;
			// 
			// auditing_3
			// 
			this.auditing_3.FalseValue = false;
			this.auditing_3.HeaderText = "通过审核";
			this.auditing_3.MappingName = "auditing";
			this.auditing_3.NullValue = ((object)(resources.GetObject("auditing_3.NullValue")));
			this.auditing_3.TrueValue = true;
			this.auditing_3.Width = 0;
			// 
			// id_3
			// 
			this.id_3.Format = "";
			this.id_3.FormatInfo = null;
			this.id_3.HeaderText = "id";
			this.id_3.MappingName = "id";
			this.id_3.ReadOnly = true;
			this.id_3.Width = 0;
			// 
			// onlinecard
			// 
			this.onlinecard.Controls.Add(this.goto_oncard);
			this.onlinecard.Controls.Add(this.dataGrid1);
			this.onlinecard.Controls.Add(this.button1);
			this.onlinecard.Location = new System.Drawing.Point(4, 21);
			this.onlinecard.Name = "onlinecard";
			this.onlinecard.Size = new System.Drawing.Size(608, 375);
			this.onlinecard.TabIndex = 0;
			this.onlinecard.Text = "在线冲值提醒";
			// 
			// goto_oncard
			// 
			this.goto_oncard.Location = new System.Drawing.Point(480, 352);
			this.goto_oncard.Name = "goto_oncard";
			this.goto_oncard.Size = new System.Drawing.Size(120, 16);
			this.goto_oncard.TabIndex = 3;
			this.goto_oncard.TabStop = true;
			this.goto_oncard.Text = "进入后台的在线冲值";
			this.goto_oncard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.goto_oncard_LinkClicked);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(592, 336);
			this.dataGrid1.TabIndex = 2;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.the_3});
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// the_3
			// 
			this.the_3.DataGrid = this.dataGrid1;
			this.the_3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																									 this.isselect__1,
																									 this.id__1,
																									 this.goodsname__1,
																									 this.userid__1,
																									 this.gamequ__1,
																									 this.gameuserid,
																									 this.mono_11,
																									 this.datetime_11});
			this.the_3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.the_3.MappingName = "table1";
			// 
			// isselect__1
			// 
			this.isselect__1.FalseValue = false;
			this.isselect__1.MappingName = "isselect";
			this.isselect__1.NullValue = "False";
			this.isselect__1.TrueValue = true;
			this.isselect__1.Width = 30;
			// 
			// id__1
			// 
			this.id__1.Format = "";
			this.id__1.FormatInfo = null;
			this.id__1.MappingName = "id";
			this.id__1.ReadOnly = true;
			this.id__1.Width = 30;
			// 
			// goodsname__1
			// 
			this.goodsname__1.Format = "";
			this.goodsname__1.FormatInfo = null;
			this.goodsname__1.HeaderText = "商品名";
			this.goodsname__1.MappingName = "goodsname";
			this.goodsname__1.ReadOnly = true;
			this.goodsname__1.Width = 75;
			// 
			// userid__1
			// 
			this.userid__1.Format = "";
			this.userid__1.FormatInfo = null;
			this.userid__1.HeaderText = "用户名";
			this.userid__1.MappingName = "userid";
			this.userid__1.ReadOnly = true;
			this.userid__1.Width = 75;
			// 
			// gamequ__1
			// 
			this.gamequ__1.Format = "";
			this.gamequ__1.FormatInfo = null;
			this.gamequ__1.HeaderText = "所在服务器";
			this.gamequ__1.MappingName = "gamequ";
			this.gamequ__1.ReadOnly = true;
			this.gamequ__1.Width = 75;
			// 
			// gameuserid
			// 
			this.gameuserid.Format = "";
			this.gameuserid.FormatInfo = null;
			this.gameuserid.HeaderText = "游戏中ID";
			this.gameuserid.MappingName = "gameuserid";
			this.gameuserid.ReadOnly = true;
			this.gameuserid.Width = 75;
			// 
			// mono_11
			// 
			this.mono_11.Format = "";
			this.mono_11.FormatInfo = null;
			this.mono_11.HeaderText = "备注";
			this.mono_11.MappingName = "mono";
			this.mono_11.ReadOnly = true;
			this.mono_11.Width = 75;
			// 
			// datetime_11
			// 
			this.datetime_11.Format = "";
			this.datetime_11.FormatInfo = null;
			this.datetime_11.MappingName = "datetime";
			this.datetime_11.ReadOnly = true;
			this.datetime_11.Width = 75;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(56, 344);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(232, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "将选中的项设为冲值完成并清除提醒";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// err
			// 
			this.err.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.err.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.err.Location = new System.Drawing.Point(360, 8);
			this.err.Name = "err";
			this.err.Size = new System.Drawing.Size(264, 16);
			this.err.TabIndex = 1;
			this.err.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "正在运行...";
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem7,
																						 this.menuItem5,
																						 this.menuItem2,
																						 this.menuItem3,
																						 this.menuItem1});
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "显示主窗口";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "进入网站管理后台";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "退出Hishop精灵";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "用户名";
			this.dataGridTextBoxColumn2.MappingName = "userid";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "";
			// 
			// timer_verifynowstate
			// 
			this.timer_verifynowstate.Interval = 400;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem4,
																					  this.menuItem6,
																					  this.menuItem_help,
																					  this.menuItem9});
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem_exit});
			this.menuItem4.Text = "文件(&F)";
			// 
			// menuItem_exit
			// 
			this.menuItem_exit.Index = 0;
			this.menuItem_exit.Text = "退出(&E)";
			this.menuItem_exit.Click += new System.EventHandler(this.menuItem_exit_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem_first,
																					   this.menuItem_xuanxiang});
			this.menuItem6.Text = "修改设置(&X)";
			// 
			// menuItem_first
			// 
			this.menuItem_first.Index = 0;
			this.menuItem_first.Text = "重新配置(需重启应用程序)";
			this.menuItem_first.Click += new System.EventHandler(this.menuItem_first_Click);
			// 
			// menuItem_xuanxiang
			// 
			this.menuItem_xuanxiang.Index = 1;
			this.menuItem_xuanxiang.Text = "其它选项";
			this.menuItem_xuanxiang.Click += new System.EventHandler(this.menuItem_xuanxiang_Click);
			// 
			// menuItem_help
			// 
			this.menuItem_help.Index = 2;
			this.menuItem_help.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItem12});
			this.menuItem_help.Text = "帮助(&H)";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.Text = "在线帮助";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem_gofentaria,
																					   this.menuItem11_abore,
																					   this.menuItem8,
																					   this.menuItem10,
																					   this.menuItem11});
			this.menuItem9.Text = "关于(&A)";
			// 
			// menuItem_gofentaria
			// 
			this.menuItem_gofentaria.Index = 0;
			this.menuItem_gofentaria.Text = "进入Hishop 官方网站";
			this.menuItem_gofentaria.Click += new System.EventHandler(this.menuItem_gofentaria_Click);
			// 
			// menuItem11_abore
			// 
			this.menuItem11_abore.Index = 1;
			this.menuItem11_abore.Text = "关于 Lanvoza 提醒精灵";
			this.menuItem11_abore.Click += new System.EventHandler(this.menuItem11_abore_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 3;
			this.menuItem10.Text = "下载站点(download-site.example)";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 4;
			this.menuItem11.Text = "合作站点(partner-site.example)";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// userxx
			// 
			this.userxx.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.userxx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.userxx.Controls.Add(this.user_close);
			this.userxx.Controls.Add(this.user_address);
			this.userxx.Controls.Add(this.user_address_bt);
			this.userxx.Controls.Add(this.user_tel);
			this.userxx.Controls.Add(this.user_tel_bt);
			this.userxx.Controls.Add(this.user_msn);
			this.userxx.Controls.Add(this.user_msn_bt);
			this.userxx.Controls.Add(this.user_qq);
			this.userxx.Controls.Add(this.user_QQ_bt);
			this.userxx.Controls.Add(this.user_mail);
			this.userxx.Controls.Add(this.user_mail_bt);
			this.userxx.Controls.Add(this.user_name);
			this.userxx.Controls.Add(this.user_name_bt);
			this.userxx.Location = new System.Drawing.Point(336, 8);
			this.userxx.Name = "userxx";
			this.userxx.Size = new System.Drawing.Size(288, 168);
			this.userxx.TabIndex = 2;
			this.userxx.Visible = false;
			// 
			// user_close
			// 
			this.user_close.Location = new System.Drawing.Point(104, 140);
			this.user_close.Name = "user_close";
			this.user_close.TabIndex = 12;
			this.user_close.Text = "关闭";
			this.user_close.Click += new System.EventHandler(this.user_close_Click);
			// 
			// user_address
			// 
			this.user_address.Location = new System.Drawing.Point(72, 89);
			this.user_address.Name = "user_address";
			this.user_address.Size = new System.Drawing.Size(204, 36);
			this.user_address.TabIndex = 11;
			// 
			// user_address_bt
			// 
			this.user_address_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_address_bt.Location = new System.Drawing.Point(2, 88);
			this.user_address_bt.Name = "user_address_bt";
			this.user_address_bt.Size = new System.Drawing.Size(70, 16);
			this.user_address_bt.TabIndex = 10;
			this.user_address_bt.Text = "详细地址：";
			// 
			// user_tel
			// 
			this.user_tel.Location = new System.Drawing.Point(51, 64);
			this.user_tel.Name = "user_tel";
			this.user_tel.Size = new System.Drawing.Size(104, 16);
			this.user_tel.TabIndex = 9;
			// 
			// user_tel_bt
			// 
			this.user_tel_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_tel_bt.Location = new System.Drawing.Point(0, 64);
			this.user_tel_bt.Name = "user_tel_bt";
			this.user_tel_bt.Size = new System.Drawing.Size(45, 16);
			this.user_tel_bt.TabIndex = 8;
			this.user_tel_bt.Text = "电话：";
			// 
			// user_msn
			// 
			this.user_msn.Location = new System.Drawing.Point(168, 32);
			this.user_msn.Name = "user_msn";
			this.user_msn.Size = new System.Drawing.Size(104, 16);
			this.user_msn.TabIndex = 7;
			// 
			// user_msn_bt
			// 
			this.user_msn_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_msn_bt.Location = new System.Drawing.Point(128, 40);
			this.user_msn_bt.Name = "user_msn_bt";
			this.user_msn_bt.Size = new System.Drawing.Size(40, 16);
			this.user_msn_bt.TabIndex = 6;
			this.user_msn_bt.Text = "MSN：";
			// 
			// user_qq
			// 
			this.user_qq.Location = new System.Drawing.Point(40, 40);
			this.user_qq.Name = "user_qq";
			this.user_qq.Size = new System.Drawing.Size(72, 16);
			this.user_qq.TabIndex = 5;
			// 
			// user_QQ_bt
			// 
			this.user_QQ_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_QQ_bt.Location = new System.Drawing.Point(8, 40);
			this.user_QQ_bt.Name = "user_QQ_bt";
			this.user_QQ_bt.Size = new System.Drawing.Size(40, 16);
			this.user_QQ_bt.TabIndex = 4;
			this.user_QQ_bt.Text = "QQ：";
			// 
			// user_mail
			// 
			this.user_mail.Location = new System.Drawing.Point(168, 8);
			this.user_mail.Name = "user_mail";
			this.user_mail.Size = new System.Drawing.Size(104, 16);
			this.user_mail.TabIndex = 3;
			// 
			// user_mail_bt
			// 
			this.user_mail_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_mail_bt.Location = new System.Drawing.Point(128, 8);
			this.user_mail_bt.Name = "user_mail_bt";
			this.user_mail_bt.Size = new System.Drawing.Size(40, 16);
			this.user_mail_bt.TabIndex = 2;
			this.user_mail_bt.Text = "信箱：";
			// 
			// user_name
			// 
			this.user_name.Location = new System.Drawing.Point(48, 8);
			this.user_name.Name = "user_name";
			this.user_name.Size = new System.Drawing.Size(64, 16);
			this.user_name.TabIndex = 1;
			// 
			// user_name_bt
			// 
			this.user_name_bt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.user_name_bt.Location = new System.Drawing.Point(0, 8);
			this.user_name_bt.Name = "user_name_bt";
			this.user_name_bt.Size = new System.Drawing.Size(42, 16);
			this.user_name_bt.TabIndex = 0;
			this.user_name_bt.Text = "姓名：";
			// 
			// Form_zhu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(632, 430);
			this.Controls.Add(this.userxx);
			this.Controls.Add(this.err);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form_zhu";
			this.Text = "Lanvoza 提醒精灵 v1.0";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.orderlist)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.answer_panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.onlinecard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.userxx.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[System.STAThread()]
		static void Main()
		{
			// The message loop runs this form, and its Load handler decides between setup and the
			// link check.
			System.Windows.Forms.Application.Run(new Form_zhu());
		}
		/// <summary>
		/// 加载
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{			
			// A missing, empty or "0" issetup setting counts as not yet configured, so the setup
			// form is shown modally instead of the link check.
			if(System.Configuration.ConfigurationSettings.AppSettings["issetup"]==null || System.Configuration.ConfigurationSettings.AppSettings["issetup"]==""  || System.Configuration.ConfigurationSettings.AppSettings["issetup"]=="0")
			{
				System.Windows.Forms.Form myisset=new first();
				myisset.ShowDialog();
				
			}
			else
			{				
				mylink=new checklink(this);
				mylink.ShowDialog();			
			}
		}

		/// <summary>
		/// On false the app hides itself and reopens setup without a modal dialog. On true, the
		/// credential fields are set before the polling thread starts, because every service call
		/// built by OpenWebService copies them.
		/// </summary>
		public void checkisok(bool isok)
		{
			if (!isok)
			{
				mylink.Close();
				base.ShowInTaskbar = false;
				this.Hide();
				Form myfirst = new first();
				myfirst.Show();				
			}
			else
			{
				mylink.Close();				

				themacid=myanquan.lanvozaRunCheck_getMACaddress();
				theusername=System.Configuration.ConfigurationSettings.AppSettings["username"];
				thepassword=System.Configuration.ConfigurationSettings.AppSettings["password"];

				System.Reflection.Assembly myass=System.Reflection.Assembly.GetExecutingAssembly();
				this.rm = new ResourceManager("RenvaZo.myresource",myass);
				notifyIcon1.Visible = true;
				base.ShowInTaskbar = false;
				this.Hide();
				// mybp has to exist before the polling thread starts: timer3 fires its first
				// callback at due time 0, and that callback only pops when mybp is set.
				mybp=new BindPop(lanvoza_bind_pop);//弹出提示框代理
				//从服务器获得到新信息的进程
				thread_getservice=new System.Threading.Thread(new System.Threading.ThreadStart(thread_getservice_timer));
				// The thread only creates timer3 and returns. After that, the polling callbacks
				// run on the timer's own threads.
				thread_getservice.Start();			
				
				// The 400 ms interval comes from InitializeComponent; the handler is attached only
				// here, so the status display starts after a successful link check.
				timer_verifynowstate.Tick += new System.EventHandler(timer_verifynowstate_Tick);//显示当前通讯状态
				timer_verifynowstate.Start();					
	
			}
		}
		/// <summary>
		/// 充值完成按钮
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// While the last service call failed, the click does nothing. The confirm dialog
			// defaults to No.
			if(servicestate)
			{
				if(System.Windows.Forms.MessageBox.Show("确定将选中项设为充值完成吗?","确认",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button2)==System.Windows.Forms.DialogResult.Yes)
				{
					DataTable tb=(DataTable)dataGrid1.DataSource;
					RenvaZo.Link2Lanvoza.RenvaZoService myws;
					foreach(DataRow r in tb.Rows)
					{
						if((bool)r["isselect"])
						{
							// A separate service proxy is created and disposed for each selected
							// row, and each marked row gets state "2" before it is deleted
							// locally.
							myws=this.OpenWebService();
							myws.Lanvoza_set_onlinecardstate(r["id"].ToString(),"2");
							myws.Dispose();
							r.Delete();
						}
					}
					// Commits the Delete calls, so the grid drops every row that was sent.
					tb.AcceptChanges();
				}
			}
		}
		#region 选项卡
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Threading.Thread mythread=null;
			switch (this.tabControl1.SelectedIndex)
			{
				// The case numbers follow the tab order in tabControl1: 0 is orders, 1 is
				// questions and 2 is top-ups. lanvoza_bind_datagrid uses the same numbers as
				// strings.
				case 2:					
					mythread=new System.Threading.Thread(new System.Threading.ThreadStart(bindonlinecard));					
					break;
				case 0:
					vieworderstate=-100;
					mythread=new System.Threading.Thread(new System.Threading.ThreadStart(bindorderlist));
					break;
				case 1:
					mythread=new System.Threading.Thread(new System.Threading.ThreadStart(bindquestion));
					break;
			}
			if (mythread!=null)
			{
				// Assigned before the thread starts so that the bind method sees a non-null
				// delegate; an index outside 0–2 starts no thread.
				mybd=new BindDataGridDelegate(lanvoza_bind_datagrid);//绑定数据代理
				mythread.Start();				
			}
			
		}
		/// <summary>
		/// 绑定在线冲值数据
		/// </summary>
		private void bindonlinecard()
		{
			try
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();			

				DataTable tb=myws.lanvoza_get_onlinecard().Tables[0];			
				myws.Dispose();

				// The grids' bool columns map to isselect, and the button handlers cast it with
				// (bool). Adding the column with default false and no nulls fills every fetched
				// row with false, so that cast always finds a bool.
				DataColumn mycol=new DataColumn("isselect",System.Type.GetType("System.Boolean"));
				mycol.DefaultValue=false;
				mycol.AllowDBNull=false;
				tb.Columns.Add(mycol);
				
				if (mybd!=null)
				{
					// Called from this worker thread; lanvoza_bind_datagrid passes the table to
					// the UI thread with Invoke.
					mybd(tb,"2");//绑定dataGrid1
				}
                
                servicestate = true;
			}
			catch(Exception)
			{
                // Any failure, including a table that isn't there, only flips the flag; the 400 ms
                // timer then shows the disconnected icon and message.
                servicestate = false;
			}
			finally
			{
				// The worker ends by aborting itself after either outcome.
				System.Threading.Thread.CurrentThread.Abort();
			}
			
		}
		/// <summary>
		/// 绑定订单信息
		/// </summary>
		private void bindorderlist()
		{
			try
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
				
				DataTable tb=myws.lanvoza_get_neworder().Tables[0];				
				myws.Dispose();
				
				foreach(DataRow r in tb.Rows)
				{					
					// state is read as a double. 0 labels the row a new unprocessed order and 2 a
					// successful payment. Only other states look at inowfukuan, so state 2 with
					// inowfukuan true still shows the payment label. Rows matching none of these
					// keep the memo value the service sent.
					if((double)r["state"]==0)
					{
						r["memo"]="新订单(未处理)";
					}
					else if((double)r["state"]==2)
					{
						r["memo"]="订单支付成功";
					}
					else if((bool)r["inowfukuan"])
					{
						r["memo"]="用户声明己支付";
					}
				}
				DataColumn mycol=new DataColumn("isselect",System.Type.GetType("System.Boolean"));
				mycol.DefaultValue=false;
				mycol.AllowDBNull=false;
				tb.Columns.Add(mycol);

				if (mybd!=null)
				{
					mybd(tb,"0");//绑定orderlist
				}

                servicestate = true;
			}
			catch
			{				
                servicestate = false;
			}
			finally
			{
				System.Threading.Thread.CurrentThread.Abort();
			}
			
		}
		/// <summary>
		/// 绑定问题/评论信息
		/// </summary>
		private void bindquestion()
		{
			try
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
				
				DataSet ds=myws.lanvoza_get_requestion();//绑定dataGrid2
				myws.Dispose();

				// A null DataSet leaves dataGrid2 as it was, but still counts as a successful
				// call.
				if (ds!=null)
				{
                    DataTable tb = ds.Tables[0];
				
					DataColumn mycol=new DataColumn("isselect",System.Type.GetType("System.Boolean"));
					mycol.DefaultValue=false;
					mycol.AllowDBNull=false;
					tb.Columns.Add(mycol);

					if (mybd!=null)
					{						
						mybd(tb,"1");//绑定dataGrid2
					}					
				}
                servicestate = true;
			}
			catch
			{
                servicestate = false;
			}
			finally
			{
				System.Threading.Thread.CurrentThread.Abort();
			}
			
		}
		#endregion
		/// <summary>
		/// 主窗体关闭
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is always cancelled, so the window only hides to the tray. The process ends
			// only through the Environment.Exit calls in the exit menu items, which do not raise
			// this event.
			e.Cancel = true;
			base.ShowInTaskbar = false;
			this.Hide();			
			notifyIcon1.Visible = true;			
		}
		/// <summary>
		/// 尺寸改变
		/// </summary>
		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			// Minimizing swaps the taskbar button for the tray icon; the window itself stays
			// minimized.
			if (this.WindowState ==FormWindowState.Minimized)
			{
				notifyIcon1.Visible = true;
				base.ShowInTaskbar = false;
			}
		}
		/// <summary>
		/// NotifyIcon 双击
		/// </summary>
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Activate();
			notifyIcon1.Visible = false;
			base.ShowInTaskbar = true;
			// Re-running the tab handler reloads the current tab, because the grids are not
			// refreshed while the window is hidden.
			tabControl1_SelectedIndexChanged(tabControl1,EventArgs.Empty);			
		}
		/// <summary>
		/// NotifyIcon 退出
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// The icon is hidden before exiting so it does not stay in the tray after the process
			// ends.
			notifyIcon1.Visible = false;
			System.Environment.Exit(0);
		}
		/// <summary>
		/// NotifyIcon 进入网站管理后台
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Back-office links are built from the configured service URL by replacing the service
			// path, so that setting must contain "WebService/RenvaZo.asmx".
			System.Diagnostics.Process.Start(System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"].Replace("WebService/RenvaZo.asmx","hishopadministrator/"));
		}
		private void vieworder_new_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			
		}
		#region 订单操作
		/// <summary>
		/// 删除选中的订单提醒
		/// </summary>
		private void clean_select_order_Click(object sender, System.EventArgs e)
		{
			if(servicestate)
			{
				// Despite its name, this local collects order ids from the id column. Two selected
				// rows with ids 12 and 15 give "12,15," and the trim below sends "12,15".
				string userid="";
				DataTable tb=(DataTable)orderlist.DataSource;
				// After clear-all sets DataSource to null, this returns without a call.
				if(tb==null) return;
				foreach(DataRow r in tb.Rows)
				{
					if((bool)r["isselect"])
					{
						userid+=r["id"].ToString()+",";					
						r.Delete();
					}
				}
				// With nothing selected, no call is made and the table is left untouched.
				if(userid!="")
				{
					userid=userid.Substring(0,userid.Length-1);
					RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
					myws.lanvoza_set_orderisnew(userid);
					myws.Dispose();
					tb.AcceptChanges();
				}
			}			
		}
		/// <summary>
		/// 清除所有订单提醒
		/// </summary>
		private void clean_all_orderid_Click(object sender, System.EventArgs e)
		{
			if(servicestate)
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
				// The literal "all" is passed in place of an id list.
				myws.lanvoza_set_orderisnew("all");
				myws.Dispose();
				// Clearing the binding instead of the table makes the select-clear button return
				// early until the tab is reloaded.
				orderlist.DataSource=null;
			}			
		}
		#endregion
		#region 问题/评论 操作
		/// <summary>
		/// 查看问题回复
		/// </summary>
		private void dataGrid2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo myhit = this.dataGrid2.HitTest(e.X,e.Y);
			// Column 4 is the question text in the_1. Clicking it opens the reply panel and closes
			// the customer panel; columns 7 and 8 (auditing flag and id) have width 0 and are read
			// here by index.
			if(myhit.Type==DataGrid.HitTestType.Cell && myhit.Row>=0 && myhit.Column==4)
			{
				answer_panel1.Visible=true;
				this.userxx.Visible=false;
				if(dataGrid2[myhit.Row,4]!=null)
				{
					// The question is passed through anquan.hishopconver_db2txt before it is shown
					// for editing.
					answer_quest.Text=anquan.hishopconver_db2txt(dataGrid2[myhit.Row,4].ToString());
				}
				if(dataGrid2[myhit.Row,7]!=null)
				{
					answer_auditing.Checked=(bool)dataGrid2[myhit.Row,7];			
				}
				if(dataGrid2[myhit.Row,8]!=null)
				{
					answer_id.Text=dataGrid2[myhit.Row,8].ToString();				
				}
				// The panel is 208 high. With the grid 336 high, a click at Y=200 gives 408 > 336,
				// so the panel is pinned at Y=128; a click at Y=50 places it at Y=70.
				if(e.Y+208>dataGrid2.Size.Height)
				{
					answer_panel1.Location = new System.Drawing.Point(e.X+20,dataGrid2.Size.Height-208);
				}
				else
				{
					answer_panel1.Location = new System.Drawing.Point(e.X+20,e.Y+20);
				}
			}
			else
			{
				answer_panel1.Visible=false;
                // Columns 1 and 2 are user id and name; either one looks up the customer by the
                // user id in column 1.
                if (myhit.Type == DataGrid.HitTestType.Cell && myhit.Row >= 0 && (myhit.Column == 1 || myhit.Column == 2))
                {
                    if (dataGrid2[myhit.Row, 1] != null)
                    {
                        this.viewuserxx(dataGrid2[myhit.Row, 1].ToString(), e.X, e.Y);
                    }
                }
                else
                {
                    this.userxx.Visible = false;
                }
			}
		}
		/// <summary>
		/// 回复框关闭按钮
		/// </summary>
		private void answer_close_Click(object sender, System.EventArgs e)
		{
			answer_panel1.Visible=false;
		}
		/// <summary>
		/// 回复框回复按钮
		/// </summary>
		private void answer_send_Click(object sender, System.EventArgs e)
		{
			// An empty or all-blank reply only sets err; the 400 ms timer clears err again on its
			// next tick while connected.
			if(answer_text.Text.Trim()=="")
			{
				err.Text="您的回复不能为空";
			}
			else
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();				
				// The question text goes back as edited in answer_quest, together with the answer
				// and the auditing checkbox.
				myws.lanvoza_set_answer(answer_id.Text,answer_quest.Text,answer_text.Text,answer_auditing.Checked);
				myws.Dispose();

				DataTable tb=(DataTable)dataGrid2.DataSource;
				if(tb!=null)
				{
					// The answered row is found by a filter expression built from the id label,
					// then removed from the grid.
					tb.Select("id="+answer_id.Text)[0].Delete();
					tb.AcceptChanges();
				}

				answer_text.Text="";
				answer_panel1.Visible=false;
				err.Text="";

			}
		}
		/// <summary>
		/// 清除新问题/评论的提醒
		/// </summary>
		private void clean_select_question_Click(object sender, System.EventArgs e)
		{
			if(servicestate)
			{
				// Same flow as clean_select_order_Click, for question/comment ids.
				string userid="";
				DataTable tb=(DataTable)dataGrid2.DataSource;
				if(tb==null) return;
				foreach(DataRow r in tb.Rows)
				{
					if((bool)r["isselect"])
					{
						userid+=r["id"].ToString()+",";					
						r.Delete();
					}
				}
				if(userid!="")
				{
					userid=userid.Substring(0,userid.Length-1);
					RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
					myws.lanvoza_set_questionisnew(userid);
					myws.Dispose();
					tb.AcceptChanges();
				}
			}
		}
		/// <summary>
		/// 清除所有新问题/评论的提醒
		/// </summary>
		private void clean_all_question_Click(object sender, System.EventArgs e)
		{
			if(servicestate)
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
				myws.lanvoza_set_questionisnew("all");
				myws.Dispose();				
				dataGrid2.DataSource=null;
			}
		}
		#endregion
		/// <summary>
		/// 进入后台的订单管理
		/// </summary>
		private void goto_order_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Same URL rewrite as menuItem2_Click, ending at the order management page.
			System.Diagnostics.Process.Start(System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"].Replace("WebService/RenvaZo.asmx","hishopadministrator/ordermanage.aspx"));
		}
		/// <summary>
		/// 进入后台的问题/评论列表
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Same rewrite, ending at the user question page.
			System.Diagnostics.Process.Start(System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"].Replace("WebService/RenvaZo.asmx","hishopadministrator/userquestion.aspx"));
		}
		/// <summary>
		/// 进入后台的在线冲值列表
		/// </summary>
		private void goto_oncard_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Same rewrite, ending at the online top-up page.
			System.Diagnostics.Process.Start(System.Configuration.ConfigurationSettings.AppSettings["RenvaZo.Link2Lanvoza.RenvaZoService"].Replace("WebService/RenvaZo.asmx","hishopadministrator/manage_card_line.aspx"));
		}
		/// <summary>
		/// 提醒获取新消息的进程
		/// </summary>
		private void thread_getservice_timer()
		{
			period=8000;//默认刷新时间间隔8秒
			// getservicetime is in milliseconds, so "15000" polls every 15 seconds. A value
			// long.Parse can't read throws here, before any timer is created.
			if(System.Configuration.ConfigurationSettings.AppSettings["getservicetime"]!=null && System.Configuration.ConfigurationSettings.AppSettings["getservicetime"]!="")
			{
				period=long.Parse(System.Configuration.ConfigurationSettings.AppSettings["getservicetime"]);
			}
			System.Threading.TimerCallback timeDelegate3 = new System.Threading.TimerCallback(timer_getwebservice_Tick);	

			// Due time 0 makes the first poll immediate. Keeping the timer in timer3 holds a
			// reference to it, so it is not collected while it runs.
			timer3=new System.Threading.Timer(timeDelegate3,null,0,period);
		}
		/// <summary>
		/// 提醒获新消息
		/// </summary>
		private void timer_getwebservice_Tick(object state)
		{
			try
			{
				RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
				// The three counts are new orders, new questions/comments and new top-ups, in that
				// order, as the message lines below show.
				int[] res=myws.lanvoza_get_new_all();
				myws.Dispose();
				if(res!=null)
				{
					string title=string.Empty;
					// The initial 1 never reaches the pop. Popping needs a non-empty title, and
					// each branch that adds text also sets the type. When several counts are
					// non-zero the last one wins, so {3,0,1} gives two lines and type 2.
					int titletype=1;//提示信息框的标题类型

					if(res[0]>0)
					{
                        title = title + ("您刚收到" + res[0] + "份订单\n\n");
                        titletype = 0;
					}
					if(res[1]>0)
					{
						title=title+"您刚收到"+res[1]+"个问题/评论\n\n";
						titletype=1;
					}
					if(res[2]>0)
					{
						title=title+"您刚收到"+res[2]+"个在线冲值信息";
						titletype=2;
					}

					// When all three counts are zero the title stays empty and no notice appears.
					if(title!=string.Empty && mybp!=null)
					{
						mybp(title,titletype);//提示信息框代理
					}
				}
                servicestate = true;
			}
			catch
			{
                servicestate = false;
			}
		}

		/// <summary>
		/// 接收从提示框传来的跳页信息
		/// </summary>
		public void lanvoza_set_showandto(int to)
		{
			// The type numbers used for the pop match these tab indexes: 0 orders, 1 questions, 2
			// top-ups. The handler is also called directly because assigning the index that is
			// already selected raises no event, and the tab must still reload.
			tabControl1.SelectedIndex=to;
			this.tabControl1_SelectedIndexChanged(tabControl1,EventArgs.Empty);
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Activate();
			notifyIcon1.Visible = false;
			base.ShowInTaskbar = true;
		}
		/// <summary>
		/// 退出
		/// </summary>
		private void menuItem_exit_Click(object sender, System.EventArgs e)
		{
			// Environment.Exit ends the process without raising Closing, which would otherwise
			// cancel.
			System.Environment.Exit(0);
		}
		/// <summary>
		/// 重新配置帐户信息
		/// </summary>
		private void menuItem_first_Click(object sender, System.EventArgs e)
		{
			first myfirst=new first();
			// Credentials are read only once in checkisok, so changes made here take effect after
			// a restart, as the menu text says.
			myfirst.isfirst=false;
			myfirst.ShowDialog();
		}
		/// 其它选项
		private void menuItem_xuanxiang_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form frm=new moreoption();
			frm.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			frm.Dispose();
		}
		/// <summary>
		/// 进入fentaria
		/// </summary>
		private void menuItem_gofentaria_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.fentaria.com");
		}
		/// <summary>
		/// 关于提醒精灵
		/// </summary>
		private void menuItem11_abore_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form a= new abort();
			a.ShowDialog();
		}
		/// <summary>
		/// 显示主窗体
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.Activate();
			notifyIcon1.Visible = false;
			base.ShowInTaskbar = true;
			// Same restore-and-reload steps as the tray icon's double click.
			tabControl1_SelectedIndexChanged(tabControl1,EventArgs.Empty);		
		}
		/// <summary>
		/// 绑定dataGrid数据
		/// </summary>
		private void lanvoza_bind_datagrid(DataTable mytable, string gridname)
		{
			// Worker threads land here; Invoke runs the same method again on the UI thread and
			// blocks until binding is done. The local mybd hides the field of the same name.
			if (this.InvokeRequired)
			{
				BindDataGridDelegate mybd = new BindDataGridDelegate(lanvoza_bind_datagrid);
				this.Invoke(mybd, new object[] {mytable,gridname});
			}
			else
			{
				// "0", "1" and "2" pick orderlist, dataGrid2 and dataGrid1; any other string binds
				// nothing.
				if(gridname=="0")
				{
					orderlist.DataSource=mytable;
				}
				else if(gridname=="1")
				{
					dataGrid2.DataSource=mytable;
				}
				else if(gridname=="2")
				{
					dataGrid1.DataSource=mytable;
				}
			}
		}
		/// <summary>
		/// 弹出Hishop通知，由线程调用
		/// </summary>
		private void lanvoza_bind_pop(string strings,int type)
		{
			// Called from timer3's callback thread, so the notice form is created on the UI thread
			// through Invoke.
			if (this.InvokeRequired)
			{
				BindPop mybp=new BindPop(lanvoza_bind_pop);
				this.Invoke(mybp,new object[]{strings,type});
			}
			else
			{
				// A new POP is created for every non-empty poll and shown without a modal dialog,
				// so several notices can be open at once.
				POP mypop=new POP(this);
				mypop.lanvoza_set_text=strings;
				mypop.lanvoza_set_type=type;
				mypop.Show();
			}
		}
		private void timer_verifynowstate_Tick(object sender, System.EventArgs e)
		{
			if(servicestate)
			{
				// The icon files are loaded from the application folder on every tick. App2.ico
				// marks a working connection and App3.ico a failed one.
				notifyIcon1.Icon = new System.Drawing.Icon(Application.StartupPath+"/App2.ico");
				notifyIcon1.Text="Hishop提醒精灵-连接成功,正在运行...";
				err.Text="";
			}
			else
			{
				notifyIcon1.Icon = new System.Drawing.Icon(Application.StartupPath+"/App3.ico");
				notifyIcon1.Text="Hishop提醒精灵-连接服务器失败,正在尝试重新连接...";
				err.Text="连接服务器失败,正在尝试重新连接...";
			}
		}
		
		/// <summary>
		/// 下载站点
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.download-site.example/");
		}
		/// <summary>
		/// 合作站点
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.partner-site.example/");
		}
		/// <summary>
		/// 查看用户详细详细
		/// </summary>
		private void orderlist_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

            DataGrid.HitTestInfo myhit = this.orderlist.HitTest(e.X, e.Y);
            // In the_2, column 2 is user id and column 3 is name; both look up the customer by the
            // id in column 2.
            if (myhit.Type == DataGrid.HitTestType.Cell && myhit.Row >= 0 && (myhit.Column == 3 || myhit.Column == 2))
            {
                if (orderlist[myhit.Row, 2] != null)
                {
                    this.viewuserxx(orderlist[myhit.Row, 2].ToString(), e.X, e.Y);
                }
            }
            else
            {
                this.userxx.Visible = false;
            }			
		}
		/// <summary>
		/// 显示该用户详细详细
		/// </summary>
		private void viewuserxx(string theuserid,int X,int Y)
		{
			this.userxx.Visible=true;
			// The panel is 168 high and tabControl1 is 400. A click at Y=300 gives 468 > 400, so
			// the panel is placed at Y=232; otherwise it sits 20 pixels below and right of the
			// click.
			if(Y+168>tabControl1.Size.Height)
			{
				userxx.Location=new System.Drawing.Point(X+20,tabControl1.Size.Height-168);
			}
			else
			{
				userxx.Location=new System.Drawing.Point(X+20,Y+20);
			}
			this.userid=theuserid;
			// The lookup runs on its own thread so the service call doesn't block the UI; the
			// panel is shown before the labels are filled.
			System.Threading.Thread myth=new System.Threading.Thread(new System.Threading.ThreadStart(viewuserxx_thread_start));
			myth.Start();
		}
		private void viewuserxx_thread_start()
		{
			// This reads the field set in viewuserxx. A second click before the thread reads it
			// replaces the id.
			if(this.userid!=null)
			{
				try
				{
					RenvaZo.Link2Lanvoza.RenvaZoService myws = this.OpenWebService();
					DataSet ds=myws.lanvoza_get_userxx(userid);
					myws.Dispose();
					if(ds!=null && ds.Tables[0].Rows.Count>0)
					{
						// The labels are set on the window's thread through Invoke, as the grid
						// binding is, and only the first row of the result is read.
						this.Invoke(new MethodInvoker(delegate {
							user_name.Text = ds.Tables[0].Rows[0]["name"].ToString();
							this.user_address.Text = ds.Tables[0].Rows[0]["dizhi"].ToString();
							this.user_mail.Text = ds.Tables[0].Rows[0]["mail"].ToString();
							this.user_msn.Text = ds.Tables[0].Rows[0]["msn"].ToString();
							this.user_qq.Text = ds.Tables[0].Rows[0]["qq"].ToString();
							this.user_tel.Text = ds.Tables[0].Rows[0]["tel"].ToString();
						}));
						ds.Dispose();
					}
				}
				catch
				{
					// A failed lookup marks the connection as down, just as the grid loaders do.
					servicestate = false;
				}
			}			
			// The lookup thread aborts itself after filling the panel; if the service returns no
			// customer or can't be reached, the labels keep the previous customer's values.
			System.Threading.Thread.CurrentThread.Abort();
		}
		/// <summary>
		/// 关闭用户详细信息
		/// </summary>
		private void user_close_Click(object sender, System.EventArgs e)
		{
			userxx.Visible=false;
		}
		/// <summary>
		/// 用户信息
		/// </summary>
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            DataGrid.HitTestInfo myhit = dataGrid1.HitTest(e.X, e.Y);
            // In the_3, column 3 is user id; only that column opens the customer panel.
            if (myhit.Type == DataGrid.HitTestType.Cell && myhit.Row >= 0 && myhit.Column == 3)
			{
				if(dataGrid1[myhit.Row,3]!=null)
				{
					this.viewuserxx(dataGrid1[myhit.Row,3].ToString(),e.X,e.Y);
				}
			}
			else
			{
				userxx.Visible=false;
			}
		}
		/// <summary>
		/// 帮助
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://support.fentaria.com/");
		}
        /// <summary>
        /// 打开webservice
        /// </summary>
        /// <returns>webservice</returns>
		private RenvaZo.Link2Lanvoza.RenvaZoService OpenWebService()
		{
            // A new proxy is built for every call, and callers dispose it right after use. The
            // header carries the user name, password and MAC address set in checkisok.
            RenvaZo.Link2Lanvoza.RenvaZoService myws = new Link2Lanvoza.RenvaZoService();
			RenvaZo.Link2Lanvoza.Authentication authentication = new RenvaZo.Link2Lanvoza.Authentication();
			authentication.User=theusername;
			authentication.Password=thepassword;
			authentication.themacid=themacid;
			myws.AuthenticationValue=authentication;
			return myws;
		}
	}
}
