/*
 * Moves product and document files between a warehouse program and a WiFi terminal server through
 * fixed text files, running the whole job from the constructor and reporting the result in
 * ErrLevel. The executable name and the argument count or letter pick export (products out) or
 * import (document codes in). In download.exe mode, ChangeFormat converts column separators and
 * decimal characters before export or after import. Files are usually copied to a ".$$$" temporary
 * name, given extra access rights, and then moved over the target. The helpers show their own
 * message box and return false, and callers turn false into ErrLevel -1. The dcoll prefix and the
 * Produkty, Kody and Test fields are shared state that the constructor sets before any other
 * method runs.
 */
using System;
using System.Text;
using System.IO;
using ServerWiFi;
using System.Windows.Forms;
using System.Threading;
using WiFiDriver.Properties;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;


namespace WiFiDriver
{
    /// <summary>
    /// All work runs inside the constructor, so the caller only builds the object and then reads
    /// ErrLevel, which Program.Main returns as the process exit code.
    /// </summary>
    class Code
    {

        /// <summary>
        /// Static, so Program can use it as the caption of its own warning before any instance
        /// exists, and every message box here uses it too.
        /// </summary>
        public static string Title = "Sterownik - TELNELIX Kolektor CE WiFi v1.1"; 

        /// <summary>
        /// Stays 0 on success and when no arguments are given; it becomes -1 as soon as the chosen
        /// export, import or conversion step returns false.
        /// </summary>
        public int ErrLevel = 0;
        /// <summary>
        /// True only when the executable's file name is exactly "download.exe" (the comparison is
        /// case sensitive). It switches the constructor to letter-based arguments and makes GM
        /// replace the file paths.
        /// </summary>
        bool WFMagDos = false;
        /// <summary>
        /// Set only by a second argument of exactly "/test". It skips OtherGM, writes sample rows
        /// instead of copying the product file, and shows step-by-step diagnostic messages.
        /// </summary>
        bool Test = false;

        // Pliki
        string Produkty = "produkty.txt";
        /// <summary>
        /// These four names are relative to the current directory and get the dcoll prefix in the
        /// constructor.
        /// </summary>
        string Wielokody = "wielokod.txt";
        string Nowe = "nowe.txt";
        string Kody = "kody.txt";
        /// <summary>
        /// Either empty or "DCOLL" plus the directory separator, and it is prepended to every
        /// exchange file name used below.
        /// </summary>
        string dcoll = "";


        public Code(string[] arg)
        {

            // Splitting on both slash kinds and taking the last piece yields the bare file name,
            // e.g. "C:\Tools\download.exe" gives "download.exe".
            string PathApp = Application.ExecutablePath;
            string[] aPathApp = PathApp.Split('\\', '/');
            // download.exe
            if (aPathApp[aPathApp.Length - 1] == "download.exe") WFMagDos = true;
            

            // The test is case insensitive and matches DCOLL anywhere in the startup path. The
            // prefix is relative, though, so files resolve under the current directory and not
            // under StartupPath.
            if (Application.StartupPath.ToUpper().Contains("DCOLL"))
            {
                dcoll = "DCOLL" + Path.DirectorySeparatorChar;
            }

            // The prefix is applied once here, and later code joins dcoll with fixed names such as
            // "produkty.ok" by itself.
            Produkty = dcoll + Produkty;
            Kody = dcoll + Kody;
            Nowe = dcoll + Nowe;
            Wielokody = dcoll + Wielokody;
            

            // With no arguments, the program only shows the about message and ends with ErrLevel
            // still 0.
            if (arg.Length < 1)
            {
                if (WFMagDos == false)
                {
                    MessageBox.Show("Program do komunikacji z SerwerWiFi\n\nCopyright (c) Telnelix Soft sp. z o.o."
                        , Title);
                }
                else
                {
                    MessageBox.Show("Program do komunikacji z SerwerWiFi\n\nCopyright (c) Telnelix Soft sp. z o.o."
                        , Title);
                }
                return;
            }

            // Only the second argument is checked, and it must be lowercase "/test" to match.
            if (arg.Length > 1 && arg[1] == "/test") Test = true;

            // GM runs after the prefixing, so in download.exe mode its Produkty and Kody values
            // replace the prefixed ones.
            GM();

            if (WFMagDos == false)
            {
                // In normal mode the argument content is not read: two or more arguments mean
                // export, and exactly one means import. For example, "x /test" exports in test
                // mode, while "/test" alone imports without test mode.
                if (arg.Length > 1)
                {
                    if (Export() == false) ErrLevel = -1;
                }
                else
                {
                    if (Import() == false) ErrLevel = -1;
                }
            }
            else
            {
                // The first argument picks the direction in either letter case. Any other value
                // does nothing and leaves ErrLevel at 0.
                if (arg[0] == "/e" || arg[0] == "/E")
                {
                    // Conversion comes first on export, so the product file is already tab
                    // separated with dot decimals when Export copies it. A failed conversion stops
                    // the run before any export.
                    if (ChangeFormat(true, arg) == false)
                    {
                        ErrLevel = -1;
                        return;
                    }
                    if (Export() == false) ErrLevel = -1;
                }
                if (arg[0] == "/i" || arg[0] == "/I")
                {
                    // On import the order is reversed: Import first places the kody file, and
                    // ChangeFormat then rewrites it into the separator the caller asked for.
                    if (Import() == true)
                    {
                        if (ChangeFormat(false, arg) == false) ErrLevel = -1;
                    }
                    else
                    {
                        ErrLevel = -1;
                    }                   
                }
            }
        }

