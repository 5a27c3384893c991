/*
 * Lists, edits and deletes the signed-in user's consignee rows in a DataGrid. Page_Load localizes
 * the grid headers and command texts from the resource set, and binds the list on the first
 * request. Each grid command then changes EditItemIndex and rebinds through lanvoza_bind_list.
 * Update and delete locate the row by the id in cell 0, and every statement is limited to the
 * session's userid. Outcomes are reported through an optional error control found on the page by
 * ID.
 */
namespace lanvoza.NET.Newindex;
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.SessionState;

/// <summary>
	///usermanage_moreconsignee_list 的摘要说明。
	/// </summary>
	public class usermanage_moreconsignee_list : Newindex.cs.myascx
	{
		/// <summary>
		/// Columns are used by position: 0 holds the row id, 1 to 5 the editable fields, 6 the
		/// edit/update/cancel column and 7 the delete column.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid nowuserlist;
      shop.shopfanction myshop;
      usermanage_err ue;
		private void Page_Load(object sender, System.EventArgs e)
		{
         if(Page.FindControl("usermanage_err")!=null)
         {
            ue=(usermanage_err)Page.FindControl("usermanage_err");
         }
         lanvoza_bind_rm("usermanage_moreconsignee_lanvoza",(typeof(usermanage_moreconsignee_list).Assembly));
         // Header and command texts are reapplied on every request, postbacks included.
         lanvoza_bind_datagrid_rm();
         myshop=new lanvoza.NET.shop.shopfanction();
			if(!this.Page.IsPostBack)
			{
				lanvoza_bind_list();
			}
		}
      /// <summary>
      /// Lets the host supply the data helper. Page_Load assigns a new instance whenever it runs,
      /// which replaces any value set earlier in the request.
      /// </summary>
      public shop.shopfanction lanvoza_set_myshop
      {
         set
         {
            myshop=value;
         }
      }
      public void lanvoza_bind_datagrid_rm()
      {
         nowuserlist.Columns[1].HeaderText=rm.GetString("datagrid_1");
         nowuserlist.Columns[2].HeaderText=rm.GetString("datagrid_2");
         nowuserlist.Columns[3].HeaderText=rm.GetString("datagrid_3");
         nowuserlist.Columns[4].HeaderText=rm.GetString("datagrid_4");
         nowuserlist.Columns[5].HeaderText=rm.GetString("datagrid_5");
         // These casts assume column 6 is an EditCommandColumn and column 7 a ButtonColumn. Any
         // other column layout throws InvalidCastException.
         System.Web.UI.WebControls.EditCommandColumn ec=(System.Web.UI.WebControls.EditCommandColumn)nowuserlist.Columns[6];
         ec.EditText=rm.GetString("edit");
         ec.CancelText=rm.GetString("cancel");
         ec.UpdateText=rm.GetString("update");
         System.Web.UI.WebControls.ButtonColumn bc=(System.Web.UI.WebControls.ButtonColumn)nowuserlist.Columns[7];
         bc.Text=rm.GetString("del");
      }
      /// <summary>
      /// Binds the user's rows newest first, by descending id, and closes the reader once the grid
      /// has read it. Without a userid in the session, nothing is bound.
      /// </summary>
      public void lanvoza_bind_list()
      {
         if(Session["userid"]!=null)
         {
            string sqlstr="select * from lanvoza_usermore where userid='"+sqlsafe(Session["userid"].ToString())+"' order by id desc";
            System.Data.SqlClient.SqlDataReader dr=myshop.fanctiondatareader(sqlstr);
            nowuserlist.DataSource=dr;
            nowuserlist.DataBind();
            dr.Close();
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
			this.nowuserlist.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowuserlist_CancelCommand);
			this.nowuserlist.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowuserlist_EditCommand);
			this.nowuserlist.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowuserlist_UpdateCommand);
			this.nowuserlist.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.nowuserlist_DeleteCommand);
			this.nowuserlist.ItemDataBound+=new DataGridItemEventHandler(nowuserlist_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
      private static string sqlsafe(string value)
      {
         return value==null ? "" : value.Replace("'","''");
      }
      private void nowuserlist_ItemDataBound(object sender,DataGridItemEventArgs e)
      {
         if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
         {
            // On display rows, the delete link in cell 7 asks for confirmation with itembind_1
            // before posting back.
            LinkButton lb=(LinkButton)((TableRow)e.Item).Cells[7].Controls[0];
            lb.Attributes.Add("onclick","return confirm('"+rm.GetString("itembind_1")+"')");
         }
         // On the row being edited, the first link in the edit column (cell 6) skips page
         // validation. The text boxes are resized, and cell 5 becomes a 50-pixel multi-line box.
         if(e.Item.ItemType==ListItemType.EditItem)
         {
            LinkButton lb=(LinkButton)((TableRow)e.Item).Cells[6].Controls[0];
            lb.CausesValidation=false;
            TextBox tb0=(TextBox)((TableRow)e.Item).Cells[1].Controls[0];
            tb0.Width=Unit.Pixel(100);
            TextBox tb1=(TextBox)((TableRow)e.Item).Cells[2].Controls[0];
            tb1.Width=Unit.Pixel(60);
            TextBox tb2=(TextBox)((TableRow)e.Item).Cells[3].Controls[0];
            tb2.Width=Unit.Pixel(100);
            TextBox tb3=(TextBox)((TableRow)e.Item).Cells[4].Controls[0];
            tb3.Width=Unit.Pixel(100);
            TextBox tb4=(TextBox)((TableRow)e.Item).Cells[5].Controls[0];
            tb4.TextMode=TextBoxMode.MultiLine;
            tb4.Height=Unit.Pixel(50);
         }
      }
      private void nowuserlist_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
      {
         // Clears edit mode, so the rebind after the delete shows every row read-only.
         nowuserlist.EditItemIndex=-1;
         string sqlstr="delete from lanvoza_usermore where id=" + ((TableRow)e.Item).Cells[0].Text+" and userid='"+sqlsafe(Convert.ToString(Session["userid"]))+"'";
         string reshu=myshop.fanctiondatabase(sqlstr);
         if(reshu=="ok")
         {
            if(ue!=null)
            {
               // del_err1 is the message shown when the delete succeeds. On failure, del_err2 is
               // shown followed by the returned error text.
               ue.lanvoza_set_err=rm.GetString("del_err1");
            }
         }
         else
         {
            if(ue!=null)
            {
               ue.lanvoza_set_err=rm.GetString("del_err2")+"<br>"+reshu;
            }
         }
         lanvoza_bind_list();
      }

      private void nowuserlist_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
      {
         // Puts the clicked row into edit mode. The grid must be rebound for its text boxes to
         // appear.
         nowuserlist.EditItemIndex=e.Item.ItemIndex;
         lanvoza_bind_list();
      }

      private void nowuserlist_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
      {
         nowuserlist.EditItemIndex=-1;
         lanvoza_bind_list();
      }

      /// <summary>
      /// Reads the text boxes in cells 1 to 5, trimmed; cell 4 is read as mail and cell 5 as
      /// address. Name, postal code and address are required. Their messages accumulate with
      /// line-break tags, so an empty postal code and address give update_err2 and update_err3,
      /// each preceded by a break.
      /// </summary>
      private void nowuserlist_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
      {
         string errstr="";
         string name=((TextBox)((TableRow)e.Item).Cells[1].Controls[0]).Text.Trim();
         string youbian=((TextBox)((TableRow)e.Item).Cells[2].Controls[0]).Text.Trim();
         string tel=((TextBox)((TableRow)e.Item).Cells[3].Controls[0]).Text.Trim();
         string mail=((TextBox)((TableRow)e.Item).Cells[4].Controls[0]).Text.Trim();
         string address=((TextBox)((TableRow)e.Item).Cells[5].Controls[0]).Text.Trim();
         if(name=="")
         {
            errstr+=rm.GetString("update_err1");
         }
         if(youbian=="")
         {
            errstr+="<br>"+rm.GetString("update_err2");
         }
         if(address=="")
         {
            errstr+="<br>"+rm.GetString("update_err3");
         }
         if(errstr=="" || errstr==null)
         {
            // The duplicate-name check leaves out the row being edited, so saving a row that keeps
            // its own name passes.
            int isint=myshop.fantionCompareEepeat("select id from lanvoza_usermore where name='"+sqlsafe(name)+"' and userid='"+sqlsafe(Convert.ToString(Session["userid"]))+"' and id<>"+((TableRow)e.Item).Cells[0].Text);
            if(isint==0)
            {
               string sqlstr="update lanvoza_usermore set name='"+sqlsafe(name)+"',youbian='"+sqlsafe(youbian)+"',tel='"+sqlsafe(tel)+"',mail='"+sqlsafe(mail)+"',address='"+sqlsafe(address)+"' where id="+((TableRow)e.Item).Cells[0].Text+" and userid='"+sqlsafe(Convert.ToString(Session["userid"]))+"'";
               errstr=myshop.fanctiondatabase(sqlstr);
               // The row leaves edit mode only on success. On failure it stays open with the
               // entered text, so the user can correct it.
               if(errstr=="ok")
               {
                  if(ue!=null)
                  {
                     ue.lanvoza_set_err=rm.GetString("update_err4");
                  }
                  nowuserlist.EditItemIndex=-1;
                  lanvoza_bind_list();
               }
               else
               {
                  if(ue!=null)
                  {
                     ue.lanvoza_set_err=rm.GetString("update_err5")+"<br>"+errstr;
                  }
               }
            }
            else
            {
               if(ue!=null)
               {
                  ue.lanvoza_set_err=rm.GetString("update_err6");
               }
            }
         }
         else
         {
            if(ue!=null)
            {
               ue.lanvoza_set_err=errstr;
            }
         }
      }

	}
