namespace ServerWiFi
{
    /// <summary>
    /// Komórka arkusza: typ (String, Number) i wartość
    /// </summary>
    public class CellData
    {
        public string type;
        public string value;

        public CellData(string type, string value)
        {
            this.type = type;
            this.value = value;
        }
    }
}
