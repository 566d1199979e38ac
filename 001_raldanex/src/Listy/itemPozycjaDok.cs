/*
 * A list-item control that lays out labels for one document line and supplies its data from the
 * pozycje rows matching one id. The constructor taking pid acts as the source: it stores pid,
 * sizes itself and hands Init to listN, so further items come from the parameterless constructor,
 * which wires onPaint and sizes itself from its own labels. InDB produces the rows those items
 * show.
 */
namespace raldanex.Listy
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	public class itemPozycjaDok : Grid.ItemList
	{
		private System.ComponentModel.IContainer components = null;
		private myLabel dbnazwa_;
		private myLabel dbean_;
		private myLabel dbilosc_skan;
		private myLabel dbpole3_;
		private myLabel dbpole2_;
		private myLabel dbpole1_;
		private System.Windows.Forms.Label dbwartosc;

		public itemPozycjaDok(int pid)
		{
			InitializeComponent();
			// Height comes from GetHeightOfItem with no labels passed, unlike the parameterless
			// constructor, which passes its labels.
			this.Size = new Size(this.Size.Width, this.GetHeightOfItem());
			this.listN = this.Init;
			this.FormatQty = system.FormatDecimal;

			Grid.multilangwich.LoadLabels(this);
			this.pid = pid;
			system.ScaleUp(false, this);

		}

		public itemPozycjaDok()
		{
			InitializeComponent();
			this.onPaint = this.ItemList_onPaint;
			this.Size = new Size(this.Size.Width, this.GetHeightOfItem(this.dbnazwa_, this.dbean_, this.dbpole1_, this.dbpole2_, this.dbpole3_, this.dbilosc_skan, null));
			system.ScaleUp(false, this);
		}
		/// <summary>
		/// Factory stored in listN; it uses the parameterless constructor, so each item it makes
		/// gets the paint handler and a label-based height.
		/// </summary>
		private Grid.ItemList Init()
		{
			return new Listy.itemPozycjaDok();
		}

		public int pid;

		/// <summary>
		/// Selects pozycje rows whose id equals pid, sorted by pid, and copies them into a new
		/// untyped table with the nine columns below.
		/// </summary>
		public override IEnumerable<DataRow> InDB()
		{
			var l = from r in db.raldanex.pozycje
					where r.id == pid
					orderby r.pid
					select r;
			DataTable tab;
			tab = new DataTable();
			tab.Columns.Add("pid", System.Type.GetType("System.Int32"));
			tab.Columns.Add("nazwa", System.Type.GetType("System.String"));
			tab.Columns.Add("ean", System.Type.GetType("System.String"));
			tab.Columns.Add("ilosc_skan", System.Type.GetType("System.Decimal"));
			tab.Columns.Add("wartosc", System.Type.GetType("System.Decimal"));
			tab.Columns.Add("pole1", System.Type.GetType("System.String"));
			tab.Columns.Add("pole2", System.Type.GetType("System.String"));
			tab.Columns.Add("pole3", System.Type.GetType("System.String"));
			tab.Columns.Add("mnoznik", System.Type.GetType("System.Decimal"));
			foreach (Grid.raldanexDataSet.pozycjeRow r in l)
			{
				DataRow row = tab.NewRow();
				row["pid"] = r.pid;
				row["nazwa"] = r.nazwa;
				row["ean"] = r.ean;
				row["ilosc_skan"] = r.ilosc_skan;
				// Null pole1 to pole3 become empty strings, so the labels never receive DBNull for
				// these fields.
				if (r.Ispole1Null()) row["pole1"] = "";
				else row["pole1"] = r.pole1;
				if (r.Ispole2Null()) row["pole2"] = "";
				else row["pole2"] = r.pole2;
				if (r.Ispole3Null()) row["pole3"] = "";
				else row["pole3"] = r.pole3;
				// wartosc is ilosc_skan times cena rounded to 2 places, e.g. 3 × 1.333 = 3.999
				// gives 4.00; a null cena leaves it DBNull.
				if (r.IscenaNull()) row["wartosc"] = DBNull.Value;
				else row["wartosc"] = Math.Round(r.ilosc_skan * (decimal)r.cena, 2);
				row["mnoznik"] = r.mnoznik;
				tab.Rows.Add(row);
			};
			return tab.AsEnumerable();
		}
		/// <summary>
		/// Reports the current height, which the constructors set from GetHeightOfItem.
		/// </summary>
		public override int GetHeightItem()
		{
			return this.Size.Height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.onPaint(this, e);
		}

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
			this.components = new System.ComponentModel.Container();
			this.dbnazwa_ = new myLabel(this.components);
			this.dbean_ = new myLabel(this.components);
			this.dbilosc_skan = new myLabel(this.components);
			this.dbpole3_ = new myLabel(this.components);
			this.dbpole2_ = new myLabel(this.components);
			this.dbpole1_ = new myLabel(this.components);
			this.dbwartosc = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dbnazwa_
			// 
			this.dbnazwa_.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbnazwa_.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.dbnazwa_.ForeColor = System.Drawing.Color.Black;
			this.dbnazwa_.Location = new System.Drawing.Point(5, 5);
			this.dbnazwa_.Name = "dbnazwa_";
			this.dbnazwa_.Size = new System.Drawing.Size(118, 18);
			this.dbnazwa_.Tag = "ttName";
			this.dbnazwa_.Text = "Towar";
			// 
			// dbean_
			// 
			this.dbean_.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbean_.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular);
			this.dbean_.ForeColor = System.Drawing.Color.Black;
			this.dbean_.Location = new System.Drawing.Point(5, 23);
			this.dbean_.Name = "dbean_";
			this.dbean_.Size = new System.Drawing.Size(232, 15);
			this.dbean_.Tag = "";
			// 
			// dbilosc_skan
			// 
			this.dbilosc_skan.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbilosc_skan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.dbilosc_skan.ForeColor = System.Drawing.Color.Black;
			this.dbilosc_skan.Location = new System.Drawing.Point(124, 5);
			this.dbilosc_skan.Name = "dbilosc_skan";
			this.dbilosc_skan.Size = new System.Drawing.Size(50, 18);
			this.dbilosc_skan.Tag = "ttQty";
			this.dbilosc_skan.Text = "Ilość";
			this.dbilosc_skan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dbpole3_
			// 
			this.dbpole3_.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbpole3_.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular);
			this.dbpole3_.ForeColor = System.Drawing.Color.Black;
			this.dbpole3_.Location = new System.Drawing.Point(5, 76);
			this.dbpole3_.Name = "dbpole3_";
			this.dbpole3_.Size = new System.Drawing.Size(232, 15);
			this.dbpole3_.Tag = "";
			// 
			// dbpole2_
			// 
			this.dbpole2_.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbpole2_.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular);
			this.dbpole2_.ForeColor = System.Drawing.Color.Black;
			this.dbpole2_.Location = new System.Drawing.Point(5, 54);
			this.dbpole2_.Name = "dbpole2_";
			this.dbpole2_.Size = new System.Drawing.Size(232, 15);
			this.dbpole2_.Tag = "";
			// 
			// dbpole1_
			// 
			this.dbpole1_.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbpole1_.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular);
			this.dbpole1_.ForeColor = System.Drawing.Color.Black;
			this.dbpole1_.Location = new System.Drawing.Point(5, 39);
			this.dbpole1_.Name = "dbpole1_";
			this.dbpole1_.Size = new System.Drawing.Size(232, 15);
			this.dbpole1_.Tag = "";
			// 
			// dbwartosc
			// 
			this.dbwartosc.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbwartosc.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.dbwartosc.ForeColor = System.Drawing.Color.Black;
			this.dbwartosc.Location = new System.Drawing.Point(177, 5);
			this.dbwartosc.Name = "dbwartosc";
			this.dbwartosc.Size = new System.Drawing.Size(60, 18);
			this.dbwartosc.Tag = "ttValue";
			this.dbwartosc.Text = "Wartość";
			this.dbwartosc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// itemPozycjaDok
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.dbwartosc);
			this.Controls.Add(this.dbpole3_);
			this.Controls.Add(this.dbpole2_);
			this.Controls.Add(this.dbpole1_);
			this.Controls.Add(this.dbilosc_skan);
			this.Controls.Add(this.dbean_);
			this.Controls.Add(this.dbnazwa_);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "itemPozycjaDok";
			this.Size = new System.Drawing.Size(240, 110);
			this.Tag = "hdDocumentItem";
			this.ResumeLayout(false);
		}
	}
}
