/*
 * Connects the server to the ERP through a Navireo COM session and ADODB recordsets, copying data
 * in both directions. Login creates the session object held in SubNV, every other member works
 * through it, and Logout ends it, so Login must succeed first. Dictionary methods return
 * two-column pid/string tables, and SendArticle fills the local SQL CE tables produkty, wielo_kody
 * and jm from the ERP. MakeDok, MakeRWPW and INWcz build ERP documents from terminal rows (ean,
 * nazwa, ilosc, cena, pole1-3, pid, id_bazy), while ShowDocs and SendDoc push selected ERP
 * documents to ServerTerm. Extra-field numbers from DB.GetNoOfExtraField decide which attribute
 * each of the three slots carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ADODB;
using System.Data;
using System.Data.SqlServerCe;
using InsERT;
using System.Data.SqlClient;
using API_ServerTerm;

namespace ServerWiFi {

    /// <summary>
    /// Implements the GM contract for one ERP session; the warehouse set in MagazynId on that
    /// session stays in force for later calls until another method sets it again.
    /// </summary>
    public class SubiektNv : GM {

        /// <summary>
        /// Both properties forward to static members of WiFiServer, so every instance reads and
        /// writes the same login flag and the same status text; Msg receives the timestamped result
        /// of SendArticle and MakeQuery errors.
        /// </summary>
        public static bool gm_zalogowany { get { return WiFiServer.gm_zalogowany; } set { WiFiServer.gm_zalogowany = value; } }
        public static string Msg { get { return WiFiServer.Msg; } set { WiFiServer.Msg = value; } }
        public const string title = "DLL Navireo";

        /// <summary>
        /// Read from the settings on every access; only the text "true" in any letter case counts,
        /// any other value or an empty setting means documents are shown. MakeDok uses it to decide
        /// between a silent save and displaying the document.
        /// </summary>
        public bool niePokazuj { get { return WiFiServer.Main.z_ustawien("niePokazujDok").ToLower() == "true"; } }
        //nie pokazuj dokumentów

        public bool tylko_z_ean { get { return WiFiServer.Main.tylko_z_ean; } }
        //tylko towary z EAN

        private InsERT.Navireo SubNV;

        /// <summary>
        /// Sets the base-class flags that report this backend as splitting prices into levels and
        /// as able to create documents.
        /// </summary>
        public SubiektNv() {
            nazwaGM = "Subiekt Nv";
            podzialCen = true;
            tworzenieDokumentow = true;
        }

        /// <summary>
        /// Returns true only when the ERP login call returns without an exception; any failure,
        /// including a bad connection string or a refused login, is reported as false with no
        /// message. The credentials are kept in base-class fields before the attempt.
        /// </summary>
        public override bool Login(string Serwer, string Baza, string Operator, string OperatorHalso,
            string Uzytkownik, string UzytkownikHaslo, string AutentykacjaWindows, int idMag) {
            nazwaSerwera = Serwer;
            nazwaBazy = Baza;
            nazwaOperatora = Operator;
            hasloOperatora = OperatorHalso;
            nazwaUzytkownika = Uzytkownik;
            nazwaUzytkownikaHaslo = UzytkownikHaslo;
            // Only the text "true" in any letter case selects Windows authentication; any other
            // value selects mixed mode, which then sends the user name and password both to SQL
            // Server and to the ERP login.
            InsERT.AutentykacjaEnum AutWin = AutentykacjaWindows.ToLower() == "true" ? InsERT.AutentykacjaEnum.gtaAutentykacjaWindows : InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
            
            try {
                // The connection string mirrors the ERP login settings so that the operator lookup
                // below reaches the same server and database with the same credentials.
                SqlConnectionStringBuilder sqlcon = new SqlConnectionStringBuilder();
                sqlcon.DataSource = Serwer;
                if (AutWin == InsERT.AutentykacjaEnum.gtaAutentykacjaWindows)
                    sqlcon.IntegratedSecurity = true;
                else {
                    sqlcon.UserID = Uzytkownik;
                    sqlcon.Password = UzytkownikHaslo;
                }
                sqlcon.InitialCatalog = Baza;
                Nullable<Int32> pid = null;
                // The lookup needs the ERP's SQL server; where it can't be reached, pid stays null
                // and the ERP's own login decides.
                try {
                using (SqlConnection s = new SqlConnection(sqlcon.ConnectionString)) {
                    s.Open();
                    // adr_NazwaPelna = operator AND adr_TypAdresu = 15 -> w tej tabeli przechowywany jest operator
                    StringBuilder sql = new StringBuilder();
                    // The filter sits on the joined address columns, so only users with a matching
                    // address row are returned, which makes the LEFT JOIN act like an inner join.
                    sql.Append("SELECT uz_Id FROM pd_Uzytkownik LEFT JOIN adr__Ewid ");
                    sql.Append("ON uz_Id = adr_IdObiektu WHERE adr_NazwaPelna = @adr_NazwaPelna AND adr_TypAdresu = @adr_TypAdresu;");

                    using (SqlCommand c = new SqlCommand(sql.ToString(), s)) {
                        c.Parameters.AddWithValue("@adr_NazwaPelna", Operator);
                        c.Parameters.AddWithValue("@adr_TypAdresu", 15);

                        using (SqlDataReader r = c.ExecuteReader()) {
                            if (r.Read()) {
                                // Only the first matching user is read; if several operators share
                                // the same full name, whichever row the server returns first
                                // supplies the id.
                                pid = Convert.ToInt32(r["uz_Id"]);
                            }
                        }
                    }
                    s.Close();
                }
                } catch (SqlException) { }

                // SubNV is assigned before Zaloguj runs, so after a failed login it holds the new,
                // not-logged-in object rather than null.
                SubNV = new InsERT.NavireoClass();
                // Any login failure is reported only as false.
                SubNV.Zaloguj(Serwer, AutWin, Uzytkownik, UzytkownikHaslo, Baza, null, null, AutWin, pid, OperatorHalso);
            }
            catch (Exception ex) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Must be called only after a successful Login; afterwards SubNV is null, so any further
        /// call on this instance needs a new Login first.
        /// </summary>
        public override void Logout() {
            // Polls the Zajeta flag with no pause between checks until the ERP reports it is no
            // longer busy, so Zakoncz never runs during an operation in progress.
            while(SubNV.Zajeta) {
                
            }
            SubNV.Zakoncz();
            Marshal.ReleaseComObject(SubNV);
            SubNV = null;
        }

        #region Tworzenie komunikacji ze StoreNet Termianl

        /// <summary>
        /// Reads ERP product groups ordered by name into pid/string rows; the pid is the group id
        /// that MakeQuery later matches against tw_IdGrupa.
        /// </summary>
        public override DataTable GrupyGM() {          
            DataTable DT = new DataTable();           
            DT.Columns.Add("pid", System.Type.GetType("System.Int32"));
            DT.Columns.Add("string", System.Type.GetType("System.String"));
            Recordset rRs = new ADODB.Recordset();
            string sql = "select grt_Id, grt_Nazwa from sl_GrupaTw order by grt_Nazwa";
            // The final argument 1 is the ADODB option for a plain SQL text command; the static
            // cursor lets the loop walk all rows with MoveNext until EOF.
            rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
            while (!rRs.EOF) {
                DataRow my_column = DT.NewRow();
                my_column["pid"] = rRs.Fields["grt_Id"].Value;
                my_column["string"] = rRs.Fields["grt_Nazwa"].Value;
                DT.Rows.Add(my_column);
                rRs.MoveNext();
            }
            rRs.Close();
            return DT;
        }

        public override DataTable MagazynyGM() {
            DataTable DT = new DataTable();
            DT.Columns.Add("pid", System.Type.GetType("System.Int32"));
            DT.Columns.Add("string", System.Type.GetType("System.String"));
            Recordset rRs = new ADODB.Recordset();
            // Main warehouse first (mag_Glowny descending), then the rest by symbol; the display
            // text is "symbol - name", and the pid is the id used later as st_MagId and MagazynId.
            string sql = "select mag_Id, mag_Symbol, mag_Nazwa from sl_Magazyn order by mag_Glowny desc, mag_Symbol";
            rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 0);
            while (!rRs.EOF) {
                DataRow my_column = DT.NewRow();
                my_column["pid"] = rRs.Fields["mag_Id"].Value;
                my_column["string"] = rRs.Fields["mag_Symbol"].Value + " - " + rRs.Fields["mag_Nazwa"].Value;
                DT.Rows.Add(my_column);
                rRs.MoveNext();
            }
            rRs.Close();
            return DT;
        }

        /// <summary>
        /// Returns the price list: pid 0 for the card price, then one row per non-empty price name,
        /// with pid equal to column index plus one. Example: if only twp_NazwaCeny1 and
        /// twp_NazwaCeny3 have names, the rows are 0, 1 and 3.
        /// </summary>
        public override DataTable CenyGM() {
            DataTable DT = new DataTable();
            DT.Columns.Add("pid", System.Type.GetType("System.Int32"));
            DT.Columns.Add("string", System.Type.GetType("System.String"));
            Recordset rRs = new ADODB.Recordset();
            string sql = "select twp_NazwaCeny1, twp_NazwaCeny2, twp_NazwaCeny3, twp_NazwaCeny4, twp_NazwaCeny5, twp_NazwaCeny6";
            sql += ",twp_NazwaCeny7, twp_NazwaCeny8, twp_NazwaCeny9, twp_NazwaCeny10 from tw_Parametr";
            rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 0);
            // The row created by NewRow is never added; the pid 0 row comes from the Rows.Add call
            // that follows.
            DT.NewRow();
            DT.Rows.Add(0, "Kartotekowa");
            for (int i = 0; i < 10; i++) {
                // get_Collect reads the i-th field of the first record of tw_Parametr; a DBNull
                // name becomes an empty string through ToString and is skipped by the branch
                // below, so gaps in the numbering remain.
                string nazwa = rRs.get_Collect(i).ToString();
                if (nazwa == "") {
                    ;
                }
                else {
                    DataRow my_column = DT.NewRow();
                    my_column["pid"] = i + 1;
                    my_column["string"] = nazwa;
                    DT.Rows.Add(my_column);
                }
            }
            rRs.Close();
            return DT;
        }

        /// <summary>
        /// Rebuilds this base's products, extra codes, optional serial numbers and optional units
        /// in the local database from the ERP. Returns false with a message in Msg on any failure;
        /// on success Msg holds the number of product rows read.
        /// </summary>
        public override bool SendArticle(int ID_BAZY) {
            DB mDb = new DB();            
            System.Data.SqlServerCe.SqlCeConnection cnn = null;
            ADODB.Recordset rRs = new ADODB.Recordset();
            ADODB.Recordset rRsStany = new ADODB.Recordset(); // odczyt stanów
            bool pamietaj_magazyny = false;
            int no_of_records = 0;
            try {
                // baza
                if (!mDb.OpenDB(out cnn)) return false;
                // Extra-field numbers for slots 1, 2 and 3 of this base: 1 to 19 mean a price
                // level, 20 to 39 follow the numbering in GetOtherFields, and 100 or more are also
                // accepted by GetExtraFieldsSql.
                int nr_poleak = mDb.GetNoOfExtraField(1, ID_BAZY);
                int nr_polebk = mDb.GetNoOfExtraField(2, ID_BAZY);
                int nr_polegk = mDb.GetNoOfExtraField(3, ID_BAZY);

                string szablonAAAA;
                // Each call says whether the slot is in use and, for plain columns, gives the SQL
                // expression to add to the select list; price slots, 29, 30 and numbers from 100
                // return true with an empty expression.
                bool szablonA = GetExtraFieldsSql(1, ID_BAZY, out szablonAAAA);
                string szablonBBBB;
                bool szablonB = GetExtraFieldsSql(2, ID_BAZY, out szablonBBBB);
                string szablonCCCC;
                bool szablonC = GetExtraFieldsSql(3, ID_BAZY, out szablonCCCC);
                // Joins the non-empty expressions with commas and prefixes one comma so the result
                // can follow the fixed select list. Example: tw_Symbol, empty, tw_Uwagi gives
                // ",tw_Symbol,tw_Uwagi"; three empty expressions leave extraField empty.
                string extraField = szablonAAAA;
                if (szablonBBBB != "")
                    extraField = extraField + (extraField == "" ? "" : ",") + szablonBBBB;
                if (szablonCCCC != "")
                    extraField = extraField + (extraField == "" ? "" : ",") + szablonCCCC;
                if (extraField != "") extraField = "," + extraField;

                string nazwa_cenyaAAAA;
                // tworzymy szablon dla pól użytkownika
                string SzablonAAAA = "";
                string SzablonBBBB = "";
                string SzablonCCCC = "";
                // The main product query, using the price level from konfig_bazy because noCeny is
                // -1; the extra-field expressions are appended to its select list and GROUP BY.
                string sql = MakeQuery(ID_BAZY, false, extraField, -1, out nazwa_cenyaAAAA);
                // For a price slot MakeQuery is called only for its out value, the price column
                // name for level number minus one; the SQL it returns is discarded. Example: slot
                // 1 set to 3 in a net-price base gives "tc_CenaNetto2".
                if (nr_poleak > 0 && nr_poleak < 20) MakeQuery(ID_BAZY, false, "", nr_poleak - 1, out SzablonAAAA);
                if (nr_polebk > 0 && nr_polebk < 20) MakeQuery(ID_BAZY, false, "", nr_polebk - 1, out SzablonBBBB);
                if (nr_polegk > 0 && nr_polegk < 20) MakeQuery(ID_BAZY, false, "", nr_polegk - 1, out SzablonCCCC);

                // An empty query means the base configuration is missing, belongs to another ERP
                // database, or could not be read; nothing in the local tables has been touched
                // yet.
                if (sql == string.Empty) return false;
                int magazyny = 0;
                // Slot 1 set to 29, the supplier code (SN) entry in GetOtherFields, turns on the
                // serial-number export below, limited to the warehouse stored for this base in
                // konfig_magazyny.
                if (nr_poleak == 29) {
                    pamietaj_magazyny = true;
                    object o = mDb.GetValueSQL("select magazyny from konfig_magazyny where nr_bazy=" + ID_BAZY, cnn);
                    if (o != null && o != DBNull.Value) magazyny = (int)o;
                }

                rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                #region read Subiekt GT
                // This base's products and extra codes are deleted before reinsertion, so a rerun
                // replaces them; a failure later in the method leaves only the rows inserted so
                // far.
                mDb.SqlCmd("delete from produkty where id=" + ID_BAZY, cnn);
                mDb.SqlCmd("delete from wielo_kody where id=" + ID_BAZY, cnn);
                // One command object serves every product; its text and parameters are reset for
                // each row. Code, name and extra fields go in as parameters, while amount and
                // price are written into the text.
                using (SqlCeCommand cmd = new SqlCeCommand("", cnn)) {
                    while (!rRs.EOF) {
                        // Convert.ToString turns a DBNull barcode into an empty string, which
                        // sends the row to the tw_Symbol fallback below instead of throwing.
                        string COde = System.Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value);
                        string amount = rRs.Fields["Ilosc"].Value.ToString();
                        string price = rRs.Fields["cen"].Value.ToString();
                        // Truncation to 50 characters happens before the quotes are removed, so a
                        // stored code can be shorter than 50; names are cut to 50 after their
                        // quotes are removed.
                        COde = COde.Length > 50 ? COde.Substring(0, 50) : COde;
                        string Name = rRs.Fields["tw_Nazwa"].Value.ToString();
                        // Pojedyncze "'" cudzysłowy będą usuwane
                        Name = Name.Replace("'", "");
                        Name = Name.Length > 50 ? Name.Substring(0, 50) : Name;
                        COde = COde.Replace("'", "");
                        // Products without a barcode are keyed by their symbol, which is not
                        // shortened here; the jm table applies the same fallback, so both tables
                        // use the same key.
                        if (String.IsNullOrEmpty(COde)) COde = rRs.Fields["tw_Symbol"].Value.ToString();
                        Name = Name.Replace("'", "");
                        string extra_field1 = "";
                        string extra_field2 = "";
                        string extra_field3 = "";
                        int tw_id = System.Convert.ToInt32(rRs.Fields["Tw_Id"].Value);
                        #region odczyt pól użytkownika
                        // For a plain column the value comes from the main recordset by its alias.
                        // For a price slot the template is swapped to the price column only for
                        // the GetTwrAttr call and then reset to empty, so the next row does not
                        // try to read that price column from the main recordset.
                        if (szablonA) {
                            if (szablonAAAA != "")
                                extra_field1 = rRs.Fields[GetFieldName(szablonAAAA)].Value.ToString();
                            // With szablonA true, a number below 20 can only be a price level from
                            // 1 to 19, since GetExtraFieldsSql returns false for 0 and negatives.
                            if (nr_poleak < 20) szablonAAAA = SzablonAAAA;
                            // GetTwrAttr turns VAT, supplier and group ids into their symbols or
                            // names, queries price columns per product, and returns every other
                            // value unchanged.
                            extra_field1 = GetTwrAttr(extra_field1, szablonAAAA, nr_poleak,
                                tw_id, rRsStany, SubNV.Baza.Polaczenie);
                            if (nr_poleak < 20) szablonAAAA = "";
                        }
                        if (szablonB) {
                            if (szablonBBBB != "")
                                extra_field2 = rRs.Fields[GetFieldName(szablonBBBB)].Value.ToString();
                            if (nr_polebk < 20) szablonBBBB = SzablonBBBB;
                            extra_field2 = GetTwrAttr(extra_field2, szablonBBBB, nr_polebk,
                                tw_id, rRsStany, SubNV.Baza.Polaczenie);
                            if (nr_polebk < 20) szablonBBBB = "";
                        }
                        if (szablonC) {
                            if (szablonCCCC != "")
                                extra_field3 = rRs.Fields[GetFieldName(szablonCCCC)].Value.ToString();
                            if (nr_polegk < 20) szablonCCCC = SzablonCCCC;
                            extra_field3 = GetTwrAttr(extra_field3, szablonCCCC, nr_polegk,
                                tw_id, rRsStany, SubNV.Baza.Polaczenie);
                            if (nr_polegk < 20) szablonCCCC = "";
                        }
                        #endregion
                        // Amount and price are written into the SQL text with their decimal comma
                        // replaced by a dot, so "12,50" becomes 12.50 whatever the current culture
                        // prints.
                        cmd.CommandText = @"INSERT INTO produkty (ean, nazwa, ilosc, cena, id, pole1, pole2, pole3) VALUES (@code, @name, " +
                            amount.ToString().Replace(',', '.') + "," +
                            price.Replace(',', '.') + "," + ID_BAZY + ", @pole1, @pole2, @pole3)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@code", COde);
                        cmd.Parameters.AddWithValue("@name", Name);
                        cmd.Parameters.AddWithValue("@pole1", extra_field1);
                        cmd.Parameters.AddWithValue("@pole2", extra_field2);
                        cmd.Parameters.AddWithValue("@pole3", extra_field3);
                        // A failing insert skips that product and the loop carries on;
                        // no_of_records still counts it, so the total in Msg is the number of rows
                        // read, not rows stored.
                        try {
                            cmd.ExecuteNonQuery();
                        }
                        catch {
                            ; // już może występować
                        }
                        // Yields the thread briefly before rows 0, 100, 200 and so on, so a long
                        // copy does not occupy the processor without pause.
                        if (no_of_records % 100 == 0)
                            System.Threading.Thread.Sleep(1);
                        no_of_records++;
                        rRs.MoveNext();
                    }
                }
                rRs.Close();
                
                // wielo_kody, tabela (id int, no_of_record int IDENTITY(1,1), ean nvarchar(50), ean_dod nvarchar(50)
                sql = "select tw_PodstKodKresk, kk_Kod FROM tw_KodKreskowy,tw__Towar where tw_Id=kk_IdTowar";
                // Reads every additional barcode of every product, with no group, warehouse or
                // blocked filter, and stores each as a pair of base barcode and extra code.
                rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                int no_of_codes = 0;
                using (SqlCeCommand cmd = new SqlCeCommand("", cnn)) {
                    while (!rRs.EOF) {
                        cmd.CommandText = @"INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@ean, @ean_dod, " + ID_BAZY + ")";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ean", Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value));
                        cmd.Parameters.AddWithValue("@ean_dod", Convert.ToString(rRs.Fields["kk_Kod"].Value));
                        try {
                            cmd.ExecuteNonQuery();
                        }
                        catch { }
                        rRs.MoveNext();
                        // The counter is incremented before the modulo test, so the pause comes
                        // after every 50th code.
                        if ((++no_of_codes % 50) == 0)
                            System.Threading.Thread.Sleep(1);
                    }
                }
                rRs.Close();
                // Runs only when slot 1 is 29 and a warehouse id above zero was found; each serial
                // number with remaining stock in that warehouse is stored as an extra code of its
                // product's base barcode.
                if (pamietaj_magazyny && magazyny > 0) {
                    sql = "SELECT DISTINCT ob_NumerSeryjny, tw_PodstKodKresk " +
                        "FROM tw__Towar, dok_Pozycja, dok_MagRuch " +
                        "WHERE tw_Id = ob_TowId AND mr_PozId = ob_Id AND ob_NumerSeryjny <> '' " +
                        "AND mr_Pozostalo > 0 AND mr_MagId = " + magazyny.ToString();
                    rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                    no_of_codes = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand("", cnn)) {
                        while (!rRs.EOF) {
                            cmd.CommandText = @"INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@ean, @ean_dod, " + ID_BAZY + ")";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value));
                            cmd.Parameters.AddWithValue("@ean_dod", Convert.ToString(rRs.Fields["ob_NumerSeryjny"].Value));
                            try {
                                cmd.ExecuteNonQuery();
                            }
                            catch { }
                            rRs.MoveNext();
                            if ((++no_of_codes % 50) == 0)
                                System.Threading.Thread.Sleep(1);
                        }
                    }
                    rRs.Close();
                }
                // Any slot set to 30, the additional units entry, rebuilds the jm table: first
                // each product's base unit with multiplier 1, then every extra unit with its
                // conversion factor.
                if (nr_poleak == 30 || nr_polebk == 30 || nr_polegk == 30) {
                    // budujemy jm
                    mDb.SqlCmd("DELETE FROM jm");
                    sql = "SELECT tw_PodstKodKresk, tw_Symbol, tw_JednMiary FROM  tw__Towar ";
                    rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                    using (SqlCeCommand cmd = new SqlCeCommand("", cnn)) {
                        while (!rRs.EOF) {
                            string CODE = rRs.Fields["tw_PodstKodKresk"].Value.ToString();
                            CODE = CODE.Length > 50 ? CODE.Substring(0, 50) : CODE;
                            CODE = CODE.Replace("'", "");
                            if (String.IsNullOrEmpty(CODE)) CODE = rRs.Fields["tw_Symbol"].Value.ToString();
                            cmd.CommandText = @"INSERT INTO jm (ean, nazwa, mnoznik) VALUES (@ean, @nazwa, 1)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", CODE);
                            cmd.Parameters.AddWithValue("@nazwa", Convert.ToString(rRs.Fields["tw_JednMiary"].Value));
                            // Unlike the earlier loops, this insert has no local catch, so one
                            // failing row aborts the method through the outer handler and
                            // SendArticle returns false.
                            cmd.ExecuteNonQuery();
                            rRs.MoveNext();
                            if ((++no_of_codes % 50) == 0)
                                System.Threading.Thread.Sleep(1);
                        }
                    }
                    rRs.Close();
                    // Each extra unit is keyed by the product's barcode, or symbol when the
                    // barcode is empty, and stored with its jm_Przelicznik factor as the
                    // multiplier.
                    sql = "SELECT tw_PodstKodKresk, tw_Symbol, jm_IdJednMiary, jm_Przelicznik FROM  tw__Towar, tw_JednMiary WHERE tw_Id = jm_IdTowar";
                    rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                    using (SqlCeCommand cmd = new SqlCeCommand("", cnn)) {
                        while (!rRs.EOF) {
                            string CODE = rRs.Fields["tw_PodstKodKresk"].Value.ToString();
                            CODE = CODE.Length > 50 ? CODE.Substring(0, 50) : CODE;
                            CODE = CODE.Replace("'", "");
                            if (String.IsNullOrEmpty(CODE)) CODE = rRs.Fields["tw_Symbol"].Value.ToString();
                            cmd.CommandText = @"INSERT INTO jm (ean, nazwa, mnoznik) VALUES (@ean, @nazwa, @mnoznik)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", CODE);
                            cmd.Parameters.AddWithValue("@nazwa", Convert.ToString(rRs.Fields["jm_IdJednMiary"].Value));
                            cmd.Parameters.AddWithValue("@mnoznik", rRs.Fields["jm_Przelicznik"].Value);
                            cmd.ExecuteNonQuery();
                            rRs.MoveNext();
                            if ((++no_of_codes % 50) == 0)
                                System.Threading.Thread.Sleep(1);
                        }
                    }
                    rRs.Close();
                }
                // Stamps the base with the local time of a completed copy; this line is reached
                // only when every step before it succeeded.
                mDb.SqlCmd("UPDATE bazy SET data='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE id=" + ID_BAZY, cnn);
                #endregion
            }
            catch (Exception ex) {
                if (cnn != null) mDb.CloseDB();
                try {
                    rRs.Close();
                }
                catch { }
                // The timestamp uses DateTime's default string format in the current culture.
                Msg = DateTime.Now + " Błąd zapisu do bazy towarowej z Subiekt GT: (" + ex.Message + ")";
                return false;
            }
            // no_of_records counts the main product loop only; extra codes, serial numbers and
            // units are not included.
            Msg = DateTime.Now + " Przepisano z Subiekt GT do bazy towarów: " + no_of_records;
            return true;
        }
        /// <summary>
        /// Adds to the ERP each row whose barcode is not yet a product there, using slot numbers of
        /// base 0. An empty price in a row is replaced with "0" in the caller's table before the
        /// check.
        /// </summary>
        public override void NewArticle(DataTable DT, bool auto) {
            DB mDb = new DB();
            mDb.OpenDB();
            int nr_poleak = mDb.GetNoOfExtraField(1, 0);
            int nr_polebk = mDb.GetNoOfExtraField(2, 0);
            int nr_polegk = mDb.GetNoOfExtraField(3, 0);
            foreach (DataRow dr in DT.Rows) {
                if (String.IsNullOrEmpty(dr["cena"].ToString()))
                    dr["cena"] = "0";
                string ean = dr["ean"].ToString();
                // A fresh TowaryManager is taken per row and released in the finally block,
                // whether the existence check succeeds or throws.
                InsERT.TowaryManager mTowMng = SubNV.TowaryManager;
                try {
                    if (!mTowMng.Istnieje(ean))    // Wstawia do subiekta
                        DodajArt(dr, nr_poleak, nr_polebk, nr_polegk, mDb, auto);
                }
                catch {
                    // The exception is rethrown after the finally block releases the manager, so
                    // one failing row stops the loop and CloseDB is not reached.
                    throw;
                }
                finally {
                    if (mTowMng != null)
                        Marshal.ReleaseComObject(mTowMng);
                    mTowMng = null;
                }
            }
            mDb.CloseDB();
        }
        /// <summary>
        /// Creates one ERP product: symbol and base barcode both take the row's ean, then name,
        /// card price and slot attributes are set before the product window is shown. Any error
        /// shows a message box and is not passed on.
        /// </summary>
        private void DodajArt(DataRow dr, int n1, int n2, int n3, DB db,bool auto) {
            InsERT.TowaryManager mTwr = SubNV.TowaryManager;
            InsERT.Towar mTw = mTwr.DodajTowar();
            try {
                mTw.Symbol = dr["ean"];
                mTw.KodyKreskowe.Podstawowy = dr["ean"];
                string N;
                // DataRow returns DBNull rather than null for an empty value, and DBNull's
                // ToString is empty, so N ends up "" when the name is missing.
                if (dr["nazwa"] != null)
                    N = dr["nazwa"].ToString();
                else N = "";
                mTw.Nazwa = N;
                if (String.IsNullOrEmpty(dr["cena"].ToString())) {
                    mTw.CenaKartotekowa = "0";
                }
                else {
                    mTw.CenaKartotekowa = dr["cena"];
                }
                if (n1 > 0) SetAttr(n1, mTw, dr["pole1"].ToString());
                if (n2 > 0) SetAttr(n2, mTw, dr["pole2"].ToString());
                if (n3 > 0) SetAttr(n3, mTw, dr["pole3"].ToString());

                // Wyswietl(false) hands the new product to the ERP form; the local produkty row is
                // deleted by pid only after that call returns without an exception.
                mTw.Wyswietl(false);
                db.SqlCmd("delete from produkty where pid = " + dr["pid"]);
            }
            catch {
                System.Windows.Forms.MessageBox.Show("Nie można założyć towaru: " + dr["nazwa"]);
            }
            finally {
                if (mTwr != null)
                    Marshal.ReleaseComObject(mTwr);
                mTwr = null;

                Marshal.ReleaseComObject(mTw);
                mTw = null;
            }
        }
        /// <summary>
        /// Same flow as DodajJesliNowy, but always calls DodajArt with auto false and rethrows
        /// exceptions from the existence check after releasing the manager.
        /// </summary>
        private void DodajDokumentDefiniowalnyJesliNowy(DataRow dr, int n1, int n2, int n3, DB db) {
            InsERT.TowaryManager mTwr = SubNV.TowaryManager;
            try {
                string ean = dr["ean"].ToString();
                if (!mTwr.Istnieje(ean)) {
                    // pid is reset to 0 so that the delete in DodajArt targets pid 0 unless a
                    // matching local produkty row supplies its own pid below.
                    dr["pid"] = 0;
                    #region nazwa
                    string twr_nazwa = "Towar1";
                    if (String.IsNullOrEmpty(dr["nazwa"].ToString())) {
                        try {
                            DataRow drDok;
                            // Looks up a name only among local produkty rows whose id is 0 or
                            // less; the first row returned by GetDR with that barcode supplies
                            // both name and pid.
                            drDok = db.GetDR("select nazwa,pid from produkty where id <= 0 and ean='" +
                                EscapeSql(dr["ean"].ToString()) + "'");
                            if (drDok != null) {
                                twr_nazwa = drDok["nazwa"].ToString();
                                dr["pid"] = drDok["pid"];
                            }
                        }
                        catch {
                            twr_nazwa = "Towar1";
                        }
                    }
                    else {
                        twr_nazwa = dr["nazwa"].ToString();
                    }
                    #endregion
                    #region cena
                    // The price defaults to "0" when the row has none; the value stays a string
                    // and is passed on to the ERP as is.
                    string dbValue = "0";
                    try {
                        if (!String.IsNullOrEmpty(dr["cena"].ToString())) {
                            dbValue = Convert.ToString(dr["cena"].ToString());
                        }
                    }
                    catch { }
                    #endregion
                    // Errors here are swallowed; DodajArt already shows its own message box for
                    // failures inside it.
                    try {
                        dr["cena"] = dbValue;
                        dr["nazwa"] = twr_nazwa;
                        DodajArt(dr, n1, n2, n3, db, false);
                    }
                    catch { }
                }
            }
            catch {
                throw;
            }
            finally {
                Marshal.ReleaseComObject(mTwr);
                mTwr = null;
            }
        }

        /// <summary>
        /// Builds or completes one ERP document from terminal rows and returns its id, or -1 on
        /// failure. typ selects the document kind, nr_ceny the price source (20 from base config,
        /// 21 from the row, otherwise a level id), and kompletacja updates quantities on an
        /// existing document named nazwaDok.
        /// </summary>
        public override int MakeDok(int typ, int pid_mag, int pid_mag_doc, int nr_ceny, DataTable DT, bool wczytajNowe, bool netto,
            int id_kontrahe, bool kompletacja, string nazwaDok, bool auto, string nazwaTerminala) {
            #region Rezerwacja magazynu
            // Setting MagazynId on the shared session makes every document created below use this
            // warehouse, and the setting stays for later calls.
            SubNV.MagazynId = pid_mag;
            #endregion

            #region Wczytanie konfiguracji pól
            DB mDB = new DB();
            // Returns -1 before any ERP object is created when the local database cannot be
            // opened.
            if (!mDB.OpenDB()) return -1;
            int nr_poleak = mDB.GetNoOfExtraField(1, 0);
            int nr_polebk = mDB.GetNoOfExtraField(2, 0);
            int nr_polegk = mDB.GetNoOfExtraField(3, 0);
            #endregion

            #region Wczytanie nagłówka

            InsERT.SuDokumentyManager mSuDokRepo = SubNV.SuDokumentyManager;
            InsERT.SuDokument mDok = null;
            try {
                // Code 100 is turned into -3, so it creates a PZ document through the switch
                // below.
                if (typ == 100) typ = -3;

                if (kompletacja) {
                    // nazwaDok is passed to Wczytaj to load the existing document; a null result
                    // shows a message and returns -1.
                    mDok = (InsERT.SuDokument)mSuDokRepo.Wczytaj(nazwaDok);
                    if (mDok == null) {
                        System.Windows.Forms.MessageBox.Show("Brak dokumentu: " + nazwaDok);
                        mDB.CloseDB();
                        return -1;
                    }
                }
                else {
                    switch (typ) {
                        case -1: // FZ
                            mDok = SubNV.SuDokumentyManager.DodajFZ();
                            break;
                        case -2: // FS
                            mDok = SubNV.SuDokumentyManager.DodajFS();
                            break;
                        case -27: // MM
                            mDok = SubNV.SuDokumentyManager.DodajMM();
                            break;
                        case -3: // PZ
                            mDok = SubNV.SuDokumentyManager.DodajPZ();
                            break;
                        case -43: // PZv
                            mDok = SubNV.SuDokumentyManager.DodajPZv();
                            break;
                        case -9: // PA
                            mDok = SubNV.SuDokumentyManager.DodajPA();
                            break;
                        case -5: // PW
                            mDok = SubNV.SuDokumentyManager.DodajPW();
                            break;
                        case -6: // RW
                            mDok = SubNV.SuDokumentyManager.DodajRW();
                            break;
                        case -28: // RS
                            mDok = SubNV.SuDokumentyManager.DodajRS();
                            break;
                        case -29: // RZ
                            mDok = SubNV.SuDokumentyManager.DodajRZ();
                            break;
                        case -35: // RR
                            mDok = SubNV.SuDokumentyManager.DodajRR();
                            break;
                        case -4: // WZ
                            mDok = SubNV.SuDokumentyManager.DodajWZ();
                            break;
                        case -45: // WZv
                            mDok = SubNV.SuDokumentyManager.DodajWZv();
                            break;
                        case -7: // ZD
                            mDok = SubNV.SuDokumentyManager.DodajZD();
                            break;
                        case -8: // ZK
                            mDok = SubNV.SuDokumentyManager.DodajZK();
                            break;
                        case -31: // ZW
                            mDok = SubNV.SuDokumentyManager.DodajZW();
                            break;
                        default:
                            // Any code without its own case is passed unchanged to
                            // DodajDokumentDefiniowalny.
                            mDok = SubNV.SuDokumentyManager.DodajDokumentDefiniowalny(typ);
                            break;
                    }
                    // Header settings apply only to new documents; a document loaded for
                    // completion keeps its own net flag, number and price level.
                    mDok.LiczonyOdCenNetto = netto;
                    mDok.NumerOryginalny = nazwaDok;

                    if (id_kontrahe > 0) {
                        try {
                            mDok.KontrahentId = id_kontrahe;
                            mDok.OdbiorcaId = id_kontrahe;
                        }
                        catch {
                        }
                    }
                    // For 20 and 21 the price level comes from the configuration of the base named
                    // in the first row's id_bazy; an empty table or a failed read falls back to
                    // level 0.
                    if (nr_ceny == 20 || nr_ceny == 21) {// cena z bazy lub z pliku
                        try {
                            int id_baza = System.Convert.ToInt32((DT.Rows[0]["id_bazy"]));
                            int ceny = (int)mDB.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + id_baza);
                            mDok.PoziomCenyId = ceny;
                            if (nr_ceny == 20) {
                                // Only source 20 also takes the net/gross flag from the base
                                // configuration, overriding the netto argument; source 21 keeps
                                // netto.
                                bool netto_b = (bool)mDB.GetValueSQL("select cena_netto from konfig_bazy where nr_bazy=" + id_baza);
                                mDok.LiczonyOdCenNetto = netto_b;
                            }
                        }
                        catch {
                            mDok.PoziomCenyId = 0;
                        }
                    }
                    else {
                        mDok.PoziomCenyId = nr_ceny;
                    }
                }
            }
            catch (Exception ex) {
                // On any header failure the local database is closed, the COM objects are
                // released, and -1 is returned before any position is added.
                System.Windows.Forms.MessageBox.Show("Błąd nagłówka dokumentu: " + ex.Message);
                mDB.CloseDB();
                Marshal.ReleaseComObject(mSuDokRepo);
                mSuDokRepo = null;
                if (mDok != null) Marshal.ReleaseComObject(mDok);
                mDok = null;
                return -1;
            }
            #endregion

            #region Girişler ve kontrahent

            // With a contractor, its sales price level replaces whatever level was chosen above.
            if (id_kontrahe > 0) {
                InsERT.KontrahenciManager mKntRepo = SubNV.KontrahenciManager;
                try {
                    InsERT.Kontrahent kontrahent = (InsERT.Kontrahent)mKntRepo.Wczytaj(id_kontrahe);
                    mDok.PoziomCenyId = (int)kontrahent.PoziomCenPrzySprzedazyId;
                    // Resetting nr_ceny to 0 means the price-from-row branch for 21 is skipped for
                    // every position once a contractor's level was loaded.
                    nr_ceny = 0;
                }
                catch {
                }
                finally {
                    Marshal.ReleaseComObject(mKntRepo);
                    mKntRepo = null;
                }
            }
            #endregion

            #region dodawanie pozycji
            bool error_char = false;
            bool error_char_counter = false;
            // The copy is what DodajJesliNowy receives and modifies (pid, cena, nazwa), so the
            // rows of DT being enumerated keep their original values.
            DataTable DT_bufor = DT.Copy();
            foreach (DataRow dr in DT.Rows) {
                string ean = Convert.ToString(dr["ean"]);
                string nazwa = Convert.ToString(dr["nazwa"]);
                InsERT.SuPozycja nowaPoz = null;
                InsERT.Towar towar;
                if (kompletacja) {
                    // GetTowar needs both barcode and name to match exactly; rows with no such
                    // product are skipped.
                    towar = GetTowar(ean, nazwa);
                    if (towar == null)
                        continue;

                    // The positions collection is 1-based, hence Element[i + 1]; only the first
                    // position with the same product takes the row's quantity.
                    for (int i = 0; i < mDok.Pozycje.Liczba; ++i) {
                        try {
                            nowaPoz = (InsERT.SuPozycja)mDok.Pozycje.Element[i + 1];
                            if ((int)nowaPoz.TowarId == (int)towar.Identyfikator) {
                                // An empty quantity counts as 0; Convert.ToDecimal parses with the
                                // current culture.
                                decimal ilosc = Convert.ToDecimal(dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]);
                                nowaPoz.IloscJm = ilosc;
                                break;
                            }
                        }
                        catch {
                        }
                    }
                }
                else {
                    if (wczytajNowe) {
                        // Finds the copied row with the same pid; DodajJesliNowy then creates the
                        // product in the ERP if its barcode is missing.
                        DataRow[] drc = DT_bufor.Select("pid = " + dr["pid"]);
                        DodajJesliNowy(drc[0], nr_poleak, nr_polebk, nr_polegk, mDB, auto);
                    }
                    towar = GetTowar(ean, nazwa);
                    if (towar != null) {
                        int i = (int)towar.Identyfikator;
                        string extra_field1 = "";
                        if (nr_poleak == 29) extra_field1 = dr["pole1"].ToString().Trim();

                        try {
                            #region girisy - dodajem z zerowa ilosc zeby pozniej parowac towary
                            // The position is added by product id with no quantity yet; quantity,
                            // attributes, delivery and price are set on it in the following steps.
                            nowaPoz = (InsERT.SuPozycja)mDok.Pozycje.Dodaj(i);

                            // When Dodaj returns a position for a different product, it is removed
                            // and the position at index Lp minus one is loaded in its place.
                            if ((int)nowaPoz.TowarId != (int)towar.Identyfikator) {
                                int index = (int)nowaPoz.Lp - 1;
                                nowaPoz.Usun();
                                nowaPoz = (InsERT.SuPozycja)mDok.Pozycje.Wczytaj(index);
                            }
                            #endregion
                        }
                        catch (Exception ex) {
                            System.Windows.Forms.MessageBox.Show("Błąd zakładaia pozycji\n\n" + towar.Nazwa + "\n\n" + ex.Message);
                            continue;
                        }
                        //ustawienie wartosci pol uzytkownika
                        SetAttr(nr_poleak, nowaPoz, dr["pole1"].ToString());
                        SetAttr(nr_polebk, nowaPoz, dr["pole2"].ToString());
                        SetAttr(nr_polegk, nowaPoz, dr["pole3"].ToString());
                        //tutaj po prostu wrzucam ilosc
                        decimal ilosc = Convert.ToDecimal(dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]);
                        nowaPoz.IloscJm = ilosc;

                        #region dyspozycja SN
                        // For outgoing types a non-empty supplier code picks the matching
                        // delivery. error_char records that such an allocation was tried,
                        // error_char_counter that one succeeded; if any was tried and none
                        // succeeded in the whole document, it is discarded before saving.
                        if (extra_field1 != "") {
                            if (typ == -2       // FS
                                || typ == -9    // PA
                                || typ == -4    // WZ
                                || typ == -27   // MM
                                || typ == -6    // RW
                                || typ == -29) { // RZ
                                error_char = true;
                                InsERT.SuDostawy mDostawy = nowaPoz.PodajDostepneDostawy();
                                InsERT.Iterator iterator = mDostawy.Dostawy;
                                bool znaleziono_dostawe = false;
                                System.Collections.IEnumerator enu = (System.Collections.IEnumerator)iterator.GetEnumerator();
                                enu.Reset();
                                while (enu.MoveNext()) {
                                    InsERT.SuDostawa mSuDostawa = (InsERT.SuDostawa)enu.Current;
                                    try {
                                        if (mSuDostawa.KodDostawy.ToString() == extra_field1) {
                                            znaleziono_dostawe = true;
                                            // The amount passed to Dysponuj is capped at the
                                            // delivery's stock. Example: 5 requested, 3 in stock,
                                            // 3 allocated; IloscJm set earlier stays 5.
                                            if ((decimal)mSuDostawa.Stan < ilosc) ilosc = (decimal)mSuDostawa.Stan;
                                            try {
                                                nowaPoz.Dysponuj(mSuDostawa.DostawaId, ilosc);
                                                error_char_counter = true;
                                            }
                                            catch (Exception ex) {
                                                System.Windows.Forms.MessageBox.Show("(Sklep Testowy) Błąd dyspozycji towaru: " + towar.Nazwa + "\n\n" + ex.Message);
                                            }
                                            break;
                                        }
                                    }
                                    finally {
                                        Marshal.ReleaseComObject(mSuDostawa);
                                        mSuDostawa = null;
                                    }
                                }
                                // With no delivery carrying that code, the position quantity is
                                // set to 0.
                                if (znaleziono_dostawe == false) nowaPoz.IloscJm = 0;
                                Marshal.ReleaseComObject(iterator);
                                iterator = null;
                                Marshal.ReleaseComObject(mDostawy);
                                mDostawy = null;
                            }
                        }
                        #endregion
                        #region ustawienie ceny
                        // Prices from the row apply only when nr_ceny is still 21. Receipts (PA)
                        // take a net or gross price according to netto; other types take a net
                        // price and ignore errors, while a PA error shows a message and skips to
                        // the next row.
                        if (nr_ceny == 21) {
                            try {
                                if (typ == -9) { // PA
                                    if (netto)
                                        nowaPoz.CenaNettoPrzedRabatem = dr["cena"];
                                    else
                                        nowaPoz.CenaBruttoPrzedRabatem = dr["cena"];
                                }
                                else {
                                    try {
                                        nowaPoz.CenaNettoPrzedRabatem = dr["cena"];
                                    }
                                    catch { }
                                }
                            }
                            catch (Exception ex) {
                                System.Windows.Forms.MessageBox.Show("Błąd ceny\n\n" + dr["cena"] + "\n\n" + ex.Message);
                                continue;
                            }
                        }
                        #endregion
                        #region ustawianie pola uzytkwonika SN
                        // For incoming PZ, FZ and PW the code is stored as the position's delivery
                        // code, the value that the outgoing branch above matches against
                        // KodDostawy.
                        if (extra_field1 != "") { 
                            if (typ == -3 || typ == -1 || typ == -5) { // PZ, FZ, PW
                                nowaPoz.KodDostawy = extra_field1;
                            }                                
                        }
                        #endregion
                    }
                }
                if (nowaPoz != null) Marshal.ReleaseComObject(nowaPoz);
                nowaPoz = null;
                if (towar != null) Marshal.ReleaseComObject(towar);
                towar = null;
            }
            #endregion
            // The local database is closed before saving, so the save steps below use only ERP
            // objects.
            mDB.CloseDB();
            
            #region zapisanie dokumentu
            // Abandons the document without saving and returns -1 when delivery allocation was
            // attempted but failed for every row.
            if (error_char && error_char_counter == false) {
                System.Windows.Forms.MessageBox.Show("Żaden kod dostawcy (SN) nie został znaleziony", title);
                Marshal.ReleaseComObject(mSuDokRepo);
                mSuDokRepo = null;
                Marshal.ReleaseComObject(mDok);
                mDok = null;
                return -1;
            }
            
            // A silent save needs both a contractor and either the setting or the auto flag; save
            // errors are ignored and the id is read afterwards.
            if ((niePokazuj || auto) && id_kontrahe > 0) {
                try {
                    mDok.Zapisz();
                }
                catch {
                }
            }
            else {
                //kompletacja: ustawienie atrybutu dokumentu na 1 i jak sie powiedzie to zapisanie dokumentu i zwrocenie ID dok. 
                //Ustawianie na 1 zablokowuje dokument do momentu wyswietlenia go u uzytkownika, a jak sie nie uda to zwraca blad -1
                if (kompletacja) {
                    try {
                        // The "obbedex1" attribute marks the document as in progress. After
                        // display it is reloaded, and it is saved only if the flag is still "1",
                        // then reset to "0"; any other value returns -1.
                        mDok.set_Atrybut("obbedex1", "1");
                    }
                    catch {
                    }
                    // The document is shown, closed and loaded again by nazwaDok, so the attribute
                    // is read back as it stands in the ERP after the user's changes.
                    try {
                        mDok.Wyswietl(false);
                        mDok.Zamknij();

                        mDok = (InsERT.SuDokument)mSuDokRepo.Wczytaj(nazwaDok);
                    }
                    catch {
                        mDok.Zamknij();
                        return -1;
                    }
                    string tmp = "0";
                    try {
                        tmp = mDok.get_Atrybut("obbedex1").ToString();
                    }
                    catch {
                        mDok.Zamknij();
                        return -1;
                    }
                    // Only a document still flagged "1" is reset to "0" and saved; any other value
                    // closes it and returns -1.
                    if (tmp == "1") {
                        mDok.set_Atrybut("obbedex1", "0");
                        mDok.Zapisz();

                    }
                    else {
                        mDok.Zamknij();
                        return -1;

                    }
                }
                else {
                    // A new document is only displayed here; whether it is saved is left to the
                    // user in the ERP window.
                    mDok.Wyswietl(false);

                }
            }
            // An id that cannot be converted to an int, for example a DBNull, yields -1.
            int tmpInt = -1;
            try {
                tmpInt = Convert.ToInt32(mDok.Identyfikator);
            }
            catch {
                tmpInt = -1;
            }
            mDok.Zamknij();
            Marshal.ReleaseComObject(mSuDokRepo);
            mSuDokRepo = null;
            Marshal.ReleaseComObject(mDok);
            mDok = null;
            return tmpInt;
            #endregion
        }
        /// <summary>
        /// Builds a PW for surpluses and an RW for shortages against the stock in pid_mag. Example:
        /// stock 10 and counted 7 adds 3 to RW; counted 12 adds 2 to PW. Returns the PW id, or -1
        /// when either document has no id.
        /// </summary>
        public override int MakeRWPW(int pid_mag, DataTable DT, int nr_ceny, bool zerujStan, bool wczytajNowe) {
            #region Rezerwacja magazynu
            SubNV.MagazynId = pid_mag;
            #endregion

            #region Wczytanie konfiguracji pól
            DB mDB = new DB();
            if (!mDB.OpenDB()) return -1;
            int nr_poleak = mDB.GetNoOfExtraField(1, 0);
            int nr_polebk = mDB.GetNoOfExtraField(2, 0);
            int nr_polegk = mDB.GetNoOfExtraField(3, 0);
            #endregion

            #region Utworzenie nagłówków dokumentu
            InsERT.SuDokumentyManager mSuDokRepo = SubNV.SuDokumentyManager;
            InsERT.SuDokument mwDok = mSuDokRepo.DodajPW();
            InsERT.SuDokument mrDok = mSuDokRepo.DodajRW();
            // Only the PW is set to net prices; the RW keeps its default.
            mwDok.LiczonyOdCenNetto = true;
            if (nr_ceny == 20 || nr_ceny == 21) {// cena z bazy lub z pliku
                try {
                    int id_baza = System.Convert.ToInt32((DT.Rows[0]["id_bazy"]));
                    int ceny = (int)mDB.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + id_baza);
                    mwDok.PoziomCenyId = ceny;
                    mrDok.PoziomCenyId = ceny;
                }
                catch {
                    mwDok.PoziomCenyId = 0;
                    mrDok.PoziomCenyId = 0;
                }
            }
            else {
                mwDok.PoziomCenyId = nr_ceny;
                mrDok.PoziomCenyId = nr_ceny;
            }
            #endregion

            #region Dodanie pozycji do dokumentów
            ADODB.Recordset rRs = new ADODB.Recordset();
            InsERT.SuPozycja nowaPoz = null;
            DataTable DT_bufor = DT.Copy();
            foreach (DataRow dr in DT.Rows) {
                string ean = Convert.ToString(dr["ean"]);

                if (wczytajNowe) {
                    DodajDokumentDefiniowalnyJesliNowy(DT_bufor.Select("pid = " + dr["pid"])[0], nr_poleak, nr_polebk, nr_polegk, mDB);
                }
                InsERT.TowaryManager mTowRepo = SubNV.TowaryManager;
                // Products are found here by barcode alone through Istnieje and Wczytaj, unlike
                // MakeDok and INWcz, which also require the name to match.
                if (mTowRepo.Istnieje(ean)) {
                    InsERT.Towar mTowar = (InsERT.Towar)mTowRepo.Wczytaj(ean);
                    int i = (int)mTowar.Identyfikator;
                    // Reads the stock of this product in the session's current warehouse from the
                    // first row of tw_Stan.
                    string sql = "select st_Stan from tw_Stan where st_TowId = " + mTowar.Identyfikator + " and st_MagId = " + SubNV.MagazynId;
                    rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 0);
                    decimal stan = Convert.ToDecimal(rRs.Fields["st_Stan"].Value);
                    rRs.Close();
                    decimal ilosc = Convert.ToDecimal(dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]);
                    // A zero difference skips the row before any position is created; a negative
                    // difference is flipped to a positive RW quantity.
                    decimal roznica = ilosc - stan;
                    if (roznica == 0) continue;
                    InsERT.SuPozycje rozPozycje;
                    if (roznica > 0) {
                        rozPozycje = mwDok.Pozycje;
                        nowaPoz = (InsERT.SuPozycja)rozPozycje.Dodaj(i);
                    }
                    else {
                        rozPozycje = mrDok.Pozycje;
                        nowaPoz = (InsERT.SuPozycja)rozPozycje.Dodaj(i);
                        roznica = -roznica;
                    }
                    Marshal.ReleaseComObject(rozPozycje);
                    rozPozycje = null;

                    //ustawienie wartosci pol uzytkownika
                    SetAttr(nr_poleak, nowaPoz, dr["pole1"].ToString());
                    SetAttr(nr_polebk, nowaPoz, dr["pole2"].ToString());
                    SetAttr(nr_polegk, nowaPoz, dr["pole3"].ToString());
                    //tutaj po prostu wrzucam ilosc
                    nowaPoz.IloscJm = roznica;
                    if (nr_ceny == 21) nowaPoz.CenaNettoPrzedRabatem = (dr["cena"].ToString().Trim() == "") ? "0" : dr["cena"];
                }
            }
            #endregion
            mDB.CloseDB();
            // With zerujStan, every product that has stock in the warehouse but no matching
            // terminal row is written off in full on the RW.
            if (zerujStan) {

                String ssql = "select st_TowId, st_Stan, tw_PodstKodKresk, tw_Symbol from tw_Stan " +
                    "INNER JOIN tw__Towar ON st_TowId = tw_Id " +
                    "where st_MagId = " + SubNV.MagazynId;
                rRs.Open(ssql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 0);
                while (!rRs.EOF) {
                    // nie_wczytywac stays true when no terminal row has this barcode, or this
                    // symbol for products without a barcode; only those products go on to the
                    // write-off checks.
                    bool nie_wczytywac = true;
                    string kk = Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value);
                    if (String.IsNullOrEmpty(kk))
                        kk = rRs.Fields["tw_Symbol"].Value.ToString();
                    foreach (DataRow dr_i in DT.Rows) {
                        string ean = Convert.ToString(dr_i["ean"]);
                        if (ean == kk) {
                            nie_wczytywac = false;
                            break;
                        }
                    }
                    if (!nie_wczytywac) {
                        rRs.MoveNext();
                        continue;
                    }
                    decimal stan_mag = Convert.ToDecimal(rRs.Fields["st_Stan"].Value);
                    if (stan_mag == 0) {
                        rRs.MoveNext();
                        continue;
                    }
                    InsERT.TowaryManager mTwRep = SubNV.TowaryManager;
                    InsERT.Towar mTow = (InsERT.Towar)mTwRep.Wczytaj(kk);
                    // Zero stock, inactive products and negative stock are all skipped; only a
                    // positive stock becomes an RW quantity.
                    if (!(bool)mTow.Aktywny) {
                        rRs.MoveNext();
                        continue;
                    }
                    int i = (int)mTow.Identyfikator;
                    if (stan_mag <= 0) {
                        rRs.MoveNext();
                        continue;
                    }
                    Marshal.ReleaseComObject(mTwRep);
                    mTwRep = null;
                    Marshal.ReleaseComObject(mTow);
                    mTow = null;
                    if (stan_mag > 0) {
                        nowaPoz = (InsERT.SuPozycja)mrDok.Pozycje.Dodaj(i);
                        nowaPoz.IloscJm = stan_mag;
                    }
                    rRs.MoveNext();
                }
                rRs.Close();
            }
            #region Zapis dokumentów

            // Both documents are shown to the user, and their ids are read only after the displays
            // return.
            mwDok.Wyswietl(false);
            mrDok.Wyswietl(false);
            int tmpInt = -1;
            try {
                tmpInt = Convert.ToInt32(mwDok.Identyfikator);
            }
            catch {
                tmpInt = -1;
            }
            int tmpInt2 = -1;
            try {
                tmpInt2 = Convert.ToInt32(mrDok.Identyfikator);
            }
            catch {
                tmpInt2 = -1;
            }
            mwDok.Zamknij();
            mrDok.Zamknij();

            Marshal.ReleaseComObject(mSuDokRepo);
            mSuDokRepo = null;
            if (nowaPoz != null)
                Marshal.ReleaseComObject(nowaPoz);
            nowaPoz = null;
            Marshal.ReleaseComObject(mwDok);
            mwDok = null;
            Marshal.ReleaseComObject(mrDok);
            mrDok = null;
            // The RW id is not returned; the caller receives only the PW id, or -1.
            if (tmpInt == -1 || tmpInt2 == -1) return -1;

            //Navireo - najlatwiej zwrocic typ PW
                return tmpInt;
            #endregion
        }
        /// <summary>
        /// Creates a stock-taking document dated today in pid_mag, with each row's quantity as the
        /// actual stock. Prices come from base config (20) or from the row (21), supplier codes
        /// from slot 1 set to 29; positions are recalculated by price level before display. Returns
        /// the document id or -1.
        /// </summary>
        public override int INWcz(int pid_mag, DataTable DT, int nr_ceny, bool wczytajNowe) {
            InsERT.InwentaryzacjaManager mInwRepo = SubNV.InwentaryzacjaManager;
            SubNV.MagazynId = pid_mag;
            // The document is created before the local database is opened, so a failed OpenDB
            // returns -1 after this point.
            InsERT.IWcDokument mDok = mInwRepo.Dodaj(DateTime.Today);

            #region Wczytanie konfiguracji pól
            DB mDB = new DB();
            if (!mDB.OpenDB()) return -1;
            int nr_poleak = mDB.GetNoOfExtraField(1, 0);
            int nr_polebk = mDB.GetNoOfExtraField(2, 0);
            int nr_polegk = mDB.GetNoOfExtraField(3, 0);
            #endregion

            #region Utworzenie nagłówków dokumentu

            // Any value other than 20, including 21, is written directly as the price level id.
            if (nr_ceny == 20)  // cena z bazy
            {
                try {
                    int id_baza = System.Convert.ToInt32((DT.Rows[0]["id_bazy"]));
                    int ceny = (int)mDB.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + id_baza);
                    mDok.PoziomCenyId = ceny;
                }
                catch { }
            }
            else mDok.PoziomCenyId = nr_ceny;
            #endregion

            #region Dodanie pozycji do dokumentów
            
            DataTable DT_bufor = DT.Copy();
            foreach (DataRow dr in DT.Rows) {
                string ean = Convert.ToString(dr["ean"]);
                string nazwa = Convert.ToString(dr["nazwa"]);
                if (wczytajNowe) {
                    DodajJesliNowy(DT_bufor.Select("pid = " + dr["pid"])[0], nr_poleak, nr_polebk, nr_polegk, mDB, false);
                }
                InsERT.Towar towar = GetTowar(ean, nazwa);
                if (towar != null) {
                    int i = (int)towar.Identyfikator;
                    InsERT.IWcPozycja inwPoz;
                    try {
                        // A product that cannot be added to the document is skipped.
                        inwPoz = (InsERT.IWcPozycja)mDok.Pozycje.Dodaj(i);
                    }
                    catch {
                        continue;
                    }
                    inwPoz.StanFaktyczny = Convert.ToDecimal(dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]);

                    #region opcji kodow dostawcy
                    string extra_field1 = "";
                    // Only slot 1 set to 29 carries a supplier code; the trimmed value becomes the
                    // position's delivery code.
                    if (nr_poleak == 29) extra_field1 = dr["pole1"].ToString().Trim();
                    if (extra_field1 != "") {
                        inwPoz.KodDostawy = extra_field1;
                    }
                    #endregion

                    if (nr_ceny == 21)  // Cena z pliku
                    {
                        try {
                            // If the row's price cannot be assigned, the position gets price 0.
                            inwPoz.CenaNetto = dr["cena"];
                        }
                        catch {
						// Error converting
                        inwPoz.CenaNetto= "0";
                        }
                    }
                    Marshal.ReleaseComObject(inwPoz);
                    inwPoz = null;
                    Marshal.ReleaseComObject(towar);
                }
            }
            #endregion
            mDB.CloseDB();
            #region Zapis dokumentów
            try {
                // Recalculation by price level runs before display; an exception from either call
                // returns -1.
                mDok.Pozycje.PrzeliczWedlugPoziomuCen();
                mDok.Wyswietl(false);
            }
            catch { return -1; }

            int tmpInt = -1;
            try {
                tmpInt = Convert.ToInt32(mDok.Identyfikator);
            }
            catch {
                tmpInt = -1;
            }
            mDok.Zamknij();
            Marshal.ReleaseComObject(mInwRepo);
            mInwRepo = null;
            Marshal.ReleaseComObject(mDok);
            mDok = null;
            return tmpInt;
            #endregion
        }

        /// <summary>
        /// Extends the list from CenyGM with special codes -1 to -14 and the 20 and 21 sources that
        /// MakeDok handles. Only DefaultView is sorted: 21, 20, price levels from highest to 0,
        /// then -1 down to -14; the rows keep their insertion order.
        /// </summary>
        public override System.Data.DataTable WszystkieCenyNaDokument() {
            System.Data.DataTable DT;
            DT = CenyGM();
            DT.Rows.Add(-1, "Cena z ostatniej dostawy");
            DT.Rows.Add(-2, "Średnia ważona cena z istniejących dostaw");
            DT.Rows.Add(-3, "Średnia arytmetyczna cena z istniejących dostaw");
            DT.Rows.Add(-4, "Cena z najstarszej, istniejącej dostawy");
            DT.Rows.Add(-5, "Cena z najmłodszej, istniejącej dostawy");
            DT.Rows.Add(-6, "Minimalna cena z istniejących dostaw");
            DT.Rows.Add(-7, "Maksymalna cena z istniejących dostaw");
            DT.Rows.Add(-8, "Minimalna cena dostawy");
            DT.Rows.Add(-9, "Maksymalna cena dostawy");
            DT.Rows.Add(-10, "Ostatnia cena sprzedaży");
            DT.Rows.Add(-11, "Ostatnia cena sprzedaży kontrahenta");
            DT.Rows.Add(-12, "Ostatnia cena zakupu");
            DT.Rows.Add(-13, "Ostatnia cena zakupu kontrahenta");
            DT.Rows.Add(-14, "Ostatnia cena przychodu");
            DT.Rows.Add(20, "Cena domyślna");
            DT.Rows.Add(21, "Cena z kolektora");
            // The sort string uses the pid column name that CenyGM created.
            DT.DefaultView.Sort = "pid desc";
            return DT;
        }
        #endregion

        #region SendToPDA - odczyt danych i wysyłanie na terminal

        /// <summary>
        /// Counts contractors through the ERP collection; on any failure it falls back to counting
        /// the local kontrahenci table, and returns 0 if that also fails.
        /// </summary>
        public override int CountRecordInKontrahe() {
            try {
                InsERT.KontrahenciManager mkntrep = SubNV.KontrahenciManager;
                InsERT.KontrahenciKolekcja kol = mkntrep.OtworzKolekcje(null, null);
                int ile = Convert.ToInt32(kol.Liczba);
                Marshal.ReleaseComObject(mkntrep);
                mkntrep = null;
                Marshal.ReleaseComObject(kol);
                kol = null;
                return ile;
            }
            catch {
                // The local database is opened only on this fallback path.
                DB mDb = new DB();
                mDb.OpenDB();
                try {
                    int no = (int)mDb.GetValueSQL("SELECT COUNT(pid) FROM kontrahenci");
                    mDb.CloseDB();
                    return no;
                }
                catch {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Counts the products the current base configuration would export, using the COUNT form of
        /// MakeQuery; a missing configuration or query error yields 0.
        /// </summary>
        public override int CountRecordInGM(int idBazy) {
            int value = 0;
            ADODB.Recordset rRs = new ADODB.Recordset();
            string sql = MakeQuery(idBazy, true);
            if (sql == string.Empty) return 0;
            try {
                rRs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                value = Convert.ToInt32(rRs.Fields[0].Value);
            }
            catch {

            }
            return value;
        }

        /// <summary>
        /// Shorthand for a query with no extra fields and the price level from konfig_bazy; the
        /// price column name is discarded.
        /// </summary>
        private string MakeQuery(int idBazy, bool Count) {
            string sqa;
            return MakeQuery(idBazy, Count, "", -1, out sqa);
        }

        /// <summary>
        /// Builds the product query from the konfig_bazy row of idBazy: price column, group filter,
        /// warehouse and stock filters, blocked products and empty barcodes. With Count it wraps
        /// the query to count distinct barcodes. Returns an empty string on missing or foreign
        /// config or any error.
        /// </summary>
        private string MakeQuery(int idBazy, bool Count, string fields, int noCeny, out string nazwaCeny) {
            nazwaCeny = "";
            DB mDb = new DB();            
            mDb.OpenDB();
            System.Data.SqlServerCe.SqlCeConnection cnn;
            if (!mDb.OpenDB(out cnn)) return string.Empty;
            int cena;
            string sql_magazyn = "";
            string sql_grupy = "";
            DataRow dr;
            bool wszystkie = false;
            string value, SQL, nazwa;
            try {
                dr = mDb.GetDR("select * from konfig_bazy where nr_bazy=" + idBazy, cnn);
                // When zablokowane is true, blocked products are included; otherwise the
                // tw_Zablokowany = 0 filter is added below.
                wszystkie = (bool)mDb.GetValueSQL("SELECT zablokowane FROM konfig_bazy WHERE nr_bazy = "+idBazy);
            }
            catch (Exception ex) {
                mDb.CloseDB();
                Msg = DateTime.Now + " Błąd odczytu szablonu bazy towarowej: (" + ex.Message + ")";
                return "";
            }
            if (dr == null) return "";
            // The base must have been configured for the ERP database opened at Login; otherwise
            // no query is built.
            if (dr["baza_gm"] as string != nazwaBazy) return "";
            // A noCeny from 0 to 19 overrides the base's level. Example: level 2 in a gross-price
            // base gives the column "tc_CenaBrutto2", also returned through nazwaCeny.
            if (noCeny >= 0 && noCeny < 20) {
                cena = noCeny;
            }
            else {
                cena = (int)dr["cena"];
            }
            value = "";
            if ((bool)dr["cena_netto"]) value = "tc_CenaNetto";
            else value = "tc_CenaBrutto";
            value += cena;
            nazwaCeny = value;
            SQL = "";

            // tw_Symbol is added once, and left out when the extra fields already include it, so
            // it never appears twice in the select list.
            nazwa = fields.Contains("tw_Symbol") ? "" : ",tw_Symbol";

            if (Count) {
                // The count query wraps the grouped inner query and counts its groups, so a
                // product stocked in several warehouses counts once.
                SQL = "SELECT COUNT(ile) AS ile_rec FROM (";
            }
            try {
                //Matching Grupy
                DataTable DTG = mDb.GetDTFromDB("select grupy from konfig_grupy where nr_bazy=" + idBazy, cnn);
                // Configured groups become an OR chain. Example: groups 3 and 7 give " AND
                // (tw_IdGrupa=3 OR tw_IdGrupa=7)"; no rows means no group filter.
                if (DTG.Rows.Count > 0) {
                    sql_grupy += " AND (";
                    for (int i = 0; i < DTG.Rows.Count; i++) {
                        if (i > 0) sql_grupy += " OR ";
                        sql_grupy += "tw_IdGrupa=" + DTG.Rows[i]["grupy"];

                    }
                    sql_grupy += ")";
                }

                //Matching Magazyny
                if (Convert.ToInt32(dr["zrodlo"]) == 0)  // konkretne magazyny
                {
                    // zrodlo 0 means chosen warehouses: stock is joined and summed per product.
                    // Otherwise every product is listed with quantity 0 and no stock join.
                    sql_magazyn = " AND (";
                    DataTable DTM = mDb.GetDTFromDB("select magazyny from konfig_magazyny where nr_bazy=" + idBazy, cnn);
                    for (int i = 0; i < DTM.Rows.Count; i++) {
                        if (i > 0) sql_magazyn += " OR ";
                        sql_magazyn += "st_MagId=" + DTM.Rows[i]["magazyny"];
                    }
                    sql_magazyn += ")";
                    if (Count)  // tworzymy query dla liczenia rekordow
                        SQL += "SELECT count(tw_PodstKodKresk) AS ile FROM  tw__Towar INNER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                    else
                        SQL = SQL +
                        "SELECT tw_Id, tw_PodstKodKresk,tw_Nazwa, SUM(st_Stan) AS Ilosc, " + value + " AS cen " + nazwa + fields +
                        " FROM  tw__Towar INNER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                }
                else { // wszystkie magazyny
                    if (Count)  // tworzymy query dla liczenia rekordow
                        SQL += "SELECT count(tw_PodstKodKresk) AS ile FROM tw__Towar INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                    else
                        SQL = SQL + "SELECT tw_Id, tw_PodstKodKresk,tw_Nazwa, 0 AS Ilosc, " + value + " AS cen " + nazwa + fields + " FROM tw__Towar INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                }
                // tylko_z_ean drops products with an empty barcode; WHERE 1=1 lets every later
                // filter begin with AND.
                if (tylko_z_ean) {
                    SQL += " WHERE tw_PodstKodKresk <> ''";
                } else {
                    SQL += " WHERE 1=1";
                }
                if (!wszystkie)
                    SQL += " AND tw_Zablokowany = 0";
                if (sql_grupy != "")
                    SQL += sql_grupy;
                if (sql_magazyn != "") {
                    //stany
                    if (!((bool)dr["stany_ujemne"] && (bool)dr["stany_zerowe"]) || !(bool)dr["stany_dodatnie"]) {
                        string WARUNEK = "", AND = "";
                        if ((bool)dr["stany_ujemne"])
                            AND += "st_Stan<0";
                        if ((bool)dr["stany_zerowe"]) {
                            if ((bool)dr["stany_ujemne"])
                                AND += " OR st_Stan=0";
                            else
                                AND += "st_Stan=0";
                        }
                        if ((bool)dr["stany_dodatnie"]) {
                            if ((bool)dr["stany_ujemne"] || (bool)dr["stany_zerowe"])
                                AND += " OR st_Stan>0";
                            else
                                AND += "st_Stan>0";
                        }
                        WARUNEK += " AND (" + AND + ") ";
                        SQL += WARUNEK;
                    }
                       

                    SQL += sql_magazyn;

                    // The GROUP BY repeats the select-list expressions; nazwa and fields already
                    // start with commas, and the alias is removed because it is not allowed there.
                    if (Count)
                        SQL += " GROUP BY tw__Towar.tw_PodstKodKresk) AS d";
                    else // the extra fields are grouped by their expressions, without the alias nazwa20
                        SQL = SQL + " GROUP BY tw_Id, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Nazwa, " + value + nazwa + fields.Replace(" AS nazwa20", "");
                }
                else
                    if (Count) {
                        // Without chosen warehouses the list query needs no grouping; only the
                        // count form closes the wrapping subquery here.
                        SQL += " GROUP BY tw__Towar.tw_PodstKodKresk) AS d";
                    }
                return SQL;
            }
            catch {
                return "";
            }
        }

        /// <summary>
        /// Shows the ERP document list with every type, today's or all periods, and
        /// multi-selection. Each selected document is sent to the terminal base through SendDoc,
        /// skipping documents with a stock effect when tylkoOtwarte is set. Returns true when at
        /// least one was sent.
        /// </summary>
        public override bool ShowDocs(bool komplet, bool dzis, bool tylkoOtwarte, int typ, int idMag) {
            int x = 0;
            InsERT.SuDokumentyManager mSuDokRep = null;
            InsERT.SuDokumentyLista mDokList = null;
            try {
                #region utworzenie listy Dokumentów
                mSuDokRep = SubNV.SuDokumentyManager;
                mDokList = mSuDokRep.Wybierz();
                // Casting -1 unchecked sets every bit of the type-option flags, so no document
                // type is filtered out.
                mDokList.FiltrTypOpcje = unchecked((InsERT.FiltrSuDokumentOpcjeEnum)(-1));
                if (dzis) {
                    mDokList.FiltrOkres = InsERT.FiltrOkresEnum.foDzisiaj;
                }
                else {
                    mDokList.FiltrOkres = InsERT.FiltrOkresEnum.foWszystkie;
                }
                mDokList.MultiSelekcja = true;
                mDokList.Wyswietl();

                #endregion
                #region przejechanie utworzonej listy
                InsERT.Iterator iterator = mDokList.ZaznaczoneDokumenty();
                System.Collections.IEnumerator enu = iterator.GetEnumerator();
                enu.Reset();
                while (enu.MoveNext()) {
                    InsERT.SuDokument z = (InsERT.SuDokument)enu.Current;
                    try {
                        // The continue still passes through the finally block, so the skipped
                        // document is released as well.
                        if (tylkoOtwarte && (bool)z.SkutekMagazynowy) {
                            continue;
                        }
                        // The full number is passed as the key that SendDoc loads and stores as
                        // the document name.
                        if (SendDoc(z.NumerPelny.ToString(), komplet)) {
                            x++;
                        }
                    }
                    finally {
                        Marshal.ReleaseComObject(z);
                        z = null;
                    }
                }
            #endregion
            }
            catch {					 
                System.Windows.Forms.MessageBox.Show("Wystąpił problem w połączeniu z Subiekt GT, po zamknięciu aplikacji spróbuj ponownie");
                
            }
            finally {
                if (mSuDokRep != null) {
                    Marshal.ReleaseComObject(mSuDokRep);
                    mSuDokRep = null;
                }
                if (mDokList != null) {
                    Marshal.ReleaseComObject(mDokList);
                    mDokList = null;
                }
            }
            System.Windows.Forms.MessageBox.Show("Pobrano: " + x + " dokumentów z Subiekta");
            if (x > 0) {
                return true;
            }
            else {
                return false;
            }

        }

        /// <summary>
        /// Copies one ERP document into a new ServerTerm base: maps the type, creates the base,
        /// then adds each line's product or increases its quantity, and links its extra barcodes.
        /// Returns false only when the base cannot be created.
        /// </summary>
        private bool SendDoc(string idDoc, bool komplet) {

            InsERT.SuDokumentyManager mSuDokRep = SubNV.SuDokumentyManager;
            InsERT.SuDokument doc = (InsERT.SuDokument)mSuDokRep.Wczytaj(idDoc);
            ServerTerm st = new ServerTerm();
            st.NieWidoczne(NieWidoczny.nieWidocznyTak);
            st.Otworz(null);
            BazyTow bt = st.BazyTow();
            
            // These are the ERP's own type numbers, not the negative codes used in MakeDok; any
            // unlisted type is sent as "PZ".
            switch (doc.Typ) {
                case 1:
                    bt.typ = "FZ";
                    break;
                case 2:
                    bt.typ = "FS";
                    break;
                case 9:
                    bt.typ = "MM";
                    break;
                case 10:
                    bt.typ = "PZ";
                    break;
                case 11:
                    bt.typ = "WZ";
                    break;
                case 12:
                    bt.typ = "PW";
                    break;
                case 13:
                    bt.typ = "RW";
                    break;
                case 14:
                    bt.typ = "ZW";
                    break;
                case 15:
                    bt.typ = "ZD";
                    break;
                case 16:
                    bt.typ = "ZK";
                    break;
                case 21:
                    bt.typ = "PA";
                    break;
                case 29:
                    bt.typ = "IW";
                    break;
                default:
                    bt.typ = "PZ";
                    break;
            }
            // A document without a contractor is sent with contractor id 1.
            int kontrahentId = doc.KontrahentId is System.DBNull ? 1 : Convert.ToInt32(doc.KontrahentId);
            int dokId = Convert.ToInt32(doc.Numer);
            // komplet chooses the collector base kind, otherwise the table kind; the document's
            // Numer is stored alongside its full number.
            if (!bt.Dodaj2(dokId, idDoc, komplet ? RodzajBazyTow.kolektor : RodzajBazyTow.tablica, 
                kontrahentId)) {
                st.Zamknij();
                return false;
            }
            DB db = new DB();
            for (int i = 0; i < doc.Pozycje.Liczba; i++) {
                InsERT.SuPozycja poz = (InsERT.SuPozycja)doc.Pozycje.Element[i + 1];
                InsERT.Towar twr = (InsERT.Towar)SubNV.TowaryManager.Wczytaj(poz.TowarId);
                InsERT.TwKodyKreskowe mKodyKreskowe = twr.KodyKreskowe;
                // Lines whose product has no base barcode are skipped entirely, extra codes
                // included.
                if (twr.KodyKreskowe.Podstawowy.ToString().Trim() == "")
                    continue;
                // db_null marks a product not yet in the base; it is added with the line quantity
                // and card price. A product already present accumulates quantity. Example: two
                // lines of 2 and 3 give 5.
                API_ServerTerm.Towar tw = bt.ZnajdzTowar(twr.KodyKreskowe.Podstawowy.ToString().Trim());
                if (tw.db_null) {
                    string kod = twr.KodyKreskowe.Podstawowy.ToString().Trim();
                    if (!String.IsNullOrEmpty(kod)) {
                        bt.DodajTowar(kod, twr.Nazwa.ToString(), Convert.ToDouble(poz.Ilosc), Convert.ToDouble(twr.CenaKartotekowa), "", "", "");
                    }
                    else {
                        bt.DodajTowar(twr.Symbol.ToString(), twr.Nazwa.ToString(), Convert.ToDouble(poz.Ilosc), Convert.ToDouble(twr.CenaKartotekowa), "", "", "");
                    }
                }
                else {
                    tw.ilosc += Convert.ToDouble(poz.Ilosc);
                    tw.Zmien();
                }
                //Wielo-kody
                InsERT.TwKodyKreskowe kktw = twr.KodyKreskowe;

                // Extra barcodes are read 1-based; each is linked to the untrimmed base barcode,
                // while products are stored under the trimmed barcode.
                for (int j = 0; j < mKodyKreskowe.Liczba; j++) {
                    InsERT.TwKodKreskowy kk = (InsERT.TwKodKreskowy)kktw.Wczytaj(j + 1);
                    bt.DodajDodEan(twr.KodyKreskowe.Podstawowy.ToString(), kk.Kod.ToString());
                    Marshal.ReleaseComObject(kk);
                    kk = null;
                }
                Marshal.ReleaseComObject(poz);
                poz = null;
                Marshal.ReleaseComObject(twr);
                twr = null;
                Marshal.ReleaseComObject(kktw);
                kktw = null;
                Marshal.ReleaseComObject(mKodyKreskowe);
                mKodyKreskowe = null;
            }
            Marshal.ReleaseComObject(mSuDokRep);
            mSuDokRep = null;
            Marshal.ReleaseComObject(doc);
            doc = null;
            st.Zamknij();
            return true;
        }
        #endregion

        #region parametry tworzonej bazy
        /// <summary>
        /// Fills the local types table with the 18 document codes that MakeDok and MakeRWPW accept;
        /// it is skipped when the table already has more than 16 rows, and a failed count also
        /// leads to inserting.
        /// </summary>
        public override void SendType(DB db) {
            try {
                int no = (int)db.GetValueSQL("select count(id) from typy");
                // With 16 or fewer rows all 18 entries are inserted, whether or not some already
                // exist.
                if (no > 16) return;
            }
            catch { }

            InsertTyp("FS", -2, db);
            InsertTyp("FZ", -1, db);
            InsertTyp("IW", -25, db);
            InsertTyp("MM", -27, db);
            InsertTyp("PA", -9, db);
            InsertTyp("PW", -5, db);
            InsertTyp("PZ", -3, db);
            InsertTyp("PZv", -43, db);
            InsertTyp("RR", -35, db);
            InsertTyp("RS", -28, db);
            InsertTyp("RW", -6, db);
            InsertTyp("RZ", -29, db);
            InsertTyp("WZ", -4, db);
            InsertTyp("WZv", -45, db);
            InsertTyp("ZD", -7, db);
            InsertTyp("ZK", -8, db);
            InsertTyp("ZW", -31, db);
            InsertTyp("RW+PW", 101, db);
        }

        /// <summary>
        /// Replaces the local contractor list with every ERP contractor, storing tax number and
        /// symbol together in the nip column.
        /// </summary>
        public override void SendKontrahe(DB db) {
            db.SqlCmd("DELETE FROM kontrahenci");
            InsERT.KontrahenciManager mkntrep = SubNV.KontrahenciManager;
            InsERT.KontrahenciKolekcja kol = mkntrep.OtworzKolekcje(null, null);
            System.Collections.IEnumerator enu = kol.GetEnumerator();
            enu.Reset();
            while (enu.MoveNext()) {
                InsERT.Kontrahent ob = (InsERT.Kontrahent)enu.Current;
                try {
                    string s1 = ob.NIP + ", " + ob.Symbol;
                    // With an empty tax number the leading ", " is cut. Example: NIP "123" and
                    // symbol "ABC" give "123, ABC"; an empty NIP gives "ABC".
                    if (ob.NIP.ToString() == "") s1 = s1.Remove(0, 2);
                    InsertKontrahe(ob.Nazwa.ToString(), s1, (int)ob.Identyfikator, db);
                }
                finally {
                    Marshal.ReleaseComObject(ob);
                    ob = null;
                }
            }
            Marshal.ReleaseComObject(mkntrep);
            mkntrep = null;
            Marshal.ReleaseComObject(kol);
            kol = null;
        }

        /// <summary>
        /// Type names come only from the fixed strings in SendType.
        /// </summary>
        private void InsertTyp(string typ, long id, DB db) {
            db.SqlCmd("INSERT INTO typy (typ, id) VALUES('" + typ + "'," + id + ")");
        }

        /// <summary>
        /// Single quotes are removed from name and tax text before they are written into the SQL
        /// text.
        /// </summary>
        private void InsertKontrahe(string nazwa, string nip, int id, DB db) {
            nazwa = nazwa.Replace("'", "");
            nip = nip.Replace("'", "");
            db.SqlCmd("INSERT INTO kontrahenci (nazwa, nip, id) VALUES('" + nazwa +
                "','" + nip + "'," + id + ")");
        }

        /// <summary>
        /// Assigns numbers 20 to 39 in this order; the switches in GetExtraFieldsSql, GetTwrAttr
        /// and SetAttr rely on the same numbers, so inserting an entry shifts them all.
        /// </summary>
        private void GetOtherFields(Dictionary<int, string> fields) {
            int No = 20;
            fields.Add(No++, "Symbol");
            fields.Add(No++, "Opis");
            fields.Add(No++, "PKWiU");
            fields.Add(No++, "VAT");
            fields.Add(No++, "Jedn.podstawowa");
            fields.Add(No++, "Podstawowy dostawca");
            fields.Add(No++, "Symbol towaru u dostawcy");
            fields.Add(No++, "Grupa towarowa");
            fields.Add(No++, "Uwagi");
            fields.Add(No++, "Kod dostawcy (SN)");
            fields.Add(No++, "JM dodatkowe");
            fields.Add(No++, "Pole1");
            fields.Add(No++, "Pole2");
            fields.Add(No++, "Pole3");
            fields.Add(No++, "Pole4");
            fields.Add(No++, "Pole5");
            fields.Add(No++, "Pole6");
            fields.Add(No++, "Pole7");
            fields.Add(No++, "Pole8");
            fields.Add(No++, "Ostatnie20znakówNazwy");
        }

        /// <summary>
        /// Key 0 means no field. Price levels use pid plus one, so the card price (pid 0) is 1 and
        /// level n is n+1; MakeQuery's noCeny minus one maps back. Example: pid 2 becomes key 3,
        /// which later selects tc_CenaNetto2.
        /// </summary>
        public override void GetAllExtraFields(Dictionary<int, string> field) {
            field.Clear();
            field.Add(0, "");
            DataTable DTprice = new DataTable();
            DTprice = this.CenyGM();
            // CenyGM yields keys from 1 to 11 at most, so they never collide with the keys from 20
            // added next; Dictionary.Add would throw on a duplicate key.
            for (int i = 0; i < DTprice.Rows.Count; i++)
                field.Add((int)DTprice.Rows[i]["pid"] + 1, TextDictionary.GetText("price")
                    + ": " + DTprice.Rows[i]["string"].ToString());
            GetOtherFields(field);
        }

        /// <summary>
        /// Rebuilds the whole dictionary, including an ERP query for price names, on each call; an
        /// unknown number returns an empty string.
        /// </summary>
        public override string GetExtraField(int i) {
            Dictionary<int, string> field = new Dictionary<int, string>();
            GetAllExtraFields(field);
            try {
                return field[i];
            }
            catch {
                return "";
            }
        }

        /// <summary>
        ///  W NV wybierana jest attrybuty tylko z sql select
        /// </summary>
        private bool GetExtraFieldsSql(int i, int idBazy, out string name) {
            // Returns true for price slots 1 to 19, numbers from 100 and the known 20 to 39
            // entries; 0, negatives and 40 to 99 give false. name is set only for plain columns,
            // so 29 and 30 are true with an empty name.
            DB db = new DB();
            int no = db.GetNoOfExtraField(i, idBazy);
            name = "";
            if (no > 0 & no < 20)   // cena
            {
                return true;
            }
            else if (no >= 100) return true;  // NV
            else {
                switch (no) {
                    case 20://"Symbol"
                        name = "tw_Symbol";
                        break;
                    case 21://"Opis"
                        name = "tw_Opis";
                        break;
                    case 22://"PKWiU"
                        name = "tw_PKWiU";
                        break;
                    case 23://"VAT"
                        name = "tw_IdVatSp";
                        break;
                    case 24://"Jedn.podstawowa"
                        name = "tw_JednMiary";
                        break;
                    case 25://"Podstawowy dostawca"
                        name = "tw_IdPodstDostawca";
                        break;
                    case 26://"Symbol towaru u dostawcy"
                        name = "tw_DostSymbol";
                        break;
                    case 27://"Grupa towarowa"
                        name = "tw_IdGrupa";
                        break;
                    case 28://"Uwagi"
                        name = "tw_Uwagi";
                        break;
                    case 29:
                        break;
                    case 30:
                        break;
                    case 31://"Pole1"
                        name = "tw_Pole1";
                        break;
                    case 32://"Pole2"
                        name = "tw_Pole2";
                        break;
                    case 33://"Pole3"
                        name = "tw_Pole3";
                        break;
                    case 34://"Pole4"
                        name = "tw_Pole4";
                        break;
                    case 35://"Pole5"
                        name = "tw_Pole5";
                        break;
                    case 36://"Pole6"
                        name = "tw_Pole6";
                        break;
                    case 37://"Pole7"
                        name = "tw_Pole7";
                        break;
                    case 38://"Pole8"
                        name = "tw_Pole8";
                        break;
                    case 39://"Ostatnie20znakówNazwy"
                        // The alias lets GetFieldName read the value from the recordset and is
                        // removed in MakeQuery's GROUP BY.
                        name = "RIGHT(tw_Nazwa, 20) AS nazwa20";
                        break;
                    default:
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the display value for a slot: a price column queried per product, or a symbol or
        /// name looked up by the id in value for VAT, supplier and group; any other slot returns
        /// value unchanged. The caller's recordset is reused and closed, and any failure yields "".
        /// </summary>
        private string GetTwrAttr(string value, string name, int noExtraField, int TwrId, ADODB.Recordset rRs, ADODB.Connection cnn) {
            bool retrieve = false;
            string SQL = "";
            if (noExtraField > 0 && noExtraField < 20)    // cena
            {
                SQL = "SELECT " + name + " FROM tw__Towar INNER JOIN tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar AND tw__Towar.tw_Id = " + TwrId;
                retrieve = true;
            }
            if (noExtraField == 23)   //vat
            {
                // value is the raw id from the main query; an empty id makes the query fail, so
                // the result is "".
                SQL = "SELECT vat_Symbol FROM sl_StawkaVAT WHERE vat_Id = " + value;
                name = "vat_Symbol";
                retrieve = true;
            }
            if (noExtraField == 25)   //kontrahent
            {
                SQL = "SELECT kh_Symbol FROM kh__Kontrahent WHERE kh_Id = " + value;
                name = "kh_Symbol";
                retrieve = true;
            }

            if (noExtraField == 27)   //grupa tw
            {
                SQL = "SELECT grt_Nazwa FROM sl_GrupaTw WHERE grt_Id = " + value;
                name = "grt_Nazwa";
                retrieve = true;
            }
            // Slots that need no lookup return the value read from the main recordset.
            if (!retrieve) {
                return value;
            }
            string rValue = "";
            try {
                rRs.Open(SQL, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
                rValue = rRs.Fields[name].Value.ToString();
            }
            catch {
            }
            try {
                rRs.Close();
            }
            catch {
            }
            return rValue;
        }

        /// <summary>
        /// Works on either a product or a document position. Products accept symbol, description,
        /// PKWiU, supplier symbol and notes; anything not a product is treated as a position and
        /// accepts only the description. Other slot numbers change nothing.
        /// </summary>
        private void SetAttr<T>(int noExtraField, T towar, string value) {
            if (towar is InsERT.Towar) {
                switch (noExtraField) {
                    case 20://"Symbol"
                        (towar as InsERT.Towar).Symbol = value;
                        break;
                    case 21://"Opis"
                        (towar as InsERT.Towar).Opis = value;
                        break;
                    case 22://"PKWiU"
                        (towar as InsERT.Towar).PKWiU = value;
                        break;
                    case 26://"Symbol towaru u dostawcy"
                        (towar as InsERT.Towar).SymbolUDostawcy = value;
                        break;
                    case 28://"Uwagi"
                        (towar as InsERT.Towar).Uwagi = value;
                        break;
                    default:
                        return;
                }
            }
            else {
                // Every non-product object reaches this branch and is cast with as to a position.
                switch (noExtraField) {
                    case 21://"Opis"
                        (towar as InsERT.SuPozycja).Opis = value;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Looks up the product by exact barcode and name with quotes doubled; when no row matches,
        /// reading tw_Id at EOF throws and null is returned. With several matches the first row is
        /// used.
        /// </summary>
        private InsERT.Towar GetTowar(string ean, string nazwa) {
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = "SELECT tw_Id FROM tw__Towar WHERE tw_PodstKodKresk = '" + EscapeSql(ean) + "' AND tw_Nazwa = '" + EscapeSql(nazwa) + "'";
            rs.Open(sql, SubNV.Baza.Polaczenie, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1);
            InsERT.TowaryManager mTwr = SubNV.TowaryManager;
            try {
                // The id read from the recordset is passed to Wczytaj as the product key.
                InsERT.Towar towar = (InsERT.Towar)mTwr.Wczytaj(rs.Fields["tw_Id"].Value);
                rs.Close();
                return towar;
            }
            catch { return null; }
            finally {
                if (mTwr != null)
                    Marshal.ReleaseComObject(mTwr);
                mTwr = null;
            }
        }

        /// <summary>
        /// Doubles single quotes for SQL text literals and turns null into an empty string.
        /// Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Creates the product only when its barcode is missing from the ERP, filling in a name
        /// from local produkty rows with id 0 or less (otherwise "Towar1") and a price of "0" when
        /// empty, and writing both back into the row passed in.
        /// </summary>
        private void DodajJesliNowy(DataRow dr, int n1, int n2, int n3, DB db, bool auto) {
            InsERT.TowaryManager mTwrRep = SubNV.TowaryManager;
            string ean = dr["ean"].ToString();
            if (!mTwrRep.Istnieje(ean)) {
                dr["pid"] = 0;
                #region nazwa
                string twr_nazwa = "Towar1";
                if (String.IsNullOrEmpty(dr["nazwa"].ToString())) {
                    try {
                        DataRow drDok;
                        drDok = db.GetDR("select nazwa,pid from produkty where id <= 0 and ean='" +
                            EscapeSql(dr["ean"].ToString()) + "'");
                        if (drDok != null) { 
                            twr_nazwa = drDok["nazwa"].ToString();
                            dr["pid"] = drDok["pid"];
                        }
                    }
                    catch {
                        twr_nazwa = "Towar1";
                    }
                }
                else {
                    twr_nazwa = dr["nazwa"].ToString();
                }
                #endregion
                #region cena
                string dbValue = "0";
                try {
                    if (!String.IsNullOrEmpty(dr["cena"].ToString())) {
                        dbValue = Convert.ToString(dr["cena"].ToString());
                    }
                }
                catch { }
                #endregion
                try {
                    dr["cena"] = dbValue;
                    dr["nazwa"] = twr_nazwa;
                    DodajArt(dr, n1, n2, n3, db, auto);
                }
                catch { }
            }
            Marshal.ReleaseComObject(mTwrRep);
            mTwrRep = null;
        }

        /// <summary>
        /// Replaces the local warehouse table with the rows from GetMagazyny, reading its string
        /// and pid columns; a null table leaves the existing rows in place.
        /// </summary>
        public override void SendMagazyny(DB db) {
            DataTable DT = new DataTable();
            DT = GetMagazyny();
            if (DT != null) {
                db.SqlCmd("DELETE FROM magazyny");
                // All inserts run on the shared server connection and are committed together after
                // the loop; a single failing insert is skipped.
                using (SqlCeTransaction cmdTran = DB.serverConn.BeginTransaction()) {
                    using (SqlCeCommand cmd = new SqlCeCommand("", DB.serverConn)) {
                        for (int i = 0; i < DT.Rows.Count; i++) {
                            try {
                                cmd.CommandText = "INSERT INTO magazyny (nazwa,id) VALUES(@nazwa,@value)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@nazwa", DT.Rows[i]["string"].ToString().Replace("'", ""));
                                cmd.Parameters.AddWithValue("@value", DT.Rows[i]["pid"]);
                                cmd.ExecuteNonQuery();
                            }
                            catch { }
                        }
                    }
                    cmdTran.Commit();
                }
            }
        }
        private string GetFieldName(string funWithAS) {
            // The alias for "RIGHT(tw_Nazwa, 20) AS nazwa20"; a plain column name, such as
            // tw_Symbol, comes back unchanged and is read from the recordset as is.
            return GM.GetFieldName(funWithAS, true);
        }
        #endregion

    }
}
