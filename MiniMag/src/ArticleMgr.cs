/*
 * Drives creating, copying, modifying and deleting rows of the produkty table through a Towar
 * form, and queues per-register change records in aktualizacje (and code bindings in wiazania) for
 * every register in kasy whose pid_bazy matches the product's base. A constructor fixes the form,
 * grid helper, operation and base. InitArticle or InitNewArticleWithPLU then prepares the form
 * and, for Modify, copies the current field values into the Prev* fields. SaveRecord checks the
 * limits returned by GetMaxParamEcr, writes the row and compares it with that snapshot to choose
 * the code passed to WriteToLogEcr. So on Modify, InitArticle (or the Yes branch of FindEan) must
 * run before SaveRecord, or the Prev* comparisons see null. DeleteRecord only marks rows as
 * skasowany, and FindEan and PriceReplication check the typed EAN against other products.
 */
using System;
using System.Collections.Generic;
using ciph8000;
using System.Windows.Forms;
using System.Data;


namespace MiniMag
{
    /// <summary>
    /// Works on one form instance T at a time and keeps the operation in O, which FindEan can
    /// switch from New or Copy to Modify while the form is open.
    /// </summary>
    class ArticleMgr
    {
        #region variables
        Towar T;
        /// <summary>
        /// Static flags that the warehouse-flavoured DeleteRecord reads after its confirmation
        /// dialog closes; that method resets both before its final returns so the next delete
        /// starts cleared.
        /// </summary>
        public static Boolean RemoveFromBaza = false;
        public static Boolean RemoveFromMag = false;
        /// <summary>
        /// Grid helper that supplies the binding source (BS), form filler (FF), validator (VD) and
        /// SQL helpers used by every database call here.
        /// </summary>
        GridSuport FTD;
        public Towary.Operation O;
        int PIDBazy;
        /// <summary>
        /// The Prev* fields below are the snapshot of form values taken when editing starts;
        /// SaveRecord compares against them to decide whether and how registers must be told about
        /// the change.
        /// </summary>
        string PrevEAN;
        string PrevNazwa;
        string PrevVAT;
        string PrevCena;
        string PrevGrupa;
        string PrevJM;
        string PrevMP;
        string PrevPLU;
        string PrevPLUZwiaz;
        string PrevWaga;
        bool PrevBL;
        bool PrevOpak;
        bool Prevwyl_zrn;
        bool Prevwpr_ceny;
        /// <summary>
        /// Set only by the pid-based constructor, which has already filled the form, so InitArticle
        /// must not refill it from the grid's current row.
        /// </summary>
        bool ten = false;
        /// <summary>
        /// Set to 1 on every PriceReplication call and never cleared here.
        /// </summary>
        public static int replikacja = 0;
        /// <summary>
        /// Becomes true in EditNazwa when every register model of the base is "eta" or "sprawdzarka
        /// cen", including the case of no registers at all.
        /// </summary>
        bool onlyEta = false;
        public bool makeNewFromOld = false;
        #endregion variables


        /// <summary>
        /// Minimal form used by callers that only need the helper-based methods; T, O and PIDBazy
        /// stay at their defaults.
        /// </summary>
        public ArticleMgr(GridSuport FTD)
        {
            this.FTD = FTD;
        }


        /// <summary>
        /// Obsluga towarow
        /// </summary>
        /// <param name="FTD">Gridsupport</param>
        /// <param name="O">Delete,New,Copy,Modify:Towary.Operation</param>
        /// <param name="PIDBazy">PID aktualnej bazy towarów</param>
        public ArticleMgr(GridSuport FTD, Towary.Operation O, int PIDBazy)
        {//do artykulow
            this.FTD = FTD;
            this.FTD = FTD;
            this.O = O;
            this.PIDBazy = PIDBazy;
        }


        /// <summary>
        /// Full constructor for editing from a product grid: the form, grid helper, requested
        /// operation and the pid of the product base are all known up front.
        /// </summary>
        public ArticleMgr(Towar T, GridSuport FTD, Towary.Operation O, int PIDBazy)
        {//do artykulow
            this.T = T;
            this.FTD = FTD;
            this.O = O;
            this.PIDBazy = PIDBazy;
        }

        /// <summary>
        /// Loads the product with pid pid_towaru straight from the database into the given form, so
        /// editing works without a product grid; with no matching row, Rows[0] throws before any
        /// field is touched.
        /// </summary>
        public ArticleMgr(Towar T, int pid_towaru)
        {//do edycji pojedynczego towaru
            // Every column below is copied as text, and the bit columns become check states by
            // comparing their string form with "True".
            DataRow tmp = DB.db.GetDTFromDB("SELECT * FROM produkty WHERE pid=" + pid_towaru).Rows[0];
            T.pid.Text = tmp["pid"].ToString();
            T.pid_bazy.Text = tmp["pid_bazy"].ToString();
            T.pid_grupy.Text = tmp["pid_grupy"].ToString();
            T.pid_jm.Text = tmp["pid_jm"].ToString();
            T.pid_plu_zwiaz.Text = tmp["pid_plu_zwiaz"].ToString();
            T.pid_vat.Text = tmp["pid_vat"].ToString();
            T.plu.Text = tmp["plu"].ToString();
            T.wpr_ceny.Checked = (tmp["wpr_ceny"].ToString() == "True");
            T.wyl_zrn.Checked = (tmp["wyl_zrn"].ToString() == "True");
            T.bl.Checked = (tmp["bl"].ToString() == "True");
            T.cena.Text = tmp["cena"].ToString();
            T.cena_zak.Text = tmp["cena_zak"].ToString();
            T.data_zak.Text = tmp["data_zak"].ToString();
            T.ean.Text = tmp["ean"].ToString();
            T.id_grupy.Text = tmp["id_grupy"].ToString();
            T.id_jm.Text = tmp["id_jm"].ToString();
            T.id_vat.Text = tmp["id_vat"].ToString();
            T.ilosc_jedn.Text = tmp["ilosc_jedn"].ToString();
            T.kontrola_marzy.Text = tmp["kontrola_marzy"].ToString();
            T.mp.Text = tmp["mp"].ToString();
            T.nazwa.Text = tmp["nazwa"].ToString();
            T.nr_wagi.Text = tmp["nr_wagi"].ToString();
            T.op.Checked = (tmp["op"].ToString() == "True");
            T.operacja.Text = tmp["operacja"].ToString();
            T.opis.Text = tmp["opis"].ToString();
            // Marks the form as already filled, which makes InitArticle skip FillForm from the
            // grid.
            ten = true;
            this.T = T;
            // A fresh, empty helper is used, so FTD.BS.Count is 0 and SaveRecord later updates the
            // row by pid instead of through the binding source.
            FTD = new GridSuport(); //Grid nie moze byc z cascady
            O = Towary.Operation.Modify;
            // The base comes from the loaded row, so limits and register lookups match the
            // product's own base.
            PIDBazy = (int)tmp["pid_bazy"];
        }


