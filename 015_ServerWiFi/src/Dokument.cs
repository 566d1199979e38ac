using System;

namespace ServerWiFi
{
    /// <summary>
    /// Dokument serwera (tabele dokumenty/poz_dok)
    /// </summary>
    public class Dokument
    {
        DB baza;
        int pid;

        public Dokument(DB baza, int pid)
        {
            this.baza = baza ?? new DB();
            this.pid = pid;
        }

        /// <summary>
        /// Przeniesienie wystawionego dokumentu do kosza
        /// </summary>
        public void usunDok(int pid)
        {
            if (!baza.OpenDB()) return;
            baza.SqlCmd("UPDATE dokumenty SET kosz = 1 WHERE pid = " + pid);
            baza.CloseDB();
        }
    }
}
