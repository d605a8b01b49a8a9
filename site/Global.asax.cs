using System;
using System.Web;

namespace ASP
{
    /// <summary>
    /// The application class that Global.asax names; every page reaches it through ApplicationInstance.
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            Clearconnectionpool.Start();
        }
    }
}
