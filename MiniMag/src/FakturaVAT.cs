/*
 * Lays out the invoice form: buyer and recipient panels, a line-item grid, per-VAT-rate
 * net/VAT/gross totals, and payment and action controls, with their events hooked to the form's
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlServerCe;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.Shared;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace MiniMag {
	public partial class FakturaVAT:Form{
		/// <summary>
		/// Layout is suspended before any control is configured and resumed at the end, so all
		/// controls lay out only once.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupbox21 = new System.Windows.Forms.GroupBox();
			this.button6 = new System.Windows.Forms.Button();
			this.rbRabat = new System.Windows.Forms.RadioButton();
			this.rbNarzut = new System.Windows.Forms.RadioButton();
			this.sp_kod = new System.Windows.Forms.Label();
			this.sp_nip = new System.Windows.Forms.Label();
			this.sp_miasto = new System.Windows.Forms.Label();
			this.sp_adres = new System.Windows.Forms.Label();
			this.sp_nazwa = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.komKod = new System.Windows.Forms.MaskedTextBox();
			this.konMiasto = new MyTextBox();
			this.konNip = new MyTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.konAdres = new MyTextBox();
			this.konNazwa = new MyTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tbExtraNrParag = new MyTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.data_sp = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.data_wystawienie = new System.Windows.Forms.DateTimePicker();
			this.nr_fak = new MyTextBox();
			this.lbNrFaktury = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cbBazyMagazyny = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dgFaktura = new System.Windows.Forms.DataGridView();
			this.lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ean = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.magazyn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dodaj = new System.Windows.Forms.DataGridViewButtonColumn();
			this.pkwiu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ilosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.jm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cena_jedn_brutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rabatProcent = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rabatKwota = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wartosc_netto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.vat = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.kwota_vat = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wartosc_brutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.usun = new System.Windows.Forms.DataGridViewButtonColumn();
			this.pid_towaru = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pid_kasy = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripUsun = new System.Windows.Forms.ToolStripMenuItem();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.lbWtym = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cbMetodaPlatnosci = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.gbPG = new System.Windows.Forms.GroupBox();
			this.gbFK = new System.Windows.Forms.GroupBox();
			this.buttonWybierzFak = new System.Windows.Forms.Button();
			this.textBoxDokRef = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.lbParagony = new System.Windows.Forms.ListBox();
			this.buttonWybierzParagon = new System.Windows.Forms.Button();
			this.gbFV = new System.Windows.Forms.GroupBox();
			this.rbMagazyn = new System.Windows.Forms.RadioButton();
			this.rbBaza = new System.Windows.Forms.RadioButton();
			this.btUsunZaznaczone = new System.Windows.Forms.Button();
			this.btDodajTowar = new System.Windows.Forms.Button();
			this.checkDupl = new System.Windows.Forms.CheckBox();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label_vat0 = new System.Windows.Forms.Label();
			this.label_vat1 = new System.Windows.Forms.Label();
			this.label_vat2 = new System.Windows.Forms.Label();
			this.label_vat3 = new System.Windows.Forms.Label();
			this.label_vat4 = new System.Windows.Forms.Label();
			this.label_vat5 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label_vat6 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.button7 = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.lbRabat = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbOdbKod = new System.Windows.Forms.MaskedTextBox();
			this.tbOdbMiasto = new MyTextBox();
			this.tbOdbNIP = new MyTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.tbOdbAdres = new MyTextBox();
			this.tbOdbiorca = new MyTextBox();
			this.btOdbiorca = new System.Windows.Forms.Button();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.btJPK_V7 = new System.Windows.Forms.Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.CrystalFaktura1 = new MiniMag.Crystal.CrystalFaktura();
			this.lbPowiazana = new System.Windows.Forms.Label();
			this.tbUwagi = new MyTextBox();
			this.tbRazemPrzedRabat = new MyTextBox();
			this.tbRabatKwot = new MyTextBox();
			this.tbRabatProc = new MyTextBox();
			this.tbZaplacono = new MyTextBox();
			this.brutto6 = new MyTextBox();
			this.vat6 = new MyTextBox();
			this.netto6 = new MyTextBox();
			this.netto3 = new MyTextBox();
			this.sum_vat = new MyTextBox();
			this.brutto5 = new MyTextBox();
			this.vat5 = new MyTextBox();
			this.netto5 = new MyTextBox();
			this.brutto4 = new MyTextBox();
			this.vat4 = new MyTextBox();
			this.vat3 = new MyTextBox();
			this.vat2 = new MyTextBox();
			this.vat1 = new MyTextBox();
			this.vat0 = new MyTextBox();
			this.brutto3 = new MyTextBox();
			this.brutto2 = new MyTextBox();
			this.brutto1 = new MyTextBox();
			this.brutto0 = new MyTextBox();
			this.netto4 = new MyTextBox();
			this.netto2 = new MyTextBox();
			this.netto1 = new MyTextBox();
			this.netto0 = new MyTextBox();
			this.sum_brutto = new MyTextBox();
			this.sum_netto = new MyTextBox();
			this.groupbox21.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgFaktura)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.gbPG.SuspendLayout();
			this.gbFK.SuspendLayout();
			this.gbFV.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Nazwa";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 49);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Adres";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 103);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(25, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "NIP";
			// 
			// groupbox21
			// 
			this.groupbox21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupbox21.Controls.Add(this.button6);
			this.groupbox21.Controls.Add(this.rbRabat);
			this.groupbox21.Controls.Add(this.rbNarzut);
			this.groupbox21.Controls.Add(this.sp_kod);
			this.groupbox21.Controls.Add(this.sp_nip);
			this.groupbox21.Controls.Add(this.sp_miasto);
			this.groupbox21.Controls.Add(this.sp_adres);
			this.groupbox21.Controls.Add(this.sp_nazwa);
			this.groupbox21.Controls.Add(this.label14);
			this.groupbox21.Controls.Add(this.label3);
			this.groupbox21.Controls.Add(this.label11);
			this.groupbox21.Controls.Add(this.label12);
			this.groupbox21.Controls.Add(this.label13);
			this.groupbox21.Location = new System.Drawing.Point(319, 12);
			this.groupbox21.Name = "groupbox21";
			this.groupbox21.Size = new System.Drawing.Size(403, 45);
			this.groupbox21.TabIndex = 2;
			this.groupbox21.TabStop = false;
			this.groupbox21.Text = "Sprzedawca";
			this.groupbox21.Visible = false;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(66, 14);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(165, 23);
			this.button6.TabIndex = 21;
			this.button6.Text = "Edytuj dane sprzedawcy";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// rbRabat
			// 
			this.rbRabat.AutoSize = true;
			this.rbRabat.Checked = true;
			this.rbRabat.Location = new System.Drawing.Point(260, 16);
			this.rbRabat.Name = "rbRabat";
			this.rbRabat.Size = new System.Drawing.Size(54, 17);
			this.rbRabat.TabIndex = 78;
			this.rbRabat.TabStop = true;
			this.rbRabat.Text = "Rabat";
			this.rbRabat.UseVisualStyleBackColor = true;
			this.rbRabat.Visible = false;
			this.rbRabat.CheckedChanged += new System.EventHandler(this.rbRabat_CheckedChanged);
			// 
			// rbNarzut
			// 
			this.rbNarzut.AutoSize = true;
			this.rbNarzut.Location = new System.Drawing.Point(327, 16);
			this.rbNarzut.Name = "rbNarzut";
			this.rbNarzut.Size = new System.Drawing.Size(56, 17);
			this.rbNarzut.TabIndex = 79;
			this.rbNarzut.Text = "Narzut";
			this.rbNarzut.UseVisualStyleBackColor = true;
			this.rbNarzut.Visible = false;
			this.rbNarzut.CheckedChanged += new System.EventHandler(this.rbNarzut_CheckedChanged);
			// 
			// sp_kod
			// 
			this.sp_kod.AutoSize = true;
			this.sp_kod.Location = new System.Drawing.Point(270, 74);
			this.sp_kod.Name = "sp_kod";
			this.sp_kod.Size = new System.Drawing.Size(13, 13);
			this.sp_kod.TabIndex = 20;
			this.sp_kod.Text = "  ";
			// 
			// sp_nip
			// 
			this.sp_nip.AutoSize = true;
			this.sp_nip.Location = new System.Drawing.Point(90, 105);
			this.sp_nip.Name = "sp_nip";
			this.sp_nip.Size = new System.Drawing.Size(0, 13);
			this.sp_nip.TabIndex = 19;
			// 
			// sp_miasto
			// 
			this.sp_miasto.AutoSize = true;
			this.sp_miasto.Location = new System.Drawing.Point(90, 75);
			this.sp_miasto.Name = "sp_miasto";
			this.sp_miasto.Size = new System.Drawing.Size(13, 13);
			this.sp_miasto.TabIndex = 18;
			this.sp_miasto.Text = "  ";
			// 
			// sp_adres
			// 
			this.sp_adres.AutoSize = true;
			this.sp_adres.Location = new System.Drawing.Point(90, 48);
			this.sp_adres.Name = "sp_adres";
			this.sp_adres.Size = new System.Drawing.Size(13, 13);
			this.sp_adres.TabIndex = 17;
			this.sp_adres.Text = "  ";
			// 
			// sp_nazwa
			// 
			this.sp_nazwa.AutoSize = true;
			this.sp_nazwa.Location = new System.Drawing.Point(64, 20);
			this.sp_nazwa.Name = "sp_nazwa";
			this.sp_nazwa.Size = new System.Drawing.Size(13, 13);
			this.sp_nazwa.TabIndex = 16;
			this.sp_nazwa.Text = "  ";
			this.sp_nazwa.Visible = false;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(240, 74);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(26, 13);
			this.label14.TabIndex = 15;
			this.label14.Text = "Kod";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Miasto";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(18, 106);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(25, 13);
			this.label11.TabIndex = 13;
			this.label11.Text = "NIP";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 19);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(43, 13);
			this.label12.TabIndex = 11;
			this.label12.Text = "Nazwa:";
			this.label12.Visible = false;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(15, 49);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(34, 13);
			this.label13.TabIndex = 12;
			this.label13.Text = "Adres";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.komKod);
			this.groupBox2.Controls.Add(this.konMiasto);
			this.groupBox2.Controls.Add(this.konNip);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.konAdres);
			this.groupBox2.Controls.Add(this.konNazwa);
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Location = new System.Drawing.Point(11, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(353, 131);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Nabywca";
			// 
			// komKod
			// 
			this.komKod.Location = new System.Drawing.Point(246, 73);
			this.komKod.Mask = "00-000";
			this.komKod.Name = "komKod";
			this.komKod.ReadOnly = true;
			this.komKod.Size = new System.Drawing.Size(39, 20);
			this.komKod.TabIndex = 3;
			// 
			// konMiasto
			// 
			this.konMiasto.Location = new System.Drawing.Point(52, 73);
			this.konMiasto.MaxLength = 60;
			this.konMiasto.myAfterComma = 0;
			this.konMiasto.myCommaAllowed = false;
			this.konMiasto.myEnterNotAllowed = false;
			this.konMiasto.myIfCtrlV = false;
			this.konMiasto.myIpFormat = false;
			this.konMiasto.myLeftZeroAllowed = false;
			this.konMiasto.myNegativeAllowed = false;
			this.konMiasto.myNotEmptyAllowed = false;
			this.konMiasto.myNotZeroAllowed = false;
			this.konMiasto.myOnlyDigit = false;
			this.konMiasto.myUpper = false;
			this.konMiasto.Name = "konMiasto";
			this.konMiasto.ReadOnly = true;
			this.konMiasto.Size = new System.Drawing.Size(155, 20);
			this.konMiasto.sizeable = false;
			this.konMiasto.TabIndex = 2;
			// 
			// konNip
			// 
			this.konNip.Location = new System.Drawing.Point(52, 100);
			this.konNip.MaxLength = 15;
			this.konNip.myAfterComma = 0;
			this.konNip.myCommaAllowed = false;
			this.konNip.myEnterNotAllowed = false;
			this.konNip.myIfCtrlV = false;
			this.konNip.myIpFormat = false;
			this.konNip.myLeftZeroAllowed = false;
			this.konNip.myNegativeAllowed = false;
			this.konNip.myNotEmptyAllowed = false;
			this.konNip.myNotZeroAllowed = false;
			this.konNip.myOnlyDigit = false;
			this.konNip.myUpper = false;
			this.konNip.Name = "konNip";
			this.konNip.ReadOnly = true;
			this.konNip.Size = new System.Drawing.Size(95, 20);
			this.konNip.sizeable = false;
			this.konNip.TabIndex = 4;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(213, 76);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(26, 13);
			this.label10.TabIndex = 12;
			this.label10.Text = "Kod";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "Miasto";
			// 
			// konAdres
			// 
			this.konAdres.Location = new System.Drawing.Point(52, 46);
			this.konAdres.MaxLength = 60;
			this.konAdres.myAfterComma = 0;
			this.konAdres.myCommaAllowed = false;
			this.konAdres.myEnterNotAllowed = false;
			this.konAdres.myIfCtrlV = false;
			this.konAdres.myIpFormat = false;
			this.konAdres.myLeftZeroAllowed = false;
			this.konAdres.myNegativeAllowed = false;
			this.konAdres.myNotEmptyAllowed = false;
			this.konAdres.myNotZeroAllowed = false;
			this.konAdres.myOnlyDigit = false;
			this.konAdres.myUpper = false;
			this.konAdres.Name = "konAdres";
			this.konAdres.ReadOnly = true;
			this.konAdres.Size = new System.Drawing.Size(233, 20);
			this.konAdres.sizeable = false;
			this.konAdres.TabIndex = 1;
			// 
			// konNazwa
			// 
			this.konNazwa.Location = new System.Drawing.Point(52, 20);
			this.konNazwa.MaxLength = 100;
			this.konNazwa.myAfterComma = 0;
			this.konNazwa.myCommaAllowed = false;
			this.konNazwa.myEnterNotAllowed = false;
			this.konNazwa.myIfCtrlV = false;
			this.konNazwa.myIpFormat = false;
			this.konNazwa.myLeftZeroAllowed = false;
			this.konNazwa.myNegativeAllowed = false;
			this.konNazwa.myNotEmptyAllowed = false;
			this.konNazwa.myNotZeroAllowed = false;
			this.konNazwa.myOnlyDigit = false;
			this.konNazwa.myUpper = false;
			this.konNazwa.Name = "konNazwa";
			this.konNazwa.ReadOnly = true;
			this.konNazwa.Size = new System.Drawing.Size(233, 20);
			this.konNazwa.sizeable = false;
			this.konNazwa.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(289, 19);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(60, 22);
			this.button1.TabIndex = 6;
			this.button1.Text = "Dodaj";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.tbExtraNrParag);
			this.groupBox3.Controls.Add(this.label22);
			this.groupBox3.Controls.Add(this.data_sp);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.data_wystawienie);
			this.groupBox3.Controls.Add(this.nr_fak);
			this.groupBox3.Controls.Add(this.lbNrFaktury);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.groupbox21);
			this.groupBox3.Location = new System.Drawing.Point(11, 7);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(1121, 67);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Dane identyfikacyjne";
			// 
			// tbExtraNrParag
			// 
			this.tbExtraNrParag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tbExtraNrParag.Location = new System.Drawing.Point(185, 37);
			this.tbExtraNrParag.myAfterComma = 0;
			this.tbExtraNrParag.myCommaAllowed = false;
			this.tbExtraNrParag.myEnterNotAllowed = false;
			this.tbExtraNrParag.myIfCtrlV = false;
			this.tbExtraNrParag.myIpFormat = false;
			this.tbExtraNrParag.myLeftZeroAllowed = false;
			this.tbExtraNrParag.myNegativeAllowed = false;
			this.tbExtraNrParag.myNotEmptyAllowed = false;
			this.tbExtraNrParag.myNotZeroAllowed = false;
			this.tbExtraNrParag.myOnlyDigit = false;
			this.tbExtraNrParag.myUpper = false;
			this.tbExtraNrParag.Name = "tbExtraNrParag";
			this.tbExtraNrParag.Size = new System.Drawing.Size(100, 20);
			this.tbExtraNrParag.sizeable = false;
			this.tbExtraNrParag.TabIndex = 6;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label22.Location = new System.Drawing.Point(113, 39);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(47, 13);
			this.label22.TabIndex = 8;
			this.label22.Text = "Paragon";
			// 
			// data_sp
			// 
			this.data_sp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.data_sp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.data_sp.Location = new System.Drawing.Point(1001, 37);
			this.data_sp.Name = "data_sp";
			this.data_sp.Size = new System.Drawing.Size(100, 20);
			this.data_sp.TabIndex = 9;
			this.data_sp.ValueChanged += new System.EventHandler(this.data_sp_ValueChanged);
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(829, 39);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(166, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Data dostawy / wykonania usługi";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// data_wystawienie
			// 
			this.data_wystawienie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.data_wystawienie.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.data_wystawienie.Location = new System.Drawing.Point(1001, 15);
			this.data_wystawienie.Name = "data_wystawienie";
			this.data_wystawienie.Size = new System.Drawing.Size(100, 20);
			this.data_wystawienie.TabIndex = 8;
			this.data_wystawienie.ValueChanged += new System.EventHandler(this.data_wystawienie_ValueChanged);
			// 
			// nr_fak
			// 
			this.nr_fak.Location = new System.Drawing.Point(185, 15);
			this.nr_fak.myAfterComma = 0;
			this.nr_fak.myCommaAllowed = false;
			this.nr_fak.myEnterNotAllowed = false;
			this.nr_fak.myIfCtrlV = false;
			this.nr_fak.myIpFormat = false;
			this.nr_fak.myLeftZeroAllowed = false;
			this.nr_fak.myNegativeAllowed = false;
			this.nr_fak.myNotEmptyAllowed = false;
			this.nr_fak.myNotZeroAllowed = false;
			this.nr_fak.myOnlyDigit = false;
			this.nr_fak.myUpper = false;
			this.nr_fak.Name = "nr_fak";
			this.nr_fak.Size = new System.Drawing.Size(100, 20);
			this.nr_fak.sizeable = false;
			this.nr_fak.TabIndex = 5;
			this.nr_fak.Text = "FA 233/2010";
			this.nr_fak.TextChanged += new System.EventHandler(this.nr_fak_TextChanged);
			// 
			// lbNrFaktury
			// 
			this.lbNrFaktury.AutoSize = true;
			this.lbNrFaktury.Location = new System.Drawing.Point(112, 18);
			this.lbNrFaktury.Name = "lbNrFaktury";
			this.lbNrFaktury.Size = new System.Drawing.Size(53, 13);
			this.lbNrFaktury.TabIndex = 3;
			this.lbNrFaktury.Text = "Nr faktury";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(905, 17);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Data wystawienia";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbBazyMagazyny
			// 
			this.cbBazyMagazyny.FormattingEnabled = true;
			this.cbBazyMagazyny.Location = new System.Drawing.Point(100, 71);
			this.cbBazyMagazyny.Name = "cbBazyMagazyny";
			this.cbBazyMagazyny.Size = new System.Drawing.Size(165, 21);
			this.cbBazyMagazyny.TabIndex = 0;
			this.cbBazyMagazyny.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(38, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Wybierz:";
			// 
			// dgFaktura
			// 
			this.dgFaktura.AllowUserToAddRows = false;
			this.dgFaktura.AllowUserToResizeRows = false;
			this.dgFaktura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgFaktura.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgFaktura.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgFaktura.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgFaktura.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lp,
            this.nazwa,
            this.ean,
            this.magazyn,
            this.dodaj,
            this.pkwiu,
            this.ilosc,
            this.jm,
            this.cena_jedn_brutto,
            this.rabatProcent,
            this.rabatKwota,
            this.wartosc_netto,
            this.vat,
            this.kwota_vat,
            this.wartosc_brutto,
            this.usun,
            this.pid_towaru,
            this.pid_kasy});
			this.dgFaktura.ContextMenuStrip = this.contextMenuStrip1;
			this.dgFaktura.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgFaktura.Location = new System.Drawing.Point(11, 215);
			this.dgFaktura.Name = "dgFaktura";
			this.dgFaktura.RowTemplate.Height = 25;
			this.dgFaktura.Size = new System.Drawing.Size(1121, 245);
			this.dgFaktura.TabIndex = 4;
			this.dgFaktura.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFaktura_CellValueChanged);
			this.dgFaktura.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
			this.dgFaktura.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
			this.dgFaktura.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
			this.dgFaktura.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgFaktura_EditingControlShowing);
			this.dgFaktura.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgFaktura_CurrentCellDirtyStateChanged);
			this.dgFaktura.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgFaktura_DataError);
			this.dgFaktura.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// lp
			// 
			this.lp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.lp.FillWeight = 65.66347F;
			this.lp.HeaderText = "Lp.";
			this.lp.Name = "lp";
			this.lp.ReadOnly = true;
			this.lp.Visible = false;
			// 
			// nazwa
			// 
			this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.nazwa.FillWeight = 165.3022F;
			this.nazwa.HeaderText = "Nazwa towaru/usługi";
			this.nazwa.Name = "nazwa";
			// 
			// ean
			// 
			this.ean.FillWeight = 64.86169F;
			this.ean.HeaderText = "Kod kreskowy";
			this.ean.Name = "ean";
			// 
			// magazyn
			// 
			this.magazyn.HeaderText = "Magazyn";
			this.magazyn.Name = "magazyn";
			this.magazyn.ReadOnly = true;
			this.magazyn.Visible = false;
			// 
			// dodaj
			// 
			this.dodaj.FillWeight = 59.90592F;
			this.dodaj.HeaderText = "Dodaj z bazy";
			this.dodaj.Name = "dodaj";
			this.dodaj.Text = "...";
			this.dodaj.UseColumnTextForButtonValue = true;
			this.dodaj.Visible = false;
			// 
			// pkwiu
			// 
			this.pkwiu.FillWeight = 50.68811F;
			this.pkwiu.HeaderText = "Symbol PKWiU";
			this.pkwiu.Name = "pkwiu";
			// 
			// ilosc
			// 
			dataGridViewCellStyle1.Format = "N3";
			dataGridViewCellStyle1.NullValue = null;
			this.ilosc.DefaultCellStyle = dataGridViewCellStyle1;
			this.ilosc.FillWeight = 41.59753F;
			this.ilosc.HeaderText = "Ilość";
			this.ilosc.Name = "ilosc";
			// 
			// jm
			// 
			this.jm.FillWeight = 43.142F;
			this.jm.HeaderText = "J.m";
			this.jm.Name = "jm";
			// 
			// cena_jedn_brutto
			// 
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			this.cena_jedn_brutto.DefaultCellStyle = dataGridViewCellStyle2;
			this.cena_jedn_brutto.FillWeight = 58.47094F;
			this.cena_jedn_brutto.HeaderText = "Cena jedn. brutto";
			this.cena_jedn_brutto.Name = "cena_jedn_brutto";
			// 
			// rabatProcent
			// 
			this.rabatProcent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Format = "#.##;#.##";
			dataGridViewCellStyle3.NullValue = null;
			this.rabatProcent.DefaultCellStyle = dataGridViewCellStyle3;
			this.rabatProcent.FillWeight = 244.1709F;
			this.rabatProcent.HeaderText = "Rabat [%]";
			this.rabatProcent.Name = "rabatProcent";
			this.rabatProcent.Width = 45;
			// 
			// rabatKwota
			// 
			this.rabatKwota.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle4.Format = "#.##;#.##";
			this.rabatKwota.DefaultCellStyle = dataGridViewCellStyle4;
			this.rabatKwota.FillWeight = 305.7657F;
			this.rabatKwota.HeaderText = "Rabat [zł]";
			this.rabatKwota.Name = "rabatKwota";
			this.rabatKwota.Width = 45;
			// 
			// wartosc_netto
			// 
			dataGridViewCellStyle5.Format = "N2";
			dataGridViewCellStyle5.NullValue = null;
			this.wartosc_netto.DefaultCellStyle = dataGridViewCellStyle5;
			this.wartosc_netto.FillWeight = 58.87451F;
			this.wartosc_netto.HeaderText = "Wartość netto";
			this.wartosc_netto.Name = "wartosc_netto";
			this.wartosc_netto.ReadOnly = true;
			// 
			// vat
			// 
			this.vat.AutoComplete = false;
			this.vat.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.vat.FillWeight = 45.64083F;
			this.vat.HeaderText = "Stawka VAT[%]";
			this.vat.Name = "vat";
			this.vat.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.vat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// kwota_vat
			// 
			dataGridViewCellStyle6.Format = "N2";
			dataGridViewCellStyle6.NullValue = null;
			this.kwota_vat.DefaultCellStyle = dataGridViewCellStyle6;
			this.kwota_vat.FillWeight = 58.79499F;
			this.kwota_vat.HeaderText = "Kwota VAT";
			this.kwota_vat.Name = "kwota_vat";
			this.kwota_vat.ReadOnly = true;
			// 
			// wartosc_brutto
			// 
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle7.Format = "N2";
			this.wartosc_brutto.DefaultCellStyle = dataGridViewCellStyle7;
			this.wartosc_brutto.FillWeight = 58.57413F;
			this.wartosc_brutto.HeaderText = "Wartość brutto";
			this.wartosc_brutto.Name = "wartosc_brutto";
			this.wartosc_brutto.ReadOnly = true;
			// 
			// usun
			// 
			this.usun.FillWeight = 50.54708F;
			this.usun.HeaderText = "Usuń";
			this.usun.Name = "usun";
			this.usun.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.usun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.usun.Text = "X";
			this.usun.Visible = false;
			// 
			// pid_towaru
			// 
			this.pid_towaru.HeaderText = "Pid";
			this.pid_towaru.Name = "pid_towaru";
			this.pid_towaru.ReadOnly = true;
			this.pid_towaru.Visible = false;
			// 
			// pid_kasy
			// 
			this.pid_kasy.HeaderText = "pid_kasy";
			this.pid_kasy.Name = "pid_kasy";
			this.pid_kasy.ReadOnly = true;
			this.pid_kasy.Visible = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripUsun});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(102, 26);
			// 
			// toolStripUsun
			// 
			this.toolStripUsun.Name = "toolStripUsun";
			this.toolStripUsun.Size = new System.Drawing.Size(101, 22);
			this.toolStripUsun.Text = "Usuń";
			this.toolStripUsun.Click += new System.EventHandler(this.toolStripUsun_Click);
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(10, 482);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(87, 13);
			this.label15.TabIndex = 20;
			this.label15.Text = "Sposób zapłaty: ";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(797, 522);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(43, 13);
			this.label16.TabIndex = 21;
			this.label16.Text = "Razem:";
			// 
			// lbWtym
			// 
			this.lbWtym.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lbWtym.AutoSize = true;
			this.lbWtym.Location = new System.Drawing.Point(797, 549);
			this.lbWtym.Name = "lbWtym";
			this.lbWtym.Size = new System.Drawing.Size(40, 13);
			this.lbWtym.TabIndex = 24;
			this.lbWtym.Text = "W tym:";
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
            "zapłacona",
            "bony"});
			this.cbMetodaPlatnosci.Location = new System.Drawing.Point(103, 479);
			this.cbMetodaPlatnosci.Name = "cbMetodaPlatnosci";
			this.cbMetodaPlatnosci.Size = new System.Drawing.Size(168, 21);
			this.cbMetodaPlatnosci.TabIndex = 5;
			this.cbMetodaPlatnosci.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(277, 482);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(41, 13);
			this.label23.TabIndex = 53;
			this.label23.Text = "label23";
			this.label23.Visible = false;
			// 
			// gbPG
			// 
			this.gbPG.Controls.Add(this.gbFK);
			this.gbPG.Controls.Add(this.lbParagony);
			this.gbPG.Controls.Add(this.buttonWybierzParagon);
			this.gbPG.Location = new System.Drawing.Point(729, 130);
			this.gbPG.Name = "gbPG";
			this.gbPG.Size = new System.Drawing.Size(403, 81);
			this.gbPG.TabIndex = 65;
			this.gbPG.TabStop = false;
			this.gbPG.Text = " Paragony ";
			// 
			// gbFK
			// 
			this.gbFK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbFK.Controls.Add(this.buttonWybierzFak);
			this.gbFK.Controls.Add(this.textBoxDokRef);
			this.gbFK.Controls.Add(this.label19);
			this.gbFK.Location = new System.Drawing.Point(0, 0);
			this.gbFK.Name = "gbFK";
			this.gbFK.Size = new System.Drawing.Size(403, 81);
			this.gbFK.TabIndex = 68;
			this.gbFK.TabStop = false;
			this.gbFK.Text = "Dokument do korekty";
			// 
			// buttonWybierzFak
			// 
			this.buttonWybierzFak.Location = new System.Drawing.Point(248, 31);
			this.buttonWybierzFak.Name = "buttonWybierzFak";
			this.buttonWybierzFak.Size = new System.Drawing.Size(64, 23);
			this.buttonWybierzFak.TabIndex = 2;
			this.buttonWybierzFak.Text = "Wybierz";
			this.buttonWybierzFak.UseVisualStyleBackColor = true;
			this.buttonWybierzFak.Click += new System.EventHandler(this.buttonWybierzFak_Click);
			// 
			// textBoxDokRef
			// 
			this.textBoxDokRef.Location = new System.Drawing.Point(109, 33);
			this.textBoxDokRef.Name = "textBoxDokRef";
			this.textBoxDokRef.ReadOnly = true;
			this.textBoxDokRef.Size = new System.Drawing.Size(127, 20);
			this.textBoxDokRef.TabIndex = 1;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(8, 36);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(97, 13);
			this.label19.TabIndex = 0;
			this.label19.Text = "Numer dokumentu:";
			// 
			// lbParagony
			// 
			this.lbParagony.FormattingEnabled = true;
			this.lbParagony.Location = new System.Drawing.Point(7, 19);
			this.lbParagony.Name = "lbParagony";
			this.lbParagony.Size = new System.Drawing.Size(207, 56);
			this.lbParagony.TabIndex = 4;
			// 
			// buttonWybierzParagon
			// 
			this.buttonWybierzParagon.Location = new System.Drawing.Point(233, 32);
			this.buttonWybierzParagon.Name = "buttonWybierzParagon";
			this.buttonWybierzParagon.Size = new System.Drawing.Size(75, 23);
			this.buttonWybierzParagon.TabIndex = 3;
			this.buttonWybierzParagon.Text = "Wybierz";
			this.buttonWybierzParagon.UseVisualStyleBackColor = true;
			this.buttonWybierzParagon.Click += new System.EventHandler(this.buttonWybierzParagon_Click);
			// 
			// gbFV
			// 
			this.gbFV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbFV.Controls.Add(this.rbMagazyn);
			this.gbFV.Controls.Add(this.rbBaza);
			this.gbFV.Controls.Add(this.btUsunZaznaczone);
			this.gbFV.Controls.Add(this.btDodajTowar);
			this.gbFV.Controls.Add(this.label1);
			this.gbFV.Controls.Add(this.cbBazyMagazyny);
			this.gbFV.Location = new System.Drawing.Point(729, 80);
			this.gbFV.Name = "gbFV";
			this.gbFV.Size = new System.Drawing.Size(403, 131);
			this.gbFV.TabIndex = 3;
			this.gbFV.TabStop = false;
			this.gbFV.Text = "Pozycje faktury";
			// 
			// rbMagazyn
			// 
			this.rbMagazyn.AutoSize = true;
			this.rbMagazyn.Location = new System.Drawing.Point(139, 19);
			this.rbMagazyn.Name = "rbMagazyn";
			this.rbMagazyn.Size = new System.Drawing.Size(68, 17);
			this.rbMagazyn.TabIndex = 2;
			this.rbMagazyn.Text = "Magazyn";
			this.rbMagazyn.UseVisualStyleBackColor = true;
			this.rbMagazyn.CheckedChanged += new System.EventHandler(this.rbMagazyn_CheckedChanged);
			// 
			// rbBaza
			// 
			this.rbBaza.AutoSize = true;
			this.rbBaza.Checked = true;
			this.rbBaza.Location = new System.Drawing.Point(34, 19);
			this.rbBaza.Name = "rbBaza";
			this.rbBaza.Size = new System.Drawing.Size(60, 17);
			this.rbBaza.TabIndex = 1;
			this.rbBaza.TabStop = true;
			this.rbBaza.Text = "Towary";
			this.rbBaza.UseVisualStyleBackColor = true;
			this.rbBaza.CheckedChanged += new System.EventHandler(this.rbBaza_CheckedChanged);
			// 
			// btUsunZaznaczone
			// 
			this.btUsunZaznaczone.Location = new System.Drawing.Point(165, 99);
			this.btUsunZaznaczone.Name = "btUsunZaznaczone";
			this.btUsunZaznaczone.Size = new System.Drawing.Size(100, 23);
			this.btUsunZaznaczone.TabIndex = 13;
			this.btUsunZaznaczone.Text = "Usuń zaznaczone";
			this.btUsunZaznaczone.UseVisualStyleBackColor = true;
			this.btUsunZaznaczone.Click += new System.EventHandler(this.button9_Click);
			// 
			// btDodajTowar
			// 
			this.btDodajTowar.Location = new System.Drawing.Point(33, 99);
			this.btDodajTowar.Name = "btDodajTowar";
			this.btDodajTowar.Size = new System.Drawing.Size(100, 23);
			this.btDodajTowar.TabIndex = 12;
			this.btDodajTowar.Text = "Dodaj pozycję";
			this.btDodajTowar.UseVisualStyleBackColor = true;
			this.btDodajTowar.Click += new System.EventHandler(this.button8_Click);
			// 
			// checkDupl
			// 
			this.checkDupl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkDupl.AutoSize = true;
			this.checkDupl.Location = new System.Drawing.Point(103, 683);
			this.checkDupl.Name = "checkDupl";
			this.checkDupl.Size = new System.Drawing.Size(65, 17);
			this.checkDupl.TabIndex = 16;
			this.checkDupl.Text = "Duplikat";
			this.checkDupl.UseVisualStyleBackColor = true;
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button3.Location = new System.Drawing.Point(174, 680);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 17;
			this.button3.Text = "Drukuj";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button4.Location = new System.Drawing.Point(1058, 679);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 21;
			this.button4.Text = "Zapisz";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(482, 679);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 23);
			this.button5.TabIndex = 19;
			this.button5.Text = "Anuluj  close";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Visible = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label_vat0
			// 
			this.label_vat0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat0.AutoSize = true;
			this.label_vat0.Location = new System.Drawing.Point(955, 548);
			this.label_vat0.Name = "label_vat0";
			this.label_vat0.Size = new System.Drawing.Size(25, 13);
			this.label_vat0.TabIndex = 25;
			this.label_vat0.Text = "ZW";
			this.label_vat0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_vat1
			// 
			this.label_vat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat1.AutoSize = true;
			this.label_vat1.Location = new System.Drawing.Point(955, 567);
			this.label_vat1.Name = "label_vat1";
			this.label_vat1.Size = new System.Drawing.Size(19, 13);
			this.label_vat1.TabIndex = 26;
			this.label_vat1.Text = "22";
			this.label_vat1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_vat2
			// 
			this.label_vat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat2.AutoSize = true;
			this.label_vat2.Location = new System.Drawing.Point(955, 584);
			this.label_vat2.Name = "label_vat2";
			this.label_vat2.Size = new System.Drawing.Size(13, 13);
			this.label_vat2.TabIndex = 27;
			this.label_vat2.Text = "7";
			this.label_vat2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_vat3
			// 
			this.label_vat3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat3.AutoSize = true;
			this.label_vat3.Location = new System.Drawing.Point(955, 603);
			this.label_vat3.Name = "label_vat3";
			this.label_vat3.Size = new System.Drawing.Size(13, 13);
			this.label_vat3.TabIndex = 28;
			this.label_vat3.Text = "3";
			this.label_vat3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label_vat4
			// 
			this.label_vat4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat4.AutoSize = true;
			this.label_vat4.Location = new System.Drawing.Point(955, 621);
			this.label_vat4.Name = "label_vat4";
			this.label_vat4.Size = new System.Drawing.Size(13, 13);
			this.label_vat4.TabIndex = 29;
			this.label_vat4.Text = "0";
			this.label_vat4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label_vat4.Click += new System.EventHandler(this.label22_Click);
			// 
			// label_vat5
			// 
			this.label_vat5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat5.AutoSize = true;
			this.label_vat5.Location = new System.Drawing.Point(955, 639);
			this.label_vat5.Name = "label_vat5";
			this.label_vat5.Size = new System.Drawing.Size(13, 13);
			this.label_vat5.TabIndex = 49;
			this.label_vat5.Text = "0";
			this.label_vat5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label_vat5.Click += new System.EventHandler(this.stawkaElse_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.Location = new System.Drawing.Point(255, 680);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 18;
			this.button2.Text = "Eksportuj";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label24
			// 
			this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(243, 591);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(92, 13);
			this.label24.TabIndex = 54;
			this.label24.Text = "Numer rachunku: ";
			this.label24.Visible = false;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(10, 519);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(73, 13);
			this.label25.TabIndex = 55;
			this.label25.Text = "                      ";
			this.label25.Visible = false;
			// 
			// label_vat6
			// 
			this.label_vat6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_vat6.AutoSize = true;
			this.label_vat6.Location = new System.Drawing.Point(955, 656);
			this.label_vat6.Name = "label_vat6";
			this.label_vat6.Size = new System.Drawing.Size(13, 13);
			this.label_vat6.TabIndex = 60;
			this.label_vat6.Text = "0";
			this.label_vat6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(103, 551);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 12;
			this.dateTimePicker1.Visible = false;
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
			// 
			// label18
			// 
			this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 554);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 13);
			this.label18.TabIndex = 62;
			this.label18.Text = "Termin zapłaty ";
			this.label18.Visible = false;
			// 
			// button7
			// 
			this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button7.Location = new System.Drawing.Point(977, 679);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(75, 23);
			this.button7.TabIndex = 20;
			this.button7.Text = "Anuluj";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 586);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(63, 13);
			this.label20.TabIndex = 69;
			this.label20.Text = "Zapłacono:";
			// 
			// label21
			// 
			this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label21.Location = new System.Drawing.Point(913, 495);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(27, 13);
			this.label21.TabIndex = 71;
			this.label21.Text = " [%] ";
			// 
			// label26
			// 
			this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(797, 469);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(43, 13);
			this.label26.TabIndex = 75;
			this.label26.Text = "Razem:";
			// 
			// lbRabat
			// 
			this.lbRabat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lbRabat.AutoSize = true;
			this.lbRabat.Location = new System.Drawing.Point(797, 495);
			this.lbRabat.Name = "lbRabat";
			this.lbRabat.Size = new System.Drawing.Size(39, 13);
			this.lbRabat.TabIndex = 77;
			this.lbRabat.Text = "Rabat:";
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(10, 619);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(43, 13);
			this.label9.TabIndex = 78;
			this.label9.Text = "Uwagi: ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbOdbKod);
			this.groupBox1.Controls.Add(this.tbOdbMiasto);
			this.groupBox1.Controls.Add(this.tbOdbNIP);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.tbOdbAdres);
			this.groupBox1.Controls.Add(this.tbOdbiorca);
			this.groupBox1.Controls.Add(this.btOdbiorca);
			this.groupBox1.Controls.Add(this.label28);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Location = new System.Drawing.Point(370, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(353, 131);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Odbiorca";
			// 
			// tbOdbKod
			// 
			this.tbOdbKod.Location = new System.Drawing.Point(246, 73);
			this.tbOdbKod.Mask = "00-000";
			this.tbOdbKod.Name = "tbOdbKod";
			this.tbOdbKod.ReadOnly = true;
			this.tbOdbKod.Size = new System.Drawing.Size(39, 20);
			this.tbOdbKod.TabIndex = 3;
			// 
			// tbOdbMiasto
			// 
			this.tbOdbMiasto.Location = new System.Drawing.Point(52, 73);
			this.tbOdbMiasto.MaxLength = 60;
			this.tbOdbMiasto.myAfterComma = 0;
			this.tbOdbMiasto.myCommaAllowed = false;
			this.tbOdbMiasto.myEnterNotAllowed = false;
			this.tbOdbMiasto.myIfCtrlV = false;
			this.tbOdbMiasto.myIpFormat = false;
			this.tbOdbMiasto.myLeftZeroAllowed = false;
			this.tbOdbMiasto.myNegativeAllowed = false;
			this.tbOdbMiasto.myNotEmptyAllowed = false;
			this.tbOdbMiasto.myNotZeroAllowed = false;
			this.tbOdbMiasto.myOnlyDigit = false;
			this.tbOdbMiasto.myUpper = false;
			this.tbOdbMiasto.Name = "tbOdbMiasto";
			this.tbOdbMiasto.ReadOnly = true;
			this.tbOdbMiasto.Size = new System.Drawing.Size(155, 20);
			this.tbOdbMiasto.sizeable = false;
			this.tbOdbMiasto.TabIndex = 2;
			// 
			// tbOdbNIP
			// 
			this.tbOdbNIP.Location = new System.Drawing.Point(52, 100);
			this.tbOdbNIP.MaxLength = 15;
			this.tbOdbNIP.myAfterComma = 0;
			this.tbOdbNIP.myCommaAllowed = false;
			this.tbOdbNIP.myEnterNotAllowed = false;
			this.tbOdbNIP.myIfCtrlV = false;
			this.tbOdbNIP.myIpFormat = false;
			this.tbOdbNIP.myLeftZeroAllowed = false;
			this.tbOdbNIP.myNegativeAllowed = false;
			this.tbOdbNIP.myNotEmptyAllowed = false;
			this.tbOdbNIP.myNotZeroAllowed = false;
			this.tbOdbNIP.myOnlyDigit = false;
			this.tbOdbNIP.myUpper = false;
			this.tbOdbNIP.Name = "tbOdbNIP";
			this.tbOdbNIP.ReadOnly = true;
			this.tbOdbNIP.Size = new System.Drawing.Size(95, 20);
			this.tbOdbNIP.sizeable = false;
			this.tbOdbNIP.TabIndex = 4;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(213, 76);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(26, 13);
			this.label17.TabIndex = 12;
			this.label17.Text = "Kod";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(6, 75);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(38, 13);
			this.label27.TabIndex = 10;
			this.label27.Text = "Miasto";
			// 
			// tbOdbAdres
			// 
			this.tbOdbAdres.Location = new System.Drawing.Point(52, 46);
			this.tbOdbAdres.MaxLength = 60;
			this.tbOdbAdres.myAfterComma = 0;
			this.tbOdbAdres.myCommaAllowed = false;
			this.tbOdbAdres.myEnterNotAllowed = false;
			this.tbOdbAdres.myIfCtrlV = false;
			this.tbOdbAdres.myIpFormat = false;
			this.tbOdbAdres.myLeftZeroAllowed = false;
			this.tbOdbAdres.myNegativeAllowed = false;
			this.tbOdbAdres.myNotEmptyAllowed = false;
			this.tbOdbAdres.myNotZeroAllowed = false;
			this.tbOdbAdres.myOnlyDigit = false;
			this.tbOdbAdres.myUpper = false;
			this.tbOdbAdres.Name = "tbOdbAdres";
			this.tbOdbAdres.ReadOnly = true;
			this.tbOdbAdres.Size = new System.Drawing.Size(233, 20);
			this.tbOdbAdres.sizeable = false;
			this.tbOdbAdres.TabIndex = 1;
			// 
			// tbOdbiorca
			// 
			this.tbOdbiorca.Location = new System.Drawing.Point(52, 20);
			this.tbOdbiorca.MaxLength = 100;
			this.tbOdbiorca.myAfterComma = 0;
			this.tbOdbiorca.myCommaAllowed = false;
			this.tbOdbiorca.myEnterNotAllowed = false;
			this.tbOdbiorca.myIfCtrlV = false;
			this.tbOdbiorca.myIpFormat = false;
			this.tbOdbiorca.myLeftZeroAllowed = false;
			this.tbOdbiorca.myNegativeAllowed = false;
			this.tbOdbiorca.myNotEmptyAllowed = false;
			this.tbOdbiorca.myNotZeroAllowed = false;
			this.tbOdbiorca.myOnlyDigit = false;
			this.tbOdbiorca.myUpper = false;
			this.tbOdbiorca.Name = "tbOdbiorca";
			this.tbOdbiorca.ReadOnly = true;
			this.tbOdbiorca.Size = new System.Drawing.Size(233, 20);
			this.tbOdbiorca.sizeable = false;
			this.tbOdbiorca.TabIndex = 0;
			// 
			// btOdbiorca
			// 
			this.btOdbiorca.Location = new System.Drawing.Point(289, 19);
			this.btOdbiorca.Name = "btOdbiorca";
			this.btOdbiorca.Size = new System.Drawing.Size(60, 22);
			this.btOdbiorca.TabIndex = 6;
			this.btOdbiorca.Text = "Dodaj";
			this.btOdbiorca.UseVisualStyleBackColor = true;
			this.btOdbiorca.Click += new System.EventHandler(this.btOdbiorca_Click);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(6, 104);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(25, 13);
			this.label28.TabIndex = 5;
			this.label28.Text = "NIP";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(6, 23);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(40, 13);
			this.label29.TabIndex = 3;
			this.label29.Text = "Nazwa";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(6, 49);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(34, 13);
			this.label30.TabIndex = 4;
			this.label30.Text = "Adres";
			// 
			// btJPK_V7
			// 
			this.btJPK_V7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btJPK_V7.Location = new System.Drawing.Point(895, 679);
			this.btJPK_V7.Name = "btJPK_V7";
			this.btJPK_V7.Size = new System.Drawing.Size(75, 23);
			this.btJPK_V7.TabIndex = 79;
			this.btJPK_V7.Text = "JPK_V7";
			this.btJPK_V7.UseVisualStyleBackColor = true;
			this.btJPK_V7.Click += new System.EventHandler(this.btJPK_V7_Click);
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = 0;
			this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.crystalReportViewer1.Location = new System.Drawing.Point(410, 604);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.ReportSource = this.CrystalFaktura1;
			this.crystalReportViewer1.Size = new System.Drawing.Size(222, 70);
			this.crystalReportViewer1.TabIndex = 15;
			this.crystalReportViewer1.Visible = false;
			// 
			// lbPowiazana
			// 
			this.lbPowiazana.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbPowiazana.AutoSize = true;
			this.lbPowiazana.Location = new System.Drawing.Point(16, 519);
			this.lbPowiazana.Name = "lbPowiazana";
			this.lbPowiazana.Size = new System.Drawing.Size(67, 13);
			this.lbPowiazana.TabIndex = 80;
			this.lbPowiazana.Text = "lbPowiazana";
			this.lbPowiazana.Visible = false;
			// 
			// tbUwagi
			// 
			this.tbUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tbUwagi.Location = new System.Drawing.Point(103, 616);
			this.tbUwagi.Multiline = true;
			this.tbUwagi.myAfterComma = 0;
			this.tbUwagi.myCommaAllowed = false;
			this.tbUwagi.myEnterNotAllowed = false;
			this.tbUwagi.myIfCtrlV = false;
			this.tbUwagi.myIpFormat = false;
			this.tbUwagi.myLeftZeroAllowed = false;
			this.tbUwagi.myNegativeAllowed = false;
			this.tbUwagi.myNotEmptyAllowed = false;
			this.tbUwagi.myNotZeroAllowed = false;
			this.tbUwagi.myOnlyDigit = false;
			this.tbUwagi.myUpper = false;
			this.tbUwagi.Name = "tbUwagi";
			this.tbUwagi.Size = new System.Drawing.Size(572, 57);
			this.tbUwagi.sizeable = false;
			this.tbUwagi.TabIndex = 14;
			// 
			// tbRazemPrzedRabat
			// 
			this.tbRazemPrzedRabat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbRazemPrzedRabat.BackColor = System.Drawing.Color.White;
			this.tbRazemPrzedRabat.Location = new System.Drawing.Point(1061, 466);
			this.tbRazemPrzedRabat.myAfterComma = 0;
			this.tbRazemPrzedRabat.myCommaAllowed = false;
			this.tbRazemPrzedRabat.myEnterNotAllowed = false;
			this.tbRazemPrzedRabat.myIfCtrlV = false;
			this.tbRazemPrzedRabat.myIpFormat = false;
			this.tbRazemPrzedRabat.myLeftZeroAllowed = false;
			this.tbRazemPrzedRabat.myNegativeAllowed = false;
			this.tbRazemPrzedRabat.myNotEmptyAllowed = false;
			this.tbRazemPrzedRabat.myNotZeroAllowed = false;
			this.tbRazemPrzedRabat.myOnlyDigit = false;
			this.tbRazemPrzedRabat.myUpper = false;
			this.tbRazemPrzedRabat.Name = "tbRazemPrzedRabat";
			this.tbRazemPrzedRabat.ReadOnly = true;
			this.tbRazemPrzedRabat.Size = new System.Drawing.Size(71, 20);
			this.tbRazemPrzedRabat.sizeable = false;
			this.tbRazemPrzedRabat.TabIndex = 6;
			this.tbRazemPrzedRabat.Text = "0";
			this.tbRazemPrzedRabat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbRabatKwot
			// 
			this.tbRabatKwot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbRabatKwot.Location = new System.Drawing.Point(1061, 492);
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
			this.tbRabatKwot.Size = new System.Drawing.Size(71, 20);
			this.tbRabatKwot.sizeable = false;
			this.tbRabatKwot.TabIndex = 8;
			this.tbRabatKwot.Text = "0";
			this.tbRabatKwot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbRabatKwot.Leave += new System.EventHandler(this.tbRabatKwot_Leave);
			// 
			// tbRabatProc
			// 
			this.tbRabatProc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbRabatProc.Location = new System.Drawing.Point(865, 492);
			this.tbRabatProc.myAfterComma = 2;
			this.tbRabatProc.myCommaAllowed = true;
			this.tbRabatProc.myEnterNotAllowed = false;
			this.tbRabatProc.myIfCtrlV = false;
			this.tbRabatProc.myIpFormat = false;
			this.tbRabatProc.myLeftZeroAllowed = false;
			this.tbRabatProc.myNegativeAllowed = false;
			this.tbRabatProc.myNotEmptyAllowed = false;
			this.tbRabatProc.myNotZeroAllowed = false;
			this.tbRabatProc.myOnlyDigit = true;
			this.tbRabatProc.myUpper = false;
			this.tbRabatProc.Name = "tbRabatProc";
			this.tbRabatProc.Size = new System.Drawing.Size(42, 20);
			this.tbRabatProc.sizeable = false;
			this.tbRabatProc.TabIndex = 7;
			this.tbRabatProc.Text = "0";
			this.tbRabatProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbRabatProc.Leave += new System.EventHandler(this.tbRabatProc_Leave);
			// 
			// tbZaplacono
			// 
			this.tbZaplacono.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tbZaplacono.Location = new System.Drawing.Point(103, 584);
			this.tbZaplacono.myAfterComma = 2;
			this.tbZaplacono.myCommaAllowed = true;
			this.tbZaplacono.myEnterNotAllowed = false;
			this.tbZaplacono.myIfCtrlV = false;
			this.tbZaplacono.myIpFormat = false;
			this.tbZaplacono.myLeftZeroAllowed = false;
			this.tbZaplacono.myNegativeAllowed = false;
			this.tbZaplacono.myNotEmptyAllowed = false;
			this.tbZaplacono.myNotZeroAllowed = false;
			this.tbZaplacono.myOnlyDigit = true;
			this.tbZaplacono.myUpper = false;
			this.tbZaplacono.Name = "tbZaplacono";
			this.tbZaplacono.Size = new System.Drawing.Size(100, 20);
			this.tbZaplacono.sizeable = false;
			this.tbZaplacono.TabIndex = 13;
			this.tbZaplacono.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// brutto6
			// 
			this.brutto6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto6.Location = new System.Drawing.Point(1061, 653);
			this.brutto6.myAfterComma = 0;
			this.brutto6.myCommaAllowed = false;
			this.brutto6.myEnterNotAllowed = false;
			this.brutto6.myIfCtrlV = false;
			this.brutto6.myIpFormat = false;
			this.brutto6.myLeftZeroAllowed = false;
			this.brutto6.myNegativeAllowed = false;
			this.brutto6.myNotEmptyAllowed = false;
			this.brutto6.myNotZeroAllowed = false;
			this.brutto6.myOnlyDigit = false;
			this.brutto6.myUpper = false;
			this.brutto6.Name = "brutto6";
			this.brutto6.ReadOnly = true;
			this.brutto6.Size = new System.Drawing.Size(71, 20);
			this.brutto6.sizeable = false;
			this.brutto6.TabIndex = 58;
			this.brutto6.Text = "0";
			this.brutto6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vat6
			// 
			this.vat6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat6.Location = new System.Drawing.Point(984, 653);
			this.vat6.myAfterComma = 0;
			this.vat6.myCommaAllowed = false;
			this.vat6.myEnterNotAllowed = false;
			this.vat6.myIfCtrlV = false;
			this.vat6.myIpFormat = false;
			this.vat6.myLeftZeroAllowed = false;
			this.vat6.myNegativeAllowed = false;
			this.vat6.myNotEmptyAllowed = false;
			this.vat6.myNotZeroAllowed = false;
			this.vat6.myOnlyDigit = false;
			this.vat6.myUpper = false;
			this.vat6.Name = "vat6";
			this.vat6.ReadOnly = true;
			this.vat6.Size = new System.Drawing.Size(71, 20);
			this.vat6.sizeable = false;
			this.vat6.TabIndex = 59;
			this.vat6.Text = "0";
			this.vat6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// netto6
			// 
			this.netto6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto6.Location = new System.Drawing.Point(865, 653);
			this.netto6.myAfterComma = 0;
			this.netto6.myCommaAllowed = false;
			this.netto6.myEnterNotAllowed = false;
			this.netto6.myIfCtrlV = false;
			this.netto6.myIpFormat = false;
			this.netto6.myLeftZeroAllowed = false;
			this.netto6.myNegativeAllowed = false;
			this.netto6.myNotEmptyAllowed = false;
			this.netto6.myNotZeroAllowed = false;
			this.netto6.myOnlyDigit = false;
			this.netto6.myUpper = false;
			this.netto6.Name = "netto6";
			this.netto6.ReadOnly = true;
			this.netto6.Size = new System.Drawing.Size(71, 20);
			this.netto6.sizeable = false;
			this.netto6.TabIndex = 56;
			this.netto6.Text = "0";
			this.netto6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// netto3
			// 
			this.netto3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto3.Location = new System.Drawing.Point(865, 600);
			this.netto3.myAfterComma = 0;
			this.netto3.myCommaAllowed = false;
			this.netto3.myEnterNotAllowed = false;
			this.netto3.myIfCtrlV = false;
			this.netto3.myIpFormat = false;
			this.netto3.myLeftZeroAllowed = false;
			this.netto3.myNegativeAllowed = false;
			this.netto3.myNotEmptyAllowed = false;
			this.netto3.myNotZeroAllowed = false;
			this.netto3.myOnlyDigit = false;
			this.netto3.myUpper = false;
			this.netto3.Name = "netto3";
			this.netto3.ReadOnly = true;
			this.netto3.Size = new System.Drawing.Size(71, 20);
			this.netto3.sizeable = false;
			this.netto3.TabIndex = 33;
			this.netto3.Text = "0";
			this.netto3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sum_vat
			// 
			this.sum_vat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sum_vat.BackColor = System.Drawing.Color.White;
			this.sum_vat.Location = new System.Drawing.Point(984, 519);
			this.sum_vat.myAfterComma = 0;
			this.sum_vat.myCommaAllowed = false;
			this.sum_vat.myEnterNotAllowed = false;
			this.sum_vat.myIfCtrlV = false;
			this.sum_vat.myIpFormat = false;
			this.sum_vat.myLeftZeroAllowed = false;
			this.sum_vat.myNegativeAllowed = false;
			this.sum_vat.myNotEmptyAllowed = false;
			this.sum_vat.myNotZeroAllowed = false;
			this.sum_vat.myOnlyDigit = false;
			this.sum_vat.myUpper = false;
			this.sum_vat.Name = "sum_vat";
			this.sum_vat.ReadOnly = true;
			this.sum_vat.Size = new System.Drawing.Size(71, 20);
			this.sum_vat.sizeable = false;
			this.sum_vat.TabIndex = 10;
			this.sum_vat.Text = "0";
			this.sum_vat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// brutto5
			// 
			this.brutto5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto5.Location = new System.Drawing.Point(1061, 636);
			this.brutto5.myAfterComma = 0;
			this.brutto5.myCommaAllowed = false;
			this.brutto5.myEnterNotAllowed = false;
			this.brutto5.myIfCtrlV = false;
			this.brutto5.myIpFormat = false;
			this.brutto5.myLeftZeroAllowed = false;
			this.brutto5.myNegativeAllowed = false;
			this.brutto5.myNotEmptyAllowed = false;
			this.brutto5.myNotZeroAllowed = false;
			this.brutto5.myOnlyDigit = false;
			this.brutto5.myUpper = false;
			this.brutto5.Name = "brutto5";
			this.brutto5.ReadOnly = true;
			this.brutto5.Size = new System.Drawing.Size(71, 20);
			this.brutto5.sizeable = false;
			this.brutto5.TabIndex = 46;
			this.brutto5.Text = "0";
			this.brutto5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto5.Leave += new System.EventHandler(this.brutto5_Leave);
			// 
			// vat5
			// 
			this.vat5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat5.Location = new System.Drawing.Point(984, 636);
			this.vat5.myAfterComma = 0;
			this.vat5.myCommaAllowed = false;
			this.vat5.myEnterNotAllowed = false;
			this.vat5.myIfCtrlV = false;
			this.vat5.myIpFormat = false;
			this.vat5.myLeftZeroAllowed = false;
			this.vat5.myNegativeAllowed = false;
			this.vat5.myNotEmptyAllowed = false;
			this.vat5.myNotZeroAllowed = false;
			this.vat5.myOnlyDigit = false;
			this.vat5.myUpper = false;
			this.vat5.Name = "vat5";
			this.vat5.ReadOnly = true;
			this.vat5.Size = new System.Drawing.Size(71, 20);
			this.vat5.sizeable = false;
			this.vat5.TabIndex = 47;
			this.vat5.Text = "0";
			this.vat5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// netto5
			// 
			this.netto5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto5.Location = new System.Drawing.Point(865, 636);
			this.netto5.myAfterComma = 0;
			this.netto5.myCommaAllowed = false;
			this.netto5.myEnterNotAllowed = false;
			this.netto5.myIfCtrlV = false;
			this.netto5.myIpFormat = false;
			this.netto5.myLeftZeroAllowed = false;
			this.netto5.myNegativeAllowed = false;
			this.netto5.myNotEmptyAllowed = false;
			this.netto5.myNotZeroAllowed = false;
			this.netto5.myOnlyDigit = false;
			this.netto5.myUpper = false;
			this.netto5.Name = "netto5";
			this.netto5.ReadOnly = true;
			this.netto5.Size = new System.Drawing.Size(71, 20);
			this.netto5.sizeable = false;
			this.netto5.TabIndex = 45;
			this.netto5.Text = "0";
			this.netto5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// brutto4
			// 
			this.brutto4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto4.Location = new System.Drawing.Point(1061, 619);
			this.brutto4.myAfterComma = 0;
			this.brutto4.myCommaAllowed = false;
			this.brutto4.myEnterNotAllowed = false;
			this.brutto4.myIfCtrlV = false;
			this.brutto4.myIpFormat = false;
			this.brutto4.myLeftZeroAllowed = false;
			this.brutto4.myNegativeAllowed = false;
			this.brutto4.myNotEmptyAllowed = false;
			this.brutto4.myNotZeroAllowed = false;
			this.brutto4.myOnlyDigit = false;
			this.brutto4.myUpper = false;
			this.brutto4.Name = "brutto4";
			this.brutto4.ReadOnly = true;
			this.brutto4.Size = new System.Drawing.Size(71, 20);
			this.brutto4.sizeable = false;
			this.brutto4.TabIndex = 39;
			this.brutto4.Text = "0";
			this.brutto4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto4.Leave += new System.EventHandler(this.brutto4_Leave);
			// 
			// vat4
			// 
			this.vat4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat4.Location = new System.Drawing.Point(984, 619);
			this.vat4.myAfterComma = 0;
			this.vat4.myCommaAllowed = false;
			this.vat4.myEnterNotAllowed = false;
			this.vat4.myIfCtrlV = false;
			this.vat4.myIpFormat = false;
			this.vat4.myLeftZeroAllowed = false;
			this.vat4.myNegativeAllowed = false;
			this.vat4.myNotEmptyAllowed = false;
			this.vat4.myNotZeroAllowed = false;
			this.vat4.myOnlyDigit = false;
			this.vat4.myUpper = false;
			this.vat4.Name = "vat4";
			this.vat4.ReadOnly = true;
			this.vat4.Size = new System.Drawing.Size(71, 20);
			this.vat4.sizeable = false;
			this.vat4.TabIndex = 44;
			this.vat4.Text = "0";
			this.vat4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vat3
			// 
			this.vat3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat3.Location = new System.Drawing.Point(984, 600);
			this.vat3.myAfterComma = 0;
			this.vat3.myCommaAllowed = false;
			this.vat3.myEnterNotAllowed = false;
			this.vat3.myIfCtrlV = false;
			this.vat3.myIpFormat = false;
			this.vat3.myLeftZeroAllowed = false;
			this.vat3.myNegativeAllowed = false;
			this.vat3.myNotEmptyAllowed = false;
			this.vat3.myNotZeroAllowed = false;
			this.vat3.myOnlyDigit = false;
			this.vat3.myUpper = false;
			this.vat3.Name = "vat3";
			this.vat3.ReadOnly = true;
			this.vat3.Size = new System.Drawing.Size(71, 20);
			this.vat3.sizeable = false;
			this.vat3.TabIndex = 43;
			this.vat3.Text = "0";
			this.vat3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vat2
			// 
			this.vat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat2.Location = new System.Drawing.Point(984, 581);
			this.vat2.myAfterComma = 0;
			this.vat2.myCommaAllowed = false;
			this.vat2.myEnterNotAllowed = false;
			this.vat2.myIfCtrlV = false;
			this.vat2.myIpFormat = false;
			this.vat2.myLeftZeroAllowed = false;
			this.vat2.myNegativeAllowed = false;
			this.vat2.myNotEmptyAllowed = false;
			this.vat2.myNotZeroAllowed = false;
			this.vat2.myOnlyDigit = false;
			this.vat2.myUpper = false;
			this.vat2.Name = "vat2";
			this.vat2.ReadOnly = true;
			this.vat2.Size = new System.Drawing.Size(71, 20);
			this.vat2.sizeable = false;
			this.vat2.TabIndex = 42;
			this.vat2.Text = "0";
			this.vat2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vat1
			// 
			this.vat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat1.Location = new System.Drawing.Point(984, 564);
			this.vat1.myAfterComma = 0;
			this.vat1.myCommaAllowed = false;
			this.vat1.myEnterNotAllowed = false;
			this.vat1.myIfCtrlV = false;
			this.vat1.myIpFormat = false;
			this.vat1.myLeftZeroAllowed = false;
			this.vat1.myNegativeAllowed = false;
			this.vat1.myNotEmptyAllowed = false;
			this.vat1.myNotZeroAllowed = false;
			this.vat1.myOnlyDigit = false;
			this.vat1.myUpper = false;
			this.vat1.Name = "vat1";
			this.vat1.ReadOnly = true;
			this.vat1.Size = new System.Drawing.Size(71, 20);
			this.vat1.sizeable = false;
			this.vat1.TabIndex = 41;
			this.vat1.Text = "0";
			this.vat1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// vat0
			// 
			this.vat0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vat0.Location = new System.Drawing.Point(984, 545);
			this.vat0.myAfterComma = 0;
			this.vat0.myCommaAllowed = false;
			this.vat0.myEnterNotAllowed = false;
			this.vat0.myIfCtrlV = false;
			this.vat0.myIpFormat = false;
			this.vat0.myLeftZeroAllowed = false;
			this.vat0.myNegativeAllowed = false;
			this.vat0.myNotEmptyAllowed = false;
			this.vat0.myNotZeroAllowed = false;
			this.vat0.myOnlyDigit = false;
			this.vat0.myUpper = false;
			this.vat0.Name = "vat0";
			this.vat0.ReadOnly = true;
			this.vat0.Size = new System.Drawing.Size(71, 20);
			this.vat0.sizeable = false;
			this.vat0.TabIndex = 40;
			this.vat0.Text = "0";
			this.vat0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// brutto3
			// 
			this.brutto3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto3.Location = new System.Drawing.Point(1061, 600);
			this.brutto3.myAfterComma = 0;
			this.brutto3.myCommaAllowed = false;
			this.brutto3.myEnterNotAllowed = false;
			this.brutto3.myIfCtrlV = false;
			this.brutto3.myIpFormat = false;
			this.brutto3.myLeftZeroAllowed = false;
			this.brutto3.myNegativeAllowed = false;
			this.brutto3.myNotEmptyAllowed = false;
			this.brutto3.myNotZeroAllowed = false;
			this.brutto3.myOnlyDigit = false;
			this.brutto3.myUpper = false;
			this.brutto3.Name = "brutto3";
			this.brutto3.ReadOnly = true;
			this.brutto3.Size = new System.Drawing.Size(71, 20);
			this.brutto3.sizeable = false;
			this.brutto3.TabIndex = 38;
			this.brutto3.Text = "0";
			this.brutto3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto3.Leave += new System.EventHandler(this.brutto3_Leave);
			// 
			// brutto2
			// 
			this.brutto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto2.Location = new System.Drawing.Point(1061, 581);
			this.brutto2.myAfterComma = 0;
			this.brutto2.myCommaAllowed = false;
			this.brutto2.myEnterNotAllowed = false;
			this.brutto2.myIfCtrlV = false;
			this.brutto2.myIpFormat = false;
			this.brutto2.myLeftZeroAllowed = false;
			this.brutto2.myNegativeAllowed = false;
			this.brutto2.myNotEmptyAllowed = false;
			this.brutto2.myNotZeroAllowed = false;
			this.brutto2.myOnlyDigit = false;
			this.brutto2.myUpper = false;
			this.brutto2.Name = "brutto2";
			this.brutto2.ReadOnly = true;
			this.brutto2.Size = new System.Drawing.Size(71, 20);
			this.brutto2.sizeable = false;
			this.brutto2.TabIndex = 37;
			this.brutto2.Text = "0";
			this.brutto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto2.Leave += new System.EventHandler(this.brutto2_Leave);
			// 
			// brutto1
			// 
			this.brutto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto1.Location = new System.Drawing.Point(1061, 564);
			this.brutto1.myAfterComma = 0;
			this.brutto1.myCommaAllowed = false;
			this.brutto1.myEnterNotAllowed = false;
			this.brutto1.myIfCtrlV = false;
			this.brutto1.myIpFormat = false;
			this.brutto1.myLeftZeroAllowed = false;
			this.brutto1.myNegativeAllowed = false;
			this.brutto1.myNotEmptyAllowed = false;
			this.brutto1.myNotZeroAllowed = false;
			this.brutto1.myOnlyDigit = false;
			this.brutto1.myUpper = false;
			this.brutto1.Name = "brutto1";
			this.brutto1.ReadOnly = true;
			this.brutto1.Size = new System.Drawing.Size(71, 20);
			this.brutto1.sizeable = false;
			this.brutto1.TabIndex = 36;
			this.brutto1.Text = "0";
			this.brutto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto1.Leave += new System.EventHandler(this.brutto1_Leave);
			// 
			// brutto0
			// 
			this.brutto0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.brutto0.Location = new System.Drawing.Point(1061, 545);
			this.brutto0.myAfterComma = 0;
			this.brutto0.myCommaAllowed = false;
			this.brutto0.myEnterNotAllowed = false;
			this.brutto0.myIfCtrlV = false;
			this.brutto0.myIpFormat = false;
			this.brutto0.myLeftZeroAllowed = false;
			this.brutto0.myNegativeAllowed = false;
			this.brutto0.myNotEmptyAllowed = false;
			this.brutto0.myNotZeroAllowed = false;
			this.brutto0.myOnlyDigit = false;
			this.brutto0.myUpper = false;
			this.brutto0.Name = "brutto0";
			this.brutto0.ReadOnly = true;
			this.brutto0.Size = new System.Drawing.Size(71, 20);
			this.brutto0.sizeable = false;
			this.brutto0.TabIndex = 35;
			this.brutto0.Text = "0";
			this.brutto0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.brutto0.Leave += new System.EventHandler(this.brutto0_Leave);
			// 
			// netto4
			// 
			this.netto4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto4.Location = new System.Drawing.Point(865, 619);
			this.netto4.myAfterComma = 0;
			this.netto4.myCommaAllowed = false;
			this.netto4.myEnterNotAllowed = false;
			this.netto4.myIfCtrlV = false;
			this.netto4.myIpFormat = false;
			this.netto4.myLeftZeroAllowed = false;
			this.netto4.myNegativeAllowed = false;
			this.netto4.myNotEmptyAllowed = false;
			this.netto4.myNotZeroAllowed = false;
			this.netto4.myOnlyDigit = false;
			this.netto4.myUpper = false;
			this.netto4.Name = "netto4";
			this.netto4.ReadOnly = true;
			this.netto4.Size = new System.Drawing.Size(71, 20);
			this.netto4.sizeable = false;
			this.netto4.TabIndex = 34;
			this.netto4.Text = "0";
			this.netto4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.netto4.TextChanged += new System.EventHandler(this.netto4_TextChanged);
			// 
			// netto2
			// 
			this.netto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto2.Location = new System.Drawing.Point(865, 581);
			this.netto2.myAfterComma = 0;
			this.netto2.myCommaAllowed = false;
			this.netto2.myEnterNotAllowed = false;
			this.netto2.myIfCtrlV = false;
			this.netto2.myIpFormat = false;
			this.netto2.myLeftZeroAllowed = false;
			this.netto2.myNegativeAllowed = false;
			this.netto2.myNotEmptyAllowed = false;
			this.netto2.myNotZeroAllowed = false;
			this.netto2.myOnlyDigit = false;
			this.netto2.myUpper = false;
			this.netto2.Name = "netto2";
			this.netto2.ReadOnly = true;
			this.netto2.Size = new System.Drawing.Size(71, 20);
			this.netto2.sizeable = false;
			this.netto2.TabIndex = 32;
			this.netto2.Text = "0";
			this.netto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// netto1
			// 
			this.netto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto1.Location = new System.Drawing.Point(865, 564);
			this.netto1.myAfterComma = 0;
			this.netto1.myCommaAllowed = false;
			this.netto1.myEnterNotAllowed = false;
			this.netto1.myIfCtrlV = false;
			this.netto1.myIpFormat = false;
			this.netto1.myLeftZeroAllowed = false;
			this.netto1.myNegativeAllowed = false;
			this.netto1.myNotEmptyAllowed = false;
			this.netto1.myNotZeroAllowed = false;
			this.netto1.myOnlyDigit = false;
			this.netto1.myUpper = false;
			this.netto1.Name = "netto1";
			this.netto1.ReadOnly = true;
			this.netto1.Size = new System.Drawing.Size(71, 20);
			this.netto1.sizeable = false;
			this.netto1.TabIndex = 31;
			this.netto1.Text = "0";
			this.netto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.netto1.TextChanged += new System.EventHandler(this.netto1_TextChanged);
			// 
			// netto0
			// 
			this.netto0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.netto0.Location = new System.Drawing.Point(865, 546);
			this.netto0.myAfterComma = 0;
			this.netto0.myCommaAllowed = false;
			this.netto0.myEnterNotAllowed = false;
			this.netto0.myIfCtrlV = false;
			this.netto0.myIpFormat = false;
			this.netto0.myLeftZeroAllowed = false;
			this.netto0.myNegativeAllowed = false;
			this.netto0.myNotEmptyAllowed = false;
			this.netto0.myNotZeroAllowed = false;
			this.netto0.myOnlyDigit = false;
			this.netto0.myUpper = false;
			this.netto0.Name = "netto0";
			this.netto0.ReadOnly = true;
			this.netto0.Size = new System.Drawing.Size(71, 20);
			this.netto0.sizeable = false;
			this.netto0.TabIndex = 30;
			this.netto0.Text = "0";
			this.netto0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sum_brutto
			// 
			this.sum_brutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sum_brutto.BackColor = System.Drawing.Color.White;
			this.sum_brutto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.sum_brutto.Location = new System.Drawing.Point(1061, 519);
			this.sum_brutto.myAfterComma = 0;
			this.sum_brutto.myCommaAllowed = false;
			this.sum_brutto.myEnterNotAllowed = false;
			this.sum_brutto.myIfCtrlV = false;
			this.sum_brutto.myIpFormat = false;
			this.sum_brutto.myLeftZeroAllowed = false;
			this.sum_brutto.myNegativeAllowed = false;
			this.sum_brutto.myNotEmptyAllowed = false;
			this.sum_brutto.myNotZeroAllowed = false;
			this.sum_brutto.myOnlyDigit = false;
			this.sum_brutto.myUpper = false;
			this.sum_brutto.Name = "sum_brutto";
			this.sum_brutto.ReadOnly = true;
			this.sum_brutto.Size = new System.Drawing.Size(71, 20);
			this.sum_brutto.sizeable = false;
			this.sum_brutto.TabIndex = 11;
			this.sum_brutto.Text = "0";
			this.sum_brutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sum_netto
			// 
			this.sum_netto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sum_netto.BackColor = System.Drawing.Color.White;
			this.sum_netto.Location = new System.Drawing.Point(865, 519);
			this.sum_netto.myAfterComma = 0;
			this.sum_netto.myCommaAllowed = false;
			this.sum_netto.myEnterNotAllowed = false;
			this.sum_netto.myIfCtrlV = false;
			this.sum_netto.myIpFormat = false;
			this.sum_netto.myLeftZeroAllowed = false;
			this.sum_netto.myNegativeAllowed = false;
			this.sum_netto.myNotEmptyAllowed = false;
			this.sum_netto.myNotZeroAllowed = false;
			this.sum_netto.myOnlyDigit = false;
			this.sum_netto.myUpper = false;
			this.sum_netto.Name = "sum_netto";
			this.sum_netto.ReadOnly = true;
			this.sum_netto.Size = new System.Drawing.Size(71, 20);
			this.sum_netto.sizeable = false;
			this.sum_netto.TabIndex = 9;
			this.sum_netto.Text = "0";
			this.sum_netto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FakturaVAT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1142, 711);
			this.Controls.Add(this.lbPowiazana);
			this.Controls.Add(this.gbFV);
			this.Controls.Add(this.btJPK_V7);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tbUwagi);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lbRabat);
			this.Controls.Add(this.tbRazemPrzedRabat);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.tbRabatKwot);
			this.Controls.Add(this.tbRabatProc);
			this.Controls.Add(this.tbZaplacono);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.cbMetodaPlatnosci);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.label_vat6);
			this.Controls.Add(this.brutto6);
			this.Controls.Add(this.vat6);
			this.Controls.Add(this.netto6);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.netto3);
			this.Controls.Add(this.label_vat5);
			this.Controls.Add(this.dgFaktura);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.crystalReportViewer1);
			this.Controls.Add(this.sum_vat);
			this.Controls.Add(this.brutto5);
			this.Controls.Add(this.vat5);
			this.Controls.Add(this.netto5);
			this.Controls.Add(this.brutto4);
			this.Controls.Add(this.vat4);
			this.Controls.Add(this.vat3);
			this.Controls.Add(this.vat2);
			this.Controls.Add(this.vat1);
			this.Controls.Add(this.vat0);
			this.Controls.Add(this.brutto3);
			this.Controls.Add(this.brutto2);
			this.Controls.Add(this.brutto1);
			this.Controls.Add(this.brutto0);
			this.Controls.Add(this.netto4);
			this.Controls.Add(this.netto2);
			this.Controls.Add(this.netto1);
			this.Controls.Add(this.netto0);
			this.Controls.Add(this.label_vat3);
			this.Controls.Add(this.label_vat4);
			this.Controls.Add(this.label_vat2);
			this.Controls.Add(this.label_vat1);
			this.Controls.Add(this.label_vat0);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.lbWtym);
			this.Controls.Add(this.sum_brutto);
			this.Controls.Add(this.sum_netto);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.checkDupl);
			this.Controls.Add(this.gbPG);
			this.Icon = global::MiniMag.Properties.Resources.valnolia;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1158, 750);
			this.Name = "FakturaVAT";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Faktura";
			this.Load += new System.EventHandler(this.FakturaVat_Load);
			this.Shown += new System.EventHandler(this.FakturaVAT_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FakturaVAT_KeyUp);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FakturaVAT_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FakturaVAT_KeyDown);
			this.groupbox21.ResumeLayout(false);
			this.groupbox21.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgFaktura)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.gbPG.ResumeLayout(false);
			this.gbFK.ResumeLayout(false);
			this.gbFK.PerformLayout();
			this.gbFV.ResumeLayout(false);
			this.gbFV.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
