using System.Drawing;
using System.Windows.Forms;

namespace ServerWiFi
{
    partial class WiFiServer
    {
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem plikToolStripMenuItem, ustawieniaToolStripMenuItem, importDokumentowToolStripMenuItem, toolStripMenuItem1, zakonczToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tpBazy, tpNowe, tpDok, tpKompl, tbKosz;
        private DataGridView dgBazy, produktyDataGridView, dgNowe, dgDokum, dgPozDok, dgHeaderKompl, dgItemsKompl, dgDokumentyKosz, dgPozKosz;
        private CheckBox cbCheckBazy, cbCheckNowe, cbKomplAll, cbCheck;
        private Button btPrint, btUsunBazy, btUsunNowe, btWyslijDok, btUsun, btWyslijKompl, button11, btUsunKosz, btPrzywroc, btOproznij;
        private ContextMenuStrip cmEdycjaIlosci, cmProdukty, cmTray;
        private ToolStripMenuItem edytujIlośćToolStripMenuItem, drukujMetkęToolStripMenuItem, pokazToolStripMenuItem, zakonczTrayToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lbStatus;
        private NotifyIcon notifyIcon1;
        private Timer timer1, timer5;

        /// <summary>
        /// Siatka z kolumnami: nazwa kolumny, pole danych, nagłówek (pusty nagłówek - kolumna ukryta)
        /// </summary>
        private static DataGridView Grid(string name, DockStyle dock, params string[] cols)
        {
            DataGridView g = new DataGridView();
            g.Name = name;
            g.Dock = dock;
            g.AutoGenerateColumns = false;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.RowHeadersWidth = 24;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.MultiSelect = false;
            for (int i = 0; i < cols.Length; i += 3)
            {
                DataGridViewColumn c = cols[i].StartsWith("clCheck") || cols[i] == "check2" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                c.Name = cols[i];
                c.DataPropertyName = cols[i + 1];
                c.HeaderText = cols[i + 2];
                c.Visible = cols[i + 2] != "";
                c.ReadOnly = !(c is DataGridViewCheckBoxColumn);
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                g.Columns.Add(c);
            }
            return g;
        }

