/*
 * Runs Database against a new Firebird database file for each test. The constructor creates the
 * file, applies the upandgo.sql schema script and opens a Database on it. Dispose clears the
 * connection pools and then deletes the file. The tests cover inserting, reading back and deleting
 * diagnoses, commit and rollback through StartTransaction and StopTransaction, and the null and
 * false answers when the file does not exist.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using Utility;
using Xunit;

public class DatabaseTests : IDisposable
{
    /// <summary>
    /// The name comes from a new GUID. xunit builds one instance per test, so each test gets its
    /// own empty database.
    /// </summary>
    readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fdb");
    readonly string _conn;
    readonly Database _db;

    public DatabaseTests()
    {
        // Without pooling: the pool keeps the test host from exiting under mono.
        _conn = "Pooling=false;ServerType=1;User=SYSDBA;Password=masterkey;Dialect=3;Database=" + _path;
        FbConnection.CreateDatabase(_conn);
        // Parse splits the script into statements, and FbBatchExecution runs them in order on its
        // own connection. upandgo.sql must be in the working directory.
        FbScript script = new FbScript(File.ReadAllText("upandgo.sql"));
        script.Parse();
        using (FbConnection c = new FbConnection(_conn))
        {
            FbBatchExecution batch = new FbBatchExecution(c);
            batch.AppendSqlStatements(script);
            batch.Execute();
        }
        _db = new Database(_conn);
    }

    public void Dispose()
    {
        // Pooled connections are released before the file is deleted, so none of them still holds
        // the file open.
        FbConnection.ClearAllPools();
        File.Delete(_path);
    }

    int Count()
    {
        return _db.GetDiagData().Rows.Count;
    }

    [Fact]
    public void InsertedDiagnosesAreReadBackAndDeletedById()
    {
        DateTime date = new DateTime(2026, 12, 1, 10, 30, 0);
        Assert.True(_db.InsertDiagData("AB123CD", date, "report è", "Fiat", "Punto", "1.2", "car", "ecu", "E1"));
        Assert.True(_db.InsertDiagData("ZZ999ZZ", date.AddDays(1), "second", "Ford", "Ka", "1.0", "car", "abs", "E2"));

        DataTable rows = _db.GetDiagData();
        Assert.Equal(2, rows.Rows.Count);
        DataRow first = rows.Select("TARGA = 'AB123CD'")[0];
        Assert.Equal(date, first["DATA_DIAGNOSI"]);
        Assert.Equal("report è", System.Text.Encoding.UTF8.GetString((byte[])first["FILE_DIAGNOSI"]));
        // FILE_DIAGNOSI comes back as a byte array that decodes as UTF-8 to the same report,
        // accented letter included. KM was never set by the insert, so it reads as DBNull.
        Assert.Equal(DBNull.Value, first["KM"]);

        Assert.True(_db.DeleteDiagData(first["ID_DIAGNOSI"].ToString()));
        // Deleting an id that matches no row answers false.
        Assert.False(_db.DeleteDiagData("999999"));
        Assert.Equal("ZZ999ZZ", _db.GetDiagData().Rows[0]["TARGA"]);
    }

    [Fact]
    public void StopCommitsAndASecondStartRollsBackThePending()
    {
        _db.StartTransaction();
        _db.InsertDiagData("P1", DateTime.Now, "a", "", "", "", "", "", "");
        // Count reads through the same Database, so the row is already visible here before it is
        // committed.
        Assert.Equal(1, Count());
        Assert.True(_db.StopTransaction());
        Assert.Equal(1, Count());

        _db.StartTransaction();
        _db.InsertDiagData("P2", DateTime.Now, "b", "", "", "", "", "", "");
        // A second StartTransaction while one is pending rolls back the P2 insert. The
        // StopTransaction that follows then commits nothing, and the count stays at one.
        _db.StartTransaction();
        Assert.True(_db.StopTransaction());
        Assert.Equal(1, Count());
    }

    [Fact]
    public void AMissingDatabaseAnswersNullAndFalse()
    {
        // Only the database path changes, so this connection points at a file that does not exist.
        Database missing = new Database(_conn.Replace(_path, _path + ".missing"));
        Assert.Null(missing.GetDiagData());
        Assert.False(missing.InsertDiagData("X", DateTime.Now, "", "", "", "", "", "", ""));
    }
}
