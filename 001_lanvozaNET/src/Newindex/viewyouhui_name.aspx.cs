/*
 * Shows one discount record chosen by the youhuiid query value. Page_Load loads the
 * viewyouhui_lanvoza resources into rm, finds up to seven optional view controls on the page by
 * ID, gives the shared shopfanction (and, for the area control, rm as well) to the area and gift
 * controls, checks the id, and then calls start. start reads the lanvoza_youhui row with one data
 * reader and writes its fields into each control that was found. It closes the reader and only
 * then fetches the area and gift lists as DataSets.
 */
namespace lanvoza.NET.Newindex
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		viewyouhui_name 的摘要说明。
	/// </summary>
	public class viewyouhui_name : lanvoza.NET.Newindex.cs.myascx
	{
		protected System.Web.UI.WebControls.Label Label1;

		//声明控件组
		private viewyouhui_datetime vyd;
		/// <summary>
		/// Each of these fields stays null when the page has no control with the matching ID, and
		/// start then skips that part.
		/// </summary>
		private viewyouhui_restrict vyr;
		private viewyouhui_type vyt;
		private viewyouhui_grade vyg;
		private viewyouhui_area vya;
		private viewyouhui_gift vygift;
		private viewyouhui_presenttype vyp;

		private lanvoza.NET.shop.shopfanction myshop;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//myascx 资源设置CS文件 提供资源
			myshop=new lanvoza.NET.shop.shopfanction();
			// This call must come first, because every later rm.GetString call and the rm handed
			// to the area control depend on it.
			lanvoza_bind_rm("viewyouhui_lanvoza", typeof(viewyouhui_name).Assembly);

			//查看优惠设定时间
			if(this.Page.FindControl("viewyouhui_datetime")!=null)
			{
				// If a control has this ID but is of another type, the cast throws.
				this.vyd=(viewyouhui_datetime)this.Page.FindControl("viewyouhui_datetime");				
			}

			//优惠限制
			if(this.Page.FindControl("viewyouhui_restrict")!=null)
			{
				this.vyr=(viewyouhui_restrict)this.Page.FindControl("viewyouhui_restrict");
			}

			//优惠类型
			if(this.Page.FindControl("viewyouhui_type")!=null)
			{
				this.vyt=(viewyouhui_type)this.Page.FindControl("viewyouhui_type");				
			}

			//会员等级
			if(this.Page.FindControl("viewyouhui_grade")!=null)
			{
				this.vyg=(viewyouhui_grade)this.Page.FindControl("viewyouhui_grade");
			}

			//地区
			if(this.Page.FindControl("viewyouhui_area")!=null)
			{
				this.vya=(viewyouhui_area)this.Page.FindControl("viewyouhui_area");
				vya.lanvoza_set_myshop=myshop;
				vya.lanvoza_set_rm=rm; //myascx rm 资源文件封装类
			}

			//赠品
			if(this.Page.FindControl("viewyouhui_gift")!=null)
			{
				this.vygift=(viewyouhui_gift)this.Page.FindControl("viewyouhui_gift");
				vygift.lanvoza_set_myshop=myshop;
			}	

			//赠送方式
			if(this.Page.FindControl("viewyouhui_presenttype")!=null)
			{
				this.vyp=(viewyouhui_presenttype)this.Page.FindControl("viewyouhui_presenttype");
			}	
			
			// A missing or non-numeric id writes an alert script that returns to the same raw URL,
			// and the response ends before start runs.
			if(Request.QueryString["youhuiid"]==null||(!lanvoza.NET.check.hishopcheck.hishopcheck_isnum(Request.QueryString["youhuiid"])))
			{
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("youhuixinxi"),Request.RawUrl));
				Response.End();
				return;
			}

			//开始程序
			start();
		}

		/// <summary>
		/// 优惠信息查看程序
		/// </summary>
		private void start()
		{
			long youhuiid;
			// The id is parsed again as a long, so a digit string too large for long takes the
			// same exit.
			if(!long.TryParse(Request.QueryString["youhuiid"],System.Globalization.NumberStyles.Integer,System.Globalization.CultureInfo.InvariantCulture,out youhuiid))
			{
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("youhuixinxi"),Request.RawUrl));
				Response.End();
				return;
			}
			// Only this re-formatted number goes into the queries below, not the raw query text;
			// for example, 0042 becomes 42.
			string youhuiidtext=youhuiid.ToString(System.Globalization.CultureInfo.InvariantCulture);
			SqlDataReader dr=myshop.fanctiondatareader("select * from lanvoza_youhui where id="+youhuiidtext);
			if(!dr.Read())
			{
				dr.Close();
				Response.Write(lanvoza.NET.check.hishopcheck.lanvoza_JS_Isok_Gotouri(rm.GetString("youhuixinxi"),Request.RawUrl));
				Response.End();
				return;
			}
			Label1.Text=dr["youhuiname"].ToString();
			if(this.vyd!=null)
			{
				// Both dates are parsed and printed as short dates in the current culture, then
				// joined by a dash.
				vyd.lanvoza_set_datetime=Convert.ToDateTime(dr["youhuitime"].ToString()).ToShortDateString()+" — "+Convert.ToDateTime(dr["youhuitime2"].ToString()).ToShortDateString();			
			}
			if(this.vyr!=null)
			{
				// A limit of zero or less, or type 3, shows label3_text1. Any other case shows
				// label3_text2 followed by the amount as currency. If the value has fractions,
				// Convert.ToInt32 rounds it, so 0.4 becomes 0 and takes this branch.
				if(Convert.ToInt32(dr["youhuimoney"])<=0)
				{
					vyr.lanvoza_set_restrict=rm.GetString("label3_text1");
				}
				else if(Convert.ToInt32(dr["youhuitype"].ToString())==3)
				{
					vyr.lanvoza_set_restrict=rm.GetString("label3_text1");
				}
				else
				{
					vyr.lanvoza_set_restrict=rm.GetString("label3_text2")+ " " +Convert.ToDouble(dr["youhuimoney"].ToString()).ToString("c")+" ";
				}
			}

			if(this.vyt!=null)
			{
				int type=Convert.ToInt32(dr["youhuitype"].ToString());
				// Codes 0 to 4 and the default take their text from resources, while 5 and 6 use
				// fixed text. Codes 3 and 4 also fill the gift line when that control exists.
				switch(type)
				{
					case 0: 
						vyt.lanvoza_set_type=rm.GetString("label4_text1");
						break;
					case 1: 
						vyt.lanvoza_set_type=rm.GetString("label4_text2");
						break;
					case 2: 
						vyt.lanvoza_set_type=rm.GetString("label4_text3");
						break;
					case 3: 
						vyt.lanvoza_set_type=rm.GetString("label4_text4");
						if(this.vygift!=null)
						{
							// The custom format .0 keeps one decimal and drops a zero integer
							// part, so 3 gives 3.0 and 0.5 gives .5.
							vygift.lanvoza_set_gifttext=rm.GetString("label4_adio_1")+" "+Convert.ToDouble(dr["youhuimoney"].ToString()).ToString(".0")+" "+rm.GetString("label4_adio_2");;
						}						
						break;
					case 4:
						vyt.lanvoza_set_type=rm.GetString("label4_text6");
						if(this.vygift!=null)
						{
							vygift.lanvoza_set_gifttext=rm.GetString("label4_adio_1")+" "+Convert.ToDouble(dr["youhuizengsongtype"].ToString()).ToString(".0")+" "+rm.GetString("label4_adio_2");;
						}
						break;
					case 5:
						vyt.lanvoza_set_type="满额免运费";
						break;
					case 6:
						vyt.lanvoza_set_type="积分换赠品";
						break;
					default:
						vyt.lanvoza_set_type=rm.GetString("label4_text5");
						break;						
				}
			}

			if(this.vyp!=null)
			{
				// The value is matched as text after the same .0 formatting. For example, 1
				// becomes 1.0 and selects label5_text2, and any text that matches no case leaves
				// the label unchanged.
				switch(Convert.ToDouble(dr["youhuizengsongtype"].ToString()).ToString(".0"))
				{
					case "0.0":
						vyp.lanvoza_set_presenttype=rm.GetString("label5_text1");
						break;
					case "1.0":
						vyp.lanvoza_set_presenttype=rm.GetString("label5_text2");
						break;
					default:
						break;
				}
			}

			if(this.vyg!=null)
			{
				// A value of -1 means every grade; otherwise the field is a comma list of grade
				// ids. For example, with 0,3,,7 the blank entry is skipped and 0 takes element [1]
				// of lanvoza_getgrade(""). The ids 3 and 7 are looked up in lanvoza_usergrade, a
				// lookup that returns err is dropped, and each kept name is followed by a comma.
				string sqlstr=dr["usergrade"].ToString();
				if(sqlstr=="-1")
				{
					vyg.lanvoza_set_grade=rm.GetString("alluser");
				}
				else
				{
					string[] gradearr=sqlstr.Split(',');
					string vyg_grade="";
					foreach(string gradeid in gradearr)
					{
						if(gradeid.Trim()!="")
						{
							if(gradeid=="0")
							{

								lanvoza.NET.check.hishopcheck the=new  lanvoza.NET.check.hishopcheck();
								vyg_grade+=the.lanvoza_getgrade("")[1]+",";
							}
							else
							{
								long gradenum;
								if(long.TryParse(gradeid,System.Globalization.NumberStyles.Integer,System.Globalization.CultureInfo.InvariantCulture,out gradenum))
								{
									string grade=myshop.fantionGetvalue("select thevalue from lanvoza_usergrade where id="+gradenum.ToString(System.Globalization.CultureInfo.InvariantCulture));
									if(grade!="err")
									{
										vyg_grade+=grade+",";
									}
								}
							}
							// The label is set after each non-blank id, so it holds the whole
							// accumulated list once the loop ends.
							vyg.lanvoza_set_grade=vyg_grade;
						}
					}
				}
			}

			// The reader is closed after its last field read and before the two list queries
			// below.
			dr.Close();

			if(this.vya!=null)
			{
				// Binds the classtype and classid rows linked to this discount into the area
				// control.
				vya.lanvoza_bind_area=myshop.fanctiondataset("select classtype,classid from lanvoza_youhuitype where youhuiid='"+youhuiidtext+"'");
			}

			if(this.vygift!=null)
			{
				// Binds the goodsid rows linked to this discount into the gift control.
				vygift.lanvoza_bind_giftlist=myshop.fanctiondataset("select goodsid from lanvoza_youhuigoods where youhuiid='"+youhuiidtext+"'");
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
