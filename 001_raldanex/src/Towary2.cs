namespace raldanex
{
    /// <summary>
    /// Article options page 2, after TowaryO: the yes/no options of the article lookups.
    /// </summary>
    public class Towary2 : OpcjeStrona
    {
        public Towary2()
            : base("ArticlesOptions2", "lbArticlesOptions2", "Opcje towarów 2",
                   "findPole1", "lbFindPole1", "Szukaj po polu 1",
                   "iloscWeEAN", "lbQtyInEan", "Ilość w kodzie (ilość)",
                   "jmPomoc", "lbUnitHelp", "Jednostki miary",
                   "snKodDostawcy", "lbSupplierCode", "Kod dostawcy w polu 1",
                   "wyswietlPole1", "lbShowPole1", "Wyświetl pole 1")
        {
        }
    }
}
