/*
 * Models a chart display theme as a set of colors, flags and enums that the XML engine maps to
 * nodes under a DisplayTheme document. Each property setter that changes a value first snapshots
 * the theme with Clone, stores the new value, then raises OnThemeElementChanging with the
 * snapshot, so listeners see the old state while the object already holds the new one.
 * Constructors and Clone write backing fields directly and so raise no event. Equals compares
 * appearance settings only.
 */
using System.Drawing;
using Rallato.XMLEngine;

using Rallato.Common.Interfaces.Settings;
using System;

namespace Rallato.Shared.Settings.Chart
{
	[XMLDocument("DisplayTheme")]
	public class XMLDisplayTheme : IThemeEx, ICloneable
	{
		/// <summary>
		/// Backing store for ThemeName; it is public, so writes to it bypass the change event.
		/// </summary>
		public string Title;
		
		/// <summary>
		/// Field initializers give the default colors; this constructor then replaces the initial
		/// StandardDisplay type with LinksSharedDisplay and sets the default name.
		/// </summary>
		public XMLDisplayTheme()
		{
			this.ThemeName = "Blue Haven [Default]";
			this._eType = EThemeType.LinksSharedDisplay;
		}

		/// <summary>
		/// Handlers receive a clone taken before the change, not the new values; it is raised only
		/// when a setter actually changes a value.
		/// </summary>
		public event ThemeElementChanging OnThemeElementChanging;

		/// <summary>
		/// The object initializer runs after the parameterless constructor, so its default name and
		/// type are overwritten with this theme's values. Backing fields are assigned directly, and
		/// the copy starts with no event subscribers, so cloning raises nothing.
		/// </summary>
		public Object Clone()
		{
			return new XMLDisplayTheme()
			{
				_BackgroundStyle = this._BackgroundStyle,
				_ClinicalNotesColor = this._ClinicalNotesColor,
				_CompletedWorkColor = this._CompletedWorkColor,
				_ConditionColor = this._ConditionColor,
				_eType = this._eType,
				_ExamsColor = this._ExamsColor,
				_ExistingOtherWorkColor = this._ExistingOtherWorkColor,
				_ExistingWorkColor = this._ExistingWorkColor,
				_GingivaColor = this._GingivaColor,
				_InnerColor = this._InnerColor,
				_NumberColor = this._NumberColor,
				_SelectionColor = this._SelectionColor,
				_ShowGingivaLines = this._ShowGingivaLines,
				_ShowLandRLegend = this._ShowLandRLegend,
				_TeethSet = this._TeethSet,
				_TreatmentPlanColor = this._TreatmentPlanColor,
				_UseColorsInProgressNotes = this._UseColorsInProgressNotes,
				ThemeName = this.ThemeName,
				ThemeType = this.ThemeType
			};
		}
		
		/// <summary>
		/// Assigns backing fields directly, so building a theme this way never raises
		/// OnThemeElementChanging; the title lands in Title, which ThemeName exposes.
		/// </summary>
		public XMLDisplayTheme(string title,   EThemeType eType,   bool useColorsInProgressNotes,   
		Color treatmentPlanColor,   Color completedWorkColor,   Color existingWorkColor,   
		Color existingOtherWorkColor,   Color conditionColor,   Color clinicalNotesColor,   
		Color examsColor,   Color selectionColor, Color innerColor,  Color gingivaColor,   
		Color numberColor,   EToothSets teethSet,   EBackgroundStyle backgroundStyle, 
		 bool showGingivaLines,  bool showLandRLegend)
		{
			this.Title = title;
			this._eType = eType;
			this._UseColorsInProgressNotes = useColorsInProgressNotes;
			this._TreatmentPlanColor = treatmentPlanColor;
			this._CompletedWorkColor = completedWorkColor;
			this._ExistingWorkColor = existingWorkColor;
			this._ExistingOtherWorkColor = existingOtherWorkColor;
			this._ConditionColor = conditionColor;
			this._ClinicalNotesColor = clinicalNotesColor;
			this._ExamsColor = examsColor;
			this._SelectionColor = selectionColor;
			this._InnerColor = innerColor;
			this._GingivaColor = gingivaColor;
			this._NumberColor = numberColor;
			this._TeethSet = teethSet;
			this._BackgroundStyle = backgroundStyle;
			this._ShowGingivaLines = showGingivaLines;
			this._ShowLandRLegend = showLandRLegend;
		}

