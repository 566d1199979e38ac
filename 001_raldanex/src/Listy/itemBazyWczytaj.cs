using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace raldanex.Listy
{
    /// <summary>
    /// Row of the article lists to receive (tmp_bazy, as the server sent them): all but the
    /// picking orders, or with tylkoKontrahenci only the contractors record (kind 5).
    /// </summary>
    public class itemBazyWczytaj : itemKompletWczytaj
    {
        bool tylkoKontrahenci;

        public itemBazyWczytaj(bool tylkoKontrahenci) : base(true)
        {
            this.tylkoKontrahenci = tylkoKontrahenci;
        }

        public override IEnumerable<DataRow> InDB()
        {
            return db.raldanex.tmp_bazy.Where(r => tylkoKontrahenci ? r.rodzaj == 5 : r.rodzaj != 3).OrderBy(r => r.pid).ToArray();
        }
    }
}
