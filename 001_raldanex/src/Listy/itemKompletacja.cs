namespace raldanex.Listy
{
    /// <summary>
    /// Row of the picking orders list (Kompletacje): the orders, dokumenty of rodzaj 3 with their
    /// line count and status, as itemKompletWyslij lists them.
    /// </summary>
    public class itemKompletacja : itemKompletWyslij
    {
        public itemKompletacja(bool b) : base(b)
        {
        }
    }
}
