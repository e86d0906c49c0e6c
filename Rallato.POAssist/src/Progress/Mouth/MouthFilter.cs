/*
 * Builds and keeps the chart state of one patient's mouth from a parent progress filter. It holds
 * a DisplayTooth for each position from UR1 to LR32, also grouped by quadrant, arch and side, and
 * repaints them from the filter's procedures and dentition. UpdateTeethInfo clears every tooth and
 * applies the dentition as of the filter's ToDate. It then hides removed teeth, sorts the
 * paintable procedures with SortByDate and applies them in that order, so later items clear or add
 * to earlier paint. Events from the parent filter and its dentition start that repaint and are
 * passed on as this object's own InfoChanged and InfoChanging events. Static helpers turn
 * quadrants, sextants, arches and tooth numbers into display strings by the practice's numbering
 * system, and map positions to quadrants and sextants.
 */
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.Persist.Core;
using Rallato.POAssist.Progress.Items;
using System;
using System.Collections;
using System.Collections.Generic;
using Rallato.PORep;
using EToothPosition = Rallato.Common.Mouth.EToothPosition;

namespace Rallato.POAssist.Progress.Mouth
{
	public class MouthFilter : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IPerioMouthFilter, Rallato.Common.Mouth.IPerioMouthFilter, IChartMouthFilter
	{
		/// <summary>
		/// Orders procedures for painting. UpdateTeethInfo applies them first to last, so whatever
		/// sorts later is painted later and can clear or overlay earlier paint. The rules are tried
		/// in turn and the first one that decides wins: treated root/lesion types go after other
		/// types, Missing goes before dentures, UndoTreatment items go last, then the calendar date
		/// decides, then Missing first on the same day, and ProcedureId is the final tie-break.
		/// </summary>
		private class SortByDate : IComparer<ProcedureContainer>
		{
			public int Compare(ProcedureContainer a, ProcedureContainer b)
			{
				// When both are treated with different paint types, the one in the root/lesion
				// group (the list in IsRootOrLesionType) sorts after one outside it. If both or
				// neither are in the group, later rules decide.
				if (a.ChartStatus == EChartStatus.Treated && b.ChartStatus == EChartStatus.Treated)
				{
					if (a.PaintType != b.PaintType)
					{
						switch (a.PaintType)
						{
						default:
							switch (b.PaintType)
							{
							default:
								break;
							case EPaintType.NonPulpSoftTissueGrowth:
							case EPaintType.ImpactedDistal:
							case EPaintType.ImpactedMesial:
							case EPaintType.PeriapicalLesion:
							case EPaintType.RootPerioLesion:
							case EPaintType.PerioPostSurgery:
							case EPaintType.InternalResorption:
							case EPaintType.ExternalResorption:
							case EPaintType.Dens_Evagin:
							case EPaintType.Dens_Invagin:
							case EPaintType.EgressionPerformed:
							case EPaintType.NotReplanted:
							case EPaintType.RootReimplant:
								return -1;
							case EPaintType.Missing:
							case EPaintType.Unerupted:
								break;
							}
							break;
						case EPaintType.NonPulpSoftTissueGrowth:
						case EPaintType.ImpactedDistal:
						case EPaintType.ImpactedMesial:
						case EPaintType.PeriapicalLesion:
						case EPaintType.RootPerioLesion:
						case EPaintType.PerioPostSurgery:
						case EPaintType.InternalResorption:
						case EPaintType.ExternalResorption:
						case EPaintType.Dens_Evagin:
						case EPaintType.Dens_Invagin:
						case EPaintType.EgressionPerformed:
						case EPaintType.NotReplanted:
						case EPaintType.RootReimplant:
							if (IsRootOrLesionType(b.PaintType))
							{
								break;
							}
							return 1;
						}
					}
				}
				// When exactly one is treated and it is a root/lesion type, it goes after the
				// other. For example, a treated PeriapicalLesion as a against an untreated Crown
				// as b returns 1.
				if (a.ChartStatus == EChartStatus.Treated || b.ChartStatus == EChartStatus.Treated)
				{
					if (a.ChartStatus != b.ChartStatus)
					{
						EPaintType ePaintType;
						if (a.ChartStatus == EChartStatus.Treated)
						{
							ePaintType = a.PaintType;
						}
						else
						{
							ePaintType = b.PaintType;
						}
						switch (ePaintType)
						{
						default:
							break;
						case EPaintType.NonPulpSoftTissueGrowth:
						case EPaintType.ImpactedDistal:
						case EPaintType.ImpactedMesial:
						case EPaintType.PeriapicalLesion:
						case EPaintType.RootPerioLesion:
						case EPaintType.PerioPostSurgery:
						case EPaintType.InternalResorption:
						case EPaintType.ExternalResorption:
						case EPaintType.Dens_Evagin:
						case EPaintType.Dens_Invagin:
						case EPaintType.EgressionPerformed:
						case EPaintType.NotReplanted:
						case EPaintType.RootReimplant:
							if (a.ChartStatus == EChartStatus.Treated)
							{
								return 1;
							}
							return -1;
						case EPaintType.Missing:
						case EPaintType.Unerupted:
							break;
						}
					}
				}
				// Missing goes before any denture item whatever their dates, so the Missing item's
				// ClearPaintInfo runs before the denture's paint is added to that tooth.
				if (a.PaintType == EPaintType.Missing && (b.PaintType == EPaintType.AddingToDentures || b.PaintType == EPaintType.ReplacingDentures || b.PaintType == EPaintType.Dentures))
				{
					return -1;
				}
				if (b.PaintType == EPaintType.Missing && (a.PaintType == EPaintType.AddingToDentures || a.PaintType == EPaintType.ReplacingDentures || a.PaintType == EPaintType.Dentures))
				{
					return 1;
				}
				// An UndoTreatment item sorts after any item with another status, regardless of
				// date.
				if (a.ChartStatus == EChartStatus.UndoTreatment || b.ChartStatus == EChartStatus.UndoTreatment)
				{
					if (a.ChartStatus != b.ChartStatus)
					{
						if (a.ChartStatus == EChartStatus.UndoTreatment)
						{
							return 1;
						}
						return -1;
					}
				}
				// Only the calendar day counts, so two items on the same day at different times
				// fall through to the tie-breaks below.
				if (a.Date.Date < b.Date.Date)
				{
					return -1;
				}
				if (a.Date.Date > b.Date.Date)
				{
					return 1;
				}
				// On the same day a Missing item goes first, so its ClearPaintInfo cannot wipe
				// paint added that day by other procedures.
				if (a.PaintType == EPaintType.Missing && a.PaintType != b.PaintType)
				{
					return -1;
				}
				if (b.PaintType == EPaintType.Missing && a.PaintType != b.PaintType)
				{
					return 1;
				}
				if (a.PaintType == EPaintType.FixedBridge && b.PaintType == EPaintType.Missing)
				{
					return -1;
				}
				if (b.PaintType == EPaintType.FixedBridge && a.PaintType == EPaintType.Missing)
				{
					return 1;
				}
				// The last tie-break is ProcedureId ascending. Equal ids return 0, and List.Sort
				// may then leave those items in either order.
				if (a.ProcedureId < b.ProcedureId)
				{
					return -1;
				}
				if (a.ProcedureId > b.ProcedureId)
				{
					return 1;
				}
				return 0;
			}