        /// <summary>
        /// Dopisuje wpisy do logu kasowego aby zsynchronizować towary z kasami
        /// </summary>
        /// <param name="Attr">Atrybut: Add,Modify,Delete</param>
        /// <param name="PIDTowaru">PID towaru</param>
        /// <param name="PLU">Plu towaru</param>
        public void WriteToLogEcr(string Attr, MyTextBox PIDTowaru, MyTextBox PLU, MyTextBox PIDZwiaz)
        {
            // Parses the pid and PLU text boxes as integers, so non-numeric text throws here; a
            // null binding box becomes a null binding, which leaves wiazania untouched.
            WriteToLogEcr(Attr, Convert.ToInt32(PIDTowaru.Text), Convert.ToInt32(PLU.Text), PIDZwiaz == null ? null : PIDZwiaz.Text);
        }


        /// <summary>
        /// Dopisuje wpisy do logu kasowego aby zsynchronizować towary z kasami
        /// </summary>
        /// <param name="Attr">Atrybut: Add,Modify,Delete</param>
        /// <param name="PIDTowaru">PID towaru</param>
        /// <param name="PLU">Plu towaru</param>
        public void WriteToLogEcr(string Attr, int PIDTowaru, int PLU, string PIDZwiaz)
        {
            // Cursor for HandleEcr.GetNextEcr, which advances it by reference on each call.
            int i = 0;
            HandleEcr HE = new HandleEcr();

            // TTE
            MainForm.SerTerm.UpdateArticle(Attr[0], PIDTowaru);

            // PLU -1 means nothing is queued for registers.
            if (PLU == -1) return;
            int EcrDespatcher = 0;
            // Base of the product; only registers assigned to this same base receive entries.
            int PIDBazyDesp = (int)FTD.SqlDB.LinkToDB("select pid_bazy from produkty where pid=" + PIDTowaru);
            while (true)
            {
                // A returned register pid of 0 ends the loop and the method.
                EcrDespatcher = HE.GetNextEcr(ref i);
                if (EcrDespatcher == 0) return;
                if ((int)FTD.SqlDB.LinkToDB("select pid_bazy from kasy where pid=" + EcrDespatcher) != PIDBazyDesp) continue;
                object obj1;

                // Deleting a PLU drops any entries still pending for it on this register, so the D
                // entry inserted at the end is the one left for it.
                if (Attr == "D") FTD.SqlDB.LinkToDB("delete from aktualizacje where plu=" + PLU + " and pid_kasy=" + EcrDespatcher);
                string Polecenie = "";
                // Bindings are handled only when a binding value was passed; with null, wiazania
                // is not touched.
                if (PIDZwiaz != null)
                {
                    // Delete, or Modify with an empty binding, records the PLU as bound to 0, i.e.
                    // unbound on this register.
                    if (Attr == "D" || (Attr == "M" && PIDZwiaz == ""))
                    {
                        Polecenie = "insert into wiazania (pid_kasy,plu1,plu2) values(" + EcrDespatcher + "," + PLU + ",0)";
                    }
                    // Modify or New with a binding pid stores the bound product's PLU as plu2; for
                    // example PLU 12 bound to a product whose plu is 40 gives the row (register,
                    // 12, 40).
                    if ((Attr == "M" || Attr == "N") && PIDZwiaz != "")
                    {
                        FTD.DB.SQLCmd("delete from wiazania where pid_kasy=" + EcrDespatcher + " and plu1=" + PLU);
                        int pluzwiaz = (int)FTD.SqlDB.LinkToDB("select plu from produkty where pid=" + PIDZwiaz);
                        Polecenie = "insert into wiazania (pid_kasy,plu1,plu2) values(" + EcrDespatcher + "," + PLU + "," + pluzwiaz + ")";
                    }
                    // Existing rows for this PLU and register are removed before the new one goes
                    // in, so each register keeps at most one binding row per plu1 written through
                    // this path; an N call with an empty binding builds no command and changes
                    // nothing.
                    if (Polecenie != "")

                    {
                        FTD.DB.SQLCmd("delete from wiazania where plu1=" + PLU + " and pid_kasy=" + EcrDespatcher);
                        FTD.DB.SQLCmd(Polecenie);
                    }



                }
                // Pending entries are not downgraded: a pending N or M makes a new M redundant,
                // and a pending N makes a second N redundant; an M pending alone does not stop an
                // N, and E and D entries always pass.
                if ((Attr == "M" || Attr == "N"))//Jezeli zmiana to sprawdz czy byla juz zmiana i nie nadpisuj atrybutu
                {
                    obj1 = FTD.SqlDB.LinkToDB("select pid_towaru from aktualizacje where pid_towaru=" + PIDTowaru + " and pid_kasy=" + EcrDespatcher + " and attr = 'N'");
                    object obj2 = FTD.SqlDB.LinkToDB("select pid_towaru from aktualizacje where pid_towaru=" + PIDTowaru + " and pid_kasy=" + EcrDespatcher + " and attr = 'M'");

                    if (Attr == "M" && (obj1 != null || obj2 != null)) continue; //jesli istnieje atrybut N lub M to nie nadpisuj
                    if (Attr == "N" && obj1 != null) continue; //Jesli istnieje atrybut N to nie nadpisuj

                }

                // Queues the entry for this register with the current local time converted to
                // text.
                Polecenie = "insert into aktualizacje (plu,pid_kasy,pid_towaru,attr,czas) values(" + PLU + "," + EcrDespatcher + "," 
                    + PIDTowaru + ",'" + Attr + "','"+DateTime.Now+"')";
                
                FTD.DB.SQLCmd(Polecenie);
            }
        }


