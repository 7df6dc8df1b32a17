using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;


namespace MiniMag.Crystal
{
	/// <summary>
	/// Cached report source for the 'CrystalPrzyjecia' report.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions),"report.bmp")]
	public class CachedCrystalPrzyjecia : Component, ICachedReport
	{
		/// <summary>
		/// Simple .ctor
		/// </summary>
		public CachedCrystalPrzyjecia()
		{
		}

		/// <summary>
		/// Gets a value indicating whether the resource is Cacheable.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// Always reports the report as cacheable; the setter ignores assignments.
				return true;
			}
			set{}
		}

		/// <summary>
		/// Gets a value indicating whether the ReportSource is shared amongst Client Applications.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				// Database logon info is never shared between clients.
				return false;
			}
			set{}
		}

		/// <summary>
		/// Gets a value that determines how long report should be persisted.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				// Uses the library's default cache lifetime; the value cannot be overridden
				// through the setter.
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set{}
		}
		
		/// <summary>
		/// Method used to create the ReportDocument held in cache.
		/// </summary>
		/// <returns>Instance of requested report</returns>
		public virtual ReportDocument CreateReport()
		{
			// Passes this component's Site on so the new report shares its design-time container.
			return new CrystalPrzyjecia{Site=Site};
		}
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Returning null gives no customized cache key for any request.
			string key = null;
		
			return key;
		}
	}

}
