/*
 * A typed wrapper over one embedded Crystal Reports definition. ResourceName and FullResourceName
 * identify the .rpt resource. The Section and Parameter_ properties reach into
 * ReportDefinition.Sections and DataDefinition.ParameterFields by fixed position, not by name. Any
 * change to the order of sections or parameters in the .rpt has to be matched here.
 */
#pragma warning disable 1591

namespace MiniMag.Crystal {
    
    
    /// <summary>
    /// Every property below is read-only in effect: the setters of the overridden ones drop the
    /// value, and the Section and Parameter_ accessors have no setter.
    /// </summary>
    public class CrystalReport1 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public CrystalReport1() {
        }
        
        /// <summary>
        /// Only the file name of the report; FullResourceName below carries the namespace-qualified
        /// form.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalReport1.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// The setter is empty, so this always reports true.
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
        /// Namespace plus file name, matching the embedded resource's manifest name. If the .rpt
        /// moves to another folder or namespace, this string must change with it, or the definition
        /// will not be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "MiniMag.Crystal.CrystalReport1.rpt";
            }
            set {
                // Do nothing
            }
        }

        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Index 0 is the first section in the report's own order. This only works while
                // the loaded report has at least one section.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Index 1. Section1 to Section5 need the report to define at least five sections,
                // or the higher indexes fall outside the collection.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Index 2; this is positional, so renaming sections in the designer does not
                // affect it.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Index 3.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 4, the last section exposed; any further sections are reachable only
                // through ReportDefinition.Sections.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_rap_name {
            get {
                // The names of the Parameter_ properties are not looked up. Parameter_rap_name is
                // simply whatever parameter sits first in the collection.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_data_od {
            get {
                // Index 1; together with Parameter_data_do at 2 these are adjacent positions.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_data_do {
            get {
                // Index 2.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_sklep {
            get {
                // Index 3.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_kasa {
            get {
                // Index 4.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_baza {
            get {
                // Index 5.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_col1_name {
            get {
                // Index 6 starts the col names: col1 to col4 occupy 6 to 9.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_col2_name {
            get {
                // Index 7.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_col3_name {
            get {
                // Index 8.
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_col4_name {
            get {
                // Index 9, the last of the consecutive col names.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_grupa {
            get {
                // Index 10 breaks the col sequence. Code setting col5_name must use
                // Parameter_col5_name (index 11), not assume col5 follows col4 directly.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_col5_name {
            get {
                // Index 11, placed after Parameter_grupa in the report's parameter order.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_razem {
            get {
                // Index 12.
                return this.DataDefinition.ParameterFields[12];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_podsumowanie {
            get {
                // Index 13.
                return this.DataDefinition.ParameterFields[13];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_w_zakupu {
            get {
                // Index 14.
                return this.DataDefinition.ParameterFields[14];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_marza {
            get {
                // Index 15, the sixteenth and last parameter exposed. The report needs at least
                // sixteen parameter fields for every accessor here to work.
                return this.DataDefinition.ParameterFields[15];
            }
        }
    }
}

#pragma warning restore 1591
