/*
 * Checks how the server takes in a driver export. Each test resets the server and uses Folder to
 * put the driver's test files, renamed to .ok, into a fresh import folder and set the import
 * settings. It then calls IE.ImportOk and checks the database tables and the article list built by
 * makeDB. The class sits in the "server" collection, so it never runs in parallel with the other
 * classes that share the server.
 */
using System;
using System.IO;
using System.Text;
using Import_eksport;
using Xunit;

namespace ServerWiFi.Tests
{
    // The driver's export is a byte copy of the warehouse program's files (WiFiDriver.Tests), so
    // its test data, put in the import folder under the .ok names, is what 018 hands the server.
    [Collection("server")]
    public class ImportOkTests
    {
        /// <summary>
        /// Returns a new folder holding the three driver files renamed to .ok and makes it the text
        /// import path. The settings argument is extra SQL run after the inserts. Deleting every
        /// setting whose name holds Import first means a later call replaces the earlier folder and
        /// column choices instead of adding to them.
        /// </summary>
        static string Folder(string settings)
        {
            string dir = Server.NewDir();
            foreach (string f in new[] { "produkty", "wielokod", "kontrahenci" })
                File.Copy(Path.Combine(Server.Dir, "driver", f + ".txt"), Path.Combine(dir, f + ".ok"));
            Server.Sql("DELETE FROM ustawienia WHERE nazwa LIKE '%Import%';INSERT INTO ustawienia (nazwa, wartosc) VALUES ('rbImportTxt', 'True');" +
                "INSERT INTO ustawienia (nazwa, wartosc) VALUES ('tbImportPath', '" + dir + "');" + settings);
            return dir;
        }

        [Fact]
        public void DriversOkFilesAreTakenIntoAnArticleListTheHandheldGets()
        {
            Server.New();
            string dir = Folder("");

            Assert.True(IE.ImportOk());
            Assert.Empty(Directory.GetFiles(dir));   // taken: the driver may export again
            // The folder is now empty, so a second call finds nothing and returns false.
            Assert.False(IE.ImportOk());

            int ile, dl;
            byte[] b = new makeDB(new DB()).GetArticleDB(out ile, out dl);
            Assert.Equal(1, ile);
            // The base name fills bytes 4 to 83, which is 80 bytes or 40 UTF-16 characters, and
            // Trim strips whatever fills the rest.
            Assert.Equal("produkty", Encoding.Unicode.GetString(b, 4, 80).Trim());
            Assert.Equal(2, BitConverter.ToInt32(b, 84));
            Assert.Equal(1, BitConverter.ToInt32(b, 89));
            Assert.Equal("Mąka pszenna", Server.Value("SELECT nazwa FROM produkty WHERE ean = '5901234123457'"));
            Assert.Equal(7.2m, Convert.ToDecimal(Server.Value("SELECT cena FROM produkty WHERE ean = '5900000000017'")));
            Assert.Equal(2.5m, Convert.ToDecimal(Server.Value("SELECT ilosc FROM produkty WHERE ean = '5900000000017'")));
            Assert.Equal("05901234123457", Server.Value("SELECT ean_dod FROM wielo_kody WHERE ean = '5901234123457' AND id = 1"));
            Assert.Equal("Hurtownia Łódź", Server.Value("SELECT nazwa FROM kontrahenci WHERE nip = '7251234567'"));
        }

        [Fact]
        public void NextExportReplacesTheListInTheColumnsTheSettingsName()
        {
            Server.New();
            Folder("");
            Assert.True(IE.ImportOk());
            // The second folder maps EAN to column 2 and name to column 1, and leaves the price
            // out, so the same files land with those fields swapped.
            Folder("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('cbImportEan', 'kolumna - 2');" +
                "INSERT INTO ustawienia (nazwa, wartosc) VALUES ('cbImportNazwa', 'kolumna - 1');INSERT INTO ustawienia (nazwa, wartosc) VALUES ('cbImportCena', 'brak');");

            Assert.True(IE.ImportOk());

            // The counts equal one import's worth, so the second import replaced the first base
            // and its rows instead of adding to them.
            Assert.Equal(1, Server.Value("SELECT COUNT(*) FROM bazy"));
            Assert.Equal(2, Server.Value("SELECT COUNT(*) FROM produkty"));
            Assert.Equal(1, Server.Value("SELECT COUNT(*) FROM wielo_kody"));
            Assert.Equal(1, Server.Value("SELECT COUNT(*) FROM kontrahenci"));
            // The swap shows here: the code sits in nazwa and the name in ean, and with no price
            // column cena comes out as 0.
            Assert.Equal(0m, Convert.ToDecimal(Server.Value("SELECT cena FROM produkty WHERE nazwa = '5901234123457' AND ean = 'Mąka pszenna'")));
        }
    }
}
