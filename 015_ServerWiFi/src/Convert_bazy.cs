/*
 * Brings a stored database schema up to version 23: it reads the version kept in the ustawienia
 * table under nazwa 'verDB', runs every migration block whose threshold is above that value in
 * ascending order, then writes 23 back. MakeBackUp copies the file at DB.activeDBPath to a backup
 * named after the target version and skips the copy when that backup already exists.
 * ConverOldToNew calls WriteVersionDBToDB both for a missing or zero version and after the
 * migrations. All three methods work through the one DB field, and problems are reported to the
 * user with message boxes.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace ServerWiFi
{
    class Convert_bazy
    {
        /// <summary>
        /// Shared by all three methods: ConverOldToNew calls OpenDB on it, and WriteVersionDBToDB
        /// checks GetConnection() on this same instance, so on the VersDB == 0 path the open from
        /// ConverOldToNew is reused.
        /// </summary>
        DB DB = new DB();

        // Ostatnia wersja bazy danych
        int NumerVersji = 23;

        // Zrobienie kopi zapasowej przed konwersja bazy danych
        public bool MakeBackUp()
        {
            // With NumerVersji at 23 the backup is conver_bak_ver_23.sdf in the folder from
            // DB.GetDBDir(), so there is one backup per target version rather than one per run.
            string pathBak = Path.Combine(DB.GetDBDir(), "conver_bak_ver_" + NumerVersji + ".sdf");

            // An existing backup for this target version is kept as it is and counts as success,
            // so a second call does not overwrite the first copy.
            if (File.Exists(pathBak))
            {
                return true;
            }
            else
            {
                // The overwrite flag is true, but this line is reached only when no backup exists;
                // File.Copy throws if the source is missing or unreadable, and that exception is
                // not caught here.
                File.Copy(DB.activeDBPath, pathBak, true);
                if (!File.Exists(pathBak))
                {
                    MessageBox.Show("Błąd kopiowania pliku terminal_pc.sdf -> " + pathBak, ServerWiFi.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Returns false only when DB.OpenDB() fails or no file exists at DB.activeDBPath;
        /// otherwise it returns true, whether it migrated, only stamped the version or found the
        /// schema current.
        /// </summary>
        public Boolean ConverOldToNew()
        {
            // Stays 0 when no verDB row exists, which sends the code down the stamp-only path
            // below.
            int VersDB = 0;

            if (!DB.OpenDB())
            {
                MessageBox.Show("Błąd otwarcia bazy: terminal_pc.sdf" + "\n\nKonwersja bazy niemożliwa!" + "\nPowtórz instalację" + "\n\n" + DB.activeDBPath, ServerWiFi.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // wartosc is text, so the value passes through ToString and Convert.ToInt32; a
            // non-numeric entry throws FormatException out of this method.
            object obj = DB.GetValueSQL("select wartosc from ustawienia where nazwa='verDB'");
            if (obj != null)
                VersDB = Convert.ToInt32(obj.ToString());


            // A zero is read as a database with no recorded version: the current number is written
            // and no migration block runs, so its schema is taken as already current.
            if (VersDB==0)
            {
                WriteVersionDBToDB();
                return true;

            }

            // Equal versions need no work and return here. A stored value above 23, say 30, runs
            // none of the blocks below because every threshold is 23 or lower, yet it still gets
            // 23 written and the update message.
            if (NumerVersji == VersDB)
                return true;
            else
            {
                // Reached only for a stored version between 1 and 22 or above 23; this file check
                // comes after DB.OpenDB() has already succeeded.
                if (!File.Exists(DB.activeDBPath))
                {
                    MessageBox.Show("Brak bazy danych terminal_pc.sdf" + "\nKonwersja bazy niemożliwa!" + "\nPowtórz instalację.", ServerWiFi.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
                
                // sprawdzam kolejne podkonwersje

                if (VersDB<1)
                {
                    // Nowe tabele
                    string sql = "";

                    // This block runs only for a negative stored version, since 0 returns earlier
                    // and any positive value fails VersDB < 1.
                    sql = "CREATE TABLE konfig_bazy ( ";
                    sql += "nr_bazy INT NOT NULL UNIQUE, ";
                    sql += "zrodlo INT NOT NULL DEFAULT 1, ";
                    sql += "stany_ujemne BIT DEFAULT 0, ";
                    sql += "stany_zerowe BIT DEFAULT 0, ";
                    sql += "stany_dodatnie BIT DEFAULT 1, ";
                    sql += "cena INT ";
                    sql += ");";
                    // Neither this call nor any other DB.SqlCmd call in the chain has its result
                    // checked, so the next statement runs whatever happened to this one.
                    DB.SqlCmd(sql);

                    sql = "";
                    sql += "CREATE TABLE konfig_grupy ( ";
                    sql += "nr_bazy INT NOT NULL, ";
                    sql += "grupy INT NOT NULL ";
                    sql += ");";
                    DB.SqlCmd(sql);
                        
                    sql = "";
                    sql += "CREATE TABLE konfig_magazyny ( ";
                    sql += "nr_bazy INT NOT NULL, ";
                    sql += "magazyny INT NOT NULL ";
                    sql += ");";
                    DB.SqlCmd(sql);

                    sql = "";
                    sql += "Alter TABLE bazy ADD COLUMN data datetime ";
                    sql += "DEFAULT getdate()";
                    sql += ";";
                    DB.SqlCmd(sql);

                    sql = "";
                    sql += "Alter TABLE bazy ADD COLUMN status bit ";
                    sql += "DEFAULT 0";
                    sql += ";";
                    DB.SqlCmd(sql);

                    
                 }
                // The blocks are cumulative, not else-if: a database at version 5 skips the first
                // five tests and runs every block from VersDB < 6 through VersDB < 23 in that
                // order, so each block may rely on the tables left by earlier ones.
                if (VersDB<2)
                {
                    string sql = "";

                    // Alters konfig_bazy, so it depends on that table being present, either from
                    // before or from the VersDB < 1 block.
                    sql += "Alter TABLE konfig_bazy ADD COLUMN cena_netto bit ";
                    sql += "DEFAULT 0";
                    sql += ";";
                    DB.SqlCmd(sql);


                    sql = "Alter TABLE konfig_bazy ADD COLUMN baza_gm nvarchar(60)";
                    sql += ";";
                    DB.SqlCmd(sql);

                       
                }
            
                if (VersDB<3)
                {
                    string sql = "";

                    sql = "Alter TABLE bazy ADD COLUMN id_bazy_api INT";
                    DB.SqlCmd(sql);
                
                    sql = "Alter TABLE bazy ADD COLUMN rodzaj INT";
                    DB.SqlCmd(sql);

                    sql = "Alter TABLE dokumenty ADD COLUMN id_bazy_api INT";
                    DB.SqlCmd(sql);

                    
                }

                if (VersDB<4)
                {
                    string sql = "";

                    sql = "Alter TABLE poz_dok ADD COLUMN uwagi nvarchar(60)";
                    DB.SqlCmd(sql);
                }

                if (VersDB<5)
                {
                    string sql = "";

                    // The old index is dropped before it is recreated on (id, ean) because both
                    // use the name wg_id_ean; reversing the two statements would make the CREATE
                    // collide with the existing index.
                    sql = "DROP INDEX poz_dok.wg_id_ean";
                    DB.SqlCmd(sql);
                    
                    sql = "CREATE INDEX wg_id_ean ON poz_dok(id, ean)";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 6)
                {
                    string sql = "";

                    sql = "ALTER TABLE produkty alter column nazwa nvarchar(150)";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 7)
                {
                    string sql = "";

                    sql = "ALTER TABLE ustawienia alter column wartosc nvarchar(1000)";
                    DB.SqlCmd(sql);
                }


                if (VersDB < 8)
                {
                    string sql = "";

                    sql = "ALTER TABLE bazy ADD COLUMN wyslana BIT DEFAULT 0";
                    DB.SqlCmd(sql);
                }


                if (VersDB < 9)
                {
                    string sql = "";

                    sql = "ALTER TABLE bazy ADD COLUMN typ nvarchar(10)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE bazy ADD COLUMN id_kontrah INT";
                    DB.SqlCmd(sql);


                    // dokumenty loses symbol and id here and ile_poz further down; their data is
                    // gone once these statements succeed.
                    sql = "ALTER TABLE dokumenty DROP COLUMN symbol";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty DROP COLUMN id";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty ADD COLUMN typ nvarchar(10)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty ADD COLUMN id_kontrah INT";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty ADD COLUMN nazwa nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty ADD COLUMN kompletacja BIT";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty DROP COLUMN ile_poz";
                    DB.SqlCmd(sql);


                    // konfig is dropped before the CREATE below because the new definition reuses
                    // the name; its previous rows are not carried over.
                    sql = "DROP TABLE konfig";
                    DB.SqlCmd(sql);

                    sql = "CREATE TABLE konfig ( ";
                    sql += "opcja nvarchar(100) UNIQUE, ";
                    sql += "wartosc nvarchar(100), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "typ nvarchar(10) ";
                    sql += ");";
                    DB.SqlCmd(sql);
                    
                    // The kontrahenci table created here, with a unique, non-null nip, is dropped
                    // and rebuilt without those constraints by the VersDB < 13 block, so any
                    // database below 9 goes through both definitions.
                    sql = "CREATE TABLE kontrahenci ( ";
                    sql += "nazwa nvarchar(100), ";
                    sql += "nip nvarchar(20) UNIQUE NOT NULL, ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "id INT";
                    sql += ");";
                    DB.SqlCmd(sql);

                    
                    // Removes the uwagi column that the VersDB < 4 block adds, so a database below
                    // 4 adds it and drops it again in the same run.
                    sql = "ALTER TABLE poz_dok DROP COLUMN uwagi";
                    DB.SqlCmd(sql);
                    
                    sql = "ALTER TABLE poz_dok ADD COLUMN pole1 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE poz_dok ADD COLUMN pole2 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE poz_dok ADD COLUMN pole3 nvarchar(50)";
                    DB.SqlCmd(sql);
                    
                    sql = "ALTER TABLE poz_dok ADD COLUMN nazwa nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE poz_dok ADD COLUMN ilosc_gm numeric(18,3)";
                    DB.SqlCmd(sql);
                    
                    sql = "ALTER TABLE produkty ADD COLUMN pole1 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE produkty ADD COLUMN pole2 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE produkty ADD COLUMN pole3 nvarchar(50)";
                    DB.SqlCmd(sql);
                    
                    sql = "CREATE TABLE typy ( ";
                    sql += "typ nvarchar(10) NOT NULL, ";
                    sql += "nazwa nvarchar(100), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "id INT";
                    sql += ");";

                    DB.SqlCmd(sql);

                    // Runs after the VersDB < 7 block, so a database at version 6 ends with
                    // wartosc as nvarchar(70), not 1000; the verDB number written at the end fits
                    // in either width.
                    sql = "ALTER TABLE ustawienia ALTER COLUMN wartosc nvarchar(70)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE wielo_kody ALTER COLUMN ean nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN pole1 INT";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN pole2 INT";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN pole3 INT";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN odswiezanie BIT DEFAULT 1";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN p1 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN p2 nvarchar(50)";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN p3 nvarchar(50)";
                    DB.SqlCmd(sql);

                }

                if (VersDB < 10)
                {
                    string sql = "";

                    sql = "ALTER TABLE konfig_bazy ADD COLUMN zablokowane BIT DEFAULT 1";
                    DB.SqlCmd(sql);
                }

                // There is no threshold of 11, so a stored version of 10 runs the VersDB < 10 test
                // as false and continues here, and a stored 11 also starts with this block.
                if (VersDB < 12)
                {
                    string sql = "";

                    sql = "CREATE TABLE jm ( ";
                    sql += "ean nvarchar(50), ";
                    sql += "nazwa nvarchar(10), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "mnoznik numeric(18,3)";
                    sql += ");";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 13)
                {
                    string sql = "";

                    // Rows in kontrahenci are discarded with the table; the new definition drops
                    // the nip constraints and narrows nazwa to 50 characters.
                    sql = "DROP TABLE kontrahenci";
                    DB.SqlCmd(sql);

                    sql = "CREATE TABLE kontrahenci ( ";
                    sql += "nazwa nvarchar(50), ";
                    sql += "nip nvarchar(50), ";
                    sql += "pid int IDENTITY (1,1) PRIMARY KEY, ";
                    sql += "id int";
                    sql += ");";
                    DB.SqlCmd(sql);
                }

                if (VersDB <14)
                {
                    string sql = "";

                    //Table DDL magazyny 
                    sql = "CREATE TABLE magazyny ( ";
                    sql += "nazwa nvarchar(100), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "id INT";
                    sql += ");";
                    DB.SqlCmd(sql);

                    sql = "ALTER TABLE dokumenty ADD COLUMN id_mag INT";
                    DB.SqlCmd(sql);

              }

                if (VersDB < 15)
                {
                    string sql = "";

                    sql = "ALTER TABLE poz_dok ADD COLUMN jm nvarchar(20)";
                    DB.SqlCmd(sql);

                    //Table DDL magazyny dokumentów
                    sql = "CREATE TABLE mag_dok ( ";
                    sql += "typ nchar(10), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "id_mag INT";
                    sql += ");";
                    DB.SqlCmd(sql);

                    // For anything below 16 this jm column is short-lived: the VersDB < 16 block
                    // drops and rebuilds wielo_kody with jm already in its definition.
                    sql = "ALTER TABLE wielo_kody ADD COLUMN jm nvarchar(20)";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 16)
                {
                    string sql = "";

                    // The rebuild discards existing wielo_kody rows and makes id NOT NULL; the
                    // wg_ean_dod index is created only after the CREATE TABLE, which it needs.
                    sql = "DROP TABLE wielo_kody";
                    DB.SqlCmd(sql);

                    sql = "CREATE TABLE wielo_kody ( ";
                    sql += "ean nvarchar(50), ";
                    sql += "ean_dod nvarchar(50), ";
                    sql += "pid int IDENTITY (1,1)  PRIMARY KEY, ";
                    sql += "jm nvarchar(20), ";
                    sql += "id int NOT NULL";
                    sql += ");";

                    DB.SqlCmd(sql);
                    
                    sql = "CREATE INDEX wg_ean_dod ON wielo_kody(ean_dod, id)";
                    DB.SqlCmd(sql);
                }
                
                if (VersDB < 17)
                {
                    string sql = "";

                    // Added after the rebuild in the VersDB < 16 block, so przelicznik is not lost
                    // when a database below 16 passes through both blocks.
                    sql = "ALTER TABLE wielo_kody ADD COLUMN przelicznik numeric(18,3) default 1";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 18)
                {
                    string sql = "";

                    sql = "CREATE TABLE uzytkownicy ( ";
                    sql += "imie_nazwisko nvarchar(50), ";
                    sql += "id_magazynu INT,";
                    sql += "pid int IDENTITY (1,1) PRIMARY KEY";
                    sql += ");";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 19)
                {
                    string sql = "";

                    sql = "ALTER TABLE dokumenty ADD COLUMN kosz INT default 0";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 20)
                {
                    string sql = "";

                    sql = "ALTER TABLE produkty ADD COLUMN symbol nvarchar(50)";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 21)
                {
                    string sql = "";

                    sql = "ALTER TABLE poz_dok ADD COLUMN symbol nvarchar(50)";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 22)
                {
                    string sql = "";

                    // NOT NULL together with DEFAULT 0 lets the column be added to a produkty
                    // table that already has rows, each of which gets 0.
                    sql = "ALTER TABLE produkty ADD COLUMN status INT NOT NULL DEFAULT 0";
                    DB.SqlCmd(sql);
                }

                if (VersDB < 23)
                {
                    string sql = "";

                    sql = "CREATE TABLE opakowania ( ";
                    sql += "ean nvarchar(50), ";
                    sql += "pid_dok INT,";
                    sql += "pid int IDENTITY (1,1) PRIMARY KEY";
                    sql += ");";
                    DB.SqlCmd(sql);
                }

                // The version is written only after every applicable block has been issued, so the
                // stored number is raised to 23 whether or not individual statements took effect.
                WriteVersionDBToDB();
                // WriteVersionDBToDB leaves DB open, so the close happens here; the earlier true
                // returns leave DB as DB.OpenDB() left it.
                DB.CloseDB();
                System.Windows.Forms.MessageBox.Show("Nastąpiła aktualizacja bazy danych do wersji: " + NumerVersji, ServerWiFi.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
           
                return true;
            
        }

        /// <summary>
        /// Used both to stamp a database with no recorded version and to record a finished
        /// migration; it works with or without an existing verDB row.
        /// </summary>
        public void WriteVersionDBToDB()
        {
            // If the connection state from DB.GetConnection() is Closed, DB.OpenDB() is called
            // first; an open connection is reused as it is.
            if (DB.GetConnection().State == System.Data.ConnectionState.Closed)
                DB.OpenDB();

            // The update runs first: if the verDB row exists, it is set to 23; if not, no row
            // changes and the lookup below returns null.
            DB.SqlCmd("update ustawienia set wartosc=" + NumerVersji + " where nazwa='verDB'");

            object obj = DB.GetValueSQL("select wartosc from ustawienia where nazwa='verDB'");
            if (obj == null)
            {
                // Inserts only when the update found no verDB row, so a second call finds the row
                // and does not insert again; here the value goes in as the quoted text '23'.
                DB.SqlCmd("insert into ustawienia (nazwa,wartosc) values('verDB','" + NumerVersji + "')");
            }


        }

    }


}
