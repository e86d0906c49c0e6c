/*
 * Creates and saves new procedures for a patient from procedure codes, asking the user for teeth,
 * surfaces, quadrants or sextants when a code needs them. The public static method writes two
 * settings and makes one ProcedureAdder for the whole batch. It then runs the per-code method for
 * each code and joins the results. The per-code method looks up the code and then branches. An
 * unknown code, or a code starting with "xx", only shows a message. A bridge multi-code is split
 * into anchor and in-between codes, and other multi-codes add each sub-code recursively with that
 * sub-code's area settings. A plain code is handled by its treatment area. Each created container
 * is stored with DbAdd and returned. m_UseForAllTeeth carries a "use for all" tooth choice across
 * calls on the same instance, so later codes in the batch skip the tooth dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Rallato.Persist;
using Rallato.Shared.Nondb;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.Progress;

namespace Rallato.Chart.SelectForms
{
	public class ProcedureAdder
	{
		/// <summary>
		/// Tooth choice cached by SelectTeeth when the user picks "use for all". It lives as long
		/// as the instance, which is one public CreateNewProcedures call.
		/// </summary>
		ERallatoToothNumber[] m_UseForAllTeeth = null;
		private ProcedureAdder()
		{
		}

		/// <summary>
		/// Results keep the order of ADACodes, and within each code the order in which procedures
		/// were created. An empty code array gives an empty result and opens no dialog.
		/// </summary>
		public static IProgressItemContainer[] CreateNewProcedures(string[] ADACodes, 
			Patient patient,
			string chartProviderId,
			ERallatoToothNumber[] selectedToothNumbers, 
			EChartStatus esubmitStatus)
		{
			ArrayList procs = new ArrayList();
			// One shared instance, so the cached tooth choice applies to every code in this batch.
			ProcedureAdder procadder = new ProcedureAdder();
			// Both dialog position settings are set to 0 before any dialog of the batch can open.
			RegFuncs.WriteAppSettings("Chart", "SelectDlgXPos", (uint)0);
			RegFuncs.WriteAppSettings("Chart", "SelectDlgYPos", (uint)0);
			foreach (string adaCode in ADACodes)
			{
				procs.AddRange(procadder.CreateNewProcedures(
					patient,
					chartProviderId, 
					selectedToothNumbers, 
					adaCode, 
					esubmitStatus));
			}
			return procs.ToArray(typeof(IProgressItemContainer)) as IProgressItemContainer[];
		}

		/// <summary>
		/// Same as the full overload with no additional info, so surfaces, quadrants and sextants
		/// are asked for or taken from the user.
		/// </summary>
		private IProgressItemContainer[] CreateNewProcedures(Patient patient,
			string chartProviderId,
			ERallatoToothNumber[] selectedToothNumbers, 
			string adaCode, 
			EChartStatus esubmitStatus)
		{
			return CreateNewProcedures(patient, chartProviderId, selectedToothNumbers, adaCode, esubmitStatus, null);
		}

		/// <summary>
		/// With fewer than two teeth it returns false and leaves the out values at their start
		/// values. Otherwise it returns the lowest and highest tooth, whatever their order.
		/// Example: {8, 3, 5} gives 3 and 8.
		/// </summary>
		private bool GetBeginAndEndTeeth(ERallatoToothNumber[] teeth, out ERallatoToothNumber BeginningTooth,
			out ERallatoToothNumber EndingTooth)
		{
			//Initializing the teeth numbers so it forces it to get the 
			//correct numbers below while looping in the teeth that were passed in.
			BeginningTooth = (ERallatoToothNumber)112;
			// The start values make the first tooth replace both of them when it lies between 1
			// and 112.
			EndingTooth = (ERallatoToothNumber)(1);
			if(teeth.Length < 2)
				return false;
			foreach (ERallatoToothNumber tooth in teeth)
			{
				BeginningTooth = (ERallatoToothNumber)Math.Min((short)BeginningTooth, (short)tooth);
				EndingTooth = (ERallatoToothNumber)Math.Max((short)EndingTooth, (short)tooth);
			}
			return true;
		}
		private IProgressItemContainer[] CreateNewProcedures(Patient patient,
			string chartProviderId,
			ERallatoToothNumber[] selectedToothNumbers, 
			string adaCode, 
			EChartStatus esubmitStatus,
			ProcedureAdderAdditionalInfo Info)
		{
			// Surface choice made with "use for all"; it lasts for this call only, unlike the
			// cached teeth.
			string UseForAllSurfaces = "";
			SurfaceRestorationFlags UseForAllFlags = 0;
			ProcedureContainer amp = null, proc = null;
			ArrayList procs  = new ArrayList();
			ERallatoToothNumber BeginningTooth = (ERallatoToothNumber)0;
			ERallatoToothNumber EndingTooth = (ERallatoToothNumber)0;
			ProcedureCodeRecord pr;
			ERallatoToothNumber[] teethRange;

			// query for procedure code
			pr = RallatoSysCache.ProcedureCodes.LookUpByADACode(adaCode);

			// Events stay suspended for the whole call. Every branch, including the dialog
			// cancels, reaches ResumeEvents at the end, because nothing returns early.
			patient.Progress.Items.SuspendEvents();

			// A missing code or a zero id shows an error and returns an empty array.
			if((pr == null) || (pr.CodeId == 0))
			{
				MessageBox.Show(string.Concat("\"", adaCode, "\" is not a valid Code,\r",
					"please enter a valid code."), "Clinical Charting",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else if(pr.Category == 999)  // multi code
			{
				// Only the first matching record is used. An empty collection, or a disabled
				// record, creates nothing and shows no message.
				EntityCollection ec = MultiCodeRecord.LoadByADACode(adaCode);
				if(ec.Count != 0)
				{
					MultiCodeRecord mcr = ec[0] as MultiCodeRecord;

					if(mcr.Enabled != 0)
					{
						if(mcr.Type == (int)MultiCodeType.Bridge)
						{
							// Stays 0 when the range is cancelled or refused, which skips creation
							// below.
							short teethRangeInBetween = 0;
							if(selectedToothNumbers.Length == 1)  // anchor teeth
							{
								// handle calc-bridge range
								MessageBox.Show("Invalid Tooth Range for Bridge Multi-Code", "Clinical Charting");
							}
							else if(selectedToothNumbers.Length == 0) // no anchor
							{
								// Repeats the range dialog until the user cancels, picks fewer
								// than two teeth, or picks anchors that have teeth between them.
								bool bRetry = false;
								do
								{
											bRetry = false;
											if(ToothRangeSelectForm.Select(true, adaCode, out teethRange) == ToothRangeSelectForm.ReturnValue.Cancel)
											{
												break;
											}
											// only get range if there are two or more out there
											if(teethRange.Length >= 2)
											{
												// Only the first and last entries of the returned
												// range are used as anchors.
												BeginningTooth = (ERallatoToothNumber)Math.Min((short)teethRange[0], (short)teethRange[teethRange.Length - 1]);
												EndingTooth = (ERallatoToothNumber)Math.Max((short)teethRange[0], (short)teethRange[teethRange.Length - 1]);

												// Number of teeth between the anchors. Example:
												// anchors 3 and 6 give 6 - 3 - 1 = 2; anchors 3 and
												// 4 give 0, so a message is shown and the dialog
												// reopens.
												teethRangeInBetween = (short)((short)EndingTooth - (short)BeginningTooth - 1);
												if(teethRangeInBetween == 0)
												{
													MessageBox.Show("Invalid Tooth Range for Bridge Multi-Code", "Clinical Charting");
													bRetry = true;
												}
									}
								} while(bRetry);
							}
							else
							{
								// The return value is not checked. Here there are at least two
								// teeth, so the lowest and highest selected teeth become the
								// anchors.
								GetBeginAndEndTeeth(selectedToothNumbers, out BeginningTooth, out EndingTooth);
								teethRangeInBetween = (short)((short)EndingTooth - (short)BeginningTooth - 1);
								if(teethRangeInBetween == 0)
								{
									MessageBox.Show("Invalid Tooth Range for Bridge Multi-Code", "Clinical Charting");
								}
							}

							if(teethRangeInBetween != 0)  // could be cancelled or something else
							{
								// Sub-code 1 is used for both anchors and sub-code 0 for each
								// tooth between them. If either sub-code is missing from the
								// cache, nothing is created.
								ProcedureCodeRecord pcdr2 = RallatoSysCache.ProcedureCodes.LookUpById(mcr.SubCodes[0].CodeId);
								ProcedureCodeRecord pcdr1 = RallatoSysCache.ProcedureCodes.LookUpById(mcr.SubCodes[1].CodeId);
								if((pcdr2 != null) && (pcdr1 != null))
								{
									ERallatoToothNumber[] eftns;
									eftns = new ERallatoToothNumber[1];
									eftns[0] = BeginningTooth;
									// first tooth portion
									procs.AddRange(CreateNewProcedures(patient, chartProviderId, eftns, 
										pcdr1.ADACode, esubmitStatus));
									eftns[0] = EndingTooth;
									// second tooth portion
									procs.AddRange(CreateNewProcedures(patient, chartProviderId, eftns, 
										pcdr1.ADACode, esubmitStatus));
									// inbetween portions
									teethRange = new ERallatoToothNumber[teethRangeInBetween];
									// Fills the consecutive numbers strictly between the anchors.
									// Example: 3 and 6 give {4, 5}.
									for(short i = 0; i < teethRangeInBetween; i++)
									{
										teethRange[i] = (ERallatoToothNumber)((short)BeginningTooth + i + 1);
									}
									procs.AddRange(CreateNewProcedures(patient, chartProviderId, teethRange, 
										pcdr2.ADACode, esubmitStatus));
								}
							}
						}
						else  // not a calcbridge
						{
							int tiLoop;
							// Sub-codes run in order, and each one adds its own procedures.
							for(tiLoop = 0; tiLoop < mcr.NumOfCodes; tiLoop++)
							{
								// create a new procedure record
								pr = new ProcedureCodeRecord(mcr.SubCodes[tiLoop].CodeId);
								// A nested multi-code recurses with the same selected teeth and no
								// sub-code settings.
								if(pr.Category == 999)   // another multicode
								{
									procs.AddRange(this.CreateNewProcedures(patient, chartProviderId, selectedToothNumbers,
										pr.ADACode, esubmitStatus));
								}
								else
								{
									// By default the caller's teeth are used; a fixed tooth on the
									// sub-code can replace them below.
									ERallatoToothNumber[] eftn = selectedToothNumbers;
									ProcedureAdderAdditionalInfo pinfo = null;
									if(pr.TreatmentArea == EProcedureTreatmentArea.Quadrant)
									{
										// A quadrant of 0 leaves pinfo null, so the quadrant
										// dialog is shown for that sub-code.
										if(mcr.SubCodes[tiLoop].Quadrant != 0)
										{
											pinfo = new ProcedureAdderAdditionalInfo();
											pinfo.Quad = mcr.SubCodes[tiLoop].Quadrant;
										}
									}
									else if(pr.TreatmentArea == EProcedureTreatmentArea.Sextant)
									{
										// A sextant of 0 likewise leaves the choice to the sextant
										// dialog.
										if(mcr.SubCodes[tiLoop].Sextant != 0)
										{
											pinfo = new ProcedureAdderAdditionalInfo();
											pinfo.Sextant = mcr.SubCodes[tiLoop].Sextant;
										}
									}
									else
									{
										// Surfaces are passed only for tooth-with-surfaces codes. A
										// fixed tooth number on the sub-code replaces the selected
										// teeth for any other area.
										if((pr.TreatmentArea == EProcedureTreatmentArea.ToothBased) &&
											(mcr.SubCodes[tiLoop].SurfaceSelected()))
										{
											pinfo = new ProcedureAdderAdditionalInfo();
											pinfo.Mesial = mcr.SubCodes[tiLoop].Mesial;
											pinfo.Occlusal = mcr.SubCodes[tiLoop].Occlusal;
											pinfo.Distal = mcr.SubCodes[tiLoop].Distal;
											pinfo.Facial = mcr.SubCodes[tiLoop].Facial;
											pinfo.Lingual = mcr.SubCodes[tiLoop].Lingual;
											pinfo.ClassFive = mcr.SubCodes[tiLoop].ClassFive;
										}
										// A nonzero tooth number on the sub-code replaces the
										// selected teeth for every area handled here, not only
										// tooth-with-surfaces codes.
										ERallatoToothNumber testtoothnum = mcr.SubCodes[tiLoop].ToothNumber;
										if((short)testtoothnum != 0)
										{
											eftn = new ERallatoToothNumber[]{testtoothnum};
										}
									}
									procs.AddRange(CreateNewProcedures(patient, chartProviderId, eftn, 
										pr.ADACode, esubmitStatus, pinfo));
								}
							}
						}
					}
				}
			}
			else if(adaCode.Substring(0, 2) == "xx")
			{
				// Reached only for a known code that is not a multi-code; it shows the message and
				// creates nothing.
				MessageBox.Show("Invalid Multi-Code");
			}
			else
			{
				// fill in the procedure record
				switch(pr.TreatmentArea)
				{
					case EProcedureTreatmentArea.ToothBased:
					case EProcedureTreatmentArea.Tooth:
					case EProcedureTreatmentArea.EPSTXR:
					case EProcedureTreatmentArea.RangeOfTeeth:
						// Zero entries are removed. If nothing is left, the message is shown and
						// the code falls through to the tooth dialog below.
						if(selectedToothNumbers.Length != 0)
						{
							//remove zero teeth
							ArrayList procteeth = new ArrayList();
							foreach(ERallatoToothNumber tooth in selectedToothNumbers)
							{
								if((short)tooth != 0)
									procteeth.Add(tooth);
							}
							selectedToothNumbers = new ERallatoToothNumber[procteeth.Count];
							procteeth.CopyTo(selectedToothNumbers);
							if(selectedToothNumbers.Length == 0)
							{
								MessageBox.Show("A tooth must be selected for this procedure",
									"Clinical Charting");
							}
						}

						if(selectedToothNumbers.Length == 0)
						{
							// Either opens the tooth dialog or returns a copy of the cached batch
							// choice.
							selectedToothNumbers = SelectTeeth(pr.AdditionalCodesFlag, adaCode);
						}

						// Still empty after the dialog, which means it was cancelled, so no
						// procedure is created.
						if(selectedToothNumbers.Length == 0)
						{
							break;
						}

						// make a procedure for each tooth
						ArrayList remainingTeeth = new ArrayList(selectedToothNumbers);
						// Teeth are handled lowest first. Each pass takes element 0 and removes it
						// at the end of the loop.
						remainingTeeth.Sort();
						while(remainingTeeth.Count != 0)
						{
							ERallatoToothNumber etoothnum = (ERallatoToothNumber)remainingTeeth[0];
							// A single-tooth procedure uses the same tooth as range start and
							// range end.
							proc = ProcedureContainer.SetupCreateContainer(patient, 
								pr.CodeId, esubmitStatus, etoothnum, etoothnum);

							// Surfaces are asked for the tooth-with-surfaces codes (area 0).
							if(pr.TreatmentArea == EProcedureTreatmentArea.ToothBased)
							{
								// Surfaces from a multi-code sub-code take priority over asking
								// the user.
								if((Info != null) && (Info.IsAtLeastOneSurfaceSelected()))
								{
									proc.Mesial = (Info.Mesial == true) ? (short)1 : (short)0;
									proc.Occlusal = Info.Occlusal;
									proc.Distal = Info.Distal;
									proc.Lingual = Info.Lingual;
									proc.Facial = Info.Facial;
									proc.ClassFive = Info.ClassFive;
								}
								else if(UseForAllSurfaces.Length == 0)
								{
									//Check if the user wants to apply the surface restriction to the
									//other teeth that are not clicked here.

									//select surfaces
									string s_SurfaceStr = "";
									SurfaceRestorationFlags ssrf = 0;
									// The teeth not yet handled, including the current one, are
									// passed to the surface dialog.
									ERallatoToothNumber[] eDTN = (ERallatoToothNumber[]) remainingTeeth.ToArray(typeof(ERallatoToothNumber));
									SurfaceSelectForm.SurfaceSelectFormReturnValue ssfrv =SurfaceSelectForm.Select(
										adaCode, ref s_SurfaceStr, ref ssrf, eDTN);
									// Cancel leaves the loop. The current container is neither
									// saved nor returned, and the remaining teeth are skipped.
									// Teeth already saved in earlier passes stay saved.
									if(ssfrv == SurfaceSelectForm.SurfaceSelectFormReturnValue.Cancel)
									{
										break;
									}
									else if(ssfrv == SurfaceSelectForm.SurfaceSelectFormReturnValue.UseForAll)
									{
										// Later teeth in this call reuse these surfaces and flags
										// without asking again.
										UseForAllSurfaces = s_SurfaceStr;
										UseForAllFlags = ssrf;
									}
									//s_SurfaceStr contains our surfaces
									proc.SetSurfaces(s_SurfaceStr);
									proc.SurfaceRestorationCustomizationFlags = ssrf;
								}
								else
								{
									proc.SetSurfaces(UseForAllSurfaces);
									proc.SurfaceRestorationCustomizationFlags = UseForAllFlags;
								}
							}

							// Saved before being added to the result list.
							proc.DbAdd(patient, chartProviderId);						

							procs.Add(proc);

							remainingTeeth.RemoveAt(0);
						}
						break;
					case EProcedureTreatmentArea.Quadrant:
						// A quadrant from a sub-code is used directly. It is stored as range
						// start, range end and the surface value.
						if((Info != null) && (Info.Quad != 0))
						{
							proc = ProcedureContainer.SetupCreateContainer(patient, 
								pr.CodeId, esubmitStatus, (ERallatoToothNumber)Info.Quad, (ERallatoToothNumber)Info.Quad);
							proc.SetSurfaces((short)Info.Quad, false, false, false, false, false);
							procs.Add(proc);
							proc.DbAdd(patient, chartProviderId);
						}
						else
						{
							// One procedure is made per returned quadrant; an empty array creates
							// nothing.
							EProcedureQuadrant[] equads = QuadSelectForm.SelectQuadrants(adaCode, selectedToothNumbers);

							//Create a procedure for each quadrant.

							foreach(EProcedureQuadrant quad in equads)
							{
								proc = ProcedureContainer.SetupCreateContainer(patient, 
									pr.CodeId, esubmitStatus, (ERallatoToothNumber)quad, (ERallatoToothNumber)quad);
								//stores as a short.
								proc.SetSurfaces((short)quad, false, false, false, false, false);
								procs.Add(proc);
								proc.DbAdd(patient, chartProviderId);						
							}
						}
						break;
					case EProcedureTreatmentArea.Sextant:
						// A sextant from a sub-code is used directly, in the same way as a
						// quadrant.
						if((Info != null) && (Info.Sextant != 0))
						{
							proc = ProcedureContainer.SetupCreateContainer(patient, 
								pr.CodeId, esubmitStatus, (ERallatoToothNumber)Info.Sextant, (ERallatoToothNumber)Info.Sextant);
							proc.SetSurfaces((short)Info.Sextant, false, false, false, false, false);
							procs.Add(proc);
							proc.DbAdd(patient, chartProviderId);	
						}
						else
						{
							// One procedure is made per returned sextant; an empty array creates
							// nothing.
							EProcedureSextant[] sextants = SextantSelectForm.SelectSextants(adaCode, selectedToothNumbers);

							//Create a procedure for each sextant.

							foreach(EProcedureSextant sext in sextants)
							{
								proc = ProcedureContainer.SetupCreateContainer(patient,
									pr.CodeId, esubmitStatus, (ERallatoToothNumber)sext, (ERallatoToothNumber)sext);
								//stores as a short.
								proc.SetSurfaces((short)sext, false, false, false, false, false);
								procs.Add(proc);
								proc.DbAdd(patient, chartProviderId);						
							}
						}
						break;
					case EProcedureTreatmentArea.FullMouth:
					case EProcedureTreatmentArea.MedicalHistory:
						//Move on to figuring what to do based on the additional codes flag.
						//then this will be an FMauto-generated procedure.

						if(pr.AdditionalCodesFlag == EAdditionalCodesFlag.ToothRange)
						{
							// Asks for teeth, or uses the cached choice, only when none were
							// passed in.
							if(selectedToothNumbers.Length == 0)
							{
								selectedToothNumbers = SelectTeeth(pr.AdditionalCodesFlag, adaCode);
							}

							if(selectedToothNumbers.Length > 0)
							{
								// Needs at least two teeth. Example: {8, 3, 5} makes one procedure
								// for range 3 to 8, and AffectedTeeth keeps all three teeth.
								if(GetBeginAndEndTeeth(selectedToothNumbers, out BeginningTooth, out EndingTooth)) 
								{
									amp = ProcedureContainer.SetupCreateContainer(patient, 
										pr.CodeId, esubmitStatus, BeginningTooth, EndingTooth);
									amp.AffectedTeeth = selectedToothNumbers;
									procs.Add(amp);
									amp.DbAdd(patient, chartProviderId);
								}
								else
								{
									MessageBox.Show("Procedure not posted.  An invalid range was specified",
										"Clinical Charting");
								}
							}
						}
						else if(pr.AdditionalCodesFlag == EAdditionalCodesFlag.FullMouthAreaRange)
						{
							// The range comes from the code record itself, so no dialog is shown.
							amp = ProcedureContainer.SetupCreateContainer(patient, pr.CodeId, esubmitStatus, ((ERallatoToothNumber)pr.RangeStart),
								((ERallatoToothNumber)pr.RangeEnd));
							procs.Add(amp);
							amp.DbAdd(patient, chartProviderId);						
						}
						else
						{
							// No selection has to be made, and no special settings apply.  So just create the procedure
							amp = ProcedureContainer.SetupCreateContainer(patient, pr.CodeId, esubmitStatus, ((ERallatoToothNumber)0),
								((ERallatoToothNumber)0));
							// Range 0 to 0 is used for codes that need no area selection.
							procs.Add(amp);
							amp.DbAdd(patient, chartProviderId);						
						}
						break;
					// Other treatment areas create nothing.
					default:
						break;
				}
			}

			patient.Progress.Items.ResumeEvents();
			return procs.ToArray(typeof(IProgressItemContainer)) as IProgressItemContainer[];
		}

		/// <summary>
		/// Returns the teeth to use for one code, or an empty array on cancel. The dialog gets true
		/// only for FullMouthAreaRange codes.
		/// </summary>
		private ERallatoToothNumber[] SelectTeeth(EAdditionalCodesFlag eflag, string adaCode)
		{
			if(m_UseForAllTeeth != null)
			{
				// use cached
				ERallatoToothNumber[] mm = new ERallatoToothNumber[m_UseForAllTeeth.Length];
				// A copy is returned, so a caller changing the result cannot alter the cache.
				m_UseForAllTeeth.CopyTo(mm, 0);
				return mm;
			}

			//select the teeth.
			ERallatoToothNumber[] teeth;
			ToothRangeSelectForm.ReturnValue rv = ToothRangeSelectForm.ReturnValue.Cancel;

			switch(eflag)
			{
				case EAdditionalCodesFlag.FullMouthAreaRange:
					rv = ToothRangeSelectForm.Select(true, adaCode, out teeth);
					break;
				default:
					rv = ToothRangeSelectForm.Select(false, adaCode, out teeth);
					break;
			}
			if(rv == ToothRangeSelectForm.ReturnValue.Cancel)
			{
				// An empty result is what callers treat as "no teeth, create nothing".
				return new ERallatoToothNumber[0];
			}

			// Cached only on "use for all"; later SelectTeeth calls on this instance then return
			// copies of these teeth without opening the dialog.
			if(rv == ToothRangeSelectForm.ReturnValue.UseForAll)
			{
				// cache the return value for the batch
				m_UseForAllTeeth = new ERallatoToothNumber[teeth.Length];
				teeth.CopyTo((System.Array)m_UseForAllTeeth, 0);
			}

			return teeth;
		}
	}
}
