/*
 * Tests the grid's list engine on an in-memory table and the language-file helper in a temporary
 * folder. Row feeds the engine from its static table and exposes labels named "db" plus a column
 * name, which the grid fills for each visible item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Grid;
using Xunit;

namespace Grid.Tests
{
    public class ListTests
    {
        class Row : ItemList
        {
            /// <summary>
            /// Static, so every Row created through listN reads the same data.
            /// </summary>
            public static DataTable table;

            public Row()
            {
                Controls.Add(new Label { Name = "dbnazwa" });
                Controls.Add(new Label { Name = "dbean" });
            }

            public override IEnumerable<DataRow> InDB() => table.Rows.Cast<DataRow>();
            public override int GetHeightItem() => 20;
        }

        [Fact]
        public void ListEngine_FiltersSortsAndFinds()
        {
            Row.table = new DataTable();
            Row.table.Columns.Add("pid", typeof(int));
            Row.table.Columns.Add("nazwa");
            Row.table.Columns.Add("ean");
            Row.table.Rows.Add(1, "Mleko", "5901");
            Row.table.Rows.Add(2, "Chleb", "5902");
            Row.table.Rows.Add(3, "Maslo", "5903");
            Row.table.Rows.Add(4, "Mydlo", "5904");
            var grid = new global::Grid.Grid { Height = 200 };
            grid.itemList = new Row { listN = () => new Row() };
            var engine = new ListEngine(grid);

            // Chleb has no "m" and is filtered out, leaving 3 rows; sorting by nazwa gives Maslo,
            // Mleko, Mydlo.
            engine.Filtr = "m";
            engine.Sort = "nazwa";

            Assert.Equal(3, engine.GetNoAllItems());
            Assert.Equal(new[] { "Maslo", "Mleko", "Mydlo" }, grid.Items.Cast<Control>().Select(c => c.Controls["dbnazwa"].Text));
            Assert.Equal(1, engine.GetCurrPid());
            // FindItem returns the position in the filtered, sorted list: "5901" is Mleko at 1,
            // pid 4 is Mydlo at 2, and filtered-out "5902" gives -1.
            Assert.Equal(1, engine.FindItem("5901"));
            Assert.Equal(2, engine.FindItem(4));
            Assert.Equal(-1, engine.FindItem("5902"));
        }

        [Fact]
        public void Multilangwich_SavesLabelsAndLoadsThemBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Constructing DB points the language file at dir, where language.xml is written.
            new DB(dir);
            var form = new Form { Tag = "frmTest" };
            var label = new Label { Tag = "lbName", Text = "Nazwa" };
            form.Controls.Add(label);

            // Saving writes each control's Text under its Tag. Loading restores "Nazwa" over the
            // changed text and adds the unsaved lbNew to the file.
            multilangwich.SaveAllForms(new List<Control> { form });
            label.Text = "changed";
            var added = new Label { Tag = "lbNew", Text = "Nowy" };
            form.Controls.Add(added);
            multilangwich.LoadLabels(form);

            Assert.True(multilangwich.ExistXML());
            Assert.Equal("Nazwa", label.Text);
            Assert.Contains("<lbNew>Nowy</lbNew>", File.ReadAllText(Path.Combine(dir, "language.xml")));
            Directory.Delete(dir, true);
        }
    }
}
