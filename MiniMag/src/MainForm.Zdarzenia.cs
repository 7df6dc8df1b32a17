/*
 * Event handlers of the main window: window start and close, periodic timers, and menu commands
 * that mostly open modal dialogs or pass work to objects such as HandleEcr, Tools, DBSQL and the
 * licence object. Background sales reading uses two timers that share state.
 * timerListaOdczytow_Tick fills m_kolejkaOdczytow from active schedules, and timerRobOdczyt_Tick
 * takes one register from it per tick and adds failures to m_bledyOdczytow. Both timers and
 * button2_Click set m_OdczytwTle, which timerShowHidePanel_Tick reads to decide whether the
 * reading pane is shown beside the modem pane. The reading and price-checker timers do nothing
 * while m_trwaOdczyt or m_auto is set.
 */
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
		/// <summary>
		/// Created on the first panel timer tick and reused on every later tick to read the modem
		/// number from the parameters.
		/// </summary>
		private PolaczeniaKas m_polaczenia;

		#region Okno
		private void MainForm_Load(object sender, EventArgs e)
		{
			// The timers start only after the form has loaded; outside their own tick handlers,
			// nothing in this file stops them.
			timer1.Enabled = timerINTE.Enabled = timerShowHidePanel.Enabled = tmSprawdzarki.Enabled = true;
			timerListaOdczytow.Enabled = timerRobOdczyt.Enabled = true;
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Po aktywacji licencji kopia bazy została już zrobiona przed restartem
			if (!Licencja.restart)
			{
				// The backup dialog is modal, so closing waits until the user finishes it, and
				// only then is the terminal server stopped.
				Backup B = new Backup();
				B.ShowDialog();
			}
			// SerTerm can be null; timer1_Tick and the InitArticle menu item check for null in the
			// same way.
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
			// A double click opens a tab only when m_clicknode is set; otherwise it does nothing.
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
			// Uses a new PolaczeniaKas, not the shared m_polaczenia. When disconnecting fails, the
			// parameters are left unchanged and only a warning is shown.
			if (pol.rozlaczPolaczenie())
				PolaczeniaKas.wpiszNrModemuDoParametrow(0, false);
			else
				MessageBox.Show("Nie udało się rozłączyć połączenia modemowego.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Błędy odczytów w tle; po pokazaniu lista jest czyszczona, a panel chowa się po ostatnim odczycie
			MessageBox.Show(m_bledyOdczytow.Count == 0 ? "Brak błędów odczytów w tle." : string.Join("\n", m_bledyOdczytow.ToArray()), Resources.Title + " - odczyty w tle", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// Clearing the errors can hide the pane. After this line m_OdczytwTle stays true only
			// while registers still wait in the queue; with an empty queue, the next panel tick
			// collapses the reading pane.
			m_bledyOdczytow.Clear();
			m_OdczytwTle = m_kolejkaOdczytow.Count > 0;
		}
		#endregion

		#region Zegary
		private void timer1_Tick(object sender, EventArgs e)
		{
			// With no terminal server, each tick returns at once and the timer keeps running.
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
				// The finally block restarts the timer even when Triger throws, so one failure
				// does not stop later ticks; the exception still propagates.
				timer1.Start();
			}
		}

		private void timerINTE_Tick(object sender, EventArgs e)
		{
			// Uses the same stop, try, finally pattern as timer1: a slow findNewDok cannot overlap
			// the next tick, and the timer resumes after an exception.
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

		// Kolejka kas do odczytu sprzedaży w tle według harmonogramów i błędy tych odczytów
		private System.Collections.Generic.Queue<int> m_kolejkaOdczytow = new System.Collections.Generic.Queue<int>();
		/// <summary>
		/// Filled by timerRobOdczyt_Tick and kept until button2_Click shows the messages and clears
		/// the list.
		/// </summary>
		private System.Collections.Generic.List<string> m_bledyOdczytow = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Only adds registers to the queue; the reading itself happens in timerRobOdczyt_Tick. A
		/// register that appears in several schedules is queued once, because Contains is checked
		/// before Enqueue.
		/// </summary>
		private void timerListaOdczytow_Tick(object sender, EventArgs e)
		{
			// Aktywny harmonogram w zaznaczonym dniu tygodnia: opcja 0 - odczyt raz dziennie o godz,
			// inna - co co_ile minut od od_godz do do_godz; kasa trafia do kolejki, gdy ostatni odczyt był przed terminem
			DataTable dt = DB.GetDTFromDB("select harmonogramy.*, harmonogram_pozycje.pid_kasy, harmonogram_pozycje.ostatni_odczyt from harmonogramy inner join harmonogram_pozycje on harmonogramy.id_harm = harmonogram_pozycje.id_harm where harmonogramy.aktywny = 1");
			// If the query returns no table, this tick does nothing; the next tick tries again.
			if (dt == null) return;
			// Indexed by DayOfWeek, where Sunday is 0, so each entry is the name of that weekday's
			// column in the schedule.
			string[] dni = { "nd", "pon", "wt", "sr", "czw", "pt", "so" };
			DateTime teraz = DateTime.Now;
			foreach (DataRow dr in dt.Rows)
			{
				if (!(bool)dr[dni[(int)teraz.DayOfWeek]]) continue;
				// A register never read gets MinValue, which is earlier than any deadline, so it
				// is due on the first tick that reaches its time.
				DateTime ostatni = dr["ostatni_odczyt"] == DBNull.Value ? DateTime.MinValue : (DateTime)dr["ostatni_odczyt"];
				DateTime termin;
				// Example, option 0 with godz 08:00: at 09:15 termin is today at 08:00, and a last
				// read from yesterday is earlier, so the register is queued; after the read stamps
				// ostatni_odczyt it is not queued again that day. Interval with co_ile 30 and a
				// last read at 10:00: termin is 10:30.
				try
				{
					// Time text that TimeSpan.Parse rejects throws FormatException, which is
					// caught so only that row is skipped. An interval schedule is also skipped
					// outside its od_godz to do_godz window.
					if ((int)dr["opcja"] == 0)
						termin = teraz.Date + TimeSpan.Parse(dr["godz"].ToString());
					else if (teraz.TimeOfDay < TimeSpan.Parse(dr["od_godz"].ToString()) || teraz.TimeOfDay > TimeSpan.Parse(dr["do_godz"].ToString()))
						continue;
					else
						termin = ostatni == DateTime.MinValue ? teraz : ostatni.AddMinutes((int)dr["co_ile"]);
				}
				catch (FormatException) { continue; }
				int pid = (int)dr["pid_kasy"];
				// A register is queued when its deadline has passed, it has not been read since
				// that deadline, and it is not already waiting. The last check prevents duplicates
				// while a read is still pending.
				if (teraz >= termin && ostatni < termin && !m_kolejkaOdczytow.Contains(pid))
				{
					m_kolejkaOdczytow.Enqueue(pid);
					m_OdczytwTle = true;
				}
			}
		}

		/// <summary>
		/// Takes at most one register per tick. The tick is skipped while another read runs or
		/// m_auto is set, and the queue is left as it is for a later tick.
		/// </summary>
		private void timerRobOdczyt_Tick(object sender, EventArgs e)
		{
			// Odczyt sprzedaży w tle: jedna kasa z kolejki na takt, bez komunikatów (HandleEcr.ReadSales ze stanem)
			if (m_kolejkaOdczytow.Count == 0 || m_trwaOdczyt || m_auto) return;
			// Stopping the timer keeps further ticks from starting another read until this one
			// ends; the finally block restarts it.
			timerRobOdczyt.Stop();
			// The register is removed from the queue before reading, so a failed read is not
			// retried from here; it returns only when the schedule timer finds it due again.
			int pid = m_kolejkaOdczytow.Dequeue();
			HandleEcr hecr = new HandleEcr();
			// ReadSales returns its result in stan. Zero counts as success; any other value is
			// recorded as an error with that code.
			int stan = 0;
			m_trwaOdczyt = true;
			try
			{
				label2.Text = "Odczyt sprzedaży w tle:\n" + hecr.GetNameEcr(pid);
				hecr.ReadSales(pid, ref stan);
				// The timestamp is written even when stan reports an error, so that register waits
				// for its next deadline. Only an exception from ReadSales skips this line and
				// leaves the register due.
				Faktura.Sql("update harmonogram_pozycje set ostatni_odczyt = getdate() where pid_kasy = @p0", pid);
				if (stan != 0)
					m_bledyOdczytow.Add(DateTime.Now.ToString("dd-MM-yyyy HH:mm") + " " + hecr.GetNameEcr(pid) + ": błąd " + stan);
			}
			finally
			{
				// Example: empty queue and one error. The flag stays true, the label reads "Błędy
				// odczytów w tle: 1", and the pane stays visible until button2 clears the list.
				m_trwaOdczyt = false;
				m_OdczytwTle = m_kolejkaOdczytow.Count > 0 || m_bledyOdczytow.Count > 0;
				label2.Text = m_kolejkaOdczytow.Count > 0 ? "Odczyty w tle: " + m_kolejkaOdczytow.Count : "Błędy odczytów w tle: " + m_bledyOdczytow.Count;
				timerRobOdczyt.Start();
			}
			// Runs only after a read that did not throw; after an exception, the method leaves
			// through the finally block.
			RefreshAllOpenTabsKasa();
		}

		private void timerShowHidePanel_Tick(object sender, EventArgs e)
		{
			// Panel połączenia modemowego widoczny, gdy w parametrach jest numer modemu
			if (m_polaczenia == null)
				m_polaczenia = new PolaczeniaKas();
			string nrTel = m_polaczenia.nrTelParametry();
			// "-1" is the value the parameters hold when no modem number is recorded.
			bool modem = nrTel != "-1";
			if (modem)
				labelNrTel.Text = "( z nr " + nrTel + " )";
			bool pokaz = modem || m_OdczytwTle;
			// Collapsed equal to pokaz means the pane is in the wrong state, so only then is it
			// flipped. Leaving the property untouched otherwise avoids rewriting the layout on
			// every tick.
			if (splitContainer2.Panel2Collapsed == pokaz)
				splitContainer2.Panel2Collapsed = !pokaz;
			if (pokaz)
			{
				// Inside the pane, the modem half shows only when a modem number exists, and the
				// reading half only when background work or errors exist. Both halves keep their
				// state while the whole pane is hidden.
				if (splitModemIHarm.Panel1Collapsed == modem)
					splitModemIHarm.Panel1Collapsed = !modem;
				if (splitModemIHarm.Panel2Collapsed == m_OdczytwTle)
					splitModemIHarm.Panel2Collapsed = !m_OdczytwTle;
			}
		}

		private void tmSprawdzarki_Tick(object sender, EventArgs e)
		{
			// Sprawdzarki cen dostają zaległe zmiany towarów i cen bez pytania i komunikatów
			if (m_trwaOdczyt || m_auto) return;
			DataTable dt = DB.GetDTFromDB("select pid, model from kasy");
			if (dt == null) return;
			// The timer is stopped only after a table is obtained, and the finally block restarts
			// it, so sends never overlap.
			tmSprawdzarki.Stop();
			try
			{
				HandleEcr hecr = new HandleEcr();
				foreach (DataRow dr in dt.Rows)
					if (dr["model"].ToString().ToLower() == "sprawdzarka cen" && hecr.IsLogEcr((int)dr["pid"]))
						hecr.SendArticle((int)dr["pid"], true, true, false);
			}
			finally
			{
				tmSprawdzarki.Start();
			}
		}
		#endregion

		#region Plik
		private void komunikacjalStripMenuItem1_Click(object sender, EventArgs e)
		{
		}

		private void toolStripMenuItem4_Click(object sender, EventArgs e)
		{
			// CzyKomunikacja shows the licence message and stops the command when communication is
			// not licensed; the tree is refreshed after Tasks returns.
			if (!CzyKomunikacja()) return;
			HandleEcr hecr = new HandleEcr();
			hecr.Tasks(6);
			RefreshTreeView();
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Only sets m_break; the code that reads it elsewhere decides when to stop.
			m_break = true;
		}

		private void eksportZPlikuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			int pid = 0;
			// pid stays 0 unless the selected node carries a nodeID named "baza"; Txt then gets
			// that node's pid.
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
		/// <summary>
		/// Every View menu item goes through here, so the tree is rebuilt after each view change.
		/// </summary>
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
			// The window closes only when ResetAllDB reports success. Closing then runs the backup
			// dialog in MainForm_FormClosing unless Licencja.restart is set.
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
			// SetBackupPath fills m_back_path, which is passed to SaveSdfDB on the next line, so
			// it must run first.
			SetBackupPath();
			Tools tools = new Tools();
			tools.SaveSdfDB(m_back_path);
		}

		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			Tools tools = new Tools();
			tools.RecoverSdfDB(null);
		}

		// Formularzy filtrów nie ma w repozytorium, a kod ich nie opisuje (README)
		private void definujFiltrToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void filtryToolStripMenuItem_Click(object sender, EventArgs e)
		{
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
			// The dialog is built in code. The OK button's DialogResult closes it, and
			// AcceptButton lets Enter do the same; any other way of closing cancels the export.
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
			// The suggested file name uses the start month in yyyy-MM form.
			sfd.FileName = "JPK_VAT_" + od.Value.ToString("yyyy-MM") + ".xml";
			if (sfd.ShowDialog() != DialogResult.OK)
				return;
			jpk j = new jpk();
			// The dates are passed without their time part; when ZapiszXML returns false, nothing
			// is shown here.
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
			// Outside the full view, the tree switches to the reports view, where the reports are
			// the first root node; in the full view they are the fourth root node.
			if (m_widok != (int)TypeView.ALL_SUBJECT)
			{
				m_widok = (int)TypeView.REPORT_SUBJ;
				RefreshTreeView();
			}
			TreeNode raporty = treeView1.Nodes[m_widok == (int)TypeView.ALL_SUBJECT ? 3 : 0];
			foreach (TreeNode tn in raporty.Nodes)
			{
				// Each child's Tag is cast to nodeID. If no pid matches, the selection is left
				// unchanged and no tab opens.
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
			// The using block disposes the dialog, because a form shown with ShowDialog is not
			// disposed when it closes.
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
			// Only invoices of the two listed kinds can be chosen. FK opens only after OK, with
			// the chosen pid and 0.
			using (ListaFaktur l = new ListaFaktur("Wybierz fakturę do korekty", true, RodzFaktur.faktura, RodzFaktur.fakturaDoParagonu))
				if (l.ShowDialog() == DialogResult.OK)
					using (FK fk = new FK(l.pid, 0))
						fk.ShowDialog();
		}

		/// <summary>
		/// The quantity, price and VAT correction items all open the same dialog through
		/// KorektaFaktury.
		/// </summary>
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
			// Runs each time the menu is clicked, so the items follow the licence state at that
			// moment.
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
			// The list writes the chosen document id as text into wybrany.
			Units lista = new Units(NowePrzychodzace.ListaDokumentow(rodzaj), wybrany, 0);
			lista.Text = "Dokumenty magazynowe";
			lista.Extra1Button.Text = "Nowy";
			lista.Extra1Button.Visible = true;
			lista.ShowDialog();
			NowePrzychodzace p;
			// The "Nowy" button takes priority over a selection. An empty text means the list
			// closed without a choice, so nothing opens; otherwise the text must convert to an
			// integer id.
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
				// lic_expire is shown whenever the label module is not licensed.
				MessageBox.Show(lic_expire, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Opened with Show, not ShowDialog, so the main window stays usable.
			new metki.Form1().Show();
		}

		/// <summary>
		/// Okno ukrytego menu Serwer-SQL: pola tekstowe z opisami i przyciski pod nimi
		/// </summary>
		private Form OknoSerwera(string tytul, int gora, string[] pola, params Button[] przyciski)
		{
			Form f = new Form();
			f.Text = tytul;
			f.FormBorderStyle = FormBorderStyle.FixedDialog;
			f.StartPosition = FormStartPosition.CenterParent;
			f.MinimizeBox = f.MaximizeBox = false;
			// The height grows by 30 pixels per field. Example: gora 12 and three fields give 12 +
			// 90 + 40 = 142.
			f.ClientSize = new Size(360, gora + 30 * pola.Length + 40);
			for (int i = 0; i < pola.Length; i++)
			{
				f.Controls.Add(new Label { Text = pola[i], Location = new Point(12, gora + 3 + 30 * i), AutoSize = true });
				// Each TextBox is named with its label text, so callers find it through
				// Controls[label]. Fields whose label contains "asło" hide their input.
				f.Controls.Add(new TextBox { Name = pola[i], Location = new Point(140, gora + 30 * i), Size = new Size(208, 20), PasswordChar = pola[i].Contains("asło") ? '*' : '\0' });
			}
			for (int i = 0; i < przyciski.Length; i++)
			{
				// Buttons sit in a row, 114 pixels apart, below the last field; callers attach
				// their own handlers or DialogResult.
				przyciski[i].Location = new Point(12 + 114 * i, gora + 30 * pola.Length + 8);
				przyciski[i].Size = new Size(108, 23);
				f.Controls.Add(przyciski[i]);
			}
			return f;
		}

		private void kontaUrzytkownikówToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Loginy serwera SQL bazy MiniMag (DBSQL): konto SQL lub Windows z prawami odczytu i zapisu, usunięcie konta
			DataGridView dg = new DataGridView();
			dg.Location = new Point(12, 12);
			dg.Size = new Size(336, 150);
			dg.ReadOnly = true;
			dg.AllowUserToAddRows = false;
			dg.DataSource = DBSQL.ListAllUsers();
			Button sql = new Button { Text = "Konto SQL" }, win = new Button { Text = "Konto Windows" }, usun = new Button { Text = "Usuń konto" };
			// gora 172 leaves room for the 150-pixel grid placed at 12.
			Form f = OknoSerwera("Konta użytkowników", 172, new[] { "Login:", "Hasło:", "Domena:" }, sql, win, usun);
			f.Controls.Add(dg);
			f.Controls["Domena:"].Text = DBSQL.userDomain;
			// One handler serves all three buttons and chooses the action by comparing the sender.
			// The dialog stays open after each action, and the grid is reloaded from the server.
			EventHandler wynik = delegate (object s, EventArgs a)
			{
				string login = f.Controls["Login:"].Text.Trim(), domena = f.Controls["Domena:"].Text.Trim();
				bool ok;
				if (s == sql)
					ok = DBSQL.AddSQLUser(login, f.Controls["Hasło:"].Text);
				else if (s == win)
					ok = DBSQL.AddWindowsUser(domena, login);
				else if (DBSQL.IsWindowsAccount(domena + "\\" + login))
					ok = DBSQL.DeleteWindowsUser(domena, login);
				else
					ok = DBSQL.DeleteSQLUser(login);
				MessageBox.Show(ok ? "Operacja wykonana." : "Operacja nie powiodła się.", Resources.Title, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
				dg.DataSource = DBSQL.ListAllUsers();
			};
			sql.Click += wynik;
			win.Click += wynik;
			usun.Click += wynik;
			f.ShowDialog();
		}

		private void zToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Zmiana hasła loginu, którym program łączy się z serwerem SQL
			Button ok = new Button { Text = "Zmień", DialogResult = DialogResult.OK };
			Form f = OknoSerwera("Zmiana hasła", 12, new[] { "Stare hasło:", "Nowe hasło:", "Powtórz hasło:" }, ok);
			f.AcceptButton = ok;
			if (f.ShowDialog() != DialogResult.OK)
				return;
			// The passwords are compared only after the dialog has closed, so a mismatch ends the
			// command. The change applies to the login returned by WhoAmI.
			if (f.Controls["Nowe hasło:"].Text != f.Controls["Powtórz hasło:"].Text)
				MessageBox.Show("Nowe hasło i jego powtórzenie są różne.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else if (DBSQL.ChangeUserPassword(DBSQL.WhoAmI(), f.Controls["Nowe hasło:"].Text, f.Controls["Stare hasło:"].Text))
				MessageBox.Show("Hasło zmienione.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show("Nie udało się zmienić hasła.", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region Komunikacja
		/// <summary>
		/// Communication commands call this first; without the P_KOMUNIKACJA permission it shows
		/// lic_expire and returns false.
		/// </summary>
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
					// Registers are taken in nr_kasy order, and sales are read only where
					// zdefiniowanePolaczenie returns true. The tree is refreshed even when no
					// register qualified.
					if (pol.zdefiniowanePolaczenie((int)dr["pid"]))
						hecr.ReadSales((int)dr["pid"], true);
				}
			}
			RefreshTreeView();
		}

		private void autodetekcjaToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Reuses the other item's handler, so both entries run the same licence check and
			// task.
			toolStripMenuItem4_Click(sender, e);
		}

		private void stanOstatniegoOdczytuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Dla każdej kasy data ostatniego odczytu sprzedaży i ostatni wpis dziennika kas (Ecr.write2Log)
			DataTable dt = DB.GetDTFromDB("select pid, nazwa, nr_kasy, data_ost_rej_sprz from kasy order by nr_kasy");
			// A missing log file gives an empty array, so each register then shows only its read
			// date.
			string[] dziennik = File.Exists("log_kasy.txt") ? File.ReadAllLines("log_kasy.txt", System.Text.Encoding.GetEncoding(1250)) : new string[0];
			string stan = "";
			foreach (DataRow dr in dt.Rows)
			{
				stan += new HandleEcr().GetNameEcr(dr) + ": " + (dr["data_ost_rej_sprz"] == DBNull.Value ? "brak odczytu" : dr["data_ost_rej_sprz"].ToString());
				// Reads the log from the end to find the newest line whose second tab-separated
				// field equals the register's pid; lines with fewer than three fields are ignored.
				// Example: "time\t5\ttext" adds that time and text under register 5.
				for (int i = dziennik.Length - 1; i >= 0; i--)
				{
					string[] pola = dziennik[i].Split('\t');
					if (pola.Length > 2 && pola[1] == dr["pid"].ToString())
					{
						stan += "\n    " + pola[0] + " " + pola[2];
						break;
					}
				}
				stan += "\n";
			}
			// stan stays empty only when the table has no rows.
			MessageBox.Show(stan == "" ? "Nie ma żadnej kasy." : stan, Resources.Title + " - stan ostatniego odczytu", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void aktualizacjaBazyzmienionenoweToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!CzyKomunikacja()) return;
			HandleEcr hecr = new HandleEcr();
			// Unlike toolStripMenuItem4_Click, this also refreshes the open register tabs.
			hecr.Tasks(5);
			RefreshTreeView();
			RefreshAllOpenTabsKasa();
		}

		private void harmonogramToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja: lista harmonogramów odczytów sprzedaży w tle
			string kolumny = "nazwa,opcja,pon,wt,sr,czw,pt,so,nd,godz,od_godz,do_godz,co_ile,aktywny";
			// Units gets the query, the table name and the column list. These column names are
			// also read by name in timerListaOdczytow_Tick.
			Units units = new Units("select " + kolumny + " from harmonogramy order by nazwa", "harmonogramy", kolumny, 0);
			units.Show();
		}

		/// <summary>
		/// Kasa zaznaczona w drzewie (pid); 0 - zaznaczony węzeł nie jest kasą, -1 - nie ma żadnej kasy
		/// </summary>
		public int WybranaKasa()
		{
			// A null result from the pid query is taken to mean there are no registers at all.
			if (DB.GetValueSQL("select pid from kasy") == null) return -1;
			if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag is nodeID && ((nodeID)treeView1.SelectedNode.Tag).nazwa == "kasa")
				return ((nodeID)treeView1.SelectedNode.Tag).pid;
			return 0;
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
			// Plik pomocy nie należy do repozytorium (README)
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
			// Resets the current directory before setLicencja, because the file dialog may have
			// changed it.
			Directory.SetCurrentDirectory(m_curent_directory);
			if (m_licencja.setLicencja(openFileDialog1.FileName))
			{
				// After success, a new Licencje replaces the old object, module permissions are
				// applied again, and the title shows the new licence name.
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
			// Serwera aktualizacji kod nie opisuje (README)
		}

		// Opisy zmiany stawek VAT w kasach nie należą do repozytorium (README)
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
			// Ukryta pozycja "Pobierz ustawienia programu": kod nie mówi, skąd (README)
		}

		private void addUnitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Ukryta pozycja testowa "lic" (README)
		}
		#endregion
	}
}
