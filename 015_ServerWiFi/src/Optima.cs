/*
 * Moves data between the local tables and an OPT!MA database over ADODB connections from
 * Login.CreateSession. On the reading side, ZapytanieTowary builds a goods query from a list
 * template, which SendArticle and CountRecordInGM run; Przepisz copies warehouses and contractors;
 * SendType writes a fixed type table. On the writing side, NewArticle creates goods or sets their
 * EAN. Wystaw, reached through SendDokument and Kompletacja, inserts a header and items and then
 * trashes the local document. Polecenie binds values to "?" by position, so callers must pass
 * values in placeholder order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using ADODB;
using Import_eksport;

namespace ServerWiFi
{
    /// <summary>
    /// Program magazynowy OPT!MA: wywołania serwera w trybie WiFiServer.optima. Listy towarów, typy,
    /// magazyny i kontrahenci dla kolektora oraz nowe towary, dokumenty i kompletacje do OPT!MA,
    /// przez sesję zalogowanego operatora (OptimaLogin.cs)
    /// </summary>
    public partial class Optima
    {
        const int WZ = 306;
        static readonly string[] typy = { "FZ", "FS", "RW", "PW", "PA", "WZ", "PZ", "RO", "ZD", "MM" };
        /// <summary>
        /// Parallel to typy: SendType pairs them by index, for example "WZ" with 306.
        /// </summary>
        static readonly int[] typyOptimy = { 301, 302, 303, 304, 305, WZ, 307, 308, 309, 312 };

        /// <summary>Polecenie SQL do OPT!MA; znaki "?" biorą kolejne wartości</summary>
        static Command Polecenie(Connection cnn, string sql, params object[] wartosci)
        {
            Command cmd = new Command { ActiveConnection = cnn, CommandText = sql };
            // The ADO type follows the runtime type of the value: int, decimal, or otherwise a
            // wide string sized to its length. An empty string gets size 1 and non-strings get 0.
            foreach (object w in wartosci)
                cmd.Parameters.Append(cmd.CreateParameter("", w is int ? DataTypeEnum.adInteger : w is decimal ? DataTypeEnum.adNumeric : DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, w is string ? Math.Max(((string)w).Length, 1) : 0, w));
            return cmd;
        }

        static void Wykonaj(Connection cnn, string sql, params object[] wartosci)
        {
            object ile, param = Type.Missing;
            // Option 1 runs the text as SQL; the affected-row count is discarded.
            Polecenie(cnn, sql, wartosci).Execute(out ile, ref param, 1);
        }

        static Recordset Otworz(Connection cnn, string sql, params object[] wartosci)
        {
            Recordset rRs = new Recordset();
            // Static read-only cursor; callers close it themselves.
            rRs.Open(Polecenie(cnn, sql, wartosci), null, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
            return rRs;
        }

        static DataTable Tabela(SqlCeConnection conn, string sql, int pid)
        {
            DataTable dt = new DataTable();
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@pid", pid);
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd)) da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Trims, then cuts: Utnij("  abcdef ", 3) gives "abc".
        /// </summary>
        static string Utnij(string s, int dl) { s = s.Trim(); return s.Length > dl ? s.Substring(0, dl) : s; }

        /// <summary>
        /// Zapytanie o towary szablonu listy idBazy (konfig_bazy): stan z magazynów szablonu (źródło 0,
        /// inaczej 0), cena o numerze z szablonu, stany wybrane w szablonie; null bez szablonu
        /// </summary>
        static Command ZapytanieTowary(int idBazy, bool count, List<string> kolumny, Connection cnn)
        {
            DB baza = new DB();
            SqlCeConnection conn;
            if (!baza.OpenDB(out conn)) return null;
            DataTable szablon = Tabela(conn, "SELECT * FROM konfig_bazy WHERE nr_bazy = @pid", idBazy);
            DataTable magazyny = Tabela(conn, "SELECT magazyny FROM konfig_magazyny WHERE nr_bazy = @pid", idBazy);
            // The template is read and the local connection closed before the OPT!MA query is
            // built.
            baza.CloseDB();
            if (szablon.Rows.Count == 0) return null;
            DataRow dr = szablon.Rows[0];

            // Cena 0 szablonu to pierwsza cena towaru
            List<object> wartosci = new List<object> { Math.Max(Convert.ToInt32(dr["cena"]), 1) };
            string stan = "0";
            // Only source 0 sums stock from the warehouses; any other source makes the stock a
            // constant 0.
            if (Convert.ToInt32(dr["zrodlo"]) == 0)
            {
                stan = "ISNULL((SELECT SUM(TwZ_Ilosc) FROM CDN.TwrZasoby WHERE TwZ_TwrId = Twr_TwrId";
                if (magazyny.Rows.Count > 0)
                {
                    stan += " AND TwZ_MagId IN (";
                    foreach (DataRow m in magazyny.Rows)
                    {
                        // Count > 1 because the price value is already in the list. Warehouses 5
                        // and 7 give "IN (?,?)" with values [price, 5, 7].
                        stan += (wartosci.Count > 1 ? "," : "") + "?";
                        wartosci.Add(Convert.ToInt32(m["magazyny"]));
                    }
                    stan += ")";
                }
                stan += "), 0)";
            }
            // Wrapping the query in a derived table lets the filters below use the Ilosc alias.
            string sql = "SELECT " + (count ? "COUNT(*) AS ile" : "*") + " FROM (SELECT " + string.Join(", ", kolumny) +
                ", ISNULL((SELECT TwC_Wartosc FROM CDN.TwrCeny WHERE TwC_TwrId = Twr_TwrId AND TwC_TwCNumer = ?), 0) AS cen, " + stan + " AS Ilosc FROM CDN.Towary) AS t WHERE 1=1";
            if (WiFiServer.Main.tylko_z_ean) sql += " AND Twr_EAN <> ''";

            List<string> stany = new List<string>();
            if ((bool)dr["stany_ujemne"]) stany.Add("Ilosc < 0");
            if ((bool)dr["stany_zerowe"]) stany.Add("Ilosc = 0");
            if ((bool)dr["stany_dodatnie"]) stany.Add("Ilosc > 0");
            // Zero or all three states add no filter; only stany_dodatnie adds "AND (Ilosc > 0)".
            if (stany.Count > 0 && stany.Count < 3) sql += " AND (" + string.Join(" OR ", stany) + ")";

            return Polecenie(cnn, sql, wartosci.ToArray());
        }

        /// <summary>
        /// Przepisuje towary OPT!MA według szablonu do listy idBazy (produkty) z polami dodatkowymi
        /// </summary>
        public static bool SendArticle(int idBazy)
        {
            Connection cnn = null;
            int i = 0;
            try
            {
                cnn = Login.CreateSession().Connection;
                DB baza = new DB();
                SqlCeConnection conn;
                if (!baza.OpenDB(out conn)) return false;
                int[] nr = new int[3];
                string[] pola = new string[3];
                List<string> kolumny = new List<string> { "Twr_TwrId", "Twr_Kod", "Twr_EAN", "Twr_Nazwa" };
                for (int p = 0; p < 3; p++)
                {
                    // For each of the three extra fields, the field number comes from the
                    // template, and a failed SQL lookup disables the field. Its SQL expression is
                    // added as a column once.
                    nr[p] = new Szablony_baz(idBazy, null, null).GetNoOfExtraField((ExtraFieldtype)p, idBazy, conn);
                    if (!GetExtraFieldsSql((ExtraFieldtype)p, idBazy, out pola[p], conn)) nr[p] = 0;
                    if (pola[p] != "" && !kolumny.Contains(pola[p])) kolumny.Add(pola[p]);
                }
                Command zapytanie = ZapytanieTowary(idBazy, false, kolumny, cnn);
                // Without a template nothing is deleted; the finally block still closes the OPT!MA
                // connection.
                if (zapytanie == null) { baza.CloseDB(); return false; }
                Recordset rRs = new Recordset(), rRs2 = new Recordset();
                rRs.Open(zapytanie, null, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

                // The list's old items are removed before the new ones are inserted.
                using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM produkty WHERE id = @id", conn))
                {
                    cmd.Parameters.AddWithValue("@id", idBazy);
                    cmd.ExecuteNonQuery();
                }
                using (SqlCeTransaction tr = conn.BeginTransaction())
                using (SqlCeCommand cmd = new SqlCeCommand("INSERT INTO produkty (ean, nazwa, ilosc, cena, id, pole1, pole2, pole3, symbol) VALUES (@ean, @nazwa, @ilosc, @cena, @id, @pole1, @pole2, @pole3, @symbol)", conn))
                {
                    // i counts the written rows for the final message and for the DoEvents pacing.
                    for (; !rRs.EOF; rRs.MoveNext(), i++)
                    {
                        string symbol = rRs.Fields["Twr_Kod"].Value.ToString();
                        string ean = rRs.Fields["Twr_EAN"].Value.ToString();
                        // With kod_jak_pusty_ean, an empty EAN takes the goods code instead.
                        if (WiFiServer.Main.kod_jak_pusty_ean && ean == "") ean = symbol;
                        int twrId = Convert.ToInt32(rRs.Fields["Twr_TwrId"].Value);
                        string[] pole = { "", "", "" };
                        for (int p = 0; p < 3; p++)
                        {
                            if (nr[p] <= 0) continue;
                            // The column is read by its alias, then GetTwrAttr gets the value with
                            // the field number, and the result is cut to 50 characters.
                            if (pola[p] != "") pole[p] = rRs.Fields[GM.GetFieldName(pola[p], true)].Value.ToString();
                            pole[p] = Utnij(GetTwrAttr(pole[p], pola[p], nr[p], twrId, rRs2, cnn), 50);
                        }
                        cmd.Parameters.Clear();
                        // Cut to 50 characters before Polish letters are folded to ASCII.
                        cmd.Parameters.AddWithValue("@ean", IE.PolishLetter(Utnij(ean, 50)));
                        cmd.Parameters.AddWithValue("@nazwa", IE.PolishLetter(Utnij(rRs.Fields["Twr_Nazwa"].Value.ToString(), 50)));
                        cmd.Parameters.AddWithValue("@ilosc", Convert.ToDecimal(rRs.Fields["Ilosc"].Value));
                        cmd.Parameters.AddWithValue("@cena", Convert.ToDecimal(rRs.Fields["cen"].Value));
                        cmd.Parameters.AddWithValue("@id", idBazy);
                        cmd.Parameters.AddWithValue("@pole1", pole[0]);
                        cmd.Parameters.AddWithValue("@pole2", pole[1]);
                        cmd.Parameters.AddWithValue("@pole3", pole[2]);
                        cmd.Parameters.AddWithValue("@symbol", Utnij(symbol, 50));
                        cmd.ExecuteNonQuery();
                        // Lets the UI process its messages every 100 rows during long copies.
                        if (i % 100 == 0) Application.DoEvents();
                    }
                    rRs.Close();
                    tr.Commit();
                }
                using (SqlCeCommand cmd = new SqlCeCommand("UPDATE bazy SET data = @data WHERE id = @id", conn))
                {
                    cmd.Parameters.AddWithValue("@data", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@id", idBazy);
                    cmd.ExecuteNonQuery();
                }
                baza.CloseDB();
            }
            catch (Exception e)
            {
                // The error reaches the status message only, and the method returns false.
                WiFiServer.Msg = DateTime.Now + " Błąd zapisu do bazy towarowej z OPT!MA: (" + e.Message + ")";
                return false;
            }
            finally
            {
                if (cnn != null && cnn.State != (int)ObjectStateEnum.adStateClosed) cnn.Close();
            }
            WiFiServer.Msg = DateTime.Now + " Przepisano z OPT!MA do bazy " + Properties.Resources.Title + " towarów: " + i;
            // Flags the list grid for refresh after a successful copy.
            WiFiServer.Main.RefreshGridBazy = true;
            return true;
        }

        /// <summary>Liczba towarów OPT!MA według szablonu listy idBazy; 0 gdy nie da się policzyć</summary>
        public static int CountRecordInGM(int idBazy)
        {
            Connection cnn = null;
            try
            {
                cnn = Login.CreateSession().Connection;
                // Counts with the same template filters; Twr_EAN is included so the empty-EAN
                // filter can apply.
                Command zapytanie = ZapytanieTowary(idBazy, true, new List<string> { "Twr_TwrId", "Twr_EAN" }, cnn);
                if (zapytanie == null) return 0;
                Recordset rRs = new Recordset();
                rRs.Open(zapytanie, null, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                int ile = Convert.ToInt32(rRs.Fields["ile"].Value);
                rRs.Close();
                return ile;
            }
            catch
            {
                // Any failure gives 0, the same as an empty list.
                return 0;
            }
            finally
            {
                if (cnn != null && cnn.State != (int)ObjectStateEnum.adStateClosed) cnn.Close();
            }
        }

        /// <summary>Typy dokumentów OPT!MA (numer typu w typy.id)</summary>
        public static void SendType(DB db)
        {
            // Replaces the fixed type table without contacting OPT!MA.
            db.SqlCmd("DELETE FROM typy");
            using (SqlCeCommand cmd = new SqlCeCommand("INSERT INTO typy (typ, id) VALUES (@typ, @id)", db.GetConnection()))
                for (int i = 0; i < typy.Length; i++)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@typ", typy[i]);
                    cmd.Parameters.AddWithValue("@id", typyOptimy[i]);
                    cmd.ExecuteNonQuery();
                }
        }

        /// <summary>Magazyny OPT!MA do tabeli magazyny; bez logowania zostają dotychczasowe</summary>
        public static void SendMagazyny(DB db)
        {
            // Without OPT!MA login, the existing rows stay untouched.
            if (!WiFiServer.optima_zaloguj) return;
            Przepisz(db, "magazyny", "SELECT Mag_MagId, Mag_Symbol, Mag_Nazwa FROM CDN.Magazyny ORDER BY Mag_Symbol",
                rRs => rRs.Fields["Mag_Symbol"].Value + " - " + rRs.Fields["Mag_Nazwa"].Value, null);
        }

        /// <summary>Kontrahenci OPT!MA do tabeli kontrahenci (nip: NIP, kod); bez logowania zostają dotychczasowi</summary>
        public static void SendKontrahe(DB db)
        {
            if (!WiFiServer.optima_zaloguj) return;
            // nip is "NIP, kod", or just the code when NIP is empty.
            Przepisz(db, "kontrahenci", "SELECT Knt_KntId, Knt_Kod, Knt_Nazwa1, Knt_Nip FROM CDN.Kontrahenci ORDER BY Knt_Kod",
                rRs => rRs.Fields["Knt_Nazwa1"].Value.ToString(),
                rRs => (rRs.Fields["Knt_Nip"].Value.ToString() == "" ? "" : rRs.Fields["Knt_Nip"].Value + ", ") + rRs.Fields["Knt_Kod"].Value);
        }

        /// <summary>Zastępuje wiersze tabeli (nazwa[, nip], id) wierszami z OPT!MA; id z pierwszej kolumny</summary>
        static void Przepisz(DB db, string tabela, string sql, Func<Recordset, string> nazwa, Func<Recordset, string> nip)
        {
            Connection cnn = null;
            try
            {
                cnn = Login.CreateSession().Connection;
                // The query runs before the delete, so a failing query leaves the table as it was.
                Recordset rRs = Otworz(cnn, sql);
                db.SqlCmd("DELETE FROM " + tabela);
                using (SqlCeCommand cmd = new SqlCeCommand("INSERT INTO " + tabela + " (nazwa, " + (nip == null ? "" : "nip, ") + "id) VALUES (@nazwa, " + (nip == null ? "" : "@nip, ") + "@id)", db.GetConnection()))
                    for (; !rRs.EOF; rRs.MoveNext())
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@nazwa", Utnij(nazwa(rRs), 50));
                        if (nip != null) cmd.Parameters.AddWithValue("@nip", Utnij(nip(rRs), 50));
                        // The id is taken from the first column, so each query must select its id
                        // first.
                        cmd.Parameters.AddWithValue("@id", Convert.ToInt32(rRs.Fields[0].Value));
                        cmd.ExecuteNonQuery();
                    }
                rRs.Close();
            }
            catch (Exception e)
            {
                WiFiServer.Msg = DateTime.Now + " Błąd odczytu z OPT!MA: (" + e.Message + ")";
            }
            finally
            {
                if (cnn != null && cnn.State != (int)ObjectStateEnum.adStateClosed) cnn.Close();
            }
        }

        /// <summary>Liczba kontrahentów OPT!MA, bez OPT!MA z tabeli kontrahenci</summary>
        public static int CountRecordInKontrahe()
        {
            try
            {
                // Any OPT!MA failure falls back to counting local contractors; a non-int result
                // gives 0.
                Connection cnn = Login.CreateSession().Connection;
                Recordset rRs = Otworz(cnn, "SELECT COUNT(*) AS ile FROM CDN.Kontrahenci");
                int ile = Convert.ToInt32(rRs.Fields["ile"].Value);
                rRs.Close();
                cnn.Close();
                return ile;
            }
            catch
            {
                DB db = new DB();
                object ile = db.OpenDB() ? db.GetValueSQL("SELECT COUNT(pid) FROM kontrahenci") : null;
                db.CloseDB();
                return ile is int ? (int)ile : 0;
            }
        }

        /// <summary>
        /// Zakłada w OPT!MA do ile nowych towarów z kolektorów (produkty z id ≤ 0): status 1 - nowy towar
        /// o kodzie równym EAN, inny - EAN dla towaru o kodzie symbol. Wiersz znika, gdy EAN jest w OPT!MA
        /// </summary>
        public static void NewArticle(bool auto, int ile)
        {
            if (!WiFiServer.optima_zaloguj) return;
            DB db = new DB();
            SqlCeConnection conn;
            if (!db.OpenDB(out conn)) return;
            Connection cnn = null;
            try
            {
                cnn = Login.CreateSession().Connection;
                // Rows with id ≤ 0 are goods added on collectors.
                DataTable dt = Tabela(conn, "SELECT pid, ean, nazwa, symbol, status FROM produkty WHERE id <= @pid ORDER BY pid", 0);
                foreach (DataRow dr in dt.Rows)
                {
                    string ean = dr["ean"].ToString(), symbol = dr["symbol"].ToString();
                    try
                    {
                        // ile is a budget for changes in OPT!MA. A row with a symbol always uses
                        // it; a row without one uses it only when its EAN is not yet in OPT!MA.
                        if (ile > 0 && (symbol != "" || !IstniejeTowar(cnn, ean)))
                        {
                            // Status 1 inserts a goods item whose code is the first 40 characters
                            // of the EAN; otherwise the EAN is set on the goods with code symbol.
                            if (Convert.ToInt32(dr["status"]) == 1)
                                Wykonaj(cnn, "INSERT INTO CDN.Towary (Twr_Kod, Twr_Nazwa, Twr_EAN) VALUES (?, ?, ?)", Utnij(ean, 40), dr["nazwa"].ToString(), ean);
                            else
                                Wykonaj(cnn, "UPDATE CDN.Towary SET Twr_EAN = ? WHERE Twr_Kod = ?", ean, symbol);
                            ile--;
                        }
                        // Checked even after the budget runs out, so rows already known to OPT!MA
                        // leave the local table.
                        if (IstniejeTowar(cnn, ean))
                            using (SqlCeCommand cmd = new SqlCeCommand("DELETE FROM produkty WHERE pid = @pid", conn))
                            {
                                cmd.Parameters.AddWithValue("@pid", (int)dr["pid"]);
                                cmd.ExecuteNonQuery();
                            }
                    }
                    catch
                    {
                        // A failing row shows a message only when auto is false, and the loop
                        // continues with the next row.
                        if (!auto) MessageBox.Show("Nie można założyć towaru: " + dr["nazwa"], Properties.Resources.Title);
                    }
                }
            }
            catch (Exception e)
            {
                WiFiServer.Msg = DateTime.Now + " Błąd zakładania towarów w OPT!MA: (" + e.Message + ")";
            }
            finally
            {
                if (cnn != null && cnn.State != (int)ObjectStateEnum.adStateClosed) cnn.Close();
                db.CloseDB();
            }
        }

        static bool IstniejeTowar(Connection cnn, string ean)
        {
            Recordset rRs = Otworz(cnn, "SELECT Twr_TwrId FROM CDN.Towary WHERE Twr_EAN = ?", ean);
            bool jest = !rRs.EOF;
            rRs.Close();
            return jest;
        }

        /// <summary>Dokument z kolektora jako dokument OPT!MA jego typu</summary>
        public static bool SendDokument(int pid, bool auto)
        {
            return Wystaw(pid, null, auto);
        }

        /// <summary>Zakończona kompletacja jako dokument OPT!MA o numerze nazwa (bez typu: WZ) dla kontrahenta zamówienia</summary>
        public static bool Kompletacja(int pid, string nazwa, bool auto)
        {
            return Wystaw(pid, nazwa, auto);
        }

        /// <summary>
        /// Zapisuje dokument serwera pid w OPT!MA (nagłówek TraNag, pozycje TraElem z ilością i ceną) i
        /// przenosi go do kosza. W trybie DLL dokumenty wczytuje sama OPT!MA, więc nic się nie dzieje.
        /// Towar pozycji szukany po EAN, potem po symbolu; brak towaru zostawia dokument na później
        /// </summary>
        static bool Wystaw(int pid, string nazwa, bool auto)
        {
            // Returns false with no message when not logged in or in DLL mode.
            if (!WiFiServer.optima_zaloguj || WiFiServer.Main.optima_exp_dll) return false;
            DB baza = new DB();
            SqlCeConnection conn;
            if (!baza.OpenDB(out conn)) return false;
            DataTable dok = Tabela(conn, "SELECT dokumenty.nazwa, dokumenty.id_mag, dokumenty.kompletacja, dokumenty.id_kontrah, kontrahenci.id AS id_knt, typy.id AS typ FROM dokumenty LEFT JOIN kontrahenci ON kontrahenci.pid = dokumenty.id_kontrah LEFT JOIN typy ON typy.typ = dokumenty.typ WHERE dokumenty.pid = @pid", pid);
            // Items with zero quantity are not sent.
            DataTable poz = Tabela(conn, "SELECT ean, symbol, ilosc, cena FROM poz_dok WHERE id = @pid AND ilosc <> 0 ORDER BY pid", pid);
            baza.CloseDB();
            if (dok.Rows.Count == 0) return false;
            DataRow dr = dok.Rows[0];
            bool kompletacja = dr["kompletacja"] is bool && (bool)dr["kompletacja"];
            if (nazwa == null) nazwa = dr["nazwa"].ToString();
            // Without a known type, a picking order becomes WZ (306) and any other document gets
            // 0, which is reported as an error.
            int typ = dr["typ"] == DBNull.Value ? (kompletacja ? WZ : 0) : Convert.ToInt32(dr["typ"]);
            // Kontrahent kompletacji to już kontrahent OPT!MA, dokumentu z kolektora - wiersz kontrahenci
            object knt = kompletacja ? dr["id_kontrah"] : dr["id_knt"];

            Connection cnn = null;
            string blad = null;
            try
            {
                cnn = Login.CreateSession().Connection;
                // Errors are collected without stopping the lookups, and a later error replaces an
                // earlier one.
                if (typ == 0) blad = "nieznany typ dokumentu";
                List<int> towary = new List<int>();
                foreach (DataRow p in poz.Rows)
                {
                    // An empty symbol falls back to the EAN. With several matches, the lowest
                    // goods id is used.
                    string symbol = p["symbol"].ToString() == "" ? p["ean"].ToString() : p["symbol"].ToString();
                    Recordset rRs = Otworz(cnn, "SELECT Twr_TwrId FROM CDN.Towary WHERE Twr_EAN = ? OR Twr_Kod = ? ORDER BY Twr_TwrId", p["ean"].ToString(), symbol);
                    if (rRs.EOF) blad = "brak towaru " + p["ean"];
                    else towary.Add(Convert.ToInt32(rRs.Fields["Twr_TwrId"].Value));
                    rRs.Close();
                }
                // The header is inserted only when every item found its goods, so towary lines up
                // with poz by index.
                if (blad == null)
                {
                    Wykonaj(cnn, "INSERT INTO CDN.TraNag (TrN_TypDokumentu, TrN_NumerPelny, TrN_PodID, TrN_MagZrdId, TrN_DataDok) VALUES (?, ?, ?, ?, GETDATE())",
                        typ, Utnij(nazwa, 30), knt == DBNull.Value ? 0 : Convert.ToInt32(knt), dr["id_mag"] == DBNull.Value ? 0 : Convert.ToInt32(dr["id_mag"]));
                    // Reads the header id just created, which becomes the parent of every item.
                    Recordset rRs = Otworz(cnn, "SELECT @@IDENTITY AS id");
                    int trnId = Convert.ToInt32(rRs.Fields["id"].Value);
                    rRs.Close();
                    for (int i = 0; i < poz.Rows.Count; i++)
                        Wykonaj(cnn, "INSERT INTO CDN.TraElem (TrE_TrNId, TrE_TwrId, TrE_Ilosc, TrE_Cena) VALUES (?, ?, ?, ?)",
                            trnId, towary[i], Convert.ToDecimal(poz.Rows[i]["ilosc"]), poz.Rows[i]["cena"] == DBNull.Value ? 0m : Convert.ToDecimal(poz.Rows[i]["cena"]));
                }
            }
            catch (Exception e)
            {
                blad = e.Message;
            }
            finally
            {
                if (cnn != null && cnn.State != (int)ObjectStateEnum.adStateClosed) cnn.Close();
            }
            // On error the local document stays for a later attempt; a message box appears only
            // when auto is false.
            if (blad != null)
            {
                WiFiServer.Msg = DateTime.Now + " Błąd zapisu dokumentu " + nazwa + " do OPT!MA: (" + blad + ")";
                if (!auto) MessageBox.Show(WiFiServer.Msg, Properties.Resources.Title);
                return false;
            }
            // The local document is trashed only after the header and every item were inserted.
            new Dokument(null, 0).usunDok(pid);
            WiFiServer.Msg = DateTime.Now + " Zapisano dokument " + nazwa + " do OPT!MA";
            return true;
        }
    }
}
