/*
 * Keeps the terminal server in step with the local warehouse database and surfaces what the
 * terminals send back. The constructor starts the server if it is stopped and finds two status-bar
 * labels. A timer-driven Triger call polls the server for pending documents and new articles,
 * raising flags that become yellow balloons on the next call. It also periodically pushes
 * articles, contractors and document types out. Clicking a label opens a server list whose
 * callbacks turn a terminal document or article into a local form or record. Server calls are
 * bracketed by ST.Otworz and ST.Zamknij, and every public entry returns early while ST is null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    public class ServerTerminal
    {
        /// <summary>
        /// Local database access used for every SQL query here; ZrobKody uses a separate GridSuport
        /// connection instead.
        /// </summary>
        readonly DB DB = new DB();
        /// <summary>
        /// Stays null when constructing the server object throws, and that null is what makes each
        /// public method a no-op.
        /// </summary>
        public API_ServerTerm.ServerTerm ST;
        /// <summary>
        /// Created lazily on the first successful Triger call; the null test there is what makes
        /// the click handler and balloon set up only once.
        /// </summary>
        public API_ServerTerm.Dokumenty Doc;
        /// <summary>
        /// Pending new articles reported by terminals, created once in Triger and refreshed every
        /// third tick.
        /// </summary>
        API_ServerTerm.NoweTowary Art;       
        /// <summary>
        /// Tick counter for the periodic outbound sync in Triger; it is held at 3 after the first
        /// sync so the next one fires at 3600.
        /// </summary>
        int Counter;
        /// <summary>
        /// Balloon for new documents; it exists only after Triger's first pass, so BigBalloonArt
        /// checks it for null before hiding it.
        /// </summary>
        ToolTip BalloonDoc;
        ToolTip BalloonArt;
        /// <summary>
        /// Found in the constructor as the status-bar item right after the one named "t1"; it stays
        /// null if that lookup fails.
        /// </summary>
        ToolStripStatusLabel L1NewDoc;
        ToolStripStatusLabel L2NewArt;       
        // ------------------------
        int X2BallDoc;
        /// <summary>
        /// Horizontal offsets of the two balloons, recomputed by SetXForBalloon whenever label
        /// visibility can change the layout.
        /// </summary>
        int X1BallArt;
        /// <summary>
        /// Set by the server callbacks or by a count increase, and cleared when the balloon is
        /// shown, so each alarm yields one balloon.
        /// </summary>
        bool AlarmNewDoc;
        bool AlarmNewArticle;
        StatusStrip st;
        /// <summary>
        /// Counts Triger calls; at 3 it refreshes the pending lists and resets to 0.
        /// </summary>
        int TimerNewObj;
        /// <summary>
        /// Last seen counts of pending documents and articles; a balloon is raised only when the
        /// server's count rises above them.
        /// </summary>
        int ileDocs;
        int ileNewArt;

        /// <summary>
        /// The server object is created and started here, but no data is read until Triger runs.
        /// </summary>
        public ServerTerminal(StatusStrip st)
        {
            try
            {
                // If creation throws, the constructor stops here, leaving ST, st and both labels
                // null.
                ST = new API_ServerTerm.ServerTerm();
            }
            catch
            {
                return;
            }
            // A stopped server is started at once so that the Triger polling can open it.
            if (ST.AktywnyServer() == API_ServerTerm.StatusSerwera.Stopped)
            {
                ST.UruchomSerwer(null);
            }       
            // Znajdowanie odpowiednich kontrolek Labeli na pasku StatusStrip
            this.st = st;
            // Stops at the first item named "t1"; if none exists, x ends equal to Items.Count.
            int x = 0;
            for(; x < st.Items.Count; x++)
            {
                if (st.Items[x].Name == "t1")
                    break;
            }
            try
            {                
                // The article label is the "t1" item and the document label is the one after it. A
                // failed cast or a missing item is swallowed, leaving the labels null.
                L2NewArt = (ToolStripStatusLabel)st.Items[x];                
                L1NewDoc = (ToolStripStatusLabel)st.Items[x + 1];               
            }
            catch{}
            SetXForBalloon();
        }

        /// <summary>
        /// Probes the server by opening and at once closing it, and reports whether the open
        /// succeeded.
        /// </summary>
        public bool IsServerTerm()
        {
            if (ST == null ) return false;
            if(ST.Otworz(null))
            {
                ST.Zamknij();
                return true;
            }
            return false;
        }

        public void StopServer()
        {
            if (ST == null) return;
            // Passes false to WylaczSerwer.
            ST.WylaczSerwer(false);            
        }

        /// <summary>
        /// Meant to be called repeatedly. Each call shows any balloon flagged since the last call.
        /// It re-attaches lost server callbacks, runs the outbound sync at ticks 3 and 3600, and
        /// rescans the pending lists every third call.
        /// </summary>
        public void Triger()
        {
            if (ST == null) return;
            // Nothing happens while the server cannot be opened, so no counters advance during
            // that time.
            if (!ST.Otworz(null)) return;
            //------------
            if (Doc == null)
            {
                // Runs only on the first successful pass because Doc is assigned just below.
                // Documents already waiting at startup raise the alarm immediately and set the
                // baseline count.
                L1NewDoc.Click +=LabelBalloonDoc_Click;
                BalloonDoc = new ToolTip();
                BalloonDoc.IsBalloon = true;
                Doc = ST.Dokumenty();
                ST.Zamknij();
                if (Doc.CzySaDokumenty())
                {
                    DelegateNewDocument();
                    ileDocs = Doc.ile_dok;
                }
            }
            // The flag may have been set by the server callback between ticks. The balloon is
            // shown from this timer call rather than from the callback itself.
            if (AlarmNewDoc) { BigBalloonDoc();}            
            if (Doc.Delegate_NoweDok == null)// bywa, że delegat jest równy 'null' mimo że tabela zawiera dokumenty   
            {
                var s = ST.AktywnyServer();
                // The callback is re-attached only while the server status is neither Stopped nor
                // CloseOnLine.
                if (s != API_ServerTerm.StatusSerwera.Stopped && s != API_ServerTerm.StatusSerwera.CloseOnLine)
                {
                    Doc.Delegate_NoweDok = DelegateNewDocument;
                }
            }
            // ---------
            if (Art == null)
            {
                // Same one-time setup as for documents. Note that ST.Otworz is called again here
                // because the document branch closed the server.
                L2NewArt.Click +=L2NewArt_Click;
                BalloonArt = new ToolTip();
                BalloonArt.IsBalloon = true;
                ST.Otworz(null);
                Art = ST.NoweTowary();
                ST.Zamknij();
                if (Art.CzySaNoweTow())
                {
                    DelegateNewArticle();
                    ileNewArt = Art.ile_poz;
                }                
            }
            if (AlarmNewArticle) { BigBalloonArt();}            
            if (Art.Delegate_NoweTowary == null)
            {
                var s = ST.AktywnyServer();
                if (s != API_ServerTerm.StatusSerwera.Stopped && s != API_ServerTerm.StatusSerwera.CloseOnLine)
                {
                    Art.Delegate_NoweTowary = DelegateNewArticle;
                }                
            }
            //------------------------
            Counter++;
            // Example: calls 1–2 do nothing, call 3 syncs and holds Counter at 3. Calls then raise
            // it to 3600, which syncs again, 3597 calls after the first sync, and resets it to 3.
            if (Counter == 3 || Counter == 3600) // uaktualniam towary i dokumenty kliencko serwerowo
            {
                Counter = 3;
                InitArticle(false);
                SendKontraheAndType();
            }
            // -----------
            TimerNewObj++;
            if (TimerNewObj == 3)                
            {
                if (Art != null)
                {
                    ST.Otworz(null);
                    Art.Odswiez();
                    ST.Zamknij();
                    // Lowering the baseline when entries have been consumed lets later additions
                    // raise a fresh alarm. For example, with a baseline of 5, a count of 2 then 3
                    // alarms at 3.
                    if (ileNewArt > Art.ile_poz) ileNewArt = Art.ile_poz;
                    if (Art.CzySaNoweTow())
                    {                        
                        if (Art.ile_poz > ileNewArt)
                        {                            
                            DelegateNewArticle();
                            ileNewArt = Art.ile_poz;
                        }                       
                    }
                }
                if (Doc != null)
                {
                    ST.Otworz(null);
                    Doc.Odswiez();
                    ST.Zamknij();
                    // Same baseline logic as for articles, applied to pending documents.
                    if (ileDocs > Doc.ile_dok) ileDocs = Doc.ile_dok;
                    if (Doc.CzySaDokumenty())
                    {
                        if (Doc.ile_dok > ileDocs)
                        {
                            DelegateNewDocument();
                            ileDocs = Doc.ile_dok;
                        }
                    }
                }
                TimerNewObj = 0;
            }            
        }

        /// <summary>
        /// Pushes every warehouse's non-deleted products to the server as stationary-terminal
        /// bases, then removes server bases whose warehouse has no products. It returns true when
        /// at least one warehouse row was found. It skips everything while a terminal conversation
        /// or transfer is in progress.
        /// </summary>
        public bool InitArticle(bool ForceAll)
        {
            if (ST == null) return false;           
            var newBaseDel = false;            
            if (ST.AktywnyServer() == API_ServerTerm.StatusSerwera.Converation ||
                ST.AktywnyServer() == API_ServerTerm.StatusSerwera.WaitForTransfer)
                return false;            
            // Products without an EAN get their PLU copied in first, so every product sent below
            // has a lookup key.
            DB.SQLCmd("UPDATE produkty SET ean = plu WHERE ean IS NULL OR ean = ''");
            //zczytuje towary z bazy komputerowej i wrzuca na serwer terminali
            if (ST.Otworz(null))
            {                
                var bazy = ST.BazyTow();
                // The empty do-while calls Usun repeatedly until it returns false, clearing the
                // server's bases before they are rebuilt.
                if (ForceAll) // jak str. asortymentowe są wywoływane z formy StMagazyn(funkcja InitTerm) to wszystkie powinny się uaktualnić 
                {
                    do
                    {
                    }
                    while (bazy.Usun());
                }
                var k = DB.GetDTFromDB("SELECT COUNT(magazyn_produkty.pid) AS cnt, magazyn_produkty.id_mag, magazyn.nazwa FROM magazyn_produkty INNER JOIN produkty ON magazyn_produkty.pid_towaru = produkty.pid INNER JOIN magazyn ON magazyn_produkty.id_mag = magazyn.id WHERE (produkty.skasowany = 'false') GROUP BY magazyn_produkty.id_mag, magazyn.nazwa");
                for (var i = 0; i < k.Rows.Count; i++)
                {
                    newBaseDel = true;
                    var i_tow = 0;
                    // A missing base is added with a product count of 0. An existing base
                    // contributes its current product count for the comparison below.
                    if (!bazy.Znajdz((int)k.Rows[i]["id_mag"]))
                    {
                        bazy.Dodaj((int)k.Rows[i]["id_mag"], k.Rows[i]["nazwa"].ToString(), API_ServerTerm.RodzajBazyTow.TerminalStacjonarny);
                        
                    }
                    else i_tow = bazy.ZliczTowary();
                    // A base is rebuilt only when the local count differs from the server's.
                    // Example: 120 local products against 118 on the server triggers a resend,
                    // while 120 against 120 is skipped even if prices changed.
                    if ((Convert.ToInt32(k.Rows[i]["cnt"]) > 0) && (Convert.ToInt32(k.Rows[i]["cnt"]) != i_tow))
                    {
                        var d = DB.GetDTFromDB("SELECT produkty.ean, produkty.nazwa, magazyn_produkty.ilosc, produkty.cena, produkty.pid_bazy, produkty.plu, grupy.grupa, produkty.cena_zak FROM magazyn_produkty INNER JOIN produkty ON magazyn_produkty.pid_towaru = produkty.pid LEFT JOIN grupy ON produkty.pid_grupy = grupy.pid WHERE (produkty.skasowany = 'false') AND (magazyn_produkty.id_mag = " + k.Rows[i]["id_mag"] + ")");
                        // The located or freshly added base is removed and added again empty, then
                        // refilled row by row.
                        bazy.Usun();
                        bazy.Dodaj((int)k.Rows[i]["id_mag"], k.Rows[i]["nazwa"].ToString(), API_ServerTerm.RodzajBazyTow.TerminalStacjonarny);
                        if (d.Rows.Count > 0)
                        {
                            var tool = new Tools();
                            tool.InitMessage(12);
                            // The pid_bazy of the first product row selects which
                            // alternative-barcode rows are sent below.
                            var mainPidBazy = (int) d.Rows[0]["pid_bazy"];
                            for (var a = 0; a < d.Rows.Count; a++)
                            {
                                // The progress message updates about ten times per pass. For
                                // example, 250 rows gives proc 25, so messages appear at rows 0,
                                // 25, 50 and so on. Fewer than 10 rows gives proc 1. The 1 ms
                                // sleep every 50 rows briefly yields the thread.
                                var proc = d.Rows.Count/10;
                                if (proc == 0) proc = 1;
                                if (a%50 == 0) System.Threading.Thread.Sleep(1);
                                if (a%proc == 0) tool.SetMessage("wysyłam towary do serwera terminali ....");
                                var ean = d.Rows[a]["ean"].ToString();
                                bazy.DodajTowar(
                                    ean, d.Rows[a]["nazwa"].ToString(), Convert.ToDouble(d.Rows[a]["ilosc"]),
                                    Convert.ToDouble(d.Rows[a]["cena"]), d.Rows[a]["grupa"].ToString(),
                                    d.Rows[a]["cena_zak"].ToString(), d.Rows[a]["plu"].ToString());
                            }
                            tool.EndMessage();
                            tool.InitMessage(12);
                            d = DB.GetDTFromDB(
                                "SELECT produkty.ean AS e1, wielokody.ean AS e2 FROM wielokody INNER JOIN produkty ON wielokody.pid_towaru = produkty.pid WHERE (wielokody.pid_bazy = " + mainPidBazy + ")");
                            for (var b = 0; b < d.Rows.Count; b++)
                            {
                                var proc = d.Rows.Count / 10;
                                if (proc == 0) proc = 1;
                                if (b % 50 == 0) System.Threading.Thread.Sleep(1);
                                if (b % proc == 0) tool.SetMessage("wysyłam wielokody do serwera terminali ....");
                                var e1 = d.Rows[b]["e1"].ToString();
                                var e2 = d.Rows[b]["e2"].ToString();
                                // Each pair links a product's main EAN (e1) with an extra EAN (e2)
                                // on the current server base.
                                bazy.DodajDodEan(e1, e2);
                            }
                            tool.EndMessage();
                        }
                    }
                }
                bazy.Odswiez();
                for (var i = 0; i < bazy.ile_baz; i++)
                {
                    // Bases with a non-positive id are stepped over and never removed by this
                    // pass.
                    if (bazy.id_bazy <= 0)
                    {
                        bazy.Nastepny();
                        continue;
                    }                                
                    var numTowar = 0;
                    try
                    {
                        // A failed count leaves numTowar at 0, so that base is removed just like
                        // an empty warehouse.
                        numTowar = (int)DB.GetValueSQL(
                            "SELECT count(produkty.pid) FROM magazyn_produkty INNER JOIN produkty ON magazyn_produkty.pid_towaru = produkty.pid WHERE (produkty.skasowany = 'false') AND (magazyn_produkty.id_mag = " + bazy.id_bazy + ")");
                    }
                    catch
                    {

                    }
                    if (numTowar == 0) 
                    {
                        bazy.Usun();
                    }
                    else bazy.Nastepny();
                }
                ST.Zamknij(); 
            }
            return newBaseDel;            
        }

        /// <summary>
        /// Mirrors one product's change onto every server base of a warehouse that stocks it. Attr
        /// 'D' removes the product by EAN; any other value updates or adds it, including its extra
        /// EANs. A product marked deleted returns no rows on the update path, so nothing changes.
        /// </summary>
        public void UpdateArticle(char Attr, int PIDTowaru)
        {
            if (ST == null) return;           
            if (ST.Otworz(null))
            {
                DataTable dt;
                API_ServerTerm.BazyTow sTbazy;
                if (Attr != 'D')//aktualizuj                
                {
                    dt = DB.GetDTFromDB("SELECT produkty.ean, produkty.cena, magazyn_produkty.ilosc, produkty.nazwa AS nazwa_tow, magazyn.id, magazyn.nazwa AS nazwa_mag, produkty.plu, grupy.grupa, produkty.cena_zak FROM produkty INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru INNER JOIN magazyn ON magazyn_produkty.id_mag = magazyn.id LEFT JOIN grupy ON produkty.pid_grupy = grupy.pid WHERE (produkty.skasowany = 'false') AND (produkty.pid = " + PIDTowaru + ")");
                    if (dt.Rows.Count > 0)
                    {
                        sTbazy = ST.BazyTow();
                        for (var i = 0; i < dt.Rows.Count; i++)
                        {
                            var d2 = DB.GetDTFromDB("select * from wielokody where pid_towaru=" + PIDTowaru);
                            // Warehouses with no matching server base are skipped; bases are
                            // created only by InitArticle.
                            if (sTbazy.Znajdz((int)dt.Rows[i]["id"]))
                            {
                                var ean = dt.Rows[i]["ean"].ToString();
                                API_ServerTerm.Towar t = sTbazy.ZnajdzTowar(ean);
                                t.cena = Convert.ToDouble(dt.Rows[i]["cena"]);
                                t.ilosc = Convert.ToDouble(dt.Rows[i]["ilosc"]);
                                t.nazwa = dt.Rows[i]["nazwa_tow"].ToString();
                                t.pole1 = dt.Rows[i]["grupa"].ToString();
                                t.pole2 = dt.Rows[i]["cena_zak"].ToString();
                                t.pole3 = dt.Rows[i]["plu"].ToString();
                                // An existing record is changed and its extra EANs are cleared. A
                                // missing one gets its EAN set and is added. Both cases then
                                // receive the current extra EANs, so the server list matches
                                // wielokody.
                                if (!t._db_null)
                                {
                                    t.Zmien();
                                    t.UsunDodEany();
                                }
                                else
                                {
                                    t.ean = ean;
                                    t.Dodaj();
                                }
                                for (int j = 0; j < d2.Rows.Count; j++)
                                {
                                    var edod = d2.Rows[j]["ean"].ToString();
                                    t.DodajDodEan(edod);
                                }
                            }
                        }
                    }
                    
                }
                else // usun
                {
                    // This query has no deleted-flag filter, so the product is removed from every
                    // server base of a warehouse that still lists it.
                    dt = DB.GetDTFromDB("SELECT  magazyn_produkty.id_mag, produkty.ean FROM    produkty INNER JOIN magazyn_produkty ON produkty.pid = magazyn_produkty.pid_towaru WHERE   (produkty.pid = " + PIDTowaru + ")");
                    sTbazy = ST.BazyTow();
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        if (sTbazy.Znajdz((int)dt.Rows[i]["id_mag"]))
                        {
                            var ean = dt.Rows[i]["ean"].ToString();
                            var t = sTbazy.ZnajdzTowar(ean);
                            if (!t.db_null) t.Usun();
                        }
                    }
                }                
                ST.Zamknij();
            }
        }

        /// <summary>
        /// Replaces the server's document-type list with the seven fixed codes and its contractor
        /// list with every row of kontrahenci. The same conversation/transfer guard as InitArticle
        /// applies.
        /// </summary>
        public void SendKontraheAndType()
        {
            if (ST == null) return;
            if (ST.AktywnyServer() == API_ServerTerm.StatusSerwera.Converation ||
                ST.AktywnyServer() == API_ServerTerm.StatusSerwera.WaitForTransfer)
                return;
            ST.Otworz(null);
            var t = ST.Typy();
            t.UsunWszystko();
            t.Dodaj("BO", "");
            t.Dodaj("PZ", "");
            t.Dodaj("FV", "");
            t.Dodaj("MM", "");
            t.Dodaj("ZZ", "");
            t.Dodaj("INW", "");
            t.Dodaj("KODY", "");
            var k = ST.Kontrahenci();
            k.UsunWszystko();
            var d = DB.GetDTFromDB("SELECT * FROM kontrahenci");
            for (var i = 0; i < d.Rows.Count; i++)
                k.Dodaj(d.Rows[i]["nazwa"].ToString(), d.Rows[i]["nip"].ToString(), (int)d.Rows[i]["pid"]);
            ST.Zamknij();
        }

        /// <summary>
        /// Recreates a portable-terminal base named NazwaBazy from a list of API_ServerTerm.Towar
        /// objects. Any base already under that name is removed first. Each item is sent with
        /// quantity 0.
        /// </summary>
        public void SendToST(System.Collections.ArrayList ar, int pid_bazy, string NazwaBazy)
        {
            if (ST == null) return;
            DataTable dt = new DataTable();
            ST.Otworz(null);
            var b = ST.BazyTow();
            if (b.Znajdz(NazwaBazy))
                b.Usun();
            if(!b.Dodaj(pid_bazy, NazwaBazy, API_ServerTerm.RodzajBazyTow.TerminalPrzenosny))
            {
                MessageBox.Show("Błąd podczas zakładania nowej bazy!", MiniMag.Properties.Resources.Title);
                return;
            }
          
            for (var i = 0; i < ar.Count; i++)
            {             
                b.DodajTowar((ar[i] as API_ServerTerm.Towar).ean, (ar[i] as API_ServerTerm.Towar).nazwa,
                0, (ar[i] as API_ServerTerm.Towar).cena, (ar[i] as API_ServerTerm.Towar).pole1, (ar[i] as API_ServerTerm.Towar).pole2, (ar[i] as API_ServerTerm.Towar).pole3);
                
                // Each item's ilosc field is read as a product pid and used to look up its extra
                // EANs, which are attached to the item's main EAN.
                var id = (int)(ar[i] as API_ServerTerm.Towar).ilosc;
                dt = DB.GetDTFromDB("select ean from wielokody where pid_towaru=" + id);
                for (var x = 0; x < dt.Rows.Count; x++)
                {
                    var ean = (ar[i] as API_ServerTerm.Towar).ean;
                    var edod = dt.Rows[x]["ean"].ToString();
                    b.DodajDodEan(ean, edod);
                }
            }
            ST.Zamknij();
        }

        public void ChoiseDoc(API_ServerTerm.ApiTypeOfDoc td, NowePrzychodzace DocForm)
        {
            // The server list calls MakeDocumentFromST when a document is chosen. Label visibility
            // is rechecked afterwards because documents may have been consumed.
            var fgm = new API_ServerTerm.FormForGM { MakeDokument = MakeDocumentFromST };
            fgm.ShowDocs(td, DocForm);
            RefreshBalloonDoc();// odswieza balonik
        }

        /// <summary>
        /// Maps the terminal document's type to a local type id (BO 1, PZ 2, MM 3, ZZ 4, any other
        /// such as FV or INW 2) and sends KODY to ZrobKody. It then opens the matching form, or
        /// fills DocForm when one is supplied.
        /// </summary>
        void MakeDocumentFromST(int pid, object DocForm)
        {
            if (ST == null) return;

            ST.Otworz(null);
            Doc.Odswiez();
            var found = Doc.ZnajdzDok(pid);
            // Baza zostaje otwarta: formularz dokumentu czyta jeszcze jego pozycje (DajPozyDok) i usuwa go (Usun)
            if (!found) return;
            
            switch (Doc.typ)
            {
                case "PZ" : Doc.id_typu_dok = 2;
                    break;
                case "ZZ": Doc.id_typu_dok = 4;
                    break;
                case "BO": Doc.id_typu_dok = 1;
                    break;
                case "MM": Doc.id_typu_dok = 3;
                    break;
                case "KODY": ZrobKody(pid);
                    return;
                default:
                    Doc.id_typu_dok = 2;// domyślnie przyjęcie zewnętrzne
                    break;
            }
            var id_mag = Doc.id_bazy;
            // Converts the server's base id into a local warehouse id; see converId for the id
            // ranges.
            converId(ref id_mag, true);           
            // Without a target form, FV opens an invoice and INW opens a stock-count form, each
            // filled from Doc. Any other type opens a modal NowePrzychodzace.
            if(DocForm == null)
            {
                if(Doc.typ == "FV")
                {
                    var fv = new FakturaVAT(0);
                    fv.Show();
                    ST.Otworz(null);
                    fv.FillFV(Doc, null);
                    ST.Zamknij();
                    return;
                }
                if (Doc.typ == "INW")
                {
                    var inw = new SpisZnatury();
                    inw.idMag = id_mag;
                    inw.Show();
                    ST.Otworz(null);
                    inw.FillPoz(Doc, null);
                    ST.Zamknij();
                    return;
                }

                var d = new NowePrzychodzace(Doc.id_typu_dok, Doc);
                d.id_mag = id_mag;
                d.ShowDialog();
            }                

            else
            {
                var magObsluga = new MagazynObsluga();
                // If the form already has a warehouse that differs from the document's, the user
                // chooses whether to switch. If the form has none, the document's warehouse is
                // taken without asking.
                if ((DocForm as NowePrzychodzace).id_mag > 0)
                {
                    if(id_mag > 0 && (DocForm as NowePrzychodzace).id_mag != id_mag)
                    {
                        string wybranyMag = (DocForm as NowePrzychodzace).mag_textBox.Text;
                        string dok = magObsluga.NazwaMagPoId(Doc.id_bazy);
                        if (MessageBox.Show("Wybrałeś: " + wybranyMag + " a dokument jest na: " + dok + "\nZmienić magazyn?",
                            MiniMag.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            (DocForm as NowePrzychodzace).id_mag = id_mag;
                            (DocForm as NowePrzychodzace).mag_textBox.Text = magObsluga.NazwaMagPoId(id_mag);
                        }
                    }              
                                       
                }               
                else
                {
                    (DocForm as NowePrzychodzace).id_mag = id_mag;
                    (DocForm as NowePrzychodzace).mag_textBox.Text = magObsluga.NazwaMagPoId(id_mag);
                }
                (DocForm as NowePrzychodzace).Doc = Doc;
                (DocForm as NowePrzychodzace).FillItems(null);
                // A contractor id of 0 or less leaves the form's contractor untouched.
                if (Doc.id_kontrahe > 0)
                {
                    (DocForm as NowePrzychodzace).FillKontrahe(Doc.id_kontrahe);
                }              
            }
        }

        /// <summary>
        /// Ustawia Doc na dokumencie pid odczytanym na nowo z otwartej bazy serwera: zegar (Triger) odświeża Doc
        /// i zamyka bazę także wtedy, gdy okno dokumentu jest otwarte
        /// </summary>
        public bool ZnajdzDokument(int pid)
        {
            // Returns false when the server is missing, documents were never loaded, or the open
            // fails.
            if (ST == null || Doc == null || !ST.Otworz(null)) return false;
            Doc.Odswiez();
            return Doc.ZnajdzDok(pid);
        }

        /// <summary>
        /// Re-entry guard: a click that arrives while a previous one is still being handled is
        /// ignored.
        /// </summary>
        bool isc;
        void LabelBalloonDoc_Click(object sender, EventArgs e)
        {
            if (ST == null) return;
            if (isc) return;            
            isc = true;
            ChoiseDoc(API_ServerTerm.ApiTypeOfDoc.Wszystkie, null);
            isc = false;
        }
        
        /// <summary>
        /// Clears the alarm before showing, hides the article balloon, and recomputes offsets
        /// because making the label visible shifts the status bar. The balloon appears at the main
        /// form's bottom for 4000 ms.
        /// </summary>
        void BigBalloonDoc()
        {
            if (ST == null) return;
            AlarmNewDoc = false;
            if(BalloonArt!=null)BalloonArt.Hide(MainForm.MForm);
            L1NewDoc.Visible = true;
            SetXForBalloon();
            BalloonDoc.BackColor = Color.Yellow;
            BalloonDoc.ToolTipTitle = "Serwer Terminali";
            BalloonDoc.Show(
                "Pojawiły się nowe dokumenty w Serwerze terminali.\n\nKliknij tu, aby je wczytać",
                MainForm.MForm, X2BallDoc, MainForm.MForm.Height, 4000);
        }

        /// <summary>
        /// Hides the document label once the server reports no pending documents. It assumes Doc
        /// was already set by Triger.
        /// </summary>
        public void RefreshBalloonDoc()
        {
            if (ST == null) return;
            ST.Otworz(null);
            Doc.Odswiez();
            ST.Zamknij();
            if (!Doc.CzySaDokumenty())
            {
                L1NewDoc.Visible = false;
            }
        }

        /// <summary>
        /// Only raises a flag; Triger shows the balloon on its next call.
        /// </summary>
        void DelegateNewDocument()
        {            
            AlarmNewDoc = true;
        }

        void BigBalloonArt()
        {
            if (ST == null) return; 
            if (BalloonDoc!=null)BalloonDoc.Hide(MainForm.MForm);
            AlarmNewArticle = false;
            L2NewArt.Visible = true;
            SetXForBalloon();
            BalloonArt.BackColor = Color.Yellow;
            BalloonArt.ToolTipTitle = "Serwer Terminali";
            BalloonArt.Show(
                "Pojawiły się nowe towary w Serwerze terminali.\n\nKliknij tu, aby je założyć.",
                MainForm.MForm, X1BallArt, MainForm.MForm.Height, 4000);
        }

        public void RefreshBalloonArt()
        {
            if (ST == null) return;
            ST.Otworz(null);
            Art.Odswiez();
            ST.Zamknij();
            if (!Art.CzySaNoweTow())
            {
                L2NewArt.Visible = false;
            } 
        }

        /// <summary>
        /// Serves as both the server callback and the direct call from Triger; either way only the
        /// flag is set.
        /// </summary>
        void DelegateNewArticle()
        {            
            AlarmNewArticle = true;
        }

        /// <summary>
        /// Chosen entries from the server's new-article list come back through NewArticle(string),
        /// which adds each one to the last-sent base.
        /// </summary>
        void L2NewArt_Click(object sender, EventArgs e)
        {
            if (ST == null) return;
            var fgm = new API_ServerTerm.FormForGM { NewArticle = NewArticle };
            fgm.ShowDocs(API_ServerTerm.ApiTypeOfDoc.Nowe_Towary, null);
            RefreshBalloonArt();
        }       

        // tworzy nowy towar na podstawie odczytanego z server terminali        
        void NewArticle(string ean)
        {
            NewArticle(ean, 0);
        }

        /// <summary>
        /// Opens a new-product form prefilled from the terminal's pending article. It removes the
        /// pending entry only if the form saved. A pidBazy of 0 means use the base the article
        /// arrived from, or ask the user when that cannot be resolved.
        /// </summary>
        void NewArticle(string ean, int pidBazy)
        {
            if (ST == null) return;
            var grs = new GridSuport();
            ST.Otworz(null);
            var ntow = ST.NoweTowary();
            if (ntow.Znajdz(ean))
            {
                int pid;
                if (pidBazy == 0)
                {
                    // ostatnio przesłana baza terminala
                    pid = ntow.id_bazy;
                    // Converts the article's warehouse id to a database id. A lookup failure gives
                    // 0, which leads to the base picker.
                    converId(ref pid, false);
                    if (pid == 0)
                    {
                        var unt = new Units("bazy") { Text = "Wybierz bazę" };
                        unt.ShowDialog();
                        pid = unt.m_pid;
                    }
                }
                else
                    pid = pidBazy;
                // Reached when the picker was cancelled or returned nothing; no form is shown.
                if (pid == 0) return;
                var newTow = new Towar(grs, Towary.Operation.New, pid, (TabArticle)null){Terminal = true};
                newTow.ean.Text = ntow.ean;
                newTow.nazwa.Text = ntow.nazwa;               
                newTow.cena.Text = ntow.cena.ToString();
                newTow.ShowDialog();
                // The server is reopened after the modal form before removing the pending entry.
                ST.Otworz(null);
                if (newTow.ArtSaved)
                {
                    ntow.Usun();
                }
            }
            ST.Zamknij();
            MainForm.MForm.RefreshAllOpenTabsBaza();
        }

        /// <summary>
        /// Adds up the widths of visible status-bar items. X1BallArt is the left edge of "t1", and
        /// X2BallDoc is the left edge of "t2" plus 50. Example: visible widths 100 and 80 before
        /// "t1", which is 60 wide, give X1 180 and X2 290.
        /// </summary>
        void SetXForBalloon()
        {
            var x = 0;
            for (var i = 0; i < st.Items.Count; i++)
            {
                if(!st.Items[i].Visible)
                    continue;
                if (st.Items[i].Name == "t1")  X1BallArt = x;
                if (st.Items[i].Name == "t2") X2BallDoc = x + 50;
                x += st.Items[i].Width;
            }
        }      

        // zmienia id magazynu na id bazy danych lub odwrotnie 
        // id_bazy - id przekazywane ze serwera tera
        //id_mag = id którym posługujemy się w bazie

        void converId(ref int id, bool NaIdMag)
        {
            if (id == 0) return;
            if(id < 0) id = id*-1;
            // Below 1000000 the id is already a warehouse id, so it is unchanged when NaIdMag is
            // true. For example, 7 becomes the pid_bazy of warehouse 7 when NaIdMag is false.
            if(id < 1000000)
            {
                if (!NaIdMag)
                {
                    try
                    {
                        id = (int)DB.GetValueSQL("select pid_bazy from magazyn where id=" + id);
                    }
                    catch
                    {
                        id = 0;
                    }
                }
            }
            else
                if(id > 100000000)
                {
                    // Above 100000000 the id carries a database id. For example, 100000005 becomes
                    // 5, which is then mapped to the warehouse whose pid_bazy is 5 when NaIdMag is
                    // true.
                    id = id - 100000000;
                    if (NaIdMag)
                    {
                        try
                        {
                            id = (int)DB.GetValueSQL("select id from magazyn where pid_bazy=" + id);
                        }
                        catch
                        {
                            id = 0;
                        }
                    }
                }
                else
                    if(id > 1000000 && id < 2000000) // BOM
                    {
                        // The 1000000–2000000 range holds a bom pid: 1000012 reads the pid_mag of
                        // bom 12. That warehouse id is then turned into a pid_bazy if NaIdMag is
                        // false. Any failed lookup yields 0.
                        id = id - 1000000;
                        try
                        {
                            id = (int)DB.GetValueSQL("select pid_mag from bom where pid_bom=" + id);
                        }
                        catch
                        {
                            id = 0;
                        }
                        if (!NaIdMag)
                        {
                            try
                            {
                                id = (int)DB.GetValueSQL("select pid_bazy from magazyn where id=" + id);
                            }
                            catch
                            {
                                id = 0;
                            }
                        }
                    }
                    else
                        if (id > 2000000 && id < 3000000) // PZ
                        {
                            // Same two-step lookup as the bom range, using the pz table's
                            // warehouse.
                            id = id - 2000000;
                            try
                            {
                                id = (int)DB.GetValueSQL("select pid_mag from pz where pid_pz=" + id);
                            }
                            catch
                            {
                                id = 0;
                            }
                            if (!NaIdMag)
                            {
                                try
                                {
                                    id = (int)DB.GetValueSQL("select pid_bazy from magazyn where id=" + id);
                                }
                                catch
                                {
                                    id = 0;
                                }
                            }
                        }
                        else
                            if (id > 3000000 && id < 4000000) // MM
                            {
                                // Same lookup again, using the mm document's source warehouse.
                                id = id - 3000000;
                                try
                                {
                                    id = (int)DB.GetValueSQL("select pid_mag_zrod from mm where pid_mm=" + id);
                                }
                                catch
                                {
                                    id = 0;
                                }
                                if (!NaIdMag)
                                {
                                    try
                                    {
                                        id = (int)DB.GetValueSQL("select pid_bazy from magazyn where id=" + id);
                                    }
                                    catch
                                    {
                                        id = 0;
                                    }
                                }
                            }
        }
        
        /// <summary>
        /// Turns a KODY document into a product list for a chosen or newly created database. It
        /// then deletes the document and calls Usun on a fresh NoweTowary. Cancelling the dialog,
        /// or not finding the document again, stops before any change.
        /// </summary>
        void ZrobKody(int pid)
        {
            var gsp = new GridSuport();
            var et = new Etykiety();
            et.ShowDialog();
            if (!et.ok || !ZnajdzDokument(pid)) return;
            int id;
            int _id;
            if (!et.nowa)
            {
                id = et.pidBazy;
                gsp.DB.SQLCmd("DELETE FROM produkty WHERE pid_bazy=" + id);
                _id = (int)gsp.DB.GetValueSQL("SELECT pid FROM vat WHERE pid_bazy=" + id);
            }
            else
            {
                var dtbz = new DataTable();
                // A new database gets a single vat row (id 1, 23, "23%") copied in, and that row's
                // pid is attached to every product below.
                id = new Tools().CreateNewArticleDB(dtbz, et.nazwaBazy, false, false, -10087);
                var dt2 = gsp.DB.GetDTFromDB("select * from vat where pid=0");
                DataRow dr2 = dt2.NewRow();
                dr2["id"] = 1;
                dr2["vat"] = 23;
                dr2["symbol"] = "23%";
                dt2.Rows.Add(dr2);
                gsp.SqlDB.CopyTable(dt2, "vat", 'D', SqlDB.ValidateKey.None, id, "pid_bazy");
                _id = (int)gsp.DB.GetValueSQL("SELECT pid FROM vat WHERE pid_bazy='" + id + "'");
            }
            var dtT = gsp.DB.GetDTFromDB("select * from produkty where pid=0");
            ST.Otworz(null);
            // The first document item is read before the loop, and Nastepny advances afterwards.
            // So one row is added before the end is checked, and PLUs are numbered 1, 2, 3 in
            // document order.
            var pzdok = Doc.DajPozyDok();
            int c = 1;
            while (true)
            {
                var dr = dtT.NewRow();
                dr["nazwa"] = pzdok.nazwa;
                dr["plu"] = c;
                dr["cena"] = pzdok.cena;
                dr["ean"] = pzdok.ean;
                dr["id_vat"] = 1;
                dr["pid_vat"] = _id;
                dr["id_grupy"] = 0;
                dr["id_jm"] = 0;
                dr["bl"] = false;
                dr["skasowany"] = false;
                dr["op"] = false;
                dtT.Rows.Add(dr);
                if(!pzdok.Nastepny()) break;
                c++;
            }
            // All rows are copied in one call, tagged with the target database id in pid_bazy.
            gsp.SqlDB.CopyTable(dtT, "produkty", 'D', SqlDB.ValidateKey.None, id, "pid_bazy");
            Doc.Usun();
            ST.NoweTowary().Usun();
            ST.Zamknij();
        }
    }
}
