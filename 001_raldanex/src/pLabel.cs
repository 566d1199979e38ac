using System.Windows.Forms;

namespace raldanex
{
    /// <summary>
    /// Label of the list bars and headers; Text1 is the text it shows. ScaleUp leaves it as
    /// already scaled.
    /// </summary>
    public class pLabel : Label
    {
        public string Text1
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