		/// <summary>
		/// Compares the sixteen appearance settings field by field; ThemeName and ThemeType are
		/// left out, so two themes that differ only in name or type are equal. This is an overload,
		/// not an override of object.Equals, and xdt must be non-null.
		/// </summary>
		public bool Equals(XMLDisplayTheme xdt)
		{
			if(this._UseColorsInProgressNotes == xdt.UseColorsInProgressNotes &&
				this._TreatmentPlanColor == xdt.TreatmentPlanColor &&
				this._CompletedWorkColor == xdt.CompletedWorkColor &&
				this._ExistingWorkColor == xdt.ExistingWorkColor &&
				this._ExistingOtherWorkColor == xdt.ExistingOtherWorkColor &&
				this._ConditionColor == xdt.ConditionColor &&
				this._ClinicalNotesColor == xdt.ClinicalNotesColor &&
				this._ExamsColor == xdt.ExamsColor &&
				this._SelectionColor == xdt.SelectionColor &&
				this._InnerColor == xdt.InnerColor &&
				this._GingivaColor == xdt.GingivaColor &&
				this._NumberColor == xdt.NumberColor &&
				this._TeethSet == xdt.TeethSet &&
				this._BackgroundStyle == xdt.BackgroundStyle &&
				this._ShowGingivaLines == xdt.ShowGingivaLines &&
				this._ShowLandRLegend == xdt.ShowLandRLegend)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Both constructors replace this initial value, so StandardDisplay is never the type of a
		/// newly built theme.
		/// </summary>
		EThemeType _eType = EThemeType.StandardDisplay;

		/// <summary>
		/// Serialized under a node named Title; reads and writes the Title field without raising
		/// the change event.
		/// </summary>
		[XMLSingleNodeAttribute("Title")]
		public string ThemeName
		{
			get { return this.Title; }
			set { this.Title = value; }
		}

		/// <summary>
		/// Unlike the appearance setters, changing the type raises no event.
		/// </summary>
		[XMLSingleNodeAttribute("ThemeType")]
		public EThemeType ThemeType
		{
			get
			{
				return _eType;
			}
			set
			{
				_eType = value;
			}
		}

		/// <summary>
		/// Snapshots before assigning so the event carries the old state. Example: setting
		/// ShowGingivaLines from true to false clones a theme holding true, stores false, then
		/// raises the event; setting false again does nothing.
		/// </summary>
		private void SetValueTriggerEvent(ref bool destination, bool value)
		{
			if (destination != value)
			{
				IThemeEx before = (IThemeEx)this.Clone();
				destination = value;

				if (OnThemeElementChanging != null)
					OnThemeElementChanging(before);
			}
		}
		/// <summary>
		/// Color inequality in System.Drawing also compares the name, so replacing Color.Black with
		/// Color.FromArgb(255, 0, 0, 0) counts as a change and raises the event although the ARGB
		/// values match.
		/// </summary>
		private void SetValueTriggerEvent(ref Color destination, Color value)
		{
			if (destination != value)
			{
				IThemeEx before = (IThemeEx)this.Clone();
				destination = value;

				if (OnThemeElementChanging != null)
					OnThemeElementChanging(before);
			}
		}

		bool _UseColorsInProgressNotes;
		[XMLSingleNodeAttribute("UseColorsInProgressNotes")]
		public bool UseColorsInProgressNotes
		{
			get
			{
				return this._UseColorsInProgressNotes;
			}
			set
			{
				SetValueTriggerEvent(ref this._UseColorsInProgressNotes, value);
			}
		}

		/// <summary>
		/// These initializer defaults apply to themes built with the parameterless constructor; the
		/// full constructor overwrites each of them.
		/// </summary>
		Color _TreatmentPlanColor = Color.Red;
		[XMLSingleNodeAttribute("TreatmentPlanColor")]
		public Color TreatmentPlanColor
		{
			get
			{
				return this._TreatmentPlanColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._TreatmentPlanColor, value);
			}
		}

		Color _CompletedWorkColor = Color.Blue;
		[XMLSingleNodeAttribute("CompletedWorkColor")]
		public Color CompletedWorkColor
		{
			get
			{
				return this._CompletedWorkColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._CompletedWorkColor, value);
			}
		}

