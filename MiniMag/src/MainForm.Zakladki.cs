/*
 * Loads application settings from the parametry table into MainForm fields. It also opens or
 * reuses tabs in tabControl1 for tree nodes and fills the navigation tree with shops, cash
 * registers and their bases. Each setting follows one pattern: look up a row by nazwa, insert a
 * bare row when it is absent, and fall back to a hard-coded default whenever reading its wartosc
 * throws. Tabs and tree nodes are linked through nodeID tags compared by pid and nazwa. Both
 * CreateTabIfNotExist overloads reuse a tab with an equal tag and build a new page only when none
 * exists, guarded by the m_sem_tab and m_sem_tab2 flags. The report menu handlers pick a node by
 * child index before calling CreateTabIfNotExist, so those indices must agree with the tree that
 * RefreshTreeView and the Select* methods build.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MiniMag
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Odczyt typu faktury z bazy
        /// </summary>
        private void setFaktura()
        {
            // One GridSuport instance serves every lookup in this method; each setting below
            // repeats the same query, insert-if-missing and read-with-default sequence, so a new
            // setting should copy all three steps.
            GridSuport g=new GridSuport();
            // LinkToDBToDR yields a single row or null, and the null check below treats null as
            // meaning no row with this nazwa exists yet.
            DataRow d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'fak_typ'");
            // A missing row is created with only nazwa filled in, so a later start finds it. Here
            // d stays null, so the read below still throws and this run uses the default.
            if(d==null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('fak_typ')");
            try
            {
                // The stored text is parsed to an int, e.g. '2' gives 2. A null d, a null value
                // (the string cast of DBNull throws) and text that is not a number all throw and
                // land in the catch.
                m_faktura_typ = Convert.ToInt32((string)d["wartosc"]);
            }
            catch ///spowodowane np. przez wartość null jako efekt nie stworzenia nieistniejącego wpisu
            {
                // Fallback invoice type used whenever the read above throws for any reason.
                m_faktura_typ = 1;
            }

            // Unlike fak_typ, this and the later values are kept as strings without parsing, so
            // any stored text, an empty string included, is taken as it is.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'prefix'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('prefix')");
            try
            {
                m_prefix = (string)d["wartosc"];
            }
            catch
            {
                m_prefix = "FA";
            }
            
			// kor_prefix, ru_prefix and fp_prefix follow the same steps; each has its own
			// fallback, which is used only when the read throws and never when the stored text is
			// merely empty.
			d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'kor_prefix'");
			if (d == null)
				g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('kor_prefix')");
			try
			{
				m_Korekta_prefix = (string)d["wartosc"];
			}
			catch
			{
				m_Korekta_prefix = "FKOR";

			}
			
			d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'ru_prefix'");
			if (d == null)
				g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('ru_prefix')");
			try
			{
				m_RU_prefix = (string)d["wartosc"];
			}
			catch
			{
                m_RU_prefix = "RA";

			}

            // The fp_prefix fallback is 'FP'; the four prefix settings are read independently, so
            // some may come from the database while others use their defaults.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'fp_prefix'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('fp_prefix')");
            try
            {
                m_Proform_prefix = (string)d["wartosc"];
            }
            catch
            {
                m_Proform_prefix = "FP";

            }
            
            // An empty stored string is kept instead of 'gotówka', because only an exception
            // triggers the fallback.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'sposob_platnosci'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('sposob_platnosci')");
            try
            {
                m_sposob_platnosci = (string)d["wartosc"];
            }
            catch
            {
                m_sposob_platnosci = "gotówka";
            }

            // The settings from here to adres_firm fall back to an empty string, so code that uses
            // these fields must cope with empty values as well as stored ones.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'Niedozwolone_znaki'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('Niedozwolone_znaki')");
            try
            {
                m_Niedozwolone_znaki = (string)d["wartosc"];
            }
            catch
            {
                m_Niedozwolone_znaki = "";
            }
            
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'pz_sumy'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('pz_sumy')");
            try
            {
                m_pz_sumy = (string)d["wartosc"];
            }
            catch
            {
                m_pz_sumy = "";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'druk_kodkreskowy'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('druk_kodkreskowy')");
            try
            {
                m_druk_kodkreskowy = (string)d["wartosc"];
            }
            catch
            {
                m_druk_kodkreskowy = "";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'enter_magtowary'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('enter_magtowary')");
            try
            {
                m_enter_magtowary = (string)d["wartosc"];
            }
            catch
            {
                m_enter_magtowary = "";
            }

            // The three firm address parts are read separately; one can hold stored text while the
            // others stay empty.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'miasto_firm'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('miasto_firm')");
            try
            {
                m_miasto = (string)d["wartosc"];
            }
            catch
            {
                m_miasto = "";
            }
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'kod_firm'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('kod_firm')");
            try
            {
                m_kod = (string)d["wartosc"];
            }
            catch
            {
                m_kod = "";
            }
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'adres_firm'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('adres_firm')");
            try
            {
                m_adres = (string)d["wartosc"];
            }
            catch
            {
                m_adres = "";
            }

            // The rate settings vat and vat1 to vat6 are stored and defaulted as strings and are
            // not parsed here, so any stored text reaches the fields unchanged.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat')");
            try
            {
                m_vat = (string)d["wartosc"];
            }
            catch
            {
                // Fallbacks across the rate list: vat '15', vat1 'ZW', vat2 '23', vat3 '8', vat4
                // '0', vat5 '5', vat6 empty.
                m_vat = "15";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat1'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat1')");
            try
            {
                m_vat1 = (string)d["wartosc"];
            }
            catch
            {
                m_vat1 = "ZW";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat2'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat2')");
            try
            {
                m_vat2 = (string)d["wartosc"];
            }
            catch
            {
                m_vat2 = "23";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat3'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat3')");
            try
            {
                m_vat3 = (string)d["wartosc"];
            }
            catch
            {
                m_vat3 = "8";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat4'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat4')");
            try
            {
                m_vat4 = (string)d["wartosc"];
            }
            catch
            {
                m_vat4 = "0";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat5'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat5')");
            try
            {
                m_vat5 = (string)d["wartosc"];
            }
            catch
            {
                m_vat5 = "5";
            }

            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'vat6'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('vat6')");
            try
            {
                m_vat6 = (string)d["wartosc"];
            }
            catch
            {
                m_vat6 = "";
            }

            // termin is kept as text in m_dni with the fallback '14'; any numeric use has to parse
            // it itself.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'termin'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('termin')");
            try
            {
                m_dni = (string)d["wartosc"];
            }
            catch
            {
                m_dni = "14";
            }

            // Account number and bank fall back to empty strings, like the address fields.
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'nr_rach'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('nr_rach')");
            try
            {
                m_rach = (string)d["wartosc"];
            }
            catch
            {
                m_rach = "";
            }
            d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'bank'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('bank')");
            try
            {
                m_bank = (string)d["wartosc"];
            }
            catch
            {
                m_bank = "";
            }
        }

        /// <summary>
        /// Reads the haslo parameter into m_haslo with the same insert-if-missing pattern; a
        /// missing row or a null value yields an empty string.
        /// </summary>
        private void SetHaslo()
        {
            GridSuport g = new GridSuport();
            DataRow d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'haslo'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa) values ('haslo')");
            try
            {
                m_haslo = (string)d["wartosc"];
            }
            catch
            {
                m_haslo = "";
            }
        }

        /// <summary>
        /// Unlike the other settings, a missing backup_path row is inserted with a value: the
        /// process's current working directory. Later starts read that directory back instead of
        /// falling to the default.
        /// </summary>
        public void SetBackupPath()
        {
            GridSuport g = new GridSuport();
            DataRow d = g.SqlDB.LinkToDBToDR("select * from parametry where nazwa = 'backup_path'");
            if (d == null)
                g.SqlDB.LinkToDB("insert into parametry(nazwa,wartosc) values ('backup_path', '" + Directory.GetCurrentDirectory().ToString().Replace("'", "''") + "')");
            try
            {
                m_back_path = (string)d["wartosc"];
            }
            catch
            {
                // After an insert, d is still null, so this run ends here too; the fallback is the
                // same directory that was just stored.
                m_back_path = Directory.GetCurrentDirectory();
            }
        }




		/// <summary>
		/// Opens the Units dialog for the sklepy table modally; the 'wiazania' dialog further down
		/// passes 1 as the second argument instead of 0.
		/// </summary>
		private void toolStripMenuItem6_Click(object sender, EventArgs e)
		{
            Units u = new Units("sklepy", 0);
			u.ShowDialog();
		}



        private void utargDziennyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// In view ALL_SUBJECT the report entries sit under the fourth root node. In every other
			// view the tree is rebuilt as view REPORT_SUBJ, where they sit under the first root. The
			// child index must match the order in which the report nodes are added.
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[0];
			}
			else
			{
				// The tree is rebuilt before selecting so that Nodes[0] is the report group of
				// view REPORT_SUBJ.
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
			}
            // CreateTabIfNotExist reads treeView1.SelectedNode, so the node must be selected
            // first. If its tab is already open, that tab is brought forward and, for report
            // nodes, its filter is reset from the node's grandparent.
            CreateTabIfNotExist();
            // Focus goes back to the tree after the tab has been shown.
            treeView1.Select();
        }

        private void logowanieToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Monthly counterpart of the daily handler: child index 1 in either view.
        /// </summary>
        private void utargMiesęcznyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[1];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[1];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Child index 2 of the report group in both views.
        /// </summary>
        private void bestselleryToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[2];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[2];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Child index 8, the highest one these handlers address; the nine handlers together use
        /// indices 0 to 8.
        /// </summary>
        private void sprzedazSumarycznaToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[8];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[8];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Child index 3 of the report group in both views.
        /// </summary>
        private void towaryNiechodliweToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[3];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[3];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Child index 4; the monthly variant below uses 5.
        /// </summary>
        private void średniKoszykToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[4];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[4];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        private void średniKoszykMiesięcznyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[5];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[5];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Child indices 6 and 7 are the daily and monthly handlers of this pair.
        /// </summary>
        private void dziennaIlośćKupujacychToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[6];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[6];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        private void miesięcznaIlośćKupujacychToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (m_widok == (int)TypeView.ALL_SUBJECT)
			{
				treeView1.SelectedNode = treeView1.Nodes[3].Nodes[7];
			}
			else
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[7];
			}
            CreateTabIfNotExist();
            treeView1.Select();
        }

        /// <summary>
        /// Inserts 300 rows into sprzedaz through DB.SQLCmd. Each row has quantity 1, value 100,
        /// shop 1 and register 1. nr_raportu (a) and plu (d) stay 1 throughout, while nr_paragonu,
        /// lp and data advance inside the loop.
        /// </summary>
        private void sprzedazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int a = 1;
            int b = 1;
            int c = 1;
            int d = 1;
            // The date starts at a fixed value and moves one day forward after rows i = 0, 10, 20
            // and so on. So row 0 has a day to itself, each later day holds ten rows, and the last
            // day holds nine.
            DateTime dt = new DateTime(2009, 5, 1);
            string s;
            for (int i = 0; i < 300; i++)
            {
                s = "insert into sprzedaz (nr_raportu,nr_paragonu,lp,zwrot,plu,ilosc,wartosc,nr_sklepu,nr_kasy,data) values(";
                // The date goes into a quoted yyyy-MM-dd literal, and zwrot is written as the text
                // 'false'.
                s += a + "," + b + "," + c + ",'false'," + d + ",1,100,1,1,'" + dt.ToString("yyyy-MM-dd") + "')";
                DB.SQLCmd(s);
                c++;
                // lp counts lines within one nr_paragonu: when i is 0, 3, 6 and so on, b moves on
                // and c returns to 1. Trace: i=0 writes b=1,c=1 and then sets b=2. i=1..3 write
                // b=2 with c=1,2,3 and then set b=3. So the first receipt number has one line,
                // most later ones three, and the last two.
                if (i % 3 == 0)
                {
                    b++;
                    c = 1;
                }
                if (i % 10 == 0) dt = dt.AddDays(1);
            }
        }

        /// <summary>
        /// Same Units dialog for the wiazania table, with 1 as its second argument.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
			Units u = new Units("wiazania", 1);
			u.ShowDialog();
        }

        /// <summary>
        /// Otwarcie zakładki dla zaznaczonego węzła drzewa lub przejście do już otwartej
        /// (dla raportów - ze zmianą filtra)
        /// </summary>
        public void CreateTabIfNotExist()
        {
            #region try
            try
            {
                #region if (m_sem_tab)
                // m_sem_tab is a re-entry guard. It is cleared on entry and set back to true on
                // every return path, the catch included. While it is false, a nested call, e.g.
                // from a selection event raised here, does nothing.
                if (m_sem_tab)
                {
                    m_sem_tab = false;

                    // With no node selected there is nothing to open.
                    if (treeView1.SelectedNode == null)
                    {
                        m_sem_tab = true;
                        return;
                    }
                    #region sprawdzanie czy zakladka istneije jesli tak - przejdź do niej
                    // A tab matches when the pid and nazwa of its nodeID tag both equal those of
                    // the selected node's tag, so two nodes with the same pair share one tab.
                    foreach (Control c in tabControl1.Controls)
                    {
                        if (c.Tag != null && treeView1.SelectedNode.Tag != null)
                        {
                            nodeID nd = (nodeID)treeView1.SelectedNode.Tag;
                            nodeID td = (nodeID)c.Tag;

                            if (nd.pid == td.pid && nd.nazwa == td.nazwa)
                            {
                                #region sprawdzenie czy node (nie)zawiera w sobie node "raporty"
                                // Report nodes sit under a parent whose nazwa contains 'raporty'.
                                // Reselecting one reuses its open tab but reapplies the filter
                                // taken from the node above that parent.
                                if (treeView1.SelectedNode.Parent != null)
                                {
                                    nodeID dp = (nodeID)treeView1.SelectedNode.Parent.Tag;
                                    //jeżeli node ojciec zawiera słowo "raporty" - zmień filtr
                                    if (dp.nazwa.Contains("raporty"))
                                    {
                                        // Only the node whose text is 'Sprzedaż' maps to a
                                        // TabSales page; every other report tab is cast to TabRC,
                                        // matching how the pages are created further down.
                                        if (treeView1.SelectedNode.Text == "Sprzedaż")
                                        {
                                            TabSales tbs = (TabSales)c;
                                            // The grandparent, e.g. a shop or register node,
                                            // supplies the filter pid and nazwa; a report group at
                                            // the tree root has none, so the filter becomes -1 and
                                            // 'all'.
                                            if (treeView1.SelectedNode.Parent.Parent != null)
                                            {
                                                nodeID ddp = (nodeID)treeView1.SelectedNode.Parent.Parent.Tag;
                                                tbs.FiltrChange(ddp.pid, ddp.nazwa);
                                            }
                                            else
                                            {
                                                tbs.FiltrChange(-1, "all");
                                            }
                                        }
                                        else
                                        {
                                            TabRC tbs = (TabRC)c;
                                            if (treeView1.SelectedNode.Parent.Parent != null)
                                            {
                                                nodeID ddp = (nodeID)treeView1.SelectedNode.Parent.Parent.Tag;
                                                tbs.ChangeFilter(ddp.pid, ddp.nazwa);
                                            }
                                            else
                                            {
                                                tbs.ChangeFilter(-1, "all");
                                            }
                                        }
                                    }
                                }
                                #endregion
                                //otwórz zakładkę
                                tabControl1.SelectedTab = (TabPage)c;
                                m_sem_tab = true;
                                return;
                            }
                        }
                    }
                    #endregion

                    #region szukanie primary węzła dla danej zawartości zakłądki
                    // A node without a tag can be neither matched nor opened.
                    if (treeView1.SelectedNode.Tag == null)
                    {
                        m_sem_tab = true;
                        return;
                    }
                    TabPage tp = null;
                    nodeID nod = (nodeID)treeView1.SelectedNode.Tag;

                    #region TreeView - Węzły bazowe
                    // Base nodes are mapped to a page type by their nazwa, and unknown names leave
                    // tp null. Several cases set FTD.FunDelete so the page's grid deletes rows
                    // through the matching Tools method.
                    switch (nod.nazwa)
                    {
                        #region Węzły bazowe podstaw
                        // ***** jm
                        #region jm

                        case "jm":
                            {
                                TabUnits tu = new TabUnits("jm", nod.pid);
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteJMDB);
                                tp = tu;
                                // Captions for jm, vat and gr read the parent's text, e.g. parent
                                // text P and node text N give '   P: N      ', so these nodes have
                                // to sit below another node.
                                tp.Text = "   " + treeView1.SelectedNode.Parent.Text + ": " + treeView1.SelectedNode.Text + "      ";
                            }
                            break;
                        #endregion
                        // ***** vat
                        #region vat
                        case "vat":
                            {
                                TabUnits tu = new TabUnits("vat", nod.pid);
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteVATDB);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Parent.Text + ": " + treeView1.SelectedNode.Text + "   ";
                            }
                            break;
                        #endregion
                        // ***** grupy
                        #region grupy
                        case "gr":
                            {
                                TabUnits tu = new TabUnits("grupy", nod.pid);
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteGroupDB);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Parent.Text + ": " + treeView1.SelectedNode.Text + "      ";
                            }
                            break;
                        #endregion
                        // ***** sklepy
                        #region sklepy
                        case "sklepy":
                            {
                                string s = "sklepy.id,sklepy.nazwa,sklepy.pid,count(kasy.pid) AS k1";
                                // The sklepy page runs its own query: every shop with k1, the
                                // number of registers joined through kasy.pid_sklepu; the left
                                // join keeps shops with no registers, whose count is 0.
                                TabUnits tu = new TabUnits("select " + s + " from sklepy left join kasy on kasy.pid_sklepu=sklepy.pid group by sklepy.id,sklepy.nazwa,sklepy.pid", "sklepy", s, 0);
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteShopDB);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";
                            }
                            break;
                        #endregion
                        // ***** bazy
                        #region bazy
                        case "bazy":
                            {
                                // For bazy, k1 counts registers using the base and k2 counts its
                                // products with skasowany=0. Both come from pre-grouped subqueries
                                // joined on pid, so a base with no match gets a null count rather
                                // than 0.
                                string s = "bazy.id,bazy.nazwa,bazy.pid,k.b1 AS k1,p.b2 AS k2   ";
                                TabUnits tu = new TabUnits(
                                                            "select " + s + " from bazy " +
                                                            "left join " +
                                                            "(select kasy.pid_bazy,COUNT(*) as b1 from kasy group by kasy.pid_bazy)" +
                                                            "k on bazy.pid=k.pid_bazy " +
                                                            "left join " +
                                                            "(select pid_bazy,COUNT(*) as b2 from produkty where skasowany=0 group by pid_bazy)" +
                                                            "p on bazy.pid=p.pid_bazy",
                                                            "bazy", s, 0);
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteArticleDB);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";
                            }
                            break;
                        #endregion
                        // ***** baza
                        #region baza
                        case "baza":
                            {
                                TabArticle tu = new TabArticle(nod.pid);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";
                            }
                            break;
                        #endregion
                        // ***** kasa
                        #region kasa
                        case "kasa":
                            {
                                TabKasa tu = new TabKasa(nod.pid);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";
                            }
                            break;
                        #endregion
                        // ***** kasy
                        #region kasy
                        case "kasy":
                            {
                                // The kasy node opens a TabAutoDetct page, which takes no pid.
                                TabAutoDetct tu = new TabAutoDetct();
                                tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteEcrDB);
                                tp = tu;
                                tp.Text = "   " + treeView1.SelectedNode.Text + "     ";
                            }
                            break;
                        #endregion
                        #endregion
                    }
                    #endregion

                    #region TreeView - Węzły raportów
                    // Report nodes are checked after the switch. For a node under a report group,
                    // tp is replaced by a report page even when its nazwa matched one of the cases
                    // above.
                    if (treeView1.SelectedNode.Parent != null)
                    {
                        nod = (nodeID)treeView1.SelectedNode.Parent.Tag;

                        //Oduyfki dla tab na raporty

                        if (nod.nazwa.Contains("raporty"))
                        {
                            // With a grandparent, the report opens already filtered to it. pid -4
                            // selects a TabSales page, and any other pid is passed to TabRC as its
                            // first argument.
                            if (treeView1.SelectedNode.Parent.Parent != null)
                            {
                                nodeID dt = (nodeID)treeView1.SelectedNode.Parent.Parent.Tag;
                                nod = (nodeID)treeView1.SelectedNode.Tag;

                                if (nod.pid == -4)
                                {
                                    TabSales ts = new TabSales(dt.pid, dt.nazwa);
                                    tp = ts;
                                }
                                else
                                {
                                    TabRC tr = new TabRC(nod.pid, dt.pid, dt.nazwa);
                                    tp = tr;
                                }
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";
                            }
                            else
                            {
                                nod = (nodeID)treeView1.SelectedNode.Tag;
                                // Two pids open no tab: 11 runs the rejestrVAT menu handler and 10
                                // shows the Alkohol dialog modally. Both reset the guard
                                // themselves because they skip the common exit.
                                if (nod.pid == 11)
                                {
                                    rejestrVATToolStripMenuItem_Click(null, null);
                                    m_sem_tab = true;
                                    return;
                                }
                                if (nod.pid == 10)
                                {
                                    Alkohol a = new Alkohol();
                                    a.ShowDialog();
                                    m_sem_tab = true;
                                    return;
                                }
                                if (nod.pid == -4)
                                {
                                    TabSales ts = new TabSales();
                                    tp = ts;
                                }
                                else
                                {
                                    TabRC tr = new TabRC(nod.pid);
                                    tp = tr;
                                }
                                tp.Text = "   " + treeView1.SelectedNode.Text + "   ";

                            }
                        }
                    }
                    #endregion

                    #region Tworzenie zakładki o ile istnieje taka potrzeba
                    // tp is still null for nodes matched neither by the switch nor by the report
                    // branch.
                    if (tp == null) //nie znaleziono węzła w TreeView
                    {
                        m_sem_tab = true;
                        return;
                    }
					// The node's tag is copied to the page so the matching loop above finds this
					// tab the next time the node is selected.
					tp.Tag = treeView1.SelectedNode.Tag;
					tabControl1.Controls.Add(tp);
					tabControl1.SelectedTab = tp;
                    m_sem_tab = true;
                    #endregion
                    #endregion
                }
                #endregion
            }
            #endregion

            #region catch
            catch (Exception e)
            {
                // Any exception is shown in a message box, and the guard is reset so later calls
                // are not blocked.
                MessageBox.Show(e.Message);
                m_sem_tab = true;
            }
            #endregion
        }

        //Utworzenie i otworzenie zkładki o ile nie istnieje
        //i zamnkniecie zkaładki o jeżeli jest to zlecone
        public void CreateTabIfNotExist(nodeID nd, string str, bool zamknij)
        {
            // Pending window messages are processed before the guard is checked, so queued events
            // run before this call goes on.
            Application.DoEvents();
            // m_sem_tab2 is separate from m_sem_tab, so this overload is not blocked by the
            // tree-driven one and the other way round.
            if (m_sem_tab2)
            {
                m_sem_tab2 = false;


                #region sprawdzanie czy zakladka istneije jesli tak - przejdź do niej
                foreach (Control c in tabControl1.Controls)
                {
                    if (c.Tag != null)
                    {
                        // Matching uses the passed nd rather than the tree selection; the
                        // selection only decides whether a report filter is refreshed.
                        nodeID nd2 = nd;
                        nodeID td = (nodeID)c.Tag;
                        if (nd2.pid == td.pid && nd2.nazwa == td.nazwa)
                        {
                            #region sprawdzenie czy node (nie)zawiera w sobie node "raporty" wyłączone
                            if (treeView1.SelectedNode != null)
                            {
                                if (treeView1.SelectedNode.Parent != null)
                                {
                                    nodeID dp = (nodeID)treeView1.SelectedNode.Parent.Tag;
                                    //jeżeli node ojciec zawiera słowo "raporty" - zmień filtr
                                    if (dp.nazwa.Contains("raporty"))
                                    {
                                        if (treeView1.SelectedNode.Text == "Sprzedaż")
                                        {
                                            TabSales tbs = (TabSales)c;
                                            if (treeView1.SelectedNode.Parent.Parent != null)
                                            {
                                                nodeID ddp = (nodeID)treeView1.SelectedNode.Parent.Parent.Tag;
                                                tbs.FiltrChange(ddp.pid, ddp.nazwa);
                                            }
                                            else
                                            {
                                                tbs.FiltrChange(-1, "all");
                                            }
                                        }
                                        else
                                        {
                                            TabRC tbs = (TabRC)c;
                                            if (treeView1.SelectedNode.Parent.Parent != null)
                                            {
                                                nodeID ddp = (nodeID)treeView1.SelectedNode.Parent.Parent.Tag;
                                                tbs.ChangeFilter(ddp.pid, ddp.nazwa);
                                            }
                                            else
                                            {
                                                tbs.ChangeFilter(-1, "all");
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            tabControl1.SelectedTab = (TabPage)c;
                            // With zamknij set, the found tab is removed and the method calls
                            // itself with zamknij false. The guard is restored first, or the
                            // nested call would skip everything. As the tab is gone, the nested
                            // call builds a fresh page with the same tag.
                            if(zamknij){ 
                                tabControl1.TabPages.Remove((TabPage)c);
                                m_sem_tab2 = true;
                                CreateTabIfNotExist(nd, str, false); }
                            m_sem_tab2 = true;
                            return;
                        }
                    }
                }
                #endregion

                #region szukanie primary węzła dla danej zawartości zakłądki
                TabPage tp = null;
                nodeID nod = nd;
                Application.DoEvents();
                #region TreeView - Węzły bazowe
                // This overload opens only vat, baza and kasa, and its captions use str instead of
                // tree node text.
                switch (nod.nazwa)
                {
                    // ***** vat
                    #region vat
                    case "vat":
                        {
                            TabUnits tu = new TabUnits("vat", nod.pid);
                            tu.FTD.FunDelete = new GridSuport.DelegateFunDelete(Tools.DeleteVATDB);
                            tp = tu;
                            tp.Text = "   " + str + ": VAT" + "   ";
                        }
                        break;
                    #endregion
                    // ***** baza
                    #region baza
                    case"baza":
                        {
                            TabArticle tu = new TabArticle(nod.pid);
                            
                            tp = tu;
                            tp.Text = "   " + str + "   "; 
                        }
                         break;
                    #endregion
                    // ***** kasa
                    #region kasa
                    case "kasa":
                        {
                            TabKasa tu = new TabKasa(nod.pid);

                            // The new TabKasa page is switched to its second page before it is
                            // added and shown.
                            tu.SelsectSecondPage();
                            tp = tu;
                            tp.Text = "   " + str + "   ";
                        }
                        break;
                    #endregion
                }
                #endregion

                #region Tworzenie zakładki o ile istnieje taka potrzeba
                if (tp == null) //nie znaleziono węzła w TreeView
                {
                    m_sem_tab2 = true;
                    return;
                }
				tp.Tag = nd;
				tabControl1.Controls.Add(tp);
				tabControl1.SelectedTab = tp;
				// m_tp keeps the page most recently created by this overload; reusing an open tab
				// leaves it unchanged.
				m_tp = tp;
                

                m_sem_tab2 = true;
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// Wyłączenie otwierania strony startowej, gdy zakładka start została zamknięta
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every tab change but acts only after tabPage1 has been removed from the
            // control.
            if (!tabControl1.TabPages.Contains(tabPage1))
            {
                // Failures while reading or rewriting the file are swallowed without any message.
                try
                {
                    // The file is looked up in the executable's directory, not the current working
                    // directory.
                    string tempfn = Path.GetDirectoryName(
                    Application.ExecutablePath) + "\\Strona1.html";

                    if (File.Exists(tempfn))
                    {
                        List<string> l = File.ReadAllLines(tempfn).ToList();
                        // Contains and IndexOf compare whole lines, so the marker must stand alone
                        // on its line with exactly this text; only its first occurrence is swapped
                        // for the false form at the same position.
                        if (l.Contains("//Otwieranie na start = true;"))
                        {
                            string temp = Path.GetTempFileName();
                            int id = l.IndexOf("//Otwieranie na start = true;");
                            l.RemoveAt(id);
                            string s = "//Otwieranie na start = false;";
                            l.Insert(id, s);

                            // The new content is written to a temp file first; then the original
                            // is deleted and the temp file moved to its name.
                            File.WriteAllLines(temp, l.ToArray());
                            File.Delete(tempfn);
                            File.Move(temp, tempfn);
                        }
                    }
                }
                catch { }
            }
        }

        #region struct
        /// <summary>
        /// Depth-first search below treeNode for the node whose tag equals the selected tab's tag
        /// by pid and nazwa. On a hit it selects and focuses that node, gives focus back to the tab
        /// and returns true, which ends the whole recursion. It reads tabControl1.SelectedTab, so a
        /// tab must be selected.
        /// </summary>
        private bool FindRecursiveTag(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Tag != null && tabControl1.SelectedTab.Tag != null)
                {
                    nodeID e = (nodeID)tabControl1.SelectedTab.Tag;
                    nodeID n = (nodeID)tn.Tag;

                    if (e.pid == n.pid && e.nazwa == n.nazwa)
                    {
                        treeView1.SelectedNode = tn;
                        treeView1.Select();
                        tabControl1.SelectedTab.Select();
                        return true;
                    }
                }
                // Each node's subtree is searched before its next sibling, so the first match in
                // that order wins.
                if (FindRecursiveTag(tn))
                    return true;
            }
            return false;
        }

        //Rekursywne przeszakiwanie TreeNode w poszukiwaniu tag
        private bool FindRecursiveTag(TreeNode treeNode, nodeID nd)
        {
            // Searches for the given nd instead of the selected tab's tag. A match still counts
            // only while the selected tab has a tag, and focus stays on the tree.
            nodeID d = nd;
            foreach (TreeNode tn in treeNode.Nodes)
            {
                if (tn.Tag != null && tabControl1.SelectedTab.Tag != null)
                {
                    nodeID n = (nodeID)tn.Tag;

                    if (d.pid == n.pid && d.nazwa == n.nazwa)
                    {
                        treeView1.SelectedNode = tn;
                        treeView1.Select();
                        return true;
                    }
                }
                if (FindRecursiveTag(tn, nd))
                    return true;
            }
            return false;
        }
        #endregion

        #region Funkcje do TreeView oodzyskanie tylko sklepy
        //Odzyskanie tylko sklepy
        private void SelectSklepy(TreeNode tn)
        {
            // Adds one node per row of sklepy, each tagged as nodeID with nazwa 'sklep' and the
            // row's pid, then fills it with its registers and, when HaveReference says so, a
            // reports subtree.
            GridSuport g = new GridSuport();
            DataTable dt = g.DB.GetDTFromDB("select * from sklepy");

            foreach (DataRow dr in dt.Rows)
            {
                string nazwa = (string)dr["nazwa"];
                TreeNode t = new TreeNode();
                t.Text = (string)dr["nazwa"];
                nodeID nd = new nodeID();
                nd.nazwa = "sklep";
                // pid is cast straight to int and nazwa to string, so a null in either column
                // throws here.
                nd.pid = (int)dr["pid"];
                t.Tag = nd;
                SetIconSklep(t);
                t.ContextMenuStrip = contextMenuSklep;
                tn.Nodes.Add(t);

                //dodaj kasy do sklepu
                SelectKasy(t);
                //dodaj raporty do sklepu jezeli sa
                if (HaveReference(nd.pid, nd.nazwa))
                {
                    // The reports subtree is added after the register nodes, so it is the shop
                    // node's last child.
                    SetRoportyTree(t, nd.nazwa, nd.pid);
                }
            }
        }
        //odzyskanie kas danego sklepu
        private void SelectKasy(TreeNode tn)
        {
            GridSuport g = new GridSuport();
            nodeID nod = (nodeID)tn.Tag;
            // The shop pid, taken from the tag that SelectSklepy set, is concatenated into the SQL
            // text to select only that shop's registers.
            string s = "select * from kasy where pid_sklepu=" + nod.pid;
            DataTable dt = g.DB.GetDTFromDB(s);

            foreach (DataRow dr in dt.Rows)
            {
                string nazwa = (string)dr["nazwa"];
                TreeNode t = new TreeNode();
                t.Text = (string)dr["nazwa"];
                nodeID nd = new nodeID();
                nd.nazwa = "kasa";
                nd.pid = (int)dr["pid"];
                t.Tag = nd;
                t.ContextMenuStrip = contextMenuKasa;
                SetIconKasa(t);
                tn.Nodes.Add(t);

                //dodaj bazy do kasy
                SelectBazaKasy(t);

                //dodaj raporty do labels
                if (HaveReference(nd.pid, nd.nazwa))
                {
                    SetRoportyTree(t, nd.nazwa, nd.pid);
                }
            }
        }

        //odzyskanie wszystkich kas
        private void SelectKasyAll(TreeNode tn)
        {
            // Same node layout as SelectKasy, but every row of kasy is loaded whatever node is
            // passed in.
            GridSuport g = new GridSuport();
            nodeID nod = (nodeID)tn.Tag;
            string s = "select * from kasy ";
            DataTable dt = g.DB.GetDTFromDB(s);

            foreach (DataRow dr in dt.Rows)
            {
                string nazwa = (string)dr["nazwa"];
                TreeNode t = new TreeNode();
                t.Text = (string)dr["nazwa"];
                nodeID nd = new nodeID();
                nd.nazwa = "kasa";
                nd.pid = (int)dr["pid"];
                t.Tag = nd;
                t.ContextMenuStrip = contextMenuKasa;
                SetIconKasa(t);
                tn.Nodes.Add(t);

                //dodaj bazy do kasy
                SelectBazaKasy(t);

                //dodaj raporty do labels
                if (HaveReference(nd.pid, nd.nazwa))
                {
                    SetRoportyTree(t, nd.nazwa, nd.pid);
                }
            }
        }
        //bazy danej kasy
        private void SelectBazaKasy(TreeNode tn)
        {
            nodeID nod = (nodeID)tn.Tag;
            GridSuport g = new GridSuport();
            // Joins the register to its base through pid_bazy, giving one base node per row of the
            // join; a register whose pid_bazy matches no base gets no base node.
            string s = "SELECT p.nazwa, p.pid FROM kasy AS n INNER JOIN " +
                        "bazy AS p ON n.pid_bazy = p.pid WHERE n.pid =" + nod.pid;
            DataTable dt = g.DB.GetDTFromDB(s);

            foreach (DataRow dr in dt.Rows)
            {
                string nazwa = (string)dr["nazwa"];
                TreeNode t = new TreeNode();
                t.Text = (string)dr["nazwa"];
                nodeID nd = new nodeID();
                nd.nazwa = "baza";
                nd.pid = (int)dr["pid"];
                t.Tag = nd;
                // Image index 9 is set for the normal, state and selected images alike, so the
                // icon does not change on selection.
                t.ImageIndex = 9;
                t.StateImageIndex = 9;
                t.SelectedImageIndex = 9;
                t.ContextMenuStrip = contextMenuBaza;
                tn.Nodes.Add(t);

                //dodaj słowniki do bazy
                SlownikiBazy(t);
                
                //dodaj raporty do labels
                if (HaveReference(nd.pid, nd.nazwa))
                {
                    // Reports under a base are added after its dictionaries, so they follow them
                    // among the node's children.
                    SetRoportyTree(t,nd.nazwa,nd.pid);
                }
            }
        }
        #endregion
	}
}
