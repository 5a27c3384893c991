/*
 * Wraps SQL Server access for the shop code: each method opens its own SqlConnection, runs the SQL
 * text or parameters it is given, and most close that connection before returning.
 * fanctiondatareader is the exception, because its connection stays open until the caller closes
 * the returned reader; fantionCompareEepeat and the fantionGetvalues methods rely on it and close
 * that reader themselves. Failures are reported in the return value rather than thrown: string
 * methods return "ok" or the exception message, integer methods return -1 or -2, and the value
 * getters return "err" or null. The transaction helpers run several statements on one connection
 * so they commit or roll back together. The two insert methods push DataTable rows, such as rows
 * added to the table from creattable, through a SqlDataAdapter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace lanvoza.NET.shop
{
    /// <summary>
    /// Every method connects with conntmp, which comes from the base class connstring; the one
    /// exception is fantionExecutoSQLfile when it is given a non-empty connstr.
    /// </summary>
    public class shopfanction:connstring
    {
        public shopfanction()
        {

        }

        /// <summary>
        /// Runs a parameterized non-query and returns "ok", or the exception message if opening,
        /// binding or executing throws. The affected-row count is discarded, and callers must
        /// compare the result with "ok" because nothing is thrown. Calling it with no parameters
        /// passes an empty array, which AddRange accepts.
        /// </summary>
        public string fanctiondatabase(string strsql, params System.Data.SqlClient.SqlParameter[] sqlparams)
        {
            string result = "ok";
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            try
            {
                myconn.Open();
                System.Data.SqlClient.SqlCommand mycommand = new System.Data.SqlClient.SqlCommand(strsql, myconn);
                mycommand.Parameters.AddRange(sqlparams);
                mycommand.ExecuteNonQuery();
                mycommand.Dispose();
            }
            catch (System.Exception error)
            {
                result = error.Message;
            }
            finally
            {
                myconn.Close();
                myconn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// A call with a string and a bool picks this overload, while a call with a string alone
        /// binds to the params version above. Returns ExecuteNonQuery's affected-row count, or -1
        /// on any exception. ExecuteNonQuery also returns -1 for statements that report no row
        /// count, so -1 alone does not prove failure.
        /// </summary>
        public int fanctiondatabase(string strsql,bool isgetrownum)
        {
            int result;
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            try
            {
                myconn.Open();
                System.Data.SqlClient.SqlCommand mycommand = new System.Data.SqlClient.SqlCommand(strsql, myconn);
                result = mycommand.ExecuteNonQuery();
                mycommand.Dispose();
            }
            catch (System.Exception)
            {
                result = -1;
            }
            finally
            {
                myconn.Close();
                myconn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Loads every row of the query into a new DataSet under the table name "table1", so
        /// callers read Tables["table1"] or Tables[0]. There is no try block, so an exception from
        /// Open or Fill reaches the caller.
        /// </summary>
        public System.Data.DataSet fanctiondataset(string strsql)
        {
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            // Because the connection is already open, Fill leaves it open and the Close below ends
            // it. An adapter given a closed connection would open and close it by itself.
            myconn.Open();

            System.Data.SqlClient.SqlDataAdapter mycomm = new System.Data.SqlClient.SqlDataAdapter(strsql, myconn);
            System.Data.DataSet myds = new System.Data.DataSet();
            mycomm.Fill(myds, "table1");
            mycomm.Dispose();

            myconn.Close();
            myconn.Dispose();

            return myds;
        }

        /// <summary>
        /// Returns an open reader. CommandBehavior.CloseConnection ties the connection's lifetime
        /// to that reader, so the caller must Close or Dispose it to release the connection.
        /// Exceptions from Open or ExecuteReader reach the caller.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader fanctiondatareader(string strsql, params System.Data.SqlClient.SqlParameter[] sqlparams)
        {
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            myconn.Open();

            System.Data.SqlClient.SqlCommand mycomm = new System.Data.SqlClient.SqlCommand(strsql, myconn);
            mycomm.Parameters.AddRange(sqlparams);
            return mycomm.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Does the same work as the bool overload of fanctiondatabase but reports failure as -2. A
        /// caller can therefore tell an exception (-2) apart from a statement for which
        /// ExecuteNonQuery returned -1 because it reported no row count.
        /// </summary>
        public int fantiondatanum(string strsql)
        {
            int result;
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            try
            {
                myconn.Open();
                System.Data.SqlClient.SqlCommand mycommand = new System.Data.SqlClient.SqlCommand(strsql, myconn);
                result=mycommand.ExecuteNonQuery();
                mycommand.Dispose();
            }
            catch
            {
                result=-2;
            }
            finally
            {
                myconn.Close();
                myconn.Dispose();
            }
            
            return result;
        }

        /// <summary>
        /// Returns 1 if the query yields at least one row and 0 if it yields none; only the first
        /// row is read and its values are not examined. Closing the reader here also closes its
        /// connection. Exceptions from fanctiondatareader propagate.
        /// </summary>
        public int fantionCompareEepeat(string strsql)
        {
            int result;
            System.Data.SqlClient.SqlDataReader r = fanctiondatareader(strsql);
            if (r.Read())
            {
                result=1; //y
            }
            else
            {
                result=0; //n
            }
            r.Close();

            return result;
        }

        /// <summary>
        /// Runs the first num statements of strsql in order inside one transaction. It returns "ok"
        /// after Commit, or the first exception's message after rolling every statement back. A num
        /// larger than strsql.Length makes strsql[i] throw inside the try, which rolls back. A num
        /// of 0 commits an empty transaction. Open and BeginTransaction sit outside the try, so
        /// their exceptions propagate.
        /// </summary>
        public string fanctionTransaction(string[] strsql, int num)
        {
            string result = "ok";
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            myconn.Open();

            SqlTransaction myTrans = myconn.BeginTransaction();
            SqlCommand myCmd = new SqlCommand();
            myCmd.Connection = myconn;
            // SqlClient requires any command on a connection with a pending transaction to carry
            // that transaction, so one command object is reused for every statement.
            myCmd.Transaction = myTrans;
            try
            {
                for (int i = 0; i < num; i++)
                {
                    myCmd.CommandText = strsql[i];
                    myCmd.ExecuteNonQuery();

                }
                myTrans.Commit();

            }
            catch (System.Exception error)
            {
                myTrans.Rollback();
                result = error.Message;
            }
            finally
            {
                myconn.Close();
                myconn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Runs statements 0 to num-2 as non-queries and statement num-1 as a query, all in one
        /// transaction. It returns the first column of that query's first row as text, for example
        /// an INSERT followed by a SELECT of the new id. If the final query returns no rows the
        /// result stays "err" and the work still commits. A num of 0 or less leaves dr null, so
        /// dr.Read throws inside the try and the call rolls back and returns that message.
        /// </summary>
        public string fanctionTransactionANDGetvalue(string[] strsql, int num)
        {
            string result = "err";
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            myconn.Open();
            System.Data.SqlClient.SqlTransaction myTrans;
            myTrans = myconn.BeginTransaction();
            System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
            myCmd.Connection = myconn;
            myCmd.Transaction = myTrans;
            System.Data.SqlClient.SqlDataReader dr = null;
            try
            {
                for (int i = 0; i < num; i++)
                {
                    if (i == num - 1)
                    {
                        myCmd.CommandText = strsql[i];
                        dr = myCmd.ExecuteReader();
                    }
                    else
                    {
                        myCmd.CommandText = strsql[i];
                        myCmd.ExecuteNonQuery();
                    }
                }
                if (dr.Read())
                {
                    result = dr[0].ToString();
                }
                // The reader must be closed before Commit, because SqlClient refuses other work on
                // a connection while a reader is open on it.
                dr.Close();
                myTrans.Commit();
            }
            catch (System.Exception error)
            {
                // dr is non-null only if the last statement ran. It is closed before Rollback for
                // the same reason it is closed before Commit.
                if (dr != null)
                {
                    dr.Close();
                }
                myTrans.Rollback();
                result = error.Message;
            }
            finally
            {
                myconn.Close();
                myconn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Reads the first row of a parameterized query into a string array of length n, in column
        /// order through ToString, so a NULL becomes "". With no row, element 0 is "err" and the
        /// rest stay null. n must be at least 1 and at least the column count. For example, n = 3
        /// and a row of 5 and "abc" gives {"5","abc",null}.
        /// </summary>
        public string[] fantionGetvalues(string strsql, int n, params System.Data.SqlClient.SqlParameter[] sqlparams)
        {
            string[] result = new string[n];
            result[0] = "err";
            int i=0;
            System.Data.SqlClient.SqlDataReader r = fanctiondatareader(strsql, sqlparams);
            if (r.Read())
            {
                // Reading column 0 before the test is sound because any returned row has at least
                // one column. The loop stops after index FieldCount-1.
                do
                {
                    result[i] = r[i].ToString();
                    i = i + 1;
                }
                while (i<=r.FieldCount-1);
            }
            r.Close();
            return result;
        }

        /// <summary>
        /// Works like the parameterized overload but takes no parameters and always allocates 9
        /// elements. It therefore fits queries of up to 9 columns, and unused slots stay null.
        /// </summary>
        public string[] fantionGetvalues(string strsql)
        {
            string[] result = new string[9];
            result[0] = "err";
            int i = 0;
            System.Data.SqlClient.SqlDataReader r = fanctiondatareader(strsql);
            if (r.Read())
            {
                do
                {
                    result[i] = r[i].ToString();
                    i = i + 1;
                }
                while (i <= r.FieldCount - 1);
            }
            r.Close();
            return result;
        }

        /// <summary>
        /// Keeps the raw column values instead of strings, so a SQL NULL arrives as DBNull.Value
        /// rather than "". When no row is returned, every element stays null. n must cover the
        /// column count, as in the string versions.
        /// </summary>
        public object[] fantionGetvalues_object(string strsql, int n)
        {
            object[] result = new object[n];
            result[0] = null;
            int i = 0;
            SqlDataReader r = fanctiondatareader(strsql);
            if (r.Read())
            {
                do
                {
                    result[i] = r[i];
                    i = i + 1;
                }
                while (i <= r.FieldCount - 1);
            }
            r.Close();
            return result;
        }

        /// <summary>
        /// Returns the scalar result, or null when there is no row, the value is SQL NULL, or any
        /// exception occurs. Because the catch block is empty, a failed query and an empty result
        /// look the same to the caller.
        /// </summary>
        public object fantionGetvalue_object(string strsql)
        {
            object result = null;
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            try
            {
                myconn.Open();

                System.Data.SqlClient.SqlCommand mycomm = new System.Data.SqlClient.SqlCommand(strsql, myconn);
                object o_result = mycomm.ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull.Value for a NULL
                // value, and both are mapped to null.
                if (o_result != null && !Convert.IsDBNull(o_result))
                {
                    result = o_result;
                }
                else
                {
                    result = null;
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

            return result;
        }

        /// <summary>
        /// Returns "err" when there is no row or an exception occurs. Unlike
        /// fantionGetvalue_object, a SQL NULL arrives here as DBNull.Value, whose ToString is "".
        /// So "" means NULL, while "err" means no row or failure.
        /// </summary>
        public string fantionGetvalue(string strsql)
        {
            string result = "err";
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);
            try
            {
                myconn.Open();

                System.Data.SqlClient.SqlCommand mycomm = new System.Data.SqlClient.SqlCommand(strsql, myconn);
                object o_result = mycomm.ExecuteScalar();
                if (o_result != null)
                {
                    result = o_result.ToString();
                }
                else
                {
                    result = "err";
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

            return result;
        }

        /// <summary>
        /// Fill skips the first start rows of the result and then loads at most end rows, so end is
        /// a count, not an index. For example, start = 20 and end = 10 loads result rows 21 to 30.
        /// The connection is never opened here, so Fill opens and closes it itself; the skipped
        /// rows are still read from the server.
        /// </summary>
        public System.Data.DataSet fanctionN2Ndataset(string strsql, int start, int end)
        {
            System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(conntmp);

            System.Data.SqlClient.SqlDataAdapter mycomm = new System.Data.SqlClient.SqlDataAdapter(strsql, myconn);
            System.Data.DataSet myds = new System.Data.DataSet();
            mycomm.Fill(myds, start, end, "table1");
            mycomm.Dispose();

            myconn.Close();
            myconn.Dispose();

            return myds;
        }

        /// <summary>
        /// Runs a SQL script file in one transaction, split into batches at GO lines. It returns
        /// "ok" after Commit, or the exception message after Rollback. An empty connstr selects
        /// conntmp. All batches share one command and transaction, so a failure in any batch undoes
        /// the earlier ones too.
        /// </summary>
        public string fantionExecutoSQLfile(string Pathfilename,string connstr)
        {
            if (connstr == "")
            {
                connstr = conntmp;
            }
            System.Data.SqlClient.SqlConnection conn = null;
            System.Data.SqlClient.SqlTransaction transaction = null;
            string result;
            try
            {
                int GoCounts = 0;
                conn = new System.Data.SqlClient.SqlConnection(connstr);
                conn.Open();
                transaction = conn.BeginTransaction();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = transaction;
                // StreamReader detects the encoding from a byte-order mark and reads the file as
                // UTF-8 when there is none.
                System.IO.StreamReader sr = new System.IO.StreamReader(Pathfilename);

                System.Text.StringBuilder Query = new System.Text.StringBuilder();

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // A line whose trimmed text is "go", or starts with "go" and a space, ends a
                    // batch. Text after GO on that line is dropped.
                    if (line.Trim().ToLower() == "go" || line.Trim().ToLower().StartsWith("go "))
                    {
                        GoCounts++;
                        // A GO with no text before it, such as at the start of the file or
                        // directly after another GO, sends an empty CommandText. SqlCommand
                        // rejects that with an exception, and the whole script rolls back.
                        cmd.CommandText = Query.ToString();
                        cmd.ExecuteNonQuery();
                        Query.Remove(0, Query.Length);//提交sql SCRIPT
                    }
                    else
                    {
                        // Lines are joined with "\n" so that statements spanning several lines
                        // keep their breaks and a "--" comment ends at its own line.
                        Query.Append(line + "\n");
                    }
                }
                //循环结束后如果最后还有语句没有执行
                if (Query.Length > 0)
                {
                    cmd.CommandText = Query.ToString();
                    cmd.ExecuteNonQuery();
                }


                sr.Close();

                result = "ok";
                transaction.Commit();
            }
            catch (System.Exception error)
            {
                result = error.Message;
                if (transaction != null)
                {
                    transaction.Rollback();
                }
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }

            return result;

        }

        /// <summary>
        /// Returns an empty table whose schema matches lanvoza_customorderxx. The "top 1" row is
        /// never loaded, because FillSchema reads only metadata. The connection opened here is
        /// closed before returning.
        /// </summary>
        public System.Data.DataTable creattable()
        {
            System.Data.DataTable mytable=new System.Data.DataTable();
            //创建一个连接
            System.Data.SqlClient.SqlConnection customonrderxx_conn = new System.Data.SqlClient.SqlConnection(conntmp);
            customonrderxx_conn.Open();

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("select top 1 * from lanvoza_customorderxx", customonrderxx_conn);

            da.FillSchema(mytable, System.Data.SchemaType.Mapped);
            da.Dispose();
            customonrderxx_conn.Close();
            customonrderxx_conn.Dispose();
            return mytable;
        }

        /// <summary>
        /// Inserts mytable's Added rows into lanvoza_customorderxx. Every row gets the
        /// customorderid argument, and each theimages path moves from the TEMP folder to one named
        /// after that id. mytable needs the columns named by the SourceColumn settings below. Once
        /// Update succeeds, the rows are accepted, so a second call with the same table inserts
        /// nothing.
        /// </summary>
        public void insertcustomonorderxx(System.Data.DataTable mytable,string customorderid)
        {
            foreach (System.Data.DataRow dr in mytable.Rows)
            {
                // For example, "CustomOrderImages/TEMP/a.jpg" with customorderid "12" becomes
                // "CustomOrderImages/12/a.jpg". A DBNull theimages becomes "", because DBNull's
                // ToString is empty.
                dr["theimages"] = dr["theimages"].ToString().Replace("CustomOrderImages/TEMP/", "CustomOrderImages/"+customorderid+"/");
            }
            //创建一个连接
            System.Data.SqlClient.SqlConnection customonrderxx_conn = new System.Data.SqlClient.SqlConnection(conntmp);
            customonrderxx_conn.Open();

            //插入记录
            System.Data.SqlClient.SqlDataAdapter myda = new SqlDataAdapter();
            myda.InsertCommand = new System.Data.SqlClient.SqlCommand("insert into lanvoza_customorderxx (customorderid,thevalue,themoney,isbai,thedefault,theimages,isuserinput,userinputbiaoti,userinputisnull) values(@customorderid,@thevalue,@themoney,@isbai,@thedefault,@theimages,@isuserinput,@userinputbiaoti,@userinputisnull)", customonrderxx_conn);

            System.Data.SqlClient.SqlParameter myreader;
            // @customorderid has a fixed Value and no SourceColumn, so every row gets the same id.
            // The string is converted to int when the command runs, so it must hold a whole
            // number.
            myreader = myda.InsertCommand.Parameters.Add("@customorderid", System.Data.SqlDbType.Int);
            myreader.Value = customorderid;
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@thevalue", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "thevalue";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@themoney", System.Data.SqlDbType.Money);
            myreader.SourceColumn = "themoney";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@isbai", System.Data.SqlDbType.Bit);
            myreader.SourceColumn = "isbai";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@thedefault", System.Data.SqlDbType.Bit);
            myreader.SourceColumn = "thedefault";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@theimages", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "theimages";
            myreader.Direction = System.Data.ParameterDirection.Input;


            myreader = myda.InsertCommand.Parameters.Add("@isuserinput", System.Data.SqlDbType.Bit);
            myreader.SourceColumn = "isuserinput";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@userinputbiaoti", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "userinputbiaoti";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@userinputisnull", System.Data.SqlDbType.Bit);
            myreader.SourceColumn = "userinputisnull";
            myreader.Direction = System.Data.ParameterDirection.Input;

            // Update sends one INSERT for each Added row on the already open connection. There is
            // no transaction, so rows sent before a failing one remain in the table.
            myda.Update(mytable);

            myda.Dispose();

            customonrderxx_conn.Close();
        }

        /// <summary>
        /// Inserts mytable's Added rows into lanvoza_orderext. orderid is fixed for all rows, and
        /// the other eight values come from the row's columns of the same names. Unlike
        /// insertcustomonorderxx, no column is rewritten first.
        /// </summary>
        public void insertorderext(System.Data.DataTable mytable, string orderid)
        {
            //创建一个连接
            System.Data.SqlClient.SqlConnection customonrderxx_conn = new System.Data.SqlClient.SqlConnection(conntmp);
            customonrderxx_conn.Open();

            //插入记录
            System.Data.SqlClient.SqlDataAdapter myda = new SqlDataAdapter();
            myda.InsertCommand = new System.Data.SqlClient.SqlCommand("insert into lanvoza_orderext (orderid,customorderid,customorderxxid,biaoti,thevalue,themoney,userinputbiaoti,userinputvalue,isuserinput) values(@orderid,@customorderid,@customorderxxid,@biaoti,@thevalue,@themoney,@userinputbiaoti,@userinputvalue,@isuserinput)", customonrderxx_conn);

            System.Data.SqlClient.SqlParameter myreader;
            myreader = myda.InsertCommand.Parameters.Add("@orderid", System.Data.SqlDbType.Int);
            // Like customorderid in insertcustomonorderxx, orderid is a string bound to an Int
            // parameter, so it must parse as an integer when Update runs.
            myreader.Value = orderid;
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@customorderid", System.Data.SqlDbType.Int);
            myreader.SourceColumn = "customorderid";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@customorderxxid", System.Data.SqlDbType.Int);
            myreader.SourceColumn = "customorderxxid";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@biaoti", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "biaoti";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@thevalue", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "thevalue";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@themoney", System.Data.SqlDbType.Money);
            myreader.SourceColumn = "themoney";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@userinputbiaoti", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "userinputbiaoti";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@userinputvalue", System.Data.SqlDbType.VarChar);
            myreader.SourceColumn = "userinputvalue";
            myreader.Direction = System.Data.ParameterDirection.Input;

            myreader = myda.InsertCommand.Parameters.Add("@isuserinput", System.Data.SqlDbType.Bit);
            myreader.SourceColumn = "isuserinput";
            myreader.Direction = System.Data.ParameterDirection.Input;

            // Each Added row becomes its own INSERT with no transaction, and the rows are accepted
            // after a successful Update.
            myda.Update(mytable);

            myda.Dispose();

            customonrderxx_conn.Close();
        }
    }
}
