/*
 * Decides whether the program runs in demo mode by checking an activation key against a code
 * derived from the device serial. GetDeviceID chooses the serial: when GetPathToLicense is set, it
 * keeps one serial synchronised between a registry value, a file in that folder and the konfig
 * table; otherwise it turns GetSN's result into digits. KoderSN maps each digit of that serial,
 * through two 10×10 tables, to two characters. IfDemo accepts a key stored in the registry, stored
 * in a file, or given as an argument or in options, and it persists an accepted key to both
 * stores. Stored values are written as strings of 7-bit binary digits, and the install date is
 * saved with one bit toggled per character.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Linq;
using System.Collections.Generic;

//CodeSN - Funkcja kodująca SnSprzętowy znajdujący się w programie
//ze sprzętowym numerem seryjnym znajdującym się poza programem.
namespace raldanex
{
    public class license//1.
    {
        /// <summary>
        /// Must be assigned before GetDeviceID whenever GetPathToLicense is null, because the
        /// second branch calls it unconditionally.
        /// </summary>
        public delegate string DGetSN();                                            // deklaruje typ delegata
        public static DGetSN GetSN = null;                                          // tworzy instancję delegata
        #region licencja w pliku
        //jeśli jest deklaracja pathToLicense - jest to nowy algorytm. Bez niej - zachowuje się jak stary
        public delegate string DGetPathToLicense();
        /// <summary>
        /// When set, it selects the registry-and-file serial scheme and supplies the folder that
        /// setFile and getFileContent use.
        /// </summary>
        public static DGetPathToLicense GetPathToLicense = null;
        /// <summary>
        /// When GetPathToLicense is set, the registry is read first, then the def_set file; if both
        /// are empty, the built-in value is written to both and returned. A serial that comes from
        /// the file is copied back into the registry. Any serial that differs from the built-in
        /// value is written to the konfig row "randomSN", and First throws if that row is missing.
        /// </summary>
        public static string GetDeviceID()
        {
            if (GetPathToLicense != null)
            {
                #region Nowa metoda
                string SN_registry = "";
                string SN_file = "";
                string SN_constant = "3691262079";

                // A non-empty Opcje.o.randomSN replaces the built-in value for this comparison and
                // for first-run initialisation.
                if (Opcje.o.randomSN != "") SN_constant = Opcje.o.randomSN;    // wartość przepisana z poza programu (plik w Android\data)
                SN_registry = getRegSN();
                if (SN_registry == "")                                              // Brak licencji w rejestrze, czyli program uruchomiony po raz pierwszy LUB dane w rejestrze zostały skasowane                   
                {
                    SN_file = getFileContent(true);
                    if (SN_file == "")                                              // nie ma pliku, czyli pierwsze uruchomienie
                    {
                        setRegSN(SN_constant);                                      // Wpisuje do rejestru hardcodowany
                        setFile(SN_constant, null);                                 // Wpisuje do pliku hardcodowany
                    }
                    else                                                            // wczytuje SN z pliku
                    {
                        setRegSN(SN_file);
                        // tworzy wpis w konfig - czyli zabezpieczenie w wersji 6
                        if (SN_constant != SN_file)
                        {
                            Grid.raldanexDataSet.konfigDataTable t = Grid.DB.db.raldanex.konfig;
                            Grid.raldanexDataSet.konfigRow row = t.Where(p => p.opcja == "randomSN").First();
                            row.wartosc = SN_file;
                            Grid.DB.db.konfig.Update(row);
                        }
                        return SN_file;
                    }
                }
                else // (SN_registry != "") 
                {
                    if (SN_constant != SN_registry)
                    {
                        // tworzy wpis w konfig - czyli zabezpieczenie w wersji 6
                        Grid.raldanexDataSet.konfigDataTable t = Grid.DB.db.raldanex.konfig;
                        Grid.raldanexDataSet.konfigRow row = t.Where(p => p.opcja == "randomSN").First();
                        row.wartosc = SN_registry;
                        Grid.DB.db.konfig.Update(row);
                    }
                    return SN_registry;
                }
                return SN_constant;
                #endregion
            }
            else
            {
                #region Stara metoda
                // Digits are kept, letters A–Z are replaced through the fixed table below, and any
                // other character becomes '1'; e.g. "A1?" becomes "211".
                string sn = GetSN();
                char[] cTab = sn.ToCharArray();
                for (int i = 0; i < cTab.Length; i++)
                {
                    if (cTab[i] >= '0' && cTab[i] <= '9') continue;
                    {
                        if (cTab[i] == 'A') cTab[i] = '2';
                        if (cTab[i] == 'B') cTab[i] = '0';
                        if (cTab[i] == 'C') cTab[i] = '9';
                        if (cTab[i] == 'D') cTab[i] = '5';
                        if (cTab[i] == 'E') cTab[i] = '1';
                        if (cTab[i] == 'F') cTab[i] = '3';
                        if (cTab[i] == 'G') cTab[i] = '6';
                        if (cTab[i] == 'H') cTab[i] = '8';
                        if (cTab[i] == 'I') cTab[i] = '5';
                        if (cTab[i] == 'J') cTab[i] = '0';
                        if (cTab[i] == 'K') cTab[i] = '9';
                        if (cTab[i] == 'L') cTab[i] = '2';
                        if (cTab[i] == 'M') cTab[i] = '3';
                        if (cTab[i] == 'N') cTab[i] = '8';
                        if (cTab[i] == 'O') cTab[i] = '7';
                        if (cTab[i] == 'P') cTab[i] = '3';
                        if (cTab[i] == 'Q') cTab[i] = '7';
                        if (cTab[i] == 'R') cTab[i] = '9';
                        if (cTab[i] == 'S') cTab[i] = '7';
                        if (cTab[i] == 'T') cTab[i] = '0';
                        if (cTab[i] == 'U') cTab[i] = '4';
                        if (cTab[i] == 'V') cTab[i] = '4';
                        if (cTab[i] == 'W') cTab[i] = '5';
                        if (cTab[i] == 'X') cTab[i] = '7';
                        if (cTab[i] == 'Y') cTab[i] = '3';
                        if (cTab[i] == 'Z') cTab[i] = '2';
                        if ((cTab[i] < 'A' || cTab[i] > 'Z') &&   //nie litera
                            (Char.IsDigit(cTab[i]) == false))        //nie liczba
                            cTab[i] = '1';
                    }
                }
                sn = new string(cTab);
                return sn;
                #endregion
            }
        }
#endregion
        /// <summary>
        /// x, the last digit, picks the table row and each digit picks the column, appending one
        /// character from CodeSN1 and one from CodeSN2, so a 10-digit serial gives a 20-character
        /// code. Every character must be 0–9, since anything else indexes outside the tables. An
        /// empty serial returns "".
        /// </summary>
        public static string KoderSN(string SN)       // zwraca adres CodeSN
        {
            string CodeSN = "";
            if (SN.Length == 0) return CodeSN;
            byte x = (byte)(SN[SN.Length - 1] - '0');   // Ostatni znak adresu urządzenia
            for (int i = 0; i < SN.Length; i++)
            {
                byte y = (byte)(SN[i] - '0');
                CodeSN = CodeSN + CodeSN1[x, y].ToString() +
                             CodeSN2[x, y];
            }
            return CodeSN;
        }

        //Funkcja decydująca w terminalu co to klucz dobry na to urządzenie
        public static bool IfDemo(string AK1)
        {
            // These device serials are never in demo mode, whatever key is given.
            string sn = GetDeviceID();
            if (sn == "9022244127") return false;
            if (sn == "3309805026") return false;
            if (sn == "0333205453") return false;
            if (sn == "1700000053") return false;
            if (sn == "1700000053") return false;

            // The stored activations come next, first the registry pair and then the file pair.
            if (CheckFormR()) return false;     // Jak z rejestru
            if (CheckFormFile()) return false;  // Jak z pliku

            string kod = KoderSN(sn);   // kod z SN

            // The key checked is AK1, or Opcje.o.klucz when AK1 is null. A match is saved to
            // flag_set and to the registry Flag value, so later calls succeed through CheckFormR
            // or CheckFormFile.
            if ((AK1 == null ? Opcje.o.klucz : AK1).Equals(kod)) // AK w opcje
            {
                setFile(null, kod);
                setRegAkt(kod);
            }
            
            // The blank test matters because KoderSN returns "" for an empty serial, which would
            // otherwise let an empty key pass.
            if ((AK1 == null ? Opcje.o.klucz : AK1).Equals(kod)) // AK w opcje
                if ((AK1 == null ? Opcje.o.klucz : AK1).Trim() != "")   // test kasowania AK w opcjach
                    return false;   // Jak z opcji
            // Without a valid key, the result depends on the stored install date: with no date it
            // is demo; with a date it is demo unless Opcje.o.sn2 equals the device serial, and the
            // one literal value checked below is always demo.
            if (Opcje.o.dataInstalacji != "")
            {
                if (Opcje.o.dataInstalacji == "@25<=!w\u00AD04")     // nie kodowana data nie pozwalała na nic
                {
                    return true;
                }
                return (Opcje.o.sn2 != GetDeviceID() ? true : false);
            }
            return true;
        }
        #region licencja w rejestrze
        /// <summary>
        /// Stores the serial, as a string of 7-bit binary digits, in value "Default" of subkey
        /// "Sync_No." under ClassesRoot; CreateSubKey opens the key or creates it.
        /// </summary>
        public static void setRegSN(string value)
        {
            RegistryKey add = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Sync_No.");
            add.SetValue("Default", ConvertToBinaryString(value), RegistryValueKind.Binary);
        }
        /// <summary>
        /// A missing value defaults to "", which converts back to "" and makes GetDeviceID fall
        /// through to the file.
        /// </summary>
        public static string getRegSN()
        {
            RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Sync_No.");
            if (key == null) return "";
            string wartosc = (string)key.GetValue("Default", "");
            return ConvertToTextString(wartosc);
        }
        /// <summary>
        /// Same subkey as setRegSN, but stores the activation code in value "Flag".
        /// </summary>
        public static void setRegAkt(string value)
        {
            RegistryKey add = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Sync_No.");
            add.SetValue("Flag", ConvertToBinaryString(value), RegistryValueKind.Binary);
        }
        public static string getRegAkt()
        {
            RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Sync_No.");
            if (key == null) return "";
            string wartosc = (string)key.GetValue("Flag", "");
            return ConvertToTextString(wartosc);
        }
        /// <summary>
        /// True only when a stored Flag equals the code computed from the registry serial, so the
        /// activation is tied to that serial.
        /// </summary>
        public static bool CheckFormR()
        {
            string AK = getRegAkt();        // czyta dane z rejestru
            if (AK == "") return false;     // jak nie ma Akt zwraca false

            string sn = getRegSN();         // czyta dane z rejestru
            if (AK == KoderSN(sn)) return true;
            return false;
        }

        #endregion
        #region licencja w pliku
        /// <summary>
        /// Exactly one argument is expected to be non-null: a serial goes to def_set, and when sn
        /// is null, kod goes to flag_set. The folder is created hidden if missing and the file is
        /// overwritten. Nothing is written when GetPathToLicense is null.
        /// </summary>
        public static void setFile(string sn, string kod)               // dwa parametry bo SN nie zmieniony a kod tak
        {
            if (GetPathToLicense != null)
            {
                string appFolder = GetPathToLicense();

                if (!Directory.Exists(appFolder))
                {
                    DirectoryInfo di = Directory.CreateDirectory(appFolder);
                    di.Attributes = FileAttributes.Directory | FileAttributes.Hidden;
                }
                string filename = appFolder + "\\def_set";  // przygotowuje nazwę pliku wraz ze ścieżką dostępu
                if (sn == null) filename = appFolder + "\\flag_set";

                using (StreamWriter outputFile = new StreamWriter(filename))
                {
                    string txtToFile = sn;
                    if (sn == null) txtToFile = kod;
                    outputFile.WriteLine(ConvertToBinaryString(txtToFile));
                    outputFile.Close();
                }
            }
        }

        /// <summary>
        /// With sn true it reads def_set, otherwise flag_set; only the first line is decoded, and
        /// "" is returned when there is no delegate, folder or file.
        /// </summary>
        public static string getFileContent(bool sn)
        {
            if (GetPathToLicense != null)
            {
                string appFolder = GetPathToLicense();
                if (!Directory.Exists(appFolder)) {
                    return "";
                }           // nie ma katalogu, nie ma pliku

                string filename = appFolder + "\\def_set";  // przygotowuje nazwę pliku wraz ze ścieżką dostępu
                if (!sn) filename = appFolder + "\\flag_set";

                if (!File.Exists(filename)) return "";       // nie ma pliku

                string text = "";
                using (StreamReader inputFile = new StreamReader(filename))                // wczytuje plik
                {
                    text = license.ConvertToTextString(inputFile.ReadLine());
                    inputFile.Close();                                                  // zamyka plik
                }
                return text;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Mirrors CheckFormR using the two files: the flag_set code must equal KoderSN of the
        /// def_set serial.
        /// </summary>
        public static bool CheckFormFile()
        {
            string AK = getFileContent(false);      // czyta z pliku
            if (AK == "") return false;

            string sn = getFileContent(true);       // czyta z pliku

            if (AK == KoderSN(sn)) return true;
            return false;
        }
        #endregion
        #region Funkcje pomocnicze - w innej klasie
        /// <summary>
        /// Each ASCII byte becomes exactly 7 binary digits, left-padded with zeros, e.g. '5' (53)
        /// gives "0110101" and 'A' (65) gives "1000001"; null gives "".
        /// </summary>
        private static string ConvertToBinaryString(string text)
        {
            if (text == null) return "";
            string bin;
            byte[] array = System.Text.Encoding.ASCII.GetBytes(text);
            System.Text.StringBuilder asciiBinary = new System.Text.StringBuilder();
            foreach (byte val in array)
            {
                bin = Convert.ToString(val, 2);
                bin = bin.Insert(0, "0000000".Substring(0, (7 - bin.Length)));
                asciiBinary.Append(bin);
            }
            return asciiBinary.ToString();
        }

        /// <summary>
        /// Reverses ConvertToBinaryString by reading 7-character groups, e.g. "10000010110101"
        /// gives "A5"; the input length must be a multiple of 7 for Substring to succeed.
        /// </summary>
        private static string ConvertToTextString(string binaryText)
        {
            if (binaryText == null) return "";
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < binaryText.Length; i += 7)
                bytes.Add(Convert.ToByte(binaryText.Substring(i, 7), 2));

            byte[] array = new byte[bytes.Count];
            bytes.CopyTo(array);
            return System.Text.Encoding.ASCII.GetString(array, 0, array.Length);
        }
        #endregion

        #region Data instalacji
        /// <summary>
        /// Saves the encoded date both in memory and through Opcje.SaveOption under the key
        /// "dataInstalacji".
        /// </summary>
        public static void GenerujDateInstalacji(string dataInstall)
        {
            Opcje.o.dataInstalacji = Code(dataInstall);
            Opcje.SaveOption(Opcje.o.dataInstalacji, "dataInstalacji");
        }
        /// <summary>
        /// Character i has bit (i % 8) + 1 toggled, so the bit values cycle 1, 2, 4 … 128; e.g. '2'
        /// (50) at i = 0 becomes '3' (51), and at i = 1 it becomes '0' (48). Applying Code twice
        /// restores the input.
        /// </summary>
        private static string Code(string data)
        {
            string coded = "";
            for (byte i = 0; i < data.Length; i++)
            {
                byte val = (byte)data[i];
                NegBit(ref val, (byte)((i % 8) + 1));
                coded = coded + (char)val;
            }
            return coded;
        }
        /// <summary>
        /// N from 1 to 8 toggles the bit worth 2^(N−1); N = 0 leaves B unchanged, and N above 8
        /// indexes past the array.
        /// </summary>
        private static void NegBit(ref byte B, byte N)
        {
            byte[] bits = { 1, 2, 4, 8, 16, 32, 64, 128 };
            if (N == 0) return;                                         //N nie może być 0
            if ((B & bits[N - 1]) > 0)  B = (byte)(B & ~bits[N - 1]);   //usuń bit
            else                        B = (byte)(B | bits[N - 1]);    //dodaj bit
        }
        #endregion

        #region Tablice kodujące numer seryjny
        /// <summary>
        /// Rows are indexed by the serial's last digit and columns by the current digit; KoderSN
        /// takes the first character of each pair from this table.
        /// </summary>
        private static char[,] CodeSN1 = new char[,]	//funkcja kodująca
        {
            {'F','3','1','9','X','1','5','A','7','1'},
            {'1','C','H','F','P','2','3','3','5','2'},
            {'I','K','L','4','K','9','9','K','1','5'},
            {'5','J','Q','4','8','G','7','E','E','T'},
            {'6','Z','Y','B','I','3','D','4','8','2'},
            {'P','M','7','R','U','V','A','3','C','Y'},
            {'F','3','H','G','4','1','8','W','S','N'},
            {'D','8','R','H','4','K','2','P','D','6'},
            {'S','Y','F','5','3','9','4','J','U','1'},
            {'D','J','B','4','V','9','X','3','T','3'}
        };
        /// <summary>
        /// Supplies the second character of each pair, using the same [last digit, current digit]
        /// indexing as CodeSN1.
        /// </summary>
        private static char[,] CodeSN2 = new char[,]	//funkcja kodująca
        {
            {'I','5','B','8','C','2','M','M','N','Q'},
            {'W','3','J','7','E','1','5','3','6','V'},
            {'7','C','3','Z','X','R','4','5','6','H'},
            {'A','8','R','2','F','6','3','E','2','I'},
            {'U','L','R','3','7','Y','K','2','J','7'},
            {'P','1','A','5','F','6','4','7','X','4'},
            {'9','1','R','J','L','2','N','5','M','1'},
            {'W','S','Y','9','K','I','C','6','3','H'},
            {'R','8','P','2','T','3','6','X','G','3'},
            {'L','9','R','4','J','2','L','7','W','Y'}

        };
        #endregion
    }
}
