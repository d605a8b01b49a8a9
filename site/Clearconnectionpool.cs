/*
 * Empties SQL Server connection pools every five minutes once Start has been called. Each timer
 * tick records its time in _l, clears the pool for the "Budget" connection string, then clears
 * every pool in the process.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Timers;
using Microsoft.SqlServer.Server;
using System.Collections.Generic;

public static class Clearconnectionpool
{
    static System.Timers.Timer _timer;
    static List<DateTime> _l;
    public static void Start()
    {
        _l = new List<DateTime>();
        //  every 5 minites
        _timer = new System.Timers.Timer(300000);
        _timer.Elapsed += _timer_Elapsed;
        _timer.Enabled = true;
    }

    static void _timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // The list holds only the time of the latest tick.
        _l.Clear();
        _l.Add(DateTime.Now);
        // The connection is never opened; it only names the pool for ClearPool.
        var x = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Budget"].ConnectionString);
        SqlConnection.ClearPool(x);
        SqlConnection.ClearAllPools();
    }
}