			/// <summary>
			/// The switches in Compare repeat these same thirteen paint types by hand, so a change
			/// to the group must be made there too.
			/// </summary>
			private static bool IsRootOrLesionType(EPaintType paintType)
			{
				switch (paintType)
				{
				case EPaintType.NonPulpSoftTissueGrowth:
				case EPaintType.ImpactedDistal:
				case EPaintType.ImpactedMesial:
				case EPaintType.PeriapicalLesion:
				case EPaintType.RootPerioLesion:
				case EPaintType.PerioPostSurgery:
				case EPaintType.InternalResorption:
				case EPaintType.ExternalResorption:
				case EPaintType.Dens_Evagin:
				case EPaintType.Dens_Invagin:
				case EPaintType.EgressionPerformed:
				case EPaintType.NotReplanted:
				case EPaintType.RootReimplant:
					return true;
				default:
					return false;
				}
			}
		}

		/// <summary>
		/// Last position of each quadrant in position order. Quadrant casts these to short and
		/// compares a position against them in ascending order.
		/// </summary>
		public const EToothPosition QUAD1BOUND = EToothPosition.UR8;

		public const EToothPosition QUAD2BOUND = EToothPosition.UL16;

		public const EToothPosition QUAD3BOUND = EToothPosition.LL24;

		public const EToothPosition QUAD4BOUND = EToothPosition.LR32;

		/// <summary>
		/// Last position of each sextant, used the same way by Sextant. SEXTANT3BOUND equals
		/// QUAD2BOUND and SEXTANT6BOUND equals QUAD4BOUND, so sextant three ends with the upper
		/// arch and sextant six ends with the mouth.
		/// </summary>
		public const EToothPosition SEXTANT1BOUND = EToothPosition.UR5;

		public const EToothPosition SEXTANT2BOUND = EToothPosition.UL11;

		public const EToothPosition SEXTANT3BOUND = EToothPosition.UL16;

		public const EToothPosition SEXTANT4BOUND = EToothPosition.LL21;

		public const EToothPosition SEXTANT5BOUND = EToothPosition.LR27;

		public const EToothPosition SEXTANT6BOUND = EToothPosition.LR32;

		public const EToothPosition ARCHUPPERBOUND = EToothPosition.UL16;

		public const EToothPosition ARCHLOWERBOUND = EToothPosition.LR32;

		/// <summary>
		/// Source of the filtered procedures, the dentition, the ToDate cut-off and the patient.
		/// ToDate reads and writes on this class go straight through to it.
		/// </summary>
		private ProgressFilter _parentFilter;

		/// <summary>
		/// Every tooth in position order, so index position - 1 finds a position's tooth.
		/// UpdateTeethInfo passes it by ref to the dentition.
		/// </summary>
		private ToothCollection _allTeeth = new ToothCollection();

