/*
 * Handles sign-in: the entered password goes through clsbbmp.fnGetMd5Hash and is checked with the
 * username by clsLoginMaster.fnCheckLogin, and any returned row counts as a match. On success the
 * username is stored in session and the browser goes to frmcount.aspx; on no match a JavaScript
 * alert is shown through fnShowAlertMessage; any exception is only logged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;
public partial class Forms_Loginpage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Blanking only on the first request leaves postback values for the sign-in handler.
        if (!IsPostBack)
        {
            txtusername.Text = "";
            txtpassword.Text = "";
        }
    }
    protected void btnreset_Click(object sender, EventArgs e)
    {
        txtusername.Text = "";
        txtpassword.Text = "";
    }
    #region Message Pop Up
    //---------------------------------------------------------------------
    // Name         : fnShowAlertMessage
    // Parameters   : string strMessage
    // Description  : Show alert message
    //---------------------------------------------------------------------
    public void fnShowAlertMessage(string strMessage)
    {
        string strScript;
        try
        {
            // Single quotes and CR/LF are stripped so the message cannot end the quoted JavaScript
            // string or break its line; a fresh Guid key keeps each alert from being dropped as a
            // duplicate script block.
            strScript = string.Format("alert('{0}');", strMessage.Replace("'", "").Replace("\n", "").Replace("\r", ""));
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), strScript, true);
        }
        catch (Exception ex)
        {
            string sXmlParam;
            sXmlParam = "";
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, sXmlParam);
        }
    }
    #endregion
    protected void btnsingin_Click(object sender, EventArgs e)
    {
        try
        {
            clsLoginMaster objLogin = new clsLoginMaster();
            clsbbmp objbbmp = new clsbbmp();
            objLogin.UserID = txtusername.Text.Trim();
            // Hyphens are removed from the hash text before fnCheckLogin receives it along with
            // the trimmed username.
            objLogin.Password = objbbmp.fnGetMd5Hash(txtpassword.Text.Trim()).Replace("-", "");
            DataSet dsLogindetails = objLogin.fnCheckLogin();
            // Only the row count of the first table decides the result; zero rows means a failed
            // login.
            if (dsLogindetails.Tables[0].Rows.Count == 0)
            {
                fnShowAlertMessage("Invalid Credentials!.");
            }
            else
            {
                Session["UserID"] = txtusername.Text.Trim();
                // objLogin.UserID was assigned the trimmed username before fnCheckLogin ran.
                Session["iRefID"] = objLogin.UserID;
                Session["userpassword"] = txtpassword.Text.Trim();
                // Passing false lets the rest of the request finish instead of ending the response
                // with an exception.
                Response.Redirect("~/Forms/frmcount.aspx", false);
            }
        }
        catch (System.Data.SqlClient.SqlException sqle)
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
    protected void txtusername_TextChanged(object sender, EventArgs e)
    {

    }
}
