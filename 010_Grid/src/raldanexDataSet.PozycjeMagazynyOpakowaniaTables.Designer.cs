#pragma warning disable 1591

namespace Grid {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class raldanexDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class pozycjeDataTable : global::System.Data.TypedTableBase<pozycjeRow> {
            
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
            public pozycjeDataTable() {
                this.TableName = "pozycje";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal pozycjeDataTable(global::System.Data.DataTable table) {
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
            public pozycjeRow this[int index] {
                get {
                    return ((pozycjeRow)(this.Rows[index]));
                }
            }
            
            public event pozycjeRowChangeEventHandler pozycjeRowChanging;
            
            public event pozycjeRowChangeEventHandler pozycjeRowChanged;
            
            public event pozycjeRowChangeEventHandler pozycjeRowDeleting;
            
            public event pozycjeRowChangeEventHandler pozycjeRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddpozycjeRow(pozycjeRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pozycjeRow AddpozycjeRow(string nazwa, string ean, decimal ilosc_skan, decimal ilosc_gm, int id, string pole1, string pole2, string pole3, decimal cena, int status, decimal mnoznik, string jm, string symbol) {
                pozycjeRow rowpozycjeRow = ((pozycjeRow)(this.NewRow()));
                rowpozycjeRow.ItemArray = new object[] {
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
                this.Rows.Add(rowpozycjeRow);
                return rowpozycjeRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pozycjeRow FindBypid(long pid) {
                return ((pozycjeRow)(this.Rows.Find(new object[] {
                            pid})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                pozycjeDataTable cln = ((pozycjeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new pozycjeDataTable();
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
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class magazynyDataTable : global::System.Data.TypedTableBase<magazynyRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnnazwa = new global::System.Data.DataColumn("nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnazwa);
                this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnid);
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnnazwa.MaxLength = 100;
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRow NewmagazynyRow() {
                return ((magazynyRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new magazynyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(magazynyRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.bh != null)) {
                    this.bh(this, new magazynyRowChangeEvent(((magazynyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bg != null)) {
                    this.bg(this, new magazynyRowChangeEvent(((magazynyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bj != null)) {
                    this.bj(this, new magazynyRowChangeEvent(((magazynyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bi != null)) {
                    this.bi(this, new magazynyRowChangeEvent(((magazynyRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovemagazynyRow(magazynyRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType tableType = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence items = new global::System.Xml.Schema.XmlSchemaSequence();
                raldanexDataSet dataSet = new raldanexDataSet();
                global::System.Xml.Schema.XmlSchemaAny schemaElements = new global::System.Xml.Schema.XmlSchemaAny();
                schemaElements.Namespace = "http://www.w3.org/2001/XMLSchema";
                schemaElements.MinOccurs = 0m;
                schemaElements.MaxOccurs = decimal.MaxValue;
                schemaElements.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                items.Items.Add(schemaElements);
                global::System.Xml.Schema.XmlSchemaAny diffgramElements = new global::System.Xml.Schema.XmlSchemaAny();
                diffgramElements.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                diffgramElements.MinOccurs = 1m;
                diffgramElements.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                items.Items.Add(diffgramElements);
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = dataSet.Namespace;
                tableType.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute typeNameAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                typeNameAttribute.Name = "tableTypeName";
                typeNameAttribute.FixedValue = "magazynyDataTable";
                tableType.Attributes.Add(typeNameAttribute);
                tableType.Particle = items;
                global::System.Xml.Schema.XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
                if (xs.Contains(dataSetSchema.TargetNamespace)) {
                    using (global::System.IO.MemoryStream ownBytes = new global::System.IO.MemoryStream())
                    using (global::System.IO.MemoryStream otherBytes = new global::System.IO.MemoryStream()) {
                        dataSetSchema.Write(ownBytes);
                        foreach (global::System.Xml.Schema.XmlSchema known in xs.Schemas(dataSetSchema.TargetNamespace)) {
                            otherBytes.SetLength(0);
                            known.Write(otherBytes);
                            if (ownBytes.Length != otherBytes.Length) {
                                continue;
                            }
                            ownBytes.Position = 0;
                            otherBytes.Position = 0;
                            while (ownBytes.Position != ownBytes.Length && ownBytes.ReadByte() == otherBytes.ReadByte()) {
                            }
                            if (ownBytes.Position == ownBytes.Length) {
                                return tableType;
                            }
                        }
                    }
                }
                xs.Add(dataSetSchema);
                return tableType;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class opakowaniaDataTable : global::System.Data.TypedTableBase<opakowaniaRow> {
            
            private global::System.Data.DataColumn columnpid;
            
            private global::System.Data.DataColumn columnean;
            
            private global::System.Data.DataColumn columnpid_dok;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaDataTable() {
                this.TableName = "opakowania";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal opakowaniaDataTable(global::System.Data.DataTable table) {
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
            public global::System.Data.DataColumn pid_dokColumn {
                get {
                    return this.columnpid_dok;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRow this[int index] {
                get {
                    return ((opakowaniaRow)(this.Rows[index]));
                }
            }
            
            public event opakowaniaRowChangeEventHandler opakowaniaRowChanging;
            
            public event opakowaniaRowChangeEventHandler opakowaniaRowChanged;
            
            public event opakowaniaRowChangeEventHandler opakowaniaRowDeleting;
            
            public event opakowaniaRowChangeEventHandler opakowaniaRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddopakowaniaRow(opakowaniaRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRow AddopakowaniaRow(string ean, int pid_dok) {
                opakowaniaRow rowopakowaniaRow = ((opakowaniaRow)(this.NewRow()));
                rowopakowaniaRow.ItemArray = new object[] {
                        null,
                        ean,
                        pid_dok};
                this.Rows.Add(rowopakowaniaRow);
                return rowopakowaniaRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRow FindBypid(long pid) {
                return ((opakowaniaRow)(this.Rows.Find(new object[] {
                            pid})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                opakowaniaDataTable cln = ((opakowaniaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new opakowaniaDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpid = base.Columns["pid"];
                this.columnean = base.Columns["ean"];
                this.columnpid_dok = base.Columns["pid_dok"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpid = new global::System.Data.DataColumn("pid", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid);
                this.columnean = new global::System.Data.DataColumn("ean", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnean);
                this.columnpid_dok = new global::System.Data.DataColumn("pid_dok", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpid_dok);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpid}, true));
                this.columnpid.AutoIncrement = true;
                this.columnpid.AutoIncrementSeed = -1;
                this.columnpid.AutoIncrementStep = -1;
                this.columnpid.AllowDBNull = false;
                this.columnpid.Unique = true;
                this.columnean.MaxLength = 50;
                this.columnpid_dok.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRow NewopakowaniaRow() {
                return ((opakowaniaRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new opakowaniaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(opakowaniaRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.opakowaniaRowChanged != null)) {
                    this.opakowaniaRowChanged(this, new opakowaniaRowChangeEvent(((opakowaniaRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.opakowaniaRowChanging != null)) {
                    this.opakowaniaRowChanging(this, new opakowaniaRowChangeEvent(((opakowaniaRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.opakowaniaRowDeleted != null)) {
                    this.opakowaniaRowDeleted(this, new opakowaniaRowChangeEvent(((opakowaniaRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.opakowaniaRowDeleting != null)) {
                    this.opakowaniaRowDeleting(this, new opakowaniaRowChangeEvent(((opakowaniaRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveopakowaniaRow(opakowaniaRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType tableType = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence items = new global::System.Xml.Schema.XmlSchemaSequence();
                raldanexDataSet dataSet = new raldanexDataSet();
                global::System.Xml.Schema.XmlSchemaAny schemaElements = new global::System.Xml.Schema.XmlSchemaAny();
                schemaElements.Namespace = "http://www.w3.org/2001/XMLSchema";
                schemaElements.MinOccurs = 0m;
                schemaElements.MaxOccurs = decimal.MaxValue;
                schemaElements.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                items.Items.Add(schemaElements);
                global::System.Xml.Schema.XmlSchemaAny diffgramElements = new global::System.Xml.Schema.XmlSchemaAny();
                diffgramElements.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                diffgramElements.MinOccurs = 1m;
                diffgramElements.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                items.Items.Add(diffgramElements);
                global::System.Xml.Schema.XmlSchemaAttribute namespaceAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = dataSet.Namespace;
                tableType.Attributes.Add(namespaceAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute typeNameAttribute = new global::System.Xml.Schema.XmlSchemaAttribute();
                typeNameAttribute.Name = "tableTypeName";
                typeNameAttribute.FixedValue = "opakowaniaDataTable";
                tableType.Attributes.Add(typeNameAttribute);
                tableType.Particle = items;
                global::System.Xml.Schema.XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
                if (xs.Contains(dataSetSchema.TargetNamespace)) {
                    using (global::System.IO.MemoryStream ownBytes = new global::System.IO.MemoryStream())
                    using (global::System.IO.MemoryStream otherBytes = new global::System.IO.MemoryStream()) {
                        dataSetSchema.Write(ownBytes);
                        foreach (global::System.Xml.Schema.XmlSchema known in xs.Schemas(dataSetSchema.TargetNamespace)) {
                            otherBytes.SetLength(0);
                            known.Write(otherBytes);
                            if (ownBytes.Length != otherBytes.Length) {
                                continue;
                            }
                            ownBytes.Position = 0;
                            otherBytes.Position = 0;
                            while (ownBytes.Position != ownBytes.Length && ownBytes.ReadByte() == otherBytes.ReadByte()) {
                            }
                            if (ownBytes.Position == ownBytes.Length) {
                                return tableType;
                            }
                        }
                    }
                }
                xs.Add(dataSetSchema);
                return tableType;
            }
        }
    }
}

#pragma warning restore 1591
