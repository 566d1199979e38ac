/*
 * Writes collector documents to files for a warehouse program and reads that program's text
 * exports back into the local tables. makeKody and ExportKody turn poz_dok rows into delimited
 * lines through Wiersze, with columns and separator taken from settings. Zapisz stores those lines
 * in code page 1250, unless makeKody hands off to expXLS for Excel XML. Folder decides where the
 * files go. ImportOk goes the other way: it reads the product, extra-code and contractor files,
 * maps their columns and replaces the matching rows in one transaction before deleting the files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ServerWiFi;
using ServerWiFi.Properties;

namespace Import_eksport
{
    /// <summary>
    /// The name becomes the file name in ExportKody: "kompletacje.txt" or "dokumenty.txt".
    /// </summary>
    public enum typExport { kompletacje, dokumenty }

    /// <summary>
    /// Order matters: Optima.SendArticle casts the loop counters 0, 1 and 2 to this enum.
    /// </summary>
    public enum ExtraFieldtype { produkt, kontrahent, dokument }

    /// <summary>
    /// Eksport dokumentów do plików programu magazynowego (kody.ok, nowe.ok, TXT, Excel XML)
    /// </summary>
    public static class IE
    {
        /// <summary>Kolumny eksportu TXT (comboKol1..8) i ich pola w poz_dok</summary>
        public static readonly string[] Kolumny = { "brak", "kod", "nazwa", "ilość", "cena", "pole1", "pole2", "pole3", "symbol", "jm" };
        /// <summary>
        /// Parallel to Kolumny: the index of the label chosen in a setting picks the poz_dok column
        /// at the same index. Index 0 ("brak") is never exported, so both arrays must stay aligned.
        /// </summary>
        static readonly string[] Pola = { "", "ean", "nazwa", "ilosc", "cena", "pole1", "pole2", "pole3", "symbol", "jm" };
        public static readonly string[] Separatory = { "tabulator", "średnik", "przecinek" };
        /// <summary>
        /// Parallel to Separatory. An unknown setting gives index -1, which Math.Max turns into 0,
        /// so tab is the fallback.
        /// </summary>
        static readonly string[] ZnakiSeparatora = { "\t", ";", "," };

        public static string PolishLetter(string s)
        {
            // Both strings pair letters by position, so they must stay the same length. Example:
            // "Łódź" becomes "Lodz".
            const string pl = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ", ascii = "acelnoszzACELNOSZZ";
            StringBuilder sb = new StringBuilder(s);
            for (int i = 0; i < sb.Length; i++)
            {
                int k = pl.IndexOf(sb[i]);
                if (k >= 0) sb[i] = ascii[k];
            }
            return sb.ToString();
        }

        /// <summary>
        /// Folder eksportu z ustawień; w trybie sterownika bieżący folder. Null: użytkownik zrezygnował.
        /// </summary>
        static string Folder(DB baza)
        {
            // Driver mode writes to the current directory without asking.
            if (WiFiServer.Main != null && WiFiServer.Main.Driver) return Directory.GetCurrentDirectory();
            // radioButton5 asks for a folder on every export, and cancelling returns null.
            if (baza.GetUstawStr("radioButton5") == "True")
            {
                using (FolderBrowserDialog fb = new FolderBrowserDialog())
                    return fb.ShowDialog() == DialogResult.OK ? fb.SelectedPath : null;
            }
            string folder = baza.GetUstawStr("textBox12");
            // radioButton6 uses textBox12 only when that setting is non-empty; otherwise the
            // current directory is used.
            return baza.GetUstawStr("radioButton6") == "True" && folder != "" ? folder : Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// Wiersze TXT pozycji dokumentów w kolumnach i z separatorem z ustawień (domyślnie: kod, ilość, tabulator)
        /// </summary>
        static List<string> Wiersze(DB baza, string where)
        {
            List<string> pola = new List<string>();
            // Reads up to eight column settings in order and skips "brak" and unknown labels, so
            // duplicates are kept and gaps are closed.
            for (int k = 1; k <= 8; k++)
            {
                int i = Array.IndexOf(Kolumny, baza.GetUstawStr("comboKol" + k));
                if (i > 0) pola.Add(Pola[i]);
            }
            // With nothing configured, each line is "ean<sep>ilosc".
            if (pola.Count == 0) pola.AddRange(new[] { "ean", "ilosc" });
            int s = Array.IndexOf(Separatory, baza.GetUstawStr("comboSep"));
            string sep = ZnakiSeparatora[Math.Max(s, 0)];
            // The caller's filter is concatenated as raw SQL. Rows are ordered by document and
            // then by item pid.
            DataTable dt = baza.GetDTFromDB("SELECT * FROM poz_dok WHERE " + where + " ORDER BY id, pid");
            return dt.Rows.Cast<DataRow>().Select(r => string.Join(sep, pola.Select(p => Liczba(r[p])))).ToList();
        }

        static string Liczba(object o)
        {
            // Decimals keep at most three places with a dot: 12.500 gives "12.5", 1.23456 gives
            // "1.235". Other values use ToString, so DBNull gives "".
            return o is decimal ? ((decimal)o).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) : o.ToString();
        }

        static void Zapisz(string path, IEnumerable<string> lines)
        {
            // Replaces any existing file with the same name.
            File.WriteAllLines(path, lines, Encoding.GetEncoding(1250));
        }

        /// <summary>
        /// Eksport dokumentu pid do kody.ok (nowe towary do nowe.ok) lub do arkusza Excel XML
        /// </summary>
        public static bool makeKody(string pid, bool auto)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return false;
            try
            {
                string folder = Folder(baza);
                if (folder == null) return false;
                string kody = Path.Combine(folder, "kody.ok");
                // An existing kody.ok blocks the export, returning false; a message appears only
                // when auto is false.
                if (File.Exists(kody))
                {
                    if (!auto) MessageBox.Show(TextDictionary.GetText("file_kody_ok_used_by_another_process"), Resources.Title);
                    return false;
                }
                int id = Convert.ToInt32(pid);
                // Counts new goods (id ≤ 0) across all lists, not only those in this document.
                bool noweTowary = Convert.ToInt32(baza.GetValueSQL("SELECT COUNT(pid) FROM produkty WHERE id <= 0")) > 0;
                // radioButton4 selects Excel XML (kody.xml, plus nowe.xml for new goods).
                // radioButton7 selects items only instead of header and footer.
                if (baza.GetUstawStr("radioButton4") == "True")
                {
                    expXLS xls = new expXLS();
                    xls.ExportDoc(Path.Combine(folder, "kody.xml"), new List<int> { id }, baza.GetUstawStr("radioButton7") == "True" ? expXLS.TypeExp.OnlyItems : expXLS.TypeExp.HeaderFooter);
                    if (noweTowary) xls.ExportNewArt(Path.Combine(folder, "nowe.xml"));
                    return true;
                }
                Zapisz(kody, Wiersze(baza, "id = " + id));
                // nowe.ok is always tab-separated as "ean, nazwa, cena", whatever comboSep says.
                if (noweTowary)
                    Zapisz(Path.Combine(folder, "nowe.ok"), baza.GetDTFromDB("SELECT ean, nazwa, cena FROM produkty WHERE id <= 0 ORDER BY pid").Rows.Cast<DataRow>()
                        .Select(r => r["ean"] + "\t" + r["nazwa"] + "\t" + Liczba(r["cena"])));
                return true;
            }
            finally
            {
                // Runs on every path, including the early returns and an exception from parsing
                // pid.
                baza.CloseDB();
            }
        }

        /// <summary>
        /// Eksport wszystkich kompletacji (lub dokumentów) do jednego pliku TXT;
        /// true, gdy użytkownik chce usunąć wyeksportowane dokumenty
        /// </summary>
        public static bool ExportKody(typExport typ)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return false;
            // kompletacja 1 selects picking orders and 0 other documents, in both cases only those
            // not in the trash.
            string where = "id IN (SELECT pid FROM dokumenty WHERE kosz = 0 AND kompletacja = " + (typ == typExport.kompletacje ? 1 : 0) + ")";
            List<string> wiersze = Wiersze(baza, where);
            // Folder is asked only when there are rows, so the dialog never appears for an empty
            // export. It is called before CloseDB because it reads settings.
            string folder = wiersze.Count == 0 ? null : Folder(baza);
            baza.CloseDB();
            if (wiersze.Count == 0)
            {
                MessageBox.Show(TextDictionary.GetText("lack_of_marked_documents"), Resources.Title);
                return false;
            }
            if (folder == null) return false;
            Zapisz(Path.Combine(folder, typ + ".txt"), wiersze);
            // Returns the user's answer only; the exported documents are not deleted here.
            return MessageBox.Show(TextDictionary.GetText("question_export_success_delete_documents"), Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Przejęcie plików sterownika z folderu importu TXT (ustawienia): produkty.ok (lub plik z ustawień)
        /// staje się listą towarów nazwaną jak plik (bazy rodzaj 1, poprzednia lista o tej nazwie jest zastępowana)
        /// z kodami dodatkowymi z wielokod.ok, kontrahenci.ok zastępuje kontrahentów. Przejęte pliki są usuwane,
        /// by sterownik mógł eksportować ponownie. True: coś wczytano.
        /// </summary>
        public static bool ImportOk()
        {
            DB baza = new DB();
            SqlCeConnection conn;
            if (!baza.OpenDB(out conn)) return false;
            try
            {
                string folder = baza.GetUstawStr("tbImportPath"), plik = baza.GetUstawStr("tbImportFile");
                // Runs only when TXT import is switched on and the configured folder exists.
                if (baza.GetUstawStr("rbImportTxt") != "True" || !Directory.Exists(folder)) return false;
                string produkty = Path.Combine(folder, plik == "" ? "produkty.ok" : plik), wielokod = Path.Combine(folder, "wielokod.ok"), kontrahenci = Path.Combine(folder, "kontrahenci.ok");
                // pliki obecne teraz: sterownik może dopisać następne w trakcie wczytywania
                bool sąKontrahenci = File.Exists(kontrahenci), sąProdukty = File.Exists(produkty);
                if (!sąProdukty && !sąKontrahenci) return false;
                // The separator is the first character of the chosen entry, with tab as fallback.
                // For the column map that follows, "" gives the driver's default position for Ean,
                // Nazwa, Ilosc and Cena and -1 for Pole1-3; "brak" gives -1. "kolumna - 3" gives
                // '3' - '1' = 2, a zero-based index, and only the last character counts.
                char sep = ZnakiSeparatora[Math.Max(Array.IndexOf(Separatory, baza.GetUstawStr("cbImportSeparator")), 0)][0];
                // kolumny ean, nazwa, ilość, cena, pole1-3: "kolumna - N", "brak"; bez ustawienia jak plik sterownika
                int[] k = new[] { "Ean", "Nazwa", "Ilosc", "Cena", "Pole1", "Pole2", "Pole3" }.Select(n => baza.GetUstawStr("cbImport" + n))
                    .Select((s, i) => s == "" ? (i < 4 ? i : -1) : s.StartsWith("kolumna") ? s[s.Length - 1] - '1' : -1).ToArray();
                // Contractors and products share one transaction. If anything throws before
                // Commit, disposing the transaction rolls it back and the files are not deleted.
                using (SqlCeTransaction tr = conn.BeginTransaction())
                using (SqlCeCommand cmd = new SqlCeCommand("", conn))
                {
                    if (sąKontrahenci)
                    {
                        // Replaces every contractor; file column 0 is the name and column 1 goes
                        // to nip.
                        Sql(cmd, "DELETE FROM kontrahenci");
                        foreach (string[] w in Czytaj(kontrahenci, sep)) Sql(cmd, "INSERT INTO kontrahenci (nazwa, nip) VALUES (@p0, @p1)", Pole(w, 0), Pole(w, 1));
                    }
                    if (sąProdukty)
                    {
                        // The list is named after the file, so produkty.ok gives "produkty". Its
                        // previous items and extra codes are deleted before its bazy row, which is
                        // then inserted again.
                        string nazwa = Path.GetFileNameWithoutExtension(produkty);
                        Sql(cmd, "DELETE FROM produkty WHERE id IN (SELECT id FROM bazy WHERE nazwa = @p0 AND rodzaj = 1)", nazwa);
                        Sql(cmd, "DELETE FROM wielo_kody WHERE id IN (SELECT id FROM bazy WHERE nazwa = @p0 AND rodzaj = 1)", nazwa);
                        Sql(cmd, "DELETE FROM bazy WHERE nazwa = @p0 AND rodzaj = 1", nazwa);
                        Sql(cmd, "INSERT INTO bazy (nazwa, rodzaj, status, wyslana) VALUES (@p0, 1, 0, 0)", nazwa);
                        // Reads the id of the bazy row just inserted, used as the owner of the
                        // items and extra codes.
                        int id = Convert.ToInt32(baza.GetValueSQL("SELECT @@identity FROM bazy", conn));
                        foreach (string[] w in Czytaj(produkty, sep))
                            Sql(cmd, "INSERT INTO produkty (id, ean, nazwa, ilosc, cena, pole1, pole2, pole3) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                                id, Pole(w, k[0]), Pole(w, k[1]), Dziesietna(Pole(w, k[2])), Dziesietna(Pole(w, k[3])), Pole(w, k[4]), Pole(w, k[5]), Pole(w, k[6]));
                        // Extra codes (ean, ean_dod) are read only together with a product file.
                        if (File.Exists(wielokod))
                            foreach (string[] w in Czytaj(wielokod, sep)) Sql(cmd, "INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@p0, @p1, @p2)", Pole(w, 0), Pole(w, 1), id);
                    }
                    tr.Commit();
                }
                // Deletes only the files seen at the start. File.Delete does not throw for a
                // missing wielokod.ok.
                if (sąKontrahenci) File.Delete(kontrahenci);
                if (sąProdukty) File.Delete(wielokod);
                if (sąProdukty) File.Delete(produkty);
                return true;
            }
            finally
            {
                baza.CloseDB();
            }
        }

        static IEnumerable<string[]> Czytaj(string path, char sep)
        {
            // Reads the whole file at once, skips blank lines and splits each line without
            // trimming the fields.
            return File.ReadAllLines(path, Encoding.GetEncoding(1250)).Where(l => l.Trim() != "").Select(l => l.Split(sep)).ToList();
        }

        static string Pole(string[] w, int i)
        {
            // A negative or too-large index gives "", so a -1 mapping leaves the column empty.
            return i >= 0 && i < w.Length ? w[i].Trim() : "";
        }

        static decimal Dziesietna(string s)
        {
            decimal d;
            // Invariant culture without thousands: "1.5" gives 1.5, while "1,5" and "" give 0.
            return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        static void Sql(SqlCeCommand cmd, string sql, params object[] p)
        {
            cmd.CommandText = sql;
            // One command is reused, and its values bind to @p0, @p1 and so on in argument order.
            cmd.Parameters.Clear();
            for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("@p" + i, p[i]);
            cmd.ExecuteNonQuery();
        }
    }
}
