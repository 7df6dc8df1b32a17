/*
 * Component that gives caching infrastructure fresh AlkoholeReport instances through the
 * ICachedReport contract. It declares the report cacheable, with the library's default timeout and
 * no shared database logon.
 */
namespace MiniMag.Crystal {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAlkoholeReport : Component, CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// The values in these three properties are fixed; their setters ignore assignments, so
        /// cache behaviour cannot be tuned per instance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // Do nothing
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Builds a new AlkoholeReport on each call and passes on this component's Site, so a
        /// report created inside a designer sees the same container services.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            AlkoholeReport rpt = new AlkoholeReport();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Always returns null, so no custom key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
