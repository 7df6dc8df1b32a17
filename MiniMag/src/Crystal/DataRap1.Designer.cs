namespace MiniMag.Crystal {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DataRap1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DataFakturaRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspkwiuNull() {
                return this.IsNull(this.tableDataFaktura.pkwiuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpkwiuNull() {
                this[this.tableDataFaktura.pkwiuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tableDataFaktura.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tableDataFaktura.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiloscNull() {
                return this.IsNull(this.tableDataFaktura.iloscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiloscNull() {
                this[this.tableDataFaktura.iloscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscena_jedn_bruttoNull() {
                return this.IsNull(this.tableDataFaktura.cena_jedn_bruttoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcena_jedn_bruttoNull() {
                this[this.tableDataFaktura.cena_jedn_bruttoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvatNull() {
                return this.IsNull(this.tableDataFaktura.vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvatNull() {
                this[this.tableDataFaktura.vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswartosc_bruttoNull() {
                return this.IsNull(this.tableDataFaktura.wartosc_bruttoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwartosc_bruttoNull() {
                this[this.tableDataFaktura.wartosc_bruttoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswartosc_nettoNull() {
                return this.IsNull(this.tableDataFaktura.wartosc_nettoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwartosc_nettoNull() {
                this[this.tableDataFaktura.wartosc_nettoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iskwota_vatNull() {
                return this.IsNull(this.tableDataFaktura.kwota_vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setkwota_vatNull() {
                this[this.tableDataFaktura.kwota_vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Israbat_kwotaNull() {
                return this.IsNull(this.tableDataFaktura.rabat_kwotaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrabat_kwotaNull() {
                this[this.tableDataFaktura.rabat_kwotaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Israbat_procentNull() {
                return this.IsNull(this.tableDataFaktura.rabat_procentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrabat_procentNull() {
                this[this.tableDataFaktura.rabat_procentColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class raportAll2Row : global::System.Data.DataRow {
            
            private raportAll2DataTable tableraportAll2;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal raportAll2Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableraportAll2 = ((raportAll2DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal col1 {
                get {
                    try {
                        return ((decimal)(this[this.tableraportAll2.col1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col1\' in table \'raportAll2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportAll2.col1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col2 {
                get {
                    try {
                        return ((string)(this[this.tableraportAll2.col2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col2\' in table \'raportAll2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportAll2.col2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col3 {
                get {
                    try {
                        return ((string)(this[this.tableraportAll2.col3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col3\' in table \'raportAll2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportAll2.col3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col4 {
                get {
                    try {
                        return ((string)(this[this.tableraportAll2.col4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col4\' in table \'raportAll2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportAll2.col4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col5 {
                get {
                    try {
                        return ((string)(this[this.tableraportAll2.col5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col5\' in table \'raportAll2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportAll2.col5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol1Null() {
                return this.IsNull(this.tableraportAll2.col1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol1Null() {
                this[this.tableraportAll2.col1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol2Null() {
                return this.IsNull(this.tableraportAll2.col2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol2Null() {
                this[this.tableraportAll2.col2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol3Null() {
                return this.IsNull(this.tableraportAll2.col3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol3Null() {
                this[this.tableraportAll2.col3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol4Null() {
                return this.IsNull(this.tableraportAll2.col4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol4Null() {
                this[this.tableraportAll2.col4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol5Null() {
                return this.IsNull(this.tableraportAll2.col5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol5Null() {
                this[this.tableraportAll2.col5Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class reporttowaryRow : global::System.Data.DataRow {
            
            private reporttowaryDataTable tablereporttowary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal reporttowaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablereporttowary = ((reporttowaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col1 {
                get {
                    try {
                        return ((string)(this[this.tablereporttowary.col1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col1\' in table \'reporttowary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablereporttowary.col1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col2 {
                get {
                    try {
                        return ((string)(this[this.tablereporttowary.col2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col2\' in table \'reporttowary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablereporttowary.col2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col3 {
                get {
                    try {
                        return ((string)(this[this.tablereporttowary.col3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col3\' in table \'reporttowary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablereporttowary.col3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col4 {
                get {
                    try {
                        return ((string)(this[this.tablereporttowary.col4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col4\' in table \'reporttowary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablereporttowary.col4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol1Null() {
                return this.IsNull(this.tablereporttowary.col1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol1Null() {
                this[this.tablereporttowary.col1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol2Null() {
                return this.IsNull(this.tablereporttowary.col2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol2Null() {
                this[this.tablereporttowary.col2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol3Null() {
                return this.IsNull(this.tablereporttowary.col3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol3Null() {
                this[this.tablereporttowary.col3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol4Null() {
                return this.IsNull(this.tablereporttowary.col4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol4Null() {
                this[this.tablereporttowary.col4Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class raportPZRow : global::System.Data.DataRow {
            
            private raportPZDataTable tableraportPZ;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal raportPZRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableraportPZ = ((raportPZDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lp {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.lpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'lp\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.lpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ilosc {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.iloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.iloscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string plu {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.pluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'plu\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.pluColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cena_zak {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.cena_zakColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena_zak\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.cena_zakColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string wartosc {
                get {
                    try {
                        return ((string)(this[this.tableraportPZ.wartoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wartosc\' in table \'raportPZ\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportPZ.wartoscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslpNull() {
                return this.IsNull(this.tableraportPZ.lpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlpNull() {
                this[this.tableraportPZ.lpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tableraportPZ.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tableraportPZ.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tableraportPZ.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tableraportPZ.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiloscNull() {
                return this.IsNull(this.tableraportPZ.iloscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiloscNull() {
                this[this.tableraportPZ.iloscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspluNull() {
                return this.IsNull(this.tableraportPZ.pluColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpluNull() {
                this[this.tableraportPZ.pluColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscena_zakNull() {
                return this.IsNull(this.tableraportPZ.cena_zakColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcena_zakNull() {
                this[this.tableraportPZ.cena_zakColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswartoscNull() {
                return this.IsNull(this.tableraportPZ.wartoscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwartoscNull() {
                this[this.tableraportPZ.wartoscColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class raportMMRow : global::System.Data.DataRow {
            
            private raportMMDataTable tableraportMM;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal raportMMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableraportMM = ((raportMMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lp {
                get {
                    try {
                        return ((string)(this[this.tableraportMM.lpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'lp\' in table \'raportMM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportMM.lpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableraportMM.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'raportMM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportMM.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tableraportMM.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'raportMM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportMM.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ilosc {
                get {
                    try {
                        return ((string)(this[this.tableraportMM.iloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc\' in table \'raportMM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportMM.iloscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string plu {
                get {
                    try {
                        return ((string)(this[this.tableraportMM.pluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'plu\' in table \'raportMM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportMM.pluColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslpNull() {
                return this.IsNull(this.tableraportMM.lpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlpNull() {
                this[this.tableraportMM.lpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tableraportMM.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tableraportMM.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tableraportMM.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tableraportMM.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiloscNull() {
                return this.IsNull(this.tableraportMM.iloscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiloscNull() {
                this[this.tableraportMM.iloscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspluNull() {
                return this.IsNull(this.tableraportMM.pluColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpluNull() {
                this[this.tableraportMM.pluColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class repMagazynRow : global::System.Data.DataRow {
            
            private repMagazynDataTable tablerepMagazyn;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal repMagazynRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablerepMagazyn = ((repMagazynDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string plu {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.pluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'plu\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.pluColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ean {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.eanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ean\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.eanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vat {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.vatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'vat\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.vatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal stan {
                get {
                    try {
                        return ((decimal)(this[this.tablerepMagazyn.stanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'stan\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.stanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string grupa {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.grupaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'grupa\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.grupaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cena_zak {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.cena_zakColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena_zak\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.cena_zakColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cena_det {
                get {
                    try {
                        return ((string)(this[this.tablerepMagazyn.cena_detColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena_det\' in table \'repMagazyn\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerepMagazyn.cena_detColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspluNull() {
                return this.IsNull(this.tablerepMagazyn.pluColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpluNull() {
                this[this.tablerepMagazyn.pluColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tablerepMagazyn.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tablerepMagazyn.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IseanNull() {
                return this.IsNull(this.tablerepMagazyn.eanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SeteanNull() {
                this[this.tablerepMagazyn.eanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvatNull() {
                return this.IsNull(this.tablerepMagazyn.vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvatNull() {
                this[this.tablerepMagazyn.vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tablerepMagazyn.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tablerepMagazyn.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsstanNull() {
                return this.IsNull(this.tablerepMagazyn.stanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetstanNull() {
                this[this.tablerepMagazyn.stanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsgrupaNull() {
                return this.IsNull(this.tablerepMagazyn.grupaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetgrupaNull() {
                this[this.tablerepMagazyn.grupaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscena_zakNull() {
                return this.IsNull(this.tablerepMagazyn.cena_zakColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcena_zakNull() {
                this[this.tablerepMagazyn.cena_zakColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscena_detNull() {
                return this.IsNull(this.tablerepMagazyn.cena_detColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcena_detNull() {
                this[this.tablerepMagazyn.cena_detColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DataSpiszNaturyRow : global::System.Data.DataRow {
            
            private DataSpiszNaturyDataTable tableDataSpiszNatury;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DataSpiszNaturyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDataSpiszNatury = ((DataSpiszNaturyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lp {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.lpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'lp\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.lpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string plu {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.pluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'plu\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.pluColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.jmColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
