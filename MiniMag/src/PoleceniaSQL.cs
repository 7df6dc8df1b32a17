/*
 * Runs read-only queries against the application's own database through DB, shows the result in
 * dgDane and exports it through the Txt dialog, then can copy those same rows into a table of a
 * separate .sdf file chosen by the user. The tree on the left, built once from
 * INFORMATION_SCHEMA.Columns, supplies the target table name, and selecting a node decides whether
 * the stock-change checkbox is enabled. An import needs three things first: a query already run so
 * dgDane holds rows, a path accepted by DBOk, and column names that match the target table
 * position by position. A second command box runs any statement against the external file, and a
 * button shown only in dev mode replays a tab-separated text file into the sprzedaz table of that
 * file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MiniMag
{
    public partial class PoleceniaSQL : Form
    {
        /// <summary>
        /// Last query result, shared by export and import. It is null until a query has run, and it
        /// is the table that dgDane is bound to, which the import loop reads back through
        /// dgDane.DataSource.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Handle to the application's current database. The external .sdf file is never reached
        /// through it; that file gets its own SqlCeConnection in each method that uses it.
        /// </summary>
        DB DB = new DB();

        public PoleceniaSQL()
        {

            InitializeComponent();

            // Must run after InitializeComponent, because it adds nodes to tvBazy.
            fillTree();

            // The designer hides button3, so the repair routine can be reached only when this flag
            // is set.
            if (MainForm.MForm._DEV_) button3.Visible = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The text is lowercased in the box itself. This makes the keyword test below
            // case-insensitive, and the query that runs is the lowercased text, string literals
            // included.
            richTextBox1.Text = richTextBox1.Text.ToLower();

            // This is a plain substring test over the whole text, so a select is also refused when
            // a column name or literal merely contains one of these words, for example "updated".
            if (richTextBox1.Text.Contains("insert")
                || richTextBox1.Text.Contains("delete")
                || richTextBox1.Text.Contains("update")
                || richTextBox1.Text.Contains("create table")
                || richTextBox1.Text.Contains("alter table"))
            {
                MessageBox.Show("Nie można wykonywać operacji usuwania, dodawania i uaktualniania rekordów.", Properties.Resources.Title);

                return;
            }

            try
            {
                string error;

                dt = DB.GetDTFromDB(richTextBox1.Text.Trim(),out error);

                if (error != null)
                {
                    MessageBox.Show($"Błąd SQL: {error}");

                    return;
                }

                // Binding dt here is what lets the import later read raw row values by index
                // through dgDane.DataSource.
                dgDane.DataSource = dt;
            }
            catch
            {
                MessageBox.Show("Polecenie nie może być wykonane.", Properties.Resources.Title);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // A null table and an empty table get the same message.
            if (dt == null)
            {
                MessageBox.Show("Brak danych do ekportu.", Properties.Resources.Title);
                    
                return;
            }
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Brak danych do ekportu.", Properties.Resources.Title);

                return;
            }

            try
            {
                Txt txt = new Txt(dt, false);
                txt.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// Builds one root node, one child per table and one grandchild per column. Import uses
        /// each node's Name as the table name.
        /// </summary>
        private void fillTree()
        {
            DataTable dt = DB.GetDTFromDB("SELECT Table_name, column_name FROM INFORMATION_SCHEMA.Columns");

            TreeNode dbNode = new TreeNode();
            dbNode.Name = "minimag";
            dbNode.Text = "minimag";

            tvBazy.Nodes.Add(dbNode);

            string table = "";
            TreeNode tableNode=null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // These two tables never appear in the tree, so they can never be picked as an
                // import target.
                if (dt.Rows[i]["Table_name"].ToString() == "parametry")   continue;
                if (dt.Rows[i]["Table_name"].ToString() == "komunikaty") continue;

                // Columns are grouped under a table only while that table's rows are adjacent. If
                // a table name returns after a different table, a second node with the same name
                // is created.
                if (table != dt.Rows[i]["Table_name"].ToString())
                {
                    table = dt.Rows[i]["Table_name"].ToString();
                    
                    tableNode = new TreeNode();
                    tableNode.Name = table;
                    tableNode.Text = table;

                    dbNode.Nodes.Add(tableNode);
                }
                TreeNode columnNode = new TreeNode();
                columnNode.Name = dt.Rows[i]["column_name"].ToString();
                columnNode.Text = dt.Rows[i]["column_name"].ToString();

                // table starts as an empty string, so the first kept row always opens a table
                // node. The check only matters if a table name is itself empty.
                if (tableNode != null) 
                    tableNode.Nodes.Add(columnNode);
            }
        }

        private void btPathToImportDB_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            // The working directory is saved before the dialog and restored after it, because
            // NaprawSprzedaz opens sprzedaz.txt by a relative path. On cancel the method returns
            // before the restore line runs.
            string adresKatalogu = Directory.GetCurrentDirectory();

            dlg.Filter = "baza sdf (*.sdf)|*.sdf";
            dlg.Title = "Wybierz bazę danych";
            dlg.FileName = "";
            
            string bazaDB = "";

            if (dlg.ShowDialog() == DialogResult.OK)
                bazaDB = dlg.FileName;

            if (bazaDB.Trim() == "") return;

            Directory.SetCurrentDirectory(adresKatalogu);

            tbPathImportDB.Text = bazaDB;
        }

        private void btWykonajImport_Click(object sender, EventArgs e)
        {
            string tableToImport = "";

            try
            {
                // With nothing selected, SelectedNode is null and the exception lands in the
                // catch. Any node is accepted, so picking the root yields "minimag" and picking a
                // column yields that column's name.
                tableToImport = tvBazy.SelectedNode.Name;
            }
            catch
            {
                MessageBox.Show("Wybierz tabelkę do jakiej chcesz importować w lewym panelu-Tabele bazy");
                return;
            }

            // The grid does not allow added rows, so it has no placeholder row and this count
            // equals the number of result rows.
            if (dgDane.Rows.Count == 0)
            {
                MessageBox.Show("Brak danych do importu\n\nWpisz zapytanie SQL w sekcji eksport i naciśnij klawisz <Wykonaj>");
                return;
            }

            if (!DBOk(false)) return;

            // Opened here and closed on each early return below and at the end of the method.
            SqlCeConnection con = new SqlCeConnection(@"Data Source=" + tbPathImportDB.Text + ";Max Database Size=1024");
            con.Open();

            // Returns one schema row per column of the target table. Its column_name, data_type
            // and AUTOINC_SEED drive the checks, the value handling and the identity reseed below.
            SqlCeCommand cmd = new SqlCeCommand("SELECT * FROM INFORMATION_SCHEMA.Columns WHERE table_name = '" + tableToImport + "'", con);
            SqlCeDataAdapter dta = new SqlCeDataAdapter(cmd);

            DataTable dtTableToImport = new DataTable();
            dta.Fill(dtTableToImport);

            // The counts must match exactly. For example, a query returning 5 columns against a
            // table of 6 stops here.
            if (dtTableToImport.Rows.Count != dgDane.Columns.Count)
            {
                MessageBox.Show("Zapytanie zwróciło: "+dgDane.Columns.Count+" kolumn, a tabela: "+tableToImport+
                                " ma: "+ dtTableToImport.Rows.Count+" kolumn");
                con.Close();
                return;
            }

            for (int i = 0; i < dtTableToImport.Rows.Count; i++)
            {
                // Names are compared case-sensitively, position by position, in the order the
                // schema rows are returned. Because of this check, the INSERT column list built
                // from schema names also matches the query's column order.
                if (dtTableToImport.Rows[i]["column_name"].ToString() != dgDane.Columns[i].Name)
                {
                    MessageBox.Show("Niezgodność kolumn:\n\n"+ dtTableToImport.Rows[i]["column_name"].ToString()+"\n"+ dgDane.Columns[i].Name);
                    con.Close();
                    return;
                }
            }

            // Lets explicit values be written into the identity column. A failure, for example on
            // a table without identity, is ignored.
            cmd.CommandText = "SET IDENTITY_INSERT "+tableToImport+" ON";

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch { }
            

            string cmdS = "INSERT INTO "+tableToImport+" (";

            for (int i = 0; i < dtTableToImport.Rows.Count; i++)
            {
                if (i > 0) cmdS += ",";
                cmdS += dtTableToImport.Rows[i]["column_name"];
            }

       
            cmdS += ") VALUES (";

            int ile = 0;

            // Every row is attempted and the commit runs once after the loop. A row whose insert
            // throws is skipped by the inner catch and is not counted.
            using (SqlCeTransaction trans = con.BeginTransaction())
            {
                for (int i = 0; i < dgDane.Rows.Count; i++)
                {
                    string s = "";
                    List<SqlCeParameter> parameters = new List<SqlCeParameter>();
                    for (int j = 0; j < dgDane.Columns.Count; j++)
                    {
                        if (j > 0) 
                            s +=",";

                        // A null cell is written as a literal null, and every other cell becomes a
                        // parameter. For example, the row (1, null, "2,50") with a numeric third
                        // column gives VALUES (@p0,null,@p2) with @p2 = "2.50".
                        if ((dgDane.DataSource as DataTable).Rows[i].IsNull(j))
                        {
                            s += "null";
                        }
                        else
                        {
                            string value = (dgDane.DataSource as DataTable).Rows[i][j].ToString();

                            // Index j is valid here only because the column counts were checked
                            // equal. The comma is replaced because values are passed as strings.
                            if(dtTableToImport.Rows[j]["data_type"].ToString().ToLower()=="numeric")
                                value = value.Replace(',', '.');

                            s += "@p" + j;
                            parameters.Add(new SqlCeParameter("@p" + j, value));
                        }
                    }

                    s += ")";

                    using (SqlCeCommand c = new SqlCeCommand(cmdS + s, con))
                    {
                        c.Parameters.AddRange(parameters.ToArray());

                        try
                        {
                            c.ExecuteNonQuery();
                            // c is reused by ZmienStan for plain SQL text, so the insert
                            // parameters are cleared first.
                            c.Parameters.Clear();

                            // ile counts only successful inserts. Stock updates come after the
                            // increment and swallow their own errors.
                            ile++;

                            // The header lookups below go through DB, the application's own
                            // database, while ZmienStan writes to magazyn_produkty in the external
                            // file through c. When the checkbox is disabled, its Checked value is
                            // ignored.
                            if (cbZmienStany.Checked)
                            {
                                DataRow row;
                                decimal ilosc = 0;
                                int pid_mag = 0;
                                int pid_towaru = 0;

                                if (tableToImport == "produkty_faktury")
                                {
                                    try
                                    {
                                        row = DB.GetDTFromDB("SELECT * FROM faktura WHERE pid = " + dgDane.Rows[i].Cells["pid_faktury"].Value).Rows[0];

                                        // continue moves straight to the next row, so invoice
                                        // lines of an invoice with this flag off leave stock
                                        // unchanged. Lines of other invoices subtract their
                                        // quantity.
                                        if (!(bool)row["zmienia_stan_mag"]) continue; 

                                        ilosc      = -Convert.ToDecimal(dgDane.Rows[i].Cells["ilosc"].Value);
                                        pid_towaru = (int)dgDane.Rows[i].Cells["pid_towaru"].Value;
                                        pid_mag    = (int)dgDane.Rows[i].Cells["id_magazynu"].Value;
                                    }
                                    catch { }
                                }

                                // A shift changes two warehouses. The source is updated here with
                                // the negated quantity, then pid_mag and the sign are switched so
                                // the shared call below credits the destination. For example,
                                // ilosc 3 gives source -3 and destination +3.
                                if (tableToImport == "produkty_mm")
                                {
                                    try
                                    {
                                        row = DB.GetDTFromDB("SELECT * FROM mm WHERE pid_mm = " + dgDane.Rows[i].Cells["pid_mm"].Value).Rows[0];

                                        ilosc = -Convert.ToDecimal(dgDane.Rows[i].Cells["ilosc"].Value);
                                        pid_towaru = (int)dgDane.Rows[i].Cells["pid_towaru_w"].Value;
                                        pid_mag = (int)row["pid_mag_zrod"];
                                        ZmienStan(c, ilosc, pid_mag, pid_towaru);

                                        pid_mag = (int)row["pid_mag_doc"];
                                        ilosc = -ilosc; 
                                    }
                                    catch { }
                                }

                                // These lines add their quantity to the warehouse of the document
                                // header.
                                if (tableToImport == "produkty_pz")
                                {
                                    try
                                    {
                                        row = DB.GetDTFromDB("SELECT * FROM pz WHERE pid_pz = " + dgDane.Rows[i].Cells["pid_pz"].Value).Rows[0];

                                        ilosc      = Convert.ToDecimal(dgDane.Rows[i].Cells["ilosc"].Value);
                                        pid_towaru = (int)dgDane.Rows[i].Cells["pid_towaru"].Value;
                                        pid_mag    = (int)row["pid_mag"];
                                    }
                                    catch { }
                                }

                                // These lines subtract their quantity from the warehouse of the
                                // document header.
                                if (tableToImport == "produkty_zwrot")
                                {
                                    try
                                    {
                                        row = DB.GetDTFromDB("SELECT * FROM zwrot WHERE pid_zwrot = " + dgDane.Rows[i].Cells["pid_zwrot"].Value).Rows[0];

                                        ilosc = -Convert.ToDecimal(dgDane.Rows[i].Cells["ilosc"].Value);
                                        pid_towaru = (int)dgDane.Rows[i].Cells["pid_towaru"].Value;
                                        pid_mag = (int)row["pid_mag"];
                                    }
                                    catch { }
                                }

                                // Any lookup or cast failure above leaves the ids at zero, and
                                // then stock is not touched.
                                if (pid_towaru > 0 && pid_mag > 0)
                                {
                                   ZmienStan(c, ilosc, pid_mag, pid_towaru);
                                }

                            }
                        }
                        catch { }
                    }
                }

                trans.Commit();
            }

            cmd.CommandText = "SET IDENTITY_INSERT " + tableToImport + " OFF";
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch { }
            

            // Stays empty when the table has no identity column. The empty value then appears in
            // the final message.
            string identField = "";
            try
            {
                // The identity column is the one with a non-zero AUTOINC_SEED. If no such column
                // exists, indexing [0] throws IndexOutOfRangeException and the identity reset is
                // skipped.
                identField = dtTableToImport.Select("AUTOINC_SEED <> 0")[0].Field<string>("column_name");
          
                cmd.CommandText = "SELECT MAX( "+ identField+ ") FROM "+tableToImport;
                
                // On an empty table MAX returns DBNull, the conversion throws and the seed stays
                // 1. With a maximum of 120 the new seed is 121.
                int maxIdValue = 1;
                try
                {
                    maxIdValue = Convert.ToInt32(cmd.ExecuteScalar())+1;
                }
                catch { }

                // Reseeds the identity so later automatic ids continue after the imported ones
                // instead of colliding with them.
                cmd.CommandText = "ALTER TABLE " + tableToImport+ " ALTER COLUMN "+ identField + " IDENTITY("+ maxIdValue + " , 1)";
                
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch { }
               

            }
            catch (SqlCeException err){
                 MessageBox.Show(err.Message);
            }
            catch (IndexOutOfRangeException) { }


            // Reloads the whole target table into dgImport so the import can be checked. The
            // adapter is reused with a new command text.
            cmd.CommandText = "SELECT * FROM "+ tableToImport+"";
            dta.SelectCommand = cmd;
            

            DataTable dtImported = new DataTable();
            dta.Fill(dtImported);

            con.Close();

            MessageBox.Show("Zaimportowano: " + ile + " rekordów do tabelki: "+tableToImport+"\n\nKlucz unikalny: "+ identField);

            dgImport.DataSource = dtImported;
        }

        /// <summary>
        /// Adds ilosc to the matching stock row. If no row matched, it inserts a new row holding
        /// that quantity. The comma replacement keeps a culture-formatted decimal such as -2,5 as a
        /// valid literal -2.5. Errors are swallowed.
        /// </summary>
        private static void ZmienStan(SqlCeCommand c, decimal ilosc, int pid_mag, int pid_towaru)
        {
            try
            {
                c.CommandText = "UPDATE magazyn_produkty SET ilosc = ilosc + " + ilosc.ToString().Replace(',', '.') + " WHERE pid_towaru = " + pid_towaru + " AND id_mag = " + pid_mag;

                if (c.ExecuteNonQuery() == 0)
                {
                    c.CommandText = "INSERT INTO magazyn_produkty (ilosc, pid_towaru, id_mag) VALUES (" + ilosc.ToString().Replace(',', '.') + "," + pid_towaru + "," + pid_mag + ")";
                    c.ExecuteNonQuery();
                }
            }
            catch { }
        }

        private void tvBazy_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                string tableToImport = tvBazy.SelectedNode.Name;

                // These are the four tables that the import's stock branches handle.
                if (tableToImport == "produkty_faktury" || tableToImport == "produkty_mm" || 
                    tableToImport == "produkty_pz"      || tableToImport == "produkty_zwrot")
                {
                    lbZmieniajStan.Enabled = cbZmienStany.Enabled = true;    
                }
                else
                {
                    lbZmieniajStan.Enabled = cbZmienStany.Enabled = false; 
                }
            }
            catch{}
        }

        /// <summary>
        /// Runs the typed command against the external file, never against the application's own
        /// database.
        /// </summary>
        private void btWykonajPolecImp_Click(object sender, EventArgs e)
        {
            if (!DBOk(false)) return;

            if (tbPolecenieImport.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz polecenie SQL");
                return;
            }

            SqlCeConnection con = new SqlCeConnection(@"Data Source=" + tbPathImportDB.Text + ";Max Database Size=1024");
            con.Open();
            SqlCeCommand cmd = new SqlCeCommand(tbPolecenieImport.Text, con);

            // Any text containing "select", in any case, is filled into dgImport as a query;
            // everything else runs as a non-query. A failing non-query closes the connection and
            // returns, while a failing query falls through to the close below.
            if (!tbPolecenieImport.Text.ToLower().Contains("select"))
            {
                try
                {
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("Polecenie wykonane");
                }
                catch (SqlCeException exc)
                {
                    MessageBox.Show(exc.Message);
                    con.Close();
                    return;
                }
            }
            else
            {
                try
                {
                    SqlCeDataAdapter dta = new SqlCeDataAdapter(cmd);
                    DataTable dtTableToImport = new DataTable();

                    dta.Fill(dtTableToImport);

                    dgImport.DataSource = dtTableToImport;
                }
                catch (SqlCeException exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }

            con.Close();
        }

        /// <summary>
        /// When silent is true, the same checks run without messages. Every caller here passes
        /// false.
        /// </summary>
        private bool DBOk(bool silent)
        {
            if (tbPathImportDB.Text.Trim() == "")
            {
                if (!silent) MessageBox.Show("Wybierz bazę danych do jakiej chcesz importować");
                return false;
            }

            if (!System.IO.File.Exists(tbPathImportDB.Text.Trim()))
            {
                if (!silent) MessageBox.Show("Nie ma takiej bazy: " + tbPathImportDB.Text);
                return false;
            }

            // Paths are compared as exact trimmed strings.
            if (tbPathImportDB.Text.Trim() == MainForm.m_basePath.Trim())
            {
                if (!silent) MessageBox.Show("Nie możesz wybrać aktywnej bazy miniMag, na której pracuje miniMag\n\nWybierz inną bazę");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The designer hides this button and nothing here shows it. Unlike button1_Click, it runs
        /// the query text without the keyword filter or lowercasing.
        /// </summary>
        private void btImportFromTxt_Click(object sender, EventArgs e)
        {

            if (richTextBox1.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz polecenie SELECT * FROM [tabelka] , lub SELECT pole1, pole2 .... FROM [tabelka]");
                return;
            }

            try
            {
                string error;

                dt = DB.GetDTFromDB(richTextBox1.Text.Trim(),out error);

                if (error != null)
                {
                    MessageBox.Show($"Błąd SQL: {error}");

                    return;
                }

                Txt txt = new Txt(dt, true);
                txt.ShowDialog();

                // Bound only after the Txt dialog returns, so the grid shows dt as it stands then.
                dgDane.DataSource = dt;
            }
            catch
            {
                MessageBox.Show("Błędne polecenie SQL");
            }
        }

        /// <summary>
        /// Replays lines of sprzedaz.txt, read from the working directory, into the external file's
        /// sales table, one line at a time with no transaction. Each line must have at least 13
        /// tab-separated fields, since index 12 is read. Nothing is caught here, so a bad line
        /// stops processing and earlier lines stay written.
        /// </summary>
        private void NaprawSprzedaz()
        {
            SqlCeConnection con = new SqlCeConnection(@"Data Source=" + tbPathImportDB.Text + ";Max Database Size=1024");
            con.Open();

                        SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = con;

            string[] lines = System.IO.File.ReadAllLines("sprzedaz.txt");

            foreach (string  line in lines)
            {
                string[] poz = line.Split('\t');

                string plu = poz[4];
                // The dot form is used both as a parameter and inside the interpolated UPDATE
                // below.
                string ilosc = poz[5].Replace(',', '.');

                cmd.CommandText = $"SELECT pid FROM produkty WHERE pid_bazy=175 AND plu={plu}";

                // If no product matches, ExecuteScalar returns null and ToString throws, which
                // ends the loop.
                string pid_towaru = cmd.ExecuteScalar().ToString();

                cmd.CommandText = "INSERT INTO sprzedaz (nr_raportu, nr_paragonu, lp, zwrot, plu, ilosc, wartosc, data, pid_kasy, pid_towaru, nr_platnosci) " +
                                  "VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@p0", poz[0]);
                cmd.Parameters.AddWithValue("@p1", poz[1]);
                cmd.Parameters.AddWithValue("@p2", poz[2]);
                cmd.Parameters.AddWithValue("@p3", poz[3]);
                cmd.Parameters.AddWithValue("@p4", plu);
                cmd.Parameters.AddWithValue("@p5", ilosc);
                cmd.Parameters.AddWithValue("@p6", poz[6].Replace(',', '.'));
                cmd.Parameters.AddWithValue("@p7", poz[8]);
                cmd.Parameters.AddWithValue("@p8", "193");
                cmd.Parameters.AddWithValue("@p9", pid_towaru);
                cmd.Parameters.AddWithValue("@p10", poz[12]);

                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                // Lowers stock by the sold quantity for each inserted sales line.
                cmd.CommandText = $"UPDATE magazyn_produkty SET ilosc = ilosc - {ilosc} WHERE id_mag=17 AND pid_towaru={pid_towaru}";

                cmd.ExecuteNonQuery();
            }


            con.Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
           // Runs only from button3, which is visible only in dev mode.
           NaprawSprzedaz();
        }
    }
}