        // -------------------------------------------------
        #region Export
        bool Export()
        {
            // Outside test mode, OtherGM(false) first replaces produkty.txt with mgs_a.txt when
            // the program runs under a DCOLL path, and it fails if mgs_a.txt is absent.
            if (!Test)
            {
                if (OtherGM(false) == false) return false;
            }

            // sprawdzam flage
            string Flags = dcoll + "WiFiDriver.ini";

            

            // The ini file must exist because its first two lines act as flags. The first
            // character of each line is compared with 'y'.
            if (File.Exists(Flags) == false)
            {
                MessageBox.Show("Brak pliku: " + Flags + "\nSprawdź czy SerwerWiFi jest poprawnie zainstalowany"
		    + "\nKatalog bieżący: " + System.IO.Directory.GetCurrentDirectory(), Title
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            // Funkcja wymiany cen przy wczytywaniu
            bool bKontrahenci = File.Exists("kontrahenci.txt");
            // kontrahenci.txt is renamed to kontrahenci.ok before anything else. If no product
            // file exists afterwards, the export counts as successful because this rename was the
            // only work needed.
            if(bKontrahenci)
            {   // podmieniam plik bo Serwer bazuje na tym pliku
                MoveFile("kontrahenci.txt", "kontrahenci.ok");
            }
            
            // najpierw wykorzystajmy plik Flags do sprawdzenie czy jest tryb ręcznego nadpisywania produktów
            // i sprawdźmy czy SerwerWiFi wczytał produkty. To sprawdzimy sprawdzając czy jest plik "PRODUKTY.OK"


            StreamReader srS = (StreamReader)OpenFile(Flags, 'R', false);
            // OpenFile has already shown an error when it returns null, so this line only stops
            // the export.
            if (srS == null) return false;
            // Line one's first character chooses the timestamped-file mode; line two's first
            // character changes the wording and the wait loop in the other mode.
            string StrFlags = srS.ReadLine();
            string StrFlags1 = srS.ReadLine();
            srS.Close();
            // Test mode does not need a product file because TestExp writes sample rows into the
            // temporary file instead.
            if (Test == false)
            {
                if (!File.Exists(Produkty))
                {
                    if (bKontrahenci)
                    {
                        return true;
                    }
                    else
                    {  
                        MessageBox.Show(
                            "Brak pliku: " + Produkty + "\nSprawdź dostęp do katalogów (Vista,Win7)", Title
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            // wg nowego sposobu. Jesli plik Wielokody istnieje to go wykorzystuje. Inaczej przegrywam produkty.
            if (StrFlags[0] == 'y')
            {
                // Nazwy plikow z data i godzina
                string Dataczas = System.DateTime.Now.ToString().Replace('/', '-');
                // Inside timestamped mode each export produces new dated copies instead of
                // overwriting fixed .ok files. The wielokod file is copied only when it exists.
                if (File.Exists(Wielokody))
                {
                    // The suffix comes from DateTime.Now.ToString() in the current culture, with
                    // slashes turned into dashes here and colons turned into dashes next, so the
                    // name is a valid file name.
                    string PlikWielokod = dcoll + "wielokod_" + Dataczas + ".txt";

                    // Wyrzuc :
                    PlikWielokod = PlikWielokod.Replace(':', '-');

                    // DeleteFile returns true when nothing exists, so this fails only when an
                    // existing file with that name cannot be removed.
                    if(DeleteFile(PlikWielokod) == false) return false;
              
                    // The copy goes to a temporary name first and is then moved, so the dated
                    // target appears in one rename while the source file stays in place.
                    if (CopyFile(Wielokody, dcoll + "wielokod.$$$") == false) return false;
                    AdminAccess(dcoll + "wielokod.$$$");
                    if (MoveFile(dcoll + "wielokod.$$$", PlikWielokod) == false) return false;
                }

                // It uses the same Dataczas value as the wielokod copy, so both files from one
                // export share a suffix.
                string PlikProdukt = dcoll + "produkty_" + Dataczas + ".txt";

                // Wyrzuc :
                PlikProdukt = PlikProdukt.Replace(':', '-');

                if (Test == false)
                {
                    if (CopyFile(Produkty, dcoll + "produkty.$$$") == false) return false;
                }
                else
                {
                    // TestExp writes produkty.$$$ directly, so the move below handles test and
                    // normal runs the same way.
                    if (TestExp() == false) return false;
                }

                // AdminAccess reports its own errors and returns nothing, so a failure to change
                // rights does not stop the export.
                AdminAccess(dcoll + "produkty.$$$");
                if (MoveFile(dcoll + "produkty.$$$", PlikProdukt) == false) return false;

                // Checks that the move really produced the dated file before the export is
                // reported as successful.
                if(File.Exists(PlikProdukt) == false) 
                {
                    MessageBox.Show("Błąd zamiany pliku: " + Produkty + "\nPowtórz operację"
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // Only test mode explains the next step, because in this mode the server side has
                // to import each dated file.
                if (Test == true)
                {
                    MessageBox.Show("Pierwsza faza testu udana, sterownik założył plik testowy: \n\n" + PlikProdukt +
                        "\n\nWejdź do SerweraWiFi i zaimportuj go. Dopiero po tej operacji terminal będzie mógł wczytać produkty."
                        + "\nPamiętaj że pracujesz w trybie wielobazowym, tzn. że import produktów w SerwerzeWiFi jest każdorazowo konieczny."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else 
            {

            // An existing produkty.ok means the previous export was not yet consumed. The export
            // refuses to overwrite it and returns false whatever the second flag says.
            if (File.Exists(dcoll + "produkty.ok"))
            {
                // The second flag only changes the advice: 'y' points to the server possibly not
                // running, anything else asks for a manual load.
                if (StrFlags1[0] == 'y')
                {

                    MessageBox.Show(
                        "SerwerWiFi nie wczytał jeszcze poprzednich produktów (PRODUKTY.OK)\nSprawdź czy serwer działa."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else
                {

                    MessageBox.Show(
                        "SerwerWiFi nie wczytał jeszcze poprzednich produktów (PRODUKTY.OK)\nWczytaj produkty w SerwerWiFi i powtórz operacje"
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);  

                }

                if (Test == true)
                {

                    if (StrFlags1[0] == 'y')
                    {
                        MessageBox.Show("Test zakończony niepowodzeniem - SerwerWiFi nie czyta bazy produktów, sprawdź czy serwer działa."
                            , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Kontynuacja testu niemożliwa. Nie została wczytana poprzednia baza produktów. Wejdź do SerweraWiFi i wczytaj ją."
                            , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    }

                }

                // Reached in every branch of the check above, so a pending produkty.ok always ends
                // the export with failure.
                return false;
            }

            // Nie ma juz produkty.ok bo od razu wgrywany jest na serwer nadpisujacy produkty.ok
            // Druga wersja, plik produkty.txt wgrywam bezposrdnio do wielokod.ok jezeli taki istnieje
            // W przeciwnym razie plik produkty.txt wgrywam do produkty.ok
            if (File.Exists(Wielokody))
            {
                // wielokod.ok is replaced only when a wielokod file exists, so an older
                // wielokod.ok stays when there is no new one.
                if (CopyFile(Wielokody, dcoll + "wielokod.$$$") == false) return false;
                AdminAccess(dcoll + "wielokod.$$$");
                if (DeleteFile(dcoll + "wielokod.ok") == false) return false;
                if (MoveFile(dcoll + "wielokod.$$$", dcoll + "wielokod.ok") == false) return false;
            }

            if (Test == false)
            {
                // Same temporary-copy scheme as the timestamped branch, but the target name is the
                // fixed produkty.ok.
                if (CopyFile(Produkty, dcoll + "produkty.$$$") == false) return false;
            }
            else
            {
                if (TestExp() == false) return false;
            }

            AdminAccess(dcoll + "produkty.$$$");
            // MoveFile deletes any existing target first; the earlier check already ensured that
            // produkty.ok was absent.
            if (MoveFile(dcoll + "produkty.$$$", dcoll + "produkty.ok") == false) return false;



            // Verifies the rename, since the export is only reported as successful when
            // produkty.ok is actually in place.
            if (File.Exists(dcoll + "produkty.ok") == false)
            {
                MessageBox.Show(
                    "Błąd zamiany pliku: " + Produkty + "\nPowtórz operację."
                    , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            if (Test == true)
            {
                // With the second flag 'y', the test waits for the server to remove produkty.ok on
                // its own to show that it read the file.
                if (StrFlags1[0] == 'y')
                {

                    MessageBox.Show(
                        "Pierwsza faza testu udana, sterownik założył plik:\n\nPRODUKTY.OK\n\nNaciśnij OK i poczekaj parę sekund na kolejną informację."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);


                    // Polls up to 10 times, one second apart. DoEvents keeps window messages
                    // flowing during the wait. A limit below 10 means the file vanished in time,
                    // e.g. after three sleeps limit is 3 and success is shown.
                    int limit = 0;
                    while (File.Exists(dcoll + "produkty.ok") && limit < 10)
                    {
                        Thread.Sleep(1000);
                        Application.DoEvents();
                        limit++;
                    };

                    if (limit < 10)
                    {

                        MessageBox.Show("Druga faza testu udana, SerwerWiFi wczytał produkty. Możesz już wczytać je na terminalu."
                            , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {

                        MessageBox.Show("SerwerWiFi nie wczytał produktów. Sprawdź czy SerwerWiFi działa (ikona w dolnym prawym rogu - Tray)"
                            , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {

                    MessageBox.Show(
                        "Pierwsza faza testu udana, sterownik założył plik testowy: \n\nPRODUKTY.OK\n\nWejdź do SerweraWiFi i zaimportuj go. Dopiero po tej operacji terminal będzie mógł wczytać produkty."
                        + "\nPamiętaj że pracujesz w trybie ręcznego nadpisywania produktów, tzn. że import produktów w SerwerzeWiFi jest każdorazowo konieczny."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
          }
          }

        // Also reached by a test run whose wait ran out, because the timeout only shows a message.
        return true;
        }
        #endregion


        // ...................................................
        bool Import()
        {
            // Auto stays true when kody.ok already exists in the current directory or under dcoll.
            // Otherwise the server dialog is used, and its instance is needed later to delete the
            // document.
            bool Auto = true;
            WiFiServer WiFiServer = null;

            if (File.Exists("kody.ok") == false && File.Exists(dcoll + "kody.ok") == false)
            {
                Auto = false;
                // In test mode no dialog is opened; the user is told to send a document first, and
                // the import fails.
                if (Test == true)
                {
                    MessageBox.Show("Brak pliku: KODY.OK\nWejdź do SerwerWiFi wyślij dokument i powtórz operację ponownie."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MessageBox.Show("Jeśli nie ma żadnego dokumentu w SerwerzeWiFi to musisz go najpierw wysłać z terminala."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                // The dialog is shown modally, and only a kody.ok in the current directory,
                // without the dcoll prefix, counts as its result.
                WiFiServer = new WiFiServer(true);

                WiFiServer.ShowDialog();
                if (File.Exists("kody.ok") == false) return false;
            }

            // Specjalnie dla magazynu. Tam musi byc z diskname na poczatku, w tekstowym nie moze byc.
            // W trakcie kombinaowania pojawil sie dziwny plik KODY.OK lub kody.ok w katalogu dcoll. 
            if (dcoll != "")
            {
                // With a prefix, a kody.ok in the current directory replaces the one under DCOLL,
                // so all later steps read only the dcoll path.
                if (File.Exists("kody.ok") == true) 
                {
                    // The result is not checked here, and File.Move is called directly rather than
                    // through MoveFile.
                    DeleteFile(dcoll+"kody.ok");
                    File.Move("kody.ok", dcoll + "kody.ok");
                }
            }

            // Copying rather than moving keeps kody.ok in place until the user confirms deletion
            // below. If the user answers No, the document stays for a later run.
            if (CopyFile(dcoll + "kody.ok", dcoll + "kody.$$$") == false) return false;

            // The old output is removed explicitly before the rename; MoveFile would also delete
            // it, but this gives an early, separate failure point.
            if (DeleteFile(Kody) == false) return false;
            if (MoveFile(dcoll + "kody.$$$", Kody) == false) return false;

            // Checks that the rename actually produced the output file before the import
            // continues.
            if (File.Exists(Kody) == false)
            {
                MessageBox.Show("Błąd zamiany pliku: " + Kody + "\nPowtórz operację ponownie."
                    , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;

            }
            
             
            // nowe.ok is optional, and when present it is moved, not copied, so it is consumed by
            // this run.
            if (File.Exists(dcoll + "nowe.ok"))
            {
                if (DeleteFile(Nowe) == false) return false;
                if (MoveFile(dcoll + "nowe.ok", Nowe) == false) return false;

                if (File.Exists(Nowe) == false)
                {
                    // If the nowe file cannot be confirmed, the freshly written kody file is
                    // removed too, so the two outputs do not appear without each other.
                    if (DeleteFile(Kody) == false) return false;
                    MessageBox.Show(
                        "Błąd zamiany pliku: " + Nowe + "\nPowtórz operację ponownie."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }

            // Test polega na tym że nie skasuje dokumentu tylko powiadomi użytkownika o miejscu zapisu  
            // i o tym że musi dokument w SerwerzeWiFi skasować

            if (Test == false)
            {
                // Answering Yes removes the document on both sides, while No leaves kody.ok so the
                // same document is read again next time.
                if (System.Windows.Forms.DialogResult.Yes ==
                    MessageBox.Show("Dokument wczytany do: " + Kody + "\nCzy skasować dokument w SerwerWiFi"
                    , Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {


                    // UsunDokum is called only when the dialog path created WiFiServer. In Auto
                    // mode the field is still null and this call is skipped.
                    if (Auto == false) WiFiServer.UsunDokum();
                    // DeleteFile succeeding is not enough, so the next check looks for the file
                    // again and warns that it would otherwise be imported twice.
                    if (DeleteFile(dcoll + "kody.ok") == false) return false;

                    if (File.Exists(dcoll + "kody.ok"))
                        MessageBox.Show(
                        "Błąd kasowania pliku: KODY.OK\nWykasuj plik ręcznie inaczej dokument zostanie wgrany ponownie!"
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Test mode never deletes anything, and only tells the user where the document was
                // written.
                MessageBox.Show("Test zakończony pomyślnie. Dokument jest w pliku: " + Kody +
                    "\nDokument ten możesz w SerwerzeWiFi anulować i potem ponownie wysłać lub usunąć.\nJeśli nic nie zrobisz to program magazynowy wczyta go w pierwszej kolejności."
                    , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (Test == false)
            {
                // Runs whether the user answered Yes or No. Under a DCOLL path it renames kody.txt
                // under dcoll to mgr_a.txt, using the fixed name rather than the Kody field.
                if (OtherGM(true) == false) return false;
            }

            return true;
        }

        /// <summary>
        /// Writes two tab-separated sample rows into produkty.$$$, overwriting it, so test exports
        /// need no real product file.
        /// </summary>
        bool TestExp()
        {

            StreamWriter Sw = (StreamWriter)OpenFile(dcoll + "produkty.$$$", 'W', false);
            if (Sw == null) return false;

            Sw.WriteLine("1\tTest1\t1.000\t2.00");
            Sw.WriteLine("2\tTest2\t1.000\t2.00");

            Sw.Close();

            return true;
        }

        /// <summary>
        /// Does nothing but pause unless the startup path contains DCOLL, the same test the
        /// constructor uses to set dcoll. Import renames the kody file to mgr_a.txt; export
        /// replaces produkty.txt with mgs_a.txt.
        /// </summary>
        bool OtherGM(bool Import)
        {
            if (Application.StartupPath.ToUpper().Contains("DCOLL"))
            {
                if (Import)
                {
                    if (File.Exists(dcoll + "mgr_a.txt"))
                    {
                        // An existing mgr_a.txt is cleared first; MoveFile would delete it anyway.
                        if (DeleteFile(dcoll + "mgr_a.txt") == false) return false;
                    }
                    if (MoveFile(dcoll + "kody.txt", dcoll + "mgr_a.txt") == false) return false;
                }

                if (!Import)
                {
                    if (File.Exists(dcoll + "produkty.txt"))
                    {
                        if (DeleteFile(dcoll + "produkty.txt") == false) return false;
                    }

                    // Export cannot go on without mgs_a.txt, because it becomes the product file
                    // that Export copies next.
                    if (File.Exists(dcoll + "mgs_a.txt") == false)
                    {
                        MessageBox.Show("Brak pliku: DCOLL\\MGS_A.TXT z towarami !", Title
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                    if (MoveFile(dcoll + "mgs_a.txt", dcoll + "produkty.txt") == false) return false;
                }
            }

            // The 200 ms pause happens on every call, including when nothing was moved.
            Thread.Sleep(200);

            return true;
        }

        /// <summary>
        /// Only download.exe mode changes paths. Produkty becomes a file in an AXED folder under
        /// the current directory, and Kody becomes "a", both without the dcoll prefix.
        /// </summary>
        void GM()
        {
            if (WFMagDos == true)
            {
                Produkty = Path.Combine("AXED", "cennik.txt");
                Kody = "a";
            }
        }

        /// <summary>
        /// Adds an allow FullControl rule for the well-known World SID. Translating it through
        /// NTAccount gives the account name in the local Windows language. Any exception is only
        /// shown, and the caller is not told about it.
        /// </summary>
        void AdminAccess(string Path)
        {
            try
            {
                SecurityIdentifier sid_world = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                NTAccount userAccount = (NTAccount)sid_world.Translate(typeof(NTAccount));
                FileSecurity fSecurity = File.GetAccessControl(Path);
                fSecurity.AddAccessRule(new FileSystemAccessRule(userAccount
                    , FileSystemRights.FullControl
                    , AccessControlType.Allow));
                File.SetAccessControl(Path, fSecurity);
            }
            catch (Exception e)
            { 
                MessageBox.Show(e.Message);
            }
        }

        // -------------------------------------------- Pliki
        object OpenFile(string Path, char Mode, bool Append)
        {
            if (Mode == 'R')
            {
                StreamReader Sr;
                try
                {
                    Sr = new StreamReader(Path, System.Text.Encoding.GetEncoding("Windows-1250"));
                }
                catch
                {
                    MsgErr("Błąd otwarcia pliku: " + Path);

                    return null;
                }

                return Sr;
            }
            else
            {
                StreamWriter Sw;
                try
                {
                    Sw = new StreamWriter(Path, Append, System.Text.Encoding.GetEncoding("Windows-1250"));
                }
                catch
                {
                    MsgErr("Błąd otwarcia pliku: " + Path);


                    return null;
                }

                return Sw;
            }
        }

        /// <summary>
        /// A file that does not exist counts as deleted, so callers can use this before a move
        /// without checking first.
        /// </summary>
        bool DeleteFile(string Path)
        {
            if (File.Exists(Path) == false) return true;

            try
            {
                File.Delete(Path);
            }
            catch
            {
                MsgErr("Błąd kasownia pliku: " + Path);


                return false;
            }
            return true;
        }

        /// <summary>
        /// File.Move throws when the destination exists, so the destination is deleted first. A
        /// failed delete has already shown its own message, and false returns without a second one.
        /// </summary>
        bool MoveFile(string Path1, string Path2)
        {
            try
            {
                if (DeleteFile(Path2) == false) return false;
                System.IO.File.Move(Path1, Path2);
            }
            catch
            {
                MsgErr("Błąd zmiany nazwy pliku na: " + Path2);


                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrite is enabled, so an old temporary file from an earlier run does not block the
        /// copy.
        /// </summary>
        bool CopyFile(string Path1, string Path2)
        {
            try
            {
                System.IO.File.Copy(Path1, Path2, true);
            }
            catch
            {
                MsgErr("Błąd kopiowania pliku do: " + Path2);

                return false;
            }
            return true;
        }

        /// <summary>
        /// True only for major version 6 with minor 0, 1 or 2. For example, 6.1 gives true, while
        /// 6.3 and 10.0 give false.
        /// </summary>
        bool IfVistaWin7()
        {
            int Major = System.Environment.OSVersion.Version.Major;
            if (Major == 6)
            {
                int Minor = System.Environment.OSVersion.Version.Minor;
                if (Minor < 3) return true;
            }

            return false;
        }

        /// <summary>
        /// On the versions IfVistaWin7 accepts, the message adds advice about administrator rights.
        /// In test mode, answering Yes opens Explorer in the program folder so the user can change
        /// the setting. On other versions it is a plain error box.
        /// </summary>
        void MsgErr(string Msg)
        {
            string PathApp = Application.ExecutablePath;
            string[] aPathApp = PathApp.Split('\\', '/');
            // The executable name is taken the same way the constructor does, so the advice names
            // the actual file, e.g. DOWNLOAD.EXE.
            string Sterownik = aPathApp[aPathApp.Length - 1];

            if (IfVistaWin7() == true)
            {
                if (Test == true)
                {
                    if (MessageBox.Show(Msg + "\n\nŚcieżka do sterownika: " + Application.StartupPath
                        + "\n\nAby przetestować połączenie należy sterownikowi: " + Sterownik.ToUpper() + " nadać uprawnienia administratora."
                        + "\nNależy kliknąć na nim prawym klawiszem myszy i w zakładce Zgodność w Poziomie uprawnień zaznaczyć opcję: Uruchom ten program jako administrator."
                        + "\nCzy chcesz to zrobić ?"
                        , Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    string PathToFile = Application.StartupPath;
                    // Explorer is started from the WINDIR folder, with the startup folder as its
                    // argument, so it opens that folder.
                    string WinDir = Environment.GetEnvironmentVariable("WINDIR");
                    Process Explorer = new Process();
                    Explorer.StartInfo.FileName = WinDir + "\\explorer.exe";
                    Explorer.StartInfo.Arguments = PathToFile;
                    Explorer.Start();
                }
                else
                {
                    MessageBox.Show(Msg + "\n\nŚcieżka do sterownika: " + Application.StartupPath
                        + "\n\nSprawdź czy program magazynowy (GM) jest uruchamiany z prawami administratora (kliknij na ikonie GM - zakładka Zgodność)."
                        , Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(Msg, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts leading characters that are digits, '.', ',', '-' or space. The string is numeric
        /// only if the count reaches its length: "12,50" is true, "A1" is false, and an empty
        /// string is true because 0 equals 0.
        /// </summary>
        bool IfNumber(string Num)
        {
            int i = 0;
            while (i < Num.Length && (((Num[i] >= '0' && Num[i] <= '9') || Num[i] == '.' || Num[i] == ',' || Num[i] == '-') || Num[i] == ' ')) i++;
            if (i == Num.Length) return true;

            return false;
        }

        /// <summary>
        /// Reads the column separator from arg[1] and the decimal character from arg[2]; each
        /// counts only when that argument is exactly two characters, and its second character is
        /// taken. For example, "/e /; /," gives separator ';' and decimal ','. Export turns the
        /// file into tabs and dots, and import does the reverse.
        /// </summary>
        bool ChangeFormat(bool Export, string[] arg)
        {
            char Separator = ' ';
            char Znak = ' ';

            if (arg.Length > 1)
            {
                if (arg[1].Length == 2)
                {
                    Separator = arg[1][1];
                }
            }


            if (arg.Length > 2)
            {
                if (arg[2].Length == 2)
                {
                    Znak = arg[2][1];
                }
            }

            // A digit as the decimal character turns the whole conversion off, and that counts as
            // success.
            if (Char.IsDigit(Znak)) return true;

            // Skips conversion when neither value was given or when the separator is a digit. For
            // example, "/e" alone leaves both as spaces and returns true.
            if (!((Separator != ' ' || Znak != ' ') && !Char.IsDigit(Separator))) return true;

            if (Separator == 't') Separator = '\t';
            // "t" means tab, and a separator that was not given also falls back to tab, e.g. when
            // only the decimal character was set.
            if (Separator == ' ') Separator = '\t';

            if (Export)
            {
                // A missing product file is not an error here; Export later decides whether it is
                // needed.
                if (File.Exists(Produkty) == false) return true;

                StreamReader sr = new StreamReader(Produkty, System.Text.Encoding.GetEncoding("Windows-1250"));
                StreamWriter sw = new StreamWriter(dcoll + "produkty.tmp", false, System.Text.Encoding.GetEncoding("Windows-1250"));
                while (true)
                {
                    string Line = sr.ReadLine();
                    if (Line == null) break;
                    // Every line must split into at least two fields, so a line without the
                    // separator, or an empty line, stops the conversion.
                    string[] Parser = Line.Split(Separator);
                    if (Parser.Length < 2)
                    {
                        MessageBox.Show("Błąd formatu pliku produkty (separator kolumn)", Title);
                        sw.Close();
                        sr.Close();
                        return false;
                    }
                    // Only fields that IfNumber accepts get the decimal character replaced by a
                    // dot. With ',' given, "2,50" becomes "2.50", while a name such as "Box,A" is
                    // left alone.
                    if (Znak != ' ')
                    {
                        for (int i = 0; i < Parser.Length; i++)
                        {
                            if (IfNumber(Parser[i]))
                            Parser[i] = Parser[i].Replace(Znak, '.');
                        }
                    }
                    Line = "";
                    // Fields are joined again with tabs, so the product file always leaves here
                    // tab separated.
                    for (int i = 0; i < Parser.Length; i++)
                    {
                        Line += Parser[i];
                        if (i < Parser.Length - 1) Line += "\t";
                    }
                    sw.WriteLine(Line);
                }
                sw.Close();
                sr.Close();
                // After a short pause, the original file is deleted and the temporary file is
                // renamed into its place.
                Thread.Sleep(100);
                File.Delete(Produkty);
                File.Move(dcoll + "produkty.tmp", Produkty);

            }
            else
            {
                // The import direction starts from the tab-separated kody file written by Import.
                if (File.Exists(Kody) == false) return true;

                StreamReader sr = new StreamReader(Kody, System.Text.Encoding.GetEncoding("Windows-1250"));
                StreamWriter sw = new StreamWriter(dcoll + "kody.tmp", false, System.Text.Encoding.GetEncoding("Windows-1250"));
                while (true)
                {
                    string Line = sr.ReadLine();
                    if (Line == null) break;
                    // Import output is always split on tabs, whatever separator was given.
                    string[] Parser = Line.Split('\t');
                    if (Parser.Length < 2)
                    {
                        MessageBox.Show("Błąd formatu pliku (źle podany 2-parametr - separator kolumn)", Title);
                        sw.Close();
                        sr.Close();
                        return false;
                    }
                    if (Znak != ' ')
                    {
                        for (int i = 0; i < Parser.Length; i++)
                        {
                            // Dots in numeric fields become the decimal character. For example,
                            // with ';' and ',', "5\t1.5" is written as "5;1,5".
                            if (IfNumber(Parser[i]))
                            Parser[i] = Parser[i].Replace('.', Znak);
                        }
                    }
                    Line = "";
                    for (int i = 0; i < Parser.Length; i++)
                    {
                        Line += Parser[i];
                        // Appending the char joins the fields with the separator the caller asked
                        // for, which is tab when none was given.
                        if (i < Parser.Length - 1) Line += Separator;
                    }
                    sw.WriteLine(Line);
                }
                sw.Close();
                sr.Close();
                Thread.Sleep(100);
                File.Delete(Kody);
                // Replaces the kody file in place, so the caller of download.exe reads the
                // converted file under the same name.
                File.Move(dcoll + "kody.tmp", Kody);

            }

            return true;
        }
        
    }
}
