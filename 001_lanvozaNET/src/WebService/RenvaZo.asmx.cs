using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

namespace lanvoza.NET.WebService
{
	/// <summary>
	/// RenvaZo 提醒精灵使用的WebService (客户端代理: 002_RenvaZo/src/Link2Lanvoza/Reference.cs)
	/// </summary>
	[WebService(Namespace=RenvaZoService.ns)]
	[WebServiceBinding(Name="RenvaZoServiceSoap",Namespace=RenvaZoService.ns)]
	public class RenvaZoService : System.Web.Services.WebService
	{
		public const string ns="http://shopvendor.example/client/webservices/";
		/// <summary>
		/// Filled from the SOAP header for methods marked SoapHeader; null when the client sends no
		/// header.
		/// </summary>
		public Authentication AuthenticationValue;

		/// <summary>
		/// 检测管理员帐号及密码(同后台登录: lanvoza_adminuser, SHA1)
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ns+"virify",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public bool virify(string username,string password,string macid)
		{
			// A null or empty user name, or a null password, fails without querying the database.
			if(username==null || password==null || username=="")
			{
				return false;
			}
			DataSet ds=lanvoza_dataset("select pass from lanvoza_adminuser where visible=1 and userid=@p0",username);
			if(ds.Tables[0].Rows.Count<=0)
			{
				return false;
			}
			// Compared against the stored pass as the uppercase hex SHA1 that
			// HashPasswordForStoringInConfigFile produces.
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password,"sha1")==ds.Tables[0].Rows[0]["pass"].ToString();
		}

		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_neworder",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public DataSet lanvoza_get_neworder()
		{
			lanvoza_check();
			return new hishoporder(true).lanvoza_get_neworder();
		}

		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_orderlist",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public DataSet lanvoza_get_orderlist(int page,int num,[System.Xml.Serialization.XmlElement("orderstate")] float state)
		{
			lanvoza_check();
			return new hishoporder(true).lanvoza_get_orderlist(page,num,state);
		}

		/// <summary>
		/// 清除订单提醒, ordersid 为 "12,15,20" 或 "all"
		/// </summary>
		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_set_orderisnew",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public void lanvoza_set_orderisnew(string ordersid)
		{
			lanvoza_check();
			// "all" clears every new-order flag through hishoporder. Any other value must be a
			// comma list of integer ids.
			if(ordersid=="all")
			{
				new hishoporder(true).lanvoza_set_neworderidok();
			}
			else
			{
				lanvoza_execute_ids("update lanvoza_order set isnew=0 where id in ",ordersid);
			}
		}

		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_requestion",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public DataSet lanvoza_get_requestion()
		{
			lanvoza_check();
			return lanvoza_dataset("select t1.userid,t2.name,t3.goodsname,t1.question,t1.datetime,t1.type,t1.auditing,t1.id from lanvoza_question t1 left join lanvoza_user t2 on t2.userid=t1.userid left join lanvoza_goods t3 on t3.goodsid=t1.goodsid where t1.isnew=1 order by t1.id desc");
		}

		/// <summary>
		/// 回复问题/评论(同后台 userquestion.aspx 的回复)
		/// </summary>
		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_set_answer",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public void lanvoza_set_answer(string id,string question,string answer,bool auditing)
		{
			lanvoza_check();
			// Both texts go through lanvoza_txt2db. id must parse as an int, or the call ends in a
			// fault before the update.
			lanvoza_execute("update lanvoza_question set question=@p0,answer=@p1,auditing=@p2,isanswer=1,isnewquestion=1,isnew=0 where id=@p3",
				lanvoza_txt2db(question),lanvoza_txt2db(answer),auditing,int.Parse(id));
		}

		/// <summary>
		/// 清除问题/评论提醒, ids 为 "12,15,20" 或 "all"
		/// </summary>
		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_set_questionisnew",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public void lanvoza_set_questionisnew(string ids)
		{
			lanvoza_check();
			if(ids=="all")
			{
				lanvoza_execute("update lanvoza_question set isnew=0 where isnew=1");
			}
			else
			{
				lanvoza_execute_ids("update lanvoza_question set isnew=0 where id in ",ids);
			}
		}

		/// <summary>
		/// 用户己填写游戏信息(state=1)的在线冲值
		/// </summary>
		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_onlinecard",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public DataSet lanvoza_get_onlinecard()
		{
			lanvoza_check();
			return lanvoza_dataset("select t1.id,t2.goodsname,t3.userid,t1.gamequ,t1.gameuserid,t1.mono,t2.addtime as datetime from lanvoza_card_online t1 join lanvoza_orderitem t2 on t2.id=t1.orderitemid left join lanvoza_user t3 on t3.id=t1.userid where t1.state=1 order by t1.id desc");
		}

		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_userxx",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public DataSet lanvoza_get_userxx(string userid)
		{
			lanvoza_check();
			return lanvoza_dataset("select name,dizhi,mail,msn,qq,tel from lanvoza_user where userid=@p0",userid);
		}

