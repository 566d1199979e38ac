using System;
using System.Data.SqlServerCe;
using ADODB;
using Import_eksport;

namespace ServerWiFi
{
    /// <summary>
    /// Logowanie do OPT!MA, sesja i odczyty z jej bazy dla importu dokumentów XML (OptimaXmlImport)
    /// </summary>
    public partial class Optima
    {
        /// <summary>Zalogowany operator; z niego sesje z połączeniem ADO</summary>
        public static MelnoRio.Login Login;

        public static bool Zaloguj(string operatorName, string haslo, string firma)
        {
            try
            {
                Login = new MelnoRio.Login(operatorName, haslo, firma);
            }
            catch (Exception e)
            {
                Login = null;
                WiFiServer.Msg = DateTime.Now + " Błąd logowania do Optimy: (" + e.Message + ")";
            }
            WiFiServer.optima_zaloguj = Login != null;
            return WiFiServer.optima_zaloguj;
        }

        /// <summary>
        /// Kolumna towaru dla pola dodatkowego (numeracja pól jak w szablonach baz); false dla nieznanego numeru
        /// </summary>
        public static bool GetExtraFieldsSql(ExtraFieldtype typ, int idBazy, out string name, SqlCeConnection conn)
        {
            name = "";
            switch (new Szablony_baz(idBazy, null, null).GetNoOfExtraField(typ, idBazy, conn))
            {
                case 0: case 41: break;
                case 20: name = "Twr_Kod"; break;
                case 21: name = "Twr_Opis"; break;
                case 24: name = "Twr_JM"; break;
                case 27: name = "Twr_Grupa"; break;
                case 39: name = "RIGHT(twr_Nazwa, 20) AS nazwa20"; break;
                default: return false;
            }
            return true;
        }

        /// <summary>Stan towaru o kodzie kod ze wszystkich magazynów; rRs zostaje otwarty</summary>
        public static decimal GetStanMag(string kod, Recordset rRs, Connection cnn)
        {
            Command cmd = new Command { ActiveConnection = cnn, CommandText = "SELECT SUM(TwZ_Ilosc) AS stan FROM CDN.TwrZasoby INNER JOIN CDN.Towary ON TwZ_TwrId = Twr_TwrId WHERE Twr_Kod = ?" };
            cmd.Parameters.Append(cmd.CreateParameter("kod", DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, 40, kod));
            rRs.Open(cmd, null, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
            object stan = rRs.Fields["stan"].Value;
            return stan == null || stan == DBNull.Value ? 0 : Convert.ToDecimal(stan);
        }

        /// <summary>Wartość pola dodatkowego towaru: ilość dostępna (41) z bazy, inne pola z odczytanej kolumny</summary>
        public static string GetTwrAttr(string value, string name, int noExtraField, int TwrId, Recordset rRs, Connection cnn)
        {
            if (noExtraField != 41) return value;
            Command cmd = new Command { ActiveConnection = cnn, CommandText = "SELECT SUM(TwZ_Ilosc) AS stan FROM CDN.TwrZasoby WHERE TwZ_TwrId = ?" };
            cmd.Parameters.Append(cmd.CreateParameter("id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 4, TwrId));
            rRs.Open(cmd, null, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, 1);
            object stan = rRs.Fields["stan"].Value;
            rRs.Close();
            return stan == null || stan == DBNull.Value ? "0" : stan.ToString();
        }
    }
}
