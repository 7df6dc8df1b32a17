/*
 * A license dialog built around the key stored in Preferencje.Licencja.ak. At construction the key
 * is evaluated by licencjeRoczne.JakaLicencja. On load the labels and message box are filled
 * according to the key kind and the days left. The online button asks the license server for a key
 * matching a 10-digit NIP and puts it in the key box. Activation checks a typed key, saves it and
 * the NIP, then offers a restart. On closing, zamknijProgram is raised for an expired demo, an
 * expired, damaged or missing license, so the code that opened the form can read it.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MiniMag
{
    public partial class Licencja : Form
    {
        /// <summary>
        /// Evaluated once per form instance, before the constructor body runs. Activation later
        /// changes only jakiKlucz on this object; ile, data and nip keep the values of the old key.
        /// </summary>
        private licencjeRoczne.Licencja licencja = new licencjeRoczne().JakaLicencja(Preferencje.Licencja.ak);
        /// <summary>
        /// Set only in Licencja_FormClosing and never reset within this form.
        /// </summary>
        public bool zamknijProgram = false;


        public Licencja()
        {
            InitializeComponent();
            
        }

        private void Licencja_Load(object sender, EventArgs e)
        {
            tbNIP.Text = new licencjeRoczne().JakaLicencja(Preferencje.Licencja.ak).nip;
            // Clears the designer text, so kinds that add no message stay empty. For example, a
            // Pelny key with 20 days left shows no message.
            tbInfo.Text = "";
            switch (licencja.jakiKlucz)
            {
                case licencjeRoczne.JakiKlucz.Uszkodzony :
                    tbInfo.Text = "UWAGA: Klucz licencyjny uległ uszkodzeniu. Pobierz nowy klucz ze sklepu lub online.";
                    lbLicencja.Text = "Uszkodzona";
                    break;
                case licencjeRoczne.JakiKlucz.Demo: 
                    lbLicencja.Text = "Demo";
                    // Also covers negative counts, so a demo past its end shows the end message.
                    if (licencja.ile <= 0) { tbInfo.Text = "UWAGA: Koniec wersji DEMO. Zakup program w sklepie z licencjami!"; }
                    else
                    {
                        tbInfo.Text = "Do końca wersji DEMO pozostało: " + licencja.ile + " dni.";
                    }
                    break;
                case licencjeRoczne.JakiKlucz.Pelny :
                    tbAK.Text = Preferencje.Licencja.ak;
                    // A full license warns from 14 days down: ile 14 gives the warning, ile 15
                    // does not.
                    if(licencja.ile <= 14){ tbInfo.Text = "UWAGA: Zbliża się koniec ważności licencji rocznej. Do końca pozostało jedynie: " + licencja.ile + " dni. Zakup nową licencję roczną w sklepie z licencjami!"; }
                    lbLicencja.Text = "Pełna";
                    break;
                case licencjeRoczne.JakiKlucz.Przeterminowany :
                    tbInfo.Text = "UWAGA: Upłynął termin ważności licencji rocznej. Zakup nową licencję roczną w sklepie z licencjami!";
                    lbLicencja.Text = "Przeterminowana";
                    break;
                case licencjeRoczne.JakiKlucz.Brak :
                    tbInfo.Text = "Uwaga! Ta aktualizacja zmienia model licencjonowania programu MiniMag. Przed aktualizacją " +
                        "zapoznaj się ze szczegółami tej aktualizacji na naszej stronie klikając w link: ";
                    lbLicencja.Text = "Brak";
                    linkLabel1.Visible = true;
                    break;
                case licencjeRoczne.JakiKlucz.Serwisowy:
                    // For a service license the key box is hidden, though it is still filled.
                    tbAK.Visible = false;
                    tbAK.Text = Preferencje.Licencja.ak;
                    // Service licenses warn earlier, from 60 days left.
                    if (licencja.ile <= 60) { tbInfo.Text = "UWAGA: Zbliża się koniec ważności licencji serwisowej. Do końca pozostało jedynie: " + licencja.ile + " dni. Skontaktuj się biurem: valnolia.com.pl"; }
                    lbLicencja.Text = "Serwisowa";
                    break;
            }
            lbData.Text = licencja.data;
            tbNIP.Text = licencja.nip;
            if (licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Brak) lnSklep.Visible = true;
        }

        private void lnSklep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://valnolia.com.pl/sklep-z-licencjami"));
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Licencja_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is evaluated against the licencja field, which activation may have changed.
            // After a successful activation the kind is Pelny or Serwisowy, so the flag stays
            // false.
            if ((licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Demo && licencja.ile <= 0) || 
                (licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Przeterminowany || licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Uszkodzony) || 
                (licencja.jakiKlucz == licencjeRoczne.JakiKlucz.Brak))
            {
                zamknijProgram = true;
            }
        }

        private void btAktywuj_Click(object sender, EventArgs e)
        {
            // Requires exactly 34 characters. The regex looks for any character outside ASCII
            // letters and digits, so a hyphen, a space or a Polish letter rejects the key.
            if (tbAK.Text.Length == 34 && !System.Text.RegularExpressions.Regex.IsMatch(tbAK.Text, @"[^0-9a-zA-Z]"))
            {
                licencjeRoczne.Licencja L = new licencjeRoczne().JakaLicencja(tbAK.Text);
                // Only a full or service key with days left is accepted. A Demo key, or a full key
                // with ile 0, falls to the else branch.
                if (L.ile > 0 && (L.jakiKlucz == licencjeRoczne.JakiKlucz.Pelny || L.jakiKlucz == licencjeRoczne.JakiKlucz.Serwisowy))
                {
                    Preferencje.Licencja.ak = tbAK.Text;
                    Preferencje.SaveOption<au<String>>(new au<string>(Preferencje.Licencja.ak));

                    // The NIP is encoded as UTF-16 bytes and then Base64. The result is stored in
                    // mg250h and passed to SaveOption wrapped in av.
                    Preferencje.Licencja.mg250h = System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(L.nip));
                    Preferencje.SaveOption<av<String>>(new av<string>(Preferencje.Licencja.mg250h));

                    if (L.jakiKlucz == licencjeRoczne.JakiKlucz.Pelny)
                    {
                        licencja.jakiKlucz = licencjeRoczne.JakiKlucz.Pelny;
                    }
                    else
                    {
                        licencja.jakiKlucz = licencjeRoczne.JakiKlucz.Serwisowy;
                    }
                    // Refreshes the main window title straight away, before any restart.
                    MainForm.MForm.Text = MainForm.MForm.m_licencja.getLicFullName();
                    DialogResult q= MessageBox.Show("Licencja wczytana. \nProgram wymaga ponownego uruchomienia. Czy zrestartować MiniMag?",
                        "Licencja wczytana", MessageBoxButtons.YesNo);

                    if (q == DialogResult.No) { this.Close(); }
                    if (q == DialogResult.Yes)
                    {
                        // The static flag is raised before the Backup dialog is shown modally.
                        restart = true;
                        Backup B = new Backup();
                        B.ShowDialog();

                        // Restores the working directory recorded by the main form before closing
                        // and restarting.
                        System.IO.Directory.SetCurrentDirectory(MainForm.MForm.m_curent_directory);
                        this.Close();
                        Application.Restart();
                    }
                }
                else
                {
                    if (L.jakiKlucz == licencjeRoczne.JakiKlucz.Uszkodzony)
                    {
                        // Reruns the load logic to refresh the display from the licencja field.
                        // That field still holds the stored key's data, not the key just typed.
                        Licencja_Load(null, null);
                        MessageBox.Show("Niepoprawny klucz licencyjny!");
                    }
                    else{
                        // Reached for a well-formed key that is expired, a demo, or has no days
                        // left.
                        MessageBox.Show("Klucz jest nie ważny!\n\nTermina ważności to: "+L.data);
                    }
                }
            }
            else
            {
                MessageBox.Show("Niepoprawny klucz aktywacyjny!\n\nDługość klucza 34znaki (tylko cyfry i litery)");
            }
        }

        public static bool restart = false;
        /// <summary>
        /// The result shape of the server request: ak holds the key, and err is a status that
        /// btOnline_Click treats as 0 = success, 1 = no license, anything else = connection error.
        /// </summary>
        public class Lic
        {
            public String ak;
            public int err;
        }
        private void btOnline_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbNIP.Text))
            {
                MessageBox.Show("Uzupełnij NIP!");
            }
            else
            {
                // Exactly ten ASCII digits. Spaces or dashes fail, so "123-456-78-90" is rejected.
                if (!System.Text.RegularExpressions.Regex.IsMatch(tbNIP.Text, @"^[0-9]{10}$"))
                {
                    MessageBox.Show("Wpisz NIP 10cyfr bez kresek!");
                }
                else
                {

                    //ustaw niewidoczny kod aktywacyjny
                    if (tbNIP.Text.Trim() == "0000000000") tbAK.Visible = false;
                    Tools T = new Tools();
                    // The request address is the server address, then the fixed path, then the
                    // NIP, then a trailing slash.
                    Lic Ll = T.SendRequestToRest<Lic>(AdresSerweraLicencji() + "/licencje/DajLicencje/1/" + tbNIP.Text + "/");
                    // A null reply is reported the same way as a bad status: as a connection
                    // error.
                    if (Ll != null)
                    {                        
                        // A reply with err 0 is accepted only if the key is 34 characters long;
                        // otherwise it falls through to the error messages.
                        if (Ll.err == 0 && Ll.ak.Length == 34)
                        {
                            tbAK.Text = Ll.ak;
                            // Locks the NIP box so the fetched key stays paired with the NIP it
                            // was requested for.
                            tbNIP.Enabled = false;
                            MessageBox.Show("Licencja pobrana prawidłowo.\n\nAktywuj program.");
                        }
                        else
                        {
                            if (Ll.err == 1)
                            {
                                MessageBox.Show("Nie ma wykupionej licencji na ten NIP lub nie została aktywowana.\n\nKup lub aktywuj licencję w sklepie z licencjami.");
                            }
                            else
                            {

                                MessageBox.Show("Bląd połączenia z serwerem licencji, spróbuj za chwile.");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bląd połączenia z serwerem licencji, spróbuj za chwile.");
                    }
                       
                    
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the fixed address to the shell, which opens it in the default handler.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.valnolia.com.pl/#top-d"));
        }
    }
}
