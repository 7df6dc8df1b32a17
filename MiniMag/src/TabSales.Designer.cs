using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace MiniMag
{
    public partial class TabSales : TabPage
    {
        #region Designer
        private BindingNavigator bindingNavigator1;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private Panel panel1;
        private Button button1;
        private Panel panel2;
        private MyTextBox textBox2;
        private DataGridView dataGridView1;
        private MyTextBox textBox3;
        private Label label4;
        private MyTextBox textBox4;
        private Label label5;
        private MyTextBox textBox6;
        private MyTextBox textBox5;
        private GroupBox groupBox1;
        private CheckBox GGxsprzedazxdata;
        private Label label2;
        private DateTimePicker R2xsprzedazxdata;
        private DateTimePicker R1xsprzedazxdata;
        private Label label1;
        private Label label3;
        private MyTextBox RRxsprzedazxpid_kasy;
        private Button button2;
        private Label label6;
        private MyTextBox RRxsprzedazxpid_sklepu;
        private GroupBox groupBox4;
        private ComboBox comboKasa;
        private ComboBox comboSklep;
        private Button button3;
        private Button buttEx;
        private Button butDruk;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Crystal.CrystalReport2 CrystalReport21;
        private ComboBox comboFiltr;
        private Label label7;
        private Label label8;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private Button buttonFiltr;
        private Button buttonPokaz;
        private DateTimePicker dateTimePicker1;
        private TreeView treeView1;
        private PresentationControls.CheckBoxComboBox checkComboSklepy;
        private PresentationControls.CheckBoxComboBox checkComboKasy;
        private Button buttonFiltrSklep;
        private MyTextBox tbPlat1;
        private MyTextBox tbPlat2;
        private MyTextBox tbPlat3;
        private MyTextBox tbPlat4;
        private Label lbPlat1;
        private Label lbPlat2;
        private Label lbPlat3;
        private Label lbPlat4;

        protected override void Dispose(bool disposing)
        {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttEx = new System.Windows.Forms.Button();
            this.butDruk = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonFiltrSklep = new System.Windows.Forms.Button();
            this.comboKasa = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboSklep = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkComboSklepy = new PresentationControls.CheckBoxComboBox();
            this.checkComboKasy = new PresentationControls.CheckBoxComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GGxsprzedazxdata = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.R2xsprzedazxdata = new System.Windows.Forms.DateTimePicker();
            this.R1xsprzedazxdata = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.lbPlat1 = new System.Windows.Forms.Label();
            this.lbPlat2 = new System.Windows.Forms.Label();
            this.lbPlat3 = new System.Windows.Forms.Label();
            this.lbPlat4 = new System.Windows.Forms.Label();
            this.textBox2 = new MiniMag.MyTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CrystalReport21 = new MiniMag.Crystal.CrystalReport2();
            this.label5 = new System.Windows.Forms.Label();
            this.RRxsprzedazxpid_kasy = new MiniMag.MyTextBox();
            this.RRxsprzedazxpid_sklepu = new MiniMag.MyTextBox();
            this.textBox6 = new MiniMag.MyTextBox();
            this.textBox5 = new MiniMag.MyTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new MiniMag.MyTextBox();
            this.textBox3 = new MiniMag.MyTextBox();
            this.tbPlat1 = new MiniMag.MyTextBox();
            this.tbPlat2 = new MiniMag.MyTextBox();
            this.tbPlat3 = new MiniMag.MyTextBox();
            this.tbPlat4 = new MiniMag.MyTextBox();
            this.comboFiltr = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonFiltr = new System.Windows.Forms.Button();
            this.buttonPokaz = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.treeView1 = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.CountItemFormat = "z {0}";
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 100);
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            this.bindingNavigator1.Size = new System.Drawing.Size(931, 25);
            this.bindingNavigator1.TabIndex = 1;
            this.bindingNavigator1.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(29, 22);
            this.bindingNavigatorCountItem.Text = "z {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = global::MiniMag.Properties.Resources.First;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Pierwszy rekord";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = global::MiniMag.Properties.Resources.Back;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Poprzedni rekord";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = global::MiniMag.Properties.Resources.Forward;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Następny rekord";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = global::MiniMag.Properties.Resources.Last;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Ostatni rekord";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttEx);
            this.panel1.Controls.Add(this.butDruk);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_kasy);
            this.panel1.Controls.Add(this.RRxsprzedazxpid_sklepu);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(931, 100);
            this.panel1.TabIndex = 2;
            // 
            // buttEx
            // 
            this.buttEx.Location = new System.Drawing.Point(608, 53);
            this.buttEx.Name = "buttEx";
            this.buttEx.Size = new System.Drawing.Size(75, 23);
            this.buttEx.TabIndex = 18;
            this.buttEx.Text = "Eksport";
            this.buttEx.UseVisualStyleBackColor = true;
            this.buttEx.Click += new System.EventHandler(this.buttEx_Click);
            // 
            // butDruk
            // 
            this.butDruk.Location = new System.Drawing.Point(608, 21);
            this.butDruk.Name = "butDruk";
            this.butDruk.Size = new System.Drawing.Size(75, 23);
            this.butDruk.TabIndex = 17;
            this.butDruk.Text = "Drukuj";
            this.butDruk.UseVisualStyleBackColor = true;
            this.butDruk.Click += new System.EventHandler(this.butDruk_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(789, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Zatwierdż";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button3);
            this.groupBox4.Controls.Add(this.buttonFiltrSklep);
            this.groupBox4.Controls.Add(this.comboKasa);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.comboSklep);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.checkComboSklepy);
            this.groupBox4.Controls.Add(this.checkComboKasy);
            this.groupBox4.Location = new System.Drawing.Point(200, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(356, 88);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " Sklepy ";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(266, 47);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Wyczyść";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonFiltrSklep
            // 
            this.buttonFiltrSklep.Location = new System.Drawing.Point(266, 17);
            this.buttonFiltrSklep.Name = "buttonFiltrSklep";
            this.buttonFiltrSklep.Size = new System.Drawing.Size(75, 23);
            this.buttonFiltrSklep.TabIndex = 0;
            this.buttonFiltrSklep.Text = "Filtruj";
            this.buttonFiltrSklep.UseVisualStyleBackColor = true;
            this.buttonFiltrSklep.Click += new System.EventHandler(this.buttonFiltrSklep_Click);
            // 
            // comboKasa
            // 
            this.comboKasa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKasa.FormattingEnabled = true;
            this.comboKasa.Location = new System.Drawing.Point(60, 51);
            this.comboKasa.Name = "comboKasa";
            this.comboKasa.Size = new System.Drawing.Size(122, 21);
            this.comboKasa.TabIndex = 1;
            this.comboKasa.Visible = false;
            this.comboKasa.SelectionChangeCommitted += new System.EventHandler(this.comboKasa_SelectionChangeCommitted);
            this.comboKasa.SelectedIndexChanged += new System.EventHandler(this.comboKasa_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Kasa";
            // 
            // comboSklep
            // 
            this.comboSklep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSklep.FormattingEnabled = true;
            this.comboSklep.Location = new System.Drawing.Point(60, 21);
            this.comboSklep.Name = "comboSklep";
            this.comboSklep.Size = new System.Drawing.Size(122, 21);
            this.comboSklep.TabIndex = 0;
            this.comboSklep.Visible = false;
            this.comboSklep.SelectionChangeCommitted += new System.EventHandler(this.comboSklep_SelectionChangeCommitted);
            this.comboSklep.SelectedIndexChanged += new System.EventHandler(this.comboSklep_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Sklep";
            // 
            // checkComboSklepy
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkComboSklepy.CheckBoxProperties = checkBoxProperties1;
            this.checkComboSklepy.DisplayMemberSingleItem = "";
            this.checkComboSklepy.FormattingEnabled = true;
            this.checkComboSklepy.Location = new System.Drawing.Point(60, 21);
            this.checkComboSklepy.Name = "checkComboSklepy";
            this.checkComboSklepy.Size = new System.Drawing.Size(175, 21);
            this.checkComboSklepy.TabIndex = 0;
            this.checkComboSklepy.SelectedIndexChanged += new System.EventHandler(this.checkComboSklepy_SelectedIndexChanged);
            // 
            // checkComboKasy
            // 
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkComboKasy.CheckBoxProperties = checkBoxProperties2;
            this.checkComboKasy.DisplayMemberSingleItem = "";
            this.checkComboKasy.FormattingEnabled = true;
            this.checkComboKasy.Location = new System.Drawing.Point(60, 51);
            this.checkComboKasy.Name = "checkComboKasy";
            this.checkComboKasy.Size = new System.Drawing.Size(175, 21);
            this.checkComboKasy.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GGxsprzedazxdata);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.R2xsprzedazxdata);
            this.groupBox1.Controls.Add(this.R1xsprzedazxdata);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 88);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Okres";
            // 
            // GGxsprzedazxdata
            // 
            this.GGxsprzedazxdata.AutoSize = true;
            this.GGxsprzedazxdata.Location = new System.Drawing.Point(142, 25);
            this.GGxsprzedazxdata.Name = "GGxsprzedazxdata";
            this.GGxsprzedazxdata.Size = new System.Drawing.Size(110, 17);
            this.GGxsprzedazxdata.TabIndex = 9;
            this.GGxsprzedazxdata.Text = "Skumulowane dni";
            this.GGxsprzedazxdata.UseVisualStyleBackColor = true;
            this.GGxsprzedazxdata.Visible = false;
            this.GGxsprzedazxdata.CheckedChanged += new System.EventHandler(this.GGxsprzedazxdata_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Do";
            // 
            // R2xsprzedazxdata
            // 
            this.R2xsprzedazxdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.R2xsprzedazxdata.Location = new System.Drawing.Point(37, 52);
            this.R2xsprzedazxdata.Name = "R2xsprzedazxdata";
            this.R2xsprzedazxdata.Size = new System.Drawing.Size(88, 20);
            this.R2xsprzedazxdata.TabIndex = 8;
            this.R2xsprzedazxdata.CloseUp += new System.EventHandler(this.R1xsprzedazxdata_CloseUp);
            // 
            // R1xsprzedazxdata
            // 
            this.R1xsprzedazxdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.R1xsprzedazxdata.Location = new System.Drawing.Point(37, 22);
            this.R1xsprzedazxdata.Name = "R1xsprzedazxdata";
            this.R1xsprzedazxdata.Size = new System.Drawing.Size(88, 20);
            this.R1xsprzedazxdata.TabIndex = 6;
            this.R1xsprzedazxdata.CloseUp += new System.EventHandler(this.R1xsprzedazxdata_CloseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Od";
            // 
            // lbPlat1
            // 
            this.lbPlat1.AutoSize = true;
            this.lbPlat1.Location = new System.Drawing.Point(10, 12);
            this.lbPlat1.Name = "lbPlat1";
            this.lbPlat1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbPlat1.Size = new System.Drawing.Size(56, 13);
            this.lbPlat1.TabIndex = 17;
            this.lbPlat1.Text = "Płatność1";
            this.lbPlat1.Visible = false;
            // 
            // lbPlat2
            // 
            this.lbPlat2.AutoSize = true;
            this.lbPlat2.Location = new System.Drawing.Point(200, 12);
            this.lbPlat2.Name = "lbPlat2";
            this.lbPlat2.Size = new System.Drawing.Size(56, 13);
            this.lbPlat2.TabIndex = 18;
            this.lbPlat2.Text = "Płatność2";
            this.lbPlat2.UseMnemonic = false;
            this.lbPlat2.Visible = false;
            // 
            // lbPlat3
            // 
            this.lbPlat3.AutoSize = true;
            this.lbPlat3.Location = new System.Drawing.Point(10, 40);
            this.lbPlat3.Name = "lbPlat3";
            this.lbPlat3.Size = new System.Drawing.Size(56, 13);
            this.lbPlat3.TabIndex = 19;
            this.lbPlat3.Text = "Płatność3";
            this.lbPlat3.Visible = false;
            // 
            // lbPlat4
            // 
            this.lbPlat4.AutoSize = true;
            this.lbPlat4.Location = new System.Drawing.Point(200, 40);
            this.lbPlat4.Name = "lbPlat4";
            this.lbPlat4.Size = new System.Drawing.Size(56, 13);
            this.lbPlat4.TabIndex = 20;
            this.lbPlat4.Text = "Płatność4";
            this.lbPlat4.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(543, 102);
            this.textBox2.myAfterComma = 0;
            this.textBox2.myCommaAllowed = false;
            this.textBox2.myNegativeAllowed = false;
            this.textBox2.myNotEmptyAllowed = false;
            this.textBox2.myNotZeroAllowed = false;
            this.textBox2.myOnlyDigit = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(140, 20);
            this.textBox2.TabIndex = 5;
            this.textBox2.Visible = false;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(714, 99);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Szukaj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 125);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(931, 434);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItem1.Text = "Drukuj";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(123, 22);
            this.toolStripMenuItem2.Text = "Eksportuj";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.crystalReportViewer1);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.textBox6);
            this.panel2.Controls.Add(this.textBox5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.textBox4);
            this.panel2.Controls.Add(this.textBox3);
            this.panel2.Controls.Add(this.tbPlat1);
            this.panel2.Controls.Add(this.tbPlat2);
            this.panel2.Controls.Add(this.tbPlat3);
            this.panel2.Controls.Add(this.tbPlat4);
            this.panel2.Controls.Add(this.lbPlat1);
            this.panel2.Controls.Add(this.lbPlat2);
            this.panel2.Controls.Add(this.lbPlat3);
            this.panel2.Controls.Add(this.lbPlat4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 559);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(931, 63);
            this.panel2.TabIndex = 6;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = 0;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 9);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ReportSource = this.CrystalReport21;
            this.crystalReportViewer1.Size = new System.Drawing.Size(90, 49);
            this.crystalReportViewer1.TabIndex = 7;
            this.crystalReportViewer1.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(637, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "W tym zwroty:";
            // 
            // RRxsprzedazxpid_kasy
            // 
            this.RRxsprzedazxpid_kasy.Location = new System.Drawing.Point(870, 53);
            this.RRxsprzedazxpid_kasy.myAfterComma = 0;
            this.RRxsprzedazxpid_kasy.myCommaAllowed = false;
            this.RRxsprzedazxpid_kasy.myNegativeAllowed = false;
            this.RRxsprzedazxpid_kasy.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_kasy.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_kasy.myOnlyDigit = true;
            this.RRxsprzedazxpid_kasy.Name = "RRxsprzedazxpid_kasy";
            this.RRxsprzedazxpid_kasy.Size = new System.Drawing.Size(19, 20);
            this.RRxsprzedazxpid_kasy.TabIndex = 15;
            this.RRxsprzedazxpid_kasy.Visible = false;
            // 
            // RRxsprzedazxpid_sklepu
            // 
            this.RRxsprzedazxpid_sklepu.Location = new System.Drawing.Point(870, 12);
            this.RRxsprzedazxpid_sklepu.myAfterComma = 0;
            this.RRxsprzedazxpid_sklepu.myCommaAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNegativeAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNotEmptyAllowed = false;
            this.RRxsprzedazxpid_sklepu.myNotZeroAllowed = false;
            this.RRxsprzedazxpid_sklepu.myOnlyDigit = true;
            this.RRxsprzedazxpid_sklepu.Name = "RRxsprzedazxpid_sklepu";
            this.RRxsprzedazxpid_sklepu.Size = new System.Drawing.Size(19, 20);
            this.RRxsprzedazxpid_sklepu.TabIndex = 15;
            this.RRxsprzedazxpid_sklepu.Visible = false;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(801, 33);
            this.textBox6.myAfterComma = 0;
            this.textBox6.myCommaAllowed = false;
            this.textBox6.myNegativeAllowed = false;
            this.textBox6.myNotEmptyAllowed = false;
            this.textBox6.myNotZeroAllowed = false;
            this.textBox6.myOnlyDigit = false;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(85, 20);
            this.textBox6.TabIndex = 4;
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(722, 33);
            this.textBox5.myAfterComma = 0;
            this.textBox5.myCommaAllowed = false;
            this.textBox5.myNegativeAllowed = false;
            this.textBox5.myNotEmptyAllowed = false;
            this.textBox5.myNotZeroAllowed = false;
            this.textBox5.myOnlyDigit = false;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(73, 20);
            this.textBox5.TabIndex = 3;
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(637, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Razem:";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(722, 7);
            this.textBox4.myAfterComma = 0;
            this.textBox4.myCommaAllowed = false;
            this.textBox4.myNegativeAllowed = false;
            this.textBox4.myNotEmptyAllowed = false;
            this.textBox4.myNotZeroAllowed = false;
            this.textBox4.myOnlyDigit = false;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(73, 20);
            this.textBox4.TabIndex = 1;
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(801, 7);
            this.textBox3.myAfterComma = 0;
            this.textBox3.myCommaAllowed = false;
            this.textBox3.myNegativeAllowed = false;
            this.textBox3.myNotEmptyAllowed = false;
            this.textBox3.myNotZeroAllowed = false;
            this.textBox3.myOnlyDigit = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(85, 20);
            this.textBox3.TabIndex = 0;
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPlat1
            // 
            this.tbPlat1.Location = new System.Drawing.Point(100, 7);
            this.tbPlat1.myAfterComma = 0;
            this.tbPlat1.myCommaAllowed = false;
            this.tbPlat1.myNegativeAllowed = false;
            this.tbPlat1.myNotEmptyAllowed = false;
            this.tbPlat1.myNotZeroAllowed = false;
            this.tbPlat1.myOnlyDigit = false;
            this.tbPlat1.Name = "tbPlat1";
            this.tbPlat1.ReadOnly = true;
            this.tbPlat1.Size = new System.Drawing.Size(85, 20);
            this.tbPlat1.TabIndex = 8;
            this.tbPlat1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPlat1.Visible = false;
            // 
            // tbPlat2
            // 
            this.tbPlat2.Location = new System.Drawing.Point(300, 7);
            this.tbPlat2.myAfterComma = 0;
            this.tbPlat2.myCommaAllowed = false;
            this.tbPlat2.myNegativeAllowed = false;
            this.tbPlat2.myNotEmptyAllowed = false;
            this.tbPlat2.myNotZeroAllowed = false;
            this.tbPlat2.myOnlyDigit = false;
            this.tbPlat2.Name = "tbPlat2";
            this.tbPlat2.ReadOnly = true;
            this.tbPlat2.Size = new System.Drawing.Size(85, 20);
            this.tbPlat2.TabIndex = 9;
            this.tbPlat2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPlat2.Visible = false;
            // 
            // tbPlat3
            // 
            this.tbPlat3.Location = new System.Drawing.Point(100, 37);
            this.tbPlat3.myAfterComma = 0;
            this.tbPlat3.myCommaAllowed = false;
            this.tbPlat3.myNegativeAllowed = false;
            this.tbPlat3.myNotEmptyAllowed = false;
            this.tbPlat3.myNotZeroAllowed = false;
            this.tbPlat3.myOnlyDigit = false;
            this.tbPlat3.Name = "tbPlat3";
            this.tbPlat3.ReadOnly = true;
            this.tbPlat3.Size = new System.Drawing.Size(85, 20);
            this.tbPlat3.TabIndex = 10;
            this.tbPlat3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPlat3.Visible = false;
            // 
            // tbPlat4
            // 
            this.tbPlat4.Location = new System.Drawing.Point(300, 37);
            this.tbPlat4.myAfterComma = 0;
            this.tbPlat4.myCommaAllowed = false;
            this.tbPlat4.myNegativeAllowed = false;
            this.tbPlat4.myNotEmptyAllowed = false;
            this.tbPlat4.myNotZeroAllowed = false;
            this.tbPlat4.myOnlyDigit = false;
            this.tbPlat4.Name = "tbPlat4";
            this.tbPlat4.ReadOnly = true;
            this.tbPlat4.Size = new System.Drawing.Size(85, 20);
            this.tbPlat4.TabIndex = 11;
            this.tbPlat4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPlat4.Visible = false;
            // 
            // comboFiltr
            // 
            this.comboFiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFiltr.FormattingEnabled = true;
            this.comboFiltr.Location = new System.Drawing.Point(347, 102);
            this.comboFiltr.Name = "comboFiltr";
            this.comboFiltr.Size = new System.Drawing.Size(122, 21);
            this.comboFiltr.TabIndex = 7;
            this.comboFiltr.SelectionChangeCommitted += new System.EventHandler(this.comboFiltr_SelectionChangeCommitted);
            this.comboFiltr.SelectedIndexChanged += new System.EventHandler(this.comboFiltr_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(263, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Szukaj według";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(490, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Wartość";
            // 
            // buttonFiltr
            // 
            this.buttonFiltr.Location = new System.Drawing.Point(705, 100);
            this.buttonFiltr.Name = "buttonFiltr";
            this.buttonFiltr.Size = new System.Drawing.Size(75, 23);
            this.buttonFiltr.TabIndex = 0;
            this.buttonFiltr.Text = "Filtruj";
            this.buttonFiltr.UseVisualStyleBackColor = true;
            this.buttonFiltr.Click += new System.EventHandler(this.buttonFiltr_Click);
            // 
            // buttonPokaz
            // 
            this.buttonPokaz.Location = new System.Drawing.Point(795, 100);
            this.buttonPokaz.Name = "buttonPokaz";
            this.buttonPokaz.Size = new System.Drawing.Size(120, 23);
            this.buttonPokaz.TabIndex = 0;
            this.buttonPokaz.Text = "Pokaż wszystko";
            this.buttonPokaz.UseVisualStyleBackColor = true;
            this.buttonPokaz.Click += new System.EventHandler(this.buttonPokaz_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(543, 102);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(140, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(121, 97);
            this.treeView1.TabIndex = 0;
            // 
            // TabSales
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.buttonPokaz);
            this.Controls.Add(this.buttonFiltr);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboFiltr);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.bindingNavigator1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "Sales";
            this.Size = new System.Drawing.Size(931, 622);
            this.Text = "Sprzedaż";
            this.Enter += new System.EventHandler(this.TabSales_Enter);
            this.MouseEnter += new System.EventHandler(this.TabSales_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
