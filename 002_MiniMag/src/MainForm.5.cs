using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MiniMag.Properties;

namespace MiniMag
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private PolaczeniaKas m_polaczenia;

		#region Okno
		private void MainForm_Load(object sender, EventArgs e)
		{
			timer1.Enabled = timerINTE.Enabled = timerShowHidePanel.Enabled = tmSprawdzarki.Enabled = true;
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Po aktywacji licencji kopia bazy została już zrobiona przed restartem
			if (!Licencja.restart)
			{
				Backup B = new Backup();
				B.ShowDialog();
			}
			if (SerTerm != null)
				SerTerm.StopServer();
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// F12 przerywa drukowanie raportu fiskalnego (HandleEcr)
			if (e.KeyCode == Keys.F12)
				BreakFiskalRaport = true;
		}

		private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (m_clicknode)
				CreateTabIfNotExist();
		}

		private void rozwińWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			treeView1.ExpandAll();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Po rozłączeniu numer modemu w parametrach wraca do "-1" i panel się chowa
			PolaczeniaKas pol = new PolaczeniaKas();
			if (pol.rozlaczPolaczenie())
				PolaczeniaKas.wpiszNrModemuDoParametrow(0, false);
			else
				MessageBox.Show("Nie udało się rozłączyć połączenia modemowego.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Błędy odczytów w tle (harmonogram) - zadanie kas fiskalnych
		}
		#endregion

		#region Zegary
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (SerTerm == null)
				return;
			// Komunikaty serwera terminali nie mogą się nakładać przy kolejnych taktach
			timer1.Stop();
			try
			{
				SerTerm.Triger();
			}
			finally
			{
				timer1.Start();
			}
		}

		private void timerINTE_Tick(object sender, EventArgs e)
		{
			timerINTE.Stop();
			try
			{
				INTE.findNewDok();
			}
			finally
			{
				timerINTE.Start();
			}
		}

		private void timerListaOdczytow_Tick(object sender, EventArgs e)
		{
			// Lista odczytów według harmonogramu - zadanie kas fiskalnych
		}

		private void timerRobOdczyt_Tick(object sender, EventArgs e)
		{
			// Odczyt sprzedaży w tle - zadanie kas fiskalnych
		}

		private void timerShowHidePanel_Tick(object sender, EventArgs e)
		{
			// Panel połączenia modemowego widoczny, gdy w parametrach jest numer modemu
			if (m_polaczenia == null)
				m_polaczenia = new PolaczeniaKas();
			string nrTel = m_polaczenia.nrTelParametry();
			bool modem = nrTel != "-1";
			if (modem)
				labelNrTel.Text = "( z nr " + nrTel + " )";
			bool pokaz = modem || m_OdczytwTle;
			if (splitContainer2.Panel2Collapsed == pokaz)
				splitContainer2.Panel2Collapsed = !pokaz;
			if (pokaz)
			{
				if (splitModemIHarm.Panel1Collapsed == modem)
					splitModemIHarm.Panel1Collapsed = !modem;
				if (splitModemIHarm.Panel2Collapsed == m_OdczytwTle)
					splitModemIHarm.Panel2Collapsed = !m_OdczytwTle;
			}
		}

		private void tmSprawdzarki_Tick(object sender, EventArgs e)
		{
			// Sprawdzarki cen - zadanie kas fiskalnych
		}
		#endregion

		#region Plik
		private void komunikacjalStripMenuItem1_Click(object sender, EventArgs e)
		{
		}

		private void toolStripMenuItem4_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			HandleEcr hecr = new HandleEcr();
			hecr.Tasks(6);
			RefreshTreeView();
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			m_break = true;
		}

		private void eksportZPlikuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			int pid = 0;
			if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag is nodeID)
			{
				nodeID nd = (nodeID)treeView1.SelectedNode.Tag;
				if (nd.nazwa == "baza") pid = nd.pid;
			}
			Txt txt = new Txt(pid, true);
			txt.ShowDialog();
		}

		private void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
			if (SerTerm != null)
				SerTerm.InitArticle(true);
		}

		private void zakończToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Widok
		private void ZmienWidok(TypeView widok)
		{
			m_widok = (int)widok;
			RefreshTreeView();
		}

		private void wszystkoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ZmienWidok(TypeView.ALL_SUBJECT);
		}

		private void sklepyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ZmienWidok(TypeView.AUTO_DETECT_SUBJ);
		}

		private void bazyTowaroweToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ZmienWidok(TypeView.DB_SUBJ);
		}

		private void kasyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ZmienWidok(TypeView.KASA_SUBJ);
		}

		private void raportyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ZmienWidok(TypeView.REPORT_SUBJ);
		}

		private void aktualnościToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StronaStartowa(true);
		}
		#endregion

		#region Narzędzia
		private void czyszczenieBazyDanychToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Tools tools = new Tools();
			if (tools.ResetAllDB())
				Close();
		}

		private void tsPrzeliczStany_Click(object sender, EventArgs e)
		{
			PoliczStany ps = new PoliczStany();
			ps.ShowDialog();
		}

		private void toolStripMenuItem14_Click(object sender, EventArgs e)
		{
			RaportZdublowanychKodowEAN r = new RaportZdublowanychKodowEAN();
			r.ShowDialog();
		}

		private void backupBazyDanychToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetBackupPath();
			Tools tools = new Tools();
			tools.SaveSdfDB(m_back_path);
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			Tools tools = new Tools();
			tools.RecoverSdfDB(null);
		}

		private void definujFiltrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Filtry raportów - zadanie raportów
		}

		private void filtryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Filtry raportów - zadanie raportów
		}

		private void poleceniaSQLToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PoleceniaSQL p = new PoleceniaSQL();
			p.ShowDialog();
		}

		private void eksportPlikuJPKVATToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Okres JPK: domyślnie poprzedni miesiąc
			DateTime pierwszy = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			Form f = new Form();
			f.Text = "Eksport pliku JPK";
			f.FormBorderStyle = FormBorderStyle.FixedDialog;
			f.StartPosition = FormStartPosition.CenterParent;
			f.MinimizeBox = f.MaximizeBox = false;
			f.ClientSize = new Size(260, 110);
			DateTimePicker od = new DateTimePicker();
			od.Format = DateTimePickerFormat.Short;
			od.Value = pierwszy.AddMonths(-1);
			od.Location = new Point(50, 12);
			DateTimePicker @do = new DateTimePicker();
			@do.Format = DateTimePickerFormat.Short;
			@do.Value = pierwszy.AddDays(-1);
			@do.Location = new Point(50, 42);
			Label l1 = new Label();
			l1.Text = "Od:";
			l1.Location = new Point(12, 15);
			l1.AutoSize = true;
			Label l2 = new Label();
			l2.Text = "Do:";
			l2.Location = new Point(12, 45);
			l2.AutoSize = true;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(90, 75);
			f.Controls.AddRange(new Control[] { l1, od, l2, @do, ok });
			f.AcceptButton = ok;
			if (f.ShowDialog() != DialogResult.OK)
				return;

			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "Plik JPK (*.xml)|*.xml";
			sfd.FileName = "JPK_VAT_" + od.Value.ToString("yyyy-MM") + ".xml";
			if (sfd.ShowDialog() != DialogResult.OK)
				return;
			jpk j = new jpk();
			if (j.ZapiszXML(sfd.FileName, od.Value.Date, @do.Value.Date))
				MessageBox.Show("Plik JPK zapisany: " + sfd.FileName, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Raporty
		/// <summary>
		/// Zaznaczenie raportu o danym pid w gałęzi raportów (jak pozostałe pozycje menu Raporty)
		/// i otwarcie jego zakładki
		/// </summary>
		private void PokazRaport(int pidRaportu)
		{
			if (m_widok != (int)TypeView.ALL_SUBJECT)
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
			}
			TreeNode raporty = treeView1.Nodes[m_widok == (int)TypeView.ALL_SUBJECT ? 3 : 0];
			foreach (TreeNode tn in raporty.Nodes)
			{
				if (((nodeID)tn.Tag).pid == pidRaportu)
				{
					treeView1.SelectedNode = tn;
					CreateTabIfNotExist();
					treeView1.Select();
					return;
				}
			}
		}

		private void toolStripMenuItem13_Click(object sender, EventArgs e)
		{
			PokazRaport(14);
		}

		private void raportAlkoholowyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Alkohol a = new Alkohol();
			a.ShowDialog();
		}

		private void przegladToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PokazRaport(-4);
		}

		private void rejestrVATToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (RejestrVAT f = new RejestrVAT())
				f.ShowDialog();
		}
		#endregion

		#region Faktury
		private void wystwFakturęToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (FakturaVAT f = new FakturaVAT(0))
				f.ShowDialog();
		}

		private void toolStripMenuItem6_Click_1(object sender, EventArgs e)
		{
			using (FakturaVAT f = new FakturaVAT(0, RodzFaktur.proforma))
				f.ShowDialog();
		}

		private void fakturaParagonStripMenuItem3_Click(object sender, EventArgs e)
		{
			using (FakturaVAT f = new FakturaVAT(0, RodzFaktur.fakturaDoParagonu))
				f.ShowDialog();
		}

		private void toolStripMenuItem11_Click(object sender, EventArgs e)
		{
			using (FakturaVAT f = new FakturaVAT(0, RodzFaktur.rachunekDoParagonu))
				f.ShowDialog();
		}

		// Korekta ilości, ceny i VAT: faktura korygująca (FK) do wybranej faktury
		private void KorektaFaktury()
		{
			using (ListaFaktur l = new ListaFaktur("Wybierz fakturę do korekty", true, RodzFaktur.faktura, RodzFaktur.fakturaDoParagonu))
				if (l.ShowDialog() == DialogResult.OK)
					using (FK fk = new FK(l.pid, 0))
						fk.ShowDialog();
		}

		private void toolStripIloscowaKor_Click(object sender, EventArgs e)
		{
			KorektaFaktury();
		}

		private void toolStripCenaKor_Click(object sender, EventArgs e)
		{
			KorektaFaktury();
		}

		private void toolStripVatKor_Click(object sender, EventArgs e)
		{
			KorektaFaktury();
		}

		private void toolStripMenuItem9_Click(object sender, EventArgs e)
		{
			using (FakturaVAT f = new FakturaVAT(0, RodzFaktur.rachunek))
				f.ShowDialog();
		}

		private void fakturyToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			using (ListaFaktur f = new ListaFaktur("Lista faktur", false, RodzFaktur.faktura, RodzFaktur.fakturaDoParagonu))
				f.ShowDialog();
		}

		private void toolStripMenuItem7_Click_1(object sender, EventArgs e)
		{
			using (ListaFaktur f = new ListaFaktur("Lista faktur korygujących", false, RodzFaktur.fakturaKorygujaca))
				f.ShowDialog();
		}

		private void toolStripMenuItem5_Click_1(object sender, EventArgs e)
		{
			using (ListaFaktur f = new ListaFaktur("Lista faktur proforma", false, RodzFaktur.proforma))
				f.ShowDialog();
		}

		private void toolStripMenuItem10_Click(object sender, EventArgs e)
		{
			using (ListaFaktur f = new ListaFaktur("Lista rachunków", false, RodzFaktur.rachunek, RodzFaktur.rachunekDoParagonu))
				f.ShowDialog();
		}

		private void kontrachenciToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Units u = new Units("kontrahenci", 0);
			u.ShowDialog();
		}
		#endregion

		#region Magazyny
		private void magazynToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool jest = m_licencja.isMagazyn();
			foreach (ToolStripItem it in magazynToolStripMenuItem.DropDownItems)
				it.Enabled = jest;
		}

		private void listaMagazynówToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Units u = new Units("magazyn", 0);
			u.Text = "Lista magazynów";
			u.ShowDialog();
		}

		private void NowyDokument(int rodzaj)
		{
			// Lista zapisanych dokumentów rodzaju: Wybierz otwiera dokument do poprawy, Nowy zakłada nowy
			MyTextBox wybrany = new MyTextBox();
			Units lista = new Units(NowePrzychodzace.ListaDokumentow(rodzaj), wybrany, 0);
			lista.Text = "Dokumenty magazynowe";
			lista.Extra1Button.Text = "Nowy";
			lista.Extra1Button.Visible = true;
			lista.ShowDialog();
			NowePrzychodzace p;
			if (lista.NoOfExtraButton == 1)
				p = new NowePrzychodzace(rodzaj);
			else if (wybrany.Text != "")
				p = new NowePrzychodzace(rodzaj, Convert.ToInt32(wybrany.Text));
			else
				return;
			p.ShowDialog();
		}

		private void bilansOtwarciaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NowyDokument(1);
		}

		private void przyjęciaZewnętrzneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NowyDokument(2);
		}

		private void wydanieZewnętrzneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NowyDokument(7);
		}

		private void przesunięciaMiędzymagazynoweToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NowyDokument(3);
		}

		private void zwrotyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NowyDokument(4);
		}

		private void toolStripMenuItem12_Click(object sender, EventArgs e)
		{
			NowyDokument(6);
		}

		private void przychódWewnętrznyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja; przychód wewnętrzny nie ma rodzaju dokumentu
		}

		private void zamowieniaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja; prognozy zamówienia kod nie zawiera (README)
		}

		private void spisZNaturyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SpisZnatury s = new SpisZnatury();
			s.ShowDialog();
		}

		private void rejestrZakupuFakturJPKToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (ZapisJPK f = new ZapisJPK(0, 0))
				f.ShowDialog();
		}
		#endregion

		#region Etykiety, Serwer-SQL
		private void moduToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!m_licencja.isEtykiety())
			{
				MessageBox.Show(lic_expire, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			new metki.Form1().Show();
		}

		private void kontaUrzytkownikówToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryte menu Serwer-SQL
		}

		private void zToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryte menu Serwer-SQL
		}
		#endregion

		#region Komunikacja
		private bool CzyKomunikacja()
		{
			if (m_licencja.hasPremision("P_KOMUNIKACJA") == false)
			{
				MessageBox.Show(lic_expire, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		private void zdefiniowaneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			PolaczeniaKas pol = new PolaczeniaKas();
			HandleEcr hecr = new HandleEcr();
			DataTable dt = DB.GetDTFromDB("select pid from kasy order by nr_kasy");
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					if (pol.zdefiniowanePolaczenie((int)dr["pid"]))
						hecr.ReadSales((int)dr["pid"], true);
				}
			}
			RefreshTreeView();
		}

		private void autodetekcjaToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			toolStripMenuItem4_Click(sender, e);
		}

		private void stanOstatniegoOdczytuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Stan odczytów w tle - zadanie kas fiskalnych
		}

		private void aktualizacjaBazyzmienionenoweToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			HandleEcr hecr = new HandleEcr();
			hecr.Tasks(5);
			RefreshTreeView();
			RefreshAllOpenTabsKasa();
		}

		private void harmonogramToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja; harmonogramy odczytów - zadanie kas fiskalnych
		}

		private void zebex9000ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Zebex z = new Zebex();
			z.ShowDialog();
		}
		#endregion

		#region Pomoc
		private void oProgramieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this.Text + "\n" + statusL1.Text, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void pomocToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Plik pomocy nie należy do repozytorium
		}

		private void rejestracjaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Licencja l = new Licencja();
			l.ShowDialog();
		}

		private void licencjeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
				return;
			Directory.SetCurrentDirectory(m_curent_directory);
			if (m_licencja.setLicencja(openFileDialog1.FileName))
			{
				m_licencja = new Licencje();
				m_licencja.setModulPermissions();
				this.Text = m_licencja.getLicFullName();
				MessageBox.Show("Licencja wczytana.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
				MessageBox.Show("Niepoprawny plik licencji!", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void sprawdźDostępnośćAktualizacjiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Serwer aktualizacji producenta - brak ustawienia
		}

		// Opisy zmiany stawek VAT w kasach nie należą do repozytorium
		private void zmianaStawekVATDlaKasELZABZWykorzystaniemProgramuMiniMagToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void przykładowaZmianaSłownikaStawekVATWKasieELZABMINIToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void przykładowaZmianaSłownikaStawekVATWKasieELZABJOTAToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void przykładowaZmianaSłownikaStawekVATWKasieELZABALFAToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void przykładowaZmianaSłownikaStawekVATWKasieELZABECOToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void przykładowaZmianaSłownikaStawekVATWKasieELZABDELTAToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void testToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja "Pobierz ustawienia programu"
		}

		private void addUnitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja testowa "lic"
		}
		#endregion
	}
}
