/*
 * Cleans up scanned codes and hands them to the active form, and interprets weight barcodes and
 * extra barcodes. EnableLaser stores the target control and a selector, and can also call the
 * Enable hook. ActiveForm then trims the code using the configured start and stop positions,
 * leading zero, end marker and prefix, and uses the selector to pick which form's GetEan receives
 * it. IfScanerReading sorts an incoming key code into scan, enter, esc or nothing. CutEan saves
 * the cut code and its weight in private static fields that GetWeight later compares against, so
 * GetWeight returns a value only after a successful CutEan for that same code. FindExtraBarcode
 * maps an extra code to its base code through table wielokody, picking up a unit or a quantity in
 * brackets.
 */
using System.Windows.Forms;
using System.Linq;
using System;

namespace raldanex
{
    public static class Laser
    {
        /// <summary>
        /// Extra key codes that IfScanerReading treats like scanerKey, checked with Contains.
        /// </summary>
        public static int[] keysRFID = new int[3];

        public delegate void DEnableLaser();
        /// <summary>
        /// EnableLaser and CloseLaser call these hooks without a null check, so Enable must be set
        /// before any call with onlySoft false, and Close before CloseLaser.
        /// </summary>
        public static DEnableLaser Enable;
        public delegate void DCloseLaser();
        public static DCloseLaser Close;
        public delegate bool DIsEanRead(int key);
        public static DIsEanRead IsEanRead;

        public static int scanerKey;
        /// <summary>
        /// Holds no value of its own and reads and writes Grid.Grid.enterKey, so both places always
        /// see the same key.
        /// </summary>
        public static int enterKey
        {
            get
            {
                return Grid.Grid.enterKey;
            }
            set
            {
                Grid.Grid.enterKey = value;
            }
        }
        public static int escKey;

        public static Control FormAct;
        public static bool Is;
        public static decimal iloscWeEAN;   // ilość wyczytana z dodatkowego kodu ean
        /// <summary>
        /// Selector that ActiveForm switches on; 0 makes ActiveForm ignore codes.
        /// </summary>
        private static int I;

        /// <summary>
        /// Always resets Is to false; onlySoft true skips the Enable hook and only retargets.
        /// </summary>
        public static void EnableLaser(Control F, int i, bool onlySoft)
        {
            FormAct = F;
            I = i;
            Is = false;
            if (!onlySoft)
                Enable();
        }

        public static void CloseLaser()
        {
            Close();
        }

        public static void ActiveForm(string Ean)
        {
            // With no target selected the code is dropped before any trimming.
            if (I == 0)
                return;

            // pozycja startu eana
            if (Opcje.o.pozycjaStartuEan > 0 && Ean.Length >= Opcje.o.pozycjaStartuEan)
                Ean = Ean.Substring(Opcje.o.pozycjaStartuEan - 1);

            // The stop position counts from the start of the raw code, so the kept length is stop
            // minus start plus one; with start 3 and stop 6, "AB12345" becomes "12345" and then
            // "1234". A code too short for this makes Substring throw, and the code is left as it
            // was.
            try
            {
                if (Opcje.o.pozycjaStopuEan > 0)
                    Ean = Ean.Substring(0, Opcje.o.pozycjaStopuEan - Math.Max(Opcje.o.pozycjaStartuEan, 1) + 1);
            }
            catch { }

            // A 13-character code with a leading zero becomes 12 characters here and then also
            // gets the prefix below.
            if (Opcje.o.kasujZero && Ean[0] == '0' && (Ean.Length == 13 || Ean.Length == 12))
            {
                string s = Ean.Substring(1, Ean.Length - 1);
                Ean = s;
            }

            // kasuj od określonego znaku
            if (Opcje.o.znacznikKoncaEan != "")
            {
                // Cuts at the first occurrence of the marker and drops the marker itself.
                int i = Ean.IndexOf(Opcje.o.znacznikKoncaEan);
                if (i > -1)
                    Ean = Ean.Substring(0, i);
            }

            // 12-znakowy kod dostaje prefiks
            if (Ean.Trim().Length == 12)
            {
                // The length is checked on the trimmed code, but the prefix goes onto the
                // untrimmed one.
                Ean = Opcje.o.prefiks + Ean;
            }

            // FormAct must be the type that matches I, since the as cast yields null otherwise and
            // the call then throws; values outside 1 to 10 do nothing.
            switch (I)
            {
                case 1:
                    (FormAct as Listy.Lista).GetEan(Ean);
                    break;
                case 2:
                    (FormAct as Sprawdzarka).GetEan(Ean);
                    break;
                case 3:
                    (FormAct as Dodatkowe).GetEan(Ean);
                    break;
                case 4:
                    (FormAct as Filtr).GetEan(Ean);
                    break;
                case 5:
                    (FormAct as EdycjaTowaru).GetEan(Ean);
                    break;
                case 6:
                    (FormAct as Skanowanie4).GetEan(Ean);
                    break;
                case 7:
                    (FormAct as Aktywacja).GetEan(Ean);
                    break;
                case 8:
                    (FormAct as Pozycja).GetEan(Ean);
                    break;
                case 9:
                    (FormAct as Dokument).GetEan(Ean);
                    break;
                case 10:
                    (FormAct as Towar).GetEan(Ean);
                    break;
            }
        }

