using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace lanvoza.NET.Newindex
{
	public class viewgwc : lanvoza.NET.Newindex.cs.myascx
	{
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.WebControls.Label lipin;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid DataGrid2;
        protected System.Web.UI.WebControls.Label totalmoney;
        protected System.Web.UI.HtmlControls.HtmlGenericControl titli;
        protected System.Web.UI.WebControls.Label gwcisnull;
        protected System.Web.UI.HtmlControls.HtmlTable Table2;
        protected System.Web.UI.HtmlControls.HtmlTable Table1;
        protected System.Web.UI.WebControls.Label Err;
        protected System.Web.UI.WebControls.Button clean;
        protected System.Web.UI.HtmlControls.HtmlGenericControl zhushi;
        protected System.Web.UI.HtmlControls.HtmlTable allpage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl css;
        protected System.Web.UI.HtmlControls.HtmlImage hint;
        protected System.Web.UI.HtmlControls.HtmlImage hint2;
        protected System.Web.UI.WebControls.Panel panel_upselectvalues;
        protected System.Web.UI.WebControls.Button upselectvalues;
        protected System.Web.UI.WebControls.Button exitselectvalues;
        protected System.Web.UI.WebControls.Label totalgoodsmoney;
        protected System.Web.UI.WebControls.Label totalgiftmoney;
        protected System.Web.UI.HtmlControls.HtmlTable Table4;
        protected System.Web.UI.HtmlControls.HtmlTable Table3;
        protected System.Web.UI.HtmlControls.HtmlImage hint3;
        protected System.Web.UI.WebControls.DataGrid DataGrid3;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected lanvoza.NET.Newindex.bind_userselect Bind_userselect1;
        #region 私有变量
        lanvoza.NET.tables.ctables mytable;
        //配置
        lanvoza.NET.shop.shopfanction myshop;
        //数据
        lanvoza.NET.gwc.shopgwc mygwc;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton ImageButton3;
        protected System.Web.UI.WebControls.ImageButton ImageButton4;
        protected System.Web.UI.WebControls.ImageButton ImageButton5;
        string imgurl;
        string imgurl2;
        string imgurl3;
        string imgurl4;
        #endregion
        protected System.Web.UI.HtmlControls.HtmlInputButton toadd2ordertemp;
        protected System.Web.UI.HtmlControls.HtmlInputButton toadd2order;
        private viewgwc_morebuy vmorebuy;
        #region Page_Load
        private void Page_Load(object sender, System.EventArgs e)
        {
            mytable=new  lanvoza.NET.tables.ctables();
            myshop = new lanvoza.NET.shop.shopfanction();
            mygwc = new lanvoza.NET.gwc.shopgwc();

                lanvoza_bind_rm("viewgwc_lanvoza",typeof(viewgwc).Assembly);

            if (this.Page.FindControl("viewgwc_morebuy") != null)
            {
                vmorebuy = (viewgwc_morebuy)this.Page.FindControl("viewgwc_morebuy");
                vmorebuy.lanvoza_set_shopfanction = myshop;
                if (Request.QueryString["goodsid"] != null)
                {
                    vmorebuy.lanvoza_set_goodsid = Request.QueryString["goodsid"];
                    vmorebuy.lanvoza_bind_morebuy();
                }
            }

            if (this.Page.IsPostBack && DataGrid1.SelectedIndex != -1)
            {
                //会员套餐
                Bind_userselect1.lanvoza_set_goodsid = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[6].Text;
                Bind_userselect1.lanvoza_set_sessionid = Session.SessionID;
                Bind_userselect1.lanvoza_set_goodsmoney2 = myshop.fantionGetvalue("select goodsmoney2 from lanvoza_gwc where id=" + ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text);
                Bind_userselect1.lanvoza_set_gwcid = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text;
                Bind_userselect1.binduserselect();

            }
            if (!this.Page.IsPostBack)
            {
                this.DataBind();
                DataGrid1.Columns[1].HeaderText = rm.GetString("header_1");
                DataGrid1.Columns[2].HeaderText = rm.GetString("header_2");
                DataGrid1.Columns[3].HeaderText = rm.GetString("header_3");
                DataGrid1.Columns[9].HeaderText = rm.GetString("header_9");

                EditCommandColumn a = (EditCommandColumn)DataGrid1.Columns[4];
                a.CancelText = rm.GetString("canceltext");
                a.UpdateText = rm.GetString("updatetext");
                a.EditText = rm.GetString("edittext");

                ButtonColumn z = (ButtonColumn)DataGrid1.Columns[5];
                z.Text = rm.GetString("deletetext");
                

                ButtonColumn x = (ButtonColumn)DataGrid1.Columns[8];
                x.Text = rm.GetString("selecttext");
				
				DataGrid2.Columns[1].HeaderText=rm.GetString("grid2_header_1");
				DataGrid2.Columns[2].HeaderText=rm.GetString("grid2_header_2");
				DataGrid2.Columns[3].HeaderText=rm.GetString("grid2_header_3");
                DataGrid2.Columns[8].HeaderText = rm.GetString("grid2_header_4");
                DataGrid2.Columns[4].HeaderText = rm.GetString("header_3");
				z=(ButtonColumn)DataGrid2.Columns[6];
				z.Text=rm.GetString("grid2_deletetext");

                this.panel_upselectvalues.Visible = false;
                if (icon2 != "")
                {
                    hint.Src = icon2;
                    hint2.Src = hint.Src;
                    hint3.Src = hint.Src;
                }
                else
                {
                    hint.Visible = false;
                    hint2.Visible = false;
                    hint3.Visible = false;
                }
                if (image == null || image == "")
                {
                    Button1.Visible = true;
                    ImageButton1.Visible = false;

                }
                else
                {
                    Button1.Visible = false;
                    ImageButton1.Visible = true;
                    ImageButton1.ImageUrl = image;
                }
                if (image2 == null || image2 == "")
                {
                    clean.Visible = true;
                    clean.Attributes.Add("onclick", "return confirm('" + rm.GetString("confirm_1") + "');");
                    ImageButton3.Visible = false;

                }
                else
                {
                    clean.Visible = false;
                    ImageButton3.Visible = true;
                    ImageButton3.Attributes.Add("onclick", "return confirm('" + rm.GetString("confirm_1") + "');");
                    ImageButton3.ImageUrl = image2;
                }
                if (image3 == null || image3 == "")
                {
                    toadd2ordertemp.Visible = true;
                    toadd2ordertemp.Value = rm.GetString("button3_text");
                    ImageButton4.Visible = false;

                }
                else
                {
                    toadd2ordertemp.Visible = false;
                    ImageButton4.Visible = true;
                    ImageButton4.ImageUrl = image3;
                }
                if (image4 == null || image4 == "")
                {
                    toadd2order.Visible = true;
                    toadd2order.Value = rm.GetString("button4_text");
                    ImageButton5.Visible = false;

                }
                else
                {
                    toadd2order.Visible = false;
                    ImageButton5.Visible = true;
                    ImageButton5.ImageUrl = image4;
                }
                
                chkgwcisnull();
            }
    
        }

        #endregion
        #region chkgwcisnull
        private void chkgwcisnull()
        {
            Session["gwcgoodsnum"] = mygwc.gettotalgoods();
            Session["gwccountmoney"] = mygwc.gettotalmoney2();

            bool returntype = true;
			lanvoza.NET.check.hishopcheck mycheck=new  lanvoza.NET.check.hishopcheck();

            int thereis;
			thereis=myshop.fantionCompareEepeat("select top 1 * from lanvoza_gwc where sessionid='"+Session.SessionID+"' and gwctype=0");
            if (thereis == 1)
            {
				if(returntype==true)
				{
                    //当前客户是代理商，而选择的是零售价
                    if (Session["usermoneytype"] != null && Session["usermoneytype"].ToString() != "0") checkagent();
					mygwc.add2gwcyouhui();
					databind();
					databind2();
					databind3();
					gwcisnull.Visible=false;
					zhushi.Visible=true;
					return;
				}
            }
			DataList1.Visible=false;
			DataGrid1.Visible=false;
			DataGrid2.Visible=false;
            lipin.Visible = false;
			Table1.Visible=false;
			Table2.Visible=false;
			Table3.Visible=false;
			Table4.Visible=false;
            zhushi.Visible = false;
			gwcisnull.Visible=true;
			if(icon!="")
			{
				gwcisnull.Text="<IMG src='"+icon+"'>";
			}
            string backurl = HttpUtility.HtmlAttributeEncode(getreturnurl());
            if (returntype == false)
            {
                gwcisnull.Text = gwcisnull.Text + rm.GetString("err_1") + " [<a href='" + backurl + "'>" + rm.GetString("return") + "</a>]";
            }
            else
            {
                gwcisnull.Text = gwcisnull.Text + rm.GetString("err_2") + " [<a href='" + backurl + "'>" + rm.GetString("return") + "</a>]";
            }
        }
        #endregion

        private string getreturnurl()
        {
            string url = Request.QueryString["url"];
            if (url == null)
            {
                return null;
            }
            Uri target;
            if (Uri.TryCreate(Request.Url, url, out target)
                && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
                && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
            {
                return target.AbsoluteUri;
            }
            return null;
        }

        #region 当前用户是代理商 checkagent
        public void checkagent()
        {
            //如果当前用户是代理商，而使用的是零售价格，则改变数据库中的值为代理商价格
            string field = "goodsmoney2";
            if (Session["usermoneytype"] != null)
            {
                lanvoza.NET.check.hishopcheck mycheck = new lanvoza.NET.check.hishopcheck();
                field = mycheck.lanvoza_getusermoney_en(Session["usermoneytype"].ToString());
            }
            //下面的 coalesce 和 is not null 避免出现null，比如hishop_goods中没有维护代理商价格
            string[] sqlstr=new string[2];
            sqlstr[0]="UPDATE lanvoza_gwc"
					+"\r\n\t\t\t\t\tSET totalmoney = (lanvoza_gwc.totalmoney - lanvoza_gwc.goodsmoney2 * lanvoza_gwc.goodsnum)"
					+"\r\n\t\t\t\t\t+ (coalesce(t2."+field+",lanvoza_gwc.goodsmoney2) * lanvoza_gwc.goodsnum)"
					+"\r\n\t\t\t\t\tFROM lanvoza_gwc JOIN"
					+"\r\n\t\t\t\t\tlanvoza_goods t2 ON t2.goodsid = lanvoza_gwc.goodsid"
					+"\r\n\t\t\t\t\tWHERE lanvoza_gwc.islipin = 0 AND lanvoza_gwc.gwctype = 0 AND "
					+"\r\n\t\t\t\t\tlanvoza_gwc.sessionid = '"+Session.SessionID+"'";
			sqlstr[1]="UPDATE lanvoza_gwc"
					+"\r\n\t\t\t\t\tSET goodsmoney2= t2."+field+""
					+"\r\n\t\t\t\t\tFROM lanvoza_gwc JOIN"
					+"\r\n\t\t\t\t\tlanvoza_goods t2 ON t2.goodsid = lanvoza_gwc.goodsid"
					+"\r\n\t\t\t\t\tWHERE t2."+field+" is not null and lanvoza_gwc.islipin = 0 AND lanvoza_gwc.gwctype = 0 AND "
					+"\r\n\t\t\t\t\tlanvoza_gwc.sessionid = '"+Session.SessionID+"'";
            myshop.fanctionTransaction(sqlstr, 2);
        }
        #endregion
        #region databind()
        private void databind()
        {
            string sqlstr = "select id,goodsid,goodsname,goodsmoney,goodsmoney2,goodsnum,totalmoney,case when thetext='' or thetext is null then '' else '<b>" + rm.GetString("comment")+ " </b>'+thetext end as thetext,stoneid from lanvoza_gwc where sessionid='" + Session.SessionID + "' and gwctype=0 and islipin=0";
            System.Data.SqlClient.SqlDataReader mydr=myshop.fanctiondatareader(sqlstr);
            DataGrid1.DataSource=mydr;
            DataGrid1.DataBind();	
            mydr.Close();
			return;
        }
        #endregion

        #region DataGrid1事件
        public void datagrid1_bind(Object sender,DataGridItemEventArgs e)
		{}
		public  void datagrid1_edit(Object sender,DataGridCommandEventArgs e)
		{
            DataGrid1.EditItemIndex = e.Item.ItemIndex;
			databind();
		}
        public void datagrid1_cancel(Object sender, DataGridCommandEventArgs e)
        {
            Err.Visible = false;
			DataGrid1.EditItemIndex=-1; 
			databind();
		}
        public void datagrid1_update(Object sender, DataGridCommandEventArgs e)
        {
            Err.Visible = false;
            MetaBuilders.WebControls.UpDown mydownup = (MetaBuilders.WebControls.UpDown)e.Item.FindControl("UpDown1");
			int number ;
            string returntype;
            try
            {
                number = Convert.ToInt32(mydownup.Text);
                if (number <= 0)
                {
                    mygwc.delgoodstogwc(((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[0].Text, ((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[6].Text);
                }
                else if (number <= Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoodsnum")))
                {
                    mygwc.getsessionid = Session.SessionID;
                    returntype= mygwc.upgoodstogwc(((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[6].Text, ((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[0].Text, number);
                    if (returntype != "ok")
					{
                        Err.Visible = true;
                        Err.Text = "<br>" + rm.GetString("grid1_update_err1") + "<br>" + returntype;
					}
					DataGrid1.EditItemIndex=-1; 
                }
                else
                {
                    Err.Visible = true;
                    Err.Text = "<br>"+rm.GetString("grid1_update_err2")+hishopwebconfig.lanvoza_static_Gethishopwebconfig("gwcmaxgoodsnum");
                }
            }
			catch
			{
                Err.Visible = true;
                Err.Text = "<br>"+rm.GetString("grid1_update_err3");
			}
			chkgwcisnull();
		}
        public void datagrid1_del(Object sender,DataGridCommandEventArgs e)
		{
            mygwc.getsessionid = Session.SessionID;
            mygwc.delgoodstogwc(((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[0].Text, ((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[6].Text);
			chkgwcisnull();
		}
        #endregion

        #region 优惠

        #region databind2()
        private void databind2()
        {
            System.Data.SqlClient.SqlDataReader mydrx=null;
            if(Session["id"]!=null &&Session["userid"]!=null)
            {
                if(Session["nowcountpoint"]==null)
                {

                    Session.Add("nowcountpoint",myshop.fantionGetvalue_object("select nowcountpoint from lanvoza_user where id="+Session["id"].ToString()));
                }

                //查询卡积分
                mydrx=myshop.fanctiondatareader("select youhuiid,id from lanvoza_gwcyouhui where youhuitype=6 and sessionid='"+Session.SessionID+"'");
                while(mydrx.Read())
                {
                    int usergold= (int)myshop.fantionGetvalue_object("select count(*) from lanvoza_youhuigoods where youhuiid="+mydrx[0].ToString()); //该优惠的礼品总数
                    int mopoint= (int)myshop.fantionGetvalue_object("select count(*) from lanvoza_youhuigoods where point>"+Session["nowcountpoint"].ToString()+" and youhuiid="+mydrx[0].ToString()); //不满足会员当前积分的礼品数量
                    if(usergold==mopoint) //全部不满足会员积分则删除
                    {
                        myshop.fanctiondatabase("delete lanvoza_gwcyouhui where id="+mydrx[1].ToString());
                    }
                }
                mydrx.Close();
            }
            else
            {
                //删除本次访问是游客，但是购物车中有使用积分消费的优惠
                myshop.fanctiondatabase("delete lanvoza_gwc from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t2.id=t1.gwcyouhuiid where t2.sessionid='"+Session.SessionID+"' and  t2.youhuitype=6");
                myshop.fanctiondatabase("delete lanvoza_gwcyouhui where youhuitype=6 and sessionid='"+Session.SessionID+"'");
            }
            DataSet ds=myshop.fanctiondataset("select youhuiid,youhuiname,youhuizengsongtype,youhuitype,id,isgoods,youhuitemp,temptext from lanvoza_gwcyouhui where  sessionid='"+Session.SessionID+"' and visible=1");
            if(ds.Tables[0].Rows.Count<=0)
            {
                
                DataList1.Visible=false;
                return;
            }
            DataList1.Visible=true;
            DataList1.DataSource=ds.Tables[0].DefaultView;
            DataList1.DataBind();
        }
        #endregion
        #region databind3()
        private void databind3()
        {
            string sqlstr ="select t1.id,t1.goodsid,t1.goodsname,t1.gwcyouhuiid,t1.goodsnum,t1.goodsmoney2,t1.totalmoney,t1.point,t2.youhuiname,t2.youhuitype,t2.youhuiid from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t1.gwcyouhuiid=t2.id where t1.gwctype=0 and t1.sessionid='"+Session.SessionID+"' and t1.islipin=1  order by t2.youhuitype ,t1.id";
            System.Data.DataSet mydataset=new System.Data.DataSet();
            mydataset=myshop.fanctiondataset(sqlstr);
            if(mydataset.Tables[0].Rows.Count<=0)
            {
				DataGrid2.Visible=false;
				Table3.Visible=false;
            }
            else
            {
			DataGrid2.Visible=true;
			DataGrid2.DataSource=mydataset.Tables[0].DefaultView;
			DataGrid2.DataBind();
			Table3.Visible=true;
            }

            totalmoney.Text=mygwc.gettotalmoney2().ToString("C");
            totalgoodsmoney.Text =mygwc.getgoodstotalmoney().ToString("C");
            totalgiftmoney.Text = mygwc.getgifttotalmoney().ToString("C");

        }
        #endregion
	
        #region DataGrid2
		public void datagrid2_databound(Object sender,DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
                //youhuitype为4的赠品不能删除
				DataRowView mydataitem=(DataRowView)e.Item.DataItem;
			
				if(mydataitem["youhuitype"].ToString()=="4")
				{
					LinkButton mylb=(LinkButton)((TableRow)e.Item).Cells[6].Controls[0];
					mylb.Enabled=false;
				}
			}
		}
        public void datagrid2_del(Object sender,DataGridCommandEventArgs e)
		{
            mygwc.getsessionid = Session.SessionID;
            mygwc.delyouhui2gwc(((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[0].Text, ((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[7].Text);
			chkgwcisnull();
			databind2();
			databind3();

		}
		#endregion
		#region DataList1
        public void datalist1_databind(Object sender, DataListItemEventArgs e)
		{
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ImageButton myimagebutton = (ImageButton)e.Item.FindControl("ImageButton2");
                myimagebutton.CommandName = e.Item.ItemIndex.ToString();
                RadioButtonList Radiobuttonlist2;
                CheckBoxList Checkboxlist2 = (CheckBoxList)e.Item.FindControl("Checkboxlist2");
                Radiobuttonlist2 = (RadioButtonList)e.Item.FindControl("Radiobuttonlist2");
                System.Data.DataRow myrow = ((DataRowView)e.Item.DataItem).Row;
                Label gwcyouhuiid = (Label)e.Item.FindControl("gwcyouhuiid");
                Label myyouhuitemplabel = (Label)e.Item.FindControl("youhuitemp");
                if (myrow["youhuitemp"].ToString() == "True")
                {
                    myyouhuitemplabel.Visible = true;
                    myyouhuitemplabel.Text = myrow["temptext"].ToString();
                    myimagebutton.Visible = false;
                }
                else
                {
                    myyouhuitemplabel.Visible = false;
                    myimagebutton.Visible = true;
                    if (icon3 != "")
                    {
                        myimagebutton.ImageUrl = icon3;
                    }
                    else
                    {
                        myimagebutton.ImageUrl = ResolveUrl("../images/icon/Add2Gift.gif");
                    }
                }
                datalist1_bind(Radiobuttonlist2, Checkboxlist2, myrow, myimagebutton, gwcyouhuiid);
            }
		}
        private void datalist1_bind(RadioButtonList myradio, CheckBoxList mycheck, DataRow myrow, ImageButton myimagebutton, Label mylabel)
		{
            string yhid = myrow["isgoods"].ToString();
            string yhid2 = myrow["youhuiid"].ToString();
			mylabel.Text=myrow["id"].ToString();
		
            System.Data.SqlClient.SqlDataReader mydr=this.myshop.fanctiondatareader("select youhuizengsongtype from lanvoza_gwcyouhui where id="+myrow["id"].ToString()+" and visible=1");
            if(mydr.Read())
            {
                System.Data.DataSet myds;
                if(mydr[0].ToString()=="1")//随机抽取一个 radiobuttonlist
                {
                    mycheck.Visible=false;
                    mydr.Close();
                    if(myrow["youhuitype"].ToString()=="6")
                    {
                       myds=myshop.fanctiondataset("select lanvoza_youhuigoods.id,case when (lanvoza_youhuigoods.point is null) or lanvoza_youhuigoods.point<=0 then lanvoza_gift.goodsname ELSE '消耗积分'+convert(varchar(20),lanvoza_youhuigoods.point)+'点"+rm.GetString("sql_2")+"'+lanvoza_gift.goodsname end as goodsname from lanvoza_gwcyouhui join lanvoza_youhuigoods on lanvoza_youhuigoods.youhuiid=lanvoza_gwcyouhui.youhuiid join lanvoza_gift on lanvoza_youhuigoods.goodsid=lanvoza_gift.id where lanvoza_gwcyouhui.id="+myrow["id"].ToString()+" and lanvoza_gwcyouhui.visible=1 and lanvoza_youhuigoods.point<="+Session["nowcountpoint"].ToString());
                    }
                    else
                    {
                        myds=myshop.fanctiondataset("select lanvoza_youhuigoods.id,case when (lanvoza_youhuigoods.money is null) or lanvoza_youhuigoods.money<=0 then lanvoza_gift.goodsname ELSE '"+rm.GetString("sql_1")+"'+'"+System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol+"'+convert(varchar(20),lanvoza_youhuigoods.money)+'"+rm.GetString("sql_2")+"'+lanvoza_gift.goodsname end as goodsname from lanvoza_gwcyouhui join lanvoza_youhuigoods on lanvoza_youhuigoods.youhuiid=lanvoza_gwcyouhui.youhuiid join lanvoza_gift on lanvoza_youhuigoods.goodsid=lanvoza_gift.id where lanvoza_gwcyouhui.id="+myrow["id"].ToString()+" and lanvoza_gwcyouhui.visible=1");
                    }
				    myradio.DataTextField="goodsname";
				    myradio.DataValueField="id";
				    myradio.DataSource=myds;
				    myradio.DataBind();
				    myradio.SelectedIndex=0;
				    myimagebutton.CommandArgument="1";				
                }
                else //随意挑选 checkboxlist
                {
                    myradio.Visible=false;
                    mydr.Close();
                    if(myrow["youhuitype"].ToString()=="6")
                    {
                        myds=myshop.fanctiondataset("select lanvoza_youhuigoods.id as id,lanvoza_gift.id as id2,case when (lanvoza_youhuigoods.point is null) or lanvoza_youhuigoods.point<=0 then lanvoza_gift.goodsname ELSE '消耗积分'+convert(varchar(20),lanvoza_youhuigoods.point)+'点"+rm.GetString("sql_2")+"'+lanvoza_gift.goodsname end as goodsname from lanvoza_gwcyouhui join lanvoza_youhuigoods on lanvoza_youhuigoods.youhuiid=lanvoza_gwcyouhui.youhuiid join lanvoza_gift on lanvoza_youhuigoods.goodsid=lanvoza_gift.id where lanvoza_gwcyouhui.id="+myrow["id"].ToString()+" and lanvoza_gwcyouhui.visible=1 and lanvoza_youhuigoods.point<="+Session["nowcountpoint"].ToString());
                    }
                    else
                    {
                        myds=myshop.fanctiondataset("select lanvoza_youhuigoods.id as id,lanvoza_gift.id as id2,case when (lanvoza_youhuigoods.money is null) or lanvoza_youhuigoods.money<=0 then lanvoza_gift.goodsname ELSE '"+rm.GetString("sql_1")+"'+'"+System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol+"'+convert(varchar(20),lanvoza_youhuigoods.money)+'"+rm.GetString("sql_2")+"'+lanvoza_gift.goodsname end as goodsname from lanvoza_gwcyouhui join lanvoza_youhuigoods on lanvoza_youhuigoods.youhuiid=lanvoza_gwcyouhui.youhuiid join lanvoza_gift on lanvoza_youhuigoods.goodsid=lanvoza_gift.id where lanvoza_gwcyouhui.id="+myrow["id"].ToString()+" and lanvoza_gwcyouhui.visible=1");
                    }
                    //过滤已经赠送的
                    DataColumn[] mypk=new DataColumn[1];
                    mypk[0]=myds.Tables[0].Columns["id2"];
                    myds.Tables[0].PrimaryKey=mypk;
                    mydr=this.myshop.fanctiondatareader("select goodsid from lanvoza_gwc where gwcyouhuiid="+myrow["id"].ToString());
                    if(mydr.Read())
                    {
                        do
                        {
                            DataRow myr=myds.Tables[0].Rows.Find(mydr["goodsid"]);
                            if(myr!=null)
                            {
                                myr.Delete();
                            }
                        }while(mydr.Read());
                    }
                    mydr.Close();
				    mycheck.DataTextField="goodsname";
				    mycheck.DataValueField="id";
				    mycheck.DataSource=myds;
				    mycheck.DataBind();
				    for(int i=0;i<mycheck.Items.Count;i++)
				    {
                        mycheck.Items[i].Selected = true;
				    }
				    myimagebutton.CommandArgument="0";

                }
            }
            else
            {
                mydr.Close();
            }
		
		}
		#endregion
		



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
            this.upselectvalues.Click += new System.EventHandler(this.upselectvalues_Click);
            this.exitselectvalues.Click += new System.EventHandler(this.exitselectvalues_Click);
            this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.clean.Click += new System.EventHandler(this.clean_Click);
            this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
            this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
            this.ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton5_Click);
            this.toadd2ordertemp.ServerClick += new System.EventHandler(this.toadd2ordertemp_ServerClick);
            this.toadd2order.ServerClick += new System.EventHandler(this.toadd2order_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


        private void Button1_Click(object sender, EventArgs e)
        {
            button1_click();
        }
        private void button1_click()
        {
            string backurl = getreturnurl();
            if (backurl == null)
            {
                Response.Redirect("");
            }
            else
            {
                Response.Redirect(backurl);
            }
        }
        public void imagebutton_command(Object sender, CommandEventArgs e)
        {
            mygwc.getsessionid = Session.SessionID;
            DataListItem dl = DataList1.Items[Convert.ToInt32(e.CommandName)];
            string datatype = e.CommandArgument.ToString(); //添加单项还是多项
            RadioButtonList Radiobuttonlist2;
            CheckBoxList Checkboxlist2;
            if (dl.ItemType == ListItemType.Item || dl.ItemType == ListItemType.AlternatingItem)
            {
                if (datatype == "1") //radio
                {
                    Radiobuttonlist2 = (RadioButtonList)dl.FindControl("Radiobuttonlist2");
                    mygwc.addyouhui2gwc(Radiobuttonlist2.SelectedItem.Value, Radiobuttonlist2.SelectedItem.Text, "1", ((Label)dl.FindControl("gwcyouhuiid")).Text);
                }
                else if (datatype == "0")
                {
                    Checkboxlist2 = (CheckBoxList)dl.FindControl("CheckBoxList2");
                    for (int i = 0; i < Checkboxlist2.Items.Count; i++)
                    {
                        if (Checkboxlist2.Items[i].Selected)
                        {
                            mygwc.addyouhui2gwc(Checkboxlist2.Items[i].Value, Checkboxlist2.Items[i].Text, "0", ((Label)dl.FindControl("gwcyouhuiid")).Text);

                        }
                    }
                }
            }
            databind2();
            databind3();
        }
        private void clean_Click(object sender, EventArgs e)
        {
            clena_click();
        }

        public void clena_click()
        {
            //清空购物车
            string returntype=mygwc.cleangwc();
            if (returntype == "ok")
            {
                Err.Visible = false;
                chkgwcisnull();
            }
            else
            {
                Err.Visible = true;
                Err.Text = rm.GetString("clean_err1") + "<br>" + returntype;
            }
        }
        private void DataGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.panel_upselectvalues.Visible = true;
            //会员套餐
            Bind_userselect1.lanvoza_set_goodsid = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[6].Text;
            Bind_userselect1.lanvoza_set_sessionid = Session.SessionID;
            Bind_userselect1.lanvoza_set_goodsmoney2 = Convert.ToDouble(myshop.fantionGetvalue("select goodsmoney2 from lanvoza_gwc where id=" + ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text)).ToString();
            Bind_userselect1.lanvoza_set_gwcid = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text;
            Bind_userselect1.binduserselect();
            
            upselectvalues.CommandName = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[6].Text;
            upselectvalues.CommandArgument = ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text;
        }

        private void upselectvalues_Click(object sender, EventArgs e)
        {
            //会员套餐
            string mytext = Bind_userselect1.lanvoza_get_returntext.Trim();
            if (mytext != "")
            {
                string sqltext = mytext.Replace("'", "''");
                Label goodsnums = (Label)((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[2].Controls[1];
                string[] returnstr = myshop.fantionGetvalues("select id,goodsid,goodsmoney2,goodsnum from lanvoza_gwc  where sessionid='" + Session.SessionID + "' and goodsid=" + upselectvalues.CommandName + " and thetext='" + sqltext + "' and id<>" + upselectvalues.CommandArgument, 4);
                if (returnstr[0] == "err")
                {
                    myshop.fanctiondatabase("update lanvoza_gwc set thetext='" + sqltext + "' where id=" + upselectvalues.CommandArgument);
                    mygwc.upgoodstogwc(((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[6].Text, ((System.Web.UI.WebControls.TableRow)(DataGrid1.SelectedItem)).Cells[0].Text, int.Parse(goodsnums.Text.Trim()));
                }
                else
                {
                    //如果存在重复的商品，则2种数量数量相加
                    int newnums = int.Parse(returnstr[3]) + int.Parse(goodsnums.Text.Trim());
                    mygwc.upgoodstogwc(returnstr[1], returnstr[0], newnums);
                    //再去掉当前的购物车项
                    mygwc.delgoodstogwc(upselectvalues.CommandArgument, upselectvalues.CommandName);
                }
            }
            this.panel_upselectvalues.Visible = false;
            DataGrid1.SelectedIndex = -1;
            databind();
            databind2();
            databind3();
        }

        private void exitselectvalues_Click(object sender, EventArgs e)
        {
            this.panel_upselectvalues.Visible = false;
            DataGrid1.SelectedIndex = -1;
        }

        private void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Footer || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ControlCollection mycells = ((System.Web.UI.WebControls.TableRow)(e.Item)).Cells[9].Controls;
                HyperLink myhyperlink =(HyperLink)mycells[mycells.Count - 1];//Mono keeps the footer's "&nbsp;" as a literal before the template
                System.Data.Common.DbDataRecord mydr = (System.Data.Common.DbDataRecord)e.Item.DataItem;
                myhyperlink.Text = hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname");
            }
        }

        private void ImageButton4_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("add2ordertemp.aspx",true);
        }

        private void ImageButton5_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("add2order.aspx",true);
        }

        private void toadd2ordertemp_ServerClick(object sender, EventArgs e)
        {
            Response.Redirect("add2ordertemp.aspx",true);
        }

        private void toadd2order_ServerClick(object sender, EventArgs e)
        {
            Response.Redirect("add2order.aspx",true);
        }

        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            button1_click();
        }

        private void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            clena_click();
        }
        #region 属性
        private string _icon="";
        private string _icon2="";
		public string icon//领图标 
		{
			set
			{
				_icon=Page.ResolveUrl(value);
			}
			get
			{
				return _icon;
			}
		}
        public string icon2//购物车id图标 
		{
			set
			{
				_icon2=Page.ResolveUrl(value);
			}
			get
			{
				return _icon2;
			}
		}
		private string _icon3="";
		public string icon3//赠送礼品按钮图标
		{
			set
			{
				_icon3=Page.ResolveUrl(value);
			}
			get
			{
				return _icon3;
			}
		}

        private string _iconup = "";
        public string iconup//增加数量
        {
            get
            {
                if (_iconup == "")
                {
                    return ResolveUrl("../images/icon/up.gif");
                }
                else
                {
                    return _iconup;
                }
            }
            set
            {
                _iconup = Page.ResolveUrl(value);
            }
        }

        private string _icondown = "";
        public string icondown//减少数量
        {
            get
            {
                if (_icondown == "")
                {
                    return ResolveUrl("../images/icon/down.gif");
                }
                else
                {
                    return _icondown;
                }
            }
            set
            {
                _icondown = Page.ResolveUrl(value);
            }
        }
        public string image
        {
            get
            {
                return imgurl;
            }
            set
            {
                imgurl = Page.ResolveUrl(value);
            }
        }
        public string image2
        {
            get
            {
                return imgurl2;
            }
            set
            {
                imgurl2 = Page.ResolveUrl(value);
            }
        }
        public string image3
        {
            get
            {
                return imgurl3;
            }
            set
            {
                imgurl3 = Page.ResolveUrl(value);
            }
        }
	
        public string image4
        {
            get
            {
                return imgurl4;
            }
            set
            {
                imgurl4 = Page.ResolveUrl(value);
            }
        }
        public string text
        {
            set
            {
                //value内容有用户定义
                this.panel_readme.Visible = false;
                this.other_zhushi.Text=value;
            }

        }
		#endregion

        protected System.Web.UI.WebControls.Label other_zhushi;//文章说明
        protected System.Web.UI.WebControls.Panel panel_readme;//文章说明


    }
}
