// A stand-in for the Crystal Reports engine, which is not available; it keeps the data and
// parameters and writes them as text.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    // Shows the text of the report in a read-only box.
    public class CrystalReportViewer : Control
    {
        private readonly TextBox tekst = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
        private object zrodlo;

        public CrystalReportViewer()
        {
            Controls.Add(tekst);
        }

        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get { return tekst.BorderStyle; } set { tekst.BorderStyle = value; } }
        public ParameterFields ParameterFieldInfo { get; set; }
        /// <summary>
        /// These Show...Button flags are only stored, because this stub has no toolbar, unlike the
        /// Crystal Reports viewer, which shows or hides those buttons.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowPageNavigateButtons { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool ShowZoomButton { get; set; }

        public object ReportSource
        {
            get { return zrodlo; }
            set { zrodlo = value; Refresh(); }
        }

        public override void Refresh()
        {
            ReportDocument raport = Raport();
            tekst.Text = raport == null ? "" : raport.Tekst().Replace("\r", "").Replace("\n", "\r\n");
            base.Refresh();
        }

        // The parameter values given to the viewer are handed to the report.
        private ReportDocument Raport()
        {
            ReportDocument raport = zrodlo as ReportDocument;
            if (raport != null && ParameterFieldInfo != null)
                foreach (ParameterField p in ParameterFieldInfo)
                    if (p.CurrentValues.Count > 0) raport.SetParameterValue(p.ParameterFieldName, p.CurrentValues[0].Value);
            return raport;
        }

        // Prints the text of the report on the default printer; without a printer nothing is printed.
        public void PrintReport()
        {
            ReportDocument raport = Raport();
            PrintDocument druk = new PrintDocument();
            // The stub prints at once with no print dialog, unlike the Crystal Reports viewer,
            // whose PrintReport asks first.
            if (raport == null || !druk.PrinterSettings.IsValid) return;
            Queue<string> linie = new Queue<string>(raport.Tekst().Replace("\r", "").Replace("\t", "   ").Split('\n'));
            druk.PrintPage += (s, e) =>
            {
                using (Font czcionka = new Font(FontFamily.GenericMonospace, 8))
                {
                    float y = e.MarginBounds.Top, h = czcionka.GetHeight(e.Graphics);
                    for (; linie.Count > 0 && y + h <= e.MarginBounds.Bottom; y += h)
                        e.Graphics.DrawString(linie.Dequeue(), czcionka, Brushes.Black, e.MarginBounds.Left, y);
                }
                e.HasMorePages = linie.Count > 0;
            };
            druk.Print();
        }

        public void ExportReport()
        {
            ReportDocument raport = Raport();
            if (raport == null) return;
            // Only PDF is offered, unlike the Crystal Reports export dialog, which lists several
            // formats.
            using (SaveFileDialog sfd = new SaveFileDialog { Filter = "Adobe Acrobat (*.pdf)|*.pdf" })
                if (sfd.ShowDialog() == DialogResult.OK) raport.ExportToDisk(ExportFormatType.PortableDocFormat, sfd.FileName);
        }
    }
}
