/*
 * Needs a running MySQL-compatible server. The tests write and read a scratch table, check that a
 * failing statement sets the error state and a later good one clears it, and check that a refused
 * login throws from the constructor.
 */
using System;
using MySql.Data.MySqlClient;
using MySql19;
using Xunit;

public class MySqlTests
{
    // The test database, started by db/start-mariadb.sh; MYSQL19_CONNECTION points elsewhere.
    static readonly string Connection = Environment.GetEnvironmentVariable("MYSQL19_CONNECTION")
        ?? "Server=localhost;Port=3306;Database=toolkit;Uid=toolkit;Pwd=toolkit;SslMode=Disabled";

    [Fact]
    public void WritesWithParametersAndReadsRowsBack()
    {
        var db = new xMySql(Connection);
        // A random name keeps runs apart, and the "N" format has no hyphens, so it is a plain
        // identifier.
        string table = "t" + Guid.NewGuid().ToString("N");
        Assert.True(db.NonQuery("CREATE TABLE " + table + " (id INT, name VARCHAR(40))"));
        foreach (var name in new[] { "first", "it's second" })
        {
            // Parameters stay on the shared command between calls, so they are cleared before each
            // insert; the ids are the name lengths, 5 and 11, which fixes the order read back.
            xMySql.clearParameters(db);
            db.command.Parameters.AddWithValue("@id", name.Length);
            db.command.Parameters.AddWithValue("@name", name);
            Assert.True(db.NonQuery("INSERT INTO " + table + " (id, name) VALUES (@id, @name)"));
        }
        xMySql.clearParameters(db);
        Assert.Empty(db.command.Parameters);

        var rows = db.dtQuery("SELECT id, name FROM " + table + " ORDER BY id");

        Assert.False(db.dbError);
        Assert.Equal(2, rows.Rows.Count);
        Assert.Equal("it's second", rows.Rows[1]["name"]);
        db.NonQuery("DROP TABLE " + table);
        db.Disconnect();
    }

    [Fact]
    public void AFailingStatementSetsTheErrorAndTheNextGoodOneClearsIt()
    {
        var db = new xMySql(Connection);

        // A failing statement returns false and puts the statement text in the error message.
        Assert.False(db.NonQuery("SELEKT 1"));
        Assert.True(db.dbError);
        Assert.Contains("SELEKT 1", db.dbstrError);

        Assert.Single(db.dtQuery("SELECT 1").Rows);
        Assert.False(db.dbError);

        db.dtQuery("SELECT * FROM no_such_table");
        Assert.True(db.dbError);
        Assert.StartsWith("Error Quering Database", db.dbstrError);
        // DO 1 runs without doing anything, which is enough to clear the error.
        Assert.True(db.NonQuery("DO 1"));
        Assert.False(db.dbError);
        db.Disconnect();
    }

    [Fact]
    public void ARefusedConnectionThrowsWithTheMessage()
    {
        var refused = new MySqlConnectionStringBuilder(Connection) { Password = "wrong password" };

        var error = Assert.Throws<Exception>(() => new xMySql(refused.ConnectionString));

        Assert.StartsWith("Error opening connection", error.Message);
    }
}
