/*
 * Edits one document line: shows the article's code and name, takes a quantity (buttons, held-down
 * repeat, arrow keys, on-screen keyboard or a scan of the same code), a price and a unit, writes
 * the line through db and hides. Show1 stores the list and selection mode, fills the fields
 * through Init(true), sets up the unit combo and starts the colour timers. Save and pcBack_Click
 * both set end and hide: Save leaves pid on the stored row, Back resets it to 0. The row being
 * edited is et.pozycja on the shared editor, which pcNext_Click can also change.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Grid;

namespace raldanex {
  public partial class Pozycja : Form {
    DB db = DB.db;
    /// <summary>
    /// Shared item editor; its pozycja row is the record this form reads and writes.
    /// </summary>
    EdycjaTowaru et = Main.m.edycjaTowaru;
    /// <summary>
    /// Above 0 means an existing row, reloaded in Init; in SKO mode -1 takes the default quantity,
    /// and 0 forces the quantity to "0".
    /// </summary>
    public int pid;
    public bool end;
    /// <summary>
    /// Target quantity; when above 0 it switches Save and Show1 to the unit-name path and drives
    /// tmColorComplet and the over-target warning.
    /// </summary>
    public decimal iloscKomplet = 0;
    /// <summary>
    /// Set in Show1 from the document type; tmColorDocs checks stock only when true.
    /// </summary>
    public bool rozchod;
    /// <summary>
    /// One-shot flag: Save copies ilosc_skan into ilosc_gm and clears it.
    /// </summary>
    public bool kompletacja;
    /// <summary>
    /// Ticks since a plus or minus press, shared by both repeat timers and reset on release.
    /// </summary>
    int tm;
    Listy.Lista list;
    Grid.ListEngine.WhoSeleckted whoSelected;
    /// <summary>
    /// Blocks a second Save while one runs, since both the keyboard Enter callback and KeyDown
    /// reach Save; Show1 clears it.
    /// </summary>
    bool is1 = false;
    /// <summary>
    /// True when cbJM carries units; Save then takes the multiplier from the combo's value.
    /// </summary>
    bool jmExtra;
    /// <summary>
    /// False while Show1 fills cbJM, so cbJM_SelectedIndexChanged ignores those selection changes.
    /// </summary>
    bool startCBjm;
    /// <summary>
    /// Unit picked last, used as the "from" unit on the next conversion of iloscKomplet.
    /// </summary>
    string jmPoprzednie;


    public Pozycja() {
      InitializeComponent();
    }

    /// <summary>
    /// Working constructor: besides building controls it scales, colours and loads labels, and
    /// routes the on-screen keyboard's Enter to Save.
    /// </summary>
    public Pozycja(bool nic) {
      system.ClearMessages(this);
      InitializeComponent();
      system.ScaleUp(false, this);
      system.MakeColor(this);
      plMinus.BackColor = plPlus.BackColor = def.colorLine;
      multilangwich.LoadLabels(this);

      keyboard1.EnterPress = new keyboard.DEnterPress(Save);

    }

    private void Init(bool startInit) {
      if (pid > 0) {
        // First throws if no row has this pid.
        et.pozycja = db.raldanex.pozycje.Where(r => r.pid == pid).First();
      }

      lbEan.Text = et.pozycja.ean;
      lbNazwa.Text = et.pozycja.nazwa;

      if (startInit) {
        // A weight read from the code takes priority over every other quantity source.
        string waga = Laser.GetWeight(lbEan.Text);
        if (waga != "") {
          tbIlosc.Text = waga;
          lbIloscSuma.Text = et.pozycja.Isilosc_skanNull() ? "0" : et.pozycja.ilosc_skan.ToString();
        }
        else {
          // In SKO mode the stored scanned quantity is shown for editing (Save replaces it); other
          // modes start from the default quantity and Save adds it.
          if (whoSelected == Grid.ListEngine.WhoSeleckted.SKO) {
            if (pid == -1) {
              tbIlosc.Text = Opcje.o.ilosc.ToString();
            }
            else {
              tbIlosc.Text = et.pozycja.Isilosc_skanNull() ? "0" : et.pozycja.ilosc_skan.ToString();
            }
            lbIloscSuma.Text = "";
          }
          else {
            tbIlosc.Text = Opcje.o.ilosc.ToString();
            // A quantity carried in the code is used once, then zeroed.
            if (Opcje.o.iloscWeEAN && Laser.iloscWeEAN > 0) {
              tbIlosc.Text = Laser.iloscWeEAN.ToString();
              Laser.iloscWeEAN = 0;
            }
            lbIloscSuma.Text = et.pozycja.Isilosc_skanNull() ? "0" : et.pozycja.ilosc_skan.ToString();
          }

          // Round-trips through decimal to normalise the text; non-numeric text throws here.
          decimal dec = Convert.ToDecimal(tbIlosc.Text);
          tbIlosc.Text = dec.ToString();
          if (pid == 0)
            tbIlosc.Text = "0";
        }
      }

      // cenaZak 0 takes the row's price; 1 to 3 parse pole1 to pole3, and any parse failure leaves
      // the price empty.
      if (Opcje.o.cenaZak == 0)
        tbCena.Text = et.pozycja.IscenaNull() ? "" : et.pozycja.cena.ToString();
      else {
        tbCena.Text = "";
        switch (Opcje.o.cenaZak) {
          case 1:
            try {
              tbCena.Text = Convert.ToDecimal(et.pozycja.pole1.Replace(',', '.')).ToString();
            }
            catch { }
            break;
          case 2:
            try {
              tbCena.Text = Convert.ToDecimal(et.pozycja.pole2.Replace(',', '.')).ToString();
            }
            catch { }
            break;
          case 3:
            try {
              tbCena.Text = Convert.ToDecimal(et.pozycja.pole3.Replace(',', '.')).ToString();
            }
            catch { }
            break;
        }

      }

      // tmColorDocs reads the stock back by splitting this text on ':', so the prefix must keep
      // exactly one colon.
      lbIloscGM.Text = "Stan: " + (et.pozycja.Isilosc_gmNull() ? "" : et.pozycja.ilosc_gm.ToString());
      // A positive target is replaced by the row's ilosc_gm (0 when null), so the caller's value
      // only switches the mode on.
      if (iloscKomplet > 0)
        iloscKomplet = et.pozycja.Isilosc_gmNull() ? 0 : et.pozycja.ilosc_gm;
      if (iloscKomplet > 0 && Opcje.o.pole3 == "") {
        lbStan.Visible = true;
        lbStan.Text = et.pozycja.pole3;
        system.FormatDecimal(lbStan);
      }
      system.FormatDecimal(tbIlosc);
      lbPole1.Text = et.pozycja.pole1;
      // With several units the combo takes lbStan's place.
      if (cbJM.Items.Count > 1)
        lbStan.Visible = false;
    }

    private void Save() {
      if (is1) 
        return;
      is1 = true;
      // An empty quantity closes without saving and reports pid 0.
      if (tbIlosc.Text.Trim() == "") {
        pid = 0;
        end = true;
        tmColorComplet.Enabled = false;
        tmColorDocs.Enabled = false;
        Hide();
        is1=false;
        return;
      }

      decimal mnoznik = 1;
      // Without a target the multiplier comes from pole3 when jmPomoc is set, then the combo
      // overrides it; failures fall back to 1. With a target the multiplier stays 1 and only the
      // unit name and target are stored.
      if (iloscKomplet == 0) {
        if (Opcje.o.jmPomoc) {
          try {
            mnoznik = Convert.ToDecimal(et.pozycja.pole3.Replace(',', '.'));
          }
          catch {
            mnoznik = 1;
          }
        }
        if (jmExtra) {
          try {
            mnoznik = (decimal)cbJM.SelectedValue;
          }
          catch {
            mnoznik = 1;
          }
        }
      }
      else {
        try {
          et.pozycja.jm= (cbJM.DataSource as DataTable).Rows[cbJM.SelectedIndex]["nazwa"].ToString();
        }
        catch { }
        et.pozycja.ilosc_gm= iloscKomplet;
      }
      et.pozycja.mnoznik= mnoznik;
      try {
          et.pozycja.cena= Convert.ToDecimal(tbCena.Text);
      }
      catch {
          et.pozycja.cena= 0;
      }
      // SKO replaces the scanned quantity, other modes add: stored 10, quantity 3 with combo
      // multiplier 12 gives 10 + 36 = 46.
      if (whoSelected == Grid.ListEngine.WhoSeleckted.SKO) {
        et.pozycja.ilosc_skan= mnoznik * Convert.ToDecimal(tbIlosc.Text);
      }
      else {
        et.pozycja.ilosc_skan= (et.pozycja.Isilosc_skanNull() ? 0 : et.pozycja.ilosc_skan) + mnoznik * Convert.ToDecimal(tbIlosc.Text);
      }
      if (kompletacja) {
        et.pozycja.ilosc_gm= et.pozycja.ilosc_skan;
        kompletacja = false;
      }
      if (pid > 0) {
        db.pozycje.Update(et.pozycja);
      }
      else {
        db.pozycje.Update(et.pozycja);
        db.raldanex.pozycje.RemovepozycjeRow(et.pozycja);

        pid = db.SetLastPid(db.raldanex.pozycje);
      }

      end = true;
      tmColorDocs.Enabled = tmColorComplet.Enabled = false;

      // Compares only the entered quantity with the target, after the row is already saved: 5
      // against a target of 4 beeps and shows the message.
      decimal sum = Convert.ToDecimal(tbIlosc.Text.Trim() == "" ? "0" : tbIlosc.Text.Trim());
      if (sum > iloscKomplet && iloscKomplet>0) {
        system.Sound("false.wav");
        MessageBox.Show("Przekroczono zadaną ilość: " + lbNazwa.Text);
      }

      Hide();
      is1=false;
    }

    /// <summary>
    /// Leaves without saving, reporting pid 0.
    /// </summary>
    private void pcBack_Click(object sender, EventArgs e) {
      pid = 0;
      end = true;
      tmColorDocs.Enabled = tmColorComplet.Enabled = false;
      Laser.EnableLaser(null, 0, true);
      Hide();
    }

    /// <summary>
    /// Opens the editor on the same row and pumps messages until it sets et.end.
    /// </summary>
    private void pcNext_Click(object sender, EventArgs e) {
      et.pid = pid;
      et.end = false;
      et.articleDB = false;
      et.Show1(list);

      while (!et.end) {
        System.Threading.Thread.Sleep(1);
        Application.DoEvents();
      }
      system.ClearMessages(this);
      // This screen takes the keys back from the hidden editor (under Mono no window manager hands
      // them back, and Enter, the scan key and Back went to the hidden editor).
      Focus();

      Laser.EnableLaser(null, 0, true);
      // Init(false) refreshes labels and price but keeps the typed quantity.
      if (et.pid > 0)
        Init(false);
    }

    private void btPlus_MouseDown(object sender, MouseEventArgs e) {
      tmPlus.Enabled = true;
    }

    private void btMinus_MouseDown(object sender, MouseEventArgs e) {
      tmMinus.Enabled = true;
    }

    private void btPlus_MouseUp(object sender, MouseEventArgs e) {
      tmPlus.Enabled = false;
      tm = 0;
    }

    private void btMinus_MouseUp(object sender, MouseEventArgs e) {
      tmMinus.Enabled = false;
      tm = 0;
    }

    /// <summary>
    /// Each step is list.przelicznikJM: quantity 2 with a factor of 6 becomes 8.
    /// </summary>
    private void btPlus_Click(object sender, EventArgs e) {
      system.Sound("klawisz.wav");
      decimal sum = Convert.ToDecimal(tbIlosc.Text.Trim() == "" ? "0" : tbIlosc.Text.Trim());
      sum += 1 * list.przelicznikJM;
      tbIlosc.Text = sum.ToString();
      system.FormatDecimal(tbIlosc);
      // Only a real click (sender not null) with the repeat timer still running stops it and
      // returns focus.
      if (sender != null && tmPlus.Enabled) {
        tmPlus.Enabled = false;
        tbIlosc.Focus();
      }
    }

    /// <summary>
    /// At 50 ms per tick, ticks with tm 0 to 3 do nothing; from the fifth tick each tick adds one
    /// step.
    /// </summary>
    private void tmPlus_Tick(object sender, EventArgs e) {
      if (tm >= 4) {
        btPlus_Click(null, null);
      }
      tm++;
    }

    private void tmMinuis_Tick(object sender, EventArgs e) {
      if (tm >= 4) {
        btMinus_Click(null, null);
      }
      tm++;
    }

    private void btMinus_Click(object sender, EventArgs e) {
      system.Sound("klawisz.wav");
      decimal sum = Convert.ToDecimal(tbIlosc.Text.Trim() == "" ? "0" : tbIlosc.Text.Trim());
      // Refuses to step down from zero or below, and also stops the repeat.
      if (sum <= 0) {
        tmMinus.Enabled = false;
        tbIlosc.Focus();
        return;
      }
      decimal dec = Convert.ToDecimal(tbIlosc.Text);
      dec -= 1 * list.przelicznikJM;

      tbIlosc.Text = dec.ToString();
      system.FormatDecimal(tbIlosc);

      if (sender != null && tmMinus.Enabled) {
        tmMinus.Enabled = false;
        tbIlosc.Focus();
      }

    }

    /// <summary>
    /// Selection is deferred to tmSelectAll's tick.
    /// </summary>
    private void tbIlosc_GotFocus(object sender, EventArgs e) {
      tmSelectAll.Enabled = true;
      keyboard1.inputText = tbIlosc;
    }

    /// <summary>
    /// list and whoSelected must be stored before Init(true), which reads whoSelected.
    /// </summary>
    public void Show1(Listy.Lista list, Grid.ListEngine.WhoSeleckted whoSelected) {
      is1=false;
      Laser.EnableLaser(this, 8, true);

      this.list = list;
      this.whoSelected = whoSelected;

      tbIlosc.Text = "";

      et.pid = pid;
      et.ean = null;
      et.id = 0;

      Init(true);


      tmColorDocs.Enabled = tmColorComplet.Enabled = true;
      tbIlosc.Focus();
      decimal mnoznik = 1;
        startCBjm = false;
        jmPoprzednie = null;

        jmExtra = false;
        tbIlosc.BackColor = new def.ColorCompliedNormal().back;
       lbIloscSuma.ForeColor=lbIloscGM.ForeColor = def.colorFore;

        if (iloscKomplet == 0) {
        // An existing row shows its quantity in the chosen unit: 36 with a stored multiplier of 12
        // shows 3; failures keep the text.
        if (pid > 0) {
            try
            {
                mnoznik = Convert.ToDecimal(et.pozycja.mnoznik);
                decimal ilosc = Convert.ToDecimal(tbIlosc.Text);
                ilosc = ilosc / mnoznik;
                tbIlosc.Text = ilosc.ToString().Replace(',', '.');
            }
            catch
            {
            }
        }

        try {
          // The combo is used whenever the jm table's first row has a code, even if this article
          // has no units.
          string ean = db.GetValueSQL("SELECT ean FROM jm LIMIT 1").ToString();

          if (ean != null && ean != "") {
            cbJM.ValueMember = "mnoznik";
            cbJM.DisplayMember = "nazwa";
            // Quotes in the code are doubled for the SQL literal.
            cbJM.DataSource = db.GetDTFromDB("SELECT nazwa, mnoznik FROM jm WHERE ean = '" + lbEan.Text.Replace("'", "''") + "'");
            for (int i = 0; i < cbJM.Items.Count; i++) {
              // Preselects the unit whose multiplier matches the stored one.
              if ((decimal)(cbJM.DataSource as DataTable).Rows[i]["mnoznik"] == mnoznik) {
                cbJM.SelectedIndex = i;
                break;
              }
            }
            jmExtra = true;
          }
          else {
            jmExtra = false;
          }
        }
        catch {
          jmExtra = false;
        }
        // Without units, auto mode scales the quantity by the list factor; other modes reset the
        // list factor to 1, which also sets the plus/minus step to 1.
        if (!Opcje.o.jmPomoc && !jmExtra) {
                if (whoSelected == Grid.ListEngine.WhoSeleckted.auto) { // dlatego ze tylko dla wczytu
                    decimal dec = Convert.ToDecimal(tbIlosc.Text);
                    dec = dec * list.przelicznikJM;
                    tbIlosc.Text = dec.ToString().Replace(',', '.');
                }
                else { // dlatego ze tylko dla sko
                    list.przelicznikJM = 1;
                   
                }
        }
      }  else {
                cbJM.ValueMember = "mnoznik";
                cbJM.DisplayMember = "nazwa";
                cbJM.DataSource = db.GetDTFromDB("SELECT nazwa, mnoznik FROM jm WHERE ean = '" + lbEan.Text.Replace("'", "''") + "'");

                // Preselects the stored unit name, or pole1 when jm is null; the combo counts only
                // with more than one unit.
                for (int i = 0; i < cbJM.Items.Count; i++) {
                    if ((cbJM.DataSource as DataTable).Rows[i]["nazwa"].ToString() == et.pozycja.pole1 && et.pozycja.IsjmNull()) {
                            cbJM.SelectedIndex = i;
                            break;
                        }
                        if (!et.pozycja.IsjmNull() && (cbJM.DataSource as DataTable).Rows[i]["nazwa"].ToString() == et.pozycja.jm) {
                            cbJM.SelectedIndex = i;
                            break;
                        }
                }
            if (cbJM.Items.Count > 1)
                jmExtra = true;
      }

      lbStan.Visible = !jmExtra;
      cbJM.Visible = jmExtra;
      if (jmExtra) {
        // The price moves up when the combo is shown.
        tbCena.Location = new Point(tbCena.Location.X, 6);
      }
      else {
        tbCena.Location = new Point(tbCena.Location.X, 30);
      }
      lbIloscGM.Visible = Dokumenty.bazaMagazynowa;
      // Document types in this list mark the line as outgoing; First throws if no document
      // matches.
      string typ = db.raldanex.dokumenty.Where(r => r.pid == et.pozycja.id).First().typ;
      if (typ == "FS" || typ == "PA" || typ == "RW" || typ == "WZ" || typ == "WZv" || typ == "MM" || typ == "ZK" || typ == "FA") {
        rozchod = true;
      }  else {
        rozchod = false;
      }
      lbPole1.Visible = Opcje.o.wyswietlPole1;

      Show();
        keyboard1.inputText = tbIlosc;
        // From here on, unit changes convert the target.
        startCBjm = true;
    }

    public void GetEan(string ean) {
      // A scan of the same code adds one step; any other code only sounds an error.
      if (ean == lbEan.Text) {
        system.Sound("true.wav");
        btPlus_Click(null, null);
      }
      else {
        system.Sound("false.wav");
      }
    }

    private void Pozycja_KeyDown(object sender, KeyEventArgs e) {
      Laser.ScanerResult sr = Laser.IfScanerReading(e.KeyValue, false);
      // Arrow keys only start the repeat timers, so the first step comes after the tick delay.
      if (e.KeyCode == Keys.Escape || sr == Laser.ScanerResult.esc) {
        pcBack_Click(null, null);
      }
      if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down) {
        tmMinus.Enabled = true;
      }
      if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up) {
        tmPlus.Enabled = true;
      }

      if (e.KeyCode == Keys.Enter || sr == Laser.ScanerResult.enter) {
        Save();
      }
    }


    /// <summary>
    /// Colours the quantity box against the target: equal is OK, below uses colorFore, above is
    /// overflow.
    /// </summary>
    private void tmColorComplet_Tick(object sender, EventArgs e) {
      if (iloscKomplet == 0)
        return;

      decimal sum = Convert.ToDecimal(tbIlosc.Text.Trim() == "" ? "0" : tbIlosc.Text.Trim());
      if (sum == iloscKomplet) {
        tbIlosc.BackColor = new def.ColorCompliedOk().back;
      }
      if (sum < iloscKomplet)
        tbIlosc.BackColor = def.colorFore;
      if (sum > iloscKomplet) {
        tbIlosc.BackColor = new def.ColorCompliedOverflow().back;
      }
    }

    private void tmSelectAll_Tick(object sender, EventArgs e) {
      tmSelectAll.Enabled = false;
      tbIlosc.SelectAll();
    }

    private void Pozycja_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down) {
        tmMinus.Enabled = false;
        tm = 0;
      }
      if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up) {
        tmPlus.Enabled = false;
        tm = 0;
      }
    }

    private void tbCena_GotFocus(object sender, EventArgs e) {
      keyboard1.inputText = tbCena;
    }

    private void tmColorDocs_Tick(object sender, EventArgs e) {
      if (!Dokumenty.bazaMagazynowa)
        return;

      // For outgoing lines, entered plus already-counted above stock is overflow: stock 10,
      // counted 8, entering 3 gives 11; the counted label turns red only if 8 itself exceeds 10.
      // Parse failures count as 0.
      if (!rozchod) {
        tbIlosc.BackColor = new def.ColorCompliedNormal().back;
        lbIloscGM.ForeColor = lbIloscSuma.ForeColor = def.colorFore;
      } else {
        try {
          decimal ile = 0;
          try {
            ile = Convert.ToDecimal(tbIlosc.Text.Trim());
          }
          catch { }

          decimal wystawione = 0;
          try {
            wystawione = Convert.ToDecimal(lbIloscGM.Text.Split(new char[] { ':' })[1].Trim());
          }
          catch { }

          decimal sumaDlaTegoDokumentu = 0;
          try {
            sumaDlaTegoDokumentu = Convert.ToDecimal(lbIloscSuma.Text.Trim());
          }
          catch { }


          if ((ile + sumaDlaTegoDokumentu) > wystawione) {
            if (sumaDlaTegoDokumentu > wystawione)
              lbIloscSuma.ForeColor = new def.ColorCompliedOverflow().back;
            else
              lbIloscSuma.ForeColor = def.colorFore;

            tbIlosc.BackColor = lbIloscGM.ForeColor = new def.ColorCompliedOverflow().back;
            tbIlosc.BackColor = new def.ColorCompliedOverflow().back;

                }
          else {
            tbIlosc.BackColor = new def.ColorCompliedNormal().back;
            lbIloscGM.ForeColor = lbIloscSuma.ForeColor = def.colorFore;
          }
        }
        catch { }
      }
    }

    private void cbJM_SelectedIndexChanged(object sender, EventArgs e) {
      // Converts the target into the newly chosen unit: target 24 in a unit with multiplier 1
      // becomes 24 × 1 / 12 = 2 for multiplier 12.
      if (iloscKomplet > 0 && startCBjm)
      {
        try
        {
          
          decimal licznik1 = 1; 
          string nowaJm = (cbJM.DataSource as DataTable).Rows[cbJM.SelectedIndex]["nazwa"].ToString();
          // The "from" unit is the last pick, else the stored jm, else pole1 when jm is null; a
          // missing unit makes First throw and leaves the target unchanged.
          if (jmPoprzednie != null)
            licznik1 = db.raldanex.jm.Where(p => p.nazwa == jmPoprzednie && p.ean == lbEan.Text).First().mnoznik;
          else if (et.pozycja.IsjmNull())
            licznik1 = db.raldanex.jm.Where(p => p.nazwa == et.pozycja.pole1 && p.ean == lbEan.Text).First().mnoznik;
          else
            licznik1 = db.raldanex.jm.Where(p => p.nazwa == et.pozycja.jm && p.ean == lbEan.Text).First().mnoznik;

          decimal licznik2 = db.raldanex.jm.Where(p => p.nazwa == nowaJm && p.ean == lbEan.Text).First().mnoznik;

          iloscKomplet = (iloscKomplet * licznik1) / licznik2;
          jmPoprzednie = nowaJm;
        }
        catch {  }
      }
    }

  }
}
