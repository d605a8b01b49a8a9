/*
 * Helpers for an ASP.NET Web Forms site. They cover MD5 hashing, passphrase-based Rijndael
 * encryption of text, parsing and checking dates against an assessment year, and a recursive
 * control search used to flag negative numbers in text boxes. They also find the client address,
 * render an RDLC report as a PDF download, and spell a rupee amount in words using lakh and crore
 * grouping. fnSpellNumber builds its words through fnGetTens, fnGetDigit and fnGetHundreds;
 * fnGetHundreds reads and advances the instance counter iloop, which fnSpellNumber resets at its
 * start and end. fnBindReport loads the report and then calls fnBindPDFData to stream it. Every
 * method except the constructor logs any exception through clsLogGen.WriteErrLog with its class
 * name, its method name and the code "-1", then rethrows it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Reflection;
using Microsoft.Reporting.WebForms;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

public class clsJalmetoGlobal
{

    #region "Variables"
    /// <summary>
    /// Counter shared by fnSpellNumber and fnGetHundreds across the helper calls of one spelling.
    /// Because it lives on the instance, one spelling must finish before another starts on the same
    /// object.
    /// </summary>
    int iloop;
    string strLogCCCode = "-1";//pass if any one
    string strLogApplNo0809 = "-1";//pass if any one
    string strLogReNewApplNo = "-1";//pass if any one
    #endregion

    public clsJalmetoGlobal()
    { } 

    /// <summary>
    /// Hashes the UTF-8 bytes of the input with MD5. The 16-byte digest is returned as BitConverter
    /// text: uppercase hex pairs joined by hyphens, 47 characters in all. A null input makes
    /// GetBytes throw, which is logged and rethrown.
    /// </summary>
    public string fnGetMd5Hash(string input)
    {
        string result = "";
        try
        {
            System.Security.Cryptography.MD5 md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bMsg = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            result = BitConverter.ToString(bMsg);

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Encrypts text under a key taken from the MD5 of the passphrase and returns Base64.
    /// AES_Decrypt builds the key the same way, so the two methods must change together.
    /// </summary>
    public string AES_Encrypt(string strInput, string strPass)
    {
        System.Security.Cryptography.RijndaelManaged objrij = new System.Security.Cryptography.RijndaelManaged();
        System.Security.Cryptography.MD5 md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();

        string strReturn = "";
        try
        {
            // The 32-byte key holds the 16-byte digest twice. The first copy fills bytes 0 to 15.
            // The second starts at byte 15, so bytes 15 to 30 hold digest bytes 0 to 15 (byte 15
            // becomes digest[0]), and byte 31 keeps the array's zero.
            byte[] bKey = new byte[32];
            // The passphrase is read as ASCII, so every non-ASCII character becomes the same '?'
            // byte before hashing.
            byte[] bMsg1 = md5Hash.ComputeHash(Encoding.ASCII.GetBytes(strPass));
            Array.Copy(bMsg1, 0, bKey, 0, 16);
            Array.Copy(bMsg1, 0, bKey, 15, 16);
            objrij.Key = bKey;

            // ECB encrypts each 16-byte block on its own with no IV. The same text and passphrase
            // therefore always give the same Base64 output.
            objrij.Mode = System.Security.Cryptography.CipherMode.ECB;
            System.Security.Cryptography.ICryptoTransform objct = objrij.CreateEncryptor();

            byte[] bMsg = Encoding.UTF8.GetBytes(strInput);
            // The UTF-8 message is padded to whole blocks by the provider's default padding. For
            // example, a 5-byte message yields one 16-byte block, which becomes 24 Base64
            // characters.
            strReturn = Convert.ToBase64String(objct.TransformFinalBlock(bMsg, 0, bMsg.Length));

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return strReturn;
    }

    /// <summary>
    /// Reverses AES_Encrypt: it derives the identical key from the passphrase, decodes the Base64
    /// and decrypts with ECB. A different passphrase normally fails while the padding is removed,
    /// and that exception is logged and rethrown.
    /// </summary>
    public string AES_Decrypt(string strInput, string strPass)
    {
        System.Security.Cryptography.RijndaelManaged objrij = new System.Security.Cryptography.RijndaelManaged();
        System.Security.Cryptography.MD5 md5Hash = new System.Security.Cryptography.MD5CryptoServiceProvider();

        string strReturn = "";
        try
        {
            byte[] bKey = new byte[32];

            byte[] bMsg1 = md5Hash.ComputeHash(Encoding.ASCII.GetBytes(strPass));
            Array.Copy(bMsg1, 0, bKey, 0, 16);
            Array.Copy(bMsg1, 0, bKey, 15, 16);
            objrij.Key = bKey;

            objrij.Mode = System.Security.Cryptography.CipherMode.ECB;
            System.Security.Cryptography.ICryptoTransform objct = objrij.CreateDecryptor();
            // Input that is not valid Base64 throws a FormatException here, before any decryption.
            byte[] bMsg = Convert.FromBase64String(strInput);
            strReturn = Encoding.UTF8.GetString(objct.TransformFinalBlock(bMsg, 0, bMsg.Length));
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return strReturn;
    }

    #region "Conversion"

    public enum enChkDateFormat
    {
        DDMMYYYY = 0
    }

    public enum enDateFormat
    {
        DDMMYYY = 0,
        DD_MMM_YYYY = 1,
        MMDDYYYY = 2
    }

    /// <summary>
    /// Turns a date string into a DateTime by first collecting its day, month and year as text in
    /// strTemp[0..2]. Any parse failure, or a day that is out of range, is logged and rethrown.
    /// </summary>
    public DateTime fnConvertDateFormat_(string strDate, enDateFormat objSourceFormat)
    {
        DateTime dtReturn;
        string[] strTemp;

        try
        {
            strTemp = new string[3];
            if (objSourceFormat == enDateFormat.DDMMYYY)
            {
                strTemp[0] = strDate.Split('/')[0];
                strTemp[1] = strDate.Split('/')[1];
                strTemp[2] = strDate.Split('/')[2];
            }
            else if (objSourceFormat == enDateFormat.DD_MMM_YYYY)
            {
                // This branch parses with the current culture instead of splitting, so any text
                // that Convert.ToDateTime accepts works, not only DD-MMM-YYYY.
                strTemp[0] = Convert.ToDateTime(strDate).Day.ToString();
                strTemp[1] = Convert.ToDateTime(strDate).Month.ToString();
                strTemp[2] = Convert.ToDateTime(strDate).Year.ToString();

            }
            else if (objSourceFormat == enDateFormat.MMDDYYYY)
            {
                // Month comes first in this format, so the first two parts swap places; for
                // example, "07/03/2024" gives day 3 and month 7.
                strTemp[0] = strDate.Split('/')[1];
                strTemp[1] = strDate.Split('/')[0];
                strTemp[2] = strDate.Split('/')[2];
            }

            // A year, month or day outside the valid range (for example, month 13) throws
            // ArgumentOutOfRangeException.
            dtReturn = new DateTime(int.Parse(strTemp[2]), int.Parse(strTemp[1]), int.Parse(strTemp[0]));

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return dtReturn;
    }

    /// <summary>
    /// Checks a dd/MM/yyyy string step by step and returns false with a message on the first failed
    /// rule. On success it returns true and sets dtReturn. With bWithAssessemntYrValidation the
    /// year must lie between the assessment year and the current year; without it the year must lie
    /// between 1901 and the assessment year. bForChqDD also rejects dates before today.
    /// </summary>
    public bool fnCheckAndConvertDateFormat(string strDate, enChkDateFormat objSourceFormat, out DateTime dtReturn, out string strErrMsg, bool bWithAssessemntYrValidation = true,string strAssessmentYr="",bool bForChqDD = false)
    {
        bool b = false;
        string[] strTemp = new string[3];
        int d, m, yr, intAssessmentYr;
        DateTime dtDate,dtFilterDate;

        try
        {
            // The out values are set first so that every early return leaves them assigned:
            // dtReturn is set to now and the message to empty.
            dtReturn = System.DateTime.Now;
            strErrMsg = "";
            if (objSourceFormat == enChkDateFormat.DDMMYYYY)
            {
                // Exactly three '/' parts are needed. "1/2/2023/4" and "1-2-2023" both fail here.
                if (strDate.Split('/').Length != 3)
                {
                    strErrMsg = "Invalid Date Format.";
                    b = false;
                    return b;
                }

                // The assessment year is the number before the first '-'; for example, "2019-20"
                // gives 2019. Empty text fails to parse and leaves 0. It is rejected only when
                // validation is on and the text is not empty.
                if(!int.TryParse(strAssessmentYr.Split('-')[0], out intAssessmentYr))
                {
                    // No assessment year given: the current year is taken below.
                    if(bWithAssessemntYrValidation == true && strAssessmentYr != "")
                    {
                        b = false;
                        strErrMsg = "Invalid Assessment Year";
                        return b;
                    }
                   
                }
                // A missing or unparsed assessment year falls back to the current year. With
                // validation on, this means only dates in the current year pass the range check.
                if (intAssessmentYr == 0)
                {
                    intAssessmentYr = System.DateTime.Now.Year;
                }

                if (!int.TryParse(strDate.Split('/')[2], out yr) || yr < 0)
                {                    
                    b = false;
                    strErrMsg = "Invalid Year in Date Part.";
                    return b;
                }
                // A year with leading zeros, such as "0999", parses to 999, has three digits and
                // is rejected.
                if (yr.ToString().Length != 4)
                {                    
                    b = false;
                    strErrMsg = "Enter Year In YYYY Format.";
                    return b;
                }
                // With validation on and assessment year 2019, any year from 2019 to the current
                // year passes; 2018 fails with the range message.
                if (yr < intAssessmentYr || yr > System.DateTime.Now.Year)
                {
                    if (bWithAssessemntYrValidation == true)
                    {
                        
                        b = false;
                        strErrMsg = "Enter Year From " + intAssessmentYr + " To " + System.DateTime.Now.Year;
                        return b;
                    }
                                       
                }
                // This lower bound of 1901 applies only when validation is off. In that mode the
                // assessment year, or the current year by default, is the upper limit.
                if (yr < 1901 || yr > intAssessmentYr)
                {
                    if (bWithAssessemntYrValidation == false)
                    {
                        b = false;
                        strErrMsg = "Year Must Be Less than Equal To " + intAssessmentYr;
                        return b;
                    }              
                }
                if (!int.TryParse(strDate.Split('/')[1], out m) || m < 0)
                {                  
                    b = false;
                    strErrMsg = "Invalid Month in Date Part.";
                    return b;
                }
                if (m < 1 || m > 12)
                {                   
                    b = false;
                    strErrMsg = "Invalid Month in Date Part.";
                    return b;
                }
                if (!int.TryParse(strDate.Split('/')[0], out d) || d < 0)
                {                  
                    b = false;
                    strErrMsg = "Invalid Day in Date Part.";
                    return b;
                }
                // The day limit follows the month and the leap year; for example, "31/04/2023"
                // fails with "Day Must Be in Between 1 To 30", and "29/02/2024" passes.
                if (d < 1 || d > System.DateTime.DaysInMonth(yr, m))
                {                   
                    b = false;
                    strErrMsg = "Day Must Be in Between 1 To " + System.DateTime.DaysInMonth(yr, m);
                    return b;
                }

                dtDate = new DateTime(yr, m, d);
                // Today's date with the time removed, so a cheque or DD dated today still passes
                // the check below.
                dtFilterDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day).AddMonths(0);
                if (DateTime.Compare(dtDate,dtFilterDate) < 0 )
                {
                    if (bForChqDD == true)
                    {
                        
                        b = false;
                        strErrMsg = "Date Can not Be Before  " + dtFilterDate.ToString("dd/MM/yyyy");
                        return b;
                    }
                }

                strTemp[0] = d.ToString();
                strTemp[1] = m.ToString();
                strTemp[2] = yr.ToString();
               
                dtReturn = new DateTime(yr, m, d);
                b = true;
            }
            else
            {
                strErrMsg = "This Format Not Allowed";
                b = false;
            }

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return b;

    }

    #endregion

    #region "Chk PositiveNumber"

    /// <summary>
    /// Collects, depth first, every control under root whose runtime type is exactly the given
    /// type. The root itself is never tested.
    /// </summary>
    public List<Control> fnFindControls(System.Web.UI.Control root, Type type)
    {
        List<Control> list = new List<Control>();
        try
        {
            foreach (System.Web.UI.Control child in root.Controls)
            {
                // The match compares types for equality, so subclasses of the requested type are
                // not collected.
                if (child.GetType() == type)
                {
                    list.Add(child);
                }
                if (child.Controls.Count > 0)
                {
                    // Each parent is added before its descendants, so the list follows the order
                    // of the control tree.
                    list.AddRange(fnFindControls(child, type));
                }
            }
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return list;
    }

    /// <summary>
    /// Returns false if any TextBox anywhere under the given control holds a number below zero.
    /// Blank or non-numeric text is skipped and does not count as negative.
    /// </summary>
    public bool fnCheckPositiveNumExist(System.Web.UI.Control Page)
    {
        bool bReturn = true;
        double dbTempVal;
        try
        {
            List<Control> textbox;
            textbox = fnFindControls(Page, typeof(TextBox));

            // The cast is safe because fnFindControls returned only controls whose exact type is
            // TextBox.
            foreach (TextBox item in textbox)
            {
                if (double.TryParse(item.Text, out dbTempVal))
                {
                    if (dbTempVal < 0)
                    {
                        // The loop keeps going after a match, so Focus is called on each negative
                        // box and not only on the first.
                        item.Focus();
                        bReturn = false;                     
                    }
                }
            }
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }

        return bReturn;
    }

    #endregion

    #region "Browser Related"
    /// <summary>
    /// Returns the client address from the forwarded-for header if one is present, or else the
    /// direct connection address. The header value is returned as it stands, even if it holds
    /// several comma-separated addresses.
    /// </summary>
    public string fnIpAddress()
    {
        string getIPAddress = "";
        try
        {
            System.Web.HttpRequest request = HttpContext.Current.Request;
            getIPAddress = request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            // The fallback is also used when the header literally says "unknown", in any letter
            // case.
            if (getIPAddress == null || getIPAddress.ToLower() == "unknown")
            {
                getIPAddress = request.ServerVariables["REMOTE_ADDR"];
            }

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return getIPAddress;
    }
    #endregion



    #region "Print Report"
    /// <summary>
    /// Points the viewer's local report at an RDLC file under the relative RDLCReports folder. It
    /// binds the named table from the DataSet as the report data source, sets the parameters, and
    /// then streams the result as a PDF through fnBindPDFData.
    /// </summary>
    public void fnBindReport(DataSet ds, string datasetRD_Name, string dataTableName, string ReportName, Microsoft.Reporting.WebForms.ReportParameter[] parm, Microsoft.Reporting.WebForms.ReportViewer RptViewer, System.Web.HttpResponse Response)
    {
        try
        {
            Microsoft.Reporting.WebForms.LocalReport localReport = RptViewer.LocalReport;
            localReport.Refresh();
            localReport.ReportPath = "RDLCReports\\" + ReportName;

            Microsoft.Reporting.WebForms.ReportDataSource rds = new Microsoft.Reporting.WebForms.ReportDataSource();
            rds.Name = datasetRD_Name;
            // A table name missing from the DataSet gives null here, and the report receives no
            // rows.
            rds.Value = ds.Tables[dataTableName];

            localReport.SetParameters(parm);
            localReport.DataSources.Add(rds);

            // All the setup must be finished before rendering, because fnBindPDFData renders
            // whatever LocalReport holds at this point.
            fnBindPDFData(RptViewer, Response);
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
    }

    /// <summary>
    /// Renders the viewer's local report to PDF bytes and writes them to the response as an
    /// attachment.
    /// </summary>
    public void fnBindPDFData(Microsoft.Reporting.WebForms.ReportViewer RptViewer, System.Web.HttpResponse Response)
    {
        string reportType, mimeType, encoding, extension, deviceInfo;
        Microsoft.Reporting.WebForms.Warning[] warnings;
        string[] streams;
        byte[] renderedBytes;
        try
        {

            reportType = "PDF";
            // The page is landscape, 12.69 by 8.27 inches, with 0.1-inch margins on every side.
            deviceInfo = "<DeviceInfo>  <OutputFormat>PDF</OutputFormat>  <PageWidth>12.69in</PageWidth>  <PageHeight>8.27in</PageHeight>  <MarginTop>0.1in</MarginTop>  <MarginLeft>0.1in</MarginLeft>  <MarginRight>0.1in</MarginRight>  <MarginBottom>0.1in</MarginBottom></DeviceInfo>";


            renderedBytes = RptViewer.LocalReport.Render(reportType, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);

            Response.ContentType = "application/pdf";
            // The custom Reports header carries the byte length of the PDF.
            Response.AddHeader("Reports", renderedBytes.Length.ToString());
            Response.BinaryWrite(renderedBytes);
            // The file name holds the time to the second with a 12-hour hh, so an afternoon
            // download and the morning one twelve hours earlier get the same name.
            Response.AddHeader("Content-disposition", "attachment;filename=Report" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".pdf");
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
    }
    #endregion


    #region "Convert Number to Words"
    /// <summary>
    /// Spells an amount as rupees and paise. The integer part is cut from the right into groups:
    /// first three digits (hundreds), then two each for Thousand, Lakh and Crore, and whatever
    /// remains is the Billion group. For example, "1234567.5" becomes "Rupees Twelve Lakh Thirty
    /// Four Thousand Five Hundred  and Sixty Seven and Fifty  Paise Only".
    /// </summary>
    public string fnSpellNumber(string MyNumber)
    {
        string Rupees = "";
        string functionReturnValue;
        try
        {
            // Resets the shared hundreds counter so that fnGetHundreds starts fresh for this
            // amount.
            iloop = 0;
            // Amounts above 999999999999.99 return "Limit Exceeded". Non-numeric text throws here,
            // and the exception is logged and rethrown.
            if (MyNumber != "" && Convert.ToDouble(MyNumber) > 999999999999.99)
            {
                functionReturnValue = "Limit Exceeded";
                return functionReturnValue;
            }
            // Empty input returns the literal "Null" before any spelling is done.
            if (MyNumber == "")
            {
                MyNumber = "0";
                functionReturnValue = "Null";
                return functionReturnValue;
            }

            string DecimalVal = "";
            int Decimalplace;
            // Words is indexed by the group number Count: 2 is Thousand, 3 Lakh, 4 Crore and 5
            // Billion. Index 1 stays null, which concatenates as nothing, so the first group gets
            // no suffix.
            string[] Words = new string[9];
            Words[2] = " Thousand ";
            Words[3] = " Lakh ";
            Words[4] = " Crore ";
            Words[5] = " Billion ";

            MyNumber = MyNumber.Trim();
            Decimalplace = MyNumber.IndexOf(".", 0) + 1;
            // Paise always use two digits: "5" is padded to "50" (Fifty), "05" stays as Five, and
            // "567" is cut to "56". A trailing "." gives "00", and no paise words are added.
            if (Decimalplace > 0)
            {
                //Convert decimal part to English; one decimal digit counts as tens of paise
                DecimalVal = fnGetTens((MyNumber.Substring(Decimalplace) + "00").Substring(0, 2));
                //Remove decimal part from the string
                MyNumber = MyNumber.Substring(0, Decimalplace - 1);
            }

            // Count numbers the group being spelled; each pass reads the group's value, prepends
            // its words and suffix, then strips those digits from the right.
            int Count = 1;
            while (MyNumber != "")
            {
                //Get the last two digits from the number
                int FinalDigit;
                // Groups 2 to 4 take the last two digits. A single remaining digit, or group 5,
                // takes the whole remaining number.
                if ((Count >= 2))
                {
                    if (MyNumber.Length <= 1 || Count > 4)
                        FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber));
                    else
                        FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 2, 2)));
                }
                else if (MyNumber.Length == 2)
                    FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 2, 2)));
                else if (MyNumber.Length == 1)
                    FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 1, 1)));
                else
                {
                    // In group 1, a number of three or more digits takes its last three; for
                    // example, "1234567" gives 567.
                    FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 3, 3)));
                }

                string DigitName = "";
                //Convert the last two digits to English
                if ((FinalDigit > 99))
                {
                    //Last three digits are interpreted as Hundreds
                    FinalDigit = Convert.ToInt32(MyNumber.Substring(MyNumber.Length - 3, 3));
                    // Only a three-digit value reaches this branch. It comes from group 1 or from
                    // the whole remainder in group 5, because groups 2 to 4 read at most two
                    // digits.
                    DigitName = fnGetHundreds(FinalDigit.ToString());
                }
                else if ((FinalDigit <= 99) && (FinalDigit > 9))
                {
                    //Last two digits are interpreted as tens
                    FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 2, 2)));
                    DigitName = fnGetTens(FinalDigit.ToString());
                }
                else if ((FinalDigit < 10))
                {
                    // A group value below 10 is re-read from its last digit or two, so the "05" of
                    // "1005" becomes Five.
                    if (MyNumber.Length <= 1)
                    {
                        FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber));
                        DigitName = fnGetDigit(FinalDigit.ToString());
                    }
                    else
                    {
                        FinalDigit = Convert.ToInt32(Convert.ToDouble(MyNumber.Substring(MyNumber.Length - 2, 2)));
                        DigitName = fnGetDigit(FinalDigit.ToString());
                    }
                }

                if (DigitName != "")
                {
                    // A group whose value is zero spells as empty and adds no suffix; for example,
                    // the thousands group of "100000" adds no " Thousand ".
                    Rupees = DigitName + Words[Count] + Rupees;
                }

                // Strips the digits just spelled. Groups 2 to 4 remove two digits; group 3 clears
                // a remainder of one or two digits, so any Crore digits must lie beyond them.
                // Group 5 ends the loop.
                if (Count == 2)
                {
                    if (!(MyNumber.Length == 1))
                        MyNumber = MyNumber.Substring(0, MyNumber.Length - 2);
                    else
                        MyNumber = "";
                }
                else if (Count == 3)
                {
                    if (MyNumber.Length >= 3)
                    {
                        MyNumber = MyNumber.Substring(0, MyNumber.Length - 2);
                    }
                    else
                        MyNumber = "";

                }
                else if (Count == 4)
                {
                    if (!(MyNumber.Length == 1))
                        MyNumber = MyNumber.Substring(0, MyNumber.Length - 2);
                    else
                        MyNumber = "";
                }
                else if (Count > 4)
                {
                    MyNumber = "";
                }
                else
                {
                    // Group 1 clears a number of up to two digits; otherwise it drops the three
                    // digits just read. For example, "1234567" becomes "1234".
                    if (MyNumber.Length <= 2)
                        MyNumber = "";
                    else
                        MyNumber = MyNumber.Substring(0, MyNumber.Length - 3);
                }
                Count = Count + 1;
            }

            // An amount of exactly one rupee gets the singular form; an empty result, for example
            // from "0", becomes "Zero Rupees".
            switch (Rupees)
            {
                case "":
                    Rupees = "Zero Rupees";
                    break;
                case "One":
                    Rupees = "One Rupee";
                    break;
                default:
                    Rupees = "Rupees " + Rupees;
                    break;
            }

            // Without paise, a single space stays before " Only". A lone paise of one reads "and
            // One Paise".
            switch (DecimalVal)
            {
                case "":
                    DecimalVal = " ";
                    break;
                case "One":
                    DecimalVal = " and One Paise";
                    break;
                default:
                    DecimalVal = " and " + DecimalVal + " Paise";
                    break;
            }

            // The counter is reset again so that the next call starts from zero even if this one
            // stopped early.
            iloop = 0;

            functionReturnValue = Rupees + DecimalVal + " Only";
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }

        return functionReturnValue;
    }

    /// <summary>
    /// Spells a two-digit text. A leading 1 picks a teen word from the whole value. Any other
    /// leading digit picks a tens word, which ends with a space, and then adds the word for the
    /// second digit. For example, "34" becomes "Thirty Four", "05" becomes "Five" and "00" becomes
    /// empty.
    /// </summary>
    private string fnGetTens(string TensText)
    {
        string Result = string.Empty;
        //if the value is zero then it returns empty string
        try
        {
            Result = "";
            //Begins with 10 to 19
            if (Convert.ToInt32(Convert.ToDouble(TensText.Substring(0, 1))) == 1)
            {
                switch (Convert.ToInt32(Convert.ToDouble(TensText)))
                {
                    case 10:
                        Result = "Ten";
                        break;
                    case 11:
                        Result = "Eleven";
                        break;
                    case 12:
                        Result = "Twelve";
                        break;
                    case 13:
                        Result = "Thirteen";
                        break;
                    case 14:
                        Result = "Fourteen";
                        break;
                    case 15:
                        Result = "Fifteen";
                        break;
                    case 16:
                        Result = "Sixteen";
                        break;
                    case 17:
                        Result = "Seventeen";
                        break;
                    case 18:
                        Result = "Eighteen";
                        break;
                    case 19:
                        Result = "Nineteen";
                        break;
                }
            }
            else
            {
                // A leading zero matches no case, so only the units word from fnGetDigit is
                // returned.
                switch (Convert.ToInt16(TensText.Substring(0, 1)))
                {
                    case 2:
                        Result = "Twenty ";
                        break;
                    case 3:
                        Result = "Thirty ";
                        break;
                    case 4:
                        Result = "Forty ";
                        break;
                    case 5:
                        Result = "Fifty ";
                        break;
                    case 6:
                        Result = "Sixty ";
                        break;
                    case 7:
                        Result = "Seventy ";
                        break;
                    case 8:
                        Result = "Eighty ";
                        break;
                    case 9:
                        Result = "Ninety ";
                        break;
                }
                //fnGetDigit: Converts the last digit number to words
                Result = Result + fnGetDigit(TensText.Substring(1, 1));
            }
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }

        return Result;
    }

    /// <summary>
    /// Maps a digit string from 1 to 9 to its word. Zero, or any other number, maps to empty, so
    /// callers skip zero digits. Non-numeric text throws.
    /// </summary>
    private string fnGetDigit(string Digit)
    {
        string functionReturnValue = null;
        //if the value is zero then it returns empty string
        try
        {

            switch (Convert.ToInt32(Digit))
            {
                case 1:
                    functionReturnValue = "One";
                    break;
                case 2:
                    functionReturnValue = "Two";
                    break;
                case 3:
                    functionReturnValue = "Three";
                    break;
                case 4:
                    functionReturnValue = "Four";
                    break;
                case 5:
                    functionReturnValue = "Five";
                    break;
                case 6:
                    functionReturnValue = "Six";
                    break;
                case 7:
                    functionReturnValue = "Seven";
                    break;
                case 8:
                    functionReturnValue = "Eight";
                    break;
                case 9:
                    functionReturnValue = "Nine";
                    break;
                default:
                    functionReturnValue = "";
                    break;
            }

        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return functionReturnValue;
    }

    /// <summary>
    /// Spells a three-digit text as "&lt;digit&gt; Hundred " plus " and " and the last two digits.
    /// The first nonzero hundreds digit in a spelling and the second each say Hundred and advance
    /// iloop. A third call, with iloop above 1, says Lakh instead and resets it. For example, "567"
    /// becomes "Five Hundred  and Sixty Seven".
    /// </summary>
    private string fnGetHundreds(string MyNumber)
    {
        string Result = null;
        try
        {
            //if the value is zero then it returns empty string
            Convert.ToInt32(MyNumber);
            // Only the last three characters are used, so a shorter text throws here.
            MyNumber = MyNumber.Substring(MyNumber.Length - 3, 3);

            if (!(MyNumber.Substring(0, 1) == "0"))
            {
                if (iloop > 1)
                {
                    Result = fnGetDigit(MyNumber.Substring(0, 1)) + " Lakh ";
                    iloop = 0;
                }
                else if (iloop == 1)
                {
                    Result = fnGetDigit(MyNumber.Substring(0, 1)) + " Hundred ";
                    iloop += 1;
                }
                else 
                {
                    Result = fnGetDigit(MyNumber.Substring(0, 1)) + " Hundred ";
                    iloop += 1;
                }
            }

            //Converting the last two digits to words
            if (!(MyNumber.Substring(1, 1) == "0") )
            {
                // A nonzero tens digit spells both last digits together, and "012" becomes " and
                // Twelve". When the tens digit is zero, only a nonzero units digit is added, so
                // "305" gives "Three Hundred  and Five" and "300" gives "Three Hundred ".
                Result = Result + " and " + fnGetTens(MyNumber.Substring(1));
            }
            else if ((MyNumber.Substring(1, 1) == "0") && !(MyNumber.Substring(2, 1) == "0"))
            {
                Result = Result + " and " + fnGetDigit(MyNumber.Substring(2));
            }
        }
        catch (Exception ex)
        {
            string strLogCCCode = "-1";//pass if any one
            clsLogGen.WriteErrLog(MethodBase.GetCurrentMethod().ReflectedType.Name, MethodBase.GetCurrentMethod().Name, "Err", ex, strLogCCCode);
            throw ex;
        }
        return Result;
    }
    #endregion


}
