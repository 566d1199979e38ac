using System;
using System.Linq;
using System.Windows.Forms;
using raldanex.Listy;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>The picking orders list's menu, and the list rows on a larger screen.</summary>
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
            When(() => main.kompletacje.Visible, () =>
            {
                Menu(main.kompletacje, "muZakoncz");
                status = Value("SELECT status FROM dokumenty WHERE pid = @p0", zk);
                Menu(main.kompletacje, "muZakoncz");
                Menu(main.kompletacje, "muUsun");
                Call(main.kompletacje, "Back", null, null);
            });
            Call(main, "btKompletacja_Click", null, null);

            Assert.Equal(true, status);
            Assert.Equal(new[] { "Kompletacja już zakończona", "Czy usunąć kompletację?" }, messages);
            Assert.Equal(0L, Value("SELECT COUNT(*) FROM dokumenty WHERE pid = @p0", zk));
            Assert.Equal(0L, Value("SELECT COUNT(*) FROM pozycje WHERE id = @p0", zk));
        }
    }
}