        private static Panel Bar(params Control[] controls)
        {
            FlowLayoutPanel p = new FlowLayoutPanel();
            p.Dock = DockStyle.Bottom;
            p.Height = 34;
            foreach (Control c in controls)
            {
                c.AutoSize = true;
                p.Controls.Add(c);
            }
            return p;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.plikToolStripMenuItem = new ToolStripMenuItem("Plik");
            this.ustawieniaToolStripMenuItem = new ToolStripMenuItem("Ustawienia");
            this.importDokumentowToolStripMenuItem = new ToolStripMenuItem("Import dokumentów z programu magazynowego");
            this.toolStripMenuItem1 = new ToolStripMenuItem("Kopiuj bazę danych");
            this.zakonczToolStripMenuItem = new ToolStripMenuItem("Zakończ");
            this.tabControl1 = new TabControl();
            this.tpBazy = new TabPage("Bazy towarów");
            this.tpNowe = new TabPage("Nowe towary");
            this.tpDok = new TabPage("Dokumenty");
            this.tpKompl = new TabPage("Kompletacje");
            this.tbKosz = new TabPage("Kosz");
            this.dgBazy = Grid("dgBazy", DockStyle.Top, "clCheckBazy", "", " ", "id_baz", "id", "Nr", "clNazwaBazy", "nazwa", "Nazwa", "clDataBazy", "data", "Data", "clIlePozBazy", "ile_poz", "Pozycje", "clRodzaj", "rodzaj", "Rodzaj", "clWyslana", "wyslana", "Wysłana");
            this.produktyDataGridView = Grid("produktyDataGridView", DockStyle.Fill, "pid_prod", "pid", "", "clEan", "ean", "Kod", "clNazwaProd", "nazwa", "Nazwa", "clIlosc", "ilosc", "Ilość", "clCena", "cena", "Cena", "clPole1", "pole1", "Pole1", "clPole2", "pole2", "Pole2", "clPole3", "pole3", "Pole3");
            this.dgNowe = Grid("dgNowe", DockStyle.Fill, "clCheckNowe", "", " ", "clPidNowe", "pid", "", "clEanNowe", "ean", "Kod", "clNazwaNowe", "nazwa", "Nazwa", "clIloscNowe", "ilosc", "Ilość", "clCenaNowe", "cena", "Cena");
            this.dgDokum = Grid("dgDokum", DockStyle.Top, "clPidDok", "pid", "Nr", "clNazwaDok", "nazwa", "Nazwa", "clTypDok", "typ", "Typ", "clTerminalDok", "nazwa_terminal", "Terminal", "clDataDok", "data", "Data", "clIlePozDok", "ile_poz", "Pozycje");
            this.dgPozDok = Grid("dgPozDok", DockStyle.Fill, "clpid", "pid", "", "clEanPoz", "ean", "Kod", "clNazwaPoz", "nazwa", "Nazwa", "ilos", "ilosc", "Ilość", "clIloscGm", "ilosc_gm", "Ilość w GM", "clCenaPoz", "cena", "Cena", "clJm", "jm", "Jm");
            this.dgHeaderKompl = Grid("dgHeaderKompl", DockStyle.Top, "dok_pid", "pid", "Nr", "clNazwa", "nazwa", "Nazwa", "clTerminal", "nazwa_terminal", "Terminal", "clData", "data", "Data", "clIlePoz", "ile_poz", "Pozycje", "clZebrane", "zebrane", "Zebrane");
            this.dgItemsKompl = Grid("dgItemsKompl", DockStyle.Fill, "clDokKompl", "dokument", "Dokument", "clEanKompl", "ean", "Kod", "clNazwaKompl", "nazwa", "Nazwa", "clIloscGmKompl", "ilosc_gm", "Do zebrania", "clIloscKompl", "ilosc", "Zebrano", "clJmKompl", "jm", "Jm");
            this.dgDokumentyKosz = Grid("dgDokumentyKosz", DockStyle.Top, "check2", "", " ", "pid2", "pid", "Nr", "clNazwaKosz", "nazwa", "Nazwa", "clTypKosz", "typ", "Typ", "clTerminalKosz", "nazwa_terminal", "Terminal", "clDataKosz", "data", "Data");
            this.dgPozKosz = Grid("dgPozKosz", DockStyle.Fill, "clEanPozKosz", "ean", "Kod", "clNazwaPozKosz", "nazwa", "Nazwa", "clIloscPozKosz", "ilosc", "Ilość", "clCenaPozKosz", "cena", "Cena");
            this.cbCheckBazy = new CheckBox();
            this.cbCheckNowe = new CheckBox();
            this.cbKomplAll = new CheckBox();
            this.cbCheck = new CheckBox();
            this.btPrint = new Button();
            this.btUsunBazy = new Button();
            this.btUsunNowe = new Button();
            this.btWyslijDok = new Button();
            this.btUsun = new Button();
            this.btWyslijKompl = new Button();
            this.button11 = new Button();
            this.btUsunKosz = new Button();
            this.btPrzywroc = new Button();
            this.btOproznij = new Button();
            this.cmEdycjaIlosci = new ContextMenuStrip(this.components);
            this.edytujIlośćToolStripMenuItem = new ToolStripMenuItem("Edytuj ilość");
            this.cmProdukty = new ContextMenuStrip(this.components);
            this.drukujMetkęToolStripMenuItem = new ToolStripMenuItem("Drukuj metkę");
            this.cmTray = new ContextMenuStrip(this.components);
            this.pokazToolStripMenuItem = new ToolStripMenuItem("Pokaż");
            this.zakonczTrayToolStripMenuItem = new ToolStripMenuItem("Zakończ");
            this.statusStrip1 = new StatusStrip();
            this.lbStatus = new ToolStripStatusLabel();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.timer1 = new Timer(this.components);
            this.timer5 = new Timer(this.components);
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.plikToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.ustawieniaToolStripMenuItem, this.importDokumentowToolStripMenuItem, this.toolStripMenuItem1, this.zakonczToolStripMenuItem });
            this.menuStrip1.Items.Add(this.plikToolStripMenuItem);
            this.ustawieniaToolStripMenuItem.Click += new System.EventHandler(this.ustawieniaToolStripMenuItem_Click);
            this.importDokumentowToolStripMenuItem.Click += new System.EventHandler(this.importDokumentowToolStripMenuItem_Click);
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.zakonczToolStripMenuItem.Click += new System.EventHandler(this.zakonczToolStripMenuItem_Click);
            //
            // tpBazy
            //
            this.dgBazy.Height = 200;
            this.dgBazy.Columns["clCheckBazy"].Width = 24;
            this.dgBazy.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgBazy_CurrentCellDirtyStateChanged);
            this.dgBazy.RowEnter += new DataGridViewCellEventHandler(this.dgBazy_RowEnter);
            this.produktyDataGridView.ContextMenuStrip = this.cmProdukty;
            this.cbCheckBazy.Text = "Zaznacz wszystkie";
            this.cbCheckBazy.CheckedChanged += new System.EventHandler(this.cbCheckBazy_CheckedChanged);
            this.btPrint.Text = "Drukuj etykiety";
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btUsunBazy.Text = "Usuń zaznaczone bazy";
            this.btUsunBazy.Click += new System.EventHandler(this.btUsunBazy_Click);
            this.tpBazy.Controls.Add(this.produktyDataGridView);
            this.tpBazy.Controls.Add(this.dgBazy);
            this.tpBazy.Controls.Add(Bar(this.cbCheckBazy, this.btPrint, this.btUsunBazy));
            //
            // tpNowe
            //
            this.cbCheckNowe.Text = "Zaznacz wszystkie";
            this.cbCheckNowe.CheckedChanged += new System.EventHandler(this.cbCheckNowe_CheckedChanged);
            this.btUsunNowe.Text = "Usuń zaznaczone towary";
            this.btUsunNowe.Click += new System.EventHandler(this.btUsunNowe_Click);
            this.tpNowe.Controls.Add(this.dgNowe);
            this.tpNowe.Controls.Add(Bar(this.cbCheckNowe, this.btUsunNowe));
            //
            // tpDok
            //
            this.dgDokum.Height = 200;
            this.dgDokum.RowEnter += new DataGridViewCellEventHandler(this.dgDokum_RowEnter);
            this.dgPozDok.ContextMenuStrip = this.cmEdycjaIlosci;
            this.btWyslijDok.Text = "Wyślij dokument";
            this.btWyslijDok.Click += new System.EventHandler(this.btWyslijDok_Click);
            this.btUsun.Text = "Usuń dokument";
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            this.tpDok.Controls.Add(this.dgPozDok);
            this.tpDok.Controls.Add(this.dgDokum);
            this.tpDok.Controls.Add(Bar(this.btWyslijDok, this.btUsun));
            //
            // tpKompl
            //
            this.dgHeaderKompl.Height = 200;
            this.dgHeaderKompl.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgHeaderKompl_CellFormatting);
            this.dgHeaderKompl.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgHeaderKompl_RowPostPaint);
            this.dgHeaderKompl.CellClick += new DataGridViewCellEventHandler(this.dgHeaderKompl_CellClick);
            this.cbKomplAll.Text = "Pozycje wszystkich kompletacji";
            this.cbKomplAll.CheckedChanged += new System.EventHandler(this.cbKomplAll_CheckedChanged);
            this.btWyslijKompl.Text = "Wyślij kompletację";
            this.btWyslijKompl.Click += new System.EventHandler(this.btWyslijKompl_Click);
            this.button11.Text = "Eksport kompletacji";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            this.tpKompl.Controls.Add(this.dgItemsKompl);
            this.tpKompl.Controls.Add(this.dgHeaderKompl);
            this.tpKompl.Controls.Add(Bar(this.cbKomplAll, this.btWyslijKompl, this.button11));
            this.tpKompl.Enter += new System.EventHandler(this.tpKompl_Enter);
            //
            // tbKosz
            //
            this.dgDokumentyKosz.Height = 200;
            this.dgDokumentyKosz.CellContentClick += new DataGridViewCellEventHandler(this.dgDokumentyKosz_CellContentClick);
            this.dgDokumentyKosz.DataSourceChanged += new System.EventHandler(this.dgDokumentyKosz_DataSourceChanged);
            this.dgDokumentyKosz.RowEnter += new DataGridViewCellEventHandler(this.dgDokumentyKosz_RowEnter);
            ((DataGridViewCheckBoxColumn)this.dgDokumentyKosz.Columns["check2"]).TrueValue = "1";
            ((DataGridViewCheckBoxColumn)this.dgDokumentyKosz.Columns["check2"]).FalseValue = "0";
            this.cbCheck.Text = "Zaznacz wszystkie";
            this.cbCheck.CheckedChanged += new System.EventHandler(this.cbCheck_CheckedChanged);
            this.btUsunKosz.Text = "Usuń zaznaczone";
            this.btUsunKosz.Click += new System.EventHandler(this.btUsunKosz_Click);
            this.btPrzywroc.Text = "Przywróć";
            this.btPrzywroc.Click += new System.EventHandler(this.btPrzywroc_Click);
            this.btOproznij.Text = "Opróżnij kosz";
            this.btOproznij.Click += new System.EventHandler(this.btOproznij_Click);
            this.tbKosz.Controls.Add(this.dgPozKosz);
            this.tbKosz.Controls.Add(this.dgDokumentyKosz);
            this.tbKosz.Controls.Add(Bar(this.cbCheck, this.btUsunKosz, this.btPrzywroc, this.btOproznij));
            //
            // tabControl1
            //
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tpBazy, this.tpNowe, this.tpDok, this.tpKompl, this.tbKosz });
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            //
            // context menus
            //
            this.cmEdycjaIlosci.Items.Add(this.edytujIlośćToolStripMenuItem);
            this.edytujIlośćToolStripMenuItem.Click += new System.EventHandler(this.edytujIlośćToolStripMenuItem_Click);
            this.cmProdukty.Items.Add(this.drukujMetkęToolStripMenuItem);
            this.drukujMetkęToolStripMenuItem.Click += new System.EventHandler(this.drukujMetkęToolStripMenuItem_Click);
            this.cmTray.Items.AddRange(new ToolStripItem[] { this.pokazToolStripMenuItem, this.zakonczTrayToolStripMenuItem });
            this.pokazToolStripMenuItem.Click += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.zakonczTrayToolStripMenuItem.Click += new System.EventHandler(this.zakonczToolStripMenuItem_Click);
            //
            // statusStrip1, notifyIcon1, timers
            //
            this.statusStrip1.Items.Add(this.lbStatus);
            this.notifyIcon1.ContextMenuStrip = this.cmTray;
            this.notifyIcon1.Text = "Serwer WiFi";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer5.Interval = 10000;
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            //
            // WiFiServer
            //
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "WiFiServer";
            this.Text = "Serwer WiFi";
            this.FormClosing += new FormClosingEventHandler(this.WiFiServer_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
