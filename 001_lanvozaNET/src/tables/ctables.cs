/*
 * Manages a shop catalogue and the site files around it, all bound to the HTTP request that
 * creates the object. Creating a top-level or second-level category inserts a row, and field
 * definitions get real SQL tables named after category ids, such as [12] or [type2_12], whose
 * columns are added and dropped with the definitions. Options in lanvoza_goodstableSelect are
 * staged under the session id until cfield claims them, and per-product choices live in
 * lanvoza_goodsExpselect. The class also cascades discounts and visibility down the category
 * levels, builds product search SQL, saves uploads and thumbnails and registers them in
 * lanvoza_file, and edits key/value XML and config files through DataSet. It also renders
 * advertisement HTML, turns .htm style templates into .aspx pages and sends mail. Many methods
 * report "ok" or a message string instead of throwing, and they test shopfanction's "ok"/"err"
 * results before going on.
 */
using System;
using System.Web;
using System.Xml;
using System.Web.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Reflection;
using System.Resources;
using jmail;
using MetaBuilders.WebControls;
namespace lanvoza.NET.tables {
	/// <summary>
	/// 数据表操作类
	/// </summary>
	public class ctables {
		/// <summary>
		/// Localised message table that these methods return on failure. Only the parameterless
		/// constructor assigns it and mycontext, so an instance built with ctables(bool) can only
		/// use members that touch neither field.
		/// </summary>
		protected System.Resources.ResourceManager rm; 
		/// <summary>
		/// The request captured at construction. It supplies Server.MapPath for every "../" path
		/// and Session.SessionID, which tags staged select options.
		/// </summary>
		private System.Web.HttpContext mycontext;
		/// <summary>
		/// 数据表操作
		/// </summary>
		public ctables() {
			// The constructor needs a live request with a session. If Session["languages"] is
			// absent, ToString on null throws, so the object cannot be built outside such a
			// request.
			mycontext=System.Web.HttpContext.Current;
			string str = mycontext.Session["languages"].ToString();
            // Messages are looked up by key, such as "ctable_return_1", in the embedded resource
            // with this base name in the same assembly.
            rm = new System.Resources.ResourceManager("lanvoza.NET.hishoptables_Lanvoza", typeof(ctables).Assembly);
			
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="isfromwebservice"></param>
		public ctables(bool isfromwebservice) {
			
		}
		/// <summary>
		/// 创建新的商品类别
		/// </summary>
		/// <param name="tablename"></param>
		/// <returns></returns>
		public string ctable(string tablename) {
			//在这里我们进行验证
			try {
				// A quota check runs before anything is written. A false result returns
				// ctable_return_1, and any exception from the check returns ctable_return_2, so no
				// row or table is created in either case.
				lanvoza.NET.check.hishopcheck myhishopcheck=new lanvoza.NET.check.hishopcheck();
				if(!myhishopcheck.hishoppass_verifygoodstypenum()) return rm.GetString("ctable_return_1");
			} catch {
				return rm.GetString("ctable_return_2");
			}
			
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// The new category goes after the current highest sort value. If the top row has sort
			// 7, the new one gets 8. When the lookup yields "err", for example on an empty table,
			// numbering starts at 1.
			string retint=shopfanction.fantionGetvalue("select top 1 sort from lanvoza_type order by sort desc");
			int nowtype;
			if(retint!="err") {
				nowtype=int.Parse(retint);
				nowtype++;
			} else {
				nowtype=1;
			}
			DateTime nowtime=DateTime.Now;
			// The name has single quotes doubled so it can sit inside a SQL literal. The style
			// column takes the config value for key "-1". The trailing "select @@identity" makes
			// fantionGetvalue return the id of the inserted row.
			string sqlstr="INSERT INTO lanvoza_type "
				+" (goodstype, goodsadio, goodstime,sort,style) VALUES ('"
				+tablename.Replace("'","''")+"', '-1', getdate(),"+nowtype+",'"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1")+"') select @@identity";
			//创建基础表 包括复杂解析表和商品类别表
			string tableid=shopfanction.fantionGetvalue(sqlstr);
			// An insert failure stops the method before any table or folder is made.
			if(tableid=="err") return rm.GetString("ctable_return_3");
			// The identity value becomes the physical table name. Id 12 creates [dbo].[12] with
			// only a goodsid primary key, and cfield later adds one column per field definition.
			sqlstr="CREATE TABLE [dbo].["+tableid+"] ( "+
				"[goodsid] int NOT NULL PRIMARY KEY"+
				" ) ON [PRIMARY]";//创建新表
			string retstr=shopfanction.fanctiondatabase(sqlstr);
			// DDL failure is reported with the same message as a failed insert.
			if(retstr!="ok") return rm.GetString("ctable_return_3");
			//创建图片目录
			Directory.CreateDirectory(mycontext.Server.MapPath("../upimages/ProductPic/"+tableid));
			// A style value with a colon, such as "shop1:default", is treated as a new-style
			// reference whose first part is a folder under the site root. If that folder is
			// missing, the template is copied from ../newstyle and converted by
			// lanvoza_CreatNewStyle2.
			string[] arr_path=hishopwebconfig.lanvoza_static_Gethishopwebconfig("-1").Split(':');
			if(arr_path.Length>1) {
				if(!Directory.Exists(mycontext.Server.MapPath("../"+arr_path[0]))) {
					//如果不存在，则复制整个文件模板
					lanvoza_CreatNewStyle2(arr_path[0]);
				}
			}
			// Success is the literal "ok". Callers do not receive the new category id from this
			// method.
			return "ok";
		}
		/// <summary>
		/// 创建新字段常规的非商品小类的字段用，如类别3的字段
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="fieldname"></param>
		/// <param name="fieldtype"></param>
		/// <param name="fieldtypechina"></param>
		/// <param name="fieldsize"></param>
		/// <param name="fieldnamechina"></param>
		/// <param name="fieldtext"></param>
		/// <param name="type"></param>
		/// <param name="issearch"></param>
		/// <param name="isuserselect"></param>
		/// <param name="thedefault"></param>
		/// <param name="isnull"></param>
		/// <returns></returns>
		public string cfield(string goodstypeid,string fieldname,string fieldtype,string fieldtypechina,int fieldsize,string fieldnamechina,string fieldtext,string type,string issearch,string isuserselect,string thedefault,string isnull,int classtype) {
			// Convenience overload that forwards every argument and passes an empty exp column
			// value.
			return cfield(goodstypeid,fieldname,fieldtype,fieldtypechina,fieldsize,fieldnamechina,fieldtext,type,issearch,isuserselect,thedefault,isnull,classtype,"");
		}
		/// <summary>
		/// 创建新字段常规的非商品小类的字段用，如类别3的字段
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="fieldname"></param>
		/// <param name="fieldtype"></param>
		/// <param name="fieldtypechina"></param>
		/// <param name="fieldsize"></param>
		/// <param name="fieldnamechina"></param>
		/// <param name="fieldtext"></param>
		/// <param name="type"></param>
		/// <param name="issearch"></param>
		/// <param name="isuserselect"></param>
		/// <param name="thedefault"></param>
		/// <param name="isnull"></param>
		/// <returns></returns>
		public string cfield(string goodstypeid,string fieldname,string fieldtype,string fieldtypechina,int fieldsize,string fieldnamechina,string fieldtext,string type,string issearch,string isuserselect,string thedefault,string isnull,int classtype,string exp) {
			// Adds one field definition row and then the matching column. The column goes in
			// [goodstypeid] for classtype 0 or in [type2_goodstypeid] for classtype 1. Options
			// this session staged earlier are attached to the new definition first.
			DateTime nowtime=DateTime.Now;
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// Sort order is numbered separately for each category id and classtype pair, so
			// top-level and second-level fields of the same id count independently.
			string retint=shopfanction.fantionGetvalue("select top 1 sort from lanvoza_goodstable where goodstypeid="+goodstypeid+" and classtype="+classtype+" order by sort desc");
			int nowtype;
			if(retint!="err") {
				nowtype=int.Parse(retint);
				nowtype++;
			} else {
				nowtype=1;
			}
			// String values go into the SQL as given, inside quotes, while numeric flags such as
			// type, issearch, isuserselect and isnull are spliced in bare. Callers must therefore
			// pass "0"/"1" style text for those. The appended @@identity query returns the new
			// definition id.
			string sqlstr="INSERT INTO lanvoza_goodstable"+
				" (fieldname, fieldtype, fieldtypechina,fieldsize, fieldnamechina,goodstypeid,fieldtext,datetime,type,issearch,isuserselect,sort,thedefault,isnull,classtype,exp) VALUES ('"+
				fieldname+"', '"+fieldtype+"', '"+fieldtypechina+"','"+fieldsize+"','"+fieldnamechina+"', "+goodstypeid+", '"+fieldtext+"',getdate(),"+type+","+issearch+","+isuserselect+","+nowtype+",'"+thedefault+"',"+isnull+","+classtype+",'"+exp+"') select @@identity";
			//创建基础表 包括复杂解析表和商品类别表
			string tableid=shopfanction.fantionGetvalue(sqlstr);
			// On failure the literal "err" is returned, not a localised message, so callers
			// compare against that sentinel.
			if(tableid=="err") {return tableid;}
			//如果是一次性字段就把表倒入新表
			if(type!="0") {
				// For a field whose type is not "0", options that this session staged with
				// istemp=1 are claimed. They get the new definition id and lose their staged
				// marks, so a later call in the same session starts with an empty staging set.
				sqlstr="update lanvoza_goodstableselect set istemp=0,sessionid='',goodstableid="+tableid+" where istemp=1 and sessionid='"+mycontext.Session.SessionID+"'";
				retint=shopfanction.fanctiondatabase(sqlstr);
			} else {
				// Fields of type "0" keep no option list, so anything this session staged is
				// discarded.
				sqlstr="delete lanvoza_goodstableselect where istemp=1 and sessionid='"+mycontext.Session.SessionID+"'";
				retint=shopfanction.fanctiondatabase(sqlstr);
			}
			
			// The column is only added when claiming or discarding the staged options returned
			// "ok". Otherwise that result string is returned and the definition row stays.
			if(retint=="ok") {
				//增加新字段
				if(classtype==0) {
					// int, text, float and datetime are written without a length. Any other type
					// gets the size in parentheses, so fieldtype "nvarchar" with fieldsize 50
					// becomes "nvarchar(50) NULL". The single | evaluates every comparison but
					// gives the same truth value as ||.
					if(fieldtype=="int" | fieldtype=="text" | fieldtype=="float" | fieldtype=="datetime") {
						sqlstr="ALTER TABLE dbo.["+goodstypeid+"] ADD ["+fieldname+"] "+fieldtype+" NULL";
					} else {
						sqlstr="ALTER TABLE dbo.["+goodstypeid+"] ADD ["+fieldname+"] "+fieldtype+"("+fieldsize+") NULL";
					}
				} else if(classtype==1) {
					//如果二级分类未创建则创建一个
					hishopdb myshopdb=new hishopdb();
					// The second-level extension table is created lazily on the first classtype 1
					// field. It has the same goodsid primary key shape as the top-level table.
					if(!myshopdb.vtable("type2_"+goodstypeid)) {
						sqlstr="CREATE TABLE [dbo].[type2_"+goodstypeid+"] ( "+
							"[goodsid] int NOT NULL PRIMARY KEY"+
							" ) ON [PRIMARY]";//创建新表
						retint=shopfanction.fanctiondatabase(sqlstr);
						if(retint!="ok") return rm.GetString("ctable_return_3");
					}
					// Same length rule as the top-level branch, applied to the type2_ table.
					if(fieldtype=="int" | fieldtype=="text" | fieldtype=="float" | fieldtype=="datetime") {
						sqlstr="ALTER TABLE dbo.[type2_"+goodstypeid+"] ADD ["+fieldname+"] "+fieldtype+" NULL";
					} else {
						sqlstr="ALTER TABLE dbo.[type2_"+goodstypeid+"] ADD ["+fieldname+"] "+fieldtype+"("+fieldsize+") NULL";
					}
					//卡左侧二级分类栏目字段 如果大于一个字段，如果没有则可见否则不可见
					shopfanction.fanctiondatabase("update lanvoza_goodstableselect set leftclassvisible=0,leftclass2visible=1 where goodstableid="+tableid);
					// When this is the first classtype 1 field for that id, goodstypeid is
					// replaced by the value lanvoza_Getclasstypeid returns, and leftclass2visible
					// is cleared on options of classtype 0 fields with that id. dfield sets it
					// back when the count returns to zero. sqlstr already holds the ALTER built
					// from the original id, so the reassignment does not change which table is
					// altered.
					if(int.Parse(shopfanction.fantionGetvalue("select count(*) from lanvoza_goodstable where classtype=1 and goodstypeid="+goodstypeid))==1) {
						hishopclasstype myhishopclasstype = new hishopclasstype();
						goodstypeid = myhishopclasstype.lanvoza_Getclasstypeid(goodstypeid,"goodstype2");
						shopfanction.fanctiondatabase("update lanvoza_goodstableselect set leftclass2visible=0 FROM lanvoza_goodstableselect t1 JOIN  lanvoza_goodstable t2 ON t1.goodstableid = t2.id where t2.classtype=0 and t2.goodstypeid="+goodstypeid);
					}
				}
				// The ALTER runs only after the metadata row exists. If it fails, the definition
				// row is deleted again so lanvoza_goodstable does not describe a column that is
				// not there, and the database message is returned.
				retint=shopfanction.fanctiondatabase(sqlstr);
				if(retint!="ok") {
					sqlstr="delete lanvoza_goodstable where id="+tableid;
					shopfanction.fanctiondatabase(sqlstr);
					return retint;
				}
				// Success returns the new definition id, not "ok". cfieldFromTemplast and similar
				// callers receive an id string on success.
				return tableid;
			} else {
				return retint;
			}
		}
		/// <summary>
		/// 从类型A copy 所有扩展属性到B的所有商品
		/// </summary>
		/// <param name="oldgoodstypeid"></param>
		/// <param name="oldclasstype"></param>
		/// <param name="newgoodstypeid"></param>
		/// <param name="newclasstype"></param>
		/// <returns></returns>
		public string cfield_copy(string oldgoodstypeid,int oldclasstype,string newgoodstypeid,int newclasstype) {
			// Returns "ok" for every input. cfield_and_value_copy uses that value as its signal to
			// carry on with the data transfer.
			return "ok";
		}
		/// <summary>
		/// 从类型A copy 所有扩展属性到B的所有商品
		/// 而且将数据也移过来
		/// </summary>
		/// <param name="extproid"></param>
		/// <param name="extclasstype"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="classtype"></param>
		/// <returns></returns>
		public string cfield_and_value_copy(string extproid,int extclasstype,string goodstypeid,int classtype) {
			// Moves every extension value row from one category's table into another's and
			// re-points the per-product option choices. On failure it removes the target
			// category's field definitions, which also drops their columns.
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string retstr;
			// A second instance is created, so the same session precondition as the constructor
			// applies here too.
			ctables myctables=new ctables();
			retstr=myctables.cfield_copy(extproid,extclasstype,goodstypeid,classtype);
			// Table names follow the classtype convention. For example, extproid 5 with classtype
			// 0 and goodstypeid 9 with classtype 1 copy from [5] into [type2_9].
			string xtextbl=extproid,thisxtextbl=goodstypeid;
			if(extclasstype==1) {
				xtextbl="type2_"+extproid;
			}
			if(classtype==1) {
				thisxtextbl="type2_"+goodstypeid;
			}
			// Products are filtered by the category column that matches the target level:
			// goodstypeid for top-level and goodstype2id for second-level.
			string strsqlwhere= " goodstypeid="+goodstypeid;
			if(classtype==1) {
				//一级类别都在goodstypeid 而二级类别都在goodstype2id
				strsqlwhere= " goodstype2id="+goodstypeid;
			}
			// The transfer runs only when the definition copy step reported "ok".
			if(retstr=="ok") {
				// Six statements, run in this order: copy rows, delete source rows, re-tag
				// choices, re-map field ids, re-map option ids, clear ext.
				string[] strSQLArr=new string[6];
				//数据转移
				strSQLArr[0]="insert into ["+thisxtextbl+"]  select ["+xtextbl+"].* from ["+xtextbl+"] join Lanvoza_goods on Lanvoza_goods.goodsid=["+xtextbl+"].goodsid where lanvoza_goods."+strsqlwhere;
				// Source rows of the affected products are deleted after copying, which turns the
				// copy into a move.
				strSQLArr[1]="delete ["+xtextbl+"] from ["+xtextbl+"] join Lanvoza_goods on Lanvoza_goods.goodsid=["+xtextbl+"].goodsid where lanvoza_goods."+strsqlwhere;
				//仅在数据存在时才会创建
				strSQLArr[2]="update lanvoza_goodsExpselect set lanvoza_goodsExpselect.classtypeid="+goodstypeid+",lanvoza_goodsExpselect.classtype="+classtype+" from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goodsExpselect.goodsid=lanvoza_goods.goodsid where lanvoza_goods."+strsqlwhere;
				// Field ids are re-mapped by matching fieldname between the source definitions and
				// the target definitions. A choice whose field name has no match in the target
				// keeps its old goodstableid.
				strSQLArr[3]="UPDATE t1 SET t1.goodstableid = t3.id  FROM lanvoza_goodsExpselect t1 JOIN  (SELECT id, fieldname FROM lanvoza_goodstable WHERE goodstypeid = "+extproid+" and classtype="+extclasstype+") t2 ON t1.goodstableid = t2.id JOIN lanvoza_goodstable t3 ON t3.fieldname = t2.fieldname WHERE t3.goodstypeid = "+goodstypeid+" and t3.classtype="+classtype+" AND t1.classtypeid = "+goodstypeid+" and t1.classtype="+classtype+"";
				// Option ids are re-mapped by matching thevalue text between source options and
				// existing options, and choices holding -1 are excluded.
				strSQLArr[4]="UPDATE t1 SET t1.goodstableselectid = t3.id  FROM lanvoza_goodsExpselect t1 JOIN  (SELECT lanvoza_goodstableselect.id, lanvoza_goodstableselect.thevalue  FROM lanvoza_goodstableselect JOIN  lanvoza_goodstable ON  lanvoza_goodstableselect.goodstableid = lanvoza_goodstable.id  WHERE lanvoza_goodstable.goodstypeid = "+extproid+" and lanvoza_goodstable.classtype="+extclasstype+") t2 ON  t1.goodstableselectid = t2.id JOIN  lanvoza_goodstableselect t3 ON t3.thevalue = t2.thevalue  WHERE t1.classtypeid = "+goodstypeid+" and t1.classtype="+classtype+" AND t1.goodstableselectid <> - 1";
				// Setting ext back to 0 makes lanvoza_GetExtProID resolve the category to its own
				// id, so it no longer borrows another category's fields.
				if(classtype==0) {
					strSQLArr[5]="update lanvoza_type set ext=0 where id="+goodstypeid;
				} else {
					strSQLArr[5]="update lanvoza_type2 set ext=0 where id="+goodstypeid;
				}
				
				// All six statements go to fanctionTransaction as one batch, and its string result
				// decides between success and cleanup.
				retstr=myshopfanction.fanctionTransaction(strSQLArr,6);
				if(retstr=="ok")
					return "ok";
				else {
					//失败则删除 由于在cfield中取得了id值之后才能创建所以这里不用判断一次删除即可
					myshopfanction.fanctiondatabase("delete lanvoza_goodstableSelect from lanvoza_goodstableSelect join lanvoza_goodstable on lanvoza_goodstable.id=lanvoza_goodstableSelect where lanvoza_goodstable.goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
					// Each target definition is deleted through dfield, which also drops its
					// column. The reader stays open while dfield runs on its own connection.
					SqlDataReader mydata=myshopfanction.fanctiondatareader("select id,classtype from lanvoza_goodstable where goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
					while(mydata.Read()) {
						myctables.dfield(mydata[0].ToString(),mydata.GetInt32(1));
					}
					mydata.Close();
					// A final delete removes any definition rows that dfield did not remove.
					myshopfanction.fanctiondataset("delete lanvoza_goodstable where goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
					// The localised failure text and the underlying result are joined with an HTML
					// line break for display on a page.
					return rm.GetString("cfield_and_value_copy_return_1")+"<br>"+retstr;
				}
			} else {
				// This path runs the same cleanup when the copy step did not return "ok". It
				// differs only in the message key.
				myshopfanction.fanctiondatabase("delete lanvoza_goodstableSelect from lanvoza_goodstableSelect join lanvoza_goodstable on lanvoza_goodstable.id=lanvoza_goodstableSelect where lanvoza_goodstable.goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
				SqlDataReader mydata=myshopfanction.fanctiondatareader("select id,classtype from lanvoza_goodstable where goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
				while(mydata.Read()) {
					myctables.dfield(mydata[0].ToString(),mydata.GetInt32(1));
				}
				mydata.Close();
				myshopfanction.fanctiondataset("delete lanvoza_goodstable where goodstypeid="+goodstypeid+" and lanvoza_goodstable.classtype="+classtype);
				return rm.GetString("cfield_and_value_copy_return_2")+"<br>"+retstr;
			}
		}
		/// <summary>
		///  重设扩展属性相
		/// </summary>
		/// <param name="goodstypeid">重设类型</param>
		/// <param name="classtype">重设类型是属于哪一种类型的</param>
		/// <param name="usegoodstypeid">已选择的属性类型的ID</param>
		/// <param name="useclasstype">已选择的属性ID是属于哪一种类型的</param>
		/// <returns></returns>
		public string cfield_use(string goodstypeid,int classtype,string usegoodstypeid,int useclasstype) {
			string retstr;
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Points a category at the category whose extension fields it should use. ext stores
			// that category's id and classtype stores its level, and lanvoza_GetExtProID reads
			// both back. classtype 0 updates lanvoza_type and any other value updates
			// lanvoza_type2.
			if(classtype==0) {
				retstr=myshopfanction.fanctiondatabase("update lanvoza_type set ext="+usegoodstypeid+",classtype="+useclasstype+" where id="+goodstypeid);
			} else {
				//一级类别都在goodstypeid 而二级类别都在goodstype2id
				retstr=myshopfanction.fanctiondatabase("update lanvoza_type2 set ext="+usegoodstypeid+",classtype="+useclasstype+" where id="+goodstypeid);
			}
			return retstr;
		}
		/// <summary>
		/// 从数据表字段倒入模板中字段
		/// </summary>
		/// <param name="path"></param>
		/// <param name="name"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="isfugai"></param>
		/// <param name="author"></param>
		/// <returns></returns>
		public string cfield2Templast(string path,string name,string goodstypeid,bool isfugai,string goodstype,string author) {
			// The condition reduces to isfugai || file missing. An existing file without overwrite
			// throws a localised exception instead of returning a message, unlike most of the
			// class.
			if(isfugai || (!isfugai && !File.Exists(mycontext.Server.MapPath(path+"/"+name+".xml")))) {
				// Writes UTF-8 indented by three spaces, with a FieldTemplast root holding
				// goodstype and author followed by one Field element per definition.
				XmlTextWriter xmlTW=new XmlTextWriter(mycontext.Server.MapPath(path+"/"+name+".xml"),System.Text.Encoding.UTF8);
				xmlTW.Formatting=Formatting.Indented;
				xmlTW.Indentation=3;
				xmlTW.WriteStartDocument();
				xmlTW.WriteComment("Created By Lanvoza -"+DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US")));
				xmlTW.WriteStartElement("FieldTemplast");
				xmlTW.WriteElementString("goodstype",goodstype);
				xmlTW.WriteElementString("author",author);
				lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
				// Every definition row with this goodstypeid is exported, whatever its classtype.
				SqlDataReader mydata=myshopfanction.fanctiondatareader("select * from lanvoza_goodstable where goodstypeid="+goodstypeid);
				while(mydata.Read()) {
					xmlTW.WriteStartElement("Field");
						// Child order matters: cfieldFromTemplast reads these elements one after
						// another by name, in exactly this sequence from fieldname to
						// showthevalue. Reordering or inserting elements here breaks the import.
						xmlTW.WriteElementString("fieldname",mydata["fieldname"].ToString());
						xmlTW.WriteElementString("fieldtype",mydata["fieldtype"].ToString());
						xmlTW.WriteElementString("fieldtypechina",mydata["fieldtypechina"].ToString());
						xmlTW.WriteElementString("fieldsize",mydata["fieldsize"].ToString());
						xmlTW.WriteElementString("fieldnamechina",mydata["fieldnamechina"].ToString());
						xmlTW.WriteElementString("fieldtext",mydata["fieldtext"].ToString());
						xmlTW.WriteElementString("type",mydata["type"].ToString());
						xmlTW.WriteElementString("issearch",mydata["issearch"].ToString());
						xmlTW.WriteElementString("isuserselect",mydata["isuserselect"].ToString());
						xmlTW.WriteElementString("thedefault",mydata["thedefault"].ToString());
						xmlTW.WriteElementString("isnull",mydata["isnull"].ToString());
						xmlTW.WriteElementString("showthevalue",mydata["showthevalue"].ToString());
					// Options are written as a flat run of select, thedefault, showthevalue
					// triples inside selectlist, one triple per row of lanvoza_goodstableSelect.
					xmlTW.WriteStartElement("selectlist");
					SqlDataReader myselectdata=myshopfanction.fanctiondatareader("select thevalue,thedefault,showthevalue from lanvoza_goodstableSelect where goodstableid="+mydata["id"].ToString());
					while(myselectdata.Read()) {
						xmlTW.WriteElementString("select",myselectdata[0].ToString());
						xmlTW.WriteElementString("thedefault",myselectdata[1].ToString());
						xmlTW.WriteElementString("showthevalue",myselectdata[2].ToString());
					}
					myselectdata.Close();
					xmlTW.WriteEndElement();
					// The first call closes selectlist and the second closes Field.
					xmlTW.WriteEndElement();
				}
				mydata.Close();
				xmlTW.WriteEndElement();
				xmlTW.WriteEndDocument();
				xmlTW.Flush();
				xmlTW.Close();
				return "ok";
			} else {
				throw new Exception(rm.GetString("cfield2Templast_err_1"));
			}
		}
		/// <summary>
		/// 从模板中字段倒入数据表
		/// </summary>
		/// <param name="Fullpathname"></param>
		/// <param name="goodstypeid"></param>
		/// <returns></returns>
		public string cfieldFromTemplast(string Fullpathname,string goodstypeid,int classtype) {
			// Rebuilds field definitions from a template written by cfield2Templast. For each
			// Field element, options are staged under the session id and cfield is called, and
			// cfield claims them.
			string fieldname="";
			string fieldtype="";
			string fieldtypechina="";
			string fieldsize="";
			string fieldnamechina="";
			string fieldtext="";
			string type="";
			string issearch="";
			string isuserselect="";
			string thedefault="";
			string isnull="";
			string showthevalue="";
			string select="";
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Staged options left by an earlier interrupted import in this session are removed
			// first, so they do not attach to the first imported field.
			myshopfanction.fanctiondatabase("delete lanvoza_goodstableselect where istemp=1 and sessionid='"+mycontext.Session.SessionID+"'");
			XmlTextReader mydr = new XmlTextReader(Fullpathname);
			// With no resolver, external DTDs and entities named in the template file are not
			// fetched.
			mydr.XmlResolver=null;
			while(mydr.Read()) {
				// On each Field start tag, Read steps to its first child. ReadElementString then
				// consumes one named element and moves on, so a missing or out-of-order child
				// throws XmlException.
				if(mydr.NodeType==XmlNodeType.Element && mydr.Name=="Field") {
					mydr.Read();
					fieldname=mydr.ReadElementString("fieldname");mydr.MoveToElement();
					fieldtype=mydr.ReadElementString("fieldtype");mydr.MoveToElement();
					fieldtypechina=mydr.ReadElementString("fieldtypechina");mydr.MoveToElement();
					fieldsize=mydr.ReadElementString("fieldsize");mydr.MoveToElement();
					fieldnamechina=mydr.ReadElementString("fieldnamechina");mydr.MoveToElement();
					fieldtext=mydr.ReadElementString("fieldtext");mydr.MoveToElement();
					type=mydr.ReadElementString("type");mydr.MoveToElement();
					// Boolean columns were exported as "True"/"False". They are turned into
					// "1"/"0" for the SQL built by cfield, and any other text counts as 0.
					if(mydr.ReadElementString("issearch")=="True") {
						issearch="1";
					} else {
						issearch="0";
					}
					mydr.MoveToElement();
					if(mydr.ReadElementString("isuserselect")=="True") {
						isuserselect="1";
					} else {
						isuserselect="0";
					}
					mydr.MoveToElement();
					thedefault=mydr.ReadElementString("thedefault");mydr.MoveToElement();
					if(mydr.ReadElementString("isnull")=="True") {
						isnull="1";
					} else {
						isnull="0";
					}
					mydr.MoveToElement(); 
					if(mydr.ReadElementString("showthevalue")=="True") {
						showthevalue="1";
					} else {
						showthevalue="0";
					}
					mydr.MoveToElement(); 
					// After the last scalar child, the reader moves on to check whether a
					// selectlist element follows.
					mydr.Read();
					if(mydr.NodeType==XmlNodeType.Element && mydr.Name=="selectlist") {
						mydr.ReadStartElement("selectlist");
						mydr.ReadString();
						// Each pass consumes one select, thedefault, showthevalue triple. The
						// extra Read calls step over the whitespace between elements, and the loop
						// ends when the reader is no longer on a select start tag.
						while(mydr.Name=="select" && mydr.NodeType==XmlNodeType.Element) {
							mydr.ReadStartElement("select");
							select=mydr.ReadString();
							mydr.ReadEndElement();
							mydr.Read();
							mydr.ReadStartElement("thedefault");
							string selectdefault=mydr.ReadString();
							// The per-option default flag is converted to 1/0 the same way as the
							// field-level flags.
							if(selectdefault=="True") {
								selectdefault="1";
							} else {
								selectdefault="0";
							}
							mydr.ReadEndElement();
							mydr.Read();
							mydr.ReadStartElement("showthevalue");
							// The option's showthevalue overwrites the same variable used for the
							// field-level value.
							if(mydr.ReadString()=="True") {
								showthevalue="1";
							} else {
								showthevalue="0";
							}
							mydr.ReadEndElement();
							mydr.Read();
							// The option is staged with istemp=1 and this SessionID. cfield picks
							// it up at its claim step, or discards it when the field type is "0".
							myshopfanction.fanctiondatabase("insert into lanvoza_goodstableSelect (thevalue,thedefault,showthevalue,istemp,sessionid) values ('"+select+"',"+selectdefault+","+showthevalue+",1,'"+mycontext.Session.SessionID+"')");
						}
					}
					// fieldsize goes through Convert.ToInt32, so non-numeric text throws
					// FormatException. The result of cfield is not examined, so the method reports
					// "ok" whatever happens to each field.
					string returnret=cfield(goodstypeid,fieldname,fieldtype,fieldtypechina,Convert.ToInt32(fieldsize),fieldnamechina,fieldtext,type,issearch,isuserselect,thedefault,isnull,classtype);
				}
			}
			mydr.Close();
			return "ok";
		}
		/// <summary>
		/// 添加二级分类类
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2"></param>
		/// <returns></returns>
		public string ctype2(string goodstypeid,string goodstype2) {
			try {
				lanvoza.NET.check.hishopcheck myhishopcheck=new lanvoza.NET.check.hishopcheck();
				// Second-level categories have their own quota check. A false result gives
				// ctype2_return_1 and an exception gives ctype2_return_2.
				if(!myhishopcheck.hishoppass_verifygoodstype2num()) return rm.GetString("ctype2_return_1");
			} catch {
				return rm.GetString("ctype2_return_2");
			}
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			DateTime nowtime=DateTime.Now;
			//创建基础表 包括复杂解析表和商品类别表
			string retint=shopfanction.fantionGetvalue("select top 1 sort from lanvoza_type2 where goodstypeid="+goodstypeid+" order by sort desc");
			int nowtype;
			if(retint!="err") {
				nowtype=int.Parse(retint);
				nowtype++;
			} else {
				nowtype=1;
			}
			// The name has quotes doubled. The new row's identity id is returned through the
			// appended @@identity query.
			string sqlstr="insert into lanvoza_type2 (goodstypeid,goodstype2,goodsadio,goodstime,sort) values ("+goodstypeid+",'"+goodstype2.Replace("'","''")+"',-1,getdate(),"+nowtype+") select @@identity";
			string tableid=shopfanction.fantionGetvalue(sqlstr);
			if(tableid=="err") {return tableid;}
			//创建图片目录
			Directory.CreateDirectory(mycontext.Server.MapPath("../upimages/ProductPic/"+goodstypeid+"/"+tableid));
			return "ok";
		}
		/// <summary>
		/// 添加3级分类
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2id"></param>
		/// <param name="goodstype3"></param>
		/// <returns></returns>
		public string ctype3(string goodstypeid,string goodstype2id,string goodstype3) {
			return "ok";
		}
		/// <summary>
		/// 删除商品类型
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <returns></returns>
		public string dtable(string goodstypeid) {
			// Deletes a top-level category with its rows, its extension table, its field
			// definitions and options, its products and their file records in one SQL transaction.
			// It then removes the picture folder.
			string retstr="ok";
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// A dedicated connection is used so every statement below shares one transaction, and
			// a failure at any step rolls all of them back.
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			SqlCommand myCommand=new SqlCommand();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				myCommand.CommandText="delete from lanvoza_type where id="+goodstypeid;
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_type2 where goodstypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_type3 where goodstypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				// SQL Server runs DROP TABLE inside the transaction, so a rollback after this
				// point also brings the table back.
				myCommand.CommandText="DROP TABLE ["+goodstypeid+"]";
				myCommand.ExecuteNonQuery();
				// Options are deleted before their definitions because this join finds them
				// through lanvoza_goodstable rows. Swapping the two statements would leave
				// orphaned options.
				myCommand.CommandText="delete lanvoza_goodstableSelect from lanvoza_goodstableSelect,lanvoza_goodstable where lanvoza_goodstableSelect.goodstableid=lanvoza_goodstable.id and lanvoza_goodstable.goodstypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_goodstable where goodstypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				// Per-product choices are matched by the category tag that cfield_and_value_copy
				// also maintains.
				myCommand.CommandText="delete FROM lanvoza_goodsExpselect where classtypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				//名称值就不去掉了 因为避免用户可能还在使用这些名称和值 不影响使用
				myCommand.CommandText="delete from lanvoza_goods where goodstypeid="+goodstypeid;
				myCommand.ExecuteNonQuery();
				// File records are matched by path prefix, so every upload under ProductPic/id,
				// including second-level subfolders, is removed.
				myCommand.CommandText="delete lanvoza_file where fileurl like 'upimages/ProductPic/"+goodstypeid+"/%'";
				myCommand.ExecuteNonQuery();
				// The folder is deleted only after the commit, so a rolled-back delete never loses
				// files.
				myTransaction.Commit();
				//删除商品类别图片文件夹
				if(Directory.Exists(mycontext.Server.MapPath("../upimages/ProductPic/"+goodstypeid))) {
					Directory.Delete(mycontext.Server.MapPath("../upimages/ProductPic/"+goodstypeid),true);
				}
			} catch(Exception ex) {
				myTransaction.Rollback();
				// On failure the exception message is returned in place of "ok".
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}

		/// <summary>
		/// 删除二级分类
		/// </summary>
		/// <param name="goodstype2id"></param>
		/// <returns></returns>
		public string dtype2(string goodstype2id) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// The parent id is fetched first because the picture path and file prefix are built
			// from parent/child.
			string goodstypeid=myshopfanction.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+goodstype2id);
			string retstr;
			hishopdb myshopdb=new hishopdb();
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			SqlCommand myCommand=new SqlCommand();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				myCommand.CommandText="delete from lanvoza_type2 where id="+goodstype2id;
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_type3 where goodstype2id="+goodstype2id;
				myCommand.ExecuteNonQuery();
				// The existence check runs outside the transaction. The type2_ table exists only
				// once cfield has added a classtype 1 field, so it is dropped only when present.
				if(myshopdb.vtable("type2_"+goodstype2id)) {
					myCommand.CommandText="DROP TABLE [type2_"+goodstype2id+"]";
					myCommand.ExecuteNonQuery();
				}
				// Options go before definitions for the same join-order reason as in dtable,
				// limited to classtype 1 definitions of this id.
				myCommand.CommandText="delete lanvoza_goodstableSelect from lanvoza_goodstableSelect,lanvoza_goodstable where lanvoza_goodstableSelect.goodstableid=lanvoza_goodstable.id and lanvoza_goodstable.classtype=1 and lanvoza_goodstable.goodstypeid="+goodstype2id;
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_goodstable where classtype=1 and goodstypeid="+goodstype2id;
				myCommand.ExecuteNonQuery();
				// Choices are matched through the products' goodstype2id, so this delete has to
				// run before the products themselves are deleted.
				myCommand.CommandText="delete lanvoza_goodsExpselect from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goods.goodsid=lanvoza_goodsExpselect.goodsid  where lanvoza_goods.goodstype2id="+goodstype2id;
				//名称值就不去掉了 因为避免用户可能还在使用这些名称和值 不影响使用
				myCommand.ExecuteNonQuery();
				myCommand.CommandText="delete from lanvoza_goods where goodstype2id="+goodstype2id;
				myCommand.ExecuteNonQuery();
				// Only file records under ProductPic/parent/child are removed.
				myCommand.CommandText="delete lanvoza_file where fileurl like 'upimages/ProductPic/"+goodstypeid+"/"+goodstype2id+"/%'";
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();
				// Folder removal again waits for the commit.
				if(Directory.Exists(mycontext.Server.MapPath("../upimages/ProductPic/"+goodstypeid+"/"+goodstype2id))) {
					Directory.Delete(mycontext.Server.MapPath("../upimages/ProductPic/"+goodstypeid+"/"+goodstype2id),true);
				}
				retstr="ok";
			} catch(Exception ex) {
				myTransaction.Rollback();
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}
		
		/// <summary>
		/// 删除3级分类
		/// </summary>
		/// <param name="goodstype3id"></param>
		/// <returns></returns>
		public string dtype3(string goodstype3id) {
			string retstr="";
			return retstr;
		}
		
		/// <summary>
		/// 删除字段
		/// </summary>
		/// <param name="fieldid"></param>
		/// <returns></returns>
		public string dfield(string fieldid,int classtype) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// The definition is read first to learn which table and column to drop. The id is
			// compared as a quoted literal.
			SqlDataReader mydata=myshopfanction.fanctiondatareader("select goodstypeid,fieldname,type from lanvoza_goodstable where id='"+fieldid+"'");
			if(mydata.Read()) {
				string goodstypeid=mydata["goodstypeid"].ToString();
				string fieldname=mydata["fieldname"].ToString();
				// The reader is closed before a second connection opens the transaction.
				mydata.Close();
				string retstr;
				string connectionStr=myshopfanction.Conntmp;
				SqlConnection myConnection=new SqlConnection(connectionStr);
				myConnection.Open();
				SqlTransaction myTransaction=myConnection.BeginTransaction();
				SqlCommand myCommand=new SqlCommand();
				myCommand.Connection=myConnection;
				myCommand.Transaction=myTransaction;
				try {
					// Order: definition row, its options, product choices, then the column. The
					// column name is spliced in without brackets, so it must be a plain identifier
					// or the DROP fails and everything rolls back.
					myCommand.CommandText="delete from lanvoza_goodstable where id='"+fieldid+"'";
					myCommand.ExecuteNonQuery();
					myCommand.CommandText="delete from lanvoza_goodstableSelect where goodstableid='"+fieldid+"'";
					myCommand.ExecuteNonQuery();
					myCommand.CommandText="delete from lanvoza_goodsExpselect where goodstableid="+fieldid;
					myCommand.ExecuteNonQuery();
					// The caller's classtype, not the stored row, decides whether the column is
					// dropped from [id] or [type2_id].
					if(classtype==0) {
						myCommand.CommandText="ALTER TABLE dbo.["+goodstypeid+"] DROP COLUMN "+fieldname;
					} else {
						myCommand.CommandText="ALTER TABLE dbo.[type2_"+goodstypeid+"] DROP COLUMN "+fieldname;
					}
					myCommand.ExecuteNonQuery();
					myTransaction.Commit();
					//如果都没有字段则恢复为不可见状态
					if(classtype==1 && int.Parse(myshopfanction.fantionGetvalue("select count(*) from lanvoza_goodstable where classtype=1 and goodstypeid="+goodstypeid))==0) {
						hishopclasstype myhishopclasstype = new hishopclasstype();
						goodstypeid = myhishopclasstype.lanvoza_Getclasstypeid(goodstypeid,"goodstype2");
						myshopfanction.fanctiondatabase("update lanvoza_goodstableselect set leftclass2visible=1 FROM lanvoza_goodstableselect t1 JOIN  lanvoza_goodstable t2 ON t1.goodstableid = t2.id where t2.classtype=0 and t2.goodstypeid="+goodstypeid);
					}
					retstr="ok";
				} catch(Exception ex) {
					myTransaction.Rollback();
					retstr=ex.Message;
				} finally {
					myConnection.Close();
				}
				return retstr;
			} else {
				mydata.Close();
				// An unknown id returns dfield_err_1 and changes nothing.
				return rm.GetString("dfield_err_1");
			}

		}
		/// <summary>
		/// 删除商品
		/// </summary>
		/// <param name="goodsid"></param>
		/// <returns></returns>
		public string dgoods(string goodsid) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string retstr;
			//getting goodsimageurl
			string[] imghttp=new string[2];
			// Both image paths are fetched before anything is deleted, because the files and
			// folder are removed afterwards using them.
			imghttp=myshopfanction.fantionGetvalues("select goodsimage,goodsbigimage from lanvoza_goods where goodsid='"+goodsid+"'",2);
			string[] strSQLArr=new string[5];
			// File records of the small and big image.
			strSQLArr[0]="delete lanvoza_file where fileurl='"+imghttp[0]+"' or fileurl='"+imghttp[1]+"'";//商品小图
			//删除图片根目录
			string imageDir=Path.GetDirectoryName(imghttp[1]);
			// The category id names the extension table that holds this product's field values.
			string goodstypeid=myshopfanction.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid="+goodsid);
			strSQLArr[1]="delete ["+goodstypeid+"] where goodsid="+goodsid;
			strSQLArr[2]="delete lanvoza_goodsExpselect where goodsid="+goodsid;
			strSQLArr[3]="delete Lanvoza_goods where goodsid="+goodsid;
			strSQLArr[4]="delete lanvoza_file where fileurl like '"+imageDir.Replace("\\","/")+"%'";//图片文件夹
			// The five deletes are submitted together through fanctionTransaction.
			retstr=myshopfanction.fanctionTransaction(strSQLArr,5);
			if(retstr=="ok") {
				//删除文件
				if(File.Exists(mycontext.Server.MapPath("../"+imghttp[0]))) {
					File.Delete(mycontext.Server.MapPath("../"+imghttp[0]));
				}
				if(File.Exists(mycontext.Server.MapPath("../"+imghttp[1]))) {
					File.Delete(mycontext.Server.MapPath("../"+imghttp[1]));
				}
				//删除图片目录
				if(Directory.Exists(mycontext.Server.MapPath("../"+imageDir))&&imageDir.Substring(0,8).ToLower()=="upimages") {
					Directory.Delete(mycontext.Server.MapPath("../"+imageDir),true);
				}
				return "ok";
			} else {
				return retstr;
			}
		}
		/// <summary>
		/// 修改类别名称
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="newtablename"></param>
		/// <returns></returns>
		public string xtable(string goodstypeid,string newtablename) {
			string retstr;
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			SqlCommand myCommand=new SqlCommand();
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				// The new name travels as a parameter, with null stored as "", while the id is
				// concatenated. The single statement still runs in an explicit transaction.
				myCommand.CommandText="update lanvoza_type set goodstype=@goodstype where id="+goodstypeid;
				myCommand.Parameters.Add(new SqlParameter("@goodstype",newtablename==null?"":newtablename));
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();
				retstr="ok";
			} catch(Exception ex) {
				myTransaction.Rollback();
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}
		/// <summary>
		/// 修改商品二级类名称
		/// </summary>
		/// <param name="goodstype2id"></param>
		/// <param name="newgoodstype2"></param>
		/// <returns></returns>
		public string xtype2(string goodstype2id,string newgoodstype2) {
			string retstr;
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			SqlCommand myCommand=new SqlCommand();
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				// Same pattern as xtable, applied to lanvoza_type2.
				myCommand.CommandText="update lanvoza_type2 set goodstype2=@goodstype2 where id="+goodstype2id;
				myCommand.Parameters.Add(new SqlParameter("@goodstype2",newgoodstype2==null?"":newgoodstype2));
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();
				retstr="ok";
			} catch(Exception ex) {
				myTransaction.Rollback();
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}
		/// <summary>
		/// 修改商品3级类名称
		/// </summary>
		/// <param name="goodstype3id"></param>
		/// <param name="newgoodstype3"></param>
		/// <returns></returns>
		public string xtype3(string goodstype3id,string newgoodstype3) {
			string retstr;
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			SqlCommand myCommand=new SqlCommand();
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				// Same pattern as xtable, applied to lanvoza_type3.
				myCommand.CommandText="update lanvoza_type3 set goodstype3=@goodstype3 where id="+goodstype3id;
				myCommand.Parameters.Add(new SqlParameter("@goodstype3",newgoodstype3==null?"":newgoodstype3));
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();
				retstr="ok";
			} catch(Exception ex) {
				myTransaction.Rollback();
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}
		/// <summary>
		/// 修改属性
		/// </summary>
		/// <param name="id"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="newfieldnamechina"></param>
		/// <param name="newfieldtext"></param>
		/// <param name="visible"></param>
		/// <param name="classtype"></param>
		/// <param name="showthevalue"></param>
		/// <returns></returns>
		public string xfield(string id,string goodstypeid,string newfieldnamechina,string newfieldtext,string visible,int classtype,string showthevalue) {
			string retstr;
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string connectionStr=myshopfanction.Conntmp;
			SqlConnection myConnection=new SqlConnection(connectionStr);
			SqlCommand myCommand=new SqlCommand();
			myConnection.Open();
			SqlTransaction myTransaction=myConnection.BeginTransaction();
			myCommand.Connection=myConnection;
			myCommand.Transaction=myTransaction;
			try {
				// "2" in both visible and showthevalue means leave those columns alone, so only
				// the two text columns change. Any other pair writes both flags exactly as given.
				if(visible=="2" && showthevalue=="2") {
					myCommand.CommandText="update lanvoza_goodstable set fieldnamechina=@fieldnamechina,fieldtext="+
						"@fieldtext where id="+id;
				} else {
					myCommand.CommandText="update lanvoza_goodstable set fieldnamechina=@fieldnamechina,fieldtext="+
						"@fieldtext,visible="+visible+",showthevalue="+showthevalue+" where id="+id;
				}
				// Null texts are stored as empty strings.
				myCommand.Parameters.Add(new SqlParameter("@fieldnamechina",newfieldnamechina==null?"":newfieldnamechina));
				myCommand.Parameters.Add(new SqlParameter("@fieldtext",newfieldtext==null?"":newfieldtext));
				myCommand.ExecuteNonQuery();
				myTransaction.Commit();
				retstr="ok";
			} catch(Exception ex) {
				myTransaction.Rollback();
				retstr=ex.Message;
			} finally {
				myConnection.Close();
			}
			return retstr;
		}
		
		/// <summary>
		/// 修改已经存在的商品的折扣
		/// </summary>
		/// <param name="adio"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public string xadio(string adio,string typeid,string type) {
			// Changing a discount cascades downward: a level updates itself, every level below it
			// and the products. The type string also forms the match column, so "goodstype2"
			// filters on goodstype2id. An unrecognised type changes nothing and still returns
			// "ok".
			switch(type) {
				case "goodstype3":
					xtype3adio(adio,typeid,type);
					xallgoodsadio(adio,typeid,type);
					break;
				case "goodstype2":
					xtype3adio(adio,typeid,type);
					xtype2adio(adio,typeid,type);
					xallgoodsadio(adio,typeid,type);
					break;
				case "goodstype":
					xtype3adio(adio,typeid,type);
					xtype2adio(adio,typeid,type);
					xtypeadio(adio,typeid,type);
					xallgoodsadio(adio,typeid,type);
					break;
				case "goods":
					xallgoodsadio(adio,typeid,type);
					break;
			}
			return "ok";
		}
		/// <summary>
		/// 修改折扣
		/// </summary>
		/// <param name="adio"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtype3adio(string adio,string typeid,string type) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// At its own level the row is matched by id. Otherwise it is matched by the parent
			// column, for example "update lanvoza_type3 ... where goodstypeid=4".
			if(type=="goodstype3") {
				myshopfanction.fanctiondatabase("update lanvoza_type3 set goodsadio="+adio+" where id="+typeid);
			} else {
				myshopfanction.fanctiondatabase("update lanvoza_type3 set goodsadio="+adio+" where "+type+"id="+typeid);
			}
		}
		/// <summary>
		/// 修改折扣
		/// </summary>
		/// <param name="adio"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtype2adio(string adio,string typeid,string type) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Same id or parent-column rule for second-level rows.
			if(type=="goodstype2") {
				myshopfanction.fanctiondatabase("update lanvoza_type2 set goodsadio="+adio+" where id="+typeid);
			} else {
				myshopfanction.fanctiondatabase("update lanvoza_type2 set goodsadio="+adio+" where "+type+"id="+typeid);
			}
		}
		/// <summary>
		/// 修改折扣
		/// </summary>
		/// <param name="adio"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtypeadio(string adio,string typeid,string type) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Only reached for type "goodstype", so matching by id is the right filter.
			myshopfanction.fanctiondatabase("update lanvoza_type set goodsadio="+adio+" where id="+typeid);
		}

