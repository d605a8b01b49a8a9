/*
 * Wraps a single SqlConnection built from the "CONPORKARMIKSFORM" connection string and runs
 * queries, commands and local transactions on it. A caller opens the connection with fnOpenConn or
 * fnStartTrans, runs the fetch and execute methods, ends any transaction with fnCommitTrans or
 * fnRollbackTrans, and closes through Dispose or fnCloseConn. The methods that build commands
 * share objTrans and intCommandTimeOut. fnFetchTables and the long fnExecuteSqlDML overload can
 * instead borrow another instance's connection and transaction. Each method logs any exception
 * through clsLogGen.WriteErrLog with its class and method names, then rethrows it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

/// <summary>
/// IDisposable lets callers wrap an instance in a using block so the connection is closed on exit.
/// </summary>
public class clsDBServer : IDisposable
{

    /// <summary>
    /// Created in the constructor but opened only by fnOpenConn or fnStartTrans. It is private, yet
    /// it is read from other instances through the objDbSrv parameter.
    /// </summary>
    private SqlConnection objDbConn;

    /// <summary>
    /// Null until fnStartTrans runs, and not cleared after commit or rollback. It is public so that
    /// methods given another instance can enlist their commands in its transaction.
    /// </summary>
    public SqlTransaction objTrans;
    private int intTransStatus;
    private bool boolTransStart;
    /// <summary>
    /// Nothing in the class assigns this, so it stays 0, and SqlCommand treats a CommandTimeout of
    /// 0 as waiting without limit.
    /// </summary>
    private int intCommandTimeOut;


    /// <summary>
    /// Chooses whether fnFetchTables and fnBindList return the whole DataSet or only its first
    /// DataTable.
    /// </summary>
    public enum enSqlObject
    {
        DataSet,
        DataTable,
    }

    /// <summary>
    /// Mapped onto CommandType by the long fnExecuteSqlDML overload, where SQLStmt is the default.
    /// </summary>
    public enum CMDType
    {
        SQLStmt,
        SQLProc,
        SQLTableDirect
    }
    public clsDBServer()
    {

        // The connection is only created here, not opened. If the connection-string entry is
        // missing, the indexer returns null and this line throws NullReferenceException.
        objDbConn = new SqlConnection(ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString);

    }

    public void Dispose()
    {
        // Close rolls back any transaction still pending on the connection, so a transaction that
        // was never committed is lost here.
        fnCloseConn();
    }

    ~clsDBServer()
    {

    }

    public void fnOpenConn()
    {
        try
        {
            // Only a Closed connection is opened, so calling this on an open connection does
            // nothing.
            if (objDbConn.State == System.Data.ConnectionState.Closed) objDbConn.Open();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
    }

    public bool fnCloseConn()
    {
        try
        {
            // Only an Open connection is closed. The method returns true whenever no exception is
            // raised, whatever the prior state.
            if (objDbConn.State == System.Data.ConnectionState.Open)
                objDbConn.Close();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }

        return true;
    }

    public void fnStartTrans()
    {
        try
        {
            // BeginTransaction needs an open connection, so the connection is opened first if it
            // is closed.
            fnOpenConn();
            // From here on, every command on objDbConn must carry objTrans, which is why the
            // command builders assign it.
            objTrans = objDbConn.BeginTransaction();
            boolTransStart = true;
            intTransStatus = 1;
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
    }

    public void fnRollbackTrans()
    {
        try
        {
            // objTrans is null before fnStartTrans, so calling this first throws
            // NullReferenceException, which is logged and rethrown.
            objTrans.Rollback();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
    }

    public void fnCommitTrans()
    {
        try
        {
            // Ends the transaction begun by fnStartTrans; the connection stays open afterwards.
            objTrans.Commit();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
    }

    public object fnFetchTables(string strSql, enSqlObject sqlObj, bool bWithParamenter = false, List<SqlParameter> objListParameter = null, clsDBServer objDbSrv = null)
    {
        object objReturn = null;

        try
        {
            DataSet ds = new DataSet();
            SqlDataAdapter da;
            // With objDbSrv given, the query runs on that instance's connection and inside its
            // transaction, while the timeout still comes from this instance.
            if (objDbSrv != null)
            {
                da = new SqlDataAdapter(strSql, objDbSrv.objDbConn);
                da.SelectCommand.Transaction = objDbSrv.objTrans;
                da.SelectCommand.CommandTimeout = intCommandTimeOut;
            }
            else
            {
                da = new SqlDataAdapter(strSql, objDbConn);
                da.SelectCommand.Transaction = objTrans;
                da.SelectCommand.CommandTimeout = intCommandTimeOut;
            }

            // Parameters are used only when the flag is true and the list is not null. Otherwise
            // any list is ignored and the plain-text adapter above is kept.
            if (bWithParamenter == true && objListParameter != null)
            {
                SqlCommand objCmdSql = new SqlCommand(strSql, objDbSrv != null ? objDbSrv.objDbConn : objDbConn);
                objCmdSql.CommandTimeout = intCommandTimeOut;

                if (objDbSrv != null)
                {
                    objCmdSql.Transaction = objDbSrv.objTrans;
                }
                else
                {
                    objCmdSql.Transaction = objTrans;
                }

                foreach (SqlParameter p in objListParameter)
                {
                    // An SqlParameter can belong to only one command's collection, so each call
                    // needs fresh parameter objects. Passing a list already used by an earlier
                    // call throws ArgumentException.
                    objCmdSql.Parameters.Add(p);
                }

                da = new SqlDataAdapter(objCmdSql);
            }

            // Fill opens a closed connection and closes it again afterwards, but leaves an open
            // one open, so this works with or without fnOpenConn.
            da.Fill(ds);

            if (sqlObj == enSqlObject.DataTable)
            {
                // If the statement returns no result set, the DataSet has no tables and this index
                // throws. With several result sets, only the first is returned.
                objReturn = ds.Tables[0];
            }
            else
            {
                objReturn = ds;
            }

            da.Dispose();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }

        return objReturn;
    }

    public List<object> fnFetchTableRecord(string strSql, bool bWithParameter = false, List<SqlParameter> objLstParameter = null)
    {
        List<object> objReturn = new List<object>();
        SqlDataReader reader = null;

        try
        {
            // No transaction is assigned and ExecuteReader does not open the connection.
            // fnOpenConn must have run, and while a transaction is pending on objDbConn,
            // ExecuteReader throws InvalidOperationException.
            SqlCommand objCmdSql = new SqlCommand(strSql, objDbConn);
            objCmdSql.CommandTimeout = intCommandTimeOut;

            if (bWithParameter == true && objLstParameter != null)
            {
                foreach (SqlParameter p in objLstParameter)
                {
                    objCmdSql.Parameters.Add(p);
                }
            }

            reader = objCmdSql.ExecuteReader();

            int intRecCnt = 0;

            while (reader.Read())
            {
                List<string> objList = new List<string>(reader.FieldCount);

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Every column becomes a string, and DBNull becomes an empty string. Rows (7,
                    // NULL) and (8, 'a') yield [["7",""],["8","a"]], each row a List<string>
                    // stored as object.
                    objList.Add(Convert.ToString(reader[i]));
                }

                objReturn.Add(objList);
                intRecCnt++;
            }
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        finally
        {
            // The reader is closed on every path, so the connection can run further commands
            // afterwards.
            if (reader != null && reader.IsClosed == false)
                reader.Close();
        }

        return objReturn;
    }

    /// <summary>
    /// A call with only a SQL string binds to this overload, because C# prefers the candidate that
    /// needs no omitted optional arguments.
    /// </summary>
    public int fnExecuteSqlDML(string strSql)
    {
        int intRecordEffected = 0;

        try
        {
            // Like fnFetchTableRecord, this needs an open connection and no pending transaction.
            // ExecuteNonQuery returns the rows affected, or -1 for statements such as DDL.
            SqlCommand objCmdSql = new SqlCommand(strSql, objDbConn);
            objCmdSql.CommandTimeout = intCommandTimeOut;
            intRecordEffected = objCmdSql.ExecuteNonQuery();

        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        return intRecordEffected;
    }
    public int fnExecuteSqlDMLCount(string strSql)
    {
        int intRecordEffected = 0;

        try
        {
            // The command joins objTrans when one is set. It keeps SqlCommand's default timeout
            // because intCommandTimeOut is not applied here.
            SqlCommand objCmdSql = new SqlCommand(strSql, objDbConn, objTrans);
            // The unboxing cast needs the first column of the first row to be a SQL int, as
            // COUNT(*) returns. A bigint raises InvalidCastException, and no row at all raises
            // NullReferenceException.
            intRecordEffected = (int)objCmdSql.ExecuteScalar();
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        return intRecordEffected;
    }
    public int fnExecuteSqlDMLMax(string strSql)
    {
        int intRecordEffected = 0;

        try
        {
            // Same transaction and default-timeout handling as fnExecuteSqlDMLCount.
            SqlCommand objCmdSql = new SqlCommand(strSql, objDbConn, objTrans);
            object objMax = objCmdSql.ExecuteScalar();
            // MAX over no rows is NULL; the result then stays 0.
            if (objMax != DBNull.Value) intRecordEffected = (int)objMax;
        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        return intRecordEffected;
    }
    public int fnExecuteSqlDML(string strSql, bool bWithParamenter = false, List<SqlParameter> objListParameter = null, clsDBServer objDbSrv = null, CMDType enCmdType = CMDType.SQLStmt)
    {
        int intRecordEffected = 0;

        try
        {
            SqlCommand objCmdSql;
            // The borrowed instance supplies the connection and transaction, but the timeout comes
            // from this instance.
            if (objDbSrv != null)
            {
                objCmdSql = new SqlCommand(strSql, objDbSrv.objDbConn);
                objCmdSql.CommandTimeout = intCommandTimeOut;
                objCmdSql.Transaction = objDbSrv.objTrans;
            }
            else
            {
                objCmdSql = new SqlCommand(strSql, objDbConn);
                objCmdSql.CommandTimeout = intCommandTimeOut;
                objCmdSql.Transaction = objTrans;
            }

            // With SQLProc, strSql is taken as a stored procedure name rather than a statement,
            // and the parameters below become its arguments.
            if (enCmdType == CMDType.SQLStmt)
            {
                objCmdSql.CommandType = CommandType.Text;
            }
            else if (enCmdType == CMDType.SQLProc)
            {
                objCmdSql.CommandType = CommandType.StoredProcedure;
            }
            else if (enCmdType == CMDType.SQLTableDirect)
            {
                objCmdSql.CommandType = CommandType.TableDirect;
            }

            if (bWithParamenter == true && objListParameter != null)
            {
                foreach (SqlParameter p in objListParameter)
                {
                    objCmdSql.Parameters.Add(p);
                }
            }

            // The connection must already be open, since ExecuteNonQuery does not open it.
            intRecordEffected = objCmdSql.ExecuteNonQuery();

        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }

        return intRecordEffected;
    }
    public object fnBindList(string strSql, enSqlObject sqlObj, bool bWithParamenter = false, List<SqlParameter> objListParameter = null)
    {
        object objReturn = null;

        try
        {
            DataSet ds = new DataSet();

            // Unlike fnFetchTables, this never assigns a transaction or borrows another instance,
            // so Fill throws InvalidOperationException while a transaction is pending on
            // objDbConn.
            SqlDataAdapter da = new SqlDataAdapter(strSql, objDbConn);
            da.SelectCommand.CommandTimeout = intCommandTimeOut;

            if (bWithParamenter == true && objListParameter != null)
            {
                SqlCommand objCmdSql = new SqlCommand(strSql, objDbConn);
                objCmdSql.CommandTimeout = intCommandTimeOut;

                foreach (SqlParameter p in objListParameter)
                {
                    objCmdSql.Parameters.Add(p);
                }

                da = new SqlDataAdapter(objCmdSql);
            }

            da.Fill(ds);

            if (sqlObj == enSqlObject.DataTable)
            {
                // As in fnFetchTables, a statement returning no result set makes this index throw.
                objReturn = ds.Tables[0];
            }
            else
            {
                objReturn = ds;
            }



        }
        catch (SqlException err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }
        catch (Exception err)
        {
            string strAdditionalInfoSql = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", err, strAdditionalInfoSql);
            throw err;
        }

        return objReturn;
    }
}
