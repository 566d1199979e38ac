/*
 * Writes an Excel XML Spreadsheet 2003 (SpreadsheetML) workbook file from database rows. The
 * public export methods open the file with OpenXML and then build each sheet with CreateSheet,
 * BeginTable, a series of FillRow calls and EndSheet. They finish with EndXML. Every helper writes
 * through the shared xml writer, so the calls must keep this order for the elements to nest
 * correctly. The constructor reads the konfig value 'pole1' once, and ExportDoc uses it to decide
 * whether an extra column appears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace ServerWiFi
{

    public class expXLS
    {
        /// <summary>
        /// HeaderFooter writes one sheet per document id, with a title row and a total row;
        /// OnlyItems writes the positions of all ids into one sheet, led by a document-name column.
        /// </summary>
        public enum TypeExp { HeaderFooter, OnlyItems};

        /// <summary>
        /// Usable only between OpenXML and EndXML; each helper below writes to it without checking
        /// whether it is open.
        /// </summary>
        private XmlTextWriter xml;

        /// <summary>
        /// An empty value here makes ExportDoc leave out the extra pole1 column and its header.
        /// </summary>
        private string pole1;
        /// <summary>
        /// Every element and attribute is written in this namespace, and the declaration in OpenXML
        /// maps it to the ss prefix.
        /// </summary>
        private string ns = "urn:schemas-microsoft-com:office:spreadsheet";

        public expXLS()
        {
            DB mdb = new DB();
            mdb.OpenDB();
            // The result is converted to a string, and that text is also used as the column header
            // in the HeaderFooter form.
            this.pole1 = mdb.GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'pole1'").ToString();
            mdb.CloseDB();
        }

        public void ExportNewArt(string XMLPath)
        {
            DB mdb = new DB();

            // If the file cannot be opened, OpenXML has already shown a message, and nothing is
            // written.
            if (!OpenXML(XMLPath)) return;
            CreateSheet("NoweTowary");
            // Three widths, one for each of the three selected columns.
            List<int> width = new List<int>(new int[] { 120, 80, 60 });
            BeginTable(width);
            List<string> li = new List<string>(new string[] 
                {
                    "Nazwa towaru", 
                    "Kod kreskowy",
                    "Cena",                    
                });
            FillRow(li);
            // A blank spacer row holding a single empty String cell.
            FillRow(new List<string>(new string[] { "" }));

            mdb.OpenDB();
            DataTable dt = mdb.GetDTFromDB("select nazwa,ean,cena from produkty where id <= 0");
            mdb.CloseDB();

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // The DataRow overload writes decimal and int columns as Number cells, so the
                // price stays numeric in the sheet.
                FillRow(dt.Rows[j]);
            }
            EndSheet();
            EndXML();
        }

        public void ExportDoc(string XMLPath, List<int> pids, TypeExp tp)
        {
            DB mdb = new DB();

            if (!OpenXML(XMLPath)) return;

            //Forma wydruku z sumami i nagłowkami dokumentów 
            if (tp == TypeExp.HeaderFooter)
            {
                // Each id gets its own connection cycle, with two queries and one sheet.
                for (int j = 0; j < pids.Count; j++)
                {
                    mdb.OpenDB();
                    // This local shadows the field: it holds the column fragment "pole1," or "",
                    // while the header text below uses this.pole1.
                    string pole1 = (this.pole1!="")?"pole1,":"";
                    // wartosc is computed per position; for example, ilosc 3 and cena 2.50 give
                    // 7.50.
                    string query1 = "SELECT poz_dok.nazwa,poz_dok.ean," + pole1 + "poz_dok.ilosc, poz_dok.cena, (poz_dok.ilosc * poz_dok.cena) as wartosc ";
                    query1 += "FROM poz_dok ";
                    query1 += "WHERE (poz_dok.id = " + pids[j] +") ";
                    query1 += "ORDER BY poz_dok.pid";

                    DataTable dt1 = mdb.GetDTFromDB(query1);

                    // Because of the inner join, dt2 has a row only when the document has
                    // positions, and that row carries its name and total.
                    query1 = "SELECT dokumenty.pid,dokumenty.nazwa, SUM(ilosc*cena) AS suma FROM poz_dok INNER JOIN dokumenty ON poz_dok.id = dokumenty.pid ";
                    query1 += "WHERE (dokumenty.pid=" + pids[j] + ") ";
                    query1 += "GROUP BY  dokumenty.pid, dokumenty.nazwa";

                    DataTable dt2 = mdb.GetDTFromDB(query1);
                    mdb.CloseDB();

                    int idx = j + 1;
                    // The 1-based index keeps sheet names distinct; for example, the second id
                    // with the name "FV1" gives "FV1(2)", and an id with no positions gives "Pusty
                    // Dokument2".
                    string sheet = (dt2.Rows.Count == 0) ? "Pusty Dokument" + idx.ToString() : dt2.Rows[0]["nazwa"].ToString() + "(" + idx + ")";
                    if (sheet == string.Empty) sheet = "Dokument(" + idx + ")";
                    CreateSheet(sheet);
                    List<int> width = new List<int>(new int[] { 120, 80, 60, 60, 60 });
                    BeginTable(width);
                    // The title row reads dt2.Rows[0] and is written only when the document has
                    // positions.
                    if (dt1.Rows.Count > 0)
                    {
                        List<string> li = new List<string>(new string[] { "Dokument: " + dt2.Rows[0]["nazwa"] });
                        FillRow(li);   
                    }
                    FillRow(new List<string>(new string[] { "" }));
                    List<string> l;
                    // The header cells must follow the column order of query1 so that each header
                    // sits above its data.
                    if (pole1 == "")
                    {
                        l = new List<string>(new string[] 
                        {
                            "Nazwa towaru", 
                            "Kod kreskowy",
                            "Ilość",                        
                            "Cena",                        
                            "Wartość",                        
                        });
                    }
                    else
                    {
                        l = new List<string>(new string[] 
                        {
                            "Nazwa towaru", 
                            "Kod kreskowy", 
                            this.pole1,
                            "Ilość",
                            "Cena",
                            "Wartość",
                        });
                    }
                    FillRow(l);
                    FillRow(new List<string>(new string[] { "" }));

                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        FillRow(dt1.Rows[i]);                        
                    }
                    FillRow(new List<string>(new string[] { "" }));
                    // The comma is turned into a dot so that the Number cell holds a dot-decimal
                    // value; "0" is used when the document has no positions.
                    string suma = (dt2.Rows.Count > 0) ? dt2.Rows[0]["suma"].ToString().Replace(',', '.') : "0";
                    // The null type in the fourth entry makes FillRow(ArrayList) drop that cell
                    // when pole1 is empty. "RAZEM:" then stays under Cena and the sum under
                    // Wartość in both the 5-column and the 6-column layout.
                    ArrayList f = new ArrayList(new CellData[] {
                        new CellData("String",""),
                        new CellData("String",""),
                        new CellData("String",""),
                        new CellData(pole1 != ""?"String":null,""),
                        new CellData("String","RAZEM:"),                        
                        new CellData("Number",suma)});
                    FillRow(f);
                    EndSheet();
                }
            }
            //Forma wydruku tylko z towarem uczestniczącym w wybranych dokuemntach
            if (tp == TypeExp.OnlyItems)
            {
                // Builds the SQL list from the ids, so [4,7] becomes "(4,7)"; the comma is added
                // only after the opening parenthesis has been followed by an id.
                string pidlist = "(";
                foreach(int pid in pids)
                {
                    if(pidlist.Length>1) pidlist+=",";
                    pidlist+=pid;
                }
                pidlist+=")";

                string pole1 = (this.pole1!="")?"pole1,":"";
                string query1 = "SELECT dokumenty.nazwa,poz_dok.nazwa,poz_dok.ean," + pole1 + "poz_dok.ilosc, poz_dok.cena ";
                query1 += "FROM poz_dok INNER JOIN dokumenty ON poz_dok.id = dokumenty.pid ";
                query1 += "WHERE (dokumenty.pid IN "+pidlist+") ";
                query1 += "ORDER BY poz_dok.pid";
                mdb.OpenDB();
                DataTable dt1 = mdb.GetDTFromDB(query1);
                mdb.CloseDB();
                CreateSheet("Dokument");
                // There are six widths; when pole1 is empty, only five data columns follow.
                List<int> width = new List<int>(new int[] { 30, 60, 120, 80, 60, 60 });
                BeginTable(width);
                List<string> l;
                // In this form the pole1 column is titled "Uwagi" instead of using the configured
                // text.
                if (pole1 != "")
                {
                    l = new List<string>(new string[] 
                        {
                            "Dokument", 
                            "Nazwa towaru", 
                            "Kod kreskowy",
                            "Uwagi",
                            "Ilość",
                            "Cena",                        
                        });
                }
                else 
                {
                    l = new List<string>(new string[] 
                        {
                            "Dokument", 
                            "Nazwa towaru", 
                            "Kod kreskowy", 
                            "Ilość",
                            "Cena",                        
                        });
                }
                FillRow(l);
                FillRow(new List<string>(new string[] { "" }));
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    FillRow(dt1.Rows[i]);
                }
                EndSheet();
            }

            EndXML();
            
        }

        /// <summary>
        /// Creates the file writer and opens the Workbook root element. Any exception is shown in a
        /// message box and makes the method return false, which callers use to stop.
        /// </summary>
        private bool OpenXML(string XMLPath)
        {
            try
            {
                xml = new XmlTextWriter(XMLPath, Encoding.UTF8);
                xml.WriteStartDocument();  
                xml.Formatting = Formatting.Indented;
                xml.WriteStartElement("ss", "Workbook", ns);
                // Declares the ss prefix explicitly on the root element.
                xml.WriteAttributeString("xmlns","ss",null, ns);
                return true;
            }
            catch {
                MessageBox.Show(@"Błąd otwarcia pliku: " + XMLPath, Properties.Resources.Title);
                return false;
            }
        }

        /// <summary>
        /// Leaves the Worksheet element open; EndSheet closes it.
        /// </summary>
        private void CreateSheet(string Name)
        {
            xml.WriteStartElement("Worksheet", ns);
            xml.WriteStartAttribute("Name", ns);
            xml.WriteString(Name);
            xml.WriteEndAttribute();
        }

        /// <summary>
        /// The Column elements must come before any Row, which is why the Table is opened together
        /// with its widths.
        /// </summary>
        private void BeginTable(List<int> width)
        {
            xml.WriteStartElement("Table", ns);
            foreach(int w in width)
            {
                SetWidth(w);
            }
        }

        /// <summary>
        /// The cell type depends on the runtime type name. Decimal and Int32 become Number with the
        /// comma replaced, so 12,50 becomes "12.50"; any other type, including DBNull, becomes a
        /// String cell holding its ToString() text.
        /// </summary>
        private void FillRow(DataRow dr)
        {
            xml.WriteStartElement("Row", ns);
            for (int i = 0; i < dr.ItemArray.Length; i++)
            {
                string str = dr[i].ToString();
                string typ = dr[i].GetType().ToString();
                string t = "String";
                if ((typ.Contains("Decimal")) || (typ.Contains("Int32")))
                {
                    t = "Number";
                    str = str.Replace(',', '.');
                }
                MakeCell(t, str);
            }
            xml.WriteEndElement();
        }

        private void FillRow(List<string> list)
        {
            xml.WriteStartElement("Row", ns);
            foreach (string li in list)
            {
                MakeCell("String", li);
            }
            xml.WriteEndElement();
        }

        /// <summary>
        /// Entries whose type is null are skipped, which removes that cell from the row entirely.
        /// </summary>
        private void FillRow(ArrayList al)
        {
            xml.WriteStartElement("Row", ns);
            foreach (CellData cd in al)
            {
                if (cd.type == null) continue;
                MakeCell(cd.type, cd.value);
            }
            xml.WriteEndElement();
        }

        /// <summary>
        /// Closes the Table and Worksheet elements opened by BeginTable and CreateSheet, in that
        /// order.
        /// </summary>
        private void EndSheet()
        {
            xml.WriteEndElement(); //Table
            xml.WriteEndElement(); //Worksheet
        }

        /// <summary>
        /// Closes the root element and the file; the writer cannot be used after this.
        /// </summary>
        private void EndXML()
        {
            xml.WriteEndElement(); //Workbook
            xml.WriteEndDocument();
            xml.Close();
        }

        /// <summary>
        /// Writes a Cell element holding a Data element whose ss:Type tells Excel how to read the
        /// value text.
        /// </summary>
        private void MakeCell(string Type, string Value)
        {
            xml.WriteStartElement("Cell", ns);
            xml.WriteStartElement("Data", ns);
            xml.WriteStartAttribute("Type", ns);
            xml.WriteString(Type);
            xml.WriteEndAttribute();
            xml.WriteValue(Value);
            xml.WriteEndElement(); //Data
            xml.WriteEndElement(); //Cell
        }

        /// <summary>
        /// Writes a Column element whose ss:Width attribute holds the given number, for example
        /// 120.
        /// </summary>
        private void SetWidth(int Width)
        {            
            xml.WriteStartElement("Column", ns);
            xml.WriteStartAttribute("Width", ns);
            xml.WriteValue(Width);
            xml.WriteEndAttribute();
            xml.WriteEndElement();
        }
    }
}