		Color _ExistingWorkColor = Color.DodgerBlue;
		[XMLSingleNodeAttribute("ExistingWorkColor")]
		public Color ExistingWorkColor
		{
			get
			{
				return this._ExistingWorkColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._ExistingWorkColor, value);
			}
		}

		Color _ExistingOtherWorkColor = Color.Green;
		[XMLSingleNodeAttribute("ExistingOtherWorkColor")]
		public Color ExistingOtherWorkColor
		{
			get
			{
				return this._ExistingOtherWorkColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._ExistingOtherWorkColor, value);
			}
		}

		Color _ConditionColor = Color.Black;
		[XMLSingleNodeAttribute("ConditionColor")]
		public Color ConditionColor
		{
			get
			{
				return this._ConditionColor;
			}
			set
			{
				if (this._ConditionColor != value)
					SetValueTriggerEvent(ref this._ConditionColor, value);
			}
		}

		Color _ClinicalNotesColor = Color.Black;
		[XMLSingleNodeAttribute("ClinicalNotesColor")]
		public Color ClinicalNotesColor
		{
			get
			{
				return this._ClinicalNotesColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._ClinicalNotesColor, value);
			}
		}

		Color _ExamsColor = Color.Black;
		[XMLSingleNodeAttribute("ExamsColor")]
		public Color ExamsColor
		{
			get
			{
				return this._ExamsColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._ExamsColor, value);
			}
		}

		Color _SelectionColor = Color.RoyalBlue;
		[XMLSingleNodeAttribute("SelectionColor")]
		public Color SelectionColor
		{
			get
			{
				return this._SelectionColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._SelectionColor, value);
			}
		}

		Color _InnerColor = Color.FromArgb(255, 11, 23, 64);
		[XMLSingleNodeAttribute("InnerColor")]
		public Color InnerColor
		{
			get
			{
				return this._InnerColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._InnerColor, value);
			}
		}

		Color _GingivaColor = Color.FromArgb(255,38,59,135);
		[XMLSingleNodeAttribute("GingivaColor")]
		public Color GingivaColor
		{
			get
			{
				return this._GingivaColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._GingivaColor, value);
			}
		}

		Color _NumberColor = Color.FromArgb(255,75,174,235);
		[XMLSingleNodeAttribute("NumberColor")]
		public Color NumberColor
		{
			get
			{
				return this._NumberColor;
			}
			set
			{
				SetValueTriggerEvent(ref this._NumberColor, value);
			}
		}

		/// <summary>
		/// The helper overloads cover only bool and Color, so the enum setters repeat the snapshot,
		/// assign and raise steps inline.
		/// </summary>
		EToothSets _TeethSet;
		[XMLSingleNodeAttribute("TeethSet")]
		public EToothSets TeethSet
		{
			get
			{
				return this._TeethSet;
			}
			set
			{
				if (this._TeethSet != value)
				{
					IThemeEx before = (IThemeEx)this.Clone();
					this._TeethSet = value;

					if (OnThemeElementChanging != null)
						OnThemeElementChanging(before);
				}
			}
		}

		/// <summary>
		/// Same inline pattern as TeethSet: a clone taken before assignment goes to the handlers.
		/// </summary>
		EBackgroundStyle _BackgroundStyle;
		[XMLSingleNodeAttribute("BackgroundStyle")]
		public EBackgroundStyle BackgroundStyle
		{
			get
			{
				return this._BackgroundStyle;
			}
			set
			{
				if (this._BackgroundStyle != value)
				{
					IThemeEx before = (IThemeEx)this.Clone();
					this._BackgroundStyle = value;

					if (OnThemeElementChanging != null)
						OnThemeElementChanging(before);
				}
			}
		}

		/// <summary>
		/// The only flag that defaults to true; the other two start false.
		/// </summary>
		bool _ShowGingivaLines = true;
		[XMLSingleNodeAttribute("ShowGingivaLines")]
		public bool ShowGingivaLines
		{
			get
			{
				return this._ShowGingivaLines;
			}
			set
			{
				SetValueTriggerEvent(ref this._ShowGingivaLines, value);
			}
		}

		bool _ShowLandRLegend;
		[XMLSingleNodeAttribute("ShowLandRLegend")]
		public bool ShowLandRLegend
		{
			get
			{
				return this._ShowLandRLegend;
			}
			set
			{
				SetValueTriggerEvent(ref this._ShowLandRLegend, value);
			}
		}
	}
}
