/*
 * Checks clsJalmetoGlobal's helpers: MD5 text, an AES round trip, date checking and conversion,
 * amounts in words, a search of a page's controls for negative numbers, and sending a report as
 * PDF. The checks that need a Page or an HttpResponse are public methods that OwnDomain looks up
 * by name and runs in an AppDomain it creates and unloads, while the plain checks run in place on
 * one shared helper instance.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using Xunit;

/// <summary>The helper jobs of clsJalmetoGlobal.</summary>
public class HelperTests
{
    private readonly clsJalmetoGlobal global = new clsJalmetoGlobal();

    [Fact]
    public void Md5TextAndAesRoundTrip()
    {
        // The hash comes back as upper-case hex byte pairs joined by dashes, which is why callers
        // strip the dashes.
        Assert.Equal("01-92-02-3A-7B-BD-73-25-05-16-F0-69-DF-18-B5-00", global.fnGetMd5Hash("admin123"));
        string secret = global.AES_Encrypt("Trade licence 2019-20", "pass phrase");
        Assert.NotEqual("Trade licence 2019-20", secret);
        // Decrypting with the same pass phrase gives back the exact text.
        Assert.Equal("Trade licence 2019-20", global.AES_Decrypt(secret, "pass phrase"));
    }

    [Fact]
    public void DateCheckRefusesAMissingDayAndTakesAGoodDate()
    {
        DateTime date;
        string message;
        // A day the month lacks is refused, and the message gives the allowed range; 29 is the
        // upper bound because that February has 29 days.
        Assert.False(global.fnCheckAndConvertDateFormat("30/02/2020", clsJalmetoGlobal.enChkDateFormat.DDMMYYYY, out date, out message, false));
        Assert.Equal("Day Must Be in Between 1 To 29", message);
        Assert.True(global.fnCheckAndConvertDateFormat("15/08/2019", clsJalmetoGlobal.enChkDateFormat.DDMMYYYY, out date, out message, false));
        Assert.Equal(new DateTime(2019, 8, 15), date);
        // MMDDYYYY reads the month first, giving the same day as the DDMMYYYY check above.
        Assert.Equal(new DateTime(2019, 8, 15), global.fnConvertDateFormat_("08/15/2019", clsJalmetoGlobal.enDateFormat.MMDDYYYY));
    }

    [Fact]
    public void AmountInWordsWithLakhThousandAndPaise()
    {
        // Amounts use lakh grouping: 123456 splits into 1 lakh, 23 thousand, 4 hundred and 56, and
        // the decimals are spelt as paise; the doubled spaces are part of the expected output.
        Assert.Equal("Rupees One Lakh Twenty Three Thousand Four Hundred  and Fifty Six and Seventy Five Paise Only", global.fnSpellNumber("123456.75"));
        // A single decimal digit counts as tens of paise, so .5 is spelt Fifty.
        Assert.Equal("Rupees Twelve and Fifty  Paise Only", global.fnSpellNumber("12.5"));
        // Empty input gives the word "Null" rather than an exception.
        Assert.Equal("Null", global.fnSpellNumber(""));
    }

    [Fact]
    public void NegativeNumberFoundInANestedTextBox()
    {
        OwnDomain.Run(typeof(HelperTests), nameof(CheckNestedTextBoxes));
    }

    /// <summary>
    /// Public because OwnDomain finds it with GetMethod(string), which sees only public methods.
    /// </summary>
    public void CheckNestedTextBoxes()
    {
        NumberPage page = new NumberPage();
        try
        {
            // ProcessRequest drives the page life cycle, so OnLoad runs and records its result
            // before rendering fails.
            page.ProcessRequest(new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "numbers.aspx", "", new StringWriter())));
        }
        catch (HttpUnhandledException)
        {
            // Rendering fails later in this bare host, which knows no browser; the check ran on load.
        }
        // False is expected because the "-5" box sits in a panel inside the form, so the search
        // must reach below the form's direct children.
        Assert.Equal(false, page.AllPositive);
    }

    /// <summary>A page with a text box in a panel in its form; on load it checks its numbers.</summary>
    public class NumberPage : Page
    {
        /// <summary>
        /// Nullable, so a page whose OnLoad never ran leaves null and fails the assertion instead
        /// of passing as false.
        /// </summary>
        public bool? AllPositive;

        /// <summary>
        /// The control tree is built where a markup page builds its own, so the controls exist
        /// before load.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            System.Web.UI.HtmlControls.HtmlForm form = new System.Web.UI.HtmlControls.HtmlForm();
            Panel panel = new Panel();
            Controls.Add(form);
            form.Controls.Add(new TextBox { Text = "12" });
            form.Controls.Add(panel);
            panel.Controls.Add(new TextBox { Text = "-5" });
        }

        protected override void OnLoad(EventArgs e)
        {
            // Searches the whole page on load and keeps the result for the test.
            AllPositive = new clsJalmetoGlobal().fnCheckPositiveNumExist(this);
        }
    }

    [Fact]
    public void ReportIsSentAsPdf()
    {
        OwnDomain.Run(typeof(HelperTests), nameof(CheckReport));
    }

    public void CheckReport()
    {
        DataSet data = new DataSet();
        DataTable table = data.Tables.Add("Pending");
        table.Columns.Add("applicationnumber");
        table.Rows.Add("TL/N19/0001");
        StringWriter output = new StringWriter();
        HttpContext context = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "report.aspx", "", output));

        // The report is expected to be written into this response as a PDF.
        global.fnBindReport(data, "dsPending", "Pending", "Pending.rdlc", new[] { new ReportParameter("Year", "2019") }, new ReportViewer(), context.Response);
        // Flushing moves the buffered body into the StringWriter the worker request writes to.
        context.Response.Flush();

        Assert.Equal("application/pdf", context.Response.ContentType);
        Assert.StartsWith("%PDF", output.ToString());
        // The application number must appear in the PDF text, which shows the table's rows reached
        // the report.
        Assert.Contains("TL/N19/0001", output.ToString());
    }
}

/// <summary>
/// Runs a check in an AppDomain of its own: once a Page or an HttpResponse exists, Mono's System.Web
/// reads configuration as a web application does, and the data tests beside it would lose App.config.
/// </summary>
public class OwnDomain : MarshalByRefObject
{
    public static void Run(Type type, string method)
    {
        // The new domain copies this domain's setup, so it finds the same assemblies.
        AppDomain domain = AppDomain.CreateDomain(method, null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            ((OwnDomain)domain.CreateInstanceAndUnwrap(typeof(OwnDomain).Assembly.FullName, typeof(OwnDomain).FullName)).Invoke(type, method);
        }
        finally
        {
            // Unloading in finally drops the domain and its System.Web state even when the check
            // fails.
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// Runs inside the new domain: creates a fresh instance of the test class and calls the method
    /// on it.
    /// </summary>
    public void Invoke(Type type, string method)
    {
        try
        {
            type.GetMethod(method).Invoke(Activator.CreateInstance(type), null);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            // The reflection wrapper is dropped and the inner failure's full text becomes the
            // message, so the test output shows the real cause.
            throw new Exception(e.InnerException.ToString());
        }
    }
}
