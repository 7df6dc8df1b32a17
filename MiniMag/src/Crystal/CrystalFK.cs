/*
 * Ties the CrystalFK.rpt layout to a report class. It reports fixed resource names, including the
 * embedded name MiniMag.Crystal.CrystalFK.rpt, through which the report engine loads the layout.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

namespace MiniMag.Crystal
{
	/// <summary>
	/// Raport CrystalFK (CrystalFK.rpt; układu nie ma w repozytorium).
	/// </summary>
	public class CrystalFK : ReportClass
	{
		public CrystalFK()
		{
		}

        public override string ResourceName
        {
            get { return "CrystalFK.rpt"; }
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
            get { return "MiniMag.Crystal.CrystalFK.rpt"; }
            set { }
        }
	}
}
