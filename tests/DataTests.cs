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
        clsLoginMaster login = new clsLoginMaster { UserID = "admin", Password = new clsbbmp().fnGetMd5Hash("admin123").Replace("-", "") };
        Assert.Single(login.fnCheckLogin().Tables[0].Rows);
        Assert.Equal("1", login.UserID);

        clsLoginMaster wrong = new clsLoginMaster { UserID = "admin", Password = new clsbbmp().fnGetMd5Hash("wrong").Replace("-", "") };
        Assert.Empty(wrong.fnCheckLogin().Tables[0].Rows);
    }

    [Fact]
    public void PendingCountsMatchTheSeedRows()
    {
        clsbbmp data = new clsbbmp();
        Assert.Equal("13", data.Totalsakalapending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("4", data.Totalchopending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("4", data.Totalobjectionpending().Tables[0].Rows[0][0].ToString());
        Assert.Equal("5", data.Totalitpending().Tables[0].Rows[0][0].ToString());
        Assert.Equal(new object[] { 13, 4, 4, 5 }, data.NumberDisplay().Tables[0].Rows[0].ItemArray);
    }

    [Fact]
    public void YearWiseCountsKeepToTheFinancialYear()
    {
        clsbbmp data = new clsbbmp();
        DataTable it = data.Get_Details("2019-20").Tables[0];
        Assert.Equal(new object[] { "2019-20", 1 }, it.Rows.Cast<DataRow>().Single().ItemArray);
        Assert.Equal(1, data.Get_Detailscho("2020-21").Tables[0].Rows[0][1]);
        Assert.Equal(1, data.Get_Detailsobj("2020-21").Tables[0].Rows[0][1]);
        Assert.Empty(data.Get_Details("2030-31").Tables[0].Rows);
    }

    [Fact]
    public void YearListStartsWithSelectItem()
    {
        DropDownList list = new DropDownList();
        new clsbbmp().fnBindDropDownList(list, clsbbmp.BindData.ddlyear, true);
        Assert.Equal(new[] { "Select Item", "2019-20", "2020-21" }, list.Items.Cast<ListItem>().Select(i => i.Text));
        Assert.Equal("19", list.Items[1].Value);
    }

    [Fact]
    public void TransactionsCommitAndRollBack()
    {
        const string update = "UPDATE swm_logintbl SET cStatus = @status WHERE iRefID = 1";
        clsDBServer db = new clsDBServer();
        db.fnStartTrans();
        Assert.Equal(1, db.fnExecuteSqlDML(update, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@status", "7") }, db));
        db.fnCommitTrans();
        db.fnStartTrans();
        db.fnExecuteSqlDML(update, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@status", "8") }, db);
        db.fnRollbackTrans();
        db.fnCloseConn();

        DataTable row = (DataTable)new clsDBServer().fnFetchTables("SELECT cStatus FROM swm_logintbl WHERE iRefID = @id", clsDBServer.enSqlObject.DataTable, true, new System.Collections.Generic.List<SqlParameter> { new SqlParameter("@id", 1) });
        Assert.Equal("7", row.Rows[0][0]);
    }

    [Fact]
    public void SqlErrorReachesTheCaller()
    {
        Assert.Throws<SqlException>(() => new clsDBServer().fnFetchTables("SELECT * FROM NoSuchTable", clsDBServer.enSqlObject.DataSet));
    }
}
