/*
 * Shows and edits the packages attached to one document, whose id is in pid. The program
 * constructor translates the labels, adds the Delete and Cancel menu entries, and links the footer
 * plus button. Show1 then builds the list for pid, sets the header, footer and EAN handler, turns
 * on the scanner and shows the form. An EAN passed to NoEan is saved as a new package row and
 * selected. Back, triggered by the header arrow or Escape, stops the list, sets end and hides the
 * form.
 */
using raldanex.Listy;
using Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using raldanex.Properties;
namespace raldanex
{
    public class Opakowania : Form
    {
        #region IO
        //------------- b ---------------
        // elementy ekranu
        //------------- e ---------------
        Lista lista;
        /// <summary>
        /// The hidden labels below are never displayed; they only hold translatable text for the
        /// header, footer, menu and prompt.
        /// </summary>
        private Label etTytul;
        private Label etPozycji;
        private Label muUsun;
        private Label muAnuluj;
        private Label msUsun;
        /// <summary>
        /// Set to true only by Back, after the list is stopped and the form hidden.
        /// </summary>
        public bool end = false;
        /// <summary>
        /// Document id; it is passed to itemOpakowania in Show1 and written as pid_dok in new rows,
        /// so it must be set before Show1.
        /// </summary>
        public int pid;
        #endregion IO

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.etTytul = new System.Windows.Forms.Label();
            this.etPozycji = new System.Windows.Forms.Label();
            this.muUsun = new System.Windows.Forms.Label();
            this.muAnuluj = new System.Windows.Forms.Label();
            this.msUsun = new System.Windows.Forms.Label();
            this.lista = new Lista();
            this.SuspendLayout();
            // 
            // etTytul
            // 
            this.etTytul.Location = new System.Drawing.Point(69, 20);
            this.etTytul.Name = "etTytul";
            this.etTytul.Size = new System.Drawing.Size(100, 20);
            this.etTytul.Tag = "lbColli";
            this.etTytul.Text = "Opakowania";
            this.etTytul.Visible = false;
            // 
            // etPozycji
            // 
            this.etPozycji.Location = new System.Drawing.Point(69, 273);
            this.etPozycji.Name = "etPozycji";
            this.etPozycji.Size = new System.Drawing.Size(100, 20);
            this.etPozycji.Tag = "lbItems";
            this.etPozycji.Text = "Pozycja:";
            this.etPozycji.Visible = false;
            // 
            // muUsun
            // 
            this.muUsun.Location = new System.Drawing.Point(3, 137);
            this.muUsun.Name = "muUsun";
            this.muUsun.Size = new System.Drawing.Size(100, 20);
            this.muUsun.Tag = "muDelete";
            this.muUsun.Text = "Usuń";
            this.muUsun.Visible = false;
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new System.Drawing.Point(3, 157);
            this.muAnuluj.Name = "muAnuluj";
            this.muAnuluj.Size = new System.Drawing.Size(100, 20);
            this.muAnuluj.Tag = "muCancel";
            this.muAnuluj.Text = "Anuluj";
            this.muAnuluj.Visible = false;
            // 
            // msUsun
            // 
            this.msUsun.Location = new System.Drawing.Point(124, 215);
            this.msUsun.Name = "msUsun";
            this.msUsun.Size = new System.Drawing.Size(100, 34);
            this.msUsun.Tag = "msDeleteColli";
            this.msUsun.Text = "Czy usunąć opkowanie";
            this.msUsun.Visible = false;
            // 
            // lista
            // 
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            this.lista.Tag = "Colli";
            // 
            // Opakowania
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.etTytul);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Opakowania";
            this.Tag = "Documents";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dokumenty_KeyDown);
            this.ResumeLayout(false);
        }

        //========================================= KONSTRUKTORY =========================================================================

        // do desingera
        public Opakowania()
        {
            this.InitializeComponent();
        }

        // do programu
        public Opakowania(bool b)
        {
            this.InitializeComponent();
            system.ScaleUp(false, this);
            // Runs after InitializeComponent so the labels exist when their texts are loaded.
            multilangwich.LoadLabels(this);
           
            // Menu texts are read after LoadLabels has run on the form.
            menuItem m1 = new menuItem(this.muUsun.Text, lista.engine);
            m1.menuAction = new Lista.DMenuAction(this.Usun);

            menuItem m3 = new menuItem(this.muAnuluj.Text, lista.engine);
            m3.menuAction = new Lista.DMenuAction(this.Anuluj);

            lista.AddMenuItem((menuItem)m1);
            lista.AddMenuItem((menuItem)m3);

            lista.Footer.PngLeftEvent = this.Plus;
        }

        /// <summary>
        /// pokazanie opakowań - listy
        /// </summary>
        public void Show1()
        {
            // The field is replaced by what Init returns, so the header, footer and handlers below
            // are set on that instance.
            lista = lista.Init(false, new raldanex.Listy.itemOpakowania(this.pid), new ListEngine.DTotal(this.Total), this, true);
            lista.Header1.PngLeft = Resources.left;
            lista.Header1.PngLeftEvent = Back;

            lista.Header1.BigCenter1 = etTytul.Text;
            lista.Footer.SmallLeft_1_1 = etPozycji.Text;

            lista.NoEan = this.NoEan;              // akcja przy próbie dopisania eana
            Laser.EnableLaser(lista, 1, true);
            this.Show();
        }

        /// <summary>
        /// cofnij się
        /// </summary>
        void Back(object sender, EventArgs e)
        {
            lista.Stop();
            end = true;
            base.Hide();
        }
        /// <summary>
        /// dodanie do opakowań (prycisk +)
        /// </summary>
        void Plus(object sender, EventArgs e)
        {
        }
        /// <summary>
        ///  wywołuje gdy nie znajdzie eana
        /// </summary>
        /// <param name="ean"></param>
        void NoEan(string ean)
        {
            // The row goes to the database through the adapter Update, then is removed from the
            // local table; SetLastPid yields the pid the list refreshes and selects.
            raldanexDataSet.opakowaniaRow r = DB.db.raldanex.opakowania.NewopakowaniaRow();
            r.pid_dok = this.pid;
            r.ean = ean;
            DB.db.raldanex.opakowania.AddopakowaniaRow(r);
            DB.db.opakowania.Update(r);
            DB.db.raldanex.opakowania.RemoveopakowaniaRow(r);
            int pid = DB.db.SetLastPid(DB.db.raldanex.opakowania);
            lista.engine.RefreshAndGo(pid);
        }

        void Total(int totalItems, int selectedItem)
        {
            // With 5 items and none selected the footer shows "5"; with item 3 selected it shows
            // "3/5".
            if (selectedItem == 0)
                lista.Footer.SmallLeft_1_2 = totalItems.ToString();
            else
                lista.Footer.SmallLeft_1_2 = selectedItem + "/" + totalItems;
        }

        /// <summary>
        /// Menu usuń
        /// </summary>
        void Usun()
        {
            int x = lista.engine.GetCurrPid();         // pid do usunięcia
            // -1 means no current item, so nothing is deleted.
            if (x == -1) return; // coś nie tak

            if (System.Windows.Forms.MessageBox.Show(msUsun.Text, "",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            // The position is taken before deletion so FindNearest can pick a neighbouring item
            // once this one is gone.
            int p = lista.engine.FindItem(x); // której pozycji się to znajduje

            Func<raldanexDataSet.opakowaniaRow, bool> expression =
                row => row.pid == x;
            // First throws if the local table holds no row with this pid.
            var item = DB.db.raldanex.opakowania.Where(expression).First();

            // The row is deleted in the database and in the local table, keeping both in step
            // before the refresh.
            DB.db.SqlCmd("DELETE FROM opakowania WHERE pid = " + item.pid);
            DB.db.raldanex.opakowania.RemoveopakowaniaRow(item);

            x = lista.engine.FindNearest(p); // najbliższa pozycja
            lista.engine.RefreshAndGo(x);
        }

        /// <summary>
        /// MENU anuluj
        /// </summary>
        void Anuluj()
        {
        }

        /// <summary>
        /// naciśnięto klawisz
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Dokumenty_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult r;
            // Every key press goes through the scanner check; either the Escape key or a scanner
            // esc result leads to Back.
            r = Laser.IfScanerReading(e.KeyValue, false);

            if (e.KeyCode == Keys.Escape || r == Laser.ScanerResult.esc)
            {
                Back(null, null);
            }
        }
    }
}
