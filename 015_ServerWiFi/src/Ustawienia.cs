/*
 * Builds the tabbed settings window and wires its event handlers.
 */
namespace ServerWiFi
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Ustawienia : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is added and configured.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Ustawienia));
            this.button1 = new Button();
            this.button2 = new Button();
            this.tabPage = new TabControl();
            this.trybp = new TabPage();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.checkBox1 = new CheckBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.UstSerwera = new TabPage();
            this.label54 = new Label();
            this.label53 = new Label();
            this.groupBox3 = new GroupBox();
            this.ButtonStopServer = new Button();
            this.ButtonStartServer = new Button();
            this.label13 = new Label();
            this.label4 = new Label();
            this.listBox2 = new ListBox();
            this.ButtonEndApp = new Button();
            this.groupBox2 = new GroupBox();
            this.textBox2 = new TextBox();
            this.label5 = new Label();
            this.buttonUstDomyslne = new Button();
            this.textBox1 = new TextBox();
            this.label6 = new Label();
            this.ButtonSaveConfig = new Button();
            this.tabPage1 = new TabPage();
            this.button10 = new Button();
            this.button9 = new Button();
            this.groupBox8 = new GroupBox();
            this.button8 = new Button();
            this.textBox12 = new TextBox();
            this.radioButton6 = new RadioButton();
            this.radioButton5 = new RadioButton();
            this.groupBox7 = new GroupBox();
            this.rbHermesSQL = new RadioButton();
            this.cbWielePlikow = new CheckBox();
            this.cbKody = new CheckBox();
            this.radioButton4 = new RadioButton();
            this.groupBoxTXT = new GroupBox();
            this.comboKol8 = new ComboBox();
            this.label37 = new Label();
            this.comboKol7 = new ComboBox();
            this.label38 = new Label();
            this.comboKol6 = new ComboBox();
            this.label39 = new Label();
            this.comboKol5 = new ComboBox();
            this.label27 = new Label();
            this.comboKol4 = new ComboBox();
            this.label28 = new Label();
            this.comboSep = new ComboBox();
            this.label26 = new Label();
            this.comboKol3 = new ComboBox();
            this.label25 = new Label();
            this.comboKol2 = new ComboBox();
            this.label24 = new Label();
            this.comboKol1 = new ComboBox();
            this.label23 = new Label();
            this.radioButton3 = new RadioButton();
            this.groupBox9 = new GroupBox();
            this.radioButton8 = new RadioButton();
            this.radioButton7 = new RadioButton();
            this.tpImport = new TabPage();
            this.button15 = new Button();
            this.button16 = new Button();
            this.groupBox12 = new GroupBox();
            this.label34 = new Label();
            this.tbImportFile = new TextBox();
            this.button14 = new Button();
            this.tbImportPath = new TextBox();
            this.rbImportDefined = new RadioButton();
            this.rbImportMause = new RadioButton();
            this.gbImportCena = new GroupBox();
            this.gbImportNaglowek = new GroupBox();
            this.tbImportNaglowekElement = new TextBox();
            this.label36 = new Label();
            this.tbImportNaglowekSekcja = new TextBox();
            this.label33 = new Label();
            this.gbImportZawartosc = new GroupBox();
            this.tbImportPole3Element = new TextBox();
            this.tbImportPole2Element = new TextBox();
            this.tbImportPole1Element = new TextBox();
            this.lbPole3 = new Label();
            this.lbPole2 = new Label();
            this.lbPole1 = new Label();
            this.cbImportPole3 = new ComboBox();
            this.tbImportPole3Sekcja = new TextBox();
            this.cbImportPole2 = new ComboBox();
            this.tbImportPole2Sekcja = new TextBox();
            this.cbImportPole1 = new ComboBox();
            this.cbImportSeparator = new ComboBox();
            this.lbImportSeparator = new Label();
            this.lbImportNazwaElementu = new Label();
            this.tbImportCenaElement = new TextBox();
            this.tbImportIloscElement = new TextBox();
            this.tbImportNazwaElement = new TextBox();
            this.tbImportEanElement = new TextBox();
            this.lbImportNazwaSekcji = new Label();
            this.cbImportCena = new ComboBox();
            this.cbImportIlosc = new ComboBox();
            this.cbImportNazwa = new ComboBox();
            this.cbImportEan = new ComboBox();
            this.tbImportCenaSekcja = new TextBox();
            this.tbImportIloscSekcja = new TextBox();
            this.tbImportNazwaSekcja = new TextBox();
            this.tbImportEanSekcja = new TextBox();
            this.label32 = new Label();
            this.label31 = new Label();
            this.label30 = new Label();
            this.label29 = new Label();
            this.tbImportPole1Sekcja = new TextBox();
            this.rbImportEdi = new RadioButton();
            this.rbImportTxt = new RadioButton();
            this.tpDodatkowe = new TabPage();
            this.cbUsunKompletacje = new CheckBox();
            this.cbAutoDokumenty = new CheckBox();
            this.button17 = new Button();
            this.button18 = new Button();
            this.groupBox14 = new GroupBox();
            this.label52 = new Label();
            this.label51 = new Label();
            this.label35 = new Label();
            this.tbPole3 = new TextBox();
            this.tbPole2 = new TextBox();
            this.tbPole1 = new TextBox();
            this.label50 = new Label();
            this.label49 = new Label();
            this.label48 = new Label();
            this.groupBox13 = new GroupBox();
            this.tbSufix = new TextBox();
            this.label47 = new Label();
            this.tbP2Wagi2 = new NumericUpDown();
            this.label46 = new Label();
            this.tbP1Wagi2 = new NumericUpDown();
            this.label45 = new Label();
            this.tbP2Wagi1 = new NumericUpDown();
            this.label44 = new Label();
            this.tbP1Wagi1 = new NumericUpDown();
            this.label43 = new Label();
            this.tbP2Kodu = new NumericUpDown();
            this.label42 = new Label();
            this.label41 = new Label();
            this.tbSygnatura = new TextBox();
            this.groupBox5 = new GroupBox();
            this.cbKodJakPustyEan = new CheckBox();
            this.cbTylkoZEan = new CheckBox();
            this.label40 = new Label();
            this.tbPrecyzjaIlosci = new NumericUpDown();
            this.cbWyslijCene = new CheckBox();
            this.podglads = new TabPage();
            this.listBoxUst = new ListBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.tbDrukarki = new TabPage();
            this.label58 = new Label();
            this.button19 = new Button();
            this.button20 = new Button();
            this.label55 = new Label();
            this.cbWymiary = new ComboBox();
            this.cbNazwaDrukarki = new ComboBox();
            this.logowanie = new TabPage();
            this.subiektPanel = new Panel();
            this.gbNexo = new GroupBox();
            this.label19 = new Label();
            this.cbCenaDokNexo = new ComboBox();
            this.label18 = new Label();
            this.cbTypNexo = new ComboBox();
            this.gbSubiektKontrolki = new GroupBox();
            this.cbNieOtwierajDok = new CheckBox();
            this.button6 = new Button();
            this.button7 = new Button();
            this.tabControl2 = new TabControl();
            this.tabPodstawowe = new TabPage();
            this.cbUzytkownik = new ComboBox();
            this.label20 = new Label();
            this.textBox8 = new TextBox();
            this.label56 = new Label();
            this.cbZap1 = new CheckBox();
            this.lbInfo = new Label();
            this.BazaTextBox = new TextBox();
            this.lbPodmiot = new Label();
            this.tabZaawansowane = new TabPage();
            this.cbUzytkownik2 = new ComboBox();
            this.cbAutentykacja = new CheckBox();
            this.label21 = new Label();
            this.tbHasloUzytkownik = new TextBox();
            this.tbUzytkownik = new TextBox();
            this.label22 = new Label();
            this.zapamCheck = new CheckBox();
            this.label14 = new Label();
            this.tbHasloOperator = new TextBox();
            this.label15 = new Label();
            this.textBox10 = new TextBox();
            this.textBox11 = new TextBox();
            this.label16 = new Label();
            this.label17 = new Label();
            this.optimaPanel = new Panel();
            this.cbZdejmujStanyPonizejZera = new CheckBox();
            this.cbKBP = new CheckBox();
            this.cbKB = new CheckBox();
            this.cbHAP = new CheckBox();
            this.cbHA = new CheckBox();
            this.label567 = new Label();
            this.groupBox10 = new GroupBox();
            this.richTextBox2 = new RichTextBox();
            this.button11 = new Button();
            this.textBox13 = new TextBox();
            this.button13 = new Button();
            this.label12 = new Label();
            this.textBox14 = new TextBox();
            this.button12 = new Button();
            this.groupBox4 = new GroupBox();
            this.label10 = new Label();
            this.button3 = new Button();
            this.butOk = new Button();
            this.panel1 = new Panel();
            this.checkBox2 = new CheckBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.textBox5 = new TextBox();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.optima_konfig = new GroupBox();
            this.lbModuly = new Label();
            this.richTextBox1 = new RichTextBox();
            this.button5 = new Button();
            this.textBox7 = new TextBox();
            this.butAnuluj = new Button();
            this.button4 = new Button();
            this.textBox6 = new TextBox();
            this.label11 = new Label();
            this.groupBox11 = new GroupBox();
            this.radioButton10 = new RadioButton();
            this.radioButton9 = new RadioButton();
            this.tpOtherSettings = new TabPage();
            this.btCancelOtherSettings = new Button();
            this.btApplyOtherSettings = new Button();
            this.lbLanguage = new Label();
            this.cbLanguage = new ComboBox();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.btZapiszNexo = new Button();
            this.tabPage.SuspendLayout();
            this.trybp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.UstSerwera.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBoxTXT.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tpImport.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.gbImportCena.SuspendLayout();
            this.gbImportNaglowek.SuspendLayout();
            this.gbImportZawartosc.SuspendLayout();
            this.tpDodatkowe.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((ISupportInitialize)this.tbP2Wagi2).BeginInit();
            ((ISupportInitialize)this.tbP1Wagi2).BeginInit();
            ((ISupportInitialize)this.tbP2Wagi1).BeginInit();
            ((ISupportInitialize)this.tbP1Wagi1).BeginInit();
            ((ISupportInitialize)this.tbP2Kodu).BeginInit();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize)this.tbPrecyzjaIlosci).BeginInit();
            this.podglads.SuspendLayout();
            this.tbDrukarki.SuspendLayout();
            this.logowanie.SuspendLayout();
            this.subiektPanel.SuspendLayout();
            this.gbNexo.SuspendLayout();
            this.gbSubiektKontrolki.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPodstawowe.SuspendLayout();
            this.tabZaawansowane.SuspendLayout();
            this.optimaPanel.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.optima_konfig.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tpOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(210, 345);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Anuluj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(300, 345);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Zastosuj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // tabPage
            // 
            this.tabPage.AccessibleRole = AccessibleRole.None;
            this.tabPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPage.Controls.Add(this.trybp);
            this.tabPage.Controls.Add(this.UstSerwera);
            this.tabPage.Controls.Add(this.tabPage1);
            this.tabPage.Controls.Add(this.tpImport);
            this.tabPage.Controls.Add(this.tpDodatkowe);
            this.tabPage.Controls.Add(this.podglads);
            this.tabPage.Controls.Add(this.tbDrukarki);
            this.tabPage.Controls.Add(this.logowanie);
            this.tabPage.Controls.Add(this.tpOtherSettings);
            this.tabPage.Location = new Point(12, 12);
            this.tabPage.Name = "tabPage";
            this.tabPage.SelectedIndex = 0;
            this.tabPage.Size = new Size(411, 400);
            this.tabPage.TabIndex = 6;
            this.tabPage.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // trybp
            // 
            this.trybp.Controls.Add(this.groupBox1);
            this.trybp.Controls.Add(this.button2);
            this.trybp.Controls.Add(this.button1);
            this.trybp.Location = new Point(4, 22);
            this.trybp.Name = "trybp";
            this.trybp.Padding = new Padding(3);
            this.trybp.Size = new Size(403, 374);
            this.trybp.TabIndex = 0;
            this.trybp.Text = "Tryb pracy";
            this.trybp.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new Point(14, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(361, 208);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tryb pracy";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(51, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(306, 39);
            this.label1.TabIndex = 3;
            this.label1.Text = "(każdej bazie przychodzącej z programu magazynowego \ntrzeba będzie nadać nazwę, inaczej baza nie załaduje się \nna Serwer terminali i nie będzie można jej wczytać do kolektora)";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(54, 154);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(131, 17);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Zawsze nadpisuj bazę";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(23, 131);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(111, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Tryb jednobazowy";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(23, 33);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(112, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Tryb wielobazowy \r\n";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged_1);
            // 
            // UstSerwera
            // 
            this.UstSerwera.Controls.Add(this.label54);
            this.UstSerwera.Controls.Add(this.label53);
            this.UstSerwera.Controls.Add(this.groupBox3);
            this.UstSerwera.Controls.Add(this.label13);
            this.UstSerwera.Controls.Add(this.label4);
            this.UstSerwera.Controls.Add(this.listBox2);
            this.UstSerwera.Controls.Add(this.ButtonEndApp);
            this.UstSerwera.Controls.Add(this.groupBox2);
            this.UstSerwera.Location = new Point(4, 22);
            this.UstSerwera.Name = "UstSerwera";
            this.UstSerwera.Padding = new Padding(3);
            this.UstSerwera.Size = new Size(403, 374);
            this.UstSerwera.TabIndex = 2;
            this.UstSerwera.Text = "Ustawienia Serwera";
            this.UstSerwera.UseVisualStyleBackColor = true;
            // 
            // label54
            // 
            this.label54.Location = new Point(3, 333);
            this.label54.Name = "label54";
            this.label54.Size = new Size(391, 38);
            this.label54.TabIndex = 23;
            this.label54.Text = "label54";
            // 
            // label53
            // 
            this.label53.Location = new Point(3, 290);
            this.label53.Name = "label53";
            this.label53.Size = new Size(391, 38);
            this.label53.TabIndex = 22;
            this.label53.Text = "label53";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ButtonStopServer);
            this.groupBox3.Controls.Add(this.ButtonStartServer);
            this.groupBox3.Location = new Point(30, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(330, 59);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Funkcje serwera";
            // 
            // ButtonStopServer
            // 
            this.ButtonStopServer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonStopServer.Location = new Point(198, 24);
            this.ButtonStopServer.Name = "ButtonStopServer";
            this.ButtonStopServer.Size = new Size(111, 23);
            this.ButtonStopServer.TabIndex = 12;
            this.ButtonStopServer.Text = "Zatrzymaj serwer";
            this.ButtonStopServer.UseVisualStyleBackColor = true;
            this.ButtonStopServer.Click += new EventHandler(this.ButtonStopServer_Click);
            // 
            // ButtonStartServer
            // 
            this.ButtonStartServer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonStartServer.Enabled = false;
            this.ButtonStartServer.Location = new Point(25, 24);
            this.ButtonStartServer.Name = "ButtonStartServer";
            this.ButtonStartServer.Size = new Size(111, 23);
            this.ButtonStartServer.TabIndex = 14;
            this.ButtonStartServer.Text = "Włącz serwer";
            this.ButtonStartServer.UseVisualStyleBackColor = true;
            this.ButtonStartServer.Click += new EventHandler(this.ButtonStartServer_Click);
            // 
            // label13
            // 
            this.label13.Location = new Point(3, 244);
            this.label13.Name = "label13";
            this.label13.Size = new Size(391, 38);
            this.label13.TabIndex = 20;
            this.label13.Text = "label13";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(43, 84);
            this.label4.Name = "label4";
            this.label4.Size = new Size(92, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Adresy IP serwera";
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Location = new Point(152, 84);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(111, 43);
            this.listBox2.TabIndex = 18;
            // 
            // ButtonEndApp
            // 
            this.ButtonEndApp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonEndApp.Location = new Point(269, 94);
            this.ButtonEndApp.Name = "ButtonEndApp";
            this.ButtonEndApp.Size = new Size(111, 23);
            this.ButtonEndApp.TabIndex = 13;
            this.ButtonEndApp.Text = "Koniec pracy";
            this.ButtonEndApp.UseVisualStyleBackColor = true;
            this.ButtonEndApp.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.buttonUstDomyslne);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.ButtonSaveConfig);
            this.groupBox2.Location = new Point(30, 133);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(330, 98);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Ustawienia ";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(189, 32);
            this.textBox2.MaxLength = 3;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(90, 20);
            this.textBox2.TabIndex = 3;
            this.textBox2.Leave += new EventHandler(this.textBox2_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(186, 16);
            this.label5.Name = "label5";
            this.label5.Size = new Size(47, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "TimeOut";
            // 
            // buttonUstDomyslne
            // 
            this.buttonUstDomyslne.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonUstDomyslne.Location = new Point(189, 68);
            this.buttonUstDomyslne.Name = "buttonUstDomyslne";
            this.buttonUstDomyslne.Size = new Size(120, 23);
            this.buttonUstDomyslne.TabIndex = 19;
            this.buttonUstDomyslne.Text = "Ustawienia domyślne";
            this.buttonUstDomyslne.UseVisualStyleBackColor = true;
            this.buttonUstDomyslne.Click += new EventHandler(this.buttonUstDomyslne_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(16, 32);
            this.textBox1.MaxLength = 4;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(90, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Leave += new EventHandler(this.textBox1_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(13, 16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(93, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Port nasłuchujący";
            // 
            // ButtonSaveConfig
            // 
            this.ButtonSaveConfig.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonSaveConfig.Location = new Point(16, 68);
            this.ButtonSaveConfig.Name = "ButtonSaveConfig";
            this.ButtonSaveConfig.Size = new Size(120, 23);
            this.ButtonSaveConfig.TabIndex = 17;
            this.ButtonSaveConfig.Text = "Zapisz ustawienia";
            this.ButtonSaveConfig.UseVisualStyleBackColor = true;
            this.ButtonSaveConfig.Click += new EventHandler(this.ButtonSaveConfig_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button10);
            this.tabPage1.Controls.Add(this.button9);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(403, 374);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Eksport";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new Point(226, 345);
            this.button10.Name = "button10";
            this.button10.Size = new Size(75, 23);
            this.button10.TabIndex = 7;
            this.button10.Text = "Anuluj";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Location = new Point(309, 345);
            this.button9.Name = "button9";
            this.button9.Size = new Size(75, 23);
            this.button9.TabIndex = 6;
            this.button9.Text = "Zastosuj";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.button8);
            this.groupBox8.Controls.Add(this.textBox12);
            this.groupBox8.Controls.Add(this.radioButton6);
            this.groupBox8.Controls.Add(this.radioButton5);
            this.groupBox8.Location = new Point(15, 265);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(369, 74);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = " Folder eksportu ";
            // 
            // button8
            // 
            this.button8.Location = new Point(329, 32);
            this.button8.Name = "button8";
            this.button8.Size = new Size(21, 20);
            this.button8.TabIndex = 3;
            this.button8.Text = "..";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // textBox12
            // 
            this.textBox12.Location = new Point(15, 32);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Size(301, 20);
            this.textBox12.TabIndex = 2;
            this.textBox12.Leave += new EventHandler(this.textBox12_Leave);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new Point(233, 8);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new Size(124, 17);
            this.radioButton6.TabIndex = 1;
            this.radioButton6.Text = "Zdefiniowany poniżej";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.Visible = false;
            this.radioButton6.Click += new EventHandler(this.radioButton5_Click);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Checked = true;
            this.radioButton5.Location = new Point(117, 9);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new Size(101, 17);
            this.radioButton5.TabIndex = 0;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Wskażę ręcznie";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.Visible = false;
            this.radioButton5.Click += new EventHandler(this.radioButton5_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbHermesSQL);
            this.groupBox7.Controls.Add(this.cbWielePlikow);
            this.groupBox7.Controls.Add(this.cbKody);
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Controls.Add(this.groupBoxTXT);
            this.groupBox7.Controls.Add(this.radioButton3);
            this.groupBox7.Controls.Add(this.groupBox9);
            this.groupBox7.Location = new Point(15, 18);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(368, 241);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = " Eksport do ";
            // 
            // rbHermesSQL
            // 
            this.rbHermesSQL.AutoSize = true;
            this.rbHermesSQL.Location = new Point(15, 114);
            this.rbHermesSQL.Name = "rbHermesSQL";
            this.rbHermesSQL.Size = new Size(85, 17);
            this.rbHermesSQL.TabIndex = 6;
            this.rbHermesSQL.Tag = "        ";
            this.rbHermesSQL.Text = "Hermes SQL";
            this.rbHermesSQL.UseVisualStyleBackColor = true;
            this.rbHermesSQL.CheckedChanged += new EventHandler(this.rbHermesSQL_CheckedChanged);
            // 
            // cbWielePlikow
            // 
            this.cbWielePlikow.AutoSize = true;
            this.cbWielePlikow.Location = new Point(6, 181);
            this.cbWielePlikow.Name = "cbWielePlikow";
            this.cbWielePlikow.Size = new Size(86, 17);
            this.cbWielePlikow.TabIndex = 5;
            this.cbWielePlikow.Text = "Wiele plików";
            this.cbWielePlikow.UseVisualStyleBackColor = true;
            // 
            // cbKody
            // 
            this.cbKody.AutoSize = true;
            this.cbKody.Location = new Point(6, 158);
            this.cbKody.Name = "cbKody";
            this.cbKody.Size = new Size(77, 17);
            this.cbKody.TabIndex = 4;
            this.cbKody.Text = "Do GM też";
            this.cbKody.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(15, 94);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new Size(88, 17);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.Tag = "        ";
            this.radioButton4.Text = "Excela (XML)";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Click += new EventHandler(this.radioButton3_Click);
            // 
            // groupBoxTXT
            // 
            this.groupBoxTXT.Controls.Add(this.comboKol8);
            this.groupBoxTXT.Controls.Add(this.label37);
            this.groupBoxTXT.Controls.Add(this.comboKol7);
            this.groupBoxTXT.Controls.Add(this.label38);
            this.groupBoxTXT.Controls.Add(this.comboKol6);
            this.groupBoxTXT.Controls.Add(this.label39);
            this.groupBoxTXT.Controls.Add(this.comboKol5);
            this.groupBoxTXT.Controls.Add(this.label27);
            this.groupBoxTXT.Controls.Add(this.comboKol4);
            this.groupBoxTXT.Controls.Add(this.label28);
            this.groupBoxTXT.Controls.Add(this.comboSep);
            this.groupBoxTXT.Controls.Add(this.label26);
            this.groupBoxTXT.Controls.Add(this.comboKol3);
            this.groupBoxTXT.Controls.Add(this.label25);
            this.groupBoxTXT.Controls.Add(this.comboKol2);
            this.groupBoxTXT.Controls.Add(this.label24);
            this.groupBoxTXT.Controls.Add(this.comboKol1);
            this.groupBoxTXT.Controls.Add(this.label23);
            this.groupBoxTXT.Location = new Point(134, 11);
            this.groupBoxTXT.Name = "groupBoxTXT";
            this.groupBoxTXT.Size = new Size(228, 224);
            this.groupBoxTXT.TabIndex = 3;
            this.groupBoxTXT.TabStop = false;
            this.groupBoxTXT.Text = "Zawartość eksportu dokumentów";
            // 
            // comboKol8
            // 
            this.comboKol8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol8.FormattingEnabled = true;
            this.comboKol8.Location = new Point(77, 171);
            this.comboKol8.Name = "comboKol8";
            this.comboKol8.Size = new Size(139, 21);
            this.comboKol8.TabIndex = 17;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(12, 174);
            this.label37.Name = "label37";
            this.label37.Size = new Size(59, 13);
            this.label37.TabIndex = 16;
            this.label37.Text = "8. kolumna";
            // 
            // comboKol7
            // 
            this.comboKol7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol7.FormattingEnabled = true;
            this.comboKol7.Location = new Point(77, 149);
            this.comboKol7.Name = "comboKol7";
            this.comboKol7.Size = new Size(139, 21);
            this.comboKol7.TabIndex = 15;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(12, 152);
            this.label38.Name = "label38";
            this.label38.Size = new Size(59, 13);
            this.label38.TabIndex = 14;
            this.label38.Text = "7. kolumna";
            // 
            // comboKol6
            // 
            this.comboKol6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol6.FormattingEnabled = true;
            this.comboKol6.Location = new Point(77, 127);
            this.comboKol6.Name = "comboKol6";
            this.comboKol6.Size = new Size(139, 21);
            this.comboKol6.TabIndex = 13;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(12, 130);
            this.label39.Name = "label39";
            this.label39.Size = new Size(59, 13);
            this.label39.TabIndex = 12;
            this.label39.Text = "6. kolumna";
            // 
            // comboKol5
            // 
            this.comboKol5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol5.FormattingEnabled = true;
            this.comboKol5.Location = new Point(77, 106);
            this.comboKol5.Name = "comboKol5";
            this.comboKol5.Size = new Size(139, 21);
            this.comboKol5.TabIndex = 11;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(12, 109);
            this.label27.Name = "label27";
            this.label27.Size = new Size(59, 13);
            this.label27.TabIndex = 10;
            this.label27.Text = "5. kolumna";
            // 
            // comboKol4
            // 
            this.comboKol4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol4.FormattingEnabled = true;
            this.comboKol4.Location = new Point(77, 84);
            this.comboKol4.Name = "comboKol4";
            this.comboKol4.Size = new Size(139, 21);
            this.comboKol4.TabIndex = 9;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(12, 87);
            this.label28.Name = "label28";
            this.label28.Size = new Size(59, 13);
            this.label28.TabIndex = 8;
            this.label28.Text = "4. kolumna";
            // 
            // comboSep
            // 
            this.comboSep.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSep.FormattingEnabled = true;
            this.comboSep.Location = new Point(77, 197);
            this.comboSep.Name = "comboSep";
            this.comboSep.Size = new Size(86, 21);
            this.comboSep.TabIndex = 7;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(12, 200);
            this.label26.Name = "label26";
            this.label26.Size = new Size(53, 13);
            this.label26.TabIndex = 6;
            this.label26.Text = "Separator";
            // 
            // comboKol3
            // 
            this.comboKol3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol3.FormattingEnabled = true;
            this.comboKol3.Location = new Point(77, 62);
            this.comboKol3.Name = "comboKol3";
            this.comboKol3.Size = new Size(139, 21);
            this.comboKol3.TabIndex = 5;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(12, 65);
            this.label25.Name = "label25";
            this.label25.Size = new Size(59, 13);
            this.label25.TabIndex = 4;
            this.label25.Text = "3. kolumna";
            // 
            // comboKol2
            // 
            this.comboKol2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol2.FormattingEnabled = true;
            this.comboKol2.Location = new Point(77, 40);
            this.comboKol2.Name = "comboKol2";
            this.comboKol2.Size = new Size(139, 21);
            this.comboKol2.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(12, 43);
            this.label24.Name = "label24";
            this.label24.Size = new Size(59, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "2. kolumna";
            // 
            // comboKol1
            // 
            this.comboKol1.BackColor = SystemColors.Window;
            this.comboKol1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKol1.FormattingEnabled = true;
            this.comboKol1.Location = new Point(77, 18);
            this.comboKol1.Name = "comboKol1";
            this.comboKol1.Size = new Size(139, 21);
            this.comboKol1.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(12, 21);
            this.label23.Name = "label23";
            this.label23.Size = new Size(59, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "1. kolumna";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new Point(15, 71);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(72, 17);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Tag = "   ";
            this.radioButton3.Text = "Pliku TXT";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Click += new EventHandler(this.radioButton3_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioButton8);
            this.groupBox9.Controls.Add(this.radioButton7);
            this.groupBox9.Location = new Point(132, 49);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(228, 77);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = " Zawartość";
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new Point(17, 51);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new Size(148, 17);
            this.radioButton8.TabIndex = 1;
            this.radioButton8.Text = "nagłówki, pozycje,  stopki";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Checked = true;
            this.radioButton7.Location = new Point(17, 28);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new Size(142, 17);
            this.radioButton7.TabIndex = 0;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "tylko pozycje dokumentu";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // tpImport
            // 
            this.tpImport.Controls.Add(this.button15);
            this.tpImport.Controls.Add(this.button16);
            this.tpImport.Controls.Add(this.groupBox12);
            this.tpImport.Controls.Add(this.gbImportCena);
            this.tpImport.Location = new Point(4, 22);
            this.tpImport.Name = "tpImport";
            this.tpImport.Padding = new Padding(3);
            this.tpImport.Size = new Size(403, 374);
            this.tpImport.TabIndex = 5;
            this.tpImport.Text = "Import";
            this.tpImport.UseVisualStyleBackColor = true;
            // 
            // button15
            // 
            this.button15.Location = new Point(229, 345);
            this.button15.Name = "button15";
            this.button15.Size = new Size(75, 23);
            this.button15.TabIndex = 9;
            this.button15.Text = "Anuluj";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new EventHandler(this.button15_Click);
            // 
            // button16
            // 
            this.button16.Location = new Point(322, 345);
            this.button16.Name = "button16";
            this.button16.Size = new Size(75, 23);
            this.button16.TabIndex = 8;
            this.button16.Text = "Zastosuj";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new EventHandler(this.button16_Click);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label34);
            this.groupBox12.Controls.Add(this.tbImportFile);
            this.groupBox12.Controls.Add(this.button14);
            this.groupBox12.Controls.Add(this.tbImportPath);
            this.groupBox12.Controls.Add(this.rbImportDefined);
            this.groupBox12.Controls.Add(this.rbImportMause);
            this.groupBox12.Location = new Point(9, 286);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(391, 53);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = " Folder importu";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(268, 13);
            this.label34.Name = "label34";
            this.label34.Size = new Size(100, 13);
            this.label34.TabIndex = 27;
            this.label34.Text = "nazwa pliku importu";
            // 
            // tbImportFile
            // 
            this.tbImportFile.Location = new Point(269, 27);
            this.tbImportFile.Name = "tbImportFile";
            this.tbImportFile.Size = new Size(112, 20);
            this.tbImportFile.TabIndex = 4;
            // 
            // button14
            // 
            this.button14.Location = new Point(238, 26);
            this.button14.Name = "button14";
            this.button14.Size = new Size(21, 20);
            this.button14.TabIndex = 3;
            this.button14.Text = "..";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new EventHandler(this.button14_Click);
            // 
            // tbImportPath
            // 
            this.tbImportPath.Location = new Point(6, 27);
            this.tbImportPath.Name = "tbImportPath";
            this.tbImportPath.Size = new Size(226, 20);
            this.tbImportPath.TabIndex = 2;
            // 
            // rbImportDefined
            // 
            this.rbImportDefined.AutoSize = true;
            this.rbImportDefined.Location = new Point(65, 9);
            this.rbImportDefined.Name = "rbImportDefined";
            this.rbImportDefined.Size = new Size(124, 17);
            this.rbImportDefined.TabIndex = 1;
            this.rbImportDefined.Text = "Zdefiniowany poniżej";
            this.rbImportDefined.UseVisualStyleBackColor = true;
            this.rbImportDefined.Visible = false;
            // 
            // rbImportMause
            // 
            this.rbImportMause.AutoSize = true;
            this.rbImportMause.Checked = true;
            this.rbImportMause.Location = new Point(6, 9);
            this.rbImportMause.Name = "rbImportMause";
            this.rbImportMause.Size = new Size(101, 17);
            this.rbImportMause.TabIndex = 0;
            this.rbImportMause.TabStop = true;
            this.rbImportMause.Text = "Wskażę ręcznie";
            this.rbImportMause.UseVisualStyleBackColor = true;
            this.rbImportMause.Visible = false;
            // 
            // gbImportCena
            // 
            this.gbImportCena.Controls.Add(this.gbImportNaglowek);
            this.gbImportCena.Controls.Add(this.gbImportZawartosc);
            this.gbImportCena.Controls.Add(this.rbImportEdi);
            this.gbImportCena.Controls.Add(this.rbImportTxt);
            this.gbImportCena.Location = new Point(6, 3);
            this.gbImportCena.Name = "gbImportCena";
            this.gbImportCena.Size = new Size(391, 277);
            this.gbImportCena.TabIndex = 0;
            this.gbImportCena.TabStop = false;
            this.gbImportCena.Text = "  Import z pliku ";
            // 
            // gbImportNaglowek
            // 
            this.gbImportNaglowek.Controls.Add(this.tbImportNaglowekElement);
            this.gbImportNaglowek.Controls.Add(this.label36);
            this.gbImportNaglowek.Controls.Add(this.tbImportNaglowekSekcja);
            this.gbImportNaglowek.Controls.Add(this.label33);
            this.gbImportNaglowek.Location = new Point(10, 229);
            this.gbImportNaglowek.Name = "gbImportNaglowek";
            this.gbImportNaglowek.Size = new Size(375, 42);
            this.gbImportNaglowek.TabIndex = 7;
            this.gbImportNaglowek.TabStop = false;
            this.gbImportNaglowek.Text = "Nazwa bazy/dokumentu";
            // 
            // tbImportNaglowekElement
            // 
            this.tbImportNaglowekElement.Location = new Point(274, 15);
            this.tbImportNaglowekElement.Name = "tbImportNaglowekElement";
            this.tbImportNaglowekElement.Size = new Size(77, 20);
            this.tbImportNaglowekElement.TabIndex = 8;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(189, 22);
            this.label36.Name = "label36";
            this.label36.Size = new Size(84, 13);
            this.label36.TabIndex = 7;
            this.label36.Text = "nazwa elementu";
            // 
            // tbImportNaglowekSekcja
            // 
            this.tbImportNaglowekSekcja.Location = new Point(94, 15);
            this.tbImportNaglowekSekcja.Name = "tbImportNaglowekSekcja";
            this.tbImportNaglowekSekcja.Size = new Size(77, 20);
            this.tbImportNaglowekSekcja.TabIndex = 6;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(11, 22);
            this.label33.Name = "label33";
            this.label33.Size = new Size(68, 13);
            this.label33.TabIndex = 5;
            this.label33.Text = "nazwa sekcji";
            // 
            // gbImportZawartosc
            // 
            this.gbImportZawartosc.Controls.Add(this.tbImportPole3Element);
            this.gbImportZawartosc.Controls.Add(this.tbImportPole2Element);
            this.gbImportZawartosc.Controls.Add(this.tbImportPole1Element);
            this.gbImportZawartosc.Controls.Add(this.lbPole3);
            this.gbImportZawartosc.Controls.Add(this.lbPole2);
            this.gbImportZawartosc.Controls.Add(this.lbPole1);
            this.gbImportZawartosc.Controls.Add(this.cbImportPole3);
            this.gbImportZawartosc.Controls.Add(this.tbImportPole3Sekcja);
            this.gbImportZawartosc.Controls.Add(this.cbImportPole2);
            this.gbImportZawartosc.Controls.Add(this.tbImportPole2Sekcja);
            this.gbImportZawartosc.Controls.Add(this.cbImportPole1);
            this.gbImportZawartosc.Controls.Add(this.cbImportSeparator);
            this.gbImportZawartosc.Controls.Add(this.lbImportSeparator);
            this.gbImportZawartosc.Controls.Add(this.lbImportNazwaElementu);
            this.gbImportZawartosc.Controls.Add(this.tbImportCenaElement);
            this.gbImportZawartosc.Controls.Add(this.tbImportIloscElement);
            this.gbImportZawartosc.Controls.Add(this.tbImportNazwaElement);
            this.gbImportZawartosc.Controls.Add(this.tbImportEanElement);
            this.gbImportZawartosc.Controls.Add(this.lbImportNazwaSekcji);
            this.gbImportZawartosc.Controls.Add(this.cbImportCena);
            this.gbImportZawartosc.Controls.Add(this.cbImportIlosc);
            this.gbImportZawartosc.Controls.Add(this.cbImportNazwa);
            this.gbImportZawartosc.Controls.Add(this.cbImportEan);
            this.gbImportZawartosc.Controls.Add(this.tbImportCenaSekcja);
            this.gbImportZawartosc.Controls.Add(this.tbImportIloscSekcja);
            this.gbImportZawartosc.Controls.Add(this.tbImportNazwaSekcja);
            this.gbImportZawartosc.Controls.Add(this.tbImportEanSekcja);
            this.gbImportZawartosc.Controls.Add(this.label32);
            this.gbImportZawartosc.Controls.Add(this.label31);
            this.gbImportZawartosc.Controls.Add(this.label30);
            this.gbImportZawartosc.Controls.Add(this.label29);
            this.gbImportZawartosc.Controls.Add(this.tbImportPole1Sekcja);
            this.gbImportZawartosc.Location = new Point(89, 12);
            this.gbImportZawartosc.Name = "gbImportZawartosc";
            this.gbImportZawartosc.Size = new Size(292, 211);
            this.gbImportZawartosc.TabIndex = 4;
            this.gbImportZawartosc.TabStop = false;
            this.gbImportZawartosc.Text = "Zawartość importu baz/dokumentów";
            // 
            // tbImportPole3Element
            // 
            this.tbImportPole3Element.Location = new Point(180, 160);
            this.tbImportPole3Element.Name = "tbImportPole3Element";
            this.tbImportPole3Element.Size = new Size(100, 20);
            this.tbImportPole3Element.TabIndex = 38;
            // 
            // tbImportPole2Element
            // 
            this.tbImportPole2Element.Location = new Point(180, 139);
            this.tbImportPole2Element.Name = "tbImportPole2Element";
            this.tbImportPole2Element.Size = new Size(100, 20);
            this.tbImportPole2Element.TabIndex = 37;
            // 
            // tbImportPole1Element
            // 
            this.tbImportPole1Element.Location = new Point(180, 117);
            this.tbImportPole1Element.Name = "tbImportPole1Element";
            this.tbImportPole1Element.Size = new Size(100, 20);
            this.tbImportPole1Element.TabIndex = 36;
            // 
            // lbPole3
            // 
            this.lbPole3.AutoSize = true;
            this.lbPole3.Location = new Point(8, 165);
            this.lbPole3.Name = "lbPole3";
            this.lbPole3.Size = new Size(45, 13);
            this.lbPole3.TabIndex = 35;
            this.lbPole3.Text = "7. pole3";
            // 
            // lbPole2
            // 
            this.lbPole2.AutoSize = true;
            this.lbPole2.Location = new Point(8, 143);
            this.lbPole2.Name = "lbPole2";
            this.lbPole2.Size = new Size(45, 13);
            this.lbPole2.TabIndex = 34;
            this.lbPole2.Text = "6. pole2";
            // 
            // lbPole1
            // 
            this.lbPole1.AutoSize = true;
            this.lbPole1.Location = new Point(8, 120);
            this.lbPole1.Name = "lbPole1";
            this.lbPole1.Size = new Size(45, 13);
            this.lbPole1.TabIndex = 33;
            this.lbPole1.Text = "5. pole1";
            // 
            // cbImportPole3
            // 
            this.cbImportPole3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportPole3.FormattingEnabled = true;
            this.cbImportPole3.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportPole3.Location = new Point(75, 162);
            this.cbImportPole3.Name = "cbImportPole3";
            this.cbImportPole3.Size = new Size(95, 21);
            this.cbImportPole3.TabIndex = 32;
            // 
            // tbImportPole3Sekcja
            // 
            this.tbImportPole3Sekcja.Location = new Point(75, 162);
            this.tbImportPole3Sekcja.Name = "tbImportPole3Sekcja";
            this.tbImportPole3Sekcja.Size = new Size(100, 20);
            this.tbImportPole3Sekcja.TabIndex = 31;
            // 
            // cbImportPole2
            // 
            this.cbImportPole2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportPole2.FormattingEnabled = true;
            this.cbImportPole2.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportPole2.Location = new Point(75, 140);
            this.cbImportPole2.Name = "cbImportPole2";
            this.cbImportPole2.Size = new Size(95, 21);
            this.cbImportPole2.TabIndex = 30;
            // 
            // tbImportPole2Sekcja
            // 
            this.tbImportPole2Sekcja.Location = new Point(75, 140);
            this.tbImportPole2Sekcja.Name = "tbImportPole2Sekcja";
            this.tbImportPole2Sekcja.Size = new Size(100, 20);
            this.tbImportPole2Sekcja.TabIndex = 29;
            // 
            // cbImportPole1
            // 
            this.cbImportPole1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportPole1.FormattingEnabled = true;
            this.cbImportPole1.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportPole1.Location = new Point(75, 117);
            this.cbImportPole1.Name = "cbImportPole1";
            this.cbImportPole1.Size = new Size(95, 21);
            this.cbImportPole1.TabIndex = 27;
            // 
            // cbImportSeparator
            // 
            this.cbImportSeparator.AutoCompleteCustomSource.AddRange(new string[] { "tabaulator", "średnik", "przecinek" });
            this.cbImportSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbImportSeparator.FormattingEnabled = true;
            this.cbImportSeparator.Items.AddRange(new object[] { "tabulator", "średnik", "przecinek" });
            this.cbImportSeparator.Location = new Point(75, 184);
            this.cbImportSeparator.Name = "cbImportSeparator";
            this.cbImportSeparator.Size = new Size(95, 21);
            this.cbImportSeparator.TabIndex = 26;
            // 
            // lbImportSeparator
            // 
            this.lbImportSeparator.AutoSize = true;
            this.lbImportSeparator.Location = new Point(6, 187);
            this.lbImportSeparator.Name = "lbImportSeparator";
            this.lbImportSeparator.Size = new Size(53, 13);
            this.lbImportSeparator.TabIndex = 25;
            this.lbImportSeparator.Text = "Separator";
            // 
            // lbImportNazwaElementu
            // 
            this.lbImportNazwaElementu.AutoSize = true;
            this.lbImportNazwaElementu.Location = new Point(191, 13);
            this.lbImportNazwaElementu.Name = "lbImportNazwaElementu";
            this.lbImportNazwaElementu.Size = new Size(84, 13);
            this.lbImportNazwaElementu.TabIndex = 24;
            this.lbImportNazwaElementu.Text = "nazwa elementu";
            // 
            // tbImportCenaElement
            // 
            this.tbImportCenaElement.Location = new Point(180, 94);
            this.tbImportCenaElement.Name = "tbImportCenaElement";
            this.tbImportCenaElement.Size = new Size(100, 20);
            this.tbImportCenaElement.TabIndex = 19;
            // 
            // tbImportIloscElement
            // 
            this.tbImportIloscElement.Location = new Point(180, 73);
            this.tbImportIloscElement.Name = "tbImportIloscElement";
            this.tbImportIloscElement.Size = new Size(100, 20);
            this.tbImportIloscElement.TabIndex = 18;
            // 
            // tbImportNazwaElement
            // 
            this.tbImportNazwaElement.Location = new Point(180, 51);
            this.tbImportNazwaElement.Name = "tbImportNazwaElement";
            this.tbImportNazwaElement.Size = new Size(100, 20);
            this.tbImportNazwaElement.TabIndex = 17;
            // 
            // tbImportEanElement
            // 
            this.tbImportEanElement.Location = new Point(180, 29);
            this.tbImportEanElement.Name = "tbImportEanElement";
            this.tbImportEanElement.Size = new Size(100, 20);
            this.tbImportEanElement.TabIndex = 16;
            // 
            // lbImportNazwaSekcji
            // 
            this.lbImportNazwaSekcji.AutoSize = true;
            this.lbImportNazwaSekcji.Location = new Point(86, 13);
            this.lbImportNazwaSekcji.Name = "lbImportNazwaSekcji";
            this.lbImportNazwaSekcji.Size = new Size(68, 13);
            this.lbImportNazwaSekcji.TabIndex = 15;
            this.lbImportNazwaSekcji.Text = "nazwa sekcji";
            // 
            // cbImportCena
            // 
            this.cbImportCena.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportCena.FormattingEnabled = true;
            this.cbImportCena.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportCena.Location = new Point(75, 94);
            this.cbImportCena.Name = "cbImportCena";
            this.cbImportCena.Size = new Size(95, 21);
            this.cbImportCena.TabIndex = 14;
            // 
            // cbImportIlosc
            // 
            this.cbImportIlosc.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportIlosc.FormattingEnabled = true;
            this.cbImportIlosc.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportIlosc.Location = new Point(75, 72);
            this.cbImportIlosc.Name = "cbImportIlosc";
            this.cbImportIlosc.Size = new Size(95, 21);
            this.cbImportIlosc.TabIndex = 13;
            // 
            // cbImportNazwa
            // 
            this.cbImportNazwa.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportNazwa.FormattingEnabled = true;
            this.cbImportNazwa.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportNazwa.Location = new Point(75, 51);
            this.cbImportNazwa.Name = "cbImportNazwa";
            this.cbImportNazwa.Size = new Size(95, 21);
            this.cbImportNazwa.TabIndex = 12;
            // 
            // cbImportEan
            // 
            this.cbImportEan.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbImportEan.FormattingEnabled = true;
            this.cbImportEan.Items.AddRange(new object[] { "brak", "kolumna - 1", "kolumna - 2", "kolumna - 3", "kolumna - 4", "kolumna - 5", "kolumna - 6", "kolumna - 7", "kolumna - 8", "kolumna - 9" });
            this.cbImportEan.Location = new Point(75, 29);
            this.cbImportEan.Name = "cbImportEan";
            this.cbImportEan.Size = new Size(95, 21);
            this.cbImportEan.TabIndex = 11;
            // 
            // tbImportCenaSekcja
            // 
            this.tbImportCenaSekcja.Location = new Point(75, 94);
            this.tbImportCenaSekcja.Name = "tbImportCenaSekcja";
            this.tbImportCenaSekcja.Size = new Size(100, 20);
            this.tbImportCenaSekcja.TabIndex = 10;
            // 
            // tbImportIloscSekcja
            // 
            this.tbImportIloscSekcja.Location = new Point(75, 73);
            this.tbImportIloscSekcja.Name = "tbImportIloscSekcja";
            this.tbImportIloscSekcja.Size = new Size(100, 20);
            this.tbImportIloscSekcja.TabIndex = 9;
            // 
            // tbImportNazwaSekcja
            // 
            this.tbImportNazwaSekcja.Location = new Point(75, 51);
            this.tbImportNazwaSekcja.Name = "tbImportNazwaSekcja";
            this.tbImportNazwaSekcja.Size = new Size(100, 20);
            this.tbImportNazwaSekcja.TabIndex = 8;
            // 
            // tbImportEanSekcja
            // 
            this.tbImportEanSekcja.Location = new Point(75, 29);
            this.tbImportEanSekcja.Name = "tbImportEanSekcja";
            this.tbImportEanSekcja.Size = new Size(100, 20);
            this.tbImportEanSekcja.TabIndex = 7;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(8, 97);
            this.label32.Name = "label32";
            this.label32.Size = new Size(43, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "4. cena";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(8, 76);
            this.label31.Name = "label31";
            this.label31.Size = new Size(40, 13);
            this.label31.TabIndex = 5;
            this.label31.Text = "3. ilość";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(8, 54);
            this.label30.Name = "label30";
            this.label30.Size = new Size(50, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "2. nazwa";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(8, 32);
            this.label29.Name = "label29";
            this.label29.Size = new Size(40, 13);
            this.label29.TabIndex = 2;
            this.label29.Text = "1. kod ";
            // 
            // tbImportPole1Sekcja
            // 
            this.tbImportPole1Sekcja.Location = new Point(75, 117);
            this.tbImportPole1Sekcja.Name = "tbImportPole1Sekcja";
            this.tbImportPole1Sekcja.Size = new Size(100, 20);
            this.tbImportPole1Sekcja.TabIndex = 28;
            // 
            // rbImportEdi
            // 
            this.rbImportEdi.AutoSize = true;
            this.rbImportEdi.Checked = true;
            this.rbImportEdi.Location = new Point(17, 40);
            this.rbImportEdi.Name = "rbImportEdi";
            this.rbImportEdi.Size = new Size(43, 17);
            this.rbImportEdi.TabIndex = 1;
            this.rbImportEdi.TabStop = true;
            this.rbImportEdi.Text = "EDI";
            this.rbImportEdi.UseVisualStyleBackColor = true;
            // 
            // rbImportTxt
            // 
            this.rbImportTxt.AutoSize = true;
            this.rbImportTxt.Location = new Point(17, 67);
            this.rbImportTxt.Name = "rbImportTxt";
            this.rbImportTxt.Size = new Size(46, 17);
            this.rbImportTxt.TabIndex = 0;
            this.rbImportTxt.Text = "TXT";
            this.rbImportTxt.UseVisualStyleBackColor = true;
            this.rbImportTxt.CheckedChanged += new EventHandler(this.rbImportTxt_CheckedChanged);
            // 
            // tpDodatkowe
            // 
            this.tpDodatkowe.Controls.Add(this.cbUsunKompletacje);
            this.tpDodatkowe.Controls.Add(this.cbAutoDokumenty);
            this.tpDodatkowe.Controls.Add(this.button17);
            this.tpDodatkowe.Controls.Add(this.button18);
            this.tpDodatkowe.Controls.Add(this.groupBox14);
            this.tpDodatkowe.Controls.Add(this.groupBox13);
            this.tpDodatkowe.Controls.Add(this.groupBox5);
            this.tpDodatkowe.Location = new Point(4, 22);
            this.tpDodatkowe.Name = "tpDodatkowe";
            this.tpDodatkowe.Size = new Size(403, 374);
            this.tpDodatkowe.TabIndex = 6;
            this.tpDodatkowe.Text = "Dodatkowe";
            this.tpDodatkowe.UseVisualStyleBackColor = true;
            // 
            // cbUsunKompletacje
            // 
            this.cbUsunKompletacje.AutoSize = true;
            this.cbUsunKompletacje.Location = new Point(10, 347);
            this.cbUsunKompletacje.Name = "cbUsunKompletacje";
            this.cbUsunKompletacje.Size = new Size(168, 17);
            this.cbUsunKompletacje.TabIndex = 12;
            this.cbUsunKompletacje.Text = "Wyślij skończone kompletacje";
            this.cbUsunKompletacje.UseVisualStyleBackColor = true;
            this.cbUsunKompletacje.Visible = false;
            this.cbUsunKompletacje.CheckedChanged += new EventHandler(this.cbUsunKompletacje_CheckedChanged);
            // 
            // cbAutoDokumenty
            // 
            this.cbAutoDokumenty.AutoSize = true;
            this.cbAutoDokumenty.Location = new Point(10, 324);
            this.cbAutoDokumenty.Name = "cbAutoDokumenty";
            this.cbAutoDokumenty.Size = new Size(329, 17);
            this.cbAutoDokumenty.TabIndex = 4;
            this.cbAutoDokumenty.Text = "Wysyłaj automatycznie dokumenty do programu magazynowego";
            this.cbAutoDokumenty.UseVisualStyleBackColor = true;
            this.cbAutoDokumenty.Visible = false;
            this.cbAutoDokumenty.CheckedChanged += new EventHandler(this.cbAutoDokumenty_CheckedChanged);
            // 
            // button17
            // 
            this.button17.Location = new Point(232, 348);
            this.button17.Name = "button17";
            this.button17.Size = new Size(75, 23);
            this.button17.TabIndex = 11;
            this.button17.Text = "Anuluj";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new EventHandler(this.button17_Click);
            // 
            // button18
            // 
            this.button18.Location = new Point(318, 348);
            this.button18.Name = "button18";
            this.button18.Size = new Size(75, 23);
            this.button18.TabIndex = 10;
            this.button18.Text = "Zastosuj";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new EventHandler(this.button18_Click);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label52);
            this.groupBox14.Controls.Add(this.label51);
            this.groupBox14.Controls.Add(this.label35);
            this.groupBox14.Controls.Add(this.tbPole3);
            this.groupBox14.Controls.Add(this.tbPole2);
            this.groupBox14.Controls.Add(this.tbPole1);
            this.groupBox14.Controls.Add(this.label50);
            this.groupBox14.Controls.Add(this.label49);
            this.groupBox14.Controls.Add(this.label48);
            this.groupBox14.Location = new Point(10, 209);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new Size(383, 109);
            this.groupBox14.TabIndex = 2;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Nazwy pól dodatkowych";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new Point(219, 80);
            this.label52.Name = "label52";
            this.label52.Size = new Size(84, 13);
            this.label52.TabIndex = 8;
            this.label52.Text = "maks. 8 znaków";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new Point(219, 54);
            this.label51.Name = "label51";
            this.label51.Size = new Size(84, 13);
            this.label51.TabIndex = 7;
            this.label51.Text = "maks. 8 znaków";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(219, 27);
            this.label35.Name = "label35";
            this.label35.Size = new Size(84, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "maks. 8 znaków";
            // 
            // tbPole3
            // 
            this.tbPole3.Location = new Point(59, 76);
            this.tbPole3.MaxLength = 8;
            this.tbPole3.Name = "tbPole3";
            this.tbPole3.Size = new Size(145, 20);
            this.tbPole3.TabIndex = 5;
            // 
            // tbPole2
            // 
            this.tbPole2.Location = new Point(59, 50);
            this.tbPole2.MaxLength = 8;
            this.tbPole2.Name = "tbPole2";
            this.tbPole2.Size = new Size(145, 20);
            this.tbPole2.TabIndex = 4;
            // 
            // tbPole1
            // 
            this.tbPole1.Location = new Point(59, 24);
            this.tbPole1.MaxLength = 8;
            this.tbPole1.Name = "tbPole1";
            this.tbPole1.Size = new Size(145, 20);
            this.tbPole1.TabIndex = 3;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new Point(6, 76);
            this.label50.Name = "label50";
            this.label50.Size = new Size(34, 13);
            this.label50.TabIndex = 2;
            this.label50.Text = "Pole3";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new Point(6, 49);
            this.label49.Name = "label49";
            this.label49.Size = new Size(34, 13);
            this.label49.TabIndex = 1;
            this.label49.Text = "Pole2";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new Point(6, 25);
            this.label48.Name = "label48";
            this.label48.Size = new Size(34, 13);
            this.label48.TabIndex = 0;
            this.label48.Text = "Pole1";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.tbSufix);
            this.groupBox13.Controls.Add(this.label47);
            this.groupBox13.Controls.Add(this.tbP2Wagi2);
            this.groupBox13.Controls.Add(this.label46);
            this.groupBox13.Controls.Add(this.tbP1Wagi2);
            this.groupBox13.Controls.Add(this.label45);
            this.groupBox13.Controls.Add(this.tbP2Wagi1);
            this.groupBox13.Controls.Add(this.label44);
            this.groupBox13.Controls.Add(this.tbP1Wagi1);
            this.groupBox13.Controls.Add(this.label43);
            this.groupBox13.Controls.Add(this.tbP2Kodu);
            this.groupBox13.Controls.Add(this.label42);
            this.groupBox13.Controls.Add(this.label41);
            this.groupBox13.Controls.Add(this.tbSygnatura);
            this.groupBox13.Location = new Point(8, 71);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new Size(383, 132);
            this.groupBox13.TabIndex = 1;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = " Kody Wagowe ";
            // 
            // tbSufix
            // 
            this.tbSufix.Location = new Point(336, 78);
            this.tbSufix.Name = "tbSufix";
            this.tbSufix.Size = new Size(34, 20);
            this.tbSufix.TabIndex = 14;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new Point(192, 78);
            this.label47.Name = "label47";
            this.label47.Size = new Size(63, 13);
            this.label47.TabIndex = 13;
            this.label47.Text = "Sufiks kodu";
            // 
            // tbP2Wagi2
            // 
            this.tbP2Wagi2.Location = new Point(336, 50);
            this.tbP2Wagi2.Name = "tbP2Wagi2";
            this.tbP2Wagi2.Size = new Size(34, 20);
            this.tbP2Wagi2.TabIndex = 11;
            this.tbP2Wagi2.Value = 12M;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new Point(192, 52);
            this.label46.Name = "label46";
            this.label46.Size = new Size(133, 13);
            this.label46.TabIndex = 12;
            this.label46.Text = "Pozycja końc.wagi (gramy)";
            // 
            // tbP1Wagi2
            // 
            this.tbP1Wagi2.Location = new Point(336, 20);
            this.tbP1Wagi2.Name = "tbP1Wagi2";
            this.tbP1Wagi2.Size = new Size(34, 20);
            this.tbP1Wagi2.TabIndex = 9;
            this.tbP1Wagi2.Value = 10M;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new Point(192, 22);
            this.label45.Name = "label45";
            this.label45.Size = new Size(132, 13);
            this.label45.TabIndex = 10;
            this.label45.Text = "Pozycja pocz.wagi (gramy)";
            // 
            // tbP2Wagi1
            // 
            this.tbP2Wagi1.Location = new Point(150, 100);
            this.tbP2Wagi1.Name = "tbP2Wagi1";
            this.tbP2Wagi1.Size = new Size(34, 20);
            this.tbP2Wagi1.TabIndex = 7;
            this.tbP2Wagi1.Value = 9M;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(6, 102);
            this.label44.Name = "label44";
            this.label44.Size = new Size(137, 13);
            this.label44.TabIndex = 8;
            this.label44.Text = "Pozycja końcowa wagi (kg)";
            // 
            // tbP1Wagi1
            // 
            this.tbP1Wagi1.Location = new Point(150, 71);
            this.tbP1Wagi1.Name = "tbP1Wagi1";
            this.tbP1Wagi1.Size = new Size(34, 20);
            this.tbP1Wagi1.TabIndex = 5;
            this.tbP1Wagi1.Value = 8M;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new Point(6, 73);
            this.label43.Name = "label43";
            this.label43.Size = new Size(131, 13);
            this.label43.TabIndex = 6;
            this.label43.Text = "Pozycja początk.wagi (kg)";
            // 
            // tbP2Kodu
            // 
            this.tbP2Kodu.Location = new Point(150, 45);
            this.tbP2Kodu.Name = "tbP2Kodu";
            this.tbP2Kodu.Size = new Size(34, 20);
            this.tbP2Kodu.TabIndex = 3;
            this.tbP2Kodu.Value = 6M;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(6, 47);
            this.label42.Name = "label42";
            this.label42.Size = new Size(118, 13);
            this.label42.TabIndex = 4;
            this.label42.Text = "Pozycja końcowa kodu";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(6, 22);
            this.label41.Name = "label41";
            this.label41.Size = new Size(82, 13);
            this.label41.TabIndex = 3;
            this.label41.Text = "Sygnatura kodu";
            // 
            // tbSygnatura
            // 
            this.tbSygnatura.Location = new Point(150, 19);
            this.tbSygnatura.MaxLength = 100;
            this.tbSygnatura.Name = "tbSygnatura";
            this.tbSygnatura.Size = new Size(34, 20);
            this.tbSygnatura.TabIndex = 0;
            this.tbSygnatura.Text = "27";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cbKodJakPustyEan);
            this.groupBox5.Controls.Add(this.cbTylkoZEan);
            this.groupBox5.Controls.Add(this.label40);
            this.groupBox5.Controls.Add(this.tbPrecyzjaIlosci);
            this.groupBox5.Controls.Add(this.cbWyslijCene);
            this.groupBox5.Location = new Point(8, 14);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(387, 51);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = " Dodatkowe ";
            // 
            // cbKodJakPustyEan
            // 
            this.cbKodJakPustyEan.AutoSize = true;
            this.cbKodJakPustyEan.Location = new Point(130, 30);
            this.cbKodJakPustyEan.Name = "cbKodJakPustyEan";
            this.cbKodJakPustyEan.Size = new Size(111, 17);
            this.cbKodJakPustyEan.TabIndex = 4;
            this.cbKodJakPustyEan.Text = "Kod jak pusty ean";
            this.cbKodJakPustyEan.UseVisualStyleBackColor = true;
            this.cbKodJakPustyEan.CheckedChanged += new EventHandler(this.cbKodJakPustyEan_CheckedChanged);
            // 
            // cbTylkoZEan
            // 
            this.cbTylkoZEan.AutoSize = true;
            this.cbTylkoZEan.Location = new Point(130, 10);
            this.cbTylkoZEan.Name = "cbTylkoZEan";
            this.cbTylkoZEan.Size = new Size(85, 17);
            this.cbTylkoZEan.TabIndex = 3;
            this.cbTylkoZEan.Text = "Tylko z EAN";
            this.cbTylkoZEan.UseVisualStyleBackColor = true;
            this.cbTylkoZEan.CheckedChanged += new EventHandler(this.cbTylkoZEan_CheckedChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(6, 21);
            this.label40.Name = "label40";
            this.label40.Size = new Size(73, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "Precyzja ilości";
            // 
            // tbPrecyzjaIlosci
            // 
            this.tbPrecyzjaIlosci.Location = new Point(85, 19);
            this.tbPrecyzjaIlosci.Maximum = 3M;
            this.tbPrecyzjaIlosci.Name = "tbPrecyzjaIlosci";
            this.tbPrecyzjaIlosci.Size = new Size(30, 20);
            this.tbPrecyzjaIlosci.TabIndex = 1;
            // 
            // cbWyslijCene
            // 
            this.cbWyslijCene.AutoSize = true;
            this.cbWyslijCene.Location = new Point(264, 22);
            this.cbWyslijCene.Name = "cbWyslijCene";
            this.cbWyslijCene.Size = new Size(117, 17);
            this.cbWyslijCene.TabIndex = 0;
            this.cbWyslijCene.Text = "Cena do magazynu";
            this.cbWyslijCene.UseVisualStyleBackColor = true;
            // 
            // podglads
            // 
            this.podglads.Controls.Add(this.listBoxUst);
            this.podglads.Controls.Add(this.label3);
            this.podglads.Controls.Add(this.label2);
            this.podglads.Location = new Point(4, 22);
            this.podglads.Name = "podglads";
            this.podglads.Padding = new Padding(3);
            this.podglads.Size = new Size(403, 374);
            this.podglads.TabIndex = 1;
            this.podglads.Text = "Podgląd statusu";
            this.podglads.UseVisualStyleBackColor = true;
            // 
            // listBoxUst
            // 
            this.listBoxUst.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listBoxUst.FormattingEnabled = true;
            this.listBoxUst.Location = new Point(6, 52);
            this.listBoxUst.Name = "listBoxUst";
            this.listBoxUst.Size = new Size(384, 238);
            this.listBoxUst.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Status:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(61, 24);
            this.label2.Name = "label2";
            this.label2.Size = new Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // tbDrukarki
            // 
            this.tbDrukarki.Controls.Add(this.label58);
            this.tbDrukarki.Controls.Add(this.button19);
            this.tbDrukarki.Controls.Add(this.button20);
            this.tbDrukarki.Controls.Add(this.label55);
            this.tbDrukarki.Controls.Add(this.cbWymiary);
            this.tbDrukarki.Controls.Add(this.cbNazwaDrukarki);
            this.tbDrukarki.Location = new Point(4, 22);
            this.tbDrukarki.Name = "tbDrukarki";
            this.tbDrukarki.Padding = new Padding(3);
            this.tbDrukarki.Size = new Size(403, 374);
            this.tbDrukarki.TabIndex = 7;
            this.tbDrukarki.Text = "Drukarki";
            this.tbDrukarki.UseVisualStyleBackColor = true;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new Point(21, 33);
            this.label58.Name = "label58";
            this.label58.Size = new Size(51, 13);
            this.label58.TabIndex = 14;
            this.label58.Text = "Drukarka";
            // 
            // button19
            // 
            this.button19.Location = new Point(223, 336);
            this.button19.Name = "button19";
            this.button19.Size = new Size(75, 23);
            this.button19.TabIndex = 13;
            this.button19.Text = "Anuluj";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new EventHandler(this.button19_Click);
            // 
            // button20
            // 
            this.button20.Location = new Point(313, 336);
            this.button20.Name = "button20";
            this.button20.Size = new Size(75, 23);
            this.button20.TabIndex = 12;
            this.button20.Text = "Zastosuj";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new EventHandler(this.button20_Click);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(21, 79);
            this.label55.Name = "label55";
            this.label55.Size = new Size(47, 13);
            this.label55.TabIndex = 5;
            this.label55.Text = "Wymiary";
            // 
            // cbWymiary
            // 
            this.cbWymiary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbWymiary.FormattingEnabled = true;
            this.cbWymiary.Items.AddRange(new object[] { "32 x 20", "50 x 30", "56 x 42" });
            this.cbWymiary.Location = new Point(120, 76);
            this.cbWymiary.Name = "cbWymiary";
            this.cbWymiary.Size = new Size(161, 21);
            this.cbWymiary.TabIndex = 4;
            // 
            // cbNazwaDrukarki
            // 
            this.cbNazwaDrukarki.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNazwaDrukarki.FormattingEnabled = true;
            this.cbNazwaDrukarki.Location = new Point(120, 30);
            this.cbNazwaDrukarki.Name = "cbNazwaDrukarki";
            this.cbNazwaDrukarki.Size = new Size(161, 21);
            this.cbNazwaDrukarki.TabIndex = 0;
            // 
            // logowanie
            // 
            this.logowanie.Controls.Add(this.subiektPanel);
            this.logowanie.Controls.Add(this.optimaPanel);
            this.logowanie.Location = new Point(4, 22);
            this.logowanie.Name = "logowanie";
            this.logowanie.Padding = new Padding(3);
            this.logowanie.Size = new Size(403, 374);
            this.logowanie.TabIndex = 3;
            this.logowanie.Text = "Program magazynowy";
            this.logowanie.UseVisualStyleBackColor = true;
            // 
            // subiektPanel
            // 
            this.subiektPanel.Controls.Add(this.gbNexo);
            this.subiektPanel.Controls.Add(this.gbSubiektKontrolki);
            this.subiektPanel.Location = new Point(6, 0);
            this.subiektPanel.Name = "subiektPanel";
            this.subiektPanel.Size = new Size(381, 378);
            this.subiektPanel.TabIndex = 29;
            // 
            // gbNexo
            // 
            this.gbNexo.Controls.Add(this.btZapiszNexo);
            this.gbNexo.Controls.Add(this.label19);
            this.gbNexo.Controls.Add(this.cbCenaDokNexo);
            this.gbNexo.Controls.Add(this.label18);
            this.gbNexo.Controls.Add(this.cbTypNexo);
            this.gbNexo.Location = new Point(14, 286);
            this.gbNexo.Name = "gbNexo";
            this.gbNexo.Size = new Size(334, 82);
            this.gbNexo.TabIndex = 9;
            this.gbNexo.TabStop = false;
            this.gbNexo.Text = "  Ustawienia dokumentów";
            this.gbNexo.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(85, 27);
            this.label19.Name = "label19";
            this.label19.Size = new Size(31, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "cena";
            // 
            // cbCenaDokNexo
            // 
            this.cbCenaDokNexo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCenaDokNexo.FormattingEnabled = true;
            this.cbCenaDokNexo.Location = new Point(88, 41);
            this.cbCenaDokNexo.Name = "cbCenaDokNexo";
            this.cbCenaDokNexo.Size = new Size(115, 21);
            this.cbCenaDokNexo.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(16, 27);
            this.label18.Name = "label18";
            this.label18.Size = new Size(45, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "typ dok.";
            // 
            // cbTypNexo
            // 
            this.cbTypNexo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTypNexo.FormattingEnabled = true;
            this.cbTypNexo.Location = new Point(16, 42);
            this.cbTypNexo.Name = "cbTypNexo";
            this.cbTypNexo.Size = new Size(48, 21);
            this.cbTypNexo.TabIndex = 0;
            this.cbTypNexo.SelectedIndexChanged += new EventHandler(this.cbTypNexo_SelectedIndexChanged);
            // 
            // gbSubiektKontrolki
            // 
            this.gbSubiektKontrolki.Controls.Add(this.cbNieOtwierajDok);
            this.gbSubiektKontrolki.Controls.Add(this.button6);
            this.gbSubiektKontrolki.Controls.Add(this.button7);
            this.gbSubiektKontrolki.Controls.Add(this.tabControl2);
            this.gbSubiektKontrolki.Location = new Point(11, 12);
            this.gbSubiektKontrolki.Name = "gbSubiektKontrolki";
            this.gbSubiektKontrolki.Size = new Size(352, 268);
            this.gbSubiektKontrolki.TabIndex = 8;
            this.gbSubiektKontrolki.TabStop = false;
            this.gbSubiektKontrolki.Text = "Logowanie do Subiekt GT";
            // 
            // cbNieOtwierajDok
            // 
            this.cbNieOtwierajDok.AutoSize = true;
            this.cbNieOtwierajDok.Location = new Point(21, 252);
            this.cbNieOtwierajDok.Name = "cbNieOtwierajDok";
            this.cbNieOtwierajDok.Size = new Size(145, 17);
            this.cbNieOtwierajDok.TabIndex = 19;
            this.cbNieOtwierajDok.Text = "Nie otwieraj dokumentów";
            this.cbNieOtwierajDok.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new Point(262, 246);
            this.button6.Name = "button6";
            this.button6.Size = new Size(75, 23);
            this.button6.TabIndex = 6;
            this.button6.Text = "Zaloguj";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new Point(181, 246);
            this.button7.Name = "button7";
            this.button7.Size = new Size(75, 23);
            this.button7.TabIndex = 7;
            this.button7.Text = "Wyloguj";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPodstawowe);
            this.tabControl2.Controls.Add(this.tabZaawansowane);
            this.tabControl2.Location = new Point(8, 22);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(329, 218);
            this.tabControl2.TabIndex = 5;
            // 
            // tabPodstawowe
            // 
            this.tabPodstawowe.Controls.Add(this.cbUzytkownik);
            this.tabPodstawowe.Controls.Add(this.label20);
            this.tabPodstawowe.Controls.Add(this.textBox8);
            this.tabPodstawowe.Controls.Add(this.label56);
            this.tabPodstawowe.Controls.Add(this.cbZap1);
            this.tabPodstawowe.Controls.Add(this.lbInfo);
            this.tabPodstawowe.Controls.Add(this.BazaTextBox);
            this.tabPodstawowe.Controls.Add(this.lbPodmiot);
            this.tabPodstawowe.Location = new Point(4, 22);
            this.tabPodstawowe.Name = "tabPodstawowe";
            this.tabPodstawowe.Padding = new Padding(3);
            this.tabPodstawowe.Size = new Size(321, 192);
            this.tabPodstawowe.TabIndex = 0;
            this.tabPodstawowe.Text = "Logowanie uproszczone";
            this.tabPodstawowe.UseVisualStyleBackColor = true;
            // 
            // cbUzytkownik
            // 
            this.cbUzytkownik.FormattingEnabled = true;
            this.cbUzytkownik.Location = new Point(94, 83);
            this.cbUzytkownik.Name = "cbUzytkownik";
            this.cbUzytkownik.Size = new Size(187, 21);
            this.cbUzytkownik.TabIndex = 16;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(6, 105);
            this.label20.Name = "label20";
            this.label20.Size = new Size(39, 13);
            this.label20.TabIndex = 15;
            this.label20.Text = "Hasło:";
            // 
            // textBox8
            // 
            this.textBox8.Location = new Point(94, 105);
            this.textBox8.MaxLength = 200;
            this.textBox8.Name = "textBox8";
            this.textBox8.PasswordChar = '*';
            this.textBox8.Size = new Size(187, 20);
            this.textBox8.TabIndex = 14;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new Point(6, 86);
            this.label56.Name = "label56";
            this.label56.Size = new Size(51, 13);
            this.label56.TabIndex = 12;
            this.label56.Text = "Operator:";
            // 
            // cbZap1
            // 
            this.cbZap1.AutoSize = true;
            this.cbZap1.Location = new Point(9, 144);
            this.cbZap1.Name = "cbZap1";
            this.cbZap1.Size = new Size(129, 17);
            this.cbZap1.TabIndex = 9;
            this.cbZap1.Text = "zapamiętaj ustawienia";
            this.cbZap1.UseVisualStyleBackColor = true;
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new Point(10, 6);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(304, 26);
            this.lbInfo.TabIndex = 8;
            this.lbInfo.Text = "Logowanie uproszczone do programu SubiektGT jest zalecane dla prostych instalacji z jednym serwerem SQL";
            // 
            // BazaTextBox
            // 
            this.BazaTextBox.Location = new Point(94, 63);
            this.BazaTextBox.MaxLength = 200;
            this.BazaTextBox.Name = "BazaTextBox";
            this.BazaTextBox.Size = new Size(187, 20);
            this.BazaTextBox.TabIndex = 7;
            this.BazaTextBox.KeyPress += new KeyPressEventHandler(this.BazaTextBox_KeyPress);
            // 
            // lbPodmiot
            // 
            this.lbPodmiot.AutoSize = true;
            this.lbPodmiot.Location = new Point(6, 67);
            this.lbPodmiot.Name = "lbPodmiot";
            this.lbPodmiot.Size = new Size(80, 13);
            this.lbPodmiot.TabIndex = 5;
            this.lbPodmiot.Text = "Baza (podmiot):";
            // 
            // tabZaawansowane
            // 
            this.tabZaawansowane.Controls.Add(this.cbUzytkownik2);
            this.tabZaawansowane.Controls.Add(this.cbAutentykacja);
            this.tabZaawansowane.Controls.Add(this.label21);
            this.tabZaawansowane.Controls.Add(this.tbHasloUzytkownik);
            this.tabZaawansowane.Controls.Add(this.tbUzytkownik);
            this.tabZaawansowane.Controls.Add(this.label22);
            this.tabZaawansowane.Controls.Add(this.zapamCheck);
            this.tabZaawansowane.Controls.Add(this.label14);
            this.tabZaawansowane.Controls.Add(this.tbHasloOperator);
            this.tabZaawansowane.Controls.Add(this.label15);
            this.tabZaawansowane.Controls.Add(this.textBox10);
            this.tabZaawansowane.Controls.Add(this.textBox11);
            this.tabZaawansowane.Controls.Add(this.label16);
            this.tabZaawansowane.Controls.Add(this.label17);
            this.tabZaawansowane.Location = new Point(4, 22);
            this.tabZaawansowane.Name = "tabZaawansowane";
            this.tabZaawansowane.Padding = new Padding(3);
            this.tabZaawansowane.Size = new Size(321, 192);
            this.tabZaawansowane.TabIndex = 1;
            this.tabZaawansowane.Text = "Logowanie";
            this.tabZaawansowane.UseVisualStyleBackColor = true;
            // 
            // cbUzytkownik2
            // 
            this.cbUzytkownik2.FormattingEnabled = true;
            this.cbUzytkownik2.Location = new Point(103, 59);
            this.cbUzytkownik2.Name = "cbUzytkownik2";
            this.cbUzytkownik2.Size = new Size(187, 21);
            this.cbUzytkownik2.TabIndex = 19;
            // 
            // cbAutentykacja
            // 
            this.cbAutentykacja.AutoSize = true;
            this.cbAutentykacja.Location = new Point(83, 147);
            this.cbAutentykacja.Name = "cbAutentykacja";
            this.cbAutentykacja.Size = new Size(169, 17);
            this.cbAutentykacja.TabIndex = 18;
            this.cbAutentykacja.Text = "Włącz autentykację Windows";
            this.cbAutentykacja.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(12, 125);
            this.label21.Name = "label21";
            this.label21.Size = new Size(39, 13);
            this.label21.TabIndex = 16;
            this.label21.Text = "Hasło:";
            // 
            // tbHasloUzytkownik
            // 
            this.tbHasloUzytkownik.Location = new Point(103, 122);
            this.tbHasloUzytkownik.MaxLength = 200;
            this.tbHasloUzytkownik.Name = "tbHasloUzytkownik";
            this.tbHasloUzytkownik.PasswordChar = '*';
            this.tbHasloUzytkownik.Size = new Size(187, 20);
            this.tbHasloUzytkownik.TabIndex = 15;
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Location = new Point(103, 102);
            this.tbUzytkownik.MaxLength = 200;
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Size = new Size(187, 20);
            this.tbUzytkownik.TabIndex = 14;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(12, 105);
            this.label22.Name = "label22";
            this.label22.Size = new Size(62, 13);
            this.label22.TabIndex = 13;
            this.label22.Text = "Użytkownik";
            // 
            // zapamCheck
            // 
            this.zapamCheck.AutoSize = true;
            this.zapamCheck.Location = new Point(9, 167);
            this.zapamCheck.Name = "zapamCheck";
            this.zapamCheck.Size = new Size(129, 17);
            this.zapamCheck.TabIndex = 12;
            this.zapamCheck.Text = "zapamiętaj ustawienia";
            this.zapamCheck.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(12, 82);
            this.label14.Name = "label14";
            this.label14.Size = new Size(39, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "Hasło:";
            // 
            // tbHasloOperator
            // 
            this.tbHasloOperator.Location = new Point(103, 79);
            this.tbHasloOperator.MaxLength = 200;
            this.tbHasloOperator.Name = "tbHasloOperator";
            this.tbHasloOperator.PasswordChar = '*';
            this.tbHasloOperator.Size = new Size(187, 20);
            this.tbHasloOperator.TabIndex = 10;
            this.tbHasloOperator.KeyPress += new KeyPressEventHandler(this.textBox8_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(12, 62);
            this.label15.Name = "label15";
            this.label15.Size = new Size(51, 13);
            this.label15.TabIndex = 8;
            this.label15.Text = "Operator:";
            // 
            // textBox10
            // 
            this.textBox10.Location = new Point(103, 38);
            this.textBox10.MaxLength = 200;
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Size(187, 20);
            this.textBox10.TabIndex = 7;
            this.textBox10.KeyPress += new KeyPressEventHandler(this.textBox10_KeyPress);
            // 
            // textBox11
            // 
            this.textBox11.Location = new Point(103, 16);
            this.textBox11.MaxLength = 300;
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Size(187, 20);
            this.textBox11.TabIndex = 6;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(12, 41);
            this.label16.Name = "label16";
            this.label16.Size = new Size(80, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "Baza (podmiot):";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(12, 19);
            this.label17.Name = "label17";
            this.label17.Size = new Size(43, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "Serwer:";
            // 
            // optimaPanel
            // 
            this.optimaPanel.Controls.Add(this.cbZdejmujStanyPonizejZera);
            this.optimaPanel.Controls.Add(this.cbKBP);
            this.optimaPanel.Controls.Add(this.cbKB);
            this.optimaPanel.Controls.Add(this.cbHAP);
            this.optimaPanel.Controls.Add(this.cbHA);
            this.optimaPanel.Controls.Add(this.label567);
            this.optimaPanel.Controls.Add(this.groupBox10);
            this.optimaPanel.Controls.Add(this.groupBox4);
            this.optimaPanel.Controls.Add(this.optima_konfig);
            this.optimaPanel.Location = new Point(3, 7);
            this.optimaPanel.Name = "optimaPanel";
            this.optimaPanel.Size = new Size(381, 368);
            this.optimaPanel.TabIndex = 28;
            // 
            // cbZdejmujStanyPonizejZera
            // 
            this.cbZdejmujStanyPonizejZera.AutoSize = true;
            this.cbZdejmujStanyPonizejZera.Location = new Point(18, 328);
            this.cbZdejmujStanyPonizejZera.Name = "cbZdejmujStanyPonizejZera";
            this.cbZdejmujStanyPonizejZera.Size = new Size(150, 17);
            this.cbZdejmujStanyPonizejZera.TabIndex = 33;
            this.cbZdejmujStanyPonizejZera.Text = "Zdejmuj stany poniżej zera";
            this.cbZdejmujStanyPonizejZera.UseVisualStyleBackColor = true;
            // 
            // cbKBP
            // 
            this.cbKBP.AutoSize = true;
            this.cbKBP.Location = new Point(250, 347);
            this.cbKBP.Name = "cbKBP";
            this.cbKBP.Size = new Size(47, 17);
            this.cbKBP.TabIndex = 32;
            this.cbKBP.Text = "KBP";
            this.cbKBP.UseVisualStyleBackColor = true;
            // 
            // cbKB
            // 
            this.cbKB.AutoSize = true;
            this.cbKB.Location = new Point(206, 347);
            this.cbKB.Name = "cbKB";
            this.cbKB.Size = new Size(40, 17);
            this.cbKB.TabIndex = 31;
            this.cbKB.Text = "KB";
            this.cbKB.UseVisualStyleBackColor = true;
            // 
            // cbHAP
            // 
            this.cbHAP.AutoSize = true;
            this.cbHAP.Location = new Point(152, 347);
            this.cbHAP.Name = "cbHAP";
            this.cbHAP.Size = new Size(48, 17);
            this.cbHAP.TabIndex = 30;
            this.cbHAP.Text = "HAP";
            this.cbHAP.UseVisualStyleBackColor = true;
            // 
            // cbHA
            // 
            this.cbHA.AutoSize = true;
            this.cbHA.Location = new Point(105, 347);
            this.cbHA.Name = "cbHA";
            this.cbHA.Size = new Size(41, 17);
            this.cbHA.TabIndex = 29;
            this.cbHA.Text = "HA";
            this.cbHA.UseVisualStyleBackColor = true;
            // 
            // label567
            // 
            this.label567.AutoSize = true;
            this.label567.Location = new Point(14, 348);
            this.label567.Name = "label567";
            this.label567.Size = new Size(77, 13);
            this.label567.TabIndex = 28;
            this.label567.Text = "Użyj modułów:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.richTextBox2);
            this.groupBox10.Controls.Add(this.button11);
            this.groupBox10.Controls.Add(this.textBox13);
            this.groupBox10.Controls.Add(this.button13);
            this.groupBox10.Controls.Add(this.label12);
            this.groupBox10.Controls.Add(this.textBox14);
            this.groupBox10.Controls.Add(this.button12);
            this.groupBox10.Location = new Point(11, 174);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(367, 130);
            this.groupBox10.TabIndex = 27;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Ustawienia dla programu OPT!MA";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BorderStyle = BorderStyle.None;
            this.richTextBox2.Location = new Point(7, 22);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ScrollBars = RichTextBoxScrollBars.None;
            this.richTextBox2.Size = new Size(183, 25);
            this.richTextBox2.TabIndex = 28;
            this.richTextBox2.Text = "Ilość dni, po których będą usuwane dokumenty:";
            // 
            // button11
            // 
            this.button11.Location = new Point(289, 101);
            this.button11.Name = "button11";
            this.button11.Size = new Size(65, 23);
            this.button11.TabIndex = 27;
            this.button11.Text = "Zastosuj";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button5_Click);
            // 
            // textBox13
            // 
            this.textBox13.Location = new Point(9, 51);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Size(38, 20);
            this.textBox13.TabIndex = 26;
            this.textBox13.KeyPress += new KeyPressEventHandler(this.textBox7_KeyPress);
            // 
            // button13
            // 
            this.button13.Location = new Point(167, 95);
            this.button13.Name = "button13";
            this.button13.Size = new Size(25, 23);
            this.button13.TabIndex = 24;
            this.button13.Text = "..";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new EventHandler(this.button4_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(9, 82);
            this.label12.Name = "label12";
            this.label12.Size = new Size(146, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Folder wymiany dokumentów:";
            // 
            // textBox14
            // 
            this.textBox14.Location = new Point(11, 98);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Size(150, 20);
            this.textBox14.TabIndex = 23;
            // 
            // button12
            // 
            this.button12.Location = new Point(214, 101);
            this.button12.Name = "button12";
            this.button12.Size = new Size(65, 23);
            this.button12.TabIndex = 16;
            this.button12.Text = "Anuluj";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new EventHandler(this.butAnuluj_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.button3);
            this.groupBox4.Controls.Add(this.butOk);
            this.groupBox4.Controls.Add(this.panel1);
            this.groupBox4.Location = new Point(13, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(367, 166);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Logowanie do OPT!MA";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 17);
            this.label10.Name = "label10";
            this.label10.Size = new Size(41, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "label10";
            // 
            // button3
            // 
            this.button3.Location = new Point(214, 137);
            this.button3.Name = "button3";
            this.button3.Size = new Size(65, 23);
            this.button3.TabIndex = 18;
            this.button3.Text = "Wyloguj";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // butOk
            // 
            this.butOk.Location = new Point(286, 137);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(67, 23);
            this.butOk.TabIndex = 17;
            this.butOk.Text = "Zaloguj";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.textBox4);
            this.panel1.Controls.Add(this.textBox5);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new Point(22, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(312, 98);
            this.panel1.TabIndex = 19;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = CheckState.Checked;
            this.checkBox2.Location = new Point(19, 78);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(129, 17);
            this.checkBox2.TabIndex = 15;
            this.checkBox2.Text = "zapamiętaj ustawienia";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(97, 55);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(160, 20);
            this.textBox3.TabIndex = 14;
            // 
            // textBox4
            // 
            this.textBox4.Location = new Point(97, 29);
            this.textBox4.Name = "textBox4";
            this.textBox4.PasswordChar = '*';
            this.textBox4.Size = new Size(160, 20);
            this.textBox4.TabIndex = 13;
            // 
            // textBox5
            // 
            this.textBox5.Location = new Point(97, 3);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(160, 20);
            this.textBox5.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(16, 58);
            this.label7.Name = "label7";
            this.label7.Size = new Size(35, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Firma:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(16, 32);
            this.label8.Name = "label8";
            this.label8.Size = new Size(39, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Hasło:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(16, 6);
            this.label9.Name = "label9";
            this.label9.Size = new Size(51, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Operator:";
            // 
            // optima_konfig
            // 
            this.optima_konfig.Controls.Add(this.lbModuly);
            this.optima_konfig.Controls.Add(this.richTextBox1);
            this.optima_konfig.Controls.Add(this.button5);
            this.optima_konfig.Controls.Add(this.textBox7);
            this.optima_konfig.Controls.Add(this.butAnuluj);
            this.optima_konfig.Controls.Add(this.button4);
            this.optima_konfig.Controls.Add(this.textBox6);
            this.optima_konfig.Controls.Add(this.label11);
            this.optima_konfig.Controls.Add(this.groupBox11);
            this.optima_konfig.Location = new Point(11, 176);
            this.optima_konfig.Name = "optima_konfig";
            this.optima_konfig.Size = new Size(367, 149);
            this.optima_konfig.TabIndex = 27;
            this.optima_konfig.TabStop = false;
            this.optima_konfig.Text = "Ustawienia dla programu OPT!MA";
            // 
            // lbModuly
            // 
            this.lbModuly.AutoSize = true;
            this.lbModuly.Location = new Point(6, 131);
            this.lbModuly.Name = "lbModuly";
            this.lbModuly.Size = new Size(0, 13);
            this.lbModuly.TabIndex = 30;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Location = new Point(7, 22);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new Size(183, 25);
            this.richTextBox1.TabIndex = 28;
            this.richTextBox1.Text = "Ilość dni, po których będą usuwane dokumenty:";
            // 
            // button5
            // 
            this.button5.Location = new Point(289, 101);
            this.button5.Name = "button5";
            this.button5.Size = new Size(65, 23);
            this.button5.TabIndex = 27;
            this.button5.Text = "Zastosuj";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // textBox7
            // 
            this.textBox7.Location = new Point(9, 51);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Size(38, 20);
            this.textBox7.TabIndex = 26;
            this.textBox7.KeyPress += new KeyPressEventHandler(this.textBox7_KeyPress);
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new Point(214, 101);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new Size(65, 23);
            this.butAnuluj.TabIndex = 16;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new EventHandler(this.butAnuluj_Click);
            // 
            // button4
            // 
            this.button4.Location = new Point(165, 90);
            this.button4.Name = "button4";
            this.button4.Size = new Size(25, 23);
            this.button4.TabIndex = 24;
            this.button4.Text = "..";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // textBox6
            // 
            this.textBox6.Location = new Point(6, 93);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(150, 20);
            this.textBox6.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(3, 80);
            this.label11.Name = "label11";
            this.label11.Size = new Size(146, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Folder wymiany dokumentów:";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.radioButton10);
            this.groupBox11.Controls.Add(this.radioButton9);
            this.groupBox11.Location = new Point(205, 19);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(149, 78);
            this.groupBox11.TabIndex = 29;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "  Wysyłanie dokumentów ";
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new Point(17, 50);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new Size(42, 17);
            this.radioButton10.TabIndex = 1;
            this.radioButton10.Text = "API";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.Click += new EventHandler(this.radioButton9_Click);
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Checked = true;
            this.radioButton9.Location = new Point(17, 21);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new Size(45, 17);
            this.radioButton9.TabIndex = 0;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "DLL";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.Click += new EventHandler(this.radioButton9_Click);
            // 
            // tpOtherSettings
            // 
            this.tpOtherSettings.Controls.Add(this.btCancelOtherSettings);
            this.tpOtherSettings.Controls.Add(this.btApplyOtherSettings);
            this.tpOtherSettings.Controls.Add(this.lbLanguage);
            this.tpOtherSettings.Controls.Add(this.cbLanguage);
            this.tpOtherSettings.Location = new Point(4, 22);
            this.tpOtherSettings.Name = "tpOtherSettings";
            this.tpOtherSettings.Padding = new Padding(3);
            this.tpOtherSettings.Size = new Size(403, 374);
            this.tpOtherSettings.TabIndex = 8;
            this.tpOtherSettings.Text = "Inne";
            this.tpOtherSettings.UseVisualStyleBackColor = true;
            // 
            // btCancelOtherSettings
            // 
            this.btCancelOtherSettings.Location = new Point(223, 336);
            this.btCancelOtherSettings.Name = "btCancelOtherSettings";
            this.btCancelOtherSettings.Size = new Size(75, 23);
            this.btCancelOtherSettings.TabIndex = 5;
            this.btCancelOtherSettings.Text = "Anuluj";
            this.btCancelOtherSettings.UseVisualStyleBackColor = true;
            this.btCancelOtherSettings.Click += new EventHandler(this.btCancelOtherSettings_Click);
            // 
            // btApplyOtherSettings
            // 
            this.btApplyOtherSettings.Location = new Point(313, 336);
            this.btApplyOtherSettings.Name = "btApplyOtherSettings";
            this.btApplyOtherSettings.Size = new Size(75, 23);
            this.btApplyOtherSettings.TabIndex = 4;
            this.btApplyOtherSettings.Text = "Zastosuj";
            this.btApplyOtherSettings.UseVisualStyleBackColor = true;
            this.btApplyOtherSettings.Click += new EventHandler(this.btApplyOtherSettings_Click);
            // 
            // lbLanguage
            // 
            this.lbLanguage.AutoSize = true;
            this.lbLanguage.Location = new Point(15, 22);
            this.lbLanguage.Name = "lbLanguage";
            this.lbLanguage.Size = new Size(34, 13);
            this.lbLanguage.TabIndex = 3;
            this.lbLanguage.Text = "Język";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new Point(118, 19);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new Size(111, 21);
            this.cbLanguage.TabIndex = 2;
            // 
            // btZapiszNexo
            // 
            this.btZapiszNexo.Location = new Point(253, 53);
            this.btZapiszNexo.Name = "btZapiszNexo";
            this.btZapiszNexo.Size = new Size(75, 23);
            this.btZapiszNexo.TabIndex = 4;
            this.btZapiszNexo.Text = "Zapisz";
            this.btZapiszNexo.UseVisualStyleBackColor = true;
            this.btZapiszNexo.Click += new EventHandler(this.btZapiszNexo_Click);
            // 
            // Ustawienia
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(435, 424);
            this.Controls.Add(this.tabPage);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "Ustawienia";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ustawienia";
            this.FormClosing += new FormClosingEventHandler(this.Ustawienia_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Ustawienia_FormClosed);
            this.Load += new EventHandler(this.Ustawienia_Load);
            this.tabPage.ResumeLayout(false);
            this.trybp.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.UstSerwera.ResumeLayout(false);
            this.UstSerwera.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBoxTXT.ResumeLayout(false);
            this.groupBoxTXT.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tpImport.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.gbImportCena.ResumeLayout(false);
            this.gbImportCena.PerformLayout();
            this.gbImportNaglowek.ResumeLayout(false);
            this.gbImportNaglowek.PerformLayout();
            this.gbImportZawartosc.ResumeLayout(false);
            this.gbImportZawartosc.PerformLayout();
            this.tpDodatkowe.ResumeLayout(false);
            this.tpDodatkowe.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((ISupportInitialize)this.tbP2Wagi2).EndInit();
            ((ISupportInitialize)this.tbP1Wagi2).EndInit();
            ((ISupportInitialize)this.tbP2Wagi1).EndInit();
            ((ISupportInitialize)this.tbP1Wagi1).EndInit();
            ((ISupportInitialize)this.tbP2Kodu).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((ISupportInitialize)this.tbPrecyzjaIlosci).EndInit();
            this.podglads.ResumeLayout(false);
            this.podglads.PerformLayout();
            this.tbDrukarki.ResumeLayout(false);
            this.tbDrukarki.PerformLayout();
            this.logowanie.ResumeLayout(false);
            this.subiektPanel.ResumeLayout(false);
            this.gbNexo.ResumeLayout(false);
            this.gbNexo.PerformLayout();
            this.gbSubiektKontrolki.ResumeLayout(false);
            this.gbSubiektKontrolki.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPodstawowe.ResumeLayout(false);
            this.tabPodstawowe.PerformLayout();
            this.tabZaawansowane.ResumeLayout(false);
            this.tabZaawansowane.PerformLayout();
            this.optimaPanel.ResumeLayout(false);
            this.optimaPanel.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.optima_konfig.ResumeLayout(false);
            this.optima_konfig.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tpOtherSettings.ResumeLayout(false);
            this.tpOtherSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
