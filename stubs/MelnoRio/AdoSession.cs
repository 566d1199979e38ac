// Stand-in for the session objects of the ERP's COM API whose interop fragment is 006_MelnoRio
// (namespace MelnoRio), with only what the server's Optima adapter calls: a signed-in Login that
// opens AdoSessions, each with an ADODB stand-in connection over the ERP's data. The ERP program
// can't be had here: its company database is a SQLite file (schema in schema.sql beside this
// file); a bare company name is looked for beside the program with ".db".
using System;
using System.Data.SQLite;
using System.IO;

namespace MelnoRio
{
    public class AdoSession
    {
        public ADODB.Connection Connection { get; internal set; }
    }

    public class Login
    {
        readonly string plik;

        /// <summary>Signs the operator in to the company: refused (an exception) when the company
        /// database is missing or the password isn't the operator's.</summary>
        public Login(string operatorName, string password, string company)
        {
            plik = company ?? "";
            if (!Path.IsPathRooted(plik)) plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plik + (Path.HasExtension(plik) ? "" : ".db"));
            if (!File.Exists(plik)) throw new InvalidOperationException("Nie znaleziono firmy: " + company);
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + plik))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT count(*) FROM Operatorzy WHERE Ope_Kod = @kod AND Ope_Haslo = @haslo", c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@kod", operatorName ?? "");
                cmd.Parameters.AddWithValue("@haslo", password ?? "");
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) throw new UnauthorizedAccessException("Błędny operator lub hasło");
            }
        }

        public AdoSession CreateSession()
        {
            ADODB.Connection c = new ADODB.Connection();
            c.Open("Data Source=" + plik);
            return new AdoSession { Connection = c };
        }
    }
}
