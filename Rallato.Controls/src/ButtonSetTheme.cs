/*
 * Holds a named theme made of an ordered list of procedure button descriptions, with XML
 * attributes naming its document and nodes. Neither constructor fills the list, so
 * AddDefaultButtons must be called explicitly to add the region-specific default set. Calling it
 * again appends a second copy rather than replacing the first. The list keeps insertion order, and
 * PBListAsArrayList hands the same entries out, in that order, as a fresh non-generic ArrayList
 * for callers that need one. ThemeName and ThemeType are plain settable properties with no
 * validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Rallato.Common.Interfaces.Settings;
using Rallato.XMLEngine;

namespace Rallato.Controls
{
	/// <summary>
	/// Subclass of ITheme applicable to ProcedureButtons
	/// </summary>
	[XMLDocument("ButtonSetTheme")]
	public class ButtonSetTheme : ITheme
	{
		#region ButtonSetTheme implementation of Properties

		/// <summary>
		/// This classes ThemeType defaults to ProcedureButtonSetTheme
		/// </summary>
		[XMLSingleNode("ThemeType")]
		public EThemeType ThemeType { get; set; } = EThemeType.ProcedureButtonSetTheme;

		/// <summary>
		/// List of ProcedureButtons used in the ButtonSet
		/// </summary>
		[XMLList( "ButtonSet" )]
		public List< ProcButtons.NewProcButtonInfo > PBList { get; set; } = new List< ProcButtons.NewProcButtonInfo >();

		#endregion ButtonSetTheme implementation of Properties

		#region Constructor and Methods

		// Default constructor for use by XMLEngine only
		[Obsolete("Default constructor for use by XMLEngine only")]
		public ButtonSetTheme()
		{			
			// ThemeType is not set here, so it keeps the ProcedureButtonSetTheme value from its
			// property initializer, and PBList stays empty until AddDefaultButtons runs or the
			// list is filled from outside.
			ThemeName = "Default";
		}

		/// <summary>
		/// Appends one of two fixed button sets to PBList, chosen by the current business rule
		/// region: 24 entries for Canadian and 26 for every other region. Existing entries are kept
		/// and nothing checks for duplicates. Every entry in both sets is a ProcedureButtonType
		/// with a ProcedureDescriptionTTType tooltip, an empty string as the fourth argument and
		/// the font name Arial. The entries differ only in the code string, the face type and the
		/// integer that follows the face type.
		/// </summary>
		public void AddDefaultButtons()
		{
			// The region is read afresh on each call and compared for equality only, so any value
			// other than Canadian takes the else branch.
			if( Common.BussinessRegionGetter.BusinessRuleRegion == Common.EBusinessRuleRegion.Canadian ) //BR_defaultprocsets
			{
				// Entries are added in list order, and PBListAsArrayList preserves that order, so
				// moving a line here moves the button's position in the list. The Canadian set
				// uses image faces throughout, each with a non-negative integer after the face
				// type.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
				"21221",
				ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType, string.Empty,
				ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 41, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"21111",
					ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType, string.Empty,
					ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 40, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"23221", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 55, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"71101", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 56, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"01202", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 5, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"01201", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 6, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"27211", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 35, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"01301", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 7, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"01204", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 8, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"33111", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 43, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"02101", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 10, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"02111", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 11, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"13401", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 16, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"02144", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 13, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"02142", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 12, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"11101", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 14, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"12101", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 15, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"91111", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 9, "Arial"));

				// The last six entries of both branches carry the integers 94, 28, 42, 86, 46 and
				// 49 in the same order, so the two sets line up entry for entry at their tail even
				// though the branches differ in length.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"151010", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 94, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"51101", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 28, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"51102", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 42, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"150009", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 86, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"62501", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 46, "Arial"));
				// Last Canadian entry; after it PBList has grown by 24 from whatever it held
				// before the call.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"67121", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 49, "Arial"));
			}
			else
			{
				// Non-Canadian set. Its first two entries use the same integers as the first two
				// Canadian entries, 41 and 40, so the two sets align position by position until
				// the first text-face entry below.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
				"D2140",
				ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType, string.Empty,
				ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 41, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"xx3sA",
					ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType, string.Empty,
					ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 40, "Arial"));
				// First of two text-face entries in this branch, both passing -1 instead of a
				// non-negative integer; neither has a counterpart in the Canadian set. From here
				// positions shift by one: the Canadian third entry, 23221 with 55, matches this
				// branch's fourth entry, D2330 with 55.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"xxRCC", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.TextButtonFaceType, -1, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D2330", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 55, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D7140", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 56, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0120", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 5, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0140", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 6, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D2740", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 35, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0150", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 7, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0160", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 8, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D3310", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 43, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0210", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 10, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0220", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 11, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D1351", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 16, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0274", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 13, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D0272", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 12, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D1110", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 14, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D1120", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 15, "Arial"));
				// Second text-face entry with -1, which raises the shift to two: the Canadian 18th
				// entry, 91111 with 9, matches this branch's 20th entry, D9110 with 9.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D1208", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.TextButtonFaceType, -1, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D9110", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 9, "Arial"));

				// Start of the six-entry tail that matches the Canadian set by integer: the
				// Canadian 19th entry, 151010 with 94, pairs with this branch's 21st, 15110 with
				// 94.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"15110", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 94, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D5110", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 28, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D5120", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 42, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"15009", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 86, "Arial"));
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D6245", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 46, "Arial"));
				// Last entry of this branch; counting both -1 entries, PBList has now grown by 26.
				PBList.Add(new ProcButtons.NewProcButtonInfo(ProcButtons.ProcButtonType.ProcedureButtonType,
					"D6740", ProcButtons.ProcButtonTooltipType.ProcedureDescriptionTTType,
					string.Empty, ProcButtons.ProcButtonFaceType.ImageButtonFaceType, 49, "Arial"));
			}
		}

		/// <summary>
		/// Constructor which takes the theme name and theme type
		/// </summary>
		/// <param name="title"></param>
		/// <param name="type"></param>
		public ButtonSetTheme(string title, EThemeType type)
		{
			// The caller's title becomes ThemeName without any check, so a null or empty title is
			// stored as given.
			ThemeName = title;
			// Assigned after the property initializer has already set ProcedureButtonSetTheme, so
			// the passed type replaces that default; PBList still starts empty here.
			ThemeType = type;
		}

		/// <summary>
		/// This property either returns or sets official name of this Theme
		/// </summary>
		[XMLSingleNode("Title")]
		public string ThemeName { get; set; }

		/// <summary>
		/// Method coverts this classes list of ProcedureButtons to ArrayList
		/// </summary>
		/// <returns></returns>
		public ArrayList PBListAsArrayList()
		{
			// A new ArrayList is built on each call, so adding to or removing from the result
			// leaves PBList unchanged; an empty PBList gives an empty ArrayList.
			ArrayList arr = new ArrayList();
			// Iterates in list order, so the result keeps the order of PBList. PBList has a public
			// setter and can be null, in which case this foreach throws NullReferenceException. If
			// PBList is modified during the loop, the enumerator throws InvalidOperationException.
			foreach (ProcButtons.NewProcButtonInfo pBInfo in PBList)
			{
				arr.Add(pBInfo);
			}
			// The ArrayList exposes its items only as object, so callers must cast each item back
			// to ProcButtons.NewProcButtonInfo when reading it.
			return arr;
		}

		#endregion Constructor and Methods
	}
}
