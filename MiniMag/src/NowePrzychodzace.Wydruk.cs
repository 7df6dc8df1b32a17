/*
 * Loads, edits, prints and exports the positions of a warehouse document shown in the
 * NowePrzychodzace form. FillItems fills the DTG table from the open document Doc or from a given
 * row array, and resolves each EAN with addRowEan: in grid 1 against the source warehouse, and for
 * transfers (rodzaj 3) also in grid 2 against the destination warehouse. ReportLoad builds a
 * Crystal report from one grid and sets its parameters by document kind. Export and the print
 * button call it before exporting or printing, and for transfers they produce two documents in
 * turn: the issue document from grid 1 and the receipt document from grid 2. The dataGridView2
 * handlers place the txbtnControl overlay over the PLU cell, resolve the entered PLU or code with
 * addRowPlu/addRowEan, and the scroll handlers keep both grids on the same first row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiniMag.Properties;
using MiniMag.Crystal;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Diagnostics;
using API_ServerTerm;

namespace MiniMag
{
    public partial class NowePrzychodzace : Form
    {
        /// <summary>
        /// With a null drPoz the positions are read from the open document Doc through
        /// DajPozyDok/Nastepny; otherwise ean and ilosc are copied from each given row. Every new
        /// row is resolved by addRowEan in grid 1 and, for transfers with a chosen destination, in
        /// grid 2. One empty row is appended at the end.
        /// </summary>
        public void FillItems(DataRow[] drPoz)
        {
            // These counters first run to the end of the cleanup loops, are then stepped back by
            // one, and serve as the grid row index passed to addRowEan, advancing only when
            // addRowEan reports success.
            int RowCount = 0;
            int RowCount1 = 0;

            // Rows with an empty plu are dropped, such as the blank row appended by the previous
            // fill.
            for (; RowCount < DTG.Rows.Count; RowCount++)
            {
                if (DTG.Rows[RowCount]["plu"].ToString() == string.Empty)
                    DTG.Rows.RemoveAt(RowCount); //usuń pusty wiersz
            }

            // Only transfers have the second grid, so only then is it cleaned the same way.
            if (rodzaj == 3)
            {
                for (; RowCount1 < dataGridView2.RowCount; RowCount1++)
                {
                    if (dataGridView2.Rows[RowCount1].Cells["plu2"].ToString() == string.Empty)
                        dataGridView2.Rows.RemoveAt(RowCount1); //usuń pusty wiersz
                }
            }

            // Both counters step back by one before use as row indexes; for example, with 3 rows
            // left in DTG, RowCount becomes 2.
            RowCount--;
            RowCount1--;

            DataRow dr;
            Poz_Dok p;

            // A null argument means reading from Doc; its pid and document symbol are stored in
            // pidDok and textBox2.
            if (drPoz == null)
            {
                p = Doc.DajPozyDok();
                pidDok = Doc.pid;
                textBox2.Text = Doc.symbol_dok;
                while (!p.Koniec)
                {
                    {
                        dr = null;
                        // For a PZ (id_typu_dok 1), an EAN already in DTG is merged into its
                        // existing row by adding quantities, e.g. 2 + 3 gives 5, and that row is
                        // resolved again. When nothing matches, Select(...)[0] throws, the empty
                        // catch swallows it, and dr stays null so a new row is created below.
                        if (Doc.id_typu_dok == 1)//PZ
                        {
                            try
                            {
                                dr = DTG.Select("ean='" + p.ean + "'")[0];
                                int row = DTG.Rows.IndexOf(dr);
                                dr["ilosc"] = Convert.ToDouble(dr["ilosc"]) + p.ilosc;
                                addRowEan(p.ean, row, id_mag, 1);
                            }
                            catch { }
                        }
                        // Reached for every non-PZ position and for PZ positions whose EAN is not
                        // yet in DTG.
                        if (dr == null)
                        {
                            dr = DTG.NewRow();
                            dr["ean"] = p.ean;
                            dr["ilosc"] = p.ilosc;
                            // The purchase price is copied only for document type 2; other types
                            // leave cena_zak to whatever addRowEan sets.
                            if (Doc.id_typu_dok == 2)
                                dr["cena_zak"] = p.cena;
                            DTG.Rows.Add(dr);
                            // The index advances only on success, so a failed lookup leaves the
                            // same index for the next position.
                            if (addRowEan(p.ean, RowCount, id_mag, 1))
                                RowCount++;

                            // The destination lookup runs only once a destination warehouse is
                            // chosen; -1 means none.
                            if (rodzaj == 3)//jeżeli przesuniecie to sprawdz w 2 magazynie
                                if (id_mag_doc > -1)
                                    if (addRowEan(p.ean, RowCount1, id_mag_doc, 2))
                                        RowCount1++;
                        }
                    }
                    // The cursor must advance on every pass, because the loop ends only when
                    // Koniec turns true.
                    p.Nastepny();
                }
            }
            else
            {
                foreach (DataRow row in drPoz)
                {
                    dr = DTG.NewRow();
                    dr["ean"] = row["ean"];
                    dr["ilosc"] = row["ilosc"];
                    DTG.Rows.Add(dr);
                    if (addRowEan(row["ean"].ToString(), RowCount, id_mag, 1))
                        RowCount++;
                    if (rodzaj == 3)//jeżeli przesuniecie to sprawdz w 2 magazynie
                        if (id_mag_doc > -1)
                            if (addRowEan(row["ean"].ToString(), RowCount1, id_mag_doc, 2))
                                RowCount1++;
                }
            }
            // The trailing blank row is added here and removed again by the cleanup loop of the
            // next FillItems call.
            DTG.Rows.Add();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Marks that closing was requested through this button before the form is closed.
            clickEndButt = true;
            Close();
        }

        // wybór kontrahenta
        private void button7_Click(object sender, EventArgs e)
        {
            // mtKon is the return channel: the Units dialog leaves the chosen contractor pid in
            // its Text, and empty text means nothing was picked.
            MyTextBox mtKon = new MyTextBox();
            Units klienci = new Units("kontrahenci", null, mtKon, 0);
            klienci.Text = "Wybierz kontrahenta";
            klienci.ShowDialog();
            if (mtKon.Text != "")
            {
                int pid = Convert.ToInt32(mtKon.Text);
                pid_k = pid;
                GridSuport grTowary = new GridSuport();
                // The pid has already passed Convert.ToInt32, so only a number reaches the query;
                // a non-numeric text throws before it. The returned row fills the buyer fields
                // that ReportLoad passes as the p_nb_ parameters.
                DataRow kon = grTowary.SqlDB.LinkToDBToDR("select * from kontrahenci where pid= " + pid);
                konNazwa.Text = kon["nazwa"].ToString();
                konAdres.Text = kon["adres"].ToString();
                konMiasto.Text = kon["miasto"].ToString();
                konNip.Text = kon["nip"].ToString();
                komKod.Text = kon["kod"].ToString();
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {

            // The previous destination id is kept so that grid 2 is checked again only when the
            // choice actually changes.
            int id_stary = id_mag_doc;

            // docelowy is true only while the Magazyn dialog, which receives this form, is open,
            // and it is reset right after.
            docelowy = true;

            Magazyn magazyn = new Magazyn(this);

            magazyn.ShowDialog();

            docelowy = false;

            textBox1.Text = magazyn_docelowy;

            // Every grid 2 row is resolved again in the new warehouse: by code when kod_towaru2 is
            // set, otherwise by PLU. A PLU that Convert.ToInt32 rejects makes that row be skipped
            // silently.
            if (id_mag_doc != id_stary)//jeżeli wybrano inny magazyn to sprawdz dane w nowym magazynie
            {
                for (int i = 0; i < dataGridView2.RowCount; i++)
                {
                    if (dataGridView2["kod_towaru2", i].Value != null && dataGridView2["kod_towaru2", i].Value.ToString() != "")
                        addRowEan(dataGridView2["kod_towaru2", i].Value.ToString(), i, id_mag_doc, 2);
                    else
                        if (dataGridView2["plu2", i].Value != null && dataGridView2["plu2", i].Value.ToString() != "")
                        {
                            try
                            {
                                addRowPlu(Convert.ToInt32(dataGridView2["plu2", i].Value), id_mag_doc, i, 2);
                            }
                            catch { }
                        }
                }
            }
        }

        /// <summary>
        /// In transfer mode the panel is split into two equal grids side by side. For example, a
        /// panel width of 816 gives each grid (816-16)/2 = 400 px, with grid 2 starting at x = 414.
        /// 170 px of height is kept for the rest of the panel, and buttonIlSt sits 110 px left of
        /// grid 2 and 32 px above the grids.
        /// </summary>
        private void NowePrzychodzace_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (rodzaj == 3)
                {//przesunięcia
                    dataGridView1.Size = new Size((panel1.Size.Width - 16) / 2, panel1.Size.Height - 170);
                    dataGridView2.Size = dataGridView1.Size;
                    dataGridView2.Location = new Point((panel1.Size.Width - 16) / 2 + 14, dataGridView1.Location.Y);
                    buttonIlSt.Location = new Point(dataGridView2.Location.X - 110, dataGridView1.Location.Y - 32);
                }
            }
        }

        // określa co zrobić po zmianie stanu komórki gridview2
        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking the wybierz column, or a PLU cell that is still a button, opens the product
            // picker for that row.
            if (dataGridView2.Columns[e.ColumnIndex].Name == "wybierz")
            {
                dodajWybranyDoMM(e.RowIndex);
            }
            if (dataGridView2.Columns[e.ColumnIndex].Name == "plu2")
            {
                //zmień tekst na PLU
                if (dataGridView2["plu2", e.RowIndex].GetType().ToString() == "System.Windows.Forms.DataGridViewButtonCell")
                {
                    // After the pick, the button is turned into plain text, but only when a
                    // product name was filled in.
                    dodajWybranyDoMM(e.RowIndex);
                    buttonToTxtCell(e.RowIndex);
                }

            }
        }

        // przerabia zawartość komórki typu button w txt jeżeli nie jest pusta
        private void buttonToTxtCell(int row)
        {
            // A null or empty name means the pick did not resolve a product, so the cell stays a
            // clickable button.
            if (dataGridView2["nazwa2", row].Value == null)
                return;
            if (dataGridView2["nazwa2", row].Value.ToString() != string.Empty)
            {
                string plu = dataGridView2["plu2", row].Value.ToString();
                DataGridViewTextBoxCell dgvTbc = new DataGridViewTextBoxCell();
                dgvTbc.Value = plu;
                // Assigning a new cell object changes the cell type; this is the type that the
                // GetType checks in the click and end-edit handlers test.
                dataGridView2["plu2", row] = dgvTbc;
            }
        }

        /// <summary>
        /// Opens MagTowary on the destination warehouse in single-product mode (jeden_towar). The
        /// selection comes back through dgTowary on this form, which is reset to null first, so
        /// null afterwards means nothing was chosen. Each picked plu is resolved into grid 2 at the
        /// given row. Any exception, including a non-numeric plu, is swallowed.
        /// </summary>
        public void dodajWybranyDoMM(int index)
        {
            try
            {
                // Without a destination warehouse there is nothing to look the product up in, so
                // the user is told and nothing opens.
                if (id_mag_doc == -1)
                {
                    MessageBox.Show("Musisz wybrać magazyn docelowy.", Resources.Title);
                    return;
                }

                jeden_towar = true;
                dgTowary = null;
                MagTowary mtM = new MagTowary(this.rodzaj, id_mag_doc, textBox1.Text.Trim(), this);
                mtM.ShowDialog();
                jeden_towar = false;

                if (dgTowary != null)
                {
                    foreach (DataGridViewRow dgvrow in dgTowary)
                    {
                        string w = ((DataRowView)dgvrow.DataBoundItem).Row["plu"].ToString();
                        // For transfers the picked PLU also goes into the overlay control, so
                        // CellEndEdit writes it into the cell.
                        if (rodzaj == 3)
                            txbtnControl.Text = w;
                        addRowPlu(Convert.ToInt32(w), id_mag_doc, index, 2);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// określa co zrobić po edycji komórki gridview2
        /// </summary>
        private void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An edited code is resolved in the destination warehouse, and if a name came back, a
            // button PLU cell is turned into text, as in buttonToTxtCell. A null cell value throws
            // and the empty catch swallows it.
            if (dataGridView2.Columns[e.ColumnIndex].Name == "kod_towaru2")
            {
                try
                {
                    addRowEan(dataGridView2["kod_towaru2", e.RowIndex].Value.ToString(), e.RowIndex, id_mag_doc, 2);
                    if (dataGridView2["nazwa2", e.RowIndex].Value.ToString() != string.Empty)
                    {
                        //zmień tekst na PLU
                        if (dataGridView2["plu2", e.RowIndex].GetType().ToString() == "System.Windows.Forms.DataGridViewButtonCell")
                        {
                            string plu = dataGridView2["plu2", e.RowIndex].Value.ToString();
                            DataGridViewTextBoxCell dgvTbc = new DataGridViewTextBoxCell();
                            dgvTbc.Value = plu;
                            dataGridView2["plu2", e.RowIndex] = dgvTbc;
                        }
                    }

                }
                catch { }
            }
            // Only for real rows (not the header, not the new row): any text in the overlay
            // replaces the edited value, then the overlay is cleared and hidden.
            if (dataGridView2.Columns[e.ColumnIndex].Name == "plu2" && e.RowIndex > -1 &&
                   e.RowIndex != dataGridView2.NewRowIndex)
            {
                if (txbtnControl.Text != "")
                    dataGridView2.CurrentCell.Value = txbtnControl.Text;
                txbtnControl.Visible = false;
                txbtnControl.Text = "";
            }


            // The PLU is resolved last. A value that Convert.ToInt32 cannot parse, such as an
            // empty string, shows a message and clears the cell.
            if (dataGridView2.Columns[e.ColumnIndex].Name == "plu2")
            {
                try
                {
                    addRowPlu(Convert.ToInt32(dataGridView2["plu2", e.RowIndex].Value), id_mag_doc, e.RowIndex, 2);
                }
                catch
                {
                    MessageBox.Show("Pole PLU jest wartością numeryczną.", Resources.Title);
                    dataGridView2["plu2", e.RowIndex].Value = "";
                }
            }
        }


        // ustaw/wyłącz pola danych nadawcy 
        private void daneNadawcy(bool enable)
        {
            // true suppresses (hides) the sender objects in the report and false shows them. cp
            // must already exist, because its sections are used here.
            cp.Section2.ReportObjects["Text7"].ObjectFormat.EnableSuppress = enable;
            cp.Section2.ReportObjects["pnbnazwa1"].ObjectFormat.EnableSuppress = enable;
            cp.PageHeaderSection2.ReportObjects["pnbadres1"].ObjectFormat.EnableSuppress = enable;
            cp.PageHeaderSection2.ReportObjects["Text23"].ObjectFormat.EnableSuppress = enable;
            cp.PageHeaderSection2.ReportObjects["pnbnip1"].ObjectFormat.EnableSuppress = enable;
        }

        // ładowanie raportu
        // rodząj dokumentu 1 przyjecie, 2 , 3 przesuniecie, 4 braki, 6 zwroty
        private bool ReportLoad(string nazwa_dokumentu, int grid)
        {
            // suma adds up only grid 1 line values; grid 2 rows carry no price, so the receipt
            // side of a transfer gets 0.00.
            decimal suma = 0;
            ParameterFields fields = new ParameterFields();
            ParameterFields parame = new ParameterFields();
            string typ_dok = "";
            string sp_nazwa = "";
            string sp_adres = "";
            string sp_miasto = "";
            string sp_kod = "";
            string sp_nip = "";
            string stopka2 = "", stopka3 = "",
                magazyn = "", magazyn_docelowy = "";
            bool pobierz_nadawce = false,
                pobierz_docelowy = false;
            string doc_dostawa = "";
            string stopka1 = "";

            // Seller data comes from the licence and the main form; the NIP is stored with its
            // label prefix.
            sp_nazwa = MainForm.MForm.m_licencja.getCompanyName();
            sp_nip = "NIP: " + MainForm.MForm.m_licencja.getNIP();
            sp_adres = MainForm.MForm.m_adres;
            sp_kod = MainForm.MForm.m_kod;
            sp_miasto = MainForm.MForm.m_miasto;

            typ_dok = nazwa_dokumentu;
            cp = new CrystalPrzyjecia();

            DataRap1 dane = new DataRap1();
            DataRow dRow;
            if (grid == 1)
            {
                // Count - 1 leaves out the grid's last row. A row needs a quantity, and a row with
                // a PLU or code but no pid_towaru is not in this warehouse; either case ends the
                // load with false. A null cell value makes ToString throw, and that row is skipped
                // by continue.
                for (int row = 0; row < dataGridView1.Rows.Count - 1; row++)
                {
                    try
                    {
                        dRow = dane.raportPZ.NewRow();
                        if (dataGridView1["ilosc", row].Value.ToString() == "")
                        {
                            MessageBox.Show("Dla towaru " + dataGridView1["nazwa", row].Value +
                                        "  pole ilość jest puste\nUzupełnij brakującą wartość",
                                        Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else
                            if (dataGridView1["pid_towaru", row].Value.ToString() == "" &&
                                (dataGridView1["plu", row].Value.ToString() != "" ||
                                dataGridView1["kod_towaru", row].Value.ToString() != ""))
                            {
                                MessageBox.Show("Towar o PLU "
                                        + dataGridView1["plu", row].Value +
                                        "  nie występuje w magazynie " + this.magazyn +
                                        "\nDodaj go do magazynu lub wybierz inny towar.", Resources.Title,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                    }
                    catch { continue; }

                    // lp is the grid index plus one, so numbering follows grid positions even when
                    // earlier rows were skipped.
                    dRow["lp"] = row + 1;
                    dRow["nazwa"] = dataGridView1["nazwa", row].Value;
                    dRow["jm"] = dataGridView1["jm", row].Value;
                    dRow["ilosc"] = String.Format("{0:0.00}", dataGridView1["ilosc", row].Value);
                    dRow["plu"] = dataGridView1["plu", row].Value;
                    try
                    {
                        // The line value is quantity × purchase price rounded to 2 decimals with
                        // midpoints away from zero, e.g. 3 × 1.235 = 3.705 gives 3.71. Without a
                        // parsable price the catch leaves cena_zak and wartosc empty and adds
                        // nothing to suma, but the row is still added.
                        dRow["cena_zak"] = Convert.ToDecimal(dataGridView1["cena_zak", row].Value).ToString("N2");
                        decimal wartosc = Math.Round(Convert.ToDecimal(dataGridView1["ilosc", row].Value) * Convert.ToDecimal(dataGridView1["cena_zak", row].Value), 2, MidpointRounding.AwayFromZero);
                        suma = suma + wartosc;
                        dRow["wartosc"] = wartosc.ToString("N2");
                    }
                    catch { }
                    dane.raportPZ.Rows.Add(dRow);
                }
            }
            else
            {
                // Every grid 2 row is read, with no row left out by the count. A plu2 still
                // reading "Wybierz" marks an unfilled destination row and gets its own message.
                for (int row = 0; row < dataGridView2.Rows.Count; row++)
                {
                    try
                    {
                        dRow = dane.raportPZ.NewRow();
                        if (dataGridView2["pid_towaru2", row].Value.ToString() == "" &&
                               (dataGridView2["plu2", row].Value.ToString() != "" ||
                               dataGridView2["kod_towaru2", row].Value.ToString() != ""))
                        {
                            if (dataGridView2["plu2", row].Value.ToString() == "Wybierz")
                            {
                                MessageBox.Show("Uzupełnij listę towarów magazynu docelowego.",
                                     Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            MessageBox.Show("Towar o PLU "
                                        + dataGridView2["plu2", row].Value +
                                        "  nie występuje w magazynie " + this.magazyn_docelowy +
                                        "\nDodaj go do magazynu lub wybierz inny towar.", Resources.Title,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    catch { continue; }

                    // Grid 2 rows get no lp, price or value; only name, unit, quantity and PLU are
                    // passed.
                    dRow["nazwa"] = dataGridView2["nazwa2", row].Value;
                    dRow["jm"] = dataGridView2["jm2", row].Value;
                    dRow["ilosc"] = String.Format("{0:0.00}", dataGridView2["ilosc2", row].Value);
                    dRow["plu"] = dataGridView2["plu2", row].Value;
                    dane.raportPZ.Rows.Add(dRow);
                }
            }
            ((ReportDocument)cp).SetDataSource((DataSet)dane);

            // Sender fields are shown only for rodzaj 2; every other kind hides them.
            if (rodzaj == 2)
                daneNadawcy(false);
            else
                daneNadawcy(true);

            // Each kind sets the footer labels, which signature lines to show, and the warehouse
            // caption; p_sp is set both in fields and directly on the report. For a kind not
            // listed here, e.g. 5, these all stay empty and p_sp gets no value here.
            if (rodzaj == 1)//PZ
            {
                stopka1 = "Wystawił";
                pobierz_nadawce = false;
                pobierz_docelowy = false;
                magazyn = "Magazyn: " + this.magazyn;
                AddParamField(fields, "p_sp", "");
                ((ReportDocument)cp).SetParameterValue("p_sp", "");
            }
            else if (rodzaj == 2)//widmo
            {
                stopka1 = "Podpis osoby uprawnionej do przyjęcia towaru";
                pobierz_nadawce = true;
                stopka2 = "Data przyjęcia towaru";
                pobierz_docelowy = false;
                magazyn = "Magazyn: " + this.magazyn;
                if (this.textBox2.Text.Trim() != "")
                    doc_dostawa = "Dokument zakupu: " + this.textBox2.Text.Trim();
                
                AddParamField(fields, "p_sp", "Nabywca");
                ((ReportDocument)cp).SetParameterValue("p_sp", "Nabywca");
            }
            else if (rodzaj == 3)//przsunięcia
            {
                AddParamField(fields, "p_sp", "");
                ((ReportDocument)cp).SetParameterValue("p_sp", "");
                stopka1 = "Wystawił";
                pobierz_nadawce = true;
                stopka2 = "Data przesunięcia towaru";
                pobierz_docelowy = true;
                stopka3 = "Podpis osoby odbierającej towar";
                // For a transfer the caption depends on the grid being printed: grid 1 is the
                // source side and grid 2 the destination side.
                if (grid == 1)
                    magazyn = "Magazyn źródłowy: " + this.magazyn;
                else
                    magazyn = "Magazyn docelowy: " + this.magazyn_docelowy;
                magazyn_docelowy = "Magazyn docelowy: " + this.magazyn_docelowy;
            }
            else if (rodzaj == 4)//braki
            {
                stopka1 = "Wystawił";
                pobierz_nadawce = false;
                pobierz_docelowy = false;
                magazyn = "Magazyn: " + this.magazyn;
                AddParamField(fields, "p_sp", "");
                ((ReportDocument)cp).SetParameterValue("p_sp", "");
            }
            else if (rodzaj == 6 || rodzaj == 7)//zwroty, wydanie zewnętrzne
            {
                stopka1 = "Wystawił";
                pobierz_nadawce = false;
                pobierz_docelowy = false;
                magazyn = "Magazyn: " + this.magazyn;
                AddParamField(fields, "p_sp", "");
                ((ReportDocument)cp).SetParameterValue("p_sp", "");
            }
            // Line9 is shown only when pobierz_nadawce is set (kinds 2 and 3), and Line4 only for
            // transfers.
            if (pobierz_nadawce)
                cp.Section3.ReportObjects["Line9"].ObjectFormat.EnableSuppress = false;
            else
                cp.Section3.ReportObjects["Line9"].ObjectFormat.EnableSuppress = true;
            if (pobierz_docelowy)
                cp.Section3.ReportObjects["Line4"].ObjectFormat.EnableSuppress = false;
            else
                cp.Section3.ReportObjects["Line4"].ObjectFormat.EnableSuppress = true;
            // Each parameter is set twice, as a ParameterField for the viewer and with
            // SetParameterValue on the document, and the names must match the report's parameter
            // names.
            AddParamField(fields, "p_typ", typ_dok);
            AddParamField(fields, "p_data_wystawienia", data_wystawienie.Value.ToShortDateString());
            AddParamField(fields, "p_nr_faktury", nr_dok.Text);
            AddParamField(fields, "p_sp_nazwa", sp_nazwa);
            AddParamField(fields, "p_sp_adres", sp_adres);
            AddParamField(fields, "p_sp_miasto", sp_miasto);
            AddParamField(fields, "p_sp_kod", sp_kod);
            AddParamField(fields, "p_sp_nip", sp_nip);
            AddParamField(fields, "p_nb_nazwa", konNazwa.Text);
            AddParamField(fields, "p_nb_adres", konAdres.Text);
            // The NIP label is added only when the buyer NIP is not blank.
            AddParamField(fields, "p_nb_nip", konNip.Text.Trim().Length == 0 ? "" : "NIP " + konNip.Text);
            AddParamField(fields, "p_nb_miasto", konMiasto.Text);
            AddParamField(fields, "p_nb_kod", komKod.Text);
            AddParamField(fields, "p_wersja", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            AddParamField(fields, "p_magazyn", magazyn);
            AddParamField(fields, "p_magazyn_doc", magazyn_docelowy);
            AddParamField(fields, "p_stopka1", stopka1);
            AddParamField(fields, "p_stopka2", stopka2);
            AddParamField(fields, "p_stopka3", stopka3);
            AddParamField(fields, "p_dok_powiazany", doc_dostawa);
            AddParamField(fields, "p_suma", suma.ToString("N2"));
            crystalReportViewer1.ParameterFieldInfo = fields;
            ((ReportDocument)cp).SetParameterValue("p_typ", typ_dok);
            ((ReportDocument)cp).SetParameterValue("p_data_wystawienia", data_wystawienie.Value.ToShortDateString());
            ((ReportDocument)cp).SetParameterValue("p_nr_faktury", nr_dok.Text);
            ((ReportDocument)cp).SetParameterValue("p_sp_nazwa", sp_nazwa);
            ((ReportDocument)cp).SetParameterValue("p_sp_adres", sp_adres);
            ((ReportDocument)cp).SetParameterValue("p_sp_miasto", sp_miasto);
            ((ReportDocument)cp).SetParameterValue("p_sp_kod", sp_kod);
            ((ReportDocument)cp).SetParameterValue("p_sp_nip", sp_nip);
            ((ReportDocument)cp).SetParameterValue("p_nb_nazwa", konNazwa.Text);
            ((ReportDocument)cp).SetParameterValue("p_nb_adres", konAdres.Text);
            ((ReportDocument)cp).SetParameterValue("p_nb_nip", konNip.Text.Trim().Length == 0 ? "" : "NIP " + konNip.Text);
            ((ReportDocument)cp).SetParameterValue("p_nb_miasto", konMiasto.Text);
            ((ReportDocument)cp).SetParameterValue("p_nb_kod", komKod.Text);
            ((ReportDocument)cp).SetParameterValue("p_wersja", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            ((ReportDocument)cp).SetParameterValue("p_magazyn", magazyn);
            ((ReportDocument)cp).SetParameterValue("p_magazyn_doc", magazyn_docelowy);
            ((ReportDocument)cp).SetParameterValue("p_stopka1", stopka1);

            ((ReportDocument)cp).SetParameterValue("p_stopka2", stopka2);
            ((ReportDocument)cp).SetParameterValue("p_stopka3", stopka3);
            ((ReportDocument)cp).SetParameterValue("p_dok_powiazany", doc_dostawa);
            ((ReportDocument)cp).SetParameterValue("p_suma", suma.ToString("N2"));
            // Once the source is set, PrintReport and ExportPdf act on this cp, so a later
            // ReportLoad replaces what they output.
            crystalReportViewer1.ReportSource = cp;
            crystalReportViewer1.Refresh();
            return true;
        }
        /// <summary>
        /// Wraps one discrete value in a ParameterField called name and appends it to the
        /// collection; the double and DateTime overloads do the same with a typed value.
        /// </summary>
        private void AddParamField(ParameterFields paramFields, string name, string key)
        {
            ParameterField paramField = new ParameterField();
            paramField.ParameterFieldName = name;
            ParameterDiscreteValue param = new ParameterDiscreteValue();
            param.Value = key;
            paramField.CurrentValues.Add(param);
            paramFields.Add(paramField);
        }
        //double param
        private void AddParamField(ParameterFields paramFields, string name, double key)
        {
            ParameterField paramField = new ParameterField();
            paramField.ParameterFieldName = name;
            ParameterDiscreteValue param = new ParameterDiscreteValue();
            param.Value = key;
            paramField.CurrentValues.Add(param);
            paramFields.Add(paramField);
        }
        //datetime param
        private void AddParamField(ParameterFields paramFields, string name, DateTime Key)
        {
            ParameterField paramField = new ParameterField();
            paramField.ParameterFieldName = name;
            ParameterDiscreteValue param = new ParameterDiscreteValue();
            param.Value = Key;
            paramField.CurrentValues.Add(param);
            paramFields.Add(paramField);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Starts the export for the first (issue) document; for transfers, Export continues
            // with the second one itself.
            Export(false);
         }

        // metoda wykorzystywana przez eksport do pliku PDF w innych formularzach
        public bool ExportPdf(string FName)
        {
            // Exports whichever report ReportLoad built last to PDF at FName. It returns false
            // when no report has been loaded, or after a message when the export throws; the
            // cursor is reset on both paths.
            if (cp != null)
            {


                try
                {

                    Cursor.Current = Cursors.WaitCursor;
                    cp.ExportToDisk(ExportFormatType.PortableDocFormat, FName);
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception e)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Eksport zakończył się niepowodzeniem." + e.Message,Resources.Title);
                    return false;
                }
                return true;
            }
            return false;
        }        

        // eksport do formatu pdf, txt i xls
        public void Export(bool drugiDokPrzesuniecia)
        {
            // PDF output goes through ReportLoad and ExportPdf. Text and Excel are written
            // straight from dataGridView1 by EksportRaport, so they skip ReportLoad's checks. For
            // a transfer only PDF is offered, and after the issue document (false) the method
            // calls itself with true to save the receipt document from grid 2.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Adobe Acrobat (*.pdf)|*.pdf";
            saveFileDialog.Filter += "|Plik tekstowy (*.txt)|*.txt";
            saveFileDialog.Filter += "|Microsoft Excel (*.xls)|*.xls";
            if (rodzaj == 3)
            {//przesuniecia
                // The filter list is replaced, so for transfers FilterIndex 1 is always PDF.
                saveFileDialog.Filter = "Adobe Acrobat (*.pdf)|*.pdf";
                if (drugiDokPrzesuniecia)
                    saveFileDialog.Title = "Zapisywanie dokumentu przyjęcia";
                else
                    saveFileDialog.Title = "Zapisywanie dokumentu wydania";
            }
            saveFileDialog.ShowDialog();

            // An empty FileName means the dialog was cancelled, so nothing is written and the
            // second transfer document is not asked for either.
            if (saveFileDialog.FileName != "")
            {
                if (saveFileDialog.FilterIndex == 1)//adobe acrobat
                {
                    if (rodzaj == 3)
                    {//przesuniecia
                        if (!drugiDokPrzesuniecia)
                        {
                            if (!ReportLoad(nazwa_raportu + "-wydanie", 1))//1 grid
                                return;
                            if (!ExportPdf(saveFileDialog.FileName))
                                return;
                        }
                        else
                        {
                            if (!ReportLoad(nazwa_raportu + "-przyjęcie", 2))//2 grid
                                return;
                            if (!ExportPdf(saveFileDialog.FileName))
                                return;
                        }
                    }
                    else
                    {
                        if (!ReportLoad(nazwa_raportu, 1))//1 grid
                            return;
                        if (!ExportPdf(saveFileDialog.FileName))
                            return;
                    }
                }
                else if (saveFileDialog.FilterIndex == 2)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        EksportRaport ekstraRap = new EksportRaport();
                        ekstraRap.makeTxtFile(saveFileDialog.FileName, dataGridView1, "nowe_przychodzace");
                        Cursor.Current = Cursors.Default;
                    }
                    catch
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Eksport zakończył się niepowodzeniem.", Resources.Title);
                        return;
                    }
                }
                else if (saveFileDialog.FilterIndex == 3)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        EksportRaport ekstraRap = new EksportRaport();
                        if (!ekstraRap.makeExcelFile(saveFileDialog.FileName, dataGridView1, "nowe_przychodzace"))
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    catch
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Eksport zakończył się niepowodzeniem.", Resources.Title);
                        return;
                    }
                }
                // Reached only after a successful export, because each failing path returns
                // earlier.
                if (MessageBox.Show("Eksport zakończony powodzeniem. Otworzyć utworzony plik?", Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Excel files are opened through EksportRaport; text and PDF files are started
                    // through Process with the file name, so the system's default program opens
                    // them.
                    if (saveFileDialog.FilterIndex == 3 || saveFileDialog.FilterIndex == 4)//xls
                    {
                        EksportRaport awr;
                        awr = new EksportRaport();
                        awr.openExcelFile(saveFileDialog.FileName);
                    }
                    else if (saveFileDialog.FilterIndex == 2 || saveFileDialog.FilterIndex == 1)//text lub pdf
                    {
                        try
                        {
                            Process pr = new Process();
                            pr.StartInfo.FileName = saveFileDialog.FileName;
                            pr.Start();
                        }
                        catch { MessageBox.Show("Wystąpił błąd podczas otwierania pliku.", Resources.Title); }
                    }
                }

                // The recursion goes one level only: the inner call gets true, so it does not
                // repeat this step.
                if (rodzaj == 3 && !drugiDokPrzesuniecia)
                {//przesuniecia
                    Export(true);//przesunięcia
                }
            }
        }

        // drukowanie dokumentu

        private void button9_Click(object sender, EventArgs e)
        {
            // A transfer prints two documents in turn, each only if its ReportLoad succeeds; the
            // second load replaces cp, so the first must be printed before it.
            if (rodzaj == 3)
            {//przesunięcia
                if (ReportLoad(nazwa_raportu + "-wydanie", 1))
                    crystalReportViewer1.PrintReport();//1 grid

                if (ReportLoad(nazwa_raportu + "-przyjęcie", 2))
                    crystalReportViewer1.PrintReport();//2 grid

            }
            else
            {
                if (ReportLoad(nazwa_raportu, 1))//1 grid
                    crystalReportViewer1.PrintReport();
            }
        }

        private void dataGridView2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        /// <summary>
        /// When editing starts on a PLU cell in a real row, txbtnControl is placed exactly over the
        /// cell, given its current value and a "..." button, and shown; index_docelowego records
        /// the row. CellEndEdit later copies its text back and hides it.
        /// </summary>
        private void dataGridView2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dataGridView2.Columns[e.ColumnIndex].Name == "plu2" && e.RowIndex > -1 &&
                    e.RowIndex != dataGridView2.NewRowIndex)
            {
                index_docelowego = e.RowIndex;
                Rectangle rec = dataGridView2.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                txbtnControl.Location = rec.Location;
                txbtnControl.Size = rec.Size;
                if (dataGridView2.CurrentCell.Value != null)
                    txbtnControl.Text = dataGridView2.CurrentCell.Value.ToString();

                txbtnControl.ButtonText = "...";
                txbtnControl.renderControl();
                txbtnControl.Visible = true;
            }
        }

        private void dataGridView2_Resize(object sender, EventArgs e)
        {
            // The overlay is cleared and hidden on resize, because its position no longer matches
            // the cell.
            if (txbtnControl != null)
            {
                if (txbtnControl.Visible)
                {
                    txbtnControl.Text = "";
                    txbtnControl.Visible = false;
                }
            }
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling also hides the overlay, and for transfers grid 2 is moved to the same
            // first row so both sides stay aligned.
            if (txbtnControl != null)
            {
                if (txbtnControl.Visible)
                {
                    txbtnControl.Text = "";
                    txbtnControl.Visible = false;
                }
            }
            if (rodzaj == 3)
                dataGridView2.FirstDisplayedScrollingRowIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
        }

        private void dataGridView2_Scroll(object sender, ScrollEventArgs e)
        {
            // The reverse sync, run without checking rodzaj.
            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView2.FirstDisplayedScrollingRowIndex;
        }

        private void odznaczPustyWierszDoUsuniecia(DataGridViewSelectedRowCollection selected)
        {
            // Rows that czyWierszJestPusty reports empty are deselected, so the blank input row is
            // never deleted.
            if (selected.Count > 0)
            {
                foreach (DataGridViewRow dgr in selected)
                {
                    DataRow tmp = ((DataRowView)dgr.DataBoundItem).Row;
                    if (czyWierszJestPusty(tmp))
                        dgr.Selected = false;
                }
            }
        }


        private void usunButton_Click(object sender, EventArgs e)
        {
            // indexDt is created with a single column named row before deletion.
            DataTable indexDt = new DataTable();
            indexDt.Columns.Add("row");

            odznaczPustyWierszDoUsuniecia(dataGridView1.SelectedRows);//nie usuwaj pustego wiersza

            // The count is read after deselecting empty rows, so a selection holding only the
            // blank row counts as none.
            if (dataGridView1.SelectedRows.Count < 1)
            {
                MessageBox.Show("Brak zaznaczonych towarów.", Resources.Title);
            }
            else
            {
                if ((MessageBox.Show("Zaznaczonych towarów: " + dataGridView1.SelectedRows.Count + ". Czy usunąć zaznaczone towary?",
                      Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                    return;

                // For transfers the row at the same grid index is removed from dataGridView2,
                // which relies on both grids keeping their rows in the same order.
                foreach (DataGridViewRow dgr in dataGridView1.SelectedRows)
                {
                    DataRow tmp = ((DataRowView)dgr.DataBoundItem).Row;
                    if (rodzaj == 3)
                        dataGridView2.Rows.RemoveAt(dgr.Index);//usuń towar z 2 magazynu w przesunięciach
                    tmp.Delete();
                }
                // Delete only marks each row; AcceptChanges removes them from DTG, after which the
                // sum is recalculated and a blank row is added again when needed.
                DTG.AcceptChanges();

                FillSum();
                // dopóki jest potrzeba dodaj pusty wiersz
                DodajPustyWiersz();
            }
        }
    }
}
