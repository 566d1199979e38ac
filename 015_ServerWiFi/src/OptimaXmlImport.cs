/*
 * Polls a configured folder for XML documents and imports each one into the local SQL CE database:
 * a header row in bazy, and one row in produkty for every item. Customer and item codes are
 * resolved through an ADODB session on Optima's CDN tables. StartXMLImport calls ImportDokument
 * every five seconds. ImportDokument keeps a static DataTable of file paths with a pass counter,
 * so a file is read only after it has sat in the folder for several passes. A file is deleted when
 * its document is imported or is found to be already present. On any error during reading, the
 * partial rows are removed and the file is retried on later passes.
 */
using System;
using System.Data;
using System.Linq;
using ADODB;
using System.Xml;
using System.Xml.Schema;
using MelnoRio;
using System.Threading;
using System.IO;
using Import_eksport;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
namespace ServerWiFi
{
    public class OptimaXmlImport : Optima
    {

        /// <summary>
        /// Holds one row per seen path, with "file" as the path and "count" as the number of passes
        /// since it was first seen. The rows persist across calls and are removed only when their
        /// file is deleted.
        /// </summary>
        static DataTable xmlFiles = new DataTable();

        public static void StartXMLImport()
        {
            // Stop is checked before each sleep, so a stop request is noticed after the current
            // import finishes and before the next wait.
            while ( true )
            {
                if ( WiFiServer.Stop ) return;
                Thread.Sleep( 5000 );
                ImportDokument();                
            }
        }


