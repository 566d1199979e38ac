/*
 * Builds one article row as a grid of grey labels: name, stock and price across the top, with the
 * code and pole1..pole3 below. It supplies the rows from the towary table, ordered by pid. The
 * bool constructor makes the list's template item, whose listN factory creates row instances
 * through the parameterless constructor. Those instances hook onPaint and size themselves from
 * their labels.
 */
namespace raldanex.Listy
{
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	/// <summary>
	/// One row of the article list (Towary): the lines chosen in the options (name, code,
	/// pole1..3), stock and price.
	/// </summary>
	public class itemTowar : Grid.ItemList
	{
		private System.ComponentModel.IContainer components = null;
		private myLabel dbnazwa_;
		private myLabel dbean_;
		private myLabel dbpole1_;
		private myLabel dbpole2_;
		private myLabel dbpole3_;
		private myLabel dbilosc_gm;
		private System.Windows.Forms.Label dbcena;

		public itemTowar(bool b)
		{
			InitializeComponent();
			this.Size = new Size(this.Size.Width, this.GetHeightOfItem());
			this.listN = this.Init;
			this.FormatQty = system.FormatDecimal;
			Grid.multilangwich.LoadLabels(this);
			system.ScaleUp(false, this);
		}

		public itemTowar()
		{
			InitializeComponent();
			this.onPaint = this.ItemList_onPaint;
			// Height comes from these labels through GetHeightOfItem; dbcena is not passed.
			this.Size = new Size(this.Size.Width, this.GetHeightOfItem(this.dbnazwa_, this.dbean_, this.dbpole1_, this.dbpole2_, this.dbpole3_, this.dbilosc_gm, null));
			system.ScaleUp(false, this);
		}

		private Grid.ItemList Init()
		{
			return new itemTowar();
		}

		public override IEnumerable<DataRow> InDB()
		{
			return db.GetDTFromDB("SELECT pid, nazwa, ean, pole1, pole2, pole3, ilosc_gm, cena FROM towary ORDER BY pid").AsEnumerable();
		}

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

		/// <summary>
		/// Bold labels are 18 px high and regular ones 15 px; every label gets the row's grey
		/// background and is added to Controls here.
		/// </summary>
		void Etykieta(myLabel l, string name, string tag, string text, int x, int y, int w, float size, bool bold)
		{
			l.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			l.Font = new System.Drawing.Font("Segoe UI", size, bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
			l.ForeColor = System.Drawing.Color.Black;
			l.Location = new System.Drawing.Point(x, y);
			l.Name = name;
			l.Size = new System.Drawing.Size(w, bold ? 18 : 15);
			l.Tag = tag;
			l.Text = text;
			this.Controls.Add(l);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dbnazwa_ = new myLabel(this.components);
			this.dbean_ = new myLabel(this.components);
			this.dbpole1_ = new myLabel(this.components);
			this.dbpole2_ = new myLabel(this.components);
			this.dbpole3_ = new myLabel(this.components);
			this.dbilosc_gm = new myLabel(this.components);
			this.dbcena = new System.Windows.Forms.Label();
			this.SuspendLayout();
			Etykieta(this.dbnazwa_, "dbnazwa_", "ttName", "Towar", 5, 5, 118, 10F, true);
			Etykieta(this.dbean_, "dbean_", "", "", 5, 23, 232, 8F, false);
			Etykieta(this.dbpole1_, "dbpole1_", "", "", 5, 39, 232, 8F, false);
			Etykieta(this.dbpole2_, "dbpole2_", "", "", 5, 54, 232, 8F, false);
			Etykieta(this.dbpole3_, "dbpole3_", "", "", 5, 76, 232, 8F, false);
			Etykieta(this.dbilosc_gm, "dbilosc_gm", "ttStock", "Stan", 124, 5, 50, 10F, true);
			this.dbilosc_gm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// dbcena
			// 
			this.dbcena.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.dbcena.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.dbcena.ForeColor = System.Drawing.Color.Black;
			this.dbcena.Location = new System.Drawing.Point(177, 5);
			this.dbcena.Name = "dbcena";
			this.dbcena.Size = new System.Drawing.Size(60, 18);
			this.dbcena.Tag = "ttPrice";
			this.dbcena.Text = "Cena";
			this.dbcena.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Controls.Add(this.dbcena);
			// 
			// itemTowar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "itemTowar";
			this.Size = new System.Drawing.Size(240, 110);
			this.Tag = "hdArticle";
			this.ResumeLayout(false);
		}
	}
}
