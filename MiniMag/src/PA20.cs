/*
 * A form that sends the chosen warehouse's data to the collector and builds a document from data
 * fetched back from it. Loading fills the warehouse list and selects the type prompt; fetching
 * refuses to run until a real document type is chosen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace MiniMag
{
    public partial class PA20 : Form
    {
        kolektory kolektor = new kolektory(true);

        public PA20()
        {
            InitializeComponent();
        }

        private void btWyslij_Click(object sender, EventArgs e)
        {
            kolektor.SendToTXT((int)cbMagazyny.SelectedValue);

            kolektor.WyslijDooKolektor();
        }

        
        private void PA20_Load(object sender, EventArgs e)
        {
            kolektor.WypelnijMagazyny(cbMagazyny);
            
            // Item 0 is the "Wybierz typ dokumentu" prompt, which btPobierz_Click rejects.
            cbTypy.SelectedIndex = 0;
        }               
        

        private void btPobierz_Click(object sender, EventArgs e)
        {
            if (cbTypy.SelectedIndex == 0)
            {
                MessageBox.Show("Wybierz typ dokumentu");
                return;
            }

            DataTable dt = kolektor.PobierzZeKolektor();
            if (dt != null && dt.Rows.Count > 0)
            {
                // The list index is the type code: 1 is PZ through 6 for FV, so reordering cbTypy
                // items changes which document is built.
                kolektor.ZrobDokument(cbTypy.SelectedIndex, dt);
            }
            else
            {
                MessageBox.Show("Pusty plik: " + kolektor.tmpPath + "\n\nSpróbuj ponownie");
                kolektor.DeleteKody();
            }
        }



       
    }
}
