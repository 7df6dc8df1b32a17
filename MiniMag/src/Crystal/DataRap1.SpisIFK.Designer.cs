#pragma warning disable 1591

namespace MiniMag.Crystal {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DataRap1")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DataRap1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DataSpiszNaturyRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string stan {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.stanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'stan\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.stanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ilosc {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.iloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.iloscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cena {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.cenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.cenaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string wartosc {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.wartoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wartosc\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.wartoscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string uwagi {
                get {
                    try {
                        return ((string)(this[this.tableDataSpiszNatury.uwagiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'uwagi\' in table \'DataSpiszNatury\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataSpiszNatury.uwagiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslpNull() {
                return this.IsNull(this.tableDataSpiszNatury.lpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlpNull() {
                this[this.tableDataSpiszNatury.lpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspluNull() {
                return this.IsNull(this.tableDataSpiszNatury.pluColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpluNull() {
                this[this.tableDataSpiszNatury.pluColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tableDataSpiszNatury.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tableDataSpiszNatury.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tableDataSpiszNatury.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tableDataSpiszNatury.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsstanNull() {
                return this.IsNull(this.tableDataSpiszNatury.stanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetstanNull() {
                this[this.tableDataSpiszNatury.stanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiloscNull() {
                return this.IsNull(this.tableDataSpiszNatury.iloscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiloscNull() {
                this[this.tableDataSpiszNatury.iloscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenaNull() {
                return this.IsNull(this.tableDataSpiszNatury.cenaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenaNull() {
                this[this.tableDataSpiszNatury.cenaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswartoscNull() {
                return this.IsNull(this.tableDataSpiszNatury.wartoscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwartoscNull() {
                this[this.tableDataSpiszNatury.wartoscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsuwagiNull() {
                return this.IsNull(this.tableDataSpiszNatury.uwagiColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetuwagiNull() {
                this[this.tableDataSpiszNatury.uwagiColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class raportSpRow : global::System.Data.DataRow {
            
            private raportSpDataTable tableraportSp;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal raportSpRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableraportSp = ((raportSpDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col1 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col1\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col2 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col2\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col3 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col3\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col4 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col4\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col5 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col5\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col6 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col6\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col7 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col7\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col8 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col8\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col9 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col9\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col9Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col10 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col10\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col11 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col11Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col11\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col11Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal col12 {
                get {
                    try {
                        return ((decimal)(this[this.tableraportSp.col12Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col12\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col12Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col13 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col13Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col13\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col13Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int col14 {
                get {
                    try {
                        return ((int)(this[this.tableraportSp.col14Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col14\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col14Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col15 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col15Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col15\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col15Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string col16 {
                get {
                    try {
                        return ((string)(this[this.tableraportSp.col16Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'col16\' in table \'raportSp\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableraportSp.col16Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol1Null() {
                return this.IsNull(this.tableraportSp.col1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol1Null() {
                this[this.tableraportSp.col1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol2Null() {
                return this.IsNull(this.tableraportSp.col2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol2Null() {
                this[this.tableraportSp.col2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol3Null() {
                return this.IsNull(this.tableraportSp.col3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol3Null() {
                this[this.tableraportSp.col3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol4Null() {
                return this.IsNull(this.tableraportSp.col4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol4Null() {
                this[this.tableraportSp.col4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol5Null() {
                return this.IsNull(this.tableraportSp.col5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol5Null() {
                this[this.tableraportSp.col5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol6Null() {
                return this.IsNull(this.tableraportSp.col6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol6Null() {
                this[this.tableraportSp.col6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol7Null() {
                return this.IsNull(this.tableraportSp.col7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol7Null() {
                this[this.tableraportSp.col7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol8Null() {
                return this.IsNull(this.tableraportSp.col8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol8Null() {
                this[this.tableraportSp.col8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol9Null() {
                return this.IsNull(this.tableraportSp.col9Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol9Null() {
                this[this.tableraportSp.col9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol10Null() {
                return this.IsNull(this.tableraportSp.col10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol10Null() {
                this[this.tableraportSp.col10Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol11Null() {
                return this.IsNull(this.tableraportSp.col11Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol11Null() {
                this[this.tableraportSp.col11Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol12Null() {
                return this.IsNull(this.tableraportSp.col12Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol12Null() {
                this[this.tableraportSp.col12Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol13Null() {
                return this.IsNull(this.tableraportSp.col13Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol13Null() {
                this[this.tableraportSp.col13Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol14Null() {
                return this.IsNull(this.tableraportSp.col14Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol14Null() {
                this[this.tableraportSp.col14Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol15Null() {
                return this.IsNull(this.tableraportSp.col15Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol15Null() {
                this[this.tableraportSp.col15Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscol16Null() {
                return this.IsNull(this.tableraportSp.col16Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcol16Null() {
                this[this.tableraportSp.col16Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DataFaktura2Row : global::System.Data.DataRow {
            
            private DataFaktura2DataTable tableDataFaktura2;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DataFaktura2Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDataFaktura2 = ((DataFaktura2DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lp {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.lpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'lp\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.lpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nazwa {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.nazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nazwa\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.nazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pkwiu {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.pkwiuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pkwiu\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.pkwiuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string jm {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.jmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'jm\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.jmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ilosc {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.iloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ilosc\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.iloscColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string cena_jedn_brutto {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.cena_jedn_bruttoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cena_jedn_brutto\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.cena_jedn_bruttoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vat {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.vatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'vat\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.vatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string wartosc_brutto {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.wartosc_bruttoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wartosc_brutto\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.wartosc_bruttoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string wartosc_netto {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.wartosc_nettoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wartosc_netto\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.wartosc_nettoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string kwota_vat {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.kwota_vatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'kwota_vat\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.kwota_vatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string rabat_kwota {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.rabat_kwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rabat_kwota\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.rabat_kwotaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string rabat_procent {
                get {
                    try {
                        return ((string)(this[this.tableDataFaktura2.rabat_procentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'rabat_procent\' in table \'DataFaktura2\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDataFaktura2.rabat_procentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslpNull() {
                return this.IsNull(this.tableDataFaktura2.lpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlpNull() {
                this[this.tableDataFaktura2.lpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnazwaNull() {
                return this.IsNull(this.tableDataFaktura2.nazwaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnazwaNull() {
                this[this.tableDataFaktura2.nazwaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspkwiuNull() {
                return this.IsNull(this.tableDataFaktura2.pkwiuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpkwiuNull() {
                this[this.tableDataFaktura2.pkwiuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsjmNull() {
                return this.IsNull(this.tableDataFaktura2.jmColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetjmNull() {
                this[this.tableDataFaktura2.jmColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiloscNull() {
                return this.IsNull(this.tableDataFaktura2.iloscColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiloscNull() {
                this[this.tableDataFaktura2.iloscColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscena_jedn_bruttoNull() {
                return this.IsNull(this.tableDataFaktura2.cena_jedn_bruttoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcena_jedn_bruttoNull() {
                this[this.tableDataFaktura2.cena_jedn_bruttoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvatNull() {
                return this.IsNull(this.tableDataFaktura2.vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvatNull() {
                this[this.tableDataFaktura2.vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswartosc_bruttoNull() {
                return this.IsNull(this.tableDataFaktura2.wartosc_bruttoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwartosc_bruttoNull() {
                this[this.tableDataFaktura2.wartosc_bruttoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iswartosc_nettoNull() {
                return this.IsNull(this.tableDataFaktura2.wartosc_nettoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setwartosc_nettoNull() {
                this[this.tableDataFaktura2.wartosc_nettoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iskwota_vatNull() {
                return this.IsNull(this.tableDataFaktura2.kwota_vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setkwota_vatNull() {
                this[this.tableDataFaktura2.kwota_vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Israbat_kwotaNull() {
                return this.IsNull(this.tableDataFaktura2.rabat_kwotaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrabat_kwotaNull() {
                this[this.tableDataFaktura2.rabat_kwotaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Israbat_procentNull() {
                return this.IsNull(this.tableDataFaktura2.rabat_procentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrabat_procentNull() {
                this[this.tableDataFaktura2.rabat_procentColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class VatFKRow : global::System.Data.DataRow {
            
            private VatFKDataTable tableVatFK;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VatFKRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableVatFK = ((VatFKDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vat {
                get {
                    try {
                        return ((string)(this[this.tableVatFK.vatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'vat\' in table \'VatFK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVatFK.vatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string n {
                get {
                    try {
                        return ((string)(this[this.tableVatFK.nColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'n\' in table \'VatFK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVatFK.nColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string v {
                get {
                    try {
                        return ((string)(this[this.tableVatFK.vColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'v\' in table \'VatFK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVatFK.vColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string b {
                get {
                    try {
                        return ((string)(this[this.tableVatFK.bColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'b\' in table \'VatFK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVatFK.bColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvatNull() {
                return this.IsNull(this.tableVatFK.vatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvatNull() {
                this[this.tableVatFK.vatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnNull() {
                return this.IsNull(this.tableVatFK.nColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnNull() {
                this[this.tableVatFK.nColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvNull() {
                return this.IsNull(this.tableVatFK.vColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvNull() {
                this[this.tableVatFK.vColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591
