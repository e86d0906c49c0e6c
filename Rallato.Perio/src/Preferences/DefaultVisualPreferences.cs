/*
 * Implements the visual-preferences and theme interfaces, but only the data-entry colour set
 * actually works. That set is created lazily as a DefaultDataEntryPreferences on first read and
 * can be replaced through the setter. Every other property getter and setter, and every method,
 * throws NotSupportedException, so callers may use this object only through DataEntryPrefs.
 */
using System;
using System.Drawing;

using Rallato.Common.Interfaces.Settings;
using Rallato.Perio.Common;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Summary description for DefaultVisualPreferences.
	/// </summary>
	public class DefaultVisualPreferences : IVisualPreferences, ITheme
	{
		#region Default data loader

		/// <summary>
		/// Null until the first read of DataEntryPrefs or until a value is assigned.
		/// </summary>
		DefaultDataEntryPreferences	dataEntryPrefs	= null;

		/// <summary>
		/// The getter builds the default instance the first time it is read and returns that same
		/// instance afterwards, so changes made through it persist.
		/// </summary>
		public IDataEntryPreferences DataEntryPrefs
		{
			get
			{
				if (dataEntryPrefs == null)
				{
					dataEntryPrefs = new DefaultDataEntryPreferences();
				}
				return dataEntryPrefs;
			}
			// The cast accepts only DefaultDataEntryPreferences; any other implementation throws
			// InvalidCastException. Assigning null is allowed, and the next read then creates a
			// fresh default instance.
			set{ dataEntryPrefs = (DefaultDataEntryPreferences)value; }
		}
		#endregion

		#region IVisualPreferences Members
		/// <summary>
		/// Like every member below, both the getter and the setter throw NotSupportedException.
		/// </summary>
		public IGraphicalChartPreferences GraphicalChartPrefs { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public IExamComparisonPreferences ExamComparisonPrefs { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}

		public int PaintTypes { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool GradientOnBackground { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool ShowGingivaLines { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool ShowLeftRightLegend { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public EToothSets ToothStyle { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool TeethPointSameDirection { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool HasProbingDepthRedFlagLimit { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public int ProbingDepthRedFlagLimit { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool ShowEntireMeasurementInRedFlagColor { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public bool HasClinicalAttachmentLevelRedFlagLimit { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public int ClinicalAttachmentLevelRedFlagLimit { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}

		//Exam comparison window settings
		public int ExamComparisonMaxWindows { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}

		// Exam history settings
		public int ExamHistoryMaxWindows { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}

		// Today's Perio other settings
		public IAppSettings AppSettings { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}

		// Methods
		public Color GetColor(ColorPreference whichColor)
		{
			// Colour lookups are not served here; the colours are reachable only through
			// DataEntryPrefs.
			throw new NotSupportedException();
		}

		public void SetColor(ColorPreference whichColor, Color color)
		{
			throw new NotSupportedException();
		}

		public bool GetShowPaintType(PaintType whichPaintType)
		{
			throw new NotSupportedException();
		}

		public void SetShowPaintType(PaintType whichPaintType, bool showIt)
		{
			throw new NotSupportedException();
		}

		public void Commit()
		{
			// Because Commit throws, nothing here can be persisted through this interface.
			throw new NotSupportedException();
		}

		public void BeginUpdate()
		{
			// BeginUpdate and EndUpdate both throw, so there is no batched update on this object.
			throw new NotSupportedException();
		}

		public void EndUpdate()
		{
			throw new NotSupportedException();
		}

		public string GetToothNum(int internalToothNum, UIToothNumberingSystem numberingSystem)
		{
			// Tooth-number translation is not supported by this implementation.
			throw new NotSupportedException();
		}
		#endregion

		#region ITheme members
		/// <summary>
		/// Theme name and type cannot be read or set either.
		/// </summary>
		public string ThemeName { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		public EThemeType ThemeType { get {throw new NotSupportedException();}
			set{throw new NotSupportedException();}}
		#endregion
	}
}
