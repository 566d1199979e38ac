/*
 * Provides a list row control for documents to send. InDB left-joins documents of rodzaj 1 or 2 to
 * positions and builds a DataTable with pid, ile_poz, nazwa and typ. The bool constructor builds
 * the list host, and its Init factory creates parameterless instances used as rows. The
 * parameterless constructor routes painting through the base ItemList_onPaint.
 */
namespace raldanex.Listy
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using Grid;

	/// <summary>
	/// Panel do wysylania dokuementow (lista dokumentow)
	/// </summary>
	public class itemDokumWyslij : ItemList
	{
		/// <summary>
		/// Konstrukltir
		/// </summary>
		public itemDokumWyslij(bool b)
		{
			InitializeComponent();
			// The list calls this factory to create each row control.
			listN = new ItemList.DList(Init);
			multilangwich.LoadLabels(this);
			system.ScaleUp(false, this);
		}

		public itemDokumWyslij()
		{
			this.components = null;
			this.InitializeComponent();
			system.ScaleUp(false, this);
			// OnPaint invokes this handler after the base paint.
			this.onPaint = new EventHandler(base.ItemList_onPaint);
		}

		private ItemList Init()
		{
			return new itemDokumWyslij();
		}

		public override IEnumerable<DataRow> InDB()
		{
			var res = from dok in db.raldanex.dokumenty
					  where dok.rodzaj == 2 || dok.rodzaj == 1
					  join poz in db.raldanex.pozycje on dok.pid equals poz.id into w
					  from poz in w.DefaultIfEmpty()
					  group poz by new
					  {
						  // The key also holds the joined position id, so groups split per
						  // document and position id.
						  pid = dok.pid,
						  nazwa = dok.nazwa,
						  typ = dok.typ,
						  id = poz == null ? 0 : poz.id,
						  rodzaj = dok.rodzaj
					  } into g
					  orderby g.Key.pid
					  select new
					  {
						  // A document with no matching position still forms one group with a null
						  // element, so it gets key id 0 and ile_poz 0 rather than 1.
						  ile_poz = g.Key.id == 0 ? 0 : g.Count(),
						  nazwa = g.Key.nazwa,
						  typ = g.Key.typ,
						  pid = g.Key.pid,
						  rodzaj = g.Key.rodzaj
					  };

			DataTable data = new DataTable();
			data.Columns.Add("pid", Type.GetType("System.Int32"));
			data.Columns.Add("ile_poz", Type.GetType("System.Int32"));
			data.Columns.Add("nazwa", Type.GetType("System.String"));
			data.Columns.Add("typ", Type.GetType("System.String"));

			foreach (var d in res)
			{
				int n = 0;
				// For rodzaj 1, the count comes from towary with status 1 or 2. When that count is
				// zero, the document is left out.
				if (d.rodzaj == 1)
				{
					n = Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pid) FROM towary WHERE status = 1 OR status = 2"));
					if (n == 0)
						continue;
				}

				DataRow row = data.NewRow();
				row["pid"] = d.pid;
				// n is nonzero only for rodzaj 1, so other rows keep the grouped count.
				row["ile_poz"] = (n == 0 ? d.ile_poz : n);
				row["nazwa"] = d.nazwa;
				row["typ"] = d.typ;
				data.Rows.Add(row);
			}
			return data.AsEnumerable();
		}

		public override int GetHeightItem()
		{
			// A row is as tall as the control, which is 43 pixels at 96 DPI before ScaleUp.
			return this.Size.Height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			onPaint.Invoke(this, e);
		}

		#region Kod generowany przez narzędzie Projektant składników

		/// <summary>
		/// Zwalnianie wszystkich używanych zasobów.
		/// </summary>
		/// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zwolnione; Fałsz w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wymagana metoda obsługi projektanta — nie należy modyfikować
		/// zawartość tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.dbnazwa = new myLabel();
			this.dbile_poz = new System.Windows.Forms.Label();
			this.dbtyp = new myLabel();
			this.SuspendLayout();
			// 
			// dbnazwa
			// 
			this.dbnazwa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dbnazwa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
			this.dbnazwa.ForeColor = System.Drawing.Color.Black;
			this.dbnazwa.Location = new System.Drawing.Point(47, 12);
			this.dbnazwa.Name = "dbnazwa";
			this.dbnazwa.Size = new System.Drawing.Size(142, 22);
			this.dbnazwa.Tag = "ttName";
			this.dbnazwa.Text = "Nazwa";
			// 
			// dbile_poz
			// 
			this.dbile_poz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dbile_poz.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
			this.dbile_poz.ForeColor = System.Drawing.Color.Black;
			this.dbile_poz.Location = new System.Drawing.Point(195, 12);
			this.dbile_poz.Name = "dbile_poz";
			this.dbile_poz.Size = new System.Drawing.Size(44, 22);
			this.dbile_poz.Tag = "ttQtyItems";
			this.dbile_poz.Text = "Poz.";
			this.dbile_poz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dbtyp
			// 
			this.dbtyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.dbtyp.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
			this.dbtyp.ForeColor = System.Drawing.Color.Black;
			this.dbtyp.Location = new System.Drawing.Point(5, 12);
			this.dbtyp.Name = "dbtyp";
			this.dbtyp.Size = new System.Drawing.Size(41, 22);
			this.dbtyp.Tag = "ttType";
			this.dbtyp.Text = "Typ";
			this.dbtyp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// itemDokumWyslij
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.dbtyp);
			this.Controls.Add(this.dbile_poz);
			this.Controls.Add(this.dbnazwa);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "itemDokumWyslij";
			this.Size = new System.Drawing.Size(240, 43);
			this.Tag = "hdDocumentSend";
			this.ResumeLayout(false);

		}

		private myLabel dbnazwa;
		private System.Windows.Forms.Label dbile_poz;
		private System.ComponentModel.IContainer components = null;
		private myLabel dbtyp;
		#endregion
	}
}
