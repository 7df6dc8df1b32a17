// Brakująca część typowanego zbioru DataRap1 (wzorem kodu generowanego): klasa zbioru z tabelami,
// które wypełnia program, oraz klasy tabel i kolumn, do których odwołują się klasy wierszy
// z DataRap1.Designer.cs i DataRap1.SpisIFK.Designer.cs.
namespace MiniMag.Crystal {

    public partial class DataRap1 : global::System.Data.DataSet {

        /// <summary>
        /// Typed references to the seven tables the constructor creates. The public properties
        /// return them, so callers need no lookup by name.
        /// </summary>
        private raportAllDataTable tableraportAll;
        private raportPZDataTable tableraportPZ;
        private raportSpDataTable tableraportSp;
        private DataFakturaDataTable tableDataFaktura;
        private DataFaktura2DataTable tableDataFaktura2;
        private VatFKDataTable tableVatFK;
        private reporttowaryDataTable tablereporttowary;

        /// <summary>
        /// Creates and adds all seven tables at once, so every property below returns a non-null
        /// table from construction on. Two tables with the same name would raise
        /// DuplicateNameException; the seven names used here are distinct.
        /// </summary>
        public DataRap1() {
            this.DataSetName = "DataRap1";
            // Each line stores the new table in its field and passes that same object to
            // Tables.Add, so the field and the set's Tables collection hold one instance.
            base.Tables.Add(this.tableraportAll = new raportAllDataTable());
            base.Tables.Add(this.tableraportPZ = new raportPZDataTable());
            base.Tables.Add(this.tableraportSp = new raportSpDataTable());
            base.Tables.Add(this.tableDataFaktura = new DataFakturaDataTable());
            base.Tables.Add(this.tableDataFaktura2 = new DataFaktura2DataTable());
            base.Tables.Add(this.tableVatFK = new VatFKDataTable());
            // reporttowary is the table Alkohol.Oblicz fills with one row per product sold.
            base.Tables.Add(this.tablereporttowary = new reporttowaryDataTable());
        }

        /// <summary>
        /// No setters: the table objects are fixed at construction, and callers only add rows to
        /// them.
        /// </summary>
        public raportAllDataTable raportAll { get { return this.tableraportAll; } }
        public raportPZDataTable raportPZ { get { return this.tableraportPZ; } }
        public raportSpDataTable raportSp { get { return this.tableraportSp; } }
        public DataFakturaDataTable DataFaktura { get { return this.tableDataFaktura; } }
        public DataFaktura2DataTable DataFaktura2 { get { return this.tableDataFaktura2; } }
        public VatFKDataTable VatFK { get { return this.tableVatFK; } }
        public reporttowaryDataTable reporttowary { get { return this.tablereporttowary; } }

        public partial class DataFakturaRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed owner table, kept so the row can reach its columns through the table's
            /// internal accessors.
            /// </summary>
            private DataFakturaDataTable tableDataFaktura;

