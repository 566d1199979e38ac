/*
 * List row control for positions with a given parent id, coloured by comparing the ilosc_skan and
 * ilosc_gm columns of each row. The pid constructor serves the list: it returns the rows through
 * InDB and, through listN, gives a factory for parameterless instances that draw single rows.
 */
using Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace raldanex.Listy
{
    public partial class itemPozycjaKomplet : Grid.ItemList
    {
        public int pid;

        public itemPozycjaKomplet(int pid)
        {
            InitializeComponent();

            Size = new System.Drawing.Size(Size.Width, GetHeightOfItem());

            listN = Init;
            FormatQty = system.FormatDecimal;

            multilangwich.LoadLabels(this);

            this.pid = pid;

            system.ScaleUp(false, this);
        }
        public itemPozycjaKomplet()
        {
            InitializeComponent();

            onPaint = ItemList_onPaint;
            // The row height is fitted to all seven labels.
            Size = new System.Drawing.Size(Size.Width, GetHeightOfItem(this.dbnazwa_, this.dbean_, this.dbpole1_, this.dbpole2_, this.dbpole3_, this.dbilosc_gm, this.dbilosc_skan));

            // Hiding the ilosc_gm label only changes the display, because SetColor still reads
            // that column.
            if (Opcje.o.ukryjIloscKompletacje)
                this.dbilosc_gm.Visible = false;

            system.ScaleUp(false, this);
        }

        private Grid.ItemList Init() => new itemPozycjaKomplet();

        /// <summary>
        /// Takes only rows whose id equals pid, sorted by their own pid column; ToArray copies the
        /// result when the call is made.
        /// </summary>
        public override IEnumerable<DataRow> InDB() => db.raldanex.pozycje.Where(r => r.id == pid).OrderBy(r => r.pid).ToArray();

        public override int GetHeightItem() => this.Size.Height;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            onPaint(this, e);
        }

        /// <summary>
        /// The passed colors argument is ignored, and SetColor sets every row colour.
        /// </summary>
        public override void FillItems(IEnumerable<DataRow> list, int selected, Func<DataRow, Grid.def.ItemColor> colors) => base.FillItems(list, selected, SetColor);


        private Grid.def.ItemColor SetColor(DataRow dr)
        {
            // An empty quantity on either side gives the normal colour. Otherwise both strings are
            // parsed as decimals in the current culture. For example, 5 scanned against 3 gives
            // overflow, 3 against 3 gives ok, and 2 against 3 gives normal.
            if (dr["ilosc_skan"].ToString() == "")
                return new Grid.def.ColorCompliedNormal();
            else if (dr["ilosc_gm"].ToString() == "")
                return new Grid.def.ColorCompliedNormal();
            else
            {
                decimal skan = Convert.ToDecimal(dr["ilosc_skan"].ToString());
                decimal gm = Convert.ToDecimal(dr["ilosc_gm"].ToString());

                if (skan == gm)
                    return new Grid.def.ColorCompliedOk();
                else if (skan > gm)
                    return new Grid.def.ColorCompliedOverflow();
                else if (skan < gm)
                    return new Grid.def.ColorCompliedNormal();
                else
                    return null;
            }
        }
    }
}