        /// <summary>
        /// Wyswietla towar
        /// </summary>
        /// <returns>True-sukces, False-Niepowodzenie</returns>
        public bool InitArticle()
        {
            // Fills the form for the operation in O and picks the PLU to offer; returns false only
            // for a new product in a base without a VAT rate with id 1.
            Tools myTools = new Tools();
            // An empty search start becomes "1"; a non-numeric start makes the conversion below
            // throw.
            if (T.tbSzukajOd.Text.Trim() == "") T.tbSzukajOd.Text = "1";
            // First free PLU at or above the search start among active products of the base; it is
            // used only for Copy and New.
            int plu_do_wyswietlenia = myTools.GetFirstFree("produkty", PIDBazy, "plu", "skasowany='false' AND PLU >= " + T.tbSzukajOd.Text, Convert.ToInt32(T.tbSzukajOd.Text));
            T.pid_bazy.Text = Convert.ToString(PIDBazy);
            if (T.nr_wagi.Text == "") T.nr_wagi.Text = "1";
            if (O == Towary.Operation.Modify || O == Towary.Operation.Copy)
            {
                // Takes the values from the grid's current row unless the pid-based constructor
                // already filled the form.
                if (ten == false) FTD.FF.FillForm(FTD.BS, T);
                if (O == Towary.Operation.Modify)
                {
                    // Snapshot of the values shown before editing; SaveRecord compares against
                    // them to choose the register entry.
                    PrevEAN = T.ean.Text;
                    PrevPLU = T.plu.Text;
                    PrevNazwa = T.nazwa.Text;
                    PrevCena = T.cena.Text;
                    PrevVAT = T.id_vat.Text;
                    PrevPLUZwiaz = T.pid_plu_zwiaz.Text;
                    PrevGrupa = T.id_grupy.Text;
                    PrevJM = T.id_jm.Text;
                    PrevMP = T.mp.Text;
                    PrevBL = T.bl.Checked;
                    PrevOpak = T.op.Checked;
                    PrevWaga = T.nr_wagi.Text;
                    Prevwpr_ceny = T.wpr_ceny.Checked;
                    Prevwyl_zrn = T.wyl_zrn.Checked;
                    // The PLU of an existing product cannot be changed in the form.
                    T.plu.Enabled = false;
                    EditNazwa();
                }
                if (O == Towary.Operation.Copy)
                {
                    // A copy keeps group, unit, VAT and similar settings but starts with empty
                    // name, EAN, prices and purchase date, and takes the first free PLU.
                    T.nazwa.Text = "";
                    T.ean.Text = "";
                    T.cena.Text = "";
                    T.cena_zak.Text = "";
                    T.data_zak.Text = "";
                    T.plu.Text = plu_do_wyswietlenia.ToString();
                }
                // The owning tab or warehouse view remembers this product's pid so it can be found
                // again.
                if (T.TA != null)
                    T.TA.LastPID = Convert.ToInt32(T.pid.Text);
                else if (T.MG != null)
                    T.MG.LastPID = Convert.ToInt32(T.pid.Text);
            }
            if (O == Towary.Operation.New)
            {
                // New products default to the VAT entry with id 1 and mp 0; the VAT pid for this
                // base is looked up straight into the pid_vat box.
                T.id_vat.Text = "1";
                T.mp.Text = "0";
                FTD.SqlDB.LinkToDB("select pid from vat where id=1 and pid_bazy=" + PIDBazy, T.pid_vat);
                // An empty pid_vat means the base has no VAT entry with id 1; the user may open
                // the VAT tab and start adding one, and any failure of that is ignored.
                if (T.pid_vat.Text.Trim() == "")
                {
                    if (System.Windows.Forms.MessageBox.Show("Brak podstawowej stawki VAT (ID  1, symbol A) dla tej bazy towarowej. \n" +
                    "Czy chcesz teraz zdefiniować stawkę VAT ", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        try
                        {
                            DataRow drNazwaBazy = FTD.SqlDB.LinkToDBToDR("select * from bazy where pid=" + PIDBazy);
                            MainForm.nodeID ni = new MainForm.nodeID();
                            ni.nazwa = "vat";
                            ni.pid = PIDBazy;
                            MainForm.MForm.CreateTabIfNotExist(ni, (string)drNazwaBazy["nazwa"], false);
                            TabUnits MT = (TabUnits)MainForm.MForm.m_tp;
                            MT.button4_Click(null, null);
                        }
                        catch
                        {
                        }
                    }
                    // The form is not ready whatever the answer, so the caller must not continue.
                    return false;
                }
                T.plu.Text = plu_do_wyswietlenia.ToString();

            }

            return true;
        }

        /// <summary>
        /// Same preparation as the New branch of InitArticle, but the PLU, name and price are given
        /// by the caller; the PLU box is locked and mp is set to "3". With any other operation in O
        /// it only sets the base and scale number and returns true.
        /// </summary>
        public bool InitNewArticleWithPLU(int plu, string nazwa,string cena)
        {
            Tools myTools = new Tools();
            int plu_do_wyswietlenia = plu;
            T.pid_bazy.Text = Convert.ToString(PIDBazy);
            T.nr_wagi.Text = "1";
            if (O == Towary.Operation.New)
            {
                T.id_vat.Text = "1";
                T.mp.Text = "0";
                FTD.SqlDB.LinkToDB("select pid from vat where id=1 and pid_bazy=" + PIDBazy, T.pid_vat);
                if (T.pid_vat.Text.Trim() == "")
                {
                    if (System.Windows.Forms.MessageBox.Show("Brak podstawowej stawki VAT (ID  1, symbol A) dla tej bazy towarowej. \n"+
                    "Czy chcesz teraz zdefiniować stawkę VAT? ", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        try
                        {
                            DataRow drNazwaBazy = FTD.SqlDB.LinkToDBToDR("select * from bazy where pid=" + PIDBazy);
                            MainForm.nodeID ni = new MainForm.nodeID();
                            ni.nazwa = "vat";
                            ni.pid = PIDBazy;
                            MainForm.MForm.CreateTabIfNotExist(ni, (string)drNazwaBazy["nazwa"], false);
                            TabUnits MT = (TabUnits)MainForm.MForm.m_tp;
                            MT.button4_Click(null, null);
                        }
                        catch
                        {
                        }
                    }
                    return false;
                }
                T.plu.Text = plu_do_wyswietlenia.ToString();
                T.plu.Enabled = false;
                T.mp.Text = "3";
                T.nazwa.Text = nazwa;
                T.cena.Text = cena;

            }

            return true;
        }



        /// <summary>
        /// Zapisuje towar do bazy danych.
        /// </summary>
        /// <returns>True-sukces, False-Niepowodzenie</returns>
        public bool SaveRecord(bool makeNew)
        {
            // Checks the form against register limits, writes the row, and queues register
            // entries; returns false on the first failed check, a refused prompt or a failed
            // database write.
            Tools myTools = new Tools();
            /*=================Maksymalna ilosc PLU do ilosci towarów w wybranych kasach=============*/
            List<int> ecrLimits = myTools.GetMaxParamEcr(Convert.ToInt32(T.pid_bazy.Text));
            if (O == Towary.Operation.New || O == Towary.Operation.Copy)
            {
                // PLU and name-length limits apply only to new rows and copies; for example with
                // limit 2000, PLU 2001 is refused.
                if (ecrLimits[0] > 0)
                {
                    if (Convert.ToInt32(T.plu.Text) > ecrLimits[0])
                    {
                        System.Windows.Forms.MessageBox.Show("Ta baza towarowa może mieć maksymalnie: "
                            + ecrLimits[0] + " towarów (Kasa do " + ecrLimits[0] + "PLU)", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                /*=================Maksymalna dlugosc nazwy towarów w wybranych kasach====================*/
                if (ecrLimits[2] > 0)
                {
                    if (T.nazwa.Text.Trim().Length > ecrLimits[2])
                    {
                        string temp = "(Kasa ";
                        // The register family named in the message is chosen by the limit value:
                        // 16 and 18 each have a label, and other values leave the bracket
                        // unclosed.
                        if (ecrLimits[2] == 16) temp += "Mini)";
                        if (ecrLimits[2] == 18) temp += "II-generacji)";
                        System.Windows.Forms.MessageBox.Show("Ta baza towarowa może mieć maksymalnie: "
                            + ecrLimits[2] + " znaków w nazwie towaru! " + temp, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        T.nazwa.Focus();
                        return false;
                    }
                }
            }
            // Name characters are checked before the duplicate search and again after the user has
            // answered its prompt.
            if (!this.ControlName(null)) return false;
            /*=================Kontrola czy nazwa nie zostala powtórzona w wybranych kasach====================*/
            object obj = null;
            int Nazwa2Length = T.nazwa.Text.Trim().Length;
            // With index 9 equal to 2 only an exact match of the whole trimmed name counts as a
            // duplicate.
            if (ecrLimits[9] == 2)//Jezeli skad e ONLINE to blokuj powtarzanie nazwy
            {
                obj = FTD.SqlDB.LinkToDB("select plu from produkty where nazwa = '" + T.nazwa.Text.Trim() + "' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text + " and plu<>" + Convert.ToInt32(T.plu.Text));
            }
            else
            {
                // When indexes 8 and 9 are both 0, only the first 18 characters are compared.
                if ((ecrLimits[8] == 0) && (ecrLimits[9] == 0))
                {
                    if (Nazwa2Length > 18) Nazwa2Length = 18;
                }
                // Names shorter than 18 characters must match exactly; longer ones are compared as
                // a prefix with LIKE, for example a 25-character name under the 18-character cap
                // searches for its first 18 characters followed by %.
                if (Nazwa2Length < 18)
                {
                    obj = FTD.SqlDB.LinkToDB("select plu from produkty where nazwa = '" + T.nazwa.Text.Trim().Substring(0, Nazwa2Length)
                        + "' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text + " and plu<>" + Convert.ToInt32(T.plu.Text));
                }
                else
                {
                    obj = FTD.SqlDB.LinkToDB("select plu from produkty where nazwa like '"
                    + T.nazwa.Text.Trim().Substring(0, Nazwa2Length).Trim() + "%' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text + " and plu<>" + Convert.ToInt32(T.plu.Text));
                }
            }
            // The query returns the PLU of the other product that already uses the name, excluding
            // the current PLU.
            if (obj != null)
            {
                // When unique names are required, the name is cut to the compared length, shown,
                // and the save is refused.
                if (ecrLimits[3] > 0)
                {
                    T.nazwa.Text = T.nazwa.Text.Trim().Substring(0, Nazwa2Length).Trim();
                    System.Windows.Forms.MessageBox.Show("Kasy II-gen. muszą mieć unikalną nazwę towaru! Ta nazwa: " + T.nazwa.Text + " jest już na PLU = " + obj, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Otherwise a repeated name is allowed only after an explicit Yes; No is the
                // default button.
                if (System.Windows.Forms.MessageBox.Show("Ta nazwa: " + T.nazwa.Text + " jest już wykorzystana na PLU = " + obj + "\n" +
                    "Nazwa towaru nie powinna sie powtarzać!\nCzy zapisać tą powtórzoną nazwę?", Properties.Resources.Title, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return false;
            }
            if (!this.ControlName(null)) return false;
            /*=================Kontrola czy cena istnieje============================*/
            if (T.cena.Text == "") T.cena.Text = "0";

            // The operation code stored with the product: N for new rows and copies, M when the
            // field is empty, and M again for a New saved with makeNew.
            if (O == Towary.Operation.New || O == Towary.Operation.Copy) T.operacja.Text = "N";
            if (T.operacja.Text.Trim() == "") T.operacja.Text = "M";
            if (O == Towary.Operation.New && makeNew) T.operacja.Text = "M";
            // Copies the form values into the produkty field set; false stops the save.
            if (FTD.VD.SetValueForm(T, "produkty", true))
            {
                if (O == Towary.Operation.New || O == Towary.Operation.Copy)
                {
                    if (!makeNew) T.operacja.Text = "N"; else T.operacja.Text = "M";
                    // A PLU whose delete entry still waits in aktualizacje for any register of
                    // this base cannot be reused until that entry has been sent.
                    object newPLU = FTD.DB.GetValueSQL(string.Format("SELECT aktualizacje.plu FROM aktualizacje INNER JOIN kasy ON kasy.pid=aktualizacje.pid_kasy AND attr='D' WHERE aktualizacje.plu={0} AND kasy.pid_bazy={1}", T.plu.Text, PIDBazy ));
                    if (newPLU != null)
                    {
                        MessageBox.Show("To PLU jest jeszcze zajęte przez skasowany towar ale nie wysłany jeszcze na kasę.\n\nAby je odblokować wyślij najpierw na kasę skasowane towary");
                        return false;
                    }
                    if (!FTD.SqlDB.InsertToDB("produkty", SqlDB.ValidateKey.Critical)) return false;
                    // Reads the identity of the inserted row into the pid box; the inserts below
                    // need this pid.
                    FTD.SqlDB.LinkToDB("select @@identity from produkty", T.pid);
                    MultiEan myMultiEan = new MultiEan();
                    myMultiEan.RecoverMultiEan(Convert.ToInt32(T.pid.Text));


                    DB _db = new DB();
                    // A new product is linked to every warehouse of its base.
                    DataTable mag = _db.GetDTFromDB("select id from magazyn where pid_bazy =" + T.pid_bazy.Text);
                    if (mag.Rows.Count > 0)
                    {
                        foreach (DataRow dr in mag.Rows)
                        {
                            _db.SQLCmd("insert into magazyn_produkty(id_mag, pid_towaru) values ( " + dr["id"] + ", " + T.pid.Text + " )");
                        }
                    }
                    SqlDB mySqlDB = new SqlDB(FTD);
                    // Opens the price history of the new product with its starting price.
                    mySqlDB.AddRowToPrzeceny(Convert.ToInt32(T.pid.Text), Convert.ToDecimal(T.cena.Text), true);
                }
                if (O == Towary.Operation.Modify)
                {

                    // The text is swapped and restored with programmChange set to false, so the
                    // name box ends up unchanged.
                    if (!makeNew)
                    {
                        string NazwaPLU = T.nazwa.Text;
                        string PrevNazwaPLU = PrevNazwa;
                        if (NazwaPLU.Length > 18)
                            NazwaPLU = NazwaPLU.Substring(0, 18);
                        if (PrevNazwa.Length > 18)
                            PrevNazwaPLU = PrevNazwa.Substring(0, 18);
                        if (NazwaPLU.Trim() != PrevNazwaPLU.Trim())
                        {
                            T.programmChange = false;
                            string NazwaBuf = T.nazwa.Text;
                            T.nazwa.Text = NazwaPLU.Trim();
                            T.nazwa.Text = NazwaBuf;
                            T.programmChange = false;
                        }
                    }
                    // Updates through the binding source when the grid has rows, otherwise by pid,
                    // as with the pid-based constructor.
                    if (FTD.BS.Count != 0)
                    {
                        if (!FTD.SqlDB.UpdateDB(FTD.BS, "produkty", SqlDB.ValidateKey.Critical)) return false;
                    }
                    else
                    {
                        if (!FTD.SqlDB.UpdateDB(Convert.ToInt32(T.pid.Text), "produkty", SqlDB.ValidateKey.Critical, false)) return false;
                    }
                }

                // Clears the form's pending-save flag once the row is written.
                T.Save = false;
            }
            else
                return false;
            if (O == Towary.Operation.Modify)
            {
                // Any change of a field sent to registers needs at least an M entry.
                bool Modified = false;
                if (PrevEAN != T.ean.Text || PrevPLU != T.plu.Text || PrevNazwa != T.nazwa.Text || PrevCena != T.cena.Text
                    || PrevVAT != T.id_vat.Text || PrevGrupa != T.id_grupy.Text || PrevJM != T.id_jm.Text || PrevMP != T.mp.Text || PrevBL != T.bl.Checked
                    || PrevOpak != T.op.Checked || PrevWaga != T.nr_wagi.Text) Modified = true;
                else if (Prevwpr_ceny != T.wpr_ceny.Checked || Prevwyl_zrn != T.wyl_zrn.Checked) Modified = true;
                // Registers get E instead of M when the first 18 characters of the name, trimmed,
                // or the VAT id changed; for example "Mleko 2% karton 1l ABC" renamed to "Mleko 2%
                // karton 1l XYZ" differs only after character 18, so it is an M.
                string NazwaPLU = T.nazwa.Text;
                string PrevNazwaPLU = PrevNazwa;
                if (NazwaPLU.Length > 18)
                    NazwaPLU = NazwaPLU.Substring(0, 18);
                if (PrevNazwa.Length > 18)
                    PrevNazwaPLU = PrevNazwa.Substring(0, 18);
                if ((NazwaPLU.Trim() != PrevNazwaPLU.Trim()) || PrevVAT != T.id_vat.Text)
                {
                    WriteToLogEcr("E", T.pid, T.plu, null);
                }
                else if (Modified)
                    WriteToLogEcr("M", T.pid, T.plu, null);
                // A changed binding queues an M that carries the new binding pid, so wiazania is
                // rewritten for each register.
                if (PrevPLUZwiaz != T.pid_plu_zwiaz.Text)
                    WriteToLogEcr("M", T.pid, T.plu, T.pid_plu_zwiaz);
                // Price changes add a price-history row; the text must parse as a decimal.
                if (PrevCena != T.cena.Text)
                {
                    SqlDB mySqlDB = new SqlDB(FTD);
                    mySqlDB.AddRowToPrzeceny(Convert.ToInt32(T.pid.Text), Convert.ToDecimal(T.cena.Text));
                }
            }
            else
            {
                // New rows and copies queue N with their binding; with makeNew they queue E
                // without one.
                if (!makeNew) WriteToLogEcr("N", T.pid, T.plu, T.pid_plu_zwiaz);
                else WriteToLogEcr("E", T.pid, T.plu, null);
            }
            // The owning tab or warehouse view remembers the saved pid.
            if (T.TA != null)
                T.TA.LastPID = Convert.ToInt32(T.pid.Text);
            else
                if (T.MG != null)
                T.MG.LastPID = Convert.ToInt32(T.pid.Text);
            return true;
        }



        /// <summary>
        /// Usuwa towar
        /// </summary>
        /// <returns>True-sukces, False-Niepowodzenie</returns>
        public bool DeleteRecord(TabArticle TA)
        {
            // Soft-deletes the product on the grid's current row after confirmation; returns false
            // when there is no row or the user says No.
            object obj = FTD.GetCurrentField("pid");
            if (obj == null)
            {
                System.Windows.Forms.MessageBox.Show("Brak pozycji do usunięcia!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (System.Windows.Forms.MessageBox.Show("Czy usunąć towar?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;

            // Another active product bound to this one would point at a deleted row, so after
            // confirmation its binding is cleared.
            object obj1 = FTD.SqlDB.LinkToDB("select pid from produkty where skasowany='false' and pid_plu_zwiaz=" + obj);
            if (obj1 != null)
            {
                string NazwaTowScalonego = FTD.SqlDB.LinkToDB("select nazwa from produkty where pid=" + obj1).ToString();
                if (System.Windows.Forms.MessageBox.Show("Do tego towaru powiązany jest inny towar: " + NazwaTowScalonego + ". Usunięcie tego towaru spowoduje utratę wiązania. Czy usunąć ten towar?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;
                FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=null where pid=" + obj1);
            }
            // The tab is told to reselect the previous grid position, not a pid; position 0 stays
            // 0.
            TA.LastPID = FTD.BS.Position > 0 ? FTD.BS.Position - 1 : 0;
            // Earlier soft-deleted rows with the same PLU in this base are removed, so marking
            // this row deleted leaves only one deleted row for that PLU.
            FTD.DB.SQLCmd("delete from produkty where skasowany='true' and plu=" + (FTD.BS.Current as DataRowView).Row["plu"] + " and pid_bazy=" + PIDBazy);
            FTD.DB.SQLCmd("update produkty set skasowany='true' where pid=" + (FTD.BS.Current as DataRowView).Row["pid"]);
            // Price history and extra EANs of the product are removed; the row itself stays,
            // marked as deleted.
            FTD.DB.SQLCmd("DELETE FROM przeceny WHERE (pid_tow =" + (FTD.BS.Current as DataRowView).Row["pid"] + ")");

            MultiEan myMultiEan = new MultiEan();
            myMultiEan.DeletedAllEan((int)((FTD.BS.Current as DataRowView).Row["pid"]));
            // The empty binding makes WriteToLogEcr also record the PLU as unbound for each
            // register of the base.
            WriteToLogEcr("D", (int)((FTD.BS.Current as DataRowView).Row["pid"]), (int)((FTD.BS.Current as DataRowView).Row["plu"]), "");
            return true;
        }

        /// <summary>
        /// Removes the current product from the given warehouse and, when both static flags are set
        /// after the dialog, also soft-deletes it from the base as the tab version does, except
        /// that price history is kept.
        /// </summary>
        public bool DeleteRecord(MagTowary MG)
        {
            object obj = FTD.GetCurrentField("pid");
            if (obj == null)
            {
                System.Windows.Forms.MessageBox.Show("Brak pozycji do usunięcia!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            Message m = new Message(Convert.ToString((FTD.BS.Current as System.Data.DataRowView).Row["nazwa"]));
            m.ShowDialog();
            // Without RemoveFromMag nothing is changed and false is returned.
            if (RemoveFromMag)
            {
                MagazynObsluga MO = new MagazynObsluga();
                MO.RemoveFromMag(MG.id_magazynu, (int)(FTD.BS.Current as DataRowView).Row["pid"]);
                if (RemoveFromBaza)
                {
                    object obj1 = FTD.SqlDB.LinkToDB("select pid from produkty where skasowany='false' and pid_plu_zwiaz=" + obj);
                    if (obj1 != null)
                    {
                        string NazwaTowScalonego = FTD.SqlDB.LinkToDB("select nazwa from produkty where pid=" + obj1).ToString();
                        if (System.Windows.Forms.MessageBox.Show("Do tego towaru powiązany jest inny towar: " + NazwaTowScalonego + ". Usunięcie tego towaru spowoduje utratę wiązania. Czy usunąć ten towar?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;
                        FTD.SqlDB.LinkToDB("update produkty set pid_plu_zwiaz=null where pid=" + obj1);
                    }
                    MG.LastPID = FTD.BS.Position > 0 ? FTD.BS.Position - 1 : 0;
                    FTD.DB.SQLCmd("delete from produkty where skasowany='true' and plu=" + (FTD.BS.Current as DataRowView).Row["plu"] +
                        " and pid_bazy=" + PIDBazy);
                    FTD.DB.SQLCmd("update produkty set skasowany='true' where pid=" + (FTD.BS.Current as DataRowView).Row["pid"]);
                    MultiEan myMultiEan = new MultiEan();
                    myMultiEan.DeletedAllEan((int)((FTD.BS.Current as DataRowView).Row["pid"]));
                    WriteToLogEcr("D", (int)((FTD.BS.Current as DataRowView).Row["pid"]), (int)((FTD.BS.Current as DataRowView).Row["plu"]), "");
                }
                RemoveFromBaza = false;
                RemoveFromMag = false;
                return true;
            }
            else
            {
                RemoveFromBaza = false;
                RemoveFromMag = false;
                return false;
            }
        }

        /// <summary>
        /// Sprawdza czy taki EAN już istnieje. Jeżeli istnieje - wyświetla odpowiedni komunikat i wraca do kontrolki mbEan. Jeżeli EAN nie istnieje - kurosr przechodzi do kontrolki mbPLU.
        /// </summary>
        public void FindEan()
        {
            // Searches the typed EAN among active products of the base, other than the one being
            // edited, first as the main code and then among extra codes in wielokody.
            if (T.button2.Focused) T.button2.CausesValidation = true;
            if (T.StopValid) return;
            // Empty EANs and the all-zero 13-digit value are not searched.
            if (T.ean.Text.Trim() == "" || T.ean.Text.Trim() == "0000000000000") return;
            string pidStr = "0";
            // A new product has no pid yet, so 0 excludes nothing.
            if (!string.IsNullOrEmpty(T.pid.Text)) pidStr = T.pid.Text;
            System.Data.DataRow obj = FTD.SqlDB.LinkToDBToDR("select ean,produkty.pid from produkty where ean = '" + T.ean.Text.Trim().Replace("'", "''") + "' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text +" AND pid <> "+ pidStr);
            if (obj == null)
            {
                obj = FTD.SqlDB.LinkToDBToDR("select produkty.ean, produkty.pid from wielokody,produkty where wielokody.pid_towaru = produkty.pid AND wielokody.ean = '" + T.ean.Text.Trim().Replace("'", "''") + "' and skasowany='false' and produkty.pid_bazy=" + T.pid_bazy.Text + " AND produkty.pid <> " + pidStr);
                if (obj == null) return;
            }
            // When editing, a duplicate EAN is refused and the previous EAN is restored.
            if (O == Towary.Operation.Modify)
            {
                System.Windows.Forms.MessageBox.Show("Taki kod kreskowy już istnieje!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                T.ean.Text = T.PrevEan;
                T.ean.Focus();
            }
            // For new rows and copies the user may switch to editing the product that already has
            // this code.
            if (O == Towary.Operation.Copy || O == Towary.Operation.New)
            {
                if (System.Windows.Forms.MessageBox.Show("UWAGA: jest już taki kod kreskowy! Czy chcesz go zmodyfikować ?", 
                    Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    T.ean.Text = T.PrevEan;
                    T.ean.Focus();
                }
                else
                {
                    // From here on the form edits the found product: the snapshot is taken from
                    // the values currently in the form, with PrevEAN from the found row.
                    O = Towary.Operation.Modify;
                    PrevEAN = obj["ean"].ToString();
                    PrevPLU = T.plu.Text;
                    PrevNazwa = T.nazwa.Text;
                    PrevCena = T.cena.Text;
                    PrevVAT = T.id_vat.Text;
                    PrevPLUZwiaz = T.pid_plu_zwiaz.Text;
                    PrevGrupa = T.id_grupy.Text;
                    PrevJM = T.id_jm.Text;
                    PrevMP = T.mp.Text;
                    PrevBL = T.bl.Checked;
                    PrevOpak = T.op.Checked;
                    PrevWaga = T.nr_wagi.Text;
                    Prevwpr_ceny = T.wpr_ceny.Checked;
                    Prevwyl_zrn = T.wyl_zrn.Checked;

                    T.plu.ReadOnly = true;
                    EditNazwa();

                    // Walks the form controls from the first one and loads each column of the
                    // found product into its control; columns for which GetDef is false are
                    // skipped, and on a terminal form the typed name and price are kept.
                    FTD.FF.LastControls = 0;
                    string key;
                    string tablename;
                    string datatype;
                    object defval = new Object();
                    while (FTD.FF.StepByForm(T, out key, out tablename, out datatype, out defval))
                    {
                        if (!FTD.ES.GetDef("produkty", key)) continue;
                        if (T.Terminal && (key == "nazwa" || key == "cena")) continue;
                        FTD.SqlDB.LinkToDB("select " + key + " from produkty where ean = '" + obj["ean"].ToString().Replace("'", "''") + "' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text, defval);
                    }
                    T.RefreshTowar();
                    // Moves the grid to the found product's pid so a later save through the
                    // binding source updates that row.
                    if (FTD.BS.Count > 0)
                    {
                        object obj2 = FTD.SqlDB.LinkToDB("select pid from produkty where ean = '" + obj["ean"].ToString().Replace("'", "''") + "' and skasowany='false' and pid_bazy=" + T.pid_bazy.Text);
                        FTD.BS.Position = FTD.BS.Find("pid", obj2);
                        (FTD.BS.Current as DataRowView).Row["pid"] = (int)obj2;
                        FTD.DataGrid.Refresh();
                    }
                    T.cena.Focus();
                }
            }

        }




        /// <summary>
        /// Name check that takes the online mode from the register limits of the form's base.
        /// </summary>
        private bool ControlName(string Name)
        {
            return ControlName(Name, false);
        }

        /// <summary>
        /// Returns false and shows a message at the first character that is not a letter, digit,
        /// comma, period, slash, backslash, space or percent sign; "Mleko 2%" passes, "Mleko-2%"
        /// stops at the hyphen, and an empty name passes.
        /// </summary>
        public bool ControlName(string Name, bool online)
        {
            // With no name given, the name box of the form is checked, which needs T.
            if (Name == null) Name = T.nazwa.Text;
            List<int> myEcrLimits;
            if (T != null)
            {
                myEcrLimits = new Tools().GetMaxParamEcr(Convert.ToInt32(T.pid_bazy.Text));
                online = myEcrLimits[9] == 2;
            }

            /*========Kontrola nazwy towaru===========*/
            foreach (char c in Name)
                if (online)
                {
                    if (!(Char.IsLetter(c) || Char.IsDigit(c) || c == ',' || c == '.' || c == '/' || c == '\\' || c == ' ' || c == '%'))
                    {
                        System.Windows.Forms.MessageBox.Show("Dozwolone są tylko Litery,Cyfry,Przecinek,Kropka,Ukośniki,Procent i Spacje w nazwie towaru!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                }
                else
                {
                    if (!(Char.IsLetter(c) || Char.IsDigit(c) || c == ',' || c == '.' || c == '/' || c == '\\' || c == ' ' || c == '%'))
                    {
                        System.Windows.Forms.MessageBox.Show("Dozwolone są tylko Litery,Cyfry,Przecinek,Kropka,Ukośniki, Procent i Spacje w nazwie towaru!", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            return true;
        }
        /*===========Jezeli cena na magazynie MP jeadliska (pole EAN) zmieniła sie to zapytaj czy zmienić ją na pozostałych magazynach=========*/
        public void PriceReplication()
        {
            // When the price of a product changes, offers to set the same price on active products
            // with the same EAN in other bases.
            replikacja = 1;
            if (T.button2.Focused) T.button2.CausesValidation = true;
            if (T.StopValid) return;
            string EANStr = T.ean.Text.Trim();
            // Empty EANs and EANs whose numeric value is 0 are skipped; a non-numeric EAN makes
            // the conversion throw.
            if (EANStr == "") return;
            if (Convert.ToDecimal(EANStr) == 0) return;
            int NewPid_bazy=Convert.ToInt32(T.pid_bazy.Text);
            string New_cena = "0,00";
            if (T.cena.Text.Trim() != "") New_cena = T.cena.Text.Trim();
            // The price is parsed with the current culture and rewritten with a period for SQL;
            // under a comma culture "12,50" becomes "12.50".
            decimal nowaCena = Convert.ToDecimal(New_cena);
            New_cena = nowaCena.ToString().Replace(',', '.');
            // An empty previous price counts as 0, and a null one also converts to 0; an unchanged
            // price ends here.
            if (PrevCena != null) if (PrevCena.Trim() == string.Empty) PrevCena = "0";
            if (nowaCena == Convert.ToDecimal(PrevCena)) return;

            string columns = "bazy.nazwa,produkty.plu, produkty.nazwa, produkty.ean, produkty.cena";
            // Lists active products in other bases that have this EAN and a different price, so
            // products already at the new price are not offered.
            DataTable PCTable = FTD.DB.GetDTFromDB("select " + columns + " from produkty,bazy where produkty.pid_bazy=bazy.pid and skasowany='false' and ean='" + EANStr + "' and pid_bazy<>" + NewPid_bazy+
                " and cena<>"+New_cena);
            if (PCTable.Rows.Count == 0) return;
            Units U = new Units(columns, PCTable);
            U.Text = "Replikacja cen";
            U.Extra1Button.Visible = true;
            U.Extra2Button.Visible = true;
            U.Extra1Button.Text = "TAK";
            U.Extra2Button.Text = "NIE";
            U.Extra1Button.Left = 430;
            U.Extra2Button.Left = 510;
            U.TextLabel.Text = "Czy tym towarom również zmienić cenę na : " + nowaCena + " ?";
            U.ShowDialog();
            // Only the first extra button (TAK) applies the update, using the same conditions as
            // the list shown.
            if (U.NoOfExtraButton == 1)
            {
                FTD.SqlDB.LinkToDB("update produkty set cena=" + New_cena + " where skasowany='false' and ean='" + EANStr + "' and pid_bazy<>" + NewPid_bazy+
                    " and cena<>"+New_cena);
            }
        }

        /// <summary>
        /// Enables or disables the name box from the base's limits and register models, and sets
        /// onlyEta.
        /// </summary>
        private void EditNazwa()
        {
            Tools myTools = new Tools();
            List<int> ecrLimits = myTools.GetMaxParamEcr(PIDBazy);
            // Index 3 above zero locks the name of products not marked N, but index 4 other than 2
            // unlocks it again and ends the method.
            if (T.operacja.Text != "N" && ecrLimits[3] > 0) T.nazwa.Enabled = false;
            if (ecrLimits[4] != 2)
            {
                T.nazwa.Enabled = true;
                return;
            }
            DataTable modele = FTD.DB.GetDTFromDB("select model from kasy where pid_bazy=" + PIDBazy);
            int count_e = 0;
            int count_only_eta = 0;
            // The name stays editable only if every register model of the base is in the listed
            // set; one register outside it locks the name. A base with no registers gives 0 of 0,
            // which enables the name and sets onlyEta.
            foreach (DataRow dr in modele.Rows)
            {
                if (dr["model"].ToString().ToLower() == "mini e" || dr["model"].ToString().ToLower().Contains("alfa max") ||
                    dr["model"].ToString().ToLower().Contains("delta max") || dr["model"].ToString().ToLower().Contains("jota e")
                    || dr["model"].ToString().ToLower() == "telnelix k10" || dr["model"].ToString().ToLower() == "telnelix sigma"
                    || dr["model"].ToString().ToLower().Contains("online") || dr["model"].ToString().ToLower() == "eta" 
                    || dr["model"].ToString().ToLower() == "sprawdzarka cen"
                    || dr["model"].ToString().ToLower().Contains("sklep"))
                {
                    count_e++;
                    if (dr["model"].ToString().ToLower() == "sprawdzarka cen" || dr["model"].ToString().ToLower() == "eta") count_only_eta++;
                }
            }
            if (count_e == modele.Rows.Count)
            {
                T.nazwa.Enabled = true;
            }
            else
            {
                T.nazwa.Enabled = false;
            }
            if (count_only_eta == modele.Rows.Count) onlyEta = true; else onlyEta = false;
        }
    }
}
