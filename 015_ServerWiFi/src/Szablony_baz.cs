/*
 * Reads which extra-field number a database has configured. One overload asks DB for it. The other
 * selects column poleN from konfig_bazy for the given database number over an open SQL CE
 * connection. IfJMDodat checks whether that number equals JM_DODATKOWE.
 */
using System;
using System.Data.SqlServerCe;
using Import_eksport;

namespace ServerWiFi
{
    /// <summary>
    /// Szablony baz: numery pól dodatkowych (konfig_bazy.pole1..3)
    /// </summary>
    public class Szablony_baz
    {
        /// <summary>Numer pola: jednostki miary dodatkowe</summary>
        public const int JM_DODATKOWE = 30;
        int idBazy;

        public Szablony_baz(int idBazy, object szablon, object baza)
        {
            this.idBazy = idBazy;
        }

        public int GetNoOfExtraField(int pole, int idBazy)
        {
            return new DB().GetNoOfExtraField(pole, idBazy);
        }

        public int GetNoOfExtraField(ExtraFieldtype typ, int idBazy, SqlCeConnection conn)
        {
            // The column name is the enum value plus one, so typ 0 reads pole1 and typ 2 reads
            // pole3.
            object o = new DB().GetValueSQL("SELECT pole" + ((int)typ + 1) + " FROM konfig_bazy WHERE nr_bazy = " + idBazy, conn);
            // A missing row or a NULL value yields 0, which callers treat as no extra field.
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        public static bool IfJMDodat(int pidBazy, int pole)
        {
            return new DB().GetNoOfExtraField(pole, pidBazy) == JM_DODATKOWE;
        }
    }
}
