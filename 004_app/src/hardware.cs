/*
 * Connects a handheld device's barcode scanner and RFID reader to the raldanex application by
 * assigning its methods to raldanex's hooks when constructed. The application later calls the
 * enable, key and close hooks, and the Opcje.o.trybRFID setting picks how the hardware is used: 0
 * keeps the scanner open, 1 keeps the RFID reader open, and 2 opens the chosen reader for one key
 * press and closes it again. The two static flags are shared by every instance and record which
 * reader is open, so switching modes frees one reader before the other is opened. The RFID path
 * further branches on freqRFRID to choose between the EM125k calls and RFID_15693.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using CeReader;

namespace app
{
    /// <summary>
    /// Connects the device's scanner and RFID reader to raldanex. Constructing it installs these
    /// handlers; the static flags track which reader is open so only one is open at a time.
    /// </summary>
    public class hardware
    {
        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode1D_init")]
        static extern bool Barcode2D_init();

        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode1D_scan")]
        static extern int Barcode2D_scan(byte[] pszData, int iBufferlen);

        [DllImport("DeviceAPI.dll", EntryPoint = "Barcode1D_free")]
        static extern void Barcode2D_free();

        [DllImport("DeviceAPI.dll", EntryPoint = "EM125k_init")]
        private extern static bool EM125k_init();

        [DllImport("DeviceAPI.dll", EntryPoint = "EM125k_free")]
        private extern static bool EM125k_free();

        [DllImport("DeviceAPI.dll", EntryPoint = "EM125k_read")]
        private extern static int EM125k_read(int iMode, byte[] pszData);

        /// <summary>
        /// Set only by LaserInit after a successful native init and cleared by LaserFree.
        /// </summary>
        private static bool laserEnabled;
        /// <summary>
        /// Set by RFIDInit on success and cleared by RFIDFree; Key reads it to decide whether the
        /// RFID reader must be released before the scanner is used.
        /// </summary>
        private static bool RFIDEnabled;
        

        public hardware() 
        {
            // Assigns the methods to raldanex's hooks, so no reader is opened here; hardware is
            // opened only once EnableReader or Key is called.
            raldanex.license.GetSN = License;
            raldanex.Laser.Enable = EnableReader;
            raldanex.Laser.Close = DisableReader;
            raldanex.Laser.IsEanRead = Key;
            raldanex.Opcje.isRFID = true;
        }

        /// <summary>
        /// Builds the serial from the first interface whose hardware address has more than two
        /// non-zero bytes, so blank or all-zero addresses are skipped.
        /// </summary>
        private string License()
        {
            INetworkInterface[] _INetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < _INetworkInterfaces.Length; i++)
            {
                PhysicalAddress pAddr = _INetworkInterfaces[i].GetPhysicalAddress();

                byte[] addrBytes = pAddr.GetAddressBytes();
                string macAddr = "";
                int nonZeroAddr = 0;
                for (int j = 0; j < addrBytes.Length; j++)
                {
                    // Each byte becomes two uppercase hex digits.
                    macAddr += addrBytes[j].ToString("X2");
                    if (addrBytes[j] > 0) nonZeroAddr++;
                }
                // For a six-byte address the 12-character hex string drops its first two
                // characters, leaving the 10 characters of the last five bytes; an address shorter
                // than six bytes would throw here.
                if (nonZeroAddr > 2) return macAddr.Substring(2, 10);
            }
            // Reached when no interface qualifies; the user is warned and an empty serial is
            // returned.
            MessageBox.Show("Brak numeru MAC, włącz WiFi");
            return "";
        }

        /// <summary>
        /// Runs on a reader key press and returns true only when a code was read and passed to
        /// ActiveForm. In modes 0 and 1 the chosen reader stays open between presses; in mode 2 the
        /// key value picks the reader and it is freed after each attempt, whether or not a read
        /// succeeded.
        /// </summary>
        private static bool Key(int key)
        {
            string _barcode;

            if (raldanex.Opcje.o.trybRFID == 0) //Skaner
            {
                if (RFIDEnabled)
                {
                    // RFIDFree(false) also resets keysRFID to three zeros, so the RFID keys no
                    // longer apply while scanning.
                    RFIDFree(false);
                    LaserInit();
                }
                // Also covers the first press when EnableReader failed to open the scanner, so it
                // retries the init.
                if (laserEnabled == false) LaserInit();

                if (Scan(out _barcode))
                {
                    raldanex.Laser.ActiveForm(_barcode);
                    return true;
                }
            }
            if (raldanex.Opcje.o.trybRFID == 1) //RFID
            {
                if (laserEnabled)
                {
                    LaserFree();
                    RFIDInit();
                }
                if (RFIDEnabled == false) RFIDInit();

                if (ScanRFID(out _barcode))
                {
                    raldanex.Laser.ActiveForm(_barcode);
                    return true;
                }
            }
            if (raldanex.Opcje.o.trybRFID == 2) //Auto
            {
                if (key == 13)//Skaner
                {
                    // Passing true keeps keysRFID unchanged, so the F2/F3 keys still reach the
                    // RFID branch on later presses.
                    if (RFIDEnabled) { RFIDFree(true); }
                    LaserInit();
                    if (Scan(out _barcode))
                    {
                        LaserFree();
                        raldanex.Laser.ActiveForm(_barcode);
                        return true;
                    }
                    LaserFree();
                }
                else//RFID
                {
                    if (laserEnabled) LaserFree();
                    RFIDInit();
                    if (ScanRFID(out _barcode))
                    {
                        RFIDFree(true);
                        raldanex.Laser.ActiveForm(_barcode);
                        return true;
                    }
                    RFIDFree(true);
                }
            }
            return false;
        }
        private static bool Scan(out string barcode)
        {
            // The native scan writes up to the buffer length and returns the byte count; zero or a
            // negative value counts as no read.
            byte[] data = new byte[2048];
            int count = Barcode2D_scan(data, data.Length);
            barcode = string.Empty;
            if (count > 0)
            {
                barcode = Encoding.UTF8.GetString(data, 0, count);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Sets the key codes, then opens the reader for modes 0 and 1. Mode 2 opens nothing and
        /// only sets the RFID keys, because Key opens a reader per press.
        /// </summary>
        private void EnableReader()
        {
            raldanex.Laser.scanerKey = 13;
            raldanex.Laser.enterKey = 119;
            raldanex.Laser.escKey = 117;

            if (raldanex.Opcje.o.trybRFID == 0) //Skaner
            {
                if (LaserInit() == false) { MessageBox.Show("Błąd inicjalizacji lasera!"); return; }
            }
            if (raldanex.Opcje.o.trybRFID == 1)
            {
                try
                {
                    if (RFIDInit() == false) { MessageBox.Show("Błąd inicjalizacji RFID!"); return; }
                }
                catch { }
            }
            if (raldanex.Opcje.o.trybRFID == 2) //Auto
            {
                int[] RFIDKey = { 121, 120 }; //f2 f3
                raldanex.Laser.keysRFID = RFIDKey;
            }
        }

        /// <summary>
        /// Mode 2 has nothing to free because Key already closes the reader after each press.
        /// </summary>
        private void DisableReader()
        {
            if (raldanex.Opcje.o.trybRFID == 0) //Skaner
            {
                LaserFree();
            }
            if (raldanex.Opcje.o.trybRFID == 1)
            {
                RFIDFree(false);
            }

        }
        //*****************************LASER*************************
        private static bool LaserInit()
        {
            if (Barcode2D_init())
            {
                laserEnabled = true;
                return true;
            }
            return false;
        }
        private static void LaserFree()
        {
            Barcode2D_free();
            laserEnabled = false;
        }
        //******************************RFID*********************************
        private static bool ScanRFID(out string tagID)
        {
            byte[] UID = new byte[1];
            tagID = "";
            if (raldanex.Opcje.o.freqRFRID == 0)//!MIFARE
            {
                if (ReadIDCard(ref UID))
                {
                    tagID = BitConverter.ToString(UID, 0, UID.Length).Replace("-", "");
                    return true;
                }
            }
            if (raldanex.Opcje.o.freqRFRID == 1)//HF
            {
                byte[] UIDHF = new byte[1];
                if (RFID_15693.ScanSingleTag(ref UIDHF))
                {
                    tagID = BitConverter.ToString(UIDHF, 0, UIDHF.Length).Replace("-", "");
                    return true;
                }
            }
            return false;
        }

        private static Boolean ReadIDCard(ref byte[] data_ID)
        {
            byte[] pszData = new byte[255];
            int nResult = 0;
            // A zero return means success; the first byte of the buffer then holds the UID length
            // and the UID follows it.
            nResult = EM125k_read(0, pszData);
            if (nResult == 0)
            {
                // For example, pszData[0] = 5 copies pszData[1] to pszData[5] into a five-byte
                // array.
                data_ID = new byte[pszData[0]];
                for (int i = 0; i < data_ID.Length; i++)
                {
                    data_ID[i] = pszData[i + 1];
                }
                return true;
            }
            else
            {
                data_ID = new byte[2];
                return false;
            }
        }
        private static int IDTag_num(Byte[] pszData)
        {
            int length = pszData.Length;
            if (length >= 4)
            {
                byte[] bDataBuf = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    bDataBuf[i] = pszData[length - 1 - i];
                }
                return BitConverter.ToInt32(bDataBuf, 0);
            }
            return 0;
        }

        private static void RFIDFree(bool onlyRFID)
        {
            if (raldanex.Opcje.o.freqRFRID == 0)//!MIFARE
            {
                // If EM125k_free throws, RFIDEnabled stays true, so Key will free again before
                // using the scanner.
                try { EM125k_free(); RFIDEnabled = false; }
                catch { }
            }
            if (raldanex.Opcje.o.freqRFRID == 1)//HF
            {
                RFID_15693.freeMode();
                RFIDEnabled = false;
            }
            // false is passed when leaving RFID use entirely, which also disables the RFID keys.
            if (!onlyRFID)
            {
                int[] RFIDKey = { 0, 0, 0 };
                raldanex.Laser.keysRFID = RFIDKey;
            }
        }
        /// <summary>
        /// Opens the reader chosen by freqRFRID and, on success, sets the flag and the RFID keys.
        /// It does not check RFIDEnabled, so callers decide whether to call it again on an open
        /// reader.
        /// </summary>
        private static bool RFIDInit()
        {
            if (raldanex.Opcje.o.freqRFRID == 0)//!MIFARE
            {
                try
                {
                    if (EM125k_init())
                    {
                        RFIDEnabled = true;
                        int[] RFIDKey = { 121, 120 }; //f2 f3
                        raldanex.Laser.keysRFID = RFIDKey;
                        return true;
                    }

                }
                catch { }
            }
            if (raldanex.Opcje.o.freqRFRID == 1)//HF
            {
                if (RFID_15693.InitModule())
                {
                    RFIDEnabled = true;
                    int[] RFIDKey = { 121, 120 }; //f2 f3
                    raldanex.Laser.keysRFID = RFIDKey;
                    return true;
                }
            }
            return false;
        }
    }
}
