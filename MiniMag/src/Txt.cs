/*
 * Moves an article database (goods, groups, units of measure, VAT rates and multi-barcodes)
 * between the application's SQL tables and text files, and separately writes or reads any
 * DataTable as delimited text. Each constructor sets flags that button3_Click checks to pick one
 * of four paths: delimited export, delimited import, Export, or the inline file import. The
 * comboBox2 index picks the range: 0 goods, 1 groups, 2 units, 3 VAT, 4 multi-codes, 5 everything.
 * For range 5, the parts pass through temporary files "0.$$$" to "4.$$$" in the working directory.
 * These are joined or split at lines "%1" to "%5".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace MiniMag
{
    public partial class Txt : Form
    {
        /// <summary>
        /// Tools and T are two separate instances of the same helper class. Tools fills the combo
        /// box, creates new databases and feeds ValidMultiEan. T drives the progress messages, the
        /// limit list in button3_Click and the file appending in Export.
        /// </summary>
        private Tools Tools = new Tools();
        /// <summary>
        /// Shared by every database step: SqlDB runs single statements and table copies, DB returns
        /// query results as DataTables, and the same instance is handed to Ecr and ExportVAT.
        /// </summary>
        private GridSuport FTD = new GridSuport();
        private Tools T = new Tools();
        /// <summary>
        /// Public, and set to true only just before the dialog closes after a completed file
        /// import, so the code that opened the form can read it once the dialog has closed.
        /// </summary>
        public bool m_imp = false;
        /// <summary>
        /// Key of the target article database. In import it is reread from comboBox1, and 0 there
        /// means no database exists yet, so the first section that has data creates one named after
        /// textImport and stores its key here.
        /// </summary>
        private int PIDBazy;
        private bool m_eksport = false;
        /// <summary>
        /// These two flags are set only by the DataTable constructor. button3_Click tests them
        /// before any article-database logic, so the delimited-text mode never reaches the other
        /// paths.
        /// </summary>
        bool eksportSQL = false;
        bool importSQL = false;

        public Txt(int PIDBazy, bool eksport)
        {
            InitializeComponent();
            this.PIDBazy = PIDBazy;
            m_eksport = eksport;
            // Selecting "Wszystko" fires comboBox2_SelectedIndexChanged right away. That handler
            // reads m_eksport and PIDBazy, so it only works correctly because both are assigned on
            // the lines above.
            comboBox2.SelectedIndex = 5;
            // Fills comboBox1 from the bazy table with nazwa as the display text. Later code casts
            // every item to AddValue and uses Value as the database key.
            Tools.FillComboBox(comboBox1, "select * from bazy", "nazwa");
            comboBox1.SelectedIndex = Tools.ComboBoxFind(comboBox1, PIDBazy);
            if (m_eksport)
            {
                groupBox1.Text = "Eksport bazy towarowej do pliku";
                this.Text = "Eksport";
                textImport.Visible = false;
            }
            else
            {
                comboBox1.Visible = false;
                groupBox1.Text = "Import bazy towarowej z pliku";
                textImport.Visible = true;

                int i = 0;
                // "Brak" as the selection means no database is chosen, so a free name is proposed.
                // ChangeNameIfExist starting with i = 0 and no suffix returns "NowaBaza", or the
                // first of "NowaBaza1", "NowaBaza2" and so on that is not already taken.
                if ((comboBox1.SelectedItem as AddValue).Display == "Brak")
                {
                    textImport.Text = ChangeNameIfExist("NowaBaza", ref i, "");
                }
                else
                {
                    // With an existing database the name is fixed and read-only. textImport then
                    // only feeds messages and the tab title, because CreateNewArticleDB is called
                    // only while PIDBazy is 0.
                    textImport.Text = (comboBox1.SelectedItem as AddValue).Display;
                    textImport.ReadOnly = true;
                }

                this.Text = "Import";
            }
        }

        /// <summary>
        /// No database combo is filled in this mode. The DataTable is kept by reference, so
        /// importPoleceniaSQL refills the caller's own table. groupBox2 sits at the same position
        /// as groupBox1 and replaces it on screen.
        /// </summary>
        public Txt(DataTable dt, bool import)
        {
            InitializeComponent();

            if (import)
            {
                importSQL = true;
            }
            else
            {
                eksportSQL = true;
            }

            dtSQL = dt;
            groupBox1.Visible = false;
            groupBox2.Visible = true;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A file dialog can change the process working directory. The temporary "*.$$$" files
            // use relative paths, so the directory is restored to keep them in one place.
            string curr = Directory.GetCurrentDirectory();
            if (!m_eksport)
            {//bierzemy
                openFileDialog1.Filter = "txt pliki (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                openFileDialog1.Title = "Wybierz plik do importu";
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() == DialogResult.OK) myTextBox1.Text = openFileDialog1.FileName;
            }
            else
            {//dajemy
                openFileDialog1.Filter = "txt pliki (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                string fname = "";
                // Proposes a file name from the database name and the range. For example, database
                // "Sklep" with range 2 gives "Sklep_jm.txt", and range 5 gives "Sklep.txt".
                if (comboBox2.SelectedIndex == 0)
                    fname = (comboBox1.SelectedItem as AddValue).Display + "_towary.txt";
                if (comboBox2.SelectedIndex == 1)
                    fname = (comboBox1.SelectedItem as AddValue).Display + "_grupy.txt";
                if (comboBox2.SelectedIndex == 2)
                    fname = (comboBox1.SelectedItem as AddValue).Display + "_jm.txt";
                if (comboBox2.SelectedIndex == 3)
                    fname = (comboBox1.SelectedItem as AddValue).Display + "_vat.txt";
                if (comboBox2.SelectedIndex == 4)
                    fname = (comboBox1.SelectedItem as AddValue).Display + "_wielokody.txt";
                if (comboBox2.SelectedIndex == 5)
                    fname = (comboBox1.SelectedItem as AddValue).Display + ".txt";
                saveFileDialog1.Filter = "txt pliki (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                saveFileDialog1.Title = "Eksport do pliku";
                saveFileDialog1.FileName = fname;
                // The overwrite prompt is turned off here because Export asks about an existing
                // file itself before writing.
                saveFileDialog1.OverwritePrompt = false;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK) myTextBox1.Text = saveFileDialog1.FileName;
            }
            Directory.SetCurrentDirectory(curr);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The delimited-text modes are checked first. After them, m_eksport separates export
            // from import, and the import branch validates the name, the path and that the file
            // exists before doing any work.
            if (eksportSQL)
            {
                eksportPoleceniaSQL();
            }
            else if (importSQL)
            {
                importPoleceniaSQL();
            }
            else if (m_eksport)
            {
                Export();
            }
            else if (textImport.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę bazy towarowej!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (myTextBox1.Text.Trim() == "")
            {
                MessageBox.Show("Wybierz scieżkę do pliku!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (!File.Exists(myTextBox1.Text.Trim()))
            {
                MessageBox.Show("Nie ma takiego pliku!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                AddValue av = (AddValue)comboBox1.SelectedItem;
                // Reread from the combo box. In import the combo box is hidden and was set to the
                // database passed in, so 0 here means "Brak" and a new database will be created
                // later.
                PIDBazy = (int)av.Value;
                if (PIDBazy > 0)
                {
                    if (comboBox2.SelectedIndex == 5)
                    {
                        if (MessageBox.Show("Import nadpisze bazy: Towarów, Grup, JM, i VAT, Czy importować?", Properties.Resources.Title, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    // Only for a goods-only import into a database that already has goods not
                    // marked skasowany. A non-null result from LinkToDB is treated as "at least
                    // one row exists".
                    if (comboBox2.SelectedIndex == 0 && comboBox2.SelectedIndex != 5)
                        if (FTD.SqlDB.LinkToDB("select pid from produkty where skasowany = 'false' and pid_bazy=" + PIDBazy) != null)
                        {
                            if (MessageBox.Show("Import usunie dotychczasową bazę, Czy importować?", Properties.Resources.Title, 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                        }
                }

                int zakres = comboBox2.SelectedIndex;
                // This limit list also drives the checks below. [0] is the PLU limit, [1] the
                // group-id limit, [2] the name length and [5] the multi-code count. [3] above 0
                // requires unique names. [4] equal to 1 or 2 turns the limit checks on, and 2 also
                // triggers the warning here.
                List<int> MaxParam = T.GetMaxParamEcr(PIDBazy);
                if (zakres == 0 || zakres == 5)
                    if (MaxParam[4] == 2)
                        if (MessageBox.Show("Uwaga: Po wykonaniu importu bazy towarowej konieczne będzie wykonanie inicjalizacji towarów na wszystkich kasach przypisanych do tej bazy! Czy kontynuować?", Properties.Resources.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                            return;

                // Each section reads its part with Ecr.FillOutFile, using a format name per table.
                // A null result is treated as nothing read, and the section then writes nothing.
                Ecr Ecr = new Ecr(FTD);
                DataTable dt = null;
                bool Abort = false;
                if (zakres == 5)
                {
                    // Make5Files splits the combined file into the five temporary parts. When it
                    // fails, Abort skips every section, but the temporary files are still deleted
                    // and the abort ends the method without a success message.
                    if (!Make5Files())
                    {
                        MessageBox.Show("Importowany plik: " + myTextBox1.Text.Trim() + " ma niepoprawny format!",
                            Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Abort = true;
                    }
                }
                // For single-range imports this stays the user's path. For range 5 each section
                // replaces it with its own temporary part before reading.
                string fname = myTextBox1.Text.Trim();

                //////////////// grupy ////////////////
                if ((zakres == 1 || zakres == 5) && !Abort)
                {//grupy
                    if (zakres == 5) fname = "1.$$$";
                    dt = Ecr.FillOutFile("ogrupa", fname, 0, PIDBazy);
                    if (dt != null)
                    {
                        if (MaxParam[4] == 2 || MaxParam[4] == 1)
                        {
                            // The last row of an id-sorted selection holds the largest group id.
                            // For example, ids 1, 2 and 7 give 7, which stops the import when
                            // MaxParam[1] is 5.
                            DataRow[] dr = dt.Select("id>0", "id");
                            Int32 GrIdTmp = (Int32)dr[dr.Length - 1]["id"];
                            if (GrIdTmp > MaxParam[1])
                            {
                                MessageBox.Show("Wybrana baza towarowa ma tylko max: " + MaxParam[1] + " - grup towarowych, " +
                                        "a w importowanym pliku max ID grupy wynosi: " + GrIdTmp + ", import bazy niemożliwy!",
                                        Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dt = null;
                                Abort = true;
                            }
                        }
                    }
                    if (dt != null)
                    {
                        // The database is created by the first section that actually has rows.
                        // Because PIDBazy is updated, every later section writes into that same
                        // new database.
                        if (PIDBazy == 0)
                            PIDBazy = Tools.CreateNewArticleDB(null, textImport.Text, false, false, -1);
                        // Copies the group rows into the grupy table, passing PIDBazy for the
                        // pid_bazy column.
                        FTD.SqlDB.CopyTable(dt, "grupy", 'D', SqlDB.ValidateKey.None,
                            PIDBazy, "pid_bazy");
                    }
                }

                //////////////// multikody ////////////////
                DataTable WDT = null;
                // Multi-codes are read and checked before units, VAT and goods, so a limit failure
                // can stop the rest. They are stored only in the last section, once goods exist.
                if ((zakres == 4 || zakres == 5) && !Abort)
                {
                    if (zakres == 5) fname = "4.$$$";
                    WDT = Ecr.FillOutFile("odbarkod", fname, 0, PIDBazy);
                    if (WDT != null)
                        Abort = !ValidMultiEan(ref WDT);
                    // During a full import the groups copied just above are deleted again when the
                    // multi-code check aborts.
                    if (Abort && zakres == 5)//czyli import wszystko a multikody sa nie tak jak kasa...
                        FTD.SqlDB.LinkToDB("delete from grupy where pid_bazy=" + PIDBazy);
                }

                //////////////// jednostki ////////////////
                if ((zakres == 2 || zakres == 5) && !Abort)
                {//jednostki
                    if (zakres == 5) fname = "2.$$$";
                    dt = Ecr.FillOutFile("ojednost", fname, 0, PIDBazy);
                    if (dt != null)
                    {
                        if (PIDBazy == 0)
                            PIDBazy = Tools.CreateNewArticleDB(null, textImport.Text, false, false, -1);
                        FTD.SqlDB.CopyTable(dt, "jm", 'D', SqlDB.ValidateKey.None,
                            PIDBazy, "pid_bazy");
                    }
                }

                //////////////// vat ////////////////
                if ((zakres == 3 || zakres == 5) && !Abort)
                {//vat
                    if (zakres == 5) fname = "3.$$$";
                    dt = Ecr.FillOutFile("opodatek", fname, 0, PIDBazy);
                    if (dt != null)
                    {
                        if (PIDBazy == 0)
                            PIDBazy = Tools.CreateNewArticleDB(null, textImport.Text, false, false, -1);
                        HandleEcr HE = new HandleEcr();
                        // VAT rows are written through HandleEcr.CreateVAT rather than CopyTable.
                        HE.CreateVAT(dt, 0, null, PIDBazy);
                    }
                }

                //////////////// towary ////////////////
                if ((zakres == 0 || zakres == 5) && !Abort)
                {//towary
                    if (zakres == 5) fname = "0.$$$";
                    // Goods cannot be imported without VAT rates in the target database, so this
                    // stops at once. Missing groups or units only ask for confirmation.
                    object t = FTD.SqlDB.LinkToDB("select pid from vat where pid_bazy=" + PIDBazy);
                    if (t == null)
                    {
                        MessageBox.Show("Brak stawek VAT. Import niemożliwy. \nZdefiniuj lub zaimportuj z kasy stawki VAT i powtórz operację.",
                            Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    t = FTD.SqlDB.LinkToDB("select pid from grupy where pid_bazy=" + PIDBazy);
                    if (t == null)
                    {
                        if (MessageBox.Show("Brak zdefiniowanych grup towarowych. \nZaleca się najpierw zaimportować lub zdefiniować grupy." +
                            "\nCzy chcesz kontynuować?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    t = FTD.SqlDB.LinkToDB("select pid from jm where pid_bazy=" + PIDBazy);
                    if (t == null)
                    {
                        if (MessageBox.Show("Brak zdefiniowanych JM!\nZaleca się najpierw zaimportować lub zdefiniować JM!" +
                            "\nCzy chcesz kontynuować?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }

                    // The buttons stay disabled while the goods file is read and written. DoEvents
                    // lets the progress message paint before the long FillOutFile call.
                    button1.Enabled = false;
                    button3.Enabled = false;
                    button4.Enabled = false;
                    T.InitMessage(5);
                    T.SetMessage("Czytam plik TXT ...");
                    Application.DoEvents();
                    dt = Ecr.FillOutFile("towarmax2", fname, 0, PIDBazy); 
                    if (dt != null)
                    {
                        // The two sorted selections give the largest PLU and the largest group id.
                        // For example, rows with PLU 3 and 10 and groups 4 and 2 give PLUTmp 10
                        // and GrIdTmp 4.
                        DataRow[] dr = dt.Select("plu>0","plu");
                        Int32 PLUTmp = (Int32)dr[dr.Length - 1]["plu"];
                        dr = dt.Select("plu>0","id_grupy");
                        Int32 GrIdTmp = (Int32)dr[dr.Length - 1]["id_grupy"];
                        // These goods checks run only when MaxParam[4] is 1 or 2. Each failing
                        // check clears dt, so nothing is written and the later checks are skipped.
                        if (MaxParam[4] == 2 || MaxParam[4] == 1)
                        {
                            if (PLUTmp > MaxParam[0])
                            {
                                MessageBox.Show("Wybrana baza towarowa ma tylko max: " + MaxParam[0] + " - PLU, \n" +
                                    "a w importowanym pliku max PLU wynosi: " + PLUTmp + ", import bazy niemożliwy!",
                                    Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dt = null;
                                Abort = true;
                            }
                            if (GrIdTmp > MaxParam[1])
                            {
                                MessageBox.Show("Wybrana baza towarowa ma tylko max: " + MaxParam[1] + " - grup towarowych, " +
                                        "a w importowanym pliku max ID grupy wynosi: " + GrIdTmp + ", import bazy niemożliwy!",
                                        Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dt = null;
                                Abort = true;
                            }
                            if (dt != null)
                            {
                                // LenN is the longest name seen so far. The check therefore fires
                                // on the first row whose name pushes the maximum over the limit,
                                // and that row's PLU is reported. The limit is 40 whenever
                                // MaxParam[8] is 1.
                                int LenN = 0;
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {//sprawdzenie czy ilosc znakow nazwy sie zgadza a jak nie to przerwij
                                    if (dt.Rows[i]["nazwa"].ToString().Trim().Length > LenN)
                                        LenN = dt.Rows[i]["nazwa"].ToString().Trim().Length;
                                    int Max = MaxParam[2];
                                    if (MaxParam[8] == 1) Max = 40;
                                    if (LenN > Max && MaxParam[4] > 0)
                                    {
                                        MessageBox.Show("Wybrana baza towarowa ma tylko max: " + MaxParam[2] + " - znaków w nazwie towaru, " +
                                            "a w importowanym pliku jest: " + LenN + ", na PLU = " + dt.Rows[i]["plu"] + ", import bazy niemożliwy!",
                                            Properties.Resources.Title,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        dt = null;
                                        Abort = true;
                                        break;
                                    }
                                }
                            }
                            if (dt != null && MaxParam[3] > 0)
                            {//sprawdzenie czy nazwa nie zduplikowana a jak tak to przerwij
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    // Single quotes are doubled for the DataTable filter syntax,
                                    // so the name Jan's becomes nazwa='Jan''s'. More than one
                                    // match means another row has the same name, and the first
                                    // such row stops the import.
                                    if (dt.Select("nazwa='" + dt.Rows[i]["nazwa"].ToString().Replace("'", "''") + "'").Length > 1)
                                    {
                                        MessageBox.Show("Dla kas II-gen. nazwa musi być unikalna. Powtórzona nazwa: " + dt.Rows[i]["nazwa"] +
                                            " (PLU = " + dt.Rows[i]["plu"] + "), import bazy niemożliwy!",
                                            Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        dt = null;
                                        Abort = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (dt != null)
                    {
                        if (PIDBazy == 0)
                            PIDBazy = Tools.CreateNewArticleDB(null, textImport.Text, false, false, -1);
                        T.SetMessage("Zapis do bazy towarowej ...");
                        // Copies the goods into produkty for this database.
                        FTD.SqlDB.CopyTable(dt, "produkty", 'D', SqlDB.ValidateKey.None,
                            PIDBazy, "pid_bazy");
                        // Słowniki zapisano przed towarami: towary dostają pid stawki, grupy i jednostki wg ich numerów
                        Faktura.Sql("update produkty set pid_vat = (select pid from vat where vat.id = produkty.id_vat and vat.pid_bazy = @p0),"
                            + " pid_grupy = (select pid from grupy where grupy.id = produkty.id_grupy and grupy.pid_bazy = @p0),"
                            + " pid_jm = (select pid from jm where jm.id = produkty.id_jm and jm.pid_bazy = @p0) where pid_bazy = @p0", PIDBazy);
                        // Every register row in kasy linked to this database is flagged for
                        // initialization. T.ClearDuplicateEan then runs for the same database.
                        FTD.SqlDB.LinkToDB("update kasy set inicjalizacja='true' where pid_bazy=" + PIDBazy);
                        T.ClearDuplicateEan(PIDBazy);
                    }
                    // Re-enabled on both outcomes, since the section does not return after
                    // disabling the buttons.
                    button1.Enabled = true;
                    button3.Enabled = true;
                    button4.Enabled = true;
                }

                //////////////// multikody ////////////////
                if ((zakres == 4 || zakres == 5) && !Abort)
                {//multi
                    HandleEcr HE = new HandleEcr();
                    Int32 ilosc = 0;
                    FTD.SqlDB.LinkToDB("select count(pid) from wielokody where pid_bazy=" + PIDBazy, ref ilosc);
                    // A null WDT means the multi-code part was empty or the user declined it in
                    // ValidMultiEan. Multi-codes already in the database are then deleted only if
                    // the user agrees.
                    if (WDT == null && ilosc > 0)
                    {
                        if (MessageBox.Show("W bazie towarowej: " + textImport.Text + " są wielokody!\nWybrano opcję nie importowania ich do tej bazy\n" +
                            "Czy wykasować je z niej?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            FTD.SqlDB.LinkToDB("delete from wielokody where pid_bazy=" + PIDBazy, ref ilosc);
                        }
                    }
                    // The same ilosc now receives the number of produkty rows for the database.
                    // Multi-codes are stored only when this count is above zero.
                    FTD.SqlDB.LinkToDB("select count(pid) from produkty where pid_bazy=" + PIDBazy, ref ilosc);
                    if (WDT != null)
                    {
                        if (ilosc > 0)
                        {
                            if(PIDBazy == 0)
                                PIDBazy = Tools.CreateNewArticleDB(null, textImport.Text, false, false, -1);
                            // Stores the validated multi-code rows through HandleEcr using the
                            // ReadAll operation.
                            HE.MultiBarcode(HandleEcr.MultiBarcodeOper.ReadAll, 0, PIDBazy, Ecr, WDT);
                        }
                        if (ilosc == 0)
                        {
                            MessageBox.Show("Import wielokodów jest niemożliwy, ponieważ nie ma ani jednego towaru w wybranej bazie towarowej!",
                                Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Clearing WDT makes a multi-code-only import report an empty file or
                            // an aborted import.
                            WDT = null;
                        }
                    }
                }
                if (zakres == 5)
                {
                    // Removes the temporary parts on every path that reaches this point, including
                    // aborts. Early returns in the goods section skip this step.
                    File.Delete("0.$$$");
                    File.Delete("1.$$$");
                    File.Delete("2.$$$");
                    File.Delete("3.$$$");
                    File.Delete("4.$$$");
                }
                T.SetMessage("Operacja zakończona");
                T.EndMessage();
                // Each abort path has already shown its own message, so the method ends here
                // without a summary.
                if (Abort) return;
                // The result depends on the last table read. For range 4 it is WDT. For other
                // ranges it is dt, which for range 5 is the goods table.
                if ((dt != null && zakres != 4) || (zakres == 4 && WDT != null))
                {
                    // Shows the trial-licence variant of the completion message only when the
                    // licence reports a limit and goods were part of the import.
                    if (MainForm.MForm.m_licencja.isLimit() && (zakres == 0 || zakres == 5))
                        MessageBox.Show("Import zakończony.\nWersja testowa - ograniczenie do 50 towarów. \nPełna wersja programu dostępna po zakupieniu licencji.",
                            Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show("Import zakończony.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Pusty plik TXT lub import przerwany!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The tree and the database's tab are refreshed by a node with nazwa "baza" and
                // the database key. Any exception there is swallowed, so m_imp is still set and
                // the dialog still closes.
                MainForm.nodeID n = new MainForm.nodeID();
                n.nazwa = "baza";
                n.pid = PIDBazy;
                try
                {
                    MainForm.MForm.RefreshTreeView();
                    MainForm.MForm.CreateTabIfNotExist(n, this.textImport.Text, false);
                    TabArticle TabA = (TabArticle)MainForm.MForm.FindAndRetTab(n);
                    TabA.Init(true);
                    MainForm.MForm.RefrefshTabContent("jm", PIDBazy);
                    MainForm.MForm.RefrefshTabContent("vat", PIDBazy);
                    MainForm.MForm.RefrefshTabContent("gr", PIDBazy);
                }
                catch
                {
                }
                m_imp = true;
                this.Close();
            }
        }

        private void Export()
        {
            if (myTextBox1.Text.Trim() == "")
            {
                MessageBox.Show("Wybierz scieżkę do pliku!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // A Value of 0 means no database is chosen, which is checked here before anything is
            // written.
            AddValue av = (AddValue)comboBox1.SelectedItem;
            PIDBazy = (int)av.Value;
            if (av.Value == 0)
            {
                MessageBox.Show("Wybierz bazę towarową!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Overwriting is confirmed here, because the save dialog was opened with its own
            // overwrite prompt turned off.
            if (File.Exists(myTextBox1.Text.Trim()))
            {
                if (MessageBox.Show("Jest już taki plik! Czy nadpisać go?", Properties.Resources.Title,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            Ecr Ecr = new Ecr(FTD);
            DataTable dt = null;

            string fname = myTextBox1.Text.Trim();
            int zakres = comboBox2.SelectedIndex;
            //////////////// towary ////////////////
            if (zakres == 0 || zakres == 5)
            {
                if (zakres == 5) fname = "0.$$$";
                // Only checks that at least one goods row not marked skasowany exists. The rows
                // are fetched again below.
                object t = FTD.SqlDB.LinkToDB("select * from produkty where skasowany = 'false' and pid_bazy=" + PIDBazy);
                if (t == null)
                {
                    MessageBox.Show("Brak towarów! Eksport niemożliwy!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                button1.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;
                T.InitMessage(3);
                T.SetMessage("Czytam plik TXT ...");
                Application.DoEvents();
                T.SetMessage("Odczyt z bazy ...");
                // The columns are listed in a fixed order and sorted by PLU for the "zbptowar2"
                // writer.
                dt = FTD.DB.GetDTFromDB("select plu,nazwa,id_vat,id_grupy,mp,id_jm,bl,ean,cena,op,wyl_zrn,wpr_ceny,lista_podr,licz_starz,cena_zak,STOP from produkty where skasowany = 'false' and pid_bazy=" + PIDBazy + " order by plu");
                T.SetMessage("Zapis do pliku TXT ...");
                // With no rows, a single-range export stops. For range 5 an empty part file is
                // created instead, so the files joined later all exist.
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("Brak towarów w bazie!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (zakres == 0) return;
                    // File.Create returns an open stream, so it is closed at once to release the
                    // file. An existing part is emptied.
                    System.IO.File.Create(fname).Close();
                } 
                else
                {
                    Ecr.FillInFile(dt, "zbptowar2", fname, 0, 'Z');
                }
                button1.Enabled = true;
                button3.Enabled = true;
                button4.Enabled = true;
            }
            //////////////// grupy ////////////////
            if (zakres == 1 || zakres == 5)
            {
                if (zakres == 5) fname = "1.$$$";
                dt = FTD.DB.GetDTFromDB("select * from grupy where pid_bazy=" + PIDBazy + " order by id");
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("Brak grup towarowych!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (zakres == 1) return;
                    System.IO.File.Create(fname).Close();
                }
                else
                {
                    Ecr.FillInFile(dt, "zgrupa", fname, 0, 'Z');
                }
            }
            //////////////// jednostki ////////////////
            if (zakres == 2 || zakres == 5)
            {
                if (zakres == 5) fname = "2.$$$";
                dt = FTD.DB.GetDTFromDB("select * from jm where pid_bazy=" + PIDBazy + " order by id");
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("Brak jednostek miary (JM)!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (zakres == 2) return;
                    System.IO.File.Create(fname).Close();
                }
                else
                {
                    Ecr.FillInFile(dt, "zjednost", fname, 0, 'Z');
                }
            }
            //////////////// vat ////////////////
            if (zakres == 3 || zakres == 5)
            {
                if (zakres == 5) fname = "3.$$$";
                // A VAT failure ends the whole export, including range 5, after ExportVAT has
                // shown its own message.
                if (!ExportVAT(PIDBazy, FTD, fname)) return;
            }
            //////////////// multikody ////////////////
            if (zakres == 4 || zakres == 5)
            {
                if (zakres == 5) fname = "4.$$$";
                dt = FTD.DB.GetDTFromDB("select plu,ean from wielokody where pid_bazy=" + PIDBazy + " order by plu");
                // Unlike the other sections, no message is shown when there are no multi-codes.
                if (dt == null || dt.Rows.Count == 0)
                {
                    if (zakres == 4) return;
                    System.IO.File.Create(fname).Close();
                }
                else
                {
                    Ecr.FillInFile(dt, "zdbarkod", fname, 0, 'Z');
                }
            }
            if (zakres == 5)
            {
                // The combined file is goods, then "%1", groups, "%2", units, "%3", VAT, "%4",
                // multi-codes, then "%5". Make5Files reads markers 1 to 5 back, and their digits
                // sum to 15.
                File.Copy("0.$$$", myTextBox1.Text.Trim(), true);
                T.AppendFileLine("%1", myTextBox1.Text.Trim());
                T.AppendFile("1.$$$", myTextBox1.Text.Trim());
                T.AppendFileLine("%2", myTextBox1.Text.Trim());
                T.AppendFile("2.$$$", myTextBox1.Text.Trim());
                T.AppendFileLine("%3", myTextBox1.Text.Trim());
                T.AppendFile("3.$$$", myTextBox1.Text.Trim());
                T.AppendFileLine("%4", myTextBox1.Text.Trim());
                T.AppendFile("4.$$$", myTextBox1.Text.Trim());
                T.AppendFileLine("%5", myTextBox1.Text.Trim());

                File.Delete("0.$$$");
                File.Delete("1.$$$");
                File.Delete("2.$$$");
                File.Delete("3.$$$");
                File.Delete("4.$$$");
            }
            T.SetMessage("Operacja zakończona");
            // The success message depends on the last table read into dt being non-null.
            if (dt != null)
                MessageBox.Show("Eksport zakończony.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            T.EndMessage();
        }

        /// <summary>
        /// Writes one line: "$", then seven tab-separated fields for VAT ids 1 to 7, then CRLF. A
        /// missing id gives "REZERWA", the ZW symbol gives "ZWOLNIONA", and any other rate gives
        /// its value with commas turned into dots. For example, ids 1 = "23,00" and 3 = ZW give
        /// "$23.00\tREZERWA\tZWOLNIONA\tREZERWA...".
        /// </summary>
        private bool ExportVAT(Int32 PIDBazy, GridSuport FTD, string Path)
        {
            DataTable dt = FTD.DB.GetDTFromDB("select * from vat where pid_bazy=" + PIDBazy);
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Brak stawek VAT! Eksport niemożliwy!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Exactly one rate with the ZW symbol is required. Both zero and more than one stop
            // the export.
            DataRow[] dr = dt.Select("symbol='ZW'");
            if (dr.Length == 0)
            {
                MessageBox.Show("Nie ma w programie stawki VAT-ZW (Symbol VAT = ZW). Uzupełnij brakującą stawkę i wykonaj opercję ponownie!",
                    Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else if (dr.Length > 1)
            {
                MessageBox.Show("Może być tylko jedna stawka VAT-ZW (Symbol VAT = ZW). Usuń niepotrzebną stawkę i wykonaj opercję ponownie!",
                    Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            string s = "$";
            for (int i = 1; i<=7; i++)
            {
                dr = dt.Select("id=" + i);
                string str;
                if (dr.Length == 0)
                {
                    str = "REZERWA";
                }
                else
                {
                    if (dr[0]["symbol"].ToString().Trim() == "ZW")
                    {
                        str = "ZWOLNIONA";
                    }
                    else
                    {
                        str = dr[0]["vat"].ToString();
                        str = str.Replace(',', '.');
                    }
                }
                s += str;
                if (i < 7)
                    s += '\t';
                else
                    s += "\r\n";
            }
            // WriteAllText creates the file or replaces any existing one.
            System.IO.File.WriteAllText(Path, s);
            return true;
        }

        private bool Make5Files()
        {
            string oneline;
            int sum = 0;
            StreamWriter fod = null;
            try
            {
                // Code page 852 is used both for the combined file and for each part written
                // below.
                using (StreamReader sr = new StreamReader(myTextBox1.Text.Trim(), System.Text.Encoding.GetEncoding(852)))
                {
                    String fname = "0.$$$";
                    // Part 0 (goods) has no opening marker and takes every line before the first
                    // '%'. The writer is opened outside a using block, so an exception closes it
                    // in the catch.
                    fod = new StreamWriter(fname, false, System.Text.Encoding.GetEncoding(852));
                    while ((oneline = sr.ReadLine()) != null)
                    {
                        // A marker line closes the current part and opens "<digit>.$$$", adding
                        // the digit to sum. An empty line throws on index 0, and a non-digit after
                        // '%' throws in Convert. Both go to the catch, and the result then depends
                        // on the sum reached so far.
                        if (oneline[0] == '%')
                        {
                            fod.Close();
                            fod.Dispose();
                            fname = oneline[1] + ".$$$";
                            sum = sum + Convert.ToInt32(oneline[1].ToString());
                            fod = new StreamWriter(fname, false, System.Text.Encoding.GetEncoding(852));
                        }
                        else
                            fod.WriteLine(oneline);
                    }
                    fod.Close();
                }
            }
            catch
            {
                if (fod != null) fod.Dispose();
                MessageBox.Show("Błędny format pliku!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Succeeds only when the marker digits total 15, as markers 1 to 5 do.
            return sum == 15;
        }

        /// <summary>
        /// Returns the first free name among name, name1, name2 and so on. Each recursive call
        /// raises i and checks name plus i. Only the deepest call, which finds a free name, appends
        /// the digit, and the outer calls return that result unchanged. Example: "NowaBaza" is
        /// taken and "NowaBaza1" is free, so the result is "NowaBaza1".
        /// </summary>
        private string ChangeNameIfExist(string name, ref int i, string add)
        {
            Int32 ilosc = 0;
            int iz = i;
            GridSuport FTDtmp = new GridSuport();
            FTDtmp.SqlDB.LinkToDB("select count(pid) from bazy where nazwa= '" + name + add + "'", ref ilosc);
            if (ilosc > 0)
            {
                i = i + 1;
                name = ChangeNameIfExist(name, ref i, i.ToString());
            }
            else
            {
                if (iz == i && i != 0)
                {
                    name = name + i.ToString();
                }
            }
            return name;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Export only: choosing range 4 warns when the database has no multi-codes, but the
            // selection is not blocked.
            if (m_eksport)
            {
                object t = FTD.SqlDB.LinkToDB("select top(1) pid from wielokody where pid_bazy=" + PIDBazy);
                if (comboBox2.SelectedIndex == 4 && t == null)
                    MessageBox.Show("Wybrana baza nie ma wielokodów!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns false only when the multi-code count exceeds the limit. When the user declines,
        /// WDT becomes null and the result is still true. If MaxParam[4] is neither 1 nor 2,
        /// nothing is checked.
        /// </summary>
        public bool ValidMultiEan(ref DataTable WDT)
        {
            if (WDT == null || WDT.Rows.Count == 0) return true;
            List<Int32> MaxParam = Tools.GetMaxParamEcr(PIDBazy);
            if (MaxParam[4] == 2)
            {
                // Example: with MaxParam[7] = 2 and MaxParam[5] = 100, a file with 150 multi-codes
                // is rejected.
                if ((MaxParam[7] == 2 || MaxParam[7] == 1) && WDT.Rows.Count > MaxParam[5])
                {
                    MessageBox.Show("Wybrana baza towarowa ma tylko: " + MaxParam[5] + " - maksymalnie wielokodów, " +
                        "a w importowanym pliku(bazie) jest aż: " + WDT.Rows.Count + ", import bazy niemożliwy!",
                        Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    WDT = null;
                    return false;
                }
                // MaxParam[7] = 1 is reported as not all registers supporting multi-codes, and 0
                // as none. In both cases the user may still choose to import them.
                if (WDT != null && MaxParam[7] == 1 && WDT.Rows.Count <= MaxParam[5])
                {
                    if (MessageBox.Show("Nie wszyskie kasy obsługują wielokody w wybranej bazie!\nCzy zaimportować je?",
                            Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        WDT = null;
                    }
                }
                if (WDT != null && MaxParam[7] == 0)
                {
                    if (MessageBox.Show("Ani jedna kasa z tej bazy nie obsługuje wielokodów!\nCzy zaimportować je?",
                            Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        WDT = null;
                    }
                }
            }
            if (MaxParam[4] == 1)
            {
                // WDT is non-null here, because this branch runs only when the MaxParam[4] == 2
                // branch, the only one that can clear it, did not.
                if (MaxParam[5] > 0 && WDT.Rows.Count > MaxParam[5])
                {
                    MessageBox.Show("Wybrana baza towarowa ma tylko max: " + MaxParam[5] + " - maksymalnie wielokodów, " +
                        "a w importowanym pliku jest aż: " + WDT.Rows.Count + ", import bazy niemożliwy!",
                        Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    WDT = null;
                    return false;
                }
                if (WDT != null && MaxParam[5] == 0)
                {
                    if (MessageBox.Show("Kasa związana z tą bazą nie obsługuje wielokodów!\nCzy zaimportować je?",
                            Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        WDT = null;
                    }
                }
            }
            return true;
        }

        private void eksportPoleceniaSQL()
        {
            // The same radio buttons pick the separator for import. radioButton1, tab, is checked
            // by default.
            string separator = "";
            if (radioButton1.Checked)
                separator = "\t";
            if (radioButton2.Checked)
                separator = ";";
            if (radioButton3.Checked)
                separator = ",";

            saveFileDialog1.Filter = "Plik tekstowy (*.txt)|*.txt";
            saveFileDialog1.FileName = "miniMAG-eksport";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            if (saveFileDialog1.FileName == "")
                return;

            // Windows-1250 is used both here and in importPoleceniaSQL, so an exported file reads
            // back with the same characters.
            using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("Windows-1250")))
            {
                string line = "";
                foreach (DataRow row in dtSQL.Rows)
                {
                    line = "";
                    // Each field is written as row[i].ToString() with no quoting, so DBNull gives
                    // an empty field. A value containing the separator or a line break will not
                    // read back as the same fields.
                    for (int i = 0; i < row.ItemArray.Length; i++)
                    {
                        line += row[i].ToString();
                        if (i < row.ItemArray.Length - 1)
                            line += separator;
                    }
                    sw.WriteLine(line);
                }
                sw.Close();
            }

            // Success is judged only by whether the file exists. The dialog closes either way.
            if (File.Exists(saveFileDialog1.FileName))
            {
                MessageBox.Show("Dane zostały wyeksportowane.", Properties.Resources.Title);
                this.Close();
            }
            else
            {
                MessageBox.Show("Wystąpił błąd podczas eksportu. Wykonaj eksport jeszcze raz.", Properties.Resources.Title);
                this.Close();
            }
        }

        private void importPoleceniaSQL()
        {
            // The space character is the fallback used only when no radio button is checked.
            char separator = ' ';
            if (radioButton1.Checked)
                separator = '\t';
            if (radioButton2.Checked)
                separator = ';';
            if (radioButton3.Checked)
                separator = ',';

            openFileDialog1.Filter = "Plik tekstowy (*.txt)|*.txt";
            openFileDialog1.FileName = "miniMAG-import";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            if (openFileDialog1.FileName == "")
                return;

            using (StreamReader sr = new StreamReader(openFileDialog1.FileName, Encoding.GetEncoding("Windows-1250")))
            {
                string line;
                bool pyt = false;
                // The copy allows the original rows to be restored if the user rejects a column
                // mismatch. dtSQL is emptied at once and refilled from the file.
                DataTable kopia = dtSQL.Copy();
                dtSQL.Rows.Clear();

                while ((line = sr.ReadLine()) != null)
                {
                    // Splitting keeps empty fields. For example, "1;abc;" with ';' gives three
                    // fields, the last one empty.
                    string[] lineSplit = line.Split(separator);
                    int ile = Math.Min(lineSplit.Length, dtSQL.Columns.Count);

                    // The column mismatch is asked about only on the first line that differs. Each
                    // line is then filled up to its own length or the column count, whichever is
                    // smaller. Fields beyond the column count are ignored.
                    if (lineSplit.Length != dtSQL.Columns.Count && !pyt)
                    {
                        pyt = true;
                        if (MessageBox.Show("W pliku jest inna ilość kolumn niż w zapytaniu SQL\n\n" +
                            "W pliku: " + lineSplit.Length + "\n\nW zapytaniu SQL: " + dtSQL.Columns.Count + "\n\nCzy kontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            // On "No", the rows already read are dropped and the saved copy is
                            // merged back, so the table is left as it was before the import.
                            dtSQL.Rows.Clear();
                            dtSQL.Merge(kopia);
                            break;
                        }

                        ile = Math.Min(lineSplit.Length, dtSQL.Columns.Count);
                    }

                    // Columns past ile keep NewRow's defaults. Each value is assigned as a string
                    // and converted to the column type. A value that cannot be converted, such as
                    // "abc" in an integer column, is stored as DBNull.
                    DataRow row = dtSQL.NewRow();
                    for (int i = 0; i < ile; i++)
                    {
                        try
                        {
                            row[i] = lineSplit[i];
                        }
                        catch
                        {
                            row[i] = DBNull.Value;
                        }
                    }
                    dtSQL.Rows.Add(row);
                }
                sr.Close();
            }
            // Closes in every case. Imported rows stay in the caller's DataTable.
            this.Close();
        }
    }
}