		/// <summary>
		/// The constructor fills the eight views below with the same DisplayTooth objects it adds
		/// to _allTeeth, placing each tooth in one quadrant, one arch and one side.
		/// </summary>
		private ToothCollection _quadUL = new ToothCollection();

		private ToothCollection _quadUR = new ToothCollection();

		private ToothCollection _quadLL = new ToothCollection();

		private ToothCollection _quadLR = new ToothCollection();

		private ToothCollection _archTop = new ToothCollection();

		private ToothCollection _archBottom = new ToothCollection();

		private ToothCollection _rightHalf = new ToothCollection();

		private ToothCollection _leftHalf = new ToothCollection();

		public event InfoChanged InfoChangedEvent;

		/// <summary>
		/// Subscribes to the parent filter and its dentition first. It then creates one
		/// DisplayTooth per position from UR1 to LR32 and paints them once, so the collections hold
		/// current state as soon as construction ends.
		/// </summary>
		public MouthFilter(ProgressFilter parentFilter)
		{
			_parentFilter = parentFilter;
			_parentFilter.FilterModifiedEvent += FilterModifiedEvent;
			_parentFilter.Dentition.InfoChangedEvent += Dentition_InfoChangedEvent;
			_parentFilter.Dentition.InfoChangingEvent += Dentition_InfoChangingEvent;
			EToothPosition eToothPosition = EToothPosition.UR1;
			do
			{
				DisplayTooth displayTooth = new DisplayTooth(eToothPosition);
				// A position whose quadrant matches none of the four cases is added only to
				// _allTeeth.
				switch (eToothPosition.Quadrant())
				{
				case EMouthQuadrant.Upper_Right:
					_quadUR.Add(displayTooth);
					_rightHalf.Add(displayTooth);
					_archTop.Add(displayTooth);
					break;
				case EMouthQuadrant.Upper_Left:
					_quadUL.Add(displayTooth);
					_leftHalf.Add(displayTooth);
					_archTop.Add(displayTooth);
					break;
				case EMouthQuadrant.Lower_Left:
					_quadLL.Add(displayTooth);
					_leftHalf.Add(displayTooth);
					_archBottom.Add(displayTooth);
					break;
				case EMouthQuadrant.Lower_Right:
					_quadLR.Add(displayTooth);
					_rightHalf.Add(displayTooth);
					_archBottom.Add(displayTooth);
					break;
				}
				_allTeeth.Add(displayTooth);
				// Enum increment steps through the positions. The lookups by position - 1 depend
				// on UR1 through LR32 being consecutive values, so that _allTeeth order matches
				// them.
				eToothPosition++;
			}
			while (eToothPosition <= EToothPosition.LR32);
			UpdateTeethInfo();
		}

