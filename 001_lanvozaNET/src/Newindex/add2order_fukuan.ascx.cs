/*
 * Handles the payee choice and contact details on the order page. Page_Load creates the database
 * helper and finds the sibling contact controls (name, postal code, mail, phone, address, qq) on
 * the page; any that are not on the page stay null and are skipped. lanvoza_bind_fukuan adds the
 * single payee choice and fills the found controls from the logged-in user's record. Reading
 * lanvoza_get_fukuan writes the edited values back to that record before returning the choice.
 * Both need Page_Load to have run and Session["id"] to be set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using lanvoza.NET.shop;

namespace lanvoza.NET.Newindex
{
	/// <summary>
	///		add2order_fukuan 的摘要说明。
	/// </summary>
    public class add2order_fukuan : lanvoza.NET.Newindex.cs.myascx
    {
        protected System.Web.UI.WebControls.RadioButtonList fukuan;

        /// <summary>
        /// These fields reference sibling controls, resolved by id from the page rather than from
        /// this control's children.
        /// </summary>
        private add2order_fukuan_address afaddress;//联系方式的控件
        private add2order_fukuan_mail afmail;
        private add2order_fukuan_name afname;
        private add2order_fukuan_tel aftel;
        private add2order_fukuan_youbian afyoubian;
        private add2order_fukuan_qq afqq;

        #region 页面所用的变量
        private shopfanction myshop;
        #endregion
        #region 页面所有控件的初始化默认值和变量的赋值
        private void Page_Load(object sender, System.EventArgs e)
        {
            myshop = new shopfanction();
            // The payee list stays hidden; only its selected value is read.
            this.fukuan.Visible = false;
            if (this.Page.FindControl("add2order_fukuan_name") != null)
            {
                afname = (add2order_fukuan_name)this.Page.FindControl("add2order_fukuan_name");
            }
            // The postal code control is looked up under the id add2order_fukuan_postalcode.
            if (this.Page.FindControl("add2order_fukuan_postalcode") != null)
            {
                afyoubian = (add2order_fukuan_youbian)this.Page.FindControl("add2order_fukuan_postalcode");
            }
            if (this.Page.FindControl("add2order_fukuan_mail") != null)
            {
                afmail = (add2order_fukuan_mail)this.Page.FindControl("add2order_fukuan_mail");
            }
            if (this.Page.FindControl("add2order_fukuan_tel") != null)
            {
                aftel = (add2order_fukuan_tel)this.Page.FindControl("add2order_fukuan_tel");
            }
            if (this.Page.FindControl("add2order_fukuan_address") != null)
            {
                afaddress = (add2order_fukuan_address)this.Page.FindControl("add2order_fukuan_address");
            }
            if (this.Page.FindControl("add2order_fukuan_qq") != null)
            {
                afqq = (add2order_fukuan_qq)this.Page.FindControl("add2order_fukuan_qq");
            }

        }
        #endregion
        #region CSS属性相关设置
        //收款人方式列表的方向
        public int fangxiang
        {
            set
            {
                if (value == 1)
                {
                    this.fukuan.RepeatDirection = RepeatDirection.Vertical;
                }
                else
                {
                    this.fukuan.RepeatDirection = RepeatDirection.Horizontal;
                }
            }
        }
        //收款人方式列表的列数
        public int listnum
        {
            set
            {
                this.fukuan.RepeatColumns = value;
            }
        }
        #endregion
        #region 公共方法

        //绑定用户信息
        public void lanvoza_bind_fukuan()
        {
            // This is the only choice added, with value -1. As the first item, it is selected
            // right away.
            ListItem myitem = new ListItem(rm.GetString("me"), "-1");
            this.fukuan.Items.Add(myitem);
            if (fukuan.Items.Count > 0)
            {
                fukuan.Items[0].Selected = true;
            }
            // Values come back in the order name, postal code, address, mail, phone, qq, which is
            // the order used below.
            string[] strs = myshop.fantionGetvalues("select name,youbian,dizhi,mail,tel,qq from lanvoza_user  where id=" + Session["id"].ToString(),6);
            // A first value of "err" is treated as a failed read, and the controls are left as
            // they are.
            if (strs[0] != "err")
            {
                if (afname != null)
                {
                    afname.lanvoza_set_fukuan_name = strs[0];
                }
                if (afyoubian != null)
                {
                    afyoubian.lanvoza_get_set_fukuan_youbian = strs[1];
                }
                if (afaddress != null)
                {
                    afaddress.lanvoza_get_set_fukuan_address = strs[2];
                }
                if (afmail != null)
                {
                    afmail.lanvoza_get_set_mail = strs[3];
                }
                if (aftel != null)
                {
                    aftel.lanvoza_get_set_fukuan_tel = strs[4];
                }
                if (afqq != null)
                {
                    afqq.lanvoza_get_qq = strs[5];
                }
            }
        }

        //获取更改的收款人人
        public string lanvoza_get_fukuan
        {
            // Reading this property updates the database with each found control's value, so
            // reading it twice writes twice.
            get
            {
                string namesql = "";
                string mailsql = "";
                string youbiansql = "";
                string dizhisql = "";
                string telsql = "";
                string qqsql = "";
                string name = "";
                string youbian = "";
                string dizhi = "";
                string mail = "";
                string tel = "";
                string qq = "";

                if (afaddress != null)
                {
                    dizhi = afaddress.lanvoza_get_set_fukuan_address;
                    dizhisql = "dizhi='" + dizhi + "',";
                }
                if (afmail != null)
                {
                    mail = afmail.lanvoza_get_set_mail;
                    mailsql = "mail='" + mail + "',";

                }
                if (afname != null)
                {
                    name = afname.lanvoza_set_fukuan_name;
                    namesql = "name='" + name + "',";

                }
                if (aftel != null)
                {
                    tel = aftel.lanvoza_get_set_fukuan_tel;
                    telsql = "tel='" + tel + "',";

                }
                if (afyoubian != null)
                {
                    youbian = afyoubian.lanvoza_get_set_fukuan_youbian;
                    // Postal code and qq are written only when non-empty. The other fields are
                    // written even when empty, replacing the stored value.
                    if (youbian != "")
                    {
                        youbiansql = "youbian='" + youbian + "',";
                    }
                }
                if (afqq != null)
                {
                    qq = afqq.lanvoza_get_qq;
                    if (qq != "")
                    {
                        qqsql = "qq='" + qq.Replace("'", "''") + "',";
                    }
                }
                // Each piece ends with a comma, and the closing userid=userid gives the SET list a
                // valid last term, so the statement holds even if no control was found. With only
                // name and tel it reads: set name='A',tel='B',userid=userid where id=12.
                string mysql = "update lanvoza_user set " + namesql + dizhisql + mailsql + telsql + youbiansql + qqsql + "userid=userid where id=" + Session["id"].ToString();
                myshop.fanctiondatabase(mysql);
                // Returns -1 for the item added in lanvoza_bind_fukuan.
                return fukuan.SelectedValue;
            }
           

        }

        /// <summary>
        /// Returns the same selection as lanvoza_get_fukuan, without the database write.
        /// </summary>
        public string lanvoza_get_selectnum
        {
            get
            {
                return fukuan.SelectedValue;
            }
        }
        #endregion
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
