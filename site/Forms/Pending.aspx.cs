/*
 * Lists license applications whose Sakala_ProcessingCode is 1, with one button per
 * application-number pattern (N19, N20, N21, N22). Each click handler calls its own BindGrid
 * method and logs any exception through clsLogGen.WriteErrLog instead of letting it reach the
 * user. Each bind method opens a new connection, runs a fixed query and binds the open reader
 * straight to GridView. The four bind methods differ only in the LIKE pattern, so the grid shows
 * whichever set was clicked last. Page_Load sends visitors without a Session["UserID"] to a
 * session-expired page first.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;

public partial class Forms_Pending : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included. Response.Redirect with one argument ends
        // the response, so no click handler runs for a visitor without a UserID.
        if (Session["UserID"] == null)
        {
            Response.Redirect("~/Forms/SeesionExp.aspx");
        }
    }
    protected void txtSearch_TextChanged(object sender, EventArgs e)
    {

    }

    protected void btn2019_Click(object sender, EventArgs e)
    {
        try
        {
            // Any failure inside the bind, including a missing connection string or a query error,
            // is caught below rather than shown to the user.
            BindGrid2019();
        }
        catch (System.Data.SqlClient.SqlException SQLEx)
        {
            string strErrMsg;
            strErrMsg = "-1";
            // The class and method names come from reflection, so the log records btn2019_Click.
            // The text "Err" and strErrMsg are passed with the exception. Nothing is displayed,
            // and the page still renders after the error is logged.
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", SQLEx, strErrMsg);
        }
        catch (Exception Ex)
        {
            string strErrMsg;
            strErrMsg = "-1";
            // This catches every exception that is not a SqlException, such as a
            // NullReferenceException when the connection string name is absent from configuration.
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }

    }

    protected void btn2020_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2020();
        }
        catch (System.Data.SqlClient.SqlException SQLEx)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", SQLEx, strErrMsg);
        }
        catch (Exception Ex)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }
    }

    protected void btn2021_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2021();
        }
        catch (System.Data.SqlClient.SqlException SQLEx)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", SQLEx, strErrMsg);
        }
        catch (Exception Ex)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }
    }

    protected void btn2022_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2022();
        }
        catch (System.Data.SqlClient.SqlException SQLEx)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", SQLEx, strErrMsg);
        }
        catch (Exception Ex)
        {
            string strErrMsg;
            strErrMsg = "-1";
            clsLogGen.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Err", Ex, strErrMsg);
        }
    }

    private void BindGrid2019()
    {
        // The connection string is read on every call. If no entry named CONPORKARMIKSFORM exists,
        // the indexer returns null and .ConnectionString throws, which the caller's general catch
        // logs.
        string strConn = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strConn))
        {
            using (SqlCommand cmd = new SqlCommand())
            {

                // The inner join drops applications that have no TradeLicence_SakalaRequest row.
                // Style 103 formats Entry_Date as dd/mm/yyyy, for example 05/03/2019. Because of
                // the WHERE filter, Sakala_STATUS is always 'PENDING'. The other CASE columns give
                // NULL for unlisted values, so licenceApplicationStatusID 4 yields a NULL
                // Licencestatus. '%N19%' matches N19 anywhere in applicationnumber, not just as a
                // prefix.
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],CONVERT(VARCHAR(10), [Entry_Date], 103) as Entry_Date ,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1 and applicationnumber LIKE '%N19%' ";

                cmd.Connection = conn;
                conn.Open();

                // ExecuteReader returns a live reader on this connection. DataBind must run while
                // the connection is still open, because binding reads the rows from it, so closing
                // earlier would leave nothing to bind.
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }

    private void BindGrid2020()
    {
        string strConn = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strConn))
        {
            using (SqlCommand cmd = new SqlCommand())
            {

                // This query is the same as in BindGrid2019 except that it matches N20 anywhere in
                // applicationnumber.
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],CONVERT(VARCHAR(10), [Entry_Date], 103)as Entry_Date,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1 and applicationnumber LIKE '%N20%' ";

                cmd.Connection = conn;
                conn.Open();

                // The reader is consumed here while the connection is open, and the result
                // replaces the rows of any earlier binding.
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }

    private void BindGrid2021()
    {
        string strConn = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strConn))
        {
            using (SqlCommand cmd = new SqlCommand())
            {

                // This query is the same as in BindGrid2019 except that it matches N21 anywhere in
                // applicationnumber.
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],CONVERT(VARCHAR(10), [Entry_Date], 103)as Entry_Date,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1 and applicationnumber LIKE '%N21%'";

                cmd.Connection = conn;
                conn.Open();

                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }

    private void BindGrid2022()
    {
        string strConn = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strConn))
        {
            using (SqlCommand cmd = new SqlCommand())
            {

                // This query is the same as in BindGrid2019 except that it matches N22 anywhere in
                // applicationnumber.
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],CONVERT(VARCHAR(10), [Entry_Date], 103) as Entry_Date ,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1 and applicationnumber LIKE '%N22%' ";

                cmd.Connection = conn;
                conn.Open();

                // The reader must be bound before the connection closes, and the rows replace
                // whatever set was shown before.
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }
}
