/*
 * Records how one tooth is painted on a chart, and holds an indexable list of display teeth.
 * PaintInformation holds the tooth, paint type, chart status, restoration flag and six surface
 * flags. ToothCollection is a List of DisplayTooth whose indexer returns null on an out-of-range
 * read instead of throwing.
 */
using System;
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.PORep;
using ESurfaceRestorationFlags = Rallato.PORep.Progress.SurfaceRestorationFlags;

namespace Rallato.POAssist.Progress.Mouth
{
	/// <summary>
    /// Enitity class to store information about set painting
	/// </summary>
	public class PaintInformation
	{
        /// <summary>
        /// Every property starts at its None value or false, so an unset surface reads as not
        /// painted.
        /// </summary>
        public PaintInformation()
        {
            this.ToothNumber                = ERallatoToothNumber.None;
            this.PaintType                  = EPaintType.None;
            this.ChartStatus                = EChartStatus.None;
            this.SurfaceRestorationFlag     = ESurfaceRestorationFlags.None;
            this.Mesial                     = false;
            this.Occulsal                   = false;
            this.Distal                     = false;
            this.Lingual                    = false;
            this.Facial                     = false;
            this.Classfive                  = false;
        }
        /// <summary>
        /// Tooth 
        /// </summary>
        public ERallatoToothNumber ToothNumber { get; set; }
        public EPaintType PaintType { get; set; }
        public EChartStatus ChartStatus { get; set; }
        public ESurfaceRestorationFlags SurfaceRestorationFlag { get; set; }
        /// <summary>
        /// Tooth surface info
        /// </summary>
        public bool Mesial { get; set; }
        public bool Occulsal { get; set; } 
        public bool Distal { get; set; }
        public bool Lingual { get; set; }
        public bool Facial { get; set; }
        public bool Classfive { get; set; }
	}
		
	/// <summary>
	/// A defined list of all the teeth.
	/// </summary>
	public class ToothCollection : System.Collections.Generic.List<DisplayTooth>
	{
		public ToothCollection()
		{
			
		}

        /// <summary>
        /// The indexer is hidden with new, not overridden, so the null-on-range behaviour applies
        /// only through a ToothCollection reference. Reads through a List&lt;DisplayTooth&gt;
        /// reference still throw.
        /// </summary>
        public new DisplayTooth this[ int index ]
        {
            get
            {
				// For example, with Count 32, index 32 or -1 logs a message and returns null, so
				// callers must check for null.
				if( index < 0 || index >= Count )
				{
					Console.WriteLine("A tooth with a value out of range was requested");
					return null;
				}
                return base[ index ];
            }

            set
            {
                // The setter does no range check, so an out-of-range write still throws from the
                // base list.
                base[ index ] = value;
            }
        }
		
	}
}