		/// <summary>
		/// Rebuilds every tooth's paint from scratch in two passes. The first pass hides teeth
		/// taken out by a procedure and collects paintable procedures, and the second applies them
		/// in SortByDate order. Nothing is raised from here, so the callers that need an event
		/// raise InfoChanged themselves.
		/// </summary>
		public void UpdateTeethInfo()
		{
			List<ProcedureContainer> list = new List<ProcedureContainer>();
			foreach (DisplayTooth allTooth in _allTeeth)
			{
				allTooth.ClearPaintInfo();
			}
			// The dentition state as of ToDate is set before the procedures are read, because the
			// adult/primary checks below compare against DisplayTooth.DentitionState.
			_parentFilter.Dentition.SetDentitionForToothCollection(ref _allTeeth, _parentFilter.ToDate);
			foreach (IProgressItemContainer filteredDatum in _parentFilter.FilteredData)
			{
				if (!(filteredDatum is ProcedureContainer procedureContainer))
				{
					continue;
				}
				ProcedureCodeRecord procedureCode = procedureContainer.GetProcedureCode();
				if (procedureCode == null)
				{
					continue;
				}
				ERallatoToothNumber rangeStart = procedureContainer.RangeStart;
				EToothPosition eToothPosition = rangeStart.ToothPosition();
				// A start tooth of 0, or one past the last place, skips these checks and can still
				// be listed. The second pass then drops any item whose start is 0.
				if (rangeStart != 0 && eToothPosition <= (EToothPosition)_allTeeth.Count)
				{
					DisplayTooth displayTooth = _allTeeth[(int)(eToothPosition - 1)];
					// Skips the procedure entirely, not just the hiding, when there is no tooth at
					// that place or the start number does not fit it. Examples are an ADULTTOOTH
					// number on a place whose state is not Adult, or a number outside both the
					// adult and primary ranges.
					if (displayTooth == null || (rangeStart >= ERallatoToothNumber.ADULTTOOTH_1 && rangeStart <= ERallatoToothNumber.ADULTTOOTH_32 && displayTooth.DentitionState != EDentitionState.Adult) || (rangeStart >= ERallatoToothNumber.PRIMARYTOOTH_A && rangeStart <= ERallatoToothNumber.PRIMARYTOOTH_T && displayTooth.DentitionState != EDentitionState.Primary) || ((rangeStart < ERallatoToothNumber.ADULTTOOTH_1 || rangeStart > ERallatoToothNumber.ADULTTOOTH_32) && (rangeStart < ERallatoToothNumber.PRIMARYTOOTH_A || rangeStart > ERallatoToothNumber.PRIMARYTOOTH_T)))
					{
						continue;
					}
					// A tooth-removing code hides the tooth unless it is only planned, or it is
					// treated but invalidated.
					if (procedureCode.RemoveTooth != 0 && !procedureContainer.IsTreatementPlanned && (procedureContainer.ChartStatus != EChartStatus.Treated || !procedureContainer.IsInvalidated))
					{
						displayTooth.SetHidden(true);
					}
				}
				// Treated but invalidated items are never listed. Other invalidated items are
				// listed and then filtered again in the second pass.
				if (procedureContainer.PaintType != EPaintType.None && (procedureContainer.ChartStatus != EChartStatus.Treated || !procedureContainer.IsInvalidated))
				{
					list.Add(procedureContainer);
				}
			}
			list.Sort(new SortByDate());
			foreach (ProcedureContainer item in list)
			{
				// An item needs a start tooth and a code. An invalidated item passes only when a
				// real ToDate is set (not DateTime.MaxValue) and its TpDate is on or after it.
				if (item.RangeStart != 0 && item.GetProcedureCode() != null && (!item.IsInvalidated || (!(_parentFilter.ToDate == DateTime.MaxValue) && !(item.TpDate < _parentFilter.ToDate))))
				{
					ERallatoToothNumber[] affectedTeeth = item.AffectedTeeth;
					foreach (ERallatoToothNumber eRallatoToothNumber in affectedTeeth)
					{
						PaintInformation paintInformation = new PaintInformation();
						// Each affected tooth is looked up by position - 1, with no range check
						// here.
						DisplayTooth displayTooth2 = _allTeeth[(int)(eRallatoToothNumber.ToothPosition() - 1)];
						if (displayTooth2 == null)
						{
							continue;
						}
						paintInformation.PaintType = item.PaintType;
						paintInformation.ToothNumber = eRallatoToothNumber;
						paintInformation.ChartStatus = item.ChartStatus;
						switch (item.PaintType)
						{
						// Surface paint skips extracted teeth, so an earlier unplanned Missing
						// item on the same tooth suppresses it.
						case EPaintType.Surface:
						case EPaintType.NoGoSurface:
						case EPaintType.LegendNoGoSurface:
						case EPaintType.RTNoGoSurface:
							{
								string separator = ",";
								string occlusalLetters = "OI";
								string facialLetters = "BF";
								if (displayTooth2.Extracted)
								{
									continue;
								}
								if (item.GetProcedureCode().RemoveTooth == 0)
								{
									// Each comma-separated group becomes its own PaintInformation,
									// and the generic one is not added. For example, "MOD,B" gives
									// one entry with Mesial, Occulsal and Distal and a second with
									// Facial. Split keeps at most 10 parts, and the tenth holds
									// the rest.
									string[] surfaceGroups = item.SurfaceActualData.Split(separator.ToCharArray(), 10);
									foreach (string surfaceGroup in surfaceGroups)
									{
										if (surfaceGroup.Length != 0)
										{
											PaintInformation paintInformation2 = new PaintInformation();
											paintInformation2.PaintType = paintInformation.PaintType;
											paintInformation2.ToothNumber = paintInformation.ToothNumber;
											paintInformation2.ChartStatus = paintInformation.ChartStatus;
											paintInformation2.Mesial = surfaceGroup.IndexOf('M', 0) != -1;
											paintInformation2.Occulsal = surfaceGroup.IndexOfAny(occlusalLetters.ToCharArray(), 0) != -1;
											paintInformation2.Distal = surfaceGroup.IndexOf('D', 0) != -1;
											paintInformation2.Lingual = surfaceGroup.IndexOf('L', 0) != -1;
											paintInformation2.Facial = surfaceGroup.IndexOfAny(facialLetters.ToCharArray(), 0) != -1;
											paintInformation2.Classfive = surfaceGroup.IndexOf('5', 0) != -1;
											paintInformation2.SurfaceRestorationFlag = item.SurfaceRestorationCustomizationFlags;
											displayTooth2.AddPaintInfo(paintInformation2);
										}
									}
									continue;
								}
								// A tooth-removing surface code paints no surfaces and goes on to
								// the shared step after the switch.
								break;
							}
						case EPaintType.Crown:
						case EPaintType.ReplacingCrown:
						case EPaintType.ReplacingOrAdded:
						case EPaintType.RemovingCrown:
						case EPaintType.Retained:
						case EPaintType.Temporary:
							displayTooth2.SetCrown(true);
							break;
						case EPaintType.Dentures:
						case EPaintType.ReplacingDentures:
						case EPaintType.AddingToDentures:
							displayTooth2.SetDenture(true);
							break;
						case EPaintType.Pontic:
						case EPaintType.ReplacingPontic:
						case EPaintType.AddingPontic:
							// Pontic and retainer paint also mark the tooth as crowned.
							// MostRecentToothState tests pontic before crown.
							displayTooth2.SetPontic(true, item.ChartStatus);
							displayTooth2.SetCrown(true);
							break;
						case EPaintType.Retainer:
						case EPaintType.ReplacingRetainer:
						case EPaintType.AddingRetainer:
							displayTooth2.SetRetainerCrown(true, item.ChartStatus);
							displayTooth2.SetCrown(true);
							break;
						case EPaintType.Missing:
							// A planned extraction leaves the tooth as it is. An unplanned one
							// wipes paint applied earlier in the sorted list and marks the tooth
							// extracted.
							if (!item.IsTreatementPlanned)
							{
								displayTooth2.ClearPaintInfo();
								displayTooth2.SetExtacted(true);
							}
							break;
						case EPaintType.Unerupted:
							// Unerupted clears earlier paint whether it is planned or not.
							displayTooth2.ClearPaintInfo();
							displayTooth2.SetUnerupted(true);
							break;
						case EPaintType.Implant:
						case EPaintType.ReplacingImplant:
							displayTooth2.SetImplant(true);
							break;
						case EPaintType.ImpactedMesial:
							displayTooth2.SetImpactedMesial(true);
							break;
						case EPaintType.ImpactedDistal:
							displayTooth2.SetImpactedDistal(true);
							break;
						case EPaintType.OtherProblem:
							if (displayTooth2.Extracted)
							{
								continue;
							}
							if (item.GetProcedureCode().RemoveTooth == 0)
							{
								// Mesial is compared with 1, while the other surface flags are
								// copied as they are.
								if (item.Mesial == 1)
								{
									paintInformation.Mesial = true;
								}
								paintInformation.Occulsal = item.Occlusal;
								paintInformation.Distal = item.Distal;
								paintInformation.Lingual = item.Lingual;
								paintInformation.Facial = item.Facial;
								paintInformation.Classfive = item.ClassFive;
							}
							break;
						}
						// Shared step: Unerupted paint is always added, and the tooth is also
						// hidden when the code's RemoveTooth is True.
						if (item.PaintType == EPaintType.Unerupted)
						{
							displayTooth2.AddPaintInfo(paintInformation);
							if (item.GetProcedureCode().RemoveTooth == (short)ERallatoRemoveTooth.True)
							{
								displayTooth2.SetHidden(true);
							}
						}
						else if (item.GetProcedureCode().RemoveTooth == (short)ERallatoRemoveTooth.False || item.IsTreatementPlanned)
						{
							// Reached when the code's RemoveTooth is False or the item is planned.
							// Any other tooth-removing item hides the tooth instead of painting
							// it.
							displayTooth2.AddPaintInfo(paintInformation);
						}
						else
						{
							displayTooth2.SetHidden(true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Universal numbering gives the letter codes UR, UL, LL and LR, and any other system gives
		/// the two-digit codes 10 to 40. A value outside the four quadrants returns an empty
		/// string. GetPositionFromString reads both forms back.
		/// </summary>
		public static string GetQuadrantString(EMouthQuadrant equad)
		{
			string result = string.Empty;
			switch (equad)
			{
			case EMouthQuadrant.Upper_Right:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "UR";
				}
				else
				{
					result = "10";
				}
				break;
			case EMouthQuadrant.Upper_Left:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "UL";
				}
				else
				{
					result = "20";
				}
				break;
			case EMouthQuadrant.Lower_Left:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "LL";
				}
				else
				{
					result = "30";
				}
				break;
			case EMouthQuadrant.Lower_Right:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "LR";
				}
				else
				{
					result = "40";
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Maps a quadrant, arch or sextant code back to a number, matching whole strings
		/// case-insensitively in either numbering form. Kinds share results: 1 comes from UR, 10,
		/// UP, 01, 03 or S1, so the caller must know which kind it asked for. Arches give 1 or 2
		/// and sextants give 1 to 6. Anything else returns 0, and a null string throws when ToUpper
		/// is called.
		/// </summary>
		public static short GetPositionFromString(string positionString)
		{
			if (positionString.ToUpper().CompareTo("UR") == 0 || positionString.ToUpper().CompareTo("10") == 0 || positionString.ToUpper().CompareTo("UP") == 0 || positionString.ToUpper().CompareTo("01") == 0 || positionString.ToUpper().CompareTo("03") == 0 || positionString.ToUpper().CompareTo("S1") == 0)
			{
				return 1;
			}
			if (positionString.ToUpper().CompareTo("UL") == 0 || positionString.ToUpper().CompareTo("20") == 0 || positionString.ToUpper().CompareTo("LO") == 0 || positionString.ToUpper().CompareTo("02") == 0 || positionString.ToUpper().CompareTo("04") == 0 || positionString.ToUpper().CompareTo("S2") == 0)
			{
				return 2;
			}
			if (positionString.ToUpper().CompareTo("LL") == 0 || positionString.ToUpper().CompareTo("30") == 0 || positionString.ToUpper().CompareTo("05") == 0 || positionString.ToUpper().CompareTo("S3") == 0)
			{
				return 3;
			}
			if (positionString.ToUpper().CompareTo("LR") == 0 || positionString.ToUpper().CompareTo("40") == 0 || positionString.ToUpper().CompareTo("06") == 0 || positionString.ToUpper().CompareTo("S4") == 0)
			{
				return 4;
			}
			if (positionString.ToUpper().CompareTo("S5") == 0 || positionString.ToUpper().CompareTo("07") == 0)
			{
				return 5;
			}
			if (positionString.ToUpper().CompareTo("S6") == 0 || positionString.ToUpper().CompareTo("08") == 0)
			{
				return 6;
			}
			return 0;
		}

		/// <summary>
		/// Gives S1 to S6 under Universal numbering and 03 to 08 otherwise. Unknown values give two
		/// spaces rather than the empty string the quadrant and arch helpers return.
		/// </summary>
		public static string GetSextantString(EMouthSextant esex)
		{
			string empty = string.Empty;
			if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
			{
				switch (esex)
				{
				case EMouthSextant.Sextant_1:
					empty = "S1";
					break;
				case EMouthSextant.Sextant_2:
					empty = "S2";
					break;
				case EMouthSextant.Sextant_3:
					empty = "S3";
					break;
				case EMouthSextant.Sextant_4:
					empty = "S4";
					break;
				case EMouthSextant.Sextant_5:
					empty = "S5";
					break;
				case EMouthSextant.Sextant_6:
					empty = "S6";
					break;
				default:
					empty = "  ";
					break;
				}
			}
			else
			{
				switch (esex)
				{
				case EMouthSextant.Sextant_1:
					empty = "03";
					break;
				case EMouthSextant.Sextant_2:
					empty = "04";
					break;
				case EMouthSextant.Sextant_3:
					empty = "05";
					break;
				case EMouthSextant.Sextant_4:
					empty = "06";
					break;
				case EMouthSextant.Sextant_5:
					empty = "07";
					break;
				case EMouthSextant.Sextant_6:
					empty = "08";
					break;
				default:
					empty = "  ";
					break;
				}
			}
			return empty;
		}

		/// <summary>
		/// Gives UP or LO under Universal numbering and 01 or 02 otherwise. GetPositionFromString
		/// turns these into 1 and 2.
		/// </summary>
		public static string GetArchString(EMouthArch eArch)
		{
			string result = string.Empty;
			switch (eArch)
			{
			case EMouthArch.Upper:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "UP";
				}
				else
				{
					result = "01";
				}
				break;
			case EMouthArch.Lower:
				if (RallatoSysCache.Practice.ToothNumberingSystem == EToothNumberingSystem.Universal)
				{
					result = "LO";
				}
				else
				{
					result = "02";
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Fixed anatomical names whatever the numbering system, and empty for any other arch
		/// value.
		/// </summary>
		public static string GetArchStringLong(EMouthArch eArch)
		{
			string result = string.Empty;
			switch (eArch)
			{
			case EMouthArch.Upper:
				result = "maxillary";
				break;
			case EMouthArch.Lower:
				result = "mandibular";
				break;
			}
			return result;
		}

		/// <summary>
		/// Formats the number by the practice-wide numbering system, read from RallatoSysCache on
		/// each call.
		/// </summary>
		public static string GetToothString(ERallatoToothNumber eToothNumber)
		{
			return eToothNumber.StringValue(RallatoSysCache.Practice.ToothNumberingSystem);
		}

		/// <summary>The place (1-32) of the tooth in the mouth; 0 for no tooth.</summary>
		public static short GetToothPosition(ERallatoToothNumber eToothNumber)
		{
			return (short)eToothNumber.ToothPosition();
		}

		/// <summary>The tooth standing in the place (1-32) for the dentition.</summary>
		public static ERallatoToothNumber RallatoToothNumber(short toothPosition, EDentitionState state)
		{
			return MouthEnumExtensionHelper.RallatoToothNumber((EToothPosition)toothPosition, state);
		}

		public static bool IsIncisor(ERallatoToothNumber eToothNumber)
		{
			return MouthEnumExtensionHelper.IsIncisor(eToothNumber);
		}

		/// <summary>The quadrant of the place (1-32) by the QUADnBOUND limits; NoQuadrant outside them.</summary>
		public static EProcedureQuadrant Quadrant(short toothPosition)
		{
			if (toothPosition < 1 || toothPosition > (short)QUAD4BOUND)
				return EProcedureQuadrant.NoQuadrant;
			// Bounds are tested in ascending order, so each test only needs the upper limit. For
			// example, a position after UR8 and up to UL16 is UpperLeft.
			if (toothPosition <= (short)QUAD1BOUND)
				return EProcedureQuadrant.UpperRight;
			if (toothPosition <= (short)QUAD2BOUND)
				return EProcedureQuadrant.UpperLeft;
			if (toothPosition <= (short)QUAD3BOUND)
				return EProcedureQuadrant.LowerLeft;
			return EProcedureQuadrant.LowerRight;
		}

		/// <summary>The sextant of the place (1-32) by the SEXTANTnBOUND limits; NoSextant outside them.</summary>
		public static EProcedureSextant Sextant(short toothPosition)
		{
			if (toothPosition < 1 || toothPosition > (short)SEXTANT6BOUND)
				return EProcedureSextant.NoSextant;
			// Uses the same ascending scheme as Quadrant. For example, a position after UR5 and up
			// to UL11 is sextant Two.
			if (toothPosition <= (short)SEXTANT1BOUND)
				return EProcedureSextant.One;
			if (toothPosition <= (short)SEXTANT2BOUND)
				return EProcedureSextant.Two;
			if (toothPosition <= (short)SEXTANT3BOUND)
				return EProcedureSextant.Three;
			if (toothPosition <= (short)SEXTANT4BOUND)
				return EProcedureSextant.Four;
			if (toothPosition <= (short)SEXTANT5BOUND)
				return EProcedureSextant.Five;
			return EProcedureSextant.Six;
		}

		/// <summary>
		/// Raises InfoChangedEvent with this object as sender. With no subscribers nothing happens.
		/// </summary>
		public void OnInfoChanged(POAEventArgs e)
		{
			if (this.InfoChangedEvent != null)
			{
				this.InfoChangedEvent(this, e);
			}
		}

		/// <summary>
		/// Select and both Refresh overloads only raise ObjectRefreshed. They do not repaint the
		/// teeth, which only UpdateTeethInfo does.
		/// </summary>
		public void Select()
		{
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		/// <summary>
		/// Raises ObjectCleared when asked, but leaves the teeth and their paint as they are.
		/// </summary>
		public void Clear(bool FireClearEvent)
		{
			if (FireClearEvent)
			{
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		public void Refresh()
		{
			Refresh(null);
		}

		/// <summary>
		/// The connection is not used.
		/// </summary>
		public void Refresh(Connection con)
		{
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}

		/// <summary>
		/// These per-position queries read the DisplayTooth at position - 1 as last painted by
		/// UpdateTeethInfo. No range check is made here.
		/// </summary>
		public bool ToothIsExtracted(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Extracted;
		}

		public bool ToothIsHidden(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Hidden;
		}

		public bool ToothHasCrown(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Crown;
		}

		public bool ToothHasDenture(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Denture;
		}

		public bool ToothIsImplant(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Implant;
		}

		public bool ToothIsImpactedMesial(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].ImpactedMesial;
		}

		public bool ToothIsImpactedDistal(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].ImpactedDistal;
		}

		public bool ToothIsPontic(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Pontic;
		}

		public bool ToothIsUnerupted(EToothPosition toothPosition)
		{
			return _allTeeth[(int)(toothPosition - 1)].Unerupted;
		}

		#region IPerioMouthFilter Members
		// Perio passes tooth positions as short; they are the same 1-based positions.
		bool IPerioMouthFilter.ToothIsExtracted(short toothPosition) { return ToothIsExtracted((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothHasCrown(short toothPosition) { return ToothHasCrown((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothIsImplant(short toothPosition) { return ToothIsImplant((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothIsImpactedMesial(short toothPosition) { return ToothIsImpactedMesial((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothIsImpactedDistal(short toothPosition) { return ToothIsImpactedDistal((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothIsPontic(short toothPosition) { return ToothIsPontic((EToothPosition)toothPosition); }
		bool IPerioMouthFilter.ToothIsUnerupted(short toothPosition) { return ToothIsUnerupted((EToothPosition)toothPosition); }
		/// <summary>
		/// Setting ToDate through the perio interface writes to the parent filter, the same as the
		/// public ToDate property.
		/// </summary>
		DateTime IPerioMouthFilter.ToDate { get { return _parentFilter.ToDate; } set { _parentFilter.ToDate = value; } }
		#endregion

		public EDentitionState DentitionState(EToothPosition toothPosition)
		{
			// Returns the state the dentition set during the last UpdateTeethInfo.
			return _allTeeth[(int)(toothPosition - 1)].DentitionState;
		}

		/// <summary>
		/// These properties return the fields themselves rather than copies.
		/// </summary>
		public ToothCollection AllTeeth => _allTeeth;

		public ToothCollection UpperLeftQuadrant => _quadUL;

		public ToothCollection UpperRightQuadrant => _quadUR;

		public ToothCollection LowerLeftQuadrant => _quadLL;

		public ToothCollection LowerRightQuadrant => _quadLR;

		public ToothCollection UpperArch => _archTop;

		public ToothCollection LowerArch => _archBottom;

		public ToothCollection RightTeeth => _rightHalf;

		public ToothCollection LeftTeeth => _leftHalf;

		public Patient Patient => _parentFilter.Patient;

		public DateTime ToDate
		{
			get
			{
				return _parentFilter.ToDate;
			}
			set
			{
				_parentFilter.ToDate = value;
			}
		}

		/// <summary>
		/// Repaints and forwards the event unless it is a SpecificDataModified whose objects
		/// include no tooth change. A tooth change replaces the event with one carrying
		/// ToothInMouthChanged and the distinct start positions of the changed procedures. Every
		/// other reason, and SpecificDataModified with no objects, repaints and forwards e as
		/// received.
		/// </summary>
		private void FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
		{
			bool rebuild = true;
			bool toothChanged = false;
			if (e.Reason == EInfoChangedReason.SpecificDataModified && e.ModifiedObjects != null && e.ModifiedObjects.Length != 0)
			{
				List<object> list = new List<object>();
				rebuild = false;
				Object[] modifiedObjects = e.ModifiedObjects;
				foreach (object obj in modifiedObjects)
				{
					// Objects that are not procedures with a code are ignored.
					if (obj is ProcedureContainer procedureContainer && procedureContainer.GetProcedureCode() != null)
					{
						// Tooth and arch codes always count as a tooth change. Surface codes count
						// only for the two small-pit flags or when they carry paint.
						switch (procedureContainer.GetProcedureCode().TreatmentArea)
						{
						case EProcedureTreatmentArea.Tooth:
						case EProcedureTreatmentArea.ArchUpper:
						case EProcedureTreatmentArea.ArchLower:
							toothChanged = true;
							break;
						case EProcedureTreatmentArea.Surface:
							if (procedureContainer.GetProcedureCode().AdditionalCodesFlag == EAdditionalCodesFlag.SmallPitNotExtensive || procedureContainer.GetProcedureCode().AdditionalCodesFlag == EAdditionalCodesFlag.SmallPitInvasive)
							{
								toothChanged = true;
							}
							// The tooth-with-surfaces codes (ToothBased) the chart posts with their
							// surfaces come here too; a painted one changes its tooth.
							else if (procedureContainer.PaintType != EPaintType.None)
							{
								toothChanged = true;
							}
							break;
						}
						if (toothChanged)
						{
							EToothPosition eToothPosition = procedureContainer.RangeStart.ToothPosition();
							// Positions are boxed enums, and Contains compares them by value, so
							// each position is listed once.
							if (!list.Contains(eToothPosition))
							{
								list.Add(eToothPosition);
							}
							rebuild = true;
						}
					}
				}
				if (toothChanged)
				{
					e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ToothInMouthChanged);
					e.ModifiedObjects = list.ToArray();
				}
			}
			// With no tooth change, both the repaint and the event are skipped.
			if (rebuild)
			{
				UpdateTeethInfo();
				OnInfoChanged(e);
			}
		}

		/// <summary>
		/// Selection and refresh notices from the dentition are dropped. SpecificDataModified with
		/// objects repaints first, and other reasons are forwarded without a repaint. The forwarded
		/// event names this object as sender, not the dentition.
		/// </summary>
		private void Dentition_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			if (e.Reason != EInfoChangedReason.NewObjectSelected && e.Reason != EInfoChangedReason.ObjectRefreshed)
			{
				if (e.Reason == EInfoChangedReason.SpecificDataModified && e.ModifiedObjects != null)
				{
					UpdateTeethInfo();
				}
				OnInfoChanged(e);
			}
		}

		/// <summary>
		/// Passes the same args object on, so any change subscribers make to it is seen by the
		/// dentition that raised it.
		/// </summary>
		private void Dentition_InfoChangingEvent(object sender, POAssistCancelEventArgs e)
		{
			OnInfoChanging(e);
		}

		/// <summary>
		/// The first matching test wins, in this order: implant with crown, implant, pontic, crown,
		/// unerupted, extracted or hidden, impacted distal, impacted mesial, then denture. A
		/// pontic, which UpdateTeethInfo also crowns, therefore reports Pontic, and a denture with
		/// no other flag reports OnCrown.
		/// </summary>
		public EPerioToothState MostRecentToothState(EToothPosition toothPosition)
		{
			if (ToothIsImplant(toothPosition) && ToothHasCrown(toothPosition))
			{
				return EPerioToothState.OnImplantWithCrown;
			}
			if (ToothIsImplant(toothPosition))
			{
				return EPerioToothState.OnImplant;
			}
			if (ToothIsPontic(toothPosition))
			{
				return EPerioToothState.Pontic;
			}
			if (ToothHasCrown(toothPosition))
			{
				return EPerioToothState.OnCrown;
			}
			if (ToothIsUnerupted(toothPosition))
			{
				return EPerioToothState.Unerupted;
			}
			if (ToothIsExtracted(toothPosition) || ToothIsHidden(toothPosition))
			{
				return EPerioToothState.Hidden;
			}
			if (ToothIsImpactedDistal(toothPosition))
			{
				return EPerioToothState.ImpactedDistal;
			}
			if (ToothIsImpactedMesial(toothPosition))
			{
				return EPerioToothState.ImpactedMesial;
			}
			if (ToothHasDenture(toothPosition))
			{
				return EPerioToothState.OnCrown;
			}
			return EPerioToothState.None;
		}

		/// <summary>
		/// Within this class it is raised only when the dentition's InfoChangingEvent is forwarded
		/// through OnInfoChanging.
		/// </summary>
		public event CancelablePOAssistEventHandler InfoChangingEvent;

		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if (this.InfoChangingEvent != null)
			{
				this.InfoChangingEvent(this, e);
			}
		}
	}
}
