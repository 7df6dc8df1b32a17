// Zastępnik programu MS Excel (automatyzacja przez interop) dla MiniMaga uruchamianego bez Excela.
// Trzyma wartości komórek ustawione przez kod i zapisuje je w SaveAs jako tekst rozdzielany
// tabulatorami (Windows-1250); Workbooks.Open wczytuje taki plik z powrotem, a przy Visible = true
// pokazuje arkusz w prostym oknie. Tylko elementy wywoływane przez EksportRaport.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal }
    public enum XlSaveAsAccessMode { xlExclusive }
    public enum XlPlatform { xlWindows }

    public class Application
    {
        private Workbooks workbooks;

        public Application()
        {
            workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public bool Visible { get; set; }

        public void Quit()
        {
            workbooks.lista.Clear();
        }
    }

    [ProgId("Excel.Application")]
    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal Application app;
        internal List<Workbook> lista = new List<Workbook>();

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public Workbook Add(object Template)
        {
            // The Template argument is ignored, and a new workbook always has one empty sheet,
            // unlike Excel, where the argument shapes the new workbook.
            Workbook wb = new Workbook();
            lista.Add(wb);
            return wb;
        }

        /// <summary>
        /// Wczytuje plik tekstowy (separator z argumentu Delimiter, domyślnie tabulator) do
        /// pierwszego arkusza.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru)
        {
            // Only Filename and Delimiter are used: the file is always read as delimited
            // Windows-1250 text and every field is kept as a string, whereas Excel opens workbook
            // formats and converts numbers and dates.
            string sep = Delimiter as string;
            if (string.IsNullOrEmpty(sep))
                sep = "\t";

            Workbook wb = new Workbook();
            Worksheet ws = wb.arkusz;
            string[] linie = File.ReadAllLines(Filename, Encoding.GetEncoding("Windows-1250"));
            for (int w = 0; w < linie.Length; w++)
            {
                string[] pola = linie[w].Split(new string[] { sep }, StringSplitOptions.None);
                for (int k = 0; k < pola.Length; k++)
                    ws.Ustaw(w + 1, k + 1, pola[k]);
            }
            lista.Add(wb);

            if (app.Visible)
                wb.Pokaz(Path.GetFileName(Filename));
            return wb;
        }
    }

    public class Workbook
    {
        internal Worksheet arkusz = new Worksheet();
        private Sheets sheets;

        public Workbook()
        {
            sheets = new Sheets(arkusz);
        }

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            // FileFormat and the other options are ignored, so the sheet is always written as
            // tab-separated Windows-1250 text, while Excel with xlWorkbookNormal writes a binary
            // workbook.
            using (StreamWriter sw = new StreamWriter(Filename.ToString(), false, Encoding.GetEncoding("Windows-1250")))
            {
                for (int w = 1; w <= arkusz.maxWiersz; w++)
                {
                    StringBuilder linia = new StringBuilder();
                    for (int k = 1; k <= arkusz.maxKolumna; k++)
                    {
                        if (k > 1)
                            linia.Append('\t');
                        linia.Append(arkusz.Tekst(w, k));
                    }
                    sw.WriteLine(linia.ToString());
                }
            }
        }

        /// <summary>
        /// This does nothing: SaveChanges is ignored and the workbook stays in the Workbooks list,
        /// unlike Excel, which closes it and saves it when asked.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }

        // okno z zawartością arkusza (Visible = true)
        internal void Pokaz(string tytul)
        {
            DataGridView dg = new DataGridView();
            dg.Dock = DockStyle.Fill;
            dg.ReadOnly = true;
            dg.AllowUserToAddRows = false;
            dg.ColumnCount = Math.Max(arkusz.maxKolumna, 1);
            for (int k = 1; k <= arkusz.maxKolumna; k++)
                dg.Columns[k - 1].HeaderText = Worksheet.NazwaKolumny(k);
            for (int w = 1; w <= arkusz.maxWiersz; w++)
            {
                object[] wiersz = new object[arkusz.maxKolumna];
                for (int k = 1; k <= arkusz.maxKolumna; k++)
                    wiersz[k - 1] = arkusz.Tekst(w, k);
                dg.Rows.Add(wiersz);
            }
            Form f = new Form();
            f.Text = tytul;
            f.Size = new System.Drawing.Size(700, 450);
            f.Controls.Add(dg);
            f.Show();
        }
    }

    public class Sheets
    {
        private Worksheet arkusz;

        internal Sheets(Worksheet arkusz)
        {
            this.arkusz = arkusz;
        }

        // skoroszyt ma jeden arkusz, numer 1
        public object get_Item(object Index)
        {
            if (Convert.ToInt32(Index) != 1)
                throw new ArgumentOutOfRangeException("Index");
            return arkusz;
        }
    }

    public class Worksheet
    {
        private Dictionary<long, object> komorki = new Dictionary<long, object>();
        internal Dictionary<int, object> formatKolumn = new Dictionary<int, object>();
        internal int maxWiersz;
        internal int maxKolumna;

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        public Range Columns
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>
        /// Zakres z adresu "A2", "E:E" albo "A2" + "AD31".
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string a1 = Cell1.ToString();
            string a2 = (Cell2 is string) ? (string)Cell2 : null;
            if (a2 == null && a1.Contains(":"))
            {
                a2 = a1.Substring(a1.IndexOf(':') + 1);
                a1 = a1.Substring(0, a1.IndexOf(':'));
            }
            int w1, k1, w2, k2;
            Adres(a1, out w1, out k1, 1);
            if (a2 == null)
            {
                w2 = w1;
                k2 = k1;
            }
            else
                Adres(a2, out w2, out k2, int.MaxValue);
            return new Range(this, w1, k1, w2, k2);
        }

        // "AD31" -> kolumna 30, wiersz 31; bez numeru wiersza (cała kolumna) wiersz = brakWiersza
        private static void Adres(string a, out int wiersz, out int kolumna, int brakWiersza)
        {
            a = a.Trim().Replace("$", "").ToUpper();
            kolumna = 0;
            int i = 0;
            for (; i < a.Length && char.IsLetter(a[i]); i++)
                kolumna = kolumna * 26 + (a[i] - 'A' + 1);
            if (kolumna == 0)
                throw new ArgumentException("Błędny adres zakresu: " + a);
            wiersz = i < a.Length ? int.Parse(a.Substring(i)) : brakWiersza;
        }

        internal static string NazwaKolumny(int k)
        {
            string s = "";
            for (; k > 0; k = (k - 1) / 26)
                s = (char)('A' + (k - 1) % 26) + s;
            return s;
        }

        internal void Ustaw(int w, int k, object wartosc)
        {
            long klucz = ((long)w << 32) | (uint)k;
            if (wartosc == null)
            {
                komorki.Remove(klucz);
                return;
            }
            komorki[klucz] = wartosc;
            if (w > maxWiersz) maxWiersz = w;
            if (k > maxKolumna) maxKolumna = k;
        }

        internal object Daj(int w, int k)
        {
            object o;
            komorki.TryGetValue(((long)w << 32) | (uint)k, out o);
            return o;
        }

        // tekst komórki do pliku; daty w formacie kolumny (np. "yyyy-mm-dd")
        internal string Tekst(int w, int k)
        {
            object o = Daj(w, k);
            if (o == null)
                return "";
            object f;
            if (o is DateTime && formatKolumn.TryGetValue(k, out f) && f != null && f.ToString() != "@")
                return ((DateTime)o).ToString(f.ToString().Replace('m', 'M'));
            return o.ToString().Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
        }
    }

    public class Range
    {
        private Worksheet ws;
        private int w1, k1, w2, k2;

        internal Range(Worksheet ws, int w1, int k1, int w2, int k2)
        {
            this.ws = ws;
            this.w1 = w1;
            this.k1 = k1;
            this.w2 = w2;
            this.k2 = k2;
        }

        // Cells[wiersz, kolumna] = wartość
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int w = w1 + Convert.ToInt32(RowIndex) - 1, k = k1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(ws, w, k, w, k);
            }
            set
            {
                ws.Ustaw(w1 + Convert.ToInt32(RowIndex) - 1, k1 + Convert.ToInt32(ColumnIndex) - 1, value);
            }
        }

        /// <summary>
        /// Tablica object[,] wypełnia zakres od lewego górnego rogu (to, co poza zakresem, jest
        /// pomijane); pojedyncza wartość trafia do komórki zakresu.
        /// </summary>
        public object Value2
        {
            // Reading gives only the top-left cell, unlike Excel, which returns a two-dimensional
            // array for a range of several cells.
            get { return ws.Daj(w1, k1); }
            set
            {
                object[,] tab = value as object[,];
                if (tab == null)
                {
                    ws.Ustaw(w1, k1, value);
                    return;
                }
                int b0 = tab.GetLowerBound(0), b1 = tab.GetLowerBound(1);
                for (int i = 0; i < tab.GetLength(0) && w1 + i <= w2; i++)
                    for (int j = 0; j < tab.GetLength(1) && k1 + j <= k2; j++)
                        ws.Ustaw(w1 + i, k1 + j, tab[b0 + i, b1 + j]);
            }
        }

        // format liczbowy zapamiętywany dla kolumn zakresu
        public object NumberFormat
        {
            get
            {
                object f;
                ws.formatKolumn.TryGetValue(k1, out f);
                return f;
            }
            set
            {
                for (int k = k1; k <= k2 && k <= k1 + 16384; k++)
                    ws.formatKolumn[k] = value;
            }
        }

        // plik tekstowy nie ma szerokości kolumn
        public object AutoFit()
        {
            // Column widths are not kept, so nothing is fitted, whereas Excel resizes the columns
            // to their contents.
            return true;
        }
    }
}
