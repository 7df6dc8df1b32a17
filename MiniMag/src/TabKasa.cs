/*
 * Shows and drives one fiscal register inside a tab that holds three inner tabs: pending product
 * updates with register details, base and journal-copy actions, and connection settings. Handlers
 * read the register row from the kasy table by PIDKasy, call HandleEcr or PolaczeniaKas to talk to
 * the register or store settings, and then call Load_Labels and load_grids to show the database
 * state again. load_grids builds the queries Cmd and Cmd2 that the refresh and send handlers
 * reuse, so it has to run before them. m_load and programChangeKuchta separate control changes
 * made by the code from user edits. The journal-copy backup shares flags between a worker thread
 * and a UI timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using System.Drawing;
using System.Diagnostics;

using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.Text;
using Newtonsoft.Json;

using System.Linq;


namespace MiniMag
{
    /// <summary>
    /// Tab page for one fiscal register, identified by PIDKasy (the pid row in the kasy table).
    /// Almost every handler reads that row again instead of caching it, so the page always shows
    /// what the database currently holds.
    /// </summary>
    public class TabKasa : System.Windows.Forms.TabPage
    {
        /// <summary>
        /// pid of this register's row in kasy. It is set once in the constructor, and every query
        /// on the page is built by appending it to the SQL text.
        /// </summary>
        int PIDKasy;
        /// <summary>
        /// Helper for dataGridView1. Its FF member fills grid 1 from Cmd. Its DB and SqlDB members
        /// also run the other queries here: the name update, the sales check, connection rows and
        /// the SD folder lookup.
        /// </summary>
        GridSuport FTD;
        /// <summary>
        /// Helper for dataGridView2, filled from Cmd2.
        /// </summary>
        GridSuport FTD2;
        /// <summary>
        /// The register limits are copied from the kasy row by Load_Labels and stay 0 until it has
        /// run.
        /// </summary>
        private int m_maxGrupy = 0;
        private int m_maxPLU = 0;
        private int m_maxNazwa = 0;
        /// <summary>
        /// pid of the base assigned to the register, as last read by Load_Labels.
        /// buttonSlowniki_Click uses it.
        /// </summary>
        private int PIDbazy = 0;
        /// <summary>
        /// Load_Labels sets this to true for generation I. No code here sets it back to false.
        /// </summary>
        private bool m_dupl = false;
        /// <summary>
        /// Set to true while the code itself changes checkKuchta, so checkKuchta_CheckedChanged
        /// skips its database write and its same-day sales check.
        /// </summary>
        private bool programChangeKuchta = false;
        /// <summary>
        /// Connection helper. It checks for a defined connection, reads the phone parameter, and
        /// stores or copies connection rows.
        /// </summary>
        PolaczeniaKas PK = new PolaczeniaKas();

        private string syFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabPage1;
        System.Windows.Forms.TabPage tabPage2;
        System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.RadioButton radioPLU;
        private System.Windows.Forms.RadioButton radioIni;
        private System.Windows.Forms.Label b_baza;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBazy;
        private System.Windows.Forms.Button buttonPLU;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_message;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonSp;
        private System.Windows.Forms.TextBox b_nazwa;
        private System.Windows.Forms.Label b_data_sp;
        private System.Windows.Forms.Label b_data_akt;
        private System.Windows.Forms.Label b_opis;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label b_model;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button butAkt;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label1;
        private MyTextBox myTextBox1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelModul;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkKuchta;
        private System.Windows.Forms.Panel panel4n;
        private MyTextBox myTextBox2n;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label29n;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBoxSlowniki;
        private System.Windows.Forms.Button buttonSlowniki;
        private System.Windows.Forms.Button Test1;
        private System.Windows.Forms.Button butonTest;
        private TabPage tabPolacz;
        private Panel panelPolWszystko;
        private Panel panelLANiMODEM;
        private ComboBox comboBox2;
        private Label label37;
        public NumericUpDown numericUpDown2;
        private Label label36;
        public NumericUpDown numericTsAT;
        private Label label35;
        public NumericUpDown numericIret;
        private Label label34;
        private TextBox textBoxHaslo;
        private Label label33;
        private Panel panelLAN;
        private TextBox textBox2;
        private Label label32;
        private Panel panelModem;
        private GroupBox groupBox9;
        private RadioButton wybieraniei;
        private RadioButton wybieraniet;
        private TextBox textBox1;
        private Label label31;
        private Panel panel4;
        private Button buttonZapiszPol;
        private Button buttonSprawdzPol;
        private GroupBox groupBox8;
        private Panel panelKanal8;
        private RadioButton k8;
        private RadioButton k7;
        private RadioButton k6;
        private RadioButton k5;
        private RadioButton k4;
        private RadioButton k3;
        private RadioButton k2;
        private RadioButton k1;
        private GroupBox groupBox7;
        private RadioButton pol5;
        private RadioButton pol4;
        private RadioButton pol3;
        private RadioButton pol2;
        private RadioButton pol1;
        private RadioButton pol0;
        private GroupBox groupBox6;
        private RadioButton p57600;
        private RadioButton p19200;
        private RadioButton p28800;
        private RadioButton p9600;
        private NumericUpDown numericUpDown1;
        private Label label30;
        private GroupBox groupBox5;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private GroupBox groupBox10;
        private TextBox textBoxHasloMux;
        private Panel panelPIN;
        private TextBox textBoxPIN;
        private Label label23;
        private GroupBox groupBox11;
        private Panel panel5;
        private DataGridView dataGridView2;
        private Panel panel9;
        private Button button1;
        private Button button3;
        private Panel panel10;
        private Label label25;
        private DateTimePicker dateTimePicker3;
        private Label label38;
        private DateTimePicker dateTimePicker4;
        private System.Windows.Forms.ContextMenuStrip contextMenuNowaZdef;
        private System.Windows.Forms.GroupBox groupBoxKartaSD;
        private System.Windows.Forms.Button buttonKartaSD;
        private System.Windows.Forms.Button buttonEjViewer;
        private System.Windows.Forms.ProgressBar progressBarKartaSD;
        private System.Windows.Forms.Label labelProgBarSD;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TabKasa(int PIDKasy)
        {
            InitializeComponent();
            
            // Stored before the picker lines below, because setting dateTimePicker1 fires
            // dateTimePicker1_ValueChanged. At that point comboBox1 has no selected item (index
            // -1), so comboBox1_SelectedIndexChanged matches no case and nothing is loaded yet.
            this.PIDKasy = PIDKasy;
            // The update grids open on the last 30 days, from midnight 30 days ago up to the
            // moment the page is built.
            dateTimePicker1.Value = DateTime.Today.AddDays(-30); ;
            dateTimePicker2.Value = DateTime.Now;
            dateTimePicker3.Value = DateTime.Today.AddDays(-30);
            dateTimePicker4.Value = DateTime.Now;
            // The grid helpers are created before comboBox1 gets its index, because the load that
            // the index triggers uses them.
            FTD = new GridSuport(dataGridView1);
            FTD2 = new GridSuport(dataGridView2);
            // Moving from no selection to index 0 fires comboBox1_SelectedIndexChanged, which runs
            // Init, so load_grids and Load_Labels fill the page during construction. That
            // Load_Labels runs before the model check below, so eta is still false at that point;
            // buttonSp can be enabled there and then turned off again below.
            comboBox1.SelectedIndex = 0;

            // The row is read again here only for its model. The model is compared in lower case,
            // so "ETA" and "eta" count the same.
            GridSuport gs = new GridSuport();
            string q = "select * from kasy where pid=" + PIDKasy;
            DataRow drkasa = gs.SqlDB.LinkToDBToDR(q);
            // Registers whose model is "eta" or "sprawdzarka cen" never get the sales-read button.
            // The eta flag keeps Load_Labels from turning it back on later.
            if (drkasa["model"].ToString().ToLower() == "eta" || drkasa["model"].ToString().ToLower() == "sprawdzarka cen")
            {
                buttonSp.Enabled = false;
                eta = true;
            }
            // For models containing "online", "sigma" or "sklep" the counter-based sales read
            // option is hidden.
            if (drkasa["model"].ToString().ToLower().Contains("online") || drkasa["model"].ToString().ToLower().Contains("sigma") || drkasa["model"].ToString().ToLower().Contains("sklep")) checkKuchta.Visible = false;
        }
        /// <summary>
        /// Attr is not used. Every comboBox1 choice reloads the same two grids and the labels.
        /// </summary>
        void Init(string Attr)
        {
            load_grids();
            Load_Labels();
            // Enabled on every Init, after Load_Labels, whatever the model. Load_Labels itself
            // enables it only for the models it lists.
            buttonEjViewer.Enabled = true;
        }

        /// <summary>
        /// Builds both grid queries and stores them in Cmd and Cmd2, which RefreshGrid and the send
        /// buttons reuse later. Grid 1 holds new and changed products (attr N/M). Grid 2 holds
        /// deletions (attr D, product marked skasowany) and the other E entries (product not
        /// deleted).
        /// </summary>
        void load_grids()
        {
            // Shared by both queries and passed to FillGridDB. The CellFormatting handlers find
            // the "attr" column by name, so aktualizacje.attr has to stay in this list.
            Columns = "aktualizacje.czas,produkty.plu,produkty.nazwa,produkty.ean,produkty.cena,komunikaty.tekst,aktualizacje.attr";
            // Products are matched to updates by plu. Each update's attr is joined to
            // komunikaty.znak to show its message text, and kasy limits the products to the base
            // assigned to this register. Both aktualizacje.pid_kasy and kasy.pid are tied to
            // PIDKasy.
            Cmd = "SELECT " + Columns + " FROM produkty,aktualizacje,komunikaty, kasy WHERE produkty.plu=aktualizacje.plu AND produkty.skasowany<>'true' AND aktualizacje.attr=komunikaty.znak AND produkty.pid_bazy = kasy.pid_bazy AND aktualizacje.pid_kasy = " + PIDKasy + " AND kasy.pid = " + PIDKasy;
            // The picker values are put into the SQL as text in the current culture's format, so
            // the database has to parse that same format.
            Cmd = Cmd + " and czas >= '" + dateTimePicker1.Value + "' and czas <= '" + dateTimePicker2.Value + "'";
            Cmd = Cmd + " and (attr='N' or attr='M')";
          
            Cmd = Cmd + " order by czas";

            // AND binds tighter than OR, so the bracket reads as (deleted and D) or (not deleted
            // and E).
            Cmd2 = "SELECT " + Columns + " FROM produkty, aktualizacje, komunikaty, kasy WHERE produkty.plu=aktualizacje.plu AND (produkty.skasowany='true' AND attr='D' OR produkty.skasowany<>'true' AND attr='E') AND aktualizacje.attr=komunikaty.znak AND produkty.pid_bazy = kasy.pid_bazy AND aktualizacje.pid_kasy=" + PIDKasy + " AND kasy.pid = " + PIDKasy;
            Cmd2 = Cmd2 + " and czas >= '" + dateTimePicker3.Value + "' and czas <= '" + dateTimePicker4.Value + "'";
            Cmd2 = Cmd2 + " and (attr='D' or attr='E')";

            Cmd2 = Cmd2 + " order by czas";
            try
            {
                // The register row is read only after both strings are built. Cmd and Cmd2 are
                // therefore updated even when the grids are not refilled.
                GridSuport gs = new GridSuport();
                string q = "select * from kasy where pid=" + PIDKasy;
                DataRow drkasa = gs.SqlDB.LinkToDBToDR(q);
                // While the register is waiting for initialization ("inicjalizacja" true) the
                // grids are not filled and keep their earlier content. Any error, such as a
                // missing row, is swallowed and leaves the grids unchanged.
                if (!(bool)drkasa["inicjalizacja"])
                {
                    FTD.FF.FillGridDB(Cmd, Columns);
                    FTD2.FF.FillGridDB(Cmd2, Columns);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the register row and refreshes every label, button state and status message on the
        /// page.
        /// </summary>
        public void Load_Labels()
        {
            GridSuport gs = new GridSuport();
            string q = "select * from kasy where pid=" + PIDKasy;
            // A null row (no register with this pid) skips the whole body, and every label keeps
            // its previous text.
            DataRow dr = gs.SqlDB.LinkToDBToDR(q);
            // The register row is kept under this second name because dr is reused for the base
            // row further down. Every later register field comes from drParameters.
            DataRow drParameters = dr;
            bool fpmodel = false;
            if (dr != null)
            {
                if (dr["nr_fiskalny"].ToString().Substring(0, 3) == "CCA") fpmodel = true;
                // In calls after the first, m_load is already false. If this assignment changes
                // the box's text, b_nazwa_TextChanged writes it to the database and refreshes the
                // tree.
                b_nazwa.Text = (string)dr["nazwa"];
                b_model.Text = (string)dr["model"];
                b_opis.Text = (string)dr["opis"];
                // The register limits are kept in fields because button2_Click passes them to
                // NewBaza when a new base is created.
                label11.Text = (m_maxPLU = (int)dr["max_towarow"]).ToString();
                label12.Text = (m_maxGrupy = (int)dr["max_grupy"]).ToString();
                label13.Text = (m_maxNazwa = (int)dr["max_litery"]).ToString();
                // Boolean register flags are shown as Tak or Nie through retTakOrNie.
                label14.Text = retTakOrNie((bool)dr["prima"]);
                label15.Text = retTakOrNie((bool)dr["czy_ean"]);

                // Generation "I" turns on m_dupl, which is passed on to the new-base dialog.
                if ((dr["gen"].ToString().Trim() == "I"))
                {
                    m_dupl = true;
                }
                // A zero limit for multi-code positions is shown as Nie, and any other value as
                // its number.
                if ((int)dr["max_poz_wielokod"] == 0)
                    label16.Text = "Nie";
                else
                    label16.Text = ((int)dr["max_poz_wielokod"]).ToString();
                // Set under the guard flag so that showing the stored value does not write it back
                // or trigger the sales check. If the "liczniki" column cannot be cast, the box
                // shows unchecked.
                programChangeKuchta = true;
                try
                {
                    checkKuchta.Checked = (bool)dr["liczniki"];
                }
                catch
                {
                    checkKuchta.Checked = false;
                }
                programChangeKuchta = false;

                try
                {
                    // Fewer than 30 free daily reports left in the fiscal module turns the warning
                    // red. The colour is never set back to the default when the count rises again.
                    if ((int)dr["wolne_rek_fiskalne"] < 30)
                    {
                        labelModul.Text = "Do wymiany! pozostało " + (int)dr["wolne_rek_fiskalne"] + " wolnych raportów dobowych";
                        labelModul.ForeColor = Color.Red;
                    }
                    else
                    {
                        labelModul.Text = "pozostało " + (int)dr["wolne_rek_fiskalne"] + " wolnych raportów dobowych";
                    }
                }
                catch
                {
                }
                try
                {
                    // Only the date part is shown. A NULL or non-date value makes the cast throw,
                    // and the label keeps its previous text.
                    DateTime d = (DateTime)dr["data_ost_aktual"];
                    b_data_akt.Text = d.Date.ToShortDateString();
                }
                catch
                {
                }
                try
                {
                    DateTime d = (DateTime)dr["data_ost_rej_sprz"];
                    b_data_sp.Text = d.Date.ToShortDateString();
                }
                catch
                {
                }
                try
                {
                    // PIDbazy stays at its previous value (0 at first) if the base row cannot be
                    // read. buttonSlowniki_Click sends nothing while it is 0.
                    PIDbazy = (int)dr["pid_bazy"];
                    int PIDBazy = (int)dr["pid_bazy"];
                    // The base row is looked up by the register's pid_bazy. If no such row exists,
                    // dr is null, the indexer throws, and both base-name labels keep their
                    // previous text.
                    q = "select * from bazy where pid=" + PIDBazy;
                    dr = gs.SqlDB.LinkToDBToDR(q);
                    label27.Text = b_baza.Text = (string)dr["nazwa"];
                }
                catch
                {
                }

                Tools tools = new Tools();
                // The table from GetGoodDBArticle becomes the combo's item source. setCombo reads
                // its pid and nazwa columns.
                DataTable m_dt = tools.GetGoodDBArticle(PIDKasy);
                // m_dt_good must be set before setCombo, because setting the DataSource makes
                // comboBazy_DrawItem run, and it uses this table to decide the colour of each
                // item.
                m_dt_good = m_dt;                        //zapisuje ekspedyjs o kompatybilnosci baz z menu display combo
                setCombo(comboBazy, m_dt); // potem wykorzystywane w ldrawitem 
                try
                {
                    // Selects the assigned base in the combo. A NULL pid_bazy makes the cast
                    // throw, and the selection stays where the binding left it.
                    SelectComboPid(comboBazy, (int)drParameters["pid_bazy"]);
                }
                catch
                {
                }
                // The communication buttons are enabled when the register is active, or when it
                // has a defined connection.
                if (IsKasaAktywna(PIDKasy) || PK.zdefiniowanePolaczenie(PIDKasy))
                {
                    groupBox2.Enabled = true;
                    butAkt.Enabled = true;
                    button1.Enabled = true;
                    buttonPLU.Enabled = true;
                    if (!eta) buttonSp.Enabled = true;
                    buttonSlowniki.Enabled = true;
                }
                else
                {
                    groupBox2.Enabled = false;
                    butAkt.Enabled = false;
                    button1.Enabled = false;
                    buttonPLU.Enabled = false;
                    buttonSp.Enabled = false;
                    buttonSlowniki.Enabled = false;
                }
                bool b;
                try
                {
                    // A missing or NULL inicjalizacja counts as no initialization pending.
                    b = (bool)drParameters["inicjalizacja"];
                }
                catch
                {
                    b = false;
                }
                // While initialization is pending the register may only be initialized or have its
                // base read. Sending updates, reading sales and sending dictionaries stay disabled
                // even if the block above enabled them.
                if (b & (IsKasaAktywna(PIDKasy) || PK.zdefiniowanePolaczenie(PIDKasy)))
                {
                    groupBox2.Enabled = true;
                    button2.Enabled = true;
                    butAkt.Enabled = false;
                    button1.Enabled = false;
                    buttonPLU.Enabled = true;
                    buttonSp.Enabled = false;
                    buttonSlowniki.Enabled = false;
                }
                // From here on, edits to b_nazwa are treated as user edits and written to the
                // database. Until the first full Load_Labels, setting the name does not save it.
                m_load = false;
                // "brak" is the label shown when no base is assigned. Reading sales and sending
                // dictionaries need a base.
                if (b_baza.Text == "brak")
                {
                    buttonSp.Enabled = false;
                    buttonSlowniki.Enabled = false;
                }
                // One HandleEcr serves both the unsent-log check and the IfMini check below.
                HandleEcr he = new HandleEcr();
                // The status message combines three states: connection type (defined, active or
                // inactive), a pending initialization, and unsent log entries.
                if (PK.zdefiniowanePolaczenie(PIDKasy))
                {
                    if (b)
                    {
                        m_message.Text = "Kasa posiada zdefiniowane połączenie i wymaga odczytu bazy lub inicjalizacji";
                    }
                    else
                    {
                        if (he.IsLogEcr(PIDKasy))
                        {
                            m_message.Text = "Kasa posiada zdefiniowane połączenie i wymaga aktualizacji";
                        }
                        else
                        {
                            m_message.Text = "Kasa posiada zdefiniowane połączenie";
                        }
                    }
                }
                else if (IsKasaAktywna(PIDKasy))
                {
                    if (b)
                    {
                        m_message.Text = "Kasa aktywna wymaga odczytu bazy lub inicjalizacji";
                    }
                    else
                    {
                        if (he.IsLogEcr(PIDKasy))
                        {
                            m_message.Text = "Kasa aktywna wymaga aktualizacji";
                        }
                        else
                        {
                            m_message.Text = "Kasa aktywna";
                        }
                    }
                }
                else
                {
                    if (b)
                    {
                        m_message.Text = "Kasa nieaktywna wymaga odczytu bazy lub inicjalizacji";
                    }
                    else
                    {
                        if (he.IsLogEcr(PIDKasy))
                        {
                            m_message.Text = "Kasa nieaktywna wymaga aktualizacji";
                        }
                        else
                        {
                            m_message.Text = "Kasa nieaktywna";
                        }
                    }

                }
                // The model string chooses the picture. The cast needs a model that is not NULL.
                SetKasaPicture((string)drParameters["model"]);
                // Suggests a free name for a base read from the register, such as "Baza" plus the
                // register name, with a number added if that name is taken.
                myTextBox2n.Text = "Baza" + this.b_nazwa.Text;
                // i is the counter that ChangeNameIfExist advances through its ref parameter.
                // Starting at 0 means the bare name is tried first.
                int i = 0;
                myTextBox2n.Text = ChangeNameIfExist(myTextBox2n.Text, ref i, "");

                // When IfMini is true for this register, counter mode is forced off and cannot be
                // changed.
                if (he.IfMini(PIDKasy)) checkKuchta.Enabled = false; else checkKuchta.Enabled = true;
                programChangeKuchta = true;
                if (he.IfMini(PIDKasy)) checkKuchta.Checked = false;
                programChangeKuchta = false;
                string tip = "Utworzenie bazy nie spowoduje jej automatycznego przypisaniania do kasy \naby powiązać bazę z kasą należy wykonać inicjalizaję tą bazą \nkiedy kasa zostanie podłączona do programu";
                toolTip1.SetToolTip(button2, tip);

                // Rebinds the modem-type combo on every call, which resets its selection to the
                // first type and runs comboBox2_SelectedIndexChanged for it.
                fillComboTypModemu();

                // Trimmed and lower-cased, so the checks below ignore case and surrounding spaces.
                // The two equality checks need the whole model name to match.
                string modelEcrU = drParameters["model"].ToString().Trim().ToLower();
                // Only these models get the electronic journal copy buttons, and only when the
                // register is active or has a defined connection. Nothing here disables them
                // again.
                if (modelEcrU.Contains("mini e") || modelEcrU.Contains("max e") || modelEcrU.Contains("jota e") || modelEcrU == "telnelix k10" || modelEcrU == "telnelix sigma")
                {
                    if ((bool)drParameters["aktywna"] || PK.zdefiniowanePolaczenie(PIDKasy))
                    {
                        buttonKartaSD.Enabled = true;
                        buttonEjViewer.Enabled = true;
                    }
                }
            }

        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // All four choices call Init, which ignores its argument. The index therefore only
            // decides whether anything is loaded: no selection (-1) loads nothing.
            switch (comboBox1.SelectedIndex)
            {
                case 0: Init(null);
                    break;
                case 1: Init("M");
                    break;
                case 2: Init("N");
                    break;
                case 3: Init("D");
                    break;
            }
        }

        /// <summary>
        /// Both branches reload the grids. Only the state of myTextBox1 differs.
        /// </summary>
        private void checkBox1_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (checkBox1.Checked)
            {
                myTextBox1.Enabled = false;
                comboBox1_SelectedIndexChanged(null, null);
            }
            else
            {
                myTextBox1.Enabled = true;
                comboBox1_SelectedIndexChanged(null, null);
            }
        }

        private void myTextBox1_Leave(object sender, System.EventArgs e)
        {
            // Also attached to b_nazwa.Leave in InitializeComponent, so leaving the register name
            // box reloads the grids and the labels.
            comboBox1_SelectedIndexChanged(null, null);
        }

        private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
        {
            // Only the start picker of grid 1 has this handler. Changes to the other three pickers
            // take effect the next time load_grids rebuilds the queries.
            comboBox1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Sends pending new and changed products (grid 1) to the register, then refreshes the
        /// grid, the labels and the tree.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {            
            // Attached to butAkt, not to button1; button1 uses button1_Click_1. Without the
            // communication permission only the licence message is shown.
            if (!MainForm.MForm.m_licencja.hasPremision("P_KOMUNIKACJA"))
            {
                MessageBox.Show(MainForm.MForm.lic_expire, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            HandleEcr aktualizacja = new HandleEcr();
            // aktSlow runs before the articles are sent. The first two send flags here are the
            // reverse of those in button1_Click_1, which sends grid 2.
            aktualizacja.aktSlow(PIDKasy);
            aktualizacja.SendArticle(PIDKasy, false, true, true);
            // Refills grid 1 from Cmd as load_grids last built it, so the date range is the one
            // the pickers held at that time.
            FTD.FF.FillGridDB(Cmd, false);
            Load_Labels();
            MainForm.MForm.RefreshTreeView();
            // Any value other than "-1" from nrTelParametry means a Message dialog is shown after
            // the transfer.
            if (PK.nrTelParametry() != "-1")
            {
                Message message = new Message();
                try
                {
                    // Any exception from the dialog is swallowed, after the transfer has already
                    // run.
                    message.ShowDialog();
                }
                catch
                {
                }
            }
        }

        private void Delta_Enter(object sender, System.EventArgs e)
        {
            // Attached to tabPage1.Enter. Init calls Load_Labels again, so entering the tab reads
            // the register row twice.
            Load_Labels();
            Init(null);
        }

        private void Delta_Load_4(object sender, System.EventArgs e)
        {
            Load_Labels();
        }

        /// <summary>
        /// Opens the new-base dialog with this register's limits. A returned m_pid of -1 means the
        /// dialog was cancelled. Otherwise the combo is rebuilt and the new base is selected in it.
        /// The register is not linked to the base until it is initialized with it.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            // In automatic mode the button does nothing and shows no message.
            if (MainForm.MForm.m_auto) return;
            // The limits come from the last Load_Labels. m_dupl is true once any load has seen
            // generation I.
            NewBaza win = new NewBaza(m_maxPLU, m_maxGrupy, m_maxNazwa, b_nazwa.Text, m_dupl);
            win.ShowDialog();        
            if (win.m_pid == -1) return;
            //zmiana comba
            Tools tools = new Tools();
            // The compatibility table is refreshed before the combo, so comboBazy_DrawItem colours
            // the new list with current data.
            m_dt_good = tools.GetGoodDBArticle(PIDKasy);
            setCombo(comboBazy, m_dt_good);
            // Selects the new base in the combo only. Nothing is written to the register row here.
            SelectComboPid(comboBazy, win.m_pid);
            MainForm.MForm.RefrefshTabContent("bazy", -2);
            MainForm.MForm.RefreshTreeView();

        }

        private bool IsKasaAktywna(int pid)
        {
            // Reads the row on every call. Load_Labels can call it up to three times per refresh.
            GridSuport gs = new GridSuport();
            string q = "select * from kasy where pid = " + pid;
            DataRow dr = gs.SqlDB.LinkToDBToDR(q);
            if (dr != null)
            {
                return (bool)dr["aktywna"];
            }
            else
                return false;
        }

        /// <summary>
        /// Each keystroke saves the name once m_load is false. The quote is doubled so that names
        /// containing an apostrophe still form valid SQL.
        /// </summary>
        private void b_nazwa_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_load)
            {
                FTD.DB.SQLCmd("update kasy set nazwa ='" + b_nazwa.Text.Replace("'", "''") + "' where pid = " + PIDKasy);
                // The tab caption is the name with three spaces added on each side.
                this.Text = "   " + b_nazwa.Text + "   ";
                MainForm.MForm.RefreshTreeView();
            }
        }

        /// <summary>
        /// Two modes. radioPLU creates a new base and fills it by reading from the register.
        /// radioIni initializes the register with the base selected in the combo. In both modes the
        /// pid of the base assigned before the action is kept in PIDB for the step that follows.
        /// </summary>
        private void buttonPLU_Click(object sender, System.EventArgs e)
        {
            if (!MainForm.MForm.m_licencja.hasPremision("P_KOMUNIKACJA"))
            {
                MessageBox.Show(MainForm.MForm.lic_expire, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MainForm.MForm.m_auto) return;
            // Holds the base assigned before the action. It stays null when neither radio button
            // is checked, and then only the Message check at the end runs.
            object PIDB = null;
            GridSuport gridsupp = new GridSuport();
            if (radioPLU.Checked)
            {
                HandleEcr aktualizacja = new HandleEcr();
                Tools t = new Tools();
                DataTable dt = new DataTable();
                // An empty name is refused before any base is created.
                if (myTextBox2n.Text == "")
                {
                    MessageBox.Show("Pole nazwa bazy nie może być puste", "miniMAG", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Read before CreateNewArticleDB and ReadArticle run, so it holds the assignment
                // as it was before the action.
                PIDB = gridsupp.DB.GetValueSQL("select pid_bazy from kasy where pid=" + PIDKasy);

                // Creates a base with the name from myTextBox2n, starting from an empty table. The
                // returned pid is the base that ReadArticle fills from the register.
                int PIDBaza = t.CreateNewArticleDB(dt, myTextBox2n.Text, false, false, -2);
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The licence's isLimit result is passed on to the read.
                    aktualizacja.ReadArticle(PIDKasy, PIDBaza, MainForm.MForm.m_licencja.isLimit());
                    this.Cursor = Cursors.Default;
                }
                Load_Labels();
                Init(null);
                MainForm.MForm.RefreshTreeView();
                MainForm.MForm.RefrefshTabContent("bazy", -2);
                // Clearing the radio button runs radioPLU_CheckedChanged again, which sets the
                // panels as for PLU mode.
                radioPLU.Checked = false;

            }
            if (radioIni.Checked)
            {
                // -1 is the "brak" placeholder that setCombo adds when there are no bases.
                if ((int)((AddValue)comboBazy.SelectedItem).Value == -1)
                {
                    MessageBox.Show("Brak zefiniowanych baz", "Brak zdefiniowanych baz", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                AddValue av = (AddValue)comboBazy.SelectedItem;
                HandleEcr aktualizacja = new HandleEcr();
                // Read before InitializeArticle, so the step below sees the base the register had
                // before initialization.
                PIDB = gridsupp.DB.GetValueSQL("select pid_bazy from kasy where pid=" + PIDKasy);

                // Initializes the register with the base chosen in the combo. Load_Labels then
                // reads the row again, so the labels show the result.
                aktualizacja.InitializeArticle(PIDKasy, (int)av.Value);
                Load_Labels();
                Init(null);
                MainForm.MForm.RefreshTreeView();
                radioIni.Checked = false;
                // Base selection stays locked until radioIni is checked again.
                panel3.Enabled = false;

            }
            // If the previously assigned base has no register type (id_kasy below 0, or
            // unreadable, which counts as -2), it gets the index of the first row in GetEcrsDT
            // whose PLU, group and letter limits all match this register. If no row matches, -2 is
            // stored.
            if (PIDB != null)
            {
                if ((int)PIDB != 0)
                {
                    // The previous base's id_kasy decides whether that base needs a register type.
                    int idb = (int)PIDB;
                    int id_kasy;
                    try
                    {
                        id_kasy = (int)gridsupp.DB.GetValueSQL("select id_kasy from bazy where pid=" + idb);
                    }
                    catch
                    {
                        id_kasy = -2;
                    }
                    if (id_kasy < 0)
                    {
                        DataTable dtp = gridsupp.DB.GetDTFromDB("select max_towarow, max_grupy, max_litery from kasy where pid=" + PIDKasy);
                        Tools tools = new Tools();
                        DataTable dtE = tools.GetEcrsDT();
                        int id_kasyp = -2;
                        // Example: the register allows 4000 PLU, 99 groups and 18 letters, and the
                        // third row of GetEcrsDT (index 2) holds exactly those values. Then 2 is
                        // stored, and the search stops at that first match.
                        for (int i = 0; i < dtE.Rows.Count; i++)
                        {
                            if ((int)dtp.Rows[0]["max_towarow"] == (int)dtE.Rows[i]["plu"] && (int)dtp.Rows[0]["max_grupy"] == (int)dtE.Rows[i]["grupy"] &&
                                (int)dtp.Rows[0]["max_litery"] == (int)dtE.Rows[i]["literki"])
                            {
                                id_kasyp = i;
                                break;
                            }
                        }
                        gridsupp.DB.SQLCmd("update bazy set id_kasy = " + id_kasyp + " where pid= " + idb);
                    }
                }

            }
            if (PK.nrTelParametry() != "-1")
            {
                Message message = new Message();
                try
                {
                    message.ShowDialog();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads sales from the register unless the program is in automatic mode. The Message
        /// dialog check still runs in that mode.
        /// </summary>
        private void buttonSp_Click(object sender, System.EventArgs e)
        {
            if (!MainForm.MForm.m_licencja.hasPremision("P_KOMUNIKACJA"))
            {
                MessageBox.Show(MainForm.MForm.lic_expire, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!MainForm.MForm.m_auto)
            {
                HandleEcr aktualizacja = new HandleEcr();
                // Load_Labels and Init run after the read, so the last-sales date and the status
                // message show the new state.
                aktualizacja.ReadSales(PIDKasy, true);
                Load_Labels();
                Init(null);
            }
            if (PK.nrTelParametry() != "-1")
            {
                Message message = new Message();
                try
                {
                    message.ShowDialog();
                }
                catch
                {
                }
            }
        }

        public void SelsectSecondPage()
        {
            tabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// Moves the end of both date ranges to now, so entries created since the page was opened
        /// become visible.
        /// </summary>
        public void RefreshGrid()
        {
            dateTimePicker2.Value = DateTime.Now;
            dateTimePicker4.Value = DateTime.Now;
            try
            {
                GridSuport gs = new GridSuport();
                string q = "select * from kasy where pid=" + PIDKasy;
                DataRow dr = gs.SqlDB.LinkToDBToDR(q);
                if (!(bool)dr["inicjalizacja"])
                {
                    FTD.FF.FillGridDB(Cmd, Columns);
                    FTD2.FF.FillGridDB(Cmd2, Columns);
                }
                // The grids are repainted even when the row says initialization is pending and
                // they were not refilled.
                dataGridView1.Refresh();
                dataGridView2.Refresh();
            }
            catch
            {
            }
            // Lets pending paint messages run so the grids are redrawn before the caller goes on.
            Application.DoEvents();
        }
        string retTakOrNie(bool bl)
        {
            // true gives Tak and false gives Nie, the text shown in the register details.
            if (bl)
            {
                return "Tak";
            }
            else
            {
                return "Nie";
            }

        }

        /// <summary>
        /// Selecting a base comes from panel3, and naming a new base comes from panel4n. Only the
        /// panel for the chosen mode is enabled.
        /// </summary>
        private void radioIni_CheckedChanged(object sender, System.EventArgs e)
        {
            panel3.Enabled = true;
            panel4n.Enabled = false;
            button2.Enabled = true;

        }

        private void radioPLU_CheckedChanged(object sender, System.EventArgs e)
        {
            panel3.Enabled = false;
            panel4n.Enabled = true;

            button2.Enabled = true;

        }

        /// <summary>
        /// Fills a combo with AddValue items (name and pid) from a query. An empty result gives a
        /// single "brak" item with value -1. A row without "nazwa" uses its "id" column as the
        /// display text.
        /// </summary>
        private void setCombo(ComboBox cmb, string sql)
        {
            GridSuport gs = new GridSuport();
            DataTable dt = gs.DB.GetDTFromDB(sql);
            AddValue av;
            string Name;
            ArrayList comboSource = new ArrayList();
            // With no rows the placeholder is the only item, and the loop below adds nothing.
            if (dt.Rows.Count == 0)
            {
                av = new AddValue("brak", -1);
                comboSource.Add(av);
            }
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    // When the table has no nazwa column this throws, and the row's id column is
                    // used instead, cast to text.
                    Name = (string)dr["nazwa"];
                }
                catch
                {
                    Name = (string)dr["id"];
                }
                // pid is read as int and widened to long for AddValue. comboBazy_DrawItem and
                // buttonPLU_Click cast it back to int.
                av = new AddValue(Name, (long)((int)dr["pid"]));
                comboSource.Add(av);
            }

            // The combo binds to the Display and Value properties of AddValue by name.
            cmb.DataSource = comboSource;
            cmb.DisplayMember = "Display";
            cmb.ValueMember = "Value";

        }

        /// <summary>
        /// Switches between counter-based and normal sales reading. The change is refused, and the
        /// box flipped back under the guard flag, if any sales from this register were already
        /// recorded today. Changing the mode in the middle of a day would mix the two methods.
        /// </summary>
        private void checkKuchta_CheckedChanged(object sender, System.EventArgs e)
        {
            if (programChangeKuchta) return;
            // Until the first Load_Labels finishes, m_load is true, and a change is neither
            // checked nor saved.
            if (!m_load)
            {
                // Today's date in yyyy-MM-dd form gives the bounds 00:00:00 and 23:59:59 of the
                // same day. Any sale from this register with a data value in that range blocks the
                // change.
                string data = DateTime.Now.ToString("yyyy-MM-dd");
                string q = "SELECT nr_raportu, nr_paragonu FROM sprzedaz WHERE (pid_kasy = " + PIDKasy + ") AND (data >= '" + data + " 00:00:00') AND (data <= '" + data + " 23:59:59')";
                DataTable dt = FTD.DB.GetDTFromDB(q);
                // A null table is treated like no sales, and the change is saved.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        MessageBox.Show("Nie można zmieniać sposobu odczytu sprzedaży jeśli sprzedaż z tej kasy została w tym dniu odczytana.", Properties.Resources.Title);
                        programChangeKuchta = true;
                        // Flipping the box back runs this handler again, which returns at once
                        // because of the guard flag.
                        checkKuchta.Checked = !checkKuchta.Checked;
                        programChangeKuchta = false;
                        return;
                    }
                }
               
                if (checkKuchta.Checked)
                {
                    // The new state is stored as 1 or 0 in liczniki, which Load_Labels reads back
                    // as bool.
                    FTD.DB.SQLCmd("update kasy set liczniki =1 where pid = " + PIDKasy);
                }
                else
                    FTD.DB.SQLCmd("update kasy set liczniki =0 where pid = " + PIDKasy);
            }
        }

        public void RefreshKasa()
        {
            // Grids first, then labels. Each reads the register row itself.
            RefreshGrid();
            Load_Labels();
        }

        /// <summary>
        /// The checks run in order and the last match wins. For example, "mini e" first gets the
        /// mini picture and then the miniE picture. Any model containing "eta" ends with the eta
        /// picture, unless it also contains "sprawdzarka cen".
        /// </summary>
        void SetKasaPicture(string model)
        {
            // No branch clears the picture, so a model that matches none keeps the image the box
            // already has. Each test lower-cases the model again.
            if (model.ToLower().Contains("alfa"))
            {
                if (model.ToLower().Contains("alfa max"))
                {
                    pictureBox1.Image = Properties.Resources.alfa_max;
                }
                else
                    pictureBox1.Image = Properties.Resources.alfa1;
            }
            if (model.ToLower().Contains("delta"))
            {
                if (model.ToLower().Contains("delta max"))
                {
                    pictureBox1.Image = Properties.Resources.delta_max;
                }
                else
                    pictureBox1.Image = Properties.Resources.deltalux_d;
            }
            if (model.ToLower().Contains("mini"))
            {
                pictureBox1.Image = Properties.Resources.mini;
            }
            if (model.ToLower().Contains("mini e") || model.ToLower().Contains("mini lt online") || model.ToLower().Contains("mini online"))
            {
                pictureBox1.Image = Properties.Resources.miniE;
            }
            if (model.ToLower().Contains("eco"))
            {
                pictureBox1.Image = Properties.Resources.eco;
            }
            if (model.ToLower().Contains("jota"))
            {
                pictureBox1.Image = Properties.Resources.jota;
            }
            if (model.ToLower().Contains("jota e") || model.ToLower().Contains("jota online"))
            {
                pictureBox1.Image = Properties.Resources.jota_e_m;
            }
            if (model.ToLower().Contains("eta"))
            {
                pictureBox1.Image = Properties.Resources.eta;
            }
            if (model.ToLower().Contains("sprawdzarka cen"))
            {
                pictureBox1.Image = Properties.Resources.sprawdzarka;
            }
        }

        /// <summary>
        /// Selects the last item whose Value equals pid. If none matches, the current selection
        /// stays.
        /// </summary>
        void SelectComboPid(ComboBox cmb, int pid)
        {
            foreach (AddValue av in cmb.Items)
            {
                // av.Value is compared with the int pid after widening. The loop does not stop at
                // the first match.
                if (av.Value == pid)
                {
                    cmb.SelectedItem = av;
                }
            }

        }

        void buttonSlowniki_Click(object sender, EventArgs e)
        {
            // PIDbazy comes from the last Load_Labels. SendUnit takes the base pid first and the
            // register pid second.
            if (PIDbazy != 0)
            {
                try
                {
                    HandleEcr aktualizacja = new HandleEcr();
                    // Any exception from SendUnit is swallowed without a message.
                    aktualizacja.SendUnit(PIDbazy, PIDKasy);
                }
                catch
                {
                }
            }
            if (PK.nrTelParametry() != "-1")
            {
                Message message = new Message();
                try
                {
                    message.ShowDialog();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same as the query overload, but over a ready table. A row without "nazwa" reuses the
        /// previous row's name, or "" for the first row.
        /// </summary>
        void setCombo(ComboBox cmb, DataTable dt)
        {
            AddValue av;
            ArrayList comboSource = new ArrayList();
            string Name = "";
            // With no rows only the placeholder is bound.
            if (dt.Rows.Count == 0)
            {
                av = new AddValue("brak", -1);
                comboSource.Add(av);
            }
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    Name = (string)dr["nazwa"];
                }
                catch
                {
                }
                // The same widening to long as in the query overload.
                av = new AddValue(Name, (long)((int)dr["pid"]));
                comboSource.Add(av);
            }

            cmb.DataSource = comboSource;
            cmb.DisplayMember = "Display";
            cmb.ValueMember = "Value";

        }

        /// <summary>
        /// Returns a base name that does not exist yet, by adding 1, 2, 3 and so on. For example,
        /// with "BazaK" and "BazaK1" taken, the calls check "BazaK", "BazaK1" and "BazaK2", then
        /// return "BazaK2". i is shared by reference so the deepest free number is the one used.
        /// </summary>
        string ChangeNameIfExist(string name, ref int i, string add)
        {
            // a receives the count from the query. a1 keeps the value of i on entry, so the code
            // below can tell whether a deeper call advanced it.
            int a = 0;
            int a1 = i;
            // Counts bases already named name + add. The apostrophe is doubled, as in the name
            // update.
            FTD.SqlDB.LinkToDB("select count(pid) from bazy where nazwa= '" + (name + add).Replace("'", "''") + "'", ref a);
            if (a > 0)
            {
                i = i + 1;
                // The bare name is passed on and only add carries the number, so each frame tests
                // name plus its own number. The outer frames return whatever the inner frame
                // returned.
                name = ChangeNameIfExist(name, ref i, i.ToString());
            }
            else
            {
                // a1 == i holds only in the frame that found the free name, and i != 0 leaves a
                // name free on the first try without a number.
                if (a1 == i && i != 0)
                {
                    name = name + i;
                }
            }
            return name;
        }

        /// <summary>
        /// Items not compatible with this register according to m_dt_good are drawn in red. The
        /// combo is owner-drawn, so this is the only place its text appears.
        /// </summary>
        private void comboBazy_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to draw, such as the edit area with nothing
            // selected.
            if (e.Index < 0) return;
            Tools tools = new Tools();
            AddValue av = (AddValue)comboBazy.Items[e.Index];
            // Value is cast back to int for the compatibility check against m_dt_good.
            int pid = (int)av.Value;
            string tekst = av.Display;
            if (tools.IfDBOkForEcr(pid, m_dt_good))
            {
                // The text is drawn in a fixed 8-point regular font within e.Bounds.
                e.Graphics.DrawString(tekst, new Font("Microsoft Sans Serif", 8f, FontStyle.Regular), new SolidBrush(Color.Black), e.Bounds);
                e.DrawFocusRectangle();
            }
            else
            {
                e.Graphics.DrawString(tekst, new Font("Microsoft Sans Serif", 8f, FontStyle.Regular), new SolidBrush(Color.Red), e.Bounds);
                e.DrawFocusRectangle();
            }
        }

        private void Test1_Click(object sender, EventArgs e)
        {
            // Opens a Units window over all registers sorted by nr_kasy, with these columns.
            // max_litery has no table prefix, which works because the query reads only kasy.
            string kolumny = "kasy.nr_kasy,kasy.nazwa,kasy.max_towarow,kasy.max_grupy,kasy.gen,max_litery";
            Units units = new Units("select " + kolumny + " from kasy order by nr_kasy", "kasy", kolumny, 0);
            units.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the context menu created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout of the three inner tabs. The logic relies on these bindings:
        /// butAkt runs button1_Click and button1 runs button1_Click_1; b_nazwa.Leave runs
        /// myTextBox1_Leave; tabPage1.Enter runs Delta_Enter; only dateTimePicker1 has a
        /// ValueChanged handler; comboBazy is owner-drawn through comboBazy_DrawItem. Connection
        /// defaults are p9600, k1 and wybieraniet. Timeout and AT timeout range from 1 to 999
        /// (defaults 10 and 50), and retransmissions and port range from 1 to 99 (defaults 3 and
        /// 1). The SD progress bar maximum is 110.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabKasa));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuNowaZdef = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel7 = new System.Windows.Forms.Panel();
            this.butAkt = new System.Windows.Forms.Button();
            this.Test1 = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.myTextBox1 = new MyTextBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.label38 = new System.Windows.Forms.Label();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.m_message = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonSp = new System.Windows.Forms.Button();
            this.b_nazwa = new System.Windows.Forms.TextBox();
            this.b_data_sp = new System.Windows.Forms.Label();
            this.b_data_akt = new System.Windows.Forms.Label();
            this.b_opis = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.b_model = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxSlowniki = new System.Windows.Forms.GroupBox();
            this.buttonSlowniki = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkKuchta = new System.Windows.Forms.CheckBox();
            this.labelModul = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.butonTest = new System.Windows.Forms.Button();
            this.panel4n = new System.Windows.Forms.Panel();
            this.myTextBox2n = new MyTextBox();
            this.label29n = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBazy = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.radioPLU = new System.Windows.Forms.RadioButton();
            this.buttonPLU = new System.Windows.Forms.Button();
            this.radioIni = new System.Windows.Forms.RadioButton();
            this.b_baza = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPolacz = new System.Windows.Forms.TabPage();
            this.panelPolWszystko = new System.Windows.Forms.Panel();
            this.panelLANiMODEM = new System.Windows.Forms.Panel();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.panelPIN = new System.Windows.Forms.Panel();
            this.textBoxPIN = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxHasloMux = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.panelLAN = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label36 = new System.Windows.Forms.Label();
            this.numericTsAT = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.numericIret = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxHaslo = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.panelModem = new System.Windows.Forms.Panel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.wybieraniei = new System.Windows.Forms.RadioButton();
            this.wybieraniet = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.panelKanal8 = new System.Windows.Forms.Panel();
            this.k4 = new System.Windows.Forms.RadioButton();
            this.k3 = new System.Windows.Forms.RadioButton();
            this.k2 = new System.Windows.Forms.RadioButton();
            this.k1 = new System.Windows.Forms.RadioButton();
            this.k8 = new System.Windows.Forms.RadioButton();
            this.k7 = new System.Windows.Forms.RadioButton();
            this.k6 = new System.Windows.Forms.RadioButton();
            this.k5 = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pol5 = new System.Windows.Forms.RadioButton();
            this.pol4 = new System.Windows.Forms.RadioButton();
            this.pol3 = new System.Windows.Forms.RadioButton();
            this.pol2 = new System.Windows.Forms.RadioButton();
            this.pol1 = new System.Windows.Forms.RadioButton();
            this.pol0 = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.p57600 = new System.Windows.Forms.RadioButton();
            this.p19200 = new System.Windows.Forms.RadioButton();
            this.p28800 = new System.Windows.Forms.RadioButton();
            this.p9600 = new System.Windows.Forms.RadioButton();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonZapiszPol = new System.Windows.Forms.Button();
            this.buttonSprawdzPol = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxKartaSD = new System.Windows.Forms.GroupBox();
            this.buttonKartaSD = new System.Windows.Forms.Button();
            this.buttonEjViewer = new System.Windows.Forms.Button();
            this.progressBarKartaSD = new System.Windows.Forms.ProgressBar();
            this.labelProgBarSD = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBoxSlowniki.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel4n.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPolacz.SuspendLayout();
            this.panelPolWszystko.SuspendLayout();
            this.panelLANiMODEM.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.panelPIN.SuspendLayout();
            this.panelLAN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTsAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIret)).BeginInit();
            this.panelModem.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxKartaSD.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPolacz);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Enter += new System.EventHandler(this.Delta_Enter);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.groupBox11);
            this.panel2.Name = "panel2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel8);
            this.groupBox1.Controls.Add(this.panel7);
            this.groupBox1.Controls.Add(this.panel6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuNowaZdef;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // contextMenuNowaZdef
            // 
            this.contextMenuNowaZdef.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuNowaZdef, "contextMenuNowaZdef");
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.butAkt);
            this.panel7.Controls.Add(this.Test1);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // butAkt
            // 
            resources.ApplyResources(this.butAkt, "butAkt");
            this.butAkt.Name = "butAkt";
            this.butAkt.UseVisualStyleBackColor = true;
            this.butAkt.Click += new System.EventHandler(this.button1_Click);
            // 
            // Test1
            // 
            resources.ApplyResources(this.Test1, "Test1");
            this.Test1.Name = "Test1";
            this.Test1.UseVisualStyleBackColor = true;
            this.Test1.Click += new System.EventHandler(this.Test1_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.dateTimePicker2);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.myTextBox1);
            this.panel6.Controls.Add(this.dateTimePicker1);
            this.panel6.Controls.Add(this.checkBox1);
            this.panel6.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // myTextBox1
            // 
            resources.ApplyResources(this.myTextBox1, "myTextBox1");
            this.myTextBox1.myAfterComma = 0;
            this.myTextBox1.myCommaAllowed = false;
            this.myTextBox1.myNegativeAllowed = false;
            this.myTextBox1.myNotEmptyAllowed = false;
            this.myTextBox1.myNotZeroAllowed = false;
            this.myTextBox1.myOnlyDigit = true;
            this.myTextBox1.Name = "myTextBox1";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.panel5);
            this.groupBox11.Controls.Add(this.panel9);
            this.groupBox11.Controls.Add(this.panel10);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.dataGridView2);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.ContextMenuStrip = this.contextMenuNowaZdef;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.button1);
            this.panel9.Controls.Add(this.button3);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label25);
            this.panel10.Controls.Add(this.dateTimePicker3);
            this.panel10.Controls.Add(this.label38);
            this.panel10.Controls.Add(this.dateTimePicker4);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // dateTimePicker3
            // 
            resources.ApplyResources(this.dateTimePicker3, "dateTimePicker3");
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Name = "dateTimePicker3";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // dateTimePicker4
            // 
            resources.ApplyResources(this.dateTimePicker4, "dateTimePicker4");
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Name = "dateTimePicker4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.m_message);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.buttonSp);
            this.panel1.Controls.Add(this.b_nazwa);
            this.panel1.Controls.Add(this.b_data_sp);
            this.panel1.Controls.Add(this.b_data_akt);
            this.panel1.Controls.Add(this.b_opis);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.b_model);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // m_message
            // 
            resources.ApplyResources(this.m_message, "m_message");
            this.m_message.Name = "m_message";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // buttonSp
            // 
            resources.ApplyResources(this.buttonSp, "buttonSp");
            this.buttonSp.Name = "buttonSp";
            this.buttonSp.UseVisualStyleBackColor = true;
            this.buttonSp.Click += new System.EventHandler(this.buttonSp_Click);
            // 
            // b_nazwa
            // 
            resources.ApplyResources(this.b_nazwa, "b_nazwa");
            this.b_nazwa.Name = "b_nazwa";
            this.b_nazwa.TextChanged += new System.EventHandler(this.b_nazwa_TextChanged);
            this.b_nazwa.Leave += new System.EventHandler(this.myTextBox1_Leave);
            // 
            // b_data_sp
            // 
            resources.ApplyResources(this.b_data_sp, "b_data_sp");
            this.b_data_sp.Name = "b_data_sp";
            // 
            // b_data_akt
            // 
            resources.ApplyResources(this.b_data_akt, "b_data_akt");
            this.b_data_akt.Name = "b_data_akt";
            // 
            // b_opis
            // 
            resources.ApplyResources(this.b_opis, "b_opis");
            this.b_opis.Name = "b_opis";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // b_model
            // 
            resources.ApplyResources(this.b_model, "b_model");
            this.b_model.Name = "b_model";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBoxKartaSD);
            this.tabPage2.Controls.Add(this.groupBoxSlowniki);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxSlowniki
            // 
            this.groupBoxSlowniki.Controls.Add(this.buttonSlowniki);
            resources.ApplyResources(this.groupBoxSlowniki, "groupBoxSlowniki");
            this.groupBoxSlowniki.Name = "groupBoxSlowniki";
            this.groupBoxSlowniki.TabStop = false;
            // 
            // buttonSlowniki
            // 
            resources.ApplyResources(this.buttonSlowniki, "buttonSlowniki");
            this.buttonSlowniki.Name = "buttonSlowniki";
            this.buttonSlowniki.UseVisualStyleBackColor = true;
            this.buttonSlowniki.Click += new System.EventHandler(this.buttonSlowniki_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.button2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBoxKartaSD
            // 
            this.groupBoxKartaSD.Controls.Add(this.labelProgBarSD);
            this.groupBoxKartaSD.Controls.Add(this.progressBarKartaSD);
            this.groupBoxKartaSD.Controls.Add(this.buttonEjViewer);
            this.groupBoxKartaSD.Controls.Add(this.buttonKartaSD);
            resources.ApplyResources(this.groupBoxKartaSD, "groupBoxKartaSD");
            this.groupBoxKartaSD.Location = new System.Drawing.Point(4, 489);
            this.groupBoxKartaSD.Name = "groupBoxKartaSD";
            this.groupBoxKartaSD.Size = new System.Drawing.Size(740, 54);
            this.groupBoxKartaSD.TabIndex = 65;
            this.groupBoxKartaSD.TabStop = false;
            this.groupBoxKartaSD.Text = "Kopia elektroniczna";
            // 
            // buttonKartaSD
            // 
            resources.ApplyResources(this.buttonKartaSD, "buttonKartaSD");
            this.buttonKartaSD.Location = new System.Drawing.Point(11, 25);
            this.buttonKartaSD.Name = "buttonKartaSD";
            this.buttonKartaSD.Size = new System.Drawing.Size(111, 23);
            this.buttonKartaSD.TabIndex = 0;
            this.buttonKartaSD.Text = "Odczyt kopii";
            this.buttonKartaSD.UseVisualStyleBackColor = true;
            this.buttonKartaSD.Enabled = false;
            this.buttonKartaSD.Click += new System.EventHandler(this.buttonKartaSD_Click);
            // 
            // buttonEjViewer
            // 
            resources.ApplyResources(this.buttonEjViewer, "buttonEjViewer");
            this.buttonEjViewer.Location = new System.Drawing.Point(142, 25);
            this.buttonEjViewer.Name = "buttonEjViewer";
            this.buttonEjViewer.Size = new System.Drawing.Size(111, 23);
            this.buttonEjViewer.TabIndex = 1;
            this.buttonEjViewer.Text = "Podgląd kopii";
            this.buttonEjViewer.UseVisualStyleBackColor = true;
            this.buttonEjViewer.Enabled = false;
            this.buttonEjViewer.Click += new System.EventHandler(this.buttonEjViewer_Click);
            // 
            // progressBarKartaSD
            // 
            resources.ApplyResources(this.progressBarKartaSD, "progressBarKartaSD");
            this.progressBarKartaSD.Location = new System.Drawing.Point(273, 38);
            this.progressBarKartaSD.Name = "progressBarKartaSD";
            this.progressBarKartaSD.Size = new System.Drawing.Size(222, 10);
            this.progressBarKartaSD.TabIndex = 2;
            this.progressBarKartaSD.Visible = false;
            this.progressBarKartaSD.Maximum = 110;
            // 
            // labelProgBarSD
            // 
            resources.ApplyResources(this.labelProgBarSD, "labelProgBarSD");
            this.labelProgBarSD.Location = new System.Drawing.Point(273, 22);
            this.labelProgBarSD.Name = "labelProgBarSD";
            this.labelProgBarSD.Size = new System.Drawing.Size(222, 13);
            this.labelProgBarSD.TabIndex = 3;
            this.labelProgBarSD.Text = "odczyt karty SD .......";
            this.labelProgBarSD.Visible = false;
            this.labelProgBarSD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkKuchta);
            this.groupBox3.Controls.Add(this.labelModul);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkKuchta
            // 
            resources.ApplyResources(this.checkKuchta, "checkKuchta");
            this.checkKuchta.Name = "checkKuchta";
            this.checkKuchta.UseVisualStyleBackColor = true;
            this.checkKuchta.CheckedChanged += new System.EventHandler(this.checkKuchta_CheckedChanged);

            // 
            // labelModul
            // 
            resources.ApplyResources(this.labelModul, "labelModul");
            this.labelModul.Name = "labelModul";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.butonTest);
            this.groupBox2.Controls.Add(this.panel4n);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Controls.Add(this.radioPLU);
            this.groupBox2.Controls.Add(this.buttonPLU);
            this.groupBox2.Controls.Add(this.radioIni);
            this.groupBox2.Controls.Add(this.b_baza);
            this.groupBox2.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // butonTest
            // 
            resources.ApplyResources(this.butonTest, "butonTest");
            this.butonTest.Name = "butonTest";
            this.butonTest.UseVisualStyleBackColor = true;
            // 
            // panel4n
            // 
            this.panel4n.Controls.Add(this.myTextBox2n);
            this.panel4n.Controls.Add(this.label29n);
            resources.ApplyResources(this.panel4n, "panel4n");
            this.panel4n.Name = "panel4n";
            // 
            // myTextBox2n
            // 
            resources.ApplyResources(this.myTextBox2n, "myTextBox2n");
            this.myTextBox2n.myAfterComma = 0;
            this.myTextBox2n.myCommaAllowed = false;
            this.myTextBox2n.myNegativeAllowed = false;
            this.myTextBox2n.myNotEmptyAllowed = false;
            this.myTextBox2n.myNotZeroAllowed = false;
            this.myTextBox2n.myOnlyDigit = false;
            this.myTextBox2n.Name = "myTextBox2n";
            // 
            // label29n
            // 
            resources.ApplyResources(this.label29n, "label29n");
            this.label29n.Name = "label29n";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.comboBazy);
            this.panel3.Controls.Add(this.label26);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // comboBazy
            // 
            this.comboBazy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBazy.FormattingEnabled = true;
            resources.ApplyResources(this.comboBazy, "comboBazy");
            this.comboBazy.Name = "comboBazy";
            this.comboBazy.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBazy_DrawItem);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // radioPLU
            // 
            resources.ApplyResources(this.radioPLU, "radioPLU");
            this.radioPLU.Name = "radioPLU";
            this.radioPLU.TabStop = true;
            this.radioPLU.UseVisualStyleBackColor = true;
            this.radioPLU.CheckedChanged += new System.EventHandler(this.radioPLU_CheckedChanged);
            // 
            // buttonPLU
            // 
            resources.ApplyResources(this.buttonPLU, "buttonPLU");
            this.buttonPLU.Name = "buttonPLU";
            this.buttonPLU.UseVisualStyleBackColor = true;
            this.buttonPLU.Click += new System.EventHandler(this.buttonPLU_Click);
            // 
            // radioIni
            // 
            resources.ApplyResources(this.radioIni, "radioIni");
            this.radioIni.Name = "radioIni";
            this.radioIni.TabStop = true;
            this.radioIni.UseVisualStyleBackColor = true;
            this.radioIni.CheckedChanged += new System.EventHandler(this.radioIni_CheckedChanged);
            // 
            // b_baza
            // 
            resources.ApplyResources(this.b_baza, "b_baza");
            this.b_baza.Name = "b_baza";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tabPolacz
            // 
            resources.ApplyResources(this.tabPolacz, "tabPolacz");
            this.tabPolacz.Controls.Add(this.panelPolWszystko);
            this.tabPolacz.Controls.Add(this.panel4);
            this.tabPolacz.Controls.Add(this.groupBox5);
            this.tabPolacz.Name = "tabPolacz";
            this.tabPolacz.UseVisualStyleBackColor = true;
            // 
            // panelPolWszystko
            // 
            this.panelPolWszystko.Controls.Add(this.panelLANiMODEM);
            this.panelPolWszystko.Controls.Add(this.groupBox8);
            this.panelPolWszystko.Controls.Add(this.groupBox7);
            this.panelPolWszystko.Controls.Add(this.groupBox6);
            this.panelPolWszystko.Controls.Add(this.numericUpDown1);
            this.panelPolWszystko.Controls.Add(this.label30);
            resources.ApplyResources(this.panelPolWszystko, "panelPolWszystko");
            this.panelPolWszystko.Name = "panelPolWszystko";
            // 
            // panelLANiMODEM
            // 
            this.panelLANiMODEM.Controls.Add(this.groupBox10);
            resources.ApplyResources(this.panelLANiMODEM, "panelLANiMODEM");
            this.panelLANiMODEM.Name = "panelLANiMODEM";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.panelPIN);
            this.groupBox10.Controls.Add(this.textBoxHasloMux);
            this.groupBox10.Controls.Add(this.comboBox2);
            this.groupBox10.Controls.Add(this.panelLAN);
            this.groupBox10.Controls.Add(this.label37);
            this.groupBox10.Controls.Add(this.numericUpDown2);
            this.groupBox10.Controls.Add(this.label36);
            this.groupBox10.Controls.Add(this.numericTsAT);
            this.groupBox10.Controls.Add(this.label35);
            this.groupBox10.Controls.Add(this.numericIret);
            this.groupBox10.Controls.Add(this.label34);
            this.groupBox10.Controls.Add(this.textBoxHaslo);
            this.groupBox10.Controls.Add(this.label33);
            this.groupBox10.Controls.Add(this.panelModem);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // panelPIN
            // 
            this.panelPIN.Controls.Add(this.textBoxPIN);
            this.panelPIN.Controls.Add(this.label23);
            resources.ApplyResources(this.panelPIN, "panelPIN");
            this.panelPIN.Name = "panelPIN";
            // 
            // textBoxPIN
            // 
            resources.ApplyResources(this.textBoxPIN, "textBoxPIN");
            this.textBoxPIN.Name = "textBoxPIN";
            this.textBoxPIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPIN_KeyPress);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // textBoxHasloMux
            // 
            resources.ApplyResources(this.textBoxHasloMux, "textBoxHasloMux");
            this.textBoxHasloMux.Name = "textBoxHasloMux";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // panelLAN
            // 
            this.panelLAN.Controls.Add(this.textBox2);
            this.panelLAN.Controls.Add(this.label32);
            resources.ApplyResources(this.panelLAN, "panelLAN");
            this.panelLAN.Name = "panelLAN";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // numericTsAT
            // 
            resources.ApplyResources(this.numericTsAT, "numericTsAT");
            this.numericTsAT.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericTsAT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericTsAT.Name = "numericTsAT";
            this.numericTsAT.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // numericIret
            // 
            resources.ApplyResources(this.numericIret, "numericIret");
            this.numericIret.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericIret.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericIret.Name = "numericIret";
            this.numericIret.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // textBoxHaslo
            // 
            resources.ApplyResources(this.textBoxHaslo, "textBoxHaslo");
            this.textBoxHaslo.Name = "textBoxHaslo";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // panelModem
            // 
            this.panelModem.Controls.Add(this.groupBox9);
            this.panelModem.Controls.Add(this.textBox1);
            this.panelModem.Controls.Add(this.label31);
            resources.ApplyResources(this.panelModem, "panelModem");
            this.panelModem.Name = "panelModem";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.wybieraniei);
            this.groupBox9.Controls.Add(this.wybieraniet);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // wybieraniei
            // 
            resources.ApplyResources(this.wybieraniei, "wybieraniei");
            this.wybieraniei.Name = "wybieraniei";
            this.wybieraniei.UseVisualStyleBackColor = true;
            // 
            // wybieraniet
            // 
            resources.ApplyResources(this.wybieraniet, "wybieraniet");
            this.wybieraniet.Checked = true;
            this.wybieraniet.Name = "wybieraniet";
            this.wybieraniet.TabStop = true;
            this.wybieraniet.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.panelKanal8);
            this.groupBox8.Controls.Add(this.k4);
            this.groupBox8.Controls.Add(this.k3);
            this.groupBox8.Controls.Add(this.k2);
            this.groupBox8.Controls.Add(this.k1);
            this.groupBox8.Controls.Add(this.k8);
            this.groupBox8.Controls.Add(this.k7);
            this.groupBox8.Controls.Add(this.k6);
            this.groupBox8.Controls.Add(this.k5);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // panelKanal8
            // 
            resources.ApplyResources(this.panelKanal8, "panelKanal8");
            this.panelKanal8.Name = "panelKanal8";
            // 
            // k4
            // 
            resources.ApplyResources(this.k4, "k4");
            this.k4.Name = "k4";
            this.k4.UseVisualStyleBackColor = true;
            // 
            // k3
            // 
            resources.ApplyResources(this.k3, "k3");
            this.k3.Name = "k3";
            this.k3.UseVisualStyleBackColor = true;
            // 
            // k2
            // 
            resources.ApplyResources(this.k2, "k2");
            this.k2.Name = "k2";
            this.k2.UseVisualStyleBackColor = true;
            // 
            // k1
            // 
            resources.ApplyResources(this.k1, "k1");
            this.k1.Checked = true;
            this.k1.Name = "k1";
            this.k1.TabStop = true;
            this.k1.UseVisualStyleBackColor = true;
            // 
            // k8
            // 
            resources.ApplyResources(this.k8, "k8");
            this.k8.Name = "k8";
            this.k8.TabStop = true;
            this.k8.UseVisualStyleBackColor = true;
            // 
            // k7
            // 
            resources.ApplyResources(this.k7, "k7");
            this.k7.Name = "k7";
            this.k7.TabStop = true;
            this.k7.UseVisualStyleBackColor = true;
            // 
            // k6
            // 
            resources.ApplyResources(this.k6, "k6");
            this.k6.Name = "k6";
            this.k6.TabStop = true;
            this.k6.UseVisualStyleBackColor = true;
            // 
            // k5
            // 
            resources.ApplyResources(this.k5, "k5");
            this.k5.Name = "k5";
            this.k5.TabStop = true;
            this.k5.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pol5);
            this.groupBox7.Controls.Add(this.pol4);
            this.groupBox7.Controls.Add(this.pol3);
            this.groupBox7.Controls.Add(this.pol2);
            this.groupBox7.Controls.Add(this.pol1);
            this.groupBox7.Controls.Add(this.pol0);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // pol5
            // 
            resources.ApplyResources(this.pol5, "pol5");
            this.pol5.Name = "pol5";
            this.pol5.UseVisualStyleBackColor = true;
            this.pol5.CheckedChanged += new System.EventHandler(this.pol5_CheckedChanged);
            // 
            // pol4
            // 
            resources.ApplyResources(this.pol4, "pol4");
            this.pol4.Name = "pol4";
            this.pol4.UseVisualStyleBackColor = true;
            this.pol4.CheckedChanged += new System.EventHandler(this.pol4_CheckedChanged);
            // 
            // pol3
            // 
            resources.ApplyResources(this.pol3, "pol3");
            this.pol3.Name = "pol3";
            this.pol3.UseVisualStyleBackColor = true;
            this.pol3.CheckedChanged += new System.EventHandler(this.pol3_CheckedChanged);
            // 
            // pol2
            // 
            resources.ApplyResources(this.pol2, "pol2");
            this.pol2.Name = "pol2";
            this.pol2.UseVisualStyleBackColor = true;
            this.pol2.CheckedChanged += new System.EventHandler(this.pol2_CheckedChanged);
            // 
            // pol1
            // 
            resources.ApplyResources(this.pol1, "pol1");
            this.pol1.Name = "pol1";
            this.pol1.UseVisualStyleBackColor = true;
            this.pol1.CheckedChanged += new System.EventHandler(this.pol1_CheckedChanged);
            // 
            // pol0
            // 
            resources.ApplyResources(this.pol0, "pol0");
            this.pol0.Name = "pol0";
            this.pol0.UseVisualStyleBackColor = true;
            this.pol0.CheckedChanged += new System.EventHandler(this.pol0_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.p57600);
            this.groupBox6.Controls.Add(this.p19200);
            this.groupBox6.Controls.Add(this.p28800);
            this.groupBox6.Controls.Add(this.p9600);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // p57600
            // 
            resources.ApplyResources(this.p57600, "p57600");
            this.p57600.Name = "p57600";
            this.p57600.UseVisualStyleBackColor = true;
            this.p57600.CheckedChanged += new System.EventHandler(this.p57600_CheckedChanged);
            // 
            // p19200
            // 
            resources.ApplyResources(this.p19200, "p19200");
            this.p19200.Name = "p19200";
            this.p19200.UseVisualStyleBackColor = true;
            // 
            // p28800
            // 
            resources.ApplyResources(this.p28800, "p28800");
            this.p28800.Name = "p28800";
            this.p28800.UseVisualStyleBackColor = true;
            this.p28800.CheckedChanged += new System.EventHandler(this.p28800_CheckedChanged);
            // 
            // p9600
            // 
            resources.ApplyResources(this.p9600, "p9600");
            this.p9600.Checked = true;
            this.p9600.Name = "p9600";
            this.p9600.TabStop = true;
            this.p9600.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonZapiszPol);
            this.panel4.Controls.Add(this.buttonSprawdzPol);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // buttonZapiszPol
            // 
            resources.ApplyResources(this.buttonZapiszPol, "buttonZapiszPol");
            this.buttonZapiszPol.Name = "buttonZapiszPol";
            this.buttonZapiszPol.UseVisualStyleBackColor = true;
            this.buttonZapiszPol.Click += new System.EventHandler(this.buttonZapiszPol_Click);
            // 
            // buttonSprawdzPol
            // 
            resources.ApplyResources(this.buttonSprawdzPol, "buttonSprawdzPol");
            this.buttonSprawdzPol.Name = "buttonSprawdzPol";
            this.buttonSprawdzPol.UseVisualStyleBackColor = true;
            this.buttonSprawdzPol.Click += new System.EventHandler(this.buttonSprawdzPol_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // TabPomoc
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "TabPomoc";
            this.Tag = " ";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBoxSlowniki.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel4n.ResumeLayout(false);
            this.panel4n.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPolacz.ResumeLayout(false);
            this.panelPolWszystko.ResumeLayout(false);
            this.panelPolWszystko.PerformLayout();
            this.panelLANiMODEM.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.panelPIN.ResumeLayout(false);
            this.panelPIN.PerformLayout();
            this.panelLAN.ResumeLayout(false);
            this.panelLAN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTsAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIret)).EndInit();
            this.panelModem.ResumeLayout(false);
            this.panelModem.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxKartaSD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Modem mode (pol2) is not allowed at 28800 b/s. The mode falls back to pol0.
        /// </summary>
        void transmisja28800()
        {
            // Called by the pol2 and p28800 handlers. Checking pol0 runs pol0_CheckedChanged,
            // which redoes the layout for mode 0.
            if (p28800.Checked && pol2.Checked)
            {
                MessageBox.Show("Połączenie modemowe przy szybkości 28800 b/s nie jest możliwe.", Properties.Resources.Title);
                pol0.Checked = true;
            }
        }

        /// <summary>
        /// Same rule as above for 57600 b/s.
        /// </summary>
        void transmisja57600()
        {
            // Called by the pol2 and p57600 handlers, with the same fallback to pol0.
            if (p57600.Checked && pol2.Checked)
            {
                MessageBox.Show("Połączenie modemowe przy szybkości 57600 b/s nie jest możliwe.", Properties.Resources.Title);
                pol0.Checked = true;
            }
        }

        /// <summary>
        /// Modes pol2 and pol5 need the larger panel. pol2 shows the modem fields (phone, AT
        /// timeout, modem type, PIN via comboBox2). pol5 shows the IP address and the second
        /// password box.
        /// </summary>
        void ViewOfPanelLANiMODEM()
        {
            if (pol2.Checked || pol5.Checked)
            {
                // In pol2 or pol5 the panel grows to 370 pixels high to show the extra fields.
                // Other modes shrink it to 190. The width is kept.
                panelPolWszystko.Size = new System.Drawing.Size(panelPolWszystko.Size.Width, 370);
                panelLANiMODEM.Visible = true;
                if (pol2.Checked)
                {
                    panelLAN.Visible = false;
                    panelModem.Visible = true;
                    textBoxHaslo.Visible = true;
                    textBoxHasloMux.Visible = false;
                    label37.Visible = true;
                    comboBox2.Visible = true;
                    label35.Visible = true;
                    numericTsAT.Visible = true;
                    // Called directly so the PIN panel follows the modem type already selected in
                    // comboBox2.
                    comboBox2_SelectedIndexChanged(null, null);
                }
                else
                {
                    panelLAN.Visible = true;
                    panelModem.Visible = false;
                    textBoxHaslo.Visible = false;
                    textBoxHasloMux.Visible = true;
                    label37.Visible = false;
                    comboBox2.Visible = false;
                    label35.Visible = false;
                    numericTsAT.Visible = false;
                    // The PIN belongs to the modem mode and is hidden in pol5, whatever the modem
                    // type.
                    panelPIN.Visible = false;
                }

            }
            else
            {
                panelPolWszystko.Size = new System.Drawing.Size(panelPolWszystko.Size.Width, 190);
                panelLANiMODEM.Visible = false;
            }
        }

        /// <summary>
        /// Channels 5 to 8 exist only in modes pol1 and pol5. In other modes a selection above 4 is
        /// moved to k1 before those channels are hidden. pol0 hides the channel group completely.
        /// </summary>
        void viewOfPanelKanal()
        {
            if (pol1.Checked || pol2.Checked || pol3.Checked || pol4.Checked || pol5.Checked)
            {
                groupBox8.Visible = true;
                if (pol1.Checked || pol5.Checked)
                {
                    panelKanal8.Visible = true;
                }
                else
                {
                    // Example: k6 is selected and the mode changes to pol3. k1 is checked before
                    // channels 5 to 8 are hidden, so the channel saved afterwards is 1.
                    if (k5.Checked || k6.Checked || k7.Checked || k8.Checked) k1.Checked = true;
                    panelKanal8.Visible = false;
                }
            }
            else if (pol0.Checked)
                groupBox8.Visible = false;
        }

        /// <summary>
        /// Mode pol5 uses an IP address, so the port number is hidden.
        /// </summary>
        void viewOfPort()
        {
            if (pol5.Checked)
            {
                label30.Visible = false;
                numericUpDown1.Visible = false;
            }
            else
            {
                label30.Visible = true;
                numericUpDown1.Visible = true;
            }
        }

        private void pol0_CheckedChanged(object sender, EventArgs e)
        {
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            // The save and check buttons sit lower (440) in the modes that show the larger panel,
            // and higher (270) otherwise.
            panel4.Location = new Point(panel4.Location.X, 270);
        }

        private void pol1_CheckedChanged(object sender, EventArgs e)
        {
            // Each pol handler also runs when its button is cleared, so switching modes runs the
            // view methods twice. They read the state of all buttons, not just the sender.
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            panel4.Location = new Point(panel4.Location.X, 270);
        }

        private void pol2_CheckedChanged(object sender, EventArgs e)
        {
            // The speed checks run first. If one of them forces pol0, the view methods below
            // already see mode 0.
            transmisja28800();
            transmisja57600();
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            panel4.Location = new Point(panel4.Location.X, 440);
        }

        private void pol3_CheckedChanged(object sender, EventArgs e)
        {
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            panel4.Location = new Point(panel4.Location.X, 270);
        }

        private void pol4_CheckedChanged(object sender, EventArgs e)
        {
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            panel4.Location = new Point(panel4.Location.X, 270);
        }

        private void pol5_CheckedChanged(object sender, EventArgs e)
        {
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
            panel4.Location = new Point(panel4.Location.X, 440);
        }

        private void p28800_CheckedChanged(object sender, EventArgs e)
        {
            // A speed change can change the allowed mode, so the layout is redone as well. This
            // handler also runs when p28800 is cleared.
            transmisja28800();
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
        }

        private void p57600_CheckedChanged(object sender, EventArgs e)
        {
            transmisja57600();
            viewOfPanelKanal();
            ViewOfPanelLANiMODEM();
            viewOfPort();
        }

        /// <summary>
        /// Switching to a defined connection when the licence allows none puts the choice back to
        /// auto-detect and records that in the database. If no defined connection is stored, the
        /// defaults are 9600 b/s and mode pol0.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                // When the licence allows no defined connections, this choice reverts at once.
                if (MainForm.MForm.m_licencja.IlePolaczenZdef() == 0)
                {
                    radioButton1.Checked = true;
                    MessageBox.Show(MainForm.MForm.m_licencja.InfoPolaczeniaZdef, Properties.Resources.Title);
                    PK.zmianaPolaczeniaKasy(PIDKasy, true);
                }
                // Even after the revert, a stored defined connection is loaded into the controls.
                bool bl = PK.zdefiniowanePolaczenie(PIDKasy);
                if (bl)
                {
                    zdefiniowanePoloczenieKasy(PIDKasy);
                }
                else
                {
                    p9600.Checked = true;
                    pol0.Checked = true;
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPolacz)
            {
                // pol0 is set first so that a register without stored parameters does not keep the
                // previous mode. The stored values are then loaded over it.
                pol0.Checked = true;
                zdefiniowanePoloczenieKasy(PIDKasy);
            }
            else if (tabControl1.SelectedTab == tabPage1) load_grids();
        }

        /// <summary>
        /// Loads the stored connection into the controls. No row, or auto_detect set, means
        /// auto-detect. The "muxt" column holds the mode (pol0 to pol5), and "port" holds the port
        /// number. Unknown speed, mode or channel values fall back to 9600, pol0 and k1.
        /// </summary>
        void zdefiniowanePoloczenieKasy(int pid_kasy)
        {
            // One row per register is read, and only the first row is used.
            DataTable dt = FTD.DB.GetDTFromDB("select auto_detect, port, szybkosc, muxt, kanal, timeout, timeout_at, wybieranie,nr_tel,haslo,retransmisja, ip, typ_modem, pin_gsm from polaczenia_kas where pid_kasy=" + pid_kasy);
            if (dt == null)
            {
                radioButton1.Checked = true;
                return;
            }
            if (dt.Rows.Count == 0)
            {
                radioButton1.Checked = true;
                return;
            }
            if ((bool)dt.Rows[0]["auto_detect"])
            {
                radioButton1.Checked = true;
            }
            else
            {
                radioButton1.Checked = false;
                // Checking radioButton2 runs radioButton2_CheckedChanged, which can load this row
                // through this method before the lines below run. The values are then written
                // again.
                radioButton2.Checked = true;
                // Speed is set before mode, so the pol2 handler sees the stored speed and turns
                // down modem mode at 28800 or 57600.
                int szybk = Convert.ToInt32(dt.Rows[0]["szybkosc"]);
                int muxt = Convert.ToInt32(dt.Rows[0]["muxt"]);
                switch (szybk)
                {
                    case 9600:
                        p9600.Checked = true;
                        break;
                    case 19200:
                        p19200.Checked = true;
                        break;
                    case 28800:
                        p28800.Checked = true;
                        break;
                    case 57600:
                        p57600.Checked = true;
                        break;
                    default:
                        p9600.Checked = true;
                        break;
                }
                switch (muxt)
                {
                    case 0:
                        pol0.Checked = true;
                        break;
                    case 1:
                        pol1.Checked = true;
                        break;
                    case 2:
                        pol2.Checked = true;
                        break;
                    case 3:
                        pol3.Checked = true;
                        break;
                    case 4:
                        pol4.Checked = true;
                        break;
                    case 5:
                        pol5.Checked = true;
                        break;
                    default:
                        pol0.Checked = true;
                        break;
                }
                // The port is left unchanged for mode 5, which hides it.
                if (muxt != 5)
                {
                    try
                    {
                        int port_nr = Convert.ToInt32(dt.Rows[0]["port"]);
                        numericUpDown1.Value = port_nr;
                    }
                    catch { }
                }
                // Mode 0 hides the channel group, so the channel is not loaded.
                if (muxt != 0)
                {
                    try
                    {
                        int kanal = Convert.ToInt32(dt.Rows[0]["kanal"]);
                        switch (kanal)
                        {
                            case 1:
                                k1.Checked = true;
                                break;
                            case 2:
                                k2.Checked = true;
                                break;
                            case 3:
                                k3.Checked = true;
                                break;
                            case 4:
                                k4.Checked = true;
                                break;
                            case 5:
                                k5.Checked = true;
                                break;
                            case 6:
                                k6.Checked = true;
                                break;
                            case 7:
                                k7.Checked = true;
                                break;
                            case 8:
                                k8.Checked = true;
                                break;
                            default:
                                k1.Checked = true;
                                break;
                        }
                    }
                    catch { }
                }
                if (muxt == 2 || muxt == 5)
                {
                    String Haslo = "";
                    try
                    {
                        int timeout = Convert.ToInt32(dt.Rows[0]["timeout"]);
                        int retran = Convert.ToInt32(dt.Rows[0]["retransmisja"]);
                        Haslo = Convert.ToString(dt.Rows[0]["haslo"]);
                        // A stored value outside a box's range makes setting Value throw, and the
                        // catch skips the rest of the block. Example: a stored timeout of 0, below
                        // numericUpDown2's minimum of 1, leaves the retransmissions set but the
                        // timeout unchanged.
                        numericIret.Value = retran;
                        numericUpDown2.Value = timeout;

                    }
                    catch { }

                    if (muxt == 2)
                    {
                        try
                        {
                            int timeoutAT = Convert.ToInt32(dt.Rows[0]["timeout_at"]);
                            char wyb = Convert.ToChar(dt.Rows[0]["wybieranie"]);
                            String nrTel = Convert.ToString(dt.Rows[0]["nr_tel"]);
                            // The password and phone number are set only after the values above
                            // them in this block have been read. A failing conversion earlier in
                            // the block leaves them unset as well.
                            textBoxHaslo.Text = Haslo;
                            textBox1.Text = nrTel;
                            numericTsAT.Value = timeoutAT;
                            // 'P' selects wybieraniei, and any other character selects
                            // wybieraniet. zapiszPolaczenie writes them as 'P' and 'T'.
                            if ('P' == wyb) wybieraniei.Checked = true; else wybieraniet.Checked = true;

                            int typModemu = Convert.ToInt32(dt.Rows[0]["typ_modem"]);
                            // SelectedValue matches the pid column built by fillComboTypModemu, 1
                            // or 2.
                            comboBox2.SelectedValue = typModemu;
                            // The PIN is stored only for modem type 2.
                            if (typModemu == 2)
                            {
                                int pin = Convert.ToInt32(dt.Rows[0]["pin_gsm"]);
                                textBoxPIN.Text = pin.ToString();
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // In mode 5 the stored password goes into the second password box, which
                        // is where zapiszPolaczenie takes it from when saving.
                        textBoxHasloMux.Text = Haslo;
                        String IP = Convert.ToString(dt.Rows[0]["ip"]);
                        textBox2.Text = IP;
                    }
                }
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Auto-detect disables the settings and the test button. The save button stays
            // enabled, so the auto-detect choice itself can be stored.
            if (radioButton1.Checked)//Brak zdefiniowania połączenia
            {
                panelPolWszystko.Enabled = false;
                buttonSprawdzPol.Enabled = false;
            }
            else 
            {
                panelPolWszystko.Enabled = true;
                buttonSprawdzPol.Enabled = true;
            }
        }

        private void fillComboTypModemu()
        {
            // Two fixed modem types with ids 1 and 2. The id is what is stored as typ_modem, and
            // type 2 is the one that needs a PIN.
            DataTable dt = new DataTable();
            dt.Columns.Add("pid", System.Type.GetType("System.Int32"));
            dt.Columns.Add("string", System.Type.GetType("System.String"));
            DataRowCollection dt_Coll = dt.Rows; // DataRowCollection from the datatable
            dt_Coll.Add(new object[] { 1, "PSTN Prolink/Action Tec/GVC400"});
            dt_Coll.Add(new object[] { 2, "GSM Siemens" });
            comboBox2.DataSource = dt;
            comboBox2.DisplayMember = "string";
            comboBox2.ValueMember = "pid";
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(comboBox2.SelectedValue) == 2)//GSM siemens
                panelPIN.Visible = true;
            else
                panelPIN.Visible = false;
        }

        private void textBoxPIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (8) are accepted.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != 8))
            {
                e.Handled = true;
            } 
        }

        private void buttonZapiszPol_Click(object sender, EventArgs e)
        {
            // The licence limit applies only when saving a defined connection. Saving auto-detect
            // is not limited here.
            if (!PK.CanDefNewConnEcr() && radioButton2.Checked)
            {
                MessageBox.Show("Brak możliwości wprowadzenia kolejnej kasy z połączeniem zdefiniowanym. \nLimit kas posiadających zdefiniowane połączenie to: " + MainForm.MForm.m_licencja.IlePolaczenZdef(), Properties.Resources.Title);
            }
            else
                if (zapiszPolaczenie(PIDKasy))
                {
                    MessageBox.Show("Połączenie zostało przypisane do kasy.", Properties.Resources.Title);
                    MainForm.MForm.RefreshTreeView();
                }
                else MessageBox.Show("Nastąpił błąd podczas zapisu zdefiniowanego połączenia.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Collects the connection settings from the controls and stores them for pidKasy. Settings
        /// of modes that are not used are saved as well. Mode pol5 saves the second password box as
        /// the password.
        /// </summary>
        bool zapiszPolaczenie(int pidKasy)
        {
            // If no speed, mode or channel button is checked, 9600, mode 0 and channel 1 are
            // saved.
            int szybkosc = 9600;
            if (p19200.Checked) szybkosc = 19200;
            else if (p28800.Checked) szybkosc = 28800;
            else if (p57600.Checked) szybkosc = 57600;
            int muxt = 0;
            if (pol1.Checked) muxt = 1;
            else if (pol2.Checked) muxt = 2;
            else if (pol3.Checked) muxt = 3;
            else if (pol4.Checked) muxt = 4;
            else if (pol5.Checked) muxt = 5;
            int kanal = 1;
            if (k2.Checked) kanal = 2;
            else if (k3.Checked) kanal = 3;
            else if (k4.Checked) kanal = 4;
            else if (k5.Checked) kanal = 5;
            else if (k6.Checked) kanal = 6;
            else if (k7.Checked) kanal = 7;
            else if (k8.Checked) kanal = 8;
            int numerPortu = Convert.ToInt32(numericUpDown1.Value);
            string haslo = textBoxHaslo.Text;
            if (muxt == 5) haslo = textBoxHasloMux.Text;
            string nrTel = textBox1.Text;
            string ip = textBox2.Text;
            char typWyb = 'P';
            // The dialling type is 'T' for wybieraniet and 'P' otherwise, the same letters that
            // zdefiniowanePoloczenieKasy reads back.
            if (wybieraniet.Checked) typWyb = 'T';
            int timeout = Convert.ToInt32(numericUpDown2.Value);
            int timeoutAT = Convert.ToInt32(numericTsAT.Value);
            int retransmisja = Convert.ToInt32(numericIret.Value);
            int pinGSM = 0;
            // An empty PIN is saved as 0. Otherwise the digits are converted, so the text 4321 is
            // stored as the number 4321.
            if (textBoxPIN.Text != "") pinGSM = Convert.ToInt32(textBoxPIN.Text);
            int typModemu = Convert.ToInt32(comboBox2.SelectedValue);
            // radioButton1.Checked is passed as the auto-detect flag. The result tells the caller
            // whether the store succeeded.
            if (PK.zapisPolaczeniaKasy(pidKasy, radioButton1.Checked, szybkosc, muxt, kanal, numerPortu, haslo, nrTel,
                typWyb, timeoutAT, typModemu, pinGSM, timeout, retransmisja, ip))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests the settings on the form without losing the stored ones. The current settings are
        /// saved under -10, the register's own are moved to -11, and the test set is moved onto the
        /// register. They are kept if the register with the same unique number answers and the user
        /// agrees. In every other case the saved set is put back. All negative pids are deleted at
        /// the end, so these two values must never be used by real registers.
        /// </summary>
        private void buttonSprawdzPol_Click(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                MessageBox.Show("Połączenie można sprawdzać tylko dla zdefiniowanego połączenia", Properties.Resources.Title);
                return;
            }
            const int PIDTESTTOWE = -10;
            const int PIDKASY_TLY_NIEZDEFINIOWANY = -11;
            // If the test set cannot be stored, nothing has been moved yet, and the method
            // returns.
            if (!zapiszPolaczenie(PIDTESTTOWE)) return;

            PK.przepiszPolaczenie(PIDKasy, PIDKASY_TLY_NIEZDEFINIOWANY);
            // Example for register 7: its stored row moves to -11, then the -10 test row moves to
            // 7, so the check below uses the form's settings.
            PK.przepiszPolaczenie(PIDTESTTOWE, PIDKasy);
            DataTable p = null;
            // A result of 0 counts as a register found. pol2.Checked is passed as the second
            // argument.
            if (PK.checkActiveEcr(PIDKasy, pol2.Checked, ref p, true, false) == 0)
            {
                if (PK.porownajNrUnikatowe(PIDKasy))
                {
                    if (MessageBox.Show("Wykryto podłączoną kasę. Czy zapisać parametry połączenia?", Properties.Resources.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Answering No restores the register's own settings from -11.
                        PK.przepiszPolaczenie(PIDKASY_TLY_NIEZDEFINIOWANY, PIDKasy);
                    }
                }
                else
                {
                    PK.przepiszPolaczenie(PIDKASY_TLY_NIEZDEFINIOWANY, PIDKasy);
                    MessageBox.Show("Dla zadanych parametrów wykryto kasę o innym numerze unikatowym.", Properties.Resources.Title);
                }
            }
            else
            {
                PK.przepiszPolaczenie(PIDKASY_TLY_NIEZDEFINIOWANY, PIDKasy);
            }
            string com = "delete from polaczenia_kas where pid_kasy < 0";
            // Removes both temporary rows, together with any other row that has a negative pid.
            FTD.DB.SQLCmd(com);
        }

        /// <summary>
        /// Sends pending deletions (grid 2) to the register, then refreshes that grid and the
        /// labels.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Attached to button1 in the deletions panel.
            if (!MainForm.MForm.m_licencja.hasPremision("P_KOMUNIKACJA"))
            {
                MessageBox.Show(MainForm.MForm.lic_expire, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            HandleEcr aktualizacja = new HandleEcr();
            aktualizacja.aktSlow(PIDKasy);
            aktualizacja.SendArticle(PIDKasy, true, false, true);
            // Refills grid 2 from Cmd2 as load_grids last built it.
            FTD2.FF.FillGridDB(Cmd2, false);
            Load_Labels();
            MainForm.MForm.RefreshTreeView();
            if (PK.nrTelParametry() != "-1")
            {
                Message message = new Message();
                try
                {
                    message.ShowDialog();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Colours the whole row once, when its second column is formatted, by the "attr" column: N
        /// yellow, M and E green, D pink.
        /// </summary>
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Formatting fires for every visible cell. Limiting the work to column 1 sets each
                // row's colour once per pass.
                if (e.ColumnIndex == 1)
                //wyróżnienie
                {
                    // attr is read by column name, and Trim removes padding from fixed-width
                    // values. Grid 2 holds only D and E rows, so pink and green are the colours
                    // that appear.
                    string attr = dataGridView2.Rows[e.RowIndex].Cells["attr"].Value.ToString().Trim();
                    if (attr == "N")
                    {
                        dataGridView2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
                    }
                    if (attr == "M")
                    {
                        dataGridView2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    if (attr == "D")
                    {
                        dataGridView2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    if (attr == "E")
                    {
                        dataGridView2.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                }
            }

        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Grid 1 holds only N and M rows, so only yellow and green appear here. The D and
                // E branches match nothing that Cmd returns.
                if (e.ColumnIndex == 1)
                //wyróżnienie
                {
                    string attr = dataGridView1.Rows[e.RowIndex].Cells["attr"].Value.ToString().Trim();
                    if (attr == "N")
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
                    }
                    if (attr == "M")
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    if (attr == "D")
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    if (attr == "E")
                    {
                        dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                }
            }
        }

        /// <summary>
        /// GetDirSD returns the first folder under the fiscal-number folder. The viewer then gets
        /// the first folder below that one, if there is one.
        /// </summary>
        private void buttonEjViewer_Click(object sender, EventArgs e)
        {
            string dir;
            // When GetDirSD fails, dir holds the expected base folder, which the message shows.
            if (!GetDirSD(out dir))
            {
                MessageBox.Show("Brak danych w: "+dir+"\n\nOdczytaj najpierw kartę SD!",Properties.Resources.Title);
                return;
            }

            Process proc = new Process();
            proc.StartInfo.FileName = "ejviewer2.exe";
            // Example: with SD_backup/<number>/A/B, GetDirSD returns A and the viewer gets A/B. If
            // A has no subfolder, the viewer gets A.
            string[] dr = System.IO.Directory.GetDirectories(dir, "*");
            if(dr.Length > 0) dir = dr[0];
            // The whole -path= argument is quoted, so a folder path with spaces arrives as one
            // argument.
            proc.StartInfo.Arguments = "\"-path=" + dir + "\"";
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            // The viewer is started by file name only, and this handler does not wait for it to
            // exit.
            proc.Start();
        }

        /// <summary>
        /// Starts the journal copy backup on a worker thread. is_click_SD blocks a second start
        /// until the worker ends. t_Tick is called once at once, to record the starting day, and
        /// then every 5 s.
        /// </summary>
        private void buttonKartaSD_Click(object sender, EventArgs e)
        {
            if (is_click_SD)
                return;
            is_click_SD = true;
            SDStoped = false;
            // MinValue marks that no starting day has been recorded yet. t_Tick records it on the
            // first tick that finds a file.
            FirstDateSD = DateTime.MinValue;
            progressBarKartaSD.Value = 0;
            progressBarKartaSD.Visible = true;
            labelProgBarSD.Visible = true;
            // Repaints the group at once, so the bar and the label show before the backup starts.
            groupBoxKartaSD.Refresh();
            // If no backup files exist yet, this call records nothing, and a later tick records
            // the first day.
            t_Tick(null, null);
            Thread th = new Thread(SDBackup);
            th.Start();
            // A Windows Forms timer ticks on the UI thread, so t_Tick can update the controls
            // directly.
            TimerSD = new System.Windows.Forms.Timer();
            TimerSD.Tick += new EventHandler(t_Tick);
            TimerSD.Interval = 5000;
            TimerSD.Enabled = true;
        }

        /// <summary>
        /// Estimates progress from the last report folder and the last XML file in it under
        /// "dziennik". The second '_' part of the file name must be yyyy-MM-dd. The first tick
        /// records that day. Later ticks give a percentage. For example, 15 days done out of 30
        /// since the first day gives 15*100/30 = 50. The bar maximum of 110 leaves room above 100.
        /// If the first day is today, the bar is set to 90.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            // The worker sets SDStoped, and the next tick on the UI thread disposes the timer and
            // hides the bar.
            if (SDStoped)
            {
                TimerSD.Dispose();
                progressBarKartaSD.Visible = false;
                labelProgBarSD.Visible = false;
                groupBoxKartaSD.Refresh();
                return;
            }
            
            string dir;
            if (GetDirSD(out dir))
            {
                string[] directNr;
                try
                {
                    // A missing dziennik folder ends this tick with no change, and the next tick
                    // tries again.
                    directNr = Directory.GetDirectories(Path.Combine(dir, "dziennik"));
                }
                catch
                {
                    return;
                }
                // Report folders are ordered by name as strings, and the last one is taken as the
                // newest.
                IEnumerable<String> sortedRaports = directNr.OrderBy(p => p);
  
                try
                {
                    directNr = Directory.GetFiles(sortedRaports.Last(), "*.xml");
                }
                catch
                {
                    return;
                }
                if (directNr.Length == 0) return;
                IEnumerable<String> sortedPlik = directNr.OrderBy(p => p);
                int countPlik = sortedPlik.Count() - 1; ;
                // The last file by name is taken as the newest one in that folder.
                string lastPlik = sortedPlik.ElementAt(countPlik);
                lastPlik = Path.GetFileNameWithoutExtension(lastPlik);
                // Example: a file named X_<yyyy-MM-dd>_Y splits into three parts, and the middle
                // part is the day.
                string[] lastsubStr = lastPlik.Split('_');
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("pl-PL");
                if (FirstDateSD > DateTime.MinValue)
                {
                    DateTime d = DateTime.ParseExact(lastsubStr[1], "yyyy-MM-dd", ci);
                    // Days between the first recorded day and the newest file. A negative gap
                    // counts as 0.
                    int progress = (d - FirstDateSD).Days;
                    if (progress < 0) progress = 0;
                    int maxDays = (DateTime.Today - FirstDateSD).Days;
                    if (maxDays == 0)
                    {
                        progressBarKartaSD.Value = 90;
                    }
                    else
                    {
                        // Integer division: 7 days out of 30 gives 700 / 30 = 23.
                        progressBarKartaSD.Value = progress * 100 / maxDays;
                        if (progress > 0) labelProgBarSD.Text = "dzień: " + d.ToShortDateString();
                    }
                }
                else
                {
                    FirstDateSD = DateTime.ParseExact(lastsubStr[1], "yyyy-MM-dd", ci);
                }

            }
        }
        /// <summary>
        /// Day of the newest file at the first tick, used as the base for the progress percentage.
        /// </summary>
        DateTime FirstDateSD;
        /// <summary>
        /// Created on each start and disposed by t_Tick once the worker has finished.
        /// </summary>
        System.Windows.Forms.Timer TimerSD;
        /// <summary>
        /// Set by the worker thread when the backup returns, and read by the timer ticks.
        /// </summary>
        bool SDStoped = false;
        /// <summary>
        /// Runs off the UI thread and touches no controls. It only clears the flags that t_Tick and
        /// buttonKartaSD_Click read.
        /// </summary>
        void SDBackup()
        {
            HandleEcr hs = new HandleEcr();
            // Blocks this worker thread until the backup returns, while the UI thread keeps
            // running and t_Tick reports progress from the files under SD_backup.
            hs.SDBackUp(PIDKasy);
            is_click_SD = false;
            SDStoped = true;
        }

        /// <summary>
        /// The backup folder is named after the fiscal number with its spaces removed, under the
        /// working directory. The result is false, and dir keeps the base path for the message,
        /// when that folder has no subfolders or is missing.
        /// </summary>
        bool GetDirSD(out string dir)
        {
            // Example: a fiscal number "AB 123" gives the folder SD_backup/AB123 under the current
            // directory.
            string nrFisk = FTD.DB.GetValueSQL("select nr_fiskalny from kasy where pid=" + PIDKasy).ToString().Replace(" ", "");
            dir = Path.Combine(Directory.GetCurrentDirectory(), "SD_backup", nrFisk);
            try
            {
                // A missing folder and a folder with no subfolders both throw here (not found, or
                // index out of range), and both give false.
                dir = Directory.GetDirectories(dir, "*")[0];
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// true for the models eta and sprawdzarka cen. While it is set, Load_Labels does not
        /// enable buttonSp.
        /// </summary>
        bool eta = false;
        /// <summary>
        /// Set when a journal-copy backup starts and cleared by SDBackup when it ends. A click
        /// while it is set is ignored.
        /// </summary>
        bool is_click_SD;
        /// <summary>
        /// true until the end of the first Load_Labels. While it is true, name edits are not saved
        /// and checkKuchta changes are ignored.
        /// </summary>
        private bool m_load = true;

        /// <summary>
        /// Query for grid 1, built by load_grids and reused by RefreshGrid and button1_Click.
        /// </summary>
        string Cmd;
        /// <summary>
        /// Query for grid 2, built by load_grids and reused by RefreshGrid and button1_Click_1.
        /// </summary>
        string Cmd2;
        /// <summary>
        /// Select list shared by both queries and passed to FillGridDB.
        /// </summary>
        string Columns;
        
        /// <summary>
        /// Compatibility table from GetGoodDBArticle. comboBazy_DrawItem reads it for each item it
        /// draws, and both Load_Labels and button2_Click refresh it.
        /// </summary>
        DataTable m_dt_good;

    }
}
