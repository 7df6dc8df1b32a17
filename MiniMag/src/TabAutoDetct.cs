/*
 * Shows the registers from the kasy table in a grid, with their shop, base and connection status,
 * and lets the user detect, add, delete and set up registers from it. KasyLoad or RefreshGrid
 * builds a query into Columns and SQLCmd and binds a new GridSuport (FTD) to the grid.
 * AutoDetectEcrs, the ZdefiniowanePol dialog and the delete handler all refill the grid with that
 * same query. MainForm.MForm.m_auto and m_break are flags shared with the main form: m_auto blocks
 * a second run while one is going, and m_break asks a run to stop. The context menu works on
 * aktualnyPid, which only a mouse press on a data row sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    public class TabAutoDetct : TabPage
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private DataGridView kasyDataGridView;
        private Button button1;
        private Button button2;
        private Button button4;
        private MyTextBox FromCOM;
        private MyTextBox ToCOM;
        private MyTextBox nazwa;
        private Label label9;
        private Panel panel1;
        private Panel panel3;
        private Panel panel2;
        private Panel panel4;
        private Button buttonSprawdzKasy;
        private Button buttonNowa;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItemNaZdef;
        private ToolStripMenuItem toolStripMenuItem2;

        /// <summary>
        /// Used only by button1_Click; toolStripMenuItem2_Click makes its own Tools instance.
        /// </summary>
        private Tools Tools = new Tools();
        /// <summary>
        /// Replaced with a new GridSuport bound to kasyDataGridView on every KasyLoad or
        /// RefreshGrid, so the handlers always work on the grid from the latest load.
        /// </summary>
        public GridSuport FTD;
        /// <summary>
        /// Pid of the register last pressed with the mouse, -1 until then; every context menu
        /// action reads it instead of the current grid row.
        /// </summary>
        private int aktualnyPid = -1;

        /// <summary>
        /// Columns and SQLCmd always hold the last query built by KasyLoad or RefreshGrid, and are
        /// passed on so the grid is refilled with the same columns.
        /// </summary>
        private string Columns;
        private string SQLCmd;

        private System.ComponentModel.IContainer components = null;

        public TabAutoDetct()
        {
            // Must run before KasyLoad, which binds FTD to kasyDataGridView and reads button2;
            // both are created here.
            InitializeComponent();
            KasyLoad();
        }

        private void KasyLoad()
        {
            // The auto_detect column reads 'Zdefiniowane' when polaczenia_kas.auto_detect is 0,
            // 'Wykryta' when there is no such row or auto_detect is non-zero and the register is
            // active, and is empty otherwise; CellFormatting and the context menu depend on
            // aktywna1 and pid being in this list.
            Columns = "kasy.nr_kasy, kasy.nazwa, kasy.model, bazy.nazwa AS n_bazy1, sklepy.nazwa AS sklepnazwa, kasy.max_towarow, CONVERT(nvarchar,kasy.data_wykrycia,105) AS data_wykrycia, kasy.data_ost_aktual, kasy.data_ost_rej_sprz, kasy.aktywna AS aktywna1, kasy.pid_sklepu, CASE polaczenia_kas.auto_detect WHEN 0 THEN 'Zdefiniowane' ELSE CASE kasy.aktywna WHEN 1 THEN 'Wykryta' ELSE '' END END AS auto_detect, kasy.pid";
            // The LEFT JOIN on polaczenia_kas can give a register one row per connection, so a
            // register may appear more than once in the grid.
            SQLCmd = "select " + Columns + " from  sklepy INNER JOIN kasy LEFT OUTER JOIN bazy ON kasy.pid_bazy = bazy.pid ON sklepy.pid = kasy.pid_sklepu LEFT OUTER JOIN polaczenia_kas ON kasy.pid = polaczenia_kas.pid_kasy order by nr_kasy ";

            FTD = new GridSuport("kasy", kasyDataGridView, null);
            FTD.FromGridUpdate = true;
            // Fills FTD.DT, whose row count decides below whether Delete stays enabled.
            FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");

            // Delete is enabled only while the grid has rows; GetCurrentPID in button2_Click casts
            // to int and would fail on an empty grid.
            if(FTD.DT.Rows.Count == 0)
            {
                button2.Enabled = false;
            }
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MyTextBox m_sklep = new MyTextBox();
            MyTextBox model = new MyTextBox();

            // Confirmation text that FTD uses for the next DeleteRecord call.
            FTD.MessageDelete = "Uwaga! Usunięcie kasy spowoduje utratę wszystkich raportów związanych z tą kasą!\nCzy chcesz usunąć tą kasę?";
            // The pid is read before DeleteRecord, because afterwards the current row points at
            // another register or at none.
            int pid = (int)FTD.GetCurrentPID();
            // A declined confirmation leaves the register and its child rows in place.
            if (!FTD.DeleteRecord()) return;
            // The child rows are removed only after the kasy row is gone, each keyed by the saved
            // pid; for pid 12 the first statement becomes "delete from aktualizacje where
            // pid_kasy=12".
            FTD.DB.SQLCmd("delete from aktualizacje where pid_kasy=" + pid);
            FTD.DB.SQLCmd("delete from wiazania where pid_kasy=" + pid);
            FTD.DB.SQLCmd("delete from sprzedaz where pid_kasy=" + pid);
            FTD.DB.SQLCmd("delete from polaczenia_kas where pid_kasy=" + pid);
            FTD.DB.SQLCmd("delete from harmonogram_pozycje where pid_kasy=" + pid);
            // Reads pid_sklepu from whatever row became current after the delete; 0 on an empty grid.
            FTD.SqlDB.LinkToDB((int)FTD.GetCurrentPID("pid_sklepu", false), "sklepy", nazwa);

            // Updates the tree and closes any "kasa" tab for the deleted pid, so no view still
            // points at a register that no longer exists.
            MainForm.MForm.RefreshTreeView();
            MainForm.MForm.RemoveTab("kasa", pid);
            // The grid is refilled with the current SQLCmd, which RefreshGrid may have switched to
            // its own query.
            FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
            if (FTD.DT.Rows.Count == 0)
            {
                button2.Enabled = false;
            }
        }

        public void button1_Click(object sender, EventArgs e)
        {
            // m_auto is shared with NowaKasa and blocks a second detection or definition dialog
            // while one is running; MinimizeBox is disabled for that time.
            if (!MainForm.MForm.m_auto)
            {
                // For the length of the run Delete is off, Stop (button4) is on and the shop name
                // box is cleared.
                button2.Enabled = false;
                nazwa.Text = "";
                button4.Enabled = true;
                button2.Enabled = false;
                MainForm.MForm.m_auto = true;
                MainForm.MForm.MinimizeBox = false;

                // AutoDetectEcrs refills FTD itself, which is why the row count is checked again
                // right after it returns.
                MainForm.MForm.m_break = Tools.AutoDetectEcrs(SQLCmd,Columns,FTD);

                // Delete comes back on only when the refilled grid has rows.
                if (FTD.DT.Rows.Count > 0)
                {
                    button2.Enabled = true;
                }

                // Puts the main form and the buttons back into their idle state once
                // AutoDetectEcrs returns.
                MainForm.MForm.MinimizeBox = true;
                MainForm.MForm.m_auto = false;
                button4.Enabled = false;
            }

        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Disables Stop so it is sent only once per run.
            button4.Enabled = false;
            // Sets the m_break flag that the running detection reads; this handler only runs if
            // the detection loop lets messages through.
            MainForm.MForm.m_break = true;
            MainForm.MForm.RefreshTreeView();
        }

        private void kasyDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Puts the entered row's shop name into nazwa, a read-only box that is hidden by
            // default, by looking up pid_sklepu in sklepy.
            FTD.SqlDB.LinkToDB((int)FTD.GetCurrentPID("pid_sklepu", false), "sklepy", nazwa);
 
        }

        private void kasyDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Created on every formatting call, including calls for columns this handler ignores.
            PolaczeniaKas pol = new PolaczeniaKas();

            // Only the cell at column index 1 is handled, but it sets the colour of the whole row
            // through DefaultCellStyle, so each row is coloured once per repaint of that cell.
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                bool ak;
                try
                {
                    // Rows loaded by RefreshGrid have aktywna1 as well; the catch tries a column
                    // named "aktywna" for grids without it, and a DBNull there throws out of the
                    // handler.
                    ak = (bool)kasyDataGridView.Rows[e.RowIndex].Cells["aktywna1"].Value;
                    if (!ak)
                    {
                        // An inactive register is still shown green when it has a defined
                        // connection.
                        ak = pol.zdefiniowanePolaczenie(Convert.ToInt32(kasyDataGridView.Rows[e.RowIndex].Cells["pid"].Value));
                    }
                }
                catch
                {
                    ak = (bool)kasyDataGridView.Rows[e.RowIndex].Cells["aktywna"].Value;
                }

                // Green when the register is active or has a defined connection, grey otherwise;
                // example: aktywna 0 with a defined connection gives green.
                if (ak)
                {
                    kasyDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                }
                if (!ak)
                {
                    kasyDataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }
            
        }

        public void RefreshGrid()
        {
            // Unlike KasyLoad, this query has no polaczenia_kas join and no auto_detect column,
            // and it leaves data_wykrycia unformatted.
            Columns = "nr_kasy,kasy.nazwa,model,bazy.nazwa AS n_bazy1,sklepy.nazwa AS sklepnazwa,max_towarow,data_wykrycia,data_ost_aktual,data_ost_rej_sprz,aktywna AS aktywna1,pid_sklepu,kasy.pid";
            // The where clause keeps only registers that have a matching shop, just as the INNER
            // JOIN in KasyLoad does.
            SQLCmd = "select " + Columns + " from sklepy,  kasy  left join bazy  on pid_bazy = bazy.pid  where pid_sklepu=sklepy.pid  order by nr_kasy ";
            // Swaps in a new FTD, so Delete and the menu actions use this query's rows from now
            // on.
            FTD = new GridSuport("kasy", kasyDataGridView, null);
            FTD.FromGridUpdate = true;
            FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
            if (FTD.DT.Rows.Count == 0)
            {
                button2.Enabled = false;
            }
        }

        private void kasyDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Point current = kasyDataGridView.CurrentCellAddress;
            // Uses CurrentCellAddress rather than e.RowIndex, so a double click on the header row
            // opens the register of the current row.
            MainForm.MForm.selectTreeNode("kasa", (int)kasyDataGridView["pid", current.Y ].Value );
                // Called after selectTreeNode, so it acts on the node that was just selected.
                MainForm.MForm.CreateTabIfNotExist();
        }

        private void TabAutoDetct_Enter(object sender, EventArgs e)
        {
            // Reloads the grid every time the tab gains focus, so changes made in other tabs show
            // up here.
            KasyLoad();
        }

        private void buttonSprawdzKasy_Click(object sender, EventArgs e)
        {

        }

        private void buttonNowa_Click(object sender, EventArgs e)
        {
            // -1 opens the dialog for a new register instead of a copy.
            NowaKasa(-1);
        }

        private bool mozliwoscDodaniaKasy()
        {
            // Used only when the licence allows more than zero defined connections.
            PolaczeniaKas pol = new PolaczeniaKas();
            // A licence with zero defined connections forbids adding any; otherwise
            // CanDefNewConnEcr decides whether the limit has been reached.
            if( MainForm.MForm.m_licencja.IlePolaczenZdef() == 0) 
            {
                 MessageBox.Show(MainForm.MForm.m_licencja.InfoPolaczeniaZdef, Properties.Resources.Title);
                 return false;
            }
            else
                if (MainForm.MForm.m_licencja.IlePolaczenZdef() > 0 && !pol.CanDefNewConnEcr() )
                {
                    // Example: IlePolaczenZdef returns 3 and CanDefNewConnEcr is false, so the
                    // message names a limit of 3 and nothing is added. A negative count passes
                    // both checks and returns true.
                    MessageBox.Show("Brak możliwości wprowadzenia kolejnej kasy z połączeniem zdefiniowanym. \nLimit kas posiadających zdefiniowane połączenie to: " + MainForm.MForm.m_licencja.IlePolaczenZdef(), Properties.Resources.Title);
                    return false;
                }
            return true;
        }

        /// <summary>
        /// pid_k is -1 for a new register, or the pid of a register whose defined connection is
        /// copied.
        /// </summary>
        private void NowaKasa(int pid_k)
        {
            // The licence check runs before the m_auto check, so its messages can appear even
            // while detection is running.
            if (!mozliwoscDodaniaKasy()) return;

            if (!MainForm.MForm.m_auto)
            {
                button2.Enabled = false;
                nazwa.Text = "";
                button4.Enabled = true;
                button2.Enabled = false;
                // Unlike button1_Click, the break flag is cleared here before the dialog opens.
                MainForm.MForm.m_break = false;
                MainForm.MForm.m_auto = true;
                MainForm.MForm.MinimizeBox = false;

                // The dialog gets the current query and FTD, and the row count below is read from
                // FTD.DT once it closes.
                ZdefiniowanePol ap = new ZdefiniowanePol(SQLCmd, Columns, FTD, pid_k);
                // ShowDialog blocks until the dialog closes, so m_auto stays true, and Stop stays
                // enabled, for the whole time it is open.
                ap.ShowDialog();

                if (FTD.DT.Rows.Count > 0)
                {
                    button2.Enabled = true;
                }

                MainForm.MForm.MinimizeBox = true;
                MainForm.MForm.m_auto = false;
                button4.Enabled = false;
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // aktualnyPid stays -1 until a data row has been clicked with the mouse.
            if(aktualnyPid > -1)
                NowaKasa(aktualnyPid);
        }

        private void toolStripMenuItemNaZdef_Click(object sender, EventArgs e)
        {
            if (aktualnyPid > -1)
            {
                // Converting a register adds a defined connection, so the same licence limit as
                // for adding applies.
                if (!mozliwoscDodaniaKasy()) return;
                PolaczeniaKas pol = new PolaczeniaKas();
                // A register that already has a defined connection is left as it is, with no
                // message.
                if (pol.zdefiniowanePolaczenie(aktualnyPid)) return;
                try
                {
                    // A null nr_com or boud throws in Convert.ToInt32, and the empty catch drops
                    // that conversion with no message.
                    int nr_com = Convert.ToInt32(FTD.DB.GetValueSQL("select nr_com from kasy where pid=" + aktualnyPid));
                    int boud = Convert.ToInt32(FTD.DB.GetValueSQL("select boud from kasy where pid=" + aktualnyPid));
                    // The port number and the speed come from the register's own kasy row; a false
                    // result only shows the error message and changes nothing here.
                    if (pol.zdetekowanaNaZdefiniowana(aktualnyPid, nr_com, boud))
                    {
                        MessageBox.Show("Zdefioniowane połączenie zostało przypisane do kasy.", Properties.Resources.Title);
                    }
                    else
                    {
                        MessageBox.Show("Wystąpił błąd podczas przypisywania zdefiniowanego połączenia do kasy. \nPowtórz operację.", Properties.Resources.Title);
                    }
                }
                catch
                {
                }
            }
        }

        private void kasyDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // The pid is read before the RowIndex check; a header click makes this throw, the
                // catch swallows it, and aktualnyPid keeps the last value.
                aktualnyPid = Convert.ToInt32(kasyDataGridView.Rows[e.RowIndex].Cells["pid"].Value);
                PolaczeniaKas pol = new PolaczeniaKas();
                if (!pol.zdefiniowanePolaczenie(aktualnyPid))
                {
                    // Copying is offered only from a register that already has a defined
                    // connection.
                    toolStripMenuItem1.Enabled = false;
                    // Converting a detected register to defined is offered only while it is
                    // active; a copy is offered only for a defined one.
                    bool akt = (bool)FTD.DB.GetValueSQL("select aktywna from kasy where pid=" + aktualnyPid);
                    // A NULL aktywna makes the bool cast throw, and the catch then leaves both
                    // menu items as they were before.
                    if(akt)
                        toolStripMenuItemNaZdef.Enabled = true;
                    else
                        toolStripMenuItemNaZdef.Enabled = false;            

                }
                else
                {
                    toolStripMenuItem1.Enabled = true;
                    toolStripMenuItemNaZdef.Enabled = false;
                }
            }
            catch { };
            // A header press has RowIndex -1 and selects nothing; on a data row a right-click also
            // selects the row the context menu will act on.
            if (e.RowIndex < 0) return;
            kasyDataGridView.Rows[e.RowIndex].Selected = true;
        }

        /// <summary>
        /// Przypisanie kasie parametrów konfiguracji
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Choosing No stops before anything is read or written.
            if(MessageBox.Show("Program zapisze preferencje do kasy (bity konfiguracji kasy)", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            
            // Nothing is written when no row was clicked (aktualnyPid -1) or the register no longer
            // exists.
            DataTable kasa = FTD.DB.GetDTFromDB("SELECT * FROM kasy WHERE pid = " + aktualnyPid);
            // Works on a fresh copy of the whole kasy row, not on the grid row, so the written
            // bits come from the current database values.
            if (kasa.Rows.Count == 0) return;
            DataRow dr = kasa.Rows[0];
            Tools tools = new Tools();
            // A return of 0 is taken as success; no message is shown for any other value.
            if (tools.WriteConfigBit(dr, new Ecr(FTD), aktualnyPid) == 0)
            {
                MessageBox.Show("Preferencje do kasy zapisano pomyślnie", Properties.Resources.Title);
            }
            
        }


        #region Generated by VS Designer


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip and is released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.kasyDataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNaZdef = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ToCOM = new MiniMag.MyTextBox();
            this.FromCOM = new MiniMag.MyTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.nazwa = new MiniMag.MyTextBox();
            this.buttonSprawdzKasy = new System.Windows.Forms.Button();
            this.buttonNowa = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.kasyDataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(245, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Od";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(306, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Do";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(0, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(246, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Autodetekcja kas na portach COM:";
            this.label3.Visible = false;
            // 
            // kasyDataGridView
            // 
            this.kasyDataGridView.AllowUserToAddRows = false;
            this.kasyDataGridView.AllowUserToResizeRows = false;
            this.kasyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.kasyDataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.kasyDataGridView.Dock = System.Windows.Forms.DockStyle.Left;
            this.kasyDataGridView.Location = new System.Drawing.Point(0, 0);
            this.kasyDataGridView.MultiSelect = false;
            this.kasyDataGridView.Name = "kasyDataGridView";
            this.kasyDataGridView.ReadOnly = true;
            this.kasyDataGridView.RowHeadersVisible = false;
            this.kasyDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.kasyDataGridView.Size = new System.Drawing.Size(760, 257);
            this.kasyDataGridView.TabIndex = 6;
            this.kasyDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.kasyDataGridView_RowEnter);
            this.kasyDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.kasyDataGridView_CellDoubleClick);
            this.kasyDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.kasyDataGridView_CellMouseDown);
            this.kasyDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.kasyDataGridView_CellFormatting);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItemNaZdef,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(248, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.toolStripMenuItem1.Text = "Kopiuj połączenie";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItemNaZdef
            // 
            this.toolStripMenuItemNaZdef.Name = "toolStripMenuItemNaZdef";
            this.toolStripMenuItemNaZdef.Size = new System.Drawing.Size(247, 22);
            this.toolStripMenuItemNaZdef.Text = "Ustaw na zdefiniowane";
            this.toolStripMenuItemNaZdef.Click += new System.EventHandler(this.toolStripMenuItemNaZdef_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(247, 22);
            this.toolStripMenuItem2.Text = "Przypisz kasie konfigurację bitów";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(592, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Autodetekcja";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(20, 24);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Usuń";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(511, 26);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 10;
            this.button4.Text = "Przerwij";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Sklep";
            this.label9.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.ToCOM);
            this.panel1.Controls.Add(this.FromCOM);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(711, 20);
            this.panel1.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(2, 49);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(702, 230);
            this.panel3.TabIndex = 14;
            // 
            // ToCOM
            // 
            this.ToCOM.Location = new System.Drawing.Point(333, 16);
            this.ToCOM.myAfterComma = 0;
            this.ToCOM.myCommaAllowed = false;
            this.ToCOM.myNegativeAllowed = false;
            this.ToCOM.myNotEmptyAllowed = false;
            this.ToCOM.myNotZeroAllowed = false;
            this.ToCOM.myOnlyDigit = true;
            this.ToCOM.Name = "ToCOM";
            this.ToCOM.Size = new System.Drawing.Size(34, 20);
            this.ToCOM.TabIndex = 13;
            this.ToCOM.Text = "9";
            this.ToCOM.Visible = false;
            // 
            // FromCOM
            // 
            this.FromCOM.Location = new System.Drawing.Point(268, 15);
            this.FromCOM.myAfterComma = 0;
            this.FromCOM.myCommaAllowed = false;
            this.FromCOM.myNegativeAllowed = false;
            this.FromCOM.myNotEmptyAllowed = false;
            this.FromCOM.myNotZeroAllowed = false;
            this.FromCOM.myOnlyDigit = true;
            this.FromCOM.Name = "FromCOM";
            this.FromCOM.Size = new System.Drawing.Size(32, 20);
            this.FromCOM.TabIndex = 12;
            this.FromCOM.Text = "1";
            this.FromCOM.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.nazwa);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.buttonSprawdzKasy);
            this.panel2.Controls.Add(this.buttonNowa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(10, 277);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(711, 77);
            this.panel2.TabIndex = 17;
            // 
            // nazwa
            // 
            this.nazwa.Location = new System.Drawing.Point(48, 24);
            this.nazwa.myAfterComma = 0;
            this.nazwa.myCommaAllowed = false;
            this.nazwa.myNegativeAllowed = false;
            this.nazwa.myNotEmptyAllowed = false;
            this.nazwa.myNotZeroAllowed = false;
            this.nazwa.myOnlyDigit = false;
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Size = new System.Drawing.Size(247, 20);
            this.nazwa.TabIndex = 14;
            this.nazwa.TabStop = false;
            this.nazwa.Visible = false;
            // 
            // buttonSprawdzKasy
            // 
            this.buttonSprawdzKasy.Location = new System.Drawing.Point(380, 26);
            this.buttonSprawdzKasy.Name = "buttonSprawdzKasy";
            this.buttonSprawdzKasy.Size = new System.Drawing.Size(120, 23);
            this.buttonSprawdzKasy.TabIndex = 0;
            this.buttonSprawdzKasy.Text = "Sprawdź połączenie";
            this.buttonSprawdzKasy.UseVisualStyleBackColor = true;
            this.buttonSprawdzKasy.Visible = false;
            this.buttonSprawdzKasy.Click += new System.EventHandler(this.buttonSprawdzKasy_Click);
            // 
            // buttonNowa
            // 
            this.buttonNowa.Location = new System.Drawing.Point(105, 24);
            this.buttonNowa.Name = "buttonNowa";
            this.buttonNowa.Size = new System.Drawing.Size(75, 23);
            this.buttonNowa.TabIndex = 0;
            this.buttonNowa.Text = "Nowa";
            this.buttonNowa.UseVisualStyleBackColor = true;
            this.buttonNowa.Click += new System.EventHandler(this.buttonNowa_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.kasyDataGridView);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(10, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(711, 257);
            this.panel4.TabIndex = 18;
            // 
            // TabAutoDetct
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "AutoDetect";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.Size = new System.Drawing.Size(721, 354);
            this.Text = "Autodetekcja kas";
            this.Enter += new System.EventHandler(this.TabAutoDetct_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.kasyDataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
