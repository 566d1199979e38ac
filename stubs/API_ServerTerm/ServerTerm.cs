// Stand-in for API_ServerTerm, the channel between the PC server and an add-in inside the ERP
// program, which can't be had here. Its writer part stores lists, products and extra codes in
// the server's own database (terminal_pc.sdf in the folder given to Otworz, with no folder the
// server's database); its signals to the ERP side go nowhere, so WaitForGM always answers
// "no answer in time" (-1) and the server uses its local copy, as its code provides.
using System;
using System.Data.SqlServerCe;
using System.IO;

namespace API_ServerTerm
{
    public enum NieWidoczny { nieWidocznyTak, Ukryty }
    public enum RodzajBazyTow { kolektor, tablica, Zewnetrzna, Zewnetrzna2 }
    public enum ApiOrderForGM { Wait, Wait_3_5_sec }

    public class ServerTerm
    {
        internal SqlCeConnection conn;

        public void NieWidoczne(NieWidoczny tryb) { }

        public void Otworz(string folder)
        {
            if (folder == null) folder = Path.GetDirectoryName(ServerWiFi.DB.activeDBPath);
            conn = new SqlCeConnection("Data Source=" + Path.Combine(folder, "terminal_pc.sdf"));
            conn.Open();
        }

        public void Zamknij()
        {
            if (conn != null) conn.Close();
        }

        public BazyTow BazyTow() { return new BazyTow(this); }
        public NoweTowary NoweTowary() { return new NoweTowary(); }
        public Dokumenty Dokumenty() { return new Dokumenty(); }

        public object sql(string query)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(query, conn)) return cmd.ExecuteScalar();
        }

        internal object Exec(string query, bool scalar, params object[] values)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
        }
    }

    public class BazyTow
    {
        public enum CoOdswiezyc { UzyteTowary, WszystkieTowary }

        readonly ServerTerm st;
        int idBazy;
        public string typ = "";

        internal BazyTow(ServerTerm st) { this.st = st; }

        /// <summary>Nowa lista pod rodzajem, który czyta serwer: kolektor/Zewnetrzna2 - kompletacja (rodzaj 4,
        /// na kolektorze 3), pozostałe - lista towarów (rodzaj 1)</summary>
        public bool Dodaj2(int numer, string idDoc, RodzajBazyTow rodzaj, int kontrah)
        {
            if (Convert.ToInt32(st.Exec("SELECT COUNT(id) FROM bazy WHERE nazwa = @p0", true, idDoc)) > 0) return false;
            int r = rodzaj == RodzajBazyTow.kolektor || rodzaj == RodzajBazyTow.Zewnetrzna2 ? 4 : 1;
            st.Exec("INSERT INTO bazy (nazwa, status, id_bazy_api, rodzaj, wyslana, typ, id_kontrah) VALUES (@p0, 0, @p1, @p2, 0, @p3, @p4)", false, idDoc, numer, r, typ, kontrah);
            idBazy = Convert.ToInt32(st.Exec("SELECT last_insert_rowid()", true));
            return true;
        }

        public void DodajTowar(string ean, string nazwa, double ilosc, double cena, string p1, string p2, string p3)
        {
            st.Exec("INSERT INTO produkty (id, ean, nazwa, ilosc, cena, pole1, pole2, pole3) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", false, idBazy, ean, nazwa, ilosc, cena, p1, p2, p3);
        }

        public void DodajDodEan(string ean, string eanDod)
        {
            st.Exec("INSERT INTO wielo_kody (ean, ean_dod, id) VALUES (@p0, @p1, @p2)", false, ean, eanDod, idBazy);
        }

        public Towar ZnajdzTowar(string ean)
        {
            object pid = st.Exec("SELECT pid FROM produkty WHERE id = @p0 AND ean = @p1", true, idBazy, ean);
            object ilosc = st.Exec("SELECT ilosc FROM produkty WHERE id = @p0 AND ean = @p1", true, idBazy, ean);
            return new Towar(st, pid == null ? 0 : Convert.ToInt32(pid), ilosc == null || ilosc == DBNull.Value ? 0 : Convert.ToDouble(ilosc));
        }

        public void GetArticleFromGM(int pid, CoOdswiezyc co, object ost) { }

        public int WaitForGM(ApiOrderForGM wait, object ost) { return -1; }
    }

    public class Towar
    {
        readonly ServerTerm st;
        readonly int pid;
        public bool db_null;
        public double ilosc;

        internal Towar(ServerTerm st, int pid, double ilosc)
        {
            this.st = st;
            this.pid = pid;
            this.ilosc = ilosc;
            db_null = pid == 0;
        }

        public void Zmien()
        {
            st.Exec("UPDATE produkty SET ilosc = @p0 WHERE pid = @p1", false, ilosc, pid);
        }
    }

    public class NoweTowary
    {
        public void NewObject(object ost) { }
    }

    public class Dokumenty
    {
        public void NewObject(object ost) { }
    }
}
