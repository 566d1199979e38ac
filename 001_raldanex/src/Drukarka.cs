namespace raldanex
{
    /// <summary>
    /// Printer options page, from Opcje: the serial port and speed, the printer (0 Zebra, 1 Argox,
    /// 2 Godex), the paper and the label size "WxH" in mm, as Print reads them.
    /// </summary>
    public class Drukarka : OpcjeStrona
    {
        public Drukarka()
            : base("PrinterOptions", "lbPrinterOptions", "Drukarka",
                   "com", "lbPrinterPort", "Port",
                   "predkosc", "lbPrinterSpeed", "Prędkość",
                   "drukarka", "lbPrinterType", "Drukarka (0-2)",
                   "papier", "lbPrinterPaper", "Papier",
                   "wymiary", "lbPrinterSize", "Wymiary (mm)")
        {
        }
    }
}
