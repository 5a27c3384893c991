/*
 * Lists the signed-in user's online recharge cards with editable game server, game user id and
 * phone fields, and saves edits. databind joins lanvoza_card_online to its order items for the
 * user in Session["id"]. DataGrid1_ItemDataBound fills the text boxes and sets the status text and
 * button for each state. DataGrid1_ItemCommand writes the edited fields, moves a state 0 row to
 * state 1 and rebinds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;
using lanvoza.NET.check;
namespace lanvoza.NET.Newindex
{
    public class usermanage_getcard_regonline : System.Web.UI.UserControl
    {
        protected DataGrid DataGrid1;
        shopfanction myshop = new shopfanction();
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only sessions with userid, id and isok equal to "ok" see the list; the rest go to
            // login.
            if ((Session["userid"] != null) && (Session["id"] != null) && (Session["isok"].ToString() == "ok"))
            {
                if (!Page.IsPostBack)
                {
                    this.databind();
                }
            }
            else
            {
                Response.Redirect("loggin.aspx?ReturnUrl=usermanage_getcard.aspx");
            }
        }

        void databind()
        {
            // Goods name and its text are joined with a line break into thegoodsname for display;
            // rows are filtered by Session["id"], not by userid.
            string sql = "select t1.*,t2.goodsname+'<br>'+t2.thetext as thegoodsname,t2.orderid from lanvoza_card_online t1 join lanvoza_orderitem t2 on t2.id=t1.orderitemid " +
                         "where t1.userid=" + Session["id"].ToString() + " order by t1.id desc";
            DataSet ds = myshop.fanctiondataset(sql);
            this.DataGrid1.DataSource = ds;
            this.DataGrid1.DataBind();
        }

        #region Web ´°Ìå¼ÇÂ¼ÉèÖÃÉú³ÉµÄ´úÂë
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: ¸ÃµÈ·ûºÅ¶îÍâ¶¨Òå±»£®NET Web ´°Ìå¼ÇÂ¼ÉèÖÃ²úÉú
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// ÉèÖÃ±ØÒªµÄ Designer Ö§³Ö - ²»Òª
        /// ÓÃ´úÂë±à¼­Æ÷ÐÞ¸Ä´Ë·½·¨µÄÄÚÈÝ¡£
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.databind();
        }

        /// <summary>
        /// Loads each data row's stored values into its template text boxes and picks the status
        /// text and button state.
        /// </summary>
        private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView oo = (DataRowView)e.Item.DataItem;
                // Index 1 is used because the template cell holds another control before the
                // TextBox; changing the template markup shifts these indexes.
                TextBox server = (TextBox)e.Item.Cells[2].Controls[1];
                TextBox id = (TextBox)e.Item.Cells[3].Controls[1];
                TextBox phoneno = (TextBox)e.Item.Cells[4].Controls[1];
                server.Text = oo["gamequ"].ToString();
                id.Text = oo["gameuserid"].ToString();
                phoneno.Text = oo["mono"].ToString();
                // Index 0 is used for the button in column 5, unlike the text boxes.
                Button add = (Button)e.Item.Cells[5].Controls[0];
                // State 0 shows "not submitted", 1 "waiting for recharge" with an edit caption, 2
                // "finished" with the button disabled; other states leave the cell and button as
                // bound.
                switch ((int)oo["state"])
                {
                    case 0:
                        e.Item.Cells[6].Text = "未提交";
                        break;
                    case 1:
                        e.Item.Cells[6].Text = "等待充值";
                        add.Text = "修改信息";
                        break;
                    case 2:
                        e.Item.Cells[6].Text = "充值完成";
                        add.Text = "己完成";
                        add.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the row button: saves the three fields for that card and advances it from
        /// unsubmitted to waiting.
        /// </summary>
        private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "add")
            {
                TextBox server = (TextBox)e.Item.Cells[2].Controls[1];
                TextBox id = (TextBox)e.Item.Cells[3].Controls[1];
                TextBox phoneno = (TextBox)e.Item.Cells[4].Controls[1];
                // Each field passes through hishopcheck_string before being placed in the SQL
                // text.
                string servertext = hishopcheck.hishopcheck_string(server.Text);
                string idtext = hishopcheck.hishopcheck_string(id.Text);
                string phonenotext = hishopcheck.hishopcheck_string(phoneno.Text);
                int cardid;
                // Card id comes from cell 0's text; a non-numeric value skips all updates but the
                // grid is still rebound.
                if (int.TryParse(e.Item.Cells[0].Text, out cardid))
                {
                    // Appended to each statement so only rows owned by the session user are read
                    // or changed.
                    string owner = " and userid=" + Session["id"].ToString();
                    myshop.fanctiondatabase("update lanvoza_card_online set gamequ='"+servertext+"',gameuserid='"+idtext+"',mono='"+phonenotext+"' where id="+cardid + owner);
                    object state = myshop.fantionGetvalue_object("select state from lanvoza_card_online where id=" + cardid + owner);
                    // The is int test covers a missing row or null state; only state 0 advances to
                    // 1, so waiting and finished rows keep their state while their fields still
                    // update.
                    if (state is int && (int)state == 0)
                    {
                        myshop.fanctiondatabase("update lanvoza_card_online set state=1 where id=" + cardid + owner);
                    }
                }
                // Rebinding shows the new status and button caption.
                this.databind();
            }
        }
    }
}