        public enum ScanerResult
        {
            ean,
            enter,
            esc,
            nothing
        }

        /// <summary>
        /// Typed keys always give nothing, as does an unset IsEanRead hook. Scanner and RFID keys
        /// are checked before enter and esc, so a shared code counts as a scan, and an exception
        /// from the hook counts as nothing.
        /// </summary>
        public static ScanerResult IfScanerReading(int key, bool fromKeyboard)
        {
            if (IsEanRead != null)
            {
                if (!fromKeyboard)
                {
                    if (key == scanerKey || keysRFID.Contains(key))
                    {
                        try
                        {
                            if (IsEanRead(key))
                                return ScanerResult.ean;
                            else
                                return ScanerResult.nothing;
                        }
                        catch
                        {
                            return ScanerResult.nothing;
                        }
                    }
                    else if (key == enterKey)
                        return ScanerResult.enter;
                    else if (key == escKey)
                        return ScanerResult.esc;
                }
            }
            return ScanerResult.nothing;
        }

        /// <summary>
        /// State shared by CutEan, which writes it, and GetWeight, which reads it.
        /// </summary>
        private static string weight;
        private static string weightEan;
        //zwraca wagę, jeśli ean jest ostatnio obciętym kodem wagowym
        public static string GetWeight(string ean)
        {
            // The weight text is run through a decimal conversion with the current culture; if
            // that fails, a message box is shown and an empty string comes back.
            if (ean == weightEan)
            {
                try
                {
                    weight = Convert.ToDecimal(weight).ToString();
                    return weight;
                }
                catch
                {
                    MessageBox.Show("error: Wrang format of weight in ean");
                    return "";
                }
            }
            else
                return "";
        }

        //wycina producenta i wagę
        public static bool CutEan(ref string Ean)
        {
            // Example with sygnatura "2" and p2Kodu 7: "2001234012502" is cut to "2001234" plus
            // the sufix, and with weight positions 8–9 and 10–12 its weight is "01.250". If
            // reading the weight fails, weightEan keeps its previous value.
            if (string.IsNullOrEmpty(Ean)) return false;
            else if (Opcje.o.wagowe)
            {
                if (Ean.Trim().Length > Opcje.o.p2Kodu && Opcje.o.sygnatura == Ean.Trim().Substring(0, Opcje.o.sygnatura.Length))
                {
                    //jeśli nie mogę pobrać wagi z Eana to exit
                    if (!GetQtyFromEan(Ean, ref weight)) return false;
                    //od kodu eana obcinam wagę
                    Ean = Ean.Trim().Substring(0, Opcje.o.p2Kodu);
                    //jeżeli jest sufix to dodaję go na końcu
                    Ean = Ean + Opcje.o.sufix;
                    weightEan = Ean;
                    return true;
                }
                else
                {
                    // A code that does not match clears both fields, so GetWeight then returns "".
                    weightEan = "";
                    weight = "";

                    return false;
                }
            }
            else
                return false;
        }

