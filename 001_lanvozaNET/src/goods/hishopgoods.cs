/*
 * Computes discount prices, counts, pages and alt-text labels for goods rows in lanvoza_goods,
 * using the connection string and query helpers inherited from shopfanction. A discount price is
 * worked out from values passed in, or from values first read for one goods id and then fed into
 * the same rule. Count and list methods filter on visible=1, and the category variants take the
 * filter column's name as an argument. Labels join the shop name with category names.
 */
using System;
using System.Data;
using lanvoza.NET.shop;
using lanvoza.NET.check;

namespace lanvoza.NET.goods
{
   public class hishopgoods:shopfanction
    {
       /// <summary>
       /// Holds the HttpContext that was current when the object was built.
       /// </summary>
       private System.Web.HttpContext mycontext;

       public hishopgoods()
        {
            mycontext = System.Web.HttpContext.Current;
        }

       /// <summary>
       /// Returns the price to show, as text. A ratio of zero or below, -1 included, means no
       /// discount and yields goodsmoney2. Otherwise the discount applies only while the current
       /// time lies from goodsyouhuitime to goodsyouhuitime2, both ends included, and the price is
       /// ratio × goodsmoney / 10: ratio "8.5" and goodsmoney "200" give "170". Outside that window
       /// goodsmoney2 is returned. A ratio that is not numeric makes double.Parse throw.
       /// </summary>
       public string lanvoza_Getgoodsyouhuimoney2(string goodsyouhuiadio,string goodsyouhuitime,string goodsyouhuitime2,string goodsmoney,string goodsmoney2)
       {
           if (double.Parse(goodsyouhuiadio) == -1 || double.Parse(goodsyouhuiadio) <= 0)//没有优惠价格
           {
               return goodsmoney2;
           } 
           else if (System.DateTime.Now >= Convert.ToDateTime(goodsyouhuitime) && System.DateTime.Now <= Convert.ToDateTime(goodsyouhuitime2))
           {
               return (Convert.ToDouble(goodsyouhuiadio) * Convert.ToDouble(goodsmoney) / 10).ToString();
           }
           else
           {
               return goodsmoney2;
           }
       }

       /// <summary>
       /// Reads the five pricing columns for one goods id and passes them, in select order, to the
       /// overload above.
       /// </summary>
       public string lanvoza_Getgoodsyouhuimoney2(string goodsid)
       {
           string[] tempsql = new string[5];
           // With no matching row this slot keeps "err" and the others stay null, so the call
           // below throws in double.Parse instead of returning a price.
           tempsql[0] = "err";
           System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
           myconn.Open();
           System.Data.SqlClient.SqlCommand mycomm = new System.Data.SqlClient.SqlCommand("select goodsyouhuiadio,goodsyouhuitime,goodsyouhuitime2,goodsmoney,goodsmoney2 from lanvoza_goods where goodsid=@goodsid", myconn);
           mycomm.Parameters.AddWithValue("@goodsid", goodsid);
           // CloseConnection makes r.Close below also close myconn.
           System.Data.SqlClient.SqlDataReader r = mycomm.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
           if (r.Read())
           {
               // The bound on tempsql.Length keeps the copy within the five slots.
               for (int i = 0; i < r.FieldCount && i < tempsql.Length; i++)
               {
                   tempsql[i] = r[i].ToString();
               }
           }
           r.Close();
           return lanvoza_Getgoodsyouhuimoney2(tempsql[0], tempsql[1], tempsql[2], tempsql[3], tempsql[4]);
       }

       public int lanvoza_GetAllGoodsCountNum()
       {
           // count(*) comes back as a boxed int, so the cast holds; a null result, which
           // fantionGetvalue_object also returns on any exception, becomes 0.
           object o_result = fantionGetvalue_object("select count(*) from lanvoza_goods where visible=1");
           if (o_result != null)
           {
               return (int)o_result;
           }
           else
           {
               return 0;
           }
       }

       /// <summary>
       /// start is the number of matching rows skipped and end the most returned, handed to
       /// fanctionN2Ndataset; start 20, end 10 yields the 21st to 30th visible rows in the order
       /// the server returns them.
       /// </summary>
       public System.Data.DataSet lanvoza_GetAllGoodsList(int start, int end)
       {
           System.Data.DataSet myds = fanctionN2Ndataset("select * from lanvoza_goods where visible=1", start, end);
           return myds;
       }

