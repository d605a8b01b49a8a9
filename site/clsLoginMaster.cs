/*
 * Checks a login against Login_Master, using a parameterized query through
 * clsDBServer.fnFetchTables. Callers must set UserID and Password before calling. On a match,
 * UserID is replaced by the row's loginID. Errors are logged with clsLogGen and then rethrown. The
 * other properties are not used by the code shown here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;


public class clsLoginMaster
{
    public DataSet fnCheckLogin()
    {
        DataSet ds = new DataSet();
        try
        {
            clsDBServer clsObj = new clsDBServer();
            List<SqlParameter> parameterList = new List<SqlParameter>();

            string queryString = @"SELECT loginID,login,password,LM.IsActive
                             
                             FROM Login_Master LM
  WHERE LM.login=@UserID   and LM.IsActive in ('I','Y') AND LM.password=@Password ";

            parameterList.Add(new SqlParameter("@UserID", this.UserID));
            parameterList.Add(new SqlParameter("@Password", this.Password));


            ds = (DataSet)clsObj.fnFetchTables(queryString, clsDBServer.enSqlObject.DataSet, true, parameterList);


            // With no matching row, the empty DataSet is still returned and UserID stays
            // unchanged.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // After this line, UserID holds the loginID instead of the login name, so calling
                // this method again would compare login against that ID.
                UserID = ds.Tables[0].Rows[0]["loginID"].ToString();

            }
        }
        catch (SqlException SqlEx)
        {
            // SQL errors are logged with tracking value "-1", other errors with "-1,-1,-1". Both
            // are rethrown with their original stack trace.
            string custmErrMsg = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", SqlEx, custmErrMsg);
            throw;
        }
        catch (Exception Ex)
        {
            string custmErrMsg = "-1,-1,-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", Ex, custmErrMsg);
            throw;
        }

        return ds;
    }
    public string UserID { get; set; }
    public string Password { get; set; }
    public int RefID { get; set; }
    public string Fullname { get; set; }
    public string Status { get; set; }
    public int iZoneCode { get; set; }
    public int wardno { get; set; }
    public string active { get; set; }
    public string designation { get; set; }
    public string MobileNumber { get; set; }
}
