/*
 * Wraps an embedded Crystal Reports definition as a typed report class, so callers get the report
 * by constructing this class rather than loading a file. The resource name properties tell the
 * ReportClass base which embedded .rpt to load. Every other property is a positional shortcut into
 * the loaded definition: sections into ReportDefinition.Sections and parameters into
 * DataDefinition.ParameterFields. Because these indexes are fixed numbers, the property names stay
 * correct only while the .rpt keeps its sections and parameter fields in the same order;
 * reordering them in the designer silently shifts which field each property returns.
 */
namespace MiniMag.Crystal {
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    
    /// <summary>
    /// Adds no state of its own; loading, data binding and rendering come from ReportClass, and
    /// this class only fixes which resource is used and names its parts.
    /// </summary>
    public class AlkoholeReport : ReportClass {
        
        /// <summary>
        /// Empty on purpose; the report resource is resolved through the overridden name properties
        /// below, not here.
        /// </summary>
        public AlkoholeReport() {
        }
        
        /// <summary>
        /// Short file name of the embedded report; the setter discards any value, so callers cannot
        /// redirect which report this class loads.
        /// </summary>
        public override string ResourceName {
            get {
                return "AlkoholeReport.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Fixed at true; assignments are ignored, so callers cannot change the flag the base class
        /// reads.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Namespace-qualified resource name, made of MiniMag.Crystal plus the file name in
        /// ResourceName; if the .rpt moves to another folder or namespace, this string has to be
        /// updated to match.
        /// </summary>
        public override string FullResourceName {
            get {
                return "MiniMag.Crystal.AlkoholeReport.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Sections 1 to 5 map to indexes 0 to 4 of the definition's section list. The attributes
        /// hide these properties from the property grid and keep designer code generation from
        /// serializing them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return base.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// The parameter properties follow the same positional scheme: Parameter_p_miasto is index
        /// 0, each following property adds one, and Parameter_p_stopka ends at index 16, seventeen
        /// fields in all.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_miasto {
            get {
                return base.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_dnia {
            get {
                return base.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_nazwa {
            get {
                return base.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_adres {
            get {
                return base.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        /// Parameter_p_miasto_f is its own field at index 4, separate from Parameter_p_miasto at
        /// index 0 despite the shared stem.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_miasto_f {
            get {
                return base.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_kod {
            get {
                return base.DataDefinition.ParameterFields[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_tel {
            get {
                return base.DataDefinition.ParameterFields[6];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_rok {
            get {
                return base.DataDefinition.ParameterFields[7];
            }
        }
        
        /// <summary>
        /// The four p_odb properties form a contiguous block at indexes 8 to 11; inserting a
        /// parameter before them in the .rpt shifts all four.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_odb_nazwa {
            get {
                return base.DataDefinition.ParameterFields[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_odb_miasto {
            get {
                return base.DataDefinition.ParameterFields[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_odb_kod {
            get {
                return base.DataDefinition.ParameterFields[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_odb_adres {
            get {
                return base.DataDefinition.ParameterFields[11];
            }
        }
        
        /// <summary>
        /// p_slabe, p_srednie and p_mocne sit at consecutive indexes 12, 13 and 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_slabe {
            get {
                return base.DataDefinition.ParameterFields[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_srednie {
            get {
                return base.DataDefinition.ParameterFields[13];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_mocne {
            get {
                return base.DataDefinition.ParameterFields[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_placowka {
            get {
                return base.DataDefinition.ParameterFields[15];
            }
        }
        
        /// <summary>
        /// Last parameter, index 16. Like every property here, it is looked up each time it is
        /// read, so nothing checks the field count when the report is constructed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_p_stopka {
            get {
                return base.DataDefinition.ParameterFields[16];
            }
        }
    }
}
