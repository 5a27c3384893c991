/*
 * Lists the delivery methods available for a chosen payment mode and shipping area, and works out
 * each method's fee for the current session's cart. The caller sets lanvoza_set_myshop first and
 * then calls lanvoza_bind_list. That method picks delivery rows by payment type and cart contents,
 * checks each one against delivery promotions, and rewrites each item's text and value. Each value
 * ends up as "id;fee", which lanvoza_get_delivergoodsselectvalue returns for the chosen item.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using lanvoza.NET.shop;
	using lanvoza.NET.gwc;
/// <summary>
///		add2order_delivergoods 的摘要说明。
/// </summary>
public class add2order_delivergoods : lanvoza.NET.Newindex.cs.myascx
{
    /// <summary>
    /// Radio list of delivery methods. Its item values start as delivery ids and get the fee
    /// appended during binding.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList delivergoods;
    /// <summary>
    /// Not created in this control, so lanvoza_set_myshop must run before lanvoza_bind_list.
    /// </summary>
    private shopfanction myshop;

    #region 页面所有控件的初始化默认值和变量的赋值
    private void Page_Load(object sender, System.EventArgs e)
    {
    }
    #endregion
    #region 公共方法
    //设置myshop
    public shopfanction lanvoza_set_myshop
    {
        set
        {
            this.myshop = value;
        }
    }

    //根据付款方式装载配送方式(同时也调用添加优惠活动)
    public void lanvoza_bind_list(string paymentmodeid, string paymentareaid)
    {
        // Single quotes are doubled so each id stays inside its quoted SQL literal. A null id
        // becomes an empty string.
        string safemodeid = (paymentmodeid ?? "").Replace("'", "''");
        string safeareaid = (paymentareaid ?? "").Replace("'", "''");

        delivergoods.DataTextField = "delivertype";
        delivergoods.DataValueField = "id";

        //找到选择的付款方式
        switch (myshop.fantionGetvalue("select type from lanvoza_paymentmode where id='" + safemodeid + "'"))
        {
            // A payment mode of type 3 offers only delivery rows of type 1.
            case "3":     //当付款方式为货到付款时
                // areaid holds comma-wrapped area lists, so the pattern '%,5,%' matches ',3,5,8,'
                // but not ',15,'.
                delivergoods.DataSource = myshop.fanctiondataset("select id,delivertype from lanvoza_delivergoods where type=1 and areaid like '%," + safeareaid + ",%'");
                delivergoods.DataBind();
                break;
            default:  //在线支付时就按总额来判断配送方式
                // count1 counts this session's non-gift cart rows whose goods have goodskind 0.
                // count2 counts gift rows tied to promotions of youhuitype 0, 1 or 2 whose gift
                // has goodskind 0.
                int count1 = (int)myshop.fantionGetvalue_object("select count(*) from lanvoza_gwc t1 join lanvoza_goods t2  on t1.goodsid=t2.goodsid where t2.goodskind=0 and t1.islipin=0 and t1.sessionid='" + Session.SessionID + "'");
                int count2 = (int)myshop.fantionGetvalue_object("select count(*) from lanvoza_gwc t1 join lanvoza_gwcyouhui t2 on t1.gwcyouhuiid=t2.id join lanvoza_gift t3 on t1.goodsid=t3.id where (t2.youhuitype=0 or t2.youhuitype=1 or t2.youhuitype=2) and t3.goodskind=0 and t1.islipin=1 and t1.sessionid='" + Session.SessionID + "'");
                // With no such rows, delivery methods of type 2 are offered; with at least one
                // row, methods of type 0 are offered.
                if ((count1 + count2) == 0)
                {
                    delivergoods.DataSource = myshop.fanctiondataset("select id,delivertype from lanvoza_delivergoods where type=2 and areaid like '%," + safeareaid + ",%'");
                    delivergoods.DataBind();
                }
                else
                {
                    delivergoods.DataSource = myshop.fanctiondataset("select id,delivertype from lanvoza_delivergoods where type=0 and areaid like '%," + safeareaid + ",%'");
                    delivergoods.DataBind();
                }

                break;

        }

        //对每项配送方式进行优惠计算
        if (delivergoods.Items.Count > 0)
        {
            DataSet myset;
            string zifuchuan;
            string theyouhuiname;
            decimal myyouhuimoney;
            decimal yonghuijine;
            decimal zongjine;
            // Each delivery method is checked against promotions of youhuitype 5 that are linked
            // to its id through lanvoza_youhuigoods.
            for (int i = 0; i < delivergoods.Items.Count; i++)
            {
                // Session["grade"] must be set. A promotion applies when that grade appears in the
                // comma-wrapped usergrade list or usergrade is '-1'. The item value is still the
                // bare id here, because the fee is appended only at the end of the loop.
                myset = myshop.fanctiondataset("select t2.id,t2.youhuimoney,t2.youhuiname,t2.youhuimoney2 from lanvoza_youhui t2 join lanvoza_youhuitype t1  on t1.youhuiid=t2.id join lanvoza_youhuigoods t3 on t3.youhuiid=t2.id  where t3.goodsid=" + delivergoods.Items[i].Value + " and  (t2.usergrade like '%," + Session["grade"].ToString() + ",%' or t2.usergrade='-1') and t2.youhuitype=5");
                // Set to "1" once a promotion qualifies.
                zifuchuan = "0";
                theyouhuiname = "";
                //从dataset中读取优惠活动信息
                for (int k = 0; k < myset.Tables[0].Rows.Count; k++)
                {
                    zongjine = 0;
                    // Column 1 is the lower bound the cart total must reach. Column 3 is the upper
                    // bound, where -1 means no upper bound.
                    myyouhuimoney = (decimal)myset.Tables[0].Rows[k][1];

                    yonghuijine = (decimal)myset.Tables[0].Rows[k][3];

                    System.Data.SqlClient.SqlDataReader dr = myshop.fanctiondatareader("select classtype,classid from lanvoza_youhuitype where youhuiid=" + myset.Tables[0].Rows[k][0]);
                    // Each scope row of the promotion adds that class's cart total. A row with
                    // classtype "all" sets the total to the whole cart instead of adding to it.
                    while (dr.Read())
                    {
                        shopgwc mygwc = new shopgwc();
                        if (dr[0].ToString() == "all")
                        {
                            zongjine = (decimal)mygwc.gettotalmoney2();
                        }
                        else
                        {
                            zongjine = zongjine + (decimal)mygwc.gettotalmoney2(int.Parse(dr[1].ToString()));
                        }

                    }
                    dr.Close();
                    // Example: lower bound 100, upper -1 and a cart of 150 qualifies; with an
                    // upper bound of 120 it would not. The first qualifying promotion wins and
                    // ends the search.
                    if (zongjine >= myyouhuimoney)
                    {
                        if (yonghuijine == -1 || zongjine <= yonghuijine)
                        {
                            //在指定的金额内，满足优惠
                            zifuchuan = "1";
                            theyouhuiname = myset.Tables[0].Rows[k][2].ToString();
                            break;
                        }
                    }
                }

                // Returns six values in order: name, base fee, unit fee, charging type, delivery
                // time and formula.
                string[] mystr = myshop.fantionGetvalues("select name,themoney,themoney2,delivertype,times,gongshi from lanvoza_delivergoods where id=" + delivergoods.Items[i].Value, 6);//第一个是名称，第二个是基本费用，第三个是计算费用

                // Default label: the name, then the base fee as currency.
                delivergoods.Items[i].Text = mystr[0] + "<br>";
                delivergoods.Items[i].Text = delivergoods.Items[i].Text + rm.GetString("sql_1") + ":" + double.Parse(mystr[1]).ToString("c")
                + ";" + rm.GetString("delivermoney");

                decimal countmoney;
                countmoney = Convert.ToDecimal(mystr[1]);
                //判断是否满足优惠
                if (zifuchuan == "1")
                {
                    // A qualifying promotion replaces the label with the method name and promotion
                    // name, and sets the fee to 0.
                    delivergoods.Items[i].Text = mystr[0] + "<br>";
                    delivergoods.Items[i].Text = delivergoods.Items[i].Text + theyouhuiname + "<br>";
                    countmoney = 0;
                }
                else//非优惠状态下判断费用类型
                {
                                      
                    //按重量计算和按件计算
                    if (mystr[3] == "1")
                    {
                        //按重量计算
                        int zhongliang =Convert.ToInt32( myshop.fantionGetvalue("select sum(t2.heft*t1.goodsnum) from lanvoza_gwc t1 join lanvoza_goods t2 on t1.goodsid=t2.goodsid where t1.islipin=0 and t1.sessionid='" + Session.SessionID + "'"));
                        if (mystr[5] == "")
                        {
                            //按默认的公式计算
                            delivergoods.Items[i].Text = delivergoods.Items[i].Text + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + mystr[2] + " /1000" + rm.GetString("gram") + ";";
                            // Weight is summed in grams and the unit fee applies per 1000 g. For
                            // example, unit 10, weight 2500 and base 5 give 10*2500/1000+5 = 30.
                            countmoney = Convert.ToDecimal(mystr[2]) * zhongliang / 1000 + Convert.ToDecimal(mystr[1]);

                        }
                        else  //按其它公式计算
                        {
                            delivergoods.Items[i].Text = delivergoods.Items[i].Text.Replace(rm.GetString("delivermoney"), "");
                            // In the formula text, countheft is replaced by the weight, e.g.
                            // 'countheft/100' becomes '2500/100', and the result is evaluated by
                            // ADOGuy.Evaluator. A negative result counts as 0, and the base fee is
                            // added.
                            decimal dividemoney = decimal.Parse(ADOGuy.Evaluator.EvaluateToDouble(mystr[5].Replace("countheft", zhongliang.ToString())).ToString());
                            if (dividemoney < 0) dividemoney = 0;
                            countmoney = dividemoney + Convert.ToDecimal(mystr[1]);
                        }
                        delivergoods.Items[i].Text = delivergoods.Items[i].Text + "<br>" + rm.GetString("countk").Replace("%0%",zhongliang.ToString()) + ";" + rm.GetString("countdelivermoney") + countmoney.ToString("c") + "<br>";

                    }
                    // Charging type 2 is per piece: unit 2, 3 pieces and base 5 give 2*3+5 = 11.
                    // Any other charging type keeps the base fee alone.
                    if (mystr[3] == "2")
                    {
                        delivergoods.Items[i].Text = delivergoods.Items[i].Text + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + mystr[2] + " /" + rm.GetString("piece") + ";";
                        int jian = Convert.ToInt32(myshop.fantionGetvalue("select sum(goodsnum) from lanvoza_gwc where islipin=0 and sessionid='" + Session.SessionID + "'"));
                        countmoney = Convert.ToDecimal(mystr[2]) * jian + Convert.ToDecimal(mystr[1]);
                        delivergoods.Items[i].Text = delivergoods.Items[i].Text + "<br>" + rm.GetString("countgoods").Replace("%0%",jian.ToString()) + ";" + rm.GetString("countdelivermoney") + countmoney.ToString("c") + "<br>";
                    }
                }
                delivergoods.Items[i].Text = delivergoods.Items[i].Text + rm.GetString("sql_2") + ":" + mystr[4];
                // The value becomes "id;fee", e.g. "7;30", so readers of the selected value must
                // split on ';'.
                delivergoods.Items[i].Value = delivergoods.Items[i].Value + ";" + countmoney.ToString();
            }
            delivergoods.Visible = true;
            // The first method is preselected.
            delivergoods.SelectedIndex = 0;

        }

    }
    //获取配送方式id及其配送费用
    public string lanvoza_get_delivergoodsselectvalue
    {
        get
        {
            // Returns the "id;fee" string built during binding, or an empty string when nothing is
            // selected.
            return this.delivergoods.SelectedValue;
        }
    }

    //获取配送方式个数
    public int lanvoza_get_delivergoodscount
    {
        get
        {
            return delivergoods.Items.Count;
        }

    }
    #endregion
    #region CSS属性相关设置
    //配送方式列表的方向
    public int fangxiang
    {
        set
        {
            if (value == 1)
            {
                this.delivergoods.RepeatDirection = RepeatDirection.Vertical;
            }
            else
            {
                this.delivergoods.RepeatDirection = RepeatDirection.Horizontal;
            }
        }
    }
    //配送方式列表的列数
    public int listnum
    {
        set
        {
            this.delivergoods.RepeatColumns = value;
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
