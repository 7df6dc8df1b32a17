/*
 * Shows one database table in a tab page grid and lets the user add, edit, delete and pick rows.
 * Each constructor stores its arguments and then calls Init, which adds the pid_bazy filter,
 * builds a GridSuport over the grid and fills it either from Table with Where and Order or from a
 * given SQL command. Buttons and context menu items go to the same handlers; add and edit open
 * dialogs, then refresh the grid and, for "bazy" and "sklepy", ask MainForm.MForm to close tabs,
 * rebuild the tree and refresh tab content. The m_save flag is shared by the add and edit handlers
 * and BS_ListChanged, so the first list change after those dialogs does not close tabs. For "vat"
 * an extra column shows a letter for each id, and it is rewritten after adds, edits, deletes and
 * header clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace MiniMag
{
    /// <summary>
    /// Tab page with a grid, a bottom button panel and a context menu; the constructor used decides
    /// which table is shown and which actions are offered.
    /// </summary>
    public class TabUnits : TabPage
    {
        /// <summary>
        /// Grid helper created in Init; loading, adding, editing, deleting and PID lookup all go
        /// through it, so it is null until Init has run.
        /// </summary>
        public GridSuport FTD;
        /// <summary>
        /// Column list passed together with SQLCmdGrid to the fill and refresh calls when the grid
        /// comes from a custom command.
        /// </summary>
        public string Columns;
        /// <summary>
        /// Copied into FTD in Init; a value assigned after that is not passed on to FTD.
        /// </summary>
        public string ReturnField;
        /// <summary>
        /// Comma-separated field assignments for inserts; Init appends "pid_bazy = N" and, with
        /// AutoInsert, hands the result to FTD.NewRecord.
        /// </summary>
        public string ExtraInsertFieldsDB;
        /// <summary>
        /// Read only in Init, which runs inside the constructors, so a value set on the finished
        /// object is not seen there.
        /// </summary>
        public bool AutoInsert;
        /// <summary>
        /// Filter for the table query; Init appends the pid_bazy condition to it.
        /// </summary>
        public string Where;
        /// <summary>
        /// Sort order, used only by the fill in Init.
        /// </summary>
        public string Order;
        /// <summary>
        /// Table name; null makes Init fill the grid from SQLCmdGrid and Columns alone, and several
        /// handlers branch on its exact value.
        /// </summary>
        private string Table;
        /// <summary>
        /// Target of a pick: a boxed int is replaced by the chosen PID, a MyTextBox receives it as
        /// text; null turns picking off.
        /// </summary>
        private object PID;
        /// <summary>
        /// When set, this command replaces the generated table query for both the first fill and
        /// refreshes.
        /// </summary>
        private string SQLCmdGrid;
        /// <summary>
        /// Id of the database the rows belong to; values above 0 add the pid_bazy filter, and it is
        /// passed to dialogs, GridSuport and the kasy refresh.
        /// </summary>
        private int PIDBazy;

        private DataGridView dataGridView1;
        private Panel panel1;
        private Button buttonExit;
        private Button buttonDelete;
        private Button buttonSave;
        private Button buttonNew;
        private Button button7;
        private MyTextBox textBox1;
        private Button button6;
        private Button button1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private IContainer components = null;

        // Конструкторы 
        // 1 теблица
        public TabUnits(string Table, int PIDBazy)
        {
            // Must come first: Init and the following lines use the grid, buttons and menu items
            // it creates.
            InitializeComponent();
            
            this.Table = Table;
            this.PIDBazy = PIDBazy;
            Init();

            // Subscribed after Init because FTD is created there; this is the only constructor
            // that subscribes, so BS_ListChanged runs only for tabs built with it.
            FTD.BS.ListChanged += new ListChangedEventHandler(BS_ListChanged);
        }
        // 1 теблица с параметром where
        public TabUnits(string Table,string Where, int PIDBazy)
        {
            InitializeComponent();
            
            this.Table = Table;
            this.Where = Where;
            this.PIDBazy = PIDBazy;

            Init();
        }
        // 1 теблица со сбором PID 
        public TabUnits(object PID, string Table, int PIDBazy)
        {
            InitializeComponent();
           
            this.Table = Table;
            this.PID = PID;

            this.PIDBazy = PIDBazy;

            // Relabels the pick button, which the designer leaves hidden.
            buttonExit.Text = "Wybierz";
            Init();
        }

        // 1 теблица cо сбором PID  и сортировкой
        public TabUnits(object PID, string Table, string Where, string Order, int PIDBazy)
        {
            InitializeComponent();
            
            this.Table = Table;
            this.PID = PID;
            this.Where = Where;
            this.Order = Order;
            this.PIDBazy = PIDBazy;

            buttonExit.Text = "Wybierz";
            Init();
        }

        // SQLСкоманда 
        public TabUnits(string SQLCmdGrid, string Table, string Columns, int PIDBazy)
        {
            InitializeComponent();
            
            this.Columns = Columns;
            this.Table = Table;
            this.SQLCmdGrid = SQLCmdGrid;
            this.PIDBazy = PIDBazy;

            Init();
        }
        // SQLСкоманда  со сбором PID 
        public TabUnits(string SQLCmdGrid, object PID, int PIDBazy)
        {
            InitializeComponent();
            this.SQLCmdGrid = SQLCmdGrid;
            this.PID = PID;            
            buttonExit.Text = "Wybierz";

            this.PIDBazy = PIDBazy;

            // Set before Init so the fixed 330 width is skipped; with Table null Init takes the
            // navigator branch.
            IsNavigator = true;

            // Only the edit button stays visible in the panel.
            buttonDelete.Visible = false;
            buttonExit.Visible = false;
            buttonNew.Visible = false;
            buttonSave.Visible = true;

            // Hides the menu's pick and delete items; InitContextMenu later hides item4 as well,
            // since Table is null.
            toolStripMenuItem2.Visible = false;
            toolStripMenuItem3.Visible = false;

                       
            Init();
        }
       
        /// <summary>
        /// Setup shared by every constructor; all fields it reads must be assigned before it is
        /// called.
        /// </summary>
        private void Init()
        {
            if (PIDBazy > 0)
            {

                // Example: Where "aktywny = 1" with PIDBazy 3 becomes "aktywny = 1 and pid_bazy =
                // 3"; with Where null the result is just "pid_bazy = 3".
                if (Where != null) Where += " and ";
                Where += "pid_bazy = " + PIDBazy;
                // Same pattern with a comma separator for the fields written on insert.
                if (ExtraInsertFieldsDB != null) ExtraInsertFieldsDB += ",";
                ExtraInsertFieldsDB += "pid_bazy = " + PIDBazy;
            }
             
            // With a table, GridSuport gets the grid, the buttons and the settings; AutoInsert
            // passes null instead of the delete and new buttons.
            if (Table != null)
            {
                // инит обьекта GridSuport
                FTD = new GridSuport(Table, dataGridView1,
                    AutoInsert ? null : buttonDelete,
                    AutoInsert ? null : buttonNew,
                    buttonSave);

                FTD.ReturnField = ReturnField;

                FTD.PIDBazy = PIDBazy;

                FTD.SQLCommand = SQLCmdGrid;
                FTD.Columns = Columns;

                buttonSave.Enabled = true;
            }
            else
            {
                // Для навигатора
                FTD = new GridSuport(dataGridView1);
                FTD.ReturnField = ReturnField;
            }

            // Every tab except the navigator gets a fixed width of 330.
            if (!IsNavigator)
            {
                this.Width = 330;
            }


            int Columnswidth = 0;
            // Заполнение датагрида из таблицы
            if (Table != null)
            {
                if (SQLCmdGrid == null)
                {
                    // Table query built from Where and Order; the number returned by the fill is
                    // used as the total column width.
                    Columnswidth = FTD.FF.FillGridDB(FTD.SqlDB.GetSQLFillGridCommand(Table, Where, Order, 0), true);
                }
                else
                {
                    // Custom command, with the table name passed alongside the columns.
                    Columnswidth = FTD.FF.FillGridDB(SQLCmdGrid, Columns, Table);
                }
            }
            else
            {
                // Navigator fill: only the command and columns are passed.
                Columnswidth = FTD.FF.FillGridDB(SQLCmdGrid, Columns);
            }

            // The grid is docked left, so only its width changes: columns totalling 200 give a
            // grid 221 wide.
            dataGridView1.SetBounds(dataGridView1.Location.X, dataGridView1.Location.Y, Columnswidth + 21, dataGridView1.Size.Height);

            // если автовставка сразу новая запись
            if (AutoInsert) FTD.NewRecord(ExtraInsertFieldsDB);

            // Tab title per table name; any other name keeps the designer title "Słownik".
            if (Table == "jm") this.Text = "Jednostki miary";
            if (Table == "grupy") this.Text = "Grupy towarowe";
            if (Table == "vat") this.Text = "Stawki VAT";
            if (Table == "kasy") this.Text = "Wybierz kase";
            if (Table == "sprzedaz") this.Text = "Sprzedaż";
            if (Table == "konfig_raport") this.Text = "Szablony raportów";
            if (Table == "sklepy") this.Text = "Sklepy";
            
            if (Table == "bazy") this.Text = "Bazy";

            // For vat the first column is hidden and an unbound "stawka" column is added in second
            // place, filled by dataGridView1_BindingContextChanged.
            if (Table == "vat")
            {
                dataGridView1.Columns[0].Visible = false;
               
                DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();

                newColumn.Name = "stawka";
                newColumn.HeaderText = "Stawka vat";
                dataGridView1.Columns.Add(newColumn);
                dataGridView1.Columns["stawka"].DisplayIndex = 1;
                dataGridView1.Columns["stawka"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dataGridView1.Columns["stawka"].Width = 60;
            }

            // Menu handlers are attached here; a second call would make every click run its
            // handler twice.
            InitContextMenu();
            buttonSave.Enabled = true; 
        }

        private void InitContextMenu()
        {
            // повесить события на пункты меню
            toolStripMenuItem1.Click += new EventHandler(button4_Click);
            // Item1 "Nowy" runs add, item2 "Zapisz" runs the pick handler, item3 "Usuń" runs
            // delete, and item4 "Pokaż" selects the row's tree node.
            toolStripMenuItem2.Click += new EventHandler(button3_Click);
            toolStripMenuItem3.Click += new EventHandler(button2_Click);
            toolStripMenuItem4.Click += new EventHandler(toolStripMenuItem4_Click);
            // Item2 stays disabled until a grid cell edit begins or ends.
            toolStripMenuItem2.Enabled = false;



            // The show item is visible only for the "bazy" table.
            if (Table == "bazy")
            {
                toolStripMenuItem4.Visible = true;
            }
            else
            {
                toolStripMenuItem4.Visible = false;
            }

        }

        /// <summary>
        /// Reads the pid cell of the current row, which must hold an int, and selects the matching
        /// tree node; for "bazy" it also opens a tab if none exists.
        /// </summary>
        void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (Table == "bazy")
            {
              
                System.Drawing.Point p = dataGridView1.CurrentCellAddress;
                MainForm.MForm.selectTreeNode("baza", (int)dataGridView1["pid", p.Y].Value);
                MainForm.MForm.CreateTabIfNotExist();
            }
            if (Table == "sklepy")
            {
                System.Drawing.Point p = dataGridView1.CurrentCellAddress;
                MainForm.MForm.selectTreeNode("sklep", (int)dataGridView1["pid", p.Y].Value);
            }


        }

        /// <summary>
        /// True only for the SQL command constructor with a PID, which sets it before Init.
        /// </summary>
        private bool IsNavigator = false;
        // нажатие кнопки редактировать
        private void button1_Click(object sender, EventArgs e)
        {
            // Edit: if no row PID is found the handler ends, and a found PID must be an int for
            // the cast.
            object currentPid = FTD.GetCurrentPID();
            if (currentPid == null) return;
            int tabupd = (int)currentPid;

            // Marks the next list change as coming from this dialog, so BS_ListChanged skips
            // closing tabs.
            m_save = true;
            addUnit au = new addUnit(Table, FTD,PIDBazy);
            au.ShowDialog();
            // Reloads the grid after the dialog closes, whatever its result.
            RefresGrid();

            // The tab of the edited base is closed by its id, then the tree and the kasy tabs of
            // this base are refreshed.
            if (Table == "bazy")
            {
               
                MainForm.MForm.RemoveTab("baza", tabupd);
                MainForm.MForm.RefreshTreeView();
                RefreshKasyBazy();

            }
            if (Table == "sklepy")
            {
                MainForm.MForm.RemoveTab("sklep", tabupd);
                MainForm.MForm.RefreshTreeView();
            }

            buttonSave.Enabled = true; 
            // Rewrites the vat letters after the reload.
            dataGridView1_BindingContextChanged(null,null);
        }

        // нажатие кнопки удалить
        private void button2_Click(object sender, EventArgs e)
        {
            // Any exception, including a null PID failing the cast, ends the try silently; the
            // letter refresh after the catch still runs.
            try
            {
               
                int tabupd = (int)FTD.GetCurrentPID();

                FTD.DeleteRecord(true);
                if (Table == "bazy")
                {
                    MainForm.MForm.RemoveTab("baza", tabupd);
                    MainForm.MForm.RefreshTreeView();
                    RefreshKasyBazy();

                }
                if (Table == "sklepy")
                {
                    MainForm.MForm.RefreshTreeView();
                }

            }
            catch
            {
                
            }
            dataGridView1_BindingContextChanged(null, null);
        }

        // заполняем PID значением с грида (нужно для выпадающих полей)
        private void button3_Click(object sender, EventArgs e)
        {
            // Pick: does nothing unless the tab has a PID target and the selected row has a
            // non-empty PID.
            if (PID == null) { return; }
            object res = FTD.GetCurrentPID();
            if (res == null || res.ToString() == "") return;
            // Types are compared by full name; a boxed int is replaced in this field only, while a
            // MyTextBox gets the PID as text.
            if (PID.GetType().ToString() == "System.Int32") PID = res;
            if (PID.GetType().ToString() == "MiniMag.MyTextBox") (PID as MyTextBox).Text = Convert.ToString(res);          
        }
        /// <summary>
        /// Maps "1" to "7" onto "A" to "G"; any other string, such as "0" or "8", gives an empty
        /// string.
        /// </summary>
        public string na_literki(string st)
        {
            string str = "";
            switch (st)
            {
                case ("1"): str = "A"; break;
                case ("2"): str = "B"; break;
                case ("3"): str = "C"; break;
                case ("4"): str = "D"; break;
                case ("5"): str = "E"; break;
                case ("6"): str = "F"; break;
                case ("7"): str = "G"; break;
                default: break;
            }
            return str;
        }
      
        /// <summary>
        /// Set by add and edit before their dialogs, cleared by BS_ListChanged after it gets past
        /// its PID cast.
        /// </summary>
        bool m_save = false;
        // Кнопка Добавить
        public void button4_Click(object sender, EventArgs e)
        {                        
            m_save = true;
            // The four listed tables open addUnit, then the matching tab content is refreshed;
            // "sklepy" passes -1 and also rebuilds the tree.
            if (Table == "jm" | Table == "vat" | Table == "grupy"| Table=="sklepy"  )
            {
                addUnit au = new addUnit(Table,PIDBazy);               
                au.ShowDialog();
                if (Table == "jm")
                {
                    MainForm.MForm.RefrefshTabContent("jm", PIDBazy);
                }
                if (Table == "grupy")
                {
                    MainForm.MForm.RefrefshTabContent("gr", PIDBazy);
                }
                if (Table == "vat")
                {
                    MainForm.MForm.RefrefshTabContent("vat", PIDBazy);
                }
                if(Table=="sklepy")
                {
                    MainForm.MForm.RefrefshTabContent("sklepy", -1);
                    MainForm.MForm.RefreshTreeView();
                }
                
            }
            // "bazy" uses its own dialog, then refreshes with -2, rebuilds the tree and refreshes
            // the kasy tabs.
            if (Table == "bazy")
            {
               
                    NewBaza nb = new NewBaza();
                    nb.ShowDialog();
                    MainForm.MForm.RefrefshTabContent("bazy",-2);
                    MainForm.MForm.RefreshTreeView();
                    RefreshKasyBazy();
                  
            }
            dataGridView1_BindingContextChanged(null, null);
        }

        // Если активный пункт меню выбрано двойное нажатие је
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double click picks only when the tab has a PID target.
            if (PID == null) return;
            button3_Click(null, null);
        }

        // нажатие кнопки выбрать
        private void button1_Click_1(object sender, EventArgs e)
        {
            // The Wybierz button, hidden by default, takes the same pick path.
            button3_Click(null, null);
        }

        // Кнопка поиска
        private void button6_Click(object sender, EventArgs e)
        {
        }

        // Кнопка Филтровать
        private void button7_Click(object sender, EventArgs e)
        {
        }

        // при вводе если произведены изминения кнопка сохранить доступна для нажатия
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any edit enables the edit button and menu item2.
            buttonSave.Enabled = true;
            toolStripMenuItem2.Enabled = true;
        }

        // при вводе если произведены изминения кнопка сохранить доступна для нажатия
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            buttonSave.Enabled = true;
            toolStripMenuItem2.Enabled = true;
        }

        public void RefresGrid()
        {
            // Reloads with the two-argument query built from Table and PIDBazy, without Where and
            // Order; a custom command is reused as in Init, and the returned width is not applied.
            if (SQLCmdGrid == null)
            {
                FTD.FF.FillGridDB(FTD.SqlDB.GetSQLFillGridCommand(Table, PIDBazy));
            }
            else
            {
                FTD.FF.FillGridDB(SQLCmdGrid, Columns,Table);
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shown for every grid data error, whatever caused it.
            MessageBox.Show("Wpisz cyfry w polu numerycznym!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 1 cells trigger it, and it colours the whole row: even rows 0, 2, 4 get
            // GhostWhite, odd rows are not touched.
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                if ((e.RowIndex & 1) == 0)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.GhostWhite;
                }
            }
        }
        /// <summary>
        /// Reads every kasy row of this base and refreshes the tab named by its nazwa with its pid;
        /// the casts need nazwa to be a string and pid an int.
        /// </summary>
        private void RefreshKasyBazy()
        {
            GridSuport G = new GridSuport();
            string SqlCommand = "Select * from kasy where pid_bazy= " + PIDBazy;
            DataTable dt = G.DB.GetDTFromDB(SqlCommand);
            foreach (DataRow dr in dt.Rows)
            {
                MainForm.MForm.RefrefshTabContent((string)dr["nazwa"], (int)dr["pid"]);

            }
            
        }

        /// <summary>
        /// Same action as the "Pokaż" menu item, for a double click on a cell.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Table == "bazy")
            {

                System.Drawing.Point p = dataGridView1.CurrentCellAddress;
                MainForm.MForm.selectTreeNode("baza", (int)dataGridView1["pid", p.Y].Value);
                MainForm.MForm.CreateTabIfNotExist();
            }
            if (Table == "sklepy")
            {
                System.Drawing.Point p = dataGridView1.CurrentCellAddress;
                MainForm.MForm.selectTreeNode("sklep", (int)dataGridView1["pid", p.Y].Value);
            }
        }
     
        /// <summary>
        /// Skips other tables and the first change after an add or edit; otherwise closes the
        /// current row's tab and refreshes the tree, plus the kasy tabs for "bazy". A null current
        /// PID throws on the cast and leaves m_save unchanged.
        /// </summary>
        private void BS_ListChanged(object sender, ListChangedEventArgs e)
        {           
            try
            {
                int tabupd = (int)FTD.GetCurrentPID();
				if ((Table == "sklepy" || Table == "bazy") && !m_save)
				{
                    if (Table == "bazy")
                    {
                        MainForm.MForm.RemoveTab("baza", tabupd);
                        MainForm.MForm.RefreshTreeView();
                        RefreshKasyBazy();

                    }
                    if (Table == "sklepy")
                    {
                        MainForm.MForm.RemoveTab("sklep", tabupd);
                        MainForm.MForm.RefreshTreeView();
                    }
				}
                               
                

                m_save = false;

            }
            catch
            { }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Forces upper-case typing in the text editor for these table names; editors that are
            // not a TextBox are left as they are.
            if (Table == "VAT" || Table == "grupy")
            {
                TextBox tb;
                tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.CharacterCasing = CharacterCasing.Upper;
                }
            }
        }

        private void TabUnits_Enter(object sender, EventArgs e)
        {
            
        }

        private void TabUnits_Leave(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Public so add, edit and delete can call it directly; for vat it writes each row's letter
        /// from its id cell, which must be non-null for ToString.
        /// </summary>
        public void dataGridView1_BindingContextChanged(object sender, EventArgs e)
        {
            // вывод буквенного обозначения ставок VAT
            if (Table == "vat")
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    dataGridView1["stawka", i].Value = na_literki(dataGridView1["id", i].Value.ToString());

                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A header click runs the letter fill again, so stawka is written after each sort.
            dataGridView1_BindingContextChanged(null, null);
       }

        /// <summary>
        /// Disposing the designer container also disposes the context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, docked left and read-only with full-row selection, and the bottom
        /// panel; buttonSave (labelled "Edytuj") runs edit, buttonExit runs pick, and the search
        /// and filter controls stay hidden. Menu items are wired later in InitContextMenu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.buttonNew = new Button();
            this.buttonExit = new Button();
            this.buttonDelete = new Button();
            this.buttonSave = new Button();
            this.button7 = new Button();
            this.button6 = new Button();
            this.textBox1 = new MyTextBox();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Dock = DockStyle.Left;
            this.dataGridView1.Location = new System.Drawing.Point(10, 10);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(370, 310);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.BindingContextChanged += new EventHandler(this.dataGridView1_BindingContextChanged);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 92);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(153, 22);
            this.toolStripMenuItem4.Text = "Pokaż";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.N;
            this.toolStripMenuItem1.Size = new System.Drawing.Size(153, 22);
            this.toolStripMenuItem1.Text = "Nowy";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = Keys.Control | Keys.S;
            this.toolStripMenuItem2.Size = new System.Drawing.Size(153, 22);
            this.toolStripMenuItem2.Text = "Zapisz";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 22);
            this.toolStripMenuItem3.Text = "Usuń";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.buttonExit);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(10, 320);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(609, 51);
            this.panel1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(542, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Wybierz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(26, 16);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 0;
            this.buttonNew.Text = "Dodaj";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.button4_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(268, 16);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "Wyjście";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Visible = false;
            this.buttonExit.Click += new EventHandler(this.button3_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(187, 16);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "Usuń";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.button2_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(107, 16);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Edytuj";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.button1_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.SystemColors.Control;
            this.button7.Location = new System.Drawing.Point(520, 0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 23);
            this.button7.TabIndex = 18;
            this.button7.Text = "Filtruj";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Visible = false;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.SystemColors.Control;
            this.button6.Location = new System.Drawing.Point(439, 0);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 16;
            this.button6.Text = "Szukaj";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Visible = false;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(218, 2);
            this.textBox1.myAfterComma = 0;
            this.textBox1.myCommaAllowed = false;
            this.textBox1.myNegativeAllowed = false;
            this.textBox1.myNotEmptyAllowed = false;
            this.textBox1.myNotZeroAllowed = false;
            this.textBox1.myOnlyDigit = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(206, 20);
            this.textBox1.TabIndex = 17;
            this.textBox1.Visible = false;
            // 
            // Units
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.button7);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "Units";
            this.Padding = new Padding(10);
            this.Size = new System.Drawing.Size(629, 381);
            this.Text = "Słownik";
            this.Leave += new EventHandler(this.TabUnits_Leave);
            this.Enter += new EventHandler(this.TabUnits_Enter);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
