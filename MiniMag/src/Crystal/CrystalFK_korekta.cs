/*
 * Binds a Crystal Reports class to one report definition embedded under a fixed resource name. It
 * also exposes the first five sections of that definition by position, for code that changes them
 * at run time.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace MiniMag.Crystal
{
	/// <summary>
	/// Summary description for CrystalFK_korekta.
	/// </summary>
	public class CrystalFK_korekta : ReportClass
	{
		public CrystalFK_korekta()
		{
		}

        /// <summary>
        /// Always returns the same short resource name, and the setter discards any assigned value,
        /// so the report cannot be pointed at another definition.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalFK_korekta.rpt";
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Fixed to true, and assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Namespace plus file name; this must match the manifest name of the embedded .rpt file
        /// for the definition to be found.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "MiniMag.Crystal.CrystalFK_korekta.rpt";
            }
            set
            {
                // Do nothing
            }

        }

        #region public Section Section1
        /// <summary>
        /// Hidden from the property grid and from designer serialization. Each of these getters
        /// picks a section by its index in ReportDefinition.Sections rather than by name. If
        /// sections are reordered in the .rpt file, these properties return different sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        #endregion
        #region public Section PageHeaderSection2
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        #endregion
        #region public Section Section3
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        #endregion
        #region public Section Section4
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        #endregion
        #region public Section Section5
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        #endregion
    }
}
