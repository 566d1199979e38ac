/*
 * Builds label-printer command text for one product and sends it over a serial port. The product
 * data is a name, EAN, price and three extra fields. The constructor stores the values and strips
 * Polish diacritics unless Opcje.o.drukarka is 2. PrintBluetooth then fills a label1.txt template
 * from DB.db.dir if one exists; otherwise it picks one of the make-label builders by printer type,
 * paper type and label size, and writes the result to the configured COM port. Each builder reads
 * Opcje.o.wymiary as "width x height", multiplies both by 8 to get dots, and places fields by
 * arithmetic on those dots. Error paths write to pQ.lbErrorMsg, so pQ must be set before
 * PrintBluetooth runs.
 */
namespace raldanex
{
    using Grid;
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    internal class Print
    {
        private string name;
        private string ean;
        /// <summary>
        /// Inserted as given; some layouts swap '.' for ',' when printing it.
        /// </summary>
        private string price;
        /// <summary>
        /// pole1 is the only extra field the built-in layouts print, and only under certain
        /// Opcje.o.cena values; pole2 and pole3 reach the label only through
        /// &lt;POLE2&gt;/&lt;POLE3&gt; tags in a template.
        /// </summary>
        private string pole1;
        private string pole2;
        private string pole3;
        /// <summary>
        /// Copy count, 1 until PrintBluetooth overwrites it; builders emit it as ^PQ or ^C.
        /// </summary>
        private int ile = 1;
        /// <summary>
        /// PrintBluetooth writes its error messages to pQ.lbErrorMsg, so this must be assigned
        /// before any error can occur.
        /// </summary>
        public printQty pQ;
        private Main MF;

        /// <summary>
        /// EAN and price are stored unchanged; name and the pole fields go through PolishLetter
        /// except when Opcje.o.drukarka is 2. The drukarka 2 path later sends the text as UTF-8
        /// bytes, while the other paths send it through WriteLine. On those other paths a null name
        /// or pole makes PolishLetter throw.
        /// </summary>
        public Print(string EtName, string EtEan, string EtCena, string Etpole1, string Etpole2, string Etpole3, Main MFo)
        {
            this.ean = EtEan;
            this.price = EtCena;
            if (Opcje.o.drukarka == 2)
            {
                this.name = EtName;
                this.pole1 = Etpole1;
                this.pole2 = Etpole2;
                this.pole3 = Etpole3;
            }
            else
            {
                this.name = this.PolishLetter(EtName);
                this.pole1 = this.PolishLetter(Etpole1);
                this.pole2 = this.PolishLetter(Etpole2);
                this.pole3 = this.PolishLetter(Etpole3);
            }
            this.MF = MFo;
        }

        /// <summary>
        /// Returns true after sending, and also when ean is null or empty, in which case nothing is
        /// printed. Returns false when no COM port is set or sending throws. The ile argument
        /// overwrites the stored copy count before any builder reads it.
        /// </summary>
        public bool PrintBluetooth(int ile)
        {
            this.ile = ile;
            if ((this.ean == null) || (this.ean == string.Empty))
            {
                return true;
            }
            // These defaults stand if Opcje.o cannot be read. An empty comPort later stops the
            // print, and zero printer and paper types select the type-0 layouts.
            string comPort = string.Empty;
            int baudRate = 0;
            int labelHeight = 0;
            int paperType = 0;
            int printerType = 0;
            try
            {
                comPort = Opcje.o.com;
                // A failure here, such as wymiary without an 'x' part, sets the error text but
                // does not stop the print. Values read before the failure are kept and the rest
                // stay zero. Example: wymiary "50" throws at size[1], leaving labelHeight,
                // paperType and printerType at 0.
                try
                {
                    baudRate = Opcje.o.predkosc;
                    string[] size = Opcje.o.wymiary.Split(new char[] {'x'});
                    // Only the height part is read here, as the raw number before any scaling by
                    // 8; below, heights under 28 select makeLabelEan and the rest makeLabelEan2.
                    labelHeight = Convert.ToInt32(size[1]);
                    paperType = Opcje.o.papier;
                    printerType = Opcje.o.drukarka;
                }
                catch
                {
                    this.pQ.lbErrorMsg.Text = "Print: Options error!";
                }
            }
            catch
            {
            }
            StringBuilder builder = new StringBuilder();
            // A label1.txt template, when present, replaces every built-in layout whatever the
            // printer type.
            string path = Path.Combine(DB.db.dir, "label1.txt");
            if (File.Exists(path))
            {
                StringBuilder template = new StringBuilder();
                StreamReader reader = new StreamReader(path);
                try
                {
                    while (true)
                    {
                        string line = reader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        // Only the first <...> tag on each line is found, so a line holding two
                        // tags has only the first replaced. A line without '<' gives start -1 and
                        // is copied unchanged.
                        int start = line.IndexOf('<');
                        int end = line.IndexOf('>', start + 1);
                        if ((start > -1) && (end > start))
                        {
                            // The tag includes its angle brackets; any tag not listed below is
                            // left in the line as written.
                            string tag = line.Substring(start, (end - start) + 1);
                            if (tag != null)
                            {
                                if (!(tag == "<EAN>"))
                                {
                                    if (tag == "<NAZWA>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        line = line.Insert(start, this.name);
                                    }
                                    else if (tag == "<CENA>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        line = line.Insert(start, this.price);
                                    }
                                    else if (tag == "<POLE1>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        line = line.Insert(start, this.pole1);
                                    }
                                    else if (tag == "<POLE2>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        line = line.Insert(start, this.pole2);
                                    }
                                    else if (tag == "<POLE3>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        line = line.Insert(start, this.pole3);
                                    }
                                    else if (tag == "<ILE>")
                                    {
                                        line = line.Remove(start, (end - start) + 1);
                                        // Uses the ile parameter, which equals this.ile after the
                                        // assignment at the top.
                                        line = line.Insert(start, ile.ToString());
                                    }
                                }
                                else
                                {
                                    line = line.Remove(start, (end - start) + 1);
                                    line = line.Insert(start, this.ean);
                                }
                            }
                        }
                        // ReadLine drops each line ending, so lines are rejoined with '\n'
                        // whatever ending the file used.
                        template.Append(line);
                        template.Append("\n");
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Dispose();
                }
                builder = template;
            }
            else
            {
                // Printer type 0 uses makeLabelZebraQL for paper type 1; otherwise it uses
                // makeLabelEan for heights under 28 and makeLabelEan2 from 28 up. Types 1 and 2
                // use makeLabelARG and makeLabelGodex. Any other type leaves builder empty, and
                // that empty text is still sent.
                if (printerType == 0)
                {
                    if (paperType == 1)
                    {
                        builder = this.makeLabelZebraQL();
                    }
                    else if (labelHeight < 28)
                    {
                        builder = this.makeLabelEan();
                    }
                    else
                    {
                        builder = this.makeLabelEan2();
                    }
                }
                if (printerType == 1)
                {
                    builder = this.makeLabelARG();
                }
                if (printerType == 2)
                {
                    builder = this.makeLabelGodex();
                }
            }
            if (comPort == string.Empty)
            {
                this.pQ.lbErrorMsg.Text = "Print: Enter com in settings";
                return false;
            }
            SerialPort port = new SerialPort();
            // The ASCII bytes only size the write buffer to the label length; the data sent is the
            // string itself or its UTF-8 form.
            byte[] bytes = Encoding.ASCII.GetBytes(builder.ToString());
            try
            {
                // A speed or buffer size the port refuses (0) is reported as a sending error.
                port.PortName = comPort;
                port.BaudRate = baudRate;
                port.DataBits = 8;
                port.WriteBufferSize = bytes.Length;
                port.Open();
                if ((printerType == 1) || (printerType == 2))
                {
                    Thread.Sleep(600);
                }
                else
                {
                    Thread.Sleep(30);
                }
                // The drukarka 2 path sends UTF-8 bytes, so its unstripped Polish letters keep
                // their form. The other types use WriteLine, which encodes with the port's
                // Encoding (ASCII by default) and appends NewLine.
                if (Opcje.o.drukarka == 2)
                {
                    byte[] utfBytes = this.UnicodeToUtf(builder.ToString());
                    port.Write(utfBytes, 0, utfBytes.Length);
                }
                else
                {
                    port.WriteLine(builder.ToString());
                }
                Thread.Sleep(10);
                // The port is closed on both the success and the error path, so the next print can
                // open it again.
                port.Close();
            }
            catch (Exception exception)
            {
                port.Close();
                this.pQ.lbErrorMsg.Text = "Print: sending error - " + exception.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the 18 Polish accented letters, lower and upper case, to plain letters one Replace
        /// at a time. Every other character passes unchanged. Example: "Łódź" becomes "Lodz". A
        /// null Str throws.
        /// </summary>
        public string PolishLetter(string Str)
        {
            string str = Str.Replace('ą', 'a');
            str = str.Replace('ć', 'c');
            str = str.Replace('ę', 'e');
            str = str.Replace('ł', 'l');
            str = str.Replace('ń', 'n');
            str = str.Replace('ó', 'o');
            str = str.Replace('ś', 's');
            str = str.Replace('ż', 'z');
            str = str.Replace('ź', 'z');
            str = str.Replace('Ą', 'A');
            str = str.Replace('Ć', 'C');
            str = str.Replace('Ę', 'E');
            str = str.Replace('Ł', 'L');
            str = str.Replace('Ń', 'N');
            str = str.Replace('Ó', 'O');
            str = str.Replace('Ś', 'S');
            str = str.Replace('Ż', 'Z');
            return str.Replace('Ź', 'Z');
        }

        /// <summary>
        /// Splits text into two lines when its length times widthFont exceeds widthDots. It tries
        /// the first i words, for i from all words down to 1, each word followed by a space, and
        /// keeps the longest prefix that fits; the remaining words, each with a trailing space, go
        /// to name2. If even the first word does not fit, name1 keeps the whole text and name2
        /// stays empty. name2 is never checked against widthDots.
        /// </summary>
        private void PodzielNazwe(string name, out string name1, out string name2, int widthFont, int widthDots)
        {
            name1 = name;
            name2 = string.Empty;
            // Example: widthFont 10, widthDots 240 and three 10-letter words. 32 characters give
            // 320 > 240. All three words with spaces make 33 characters (330); two words make 22
            // characters (220), which fits. So name1 holds two words and name2 the third.
            if ((name.Length * widthFont) > widthDots)
            {
                string[] words = name.Split(new char[] { ' ' });
                int count = words.Length;
                for (int i = count; i > 0; i--)
                {
                    string line = "";
                    for (int j = 0; j < i; j++)
                    {
                        line = line + words[j];
                        if (j < i)
                        {
                            line = line + " ";
                        }
                    }
                    if ((line.Length * widthFont) <= widthDots)
                    {
                        name1 = line;
                        name2 = "";
                        for (int k = i; k < count; k++)
                        {
                            name2 = name2 + words[k] + " ";
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Encodes s as UTF-16, then converts those bytes to UTF-8; the result is the UTF-8
        /// encoding of s.
        /// </summary>
        public byte[] UnicodeToUtf(string s)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            return Encoding.Convert(Encoding.Unicode, Encoding.UTF8, bytes);
        }

        /// <summary>
        /// Builds a label with the name on one or two lines, an EAN barcode below it and the price
        /// printed rotated near the right edge. If wymiary cannot be parsed, 256 x 160 dots is
        /// used; "50x30" gives 400 x 240 dots.
        /// </summary>
        private StringBuilder makeLabelEan()
        {
            StringBuilder builder = new StringBuilder();
            int labelWidth = 0x100;
            int labelHeight = 160;
            try
            {
                string[] size = Opcje.o.wymiary.Split(new char[] {'x'});
                labelWidth = Convert.ToInt32(size[0]);
                labelHeight = Convert.ToInt32(size[1]);
                labelWidth *= 8;
                labelHeight *= 8;
            }
            catch
            {
            }
            int originX = 10;
            int originY = 10;
            char font = 'B';
            int charWidth = 9;
            int charHeight = 14;
            // Font grows with width. Up to 280 dots it is font B (9 wide, 14 high); above 280 it
            // is font D (12x20); above 440 it is font F (16x28). These widths drive the name split
            // below.
            if (labelWidth > 280)
            {
                font = 'D';
                charWidth = 12;
                charHeight = 20;
            }
            if (labelWidth > 440)
            {
                font = 'F';
                charWidth = 0x10;
                charHeight = 0x1c;
            }
            string line1 = this.name;
            string line2 = string.Empty;
            // Same splitting as PodzielNazwe with widthDots equal to labelWidth; only two lines
            // are printed.
            if ((this.name.Length * charWidth) > labelWidth)
            {
                string[] words = this.name.Split(new char[] {' '});
                int count = words.Length;
                for (int i = count; i > 0; i--)
                {
                    string candidate = "";
                    for (int j = 0; j < i; j++)
                    {
                        candidate = candidate + words[j];
                        if (j < i)
                        {
                            candidate = candidate + " ";
                        }
                    }
                    if ((candidate.Length * charWidth) <= labelWidth)
                    {
                        line1 = candidate;
                        line2 = "";
                        for (int k = i; k < count; k++)
                        {
                            line2 = line2 + words[k] + " ";
                        }
                        break;
                    }
                }
            }
            // The barcode starts below two text lines. For 400 x 240 dots with font D: barcodeY =
            // 10 + 40 = 50, and barcodeHeight = 240 - (10 + 50) - 50 = 130, which is inside the
            // 20..160 clamp.
            int barcodeY = 10 + (2 * charHeight);
            int barcodeHeight = (labelHeight - (originY + barcodeY)) - 50;
            if (barcodeHeight > 160)
            {
                barcodeHeight = 160;
            }
            else if (barcodeHeight < 20)
            {
                barcodeHeight = 20;
            }
            // Setup formats precede the label, each in its own ^XA..^XZ: print width,
            // non-continuous media sensing (^MNY) and saving the settings (^JUS).
            builder.Append("^XA" + ("^PW" + labelWidth.ToString()) + "^XZ ");
            builder.Append("^XA^MNY^XZ ");
            builder.Append("^XA^JUS^XZ ");
            builder.Append("^XA ");
            builder.Append("^XB ");
            builder.Append(string.Concat(new string[] { "^LH", originX.ToString(), ",", originY.ToString(), " " }));
            builder.Append(string.Concat(new object[] { "^FO1,1^A", font, "^FD", line1, "^FS " }));
            if (line2 != string.Empty)
            {
                builder.Append(string.Concat(new object[] { "^FO1,", charHeight, "^A", font, "^FD", line2, "^FS " }));
            }
            builder.Append(string.Concat(new string[] { "^FO20,", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
            // The price font grows by a third in height and a fifth in width, so 20x12 becomes
            // 26x14. On a 400-dot label this places the price at x = 400 - 52 = 348 and y = 50 -
            // 14 = 36.
            charHeight += charHeight / 3;
            charWidth += charWidth / 5;
            int priceX = labelWidth - (2 * charHeight);
            int priceY = barcodeY - charWidth;
            builder.Append(string.Concat(new object[] { "^FO", priceX, ",", priceY, "^ABR,", charHeight, ",", charWidth, "^FD", this.price, "^FS " }));
            // ^POI inverts the print orientation and ^PQ sets the copy count from ile.
            builder.Append("^POI ");
            builder.Append("^PQ" + this.ile);
            builder.Append("^XB ");
            builder.Append("^XZ ");
            builder.Append("^XZ ");
            return builder;
        }

        /// <summary>
        /// Layout for taller labels: the name at the top, a large price placed by its length, pole1
        /// rotated near the right edge when enabled, and the EAN barcode below. Parsing and font
        /// choice match makeLabelEan, except that originY moves to 20 on labels wider than 280
        /// dots.
        /// </summary>
        private StringBuilder makeLabelEan2()
        {
            StringBuilder builder = new StringBuilder();
            int labelWidth = 0x100;
            int labelHeight = 160;
            try
            {
                string[] size = Opcje.o.wymiary.Split(new char[] {'x'});
                labelWidth = Convert.ToInt32(size[0]);
                labelHeight = Convert.ToInt32(size[1]);
                labelWidth *= 8;
                labelHeight *= 8;
            }
            catch
            {
            }
            int originX = 10;
            int originY = 10;
            char font = 'B';
            int charWidth = 9;
            int charHeight = 14;
            if (labelWidth > 280)
            {
                font = 'D';
                charWidth = 12;
                charHeight = 20;
                originY = 20;
            }
            if (labelWidth > 440)
            {
                font = 'F';
                charWidth = 0x10;
                charHeight = 0x1c;
                originY = 20;
            }
            string line1 = this.name;
            string line2 = string.Empty;
            // The name is split only on labels narrower than 280 dots; wider labels print it on
            // one line in scalable font 0. A width of exactly 280 does neither, so the name prints
            // unsplit in font B.
            if ((labelWidth < 280) && ((this.name.Length * charWidth) > (labelWidth - 5)))
            {
                string[] words = this.name.Split(new char[] {' '});
                int count = words.Length;
                for (int i = count; i > 0; i--)
                {
                    string candidate = "";
                    for (int j = 0; j < i; j++)
                    {
                        candidate = candidate + words[j];
                        if (j < i)
                        {
                            candidate = candidate + " ";
                        }
                    }
                    if ((candidate.Length * charWidth) <= labelWidth)
                    {
                        line1 = candidate;
                        line2 = "";
                        for (int k = i; k < count; k++)
                        {
                            line2 = line2 + words[k] + " ";
                        }
                        break;
                    }
                }
            }
            builder.Append("^XA" + ("^PW " + labelWidth.ToString()) + "^XZ ");
            builder.Append("^XA^MNY^XZ ");
            builder.Append("^XA^JUS^XZ ");
            builder.Append("^XA ");
            builder.Append("^XB ");
            builder.Append("^LH" + (originX.ToString() + "," + originY.ToString()) + " ");
            if (labelWidth > 280)
            {
                builder.Append("^FO4,1^A0N,26,21^FD" + line1 + "^FS ");
            }
            else
            {
                builder.Append(string.Concat(new object[] { "^FO4,1^A", font, ",", charHeight, "N,", charWidth, "^FD", line1, "^FS " }));
                if (line2 != string.Empty)
                {
                    builder.Append(string.Concat(new object[] { "^FO4,", charHeight, "^A", font, "N,", charHeight, ",", charWidth, "^FD", line2, "^FS " }));
                }
            }
            // Font sizes step up, down and up again to place the price, pole1 and barcode. For 400
            // x 240 dots with font D (20x12), this step gives 30x15, so priceY = 20 + 30 = 50. A
            // five-character price gets priceX = 200 - 3 x 25 = 125.
            charHeight += charHeight / 2;
            charWidth += charWidth / 4;
            int priceX = (labelWidth / 2) - ((this.price.Length - 2) * 0x19);
            int priceY = 0x14 + ((2 * charHeight) / 2);
            builder.Append(string.Concat(new object[] { "^FO", priceX, ",", priceY, "^A0N,84,70^FD", this.price, "^FS " }));
            // Reduced to 23x8 for pole1: pole1X = 400 - 23 - 25 = 352 and pole1Y = 120 - (length -
            // 2) x 8. Each extra character of pole1 moves its start 8 dots up.
            charHeight -= charHeight / 4;
            charWidth -= charWidth / 2;
            int pole1X = (labelWidth - charHeight) - 0x19;
            int pole1Y = (labelHeight / 2) - ((this.pole1.Length - 2) * charWidth);
            // pole1 is printed only when Opcje.o.cena is above 0.
            if (Opcje.o.cena > 0)
            {
                builder.Append(string.Concat(new object[] { "^FO", pole1X, ",", pole1Y, "^ABB,", charHeight, ",", charWidth, "^FD", this.pole1, "^FS " }));
            }
            // Back up to 28x12 for the barcode: barcodeY = 10 + 140 - 14 = 136, and barcodeHeight
            // = 240 - (20 + 136) - 50 = 34 within the 20..90 clamp; barcodeX = 200 - 100 = 100.
            charHeight += charHeight / 4;
            charWidth += charWidth / 2;
            int barcodeX = (labelWidth / 2) - 100;
            int barcodeY = (10 + (5 * charHeight)) - (charHeight / 2);
            int barcodeHeight = (labelHeight - (originY + barcodeY)) - 50;
            if (barcodeHeight > 90)
            {
                barcodeHeight = 90;
            }
            else if (barcodeHeight < 20)
            {
                barcodeHeight = 20;
            }
            builder.Append(string.Concat(new object[] { "^FO", barcodeX, ",", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
            builder.Append("^POI ");
            builder.Append("^PQ" + this.ile);
            builder.Append("^XB ");
            builder.Append("^XZ ");
            builder.Append("^XZ ");
            return builder;
        }

        /// <summary>
        /// Layout for printer type 0 with paper type 1. It sets continuous media (^MNN) with a
        /// label length 30 dots past the height and prints '-' marks at the four corners. It then
        /// prints the name in a two-line block, pole1 rotated on the right when Opcje.o.cena is
        /// above 0, the price with ',' for '.', and the barcode at the bottom. All sizes derive
        /// from unit, a twentieth of the height less 10.
        /// </summary>
        private StringBuilder makeLabelZebraQL()
        {
            StringBuilder builder = new StringBuilder();
            int labelWidth = 0x100;
            int labelHeight = 160;
            try
            {
                string[] size = Opcje.o.wymiary.Split(new char[] {'x'});
                labelWidth = Convert.ToInt32(size[0]);
                labelHeight = Convert.ToInt32(size[1]);
                labelWidth *= 8;
                labelHeight *= 8;
            }
            catch
            {
            }
            int originX = 15;
            int originY = 15;
            // Integer division happens before Floor, so unit is already truncated. For 400 x 240
            // dots: unit = 230 / 20 = 11, nameFont 22, barcodeHeight 33, barcodeY = 240 - 33 - 44
            // = 163 and priceFont = 163 - 77 = 86.
            int unit = Convert.ToInt32(Math.Floor((double)((labelHeight - 10) / 20)));
            int nameFont = 2 * unit;
            int lineHeight = nameFont + 3;
            int barcodeHeight = 3 * unit;
            int barcodeY = (labelHeight - barcodeHeight) - (2 * nameFont);
            int priceFont = barcodeY - (7 * unit);
            // Shrinks the price font by a third of unit until an estimated six-character width, 6
            // x priceFont x 9 / 15, fits the label. With priceFont 86 the estimate is 309 dots,
            // under 400, so the font stays.
            while (Convert.ToInt32(Math.Floor((double)(((6 * priceFont) * 9) / 15))) > labelWidth)
            {
                priceFont = Convert.ToInt32(Math.Floor((double)(priceFont - (unit / 3))));
            }
            int labelLength = labelHeight + 30;
            builder.Append("^XA^MNN^XZ ");
            builder.Append("^XA ");
            builder.Append(string.Concat(new object[] { "^LH", originX.ToString(), ",", originY.ToString(), " " }));
            builder.Append("^LL" + labelLength + "^FS ");
            builder.Append("^PW" + labelWidth.ToString() + "^FS ");
            builder.Append("^FO0,0^AD^FD-^FS ");
            builder.Append("^FO" + (labelWidth - 50).ToString() + ",0^AD^FD-^FS ");
            builder.Append("^FB" + (labelWidth - 30).ToString() + ",2,,L");
            // A name font from 26 to 32 uses built-in font F (^CFF); any other size uses scalable
            // font 0 at nameFont.
            if ((nameFont > 25) && (nameFont < 0x21))
            {
                builder.Append(string.Concat(new object[] { "^FO5,", originY, "^CFF^FD", this.name, "^FS " }));
            }
            else
            {
                builder.Append(string.Concat(new object[] { "^FO5,", originY, "^CF0,", nameFont, "^FD", this.name, "^FS " }));
            }
            // lineHeight loses a quarter for pole1, then gains a quarter of the reduced value for
            // the price row. For unit 11, 25 becomes 19 and pole1X = 400 - 44 = 356; then 19 + 4 =
            // 23 places the price at y = 69.
            lineHeight -= lineHeight / 4;
            int pole1X = labelWidth - (lineHeight + 0x19);
            int pole1Y = (labelHeight / 2) - ((this.pole1.Length - 2) * 6);
            if (Opcje.o.cena > 0)
            {
                builder.Append(string.Concat(new object[] { "^FO", pole1X, ",", pole1Y, "^ABB,", lineHeight, ",6^FD", this.pole1, "^FS " }));
            }
            lineHeight += lineHeight / 4;
            builder.Append("^CF0," + priceFont.ToString() + " ");
            builder.Append("^FB" + (labelWidth - 30).ToString() + ",1,,L");
            builder.Append(string.Concat(new string[] { "^FO5,", (3 * lineHeight).ToString(), "^FD", this.price.Replace(".", ","), "^FS " }));
            builder.Append(string.Concat(new string[] { "^FO20,", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
            builder.Append("^CF0," + unit + " ");
            builder.Append("^FO0," + (labelHeight - unit).ToString() + "^AB^FD-^FS ");
            builder.Append(string.Concat(new string[] { "^FO", (labelWidth - 50).ToString(), ",", (labelHeight - unit).ToString(), "^AB^FD-^FS " }));
            builder.Append("^POI ");
            builder.Append("^PQ" + this.ile);
            builder.Append("^XZ ");
            return builder;
        }

        public void PrintOnZebraWifi()
        {
        }

        /// <summary>
        /// Layouts for printer type 1, chosen by Opcje.o.papier (1 or other) and Opcje.o.cena (0 or
        /// other). Only the cena-0 layouts print the price, and none prints the pole fields. A
        /// parse failure keeps 256 x 160 dots with paper type and cena at 0.
        /// </summary>
        public StringBuilder makeLabelARG()
        {
            StringBuilder builder = new StringBuilder();
            int labelWidth = 0x100;
            int labelHeight = 160;
            int paperType = 0;
            int priceMode = 0;
            try
            {
                string[] size = Opcje.o.wymiary.Split(new char[] {'x'});
                labelWidth = Convert.ToInt32(size[0]);
                labelHeight = Convert.ToInt32(size[1]);
                labelWidth *= 8;
                labelHeight *= 8;
                paperType = Opcje.o.papier;
                priceMode = Opcje.o.cena;
            }
            catch
            {
            }
            int nameY = 20;
            // unit is a twentieth and font a tenth of the height less 10, both truncated before
            // Floor; for 240 dots, unit = 11 and font = 23.
            int unit = Convert.ToInt32(Math.Floor((double)((labelHeight - 10) / 20)));
            int font = Convert.ToInt32(Math.Floor((double)((labelHeight - 10) / 10)));
            int lineHeight = font + 3;
            int labelLength = labelHeight + 20;
            int barcodeX;
            int barcodeY;
            int barcodeHeight;
            int priceFont;
            // Paper type 1 uses continuous media (^MNN) with a set label length and corner marks.
            // Other paper types use non-continuous media sensing (^MNY) and set no length.
            if (paperType == 1)
            {
                if (priceMode == 0)
                {
                    // Same sizing as makeLabelZebraQL, except the barcode sits one font height
                    // above the bottom instead of two. For 240 dots: barcodeY = 240 - 33 - 22 =
                    // 185 and priceFont = 185 - 77 = 108. Its width estimate of 388 fits a 400-dot
                    // label, so it is not shrunk.
                    font = 2 * unit;
                    lineHeight = font + 3;
                    barcodeHeight = 3 * unit;
                    barcodeY = (labelHeight - barcodeHeight) - font;
                    priceFont = barcodeY - (7 * unit);
                    while (Convert.ToInt32(Math.Floor((double)(((6 * priceFont) * 9) / 15))) > labelWidth)
                    {
                        priceFont = Convert.ToInt32(Math.Floor((double)(priceFont - (unit / 3))));
                    }
                    builder.Append("^XA^MNN^MD1^XZ ");
                    builder.Append("^XA ");
                    builder.Append("^LL" + labelLength + "^FS ");
                    builder.Append("^PW" + labelWidth.ToString() + "^FS ");
                    builder.Append("^FO2,1^AD^FD--^FS ");
                    builder.Append("^FO" + (labelWidth - 50).ToString() + ",1^AD^FD--^FS ");
                    builder.Append("^CF0," + font + "^FWN ");
                    builder.Append("^FB" + (labelWidth - 30).ToString() + ",3,,L");
                    builder.Append(string.Concat(new object[] { "^FO5,", nameY, "^FD", this.name, "^FS " }));
                    builder.Append("^CF0," + priceFont.ToString() + "^FWN ");
                    builder.Append("^FB" + (labelWidth - 30).ToString() + ",1,,L");
                    builder.Append(string.Concat(new string[] { "^FO5,", (3 * lineHeight).ToString(), "^FD", this.price, "^FS " }));
                    builder.Append(string.Concat(new string[] { "^FO15,", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
                    builder.Append("^FO2," + labelHeight + "^AD^FD__^FS ");
                    builder.Append(string.Concat(new object[] { "^FO", (labelWidth - 50).ToString(), ",", labelHeight, "^AD^FD__^FS " }));
                    builder.Append("^PQ" + this.ile);
                    builder.Append("^XZ ");
                }
                else
                {
                    // No price on this layout: the name font is 3 x unit capped at 30, and the
                    // barcode takes 11 units. For 240 dots: font 33 is capped to 30, barcodeHeight
                    // 121, barcodeY = 240 - 121 - 22 = 97 and barcodeX = 5 + 200 - 130 = 75.
                    font = 3 * unit;
                    lineHeight = font + 3;
                    if (font > 30)
                    {
                        font = 30;
                    }
                    barcodeX = (5 + (labelWidth / 2)) - 130;
                    barcodeHeight = 11 * unit;
                    barcodeY = (labelHeight - barcodeHeight) - (2 * unit);
                    builder.Append("^XA^MNN^MD1^XZ ");
                    builder.Append("^XA ");
                    builder.Append("^LL" + labelLength + "^FS ");
                    builder.Append("^PW" + labelWidth.ToString() + "^FS ");
                    builder.Append("^FO2,1^AD^FD--^FS ");
                    builder.Append("^FO" + (labelWidth - 50).ToString() + ",1^AD^FD--^FS ");
                    builder.Append("^CF0," + font + "^FWN ");
                    builder.Append("^FB" + (labelWidth - 30).ToString() + ",3,,L");
                    builder.Append(string.Concat(new object[] { "^FO8,", nameY, "^FD", this.name, "^FS " }));
                    // Labels under 245 dots wide place the barcode at x 16 instead of near the
                    // centre.
                    if (labelWidth < 0xf5)
                    {
                        barcodeX = 0x10;
                    }
                    builder.Append(string.Concat(new object[] { "^FO", barcodeX, ",", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
                    builder.Append("^FO2," + labelHeight + "^AD^FD__^FS ");
                    builder.Append(string.Concat(new object[] { "^FO", (labelWidth - 50).ToString(), ",", labelHeight, "^AD^FD__^FS " }));
                    builder.Append("^PQ" + this.ile);
                    builder.Append("^XZ ");
                }
            }
            else
            {
                if (priceMode == 0)
                {
                    // Heights above 177 dots put the price centred under the name; shorter labels
                    // put it rotated beside the barcode. For 240 dots: font 23, barcodeX 85,
                    // barcodeHeight 69, priceFont 46, barcodeY 138, and the price row at 3 x 26 =
                    // 78.
                    if (labelHeight > 0xb1)
                    {
                        barcodeX = (5 + (labelWidth / 2)) - 120;
                        barcodeHeight = 3 * font;
                        priceFont = 2 * font;
                        barcodeY = 6 * font;
                        builder.Append("^XA^MNY^MD1^XZ ");
                        builder.Append("^XA ");
                        builder.Append("^CF0," + font + "^FWN ");
                        builder.Append("^XB ");
                        builder.Append("^PW" + labelWidth.ToString() + "^FS ");
                        builder.Append("^FB" + (labelWidth - 30).ToString() + ",3,,L");
                        builder.Append(string.Concat(new object[] { "^FO5,", nameY, "^FD", this.name, "^FS " }));
                        builder.Append("^CF0," + priceFont.ToString() + "^FWN ");
                        builder.Append("^FB" + (labelWidth - 30).ToString() + ",1,,C");
                        builder.Append(string.Concat(new string[] { "^FO5,", (3 * lineHeight).ToString(), "^FD", this.price, "^FS " }));
                        builder.Append(string.Concat(new string[] { "^FO", barcodeX.ToString(), ",", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
                        builder.Append("^PQ" + this.ile);
                        builder.Append("^XZ ");
                    }
                    else
                    {
                        // Short labels size from an eighth of the height. For 160 dots: font = 18,
                        // barcodeHeight 72, priceFont 27, barcodeY 54. On a 400-dot width the
                        // price goes at x = 400 - 42 = 358 and y = 54 - 27 = 27, printed rotated
                        // (^FWR).
                        font = Convert.ToInt32(Math.Floor((double)((labelHeight - 10) / 8)));
                        lineHeight = font + 3;
                        barcodeHeight = 4 * font;
                        priceFont = Convert.ToInt32(Math.Floor((double)((3 * font) / 2)));
                        barcodeY = 3 * font;
                        builder.Append("^XA^MNY^MD1^XZ ");
                        builder.Append("^XA ");
                        builder.Append("^CF0," + font + "^FWN ");
                        builder.Append("^XB ");
                        builder.Append("^PW" + labelWidth.ToString() + "^FS ");
                        builder.Append("^FB" + (labelWidth - 30).ToString() + ",3,,L");
                        builder.Append(string.Concat(new object[] { "^FO5,", nameY, "^FD", this.name, "^FS " }));
                        builder.Append(string.Concat(new string[] { "^FO14,", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
                        int priceX = labelWidth - (2 * lineHeight);
                        int priceY = barcodeY - priceFont;
                        builder.Append("^CF0," + priceFont.ToString() + " ^FWR ");
                        builder.Append(string.Concat(new object[] { "^FO", priceX, ",", priceY, "^FD", this.price, "^FS " }));
                        builder.Append("^PQ" + this.ile);
                        builder.Append("^XZ ");
                    }
                }
                else
                {
                    // The halving is integer division before the double conversion, and the font
                    // is capped at 36. For 240 dots: unit 11 gives 38, capped to 36. Then nameY is
                    // 11, and the 88-dot barcode sits at x 85, y = 72 + 3 + 11 = 86.
                    font = (int)Math.Floor((double)(Convert.ToDouble((7 * unit) / 2)));
                    if (font > 0x24)
                    {
                        font = 0x24;
                    }
                    lineHeight = font + 3;
                    nameY = unit;
                    barcodeX = (5 + (labelWidth / 2)) - 120;
                    barcodeHeight = 8 * unit;
                    barcodeY = ((2 * font) + 3) + nameY;
                    // Labels 177 dots high or less move the barcode to x 18.
                    if (labelHeight <= 0xb1)
                    {
                        barcodeX = 0x12;
                    }
                    builder.Append("^XA^MNY^MD1^XZ ");
                    builder.Append("^XA ");
                    builder.Append("^CF0," + font + "^FWN ");
                    builder.Append("^XB ");
                    builder.Append("^PW" + labelWidth.ToString() + "^FS ");
                    builder.Append("^FB" + (labelWidth - 30).ToString() + ",3,,L");
                    builder.Append(string.Concat(new object[] { "^FO8,", nameY, "^FD", this.name, "^FS " }));
                    builder.Append(string.Concat(new string[] { "^FO", barcodeX.ToString(), ",", barcodeY.ToString(), "^BEN,", barcodeHeight.ToString(), ",Y,N^FD", this.ean, "^FS " }));
                    builder.Append("^PQ" + this.ile);
                    builder.Append("^XZ ");
                }
            }
            return builder;
        }

        /// <summary>
        /// Builds command text for printer type 2, one command per CRLF line. A fixed setup block
        /// carries the copy count in ^C; the width part of Opcje.o.wymiary then selects a body, and
        /// a closing "E" ends it. Only widths "50", "40" and "32" after Trim add a body; any other
        /// width sends just the setup and "E". The text keeps Polish letters, since drukarka 2
        /// skips PolishLetter, and is sent as UTF-8.
        /// </summary>
        private StringBuilder makeLabelGodex()
        {
            string name1;
            string name2;
            string pole1Line1;
            string pole1Line2;
            string labelIpt = string.Empty;
            labelIpt += "^H5" + "\r\n";
            labelIpt += "^P1" + "\r\n";
            labelIpt += "^S2" + "\r\n";
            labelIpt += "^AD" + "\r\n";
            labelIpt += "^C" + ile + "\r\n";
            labelIpt += "^R0" + "\r\n";
            labelIpt += "~Q+0" + "\r\n";
            labelIpt += "^E7" + "\r\n";
            labelIpt += "^O0" + "\r\n";
            labelIpt += "^D0" + "\r\n";
            labelIpt += "~R200" + "\r\n";
            labelIpt += "^XSET,ROTATION,0" + "\r\n";
            labelIpt += "^L" + "\r\n";
            labelIpt += "Dy2-me-dd" + "\r\n";
            labelIpt += "Th:m:s" + "\r\n";
            int widthFont;
            int height;
            int widthDots;
            int moveTo;
            int textY;
            int priceX;
            int priceLength;
            // The width is compared as a string, so "050" or "50.0" match no branch.
            // Opcje.o.papier 0 selects the ^Q35,3 form and any other value ^Q35,0,0.
            if (Opcje.o.wymiary.Split(new Char[] {'x'})[0].Trim() == "50")
            {
                labelIpt += "^W50" + "\r\n";
                if (Opcje.o.papier == 0)
                {
                    labelIpt += "^Q35,3" + "\r\n";
                }
                else
                {
                    labelIpt += "^Q35,0,0" + "\r\n";
                }
                widthFont = 10;
                widthDots = 240;
                height = 280;
                moveTo = 72;
                textY = 114;
                // Name and pole1 are each split into two lines of at most 240 dots at 10 dots per
                // character, about 24 characters per line where word breaks allow.
                PodzielNazwe(this.name, out name1, out name2, widthFont, widthDots);
                PodzielNazwe(this.pole1, out pole1Line1, out pole1Line2, widthFont, widthDots);
                // cena 0 moves the barcode field value to 140 and the text 80 dots further, and
                // prints no pole1. cena 1 keeps the positions and prints pole1's two lines. Any
                // other value does neither.
                if (Opcje.o.cena == 0)
                {
                    moveTo = 140;
                    textY += 80;
                }
                labelIpt = labelIpt + "BE,126,16,2,5," + moveTo + ",0,1," + ean + "\r\n";
                labelIpt = labelIpt + "AC,98," + textY + ",1,1,0,0E," + name1 + "\r\n";
                textY += 0x24;
                labelIpt = labelIpt + "AC,98," + textY + ",1,1,0,0E," + name2 + "\r\n";
                textY += 0x36;
                priceX = 15;
                priceLength = price.Length;
                // Integer arithmetic left to right: a five-character price gives 15 + (280 / 6) /
                // 2 = 15 + 23 = 38. Prices longer than six characters make the added shift
                // negative.
                priceX += ((6 - priceLength) * height) / 6 / 2;
                labelIpt = labelIpt + "AH,93," + priceX + ",1,1,0,1E," + price.Replace('.', ',') + "\r\n";
                if (Opcje.o.cena == 1)
                {
                    labelIpt = labelIpt + "AC,98," + textY + ",1,1,0,0E," + pole1Line1 + "\r\n";
                    textY += 0x20;
                    labelIpt = labelIpt + "AC,98," + textY + ",1,1,0,0E," + pole1Line2 + "\r\n";
                }
            }
            // These width blocks are separate ifs, but at most one can match because all test the
            // same value.
            if (Opcje.o.wymiary.Split(new Char[] {'x'})[0].Trim() == "40")
            {
                labelIpt += "^W40" + "\r\n";
                if (Opcje.o.papier == 0)
                {
                    labelIpt += "^Q40,3" + "\r\n";
                }
                else
                {
                    labelIpt += "^Q40,0,0" + "\r\n";
                }
                widthFont = 10;
                widthDots = 240;
                height = 320;
                moveTo = 66;
                textY = 104;
                PodzielNazwe(this.name, out name1, out name2, widthFont, widthDots);
                PodzielNazwe(this.pole1, out pole1Line1, out pole1Line2, widthFont, widthDots);
                if (Opcje.o.cena == 0)
                {
                    moveTo = 123;
                    textY += 0x37;
                }
                labelIpt = labelIpt + "BE,48,12,2,6," + moveTo + ",0,1," + ean + "\r\n";
                labelIpt = labelIpt + "AC,6," + textY + ",1,1,0,0E," + name1 + "\r\n";
                textY += 30;
                labelIpt = labelIpt + "AC,6," + textY + ",1,1,0,0E," + name2 + "\r\n";
                textY += 20;
                priceX = 10;
                priceLength = price.Length;
                // Same shift with sevenths of 320: a five-character price gives 10 + (640 / 7) / 2
                // = 10 + 45 = 55.
                priceX += ((7 - priceLength) * height) / 7 / 2;
                labelIpt = labelIpt + "AH," + priceX + "," + textY + ",1,1,0,0E," + price.Replace('.', ',') + "\r\n";
                textY += 0x5f;
                if (Opcje.o.cena == 1)
                {
                    labelIpt = labelIpt + "AC,6," + textY + ",1,1,0,0E," + pole1Line1 + "\r\n";
                    textY += 0x20;
                    labelIpt = labelIpt + "AC,6," + textY + ",1,1,0,0E," + pole1Line2 + "\r\n";
                }
            }
            // The 32 width prints only the barcode, the price and two name lines, with no
            // cena-dependent positions and no pole1.
            if (Opcje.o.wymiary.Split(new Char[] {'x'})[0].Trim() == "32")
            {
                labelIpt += "^W32" + "\r\n";
                if (Opcje.o.papier == 0)
                {
                    labelIpt += "^Q20,3" + "\r\n";
                }
                else
                {
                    labelIpt += "^Q20,0,0" + "\r\n";
                }
                widthFont = 8;
                widthDots = 200;
                height = 0x100;
                PodzielNazwe(this.name, out name1, out name2, widthFont, widthDots);
                labelIpt = labelIpt + "BE,24,6,2,6,50,0,1," + ean + "\r\n";
                priceX = 0x37;
                priceLength = price.Length;
                // A five-character price adds (2 x 256) / 7 / 2 = 36, starting at 55 + 36 = 91.
                priceX += ((7 - priceLength) * height) / 7 / 2;
                labelIpt = labelIpt + "AE," + priceX + ",66,1,1,0,0E," + price.Replace('.', ',') + "\r\n";
                labelIpt = labelIpt + "AB,24,108,1,1,0,0E," + name1 + "\r\n";
                labelIpt = labelIpt + "AB,26,128,1,1,0,0E," + name2 + "\r\n";
            }
            // The closing "E" is added for every width; the text is returned in a StringBuilder,
            // as the other builders return theirs.
            labelIpt += "E" + "\r\n";
            StringBuilder builder = new StringBuilder();
            builder.Append(labelIpt);
            return builder;
        }
    }
}
