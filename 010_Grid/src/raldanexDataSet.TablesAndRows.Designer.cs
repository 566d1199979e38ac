#pragma warning disable 1591

namespace Grid {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class raldanexDataSet : global::System.Data.DataSet {

        public delegate void dokumentyRowChangeEventHandler(object sender, dokumentyRowChangeEvent e);

        public delegate void jmRowChangeEventHandler(object sender, jmRowChangeEvent e);

        public delegate void konfigRowChangeEventHandler(object sender, konfigRowChangeEvent e);

        public delegate void kontrahenciRowChangeEventHandler(object sender, kontrahenciRowChangeEvent e);

        public delegate void mag_dokRowChangeEventHandler(object sender, mag_dokRowChangeEvent e);

        public delegate void magazynyRowChangeEventHandler(object sender, magazynyRowChangeEvent e);

        public delegate void opakowaniaRowChangeEventHandler(object sender, opakowaniaRowChangeEvent e);

        public delegate void pozycjeRowChangeEventHandler(object sender, pozycjeRowChangeEvent e);

        public delegate void tmp_bazyRowChangeEventHandler(object sender, tmp_bazyRowChangeEvent e);

        public delegate void towaryRowChangeEventHandler(object sender, towaryRowChangeEvent e);

        public delegate void typyRowChangeEventHandler(object sender, typyRowChangeEvent e);

