/*
 * Shows a grid in one of three modes chosen in the Load handler: viewing a given DataTable,
 * picking a row from a query result, or editing a table dictionary with add, edit and delete. The
 * constructors only store the table name, filter, query, column list, PIDBazy and target text box,
 * and nothing is read until Load. Load builds a GridSuport over the grid and sets which buttons
 * show for the mode. Add and edit open addUnit modally, and every change reloads the grid through
 * Odswiez.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Okno słownika: lista pozycji tabeli (lub wyniku zapytania, lub podanej tabeli danych) z
    /// dodawaniem, poprawą i usuwaniem pozycji tabeli oraz wyborem pozycji. Wybrany pid trafia do
    /// m_pid i do podanego pola MyTextBox.
    /// </summary>
    public class Units : Form
    {
        public GridSuport FTD;
        public string Columns;
        /// <summary>
        /// Stays 0 unless a row is picked; callers read it after ShowDialog returns OK.
        /// </summary>
        public int m_pid = 0;
        /// <summary>
        /// Set to 1 or 2 by the extra buttons so the caller can tell which one closed the form; 0
        /// means neither did.
        /// </summary>
        public int NoOfExtraButton = 0;
        public Button Extra1Button;
        public Button Extra2Button;
        public Label TextLabel;

        private string Table;
        private string Where;
        private string SQLCmdGrid;
        private int PIDBazy;
        private MyTextBox PID;
        private DataTable DT;
        private bool Wybor;

        private DataGridView dataGridView1;
        private Panel panel1;
        private Button buttonNew, buttonEdit, buttonDelete, buttonWybierz, buttonExit;

        // wybór pozycji tabeli (np. bazy towarowej)
        public Units(string Table) : this(Table, null, (MyTextBox)null, 0)
        {
            // Runs after the chained constructor, which set Wybor to false because no text box was
            // passed, so this line turns on picking for a plain table.
            Wybor = true;
        }

        // słownik tabeli
        public Units(string Table, int PIDBazy) : this(Table, null, (MyTextBox)null, PIDBazy)
        {
        }

        // słownik tabeli z warunkiem; wybrany pid trafia do PID
        public Units(string Table, string Where, MyTextBox PID, int PIDBazy)
        {
            InitializeComponent();
            this.Table = Table;
            this.Where = Where;
            this.PID = PID;
            this.PIDBazy = PIDBazy;
            Wybor = PID != null;
        }

        // wybór z wyniku zapytania (kolumny w Columns, tabela.pole)
        public Units(string SQLCmdGrid, MyTextBox PID, int PIDBazy)
        {
            InitializeComponent();
            this.SQLCmdGrid = SQLCmdGrid;
            this.PID = PID;
            this.PIDBazy = PIDBazy;
            Wybor = true;
        }

        // podgląd podanej tabeli danych
        public Units(string Columns, DataTable DT)
        {
            InitializeComponent();
            this.Columns = Columns;
            this.DT = DT;
        }

        // słownik tabeli wypełniany zapytaniem
        public Units(string SQLCmdGrid, string Table, string Columns, int PIDBazy)
        {
            InitializeComponent();
            this.SQLCmdGrid = SQLCmdGrid;
            this.Table = Table;
            this.Columns = Columns;
            this.PIDBazy = PIDBazy;
        }

        private void Units_Load(object sender, EventArgs e)
        {
            int szer;
            if (DT != null)
            {
                FTD = new GridSuport(dataGridView1);
                FTD.FF.FillFromDT = true;
                FTD.DT = DT;
                szer = FTD.FF.FillGridDB("", Columns);
            }
            else if (Table == null)
            {
                FTD = new GridSuport(dataGridView1);
                szer = FTD.FF.FillGridDB(SQLCmdGrid, Columns);
            }
            else
            {
                FTD = new GridSuport(Table, dataGridView1, buttonDelete);
                FTD.PIDBazy = PIDBazy;
                FTD.SQLCommand = SQLCmdGrid;
                FTD.Columns = Columns;
                szer = Odswiez();
            }
            // Add, edit and delete appear only in dictionary mode, meaning a table name and no
            // DataTable; Close is hidden in viewing mode.
            bool slownik = Table != null && DT == null;
            buttonNew.Visible = slownik;
            buttonEdit.Visible = slownik;
            buttonDelete.Visible = slownik;
            buttonWybierz.Visible = Wybor;
            buttonExit.Visible = DT == null;
            // Widens the window to the value returned by the fill plus a 40-pixel margin, capped
            // at 1000. A result of 700 gives 740, and a result of 1200 gives 1000. The window is
            // never narrowed here.
            if (szer + 40 > ClientSize.Width) ClientSize = new Size(Math.Min(szer + 40, 1000), ClientSize.Height);
        }

        /// <summary>
        /// Without its own query, the fill command is built from the table name, the Where filter
        /// and PIDBazy. Otherwise the stored query runs with its column list and table. Only Load
        /// uses the returned value; reloads after editing ignore it.
        /// </summary>
        private int Odswiez()
        {
            if (SQLCmdGrid == null)
                return FTD.FF.FillGridDB(FTD.SqlDB.GetSQLFillGridCommand(Table, Where, null, PIDBazy), true);
            return FTD.FF.FillGridDB(SQLCmdGrid, Columns, Table);
        }

        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            // A double-click also lands here, so this check keeps non-picking modes open. A
            // missing or empty pid also leaves the form open.
            if (!Wybor) return;
            object res = FTD.GetCurrentPID();
            if (res == null || res.ToString() == "") return;
            m_pid = Convert.ToInt32(res);
            if (PID != null) PID.Text = res.ToString();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            addUnit au = new addUnit(Table, PIDBazy);
            au.ShowDialog();
            // Reloads whatever the dialog returned, so a cancelled dialog also refreshes the grid.
            Odswiez();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (FTD.BS.Current == null) return;
            addUnit au = new addUnit(Table, FTD, PIDBazy);
            au.ShowDialog();
            Odswiez();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (FTD.BS.Current == null) return;
            FTD.DeleteRecord();
            Odswiez();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row. Picking wins over editing, and in viewing or query
            // mode a double-click does nothing.
            if (e.RowIndex < 0) return;
            if (Wybor) buttonWybierz_Click(null, null);
            else if (Table != null && DT == null) buttonEdit_Click(null, null);
        }

        private void Extra1Button_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so NoOfExtraButton is the only sign of which
            // button was used.
            NoOfExtraButton = 1;
            Close();
        }

        private void Extra2Button_Click(object sender, EventArgs e)
        {
            NoOfExtraButton = 2;
            Close();
        }

        /// <summary>
        /// Adds a 75x23 button to the bottom panel at the given x; every button made here sits at y
        /// 12.
        /// </summary>
        private Button Przycisk(string tekst, int x, bool widoczny, EventHandler klik)
        {
            Button b = new Button();
            b.Text = tekst;
            b.Location = new Point(x, 12);
            b.Size = new Size(75, 23);
            b.UseVisualStyleBackColor = true;
            b.Visible = widoczny;
            b.Click += klik;
            panel1.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.panel1 = new Panel();
            this.TextLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(600, 48);
            this.TextLabel.Location = new Point(10, 5);
            this.TextLabel.Size = new Size(410, 40);
            this.buttonNew = Przycisk("Dodaj", 10, true, new EventHandler(this.buttonNew_Click));
            this.buttonEdit = Przycisk("Edytuj", 90, true, new EventHandler(this.buttonEdit_Click));
            this.buttonDelete = Przycisk("Usuń", 170, true, new EventHandler(this.buttonDelete_Click));
            this.buttonWybierz = Przycisk("Wybierz", 260, false, new EventHandler(this.buttonWybierz_Click));
            this.Extra1Button = Przycisk("", 340, false, new EventHandler(this.Extra1Button_Click));
            this.Extra2Button = Przycisk("", 420, false, new EventHandler(this.Extra2Button_Click));
            this.buttonExit = Przycisk("Zamknij", 510, true, delegate(object s, EventArgs e) { Close(); });
            this.buttonExit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.Controls.Add(this.TextLabel);
            // 
            // Units
            // 
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.MinimizeBox = false;
            this.Name = "Units";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Słownik";
            this.Load += new EventHandler(this.Units_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
