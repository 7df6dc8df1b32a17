/*
 * Lists sales for a date range and a set of shops and tills in a grid, with totals, returns,
 * per-payment sums, in-grid filtering, printing and export. Construction goes through InitSales,
 * which creates the grid helper FTD, seeds the date pickers and the shop/till check-combos, reads
 * the payment table and then calls Sales_Load. Sales_Load builds a grouped SQL query, fills the
 * grid through FTD, positions the total boxes, recomputes totals with Podsumowanie and refreshes
 * the report parameters and the search-column combo. Most controls end by calling Sales_Load
 * again, while buttonFiltr only narrows the loaded rows through FTD.BS.Filter and buttonPokaz
 * drops that filter; Print and Export both rebuild the report through RaportLoad.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using PresentationControls;

namespace MiniMag
{
    public partial class TabSales : TabPage
    {

        /// <summary>
        /// Grid helper created for "sprzedaz" over dataGridView1; its BS (binding source), DT
        /// (loaded table) and DB (query access) are used by nearly every method here.
        /// </summary>
        private GridSuport FTD;
        /// <summary>
        /// Where clause produced by the most recent Sales_Load.
        /// </summary>
        private string where_on_ftd;
        /// <summary>
        /// Wraps the shop rows behind checkComboSklepy; each item's Item is a DataRow whose column
        /// 0 is the shop pid.
        /// </summary>
        private ListSelectionWrapper<DataRow> lswSklepy;
        /// <summary>
        /// Wraps the till rows behind checkComboKasy; rebuilt by ustawCheckCombo whenever the shop
        /// selection changes, and read by wpiszKasy to build the till filter.
        /// </summary>
        private ListSelectionWrapper<DataRow> lswKasy;
        /// <summary>
        /// Report built by RaportLoad and exported by Export for PDF; it is replaced on every
        /// RaportLoad call.
        /// </summary>
        private Crystal.CrystalReport2 rep1;
        /// <summary>
        /// Payment methods ordered by nr. When this has rows and MainForm.MForm.m_bit81 is 1,
        /// payment mode is on: the query groups by payment and up to four payment totals are shown.
        /// </summary>
        private DataTable dtPlat;
        /// <summary>
        /// Text sent to the report as the "platnosci" parameter; Sales_Load resets it to "Kod
        /// kreskowy" on each call and switches it to "Płatność" in payment mode.
        /// </summary>
        private string kodKreskowy;

        /// <summary>
        /// SQL-style counterpart of the condition added to the grid filter by buttonFiltr, written
        /// with table-qualified columns and % wildcards; cleared by buttonPokaz.
        /// </summary>
        private string filtrPodsum = "";
        /// <summary>
        /// Becomes true after the first Sales_Load, so the context menu items are wired to print
        /// and export once and repeated loads do not attach duplicate handlers.
        /// </summary>
        private bool s = false;
        /// <summary>
        /// Set by SelectionChangeCommitted so that comboSklep and comboKasa reload data only for a
        /// user pick; assigning a DataSource also raises SelectedIndexChanged, and that change must
        /// not trigger a reload.
        /// </summary>
        private bool m_comit = false;
        /// <summary>
        /// Same guard for comboFiltr: fillFiltr assigns a new DataSource on every load, and without
        /// this flag that would re-sort the grid and switch the value editor each time.
        /// </summary>
        private bool m_clicked = false;

        /// <summary>
        /// What chooses how PID is read: "sklep" treats it as a shop id, "kasa" as a till id,
        /// anything else loads unfiltered; for example TabSales(3, "kasa") calls InitSales(0, 3).
        /// </summary>
        public TabSales(int PID, string What)
        {
            if (What == "sklep") InitSales(PID, 0);
            else if (What == "kasa") InitSales(0, PID);
            else InitSales(0, 0);
        }

        public TabSales()
        {
            InitSales(0, 0);
        }

        /// <summary>
        /// The order of steps matters: controls exist only after InitializeComponent, FTD must
        /// exist before the navigator is bound and fillCheckCombo queries through FTD.DB, and
        /// dtPlat must be loaded before Sales_Load because both Sales_Load and Podsumowanie read
        /// it.
        /// </summary>
        private void InitSales(int PIDSklepu, int PIDKasy)
        {
            InitializeComponent();     
            FTD = new GridSuport("sprzedaz", dataGridView1);
            // Ids of zero or less leave the hidden id boxes empty, which means no restriction on
            // that level.
            if (PIDSklepu > 0) RRxsprzedazxpid_sklepu.Text = PIDSklepu.ToString();
            if (PIDKasy > 0) RRxsprzedazxpid_kasy.Text = PIDKasy.ToString();
            // Start and end pickers both begin at today, so the first load covers a single day.
            R1xsprzedazxdata.Value = DateTime.Today;
            R2xsprzedazxdata.Value = DateTime.Today;

            bindingNavigator1.BindingSource = FTD.BS;
            fillCheckCombo();

            // Read once per tab; later loads keep this snapshot of the payment table.
            dtPlat = FTD.DB.GetDTFromDB("SELECT * FROM platnosci ORDER BY nr");
            // Only the first four rows get a label and box; further payment methods are not shown.
            // Each label is the trimmed name plus a colon, so a stored name " Karta " is shown as
            // "Karta:".
            if (dtPlat.Rows.Count > 0 && MainForm.MForm.m_bit81 == 1)
            {
                for (int i = 0; i < dtPlat.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        lbPlat1.Visible = tbPlat1.Visible = true;
                        lbPlat1.Text = dtPlat.Rows[i]["nazwa"].ToString().Trim() + ":";
                    }
                    if (i == 1)
                    {
                        lbPlat2.Visible = tbPlat2.Visible = true;
                        lbPlat2.Text = dtPlat.Rows[i]["nazwa"].ToString().Trim() + ":";
                    }
                    if (i == 2)
                    {
                        lbPlat3.Visible = tbPlat3.Visible = true;
                        lbPlat3.Text = dtPlat.Rows[i]["nazwa"].ToString().Trim() + ":";
                    }
                    if (i == 3)
                    {
                        lbPlat4.Visible = tbPlat4.Visible = true;
                        lbPlat4.Text = dtPlat.Rows[i]["nazwa"].ToString().Trim() + ":";
                    }                    
                }
            }
            // First data load, run with the dates, ids and payment controls prepared above.
            Sales_Load(null, null);
        }


        /// <summary>
        /// Rebuilds the whole listing: query, grid contents, layout of the total boxes, totals,
        /// report parameters and search columns.
        /// </summary>
        private void Sales_Load(object sender, EventArgs e)
        {
            string where = "";
            string limit = "";
            string qstr = "";
            string selCol = "";
            kodKreskowy = "Kod kreskowy";
            // CreateSQLCmdForm receives this tab and returns a where clause and a limit string.
            // When limit comes back empty the detailed joined query below is built; otherwise
            // limit serves as both the select list and the group-by list.
            FTD.UtilReport.CreateSQLCmdForm(this, out where, out limit);
            //wyznaczenie pól - data i numery z podzialem na informacje o danych towarach
            string colSum = ",sum(sprzedaz.ilosc),sum(sprzedaz.wartosc)";
            //polaczenie do sklepu
            string tableSklepy = " left join sklepy on kasy.pid_sklepu = sklepy.pid";
            // Left joins pull in product name, EAN and purchase price, group and VAT while keeping
            // sales rows that have no matching product, group or VAT row.
            string tabInfo = " left join produkty on sprzedaz.pid_towaru = produkty.pid " +
                              "LEFT OUTER JOIN grupy " +
                              "ON grupy.pid = produkty.pid_grupy " +
                              "LEFT OUTER JOIN vat " +
                              "ON vat.pid = produkty.pid_vat";
            // The payment join is part of every detailed query, whether or not payment columns are
            // selected.
            string tabPlat = " left outer join platnosci on sprzedaz.nr_platnosci = platnosci.nr";

            if (limit == "")
            {
                // In payment mode the payment name is selected as nazwa_plat together with
                // platnosci.nr, and a constant 0 takes the place of the purchase price.
                if (dtPlat.Rows.Count > 0 && MainForm.MForm.m_bit81 == 1)
                {
                    kodKreskowy = "Płatność";
                    selCol = "data,sklepy.id,kasy.nr_kasy,nr_raportu,nr_paragonu,lp,sprzedaz.plu,grupy.grupa,platnosci.nazwa AS nazwa_plat,produkty.nazwa,zwrot,0 AS cena_zak,platnosci.nr,sprzedaz.nip";
                    // The group-by list repeats the selected columns, naming platnosci.nazwa
                    // instead of its alias and leaving out the constant.
                    limit = "data,sklepy.id,kasy.nr_kasy,nr_raportu,nr_paragonu,lp,sprzedaz.plu,produkty.nazwa, grupy.grupa,platnosci.nazwa,zwrot,platnosci.nr,sprzedaz.nip";
                }
                else
                {
                    // Without payment mode the product's EAN, purchase price and VAT are listed,
                    // and the group-by list is the same as the select list.
                    selCol = "data,sklepy.id,kasy.nr_kasy,nr_raportu,nr_paragonu,lp,sprzedaz.plu, grupy.grupa,produkty.ean,produkty.nazwa,zwrot,produkty.cena_zak,vat.vat,sprzedaz.nip";
                    limit = selCol;
                }
                // kasy is comma-joined, so the link between sales and tills has to come from the
                // where clause. Grouping by every selected column merges rows with identical keys
                // into one line whose quantity and value are summed.
                qstr = "select " + selCol + colSum + " from sprzedaz" + tabPlat + tabInfo + ", kasy" + tableSklepy + where + " group by " + limit;
                qstr += " order by data,sklepy.id,nr_kasy,nr_raportu,nr_paragonu,lp";
            }
            else
            {
                // This query has no joins, so the limit columns can only come from sprzedaz and
                // kasy.
                selCol = limit;
                qstr = "select "+selCol + colSum + " from sprzedaz,kasy" + where + " group by " + limit;
            }

            // The column list handed over matches the select list so the headings line up with the
            // data. The returned number is used as an x position for the totals, and Podsumowanie
            // reads the two sum columns as Column1 and Column2.
            int deltaSk = FTD.FF.FillGridDB(qstr, selCol + colSum, "sprzedaz");
            // Worked example: a return of 700 puts label4 at 652 and label5 at 623, with each text
            // box placed 2 pixels right of the control before it.
            deltaSk -= 48;
            int dl1 = 29;
            label4.Left = deltaSk;
            label5.Left = deltaSk - dl1;
            textBox4.Left = label4.Left + label4.Width + 2;
            textBox3.Left = textBox4.Left + textBox4.Width + 2;
            textBox5.Left = label5.Left + label5.Width + 2;
            textBox6.Left = textBox5.Left + textBox5.Width + 2;
            // Totals need the freshly loaded table, and Hash runs after them so the report
            // parameters carry the new totals.
            Podsumowanie();
            htTable = new Hashtable();
            Hash();
            // Runs after the grid is filled because its entries are taken from the grid's columns.
            fillFiltr();

            if (!s)
            {
                toolStripMenuItem1.Click += butDruk_Click;
                toolStripMenuItem2.Click += buttEx_Click;
            }
            s = true;
            // Kept after the load so it matches the data now shown.
            where_on_ftd = where;

        }

        /// <summary>
        /// Report parameter name to text value, rebuilt by Hash.
        /// </summary>
        private Hashtable htTable;
        /// <summary>
        /// Clear comes first because Hashtable.Add throws on a duplicate key and Hash is called
        /// again by RaportLoad. The keys must match the report's parameter names. In the shop and
        /// till texts quotes are removed and "&amp;" becomes ", ", so A&amp;B is shown as "A, B".
        /// </summary>
        private void Hash()
        {
            htTable.Clear();
            htTable.Add("data_od", R1xsprzedazxdata.Value.Date.ToShortDateString());
            htTable.Add("data_do", R2xsprzedazxdata.Value.Date.ToShortDateString());
            htTable.Add("sklep", checkComboSklepy.Text.Replace("\"", "").Replace("&", ", "));
            htTable.Add("kasa", checkComboKasy.Text.Replace("\"", "").Replace("&", ", "));
            htTable.Add("razem_il", textBox4.Text);
            htTable.Add("razem_utarg", textBox3.Text);
            htTable.Add("zw_il", textBox5.Text);
            htTable.Add("zw_utarg", textBox6.Text);
            htTable.Add("platnosci", kodKreskowy);
            htTable.Add("plat1_nazwa", lbPlat1.Text);
            htTable.Add("plat2_nazwa", lbPlat2.Text);
            htTable.Add("plat3_nazwa", lbPlat3.Text);
            htTable.Add("plat4_nazwa", lbPlat4.Text);
            htTable.Add("plat1_wartosc", tbPlat1.Text);
            htTable.Add("plat2_wartosc", tbPlat2.Text);
            htTable.Add("plat3_wartosc", tbPlat3.Text);
            htTable.Add("plat4_wartosc", tbPlat4.Text);
        }

        /// <summary>
        /// Hidden search button; it locates a record matching textBox2 and does nothing when the
        /// grid is empty.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0) FTD.FindRecord(textBox2.Text, false);
        }

        /// <summary>
        /// Hidden confirm button; it simply reloads.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Sales_Load(null, null);
        }

        /// <summary>
        /// Hidden "cumulated days" box; any change reloads.
        /// </summary>
        private void GGxsprzedazxdata_CheckedChanged(object sender, EventArgs e)
        {
            Sales_Load(null, null);
        }

        /// <summary>
        /// Adds a return condition to the grid's current filter. Value (Column2) and quantity
        /// (Column1) summed over zwrot=0 go to textBox3 and textBox4, and over zwrot=1 to textBox6
        /// and textBox5. For example the filter "nazwa LIKE '*ab*'" becomes "nazwa LIKE '*ab*' and
        /// zwrot=0". A sum over no rows is DBNull, which prints as an empty box.
        /// </summary>
        private void Podsumowanie()
        {
            string filter = FTD.BS.Filter;
            if (filter == null) filter = "";
            if (filter == "") filter = "zwrot="; else filter += " and zwrot=";
            string filtrPlat = "nr=";
            try
            {
                textBox3.Text = FTD.DT.Compute("SUM(Column2)", filter + "0").ToString();
                textBox4.Text = FTD.DT.Compute("SUM(Column1)", filter + "0").ToString();
                textBox5.Text = FTD.DT.Compute("SUM(Column1)", filter + "1").ToString();
                textBox6.Text = FTD.DT.Compute("SUM(Column2)", filter + "1").ToString();

                //filtr na platnosci
                if (dtPlat.Rows.Count > 0 && MainForm.MForm.m_bit81 == 1)
                {
                    // Box k holds the value sum for platnosci nr = k, while label k was named from
                    // the k-th row in nr order, so they match when nr runs from 1 to 4. These sums
                    // ignore the grid filter.
                    tbPlat1.Text = FTD.DT.Compute("SUM(Column2)", filtrPlat + "1").ToString();
                    tbPlat2.Text = FTD.DT.Compute("SUM(Column2)", filtrPlat + "2").ToString();
                    tbPlat3.Text = FTD.DT.Compute("SUM(Column2)", filtrPlat + "3").ToString();
                    tbPlat4.Text = FTD.DT.Compute("SUM(Column2)", filtrPlat + "4").ToString();
                }
            }
            catch
            {
                // Compute throws when a referenced column is not in the loaded table, such as
                // after a limit-only query; only the four main boxes are cleared, and the payment
                // boxes keep their previous text.
                textBox3.Text = "";
                textBox4.Text = "";
                textBox5.Text = "";
                textBox6.Text = "";
            }
        }
        
        /// <summary>
        /// Fills the hidden comboSklep and comboKasa from kasy, optionally narrowed to one shop
        /// and/or one till. An empty or unparsable id stays -1 and adds no condition.
        /// </summary>
        private void InitCombo(string p_sklep, string p_kasa)
        {
            int sklep = -1;
            int kasa = -1;
            try
            {
                if (p_sklep == "") sklep = -1; else sklep = int.Parse(p_sklep);
                if (p_kasa == "") kasa = -1; else kasa = int.Parse(p_kasa);
            }
            catch { }

            // Example: shop 2 and till 5 give "select * from kasy where pid_sklepu=2 and pid=5";
            // neither gives every till.
            string qstr = "select * from kasy ";
            string where = "";

            if (sklep != -1)
            {
                where = where + "pid_sklepu=" + sklep.ToString();
            }

            if (kasa != -1)
            {
                if (where != "") where += " and ";
                where = where + "pid=" + kasa.ToString();
            }

            if (where != "") qstr = qstr + "where " + where;

            // Keyed by pid, so each shop and each till appears once even though a shop has many
            // tills.
            Hashtable ht_sklepy = new Hashtable();
            Hashtable ht_kasy = new Hashtable();

            GridSuport GS = new GridSuport();
            DataTable DTzw = GS.DB.GetDTFromDB(qstr);
            int id;
            AddValue AV;
            foreach (DataRow dr in DTzw.Rows)
            {
                // The shop name is looked up only the first time its pid is seen, one query per
                // distinct shop.
                if (!ht_sklepy.ContainsKey(id = (int)dr["pid_sklepu"]))
                {
                    AV = new AddValue(FindNazwa(id, "sklepy"), id);
                    ht_sklepy.Add(id, AV);
                }

                if (!ht_kasy.ContainsKey(id = (int)dr["pid"]))
                {
                    AV = new AddValue((string)dr["nazwa"], id);
                    ht_kasy.Add(id, AV);
                }
            }

            setComboItems(comboSklep, ht_sklepy);
            setComboItems(comboKasa, ht_kasy);
        }

        /// <summary>
        /// Returns the nazwa column of the row with the given pid from table co. If that cast
        /// fails, the int id column is returned as text instead; if there is no row, the result is
        /// "".
        /// </summary>
        private string FindNazwa(int pid, string co)
        {
            string zwrot = "";
            GridSuport GS = new GridSuport();
            string qstr = "select * from " + co + " where pid=" + pid;
            DataRow drzw = GS.SqlDB.LinkToDBToDR(qstr);
            if (drzw != null)
            {
                try { zwrot = (string)drzw["nazwa"]; }
                catch { zwrot = ((int)drzw["id"]).ToString(); }
            }
            return zwrot;
        }

        /// <summary>
        /// An empty table gives a single "brak" entry; more than one entry adds a leading
        /// "wszystkie" entry. Both carry value -1, which the SelectedIndexChanged handlers treat as
        /// no restriction. Hashtable order is unspecified, so the remaining entries are not sorted.
        /// </summary>
        public void setComboItems(ComboBox cmb, Hashtable ht_table)
        {
            ArrayList al = new ArrayList();
            if (ht_table.Count == 0)
            {
                al.Add(new AddValue("brak", -1));
                cmb.DataSource = al;
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
                return;
            }

            if (ht_table.Count > 1)
            {
                al.Add(new AddValue("wszystkie", -1));
            }
            foreach (DictionaryEntry de in ht_table)
                al.Add((AddValue)de.Value);
            cmb.DataSource = al;
            cmb.DisplayMember = "Display";
            cmb.ValueMember = "Value";
        }

        /// <summary>
        /// Copies the chosen shop pid into the hidden id box, or clears it for -1, and reloads only
        /// when the change was committed by the user.
        /// </summary>
        private void comboSklep_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddValue AV = (AddValue)comboSklep.SelectedItem;
            if (AV.Value == -1) RRxsprzedazxpid_sklepu.Text = ""; else RRxsprzedazxpid_sklepu.Text = AV.Value.ToString();
            if (m_comit)
            {
                m_comit = false;
                Sales_Load(null, null);
            }
        }

        /// <summary>
        /// Same as the shop handler, for the till id box.
        /// </summary>
        private void comboKasa_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddValue AV = (AddValue)comboKasa.SelectedItem;
            if (AV.Value == -1) RRxsprzedazxpid_kasy.Text = ""; else RRxsprzedazxpid_kasy.Text = AV.Value.ToString();
            if (m_comit)
            {
                m_comit = false;
                Sales_Load(null, null);
            }
        }

        private void comboSklep_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_comit = true;
        }

        private void comboKasa_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_comit = true;
        }

        private void butDruk_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Restores the working directory recorded on MainForm, since the file dialog shown by
        /// Export can change it.
        /// </summary>
        private void buttEx_Click(object sender, EventArgs e)
        {
            Export();
            Directory.SetCurrentDirectory(MainForm.MForm.m_curent_directory);
        }

        /// <summary>
        /// Shared CloseUp handler of both date pickers: picking a date reloads at once.
        /// </summary>
        private void R1xsprzedazxdata_CloseUp(object sender, EventArgs e)
        {
            Sales_Load(null, null);
        }

        /// <summary>
        /// Adds one entry per grid column except the "Zwrot" column, with the column index as its
        /// value. The handlers that follow choose their behaviour from the entry's header text, so
        /// they depend on the exact headings.
        /// </summary>
        private void fillFiltr()
        {
            ArrayList al = new ArrayList();

            AddValue av;
            foreach (DataGridViewColumn dgvc in FTD.DataGrid.Columns)
            {
                if (dgvc.HeaderText == "Zwrot") continue;
                av = new AddValue(dgvc.HeaderText, dgvc.Index);
                al.Add(av);
            }
            comboFiltr.DataSource = al;
            comboFiltr.DisplayMember = "Display";
            comboFiltr.ValueMember = "Value";
        }

        /// <summary>
        /// Jumps to a matching record as the user types.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0) FTD.FindRecord(textBox2.Text, false);
        }

        /// <summary>
        /// Runs only after a user commit. It sorts ascending on the chosen column and moves to the
        /// first row; sorting or selecting can throw on an empty grid or an unsortable column, and
        /// that is swallowed. It then picks the editor: free text for names, the date picker for
        /// the sale date, and digits only for the rest, with a comma and two decimals for quantity
        /// and value.
        /// </summary>
        private void comboFiltr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_clicked)
            {
                AddValue av = (AddValue)comboFiltr.SelectedItem;
                if (av.Value != -1)
                {
                    try
                    {
                        dataGridView1.Sort(dataGridView1.Columns[(int)av.Value], ListSortDirection.Ascending);
                        dataGridView1.CurrentCell = dataGridView1[(int)av.Value, 0];
                    }
                    catch { }

                    m_clicked = false;
                    if (av.Display == "Nazwa towaru" || av.Display == "Nazwa grupy")
                    {
                        dateTimePicker1.Visible = false;
                        textBox2.Visible = true;
                        textBox2.myOnlyDigit = false;
                        textBox2.Text = "";
                    }
                    else
                    {
                        if (av.Display == "Data sprzedaży")
                        {
                            dateTimePicker1.Visible = true;
                            textBox2.Visible = false;
                        }
                        else
                        {
                            dateTimePicker1.Visible = false;
                            textBox2.Visible = true;
                            textBox2.myOnlyDigit = true;
                            textBox2.myCommaAllowed = false;
                            textBox2.Text = "";
                            if (av.Display == "Ilość" || av.Display == "Utarg [zł]")
                            {
                                textBox2.myCommaAllowed = true;
                                textBox2.myAfterComma = 2;
                            }
                        }
                    }
                }
            }
        }

        private void comboFiltr_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_clicked = true;
        }

        private void TabSales_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Public way to narrow the list to one shop, one till or everything. Any other where value
        /// leaves both ids as they are but still reloads.
        /// </summary>
        public void FiltrChange(int pid, string where)
        {
            switch (where)
            {
                case "all":
                    RRxsprzedazxpid_kasy.Text = "";
                    RRxsprzedazxpid_sklepu.Text = "";
                    break;

                case "sklep":
                    RRxsprzedazxpid_kasy.Text = "";
                    RRxsprzedazxpid_sklepu.Text = pid.ToString();
                    break;

                case "kasa":
                    RRxsprzedazxpid_kasy.Text = pid.ToString();
                    RRxsprzedazxpid_sklepu.Text = "";
                    break;
            }

            Sales_Load(null, null);
        }

        private void TabSales_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the rows that pass the grid filter into the report dataset. Column 0 is re-parsed
        /// to a short date and left empty if parsing fails, and column 10 becomes "Tak" or "Nie",
        /// with "Nie" also used when the value is not a bool. Indices 8, 9, 13 and 14 are moved,
        /// and continue skips the same-index copy; because later indices overwrite earlier ones,
        /// target 7 ends with source 9, target 9 with source 8, target 11 with source 13, and
        /// target 12 with source 14.
        /// </summary>
        private void RaportLoad()
        {
            Crystal.DataRap1 d = new Crystal.DataRap1();
            DataRow dr1, dr;
            foreach (DataRow dr2 in FTD.DT.Select(FTD.BS.Filter))
            {
                dr1 = d.raportSp.NewRow();
                for (int i = 0; i < FTD.DT.Columns.Count; i++)
                {
                    if (i == 0)
                    {
                        try
                        {
                            dr1[i] = DateTime.Parse(dr2[i].ToString().Trim()).ToShortDateString();
                        }
                        catch { }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 8: dr1[9] = dr2[i]; continue;
                            case 9: dr1[7] = dr2[i]; continue;
                            case 13: dr1[11] = dr2[i]; continue;
                            case 14: dr1[12] = dr2[i]; continue;
                            
                        }
                        

                        dr1[i] = dr2[i];
                        if (i == 10)
                        {
                            try
                            {
                                if (!(bool)dr2[i]) dr1[i] = "Nie";
                                else dr1[i] = "Tak";
                            }
                            catch { dr1[i] = "Nie"; }
                        }
                    }
                }
                d.raportSp.Rows.Add(dr1);
            }


            // A new report is built on each call, so it always reflects the current rows.
            rep1 = new Crystal.CrystalReport2();
            rep1.SetDataSource(d);

            ParameterFields pf = new ParameterFields();
            // Hash runs again here so the parameters carry the totals and selections as they are
            // now, not as they were at the last load.
            Hash();
            ParameterField paramField;
            ParameterDiscreteValue newv;
            foreach (DictionaryEntry de in htTable)
            {
                paramField = new ParameterField();
                paramField.ParameterFieldName = de.Key as string;

                newv = new ParameterDiscreteValue();
                newv.Value = de.Value as string;

                paramField.CurrentValues.Add(newv);
                pf.Add(paramField);
                // Each parameter is set both on the viewer's field list and directly on the report
                // object.
                rep1.SetParameterValue(de.Key as string, de.Value);
            }


            crystalReportViewer1.ParameterFieldInfo = pf;
            crystalReportViewer1.ReportSource = rep1;
            crystalReportViewer1.Refresh();
        }

        /// <summary>
        /// Rebuilds the report and prints it through the hidden viewer.
        /// </summary>
        public void Print()
        {
            RaportLoad();
            crystalReportViewer1.PrintReport();
        }

        /// <summary>
        /// Filter index 1 exports the report to PDF, while 2 (text) and 3 (Excel) write out what
        /// dataGridView1 shows. An empty FileName means the dialog was cancelled. When Excel export
        /// returns false the method returns without the success prompt.
        /// </summary>
        public void Export()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Adobe Acrobat (*.pdf)|*.pdf";
            sfd.Filter += "|Plik tekstowy (*.txt)|*.txt";
            sfd.Filter += "|Microsoft Excel (*.xls)|*.xls";
            sfd.ShowDialog();
            if (sfd.FileName != "")
            {
                EksportRaport som;
                if (sfd.FilterIndex == 1)
                {
                    RaportLoad();
                    if (rep1 != null)
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            rep1.ExportToDisk(ExportFormatType.PortableDocFormat, sfd.FileName);
                            Cursor.Current = Cursors.Default;
                        }
                        catch
                        {
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Eksport zakończył się niepowodzeniem.", Properties.Resources.Title);
                            return;
                        }
                    }
                }
                else if (sfd.FilterIndex == 2)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        som = new EksportRaport();
                        som.makeTxtFile(sfd.FileName, dataGridView1);
                        Cursor.Current = Cursors.Default;
                    }
                    catch
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Eksport zakończył się niepowodzeniem.", Properties.Resources.Title);
                        return;
                    }
                }
                else if (sfd.FilterIndex == 3)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        som = new EksportRaport();
                        if (!som.makeExcelFile(sfd.FileName, dataGridView1, "sprzedaz"))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    catch
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Eksport zakończył się niepowodzeniem.", Properties.Resources.Title);
                        return;
                    }
                }
                // After a successful export the user may open the file: Excel files go through
                // EksportRaport.openExcelFile, and PDF and text files are started by the shell
                // with their associated program.
                if (MessageBox.Show("Eksport zakończony powodzeniem. Otworzyć utworzony plik?", Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (sfd.FilterIndex == 3 || sfd.FilterIndex == 4)
                    {
                        som = new EksportRaport();
                        som.openExcelFile(sfd.FileName);
                    }
                    else if (sfd.FilterIndex == 2 || sfd.FilterIndex == 1)
                    {
                        Process process = new Process();
                        try
                        {
                            process.StartInfo.FileName = sfd.FileName;
                            process.Start();
                        }
                        catch
                        {
                            MessageBox.Show("Wystąpił błąd podczas otwierania pliku.", Properties.Resources.Title);
                        }

                    }
                }
            }

        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clears both hidden ids, rebuilds the hidden combos for all shops and tills, then
        /// reloads; the check-combo selections are left as they are.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string sklep; RRxsprzedazxpid_sklepu.Text = sklep = "";
            string kasa; RRxsprzedazxpid_kasy.Text = kasa = "";
            InitCombo(sklep, kasa);
            Sales_Load(null, null);
        }

        /// <summary>
        /// When column 1 of an even row is formatted, the whole row gets a Lavender background, so
        /// the first, third and following rows (0-based even) are tinted; odd rows keep their
        /// style.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Checks for header and footer cells.
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                if (e.RowIndex % 2 == 0)
                {
                    this.dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Lavender;
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Each click adds an AND condition to FTD.BS.Filter, so repeated clicks narrow the rows
        /// further; the database is not queried again. An empty value is rejected for every column
        /// except the sale date, which takes its value from the picker.
        /// </summary>
        private void buttonFiltr_Click(object sender, EventArgs e)
        {
            AddValue av = (AddValue)comboFiltr.SelectedItem;

            if (av.Value != -1)
            {
                if (av.Display != "Data sprzedaży")
                {
                    if (textBox2.Text == "")
                    {
                        MessageBox.Show("Żeby filtrować należy wprowadzić wartość w pole tekstowe.", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }                    
                }
                // Barcode search is a prefix match: "590" gives "<column> LIKE '590*'".
                if (av.Display == "Kod kreskowy")
                {
                    AddValue avi = comboFiltr.SelectedItem as AddValue;
                    string colu = dataGridView1.Columns[(int)avi.Value].Name;

                    if (FTD.BS.Filter == null)
                    {
                        FTD.BS.Filter = colu +" LIKE '" + GridSuport.EscapeLike(textBox2.Text) + "*'";
                        filtrPodsum = "produkty." + dataGridView1.Columns[(int)avi.Value].DataPropertyName + " LIKE '" + textBox2.Text + "%' and produkty.pid=sprzedaz.pid_towaru";
                    }
                    else
                    {
                        FTD.BS.Filter = FTD.BS.Filter + " and " + colu + " LIKE '" + GridSuport.EscapeLike(textBox2.Text) + "*'";
                        filtrPodsum = " and produkty." + dataGridView1.Columns[(int)avi.Value].DataPropertyName + " LIKE '" + textBox2.Text + "%' and produkty.pid=sprzedaz.pid_towaru";

                    }
                }

                else if (av.Display == "Nazwa towaru")
                {
                    if (dataGridView1.RowCount > 0)
                        if (FTD.BS.Filter == null)
                        {
                            FTD.BS.Filter = "nazwa LIKE '*" + GridSuport.EscapeLike(textBox2.Text.Replace("'", "''")) + "*'";
                            filtrPodsum = "produkty.nazwa LIKE '" + textBox2.Text.Replace("'", "''") + "%' and produkty.pid=sprzedaz.pid_towaru";
                        }
                        else
                        {
                            FTD.BS.Filter = FTD.BS.Filter + " and nazwa LIKE '*" + GridSuport.EscapeLike(textBox2.Text.Replace("'", "''")) + "*'";
                            filtrPodsum = " and produkty.nazwa LIKE '" + textBox2.Text.Replace("'", "''") + "%' and produkty.pid=sprzedaz.pid_towaru";
                        }
                }

                else if (av.Display == "Nazwa grupy")
                {
                    if (dataGridView1.RowCount > 0)
                        if (FTD.BS.Filter == null)
                        {
                            FTD.BS.Filter = "grupa LIKE '*" + GridSuport.EscapeLike(textBox2.Text.Replace("'", "''")) + "*'";
                            filtrPodsum = "grupy.grupa LIKE '%" + textBox2.Text.Replace("'", "''") + "%' and produkty.pid_grupy = grupy.pid";
                        }
                        else
                        {
                            FTD.BS.Filter = FTD.BS.Filter + " and grupa LIKE '*" + GridSuport.EscapeLike(textBox2.Text.Replace("'", "''")) + "*'";
                            filtrPodsum = " and grupy.grupa LIKE '%" + textBox2.Text.Replace("'", "''") + "%' and produkty.pid_grupy = grupy.pid";
                        }
                }

                else if (av.Display == "Utarg [zł]" || av.Display == "Ilość")
                {
                    AddValue avi = comboFiltr.SelectedItem as AddValue;
                    string colu = dataGridView1.Columns[(int)avi.Value].Name;
                    try
                    {
                        double ilosc = double.Parse(textBox2.Text);
                        if (FTD.BS.Filter == null)
                        {
                            FTD.BS.Filter = colu + "= " + ilosc.ToString("#.##", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            FTD.BS.Filter = FTD.BS.Filter + " and " + colu + "=" + ilosc.ToString("#.##", CultureInfo.InvariantCulture);
                        }
                    }
                    catch
                    {
                        return;
                    }

                }

                else if (av.Display == "Data sprzedaży")
                {
                    AddValue avi = comboFiltr.SelectedItem as AddValue;
                    string coltidi = dataGridView1.Columns[(int)avi.Value].Name;

                    string ts = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
                    string day_begin = dateTimePicker1.Value.ToShortDateString() + " 00" + ts + "00" + ts + "00";
                    string day_end = dateTimePicker1.Value.ToShortDateString() + " 23" + ts + "59" + ts + "59";

                    if (FTD.BS.Filter == null)
                    {
                        FTD.BS.Filter =
                            coltidi + ">='" + day_begin + "' and " +
                            coltidi + " <= '" + day_end + "'";
                        filtrPodsum = "sprzedaz.data>='" + day_begin + "' and sprzedaz.data <= '" + day_end + "'";
                    }
                    else
                    {
                        FTD.BS.Filter =
                            FTD.BS.Filter + " and " +
                            coltidi + ">='" + day_begin + "' and " +
                            coltidi + " <= '" + day_end + "'";
                        filtrPodsum = " and sprzedaz.data>='" + day_begin + "' and sprzedaz.data <= '" + day_end + "'";
                    }
                }

                else
                {
                    AddValue avi = comboFiltr.SelectedItem as AddValue;
                    string coltidi = dataGridView1.Columns[(int)avi.Value].Name;

                    if (FTD.BS.Filter == null)
                    {
                        FTD.BS.Filter = coltidi + " = " + textBox2.Text;
                        if (coltidi == "id")filtrPodsum = "sklepy.id=" + textBox2.Text + " and kasy.pid_sklepu=sklepy.pid"; 
                        else filtrPodsum = dataGridView1.Columns[(int)avi.Value].DataPropertyName + "=" + textBox2.Text;
                    }
                    else
                    {
                        FTD.BS.Filter = FTD.BS.Filter + " and " + coltidi + "= " + textBox2.Text;
                        if (coltidi == "id") filtrPodsum = " and sklepy.id=" + textBox2.Text + " and kasy.pid_sklepu=sklepy.pid";
                        else filtrPodsum = filtrPodsum + " and " + dataGridView1.Columns[(int)avi.Value].DataPropertyName + "=" + textBox2.Text;
                    }
                }
            }
            // Totals are recalculated only when some filter is in place.
            if (FTD.BS.Filter != null && FTD.BS.Filter != "")
            {
                Podsumowanie();
            }
        }

        /// <summary>
        /// Removes the grid filter, recomputes the totals and selects the first search entry.
        /// Setting SelectedIndex in code does not set m_clicked, so the editor switch is done here
        /// by hand.
        /// </summary>
        private void buttonPokaz_Click(object sender, EventArgs e)
        {
            FTD.BS.RemoveFilter();
            filtrPodsum = "";
            Podsumowanie();
            comboFiltr.SelectedIndex = 0;
            dateTimePicker1.Visible = true;
            textBox2.Visible = false;
        }



        /// <summary>
        /// Loads all shops and all tills, tills ordered by shop, and marks every entry as checked,
        /// so the first filter covers everything.
        /// </summary>
        private void fillCheckCombo()
        {
            DataTable DTSklepy = FTD.DB.GetDTFromDB("select pid, nazwa from sklepy");
            lswSklepy = new ListSelectionWrapper<DataRow>(DTSklepy.Rows, "nazwa");
            checkComboSklepy.DataSource = lswSklepy;
            checkComboSklepy.DisplayMemberSingleItem = "Name";
            checkComboSklepy.DisplayMember = "NameConcatenated";
            checkComboSklepy.ValueMember = "Selected";
            for (int i = 0; i < lswSklepy.Count; i++)
            {
                lswSklepy[i].Selected = true;
            }

            DataTable DTKasy = FTD.DB.GetDTFromDB("select pid, nazwa from kasy order by pid_sklepu");
            lswKasy = new ListSelectionWrapper<DataRow>(DTKasy.Rows, "nazwa");
            checkComboKasy.DataSource = lswKasy;
            checkComboKasy.DisplayMemberSingleItem = "Name";
            checkComboKasy.DisplayMember = "NameConcatenated";
            checkComboKasy.ValueMember = "Selected";
            for (int i = 0; i < lswKasy.Count; i++)
            {
                lswKasy[i].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the till list from the checked shops. Example: shops 1 and 3 checked give
        /// "pid_sklepu=1 or pid_sklepu=3". The starting query with pid_sklepu = -1 provides a table
        /// with the same columns for the case where no shop is checked.
        /// </summary>
        private void ustawCheckCombo()
        {
            string sklepy = "";
            for (int i = 0; i < lswSklepy.Count; i++)
            {
                if (lswSklepy[i].Selected)
                {
                    if (sklepy != "") sklepy += " or ";
                    sklepy += "pid_sklepu=" + lswSklepy[i].Item.ItemArray.GetValue(0);
                }
            }


            DataTable DTKasy = FTD.DB.GetDTFromDB("select pid, nazwa from kasy where pid_sklepu = -1");


            // Holds the previous till list so check states can be carried over by pid.
            ListSelectionWrapper<DataRow> _k = lswKasy;

            if (sklepy != "")
            {
                DTKasy = FTD.DB.GetDTFromDB("select pid, nazwa from kasy where "+sklepy +" order by pid_sklepu"); 
            }
	        
	    // The text is cleared before the DataSource is swapped.
	    checkComboKasy.Text = "";
            lswKasy = new ListSelectionWrapper<DataRow>(DTKasy.Rows, "nazwa");
            checkComboKasy.DataSource = lswKasy;
            checkComboKasy.DisplayMemberSingleItem = "Name";
            checkComboKasy.DisplayMember = "NameConcatenated";
            checkComboKasy.ValueMember = "Selected";
            // Tills present in the old list keep their check state; tills that newly appear start
            // checked. The match casts column 0 (pid) to int on both sides.
            for (int i = 0; i < lswKasy.Count; i++)
            {
                bool _czy = false;
                for (int j = 0; j < _k.Count; j++)
                {
                    if ((int)lswKasy[i].Item.ItemArray.GetValue(0) == (int)_k[j].Item.ItemArray.GetValue(0))
                    {
                        _czy = true;
                        lswKasy[i].Selected = _k[j].Selected; break;
                    }
                }
                if (!_czy) lswKasy[i].Selected = true;
            }
        }

        /// <summary>
        /// Any change in the shop selection rebuilds the till list at once, but data reloads only
        /// when the filter button is pressed.
        /// </summary>
        private void checkComboSklepy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ustawCheckCombo();
        }

        /// <summary>
        /// Clears the shop id and writes the checked till pids as a comma list, such as "2,5,7";
        /// with nothing checked the box stays empty. Shop filtering therefore reaches the query
        /// only through the till list.
        /// </summary>
        private void wpiszKasy()
        {
            RRxsprzedazxpid_sklepu.Text = "";
            RRxsprzedazxpid_kasy.Text = "";
            for (int i = 0; i < lswKasy.Count; i++)
            {
                if (lswKasy[i].Selected)
                {
                    if (RRxsprzedazxpid_kasy.Text != "") RRxsprzedazxpid_kasy.Text += ",";
                    RRxsprzedazxpid_kasy.Text += lswKasy[i].Item.ItemArray.GetValue(0).ToString();
                }
            }
        }

        /// <summary>
        /// Applies the check-combo selection: writes the till ids, then reloads.
        /// </summary>
        private void buttonFiltrSklep_Click(object sender, EventArgs e)
        {
            wpiszKasy();
            Sales_Load(null, null);
        }
    }
}
