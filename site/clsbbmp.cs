/*
 * Wraps a set of SQL Server stored procedures and one inline query behind methods that pages call
 * to fill dashboard counts, reports and dropdown lists. Most methods follow one path: open con if
 * it is not open, build a SqlCommand typed as a stored procedure, add named parameters with
 * AddWithValue, let a SqlDataAdapter fill a DataSet or DataTable, and close con in finally. The
 * methods share only con, and each one leaves it closed, so pages may call them in any order. Some
 * methods log failures through clsLogGen.WriteErrLog before rethrowing, and others rethrow without
 * logging. fnGetMd5Hash and fnBindDropDownList do not use con at all.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;

/// <summary>
/// Data access for the dashboard pages. Every public method runs one SQL Server query or stored
/// procedure on the instance's connection and hands back the rows as a DataSet or DataTable.
/// </summary>
public class clsbbmp
{
    /// <summary>
    /// Each instance has a connection of its own, so calls from two requests at once do not share
    /// it. Each method opens it only when it is not already open and closes it in its finally
    /// block, so it is closed again whether the call returns or throws.
    /// </summary>
    private SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString);
    private int iloop;
    /// <summary>
    /// Runs spCountdisplay with no parameters. Fill into a DataSet adds one table per result set
    /// the procedure returns, named Table, Table1 and so on, so callers that read more than the
    /// first count must index past Tables[0].
    /// </summary>
    public DataSet NumberDisplay()
    {
        DataSet ds = new DataSet();
        try
        {
            // SqlConnection.Open throws InvalidOperationException on a connection that is already
            // open, so the state check guards against that. In the normal flow con is closed here,
            // because the previous method's finally closed it.
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            // The brackets quote the procedure name as a SQL Server identifier. Because
            // CommandType is StoredProcedure on the next line, the text is taken as a procedure
            // name, not as a batch to run.
            SqlCommand cmd = new SqlCommand("[spCountdisplay]", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            // Fill runs the command on the already open con and leaves it open. If a result set
            // has no rows, its table still gets columns with zero rows. If the procedure returns
            // no result set at all, ds ends up with no tables, and Tables[0] would then throw for
            // the caller.
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            // Neither catch logs anything here. Both pass the exception up, and the finally below
            // still closes con while the exception unwinds.
            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // This runs on success and after any exception, so the connection is closed before
            // the next method opens it.
            con.Close();
        }
        // The DataSet is disconnected from the database, so its rows stay readable after con has
        // been closed in finally.
        return ds;
    }

    /// <summary>
    /// Same open, fill and close pattern as NumberDisplay, running sp_chopending with no parameters
    /// and returning all of its result sets.
    /// </summary>
    public DataSet Totalchopending()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("[sp_chopending]", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs sp_itpending with no parameters through the same pattern and returns every result set
    /// it produces.
    /// </summary>
    public DataSet Totalitpending()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("[sp_itpending]", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs sp_objectionpending with no parameters and returns its result sets in a DataSet.
    /// </summary>
    public DataSet Totalobjectionpending()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("[sp_objectionpending]", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs sp_pendingcount with no parameters, not a procedure whose name matches this method, and
    /// returns its result sets.
    /// </summary>
    public DataSet Totalsakalapending()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("[sp_pendingcount]", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    private CultureInfo CultureInfoDateCulture = new CultureInfo("fr-FR");


    /// <summary>
    /// Chooses which query and which column names fnBindDropDownList uses. ddlyear, the only
    /// member, selects the financial-year list.
    /// </summary>
    public enum BindData
    {
        ddlyear
    }
    /// <summary>
    /// Function to manage binding dropDown controls
    /// </summary>
    /// <returns>Void</returns>
    public void fnBindDropDownList(DropDownList objDdllst, BindData enTO, bool boolWithSelectItem = false, string strCondition1 = "", string strCondition2 = "")
    {
        try
        {
            // The three strings are set only inside the branch that matches enTO. The display and
            // value column names must match columns the query returns exactly, including spelling,
            // or DataBind fails when it cannot find the field.
            string strDisplayColumnName = "", strValueColumnName = "", strSP = "";
            if (enTO == BindData.ddlyear)
            {
                // Inline SQL with no parameters. The three-part name reads that table from the
                // named database whatever the default database of the connection is.
                // finanicalYearID is spelled here as it is in strValueColumnName below, and both
                // must stay in step.
                strSP = "select[finanicalYearID],[financialYear] FROM [Tradelicence_Old].[dbo].[Master_FinancialYear]";
                strDisplayColumnName = "financialYear";
                strValueColumnName = "finanicalYearID";
            }
            
            clsDBServer objDBServer = new clsDBServer();
            // The query runs through clsDBServer on its own connection, not on the connection of
            // this class. Nothing here opens or closes con.
            DataTable dtddl = (DataTable)objDBServer.fnBindList(strSP, clsDBServer.enSqlObject.DataTable, false, null);
            objDdllst.DataSource = dtddl;
            objDdllst.DataTextField = strDisplayColumnName;
            // Each item shows the financialYear text and carries the finanicalYearID value as a
            // string, which is what SelectedValue gives back. That is the same column name
            // Get_Details and the other year methods pass as @finanicalYearID.
            objDdllst.DataValueField = strValueColumnName;
            // DataBind replaces the list's items with one item per row of dtddl. An empty table
            // leaves the list empty.
            objDdllst.DataBind();

            // The placeholder is added after DataBind because DataBind clears existing items
            // unless AppendDataBoundItems is set, which would drop a placeholder added before it.
            if (boolWithSelectItem)
            {
                ListItem lstItem = new ListItem();
                lstItem.Text = "Select Item";
                lstItem.Value = "1";
                // The placeholder goes in only when binding produced at least one row, so an empty
                // year table leaves an empty list with no "Select Item". Insert at index 0 puts it
                // first and pushes the bound years down by one.
                if (objDdllst.Items.Count != 0)
                {
                    objDdllst.Items.Insert(0, lstItem);
                }
            }

        }
        catch (System.Data.SqlClient.SqlException ex)
        {
            // There is no finally here because this method never opens con, so there is nothing of
            // this class to close.
            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// Runs TotaldogsCOR, the same procedure TotalDogscaught runs, so both methods return the same
    /// result sets.
    /// </summary>
    public DataSet TotalDogsCatched()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("TotaldogsCOR", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Passes the user ID, the OTP and its timestamp to FninsertOTP. AddWithValue infers NVarChar,
    /// Int and DateTime from the .NET types. The DataTable keeps only the first result set the
    /// procedure returns. If there is none, the table comes back with no columns and no rows.
    /// </summary>
    public DataTable fninsertOTP(string userID, int rPNOTP, DateTime currentdatetime)
    {
        DataTable ds = new DataTable();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("FninsertOTP", con);
            cmd.CommandType = CommandType.StoredProcedure;
            // SqlClient binds stored-procedure parameters by name, so the order of these three Add
            // calls does not matter, but each name must match the procedure's parameter exactly.
            cmd.Parameters.AddWithValue("@userID", userID);
            cmd.Parameters.AddWithValue("@OTP", rPNOTP);
            cmd.Parameters.AddWithValue("@OTPTime", currentdatetime);
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "FninsertOTP";
            // WriteErrLog gets the class name and this method's name through reflection, then
            // "Err", the exception and the label in errMsg, and the exception is rethrown
            // afterwards so the caller still sees the failure.
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "FninsertOTP";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs TotalWardsDogsCOR with no parameters and returns all its result sets. It does not log
    /// on failure.
    /// </summary>
    public DataSet TotalWardsDogsCORIn()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("TotalWardsDogsCOR", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Runs TotalRemainingWardsDogsCOR with no parameters through the same open, fill and close
    /// pattern.
    /// </summary>
    public DataSet TotalRemainingWardsDOgsNCOR()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("TotalRemainingWardsDogsCOR", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs GETPKSDetails_Excel filtered by zone and ward. Both go as strings, so AddWithValue
    /// sends them as NVarChar and any conversion to a number happens on the server. Only the first
    /// result set is kept.
    /// </summary>
    public DataTable LoadPKReportwithExcel(string zone, string ward)
    {
        DataTable ds = new DataTable();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GETPKSDetails_Excel", con);
            cmd.CommandType = CommandType.StoredProcedure;
            // @ward is added before @zone, which is harmless because the parameters are matched by
            // name, not by position.
            cmd.Parameters.AddWithValue("@ward", ward);
            cmd.Parameters.AddWithValue("@zone", zone);


            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "usp_LoadPKSVLSummaryConsolidatedReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "usp_LoadPKSVLSummaryConsolidatedReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Same shape as LoadPKReportwithExcel, but runs GETVKSDetails_Excel with the same zone and
    /// ward strings and returns its first result set.
    /// </summary>
    public DataTable LoadVkReportwithExcel(string zone, string ward)
    {
        DataTable ds = new DataTable();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GETVKSDetails_Excel", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@ward", ward);
            cmd.Parameters.AddWithValue("@zone", zone);


            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "usp_LoadPKSVLSummaryConsolidatedReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "usp_LoadPKSVLSummaryConsolidatedReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Needs no database. It hashes the UTF-8 bytes of input with MD5, so characters outside ASCII
    /// contribute their multi-byte UTF-8 encodings. A null input makes GetBytes throw
    /// ArgumentNullException, which is logged and rethrown.
    /// </summary>
    public string fnGetMd5Hash(string input)
    {
        string stringMD5 = "";
        try
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] abyte = x.ComputeHash(Encoding.UTF8.GetBytes(input));
            // BitConverter.ToString writes each byte as two uppercase hex digits separated by
            // hyphens. The 16-byte MD5 digest therefore becomes 47 characters, 32 hex digits plus
            // 15 hyphens, and any stored hash compared with this must use that same format.
            stringMD5 = BitConverter.ToString(abyte);
        }
        catch (Exception ex)
        {
            string errMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        return stringMD5;
    }
    /// <summary>
    /// Runs GetMenuDetails with no parameters and returns all of its result sets. The procedure
    /// does not match the method's name.
    /// </summary>
    public DataSet fnLoadZoneList()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetMenuDetails", con);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            adpt.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetMenuDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetMenuDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs GetRoadTypeReport with no parameters into a DataSet and logs failures before
    /// rethrowing.
    /// </summary>
    public DataSet fnLoadRoadType()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetRoadTypeReport", con);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            adpt.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetSpotTypeReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetSpotTypeReport";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Runs GetOperationType into a DataTable, so only the first result set is kept. That matters
    /// if the procedure ever returns more than one.
    /// </summary>
    public DataTable fnLoadOperationType()
    {
        DataTable ds = new DataTable();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetOperationType", con);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            adpt.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetOperationType";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetOperationType";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    public DataTable LoadHoardingDetails_Date(int ZoneCode, int WardCode, int TypeOfOperation, string newfromdate, string newtodate)
    {
        DataTable ds = new DataTable();
        try
        {
            // Appending the times widens the range to whole days. A from-string D becomes "D
            // 00:00:00" and a to-string D becomes "D 23:59:59", so a range with the same day at
            // both ends covers that day up to its last whole second. The date part goes through
            // exactly as the caller wrote it.
            string fromdate = newfromdate + " 00:00:00";
            string todate = newtodate + " 23:59:59";
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetActionTypeOnDog_Date", con);
            cmd.CommandType = CommandType.StoredProcedure;
            // The range values are strings, so AddWithValue sends them as NVarChar. How they turn
            // into dates depends on the procedure and the server's date settings, not on this
            // code.
            cmd.Parameters.AddWithValue("@fromdate", fromdate);
            cmd.Parameters.AddWithValue("@todate", todate);
            cmd.Parameters.AddWithValue("@Zoneid", ZoneCode);
            cmd.Parameters.AddWithValue("@wardno", WardCode);
            cmd.Parameters.AddWithValue("@DCOR", TypeOfOperation);

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    public DataTable fnLoadWardList(int Zone)
    {
        DataTable ds = new DataTable();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("spGetWardDetails", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@ZoneID", Zone);
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            adpt.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "spGetWardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "spGetWardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Runs spGetComplaintDogID with no parameters and returns all of its result sets, logging any
    /// failure before rethrowing.
    /// </summary>
    public DataSet fnComplaintDogID()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("spGetComplaintDogID", con);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            adpt.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "spGetComplaintDogID";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "spGetComplaintDogID";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs GetLoadALLMenu_DashboardDetails for a whole-day date range, widened the same way as in
    /// LoadHoardingDetails_Date, and one user ID. Only the first result set is kept.
    /// </summary>
    public DataTable GetLoadALLMenu_DashboardDetails(string newfromdate, string Newtodate, int UserID)
    {
        DataTable ds = new DataTable();
        try
        {
            string fromdate = newfromdate + " 00:00:00";
            string todate = Newtodate + " 23:59:59";
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetLoadALLMenu_DashboardDetails", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@newfromdate", fromdate);
            cmd.Parameters.AddWithValue("@Newtodate", todate);
            cmd.Parameters.AddWithValue("@UserId", UserID);

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetLoadALLMenu_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetLoadALLMenu_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    /// <summary>
    /// Runs GetLoadWardWise_DashboardDetails with the widened date range, a menu ID and the zone.
    /// ZoneID is a string, so it goes as NVarChar. The DataSet keeps every result set the procedure
    /// returns.
    /// </summary>
    public DataSet GetLoadWardWise_DashboardDetails(string ZoneID, string newfromdate, string Newtodate, int MenuID)
    {
        DataSet ds = new DataSet();
        try
        {
            string fromdate = newfromdate + " 00:00:00";
            string todate = Newtodate + " 23:59:59";
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetLoadWardWise_DashboardDetails", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@newfromdate", fromdate);
            cmd.Parameters.AddWithValue("@Newtodate", todate);
            cmd.Parameters.AddWithValue("@MenuID", MenuID);
            cmd.Parameters.AddWithValue("@ZoneID", ZoneID);

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetLoadWardWise_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetLoadWardWise_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Same parameters and range handling as GetLoadWardWise_DashboardDetails, but runs
    /// GetDateWise_DashboardDetails.
    /// </summary>
    public DataSet GetDateWise_DashboardDetails(string ZoneID, string newfromdate, string Newtodate, int MenuID)
    {
        DataSet ds = new DataSet();
        try
        {
            string fromdate = newfromdate + " 00:00:00";
            string todate = Newtodate + " 23:59:59";
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("GetDateWise_DashboardDetails", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@newfromdate", fromdate);
            cmd.Parameters.AddWithValue("@Newtodate", todate);
            cmd.Parameters.AddWithValue("@MenuID", MenuID);
            cmd.Parameters.AddWithValue("@ZoneID", ZoneID);

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "GetDateWise_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "GetDateWise_DashboardDetails";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Runs TotaldogsCOR, the same procedure as TotalDogsCatched, with the same non-logging catch
    /// blocks.
    /// </summary>
    public DataSet TotalDogscaught()
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("TotaldogsCOR", con);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException ex)
        {

            throw ex;
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Runs Sakalafinanicalyear for one financial year. The ID is sent as an NVarChar string, in
    /// the form a year dropdown's SelectedValue provides. All result sets are returned.
    /// </summary>
    public DataSet Get_Details(string finanicalYearID)
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("Sakalafinanicalyear", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@finanicalYearID", finanicalYearID);
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "Sakalafinanicalyear";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "Sakalafinanicalyear";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    public DataSet Get_Detailscho(string finanicalYearID)
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("Sakalafinanicalyearcho", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@finanicalYearID", finanicalYearID);
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "Sakalafinanicalyearcho";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "Sakalafinanicalyearcho";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
    /// <summary>
    /// Same as Get_Details but runs Sakalafinanicalyearobj, logging failures under that procedure's
    /// name before rethrowing.
    /// </summary>
    public DataSet Get_Detailsobj(string finanicalYearID)
    {
        DataSet ds = new DataSet();
        try
        {
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("Sakalafinanicalyearobj", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@finanicalYearID", finanicalYearID);
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(ds);
        }
        catch (System.Data.SqlClient.SqlException sqlSExc)
        {
            string errMsg = "Sakalafinanicalyearobj";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", sqlSExc, errMsg);
            throw sqlSExc;
        }
        catch (Exception ex)
        {
            string errMsg = "Sakalafinanicalyearobj";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", ex, errMsg);
            throw ex;
        }
        finally
        {
            con.Close();
        }
        return ds;
    }
}