        //wczytuje wagę z kodu wagowego
        //wagowe, sygnatura, p2_kodu, p1_wagi, p2_wagi
        private static bool GetQtyFromEan(string ean, ref string qty)
        {
            qty = "";
            if (Opcje.o.wagowe && ean.Trim().Length > Opcje.o.p2Kodu && Opcje.o.sygnatura == ean.Trim().Substring(0, Opcje.o.sygnatura.Length))
            {
                // Both end positions are checked, even when there is no fractional part (p1Wagi2
                // is 0).
                if (ean.Trim().Length < Opcje.o.p2Wagi1 || ean.Trim().Length < Opcje.o.p2Wagi2)
                {
                    return false;
                }
                else
                {
                    // Positions are 1-based and inclusive, so the length is end minus start plus
                    // one.
                    qty = ean.Trim().Substring(Opcje.o.p1Wagi1 - 1, Opcje.o.p2Wagi1 - Opcje.o.p1Wagi1 + 1);
                    if (Opcje.o.p1Wagi2 > 0)//jeśli jest część po kropce
                        qty = qty + "." + ean.Trim().Substring(Opcje.o.p1Wagi2 - 1, Opcje.o.p2Wagi2 - Opcje.o.p1Wagi2 + 1);

                    try
                    {
                        // The parsed value is thrown away; this conversion only checks that the
                        // text is a number.
                        decimal d = Convert.ToDecimal(qty);
                    }
                    catch
                    {
                        return false;
                    }

                    return true;
                }
            }
            else
                return false;
        }


        /// <summary>
        /// Use this overload when the unit does not matter.
        /// </summary>
        public static bool FindExtraBarcode(ref string ean)
        {
            string jm;
            return FindExtraBarcode(ref ean, out jm);
        }


        public static bool FindExtraBarcode(ref string ean, out string jm)
        {
            string tempEan = ean;
            jm = "";
            // Reset on every call so that no quantity from an earlier scan is left behind.
            iloscWeEAN = 0;
            // Doubling single quotes keeps the code inside the SQL string literal.
            string sqlEan = tempEan == null ? null : tempEan.Replace("'", "''");

            System.Data.DataRow dr;
            try
            {
                // When nothing matches, Rows[0] throws, and control moves to the catch, which acts
                // as the not-found path.
                dr = Grid.DB.db.GetDTFromDB("SELECT * FROM wielokody WHERE ean_dod = '" + sqlEan + "'").Rows[0];
                ean = dr["ean"].ToString();
                jm = dr["jm"].ToString();
                return true;
            }
            catch
            {
                // jeżeli kodu nie ma, szukaj kodu z ilością w nawiasie, jeżeli tak, to podstaw podstawowy kod ean i licznik
                if (Opcje.o.iloscWeEAN)
                {
                    try
                    {
                        // Matches codes stored as the scanned code followed by a bracketed
                        // quantity, for example "590123(6)", which gives iloscWeEAN 6; a comma in
                        // the quantity is turned into a dot before conversion.
                        dr = Grid.DB.db.GetDTFromDB("SELECT * FROM wielokody WHERE ean_dod LIKE '" + sqlEan + "(%' AND ean_dod LIKE '%(%' AND ean_dod LIKE '%)' AND ean <> '' AND ean IS NOT NULL").Rows[0];
                        ean = dr["ean"].ToString();

                        int Start = dr["ean_dod"].ToString().IndexOf('(');
                        int Koniec = dr["ean_dod"].ToString().IndexOf(')');

                        try
                        {
                            // If the quantity does not parse, ean has already been swapped for the
                            // base code, yet the method returns false.
                            iloscWeEAN = Convert.ToDecimal(dr["ean_dod"].ToString().Substring(Start + 1, Koniec - Start - 1).Replace(',', '.'));
                            return true;
                        }
                        catch { }
                    }
                    catch { }
                }

                return false;
            }
        }
    }
}
