/*
 * Lets the user define a fixed connection to a cash register (speed, serial port, link type,
 * channel, and modem or LAN details), save it and test it. On Load the form is laid out for a
 * direct link, and if a register pid was passed, that register's saved link is loaded into the
 * controls. Every radio-button change re-runs the layout helpers, which show, hide and resize
 * panels for the chosen link type. The connect button calls sprawdzPolaczenie. It saves the
 * settings under a temporary negative pid through zapiszPolaczenie, then asks the register to
 * answer. After that it either registers a new register through a Wizard or updates the matching
 * kasy row, and finally deletes leftover negative-pid link rows. The chengeInCode flag is shared
 * between fillComboTypModemu and the modem-type handler.
 */
namespace MiniMag
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;

	public class ZdefiniowanePol : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelPolWszystko;
		private System.Windows.Forms.Panel panelLANiMODEM;
		private System.Windows.Forms.Panel panelModem;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.RadioButton wybieraniei;
		private System.Windows.Forms.RadioButton wybieraniet;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Panel panelKanal8;
		private System.Windows.Forms.RadioButton k8;
		private System.Windows.Forms.RadioButton k7;
		private System.Windows.Forms.RadioButton k6;
		private System.Windows.Forms.RadioButton k5;
		private System.Windows.Forms.RadioButton k4;
		private System.Windows.Forms.RadioButton k3;
		private System.Windows.Forms.RadioButton k2;
		private System.Windows.Forms.RadioButton k1;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton pol5;
		private System.Windows.Forms.RadioButton pol4;
		private System.Windows.Forms.RadioButton pol3;
		private System.Windows.Forms.RadioButton pol2;
		private System.Windows.Forms.RadioButton pol1;
		private System.Windows.Forms.RadioButton pol0;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton p57600;
		private System.Windows.Forms.RadioButton p19200;
		private System.Windows.Forms.RadioButton p28800;
		private System.Windows.Forms.RadioButton p9600;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button buttonSprawdzPol;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton rb115200;
		private System.Windows.Forms.CheckBox cbSigma;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelLAN;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Panel panelPIN;
		private System.Windows.Forms.TextBox textBoxPIN;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox textBoxHasloMux;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label37;
		public System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label label36;
		public System.Windows.Forms.NumericUpDown numericTsAT;
		private System.Windows.Forms.Label label35;
		public System.Windows.Forms.NumericUpDown numericIret;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox textBoxHaslo;
		private System.Windows.Forms.Label label33;
		/// <summary>
		/// SQLCmd and Columns are handed to FTD.FF.FillGridDB to refill the registers grid. When
		/// SQLCmd is null, every refill and DataGrid.Refresh step in this form is skipped.
		/// </summary>
		private string SQLCmd;
		private string Columns;
		/// <summary>
		/// FTD supplies the database objects (DB and SqlDB), the grid and its filler, which
		/// sprawdzPolaczenie and zdefiniowanePoloczenieKasy use for all reads and writes.
		/// </summary>
		private GridSuport FTD;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// PK stores the link through zapisPolaczeniaKasy and tests it through checkActiveEcr.
		/// </summary>
		private PolaczeniaKas PK = new PolaczeniaKas();
		/// <summary>
		/// This separate DB instance, not FTD.DB, runs only the final delete of negative-pid link
		/// rows in sprawdzPolaczenie.
		/// </summary>
		private DB DB = new DB();
		/// <summary>
		/// Set to true while comboBox2 is being bound, so that comboBox2_SelectedIndexChanged
		/// returns at once.
		/// </summary>
		private bool chengeInCode = false;
		/// <summary>
		/// Pid of the register whose saved link is shown on Load. Any value below 0 skips loading.
		/// </summary>
		private int pidKasyZapisanej = -1;

		/// <summary>
		/// fillComboTypModemu must run after InitializeComponent, because binding comboBox2 raises
		/// the SelectedIndexChanged handler wired there. pidKasyZapisanej is read only later, in
		/// ZdefiniowanePol_Load.
		/// </summary>
		public ZdefiniowanePol(string SQLC, string Colum, GridSuport FT, int pidKasyZapis)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SQLCmd = SQLC;
			Columns = Colum;
			FTD = FT;
			fillComboTypModemu();
			pidKasyZapisanej = pidKasyZapis;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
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
			this.panelPolWszystko = new System.Windows.Forms.Panel();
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
			this.panelLANiMODEM = new System.Windows.Forms.Panel();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.panelModem = new System.Windows.Forms.Panel();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.wybieraniei = new System.Windows.Forms.RadioButton();
			this.wybieraniet = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelLAN = new System.Windows.Forms.Panel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.panelPIN = new System.Windows.Forms.Panel();
			this.textBoxPIN = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.textBoxHasloMux = new System.Windows.Forms.TextBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.label36 = new System.Windows.Forms.Label();
			this.numericTsAT = new System.Windows.Forms.NumericUpDown();
			this.label35 = new System.Windows.Forms.Label();
			this.numericIret = new System.Windows.Forms.NumericUpDown();
			this.label34 = new System.Windows.Forms.Label();
			this.textBoxHaslo = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.pol5 = new System.Windows.Forms.RadioButton();
			this.pol4 = new System.Windows.Forms.RadioButton();
			this.pol3 = new System.Windows.Forms.RadioButton();
			this.pol2 = new System.Windows.Forms.RadioButton();
			this.pol1 = new System.Windows.Forms.RadioButton();
			this.pol0 = new System.Windows.Forms.RadioButton();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.cbSigma = new System.Windows.Forms.CheckBox();
			this.rb115200 = new System.Windows.Forms.RadioButton();
			this.p57600 = new System.Windows.Forms.RadioButton();
			this.p19200 = new System.Windows.Forms.RadioButton();
			this.p28800 = new System.Windows.Forms.RadioButton();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.p9600 = new System.Windows.Forms.RadioButton();
			this.label30 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.buttonSprawdzPol = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.panelPolWszystko.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.panelLANiMODEM.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.panelModem.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelLAN.SuspendLayout();
			this.panelPIN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTsAT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericIret)).BeginInit();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.panel4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPolWszystko
			// 
			this.panelPolWszystko.Controls.Add(this.groupBox8);
			this.panelPolWszystko.Controls.Add(this.panelLANiMODEM);
			this.panelPolWszystko.Controls.Add(this.groupBox7);
			this.panelPolWszystko.Controls.Add(this.groupBox6);
			this.panelPolWszystko.Location = new System.Drawing.Point(20, 56);
			this.panelPolWszystko.Name = "panelPolWszystko";
			this.panelPolWszystko.Size = new System.Drawing.Size(651, 371);
			this.panelPolWszystko.TabIndex = 55;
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
			this.groupBox8.Location = new System.Drawing.Point(503, 20);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(102, 163);
			this.groupBox8.TabIndex = 26;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Kanał";
			// 
			// panelKanal8
			// 
			this.panelKanal8.Location = new System.Drawing.Point(52, 19);
			this.panelKanal8.Name = "panelKanal8";
			this.panelKanal8.Size = new System.Drawing.Size(39, 132);
			this.panelKanal8.TabIndex = 25;
			// 
			// k4
			// 
			this.k4.AutoSize = true;
			this.k4.Location = new System.Drawing.Point(15, 127);
			this.k4.Name = "k4";
			this.k4.Size = new System.Drawing.Size(31, 17);
			this.k4.TabIndex = 20;
			this.k4.Text = "4";
			this.k4.UseVisualStyleBackColor = true;
			// 
			// k3
			// 
			this.k3.AutoSize = true;
			this.k3.Location = new System.Drawing.Point(15, 91);
			this.k3.Name = "k3";
			this.k3.Size = new System.Drawing.Size(31, 17);
			this.k3.TabIndex = 19;
			this.k3.Text = "3";
			this.k3.UseVisualStyleBackColor = true;
			// 
			// k2
			// 
			this.k2.AutoSize = true;
			this.k2.Location = new System.Drawing.Point(15, 55);
			this.k2.Name = "k2";
			this.k2.Size = new System.Drawing.Size(31, 17);
			this.k2.TabIndex = 18;
			this.k2.Text = "2";
			this.k2.UseVisualStyleBackColor = true;
			// 
			// k1
			// 
			this.k1.AutoSize = true;
			this.k1.Checked = true;
			this.k1.Location = new System.Drawing.Point(15, 19);
			this.k1.Name = "k1";
			this.k1.Size = new System.Drawing.Size(31, 17);
			this.k1.TabIndex = 17;
			this.k1.TabStop = true;
			this.k1.Text = "1";
			this.k1.UseVisualStyleBackColor = true;
			// 
			// k8
			// 
			this.k8.AutoSize = true;
			this.k8.Location = new System.Drawing.Point(60, 127);
			this.k8.Name = "k8";
			this.k8.Size = new System.Drawing.Size(31, 17);
			this.k8.TabIndex = 24;
			this.k8.TabStop = true;
			this.k8.Text = "8";
			this.k8.UseVisualStyleBackColor = true;
			// 
			// k7
			// 
			this.k7.AutoSize = true;
			this.k7.Location = new System.Drawing.Point(60, 91);
			this.k7.Name = "k7";
			this.k7.Size = new System.Drawing.Size(31, 17);
			this.k7.TabIndex = 23;
			this.k7.TabStop = true;
			this.k7.Text = "7";
			this.k7.UseVisualStyleBackColor = true;
			// 
			// k6
			// 
			this.k6.AutoSize = true;
			this.k6.Location = new System.Drawing.Point(60, 55);
			this.k6.Name = "k6";
			this.k6.Size = new System.Drawing.Size(31, 17);
			this.k6.TabIndex = 22;
			this.k6.TabStop = true;
			this.k6.Text = "6";
			this.k6.UseVisualStyleBackColor = true;
			// 
			// k5
			// 
			this.k5.AutoSize = true;
			this.k5.Location = new System.Drawing.Point(60, 19);
			this.k5.Name = "k5";
			this.k5.Size = new System.Drawing.Size(31, 17);
			this.k5.TabIndex = 21;
			this.k5.TabStop = true;
			this.k5.Text = "5";
			this.k5.UseVisualStyleBackColor = true;
			// 
			// panelLANiMODEM
			// 
			this.panelLANiMODEM.BackColor = System.Drawing.Color.Transparent;
			this.panelLANiMODEM.Controls.Add(this.groupBox10);
			this.panelLANiMODEM.Location = new System.Drawing.Point(2, 189);
			this.panelLANiMODEM.Name = "panelLANiMODEM";
			this.panelLANiMODEM.Size = new System.Drawing.Size(626, 179);
			this.panelLANiMODEM.TabIndex = 49;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.panelModem);
			this.groupBox10.Controls.Add(this.pictureBox1);
			this.groupBox10.Controls.Add(this.panelLAN);
			this.groupBox10.Controls.Add(this.panelPIN);
			this.groupBox10.Controls.Add(this.textBoxHasloMux);
			this.groupBox10.Controls.Add(this.comboBox2);
			this.groupBox10.Controls.Add(this.label37);
			this.groupBox10.Controls.Add(this.numericUpDown2);
			this.groupBox10.Controls.Add(this.label36);
			this.groupBox10.Controls.Add(this.numericTsAT);
			this.groupBox10.Controls.Add(this.label35);
			this.groupBox10.Controls.Add(this.numericIret);
			this.groupBox10.Controls.Add(this.label34);
			this.groupBox10.Controls.Add(this.textBoxHaslo);
			this.groupBox10.Controls.Add(this.label33);
			this.groupBox10.Location = new System.Drawing.Point(44, 6);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(559, 168);
			this.groupBox10.TabIndex = 46;
			this.groupBox10.TabStop = false;
			// 
			// panelModem
			// 
			this.panelModem.Controls.Add(this.groupBox9);
			this.panelModem.Controls.Add(this.textBox1);
			this.panelModem.Controls.Add(this.label31);
			this.panelModem.Location = new System.Drawing.Point(6, 12);
			this.panelModem.Name = "panelModem";
			this.panelModem.Size = new System.Drawing.Size(559, 59);
			this.panelModem.TabIndex = 32;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.wybieraniei);
			this.groupBox9.Controls.Add(this.wybieraniet);
			this.groupBox9.Location = new System.Drawing.Point(335, 5);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(218, 35);
			this.groupBox9.TabIndex = 31;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Wybieranie";
			// 
			// wybieraniei
			// 
			this.wybieraniei.AutoSize = true;
			this.wybieraniei.Location = new System.Drawing.Point(108, 12);
			this.wybieraniei.Name = "wybieraniei";
			this.wybieraniei.Size = new System.Drawing.Size(75, 17);
			this.wybieraniei.TabIndex = 30;
			this.wybieraniei.Text = "Impulsowe";
			this.wybieraniei.UseVisualStyleBackColor = true;
			// 
			// wybieraniet
			// 
			this.wybieraniet.AutoSize = true;
			this.wybieraniet.Checked = true;
			this.wybieraniet.Location = new System.Drawing.Point(32, 12);
			this.wybieraniet.Name = "wybieraniet";
			this.wybieraniet.Size = new System.Drawing.Size(64, 17);
			this.wybieraniet.TabIndex = 29;
			this.wybieraniet.TabStop = true;
			this.wybieraniet.Text = "Tonowe";
			this.wybieraniet.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(126, 15);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(184, 20);
			this.textBox1.TabIndex = 28;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(15, 18);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(59, 13);
			this.label31.TabIndex = 27;
			this.label31.Text = "Nr telefonu";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::MiniMag.Properties.Resources.question_mark_icon;
			this.pictureBox1.Location = new System.Drawing.Point(258, 77);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 50;
			this.pictureBox1.TabStop = false;
			// 
			// panelLAN
			// 
			this.panelLAN.Controls.Add(this.textBox2);
			this.panelLAN.Controls.Add(this.label32);
			this.panelLAN.Location = new System.Drawing.Point(6, 17);
			this.panelLAN.Name = "panelLAN";
			this.panelLAN.Size = new System.Drawing.Size(534, 40);
			this.panelLAN.TabIndex = 35;
			this.panelLAN.Visible = false;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(126, 10);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(287, 20);
			this.textBox2.TabIndex = 34;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(15, 13);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(69, 13);
			this.label32.TabIndex = 33;
			this.label32.Text = "Adres IP:Port";
			// 
			// panelPIN
			// 
			this.panelPIN.Controls.Add(this.textBoxPIN);
			this.panelPIN.Controls.Add(this.label23);
			this.panelPIN.Location = new System.Drawing.Point(457, 128);
			this.panelPIN.Name = "panelPIN";
			this.panelPIN.Size = new System.Drawing.Size(111, 34);
			this.panelPIN.TabIndex = 51;
			// 
			// textBoxPIN
			// 
			this.textBoxPIN.Location = new System.Drawing.Point(53, 6);
			this.textBoxPIN.MaxLength = 4;
			this.textBoxPIN.Name = "textBoxPIN";
			this.textBoxPIN.Size = new System.Drawing.Size(47, 20);
			this.textBoxPIN.TabIndex = 48;
			this.textBoxPIN.Text = "4321";
			this.textBoxPIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPIN_KeyPress);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(10, 9);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(25, 13);
			this.label23.TabIndex = 47;
			this.label23.Text = "PIN";
			// 
			// textBoxHasloMux
			// 
			this.textBoxHasloMux.Location = new System.Drawing.Point(132, 76);
			this.textBoxHasloMux.Name = "textBoxHasloMux";
			this.textBoxHasloMux.Size = new System.Drawing.Size(120, 20);
			this.textBoxHasloMux.TabIndex = 46;
			this.textBoxHasloMux.Text = "ELZABMUX";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Location = new System.Drawing.Point(132, 133);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(155, 21);
			this.comboBox2.TabIndex = 50;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(21, 136);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(85, 13);
			this.label37.TabIndex = 44;
			this.label37.Text = "Typ modemu PC";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(510, 102);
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
			this.numericUpDown2.Size = new System.Drawing.Size(47, 20);
			this.numericUpDown2.TabIndex = 49;
			this.numericUpDown2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(329, 105);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(163, 13);
			this.label36.TabIndex = 42;
			this.label36.Text = "Timeout komunikacji z modemem";
			// 
			// numericTsAT
			// 
			this.numericTsAT.Location = new System.Drawing.Point(510, 76);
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
			this.numericTsAT.Size = new System.Drawing.Size(47, 20);
			this.numericTsAT.TabIndex = 47;
			this.numericTsAT.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(380, 80);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(112, 13);
			this.label35.TabIndex = 40;
			this.label35.Text = "Timeout sekwencji AT";
			// 
			// numericIret
			// 
			this.numericIret.Location = new System.Drawing.Point(132, 103);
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
			this.numericIret.Size = new System.Drawing.Size(47, 20);
			this.numericIret.TabIndex = 48;
			this.numericIret.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(21, 106);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(83, 13);
			this.label34.TabIndex = 38;
			this.label34.Text = "Ilość retransmisji";
			// 
			// textBoxHaslo
			// 
			this.textBoxHaslo.Location = new System.Drawing.Point(132, 76);
			this.textBoxHaslo.Name = "textBoxHaslo";
			this.textBoxHaslo.Size = new System.Drawing.Size(120, 20);
			this.textBoxHaslo.TabIndex = 37;
			this.textBoxHaslo.Text = "ELZABMOD";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(21, 78);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(89, 13);
			this.label33.TabIndex = 36;
			this.label33.Text = "Hasło autoryzacji";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.pol5);
			this.groupBox7.Controls.Add(this.pol4);
			this.groupBox7.Controls.Add(this.pol3);
			this.groupBox7.Controls.Add(this.pol2);
			this.groupBox7.Controls.Add(this.pol1);
			this.groupBox7.Controls.Add(this.pol0);
			this.groupBox7.Location = new System.Drawing.Point(220, 20);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(286, 163);
			this.groupBox7.TabIndex = 16;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Połączenie";
			// 
			// pol5
			// 
			this.pol5.AutoSize = true;
			this.pol5.Location = new System.Drawing.Point(19, 134);
			this.pol5.Name = "pol5";
			this.pol5.Size = new System.Drawing.Size(46, 17);
			this.pol5.TabIndex = 15;
			this.pol5.Text = "LAN";
			this.pol5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pol5.UseVisualStyleBackColor = true;
			this.pol5.CheckedChanged += new System.EventHandler(this.pol5_CheckedChanged);
			// 
			// pol4
			// 
			this.pol4.AutoSize = true;
			this.pol4.Location = new System.Drawing.Point(19, 111);
			this.pol4.Name = "pol4";
			this.pol4.Size = new System.Drawing.Size(140, 17);
			this.pol4.TabIndex = 14;
			this.pol4.Text = "Multiplekser 8-kanałowy";
			this.pol4.UseVisualStyleBackColor = true;
			this.pol4.CheckedChanged += new System.EventHandler(this.pol4_CheckedChanged);
			// 
			// pol3
			// 
			this.pol3.AutoSize = true;
			this.pol3.Location = new System.Drawing.Point(19, 88);
			this.pol3.Name = "pol3";
			this.pol3.Size = new System.Drawing.Size(153, 17);
			this.pol3.TabIndex = 13;
			this.pol3.Text = "Przełącznik multiplekserów";
			this.pol3.UseVisualStyleBackColor = true;
			this.pol3.CheckedChanged += new System.EventHandler(this.pol3_CheckedChanged);
			// 
			// pol2
			// 
			this.pol2.AutoSize = true;
			this.pol2.Location = new System.Drawing.Point(19, 65);
			this.pol2.Name = "pol2";
			this.pol2.Size = new System.Drawing.Size(60, 17);
			this.pol2.TabIndex = 12;
			this.pol2.Text = "Modem";
			this.pol2.UseVisualStyleBackColor = true;
			this.pol2.CheckedChanged += new System.EventHandler(this.pol2_CheckedChanged);
			// 
			// pol1
			// 
			this.pol1.AutoSize = true;
			this.pol1.Location = new System.Drawing.Point(19, 42);
			this.pol1.Name = "pol1";
			this.pol1.Size = new System.Drawing.Size(140, 17);
			this.pol1.TabIndex = 11;
			this.pol1.Text = "Multiplekser 4-kanałowy";
			this.pol1.UseVisualStyleBackColor = true;
			this.pol1.CheckedChanged += new System.EventHandler(this.pol1_CheckedChanged);
			// 
			// pol0
			// 
			this.pol0.AutoSize = true;
			this.pol0.Checked = true;
			this.pol0.Location = new System.Drawing.Point(19, 19);
			this.pol0.Name = "pol0";
			this.pol0.Size = new System.Drawing.Size(89, 17);
			this.pol0.TabIndex = 10;
			this.pol0.TabStop = true;
			this.pol0.Text = "Bezpośrednie";
			this.pol0.UseVisualStyleBackColor = true;
			this.pol0.CheckedChanged += new System.EventHandler(this.pol0_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cbSigma);
			this.groupBox6.Controls.Add(this.rb115200);
			this.groupBox6.Controls.Add(this.p57600);
			this.groupBox6.Controls.Add(this.p19200);
			this.groupBox6.Controls.Add(this.p28800);
			this.groupBox6.Controls.Add(this.numericUpDown1);
			this.groupBox6.Controls.Add(this.p9600);
			this.groupBox6.Controls.Add(this.label30);
			this.groupBox6.Location = new System.Drawing.Point(46, 20);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(156, 163);
			this.groupBox6.TabIndex = 9;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Szybkość transmisji";
			// 
			// cbSigma
			// 
			this.cbSigma.AutoSize = true;
			this.cbSigma.Location = new System.Drawing.Point(14, 19);
			this.cbSigma.Name = "cbSigma";
			this.cbSigma.Size = new System.Drawing.Size(130, 17);
			this.cbSigma.TabIndex = 50;
			this.cbSigma.Text = "Kasa Sigma lub online";
			this.cbSigma.UseVisualStyleBackColor = true;
			// 
			// rb115200
			// 
			this.rb115200.AutoSize = true;
			this.rb115200.Location = new System.Drawing.Point(14, 134);
			this.rb115200.Name = "rb115200";
			this.rb115200.Size = new System.Drawing.Size(61, 17);
			this.rb115200.TabIndex = 9;
			this.rb115200.Text = "115200";
			this.rb115200.UseVisualStyleBackColor = true;
			// 
			// p57600
			// 
			this.p57600.AutoSize = true;
			this.p57600.Location = new System.Drawing.Point(91, 111);
			this.p57600.Name = "p57600";
			this.p57600.Size = new System.Drawing.Size(55, 17);
			this.p57600.TabIndex = 8;
			this.p57600.Text = "57600";
			this.p57600.UseVisualStyleBackColor = true;
			this.p57600.CheckedChanged += new System.EventHandler(this.p57600_CheckedChanged);
			// 
			// p19200
			// 
			this.p19200.AutoSize = true;
			this.p19200.Location = new System.Drawing.Point(14, 111);
			this.p19200.Name = "p19200";
			this.p19200.Size = new System.Drawing.Size(55, 17);
			this.p19200.TabIndex = 7;
			this.p19200.Text = "19200";
			this.p19200.UseVisualStyleBackColor = true;
			// 
			// p28800
			// 
			this.p28800.AutoSize = true;
			this.p28800.Location = new System.Drawing.Point(91, 88);
			this.p28800.Name = "p28800";
			this.p28800.Size = new System.Drawing.Size(55, 17);
			this.p28800.TabIndex = 6;
			this.p28800.Text = "28800";
			this.p28800.UseVisualStyleBackColor = true;
			this.p28800.CheckedChanged += new System.EventHandler(this.p28800_CheckedChanged);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(105, 44);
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
			this.numericUpDown1.Size = new System.Drawing.Size(41, 20);
			this.numericUpDown1.TabIndex = 4;
			this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// p9600
			// 
			this.p9600.AutoSize = true;
			this.p9600.Checked = true;
			this.p9600.Location = new System.Drawing.Point(14, 88);
			this.p9600.Name = "p9600";
			this.p9600.Size = new System.Drawing.Size(49, 17);
			this.p9600.TabIndex = 5;
			this.p9600.TabStop = true;
			this.p9600.Text = "9600";
			this.p9600.UseVisualStyleBackColor = true;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(11, 46);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(79, 13);
			this.label30.TabIndex = 0;
			this.label30.Text = "Port szeregowy";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.buttonSprawdzPol);
			this.panel4.Location = new System.Drawing.Point(0, 448);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(696, 33);
			this.panel4.TabIndex = 53;
			// 
			// buttonSprawdzPol
			// 
			this.buttonSprawdzPol.Location = new System.Drawing.Point(296, 5);
			this.buttonSprawdzPol.Name = "buttonSprawdzPol";
			this.buttonSprawdzPol.Size = new System.Drawing.Size(118, 23);
			this.buttonSprawdzPol.TabIndex = 55;
			this.buttonSprawdzPol.Text = "Połącz z kasą";
			this.buttonSprawdzPol.UseVisualStyleBackColor = true;
			this.buttonSprawdzPol.Click += new System.EventHandler(this.buttonSprawdzPol_Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.radioButton2);
			this.groupBox5.Controls.Add(this.radioButton1);
			this.groupBox5.Enabled = false;
			this.groupBox5.Location = new System.Drawing.Point(66, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(460, 40);
			this.groupBox5.TabIndex = 54;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Typ połączenia";
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(232, 14);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(144, 17);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "Połączenie zdefiniowane";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(85, 14);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(88, 17);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Autodetekcja";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// ZdefiniowanePol
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(705, 498);
			this.Controls.Add(this.panelPolWszystko);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.groupBox5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::MiniMag.Properties.Resources.valnolia;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(711, 527);
			this.Name = "ZdefiniowanePol";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nowe połączenie zdefiniowane";
			this.Load += new System.EventHandler(this.ZdefiniowanePol_Load);
			this.panelPolWszystko.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.panelLANiMODEM.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.panelModem.ResumeLayout(false);
			this.panelModem.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelLAN.ResumeLayout(false);
			this.panelLAN.PerformLayout();
			this.panelPIN.ResumeLayout(false);
			this.panelPIN.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTsAT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericIret)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.panel4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Zdarzenie
		/// <summary>
		/// CheckedChanged fires both when p28800 becomes checked and when it is cleared.
		/// transmisja28800 acts only when it is checked together with pol2. The speed check runs
		/// first, because it may switch the link to pol0 before the layout is rebuilt.
		/// </summary>
		private void p28800_CheckedChanged(object sender, System.EventArgs e)
		{
			transmisja28800();
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
		}
		/// <summary>
		/// Same sequence as the 28800 handler, with the 57600 b/s rule.
		/// </summary>
		private void p57600_CheckedChanged(object sender, System.EventArgs e)
		{
			transmisja57600();
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
		}
		/// <summary>
		/// The pol handlers differ only in the y position of the button bar and in whether
		/// zmianarozmiaruboxa runs. They each fire for the button being checked and for the one
		/// being cleared.
		/// </summary>
		private void pol0_CheckedChanged(object sender, System.EventArgs e)
		{
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			// A y of 270 places panel4 under the short layout. The modem and LAN handlers use 440,
			// below the taller panel.
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 270);
		}
		private void pol1_CheckedChanged(object sender, System.EventArgs e)
		{
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			zmianarozmiaruboxa();
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 270);
		}
		private void pol2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both speed checks run here, because choosing the modem may clash with a speed that
			// was picked earlier.
			transmisja28800();
			transmisja57600();
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			zmianarozmiaruboxa();
			// 440 keeps the connect button below panelLANiMODEM, which this handler's call to
			// ViewOfPanelLANiMODEM makes visible.
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 440);
		}
		private void pol3_CheckedChanged(object sender, System.EventArgs e)
		{
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			zmianarozmiaruboxa();
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 270);
		}
		private void pol4_CheckedChanged(object sender, System.EventArgs e)
		{
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			zmianarozmiaruboxa();
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 270);
		}
		private void pol5_CheckedChanged(object sender, System.EventArgs e)
		{
			viewOfPanelKanal();
			ViewOfPanelLANiMODEM();
			viewOfPort();
			zmianarozmiaruboxa();
			panel4.Location = new System.Drawing.Point(panel4.Location.X, 440);
		}

		/// <summary>
		/// The static PolaczeniaKas.nrKasy is set to 1 before every attempt, ahead of the save and
		/// test in sprawdzPolaczenie.
		/// </summary>
		private void buttonSprawdzPol_Click(object sender, System.EventArgs e)
		{
			/*
			* Metoda obs³uguje przycisk "Po³¹cz z kas¹".
			* Jeœli po³¹czenie zosta³o stwierdzone metoda zamknie okno. W przeciwnym wypadku
			* okno pozostanie aktywne.
			*/
			PolaczeniaKas.nrKasy = 1;
			// The dialog closes only when a positive register pid comes back; on failure it stays
			// open for another attempt.
			if (sprawdzPolaczenie() > 0)
				Close();
		}
		#endregion

		#region Metody

		#region Po³¹czenie z kas¹
		/*
		 * Metoda zwraca pid kasy w przypadku gdy po³¹czenie zosta³o stwierdzone.
		 */
		private int sprawdzPolaczenie()
		{
			// The link is first saved under a temporary negative pid (-5), because the register's
			// real pid is not known yet. Later steps either move these rows to the real pid or
			// delete them (see the cleanup with "pid_kasy < 0").
			int pidKasy = -5;
			// When the save fails, -1 is returned before any query or driver call.
			if (!zapiszPolaczenie(pidKasy)) 
				return -1;


			// pidKasyTo holds the pid that is finally returned. It stays -5 unless the wizard or
			// the existing-register branch replaces it. The caller closes the dialog only on a
			// positive value.
			int pidKasyTo = pidKasy;

			// The grid is refilled before the Ecr object is built from FTD, so the Ecr works with
			// the current list of registers.
			if (SQLCmd != null)
				FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
			Ecr tmpEcr = new Ecr(FTD);
			if (SQLCmd != null)
				FTD.DataGrid.Refresh();

			Tools T = new Tools() ;	//tools

			// Port and speed are read back from the rows just saved under the temporary pid rather
			// than from the controls, so later steps use exactly what was stored.
			int port = Convert.ToInt32(FTD.DB.GetValueSQL("select port from polaczenia_kas where pid_kasy=" + pidKasy));
			int boud = Convert.ToInt32(FTD.DB.GetValueSQL("select szybkosc from polaczenia_kas where pid_kasy=" + pidKasy));
			DataTable dts = null;

			// The driver result comes back in dts only when checkActiveEcr returns 0. Any other
			// value sends control to the else branch, so nothing below may read dts when the
			// register did not answer.
			if (PK.checkActiveEcr(pidKasy,pol2.Checked, ref dts, false, cbSigma.Checked) == 0)
			{
				#region kod p1

				// HE is used only in the existing-register branch, to check for and send a pending
				// update.
				HandleEcr HE = new HandleEcr();
				// Only the last row of the driver result is used; it describes the detected
				// register.
				int num = dts.Rows.Count - 1;
				// The stored port and speed, plus the active flag, are written into the detected
				// row so that the wizard and the Tools calls see them.
				dts.Rows[num]["nr_com"] = port;
				dts.Rows[num]["boud"] = boud;
				dts.Rows[num]["aktywna"] = true;

				//jezeli nie znajidzie numeru fiskalnego w bazie to true

				object nr_fisk = FTD.SqlDB.LinkToDB("select nr_fiskalny from kasy where nr_fiskalny = '" + tekstSql(dts.Rows[num]["nr_fiskalny"]) + "'");
				// No register with this fiscal number exists yet, so this branch registers a new
				// one through the wizard. The else branch updates the existing record instead.
				if (nr_fisk == null)
				{
					// A null NIP from MakeNIP, or a failed IsNIPOk check just below, ends the
					// attempt with -1 before the wizard opens.
					string _nip = T.MakeNIP(tmpEcr, dts.Rows[num], pidKasy);
					if (_nip == null)
						return -1;
					dts.Rows[num]["nip"] = _nip;
					if (!T.IsNIPOk(dts.Rows[num]))
						return -1;
					// The row passed to the wizard marks the new register with inicjalizacja true
					// and modul_fiskalny false.
					dts.Rows[num]["inicjalizacja"] = true;
					dts.Rows[num]["modul_fiskalny"] = false;
					T.SetFreeFiscalRec(dts.Rows[num], tmpEcr, pidKasy);

					// Operator precedence groups this test as (mini and not online) or "telnelix k10"
					// or (model without "sklep"). Any model lacking "sklep" therefore gets
					// counters enabled.
					if (dts.Rows[num]["model"].ToString().ToLower().IndexOf("mini") >= 0
						&& !dts.Rows[num]["model"].ToString().ToLower().Contains("online")
						|| dts.Rows[num]["model"].ToString().ToLower() == "telnelix k10"
						|| !dts.Rows[num]["model"].ToString().ToLower().Contains("sklep"))
						dts.Rows[num]["liczniki"] = true;
					else
						dts.Rows[num]["liczniki"] = false;

					// A fiscal number starting with "CCA" always turns counters off, even when the
					// model test above turned them on. The check expects at least three characters
					// after trimming.
					if (dts.Rows[num]["nr_fiskalny"].ToString().Trim().Substring(0, 3) == "CCA")
						dts.Rows[num]["liczniki"] = false;

					// The wizard receives the whole driver table, the index of the row to use and
					// the temporary pid. ShowDialog blocks until it closes.
					Wizard wiz = new Wizard(FTD, dts, num, pidKasy);
					wiz.ShowDialog();
					// The wizard's m_pid is the new register's pid. A value of 0 or less means
					// nothing was saved, and the config-bit and time steps below are skipped.
					pidKasyTo = wiz.m_pid;

					// Configuration bits are handled only when the global m_config switch is on
					// and the wizard actually saved a register.
					if (MainForm.MForm.m_config && wiz.m_pid > 0)
					{
						// All conditions are joined by &&. The bits are read only for a model
						// outside the listed names and texts whose fiscal number starts with
						// "CCA". Every other model goes straight to WriteConfigBit.
						if (dts.Rows[num]["model"].ToString().ToLower() != "mini"
							&& dts.Rows[num]["model"].ToString().ToLower() != "telnelix sigma"
							&& dts.Rows[num]["model"].ToString().ToLower() != "telnelix k10"
							&& !dts.Rows[num]["model"].ToString().ToLower().Contains("online")
							&& !dts.Rows[num]["model"].ToString().ToLower().Contains("sklep")
							&& dts.Rows[num]["nr_fiskalny"].ToString().Trim().Substring(0,3) == "CCA")
						{
							DataTable dtsResultRS = null;
							string errorLegend;
							int errorCode;
							// An errorCode above 0 means the driver call failed, and the result
							// table is not read. Otherwise the bit values sit in the "bit" column,
							// one row per bit.
							dtsResultRS = tmpEcr.RunDriver(dtsResultRS, "obajty", 'O', pidKasy, out errorLegend, out errorCode, 0, 0, (int)dts.Rows[num]["nr_kasy"], true);
							if (errorCode > 0)
							{
								MessageBox.Show("Błąd odczytu bitów konfiguracji kasy. Powtórz połączenie.", Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								// Reading the bits failed after the wizard had already saved the
								// register, so both the register row and its link rows are
								// removed. This keeps a half-registered register out of the
								// database.
								FTD.SqlDB.LinkToDB("delete kasy where pid=" + wiz.m_pid);
								FTD.SqlDB.LinkToDB("delete polaczenia_kas where pid_kasy=" + wiz.m_pid);
								if (SQLCmd != null)
									FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
								if (SQLCmd != null)
									FTD.DataGrid.Refresh();
								return -1;
							}

							// Row 12 is the thirteenth configuration bit, the same one checked as
							// "bit13" in the preferences. A "0" means the "Program magazynowy"
							// option is off on the register.
							if (dtsResultRS.Rows[12]["bit"].ToString() == "0")
							{
								// Choosing OK continues to WriteConfigBit below. Choosing Cancel
								// removes the register and aborts.
								if (MessageBox.Show("UWAGA: Aby zachować spójność danych między bazą towarową w programie i na kasie, program ustawi opcję \"Program magazynowy\" na TAK i zablokuje bezpośrednią edycję towarów na kasie!\n"
									+ "Od tej chwili edycja towarów będzie możliwa tylko w programie.",
									Properties.Resources.Title + " - autodetekcja",
									MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
								{
									MessageBox.Show("Kasa nie może być zapisana.", Properties.Resources.Title);
									// Declining the warning has to undo the wizard's inserts, as
									// on the read error above.
									FTD.SqlDB.LinkToDB("delete kasy where pid=" + wiz.m_pid);
									FTD.SqlDB.LinkToDB("delete polaczenia_kas where pid_kasy=" + wiz.m_pid);
									if (SQLCmd != null)
										FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
									if (SQLCmd != null)
										FTD.DataGrid.Refresh();
									return -1;
								}
							}
						}

						// This runs both for models whose bits were not read and after the bit
						// check above passed.
						T.WriteConfigBit(dts.Rows[num], tmpEcr, pidKasy);
					}

					// The clock check runs for any saved register, whether or not m_config is set.
					if (wiz.m_pid > 0)
					{
						if (!T.ReadTimeECR(dts.Rows[num], tmpEcr, pidKasy))
						{
							// The register is kept but marked inactive when its clock cannot be
							// read.
							FTD.SqlDB.LinkToDB("update kasy set aktywna='false' where pid=" + wiz.m_pid);
							if (SQLCmd != null)
								FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
							if (SQLCmd != null)
								FTD.DataGrid.Refresh();
						}
						else
						{
							// On a successful clock read, the user is asked to assign a goods
							// database, and a tab for the new register is opened by its pid and
							// name.
							MessageBox.Show("Przypisz bazę towarową do nowej kasy wybierając odczyt bazy towarowej lub inicjalizację.", Properties.Resources.Title + " - autodetekcja");
							MainForm.nodeID ni = new MainForm.nodeID();
							ni.pid = wiz.m_pid;
							ni.nazwa = "kasa";
							MainForm.MForm.CreateTabIfNotExist(ni, dts.Rows[num]["nazwa"].ToString(), true);
						}
					}
				#endregion
				}
				else
				{
					#region kod p2
					// The existing branch loads the full kasy row by the fiscal number found
					// above, and then works on that row instead of the driver row.
					DataRow dtrow = FTD.SqlDB.LinkToDBToDR("select * from kasy where nr_fiskalny='" + tekstSql(nr_fisk) + "'");

					// The current port, speed and register number overwrite the stored ones in
					// dtrow, so the Tools calls below see the link as it is now.
					dtrow["boud"] = boud;
					dtrow["nr_com"] = port;

					num = dts.Rows.Count - 1;
					
					dtrow["nr_kasy"] = dts.Rows[num]["nr_kasy"];
					// The NIP is asked from the register only when the stored one is blank. It is
					// checked in every case.
					if (dtrow["nip"].ToString().Trim() == "")
					{
						string _nip = T.MakeNIP(tmpEcr, dtrow, pidKasy);
						if (_nip == null)
							return -1;
						dtrow["nip"] = _nip;
					}

					//sprawdzenie nip'u
					if (!T.IsNIPOk(dtrow))
						return -1;

					//spawdzenie czasu
					if (!MainForm.MForm._DEV_)
					{
						// When the main form's _DEV_ flag is set, the clock is not read at all.
						if (!T.ReadTimeECR(dtrow, tmpEcr, pidKasy))
							return -1;
					}

					// Because && binds tighter than ||, a "CCA" fiscal number alone is enough to
					// trigger the configuration-bit read, whatever the model.
					if ((dts.Rows[num]["model"].ToString().ToLower() != "mini"
						&& dts.Rows[num]["model"].ToString().ToLower() != "telnelix sigma"
						&& dts.Rows[num]["model"].ToString().ToLower() != "telnelix k10"
						&& !dts.Rows[num]["model"].ToString().ToLower().Contains("online")
						|| dts.Rows[num]["nr_fiskalny"].ToString().Trim().Substring(0, 3) == "CCA")
					)
					{
						DataTable dtsResultRS2 = null;
						string errorLegend2;
						int errorCode2;
						// Same driver call as in the new-register branch. An errorCode above 0
						// aborts without deleting anything, because the register row already
						// existed.
						dtsResultRS2 = tmpEcr.RunDriver(dtsResultRS2, "obajty", 'O', pidKasy, out errorLegend2, out errorCode2, 0, 0, (int)dts.Rows[num]["nr_kasy"], true);
						if (errorCode2 > 0)
						{
							MessageBox.Show("Błąd odczytu bitów konfiguracji kasy. Powtórz połączenie.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							if (SQLCmd != null)
								FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
							if (SQLCmd != null)
								FTD.DataGrid.Refresh();
							return -1;
						}
						// Unlike the new-register branch, no prompt is shown here. A bit of "0" is
						// rejected only through the preference.
						if (dtsResultRS2.Rows[12]["bit"].ToString() == "0")
						{
							// A register with the option off is refused only when the preference
							// bit13 is set.
							if (Preferencje.GetBit("bit13"))
							{
								MessageBox.Show("Kasa ma ustawioną opcję \"Program magazynowy\" na NIE, dlatego "
									+ "miniMAG nie może obsłużyć tej kasy.",
									Properties.Resources.Title);
								return -1;
							}
						}
					}

					//sprawdzenie istnienia innych numerów kasy w tym samym sklepie
					object val = FTD.SqlDB.LinkToDB("select pid from kasy where pid_sklepu="
						+ dtrow["pid_sklepu"]
						+ " and nr_fiskalny <> '" + tekstSql(dts.Rows[num]["nr_fiskalny"])
						+ "' and nr_kasy=" + dts.Rows[num]["nr_kasy"]);

					// A non-null pid means another register in the same shop, with a different
					// fiscal number, already uses this register number. For example, if register
					// AAA is number 2 and the detected register BBB now reports number 2, the
					// lookup finds AAA and the save is refused.
					if (val != null)
					{
						MessageBox.Show("Zmieniono nr kasy! \nW jednym sklepie numery kas muszą być unikalne! \nZmień numery kas(y) i powtórz operację!", Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return -1;
					}

					// The update below reads wolne_rek_fiskalne from dtrow after this call.
					T.SetFreeFiscalRec(dtrow, tmpEcr, pidKasy);
					if (MainForm.MForm.m_config)
						T.WriteConfigBit(dtrow, tmpEcr, pidKasy);

					// Every text value is passed through tekstSql, so that a quote inside it
					// cannot end the SQL literal.
					FTD.DB.SQLCmd("update kasy set nr_com = " + port + ",boud =  " + boud
						+ ",aktywna = 'true', wolne_rek_fiskalne=" + dtrow["wolne_rek_fiskalne"]
						+ ",nip='" + tekstSql(dtrow["nip"])
						+ "',nr_kasy=" + dtrow["nr_kasy"]
						+ " where nr_fiskalny = '" + tekstSql(nr_fisk)
						+ "'");

					//usuniecie i przeniesieni polaczen
					try
					{
						// The existing register keeps its pid. Its old link rows are dropped, and
						// the rows saved under the temporary negative pid are moved to it.
						pidKasyTo = Convert.ToInt32(FTD.DB.GetValueSQL("select pid from kasy where nr_fiskalny = '" + tekstSql(nr_fisk) + "'"));

						// Old link rows are deleted before the temporary rows are moved, so the
						// register ends up with only the newly saved link. If the pid lookup
						// throws, the catch leaves pidKasyTo at -5, and the caller keeps the
						// dialog open.
						FTD.DB.SQLCmd("delete from polaczenia_kas where pid_kasy=" + pidKasyTo);

						FTD.DB.SQLCmd("update polaczenia_kas set pid_kasy=" + pidKasyTo + " where pid_kasy=" + pidKasy);
					}
					catch
					{
					}
					//odswie grid'a
					if (SQLCmd != null)
						FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
					if (SQLCmd != null)
						FTD.DataGrid.Refresh();
					// A pending update is offered only to a register that is already initialised.
					if (!(bool)dtrow["inicjalizacja"])
					{
						//sprawdzanie czy jest log blêdu lub zamêczenia
						if (HE.IsLogEcr((int)dtrow["pid"]))
						{
							if (MessageBox.Show(
								"Kasa nr: " + dtrow["nr_kasy"] + " ma zaległą aktualizację. "
								+ "\nCzy wykonać teraz aktualizację?",
								Properties.Resources.Title + " - autodetekcja",
								MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								// The progress bar value is saved before sending and restored
								// afterwards, because SendArticle and SetProgressBarSettings
								// change it.
								int wartoscPaska = MainForm.MForm.toolProgressBar1.Value;
								// SendArticle works on the register's pid from dtrow. The progress
								// bar is shown and reconfigured afterwards.
								HE.SendArticle((int)dtrow["pid"], true, true, true);
								MainForm.MForm.toolProgressBar1.Visible = true;
								MainForm.MForm.SetProgressBarSettings(8);
								MainForm.MForm.toolProgressBar1.Value = wartoscPaska;
							}
						}
					}
					#endregion
				}
			}
			else
			{
				// The register did not answer, so -1 makes the caller keep the dialog open.
				pidKasyTo = -1;
			}

			// Removes any link rows still under a temporary negative pid. These are left behind
			// when detection failed or a branch returned early before the move.
			DB.SQLCmd("delete from polaczenia_kas where pid_kasy < 0");

			// nrTelParametry returns the text "-1" when there is nothing to report. Any other
			// value opens the Message dialog, and exceptions from it are ignored.
			if (PK.nrTelParametry() != "-1")
			{
				Message komunikat = new Message();
				try
				{
					komunikat.ShowDialog();
				}
				catch { }
			}

			// The tree is refreshed only when control reaches the end of the method. Every early
			// return above skips it.
			MainForm.MForm.RefreshTreeView();

			return pidKasyTo;
		}








		#endregion

		#region Zapisz po³¹czenie 

		/// <summary>
		/// Metoda zapisuje zdefiniowane po³¹czenie kasy
		/// </summary>
		private bool zapiszPolaczenie(int pidKasy)
		{
			// The defaults are 9600 b/s, a direct link (0) and channel 1, used when no other radio
			// button in the group is checked.
			int szyb = 9600;
			// For example, p28800 checked gives szyb = 28800. If none of the four faster buttons
			// is checked, the default 9600 stays.
			if (p19200.Checked)
				szyb = 19200;
			else if (p28800.Checked)
				szyb = 28800;
			else if (p57600.Checked)
				szyb = 57600;
			else if (rb115200.Checked)
				szyb = 115200;
			// The link-type codes 0–5 match pol0–pol5 and must stay in step with the switch in
			// zdefiniowanePoloczenieKasy. 2 is a modem and 5 is a LAN.
			int muxt = 0;
			if (pol1.Checked)
				muxt = 1;
			else if (pol2.Checked)
				muxt = 2;
			else if (pol3.Checked)
				muxt = 3;
			else if (pol4.Checked)
				muxt = 4;
			else if (pol5.Checked)
				muxt = 5;
			// Only one channel button can be checked. viewOfPanelKanal resets a hidden k5–k8
			// choice to k1, so a 4-channel link saves 1–4.
			int kan = 1;
			if (k2.Checked)
				kan = 2;
			else if (k3.Checked)
				kan = 3;
			else if (k4.Checked)
				kan = 4;
			else if (k5.Checked)
				kan = 5;
			else if (k6.Checked)
				kan = 6;
			else if (k7.Checked)
				kan = 7;
			else if (k8.Checked)
				kan = 8;
			// The port comes from numericUpDown1, which the designer limits to 1–99. It is saved
			// even for LAN, where the control is hidden.
			int por = Convert.ToInt32(numericUpDown1.Value);

			string haslo = textBoxHaslo.Text;
			// A LAN link takes its password from textBoxHasloMux. All other types use
			// textBoxHaslo.
			if (muxt == 5)
				haslo = textBoxHasloMux.Text;
			// Phone number and IP address are both read whatever the link type. The loader applies
			// each only for its own type.
			string numerTel = textBox1.Text;
			string ipAdr = textBox2.Text;
			// 'T' stands for tone dialling and 'P' for pulse. The loader reads 'P' back as pulse
			// and treats anything else as tone.
			char wyb = 'P';
			if (wybieraniet.Checked)
				wyb = 'T';

			// Designer ranges are 1–999 for both timeouts and 1–99 for retransmissions, so these
			// conversions cannot go out of those bounds.
			int tsto = Convert.ToInt32(numericUpDown2.Value);
			int ts = Convert.ToInt32(numericTsAT.Value);
			int retran = Convert.ToInt32(numericIret.Value);

			// A PIN that cannot be parsed, such as an empty box, is stored as 0.
			int pinGSM = 0;
			try
			{
				pinGSM = Convert.ToInt32(textBoxPIN.Text);
			} catch { }

			// SelectedValue is the pid column of the bound table, 1 or 2.
			int typMOdem = Convert.ToInt32(comboBox2.SelectedValue);

            // The auto-detect flag is whatever radioButton1 shows. groupBox5 is disabled, so only
            // the form's own code sets it.
            if (PK.zapisPolaczeniaKasy(pidKasy, radioButton1.Checked, szyb, muxt, kan, por, haslo, numerTel, wyb, ts, typMOdem, pinGSM, tsto, retran, ipAdr))
            {
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		private void transmisja28800()
		{
			// A modem cannot run at this speed. Switching to pol0 fires its handler, which
			// rebuilds the layout.
			if (p28800.Checked && pol2.Checked)
			{
				MessageBox.Show("Połączenie modemowe przy szybkości 28800 b/s nie jest możliwe.", Properties.Resources.Title);
				pol0.Checked = true;
			}
		}

		/// <summary>
		/// Same rule as transmisja28800, for 57600 b/s.
		/// </summary>
		private void transmisja57600()
		{
			if (p57600.Checked && pol2.Checked)
			{
				MessageBox.Show("Połączenie modemowe przy szybkości 57600 b/s nie jest możliwe.", Properties.Resources.Title);
				pol0.Checked = true;
			}
		}
		private void ViewOfPanelLANiMODEM()
		{
			/*
			* Metoda ustawia widocznoœæ i rozmiary kontrolki panelLANiMODEM
			* oraz kontrolki paneleModem i panelLAN
			*/
			if (pol2.Checked || pol5.Checked)
			{
				// 370 fits panelLANiMODEM, which starts at y 189 and is 179 high, ending at 368.
				panelPolWszystko.Size = new Size(panelPolWszystko.Size.Width, 370);
				panelLANiMODEM.Visible = true;

				if (pol2.Checked)
				{
					panelLAN.Visible = false;
					// panelModem and panelLAN overlap inside groupBox10, so exactly one is shown.
					// textBoxHaslo and textBoxHasloMux both sit at (132, 76), so visibility
					// decides which password box the user types into.
					panelModem.Visible = true;
					textBoxHaslo.Visible = true;
					textBoxHasloMux.Visible = false;
					pictureBox1.Visible = false;
					label37.Visible = true;
					comboBox2.Visible = true;
					label35.Visible = true;
					numericTsAT.Visible = true;
					// Re-syncs the PIN panel with the current modem type. The LAN branch below
					// always hides that panel.
					comboBox2_SelectedIndexChanged(null, null);
				}
				else if (pol5.Checked)
				{
					panelLAN.Visible = true;
					panelModem.Visible = false;
					textBoxHaslo.Visible = false;
					textBoxHasloMux.Visible = true;
					pictureBox1.Visible = true;
					label37.Visible = false;
					comboBox2.Visible = false;
					label35.Visible = false;
					numericTsAT.Visible = false;
					panelPIN.Visible = false;
				}
			}
			else
			{
				// 190 cuts the panel just below the speed, link and channel boxes, which start at
				// y 20 and are 163 high, ending at 183.
				panelPolWszystko.Size = new Size(panelPolWszystko.Size.Width, 190);
				panelLANiMODEM.Visible = false;
			}
		}

		/// <summary>
		/// The channel box is shown for every link type except the direct one. The final else-if
		/// can match only pol0.
		/// </summary>
		private void viewOfPanelKanal()
		{
			if (pol1.Checked || pol2.Checked || pol3.Checked || pol4.Checked || pol5.Checked)
			{
				groupBox8.Visible = true;
				// The 4-channel mux and the LAN show panelKanal8 over the k5–k8 column, leaving
				// only channels 1–4. A channel above 4 is therefore reset to 1 first, so that no
				// hidden button stays checked.
				if (pol1.Checked || pol5.Checked)
				{
					if (k5.Checked || k6.Checked || k7.Checked || k8.Checked)
						k1.Checked = true;
					panelKanal8.Visible = true;
				}
				else
					panelKanal8.Visible = false;
			}
			else if (pol0.Checked)
				groupBox8.Visible = false;
		}

		/// <summary>
		/// A LAN link has no serial port, so the port label and selector are hidden only for pol5.
		/// </summary>
		private void viewOfPort()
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

		/// <summary>
		/// Two modem types are bound to comboBox2, with pid as the value. Type 2 is the one that
		/// shows the PIN panel.
		/// </summary>
		private void fillComboTypModemu()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("pid", System.Type.GetType("System.Int32"));
			dt.Columns.Add("string", System.Type.GetType("System.String"));

			dt.Rows.Add(1, "PSTN Prolink/Action Tec/GVC400");
			dt.Rows.Add(2, "GSM Siemens");
			// Setting DataSource fires SelectedIndexChanged before ValueMember is set, when
			// SelectedValue is not yet a pid. The flag makes the handler ignore those events.
			this.chengeInCode = true;
			this.comboBox2.DataSource = dt;
			this.comboBox2.DisplayMember = "string";
			this.comboBox2.ValueMember = "pid";
			this.chengeInCode = false;
		}

		private void ZdefiniowanePol_Load(object sender, System.EventArgs e)
		{
			// Checking radioButton2 resets the speed and link type. The pol0 handler then lays the
			// form out for a direct link before any saved settings are loaded over it.
			radioButton2.Checked = true;
			// pol0 is already checked in the designer, so setting it again raises no
			// CheckedChanged. The handler is therefore called directly to lay out the form.
			pol0_CheckedChanged(null, null);
			// A pid of -1 or less means there is no saved link to show. Load errors are ignored,
			// and the form keeps its defaults.
			if (pidKasyZapisanej > -1)
			{
				try
				{
					zdefiniowanePoloczenieKasy(pidKasyZapisanej);
				}
				catch
				{
				}
			}
			// The tooltip is attached to the question-mark icon beside the password box shown for
			// LAN links.
			ToolTip tp = new ToolTip();
			tp.SetToolTip(pictureBox1, "Domyślne hasło dla kasy Delta Max: ELZABMOD, dla K10 puste");
		}

		#region Metody pomocnicze

		/// <summary>
		/// Selecting the defined-connection option resets the speed to 9600 and the link to direct.
		/// Their handlers then rebuild the layout.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton2.Checked)
			{
				p9600.Checked = true;
				pol0.Checked = true;
			}
		}

		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (chengeInCode == true)
				return;
			// Any value other than 2, including 0 from an unset selection, hides the PIN panel.
			if (Convert.ToInt32(comboBox2.SelectedValue) == 2)
				panelPIN.Visible = true;
			else
				panelPIN.Visible = false;
		}

		private void textBoxPIN_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Tylko cyfry
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
			{
				// Setting Handled drops the keystroke. Digits and backspace (code 8) pass, and
				// textBoxPIN's MaxLength of 4 limits the length.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Metoda wyœwietla zdefinowane po³¹czenie kasy
		/// </summary>
		/// <param name="pid_kasy"></param>
		private void zdefiniowanePoloczenieKasy(int pid_kasy)
		{
			// One row per register pid is expected. Only row 0 is read.
			DataTable dt = FTD.DB.GetDTFromDB("select auto_detect, port, szybkosc, muxt, kanal, timeout, timeout_at, wybieranie,nr_tel,haslo,retransmisja, ip, typ_modem, pin_gsm from polaczenia_kas where pid_kasy=" + pid_kasy);
			// Auto-detect is selected when no row exists or the saved link is marked as
			// auto-detect.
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
				return;
			}
			else
			{
				radioButton1.Checked = false;
				radioButton2.Checked = true;


				// These Convert calls are outside any try, so a NULL speed or type throws here.
				// The Load handler's catch then leaves the form as it was.
				int szyb = Convert.ToInt32(dt.Rows[0]["szybkosc"]);
				int muxt = Convert.ToInt32(dt.Rows[0]["muxt"]);

				// The speed is set before the link type. Because pol2 is not yet checked at that
				// point, the speed handlers do not reject a modem speed. The pol2 handler then
				// re-checks the speed after the link type is set.
				switch (szyb)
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
					case 115200:
						rb115200.Checked = true;
						break;
					// A speed not in the list falls back to 9600.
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

				// A LAN link has no serial port, so the stored port is not applied.
				if (muxt != 5)
				{
					try
					{
						int por = Convert.ToInt32(dt.Rows[0]["port"]);
						// A stored port outside 1–99 makes NumericUpDown.Value throw
						// ArgumentOutOfRangeException. The catch keeps the previous value.
						numericUpDown1.Value = por;
					}
					catch
					{
					}
				}

				#region Mux4

				// A direct link has no channel, so its stored kanal is ignored.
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
					catch
					{
					}
				}
				#endregion

				#region Modem lub LAN
			
				// All four values share one try. For example, if timeout is NULL, the conversion
				// throws first, so retransmisja and haslo are not applied, and haslo stays empty.
				if (muxt ==2 || muxt == 5)
				{
					string haslo = "";
					try
					{
						int tsto = Convert.ToInt32(dt.Rows[0]["timeout"]);
						int retransmisja = Convert.ToInt32(dt.Rows[0]["retransmisja"]);
						haslo = Convert.ToString(dt.Rows[0]["haslo"]);
						numericIret.Value = retransmisja;
						numericUpDown2.Value = tsto;
					}
					catch
					{
					}
					if (muxt == 2)
					{
						try
						{
							int ts = Convert.ToInt32(dt.Rows[0]["timeout_at"]);
							// The wybieranie column holds the 'T' or 'P' written by
							// zapiszPolaczenie. Anything other than 'P' selects tone.
							char wyb = Convert.ToChar(dt.Rows[0]["wybieranie"]);
							string nr_tel = Convert.ToString(dt.Rows[0]["nr_tel"]);
							textBoxHaslo.Text = haslo;
							textBox1.Text = nr_tel;
							numericTsAT.Value = ts;
							if (wyb == 'P')
								wybieraniei.Checked = true;
							else
								wybieraniet.Checked = true;

							int tmo = Convert.ToInt32(dt.Rows[0]["typ_modem"]);
							// Setting SelectedValue raises SelectedIndexChanged, which shows the
							// PIN panel for type 2 (GSM).
							this.comboBox2.SelectedValue = tmo;
							// The stored PIN is shown only for type 2. Other types keep the
							// designer default.
							if(tmo == 2)
							{
								int pin = Convert.ToInt32(dt.Rows[0]["pin_gsm"]);
								this.textBoxPIN.Text = pin.ToString();
							}
						}
						catch
						{
						}
					}
					else
					{
						// For LAN, the shared password goes into the LAN password box, and the
						// address into textBox2.
						textBoxHasloMux.Text = haslo;
						string ip = Convert.ToString(dt.Rows[0]["ip"]);
						textBox2.Text = ip;
					}
				}
				#endregion
			}
		}

		private static string tekstSql(object wartosc)
		{
			// Doubles single quotes so that a value can sit inside an SQL string literal, for
			// example O'B becomes O''B.
			return Convert.ToString(wartosc).Replace("'", "''");
		}

		/// <summary>
		/// Widens groupBox5 for the wider layouts and shifts both buttons by about half the extra
		/// width to keep them centred. For example, 460 to 508 adds 48 px and moves each button 24
		/// px, and 460 to 559 adds 99 px and moves each 49 px.
		/// </summary>
		private void zmianarozmiaruboxa()
		{
			if (pol0.Checked)
			{
				groupBox5.Size = new Size(460, 40);
				radioButton1.Location = new System.Drawing.Point(85, 14);
				radioButton2.Location = new System.Drawing.Point(232, 14);
			}
			else if (pol1.Checked || pol5.Checked)
			{
				groupBox5.Size = new Size(508, 40);
				radioButton1.Location = new System.Drawing.Point(109, 14);
				radioButton2.Location = new System.Drawing.Point(256, 14);
			}
			else
			{
				groupBox5.Size = new Size(559, 40);
				radioButton1.Location = new System.Drawing.Point(134, 14);
				radioButton2.Location = new System.Drawing.Point(281, 14);
			}

			// For 4-channel links the channel box is narrowed to a single column (51 px instead of
			// 102).
			if (pol1.Checked || pol5.Checked)
			{
				groupBox8.Size = new Size(51, 163);
			}
			else
			{
				groupBox8.Size = new Size(102, 163);
			}
		}



		#endregion

	}
}
	#endregion
