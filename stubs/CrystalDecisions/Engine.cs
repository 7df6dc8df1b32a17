// A stand-in for the Crystal Reports engine, which is not available; it keeps the data and
// parameters and writes them as text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private DataSet dane;

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        // The parameter values set on the report are kept here, in the order they were first set.
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public void SetDataSource(DataSet dataSet)
        {
            dane = dataSet;
        }

        public void SetParameterValue(string nazwa, object wartosc)
        {
            ParameterField pole = DataDefinition.ParameterFields.Find(p => p.ParameterFieldName == nazwa);
            if (pole == null)
                DataDefinition.ParameterFields.Add(pole = new ParameterField { ParameterFieldName = nazwa });
            pole.CurrentValues.Clear();
            pole.CurrentValues.Add(new ParameterDiscreteValue { Value = wartosc });
        }

        // The layout (.rpt) is missing: the report is the parameters as name=value, then the rows
        // of every filled table of the data source, tab-separated, under the column names.
        internal string Tekst()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ParameterField p in DataDefinition.ParameterFields)
                sb.Append(p.ParameterFieldName).Append('=').AppendLine(string.Join(", ", p.CurrentValues.Select(w => Convert.ToString(w.Value))));
            if (dane != null)
                foreach (DataTable t in dane.Tables)
                {
                    if (t.Rows.Count == 0) continue;
                    sb.AppendLine().AppendLine(t.TableName);
                    sb.AppendLine(string.Join("\t", t.Columns.Cast<DataColumn>().Select(k => k.ColumnName)));
                    foreach (DataRow r in t.Rows)
                        sb.AppendLine(string.Join("\t", r.ItemArray.Select(w => Convert.ToString(w))));
                }
            return sb.ToString();
        }

        // Writes the text of the report as a PDF: Courier, A4 landscape, 55 lines a page.
        public void ExportToDisk(ExportFormatType format, string plik)
        {
            string[] linie = Tekst().Replace("\r", "").TrimEnd('\n').Split('\n');
            int stron = Math.Max(1, (linie.Length + 54) / 55);
            List<string> obiekty = new List<string>();
            obiekty.Add("<< /Type /Catalog /Pages 2 0 R >>");
            obiekty.Add("<< /Type /Pages /Count " + stron + " /Kids [" + string.Join(" ", Enumerable.Range(0, stron).Select(s => (4 + 2 * s) + " 0 R")) + "] >>");
            obiekty.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int s = 0; s < stron; s++)
            {
                StringBuilder tresc = new StringBuilder("BT /F1 8 Tf 10 TL 30 565 Td\n");
                foreach (string l in linie.Skip(s * 55).Take(55))
                    tresc.Append('(').Append(DoPdf(l)).Append(") Tj T*\n");
                tresc.Append("ET");
                obiekty.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * s) + " 0 R >>");
                obiekty.Add("<< /Length " + tresc.Length + " >>\nstream\n" + tresc + "\nendstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> pozycje = new List<int>();
            for (int i = 0; i < obiekty.Count; i++)
            {
                pozycje.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(obiekty[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(obiekty.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int p in pozycje)
                pdf.Append(p.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(obiekty.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(plik, pdf.ToString(), Encoding.ASCII);
        }

        // The built-in PDF font has no Polish letters: they lose their marks, other non-ASCII becomes '?'.
        private static string DoPdf(string linia)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in linia.Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\');
                sb.Append(c == '\t' ? "   " : (c < ' ' || c > '~') ? "?" : c.ToString());
            }
            return sb.ToString();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class DataDefinition
    {
        public ParameterFields ParameterFields { get; } = new ParameterFields();
    }

    // Without the layout the sections are not known: a section is made when first asked for.
    public class Sections
    {
        private readonly List<Section> lista = new List<Section>();

        public Section this[int i]
        {
            get
            {
                while (lista.Count <= i) lista.Add(new Section());
                return lista[i];
            }
        }
    }

    public class Section
    {
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    // Any object name is accepted; its format is kept, the text output does not use it.
    public class ReportObjects
    {
        private readonly Dictionary<string, ReportObject> obiekty = new Dictionary<string, ReportObject>();

        public ReportObject this[string nazwa]
        {
            get
            {
                ReportObject o;
                if (!obiekty.TryGetValue(nazwa, out o)) obiekty[nazwa] = o = new ReportObject();
                return o;
            }
        }
    }

    public class ReportObject
    {
        public ObjectFormat ObjectFormat { get; } = new ObjectFormat();
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }
}
