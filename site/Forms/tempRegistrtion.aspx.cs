/*
 * The Page_Load is empty, so the code-behind adds no behavior to this page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Forms_tempRegistrtion : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