            /// <summary>
            /// Internal, so code outside the assembly cannot build this row directly. Rows come
            /// from DataFakturaDataTable.NewRowFromBuilder.
            /// </summary>
            internal DataFakturaRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                // The cast holds because only DataFakturaDataTable builds this row type. A row
                // built for any other table would throw InvalidCastException here.
                this.tableDataFaktura = ((DataFakturaDataTable)(this.Table));
            }
        }

        public partial class DataFakturaDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Column references saved as the constructor adds each column, giving direct access
            /// without a lookup by name.
            /// </summary>
            private global::System.Data.DataColumn columnlp;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnpkwiu;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnilosc;
            private global::System.Data.DataColumn columncena_jedn_brutto;
            private global::System.Data.DataColumn columnvat;
            private global::System.Data.DataColumn columnwartosc_brutto;
            private global::System.Data.DataColumn columnwartosc_netto;
            private global::System.Data.DataColumn columnkwota_vat;
            private global::System.Data.DataColumn columnrabat_kwota;
            private global::System.Data.DataColumn columnrabat_procent;

            /// <summary>
            /// Table name DataFaktura, used by Tables["DataFaktura"]. The twelve columns keep this
            /// order, which is also the value order for Rows.Add(params object[]).
            /// </summary>
            public DataFakturaDataTable() : base("DataFaktura") {
                // Every column is text, so amounts and quantities are formatted before they are
                // stored. Sorting or comparing these columns is textual: 10 sorts before 9.
                this.columnlp = this.Columns.Add("lp", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnpkwiu = this.Columns.Add("pkwiu", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                this.columnilosc = this.Columns.Add("ilosc", typeof(string));
                this.columncena_jedn_brutto = this.Columns.Add("cena_jedn_brutto", typeof(string));
                this.columnvat = this.Columns.Add("vat", typeof(string));
                this.columnwartosc_brutto = this.Columns.Add("wartosc_brutto", typeof(string));
                this.columnwartosc_netto = this.Columns.Add("wartosc_netto", typeof(string));
                this.columnkwota_vat = this.Columns.Add("kwota_vat", typeof(string));
                this.columnrabat_kwota = this.Columns.Add("rabat_kwota", typeof(string));
                this.columnrabat_procent = this.Columns.Add("rabat_procent", typeof(string));
            }

            /// <summary>
            /// Internal accessors for the row classes and other code in the same assembly.
            /// </summary>
            internal global::System.Data.DataColumn lpColumn { get { return this.columnlp; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn pkwiuColumn { get { return this.columnpkwiu; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn iloscColumn { get { return this.columnilosc; } }
            internal global::System.Data.DataColumn cena_jedn_bruttoColumn { get { return this.columncena_jedn_brutto; } }
            internal global::System.Data.DataColumn vatColumn { get { return this.columnvat; } }
            internal global::System.Data.DataColumn wartosc_bruttoColumn { get { return this.columnwartosc_brutto; } }
            internal global::System.Data.DataColumn wartosc_nettoColumn { get { return this.columnwartosc_netto; } }
            internal global::System.Data.DataColumn kwota_vatColumn { get { return this.columnkwota_vat; } }
            internal global::System.Data.DataColumn rabat_kwotaColumn { get { return this.columnrabat_kwota; } }
            internal global::System.Data.DataColumn rabat_procentColumn { get { return this.columnrabat_procent; } }

            /// <summary>
            /// DataTable calls this whenever it creates a row (NewRow, or Rows.Add with values), so
            /// every row of this table is a DataFakturaRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataFakturaRow(builder);
            }

            /// <summary>
            /// Row type reported to DataTable, which uses it to build typed row arrays such as the
            /// result of Select.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(DataFakturaRow);
            }
        }

        public partial class raportAll2DataTable : global::System.Data.DataTable {

            /// <summary>
            /// Five columns, with the same names and types as raportAll: col1 decimal, col2–col5
            /// text.
            /// </summary>
            private global::System.Data.DataColumn columncol1;
            private global::System.Data.DataColumn columncol2;
            private global::System.Data.DataColumn columncol3;
            private global::System.Data.DataColumn columncol4;
            private global::System.Data.DataColumn columncol5;

            /// <summary>
            /// Not among the seven tables the DataRap1 constructor adds, so a new DataRap1 contains
            /// no raportAll2 table.
            /// </summary>
            public raportAll2DataTable() : base("raportAll2") {
                // col1 is numeric, so a stored value must convert to decimal or an error is
                // raised. DBNull is accepted because AllowDBNull defaults to true.
                this.columncol1 = this.Columns.Add("col1", typeof(decimal));
                this.columncol2 = this.Columns.Add("col2", typeof(string));
                this.columncol3 = this.Columns.Add("col3", typeof(string));
                this.columncol4 = this.Columns.Add("col4", typeof(string));
                this.columncol5 = this.Columns.Add("col5", typeof(string));
            }

            /// <summary>
            /// Accessors in column order col1 to col5.
            /// </summary>
            internal global::System.Data.DataColumn col1Column { get { return this.columncol1; } }
            internal global::System.Data.DataColumn col2Column { get { return this.columncol2; } }
            internal global::System.Data.DataColumn col3Column { get { return this.columncol3; } }
            internal global::System.Data.DataColumn col4Column { get { return this.columncol4; } }
            internal global::System.Data.DataColumn col5Column { get { return this.columncol5; } }

            /// <summary>
            /// Rows of this table are raportAll2Row objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new raportAll2Row(builder);
            }

            /// <summary>
            /// Row type used by DataTable for typed row arrays.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(raportAll2Row);
            }
        }

        public partial class reporttowaryDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Four text columns, filled by position in Alkohol.Oblicz: col1 the strength-class
            /// label, col2 the product name, col3 the quantity text, col4 the value text.
            /// </summary>
            private global::System.Data.DataColumn columncol1;
            private global::System.Data.DataColumn columncol2;
            private global::System.Data.DataColumn columncol3;
            private global::System.Data.DataColumn columncol4;

            /// <summary>
            /// Added by the DataRap1 constructor under the name reporttowary.
            /// </summary>
            public reporttowaryDataTable() : base("reporttowary") {
                // Quantity and value arrive already formatted (0.### and N2), so the table holds
                // them as display text, not numbers.
                this.columncol1 = this.Columns.Add("col1", typeof(string));
                this.columncol2 = this.Columns.Add("col2", typeof(string));
                this.columncol3 = this.Columns.Add("col3", typeof(string));
                this.columncol4 = this.Columns.Add("col4", typeof(string));
            }

            /// <summary>
            /// Accessors matching the four positional values of each product line.
            /// </summary>
            internal global::System.Data.DataColumn col1Column { get { return this.columncol1; } }
            internal global::System.Data.DataColumn col2Column { get { return this.columncol2; } }
            internal global::System.Data.DataColumn col3Column { get { return this.columncol3; } }
            internal global::System.Data.DataColumn col4Column { get { return this.columncol4; } }

            /// <summary>
            /// Rows.Add with four values in Alkohol.Oblicz reaches this override, so each product
            /// line is a reporttowaryRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new reporttowaryRow(builder);
            }

            /// <summary>
            /// Row type used by DataTable for typed row arrays of product lines.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(reporttowaryRow);
            }
        }

        public partial class raportPZDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Seven text columns, lp through wartosc, kept in this order for positional Rows.Add.
            /// </summary>
            private global::System.Data.DataColumn columnlp;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnilosc;
            private global::System.Data.DataColumn columnplu;
            private global::System.Data.DataColumn columncena_zak;
            private global::System.Data.DataColumn columnwartosc;

            /// <summary>
            /// Added by the DataRap1 constructor under the name raportPZ.
            /// </summary>
            public raportPZDataTable() : base("raportPZ") {
                // lp is text as well, so ordering on it is textual: 10 comes before 2.
                this.columnlp = this.Columns.Add("lp", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                this.columnilosc = this.Columns.Add("ilosc", typeof(string));
                this.columnplu = this.Columns.Add("plu", typeof(string));
                this.columncena_zak = this.Columns.Add("cena_zak", typeof(string));
                this.columnwartosc = this.Columns.Add("wartosc", typeof(string));
            }

            /// <summary>
            /// Accessors in the same order as the columns above.
            /// </summary>
            internal global::System.Data.DataColumn lpColumn { get { return this.columnlp; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn iloscColumn { get { return this.columnilosc; } }
            internal global::System.Data.DataColumn pluColumn { get { return this.columnplu; } }
            internal global::System.Data.DataColumn cena_zakColumn { get { return this.columncena_zak; } }
            internal global::System.Data.DataColumn wartoscColumn { get { return this.columnwartosc; } }

            /// <summary>
            /// Rows of this table are raportPZRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new raportPZRow(builder);
            }

            protected override global::System.Type GetRowType() {
                // Row type used by DataTable for typed row arrays.
                return typeof(raportPZRow);
            }
        }

        public partial class raportMMDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Same first five columns as raportPZ, without cena_zak and wartosc.
            /// </summary>
            private global::System.Data.DataColumn columnlp;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnilosc;
            private global::System.Data.DataColumn columnplu;

            /// <summary>
            /// Not added by the DataRap1 constructor, so a new DataRap1 has no raportMM table.
            /// </summary>
            public raportMMDataTable() : base("raportMM") {
                this.columnlp = this.Columns.Add("lp", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                this.columnilosc = this.Columns.Add("ilosc", typeof(string));
                this.columnplu = this.Columns.Add("plu", typeof(string));
            }

            /// <summary>
            /// Accessors in column order lp, nazwa, jm, ilosc, plu.
            /// </summary>
            internal global::System.Data.DataColumn lpColumn { get { return this.columnlp; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn iloscColumn { get { return this.columnilosc; } }
            internal global::System.Data.DataColumn pluColumn { get { return this.columnplu; } }

            /// <summary>
            /// Rows of this table are raportMMRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new raportMMRow(builder);
            }

            protected override global::System.Type GetRowType() {
                // Row type used by DataTable for typed row arrays.
                return typeof(raportMMRow);
            }
        }

        public partial class repMagazynDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Nine columns; only stan is numeric.
            /// </summary>
            private global::System.Data.DataColumn columnplu;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnean;
            private global::System.Data.DataColumn columnvat;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnstan;
            private global::System.Data.DataColumn columngrupa;
            private global::System.Data.DataColumn columncena_zak;
            private global::System.Data.DataColumn columncena_det;

            /// <summary>
            /// Also outside the seven tables the DataRap1 constructor adds.
            /// </summary>
            public repMagazynDataTable() : base("repMagazyn") {
                this.columnplu = this.Columns.Add("plu", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnean = this.Columns.Add("ean", typeof(string));
                this.columnvat = this.Columns.Add("vat", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                // stan is decimal, so it sorts and compares numerically; every other column,
                // prices included, is text.
                this.columnstan = this.Columns.Add("stan", typeof(decimal));
                this.columngrupa = this.Columns.Add("grupa", typeof(string));
                this.columncena_zak = this.Columns.Add("cena_zak", typeof(string));
                this.columncena_det = this.Columns.Add("cena_det", typeof(string));
            }

            /// <summary>
            /// Accessors in column order, plu first.
            /// </summary>
            internal global::System.Data.DataColumn pluColumn { get { return this.columnplu; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn eanColumn { get { return this.columnean; } }
            internal global::System.Data.DataColumn vatColumn { get { return this.columnvat; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn stanColumn { get { return this.columnstan; } }
            internal global::System.Data.DataColumn grupaColumn { get { return this.columngrupa; } }
            internal global::System.Data.DataColumn cena_zakColumn { get { return this.columncena_zak; } }
            internal global::System.Data.DataColumn cena_detColumn { get { return this.columncena_det; } }

            /// <summary>
            /// Rows of this table are repMagazynRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new repMagazynRow(builder);
            }

            protected override global::System.Type GetRowType() {
                // Row type used by DataTable for typed row arrays.
                return typeof(repMagazynRow);
            }
        }

        public partial class DataSpiszNaturyDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Nine text columns; stan and ilosc are both text, so numbers in them are stored
            /// already formatted.
            /// </summary>
            private global::System.Data.DataColumn columnlp;
            private global::System.Data.DataColumn columnplu;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnstan;
            private global::System.Data.DataColumn columnilosc;
            private global::System.Data.DataColumn columncena;
            private global::System.Data.DataColumn columnwartosc;
            private global::System.Data.DataColumn columnuwagi;

            /// <summary>
            /// Not created by the DataRap1 constructor, so a new DataRap1 has no DataSpiszNatury
            /// table.
            /// </summary>
            public DataSpiszNaturyDataTable() : base("DataSpiszNatury") {
                this.columnlp = this.Columns.Add("lp", typeof(string));
                this.columnplu = this.Columns.Add("plu", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                this.columnstan = this.Columns.Add("stan", typeof(string));
                this.columnilosc = this.Columns.Add("ilosc", typeof(string));
                this.columncena = this.Columns.Add("cena", typeof(string));
                this.columnwartosc = this.Columns.Add("wartosc", typeof(string));
                this.columnuwagi = this.Columns.Add("uwagi", typeof(string));
            }

            /// <summary>
            /// Accessors in the same order as the nine columns.
            /// </summary>
            internal global::System.Data.DataColumn lpColumn { get { return this.columnlp; } }
            internal global::System.Data.DataColumn pluColumn { get { return this.columnplu; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn stanColumn { get { return this.columnstan; } }
            internal global::System.Data.DataColumn iloscColumn { get { return this.columnilosc; } }
            internal global::System.Data.DataColumn cenaColumn { get { return this.columncena; } }
            internal global::System.Data.DataColumn wartoscColumn { get { return this.columnwartosc; } }
            internal global::System.Data.DataColumn uwagiColumn { get { return this.columnuwagi; } }

            /// <summary>
            /// Rows of this table are DataSpiszNaturyRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataSpiszNaturyRow(builder);
            }

            protected override global::System.Type GetRowType() {
                // Row type used by DataTable for typed row arrays.
                return typeof(DataSpiszNaturyRow);
            }
        }

        public partial class raportSpDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Sixteen columns, col1 to col16; only col12 and col14 are not text.
            /// </summary>
            private global::System.Data.DataColumn columncol1;
            private global::System.Data.DataColumn columncol2;
            private global::System.Data.DataColumn columncol3;
            private global::System.Data.DataColumn columncol4;
            private global::System.Data.DataColumn columncol5;
            private global::System.Data.DataColumn columncol6;
            private global::System.Data.DataColumn columncol7;
            private global::System.Data.DataColumn columncol8;
            private global::System.Data.DataColumn columncol9;
            private global::System.Data.DataColumn columncol10;
            private global::System.Data.DataColumn columncol11;
            private global::System.Data.DataColumn columncol12;
            private global::System.Data.DataColumn columncol13;
            private global::System.Data.DataColumn columncol14;
            private global::System.Data.DataColumn columncol15;
            private global::System.Data.DataColumn columncol16;

            /// <summary>
            /// Added by the DataRap1 constructor as raportSp. Rows.Add with values fills col1 to
            /// col16 in this order, so a value out of place lands in the wrong column or fails
            /// conversion.
            /// </summary>
            public raportSpDataTable() : base("raportSp") {
                this.columncol1 = this.Columns.Add("col1", typeof(string));
                this.columncol2 = this.Columns.Add("col2", typeof(string));
                this.columncol3 = this.Columns.Add("col3", typeof(string));
                this.columncol4 = this.Columns.Add("col4", typeof(string));
                this.columncol5 = this.Columns.Add("col5", typeof(string));
                this.columncol6 = this.Columns.Add("col6", typeof(string));
                this.columncol7 = this.Columns.Add("col7", typeof(string));
                this.columncol8 = this.Columns.Add("col8", typeof(string));
                this.columncol9 = this.Columns.Add("col9", typeof(string));
                this.columncol10 = this.Columns.Add("col10", typeof(string));
                this.columncol11 = this.Columns.Add("col11", typeof(string));
                // col12 is decimal, so its value must convert to decimal.
                this.columncol12 = this.Columns.Add("col12", typeof(decimal));
                this.columncol13 = this.Columns.Add("col13", typeof(string));
                // col14 is int, so its value must convert to Int32; a number beyond that range
                // fails.
                this.columncol14 = this.Columns.Add("col14", typeof(int));
                this.columncol15 = this.Columns.Add("col15", typeof(string));
                this.columncol16 = this.Columns.Add("col16", typeof(string));
            }

            /// <summary>
            /// Accessors col1 to col16, in column order.
            /// </summary>
            internal global::System.Data.DataColumn col1Column { get { return this.columncol1; } }
            internal global::System.Data.DataColumn col2Column { get { return this.columncol2; } }
            internal global::System.Data.DataColumn col3Column { get { return this.columncol3; } }
            internal global::System.Data.DataColumn col4Column { get { return this.columncol4; } }
            internal global::System.Data.DataColumn col5Column { get { return this.columncol5; } }
            internal global::System.Data.DataColumn col6Column { get { return this.columncol6; } }
            internal global::System.Data.DataColumn col7Column { get { return this.columncol7; } }
            internal global::System.Data.DataColumn col8Column { get { return this.columncol8; } }
            internal global::System.Data.DataColumn col9Column { get { return this.columncol9; } }
            internal global::System.Data.DataColumn col10Column { get { return this.columncol10; } }
            internal global::System.Data.DataColumn col11Column { get { return this.columncol11; } }
            internal global::System.Data.DataColumn col12Column { get { return this.columncol12; } }
            internal global::System.Data.DataColumn col13Column { get { return this.columncol13; } }
            internal global::System.Data.DataColumn col14Column { get { return this.columncol14; } }
            internal global::System.Data.DataColumn col15Column { get { return this.columncol15; } }
            internal global::System.Data.DataColumn col16Column { get { return this.columncol16; } }

            /// <summary>
            /// Rows of this table are raportSpRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new raportSpRow(builder);
            }

            /// <summary>
            /// Row type used by DataTable for typed row arrays.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(raportSpRow);
            }
        }

        public partial class DataFaktura2DataTable : global::System.Data.DataTable {

            /// <summary>
            /// Same twelve text columns, in the same order, as DataFaktura. Only the table name and
            /// row type differ, so the same values can fill either table.
            /// </summary>
            private global::System.Data.DataColumn columnlp;
            private global::System.Data.DataColumn columnnazwa;
            private global::System.Data.DataColumn columnpkwiu;
            private global::System.Data.DataColumn columnjm;
            private global::System.Data.DataColumn columnilosc;
            private global::System.Data.DataColumn columncena_jedn_brutto;
            private global::System.Data.DataColumn columnvat;
            private global::System.Data.DataColumn columnwartosc_brutto;
            private global::System.Data.DataColumn columnwartosc_netto;
            private global::System.Data.DataColumn columnkwota_vat;
            private global::System.Data.DataColumn columnrabat_kwota;
            private global::System.Data.DataColumn columnrabat_procent;

            /// <summary>
            /// Added by the DataRap1 constructor as DataFaktura2, alongside DataFaktura.
            /// </summary>
            public DataFaktura2DataTable() : base("DataFaktura2") {
                this.columnlp = this.Columns.Add("lp", typeof(string));
                this.columnnazwa = this.Columns.Add("nazwa", typeof(string));
                this.columnpkwiu = this.Columns.Add("pkwiu", typeof(string));
                this.columnjm = this.Columns.Add("jm", typeof(string));
                this.columnilosc = this.Columns.Add("ilosc", typeof(string));
                this.columncena_jedn_brutto = this.Columns.Add("cena_jedn_brutto", typeof(string));
                this.columnvat = this.Columns.Add("vat", typeof(string));
                this.columnwartosc_brutto = this.Columns.Add("wartosc_brutto", typeof(string));
                this.columnwartosc_netto = this.Columns.Add("wartosc_netto", typeof(string));
                this.columnkwota_vat = this.Columns.Add("kwota_vat", typeof(string));
                this.columnrabat_kwota = this.Columns.Add("rabat_kwota", typeof(string));
                this.columnrabat_procent = this.Columns.Add("rabat_procent", typeof(string));
            }

            /// <summary>
            /// Accessors with the same names as in DataFakturaDataTable.
            /// </summary>
            internal global::System.Data.DataColumn lpColumn { get { return this.columnlp; } }
            internal global::System.Data.DataColumn nazwaColumn { get { return this.columnnazwa; } }
            internal global::System.Data.DataColumn pkwiuColumn { get { return this.columnpkwiu; } }
            internal global::System.Data.DataColumn jmColumn { get { return this.columnjm; } }
            internal global::System.Data.DataColumn iloscColumn { get { return this.columnilosc; } }
            internal global::System.Data.DataColumn cena_jedn_bruttoColumn { get { return this.columncena_jedn_brutto; } }
            internal global::System.Data.DataColumn vatColumn { get { return this.columnvat; } }
            internal global::System.Data.DataColumn wartosc_bruttoColumn { get { return this.columnwartosc_brutto; } }
            internal global::System.Data.DataColumn wartosc_nettoColumn { get { return this.columnwartosc_netto; } }
            internal global::System.Data.DataColumn kwota_vatColumn { get { return this.columnkwota_vat; } }
            internal global::System.Data.DataColumn rabat_kwotaColumn { get { return this.columnrabat_kwota; } }
            internal global::System.Data.DataColumn rabat_procentColumn { get { return this.columnrabat_procent; } }

            /// <summary>
            /// Rows are DataFaktura2Row objects, a type separate from DataFakturaRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataFaktura2Row(builder);
            }

            /// <summary>
            /// Row type used by DataTable for typed row arrays.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(DataFaktura2Row);
            }
        }

        public partial class VatFKDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Four text columns: vat, n, v and b.
            /// </summary>
            private global::System.Data.DataColumn columnvat;
            private global::System.Data.DataColumn columnn;
            private global::System.Data.DataColumn columnv;
            private global::System.Data.DataColumn columnb;

            /// <summary>
            /// Added by the DataRap1 constructor under the name VatFK.
            /// </summary>
            public VatFKDataTable() : base("VatFK") {
                this.columnvat = this.Columns.Add("vat", typeof(string));
                this.columnn = this.Columns.Add("n", typeof(string));
                this.columnv = this.Columns.Add("v", typeof(string));
                this.columnb = this.Columns.Add("b", typeof(string));
            }

            /// <summary>
            /// Accessors in column order vat, n, v, b.
            /// </summary>
            internal global::System.Data.DataColumn vatColumn { get { return this.columnvat; } }
            internal global::System.Data.DataColumn nColumn { get { return this.columnn; } }
            internal global::System.Data.DataColumn vColumn { get { return this.columnv; } }
            internal global::System.Data.DataColumn bColumn { get { return this.columnb; } }

            /// <summary>
            /// Rows of this table are VatFKRow objects.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new VatFKRow(builder);
            }

            protected override global::System.Type GetRowType() {
                // Row type used by DataTable for typed row arrays.
                return typeof(VatFKRow);
            }
        }

        public partial class raportAllDataTable : global::System.Data.DataTable {

            /// <summary>
            /// Five columns, col1 decimal and the rest text, with the same layout as raportAll2.
            /// </summary>
            private global::System.Data.DataColumn columncol1;
            private global::System.Data.DataColumn columncol2;
            private global::System.Data.DataColumn columncol3;
            private global::System.Data.DataColumn columncol4;
            private global::System.Data.DataColumn columncol5;

            /// <summary>
            /// Added by the DataRap1 constructor under the name raportAll.
            /// </summary>
            public raportAllDataTable() : base("raportAll") {
                this.columncol1 = this.Columns.Add("col1", typeof(decimal));
                this.columncol2 = this.Columns.Add("col2", typeof(string));
                this.columncol3 = this.Columns.Add("col3", typeof(string));
                this.columncol4 = this.Columns.Add("col4", typeof(string));
                this.columncol5 = this.Columns.Add("col5", typeof(string));
            }

            /// <summary>
            /// This table overrides neither NewRowFromBuilder nor GetRowType, so its rows are plain
            /// DataRow objects, read by column name or through these accessors.
            /// </summary>
            internal global::System.Data.DataColumn col1Column { get { return this.columncol1; } }
            internal global::System.Data.DataColumn col2Column { get { return this.columncol2; } }
            internal global::System.Data.DataColumn col3Column { get { return this.columncol3; } }
            internal global::System.Data.DataColumn col4Column { get { return this.columncol4; } }
            internal global::System.Data.DataColumn col5Column { get { return this.columncol5; } }
        }
    }
}
