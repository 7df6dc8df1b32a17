// Zastępnik okna serwera terminali (serverWiFi.exe), którego nie ma w projekcie: pokazuje dokumenty
// przysłane z terminali albo nowe towary z terminal_pc.sdf i oddaje wybór programowi przez FormForGM.
using System;
using System.Data;
using System.Windows.Forms;
using API_ServerTerm;

namespace ServerWiFi
{
    public class WiFiServer : Form
    {
        FormForGM gm;
        DataGridView lista = new DataGridView();

        public WiFiServer(FormForGM gm)
        {
            this.gm = gm;
            Text = gm.TypeDoc == ApiTypeOfDoc.NoweTowary ? "Nowe towary" : "Dokumenty z terminali";
            lista.Dock = DockStyle.Fill;
            lista.ReadOnly = true;
            lista.AllowUserToAddRows = false;
            lista.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            lista.CellDoubleClick += delegate { Wybierz(); };
            Button ok = new Button { Text = "Wybierz", Dock = DockStyle.Bottom };
            ok.Click += delegate { Wybierz(); };
            Controls.Add(lista);
            Controls.Add(ok);
            DB baza = new DB();
            if (DB.sciezka == null || !baza.OpenDB(DB.sciezka)) return;
            if (gm.TypeDoc == ApiTypeOfDoc.NoweTowary)
                lista.DataSource = baza.GetDTFromDB("select pid, ean, nazwa, ilosc, cena from produkty where id <= 0 order by pid");
            else if (Enum.IsDefined(typeof(ApiTypeOfDoc), gm.TypeDoc) && gm.TypeDoc != ApiTypeOfDoc.ALL)
                lista.DataSource = baza.GetDTFromDB("select pid, nazwa, typ, data, nazwa_terminal from dokumenty where typ = '"
                    + (gm.TypeDoc == ApiTypeOfDoc.BOM ? "BO" : gm.TypeDoc.ToString()) + "' order by pid");
            else
                lista.DataSource = baza.GetDTFromDB("select pid, nazwa, typ, data, nazwa_terminal from dokumenty order by pid");
            baza.CloseDB();
        }

        void Wybierz()
        {
            if (lista.CurrentRow == null) return;
            DataRow r = ((DataRowView)lista.CurrentRow.DataBoundItem).Row;
            Close();
            if (gm.TypeDoc == ApiTypeOfDoc.NoweTowary)
            {
                if (gm.NewArticle != null) gm.NewArticle(r["ean"].ToString());
            }
            else if (gm.MakeDokument != null)
                gm.MakeDokument((int)r["pid"], gm.DocForm);
        }
    }
}
