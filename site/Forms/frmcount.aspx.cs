/*
 * Shows four counts: after the session check, Page_Load calls four methods that each ask the
 * shared clsbbmp instance for a DataSet and write its first cell into one label. They run on every
 * request, postbacks included, in a fixed order, and an exception in one stops the rest because
 * each method rethrows it out of Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class Forms_frmcount : System.Web.UI.Page
{
    /// <summary>
    /// Created with the page, so one instance serves all four count calls of a request.
    /// </summary>
    private clsbbmp objbbmp = new clsbbmp();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserID"] == null)
        {
            // Redirect with one argument ends the response here, so the count queries below do not
            // run without a session.
            Response.Redirect("~/Forms/SeesionExp.aspx");
        }
        Totalpending();
        Totalchopending();
        Totalobjectionpending();
        Totalitpending();
    }

    private void Totalpending()
    {
        try
        {

            DataSet Ds = objbbmp.Totalsakalapending();
            // A DataSet with no tables leaves the label at its previous text; a table with no rows
            // makes Rows[0] throw, and that exception is rethrown.
            if (Ds.Tables.Count > 0)
            {
                lblpending.Text = Ds.Tables[0].Rows[0][0].ToString();
            }
        }
        catch (SqlException Sqlerror)
        {
            throw Sqlerror;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    private void Totalchopending()

    {
        try
        {

            DataSet Ds = objbbmp.Totalchopending();
            if (Ds.Tables.Count > 0)
            {
                lblcho.Text = Ds.Tables[0].Rows[0][0].ToString();
            }
        }
        catch (SqlException Sqlerror)
        {
            throw Sqlerror;
        }
        catch (Exception Ex)

        {
            throw Ex;
        }
    }
    private void Totalobjectionpending()

    {
        try
        {

            DataSet Ds = objbbmp.Totalobjectionpending();
            if (Ds.Tables.Count > 0)
            {
                lblobj.Text = Ds.Tables[0].Rows[0][0].ToString();
            }
        }
        catch (SqlException Sqlerror)
        {
            throw Sqlerror;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    private void Totalitpending()

    {
        try
        {

            DataSet Ds = objbbmp.Totalitpending();
            if (Ds.Tables.Count > 0)
            {
                lblit.Text = Ds.Tables[0].Rows[0][0].ToString();
            }
        }
        catch (SqlException Sqlerror)
        {
            throw Sqlerror;
        }
        catch (Exception Ex)

        {
            throw Ex;
        }
    }
}
