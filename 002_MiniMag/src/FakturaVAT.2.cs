using System;
using System.Data;
using System.Windows.Forms;
using API_ServerTerm;

namespace MiniMag
{
    /// <summary>
    /// Faktura VAT sprzedaży: konstruktor, pola i obsługa zdarzeń formularza z FakturaVAT.cs.
    /// Wystawianie faktur to osobne zadanie: tu tylko wywoływane składowe; formularz się otwiera,
    /// a zamknięcie ustawia end.
    /// </summary>
    public partial class FakturaVAT : Form
    {
        private System.ComponentModel.IContainer components = null;
        int pidFaktury;
        public bool end;
        public bool saved;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupbox21;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.RadioButton rbRabat;
        private System.Windows.Forms.RadioButton rbNarzut;
        private System.Windows.Forms.Label sp_kod;
        private System.Windows.Forms.Label sp_nip;
        private System.Windows.Forms.Label sp_miasto;
        private System.Windows.Forms.Label sp_adres;
        private System.Windows.Forms.Label sp_nazwa;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MaskedTextBox komKod;
        private MyTextBox konMiasto;
        private MyTextBox konNip;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private MyTextBox konAdres;
        private MyTextBox konNazwa;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox3;
        private MyTextBox tbExtraNrParag;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.DateTimePicker data_sp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker data_wystawienie;
        private MyTextBox nr_fak;
        private System.Windows.Forms.Label lbNrFaktury;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbBazyMagazyny;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgFaktura;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn ean;
        private System.Windows.Forms.DataGridViewTextBoxColumn magazyn;
        private System.Windows.Forms.DataGridViewButtonColumn dodaj;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkwiu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn jm;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_jedn_brutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabatProcent;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabatKwota;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc_netto;
        private System.Windows.Forms.DataGridViewComboBoxColumn vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn kwota_vat;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc_brutto;
        private System.Windows.Forms.DataGridViewButtonColumn usun;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_towaru;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_kasy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripUsun;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbWtym;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cbMetodaPlatnosci;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox gbPG;
        private System.Windows.Forms.GroupBox gbFK;
        private System.Windows.Forms.Button buttonWybierzFak;
        private System.Windows.Forms.TextBox textBoxDokRef;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListBox lbParagony;
        private System.Windows.Forms.Button buttonWybierzParagon;
        private System.Windows.Forms.GroupBox gbFV;
        private System.Windows.Forms.RadioButton rbMagazyn;
        private System.Windows.Forms.RadioButton rbBaza;
        private System.Windows.Forms.Button btUsunZaznaczone;
        private System.Windows.Forms.Button btDodajTowar;
        private System.Windows.Forms.CheckBox checkDupl;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label_vat0;
        private System.Windows.Forms.Label label_vat1;
        private System.Windows.Forms.Label label_vat2;
        private System.Windows.Forms.Label label_vat3;
        private System.Windows.Forms.Label label_vat4;
        private System.Windows.Forms.Label label_vat5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label_vat6;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lbRabat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox tbOdbKod;
        private MyTextBox tbOdbMiasto;
        private MyTextBox tbOdbNIP;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label27;
        private MyTextBox tbOdbAdres;
        private MyTextBox tbOdbiorca;
        private System.Windows.Forms.Button btOdbiorca;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btJPK_V7;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private MiniMag.Crystal.CrystalFaktura CrystalFaktura1;
        private System.Windows.Forms.Label lbPowiazana;
        private MyTextBox tbUwagi;
        private MyTextBox tbRazemPrzedRabat;
        private MyTextBox tbRabatKwot;
        private MyTextBox tbRabatProc;
        private MyTextBox tbZaplacono;
        private MyTextBox brutto6;
        private MyTextBox vat6;
        private MyTextBox netto6;
        private MyTextBox netto3;
        private MyTextBox sum_vat;
        private MyTextBox brutto5;
        private MyTextBox vat5;
        private MyTextBox netto5;
        private MyTextBox brutto4;
        private MyTextBox vat4;
        private MyTextBox vat3;
        private MyTextBox vat2;
        private MyTextBox vat1;
        private MyTextBox vat0;
        private MyTextBox brutto3;
        private MyTextBox brutto2;
        private MyTextBox brutto1;
        private MyTextBox brutto0;
        private MyTextBox netto4;
        private MyTextBox netto2;
        private MyTextBox netto1;
        private MyTextBox netto0;
        private MyTextBox sum_brutto;
        private MyTextBox sum_netto;
        private System.Drawing.SizeF AutoScaleDimensions;
        private System.Drawing.Size ClientSize;
        private System.Drawing.Size MinimumSize;

        public FakturaVAT(int pidFaktury)
        {
            InitializeComponent();
            this.pidFaktury = pidFaktury;
        }

        /// <summary>
        /// Pozycje faktury z dokumentu terminala (Doc) albo z podanych wierszy (ean, ilosc)
        /// </summary>
        public void FillFV(Dokumenty Doc, DataRow[] drPoz)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FakturaVAT_FormClosing(object sender, FormClosingEventArgs e)
        {
            end = true;
        }

        private void button6_Click(object sender, EventArgs e)
        {
        }

        private void rbRabat_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbNarzut_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void data_sp_ValueChanged(object sender, EventArgs e)
        {
        }

        private void data_wystawienie_ValueChanged(object sender, EventArgs e)
        {
        }

        private void nr_fak_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void dgFaktura_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgFaktura_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        private void dgFaktura_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        private void dgFaktura_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void toolStripUsun_Click(object sender, EventArgs e)
        {
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void buttonWybierzFak_Click(object sender, EventArgs e)
        {
        }

        private void buttonWybierzParagon_Click(object sender, EventArgs e)
        {
        }

        private void rbMagazyn_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbBaza_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void button9_Click(object sender, EventArgs e)
        {
        }

        private void button8_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {
        }

        private void button5_Click(object sender, EventArgs e)
        {
        }

        private void label22_Click(object sender, EventArgs e)
        {
        }

        private void stawkaElse_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        private void btOdbiorca_Click(object sender, EventArgs e)
        {
        }

        private void btJPK_V7_Click(object sender, EventArgs e)
        {
        }

        private void tbRabatKwot_Leave(object sender, EventArgs e)
        {
        }

        private void tbRabatProc_Leave(object sender, EventArgs e)
        {
        }

        private void brutto5_Leave(object sender, EventArgs e)
        {
        }

        private void brutto4_Leave(object sender, EventArgs e)
        {
        }

        private void brutto3_Leave(object sender, EventArgs e)
        {
        }

        private void brutto2_Leave(object sender, EventArgs e)
        {
        }

        private void brutto1_Leave(object sender, EventArgs e)
        {
        }

        private void brutto0_Leave(object sender, EventArgs e)
        {
        }

        private void netto4_TextChanged(object sender, EventArgs e)
        {
        }

        private void netto1_TextChanged(object sender, EventArgs e)
        {
        }

        private void FakturaVat_Load(object sender, EventArgs e)
        {
        }

        private void FakturaVAT_Shown(object sender, EventArgs e)
        {
        }

        private void FakturaVAT_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void FakturaVAT_KeyDown(object sender, KeyEventArgs e)
        {
        }

    }
}
