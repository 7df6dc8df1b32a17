using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace MiniMag.Crystal
{
	/// <summary>
	/// Class used to hold schema for  'CrystalPrzyjecia' report.
	/// (Inherits from ReportClass)
	/// </summary>
	public class CrystalPrzyjecia : ReportClass
	{
		/// <summary>
		/// Simple .ctor
		/// </summary>
		public CrystalPrzyjecia() : base()
		{
		}

		/// <summary>
		///  Gets the name of the .rpt embedded resource that holds the report definition.
		/// </summary>
		public override string ResourceName
		{
			// The report is loaded from the embedded resource with this name, so renaming or
			// moving the .rpt file breaks loading.
			get
			{
				return "CrystalPrzyjecia.rpt";
			}
			// The empty setter discards any assigned value, so the resource name always stays
			// fixed.
			set{}
		}
		
		/// <summary>
		/// Gets a value indicating which generator was used to create the .rpt resource.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				// Always true and cannot be changed through the empty setter.
				return true;
			}
			set{}
		}

		/// <summary>
		/// Gets the fully qualified name of the .rpt embedded resource that holds the report definition.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				// Must match the assembly's default namespace, folder and file name, or the
				// embedded resource will not be found at runtime.
				return "MiniMag.Crystal.CrystalPrzyjecia.rpt";
			}
			set{}
		}

		/// <summary>
		/// Gets the first <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				// Sections are fetched by position, so reordering sections in the .rpt designer
				// changes what each property returns.
				return ReportDefinition.Sections[0];
			}
		}

		/// <summary>
		/// Gets the second <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				// Index 1 in the report definition; the property name does not protect against a
				// changed order.
				return ReportDefinition.Sections[1];
			}
		}

		/// <summary>
		/// Gets the PageHeaderSection2 <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection2
		{
			get
			{
				// Index 2; the name reflects the section as designed, not a lookup by name.
				return ReportDefinition.Sections[2];
			}
		}

		/// <summary>
		/// Gets the Section3 <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				// Index 3; an index past the section count in the loaded .rpt throws.
				return ReportDefinition.Sections[3];
			}
		}

		/// <summary>
		/// Gets the Section4 <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				// Index 4 in the section list of the loaded definition.
				return ReportDefinition.Sections[4];
			}
		}

		/// <summary>
		/// Gets the Section5 <see cref="Section"/> in this report.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				// Index 5, the last section exposed here; any further sections have no property.
				return ReportDefinition.Sections[5];
			}
		}
		/// <summary>
		/// Gets the Parameter_p_typ parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_typ
		{
			get
			{
				// Parameter fields are also taken by position; adding, removing or reordering
				// parameters in the .rpt shifts every property from this one on.
				return DataDefinition.ParameterFields[0]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nr_faktury parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nr_faktury
		{
			get
			{
				// Index 1 of the parameter list; must stay in step with the report definition.
				return DataDefinition.ParameterFields[1]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_data_wystawienia parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_data_wystawienia
		{
			get
			{
				// Index 2 of the parameter list.
				return DataDefinition.ParameterFields[2]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp_nazwa parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp_nazwa
		{
			get
			{
				// Index 3; the sp group covers indexes 3 to 7.
				return DataDefinition.ParameterFields[3]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp_adres parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp_adres
		{
			get
			{
				return DataDefinition.ParameterFields[4]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp_miasto parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp_miasto
		{
			get
			{
				return DataDefinition.ParameterFields[5]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp_kod parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp_kod
		{
			get
			{
				return DataDefinition.ParameterFields[6]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp_nip parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp_nip
		{
			get
			{
				return DataDefinition.ParameterFields[7]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nb_nazwa parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nb_nazwa
		{
			get
			{
				// Index 8; the nb group covers indexes 8 to 12, after the sp group.
				return DataDefinition.ParameterFields[8]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nb_adres parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nb_adres
		{
			get
			{
				return DataDefinition.ParameterFields[9]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nb_miasto parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nb_miasto
		{
			get
			{
				return DataDefinition.ParameterFields[10]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nb_kod parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nb_kod
		{
			get
			{
				return DataDefinition.ParameterFields[11]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_nb_nip parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_nb_nip
		{
			get
			{
				return DataDefinition.ParameterFields[12]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_wersja parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_wersja
		{
			get
			{
				// Index 13, after both five-field groups.
				return DataDefinition.ParameterFields[13]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_magazyn parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_magazyn
		{
			get
			{
				return DataDefinition.ParameterFields[14]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_stopka1 parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_stopka1
		{
			get
			{
				// The three stopka fields sit at consecutive indexes 15 to 17.
				return DataDefinition.ParameterFields[15]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_stopka2 parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_stopka2
		{
			get
			{
				return DataDefinition.ParameterFields[16]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_stopka3 parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_stopka3
		{
			get
			{
				return DataDefinition.ParameterFields[17]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_magazyn_doc parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_magazyn_doc
		{
			get
			{
				return DataDefinition.ParameterFields[18]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_dok_powiazany parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_dok_powiazany
		{
			get
			{
				return DataDefinition.ParameterFields[19]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_sp parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_sp
		{
			get
			{
				return DataDefinition.ParameterFields[20]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_p_suma parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_p_suma
		{
			get
			{
				// Index 21, the last parameter of the main report.
				return DataDefinition.ParameterFields[21]; 
			}
		}
		/// <summary>
		/// Gets the Parameter_CrystalSubreportMMrpt_p_magazyn_doc parameter field definition object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CrystalSubreportMMrpt_p_magazyn_doc
		{
			get
			{
				// Index 22 belongs to a subreport, so it lives in the same flat list after the
				// main report's parameters.
				return DataDefinition.ParameterFields[22]; 
			}
		}
	}
}
