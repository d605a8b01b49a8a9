/*
 * On every load, blanks the user session values, clears and abandons the session, then sends the
 * browser to the login page without ending the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Forms_FrmLogoutPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session["UserID"] = "";
        Session["iRefID"] = "";
        Session["FullName"] = "";
        Session.Clear();
        Session.Abandon();
        Response.Redirect("~/Forms/Loginpage.aspx", false);
    }
}
