/*
 * Event handlers and helpers for the NowePrzychodzace form's item grid: they confirm saving on
 * close, fill contractor fields, total the lines, convert between purchase price, gross price and
 * margin, colour-check VAT cells against the database, search rows and copy a product to the
 * target warehouse. Most handlers branch on the rodzaj field: totals, VAT checks and the JPK
 * dialog run only when it is 2, and copying stock or the target grid only when it is 3. The
 * handlers share form state, mainly the err and clickEndButt flags, the id_mag warehouse id and
 * the DTG table that the BS binding source exposes to dataGridView1. The margin formulas used by
 * Marza and its helpers change with Preferencje.Options.marza_odsta.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using API_ServerTerm;
using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiniMag
{
    public partial class NowePrzychodzace : Form
    {
        /// <summary>
        /// Decides on closing whether to ask about saving; a failed save cancels the close, and
        /// answering No lets the form close without saving.
        /// </summary>
        private void NowePrzychodzace_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When inte is set, the prompt is skipped by treating the close as if the end button
            // had been pressed.
            if (inte)
                clickEndButt = true;
            // When the err flag is set, for example by a VAT cell that failed validation, the save
            // prompt is skipped and the form closes.
            if (err) { }
            else if (!clickEndButt)
            {
                // The question asks about overwriting when an existing document is being edited,
                // and about saving otherwise.
                String temp="";
                if (edycja) 
                    temp = "Czy nadpisać dokument?";
                else
                    temp = "Czy zapisać dokument?";
                if (MessageBox.Show(temp, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // zapisywanie reports success; only then is the form allowed to close.
                    if (zapisywanie())
                    {
                        // Setting clickEndButt before Close() makes the nested FormClosing pass
                        // skip the prompt, so the user is not asked twice.
                        clickEndButt = true;
                        // baza serwera terminali mogła być już zamknięta (UpdateArticle przy zmianie stanów)
                        if(Doc != null && MainForm.SerTerm.ZnajdzDokument(pidDok))
                            Doc.Usun();
                        // Close() is called again from inside the closing handler; with
                        // clickEndButt now true, the second pass does nothing more.
                        Close();
                    }
                    else
                    {
                        // Clearing the flag and cancelling keeps the form open, so the user can
                        // correct the data and retry.
                        clickEndButt = false;
                        e.Cancel = true;
                    }
                }                
            }
        }

        /// <summary>
        /// Loads one contractor row by pid and copies its name, address, city, NIP and postcode
        /// into the header text boxes.
        /// </summary>
        public void FillKontrahe(int id)
        {
            // An id of 0 means no contractor is selected, so the fields keep their current text.
            if (id == 0)
                return;
            // GridSuport is used here only for its SqlDB connection to read the single row.
            GridSuport gs = new GridSuport();
            DataRow rw = gs.SqlDB.LinkToDBToDR("select * from kontrahenci where pid= "+id);
            this.konNazwa.Text = rw["nazwa"].ToString();
            this.konAdres.Text = rw["adres"].ToString();
            this.konMiasto.Text = rw["miasto"].ToString();
            this.konNip.Text = rw["nip"].ToString();
            this.komKod.Text = rw["kod"].ToString();
        }

        /// <summary>
        /// Recomputes textBoxRazem as the sum of quantity times purchase price over all grid rows,
        /// only for rodzaj 2.
        /// </summary>
        public void FillSum()
        {
            if (rodzaj == 2)
            {
                Double d = 0;
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // Rows whose quantity or purchase price is null or empty are skipped, which
                    // also covers the blank trailing row.
                    if (dataGridView1["ilosc", i].Value != null && dataGridView1["ilosc", i].Value.ToString() != "" && dataGridView1["cena_zak", i].Value != null &&
                        dataGridView1["cena_zak", i].Value.ToString() != "")
                    {
                        // A value that will not convert to a number drops only that row from the
                        // sum; the loop carries on.
                        try
                        {
                            Double il = Convert.ToDouble(dataGridView1["ilosc", i].Value);
                            Double cz = Convert.ToDouble(dataGridView1["cena_zak", i].Value);
                            // For example, rows 2 × 3.50 and 1 × 10 give d = 17.
                            d = d + (il * cz);
                        }
                        catch { }
                    }
                }
                // The total is written with two decimals, using the current culture's decimal
                // separator.
                textBoxRazem.Text = String.Format("{0:0.00}", d);
            }
        }      

        /// <summary>
        /// Marks every key press as handled, so the box cannot be typed into and changes only from
        /// code.
        /// </summary>
        private void mag_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled=true;
        }
        /// <summary>
        /// Kalkulator vatu do kalkulatora FK :)
        /// </summary>
        /// <param name="vat"></param>
        /// <returns></returns>
        private Decimal vatObliczony(Decimal vat)
        {
            // A zero rate gives a multiplier of 1, so the amount is left unchanged.
            if (vat == 0)
                return 1;
            // Only the integer part of the rate is used: 23 becomes "1,23" and 5 is padded to
            // "1,05".
            String[] tab = vat.ToString().Split(new Char[] { ',', '.' });
            String temp = "1,";
            if (tab[0].Length == 1)
                temp = temp + "0" + tab[0];
            else
                temp += tab[0];
            // The comma in "1,xx" is read as the decimal separator only under a culture that uses
            // a comma, such as Polish.
            return Convert.ToDecimal(temp);
        }

        /// <summary>
        /// Sprawdza czy aktualny produkt można zmienić w zależności od tego czy marża jest większa niż 0
        /// </summary>
        private bool Marza(int row, int col)
        {
            // Any failed cast or query, for example an empty cell or a product without a VAT row,
            // ends in the outer catch and returns false.
            try
            {
                int pidProdukt = (int)dataGridView1["pid_towaru", row].Value;
                // The product's VAT rate is read through its pid_vat link, for use in the net and
                // gross conversions below.
                Decimal vatP = (Decimal)DB.GetValueSQL("select vat from vat,produkty where produkty.pid_vat = vat.pid and produkty.pid = " + pidProdukt); // stawka VAT                                        
                // A kontrola_marzy value of 1 exempts this product from the forced margin branch
                // below.
                int kontMarzy = (int)DB.GetValueSQL("select kontrola_marzy from produkty where produkty.pid = " + pidProdukt);
                Decimal cenaZak = (Decimal)dataGridView1["cena_zak", row].Value; // cena z dok
                Decimal cenaSprz = (Decimal)dataGridView1["cena", row].Value;//cena ze stanów
                Decimal m = 0;  //marża
                // Gross sale price is turned into net: cena 123 with VAT 23 gives cenaStanu 100.
                Decimal cenaStanu = cenaSprz * 100 / (100 + vatP);
                try
                {
                    // Margin is forced when the product is not exempt and the warehouse's base has
                    // margin control switched on.
                    if (kontMarzy != 1 && Towar.CzyKontrolaMarzy(mag_obsluga.pidBazyMagazynu(id_mag)))
                    {
                        // A negative col means a call from outside a cell edit, so no prices are
                        // rewritten and only the margin cell is reset.
                        if (col >= 0)
                        {
                            // After an edit to "cena", the purchase price is derived back from the
                            // net price; after any other column, the gross price is derived from
                            // the purchase price. Both use the configured margin.
                            m = Preferencje.Options.wart_marzy;
                            if (dataGridView1.Columns[col].Name == "cena")
                            {
                                dataGridView1.Rows[row].Cells["cena_zak"].Value = DajCeneZak(m, cenaStanu);
                            }
                            else
                                dataGridView1.Rows[row].Cells["cena"].Value = DajCene(vatP, cenaZak, m, out cenaStanu);
                        }
                        // With control on, the margin cell always shows the configured value and
                        // the method returns false.
                        dataGridView1.Rows[row].Cells["marza"].Value = Preferencje.Options.wart_marzy;
                        return false;
                    }
                    else
                    {
                        // When the margin cell itself was edited, the typed margin drives a new
                        // gross price; otherwise the margin is recomputed from the two prices.
                        if (col >= 0 && dataGridView1.Columns[col].Name == "marza")
                        {
                            m = Convert.ToDecimal(dataGridView1.Rows[row].Cells[col].FormattedValue);
                            // DajCene also refreshes cenaStanu through its out parameter, so the
                            // final comparison uses the recomputed net price.
                            DajCene(vatP, cenaZak, m, out cenaStanu);
                            dataGridView1.Rows[row].Cells["cena"].Value = DajCene(vatP, cenaZak, m, out cenaStanu);
                        }
                        else
                            dataGridView1.Rows[row].Cells["marza"].Value = DajMarze(cenaZak, cenaStanu);
                    }
                }
                catch
                { }
                // Returns true when the net sale price does not exceed the purchase price, that
                // is, when the margin is zero or negative.
                return cenaStanu <= cenaZak;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sprawdza czy dany plu jest u Ciebie w bazie
        /// </summary>
        /// <param name="argPlu">plu sprawdzany</param>
        /// <returns>True jeżeli istnieje false jak nie istnieje</returns>
        private bool CzyIstniejePLU(Int32 argPlu,BindingSource bs)
        {
            // BindingSource.Find returns the index of the first matching row, or -1 when no row
            // has that PLU.
            if (bs.Find("plu", argPlu) > -1)
                return true;
            return false;
        }
        /// <summary>
        /// Same check as CzyIstniejePLU, but on the pid column of the given binding source.
        /// </summary>
        private bool CzyIstniejePID(Int32 argPid, BindingSource bs)
        {
            if (bs.Find("pid", argPid) > -1)
                return true;
            return false;
        }
        /// <summary>
        /// Derives the net purchase price from a net sale price cs and a margin m in percent,
        /// rounded to 2 places with halves rounded away from zero.
        /// </summary>
        private decimal DajCeneZak(decimal m, decimal cs)
        {
            Decimal cz;
            // With marza_odsta set, m is a markup on cost: cs 100 and m 25 give cz 80. Otherwise m
            // is a share of the sale price: cs 100 and m 25 give cz 75.
            if (Preferencje.Options.marza_odsta)
                cz = 100 * cs / (m + 100);
            else
                cz = cs * (100 - m) / 100;
            return decimal.Round(cz, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Inverse of DajCeneZak: returns the net sale price through cs and the gross price rounded
        /// to 2 places as the result.
        /// </summary>
        private decimal DajCene(decimal v, decimal cz, decimal m, out Decimal cs)
        {
            // Markup mode: cz 80 and m 25 give cs 100; margin mode: cz 75 and m 25 give cs 100.
            // With VAT 23, both return 123.00.
            if (Preferencje.Options.marza_odsta)
                cs = cz * (m + 100) / 100;
            else
                cs = 100 * cz / (100 - m);
            return decimal.Round(cs * (100 + v) / 100, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns the margin in percent from a purchase price cz and a net sale price cs, rounded
        /// to 2 places.
        /// </summary>
        private decimal DajMarze(decimal cz, decimal cs)
        {
            decimal m;
            // Markup mode divides by the purchase price: cz 80 and cs 100 give 25. Margin mode
            // divides by the sale price: the same prices give 20.
            if (Preferencje.Options.marza_odsta)
                m = ((cs - cz) / cz) * 100;
            else
                m = ((cs - cz) / cs) * 100;
            return decimal.Round(m, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Entering a margin cell locks it under the same condition Marza uses to force the
        /// configured margin, so a forced value cannot be typed over.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name == "marza")
            {
                try
                {
                    // If the row has no product id or the query fails, the catch leaves the cell's
                    // ReadOnly state unchanged.
                    int pidProdukt = (int)dataGridView1["pid_towaru", e.RowIndex].Value;
                    int kontMarzy = (int)DB.GetValueSQL("select kontrola_marzy from produkty where produkty.pid = " + pidProdukt);
                    if (kontMarzy != 1 && Towar.CzyKontrolaMarzy(mag_obsluga.pidBazyMagazynu(id_mag))) 
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                    else
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// zapisuje vat do bazy danych jeżeli program pracuje z licencją JPK (UoSVAT)
        /// </summary>
        private void ZapisVatZakupu()
        {
            // The JPK VAT dialog opens modally, only for rodzaj 2 and only when the licence
            // reports JPK.
            if (rodzaj == 2)
                if (MainForm.MForm.m_licencja.isJPK())
                    new ZapisJPK(this.pid_dokumentu, 0).ShowDialog();
        }

        /// <summary>
        /// Colours a VAT cell and never sets e.Cancel, so any typed value is accepted. Green means
        /// it equals the product's stored symbol, yellow means it differs, and red means it is not
        /// a known rate of the base or could not be checked.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if(rodzaj == 2)
                {
                    if (dataGridView1.Columns[e.ColumnIndex].Name == "Vat")
                    {
                        // The last grid row is the blank row for new entries, so it is not
                        // validated.
                        if (!(dataGridView1[e.ColumnIndex, e.RowIndex].RowIndex ==
                            dataGridView1.RowCount - 1))
                        {
                            object nowyVat = e.FormattedValue;


                            object vat = dataGridView1[e.ColumnIndex, e.RowIndex].Value;
                            // An empty value puts the form into the error state: err is set,
                            // lbError is shown and button3 is disabled.
                            if ((string.IsNullOrEmpty(nowyVat.ToString())) &&
                                (nowyVat.ToString() != "%") &&
                                ((dataGridView1.RowCount - 1) != dataGridView1["Vat", e.RowIndex].RowIndex))
                            {
                                err = true;
                                lbError.Visible = true;
                                button3.Enabled = false;
                                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                    new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 179, 179) };
                            }
                            else 
                                if(System.Text.RegularExpressions.Regex.IsMatch(nowyVat.ToString(), @"\p{L}"))
                                {
                                    dataGridView1[12, e.RowIndex].Value = nowyVat.ToString().ToUpper();
                                    nowyVat = nowyVat.ToString().ToUpper();
                                }
                                else
                                {
                                    // A plain number gets a trailing "%", so "23" is compared as
                                    // "23%".
                                    if (!nowyVat.ToString().Contains("%"))
                                    {
                                        nowyVat = nowyVat + "%";
                                    }
                                }
                            String pidBaz = "SELECT pid_bazy FROM magazyn WHERE (id = " + id_mag + ")";
                            int pidBazy = (int)DB.GetValueSQL(pidBaz);
                            // A row without a PLU throws here, outside the inner try, and the
                            // outer catch ends validation with no colour change.
                            int pluWiersza = Convert.ToInt32(dataGridView1["PLU", e.RowIndex].Value.ToString());
                            // Fetches the VAT symbol of the non-deleted product with this PLU in
                            // the warehouse's base; dt.Rows[0][2] is the symbol column.
                            String q = "SELECT DISTINCT vat.vat, vat.pid, vat.symbol FROM produkty INNER JOIN vat ON produkty.pid_vat = vat.pid WHERE produkty.pid_bazy= " + pidBazy + " AND produkty.plu = " + pluWiersza + " AND (produkty.skasowany = 0)";
                            DataTable dt = DB.GetDTFromDB(q);
                            try
                            {
                                // Numeric path, when neither value contains a letter: "%" becomes
                                // a space and "." a comma, so "23%" parses as 23 and "8.5%" as 8.5
                                // under a comma culture.
                                if (!System.Text.RegularExpressions.Regex.IsMatch(dt.Rows[0][2].ToString().Replace("%", " ").Replace(".", ","), @"\p{L}") && !System.Text.RegularExpressions.Regex.IsMatch(nowyVat.ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))
                                {
                                    if (Convert.ToDecimal(nowyVat.ToString().Replace("%", " ").Replace(".", ",")) == Convert.ToDecimal(dt.Rows[0][2].ToString().Replace("%", " ").Replace(".", ",")))
                                    {
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(187, 255, 153) };
                                    }
                                    else
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 247, 153) };

                                    // After the green or yellow colour is set, the entered rate is
                                    // also looked up among all VAT rows of the base; if nothing
                                    // matches, the colour is overwritten with red.
                                    string q1 = "SELECT vat, pid, symbol FROM vat WHERE pid_bazy = " + pidBazy;
                                    DataTable dt1 = DB.GetDTFromDB(q1);
                                    // This local err is separate from the form's err field, so an
                                    // unknown rate only colours the cell red and does not disable
                                    // button3.
                                    bool err = false;																		
                                    for (int i = 0; i < dt1.Rows.Count; i++)											
                                    {
                                        if (!System.Text.RegularExpressions.Regex.IsMatch(dt1.Rows[i][2].ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))
                                        {
                                            if (Convert.ToDecimal(nowyVat.ToString().Replace("%", " ").Replace(".", ",")) == Convert.ToDecimal(dt1.Rows[i][2].ToString().Replace("%", " ").Replace(".", ",")))
                                            {
                                                err = true;
                                            }
                                        }
                                        else if(nowyVat.ToString() == dt1.Rows[i][2].ToString())
                                        {
                                            err = true;
                                        }
                                    }
                                    if (err == false)
                                    {
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 179, 179) };
                                    }
                                }
                                else
                                {
                                    // Mixed path: a symbolic entry stays a string, while a numeric
                                    // one becomes a decimal with "%" removed.
                                    if (System.Text.RegularExpressions.Regex.IsMatch(nowyVat.ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))
                                    {
                                        nowyVat = Convert.ToString(nowyVat);
                                    }
                                    else   
                                        nowyVat = Convert.ToDecimal(nowyVat.ToString().Replace("%", "").Replace(".", ","));
                                    // Here the match is an exact text comparison, so 23 against a
                                    // stored "23%" gives yellow rather than green.
                                    if (nowyVat.ToString() == dt.Rows[0][2].ToString())
                                    {
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(187, 255, 153) };
                                    }
                                    else
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 247, 153) };

                                    string q1 = "SELECT vat, pid, symbol FROM vat WHERE pid_bazy = " + pidBazy;
                                    DataTable dt1 = DB.GetDTFromDB(q1);
                                    bool err = false;
                                    for (int i = 0; i < dt1.Rows.Count; i++)
                                    {
                                        if (!System.Text.RegularExpressions.Regex.IsMatch(dt1.Rows[i][2].ToString().Replace("%", " ").Replace(".", ","), @"\p{L}") && !System.Text.RegularExpressions.Regex.IsMatch(nowyVat.ToString().Replace("%", " ").Replace(".", ","), @"\p{L}"))
                                        {
                                            if (Convert.ToDecimal(nowyVat.ToString().Replace("%", " ").Replace(".", ",")) == Convert.ToDecimal(dt1.Rows[i][2].ToString().Replace("%", "").Replace(".", ",")))
                                            {
                                                err = true;
                                            }
                                        }
                                        else if (nowyVat.ToString() == dt1.Rows[i][2].ToString())
                                        {
                                            err = true;
                                        }
                                    }
                                    if (err == false)
                                    {
                                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                            new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 179, 179) };
                                    }
                                }    
                            }
                            catch
                            {
                                // No product row for this PLU (Rows[0] throws) or an unparsable
                                // number puts the form into the same error state as an empty
                                // value.
                                err = true;
                                lbError.Visible = true;
                                button3.Enabled = false;
                                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style =
                                    new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 179, 179) };
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For rodzaj 3, copies each row's stock value into the quantity columns of both grids, row
        /// by row at the same index.
        /// </summary>
        private void buttonIlSt_Click(object sender, EventArgs e)
        {
            if (rodzaj == 3)
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // Rows whose stock cell is null or empty keep their current quantities.
                    if (dataGridView1["stan", i].Value != null)
                    {
                        if (dataGridView1["stan", i].Value.ToString() != "")
                        {
                            dataGridView1["ilosc", i].Value = dataGridView1["stan", i].Value;
                            dataGridView2["ilosc2", i].Value = dataGridView1["stan", i].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the current row's product to the target warehouse's base and then shows it on the
        /// same row of the target grid.
        /// </summary>
        private void kopiujDoMagazynuDocelowegoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tools tools = new Tools();

            // A negative id_mag_doc means no target warehouse has been chosen.
            if (id_mag_doc < 0)
            {
                MessageBox.Show("Nie wybrano magazynu docelowego.", Properties.Resources.Title);
            }
            else if (dataGridView1.CurrentRow == null)
            {
                MessageBox.Show("Brak towaru do kopiowania.", Properties.Resources.Title);
            }
            else if (dataGridView1.CurrentRow.Cells["pid_towaru"].Value == null)
            {
                MessageBox.Show("Brak towaru do kopiowania.", Properties.Resources.Title);
            }
            else
            {
                DataTable dtProd = new DataTable();
                dtProd.Columns.Add("pid", typeof(Int32));
                dtProd.Columns.Add("pid_plu_zwiaz", typeof(Int32));
                dtProd.Columns.Add("nazwa", typeof(String));
                dtProd.Columns.Add("ean", typeof(String));
                dtProd.Columns.Add("plu", typeof(Int32));

                // The product's pid, linked PLU, name, EAN and PLU are read into the table that
                // AppendArticleToMag receives.
                dtProd = DB.GetDTFromDB("select pid, pid_plu_zwiaz, nazwa, ean, plu from produkty where pid=" +
                    Convert.ToInt32(dataGridView1.CurrentRow.Cells["pid_towaru"].Value.ToString()));

                //Getting the max parameter ecr.
                List<int> maxParam = tools.GetMaxParamEcr(mag_obsluga.pidBazyMagazynu(id_mag_doc));

                //Appending like a new one.
                int pidProdutu = tools.AppendArticleToMag(mag_obsluga.pidBazyMagazynu(id_mag_doc), dtProd, 1, maxParam[0]);

                // The row index is captured so the target grid row lines up with the source row.
                int rowIndex = dataGridView1.CurrentRow.Index;

                if (dataGridView2.Visible && pidProdutu > 0)
                {
                    addRowPid(pidProdutu, -1, 2, false, rowIndex);

                    buttonToTxtCell(rowIndex);
                }
            }
        }
        
        /// <summary>
        /// Any grid data error, such as text typed into a numeric column, shows one generic message
        /// in place of the grid's default error dialog.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Wpisano nieprawidłową wartość w komórkę.", Properties.Resources.Title);   
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The form's rodzaj is cast to the terminal server's document type, and the form is
            // passed along; the total is recomputed afterwards for the rows this may bring in.
            MainForm.SerTerm.ChoiseDoc((ApiTypeOfDoc)rodzaj, this);
            FillSum();
        }

        /*Nowy import*/
        private void NowePrzychodzace_Activated(object sender, EventArgs e)
        {
            // The isa flag makes the import run only on the first activation; later focus changes
            // return at once.
            if (isa) return;
            isa = true;

            // When the form was opened with a terminal server document, its contents are loaded
            // into the grid.
            if (Doc != null)
                NewDocFromST();
        }

        /// <summary>
        /// Draws a 1-based row number in each row header, so row index 9 shows "10".
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!dataGridView1.RowHeadersVisible) return;

            String rowIdx = (e.RowIndex + 1).ToString();
            SizeF sz = e.Graphics.MeasureString(rowIdx, this.Font);

            // The header only ever widens, to the text width plus 20 px, so longer numbers fit
            // without the width shrinking back.
            if (dataGridView1.RowHeadersWidth < (int)(sz.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(sz.Width + 20);
            System.Drawing.Brush brush = System.Drawing.SystemBrushes.ControlText;

            // The number starts 15 px into the row and is centred vertically in the row height.
            e.Graphics.DrawString(rowIdx, this.Font, brush,
                e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sz.Height) / 2));
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // A blank search box does nothing.
            if (textBoxSzukaj.Text.Trim().Length == 0)
                return;
            if (comboSzukaj.SelectedItem != null)
            {
                AddValue adV = (AddValue)comboSzukaj.SelectedItem;
                String field = adV.ValueSt;
                try
                {
                    int pos = -1;
                    // PLU is found by exact match in the binding source; other fields use a prefix
                    // search.
                    if (field == "plu")
                        pos = BS.Find(field, textBoxSzukaj.Text.Trim());
                    else
                    {
                        DataView dv = new DataView(DTG);
                        String tekstDoWyszukania = textBoxSzukaj.Text.Trim();
                        while (true)
                        {
                            // The view filter matches values that start with the typed text, and
                            // the first match's full value is then looked up in BS.
                            dv.RowFilter = $"{field} LIKE '{tekstDoWyszukania}*'";
                            if (dv.Count > 0)
                                pos = BS.Find(field, dv[0][field]);
                            if (pos != -1)
                                break;

                            //Note. Tylko dodalem ze jezeli nie ma towaru w widoku na podstawie ean to
                            //sprawdzam wielokody na podstawie tego samego text i jezeli znajdzie to zbieram
                            //z produkty ean ale juz ten polaczony za wielokody i na kolejnym obiegu pętli 
                            //juz jest on szukany.
                            int pidBaz = new MagazynObsluga().pidBazyMagazynu(id_mag);
                            try
                            {
                                tekstDoWyszukania = MiniMag.DB.db.GetValueSQL(
                                $"SELECT produkty.ean FROM produkty INNER JOIN wielokody ON produkty.pid = " +
                                $"wielokody.pid_towaru AND wielokody.pid_bazy = {pidBaz} WHERE wielokody.ean = '{tekstDoWyszukania.Replace("'", "''")}'").ToString();
                            }
                            catch
                            {
                                // No linked product makes GetValueSQL's result null, ToString
                                // throws, and the loop stops with pos still -1.
                                break;
                            }
                        }
                    }

                    // A pos of -1 makes Rows[-1] throw, which lands in the catch and shows the
                    // "not found" message.
                    if (dataGridView1.Rows[pos].Cells["ilosc"].Visible)
                        dataGridView1.CurrentCell = dataGridView1.Rows[pos].Cells["ilosc"];
                    dataGridView1.Focus();
                }
                catch
                {
                    MessageBox.Show("Nie znaleziono pozycji o podanych kryteriach.", Properties.Resources.Title);
                }
            }
        }

        private void textBoxSzukaj_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyChar == (char)Keys.Enter)
                button10_Click(null, null);
        }

        private void NowePrzychodzace_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is routed to the same handler as button4.
            if (e.KeyCode == Keys.Escape)
            {
                button4_Click(null, null);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A typed PLU fills the row from the product list through addRowPlu.
            if (dataGridView1.Columns[e.ColumnIndex].Name == "plu")
            {                
                try
                {
                    addRowPlu(Convert.ToInt32(dataGridView1["plu", e.RowIndex].Value), id_mag, e.RowIndex, 1);
                    // A new blank row is appended only when the last row already has an EAN or a
                    // PLU, so the grid keeps exactly one empty row at the end.
                    if (DTG.Rows.Count > 0)
                    {
                        if (Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["ean"]).Trim() == string.Empty &&
                            Convert.ToString(DTG.Rows[DTG.Rows.Count - 1]["plu"]).Trim() == string.Empty)
                        {

                        }
                        else
                        {
                            DTG.Rows.Add();
                            NewRowAdded(DTG.Rows.Count - 1);
                        }
                    }
                }
                catch
                {
                    // Clearing the cell also lands here because Convert.ToInt32("") throws; an
                    // empty value returns quietly. Any other failure, including one inside
                    // addRowPlu, shows the numeric message.
                    if (Convert.ToString(dataGridView1["plu", e.RowIndex].Value) == "")
                        return;
                    MessageBox.Show("Pole PLU jest wartością numeryczną.", Properties.Resources.Title);
                    // Resetting to "" fires this handler again, which then returns through the
                    // empty-value check above.
                    dataGridView1["plu", e.RowIndex].Value = "";
                    return;
                }
                
                // For rodzaj 3, the matching row of the target warehouse is filled by PLU as well.
                if (rodzaj == 3)
                {
                    try
                    {
                        addRowDocelowy(String.Empty, dataGridView1["plu", e.RowIndex].Value.ToString(), e.RowIndex);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// The grid reuses one TextBox editing control across columns, so the name suggestions are
        /// set up for "nazwa" and removed for every other column.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            int row = dataGridView1.CurrentCell.OwningRow.Index;
            string column = dataGridView1.CurrentCell.OwningColumn.Name;

            if (column == "nazwa")
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    AutoCompleteStringCollection col = new AutoCompleteStringCollection();
                    // The suggestion list is rebuilt from the database each time a name cell
                    // starts editing.
                    addItems(col);
                    tb.AutoCompleteCustomSource = col;
                }
            }
            else
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.AutoCompleteCustomSource = null;
                }
            }
        }

        /// <summary>
        /// Adds the names of all non-deleted products assigned to warehouse id_mag to the
        /// suggestion collection.
        /// </summary>
        public void addItems(AutoCompleteStringCollection col)
        {
            // A failed query leaves the collection as far as it was filled, possibly empty, and
            // editing goes on without suggestions.
            try
            {
                String pidBaz = "SELECT pid_bazy FROM magazyn WHERE (id = " + id_mag + ")";
                int pidBazy = (int)DB.GetValueSQL(pidBaz);

                DataTable dtn = DB.GetDTFromDB("SELECT produkty.nazwa FROM produkty INNER JOIN magazyn_produkty ON produkty.pid=magazyn_produkty.pid_towaru WHERE (magazyn_produkty.id_mag = " + this.id_mag + ") AND produkty.skasowany = 'false'");
                for (int i = 0; i < dtn.Rows.Count; i++)
                {
                    col.Add(dtn.Rows[i][0].ToString());
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Frees the designer's component container when disposing, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
