/*
 * Moves product bases, dictionaries, links, multi-barcodes and sales between the database and cash
 * registers, each addressed by its pid in the kasy table. The main operations first call
 * OkFiscalNoEcr, which asks the device for its nr_fiskalny and stops on a mismatch. They then run
 * Ecr.RunDriver commands and mirror the returned tables into produkty, vat, wiazania, wielokody,
 * sprzedaz and platnosci. ReadArticle pulls a register's base in, InitializeArticle wipes and
 * rewrites the register, and SendArticle sends only the changes queued in aktualizacje by attr
 * letter. Tasks dispatches these to one chosen register or to every active one, and the helpers
 * return false to halt the calling sequence.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
namespace MiniMag
{
	public class HandleEcr
	{
		/// <summary>
		/// Every query and driver call in this class goes through this instance, except in
		/// SetNoEcr, which builds a local GridSuport of the same name, and IsLogEcr, which reads
		/// the kasy row through the static DB.db.
		/// </summary>
		private GridSuport FTD = new GridSuport();
		private Tools T = new Tools();
		public bool Break;
        /// <summary>
        /// Picks the branch MultiBarcode runs. ReadAll rebuilds wielokody from the register or from
        /// a supplied table, DeleteAll and WriteAll replace the register's whole set, and
        /// DeleteSelected, ClearBeforeWrite and WriteSelected act only on PLUs queued in
        /// aktualizacje for the register.
        /// </summary>
        public enum MultiBarcodeOper
		{
			ReadAll,
			DeleteAll,
			WriteAll,
			WriteSelected,
			DeleteSelected,
			ClearBeforeWrite}
		;

        /// <summary>
        /// Abort flag for SendArticle. It is set before IfErr when both Usuwane and NoweMod are
        /// true, so a failed delete or E-write that IfErr does not retry ends the whole update. For
        /// error 223 IfErr hands it by ref to PrintFiskalRaport, which resets it and sets it again
        /// only when the user presses Cancel; a No leaves it false and SendArticle falls back to
        /// sending price and model changes alone.
        /// </summary>
        public bool nieRob = false;
        /// <summary>
        /// Set in ReadArticle to the register's pid when the user chooses to keep existing net
        /// prices, and to null otherwise, before the base-change confirmation; a later No to that
        /// confirmation leaves the value in place. Being static, it is shared by every HandleEcr
        /// instance.
        /// </summary>
        public static int? ZostawCeny;

		/// <summary>
		/// Reads with PIDBazy 0, so the register keeps its current pid_bazy; the isLimit result
		/// only changes the wording of the closing message.
		/// </summary>
		public void ReadArticle(int PIDKasy)
		{
			this.ReadArticle(PIDKasy, 0, MainForm.MForm.m_licencja.isLimit());
		}
        /// <summary>
        /// Replaces the products of a base with what the register holds. The order is fixed: device
        /// check, optional base switch, product read into produkty, then the VAT, unit and group
        /// dictionaries, multi-barcodes, links and scale numbers, and finally duplicate-EAN
        /// cleanup, approval and queue cleanup. Failures only show dialogs and return. PIDBazy
        /// above 0 names a base to attach the register to; 0 keeps its current base.
        /// </summary>
        public void ReadArticle(int PIDKasy, int PIDBazy, bool ograniczenie)
		{
            // A failed device check also deletes the bazy row named by PIDBazy before returning.
            if (OkFiscalNoEcr(PIDKasy, true) == false)
            {
				FTD.SqlDB.LinkToDB("delete from bazy where pid=" + PIDBazy);
                return;
            }
			int NoEcr=0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);
			string Emecr1 = FTD.SqlDB.LinkToDB("select model from kasy where pid=" + PIDKasy).ToString().Trim().ToLower();
			int PIDBazy_ = 0;
	        FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + PIDKasy, ref PIDBazy_);
            // A base switch happens only when a different positive base is passed. Example:
            // PIDBazy 7 on a register using base 3 asks about net prices and about losing sales,
            // and a No deletes bazy row 7; the same call on a register with pid_bazy 0 switches
            // without asking. Otherwise PIDBazy takes the register's current base for every later
            // step.
            if (PIDBazy > 0 && PIDBazy != PIDBazy_)
			{
				if (PIDBazy_ > 0)
				{
					DialogResult Res=MessageBox.Show("Czy chcesz zostawić ceny netto istniejących produktów nienaruszone?", "Nadpisać ceny netto?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (Res==DialogResult.Yes) ZostawCeny=PIDKasy; else ZostawCeny=null;
					string nazwaBazy = (string)FTD.SqlDB.LinkToDB("select nazwa from bazy where pid=" + PIDBazy);
					if(MessageBox.Show("UWAGA: Cała sprzedaż z tej kasy zostanie usunięta! Czy na pewno chcesz zmienić bazę towarową na kasie: " +GetNameEcr(PIDKasy)+" na nową bazę: "+nazwaBazy+"?",Properties.Resources.Title+" - odczyt bazy towarowej",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					{
						FTD.SqlDB.LinkToDB("delete from bazy where pid=" + PIDBazy);
						return;
					}
				}
                // The register is moved and its sprzedaz rows are deleted before anything is read,
                // so a read that fails later still leaves the register on the new base.
                FTD.DB.SQLCmd("update kasy set pid_bazy=" + PIDBazy + " where pid=" + PIDKasy);
                FTD.SqlDB.LinkToDB("delete from sprzedaz where pid_kasy=" + PIDKasy);
            }
			else
				PIDBazy = PIDBazy_;
            
			// Price checkers are handled as "eta": the link and scale-number steps and the REZ
			// warning are skipped for them.
			if (Emecr1 == "sprawdzarka cen") Emecr1 = "eta";

			T.InitMessage(8);
			T.SetMessage("Odczyt towarów z kasy: " + GetNameEcr(PIDKasy) + " ...");

            string err;
            int errEcr;

			Ecr E = new Ecr(FTD);
			DataTable DT=null;
			// The whole product list is read with 'O'. Any errEcr above 0 aborts; codes 20 and 21
			// end without a dialog, others show the code and the driver text.
			DT= E.RunDriver(DT, "towarmax", 'O', PIDKasy, out err, out errEcr, true);
		    if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21)
					MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title+" - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				T.EndMessage();
                return;
			}
			// A null table is treated as an empty register, and produkty is left untouched.
			if (DT == null)
			{
				T.EndMessage();
				MessageBox.Show("Nie ma żadnych towarów na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
			}
			T.SetMessage("Kasowanie i przepisywanie towarów do bazy ...");
			Thread.Sleep(1000);
			// Rows go to produkty under PIDBazy through the pid_bazy column. A false result stops
			// here, before any dictionary is read, so the dictionaries stay as they were.
			if (FTD.SqlDB.CopyTable(DT, "produkty", 'D', SqlDB.ValidateKey.None, PIDBazy, "pid_bazy")==false)
			{
				MessageBox.Show("Błąd kasowania lub przesyłania do bazy towarów!", Properties.Resources.Title + " - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                T.EndMessage();
                return;
			}
			T.SetMessage("Odczyt słowników z kasy: " + GetNameEcr(PIDKasy) + " ...");
			// The dictionaries are read after the products, so that CreateVAT and the unit and
			// group copies can link the products' ids to the new pid_vat, pid_jm and pid_grupy.
			if (Unit("opodatek", PIDKasy, true, false, null)==false) return;
			if (Unit("ojednost", PIDKasy, true, false, null)==false) return;
			if (Unit("ogrupa", PIDKasy, true, false, null)==false) return;
			Thread.Sleep(1000);
			// With PIDBazy 0, ReadAll reads the codes from the register with "odbarkod" and
			// relinks them by PLU to the products just copied; a register whose max_poz_wielokod
			// is 0 skips this and gets true.
			if (MultiBarcode(HandleEcr.MultiBarcodeOper.ReadAll, PIDKasy, 0, E, null)==false)
				return;
			// Links are read for every model except price checkers, scale numbers only where
			// KasaDrukujeRaport is false. Neither result is checked, so a failure there does not
			// stop the read.
			if (Emecr1 != "eta")
			{
			    T.SetMessage("Odczyt wiązań z kasy: " + GetNameEcr(PIDKasy) + " ...");
				PLUToPlu(E, 5, PIDKasy, true);
				T.SetMessage("Odczyt numerów wag z kasy: " + GetNameEcr(PIDKasy) + " ...");
				if (KasaDrukujeRaport(Emecr1) == false)
					Prima(E, 5, PIDKasy, true);
			}
			T.ClearDuplicateEan(PIDBazy);
			SqlDB s= new SqlDB(FTD);
			s.ZatwierdzDalCalejBazy(PIDBazy);
			// Once the database mirrors the register, the queued changes of every register sharing
			// this base are deleted, not only this one's. If the delete fails the method returns
			// before inicjalizacja is touched.
			if (FTD.DB.SQLCmd("DELETE FROM aktualizacje WHERE pid_kasy IN (SELECT aktualizacje.pid_kasy FROM aktualizacje,kasy WHERE kasy.pid = aktualizacje.pid_kasy AND kasy.pid_bazy="+PIDBazy+")")==false)
			{
				MessageBox.Show("Błąd kasowania bazy aktualizacji towarów.", Properties.Resources.Title + " - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				T.EndMessage();
                return;
			}
			// A false inicjalizacja lets ReadSales read sales from this register again.
			FTD.SqlDB.LinkToDB("update kasy set inicjalizacja='false' where pid=" + PIDKasy);
			T.SetMessage("Operacja zakończona");
			// If the base's vat table holds a row with symbol REZ, its id is shown so the user can
			// correct that rate in product editing.
			object PID=FTD.DB.GetValueSQL("select id from vat where symbol='REZ' and pid_bazy="+PIDBazy);
			if (PID!=null) if (Emecr1!="eta") MessageBox.Show("Wczytana baza z kasy: " + GetNameEcr(PIDKasy) + " ma przypisany VAT = REZ (rezerwa) dla stawki nr: "+PID+"\nPopraw tą stawkę w edycji towaru.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			// The count in the normal message is the number of rows the register returned, not the
			// number stored after copying.
			if (ograniczenie) MessageBox.Show("Wczytywanie towarów z kasy: " + GetNameEcr(PIDKasy) + " zakończone pomyślnie. \nWersja testowa - można wczytać maksymalnie 50 towarów. \nPełna wersja programu dostępna po zakupieniu licencji.", Properties.Resources.Title + " - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			else  MessageBox.Show("Wczytywanie towarów z kasy: " + GetNameEcr(PIDKasy) + " zakończone pomyślnie.\nWczytano towarów: " + DT.Rows.Count, Properties.Resources.Title + " - odczyt bazy towarowej", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			T.EndMessage();
		}
		public bool InitializeArticle(int PIDKasy)
		{
			return this.InitializeArticle(PIDKasy, 0);
		}
		/// <summary>
		/// Wipes and rewrites a register from the database. The return value steers the loop in
		/// Tasks: false, from the device check, the VAT check or the overwrite No, stops processing
		/// further registers. Every later failure returns true, so the next register is still
		/// tried. PIDBazy above 0 moves the register to that base first.
		/// </summary>
		public bool InitializeArticle(int PIDKasy, int PIDBazy)
		{
            if (OkFiscalNoEcr(PIDKasy, true) == false) return false;
            DataRow EcrRow = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);
            int NoEcr = (int)EcrRow["nr_kasy"];
            int PIDBazy_ = (int)EcrRow["pid_bazy"];
			string Emecr1 = EcrRow["model"].ToString().Trim().ToLower();
			// The checks that follow use the target base, while the register is only moved to it
			// after the overwrite confirmation further down.
			if (PIDBazy > 0 && PIDBazy != PIDBazy_)
			{
                PIDBazy_ = PIDBazy;
			}
            // Duplicates are allowed here, so only the size limits are checked; a failure returns
            // true and Tasks goes on with the next register.
            if (IsMaxParamOk(PIDKasy, PIDBazy_, NoEcr, true) == false) return true;
            T.InitMessage(14);
			if (Emecr1 == "sprawdzarka cen") Emecr1 = "eta";
            // Price checkers skip the VAT comparison, the counter read and both link steps.
            if (Emecr1 != "eta")
            {
                T.SetMessage("Sprawdzam stawki VAT na kasie: " + GetNameEcr(PIDKasy) + " ...");
    			if(VATOk(PIDKasy, PIDBazy_, true)==false)
	    			{T.EndMessage();
		    			return false;
                }
            }
			EcrRow = GetEcr(PIDKasy);
			bool tempGen = (EcrRow["gen"].ToString().Trim() == "II");
			// The overwrite question comes after all checks; a No returns false, which stops Tasks
			// from continuing with other registers.
			if(MessageBox.Show("Uwaga! \nWszystkie towary i słowniki jednostek i grup na kasie: " + GetNameEcr(PIDKasy) + " zostaną nadpisane. \nCzy chcesz kontynuować?",Properties.Resources.Title+" - inicjalizacja",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				T.EndMessage();
				return false;
			}
			// Set before the first write, so an initialisation that stops part-way leaves the flag
			// on and ReadSales refuses to read sales; only the successful end clears it.
			FTD.SqlDB.LinkToDB("update kasy set inicjalizacja='true' where pid=" + PIDKasy);

			T.SetMessage("Zapis słowników na kasę: " + GetNameEcr(PIDKasy) + " ...");
            // Compared with the freshly read row, not with PIDBazy_, which was already replaced
            // above. Moving the register deletes its sprzedaz rows.
            if (PIDBazy > 0 && PIDBazy != (int)EcrRow["pid_bazy"])
            {
                if ((int)EcrRow["pid_bazy"] > 0)
                {
                    string nazwaBazy = (string)FTD.SqlDB.LinkToDB("select nazwa from bazy where pid=" + PIDBazy);
                    if (MessageBox.Show("UWAGA: Cała sprzedaż z tej kasy zostanie usunięta! Czy na pewno chcesz zmienić bazę towarową na kasie: " + GetNameEcr(PIDKasy) + " na nową bazę: " + nazwaBazy + "?", Properties.Resources.Title + " - inicjalizacja", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return true;
                }
                FTD.DB.SQLCmd("update kasy set pid_bazy=" + PIDBazy + " where pid=" + PIDKasy);
                FTD.SqlDB.LinkToDB("delete from sprzedaz where pid_kasy=" + PIDKasy);
            }
            else
            {
                PIDBazy = (int)EcrRow["pid_bazy"];
            }
                // Units are always written before products. Groups go before the product wipe,
                // except on models whose name contains "sklep", where they are written after it.
                if(Unit("zjednost", PIDKasy, false, false, null)==false) return true;
                if (Emecr1.Contains("sklep") == false) if (Unit("zgrupa", PIDKasy, false, false, null) == false) return true;

            DataTable DT=null;
            Ecr E = new Ecr(FTD);

			int errEcr = 0;
            string err = "";

			// Counters are read with Ospopmax before products are deleted; a false result ends
			// with true and no closing message.
			if (Emecr1 != "eta")
			{
                T.SetMessage("Kasowanie liczników na kasie: " + GetNameEcr(PIDKasy) + " ...");
                Thread.Sleep(1000);
				if (E.Ospopmax(PIDKasy, false) == false) return true;
			}

			Thread.Sleep(1000);
			// Retries the product wipe until it succeeds. IfErr returns false only after it
			// printed a report the register needed, and "ktowmax" then runs again; a true result
			// ends the method.
			while (true)
			{
                T.SetMessage("Kasowanie towarów na kasie: " + GetNameEcr(PIDKasy) + " ...");
                E.RunDriver(DT, "ktowmax", 'Z', PIDKasy, out err, out errEcr, true);
				if (errEcr>0)
				{
					if (IfErr(errEcr, PIDKasy,E, true, err))
					{T.EndMessage(); return true;}
				}
				else
					break;
			}

            if (Emecr1.Contains("sklep")) if (Unit("zgrupa", PIDKasy, false, false, null) == false) return true;

            Thread.Sleep(1000);
            // The report is tried without dialogs first and, if that fails, again with dialogs; a
            // second failure ends the method.
            if (PrintFiskalRaport(PIDKasy, false, E, false, 0) == false)
            {
                if (PrintFiskalRaport(PIDKasy, false, E, true, 0) == false)
                {
                    T.EndMessage(); return true;
                }
            }
            // All multi-barcodes are removed before products go back, so WriteAll later starts
            // from an empty set.
            if (MultiBarcode(HandleEcr.MultiBarcodeOper.DeleteAll, PIDKasy, 0, E, null) == false) return true;

            Thread.Sleep(1000);

            SqlDB s = new SqlDB(FTD);
            s.ZatwierdzDalCalejBazy(PIDBazy);
			// Only this register's queue is cleared; other registers on the same base keep their
			// pending changes.
			if (FTD.DB.SQLCmd("delete from aktualizacje where pid_kasy=" + PIDKasy)==false)
				{
				    MessageBox.Show("Błąd kasowania bazy aktualizacji towarów na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - inicjalizacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					T.EndMessage();
                    return true;
				}
			// Only products not marked skasowany are sent, with the same column list SendArticle
			// selects for its writes.
			DT=FTD.DB.GetDTFromDB("select plu,nazwa,id_vat,id_grupy,mp,id_jm,bl,ean,cena,op,wyl_zrn,wpr_ceny,lista_podr,nr_wagi,licz_starz,STOP from produkty where skasowany='false' and pid_bazy="+ PIDBazy);

		    // Kasowanie DELETED FLAGS
		    DelFlagArt(PIDKasy);

			// Same retry scheme as the wipe: a report printed by IfErr leads to another "zbptowar"
			// write of the whole table.
			while (true)
			{
                T.SetMessage("Zapis towarów do kasy: " + GetNameEcr(PIDKasy) + " ...");
                err=""; E.RunDriver(DT, "zbptowar", 'I', PIDKasy, out err, out errEcr, true);
				if (errEcr>0)
				{
					if (IfErr(errEcr, PIDKasy,E, true, err))
				    {T.EndMessage(); return true;}
				}
				else
				break;
			}

			// Links are first deleted on the register (op 1 reads them with "owiaz" and removes
			// what it finds), then written from produkty.pid_plu_zwiaz (op 2).
			if (Emecr1 != "eta")
			{
                T.SetMessage("Kasowanie wiązań na kasie: " + GetNameEcr(PIDKasy) + " ...");
			    Thread.Sleep(1000);
				if(PLUToPlu(E, 1, PIDKasy, true)==false)  { T.EndMessage();  return true; }

                T.SetMessage("Zapis wiązań na kasie: " + GetNameEcr(PIDKasy) + " ...");
                Thread.Sleep(1000);
				if(PLUToPlu(E, 2, PIDKasy, true)==false)  { T.EndMessage(); return true; }
			}

            if (MultiBarcode(HandleEcr.MultiBarcodeOper.WriteAll, PIDKasy, 0, E, null) == false) return true;

            T.SetMessage("Zapis numerów wag na kasie: " + GetNameEcr(PIDKasy) + " ...");
            Thread.Sleep(1000);
			// A scale-number failure is tolerated on models for which KasaDrukujeRaport is true;
			// elsewhere it ends the method.
			if (Prima(E, 2, PIDKasy, true) == false && KasaDrukujeRaport(Emecr1) == false)
			{
				T.EndMessage();
				return true;
			}

            // After the last write the date is stored, inicjalizacja cleared and the report
            // printed once more without dialogs; that print's result does not change the outcome.
            WriteDateToEcr('A', PIDKasy);

			FTD.SqlDB.LinkToDB("update kasy set inicjalizacja='false' where pid=" + PIDKasy);

            PrintFiskalRaport(PIDKasy, false, E, false, 0);

			T.SetMessage("Operacja zakończona");
			MessageBox.Show("Wysłanie towarów na kasę: " + GetNameEcr(PIDKasy) + " zakończone poprawnie. Wysłano towarów - " + DT.Rows.Count, Properties.Resources.Title + " - inicjalizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			T.EndMessage();
			return true;
		}
		/// <summary>
		/// Refuses to start while m_trwaOdczyt is set; the stan result of the worker overload is
		/// dropped.
		/// </summary>
		public void SendArticle(int PIDKasy, bool Usuwane, bool NoweMod, bool showMessage)
		{
			if (MainForm.MForm.m_trwaOdczyt) 
			{
				MessageBox.Show("Aktualnie trwa odczyt sprzedaży z kas. Spróbuj później.", Properties.Resources.Title);
				return;
			}
			int stan=0;
			this.SendArticle(PIDKasy, Usuwane,NoweMod , showMessage, ref stan);
		}
        /// <summary>
        /// Sends only queued changes, grouped by attr in aktualizacje: D products to delete, E
        /// products written in a first pass, M and N products in a second, plus wiazania rows with
        /// plu2 = 0 to delete and plu2 &gt; 0 to write. A group's queue rows are deleted only after
        /// its step succeeds. stan is 0 when nothing was pending or the run finished, 500 for a
        /// local failure, and the driver code on some failed driver steps.
        /// </summary>
        public void SendArticle(int PIDKasy, bool Usuwane, bool NoweMod, bool showMessage, ref int stan)
		{
			if (OkFiscalNoEcr(PIDKasy, showMessage) == false)
			{
				stan=500; return;
			}

            // Each flag only records whether at least one row of that kind is queued for the
            // register.
            bool delDeleted = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'D' and pid_kasy=" + PIDKasy) != null;
            bool model = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'N' and pid_kasy=" + PIDKasy) != null;
            bool price = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'M' and pid_kasy=" + PIDKasy) != null;
            bool delAllButD = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'E' and pid_kasy=" + PIDKasy) != null;
			bool okPluToPlu = FTD.SqlDB.LinkToDB("select plu1 from wiazania where plu2 > 0 and pid_kasy="+PIDKasy) != null;
			bool delPluToPlu = FTD.SqlDB.LinkToDB("select plu1 from wiazania where plu2 = 0 and pid_kasy="+PIDKasy) != null;

			// Usuwane gates the D and E groups and NoweMod the M and N groups; link changes are
			// sent regardless of both.
			if (!Usuwane)
				delDeleted = delAllButD = false;
			if (!NoweMod)
				price = model = false;
			int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);
			string Emecr1 = FTD.SqlDB.LinkToDB("select model from kasy where pid=" + PIDKasy).ToString().Trim().ToLower();
			if (Emecr1 == "sprawdzarka cen") Emecr1 = "eta";

			// Example: a price checker with only E rows and link rows pending is reported as
			// current, because for "eta" only D, M and N rows count; on another model the same
			// rows would be sent.
			if ((model == false && price == false && delDeleted == false && okPluToPlu == false && delPluToPlu == false && delAllButD == false)
				|| (Emecr1 == "eta" && delDeleted == false && model == false && price == false))
			{
				if (showMessage) MessageBox.Show("Baza towarowa na kasie " + GetNameEcr(PIDKasy) + " jest aktualna.", Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Ecr.write2Log("Baza towarowa na kasie " + GetNameEcr(PIDKasy) + " jest aktualna.", PIDKasy);
				stan=0; return;
			}

			T.InitMessage(9);

			if (Emecr1 != "eta")
			{
			    T.SetMessage("Sprawdzam stawki VAT na kasie: " + GetNameEcr(PIDKasy) + " ...");
				if(VATOk(PIDKasy, 0, showMessage)==false)
				{
					T.EndMessage();
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (sprawdzanie stawek VAT).", PIDKasy);
					stan=500; return;
                }
            }
			DataRow EcrRow = GetEcr(PIDKasy);
			bool tempGen = (EcrRow["gen"].ToString().Trim() == "II");
			if (Emecr1 == "eta") tempGen = false;
			// Working copies of the D and E flags. A failed step clears them when M or N changes
			// can still go out, and the closing message compares them with the originals to remind
			// the user what was left unsent.
			bool tempDelDel2 = (delDeleted == true);
			bool tempDel2 = delAllButD;
			Ecr E = new Ecr(FTD);
			string err;
			int errEcr;
			DataTable DT = null;

			// Counters are read with Ospopmax before anything changes; a failure ends the update
			// with stan 500.
			if (Emecr1 != "eta")
			{
		        	T.SetMessage("Kasowanie liczników na kasie: " + GetNameEcr(PIDKasy) + " ...");
				Thread.Sleep(1000);
				if (E.Ospopmax(PIDKasy, false) == false)
				{
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (kasowanie liczników).", PIDKasy);
					stan=500; return;
				}
			}

			// tempDelDel2 still equals delDeleted here, so the test is true exactly when D rows
			// are pending and Usuwane is set.
			if (tempDelDel2 && delDeleted)
			{
				T.SetMessage("Kasowanie towarów na kasie: " + GetNameEcr(PIDKasy) + " ...");
			    Thread.Sleep(1000);
			    DT=FTD.DB.GetDTFromDB("select plu from aktualizacje where attr = 'D' and pid_kasy=" + PIDKasy);

				// Loops only while IfErr returns false, meaning a report it needed was printed and
				// the delete can be retried. On success the D rows leave aktualizacje; on failure
				// the branch below chooses between ending the update and continuing without the
				// deletions.
				while (true)
				{
					E.RunDriver(DT, "ktowar", 'Z', PIDKasy, out err, out errEcr, showMessage);
					if (errEcr > 0)
					{
						stan=errEcr;
						// With both Usuwane and NoweMod the flag makes an error that IfErr does
						// not retry end the update. For error 223 IfErr hands the flag to
						// PrintFiskalRaport, whose Yes/No/Cancel dialog resets it and only Cancel
						// sets it again, so a No reaches the fallback below.
						if (Usuwane && NoweMod) nieRob = true;
						if (IfErr(errEcr, PIDKasy, E, showMessage, err) == false)
							continue;
						if (nieRob)
						{
							Ecr.write2Log("Aktualizacja zakończona niepowodzeniem.", PIDKasy);
							T.EndMessage();nieRob=false;
							return;
						}
						// Fallback when price or model rows are pending: both tempDelDel2 and
						// tempDel2 are cleared, so the E pass is skipped too, and the update
						// continues with M and N products only.
						if (price || model)
						{
							tempDelDel2 = false;
							tempDel2 = false;
							Ecr.write2Log("Aktualizacja nie obejmuje skasowanych towarów oraz zmian nazw i stawek vat.", PIDKasy);
							if (showMessage) MessageBox.Show("Aktualizacja nie obejmuje skasowanych towarów oraz zmian nazw i stawek VAT, na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							Ecr.write2Log("Aktualizacja zakończona niepowodzeniem.", PIDKasy);
							T.EndMessage();
							return;
						}
					}
					else
						FTD.DB.SQLCmd("delete from aktualizacje where attr = 'D' and pid_kasy=" + PIDKasy);
					break;
				}
				
				// Uses the same Ecr as the delete; its driver call is skipped when no D rows
				// remain queued.
				if (MultiBarcode(HandleEcr.MultiBarcodeOper.DeleteSelected, PIDKasy, 0, E, null) == false)
				{
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (wielokody).", PIDKasy);
					stan=500; return;
				}

                Thread.Sleep(500);
        			// A failed silent print is retried once with dialogs shown. A second failure
        			// ends the update with stan 500 and without a log line.
        			if (PrintFiskalRaport(PIDKasy, false, E, false, 0) == false)
				if (PrintFiskalRaport(PIDKasy, false, E, true, 0) == false)
				{T.EndMessage(); stan=500; return;}
			}

			// E rows are written like M and N rows but with their own fallback: on failure with M
			// or N pending, tempDel2 is cleared and the second pass still runs. On success price
			// changes are approved with ZatwierdzPrzecenyPoIdKasy using 2 and the E rows are
			// dropped.
			if (tempDel2 && delAllButD)
			{
				T.SetMessage("Zapis towarów do kasy: " + GetNameEcr(PIDKasy) + " ...");
			    Thread.Sleep(1000);
			    // Joins produkty to this register's queue by plu and to kasy, so only products of
			    // the register's current base that are not skasowany are sent; a product marked
			    // skasowany since it was queued is left out.
			    string selTxt = "select";
			    selTxt += " produkty.plu,produkty.nazwa,produkty.id_vat,produkty.id_grupy,";
			    selTxt += " produkty.mp,produkty.id_jm,produkty.bl,produkty.ean,produkty.cena,";
			    selTxt += " op,wyl_zrn,wpr_ceny,lista_podr,nr_wagi,licz_starz,produkty.STOP";
			    selTxt += " from produkty,aktualizacje,kasy where (attr = 'E') and aktualizacje.pid_kasy=" +PIDKasy;
			    selTxt += " and produkty.plu=aktualizacje.plu and produkty.skasowany<>'true' AND produkty.pid_bazy = kasy.pid_bazy and kasy.pid=" +PIDKasy;
			    DT=FTD.DB.GetDTFromDB(selTxt);
			    // Kasowanie DELETED FLAGS
			    DelFlagArt(PIDKasy);

				while (true)
				{
					err=""; E.RunDriver(DT, "zbptowar", 'W', PIDKasy, out err, out errEcr, showMessage);
					if (errEcr>0)
					{
						if (Usuwane && NoweMod) nieRob = true;
						if (IfErr(errEcr, PIDKasy,E, showMessage, err) == false)
							continue;
						if (nieRob)
						{
							Ecr.write2Log("Aktualizacja zakończona niepowodzeniem.", PIDKasy);
							T.EndMessage();nieRob=false;
							return;
						}
						if (price || model)
						{
							tempDel2 = false;
							Ecr.write2Log("Aktualizacja nie obejmuje zmian nazw i stawek vat.", PIDKasy);
							if (showMessage) MessageBox.Show("Aktualizacja nie obejmie zmian nazw i stawek VAT, na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							Ecr.write2Log("Aktualizacja zakończona niepowodzeniem.", PIDKasy);
							T.EndMessage();
							return;
						}
					}
					else
                    {
                        SqlDB s = new SqlDB(FTD);
                        s.ZatwierdzPrzecenyPoIdKasy(PIDKasy, 2);
						FTD.DB.SQLCmd("delete from aktualizacje where attr = 'E' and pid_kasy=" + PIDKasy);
					}
					break;
				}
			}

			// The second pass has no fallback: an error that IfErr does not retry stores the code
			// in stan and ends the update, leaving the M and N rows queued.
			if (price || model)
			{
				T.SetMessage("Zapis towarów do kasy: " + GetNameEcr(PIDKasy) + " ...");
			    Thread.Sleep(1000);
			    string selTxt = "select";
			    selTxt += " produkty.plu,produkty.nazwa,produkty.id_vat,produkty.id_grupy,";
			    selTxt += " produkty.mp,produkty.id_jm,produkty.bl,produkty.ean,produkty.cena,";
			    selTxt += " op,wyl_zrn,wpr_ceny,lista_podr,nr_wagi,licz_starz,produkty.STOP";
			    selTxt += " from produkty,aktualizacje,kasy where (attr = 'M' or attr = 'N') and aktualizacje.pid_kasy=" +PIDKasy;
			    selTxt += " and produkty.plu=aktualizacje.plu and produkty.skasowany<>'true' AND produkty.pid_bazy = kasy.pid_bazy and kasy.pid=" +PIDKasy;
			    DT=FTD.DB.GetDTFromDB(selTxt);
			    // Kasowanie DELETED FLAGS
			    DelFlagArt(PIDKasy);

			    while(true)
				{
					err=""; E.RunDriver(DT, "zbptowar", 'W', PIDKasy, out err, out errEcr, showMessage);
					if (errEcr>0)
					{
						stan=errEcr;
						if (IfErr(errEcr, PIDKasy, E, showMessage, err))
						{Ecr.write2Log("Aktualizacja zakończona niepowodzeniem.", PIDKasy); T.EndMessage(); return;}
					}
					else
						break;
				}

                T.SetMessage("Zapis numerów wag do kasy: " + GetNameEcr(PIDKasy) + " ...");

                // Op 4 sends scale numbers only for queued M and N products with nr_wagi above 0.
                // Models for which KasaDrukujeRaport is true carry on even if this fails.
                if (Prima(E, 4, PIDKasy, showMessage) == false && KasaDrukujeRaport(Emecr1) == false)
                {
                    T.EndMessage();
                    Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (zapis numerów wag).", PIDKasy);
                    stan = 500;
                    return;
                }
				// A report is printed after N changes but not for M rows alone, and its result is
				// ignored.
				if (model) PrintFiskalRaport(PIDKasy, false, E, false, 0);
			}

		    // Link deletions (op 3, plu2 = 0) run before link writes (op 4, plu2 > 0); neither
		    // runs for price checkers.
		    if (delPluToPlu)
			if(Emecr1 != "eta")
			{
                T.SetMessage("Kasowanie wiązań na kasie: " + GetNameEcr(PIDKasy) + " ...");
			    Thread.Sleep(1000);
				if(PLUToPlu(E, 3, PIDKasy, showMessage)==false)
				{
					T.EndMessage();
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (usuwanie wiązań).", PIDKasy);
					stan = 500;  return;
                }
            }

			if (okPluToPlu)
			if(Emecr1 != "eta")
			{
                T.SetMessage("Zapis wiązań na kasie: " + GetNameEcr(PIDKasy) + " ...");
                Thread.Sleep(1000);
				if(PLUToPlu(E, 4, PIDKasy, showMessage)==false)
				{
					T.EndMessage();
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (zapis wiązań).", PIDKasy);
					stan = 500; return;
				}
			}

			// Multi-barcodes of queued M and N products are removed and then rewritten from
			// wielokody. Only when both succeed are price changes approved with 3, the M and N
			// rows dropped, the date stored and stan set to 0; a failure here sets 500.
			if (MultiBarcode(HandleEcr.MultiBarcodeOper.ClearBeforeWrite, PIDKasy, 0, E, null) == false)
			{
				Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (usuwanie wielokodów).", PIDKasy);
				stan = 500;
			}
			else if (MultiBarcode(HandleEcr.MultiBarcodeOper.WriteSelected, PIDKasy, 0, E, null) == false)
				{
					Ecr.write2Log("Aktualizacja zakończona niepowodzeniem (zapis wielokodów).", PIDKasy);
					stan=500;
				}
				else
				{
					if (price || model)
					{
						SqlDB s = new SqlDB(FTD);
						s.ZatwierdzPrzecenyPoIdKasy(PIDKasy, 3);
						FTD.DB.SQLCmd("delete from aktualizacje where (attr = 'N' or attr = 'M') and pid_kasy=" + PIDKasy);
					}

					WriteDateToEcr('A', PIDKasy);
			
			
					T.SetMessage("Operacja zakończona");
					stan=0;
					// DT is the last table loaded, so the count covers M/N products when that step
					// ran. Otherwise it is the E or D table, or none when only link changes were sent.
					if (DT == null) DT = new DataTable();
					Ecr.write2Log("Aktualizacja na kasie: " + GetNameEcr(PIDKasy) + " zakończona. Zmodyfikowano towarów: " + DT.Rows.Count, PIDKasy);
					if (delDeleted && tempDelDel2 == false)
					{
						if (showMessage) MessageBox.Show("Aktualizacja na kasie: " + GetNameEcr(PIDKasy) + " zakończona pomyślnie. Zmodyfikowano towarów - " + DT.Rows.Count + ". Pamiętaj o wysłaniu usuniętych towarów na kasę!", Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else if (delAllButD && tempDel2 == false)
					{
						if (showMessage) MessageBox.Show("Aktualizacja na kasie: " + GetNameEcr(PIDKasy) + " zakończona pomyślnie. Zmodyfikowano towarów - " + DT.Rows.Count + ". Pamiętaj o wysłaniu towarów ze zmienioną nazwą/VAT na kasę!", Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
                        		if (showMessage) MessageBox.Show("Aktualizacja na kasie: " + GetNameEcr(PIDKasy) + " zakończona. Zmodyfikowano towarów - " + DT.Rows.Count, Properties.Resources.Title + " - aktualizacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					T.EndMessage();
				}
		}

        /// <summary>
        /// Moves one dictionary between database and register; FTD.ES.GetTable maps the driver name
        /// to its table. Read true pulls with 'O', false pushes with 'Z'. It returns false only
        /// when the device check or a driver call fails. An empty base on write, a declined
        /// overwrite, an empty read and a failed copy all return true. VatDT goes through to
        /// CreateVAT so VATOk can collect the register's rates without touching vat.
        /// </summary>
        private bool Unit(string Driver, int PIDKasy, bool Read, bool IfMessage, DataTable VatDT)
        {
            if (OkFiscalNoEcr(PIDKasy, true) == false) return false;

            int PIDBazy = 0;
            FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + PIDKasy, ref PIDBazy);

			string tableName=FTD.ES.GetTable(Driver);

			// The query only tests whether the base already has rows in that table; the overwrite
			// question is asked only for reads with IfMessage.
			if (FTD.SqlDB.LinkToDB("select * from "+tableName+",kasy where "+tableName+".pid_bazy=kasy.pid_bazy and kasy.pid="+PIDKasy)!=null)
			{
				if (Read && IfMessage) if (MessageBox.Show("Jest już baza " + tableName.ToUpper() + "! Czy nadpisać istniejącą bazę?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return true;
			}
			else
				if (Read == false)
				{
					if (IfMessage) MessageBox.Show("Pusta baza: " + tableName.ToUpper() + " wysłanie na kasę nie możliwe!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return true;
				}

            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);

			bool BeginEnd = false;
			// BeginEnd is true only when toolProgressBar1 is hidden, and every InitMessage,
			// SetMessage and EndMessage call below is gated on it, so a call nested in an
			// operation that already shows progress leaves those calls to that operation.
			if (MainForm.MForm.toolProgressBar1.Visible==false)
			{
				T.InitMessage(3);
				BeginEnd = true;
			}

			if (Read==true)
			{
				if (BeginEnd) T.SetMessage("Odczyt bazy: " + tableName.ToUpper() + " z kasy: " + GetNameEcr(PIDKasy) + " ...");
			}
            else
            {
				if (BeginEnd) T.SetMessage("Zapis bazy: " + tableName.ToUpper() + " do kasy: " + GetNameEcr(PIDKasy) + " ...");
            }
            Thread.Sleep(1000);

			Ecr E = new Ecr(FTD);
            DataTable DT=null;
			string err = "";
			int errEcr = 0;

			if (Read==false)
			{
				// Groups are deleted on the register with the driver from GetDelDriver before
				// being written; for every other dictionary errEcr stays 0 and the check below
				// passes.
				if (Driver=="zgrupa") E.RunDriver(DT, FTD.ES.GetDelDriver(Driver), 'Z', PIDKasy, out err, out errEcr, true);

			    if (errEcr>0)
			    {
				    if (errEcr != 20 && errEcr != 21)
					    MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					    if (BeginEnd) T.EndMessage();
					    return false;
			    }
				DT=FTD.DB.GetDTFromDB("select * from "+tableName+",kasy where "+tableName+".pid_bazy=kasy.pid_bazy and kasy.pid="+PIDKasy);
			}

			// One call serves both directions: on write DT holds the base's rows joined with kasy,
			// on read it is null and the returned table replaces it.
			DT= E.RunDriver(DT, Driver, Read?'O':'Z', PIDKasy, out err, out errEcr, true);
            if (Read)
			if (BeginEnd) T.SetMessage("Wczytywanie bazy: " + tableName.ToUpper() + " ...");
			Thread.Sleep(1000);

			if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21)
					MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			if (Read==false)
			{
				if (BeginEnd) T.EndMessage();
				return true;
			}
			// An empty read is not an error; the table in the database keeps its rows.
			if (DT == null)
			{
			    if (IfMessage) MessageBox.Show("Brak danych w bazie  " + tableName.ToUpper() + " na kasie  " + GetNameEcr(PIDKasy), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			    return true;
            }
			
            // VAT rates are not copied row by row: CreateVAT turns the register's rate columns
            // into vat rows, or into VatDT rows when a table is supplied.
            if (tableName!="vat")
            {
                if (FTD.SqlDB.CopyTable(DT, tableName, 'D', SqlDB.ValidateKey.None, PIDBazy, "pid_bazy")==false)
                {
					MessageBox.Show("Błąd kasowania lub przesyłania bazy  " + tableName.ToUpper(), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
			        if (BeginEnd) T.SetMessage("Zakończona operacja");
			        if (IfMessage) MessageBox.Show("Odczyt bazy  " + tableName.ToUpper() + " z kasy zakończony pomyślnie.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                CreateVAT(DT, PIDKasy, VatDT, 0);
            }
			if (BeginEnd) T.EndMessage();
			return true;
        }

        /// <summary>
        /// Sends the dictionaries to this register when its base has zm_slownikow set. Any
        /// exception, such as a null result breaking the bool cast for a register without a joined
        /// bazy row, is swallowed and nothing happens.
        /// </summary>
        public void aktSlow(int PIDKasy)
        {
            try
            {
                string OkAktSlow = "SELECT bazy.zm_slownikow FROM kasy INNER JOIN bazy ON kasy.pid_bazy = bazy.pid WHERE (kasy.pid =" + PIDKasy + ")";

                bool aktSlow = (bool)FTD.DB.GetValueSQL(OkAktSlow);

                if (aktSlow == true)
                {
                    string PIDBazyQuery = "SELECT pid_bazy FROM kasy WHERE (pid =" + PIDKasy + ")";
                    int PIDBazy = (int)FTD.DB.GetValueSQL(PIDBazyQuery);

                    if (PIDBazy != 0)
                    {
                        SendUnit(PIDBazy, PIDKasy);
                    }
                }
            }
            catch { };

        }

        /// <summary>
        /// Builds vat rows from a table whose columns each hold one rate slot. rCount starts at 1
        /// for every row and rises by one for each non-null column, so the slot follows the column
        /// position. A value starting with 'R' skips its slot, one starting with 'Z' becomes rate 0
        /// with symbol ZW, anything else keeps its text as the rate and the part before '.' plus
        /// '%' as the symbol. Example: 23.00, 8.00, R, Z gives ids 1 = 23%, 2 = 8%, 4 = ZW.
        /// </summary>
        public void CreateVAT(DataTable DT, int PIDKasy, DataTable VatDT, int PIDBazy)
		{
			bool Zw=false;
			int PIDVAT=0;

            if (PIDBazy == 0)
                FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + PIDKasy, ref PIDBazy);

            // Without VatDT the base's vat rows are replaced; with one the database is left alone
            // and only VatDT is filled.
            if (VatDT == null)
			    FTD.DB.SQLCmd("delete from vat where pid_bazy="+PIDBazy);
			
            foreach (DataRow dr in DT.Rows)
            {
                int rCount = 1;
                foreach (DataColumn dc in DT.Columns)
                {
                    if (dr[dc] != null)
                    {
                        string Vat;
                        string Symbol;
                        if (dr[dc].ToString().Trim()[0] == 'R')
                        {
                            rCount++;
                            continue;
                        }
                        if (dr[dc].ToString().Trim()[0] == 'Z')
                        {
                            Vat = "0";
                            Symbol = "ZW";
                            Zw=true;
                        }
                        else
                        {
                            Vat = dr[dc].ToString().Trim();
                            string[] VATn = Vat.Split('.');
                            Symbol = VATn[0] + "%";
                        }
                        if (VatDT == null)
                        {
			                // Each new row's identity is read right after the insert and written
			                // to produkty.pid_vat of products whose id_vat is that slot, which is
			                // why ReadArticle reads VAT after the products.
			                FTD.DB.SQLCmd("insert into vat (id,vat,symbol,pid_bazy) values("+rCount+","+Vat.Replace(',','.')+",'"+Symbol+"',"+PIDBazy+")");
			                FTD.SqlDB.LinkToDB("select @@identity from vat", ref PIDVAT);
			                if (PIDVAT > 0)
				                FTD.SqlDB.LinkToDB("update produkty set pid_vat=" + PIDVAT + " where id_vat=" + rCount + " and pid_bazy="+PIDBazy);
                        }
                        else
                        {
                            DataRow NewRow = VatDT.NewRow();
                            // The database path turns ',' into '.' for the SQL literal; this path
                            // turns '.' into ','. Example: "8.00" becomes "8,00", which
                            // Convert.ToDecimal reads as 8 under a culture whose decimal separator
                            // is ','.
                            string Vatn = Vat.Replace('.', ',');
                            NewRow["id"] = rCount;
                            NewRow["vat"] = Convert.ToDecimal(Vatn);
                            NewRow["symbol"] = Symbol;
                            VatDT.Rows.Add(NewRow);
                        }
                        rCount++;
                    }
                }
            }
			// When no slot carried a 'Z' value, a ZW rate with id 7 is added, so the result holds
			// at least one ZW rate, which VATOk demands on registers other than generation II.
			if(Zw==false)
			{
                if (VatDT == null)
                {
				    FTD.DB.SQLCmd("insert into vat (id,vat,symbol,pid_bazy) values(7,0,'ZW',"+PIDBazy+")");
				    FTD.SqlDB.LinkToDB("select @@identity from vat", ref PIDVAT);
				    if (PIDVAT > 0)
					    FTD.SqlDB.LinkToDB("update produkty set pid_vat=" + PIDVAT + " where id_vat=7 and pid_bazy="+PIDBazy);
                }
                else
                {
                    DataRow NewRow = VatDT.NewRow();
                    NewRow["id"] = 7;
                    NewRow["vat"] = 0;
                    NewRow["symbol"] = "ZW";
                    VatDT.Rows.Add(NewRow);
                }
			}
		}
		/// <summary>
		/// Interactive sales read. When sprzedaz has no rows the cast of the null result throws and
		/// ilPar stays -1; only then is the user asked to confirm, and only for models other than
		/// telnelix k10, telnelix sigma and names containing "online" or "sklep".
		/// </summary>
		public void ReadSales(int PIDKasy, bool showMessage)
		{
			if (MainForm.MForm.m_trwaOdczyt) 
			{
				MessageBox.Show("Aktualnie trwa odczyt sprzedaży z kas. Spróbuj później.", Properties.Resources.Title);
				return;
			}
			int ilPar = -1;
			try
			{
				ilPar = (int)FTD.SqlDB.LinkToDB("select top(1) pid from sprzedaz");
			}
			catch { };
			string Model = "";
			FTD.SqlDB.LinkToDB("select model from kasy where pid="+PIDKasy, out Model);
			Model = Model.ToLower();
			if (ilPar == -1)
			{
				if (Model != "telnelix k10" && Model != "telnelix sigma" && Model.Contains("online") == false && Model.Contains("sklep") == false)
				{
                    string text="Odczytanie sprzedaży z kasy spowoduje, że dane o sprzedaży zostaną \n";
                    text+="przeniesione do programu miniMAG. Oznacza to, że nie będzie można \n";
                    text+="wykonać bezpośrednio na kasie szczegółowego raportu dobowego \n";
                    text+="zawierającego te dane.\n\n";
                    text+="Czy wykonać odczyt sprzedaży na kasie?";
                    if (MessageBox.Show(text, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				}
			}

			bool tempLic = false;
			if (OkFiscalNoEcr(PIDKasy, showMessage)==false) return;

            Ecr E = new Ecr(FTD);

			// Registers flagged liczniki only have their counters read with Ospopmax; no sales are
			// read from them.
			tempLic=(bool)FTD.SqlDB.LinkToDB("select liczniki from kasy where pid="+PIDKasy);

			if (tempLic)
			{
			    Ecr.write2Log("Odczyt sprzedaży - liczniki.", PIDKasy);
				if (E.Ospopmax(PIDKasy, showMessage))
					Ecr.write2Log("Odczyt zakończony.", PIDKasy);
				else
					Ecr.write2Log("Odczyt zakończony niepowodzeniem.", PIDKasy);
				return;
			}

			// While an initialisation is unfinished the flag stays true and sales are refused.
			tempLic=(bool)FTD.SqlDB.LinkToDB("select inicjalizacja from kasy where pid="+PIDKasy);

			if (tempLic)
			{
				if (showMessage)
					MessageBox.Show("Z kasy: " + GetNameEcr(PIDKasy) + " odczyt sprzedaży nie jest możliwy, ponieważ baza towarowa przypisana do niej jest nie zainicjalizonowana!"
					+"\nWykonaj inicjalizację bazy i powtórz odczyt sprzedaży.", Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Ecr.write2Log("Z kasy: " + GetNameEcr(PIDKasy) + " odczyt sprzedaży nie jest możliwy, ponieważ baza towarowa przypisana do niej jest nie zainicjalizonowana.", PIDKasy);
				return;
			}

            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);

            string err;
            int errEcr;
            DataTable DT = null;

            // The sales driver depends on the model: "opsprozx" and "opsproz5" read payment types
            // first and copy sales into sprzedaz_2, "opsprzed" copies into sprzedaz.
            string Ospopmax = "opsprzed";

            string nr_fis = "";
            try
            {
                FTD.SqlDB.LinkToDB("select nr_fiskalny from kasy where pid=" + PIDKasy, out nr_fis);
                // Only the first three characters of nr_fiskalny are compared; a shorter or
                // missing value throws and nr_fis stays empty.
                nr_fis = nr_fis.Trim().Substring(0, 3);
            }
            catch { };
            // Because && binds tighter than ||, the CCA prefix is required only for "mini e";
            // "delta", "alfa max", "eco" and "jota e" select "opsprozx" on their own. The next
            // line overrides this for telnelix sigma and names containing "online" or "sklep".
            if (Model.IndexOf("delta") != -1 || Model.IndexOf("alfa max") != -1 || Model.IndexOf("eco") != -1 || Model.IndexOf("jota e") != -1 || Model.IndexOf("mini e") != -1 && nr_fis == "CCA") Ospopmax = "opsprozx";
            if (Model == "telnelix sigma" || Model.Contains("online") || Model.Contains("sklep")) Ospopmax = "opsproz5";

            // The sales file is deleted after a successful copy or an empty read, so finding it
            // here means the previous read stopped part-way; the dialog says the interrupted sales
            // will be finished and new ones read.
            if (File.Exists(MakeSalesFileName(Ospopmax, PIDKasy, ' ')) && showMessage)
                MessageBox.Show("Ostatni odczyt sprzedaży na kasie: " + GetNameEcr(PIDKasy) + " został przerwany!\nProgram dokończy teraz przerwaną sprzedaż i odczyta nową z kasy.", Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			T.InitMessage(3);

			T.SetMessage("Odczyt sprzedaży z kasy: " + GetNameEcr(PIDKasy) + " ...");
			Thread.Sleep(1000);

            // Payment types are copied into platnosci first. For "opsprozx" every number is
            // shifted up by one and cash is inserted as number 1; example: types 1, 2, 3 become 2,
            // 3, 4 and cash takes 1. "opsproz5" keeps the numbering as read.
            if (Ospopmax=="opsprozx" || Ospopmax=="opsproz5")
    			{
                DT = E.RunDriver(DT, "oplat", 'O', PIDKasy, out err, out errEcr, true);
	            if (errEcr > 0)
	            {
		            if (errEcr != 20 && errEcr != 21 && showMessage)
			            MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		            Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
			        T.EndMessage();
		            return;
	            }
                FTD.SqlDB.CopyTable(DT, "platnosci", 'D');
                if (Ospopmax != "opsproz5")
                {
                    FTD.DB.SQLCmd("UPDATE platnosci SET nr = nr + 1");
                    FTD.DB.SQLCmd("INSERT into platnosci (nr,nazwa) VALUES(1,'GOTÓWKA')");
                }
			}

			// Reads the sales and then sends "zdataakt"; an error in either ends the read without
			// deleting the sales file.
			DT = E.RunDriver(DT, Ospopmax, 'O', PIDKasy, out err, out errEcr, true);
			if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21 && showMessage)
					MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
				T.EndMessage();
				return;
			}

			E.RunDriver(DT, "zdataakt", 'Z', PIDKasy, out err, out errEcr, true);
			if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21 && showMessage)
					MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
				T.EndMessage();
				return;
			}

			// A null table means no sales; the sales file is removed so the next read does not
			// report an interruption.
			if (DT==null)
			{
				if (showMessage) MessageBox.Show("Brak sprzedaży na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Ecr.write2Log("Brak sprzedaży na kasie: " + GetNameEcr(PIDKasy), PIDKasy);
                File.Delete(MakeSalesFileName(Ospopmax, PIDKasy, ' '));
			    T.EndMessage();
				return;
			}

			T.SetMessage("Operacja zakończona");

			// Rows for this register in sprzedaz are counted before and after the append; the
			// difference is the number of new receipt lines reported.
			int TempLess = 0;
            FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where pid_kasy="+PIDKasy, ref TempLess);

            if (FTD.SqlDB.CopyTable(DT, Ospopmax=="opsprzed"?"sprzedaz":"sprzedaz_2", 'A', SqlDB.ValidateKey.None, PIDKasy, null))
			{
                File.Delete(MakeSalesFileName(Ospopmax, PIDKasy, ' '));
				
				int TempMore = 0;
				FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where pid_kasy="+PIDKasy, ref TempMore);

                if (TempMore - TempLess > 0)
                {
                    if (showMessage)
                        MessageBox.Show("Odczyt sprzedaży z kasy: " + GetNameEcr(PIDKasy) + " zakończony pomyślnie. Odczytano pozycji paragonowych - " + (TempMore - TempLess), Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Ecr.write2Log("Odczyt sprzedaży z kasy: " + GetNameEcr(PIDKasy) + " zakończony pomyślnie. Odczytano pozycji paragonowych: " + (TempMore - TempLess), PIDKasy);
                }
                else
                {
                    if (showMessage) 
					MessageBox.Show("Nie ma nowej sprzedaży na kasie: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Ecr.write2Log("Nie ma nowej sprzedaży na kasie: " + GetNameEcr(PIDKasy), PIDKasy);
                }
            }
            else
            {
                if (showMessage) 
				MessageBox.Show("Błąd kasowania lub odczytu sprzedaży z kasy: " + GetNameEcr(PIDKasy), Properties.Resources.Title + " - odczyt sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Ecr.write2Log("Błąd kasowania lub odczytu sprzedaży z kasy: " + GetNameEcr(PIDKasy), PIDKasy);
            }
			// The sales date is stored after both a successful and a failed copy, but not when the
			// device check, the read or "zdataakt" failed.
			WriteDateToEcr('S', PIDKasy);
            T.EndMessage();
		}
		/// <summary>
		/// Background variant of the sales read: no confirmation or result dialogs, progress
		/// updates only when m_OdczytwTle is false, and stan carries the outcome: 0 on success or
		/// no sales, 500 on a failed check, refused read or failed copy, otherwise the driver's
		/// error code.
		/// </summary>
		public void ReadSales(int PIDKasy, ref int stan)
		{
			string Model;
			bool tempLic = false;
			if (OkFiscalNoEcr(PIDKasy, false)==false) 
			{
				Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
				stan = 500;
				return;
			}

			Ecr E = new Ecr(FTD);

			tempLic = (bool)FTD.SqlDB.LinkToDB("select liczniki from kasy where pid=" + PIDKasy);

			if (tempLic)
			{
				if (E.Ospopmax(PIDKasy, false))
				{
					Ecr.write2Log("Odczyt sprzedaży zakończony.", PIDKasy);
					stan = 0;
				}
				else
				{
					Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
					stan = 500;
				}
				return;
			}

			tempLic = (bool)FTD.SqlDB.LinkToDB("select inicjalizacja from kasy where pid=" + PIDKasy);

			if (tempLic)
			{
                Ecr.write2Log("Z kasy: " + GetNameEcr(PIDKasy) + " odczyt sprzedaży nie jest możliwy, ponieważ baza towarowa przypisana do niej jest nie zainicjalizonowana.", PIDKasy);
				stan = 500;
				return;
			}


            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);

            string err;
            int errEcr;
            DataTable DT = null;

            string Ospopmax = "opsprzed";

            
            FTD.SqlDB.LinkToDB("select model from kasy where pid=" + PIDKasy, out Model);
            Model = Model.ToLower();
            string nr_fis = "";
            try
            {
                FTD.SqlDB.LinkToDB("select nr_fiskalny from kasy where pid=" + PIDKasy, out nr_fis);
                nr_fis = nr_fis.Trim().Substring(0, 3);
            }
            catch { };
            if (Model.IndexOf("delta") != -1 || Model.IndexOf("alfa max") != -1 || Model.IndexOf("eco") != -1 || Model.IndexOf("jota e") != -1 || Model.IndexOf("mini e") != -1 && nr_fis == "CCA") Ospopmax = "opsprozx";
            if (Model == "telnelix sigma" || Model.Contains("online") || Model.Contains("sklep")) Ospopmax = "opsproz5";

            // Payment types are read as in the interactive variant, and "oplat" is still called
            // with its dialog flag set.
            if (Ospopmax=="opsprozx" || Ospopmax=="opsproz5")
    			{
                DT = E.RunDriver(DT, "oplat", 'O', PIDKasy, out err, out errEcr, true);
                if (errEcr > 0)
                {
                    stan = errEcr;
                    Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
					if (MainForm.MForm.m_OdczytwTle == false) T.EndMessage();
                    return;
                }
                FTD.SqlDB.CopyTable(DT, "platnosci", 'D');
                // As in the interactive read, "opsproz5" models already include cash.
                if (Ospopmax != "opsproz5")
                {
                    FTD.DB.SQLCmd("UPDATE platnosci SET nr = nr + 1");
                    FTD.DB.SQLCmd("INSERT into platnosci (nr,nazwa) VALUES(1,'GOTÓWKA')");
                }
			}

            File.Exists(MakeSalesFileName(Ospopmax, PIDKasy, ' '));
            
			if (MainForm.MForm.m_OdczytwTle == false)
			{
				T.InitMessage(3);
				T.SetMessage("Odczyt sprzedaży z kasy: " + GetNameEcr(PIDKasy) + " ...");
			}
			Thread.Sleep(1000);
			// The sales driver itself runs with dialogs off.
			DT = E.RunDriver(DT, Ospopmax, 'O', PIDKasy, out err, out errEcr, false);
			if (errEcr > 0)
			{
				stan = errEcr;
				Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
				if (MainForm.MForm.m_OdczytwTle == false) T.EndMessage();
				return;
			}
			E.RunDriver(DT, "zdataakt", 'Z', PIDKasy, out err, out errEcr, false);
			if (errEcr > 0)
			{
				stan = errEcr;
				Ecr.write2Log("Odczyt sprzedaży zakończony niepowodzeniem.", PIDKasy);
				if (MainForm.MForm.m_OdczytwTle == false) T.EndMessage();
				return;
			}

			if (DT == null)
			{
				Ecr.write2Log("Brak sprzedaży na kasie: " + GetNameEcr(PIDKasy), PIDKasy);
				stan = 0;
				File.Delete(MakeSalesFileName(Ospopmax, PIDKasy, ' '));
				if (MainForm.MForm.m_OdczytwTle == false) T.EndMessage();
				return;
			}
			if (MainForm.MForm.m_OdczytwTle == false) T.SetMessage("Operacja zakończona");

			int TempLess = 0;
			FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where pid_kasy=" + PIDKasy, ref TempLess);

			if (FTD.SqlDB.CopyTable(DT, Ospopmax == "opsprzed" ? "sprzedaz" : "sprzedaz_2", 'A', SqlDB.ValidateKey.None, PIDKasy, null))
			{
				File.Delete(MakeSalesFileName(Ospopmax, PIDKasy, ' '));

				int TempMore = 0;
				FTD.SqlDB.LinkToDB("select count(pid) from sprzedaz where pid_kasy=" + PIDKasy, ref TempMore);

				stan = 0;
				if (TempMore - TempLess > 0)
				{
					Ecr.write2Log("Odczyt sprzedaży z kasy: " + GetNameEcr(PIDKasy) + " zakończony pomyślnie. Odczytano pozycji paragonowych - " + (TempMore - TempLess), PIDKasy);
				}
				else
				{
					Ecr.write2Log("Nie ma nowej sprzedaży na kasie: " + GetNameEcr(PIDKasy), PIDKasy);
				}
			}
			else
			{
				stan = 500;
				Ecr.write2Log("Błąd kasowania lub odczytu sprzedaży z kasy: " + GetNameEcr(PIDKasy), PIDKasy);
			}
			// As in the interactive read, the date is written whatever the copy's result.
			WriteDateToEcr('S', PIDKasy);
			if (MainForm.MForm.m_OdczytwTle == false) T.EndMessage();
		}

		/// <summary>
		/// Codes: 1 reads units, groups and VAT, 2 writes units and groups, 3 reads the product
		/// base, 4 initialises, 5 sends changes and 6 reads sales. Code 3 runs only for a single
		/// chosen register.
		/// </summary>
		public void Tasks(int I)
		{
			bool B=false;
			this.Tasks(I, false, ref B);
		}
        /// <summary>
        /// DontAsk skips choosing a register, so PIDKasy stays 0 and the operation runs on every
        /// active one; when none is active, autodetection runs first. The Tools created there hides
        /// the field of the same name.
        /// </summary>
        public void Tasks(int I, bool DontAsk, ref bool Break)
		{
			int PIDKasy;
			bool OkUnit=false;
			PIDKasy = 0;
			// Only codes 2, 4, 5 and 6 offer the all-registers question; ChoseECR returns -1 to
			// cancel, 0 for all or a pid.
			if (DontAsk==false)
				PIDKasy = ChoseECR((I==2 || I==4 || I==5 || I==6));
			if (DontAsk)
			{
				if (FTD.SqlDB.LinkToDB("select pid from kasy where aktywna='true'")==null)
				{
				    Tools T=new Tools();
				    T.AutoDetectEcrs((string)null, (string)null, (GridSuport)null, out Break);
				}
			}
			if (PIDKasy == -1) return;
			if (PIDKasy==0)
			{
				DataTable DT;
				DT=FTD.DB.GetDTFromDB("select * from kasy where aktywna = 'true' order by nr_kasy");
				if (DT==null || DT.Rows.Count==0)
				{
					if (DontAsk==false) MessageBox.Show("Nie ma żadnej podłączonej kasy w systemie. Wykonaj autodetekcję i ponów operację.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					int PIDecr;
					foreach(DataRow DR in DT.Rows)
					{
						PIDecr = (int)DR["pid"];
						// A false from InitializeArticle stops the loop over the remaining
						// registers; its other failures return true and the loop goes on.
						if(I==4)
						    if (InitializeArticle(PIDecr)==false) break;
						// Groups are handled only when units succeeded, and VAT only on reads;
						// these Unit calls show their own dialogs.
						if(I<3)
						{
							OkUnit = Unit(I==1?"ojednost":"zjednost", PIDecr, I==1, true, null);
							if (OkUnit) Unit(I==1?"ogrupa":"zgrupa", PIDecr, I==1, true, null);
							if (OkUnit) if (I==1) Unit("opodatek", PIDecr, true, true, null);
						}
						if(I==5) SendArticle(PIDecr, true, true, true);
						if(I==6) ReadSales(PIDecr, true);
					}
				}
			}
			else
			{
				if(I==4)
					if (InitializeArticle(PIDKasy)==false) return;
				if(I<3)
				{
					OkUnit = Unit(I==1?"ojednost":"zjednost", PIDKasy, I==1, true, null);
					if (OkUnit) Unit(I==1?"ogrupa":"zgrupa", PIDKasy, I==1, true, null);
					if (OkUnit) if (I==1) Unit("opodatek", PIDKasy, true, true, null);
				}

				if (I==3) ReadArticle(PIDKasy);
				if(I==5) SendArticle(PIDKasy, true, true, true);
				if(I==6) ReadSales(PIDKasy, true);
			}
		}
        /// <summary>
        /// Snapshot of kasy rows ordered by pid, loaded when GetNextEcr starts from 0 and reused by
        /// the calls that follow.
        /// </summary>
        private DataTable DTPrivate;
        /// <summary>
        /// Steps through register pids in ascending order. Pass 0 to start; each call stores and
        /// returns the first pid greater than I, and 0 marks the end. Example with pids 2, 5, 9: I
        /// = 0 gives 2, then 5, then 9, then 0.
        /// </summary>
        public int GetNextEcr(ref int I)
        {
            if (I == 0)
            {
                DTPrivate = FTD.DB.GetDTFromDB("select * from kasy order by pid");
                if (DTPrivate == null) return 0;
            }
            foreach (DataRow DR in DTPrivate.Rows)
            {
                if ((int)DR["pid"] > I)
                {
                    I = (int)DR["pid"];
                    return I;
                }
            }
            return 0;
        }
        /// <summary>
        /// True when the register has anything to send: aktualizacje rows with attr D, N, M or E,
        /// or any wiazania row, with links not counting for a "sprawdzarka cen" model. Unlike
        /// SendArticle it ignores Usuwane and NoweMod and counts wiazania rows whatever their plu2.
        /// </summary>
        public bool IsLogEcr(int PIDKasy)
        {
            DataRow Ecr = null;
            try
            {
                Ecr = DB.db.GetDTFromDB("SELECT * FROM kasy WHERE pid = " + PIDKasy).Rows[0];
            }
            catch { }
            bool delDeleted = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'D' and pid_kasy=" + PIDKasy) != null;
            bool model = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'N' and pid_kasy=" + PIDKasy) != null;
            bool price = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'M' and pid_kasy=" + PIDKasy) != null;
            bool delAllButD = FTD.SqlDB.LinkToDB("select pid from aktualizacje where attr = 'E' and pid_kasy=" + PIDKasy) != null;
            bool plu = FTD.SqlDB.LinkToDB("select pid from wiazania where pid_kasy=" + PIDKasy) != null;
            if (Ecr != null)
                if (Ecr["model"].ToString().ToLower() == "sprawdzarka cen")
                    plu = false;
            // The conditional is an OR of all five flags: true when any of the first four is set,
            // otherwise delAllButD.
            return (delDeleted || price || model || plu ? true : delAllButD);
        }
        private bool IsUnit(string Table, int PIDBazy)
        {
            return (FTD.SqlDB.LinkToDB("select pid from " + Table + " where pid_bazy=" + PIDBazy) != null);
        }
        /// <summary>
        /// Returns -1 to cancel, 0 for all registers or a register pid. WybranaKasa gives -1 when
        /// no register is defined. A positive value is looked up in kasy and its pid returned;
        /// otherwise, with QuestionIfAll, a Yes selects all. The second parse reads the same text,
        /// so with nothing selected it reaches the "choose a register" prompt and returns -1.
        /// </summary>
        int ChoseECR(bool QuestionIfAll)
		{
            MyTextBox NoEcr = new MyTextBox();
            NoEcr.Text = MainForm.MForm.WybranaKasa().ToString();
            if (NoEcr.Text == "-1")
            {
                MessageBox.Show("Brak zdefiniowanych kas. \nWykonaj autodetekcję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
			int PIDKasy =0;
			try
			{
				PIDKasy = Convert.ToInt32(NoEcr.Text);
			}
			catch
			{

			}
			if (PIDKasy > 0)
			{
				DataRow EcrDR = GetEcr(PIDKasy);
                PIDKasy = (int)EcrDR["pid"];
				return PIDKasy;
			}
			if (QuestionIfAll)
				if (MessageBox.Show("Czy wysłać/odczytać dane do/z wszystkich kas?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
					return 0;
			
			PIDKasy =0;
			try
			{
				PIDKasy = Convert.ToInt32(NoEcr.Text);
			}
			catch
			{

			}
			if (PIDKasy == 0)
			{
				MessageBox.Show("Wybierz kase!",Properties.Resources.Title,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return -1;
			}
			else
			{
				DataRow EcrDR = GetEcr(PIDKasy);
                PIDKasy = (int)EcrDR["pid"];
				return PIDKasy;
			}
		}
		/// <summary>
		/// Returns null when the query gives no table or no row, so callers that index the result
		/// directly need the pid to exist.
		/// </summary>
		private DataRow GetEcr(int PIDKasy)
		{
			DataTable tab;
			tab=FTD.DB.GetDTFromDB("select * from kasy where pid="+PIDKasy);
			if (tab==null)
				return null;
			if (tab.Rows.Count==0)
				return null;
			return tab.Rows[0];
		}
		/// <summary>
		/// Clears produkty.operacja for the register's whole base, not only for the products being
		/// sent.
		/// </summary>
		private void DelFlagArt(int PIDKasy)
		{
			int PIDBazy=0;
			FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid="+PIDKasy, ref PIDBazy);
			FTD.DB.SQLCmd("update produkty set operacja = null where pid_bazy="+PIDBazy);
		}
		/// <summary>
		/// 'A' stamps the last update, 'S' the last sales read; any other character changes
		/// nothing. DateTime.Now goes into the SQL literal in the current culture's text format.
		/// </summary>
		public void WriteDateToEcr(char O, int PIDKasy)
		{
			switch (O)
			{
				case 'A':
					FTD.DB.SQLCmd("update kasy set data_ost_aktual='"+System.DateTime.Now+"' where pid="+PIDKasy);
					break;
				case 'S':
					FTD.DB.SQLCmd("update kasy set data_ost_rej_sprz='"+System.DateTime.Now+"' where pid="+PIDKasy);
					break;
			}
		}
		/// <summary>
		/// Asks the register for its type with "otypurz" and compares nr_fiskalny from the first
		/// returned row with the kasy row as exact strings. A driver error shows a dialog only with
		/// showMessage, never for codes 20 and 21, and is not logged; a mismatch goes to a dialog
		/// or, when silent, to the log.
		/// </summary>
		private bool OkFiscalNoEcr(int PIDKasy, bool showMessage)
		{
            string err;
            int errEcr;
			DataTable mTable = null;
            Ecr E = new MiniMag.Ecr(FTD);
            mTable = E.RunDriver(mTable, "otypurz", 'O', PIDKasy, out err, out errEcr, showMessage);
            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);
            if (errEcr > 0)
            {
                if (showMessage)
			{
					if (errEcr != 20 && errEcr != 21)
                    	MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
				return false;
			}
			DataRow EcrRow=FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);
            if (mTable.Rows[0]["nr_fiskalny"].ToString() != EcrRow["nr_fiskalny"].ToString())
            {
                if (showMessage)
				{
                    MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ". \nNiezgodność numeru unikatowego kasy. Wykonaj autodetekcję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
                else
				{
                    Ecr.write2Log("Błąd na kasie: " + GetNameEcr(PIDKasy) + ". \nNiezgodność numeru unikatowego kasy.", PIDKasy);
				}
				return false;
			}
            return true;
        }
		/// <summary>
		/// Handles PLU links by operation code: 1 deletes every link on the register, 2 writes all
		/// links from produkty.pid_plu_zwiaz, 3 deletes queued links, 4 writes queued links, 5
		/// reads links into produkty. The driver is "kwiaz" for 1 and 3, "owiaz" for 5 and "zwiaz"
		/// otherwise. After a successful call the matching wiazania rows of the register are
		/// removed.
		/// </summary>
		private bool PLUToPlu(Ecr E, int O, int PIDKasy, bool showMessage)
		{
			string err;
			int errEcr;
            DataTable DT=null;
            
            int PIDBazy=0;
			FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid="+PIDKasy, ref PIDBazy);
	
            switch (O)
			{
			    case 2:
			    
                    DT = FTD.DB.GetDTFromDB("SELECT p.plu AS plu1, o.plu AS plu2 FROM produkty AS p INNER JOIN produkty AS o ON p.pid_plu_zwiaz = o.pid WHERE (p.skasowany='false' and p.pid_plu_zwiaz > 0) and p.pid_bazy="+PIDBazy);
					break;
			    case 3:
                    DT = FTD.DB.GetDTFromDB("select plu1 from wiazania where plu2 = 0 and pid_kasy="+PIDKasy);
                    break;
			    case 4:
                    DT = FTD.DB.GetDTFromDB("select plu1,plu2 from wiazania where plu2 > 0 and pid_kasy="+PIDKasy);
                    break;
            }

            string Driver;
            switch (O)
            {
                case 1:
                case 3:
                    Driver = "kwiaz";
                    break;
                default:
                    Driver = "zwiaz";
                    break;
            }
			if (O==5)
                Driver = "owiaz";

			// Codes 2, 3 and 4 with nothing to send return true without touching the register.
			if (O != 5 && O != 1)
				if (DT.Rows.Count == 0)
					return true;
			
            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);

            // Op 1 first reads the register's links and feeds them to "kwiaz"; when the register
            // returns none, the method returns true before errEcr is examined and wiazania is left
            // as is.
            if (O == 1)
            {
                DT=E.RunDriver(DT, "owiaz", 'O', PIDKasy, out err, out errEcr, showMessage);
                if (DT == null || DT.Rows.Count == 0)
                    return true;
                if (errEcr > 0)
                {
                    if (errEcr != 20 && errEcr != 21 && showMessage==true)
                        MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

			DT = E.RunDriver(DT, Driver, O==5?'O':'Z', PIDKasy, out err, out errEcr, showMessage);

            if (O==5)
				if (DT == null)
					return true;
	
			if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21 && showMessage==true)
					MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			switch (O)
			{
                case 1:
					FTD.DB.SQLCmd("delete from wiazania where pid_kasy="+PIDKasy);
					break;
				case 2:
					FTD.DB.SQLCmd("delete from wiazania where pid_kasy="+PIDKasy);
					break;
				case 3:
                    FTD.DB.SQLCmd("delete from wiazania where plu2 = 0 and pid_kasy="+PIDKasy);
					break;
				case 4:
                    FTD.DB.SQLCmd("delete from wiazania where plu2 > 0 and pid_kasy="+PIDKasy);
					break;
				case 5: // READ
					
					// Reading replaces all link data of the base: wiazania rows of every register
					// on it and every pid_plu_zwiaz are cleared, then each returned pair is mapped
					// by plu to live products. Example: pair 10, 25 sets pid_plu_zwiaz of PLU 10
					// to the pid of PLU 25; a pair whose product is missing or skasowany is
					// skipped.
					FTD.DB.SQLCmd("DELETE FROM wiazania WHERE pid_kasy IN (SELECT wiazania.pid_kasy FROM wiazania,kasy WHERE kasy.pid = wiazania.pid_kasy AND kasy.pid_bazy="+PIDBazy+")");
					FTD.DB.SQLCmd("update produkty set pid_plu_zwiaz=null where pid_bazy="+PIDBazy);
					
					foreach (DataRow DR in DT.Rows)
					{
                        object PIDtemp=FTD.SqlDB.LinkToDB("select produkty.pid from produkty,kasy where skasowany = 'false' and produkty.pid_bazy=kasy.pid_bazy and plu="+DR["plu1"] + " and kasy.pid=" + PIDKasy);
                        if (PIDtemp == null)
						    continue;
						int PID1=(int)PIDtemp;
                        PIDtemp=FTD.SqlDB.LinkToDB("select produkty.pid from produkty,kasy where skasowany = 'false' and produkty.pid_bazy=kasy.pid_bazy and plu="+DR["plu2"] + " and kasy.pid=" + PIDKasy);
                        if (PIDtemp == null)
						    continue;
						int PID2=(int)PIDtemp;
						FTD.DB.SQLCmd("update produkty set pid_plu_zwiaz="+PID2+" where pid="+PID1);
					}
					break;
			}
			return true;
		}
		/// <summary>
		/// Handles scale numbers (nr_wagi) only on registers whose kasy.prima is set; others return
		/// true at once. Op 2 sends all live products with a number above 0, op 4 only queued M and
		/// N products, op 5 sends the PLU list with "otwaga" and stores the numbers returned.
		/// </summary>
		private bool Prima(Ecr E, int O, int PIDKasy, bool showMessage)
		{
		    // Check does ECR have prima
		    DataRow EcrRow=GetEcr(PIDKasy);
			if ((bool)EcrRow["prima"]==false) return true;
		    
		    string err;
            int errEcr;
			DataTable DT=null;
		    
		    // Get PIDBazy
			int PIDBazy=0;
			FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid="+PIDKasy, ref PIDBazy);

			int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);

			switch (O)
			{
				case 2: // SEND
					DT = FTD.DB.GetDTFromDB("select plu,nr_wagi from produkty where skasowany='false' and nr_wagi > 0 and pid_bazy="+PIDBazy);
					break;
				case 4: // SEND
				    DT = FTD.DB.GetDTFromDB("select produkty.plu,nr_wagi from aktualizacje,produkty where pid_towaru=produkty.pid and (attr='M' or attr='N') and nr_wagi > 0 and pid_kasy="+PIDKasy);
					break;
				case 5: // READ
					DT = FTD.DB.GetDTFromDB("select plu from produkty where skasowany='false' and pid_bazy="+PIDBazy);
					break;
			}
			
			// Sends with nothing to send return true without a driver call.
			switch (O)
			{
			    case 2:
			    case 3:
			    case 4:
				if (DT.Rows.Count == 0)
					return true;
			        break;
			}
					
		    // Run driver
		    string Driver="";
			switch (O)
			{
			    case 2:
			        Driver = "ztwaga";
			        break;
			    case 4:
			        Driver = "ztwaga";
			        break;
			    case 5:
			        Driver = "otwaga";
			        break;
			}
			
			DT=E.RunDriver(DT, Driver, O==5?'O':'Z', PIDKasy, out err, out errEcr, showMessage);
            
			// Check for err
			if (O==5)
				if (DT == null)
					return true;
	
			if (errEcr > 0)
			{
				if (errEcr != 20 && errEcr != 21 && showMessage==true)
					MessageBox.Show("Błąd na kasie nr " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			
			// After a read every nr_wagi of the base is cleared first, so products for which the
			// register returns no number end up with null.
			if (O==2 || O==4)
				return true;
				
			// Update Prima
			FTD.DB.SQLCmd("update produkty set nr_wagi=null where pid_bazy="+PIDBazy);
			foreach (DataRow DR in DT.Rows)
			    FTD.DB.SQLCmd("update produkty set nr_wagi="+DR["nr_wagi"]+" where plu="+DR["plu"]+" and pid_bazy="+PIDBazy);
			
			return true;
		}
        /// <summary>
        /// True only when "onrparag" returns a table whose first row has nr_par 0; a null table
        /// gives false.
        /// </summary>
        private bool CzyLicznikParagZerowy(int PIDKasy, Ecr E, bool showMessage)
        {
            string err;
            int errEcr;
            DataTable DT = null;
            DT = E.RunDriver(DT, "onrparag", 'O', PIDKasy, out err, out errEcr, showMessage);
            if (DT != null && (int)DT.Rows[0]["nr_par"] == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Compares the base's vat table with the register's rates before products are sent. The
        /// base must hold exactly one ZW rate, except that generation II registers may have none.
        /// The register's rates are read through Unit into iVatDT, then every base rate must exist
        /// on the register under the same id, keep ZW where the base has ZW and carry an equal
        /// rate. Rates that exist only on the register are not checked.
        /// </summary>
        private bool VATOk(int PIDKasy, int PIDBazy, bool showMessage)
        {
			if (PIDBazy == 0)
                FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + PIDKasy, ref PIDBazy);
                        	
            int NoEcr = 0;
            FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + PIDKasy, ref NoEcr);
	
            string Gen = FTD.SqlDB.LinkToDB("select gen from kasy where pid=" + PIDKasy).ToString();

			// iVatDT takes the vat columns from a query filtered on pid 0; CreateVAT adds the
			// register's rates to it without writing to the database.
			DataTable iVatDT=FTD.DB.GetDTFromDB("select * from vat where pid=0");
			DataTable bVatDT=FTD.DB.GetDTFromDB("select * from vat where pid_bazy="+PIDBazy+" order by id");

			DataRow[] rows = bVatDT.Select("symbol='ZW'");           
            if (rows.Length == 0 && Gen != "II")
            {
                if (showMessage) MessageBox.Show("W bazie nie ma stawki VAT-ZW (Symbol VAT = ZW). \nUzupełnij brakującą stawkę(i) i powtórz opercję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else Ecr.write2Log("W bazie nie ma stawki VAT-ZW (Symbol VAT = ZW).", PIDKasy);
                return false;
            }
            else
                if (rows.Length > 1)
                {
                    if (showMessage) MessageBox.Show("Może być tylko jedna stawka VAT-ZW (Symbol VAT = ZW). \nUsuń niepotrzebną stawkę i powtórz opercję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else Ecr.write2Log("Może być tylko jedna stawka VAT-ZW (Symbol VAT = ZW).", PIDKasy);
                    return false;
                }
            
			// Read Vat from table VAT at Fiscal Printer to iVatDT
			if (Unit("opodatek", PIDKasy, true, false, iVatDT)==false)
			    return false;

			// Check
			for (int i = 0; i < bVatDT.Rows.Count; i++)
			{
				// check if '%' in table VAT are the same
				int PIDVAT = (int)bVatDT.Rows[i]["id"];
				// The letter in the messages is 64 + id as a character: id 1 shows as 'A', id 4 as
				// 'D'.
				DataRow[] rows1 = iVatDT.Select("id=" + PIDVAT);
				if (rows1.Length == 0)
				{
                    if (showMessage) MessageBox.Show("Na kasie: " + GetNameEcr(PIDKasy) + " nie ma stawki VAT: " + PIDVAT + " - " + (char)(64 + PIDVAT) + " = " + bVatDT.Rows[i]["symbol"] + ". \nUzupełnij brakującą stawkę(i) i powtórz opercję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else Ecr.write2Log("Na kasie: " + GetNameEcr(PIDKasy) + " nie ma stawki VAT: " + PIDVAT + " - " + (char)(64 + PIDVAT) + " = " + bVatDT.Rows[i]["symbol"], PIDKasy);
					return false;
				}

                if (bVatDT.Rows[i]["symbol"].ToString().Trim() == "ZW" && rows1[0]["symbol"].ToString() != "ZW")
                {
                    if (showMessage) MessageBox.Show("Na kasie: " + GetNameEcr(PIDKasy) + " nie ma stawki VAT-ZW pod : " + PIDVAT + " - " + (char)(64 + PIDVAT) + "! Popraw stawkę ZW i powtórz opercję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else Ecr.write2Log("Na kasie: " + GetNameEcr(PIDKasy) + " nie ma stawki VAT-ZW pod : " + PIDVAT + " - " + (char)(64 + PIDVAT), PIDKasy);
                    return false;
                }

				if ((decimal)bVatDT.Rows[i]["vat"] != (decimal)rows1[0]["vat"])
				{
					if (showMessage) MessageBox.Show("W słowniku VAT kasy " + GetNameEcr(PIDKasy) + " stawka " + (char)(64 + PIDVAT) + " ("+PIDVAT+")  = " + iVatDT.Rows[i]["vat"] + "%. " +
						"\nW słowniku VAT bazy towarowej stawka ("+PIDVAT+") = " + bVatDT.Rows[i]["vat"] + "%. " +
						"\nNależy usunąć niezgodność stawek.",
						"Niezgodność stawek VAT",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    else Ecr.write2Log("W słowniku VAT kasy " + GetNameEcr(PIDKasy) + " stawka " + (char)(64 + PIDVAT) + " (" + PIDVAT + ")  = " + iVatDT.Rows[i]["vat"] + "%. " +
						"\nW słowniku VAT bazy towarowej stawka (" + PIDVAT + ") = " + bVatDT.Rows[i]["vat"] + "%. " +
						"\nNależy usunąć niezgodność stawek.", PIDKasy);

					return false;
				}
			}
			return true;
        }
		/// <summary>
		/// Checks that two bases agree on VAT: each may hold at most one ZW rate, base 2 needs one
		/// if base 1 has one, and every rate of base 1 must exist in base 2 under the same id, with
		/// ZW kept and an equal rate. Extra rates in base 2 are allowed. Every failure shows a
		/// dialog and returns false.
		/// </summary>
		public bool VATOkDB(int PIDBazy1, int PIDBazy2)
		{
            DataTable bVatDT1=FTD.DB.GetDTFromDB("select * from vat where pid_bazy="+PIDBazy1+" order by id");
            DataTable bVatDT2=FTD.DB.GetDTFromDB("select * from vat where pid_bazy="+PIDBazy2+" order by id");
			
			DataRow BazaDR1=FTD.SqlDB.LinkToDBToDR("select * from bazy where pid="+PIDBazy1);
			DataRow BazaDR2=FTD.SqlDB.LinkToDBToDR("select * from bazy where pid="+PIDBazy2);
			if (BazaDR1 == null || BazaDR2 == null)
			{
				MessageBox.Show("Brak bazy towarowej.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			    return false;
			}
			DataRow[] rows1 = bVatDT1.Select("symbol='ZW'");           
            DataRow[] rows2 = bVatDT2.Select("symbol='ZW'");           
            if (rows1.Length > 0 && rows2.Length == 0)
            {
                MessageBox.Show("W bazie docelowej: " + BazaDR2["nazwa"] + " nie ma stawki VAT-ZW (Symbol VAT = ZW). \nUzupełnij brakującą stawkę(i) i powtórz opercję.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (rows1.Length > 1 || rows2.Length > 1)
					{
						MessageBox.Show("Może być tylko jedna stawka VAT-ZW w bazie: " + BazaDR1["nazwa"] + ", lub(i) w bazie: " + BazaDR2["nazwa"] + " (Symbol VAT = ZW). \nUsuń niepotrzebną stawkę i powtórz opercję.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return false;
					}
            
			// Check
			for (int i = 0; i < bVatDT1.Rows.Count; i++)
			{
				// check if '%' in table VAT are the same
				int PIDVAT = (int)bVatDT1.Rows[i]["id"];
				DataRow[] rows = bVatDT2.Select("id=" + PIDVAT);
				if (rows.Length == 0)
				{
				    MessageBox.Show("W bazie docelowej: " + BazaDR2["nazwa"] + " nie ma stawki VAT: " + PIDVAT + " = " + bVatDT1.Rows[i]["symbol"] + ". \nUzupełnij brakującą stawkę(i) i powtórz opercję.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}

                if (bVatDT1.Rows[i]["symbol"].ToString().Trim() == "ZW" && rows[0]["symbol"].ToString().Trim() != "ZW")
                {
                    MessageBox.Show("W bazie docelowej: "+BazaDR2["nazwa"]+" nie ma stawki VAT-ZW pod ID: " + PIDVAT + "! Popraw stawkę ZW i powtórz opercję.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

				if ((decimal)bVatDT1.Rows[i]["vat"] != (decimal)rows[0]["vat"])
				{
					MessageBox.Show("W bazie źródłowej: "+BazaDR1["nazwa"]+" stawka VAT: " + PIDVAT  + " = " + bVatDT1.Rows[i]["vat"] + "% jest inna niż w bazie docelowej: " + BazaDR2["nazwa"] + "\nNależy ujednolicić słowniki stawek VAT w obu bazach!","Niezgodność stawek VAT",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Sends a new register number with "znrkasy", passing pid 0 and the connection values from
		/// NewEcr's nr_com, boud, nr_kasy and model columns instead of a kasy lookup. The kasy row
		/// itself is not updated here.
		/// </summary>
		public bool SetNoEcr(int NewNoEcr, DataRow NewEcr)
        {
			EcrStruct ES = new EcrStruct();
			DataTable DT=ES.CreateTable("nrkasy");
			DataRow DR=DT.NewRow();
			DR["nr_kasy"]=NewNoEcr;
			DT.Rows.Add(DR);
            GridSuport FTD = new GridSuport();
            Ecr E = new MiniMag.Ecr(FTD);
            string Err;
            int ErrNr;
			E.RunDriver(DT, "znrkasy", 'Z', 0, out Err, out ErrNr, (int)NewEcr["nr_com"], (int)NewEcr["boud"], (int)NewEcr["nr_kasy"], true, NewEcr["model"].ToString());
			if (ErrNr != 0) MessageBox.Show("Zmiana numeru kasy nie powiodła się. \nWykonaj ponownie operację.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return ErrNr==0;
		}
		/// <summary>
		/// False whenever nr_fiskalny starts with CCA; otherwise true for models containing "mini"
		/// or named "telnelix k10". A number shorter than three characters throws.
		/// </summary>
		public bool IfMini(int PIDKasy)
		{
			DataRow DR=GetEcr(PIDKasy);
			if (DR["nr_fiskalny"].ToString().Trim().Substring(0, 3) == "CCA") return false;
			return DR["model"].ToString().ToLower().Contains("mini") || DR["model"].ToString().ToLower() == "telnelix k10";
		}
        /// <summary>
        /// With a false nieRob the Yes/No dialog is used and no Cancel is offered; the flag's
        /// outgoing value is dropped.
        /// </summary>
        private bool PrintFiskalRaport(int PIDKasy, bool dobowy, Ecr E, bool showMessage, int errEcr)
        {
            bool nieRob= false;
            return PrintFiskalRaport(PIDKasy, dobowy, E, showMessage, errEcr, ref nieRob);
        }
        /// <summary>
        /// Prints a report on the register and waits for it. dobowy chooses the daily report
        /// ("drukrapd") over the new/deleted products report ("drukrap"). Models for which
        /// KasaDrukujeRaport is true, and eco models from ver 2, are driven by the program; others
        /// get instructions and a closing question. nieRob coming in true changes the wording and
        /// adds Cancel; going out it is true only after Cancel. Returns true when the report
        /// printed or the user confirmed it.
        /// </summary>
        private bool PrintFiskalRaport(int PIDKasy, bool dobowy, Ecr E, bool showMessage, int errEcr, ref bool nieRob)
        {
            bool tempNieRob = nieRob;
            nieRob = false;
            DataRow EcrDR = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);
            string Emecr1 = EcrDR["model"].ToString().ToLower();
            DataTable DT=null;
            if (KasaDrukujeRaport(Emecr1) || (Emecr1.IndexOf("eco") != -1 && Convert.ToInt32(EcrDR["ver"]) >= 2))
            {
                // On eco from ver 2, an incoming errEcr of 224 forces the daily report.
                if (Emecr1.IndexOf("eco") != -1 && Convert.ToInt32(EcrDR["ver"]) >= 2 && errEcr==224)
                {
                    dobowy=true;
                }

                // Each pass asks first (with showMessage), starts the print and reads the status
                // from the first cell. Statuses 1 to 4 ask whether to retry and loop on Yes;
                // silently they are logged and end with false. An empty result ends with false,
                // and any other status repeats the pass.
                while (true)
                {
                    string err;
                    int errNr;
                    string txt;
                    if (!dobowy)
                    {
                        txt = "Program wydrukuje raport nowych/skasowanych towarów " + GetNameEcr(EcrDR) + ". \n" +
                                        "Aby to umożliwić należy ustawić kasę w tryb sprzedaży i zamknąć otwarty paragon. \n" +
                                        "Czy drukować raport na kasie?";
                    }
                    else
                    {
                        if (tempNieRob)
                        {
                            txt = "Zmiany które zostały wprowadzone wymagają wykonania raportu dobowego na kasie: " + GetNameEcr(EcrDR) + "." 
                                + "\n\nJeśli wybierzesz TAK, raport ten zostanie wykonany i wszystkie zmiany zostaną wysłane na kasę."
                                + "\n\nJeśłi wybierzesz NIE, na kasę zostaną wysłane zmiany cen, oraz nowe towary. W tym przypadku, pozostałe zmiany takie jak usuwanie, zmiana nazwy, zmiana VAT wykonaj po raporcie dobowym";
                        }
                        else
                        {
                            txt = "Program wydrukuje raport dobowy fiskalny na kasie " + GetNameEcr(EcrDR) + ".\n\n" +
                                        "Aby to umożliwić należy ustawić kasę w tryb sprzedaży i zamknąć otwarty paragon.\n" +
                                        "Czy drukować raport na kasie?";
                        }
                    }
                    DialogResult result;
                    if (showMessage)
                    {
                        if (tempNieRob)
                            result = MessageBox.Show(txt, Properties.Resources.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        else
                            result = MessageBox.Show(txt, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == DialogResult.No)
                        {
                            if (dobowy)
                            {
                                MessageBox.Show("Wykonaj raport dobowy na kasie: " + GetNameEcr(EcrDR), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("Wydrukuj raport skasowanych towarów (naciśnij klawisz <WYJDŹ> na kasie) \nlub wydrukuj raport dobowy fiskalny na kasie: " + GetNameEcr(EcrDR) + ". Po wykonaniu raportu kliknij przycisk OK.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            
                            return false;
                        }
                        // Cancel only exists when nieRob came in true; it hands nieRob = true back
                        // to IfErr.
                        if (result == DialogResult.Cancel)
                        {
                            nieRob = true;
                            return false;
                        }
                    }

                    DT = null;
                    if (dobowy)
                    {
                        DT = E.RunDriver(DT, "drukrapd", 'O', PIDKasy, out err, out errNr, showMessage);
                    }
                    else
                    {
                        DT = E.RunDriver(DT, "drukrap", 'O', PIDKasy, out err, out errNr, showMessage);
                    }
                    if (errNr > 0)
                    {
                        if (errNr != 20 && errNr != 21 && showMessage)
                            MessageBox.Show("Błąd na kasie: " + GetNameEcr(EcrDR) + ": " + errNr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    if (DT.Rows.Count != 0)
                    {
                        if ((int)DT.Rows[0][0] == 1)
                        {
                            if (showMessage)
                            {
                                if (MessageBox.Show("Rozpoczęty paragon na kasie: " + GetNameEcr(EcrDR) + ", wydruk nie powiódł się. \nKasa nie może mieć otwartego paragonu i musi być ustawiona w trybie sprzedaży w menu. \nCzy chcesz powtórzyć wydruk?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    if (dobowy)
                                    {
                                        MessageBox.Show("Wykonaj raport dobowy fiskalny później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Wykonaj raport skasowanych towarów później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                Ecr.write2Log("Rozpoczęty paragon na kasie: " + GetNameEcr(EcrDR) + ", wydruk raportu nie powiódł się.", PIDKasy);
                                return false;
                            }
                        }
                        if ((int)DT.Rows[0][0] == 2)
                        {
                            if (showMessage)
                            {
                                if (MessageBox.Show("Brak papieru na kasie: " + GetNameEcr(EcrDR) + ", wydruk nie powiódł się. \nKasa nie może mieć otwartego paragonu i musi być ustawiona w trybie sprzedaży w menu. \nCzy chcesz powtórzyć wydruk?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    if (dobowy)
                                    {
                                        MessageBox.Show("Wykonaj raport dobowy fiskalny później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Wykonaj raport skasowanych towarów później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                Ecr.write2Log("Brak papieru na kasie: " + GetNameEcr(EcrDR) + ", wydruk raportu nie powiódł się.", PIDKasy);
                                return false;
                            }
                        }
                        if ((int)DT.Rows[0][0] == 3)
                        {
                            if (showMessage)
                            {
                                if (MessageBox.Show("Kasa: " + GetNameEcr(EcrDR) + " zajęta jest innym wydrukiem. \nCzy powtórzyć wydruk ?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    if (dobowy)
                                    {
                                        MessageBox.Show("Wykonaj raport dobowy fiskalny później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Wykonaj raport skasowanych towarów później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                Ecr.write2Log("Kasa: " + GetNameEcr(EcrDR) + "zajęta jest innym wydrukiem, wydruk raportu nie powiódł się.", PIDKasy);
                                return false;
                            }
                        }
                        if ((int)DT.Rows[0][0] == 4)
                        {
                            if (showMessage)
                            {
                                if (MessageBox.Show("Wydruk się nie powiódł dlatego, że kasa: " + GetNameEcr(EcrDR) + " ma otwarty paragon \nlub nie jest ustawiona w tryb sprzedaży.  \nCzy powtórzyć wydruk raportu?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    if (dobowy)
                                    {
                                        MessageBox.Show("Wykonaj raport dobowy fiskalny później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Wykonaj raport skasowanych towarów później i powtórz operację!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    return false;
                                }

                            }
                            else
                            {
                                Ecr.write2Log("Kasa: " + GetNameEcr(EcrDR) + "nie jest w trybie sprzedaży, wydruk raportu nie powiódł się.", PIDKasy);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (showMessage)
                            MessageBox.Show("Błąd krytyczny, kasa: " + GetNameEcr(EcrDR) + " nie zwróciła pliku wyjściowego sterownika. \nPowtórz operację.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else Ecr.write2Log("Błąd krytyczny, kasa: " + GetNameEcr(EcrDR) + " nie zwróciła pliku wyjściowego sterownika", PIDKasy);
                        return false;
                    }

                    // Status 0: poll "ostatus" until the print-busy flag clears. The delay grows
                    // with each pass: 2 s before the first pass, then 7 s, 12 s after pass 2 and
                    // 17 s after pass 4. A "telnelix k10" waits another 3 s each pass.
                    if ((int)DT.Rows[0][0] == 0)
                    {
                        // The message offers F12 to stop; BreakFiskalRaport is cleared before
                        // polling so an earlier press does not end the wait. A break returns true
                        // just like a finished print.
                        MainForm.MForm.BreakFiskalRaport = false;
                        int Count = 0;
                        T.SetMessage("Czekam na koniec wydruku <F12> - przerwij ...", true);
                        DT=null;
						Thread.Sleep(2000);
                        while (true)
                        {
                            if (Count > 0)
								Thread.Sleep(7000);
                            if (Count > 2)
								Thread.Sleep(5000);
                            if (Count > 4)
								Thread.Sleep(5000);
    						if (EcrDR["model"].ToString().ToLower() == "telnelix k10") Thread.Sleep(3000);
                            DT = E.RunDriver(DT, "ostatus", 'O', PIDKasy, out err, out errNr, showMessage);
                            if (errNr > 0)
                            {
                                if (errNr != 20 && errNr != 21 && showMessage)
                                    MessageBox.Show("Błąd na kasie: " + GetNameEcr(EcrDR) + ": " + errNr + " - " + err,Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            // DoEvents lets the form process input between polls, so
                            // BreakFiskalRaport can change while this loop runs.
                            Application.DoEvents();
                            if (MainForm.MForm.BreakFiskalRaport)
                            {
                                if (showMessage) MessageBox.Show("Przerwane przez użytkownika!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;
                            }
							// The busy flag is in column 1 of row 16 of the status table, or row
							// 33 on a "telnelix k10". The loop ends when that value is 0.
							int textNr = 16;
							if (EcrDR["model"].ToString().ToLower() == "telnelix k10") textNr = 33;
                            if ((int)DT.Rows[textNr][1] == 0)
                            {
                                break;
                            }
                            Count++;
                        }
                        return true;
                    }
                }
            }
            // Manual path for models the program does not drive: the instruction dialogs depend on
            // showMessage, but the closing question is always shown and its No returns false.
            if (dobowy)
            {
                 if (showMessage) MessageBox.Show("Wykonaj raport dobowy na kasie: " + GetNameEcr(EcrDR), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
                if (showMessage) MessageBox.Show("Wydrukuj raport nowych/skasowanych towarów (naciśnij klawisz <WYJDŹ> na kasie) \nlub wykonaj raport dobowy fiskalny na kasie: " + GetNameEcr(EcrDR), Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
            if (MessageBox.Show("Czy wydrukowałeś raport?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes units and then groups to each register on the base, or only to PIDKasy when it is
        /// above 0, then resets zm_slownikow for the base whatever the outcome. Groups are skipped
        /// with a dialog when the base's highest group id exceeds the register's max_grupy.
        /// </summary>
        public void SendUnit(int PIDBazy, int PIDKasy)
        {
            if (PIDBazy == 0)
                FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + PIDKasy, ref PIDBazy);
            if (PIDBazy == 0)
            {
            MessageBox.Show("Kasa nie jest przypisana do żadnej bazy towarowej! \nInicjalizacja słowników jest niemożliwa!",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DataTable ecrDT = FTD.DB.GetDTFromDB("select * from kasy where pid_bazy="+PIDBazy);
            DataTable grupyDT = FTD.DB.GetDTFromDB("select * from grupy where pid_bazy="+PIDBazy);
			// Stays 0 when the lookup throws; with no group id above 0 the index is -1 and the
			// exception is caught.
			int MaxPIDGrupy = 0;
			try
			{
				MaxPIDGrupy = (int)grupyDT.Rows[grupyDT.Select("id>0","id").Length-1]["id"];
			}
			catch { }
            for (int d = 0; d < ecrDT.Rows.Count; d++)
            {
                if (PIDKasy > 0 && PIDKasy != (int)ecrDT.Rows[d]["pid"]) continue;
                bool OkUnit = Unit("zjednost", (int)ecrDT.Rows[d]["pid"], false, true, null);
                if (MaxPIDGrupy > (int)ecrDT.Rows[d]["max_grupy"])
                        MessageBox.Show("Dla kasy nr: "+ecrDT.Rows[d]["nr_kasy"]+" maksymalna wartość ID grupy wynosi: "+ecrDT.Rows[d]["max_grupy"]+", \nw tej bazie towarowej znajduje się ID: "+MaxPIDGrupy+".\nInicjalizacja grup jest niemożliwa!",
						Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				else if (OkUnit) Unit("zgrupa", (int)ecrDT.Rows[d]["pid"], false, true, null);
            }
			try
			{
				string updateCmd = "UPDATE bazy set zm_slownikow = 0 WHERE (pid ="+PIDBazy+")";
				FTD.DB.SQLCmd(updateCmd);
			}
			catch {};
        }
        /// <summary>
        /// Checks the base against the register's limits in order: at least one live product,
        /// highest PLU within max_towarow, highest group id in products and in grupy within
        /// max_grupy, longest name within max_litery, then multi-barcode count and length.
        /// duplicateAllowed false adds unique-name (generation II) and unique-EAN checks. Each
        /// failure shows a dialog and returns false.
        /// </summary>
        private bool IsMaxParamOk(int PIDKasy, int PIDBazy, int NoEcr, bool duplicateAllowed)
        {
            DataRow EcrRow = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);

            // A null max(plu) is read as a base with no live products.
            object templn = FTD.SqlDB.LinkToDB("select max(plu) from produkty where skasowany='false' and pid_bazy=" + PIDBazy);
            if (templn == null)
            {
                MessageBox.Show("Nie ma żadnych zdefiniowanych towarów w bazie towarowej.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if ((int)EcrRow["max_towarow"] < (int)templn)
            {
                MessageBox.Show("W bazie towarowej maksymalna wartość PLU wynosi " + templn + ", \n" +
                                "dla tego modelu kasy maksymalna wartość PLU wynosi " + EcrRow["max_towarow"] + ". \n" +
                                "Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            object tempPID = FTD.SqlDB.LinkToDB("select max(id_grupy) from produkty where skasowany='false' and pid_bazy=" + PIDBazy);
            if (tempPID != null)
                if ((int)EcrRow["max_grupy"] < (int)tempPID)
                {
                    MessageBox.Show("W bazie towarowej jest numer grupy towarowej: " + tempPID + ",\n na tym modelu kasy maksymalny numer grupy towarowej wynosi " + EcrRow["max_grupy"] + ". \n" +
                                    "Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            int tempInt = 0;
            FTD.SqlDB.LinkToDB("select max(id) from grupy where pid_bazy=" + PIDBazy, ref tempInt);
            if (tempInt > (int)EcrRow["max_grupy"])
            {
                MessageBox.Show("Dla tego modelu kasy maksymalna wartość ID grupy wynosi: " + EcrRow["max_grupy"] + ", \n" +
                                "w bazie grup towarowych znajduje się ID: " + tempInt + ".\n" +
                                "Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            tempInt = 0;
            FTD.SqlDB.LinkToDB("select max(len(nazwa)) from produkty where skasowany='false' and pid_bazy=" + PIDBazy, ref tempInt);
            if (tempInt > (int)EcrRow["max_litery"])
            {
                MessageBox.Show("Dla tego modelu kasy maksymalna ilość znaków w nazwie towaru wynosi: " + EcrRow["max_litery"] + ", \n" +
                                "w bazie jest towar ktory ma " + tempInt + " znaków.\n" +
                                "Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Too many multi-barcodes fail only when the register supports them (max_poz_wielokod
            // above 0); with 0 the user is warned they will be skipped, and MultiBarcode does skip
            // such registers.
            templn = FTD.SqlDB.LinkToDB("select count(pid) from wielokody where pid_bazy=" + PIDBazy);
            if (templn != null && (int)templn > (int)EcrRow["max_poz_wielokod"])
            {
                if ((int)EcrRow["max_poz_wielokod"] > 0)
                {
                    MessageBox.Show("Dla tego modelu kasy maksymalna ilość wielokodów wynosi: " + EcrRow["max_poz_wielokod"] + ", \n" +
                                    "w bazie jest ich: " + templn+"\n"+
									"Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                MessageBox.Show("Nie ma obsługi wielokodów na kasie: " + GetNameEcr(PIDKasy) + "\nInicjalizacja wielokodów zostanie więc pominięta.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Same rule for code length against max_cyfr_wielokod; the skip warning is shown only
            // when the register supports multi-barcodes at all.
            templn = FTD.SqlDB.LinkToDB("select max(len(ean)) from wielokody where pid_bazy=" + PIDBazy);
            if (templn != null && (int)templn > (int)EcrRow["max_cyfr_wielokod"])
            {
                if ((int)EcrRow["max_cyfr_wielokod"] > 0)
                {
                    MessageBox.Show("Dla tego modelu kasy maksymalna ilość cyfr w wielokodach wynosi: " + EcrRow["max_cyfr_wielokod"] + ", \n" +
                                    "w bazie jest ich: " + templn + ".\n" +
									"Inicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
				if ((int)EcrRow["max_poz_wielokod"] > 0)
                MessageBox.Show("Nie ma obsługi wielokodów o długości 18 - cyfr na kasie: " + GetNameEcr(PIDKasy) + "\nInicjalizacja wielokodów zostanie więc pominięta.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            if (!duplicateAllowed)
            {
                DataTable DT = FTD.DB.GetDTFromDB("select nazwa,ean,plu from produkty where skasowany='false' and pid_bazy="+PIDBazy);
				for (int i=0;i<DT.Rows.Count;i++)
				{
				if (EcrRow["gen"].ToString().Trim() == "II")
				if (DT.Select("nazwa='" + DT.Rows[i]["nazwa"].ToString().Replace("'", "''") + "'").Length > 1)
				{
				    MessageBox.Show("Dla kas II-gen. nazwa musi być unikalna. Powtórzona nazwa: "+DT.Rows[i]["nazwa"]+" (PLU = "+DT.Rows[i]["plu"]+"), \nInicjalizacja na kasie: "+GetNameEcr(PIDKasy)+" jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					    return false;
				}
				// Each product's EAN is counted across the whole table; a count above 1 stops the
				// check at the first duplicate found and names its PLU.
				if (DT.Select("ean<> '' and ean <> '0000000000000' and ean='"+DT.Rows[i]["ean"]+"'").Length > 1)
				{
				    if (DT.Rows[i]["ean"].ToString().Trim()=="") continue;
				    MessageBox.Show("Powtórzony kod EAN: " + DT.Rows[i]["ean"] + " (PLU = " + DT.Rows[i]["plu"] + "), \nInicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				}
				// Multi-barcode EANs are checked for duplicates only when the register supports
				// them; blank ones are skipped.
				if ((int)EcrRow["max_poz_wielokod"] > 0)
				{
                    DT = FTD.DB.GetDTFromDB("select ean,plu from wielokody where pid_bazy=" + PIDBazy);
				    for (int i=0;i<DT.Rows.Count;i++)
				    if (DT.Select("ean='" + DT.Rows[i]["ean"] + "'").Length > 1)
				    {
				        if (DT.Rows[i]["ean"].ToString().Trim()=="") continue;
				        MessageBox.Show("Powtórzony kod EAN w bazie wielokodów: " + DT.Rows[i]["ean"] + " (dla PLU = " + DT.Rows[i]["plu"] + "), \nInicjalizacja na kasie: " + GetNameEcr(PIDKasy) + " jest niemożliwa.",Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					    return false;
				    }
				}
            }
            return true;
        }
        /// <summary>
        /// Reads the kasy row and formats it with the overload below.
        /// </summary>
        public string GetNameEcr(int PIDKasy)
        {
            DataRow EcrRow = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid=" + PIDKasy);
            return GetNameEcr(EcrRow);
        }
        /// <summary>
        /// Display name "nazwa [nr_kasy]", or the number alone when nazwa is blank; example:
        /// "Front" and 3 give "Front [3]".
        /// </summary>
        public string GetNameEcr(DataRow DR)
        {
            if (DR["nazwa"].ToString().Trim() != "")
			{
				return DR["nazwa"].ToString().Trim()+" ["+DR["nr_kasy"]+"]";
            }
            else
			{
				return DR["nr_kasy"].ToString().Trim();
			}
        }
		/// <summary>
		/// Builds Driver_store_nr_kasy, the store being sklepy.id for the register's pid_sklepu,
		/// plus "_" and the character unless it is ' '. Example: "opsprzed", store 2 and register 5
		/// give "opsprzed_2_5". Callers in this class always pass ' '.
		/// </summary>
		public string MakeSalesFileName(string Driver, int PIDKasy, char Ospopmax)
		{
			DataRow NoEcrDR=GetEcr(PIDKasy);
			
			int NoSklepu = (int)FTD.SqlDB.LinkToDB("select id from sklepy where pid=" + NoEcrDR["pid_sklepu"]);
			
		    string WriteFileName = Driver+"_"+NoSklepu+"_"+NoEcrDR["nr_kasy"];
		    if (Ospopmax != ' ')
		    	WriteFileName = WriteFileName + "_" + Ospopmax;
		    
		    return WriteFileName;
		}
		/// <summary>
		/// Multi-barcode operations for a register, or for a base when PIDBazy is above 0. A
		/// register with max_poz_wielokod 0 skips everything and returns true. A driver error shows
		/// a dialog unless it is 20 or 21 and returns false.
		/// </summary>
		public bool MultiBarcode(HandleEcr.MultiBarcodeOper WhatDo, int PIDKasy, int PIDBazy, Ecr E, DataTable DT)
		{
			DataRow EcrRow=null;
			// Get new numeric ecr
			if (PIDKasy > 0)
			{
				EcrRow = FTD.SqlDB.LinkToDBToDR("select * from kasy where pid="+PIDKasy);
				if ((int)EcrRow["max_poz_wielokod"] == 0)
					return true;
			}
        	int localPIDBazy = 0;
			if (PIDBazy <= 0)
				localPIDBazy=(int)EcrRow["pid_bazy"];
			else
				localPIDBazy=PIDBazy;

			DataTable BDT=null;
			switch (WhatDo)
			{
				// PIDBazy 0 reads from the register with "odbarkod"; a positive PIDBazy imports
				// the caller's DT instead.
				case HandleEcr.MultiBarcodeOper.ReadAll:
				{
					if (PIDBazy == 0)
					{
						T.SetMessage("Odczyt towarów z kasy: " + GetNameEcr(PIDKasy) + " ...");
						string err;
						int errEcr;
						BDT = E.RunDriver(BDT, "odbarkod", 'O', PIDKasy, out err, out errEcr, true);
						if (errEcr > 0)
						{
							if (errEcr != 20 && errEcr != 21)
								MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,
									Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							T.EndMessage();
							return false;
						}
					}
					if (PIDBazy > 0)
						BDT = DT;
					
					DataTable DTprod = FTD.DB.GetDTFromDB("select plu,pid,ean from produkty where pid_bazy=" + localPIDBazy);
					if (DTprod.Rows.Count == 0)
					{
						MessageBox.Show("Nie ma żadnych towarów w bazie! Import wielokodów nie możliwy!", Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						T.EndMessage();
						return false;
					}
					// An empty source returns before wielokody is cleared, so the base keeps its
					// existing codes.
					if (BDT == null || BDT.Rows.Count == 0) return true;
					// Pairs products and codes by PLU, keeping the code's PLU and EAN and the
					// product's pid. Example: a product with PLU 10 and pid 100 and codes for PLUs
					// 10 and 11 store only the PLU 10 code, linked to pid 100. The query is
					// deferred, so the Count below runs the pairing again.
					var rows = DTprod.AsEnumerable().SelectMany(p1 => BDT.AsEnumerable(), (p1, p2) => new { p1, p2 })
						.Where(a => a.p1.Field<int>("plu") == a.p2.Field<int>("plu"))
						.Select(a => new { plu = a.p2.Field<int>("plu"), ean = a.p2.Field<string>("ean"), pid_towaru = a.p1.Field<int>("pid") });

					// All codes of the base are replaced; quotes in an EAN are doubled for the SQL
					// literal.
					FTD.SqlDB.LinkToDB("delete from wielokody where pid_bazy=" + localPIDBazy);
					foreach (var r in rows)
						FTD.DB.SQLCmd("insert into wielokody (plu,ean,pid_towaru,pid_bazy) values(" + r.plu + ",'" + (r.ean ?? "").Replace("'", "''") + "'," + r.pid_towaru + "," + localPIDBazy + ")", null, SqlDB.ValidateKey.None);
					if (PIDBazy > 0)
					{
						if (rows.Count(p => p.plu > 0) == 0)
						{
							if (PIDBazy > 0)
								MessageBox.Show("Żaden wielokod nie został zaimportowany z pliku TXT (lub bazy), ponieważ nie ma ani jednego produktu związanego z nimi.", Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							if (PIDBazy == 0)
								MessageBox.Show("Żaden wielokod nie został odczytany z kasy, ponieważ nie ma ani jednego produktu związanego z nimi.", Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					return true;
				}
				case HandleEcr.MultiBarcodeOper.DeleteAll:
				{
					T.SetMessage("Usuń wszystkie wielokody z kasy : " + GetNameEcr(PIDKasy) + " ...");
					string err;
					int errEcr;
					E.RunDriver(BDT, "kdbarmax", 'Z', PIDKasy, out err, out errEcr, true);
					if (errEcr > 0)
					{
						if (errEcr != 20 && errEcr != 21)
							MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,
								Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						T.EndMessage();
						return false;
					}
					return true;
				}
				case HandleEcr.MultiBarcodeOper.WriteAll:
				{
					
					T.SetMessage("Zapisz wszystkie wielokody do kasy: " + GetNameEcr(PIDKasy) + " ...");
						BDT = FTD.DB.GetDTFromDB("SELECT wielokody.plu, wielokody.ean FROM produkty CROSS JOIN wielokody where produkty.pid=wielokody.pid_towaru and skasowany='false' and produkty.pid_bazy="+EcrRow["pid_bazy"]);
					if (BDT.Rows.Count == 0) return true;
					string err;
					int errEcr;
					E.RunDriver(BDT, "zdbarkod", 'Z', PIDKasy, out err, out errEcr, true);
					if (errEcr > 0)
					{
						if (errEcr != 20 && errEcr != 21)
							MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,
								Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						T.EndMessage();
						return false;
					}
					return true;
				}
				// DeleteSelected removes codes of queued D PLUs, ClearBeforeWrite those of queued
				// M and N PLUs so WriteSelected can rewrite them. With nothing queued the driver
				// is not called and the result is true.
				case HandleEcr.MultiBarcodeOper.DeleteSelected:
				case HandleEcr.MultiBarcodeOper.ClearBeforeWrite:
				{
					T.SetMessage("Kasuj wielokody na kasie: " + GetNameEcr(PIDKasy) + " ...");
					if (WhatDo==HandleEcr.MultiBarcodeOper.DeleteSelected)
					{
						BDT = FTD.DB.GetDTFromDB("select plu from aktualizacje where attr='D' and pid_kasy=" + EcrRow["pid"]);
					}
					else
					{
						BDT = FTD.DB.GetDTFromDB("select plu from aktualizacje where (attr='M' or attr='N') and pid_kasy="+EcrRow["pid"]);
					}
					int errEcr=0;
					string err="";
					if (BDT.Rows.Count > 0) E.RunDriver(BDT, "ktbarkod", 'Z', PIDKasy, out err, out errEcr, true);
					if (errEcr > 0)
					{
						if (errEcr != 20 && errEcr != 21)
							MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,
								Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						T.EndMessage();
						return false;
					}
					return true;
				}
				case HandleEcr.MultiBarcodeOper.WriteSelected:
				{
					T.SetMessage("Wyślij wielokody na kasę: " + GetNameEcr(PIDKasy) + " ...");
					BDT = FTD.DB.GetDTFromDB("select wielokody.plu,wielokody.ean,1 AS zapisz_zera from aktualizacje,wielokody where aktualizacje.pid_towaru=wielokody.pid_towaru and (attr='M' or attr='N') and aktualizacje.pid_kasy=" + EcrRow["pid"]);
					int errEcr=0;
					string err="";
					if (BDT.Rows.Count > 0) E.RunDriver(BDT, "zdbarkod", 'Z', PIDKasy, out err, out errEcr, true);
					if (errEcr > 0)
					{
						if (errEcr != 20 && errEcr != 21)
							MessageBox.Show("Błąd na kasie: " + GetNameEcr(PIDKasy) + ": " + errEcr + " - " + err,
								Properties.Resources.Title + " - wielokody", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						T.EndMessage();
						return false;
					}
					return true;
				}
			}
  			// Reached only for a value outside the six enum names.
  			return false;
		}
		/// <summary>
		/// True for models whose lower-cased name contains "max", "mini e", "online" or "sklep", or
		/// equals telnelix k10 or telnelix sigma, and for names containing "jota e" as given. For
		/// these models PrintFiskalRaport drives the report itself and failed scale-number steps
		/// are tolerated.
		/// </summary>
		private bool KasaDrukujeRaport(string Ecr)
		{
			if (Ecr.Trim().ToLower().IndexOf("max") >= 0
			|| Ecr.ToLower().IndexOf("mini e") >= 0
			|| Ecr.Contains("jota e")
			|| Ecr.ToLower() == "telnelix k10"
			|| Ecr.ToLower() == "telnelix sigma"
            || Ecr.ToLower().Contains("online")
            || Ecr.ToLower().Contains("sklep"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Asks the register to back up into the SD_backup folder under the current directory,
		/// sending "x000034x" with tryb 0 and that path in a one-row table. The folder is created
		/// first when missing; the relative name resolves against the same current directory.
		/// </summary>
		public void SDBackUp(int pid_kasy)
		{
		    string err;
		    int errNr;

			if (OkFiscalNoEcr(pid_kasy, true) == false) return;
        
			int NoEcr = 0;
			FTD.SqlDB.LinkToDB("select nr_kasy from kasy where pid=" + pid_kasy, ref NoEcr);
            System.Threading.Thread.Sleep(500);
            Ecr E = new MiniMag.Ecr(FTD);
            err = "";
            errNr = 0;

			EcrStruct ES1=new EcrStruct();
            DataTable mTable1 = ES1.CreateTable("x000034x");
            DataRow mRow1 = mTable1.NewRow();
            mRow1["path"]=Path.Combine(System.IO.Directory.GetCurrentDirectory(), "SD_backup");
            mRow1["tryb"] = 0;
            mTable1.Rows.Add(mRow1);
			if (!System.IO.Directory.Exists(mRow1["path"].ToString()))
			{
			    System.IO.Directory.CreateDirectory("SD_backup");
			}
			E.RunDriver(mTable1, "x000034x", 'Z', pid_kasy, out err, out errNr, true);
		    if (errNr > 0)
		    {
		        if (errNr != 20 && errNr != 21)
		            MessageBox.Show("Błąd na kasie: " + GetNameEcr(pid_kasy) + ": " + errNr + " - " + err,
		                Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		    }
		}
		/// <summary>
		/// True for models whose lower-cased name contains "delta max", "jota e", "mini e" or "alfa
		/// max".
		/// </summary>
		private bool FiscalRaportNotNeeded(string model)
		{
			if (model.ToLower().Contains("delta max") || model.ToLower().Contains("jota e") || model.ToLower().Contains("mini e") || model.ToLower().Contains("alfa max"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Decides what a failed driver step does: true stops the caller, false asks it to retry.
        /// Below 200, and for 209, 222 and 243, a message is shown (with showMessage, never for 20
        /// and 21) and the caller stops. 236, 223 and any other code print a report and return its
        /// negation, so a printed report means retry. Example: 236 with errK10 not 414 shows
        /// errTxt, prints the new/deleted report and, if that works, returns false so SendArticle
        /// repeats its step.
        /// </summary>
        private bool IfErr(int err, int PIDKasy, Ecr E, bool showMessage, string errTxt)
        {
            if (err < 200)
            {
                if (showMessage)
					if (err != 20 && err != 21)
                    MessageBox.Show("Błąd na kasie nr " + GetNameEcr(PIDKasy) + ": " + err + " - " + errTxt);
                return true;
            }
            else
                if (err == 209)
                {
                    if (showMessage)
                        MessageBox.Show("Na kasie jest nie wyzerowana sprzedaż. Powtórz operację.");
                    return true;
                }
                else
                    if (err == 222)
                    {
                        if (showMessage)
                            MessageBox.Show("Powtórzona nazwa towaru. Usuń powtórzony towar i spróbuj ponownie.");
                        return true;
                    }
                    else
                        if (err == 243)
                        {
                            if (showMessage)
                        MessageBox.Show("Powtórzona kod kreskowy. Usuń powtórzony kod i spróbuj ponownie.");
                            return true;
                        }
                        else
                            if (err == 236)
                            {
                                // With errK10 414 the daily report is printed; otherwise the
                                // driver text is shown, even when showMessage is false, before the
                                // new/deleted report.
                                if (E.errK10 == 414)
                                {
                                    return !PrintFiskalRaport(PIDKasy, true, E, showMessage, err);
                                }
                                else
                                {
                                    MessageBox.Show(errTxt);
                                    return !PrintFiskalRaport(PIDKasy, false, E, showMessage, err);
                                }
                            }
                            else
                                if (err == 223)
                                {
                                    // Passes the nieRob field by ref, so PrintFiskalRaport offers
                                    // Cancel when SendArticle set the flag, and the answer comes
                                    // back through the field.
                                    return !PrintFiskalRaport(PIDKasy, true, E, showMessage, err, ref nieRob);
                                }
                                else
                                {
                                    return !PrintFiskalRaport(PIDKasy, false, E, showMessage, err);
                                }
        }
	}
}
