namespace MiniMag
{
    partial class FK
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows
        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbDataFV = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNrFV = new MiniMag.MyTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDataSprzedazy = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.tbDataWystawienia = new System.Windows.Forms.DateTimePicker();
            this.tbNrFK = new MiniMag.MyTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbKonKod = new System.Windows.Forms.MaskedTextBox();
            this.tbKonMiasto = new MiniMag.MyTextBox();
            this.tbKonNip = new MiniMag.MyTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbKonAdres = new MiniMag.MyTextBox();
            this.tbKonNazwa = new MiniMag.MyTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPrzyczynaKorekty = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dgFV = new System.Windows.Forms.DataGridView();
            this.lp1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosc1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jm1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_netto1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vat1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_vat1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_brutto1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_towaru1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkwiu1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.dgFK = new System.Windows.Forms.DataGridView();
            this.lp2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jm2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rabat2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_netto2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vat2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.wart_vat2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_brutto2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_towaru2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkwiu2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbMetodaPlatnosci = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btDrukuj = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.lbTerminPlatnosci = new System.Windows.Forms.Label();
            this.tbTerminPlatnosci = new System.Windows.Forms.DateTimePicker();
            this.lbDni = new System.Windows.Forms.Label();
            this.btDodaj = new System.Windows.Forms.Button();
            this.cbBazy = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbRazemPoRab = new MiniMag.MyTextBox();
            this.tbRabatKwot = new MiniMag.MyTextBox();
            this.tbRabatProc = new MiniMag.MyTextBox();
            this.tbRazemPrzedRab = new MiniMag.MyTextBox();
            this.tbZaplacono = new MiniMag.MyTextBox();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFK)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.tbDataFV);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.tbNrFV);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.tbDataSprzedazy);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbDataWystawienia);
            this.groupBox3.Controls.Add(this.tbNrFK);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(974, 79);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dane idenyfikacyjne";
            // 
            // tbDataFV
            // 
            this.tbDataFV.CustomFormat = "yyyy-MM-dd";
            this.tbDataFV.Enabled = false;
            this.tbDataFV.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tbDataFV.Location = new System.Drawing.Point(292, 46);
            this.tbDataFV.Name = "tbDataFV";
            this.tbDataFV.Size = new System.Drawing.Size(81, 20);
            this.tbDataFV.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(247, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "z dnia";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbNrFV
            // 
            this.tbNrFV.Location = new System.Drawing.Point(136, 46);
            this.tbNrFV.myAfterComma = 0;
            this.tbNrFV.myCommaAllowed = false;
            this.tbNrFV.myEnterNotAllowed = false;
            this.tbNrFV.myIfCtrlV = false;
            this.tbNrFV.myIpFormat = false;
            this.tbNrFV.myLeftZeroAllowed = false;
            this.tbNrFV.myNegativeAllowed = false;
            this.tbNrFV.myNotEmptyAllowed = false;
            this.tbNrFV.myNotZeroAllowed = false;
            this.tbNrFV.myOnlyDigit = false;
            this.tbNrFV.myUpper = false;
            this.tbNrFV.Name = "tbNrFV";
            this.tbNrFV.ReadOnly = true;
            this.tbNrFV.Size = new System.Drawing.Size(100, 20);
            this.tbNrFV.sizeable = false;
            this.tbNrFV.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Do faktury";
            // 
            // tbDataSprzedazy
            // 
            this.tbDataSprzedazy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDataSprzedazy.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataSprzedazy.Location = new System.Drawing.Point(867, 46);
            this.tbDataSprzedazy.Name = "tbDataSprzedazy";
            this.tbDataSprzedazy.Size = new System.Drawing.Size(100, 20);
            this.tbDataSprzedazy.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(689, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(166, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Data dostawy / wykonania usługi";
            // 
            // tbDataWystawienia
            // 
            this.tbDataWystawienia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDataWystawienia.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataWystawienia.Location = new System.Drawing.Point(867, 18);
            this.tbDataWystawienia.Name = "tbDataWystawienia";
            this.tbDataWystawienia.Size = new System.Drawing.Size(100, 20);
            this.tbDataWystawienia.TabIndex = 6;
            this.tbDataWystawienia.ValueChanged += new System.EventHandler(this.tbDataWystawienia_ValueChanged);
            // 
            // tbNrFK
            // 
            this.tbNrFK.Location = new System.Drawing.Point(136, 18);
            this.tbNrFK.myAfterComma = 0;
            this.tbNrFK.myCommaAllowed = false;
            this.tbNrFK.myEnterNotAllowed = false;
            this.tbNrFK.myIfCtrlV = false;
            this.tbNrFK.myIpFormat = false;
            this.tbNrFK.myLeftZeroAllowed = false;
            this.tbNrFK.myNegativeAllowed = false;
            this.tbNrFK.myNotEmptyAllowed = false;
            this.tbNrFK.myNotZeroAllowed = false;
            this.tbNrFK.myOnlyDigit = false;
            this.tbNrFK.myUpper = false;
            this.tbNrFK.Name = "tbNrFK";
            this.tbNrFK.Size = new System.Drawing.Size(100, 20);
            this.tbNrFK.sizeable = false;
            this.tbNrFK.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Nr faktury korygującej";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(762, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Data wystawienia";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.tbKonKod);
            this.groupBox2.Controls.Add(this.tbKonMiasto);
            this.groupBox2.Controls.Add(this.tbKonNip);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbKonAdres);
            this.groupBox2.Controls.Add(this.tbKonNazwa);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(12, 106);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(974, 76);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nabywca";
            // 
            // tbKonKod
            // 
            this.tbKonKod.Location = new System.Drawing.Point(52, 50);
            this.tbKonKod.Mask = "00-000";
            this.tbKonKod.Name = "tbKonKod";
            this.tbKonKod.ReadOnly = true;
            this.tbKonKod.Size = new System.Drawing.Size(39, 20);
            this.tbKonKod.TabIndex = 3;
            // 
            // tbKonMiasto
            // 
            this.tbKonMiasto.Location = new System.Drawing.Point(715, 24);
            this.tbKonMiasto.MaxLength = 60;
            this.tbKonMiasto.myAfterComma = 0;
            this.tbKonMiasto.myCommaAllowed = false;
            this.tbKonMiasto.myEnterNotAllowed = false;
            this.tbKonMiasto.myIfCtrlV = false;
            this.tbKonMiasto.myIpFormat = false;
            this.tbKonMiasto.myLeftZeroAllowed = false;
            this.tbKonMiasto.myNegativeAllowed = false;
            this.tbKonMiasto.myNotEmptyAllowed = false;
            this.tbKonMiasto.myNotZeroAllowed = false;
            this.tbKonMiasto.myOnlyDigit = false;
            this.tbKonMiasto.myUpper = false;
            this.tbKonMiasto.Name = "tbKonMiasto";
            this.tbKonMiasto.ReadOnly = true;
            this.tbKonMiasto.Size = new System.Drawing.Size(253, 20);
            this.tbKonMiasto.sizeable = false;
            this.tbKonMiasto.TabIndex = 2;
            // 
            // tbKonNip
            // 
            this.tbKonNip.Location = new System.Drawing.Point(136, 50);
            this.tbKonNip.MaxLength = 10;
            this.tbKonNip.myAfterComma = 0;
            this.tbKonNip.myCommaAllowed = false;
            this.tbKonNip.myEnterNotAllowed = false;
            this.tbKonNip.myIfCtrlV = false;
            this.tbKonNip.myIpFormat = false;
            this.tbKonNip.myLeftZeroAllowed = false;
            this.tbKonNip.myNegativeAllowed = false;
            this.tbKonNip.myNotEmptyAllowed = false;
            this.tbKonNip.myNotZeroAllowed = false;
            this.tbKonNip.myOnlyDigit = true;
            this.tbKonNip.myUpper = false;
            this.tbKonNip.Name = "tbKonNip";
            this.tbKonNip.ReadOnly = true;
            this.tbKonNip.Size = new System.Drawing.Size(134, 20);
            this.tbKonNip.sizeable = false;
            this.tbKonNip.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Kod";
            // 
            // tbKonAdres
            // 
            this.tbKonAdres.Location = new System.Drawing.Point(429, 24);
            this.tbKonAdres.MaxLength = 60;
            this.tbKonAdres.myAfterComma = 0;
            this.tbKonAdres.myCommaAllowed = false;
            this.tbKonAdres.myEnterNotAllowed = false;
            this.tbKonAdres.myIfCtrlV = false;
            this.tbKonAdres.myIpFormat = false;
            this.tbKonAdres.myLeftZeroAllowed = false;
            this.tbKonAdres.myNegativeAllowed = false;
            this.tbKonAdres.myNotEmptyAllowed = false;
            this.tbKonAdres.myNotZeroAllowed = false;
            this.tbKonAdres.myOnlyDigit = false;
            this.tbKonAdres.myUpper = false;
            this.tbKonAdres.Name = "tbKonAdres";
            this.tbKonAdres.ReadOnly = true;
            this.tbKonAdres.Size = new System.Drawing.Size(280, 20);
            this.tbKonAdres.sizeable = false;
            this.tbKonAdres.TabIndex = 1;
            // 
            // tbKonNazwa
            // 
            this.tbKonNazwa.Location = new System.Drawing.Point(52, 24);
            this.tbKonNazwa.MaxLength = 100;
            this.tbKonNazwa.myAfterComma = 0;
            this.tbKonNazwa.myCommaAllowed = false;
            this.tbKonNazwa.myEnterNotAllowed = false;
            this.tbKonNazwa.myIfCtrlV = false;
            this.tbKonNazwa.myIpFormat = false;
            this.tbKonNazwa.myLeftZeroAllowed = false;
            this.tbKonNazwa.myNegativeAllowed = false;
            this.tbKonNazwa.myNotEmptyAllowed = false;
            this.tbKonNazwa.myNotZeroAllowed = false;
            this.tbKonNazwa.myOnlyDigit = false;
            this.tbKonNazwa.myUpper = false;
            this.tbKonNazwa.Name = "tbKonNazwa";
            this.tbKonNazwa.ReadOnly = true;
            this.tbKonNazwa.Size = new System.Drawing.Size(371, 20);
            this.tbKonNazwa.sizeable = false;
            this.tbKonNazwa.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(105, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "NIP";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Nazwa";
            // 
            // cbPrzyczynaKorekty
            // 
            this.cbPrzyczynaKorekty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPrzyczynaKorekty.FormattingEnabled = true;
            this.cbPrzyczynaKorekty.Items.AddRange(new object[] {
            "Korekta ilości",
            "Korekta ceny",
            "Korekta ilości i ceny"});
            this.cbPrzyczynaKorekty.Location = new System.Drawing.Point(120, 188);
            this.cbPrzyczynaKorekty.Name = "cbPrzyczynaKorekty";
            this.cbPrzyczynaKorekty.Size = new System.Drawing.Size(866, 21);
            this.cbPrzyczynaKorekty.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 191);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Przyczyna korekty";
            // 
            // dgFV
            // 
            this.dgFV.AllowUserToAddRows = false;
            this.dgFV.AllowUserToDeleteRows = false;
            this.dgFV.AllowUserToResizeRows = false;
            this.dgFV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgFV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgFV.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgFV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lp1,
            this.nazwa1,
            this.ilosc1,
            this.jm1,
            this.cena1,
            this.rabat,
            this.wart_netto1,
            this.vat1,
            this.wart_vat1,
            this.wart_brutto1,
            this.pid_towaru1,
            this.pid1,
            this.pkwiu1});
            this.dgFV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgFV.Location = new System.Drawing.Point(12, 243);
            this.dgFV.Name = "dgFV";
            this.dgFV.ReadOnly = true;
            this.dgFV.RowHeadersVisible = false;
            this.dgFV.Size = new System.Drawing.Size(974, 160);
            this.dgFV.TabIndex = 3;
            // 
            // lp1
            // 
            this.lp1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lp1.FillWeight = 65.66347F;
            this.lp1.HeaderText = "Lp.";
            this.lp1.Name = "lp1";
            this.lp1.ReadOnly = true;
            this.lp1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lp1.Width = 30;
            // 
            // nazwa1
            // 
            this.nazwa1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa1.FillWeight = 119.2942F;
            this.nazwa1.HeaderText = "Nazwa towaru/usługi";
            this.nazwa1.Name = "nazwa1";
            this.nazwa1.ReadOnly = true;
            this.nazwa1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ilosc1
            // 
            this.ilosc1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N3";
            dataGridViewCellStyle1.NullValue = null;
            this.ilosc1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ilosc1.FillWeight = 30.01982F;
            this.ilosc1.HeaderText = "Ilość";
            this.ilosc1.Name = "ilosc1";
            this.ilosc1.ReadOnly = true;
            this.ilosc1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ilosc1.Width = 56;
            // 
            // jm1
            // 
            this.jm1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.jm1.FillWeight = 31.13442F;
            this.jm1.HeaderText = "J.m";
            this.jm1.Name = "jm1";
            this.jm1.ReadOnly = true;
            this.jm1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.jm1.Width = 30;
            // 
            // cena1
            // 
            this.cena1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.cena1.DefaultCellStyle = dataGridViewCellStyle2;
            this.cena1.FillWeight = 42.19691F;
            this.cena1.HeaderText = "Cena jedn. brutto";
            this.cena1.Name = "cena1";
            this.cena1.ReadOnly = true;
            this.cena1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cena1.Width = 78;
            // 
            // rabat
            // 
            this.rabat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.rabat.DataPropertyName = "rabat";
            this.rabat.HeaderText = "Rabat";
            this.rabat.Name = "rabat";
            this.rabat.ReadOnly = true;
            this.rabat.Width = 50;
            // 
            // wart_netto1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.wart_netto1.DefaultCellStyle = dataGridViewCellStyle3;
            this.wart_netto1.FillWeight = 42.48815F;
            this.wart_netto1.HeaderText = "Wartość netto";
            this.wart_netto1.Name = "wart_netto1";
            this.wart_netto1.ReadOnly = true;
            this.wart_netto1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vat1
            // 
            this.vat1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.vat1.DefaultCellStyle = dataGridViewCellStyle4;
            this.vat1.FillWeight = 32.93776F;
            this.vat1.HeaderText = "Stawka VAT[%]";
            this.vat1.Name = "vat1";
            this.vat1.ReadOnly = true;
            this.vat1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.vat1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.vat1.Width = 50;
            // 
            // wart_vat1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.wart_vat1.DefaultCellStyle = dataGridViewCellStyle5;
            this.wart_vat1.FillWeight = 42.43076F;
            this.wart_vat1.HeaderText = "Kwota VAT";
            this.wart_vat1.Name = "wart_vat1";
            this.wart_vat1.ReadOnly = true;
            this.wart_vat1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wart_brutto1
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle6.Format = "N2";
            this.wart_brutto1.DefaultCellStyle = dataGridViewCellStyle6;
            this.wart_brutto1.FillWeight = 42.27138F;
            this.wart_brutto1.HeaderText = "Wartość brutto";
            this.wart_brutto1.Name = "wart_brutto1";
            this.wart_brutto1.ReadOnly = true;
            this.wart_brutto1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pid_towaru1
            // 
            this.pid_towaru1.HeaderText = "pid_towaru";
            this.pid_towaru1.Name = "pid_towaru1";
            this.pid_towaru1.ReadOnly = true;
            this.pid_towaru1.Visible = false;
            // 
            // pid1
            // 
            this.pid1.HeaderText = "pid1";
            this.pid1.Name = "pid1";
            this.pid1.ReadOnly = true;
            this.pid1.Visible = false;
            // 
            // pkwiu1
            // 
            this.pkwiu1.HeaderText = "pkwiu";
            this.pkwiu1.Name = "pkwiu1";
            this.pkwiu1.ReadOnly = true;
            this.pkwiu1.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(9, 224);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 16);
            this.label5.TabIndex = 14;
            this.label5.Text = "Jest:";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.Location = new System.Drawing.Point(8, 406);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 16);
            this.label11.TabIndex = 15;
            this.label11.Text = "Winno być:";
            // 
            // dgFK
            // 
            this.dgFK.AllowUserToAddRows = false;
            this.dgFK.AllowUserToDeleteRows = false;
            this.dgFK.AllowUserToResizeRows = false;
            this.dgFK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgFK.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgFK.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgFK.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFK.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lp2,
            this.nazwa2,
            this.ilosc2,
            this.jm2,
            this.cena2,
            this.rabat2,
            this.wart_netto2,
            this.vat2,
            this.wart_vat2,
            this.wart_brutto2,
            this.pid_towaru2,
            this.pid2,
            this.pkwiu2});
            this.dgFK.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgFK.Location = new System.Drawing.Point(12, 425);
            this.dgFK.MultiSelect = false;
            this.dgFK.Name = "dgFK";
            this.dgFK.RowHeadersVisible = false;
            this.dgFK.Size = new System.Drawing.Size(974, 160);
            this.dgFK.TabIndex = 4;
            this.dgFK.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFK_CellEndEdit);
            this.dgFK.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgFK_DataError);
            // 
            // lp2
            // 
            this.lp2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lp2.FillWeight = 65.66347F;
            this.lp2.HeaderText = "Lp.";
            this.lp2.Name = "lp2";
            this.lp2.ReadOnly = true;
            this.lp2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lp2.Width = 30;
            // 
            // nazwa2
            // 
            this.nazwa2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa2.FillWeight = 119.2942F;
            this.nazwa2.HeaderText = "Nazwa towaru/usługi";
            this.nazwa2.Name = "nazwa2";
            this.nazwa2.ReadOnly = true;
            this.nazwa2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ilosc2
            // 
            this.ilosc2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N3";
            dataGridViewCellStyle7.NullValue = null;
            this.ilosc2.DefaultCellStyle = dataGridViewCellStyle7;
            this.ilosc2.FillWeight = 30.01982F;
            this.ilosc2.HeaderText = "Ilość";
            this.ilosc2.Name = "ilosc2";
            this.ilosc2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ilosc2.Width = 56;
            // 
            // jm2
            // 
            this.jm2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.jm2.FillWeight = 31.13442F;
            this.jm2.HeaderText = "J.m";
            this.jm2.Name = "jm2";
            this.jm2.ReadOnly = true;
            this.jm2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.jm2.Width = 30;
            // 
            // cena2
            // 
            this.cena2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = null;
            this.cena2.DefaultCellStyle = dataGridViewCellStyle8;
            this.cena2.FillWeight = 42.19691F;
            this.cena2.HeaderText = "Cena jedn. brutto";
            this.cena2.Name = "cena2";
            this.cena2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cena2.Width = 78;
            // 
            // rabat2
            // 
            this.rabat2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.rabat2.HeaderText = "";
            this.rabat2.Name = "rabat2";
            this.rabat2.Width = 50;
            // 
            // wart_netto2
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = null;
            this.wart_netto2.DefaultCellStyle = dataGridViewCellStyle9;
            this.wart_netto2.FillWeight = 42.48815F;
            this.wart_netto2.HeaderText = "Wartość netto";
            this.wart_netto2.Name = "wart_netto2";
            this.wart_netto2.ReadOnly = true;
            this.wart_netto2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vat2
            // 
            this.vat2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.vat2.DefaultCellStyle = dataGridViewCellStyle10;
            this.vat2.FillWeight = 32.93776F;
            this.vat2.HeaderText = "Stawka VAT[%]";
            this.vat2.Name = "vat2";
            this.vat2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.vat2.Width = 50;
            // 
            // wart_vat2
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            this.wart_vat2.DefaultCellStyle = dataGridViewCellStyle11;
            this.wart_vat2.FillWeight = 42.43076F;
            this.wart_vat2.HeaderText = "Kwota VAT";
            this.wart_vat2.Name = "wart_vat2";
            this.wart_vat2.ReadOnly = true;
            this.wart_vat2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.wart_vat2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wart_brutto2
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle12.Format = "N2";
            this.wart_brutto2.DefaultCellStyle = dataGridViewCellStyle12;
            this.wart_brutto2.FillWeight = 42.27138F;
            this.wart_brutto2.HeaderText = "Wartość brutto";
            this.wart_brutto2.Name = "wart_brutto2";
            this.wart_brutto2.ReadOnly = true;
            this.wart_brutto2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pid_towaru2
            // 
            this.pid_towaru2.HeaderText = "Pid";
            this.pid_towaru2.Name = "pid_towaru2";
            this.pid_towaru2.Visible = false;
            // 
            // pid2
            // 
            this.pid2.HeaderText = "pid2";
            this.pid2.Name = "pid2";
            this.pid2.Visible = false;
            // 
            // pkwiu2
            // 
            this.pkwiu2.HeaderText = "pkwiu";
            this.pkwiu2.Name = "pkwiu2";
            this.pkwiu2.Visible = false;
            // 
            // cbMetodaPlatnosci
            // 
            this.cbMetodaPlatnosci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbMetodaPlatnosci.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMetodaPlatnosci.FormattingEnabled = true;
            this.cbMetodaPlatnosci.Items.AddRange(new object[] {
            "gotówka",
            "przelew",
            "kredyt z odroczną płatnością",
            "karta płatnicza",
            "zapłacona"});
            this.cbMetodaPlatnosci.Location = new System.Drawing.Point(108, 629);
            this.cbMetodaPlatnosci.Name = "cbMetodaPlatnosci";
            this.cbMetodaPlatnosci.Size = new System.Drawing.Size(168, 21);
            this.cbMetodaPlatnosci.TabIndex = 5;
            this.cbMetodaPlatnosci.SelectionChangeCommitted += new System.EventHandler(this.cbMetodaPlatnosci_SelectionChangeCommitted);
            this.cbMetodaPlatnosci.SelectedIndexChanged += new System.EventHandler(this.cbMetodaPlatnosci_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 631);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 13);
            this.label15.TabIndex = 53;
            this.label15.Text = "Sposób zapłaty: ";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(801, 600);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = 55;
            this.label12.Text = "Razem: ";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 664);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(66, 13);
            this.label13.TabIndex = 57;
            this.label13.Text = "Zapłacono: ";
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.Location = new System.Drawing.Point(912, 681);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 10;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.Location = new System.Drawing.Point(728, 681);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btDrukuj.TabIndex = 8;
            this.btDrukuj.Text = "Drukuj";
            this.btDrukuj.UseVisualStyleBackColor = true;
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.Location = new System.Drawing.Point(821, 681);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 9;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // lbTerminPlatnosci
            // 
            this.lbTerminPlatnosci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTerminPlatnosci.AutoSize = true;
            this.lbTerminPlatnosci.Location = new System.Drawing.Point(335, 632);
            this.lbTerminPlatnosci.Name = "lbTerminPlatnosci";
            this.lbTerminPlatnosci.Size = new System.Drawing.Size(89, 13);
            this.lbTerminPlatnosci.TabIndex = 63;
            this.lbTerminPlatnosci.Text = "Termin płatności:";
            this.lbTerminPlatnosci.Visible = false;
            // 
            // tbTerminPlatnosci
            // 
            this.tbTerminPlatnosci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbTerminPlatnosci.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbTerminPlatnosci.Location = new System.Drawing.Point(430, 630);
            this.tbTerminPlatnosci.Name = "tbTerminPlatnosci";
            this.tbTerminPlatnosci.Size = new System.Drawing.Size(100, 20);
            this.tbTerminPlatnosci.TabIndex = 6;
            this.tbTerminPlatnosci.Visible = false;
            this.tbTerminPlatnosci.ValueChanged += new System.EventHandler(this.tbTerminPlatnosci_ValueChanged);
            // 
            // lbDni
            // 
            this.lbDni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbDni.AutoSize = true;
            this.lbDni.Location = new System.Drawing.Point(282, 632);
            this.lbDni.Name = "lbDni";
            this.lbDni.Size = new System.Drawing.Size(29, 13);
            this.lbDni.TabIndex = 64;
            this.lbDni.Text = "Dni: ";
            this.lbDni.Visible = false;
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.Location = new System.Drawing.Point(11, 591);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(75, 23);
            this.btDodaj.TabIndex = 65;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // cbBazy
            // 
            this.cbBazy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBazy.FormattingEnabled = true;
            this.cbBazy.Location = new System.Drawing.Point(792, 215);
            this.cbBazy.Name = "cbBazy";
            this.cbBazy.Size = new System.Drawing.Size(194, 21);
            this.cbBazy.TabIndex = 67;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(703, 218);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 13);
            this.label14.TabIndex = 68;
            this.label14.Text = "Baza towarowa:";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(801, 626);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 69;
            this.label16.Text = "Rabat: ";
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(897, 629);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(21, 13);
            this.label17.TabIndex = 72;
            this.label17.Text = "[%]";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(802, 652);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(46, 13);
            this.label18.TabIndex = 73;
            this.label18.Text = "Razem: ";
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(974, 630);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(16, 13);
            this.label19.TabIndex = 75;
            this.label19.Text = "zł";
            // 
            // tbRazemPoRab
            // 
            this.tbRazemPoRab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRazemPoRab.Location = new System.Drawing.Point(857, 650);
            this.tbRazemPoRab.myAfterComma = 2;
            this.tbRazemPoRab.myCommaAllowed = true;
            this.tbRazemPoRab.myEnterNotAllowed = false;
            this.tbRazemPoRab.myIfCtrlV = false;
            this.tbRazemPoRab.myIpFormat = false;
            this.tbRazemPoRab.myLeftZeroAllowed = false;
            this.tbRazemPoRab.myNegativeAllowed = false;
            this.tbRazemPoRab.myNotEmptyAllowed = false;
            this.tbRazemPoRab.myNotZeroAllowed = false;
            this.tbRazemPoRab.myOnlyDigit = false;
            this.tbRazemPoRab.myUpper = false;
            this.tbRazemPoRab.Name = "tbRazemPoRab";
            this.tbRazemPoRab.ReadOnly = true;
            this.tbRazemPoRab.Size = new System.Drawing.Size(130, 20);
            this.tbRazemPoRab.sizeable = false;
            this.tbRazemPoRab.TabIndex = 74;
            this.tbRazemPoRab.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbRabatKwot
            // 
            this.tbRabatKwot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRabatKwot.Location = new System.Drawing.Point(919, 624);
            this.tbRabatKwot.myAfterComma = 2;
            this.tbRabatKwot.myCommaAllowed = true;
            this.tbRabatKwot.myEnterNotAllowed = false;
            this.tbRabatKwot.myIfCtrlV = false;
            this.tbRabatKwot.myIpFormat = false;
            this.tbRabatKwot.myLeftZeroAllowed = false;
            this.tbRabatKwot.myNegativeAllowed = false;
            this.tbRabatKwot.myNotEmptyAllowed = false;
            this.tbRabatKwot.myNotZeroAllowed = false;
            this.tbRabatKwot.myOnlyDigit = true;
            this.tbRabatKwot.myUpper = false;
            this.tbRabatKwot.Name = "tbRabatKwot";
            this.tbRabatKwot.Size = new System.Drawing.Size(53, 20);
            this.tbRabatKwot.sizeable = false;
            this.tbRabatKwot.TabIndex = 71;
            this.tbRabatKwot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRabatKwot.Leave += new System.EventHandler(this.tbRabatKwot_Leave);
            // 
            // tbRabatProc
            // 
            this.tbRabatProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRabatProc.Location = new System.Drawing.Point(856, 624);
            this.tbRabatProc.MaxLength = 5;
            this.tbRabatProc.myAfterComma = 2;
            this.tbRabatProc.myCommaAllowed = true;
            this.tbRabatProc.myEnterNotAllowed = false;
            this.tbRabatProc.myIfCtrlV = false;
            this.tbRabatProc.myIpFormat = false;
            this.tbRabatProc.myLeftZeroAllowed = false;
            this.tbRabatProc.myNegativeAllowed = true;
            this.tbRabatProc.myNotEmptyAllowed = false;
            this.tbRabatProc.myNotZeroAllowed = false;
            this.tbRabatProc.myOnlyDigit = true;
            this.tbRabatProc.myUpper = false;
            this.tbRabatProc.Name = "tbRabatProc";
            this.tbRabatProc.Size = new System.Drawing.Size(40, 20);
            this.tbRabatProc.sizeable = false;
            this.tbRabatProc.TabIndex = 70;
            this.tbRabatProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRabatProc.Leave += new System.EventHandler(this.tbRabatProc_Leave);
            // 
            // tbRazemPrzedRab
            // 
            this.tbRazemPrzedRab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRazemPrzedRab.Location = new System.Drawing.Point(856, 598);
            this.tbRazemPrzedRab.myAfterComma = 2;
            this.tbRazemPrzedRab.myCommaAllowed = true;
            this.tbRazemPrzedRab.myEnterNotAllowed = false;
            this.tbRazemPrzedRab.myIfCtrlV = false;
            this.tbRazemPrzedRab.myIpFormat = false;
            this.tbRazemPrzedRab.myLeftZeroAllowed = false;
            this.tbRazemPrzedRab.myNegativeAllowed = false;
            this.tbRazemPrzedRab.myNotEmptyAllowed = false;
            this.tbRazemPrzedRab.myNotZeroAllowed = false;
            this.tbRazemPrzedRab.myOnlyDigit = false;
            this.tbRazemPrzedRab.myUpper = false;
            this.tbRazemPrzedRab.Name = "tbRazemPrzedRab";
            this.tbRazemPrzedRab.ReadOnly = true;
            this.tbRazemPrzedRab.Size = new System.Drawing.Size(130, 20);
            this.tbRazemPrzedRab.sizeable = false;
            this.tbRazemPrzedRab.TabIndex = 61;
            this.tbRazemPrzedRab.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbZaplacono
            // 
            this.tbZaplacono.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbZaplacono.Location = new System.Drawing.Point(108, 662);
            this.tbZaplacono.myAfterComma = 2;
            this.tbZaplacono.myCommaAllowed = true;
            this.tbZaplacono.myEnterNotAllowed = false;
            this.tbZaplacono.myIfCtrlV = false;
            this.tbZaplacono.myIpFormat = false;
            this.tbZaplacono.myLeftZeroAllowed = false;
            this.tbZaplacono.myNegativeAllowed = false;
            this.tbZaplacono.myNotEmptyAllowed = false;
            this.tbZaplacono.myNotZeroAllowed = false;
            this.tbZaplacono.myOnlyDigit = false;
            this.tbZaplacono.myUpper = false;
            this.tbZaplacono.Name = "tbZaplacono";
            this.tbZaplacono.Size = new System.Drawing.Size(168, 20);
            this.tbZaplacono.sizeable = false;
            this.tbZaplacono.TabIndex = 7;
            this.tbZaplacono.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 716);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.tbRazemPoRab);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.tbRabatKwot);
            this.Controls.Add(this.tbRabatProc);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cbBazy);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.lbDni);
            this.Controls.Add(this.tbTerminPlatnosci);
            this.Controls.Add(this.lbTerminPlatnosci);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.tbRazemPrzedRab);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.tbZaplacono);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbMetodaPlatnosci);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.dgFK);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgFV);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbPrzyczynaKorekty);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Icon = global::MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1013, 755);
            this.Name = "FK";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Faktura korygująca";
            this.Load += new System.EventHandler(this.FK_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DateTimePicker tbDataSprzedazy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker tbDataWystawienia;
        private MyTextBox tbNrFK;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private MyTextBox tbNrFV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox tbKonKod;
        private MyTextBox tbKonMiasto;
        private MyTextBox tbKonNip;
        private System.Windows.Forms.Label label10;
        private MyTextBox tbKonAdres;
        private MyTextBox tbKonNazwa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbPrzyczynaKorekty;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgFV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridView dgFK;
        private System.Windows.Forms.ComboBox cbMetodaPlatnosci;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private MyTextBox tbZaplacono;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btDrukuj;
        private MyTextBox tbRazemPrzedRab;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Label lbTerminPlatnosci;
        private System.Windows.Forms.DateTimePicker tbTerminPlatnosci;
        private System.Windows.Forms.Label lbDni;
        private System.Windows.Forms.DateTimePicker tbDataFV;
        private System.Windows.Forms.Button btDodaj;
        private System.Windows.Forms.ComboBox cbBazy;
        private System.Windows.Forms.Label label14;
        private MyTextBox tbRabatProc;
        private System.Windows.Forms.Label label16;
        private MyTextBox tbRabatKwot;
        private System.Windows.Forms.Label label17;
        private MyTextBox tbRazemPoRab;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosc1;
        private System.Windows.Forms.DataGridViewTextBoxColumn jm1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_netto1;
        private System.Windows.Forms.DataGridViewTextBoxColumn vat1;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_vat1;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_brutto1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_towaru1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkwiu1;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp2;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn jm2;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena2;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_netto2;
        private System.Windows.Forms.DataGridViewComboBoxColumn vat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_vat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_brutto2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_towaru2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkwiu2;
    }
}
