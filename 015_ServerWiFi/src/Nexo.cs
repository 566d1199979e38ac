/*
 * Connects to the business database and serves reading the item catalogue, extra barcodes, unit
 * conversions, price lists, groups, warehouses, users and counterparties, plus saving a PZ
 * document built from incoming items. A single static handle `sfera` is shared by every instance.
 * Logowanie, DajUzytkownikow and ZrobDokument use it after it has been started, and most other
 * readers assume that has already happened. DajTowary builds its SQL with DajSQLTowary and
 * DajPoleDodatkowe from a ParamTowar. It hands each result reader to a callback stored in that
 * ParamTowar. Per-document-type price choices are kept in the static `opcje.cenyDok` cache and in
 * the `ustawienia` table.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using InsERT.Moria.Sfera;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Asortymenty;
using InsERT.Mox.DatabaseAccess;
using InsERT.Moria.ModelDanych;

namespace ServerWiFi
{
    // wspólne rzeczy dla Nexo.Net
    public class Nexo
    {
        /// <summary>
        /// Static so every Nexo instance shares one connection; it stays null until Logowanie or
        /// DajUzytkownikow starts it, and the readers that call PodajObiektTypu or PodajPolaczenie
        /// on it directly expect it to be set by then.
        /// </summary>
        static Uchwyt sfera = null;// połączenie dla Nexo.Net
        /// <summary>
        /// Last login and password passed to Logowanie, kept so a later call with a null user can
        /// log the same operator in again.
        /// </summary>
        static string user1, pasww1;

        // funkcja uruchamia podmiot i zwraca uchwyt połączenia sfery lub null
        static private Uchwyt UruchomSfere()
        {
            try
            {
                DanePolaczenia dane = null;
                // Program.nexo picks a fixed, explicitly given connection; otherwise the
                // connection data is taken from DanePolaczenia.Odbierz().
                if (Program.nexo)
                    dane = DanePolaczenia.Jawne(@"dbserver.example\INSERTGT", "Nexo_Demo_1", true, null, null, false, null, null, null, null, null, null);
                else
                    dane = DanePolaczenia.Odbierz();
                // stwórz menadżer połączeń, tworzy hosta i probuje polączyć dane
                MenedzerPolaczen menedzer = new MenedzerPolaczen();
                // This local shadows the static field; the caller decides whether to store the
                // returned handle.
                Uchwyt sfera = menedzer.Polacz(dane, InsERT.Mox.Product.ProductId.Nexo);
                return sfera;
            }
            catch (Exception ex)
            {
                // On any failure the user sees a message box and null is returned, so Logowanie
                // and DajUzytkownikow will try to start it again on their next call.
                MessageBox.Show("Błąd uruchomienia podmiotu: " + ex.Message);
                return null;
            }
        }

        // funkcja zwraca true jeżeli operator zalogował się poprawnie
        public static bool Logowanie(string user, string haslo)
        {
            // A null user keeps the previously stored credentials, so Logowanie(null, x) re-logs
            // the last operator without the caller knowing the password.
            if(user != null)
            {
                user1 = user;
                pasww1 = haslo;
            }

            // uruchom podmiot 
            if (sfera == null) sfera = UruchomSfere();

            // If starting failed, sfera is still null and the method returns false without showing
            // the password message.
            if (sfera != null) // tylko jak nie było żadnych problemów
            {
                // zaloguj operatora w podmiocie
                if (!sfera.ZalogujOperatora(user1, pasww1))
                {
                    MessageBox.Show("Błędne hasło");
                    return false;
                }
                return true; // hasło dobre, sfer skonfigurowana jest ok
            }
            return false;
        }

        /// <summary>
        /// Returns the Login column of users that are not hidden and are linked to a person, in the
        /// order the database returns them; starts the connection itself if needed.
        /// </summary>
        public List<string> DajUzytkownikow()
        {
            List<string> uzytkownicy = new List<string>();

            if (sfera == null) sfera = UruchomSfere();
            using (SqlConnection connection = sfera.PodajPolaczenie())
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT Id, Nazwa, Login FROM ModelDanychContainer.Uzytkownicy WHERE Ukryty=0 AND NOT Osoba_Id  IS NULL;";
                    connection.Open(); // otwiera połączenie z bazą
                    using (SqlDataReader reader = command.ExecuteReader())
                        // wykonuje zapytanie i zwraca obiekt reader dostarczający wyniki
                    {
                        while (reader.Read()) {
                            // Column index 2 is Login from the SELECT list; Id and Nazwa are read
                            // but not used.
                            uzytkownicy.Add(reader.GetString(2));
                        }
                    }
                    connection.Close();
                }

            return uzytkownicy;
        }

        /// <summary>
        /// Carries both the filters for the item query and the callbacks that consume its readers;
        /// DajTowary, DajWielokody and DajJM each use one callback.
        /// </summary>
        public class ParamTowar
        {
            public int idBazy;
            public bool tylkoEAN;
            public List<int> idGrup;
            /// <summary>
            /// Price code in the same encoding as DajCeny: 1 is the evidential price, 1000000+id
            /// the net and 2000000+id the gross price of price list id. DajSQLTowary rewrites it to
            /// the bare list id.
            /// </summary>
            public int idCeny;
            public bool wgMagow;
            public List<int> idMagow;
            /// <summary>
            /// Stock-sign filters, used only when wgMagow is true; setting none or all three leaves
            /// stock unfiltered.
            /// </summary>
            public bool dodatnie, zerowe, ujemne;
            public bool tylkoPolicz;
            /// <summary>
            /// Output: filled with the item count when tylkoPolicz is true instead of calling
            /// ZalozTowary.
            /// </summary>
            public int ile;
            /// <summary>
            /// Up to three extra column codes handled by DajPoleDodatkowe (price codes,
            /// 3000001–3000005, 4000001–4000002); any other value adds no column.
            /// </summary>
            public int pole1, pole2, pole3;
            /// <summary>
            /// Called with an open reader that is disposed right after the callback returns, so
            /// rows must be consumed inside the callback.
            /// </summary>
            public Action<System.Data.Common.DbDataReader> ZalozTowary;
            public Action<System.Data.Common.DbDataReader> ZalozWielokody;
            public Action<System.Data.Common.DbDataReader> ZalozJM;
        };

        // odczyt danych towarowych
        public bool DajTowary(ParamTowar param)
        {
            // pobierz uchwyt do połączeń z bazą danych
            IDbConnectionFactory connectionFactory = sfera.PodajObiektTypu<IDbConnectionFactory>();

            // zaloguj się do bazy danych
            using (System.Data.Common.DbConnection connection = connectionFactory.CreateConnection(InsERT.Mox.DatabaseAccess.DbConnectionFlags.OpenAuto | InsERT.Mox.DatabaseAccess.DbConnectionFlags.SfPool))
            {
                // Built before the try, so an error in building the query is not caught here and
                // reaches the caller.
                string query = DajSQLTowary(param);
                try
                {
                    using (System.Data.Common.DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        connection.Open();

                        if (param.tylkoPolicz)
                        {
                            // The counting query returns one COUNT value, which SQL Server types
                            // as int, so the cast holds.
                            param.ile = (int)command.ExecuteScalar(); // traktuj wynik jako liczbę
                        }
                        else
                        {
                            using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
                            {
                                // Any exception thrown inside the callback is caught below as well
                                // and reported as a read error.
                                param.ZalozTowary(reader); // zakłada odczytane dane do których ma wskaźnik Action 1
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are not thrown: the timestamped message goes to WiFiServer.Msg and
                    // false tells the caller to stop.
                    WiFiServer.Msg = DateTime.Now + " Błąd odczytu bazy towarowej (" + ex.Message + ")";
                    return false;
                }
            }
            return true;
        }

        // odczyt wielokodów
        public bool DajWielokody(ParamTowar param)
        {
            // pobierz uchwyt do połączeń z bazą danych
            IDbConnectionFactory connectionFactory = sfera.PodajObiektTypu<IDbConnectionFactory>();

            // zaloguj się do bazy danych
            using (System.Data.Common.DbConnection connection = connectionFactory.CreateConnection(InsERT.Mox.DatabaseAccess.DbConnectionFlags.OpenAuto | InsERT.Mox.DatabaseAccess.DbConnectionFlags.SfPool))
            {
                // Pairs a barcode of an item's base unit (C, from A) with every other barcode of
                // the same item (D, from any unit B). It returns the base code, the other code,
                // the unit symbol of B ('' if none) and its multiplier (1 if no conversion row).
                // Example: base code 590… and a box code with factor 12 yield one row: base, box,
                // box symbol, 12.
                string query = "SELECT " +
                    "C.Kod AS ean, " +
                    "D.Kod AS ean_dod, " +
                    "CASE WHEN JednostkiMiar.Symbol IS NULL THEN '' ELSE JednostkiMiar.Symbol END," +
                    "CASE WHEN F.LiczbaJednostkiNadrzednej IS NULL THEN 1 ELSE F.LiczbaJednostkiNadrzednej END " +
                    "FROM ModelDanychContainer.JednostkiMiarAsortymentow A " +
                    "INNER JOIN ModelDanychContainer.JednostkiMiarAsortymentow B ON A.Asortyment_Id = B.Asortyment_Id " +
                    "INNER JOIN ModelDanychContainer.KodyKreskowe C ON C.JednostkaMiaryAsortymentu_Id = A.Id  and A.AsortymentPodstawowej_Id IS NOT NULL " +
                    "INNER JOIN ModelDanychContainer.KodyKreskowe D ON D.JednostkaMiaryAsortymentu_Id = B.Id " +
                    "LEFT JOIN ModelDanychContainer.JednostkiMiar ON JednostkiMiar.Id = B.JednostkaMiary_Id " +
                    "LEFT JOIN ModelDanychContainer.PrzelicznikiJednostekMiarAsortymentu F ON F.JednostkaPodrzedna_Id = B.Id " +
                    "WHERE C.kod <> D.Kod";
                try
                {
                    using (System.Data.Common.DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        connection.Open();

                        using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
                        {
                            param.ZalozWielokody(reader); // zakłada odczytane dane do których ma wskaźnik Action 2
                        }
                    }
                }
                catch (Exception ex)
                {
                    WiFiServer.Msg = DateTime.Now + " Błąd odczytu bazy towarowej (" + ex.Message + ")";
                    return false;
                }
            }
            return true;
        }

        // odczyt JM
        public bool DajJM(ParamTowar param)
        {
            // pobierz uchwyt do połączeń z bazą danych
            IDbConnectionFactory connectionFactory = sfera.PodajObiektTypu<IDbConnectionFactory>();

            // zaloguj się do bazy danych
            using (System.Data.Common.DbConnection connection = connectionFactory.CreateConnection(InsERT.Mox.DatabaseAccess.DbConnectionFlags.OpenAuto | InsERT.Mox.DatabaseAccess.DbConnectionFlags.SfPool))
            {
                // One row per unit conversion: the barcode of the higher unit (B), the symbol of
                // the lower unit (A) and the conversion's LiczbaJednostkiNadrzednej; units without
                // a barcode are dropped by the inner joins.
                string query =
                    "SELECT " +
                    "KodyKreskowe.Kod, " +
                    "JednostkiMiar.Symbol, " +
                    "X.LiczbaJednostkiNadrzednej " +
                    "FROM ModelDanychContainer.PrzelicznikiJednostekMiarAsortymentu X " +
                    "INNER JOIN ModelDanychContainer.JednostkiMiarAsortymentow A ON A.Id = X.JednostkaPodrzedna_Id " +
                    "INNER JOIN ModelDanychContainer.JednostkiMiarAsortymentow B ON B.Id = X.JednostkaNadrzedna_Id " +
                    "INNER JOIN ModelDanychContainer.KodyKreskowe ON KodyKreskowe.JednostkaMiaryAsortymentu_Id = B.Id " +
                    "INNER JOIN ModelDanychContainer.JednostkiMiar ON JednostkiMiar.Id = A.JednostkaMiary_Id ";
                try
                {
                    using (System.Data.Common.DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = query;
                        connection.Open();

                        using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
                        {
                            param.ZalozJM(reader); // zakłada odczytane dane do których ma wskaźnik Action 3
                        }
                    }
                }
                catch (Exception ex)
                {
                    WiFiServer.Msg = DateTime.Now + " Błąd odczytu bazy towarowej (" + ex.Message + ")";
                    return false;
                }
            }
            return true;
        }

        // funkcja zwraca kwerendę SQL na podstawie parametrów
        private string DajSQLTowary(ParamTowar param)
        {
            string query = "";

            // The trailing dot lets the netto/brutto branches append the column name; for code 1
            // the whole value is replaced.
            string cena = "PozycjeCennika.";
            if (param.idCeny == 1) cena = "Asortymenty.CenaEwidencyjna";
            // Example: 1000007 gives PozycjeCennika.CenaNetto and idCeny becomes 7, which the
            // PozycjeCennika join further down uses as Cennik_Id. 2000007 gives CenaBrutto and
            // also 7. Note this changes the caller's ParamTowar.
            if (param.idCeny > 1000000 && param.idCeny < 2000000) { cena += "CenaNetto"; param.idCeny -= 1000000; }
            if (param.idCeny > 2000000) { cena += "CenaBrutto"; param.idCeny -= 2000000; }

            // filtrowanie po grupach
            string where = "";
            // Groups are OR-ed inside one parenthesis, so ids 3 and 5 give " WHERE
            // (Asortymenty.Grupa_Id = 3 OR Asortymenty.Grupa_Id = 5)"; an empty list yields "()".
            if (param.idGrup != null)
            {
                where += " WHERE (";
                for (int i = 0; i < param.idGrup.Count; i++)
                {
                    if (i > 0) where += " OR ";
                    where += "Asortymenty.Grupa_Id = " + param.idGrup[i];
                }
                where += ")";
            }

            //filtrowanie po magazynach
            if (param.idMagow != null)
            {
                // Warehouse ids are OR-ed and AND-ed with the group clause, starting the WHERE
                // only if groups added nothing.
                if (where == "")
                    where = " WHERE (";
                else
                    where += " AND (";
                for (int i = 0; i < param.idMagow.Count; i++)
                {
                    if (i > 0) where += " OR ";
                    where += "StanyMagazynowe.Magazyn_Id = " + param.idMagow[i];
                }
                where += ")";
            }

            // filtrowanie po EAN - tylko z obecnym EANem 
            if (param.tylkoEAN)
            {
                // Keeps only rows where the left-joined barcode exists, i.e. items that have a
                // barcode on their base unit.
                if (where == "")
                    where = " WHERE";
                else
                    where += " AND";
                where += " KodyKreskowe.Kod IS NOT NULL";
            }

            // 2 filtrowanie // zapytanie wewnętrzne // stany dodatnie, ujemne lub zerowe
            string where2 = "";
            // where2 filters on the summed stock, so it can only apply to the outer query over the
            // grouped result Y.
            if (param.wgMagow)
            {
                // The outer test fails only when all three flags are false, the inner one only
                // when all three are true; both cases leave where2 empty. The six lines below
                // cover every mixed combination, e.g. dodatnie and ujemne without zerowe give
                // "Y.ilosc <> 0".
                if(!(param.dodatnie == false && param.zerowe == false) || param.ujemne)
                    if (!(param.dodatnie && param.zerowe) || !param.ujemne) {
                        if (param.dodatnie && !param.zerowe && !param.ujemne) where2 = " Y.ilosc > 0";
                        if (!param.dodatnie && param.zerowe && !param.ujemne) where2 = " Y.ilosc = 0";
                        if (!param.dodatnie && !param.zerowe && param.ujemne) where2 = " Y.ilosc < 0";
                        if (param.dodatnie && param.zerowe && !param.ujemne) where2 = " Y.ilosc >= 0";
                        if (!param.dodatnie && param.zerowe && param.ujemne) where2 = " Y.ilosc <= 0";
                        if (param.dodatnie && !param.zerowe && param.ujemne) where2 = " Y.ilosc <> 0";
                }
            }
            // kolumny
            string select = "";

            // funkcja zakłada pole w zależności od definicji pola dodatkowego i zwraca treść kolumny
            string join = "";
            // Counts output columns: four fixed ones plus one for each extra field
            // DajPoleDodatkowe adds, so after three extra fields x is 7.
            int x = 4;
            select = DajPoleDodatkowe(param.pole1, select, 1, ref join, ref x);
            select = DajPoleDodatkowe(param.pole2, select, 2, ref join, ref x);
            select = DajPoleDodatkowe(param.pole3, select, 3, ref join, ref x);

            // Without warehouses the quantity is a constant 0 so the column set stays the same;
            // with them it is the available quantity minus both reservations, summed over the
            // joined stock rows.
            string col_ilosc;
            if (!param.wgMagow)
                col_ilosc = ",0.000 AS ilosc ";
            else
                col_ilosc = ",SUM(StanyMagazynowe.IloscDostepna - StanyMagazynowe.IloscZarezerwowanaIlosciowo - StanyMagazynowe.IloscZarezerwowanaDostawowo) AS ilosc ";

            // Fixed columns come first: barcode, name, chosen price, symbol, then the extra fields
            // collected above.
            select = String.Format("KodyKreskowe.Kod, Asortymenty.Nazwa, {0}, Asortymenty.Symbol ", cena) + select;

            if (param.tylkoPolicz)
            {
                // Counts distinct items, because the barcode left join can repeat an item once per
                // barcode.
                if(!param.wgMagow)
                    query = "SELECT COUNT(DISTINCT Asortymenty.Id) FROM  ModelDanychContainer.Asortymenty " +
                        "LEFT JOIN ModelDanychContainer.JednostkiMiarAsortymentow ON JednostkiMiarAsortymentow.AsortymentPodstawowej_Id = Asortymenty.Id " +
                        "LEFT JOIN ModelDanychContainer.KodyKreskowe ON KodyKreskowe.JednostkaMiaryAsortymentu_Id = JednostkiMiarAsortymentow.Id" + where;
                else
                {
                    // Sums stock per item in an inner query and counts its rows, so where2 can
                    // filter on the summed quantity before counting.
                    query = "SELECT Asortymenty.Id AS x " + col_ilosc + " FROM ModelDanychContainer.StanyMagazynowe ";
                    query += "INNER JOIN ModelDanychContainer.Asortymenty ON Asortymenty.Id = StanyMagazynowe.Asortyment_Id ";
                    query += "INNER JOIN ModelDanychContainer.JednostkiMiarAsortymentow ON JednostkiMiarAsortymentow.AsortymentPodstawowej_Id = Asortymenty.Id ";
                    query += "LEFT JOIN ModelDanychContainer.KodyKreskowe ON KodyKreskowe.JednostkaMiaryAsortymentu_Id = JednostkiMiarAsortymentow.Id" + where;
                    query += " GROUP BY Asortymenty.Id";
                    query = "SELECT COUNT(Y.x) FROM (" + query + ") AS Y ";
                    if (where2 != "")
                    {
                        query += "WHERE " + where2; // zastosuj warunki na stany magazynowe
                    }
                }
            }
            else
            {
                string pustek = "";
                // Pads missing extra fields with empty columns so every result has the same shape.
                // Example: one extra field makes x 5, adding p2 and p3; none adds p1, p2 and p3.
                for (int i = x; i < 7; i++) pustek += ", '' AS p" + (i - 3);

                // zmień nazwy kolumn na "x1" itd.
                string select2 = "";
                int cnt = 1;
                // Splitting on commas outside parentheses renames every column to x1, x2 and so
                // on, so a column expression such as STR(..., 10, 2) keeps its own commas.
                foreach (string s in Regex.Split(select, @",(?![^(]*\))"))
                {
                    if (select2 != "") select2 += ", ";
                    select2 += s + " AS x" + cnt++;
                }
                // x100 carries the item id, used for ordering the wrapped query and readable by
                // the ZalozTowary callback.
                query += "SELECT " + select2 + pustek + col_ilosc + ", Asortymenty.Id AS x100";

                if (!param.wgMagow)
                {
                    query += " FROM ModelDanychContainer.Asortymenty ";
                }
                else
                {
                    query += " FROM ModelDanychContainer.StanyMagazynowe INNER JOIN ModelDanychContainer.Asortymenty ON Asortymenty.Id = StanyMagazynowe.Asortyment_Id ";
                }
                // Codes above 1 have already been reduced to a price-list id, so this joins that
                // list's rows; items without a row in it are dropped by the inner join.
                if (param.idCeny > 1)
                {
                    query += String.Format("INNER JOIN ModelDanychContainer.PozycjeCennika ON PozycjeCennika.Asortyment_Id = Asortymenty.Id AND PozycjeCennika.Cennik_Id = {0} ", param.idCeny);
                }
                query += String.Format("INNER JOIN ModelDanychContainer.JednostkiMiarAsortymentow ON JednostkiMiarAsortymentow.AsortymentPodstawowej_Id = Asortymenty.Id ");
                // Joins requested by the extra fields (their own price lists under aliases X1–X3,
                // groups, units) must come before the WHERE clause.
                query += join;
                query += String.Format("LEFT JOIN ModelDanychContainer.KodyKreskowe ON KodyKreskowe.JednostkaMiaryAsortymentu_Id = JednostkiMiarAsortymentow.Id");
                query += where + " ";
                // Grouping is needed because of the SUM over warehouses; it repeats the raw column
                // expressions, not the x1… aliases, which are not visible to GROUP BY.
                if (param.wgMagow) query += " GROUP BY Asortymenty.Id, " + select + " ";
                // With a stock filter the ordering moves to the outer query over Y, which sorts by
                // x100, the item id.
                if (where2 == "") query += " ORDER BY Asortymenty.Id";
                // warunki na stany magazynowe w zapytaniu wewnętrznym
                if (where2 != "") query = "SELECT * FROM (" + query + ") AS Y WHERE " + where2 + " ORDER BY Y.x100";
            }

            return query;
        }
        
        // odczyt cenników
        public DataTable DajCeny()
        {
            // Rows are (pid, name) with pid encoded as 1 for the evidential price and 1000000+id
            // or 2000000+id for each price list's net and gross price; DajSQLTowary and
            // DajPoleDodatkowe decode the same scheme.
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", Type.GetType("System.Int32"));
            dt.Columns.Add("string", Type.GetType("System.String"));
            dt.Rows.Add(1, "Cena ewidencyjna");

            IQueryable<Cennik> cenniki = sfera.PodajObiektTypu<InsERT.Moria.CennikiICeny.ICenniki>().Dane.Wszystkie();
            foreach (Cennik c in cenniki)
            {
                // Example: price list 4 adds 1000004 "… (netto)" and 2000004 "… (brutto)".
                dt.Rows.Add(1000000+c.Id, c.PoziomCen.Nazwa + " (netto)");
                dt.Rows.Add(2000000 + c.Id, c.PoziomCen.Nazwa + " (brutto)");
            }
            return dt;
        }

        // odczyt grup towarowych
        public DataTable DajGrupy()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", Type.GetType("System.Int32"));
            dt.Columns.Add("string", Type.GetType("System.String"));
            // Despite the variable name these are item groups; their Id is what ParamTowar.idGrup
            // expects.
            IQueryable<Grupa> cenniki = sfera.PodajObiektTypu<IGrupy>().Dane.Wszystkie();
            foreach (Grupa c in cenniki)
            {
                dt.Rows.Add(c.Id, c.Nazwa);
            }
            return dt;
        }

        // inne pola
        public void GetOtherFields(Dictionary <int, string> fields)
        {
            // Codes must match the switch in DajPoleDodatkowe. Dictionary.Add throws if the
            // caller's dictionary already holds any of these keys.
            int index = 3000001; 
            fields.Add(index++, "Symbol");
            fields.Add(index++, "Opis");
            fields.Add(index++, "PKWiU");
            fields.Add(index++, "Uwagi");
            fields.Add(index++, "Pełna charakterystyka");

            index = 4000001; 
            fields.Add(index++, "Grupa towarowa");
            fields.Add(index++, "JM");

        }
        /// <summary>
        /// Appends one column for extra-field code p to select, adding any join it needs and
        /// incrementing x; nrPola (1–3) gives each price-list join its own alias so two price
        /// fields do not clash.
        /// </summary>
        private string DajPoleDodatkowe(int p, string select, int nrPola, ref string join, ref int x)
        {
            string s = select;

            // ceny
            if (p == 1) // cena ewidencyjna
            {
                s += ",STR(Asortymenty.CenaEwidencyjna, 10, 2)";
                x++;
                return s;
            }
            if (p > 1000000 && p < 2000000) // ceny netto
            {
                // Example: field 2 with code 2000009 reads X2.CenaBrutto from price list 9. STR(…,
                // 10, 2) turns the price into text with two decimals.
                string cn = "X" + nrPola;
                s += String.Format(",STR({0}.CenaNetto, 10, 2)", cn);
                join += String.Format("INNER JOIN ModelDanychContainer.PozycjeCennika {1} ON {1}.Asortyment_Id = Asortymenty.Id AND {1}.Cennik_Id = {0} ", p-1000000, cn);
                x++;
                return s;
            }
            if (p > 2000000 && p < 3000000) // ceny brutto
            {
                string cn = "X" + nrPola;
                s += String.Format(",STR({0}.CenaBrutto, 10, 2)", cn);
                join += String.Format("INNER JOIN ModelDanychContainer.PozycjeCennika {1} ON {1}.Asortyment_Id = Asortymenty.Id AND {1}.Cennik_Id = {0} ", p-2000000, cn);
                x++;
                return s;
            }

            // Codes not listed here, including 0, leave select, join and x unchanged, so the
            // column is filled by padding instead.
            switch (p)
            {
                case 3000001: s += ",Asortymenty.Symbol"; x++;  break;
                case 3000002: s += ",Asortymenty.Opis"; x++; break;
                case 3000003: s += ",Asortymenty.PKWiU"; x++; break;
                case 3000004: s += ",Asortymenty.Uwagi"; x++; break;
                case 3000005: s += ",Asortymenty.PelnaCharakterystyka"; x++; break;

                case 4000001: s += ",Grupy.Nazwa"; join += " LEFT JOIN ModelDanychContainer.Grupy ON Grupy.Id = Asortymenty.Grupa_Id ";  x++; break;
                // An inner join, so items whose base unit has no unit of measure drop out when
                // this field is chosen.
                case 4000002: s += ",JednostkiMiar.Symbol"; join += " INNER JOIN ModelDanychContainer.JednostkiMiar ON JednostkiMiar.Id = JednostkiMiarAsortymentow.JednostkaMiary_Id "; x++; break;
            }

            return s;
        }

        // odczyt magazynów
        public DataTable DajMagazyny()
        {
            // Returns every warehouse as (pid, name), the pid being what ParamTowar.idMagow and
            // GM.Document.id_mag refer to.
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", Type.GetType("System.Int32"));
            dt.Columns.Add("string", Type.GetType("System.String"));
            using (SqlConnection connection = sfera.PodajPolaczenie())
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT Id, Nazwa FROM ModelDanychContainer.Magazyny;";
                    connection.Open(); // otwiera połączenie z bazą
                    using (SqlDataReader reader = command.ExecuteReader())
                        // wykonuje zapytanie i zwraca obiekt reader dostarczający wyniki
                    {
                        while (reader.Read())
                        {
                            dt.Rows.Add(reader.GetInt32(0), reader.GetString(1));
                        }
                    }
                    connection.Close();
                }

            return dt;
        }

        public IQueryable<Podmiot> DajKontrahentow()
        {
            // Returns an unexecuted query over all counterparties; it runs when the caller
            // enumerates it.
            return sfera.PodajObiektTypu<IPodmioty>().Dane.Wszystkie();
        }

        public Dictionary<int, string> DajTypy()
        {
            // Numbered document symbols; DajTypyDoUstawien exposes the symbols as keys for saved
            // price settings.
            Dictionary<int, string> DokumentyMagazynowe = new Dictionary<int, string>();
            DokumentyMagazynowe.Add(1, "PZ");
            DokumentyMagazynowe.Add(2, "PW");
            DokumentyMagazynowe.Add(3, "MP");
            DokumentyMagazynowe.Add(4, "WZ");
            DokumentyMagazynowe.Add(5, "RW");
            DokumentyMagazynowe.Add(6, "MW");
            DokumentyMagazynowe.Add(7, "FS");
            DokumentyMagazynowe.Add(8, "PA");
            DokumentyMagazynowe.Add(9, "FZ");
            DokumentyMagazynowe.Add(10, "ZD");
            DokumentyMagazynowe.Add(11, "ZK");
            return DokumentyMagazynowe;
        }

        // zwraca wynik zakładania dokumentu lub komunikat błędu
        public string ZrobDokument(GM.Document dokument)
        {
            string wynik = "";
            try
            {
                // pobranie magazynu:
                Magazyn magazyn = sfera.PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(p => p.Id == dokument.id_mag).First();

                // A missing counterparty gives null and is passed on, whereas a missing warehouse
                // makes First() throw and returns the error text below.
                Podmiot kontrahent = sfera.PodajObiektTypu<IPodmioty>().Dane.Wszystkie().Where(p => p.Id == dokument.id_kontrah).FirstOrDefault();

                // pobranie pozycji:
                List<nexoDoc.PozycjeDoc> asortymenty = new List<nexoDoc.PozycjeDoc>();
                IAsortymenty iasortymenty = sfera.PodajObiektTypu<IAsortymenty>();

                // Items are looked up by Symbol; an unknown symbol adds a null item, which fails
                // inside nexoDoc when positions are added.
                foreach (GM.DocItem pozycja in dokument.pozycje)
                {
                    Asortyment asortyment = iasortymenty.Dane.Wszystkie().Where(p => p.Symbol == pozycja.symbol).FirstOrDefault();
                    // wpisanie danych do listy odczytanych pozycji do dokumentu:
                    asortymenty.Add(new nexoDoc.PozycjeDoc() { asortyment = asortyment, ilosc = pozycja.ilosc });
                }

                // Dispatches on the document type; the "PZ" case saves an external receipt and
                // returns nexoDoc's result ("ok" or an error text).
                nexoDoc nd = new nexoDoc(sfera);
                switch (dokument.typ)
                {
                    case "PZ": wynik = nd.Doc<InsERT.Moria.Dokumenty.Logistyka.IPrzyjeciaZewnetrzne>(magazyn, kontrahent, asortymenty); break;
                }
            }
            catch (Exception ex)
            {
                // Errors are returned as text rather than thrown, so the caller must inspect the
                // string.
                string info = " Błąd zakładania dokumentu: (" + ex.Message + ")";
                return info;   
            }

            return wynik;
        }

        // funkcje ustawień 

        public List<string> DajTypyDoUstawien()
        {
            // Only the symbols are returned; the numeric keys are dropped.
            Dictionary<int, string> d = DajTypy();
            return d.Select(p => p.Value).ToList();
        }

        public Dictionary<int, string> DajCenyDoUstawien()
        {
            Dictionary<int, string> d = new Dictionary<int,string>();
            DataTable dt = DajCeny();
            d = dt.AsEnumerable().ToDictionary(p => p.Field<int>("pid"), p => p.Field<string>("string"));
            // Key 2 ("Z kolektora") does not collide with DajCeny's codes, which are 1 or above
            // 1000000; sorting then places it right after the evidential price.
            d.Add(2, "Z kolektora");
            return d.OrderBy(p => p.Key).ToDictionary(p => p.Key, p => p.Value);
        }

        public void ZapiszUstawienie(string typDok, int idCeny)
        {
            // Stored under the symbol with a "nexo_" prefix, the same form CzytajUstawienia reads
            // back.
            string nazwa = "nexo_" + typDok;
            Ustawienia ustawienia = new Ustawienia();
            ustawienia.do_ustawien(nazwa, idCeny.ToString());
            opcje.cenyDok[typDok] = idCeny;
        }

        public void CzytajUstawienia(DB db)
        {
            opcje.cenyDok.Clear();
            DataTable wynik = db.GetDTFromDB(String.Format("SELECT * FROM ustawienia WHERE nazwa LIKE 'nexo_%'"));
            // Substring(5) strips the five-character "nexo_" prefix, so "nexo_PZ" becomes key
            // "PZ". The cast needs wartosc to be an int column, and a repeated name would make Add
            // throw.
            foreach (DataRow dr in wynik.Rows) opcje.cenyDok.Add(dr["nazwa"].ToString().Substring(5), (int)dr["wartosc"]);
        }

        public int CzytajUstawienie(string typDok)
        {
            try
            {
                return opcje.cenyDok[typDok];
            }
            catch
            {
                // A type with no saved setting falls back to 1, the evidential price.
                return 1;
            }
        }


        public static class opcje
        {
            /// <summary>
            /// Static, so all Nexo instances share one cache filled by CzytajUstawienia and updated
            /// by ZapiszUstawienie.
            /// </summary>
            public static Dictionary<string, int> cenyDok = new Dictionary<string, int>();
        }
    }
}
