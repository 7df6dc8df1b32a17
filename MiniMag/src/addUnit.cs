/*
 * Dialog for adding or editing one row of Table, with a label and an input for each column
 * definition from FTD.ES. The add constructor fills an "id" field with the first free number; the
 * edit constructor loads the current row of FTD.BS. Saving passes the form values through FTD.VD
 * and fills the columns that have no field. It then updates or inserts the row, and closes with OK
 * only when that succeeds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    /// <summary>
    /// Dodawanie lub poprawa pozycji słownika (jm, vat, grupy, sklepy, bazy, kontrahenci ...). Pola
    /// formularza powstają z opisu tabeli w EcrStruct i noszą nazwy jej kolumn.
    /// </summary>
    public class addUnit : Form
    {
        private string Table;
        private int PIDBazy;
        private GridSuport FTD;
        private bool Edycja;
        private GroupBox groupBox1;
        private Button button1;
        private Button button2;

        // nowa pozycja
        public addUnit(string Table, int PIDBazy)
        {
            this.Table = Table;
            this.PIDBazy = PIDBazy;
            // FTD must exist before InitializeComponent, which reads the column definitions
            // through FTD.ES.
            FTD = new GridSuport(Table, null);
            InitializeComponent();
            Control id = groupBox1.Controls["id"];
            if (id != null) id.Text = new Tools().GetFirstFree(Table, PIDBazy).ToString();
            Text = "Dodaj";
        }

        // poprawa bieżącej pozycji listy FTD
        public addUnit(string Table, GridSuport FTD, int PIDBazy)
        {
            this.Table = Table;
            this.PIDBazy = PIDBazy;
            this.FTD = FTD;
            Edycja = true;
            InitializeComponent();
            FTD.FF.FillForm(FTD.BS, this);
            Text = "Edytuj";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!FTD.VD.SetValueForm(this, Table, true, PIDBazy)) return;
            // Kolumny bez pola na formularzu: baza towarowa z argumentu, reszta z poprawianego wiersza.
            DataRow dr = Edycja ? ((DataRowView)FTD.BS.Current).Row : null;
            for (int i = 0; ; i++)
            {
                EcrStruct.Def d = FTD.ES.GetDef(Table, i);
                if (d.Name == "") break;
                // pid is never set here, and columns that have a field were already set by
                // SetValueForm.
                if (d.Name == "pid" || groupBox1.Controls.ContainsKey(d.Name)) continue;
                // A positive PIDBazy takes priority over the edited row's value, and booleans are
                // stored as "1" or "0".
                if (d.Name == "pid_bazy" && PIDBazy > 0)
                    FTD.ES.SetValue(Table, d.Name, PIDBazy.ToString());
                else if (dr != null && dr.Table.Columns.Contains(d.Name))
                    FTD.ES.SetValue(Table, d.Name, dr[d.Name] is bool ? ((bool)dr[d.Name] ? "1" : "0") : Convert.ToString(dr[d.Name]));
            }
            bool ok = Edycja ? FTD.SqlDB.UpdateDB(FTD.BS, Table, SqlDB.ValidateKey.Critical)
                             : FTD.SqlDB.InsertToDB(Table, SqlDB.ValidateKey.Critical);
            if (!ok) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Each visible column adds 26 px. With 3 columns y ends at 98, so the box is 103 high and
        /// the window is 153 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            int y = 20;
            for (int i = 0; ; i++)
            {
                EcrStruct.Def d = FTD.ES.GetDef(Table, i);
                if (d.Name == "") break;
                if (d.Name == "pid" || d.Name == "pid_bazy" && PIDBazy > 0) continue;
                Label l = new Label();
                l.Text = d.FullName + ":";
                l.Location = new Point(10, y + 3);
                l.Size = new Size(140, 15);
                this.groupBox1.Controls.Add(l);
                Control c;
                if (d.Type == 'B')
                    c = new CheckBox();
                else
                {
                    MyTextBox t = new MyTextBox();
                    t.myOnlyDigit = d.Type == 'I';
                    t.myCommaAllowed = d.Type == 'D' || d.Type == 'F';
                    if ((d.Type == 'S' || d.Type == 'N') && d.Max > 0) t.MaxLength = d.Max;
                    c = t;
                }
                c.Name = d.Name;
                c.Location = new Point(155, y);
                c.Size = new Size(200, 20);
                this.groupBox1.Controls.Add(c);
                y += 26;
            }
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(10, 5);
            this.groupBox1.Size = new Size(370, y + 5);
            // 
            // button1
            // 
            this.button1.Location = new Point(210, y + 20);
            this.button1.Size = new Size(80, 23);
            this.button1.Text = "Zapisz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(300, y + 20);
            this.button2.Size = new Size(80, 23);
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // addUnit
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(390, y + 55);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = MiniMag.Properties.Resources.valnolia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "addUnit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
