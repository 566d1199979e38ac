/*
 * Connects the application's local SQL Server CE database with an ERP reached through the InsERT
 * COM library. Login creates the session object SubGT, and most other methods use it, both through
 * its managers and through its ADO connection Baza.Polaczenie for raw SQL. In one direction the
 * class copies ERP data into local tables: magazyn, group and price lists, the articles that a
 * base template in konfig_bazy selects through MakeQuery, extra barcodes, serial codes, units,
 * document types, customers and users. In the other it turns collector rows from a DataTable into
 * ERP documents or articles, and ShowDocs hands chosen ERP documents to a terminal database
 * through ServerTerm. Extra fields share one numbering: 1 to 19 are prices and 20 to 41 are
 * article attributes, as GetAllExtraFields lists them. COM objects are released explicitly with
 * Marshal.ReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using InsERT;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using API_ServerTerm;
using ADODB;
using System.Threading;

namespace ServerWiFi
{
    public class SubiektNv2 : GM
    {
        // czesc Navireo
        private InsERT.Navireo SubGT;

        public SubiektNv2()
        {
        	nazwaGM = "Navireo";
        	podzialCen = true;
        	tworzenieDokumentow = true;
        }

        // relogin w przypadku zmiany magazynu zalogowanego
        private bool ReLogin(int idMag)
        {
            // Replays the credentials that Login stored in the base fields, so Login must have run
            // once before. The nazwaAuten flag is turned back into the "true"/"false" string that
            // Login parses.
            return Login(nazwaSerwera, nazwaBazy, nazwaOperatora, hasloOperatora, nazwaUzytkownika, nazwaUzytkownikaHaslo, nazwaAuten ? "true" : "false", idMag);
        }

        /// <summary>
        /// Stores every credential in the base fields before doing anything else, so that ReLogin
        /// can repeat the call later. It then resolves the operator's user id and opens the ERP
        /// session. Any exception inside the outer try, including one from Zaloguj itself, makes it
        /// return false.
        /// </summary>
        public override bool Login(string Serwer, string Baza, string Operator, string OperatorHalso, string Uzytkownik, string UzytkownikHaslo, string AutentykacjaWindows, int idMag)
        {
            nazwaSerwera = Serwer;
            nazwaBazy = Baza;
            nazwaOperatora = Operator;
            hasloOperatora = OperatorHalso;
            nazwaUzytkownika = Uzytkownik;
            nazwaUzytkownikaHaslo = UzytkownikHaslo;

            // The comparison ignores case, so "True" or "TRUE" selects Windows authentication and
            // any other string selects mixed mode. The same choice also decides below whether the
            // lookup connection uses integrated security or the user name and password.
            InsERT.AutentykacjaEnum autoWin = AutentykacjaWindows.ToLower() == "true" ? 
                                  InsERT.AutentykacjaEnum.gtaAutentykacjaWindows : InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
            try
            {
            	// pid uzytkownika
            	SqlConnectionStringBuilder sBuilder = new SqlConnectionStringBuilder();
            	// The lookup connects to the same server and database, with the same credentials,
            	// that are later passed to Zaloguj.
            	sBuilder.DataSource = Serwer;
            	if (autoWin == AutentykacjaEnum.gtaAutentykacjaWindows)
            		sBuilder.IntegratedSecurity = true;
            	else
            	{
            		sBuilder.UserID = Uzytkownik;
            		sBuilder.Password = UzytkownikHaslo;
            	}            	
            	sBuilder.InitialCatalog = Baza;            	
            	// Stays null unless the lookup returns a row; null is passed on to Zaloguj as it
            	// is.
            	int? idUser = null;
            	
                // The lookup needs the ERP's SQL server; where it can't be reached, idUser stays
                // null too and the ERP's own login decides.
                try {
                using (SqlConnection conn = new SqlConnection(sBuilder.ConnectionString)) {
                	conn.Open();                	
                	StringBuilder strQry = new StringBuilder();
                	// Matches the operator name against adr_NazwaPelna, restricted to address type
                	// 15. Only the first row read is used, so when several users match, the one
                	// the server returns first wins.
                	strQry.Append("SELECT uz_Id FROM pd_Uzytkownik LEFT JOIN adr__Ewid ");
                	strQry.Append("ON uz_Id = adr_IdObiektu WHERE adr_NazwaPelna = @adr_NazwaPelna AND adr_TypAdresu = @adr_TypAdresu;");                		
                	using (SqlCommand cmd = new SqlCommand(strQry.ToString(), conn)) {
                		cmd.Parameters.AddWithValue("@adr_NazwaPelna", Operator);
                		cmd.Parameters.AddWithValue("@adr_TypAdresu", 15);
                		using (SqlDataReader reader = cmd.ExecuteReader()) {
                			if (reader.Read()) {
                				idUser = Convert.ToInt32(reader["uz_Id"]);
                			}
                		}
                	}
                	conn.Close();
                }
                } catch (SqlException) { }
                // The ERP login runs after the lookup whether the lookup found a user, found none,
                // or failed with a SqlException.
                SubGT = new Navireo();
                SubGT.Zaloguj(Serwer, autoWin, Uzytkownik, UzytkownikHaslo, Baza, null, null, autoWin, idUser, OperatorHalso);
            }
            catch (Exception) { return false; }
            return true;
        }

        public override void Logout()
        {
            // Waits in a tight loop, without sleeping, until Zajeta reports false, and only then
            // ends the session.
            while (SubGT.Zajeta)
            { }
            SubGT.Zakoncz();
            // After this SubGT is null. MagazynyGM checks for that, but most other methods
            // dereference SubGT directly, so they need a new Login first.
            Marshal.ReleaseComObject(SubGT);
            SubGT = null;
        }

        /// <summary>
        /// Always reports false; in this class the session is assigned only in Login.
        /// </summary>
        public override bool SetSubGT()
        {return false;}

        /// <summary>
        /// Returns null rather than an empty table when no session exists. Each row pairs mag_Id
        /// with "symbol - name", for example "A1 - Hala". Rows with a higher mag_Glowny come first,
        /// then rows are ordered by symbol.
        /// </summary>
        public override DataTable MagazynyGM()
        {
            if (SubGT == null)
                return null;

            DataTable dt = new DataTable();
            dt.Columns.Add("pid", System.Type.GetType("System.Int32"));
            dt.Columns.Add("string", System.Type.GetType("System.String"));

            Recordset subQry = new Recordset();
            string addV = "select mag_Id, mag_Symbol, mag_Nazwa from sl_Magazyn order by mag_Glowny desc, mag_Symbol";
            // Runs on the session's own ADO connection with a static cursor, so EOF and MoveNext
            // walk a fixed snapshot.
            subQry.Open(addV, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockUnspecified, 0);
            while (!subQry.EOF)
            {
                DataRow dr;
                dr = dt.NewRow();
                dr["pid"] = subQry.Fields["mag_Id"].Value;
                dr["string"] = subQry.Fields["mag_Symbol"].Value + " - " + subQry.Fields["mag_Nazwa"].Value;
                dt.Rows.Add(dr);
                subQry.MoveNext();
            }
            subQry.Close();
            return dt;
        }

        /// <summary>
        /// Replaces the local magazyny table with the rows of GetMagazyny, and leaves it untouched
        /// when that returns null. The delete goes through db, but the inserts use the static
        /// DB.serverConn, so that connection must already be open.
        /// </summary>
        public override void SendMagazyny(ServerWiFi.DB db)
        {
            DataTable dt = GetMagazyny();
            if (dt != null)
            {
                db.SqlCmd("DELETE FROM magazyny");
                using (SqlCeTransaction tr = DB.serverConn.BeginTransaction())
                using (SqlCeCommand cmd = new SqlCeCommand("",DB.serverConn))
                {                    
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        try
                        {                            
                            // Single quotes are removed from the name, not doubled, because the
                            // value is spliced into the SQL text. A row that still fails to insert
                            // is skipped silently, and the commit goes ahead with the remaining
                            // rows.
                            cmd.CommandText = "INSERT INTO magazyny (nazwa,id) VALUES('" + dt.Rows[i]["string"].ToString().Replace("'", "") + "'," + dt.Rows[i]["pid"] + ")";
                            cmd.ExecuteNonQuery();
                        }
                        catch { }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Has the same pid/string shape as MagazynyGM, holding grt_Id and grt_Nazwa sorted by
        /// name. Unlike MagazynyGM it does not check SubGT for null.
        /// </summary>
        public override DataTable GrupyGM()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", System.Type.GetType("System.Int32"));
            dt.Columns.Add("string", System.Type.GetType("System.String"));
            Recordset subQry = new Recordset();
            string addV = "select grt_Id, grt_Nazwa from sl_GrupaTw order by grt_Nazwa";
            subQry.Open(addV, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockUnspecified, 1);
            while (!subQry.EOF)
            {
                DataRow dr;
                dr = dt.NewRow();
                dr["pid"] = subQry.Fields["grt_Id"].Value;
                dr["string"] = subQry.Fields["grt_Nazwa"].Value;
                dt.Rows.Add(dr);
                subQry.MoveNext();
            }
            subQry.Close();
            return dt;
        }

        /// <summary>
        /// Builds the price list that the rest of the class relies on. pid 0 and 10 are the fixed
        /// Kartotekowa entries, pid 1 to 9 are the named prices as gross, and pid 11 to 19 are the
        /// same names as net. MakeQuery turns these numbers into tc_CenaBrutto or tc_CenaNetto
        /// columns, so they must stay aligned with those columns.
        /// </summary>
        public override DataTable CenyGM()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", System.Type.GetType("System.Int32"));
            dt.Columns.Add("string", System.Type.GetType("System.String"));
            Recordset subQry = new Recordset();
            string addV = "select twp_NazwaCeny1, twp_NazwaCeny2, twp_NazwaCeny3, twp_NazwaCeny4, twp_NazwaCeny5, twp_NazwaCeny6";
            addV += ",twp_NazwaCeny7, twp_NazwaCeny8, twp_NazwaCeny9, twp_NazwaCeny10 from tw_Parametr";
            // Reads the parameter table; only its first row is used.
            subQry.Open(addV, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockReadOnly, 0);
            DataRow dr;
            dt.NewRow();
            dt.Rows.Add(new Object[] { 0, "Kartotekowa-brutto" });
            // The loop reads select-list positions 0 to 8, that is twp_NazwaCeny1 to
            // twp_NazwaCeny9.
            for (int i = 0; i < 9; i++)
            {
                // get_Collect(i) returns the value at position i of the select list, so i = 0 is
                // twp_NazwaCeny1. A null converts to an empty string and is skipped. A skipped
                // name leaves a gap instead of renumbering: with names only in twp_NazwaCeny1 and
                // twp_NazwaCeny3 the rows are pid 1 and pid 3.
                string nazwa = ((subQry as _Recordset).get_Collect(i)).ToString();
                if (nazwa == "")
                    continue;
                dr = dt.NewRow();
                dr["pid"] = i + 1;
                dr["string"] = nazwa + "-brutto";
                dt.Rows.Add(dr);
            }

            dt.NewRow();
            // The net block repeats the scan with an offset of 11. For example, twp_NazwaCeny2 =
            // "Hurt" gives pid 12 "Hurt-netto".
            dt.Rows.Add(new Object[] { 10, "Kartotekowa-netto" });
            for (int i = 0; i < 9; i++)
            {
                string nazwa = ((subQry as _Recordset).get_Collect(i)).ToString();
                if (nazwa == "")
                    continue;
                dr = dt.NewRow();
                dr["pid"] = i + 11;
                dr["string"] = nazwa + "-netto";
                dt.Rows.Add(dr);
            }
            subQry.Close();
            return dt;
        }

        /// <summary>
        /// Shorthand for a query with no extra columns that uses the template's own price; the
        /// price column name is thrown away.
        /// </summary>
        private string MakeQuery(int idBazy, bool Count)
        {
            string tmp;
            return MakeQuery(idBazy, Count, "", "", -1, out tmp);
        }

        /// <summary>
        /// Builds the SQL run against the ERP for one local base template (nr_bazy = idBazy). It
        /// returns an empty string when the template cannot be read, does not exist, or names a
        /// database other than nazwaBazy. Once those checks pass, nazwaCeny receives the chosen
        /// price column even for count queries, so some callers use the method only to learn that
        /// column name.
        /// </summary>
        private string MakeQuery(int idBazy, bool Count, string fields, string groupBy, int noCeny, out string nazwaCeny)
        {
            nazwaCeny = "";

            DB baza = new DB();
            SqlCeConnection conn;
            if ( !baza.OpenDB(out conn) ) return string.Empty;
            int cena;
            string WhereMag = "";
            string WhereGroup = "";

            DataRow dr;
            bool blok = false;
            // ilosc_dostepna is taken out of the caller's columns because both select lists below
            // already produce a column with that alias; leaving it in would add the column a
            // second time.
            groupBy = groupBy.Replace(",ilosc_dostepna","");
            fields = fields.Replace(",ilosc_dostepna","");
            try
            {
                dr = baza.GetDR("select * from konfig_bazy where nr_bazy=" + idBazy, conn);
                // zablokowane decides whether blocked articles are included. When it is false,
                // tw_Zablokowany = 0 is added to the WHERE clause below.
                blok = (bool)baza.GetValueSQL("SELECT zablokowane FROM konfig_bazy WHERE nr_bazy = " + idBazy, conn);
            }
            catch (Exception e)
            {
                conn.Close();
                WiFiServer.Msg = System.DateTime.Now + " Błąd odczytu szablonu bazy towarowej: (" +e.Message+ ")";
                return "";
            }
            if (dr == null)
                return "";
            // A template built for another ERP database produces no query at all.
            if (dr["baza_gm"] as string != nazwaBazy)
                return "";

            //nr ceny
            if (noCeny >= 0 && noCeny < 20)
            {
                // An explicit price number from 0 to 19 overrides the template. -1, which the
                // two-argument overload passes, means konfig_bazy.cena is used.
                cena = noCeny;
            }
            else
            {
                cena = (int)dr["cena"];
            }
            String nazwa_ceny = "";
            // Number 0 is remapped to 10, so price 0 ends up as tc_CenaNetto0. Below 10 the number
            // picks a gross column; from 10 up, the number minus 10 picks a net column. For
            // example, 3 gives tc_CenaBrutto3 and 12 gives tc_CenaNetto2.
            if (cena == 0) cena = 10;
            if (cena < 10)
            {
                nazwa_ceny = "tc_CenaBrutto";
                nazwa_ceny += cena.ToString();
            }
            else
            {
                nazwa_ceny = "tc_CenaNetto";
                nazwa_ceny += (cena - 10).ToString();
            }
            nazwaCeny = nazwa_ceny;
            string query = "";
            // tw_Symbol is added to the select list and to the GROUP BY unless the caller's
            // columns already contain it. SendArticle reads that column for every row.
            string tmpGroupBy = fields.Contains("tw_Symbol") ? "" : ",tw_Symbol";
            // In count mode the whole query becomes a subquery aliased d, and its rows are
            // counted. The closing parenthesis and the alias are appended together with the GROUP
            // BY at the end.
            if (Count)
                query = "SELECT COUNT(ile) AS ile_rec FROM (";
            try
            {
            	//grupy
                DataTable dt;
                // Each configured group adds an OR term. For example, groups 4 and 7 give " AND
                // (tw_IdGrupa=4 OR tw_IdGrupa=7)". With no rows, no group filter is added and
                // every group passes.
                dt = baza.GetDTFromDB("select grupy from konfig_grupy where nr_bazy="+idBazy, conn);
                if (dt.Rows.Count > 0)
                {
                    WhereGroup += " AND (";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (i > 0)
                            WhereGroup += " OR ";
                        WhereGroup += "tw_IdGrupa=" + dt.Rows[i]["grupy"];
                    }  
                    WhereGroup += ")";                    
                }
                
                // With zrodlo 0, quantities are read from tw_Stan for the configured MagazynId
                // list and summed per article. Any other value takes articles without the stock
                // join and reports zero quantities.
                if ( Convert.ToInt32(dr["zrodlo"]) == 0 ) //Magazyny
                {
                    //magazyny
                    WhereMag = " AND (";
                    // Magazyn ids are combined the same way as groups: ids 1 and 2 give " AND
                    // (st_MagId=1 OR st_MagId=2)".
                    dt = baza.GetDTFromDB("select magazyny from konfig_magazyny where nr_bazy=" + idBazy, conn);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (i > 0)
                            WhereMag += " OR ";
                        WhereMag += "st_MagId=" + dt.Rows[i]["magazyny"];
                    }
                    WhereMag += ")";
                    
                    if (Count)
                        query += "SELECT count(tw_PodstKodKresk) AS ile FROM  tw__Towar INNER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                    else
                        query += "SELECT tw_Id, tw_PodstKodKresk,tw_Nazwa, SUM(st_Stan) AS Ilosc,SUM(st_Stan - st_StanRez) AS ilosc_dostepna, " + nazwa_ceny + " AS cen " + tmpGroupBy + fields + " FROM  tw__Towar INNER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                }
                else //wszystkie
                {
                    if (Count)
                        query += "SELECT count(tw_PodstKodKresk) AS ile FROM tw__Towar INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";
                    else
                        query += "SELECT tw_Id, tw_PodstKodKresk,tw_Nazwa, 0 AS Ilosc, 0 AS ilosc_dostepna," + nazwa_ceny + " AS cen " + tmpGroupBy + fields + " FROM tw__Towar INNER JOIN tw_Cena on tw__Towar.tw_Id = tw_Cena.tc_IdTowar";                            
                }

                // The tylko_z_ean setting drops articles without a basic barcode. The "1=1" in the
                // other branch only lets every following condition start with AND.
                if (WiFiServer.Main.tylko_z_ean)
                {
                    query += " WHERE tw_PodstKodKresk <> ''";
                }
                else
                {
                    query += " WHERE 1=1";
                }

                if (!blok)
                    query += " AND tw_Zablokowany = 0";

                if (WhereGroup != "")
                    query += WhereGroup;

                if (WhereMag != "")
                {
                    string stanyTmp = "";
                    string stanyTmp2 = "";
                    // When not all three stock flags are set, the selected signs are joined with
                    // OR. For example, zerowe and dodatnie give " AND (st_Stan=0 OR st_Stan>0) ".
                    // With all three set, no stock filter is added. The condition applies to each
                    // tw_Stan row before the SUM, not to the summed quantity.
                    if (!((bool)dr["stany_ujemne"] && (bool)dr["stany_zerowe"] && (bool)dr["stany_dodatnie"]))
                    {
                        if ((bool)dr["stany_ujemne"]) stanyTmp2 += "st_Stan<0";
                        if ((bool)dr["stany_zerowe"])
                            if ((bool)dr["stany_ujemne"]) stanyTmp2 += " OR st_Stan=0";
                            else stanyTmp2 += "st_Stan=0";
                        if ((bool)dr["stany_dodatnie"])
                            if ((bool)dr["stany_ujemne"] || (bool)dr["stany_zerowe"]) stanyTmp2 += " OR st_Stan>0";
                            else stanyTmp2 += "st_Stan>0";

                        stanyTmp += " AND (" + stanyTmp2 + ") ";
                    }
                    query += stanyTmp;
                    query += WhereMag;
                    // In list mode the GROUP BY repeats every non-aggregated select column,
                    // including the price column and the extra columns passed as groupBy. SQL
                    // Server requires this alongside the SUM columns.
                    if (Count)
                        query += " GROUP BY tw__Towar.tw_PodstKodKresk) AS d";
                    else
                        query += " GROUP BY tw_Id, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Nazwa, " + nazwa_ceny + tmpGroupBy + groupBy;
                }
                else                
                    if (Count)
                        query += " GROUP BY tw__Towar.tw_PodstKodKresk) AS d";                

                // Without magazyn filtering, list mode has no GROUP BY at all. Count mode still
                // groups by barcode, so the outer COUNT counts distinct barcodes. Any exception
                // while building the query yields an empty string.
                return query;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Copies the articles that a base template selects from the ERP into the local produkty
        /// table under id ID_BAZY. It then rebuilds that base's wielo_kody with extra barcodes and,
        /// depending on the template's extra fields, with serial codes and with units of measure.
        /// It returns false when the local database does not open, when MakeQuery yields nothing,
        /// or on any uncaught exception. On success it stamps bazy.data and reports the article
        /// count in WiFiServer.Msg.
        /// </summary>
        public override bool SendArticle(int ID_BAZY)
        {
            DB baza = new DB();
            SqlCeConnection conn = null;
            Recordset rRs = new Recordset(), rRsDod = new Recordset();
            bool czyMagDokument = false;
            int i = 0;
            try
            {
                if (!baza.OpenDB(out conn)) return false;
                // The connection is also published as the static DB.serverConn, which other
                // methods such as SendMagazyny use.
                DB.serverConn = conn;
                Szablony_baz szablon = new Szablony_baz(ID_BAZY, null, null);
                // noPole1 to noPole3 are the template's extra-field numbers. Numbers 1 to 19 are
                // prices and 20 to 41 are the entries of GetOtherFields; they decide below how
                // each field is filled.
                int noPole1 = szablon.GetNoOfExtraField(1, ID_BAZY);
                int noPole2 = szablon.GetNoOfExtraField(2, ID_BAZY);
                int noPole3 = szablon.GetNoOfExtraField(3, ID_BAZY);

                //podzial a naszak
                string pole1 = "";
                // okN is false when the number has no SQL mapping, such as 0 or 42 to 99. poleN
                // holds a column expression for most numbers from 20 to 41, and stays empty for
                // prices and for 29, 30 and 40.
                bool ok1 = GetExtraFieldsSql(1, ID_BAZY, out pole1);
                string pole2 = "";
                bool ok2 = GetExtraFieldsSql(2, ID_BAZY, out pole2);
                string pole3 = "";
                bool ok3 = GetExtraFieldsSql(3, ID_BAZY, out pole3);
                string findPole1 = GM.GetFieldName(pole1, false);
                string findPole2 = GM.GetFieldName(pole2, false);
                string findPole3 = GM.GetFieldName(pole3, false);
                // polaOrg becomes the comma-prefixed select list of extra columns, and polaFind
                // the matching GROUP BY list built from GetFieldName. For example, pole1 =
                // tw_Opis, an empty pole2 and pole3 = tw_Uwagi give ",tw_Opis,tw_Uwagi".
                string polaOrg = pole1;

                if (pole2 != "")
                    polaOrg = polaOrg + (polaOrg == "" ? "" : ",") + pole2;
                if (pole3 != "")
                    polaOrg = polaOrg + (polaOrg == "" ? "" : ",") + pole3;
                if (polaOrg != "")
                    polaOrg = "," + polaOrg;

                string polaFind = findPole1;
                if (findPole2 != "")
                    polaFind = polaFind + (polaFind == "" ? "" : ",") + findPole2;
                if (findPole3 != "")
                    polaFind = polaFind + (polaFind == "" ? "" : ",") + findPole3;
                if (polaFind != "")
                    polaFind = "," + polaFind;
                
                string nameCena;
                string namePole1 = "";
                string namePole2 = "";
                string namePole3 = "";

                // The main query uses the template's own price. The three extra calls pass the
                // field number minus one only to learn the column of a price-type field: noPole1 =
                // 4 gives namePole1 = tc_CenaBrutto3, and noPole1 = 12 gives tc_CenaNetto1.
                string query = MakeQuery(ID_BAZY, false, polaOrg, polaFind, -1, out nameCena);
                if (noPole1 > 0 && noPole1 < 20)
                    MakeQuery(ID_BAZY, false, "", "", noPole1 - 1, out namePole1);
                if (noPole2 > 0 && noPole2 < 20)
                    MakeQuery(ID_BAZY, false, "", "", noPole2 - 1, out namePole2);
                if (noPole3 > 0 && noPole3 < 20)
                    MakeQuery(ID_BAZY, false, "", "", noPole3 - 1, out namePole3);

                if (query == string.Empty)
                    return false;
                // sprawdzenie czy z dokumentu rozchodu
                int noMag = 0;
                // Field number 29 in the first slot turns on the serial-code export. The magazyn
                // it uses is the single value GetValueSQL returns from konfig_magazyny; null or 0
                // skips that export.
                if (noPole1 == 29)
                {
                    czyMagDokument = true;
                    object tmp = baza.GetValueSQL("select magazyny from konfig_magazyny where nr_bazy=" + ID_BAZY, conn);
                    if (tmp != null && tmp != DBNull.Value)
                        noMag = (int)tmp;
                }

                string query2 = "";

                // The ERP query is opened before the local rows are deleted. A query that fails to
                // open therefore leaves the previous produkty and wielo_kody rows in place.
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                baza.SqlCmd("delete from produkty where id=" + ID_BAZY, conn);
                baza.SqlCmd("delete from wielo_kody where id=" + ID_BAZY, conn);
                // All inserts for the base run in one local transaction that is committed after
                // the last row. A row whose insert fails is skipped without stopping the commit.
                using (SqlCeTransaction tr = conn.BeginTransaction())
                using (SqlCeCommand cmd = new SqlCeCommand("", conn))
                {                    
                    while (!rRs.EOF)
                    {
                        // Barcodes are cut to 50 characters and passed through PolishLetter. Names
                        // lose their single quotes and are also cut to 50 characters.
                        string ean = rRs.Fields["tw_PodstKodKresk"].Value.ToString();
                        string ilosc = rRs.Fields["Ilosc"].Value.ToString();
                        string cena = rRs.Fields["cen"].Value.ToString();
                        if (ean.Length > 50)
                            ean = ean.Substring(0, 50);
                        
                        string name = rRs.Fields["tw_Nazwa"].Value.ToString();
                        name = name.Replace("'", "");
                        if (name.Length > 50)
                            name = name.Substring(0, 50);
                        
                        ean = Import_eksport.IE.PolishLetter(ean);
                        
                        string symbol = rRs.Fields["tw_Symbol"].Value.ToString();
                        // The symbol keeps its quotes, doubled, because it is spliced into the
                        // INSERT below.
                        symbol = symbol.Replace("'", "''");
                        
                        // With kod_jak_pusty_ean set, an article without a barcode is stored under
                        // its tw_Symbol. That value is read raw from the recordset, without the
                        // 50-character cut.
                        if (WiFiServer.Main.kod_jak_pusty_ean)
                        {
                            if (string.IsNullOrEmpty(ean)) ean = rRs.Fields["tw_Symbol"].Value.ToString();
                        }
                        
                        name = Import_eksport.IE.PolishLetter(name);

                        //podzial na szablony

                        string field1 = "";
                        string field2 = "";
                        string field3 = "";
                        int twrId = Convert.ToInt32(rRs.Fields["Tw_Id"].Value);

                        // For a price field (number below 20), poleN is empty, so nothing is read
                        // from the main row. poleN is swapped to the price column only for the
                        // GetTwrAttr call and then cleared, so the next row sees it empty again.
                        // For the other fields the column is read from the row, and GetTwrAttr may
                        // replace it with a looked-up value.
                        if (ok1)
                        {
                            if (pole1 != "")
                                field1 = rRs.Fields[GetFieldName(pole1, true)].Value.ToString();
                            if (noPole1 < 20)
                                pole1 = namePole1;
                            field1 = GetTwrAttr(field1, pole1, noPole1, twrId, rRsDod, SubGT.Baza.Polaczenie);
                            if (noPole1 < 20)
                                pole1 = "";
                        }
                        if (ok2)
                        {
                            if (pole2 != "")
                                field2 = rRs.Fields[GetFieldName(pole2, true)].Value.ToString();
                            if (noPole2 < 20)
                                pole2 = namePole2;
                            field2 = GetTwrAttr(field2, pole2, noPole2, twrId, rRsDod, SubGT.Baza.Polaczenie);
                            if (noPole2 < 20)
                                pole2 = "";
                        }
                        if (ok3)
                        {
                            if (pole3 != "")
                                field3 = rRs.Fields[GetFieldName(pole3, true)].Value.ToString();
                            if (noPole3 < 20)
                                pole3 = namePole3;
                            field3 = GetTwrAttr(field3, pole3, noPole3, twrId, rRsDod, SubGT.Baza.Polaczenie);
                            if (noPole3 < 20)
                                pole3 = "";
                        }
                                                
                        // Quantity and price go in as bare numbers with a decimal comma turned
                        // into a dot, so "12,5" becomes 12.5. The text values are quoted with
                        // their single quotes doubled.
                        cmd.CommandText = "INSERT INTO produkty (ean, nazwa, ilosc, cena, id, pole1, pole2, pole3, symbol) VALUES ('" + ean.Replace("'", "''") + "','" + name + "'," + ilosc.ToString().Replace(",", ".") + "," + cena.Replace(",", ".") + "," + ID_BAZY +
                                          ",'" + field1.Replace("'", "''") + "','" + field2.Replace("'", "''") + "','" + field3.Replace("'", "''") + "','" + symbol + "')";
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                        // DoEvents runs on rows 0, 100, 200 and so on, keeping the window's
                        // message loop alive during a long copy. i also becomes the article count
                        // reported at the end.
                        if (i % 100 == 0) //wyswietla postep prac, ale jest wolniejsze
                            Application.DoEvents();
                        i++;
                        rRs.MoveNext();
                    }
                    rRs.Close();
                    tr.Commit();
                }
                                
                // Extra barcodes are taken for every ERP article, not only those the template
                // selected. They are stored as pairs of basic barcode and extra code, passed as
                // parameters and not truncated.
                query2 = "select tw_PodstKodKresk, kk_Kod FROM tw_KodKreskowy,tw__Towar where tw_Id=kk_IdTowar";
                rRs.Open(query2, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                bool czyMaKodySubiekta;
                int k;
                czyMaKodySubiekta = !rRs.EOF;
                k = 0;
                using (SqlCeTransaction tr = conn.BeginTransaction())
                {
                    using (SqlCeCommand cmd = new SqlCeCommand("", conn))
                    {
                        while (!rRs.EOF)
                        {
                            cmd.CommandText = "INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@ean, @ean_dod, " + ID_BAZY + ")";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value));
                            cmd.Parameters.AddWithValue("@ean_dod", Convert.ToString(rRs.Fields["kk_Kod"].Value));
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch
                            {
                            }
                            rRs.MoveNext();
                            // A 1 ms sleep every 50 rows yields the thread during large copies.
                            if (++k % 50 == 0)
                                Thread.Sleep(1);
                        }
                    }
                    rRs.Close();
                    tr.Commit();
                }

                if (czyMagDokument && noMag > 0)
                {
                    // Serial codes come from document positions with a remaining quantity in the
                    // chosen magazyn. DISTINCT removes duplicate pairs, and each code is stored as
                    // an extra barcode of its article.
                    query2 = "SELECT DISTINCT ob_NumerSeryjny, tw_PodstKodKresk FROM tw__Towar, dok_Pozycja, dok_MagRuch WHERE tw_Id = ob_TowId AND mr_PozId = ob_Id AND ob_NumerSeryjny <> '' AND mr_Pozostalo > 0 AND mr_MagId = " + noMag;
                    rRs.Open(query2, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                    k = 0;
                    using (SqlCeTransaction tr = conn.BeginTransaction())
                    {
                        using (SqlCeCommand cmd = new SqlCeCommand("", conn))
                        {
                            while (!rRs.EOF)
                            {
                                cmd.CommandText = "INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@ean, @ean_dod, " + ID_BAZY + ")";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@ean", Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value));
                                cmd.Parameters.AddWithValue("@ean_dod", Convert.ToString(rRs.Fields["ob_NumerSeryjny"].Value));
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                                rRs.MoveNext();
                                if (++k % 50 == 0)
                                    Thread.Sleep(1);
                            }
                        }
                        rRs.Close();
                        tr.Commit();
                    }
                }

                // jednostki miary
                if (noPole1 == 30 || noPole2 == 30 || noPole3 == 30)
                {
                    // Field 30 in any slot rebuilds the jm table. The whole table is cleared, not
                    // only this base's rows. These inserts have no transaction and no per-row try,
                    // so one failing insert ends the method in the catch below.
                    baza.SqlCmd("DELETE FROM jm");
                    // pierwsza jm
                    query = "SELECT tw_PodstKodKresk, tw_Symbol, tw_JednMiary FROM  tw__Towar ";
                    rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

                    using (SqlCeCommand cmd = new SqlCeCommand("",conn))
                    {
                        while (!rRs.EOF)
                        {
                            string tmpE = rRs.Fields["tw_PodstKodKresk"].Value.ToString();
                            tmpE = tmpE.Length > 50 ? tmpE.Substring(0, 50) : tmpE;
                            tmpE = Import_eksport.IE.PolishLetter(tmpE);
                            // Each article's base unit is stored with multiplier 1, keyed by
                            // barcode, or by tw_Symbol when the barcode is empty.
                            if (string.IsNullOrEmpty(tmpE)) tmpE = rRs.Fields["tw_Symbol"].Value.ToString();

                            cmd.CommandText = "INSERT INTO jm (ean, nazwa, mnoznik) VALUES (@ean, @nazwa,1)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", tmpE);
                            cmd.Parameters.AddWithValue("@nazwa", Convert.ToString(rRs.Fields["tw_JednMiary"].Value));
                            cmd.ExecuteNonQuery();
                            rRs.MoveNext();
                            if (++k % 50 == 0)
                                Thread.Sleep(1);
                        }
                    }
                    rRs.Close();

                    // pozostale jm
                    query = "SELECT tw_PodstKodKresk, tw_Symbol, jm_IdJednMiary, jm_Przelicznik FROM  tw__Towar, tw_JednMiary WHERE tw_Id = jm_IdTowar";
                    rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

                    using (SqlCeCommand cmd = new SqlCeCommand("",conn))
                    {
                        while (!rRs.EOF)
                        {
                            string tmpE = rRs.Fields["tw_PodstKodKresk"].Value.ToString();
                            tmpE = tmpE.Length > 50 ? tmpE.Substring(0, 50) : tmpE;
                            tmpE = Import_eksport.IE.PolishLetter(tmpE);
                            if (string.IsNullOrEmpty(tmpE)) tmpE = rRs.Fields["tw_Symbol"].Value.ToString();

                            // Extra units carry jm_Przelicznik as the multiplier, spliced into the
                            // SQL as text, and jm_IdJednMiary goes into the nazwa column.
                            cmd.CommandText = "INSERT INTO jm (ean, nazwa, mnoznik) VALUES (@ean, @nazwa, " + rRs.Fields["jm_Przelicznik"].Value + ")";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@ean", tmpE);
                            cmd.Parameters.AddWithValue("@nazwa", Convert.ToString(rRs.Fields["jm_IdJednMiary"].Value));
                            cmd.ExecuteNonQuery();
                            rRs.MoveNext();
                            if (++k % 50 == 0)
                                Thread.Sleep(1);
                        }
                    }
                    rRs.Close();
                }

                // The timestamp is written only after every earlier step has succeeded.
                baza.SqlCmd("UPDATE bazy SET data='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE id=" + ID_BAZY, conn);
            }
            catch (Exception e)
            {
                // On any failure the local connection and the recordset are closed, and the
                // message carries the exception text. Rows already deleted or committed stay that
                // way.
                if (conn != null) conn.Close();
                try { rRs.Close(); } catch { }
                WiFiServer.Msg = System.DateTime.Now + " Błąd zapisu do bazy towarowej z Subiekt GT: (" + e.Message + ")";
                return false;
            }
            conn.Close();
            // i counts the rows read from the main query, including rows whose insert failed.
            WiFiServer.Msg = System.DateTime.Now + " Przepisano z Subiekt GT do bazy " + Properties.Resources.Title + " towarów: " + i;
            WiFiServer.Main.RefreshGridBazy = true;
            return true;
        }

        /// <summary>
        /// Registers the non-price extra fields at keys 20 to 41. Templates store these keys, and
        /// GetExtraFieldsSql, GetTwrAttr and SetAttr match them by number, so the order of these
        /// lines must not change.
        /// </summary>
        private void GetOtherFields(Dictionary<int, string> field)
        {
            // dodatkowe dostepne do wyboru pola
            int i = 20;
            field.Add(i++, "Symbol");
            field.Add(i++, "Opis");
            field.Add(i++, "PKWiU");
            field.Add(i++, "VAT");
            field.Add(i++, "Jedn.podstawowa");
            field.Add(i++, "Podstawowy dostawca");
            field.Add(i++, "Symbol towaru u dostawcy");
            field.Add(i++, "Grupa towarowa");
            field.Add(i++, "Uwagi");
            field.Add(i++, "Kod dostawcy (SN)");
            field.Add(i++, "JM dodatkowe");
            field.Add(i++, "Pole1");
            field.Add(i++, "Pole2");
            field.Add(i++, "Pole3");
            field.Add(i++, "Pole4");
            field.Add(i++, "Pole5");
            field.Add(i++, "Pole6");
            field.Add(i++, "Pole7");
            field.Add(i++, "Pole8");
            field.Add(i++, "Ostatnie20znakówNazwy");
            field.Add(i++, "Ostatnia cena zakupu");
            field.Add(i++, "Ilość dostępna");
        }

        /// <summary>
        /// Key 0 is the empty choice. Each price from CenyGM follows at its pid plus one, so pid 0
        /// goes to key 1 and pid 12 to key 13. The fields of GetOtherFields come last. Price names
        /// are read from the ERP on every call.
        /// </summary>
        public override void GetAllExtraFields(Dictionary<int, string> field)
        {
            field.Clear();
            field.Add(0, "");
            DataTable dt = new DataTable();
            //pobieranie nazw cen, żeby zawsze byli aktualne
            dt = CenyGM();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The loop stops at the twentieth row. That row is pid 19, whose key 20 would
                // collide with "Symbol" from GetOtherFields and make Dictionary.Add throw.
                if (i == 19)
                {
                    // jest 20 rekordow w base, wiecej nie wolno dodawac, chociaz podana jest ilosc dowolna
                    break;
                }
                field.Add((int)dt.Rows[i]["pid"] + 1,
                          TextDictionary.GetText("price") + ": " + dt.Rows[i]["string"].ToString());
            }
            GetOtherFields(field);
        }

        /// <summary>
        /// Builds the full dictionary on every call, which includes an ERP query through CenyGM.
        /// Numbers without an entry return an empty string.
        /// </summary>
        public override string GetExtraField(int i)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            GetAllExtraFields(dic);
            try
            {
                return dic[i];
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a template's extra-field number to the column expression the main query should
        /// select. It returns true with an empty name for prices (1 to 19), for 100 and up, and for
        /// 29, 30 and 40, whose values are produced elsewhere. It returns false for 0, negative
        /// numbers and every other unlisted number.
        /// </summary>
        private bool GetExtraFieldsSql(int i, int idBazy, out string name)
        {
            Szablony_baz szablon = new Szablony_baz(idBazy, null, null);
            int noExtraField = szablon.GetNoOfExtraField(i, idBazy);
            name = "";
            if (noExtraField > 0 & noExtraField < 20)
            {
            }
            else if (noExtraField >= 100)
            {
                //nie pobieramy
            }
            else
                switch (noExtraField)
                {
                    case 20:
                        name = "tw_Symbol";
                        break;
                    case 21:
                        name = "tw_Opis";
                        break;
                    case 22:
                        name = "tw_PKWiU";
                        break;
                    case 23:
                        // tw_IdVatSp, tw_IdPodstDostawca and tw_IdGrupa are ids; GetTwrAttr later
                        // turns them into vat_Symbol, kh_Symbol and grt_Nazwa.
                        name = "tw_IdVatSp";
                        break;
                    case 24:
                        name = "tw_JednMiary";
                        break;
                    case 25:
                        name = "tw_IdPodstDostawca";
                        break;
                    case 26:
                        name = "tw_DostSymbol";
                        break;
                    case 27:
                        name = "tw_IdGrupa";
                        break;
                    case 28:
                        name = "tw_Uwagi";
                        break;
                    case 29:
                        //KodySN
                        //nie odczytuje!
                        break;
                    case 30:
                        //JM dodatkowe
                        //nie odczytuje!
                        break;
                    case 31:
                        name = "tw_Pole1";
                        break;
                    case 32:
                        name = "tw_Pole2";
                        break;
                    case 33:
                        name = "tw_Pole3";
                        break;
                    case 34:
                        name = "tw_Pole4";
                        break;
                    case 35:
                        name = "tw_Pole5";
                        break;
                    case 36:
                        name = "tw_Pole6";
                        break;
                    case 37:
                        name = "tw_Pole7";
                        break;
                    case 38:
                        name = "tw_Pole8";
                        break;
                    case 39:
                        // Carries its own alias, so here the select expression and the recordset
                        // field name differ.
                        name = "RIGHT(tw_Nazwa, 20) AS nazwa20";
                        break;
                    case 40:
                        break;
                    case 41:
                        // ilosc_dostepna is already part of the main select; MakeQuery strips it
                        // from the extra column lists.
                        name = "ilosc_dostepna";
                        break;
                    default:
                        return false;
                }
            return true;
        }

        // zwraca wartosc dodatkowego pola ze słownika towarow
        private string GetTwrAttr(string value, string name, int noExtraField, int TwrId, Recordset rRs, ADODB.Connection cnn)
        {
            bool next = false;
            string qry = "";
            // cena
            if (noExtraField > 0 && noExtraField < 20)
            {
                // For prices, name must already hold the column name; callers set it from
                // MakeQuery just before the call.
                qry = "SELECT " + name + " FROM tw__Towar INNER JOIN tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar AND tw__Towar.tw_Id = " + TwrId;
                next = true;
            }
            // vat
            if (noExtraField == 23)
            {
                // value is spliced in unquoted, so an empty id makes the statement fail. The catch
                // below then leaves the result empty.
                qry = "SELECT vat_Symbol FROM sl_StawkaVAT WHERE vat_Id = " + value;
                name = "vat_Symbol";
                next = true;
            }
            //Podstawowy dostawca
            if (noExtraField == 25)
            {
                qry = "SELECT kh_Symbol FROM kh__Kontrahent WHERE kh_Id = " + value;
                name = "kh_Symbol";
                next = true;
            }
            //grupa
            if (noExtraField == 27)
            {
                qry = "SELECT grt_Nazwa FROM sl_GrupaTw WHERE grt_Id = " + value;
                name = "grt_Nazwa";
                next = true;
            }
            //ostatnia cena zakupu
            if (noExtraField == 40)
            {
                qry = "SELECT TOP 1 ob_CenaNetto FROM dok_pozycja, dok__Dokument WHERE ob_DokHanId = dok_Id AND dok_Typ = 1 AND ob_TowId = " + TwrId + " ORDER BY ob_Id DESC";
                name = "ob_CenaNetto";
                next = true;
            }
            if (!next)
            {
                if (value.Length > 50)
                    value = value.Substring(0, 50);                
                return value;
            }
            string tmp = "";
            try
            {
                // rRs is the caller's reusable recordset. It is closed afterwards in a separate
                // try, because Open may have failed and left it closed.
                rRs.Open(qry, cnn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                if (noExtraField > 0 && noExtraField < 20)
                {
                    // Prices are cast to decimal and formatted with N2 in the current culture.
                    // Under the invariant culture, 1234.5 becomes "1,234.50".
                    tmp = ((decimal)rRs.Fields[name].Value).ToString("N2");
                }
                else
                {
                    tmp = rRs.Fields[name].Value.ToString();
                }
                // An empty result or a failed query leaves tmp empty. Results are also cut to 50
                // characters.
                if (tmp.Length > 50)
                    tmp = tmp.Substring(0, 50);
            }
            catch
            {
            }
            try
            {
                rRs.Close();
            }
            catch
            {
            }
            return tmp;
        }

        //ustawia pole w towarach i pozycji dokumentu
        private void SetAttr<T>(int noExtraField, T towar, string value)
        {
            if (towar is InsERT.Towar)
            {
                switch (noExtraField)
                {
                    case 20:
                        (towar as InsERT.Towar).Symbol = value;
                        break;
                    case 21:
                        (towar as InsERT.Towar).Opis = value;
                        break;
                    case 22:
                        (towar as InsERT.Towar).PKWiU = value;
                        break;
                    case 26:
                        (towar as InsERT.Towar).SymbolUDostawcy = value;
                        break;
                    case 28:
                        (towar as InsERT.Towar).Uwagi = value;
                        break;
                }
            }
            else
            {
                switch (noExtraField)
                {
                    case 21:
                        (towar as InsERT.SuPozycja).Opis = value;
                        break;
                }

            }
        }

        // znajduje towar w bazie danych (po kodzie kreskowym, symbolu lub nazwie) i zwraca go w formie odpowiedniego obiektu
        private InsERT.Towar GetTowar(string ean, string nazwa, string symbol)
        {
            Recordset rRs = new Recordset();
            InsERT.TowaryManager TowarMan = SubGT.TowaryManager;
            // Quotes are doubled because ean is spliced into the queries below; a null ean is
            // treated as empty.
            string eanSql = (ean ?? "").Replace("'", "''");
            // po symbolu 
            if (!string.IsNullOrEmpty(symbol))
            {
                // A symbol match wins outright. If the symbol query is empty or loading fails, the
                // search falls through to the barcode. TowarMan is released either way and fetched
                // again when needed.
                try
                {
                    try
                    {
                        string query2 = "SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = '" + symbol.Replace("'", "''") + "'";
                        rRs.Open(query2, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                        InsERT.Towar tow = (InsERT.Towar)TowarMan.Wczytaj(rRs.Fields["tw_Id"].Value);
                        rRs.Close();
                        return tow;
                    }
                    catch
                    {
                        rRs.Close();
                    }
                }
                finally
                {
                    Marshal.ReleaseComObject(TowarMan);
                    TowarMan = null;
                }
            }
            // najpierw po ean
            string query = "SELECT tw_Id FROM tw__Towar WHERE tw_PodstKodKresk = '" + eanSql + "'";
            rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
            // MoveNext on an empty recordset throws, because it already starts at EOF, so the
            // catch means no barcode match. After one successful MoveNext, EOF tells the cases
            // apart: true means exactly one row, false means at least two.
            try
            {
                // czy znaleziono
                rRs.MoveNext();
            }
            catch
            {
                rRs.Close();
                // nie znaleziono po ean to szukamy po symbolu
                query = "SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = '" + eanSql + "'";
                // The barcode text is also tried as a symbol. An empty result here ends the search
                // with null.
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                try
                {
                    // czy znaleziono
                    rRs.MoveNext();
                }
                catch
                {
                    rRs.Close();
                    return null;
                }
            }
            // Exactly one row matched: the cursor steps back to it and the article is loaded.
            if (rRs.EOF)
            {
                TowarMan = SubGT.TowaryManager;
                try
                {
                    rRs.MovePrevious();
                    InsERT.Towar tow = (InsERT.Towar)TowarMan.Wczytaj(rRs.Fields["tw_Id"].Value);
                    rRs.Close();
                    return tow;
                }
                catch
                {
                    rRs.Close();
                    return null;
                }
                finally
                {
                    Marshal.ReleaseComObject(TowarMan);
                    TowarMan = null;
                }
            }
            // Several articles share the barcode, so the one with the same name is taken; if
            // several have that name, the first row returned wins. If none matches, the loop
            // retries once with "Towar1" and then returns null.
            rRs.Close();
            // kilka towarów z tym samym ean, czyli tolerancja na ilosc, bez nazwy
            while (true)
            {
                query = "SELECT tw_Id FROM tw__Towar WHERE tw_PodstKodKresk = '" + eanSql + "' AND tw_Nazwa = '" + (nazwa ?? "").Replace("'", "''") + "'";
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                TowarMan = SubGT.TowaryManager;
                try
                {
                    // znaleziono towar z dokladnie takim samym więc zwracamy
                    InsERT.Towar tow = (InsERT.Towar)TowarMan.Wczytaj(rRs.Fields["tw_Id"].Value);
                    rRs.Close();
                    return tow;
                }
                catch
                {
                    if (nazwa == "Towar1")//na wszelki wypadek
                    {
                        return null;
                    }
                    nazwa = "Towar1";
                    rRs.Close();//bo po pętli nigdy nie zamknie
                    continue;
                }
                finally
                {
                    Marshal.ReleaseComObject(TowarMan);
                    TowarMan = null;
                }
            }
        }

        //tworzy dokument domyślny i zwraca jakie id ma ten dokument
        public override int MakeDok(int typ, int pid_mag, int pid_mag_doc, int nr_ceny, DataTable DT, bool wczytajNowe, bool netto, int id_kontrahe, bool kompletacja, string nazwaDok, bool auto, string nazwaTerminala)
        {
            // niePokazujDok set to "true", in any case, allows saving without showing, but only
            // under the conditions checked at the end.
            bool walRapDokuments = WiFiServer.Main.z_ustawien("niePokazujDok").ToLower() == "true";

            //ustawianie magazynów
            try
            {
                // The session magazyn is set to pid_mag only when the operator has no magazyn in
                // uzytkownicy; otherwise the session keeps its current one. An exception here
                // returns -1 before any document exists.
                int mag = MagazynUzytkownika();
                if (mag > 0)
                {
                }
                else
                {
                    SubGT.MagazynId = pid_mag;
                }
            }
            catch
            {
                MessageBox.Show("Użytkownik nie ma praw w Subiekcie GT:\n\nWidok\\Administracja\\Słowniki\\Personel\n\nGrupa - Dokumenty\n\nWystawienie dokumentu jest niemożliwe");
                return -1;
            }
            
            InsERT.SuDokumentyManager dokManager = SubGT.SuDokumentyManager;
            InsERT.SuDokument subDokument = null;
            DB szablony_baz = new DB();
            // The local database stays open for the konfig_bazy reads and is closed before every
            // return that follows.
            if ( !szablony_baz.OpenDB() ) return -1;
            Szablony_baz tmp = new Szablony_baz(0, null, null);
            // The extra-field numbers come from template 0, not from the base the rows belong to.
            int t1 = tmp.GetNoOfExtraField(1, 0);
            int t2 = tmp.GetNoOfExtraField(2, 0);
            int t3 = tmp.GetNoOfExtraField(3, 0);
            // Type 100 is rewritten to -3 before the switch, so both create the same document.
            try
            {
                //nagłówek dokumentu
                if (typ == 100) typ = -3;
                if (kompletacja)
                {
                    // In kompletacja mode the document is loaded by its full name. Every pass
                    // appends a line naming the terminal to Uwagi, so a document processed twice
                    // shows two such lines.
                    subDokument = (InsERT.SuDokument)dokManager.Wczytaj(nazwaDok);
                    if (subDokument == null)
                    {
                        MessageBox.Show("Brak dokumentu: " + nazwaDok);
                        szablony_baz.CloseDB();
                        return -1;
                    }
                    if (subDokument.Uwagi == null || subDokument.Uwagi.ToString().Trim() == "")
                    {
                        subDokument.Uwagi = "#Dokument przetworzony przez: " + nazwaTerminala;
                    }
                    else
                    {
                        subDokument.Uwagi = subDokument.Uwagi + "\r\n#Dokument przetworzony przez: " + nazwaTerminala;
                    }
                }
                else
                {
                    // Types without their own Dodaj method fall through to
                    // DodajDokumentDefiniowalny with the number unchanged.
                    switch (typ)
                    {
                        case -2:
                            subDokument = SubGT.SuDokumentyManager.DodajFS();
                            break;
                        case -1:
                            subDokument = SubGT.SuDokumentyManager.DodajFZ();
                            break;
                        case -27:
                            subDokument = SubGT.SuDokumentyManager.DodajMM();
                            break;
                        case -9:
                            subDokument = SubGT.SuDokumentyManager.DodajPA();
                            break;
                        case -5:
                            subDokument = SubGT.SuDokumentyManager.DodajPW();
                            break;
                        case -3:
                            subDokument = SubGT.SuDokumentyManager.DodajPZ();
                            break;

                        case -43:
                            subDokument = SubGT.SuDokumentyManager.DodajPZv();
                            break;
                        case -35:
                            subDokument = SubGT.SuDokumentyManager.DodajRR();
                            break;
                        case -28:
                            subDokument = SubGT.SuDokumentyManager.DodajRS();
                            break;
                        case -6:
                            subDokument = SubGT.SuDokumentyManager.DodajRW();
                            break;
                        case -29:
                            subDokument = SubGT.SuDokumentyManager.DodajRZ();
                            break;
                        case -4:
                            subDokument = SubGT.SuDokumentyManager.DodajWZ();
                            break;

                        case -45:
                            subDokument = SubGT.SuDokumentyManager.DodajWZv();
                            break;
                        case -7:
                            subDokument = SubGT.SuDokumentyManager.DodajZD();
                            break;
                        case -8:
                            subDokument = SubGT.SuDokumentyManager.DodajZK();
                            break;
                        case -31:
                            subDokument = SubGT.SuDokumentyManager.DodajZW();
                            break;                        
                        default:
                            subDokument = SubGT.SuDokumentyManager.DodajDokumentDefiniowalny(typ);
                            break;
                    }
                    subDokument.LiczonyOdCenNetto = netto;
                    // Setting the customer is best effort: an id the ERP rejects leaves the
                    // document without one, and no message is shown.
                    if (id_kontrahe > 0)
                    {
                        try
                        {
                            subDokument.KontrahentId = id_kontrahe;
                            subDokument.OdbiorcaId = id_kontrahe;
                        }
                        catch
                        {
                        }
                    }
                    // okreslenie poziomu ceny w dokumencie
                    if (nr_ceny != 20 && nr_ceny != 21)
                    {
                        // jesli jest ponizej 10 to brutto jak wiecej to netto, wig jest odwrotnie dlatego dzielimy na netto i brutto
                        subDokument.PoziomCenyId = nr_ceny % 10;
                    }
                    else
                    {
                        // For 20 and 21 the level comes from the template of the first row's
                        // id_bazy. A stored 12 gives level 2 and marks the document as net; for
                        // 20, cena_netto can also force net. With 21, LiczonyOdCenNetto keeps the
                        // netto argument. Any read failure, including an empty DT, sets level 0.
                        try
                        {
                            bool tempCeny = false;
                            int idBazy = Convert.ToInt32(DT.Rows[0]["id_bazy"]);
                            int tempCen = (int)szablony_baz.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + idBazy);
                            if (tempCen >= 10)
                            {
                                tempCeny = true;
                                tempCen -= 10;
                            }
                            subDokument.PoziomCenyId = tempCen;
                            if (nr_ceny == 20)
                            {
                                bool tempNet = (bool)szablony_baz.GetValueSQL("select cena_netto from konfig_bazy where nr_bazy=" + idBazy);
                                if (tempNet) tempCeny = true;
                                subDokument.LiczonyOdCenNetto = tempCeny;
                            }
                        }
                        catch
                        {
                            subDokument.PoziomCenyId = 0;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // A header failure releases the manager and any half-made document, then returns
                // -1 without showing anything.
                MessageBox.Show("Błąd nagłówka dokumentu: " + ex.Message);
                szablony_baz.CloseDB();
                Marshal.ReleaseComObject(dokManager);
                dokManager = null;
                if (subDokument != null) Marshal.ReleaseComObject(subDokument);
                subDokument = null;
                return -1;
            }

            // A known customer's own sales level replaces the level chosen above, unless prices
            // come from the collector (21). If the customer cannot be loaded, the earlier level
            // stays.
            if ( id_kontrahe > 0 && nr_ceny != 21 )
            {
                InsERT.KontrahenciManager kh = SubGT.KontrahenciManager;
                try
                {
                    InsERT.Kontrahent tmpK = (InsERT.Kontrahent)kh.Wczytaj(id_kontrahe);
                    subDokument.PoziomCenyId = tmpK.PoziomCenPrzySprzedazyId;
                    nr_ceny = 0;//wymuszam zabranie ceny bez sprawdzenia typow poziomu cen
                }
                catch
                { }
                finally
                {
                    Marshal.ReleaseComObject(kh);
                    kh = null;
                }
            }
            //samo wczytywanie towarów do dokumentu
            bool nieUstawiony1 = false;
            bool znale1 = false;

            DataTable dtTmp = DT.Copy();

            foreach (DataRow dr in DT.Rows)
            {
                string ean = Convert.ToString(dr["ean"]);
                string nazwa = Convert.ToString(dr["nazwa"]);
                string symbol = Convert.ToString(dr["symbol"]);
                InsERT.SuPozycja subPozycja = null;
                InsERT.Towar subTw = null;

                if (kompletacja)
                {
                    // Rows whose article GetTowar cannot find are skipped without a message.
                    subTw = GetTowar(ean, nazwa, symbol);
                    if (subTw == null)
                    {
                        continue;//jesli dalej nie znaleziono towaru lecimy dalej
                    }

                    // czy towar juz jest w dokumencie?
                    bool znaleziono = false;
                    // get_Element counts from 1, hence i + 1. A matching position gets the row
                    // quantity as its new quantity, not added to the old one, plus the row's jm
                    // when given; only the first match changes.
                    for (int i = 0; i < subDokument.Pozycje.Liczba; i++)
                    {
                        try
                        {
                            subPozycja = (InsERT.SuPozycja)subDokument.Pozycje.get_Element(i + 1);
                            if ((int)subPozycja.TowarId == (int)subTw.Identyfikator)
                            {
                                decimal toAdd = Convert.ToDecimal((dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]));
                                subPozycja.IloscJm = toAdd;

                                if (dr["jm"].ToString() != "")
                                    subPozycja.Jm = dr["jm"];

                                znaleziono = true;
                                break;
                            }
                        }
                        catch { }
                    }
                    // An article not yet on the document is added as a new position with the row
                    // quantity and no jm.
                    if (!znaleziono)
                    {
                        InsERT.SuPozycja nowa = (InsERT.SuPozycja)subDokument.Pozycje.Dodaj(subTw.Identyfikator);
                        decimal toAdd = Convert.ToDecimal((dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]));
                        nowa.IloscJm = toAdd;
                    }
                }
                else
                {
                    // wczytuje towar
                    subTw = GetTowar(ean, nazwa, symbol);

                    if (subTw != null)
                    {
                        int idTw = (int)subTw.Identyfikator;
                        string serial = "";
                        // With field 29 in the first slot, pole1 carries a serial code. Types -2,
                        // -9, -4, -27, -6 and -29 dispose it from a matching delivery, and types
                        // -3, -1 and -5 store it as KodDostawy.
                        if (t1 == 29)
                            serial = dr["pole1"].ToString().Trim();
                        // tworzy pozycje i usuwa jesli miała powstać z błędem
                        decimal toAdd;
                        try
                        {
                            // When Dodaj returns a position that carries another article, that
                            // position is deleted and the one at Lp - 1 is loaded and used for
                            // this row instead. Any exception shows the article name and skips the
                            // row.
                            subPozycja = (InsERT.SuPozycja)subDokument.Pozycje.Dodaj(idTw);
                            if ((int)subPozycja.TowarId != (int)subTw.Identyfikator)
                            {
                                int tmp1 = (int)subPozycja.Lp - 1;
                                subPozycja.Usun();
                                subPozycja = (InsERT.SuPozycja)subDokument.Pozycje.Wczytaj(tmp1);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Błąd zakładania pozycji\n\n" + subTw.Nazwa + "\n\n" + ex.Message);
                            continue;//jesli nie uda mi się założyć pozycji lecimy dalej
                        }

                        // dodatkowe pola w pozycji
                        SetAttr<InsERT.SuPozycja>(t1, subPozycja, dr["pole1"].ToString());
                        // On a position only field 21 has an effect: these calls write the
                        // matching row value into Opis.
                        SetAttr<InsERT.SuPozycja>(t2, subPozycja, dr["pole2"].ToString());
                        SetAttr<InsERT.SuPozycja>(t3, subPozycja, dr["pole3"].ToString());

                        //ilosc
                        toAdd = Convert.ToDecimal((dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]));
                        // An empty quantity counts as 0.
                        subPozycja.IloscJm = toAdd;

                        if (serial != "")
                        {
                            if (typ == -2 || typ == -9 || typ == -4 || typ == -27 || typ == -6 || typ == -29)//dokumenty dyspozycji
                            {
                                // nieUstawiony1 records that at least one serial disposal was
                                // attempted, and znale1 that at least one succeeded. After the
                                // loop, the two together decide whether the document is dropped.
                                nieUstawiony1 = true;
                                SuDostawy dostawy = subPozycja.PodajDostepneDostawy();
                                InsERT.Iterator dostawyList = dostawy.Dostawy;
                                bool znalezione = false;
                                System.Collections.Generic.IEnumerator<InsERT.SuDostawa> list = (System.Collections.Generic.IEnumerator<InsERT.SuDostawa>)dostawyList.GetEnumerator();
                                list.Reset();
                                while (list.MoveNext())
                                {
                                    InsERT.SuDostawa s = list.Current;
                                    try
                                    {
                                        if (s.KodDostawy.ToString() == serial)
                                        {
                                            znalezione = true;

                                            // The disposed amount is capped at the delivery's
                                            // Stan, so 5 requested from a delivery that holds 3
                                            // disposes 3.
                                            if ((decimal)s.Stan < toAdd)
                                                toAdd = (decimal)s.Stan;

                                            try
                                            {
                                                subPozycja.Dysponuj(s.DostawaId, toAdd);
                                                znale1 = true;
                                            }
                                            catch (Exception ex2)
                                            {
                                                MessageBox.Show("(Niebieski Plus) Błąd dyspozycji towaru: " + subTw.Nazwa + "\n\n" + ex2.Message);
                                            }
                                            break;
                                        }
                                    }
                                    finally
                                    {
                                        // Each delivery object is released as soon as it has been
                                        // checked, also when the loop breaks out.
                                        Marshal.ReleaseComObject(s);
                                        s = null;
                                    }
                                }
                                // When no delivery has that code, the position stays on the
                                // document with quantity 0.
                                if (!znalezione)
                                    subPozycja.IloscJm = 0;
                                Marshal.ReleaseComObject(dostawyList);
                                dostawyList = null;
                                Marshal.ReleaseComObject(dostawy);
                                dostawy = null;
                            }
                        }

                        // Collector prices are set before discount, as net or gross according to
                        // the netto argument. For types other than -9 a rejected price is ignored;
                        // for -9 it shows a message and skips the rest of the row.
                        if (nr_ceny == 21)
                        {
                            try
                            {
                                if (typ == -9)//paragon
                                {
                                    if (netto)
                                        subPozycja.CenaNettoPrzedRabatem = dr["cena"];
                                    else
                                        subPozycja.CenaBruttoPrzedRabatem = dr["cena"];
                                }
                                else
                                {
                                    if (netto)
                                    {
                                        try
                                        {
                                            subPozycja.CenaNettoPrzedRabatem = dr["cena"];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            subPozycja.CenaBruttoPrzedRabatem = dr["cena"];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Błąd ceny\n\n" + dr["cena"] + "\n\n" + ex.Message);
                                continue;//jesli nie udalo mi sie ustawic ceny lecimy dalej
                            }
                        }
                        if (serial != "")
                        {
                            if (typ == -3 || typ == -1 || typ == -5)
                            {
                                subPozycja.KodDostawy = serial;
                            }
                        }
                    }
                }
                // The position and the article are released at the end of each row that reaches
                // this point.
                if (subPozycja != null)
                {
                    Marshal.ReleaseComObject(subPozycja);
                    subPozycja = null;
                }
                if (subTw != null)
                {
                    Marshal.ReleaseComObject(subTw);
                    subTw = null;
                }
            }
            szablony_baz.CloseDB();//zamykanie połączenia z bazą
            // If every serial disposal failed, the document is neither saved nor shown, and -1 is
            // returned.
            if (nieUstawiony1 && !znale1)
            {
                //UWAGA! gdyby nie było żadnego ustawionego kodu partii nie będzie można wystawić dokumentu na co nie zostanie wyświetlony komunikat w Subiekt GT.
                MessageBox.Show("Żaden kod dostawcy (SN) nie został znaleziony", Properties.Resources.Title);
                Marshal.ReleaseComObject(dokManager);
                dokManager = null;
                Marshal.ReleaseComObject(subDokument);
                subDokument = null;
                return -1;
            }
            else
            {
                // A silent save needs the setting or auto, and also a customer or one of the types
                // -5, -6 and -9. A failed save is ignored, and the id is still read below.
                if ((walRapDokuments || auto) && (id_kontrahe > 0 || typ == -5 || typ == -6 || typ == -9))
                {
	                try
	                {
	                	subDokument.Zapisz();	                    
	                }
	                catch {	                }
                }
                else
                {
                	// In kompletacja mode the attribute obbedex1 is set to 1 before the document
                	// is shown. After the reload it must still read 1 for the save to happen, and
                	// it is then reset to 0 and saved. Any other value, a failed reload or a
                	// failed read returns -1 without saving.
                	if (kompletacja)//zablokowanie by ktoś już nie komplatował w ciągu tego czasu
                	{
                		try
                		{
                			subDokument.set_Atrybut("obbedex1","1");
                		} catch {}
                		
                        try
                		{
                			subDokument.Wyswietl(false);
                			subDokument.Zamknij();
                			subDokument = (InsERT.SuDokument)dokManager.Wczytaj(nazwaDok);
                		}
                		catch
                		{
                			//bo nie znaleziono dokumentu
                			subDokument.Zamknij();
                			return -1;
                		}
                        string tmpAtr2;
                        try
                        {
                        	tmpAtr2 = (subDokument.get_Atrybut("obbedex1")).ToString();
                        }
                        catch
                        {
                        	//bo nie pobrano wartosci atrybutu
                        	subDokument.Zamknij();
                        	return -1;
                        }
                		if (tmpAtr2 == "1")
                		{
		                	subDokument.set_Atrybut("obbedex1","0");
		                	subDokument.Zapisz();
                		}
                		else
                		{
                			subDokument.Zamknij();
                			return -1;//BY NIE ZAPISAC 2 RAZY TEGO SAMEGO DOKUMENTU!
                		}
                	}
                	else
                	{
                		subDokument.Wyswietl(false);
                	}
                }
                int ident = -1;
                try
                {
                    // An id that does not convert to an int gives -1.
                    ident = Convert.ToInt32(subDokument.Identyfikator);
                }
                catch
                {
                    ident = -1;
                }
                subDokument.Zamknij();
                Marshal.ReleaseComObject(dokManager);
                dokManager = null;
                Marshal.ReleaseComObject(subDokument);
                subDokument = null;
                return ident;
            }
        }

        /// <summary>
        /// Turns counted quantities into two documents for the session's magazyn. Positive
        /// differences from the current stock go on subDokument1, created by DodajPW; negative ones
        /// go, as positive amounts, on subDokument2, created by DodajRW. With zerujStan, every
        /// stocked article missing from DT is also put on the second document at its full stock.
        /// </summary>
        public override int MakeRWPW(int pid_mag, DataTable DT, int nr_ceny, bool zerujStan, bool wczytajNowe)
        {
            //ustawianie magazynu
            SubGT.MagazynId = pid_mag;
            // The operator's magazyn from uzytkownicy, when set, overrides pid_mag.
            int magUzyt = MagazynUzytkownika();
            if (magUzyt > 0)
                SubGT.MagazynId = magUzyt;

            DB szablony_baz = new DB();
            if ( !szablony_baz.OpenDB() ) return -1;

            Szablony_baz tmp = new Szablony_baz(0, null, null);
            int t1 = tmp.GetNoOfExtraField(1, 0);
            int t2 = tmp.GetNoOfExtraField(2, 0);
            int t3 = tmp.GetNoOfExtraField(3, 0);

            InsERT.SuDokumentyManager dokManager = SubGT.SuDokumentyManager;
            InsERT.SuDokument subDokument1 = dokManager.DodajPW();
            InsERT.SuDokument subDokument2 = dokManager.DodajRW();

            // Only the first document is switched to net prices.
            subDokument1.LiczonyOdCenNetto = true;

            if (nr_ceny != 20 && nr_ceny != 21)
            {
                // Numbers 10 and up give the same level as their gross twin, so 3 and 13 both give
                // level 3.
                subDokument1.PoziomCenyId = nr_ceny % 10;
                subDokument2.PoziomCenyId = nr_ceny % 10;
            }
            else
            {
                try
                {
                    int idBazy = Convert.ToInt32(DT.Rows[0]["id_bazy"]);
                    int tempCen = (int)szablony_baz.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + idBazy);
                    // For 20 and 21, the template of the first row's base supplies the level
                    // modulo 10. An empty DT or a failed read gives level 0.
                    subDokument1.PoziomCenyId = (tempCen % 10);
                    subDokument2.PoziomCenyId = (tempCen % 10);
                }
                catch
                {
                    subDokument1.PoziomCenyId = 0;
                    subDokument2.PoziomCenyId = 0;
                }
            }


            Recordset rRs = new Recordset();
            InsERT.SuPozycja subPozycja = null;

            DataTable dtTmp = DT.Copy();

            foreach (DataRow dr in DT.Rows)
            {
                string ean = Convert.ToString(dr["ean"]);
                InsERT.TowaryManager towMan = SubGT.TowaryManager;
                // Rows are matched only by barcode through Istnieje and Wczytaj. Rows whose
                // barcode the ERP does not know are skipped.
                if (!towMan.Istnieje(ean))
                {
                    //towar z kodu nierozpoznawalnego - nigdzie w subiekcie!
                    continue;
                }
                InsERT.Towar subTw = (InsERT.Towar) towMan.Wczytaj(ean);
                int idTw = (int)subTw.Identyfikator;

                // pobranie ilosci mag. d.
                string query = "select st_Stan from tw_Stan where st_TowId = " + subTw.Identyfikator + " and st_MagId = " + SubGT.MagazynId;
                // Expects a tw_Stan row for the article in the session's magazyn, since the stock
                // field is read without checking EOF.
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockUnspecified, 0);
                decimal iloscMagD = Convert.ToDecimal(rRs.Fields["st_Stan"].Value);
                rRs.Close();
                // tworzenie dokumentow zgodnie z roznica
                decimal ileNowa = Convert.ToDecimal((dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]));
                // Counted 12 against stock 10 adds 2 to the first document; counted 7 against 10
                // adds 3 to the second; equal values add nothing.
                decimal roznica = ileNowa - iloscMagD;
                if (roznica == 0)//niezmienionego artykułu nie ma sensu dodawać
                {
                    continue;
                }

                InsERT.SuPozycje Subpozycje = subDokument1.Pozycje;
                if (roznica > 0)
                {
                    subPozycja = (InsERT.SuPozycja)Subpozycje.Dodaj(idTw);

                }
                else
                {
                    subPozycja = (InsERT.SuPozycja)subDokument2.Pozycje.Dodaj(idTw);
                    roznica = -roznica;
                }
                Marshal.ReleaseComObject(Subpozycje);
                Subpozycje = null;

                // dodatkowe pola w pozycji
                SetAttr<InsERT.SuPozycja>(t1, subPozycja, dr["pole1"].ToString());
                SetAttr<InsERT.SuPozycja>(t2, subPozycja, dr["pole2"].ToString());
                SetAttr<InsERT.SuPozycja>(t3, subPozycja, dr["pole3"].ToString());

                subPozycja.IloscJm = roznica;
                // Collector prices are written as net before discount on either document, with an
                // empty price treated as 0.
                if (nr_ceny == 21)
                    subPozycja.CenaNettoPrzedRabatem = (dr["cena"].ToString().Trim() == "" ? "0" : dr["cena"]);
            }
            szablony_baz.CloseDB();
            //zerowanie stanow
            if (zerujStan)
            {
                // The zeroing pass reads every tw_Stan row of the magazyn. Each row's barcode, or
                // its symbol when the barcode is empty, is compared with the ean of every row in
                // DT.
                string query = "select st_TowId, st_Stan, tw_PodstKodKresk, tw_Symbol from tw_Stan INNER JOIN tw__Towar ON st_TowId = tw_Id where st_MagId = " + SubGT.MagazynId;
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockUnspecified, 0);
                while (!rRs.EOF)
                {
                    // Czy jest towar z pliku
                    bool poz = true;
                    string ean = Convert.ToString(rRs.Fields["tw_PodstKodKresk"].Value);
                    if (string.IsNullOrEmpty(ean)) ean = rRs.Fields["tw_Symbol"].Value.ToString();
                    foreach (DataRow dr in DT.Rows)
                    {
                        string ean2 = Convert.ToString(dr["ean"]);
                        if (ean2 == ean)
                        {
                            poz = false;
                            break;
                        }
                    }
                    if (!poz)
                    {
                        rRs.MoveNext();
                        continue;
                    }

                    decimal ile = Convert.ToDecimal(rRs.Fields["st_Stan"].Value);
                    // Articles already at zero, present in DT, inactive, or with negative stock
                    // get no position.
                    if (ile == 0)
                    {
                        rRs.MoveNext();
                        continue;
                    }

                    // czy jest tworzony
                    InsERT.TowaryManager TowarMan = SubGT.TowaryManager;
                    InsERT.Towar tow = (InsERT.Towar)TowarMan.Wczytaj(ean);
                    if (!(bool)tow.Aktywny)//nie aktywny nie wczytamy i będzie błąd
                    {
                        rRs.MoveNext();
                        continue;
                    }
                    int idTw = (int)tow.Identyfikator;

                    Marshal.ReleaseComObject(TowarMan);
                    TowarMan = null;
                    Marshal.ReleaseComObject(tow);
                    tow = null;
                    if (ile > 0)
                    {
                        // The whole positive stock goes on the second document.
                        subPozycja = (InsERT.SuPozycja)subDokument2.Pozycje.Dodaj(idTw);
                        subPozycja.IloscJm = ile;
                    }

                    rRs.MoveNext();
                }
                rRs.Close();
            }
            // Both documents are shown before their ids are read.
            subDokument1.Wyswietl(false);
            subDokument2.Wyswietl(false);

            int identyfikator1 = -1;
            int identyfikator2 = -1;
            try
            {
                identyfikator1 = Convert.ToInt32(subDokument1.Identyfikator);
            }
            catch
            {
                identyfikator1 = -1;
            }
            try
            {
                identyfikator2 = Convert.ToInt32(subDokument2.Identyfikator);
            }
            catch
            {
                identyfikator2 = -1;
            }
            subDokument1.Zamknij();
            subDokument2.Zamknij();
            Marshal.ReleaseComObject(dokManager);
            dokManager = null;
            if (subPozycja != null)
            {
                Marshal.ReleaseComObject(subPozycja);
                subPozycja = null;
            }
            Marshal.ReleaseComObject(subDokument1);
            subDokument1 = null;
            Marshal.ReleaseComObject(subDokument2);
            subDokument2 = null;
            // Only the first document's id is returned, and only when both ids were read.
            if (identyfikator1 == -1 || identyfikator2 == -1)
                return -1;
            return identyfikator1;
        }

        /// <summary>
        /// Creates an inventory document dated today for the session's magazyn. It adds one
        /// position for each row that GetTowar finds, with the counted quantity as StanFaktyczny,
        /// and returns the document id or -1. Rows whose article is not found, or whose position
        /// cannot be added, are skipped.
        /// </summary>
        public override int INWcz(int pid_mag, DataTable DT, int nr_ceny, bool wczytajNowe)
        {
            //ustawianie magazynu
            SubGT.MagazynId = pid_mag;
            int magUzyt = MagazynUzytkownika();
            if (magUzyt > 0)
                SubGT.MagazynId = magUzyt;

            InsERT.InwentaryzacjaManager inwDokManager = SubGT.InwentaryzacjaManager;
            InsERT.IWcDokument subDokument = inwDokManager.Dodaj(DateTime.Today);
            DB szablony_baz = new DB();
            if ( !szablony_baz.OpenDB() ) return -1;

            Szablony_baz tmp = new Szablony_baz(0, null, null);
            int t1 = tmp.GetNoOfExtraField(1, 0);
            int t2 = tmp.GetNoOfExtraField(2, 0);
            int t3 = tmp.GetNoOfExtraField(3, 0);
            
            // Price numbers of 10 and up are net, so modulo 10 gives the level; the collector's
            // prices (21) take the template's level, as the default (20) does.
            if (nr_ceny != 20 && nr_ceny != 21)
                subDokument.PoziomCenyId = nr_ceny % 10;
            else
            {
                try
                {
                    int idBazy = Convert.ToInt32(DT.Rows[0]["id_bazy"]);
                    int tempCen = (int)szablony_baz.GetValueSQL("select cena from konfig_bazy where nr_bazy=" + idBazy);
                    subDokument.PoziomCenyId = tempCen % 10;
                }
                catch
                { }
            }
            
            DataTable dtTmp = DT.Copy();

            foreach (DataRow dr in DT.Rows)
            {
                string ean = Convert.ToString(dr["ean"]);
                string nazwa = Convert.ToString(dr["nazwa"]);
                string symbol = Convert.ToString(dr["symbol"]);

                InsERT.Towar subTw = GetTowar(ean, nazwa, symbol);

                if (subTw != null)
                {
                    int idTw = (int)subTw.Identyfikator;
                    InsERT.IWcPozycja subPozycja;
                    try
                    {
                        subPozycja = (InsERT.IWcPozycja)subDokument.Pozycje.Dodaj(idTw);
                    }
                    catch
                    {
                        continue;
                    }
                    // An empty quantity counts as 0.
                    subPozycja.StanFaktyczny = Convert.ToDecimal((dr["ilosc"].ToString() == "" ? "0" : dr["ilosc"]));
                    string serial = "";
                    // As in MakeDok, a serial code in pole1 is used only when template 0 has field
                    // 29 in its first slot.
                    if (t1 == 29)
                        serial = dr["pole1"].ToString().Trim();

                    if (serial != "")
                    {
                        subPozycja.KodDostawy = serial;
                    }
                    if (nr_ceny == 21)
                    {
                        try
                        {
                            // A collector price that the position rejects is replaced by 0.
                            subPozycja.CenaNetto = dr["cena"];
                        }
                        catch
                        {
                            subPozycja.CenaNetto = "0";
                        }
                    }
                    Marshal.ReleaseComObject(subPozycja);
                    subPozycja = null;
                    Marshal.ReleaseComObject(subTw);
                }
                
            }
            szablony_baz.CloseDB();
            try
            {
                // Without collector prices, the positions are repriced from the chosen level
                // before the document is shown. A failure in either step returns -1.
                if (nr_ceny != 21)
                {
                    subDokument.Pozycje.PrzeliczWedlugPoziomuCen();
                }
                subDokument.Wyswietl(false);
            }
            catch
            {
                return -1;
            }

            int identyfikator = -1;
            try
            {
                identyfikator = Convert.ToInt32(subDokument.Identyfikator);
            }
            catch
            {
                identyfikator = -1;
            }
            subDokument.Zamknij();
            Marshal.ReleaseComObject(inwDokManager);
            inwDokManager = null;
            Marshal.ReleaseComObject(subDokument);
            subDokument = null;
            return identyfikator;
        }

        // metoda wystawia dokument
        private bool SendDoc(string idDoc, bool komplet)
        {
            InsERT.SuDokumentyManager docManager = SubGT.SuDokumentyManager;
            InsERT.SuDokument doc = (InsERT.SuDokument)docManager.Wczytaj(idDoc);
            ServerTerm subTerm = new ServerTerm();
            subTerm.NieWidoczne(NieWidoczny.Ukryty);
            // The terminal database is opened hidden from the folder of DB.activeDBPath and closed
            // on both return paths.
            subTerm.Otworz(Path.GetDirectoryName(DB.activeDBPath));

            BazyTow subBaza = subTerm.BazyTow();
            string subDok;
            // typ dokumentu
            switch (doc.Typ)
            {
                case 1:
                    subDok = "FZ";
                    break;
                case 2:
                    subDok = "FS";
                    break;
                case 9:
                    subDok = "MM";
                    break;
                case 10:
                    subDok = "PZ";
                    break;
                case 11:
                    subDok = "WZ";
                    break;
                case 12:
                    subDok = "PW";
                    break;
                case 13:
                    subDok = "RW";
                    break;
                case 14:
                    subDok = "ZW";
                    break;
                case 15:
                    subDok = "ZD";
                    break;
                case 16:
                    subDok = "ZK";
                    break;
                case 21:
                    subDok = "PA";
                    break;
                case 29:
                    subDok = "IW";
                    break;
                // Types not listed above become "PZ".
                default:
                    subDok = "PZ";
                    break;
            }
            subBaza.typ = subDok;
            int kontrahent = 0;
            try
            {
                kontrahent = (int)doc.KontrahentId;
            }
            catch { }
            // wystawia dokument
            if (subBaza.Dodaj2((int)doc.Numer, idDoc, (komplet ? RodzajBazyTow.Zewnetrzna2 : RodzajBazyTow.Zewnetrzna), kontrahent) == false)
            {
                // A base that cannot be created ends the copy with false.
                subTerm.Zamknij();
                return false;
            }

            // dodatkowe pola
            Szablony_baz szablon = new Szablony_baz(0, null, null);
            // Extra fields come from template 0. They are skipped when all three numbers are 0,
            // when the first is 29, or when the three add up to 30, as with 30, 0, 0.
            int noPole1 = szablon.GetNoOfExtraField(1, 0);
            int noPole2 = szablon.GetNoOfExtraField(2, 0);
            int noPole3 = szablon.GetNoOfExtraField(3, 0);

            string pole1 = "";
            string pole2 = "";
            string pole3 = "";
            string namePole1 = "";
            string namePole2 = "";
            string namePole3 = "";
            string query = "";
            bool ok1 = false;
            bool ok2 = false;
            bool ok3 = false;
            if (noPole1 + noPole2 + noPole3 > 0 && noPole1 != 29 && (noPole1 + noPole2 + noPole3) != 30)
            {
                ok1 = GetExtraFieldsSql(1, 0, out pole1);
                ok2 = GetExtraFieldsSql(2, 0, out pole2);
                ok3 = GetExtraFieldsSql(3, 0, out pole3);
                // Price columns are resolved against the lowest nr_bazy in konfig_bazy, because
                // MakeQuery sets the column only for an existing template whose baza_gm matches.
                int noExConf = (int)subTerm.sql("select min(nr_bazy) from konfig_bazy");

                if (noPole1 > 0 && noPole1 < 20)
                    MakeQuery(noExConf, false, "", "", noPole1 - 1, out namePole1);
                if (noPole2 > 0 && noPole2 < 20)
                    MakeQuery(noExConf, false, "", "", noPole2 - 1, out namePole2);
                if (noPole3 > 0 && noPole3 < 20)
                    MakeQuery(noExConf, false, "", "", noPole3 - 1, out namePole3);

                string extra = pole1;
                if (pole2 != "")
                    extra = extra + (extra == "" ? "" : ",") + pole2;
                if (pole3 != "")
                    extra = extra + (extra == "" ? "" : ",") + pole3;

                // Price fields are read per article by GetTwrAttr; with only those, the select
                // list takes the id so that the recordset still opens.
                query = "SELECT " + (extra == "" ? "Tw_Id" : extra) + " FROM tw__Towar WHERE Tw_Id = ";
            }

            // rRsDod is the recordset that GetTwrAttr reuses for its lookups.
            Recordset rRs = new Recordset(), rRsDod = new Recordset();

            // dodajemy cala pozycje dokumentu
            for (int i = 0; i < doc.Pozycje.Liczba; i++)
            {
                // pozycja dokumentu
                InsERT.SuPozycja pozycja = (InsERT.SuPozycja)doc.Pozycje.get_Element(i + 1);

                // towar z pozycji
                InsERT.Towar towar = (InsERT.Towar)SubGT.TowaryManager.Wczytaj(pozycja.TowarId);

                // kody kreskowe
                InsERT.TwKodyKreskowe kody = towar.KodyKreskowe;

                // czy ma kod podstawowy
                if (towar.KodyKreskowe.Podstawowy.ToString().Trim() == "")
                {
                    // A position whose article has no basic barcode is left out entirely,
                    // including its extra barcodes.
                    continue;
                }

                // Articles are matched in the terminal base by basic barcode; db_null means none
                // was found.
                API_ServerTerm.Towar subTowar = subBaza.ZnajdzTowar(towar.KodyKreskowe.Podstawowy.ToString().Trim());
                // jesli nie ma towaru dodaj
                if (subTowar.db_null)
                {
                    string tmp1 = "";
                    string tmp2 = "";
                    string tmp3 = "";

                    if (noPole1 + noPole2 + noPole3 > 0 && noPole1 != 29 && (noPole1 + noPole2 + noPole3) != 30)
                    {
                        try
                        {
                            // query ends in "Tw_Id = ", so appending the article id selects its
                            // own row. Any failure while reading leaves the fields empty.
                            rRs.Open(query + towar.Identyfikator, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                            if (ok1)
                            {
                                if (pole1 != "")
                                    tmp1 = rRs.Fields[GetFieldName(pole1, true)].Value.ToString();
                                if (noPole1 < 20)
                                    pole1 = namePole1;
                                tmp1 = GetTwrAttr(tmp1, pole1, noPole1, (int)towar.Identyfikator, rRsDod, SubGT.Baza.Polaczenie);
                                if (noPole1 < 20)
                                    pole1 = "";
                            }
                            if (ok2)
                            {
                                if (pole2 != "")
                                    tmp2 = rRs.Fields[GetFieldName(pole2, true)].Value.ToString();
                                if (noPole2 < 20)
                                    pole2 = namePole2;
                                tmp2 = GetTwrAttr(tmp2, pole2, noPole2, (int)towar.Identyfikator, rRsDod, SubGT.Baza.Polaczenie);
                                if (noPole2 < 20)
                                    pole2 = "";
                            }
                            if (ok3)
                            {
                                if (pole3 != "")
                                    tmp3 = rRs.Fields[GetFieldName(pole3, true)].Value.ToString();
                                if (noPole3 < 20)
                                    pole3 = namePole3;
                                tmp3 = GetTwrAttr(tmp3, pole3, noPole3, (int)towar.Identyfikator, rRsDod, SubGT.Baza.Polaczenie);
                                if (noPole3 < 20)
                                    pole3 = "";
                            }
                        }
                        catch
                        {
                        }
                        rRs.Close();
                    }

                    // jak nie ma kodu produktu podajemy symbol
                    string ean = towar.KodyKreskowe.Podstawowy.ToString().Trim();
                    // The stored price is the article's CenaKartotekowa, except for WZ, ZK, ZD,
                    // FS, RW and PA, which take the gross value of price number 1 from Ceny.
                    double cena = Convert.ToDouble(towar.CenaKartotekowa);

                    if (subDok == "WZ" || subDok == "ZK" || subDok == "ZD" || subDok == "FS" || subDok == "RW" || subDok == "PA")
                    {
                        InsERT.TwCena cenaTmp = (InsERT.TwCena)towar.Ceny.Wczytaj(1);
                        cena = Convert.ToDouble(cenaTmp.Brutto);
                    }
                    if (!string.IsNullOrEmpty(ean))
                    {
                        subBaza.DodajTowar(ean, towar.Nazwa.ToString(), Convert.ToDouble(pozycja.IloscJm), cena, tmp1, tmp2, tmp3);
                    }
                    else
                    {
                        subBaza.DodajTowar(towar.Symbol.ToString(), towar.Nazwa.ToString(), Convert.ToDouble(pozycja.IloscJm), cena, tmp1, tmp2, tmp3);
                    }
                }
                else // towar juz jest -> edycja ilosci (dodajemy)
                {
                    // An article already in the base gets this position's quantity added, so
                    // positions of 2 and 3 for one article end as 5.
                    subTowar.ilosc += Convert.ToDouble(pozycja.IloscJm);
                    subTowar.Zmien();
                }
                // dodanie kodow dodatkowych
                InsERT.TwKodyKreskowe tmpKody = towar.KodyKreskowe;
                // Each extra barcode is loaded by a 1-based index and added to the base under the
                // article's basic barcode.
                for (int j = 0; j < kody.Liczba; j++)
                {
                    InsERT.TwKodKreskowy kod = (InsERT.TwKodKreskowy)tmpKody.Wczytaj(j + 1);
                    subBaza.DodajDodEan(towar.KodyKreskowe.Podstawowy.ToString(), kod.Kod.ToString());
                    Marshal.ReleaseComObject(kod);
                    kod = null;
                }
                Marshal.ReleaseComObject(pozycja);
                pozycja = null;
                Marshal.ReleaseComObject(towar);
                towar = null;
                Marshal.ReleaseComObject(kody);
                kody = null;
                Marshal.ReleaseComObject(tmpKody);
                tmpKody = null;
            }
            Marshal.ReleaseComObject(docManager);
            docManager = null;
            Marshal.ReleaseComObject(doc);
            doc = null;
            subTerm.Zamknij();
            return true;
        }

        /// <summary>
        /// Lets the user pick documents in the ERP list window and copies each one with SendDoc. It
        /// returns true if at least one was copied. When idMag differs from the session's
        /// MagazynId, the session logs out and back in for idMag before the list opens, and
        /// switches back afterwards. A message with the number copied is always shown.
        /// </summary>
        public override bool ShowDocs(bool komplet, bool dzis, bool tylkoOtwarte, int typDok, int idMag)
        {
            int count = 0;
            int tmp1 = (int)SubGT.MagazynId;

            InsERT.SuDokumentyManager docManager = null;
            InsERT.SuDokumentyLista docList = null;
            try
            {
                if (tmp1 != idMag)
                {
                    Logout();
                    // gm_zalogowany is only ever set here, and only when the relogin succeeds.
                    if (ReLogin(idMag))
                        WiFiServer.gm_zalogowany = true;
                }

                docManager = SubGT.SuDokumentyManager;
                docList = docManager.Wybierz();
                // Both filter values come from the fixed mappings in DajTypDoOpcji and
                // DajTypDoFiltru.
                docList.FiltrTypOpcje = DajTypDoOpcji((SubiektDokumentEnum)typDok);

                if (dzis)
                {
                    docList.FiltrOkres = FiltrOkresEnum.foToday;
                }
                else
                {
                    docList.FiltrOkres = FiltrOkresEnum.foDowolny;
                }
                docList.MultiSelekcja = true;
                docList.FiltrTyp = DajTypDoFiltru((SubiektDokumentEnum)typDok);
                docList.Wyswietl();

                InsERT.Iterator selectedDoc = docList.ZaznaczoneDokumenty();
                System.Collections.IEnumerator list = selectedDoc.GetEnumerator();
                list.Reset();
                while (list.MoveNext())
                {
                    InsERT.SuDokument subDoc = (InsERT.SuDokument)list.Current;
                    try
                    {
                        // With tylkoOtwarte, documents whose SkutekMagazynowy is true are skipped.
                        if (tylkoOtwarte && (bool)subDoc.SkutekMagazynowy)
                        {
                            continue;
                        }
                        // The full number is what SendDoc uses to load the document again.
                        if (!SendDoc(subDoc.NumerPelny.ToString(), komplet))
                        {
                        }
                        else
                        {
                            count++;
                        }
                    }
                    finally
                    {
                        Marshal.ReleaseComObject(subDoc);
                        subDoc = null;
                    }
                }
                // If an exception is thrown before this point, the switch back is skipped and the
                // session stays on idMag.
                if (tmp1 != idMag)
                {
                    Logout();
                    if (ReLogin(tmp1))
                        WiFiServer.gm_zalogowany = true;

                }
            }
            catch
            {
                MessageBox.Show("Wystąpił problem w połączeniu z Subiekt GT, po zamknięciu aplikacji spróbuj ponownie", Properties.Resources.Title);
            }
            finally
            {
                if (docManager != null)
                {
                    Marshal.ReleaseComObject(docManager);
                    docManager = null;
                }
                if (docList != null)
                {
                    Marshal.ReleaseComObject(docList);
                    docList = null;
                }
            }
            MessageBox.Show("Pobrano: " + count + " dokumentów z Subiekta", Properties.Resources.Title);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the fixed price methods -1 to -14, the default price 20 and the collector price 21
        /// to the CenyGM list. Only DefaultView is sorted, by pid descending (21, 20, 19 … 0, -1 …
        /// -14); dt.Rows keeps insertion order.
        /// </summary>
        public override DataTable WszystkieCenyNaDokument()
        {
            DataTable dt = CenyGM();

            dt.Rows.Add(new Object[] { -1, "Cena z ostatniej dostawy" });
            dt.Rows.Add(new Object[] { -2, "Średnia ważona cena z istniejących dostaw" });
            dt.Rows.Add(new Object[] { -3, "Średnia arytmetyczna cena z istniejących dostaw" });
            dt.Rows.Add(new Object[] { -4, "Cena z najstarszej, istniejącej dostawy" });
            dt.Rows.Add(new Object[] { -5, "Cena z najmłodszej, istniejącej dostawy" });
            dt.Rows.Add(new Object[] { -6, "Minimalna cena z istniejących dostaw" });
            dt.Rows.Add(new Object[] { -7, "Maksymalna cena z istniejących dostaw" });
            dt.Rows.Add(new Object[] { -8, "Minimalna cena dostawy" });
            dt.Rows.Add(new Object[] { -9, "Maksymalna cena dostawy" });
            dt.Rows.Add(new Object[] { -10, "Ostatnia cena sprzedaży" });
            dt.Rows.Add(new Object[] { -11, "Ostatnia cena sprzedaży kontrahenta" });
            dt.Rows.Add(new Object[] { -12, "Ostatnia cena zakupu" });
            dt.Rows.Add(new Object[] { -13, "Ostatnia cena zakupu kontrahenta" });
            dt.Rows.Add(new Object[] { -14, "Ostatnia cena przychodu" });
            dt.Rows.Add(new Object[] { 20, "Cena domyślna" });
            dt.Rows.Add(new Object[] { 21, "Cena z kolektora" });

            dt.DefaultView.Sort = "pid desc";
            return dt;
        }

        /// <summary>
        /// Returns the number produced by the count form of MakeQuery, or 0 when the template
        /// yields no query or the query fails.
        /// </summary>
        public override int CountRecordInGM(int idBazy)
        {
            int i = 0;
            Recordset rRs = new Recordset();
            string query = MakeQuery(idBazy, true);
            if (query == string.Empty) return 0;
            try
            {
                rRs.Open(query, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
                i = Convert.ToInt32(rRs.Fields[0].Value);                
            }
            catch
            {
            }
            return i;
        }

        /// <summary>
        /// Maps a document type number to the list filter value through fixed casts. Several
        /// numbers share a value, and any number not listed gets -2.
        /// </summary>
        private FiltrSuDokumentEnum DajTypDoFiltru(SubiektDokumentEnum typ)
        {
            switch ((int)typ)
            {
                case -135:
                    return (FiltrSuDokumentEnum)62;
                case -80:
                    return (FiltrSuDokumentEnum)5;
                case -79:
                    return (FiltrSuDokumentEnum)4;
                case -47:
                    return (FiltrSuDokumentEnum)36;
                case -45:
                case -43:
                case -36:
                case -33:
                case -16:
                    return (FiltrSuDokumentEnum)2;
                case -41:
                case -34:
                case -29:
                    return (FiltrSuDokumentEnum)3;
                case -40:
                case -32:
                    return (FiltrSuDokumentEnum)1;
                case -31:
                case -9:
                case -2:
                case -1:
                    return (FiltrSuDokumentEnum)0;
                case -28:
                    return (FiltrSuDokumentEnum)6;
                case -27:
                    return (FiltrSuDokumentEnum)9;
                case -8:
                    return (FiltrSuDokumentEnum)16;
                case -7:
                    return (FiltrSuDokumentEnum)15;
                case -6:
                    return (FiltrSuDokumentEnum)13;
                case -5:
                    return (FiltrSuDokumentEnum)12;
                case -4:
                    return (FiltrSuDokumentEnum)11;
                case -3:
                    return (FiltrSuDokumentEnum)10;
            }
            return (FiltrSuDokumentEnum)(-2);
        }

        /// <summary>
        /// Maps the type number to the filter option in the same way; numbers not listed get -1.
        /// </summary>
        private FiltrSuDokumentOpcjeEnum DajTypDoOpcji(SubiektDokumentEnum typ)
        {
            switch ((int)typ)
            {
                case -135:
                case -80:
                case -79:
                case -34:
                case -33:
                case -32:
                case -2:
                    return (FiltrSuDokumentOpcjeEnum)2;
                case -36:
                case -1:
                    return (FiltrSuDokumentOpcjeEnum)1;
                case -47:
                case -31:
                    return (FiltrSuDokumentOpcjeEnum)14;
                case -41:
                case -40:
                case -16:
                case -9:
                    return (FiltrSuDokumentOpcjeEnum)21;
                case -8:
                case -7:
                    return (FiltrSuDokumentOpcjeEnum)15;
            }
            return (FiltrSuDokumentOpcjeEnum)(-1);
        }

        #region "V3"

        /// <summary>
        /// Fills the local typy table with document codes and their type numbers. It rebuilds only
        /// when the table has 18 rows or fewer, or when the count fails. After a rebuild the table
        /// holds 20 rows, so later calls return at once.
        /// </summary>
        public override void SendType(DB db)
        {
            try
            {
                int c = (int)db.GetValueSQL("select count(id) from typy");
                if (c > 18)//gdyby było więcej to już się wczytałe nowe dla subiekta
                    return;
            }
            catch
            { }
            db.SqlCmd("delete from typy");
            // Numbers that MakeDok's switch lists get their own Dodaj method there; -25, -26, -38
            // and 101 reach its default branch if passed unchanged.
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
            InsertTyp("KFS", -26, db);
            InsertTyp("KFZ", -38, db);
            InsertTyp("RW+PW", 101, db);
        }

        /// <summary>
        /// Runs only when gm_zalogowany is set. It clears the local kontrahenci table and inserts
        /// every entry of the customer collection.
        /// </summary>
        public override void SendKontrahe(DB db)
        {
            if (WiFiServer.gm_zalogowany)
            {
                // kontrahenci
                db.SqlCmd("DELETE FROM kontrahenci");
                InsERT.KontrahenciManager khMan = SubGT.KontrahenciManager;
                InsERT.KontrahenciKolekcja kh = khMan.OtworzKolekcje(null, null);
                System.Collections.IEnumerator list = kh.GetEnumerator();
                list.Reset();
                while (list.MoveNext())
                {
                    InsERT.Kontrahent subContr = (InsERT.Kontrahent)list.Current;
                    try
                    {
                        // nip joins NIP and Symbol with ", ". An empty NIP removes the leading
                        // separator, so NIP "" and Symbol "K01" give "K01".
                        string nip = subContr.NIP.ToString() + ", " + subContr.Symbol;
                        if (subContr.NIP.ToString() == "") nip = nip.Remove(0, 2);
                        InsertKontrahe(subContr.Nazwa.ToString(), nip, (int)subContr.Identyfikator, db);
                    }
                    finally
                    {
                        Marshal.ReleaseComObject(subContr);
                        subContr = null;
                    }
                }
                Marshal.ReleaseComObject(khMan);
                khMan = null;
                Marshal.ReleaseComObject(kh);
                kh = null;
            }
        }

        /// <summary>
        /// The code is spliced in as a literal; every call in this class passes a fixed code.
        /// </summary>
        private void InsertTyp(string typ, long id, DB db)
        {
            db.SqlCmd("INSERT INTO typy (typ, id) VALUES('" + typ + "'," + id + ")");
        }

        /// <summary>
        /// Single quotes are removed from both values, and the name is cut to 50 characters; nip is
        /// not cut.
        /// </summary>
        private void InsertKontrahe(string nazwa, string nip, int id, DB db)
        {
            nazwa = nazwa.Replace("'", "");
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);
            nip = nip.Replace("'", "");
            db.SqlCmd("INSERT INTO kontrahenci (nazwa, nip, id) VALUES('" + nazwa + "','" + nip + "'," + id + ")");
        }

        /// <summary>
        /// Counts customers in the ERP. If that throws, for example with no session, it falls back
        /// to counting the local kontrahenci table, and returns 0 if that fails too.
        /// </summary>
        public override int CountRecordInKontrahe()
        {
            try
            {
                InsERT.KontrahenciManager khMan = SubGT.KontrahenciManager;
                InsERT.KontrahenciKolekcja kh = khMan.OtworzKolekcje(null, null);
                int tmp = Convert.ToInt32(kh.Liczba);
                Marshal.ReleaseComObject(khMan);
                khMan = null;
                Marshal.ReleaseComObject(kh);
                kh = null;
                return tmp;
            }
            catch
            {
                DB db = new DB();
                db.OpenDB();
                try
                {
                    int i = (int)db.GetValueSQL("SELECT COUNT(pid) FROM kontrahenci");
                    db.CloseDB();
                    return i;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the local uzytkownicy table from ERP users with uz_Status = 1. Each name is
        /// surname then first name, trimmed, so "A" and "B" give "A B".
        /// </summary>
        private void ImportujUzytkownikow()
        {
            Recordset toRecord = new Recordset();
            string q = "SELECT uz_Nazwisko,uz_Imie,uz_IdMagazynu FROM pd_Uzytkownik WHERE uz_Status = 1";
            toRecord.Open(q, SubGT.Baza.Polaczenie, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);

            DB.db.OpenDB();
            DB.db.SqlCmd("DELETE FROM uzytkownicy");
            while (!toRecord.EOF)
            {
                string name = toRecord.Fields[0].Value.ToString().Trim() + " " + toRecord.Fields[1].Value.ToString().Trim();
                name = name.Trim();
                int idMagazynu = 0;
                try
                {
                    // A null or non-numeric magazyn id is stored as 0, which MagazynUzytkownika
                    // reports as no magazyn.
                    idMagazynu = Convert.ToInt32(toRecord.Fields[2].Value);
                }
                catch
                { }
                DB.db.SqlCmd("INSERT INTO uzytkownicy (imie_nazwisko, id_magazynu) VALUES('" + name.Replace("'", "''") + "'," + idMagazynu + ")");
                toRecord.MoveNext();
            }
            toRecord.Close();
            DB.db.CloseDB();
        }

        /// <summary>
        /// Opens and closes the shared DB.db around the read, and returns every column of
        /// uzytkownicy.
        /// </summary>
        public override DataTable DajUzytkownikow()
        {
            DB.db.OpenDB();
            DataTable dt = DB.db.GetDTFromDB("SELECT * FROM uzytkownicy");
            DB.db.CloseDB();
            return dt;
        }

        /// <summary>
        /// Returns the magazyn stored for the entry whose imie_nazwisko equals nazwaOperatora. No
        /// row, a null or a failed read gives 0, and callers then use the pid_mag they were given.
        /// </summary>
        private int MagazynUzytkownika()
        {
            try
            {
                int i = (int)DB.db.GetValueSQL("SELECT id_magazynu FROM uzytkownicy WHERE imie_nazwisko = '" + (nazwaOperatora ?? "").Replace("'", "''") + "'");
                return i;
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Creates ERP articles from collector rows. A row with a symbol always goes to DodajArt; a
        /// row without one does so only when its barcode is unknown to the ERP. Empty prices are
        /// first set to "0" in DT itself.
        /// </summary>
        public override void NewArticle(DataTable DT, bool auto)
        {
            DB db = new DB();
            db.OpenDB();

            Szablony_baz szablon = new Szablony_baz(0, null, null);
            int n1 = szablon.GetNoOfExtraField(1, 0);
            int n2 = szablon.GetNoOfExtraField(2, 0);
            int n3 = szablon.GetNoOfExtraField(3, 0);
            foreach (DataRow dr in DT.Rows)
            {
                if (string.IsNullOrEmpty(dr["cena"].ToString())) dr["cena"] = "0";                

                string symbol = dr["symbol"].ToString();
                if (!string.IsNullOrEmpty(symbol))
                //warunek zakladania towaru tylko po symblu
                {
                    DodajArt(dr, n1, n2, n3, db, auto);
                }
                else                
                {
                    string ean = dr["ean"].ToString();
                    if (!SubGT.TowaryManager.Istnieje(ean))
                    {
                        DodajArt(dr, n1, n2, n3, db, auto);
                    }
                }
            }
            db.CloseDB();
        }

        /// <summary>
        /// With status 1, a new article gets the barcode as both symbol and basic barcode, plus the
        /// row's name, price and non-zero extra fields. Any other status loads the article by
        /// symbol and only sets its basic barcode. In auto mode the article is saved directly;
        /// otherwise it is shown.
        /// </summary>
        private void DodajArt(DataRow dr, int n1, int n2, int n3, DB db, bool auto)
        {
            InsERT.TowaryManager towMan = SubGT.TowaryManager;
            InsERT.Towar tow = towMan.DodajTowar();
            try
            {
                int tmpInt = Convert.ToInt32(dr["status"]);
                if (tmpInt == 1)
                {
                    tow.Symbol = dr["ean"];
                    tow.KodyKreskowe.Podstawowy = dr["ean"];
                    string nazwa = "";
                    if (dr["nazwa"] != null)
                        nazwa = dr["nazwa"].ToString();
                    tow.Nazwa = nazwa;
                    if (string.IsNullOrEmpty(dr["cena"].ToString()))
                    {
                        tow.CenaKartotekowa = "0";
                    }
                    else
                    {
                        tow.CenaKartotekowa = dr["cena"];
                    }

                    if (n1 > 0)
                        SetAttr<InsERT.Towar>(n1, tow, dr["pole1"].ToString());
                    if (n2 > 0)
                        SetAttr<InsERT.Towar>(n2, tow, dr["pole2"].ToString());
                    if (n3 > 0)
                        SetAttr<InsERT.Towar>(n3, tow, dr["pole3"].ToString());
                }
                else
                {
                    tow = (InsERT.Towar)towMan.Wczytaj(dr["symbol"]);
                    tow.KodyKreskowe.Podstawowy = dr["ean"];
                }

                if (!auto)
                {
                    tow.Wyswietl(false);
                }
                else
                {
                    tow.Zapisz();
                }
                // The local produkty row with this pid is deleted only when the barcode exists in
                // the ERP after the save or display.
                if (towMan.Istnieje(dr["ean"]))
                    db.SqlCmd("delete from produkty where pid = " + dr["pid"]);

            }
            catch
            {
                // Failures are reported only outside auto mode.
                if (!auto)
                    MessageBox.Show("Nie można założyć towaru: " + dr["nazwa"], Properties.Resources.Title);
            }
            finally
            {
                Marshal.ReleaseComObject(towMan);
                towMan = null;
                Marshal.ReleaseComObject(tow);
                tow = null;
            }
        }

        /// <summary>
        /// Pushes locally collected extra barcodes, the wielo_kody rows with id 0, into the ERP.
        /// Each article is loaded by barcode, given the extra code and saved. A processed row gets
        /// the id getDataPid so the next call skips it; rows that fail stay at 0 and are tried
        /// again.
        /// </summary>
        public override void NoweWielokody(DB db)
        {
            DataTable dt = db.GetDTFromDB("SELECT * FROM wielo_kody WHERE id = 0");
            int idBazy = db.GetKonfigInt("getDataPid");
            InsERT.TowaryManager towMan = SubGT.TowaryManager;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                InsERT.Towar tw = (InsERT.Towar)towMan.Wczytaj(dt.Rows[i]["ean"]);
                try
                {
                    // The basic barcode is set again to the value the article was loaded by,
                    // before the extra code is added.
                    tw.KodyKreskowe.Podstawowy = dt.Rows[i]["ean"];
                    InsERT.TwKodKreskowy kod = (InsERT.TwKodKreskowy)tw.KodyKreskowe.Dodaj(dt.Rows[i]["ean_dod"]);
                    tw.Zapisz();
                    tw.Zamknij();
                    // This update runs on the static DB.serverConn rather than on a connection of
                    // db itself.
                    db.SqlCmd("UPDATE wielo_kody SET id = " + idBazy + " WHERE pid = " + dt.Rows[i]["pid"], DB.serverConn);
                }
                catch
                {
                }
                finally
                {
                    Marshal.ReleaseComObject(tw);
                    tw = null;
                }
            }
            Marshal.ReleaseComObject(towMan);
            towMan = null;
        }
    }
}
