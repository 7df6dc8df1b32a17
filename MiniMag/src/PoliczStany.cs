/*
 * Recalculates stock quantities for the one warehouse picked in the combo box. The constructor
 * fills the list from the magazyn table, and a confirmed button click passes the selected id to
 * Policz. Policz finds the latest saved BOM and the latest saved stock-take and uses the later one
 * as the baseline. It then zeroes every quantity of that warehouse in magazyn_produkty and writes
 * back a per-product sum of the baseline plus all later movements.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MiniMag
{
    public class PoliczStany : Form
    {
        /// <summary>
        /// Bound to rows of magazyn: it shows nazwa and yields id as SelectedValue, which
        /// btOk_Click casts to int.
        /// </summary>
        private ComboBox cbMagazyny;
        private Button btOk;
        private Label label1;
        private IContainer components = null;

        /// <summary>
        /// components is never assigned in the shown code, so only the base disposal does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PoliczStany));
            this.cbMagazyny = new ComboBox();
            this.btOk = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // cbMagazyny
            // 
            this.cbMagazyny.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMagazyny.FormattingEnabled = true;
            this.cbMagazyny.Location = new Point(67, 54);
            this.cbMagazyny.Name = "cbMagazyny";
            this.cbMagazyny.Size = new Size(150, 21);
            this.cbMagazyny.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.Location = new Point(105, 105);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "Wykonaj";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(97, 38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Wybierz magazyn";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PoliczStany
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 166);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.cbMagazyny);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "PoliczStany";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Policz Stany";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public PoliczStany()
        {
            InitializeComponent();

            // Both members are set before DataSource, so the binding uses them from the first
            // fill.
            cbMagazyny.ValueMember = "id";
            cbMagazyny.DisplayMember = "nazwa";
            cbMagazyny.DataSource = DB.db.GetDTFromDB("SELECT id,nazwa FROM magazyn");
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Answering No returns before Policz runs, so no stock is changed.
            if (MessageBox.Show("Program wyzeruje wszystkie stany i wyliczy je na nowo od ostatniego BOM lub Inwentaryzacji\n\nCzy kontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            // The cast needs a selected row, so magazyn must return at least one warehouse.
            Policz((int)cbMagazyny.SelectedValue);
        }

        void Policz(int idMag)
        {
            // If there is no saved BOM, Rows[0] throws, the catch swallows it, and these defaults
            // of 2000-01-01 and id 0 are kept. A failed query stops before any stock is zeroed.
            DateTime data_bom = new DateTime(2000, 1, 1);
            // The produkty_bom rows of this id form the baseline when the BOM wins. An id of 0
            // stands for no BOM.
            int idBom = 0;
            string err;
            try
            {
                // A reported error returns here, before the zeroing UPDATE, so the stock is left
                // untouched.
                DataTable dt=DB.db.GetDTFromDB("SELECT TOP (1) * FROM bom WHERE m_save = 'true' AND pid_mag = " + idMag+" ORDER BY data_save DESC", out err);
                if (err != null) { MessageBox.Show("Stany nie zostały przeliczone: " + err); return; }
                data_bom=Convert.ToDateTime(dt.Rows[0]["data_save"]);
                idBom=(int)dt.Rows[0]["pid_bom"];
            }
            catch { }

            // The stock-take lookup uses the same defaults and the same early return as the BOM
            // lookup.
            DateTime data_spis = new DateTime(2000, 1, 1);
            int idSpis = 0;
            try
            {
                DataTable dt = DB.db.GetDTFromDB("SELECT TOP (1) * FROM spis WHERE m_save = 'true' AND pid_mag = " + idMag + " ORDER BY data_save DESC", out err);
                if (err != null) { MessageBox.Show("Stany nie zostały przeliczone: " + err); return; }
                data_spis = Convert.ToDateTime(dt.Rows[0]["data_save"]);
                idSpis = (int)dt.Rows[0]["id_spisu"];
            }
            catch { }

            DateTime dt_od;
            // With BOM on day 10 and stock-take on day 5, dt_od is day 10 and idSpis becomes 0, so
            // only BOM rows seed the sum. A tie, including both defaults, takes the else branch
            // and keeps the stock-take.
            if (data_bom > data_spis)
            {
                dt_od = data_bom;
                idSpis = 0;
            }
            else
            {
                dt_od = data_spis;
                idBom = 0;
            }

            // Zeroing comes first, so a product with no baseline row and no later movement ends at
            // 0.
            DB.db.SQLCmd("UPDATE magazyn_produkty SET ilosc = 0 WHERE id_mag = " + idMag);

            // The baseline quantity is combined with every movement dated strictly after dt_od, so
            // a document stamped exactly at the baseline time is left out. Incoming transfers
            // count pid_towaru_p and outgoing ones count pid_towaru_w. Till returns add their
            // quantity whatever its sign, as DodajZwrotDoStanu does. Invoice kind 6 adds its
            // signed roznica instead of subtracting ilosc.
            DataTable dtS = Faktura.Tabela("SELECT SUM(ilosc) AS ilosc, pid_towaru FROM ("
                + "SELECT ilosc, pid_towaru FROM produkty_bom WHERE pid_bom = " + idBom + " "
                + "UNION ALL SELECT stwierdzono AS ilosc, pid_towaru FROM spis_pozycje WHERE id_spisu = " + idSpis + " "
                + "UNION ALL SELECT ilosc, pid_towaru FROM produkty_pz, pz WHERE produkty_pz.pid_pz = pz.pid_pz AND pz.pid_mag = " + idMag + " AND data_utw > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru FROM produkty_rw, rw WHERE produkty_rw.pid_rw = rw.pid AND rw.pid_mag = " + idMag + " AND data_utw > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru FROM produkty_zwrot, zwrot WHERE produkty_zwrot.pid_zwrot = zwrot.pid_zwrot AND zwrot.pid_mag = " + idMag + " AND data_utw > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru FROM produkty_wz, wz WHERE produkty_wz.pid_wz = wz.pid_wz AND wz.pid_mag = @p0 AND data_utw > @p1 "
                + "UNION ALL SELECT ilosc, pid_towaru_p FROM produkty_mm, mm WHERE mm.m_save = 'true' AND produkty_mm.pid_mm = mm.pid_mm AND mm.pid_mag_doc = " + idMag + " AND data_save > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru_w FROM produkty_mm, mm WHERE mm.m_save = 'true' AND produkty_mm.pid_mm = mm.pid_mm AND mm.pid_mag_zrod = " + idMag + " AND data_save > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru FROM sprzedaz, kasy, magazyn WHERE sprzedaz.zwrot = 'false' AND sprzedaz.pid_kasy = kasy.pid AND kasy.pid_sklepu = magazyn.pid_sklepu AND kasy.pid_bazy = magazyn.pid_bazy AND magazyn.id = " + idMag + " AND data > '" + dt_od + "' "
                + "UNION ALL SELECT ABS(ilosc) AS ilosc, pid_towaru FROM sprzedaz, kasy, magazyn WHERE sprzedaz.zwrot = 'true' AND sprzedaz.pid_kasy = kasy.pid AND kasy.pid_sklepu = magazyn.pid_sklepu AND kasy.pid_bazy = magazyn.pid_bazy AND magazyn.id = " + idMag + " AND data > '" + dt_od + "' "
                + "UNION ALL SELECT -ilosc AS ilosc, pid_towaru FROM produkty_faktury, faktura WHERE faktura.pid = produkty_faktury.pid_faktury AND (faktura.rodzaj = 0 OR  faktura.rodzaj = 5 OR faktura.rodzaj = 8) AND zmienia_stan_mag = 'true' AND produkty_faktury.id_magazynu = " + idMag + " AND data_wystawienia > '" + dt_od + "' "
                + "UNION ALL SELECT roznica AS ilosc, pid_towaru FROM produkty_faktury, faktura WHERE faktura.pid = produkty_faktury.pid_faktury AND faktura.rodzaj = 6 AND zmienia_stan_mag = 'true' AND produkty_faktury.id_magazynu = " + idMag + " AND data_wystawienia > '" + dt_od + "' "
                + ") AS x GROUP BY pid_towaru", idMag, dt_od);
            // Each summed row overwrites the zeroed quantity. UPDATE only touches products that
            // already have a row in magazyn_produkty for this warehouse.
            for (int i = 0; i < dtS.Rows.Count; i++)
                DB.db.SQLCmd("UPDATE magazyn_produkty SET ilosc = " + dtS.Rows[i]["ilosc"].ToString().Replace(',', '.') + " WHERE pid_towaru = " + dtS.Rows[i]["pid_towaru"] + " AND id_mag = " + idMag);

            MessageBox.Show("Stany przeliczone");
            // The dialog closes only on this path; the early error returns leave it open.
            Close();
        }
    }
}
