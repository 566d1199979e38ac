/*
 * Checks the DB class against a fresh copy of the start database, one temporary folder per test.
 * The constructor copies "raldanex.start" into that folder and builds a DB on it. Each test calls
 * OpenDB, then works through DB's typed tables, adapters and SQL helpers and the static DB.Conn.
 * Dispose closes that shared connection and deletes the folder. Tests run one at a time because
 * every DB instance shares the one static connection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Grid.Tests
{
    public class DBTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and its own
        /// copy of the database.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"));
        readonly DB db;

        public DBTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raldanex.start"), Path.Combine(dir, "raldanex.start"));
            db = new DB(dir);
        }

        public void Dispose()
        {
            if (DB.Conn != null) DB.Conn.Dispose();
            // Runs finalizers of SQLite objects that were never disposed, so they let go of the
            // database file before the folder is deleted.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OpenDB_TakesStartFileUpgradesItAndFillsEveryTable()
        {
            Assert.True(db.OpenDB());

            Assert.False(File.Exists(Path.Combine(dir, "raldanex.start")));
            Assert.True(File.Exists(Path.Combine(dir, "raldanex.db")));
            Assert.Equal(ConnectionState.Open, DB.Conn.State);
            // The upgrade leaves the schema version at 10, whatever version the start file had.
            Assert.Equal("10", db.GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'lastVer'").ToString());
            // konfig holds just these three rows, in this order.
            Assert.Equal(new[] { "randomSN", "extraBaza", "lastVer" }, db.raldanex.konfig.Select(r => r.opcja));
            foreach (var t in new[] { "jm", "magazyny", "mag_dok", "opakowania" })
                Assert.Equal(0L, db.GetValueSQL("SELECT COUNT(*) FROM " + t));
            // The export's UNION of pozycje and towary needs the same columns in the same order.
            db.GetDTFromDB("SELECT * FROM pozycje UNION ALL SELECT * FROM towary");
            Assert.Equal(0, db.LastErrorCode);
        }

        [Fact]
        public void AdapterUpdate_InsertsAndChangesRowsThatFillReadsBackWithPid()
        {
            db.OpenDB();
            var doc = db.raldanex.dokumenty.NewdokumentyRow();
            doc.nazwa = "WZ 1"; doc.rodzaj = 2; doc.id_server = 7; doc.status = false; doc.data = new DateTime(2024, 5, 6);
            db.raldanex.dokumenty.AdddokumentyRow(doc);
            db.dokumenty.Update(doc);
            // Dropping the local row lets the later Fill read back only the stored row, with the
            // pid the database gave it.
            db.raldanex.dokumenty.RemovedokumentyRow(doc);
            int pid = db.SetLastPid(db.raldanex.dokumenty);

            var poz = db.raldanex.pozycje.NewpozycjeRow();
            // id ties the position to the document through that document's pid.
            poz.nazwa = "Mleko"; poz.ean = "590"; poz.id = pid; poz.status = 0; poz.ilosc_skan = 1.5m;
            db.raldanex.pozycje.AddpozycjeRow(poz);
            db.pozycje.Update(poz);

            db.dokumenty.Fill(db.raldanex.dokumenty);
            db.pozycje.Fill(db.raldanex.pozycje);
            var d = db.raldanex.dokumenty.Single();
            Assert.True(pid > 0);
            Assert.Equal(pid, d.pid);
            Assert.Equal(new DateTime(2024, 5, 6), d.data);
            var p = db.raldanex.pozycje.Single();
            Assert.Equal(1.5m, p.ilosc_skan);
            // mnoznik was never set, so the 1 comes from the stored row.
            Assert.Equal(1m, p.mnoznik);

            p.ilosc_skan = 3m;
            db.pozycje.Update(p);
            db.pozycje.Fill(db.raldanex.pozycje);
            Assert.Equal(3m, db.raldanex.pozycje.Single().ilosc_skan);

            p = db.raldanex.pozycje.Single();
            p.Delete();
            db.pozycje.Update(p);
            Assert.Equal(0L, db.GetValueSQL("SELECT COUNT(*) FROM pozycje"));
        }

        [Fact]
        public void SqlCmd_DuplicateKeyReturnsMinus2AndKeepsTheConnection()
        {
            db.OpenDB();
            // SqlCmd returns -2 for a duplicate key and keeps the connection open; any other
            // failure, such as the missing table below, returns -1 and closes it.
            Assert.Equal(-2, db.SqlCmd("INSERT INTO konfig (opcja, pid) VALUES ('x', 1)"));
            Assert.Equal(ConnectionState.Open, DB.Conn.State);

            Assert.Equal(-1, db.SqlCmd("INSERT INTO nothing VALUES (1)"));
            Assert.Equal(ConnectionState.Closed, DB.Conn.State);
        }

        [Fact]
        public void ExecSQLCmd_RunsTheStatementOnceAndHandsBackItsReader()
        {
            db.OpenDB();
            System.Data.SQLite.SQLiteDataReader dr = null;
            Assert.True(db.ExecSQLCmd("SELECT opcja FROM konfig WHERE opcja = 'lastVer'", ref dr));
            Assert.Equal("lastVer", dr.GetString(0));
            dr.Close();

            Assert.True(db.ExecSQLCmd(out dr, "INSERT INTO jm (ean, nazwa, mnoznik) VALUES ('590', 'kg', 1)"));
            dr.Close();
            Assert.False(db.ExecSQLCmd("UPDATE jm SET mnoznik = mnoznik + 1", ref dr));
            dr.Close();
            // "1|2" means the insert added one row and the update raised mnoznik from 1 to 2, so
            // neither call ran its statement twice.
            Assert.Equal("1|2", db.GetValueSQL("SELECT count(*) || '|' || mnoznik FROM jm"));
        }

        [Fact]
        public void LastPid_OfAnEmptyTableIs0()
        {
            db.OpenDB();
            Assert.Equal(0, db.GetLastPid("opakowania"));
            // On an empty table SetLastPid gives 0 and adds no row to the local table.
            Assert.Equal(0, db.SetLastPid(db.raldanex.opakowania));
            Assert.Empty(db.raldanex.opakowania);
        }

        [Fact]
        public void RefreshDB_WithoutContractorsReopensTheDatabase()
        {
            // Set before OpenDB so that opening, and the RefreshDB below, take the path without
            // contractors.
            db.nieKontrahe = true;
            db.OpenDB();
            db.SqlCmd("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('pole1', 'Kolor', '')");

            // The konfig row written straight to the database must show up in raldanex.konfig
            // after the refresh, on an open connection.
            db.RefreshDB();

            Assert.Equal(ConnectionState.Open, DB.Conn.State);
            Assert.Contains(db.raldanex.konfig, r => r.opcja == "pole1" && r.wartosc == "Kolor");
        }
    }
}