       /// <summary>
       /// goodstype names the column to filter on and goodstypeid its value. Any exception, such as
       /// an unknown column, is swallowed and tempv stays "err"; the method then returns 0, as it
       /// does whenever hishopcheck.hishopcheck_isnum rejects the text.
       /// </summary>
       public int lanvoza_GetClassTypeGoodsCountNum(string goodstypeid, string goodstype)
       {
           string tempv = "err";
           System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
           try
           {
               myconn.Open();
               // A column name cannot be a parameter, so it is bracket-quoted by
               // lanvoza_QuoteColumn: "goodstype2" becomes "[goodstype2]".
               System.Data.SqlClient.SqlCommand mycomm = new System.Data.SqlClient.SqlCommand("select count(*) from lanvoza_goods where " + lanvoza_QuoteColumn(goodstype) + "=@goodstypeid and visible=1", myconn);
               mycomm.Parameters.AddWithValue("@goodstypeid", goodstypeid);
               object o_result = mycomm.ExecuteScalar();
               if (o_result != null)
               {
                   tempv = o_result.ToString();
               }
           }
           catch
           {
           }
           finally
           {
               myconn.Close();
               myconn.Dispose();
           }
           if (hishopcheck.hishopcheck_isnum(tempv))
           {
               return int.Parse(tempv);
           }
           else
           {
               return 0;
           }
       }

       /// <summary>
       /// Same filter as lanvoza_GetClassTypeGoodsCountNum, so the count and the paged list agree.
       /// start is the number of rows skipped and end the maximum number returned.
       /// </summary>
       public System.Data.DataSet lanvoza_GetClassTypeGoodsList(string goodstypeid, string goodstype,int start,int end)
       {
           System.Data.DataSet myds = new System.Data.DataSet();
           System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
           System.Data.SqlClient.SqlCommand mycommand = new System.Data.SqlClient.SqlCommand("select * from lanvoza_goods where " + lanvoza_QuoteColumn(goodstype) + "=@goodstypeid and visible=1", myconn);
           mycommand.Parameters.AddWithValue("@goodstypeid", goodstypeid);
           System.Data.SqlClient.SqlDataAdapter mycomm = new System.Data.SqlClient.SqlDataAdapter(mycommand);
           // Fill opens and closes the connection itself, because it is still closed here.
           mycomm.Fill(myds, start, end, "table1");
           mycomm.Dispose();

           myconn.Close();
           myconn.Dispose();
           return myds;
       }

       /// <summary>
       /// QuoteIdentifier wraps the name in brackets and doubles any ] inside it, so "a]b" becomes
       /// "[a]]b]".
       /// </summary>
       private static string lanvoza_QuoteColumn(string columnname)
       {
           return new System.Data.SqlClient.SqlCommandBuilder().QuoteIdentifier(columnname);
       }

       //把商品最长名字分配给alt标记
       public string lanvoza_GetGoodsAlt(string id, string idtype)
       {

           hishopclasstype classdo = new hishopclasstype();
           hishopwebconfig mydo = new hishopwebconfig(Server.MapPath("web.config"));
           // Every label starts with the shop name and a dash; an idtype not listed below leaves
           // just that, trailing dash included.
           string returnstring=mydo.lanvoza_GetShopName()+"-";
           switch (idtype)
           {
               case "goods":
                   returnstring=returnstring+classdo.lanvoza_Getclasstypename(id,"goods")+"-";
                   returnstring=returnstring+classdo.lanvoza_Getclasstype2name(id,"goods");
                   // The third-level name and its dash are added only when non-empty, so two
                   // levels give "Shop-A-B" and three give "Shop-A-B-C".
                   if (classdo.lanvoza_Getclasstype3name(id, "goods") != "")
                   {
                       returnstring = returnstring + "-";
                       returnstring = returnstring + classdo.lanvoza_Getclasstype3name(id, "goods");
                   } 
                   break;
               case "goodstype":
                   // A top-level type gets only its own name after the shop name.
                   returnstring=returnstring+classdo.lanvoza_Getclasstypename(id,"goodstype");
                   break;
               case "goodstype2":
                   returnstring=returnstring+classdo.lanvoza_Getclasstypename(id,"goodstype2")+"-";
                   returnstring=returnstring+classdo.lanvoza_Getclasstype2name(id,"goodstype2");
                   break;
               case "goodstype3":
                   returnstring=returnstring+classdo.lanvoza_Getclasstypename(id,"goodstype3")+"-";
                   returnstring=returnstring+classdo.lanvoza_Getclasstype2name(id,"goodstype3");
                   if (classdo.lanvoza_Getclasstype3name(id, "goodstype3") != "")
                   {
                       returnstring = returnstring + "-";
                       returnstring = returnstring + classdo.lanvoza_Getclasstype3name(id, "goodstype3");
                   }
                   break;
           }

           return returnstring;
       }
    }
}
