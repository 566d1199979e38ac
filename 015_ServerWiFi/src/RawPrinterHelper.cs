using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ServerWiFi
{
    /// <summary>
    /// Etykiety dla drukarek Zebra (TLP 2824, GC420) w języku EPL2, wysyłane do drukarki bez sterownika
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Tekst etykiety; first = true poprzedza ją ustawieniem rozmiaru etykiety (203 dpi: 8 punktów na mm)
        /// </summary>
        public static string MakeLabel2(string nazwa, string ean, string cena, bool first)
        {
            StringBuilder sb = new StringBuilder();
            if (first)
            {
                DB baza = new DB();
                baza.OpenDB();
                string[] wymiary = (baza.GetUstawStr("wymiaryEtykiety") + " x ").Split('x');
                baza.CloseDB();
                int szer, wys;
                if (!int.TryParse(wymiary[0].Trim(), out szer)) szer = 50;
                if (!int.TryParse(wymiary[1].Trim(), out wys)) wys = 30;
                sb.Append("\r\nN\r\nq" + szer * 8 + "\r\nQ" + wys * 8 + ",24\r\n");
            }
            else
                sb.Append("\r\nN\r\n");
            nazwa = nazwa.Replace("\"", "'");
            sb.Append("A10,5,0,2,1,1,N,\"" + (nazwa.Length > 30 ? nazwa.Substring(0, 30) : nazwa) + "\"\r\n");
            decimal c;
            if (decimal.TryParse(cena.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out c))
                cena = c.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ',');
            sb.Append("A10,30,0,4,1,1,N,\"" + cena + " zł\"\r\n");
            // EAN-13 z 13 cyfr, inny kod jako Code 128
            bool ean13 = ean.Length == 13 && ean.Trim("0123456789".ToCharArray()) == "";
            sb.Append("B10,65,0," + (ean13 ? "E30" : "1") + ",2,4,50,B,\"" + ean + "\"\r\n");
            sb.Append("P1\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Wysłanie tekstu do drukarki: nazwa drukarki to plik lub urządzenie (np. port drukarki)
        /// </summary>
        public static bool SendStringToPrinter(string printer, string text)
        {
            try
            {
                byte[] bytes = Encoding.GetEncoding(1250).GetBytes(text);
                using (FileStream fs = new FileStream(printer, FileMode.Append, FileAccess.Write))
                    fs.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
