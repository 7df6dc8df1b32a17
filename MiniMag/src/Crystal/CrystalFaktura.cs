/*
 * Ties the CrystalFaktura.rpt layout to a report class. It reports fixed resource names, including
 * the embedded name MiniMag.Crystal.CrystalFaktura.rpt, through which the report engine loads the
 * layout.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace MiniMag.Crystal
{
	/// <summary>
	/// Raport CrystalFaktura (CrystalFaktura.rpt; układu nie ma w repozytorium).
	/// </summary>
	public class CrystalFaktura : ReportClass
	{
		public CrystalFaktura()
		{
		}

        public override string ResourceName
        {
            get { return "CrystalFaktura.rpt"; }
            // The setter ignores the value, so the name cannot change.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "MiniMag.Crystal.CrystalFaktura.rpt"; }
            set { }
        }
	}
}