        public delegate void wielokodyRowChangeEventHandler(object sender, wielokodyRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class jmDataTable : global::System.Data.TypedTableBase<jmRow> {

            private global::System.Data.DataColumn columnean;

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnmnoznik;

            private global::System.Data.DataColumn columnpid;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmDataTable() {
                this.TableName = "jm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal jmDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn eanColumn {
                get {
                    return this.columnean;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn mnoznikColumn {
                get {
                    return this.columnmnoznik;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRow this[int index] {
                get {
                    return ((jmRow)(this.Rows[index]));
                }
            }

            public event jmRowChangeEventHandler jmRowChanging;

            public event jmRowChangeEventHandler jmRowChanged;

            public event jmRowChangeEventHandler jmRowDeleting;

            public event jmRowChangeEventHandler jmRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddjmRow(jmRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRow AddjmRow(string ean, string nazwa, decimal mnoznik) {
                jmRow rowjmRow = ((jmRow)(this.NewRow()));
                rowjmRow.ItemArray = new object[] {
                        ean,
                        nazwa,
                        mnoznik,
                        null};
                this.Rows.Add(rowjmRow);
                return rowjmRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRow FindBypid(long pid) {
                return ((jmRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                jmDataTable cln = ((jmDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new jmDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnean = base.Columns["ean"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columnmnoznik = base.Columns["mnoznik"];
                this.columnpid = base.Columns["pid"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnean = new global::System.Data.DataColumn("ean", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnmnoznik = new global::System.Data.DataColumn("mnoznik", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmnoznik);
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRow NewjmRow() {
                return ((jmRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new jmRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(jmRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.jmRowChanged != null)) {
                    this.jmRowChanged(this, new jmRowChangeEvent(((jmRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.jmRowChanging != null)) {
                    this.jmRowChanging(this, new jmRowChangeEvent(((jmRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.jmRowDeleted != null)) {
                    this.jmRowDeleted(this, new jmRowChangeEvent(((jmRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.jmRowDeleting != null)) {
                    this.jmRowDeleting(this, new jmRowChangeEvent(((jmRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovejmRow(jmRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class konfigDataTable : global::System.Data.TypedTableBase<konfigRow> {

            private global::System.Data.DataColumn columnopcja;

            private global::System.Data.DataColumn columnwartosc;

            private global::System.Data.DataColumn columntyp;

            private global::System.Data.DataColumn columnpid;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigDataTable() {
                this.TableName = "konfig";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal konfigDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn opcjaColumn {
                get {
                    return this.columnopcja;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn wartoscColumn {
                get {
                    return this.columnwartosc;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typColumn {
                get {
                    return this.columntyp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRow this[int index] {
                get {
                    return ((konfigRow)(this.Rows[index]));
                }
            }

            public event konfigRowChangeEventHandler konfigRowChanging;

            public event konfigRowChangeEventHandler konfigRowChanged;

            public event konfigRowChangeEventHandler konfigRowDeleting;

            public event konfigRowChangeEventHandler konfigRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddkonfigRow(konfigRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRow AddkonfigRow(string opcja, string wartosc, string typ) {
                konfigRow rowkonfigRow = ((konfigRow)(this.NewRow()));
                rowkonfigRow.ItemArray = new object[] {
                        opcja,
                        wartosc,
                        typ,
                        null};
                this.Rows.Add(rowkonfigRow);
                return rowkonfigRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRow FindBypid(long pid) {
                return ((konfigRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                konfigDataTable cln = ((konfigDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new konfigDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnopcja = base.Columns["opcja"];
                this.columnwartosc = base.Columns["wartosc"];
                this.columntyp = base.Columns["typ"];
                this.columnpid = base.Columns["pid"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnopcja = new global::System.Data.DataColumn("opcja", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnopcja);
                this.columnwartosc = new global::System.Data.DataColumn("wartosc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnwartosc);
                this.columntyp = new global::System.Data.DataColumn("typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp);
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRow NewkonfigRow() {
                return ((konfigRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new konfigRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(konfigRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.konfigRowChanged != null)) {
                    this.konfigRowChanged(this, new konfigRowChangeEvent(((konfigRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.konfigRowChanging != null)) {
                    this.konfigRowChanging(this, new konfigRowChangeEvent(((konfigRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.konfigRowDeleted != null)) {
                    this.konfigRowDeleted(this, new konfigRowChangeEvent(((konfigRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.konfigRowDeleting != null)) {
                    this.konfigRowDeleting(this, new konfigRowChangeEvent(((konfigRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovekonfigRow(konfigRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class kontrahenciDataTable : global::System.Data.TypedTableBase<kontrahenciRow> {

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnnip;

            private global::System.Data.DataColumn columnpid;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciDataTable() {
                this.TableName = "kontrahenci";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal kontrahenciDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nipColumn {
                get {
                    return this.columnnip;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRow this[int index] {
                get {
                    return ((kontrahenciRow)(this.Rows[index]));
                }
            }

            public event kontrahenciRowChangeEventHandler kontrahenciRowChanging;

            public event kontrahenciRowChangeEventHandler kontrahenciRowChanged;

            public event kontrahenciRowChangeEventHandler kontrahenciRowDeleting;

            public event kontrahenciRowChangeEventHandler kontrahenciRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddkontrahenciRow(kontrahenciRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRow AddkontrahenciRow(string nazwa, string nip) {
                kontrahenciRow rowkontrahenciRow = ((kontrahenciRow)(this.NewRow()));
                rowkontrahenciRow.ItemArray = new object[] {
                        nazwa,
                        nip,
                        null};
                this.Rows.Add(rowkontrahenciRow);
                return rowkontrahenciRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRow FindBypid(long pid) {
                return ((kontrahenciRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                kontrahenciDataTable cln = ((kontrahenciDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new kontrahenciDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnnazwa = base.Columns["nazwa"];
                this.columnnip = base.Columns["nip"];
                this.columnpid = base.Columns["pid"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnnip = new global::System.Data.DataColumn("nip", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnip);
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRow NewkontrahenciRow() {
                return ((kontrahenciRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new kontrahenciRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(kontrahenciRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.kontrahenciRowChanged != null)) {
                    this.kontrahenciRowChanged(this, new kontrahenciRowChangeEvent(((kontrahenciRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.kontrahenciRowChanging != null)) {
                    this.kontrahenciRowChanging(this, new kontrahenciRowChangeEvent(((kontrahenciRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.kontrahenciRowDeleted != null)) {
                    this.kontrahenciRowDeleted(this, new kontrahenciRowChangeEvent(((kontrahenciRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.kontrahenciRowDeleting != null)) {
                    this.kontrahenciRowDeleting(this, new kontrahenciRowChangeEvent(((kontrahenciRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovekontrahenciRow(kontrahenciRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class mag_dokDataTable : global::System.Data.TypedTableBase<mag_dokRow> {

            private global::System.Data.DataColumn columntyp;

            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columnid_mag;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokDataTable() {
                this.TableName = "mag_dok";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal mag_dokDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typColumn {
                get {
                    return this.columntyp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn id_magColumn {
                get {
                    return this.columnid_mag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRow this[int index] {
                get {
                    return ((mag_dokRow)(this.Rows[index]));
                }
            }

            public event mag_dokRowChangeEventHandler mag_dokRowChanging;

            public event mag_dokRowChangeEventHandler mag_dokRowChanged;

            public event mag_dokRowChangeEventHandler mag_dokRowDeleting;

            public event mag_dokRowChangeEventHandler mag_dokRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addmag_dokRow(mag_dokRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRow Addmag_dokRow(string typ, int id_mag) {
                mag_dokRow rowmag_dokRow = ((mag_dokRow)(this.NewRow()));
                rowmag_dokRow.ItemArray = new object[] {
                        typ,
                        null,
                        id_mag};
                this.Rows.Add(rowmag_dokRow);
                return rowmag_dokRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRow FindBypid(long pid) {
                return ((mag_dokRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                mag_dokDataTable cln = ((mag_dokDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new mag_dokDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columntyp = base.Columns["typ"];
                this.columnpid = base.Columns["pid"];
                this.columnid_mag = base.Columns["id_mag"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columntyp = new global::System.Data.DataColumn("typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp);
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnid_mag = new global::System.Data.DataColumn("id_mag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_mag);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRow Newmag_dokRow() {
                return ((mag_dokRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new mag_dokRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(mag_dokRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.mag_dokRowChanged != null)) {
                    this.mag_dokRowChanged(this, new mag_dokRowChangeEvent(((mag_dokRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.mag_dokRowChanging != null)) {
                    this.mag_dokRowChanging(this, new mag_dokRowChangeEvent(((mag_dokRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.mag_dokRowDeleted != null)) {
                    this.mag_dokRowDeleted(this, new mag_dokRowChangeEvent(((mag_dokRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.mag_dokRowDeleting != null)) {
                    this.mag_dokRowDeleting(this, new mag_dokRowChangeEvent(((mag_dokRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removemag_dokRow(mag_dokRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tmp_bazyDataTable : global::System.Data.TypedTableBase<tmp_bazyRow> {

            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnile_poz;

            private global::System.Data.DataColumn columndata;

            private global::System.Data.DataColumn columnrodzaj;

            private global::System.Data.DataColumn columntyp;

            private global::System.Data.DataColumn columnpobrany;

            private global::System.Data.DataColumn columnid_server;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyDataTable() {
                this.TableName = "tmp_bazy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tmp_bazyDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ile_pozColumn {
                get {
                    return this.columnile_poz;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn dataColumn {
                get {
                    return this.columndata;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rodzajColumn {
                get {
                    return this.columnrodzaj;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typColumn {
                get {
                    return this.columntyp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pobranyColumn {
                get {
                    return this.columnpobrany;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn id_serverColumn {
                get {
                    return this.columnid_server;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRow this[int index] {
                get {
                    return ((tmp_bazyRow)(this.Rows[index]));
                }
            }

            public event tmp_bazyRowChangeEventHandler tmp_bazyRowChanging;

            public event tmp_bazyRowChangeEventHandler tmp_bazyRowChanged;

            public event tmp_bazyRowChangeEventHandler tmp_bazyRowDeleting;

            public event tmp_bazyRowChangeEventHandler tmp_bazyRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addtmp_bazyRow(tmp_bazyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRow Addtmp_bazyRow(string nazwa, int ile_poz, System.DateTime data, int rodzaj, string typ, bool pobrany, int id_server) {
                tmp_bazyRow rowtmp_bazyRow = ((tmp_bazyRow)(this.NewRow()));
                rowtmp_bazyRow.ItemArray = new object[] {
                        null,
                        nazwa,
                        ile_poz,
                        data,
                        rodzaj,
                        typ,
                        pobrany,
                        id_server};
                this.Rows.Add(rowtmp_bazyRow);
                return rowtmp_bazyRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRow FindBypid(long pid) {
                return ((tmp_bazyRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tmp_bazyDataTable cln = ((tmp_bazyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tmp_bazyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columnile_poz = base.Columns["ile_poz"];
                this.columndata = base.Columns["data"];
                this.columnrodzaj = base.Columns["rodzaj"];
                this.columntyp = base.Columns["typ"];
                this.columnpobrany = base.Columns["pobrany"];
                this.columnid_server = base.Columns["id_server"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnile_poz = new global::System.Data.DataColumn("ile_poz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnile_poz);
                this.columndata = new global::System.Data.DataColumn("data", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndata);
                this.columnrodzaj = new global::System.Data.DataColumn("rodzaj", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrodzaj);
                this.columntyp = new global::System.Data.DataColumn("typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp);
                this.columnpobrany = new global::System.Data.DataColumn("pobrany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpobrany);
                this.columnid_server = new global::System.Data.DataColumn("id_server", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_server);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnid_server.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRow Newtmp_bazyRow() {
                return ((tmp_bazyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tmp_bazyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tmp_bazyRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tmp_bazyRowChanged != null)) {
                    this.tmp_bazyRowChanged(this, new tmp_bazyRowChangeEvent(((tmp_bazyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tmp_bazyRowChanging != null)) {
                    this.tmp_bazyRowChanging(this, new tmp_bazyRowChangeEvent(((tmp_bazyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tmp_bazyRowDeleted != null)) {
                    this.tmp_bazyRowDeleted(this, new tmp_bazyRowChangeEvent(((tmp_bazyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tmp_bazyRowDeleting != null)) {
                    this.tmp_bazyRowDeleting(this, new tmp_bazyRowChangeEvent(((tmp_bazyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removetmp_bazyRow(tmp_bazyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class towaryDataTable : global::System.Data.TypedTableBase<towaryRow> {

            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnean;

            private global::System.Data.DataColumn columnilosc_skan;

            private global::System.Data.DataColumn columnilosc_gm;

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnpole1;

            private global::System.Data.DataColumn columnpole2;

            private global::System.Data.DataColumn columnpole3;

            private global::System.Data.DataColumn columncena;

            private global::System.Data.DataColumn columnstatus;

            private global::System.Data.DataColumn columnmnoznik;

            private global::System.Data.DataColumn columnjm;

            private global::System.Data.DataColumn columnsymbol;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryDataTable() {
                this.TableName = "towary";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal towaryDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn eanColumn {
                get {
                    return this.columnean;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ilosc_skanColumn {
                get {
                    return this.columnilosc_skan;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ilosc_gmColumn {
                get {
                    return this.columnilosc_gm;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pole1Column {
                get {
                    return this.columnpole1;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pole2Column {
                get {
                    return this.columnpole2;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pole3Column {
                get {
                    return this.columnpole3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn cenaColumn {
                get {
                    return this.columncena;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn statusColumn {
                get {
                    return this.columnstatus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn mnoznikColumn {
                get {
                    return this.columnmnoznik;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn jmColumn {
                get {
                    return this.columnjm;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn symbolColumn {
                get {
                    return this.columnsymbol;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRow this[int index] {
                get {
                    return ((towaryRow)(this.Rows[index]));
                }
            }

            public event towaryRowChangeEventHandler towaryRowChanging;

            public event towaryRowChangeEventHandler towaryRowChanged;

            public event towaryRowChangeEventHandler towaryRowDeleting;

            public event towaryRowChangeEventHandler towaryRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtowaryRow(towaryRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRow AddtowaryRow(string nazwa, string ean, decimal ilosc_skan, decimal ilosc_gm, int id, string pole1, string pole2, string pole3, decimal cena, int status, decimal mnoznik, string jm, string symbol) {
                towaryRow rowtowaryRow = ((towaryRow)(this.NewRow()));
                rowtowaryRow.ItemArray = new object[] {
                        null,
                        nazwa,
                        ean,
                        ilosc_skan,
                        ilosc_gm,
                        id,
                        pole1,
                        pole2,
                        pole3,
                        cena,
                        status,
                        mnoznik,
                        jm,
                        symbol};
                this.Rows.Add(rowtowaryRow);
                return rowtowaryRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRow FindBypid(long pid) {
                return ((towaryRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                towaryDataTable cln = ((towaryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new towaryDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columnean = base.Columns["ean"];
                this.columnilosc_skan = base.Columns["ilosc_skan"];
                this.columnilosc_gm = base.Columns["ilosc_gm"];
                this.columnid = base.Columns["id"];
                this.columnpole1 = base.Columns["pole1"];
                this.columnpole2 = base.Columns["pole2"];
                this.columnpole3 = base.Columns["pole3"];
                this.columncena = base.Columns["cena"];
                this.columnstatus = base.Columns["status"];
                this.columnmnoznik = base.Columns["mnoznik"];
                this.columnjm = base.Columns["jm"];
                this.columnsymbol = base.Columns["symbol"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnean = new global::System.Data.DataColumn("ean", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean);
                this.columnilosc_skan = new global::System.Data.DataColumn("ilosc_skan", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnilosc_skan);
                this.columnilosc_gm = new global::System.Data.DataColumn("ilosc_gm", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnilosc_gm);
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.columnpole1 = new global::System.Data.DataColumn("pole1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole1);
                this.columnpole2 = new global::System.Data.DataColumn("pole2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole2);
                this.columnpole3 = new global::System.Data.DataColumn("pole3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole3);
                this.columncena = new global::System.Data.DataColumn("cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncena);
                this.columnstatus = new global::System.Data.DataColumn("status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnstatus);
                this.columnmnoznik = new global::System.Data.DataColumn("mnoznik", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmnoznik);
                this.columnjm = new global::System.Data.DataColumn("jm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjm);
                this.columnsymbol = new global::System.Data.DataColumn("symbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsymbol);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnid.AllowDBNull = false;
                this.columnstatus.AllowDBNull = false;
                this.columnmnoznik.AllowDBNull = false;
                this.columnmnoznik.DefaultValue = ((decimal)(1m));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRow NewtowaryRow() {
                return ((towaryRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new towaryRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(towaryRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.towaryRowChanged != null)) {
                    this.towaryRowChanged(this, new towaryRowChangeEvent(((towaryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.towaryRowChanging != null)) {
                    this.towaryRowChanging(this, new towaryRowChangeEvent(((towaryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.towaryRowDeleted != null)) {
                    this.towaryRowDeleted(this, new towaryRowChangeEvent(((towaryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.towaryRowDeleting != null)) {
                    this.towaryRowDeleting(this, new towaryRowChangeEvent(((towaryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetowaryRow(towaryRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class typyDataTable : global::System.Data.TypedTableBase<typyRow> {

            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columntyp;

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnid;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyDataTable() {
                this.TableName = "typy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal typyDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typColumn {
                get {
                    return this.columntyp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRow this[int index] {
                get {
                    return ((typyRow)(this.Rows[index]));
                }
            }

            public event typyRowChangeEventHandler typyRowChanging;

            public event typyRowChangeEventHandler typyRowChanged;

            public event typyRowChangeEventHandler typyRowDeleting;

            public event typyRowChangeEventHandler typyRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtypyRow(typyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRow AddtypyRow(string typ, string nazwa, int id) {
                typyRow rowtypyRow = ((typyRow)(this.NewRow()));
                rowtypyRow.ItemArray = new object[] {
                        null,
                        typ,
                        nazwa,
                        id};
                this.Rows.Add(rowtypyRow);
                return rowtypyRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRow FindBypid(long pid) {
                return ((typyRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                typyDataTable cln = ((typyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new typyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columntyp = base.Columns["typ"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columnid = base.Columns["id"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columntyp = new global::System.Data.DataColumn("typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columntyp.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRow NewtypyRow() {
                return ((typyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new typyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(typyRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.typyRowChanged != null)) {
                    this.typyRowChanged(this, new typyRowChangeEvent(((typyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.typyRowChanging != null)) {
                    this.typyRowChanging(this, new typyRowChangeEvent(((typyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.typyRowDeleted != null)) {
                    this.typyRowDeleted(this, new typyRowChangeEvent(((typyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.typyRowDeleting != null)) {
                    this.typyRowDeleting(this, new typyRowChangeEvent(((typyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetypyRow(typyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class wielokodyDataTable : global::System.Data.TypedTableBase<wielokodyRow> {

            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columnean;

            private global::System.Data.DataColumn columnean_dod;

            private global::System.Data.DataColumn columnjm;

            private global::System.Data.DataColumn columnprzelicznik;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyDataTable() {
                this.TableName = "wielokody";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal wielokodyDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn eanColumn {
                get {
                    return this.columnean;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ean_dodColumn {
                get {
                    return this.columnean_dod;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn jmColumn {
                get {
                    return this.columnjm;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn przelicznikColumn {
                get {
                    return this.columnprzelicznik;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRow this[int index] {
                get {
                    return ((wielokodyRow)(this.Rows[index]));
                }
            }

            public event wielokodyRowChangeEventHandler wielokodyRowChanging;

            public event wielokodyRowChangeEventHandler wielokodyRowChanged;

            public event wielokodyRowChangeEventHandler wielokodyRowDeleting;

            public event wielokodyRowChangeEventHandler wielokodyRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddwielokodyRow(wielokodyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRow AddwielokodyRow(string ean, string ean_dod, string jm, decimal przelicznik) {
                wielokodyRow rowwielokodyRow = ((wielokodyRow)(this.NewRow()));
                rowwielokodyRow.ItemArray = new object[] {
                        null,
                        ean,
                        ean_dod,
                        jm,
                        przelicznik};
                this.Rows.Add(rowwielokodyRow);
                return rowwielokodyRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRow FindBypid(long pid) {
                return ((wielokodyRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                wielokodyDataTable cln = ((wielokodyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new wielokodyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columnean = base.Columns["ean"];
                this.columnean_dod = base.Columns["ean_dod"];
                this.columnjm = base.Columns["jm"];
                this.columnprzelicznik = base.Columns["przelicznik"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnean = new global::System.Data.DataColumn("ean", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean);
                this.columnean_dod = new global::System.Data.DataColumn("ean_dod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean_dod);
                this.columnjm = new global::System.Data.DataColumn("jm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjm);
                this.columnprzelicznik = new global::System.Data.DataColumn("przelicznik", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprzelicznik);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnean.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRow NewwielokodyRow() {
                return ((wielokodyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new wielokodyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(wielokodyRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.wielokodyRowChanged != null)) {
                    this.wielokodyRowChanged(this, new wielokodyRowChangeEvent(((wielokodyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.wielokodyRowChanging != null)) {
                    this.wielokodyRowChanging(this, new wielokodyRowChangeEvent(((wielokodyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.wielokodyRowDeleted != null)) {
                    this.wielokodyRowDeleted(this, new wielokodyRowChangeEvent(((wielokodyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.wielokodyRowDeleting != null)) {
                    this.wielokodyRowDeleting(this, new wielokodyRowChangeEvent(((wielokodyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovewielokodyRow(wielokodyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class magazynyDataTable : global::System.Data.TypedTableBase<magazynyRow> {

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnpid;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyDataTable() {
                this.TableName = "magazyny";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal magazynyDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nazwaColumn {
                get {
                    return this.columnnazwa;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pidColumn {
                get {
                    return this.columnpid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRow this[int index] {
                get {
                    return ((magazynyRow)(this.Rows[index]));
                }
            }

            public event magazynyRowChangeEventHandler bg;

            public event magazynyRowChangeEventHandler bh;

            public event magazynyRowChangeEventHandler bi;

            public event magazynyRowChangeEventHandler bj;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddmagazynyRow(magazynyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRow AddmagazynyRow(string nazwa, int id) {
                magazynyRow rowmagazynyRow = ((magazynyRow)(this.NewRow()));
                rowmagazynyRow.ItemArray = new object[] {
                        nazwa,
                        id,
                        null};
                this.Rows.Add(rowmagazynyRow);
                return rowmagazynyRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRow FindBypid(long pid) {
                return ((magazynyRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                magazynyDataTable cln = ((magazynyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new magazynyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnnazwa = base.Columns["nazwa"];
                this.columnid = base.Columns["id"];
                this.columnpid = base.Columns["pid"];
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class pozycjeDataTable : global::System.Data.TypedTableBase<pozycjeRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnean = new global::System.Data.DataColumn("ean", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean);
                this.columnilosc_skan = new global::System.Data.DataColumn("ilosc_skan", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnilosc_skan);
                this.columnilosc_gm = new global::System.Data.DataColumn("ilosc_gm", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnilosc_gm);
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.columnpole1 = new global::System.Data.DataColumn("pole1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole1);
                this.columnpole2 = new global::System.Data.DataColumn("pole2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole2);
                this.columnpole3 = new global::System.Data.DataColumn("pole3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpole3);
                this.columncena = new global::System.Data.DataColumn("cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncena);
                this.columnstatus = new global::System.Data.DataColumn("status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnstatus);
                this.columnmnoznik = new global::System.Data.DataColumn("mnoznik", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmnoznik);
                this.columnjm = new global::System.Data.DataColumn("jm", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnjm);
                this.columnsymbol = new global::System.Data.DataColumn("symbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsymbol);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnid.AllowDBNull = false;
                this.columnstatus.AllowDBNull = false;
                this.columnmnoznik.AllowDBNull = false;
                this.columnmnoznik.DefaultValue = ((decimal)(1m));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pozycjeRow NewpozycjeRow() {
                return ((pozycjeRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new pozycjeRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(pozycjeRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.pozycjeRowChanged != null)) {
                    this.pozycjeRowChanged(this, new pozycjeRowChangeEvent(((pozycjeRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.pozycjeRowChanging != null)) {
                    this.pozycjeRowChanging(this, new pozycjeRowChangeEvent(((pozycjeRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.pozycjeRowDeleted != null)) {
                    this.pozycjeRowDeleted(this, new pozycjeRowChangeEvent(((pozycjeRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.pozycjeRowDeleting != null)) {
                    this.pozycjeRowDeleting(this, new pozycjeRowChangeEvent(((pozycjeRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovepozycjeRow(pozycjeRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dokumentyRow : global::System.Data.DataRow {

            private dokumentyDataTable tabledokumenty;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dokumentyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledokumenty = ((dokumentyDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tabledokumenty.pidColumn]));
                }
                set {
                    this[this.tabledokumenty.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    return ((string)(this[this.tabledokumenty.nazwaColumn]));
                }
                set {
                    this[this.tabledokumenty.nazwaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string typ {
                get {
                    try {
                        return ((string)(this[this.tabledokumenty.typColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'dokumenty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledokumenty.typColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_kontrahe {
                get {
                    try {
                        return ((int)(this[this.tabledokumenty.id_kontraheColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_kontrahe\' in table \'dokumenty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledokumenty.id_kontraheColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int rodzaj {
                get {
                    return ((int)(this[this.tabledokumenty.rodzajColumn]));
                }
                set {
                    this[this.tabledokumenty.rodzajColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledokumenty.dataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data\' in table \'dokumenty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledokumenty.dataColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_server {
                get {
                    return ((int)(this[this.tabledokumenty.id_serverColumn]));
                }
                set {
                    this[this.tabledokumenty.id_serverColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool status {
                get {
                    return ((bool)(this[this.tabledokumenty.statusColumn]));
                }
                set {
                    this[this.tabledokumenty.statusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_mag {
                get {
                    try {
                        return ((int)(this[this.tabledokumenty.id_magColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_mag\' in table \'dokumenty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledokumenty.id_magColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstypNull() {
                return this.IsNull(this.tabledokumenty.typColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettypNull() {
                this[this.tabledokumenty.typColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_kontraheNull() {
                return this.IsNull(this.tabledokumenty.id_kontraheColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_kontraheNull() {
                this[this.tabledokumenty.id_kontraheColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdataNull() {
                return this.IsNull(this.tabledokumenty.dataColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdataNull() {
                this[this.tabledokumenty.dataColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_magNull() {
                return this.IsNull(this.tabledokumenty.id_magColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_magNull() {
                this[this.tabledokumenty.id_magColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class jmRow : global::System.Data.DataRow {

            private jmDataTable tablejm;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal jmRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablejm = ((jmDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    try {
                        return ((string)(this[this.tablejm.eanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean\' in table \'jm\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablejm.eanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tablejm.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'jm\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablejm.nazwaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal mnoznik {
                get {
                    try {
                        return ((decimal)(this[this.tablejm.mnoznikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'mnoznik\' in table \'jm\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablejm.mnoznikColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablejm.pidColumn]));
                }
                set {
                    this[this.tablejm.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IseanNull() {
                return this.IsNull(this.tablejm.eanColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SeteanNull() {
                this[this.tablejm.eanColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tablejm.nazwaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tablejm.nazwaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmnoznikNull() {
                return this.IsNull(this.tablejm.mnoznikColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmnoznikNull() {
                this[this.tablejm.mnoznikColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class konfigRow : global::System.Data.DataRow {

            private konfigDataTable tablekonfig;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal konfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablekonfig = ((konfigDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string opcja {
                get {
                    try {
                        return ((string)(this[this.tablekonfig.opcjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'opcja\' in table \'konfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablekonfig.opcjaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string wartosc {
                get {
                    try {
                        return ((string)(this[this.tablekonfig.wartoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wartosc\' in table \'konfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablekonfig.wartoscColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string typ {
                get {
                    try {
                        return ((string)(this[this.tablekonfig.typColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'konfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablekonfig.typColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablekonfig.pidColumn]));
                }
                set {
                    this[this.tablekonfig.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopcjaNull() {
                return this.IsNull(this.tablekonfig.opcjaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopcjaNull() {
                this[this.tablekonfig.opcjaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswartoscNull() {
                return this.IsNull(this.tablekonfig.wartoscColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwartoscNull() {
                this[this.tablekonfig.wartoscColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstypNull() {
                return this.IsNull(this.tablekonfig.typColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettypNull() {
                this[this.tablekonfig.typColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class kontrahenciRow : global::System.Data.DataRow {

            private kontrahenciDataTable tablekontrahenci;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal kontrahenciRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablekontrahenci = ((kontrahenciDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tablekontrahenci.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'kontrahenci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablekontrahenci.nazwaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nip {
                get {
                    try {
                        return ((string)(this[this.tablekontrahenci.nipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nip\' in table \'kontrahenci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablekontrahenci.nipColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablekontrahenci.pidColumn]));
                }
                set {
                    this[this.tablekontrahenci.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tablekontrahenci.nazwaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tablekontrahenci.nazwaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnipNull() {
                return this.IsNull(this.tablekontrahenci.nipColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnipNull() {
                this[this.tablekontrahenci.nipColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class mag_dokRow : global::System.Data.DataRow {

            private mag_dokDataTable tablemag_dok;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal mag_dokRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablemag_dok = ((mag_dokDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string typ {
                get {
                    try {
                        return ((string)(this[this.tablemag_dok.typColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'mag_dok\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablemag_dok.typColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablemag_dok.pidColumn]));
                }
                set {
                    this[this.tablemag_dok.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_mag {
                get {
                    try {
                        return ((int)(this[this.tablemag_dok.id_magColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id_mag\' in table \'mag_dok\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablemag_dok.id_magColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstypNull() {
                return this.IsNull(this.tablemag_dok.typColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettypNull() {
                this[this.tablemag_dok.typColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isid_magNull() {
                return this.IsNull(this.tablemag_dok.id_magColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setid_magNull() {
                this[this.tablemag_dok.id_magColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class magazynyRow : global::System.Data.DataRow {

            private magazynyDataTable tablemagazyny;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal magazynyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablemagazyny = ((magazynyDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tablemagazyny.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'magazyny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablemagazyny.nazwaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    try {
                        return ((int)(this[this.tablemagazyny.idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id\' in table \'magazyny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablemagazyny.idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablemagazyny.pidColumn]));
                }
                set {
                    this[this.tablemagazyny.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tablemagazyny.nazwaColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tablemagazyny.nazwaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsidNull() {
                return this.IsNull(this.tablemagazyny.idColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetidNull() {
                this[this.tablemagazyny.idColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class opakowaniaRow : global::System.Data.DataRow {

            private opakowaniaDataTable tableopakowania;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal opakowaniaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableopakowania = ((opakowaniaDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tableopakowania.pidColumn]));
                }
                set {
                    this[this.tableopakowania.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    try {
                        return ((string)(this[this.tableopakowania.eanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean\' in table \'opakowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableopakowania.eanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pid_dok {
                get {
                    return ((int)(this[this.tableopakowania.pid_dokColumn]));
                }
                set {
                    this[this.tableopakowania.pid_dokColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IseanNull() {
                return this.IsNull(this.tableopakowania.eanColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SeteanNull() {
                this[this.tableopakowania.eanColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class pozycjeRow : global::System.Data.DataRow {

            private pozycjeDataTable tablepozycje;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal pozycjeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablepozycje = ((pozycjeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablepozycje.pidColumn]));
                }
                set {
                    this[this.tablepozycje.pidColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.nazwaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.eanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.eanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ilosc_skan {
                get {
                    try {
                        return ((decimal)(this[this.tablepozycje.ilosc_skanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc_skan\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.ilosc_skanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ilosc_gm {
                get {
                    try {
                        return ((decimal)(this[this.tablepozycje.ilosc_gmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc_gm\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.ilosc_gmColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tablepozycje.idColumn]));
                }
                set {
                    this[this.tablepozycje.idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole1 {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.pole1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole1\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.pole1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole2 {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.pole2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole2\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.pole2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole3 {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.pole3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole3\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.pole3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal cena {
                get {
                    try {
                        return ((decimal)(this[this.tablepozycje.cenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.cenaColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int status {
                get {
                    return ((int)(this[this.tablepozycje.statusColumn]));
                }
                set {
                    this[this.tablepozycje.statusColumn] = value;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public class tmp_bazyRowChangeEvent : global::System.EventArgs {

            private tmp_bazyRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRowChangeEvent(tmp_bazyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tmp_bazyRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public class towaryRowChangeEvent : global::System.EventArgs {

            private towaryRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRowChangeEvent(towaryRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public towaryRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public class typyRowChangeEvent : global::System.EventArgs {

            private typyRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRowChangeEvent(typyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public typyRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public class wielokodyRowChangeEvent : global::System.EventArgs {

            private wielokodyRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRowChangeEvent(wielokodyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public wielokodyRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
