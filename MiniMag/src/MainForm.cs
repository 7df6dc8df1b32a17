using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Threading;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml.Serialization;
using CrystalDecisions.Shared;
using TabControlExtended;
using Excel = Microsoft.Office.Interop.Excel;
using System.ServiceProcess;
using System.Management;

namespace MiniMag
{
    public partial class MainForm : Form
    {
        #region Windows Form Designer generated code

        ///// <summary>
        ///// Required method for Designer support - do not modify
        ///// the contents of this method with the code editor.
        ///// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.contextMenuKasa = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autodetekcjaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizujBazePLUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizujWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.odczyujBazęPLUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saąToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odczytSprzedażyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.udczytajBazęTowarowąToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńBazęTowarowąToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przypiszBazęTowarowąToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inicjalizujBazęTowarowąToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.komunikacjalStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.autodetekcjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportZPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.opcjeAutodetekcjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zakończToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.widokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sklepyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bazyTowaroweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kasyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualnościToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bazaTowarowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.naprawianieBazyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czyszczenieSprzedażyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czyszczenieBazyDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrzeliczStany = new System.Windows.Forms.ToolStripMenuItem();
            this.definiowanieKasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.backupBazyDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.definujFiltrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.poleceniaSQLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.eksportPlikuJPKVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprzedażToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utargDziennyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utargMiesęcznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestselleryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.towaryNiechodliweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.średniKoszykToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.średniKoszykMiesięcznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dziennaIlośćKupujacychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miesięcznaIlośćKupujacychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprzedażsumarycznaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marżaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.raportAlkoholowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przegladToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejestrVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wystwFakturęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturaParagonStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuFakKorekta = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripIloscowaKor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCenaKor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripVatKor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.kontrachenciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magazynToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listaMagazynówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bilansOtwarciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przyjęciaZewnętrzneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wydanieZewnętrzneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przesunięciaMiędzymagazynoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zwrotyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.przychódWewnętrznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.zamowieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spisZNaturyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.rejestrZakupuFakturJPKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moduToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Serwer_SQLtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontaUrzytkownikówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmianaHaslaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.połączeniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odczytSprzedażyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.zdefiniowaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autodetekcjaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.stanOstatniegoOdczytuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.harmonogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ączeńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zebex9000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejestracjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licencjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmianaStawekVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.test2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusL1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.t1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.t2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zwińToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rozwińWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuSklep = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuBaza = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edytujToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.usunToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuRaport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pokażToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drukujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportXlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitModemIHarm = new System.Windows.Forms.SplitContainer();
            this.panelModem = new System.Windows.Forms.Panel();
            this.labelNrTel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new TabControlEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.contextTabControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zamknijZakładkęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamknijWszystkieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamknijWszystkieToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog11 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerINTE = new System.Windows.Forms.Timer(this.components);
            this.timerListaOdczytow = new System.Windows.Forms.Timer(this.components);
            this.timerRobOdczyt = new System.Windows.Forms.Timer(this.components);
            this.timerShowHidePanel = new System.Windows.Forms.Timer(this.components);
            this.tmSprawdzarki = new System.Windows.Forms.Timer(this.components);
            this.contextMenuKasa.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextTree.SuspendLayout();
            this.contextMenuSklep.SuspendLayout();
            this.contextMenuBaza.SuspendLayout();
            this.contextMenuRaport.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitModemIHarm.Panel1.SuspendLayout();
            this.splitModemIHarm.Panel2.SuspendLayout();
            this.splitModemIHarm.SuspendLayout();
            this.panelModem.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.contextTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuKasa
            // 
            this.contextMenuKasa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autodetekcjaToolStripMenuItem1,
            this.aktualizujBazePLUToolStripMenuItem,
            this.aktualizujWszystkoToolStripMenuItem,
            this.toolStripSeparator8,
            this.odczyujBazęPLUToolStripMenuItem,
            this.saąToolStripMenuItem,
            this.odczytSprzedażyToolStripMenuItem,
            this.toolStripSeparator9,
            this.udczytajBazęTowarowąToolStripMenuItem,
            this.usuńBazęTowarowąToolStripMenuItem,
            this.przypiszBazęTowarowąToolStripMenuItem,
            this.inicjalizujBazęTowarowąToolStripMenuItem});
            this.contextMenuKasa.Name = "contextMenuStrip1";
            this.contextMenuKasa.Size = new System.Drawing.Size(209, 236);
            this.contextMenuKasa.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // autodetekcjaToolStripMenuItem1
            // 
            this.autodetekcjaToolStripMenuItem1.Name = "autodetekcjaToolStripMenuItem1";
            this.autodetekcjaToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
            this.autodetekcjaToolStripMenuItem1.Text = "Autodetekcja";
            this.autodetekcjaToolStripMenuItem1.Click += new System.EventHandler(this.autodetekcjaToolStripMenuItem1_Click);
            // 
            // aktualizujBazePLUToolStripMenuItem
            // 
            this.aktualizujBazePLUToolStripMenuItem.Name = "aktualizujBazePLUToolStripMenuItem";
            this.aktualizujBazePLUToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.aktualizujBazePLUToolStripMenuItem.Text = "Edytuj";
            this.aktualizujBazePLUToolStripMenuItem.Click += new System.EventHandler(this.aktualizujBazePLUToolStripMenuItem_Click);
            // 
            // aktualizujWszystkoToolStripMenuItem
            // 
            this.aktualizujWszystkoToolStripMenuItem.Name = "aktualizujWszystkoToolStripMenuItem";
            this.aktualizujWszystkoToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.aktualizujWszystkoToolStripMenuItem.Text = "Usun";
            this.aktualizujWszystkoToolStripMenuItem.Visible = false;
            this.aktualizujWszystkoToolStripMenuItem.Click += new System.EventHandler(this.aktualizujWszystkoToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(205, 6);
            // 
            // odczyujBazęPLUToolStripMenuItem
            // 
            this.odczyujBazęPLUToolStripMenuItem.Name = "odczyujBazęPLUToolStripMenuItem";
            this.odczyujBazęPLUToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.odczyujBazęPLUToolStripMenuItem.Text = "Aktualizuj bazę towarową";
            this.odczyujBazęPLUToolStripMenuItem.Visible = false;
            this.odczyujBazęPLUToolStripMenuItem.Click += new System.EventHandler(this.odczyujBazęPLUToolStripMenuItem_Click);
            // 
            // saąToolStripMenuItem
            // 
            this.saąToolStripMenuItem.Name = "saąToolStripMenuItem";
            this.saąToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saąToolStripMenuItem.Text = "Aktualizuj kasę";
            this.saąToolStripMenuItem.Click += new System.EventHandler(this.saąToolStripMenuItem_Click);
            // 
            // odczytSprzedażyToolStripMenuItem
            // 
            this.odczytSprzedażyToolStripMenuItem.Name = "odczytSprzedażyToolStripMenuItem";
            this.odczytSprzedażyToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.odczytSprzedażyToolStripMenuItem.Text = "Odczyt sprzedaży";
            this.odczytSprzedażyToolStripMenuItem.Click += new System.EventHandler(this.odczytSprzedażyToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(205, 6);
            // 
            // udczytajBazęTowarowąToolStripMenuItem
            // 
            this.udczytajBazęTowarowąToolStripMenuItem.Name = "udczytajBazęTowarowąToolStripMenuItem";
            this.udczytajBazęTowarowąToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.udczytajBazęTowarowąToolStripMenuItem.Text = "Odczytaj bazę towarową";
            this.udczytajBazęTowarowąToolStripMenuItem.Visible = false;
            this.udczytajBazęTowarowąToolStripMenuItem.Click += new System.EventHandler(this.udczytajBazęTowarowąToolStripMenuItem_Click);
            // 
            // usuńBazęTowarowąToolStripMenuItem
            // 
            this.usuńBazęTowarowąToolStripMenuItem.Name = "usuńBazęTowarowąToolStripMenuItem";
            this.usuńBazęTowarowąToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.usuńBazęTowarowąToolStripMenuItem.Text = "Usuń bazę towarową";
            this.usuńBazęTowarowąToolStripMenuItem.Visible = false;
            // 
            // przypiszBazęTowarowąToolStripMenuItem
            // 
            this.przypiszBazęTowarowąToolStripMenuItem.Name = "przypiszBazęTowarowąToolStripMenuItem";
            this.przypiszBazęTowarowąToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.przypiszBazęTowarowąToolStripMenuItem.Text = "Przypisz bazę towarową";
            this.przypiszBazęTowarowąToolStripMenuItem.Visible = false;
            // 
            // inicjalizujBazęTowarowąToolStripMenuItem
            // 
            this.inicjalizujBazęTowarowąToolStripMenuItem.Name = "inicjalizujBazęTowarowąToolStripMenuItem";
            this.inicjalizujBazęTowarowąToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.inicjalizujBazęTowarowąToolStripMenuItem.Text = "Inicjalizuj bazę towarową";
            this.inicjalizujBazęTowarowąToolStripMenuItem.Visible = false;
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.komunikacjalStripMenuItem1,
            this.widokToolStripMenuItem,
            this.bazaTowarowaToolStripMenuItem,
            this.sprzedażToolStripMenuItem,
            this.fakturyToolStripMenuItem,
            this.magazynToolStripMenuItem,
            this.moduToolStripMenuItem,
            this.Serwer_SQLtoolStripMenuItem,
            this.połączeniaToolStripMenuItem,
            this.testToolStripMenuItem,
            this.pomoToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(967, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            // 
            // komunikacjalStripMenuItem1
            // 
            this.komunikacjalStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.autodetekcjaToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripSeparator1,
            this.toolStripMenuItem8,
            this.eksportZPlikuToolStripMenuItem,
            this.toolStripSeparator10,
            this.toolStripMenuItem3,
            this.toolStripSeparator3,
            this.opcjeAutodetekcjiToolStripMenuItem,
            this.zakończToolStripMenuItem});
            this.komunikacjalStripMenuItem1.Name = "komunikacjalStripMenuItem1";
            this.komunikacjalStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.komunikacjalStripMenuItem1.Size = new System.Drawing.Size(38, 20);
            this.komunikacjalStripMenuItem1.Text = "&Plik";
            this.komunikacjalStripMenuItem1.Click += new System.EventHandler(this.komunikacjalStripMenuItem1_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(274, 22);
            this.toolStripMenuItem4.Text = "Odczyt sprzedaży";
            this.toolStripMenuItem4.Visible = false;
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // autodetekcjaToolStripMenuItem
            // 
            this.autodetekcjaToolStripMenuItem.Name = "autodetekcjaToolStripMenuItem";
            this.autodetekcjaToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.autodetekcjaToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.autodetekcjaToolStripMenuItem.Text = "Autodetekcja";
            this.autodetekcjaToolStripMenuItem.Click += new System.EventHandler(this.autodetekcjaToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.RButton));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(274, 22);
            this.toolStripMenuItem1.Text = "Przerwij autodetekcję";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(271, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(274, 22);
            this.toolStripMenuItem8.Text = "Import z pliku bazy towarowej";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // eksportZPlikuToolStripMenuItem
            // 
            this.eksportZPlikuToolStripMenuItem.Name = "eksportZPlikuToolStripMenuItem";
            this.eksportZPlikuToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.eksportZPlikuToolStripMenuItem.Text = "Eksport do pliku bazy towarowej";
            this.eksportZPlikuToolStripMenuItem.Click += new System.EventHandler(this.eksportZPlikuToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(271, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Enabled = false;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(274, 22);
            this.toolStripMenuItem3.Text = "Wyślij magazyny do Serwera Terminali";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(271, 6);
            // 
            // opcjeAutodetekcjiToolStripMenuItem
            // 
            this.opcjeAutodetekcjiToolStripMenuItem.Name = "opcjeAutodetekcjiToolStripMenuItem";
            this.opcjeAutodetekcjiToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.opcjeAutodetekcjiToolStripMenuItem.Text = "Preferencje";
            this.opcjeAutodetekcjiToolStripMenuItem.Click += new System.EventHandler(this.opcjeAutodetekcjiToolStripMenuItem_Click);
            // 
            // zakończToolStripMenuItem
            // 
            this.zakończToolStripMenuItem.Name = "zakończToolStripMenuItem";
            this.zakończToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.zakończToolStripMenuItem.Text = "Zakończ";
            this.zakończToolStripMenuItem.Click += new System.EventHandler(this.zakończToolStripMenuItem_Click);
            // 
            // widokToolStripMenuItem
            // 
            this.widokToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wszystkoToolStripMenuItem,
            this.toolStripSeparator2,
            this.sklepyToolStripMenuItem,
            this.bazyTowaroweToolStripMenuItem,
            this.kasyToolStripMenuItem,
            this.raportyToolStripMenuItem,
            this.aktualnościToolStripMenuItem});
            this.widokToolStripMenuItem.Name = "widokToolStripMenuItem";
            this.widokToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.widokToolStripMenuItem.Text = "&Widok";
            // 
            // wszystkoToolStripMenuItem
            // 
            this.wszystkoToolStripMenuItem.Name = "wszystkoToolStripMenuItem";
            this.wszystkoToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.wszystkoToolStripMenuItem.Text = "Wszystko";
            this.wszystkoToolStripMenuItem.Click += new System.EventHandler(this.wszystkoToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // sklepyToolStripMenuItem
            // 
            this.sklepyToolStripMenuItem.Name = "sklepyToolStripMenuItem";
            this.sklepyToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.sklepyToolStripMenuItem.Text = "Sklepy";
            this.sklepyToolStripMenuItem.Click += new System.EventHandler(this.sklepyToolStripMenuItem_Click);
            // 
            // bazyTowaroweToolStripMenuItem
            // 
            this.bazyTowaroweToolStripMenuItem.Name = "bazyTowaroweToolStripMenuItem";
            this.bazyTowaroweToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.bazyTowaroweToolStripMenuItem.Text = "Bazy towarowe";
            this.bazyTowaroweToolStripMenuItem.Click += new System.EventHandler(this.bazyTowaroweToolStripMenuItem_Click);
            // 
            // kasyToolStripMenuItem
            // 
            this.kasyToolStripMenuItem.Name = "kasyToolStripMenuItem";
            this.kasyToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.kasyToolStripMenuItem.Text = "Kasy";
            this.kasyToolStripMenuItem.Click += new System.EventHandler(this.kasyToolStripMenuItem_Click);
            // 
            // raportyToolStripMenuItem
            // 
            this.raportyToolStripMenuItem.Name = "raportyToolStripMenuItem";
            this.raportyToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.raportyToolStripMenuItem.Text = "Raporty";
            this.raportyToolStripMenuItem.Click += new System.EventHandler(this.raportyToolStripMenuItem_Click);
            // 
            // aktualnościToolStripMenuItem
            // 
            this.aktualnościToolStripMenuItem.Name = "aktualnościToolStripMenuItem";
            this.aktualnościToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aktualnościToolStripMenuItem.Text = "Aktualności";
            this.aktualnościToolStripMenuItem.Click += new System.EventHandler(this.aktualnościToolStripMenuItem_Click);
            // 
            // bazaTowarowaToolStripMenuItem
            // 
            this.bazaTowarowaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.naprawianieBazyToolStripMenuItem,
            this.czyszczenieSprzedażyToolStripMenuItem,
            this.czyszczenieBazyDanychToolStripMenuItem,
            this.tsPrzeliczStany,
            this.definiowanieKasToolStripMenuItem,
            this.toolStripMenuItem14,
            this.toolStripSeparator5,
            this.backupBazyDanychToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripSeparator4,
            this.definujFiltrToolStripMenuItem,
            this.filtryToolStripMenuItem,
            this.toolStripSeparator6,
            this.poleceniaSQLToolStripMenuItem,
            this.toolStripSeparator14,
            this.eksportPlikuJPKVATToolStripMenuItem});
            this.bazaTowarowaToolStripMenuItem.Name = "bazaTowarowaToolStripMenuItem";
            this.bazaTowarowaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.bazaTowarowaToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.bazaTowarowaToolStripMenuItem.Text = "&Narzędzia";
            // 
            // naprawianieBazyToolStripMenuItem
            // 
            this.naprawianieBazyToolStripMenuItem.Name = "naprawianieBazyToolStripMenuItem";
            this.naprawianieBazyToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.naprawianieBazyToolStripMenuItem.Text = "Kompaktowanie bazy danych";
            this.naprawianieBazyToolStripMenuItem.Click += new System.EventHandler(this.naprawianieBazyToolStripMenuItem_Click);
            // 
            // czyszczenieSprzedażyToolStripMenuItem
            // 
            this.czyszczenieSprzedażyToolStripMenuItem.Name = "czyszczenieSprzedażyToolStripMenuItem";
            this.czyszczenieSprzedażyToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.czyszczenieSprzedażyToolStripMenuItem.Text = "Usuwanie danych sprzedaży";
            this.czyszczenieSprzedażyToolStripMenuItem.Click += new System.EventHandler(this.czyszczenieSprzedażyToolStripMenuItem_Click);
            // 
            // czyszczenieBazyDanychToolStripMenuItem
            // 
            this.czyszczenieBazyDanychToolStripMenuItem.Name = "czyszczenieBazyDanychToolStripMenuItem";
            this.czyszczenieBazyDanychToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.czyszczenieBazyDanychToolStripMenuItem.Text = "Formatowanie bazy danych";
            this.czyszczenieBazyDanychToolStripMenuItem.Click += new System.EventHandler(this.czyszczenieBazyDanychToolStripMenuItem_Click);
            // 
            // tsPrzeliczStany
            // 
            this.tsPrzeliczStany.Name = "tsPrzeliczStany";
            this.tsPrzeliczStany.Size = new System.Drawing.Size(258, 22);
            this.tsPrzeliczStany.Text = "Przelicz stany magazynowe";
            this.tsPrzeliczStany.Click += new System.EventHandler(this.tsPrzeliczStany_Click);
            // 
            // definiowanieKasToolStripMenuItem
            // 
            this.definiowanieKasToolStripMenuItem.Enabled = false;
            this.definiowanieKasToolStripMenuItem.Name = "definiowanieKasToolStripMenuItem";
            this.definiowanieKasToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.definiowanieKasToolStripMenuItem.Text = "Definiowanie zdalnych  kas";
            this.definiowanieKasToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(258, 22);
            this.toolStripMenuItem14.Text = "Zdublowane kody EAN";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItem14_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(255, 6);
            // 
            // backupBazyDanychToolStripMenuItem
            // 
            this.backupBazyDanychToolStripMenuItem.Name = "backupBazyDanychToolStripMenuItem";
            this.backupBazyDanychToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.backupBazyDanychToolStripMenuItem.Text = "Kopia bezpieczeństwa bazy danych";
            this.backupBazyDanychToolStripMenuItem.Click += new System.EventHandler(this.backupBazyDanychToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(258, 22);
            this.toolStripMenuItem2.Text = "Przywracanie bazy danych";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(255, 6);
            // 
            // definujFiltrToolStripMenuItem
            // 
            this.definujFiltrToolStripMenuItem.Name = "definujFiltrToolStripMenuItem";
            this.definujFiltrToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.definujFiltrToolStripMenuItem.Text = "Definiowanie filtrów";
            this.definujFiltrToolStripMenuItem.Click += new System.EventHandler(this.definujFiltrToolStripMenuItem_Click);
            // 
            // filtryToolStripMenuItem
            // 
            this.filtryToolStripMenuItem.Name = "filtryToolStripMenuItem";
            this.filtryToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.filtryToolStripMenuItem.Text = "Lista filtrów";
            this.filtryToolStripMenuItem.Click += new System.EventHandler(this.filtryToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(255, 6);
            // 
            // poleceniaSQLToolStripMenuItem
            // 
            this.poleceniaSQLToolStripMenuItem.Name = "poleceniaSQLToolStripMenuItem";
            this.poleceniaSQLToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.poleceniaSQLToolStripMenuItem.Text = "Polecenia SQL";
            this.poleceniaSQLToolStripMenuItem.Click += new System.EventHandler(this.poleceniaSQLToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(255, 6);
            // 
            // eksportPlikuJPKVATToolStripMenuItem
            // 
            this.eksportPlikuJPKVATToolStripMenuItem.Name = "eksportPlikuJPKVATToolStripMenuItem";
            this.eksportPlikuJPKVATToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.eksportPlikuJPKVATToolStripMenuItem.Text = "Eksport pliku JPK";
            this.eksportPlikuJPKVATToolStripMenuItem.Click += new System.EventHandler(this.eksportPlikuJPKVATToolStripMenuItem_Click);
            // 
            // sprzedażToolStripMenuItem
            // 
            this.sprzedażToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.utargDziennyToolStripMenuItem,
            this.utargMiesęcznyToolStripMenuItem,
            this.bestselleryToolStripMenuItem,
            this.towaryNiechodliweToolStripMenuItem,
            this.średniKoszykToolStripMenuItem,
            this.średniKoszykMiesięcznyToolStripMenuItem,
            this.dziennaIlośćKupujacychToolStripMenuItem,
            this.miesięcznaIlośćKupujacychToolStripMenuItem,
            this.sprzedażsumarycznaToolStripMenuItem,
            this.marżaToolStripMenuItem1,
            this.toolStripMenuItem13,
            this.toolStripSeparator7,
            this.raportAlkoholowyToolStripMenuItem,
            this.przegladToolStripMenuItem,
            this.rejestrVATToolStripMenuItem});
            this.sprzedażToolStripMenuItem.Name = "sprzedażToolStripMenuItem";
            this.sprzedażToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.sprzedażToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.sprzedażToolStripMenuItem.Text = "&Raporty";
            // 
            // utargDziennyToolStripMenuItem
            // 
            this.utargDziennyToolStripMenuItem.Name = "utargDziennyToolStripMenuItem";
            this.utargDziennyToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.utargDziennyToolStripMenuItem.Text = "Utarg dzienny";
            this.utargDziennyToolStripMenuItem.Click += new System.EventHandler(this.utargDziennyToolStripMenuItem_Click);
            // 
            // utargMiesęcznyToolStripMenuItem
            // 
            this.utargMiesęcznyToolStripMenuItem.Name = "utargMiesęcznyToolStripMenuItem";
            this.utargMiesęcznyToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.utargMiesęcznyToolStripMenuItem.Text = "Utarg miesięczny";
            this.utargMiesęcznyToolStripMenuItem.Click += new System.EventHandler(this.utargMiesęcznyToolStripMenuItem_Click);
            // 
            // bestselleryToolStripMenuItem
            // 
            this.bestselleryToolStripMenuItem.Name = "bestselleryToolStripMenuItem";
            this.bestselleryToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.bestselleryToolStripMenuItem.Text = "Bestsellery";
            this.bestselleryToolStripMenuItem.Click += new System.EventHandler(this.bestselleryToolStripMenuItem_Click);
            // 
            // towaryNiechodliweToolStripMenuItem
            // 
            this.towaryNiechodliweToolStripMenuItem.Name = "towaryNiechodliweToolStripMenuItem";
            this.towaryNiechodliweToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.towaryNiechodliweToolStripMenuItem.Text = "Towary niechodliwe";
            this.towaryNiechodliweToolStripMenuItem.Click += new System.EventHandler(this.towaryNiechodliweToolStripMenuItem_Click);
            // 
            // średniKoszykToolStripMenuItem
            // 
            this.średniKoszykToolStripMenuItem.Name = "średniKoszykToolStripMenuItem";
            this.średniKoszykToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.średniKoszykToolStripMenuItem.Text = "Średni koszyk dzienny";
            this.średniKoszykToolStripMenuItem.Click += new System.EventHandler(this.średniKoszykToolStripMenuItem_Click);
            // 
            // średniKoszykMiesięcznyToolStripMenuItem
            // 
            this.średniKoszykMiesięcznyToolStripMenuItem.Name = "średniKoszykMiesięcznyToolStripMenuItem";
            this.średniKoszykMiesięcznyToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.średniKoszykMiesięcznyToolStripMenuItem.Text = "Średni koszyk miesięczny";
            this.średniKoszykMiesięcznyToolStripMenuItem.Click += new System.EventHandler(this.średniKoszykMiesięcznyToolStripMenuItem_Click);
            // 
            // dziennaIlośćKupujacychToolStripMenuItem
            // 
            this.dziennaIlośćKupujacychToolStripMenuItem.Name = "dziennaIlośćKupujacychToolStripMenuItem";
            this.dziennaIlośćKupujacychToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.dziennaIlośćKupujacychToolStripMenuItem.Text = "Dzienna ilość kupujących";
            this.dziennaIlośćKupujacychToolStripMenuItem.Click += new System.EventHandler(this.dziennaIlośćKupujacychToolStripMenuItem_Click);
            // 
            // miesięcznaIlośćKupujacychToolStripMenuItem
            // 
            this.miesięcznaIlośćKupujacychToolStripMenuItem.Name = "miesięcznaIlośćKupujacychToolStripMenuItem";
            this.miesięcznaIlośćKupujacychToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.miesięcznaIlośćKupujacychToolStripMenuItem.Text = "Miesięczna ilość kupujących";
            this.miesięcznaIlośćKupujacychToolStripMenuItem.Click += new System.EventHandler(this.miesięcznaIlośćKupujacychToolStripMenuItem_Click);
            // 
            // sprzedażsumarycznaToolStripMenuItem
            // 
            this.sprzedażsumarycznaToolStripMenuItem.Name = "sprzedażsumarycznaToolStripMenuItem";
            this.sprzedażsumarycznaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.sprzedażsumarycznaToolStripMenuItem.Text = "Sprzedaż (sumaryczna)";
            this.sprzedażsumarycznaToolStripMenuItem.Click += new System.EventHandler(this.sprzedazSumarycznaToolStripMenuItem_Click);
            // 
            // marżaToolStripMenuItem1
            // 
            this.marżaToolStripMenuItem1.Name = "marżaToolStripMenuItem1";
            this.marżaToolStripMenuItem1.Size = new System.Drawing.Size(223, 22);
            this.marżaToolStripMenuItem1.Text = "Marża";
            this.marżaToolStripMenuItem1.Visible = false;
            this.marżaToolStripMenuItem1.Click += new System.EventHandler(this.marżaToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(223, 22);
            this.toolStripMenuItem13.Text = "Zysk dzienny";
            this.toolStripMenuItem13.Click += new System.EventHandler(this.toolStripMenuItem13_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(220, 6);
            // 
            // raportAlkoholowyToolStripMenuItem
            // 
            this.raportAlkoholowyToolStripMenuItem.Name = "raportAlkoholowyToolStripMenuItem";
            this.raportAlkoholowyToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.raportAlkoholowyToolStripMenuItem.Text = "Raport alkoholowy";
            this.raportAlkoholowyToolStripMenuItem.Click += new System.EventHandler(this.raportAlkoholowyToolStripMenuItem_Click);
            // 
            // przegladToolStripMenuItem
            // 
            this.przegladToolStripMenuItem.Name = "przegladToolStripMenuItem";
            this.przegladToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.przegladToolStripMenuItem.Text = "Sprzedaż paragonowa";
            this.przegladToolStripMenuItem.Click += new System.EventHandler(this.przegladToolStripMenuItem_Click);
            // 
            // rejestrVATToolStripMenuItem
            // 
            this.rejestrVATToolStripMenuItem.Name = "rejestrVATToolStripMenuItem";
            this.rejestrVATToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.rejestrVATToolStripMenuItem.Text = "Rejestr VAT";
            this.rejestrVATToolStripMenuItem.Click += new System.EventHandler(this.rejestrVATToolStripMenuItem_Click);
            // 
            // fakturyToolStripMenuItem
            // 
            this.fakturyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wystwFakturęToolStripMenuItem,
            this.toolStripMenuItem6,
            this.fakturaParagonStripMenuItem3,
            this.toolStripMenuItem11,
            this.toolStripMenuFakKorekta,
            this.toolStripMenuItem9,
            this.fakturyToolStripMenuItem1,
            this.toolStripMenuItem7,
            this.toolStripMenuItem5,
            this.toolStripMenuItem10,
            this.kontrachenciToolStripMenuItem});
            this.fakturyToolStripMenuItem.Name = "fakturyToolStripMenuItem";
            this.fakturyToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.fakturyToolStripMenuItem.Text = "&Faktury";
            // 
            // wystwFakturęToolStripMenuItem
            // 
            this.wystwFakturęToolStripMenuItem.Name = "wystwFakturęToolStripMenuItem";
            this.wystwFakturęToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.wystwFakturęToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.wystwFakturęToolStripMenuItem.Text = "Wystawianie faktur";
            this.wystwFakturęToolStripMenuItem.Click += new System.EventHandler(this.wystwFakturęToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem6.Text = "Wystawianie faktur proforma";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click_1);
            // 
            // fakturaParagonStripMenuItem3
            // 
            this.fakturaParagonStripMenuItem3.Name = "fakturaParagonStripMenuItem3";
            this.fakturaParagonStripMenuItem3.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.fakturaParagonStripMenuItem3.Size = new System.Drawing.Size(259, 22);
            this.fakturaParagonStripMenuItem3.Text = "Faktura na podstawie paragonu";
            this.fakturaParagonStripMenuItem3.Click += new System.EventHandler(this.fakturaParagonStripMenuItem3_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem11.Text = "Rachunek na podstawie paragonu";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // toolStripMenuFakKorekta
            // 
            this.toolStripMenuFakKorekta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripIloscowaKor,
            this.toolStripCenaKor,
            this.toolStripVatKor});
            this.toolStripMenuFakKorekta.Name = "toolStripMenuFakKorekta";
            this.toolStripMenuFakKorekta.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuFakKorekta.Text = "nic";
            this.toolStripMenuFakKorekta.Visible = false;
            // 
            // toolStripIloscowaKor
            // 
            this.toolStripIloscowaKor.Name = "toolStripIloscowaKor";
            this.toolStripIloscowaKor.Size = new System.Drawing.Size(101, 22);
            this.toolStripIloscowaKor.Text = "ilości";
            this.toolStripIloscowaKor.Click += new System.EventHandler(this.toolStripIloscowaKor_Click);
            // 
            // toolStripCenaKor
            // 
            this.toolStripCenaKor.Name = "toolStripCenaKor";
            this.toolStripCenaKor.Size = new System.Drawing.Size(101, 22);
            this.toolStripCenaKor.Text = "ceny";
            this.toolStripCenaKor.Click += new System.EventHandler(this.toolStripCenaKor_Click);
            // 
            // toolStripVatKor
            // 
            this.toolStripVatKor.Name = "toolStripVatKor";
            this.toolStripVatKor.Size = new System.Drawing.Size(101, 22);
            this.toolStripVatKor.Text = "vat";
            this.toolStripVatKor.Click += new System.EventHandler(this.toolStripVatKor_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem9.Text = "Wystawianie rachunku";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // fakturyToolStripMenuItem1
            // 
            this.fakturyToolStripMenuItem1.Name = "fakturyToolStripMenuItem1";
            this.fakturyToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.fakturyToolStripMenuItem1.Size = new System.Drawing.Size(259, 22);
            this.fakturyToolStripMenuItem1.Text = "Lista faktur";
            this.fakturyToolStripMenuItem1.Click += new System.EventHandler(this.fakturyToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem7.Text = "Lista faktur korygujących ";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click_1);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem5.Text = "Lista faktur proforma";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click_1);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(259, 22);
            this.toolStripMenuItem10.Text = "Lista rachunków";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // kontrachenciToolStripMenuItem
            // 
            this.kontrachenciToolStripMenuItem.Name = "kontrachenciToolStripMenuItem";
            this.kontrachenciToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.kontrachenciToolStripMenuItem.Text = "Lista kontrahentów";
            this.kontrachenciToolStripMenuItem.Click += new System.EventHandler(this.kontrachenciToolStripMenuItem_Click);
            // 
            // magazynToolStripMenuItem
            // 
            this.magazynToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listaMagazynówToolStripMenuItem,
            this.toolStripSeparator11,
            this.bilansOtwarciaToolStripMenuItem,
            this.przyjęciaZewnętrzneToolStripMenuItem,
            this.wydanieZewnętrzneToolStripMenuItem,
            this.przesunięciaMiędzymagazynoweToolStripMenuItem,
            this.zwrotyToolStripMenuItem,
            this.toolStripMenuItem12,
            this.przychódWewnętrznyToolStripMenuItem,
            this.toolStripSeparator12,
            this.zamowieniaToolStripMenuItem,
            this.spisZNaturyToolStripMenuItem,
            this.toolStripSeparator13,
            this.rejestrZakupuFakturJPKToolStripMenuItem});
            this.magazynToolStripMenuItem.Name = "magazynToolStripMenuItem";
            this.magazynToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.magazynToolStripMenuItem.Text = "Magazyny";
            this.magazynToolStripMenuItem.Click += new System.EventHandler(this.magazynToolStripMenuItem_Click);
            // 
            // listaMagazynówToolStripMenuItem
            // 
            this.listaMagazynówToolStripMenuItem.Name = "listaMagazynówToolStripMenuItem";
            this.listaMagazynówToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.listaMagazynówToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.listaMagazynówToolStripMenuItem.Text = "Lista magazynów";
            this.listaMagazynówToolStripMenuItem.Click += new System.EventHandler(this.listaMagazynówToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(247, 6);
            // 
            // bilansOtwarciaToolStripMenuItem
            // 
            this.bilansOtwarciaToolStripMenuItem.Name = "bilansOtwarciaToolStripMenuItem";
            this.bilansOtwarciaToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.bilansOtwarciaToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.bilansOtwarciaToolStripMenuItem.Text = "Bilansy otwarcia";
            this.bilansOtwarciaToolStripMenuItem.Click += new System.EventHandler(this.bilansOtwarciaToolStripMenuItem_Click);
            // 
            // przyjęciaZewnętrzneToolStripMenuItem
            // 
            this.przyjęciaZewnętrzneToolStripMenuItem.Name = "przyjęciaZewnętrzneToolStripMenuItem";
            this.przyjęciaZewnętrzneToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.przyjęciaZewnętrzneToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.przyjęciaZewnętrzneToolStripMenuItem.Text = "Przyjęcia zewnętrzne";
            this.przyjęciaZewnętrzneToolStripMenuItem.Click += new System.EventHandler(this.przyjęciaZewnętrzneToolStripMenuItem_Click);
            // 
            // wydanieZewnętrzneToolStripMenuItem
            // 
            this.wydanieZewnętrzneToolStripMenuItem.Name = "wydanieZewnętrzneToolStripMenuItem";
            this.wydanieZewnętrzneToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.wydanieZewnętrzneToolStripMenuItem.Text = "Wydanie zewnętrzne";
            this.wydanieZewnętrzneToolStripMenuItem.Click += new System.EventHandler(this.wydanieZewnętrzneToolStripMenuItem_Click);
            // 
            // przesunięciaMiędzymagazynoweToolStripMenuItem
            // 
            this.przesunięciaMiędzymagazynoweToolStripMenuItem.Name = "przesunięciaMiędzymagazynoweToolStripMenuItem";
            this.przesunięciaMiędzymagazynoweToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.przesunięciaMiędzymagazynoweToolStripMenuItem.Text = "Przesunięcia międzymagazynowe";
            this.przesunięciaMiędzymagazynoweToolStripMenuItem.Click += new System.EventHandler(this.przesunięciaMiędzymagazynoweToolStripMenuItem_Click);
            // 
            // zwrotyToolStripMenuItem
            // 
            this.zwrotyToolStripMenuItem.Name = "zwrotyToolStripMenuItem";
            this.zwrotyToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.zwrotyToolStripMenuItem.Text = "Zwroty";
            this.zwrotyToolStripMenuItem.Visible = false;
            this.zwrotyToolStripMenuItem.Click += new System.EventHandler(this.zwrotyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(250, 22);
            this.toolStripMenuItem12.Text = "Rozchody wewnętrzne";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // przychódWewnętrznyToolStripMenuItem
            // 
            this.przychódWewnętrznyToolStripMenuItem.Name = "przychódWewnętrznyToolStripMenuItem";
            this.przychódWewnętrznyToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.przychódWewnętrznyToolStripMenuItem.Text = "Przychód wewnętrzny";
            this.przychódWewnętrznyToolStripMenuItem.Visible = false;
            this.przychódWewnętrznyToolStripMenuItem.Click += new System.EventHandler(this.przychódWewnętrznyToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(247, 6);
            // 
            // zamowieniaToolStripMenuItem
            // 
            this.zamowieniaToolStripMenuItem.Name = "zamowieniaToolStripMenuItem";
            this.zamowieniaToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.zamowieniaToolStripMenuItem.Text = "Prognoza zamówienia";
            this.zamowieniaToolStripMenuItem.Visible = false;
            this.zamowieniaToolStripMenuItem.Click += new System.EventHandler(this.zamowieniaToolStripMenuItem_Click);
            // 
            // spisZNaturyToolStripMenuItem
            // 
            this.spisZNaturyToolStripMenuItem.Name = "spisZNaturyToolStripMenuItem";
            this.spisZNaturyToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.spisZNaturyToolStripMenuItem.Text = "Spis z natury";
            this.spisZNaturyToolStripMenuItem.Click += new System.EventHandler(this.spisZNaturyToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(247, 6);
            // 
            // rejestrZakupuFakturJPKToolStripMenuItem
            // 
            this.rejestrZakupuFakturJPKToolStripMenuItem.Name = "rejestrZakupuFakturJPKToolStripMenuItem";
            this.rejestrZakupuFakturJPKToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.rejestrZakupuFakturJPKToolStripMenuItem.Text = "Rejestr faktur zakupu (JPK)";
            this.rejestrZakupuFakturJPKToolStripMenuItem.Click += new System.EventHandler(this.rejestrZakupuFakturJPKToolStripMenuItem_Click);
            // 
            // moduToolStripMenuItem
            // 
            this.moduToolStripMenuItem.Name = "moduToolStripMenuItem";
            this.moduToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.moduToolStripMenuItem.Text = "Etykiety";
            this.moduToolStripMenuItem.Click += new System.EventHandler(this.moduToolStripMenuItem_Click);
            // 
            // Serwer_SQLtoolStripMenuItem
            // 
            this.Serwer_SQLtoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kontaUrzytkownikówToolStripMenuItem,
            this.zmianaHaslaToolStripMenuItem});
            this.Serwer_SQLtoolStripMenuItem.Name = "Serwer_SQLtoolStripMenuItem";
            this.Serwer_SQLtoolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.Serwer_SQLtoolStripMenuItem.Text = "Serwer-SQL";
            this.Serwer_SQLtoolStripMenuItem.Visible = false;
            // 
            // kontaUrzytkownikówToolStripMenuItem
            // 
            this.kontaUrzytkownikówToolStripMenuItem.Name = "kontaUrzytkownikówToolStripMenuItem";
            this.kontaUrzytkownikówToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.kontaUrzytkownikówToolStripMenuItem.Text = "Konta użytkowników";
            this.kontaUrzytkownikówToolStripMenuItem.Click += new System.EventHandler(this.kontaUrzytkownikówToolStripMenuItem_Click);
            // 
            // zmianaHaslaToolStripMenuItem
            // 
            this.zmianaHaslaToolStripMenuItem.Name = "zmianaHaslaToolStripMenuItem";
            this.zmianaHaslaToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.zmianaHaslaToolStripMenuItem.Text = "Zmiana hasła";
            this.zmianaHaslaToolStripMenuItem.Click += new System.EventHandler(this.zToolStripMenuItem_Click);
            // 
            // połączeniaToolStripMenuItem
            // 
            this.połączeniaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odczytSprzedażyToolStripMenuItem1,
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem,
            this.harmonogramToolStripMenuItem,
            this.ączeńToolStripMenuItem,
            this.zebex9000ToolStripMenuItem});
            this.połączeniaToolStripMenuItem.Name = "połączeniaToolStripMenuItem";
            this.połączeniaToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.połączeniaToolStripMenuItem.Text = "&Komunikacja";
            // 
            // odczytSprzedażyToolStripMenuItem1
            // 
            this.odczytSprzedażyToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zdefiniowaneToolStripMenuItem,
            this.autodetekcjaToolStripMenuItem2,
            this.stanOstatniegoOdczytuToolStripMenuItem});
            this.odczytSprzedażyToolStripMenuItem1.Name = "odczytSprzedażyToolStripMenuItem1";
            this.odczytSprzedażyToolStripMenuItem1.Size = new System.Drawing.Size(257, 22);
            this.odczytSprzedażyToolStripMenuItem1.Text = "Odczyt sprzedaży";
            // 
            // zdefiniowaneToolStripMenuItem
            // 
            this.zdefiniowaneToolStripMenuItem.Name = "zdefiniowaneToolStripMenuItem";
            this.zdefiniowaneToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.zdefiniowaneToolStripMenuItem.Text = "Zdefiniowane";
            this.zdefiniowaneToolStripMenuItem.Click += new System.EventHandler(this.zdefiniowaneToolStripMenuItem_Click);
            // 
            // autodetekcjaToolStripMenuItem2
            // 
            this.autodetekcjaToolStripMenuItem2.Name = "autodetekcjaToolStripMenuItem2";
            this.autodetekcjaToolStripMenuItem2.Size = new System.Drawing.Size(201, 22);
            this.autodetekcjaToolStripMenuItem2.Text = "Autodetekcja";
            this.autodetekcjaToolStripMenuItem2.Click += new System.EventHandler(this.autodetekcjaToolStripMenuItem2_Click);
            // 
            // stanOstatniegoOdczytuToolStripMenuItem
            // 
            this.stanOstatniegoOdczytuToolStripMenuItem.Name = "stanOstatniegoOdczytuToolStripMenuItem";
            this.stanOstatniegoOdczytuToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.stanOstatniegoOdczytuToolStripMenuItem.Text = "Stan ostatniego odczytu";
            this.stanOstatniegoOdczytuToolStripMenuItem.Click += new System.EventHandler(this.stanOstatniegoOdczytuToolStripMenuItem_Click);
            // 
            // aktualizacjaBazyzmienionenoweToolStripMenuItem
            // 
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem.Name = "aktualizacjaBazyzmienionenoweToolStripMenuItem";
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem.Text = "Aktualizacja kas (zmienione/nowe)";
            this.aktualizacjaBazyzmienionenoweToolStripMenuItem.Click += new System.EventHandler(this.aktualizacjaBazyzmienionenoweToolStripMenuItem_Click);
            // 
            // harmonogramToolStripMenuItem
            // 
            this.harmonogramToolStripMenuItem.Name = "harmonogramToolStripMenuItem";
            this.harmonogramToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.harmonogramToolStripMenuItem.Text = "Lista harmonogramów";
            this.harmonogramToolStripMenuItem.Visible = false;
            this.harmonogramToolStripMenuItem.Click += new System.EventHandler(this.harmonogramToolStripMenuItem_Click);
            // 
            // ączeńToolStripMenuItem
            // 
            this.ączeńToolStripMenuItem.Name = "ączeńToolStripMenuItem";
            this.ączeńToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.ączeńToolStripMenuItem.Text = "Dziennik połączeń";
            this.ączeńToolStripMenuItem.Visible = false;
            // 
            // zebex9000ToolStripMenuItem
            // 
            this.zebex9000ToolStripMenuItem.Name = "zebex9000ToolStripMenuItem";
            this.zebex9000ToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.zebex9000ToolStripMenuItem.Text = "Zebex - 9000";
            this.zebex9000ToolStripMenuItem.Click += new System.EventHandler(this.zebex9000ToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUnitToolStripMenuItem,
            this.deltaToolStripMenuItem});
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.testToolStripMenuItem.Text = "test";
            this.testToolStripMenuItem.Visible = false;
            // 
            // addUnitToolStripMenuItem
            // 
            this.addUnitToolStripMenuItem.Name = "addUnitToolStripMenuItem";
            this.addUnitToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
            this.addUnitToolStripMenuItem.Text = "lic";
            this.addUnitToolStripMenuItem.Click += new System.EventHandler(this.addUnitToolStripMenuItem_Click);
            // 
            // deltaToolStripMenuItem
            // 
            this.deltaToolStripMenuItem.Name = "deltaToolStripMenuItem";
            this.deltaToolStripMenuItem.Size = new System.Drawing.Size(87, 22);
            this.deltaToolStripMenuItem.Text = "rej";
            this.deltaToolStripMenuItem.Click += new System.EventHandler(this.deltaToolStripMenuItem_Click);
            // 
            // pomoToolStripMenuItem
            // 
            this.pomoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oProgramieToolStripMenuItem,
            this.pomocToolStripMenuItem,
            this.rejestracjaToolStripMenuItem,
            this.licencjeToolStripMenuItem,
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem,
            this.zmianaStawekVATToolStripMenuItem,
            this.testToolStripMenuItem1,
            this.test2ToolStripMenuItem});
            this.pomoToolStripMenuItem.Name = "pomoToolStripMenuItem";
            this.pomoToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.pomoToolStripMenuItem.Text = "P&omoc";
            // 
            // oProgramieToolStripMenuItem
            // 
            this.oProgramieToolStripMenuItem.Name = "oProgramieToolStripMenuItem";
            this.oProgramieToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.oProgramieToolStripMenuItem.Text = "O programie";
            this.oProgramieToolStripMenuItem.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.pomocToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.pomocToolStripMenuItem.Text = "Pomoc";
            this.pomocToolStripMenuItem.Click += new System.EventHandler(this.pomocToolStripMenuItem_Click);
            // 
            // rejestracjaToolStripMenuItem
            // 
            this.rejestracjaToolStripMenuItem.Name = "rejestracjaToolStripMenuItem";
            this.rejestracjaToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.rejestracjaToolStripMenuItem.Text = "Rejestracja";
            this.rejestracjaToolStripMenuItem.Click += new System.EventHandler(this.rejestracjaToolStripMenuItem_Click);
            // 
            // licencjeToolStripMenuItem
            // 
            this.licencjeToolStripMenuItem.Name = "licencjeToolStripMenuItem";
            this.licencjeToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.licencjeToolStripMenuItem.Text = "Wczytaj licencję";
            this.licencjeToolStripMenuItem.Click += new System.EventHandler(this.licencjeToolStripMenuItem_Click);
            // 
            // sprawdźDostępnośćAktualizacjiToolStripMenuItem
            // 
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Name = "sprawdźDostępnośćAktualizacjiToolStripMenuItem";
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Text = "Sprawdź dostępność aktualizacji";
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Click += new System.EventHandler(this.sprawdźDostępnośćAktualizacjiToolStripMenuItem_Click);
            // 
            // zmianaStawekVATToolStripMenuItem
            // 
            this.zmianaStawekVATToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem,
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem,
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem,
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem,
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem,
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem});
            this.zmianaStawekVATToolStripMenuItem.Name = "zmianaStawekVATToolStripMenuItem";
            this.zmianaStawekVATToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.zmianaStawekVATToolStripMenuItem.Text = "Zmiana stawek VAT";
            // 
            // zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem
            // 
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem.Name = "zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem";
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem.Text = "Zmiana stawek VAT  z wykorzystaniem programu MiniMag";
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem.Visible = false;
            this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem.Click += new System.EventHandler(this.zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem_Click);
            // 
            // przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem
            // 
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem.Name = "przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem.Text = "Przykładowa zmiana słownika stawek VAT w kasie TELNELIX MINI";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem.Click += new System.EventHandler(this.przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem_Click);
            // 
            // przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem
            // 
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem.Name = "przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem.Text = "Przykładowa zmiana słownika stawek VAT w kasie TELNELIX JOTA";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem.Click += new System.EventHandler(this.przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem_Click);
            // 
            // przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem
            // 
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem.Name = "przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem.Text = "Przykładowa zmiana słownika stawek VAT w kasie TELNELIX ALFA";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem.Click += new System.EventHandler(this.przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem_Click);
            // 
            // przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem
            // 
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem.Name = "przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem.Text = "Przykładowa zmiana słownika stawek VAT w kasie TELNELIX ECO";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem.Click += new System.EventHandler(this.przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem_Click);
            // 
            // przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem
            // 
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem.Name = "przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem.Size = new System.Drawing.Size(404, 22);
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem.Text = "Przykładowa zmiana słownika stawek VAT w kasie TELNELIX DELTA";
            this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem.Click += new System.EventHandler(this.przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem1
            // 
            this.testToolStripMenuItem1.Name = "testToolStripMenuItem1";
            this.testToolStripMenuItem1.Size = new System.Drawing.Size(243, 22);
            this.testToolStripMenuItem1.Text = "Pobierz ustawienia programu";
            this.testToolStripMenuItem1.Visible = false;
            this.testToolStripMenuItem1.Click += new System.EventHandler(this.testToolStripMenuItem1_Click);
            // 
            // test2ToolStripMenuItem
            // 
            this.test2ToolStripMenuItem.Name = "test2ToolStripMenuItem";
            this.test2ToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.test2ToolStripMenuItem.Text = "test2";
            this.test2ToolStripMenuItem.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusL1,
            this.labelMessage,
            this.toolProgressBar1,
            this.t1,
            this.t2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 549);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(967, 24);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusL1
            // 
            this.statusL1.AutoSize = false;
            this.statusL1.BackColor = System.Drawing.SystemColors.Control;
            this.statusL1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.statusL1.ForeColor = System.Drawing.Color.Black;
            this.statusL1.Name = "statusL1";
            this.statusL1.Size = new System.Drawing.Size(350, 19);
            this.statusL1.Text = "miniMAG wersja";
            this.statusL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = false;
            this.labelMessage.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.labelMessage.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(350, 19);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolProgressBar1
            // 
            this.toolProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolProgressBar1.Name = "toolProgressBar1";
            this.toolProgressBar1.Size = new System.Drawing.Size(100, 18);
            this.toolProgressBar1.Visible = false;
            // 
            // t1
            // 
            this.t1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.t1.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.t1.Name = "t1";
            this.t1.Size = new System.Drawing.Size(79, 19);
            this.t1.Text = "nowe towary";
            this.t1.Visible = false;
            // 
            // t2
            // 
            this.t2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.t2.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.t2.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.t2.Name = "t2";
            this.t2.Size = new System.Drawing.Size(104, 19);
            this.t2.Text = "nowe dokumenty";
            this.t2.Visible = false;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextTree;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 2;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 14;
            this.treeView1.Size = new System.Drawing.Size(165, 396);
            this.treeView1.TabIndex = 3;
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // contextTree
            // 
            this.contextTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zwińToolStripMenuItem,
            this.rozwińWszystkoToolStripMenuItem});
            this.contextTree.Name = "contextTree";
            this.contextTree.Size = new System.Drawing.Size(163, 48);
            // 
            // zwińToolStripMenuItem
            // 
            this.zwińToolStripMenuItem.Name = "zwińToolStripMenuItem";
            this.zwińToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.zwińToolStripMenuItem.Text = "Zwiń";
            this.zwińToolStripMenuItem.Click += new System.EventHandler(this.zwińToolStripMenuItem_Click);
            // 
            // rozwińWszystkoToolStripMenuItem
            // 
            this.rozwińWszystkoToolStripMenuItem.Name = "rozwińWszystkoToolStripMenuItem";
            this.rozwińWszystkoToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.rozwińWszystkoToolStripMenuItem.Text = "Rozwiń wszystko";
            this.rozwińWszystkoToolStripMenuItem.Click += new System.EventHandler(this.rozwińWszystkoToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "001_45.ico");
            this.imageList1.Images.SetKeyName(1, "sklepy.ico");
            this.imageList1.Images.SetKeyName(2, "sklep.ico");
            this.imageList1.Images.SetKeyName(3, "sklep_warn.ico");
            this.imageList1.Images.SetKeyName(4, "kasa_disabled.ico");
            this.imageList1.Images.SetKeyName(5, "kasa_disabled_warn.ico");
            this.imageList1.Images.SetKeyName(6, "kasa.ico");
            this.imageList1.Images.SetKeyName(7, "kasa_warn.ico");
            this.imageList1.Images.SetKeyName(8, "bazy towarowe.ico");
            this.imageList1.Images.SetKeyName(9, "baza towarowa.ico");
            this.imageList1.Images.SetKeyName(10, "raporty.ico");
            this.imageList1.Images.SetKeyName(11, "raport.ico");
            this.imageList1.Images.SetKeyName(12, "telnelix_small.ico");
            this.imageList1.Images.SetKeyName(13, "kasy.ico");
            this.imageList1.Images.SetKeyName(14, "dictionary.png");
            // 
            // contextMenuSklep
            // 
            this.contextMenuSklep.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowyToolStripMenuItem,
            this.usuńToolStripMenuItem});
            this.contextMenuSklep.Name = "contextMenuSklep";
            this.contextMenuSklep.Size = new System.Drawing.Size(106, 48);
            this.contextMenuSklep.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSklep_Opening);
            // 
            // nowyToolStripMenuItem
            // 
            this.nowyToolStripMenuItem.Name = "nowyToolStripMenuItem";
            this.nowyToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.nowyToolStripMenuItem.Text = "Nowy";
            this.nowyToolStripMenuItem.Click += new System.EventHandler(this.nowyToolStripMenuItem_Click);
            // 
            // usuńToolStripMenuItem
            // 
            this.usuńToolStripMenuItem.Name = "usuńToolStripMenuItem";
            this.usuńToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.usuńToolStripMenuItem.Text = "Usuń";
            this.usuńToolStripMenuItem.Visible = false;
            this.usuńToolStripMenuItem.Click += new System.EventHandler(this.usuńToolStripMenuItem_Click);
            // 
            // contextMenuBaza
            // 
            this.contextMenuBaza.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowaToolStripMenuItem,
            this.edytujToolStripMenuItem1,
            this.usunToolStripMenuItem});
            this.contextMenuBaza.Name = "contextMenuStrip1";
            this.contextMenuBaza.Size = new System.Drawing.Size(108, 70);
            this.contextMenuBaza.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuBaza_Opening);
            // 
            // nowaToolStripMenuItem
            // 
            this.nowaToolStripMenuItem.Name = "nowaToolStripMenuItem";
            this.nowaToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.nowaToolStripMenuItem.Text = "Nowa";
            this.nowaToolStripMenuItem.Click += new System.EventHandler(this.nowaToolStripMenuItem_Click);
            // 
            // edytujToolStripMenuItem1
            // 
            this.edytujToolStripMenuItem1.Name = "edytujToolStripMenuItem1";
            this.edytujToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.edytujToolStripMenuItem1.Text = "Edytuj";
            this.edytujToolStripMenuItem1.Click += new System.EventHandler(this.edytujToolStripMenuItem1_Click);
            // 
            // usunToolStripMenuItem
            // 
            this.usunToolStripMenuItem.Name = "usunToolStripMenuItem";
            this.usunToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.usunToolStripMenuItem.Text = "Usuń";
            this.usunToolStripMenuItem.Visible = false;
            // 
            // contextMenuRaport
            // 
            this.contextMenuRaport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pokażToolStripMenuItem,
            this.drukujToolStripMenuItem,
            this.eksportXlsToolStripMenuItem});
            this.contextMenuRaport.Name = "contextMenuRaport";
            this.contextMenuRaport.Size = new System.Drawing.Size(114, 70);
            this.contextMenuRaport.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuRaport_Opening);
            // 
            // pokażToolStripMenuItem
            // 
            this.pokażToolStripMenuItem.Name = "pokażToolStripMenuItem";
            this.pokażToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.pokażToolStripMenuItem.Text = "Pokaż";
            this.pokażToolStripMenuItem.Click += new System.EventHandler(this.pokażToolStripMenuItem_Click);
            // 
            // drukujToolStripMenuItem
            // 
            this.drukujToolStripMenuItem.Name = "drukujToolStripMenuItem";
            this.drukujToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.drukujToolStripMenuItem.Text = "Drukuj";
            this.drukujToolStripMenuItem.Click += new System.EventHandler(this.drukujToolStripMenuItem_Click);
            // 
            // eksportXlsToolStripMenuItem
            // 
            this.eksportXlsToolStripMenuItem.Name = "eksportXlsToolStripMenuItem";
            this.eksportXlsToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.eksportXlsToolStripMenuItem.Text = "Eksport";
            this.eksportXlsToolStripMenuItem.Click += new System.EventHandler(this.eksportXlsToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(967, 525);
            this.splitContainer1.SplitterDistance = 165;
            this.splitContainer1.TabIndex = 6;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.AutoScroll = true;
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer2.Panel2.Controls.Add(this.splitModemIHarm);
            this.splitContainer2.Panel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitContainer2.Panel2MinSize = 100;
            this.splitContainer2.Size = new System.Drawing.Size(165, 525);
            this.splitContainer2.SplitterDistance = 396;
            this.splitContainer2.TabIndex = 4;
            // 
            // splitModemIHarm
            // 
            this.splitModemIHarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitModemIHarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitModemIHarm.Location = new System.Drawing.Point(0, 0);
            this.splitModemIHarm.Name = "splitModemIHarm";
            this.splitModemIHarm.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitModemIHarm.Panel1
            // 
            this.splitModemIHarm.Panel1.AutoScroll = true;
            this.splitModemIHarm.Panel1.Controls.Add(this.panelModem);
            // 
            // splitModemIHarm.Panel2
            // 
            this.splitModemIHarm.Panel2.AutoScroll = true;
            this.splitModemIHarm.Panel2.Controls.Add(this.panel1);
            this.splitModemIHarm.Size = new System.Drawing.Size(165, 125);
            this.splitModemIHarm.SplitterDistance = 52;
            this.splitModemIHarm.TabIndex = 4;
            // 
            // panelModem
            // 
            this.panelModem.Controls.Add(this.labelNrTel);
            this.panelModem.Controls.Add(this.button1);
            this.panelModem.Controls.Add(this.label1);
            this.panelModem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModem.Location = new System.Drawing.Point(0, 0);
            this.panelModem.MinimumSize = new System.Drawing.Size(0, 80);
            this.panelModem.Name = "panelModem";
            this.panelModem.Size = new System.Drawing.Size(163, 80);
            this.panelModem.TabIndex = 3;
            // 
            // labelNrTel
            // 
            this.labelNrTel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelNrTel.Location = new System.Drawing.Point(12, 27);
            this.labelNrTel.Name = "labelNrTel";
            this.labelNrTel.Size = new System.Drawing.Size(139, 16);
            this.labelNrTel.TabIndex = 2;
            this.labelNrTel.Text = "( z nr )";
            this.labelNrTel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(44, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Rozłącz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(12, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Połączenie modemowe";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 67);
            this.panel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(44, 45);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Pokaż błędy";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(4, 5);
            this.label2.MinimumSize = new System.Drawing.Size(0, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 70);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Location = new System.Drawing.Point(0, -3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(8, 4);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(798, 528);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage1.Controls.Add(this.webBrowser1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(790, 500);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "  Aktualności  ";
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(790, 500);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.TabStop = false;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // contextTabControl
            // 
            this.contextTabControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zamknijZakładkęToolStripMenuItem,
            this.zamknijWszystkieToolStripMenuItem,
            this.zamknijWszystkieToolStripMenuItem1});
            this.contextTabControl.Name = "contextTabControl";
            this.contextTabControl.Size = new System.Drawing.Size(254, 70);
            this.contextTabControl.Opening += new System.ComponentModel.CancelEventHandler(this.contextTabControl_Opening);
            // 
            // zamknijZakładkęToolStripMenuItem
            // 
            this.zamknijZakładkęToolStripMenuItem.Name = "zamknijZakładkęToolStripMenuItem";
            this.zamknijZakładkęToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.zamknijZakładkęToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.zamknijZakładkęToolStripMenuItem.Text = "Zamknij zakładkę ";
            this.zamknijZakładkęToolStripMenuItem.Click += new System.EventHandler(this.zamknijZakładkęToolStripMenuItem_Click);
            // 
            // zamknijWszystkieToolStripMenuItem
            // 
            this.zamknijWszystkieToolStripMenuItem.Name = "zamknijWszystkieToolStripMenuItem";
            this.zamknijWszystkieToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.zamknijWszystkieToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.zamknijWszystkieToolStripMenuItem.Text = "Zamknij wszystkie";
            this.zamknijWszystkieToolStripMenuItem.Click += new System.EventHandler(this.zamknijWszystkieToolStripMenuItem_Click);
            // 
            // zamknijWszystkieToolStripMenuItem1
            // 
            this.zamknijWszystkieToolStripMenuItem1.Name = "zamknijWszystkieToolStripMenuItem1";
            this.zamknijWszystkieToolStripMenuItem1.Size = new System.Drawing.Size(253, 22);
            this.zamknijWszystkieToolStripMenuItem1.Text = "Zamknij wszystkie oprócz bieżącej";
            this.zamknijWszystkieToolStripMenuItem1.Click += new System.EventHandler(this.zamknijWszystkieToolStripMenuItem1_Click);
            // 
            // openFileDialog11
            // 
            this.openFileDialog11.Title = "Wybierz plik zawierający kopie zapasową";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "Wybierz plik licencji";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerINTE
            // 
            this.timerINTE.Enabled = true;
            this.timerINTE.Interval = 3000;
            this.timerINTE.Tick += new System.EventHandler(this.timerINTE_Tick);
            // 
            // timerListaOdczytow
            // 
            this.timerListaOdczytow.Interval = 7000;
            this.timerListaOdczytow.Tick += new System.EventHandler(this.timerListaOdczytow_Tick);
            // 
            // timerRobOdczyt
            // 
            this.timerRobOdczyt.Interval = 9000;
            this.timerRobOdczyt.Tick += new System.EventHandler(this.timerRobOdczyt_Tick);
            // 
            // timerShowHidePanel
            // 
            this.timerShowHidePanel.Enabled = true;
            this.timerShowHidePanel.Interval = 500;
            this.timerShowHidePanel.Tick += new System.EventHandler(this.timerShowHidePanel_Tick);
            // 
            // tmSprawdzarki
            // 
            this.tmSprawdzarki.Enabled = true;
            this.tmSprawdzarki.Interval = 300000;
            this.tmSprawdzarki.Tick += new System.EventHandler(this.tmSprawdzarki_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 573);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(850, 500);
            this.Name = "MainForm";
            this.Text = "miniMAG";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.contextMenuKasa.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextTree.ResumeLayout(false);
            this.contextMenuSklep.ResumeLayout(false);
            this.contextMenuBaza.ResumeLayout(false);
            this.contextMenuRaport.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitModemIHarm.Panel1.ResumeLayout(false);
            this.splitModemIHarm.Panel2.ResumeLayout(false);
            this.splitModemIHarm.ResumeLayout(false);
            this.panelModem.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.contextTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
