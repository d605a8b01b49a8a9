/*
 * Drives the running site over HTTP and checks its redirects, labels, table cells and error log.
 * Browser keeps its cookies, so a session begun at sign-in carries on through later requests on
 * the same Browser, and it does not follow redirects, so tests read Location to see where a page
 * sends them. Post rebuilds a postback from the last page's hidden fields, so each Post must come
 * after a Get or Post of the page whose form it sends. PasswordChangeIsCheckedAndStored changes
 * the admin password and sets it back at the end; if it stops in between, other sign-ins with the
 * usual password fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The site's pages over HTTP, served by nginx and mono-fastcgi-server4 as scripts/test.sh starts them.</summary>
public class SiteTests
{
    /// <summary>A browser without scripts: it keeps the session cookie and posts a page's form back.</summary>
    class Browser
    {
        const string Site = "http://127.0.0.1:8080";
        /// <summary>
        /// The cookie container carries the session between requests; redirects are left unfollowed
        /// so their target can be read from Location.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
        public string Html;
        public string Location;
        /// <summary>
        /// Path of the last Get; Post sends the form back to it.
        /// </summary>
        string path;

        public Browser Get(string page)
        {
            path = page;
            return Read(client.GetAsync(Site + page).Result);
        }

        /// <summary>Posts the current page's form with its hidden fields, the given fields and the button pressed.</summary>
        public Browser Post(params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Gathers hidden inputs such as view state from the last page; the pattern only
            // matches attributes written in type, name, id, value order.
            foreach (Match hidden in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                // Values are HTML-decoded because the page encodes them inside the attribute, but
                // the form must send the raw text.
                form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            // Fields come in name, value pairs, so the array must have an even length.
            for (int i = 0; i < fields.Length; i += 2)
            {
                // A given field replaces any hidden field of the same name.
                form[fields[i]] = fields[i + 1];
            }
            return Read(client.PostAsync(Site + path, new FormUrlEncodedContent(form)).Result);
        }

        Browser Read(HttpResponseMessage response)
        {
            Html = response.Content.ReadAsStringAsync().Result;
            // Location is null when the response is not a redirect.
            Location = response.Headers.Location == null ? null : response.Headers.Location.ToString();
            return this;
        }

        public string Label(string id)
        {
            // A missing span gives an empty string, because a failed match's group value is empty.
            return Regex.Match(Html, "<span id=\"" + id + "\"[^>]*>([^<]*)</span>").Groups[1].Value;
        }

        public Browser SignIn(string password)
        {
            // Loads the login page for its hidden fields, then posts the name and password along
            // with the button's name and value, so the server raises its click.
            return Get("/Forms/Loginpage.aspx").Post("txtusername", "admin", "txtpassword", password, "btnsingin", "Sign in");
        }
    }

    [Fact]
    public void SignInGoesOnOrWarns()
    {
        // A wrong password returns the login page with an alert script.
        Assert.Contains("alert('Invalid Credentials!.')", new Browser().SignIn("wrong").Html);
        Assert.Equal("/Forms/frmcount.aspx", new Browser().SignIn("admin123").Location);
    }

    [Fact]
    public void CountsPageShowsTheFourCounts()
    {
        // Without a sign-in, the page redirects to the session-expired page.
        Assert.Equal("/Forms/SeesionExp.aspx", new Browser().Get("/Forms/frmcount.aspx").Location);
        Browser browser = new Browser().SignIn("admin123").Get("/Forms/frmcount.aspx");
        // The labels show the same four counts the data tests read from the queries.
        Assert.Equal(new[] { "13", "4", "4", "5" }, new[] { browser.Label("lblpending"), browser.Label("lblcho"), browser.Label("lblobj"), browser.Label("lblit") });
    }

    [Fact]
    public void YearButtonsFillTheListPages()
    {
        foreach (string page in new[] { "Pending", "Chopending", "Objectionpending", "ITlist" })
        {
            Assert.Equal("/Forms/SeesionExp.aspx", new Browser().Get("/Forms/" + page + ".aspx").Location);
            Browser browser = new Browser().SignIn("admin123").Get("/Forms/" + page + ".aspx");
            // On first load, no application numbers starting with TL/N2 appear.
            Assert.DoesNotContain("TL/N2", browser.Html);
            // Posting the button's name and value raises its click, which loads only that year's
            // rows.
            browser.Post("btn2022", "2022");
            Assert.Contains("TL/N22/", browser.Html);
            Assert.DoesNotContain("TL/N19/", browser.Html);
        }
    }

    [Fact]
    public void SubmitFillsTheFinancialYearPages()
    {
        Assert.Equal("/Forms/SeesionExp.aspx", new Browser().Get("/Forms/Itsection.aspx").Location);
        Browser it = new Browser().SignIn("admin123").Get("/Forms/Itsection.aspx");
        // The year list begins with Select Item under value 1.
        Assert.Contains("<option value=\"1\">Select Item</option>", it.Html);
        // Value 19 picks the first year, as the data tests show for the year list.
        it.Post("ddlyear", "19", "btn_submit", "Submit");
        // The grid row holds the year and its count, matching Get_Details.
        Assert.Matches("<td>2019-20</td><td>1</td>", it.Html);

        Browser objected = new Browser().SignIn("admin123").Get("/Forms/Objsection.aspx").Post("ddlyear", "20", "btn_submit", "Submit");
        Assert.Matches("<td>2020-21</td><td>1</td>", objected.Html);
    }

    [Fact]
    public void PasswordChangeIsCheckedAndStored()
    {
        Browser browser = new Browser().SignIn("admin123").Get("/Forms/frmPasswordupdation.aspx");
        string state = Regex.Match(browser.Html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
        // View state is Base64; decoding it checks that the current password is not kept in the
        // page.
        Assert.DoesNotContain("admin123", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(state)));
        browser.Post("txtNewpassword", "newpass99", "txtconfrimnewpassword", "other99", "btnupdate", "Update");
        // A mismatched confirmation is refused with this label text, trailing space included.
        Assert.Equal("New Password does not match with Confirm New Password ", browser.Label("alertmessage"));
        browser.Post("txtNewpassword", "newpass99", "txtconfrimnewpassword", "newpass99", "btnupdate", "Update");
        Assert.Equal("Password has been Updated successfully!.", browser.Label("alertmessage"));
        // After an update the button's value is Re-Sigin, and posting that value redirects to the
        // login page.
        Assert.Equal("/Forms/Loginpage.aspx", browser.Post("btnupdate", "Re-Sigin").Location);

        // The old password stops working once the new one is stored.
        Assert.Contains("Invalid Credentials!.", new Browser().SignIn("admin123").Html);
        browser = new Browser().SignIn("newpass99");
        Assert.Equal("/Forms/frmcount.aspx", browser.Location);
        browser.Get("/Forms/frmPasswordupdation.aspx").Post("txtNewpassword", "newpass99", "txtconfrimnewpassword", "newpass99", "btnupdate", "Update");
        // Setting the password to the one already in use is refused.
        Assert.Equal("Current Password Should not same with Old Password", browser.Label("alertmessage"));
        // Puts the original password back so other tests can still sign in.
        browser.Post("txtNewpassword", "admin123", "txtconfrimnewpassword", "admin123", "btnupdate", "Update");
        Assert.Equal("Password has been Updated successfully!.", browser.Label("alertmessage"));
    }

    [Fact]
    public void SignOutReturnsToSignIn()
    {
        Browser browser = new Browser().SignIn("admin123").Get("/Forms/FrmLogoutPage.aspx");
        Assert.Equal("/Forms/Loginpage.aspx", browser.Location);
        Assert.Contains("id=\"btnsingin\"", browser.Get(browser.Location).Html);
        // After signing out the page shows no user name, so the session no longer holds it.
        Assert.Equal("", browser.Get("/Forms/frmPasswordupdation.aspx").Label("txtusername"));
        Assert.DoesNotContain("value=\"admin\"", browser.Html);
    }

    [Fact]
    public void SessionExpiredAndRegistrationPagesOpen()
    {
        Assert.Contains("Your session has expired", new Browser().Get("/Forms/SeesionExp.aspx").Html);
        Assert.Contains("<h1>Registration</h1>", new Browser().Get("/Forms/tempRegistrtion.aspx").Html);
    }

    [Fact]
    public void PasswordPageWithoutSignInLogsTheError()
    {
        // The site's error log lies four directories above the test binaries, under
        // site/ErrLogDetails.
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "site", "ErrLogDetails", "ErrorLog.Log");
        // Log size before the request; a missing file counts as zero.
        long before = File.Exists(log) ? new FileInfo(log).Length : 0;
        Browser browser = new Browser().Get("/Forms/frmPasswordupdation.aspx");
        Assert.Equal("", browser.Label("alertmessage"));
        // Without a session the failure goes to the log instead of the label, so the file grows
        // and names the page's module.
        Assert.True(new FileInfo(log).Length > before);
        Assert.Contains("Module: Forms_frmPasswordupdation", File.ReadAllText(log));
    }
}