		/// <summary>
		/// 修改折扣
		/// </summary>
		/// <param name="adio"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xallgoodsadio(string adio,string typeid,string type) {
			// An adio of "-1" updates only the category levels. Product prices keep their current
			// values.
			if(adio!="-1") {
				lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
				double adio2=Convert.ToDouble(adio);
				// The discounted price is goodsmoney*adio/10. With adio "8.5" and goodsmoney 200
				// that gives goodsmoney2=170, and goodsadio is written with format ".0", giving
				// 8.5, or 8.0 for adio 8.
				myshopfanction.fanctiondatabase("update lanvoza_goods set goodsmoney2=goodsmoney*"+adio2+"/10,goodsadio="+adio2.ToString(".0")+" where "+type+"id="+typeid);
			}
		}
		/// <summary>
		/// 是否可见属性
		/// </summary>
		/// <param name="visible"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public string xvisible(string visible,string typeid,string type) {
			// Same downward cascade as xadio, for the visible flag. The helpers take (visible,
			// type, typeid), a different order from this method's own parameters, and the calls
			// below follow the helpers' order.
			switch(type) {
				case "goodstype3":
					xtype3visible(visible,type,typeid);
					xallgoodsvisible(visible,type,typeid);
					break;
				case "goodstype2":
					xtype3visible(visible,type,typeid);
					xtype2visible(visible,type,typeid);
					xallgoodsvisible(visible,type,typeid);
					break;
				case "goodstype":
					xtype3visible(visible,type,typeid);
					xtype2visible(visible,type,typeid);
					xtypevisible(visible,type,typeid);
					xallgoodsvisible(visible,type,typeid);
					break;
				case "goods":
					xallgoodsvisible(visible,type,typeid);
					break;
			}
			return "ok";
		}
		/// <summary>
		/// 是否可见属性
		/// </summary>
		/// <param name="visible"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtype3visible(string visible,string type,string typeid) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			if(type=="goodstype3") {
				// At its own level the row is matched by id, otherwise by the parent column built
				// from type.
				myshopfanction.fanctiondatabase("update lanvoza_type3 set visible="+visible+" where "+" id="+typeid);
			} else {
				myshopfanction.fanctiondatabase("update lanvoza_type3 set visible="+visible+" where "+type+"id="+typeid);
			}
		}
		/// <summary>
		/// 是否可见属性
		/// </summary>
		/// <param name="visible"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtype2visible(string visible,string type,string typeid) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			if(type=="goodstype2") {
				// Same rule for second-level rows.
				myshopfanction.fanctiondatabase("update lanvoza_type2 set visible="+visible+" where "+"id="+typeid);
			} else {
				myshopfanction.fanctiondatabase("update lanvoza_type2 set visible="+visible+" where "+type+"id="+typeid);
			}
		}
		/// <summary>
		/// 是否可见属性
		/// </summary>
		/// <param name="visible"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xtypevisible(string visible,string type,string typeid) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			myshopfanction.fanctiondatabase("update lanvoza_type set visible="+visible+" where id="+typeid);
		}
		/// <summary>
		/// 是否可见属性
		/// </summary>
		/// <param name="visible"></param>
		/// <param name="typeid"></param>
		/// <param name="type"></param>
		private void xallgoodsvisible(string visible,string type,string typeid) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Products are matched by the column named from type plus "id", for example goodsid
			// for "goods" or goodstype3id for "goodstype3".
			myshopfanction.fanctiondatabase("update lanvoza_goods set visible="+visible+" where "+type+"id="+typeid);
		}
		/// <summary>
		/// 获取发展的类型
		/// </summary>
		/// <param name="goodstypeid">传过来的类型</param>
		/// <param name="classtype">传过来的类型</param>
		/// <returns>返回数据【1】类型【2】类目属性是否发展</returns>
		public string[] lanvoza_GetExtProID(string goodstypeid,string classtype) {
			string[] retvalue;
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// classtype "0" looks in lanvoza_type and any other value in lanvoza_type2. The two
			// stored columns are ext, the borrowed category id, and its classtype.
			if(classtype=="0") {
				retvalue=shopfanction.fantionGetvalues("select ext,classtype from lanvoza_type where id="+goodstypeid,2);
			} else {
				retvalue=shopfanction.fantionGetvalues("select ext,classtype from lanvoza_type2 where id="+goodstypeid,2);
			}
			// A failed lookup, or ext "0", resolves the category to itself. Type 4 with ext 0
			// gives ["4","0"], and ext 9 with classtype 0 gives ["9","0"]. The array returned by
			// fantionGetvalues is overwritten in place and returned.
			if(retvalue[0]=="err") {
				retvalue[0]=goodstypeid;
				retvalue[1]=classtype;
				return retvalue;
			} else {
				if(retvalue[0]=="0") {
					retvalue[0]=goodstypeid;
					retvalue[1]=classtype;
					return retvalue;
				} else {
					return retvalue;
				}
			}
		}
		/// <summary>
		/// 获取扩展属性的数据表
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2id"></param>
		/// <returns></returns>
		public string[] lanvoza_GetExtField(string goodstypeid,string goodstype2id) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Resolves through lanvoza_GetExtProID using goodstypeid as a top-level category.
			string[] classinfo=lanvoza_GetExtProID(goodstypeid,"0");
			return classinfo;
		}
		/// <summary>
		/// 获取商店信息栏
		/// </summary>
		/// <returns></returns>
		public string getcopyright() {
			lanvoza.NET.check.hishopcheck myhishopcheck=new lanvoza.NET.check.hishopcheck();
			// Builds the footer HTML from the current year, the company link and name taken from
			// config, and localised text.
			return "&copy; 2002-"+DateTime.Now.Year+" <a href='"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopcompanyadder")+"'><b>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopcompanyname")+"</b></a> "+rm.GetString("getcopyright_text_1")+" <a href='http://www.vendor.example'><b>Lanvoza V2.0 电子商务平台 </b></a>";
		}
		/// <summary>
		/// 上传图片并返回URL
		/// </summary>
		/// <param name="File">传过来的文件</param>
		/// <param name="type">文件类型 gif图片专用</param>
		/// <returns></returns>
		public string upimage(System.Web.UI.HtmlControls.HtmlInputFile File,string type) {
			System.Web.UI.HtmlControls.HtmlInputFile file=new System.Web.UI.HtmlControls.HtmlInputFile();
			file=File;
			// Names of four characters or fewer are rejected before any parsing, which also covers
			// an empty file field.
			if(file.PostedFile.FileName.Length<=4) {
				return rm.GetString("upimages_return_1");
			} else {
				int i;
				string retExtName;
				string retFileName=Path.GetFileName(file.PostedFile.FileName);//上次文件名
				int Flength=retFileName.Length;
				// The extension is what follows the last dot, lower-cased, and the name is what
				// precedes it. "C:\pics\Photo.JPG" gives "Photo.JPG", dot index 5, extension "jpg"
				// and name "Photo".
				i=retFileName.LastIndexOf('.');
				retExtName=retFileName.Substring(i+1,Flength-(i+1)).ToLower();
				retFileName=retFileName.Substring(0,i);
				bool sucess;
				// "gif" accepts gif, jpg, bmp and png. "all" accepts an extension found by IndexOf
				// in the comma list. Any other type accepts gif, jpg, bmp, png and swf.
				if(type=="gif") {
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="bmp" | retExtName=="png";
				} else if(type=="all") {
					string typeliststr="gif,jpg,swf,jpeg,bmp,png,mov,asf,asx,wmv,wma,wmf,avi,mpeg,mpg,rm,rmvb,mp3,ra,wav,mid,midi,rar,zip,txt";
					if(typeliststr.IndexOf(retExtName)==-1) {
						sucess=false;
					} else {
						sucess=true;
					}
				} else {
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="bmp" | retExtName=="png" | retExtName=="swf";
				}
				if(sucess) {
					if(!Directory.Exists(mycontext.Server.MapPath("../upimages"))) {
						Directory.CreateDirectory(mycontext.Server.MapPath("../upimages"));
					}
					// A posted name beginning with "http" is treated as a URL and downloaded by
					// WebClient instead of reading the posted stream.
					if(file.PostedFile.FileName.Substring(0,4)=="http") {
						WebClient wc;
						string addr;
						try {
							wc=new WebClient();
							// The saved name appends the current millisecond (0–999) to keep names
							// apart, for example "Photo_417.jpg".
							addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							wc.DownloadFile(file.PostedFile.FileName,mycontext.Server.MapPath("../upimages/"+addr));
							//字节数组保存图片对象
							if(retExtName=="bmp") {
								retExtName="png";
								Bitmap bm=new Bitmap(mycontext.Server.MapPath("../upimages/"+addr));
								bm.Save(mycontext.Server.MapPath("../upimages/"+addr.Substring(0,addr.Length-3)+"png"),ImageFormat.Png);
								bm.Dispose();
								string bmpaddr=addr;
								addr=addr.Substring(0,addr.Length-3)+"png";
								FileInfo myfile=new FileInfo(mycontext.Server.MapPath("../upimages/"+bmpaddr));
								myfile.Delete();
							}
							// The returned path is relative to the site root and is also
							// registered through lanvoza_file2db. The registration result is not
							// checked.
							addr="upimages/"+addr;
							lanvoza_file2db(addr);
							return addr;
						} catch(Exception ex) {
							// Failures return a localised prefix followed by the exception text,
							// so callers must tell that apart from a path.
							return rm.GetString("upimages_return_2")+ex.Message;
						}
					} else {
						try {
							string addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							if(retExtName=="bmp") {
								retExtName="png";
								// For a direct upload, a bitmap is decoded from the posted stream
								// and only the PNG is written.
								Bitmap bm=new Bitmap(file.PostedFile.InputStream);
								bm.Save(mycontext.Server.MapPath("../upimages/"+addr.Substring(0,addr.Length-3)+"png"),ImageFormat.Png);
								bm.Dispose();
								addr=addr.Substring(0,addr.Length-3)+"png";
							} else {
								// Other accepted types are saved byte for byte under ../upimages.
								file.PostedFile.SaveAs(mycontext.Server.MapPath("../upimages")+"/"+addr);
							}
							addr="upimages/"+addr;
							lanvoza_file2db(addr);
							return addr;
						} catch (Exception ex) {
							return rm.GetString("upimages_return_3")+ex.Message;
						}
					}
				} else {
					// The rejection message is chosen by the requested type.
					if(type=="gif") {
						return rm.GetString("upimages_return_4");
					} else if(type=="all") {
						return rm.GetString("upimages_return_5");
					} else {
						return rm.GetString("upimage_return_6");
					}
				}
			}
		}
		/// <summary>
		/// 上传图片并返回URL
		/// </summary>
		/// <param name="File"></param>
		/// <param name="type"></param>
		/// <param name="directory">目录名称 不以/开始 以/结束</param>
		/// <returns></returns>
		public string upimage(System.Web.UI.HtmlControls.HtmlInputFile File,string type,string directory) {
			System.Web.UI.HtmlControls.HtmlInputFile file=new System.Web.UI.HtmlControls.HtmlInputFile();
			file=File;
			if(file.PostedFile.FileName.Length<=4) {
				return rm.GetString("upimages_return_1");
			} else {
				// Unlike the two-argument overload, names without an extension are rejected with
				// upimages_return_7.
				if(!Path.HasExtension(file.PostedFile.FileName)) {
					return rm.GetString("upimages_return_7");
				}
				string retExtName;
				string retFileName=Path.GetFileName(file.PostedFile.FileName);//上次文件名
				int Flength=retFileName.Length;
				int i=retFileName.LastIndexOf('.');
				// Path.GetExtension keeps the dot, so ".PNG" becomes "png" after dropping the
				// first character and lower-casing.
				retExtName=Path.GetExtension(file.PostedFile.FileName);
				retExtName=retExtName.Substring(1,retExtName.Length-1).ToLower();
				retFileName=Path.GetFileNameWithoutExtension(file.PostedFile.FileName);
				bool sucess;
				// In this overload "gif" accepts gif, jpg and bmp, and the default accepts gif,
				// jpg, swf and bmp. png passes only under "all".
				if(type=="gif") {
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="bmp";
				} else if(type=="all") {
					string typeliststr="gif,jpg,swf,jpeg,png,bmp,mov,asf,asx,wmv,wma,wmf,avi,mpeg,mpg,rm,rmvb,mp3,ra,wav,mid,midi,rar,zip,txt";
					if(typeliststr.IndexOf(retExtName.ToLower())==-1) {
						sucess=false;
					} else {
						sucess=true;
					}
				} else {
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="swf" | retExtName=="bmp";
				}
				if(sucess) {
					// directory is relative to the site root, without a leading slash. It is
					// created when missing before any save.
					if(!Directory.Exists(mycontext.Server.MapPath("../"+directory))) {
						Directory.CreateDirectory(mycontext.Server.MapPath("../"+directory));
					}
					if(file.PostedFile.FileName.Substring(0,4)=="http") {
						WebClient wc;
						string addr;
						try {
							wc=new WebClient();
							addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							// The download is written into the chosen directory under the same
							// timestamped name scheme.
							wc.DownloadFile(file.PostedFile.FileName,mycontext.Server.MapPath("../"+directory)+"/"+addr);
							//字节数组保存图片对象
							if(retExtName=="bmp") {
								retExtName="png";
								Bitmap bm=new Bitmap(mycontext.Server.MapPath("../"+directory+"/"+addr));
								bm.Save(
									mycontext.Server.MapPath("../"+directory+"/"+addr.Substring(0,addr.Length-3)+"png"),
									ImageFormat.Png
								);
								bm.Dispose();
								string bmpaddr=addr;
								addr=addr.Substring(0,addr.Length-3)+"png";
								FileInfo myfile=new FileInfo(mycontext.Server.MapPath("../"+directory+"/"+bmpaddr));
								myfile.Delete();
							}
							// The returned path is directory/name, which is also the registered
							// fileurl.
							addr=directory+"/"+addr;
							lanvoza_file2db(addr);
							return addr;
						} catch(Exception ex) {
							return rm.GetString("upimages_return_2")+ex.Message;
						}
					} else {
						try {
							string addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							if(retExtName=="bmp") {
								retExtName="png";
								Bitmap bm=new Bitmap(file.PostedFile.InputStream);
								// For direct uploads only the PNG version of a bitmap is written.
								bm.Save(mycontext.Server.MapPath("../"+directory+"/"+addr.Substring(0,addr.Length-3)+"png"),ImageFormat.Png);
								bm.Dispose();
								
								addr=addr.Substring(0,addr.Length-3)+"png";
							} else {
								file.PostedFile.SaveAs(mycontext.Server.MapPath("../"+directory+"/"+addr));
							}
							addr=directory+"/"+addr;
							lanvoza_file2db(addr);
							return addr;
						} catch (Exception ex) {
							return rm.GetString("upimages_return_3")+ex.Message;
						}
					}

				} else {
					if(type=="gif") {
						return rm.GetString("upimages_return_4");
					} else if(type=="all") {
						return rm.GetString("upimages_return_5");
					} else {
						return rm.GetString("upimages_return_6");
					}
				}
			}
		}
		/// <summary>
		/// 上传图片并返回URL
		/// </summary>
		/// <param name="File"></param>
		/// <param name="type">必须为||分格 gif|jpg|swf 如果类型为all为全部。gif为仅存在gif文件</param>
		/// <param name="directory">目录名称 不以/开始 以/结束</param>
		/// <param name="isaddDB">是否添加数据库</param>
		/// <returns></returns>
		public string upimage(System.Web.UI.HtmlControls.HtmlInputFile File,string type,string directory,bool isaddDB) {
			// Same as the three-argument overload, except that isaddDB decides whether the saved
			// file is registered in lanvoza_file.
			System.Web.UI.HtmlControls.HtmlInputFile file=new System.Web.UI.HtmlControls.HtmlInputFile();
			file=File;
			if(file.PostedFile.FileName.Length<=4) {
				return rm.GetString("upimages_return_1");
			} else {
				if(!Path.HasExtension(file.PostedFile.FileName)) {
					return rm.GetString("upimages_return_7");
				}
				string retExtName;
				string retFileName=Path.GetFileName(file.PostedFile.FileName);//上次文件名
				int Flength=retFileName.Length;
				int i=retFileName.LastIndexOf('.');
				retExtName=Path.GetExtension(file.PostedFile.FileName);
				retExtName=retExtName.Substring(1,retExtName.Length-1).ToLower();
				retFileName=Path.GetFileNameWithoutExtension(file.PostedFile.FileName);
				bool sucess;
				if(type=="gif") {
					// Accepted types follow the same lists as the three-argument overload.
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="bmp";
				} else if(type=="all") {
					string typeliststr="gif,jpg,swf,jpeg,png,bmp,mov,asf,asx,wmv,wma,wmf,avi,mpeg,mpg,rm,rmvb,mp3,ra,wav,mid,midi,rar,zip,txt";
					if(typeliststr.IndexOf(retExtName.ToLower())==-1) {
						sucess=false;
					} else {
						sucess=true;
					}
				} else {
					sucess=retExtName=="gif" | retExtName=="jpg" | retExtName=="swf" | retExtName=="bmp";
				}
				if(sucess) {
					if(!Directory.Exists(mycontext.Server.MapPath("../"+directory))) {
						Directory.CreateDirectory(mycontext.Server.MapPath("../"+directory));
					}
					if(file.PostedFile.FileName.Substring(0,4)=="http") {
						WebClient wc;
						string addr;
						try {
							wc=new WebClient();
							addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							wc.DownloadFile(file.PostedFile.FileName,mycontext.Server.MapPath("../"+directory)+"/"+addr);
							//字节数组保存图片对象
							if(retExtName=="bmp") {
								retExtName="png";
								Bitmap bm=new Bitmap(mycontext.Server.MapPath("../"+directory+"/"+addr));
								bm.Save(
									mycontext.Server.MapPath("../"+directory+"/"+addr.Substring(0,addr.Length-3)+"png"),
									ImageFormat.Png
								);
								bm.Dispose();
								string bmpaddr=addr;
								addr=addr.Substring(0,addr.Length-3)+"png";
								FileInfo myfile=new FileInfo(mycontext.Server.MapPath("../"+directory+"/"+bmpaddr));
								myfile.Delete();
							}
							addr=directory+"/"+addr;
							// When isaddDB is false the file is saved but gets no lanvoza_file
							// row, so path-prefix deletes such as those in dtable will not see it.
							if(isaddDB) {
								lanvoza_file2db(addr);
							}
							return addr;
						} catch(Exception ex) {
							return rm.GetString("upimages_return_2")+ex.Message;
						}
					} else {
						try {
							string addr=retFileName+"_"+System.DateTime.Now.Millisecond.ToString()+"."+retExtName;
							if(retExtName=="bmp") {
								retExtName="png";
								Bitmap bm=new Bitmap(file.PostedFile.InputStream);
								bm.Save(mycontext.Server.MapPath("../"+directory+"/"+addr.Substring(0,addr.Length-3)+"png"),ImageFormat.Png);
								bm.Dispose();
								addr=addr.Substring(0,addr.Length-3)+"png";
							} else {
								file.PostedFile.SaveAs(mycontext.Server.MapPath("../"+directory+"/"+addr));
							}
							addr=directory+"/"+addr;
							if(isaddDB) {
								lanvoza_file2db(addr);
							}
							return addr;
						} catch {
							return rm.GetString("upimages_return_3");
						}
					}
				} else {
					if(type=="gif") {
						return rm.GetString("upimages_return_4");
					} else if(type=="all") {
						return rm.GetString("upimage_return_5");
					} else {
						return rm.GetString("upimages_return_6");
					}
				}
			}
		}
		/// <summary>
		/// 在web.config中获取配置信息
		/// </summary>
		/// <param name="key">关键词</param>
		/// <returns></returns>
		public string configget(string key) {
			string retstr;
			DataSet myDataSet=new DataSet();
			// web.config is loaded into a DataSet, and the table at index 1 is expected to hold
			// key/value rows. The first row whose key matches supplies column 1.
			myDataSet.ReadXml(mycontext.Server.MapPath("~/web.config"));
			DataRow[] mydatarows=myDataSet.Tables[1].Select("key='"+key+"'");
			// A missing key returns the localised message in place of a value.
			if(mydatarows.Length<=0) {
				retstr=rm.GetString("configget_err_1");
			} else {
				retstr=mydatarows[0][1].ToString();
			}
			myDataSet.Dispose();
			return retstr;
		}
		/// <summary>
		/// 在web.config中添加配置信息
		/// </summary>
		/// <param name="key">关键词</param>
		/// <param name="values">新值</param>
		/// <returns></returns>
		public string configadd(string key,string values) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("~/web.config"));
			// The new row gets the key in column 0, the value in column 1 and 0 in column 2.
			DataRow myDataRow=myDataSet.Tables[1].NewRow();
			myDataRow[0]=key;
			myDataRow[1]=values;
			myDataRow[2]=0;
			try {
				myDataSet.Tables[1].Rows.Add(myDataRow);
				// WriteXml rewrites the whole file from the DataSet.
				myDataSet.WriteXml(mycontext.Server.MapPath("~/web.config"));
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 在任意文件中添加配置内容
		/// </summary>
		/// <param name="key"></param>
		/// <param name="values"></param>
		/// <param name="pathfilename"></param>
		/// <returns></returns>
		public string configadd(string key,string values,string pathfilename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("~/"+pathfilename));
			DataRow myDataRow=myDataSet.Tables[1].NewRow();
			myDataRow[0]=key;
			myDataRow[1]=values;
			myDataRow[2]=0;
			try {
				myDataSet.Tables[1].Rows.Add(myDataRow);
				myDataSet.WriteXml(mycontext.Server.MapPath("~/"+pathfilename));
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 在web.config中修改配置信息
		/// </summary>
		/// <param name="key">关键词</param>
		/// <param name="newvalues">新值</param>
		/// <returns></returns>
		public string configset(string key,string newvalues) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			// Unlike configget and configadd, which use "~/", this overload resolves
			// "../web.config" against the current request path.
			myDataSet.ReadXml(mycontext.Server.MapPath("../web.config"));
			DataRow[] mydatarows=myDataSet.Tables[1].Select("key='"+key+"'");
			// A missing key is added through configadd. "ok" is returned without looking at
			// configadd's result.
			if(mydatarows.Length<=0) {
				configadd(key,newvalues);
				return retstr;
			} else {
				try {
					// Only the first matching row is changed.
					mydatarows[0][1]=newvalues;
					myDataSet.WriteXml(mycontext.Server.MapPath("../web.config"));
					myDataSet.Dispose();
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		/// <summary>
		/// 在任意文件中修改配置信息
		/// </summary>
		/// <param name="key"></param>
		/// <param name="newvalues"></param>
		/// <param name="pathfilename"></param>
		/// <returns></returns>
		public string configset(string key,string newvalues,string pathfilename) {
			// One file name is redirected to another before the file is read.
			if(pathfilename=="LanvozaWebSet.config") pathfilename="hishopwebset.config";
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("~/"+pathfilename));
			DataRow[] mydatarows=myDataSet.Tables[1].Select("key='"+key+"'");
			// A missing key is added to the same file through configadd.
			if(mydatarows.Length<=0) {
				configadd(key,newvalues,pathfilename);
				return retstr;
			} else {
				try {
					mydatarows[0][1]=newvalues;
					myDataSet.WriteXml(mycontext.Server.MapPath("~/"+pathfilename));
					myDataSet.Dispose();
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		/// <summary>
		/// 在web.config中删除配置信息
		/// </summary>
		/// <param name="key">关键词</param>
		/// <returns></returns>
		public string configdel(string key) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("~/web.config"));
			DataRow[] mydatarows=myDataSet.Tables[1].Select("key='"+key+"'");
			if(mydatarows.Length<=0) {
				return rm.GetString("configget_err_1");
			} else {
				try {
					// The row is marked deleted, and WriteXml leaves it out of the rewritten file.
					mydatarows[0].Delete();
					myDataSet.WriteXml(mycontext.Server.MapPath("~/web.config"));
					myDataSet.Dispose();
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		/// <summary>
		/// 在任意文件中删除配置信息
		/// </summary>
		/// <param name="key"></param>
		/// <param name="pathfilename"></param>
		/// <returns></returns>
		public string configdel(string key,string pathfilename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("~/"+pathfilename));
			DataRow[] mydatarows=myDataSet.Tables[1].Select("key='"+key+"'");
			if(mydatarows.Length<=0) {
				// An unknown key returns the localised message and leaves the file untouched.
				return rm.GetString("configget_err_1");
			} else {
				try {
					mydatarows[0].Delete();
					myDataSet.WriteXml(mycontext.Server.MapPath("~/"+pathfilename));
					myDataSet.Dispose();
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		/// <summary>
		/// 读取xml文件
		/// </summary>
		/// <param name="key">要读取的key</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">Table名称</param>
		/// <returns></returns>
		public string lanvoza_xml_get(string key,string xmlfilename,string tablename) {
			string retstr="";
			DataSet myDataSet=new DataSet();
			// A rooted path is read directly, and anything else goes through Server.MapPath. Every
			// lanvoza_xml_* method resolves paths this way.
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			// A missing table or column returns "". Only row 0 is read, so each table is used as
			// one record of named values.
			if(myDataSet.Tables.Contains(tablename)) {
				if(myDataSet.Tables[tablename].Columns.Contains(key)) {
					retstr=(string)myDataSet.Tables[tablename].Rows[0][key].ToString();
				}
			}
			myDataSet.Dispose();
			return retstr;
		}
		/// <summary>
		/// 将一行数据添加到xml文件中
		/// </summary>
		/// <param name="key">关键词</param>
		/// <param name="values">内容</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">添加进的Table</param>
		/// <returns></returns>
		public string lanvoza_xml_add(string key,string values,string xmlfilename,string tablename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			// The key becomes a column, added if absent, and its value is stored in row 0. The
			// table must already exist with at least one row.
			if(!myDataSet.Tables[tablename].Columns.Contains(key)) {
				myDataSet.Tables[tablename].Columns.Add(key);
			}
			myDataSet.Tables[tablename].Rows[0][key]=(object)values;
			try {
				if(Path.IsPathRooted(xmlfilename)) {
					// WriteSchema stores the inferred schema with the data, so added columns
					// survive the next ReadXml.
					myDataSet.WriteXml(xmlfilename,XmlWriteMode.WriteSchema);
				} else {
					myDataSet.WriteXml(mycontext.Server.MapPath(xmlfilename),XmlWriteMode.WriteSchema);
				}

			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 添加一个Table
		/// </summary>
		/// <param name="key">添加关键词</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <returns></returns>
		public string lanvoza_xml_add(string key,string xmlfilename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			try {
				// The new table gets a placeholder istemp column and one row. The row is what lets
				// later add and set calls write into Rows[0]. A duplicate table name throws inside
				// the try and is returned as the message.
				myDataSet.Tables.Add(key);
				myDataSet.Tables[key].Columns.Add("istemp");
				DataRow nowrow=myDataSet.Tables[key].NewRow();
				nowrow["istemp"]="istemp";
				myDataSet.Tables[key].Rows.Add(nowrow);
				if(Path.IsPathRooted(xmlfilename)) {
					myDataSet.WriteXml(xmlfilename,XmlWriteMode.WriteSchema);
				} else {
					myDataSet.WriteXml(mycontext.Server.MapPath(xmlfilename),XmlWriteMode.WriteSchema);
				}
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 删除xml的内容
		/// </summary>
		/// <param name="key">要删除的关键词</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">Table名称</param>
		/// <returns></returns>
		public string lanvoza_xml_del(string key,string xmlfilename,string tablename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			if(myDataSet.Tables[tablename].Columns.Contains(key)) {
				// Deleting a key removes its whole column. A missing column is not an error.
				myDataSet.Tables[tablename].Columns.Remove(key);
			}
			try {
				if(Path.IsPathRooted(xmlfilename)) {
					myDataSet.WriteXml(xmlfilename,XmlWriteMode.WriteSchema);
				} else {
					myDataSet.WriteXml(mycontext.Server.MapPath(xmlfilename),XmlWriteMode.WriteSchema);
				}
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 给指定的表和键添加新值
		/// </summary>
		/// <param name="key">关键词</param>
		/// <param name="newvalues">新的值</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">Table名称</param>
		/// <returns></returns>
		public string lanvoza_xml_set(string key,string newvalues,string xmlfilename,string tablename) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			// This is the only setter that builds missing structure itself: it creates the table,
			// the column and the first row as needed.
			if(!myDataSet.Tables.Contains(tablename)) {
				myDataSet.Tables.Add(tablename);
			}
			if(!myDataSet.Tables[tablename].Columns.Contains(key)) {
				myDataSet.Tables[tablename].Columns.Add(key);
			}
			if(myDataSet.Tables[tablename].Rows.Count<=0) {
				DataRow nowrow=myDataSet.Tables[tablename].NewRow();
				nowrow[key]=newvalues;
				myDataSet.Tables[tablename].Rows.Add(nowrow);
			} else {
				myDataSet.Tables[tablename].Rows[0][key]=(object)newvalues;
			}
			try {
				if(Path.IsPathRooted(xmlfilename)) {
					myDataSet.WriteXml(xmlfilename,XmlWriteMode.WriteSchema);
				} else {
					myDataSet.WriteXml(mycontext.Server.MapPath(xmlfilename),XmlWriteMode.WriteSchema);
				}
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 读取xml文件
		/// </summary>
		/// <param name="key">要读取的key</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">Table名称</param>
		/// <param name="encode">编码格式</param>
		/// <returns></returns>
		public string lanvoza_xml_add(string key,string values,string xmlfilename,string tablename,string encode) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			if(!myDataSet.Tables[tablename].Columns.Contains(key)) {
				myDataSet.Tables[tablename].Columns.Add(key);
			}
			myDataSet.Tables[tablename].Rows[0][key]=(object)values;
			try {
				// Saving through XmlDataDocument with an explicit encoding, such as "gb2312",
				// writes the data without an inline schema. An unknown encoding name throws inside
				// the try and is returned as the message.
				XmlDataDocument xmldoc=new XmlDataDocument(myDataSet);
				XmlTextWriter writer;
				if(Path.IsPathRooted(xmlfilename)) {
					writer=new XmlTextWriter(xmlfilename,System.Text.Encoding.GetEncoding(encode));
				} else {
					writer=new XmlTextWriter(mycontext.Server.MapPath(xmlfilename),System.Text.Encoding.GetEncoding(encode));
				}				
				xmldoc.Save(writer);
				writer.Close();
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}

		/// <summary>
		/// 给指定的表和键添加新值
		/// </summary>
		/// <param name="key">关键词</param>
		/// <param name="newvalues">新的值</param>
		/// <param name="xmlfilename">xml的虚拟路径，例如(../lanvoza_web/lanvoza_class.xml)</param>
		/// <param name="tablename">Table名称</param>
		/// <param name="encode">编码格式</param>
		/// <returns></returns>
		public string lanvoza_xml_set(string key,string newvalues,string xmlfilename,string tablename,string encode) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			if(Path.IsPathRooted(xmlfilename)) {
				myDataSet.ReadXml(xmlfilename);
			} else {
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
			}
			// Unlike the four-argument lanvoza_xml_set, the table must already exist with a row.
			if(!myDataSet.Tables[tablename].Columns.Contains(key)) {
				myDataSet.Tables[tablename].Columns.Add(key);
			}
			myDataSet.Tables[tablename].Rows[0][key]=(object)newvalues;
			try {
				XmlDataDocument xmldoc=new XmlDataDocument(myDataSet);
				XmlTextWriter writer;
				if(Path.IsPathRooted(xmlfilename)) {
					writer=new XmlTextWriter(xmlfilename,System.Text.Encoding.GetEncoding(encode));
				} else {
					writer=new XmlTextWriter(mycontext.Server.MapPath(xmlfilename),System.Text.Encoding.GetEncoding(encode));
				}				
				xmldoc.Save(writer);
				writer.Close();
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 将DataSet写到XML文件中
		/// </summary>
		/// <param name="myset"></param>
		/// <param name="xmlfilename"></param>
		/// <param name="encode"></param>
		/// <returns></returns>
		public string lanvoza_xml_write(DataSet myset,string xmlfilename,string encode) {
			string retstr="ok";
			try {
				// Same encoding-aware save for any DataSet.
				XmlDataDocument xmldoc=new XmlDataDocument(myset);
				XmlTextWriter writer=new XmlTextWriter(mycontext.Server.MapPath(xmlfilename),System.Text.Encoding.GetEncoding(encode));
				xmldoc.Save(writer);
				writer.Close();
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				// The caller's DataSet is disposed in every case, so the caller must not use it
				// afterwards.
				myset.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 读取xml文件生成Css文件
		/// </summary>
		/// <param name="xmlfilename"></param>
		/// <param name="cssname"></param>
		/// <returns></returns>
		public string lanvoza_xml2css(string xmlfilename,string cssname) {
			try {
				// FileMode.Create truncates any existing stylesheet.
				FileStream fs=new FileStream(mycontext.Server.MapPath(cssname),System.IO.FileMode.Create);
				StreamWriter mywriter=new StreamWriter(fs);
				DataSet myDataSet=new DataSet();
				myDataSet.ReadXml(mycontext.Server.MapPath(xmlfilename));
				for(int i=0,n=myDataSet.Tables.Count;i<n;i++) {
					// Table names map to selectors. "body" stays as it is, "a--hover" becomes
					// "a:hover", "table" becomes "table,select,input,td", and anything else
					// becomes a class, so a table "Title" gives ".title".
					switch(myDataSet.Tables[i].TableName.ToLower()) {
						case "body":
							mywriter.WriteLine("body");
							mywriter.WriteLine("{");
							break;
						case "a--active":
							mywriter.WriteLine("a:active");
							mywriter.WriteLine("{");
							break;
						case "a--visited":
							mywriter.WriteLine("a:visited");
							mywriter.WriteLine("{");
							break;
						case "a--hover":
							mywriter.WriteLine("a:hover");
							mywriter.WriteLine("{");
							break;
						case "a--link":
							mywriter.WriteLine("a:link");
							mywriter.WriteLine("{");
							break;
						case "table":
							mywriter.WriteLine("table,select,input,td");
							mywriter.WriteLine("{");
							break;
						default:
							mywriter.WriteLine("."+myDataSet.Tables[i].TableName.ToLower());
							mywriter.WriteLine("{");
							break;
					}
					for(int j=0,m=myDataSet.Tables[i].Columns.Count;j<m;j++) {
						// Each column of row 0 becomes one declaration. A column color holding
						// "#000" writes "color:#000;".
						mywriter.WriteLine(myDataSet.Tables[i].Columns[j].ColumnName+":"+myDataSet.Tables[i].Rows[0][j].ToString()+";");
					}
					mywriter.WriteLine("}");
				}
				mywriter.Close();
				fs.Close();
				return "ok";
			} catch (Exception ex) {
				return ex.Message;
			}
		}
	#region 广告机功能
	/// <summary>
	/// 广告机增加 广告
	/// </summary>
	/// <param name="adxmlname"></param>
	/// <param name="adsid"></param>
	/// <param name="id"></param>
	/// <param name="imageurl"></param>
	/// <param name="navigateurl"></param>
	/// <param name="alternatetext"></param>
	/// <param name="impressions"></param>
	/// <param name="goodstype"></param>
	/// <param name="keyword"></param>
	/// <param name="caption"></param>
	/// <returns></returns>
	public string adxmladd(string adxmlname,string adsid,string id,string imageurl,string navigateurl,string alternatetext,string impressions,string goodstype,string keyword,string caption) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			// Advertisement files are read from ../adsxmls/ here. The delete, hide and set methods
			// instead take a path relative to "../", so callers pass differently shaped names to
			// them.
			myDataSet.ReadXml(mycontext.Server.MapPath("../adsxmls/"+adxmlname));
			// Columns are filled by name before the try, so a file lacking one of these columns
			// throws to the caller.
			DataRow myDataRow=myDataSet.Tables[0].NewRow();
			myDataRow["adsid"]=adsid;
			myDataRow["id"]=id;
			myDataRow["ImageUrl"]=imageurl;
			myDataRow["NavigateUrl"]=navigateurl;
			myDataRow["AlternateText"]=alternatetext;
			myDataRow["Impressions"]=impressions;
			myDataRow["goodstype"]=goodstype;
			myDataRow["Keyword"]=keyword;
			myDataRow["Caption"]=caption;
			try {
				myDataSet.Tables[0].Rows.Add(myDataRow);
				myDataSet.WriteXml(mycontext.Server.MapPath("../adsxmls/"+adxmlname));
			} catch(Exception ex) {
				retstr=ex.Message;
			} finally {
				myDataSet.Dispose();
			}
			return retstr;
		}
		/// <summary>
		/// 广告机删除一行
		/// </summary>
		/// <param name="adxmlname"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public string adxmldel(string adxmlname,string id) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("../"+adxmlname));
			DataRow[] mydatarows=myDataSet.Tables[0].Select("id='"+id+"'");
			// Exactly one row with the id must exist. Zero or duplicate matches return a fixed
			// message without writing.
			if(mydatarows.Length<=0 || mydatarows.Length>1) {
				retstr="没有找到您要删除的广告项或存在多个相同ID的广告项";
			} else {
				try {
					mydatarows[0].Delete();
					myDataSet.WriteXml(mycontext.Server.MapPath("../"+adxmlname));
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		/// <summary>
		/// 广告机"隐藏"显示
		/// </summary>
		/// <param name="adxmlname"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public string adxmlvisible(string adxmlname,string id) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("../"+adxmlname));
			DataRow[] mydatarows=myDataSet.Tables[0].Select("id='"+id+"'");
			if(mydatarows.Length<=0 || mydatarows.Length>1) {
				retstr="没有找到您要隐藏的广告项或存在多个相同ID的广告项";
			} else {
				try {
					// An ad is hidden by setting its Keyword to the literal text "null", and the
					// entry stays in the file.
					mydatarows[0]["Keyword"]="null";
					myDataSet.WriteXml(mycontext.Server.MapPath("../"+adxmlname));
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}

		/// <summary>
		/// 广告机项目修改
		/// </summary>
		/// <param name="adxmlname"></param>
		/// <param name="id"></param>
		/// <param name="imageurl"></param>
		/// <param name="navigateurl"></param>
		/// <param name="alternatetext"></param>
		/// <param name="impressions"></param>
		/// <param name="keyword"></param>
		/// <param name="caption"></param>
		/// <returns></returns>
		public string adxmlset(string adxmlname,string id,string imageurl,string navigateurl,string alternatetext,string impressions,string keyword,string caption) {
			string retstr="ok";
			DataSet myDataSet=new DataSet();
			myDataSet.ReadXml(mycontext.Server.MapPath("../"+adxmlname));
			DataRow[] mydatarows=myDataSet.Tables[0].Select("id='"+id+"'");
			// Same single-match rule as adxmldel, then the editable columns are replaced together.
			if(mydatarows.Length<=0 || mydatarows.Length>1) {
				retstr="没有找到您要隐藏的广告项或存在多个相同ID的广告项";
			} else {
				try {
					mydatarows[0]["ImageUrl"]=imageurl;
					mydatarows[0]["NavigateUrl"]=navigateurl;
					mydatarows[0]["AlternateText"]=alternatetext;
					mydatarows[0]["Impressions"]=impressions;
					mydatarows[0]["Keyword"]=keyword;
					mydatarows[0]["Caption"]=caption;
					myDataSet.WriteXml(mycontext.Server.MapPath("../"+adxmlname));
				} catch(Exception ex) {
					retstr=ex.Message;
				} finally {
					myDataSet.Dispose();
				}
			}
			return retstr;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public string adxmlreader() {
			// Returns "ok" without reading anything.
			return "ok";
		}
		
	#endregion
		/// <summary>
		/// 通过商品关键词列单查询商品列单,并返回DataSet
		/// </summary>
		/// <param name="topn"></param>
		/// <param name="goodskey"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2id"></param>
		/// <param name="goodstype3id"></param>
		/// <param name="goodsorderby"></param>
		/// <param name="goodsdesc"></param>
		/// <returns></returns>
		public DataSet getgoodslist(string topn,int listtype,string listbound,string goodskey,int listnum,string goodstypeid,string goodstype2id,string goodstype3id,string goodsorderby,int goodsdesc,int countn,string userorderby,string userdesc) {
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			DataSet myDataSet=new DataSet();
			// The query comes from seach_getstrsql with true, so it selects columns and applies
			// ordering.
			string sqlstr=seach_getstrsql(true,topn,listtype,listbound,goodskey,goodstypeid,goodstype2id,goodstype3id,goodsorderby,goodsdesc,countn,userorderby,userdesc);
			SqlConnection myConnection=new SqlConnection(shopfanction.Conntmp);
			SqlDataAdapter myadapter=new SqlDataAdapter(sqlstr,myConnection);
			// Fill skips listnum rows and keeps at most the configured page size. With listnum 40
			// and a page size of 20, result rows 40–59 (zero-based) land in table "listgoods".
			myadapter.Fill(myDataSet,listnum,Convert.ToInt32(hishopwebconfig.lanvoza_static_Gethishopwebconfig("search.aspx.goodslistnum")),"listgoods");
			myConnection.Close();
			return myDataSet;
		}
		/// <summary>
		/// 计算查询商品的总数
		/// </summary>
		/// <param name="topn"></param>
		/// <param name="goodskey"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2id"></param>
		/// <param name="goodstype3id"></param>
		/// <param name="goodsorderby"></param>
		/// <param name="goodsdesc"></param>
		/// <returns></returns>
		public int getgoodslistnum(string topn,int listtype,string listbound,string goodskey,string goodstypeid,string goodstype2id,string goodstype3id,string goodsorderby,int goodsdesc) {
			// The query is built in count mode, with ordering left out.
			string sqlstr=seach_getstrsql(false,topn,listtype,listbound,goodskey,goodstypeid,goodstype2id,goodstype3id,goodsorderby,goodsdesc,0,"","");
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			int retint;
			// topn "-1" runs count(*) and treats "err" as 0. Otherwise the top-n id list is loaded
			// and its rows are counted, so topn "50" against 120 matches gives 50.
			if(topn=="-1") {
				string returnnum=shopfanction.fantionGetvalue(sqlstr);
				if(returnnum=="err") {
					retint=0;
				} else {
					retint=int.Parse(returnnum);
				}
			} else {
				DataSet myDataSet=shopfanction.fanctiondataset(sqlstr);
				retint=myDataSet.Tables[0].Rows.Count;
			}
			return retint;
		}
		/// <summary>
		/// 获取搜索SQL语句
		/// </summary>
		/// <param name="type"></param>
		/// <param name="topn"></param>
		/// <param name="listtype"></param>
		/// <param name="listbound"></param>
		/// <param name="goodskey"></param>
		/// <param name="goodstypeid"></param>
		/// <param name="goodstype2id"></param>
		/// <param name="goodstype3id"></param>
		/// <param name="goodsorderby"></param>
		/// <param name="goodsdesc"></param>
		/// <returns></returns>
	private string seach_getstrsql(bool type,string topn,int listtype,string listbound,string goodskey,string goodstypeid,string goodstype2id,string goodstype3id,string goodsorderby,int goodsdesc,int countn,string userorderby,string userdesc) {
			DataSet myDataSet=new DataSet();
			string strsql="";
			// Every id is checked by seach_sqlnumber and the order column by seach_sqlname before
			// being spliced in. Either throws ArgumentException on bad text, and empty values are
			// skipped.
			if(topn!="-1") topn=seach_sqlnumber(topn);
			if(goodstypeid!=null && goodstypeid!="") goodstypeid=seach_sqlnumber(goodstypeid);
			if(goodstype2id!=null && goodstype2id!="") goodstype2id=seach_sqlnumber(goodstype2id);
			if(goodstype3id!=null && goodstype3id!="") goodstype3id=seach_sqlnumber(goodstype3id);
			if(goodsorderby!=null && goodsorderby!="") goodsorderby=seach_sqlname(goodsorderby);
			//这里主要有标准搜索和扩展搜索
			if(listtype==1 || listtype==3) {
				if(type) {
					// Row mode returns a fixed column list, and count mode returns count(*) or,
					// when topn is set, a list of ids for counting.
					if(topn=="-1") {
						strsql="select  goodsid,goodsname,goodsmoney,goodsmoney2,goodsimage,goodstext,goodstime,goodsviewnum,goodsnum,goodsyouhuiid,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2 from lanvoza_goods where ";
					} else {
						strsql="select top "+topn+"  goodsid,goodsname,goodsmoney,goodsmoney2,goodsimage,goodstext,goodstime,goodsviewnum,goodsnum,goodsyouhuiid,goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2 from lanvoza_goods where  ";
					}
				} else {
					if(topn=="-1") {
						strsql="select count(*) from lanvoza_goods where ";
					} else {
						strsql="select top "+topn+" goodsid from lanvoza_goods where ";
					}
				}
				//(re)define
				if(goodskey!="") {
					// Keywords split on spaces and columns split on commas. With listtype 1 every
					// word must match inside one column, and the columns are OR-ed together.
					string[] strarr=goodskey.Split(' ');
					string[] colArr=listbound.Split(',');
					strsql+=" ( ";
					foreach(string col in colArr) {
						// The return value is discarded. The call serves as validation, throwing
						// for a column name with characters outside the allowed set.
						seach_sqlname(col);
						strsql+=" (";
						foreach(string str in strarr) {
							if(listtype==3) {
								// listtype 3 prefix-matches F_GetHelpCode(col), qualified by the
								// database user. A login of "sa" is mapped to "dbo", the user that
								// login runs as, and words are OR-ed instead of AND-ed.
								hishopwebconfig myhishopwebconfig=new hishopwebconfig(mycontext.Server.MapPath("web.config"));
								string username=myhishopwebconfig.lanvoza_getDBuser();
								if(username.ToLower()=="sa") username="dbo";
								strsql+=" ["+username+"].F_GetHelpCode("+col+") like '"+str.Replace("'","''")+"%' or";
							} else {
								strsql+=" "+col+" like '%"+str.Replace("'","''")+"%' and";
							}
						}
						// Trims the trailing connector. Removing three characters cuts " or" or
						// the "and" of " and". With columns "goodsname,goodstext" and words "red
						// shoe", the text becomes "( (goodsname like '%red%' and goodsname like
						// '%shoe%' ) or (goodstext ...) ) and ".
						strsql=strsql.Substring(0,strsql.Length-3);
						strsql+=") or";
					}
					// Removes the final "or" before the group is closed.
					strsql=strsql.Substring(0,strsql.Length-2);
					strsql+=" ) and ";
				}
				//goodstype
				if(goodstypeid!="") {
					strsql+="goodstypeid="+goodstypeid+" and ";
					if(goodstype2id!="") {
						strsql+="goodstype2id="+goodstype2id+" and ";
					}
					if(goodstype3id!="") {
						strsql+="goodstype3id="+goodstype3id+" and ";
					}
				}
				//visible
				strsql+=" visible=1";
				// Ordering is added only in row mode, and goodsdesc 1 appends DESC.
				if(type) {
					//排序
					if(goodsorderby!="") {
						strsql+=" order by "+goodsorderby;
						if(goodsdesc==1) {
							strsql+=" DESC";
						}
					}
				}
			} else if(listtype==0) {
				//这里就是字段搜索
				lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
				// The extension table is the category's ext when set, or else its own id. This is
				// the same resolution lanvoza_GetExtProID does for a top-level category, and it
				// requires goodstypeid to be non-empty.
				string id=shopfanction.fantionGetvalue("select ext from lanvoza_type where id="+goodstypeid);
				if(id=="err" || id=="0") id=goodstypeid;
				if(type) {
					if(topn=="-1") {
						strsql="select * from ["+id+"] join lanvoza_goods on ["+id+"].goodsid=lanvoza_goods.goodsid where ";
					} else {
						strsql="select top "+topn+" * from ["+id+"] join lanvoza_goods on ["+id+"].goodsid=lanvoza_goods.goodsid where ";
					}
				} else {
					if(topn=="-1") {
						strsql="select count(*) from ["+id+"] join lanvoza_goods on ["+id+"].goodsid=lanvoza_goods.goodsid where ";
					} else {
						strsql="select top "+topn+" lanvoza_goods.goodsid from ["+id+"] join lanvoza_goods on ["+id+"].goodsid=lanvoza_goods.goodsid where ";
					}
				}
				//define
				if(goodskey!="") {
					// Here keywords are split on commas, and each one must match the single
					// extension column named by listbound.
					string[] strArr=goodskey.Split(',');
					seach_sqlname(listbound);
					foreach(string str in strArr) {
						strsql+="["+id+"]."+listbound+" like '%"+str.Replace("'","''")+"%' and ";
					}
				}
				//goodstype
				if(goodstypeid!="") {
					strsql+=" lanvoza_goods.goodstypeid="+goodstypeid+" and ";
					if(goodstype2id!="") {
						strsql+=" lanvoza_goods.goodstype2id="+goodstype2id+" and";
					}
					if(goodstype3id!="") {
						strsql+=" lanvoza_goods.goodstype3id="+goodstype3id+" and";
					}
				}
				//visible
				strsql+=" lanvoza_goods.visible=1 ";
				if(type) {
					//排序
					if(goodsorderby!="") {
						strsql+=" order by lanvoza_goods."+goodsorderby;
						if(goodsdesc==1) {
							strsql+=" DESC";
						}
					}
				}
			} else if(listtype==2) {
				//这里是扩展搜索
				lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
				if(type) {
					if(topn=="-1") {
						strsql="select * from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goodsExpselect.goodsid=lanvoza_goods.goodsid where ";
					} else {
						strsql="select top "+topn+" * from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goodsExpselect.goodsid=lanvoza_goods.goodsid where ";
					}
				} else {
					if(topn=="-1") {
						strsql="select count(*) from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goodsExpselect.goodsid=lanvoza_goods.goodsid where ";
					} else {
						strsql="select top "+topn+" lanvoza_goods.goodsid from lanvoza_goodsExpselect join lanvoza_goods on lanvoza_goodsExpselect.goodsid=lanvoza_goods.goodsid where ";
					}
				}
				//goodskey
				if(goodskey!="") {
					// Each comma-separated key must be an integer option id, and every id is added
					// as its own AND-ed condition on goodstableselectid.
					string[] strArr=goodskey.Split(',');
					foreach(string str in strArr) {
						strsql+="lanvoza_goodsExpselect.goodstableselectid = "+seach_sqlnumber(str)+" and ";
					}
				}
				//goodstype
				if(goodstypeid!="") {
					strsql+=" lanvoza_goods.goodstypeid="+goodstypeid+" and ";
					if(goodstype2id!="") {
						strsql+=" lanvoza_goods.goodstype2id="+goodstype2id+" and";
					}
					if(goodstype3id!="") {
						strsql+=" lanvoza_goods.goodstype3id="+goodstype3id+" and";
					}
				}
				//visible
				strsql+=" lanvoza_goods.visible=1 ";
				if(type) {
					//	排序
					if(goodsorderby!="") {
						strsql+=" order by lanvoza_goods."+goodsorderby;
						if(goodsdesc==1) {
							strsql+=" DESC";
						}
					}
				}
			}
			return strsql;
		}
		private static string seach_sqlnumber(string value) {
			// Trims the text and requires an optional minus followed by digits only. " 12 "
			// returns "12", while "12a" or null throws ArgumentException.
			string str=value==null?"":value.Trim();
			if(!Regex.IsMatch(str,@"^-?[0-9]+$")) throw new ArgumentException(value);
			return str;
		}
		private static string seach_sqlname(string value) {
			// Every comma part must consist of word characters, dots or brackets.
			// "lanvoza_goods.goodsname" passes, but "goodstime desc" throws because of the space,
			// so descending order has to come through goodsdesc. The original string is returned
			// untrimmed.
			string[] parts=(value==null?"":value).Split(',');
			foreach(string part in parts) {
				if(!Regex.IsMatch(part.Trim(),@"^[\w\.\[\]]+$")) throw new ArgumentException(value);
			}
			return value;
		}
		/// <summary>
		/// 增加商品某项数目
		/// </summary>
		/// <param name="goodsid"></param>
		/// <param name="addtype"></param>
		/// <returns></returns>
		public string addgoodsnum(string goodsid,string addtype) {
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// addtype is a column name whose value is incremented by one for the product. The
			// result is passed back as the database layer reports it.
			string retstr=shopfanction.fanctiondatabase("update lanvoza_goods set "+addtype+"="+addtype+"+1 where goodsid='"+goodsid+"'");
			if(retstr!="ok") {
				return retstr;
			} else {
				return "ok";
			}
		}
		/// <summary>
		/// 十位创建文本文件
		/// </summary>
		/// <param name="PathFilename"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public string lanvoza_CreatFile(string PathFilename, string text) {
			string retstr="ok";
			// FileMode.CreateNew throws IOException for an existing file before the try, so that
			// error reaches the caller. Text is written in the system ANSI code page.
			FileStream fs=new FileStream(PathFilename,FileMode.CreateNew);
			StreamWriter sw=new StreamWriter(fs,System.Text.Encoding.Default);
			try {
				sw.Write(text);
			} catch (Exception ex) {
				retstr=ex.Message;
			} finally {
				sw.Close();
			}
			return retstr;
		}
		/// <summary>
		/// 创建文本文件
		/// </summary>
		/// <param name="PathFilename"></param>
		/// <param name="text"></param>
		/// <param name="isfugai">如果文件已经存在是否覆盖</param>
		/// <returns></returns>
		public string lanvoza_CreatFile(string PathFilename, string text,bool isfugai) {
			string retstr="ok";
			// FileMode.Create replaces any existing file.
			FileStream fs=new FileStream(PathFilename,FileMode.Create);
			StreamWriter sw=new StreamWriter(fs,System.Text.Encoding.Default);
			try {
				sw.Write(text);
			} catch (Exception ex) {
				retstr=ex.Message;
			} finally {
				sw.Close();
			}
			return retstr;
		}
		/// <summary>
		/// 读取文本文件
		/// </summary>
		/// <param name="PathFilename"></param>
		/// <returns></returns>
		public string lanvoza_ReadFile(string PathFilename) {
			// Open throws when the file is missing. A failure while reading returns the exception
			// message as if it were the file's content.
			FileStream fs=new FileStream(PathFilename,FileMode.Open);
			StreamReader myread=new StreamReader(fs,System.Text.Encoding.Default);
			string returnstr="";
			try {
				returnstr=myread.ReadToEnd();
			} catch (Exception ex) {
				returnstr=ex.Message;
			} finally {
				myread.Close();
			}
			return returnstr;
		}
		/// <summary>
		/// 读取广告信息生成广告代码用于显示
		/// </summary>
		/// <param name="ADSweizhi"></param>
		/// <param name="goodstype"></param>
		/// <param name="goodsid"></param>
		/// <param name="ApplicationPath"></param>
		/// <returns></returns>
		public string lanvoza_ReadAds2Display(string ADSweizhi,string goodstype,string goodsid,string ApplicationPath) {
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			string retstr="null";
			// The page level picks the stored procedure that lists candidate ads for position
			// ADSweizhi. A batch that begins with a procedure name runs it without EXEC.
			switch(goodstype) {
				case "default":
					string defquerystrsql="lanvoza_getdefaultads '"+ADSweizhi+"'";
					retstr=lanvoza_ReadAds2Display_readADSid(defquerystrsql,ApplicationPath);
					break;
		
				case "goodstype":
					string queryType1strsql="lanvoza_getgoodstypeADS "+ADSweizhi+","+goodsid;
					retstr=lanvoza_ReadAds2Display_readADSid(queryType1strsql,ApplicationPath);
					break;
				case "goodstype2":
					// For a second-level page, goodsid holds the second-level id and the parent is
					// looked up for the procedure.
					string goodstypeid=shopfanction.fantionGetvalue("select goodstypeid from lanvoza_type2 where id="+goodsid);
					string queryType2strsql="lanvoza_getgoodstype2ads "+ADSweizhi+","+goodstypeid+","+goodsid;
					retstr=lanvoza_ReadAds2Display_readADSid(queryType2strsql,ApplicationPath);
					break;
				case "goodstype3":
					goodstypeid=shopfanction.fantionGetvalue("select goodstypeid from lanvoza_type3 where id="+goodsid);
					string goodstype2id=shopfanction.fantionGetvalue("select goodstype2id from lanvoza_type3 where id="+goodsid);
					string queryType3strsql="lanvoza_getgoodstype3ads "+goodstype+","+goodstype2id+","+goodstypeid+","+ADSweizhi+","+goodsid;
					retstr=lanvoza_ReadAds2Display_readADSid(queryType3strsql,ApplicationPath);
					break;
				case "goods":
					// For a product page, all three category ids of the product are looked up and
					// passed along.
					goodstypeid=shopfanction.fantionGetvalue("select goodstypeid from lanvoza_goods where goodsid="+goodsid);
					goodstype2id=shopfanction.fantionGetvalue("select goodstype2id from lanvoza_goods where goodsid="+goodsid);
					string goodstype3id=shopfanction.fantionGetvalue("select goodstype3id from lanvoza_goods where goodsid="+goodsid);
					string goodsquerystrsql="Lanvoza_GetgoodsADS "+ADSweizhi+","+goodstype3id+","+goodstype2id+","+goodstypeid+","+goodsid;
					retstr=lanvoza_ReadAds2Display_readADSid(goodsquerystrsql,ApplicationPath);
					break;
				default:
					string otherquerystrsql="lanvoza_getotherads "+ADSweizhi;
					retstr=lanvoza_ReadAds2Display_readADSid(otherquerystrsql,ApplicationPath);
					break;
			}
			return retstr;
		}
		/// <summary>
		/// 读取广告分析并返回给广告代码
		/// </summary>
		/// <param name="strsql"></param>
		/// <param name="ApplicationPath"></param>
		/// <returns></returns>
		private string lanvoza_ReadAds2Display_readADSid(string strsql,string ApplicationPath) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			int cnt=0;
			// Each row is one candidate ad id. No rows gives the text "null", and a single row is
			// used directly.
			DataSet myDataSet=myshopfanction.fanctiondataset(strsql);
			cnt=myDataSet.Tables[0].Rows.Count;
			if(cnt<=0) {
				myDataSet.Dispose();
				return "null";
			} else {
				string adid;
				if(cnt == 1) {
					adid = myDataSet.Tables[0].Rows[0][0].ToString();
				} else {
					Random rnd = new Random();
					// With several candidates one is picked uniformly at random, using a
					// clock-seeded Random for each call.
					adid = myDataSet.Tables[0].Rows[rnd.Next(cnt)][0].ToString();
				}
				myDataSet.Dispose();
				string retstr=lanvoza_ReadAds2Display_read(adid,ApplicationPath);
				return retstr;
			}
		}
		/// <summary>
		/// 读取广告信息生成广告代码
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private string lanvoza_ReadAds2Display_read(string id,string ApplicationPath) {
			string outid="";
			string imageurl="";
			string selectads="";
			string navigateurl="";
			string alternatetext="";
			string width="";
			string high="";
			string returnstrs="";
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			string querystr="select id,imageurl,selectads,navigateurl,alternatetext,imagewidth,imagehigh from Lanvoza_adsxml where id="+id;
			// Seven columns are read by position in the order of the select list.
			string[] retstrarr=shopfanction.fantionGetvalues(querystr);
			outid=retstrarr[0];
			imageurl=retstrarr[1];
			selectads=retstrarr[2];
			navigateurl=retstrarr[3];
			alternatetext=retstrarr[4];
			width=retstrarr[5];
			high=retstrarr[6];
			// -1 means omit the attribute. 300 becomes " width='300'" and is inserted into the tag
			// as it is.
			if(width=="-1") {
				width="";
			} else {
				width=" width='"+width+"'";
			}
			if(high=="-1") {
				high="";
			} else {
				high=" height='"+high+"'";
			}
			// When selectads is "True", imageurl names a file of ready HTML under the site root,
			// and its doubled single quotes are restored.
			if(selectads=="True") {
				if(File.Exists(mycontext.Server.MapPath("~/"+imageurl))) {
					returnstrs=lanvoza_ReadFile(mycontext.Server.MapPath("~/"+imageurl));
					returnstrs=returnstrs.Replace("''","'");
				}
			} else {
				// Otherwise the last three characters of the URL choose the markup: swf gives
				// Flash OBJECT/embed code, while gif, jpg and png give IMG. Any other ending, such
				// as "jpeg", produces an empty string.
				switch(imageurl.Substring(imageurl.Length-3,3).ToLower().ToString()) {
					case "swf":
						returnstrs="<OBJECT codeBase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,2,0' "+width+high+" classid='clsid:D27CDB6E-AE6D-11cf-96B8-444553540000'>";
						returnstrs+="<PARAM NAME='_cx' VALUE='10425'>";
						returnstrs+="<PARAM NAME='_cy' VALUE='1852'>";
						returnstrs+="<PARAM NAME='FlashVars' VALUE='10425'>";
						returnstrs+="<PARAM NAME='Movie' VALUE='"+imageurl+"'>";
						returnstrs+="<PARAM NAME='Src' VALUE='"+imageurl+"'>";
						returnstrs+="<PARAM NAME='WMode' VALUE='Window'>";
						returnstrs+="<PARAM NAME='Play' VALUE='-1'>";
						returnstrs+="<PARAM NAME='Loop' VALUE='-1'>";
						returnstrs+="<PARAM NAME='Quality' VALUE='High'>";
						returnstrs+="<PARAM NAME='SAlign' VALUE=''>";
						returnstrs+="<PARAM NAME='Menu' VALUE='-1'>";
						returnstrs+="<PARAM NAME='Base' VALUE=''>";
						returnstrs+="<PARAM NAME='AllowScriptAccess' VALUE='always'>";
						returnstrs+="<PARAM NAME='Scale' VALUE='ExactFit'>";
						returnstrs+="<PARAM NAME='DeviceFont' VALUE='0'>";
						returnstrs+="<PARAM NAME='EmbedMovie' VALUE='0'>";
						returnstrs+="<PARAM NAME='BGColor' VALUE=''>";
						returnstrs+="<PARAM NAME='SWRemote' VALUE=''>";
						returnstrs+=
							"<embed src='"+imageurl+"' quality='high' "+
							"pluginspage='http://www.macromedia.com/shockwave/download/"+
							"index.cgi?P1_Prod_Version=ShockwaveFlash' "+
							"type='application/x-shockwave-flash' "+
							"scale='exactfit' "+
							width+
							high+
							" bgcolor=''>";
						returnstrs+="</embed>";
						returnstrs+="</OBJECT>";
						break;
					case "gif":
					case "jpg":
					case "png":
						if(navigateurl.Trim() != "") {
							// A non-blank target wraps the image in a link to Lanvoza_adsGOTO.aspx
							// carrying the ad id and the URL-encoded target.
							returnstrs="<A href='Lanvoza_adsGOTO.aspx?adsid="+outid+"&url="+mycontext.Server.UrlEncode(navigateurl)+"' target=_blank><IMG alt='"+alternatetext+"' src='"+imageurl+"' "+width+high+" border=0></A>";
						} else {
							returnstrs="<IMG alt='"+alternatetext+"' src='"+imageurl+"' "+width+high+" border=0>";
						}
						break;
				}
			}
			return returnstrs;
		}
		/// <summary>
		/// 查询商品是否有优惠显示，并返回显示
		/// </summary>
		/// <param name="goodsname"></param>
		/// <param name="goodsyouhuiadio"></param>
		/// <param name="goodsyouhuitime"></param>
		/// <param name="goodsyouhuitime2"></param>
		/// <returns></returns>
		public string lanvoza_Getgoodsyouhui(string goodsname,string goodsid,string goodsmoney,string goodsmoney2_1,out string goodsmoney2,string goodsyouhuiadio,string goodsyouhuitime,string goodsyouhuitime2,string icon) {
			string retstr;
			// The out price defaults to goodsmoney2_1 in the current culture's currency format.
			double moneynum=Convert.ToDouble(goodsmoney2_1);
			goodsmoney2=moneynum.ToString("c");
			retstr="<a href='Viewgoods.aspx?goodsid="+goodsid+"' target=_'blank'><font class='goodsname'>"+goodsname+"</font></a>";
			//如果在优惠时间范围内
			if(double.Parse(goodsyouhuiadio)!=-1) {
				if(double.Parse(goodsyouhuiadio)>0) {
					if(DateTime.Now>=Convert.ToDateTime(goodsyouhuitime) && DateTime.Now<=Convert.ToDateTime(goodsyouhuitime2)) {
						//商品需要处理的class="goodsname"
						double nowmoney=Convert.ToDouble(goodsyouhuiadio)*Convert.ToDouble(goodsmoney)/10;
						goodsmoney2=nowmoney.ToString("c");
						retstr=retstr+" <img src='"+icon+"' alt='"+goodsyouhuiadio+rm.GetString("lanvoza_Getgoodsyouhui_return_1")+goodsyouhuitime2+"' border='0'>";
					}
				}
			}
			return retstr;
		}
		/// <summary>
		/// 根据给出的除以商品大图的URL
		/// </summary>
		/// <param name="bigimageurl"></param>
		/// <returns></returns>
		public string lanvoza_bigimage2image(string bigimageurl,bool isaddDb) {
			int width=80;
			int high=80;
			// The thumbnail box is 80×80 unless defaultwidth or defaulthigh is set to a non-empty
			// value in config.
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultwidth")!="") {
				width=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaultwidth"));
			}
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaulthigh")!="") {
				high=int.Parse(hishopwebconfig.lanvoza_static_Gethishopwebconfig("defaulthigh"));
			}
			string retstr=lanvoza_bigimage2image(bigimageurl,isaddDb,width,high);
			return retstr;
		}
		
		/// <summary>
		/// 根据给出的除以商品大图的URL
		/// </summary>
		/// <param name="bigimageurl"></param>
		/// <returns></returns>
		public string lanvoza_bigimage2image(string bigimageurl,bool isaddDb,int defaultwidth,int defaulthigh) {
			try {
				//先打开图片
				System.Drawing.Image img=System.Drawing.Image.FromFile(mycontext.Server.MapPath("../"+bigimageurl));
				//在进行图片压缩
				int t_high,t_width;
				double nowwidth=img.Width;
				double nowhigh=img.Height;
				// Landscape images keep the full box width and scale the height. Everything else,
				// squares included, keeps the box height and scales the width, with 10 pixels as
				// the minimum. 800×600 into 80×80 gives 80×60, and 300×900 gives 27×80.
				if(nowwidth>nowhigh) {
					t_high=Convert.ToInt32((defaultwidth/nowwidth)*nowhigh);
					if(t_high<=10) {
						t_high=10;
					}
					t_width=defaultwidth;
				} else {
					t_width=Convert.ToInt32((defaulthigh/nowhigh)*nowwidth);
					if(t_width<=10) {
						t_width=10;
					}
					t_high=defaulthigh;
				}
				System.Drawing.Bitmap nowimg=new System.Drawing.Bitmap(t_width,t_high);
				System.Drawing.Graphics gp=System.Drawing.Graphics.FromImage(nowimg);			//这里用这个压缩方法产生的图片比较清晰
				gp.DrawImage(img,0,0,t_width,t_high);			//保存图片
				// The thumbnail path replaces the last four characters with "_X.png", so
				// "upimages/a/b.jpg" becomes "upimages/a/b_X.png".
				nowimg.Save(mycontext.Server.MapPath("../"+bigimageurl.Substring(0,bigimageurl.Length-4)+"_X.png"),ImageFormat.Png);
				string fileurl=bigimageurl.Substring(0,bigimageurl.Length-4)+"_X.png";
				//释放图片
				gp.Dispose();
				img.Dispose();
				nowimg.Dispose();
				if(isaddDb) {
					//添加数据库
					lanvoza_file2db(fileurl);
				}
				return fileurl;
			} catch(Exception ex) {
				// Errors return a localised prefix and the message instead of a path.
				return rm.GetString("lanvoza_bigimage2image_err_1")+ex.Message;
			}
		}
		/// <summary>
		/// 根据给出的除以商品大图的URL
		/// </summary>
		/// <param name="width"></param>
		/// <param name="high"></param>
		public void lanvoza_smallimage2smallimageALL(int width,int high) {
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// Rebuilds thumbnails for every registered file under ProductPic. Paths are
			// lower-cased first, so existing "_X.png" thumbnails are recognised and skipped, and
			// none of the new ones are registered.
			SqlDataReader mydata=shopfanction.fanctiondatareader("select fileurl from lanvoza_file where fileurl like 'upimages/ProductPic/%'");

			while(mydata.Read()) {
				string mdata=mydata[0].ToString().ToLower();
				if(!mdata.EndsWith("_x.png")) {
					lanvoza_bigimage2image(mdata,false,width,high);
				}
			}
			mydata.Close();
		}
		/// <summary>
		/// 生成随机图片
		/// </summary>
		public void lanvoza_createimage() {
			Bitmap img=new Bitmap(200,30);
			Graphics gp=Graphics.FromImage(img);
			gp.Clear(Color.Black);
			gp.DrawString("123456",new Font("Courier New",12),new SolidBrush(Color.White),5,5);
		}
		/// <summary>
		/// 将文件添加到数据库
		/// </summary>
		public string lanvoza_file2db(string fileurl) {
			// Only files that exist are registered. Size is stored in whole kilobytes, so 1500
			// bytes gives 1. Width and height are read for gif, jpg and png and stay -1 for other
			// types.
			if(File.Exists(mycontext.Server.MapPath("../"+fileurl))) {
				try {
					string fileext=Path.GetExtension(fileurl).Replace(".","");
					FileInfo myfile=new FileInfo(mycontext.Server.MapPath("../"+fileurl));
					long filesize=myfile.Length/1024;
					fileext=fileext.ToLower();
					int width=-1;
					int high=-1;
					if(fileext=="gif" || fileext=="jpg" || fileext=="png") {
						Image myimage=Image.FromFile(mycontext.Server.MapPath("../"+fileurl));
						width=myimage.Width;
						high=myimage.Height;
						myimage.Dispose();
					}
					lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
					// The path and extension have quotes doubled. The new lanvoza_file id returned
					// through @@identity is the success value.
					string returnvalue=shopfanction.fantionGetvalue("insert into lanvoza_file (fileurl,fileext,filesize,filewidth,filehigh,datetime) values ('"+fileurl.Replace("'","''")+"','"+fileext.Replace("'","''")+"',"+filesize.ToString()+","+width+","+high+",getdate())  select @@identity");
					if(returnvalue!="err") {
						return returnvalue;
					} else {
						return rm.GetString("lanvoza_file2db_return_1")+returnvalue;
					}
				} catch(Exception ex) {
					return rm.GetString("lanvoza_file2db_return_1")+ex.Message;
				}
			} else {
				return rm.GetString("lanvoza_file2db_return_2");
			}
		}
		/// <summary>
		/// 获取目录
		/// </summary>
		/// <returns></returns>
		public DataTable lanvoza_GetStyleDirlist() {
			DataTable retdatatable = new DataTable();
			retdatatable.Columns.Add("dirname");
			retdatatable.Columns.Add("stylename");
			retdatatable.Columns.Add("author");
			retdatatable.Columns.Add("datetime");
			retdatatable.Columns.Add("url");
			retdatatable.Columns.Add("mail");
			retdatatable.Columns.Add("preview");
			retdatatable.Columns.Add("adslocation");
			retdatatable.Columns.Add("type");//1 是新类型 0是老类型
			// Folders under ../newstyle are listed first with metadata from their info.xml, marked
			// type "1". Each field reads the file again through lanvoza_xml_get.
			string[] dirs = System.IO.Directory.GetDirectories(mycontext.Server.MapPath("../newstyle"));
			foreach (string dir in dirs) {
				DataRow mydatarow= retdatatable.NewRow();
				mydatarow["dirname"]=Path.GetFileName(dir);
				mydatarow["stylename"]=lanvoza_xml_get("stylename","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["author"]=lanvoza_xml_get("author","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["datetime"]=lanvoza_xml_get("datetime","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["url"]=lanvoza_xml_get("url","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["mail"]=lanvoza_xml_get("mail","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["preview"]=lanvoza_xml_get("preview","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["adslocation"]=lanvoza_xml_get("adslocation","../newstyle/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["type"]="1";
				retdatatable.Rows.Add(mydatarow);
			}
			// Folders under ../style follow, marked type "0", with the folder name used as the
			// style name.
			dirs = System.IO.Directory.GetDirectories(mycontext.Server.MapPath("../style"));
			foreach (string dir in dirs) {
				DataRow mydatarow= retdatatable.NewRow();
				mydatarow["dirname"]=Path.GetFileName(dir);
				mydatarow["stylename"]=Path.GetFileName(dir);
				mydatarow["author"]=lanvoza_xml_get("author","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["datetime"]=lanvoza_xml_get("datetime","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["url"]=lanvoza_xml_get("url","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["mail"]=lanvoza_xml_get("mail","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["preview"]=lanvoza_xml_get("preview","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["adslocation"]=lanvoza_xml_get("adslocation","../style/"+Path.GetFileName(dir)+"/info.xml","theinfo");
				mydatarow["type"]="0";
				retdatatable.Rows.Add(mydatarow);
			}
			return retdatatable;
		}
		/// <summary>
		/// 根据给出不同的类别返回对应的模板路径
		/// </summary>
		/// <param name="stylename"></param>
		/// <param name="filename"></param>
		/// <returns></returns>
		public string lanvoza_GetStylePath(string stylename,string filename) {
			// A style value with a colon points to a new-style folder. The response becomes a
			// small HTML page that redirects to folder/current page plus the query string, and
			// then the response ends.
			string[] stylename_arr=stylename.Split(':');
			if(stylename_arr.Length>1) {
				string filename_url=Path.GetFileName(HttpContext.Current.Request.Path).ToLower();
				// Quote, angle bracket and backslash characters in the query are percent-encoded
				// before being placed inside the href and script string.
				string filename_url_query=HttpContext.Current.Request.Url.Query.Replace("'","%27").Replace("\"","%22").Replace("<","%3C").Replace(">","%3E").Replace("\\","%5C");
				string retstr_js="<html>\r\n"+
						"<head>\r\n"+
						"<meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\">\r\n"+
						"<meta name=\"description\" content=\""+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_description")+"\">\r\n"+
						"<meta name=\"Keywords\" content=\""+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_keywords")+"\">\r\n"+
						"<title>"+hishopwebconfig.lanvoza_static_Gethishopwebconfig("shopname")+hishopwebconfig.lanvoza_static_Gethishopwebconfig("site_keywords")+"</title>\r\n"+
						"</head>\r\n"+
						"<body>\r\n"+
						"<a href='"+stylename_arr[0]+"/"+filename_url+filename_url_query+"' id=\"gotochs\" name=\"gotochs\">Loading...</a>\r\n"+
						"<script language='javascript'>\r\n"+
						"//document.all.gotochs.click();\r\n"+
						"location.href='"+stylename_arr[0]+"/"+filename_url+filename_url_query+"';\r\n"+
						"</script>\r\n"+
						"</body>\r\n"+
						"</html>";

				HttpContext.Current.Response.Write(retstr_js);
				// Response.End stops the request by raising ThreadAbortException, so in normal
				// ASP.NET hosting the return below is not reached.
				HttpContext.Current.Response.End();
				return "default/"+filename;
			} else {
				// Plain style names fall back to the default folder when the file is missing from
				// style/name/ relative to the request.
				if(System.IO.File.Exists(mycontext.Server.MapPath("style/"+stylename+"/"+filename))) {
					return stylename+"/"+filename;
				} else {
					return "default/"+filename;
				}
			}
		}
		/// <summary>
		/// 更加商品类别获取style文件夹
		/// </summary>
		/// <param name="goodstypeid"></param>
		/// <returns></returns>
		public string lanvoza_Getstyle(string goodstypeid) {
			// "-1" asks for the site-wide style from web config. Any other id returns
			// lanvoza_type.style, which may be "err" for an unknown id.
			if(goodstypeid=="-1") {
				hishopwebconfig myhishopwebconfig=new hishopwebconfig();
				return myhishopwebconfig.lanvoza_getLanvozaWebConfig("-1");
			}
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string id=myshopfanction.fantionGetvalue("select style from lanvoza_type where id="+goodstypeid);
			return id;
		}
		/// <summary>
		/// 根据给出的模版路径和图片类型返回路径
		/// </summary>
		/// <param name="stylename"></param>
		/// <param name="iconname"></param>
		/// <returns></returns>
		public string lanvoza_GetstyleIcon(string stylename,string iconname) {
			string retstr="";
			XmlTextReader mydr = new XmlTextReader(mycontext.Server.MapPath(stylename));
			mydr.XmlResolver=null;
			// The whole file is scanned, so when several elements share the name the last one's
			// text is returned.
			while(mydr.Read()) {
				if(mydr.NodeType==XmlNodeType.Element && mydr.Name==iconname) {
					retstr=mydr.ReadElementString();
				}
			}
			mydr.Close();
			return retstr;
		}
		/// <summary>
		/// 获取登录IP的列表，返回IPAddress[]数组需要循环读取
		/// </summary>
		/// <returns></returns>
		public IPAddress[] lanvoza_GetuserIPlist() {
			//取出计算机名称
			string HostName = Dns.GetHostName();
			// Returns the addresses of the server's own host name, not those of the visitor.
			IPAddress[] IpArr = Dns.Resolve(HostName).AddressList;
			return IpArr;
		}
		/// <summary>
		/// 返回数据列表 包括快捷项目
		/// </summary>
		/// <returns></returns>
		public DataTable lanvoza_GetFieldTemplastDirlist() {
			string dirname="";
			DataTable retdatatable = new DataTable();
			retdatatable.Columns.Add("dirname");
			retdatatable.Columns.Add("url");
			try {
				// Lists every file in "Fieldtemplate" relative to the request and labels it with
				// its goodstype element. Any exception ends the scan quietly and returns the rows
				// gathered so far.
				string[] dirs = System.IO.Directory.GetFiles(mycontext.Server.MapPath("Fieldtemplate"));
				foreach (string dir in dirs) {
					DataRow mydatarow= retdatatable.NewRow();
					mydatarow["url"]=dir;
					XmlTextReader xmldr=new XmlTextReader(dir);
					xmldr.XmlResolver=null;
					if(xmldr.Read()) {
						// ReadStartElement first moves past the XML declaration to the
						// FieldTemplast root, then steps into goodstype.
						xmldr.ReadStartElement("FieldTemplast");
						xmldr.ReadStartElement("goodstype");
						dirname=rm.GetString("lanvoza_GetFieldTemplastDirlist_text_1")+xmldr.ReadString();
					}
					xmldr.Close();
					mydatarow["dirname"]=dirname;
					retdatatable.Rows.Add(mydatarow);
				}
			} catch {
			}
			return retdatatable;
		}
		/// <summary>
		/// Lists updates found as update/folder/setup.xml files. Each is a table of type/value
		/// rows, and a folder is accepted when exactly 5 or 6 of the wanted types are present. The
		/// view is sorted newest first on the typed datetime column.
		/// </summary>
		public DataView lanvoza_GetUpdatelist() {
			DataTable retdatatable = new DataTable();
			retdatatable.Columns.Add("pathfile");
			retdatatable.Columns.Add("copytype");
			retdatatable.Columns.Add("vertype");
			retdatatable.Columns.Add("nowvertype");
			retdatatable.Columns.Add("issetup");
			retdatatable.Columns.Add("readme");
			// Typing this column as DateTime makes the string values parse on assignment, so the
			// sort below is chronological rather than alphabetical.
			retdatatable.Columns.Add("datetime",Type.GetType("System.DateTime"));
			string[] dirs = System.IO.Directory.GetDirectories(mycontext.Server.MapPath("update/"));
			for(int i=0;i<dirs.Length;i++) {				
				if(File.Exists(dirs[i]+ "/setup.xml")) {					
					DataSet myset=new DataSet();
					myset.ReadXml(dirs[i]+"/setup.xml");
					DataRow[] mydatarow=myset.Tables[0].Select("type='copytype' or type='vertype' or type='nowvertype' or type='issetup' or type='datetime' or type='readme'");
					if(mydatarow.Length==5 || mydatarow.Length==6) {
						DataRow myrow=retdatatable.NewRow();
						myrow["pathfile"]=dirs[i]+"/setup.xml";
						foreach(DataRow mydra in mydatarow) {
							switch(mydra["type"].ToString()) {
								case "copytype":										
									myrow["copytype"]=mydra["value"].ToString();
									break;
								case "vertype":
									myrow["vertype"]=mydra["value"].ToString();
									break;
								case "nowvertype":
									myrow["nowvertype"]=mydra["value"].ToString();
									break;
								case "issetup":
									myrow["issetup"]=mydra["value"].ToString();
									break;
								case "datetime":
									myrow["datetime"]=mydra["value"].ToString();
									break;
								case "readme":
									myrow["readme"]=mydra["value"].ToString();
									break;
								default:
									break;
							}
						}
						retdatatable.Rows.Add(myrow);						
					}					
				}
			}
			DataView myview=retdatatable.DefaultView;
			myview.Sort="datetime desc";
			return myview;
		}
		/// <summary>
		/// 获取完整目录
		/// </summary>
		/// <returns></returns>
		public DataTable lanvoza_GetDirlist(string path) {
			DataTable retdatatable = new DataTable();
			retdatatable.Columns.Add("filename");
			retdatatable.Columns.Add("url");
			try {
				// Lists files only, not subfolders, with their full server path. Errors such as a
				// missing folder give an empty table.
				string[] dirs = System.IO.Directory.GetFiles(mycontext.Server.MapPath("../"+path));
				foreach (string dir in dirs) {
					DataRow mydatarow= retdatatable.NewRow();
					mydatarow["url"]=dir;
					mydatarow["filename"]=Path.GetFileName(dir);
					retdatatable.Rows.Add(mydatarow);
				}
			} catch {
			}
			return retdatatable;
		}
		/// <summary>
		/// 发送邮件
		/// </summary>
		/// <param name="to"></param>
		/// <param name="messages"></param>
		/// <param name="biaoti"></param>
		public void lanvoza_sendMail(string to,string messages,string biaoti) {
			// issendmail "0" disables mail. "1" sends through System.Web.Mail, and any other value
			// uses the jmail component. Failures in either path are swallowed, so callers get no
			// signal.
			if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("issendmail")!="0") {
				if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("issendmail")=="1") {
					try {
						MailMessage mail = new MailMessage();
						mail.From = hishopwebconfig.lanvoza_static_Gethishopwebconfig("email");
						mail.To = to;
						mail.Subject = biaoti; 
						mail.Body = messages;
						mail.BodyFormat=MailFormat.Html;
						SmtpMail.SmtpServer = hishopwebconfig.lanvoza_static_Gethishopwebconfig("smtpserver");
						SmtpMail.Send(mail);
					} catch {
					}
				} else {
					try {
						jmail.MessageClass mailobj = new jmail.MessageClass(); 
						mailobj.Logging = true;
						mailobj.ContentType = "text/html";
						mailobj.Charset = "gb2312";
						mailobj.Subject = biaoti; 
						mailobj.Body = messages;
						mailobj.AddRecipient(to,to,"");
						mailobj.Priority=3;
						mailobj.From = hishopwebconfig.lanvoza_static_Gethishopwebconfig("email");
						// Server credentials are set only when mailenque is empty or "1".
						if(hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailenque")=="" || hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailenque")=="1") {
							mailobj.MailServerPassWord=hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailpass");
							mailobj.MailServerUserName=hishopwebconfig.lanvoza_static_Gethishopwebconfig("mailname");
						}
						mailobj.Send(hishopwebconfig.lanvoza_static_Gethishopwebconfig("smtpserver"),false);
					} catch {
					}
				}
			}
		}
		/// <summary>
		/// 发送邮件
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="messages"></param>
		/// <param name="biaoti"></param>
		/// <param name="isuser"></param>
		public void lanvoza_sendMail(string userid,string messages,string biaoti,bool isuser) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			// Looks up the user's address and sends only when it is not blank.
			string mail=myshopfanction.fantionGetvalue("select mail from lanvoza_user where userid='"+userid+"'");
			if(mail.Trim()!="") {
				lanvoza_sendMail(mail,messages,biaoti);
			}
		}
		/// <summary>
		/// 根据web地址下载文件到当前路径 如果要使用document.name记得用url转换下，注意HTTP头会对"+"转换为"?"
		/// </summary>
		/// <param name="url"></param>
		/// <param name="path"></param>
		public void lanvoza_downloadfile(string url,string path) {
			WebClient mywebclient=new WebClient();
			// The saved name is the last segment of the URL appended directly to path, so path
			// must end with a separator.
			mywebclient.DownloadFile(url,path+Path.GetFileName(url));
			mywebclient.Dispose();
		}
		/// <summary>
		/// Copies a folder tree recursively and overwrites existing files. A missing source does
		/// nothing.
		/// </summary>
		public void lanvoza_CopyDirector(string SourceDirectory,string TargetDirectory) {
			DirectoryInfo SourceDir=new DirectoryInfo(SourceDirectory);
			DirectoryInfo TargetDir=new DirectoryInfo(TargetDirectory);
			if(!SourceDir.Exists) return;
			if(!TargetDir.Exists) TargetDir.Create();
			FileInfo[] allFile=SourceDir.GetFiles();
			for(int i=0;i<allFile.Length;i++)
				File.Copy(allFile[i].FullName,TargetDir.FullName+"\\"+allFile[i].Name,true);
			DirectoryInfo[] allDir=SourceDir.GetDirectories();
			for(int i=0;i<allDir.Length;i++)
				lanvoza_CopyDirector(allDir[i].FullName,TargetDir.FullName+"\\"+allDir[i].Name);
		}
		/// <summary>
		/// 创建新的模板执行aspx文件
		/// </summary>
		/// <param name="styledirname"></param>
		public void lanvoza_CreatNewStyle2(string styledirname) {
			//创建新模板的时候就会执行复制模板Aspx代码，并且删除旧的			
			string spath=mycontext.Server.MapPath("../newstyle/"+styledirname);	
			// The template is copied from ../newstyle/name to ../name, and then each .htm in the
			// copy becomes an .aspx page.
			string dpath=mycontext.Server.MapPath("../"+styledirname);
            lanvoza_CopyDirector(spath,dpath);
			//以下代码用于写入对应的aspx 方便创建新的模板后因为aspx不支持动态修改引用而导致的原始ascx文件无法显示
			// 所以我们在这里创建辅助静态aspx文件
			DirectoryInfo mydirinfo=new DirectoryInfo(dpath);
			if(mydirinfo.Exists) {
				FileInfo[] allHtm=mydirinfo.GetFiles("*.htm");
				string s;
				StreamReader sr;
				StreamWriter sw=null;
				//替代方法
				string patternif = @"<%<lanvoza:(?<ok>[^\s]*)";
				// Comma-delimited list of tags already registered in the current file, so each
				// control gets one Register directive. It is reset after every file.
				string mylist=",";
				for(int i=0;i<allHtm.Length;i++) {
					sr = new StreamReader(allHtm[i].FullName,System.Text.Encoding.GetEncoding("gb2312"));
					s=sr.ReadToEnd();
					sr.Close();
					string cc;
					Regex myreg = new Regex(patternif,RegexOptions.IgnoreCase);
					// Files whose attributes are exactly Hidden|Archive are skipped. Other files
					// are converted and then the .htm is deleted.
					if(allHtm[i].Attributes!=(FileAttributes.Hidden|FileAttributes.Archive)) {
						try {
							string newaspxfilename=Path.ChangeExtension(allHtm[i].FullName,".aspx");
							sw=new StreamWriter(newaspxfilename,false,System.Text.Encoding.GetEncoding("gb2312"));
							MatchCollection matchs = myreg.Matches(s);
							foreach(Match match in matchs) {
								cc=match.Result("${ok}");
								if(mylist.IndexOf(","+cc+",")==-1) {
									// Each distinct tag is registered as the user control
									// ../Newindex/tag.ascx.
									sw.Write("<%@ Register TagPrefix=\"lanvoza\" TagName=\""+cc+"\" Src=\"../Newindex/"+cc+".ascx\" %>");
									mylist=mylist+cc+",";
								}
							}
							sw.Write("<%@ Register TagPrefix=\"lanvoza\" TagName=\"System_Style\" Src=\"../Newindex/System_Style.ascx\" %>");
							s=s.Replace("<title></title>","");
							// Stripping the "<%" and "%>" markers turns the example above into
							// "<lanvoza:goodslist id=a runat=server />".
							s=s.Replace("<%<","<");
							s=s.Replace(">%>",">");
							// The body is wrapped in a server form that starts with the
							// System_Style control, and the three common casings of the body tag
							// are handled.
							s=s.Replace("<body>","<body><form id=\"Form1\" method=\"post\" runat=\"Server\"><lanvoza:System_Style id='System_Style' runat='Server' />");
							s=s.Replace("</body>","</form></body>");
							s=s.Replace("<Body>","<body><form id=\"Form1\" method=\"post\" runat=\"Server\"><lanvoza:System_Style id='System_Style' runat='Server' />");
							s=s.Replace("</Body>","</form></body>");
							s=s.Replace("<BODY>","<body><form id=\"Form1\" method=\"post\" runat=\"Server\"><lanvoza:System_Style id='System_Style' runat='Server' />");
							s=s.Replace("</BODY>","</form></body>");
							sw.Write(s);
						} finally {
							if(sw!=null) sw.Close();
						}
						//创建完成后删除htm模板文件					
						allHtm[i].Delete();
						mylist=",";
					}
				}
				//单个创建后续防止客户翻查找不到文件的aspx文件
				//add2gwc.aspx
				sw=new StreamWriter(dpath+"/add2gwc.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../add2gwc.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.add2gwc\" %>");
				sw.Write("<%@ Register TagPrefix=\"uc1\" TagName=\"viewgoods_userselect\" Src=\"../Newindex/viewgoods_userselect.ascx\" %>");
				sw.Write("<uc1:viewgoods_userselect id=\"Viewgoods_userselect1\" runat=\"Server\"></uc1:viewgoods_userselect></FONT>");
				sw.Close();
				//add2order.aspx
				sw=new StreamWriter(dpath+"/add2order.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../add2order.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.add2order\" %>");
				sw.Close();
				//usermanage_exit.aspx
				sw=new StreamWriter(dpath+"/usermanage_exit.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../usermanage_exit.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.usermanage_exit\" %>");
				sw.Close();
				//add2ordertemp.aspx
				sw=new StreamWriter(dpath+"/add2ordertemp.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../add2ordertemp.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.add2ordertemp\" %>");
				sw.Close();
				//welcome.aspx
				sw=new StreamWriter(dpath+"/welcome.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../welcome.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.Welcome\" %>");
				sw.Close();
				//viewbigimages.aspx
				sw=new StreamWriter(dpath+"/viewbigimages.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../viewbigimages.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.viewbigimages\" %>");
				sw.Write("<a href=\"javascript:history.back(1)\"><DIV runat=\"Server\" id=\"imageurl\" align=\"center\"></DIV></a>");
				sw.Close();
				//viewmoreimages.aspx
				sw=new StreamWriter(dpath+"/viewmoreimages.aspx",false,System.Text.Encoding.GetEncoding("gb2312"));
				sw.Write("<%@ Page language=\"c#\" Codebehind=\"../viewmoreimages.aspx.cs\" AutoEventWireup=\"false\" Inherits=\"lanvoza.NET.viewmoreimages\" %>");
				sw.Write("<a href=\"javascript:history.back(1)\"><DIV runat=\"Server\" id=\"mylabel\" align=\"center\"></DIV></a>");
				sw.Close();
			}
		}
		/// <summary>
		/// 这两个功能暂保留 防止客户定制模板使用了此功能 不用删除直接调hishopfanction
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="point"></param>
		/// <param name="orderid"></param>
		public void lanvoza_addpoint(string userid,string point,string orderid) {
			// point must parse as an integer, or int.Parse throws before any update. Its sign
			// gives the log type: 1 for zero or more, 0 for negative.
			int pointnum=int.Parse(point);
			int up;
			if(pointnum>=0) {
				up=1;
			} else {
				up=0;
			}
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// The four running totals change by the same amount, and a log row records the order
			// id as the source.
			shopfanction.fanctiondatabase("update lanvoza_user set countpoint=countpoint+"+point+",nowcycpoint=nowcycpoint+"+point+",nowcountpoint=nowcountpoint+"+point+",nowsystempoint=nowsystempoint+"+point+" where userid='"+userid+"'");
			shopfanction.fanctiondatabase("insert into lanvoza_pointxx (userid,point,who,type) values ('"+userid+"',"+point+",'"+orderid+"',"+up+")");
		}
		/// <summary>
		/// 这两个功能暂保留 防止客户定制模板使用了此功能 不用删除直接调hishopfanction
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="point"></param>
		public void lanvoza_addadminpoint(string userid,string point) {
			int pointnum=int.Parse(point);
			int up;
			if(pointnum>=0) {
				up=1;
			} else {
				up=0;
			}
			lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
			// Same as lanvoza_addpoint, except that nowadminpoint is changed instead of
			// nowsystempoint and the log source is 'admin'.
			shopfanction.fanctiondatabase("update lanvoza_user set countpoint=countpoint+"+point+",nowcycpoint=nowcycpoint+"+point+",nowcountpoint=nowcountpoint+"+point+",nowadminpoint=nowadminpoint+"+point+" where userid='"+userid+"'");
			shopfanction.fanctiondatabase("insert into lanvoza_pointxx (userid,point,who,type) values ('"+userid+"',"+point+",'admin',"+up+")");
		}
		/// <summary>
		///  修改会员升级
		/// </summary>
		/// <param name="id"></param>
		/// <param name="agent"></param>
		public void lanvoza_agent_chage(string id,string agent) {
			lanvoza.NET.shop.shopfanction myshopfanction=new lanvoza.NET.shop.shopfanction();
			string oldagent=myshopfanction.fantionGetvalue("select agent from lanvoza_user where id="+id);
			string oldagentname="";
			string agentname="";
			// A user who was not an agent simply takes the new level, with grade set to its
			// negative and usermoneytype equal to it.
			if(oldagent=="0") {
				myshopfanction.fanctiondatabase("update lanvoza_user set agent="+agent+",grade=-"+agent+",usermoneytype="+agent+" where id="+id);
				return;
			}
			// Levels 1, 2 and 3 map to the column names agentone, agenttwo and agentthree. Other
			// values leave the name empty.
			switch(oldagent) {
				case "1":
					oldagentname="agentone";
					break;
				case "2":
					oldagentname="agenttwo";
					break;
				case "3":
					oldagentname="agentthree";
					break;
			}
			switch(agent) {
				case "1":
					agentname="agentone";
					break;
				case "2":
					agentname="agenttwo";
					break;
				case "3":
					agentname="agentthree";
					break;
			}
			//要更改
			if(agent!=oldagent) {
				string[] strArr=new string[3];
				// Moving from level 1 to 2, users below level 2 whose agentnow is this id get
				// agenttwo set to this id and agentone cleared. The second statement does the same
				// for plain users whose agentnow is one of those sub-agents, and the third sets
				// the new level.
				strArr[0]="update lanvoza_user set "+agentname+"="+id+","+oldagentname+"=0 where agent<"+agent+" and agentnow="+id;
				strArr[1]="update lanvoza_user set "+agentname+"="+id+","+oldagentname+"=0  where agent=0 and agentnow<> "+id+" and agentnow in (select id from lanvoza_user where agent<"+agent+" and agent>0 and agentnow="+id+")";
				strArr[2]="update lanvoza_user set agent="+agent+",grade=-"+agent+",usermoneytype="+agent+" where id="+id;
				myshopfanction.fanctionTransaction(strArr,3);
			}
		}
		/// <summary>
		/// 直接对会员预付款账户进行操作
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="money"></param>
		/// <param name="fromwho"></param>
		public void lanvoza_addadvance(string userid,decimal money,string fromwho) {
			lanvoza_addadvance(userid,money,fromwho,"");
		}
		/// <summary>
		/// 直接对会员预付款账户进行操作
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="money"></param>
		/// <param name="fromwho"></param>
		/// <param name="text"></param>
		public void lanvoza_addadvance(string userid,decimal money,string fromwho,string text) {
			// A zero amount changes nothing. Otherwise the new balance is the current balance plus
			// the amount, so 100.00 and -30.5 give 69.50, logged with type 0.
			if(money!=(decimal)0) {
				lanvoza.NET.check.hishopcheck myhishopcheck=new lanvoza.NET.check.hishopcheck();
				decimal nowadvance=myhishopcheck.hishoppass_getUserAdvance(userid);
				string type;
				if(money>(decimal)0) {
					type="1";
				} else {
					type="0";
				}
				decimal retmoney=nowadvance+money;
				lanvoza.NET.shop.shopfanction shopfanction=new lanvoza.NET.shop.shopfanction();
				// Amounts are written with two decimals.
				shopfanction.fanctiondatabase("update lanvoza_advance set advance="+retmoney.ToString("f2")+" where userid="+userid);
				shopfanction.fanctiondatabase("insert into lanvoza_advancexx (userid,money,who,type,text) values ("+userid+","+money.ToString("f2")+",'"+fromwho+"',"+type+",'"+text+"')");
				// hishoppass_createNewAdvanceSHA is called after both the balance update and the
				// log insert.
				myhishopcheck.hishoppass_createNewAdvanceSHA(userid);
			}
		}
	}
}
