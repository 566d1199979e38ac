namespace Grid {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class raldanexDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class pozycjeRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal mnoznik {
                get {
                    return ((decimal)(this[this.tablepozycje.mnoznikColumn]));
                }
                set {
                    this[this.tablepozycje.mnoznikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string symbol {
                get {
                    try {
                        return ((string)(this[this.tablepozycje.symbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'symbol\' in table \'pozycje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepozycje.symbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tablepozycje.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tablepozycje.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IseanNull() {
                return this.IsNull(this.tablepozycje.eanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SeteanNull() {
                this[this.tablepozycje.eanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isilosc_skanNull() {
                return this.IsNull(this.tablepozycje.ilosc_skanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setilosc_skanNull() {
                this[this.tablepozycje.ilosc_skanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isilosc_gmNull() {
                return this.IsNull(this.tablepozycje.ilosc_gmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setilosc_gmNull() {
                this[this.tablepozycje.ilosc_gmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole1Null() {
                return this.IsNull(this.tablepozycje.pole1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole1Null() {
                this[this.tablepozycje.pole1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole2Null() {
                return this.IsNull(this.tablepozycje.pole2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole2Null() {
                this[this.tablepozycje.pole2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole3Null() {
                return this.IsNull(this.tablepozycje.pole3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole3Null() {
                this[this.tablepozycje.pole3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenaNull() {
                return this.IsNull(this.tablepozycje.cenaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenaNull() {
                this[this.tablepozycje.cenaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tablepozycje.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tablepozycje.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssymbolNull() {
                return this.IsNull(this.tablepozycje.symbolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsymbolNull() {
                this[this.tablepozycje.symbolColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tmp_bazyRow : global::System.Data.DataRow {
            
            private tmp_bazyDataTable tabletmp_bazy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tmp_bazyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletmp_bazy = ((tmp_bazyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tabletmp_bazy.pidColumn]));
                }
                set {
                    this[this.tabletmp_bazy.pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tabletmp_bazy.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ile_poz {
                get {
                    try {
                        return ((int)(this[this.tabletmp_bazy.ile_pozColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ile_poz\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.ile_pozColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime data {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletmp_bazy.dataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'data\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.dataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int rodzaj {
                get {
                    try {
                        return ((int)(this[this.tabletmp_bazy.rodzajColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rodzaj\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.rodzajColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string typ {
                get {
                    try {
                        return ((string)(this[this.tabletmp_bazy.typColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'typ\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.typColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool pobrany {
                get {
                    try {
                        return ((bool)(this[this.tabletmp_bazy.pobranyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pobrany\' in table \'tmp_bazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletmp_bazy.pobranyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id_server {
                get {
                    return ((int)(this[this.tabletmp_bazy.id_serverColumn]));
                }
                set {
                    this[this.tabletmp_bazy.id_serverColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tabletmp_bazy.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tabletmp_bazy.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isile_pozNull() {
                return this.IsNull(this.tabletmp_bazy.ile_pozColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setile_pozNull() {
                this[this.tabletmp_bazy.ile_pozColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdataNull() {
                return this.IsNull(this.tabletmp_bazy.dataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdataNull() {
                this[this.tabletmp_bazy.dataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrodzajNull() {
                return this.IsNull(this.tabletmp_bazy.rodzajColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrodzajNull() {
                this[this.tabletmp_bazy.rodzajColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstypNull() {
                return this.IsNull(this.tabletmp_bazy.typColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettypNull() {
                this[this.tabletmp_bazy.typColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspobranyNull() {
                return this.IsNull(this.tabletmp_bazy.pobranyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpobranyNull() {
                this[this.tabletmp_bazy.pobranyColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class towaryRow : global::System.Data.DataRow {
            
            private towaryDataTable tabletowary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal towaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletowary = ((towaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tabletowary.pidColumn]));
                }
                set {
                    this[this.tabletowary.pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tabletowary.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    try {
                        return ((string)(this[this.tabletowary.eanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.eanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ilosc_skan {
                get {
                    try {
                        return ((decimal)(this[this.tabletowary.ilosc_skanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc_skan\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.ilosc_skanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ilosc_gm {
                get {
                    try {
                        return ((decimal)(this[this.tabletowary.ilosc_gmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc_gm\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.ilosc_gmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    return ((int)(this[this.tabletowary.idColumn]));
                }
                set {
                    this[this.tabletowary.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole1 {
                get {
                    try {
                        return ((string)(this[this.tabletowary.pole1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole1\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.pole1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole2 {
                get {
                    try {
                        return ((string)(this[this.tabletowary.pole2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole2\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.pole2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pole3 {
                get {
                    try {
                        return ((string)(this[this.tabletowary.pole3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pole3\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.pole3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal cena {
                get {
                    try {
                        return ((decimal)(this[this.tabletowary.cenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.cenaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int status {
                get {
                    return ((int)(this[this.tabletowary.statusColumn]));
                }
                set {
                    this[this.tabletowary.statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal mnoznik {
                get {
                    return ((decimal)(this[this.tabletowary.mnoznikColumn]));
                }
                set {
                    this[this.tabletowary.mnoznikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tabletowary.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string symbol {
                get {
                    try {
                        return ((string)(this[this.tabletowary.symbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'symbol\' in table \'towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletowary.symbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tabletowary.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tabletowary.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IseanNull() {
                return this.IsNull(this.tabletowary.eanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SeteanNull() {
                this[this.tabletowary.eanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isilosc_skanNull() {
                return this.IsNull(this.tabletowary.ilosc_skanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setilosc_skanNull() {
                this[this.tabletowary.ilosc_skanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isilosc_gmNull() {
                return this.IsNull(this.tabletowary.ilosc_gmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setilosc_gmNull() {
                this[this.tabletowary.ilosc_gmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole1Null() {
                return this.IsNull(this.tabletowary.pole1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole1Null() {
                this[this.tabletowary.pole1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole2Null() {
                return this.IsNull(this.tabletowary.pole2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole2Null() {
                this[this.tabletowary.pole2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispole3Null() {
                return this.IsNull(this.tabletowary.pole3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpole3Null() {
                this[this.tabletowary.pole3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenaNull() {
                return this.IsNull(this.tabletowary.cenaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenaNull() {
                this[this.tabletowary.cenaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tabletowary.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tabletowary.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssymbolNull() {
                return this.IsNull(this.tabletowary.symbolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsymbolNull() {
                this[this.tabletowary.symbolColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class typyRow : global::System.Data.DataRow {
            
            private typyDataTable tabletypy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal typyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletypy = ((typyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tabletypy.pidColumn]));
                }
                set {
                    this[this.tabletypy.pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string typ {
                get {
                    return ((string)(this[this.tabletypy.typColumn]));
                }
                set {
                    this[this.tabletypy.typColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tabletypy.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'typy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletypy.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    try {
                        return ((int)(this[this.tabletypy.idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id\' in table \'typy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletypy.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tabletypy.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tabletypy.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsidNull() {
                return this.IsNull(this.tabletypy.idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetidNull() {
                this[this.tabletypy.idColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class wielokodyRow : global::System.Data.DataRow {
            
            private wielokodyDataTable tablewielokody;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal wielokodyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablewielokody = ((wielokodyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long pid {
                get {
                    return ((long)(this[this.tablewielokody.pidColumn]));
                }
                set {
                    this[this.tablewielokody.pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    return ((string)(this[this.tablewielokody.eanColumn]));
                }
                set {
                    this[this.tablewielokody.eanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean_dod {
                get {
                    try {
                        return ((string)(this[this.tablewielokody.ean_dodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean_dod\' in table \'wielokody\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablewielokody.ean_dodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tablewielokody.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'wielokody\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablewielokody.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal przelicznik {
                get {
                    try {
                        return ((decimal)(this[this.tablewielokody.przelicznikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'przelicznik\' in table \'wielokody\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablewielokody.przelicznikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isean_dodNull() {
                return this.IsNull(this.tablewielokody.ean_dodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setean_dodNull() {
                this[this.tablewielokody.ean_dodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tablewielokody.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tablewielokody.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsprzelicznikNull() {
                return this.IsNull(this.tablewielokody.przelicznikColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetprzelicznikNull() {
                this[this.tablewielokody.przelicznikColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public class dokumentyRowChangeEvent : global::System.EventArgs {
            
            private dokumentyRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyRowChangeEvent(dokumentyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dokumentyRow Row {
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
        public class jmRowChangeEvent : global::System.EventArgs {
            
            private jmRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRowChangeEvent(jmRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public jmRow Row {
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
        public class konfigRowChangeEvent : global::System.EventArgs {
            
            private konfigRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRowChangeEvent(konfigRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public konfigRow Row {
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
        public class kontrahenciRowChangeEvent : global::System.EventArgs {
            
            private kontrahenciRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRowChangeEvent(kontrahenciRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public kontrahenciRow Row {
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
        public class mag_dokRowChangeEvent : global::System.EventArgs {
            
            private mag_dokRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRowChangeEvent(mag_dokRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public mag_dokRow Row {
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
        public class magazynyRowChangeEvent : global::System.EventArgs {
            
            private magazynyRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRowChangeEvent(magazynyRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public magazynyRow Row {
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
        public class opakowaniaRowChangeEvent : global::System.EventArgs {
            
            private opakowaniaRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRowChangeEvent(opakowaniaRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public opakowaniaRow Row {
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
        public class pozycjeRowChangeEvent : global::System.EventArgs {
            
            private pozycjeRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pozycjeRowChangeEvent(pozycjeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pozycjeRow Row {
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
