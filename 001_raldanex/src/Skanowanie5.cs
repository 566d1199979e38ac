namespace raldanex
{
    /// <summary>
    /// Scan options page 5, after Skanowanie4: new lines in picking orders.
    /// </summary>
    public class Skanowanie5 : OpcjeStrona
    {
        public Skanowanie5()
            : base("Scan5Options", "lbScan5", "Opcje skanowania 5",
                   "noweWkompletacji", "lbNewItemCompleting", "Nowe pozycje w kompletacji")
        {
        }
    }
}
