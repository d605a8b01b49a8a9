/*
 * Runs the site's data classes straight against the seeded database and checks every figure they
 * return: sign-in by login and password hash, pending and year-wise counts, the year list, dog and
 * dashboard figures, spreadsheet rows and stored one-time codes. Each test builds its own clsbbmp,
 * clsLoginMaster or clsDBServer, so the database is the only state the tests share.
 * TransactionsCommitAndRollBack and OneTimeCodeIsStored write to it, and parallel test runs are
 * switched off for the assembly so no two tests touch the same rows at once. The expected numbers
 * follow the seed rows, so changing those rows means changing them here.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The site's data classes against the SQL Server stand-in and the seed rows of db/Tradelicence_Old.sql.</summary>
public class DataTests
{
    [Fact]
    public void SignInChecksLoginAndPasswordHash()
    {
        // The password goes in as its MD5 hex with the dashes stripped, exactly as in the
        // wrong-password case below, so only the hashed secret differs between the two checks.
        clsLoginMaster login = new clsLoginMaster { UserID = "admin", Password = new clsbbmp().fnGetMd5Hash("admin123").Replace("-", "") };
        Assert.Single(login.fnCheckLogin().Tables[0].Rows);
        // A successful check writes back into the object it was called on: UserID no longer holds
        // the login name but the value "1".
        Assert.Equal("1", login.UserID);

        clsLoginMaster wrong = new clsLoginMaster { UserID = "admin", Password = new clsbbmp().fnGetMd5Hash("wrong").Replace("-", "") };
        // A wrong hash gives an empty table rather than an exception.
        Assert.Empty(wrong.fnCheckLogin().Tables[0].Rows);
    }

    [Fact]
    public void PendingCountsMatchTheSeedRows()
    {
        clsbbmp data = new clsbbmp();
        // Each pending query returns one row with one column; ToString lets the check hold
        // whatever numeric type the column has.
        Assert.Equal("13", data.Totalsakalapending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("4", data.Totalchopending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("4", data.Totalobjectionpending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("5", data.Totalitpending().Tables[0].Rows[0][0].ToString());
        // NumberDisplay puts the same four counts in one row as int values, in the order sakala,
        // cho, objection, it, so it must agree with the four single queries above.
        Assert.Equal(new object[] { 13, 4, 4, 5 }, data.NumberDisplay().Tables[0].Rows[0].ItemArray);
    }

    [Fact]
    public void CountsHoldWhenRequestsOverlap()
    {
        // Forty queries, at most four at once, each on its own clsbbmp; each one must still read
        // 13, so overlapping queries must not disturb each other's connection or result.
        System.Threading.Tasks.Parallel.For(0, 40, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 4 },
            i => Assert.Equal("13", new clsbbmp().Totalsakalapending().Tables[0].Rows[0][0].ToString()));
    }

    [Fact]
    public void YearWiseCountsKeepToTheFinancialYear()
    {
        clsbbmp data = new clsbbmp();
        DataTable it = data.Get_Details("2019-20").Tables[0];
        // Get_Details returns one row per matching year, holding the year text and its count.
        Assert.Equal(new object[] { "2019-20", 1 }, it.Rows.Cast<DataRow>().Single().ItemArray);
        // The cho and objection variants have the same shape, with the count in column 1.
        Assert.Equal(1, data.Get_Detailscho("2020-21").Tables[0].Rows[0][1]);
        Assert.Equal(1, data.Get_Detailsobj("2020-21").Tables[0].Rows[0][1]);
        // A year with no seed rows gives an empty table, not a row with zero.
        Assert.Empty(data.Get_Details("2030-31").Tables[0].Rows);
    }

    [Fact]
    public void YearListStartsWithSelectItem()
    {
        DropDownList list = new DropDownList();
        // With the flag set to true, the list is expected to begin with "Select Item", followed by
        // the years in order.
        new clsbbmp().fnBindDropDownList(list, clsbbmp.BindData.ddlyear, true);
        Assert.Equal(new[] { "Select Item", "2019-20", "2020-21" }, list.Items.Cast<ListItem>().Select(i => i.Text));
        // Item values differ from their text; the site pages post this value back to pick a year.
        Assert.Equal("19", list.Items[1].Value);
    }

    [Fact]
    public void TransactionsCommitAndRollBack()
    {
        // One parameterised statement serves both the committed write and the rolled-back write on
        // the single seeded login row.
        const string update = "UPDATE swm_logintbl SET cStatus = @status WHERE iRefID = 1";
        clsDBServer db = new clsDBServer();
        db.fnStartTrans();
        // The write is expected to report 1, for the one row it matches; passing db as the last
        // argument lets it join the transaction just started.
        Assert.Equal(1, db.fnExecuteSqlDML(update, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@status", "7") }, db));
        db.fnCommitTrans();
        db.fnStartTrans();
        db.fnExecuteSqlDML(update, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@status", "8") }, db);
        // Rolling back discards the "8", so a fresh connection must still read the committed "7".
        db.fnRollbackTrans();
        db.fnCloseConn();

        // A separate clsDBServer reads the row, so the check sees only what was committed; the
        // enSqlObject argument picks the result type, hence the cast.
        DataTable row = (DataTable)new clsDBServer().fnFetchTables("SELECT cStatus FROM swm_logintbl WHERE iRefID = @id", clsDBServer.enSqlObject.DataTable, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@id", 1) });
        // The committed status stays in the table once the test ends.
        Assert.Equal("7", row.Rows[0][0]);
    }

    [Fact]
    public void MaxOverNoRowsIsZero()
    {
        clsDBServer db = new clsDBServer();
        // The test opens the connection itself before the MAX queries and closes it afterwards.
        db.fnOpenConn();
        // The seed holds one login row, so MAX over the table is 1.
        Assert.Equal(1, db.fnExecuteSqlDMLMax("SELECT MAX(iRefID) FROM swm_logintbl"));
        // MAX over no rows is SQL NULL, and fnExecuteSqlDMLMax is expected to turn that into 0
        // rather than fail.
        Assert.Equal(0, db.fnExecuteSqlDMLMax("SELECT MAX(iRefID) FROM swm_logintbl WHERE iRefID > 1"));
        db.fnCloseConn();
    }

    [Fact]
    public void SqlErrorReachesTheCaller()
    {
        // A query on a missing table must reach the caller as SqlException.
        Assert.Throws<SqlException>(() => new clsDBServer().fnFetchTables("SELECT * FROM NoSuchTable", clsDBServer.enSqlObject.DataSet));
    }

    /// <summary>
    /// Turns a table into an array of row value arrays, so whole tables can be compared with
    /// Assert.Equal.
    /// </summary>
    static object[][] Rows(DataTable table)
    {
        return table.Rows.Cast<DataRow>().Select(r => r.ItemArray).ToArray();
    }

    [Fact]
    public void ConnectionPoolsAreClearedEveryFiveMinutes()
    {
        // Start sets up the private static timer; the test reads that timer by reflection and
        // disables it, so only the direct call below runs the handler.
        Clearconnectionpool.Start();
        System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        System.Timers.Timer timer = (System.Timers.Timer)typeof(Clearconnectionpool).GetField("_timer", hidden).GetValue(null);
        timer.Enabled = false;
        // 300000 ms is five minutes.
        Assert.Equal(300000, timer.Interval);
        // The handler is called directly with null event arguments, and afterwards the private
        // DateTime list must hold exactly one entry.
        typeof(Clearconnectionpool).GetMethod("_timer_Elapsed", hidden).Invoke(null, new object[] { timer, null });
        Assert.Single((System.Collections.Generic.List<System.DateTime>)typeof(Clearconnectionpool).GetField("_l", hidden).GetValue(null));
    }

    [Fact]
    public void DogFiguresKeepToZoneWardTypeAndDates()
    {
        clsbbmp data = new clsbbmp();
        // Both differently named totals are expected to agree at 5.
        Assert.Equal(5, data.TotalDogsCatched().Tables[0].Rows[0][0]);
        Assert.Equal(5, data.TotalDogscaught().Tables[0].Rows[0][0]);
        Assert.Equal(3, data.TotalWardsDogsCORIn().Tables[0].Rows[0][0]);
        Assert.Equal(1, data.TotalRemainingWardsDOgsNCOR().Tables[0].Rows[0][0]);
        // Operation types come back in a fixed order, so the query's ordering is part of the
        // result.
        Assert.Equal(new[] { "Catch", "Operate", "Release" }, data.fnLoadOperationType().Rows.Cast<DataRow>().Select(r => r["OperationType"]));
        // Zone 1 holds wards 101 and 102, the wards used below.
        Assert.Equal(new object[] { 101, 102 }, data.fnLoadWardList(1).Rows.Cast<DataRow>().Select(r => r["wardID"]));
        Assert.Equal(new object[] { 1, 3 }, data.fnComplaintDogID().Tables[0].Rows.Cast<DataRow>().Select(r => r["DogID"]));

        // Takes the DogID column as an array, so results compare by both value and order.
        System.Func<DataTable, object[]> dogs = t => t.Rows.Cast<DataRow>().Select(r => r["DogID"]).ToArray();
        // Arguments are zone, ward, operation type and a text date range; the whole month finds
        // both type-1 dogs.
        Assert.Equal(new object[] { 1, 2 }, dogs(data.LoadHoardingDetails_Date(1, 101, 1, "2024-01-01", "2024-01-31")));
        // A range of a single day still finds that day's dog, so the end date counts as inclusive.
        Assert.Equal(new object[] { 1 }, dogs(data.LoadHoardingDetails_Date(1, 101, 1, "2024-01-15", "2024-01-15")));
        // Type 2 with a later start finds only dog 2.
        Assert.Equal(new object[] { 2 }, dogs(data.LoadHoardingDetails_Date(1, 101, 2, "2024-01-20", "2024-01-31")));
        // Another ward, or another zone in the next line, gives nothing for the same dates, so
        // each filter applies.
        Assert.Empty(dogs(data.LoadHoardingDetails_Date(1, 102, 1, "2024-01-01", "2024-01-31")));
        Assert.Empty(dogs(data.LoadHoardingDetails_Date(2, 101, 1, "2024-01-01", "2024-01-31")));
    }

    [Fact]
    public void DashboardsKeepToDatesMenuZoneAndUser()
    {
        clsbbmp data = new clsbbmp();
        // fnLoadZoneList is read here for its MenuName column, in menu order.
        Assert.Equal(new object[] { "Stray dogs", "Hoardings", "Roads" }, data.fnLoadZoneList().Tables[0].Rows.Cast<DataRow>().Select(r => r["MenuName"]));
        // Each menu gets one row of id, name and count, and a menu with no entries still appears
        // with 0.
        Assert.Equal(new[] { new object[] { 1, "Stray dogs", 9 }, new object[] { 2, "Hoardings", 1 }, new object[] { 3, "Roads", 0 } },
            Rows(data.GetLoadALLMenu_DashboardDetails("2024-01-15", "2024-01-16", 1)));
        // Narrowing the range to its first day drops the stray-dog count from 9 to 7.
        Assert.Equal(new object[] { 1, "Stray dogs", 7 }, Rows(data.GetLoadALLMenu_DashboardDetails("2024-01-15", "2024-01-15", 1))[0]);
        // The last argument narrows the count too: 5 instead of 9 for the same dates.
        Assert.Equal(new object[] { 1, "Stray dogs", 5 }, Rows(data.GetLoadALLMenu_DashboardDetails("2024-01-15", "2024-01-16", 2))[0]);
        // Ward-wise rows give id, name and count for each ward of menu "1".
        Assert.Equal(new[] { new object[] { 101, "Ward 101", 8 }, new object[] { 102, "Ward 102", 2 } },
            Rows(data.GetLoadWardWise_DashboardDetails("1", "2024-01-15", "2024-01-16", 1).Tables[0]));
        Assert.Equal(new object[] { 101, "Ward 101", 1 }, Rows(data.GetLoadWardWise_DashboardDetails("1", "2024-01-15", "2024-01-16", 2).Tables[0])[0]);
        // Rows come one per day that has entries, not one per day of the range, so a long range
        // still yields two rows.
        object[][] days = Rows(data.GetDateWise_DashboardDetails("1", "2024-01-15", "2024-01-31", 1).Tables[0]);
        // Convert.ToDateTime accepts the day column whether it comes back as a date or as text.
        Assert.Equal(new[] { new System.DateTime(2024, 1, 15), new System.DateTime(2024, 1, 16) }, days.Select(d => System.Convert.ToDateTime(d[0])));
        Assert.Equal(new object[] { 8, 2 }, days.Select(d => d[1]));
        // Skip(1) drops the id column; the third road type holds a name, an int and a double.
        Assert.Equal(new object[] { "Ward road", 2, 2.0 }, Rows(data.fnLoadRoadType().Tables[0])[2].Skip(1));
    }

    [Fact]
    public void ExcelRowsForAZoneAndWard()
    {
        clsbbmp data = new clsbbmp();
        // The PK report for zone 1 and ward 101 has two workers, in name order.
        Assert.Equal(new object[] { "Lakshmi", "Ravi" }, data.LoadPKReportwithExcel("1", "101").Rows.Cast<DataRow>().Select(r => r["WorkerName"]));
        Assert.Equal(new object[] { "Suresh" }, data.LoadVkReportwithExcel("1", "101").Rows.Cast<DataRow>().Select(r => r["WorkerName"]));
        // The same ward under zone 2 gives no rows, so both filters apply.
        Assert.Empty(data.LoadVkReportwithExcel("2", "101").Rows);
    }

    [Fact]
    public void OneTimeCodeIsStored()
    {
        // fninsertOTP returns the stored row, with the time as text in yyyy-MM-dd HH:mm:ss form.
        DataTable stored = new clsbbmp().fninsertOTP("admin", 482913, new System.DateTime(2024, 1, 15, 10, 30, 0));
        Assert.Equal(new object[] { "admin", 482913, "2024-01-15 10:30:00" }, stored.Rows.Cast<DataRow>().Single().ItemArray);
    }
}
