/*
 * Lists licence applications in objected status (licenceApplicationStatusID = 6) that have a
 * Sakala request with Sakala_ProcessingCode = 1, one application-number group at a time. Each of
 * the four year buttons calls its own BindGrid method. That method opens a new connection from the
 * CONPORKARMIKSFORM connection string, runs a fixed SELECT and binds the reader directly to the
 * single GridView; the four SELECTs differ only in their LIKE pattern on applicationnumber. The
 * click handlers log any exception through clsLogGen and show nothing else on the page.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;

    public class Forms_Objectionpending : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// All four year buttons write into the same GridView, so each click replaces the rows
        /// bound by the previous click.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btn2019;
        
        protected global::System.Web.UI.WebControls.Button btn2020;
        
        protected global::System.Web.UI.WebControls.Button btn2021;
        
        protected global::System.Web.UI.WebControls.Button btn2022;
        
        protected global::System.Web.UI.WebControls.TextBox tct_search;
        
        protected global::System.Web.UI.WebControls.Button Button1;
        
        /// <summary>
        /// Bound from an open SqlDataReader, so its available fields are the SELECT's columns and
        /// aliases: applicationnumber, GSC_NO, DeemedApproval, licenceApplicationStatusID,
        /// Sakala_ProcessingCode, Licencestatus, Sakala_STATUS and DEEMEDSTATUS.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GridView;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl print;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing UserID sends the request to the session page. Response.Redirect(string)
            // ends the response, so no click handler runs for that request.
            if (Session["UserID"] == null)
            {
                Response.Redirect("~/Forms/SeesionExp.aspx");
            }
            // Nothing is bound on first load, so the grid stays empty until a year button is
            // clicked.
            if (!IsPostBack)
            {
            }
        }

        protected void txtSearch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Logs a failure under the page's class name and the handler's own name, with "-1" as the
        /// extra text. Exceptions are handled here and do not propagate, so the page renders with
        /// no error shown.
        /// </summary>
        protected void btn2019_Click(object sender, EventArgs e)
        {
            try
            {
                BindGrid2019();        
            }
            catch (SqlException sqlex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqlex, strErrorLog);

            }
            catch (Exception ex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strErrorLog);
            }
        }

        /// <summary>
        /// Same as btn2019_Click, but it runs the N20 query through BindGrid2020.
        /// </summary>
        protected void btn2020_Click(object sender, EventArgs e)
        {
            try
            {
                BindGrid2020();
            }
            catch (SqlException sqlex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqlex, strErrorLog);

            }
            catch (Exception ex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strErrorLog);
            }
        }

        /// <summary>
        /// Same as btn2019_Click, but it runs the N21 query through BindGrid2021.
        /// </summary>
        protected void btn2021_Click(object sender, EventArgs e)
        {
            try
            {
                BindGrid2021();
            }
            catch (SqlException sqlex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqlex, strErrorLog);

            }
            catch (Exception ex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strErrorLog);
            }
        }

        /// <summary>
        /// Same as btn2019_Click, but it runs the N22 query through BindGrid2022.
        /// </summary>
        protected void btn2022_Click(object sender, EventArgs e)
        {
            try
            {
                BindGrid2022();
               }
            catch (SqlException sqlex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", sqlex, strErrorLog);

            }
            catch (Exception ex)
            {
                string strErrorLog = "-1";
                clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strErrorLog);
            }
        }

        /// <summary>
        /// Creates a new connection on each call. The using blocks dispose the command and the
        /// connection even if Open, ExecuteReader or DataBind throws before Close.
        /// </summary>
        private void BindGrid2019()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    // The inner join keeps only applications that have a
                    // TradeLicence_SakalaRequest row and repeats an application once for each
                    // matching row. The WHERE clause fixes status 6 and processing code 1, so
                    // Licencestatus is always 'objected' and Sakala_STATUS always 'PENDING'.
                    // DEEMEDSTATUS still varies: 'Y' gives 'PENDING WITH CHO', 'N' gives 'DEEMED
                    // RELERASED' and any other value gives NULL. '%N19%' matches N19 anywhere in
                    // the number.
                    cmd.CommandText = "SELECT l.applicationnumber,GSC_NO,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1  and licenceApplicationStatusID = 6 and applicationnumber LIKE '%N19%'";
                    cmd.Connection = conn;
                    conn.Open();
                    // DataBind reads the reader to its end while the connection is open. Close has
                    // to come after DataBind, or the bind would fail on a closed reader.
                    GridView.DataSource = cmd.ExecuteReader();
                    GridView.DataBind();
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Identical to BindGrid2019 except that the pattern is '%N20%'.
        /// </summary>
        private void BindGrid2020()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT l.applicationnumber,GSC_NO,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1  and licenceApplicationStatusID = 6 and applicationnumber LIKE '%N20%'";
                    cmd.Connection = conn;
                    conn.Open();
                    GridView.DataSource = cmd.ExecuteReader();
                    GridView.DataBind();
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Identical to BindGrid2019 except that the pattern is '%N21%'.
        /// </summary>
        private void BindGrid2021()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT l.applicationnumber,GSC_NO,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1  and licenceApplicationStatusID = 6 and applicationnumber LIKE '%N21%'";
                    cmd.Connection = conn;
                    conn.Open();
                    GridView.DataSource = cmd.ExecuteReader();
                    GridView.DataBind();
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Identical to BindGrid2019 except that the pattern is '%N22%'.
        /// </summary>
        private void BindGrid2022()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["CONPORKARMIKSFORM"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT l.applicationnumber,GSC_NO,l.DeemedApproval,l.licenceApplicationStatusID,Sakala_ProcessingCode,CASE WHEN licenceApplicationStatusID = 3 THEN 'Approved' WHEN licenceApplicationStatusID = 6 THEN 'objected' END AS Licencestatus,CASE WHEN Sakala_ProcessingCode = 1 THEN 'PENDING' WHEN Sakala_ProcessingCode = 2 THEN 'DEEMED RELERASED' END AS Sakala_STATUS,CASE WHEN DeemedApproval = 'Y' THEN 'PENDING WITH CHO'WHEN DeemedApproval = 'N' THEN 'DEEMED RELERASED' END AS DEEMEDSTATUS from Licence_application l inner join TradeLicence_SakalaRequest s on l.licenceApplicationID = s.LicenceApplID where Sakala_ProcessingCode = 1  and licenceApplicationStatusID = 6 and applicationnumber LIKE '%N22%' ";
                    cmd.Connection = conn;
                    conn.Open();
                    GridView.DataSource = cmd.ExecuteReader();
                    GridView.DataBind();
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Typed shortcut that hides the base Profile with new and casts Context.Profile to
        /// DefaultProfile; the cast throws InvalidCastException on any other type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Same pattern for the application object, cast to ASP.global_asax.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
