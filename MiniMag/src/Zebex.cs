/*
 * A dialog that moves data between the program and a barcode collector on a serial port. On load
 * it fills the port list from the system's serial ports, restores the last saved port from the
 * parametry table, and lists the warehouses and the documents expImp reports. The chosen port is
 * written back to parametry before each send or import. The kolektory instance and the expImp
 * instance created on load are shared by the handlers, so the buttons depend on Zebex_Load having
 * run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.Data.SqlClient;
using ciph8000;

namespace MiniMag
{
    /// <summary>
    /// Dialog for the barcode collector. The first tab sends the chosen warehouse's stock. The
    /// second imports scanned documents and turns a selected one into a document of the type picked
    /// in cbTypy.
    /// </summary>
    public class Zebex : Form
    {
        private Button btWyslij;
        private Label label1;
        private ComboBox cbCom;
        private Button btPobierz;
        private DataGridView dgDok;
        private Button btWykonaj;
        private ComboBox cbTypy;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label2;
        private ComboBox cbMagazyny;
        private TabPage tabPage2;
        private DataGridViewTextBoxColumn nazwa;
        private Label label3;

        /// <summary>
        /// Created in Zebex_Load, not here, and used by the click handlers, so those handlers would
        /// fail before the form has loaded.
        /// </summary>
        expImp ei;
        private IContainer components = null;
        /// <summary>
        /// One instance serves both tabs: the warehouse list, the tmpPath folder, sending, and
        /// building documents.
        /// </summary>
        kolektory kolektor = new kolektory(true);

        public Zebex()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The port picker sits on the form itself, outside the tabs, so both tabs use the same
        /// port. The grid column is bound through DataPropertyName "nazwa", so ei.dokumenty must
        /// expose a "nazwa" field for the names to show.
        /// </summary>
        private void InitializeComponent()
        {
            btWyslij = new Button();
            label1 = new Label();
            cbCom = new ComboBox();
            btPobierz = new Button();
            dgDok = new DataGridView();
            nazwa = new DataGridViewTextBoxColumn();
            btWykonaj = new Button();
            cbTypy = new ComboBox();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            label3 = new Label();
            label2 = new Label();
            cbMagazyny = new ComboBox();
            tabPage2 = new TabPage();
            ((ISupportInitialize)dgDok).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // btWyslij
            btWyslij.Location = new System.Drawing.Point(52, 123);
            btWyslij.Name = "btWyslij";
            btWyslij.Size = new System.Drawing.Size(133, 23);
            btWyslij.TabIndex = 9;
            btWyslij.Text = "Wyślij towary";
            btWyslij.UseVisualStyleBackColor = true;
            btWyslij.Click += new EventHandler(button1_Click);
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(91, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 13);
            label1.TabIndex = 1;
            label1.Text = "Port COM";
            // cbCom
            cbCom.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCom.FormattingEnabled = true;
            cbCom.Location = new System.Drawing.Point(94, 20);
            cbCom.Name = "cbCom";
            cbCom.Size = new System.Drawing.Size(79, 21);
            cbCom.TabIndex = 2;
            // btPobierz
            btPobierz.Location = new System.Drawing.Point(24, 12);
            btPobierz.Name = "btPobierz";
            btPobierz.Size = new System.Drawing.Size(189, 23);
            btPobierz.TabIndex = 3;
            btPobierz.Text = "Pobierz dokumenty";
            btPobierz.UseVisualStyleBackColor = true;
            btPobierz.Click += new EventHandler(btPobierz_Click);
            // dgDok
            dgDok.AllowUserToAddRows = false;
            dgDok.AllowUserToDeleteRows = false;
            dgDok.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgDok.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgDok.Columns.AddRange(new DataGridViewColumn[] { nazwa });
            dgDok.Location = new System.Drawing.Point(24, 53);
            dgDok.Name = "dgDok";
            dgDok.ReadOnly = true;
            dgDok.RowHeadersVisible = false;
            dgDok.Size = new System.Drawing.Size(189, 137);
            dgDok.TabIndex = 4;
            // nazwa
            nazwa.DataPropertyName = "nazwa";
            nazwa.HeaderText = "Nazwa dokumentu";
            nazwa.Name = "nazwa";
            nazwa.ReadOnly = true;
            // btWykonaj
            btWykonaj.Location = new System.Drawing.Point(24, 245);
            btWykonaj.Name = "btWykonaj";
            btWykonaj.Size = new System.Drawing.Size(189, 23);
            btWykonaj.TabIndex = 7;
            btWykonaj.Text = "Załóż dokument";
            btWykonaj.UseVisualStyleBackColor = true;
            btWykonaj.Click += new EventHandler(btWykonaj_Click);
            // cbTypy
            cbTypy.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypy.FormattingEnabled = true;
            cbTypy.Items.AddRange(new object[] { "Wybierz typ dokumentu", "PZ", "ZZ", "MM", "BOM", "Spis z natury", "FV" });
            cbTypy.Location = new System.Drawing.Point(24, 218);
            cbTypy.Name = "cbTypy";
            cbTypy.Size = new System.Drawing.Size(189, 21);
            cbTypy.TabIndex = 6;
            // tabControl1
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new System.Drawing.Point(12, 52);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(244, 310);
            tabControl1.TabIndex = 7;
            // tabPage1
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(cbMagazyny);
            tabPage1.Controls.Add(btWyslij);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new System.Drawing.Size(236, 284);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Wysyłanie";
            tabPage1.UseVisualStyleBackColor = true;
            // label3
            label3.Location = new System.Drawing.Point(13, 169);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(211, 48);
            label3.TabIndex = 9;
            label3.Text = "Wejdź do opcji 3.Inne/8.Ładuj produkty na Zebex";
            // label2
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(91, 68);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 13);
            label2.TabIndex = 8;
            label2.Text = "Magazyny";
            // cbMagazyny
            cbMagazyny.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMagazyny.FormattingEnabled = true;
            cbMagazyny.Location = new System.Drawing.Point(52, 84);
            cbMagazyny.Name = "cbMagazyny";
            cbMagazyny.Size = new System.Drawing.Size(133, 21);
            cbMagazyny.TabIndex = 8;
            // tabPage2
            tabPage2.Controls.Add(btPobierz);
            tabPage2.Controls.Add(btWykonaj);
            tabPage2.Controls.Add(cbTypy);
            tabPage2.Controls.Add(dgDok);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new System.Drawing.Size(236, 284);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Pobieranie";
            tabPage2.UseVisualStyleBackColor = true;
            // Zebex
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(265, 374);
            Controls.Add(tabControl1);
            Controls.Add(cbCom);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Properties.Resources.valnolia;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Zebex";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zebex";
            Load += new EventHandler(Zebex_Load);
            ((ISupportInitialize)dgDok).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #region save parameters
        /// <summary>
        /// Stores the chosen port under parametry "zebexCOM" so Zebex_Load can preselect it next
        /// time.
        /// </summary>
        private void SaveParam()
        {
            GridSuport grid = new GridSuport();
            // Doubling single quotes keeps the value a valid SQL string literal in the
            // concatenated statements below.
            string com = cbCom.Text.Replace("'", "''");
            DataRow dr = grid.SqlDB.LinkToDBToDR("select * from parametry where nazwa='zebexCOM'");
            // A null row means no setting is saved yet, so a row is inserted instead of updated.
            if (dr != null)
                grid.SqlDB.LinkToDB("update parametry set wartosc = '" + com + "' where nazwa='zebexCOM'");
            else
                grid.SqlDB.LinkToDB("insert into parametry(nazwa, wartosc) values ('zebexCOM', '" + com + "')");
        }
        #endregion

        private void Zebex_Load(object sender, EventArgs e)
        {
            // Key and value hold the same digits, so cbCom.Text is the bare number that SaveParam
            // stores and btPobierz_Click sends.
            cbCom.ValueMember = "Key";
            cbCom.DisplayMember = "Value";
            // Keys are port numbers and values their text. Example: caption "USB Serial (COM12)"
            // becomes key 12, value "12".
            cbCom.DataSource = GetCOMList(false).ToArray();

            GridSuport grid = new GridSuport();
            try
            {
                DataRow dr = grid.SqlDB.LinkToDBToDR("select * from parametry where nazwa='zebexCOM'");
                // Throws when nothing is saved yet; the default selection then stays.
                cbCom.Text = dr["wartosc"].ToString();
            }
            catch { }

            // Index 0 is the "Wybierz typ dokumentu" prompt. The order of the items is the type
            // number passed to ZrobDokument.
            cbTypy.SelectedIndex = 0;
            kolektor.WypelnijMagazyny(cbMagazyny);

            ei = new expImp();
            // currDir is static, so it applies to every expImp instance. It is set before
            // RefreshDocs and is the same folder that btPobierz_Click passes to Import.
            expImp.currDir = kolektor.tmpPath;

            ei.RefreshDocs();
            dgDok.DataSource = ei.dokumenty;
        }

        /// <summary>
        /// Lists the serial ports the system reports. addBrak adds key 0 "brak" for "no
        /// port". A read error shows a message and returns whatever was added so far.
        /// </summary>
        public static Dictionary<int, string> GetCOMList(bool addBrak)
        {
            List<string> COMList = new List<string>();
            Dictionary<int, string> COMs = new Dictionary<int, string>();
            if (addBrak)
                COMs.Add(0, "brak");
            try
            {
                // WMI nie działa pod Mono: porty z SerialPort.GetPortNames ("COM12", pod Linuksem "/dev/ttyS0"),
                // zapisane jak opis urządzenia "Nazwa (COMxx)"
                foreach (string port in System.IO.Ports.SerialPort.GetPortNames())
                {
                    // TrimEnd strips the trailing digits, and the length of what remains is where
                    // they start. For example, "COM12" trims to "COM" (3), so nr is "12", and
                    // "/dev/ttyS0" gives "0". A name with no trailing digits gives "", which later
                    // fails to convert and is skipped.
                    string nr = port.Substring(port.TrimEnd("0123456789".ToCharArray()).Length);
                    COMList.Add(port + " (COM" + nr + ")");
                }
                m_ParseCOMs(ref COMList);
            }
            catch (Exception err)
            {
                MessageBox.Show("Błąd odczytu listy portów COM: " + err.Message);
                // The early return skips parsing, so the caller gets at most the "brak" entry.
                return COMs;
            }
            // When addBrak is true, a port numbered 0, such as "/dev/ttyS0", collides with key 0
            // "brak" and is dropped as a duplicate.
            foreach (string s in COMList)
            {
                try
                {
                    // After m_ParseCOMs each entry starts "(COMxx) - ", so Substring(4) starts at
                    // the digits. Duplicate or non-numeric numbers throw and are skipped.
                    COMs.Add(Convert.ToInt32(getComNumber(s.Substring(4))), getComNumber(s.Substring(4)));
                }
                catch { }
            }
            return COMs;
        }
        //Name line of the COM in the pattern "Name (COMxx)" with xx as a number
        private static void m_ParseCOMs(ref List<string> comPorts)
        {
            string[] sa;
            List<string> cpCopy = new List<string>();
            int x = 0;
            foreach (string s in comPorts)
            {
                string copyS = "";
                // Moves the last space-separated token to the front and follows it with " - ",
                // then appends each remaining token with a space after it. For example, "COM12
                // (COM12)" becomes "(COM12) - COM12 ".
                sa = s.Split(' ');
                copyS += sa[sa.Length - 1] + " - ";

                for (int i = 0; i < sa.Length - 1; i++)
                {
                    copyS += sa[i] + " ";
                }
                // x always equals the current count, so Insert appends and keeps the input order.
                cpCopy.Insert(x, copyS);
                x++;
            }
            comPorts = cpCopy;
        }
        /// <summary>
        /// Returns the leading digits. "12) - X" gives "12"; a non-digit first gives "".
        /// </summary>
        private static string getComNumber(string comNumber)
        {
            int i = 0;
            foreach (char a in comNumber)
            {
                if (Char.IsDigit(a))
                    i++;
                else
                    return comNumber.Substring(0, i);
            }
            // Reached only when every character is a digit, which includes the empty string, so
            // the whole input is returned.
            return comNumber;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveParam runs first, so the port is stored even when no warehouse is chosen.
                SaveParam();
                // A missing warehouse selection throws here. Every failure, including sending
                // errors, shows the "no warehouse" message.
                kolektor.SendToTXT((int)cbMagazyny.SelectedValue);
                kolektor.WyslijDooKolektor();
            }
            catch
            {
                MessageBox.Show("Nie wybrano magazynu");
            }
        }
        private void btPobierz_Click(object sender, EventArgs e)
        {
            // This call is outside any try, so a database error here ends the handler before the
            // import starts.
            SaveParam();

            // Uses cbCom.Text, which is the bare port number, after a "/". 115200 is passed as a
            // command-line-style argument.
            if (ei.Import(new[] { @"/i", @"/" + cbCom.Text, @"/115200", kolektor.tmpPath }))
            {
                // The grid is rebound only when Import reports success; otherwise it keeps its
                // earlier DataSource.
                dgDok.DataSource = ei.dokumenty;
            }
        }

        private void btWykonaj_Click(object sender, EventArgs e)
        {
            // The raw index is passed through, including 0 for the prompt. The grid itself is
            // passed rather than its selected row, and null is passed as the last argument.
            kolektor.ZrobDokument(cbTypy.SelectedIndex, ei, dgDok, null);
        }
    }
}
