/*
 * Appends error entries to a text log in an ErrLogDetails folder under the web application's root,
 * renaming the file once it passes 1 MB. If writing to that file throws, it writes a short note to
 * the Windows event log instead. WriteErrLog builds each entry from the caller's module and
 * procedure names, a custom message, details of the exception, the session ID and a tracking
 * string. It needs HttpContext.Current, which is only set during a web request. WriteProcessLog
 * has an empty body.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Data.SqlClient;

public static class clsLogGen
{

    static public void WriteErrLog(string sModule, string sProcedure, string sCustomeErrorMsg, Exception ObjEx, string ApplNoAndCCCodeAndReNewApplNo = "-1")
    {
        FileStream ObjFSErrLog = null;
        StreamWriter ObjSWErrLog = null;

        try
        {
            string sErrLogPath = HttpContext.Current.Server.MapPath("~") + @"\ErrLogDetails";
            string sErrLogFile = "ErrorLog.Log";


            //Ifnot exists directory, create it
            if (!Directory.Exists(sErrLogPath))
            {
                Directory.CreateDirectory(sErrLogPath);
            }

            // The folder now exists, so the log file is created if it is missing and closed at
            // once, so that FileInfo below can read its length.
            if ((Directory.Exists(sErrLogPath) == true))
            {
                if (System.IO.File.Exists(sErrLogPath + "\\" + sErrLogFile) != true)
                {
                    var fs = File.Create(sErrLogPath + "\\" + sErrLogFile);
                    fs.Close();
                }
            }

            FileInfo fi = new FileInfo(sErrLogPath + "\\" + sErrLogFile);
            long f = fi.Length;
            // Rotation happens at 1,048,576 bytes: a file of 1,048,577 bytes is renamed ErrorLog
            // plus a yyyyMMdd_HHmmss suffix, and the Append below then starts a new empty
            // ErrorLog.Log.
            if (f > (1024 * 1024))
            {
                File.Move(sErrLogPath + "\\" + sErrLogFile, sErrLogPath + @"\ErrorLog" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".Log");
            }

            ObjFSErrLog = new FileStream((sErrLogPath + "\\" + sErrLogFile), FileMode.Append);
            ObjSWErrLog = new StreamWriter(ObjFSErrLog);

            // Parts are joined with " # ": custom message, exception message, inner message if
            // present, then stack trace.
            string sCompleteException = sCustomeErrorMsg;
            if (ObjEx != null)
            {
                sCompleteException = sCompleteException + " # " + ObjEx.Message;
                if (ObjEx.InnerException != null)
                {
                    sCompleteException = sCompleteException + " # " + ObjEx.InnerException.Message;
                }
                sCompleteException = sCompleteException + " # " + ObjEx.StackTrace;
            }

            string sSId = "";
            if (HttpContext.Current.Session != null)
            {
                sSId = HttpContext.Current.Session.SessionID;
            }

            // The session ID is joined straight into the format text, while {3,-21} left-aligns
            // the tracking value in a 21-character column. The date format uses a 12-hour clock
            // with AM/PM.
            string sContent = string.Format("Session Id=" + sSId + " | TrackID: {3,-21} " + Environment.NewLine + "Date:{0,-25} | Module: {1,-20} | Procedure: {2,-20} | Error: {4}.", DateTime.Now.ToString("dd-MMM-yy hh:mm:ss tt"), sModule, sProcedure, ApplNoAndCCCodeAndReNewApplNo, sCompleteException);


            ObjSWErrLog.WriteLine(sContent);

            ObjSWErrLog.WriteLine("-------------------------------------------------------------------------------------------------------------");
            // The writer is closed before the stream so its buffered text is flushed to the file.
            ObjSWErrLog.Close();
            ObjFSErrLog.Close();
            
        }
        catch (Exception ex1)
        {
            // This is the fallback when file logging throws. The empty outer catch ensures that
            // logging never raises an error to the caller.
            try
            {
                //Save the error in Event Viewer
                string sCustomAppLogName = "RENBEVO-IT";
                string sEvntSourceName = "Application";
                string sErrMsgOut = "SWM: " + ex1.Message + " | " + ex1.StackTrace ;

                if (!EventLog.SourceExists(sCustomAppLogName))
                {
                    EventLog.CreateEventSource(sCustomAppLogName, sEvntSourceName);
                }

                EventLog.WriteEntry(sCustomAppLogName, sErrMsgOut);
                // A second entry with the same text is written as a Warning with event ID 234.
                EventLog.WriteEntry(sCustomAppLogName, sErrMsgOut, EventLogEntryType.Warning, 234);

            }
            catch
            {

            }
        }

    }

    static public void WriteProcessLog(string sModule, string sProcedure, string sStatus)
    {

    }
}
