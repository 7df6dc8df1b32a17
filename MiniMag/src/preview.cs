/*
 * Wraps a Crystal Reports viewer so a caller can collect discrete parameter values, attach a
 * report and show it in a modal, maximized window. Callers add parameters with AddParamField and
 * set the report with SetReportSource before calling Show, because Show hands the collected
 * parameters to the viewer and then blocks until the window closes.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Xml.Serialization;
using System.Data.SqlServerCe;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data.Common;

namespace MiniMag
{
    public class preview
    {
        private CrystalReportViewer crystalReportViewer1 = new CrystalReportViewer();
        /// <summary>
        /// Collects parameters across AddParamField calls; nothing here removes entries, so they
        /// stay for later Show calls.
        /// </summary>
        private ParameterFields paramFields = new ParameterFields();

        public preview()
        {
            // The viewer stays hidden until Show configures it.
            crystalReportViewer1.Visible = false;
        }

        public void Show(string tytul)
        {
            // Parameters are assigned before the dialog opens so the report renders with them.
            crystalReportViewer1.ParameterFieldInfo = paramFields;
            crystalReportViewer1.ActiveViewIndex = 0;
            crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            crystalReportViewer1.Dock = DockStyle.Fill;
            crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.Size = new System.Drawing.Size(763, 493);
            crystalReportViewer1.TabIndex = 0;
            crystalReportViewer1.Visible = true;
            crystalReportViewer1.Refresh();
            // Dock.Fill makes the viewer fill the maximized form, so the 763x493 size only applies
            // before maximizing.
            System.Windows.Forms.Form oknop = new System.Windows.Forms.Form{AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F), AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font, ClientSize = new System.Drawing.Size(763, 493), Controls = { crystalReportViewer1 }, Text = tytul, WindowState = FormWindowState.Maximized, Icon = Properties.Resources.valnolia};
            oknop.ShowDialog();
        }

        public void AddParamField(string name, string key)
        {
            ParameterField paramField = new ParameterField();
            paramField.ParameterFieldName = name;
            ParameterDiscreteValue discreteValue = new ParameterDiscreteValue();
            discreteValue.Value = key;
            // Each parameter carries one discrete value, passed as a string.
            paramField.CurrentValues.Add(discreteValue);
            this.paramFields.Add(paramField);
            
        }

        public void SetReportSource(ReportClass reportSource)
        {
            crystalReportViewer1.ReportSource = reportSource;
        }
    }
}
