/*
 * Lists every lanvoza_youhui row with youhuitype 6 in DataGrid2 and supports inline editing,
 * deleting and toggling the visible and enabled flags. A form below the grid adds a new record.
 * databind2 re-queries and rebinds the grid, and every grid handler ends with it so the grid shows
 * the current database state. Adding inserts the main row, reads the highest id, then attaches the
 * gift and range rows that the user controls saved for this session with thistemp=1. ItemDataBound
 * sets button texts and arguments per row, and ItemCommand writes those arguments back to the flag
 * columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using lanvoza.NET.check;

namespace lanvoza.NET.hishopadministrator
{
	public class youhui_point : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.RadioButtonList youhuizengsongtype;
        protected System.Web.UI.WebControls.Button addyouhui;
        protected System.Web.UI.WebControls.TextBox youhuiname;
        protected System.Web.UI.WebControls.TextBox youhuimoney;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label Err;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected select_datetime Select_datetime1;
        protected lanvoza.NET.hishopadministrator.ascx.selectgrade Selectgrade1;
		protected adminclassgoods2db Adminclassgoods2db1;
        protected youhui_selectgoods Youhui_selectgoods1;


		/// <summary>
		/// tablename is set on every request, but the range defaults, gift mode and grid binding
		/// run only on the first request. On a postback the grid is rebuilt from view state until a
		/// handler calls databind2.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			Adminclassgoods2db1.tablename = "lanvoza_youhuitype";	
			if (!this.Page.IsPostBack)
			{
				
                this.databind2();	
				//设置应用范围
				Adminclassgoods2db1.baohanxiaji=true;
				Adminclassgoods2db1.baohanxiajiChange=false;
				Adminclassgoods2db1.all=1;
				Adminclassgoods2db1.index=0;
				Adminclassgoods2db1.goodstype=0;
				Adminclassgoods2db1.goodstype2=0;
				Adminclassgoods2db1.goodstype3=0;
				Adminclassgoods2db1.goods=0;
                //设置优惠类型为积分赠品促销
                this.Youhui_selectgoods1.ispoint = true;


			}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.DataGrid2.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_ItemCommand);
            this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.addyouhui.Click += new System.EventHandler(this.addyouhui_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


        //页面刷新函数
        private void databind2()
        {
            // ItemDataBound reads the visible, enabled and youhuizengsongtype columns by name, so
            // the select * must keep returning them.
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            //设置和绑定数据网格
            this.DataGrid2.DataSource = myfanction.fanctiondataset("select * from lanvoza_youhui where youhuitype=6");
            this.DataGrid2.DataBind();
        }
        //进行编辑
		public void datagrid2_edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            // The index alone does not re-render the grid. The rebind makes the chosen row appear
            // with its edit templates.
            DataGrid2.EditItemIndex = e.Item.ItemIndex;
            databind2();
		}

		//取消编辑
		public void datagrid2_cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// -1 means no row is in edit mode.
			DataGrid2.EditItemIndex=-1;

            databind2();
		}

        //更新优惠信息
		public void datagrid2_update(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
				// Each field is checked on its own, and every failure appends a message to Label5.
				// The write happens only when all five checks pass. On any failure EditItemIndex
				// is left unchanged and nothing is rebound, so the row stays in edit mode with the
				// user's input.
				this.Label5.Visible=false;
				Label5.Text="";
				//验证优惠名称
                bool youhuiname_isok = false;
                TextBox tyouhuiname = new TextBox();
                // Cell 1's first control is cast to TextBox, so this depends on that column's edit
                // layout. The TextBox created on the line above is discarded.
                tyouhuiname = (TextBox)e.Item.Cells[1].Controls[0];
                // Only an empty string is rejected here. A name made only of spaces passes.
                if (tyouhuiname.Text == "")
                {
                    Label5.Visible = true;
                    Label5.Text += "更改后的商品名不能为空<br>";
                    youhuiname_isok = false;
                }
                else
                {
                    youhuiname_isok = true;
                }

              
                //验证优惠价格
                bool youhuimoney_isok = false;
                TextBox ty = new TextBox();
                ty = (TextBox)e.Item.FindControl("TextBox1");				
                try
                {
                    // The parse only tests the text. An empty or non-numeric value throws
                    // FormatException, which the catch turns into a message.
                    Convert.ToDouble(ty.Text);
                    youhuimoney_isok = true;
                }
                catch
                {
                    youhuimoney_isok = false;
                    Label5.Visible = true;
                    Label5.Text += "更改后的金额不能为空并且必须为一个数字<br>";
                }

                //=============================时间验证开始============================
                bool youhuitime_isok = false;
                TextBox ty2 = new TextBox();
                ty2 = (TextBox)e.Item.FindControl("TextBox2");
                try
                {
                    // Convert.ToDateTime parses in the current culture. Whether a given text is
                    // accepted depends on the server's culture settings.
                    Convert.ToDateTime(ty2.Text);
                    youhuitime_isok = true;
                }
                catch
                {
                    youhuitime_isok = false;
                    this.Label5.Visible = true;
                    Label5.Text += "更改后的起始时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
                }

                bool youhuitime2_isok = false;
                TextBox ty3 = new TextBox();
                ty3 = (TextBox)e.Item.FindControl("TextBox3");
                try
                {
                    Convert.ToDateTime(ty3.Text);
                    youhuitime2_isok = true;
                }
                catch
                {
                    youhuitime2_isok = false;
                    this.Label5.Visible = true;
                    Label5.Text += "更改后的终止时间不能为空或必须是正常的时间格式 如 2002-3-23 23:00:00 <br>";
                }

                // t4 becomes true only when both dates parsed and the start is strictly earlier
                // than the end. If either parse failed, t4 stays false with no extra message,
                // because the parse failure was already reported.
                bool t4 = false;
                if (youhuitime_isok)
                {
                    if (youhuitime2_isok)
                    {
                        if (Convert.ToDateTime(ty2.Text) < Convert.ToDateTime(ty3.Text))
                        {
                            t4 = true;
                        }
                        else
                        {
                            t4 = false;
                            this.Label5.Visible = true;
                            Label5.Text += "更改后的起始时间必须要比更改后的终止时间早";
                        }
                    }
                }
              //=============================时间验证结束============================


                int youhuizengsongtype = Convert.ToInt32(((DropDownList)e.Item.FindControl("DropDownList1")).SelectedItem.Value);
                // These nested checks amount to requiring all five flags to be true. The dropdown
                // value was read above, before any of them.
                if (youhuiname_isok)
                {
                    if (youhuimoney_isok)
                    {
                        if (youhuitime_isok)
                        {
                            if (youhuitime2_isok)
                            {
                                if (t4)
                                {
                                   



									lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                                    // Invariant formatting keeps '.' as the decimal separator in
                                    // the SQL. The dates are re-formatted with the current
                                    // culture.
                                    string t_youhuimoney = Convert.ToDouble(ty.Text).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    string t_youhuitime = Convert.ToDateTime(ty2.Text).ToString();
                                    string t_youhuitime2 = Convert.ToDateTime(ty3.Text).ToString();
                                    // The record id is the rendered text of cell 0, so the grid's
                                    // first column must show the id.
                                    string fantion_id = myfanction.fanctiondatabase("update  lanvoza_youhui set youhuiname='" + tyouhuiname.Text.Replace("'", "''") + "',youhuimoney=" + t_youhuimoney + ",youhuitime='" + t_youhuitime + "',youhuitime2='" + t_youhuitime2 + "',youhuizengsongtype=" + youhuizengsongtype + " where id=" + e.Item.Cells[0].Text);
									
									
									//判断是否更新成功
                                    if (fantion_id != "ok")
									{
                                        // On failure the message is shown, but edit mode is still
                                        // cleared and the grid rebound. The edited values are
                                        // therefore lost from the form.
                                        Label5.Visible = true;
										this.Label5.Text="在更改到数据库时现了以下错误：<br>"+fantion_id;
									}

                                    DataGrid2.EditItemIndex = -1;

									

                                    databind2();
							

                                }
                            }
                        }
                    }
                }

			
		}


        //删除数据信息
        public void datagrid2_del(Object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            Label5.Visible = true;
            // A row in edit mode cannot be deleted. The user has to leave edit mode first.
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                Label5.Text = "在编辑状态下不允许删除,请先退出编辑状态";
            }
            else
            {

                lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                // The main row is deleted first. Rows in lanvoza_youhuigoods and
                // lanvoza_youhuitype with this youhuiid are deleted only if that returned "ok",
                // and their own results are not checked.
                string fantion_id = myfanction.fanctiondatabase("delete lanvoza_youhui where id=" + e.Item.Cells[0].Text);
                if (fantion_id != "ok")
                {

                    Label5.Text = "在删除时出现以下错误：<br>" + fantion_id;

                }
                else
                {
                    myfanction.fanctiondatabase("delete lanvoza_youhuigoods where youhuiid=" + e.Item.Cells[0].Text);
                    myfanction.fanctiondatabase("delete lanvoza_youhuitype where youhuiid=" + e.Item.Cells[0].Text);
                   
                    Label5.Text = "删除成功";
                    databind2();

                }
            }

        }

		//页面绑定设置
		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

            // DataItem is a DataRowView because the source is a DataSet. rowView is used only
            // inside the item-type check below.
            DataRowView rowView = (DataRowView)e.Item.DataItem;
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem)
            {
                // The buttons in cells 10 and 9 depend on the grid's column order. ItemCommand
                // writes their CommandArgument straight into the flag column.
                Button iBut = (Button)e.Item.Cells[10].Controls[0];
                Button dBut = (Button)e.Item.Cells[9].Controls[0];


                //判断该优惠是否不在编辑状态
                if (e.Item.ItemType != ListItemType.EditItem)
                {


                    //设置修改按钮和删除按钮有效
                    iBut.Enabled = true;
                    // Each button's argument is the flag value to write next, the inverse of the
                    // current one. For example, a row with enabled true gets dBut argument "0",
                    // and one with visible false gets iBut argument "1".
                    dBut.Enabled = true;
                    //读取优惠信息
                    //优惠是否激活
                    bool youhui_visible = ((bool)rowView["visible"]);
                    //优惠是否有效
                    bool youhui_enabled = ((bool)rowView["enabled"]);
                    //判断优惠是否在前台显示
                    if (youhui_enabled == true)
                    {
                        dBut.Text = "不在前台显示";
                        dBut.CommandArgument = "0";
                    }
                    else
                    {
                        dBut.Text = "在前台显示";
                        dBut.CommandArgument = "1";
                    }
                    //判断优惠是否被应用
                    if (youhui_visible == true)
                    {
                        iBut.Text = "禁用此优惠";
                        iBut.CommandArgument = "0";
                    }
                    else
                    {
                        iBut.Text = "启用此优惠";
                        iBut.CommandArgument = "1";
                    }


                    Label label;
                    // The second control of cell 5 is a Label in view rows and a DropDownList in
                    // the edit row. Stored "0" shows one text, and any other value shows the
                    // other.
                    label = (Label)e.Item.Cells[5].Controls[1];
                    if (label.Text == "0")
                    {
                        label.Text = "全部赠送";
                    }
                    else
                    {
                        label.Text = "只选其一";
                    }


                    //设置删除时js提交页面确认
                    LinkButton LinkBu = (LinkButton)e.Item.Cells[8].Controls[0];
                    // If the user cancels the confirm dialog, it returns false and no delete
                    // postback happens.
                    LinkBu.Attributes.Add("onclick", "return confirm('确定要删除吗?')");
                }
                else
                {
                    // Both toggle buttons are disabled in the edit row, so the flags cannot change
                    // while that row is being edited.
                    iBut.Enabled = false;
                    dBut.Enabled = false;
                    DropDownList cor1 = (DropDownList)e.Item.Cells[5].Controls[1];
                    // "0" selects the first item and any other value selects the second. The
                    // dropdown's items must be in that order, because update reads
                    // SelectedItem.Value back into the column.
                    if (rowView["youhuizengsongtype"].ToString() == "0")
                    {
                        cor1.SelectedIndex = 0;
                    }
                    else
                    {
                        cor1.SelectedIndex = 1;
                    }
                   
                }

			}
			
		}


        //优惠添加
        private void addyouhui_Click(object sender, System.EventArgs e)
        {
            // The checks match the edit pages. Messages collect in Err, and only an empty Err
            // leads to the insert.
            this.Err.Visible = true;
            this.Err.Text = "";
            //获得已添加的商品的数量
            if (Youhui_selectgoods1.getgoodsnum < 1)
            {
                this.Err.Text += "至少应添加一个礼品<br>";
            }
            //获得添加后个分类的数量
            if (this.Adminclassgoods2db1.getfanweinum < 1)
            {
                this.Err.Text += "至少应添加一个应用范围<br>";
            }
            //用户等级
            if (Selectgrade1.lanvoza_grade == "")
            {
                this.Err.Text += "至少应选择一个应用用户等级<br>";
            }
            //时间验证
            if (this.Select_datetime1.getnowdate >= this.Select_datetime1.getdate)
            {
                this.Err.Text += "活动的起始日期应小于截止日期";
            }
            //如果没有错误先进行数据库操作
            if (this.Err.Text == "")
            {
                //获得优惠活动信息
                string fantion_youhuiname = this.youhuiname.Text.Replace("'", "''");
                string fantion_youhuitime = this.Select_datetime1.getnowdate.ToString();
                string fantion_youhuitime2 = this.Select_datetime1.getdate.ToString();
                string fantion_youhuimoney = Convert.ToDecimal(this.youhuimoney.Text).ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Type 6 is the value databind2 filters on, so the new record appears in this
                // grid.
                string fantion_youhuitype = "6";
                string fantion_youhuizengsongtype = this.youhuizengsongtype.SelectedItem.Value;


                //插入数据库操作
                string fantion_sql = "insert into lanvoza_youhui (youhuiname,youhuitime,youhuitime2,youhuimoney,youhuitype,youhuizengsongtype,usergrade) values ('" + fantion_youhuiname + "','" + fantion_youhuitime + "','" + fantion_youhuitime2 + "'," + fantion_youhuimoney + "," + fantion_youhuitype + "," + fantion_youhuizengsongtype + ",'" + Selectgrade1.lanvoza_grade + "')";
                string fantion_id;

                lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
                fantion_id = myfanction.fanctiondatabase(fantion_sql);

                //判断是否插入成功
                if (fantion_id != "ok")
                {
                    this.Err.Text = "在添加数据到数据库时出现以下错误:<br>" + fantion_id;
                }
                else
                {

                    //读取自动编号的id
                    fantion_id = myfanction.fantionGetvalue("select top 1 id from lanvoza_youhui order by id desc");

                    // Gift and range rows that the user controls saved under this session id with
                    // thistemp=1 are bound to the new id and flagged 0. Pending rows of other
                    // sessions are left untouched.
                    myfanction.fanctiondatabase("update lanvoza_youhuigoods set thistemp=0,youhuiid=" + fantion_id + " where thistemp=1 and  sessionid='" + Session.SessionID + "'");
                    myfanction.fanctiondatabase("update lanvoza_youhuitype set thistemp=0,youhuiid=" + fantion_id + " where thistemp=1 and  sessionid='" + Session.SessionID + "'");

                    // On success the script shows the message and reloads youhui_point.aspx.
                    // Response.End stops further rendering.
                    Response.Write(hishopcheck.lanvoza_JS_Isok_Gotouri("添加新积分换赠品方案成功！","youhui_point.aspx"));
                    Response.End();
                }
            }

        }

        /// <summary>
        /// The grid raises this for every command, before its specific edit, update, cancel or
        /// delete handler. The rebind therefore runs for those commands too, but only "visible" and
        /// "enabled" write here.
        /// </summary>
        private void DataGrid2_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            lanvoza.NET.shop.shopfanction myfanction = new lanvoza.NET.shop.shopfanction();
            if (e.CommandName == "visible")
            {
                // CommandArgument is the "0" or "1" set in ItemDataBound.
                myfanction.fanctiondatabase("update lanvoza_youhui set visible=" + e.CommandArgument + " where id=" + e.Item.Cells[0].Text);
            }
            if (e.CommandName == "enabled")
            {
                myfanction.fanctiondatabase("update lanvoza_youhui set enabled=" + e.CommandArgument + " where id=" + e.Item.Cells[0].Text);
            }
            
            this.databind2();
        }
		
    }
}