		/// <summary>
		/// 设置在线冲值状态(客户端不发送Authentication头)
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(ns+"Lanvoza_set_onlinecardstate",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public void Lanvoza_set_onlinecardstate(string id,string state)
		{
			lanvoza_execute("update lanvoza_card_online set state=@p0 where id=@p1",int.Parse(state),int.Parse(id));
		}

		/// <summary>
		/// 自上次询问后新到的 订单,问题/评论,在线冲值 数量 (按帐号及机器码分别记录)
		/// </summary>
		[WebMethod]
		[SoapHeader("AuthenticationValue")]
		[SoapDocumentMethod(ns+"lanvoza_get_new_all",RequestNamespace=ns,ResponseNamespace=ns,Use=SoapBindingUse.Literal,ParameterStyle=SoapParameterStyle.Bare)]
		public int[] lanvoza_get_new_all()
		{
			lanvoza_check();
			// The index matches res: 0 is new orders, 1 new questions, 2 online top-ups waiting at
			// state 1.
			string[] sqls={"select id from lanvoza_order where isnew=1","select id from lanvoza_question where isnew=1","select id from lanvoza_card_online where state=1"};
			int[] res=new int[3];
			for(int i=0;i<3;i++)
			{
				// Seen ids are kept in Application under each index, user and machine code, so
				// each client counts only rows it did not see on its own last call.
				string key="RenvaZo_"+i+"_"+AuthenticationValue.User+"_"+AuthenticationValue.themacid;
				Hashtable old=(Hashtable)Application[key];
				Hashtable now=new Hashtable();
				foreach(DataRow r in lanvoza_dataset(sqls[i]).Tables[0].Rows)
				{
					now[r[0]]=true;
					// The first call for a key counts every row. Example: last call saw 12 and 15,
					// now 12, 15 and 20 exist, so the count is 1.
					if(old==null || !old.ContainsKey(r[0]))
					{
						res[i]++;
					}
				}
				// Replaced on every call, so an id that drops out of the set and later returns is
				// counted again.
				Application[key]=now;
			}
			return res;
		}

		#region 辅助函数
		private void lanvoza_check()
		{
			// Every header-protected method calls this first. A missing header or a wrong password
			// becomes a SOAP client fault.
			if(AuthenticationValue==null || !virify(AuthenticationValue.User,AuthenticationValue.Password,AuthenticationValue.themacid))
			{
				throw new SoapException("管理员帐号或密码错误!",SoapException.ClientFaultCode);
			}
		}

		private static string lanvoza_txt2db(string strings)
		{
			// Two spaces become &nbsp;, a newline becomes <br>, and null becomes an empty string.
			return strings==null?"":strings.Replace("  ","&nbsp;").Replace("\n","<br>");
		}

		private static SqlCommand lanvoza_command(SqlConnection myconn,string strsql,object[] values)
		{
			SqlCommand mycomm=new SqlCommand(strsql,myconn);
			for(int i=0;i<values.Length;i++)
			{
				// Names follow array position: values[0] binds to @p0, values[1] to @p1.
				mycomm.Parameters.AddWithValue("@p"+i,values[i]);
			}
			return mycomm;
		}

		private DataSet lanvoza_dataset(string strsql,params object[] values)
		{
			using(SqlConnection myconn=new SqlConnection(new connstring().Conntmp))
			{
				DataSet ds=new DataSet();
				// The adapter opens and closes the connection itself. The result table is named
				// table1.
				new SqlDataAdapter(lanvoza_command(myconn,strsql,values)).Fill(ds,"table1");
				return ds;
			}
		}

		private void lanvoza_execute(string strsql,params object[] values)
		{
			using(SqlConnection myconn=new SqlConnection(new connstring().Conntmp))
			{
				myconn.Open();
				lanvoza_command(myconn,strsql,values).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 对 "12,15,20" 这样的id列表执行 "... in (@p0,@p1,@p2)"
		/// </summary>
		private void lanvoza_execute_ids(string strsql,string ids)
		{
			// "12,15,20" becomes "in (@p0,@p1,@p2)". An empty or non-numeric item throws
			// FormatException before any update runs.
			string[] arr=ids.Split(',');
			object[] values=new object[arr.Length];
			string[] names=new string[arr.Length];
			for(int i=0;i<arr.Length;i++)
			{
				values[i]=int.Parse(arr[i]);
				names[i]="@p"+i;
			}
			lanvoza_execute(strsql+"("+string.Join(",",names)+")",values);
		}
		#endregion
	}

	/// <summary>
	/// SOAP头: 管理员帐号,密码及机器码
	/// </summary>
	[System.Xml.Serialization.XmlRoot(Namespace=RenvaZoService.ns,IsNullable=false)]
	public class Authentication : SoapHeader
	{
		public string User;
		public string Password;
		public string themacid;
	}
}
