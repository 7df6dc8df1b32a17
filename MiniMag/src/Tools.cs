/*
 * Collects the application's service routines around products, product bases and fiscal cash
 * registers: bulk product edits and soft deletion, deletion checks, database repair, backup,
 * restore and reset, register autodetection over serial ports, derivation of register capability
 * limits, creating and pasting product bases, report SQL, serial and key computation, and REST
 * calls. Most members share the FTD GridSuport for SQL access and talk to registers through
 * Ecr.RunDriver, where a register pid of 0 means addressing by COM port and baud rate. Long
 * operations drive the main form's status bar through InitMessage, SetMessage and EndMessage, and
 * read preferences from MainForm.MForm.
 */
namespace MiniMag
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Management;
    using System.IO.Ports;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Text;
    
    /// <summary>
    /// Summary description for Tools.
    /// </summary>
    public partial class Tools
    {
        /// <summary>
        /// Shared helper for most instance queries and commands: FTD.SqlDB.LinkToDB for scalars and
        /// FTD.DB for commands and tables. Some static and UI helpers create their own GridSuport
        /// instead.
        /// </summary>
        GridSuport FTD;
        /// <summary>
        /// Article manager built on the same GridSuport; ToLog uses it to write the log entry for a
        /// changed product.
        /// </summary>
        ArticleMgr AM;
        private string syFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        /// <summary>
        /// FTD is created first because ArticleMgr receives it in its constructor.
        /// </summary>
        public Tools() { FTD = new GridSuport(); AM = new ArticleMgr(FTD); }

        #region "Tools from ToolForm"
        /// <summary>
        /// Moves each selected product, identified by pid, into the group whose pid is PIDGrupy.
        /// Both pid_grupy and the group's id are written, so the two stay consistent. AL must hold
        /// boxed int pids, because the cast for ToLog accepts no other element type.
        /// </summary>
        public void ChangeGroup(ArrayList AL, int PIDGrupy)
        {
            // Each bulk edit below starts with the same guard: a null or empty selection only
            // shows a message and changes nothing.
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do zmiany grupy!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A null result means no group row has that pid, for example when the combo still
            // shows its placeholder with value 0. In that case nothing is changed.
            object ID = FTD.SqlDB.LinkToDB("select id from grupy where pid=" + PIDGrupy);
            if (ID == null) {
                MessageBox.Show("Nie wybrano grupy!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int n = 0; n < AL.Count; n++) {
                FTD.DB.SQLCmd("update produkty set pid_grupy=" + PIDGrupy + ", id_grupy=" + ID + " where pid=" + AL[n]);
                // Every changed product gets a log entry with attribute M; see ToLog.
                ToLog("M", (int)AL[n]);        
            }
        }
        /// <summary>
        /// Scales the price of each selected product by PercentValue percent inside SQL. For
        /// example, 15 turns 20.00 into 20.00*115/100 = 23.00, and -100 sets the price to 0.
        /// </summary>
        public void ChangePrice(ArrayList AL, decimal PercentValue)
        {
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do zmiany ceny!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Values below -100 would make the factor (100+p) negative, so they are refused before
            // anything is written.
            if (PercentValue < -100) {
                MessageBox.Show("Wartość [%] zmiany ceny jest mniejsza od -100%", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // decimal.ToString follows the current culture. Replacing the comma turns a value such
            // as -12,5 into the valid SQL number -12.5.
            string PVal = PercentValue.ToString();
            PVal = PVal.Replace(',', '.');
            for (int n = 0; n < AL.Count; n++) {
                FTD.DB.SQLCmd("update produkty set cena=cena*(100+"+PVal+")/100 where pid=" + AL[n]);
                ToLog("M", (int)AL[n]);
                // A new SqlDB is created for each product to add a price-change row for it. The
                // arguments after the pid are the same for every item.
                SqlDB SQLDB = new SqlDB(FTD);
                SQLDB.AddRowToPrzeceny( Convert.ToInt32(AL[n].ToString()), 0, false, true );
            }
        }
        /// <summary>
        /// Changes prices by an absolute amount. With UstawNaWartosc false the value is added, so
        /// negative values subtract. With it true, a non-negative value replaces the price. A
        /// negative Value together with UstawNaWartosc true changes no price, yet the product is
        /// still logged and still gets a price-change row.
        /// </summary>
        public void ChangePriceValue(ArrayList AL, decimal Value, bool UstawNaWartosc)
        {
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do zmiany ceny!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int n = 0; n < AL.Count; n++) {
                string sValue = Value.ToString().Replace(',', '.');
                if (Value < 0) {
                    if (!UstawNaWartosc) {
                        // For a reduction the current price is read first so the result is clamped
                        // at zero. A price of 3 with Value -5 is set to 0. A price of 10 with
                        // Value -5 becomes "cena=cena-5", i.e. 5, because the minus sign comes
                        // from sValue itself.
                        decimal OldValue = Convert.ToDecimal(FTD.DB.GetValueSQL("select cena from produkty where pid="+AL[n]));
                        if (OldValue + Value < 0)
                            FTD.DB.SQLCmd("update produkty set cena=0 where pid=" + AL[n]);
                        else
                            FTD.DB.SQLCmd("update produkty set cena=cena" + sValue + " where pid=" + AL[n]);
                    }
                }
                else {
                    if (UstawNaWartosc)
                        FTD.DB.SQLCmd("update produkty set cena=" + sValue + " where pid=" + AL[n]);
                    else
                        FTD.DB.SQLCmd("update produkty set cena=cena+" + sValue + " where pid=" + AL[n]);
                }
                ToLog("M", (int)AL[n]);
                SqlDB SQLDB = new SqlDB(FTD);
                SQLDB.AddRowToPrzeceny( Convert.ToInt32(AL[n].ToString()), 0, false, true );
            }
        }
        /// <summary>
        /// Assigns the unit of measure PIDJM to each selected product, storing both its pid and its
        /// id. The unit's mp value is also copied into the products when the unit row has one.
        /// </summary>
        public void ChangeJM(ArrayList AL, int PIDJM)
        {
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do zmiany JM!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            object ID = FTD.SqlDB.LinkToDB("select id from jm where pid=" + PIDJM);
            if (ID == null) {
                MessageBox.Show("Nie wybrano JM!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // MPInt stays -1 when mp is null, which selects the update that leaves the products'
            // mp untouched. Otherwise mp must be stored as an int for the cast to work.
            object MP = FTD.SqlDB.LinkToDB("select mp from jm where pid=" + PIDJM);
            int MPInt = -1;
            if (MP != null) {
                MPInt = (int)MP;
            }
            for (int n = 0; n < AL.Count; n++) {
                if (MPInt == -1)
                    FTD.DB.SQLCmd("update produkty set pid_jm=" + PIDJM + ", id_jm=" + ID + " where pid=" + AL[n]);
                else
                    FTD.DB.SQLCmd("update produkty set pid_jm=" + PIDJM + ", id_jm=" + ID + ", mp="+MPInt+" where pid=" + AL[n]);

                ToLog("M", (int)AL[n]);
            }
        }
        /// <summary>
        /// Follows the ChangeGroup pattern for VAT rates: the rate's id is looked up by pid, a
        /// missing rate stops before any update, and each product gets pid_vat, id_vat and an M log
        /// entry.
        /// </summary>
        public void ChangeVAT(ArrayList AL, int PIDVAT)
        {
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do zmiany VAT!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            object ID = FTD.SqlDB.LinkToDB("select id from vat where pid=" + PIDVAT);
            if (ID == null) {
                MessageBox.Show("Nie wybrano stawki VAT!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int n = 0; n < AL.Count; n++) {
                FTD.DB.SQLCmd("update produkty set pid_vat=" + PIDVAT + ", id_vat=" + ID + " where pid=" + AL[n]);
                ToLog("M", (int)AL[n]);        
            }
        }
        /// <summary>
        /// Compacts the main database file, optionally after repairing corrupted rows. A backup
        /// minimag.bak is taken first, a compacted copy is written to new.sdf, and that copy then
        /// replaces minimag.sdf.
        /// </summary>
        public void UtilDB(bool Repair)
        {
            // The two faktura columns are added before the file is closed and swapped, so they are
            // part of the compacted copy.
            FTD.DB.SQLCmd("ALTER TABLE faktura add column gut_1 bit DEFAULT 'false'", "", SqlDB.ValidateKey.ShutUp);
            FTD.DB.SQLCmd("ALTER TABLE faktura add column sw bit DEFAULT 'false'", "", SqlDB.ValidateKey.ShutUp);
            // mss is true when a progress bar is already showing, meaning some caller already
            // drives the status bar. In that case this method neither starts nor ends the status
            // messages and only shows its message boxes.
            bool mss = MainForm.MForm.toolProgressBar1.Visible;
            if (!mss)
                InitMessage( 3 );
            if (!mss)
                SetMessage("Naprawa bazy ...");
            string BasePath = MainForm.m_basePath;
            // The sibling paths come from replacing the exact lower-case text minimag.sdf in the
            // base path, so new.sdf and minimag.bak sit in the same folder as the database.
            string PathNew = MainForm.m_basePath.Replace("minimag.sdf", "new.sdf");
            SqlCeEngine engine = null;
            GridSuport localFTD = new GridSuport(); 
            try {
                // The shared connection is closed and the thread waits before the file is copied.
                // The copy overwrites any older minimag.bak.
                localFTD.DB.CloseConnectionDB();
                System.Threading.Thread.Sleep(1000);
                File.Copy(BasePath, MainForm.m_basePath.Replace("minimag.sdf", "minimag.bak"), true);
                System.Threading.Thread.Sleep(500);
                // This existence check, after a short pause, is the only verification of the
                // backup. Only after it passes does the method go on to replace the original file
                // below.
                if (!File.Exists(MainForm.m_basePath.Replace("minimag.sdf", "minimag.bak"))) {
                    MessageBox.Show("Błąd kopiowania bazy danych: MINIMAG.SDF -> MINIMAG.BAK", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (!mss)
                        EndMessage();
                    return;
                }
                // Max Database Size=1024 (megabytes) is given both to the engine and to the
                // compact target, so files above the engine's default size limit can be opened and
                // written.
                engine = new SqlCeEngine("Data Source=" + BasePath + ";Max Database Size=1024");
                if (Repair)
                    engine.Repair(null, RepairOption.RecoverCorruptedRows);
                
                // Compact writes a separate file. The original is deleted and the compacted file
                // moved into its name only after Compact returns, so an exception up to that point
                // leaves minimag.sdf untouched.
                engine.Compact("Data Source=" + PathNew + ";Max Database Size=1024");
                File.Delete(BasePath);
                File.Move(PathNew, BasePath);
            }
            catch (SqlCeException ex) {
                // A SqlCeException can carry several errors; each one is shown in its own message
                // box before the method returns.
                foreach (SqlCeError err in ex.Errors) {
                    MessageBox.Show(err.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (!mss)
                    EndMessage();
                return;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (!mss)
                    EndMessage();
                return;
            }
            if (engine != null)
                engine.Dispose();
            if (!mss)
                SetMessage("Operacja zakończona");
            MessageBox.Show("Naprawa bazy została zakończona.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (!mss)
                EndMessage();
        }
        /// <summary>
        /// Soft-deletes the selected products by setting skasowany='true' over pid ranges, after
        /// first purging older soft-deleted duplicates. All pids are assumed to belong to the base
        /// of the first one.
        /// </summary>
        public void DeleteArticle(ArrayList AL)
        {
            if (AL == null || AL.Count == 0) {
                MessageBox.Show("Brak zaznaczonych towarów do usunięcia", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Czy usunąć zaznaczone towary?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // The base is read from AL[0] only. ID records whether any register is bound to that
            // base. It decides both the extra warning for more than 1000 products and whether each
            // deleted pid gets a D log entry.
            int pidBazy = (int)FTD.SqlDB.LinkToDB("select pid_bazy from produkty where pid=" + AL[0]);
            object ID = FTD.SqlDB.LinkToDB("select pid from kasy where pid_bazy=" + pidBazy);
            if (ID != null && AL.Count > 1000)
                if (MessageBox.Show("Zaznaczyłeś: " + AL.Count + " towarów. Baza towarowa jest już przypisana do kas(y). \nProgram musi zapisać wszystkie usunięte towary do aktualizacji kas, \ndlatego operacja ta może potrwać nawet parę minut. \n\nCzy chcesz kontynułować?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;

            Cursor.Current = Cursors.WaitCursor;
            // Rows of this base that are already flagged skasowany and whose nazwa occurs more
            // than once are physically deleted first; the next statement does the same for
            // duplicated plu values. Only after that are the new marks set.
            FTD.SqlDB.LinkToDB("delete from produkty where nazwa in (SELECT nazwa FROM produkty WHERE pid_bazy=" + pidBazy + " GROUP BY nazwa HAVING COUNT(nazwa) > 1) and skasowany='true' and pid_bazy=" + pidBazy);
            FTD.SqlDB.LinkToDB("delete from produkty where plu in (SELECT plu FROM produkty WHERE pid_bazy=" + pidBazy + " GROUP BY plu HAVING COUNT(plu) > 1) and skasowany='true' and pid_bazy=" + pidBazy);
            
            // Sorting lets runs of consecutive pids be marked with a single ranged UPDATE. This
            // requires every element to be a boxed int.
            AL.Sort();
            int from = 0, to = 0;
            // from opens a run at the first pid or after a gap. A run closes when the next pid is
            // not consecutive or the list ends. For the list used by test(), 11,5,10,2,7,8, sorted
            // to 2,5,7,8,10,11, this issues four updates: 2-2, 5-5, 7-8 and 10-11.
            for (int n = 0; n < AL.Count; n++) {
                if (n == 0 || (((int)AL[n] > (int)AL[n - 1] + 1) && from == 0 && to == 0)) {
                    from = (int)AL[n];
                    to = 0;
                }
                if (n == AL.Count - 1 || (((int)AL[n] + 1 < (int)AL[n + 1]) && from > 0 && to == 0)) {
                    to = (int)AL[n];
                    FTD.DB.SQLCmd("update produkty set skasowany='true' where pid >=" + from + " and pid <=" + to);
                    to = 0; from = 0;
                }
                // Logging still happens once per pid, not once per range, and only when the base
                // is bound to a register.
                if (ID != null)
                    ToLog("D", (int)AL[n]);
            }
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Usunięcie zaznaczonych towarów zakończone.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Overload that uses "Brak" as the placeholder first entry.
        /// </summary>
        public void FillComboBox(ComboBox ComboBox, string SQLCmd, string FieldName)
        {
            FillComboBox(ComboBox, SQLCmd, FieldName, "Brak");
        }
        /// <summary>
        /// Binds the combo to an ArrayList of AddValue items: a placeholder with value 0 comes
        /// first, then one item per row built from the FieldName text and the int pid. The query
        /// must return a pid column and a non-null string in FieldName, or the casts throw. A local
        /// GridSuport is used here, not the FTD field.
        /// </summary>
        public void FillComboBox(ComboBox ComboBox, string SQLCmd, string FieldName, string FirstPosition)
        {
            GridSuport FTD = new GridSuport();
 			string sqlstm = SQLCmd;
			DataTable dt = FTD.DB.GetDTFromDB(sqlstm);
			ArrayList myAL = new ArrayList();
			myAL.Add(new AddValue(FirstPosition, 0));
            foreach (DataRow pRow in dt.Rows) {
                myAL.Add(new AddValue((string)pRow[FieldName], (int)pRow["pid"]));
			}
			ComboBox.DataSource = myAL;
			ComboBox.DisplayMember = "Display";
			ComboBox.ValueMember = "Value";
            // A fresh BindingContext keeps this combo's current position independent of other
            // controls bound through the form's shared context.
            ComboBox.BindingContext = new BindingContext();            
        }
        /// <summary>
        /// Returns the list index of the item whose Value equals PID. PID 0 and an unknown PID both
        /// return 0, the placeholder position that FillComboBox puts first. Items must be AddValue,
        /// or the foreach cast throws.
        /// </summary>
        public int ComboBoxFind(ComboBox ComboBox, int PID)
        {
            int ff = 0;// Return value
            // First position
            if (PID == 0) 
                return 0;
            foreach (AddValue item in ComboBox.Items) {
                if (item.Value == PID) {
                    return ff;
                }
                ff++;
            }
            return 0;
            
        }
        /// <summary>
        /// Records a change of one product through AM, passing its plu. Deletions (attribute D)
        /// pass an empty string where other attributes pass null. The pid must exist, because the
        /// row's plu is cast directly.
        /// </summary>
        public void ToLog(string Attr, int PID)
        {
            DataRow DR = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + PID);
            AM.WriteToLogEcr(Attr, PID, (int)DR["plu"], Attr == "D"? "" : null);
            // Non-delete changes set operacja to M only where it is still null, so an earlier mark
            // such as N on a newly added product is kept.
            if (Attr != "D")
            FTD.SqlDB.LinkToDB("update produkty set operacja='M' where operacja is null and pid=" + PID);
        }
        /// <summary>
        /// Deletes receipt lines in sprzedaz between D1 and D2 inclusive, either for one register
        /// or, with PIDKasy 0, for all of them. The count is taken first, so the message can report
        /// it and an empty range deletes nothing. The dates are inlined through DateTime's string
        /// conversion, so their text follows the current culture.
        /// </summary>
        public void DeleteFromSales(int PIDKasy, DateTime D1, DateTime D2)
        {
            object ID;
            if (PIDKasy == 0) {
                ID = FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where data >= '" + D1 + "' and data <= '" + D2 + "'");
            }
            else {
                ID = FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where pid_kasy=" + PIDKasy + " and data >= '" + D1 + "' and data <= '" + D2 + "'");
            }
            if (ID == null || (int)ID == 0) {
                MessageBox.Show("Brak sprzedaży w zadanym okresie!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (PIDKasy == 0) {
                FTD.SqlDB.LinkToDB("delete from sprzedaz where data >= '" + D1 + "' and data <= '" + D2 + "'");
            }
            else {
                FTD.SqlDB.LinkToDB("delete from sprzedaz where pid_kasy=" + PIDKasy + " and data >= '" + D1 + "' and data <= '" + D2 + "'");
            }
            MessageBox.Show("Usunięto " + ID + " pozycji paragonowych.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Deletes the product base selected in FTD.BS together with every row keyed by its
        /// pid_bazy. The bazy row itself is not touched here. A false return means nothing was
        /// deleted.
        /// </summary>
        public static bool DeleteArticleDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            // A base still assigned to any register cannot be removed.
            if (FTD.SqlDB.LinkToDB("select pid from kasy where pid_bazy=" + DR["pid"]) != null) {
                MessageBox.Show("Aby usunąć bazę należy usunąć wszystkie kasy przypisane do tej bazy towarowej.", "Nie można usunąć bazy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
	    	bool Question = false;
		    // A base without active products is deleted without asking; otherwise the user must
		    // confirm.
		    if (FTD.SqlDB.LinkToDB("select pid from produkty where skasowany = 'false' and pid_bazy=" + DR["pid"]) == null)
            	Question = true;
            if (!Question)
                if (MessageBox.Show("Usunięcie bazy wiąże się ze usunięciem wszystkich towarów i słowników z tej bazy. \n\nCzy chcesz usunąć bazę?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            // Price-change rows go first because their EXISTS test joins to produkty, which is
            // emptied next. Any error in this step is swallowed so the remaining deletions still
            // run.
            try{
                // Usuniecie przecenki z tabeli przeceny
                FTD.SqlDB.LinkToDB("delete from przeceny where EXISTS (SELECT 1 AS Expr1 FROM produkty WHERE (pid = przeceny.pid_tow) AND (pid_bazy =" + DR["pid"] + "))");
            }
            catch{}

            // Usuniecie towarów z tabeli produkty
            FTD.SqlDB.LinkToDB("delete from produkty where pid_bazy=" + DR["pid"]);

            // Usuniecie grup
            FTD.SqlDB.LinkToDB("delete from grupy where pid_bazy=" + DR["pid"]);

            // Usuniecie jednostek miary
            FTD.SqlDB.LinkToDB("delete from jm where pid_bazy=" + DR["pid"]);

            // Usuniecie VAT'ów
            FTD.SqlDB.LinkToDB("delete from vat where pid_bazy=" + DR["pid"]);

            // Usuniecie wielokodów
            FTD.SqlDB.LinkToDB("delete from wielokody where pid_bazy=" + DR["pid"]);

            return true;
        }

        /// <summary>
        /// Only checks and asks. Returns false when a register still belongs to the shop or the
        /// user declines, and true otherwise; no rows are deleted here.
        /// </summary>
        public static bool DeleteShopDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            if ( FTD.SqlDB.LinkToDB("select pid from kasy where pid_sklepu=" + DR["pid"]) != null)
            {   MessageBox.Show("Aby usunąć sklep należy usunąć wszystkie kasy przypisane do tego sklepu", "Nie można usunąć bazy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (MessageBox.Show("Czy usunąć sklep?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
	            return false;
            return true;
        }
        /// <summary>
        /// After confirmation, removes the register's aktualizacje, wiazania and sprzedaz rows. The
        /// kasy row itself is not deleted here.
        /// </summary>
        public static bool DeleteEcrDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            if (MessageBox.Show("Uwaga! Usunięcie kasy spowoduje utratę wszystkich raportów związanych z kasą.\n Czy usunąć tę kasę?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                return false;
            FTD.SqlDB.LinkToDB("delete from aktualizacje where pid_kasy=" + DR["pid"]);
            FTD.SqlDB.LinkToDB("delete from wiazania where pid_kasy=" + DR["pid"]);
            FTD.SqlDB.LinkToDB("delete from sprzedaz where pid_kasy=" + DR["pid"]);
            return true;
        }
        /// <summary>
        /// A unit can be removed only when no product that is not soft-deleted uses it;
        /// soft-deleted products do not block it. DeleteGroupDB and DeleteVATDB below apply the
        /// same rule to groups and VAT rates.
        /// </summary>
        public static bool DeleteJMDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            if ( FTD.SqlDB.LinkToDB("select pid from produkty where skasowany = 'false' and pid_jm=" + DR["pid"]) != null) 
            {   MessageBox.Show("Nie można usunąć jednostki miary \nponieważ jest przypisana do produktu(ów)", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (MessageBox.Show("Czy usunąć jednostkę miary?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
	            return false;
            return true;
        }
        public static bool DeleteGroupDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            if ( FTD.SqlDB.LinkToDB("select pid from produkty where skasowany='false' and pid_grupy=" + DR["pid"]) != null) 
            {   MessageBox.Show("Nie można usunąć Grupy \nponieważ jest przypisana do produktu(ów).", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (MessageBox.Show("Czy usunąć grupę?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
	            return false;
            return true;
        }
        public static bool DeleteVATDB(GridSuport FTD)
        {
            DataRow DR = (FTD.BS.Current as DataRowView).Row;
            if ( FTD.SqlDB.LinkToDB("select pid from produkty where skasowany='false' and pid_vat=" + DR["pid"]) != null) 
            {   MessageBox.Show("Nie można usunąć stawki VAT \nponieważ jest przypisany do produktu(ów).", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (MessageBox.Show("Czy usunąć stawkę VAT?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
	            return false;
            return true;
        }
        #endregion

        #region Detect Ecr Tools
        /// <summary>
        /// Returns the COM port numbers to probe. Unless OnlySystem is set, a non-empty preference
        /// list m_comList wins: each entry loses its first three characters and keeps its leading
        /// digits, so COM12 gives 12. Otherwise the system's port names are parsed from their first
        /// digit on.
        /// </summary>
        private ArrayList GetCOMList(bool OnlySystem)
        {
            ArrayList AL = new ArrayList();
            int NrCom;
            // Global group of COM ports
            if ( !OnlySystem) {
                if (MainForm.MForm.m_comList != null && MainForm.MForm.m_comList.Count > 0) {
                    for (int i = 0; i < MainForm.MForm.m_comList.Count; i++) {
                        AL.Add(Convert.ToInt32(getComNumber(MainForm.MForm.m_comList[i].Substring(3))));
                    }
                    return AL;
                }
            }
            // System group of COM ports
            string[] ArrayPortsCOM = System.IO.Ports.SerialPort.GetPortNames();
            NrCom = 0;
            bool OK = false, Wrong = false;
            foreach (string port in ArrayPortsCOM) {
                // A name without any digit makes IndexOfAny return -1, and Substring then throws.
                // A digit run that yields an empty string makes Convert.ToInt32 throw. Both cases
                // are caught below, and the loop stops at the first such port.
                try {
                    // numer od pierwszej cyfry: COM1-MCCI-VCP(502) (port wirtualny VBOX) daje 1, /dev/ttyS0 daje 0
                    NrCom = Convert.ToInt32(getComNumber(port.Substring(port.IndexOfAny("0123456789".ToCharArray()))));
                }
                catch (Exception) {
                    MessageBox.Show("Błąd formatu portu COM ?: " + port);
                    Wrong = true;
                    break;
                }
                OK = true;
                AL.Add(NrCom);
            }
            // An unparsable name, or no ports at all, replaces the whole list with the fixed
            // numbers 1 to 15, so detection still has ports to try.
            if (Wrong || !OK) {
                AL.Clear();
                for (int i = 1; i < 16; i++)
                    AL.Add(i);
            }
            return AL;
        }
        /// <summary>
        /// Returns the leading run of digits: "12abc" gives "12", "7" gives "7", and a string that
        /// starts with a non-digit gives an empty string.
        /// </summary>
        private string getComNumber(string comNumber)
        {
            int numLen = 0;
            foreach (char ch in comNumber)
                if (Char.IsDigit(ch))
                    numLen++;
                else
                    return comNumber.Substring(0, numLen);
            return comNumber;
        }
        /// <summary>
        /// Baud rates to probe. The preference list m_prList is used when it is set and non-empty
        /// and OnlySystem is false; otherwise the five fixed rates from 9600 to 115200 are returned
        /// in ascending order.
        /// </summary>
        private ArrayList GetBoudList(bool OnlySystem)
        {
            ArrayList AL = new ArrayList();
            if ( !OnlySystem) {
                if (MainForm.MForm.m_prList != null && MainForm.MForm.m_prList.Count > 0) {
                    for (int i = 0; i < MainForm.MForm.m_prList.Count; i++) {
                        AL.Add(MainForm.MForm.m_prList[i]);
                    }
                    return AL;
                }
            }
            AL.Add(9600);
            AL.Add(19200);
            AL.Add(28800);
            AL.Add(57600);
            AL.Add(115200);         
            return AL;
        }
        /// <summary>
        /// Runs detection with this instance's FTD and no grid to refresh, and returns whether any
        /// register answered.
        /// </summary>
        public bool AutoDetectEcrs()
        {
            bool b;
            return AutoDetectEcrs(null, null, FTD, out b);
        }
        /// <summary>
        /// Refreshes the given grid during detection. This overload returns the Break flag, i.e.
        /// whether the user interrupted the run, and discards the detection result.
        /// </summary>
        public bool AutoDetectEcrs(string SQLCmd, string Columns, GridSuport FTD)
        {
            bool b;
            AutoDetectEcrs(SQLCmd, Columns, FTD, out b); 
            return b;
        }
        /// <summary>
        /// Probes every COM port, protocol and baud rate for a fiscal register. A register that
        /// answers is either added through the Wizard or has its stored row refreshed, matched by
        /// fiscal number. All registers are first marked inactive, so only those that answer in
        /// this run end up active again. Returns true when at least one register answered; Break
        /// reports a user interruption.
        /// </summary>
        public bool AutoDetectEcrs(string SQLCmd, string Columns, GridSuport FTD, out bool Break)
        {
            string ErrMsg;
            bool CanSetTimeDate = false;
            MyTextBox TextBox = new MyTextBox();
            MyTextBox TextBox2 = new MyTextBox();
            // Both the out flag and the form's shared m_break are cleared, so a stop request left
            // over from an earlier run does not end this one.
            Break = MainForm.MForm.m_break = false;
            if (FTD == null)
                FTD = this.FTD;

            object questCom = FTD.SqlDB.LinkToDB("select nazwa from parametry where nazwa like 'com%'");
            object noQuest = FTD.SqlDB.LinkToDB("select nazwa from parametry where nazwa='question1'");
            // With more than two system ports and neither a saved com% parameter nor the question1
            // flag, the preferences dialog is shown, reduced to its first tab, before probing
            // starts.
            if (GetCOMList(true).Count > 2 && questCom == null && noQuest == null)
            {
                Preferencje Pref = new Preferencje();
                foreach (TabPage page in Pref.tabControl1.TabPages)
                    if (page.Name != "tabPage1")
                        Pref.tabControl1.TabPages.Remove(page);
                Pref.ShowDialog();
            }
            // Deaktywacja wszystkich kas przed detekcją
            FTD.DB.SQLCmd("update kasy set aktywna = 'false'");

            // Odswiezenie grida po deaktywacji kas
            if (SQLCmd != null)
                FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
            // Tworzenie obiektu sterownika kasy fiskalnej
            Ecr E = new Ecr(FTD);

            // Odswiezenie grida po deaktywacji kas
            if (SQLCmd != null)
                FTD.DataGrid.Refresh();
            string strMess;
            int i = 0;
            // Lista portów COM
            ArrayList comList = GetCOMList(false);
            // Lista predkosci portów
            ArrayList boudList = GetBoudList(false);
            // Ilość operacji detekcji kasy
            int MaxProgress = comList.Count * 4;
            // The progress bar is sized at four steps per port plus three, and SetMessage is
            // called once for every baud rate attempted.
            InitMessage(MaxProgress + 3);
            // Petla wszystkich portów COM
            for (int indexCOM = 0; indexCOM < comList.Count; indexCOM++) {
                // Petla dla 1 - protokół normalny, 2 - protokół SPA kasy
                for (int Protocol = 1; Protocol <= 2; Protocol++) {
                    // Once any register has answered, the second protocol is no longer tried on
                    // later ports either, because CanSetTimeDate is never reset within the run.
                    if (Protocol == 2 && CanSetTimeDate) {
                        break;
                    }
                    int nrCom = (int)comList[indexCOM];
                    // Petla po wszystkich predkosciach
                    for (int indexBoud = 0; indexBoud < boudList.Count; indexBoud++) {
                        int nrBoud = (int)boudList[indexBoud];
                        strMess = "Detekcja kasy COM = " + nrCom + ", prędkość: " + nrBoud;
                        SetMessage(strMess);
                        // DoEvents lets the form handle pending input, through which m_break can
                        // be set. An interruption shows a message, ends the status display and
                        // returns false for the whole detection.
                        Application.DoEvents();
                        Break = MainForm.MForm.m_break;
                        // Gdy Przerwano detekcje to wyjdz z procedury i zwroc false
                        if (Break == true) {
                            MessageBox.Show("Autodetekcja została przerwana.", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            EndMessage();
                            return false;
                        }
                        // Uruchomienie sterownika kasy
                        System.Data.DataTable dt = null;
                        // A register pid of 0 with an explicit port and baud makes the driver
                        // address an unregistered device; protocol 2 passes a model name instead
                        // of an empty string. i receives the error code, and on success the last
                        // row of the returned table describes the register.
                        dt = E.RunDriver(dt, "otypurz", 'O', 0, out ErrMsg, out i, nrCom, nrBoud, 1, true, Protocol == 1 ? "" : "telnelix sigma");

                        // Gdy nie ma błędów
                        if (i == 0) {
                            CanSetTimeDate = true;
                            HandleEcr EcrHandle = new HandleEcr();
                            // The last row is completed with the port and baud that worked and
                            // marked active, so whatever stores it later keeps these settings.
                            int lastRow = dt.Rows.Count - 1;
                            // Wypelnij com port i boud w tabeli z której bierz kasy [dt]
                            dt.Rows[lastRow]["nr_com"] = nrCom;
                            dt.Rows[lastRow]["boud"] = nrBoud;
                            dt.Rows[lastRow]["aktywna"] = true;
                            // Gdy kasy nie ma jeszcze w bazie
                            object PID_Kasy_Fiskalny = FTD.SqlDB.LinkToDB("select nr_fiskalny from kasy where nr_fiskalny = '" + dt.Rows[lastRow]["nr_fiskalny"] + "'");
                            if (PID_Kasy_Fiskalny == null) {
                                string _nip = MakeNIP(E, dt.Rows[lastRow], 0);
                                if (_nip == null) {
                                    // This continue, like the other continue statements in this
                                    // block, moves on to the next baud rate of the same port and
                                    // protocol, not to another port.
                                    continue; // Wszelki błąd w uzyskaniu odpowiedzi NIP przenosi do następnej kasy.
                                }
                                dt.Rows[lastRow]["nip"] = _nip;
                                if ( !IsNIPOk(dt.Rows[lastRow])) {
                                    continue;
                                }
                                dt.Rows[lastRow]["inicjalizacja"] = true;
                                // Zabiezpiecz przed nie ustawieniem definicji VAT'ow dla nowych kas po detekcji
                                dt.Rows[lastRow]["modul_fiskalny"] = false;
                                // Ilość wolnych rekordów fiskalnych
                                SetFreeFiscalRec(dt.Rows[lastRow], E, 0);
                                // Sprawdzarki - nie  pracuja na licznikach rozroznialnych
                                if (dt.Rows[lastRow]["model"].ToString().ToLower().IndexOf("mini") >= 0 &&
                                    !dt.Rows[lastRow]["model"].ToString().ToLower().Contains("online") || 
                                    dt.Rows[lastRow]["model"].ToString().ToLower() == "telnelix k10")
                                    dt.Rows[lastRow]["liczniki"] = true;
                                else
                                    dt.Rows[lastRow]["liczniki"] = false;
                                // The decision above reads as (first name fragment and not online)
                                // or the exact second model name, because && binds tighter than
                                // ||. A fiscal number starting with the three-letter prefix tested
                                // here then switches liczniki off whatever the model.
                                if (dt.Rows[lastRow]["nr_fiskalny"].ToString().Trim().Substring(0, 3) == "CCA")
                                    dt.Rows[lastRow]["liczniki"] = false;
                                // The progress value is saved before the modal Wizard and written
                                // back afterwards, taken modulo the newly set Maximum so it stays
                                // in range. Any failure of this restore is ignored.
                                int psn = MainForm.MForm.toolProgressBar1.Value;
                                //Nowa kasa wizard ustawień kasy i dodawania połączenia
                                Wizard wiz = new Wizard(FTD, dt, lastRow, 0);
                                wiz.ShowDialog(); // Dodawanie nowej kasy
                                try{MainForm.MForm.toolProgressBar1.Visible = true;MainForm.MForm.SetProgressBarSettings(MaxProgress);MainForm.MForm.toolProgressBar1.Value = psn % MainForm.MForm.toolProgressBar1.Maximum;}
                                catch{}
                                // Zapsiz, gdy konfigurowanie wlaczone w Preferencjach
                                if (MainForm.MForm.m_config && wiz.m_pid > 0) {
                                    // Configuration runs only when m_config is on and the Wizard
                                    // stored the register (m_pid > 0). For models outside the
                                    // exceptions named here, and with preference bit 13 set, the
                                    // register's configuration bits are read first.
                                    if (dt.Rows[lastRow]["model"].ToString().ToLower() != "mini" && dt.Rows[lastRow]["model"].ToString().ToLower() != "telnelix k10" && dt.Rows[lastRow]["model"].ToString().ToLower() != "telnelix sigma" && !dt.Rows[lastRow]["model"].ToString().ToLower().Contains("online")
                                                                                             && !dt.Rows[lastRow]["model"].ToString().ToLower().Contains("sklep") && MainForm.MForm.m_bit13 == 1) {
                                        System.Data.DataTable dt31 = null;
                                        string ss31;
                                        int z31;
                                        // The driver is addressed by the port, baud and register
                                        // number of the row, and z31 > 0 means the read failed. In
                                        // that case the row the Wizard just stored is deleted
                                        // again, the grid is refreshed and the next baud rate is
                                        // tried.
                                        dt31 = E.RunDriver(dt31, "obajty", 'O', 0, out ss31, out z31, (int)dt.Rows[lastRow]["nr_com"], (int)dt.Rows[lastRow]["boud"], (int)dt.Rows[lastRow]["nr_kasy"], true);
                                        if (z31 > 0) {
                                            MessageBox.Show("Błąd odczytu bitów konfiguracji kasy. Wykonaj ponownie autodetekcje.", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            EndMessage();
                                            // Usuniecie kasy
                                            FTD.SqlDB.LinkToDB("delete kasy where pid=" + wiz.m_pid);
                                            if (SQLCmd != null) FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
                                            if (SQLCmd != null) FTD.DataGrid.Refresh();
                                            continue;
                                        }
                                        // Row index 12 of the returned bit table is checked. When
                                        // that bit is 0 the user must accept it being switched on,
                                        // and cancelling deletes the stored register as above. The
                                        // && short-circuit means the question is asked only when
                                        // the bit is 0.
                                        if (dt31.Rows[0+12]["bit"].ToString() == "0" && 
                                            MessageBox.Show("UWAGA: Aby zachować spójność danych między bazą towarową w programie i na kasie, program ustawi opcję \"Program magazynowy\" na TAK i zablokuje bezpośrednią edycję towarów na kasie!\nOd tej chwili edycja towarów będzie możliwa tylko w programie.", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                                                MessageBox.Show("Kasa nie może być zapisana.", MiniMag.Properties.Resources.Title);
                                                // Usuniecie kasy
                                                FTD.SqlDB.LinkToDB("delete kasy where pid=" + wiz.m_pid);
                                                if (SQLCmd != null) FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
                                                if (SQLCmd != null) FTD.DataGrid.Refresh();
                                                continue;
                                            }
                                        }
                                    // WriteConfigBit then sends the preference bits; its result
                                    // code is not checked here.
                                    WriteConfigBit(dt.Rows[lastRow], E, 0);
                                }
                                if (wiz.m_pid > 0) {
                                    // Porzniemy czas na kasie i ją odrzucamy jak jest spoza limitu
                                    if ( !ReadTimeECR(dt.Rows[lastRow], E, 0)) {
                                        FTD.SqlDB.LinkToDB("update kasy set aktywna='false' where pid=" + wiz.m_pid);
                                        if (SQLCmd != null) FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
                                        if (SQLCmd != null) FTD.DataGrid.Refresh();
                                    }
                                }
                            }
                                // Gdy kasa jest już w bazie
                            else {
                                // Aktualizuj com port i boud i update kasy
                                DataRow da = FTD.SqlDB.LinkToDBToDR("select * from kasy where nr_fiskalny='" + PID_Kasy_Fiskalny + "'");
                                // da is the stored row and is changed only in memory here: port,
                                // baud and register number come from this detection. The final
                                // UPDATE below writes them back together with the NIP and the
                                // free-record count.
                                da["boud"] = nrBoud;
                                da["nr_com"] = nrCom;
                                // Porownanie w tablicy kasy dodawanej numeru kasy [nr_kasy]
                                // z numerem kasy z kasy [colNr] i aktualizacja pola nr_fiskalny
                                // tablicy kasy dodawanej.
                                int colNr = dt.Rows.Count - 1;
                                da["nr_kasy"] = dt.Rows[colNr]["nr_kasy"];
                                // Jezeli NIP z bazy jest pusty [''] to wpisz go
                                if (da["nip"].ToString().Trim() == "") {
                                    string _nipDa = MakeNIP(E, da, 0);
                                    if (_nipDa == null) {
                                        continue; // Wszelki błąd w uzyskaniu odpowiedzi NIP przenosi do następnej kasy.
                                    }
                                    da["nip"] = _nipDa;
                                }
                                // A known register must pass the NIP check and, outside _DEV_
                                // mode, the clock check. Failing either skips it, so it keeps the
                                // inactive flag set at the start.
                                if ( !IsNIPOk(da)) {
                                    continue;
                                }
                                // Przy trybie debUG nie porównuje czasu
                                if (!MainForm.MForm._DEV_ && !ReadTimeECR(da, E, 0)) {
                                    continue;
                                }

                                // For models other than the named exceptions, the configuration
                                // bits are read through the stored register pid. A failed read, or
                                // bit 12 being 0 while preference bit13 is set, skips the register
                                // without updating it.
                                if (dt.Rows[colNr]["model"].ToString().ToLower() != "mini" && 
                                    dt.Rows[colNr]["model"].ToString().ToLower() != "telnelix k10" && 
                                    dt.Rows[colNr]["model"].ToString().ToLower() != "telnelix sigma" && !dt.Rows[colNr]["model"].ToString().ToLower().Contains("online")
                                    && !dt.Rows[colNr]["model"].ToString().ToLower().Contains("sklep")) {
                                    System.Data.DataTable dt31 = null;
                                    string ss31;
                                    int z31;
                                    dt31 = E.RunDriver(dt31, "obajty", 'O', (int)da["pid"], out ss31, out z31, (int)dt.Rows[colNr]["nr_com"],
                                                               (int)dt.Rows[colNr]["boud"], (int)dt.Rows[colNr]["nr_kasy"], true);
                                    if (z31 > 0) {
                                        MessageBox.Show("Błąd odczytu bitów konfiguracji kasy. Powtórz połączenie.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (SQLCmd != null) FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
                                        if (SQLCmd != null) FTD.DataGrid.Refresh();
                                        continue;
                                    }
                                    if (dt31.Rows[0 + 12]["bit"].ToString() == "0") {
                                        if (Preferencje.GetBit("bit13")) {
                                            MessageBox.Show("Kasa ma ustawioną opcję \"Program magazynowy\" na NIE, dlatego miniMAG nie może obsłużyć tej kasy.", MiniMag.Properties.Resources.Title);
                                            continue;
                                        }
                                    }
                                }
                                
                                // Sprawdzenie czy kasa nie koliduje z innymi kasami pod wzgledem nr_kasy
                                object n;
                                // Register numbers must be unique within a shop. A clash with a
                                // register of another fiscal number aborts the whole detection
                                // with false, so later ports are not probed.
                                n = FTD.SqlDB.LinkToDB("select pid from kasy where pid_sklepu=" + da["pid_sklepu"] + " and nr_fiskalny <> '" + dt.Rows[colNr]["nr_fiskalny"] + "' and nr_kasy=" + dt.Rows[colNr]["nr_kasy"]);
                                if (n != null) {
                                    MessageBox.Show("Zmieniono nr kasy! \nW jednym sklepie numery kas muszą być unikalne! \nZmień numery kas(y) i powtórz operację!", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    EndMessage();
                                    return false;
                                }

                                SetFreeFiscalRec(da, E, 0);
                                // Konfiguruj zależnie od parametru ustawionego w Prefernecjach
                                if (MainForm.MForm.m_config)
                                    WriteConfigBit(da, E, 0);

                                // Wpisz dane kas(y) do bazy
                                string SS = "update kasy set nr_com = " + nrCom +
                                                    ",boud =  " + nrBoud +
                                                    ",aktywna = 'true', wolne_rek_fiskalne=" + da["wolne_rek_fiskalne"] +
                                                    ",nip='" + da["nip"] + "',nr_kasy=" + da["nr_kasy"] + " where nr_fiskalny = '" +
                                                    PID_Kasy_Fiskalny + "'";
                                // The stored row is matched by fiscal number and reactivated here.
                                // This undoes the initial deactivation for this register only.
                                FTD.DB.SQLCmd(SS);

                                // Odswiezenie grida po aktualizacii kas
                                if (SQLCmd != null)
                                    FTD.FF.FillGridDB(SQLCmd, Columns, "kasy");
                                if (SQLCmd != null)
                                    FTD.DataGrid.Refresh();

                                // Przypisanie wykrytej kasy do zdefiniowanego połączenia
                                if (MainForm.MForm.m_licencja.IlePolaczenZdef() > 0 || MainForm.MForm.m_licencja.IlePolaczenZdef() == -1)
                                {
                                    // Runs when the licence allows defined connections, i.e. a
                                    // count above 0 or -1. A register that has a defined
                                    // connection gets the detected port and baud, and any error in
                                    // this step is ignored.
                                    PolaczeniaKas PK = new PolaczeniaKas();
                                    try
                                    {
                                        int pidKas = Convert.ToInt32(FTD.DB.GetValueSQL("select pid from kasy where nr_fiskalny = '" + PID_Kasy_Fiskalny + "'"));
                                        if (PK.zdefiniowanePolaczenie(pidKas))
                                        {
                                            PK.zdetekowanaNaZdefiniowana(pidKas, nrCom, nrBoud);
                                        }
                                    }
                                    catch { }
                                }
                                // Registers not awaiting initialization are checked for pending
                                // log entries, and the user can send them at once. As with the
                                // Wizard, the progress value is saved and restored around the
                                // sending.
                                if (!(bool)da["inicjalizacja"]) {
                                    bool check = EcrHandle.IsLogEcr((int)da["pid"]);
                                    if (check) {
                                        if (MessageBox.Show("Kasa nr: " + da["nr_kasy"] + " ma zaległą aktualizację. \nCzy wykonać teraz aktualizację?", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            int psn = MainForm.MForm.toolProgressBar1.Value;
                                            EcrHandle.SendArticle((int)da["pid"], true, true, true);
                                            try{MainForm.MForm.toolProgressBar1.Visible = true;MainForm.MForm.SetProgressBarSettings(MaxProgress);MainForm.MForm.toolProgressBar1.Value = psn % MainForm.MForm.toolProgressBar1.Maximum;}
                                            catch{}
                                        }
                                    }
                                }
                            }
                            // After a register answers at one baud rate, the remaining rates for
                            // this port and protocol are skipped.
                            break;
                        }
                    }
                }
            }
            SetMessage("Autodetekcja zakończona");
            // Uzupełnianie pustych fiskalek bazą towarową z pierwszej aktywnej kasy
            if (CanSetTimeDate) {
                // Active registers with pid_bazy 0 have no product base yet. str only serves to
                // test whether any exist; a tab is then opened for each one so a base can be
                // assigned.
                System.Data.DataTable dtecr = FTD.DB.GetDTFromDB(
                        "select * from kasy where pid_bazy=0 and aktywna='true'");
                string str = "";
                foreach (DataRow dr in dtecr.Rows) {
                    str += dr["nr_kasy"] + " - " + dr["nazwa"];
                    str += ", ";
                }
                if (str != "") {
                    MessageBox.Show("Przypisz bazę towarową do nowej kasy wybierając odczyt bazy towarowej lub inicjalizację.", MiniMag.Properties.Resources.Title + " - autodetekcja");
                    foreach (DataRow dr in dtecr.Rows) {
                        MainForm.nodeID NewEcr = new MainForm.nodeID();
                        NewEcr.pid = (int)dr["pid"];
                        NewEcr.nazwa = "kasa";
                        MainForm.MForm.CreateTabIfNotExist(NewEcr, dr["nazwa"].ToString(), true);
                    }
                }
            }
            // When nothing answered, the message depends on whether com or speed parameters are
            // saved in parametry, i.e. whether preferences narrowed the search.
            if ( !CanSetTimeDate) {
                object com = FTD.SqlDB.LinkToDB("select nazwa from parametry where nazwa like 'speed%'");
                object speed = FTD.SqlDB.LinkToDB("select nazwa from parametry where nazwa like 'com%'");
                if (com != null || speed != null) {
                    MessageBox.Show("Program nie wykrył żadnej aktywnej kasy na wybranych w Preferencjach portach COM i prędkościach transmisji!", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    MessageBox.Show("Program nie wykrył żadnej aktywnej kasy", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            MainForm.MForm.RefreshTreeView();
            EndMessage();
            if (CanSetTimeDate)
                return true;
            return false;
        }
        #endregion

        #region "Function MSG"
        /// <summary>
        /// Starts a long operation: wait cursor, a visible progress bar sized to NumberStep, and
        /// empty status text. Errors from the form are swallowed, and nothing happens while the
        /// main form does not exist.
        /// </summary>
        public void InitMessage( int NumberStep )
        {
            if (MainForm.MForm != null) {
                try {
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    MainForm.MForm.SetProgressBarSettings(NumberStep);
                    MainForm.MForm.toolProgressBar1.Visible = true;
                    MainForm.MForm.SetStatusBar("");
                    MainForm.MForm.Refresh();
                }
                catch { }
            }
        }
        public void SetMessage( string Msg )
        {
            SetMessage(Msg, false);
        }
        /// <summary>
        /// Sets the status text and, unless OnlyChangeText is set, calls SetProgrss on the form.
        /// The form is repainted at once because these calls come from long loops on the UI thread.
        /// </summary>
        public void SetMessage(string Msg, bool OnlyChangeText)
        {
            if (MainForm.MForm != null) {
                MainForm.MForm.SetStatusBar(Msg);
                if (!OnlyChangeText)
                    MainForm.MForm.SetProgrss();
                MainForm.MForm.Refresh();
            }
        }
        /// <summary>
        /// Counterpart of InitMessage: clears the status text, hides the progress bar and restores
        /// the default cursor. It does nothing while the main form does not exist.
        /// </summary>
        public void EndMessage()
        {
            if (MainForm.MForm != null) {
                MainForm.MForm.SetStatusBar("");
                MainForm.MForm.toolProgressBar1.Visible = false;
                Cursor.Current = Cursors.Default;
                MainForm.MForm.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Empties every application table after two confirmations, the first defaulting to No. It
        /// then writes the version data back and compacts the file with UtilDB(false). Despite its
        /// final message the method does not exit; it only returns true.
        /// </summary>
        public bool ResetAllDB()
        {
            if (MessageBox.Show("Czyszczenie bazy spowoduje bezpowrotne usunięcie wszystkich danych zapisanych w programie !\n\nCzy kontynuować ?", 
                            MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return false;
            if (MessageBox.Show("Czy na pewno usunąć wszystkie dane w programie?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;
            
            // Only tables named in this list are emptied, so a table added to the schema keeps its
            // rows through a reset until it is listed here.
            FTD.SqlDB.LinkToDB("delete from aktualizacje");
            FTD.SqlDB.LinkToDB("delete from bazy"); 
            FTD.SqlDB.LinkToDB("delete from bom"); 
            FTD.SqlDB.LinkToDB("delete from faktura"); 
            FTD.SqlDB.LinkToDB("delete from filtry"); 
            FTD.SqlDB.LinkToDB("delete from filtry_items");
            FTD.SqlDB.LinkToDB("delete from grupy"); 
            FTD.SqlDB.LinkToDB("delete from jm");
            FTD.SqlDB.LinkToDB("delete from kasy");
            FTD.SqlDB.LinkToDB("delete from kontrahenci");
            FTD.SqlDB.LinkToDB("delete from logowanie");
            FTD.SqlDB.LinkToDB("delete from magazyn"); 
            FTD.SqlDB.LinkToDB("delete from magazyn_produkty");
            FTD.SqlDB.LinkToDB("delete from mm");
            FTD.SqlDB.LinkToDB("delete from parametry");
            FTD.SqlDB.LinkToDB("delete from polaczenia_kas");
            FTD.SqlDB.LinkToDB("delete from produkty");
            FTD.SqlDB.LinkToDB("delete from produkty_bom"); 
            FTD.SqlDB.LinkToDB("delete from produkty_faktury"); 
            FTD.SqlDB.LinkToDB("delete from produkty_mm"); 
            FTD.SqlDB.LinkToDB("delete from produkty_pz"); 
            FTD.SqlDB.LinkToDB("delete from pz");
            FTD.SqlDB.LinkToDB("delete from sklepy");
            FTD.SqlDB.LinkToDB("delete from sprzedaz");
            FTD.SqlDB.LinkToDB("delete from vat");
            FTD.SqlDB.LinkToDB("delete from wagi");
            FTD.SqlDB.LinkToDB("delete from wiazania");
            FTD.SqlDB.LinkToDB("delete from wielokody");
            FTD.SqlDB.LinkToDB("delete from konfig_raport");
            FTD.SqlDB.LinkToDB("delete from produkty_zwrot");
            FTD.SqlDB.LinkToDB("delete from zwrot");
            FTD.SqlDB.LinkToDB("delete from przeceny");
            FTD.SqlDB.LinkToDB("delete from harmonogram_pozycje");
            FTD.SqlDB.LinkToDB("delete from harmonogramy");
            FTD.SqlDB.LinkToDB("delete from spis_pozycje");
            FTD.SqlDB.LinkToDB("delete from spis");


            // ConverDB writes version data into the emptied database before the file is compacted.
            ConverDB CDB = new ConverDB();
            // Wersja DBzmian.txt
            CDB.WriteVersionDBToDB();
            // No progress bar is showing at this point, so UtilDB opens and closes its own status
            // display.
            UtilDB(false);
            MessageBox.Show("Czyszczenie bazy zostało wykonane, program zakończy teraz swoje działanie. \n\nUruchom program ponownie.",
                        MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// Poniższa funkcja zwraca liczbę "Maksymalnej ilości grup towarowych" 
        /// W przypadku błedu zwraca wartość 16
        /// </summary>
        /// <param name="NoEcr">Nr fiskalny</param>
        /// <param name="NoCom">Numer portu COM</param>
        /// <param name="Boud">Prędkość</param>
        /// <param name="pidKas">PID-kasy</param>
        /// <param name="model">Model kasy</param>
        /// <returns></returns>
        public int GetMaxIdGroup(int NoEcr, int NoCom, int Boud, int pidKas, string model)
        {
            // Reads the group table ogrupa from the register. An answer of exactly 99 rows means
            // 99 groups; any other answer, including an error or no table, falls back to 16.
            // pidKas 0 addresses an unregistered register by port and baud; otherwise the stored
            // register pid is used and 0 is passed for port and baud.
            Ecr E = new Ecr();
            model = model.ToLower();
            int ierr;
            string ss;
            DataTable recEcr = null;
            if (pidKas == 0) {              /* Gdy sie kasa nie odczytywała */
                recEcr = E.RunDriver(recEcr, "ogrupa", 'O', 0, out ss, out ierr, NoCom, Boud, NoEcr, true, model);
            }
            else {                          /* gdy kasa juz byla odczytywana */
                recEcr = E.RunDriver(recEcr, "ogrupa", 'O', pidKas, out ss, out ierr, 0, 0, NoEcr, true, model);
            }
            if (recEcr != null && recEcr.Rows.Count == 99) {
                return 99;
            }
            else {
                return 16;
            }
        }

        // Pobranie wszystkich parametrów o kasie
        public DataRow GetAllParamEcr(int pid_kasy)
        {
            // The derived limits are filled into the loaded row only in memory; nothing is written
            // back to kasy here.
            DataRow DR = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + pid_kasy);
            GetAllParamEcr(DR);
            return DR;
        } 
        /// <summary>
        /// Derives capability columns of a register row from its model, generation (gen), firmware
        /// ver, fiscal-number prefix and max_towarow: the name length max_litery, multi-code
        /// limits, prima and czy_ean. Later assignments override earlier ones, so the order of the
        /// blocks below matters.
        /// </summary>
        public void GetAllParamEcr(DataRow DR)
        {
            int TOWARY;
            // A max_towarow value that cannot be cast to int, such as DBNull, is replaced by
            // 500000 both in the row and in TOWARY.
            try { TOWARY = (int)DR["max_towarow"]; }
            catch { DR["max_towarow"] = TOWARY = 500000; }
          
            // Odtwarzanie modelu kasy 
            string _model = DR["model"].ToString().ToLower().Trim();
            // The model name is normalised so the blocks below can compare exact names. Substring
            // matches collapse variants into one family name; the lines that assign a name to
            // itself change nothing.
            if (_model == "mini") _model = "mini";
            if (_model.Contains("mini e")) _model = "mini e";
            if (_model == "telnelix mini lt online") _model = "telnelix mini online";
            if (_model.ToLower().Contains("jota")) {
                if (_model.ToLower().Contains("jota online"))
                    _model = "jota online";
                else 
                    if (_model.ToLower().Contains("jota e")) _model = "jota e";
                    else
                        _model = "jota"; // Jota I gen.
            }
            if (_model == "alfa") _model = "alfa";  // Alfa I gen.
            if (_model.Contains("alfa max")) _model = "alfa max";
            if (_model == "delta") _model = "delta";
            if (_model.Contains("eco")) _model = "eco";

            // Inicjowanie maksymalnej ilości literek
            bool genII = (string)DR["gen"] == "II";
            // The base name length is 18 for gen II and 19 otherwise. Firmware ver 100 or above
            // raises it to 34, and specific models then overwrite it. For example, a gen II row
            // with ver 120 and an unlisted model first gets 18 and then 34.
            if (genII)
                DR["max_litery"] = 18;
            else
                DR["max_litery"] = 19;
            
            if (_model == "mini") DR["max_litery"] = 16;
            if (System.Convert.ToInt32(DR["ver"]) >= 100) DR["max_litery"] = 34;
            if (_model == "mini e") DR["max_litery"] = 34;

            if (_model == "telnelix mini online") DR["max_litery"] = 40;
            if (_model == "telnelix k10") DR["max_litery"] = 40;
            if (_model == "telnelix k10 online") DR["max_litery"] = 40;
            if (_model == "eta") DR["max_litery"] = 19;
            if (_model == "sprawdzarka cen") DR["max_litery"] = 19;

            // Inicjowanie maksymalnej ilości wielokodów
            DR["max_poz_wielokod"] = 0;
            // Multi-code limits default to 0, meaning no multi-code support, and are set only for
            // the families below.
            DR["max_cyfr_wielokod"] = 0;
            // Within this family the later gen II lines win. A gen II row with 20479 products
            // first gets 4760 positions and, when its model name also contains max, 11700.
            // First-generation rows get 2560 positions of 13 digits.
            if (_model.Contains("delta")) {
                if (!genII) DR["max_poz_wielokod"] = 2560;
                if (genII && TOWARY == 10239) DR["max_poz_wielokod"] = 3300;
                if (genII && TOWARY == 20479) DR["max_poz_wielokod"] = 4760;
                if (genII && TOWARY >= 20479 && _model.Contains("max")) DR["max_poz_wielokod"] = 11700;
                if (genII) DR["max_cyfr_wielokod"] = 18;
                else DR["max_cyfr_wielokod"] = 13;
            }
            if (_model == "alfa max") {
                DR["max_poz_wielokod"] = 11700;
                DR["max_cyfr_wielokod"] = 18;
            }
            if (_model == "eco" && System.Convert.ToInt32(DR["ver"]) >= 2) {
                DR["max_poz_wielokod"] = 1533;
                DR["max_cyfr_wielokod"] = 18;
            }
            if (_model == "jota e") {
                DR["max_poz_wielokod"] = 4680;
                DR["max_cyfr_wielokod"] = 18;
                // Here and in the blocks below, a three-letter fiscal-number prefix selects a
                // longer name length for particular hardware. Substring(0, 3) needs a fiscal
                // number of at least three characters.
                if (DR["nr_fiskalny"].ToString().Substring(0, 3) == "CAD") DR["max_litery"] = 34;
            }
            if (_model == "jota online") {
                DR["max_poz_wielokod"] = 5000;
                DR["max_cyfr_wielokod"] = 18;
                DR["max_litery"] = 40;
            }
            if (_model == "sprawdzarka cen") {
                DR["max_poz_wielokod"] = 4670;
                DR["max_cyfr_wielokod"] = 18;
            }
            if (_model == "mini e") {
                string NrF = DR["nr_fiskalny"].ToString().Substring(0, 3);
                if (NrF == "CCA" || NrF == "BFS" || NrF == "BCJ") DR["max_litery"] = 34;
            }
           
            if (_model == "mini") {
                string NrF = DR["nr_fiskalny"].ToString().Substring(0, 3);
                if (NrF == "BEZ" || NrF == "CAS") DR["max_litery"] = 34;
            }
            // BFR - ALfa MAX/I 
            if (_model == "alfa max") {
                string NrF = DR["nr_fiskalny"].ToString().Substring(0, 3);
                if (NrF == "BFR")
                    DR["max_litery"] = 34;
            }
            // BFY - ALfa E
            if (_model == "alfa max e")
            {
                string NrF = DR["nr_fiskalny"].ToString().Substring(0, 3);
                if (NrF == "BFY")
                    DR["max_litery"] = 34;
            }
            // BFZ - Delta E
            if (_model == "delta max e")
            {
                string NrF = DR["nr_fiskalny"].ToString().Substring(0, 3);
                if (NrF == "BFZ" || NrF == "CCF")
                    DR["max_litery"] = 34;
            }
            // For the shop models and the other model named here, names are longer and multi-code
            // positions are set to 10000000. id_kasy 4001 selects 64 characters instead of 48.
            if (_model == "telnelix sigma" ||_model.Contains("sklep")) {
                if ( !_model.Contains("sklep")) {
                    if (DR["id_kasy"].ToString() == "4001") {
                        DR["max_litery"] = 64;
                    }
                    else {
                        DR["max_litery"] = 48;
                    }
                }
                else {
                    DR["max_litery"] = 58;
                }
                DR["max_poz_wielokod"] = 10000000;
                DR["max_cyfr_wielokod"] = 18;
            }
                       

            DR["prima"] = false;
            // prima becomes true when the first operand (gen II and the family test) holds or any
            // of the name tests holds, because && binds tighter than ||.
            if (genII && _model.Contains("delta") || _model == "eco" ||
                _model.Contains("alfa max") || _model == "mini e" || _model == "jota e" || _model == "telnelix k10" || _model == "telnelix sigma" || _model.Contains("online") || _model.Contains("sklep")) 
                {
                DR["prima"] = true;  
            }

            // EAN support is assumed unless the model, or the model together with a product count
            // of 767 or 1279, says otherwise.
            DR["czy_ean"] = true;
            if (_model == "mini") DR["czy_ean"] = false;
            if (_model == "alfa" && (TOWARY == 767 || TOWARY == 1279)) DR["czy_ean"] = false;
        }

        /// <summary>
        /// Shortest form: the first free id in a table for one base, counting from 1.
        /// </summary>
        public int GetFirstFree(string Table, int PIDBazy) { return GetFirstFree(Table, PIDBazy, "id", null, 1); }
        /// <summary>
        /// Walks the sorted values from startPLU on and returns the first missing number. With ids
        /// 1, 2, 5 and startPLU 1, the gap is found at 5 and 3 is returned. An empty result returns
        /// startPLU, and without a gap the value after the last is returned. Where is joined with
        /// "and", so it needs PIDBazy &gt; 0 to form valid SQL.
        /// </summary>
        public int GetFirstFree(string Table, int PIDBazy, string FieldName, string Where, int startPLU)
        {
            string sqlstm = "select " + FieldName + " from " + Table;
            if (PIDBazy > 0)
                sqlstm += " where pid_bazy=" + PIDBazy;
            if (Where != null)
                sqlstm += " and " + Where;
            sqlstm += " order by " + FieldName;
            DataTable dt = FTD.DB.GetDTFromDB(sqlstm);
            int ff = startPLU - 1;
            // Gdy są luki od 1 do PLU-1 przeszukujemy je aby znaleźć wolna PLU lub ID-grupy
            foreach (DataRow DR in dt.Rows) {
                // For produkty, a gap value is usable only if no register of the base still has a
                // pending delete (attr D) for that plu. If every value of a gap has one, ff ends
                // one below the current value, the increment below brings it level, and the walk
                // continues. Other tables stop at the first gap.
                if ((int)DR[FieldName] != ff + 1) {
                    if (Table == "produkty") {
                        for (; ff < (int)DR[FieldName] - 1; ff++) {
                            object obj = FTD.DB.GetValueSQL(string.Format("SELECT aktualizacje.plu FROM aktualizacje INNER JOIN kasy ON kasy.pid=aktualizacje.pid_kasy AND attr='D' WHERE aktualizacje.plu={0} AND kasy.pid_bazy={1}", ff + 1, PIDBazy));
                            if (obj == null) return ff + 1;
                        }
                        
                    }
                    else { break; }
                }
                ff++;
            }
            ff++;
            return ff;
        }
        

        /// <summary>
        /// Funkcja zwraca tabele z parametrami możliwymi w modelach telnelix kas
        /// </summary>
        /// <returns>Tabela z parametrami</returns>
        public DataTable GetEcrsDT()
        {
            // Builds the catalogue of register profiles. A row's position is its id: bazy.id_kasy
            // stores it, GetMaxParamEcr reads dt.Rows[id], and GetIdArticleDB returns it, so rows
            // can only be appended, never inserted or reordered. Index 22, the 3000-PLU profile
            // with 40-character names, is tested by number in GetMaxParamEcr.
            DataTable DT = new DataTable();
            DT.Columns.Add("nazwa", System.Type.GetType("System.String"));
            DT.Columns.Add("plu", System.Type.GetType("System.Int32"));
            DT.Columns.Add("grupy", System.Type.GetType("System.Int32"));
            DT.Columns.Add("literki", System.Type.GetType("System.Int32"));
            DT.Columns.Add("duplikaty", System.Type.GetType("System.Boolean"));
            DT.Columns.Add("max_poz_wielokod", System.Type.GetType("System.Int32"));
            DT.Columns.Add("max_cyfr_wielokod", System.Type.GetType("System.Int32"));
            DT.Columns.Add("prima", System.Type.GetType("System.Boolean"));
            DataRow NR = DT.NewRow();
            // Each profile gives the PLU capacity, the group count, the name length, a duplikaty
            // flag that GetMaxParamEcr turns into its index-3 value, the multi-code positions and
            // digits, and prima.
            NR["nazwa"] = "ALFA - 767 PLU (I-gen.)"; NR["plu"] = 767; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA - 1279 PLU (I-gen.)"; NR["plu"] = 1279; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA PLUS, JOTA - 2047 PLU (I-gen.)"; NR["plu"] = 2047; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA SUPER/LUX - 4095 PLU (I-gen.)"; NR["plu"] = 4095; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA, DELTA LUX - 9983 PLU (I-gen.)"; NR["plu"] = 9983; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 2560; NR["max_cyfr_wielokod"] = 13; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA, DELTA LUX - 20479 PLU (I-gen.)"; NR["plu"] = 20479; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 2560; NR["max_cyfr_wielokod"] = 13; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "MINI - 511 PLU "; NR["plu"] = 511; NR["grupy"] = 16; NR["literki"] = 16; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "MINI - 2559 PLU "; NR["plu"] = 2559; NR["grupy"] = 16; NR["literki"] = 16; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "MINI E - 3071 PLU (OPIS)"; NR["plu"] = 3071; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA, ALFA SUPER/EXTRA - 2047 PLU"; NR["plu"] = 2047; NR["grupy"] = 16; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA SUPER/EXTRA - 4095 PLU"; NR["plu"] = 4095; NR["grupy"] = 16; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA MAX/MAX E - 8191 PLU "; NR["plu"] = 8191; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA MAX/MAX E - 16383 PLU "; NR["plu"] = 16383; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ECO - 6143 PLU "; NR["plu"] = 6143; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 1533; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA LUX - 10239 PLU "; NR["plu"] = 10239; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 3300; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA LUX - 20479 PLU "; NR["plu"] = 20479; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4760; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX/MAX E - 20479 PLU"; NR["plu"] = 20479; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX/MAX E - 40959 PLU"; NR["plu"] = 40959; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX/MAX E - 61439 PLU"; NR["plu"] = 61439; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "KASA NIEZNANA"; NR["plu"] = 61439; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 4095 PLU "; NR["plu"] = 4095; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 6143 PLU "; NR["plu"] = 6143; NR["grupy"] = 99; NR["literki"] = 18; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "K10 - 3000 PLU "; NR["plu"] = 3000; NR["grupy"] = 99; NR["literki"] = 40; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);

            // Parametry testowe
            NR = DT.NewRow();
            // Rows 23 and 24 have empty names but still occupy ids and can be matched by
            // GetIdArticleDB.
            NR["nazwa"] = ""; NR["plu"] = 511; NR["grupy"] = 16; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "";
            NR["plu"] = 2559; NR["grupy"] = 16; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ETA 9983"; NR["plu"] = 9983; NR["grupy"] = 16; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "SPRAWDZARKA CEN - 28600 PLU"; NR["plu"] = 28600; NR["grupy"] = 0; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 4670; NR["max_cyfr_wielokod"] = 18; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "SPRAWDZARKA CEN - 61400 PLU"; NR["plu"] = 61400; NR["grupy"] = 0; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 4670; NR["max_cyfr_wielokod"] = 18; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "SPRAWDZARKA CEN - 65535 PLU"; NR["plu"] = 61400; NR["grupy"] = 0; NR["literki"] = 19; NR["duplikaty"] = true; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "MINI - 2047 PLU (Opis)"; NR["plu"] = 2047; NR["grupy"] = 16; NR["literki"] = 32; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "MINI - 511 PLU (Opis)"; NR["plu"] = 511; NR["grupy"] = 16; NR["literki"] = 32; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; NR["prima"] = false;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA MAX/MAX E - 8191 PLU (Opis) "; NR["plu"] = 8191; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "ALFA MAX/MAX E - 16383 PLU (Opis) "; NR["plu"] = 16383; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX E - 20479 PLU (Opis)"; NR["plu"] = 20479; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX E - 40959 PLU (Opis)"; NR["plu"] = 40959; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "DELTA MAX E - 61439 PLU (Opis)"; NR["plu"] = 61439; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 11700; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 4095 PLU (nazwa 34) "; NR["plu"] = 4095; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 6143 PLU (nazwa 34)"; NR["plu"] = 6143; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 12287 PLU (nazwa 34)"; NR["plu"] = 12287; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "JOTA E - 20479 PLU (nazwa 34)"; NR["plu"] = 20479; NR["grupy"] = 99; NR["literki"] = 34; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 4680; NR["max_cyfr_wielokod"] = 18; NR["prima"] = true;
            DT.Rows.Add(NR);
            NR = DT.NewRow();
            // The last six rows, from index 40 on, leave prima unset, so it stays DBNull there.
            NR["nazwa"] = "SIGMA (nazwa 48)"; NR["plu"] = 100000; NR["grupy"] = 99; NR["literki"] = 48; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 10000000; NR["max_cyfr_wielokod"] = 18; DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "SIGMA (nazwa 64)"; NR["plu"] = 100000; NR["grupy"] = 99; NR["literki"] = 64; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 10000000; NR["max_cyfr_wielokod"] = 18; DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "TELNELIX K10 online"; NR["plu"] = 5000; NR["grupy"] = 99; NR["literki"] = 40; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "TELNELIX MINI online"; NR["plu"] = 5000; NR["grupy"] = 99; NR["literki"] = 40; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 0; NR["max_cyfr_wielokod"] = 0; DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "TELNELIX JOTA online"; NR["plu"] = 20000; NR["grupy"] = 99; NR["literki"] = 40; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 5000; NR["max_cyfr_wielokod"] = 18; DT.Rows.Add(NR);
            NR = DT.NewRow();
            NR["nazwa"] = "elzApp Sklep (T10)"; NR["plu"] = 500000; NR["grupy"] = 99; NR["literki"] = 58; NR["duplikaty"] = false; NR["max_poz_wielokod"] = 10000000; NR["max_cyfr_wielokod"] = 18; DT.Rows.Add(NR);
            return DT;
        }

        /// <summary>
        /// Funkcja tworzy nową bazę towarową z DataSetu DT,
        /// DataSet musi mieć kolumny: "pid", "id_gr", "plu", "n_grupy", "n_towaru" w nim towary do zapisania.
        /// </summary>
        /// <param name="DT">DataSet towarów</param>
        /// <param name="NameDB">Nazwa bazy towarowej</param>
        /// <param name="CompresGroup">Kompresja grup</param>
        /// <param name="CompresPLU">Kompresja PLU</param>
        /// <param name="IDDTTypeEcrs">Typ tworzonej bazy</param>
        /// <returns>PID bazy  towarowej</returns>
        public int CreateNewArticleDB(DataTable DT, string NameDB, bool CompresGroup, bool CompresPLU, int IDDTTypeEcrs)
        {
            // Kopiowanie wszystkich towarów do obu tabel
            DataTable ProtoProduktyDT = new DataTable();
            // Creates a new base, copies VAT rates and units into it, creates the selected groups,
            // copies each selected product with its target plu, name and group, then writes
            // multi-codes, re-links linked products and finally compacts PLUs if asked. The where
            // pid=0 queries only fetch empty tables with the produkty and bazy schemas, used as
            // row templates.
            ProtoProduktyDT = FTD.DB.GetDTFromDB("select * from produkty where pid=0");

            // Odczyt maxID bazy z bazy i inkrementacja
            int pidBaza = 0;
            // The new base gets id max(id)+1, or 1 when no value is read. Its pid is read back as
            // max(pid) after insertion, which relies on the new row receiving the highest pid.
            object mID = FTD.SqlDB.LinkToDB("select max(id) from bazy");
            if (mID != null)
                pidBaza = (int)mID;

            // Dodanie nowej bazy do bazy o danym pid i nazwie
            DataTable ProtoBazyDT = FTD.DB.GetDTFromDB("select * from bazy where pid=0");
            DataRow BazyDR = ProtoBazyDT.NewRow();
            BazyDR["id"] = pidBaza + 1;
            BazyDR["nazwa"] = NameDB;
            // Typ tworzonej bazy
            BazyDR["id_kasy"] = IDDTTypeEcrs;
            ProtoBazyDT.Rows.Add(BazyDR);
            FTD.SqlDB.CopyTable(ProtoBazyDT, "bazy", 'A');
            // Odczytaj PID tworzonej bazy
            int pidBazaTo = (int)FTD.SqlDB.LinkToDB("select max(pid) from bazy");

            // Gdy DataSet pusty to wyjdź - nowa baza o nazwie utworzona pusta
            if (DT == null || DT.Rows.Count == 0)
                return pidBazaTo;

            // Pobierz pid bazy z którego konwertujesz towary
            object ObjPidBaza = FTD.SqlDB.LinkToDB("select pid_bazy from produkty where pid=" + DT.Rows[0]["pid"]);
            // The source base is taken from the first product only; every row of DT is expected to
            // come from that base.
            if (ObjPidBaza == null) {
                MessageBox.Show("Nie wybrano żadnych produktów.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
            int pidBazaFrom = (int)ObjPidBaza;
            // Przepisz wszystkie vat'y do nowej bazy
            InitMessage( 8 );
            // VAT rates and units are copied whole, so products can later find their counterparts
            // by id within the new base.
            CreateUnitDB("vat", pidBazaFrom, pidBazaTo, 'D');
            CreateUnitDB("jm", pidBazaFrom, pidBazaTo, 'D');

            // Wybór grup towarowych dla towarów ze zaznaczonych tylko
            SetMessage("zakładanie grup towarowych ...");
            CreateGroupDB(DT, pidBazaTo);
            // Kompaktowanie grup
            DataTable TableGroupChanges = null;
            SetMessage("Kompaktowanie grup ...");
            // Group compression renumbers the new base's groups to 1..n and returns the old-to-new
            // mapping, or null when the base has no groups.
            if (CompresGroup)
                TableGroupChanges = CompactGroup(pidBazaTo);

            DataTable TablePLUChanges = null;
            // Without PLU compression, each product takes the plu given in DT. The old-to-new
            // pairs are kept so that multi-codes and links can follow the renumbering.
            if ( !CompresPLU) {
                TablePLUChanges = new DataTable();
                TablePLUChanges.Columns.Add("plu_old", System.Type.GetType("System.Int32"));
                TablePLUChanges.Columns.Add("plu_new", System.Type.GetType("System.Int32"));
            }

            bool PLUs = false;
            SetMessage("Przepisywanie towarów ...");
            foreach (DataRow DR in DT.Rows) {
                DataRow ProtoProduktyDR = ProtoProduktyDT.NewRow();
                DataRow sqlR = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + DR["pid"]);
                // Columns are copied by position. Both tables come from select * on produkty, so
                // their column orders match.
                for (int ff = 0; ff < ProtoProduktyDT.Columns.Count; ff++)
                    ProtoProduktyDR[ff] = sqlR[ff];
                ProtoProduktyDR["pid_bazy"] = pidBazaTo;
                // PLU docelowe
                if ( !CompresPLU) {
                    DataRow DRPLU = TablePLUChanges.NewRow();
                    DRPLU["plu_old"] = ProtoProduktyDR["plu"];
                    DRPLU["plu_new"] = DR["plu"];
                    TablePLUChanges.Rows.Add(DRPLU);
                    ProtoProduktyDR["plu"] = DR["plu"];
                }

                // Nazwa docelowa
                ProtoProduktyDR["nazwa"] = DR["n_towaru"];
                // PLUs records whether any copied product carries a link. That link still holds a
                // source-base pid and is rewritten after the save.
                if (ProtoProduktyDR["pid_plu_zwiaz"] != DBNull.Value) PLUs = true;
                ProtoProduktyDR["operacja"] = DBNull.Value;
                // Zakładanie grup towarowych w docelowej bazie
                if ( !CompresGroup) {
                    // id_gr -1 marks a product without a group. Without compression, the DT id is
                    // kept and the group pid is looked up in the new base. With compression, the
                    // id goes through TableGroupChanges: a missing group counts as 0, and an
                    // unmapped id leaves the product without a group.
                    if ((int)DR["id_gr"] == -1) {
                        ProtoProduktyDR["pid_grupy"] = DBNull.Value;
                        ProtoProduktyDR["id_grupy"] = DBNull.Value;
                    }
                    else {
                        ProtoProduktyDR["id_grupy"] = DR["id_gr"];
                        ProtoProduktyDR["pid_grupy"] = FTD.SqlDB.LinkToDBNull("select pid from grupy where id=" + DR["id_gr"] + " and pid_bazy=" + pidBazaTo);
                    }
                }
                else {
                    if (TableGroupChanges != null) {
                        int NewGroup = 0, OldGroup = 0;
                        if ((int)DR["id_gr"] == -1) OldGroup = 0; else OldGroup = (int)DR["id_gr"];
                        DataRow[] dr = TableGroupChanges.Select("id_old=" + OldGroup);
                        if (dr.Length > 0) {
                            NewGroup = (int)dr[0]["id_new"];
                            ProtoProduktyDR["id_grupy"] = NewGroup;
                            ProtoProduktyDR["pid_grupy"] = FTD.SqlDB.LinkToDBNull("select pid from grupy where id=" + NewGroup + " and pid_bazy=" + pidBazaTo);
                        }
                        else {
                            ProtoProduktyDR["pid_grupy"] = DBNull.Value;
                            ProtoProduktyDR["id_grupy"] = DBNull.Value;
                        }
                    }
                    else {
                        ProtoProduktyDR["pid_grupy"] = FTD.SqlDB.LinkToDBNull("select pid from grupy where id=" + DR["id_gr"] + " and pid_bazy=" + pidBazaTo);
                    }
                }
                // Zakładanie jednostek miary
                int jm = int.Parse(ProtoProduktyDR["id_jm"].ToString() == "" ? "0" : ProtoProduktyDR["id_jm"].ToString());

                // Unit and VAT pids are resolved by id inside the new base; an empty id_jm is read
                // as 0.
                ProtoProduktyDR["pid_jm"] = FTD.SqlDB.LinkToDBNull("select pid from jm where id=" + jm + " and pid_bazy=" + pidBazaTo);
                ProtoProduktyDR["pid_vat"] = FTD.SqlDB.LinkToDBNull("select pid from vat where id=" + ProtoProduktyDR["id_vat"] + " and pid_bazy=" + pidBazaTo);

                ProtoProduktyDT.Rows.Add(ProtoProduktyDR);
            }

            SetMessage("Zapis towarów do bazy ...");
            // All prepared products are written in one CopyTable call with the new base in
            // pid_bazy.
            FTD.SqlDB.CopyTable(ProtoProduktyDT, "produkty", 'D', SqlDB.ValidateKey.None, pidBazaTo, "pid_bazy");
            
            // Przepisywanie wielokodów przepisanych towarów, z ich PLU w nowej bazie
            DataTable DTMulti = FTD.DB.GetDTFromDB("select * from wielokody where pid_bazy=" + pidBazaFrom);
            // Multi-codes are taken from the whole source base. When PLUs were renumbered, rows
            // for products that were not copied are dropped and the rest get their new plu.
            // Select() returns an array snapshot, so rows can be removed from the table inside the
            // loop.
            if (TablePLUChanges != null)
                foreach (DataRow WR in DTMulti.Select()) {
                    DataRow[] plDR = TablePLUChanges.Select("plu_old=" + WR["plu"]);
                    if (plDR.Length == 0) DTMulti.Rows.Remove(WR); else WR["plu"] = plDR[0]["plu_new"];
                }
            if (DTMulti.Rows.Count > 0) {
                // The remaining codes are validated by Txt.ValidMultiEan, which may replace the
                // table through ref, and then written for the new base through
                // HandleEcr.MultiBarcode.
                Txt txt = new Txt(pidBazaTo, false);
                HandleEcr EH = new HandleEcr();
                Ecr E = new Ecr(FTD);
                txt.ValidMultiEan(ref DTMulti);
                if (DTMulti != null)
                    EH.MultiBarcode(HandleEcr.MultiBarcodeOper.ReadAll, 0, pidBazaTo, E, DTMulti);
            }

            // Wstawianie wiązań do bazy
            SetMessage("Zapis wiązań ...");
            bool hh = true, qq = true;
            // Links still point at source pids. Each link is resolved through the linked product's
            // plu, mapped through TablePLUChanges when present, and matched by plu in the new
            // base; a link whose plu has no product in the new base is set to null. hh and qq let
            // the user silence the two repeated notices separately.
            if (PLUs) {
                DT = FTD.DB.GetDTFromDB("select pid_plu_zwiaz,pid,nazwa,plu from produkty where pid_plu_zwiaz is not null and pid_bazy=" + pidBazaTo);
                for (int i = 0; i < DT.Rows.Count; i++) {
                    int PLU = (int)FTD.SqlDB.LinkToDB("select plu from produkty where pid="+DT.Rows[i]["pid_plu_zwiaz"]);
                    int PLUTo = PLU;
                    // Gdy PLU się zmieniło po kompaktowaniu to skorzystaj z tabeli PLU
                    if (TablePLUChanges != null) {
                        DataRow[] plDR = TablePLUChanges.Select("plu_old=" + PLU);
                        if (plDR.Length == 0) {
                            if (hh) {
                                if (MessageBox.Show("Towar: " + DT.Rows[i]["nazwa"] + @", PLU = " + DT.Rows[i]["plu"] +
                                    ", utracił wiązanie z opakowaniem które nie przeszło do nowo tworzonej bazy spowodu jej ograniczeń. Czy informować o takich przypadkach w przyszłości?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                                    hh = false;
                            }
                            continue;
                        }
                        else {
                            PLUTo = (int)plDR[0]["plu_new"];
                        }
                    }
                    object PN;
                    PN = FTD.SqlDB.LinkToDB("select pid from produkty where plu =" + PLUTo + " and pid_bazy=" + pidBazaTo);
                    if (PN != null) {
                        FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=" + PN + " where pid=" + DT.Rows[i]["pid"]);
                    }
                    else {
                        FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=null where pid=" + DT.Rows[i]["pid"]);
                        if (qq) {
                            if (MessageBox.Show("Towar: " + DT.Rows[i]["nazwa"] + @", PLU = " + DT.Rows[i]["plu"] +
                                ", utracił wiązanie z opakowaniem które nie przeszło do nowo tworzonej bazy spowodu jej ograniczeń. Czy informować o takich przypadkach w przyszłości?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                                qq = false;
                        }
                    }
                }
            }

            // Kompaktowanie PLU
            SetMessage("Kompaktowanie bazy towarowej ...");
            // With CompresPLU, products are renumbered to 1..n only at the end, after multi-codes
            // and links have been written.
            if (CompresPLU)
                CompactPLU(pidBazaTo);

            EndMessage();
            // Zwróć pid tworzonej bazy
            return pidBazaTo;
        }
        /// <summary>
        /// Copies every row of a per-base dictionary table such as vat or jm from one base to
        /// another through CopyTable, which receives the target base and the pid_bazy column name.
        /// </summary>
        public void CreateUnitDB(string Table, int PIDBazyFrom, int PIDBazyTo, char Attr)
        {
            DataTable DT = FTD.DB.GetDTFromDB("select * from " + Table + " where pid_bazy=" + PIDBazyFrom);
            FTD.SqlDB.CopyTable(DT, Table, Attr, SqlDB.ValidateKey.None, PIDBazyTo, "pid_bazy");
        }
        /// <summary>
        /// Renumbers the base's groups to consecutive ids in ascending order, so ids 2, 5, 9 become
        /// 1, 2, 3. For distinct positive ids the new id is never above the old one, and the slot
        /// it takes was vacated by the previous update, so the updates do not collide.
        /// </summary>
        private DataTable CompactGroup(int PIDBazy)
        {
            DataTable DT = new DataTable();
            DT.Columns.Add("id_old", System.Type.GetType("System.Int32"));
            DT.Columns.Add("id_new", System.Type.GetType("System.Int32"));
            DataTable DT1 = FTD.DB.GetDTFromDB("select id from grupy where pid_bazy =" + PIDBazy + " order by id");
            int ff = 1;
            for (int i = 0; i < DT1.Rows.Count; i++) {
                int id = (int)DT1.Rows[i]["id"];
                DataRow DR = DT.NewRow();
                DR["id_new"] = id;
                DR["id_old"] = id;
                if (id > ff)
                    DR["id_new"] = ff;
                DT.Rows.Add(DR);
                ff++;
            }
            for (int i = 0; i < DT.Rows.Count; i++) {
                FTD.SqlDB.LinkToDB("update grupy set id=" + DT.Rows[i]["id_new"] + " where id=" + DT.Rows[i]["id_old"] + " and pid_bazy=" + PIDBazy);
            }
            // Every group is listed, unchanged ones mapping to themselves, so any old id can be
            // looked up; null is returned when there are no groups.
            return DT.Rows.Count > 0? DT : null;
        }
        /// <summary>
        /// Renumbers the non-deleted products of a base to plu 1..n in plu order: plu 1, 4, 7
        /// become 1, 2, 3. Only moved products are recorded, and the updates go by pid.
        /// </summary>
        private DataTable CompactPLU(int PIDBazy)
        {
            DataTable DT = new DataTable();
            DT.Columns.Add("plu_old", System.Type.GetType("System.Int32"));
            DT.Columns.Add("pid_old", System.Type.GetType("System.Int32"));
            DT.Columns.Add("plu_new", System.Type.GetType("System.Int32"));
            DataTable DT1 = FTD.DB.GetDTFromDB("select pid,plu from produkty where pid_bazy =" + PIDBazy + " and skasowany='false' order by plu");
            int ff = 1;
            for (int i = 0; i < DT1.Rows.Count; i++) {
               int id = (int)DT1.Rows[i]["plu"];
               if (id > ff) {
                  DataRow DR = DT.NewRow();
                  DR["plu_old"] = id;
                  DR["plu_new"] = ff;
                  DR["pid_old"] = DT1.Rows[i]["pid"];
                  DT.Rows.Add(DR);
               }
               ff++;
            }
            for (int i = 0; i < DT.Rows.Count; i++) {
               FTD.SqlDB.LinkToDB("update produkty set plu=" + DT.Rows[i]["plu_new"] + " where pid=" + DT.Rows[i]["pid_old"]);
            }
            return DT.Rows.Count > 0 ? DT : null;
        }
        /// <summary>
        /// Creates one group per distinct id_gr of the selection, skipping -1, and names it from
        /// n_grupy of the first row carrying that id. All groups are written to the new base in one
        /// CopyTable call.
        /// </summary>
        private void CreateGroupDB(DataTable DT, int PIDBazy)
        {
            DataTable Grupy = FTD.DB.GetDTFromDB("select * from grupy where pid=0");
            foreach (DataRow DR in DT.Rows) {
                if ((int)DR["id_gr"] == -1) continue;
                bool ggfind = false;
                // A Select on an id that cannot be parsed is caught and treated as not yet seen.
                try { ggfind = Grupy.Select("id=" + DR["id_gr"]).Length > 0; }
                catch { }
                if (ggfind) { // juz we wczesniejszych rekordach znal do aktualnego bylo
                    continue;
                }
                DataRow DR1 = Grupy.NewRow();
                DR1["id"] = DR["id_gr"];
                DR1["grupa"] = DR["n_grupy"];
                Grupy.Rows.Add(DR1);
            }
            FTD.SqlDB.CopyTable(Grupy, "grupy", 'D', SqlDB.ValidateKey.None, PIDBazy, "pid_bazy", SqlDB.OptionCT.NoUpdateInArticle);
            // Groups whose name arrived as null get an empty name afterwards.
            FTD.SqlDB.LinkToDB("update grupy set grupa='' where grupa is null");

            // Nie mogę ustawić tak żeby kolumna grupa mogła by akceptować wartość NULL więc taki wybieg...
            // leży problem w złączeniu DataSetu(FillTableCopy)
        }
        /// <summary>
        /// Writes the preference bits into a register's configuration. pidKas 0 addresses the
        /// register by the port and baud of the row; otherwise the stored pid is used with port and
        /// baud 0, the same convention as ReadTimeECR, SetFreeFiscalRec and MakeNIP. Returns the
        /// error code of the last driver call on the bit-table path, and 0 on the two early paths.
        /// </summary>
        public int WriteConfigBit(DataRow DR, Ecr E, int pidKas)
        {
            if (DR["model"].ToString().ToLower() == "telnelix k10") return 0;

            // Models using the newer command set get a single bitystx record F%1 sent through
            // zustyy instead of numbered bits; the driver result is ignored.
            if (DR["model"].ToString().ToLower() == "telnelix sigma" || DR["model"].ToString().ToLower().Contains("online") || DR["model"].ToString().ToLower().Contains("sklep")) {
                string ss;
                int z;
                DataTable dt = new EcrStruct().CreateTable("bitystx");
                dt.Rows.Add(new object[] { "F%1" });
                if (pidKas == 0) {
                    E.RunDriver(dt, "zustyy", 'Z', 0, out ss, out z, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true, "telnelix sigma");
                }
                else {
                    E.RunDriver(dt, "zustyy", 'Z', pidKas, out ss, out z, 0, 0, (int)DR["nr_kasy"], true, "telnelix sigma");
                }
                return 0;
            }

            string ss1;
            int z1;
            // Recordy bitów
            EcrStruct ES = new EcrStruct();
            DataTable dtdt = ES.CreateTable("bity");

            // Bits 9, 11 and 13 are sent for every remaining model. Gen II adds the MAX bits and
            // makes a single zbajtmax call. Other generations use zbajty and then a second table
            // through zdbajty, where the 27 and 28 preferences go to positions 3 and 4.
            AddCR(dtdt, 9, MainForm.MForm.m_bit9);
            AddCR(dtdt, 11, MainForm.MForm.m_bit11);
            AddCR(dtdt, 13, MainForm.MForm.m_bit13);
            // Bit MAX
            if (DR["gen"].ToString().Trim() == "II") {
                AddCR(dtdt, 27, MainForm.MForm.m_bit27);
                AddCR(dtdt, 28, MainForm.MForm.m_bit28);
                // Przecenki
                AddCR(dtdt, 73, MainForm.MForm.m_bit73);
                // Przenoszenie ilości
                AddCR(dtdt, 74, MainForm.MForm.m_bit74);
                // Rezerwacja towaru
                AddCR(dtdt, 77, MainForm.MForm.m_bit77);
                // One model family, matched by name, takes m_bit81 at position 66; the others get
                // the same value at both 81 and 82.
                if ( DR["model"].ToString().ToLower().Contains( "eco" ) ) {
                   AddCR(dtdt, 66, MainForm.MForm.m_bit81); // zakładanie grup
                }
                else {
                   // Zakładanie grup
                   AddCR(dtdt, 81, MainForm.MForm.m_bit81);
                   // Zakladanie literek
                   AddCR(dtdt, 82, MainForm.MForm.m_bit81);
				}
                if (pidKas == 0) {
                    E.RunDriver(dtdt, "zbajtmax", 'Z', 0, out ss1, out z1, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true);
                }
                else {
                    E.RunDriver(dtdt, "zbajtmax", 'Z', pidKas, out ss1, out z1, 0, 0, (int)DR["nr_kasy"], true);
                }
            }
            // Bity nieMax
            else {
                if (pidKas == 0) {
                    E.RunDriver(dtdt, "zbajty", 'Z', 0, out ss1, out z1, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true);
                }
                else {
                    E.RunDriver(dtdt, "zbajty", 'Z', pidKas, out ss1, out z1, 0, 0, (int)DR["nr_kasy"], true);
                }
                dtdt.Clear();
                AddCR(dtdt, 3, MainForm.MForm.m_bit27);
                AddCR(dtdt, 4, MainForm.MForm.m_bit28);
                if (pidKas == 0) {
                    E.RunDriver(dtdt, "zdbajty", 'Z', 0, out ss1, out z1, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true);
                }
                else {
                    E.RunDriver(dtdt, "zdbajty", 'Z', pidKas, out ss1, out z1, 0, 0, (int)DR["nr_kasy"], true);
                }
            }
            return z1;
        }
        /// <summary>
        /// Appends one configuration entry: position Nr with value Bit.
        /// </summary>
        private void AddCR(DataTable DT, int Nr, int Bit)
        {
            DataRow DR1 = DT.NewRow();
            DR1["nr"] = Nr;
            DR1["bit"] = Bit;
            DT.Rows.Add(DR1);
        }

        /// <summary>
        /// Zwraca liste PLU,GRUPY,LITERY,BLOKADA,MAX wielokod,MAX cyfr wielokod
        /// </summary>
        /// <returns>Lista: 0-plu, 1-grupy,2-litery, 3-blokada, 4-mam dane z kasy, 5- pojemność wielokodu, 6-cyfry wielokodu, 7- max czy ean</returns>
        public List<int> GetMaxParamEcr(int PIDBazy)
        {
            // Collects the limits for a base as minimums over its registers, so the result fits
            // every register sharing the base. r is reused from query to query. A base with no
            // registers gives 0 at index 0, which switches to the profile stored in bazy.id_kasy.
            List<int> AL = new List<int>();
            int r = 0;
            GridSuport FTD = new GridSuport();
            FTD.SqlDB.LinkToDB("select min(max_towarow) from kasy where pid_bazy=" + PIDBazy, ref r);
            AL.Add( r);
            FTD.SqlDB.LinkToDB("select min(max_grupy) from kasy where pid_bazy=" + PIDBazy, ref r);
            AL.Add( r);
            FTD.SqlDB.LinkToDB("select min(max_litery) from kasy where pid_bazy=" + PIDBazy, ref r);
            AL.Add( r);
            // Index 3 is the value read for a gen II register of the base.
            FTD.SqlDB.LinkToDB("select pid from kasy where gen='II' and pid_bazy=" + PIDBazy, ref r);
            AL.Add(r);
            // 4 - Zawsze 2 bo w tym programie zabraniamy wprowadzania towarów na kasie
            AL.Add(2);
            // 5, 6 - Parametry wielokodów
            FTD.SqlDB.LinkToDB("select min(max_poz_wielokod) from kasy where max_poz_wielokod > 0 and pid_bazy=" + PIDBazy, ref r);
            AL.Add(r);       
            FTD.SqlDB.LinkToDB("select min(max_cyfr_wielokod) from kasy where max_cyfr_wielokod > 0 and pid_bazy=" + PIDBazy, ref r);
            AL.Add(r);       
            // Index 7 is 2 when some register supports multi-codes, otherwise 0. It drops to 1
            // when the base also has a register without multi-codes (minimum 0) while index 5
            // found a positive minimum, i.e. when support is mixed.
            FTD.SqlDB.LinkToDB("select max(max_poz_wielokod) from kasy where pid_bazy=" + PIDBazy, ref r);
            if (r > 0)
                AL.Add(2);  // 7 - Wielokody dostepne dla baz towarowych
            else AL.Add(0);

            FTD.SqlDB.LinkToDB("select min(max_poz_wielokod) from kasy where pid_bazy=" + PIDBazy, ref r);
            if (r == 0 && AL[5] > 0) AL[7] = 1;
            // Przerabianie sterownika kasy...
            if (PIDBazy == 0) {
                // PIDBazy 0 returns the eight collected values with index 4 set to -1.
                AL[4] = -1;
                return AL;
            }

            // Ustawianie parametrów towarzyszących dla wielu kas
            if (AL[0] == 0) {
                // With no registers to go by, the limits come from the profile whose id is stored
                // in bazy.id_kasy, and duplikaty true gives index 3 = 0. Index 8 is 1 only for
                // profile 22; index 9 is 2 for profiles whose name contains online, else 1. A
                // negative id falls back to the largest constants with 0 in both extra positions.
                int ecrID = -1;
                FTD.SqlDB.LinkToDB("select id_kasy from bazy where pid=" + PIDBazy, ref ecrID);
                if (ecrID >= 0) {
                    DataTable dt = GetEcrsDT();
                    AL[0] = (int)dt.Rows[ecrID]["plu"];
                    AL[1] = (int)dt.Rows[ecrID]["grupy"];
                    AL[2] = (int)dt.Rows[ecrID]["literki"];
                    AL[3] = (bool)dt.Rows[ecrID]["duplikaty"] ? 0 : 1;
                    AL[4] = 1;

                    AL[5] = (int)dt.Rows[ecrID]["max_poz_wielokod"];
                    AL[6] = (int)dt.Rows[ecrID]["max_cyfr_wielokod"];
                    AL[7] = AL[5]; // Zwroc zawsze jako MAX ean
                    if (ecrID == 22) {  // PL
                        AL.Add(1);
                    }
                    else {
                        AL.Add(0);
                    }
                    if (dt.Rows[ecrID]["nazwa"].ToString().ToLower().Contains("online")) {  // Offline lub online
                        AL.Add(2);
                    }
                    else {
                        AL.Add(1);
                    }
                }
                else {
                    AL[0] = 61439;
                    AL[1] = 99;
                    AL[2] = 34;
                    AL[3] = 1;
                    AL[4] = 0;
                    AL[5] = 11700;
                    AL[6] = 18;
                    AL[7] = 11700;
                    AL.Add(0);      // 8
                    AL.Add(0);      // 9

                }
            }
            // Odczyt maxymalnej wartości PLU, GRUPY i LITEREK
            else {
                // With registers present, index 8 is 1 only when every register passes the first
                // name test and is not online. Index 9 is 2 when every register is online or shop
                // type, 1 when each remaining one has the tested prefix or model, and 0 otherwise.
                // An error, such as a fiscal number shorter than three characters, yields 0.
                DataTable dt2 = DB.db.GetDTFromDB("select model, nr_fiskalny from kasy where pid_bazy=" + PIDBazy);    // 20
                bool hasKK = false;
                bool noKK = false;
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    if (dt2.Rows[i]["model"].ToString().ToLower().Contains("k10") && !dt2.Rows[i]["model"].ToString().ToLower().Contains("online")) {
                        hasKK = true;
                    }
                    else {
                        noKK = true;
                    }
                }
                if (hasKK && !noKK) {
                    AL.Add(1);
                }
                else {
                    AL.Add(0);
                }
                try {   // 21
                    bool noSigma = true;
                    bool noNewST = true;
                    if (dt2.Rows.Count > 0) {
                        for (int i = 0; i < dt2.Rows.Count; i++) {
                            if (dt2.Rows[i]["nr_fiskalny"].ToString().Substring(0,3) != "CAD" &&
                                            dt2.Rows[i]["model"].ToString().ToLower() != "telnelix sigma" && 
                                            !dt2.Rows[i]["model"].ToString().ToLower().Contains("online") && 
                                            !dt2.Rows[i]["model"].ToString().ToLower().Contains("sklep")) 
                                noSigma = false;
                            if (
                                            !dt2.Rows[i]["model"].ToString().ToLower().Contains("online") && 
                                            !dt2.Rows[i]["model"].ToString().ToLower().Contains("sklep")) 
                                noNewST = false;
                        }
                    }
                    else {
                        noSigma = false;
                    }
                    if ( !noNewST) {
                        if (noSigma) {
                            AL.Add(1);
                        }
                        else
                            AL.Add(0);
                    }
                    else
                        AL.Add(2);      // Noweno onliniowa ...
                }
                catch {
                    AL.Add(0);
                }
            }
            return AL;
        }

        /// <summary>
        /// Appends a single line; no source file is read.
        /// </summary>
        public void AppendFileLine(string Line, string ToPath)
        {
            AppendFile( null, ToPath, Line);
        }
        public void AppendFile(string FromPath, string ToPath)
        {
            AppendFile(FromPath, ToPath, null);
        }
        /// <summary>
        /// Appends to ToPath using code page 852, creating the file if needed. It writes either the
        /// single Line or, when Line is null, every line of FromPath read in the same encoding.
        /// WriteLine ends each line with the platform newline.
        /// </summary>
        private void AppendFile(string FromPath, string ToPath, string Line)
        {
            StreamWriter SW = new StreamWriter(ToPath, true, System.Text.Encoding.GetEncoding(852));
            if (Line != null) {
                SW.WriteLine(Line);
                SW.Close();
            }
            else {
                string line;
                StreamReader SR = new StreamReader(FromPath, System.Text.Encoding.GetEncoding(852));
                using (SR) {
                    while ((line = SR.ReadLine()) != null) {
                        SW.WriteLine(line);
                    }
                    SW.Close(); SR.Close();
                }
            }
        }
        /// <summary>
        /// Metoda sprawdza czy jest taka sama data i czas w kasie i PC
        /// </summary>
        /// <returns>true/false</returns>
        public bool ReadTimeECR(DataRow DR, Ecr E, int pidKas)
        {
            // Price-checker models pass at once without being contacted. Otherwise the register
            // clock is read with ozegar; only z == 0 with exactly one row counts as a reading, and
            // anything else returns false.
            if (DR["model"].ToString().ToLower() == "sprawdzarka cen") return true;

            string ss;
            int z;

            EcrStruct ES = new EcrStruct();
            DataTable eDT = null;
            if (pidKas == 0) {
                eDT = E.RunDriver(eDT, "ozegar", 'O', 0, out ss, out z, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true, DR["model"].ToString());
            }
            // Gdy automat to odczyt z otworzonej kasy ...
            else {
                eDT = E.RunDriver(eDT, "ozegar", 'O', pidKas, out ss, out z, 0, 0, (int)DR["nr_kasy"], true);
            }
            if (z == 0 && eDT.Rows.Count == 1) {
                DateTime d = DateTime.Now;
                string ecrD, ecrT;
                // Porownoj czy dzień się zgadza
                ecrD = Convert.ToDateTime(eDT.Rows[0][0].ToString()).ToShortDateString();
                ecrT = Convert.ToDateTime(eDT.Rows[0][1].ToString()).ToShortTimeString();
                // Dates are compared as ToShortDateString text in the current culture. A different
                // day rejects the register unless _DATA_KASA_ is set.
                if (ecrD != DateTime.Now.Date.ToShortDateString()) {
                    if ( !MainForm.MForm._DATA_KASA_) {
                        MessageBox.Show("Na komputerze PC jest inna data niż na kasie (PC: " + DateTime.Now.Date.ToShortDateString() + @", Kasa: " + ecrD + "). Ustaw prawidłową datę!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // Porownoj czy czas miesci się w godzinie
                DateTime dt1 = DateTime.Parse(ecrD + " " + ecrT);
                // The time test only warns: an hour-of-day difference above 1, or a different day
                // of the year, shows a message, but true is still returned. PC 14:10 against
                // register 12:50 differs by 2 hours and warns; 13:59 against 14:00 differs by 1
                // and passes.
                if (Math.Abs(d.Hour - dt1.Hour) > 1 || Math.Abs(d.DayOfYear - dt1.DayOfYear) > 0)
                    MessageBox.Show("Na komputerze PC jest inny czas niż na kasie! (PC: " + d + ", Kasa: " + dt1 + "). Ustaw prawidłowy czas!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Physically removes products flagged skasowany='true' in every base. It refuses while any
        /// of them still has a pending D update for a register, as the message explains.
        /// </summary>
        public void DeleteRemevedArticle()
        {
            if (MessageBox.Show("Funkcja usuwa z bazy danych wszystkie towary zaznaczone jako do usunięcia. Nie będzie można w przyszłości odzyskać już tych towarów! Czy usunąć je?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            object o = FTD.SqlDB.LinkToDB("select produkty.pid from produkty,aktualizacje where produkty.pid=aktualizacje.pid_towaru and attr='D'");
            if (o != null) {
                MessageBox.Show("Nie można usunąć z bazy towarów zaznaczonych jako 'do usunięcia' bo są one wykorzystywane w aktualizacji kas (towary do usunięcia z kas)!\nWykonaj najpierw aktualizacje towarów na kasie(ach) i wykonaj operację ponownie.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int removed = 0;
            // A count that cannot be read is treated as nothing to delete.
            try { removed = (int)FTD.SqlDB.LinkToDB("select count(pid) from produkty where skasowany='true'"); } catch { }
            if (removed == 0) {
                MessageBox.Show("Nie ma w bazie żadnych towarów zaznaczonych jako 'do usunięcia'.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Czy jesteś pewien?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            FTD.SqlDB.LinkToDB("delete from produkty where skasowany='true'");
            MessageBox.Show("Usunieto z bazy: " + removed + " towarów.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Removing more than 1000 rows offers UtilDB(true), a repair followed by compaction.
            if (removed > 1000) {
                if (MessageBox.Show("Dla takiej ilości usuniętych towarów zaleca się wykonanie naprawy bazy danych. Czy wykonać ją teraz?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                UtilDB(true);
            }
        }
        /// <summary>
        /// Returns the bases whose contents fit the given register, in a table with pid, nazwa and
        /// ok columns that holds only fitting bases, sorted by name. The first query keeps bases
        /// with no active products, or whose highest plu and longest name both fit; SQL's and binds
        /// tighter than or, so both limits apply together.
        /// </summary>
        public DataTable GetGoodDBArticle(int PIDKasy)
        {
            DataTable dtGoodBaseAll = FTD.DB.GetDTFromDB("select pid,nazwa from bazy");
            dtGoodBaseAll.Columns.Add("ok", System.Type.GetType("System.Boolean"));
            DataRow drKas = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);
            // Wszystkie ok - procedura zwraca możliwe bazy do przypisania towarów
            DataTable Temp = FTD.DB.GetDTFromDB("select bazy.pid,bazy.nazwa,pid_bazy from bazy left join produkty on produkty.pid_bazy=bazy.pid and skasowany='false' group by bazy.pid,bazy.nazwa,pid_bazy having pid_bazy is null or max(plu) <= " + drKas["max_towarow"] + " and max(len(produkty.nazwa)) <= " + drKas["max_litery"]);
            int counter = Temp.Rows.Count;
            int ha;
            // Walking backwards, a candidate is dropped when its highest group id, in grupy or in
            // its products, exceeds max_grupy, or when the register supports multi-codes and the
            // base's longest code has more digits than max_cyfr_wielokod. Delete only marks rows
            // for removal.
            for (int i = counter - 1; i >= 0; i--) {
                // max(id) from grupy
                ha = 0;
                FTD.SqlDB.LinkToDB("select max(id) from grupy where pid_bazy=" + Temp.Rows[i]["pid"], ref ha);
                if (ha > (int)drKas["max_grupy"]) {
                    // Gdy za dużo grup nie dodawaj tej kasy do poprzednio ustalonych baz
                    Temp.Rows[i].Delete();
                    continue;
                }
                // Max grupa w produktach
                ha = 0;
                FTD.SqlDB.LinkToDB("select max(id_grupy) from produkty where pid_bazy=" + Temp.Rows[i]["pid"], ref ha);
                if (ha > (int)drKas["max_grupy"]) {
                    // Gdy za dużo grup nie dodawaj tej kasy do poprzednio ustalonych baz
                    Temp.Rows[i].Delete();
                    continue;
                }
                // Sprawdź czy ilość wielokodów dopasowuje się do kasy aktualnie sprawdzanej
                ha = 0;
                FTD.SqlDB.LinkToDB("select count(pid) from wielokody where pid_bazy=" + Temp.Rows[i]["pid"], ref ha);
                // Pobierz aktualną największe kody wielokody z bazy
                ha = 0;
                FTD.SqlDB.LinkToDB("select max(len(ean)) from wielokody where pid_bazy=" + Temp.Rows[i]["pid"], ref ha);
                if (ha > (int)drKas["max_cyfr_wielokod"] && (int)drKas["max_poz_wielokod"] > 0) {
                    // Gdy kod wielorazowy jest za długi
                    Temp.Rows[i].Delete();
                    continue;
                }
            }
            // AcceptChanges removes the marked rows, so the lookup below sees only the surviving
            // candidates.
            Temp.AcceptChanges();
            for (int i = 0; i < dtGoodBaseAll.Rows.Count; i++) {
                if (Temp.Select("pid=" + dtGoodBaseAll.Rows[i]["pid"]).Length == 0)
                    dtGoodBaseAll.Rows[i]["ok"] = false;
                else
                    dtGoodBaseAll.Rows[i]["ok"] = true;
            }
            dtGoodBaseAll.AcceptChanges();
            // Only rows with ok true are imported, ItemArray[2] being the added ok column; the pid
            // > 0 filter leaves out a base with pid 0.
            DataRow[] rs = dtGoodBaseAll.Select("pid>0", "ok desc,nazwa");
            DataTable dtGoodBase = FTD.DB.GetDTFromDB("select pid,nazwa from bazy where pid=0");
            dtGoodBase.Columns.Add("ok", System.Type.GetType("System.Boolean"));
            // Ustawienie sekwencji w tabeli BAZY od pasujących do niepasujących [reverse]
            foreach (DataRow RR in rs) {
                if ((bool)RR.ItemArray[2]) {
                    dtGoodBase.NewRow();
                    dtGoodBase.ImportRow(RR);
                }
            }
            return dtGoodBase;
        }
        /// <summary>
        /// Sets wolne_rek_fiskalne, the number of daily fiscal reports still possible, on the row
        /// in memory. Online models get a fixed 1830 and the other listed models a fixed 10000. All
        /// others get a capacity minus the count read with onrrekor.
        /// </summary>
        public void SetFreeFiscalRec(DataRow DR, Ecr E, int pidKas)
        {
            if (DR["model"].ToString().ToLower().Contains("online")) {
                DR["wolne_rek_fiskalne"] = 1830;
            }
            else if (DR["model"].ToString().ToLower() == "eta" || DR["model"].ToString().ToLower() == "sprawdzarka cen" || DR["model"].ToString().ToLower().Contains("sigma") || DR["model"].ToString().ToLower().Contains("sklep")) {
                DR["wolne_rek_fiskalne"] = 10000;
            }
            else {
                string ss;
                int z;
                EcrStruct ES = new EcrStruct();
                DataTable eDT = null;
                HandleEcr HecrE = new HandleEcr();
                // Gdy nie otworzono kasy ...
                if (pidKas == 0) {
                    eDT = E.RunDriver(eDT, "onrrekor", 'O', 0, out ss, out z, (int)DR["nr_com"], (int)DR["boud"], (int)DR["nr_kasy"], true, DR["model"].ToString());
                }
                // Gdy automat to odczyt z otworzonej kasy ...
                else {
                    eDT = E.RunDriver(eDT, "onrrekor", 'O', pidKas, out ss, out z, 0, 0, (int)DR["nr_kasy"], true, DR["model"].ToString());
                }
                if (z == 0 && eDT != null) {
                    // The capacity is 3018, or 2060 for gen II, 2071 for three named models and
                    // 1830 for two others; these last two groups divide the counter by 4. Certain
                    // fiscal-number prefixes force 1830 without changing the divisor. Gen II with
                    // 60 used gives 2000; capacity 2071 with a counter of 400 gives 2071 - 100 =
                    // 1971.
                    int wr = 3018;			
                    // gen II
                    if ( DR["gen"].ToString().Trim() == "II") 
                        wr = 2060;
					string smodel = DR["model"].ToString().ToLower();
					bool mult4 = false;
					// Alfa max E i Delta max E oraz Mini
					if (smodel == "mini e" || smodel == "alfa max e" || smodel == "delta max e")
					{
						wr = 2071;
						mult4 = true;
					}
					if (smodel == "telnelix k10" || smodel == "jota e") {
						wr = 1830;
						mult4 = true;
					}
                    try {
                        string bfr = DR["nr_fiskalny"].ToString().ToUpper().Substring(0, 3);
                        if (bfr== "BFR" || bfr == "BFY" || bfr == "BFD" || bfr == "BFS" || bfr == "BEZ" || bfr == "BAQ"
						 || bfr == "BFZ" || bfr == "CCF" || bfr == "CCA") { //CCA jota I gen.
                            wr = 1830;
						}
                    }
                    catch { }
                    wr -= (int)eDT.Rows[0][0]/ (mult4? 4: 1);
                    DR["wolne_rek_fiskalne"] = wr;
                    // Below 30 remaining reports the user is warned; the value is stored either
                    // way.
                    if (wr < 30)
                        MessageBox.Show("Kasa: " + HecrE.GetNameEcr(DR) + " może już tylko wydrukować: " + wr + " raportów Dobowych Fiskalnych. Wezwij serwis!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Pastes the products and returns the pid of the target product that has the first pasted
        /// row's name and operacja N, or -1 when the paste was refused.
        /// </summary>
        public int AppendArticleToMag( int PIDBazy, DataTable DTPid, int MinPLU, int MaxPLU )
        {
            int result = -1;
            if ( AppendArticleToDB(PIDBazy, DTPid, MinPLU, MaxPLU) ) {
                result = (int)FTD.DB.GetValueSQL("select pid from produkty where pid_bazy = " + PIDBazy + " and nazwa ='" + Convert.ToString(DTPid.Rows[0]["nazwa"]).Replace("'", "''") + "' and operacja = 'N'");
            }
            return result;
        }
        /// <summary>
        /// Funkcja wkleja  towary z DataSet DTPid danej bazy do bazy o PIDBazy docelowej.
        /// Jeżeli nazwy lub kody ean powtarzają się w bazie docelowej,
        /// wklejenie jest przerywane.
        /// </summary>
        /// <param name="PIDBazy">Baza docelowa</param>
        /// <param name="DTPid">DataSet ze towarami do wkejenia</param>
        /// <param name="MinPLU">Najmniejszy PLU od którego wkealmy towary do bazy</param>
        /// <param name="MaxPLU">Największy PLU do którego będzie wklejanie</param>
        /// <returns>True, w przypadku wklejenia, False - w przypadku anulowania</returns>
        public bool AppendArticleToDB(int PIDBazy, DataTable DTPid, int MinPLU, int MaxPLU)
        {
            // Copies the selected products into another base after checks made in this order: same
            // base, VAT compatibility, PLU range size, base capacity, duplicate names and EANs,
            // links, free PLUs and name length. A failed check returns false before anything is
            // written; saving happens in one CopyTable call near the end.
            if (DTPid == null || DTPid.Rows.Count == 0) {
                MessageBox.Show("Nie ma zaznaczonych żadnych towarów!, wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            HandleEcr HecrE = new HandleEcr();
            // The source base is read from the first selected product. Every row must carry pid,
            // nazwa, ean, plu and pid_plu_zwiaz columns.
            int pidBaza = (int)FTD.SqlDB.LinkToDB("select pid_bazy from produkty where pid=" + DTPid.Rows[0]["pid"]);
            // Jeżeli baza z której kopiujemy jest ta sama to wyjdź z ostrzeżeniem
            if (pidBaza == PIDBazy) {
                MessageBox.Show("Zaznaczone towary można wklejać tylko do innej bazy!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Gdy bazy innych nazw vat to odradzamy i pozwalamy zdecydować tablicy vatów "proszę odwiedzić coś zmienić" - dziękuję
            if ( !HecrE.VATOkDB(pidBaza, PIDBazy))
                return false;
            // The range must hold at least as many PLUs as there are products; 1..100 gives 100
            // slots.
            if (MaxPLU - MinPLU + 1 < DTPid.Rows.Count) {
                MessageBox.Show("Zadany zakres PLU jest mniejszy niż ilość towarów do wklejenia, wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Wyznaczam parametry dla bazy do wklejenia
            List<int> aL = GetMaxParamEcr(PIDBazy);
            // Sprawdzam czy towary na pewno zmieszczą się baza wgrywania pod względem ilości towarów
            if (aL[0] > 0) {
                // aL[0] is the product limit from GetMaxParamEcr; 0 means unknown and skips the
                // capacity test.
                int o = 0;
                FTD.SqlDB.LinkToDB("select count(pid) from produkty where skasowany='false' and pid_bazy=" + PIDBazy, ref o);
                if (o + DTPid.Rows.Count > aL[0]) {
                    MessageBox.Show("Wklejenie " + DTPid.Rows.Count + " - towarów do tej bazy jest niemożliwe. Baza może mieć tylko maksymalnie : " + aL[0] + " towarów!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            InitMessage(11);
            SetMessage("Sprawdzam duplikaty nazw i kodów EAN ...");
            // Sprawdzam duplikaty nazw i kodów EAN
            DataTable DTNazwEanPlu = FTD.DB.GetDTFromDB("select nazwa,ean,plu from produkty where skasowany='false' and pid_bazy=" + PIDBazy);
            for (int i = 0; i < DTPid.Rows.Count; i++) {
                // A name or EAN that occurs exactly once among the target's active products blocks
                // the paste. The EAN test ignores empty and all-zero codes.
                if (DTNazwEanPlu.Select("nazwa='" + DTPid.Rows[i]["nazwa"].ToString().Trim().Replace("'", "''") + "'").Length == 1) {
                    DataRow[] dr = DTNazwEanPlu.Select("nazwa='" + DTPid.Rows[i]["nazwa"].ToString().Replace("'", "''") + "'");
                    MessageBox.Show("Powtórzona nazwa: " + DTPid.Rows[i]["nazwa"] + ", dla PLU = " + DTPid.Rows[i]["plu"] + ", (PLU docelowe = " + dr[0]["plu"] + ") , wklejenie niemożliwe!" ,  MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EndMessage();
                    return false;
                }                  
                if (DTNazwEanPlu.Select("ean<> '' and ean <> '0000000000000' and ean='" + DTPid.Rows[i]["ean"].ToString().Replace("'", "''") + "'").Length == 1) {
                    DataRow[] dr = DTNazwEanPlu.Select("ean='" + DTPid.Rows[i]["ean"].ToString().Replace("'", "''") + "'");
                    MessageBox.Show("Powtórzony kod EAN: " + DTPid.Rows[i]["ean"] + ", dla PLU = " + DTPid.Rows[i]["plu"] + ", (PLU docelowe = " + dr[0]["plu"] + ") , wklejenie niemożliwe!",  MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EndMessage();
                    return false;
                }

            }

            if (MessageBox.Show("Wklejane towary stracą grupę towarową, jednostki miary oraz może zmienić się ich PLU. Czy kontynuować?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return false;
            SetMessage("Sprawdzam wiązania ...");
            /* Przeglądnie tabeli DataSet i upewnienie się że wszystkie powiązane towary znajdują się w DataSecie */
            DialogResult dialogResult = DialogResult.None;
            // Only the first product linked to something outside the selection triggers the
            // question, and the loop then stops. The answer applies to all products: Yes adds
            // linked products, No drops such links, Cancel aborts. dialogResult stays None when no
            // such link exists.
            for (int i = 0; i < DTPid.Rows.Count; i++) {
                if (DTPid.Rows[i]["pid_plu_zwiaz"] == DBNull.Value) continue;
                if (DTPid.Select("pid=" + DTPid.Rows[i]["pid_plu_zwiaz"]).Length == 0) {
                    DataRow tempDR = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + DTPid.Rows[i]["pid"]);
                    dialogResult = MessageBox.Show("Towar: " + tempDR["nazwa"] + " (PLU = " + tempDR["plu"] + ") jest związany z innym towarem którego nie ma na liscie zaznaczonych towarów do wklejenia\n" +
                     "Czy dopisać automatycznie wszystkie powiązania do wklejanych towarów[TAK], pominąć je[NIE], czy anulować wklejanie[Anuluj]?",
                     MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Cancel) {
                        EndMessage();
                        return false;
                    }
                    break;
                }
            }

            /* Odczyt nowych towarów. Odąd są już poprawnie wgrywane ale trzeba jeszcze wyeliminować uszkodzone wiązania 
             * Jeżeli nie uzyskamy wszystkich towałów powiązanych to ustawimy im w wyniku PLU pid_plu_zwiaz na null
             */
            DataTable ProduktyDT = FTD.DB.GetDTFromDB("select * from produkty where pid=0");
            DataTable vatDT = FTD.DB.GetDTFromDB("select * from vat where pid_bazy=" + PIDBazy + " order by id");
            DataTable PLUReplace = new DataTable();
            PLUReplace.Columns.Add("old_plu", System.Type.GetType("System.Int32"));
            PLUReplace.Columns.Add("new_plu", System.Type.GetType("System.Int32"));
            SetMessage("Odczyt towarów ...");
            for (int i = 0; i < DTPid.Rows.Count; i++) {
                DataRow DRProdukty = ProduktyDT.NewRow();
                // Each product is read fresh from produkty; the row created by NewRow just before
                // is replaced and never added.
                DRProdukty = FTD.SqlDB.LinkToDBToDR("select * from produkty where pid=" + DTPid.Rows[i]["pid"]);
                // jeżeli replikujemy to wyjdź - sprawdzenie czy towar powiązany jest już uwzględniony czyta nie
                if ( DRProdukty["pid_plu_zwiaz"] != DBNull.Value) {
                    // Dodaj opakowanie do bazy tego towaru
                    if (dialogResult == DialogResult.Yes) {
                        // With Yes, the linked product is fetched and added once, unless a row
                        // with the same plu is already prepared. Like every pasted row it loses
                        // its group and unit and takes its VAT from the target base.
                        if ( DTPid.Select("pid=" + DRProdukty["pid_plu_zwiaz"]).Length == 0) {
                            // Pobranie towaru powiązanego
                            DataRow oRow = FTD.SqlDB.LinkToDBToDR("select * from produkty where skasowany='false' and pid=" + DTPid.Rows[i]["pid_plu_zwiaz"]);
                            // Sprawdzenie czy to powiązanie nie dodaje takiego samego PLU
                            if (ProduktyDT.Select("plu=" + oRow["plu"]).Length == 0) {
                                oRow["operacja"] = "N";
                                oRow["id_grupy"] = DBNull.Value;
                                oRow["pid_grupy"] = DBNull.Value;
                                oRow["id_jm"] = DBNull.Value;
                                oRow["pid_jm"] = DBNull.Value;
                                oRow["pid_vat"] = vatDT.Rows[(int)oRow["id_vat"] - 1]["pid"];
                                oRow["pid_bazy"] = PIDBazy;
                                ProduktyDT.ImportRow(oRow);
                                ProduktyDT.NewRow();
                            }

                        }
                    }
                    else {
                        // Without Yes, a link to a product outside the selection is cleared.
                        if (DTPid.Select("pid=" + DRProdukty["pid_plu_zwiaz"]).Length == 0)
                            DRProdukty["pid_plu_zwiaz"] = DBNull.Value;
                    }
                }
                DRProdukty["operacja"] = "N";
                DRProdukty["id_grupy"] = DBNull.Value;
                DRProdukty["pid_grupy"] = DBNull.Value;
                DRProdukty["id_jm"] = DBNull.Value;
                DRProdukty["pid_jm"] = DBNull.Value;
                // The VAT pid is chosen by position: id_vat 3 takes the third target rate ordered
                // by id. This assumes the target's VAT ids run 1..n without gaps.
                DRProdukty["pid_vat"] = vatDT.Rows[(int)DRProdukty["id_vat"] - 1]["pid"];
                DRProdukty["pid_bazy"] = PIDBazy;

                ProduktyDT.ImportRow(DRProdukty);
            }
            /* Pogrupowanie towarów do powiązań w tablice danch ProduktyDT - wykonujemy to dla tablicy dopiero gdy jest
             * pewność że nie będzie wykonywane usuwanie towarów powiązań jeżeli NIE jest podstawowych towarów
             */
            if (dialogResult == DialogResult.Yes) {
                // The name and EAN checks are repeated over the full set because Yes may have
                // added linked products.
                for (int i = 0; i < ProduktyDT.Rows.Count; i++) {
                    // Sprawdź czy znaleziono po raz drugi tą samą nazwę towaru
                    if (DTNazwEanPlu.Select("nazwa='" + ProduktyDT.Rows[i]["nazwa"].ToString().Trim().Replace("'", "''") + "'").Length == 1) {
                        DataRow[] dr = DTNazwEanPlu.Select("nazwa='" + ProduktyDT.Rows[i]["nazwa"].ToString().Replace("'", "''") + "'");
                        MessageBox.Show("Powtórzona nazwa: " + ProduktyDT.Rows[i]["nazwa"] + ", dla PLU = " + ProduktyDT.Rows[i]["plu"] + ", (PLU docelowe = " + dr[0]["plu"] + ") , wklejenie niemożliwe!",  MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        EndMessage();
                        return false;
                    }
                    // Sprawdź czy znaleziono po raz drugi taki sam kód EAN
                    if (DTNazwEanPlu.Select("ean<> '' and ean <> '0000000000000' and ean='" + ProduktyDT.Rows[i]["ean"].ToString().Replace("'", "''") + "'").Length == 1) {
                        DataRow[] dr = DTNazwEanPlu.Select("ean='" + ProduktyDT.Rows[i]["ean"].ToString().Replace("'", "''") + "'");
                        MessageBox.Show("Powtórzony kod EAN: " + ProduktyDT.Rows[i]["ean"] + ", dla PLU = " + ProduktyDT.Rows[i]["plu"] + ", (PLU docelowe = " + dr[0]["plu"] + ") , wklejenie niemożliwe!",  MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        EndMessage();
                        return false;
                    }
                }
            }
            SetMessage("Sprawdzam miejsce na wolne PLU ...");
            /* Okreslenie wolnych numerów PLU w docelowej bazie */
            List<bool> pluArray = new List<bool>();
            // pluArray[plu - 1] marks occupied PLUs up to MaxPLU, and ll counts the occupied ones
            // inside the range, which reduces the room: range 1..10 with 2 occupied leaves 8
            // slots.
            for (int i = 0; i < MaxPLU; i++) pluArray.Add(false);
            // Pobierz pidy przypisanych do aktualnej bazy towarowej PLU
            DataTable tempTable = FTD.DB.GetDTFromDB("select plu from produkty where skasowany='false' and pid_bazy=" + PIDBazy + " order by plu");
            // Najmniejsze PLU w miejscu w którym wklejamy
            int minPLU = MinPLU;
            int ll = 0;
            // Liczymy zajęte PLU w przedziale od minPLU do maxPLU
            for (int k = 0; k < tempTable.Rows.Count; k++) {
                int plu = (int)tempTable.Rows[k]["plu"];
                // Occupied PLUs outside the range are ignored: the sorted list is skipped until
                // MinPLU and left after MaxPLU.
                if (plu < MinPLU) continue;
                if (plu > MaxPLU) break;
                ll++;
                pluArray[plu - 1] = true;
            }
            // Sprawdzamy czy w zakresie minPLU, maxPLU zmieszczą się towary do wklejenia
            // Jeżeli nie to wychodzimy z programu z odpowednim komunikatem
            if (ProduktyDT.Rows.Count > MaxPLU - MinPLU + 1 - ll) {
                MessageBox.Show("W zadanym zakresie PLU zaznaczona ilość towarów się nie mieści, wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                EndMessage();
                return false;
            }
            // Copy DataTable
            DataRow[] sortDR = ProduktyDT.Select("true", "plu");
            // Rows are copied in plu order, so products that keep their own plu are settled in
            // ascending order.
            DataTable ProduktyDT1 = FTD.DB.GetDTFromDB("select * from produkty where pid=0");
            foreach (DataRow dr1 in sortDR) {
                ProduktyDT1.ImportRow(dr1);
            }

            /* Przekodowywanie towarów z pustymi ID-kami oraz grupami pod względem wrzucanych towarów */
            SetMessage("Przekodowuje PLU ...");
            for (int i = 0; i < ProduktyDT1.Rows.Count; i++) {
                int plu = (int)ProduktyDT1.Rows[i]["plu"];
                // A product keeps its plu when that plu lies in the range, is free and does not
                // exceed the base limit. Otherwise it takes the lowest free PLU from minPLU
                // upward, and minPLU moves past it. With range 1..10, PLUs 1 and 2 occupied, and
                // items with plu 2 and 5, the first moves to 3 and the second keeps 5. PLUReplace
                // records old and new plu in both cases.
                if (plu >= MinPLU && plu <= MaxPLU && pluArray[plu - 1] == false && (aL[0] == 0 || plu <= aL[0])) {
                    // ProduktyDT zostaje jak jest - ale bierzemy z niego pid-i
                    DataRow jjDR = PLUReplace.NewRow();
                    jjDR["old_plu"] = plu;
                    jjDR["new_plu"] = plu;
                    PLUReplace.Rows.Add(jjDR);
                    pluArray[plu - 1] = true;
                }
                else {
                    // minPLU beyond MaxPLU means every slot in the range has been handed out.
                    if (minPLU > MaxPLU) {
                        MessageBox.Show("W zadanym zakresie PLU zaznaczona ilość towarów się nie mieści, wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        EndMessage();
                        return false;
                    }
                    for (int j = minPLU; j <= MaxPLU; j++) {
                        if (pluArray[j - 1] == false) {
                            // The first free slot above the base limit aL[0] stops the paste.
                            if (aL[0] > 0 && j > aL[0]) {
                                MessageBox.Show("Ta baza docelowa może mieć tylko: " + aL[0] + " - PLU, wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                EndMessage();
                                return false;
                            }
                            // ProduktyDT zostaje jak jest - ale bierzemy z niego pid-i
                            DataRow jjDR = PLUReplace.NewRow();
                            jjDR["old_plu"] = ProduktyDT1.Rows[i]["plu"];
                            jjDR["new_plu"] = j;
                            PLUReplace.Rows.Add(jjDR);
                            ProduktyDT1.Rows[i]["plu"] = j;
                            // i przepisz do tego miejsca w tablicy minPLU
                            pluArray[j - 1] = true;
                            minPLU = j + 1;
                            break;
                        }
                    }
                }
            }
           
            /* Przeglądnięcie tablicy czy mieścimy się z nazwami w docelowej bazie
             * Licymy na to że silnik kas robi sprawdzenie kodów ean towarów wgrywanych
             */
            SetMessage("Sprawdzam długość nazw ...");
            // Name length is checked only when a product limit exists, against aL[2].
            if (aL[0] > 0) {
                for (int i = 0; i < ProduktyDT1.Rows.Count; i++) {
                    if (ProduktyDT1.Rows[i]["nazwa"].ToString().Trim().Length > aL[2]) {
                        MessageBox.Show("W tej bazie nazwa może mieć tylko: " + aL[2] + " znaków w nazwie towaru. (Towar: " + ProduktyDT1.Rows[i]["nazwa"] + "), wklejenie niemożliwe!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        EndMessage();
                        return false;
                    }
                }
            }
            // The save uses ValidateKey.Critical and the WriteToLog option. The products keep
            // operacja N, which AppendArticleToMag and the warehouse step below use to find them.
            SetMessage("Zapis do bazy danych ....");
            // Zapis do bazy - wszystkie operacje się udały
            FTD.SqlDB.CopyTable(ProduktyDT1, "produkty", 'A', SqlDB.ValidateKey.Critical, PIDBazy, "pid_bazy", SqlDB.OptionCT.WriteToLog);

            // Aktualizacja wiązań z innymi towarami
            if (dialogResult == DialogResult.Yes) {
                // Links are re-pointed by plu: the linked product's current plu is mapped through
                // PLUReplace, and the target product with the new plu is used. Any failure, such
                // as a missing mapping, clears the link.
                tempTable = FTD.DB.GetDTFromDB("select * from produkty where pid_plu_zwiaz is not null and skasowany='false' and pid_bazy=" + PIDBazy);
                for (int i = 0; i < tempTable.Rows.Count; i++) {
                    try {
                        int tempPLU = (int)FTD.SqlDB.LinkToDB("select plu from produkty where pid=" + tempTable.Rows[i]["pid_plu_zwiaz"]);
                        // Sprawdznie czy to PLU jest na liscie wklejanych
                        DataRow[] DR = PLUReplace.Select("old_plu=" + tempPLU);
                        int pidFrom = (int)FTD.SqlDB.LinkToDB("select pid from produkty where skasowany='false' and plu=" + DR[0]["new_plu"] + " and pid_bazy=" + PIDBazy);
                        FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=" + pidFrom + " where pid=" + tempTable.Rows[i]["pid"]);
                    }
                    catch {
                        FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=null where pid=" + tempTable.Rows[i]["pid"]);
                    }
                }
            }

            // Kopiowanie wielokodów wklejanych towarów
            foreach (DataRow drp in ProduktyDT1.Rows) {
                // Multi-codes follow each pasted product: its new pid is found by plu in the
                // target base. The codes of the source pid are then inserted after deleting any
                // target row with the same EAN, so each EAN appears once per base.
                int intPTo = (int)DB.db.GetValueSQL(string.Format("SELECT pid FROM produkty WHERE plu = {0} AND pid_bazy = {1} AND skasowany = 'false'", drp["plu"], PIDBazy));
                DataTable DTMultiCurr = DB.db.GetDTFromDB(string.Format("SELECT * FROM wielokody WHERE pid_towaru = {0}", drp["pid"]));
                foreach (DataRow drRP in DTMultiCurr.Rows) {
                    string ean = drRP["ean"].ToString().Replace("'", "''");
                    DB.db.SQLCmd(string.Format("DELETE FROM wielokody WHERE ean = '{0}' AND pid_bazy = {1}", ean, PIDBazy));
                    DB.db.SQLCmd(string.Format("INSERT INTO wielokody (pid_towaru, plu, ean, pid_bazy) VALUES({0}, {1}, '{2}', {3})",
                        intPTo, drp["plu"], ean, PIDBazy));
                }
            }
            
            // Dodanie W magazynie
            MagazynObsluga MO = new MagazynObsluga();
            // Each selected product, found by name with operacja N, is added to every warehouse of
            // the target base.
            foreach (DataRow DR1 in DTPid.Rows) {
                int r = (int)FTD.DB.GetValueSQL("select pid from produkty where nazwa='" + DR1["nazwa"].ToString().Replace("'", "''") + "' and pid_bazy=" + PIDBazy + " and operacja = 'N' and skasowany='false'");
                MO.AddProdToAllMag(PIDBazy, r);
            }
            DTPid = null;
            MessageBox.Show("Operacja zakończona poprawnie.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            EndMessage();

            return true;
        }
        /// <summary>
        /// Tworzy komendę SQL dla raportu dla danych parametrów
        /// </summary>
        /// <param name="DT1">Data od</param>
        /// <param name="DT2">Data do</param>
        /// <param name="Ecrs">Arraylist pidów kas do wycinania lub [-1] zaznaczenie wszystkich kas</param>
        /// <param name="Shops">Arraylist pidów sklepów do wycinania lub [-1] zaznaczenie wszystkich kas</param>
        /// <param name="Bazy">Arraylist pidów baz do wycinania lub [-1] zaznaczenie wszystkich kas</param>
        /// <param name="Groups">Arraylist pidów grup do wyciecia lub [-1] wszystkich gup</param>
        /// <param name="VAT">Zaznanczenie czy uwzględniamy stawki VAt w raporcie</param>
        /// <returns>Komende SQL dla raportu</returns>
        public string GenSQLRaportCommand( DateTime DT1, DateTime DT2, List<int> Ecrs, List<int> Shops, List<int> Bazy, List<int> Groups, bool VAT )
        {
            // Returns the table list and conditions of a report query, starting at " sprzedaz".
            // For register 1 in shop 1 with all bases and groups it gives " sprzedaz,kasy where
            // data >='<D1>' and data <='<D2>' and sprzedaz.pid_kasy=kasy.pid and
            // sprzedaz.pid_kasy=1 and kasy.pid_sklepu=1". Each list means "all" when its element 0
            // is -1.
            string st;
            // A DT2 at midnight is moved to 23:59:59 so the whole last day is included. This works
            // on the culture-formatted text and is skipped when that text has no 00:00:00.
            if (DT2.ToString().EndsWith("00:00:00")) {
                st = DT2.ToString();
                st = st.Replace("00:00:00", "23:59:59");
                try { DT2 = Convert.ToDateTime(st); }
                catch { }
            }
            // Ok uwzględnianie wszystkich kas - test czy faktycznie wszystkie bo mogły przybyć nowe kasy
            if (Ecrs.Count > 1) { // Jeżeli tylko 1 element nie mamy co sprawdzać
                // A list with several entries is replaced by "all" (-1 in element 0) when it
                // contains every register that has sales in the period. Later code only checks
                // element 0 for -1, so the other entries are then ignored. Shops, bases and groups
                // below follow the same rule.
                DataTable dt = FTD.DB.GetDTFromDB("select pid from kasy");
                bool ok = true;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    // top(1) only tests whether the register has any sale in the period.
                    if (FTD.SqlDB.LinkToDB("select top(1) pid from sprzedaz where data >='" + DT1 + "' and data <='" + DT2 + "' and pid_kasy=" + dt.Rows[i]["pid"]) != null) {
                        if (Ecrs.IndexOf((int)dt.Rows[i]["pid"]) == -1) {
                            ok = false;
                            break;
                        }
                    }
                }
                if (ok) Ecrs[0] = -1;
            }
            // Ok uwzględnianie wszystkich sklepów
            if (Shops.Count > 1) {
                DataTable dt = FTD.DB.GetDTFromDB("select pid from sklepy");
                bool ok = true;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    if (FTD.SqlDB.LinkToDB("select top(1) sprzedaz.pid from sprzedaz,kasy where sprzedaz.pid_kasy=kasy.pid and data >='" + DT1 + "' and data <='" + DT2 + "' and kasy.pid_sklepu="+dt.Rows[i]["pid"]) != null) {
                        if (Shops.IndexOf((int)dt.Rows[i]["pid"]) == -1) {
                            ok = false;
                            break;
                        }
                    }
                }
                if (ok) Shops[0] = -1;
            }
            // Ok uwzględnianie wszystkich baz
            if (Bazy.Count > 1) {
                DataTable dt = FTD.DB.GetDTFromDB("select pid from bazy");
                bool ok = true;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    if (FTD.SqlDB.LinkToDB("select top(1) sprzedaz.pid from sprzedaz,produkty where sprzedaz.pid_towaru=produkty.pid and data >='" + DT1 + "' and data <='" + DT2 + "' and produkty.pid_bazy="+dt.Rows[i]["pid"]) != null) {
                        if (Bazy.IndexOf((int)dt.Rows[i]["pid"]) == -1) {
                            ok = false;
                            break;
                        }
                    }
                }
                if (ok) Bazy[0] = -1;
            }
            // Ok uwzględnianie wszystkich grup
            if (Groups.Count > 1) {
                // For groups, one query lists the distinct groups sold in the period, and each of
                // them is then looked up in the list.
                DataTable dt = FTD.DB.GetDTFromDB("select pid from grupy");
                bool ok = true;
                string tt = "select distinct produkty.pid_grupy from sprzedaz,produkty where sprzedaz.pid_towaru=produkty.pid and data >='"
                    + DT1 + "' and data <='" + DT2 + "' and produkty.pid_grupy in (";
                for (int i = 0; i < dt.Rows.Count; i++) {
                    if (i > 0) tt += ",";
                    tt += dt.Rows[i]["pid"];
                }
                tt += ")";
                DataTable dt1 = FTD.DB.GetDTFromDB(tt);
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    if (Groups.IndexOf((int)dt1.Rows[i]["pid_grupy"]) == -1) {
                        ok = false;
                        break;
                    }
                }
                if (ok) Groups[0] = -1;
            }
            // Generowanie polecenia
            string Tables = " sprzedaz";
            // FROM 
            if (Shops[0] != -1) {
                Tables += ",kasy";
            }
            bool hasProducts = false;
            // hasProducts is false only for a single explicit base and a single explicit register
            // with no group or VAT filter, where the register already implies the base. produkty
            // is joined only when a base, group or VAT condition will refer to it.
            if ((Bazy.Count != 1 || Bazy[0] == -1 || Ecrs.Count != 1 || Ecrs[0] == -1 || Groups[0] != -1 || VAT)) {
                hasProducts = true;
                if (Bazy[0] != -1 || Groups[0] != -1 || VAT) {
                    Tables += ",produkty";
                }
            }
            if (VAT)
                Tables += ",vat";
            // Both date bounds are inlined as the culture's DateTime text.
            string CommandToExecute = Tables + " where data >='" + DT1 + "' and data <='" + DT2 + "'";
            // ON
            if (Shops[0] != -1) {
                CommandToExecute += " and sprzedaz.pid_kasy=kasy.pid";
            }
            if (hasProducts) {
                if (Bazy[0] != -1 || Groups[0] != -1 || VAT)
                    CommandToExecute += " and sprzedaz.pid_towaru=produkty.pid";
            }
            // WHERE
            // Wszystkie kasy Gdy 1 element i gdy wartość ma -1 czyli wszystkie kasy
            if (Ecrs[0] != -1) {
                // One register gives an equality and several give an in-list; shops, bases and
                // groups below follow the same pattern.
                if (Ecrs.Count == 1) {
                    CommandToExecute += " and sprzedaz.pid_kasy=" + Ecrs[0];
                }
                else {
                    CommandToExecute += " and sprzedaz.pid_kasy in (";
                    for (int i = 0; i < Ecrs.Count; i++) {
                        if (i > 0) CommandToExecute += ",";
                        CommandToExecute += Ecrs[i];
                    }
                    CommandToExecute += ")";
                }
            }
            // Wszytkie sklepy
            if (Shops[0] != -1) {
                if (Shops.Count == 1) {
                    CommandToExecute += " and kasy.pid_sklepu=" + Shops[0];
                }
                else {
                    CommandToExecute += " and kasy.pid_sklepu in (";
                    for (int i = 0; i < Shops.Count; i++) {
                        if (i > 0) CommandToExecute += ",";
                        CommandToExecute += Shops[i];
                    }
                    CommandToExecute += ")";
                }
            }
            // Wszystkie bazy towarowe
            if (Bazy[0] != -1) {
                // A single base adds its condition only when hasProducts is set. Several bases
                // always produce the in-list on produkty, which was joined because Bazy[0] is not
                // -1.
                if (Bazy.Count == 1) {
                    if (hasProducts)
                        CommandToExecute += " and produkty.pid_bazy=" + Bazy[0];
                }
                else {
                    CommandToExecute += " and produkty.pid_bazy in (";
                    for (int i = 0; i < Bazy.Count; i++) {
                        if (i > 0) CommandToExecute += ",";
                        CommandToExecute += Bazy[i];
                    }
                    CommandToExecute += ")";
                }
            }
            // Wszystkie grupy towarowe
            if (Groups[0] != -1) {
                if (Groups.Count == 1) {
                    CommandToExecute += " and produkty.pid_grupy=" + Groups[0];
                }
                else {
                    CommandToExecute += " and produkty.pid_grupy in (";
                    for (int i = 0; i < Groups.Count; i++) {
                        if (i > 0) CommandToExecute += ",";
                        CommandToExecute += Groups[i];
                    }
                    CommandToExecute += ")";
                }
            }
            // Wstaw VAT'y do zapytania
            if (VAT)
                CommandToExecute += " and produkty.pid_vat=vat.pid";
            return CommandToExecute;
        }
        /// <summary>
        /// Pobranie SN z CPU komputera
        /// </summary>
        /// <returns>Seryjny numer - program predefiniowany</returns>
        public string GetSN()
        {
            // Derives a 16-character serial from the CPU ProcessorId reported by WMI; with several
            // processors the last one read is used. An empty id shows a warning, but the
            // computation continues.
            string s = "";
            string sql = "SELECT ProcessorId FROM Win32_Processor";
            ManagementObjectSearcher mos = new ManagementObjectSearcher(sql);
            ManagementObjectCollection moc = mos.Get();
            foreach (ManagementObject mo in moc) {
                s = (string)mo["ProcessorId"];
            }

            if (s == null || s.Trim() == "") {
                MessageBox.Show("Brak numeru CPU!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // The id is padded to 15 characters from the fixed filler string, upper-cased, and cut
            // to 15.
            string u = s;
            string WSZNAK = "E2KLRC4YCAQ49HYVCJKL";
            if (u.Length < 15)
                u = u + WSZNAK.Substring(0, 15 - u.Length);
            u = u.Trim().ToUpper().Substring(0, 15);
            string d = "";
            int c = 88;
            // Each character code is raised by its position. Results outside 0-9 and A-Z become
            // letters counting down from X (code 88). For example, A at position 2 gives C, while
            // Z at position 1 gives 91, which is replaced by X; the next such result becomes W.
            for (int p = 0; p < 15; p++) {
                int w = (int)u[p];
                w += p;
                if (!((w >= 48 && w <= 57) || (w >= 65 && w <= 90))) {
                    w = c;
                    c--;
                }
                char f = Convert.ToChar(w);
                d += System.Convert.ToString(f);
            }
            d = d.Replace('O', 'P');
            d = d.Replace('0', '3');
            d = d.Replace('I', 'W');
            d = d.Replace('1', 'K');
            IfOkCheckDigit(ref d);
            return d;
        }

        /// <summary>
        /// Funkcja generuje 16 cyfwe z numeru seryjnego (15 cyfr) kodu serwisowego
        /// </summary>
        /// <param name="SN">Numer seryjny</param>
        /// <returns>16 cyfrowy kod serwisowy</returns>
        public bool IfOkCheckDigit(ref string SN)
        {
            // Liczenie digita [cyfaru] ...
            int CD=0;
            int d= 0;
            for (int i = 0; i < 15; i++) {
                d= (int)SN[i];
                CD += d;
            }
            CD = (CD % 25) + (int)'A';
            // Wygenerowanie nowego SN + digit
            if ( SN.Length == 15) {
                SN=SN+ Convert.ToChar(CD);
            }
            else {
                // For a longer SN nothing is changed; the expected letter, after the replacements,
                // is compared with SN's last character, and that comparison is the result.
                string p = SN.Substring(0, 15);
                p = p + Convert.ToChar(CD);
                p = p.Replace('O', 'P');
                p = p.Replace('0', '3');
                p = p.Replace('I', 'W');
                p = p.Replace('1', 'K');
                return p[p.Length - 1] == SN[SN.Length - 1];
            }
            SN = SN.Replace('O', 'P');
            SN = SN.Replace('0', '3');
            SN = SN.Replace('I', 'W');
            SN = SN.Replace('1', 'K');
            return true;
        }
        /// <summary>
        /// Maps each serial character to an index into the KEY table: digits by value (0-9) and
        /// letters by alphabet position (A = 0), so 0 and A select the same entry. The first 16
        /// characters form the key, so an SN shorter than 16 makes Substring throw. A null SN uses
        /// this machine's GetSN.
        /// </summary>
        public string GetActiveKey(string SN)
        {
            if (SN == null) SN = GetSN();
            string AK = "";
            char[] KEY = "ACTIVATION_KEY_TABLE_PLACEHOLDER_XXXXXXXXXXX".ToCharArray();
            int sx;
            for (int i = 0; i < SN.Length;i++) {
                sx = (int)SN[i];
                if (Char.IsDigit(SN[i]))
                    sx -= 48;
                else
                    sx -= 65;
                AK += KEY[sx];
            }
            AK = AK.Substring(0, 16);
            return AK;
        }
        /// <summary>
        /// Wersja aktualna asembly programu
        /// </summary>
        public string AssemblyVersion {
            // Four-part version of the executing assembly; SaveSdfDB puts it into backup file
            // names.
            get {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// Copies the live database file into Dir under a name built from the current date and time
        /// plus the assembly version, with ':', '/' and '.' turned into '_' so the text is usable
        /// as a file name. Returns false on any failure or refusal.
        /// </summary>
        public bool SaveSdfDB(string Dir)
        {
            string st2 = System.DateTime.Now.ToString() + "_ver_" + AssemblyVersion;
            st2 = st2.Replace(':', '_');
            st2 = st2.Replace('/', '_');
            st2 = st2.Replace('.', '_');
            string DirBakDatabase = Dir + "\\" + st2 + "_bak.sdf";
            if (Dir.Trim() == "") {
                MessageBox.Show("Najpierw ustaw katalog kopii bezpieczeństwa w preferencjach programu.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if ( !Directory.Exists(Dir)) {
                // A missing folder is created after confirmation.
                if (MessageBox.Show("Nie ma takiego katalogu: " + Dir + "\nCzy założyć go?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
                Directory.CreateDirectory(Dir);
            }
            InitMessage( 3 );
            SetMessage("Kopia bezpieczeństwa bazy MINIMAG.SDF ...");
            string BasePath = MainForm.m_basePath; 
            GridSuport FTD = new GridSuport();
            try {
                // As in UtilDB, the connection is closed and the thread waits before and after the
                // copy, and the copy's existence is checked afterwards.
                FTD.DB.CloseConnectionDB();
                System.Threading.Thread.Sleep(1000);
                File.Copy(BasePath, DirBakDatabase, true);
                System.Threading.Thread.Sleep(500);
                if (!File.Exists(DirBakDatabase)) {
                    MessageBox.Show("Błąd kopiowania bazy danych: MINIMAG.SDF -> " + DirBakDatabase, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EndMessage();
                    return false;
                }
            }
            catch (SqlCeException ex) { 
                foreach (SqlCeError err in ex.Errors) {
                    MessageBox.Show(err.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                EndMessage();
                return false;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndMessage();
                return false;
            }
            MessageBox.Show("Kopia bezpieczeństwa bazy: MINIMAG.SDF została wykonana poprawnie do pliku: " + DirBakDatabase, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            EndMessage();
            return true;
        }

        /// <summary>
        /// Copies the database into Dir under a file name decoded from the licence value mg250h,
        /// which is Base64 of UTF-16 text; without a licence value the file is just named .sdf.
        /// Unlike SaveSdfDB, it does not check Dir and shows no success message.
        /// </summary>
        public bool CopySdfDB(string Dir)
        {
            string licName= "";
            string value = "";
            string s = Preferencje.Licencja.mg250h;
            if (s != "" && s != null) {
                licName = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(s));
                value = licName;
            }
            string st2 = value;

            string DirBakDatabase = Dir + "\\" + st2 + ".sdf";

            InitMessage( 3 );
            SetMessage("Wysyłanie bazy MINIMAG.SDF ...");

            string BasePath = MainForm.m_basePath;
            GridSuport FTD = new GridSuport();
            try {
                FTD.DB.CloseConnectionDB();
                System.Threading.Thread.Sleep(1000);
                File.Copy(BasePath, DirBakDatabase, true);
                System.Threading.Thread.Sleep(500);
                if (!File.Exists(DirBakDatabase)) {
                    MessageBox.Show("Błąd kopiowania bazy danych: MINIMAG.SDF -> " + DirBakDatabase, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EndMessage();
                    return false;
                }
            }
            catch (SqlCeException ex) {
                foreach (SqlCeError err in ex.Errors) {
                    MessageBox.Show(err.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                EndMessage();
                return false;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndMessage();
                return false;
            }
            EndMessage();
            return true;
        }

        /// <summary>
        /// Replaces the live database with an archived .sdf. With PathToFile null the user picks
        /// the file: declining a confirmation returns true, while picking nothing or the live file
        /// returns false. With a path given, a missing file returns false without asking.
        /// </summary>
        public bool RecoverSdfDB(string PathToFile)
        {
            string DirDatabase = "";
            if (PathToFile == null) {
                if (MessageBox.Show("Program nadpisze obecną bazę danych MINIMAG.SDF w której są wszystkie dane bazą wybraną z archiwum!\nPo tej operacji obecne dane zostaną bezpowrotnie utracone!\nCzy kontynuować?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return true;

                OpenFileDialog openSdfFile = new OpenFileDialog();
                string dirStart = System.IO.Directory.GetCurrentDirectory(); // aby potem z powrotem ustawić
                openSdfFile.Filter = "sdf pliki (*.sdf)|*.sdf|Wszystkie pliki (*.*)|*.*";
                openSdfFile.Title = "Wybierz plik z archiwum";
                openSdfFile.FileName = "";
                if (openSdfFile.ShowDialog() == DialogResult.OK)
                    DirDatabase = openSdfFile.FileName;
                System.IO.Directory.SetCurrentDirectory(dirStart); // przywrócenie katalogu roboczego, od którego zależy ścieżka bazy w SqlCeConnection
                if (DirDatabase.Trim() == "") return false;
                // The comparison ignores case and surrounding spaces.
                if (DirDatabase.Trim().ToLower() == MainForm.m_basePath.Trim().ToLower()) {
                    MessageBox.Show("Wybrano bazę aktualną na której pracuje program!\nWybierz bazę z archiwum.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                }
                if (MessageBox.Show("Wybrano z archiwum bazę: " + DirDatabase + "\nTa baza nadpisze obecną bazę.\nOperacja ta jest nieodwracalna!\nCzy kontynuować?", MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return true;
            }
            else {
                DirDatabase = PathToFile;
                if ( !File.Exists( DirDatabase ) )
                    return false;
            }
            InitMessage( 3 );
            SetMessage("Odzyskiwanie bazy z archiwum MINIMAG.SDF ...");
            string BasePath = MainForm.m_basePath;
            GridSuport FTD = new GridSuport();
            bool baseDeleted = false;
            try {
                FTD.DB.CloseConnectionDB();
                System.Threading.Thread.Sleep(1000);
                // Wpierw kopia obecnej databazy
                string aFileNamex = MainForm.m_basePath.Replace("minimag.sdf", "$bakup$minimag$.sdf");
                // The live file is first copied to $bakup$minimag$.sdf beside it, then deleted,
                // then replaced. baseDeleted lets the general catch copy the backup back when a
                // failure happens after the deletion.
                File.Copy(BasePath, aFileNamex, true);
                System.Threading.Thread.Sleep(500);
                if (!File.Exists(aFileNamex)) {
                    MessageBox.Show("Błąd kopiowania bazy danych: MINIMAG.SDF -> " + aFileNamex, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EndMessage();
                    return false;
                }
                // Potem kasowanie obecnej bazy
                System.Threading.Thread.Sleep(300);
                File.Delete(BasePath);
                System.Threading.Thread.Sleep(300);
                baseDeleted = !File.Exists(BasePath);
                if (File.Exists(BasePath)) {
                    MessageBox.Show("Błąd kasowania bazy: " + BasePath, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Na koniec kopiowanie historii bazy na miejsce obecnej bazy
                File.Copy(DirDatabase, BasePath);
                System.Threading.Thread.Sleep(300);
                if ( !File.Exists( BasePath) ) {
                    MessageBox.Show("Błąd kopiowania bazy: " + DirDatabase + " -> " + BasePath, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (SqlCeException ex) {
                foreach (SqlCeError err in ex.Errors) {
                    MessageBox.Show(err.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                EndMessage();
                return false;
            }
            catch (Exception e) {
                MessageBox.Show(e.Message, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (baseDeleted) {
                    try { File.Copy(MainForm.m_basePath.Replace("minimag.sdf", "$bakup$minimag$.sdf"), BasePath, true); }
                    catch { }
                }
                EndMessage();
                return false;
            }
            // Only the interactive path runs ConverDB.ConverOldToNew on the restored file and asks
            // for a restart.
            if (PathToFile == null) {
                ConverDB CDB = new ConverDB();
                CDB.ConverOldToNew();
                MessageBox.Show("Kopia bezpieczeństwa poprawnie odzyskana z archiwum.\nUruchom program ponownie!", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
			// Every register is then flagged for initialization.
			FTD.SqlDB.LinkToDB("update kasy set inicjalizacja='true'");

            EndMessage();
            return true;     
        }
        /// <summary>
        /// For each EAN used more than once in the base, the code stays on the first product of the
        /// plu-ordered query and is blanked on products with a higher plu. An EAN on plu 4, 9 and
        /// 12 stays only on 4.
        /// </summary>
        public void ClearDuplicateEan(int PIDBazy)
        {
            DataTable dt = FTD.DB.GetDTFromDB("select ean from produkty where ean<>'' and pid_bazy=" + PIDBazy + " group by ean having count(ean) > 1");
            for (int i = 0; i < dt.Rows.Count; i++) {
                string ean = dt.Rows[i]["ean"].ToString().Replace("'", "''");
                int plu = (int)FTD.SqlDB.LinkToDB("select plu from produkty where pid_bazy=" + PIDBazy + " and ean='" + ean + "' order by plu");
                // Tutaj warto by było sprawdzić czy jest jakaś blokada z właściwościami towaru
                FTD.SqlDB.LinkToDB("update produkty set ean='' where ean='" + ean + "' and pid_bazy="+PIDBazy+" and plu>"+plu);
            }
            if (dt.Rows.Count > 0)
                MessageBox.Show("Podczas odczytu towarów program wykrył powtórzone kody kreskowe!\nKasa w takim przypadku znajduje kod o najmniejszym PLU.\nZbędne kody kreskowe zostały usunięte.", MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        /// <summary>
        /// True when BazyDT, a table with pid and ok columns such as the one from GetGoodDBArticle,
        /// has an ok row for the base.
        /// </summary>
        public bool IfDBOkForEcr(int PIDBazy, DataTable BazyDT)
        {
            if (BazyDT.Select("ok='true' and pid="+PIDBazy).Length == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Returns the GetEcrsDT index of the first profile matching all four values, or -2 when
        /// none matches. (2047, 16, 18, false) gives 9; test7's 116 groups match no row, so it gets
        /// -2.
        /// </summary>
        public int GetIdArticleDB(int MaxPLU, int MaxGroup, int MaxLetters, bool Duplicate)
        {
            DataTable DT = GetEcrsDT();
            int i = 0;
            for (i = 0; i < DT.Rows.Count; i++) { // Szukamy w tablicy - 0 to dowolny PLU !
                if ( MaxPLU == (int)DT.Rows[i]["plu"] && MaxGroup == (int)DT.Rows[i]["grupy"] && MaxLetters == (int)DT.Rows[i]["literki"] && Duplicate == (bool)DT.Rows[i]["duplikaty"]) { // Gdzie PLU jest równa
                    break;  // Znajdzieno przerywamy szukanie
                }
            }
            if (i == DT.Rows.Count) return -2;  // Szukana numeru PLU w tablicy!
            return i;
        }
        /// <summary>
        /// Funkcja sprawdzająca czy NIP na tej kasie dopuszczalny w programie
        /// </summary>
        /// <param name="DR">Dane kasy</param>
        /// <returns>true - gdy dopuszczalny</returns>
        public bool IsNIPOk(DataRow DR)
        {
            // Applies only when the licence is NIP-bound; otherwise every register passes. Under
            // an annual licence the register's NIP must equal the licence NIP, except for the two
            // models exempted by name. A service key lets a mismatch pass after the message.
            if (MainForm.MForm.m_licencja.isNIP()) {
                // Gdy masowa z NIP to wszystkie kasy sąwymagane takie jak w Licku
                if ( new licencjeRoczne().CzyLicencjaRoczna())
                {
                    string NIP = MainForm.MForm.m_licencja.getNIP();
                    string model = DR["model"].ToString().ToLower();
                    if (DR["nip"].ToString() != NIP && model != "eta" && model != "sprawdzarka cen") {
                        MessageBox.Show("Wykryta kasa " + DR["model"] +
                            " ma NIP = " + DR["nip"] + ". Ta wersja programu miniMAG \nobsługuje wyłącznie kasy z numerem NIP = " + NIP, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (new licencjeRoczne().JakaLicencja(MiniMag.Preferencje.Licencja.ak).jakiKlucz == licencjeRoczne.JakiKlucz.Serwisowy) return true;
                        return false;
                    }
                    return true;
                }
                // Jeżeli mamy wielukasową to ETA działają 
                bool zdef = MainForm.MForm.m_licencja.IlePolaczenZdef() > 0 || MainForm.MForm.m_licencja.IlePolaczenZdef() == -1;
                string modelA = DR["model"].ToString().ToLower();
                if (zdef && (modelA == "eta" || modelA == "sprawdzarka cen")) return true;
                // jeżeli model kasy inny niż I gen.
                if (DR["gen"].ToString().Trim() != "I") {
                    string NIP = MainForm.MForm.m_licencja.getNIP();
                    if (DR["nip"].ToString() != NIP) {
                        if (modelA == "eta" || modelA == "sprawdzarka cen") {
                            MessageBox.Show("Sprawdzarki cen wymagają licencji na zdefiniowane połączenia");
                        }
                        else {
                            if (DR["nip"].ToString() == "") return true;
                            MessageBox.Show("Wykryta kasa " + DR["model"] +
                                " ma NIP = " + DR["nip"] + ". Ta wersja programu miniMAG \nobsługuje wyłącznie kasy z numerem NIP = " + NIP, MiniMag.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return false;
                    }
                }
                else {
                    if (DR["model"].ToString().ToLower() == "eta" || DR["model"].ToString().ToLower() == "sprawdzarka cen")
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Funkcja zwraca NIP uzyskany z niej. Jeżeli NIP wykonany dla eta to NIP zawiera nazwę kasy "eta"
        /// </summary>
        /// <param name="E">Wskaźnik do sterownika kasy</param>
        /// <param name="DR">Rekord danch kasy</param>
        /// <param name="pidKasy">Gdy kasa (bez parametru) - pidKasy =0, gdy kasa już położona <>0</param>
        /// <returns>Zwraca NIP sformatowanych, gdzie NIP = "" lub null jeżeli uzyskano błąd z komunikacji. </returns>
        public string MakeNIP(Ecr E, DataRow DR,int pidKasy)
        {
            // The two exempted models are not queried; the marker text "eta" is returned in place
            // of a NIP.
            if (DR["model"].ToString().ToLower() == "eta" || DR["model"].ToString().ToLower() == "sprawdzarka cen")
                return "eta";
            string ss;
            int z;
            DataTable dt = null;
            if (pidKasy == 0) {
                dt = E.RunDriver(null, "odaneuz", 'O', 0, out ss, out z, (int)DR["nr_com"], (int)DR["boud"], 
                    (int)DR["nr_kasy"], true, DR["model"].ToString().ToLower());
            }
            else {
                dt = E.RunDriver(null, "odaneuz", 'O', pidKasy, out ss, out z, 0, 0, (int)DR["nr_kasy"], true, DR["model"].ToString().ToLower());
            }
            // A shop model may answer with no table. A one-row table with an empty Opis is then
            // made up, so its NIP comes out empty instead of failing.
            if (DR["model"].ToString().ToLower().Contains("sklep") && dt == null) {
                dt = new DataTable();
                dt.Columns.Add("Opis", typeof(string));
                dt.Rows.Add("");
                z = 0;
            }
            // A driver error or an answer with no rows shows a message, ends the status display
            // and returns null, which AutoDetectEcrs treats as a reason to skip.
            if (z > 0 || dt == null || dt.Rows.Count == 0) {
                MessageBox.Show("Błąd odczytu NIPu z kasy. Powtórz autodetekcję.", MiniMag.Properties.Resources.Title + " - autodetekcja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndMessage();
                return null;
            }
            // zwróc prawdziwy NIP z odpowiedzi kasy
            string s = dt.Rows[dt.Rows.Count - 1]["opis"].ToString();
            // The last row's opis text loses the NIP label and separators and is reduced to its
            // digits, at most ten: "NIP: 123-456-78-90" gives 1234567890.
            s = s.ToString().Trim();
            s = s.ToString().Replace("NIP", "");
            s = s.ToString().Replace("-", "");
            s = s.ToString().Replace(" ", "");
            s = s.ToString().Replace(":", "");
            s = s.ToString().Replace(".", "");
            string ss2 = "";
            foreach (char ch in s) {
                if (ch >= '0' && ch <= '9')
                    ss2 += ch.ToString();
            }
            ss2 = ss2.ToString().Length > 10 ? ss2.ToString().Substring(0, 10) : ss2;
            return ss2;
        }

        /// <summary>
        /// Funkcja obliczająca cyfrę kontrolną z zakodowaej 15 cyfrowej liczby SN
        /// </summary>
        /// <param name="SN">15 cyfrowy zakodowany numer seryjny</param>
        /// <returns>True jeżeli digit jest OK.</returns>
        public bool if_good_control_digit(string SN)
        {
            // Performs the same test as the comparison branch of IfOkCheckDigit. SN needs at least
            // 15 characters, and the letter computed from the first 15 must equal SN's last
            // character after the O/0/I/1 replacements.
            int contrDigit = 0;
            int d = 0;
            for (int i = 0; i < 15; i++) {
                d = (int)SN[i];
                contrDigit += d;
            }
            contrDigit = (contrDigit % 25) + (int)'A';
            string p = SN.Substring(0, 15);
            p = p + Convert.ToChar(contrDigit);
            p = p.Replace('O', 'P');
            p = p.Replace('0', '3');
            p = p.Replace('I', 'W');
            p = p.Replace('1', 'K');
            return p[p.Length - 1] == SN[SN.Length - 1];
        }

        /// <summary>
        /// Fills sprzedaz with generated sales for the register with pid 175, after deleting its
        /// existing sales. Each of 10000 iterations inserts one line when a product with the
        /// current plu exists in the register's base, with a random quantity of 0-9 and a value of
        /// quantity times price.
        /// </summary>
        public void generate_sales()
        {
            int pidKasy = 175;
            int nrRaportu = 1;
            int nrParagonu = 1;
            int lp = 1;
            int plu = 1;
            GridSuport FTD = new GridSuport();
            DateTime data = new DateTime(2010, 3, 1);
            string sqlstm;
            int count = 0;
            int pidBazy = (int)FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + pidKasy);
            FTD.DB.SQLCmd("delete from sprzedaz where pid_kasy=" + pidKasy);
            Random rnd = new Random();
            for (int p = 0; p < 10000; p++) {
                object pidTowaru = FTD.SqlDB.LinkToDB("select pid from produkty where plu=" + plu + " and pid_bazy=" + pidBazy);
                if (pidTowaru != null) {
                    decimal cena = (decimal)FTD.SqlDB.LinkToDB("select cena from produkty where plu=" + plu + " and pid_bazy=" + pidBazy);
                    int ilosc = rnd.Next(10);
                    // The decimal comma is replaced so the value is a valid SQL number literal.
                    string wartosc = Convert.ToString(ilosc * cena);
                    wartosc = wartosc.Replace(',', '.');
                    sqlstm = "insert into sprzedaz (nr_raportu,nr_paragonu,lp,plu,zwrot,ilosc,wartosc,data,pid_kasy,pid_towaru) values(";
                    sqlstm = sqlstm + nrRaportu + "," + nrParagonu + "," + lp + "," + plu + ",'false'," + ilosc + "," + wartosc + ",'" + data.ToString("yyyy-MM-dd") + "'," + pidKasy + "," + pidTowaru + ")";
                    FTD.DB.SQLCmd(sqlstm);
                    lp++;
                    count++;
                }
                // Every third iteration, including the first, starts a new receipt and moves on to
                // the next plu. Every tenth iteration advances the date by one day, and plu wraps
                // to 1 after 87. The "10 000" message appears only at p = 0.
                if (p % 3 == 0) {
                    nrParagonu++;
                    lp = 1;
                    plu++;
                }
                if (p % 10 == 0) data = data.AddDays(1);
                if (p % 10000 == 0) MessageBox.Show("10 000");
                if (plu > 87) plu = 1;
            }
            MessageBox.Show("---- Załozono Rekordów: " + count);
        }
        /// <summary>
        /// Calls DeleteArticle with six pids, which after sorting are marked as the ranges 2, 5,
        /// 7-8 and 10-11.
        /// </summary>
        public void test()
        {
            ArrayList AL = new ArrayList();
            AL.Add(11);
            AL.Add(5);
            AL.Add(10);
            AL.Add(2);
            AL.Add(7);
            AL.Add(8);
            DeleteArticle(AL);
        }
        /// <summary>
        /// Builds the DT layout that CreateNewArticleDB expects from the products of base 1. A
        /// missing group becomes -1, and only groups 1 and 8 get a name, so the other groups are
        /// created with empty names.
        /// </summary>
        public void test2()
        {
            DataTable DT = new DataTable();
            DT.Columns.Add("pid", System.Type.GetType("System.Int32"));
            DT.Columns.Add("id_gr", System.Type.GetType("System.Int32"));
            DT.Columns.Add("plu", System.Type.GetType("System.Int32"));
            DT.Columns.Add("n_grupy", System.Type.GetType("System.String"));
            DT.Columns.Add("n_towaru", System.Type.GetType("System.String"));
            DataTable produkty = FTD.DB.GetDTFromDB("select * from produkty where pid_bazy=1");
            for (int i = 0; i < produkty.Rows.Count; i++) {
                DataRow DR = DT.NewRow();
                DR["pid"] = produkty.Rows[i]["pid"];
                DR["plu"] = produkty.Rows[i]["plu"];
                DR["n_towaru"] = produkty.Rows[i]["nazwa"];
                DR["id_gr"] = produkty.Rows[i]["id_grupy"];
                if (produkty.Rows[i]["id_grupy"].ToString() == "") DR["id_gr"] = -1;
                if (DR["id_gr"].ToString() == "1" || DR["id_gr"].ToString() == "8")
                    DR["n_grupy"] = "id=" + produkty.Rows[i]["id_grupy"] + ", i:" + i.ToString();
                else
                    DR["n_grupy"] = "";
                DR["plu"] = produkty.Rows[i]["plu"];
                DT.Rows.Add(DR);
            }
            CreateNewArticleDB(DT, "Test1", false, false, 0);
        }
        /// <summary>
        /// Pastes the active products of a pid range into base 107 within PLU 1..100.
        /// </summary>
        public void test3()
        {
            DataTable DT = FTD.DB.GetDTFromDB("select pid,pid_plu_zwiaz,nazwa,ean,plu from produkty where skasowany='false' and pid >= 106210 and pid <= 106225");
            AppendArticleToDB(107, DT, 1, 100);
        }
        /// <summary>
        /// Report command for register 1 and shop 1 over today, with all bases. The group list
        /// already starts with -1, so it means all groups whatever the check finds.
        /// </summary>
        public void test4()
        {
            DateTime D1 = DateTime.Today;
            DateTime D2 = DateTime.Today;
            List<int> Ecrs = new List<int>();
            Ecrs.Add(1);
            List<int> Shops = new List<int>();
            Shops.Add(1);
            List<int> Bazy = new List<int>();
            Bazy.Add(-1);
            List<int> Groups = new List<int>();
            Groups.Add(-1);
            Groups.Add(2);
            GenSQLRaportCommand(D1, D2, Ecrs, Shops, Bazy, Groups, false);
        }
        public void test5()
        {
            DataTable DT = GetEcrsDT();
        }
        public void test6()
        {
        }
        public void test7()
        {
            int id = GetIdArticleDB(2047, 116, 18, false);
        }

        /// <summary>
        /// GET overload: with no body the request keeps its default method.
        /// </summary>
        public Y SendRequestToRest<Y>(string url) where Y : class
        {
            return SendRequestToRest<Y, DBNull>(url, null);
        }
        public Y SendRequestToRest<Y, T>(string url, T t) where Y : class
        {
            string service = url.Split('/')[3];
            WebRequest request = WebRequest.Create(url);
            // The timeout applies to getting the request stream and the response, and is 5000 ms.
            request.Timeout = 5000;
            byte[] credentials = null;
            switch (service) {
                case "rodo":
                    credentials = new UTF8Encoding().GetBytes("rodo:<RODO_PASSWORD>");
                    break;
                case "gwarancje":
                    credentials = new UTF8Encoding().GetBytes("gwarancje:<GWARANCJE_PASSWORD>");
                    break;
                case "gus":
                    credentials = new UTF8Encoding().GetBytes("gus:<GUS_PASSWORD>");
                    break;
                case "licencje":
                    credentials = new UTF8Encoding().GetBytes("licencje:<LICENCJE_PASSWORD>");
                    break;
            }
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(credentials);
            request.ContentType = "application/json";
            // Writing the body happens outside the try, so a connection failure at that point
            // reaches the caller. Any failure while reading or parsing the response returns
            // default(Y), which is null for the class Y.
            if (t != null) {
                string body = "";
                body = new json().JsonSerializerStr<T>(t);
                request.Method = "POST";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream()) {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
            }
            try {
                Y result;
                using (WebResponse response = request.GetResponse()) {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    string content = reader.ReadToEnd();
                    result = new json().Deserialize<Y>(content);
                    response.Close();
                }
                return result;
            }
            catch {
                return default(Y);
            }
        }
    }
}
