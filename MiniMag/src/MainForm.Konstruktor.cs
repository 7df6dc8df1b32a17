using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Microsoft.Win32;

namespace MiniMag
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Identyfikator węzła drzewa i zakładki: pid obiektu i rodzaj (nazwa) węzła
		/// </summary>
		public struct nodeID
		{
			public int pid;
			public string nazwa;
		}

		/// <summary>
		/// Widoki drzewa w kolejności menu Widok
		/// </summary>
		public enum TypeView
		{
			ALL_SUBJECT = 0,
			AUTO_DETECT_SUBJ = 1,
			DB_SUBJ = 2,
			KASA_SUBJ = 3,
			REPORT_SUBJ = 4
		}

		public static MainForm MForm;
		public static string m_basePath;
		public static string m_pathINTE;
		public string lic_expire;
		public int m_widok;
		public bool m_sem_tab;
		public bool m_sem_tab2;
		public bool m_clicknode;
		public List<string> m_comList;
		public List<int> m_prList;
		public int m_faktura_typ;
		public string m_prefix;
		public string m_Korekta_prefix;
		public string m_RU_prefix;
		public string m_Proform_prefix;
		public string m_sposob_platnosci;
		public string m_Niedozwolone_znaki;
		public string m_pz_sumy;
		public string m_druk_kodkreskowy;
		public string m_enter_magtowary;
		public string m_miasto;
		public string m_kod;
		public string m_adres;
		public string m_vat;
		public string m_vat1;
		public string m_vat2;
		public string m_vat3;
		public string m_vat4;
		public string m_vat5;
		public string m_vat6;
		public string m_dni;
		public string m_rach;
		public string m_bank;
		public string m_haslo;
		public string m_back_path;
		public bool m_auto;
		public bool m_break;
		public bool m_config;
		public bool m_OdczytwTle;
		public bool m_trwaOdczyt;
		public string m_stopInte = "";

		public MainForm()
		{
			InitializeComponent();
			MForm = this;
			// Zegary ruszają w MainForm_Load, po sprawdzeniu licencji (okno licencji ma własną pętlę komunikatów)
			timer1.Enabled = timerINTE.Enabled = timerShowHidePanel.Enabled = tmSprawdzarki.Enabled = false;
			m_curent_directory = Directory.GetCurrentDirectory();
			m_basePath = basePath();

			// Połączenie z bazą; bez niego Program.Main nie uruchamia okna
			DB = new DB(true);
			if (DBSQL.ConnectionToDB == null)
				return;
			ConverDB convertDB = new ConverDB();
			if (!convertDB.ConverOldToNew())
			{
				MakeExit = true;
				return;
			}

			// Preferencje z tej bazy (także bity kas m_bit9..m_bit81 i m_config)
			Preferencje.WczytajOpcje();

			// Licencja
			Licencje.UpgradeReg();
			Licencje.PrzepiszLicZrejestruDoBazy();
			m_licencja = new Licencje();
			m_licencja.setModulPermissions();
			lic_expire = "Licencja programu nie obejmuje tej funkcji lub upłynął jej termin ważności.\nZarejestruj program (Pomoc - Rejestracja).";
			this.Text = m_licencja.getLicFullName();

			setFaktura();
			// Katalog importu INTE (pliki MM_*.txt i MZ_*.txt) z parametru pathINTE
			m_pathINTE = Convert.ToString(DB.GetValueSQL("select wartosc from parametry where nazwa = 'pathINTE'"));
			SetHaslo();
			SetBackupPath();
			SetCOMandPr();

			m_sem_tab = true;
			m_sem_tab2 = true;
			m_widok = (int)TypeView.ALL_SUBJECT;
			nodeID start;
			start.pid = 0;
			start.nazwa = "aktualnosci";
			tabPage1.Tag = start;
			tabControl1.ContextMenuStrip = contextTabControl;
			RefreshTreeView();
			statusL1.Text = "miniMAG wersja " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			StronaStartowa(false);

			// Okno licencji po zbudowaniu drzewa; bez licencji program się kończy
			licencjeRoczne lr = new licencjeRoczne();
			licencjeRoczne.Licencja lic = lr.JakaLicencja(Preferencje.Licencja.ak);
			if (!lr.CzyLicencjaRoczna()
				|| (lic.jakiKlucz == licencjeRoczne.JakiKlucz.Pelny && lic.ile <= 14)
				|| (lic.jakiKlucz == licencjeRoczne.JakiKlucz.Serwisowy && lic.ile <= 60))
			{
				Licencja l = new Licencja();
				l.ShowDialog();
				if (l.zamknijProgram)
				{
					MakeExit = true;
					return;
				}
			}

			SerTerm = new ServerTerminal(statusStrip1);
			toolStripMenuItem3.Enabled = SerTerm.IsServerTerm();
		}

		/// <summary>
		/// Ścieżka pliku minimag.sdf (ta sama reguła co w module etykiet): plik z katalogu roboczego
		/// przenoszony jest do katalogu danych programu, a basePath.ini obok programu ma pierwszeństwo
		/// </summary>
		private static string basePath()
		{
			string filename = "minimag.sdf";
			try
			{
				RegistryKey regM = Registry.CurrentUser.CreateSubKey("Environment\\mg248h");
				string reg = (string)regM.GetValue("mg248h");
				if (reg != null && reg.ToLower().Contains("Jan Przykladowy".ToLower()))
				{
					return filename;
				}
			}
			catch { }

			string sqcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Telnelix_Soft", "MiniMAG");
			RegistryKey regKey = null;
			string reg2 = null;
			try
			{
				regKey = Registry.LocalMachine.CreateSubKey("Software\\Telnelix Soft\\MiniMAG\\Settings");
				reg2 = (string)regKey.GetValue("Baza");
			}
			catch { }

			// "Baza" = "0" wybiera katalog użytkownika zamiast wspólnego
			if (reg2 == "0")
				sqcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Telnelix_Soft", "MiniMAG");

			string sqcePath2 = Path.Combine(sqcePath, filename);
			try
			{
				if (File.Exists(filename))
				{
					if (!Directory.Exists(sqcePath)) { Directory.CreateDirectory(sqcePath); }
					if (!File.Exists(sqcePath2))
					{
						File.Copy(filename, sqcePath2);
						if (File.Exists(sqcePath2))
						{
							File.Delete(filename);
							if (reg2 == null && regKey != null) { regKey.SetValue("Baza", "1"); }
						}
					}
				}
			}
			catch { }

			if (File.Exists(sqcePath2))
			{
				filename = sqcePath2;
			}
			// Pierwsza linia basePath.ini obok programu jest ścieżką bazy
			string appPath = Path.Combine(Application.StartupPath, "basePath.ini");
			if (File.Exists(appPath))
			{
				StreamReader sr = new StreamReader(appPath);
				filename = sr.ReadLine();
				sr.Close();
			}

			return filename;
		}

		/// <summary>
		/// Czy są dane sprzedaży dla sklepu, kasy lub bazy towarowej (wtedy węzeł dostaje gałąź raportów)
		/// </summary>
		public bool HaveReference(int pid, string nazwa)
		{
			string sql;
			switch (nazwa)
			{
				case "sklep":
					sql = "select count(*) from sprzedaz inner join kasy on sprzedaz.pid_kasy = kasy.pid where kasy.pid_sklepu = @pid";
					break;
				case "kasa":
					sql = "select count(*) from sprzedaz where pid_kasy = @pid";
					break;
				case "baza":
					sql = "select count(*) from sprzedaz inner join kasy on sprzedaz.pid_kasy = kasy.pid where kasy.pid_bazy = @pid";
					break;
				default:
					return false;
			}
			try
			{
				SqlCeCommand cmd = new SqlCeCommand(sql, (SqlCeConnection)DBSQL.ConnectionToDB);
				cmd.Parameters.AddWithValue("@pid", pid);
				if (cmd.Connection.State == System.Data.ConnectionState.Closed)
					cmd.Connection.Open();
				return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Zaznaczenie w drzewie węzła o danym rodzaju i pid
		/// </summary>
		public void selectTreeNode(string nazwa, int pid)
		{
			nodeID nd;
			nd.nazwa = nazwa;
			nd.pid = pid;
			try
			{
				foreach (TreeNode tn in treeView1.Nodes)
				{
					if (FindRecursiveTag(tn, nd))
						return;
				}
			}
			catch { }
		}

		/// <summary>
		/// Strona startowa Strona1.html z katalogu programu w zakładce Aktualności.
		/// Zamknięcie zakładki wyłącza ją na starcie (tabControl1_SelectedIndexChanged).
		/// </summary>
		private void StronaStartowa(bool zMenu)
		{
			string plik = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Strona1.html");
			bool pokaz = File.Exists(plik);
			if (pokaz && !zMenu)
			{
				try { pokaz = !File.ReadAllText(plik).Contains("//Otwieranie na start = false;"); }
				catch { }
			}
			if (!pokaz)
			{
				if (tabControl1.TabPages.Contains(tabPage1))
					tabControl1.TabPages.Remove(tabPage1);
				return;
			}
			if (!tabControl1.TabPages.Contains(tabPage1))
				tabControl1.TabPages.Insert(0, tabPage1);
			tabControl1.SelectedTab = tabPage1;
			webBrowser1.Navigate(new Uri(plik));
		}
	}
}
