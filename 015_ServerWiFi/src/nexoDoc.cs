/*
 * Creates and saves an external receipt (PZ) through the handle passed in by Nexo.ZrobDokument. It
 * fills the warehouse, counterparty and item lines and returns "ok" or error text instead of
 * throwing. Each line takes the item's sales unit and its evidential price as the net price before
 * discount.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;

using InsERT.Moria.Sfera;
using InsERT.Mox.ModelBase;
using InsERT.Mox.ObiektyBiznesowe;

using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Asortymentowe;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.ModelWspolny;
using InsERT.Mox.Validation;
using System.Data.SqlClient;
using InsERT.Mox.DatabaseAccess;
using System.Linq;

namespace ServerWiFi
{
    public class nexoDoc // klasa zakłada dokumenty w bazie sfery
    {
        Uchwyt sfera = null;

        public nexoDoc(Uchwyt sfera)
        {
            this.sfera = sfera;
        }

        /// <summary>
        /// One incoming line: the item found by symbol and its quantity; the item must not be null.
        /// </summary>
        public class PozycjeDoc
        {
            public Asortyment asortyment;
            public decimal ilosc;
        }


        /// <summary>
        /// Requests a service of type T from the handle; the receipt branch runs when it is
        /// IPrzyjeciaZewnetrzne, starting from the default receipt configuration.
        /// </summary>
        public string Doc<T>(Magazyn m, Podmiot p, List<PozycjeDoc> asortymenty)
        {
            try
            {
                T t = sfera.PodajObiektTypu<T>();
                if (t is IPrzyjeciaZewnetrzne)
                {
                    using (IPrzyjecieZewnetrzne przyjecie = (t as IPrzyjeciaZewnetrzne).Utworz(sfera.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne.PrzyjecieZewnetrzne))
                    {
                        przyjecie.Dane.Magazyn = m;
                        przyjecie.Dane.Podmiot = p;
                        Pozycje(przyjecie, asortymenty);

                        // On a failed save, only the key of the first member error of the first
                        // error is returned.
                        if (!przyjecie.Zapisz()) return przyjecie.Bledy.FirstOrDefault().MemberErrors.FirstOrDefault().Key.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                return "Błąd zakładania dokumentu: (" + ex.Message + ")";
            }

            return "ok";
        }

        // zakłada pozycje dokumentu z naszej listy odczytanych pozycji
        private void Pozycje<T>(T t, List<PozycjeDoc> asortymenty)
        {
            foreach (PozycjeDoc doc in asortymenty)
            {
                if (t is IPrzyjecieZewnetrzne)
                {
                    // Quantity is counted in the item's sales unit, and the net price before
                    // discount is set to the line's evidential price.
                    PozycjaDokumentu pozDok = (t as IPrzyjecieZewnetrzne).Pozycje.Dodaj(doc.asortyment, doc.ilosc, doc.asortyment.JednostkaSprzedazy);
                    pozDok.Cena.NettoPrzedRabatem = pozDok.CenaEwidencyjna;
                }
            }
        }

    }
}
