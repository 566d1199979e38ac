using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grid;
using raldanex.Listy;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>The picking orders list opened by its tile and its menu, and the list rows on a larger screen.</summary>
    public class Screens : Job
    {
        /// <summary>A tap on the menu entry that carries the form's hidden label text.</summary>
        static void Menu(Form form, string label)
        {
            var menu = Get<Grid.Grid>(Get<Lista>(form, "lista"), "ucMenu");
            var item = menu.Items.OfType<menuItem>().First(m => m.Controls[0].Text == Get<Label>(form, label).Text);
            Call(menu, "MouseClick", item, EventArgs.Empty);
        }

        [Fact]
        public void Picking_MenuFinishesThenDeletesOrder()
        {
            Start();
            object status = null;
            // The tile's tap holds the pointer (Mono captures it from the press) until let go.
            var tile = Get<Control>(main, "btKompletacja");
            tile.Capture = true;
            bool held = true;
            When(() => main.kompletacje.Visible, () =>
            {
                held = tile.Capture;
                Menu(main.kompletacje, "muZakoncz");
                status = Value("SELECT status FROM dokumenty WHERE pid = @p0", zk);
                Menu(main.kompletacje, "muZakoncz");
                Menu(main.kompletacje, "muUsun");
                Call(main.kompletacje, "Back", null, null);
            });
            Call(main, "btKompletacja_Click", tile, EventArgs.Empty);

            Assert.False(held);
            Assert.Equal(true, status);
            Assert.Equal(new[] { "Kompletacja już zakończona", "Czy usunąć kompletację?" }, messages);
            Assert.Equal(0L, Value("SELECT COUNT(*) FROM dokumenty WHERE pid = @p0", zk));
            Assert.Equal(0L, Value("SELECT COUNT(*) FROM pozycje WHERE id = @p0", zk));
        }

        /// <summary>
        /// Each list's rows on a 640x480 screen (the 480 branch of ScaleUp): twice the 240x320 row,
        /// labels included, scaled once, and as tall as the list's template counts them. Mono's
        /// primary screen is given that size for the rows' making only.
        /// </summary>
        [Fact]
        public void Rows_ScaledOnceWithTheirListOnLargerScreen()
        {
            Start();
            var bounds = typeof(Screen).GetField("bounds", BindingFlags.NonPublic | BindingFlags.Instance);
            var real = bounds.GetValue(Screen.PrimaryScreen);
            var lists = new Func<ItemList>[] { () => new itemTowar(true), () => new itemDokument(true), () => new itemPozycjaDok(zk),
                () => new itemKompletacja(true), () => new itemPozycjaKomplet(zk), () => new itemOpakowania(zk), () => new itemKontrahent(true),
                () => new itemKompletWczytaj(true), () => new itemDokumWyslij(true), () => new itemKompletWyslij(true) };
            foreach (var make in lists)
            {
                ItemList small = make().listN(), list, row;
                bounds.SetValue(Screen.PrimaryScreen, new Rectangle(0, 0, 640, 480));
                try { list = make(); row = list.listN(); }
                finally { bounds.SetValue(Screen.PrimaryScreen, real); }

                string name = row.GetType().Name;
                Assert.True(2 * small.Height == row.Height, name);
                Assert.True(list.GetHeightItem() == row.Height, name);
                foreach (Control c in small.Controls)
                    Assert.True(new Rectangle(2 * c.Left, 2 * c.Top, 2 * c.Width, 2 * c.Height) == row.Controls[c.Name].Bounds, name + "." + c.Name);
            }
        }

        /// <summary>A row's label told of its new text (Mono repaints it from there), as a list scrolls.</summary>
        [Fact]
        public void RowLabel_NewTextThatFitsIsShown()
        {
            var label = new raldanex.myLabel { Width = 200 };
            bool shown = false;
            label.TextChanged += (s, e) => shown = true;
            label.Text = "D10";

            Assert.True(shown);
        }
    }
}
