namespace ServerWiFi
{
    /// <summary>
    /// Program magazynowy OPT!MA: wywołania serwera (tryb WiFiServer.optima).
    /// Logowanie, sesja i odczyty z bazy OPT!MA: issue 8 (adaptery GM).
    /// </summary>
    public partial class Optima
    {
        public static bool Kompletacja(int pid, string nazwa, bool auto) { return false; }
        public static bool SendArticle(int idBazy) { return false; }
        public static void NewArticle(bool auto, int ile) { }
        public static bool SendDokument(int pid, bool auto) { return false; }
        public static void SendType(DB db) { }
        public static void SendMagazyny(DB db) { }
        public static void SendKontrahe(DB db) { }
        public static int CountRecordInGM(int idBazy) { return 0; }
        public static int CountRecordInKontrahe() { return 0; }
    }
}
