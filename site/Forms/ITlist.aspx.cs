/*
 * Lists trade licence applications still pending Sakala processing, filtered by an
 * application-number pattern chosen with one of four buttons. Page_Load only checks that
 * Session["UserID"] exists and redirects to the session-expired page when it does not; it binds no
 * data itself. Each button handler calls its own BindGrid method inside the same try/catch, which
 * logs SQL and other errors through clsLogGen. The four BindGrid methods differ only in the LIKE
 * pattern: each opens a connection from the CONPORKARMIKSFORM connection string, runs one fixed
 * query and binds the open reader straight to GridView.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Reflection;

public partial class Forms_ITlist : System.Web.UI.Page
{
    /// <summary>
    /// Session["UserID"] is set at login and is null for a new or abandoned session; Redirect
    /// without a second argument ends the response at once.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserID"] == null)
        {
            Response.Redirect("~/Forms/SeesionExp.aspx");
        }
    }

    protected void txtSearch_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// All four handlers follow this pattern: a SqlException and any other exception are both
    /// logged with the class and method name, and the user gets no message.
    /// </summary>
    protected void btn2019_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2019();           
        }
        catch (SqlException sqle)
        {


            string sXmlParam;
            sXmlParam = "-1";
            // MethodBase.GetCurrentMethod() resolves to this handler, so the log entry names
            // Forms_ITlist and btn2019_Click.
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqle, sXmlParam);
        }
        catch (Exception ex)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, sXmlParam);
        }

    }

    /// <summary>
    /// Identical to btn2019_Click except that it calls BindGrid2020, so its log entries name
    /// btn2020_Click.
    /// </summary>
    protected void btn2020_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2020();
        }
        catch (SqlException sqle)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqle, sXmlParam);
        }
        catch (Exception ex)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, sXmlParam);
        }
    }

    /// <summary>
    /// Same pattern, calling BindGrid2021 and logging under btn2021_Click.
    /// </summary>
    protected void btn2021_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2021();
        }
        catch (SqlException sqle)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqle, sXmlParam);
        }
        catch (Exception ex)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, sXmlParam);
        }
    }
    /// <summary>
    /// Same pattern, calling BindGrid2022 and logging under btn2022_Click.
    /// </summary>
    protected void btn2022_Click(object sender, EventArgs e)
    {
        try
        {
            BindGrid2022();      
        }
        catch (SqlException sqle)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqle, sXmlParam);
        }
        catch (Exception ex)
        {


            string sXmlParam;
            sXmlParam = "-1";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, sXmlParam);
        }
    }

    /// <summary>
    /// Fills GridView with applications whose number contains N19 anywhere, on a fresh connection
    /// that the using blocks dispose even when the query throws.
    /// </summary>
    private void BindGrid2019()
    {
        // A missing CONPORKARMIKSFORM entry makes the indexer return null, so reading
        // ConnectionString throws NullReferenceException, which the caller's general catch logs.
        string strCs = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strCs))
        {

            using (SqlCommand cmd = new SqlCommand())

            {
                // Joins each application to its Sakala request, its MOH and every ward in that
                // MOH's zone, so an application repeats once per ward of the zone. The WHERE
                // clause keeps processing code 1, status 3 or 4 and a NULL DeemedApproval, so
                // Sakala_STATUS is always PENDING, DEEMEDSTATUS is always NULL, and status 4 rows
                // get a NULL Licencestatus because the CASE covers only 3 and 6. Entry_Date comes
                // out as dd/mm/yyyy (style 103) in an unnamed column.
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],l.DeemedApproval,l.licenceApplicationStatusID,mohName,wardName,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS,CONVERT(VARCHAR(10), [Entry_Date], 103)from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID inner join Master_MOH  mm on mm.mohID= l.mohID inner join Master_RENBEVOWard w on w.zoneID= mm.zoneID where Sakala_ProcessingCode = 1 and licenceApplicationStatusID IN (3,4) and DeemedApproval IS NULL and applicationnumber LIKE '%N19%'";
                cmd.Connection = conn;
                conn.Open();
                // The reader streams rows from the open connection, so DataBind has to run before
                // the connection is closed; reading it after Close fails.
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }
    /// <summary>
    /// Same query and binding as BindGrid2019, with the number pattern %N20%.
    /// </summary>
    private void BindGrid2020()
    {
        string strCs = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;

        using (SqlConnection conn = new SqlConnection(strCs))
        {
            using (SqlCommand cmd = new SqlCommand())

            {
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],l.DeemedApproval,l.licenceApplicationStatusID,mohName,wardName,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS,CONVERT(VARCHAR(10), [Entry_Date], 103)from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID inner join Master_MOH  mm on mm.mohID= l.mohID inner join Master_RENBEVOWard w on w.zoneID= mm.zoneID where Sakala_ProcessingCode = 1 and licenceApplicationStatusID IN (3,4) and DeemedApproval IS NULL and applicationnumber LIKE '%N20%'";
                cmd.Connection = conn;
                conn.Open();
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }
    /// <summary>
    /// Same query and binding as BindGrid2019, with the pattern %N21%.
    /// </summary>
    private void BindGrid2021()
    {
        string strCs = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strCs))
        {

            using (SqlCommand cmd = new SqlCommand())

            {
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],l.DeemedApproval,l.licenceApplicationStatusID,mohName,wardName,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS,CONVERT(VARCHAR(10), [Entry_Date], 103)from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID inner join Master_MOH  mm on mm.mohID= l.mohID inner join Master_RENBEVOWard w on w.zoneID= mm.zoneID where Sakala_ProcessingCode = 1 and licenceApplicationStatusID IN (3,4) and DeemedApproval IS NULL and applicationnumber LIKE '%N21%'";
                cmd.Connection = conn;
                conn.Open();
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }
    /// <summary>
    /// Same as BindGrid2019 apart from the pattern %N22% and spacing differences in the SQL text,
    /// which SQL Server parses the same way.
    /// </summary>
    private void BindGrid2022()
    {
        string strCs = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
        using (SqlConnection conn = new SqlConnection(strCs))
        {

            using (SqlCommand cmd = new SqlCommand())

            {
                cmd.CommandText = "SELECT l.applicationnumber,[GSC_NO],l.DeemedApproval,l.licenceApplicationStatusID,mohName,wardName,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID=3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS,CONVERT(VARCHAR(10), [Entry_Date], 103)from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID inner join Master_MOH  mm on mm.mohID= l.mohID inner join Master_RENBEVOWard w on w.zoneID= mm.zoneID where Sakala_ProcessingCode = 1 and licenceApplicationStatusID IN (3,4)and DeemedApproval IS NULL and applicationnumber LIKE '%N22%'";
                cmd.Connection = conn;
                conn.Open();
                GridView.DataSource = cmd.ExecuteReader();
                GridView.DataBind();
                conn.Close();
            }
        }
    }
    protected void GridView_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
