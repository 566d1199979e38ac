namespace Grid {
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("raldanexDataSet")]
    public partial class raldanexDataSet : global::System.Data.DataSet {
        private dokumentyDataTable tabledokumenty;

        private jmDataTable tablejm;

        private konfigDataTable tablekonfig;

        private kontrahenciDataTable tablekontrahenci;

        private mag_dokDataTable tablemag_dok;

        private magazynyDataTable tablemagazyny;

        private opakowaniaDataTable tableopakowania;

        private pozycjeDataTable tablepozycje;

        private tmp_bazyDataTable tabletmp_bazy;

        private towaryDataTable tabletowary;

        private typyDataTable tabletypy;

        private wielokodyDataTable tablewielokody;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public raldanexDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public dokumentyDataTable dokumenty {
            get {
                return this.tabledokumenty;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public jmDataTable jm {
            get {
                return this.tablejm;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public konfigDataTable konfig {
            get {
                return this.tablekonfig;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public kontrahenciDataTable kontrahenci {
            get {
                return this.tablekontrahenci;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public mag_dokDataTable mag_dok {
            get {
                return this.tablemag_dok;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public magazynyDataTable magazyny {
            get {
                return this.tablemagazyny;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public opakowaniaDataTable opakowania {
            get {
                return this.tableopakowania;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public pozycjeDataTable pozycje {
            get {
                return this.tablepozycje;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public tmp_bazyDataTable tmp_bazy {
            get {
                return this.tabletmp_bazy;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public towaryDataTable towary {
            get {
                return this.tabletowary;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public typyDataTable typy {
            get {
                return this.tabletypy;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public wielokodyDataTable wielokody {
            get {
                return this.tablewielokody;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            raldanexDataSet cln = ((raldanexDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["dokumenty"] != null)) {
                    base.Tables.Add(new dokumentyDataTable(ds.Tables["dokumenty"]));
                }
                if ((ds.Tables["jm"] != null)) {
                    base.Tables.Add(new jmDataTable(ds.Tables["jm"]));
                }
                if ((ds.Tables["konfig"] != null)) {
                    base.Tables.Add(new konfigDataTable(ds.Tables["konfig"]));
                }
                if ((ds.Tables["kontrahenci"] != null)) {
                    base.Tables.Add(new kontrahenciDataTable(ds.Tables["kontrahenci"]));
                }
                if ((ds.Tables["mag_dok"] != null)) {
                    base.Tables.Add(new mag_dokDataTable(ds.Tables["mag_dok"]));
                }
                if ((ds.Tables["magazyny"] != null)) {
                    base.Tables.Add(new magazynyDataTable(ds.Tables["magazyny"]));
                }
                if ((ds.Tables["opakowania"] != null)) {
                    base.Tables.Add(new opakowaniaDataTable(ds.Tables["opakowania"]));
                }
                if ((ds.Tables["pozycje"] != null)) {
                    base.Tables.Add(new pozycjeDataTable(ds.Tables["pozycje"]));
                }
                if ((ds.Tables["tmp_bazy"] != null)) {
                    base.Tables.Add(new tmp_bazyDataTable(ds.Tables["tmp_bazy"]));
                }
                if ((ds.Tables["towary"] != null)) {
                    base.Tables.Add(new towaryDataTable(ds.Tables["towary"]));
                }
                if ((ds.Tables["typy"] != null)) {
                    base.Tables.Add(new typyDataTable(ds.Tables["typy"]));
                }
                if ((ds.Tables["wielokody"] != null)) {
                    base.Tables.Add(new wielokodyDataTable(ds.Tables["wielokody"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tabledokumenty = ((dokumentyDataTable)(base.Tables["dokumenty"]));
            if ((initTable == true)) {
                if ((this.tabledokumenty != null)) {
                    this.tabledokumenty.InitVars();
                }
            }
            this.tablejm = ((jmDataTable)(base.Tables["jm"]));
            if ((initTable == true)) {
                if ((this.tablejm != null)) {
                    this.tablejm.InitVars();
                }
            }
            this.tablekonfig = ((konfigDataTable)(base.Tables["konfig"]));
            if ((initTable == true)) {
                if ((this.tablekonfig != null)) {
                    this.tablekonfig.InitVars();
                }
            }
            this.tablekontrahenci = ((kontrahenciDataTable)(base.Tables["kontrahenci"]));
            if ((initTable == true)) {
                if ((this.tablekontrahenci != null)) {
                    this.tablekontrahenci.InitVars();
                }
            }
            this.tablemag_dok = ((mag_dokDataTable)(base.Tables["mag_dok"]));
            if ((initTable == true)) {
                if ((this.tablemag_dok != null)) {
                    this.tablemag_dok.InitVars();
                }
            }
            this.tablemagazyny = ((magazynyDataTable)(base.Tables["magazyny"]));
            if ((initTable == true)) {
                if ((this.tablemagazyny != null)) {
                    this.tablemagazyny.InitVars();
                }
            }
            this.tableopakowania = ((opakowaniaDataTable)(base.Tables["opakowania"]));
            if ((initTable == true)) {
                if ((this.tableopakowania != null)) {
                    this.tableopakowania.InitVars();
                }
            }
            this.tablepozycje = ((pozycjeDataTable)(base.Tables["pozycje"]));
            if ((initTable == true)) {
                if ((this.tablepozycje != null)) {
                    this.tablepozycje.InitVars();
                }
            }
            this.tabletmp_bazy = ((tmp_bazyDataTable)(base.Tables["tmp_bazy"]));
            if ((initTable == true)) {
                if ((this.tabletmp_bazy != null)) {
                    this.tabletmp_bazy.InitVars();
                }
            }
            this.tabletowary = ((towaryDataTable)(base.Tables["towary"]));
            if ((initTable == true)) {
                if ((this.tabletowary != null)) {
                    this.tabletowary.InitVars();
                }
            }
            this.tabletypy = ((typyDataTable)(base.Tables["typy"]));
            if ((initTable == true)) {
                if ((this.tabletypy != null)) {
                    this.tabletypy.InitVars();
                }
            }
            this.tablewielokody = ((wielokodyDataTable)(base.Tables["wielokody"]));
            if ((initTable == true)) {
                if ((this.tablewielokody != null)) {
                    this.tablewielokody.InitVars();
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "raldanexDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/raldanexDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabledokumenty = new dokumentyDataTable();
            base.Tables.Add(this.tabledokumenty);
            this.tablejm = new jmDataTable();
            base.Tables.Add(this.tablejm);
            this.tablekonfig = new konfigDataTable();
            base.Tables.Add(this.tablekonfig);
            this.tablekontrahenci = new kontrahenciDataTable();
            base.Tables.Add(this.tablekontrahenci);
            this.tablemag_dok = new mag_dokDataTable();
            base.Tables.Add(this.tablemag_dok);
            this.tablemagazyny = new magazynyDataTable();
            base.Tables.Add(this.tablemagazyny);
            this.tableopakowania = new opakowaniaDataTable();
            base.Tables.Add(this.tableopakowania);
            this.tablepozycje = new pozycjeDataTable();
            base.Tables.Add(this.tablepozycje);
            this.tabletmp_bazy = new tmp_bazyDataTable();
            base.Tables.Add(this.tabletmp_bazy);
            this.tabletowary = new towaryDataTable();
            base.Tables.Add(this.tabletowary);
            this.tabletypy = new typyDataTable();
            base.Tables.Add(this.tabletypy);
            this.tablewielokody = new wielokodyDataTable();
            base.Tables.Add(this.tablewielokody);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedokumenty() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializejm() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializekonfig() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializekontrahenci() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializemag_dok() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializemagazyny() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeopakowania() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializepozycje() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetmp_bazy() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetowary() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetypy() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializewielokody() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            raldanexDataSet ds = new raldanexDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class dokumentyDataTable : global::System.Data.TypedTableBase<dokumentyRow> {
            private global::System.Data.DataColumn columnpid;

            private global::System.Data.DataColumn columnnazwa;

            private global::System.Data.DataColumn columntyp;

            private global::System.Data.DataColumn columnid_kontrahe;

            private global::System.Data.DataColumn columnrodzaj;

            private global::System.Data.DataColumn columndata;

            private global::System.Data.DataColumn columnid_server;

            private global::System.Data.DataColumn columnstatus;

            private global::System.Data.DataColumn columnid_mag;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyDataTable() {
                this.TableName = "dokumenty";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dokumentyDataTable(global::System.Data.DataTable table) {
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
            public global::System.Data.DataColumn typColumn {
                get {
                    return this.columntyp;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn id_kontraheColumn {
                get {
                    return this.columnid_kontrahe;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rodzajColumn {
                get {
                    return this.columnrodzaj;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn dataColumn {
                get {
                    return this.columndata;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn id_serverColumn {
                get {
                    return this.columnid_server;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn statusColumn {
                get {
                    return this.columnstatus;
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
            public dokumentyRow this[int index] {
                get {
                    return ((dokumentyRow)(this.Rows[index]));
                }
            }

            public event dokumentyRowChangeEventHandler dokumentyRowChanging;

            public event dokumentyRowChangeEventHandler dokumentyRowChanged;

            public event dokumentyRowChangeEventHandler dokumentyRowDeleting;

            public event dokumentyRowChangeEventHandler dokumentyRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AdddokumentyRow(dokumentyRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyRow AdddokumentyRow(string nazwa, string typ, int id_kontrahe, int rodzaj, System.DateTime data, int id_server, bool status, int id_mag) {
                dokumentyRow rowdokumentyRow = ((dokumentyRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        nazwa,
                        typ,
                        id_kontrahe,
                        rodzaj,
                        data,
                        id_server,
                        status,
                        id_mag};
                rowdokumentyRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowdokumentyRow);
                return rowdokumentyRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyRow FindBypid(long pid) {
                return ((dokumentyRow)(this.Rows.Find(new object[] {
                            pid})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                dokumentyDataTable cln = ((dokumentyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new dokumentyDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columnnazwa = base.Columns["nazwa"];
                this.columntyp = base.Columns["typ"];
                this.columnid_kontrahe = base.Columns["id_kontrahe"];
                this.columnrodzaj = base.Columns["rodzaj"];
                this.columndata = base.Columns["data"];
                this.columnid_server = base.Columns["id_server"];
                this.columnstatus = base.Columns["status"];
                this.columnid_mag = base.Columns["id_mag"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columntyp = new global::System.Data.DataColumn("typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntyp);
                this.columnid_kontrahe = new global::System.Data.DataColumn("id_kontrahe", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_kontrahe);
                this.columnrodzaj = new global::System.Data.DataColumn("rodzaj", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrodzaj);
                this.columndata = new global::System.Data.DataColumn("data", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndata);
                this.columnid_server = new global::System.Data.DataColumn("id_server", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_server);
                this.columnstatus = new global::System.Data.DataColumn("status", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnstatus);
                this.columnid_mag = new global::System.Data.DataColumn("id_mag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid_mag);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnnazwa.AllowDBNull = false;
                this.columnnazwa.MaxLength = 50;
                this.columntyp.MaxLength = 10;
                this.columnrodzaj.AllowDBNull = false;
                this.columnid_server.AllowDBNull = false;
                this.columnstatus.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyRow NewdokumentyRow() {
                return ((dokumentyRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new dokumentyRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(dokumentyRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.dokumentyRowChanged != null)) {
                    this.dokumentyRowChanged(this, new dokumentyRowChangeEvent(((dokumentyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.dokumentyRowChanging != null)) {
                    this.dokumentyRowChanging(this, new dokumentyRowChangeEvent(((dokumentyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.dokumentyRowDeleted != null)) {
                    this.dokumentyRowDeleted(this, new dokumentyRowChangeEvent(((dokumentyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.dokumentyRowDeleting != null)) {
                    this.dokumentyRowDeleting(this, new dokumentyRowChangeEvent(((dokumentyRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovedokumentyRow(dokumentyRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