        public static void ImportDokument()
        {
            Debug.WriteLine( "In" );

            // An empty or missing folder ends the pass before any counter is advanced.
            string importDir = WiFiServer.Main.OptimaXmlDir.Trim();
            if ( importDir == "" ) { Debug.WriteLine( "Out" ); return; }
            if ( !Directory.Exists( importDir ) ) { Debug.WriteLine( "Out" ); return; }
            string[] files = Directory.GetFiles( importDir, "*.xml" );

            // The columns are added on the first pass only, because the table is static.
            if ( xmlFiles.Columns.Count == 0 )
            {
                xmlFiles.Columns.Add( "file", Type.GetType( "System.String" ) );
                xmlFiles.Columns.Add( "count", Type.GetType( "System.Int32" ) );
            }

            // Existing rows are incremented before new files are added. A new file therefore
            // starts at 0, has 1 on the next pass and 2 on the one after, and is processed on that
            // third pass.
            for ( int i = 0; i < xmlFiles.Rows.Count; i++ )
            {
                xmlFiles.Rows[i]["count"] = (int)xmlFiles.Rows[i]["count"] + 1;
            }
            foreach ( string ff in files )
            {
                // Apostrophes are doubled because the path is embedded in a DataTable filter
                // expression.
                if ( xmlFiles.Select( "file = '" + ff.Replace( "'", "''" ) + "'" ).Length == 0 )
                {
                    DataRow R = xmlFiles.NewRow();
                    R["file"] = ff;
                    R["count"] = 0;
                    xmlFiles.Rows.Add( R );
                }
            }

            // If the local database cannot be opened, the pass ends after the counters were
            // already advanced.
            DB oDB = new DB();
            SqlCeConnection cDB;
            if ( !oDB.OpenDB( out cDB ) ) { Debug.WriteLine( "Out" ); return; }

            Szablony_baz Sz = new Szablony_baz( 0, null, null );
            // These counts of configured extra fields gate the lookups further down, and they are
            // passed to NadajEkstraPola.
            int n1 = Sz.GetNoOfExtraField( Import_eksport.ExtraFieldtype.produkt, 0, cDB );
            int n2 = Sz.GetNoOfExtraField( Import_eksport.ExtraFieldtype.kontrahent, 0, cDB );
            int n3 = Sz.GetNoOfExtraField( Import_eksport.ExtraFieldtype.dokument, 0, cDB );

            string a1Sql, a2Sql, a3Sql;
            Optima.GetExtraFieldsSql( ExtraFieldtype.produkt, 0, out a1Sql, cDB );
            Optima.GetExtraFieldsSql( ExtraFieldtype.kontrahent, 0, out a2Sql, cDB );
            Optima.GetExtraFieldsSql( ExtraFieldtype.dokument, 0, out a3Sql, cDB );

            string pk1 = "", pk2 = "", pk3 = "";

            ADODB.Recordset rRs = null;
            ADODB.Recordset rRs2 = null;
            ADODB.Connection cnn = null;
            // Any failure to create the Optima session is swallowed here. The first use of cnn or
            // rRs then throws inside the per-file try and is handled by its catch.
            try
            {
                MelnoRio.AdoSession oSession = Optima.Login.CreateSession();
                cnn = oSession.Connection;
                rRs = new ADODB.Recordset();
                rRs2 = new ADODB.Recordset();
            }
            catch { };

            // These parser flags are shared by all files. kontr is set by ODBIORCA until the next
            // KOD. pozycje is true between the POZYCJE start and end tags. jestEkstraPole marks
            // that the current item already got its extra fields through its KOD.
            Boolean pozycje = false;
            Boolean kontr = false;
            Boolean jestEkstraPole = false;
            int dok1 = xmlFiles.Rows.Count - 1;
            // The loop runs backwards so that RemoveAt(d) cannot shift rows that are still to be
            // visited.
            for ( int d = dok1; d >= 0; d-- )
            {
                if ( (int)xmlFiles.Rows[d]["count"] < 2 ) continue;
                
                XmlReader textReader = null;
                try
                {
                    // A file that cannot be opened, for example because it is locked or gone, is
                    // skipped. Its counter keeps growing and it is tried again on every later
                    // pass.
                    textReader = XmlReader.Create( xmlFiles.Rows[d]["file"].ToString() );
                }
                catch
                {
                    try
                    {
                        textReader.Close();
                    }
                    catch { }
                    continue;
                }

                string numer = "";
                string kod = "";
                string nazwa = "";
                string ilosc = "";
                string cena = "";
                string kontrah = "";
                // r holds the bazy id of the document being imported. While it is 0, items are not
                // stored and the file is not deleted at the end.
                int r = 0;
                int kntId = 0;
                try
                {
                    while ( textReader.Read() )
                    {
                        // Tags are matched by name at any depth, so the order of elements in the
                        // file decides the result.
                        if ( textReader.Name == "ODBIORCA" && textReader.NodeType == XmlNodeType.Element ) kontr = true;

                        // The first KOD after ODBIORCA is the customer code. NUMER_PELNY must
                        // already have been read by this point, otherwise numer is still empty
                        // when the header is checked and inserted.
                        if ( kontr && textReader.Name == "KOD" && textReader.NodeType == XmlNodeType.Element )
                        {
                            kontr = false;
                            // Read() moves onto the element's text node, whose Value is the code.
                            textReader.Read();
                            kontrah = textReader.Value.Trim();

                            if ( cnn.State == (int)ADODB.ObjectStateEnum.adStateClosed )
                            {
                                MelnoRio.AdoSession oSession = Optima.Login.CreateSession();
                                cnn = oSession.Connection;
                            }
                            rRs.Open( "SELECT Knt_KntId FROM CDN.kontrahenci WHERE Knt_Kod = '" + kontrah.Replace( "'", "''" ) + "'", cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1 );
                            try
                            {
                                // If no customer matches, the cast throws, and the exception is
                                // swallowed. kntId then keeps its earlier value, which is 0 at the
                                // start of each file.
                                kntId = (int)rRs.Fields["Knt_KntId"].Value;
                            }
                            catch { }
                            rRs.Close();

                            WiFiServer.Main.RefreshGridBazy = true;
                            // A header with the same number means the document was imported
                            // before. The file is deleted and forgotten, and r is reset so the
                            // end-of-file step does nothing.
                            if ( oDB.GetValueSQL( "SELECT id FROM bazy WHERE nazwa = '" + numer.Replace( "'", "''" ) + "'", cDB ) != null )
                            {
                                textReader.Close();
                                Thread.Sleep( 100 );
                                File.Delete( xmlFiles.Rows[d]["file"].ToString() );
                                xmlFiles.Rows.RemoveAt( d );
                                r = 0;
                                break;
                            }
                            // The id is read back by name after the insert. Deleting produkty rows
                            // with that id clears any leftovers before the items are added.
                            oDB.SqlCmd( "insert into bazy (nazwa, status, id_kontrah) values('" + numer.Replace( "'", "''" ) + "',1," + kntId + ")", cDB );
                            object idBazy = oDB.GetValueSQL( "select id from bazy where nazwa='" + numer.Replace( "'", "''" ) + "'", cDB );
                            // Without an id, r stays 0, so every item of this file is skipped.
                            if ( idBazy == null ) continue;
                            r = (int)idBazy;
                            oDB.SqlCmd( "delete from produkty where id=" + r, cDB );
                        }
                        if ( textReader.Name == "POZYCJE" && textReader.NodeType == XmlNodeType.Element ) pozycje = true;
                        if ( textReader.Name == "POZYCJE" && textReader.NodeType == XmlNodeType.EndElement ) pozycje = false;

                        // A KOD inside POZYCJE is the item code. It reuses the kontrah variable,
                        // and its stock value from GetStanMag goes into pk3 with '.' as the
                        // decimal mark.
                        if ( pozycje && textReader.Name == "KOD" && textReader.NodeType == XmlNodeType.Element )
                        {                            
                            textReader.Read();
                            kontrah = textReader.Value.Trim();

                            if ( cnn.State == (int)ADODB.ObjectStateEnum.adStateClosed )
                            {
                                MelnoRio.AdoSession oSession = Optima.Login.CreateSession();
                                cnn = oSession.Connection;
                            }
                            pk3 = Optima.GetStanMag( textReader.Value.ToString(), rRs, cnn ).ToString().Replace( ',', '.' );
                            rRs.Close();

                            // The same gate is used for the EAN lookup below. When it fails, pk1
                            // and pk2 stay empty and pk3 keeps the stock value.
                            if ( n1 + n2 + n3 > 0 && n1 != 29 && n1 + n2 + n3 != 30 )
                            {
                                string sqlTowar = "SELECT *, RIGHT(twr_Nazwa, 20) AS nazwa20 FROM CDN.Towary WHERE Twr_Kod = '" + kontrah.Replace( "'", "''" ) + "'";
                                rRs.Open( sqlTowar, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1 );
                                int Twr_Id = 0;
                                if ( !rRs.EOF ) Twr_Id = Convert.ToInt32( rRs.Fields["Twr_TwrId"].Value );
                                // An item that is missing from CDN.Towary gets no extra fields,
                                // but it is still stored when its ILOSC arrives.
                                if ( Twr_Id == 0 )
                                {
                                    rRs.Close();
                                    continue;
                                }

                                // Setting this flag makes the EAN step skip a second lookup of the
                                // same item.
                                jestEkstraPole = true;
                                NadajEkstraPola( n1, n2, n3, a1Sql, a2Sql, a3Sql, ref pk1, ref
pk2, ref pk3, rRs, rRs2, cnn, Twr_Id );
                                rRs.Close();
                            }
                        }

                        if ( textReader.Name == "NUMER_PELNY" && textReader.NodeType == XmlNodeType.Element )
                        {
                            textReader.Read();
                            numer = textReader.Value.Trim();
                        }

                        if ( pozycje && textReader.Name == "NAZWA" && textReader.NodeType == XmlNodeType.Element )
                        {
                            textReader.Read();
                            nazwa = textReader.Value.Trim();
                        }

                        if ( pozycje && textReader.Name == "EAN" && textReader.NodeType == XmlNodeType.Element )
                        {
                            textReader.Read();
                            kod = textReader.Value.Trim();
                            // An empty EAN is replaced by the item code, padded to 49 characters
                            // and ended with a dot. For example "ABC" becomes "ABC" followed by 46
                            // spaces and ".", 50 characters in all. A code of 50 characters or
                            // more loses the dot when it is cut to 50 below.
                            if ( String.IsNullOrEmpty( kod ) ) 
                            {
                                kod = kontrah;
                                kod = kod.PadRight( 49, ' ' );
                                kod = kod + ".";                                
                            }
                            else
                            if ( !jestEkstraPole )
                            {
                                // A non-empty EAN is used to find the item only when its KOD did
                                // not already supply the extra fields.
                                if ( n1 + n2 + n3 > 0 && n1 != 29 && n1 + n2 + n3 != 30 )
                                {
                                    string sqlTowar = "SELECT *, RIGHT(twr_Nazwa, 20) AS nazwa20 FROM CDN.Towary WHERE Twr_EAN = '" + kod.Replace( "'", "''" ) + "'";
                                    rRs.Open( sqlTowar, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, 1 );
                                    int Twr_Id = 0;
                                    if ( !rRs.EOF ) Twr_Id = Convert.ToInt32( rRs.Fields["Twr_TwrId"].Value );
                                    if ( Twr_Id == 0 )
                                    {
                                        rRs.Close();
                                        continue;
                                    }

                                    NadajEkstraPola( n1, n2, n3, a1Sql, a2Sql, a3Sql, ref pk1, ref
pk2, ref pk3, rRs, rRs2, cnn, Twr_Id );
                                    rRs.Close();
                                }
                            }
                        }

                        if ( pozycje && textReader.Name == "PO_RABACIE_WAL_DOKUMENTU" && textReader.NodeType == XmlNodeType.Element )
                        {
                            textReader.Read();
                            cena = textReader.Value.Trim();
                        }

                        // ILOSC ends an item and triggers its insert, so NAZWA, EAN, KOD and the
                        // price must come before it within each item.
                        if ( pozycje && textReader.Name == "ILOSC" && textReader.NodeType == XmlNodeType.Element )
                        {
                            // With no header row, the quantity is ignored. Its text node is simply
                            // read as the next node.
                            if ( r == 0 ) continue;
                            textReader.Read();
                            ilosc = textReader.Value.Trim();
                            // An empty quantity becomes 0. An empty or non-numeric price makes
                            // LiczbaSql throw, which sends the whole file to the catch below.
                            if ( ilosc.Trim() == "" ) ilosc = "0";

                            // The name and code are run through PolishLetter, then trimmed and cut
                            // to the 50 characters stored.
                            nazwa = Import_eksport.IE.PolishLetter( nazwa );
                            nazwa = (nazwa.Trim().Length <= 50 ? nazwa.Trim() : nazwa.Trim().Substring( 0, 50 ));
                            kod = Import_eksport.IE.PolishLetter( kod );
                            kod = (kod.Trim().Length <= 50 ? kod.Trim() : kod.Trim().Substring( 0, 50 ));
                            oDB.SqlCmd( "insert into produkty (id,ean,nazwa,ilosc,cena,pole1,pole2,pole3) values(" + r + ",'" + kod.Replace( "'", "''" ) + "','" + nazwa.Replace( "'", "''" ) + "'," + LiczbaSql( ilosc ) + "," + LiczbaSql( cena ) + ",'" + pk1.Replace( "'", "''" ) + "','" + pk2.Replace( "'", "''" ) + "','" + pk3.Replace( "'", "''" ) + "')", cDB );                            

                            // Item values are cleared so that a missing tag in the next item does
                            // not reuse this item's data.
                            kod = ""; nazwa = ""; ilosc = ""; cena = ""; pk3 = pk2 = pk1 = ""; kontrah = "";
                            jestEkstraPole = false;
                        }
                    }
                }
                catch ( System.Exception ex )
                {
                    try
                    {
                        textReader.Close();
                    }
                    catch { }
                    try
                    {
                        // If rRs is null, reading its State throws, and that exception is
                        // swallowed as well.
                        if ( rRs.State != (int)ADODB.ObjectStateEnum.adStateClosed ) rRs.Close();
                    }
                    catch { }
                    try
                    {
                        if ( rRs2.State != (int)ADODB.ObjectStateEnum.adStateClosed ) rRs2.Close();
                    }
                    catch { }
                    // A document row created on this pass is removed so the retry is not taken
                    // for a duplicate.
                    if ( r > 0 )
                    {
                        try
                        {
                            using ( SqlCeCommand cmd = new SqlCeCommand( "delete from produkty where id=@id", cDB ) )
                            {
                                cmd.Parameters.AddWithValue( "@id", r );
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "delete from bazy where id=@id";
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch { }
                    }
                    try
                    {
                        WiFiServer.Main.SWLog.WriteLine( DateTime.Now + " Błąd formatu XML! (" + ex.Message + ")" );
                    }
                    catch { }
                    // The file stays in the folder and in xmlFiles, so it is read again on every
                    // later pass until it succeeds.
                    continue;
                }
                textReader.Close();

                if ( r > 0 )
                {
                    // There is a short pause after closing the reader before the file is deleted.
                    // If the delete fails, the row stays, and the next pass finds the existing
                    // header and deletes the file then.
                    Thread.Sleep( 100 );
                    try
                    {
                        File.Delete( xmlFiles.Rows[d]["file"].ToString() );
                        xmlFiles.Rows.RemoveAt( d );
                    }
                    catch { }

                    // The header's date is set to the local time, formatted as yyyy-MM-dd
                    // HH:mm:ss, even when the file could not be deleted.
                    oDB.SqlCmd( "UPDATE bazy SET data='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE id=" + r, cDB ); // zmiana daty bazy
                }
            }
            // cnn is the last session opened. Sessions reopened inside the loop replace it.
            if ( cnn != null ) try 
                { 
                    cnn.Close(); 
                } 
                catch 
                { 
                };
            cDB.Close();
            Debug.WriteLine( "Out" );
        }
        private static string LiczbaSql( string s )
        {
            // The text is parsed and printed with the invariant culture, so the SQL always gets
            // '.' as the decimal mark. For example "12.50" gives "12.50" and "1e2" gives "100".
            // NumberStyles.Float does not allow a thousands separator, so "12,5" throws
            // FormatException.
            return decimal.Parse( s, NumberStyles.Float, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Fills up to three extra-field values for one item, processing only the kinds whose count
        /// is above zero. rRs must be open on the item's CDN.Towary row. When a SQL fragment is
        /// set, the starting value comes from the column named by GM.GetFieldName. Otherwise the
        /// incoming value is kept, which for p3 is the caller's stock figure. The value is then
        /// passed through GetTwrAttr with TwrId and rRs2, trimmed, and cut to 50 characters.
        /// </summary>
        private static void NadajEkstraPola( int n1, int n2, int n3, string a1, string a2, string a3, ref string p1, ref string p2, ref string p3, ADODB.Recordset rRs, ADODB.Recordset rRs2, ADODB.Connection cnn, int TwrId )
        {

            if ( n1 > 0 ) 
            {
                if ( a1 != "" ) p1 = rRs.Fields[GM.GetFieldName( a1, true )].Value.ToString();
                p1 = Optima.GetTwrAttr( p1, a1, n1, TwrId, rRs2, cnn );
                p1 = (p1.Trim().Length <= 50 ? p1.Trim() : p1.Trim().Substring( 0, 50 ));
            }
            if ( n2 > 0 )
            {
                if ( a2 != "" ) p2 = rRs.Fields[GM.GetFieldName( a2, true )].Value.ToString();
                p2 = Optima.GetTwrAttr( p2, a2, n2, TwrId, rRs2, cnn );
                p2 = (p2.Trim().Length <= 50 ? p2.Trim() : p2.Trim().Substring( 0, 50 ));
            }
            if ( n3 > 0 )
            {
                if ( a3 != "" ) p3 = rRs.Fields[GM.GetFieldName( a3, true )].Value.ToString();
                p3 = Optima.GetTwrAttr( p3, a3, n3, TwrId, rRs2, cnn );
                p3 = (p3.Trim().Length <= 50 ? p3.Trim() : p3.Trim().Substring( 0, 50 ));
            }
        }

    }    
}
