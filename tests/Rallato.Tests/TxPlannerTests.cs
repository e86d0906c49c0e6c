using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Controls.Tx;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.TxPlanner;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// The Treatment Planner's jobs, through TxPlannerForm as its Main builds it (the session and
	/// TreatmentPlannerOpen right of the start-up gate, the /ID of the command line), driven by its
	/// own tools under Xvfb against the seeded database (John Smith, patient 1, insured on plan 1,
	/// with case 1).
	/// </summary>
	[Collection("Controls")]
	public class TxPlannerTests
	{
		/// <summary>
		/// Runs the body with the planner as Main opens it for the command line. The test host is
		/// one process, so the instance slot Main also claims is left out.
		/// </summary>
		private static void WithPlanner(string[] args, Action<TxPlannerForm> body, bool keepLayout = false)
		{
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, "ADM");
			// a planner closed by an earlier test marked the process closing (one planner a process)
			Rallato.Controls.TxPresenter.TxCaseHelper.IsTxPlannerClosing = false;
			// the layout the program comes with (a layout saved under Mono grows by the form's
			// autoscale each time it is restored)
			if (!keepLayout)
				File.Delete(Rallato.Customizer.Customization.GetCustomFileName("ADM", null, typeof(TxPlannerForm).FullName));
			try
			{
				TxPlannerForm form = (TxPlannerForm)Rallato.Splash.Startup.LaunchObjectConstruction(Rallato.Common.EPelneroModule.TreatmentPlanner,
					(Rallato.Common.Security.EPermission)Password.EPermission.TreatmentPlannerOpen, typeof(TxPlannerForm), args, false);
				Assert.NotNull(form);
				try
				{
					int id = (int)typeof(TxPlannerForm).GetMethod("ProcessCommandLine", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
					if (id != 0)
						Field<Patient>(form, "m_selectedPatient").Select(id);
					form.Show();
					Application.DoEvents();
					body(form);
				}
				finally
				{
					form.Close(true);
				}
			}
			finally
			{
				RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, before);
			}
		}

		/// <summary>Clicks the planner's tool of the key as the user would.</summary>
		private static void Click(Control root, string key)
		{
			ToolStripItem item = Descendants(root).OfType<ToolStrip>().SelectMany(s => Items(s.Items))
				.First(i => i.Tag is ToolBase tool && tool.Key == key);
			item.PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Raises the click of the tool of the key from the planner's toolbars manager without
		/// opening the menus on the way (opening them refreshes the case tree and its selection).
		/// </summary>
		private static void ClickTool(Control owner, string key)
		{
			UltraToolbarsManager manager = Field<UltraToolbarsManager>(owner, "ultraToolbarsManager1");
			Assert.True(manager.Tools[key].SharedProps.Enabled);
			typeof(UltraToolbarsManager).GetMethod("RaiseToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(manager, new object[] { manager.Tools[key], null });
			Application.DoEvents();
		}

		/// <summary>Selects the case's node in the case tree, as a click on it does.</summary>
		private static void SelectCase(TxPlannerForm form, int caseId)
		{
			TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
			TxCaseSetup setup = Field<TxCaseSetup>(bar, "txCaseSetup1");
			setup.ActiveCase = Field<Patient>(form, "m_selectedPatient").Progress.TreatmentCases.AllCases.Cast<TxCase>().Single(c => c.CaseId == caseId);
			Application.DoEvents();
		}

		[Fact]
		public void OpensThePatientOfTheCommandLineWithItsCasesAndSelectsAnother()
		{
			// a new member of Maria's family, without any case (the seeded patients get some from other tests)
			Rallato.PORep.FamilyFile.PatientRecord caseless = new Rallato.PORep.FamilyFile.PatientRecord
			{
				LastName = "Nocase" + Guid.NewGuid().ToString("N").Substring(0, 8), FirstName = "Ann",
				Status = EPatientStatus.Patient, GuarantorId = 4, FamilyId = 4
			};
			Assert.True(caseless.Insert());
			try
			{
				WithPlanner(new[] { "/ID1" }, form =>
				{
					Patient patient = Field<Patient>(form, "m_selectedPatient");
					Assert.Equal(1, patient.PatientId);
					Assert.Contains("Smith", form.Text);
					TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
					Assert.Contains(Field<TxCaseSetup>(bar, "txCaseSetup1").TreatmentCases.AllCases.Cast<TxCase>(), c => c.CaseId == 1);

					// Select Patient: the last name typed in the dialog picks her
					WhenShown<Rallato.Shared.Forms.SelectPatientForm>(dialog =>
					{
						Field<TextBox>(dialog, "_searchTextBox").Text = caseless.LastName;
						Field<ListView>(dialog, "_patientList").Items.Cast<ListViewItem>().Single(i => ((Rallato.PORep.Misc.SelectPatient.SelectPatientRecord)i.Tag).PatientId == caseless.PatientId).Selected = true;
						Field<Button>(dialog, "_okButton").PerformClick();
					});
					Click(form, "SelectPatient");
					form.Refresh();    // drawn again with her (empty) progress notes
					Application.DoEvents();
					Assert.False(form.IsDisposed);
					Assert.Equal(caseless.PatientId, Field<Patient>(form, "m_selectedPatient").PatientId);
					Assert.Equal(caseless.PatientId, bar.SelectedPatient.PatientId);
					Assert.Contains(caseless.LastName, form.Text);
					Assert.Empty(Field<Infragistics.Win.UltraWinTree.UltraTree>(Field<TxCaseSetup>(bar, "txCaseSetup1"), "ultraTree1").Nodes);
				});
			}
			finally
			{
				caseless.Delete();
			}
		}

		[Fact]
		public void CreatesACaseFromTheCaseTreeAndSetsItsPriority()
		{
			WithPlanner(new[] { "/ID4" }, form =>
			{
				TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
				Func<TxCase[]> stored = () => new Patient(4).Progress.TreatmentCases.AllCases.Cast<TxCase>().ToArray();
				int[] before = stored().Select(c => c.CaseId).ToArray();
				ClickTool(setup, "New Case");
				TxCase created = stored().Single(c => !before.Contains(c.CaseId));
				try
				{
					Assert.Equal(created.CaseId, setup.ActiveCase.CaseId);
					ClickTool(setup, "Immediate");
					Assert.Equal(ECasePriority.Immediate, stored().Single(c => c.CaseId == created.CaseId).Priority);
				}
				finally
				{
					created.DbDelete();
				}
			});
		}

		[Fact]
		public void SwitchesTheLayoutsBetweenProgressNotesCaseDetailAndChart()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				Click(form, "View_Layout_View Progress Notes Only");
				Assert.False(Field<Panel>(form, "panelB").Visible);
				Rallato.Controls.ProgressNotes.ProgressNotes notes = Field<Rallato.Controls.ProgressNotes.ProgressNotes>(form, "progressNotes1");
				Assert.True(notes.Visible);
				// John's planned crown on #19 in his progress notes
				Assert.Contains("D2740", notes.GetTabDelimitedTextVersion());

				Click(form, "View_Layout_View Case Detail with Patient Chart");
				Assert.True(Field<Panel>(form, "panelB").Visible);
				Assert.True(Field<Control>(form, "rallato2DTeethControl1").Visible);
				Assert.False(notes.Visible);
				Assert.True(Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Tools["View_Layout_Patient Chart _Charting View"].SharedProps.Enabled);
			});
		}

		[Fact]
		public void UpdatesTheCurrentPatientsPlannedFeesFromTheFeeScheduleAndNotesItOnTheCase()
		{
			// John's planned crown at a fee off the fee schedule
			Func<ProcedureContainer> storedCrown = () => new Patient(1).Progress.Items.TreatmentPlan.OfType<ProcedureContainer>().First(p => p.AdaCode.StartsWith("D2740") && p.TxCaseId != 0);
			ProcedureContainer crown = storedCrown();
			decimal fee = crown.Amount;
			crown.Amount = 1.00m;
			crown.DbUpdate(new Patient(1));
			int caseId = crown.TxCaseId;
			try
			{
				WithPlanner(new[] { "/ID1" }, form =>
				{
					SelectCase(form, caseId);    // the case detail shows the crown's estimates on the old fee
					WhenShown<UpdateFeesForm>(dialog =>
					{
						Assert.Equal("Current Patient", Field<ComboBox>(dialog, "SelComboBox").Text);
						Field<UltraButton>(dialog, "UpdateButton").PerformClick();
					});
					Click(form, "Edit_Update Treatment Plan Fees. . .");

					TxCase stored = new Patient(1).Progress.TreatmentCases.FindCaseById(caseId);
					Assert.Equal(DateTime.Today, stored.MostRecentStatusHistoryRecord.ModifiedDate.Date);
					Assert.StartsWith("Fees updated on " + DateTime.Today.ToShortDateString(), stored.MostRecentStatusHistoryRecord.Comment);

					// the case detail's crown row: the new fee (the PPO's) with the estimates on it
					string html = File.ReadAllText(new DirectoryInfo(RegFuncs.GetPelneroExePath()).GetFiles(System.Diagnostics.Process.GetCurrentProcess().Id + "_txcd*.txp")
						.OrderBy(f => f.LastWriteTime).Last().FullName);
					string row = html.Substring(html.IndexOf("<td>D2740</td>"));
					row = row.Substring(0, row.IndexOf("</tr>"));
					InsEstimator.ProcedureEstData estimate = new InsEstimator.EstimateHelper(1, caseId, Rallato.Guestimate.GuesEnums.GuestimateOptions.Default).GetProcedureEstData(crown.ProcedureId);
					Assert.Equal(920.00m, estimate.Amount);
					System.Globalization.CultureInfo us = new System.Globalization.CultureInfo("en-US");
					Assert.Contains("Estimated insurance: $" + estimate.GetInsuranceEstimate(Rallato.Common.Insurance.EInsurancePosition.Primary).ToString("N2", us), row);
					Assert.Contains("<td class=\"money\">920.00</td><td class=\"money\">" + estimate.PatPortion.ToString("N2", us) + "</td>", row);
				});
			}
			finally
			{
				ProcedureContainer restore = storedCrown();
				restore.Amount = fee;
				restore.DbUpdate(new Patient(1));
			}
		}

		[Fact]
		public void AddsACaseFinancingStatusFromTheSettings()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				string status = "Financed " + Guid.NewGuid().ToString("N").Substring(0, 8);
				Func<Rallato.PORep.TreatmentPlan.TxFinanceDescriptionRecord> stored = () => Rallato.PORep.TreatmentPlan.TxFinanceDescriptionRecord.LoadAll()
					.Cast<Rallato.PORep.TreatmentPlan.TxFinanceDescriptionRecord>().SingleOrDefault(r => r.Description == status);
				WhenShown<TxCaseFinancingSetupForm>(dialog =>
				{
					Field<TextBox>(dialog, "StatusTextBox").Text = "  " + status + " ";
					Field<UltraButton>(dialog, "AddButton").PerformClick();
					Field<UltraButton>(dialog, "OKButton").PerformClick();
				});
				// the Settings group of the explorer bar opened, and its financing button clicked
				TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
				Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(bar, "ultraExplorerBar1").Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>()
					.Single(g => g.Text == "Settings").Selected = true;
				Application.DoEvents();
				UltraButton financing = Field<UltraButton>(Field<TxSettings>(bar, "txSettings1"), "CaseFinancingStatusSetupButton");
				Assert.True(financing.CanSelect);
				financing.PerformClick();
				Application.DoEvents();

				Rallato.PORep.TreatmentPlan.TxFinanceDescriptionRecord added = stored();
				Assert.NotNull(added);
				added.Delete();

				// the estimate expiry chosen there is the one new cases are given
				ComboBox expires = Field<ComboBox>(Field<TxSettings>(bar, "txSettings1"), "EstExpireComboBox");
				expires.SelectedItem = "3 months from current date";
				Assert.Equal(EFutureDateRange.ThreeMonthsFromCurrentDate, TxCaseHelper.CurrentFDR);
				expires.SelectedItem = "1 year from current date";
			});
		}

		[Fact]
		public void TheCaseDetailPaneShowsTheSelectedCasesProceduresWithTheirInsuranceEstimates()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				string folder = RegFuncs.GetPelneroExePath();
				string pattern = System.Diagnostics.Process.GetCurrentProcess().Id + "_txcd*.txp";

				SelectCase(form, 1);

				// the pane's last page (the case may already be the one selected on opening)
				FileInfo shown = new DirectoryInfo(folder).GetFiles(pattern).OrderBy(f => f.LastWriteTime).LastOrDefault();
				Assert.NotNull(shown);
				string html = File.ReadAllText(shown.FullName);
				TxCase shownCase = Field<TxExplorerBar>(form, "txExplorerBar1").CurrentCase;
				Assert.Equal(1, shownCase.CaseId);
				foreach (ProcedureContainer procedure in shownCase.AllProcedures.OfType<ProcedureContainer>())
				{
					Assert.Contains(procedure.AdaCode.Split('.')[0], html);
					// the patient's portion: the fee less the plan's estimate (plan 1 covers every code of the seed)
					InsEstimator.ProcedureEstData estimate = new InsEstimator.EstimateHelper(1, 1, Rallato.Guestimate.GuesEnums.GuestimateOptions.Default).GetProcedureEstData(procedure.ProcedureId);
					Assert.True(estimate.PatPortion < procedure.Amount);
					Assert.Contains(estimate.PatPortion.ToString("C", new System.Globalization.CultureInfo("en-US")), html);
				}
			});
		}

		[Fact]
		public void MarksTheSelectedProcedurePreTreatmentEstimateNeededAndClearsIt()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
				SelectCase(form, 1);
				// selects the case's first procedure in the case tree (the tree is rebuilt after each change)
				Func<int, int> selectProcedure = id =>
				{
					RallatoProcNode node = Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1")
						.Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().SelectMany(n => n.Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>())
						.OfType<RallatoProcNode>().First(n => id == 0 || n.Procedure.ProcedureId == id);
					node.Selected = true;
					Application.DoEvents();
					return node.Procedure.ProcedureId;
				};
				int procId = selectProcedure(0);
				Func<EPreAuthStatus> stored = () => new Patient(1).Progress.Items.All.OfType<ProcedureContainer>().Single(p => p.ProcedureId == procId).PreAuthStatus;

				ClickTool(form, "Needed");
				Assert.Equal(EPreAuthStatus.Needed, stored() & EPreAuthStatus.Needed);
				selectProcedure(procId);
				ClickTool(form, "Clear");
				Assert.Equal(EPreAuthStatus.Unset, stored() & EPreAuthStatus.Needed);
			});
		}

		[Fact]
		public void ShowsThePatientsInsuranceNotesAndBenefitsFromThePlan()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				// the primary plan's carrier and its note (seeded for carrier 1)
				string[] note = null;
				WhenShown<Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceNoteForm>(dialog =>
				{
					note = new[] { dialog.Text, Descendants(dialog).Single(c => c.Name == "InsuranceCompanyLabel").Text, Descendants(dialog).Single(c => c.Name == "InsNoteTextEditor").Text };
					dialog.Close();
				});
				Click(form, "View_Primary Dental Insurance Notes");
				Assert.Equal(new[] { "Primary Dental Insurance Note - Smith, John A (Jack)", "Delta Dental PPO", "Crowns: pre-treatment estimate required." }, note);

				Click(form, "View_Insurance Benefits");
				Form benefits = Application.OpenForms.Cast<Form>().Single(f => f is Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceBenefitsDetailsForm);
				try
				{
					Func<string, string> label = name => Descendants(benefits).Single(c => c.Name == name).Text;
					// plan 1: $1500 a year per person, $50 standard deductible per person, $150 a family
					Assert.Equal("1500", label("PatPriAnnualBenL").Split('.')[0]);
					Assert.Equal("50", label("PatPriStandardTotal").Split('.')[0]);
					Assert.Equal("150", label("FamPriStandardTotal").Split('.')[0]);
				}
				finally
				{
					benefits.Close();
				}
			});
		}

		[Fact]
		public void DisablesTheInsuranceToolsWhenThePatientIsDeselected()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				UltraToolbarsManager manager = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
				string[] tools = { "View_Primary Dental Insurance Notes", "Needed", "Clear" };
				Assert.All(tools, key => Assert.True(manager.Tools[key].SharedProps.Enabled));

				Field<Patient>(form, "m_selectedPatient").Clear(true);
				Application.DoEvents();
				Assert.All(tools, key => Assert.False(manager.Tools[key].SharedProps.Enabled));
			});
		}

		/// <summary>
		/// A plan that never renews (renew month 0) estimates on this year's totals: Maria's family
		/// (patient 4) has met its 150.00 standard deductible and used 2800.00 of its 3000.00
		/// maximum, so her root canal (procedure 7, 980.00 at 50%) takes no deductible and the
		/// 200.00 left.
		/// </summary>
		[Fact]
		public void EstimatesAPlanThatNeverRenewsOnThisYearsTotals()
		{
			var plan = new Rallato.PORep.Misc.Guestimate.InsCarrierRecord { InsId = 901, InsTableId = 901, RenewMonth = 0, MaxCovPerson = 1000, MaxCovFamily = 3000, StdDedPerson = 50, StdDedFamily = 150 };
			var coverage = new Rallato.PORep.Misc.Guestimate.InsTab2Record { InsTabId = 901, BegProc = "D0000", EndProc = "D9999", PercentPay = 50 };
			var insured = new Rallato.PORep.Misc.Guestimate.InsuredRecord { InsuredId = 901, InsPlanId = 901, InsPartyId = 4, FamStdDeductMet = 150, FamilyBenefits = 2800 };
			var patient = new Rallato.PORep.Misc.Guestimate.PatRecord(4);
			Assert.True(plan.Insert() && coverage.Insert() && insured.Insert());
			try
			{
				patient.PrInsuredId = 901;
				Assert.True(patient.Update());

				var estimator = new Rallato.Guestimate.InsuranceEstimator(4);
				Assert.Equal(0.00m, estimator.GetPrimaryDeductible(7));
				Assert.Equal(200.00m, estimator.GetPrimaryInsEstimate(7));
				// the benefits window still shows no renewal month (NA for the expiry)
				Assert.Equal(0, new InsEstimator.EstimateHelper(4, 0, Rallato.Guestimate.GuesEnums.GuestimateOptions.HistoryLess).GetInsuranceBenefits(4, Rallato.Common.Insurance.EInsurancePosition.Primary, false).RenewMonth);
			}
			finally
			{
				patient.PrInsuredId = 0;
				patient.Update();
				insured.Delete();
				coverage.Delete();
				plan.Delete();
			}
		}

		/// <summary>Answers the next message box shown (Mono's own form) with the button of the text.</summary>
		private static void AnswerMessageBox(string button)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
				if (box == null)
					return;
				timer.Stop();
				timer.Dispose();
				Descendants(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
			};
			timer.Start();
		}

		[Fact]
		public void PrintsTheSelectedCaseFromThePrintMenu()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				SelectCase(form, 1);  // the seeded case, with its procedures
				TxCase selected = Field<TxExplorerBar>(form, "txExplorerBar1").CurrentCase;
				WhenShown<RptTreatmentCase.TreatmentCaseDlg>(dialog =>
				{
					((Infragistics.Win.UltraWinEditors.UltraCheckEditor)Descendants(dialog).Single(c => c.Name == "checkBoxPrintPreview")).Checked = true;
					((Button)Descendants(dialog).Single(c => c.Name == "OKButton")).PerformClick();
				});
				WhenShown<RallatoPrint.PrintPreviewDlg>(preview => Descendants(preview).OfType<Button>().Single(b => b.Text == "Print").PerformClick());
				string printed = PrintedText(() => ClickTool(form, "CurrentCase"));

				Assert.Contains("Name: " + new Patient(1).Name_FML, printed);
				Assert.Contains("CaseName: " + selected.Description, printed);
				Assert.NotEmpty(selected.FilteredProcedures);
				foreach (ProcedureContainer procedure in selected.FilteredProcedures.OfType<ProcedureContainer>())
				{
					Assert.Contains("ProcCode: " + procedure.AdaCode.Split('.')[0], printed);
					Assert.Contains("ProcAmount: " + procedure.Amount.ToString("0.00"), printed);
				}
			});
		}

		[Fact]
		public void PresentsTheCaseAsProposedAndStartsPresenterWithIt()
		{
			string before = RegFuncs.GetInfString("TxPlanner", "Proposed", "0");
			try
			{
				WithPlanner(new[] { "/ID4" }, form =>
				{
					// the setting the user ticks in the Settings group
					Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(Field<TxSettings>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txSettings1"), "ProposedUltraChk").Checked = true;
					TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
					int[] existing = new Patient(4).Progress.TreatmentCases.AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
					ClickTool(setup, "New Case");
					TxCase created = new Patient(4).Progress.TreatmentCases.AllCases.Cast<TxCase>().Single(c => !existing.Contains(c.CaseId));
					try
					{
						SelectCase(form, created.CaseId);
						Click(form, "SwitchToPresenterMenuItem");
						Assert.Equal(ECaseStatus.Proposed, new Patient(4).Progress.TreatmentCases.FindCaseById(created.CaseId).Status);

						string line = "Presenter.exe /ID4 /CHND" + form.Handle + "/DATE0 /CASEID" + created.CaseId;
						System.Diagnostics.Process presenter = null;
						for (int wait = 0; presenter == null && wait < 100; wait++)
						{
							System.Threading.Thread.Sleep(50);
							presenter = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p =>
							{
								try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' ').Contains(line); }
								catch (Exception) { return false; }
							});
						}
						Assert.NotNull(presenter);
						presenter.Kill();
					}
					finally
					{
						created.DbDelete();
					}
				});
			}
			finally
			{
				RegFuncs.WriteInfString("TxPlanner", "Proposed", before);
			}
		}

		[Fact]
		public void ShowsThePatientsMoreInformationAndSavesTheLayoutOnExit()
		{
			const string key = "View_Toolbars_Patient Information";
			WithPlanner(new[] { "/ID1" }, form =>
			{
				// the More Information shortcut shows John's chart number
				string chart = null;
				WhenShown<Rallato.Shared.Forms.MoreInformationForm>(dialog =>
				{
					chart = Field<Label>(dialog, "ChartValue").Text;
					dialog.Close();
				});
				Click(form, "SwitchToMoreInformation");
				Assert.Equal("SMI001", chart);

				Click(form, key);    // hides the patient information toolbar
				Assert.False(Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Toolbars["TxPatientInfoToolbar"].Visible);
				Click(form, "Exit");
				Assert.False(form.Visible);
			});
			WithPlanner(new[] { "/ID1" }, form =>
			{
				UltraToolbarsManager manager = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
				Assert.False(((StateButtonTool)manager.Tools[key]).Checked);
				Assert.False(manager.Toolbars["TxPatientInfoToolbar"].Visible);
			}, true);
		}

		[Fact]
		public void EditsCasesFromTheCaseTree()
		{
			WithPlanner(new[] { "/ID3" }, form =>
			{
				TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
				Infragistics.Win.UltraWinTree.UltraTree tree = Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1");
				Func<TreatmentCases> stored = () => new Patient(3).Progress.TreatmentCases;
				Func<int, TxCase> storedCase = id => stored().FindCaseById(id);
				Action<string> menu = name => { Field<MenuItem>(setup, name).PerformClick(); Application.DoEvents(); };
				int[] before = stored().AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
				TxCase oldDefault = stored().DefaultCase;
				string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
				ClickTool(setup, "New Case");
				TxCase created = stored().AllCases.Cast<TxCase>().Single(c => !before.Contains(c.CaseId));
				try
				{
					// Rename: the name typed in the label edit the new case opens
					typeof(TreeView).GetMethod("OnAfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(tree, new object[] { new NodeLabelEditEventArgs(tree.ActiveNode, " Crowns " + tag + " ") });
					Assert.Equal("Crowns " + tag, storedCase(created.CaseId).Description);

					// Set as the patient's default treatment plan
					menu("setasDefaultCasePopupMenuItem");
					Assert.Equal(created.CaseId, stored().DefaultCase.CaseId);

					// An alternate of the case, linked with it
					WhenShown<Rallato.Controls.Tx.Helper_Forms.TxCreateAlternateCaseForm>(dialog =>
					{
						Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(dialog, "AlternateCaseNameTextEditor").Text = "Bridge " + tag;
						Field<UltraButton>(dialog, "OKButton").PerformClick();
					});
					menu("createAlternateCasePopupMenuItem");
					TxCase alternate = stored().AllCases.Cast<TxCase>().Single(c => c.Description == "Bridge " + tag);
					Assert.Contains(alternate.AlternateCaseSet.Cases, c => c.CaseId == created.CaseId);

					// Accepting the alternate rejects the case linked to it
					SelectCase(form, alternate.CaseId);
					AnswerMessageBox("OK");
					ClickTool(setup, "Accepted");
					Assert.Equal(ECaseStatus.Accepted, storedCase(alternate.CaseId).Status);
					Assert.Equal(ECaseStatus.Rejected, storedCase(created.CaseId).Status);

					// Unlinked, then deleted
					SelectCase(form, alternate.CaseId);
					menu("unlinkCasePopupMenuItem");
					Assert.Null(storedCase(alternate.CaseId).AlternateCaseSet);
					SelectCase(form, alternate.CaseId);
					AnswerMessageBox("OK");
					ClickTool(setup, "Delete Case");
					Assert.Null(storedCase(alternate.CaseId));
				}
				finally
				{
					TreatmentCases cases = stored();
					if (oldDefault != null)
						cases.SetDefaultCase(cases.FindCaseById(oldDefault.CaseId));
					foreach (TxCase c in stored().AllCases.Cast<TxCase>().Where(c => !before.Contains(c.CaseId)))
					{
						c.TxCaseRecord.IsDefault = false;    // a default case is kept from deletion
						c.TxCaseRecord.Update();
						c.DbDelete();
					}
				}
			});
		}

		/// <summary>Opens the Settings group of the explorer bar and clicks its button of the name.</summary>
		private static void ClickSetting(TxPlannerForm form, string button)
		{
			TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
			Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(bar, "ultraExplorerBar1").Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>()
				.Single(g => g.Text == "Settings").Selected = true;
			Application.DoEvents();
			Field<UltraButton>(Field<TxSettings>(bar, "txSettings1"), button).PerformClick();
			Application.DoEvents();
		}

		[Fact]
		public void SetsUpACaseNoteTemplateAndAPatientFriendlyDescription()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
				WhenShown<TxCaseNoteTemplateSetupForm>(dialog =>
				{
					Field<TextBox>(dialog, "TemplateNameTextBox").Text = "Implant " + tag;
					Field<TextBox>(dialog, "TemplateTextBox").Text = "Implant consult " + tag;
					Field<UltraButton>(dialog, "AddButton").PerformClick();
					Field<UltraButton>(dialog, "OKButton").PerformClick();
				});
				ClickSetting(form, "CaseNoteTemplateSetupButton");
				Rallato.PORep.TreatmentPlan.TxTemplateNameRecord template = Rallato.PORep.TreatmentPlan.TxTemplateNameRecord.LoadAll()
					.Cast<Rallato.PORep.TreatmentPlan.TxTemplateNameRecord>().Single(r => r.Description == "Implant " + tag);
				Rallato.PORep.TreatmentPlan.NotesTxTemplateRecord note = new Rallato.PORep.TreatmentPlan.NotesTxTemplateRecord(template.NoteTemplateId);
				try
				{
					Assert.Equal("Implant consult " + tag, note.Text);
					// the new template is offered as the default case note; chosen, it is the note
					// a new case is stored with and read back with
					TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
					ComboBox defaultNote = Field<ComboBox>(Field<TxSettings>(bar, "txSettings1"), "CaseNoteTemplateComboBox");
					defaultNote.SelectedItem = defaultNote.Items.Cast<object>().Single(i => i.ToString() == "Implant " + tag);
					TxCase created = NewCase(Field<TxCaseSetup>(bar, "txCaseSetup1"), 1);
					try
					{
						Assert.Equal("Implant consult " + tag, new Rallato.PORep.TreatmentPlan.TxCaseRecord.NotesTxCaseRecord(created.CaseId).Text);
						Assert.Equal("Implant consult " + tag, created.Note);
						// the case note is edited in Supporting Information, whose Update button shows at the default size
						Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(bar, "ultraExplorerBar1").Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>()
							.Single(g => g.Text == "Supporting Information").Selected = true;
						Application.DoEvents();
						TxSupportingInfo info = Field<TxSupportingInfo>(bar, "txSupportingInfo1");
						Assert.True(info.ClientRectangle.Contains(Field<UltraButton>(info, "UpdateBtn").Bounds));

						// [NONE] chosen, the settings loaded again choose no default case note
						defaultNote.SelectedItem = "[NONE]";
						using (Form host = new Form())
						using (TxSettings again = new TxSettings())
						{
							host.Controls.Add(again);
							host.Show();
							Application.DoEvents();
							Assert.Null(TxCaseHelper.DefaultCaseTemplate);
						}
					}
					finally
					{
						defaultNote.SelectedItem = "[NONE]";
						created.DbDelete();
					}
				}
				finally
				{
					note.Delete();
					template.Delete();
				}

				// the root canal's patient-friendly description, edited in its row and saved
				WhenShown<Rallato.Controls.Tx.Helper_Forms.TxProcPatFriendlyDescForm>(dialog =>
				{
					DataGridViewRow row = Field<DataGridView>(dialog, "grid").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "D3330");
					row.Cells[3].Value = "Root canal " + tag;
					Field<Button>(dialog, "saveButton").PerformClick();
				});
				ClickSetting(form, "PatFriendlyDescButton");
				Rallato.PORep.Misc.ProcPatientFriendlyRecord rootCanal = new Rallato.PORep.Misc.ProcPatientFriendlyRecord(7);
				try
				{
					Assert.Equal("Root canal " + tag, rootCanal.LaymanDescription);
				}
				finally
				{
					rootCanal.LaymanDescription = "Root canal";
					rootCanal.Update();
				}
			});
		}

		[Fact]
		public void ShowsTheCaseDetailWithAnotherFeeSchedule()
		{
			WithPlanner(new[] { "/ID1" }, form =>
			{
				UltraToolbarsManager manager = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
				Rallato.Controls.TxPresenter.PaneBSettingOptions options = Rallato.Controls.TxPresenter.TxCaseHelper.PaneBSettingOptions;
				bool shownBefore = options.View_ProcedureInformation_OtherFee;
				SelectCase(form, 1);
				// the Other Fee column chosen in the procedure information columns
				WhenShown<ProcedureInfoDialog>(dialog =>
				{
					Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(dialog, "OtherFeeChk").Checked = true;
					Field<UltraButton>(dialog, "OKBtn").PerformClick();
				});
				Click(form, "View_Procedure Information");
				WhenShown<Rallato.Shared.Forms.SelectFeeSchedule.SelectFeeScheduleForm>(dialog =>
				{
					ListBox list = Field<ListBox>(dialog, "_list");
					list.SelectedIndex = list.Items.Cast<object>().Select(i => list.GetItemText(i)).ToList().FindIndex(t => t.Contains("Insurance PPO"));
					Field<Button>(dialog, "_okButton").PerformClick();
				});
				Click(form, "View_Procedure Information_Select Other Fee. . .");
				try
				{
					Assert.Equal("&Other Fee (Insurance PPO)", manager.Tools["View_Procedure Information_Other Fee"].SharedProps.Caption);
					FileInfo shown = new DirectoryInfo(RegFuncs.GetPelneroExePath()).GetFiles(System.Diagnostics.Process.GetCurrentProcess().Id + "_txcd*.txp")
						.OrderBy(f => f.LastWriteTime).Last();
					string html = File.ReadAllText(shown.FullName);
					// the PPO fees of John's composite and crown: 80 percent of the standard fee
					Assert.Contains("$132.00", html);
					Assert.Contains("$920.00", html);
				}
				finally
				{
					// the pane's settings are saved on closing: the column and schedule as they were
					options.FeeScheduleId = 0;
					options.View_ProcedureInformation_OtherFee = shownBefore;
				}
			});
		}

		/// <summary>Adds a planned procedure of the code on the tooth for the patient; gives its id.</summary>
		private static int AddPlannedProcedure(int patientId, string code, int tooth)
		{
			int id = ProcedureContainer.AddUsingXML(null, new Patient(patientId), "<Procedure><PatId>" + patientId + "</PatId><ADACode>" + code
				+ "</ADACode><Tooth>" + tooth + "</Tooth><proceduretype>105</proceduretype><ProvId>DR1</ProvId><Amount>100.00</Amount></Procedure>").ReturnId;
			Assert.NotEqual(0, id);
			// planned procedures without a case belong to the patient's default case, which the planner makes when missing
			TreatmentCases cases = new Patient(patientId).Progress.TreatmentCases;
			if (cases.DefaultCase == null)
				TxCaseHelper.CreateNewDefaultCase(cases);
			return id;
		}

		/// <summary>The procedure's node in the case tree (the tree is rebuilt after each change).</summary>
		private static RallatoProcNode ProcNode(TxCaseSetup setup, int procedureId)
		{
			return Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1").Nodes.SelectMany(n => n.Nodes)
				.OfType<RallatoProcNode>().Single(n => n.Procedure.ProcedureId == procedureId);
		}

		/// <summary>Right-clicks the node of the case tree and clicks the item of the text in the menu it opens.</summary>
		private static void ContextMenuClick(TxCaseSetup setup, Infragistics.Win.UltraWinTree.UltraTreeNode node, string text)
		{
			Infragistics.Win.UltraWinTree.UltraTree tree = node.Control;
			System.Drawing.Point at = new System.Drawing.Point(node.Bounds.Left + 2, node.Bounds.Top + node.Bounds.Height / 2);
			typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0) });
			ContextMenu menu = Field<ContextMenu>(setup, "contextMenuCase");
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { EventArgs.Empty });
			MenuItem item = menu.MenuItems.Cast<MenuItem>().Single(i => i.Text == text);
			Assert.True(item.Enabled);
			item.PerformClick();
			Application.DoEvents();
		}

		[Fact]
		public void PutsPlannedProceduresInVisitsFromTheCaseTree()
		{
			// two planned procedures of Tommy's, in his default case
			int composite = AddPlannedProcedure(3, "D2391", 3), crown = AddPlannedProcedure(3, "D2740", 14);
			try
			{
				WithPlanner(new[] { "/ID3" }, form =>
				{
					TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
					Func<int, short> stored = id => new ProcedureRecord(null, id).TxCaseVistNumber;
					int caseId = new Patient(3).Progress.TreatmentCases.DefaultCase.CaseId;
					SelectCase(form, caseId);

					// the composite in a new visit (the Create Visit button), the crown moved to it, then to a new one
					ProcNode(setup, composite).Control.ActiveNode = ProcNode(setup, composite);    // clicked
					Field<UltraButton>(setup, "CreateVisitBtn").PerformClick();
					Application.DoEvents();
					Assert.Equal(1, stored(composite));
					ContextMenuClick(setup, ProcNode(setup, crown), "Move to Visit 1");
					Assert.Equal(1, stored(crown));
					ContextMenuClick(setup, ProcNode(setup, crown), "Move to Visit 2 (NEW)");
					Assert.Equal(2, stored(crown));

					// a reloaded patient has them in their visits
					Assert.Equal(new short[] { 1, 2 }, new Patient(3).Progress.TreatmentCases.FindCaseById(caseId).AllProcedures
						.OfType<ProcedureContainer>().Where(p => p.ProcedureId == composite || p.ProcedureId == crown).Select(p => p.TxCaseVistNumber));
					// each shows its visit's tile in the tree, and the case detail groups them by visit
					Assert.Single(ProcNode(setup, composite).LeftImages);
					Assert.Single(ProcNode(setup, crown).LeftImages);
					SelectCase(form, caseId);
					string html = File.ReadAllText(new DirectoryInfo(RegFuncs.GetPelneroExePath()).GetFiles(System.Diagnostics.Process.GetCurrentProcess().Id + "_txcd*.txp")
						.OrderBy(f => f.LastWriteTime).Last().FullName);
					Assert.True(html.IndexOf("Visit 1") < html.IndexOf("D2391") && html.IndexOf("D2391") < html.IndexOf("Visit 2") && html.IndexOf("Visit 2") < html.IndexOf("D2740"), html);
				});
			}
			finally
			{
				new ProcedureRecord(null, composite).Delete(null);
				new ProcedureRecord(null, crown).Delete(null);
			}
		}

		/// <summary>Creates a case with the case tree's New Case tool; gives it.</summary>
		private static TxCase NewCase(TxCaseSetup setup, int patientId)
		{
			int[] before = new Patient(patientId).Progress.TreatmentCases.AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
			ClickTool(setup, "New Case");
			return new Patient(patientId).Progress.TreatmentCases.AllCases.Cast<TxCase>().Single(c => !before.Contains(c.CaseId));
		}

		/// <summary>Deletes the cases of the patient not in the list, with their procedures.</summary>
		private static void DeleteCasesExcept(int patientId, int[] keep)
		{
			foreach (TxCase c in new Patient(patientId).Progress.TreatmentCases.AllCases.Cast<TxCase>().Where(c => !keep.Contains(c.CaseId)))
				c.DbDelete();
		}

		[Fact]
		public void MovesProceduresBetweenCasesAndDeletesThemFromTheCaseTree()
		{
			int composite = AddPlannedProcedure(3, "D2391", 3), crown = AddPlannedProcedure(3, "D2740", 14);
			int[] cases = new Patient(3).Progress.TreatmentCases.AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
			try
			{
				WithPlanner(new[] { "/ID3" }, form =>
				{
					TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
					Infragistics.Win.UltraWinTree.UltraTree tree = Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1");
					Func<int, int> storedCase = id => new ProcedureRecord(null, id).TxCaseId;
					int defaultCase = new Patient(3).Progress.TreatmentCases.DefaultCase.CaseId;
					TxCase created = NewCase(setup, 3);

					// the composite dragged from the default case and dropped on the new case
					SelectCase(form, defaultCase);
					tree.ActiveNode = ProcNode(setup, composite);
					RallatoCaseNode target = tree.Nodes.OfType<RallatoCaseNode>().Single(n => n.Case.CaseId == created.CaseId);
					System.Drawing.Point drop = tree.PointToScreen(new System.Drawing.Point(target.Bounds.Left + 2, target.Bounds.Top + target.Bounds.Height / 2));
					DragEventArgs drag = new DragEventArgs(new DataObject(tree.SelectedNodes), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.None);
					typeof(Control).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { drag });
					Assert.NotEqual(DragDropEffects.None, drag.Effect);
					typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { drag });
					Application.DoEvents();
					Assert.Equal(created.CaseId, storedCase(composite));
					Assert.Contains(ProcNode(setup, composite), tree.Nodes.OfType<RallatoCaseNode>().Single(n => n.Case.CaseId == created.CaseId).Nodes);

					// moved back to the patient's default treatment plan from its menu
					ContextMenuClick(setup, ProcNode(setup, composite), "Move Procedure(s) to Default Treatment Plan");
					Assert.Equal(defaultCase, storedCase(composite));

					// the crown deleted from the case
					AnswerMessageBox("OK");
					ContextMenuClick(setup, ProcNode(setup, crown), "Delete Procedure(s)");
					Assert.Equal(0, new ProcedureRecord(null, crown).ProcedureId);
					Assert.DoesNotContain(tree.Nodes.SelectMany(n => n.Nodes).OfType<RallatoProcNode>(), n => n.Procedure.ProcedureId == crown);
				});
			}
			finally
			{
				DeleteCasesExcept(3, cases);
				new ProcedureRecord(null, composite).Delete(null);
				new ProcedureRecord(null, crown).Delete(null);
			}
		}

		[Fact]
		public void LinksAndUnlinksCasesInTheirDialogAndChangesTheirStatus()
		{
			int[] cases = new Patient(3).Progress.TreatmentCases.AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
			try
			{
				WithPlanner(new[] { "/ID3" }, form =>
				{
					TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
					Func<int, TxCase> stored = id => new Patient(3).Progress.TreatmentCases.FindCaseById(id);
					TxCase first = NewCase(setup, 3), second = NewCase(setup, 3);
					Func<Infragistics.Win.UltraWinTree.UltraTreeNode> firstNode = () => Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1").Nodes
						.OfType<RallatoCaseNode>().Single(n => n.Case.CaseId == first.CaseId);
					// checks (or unchecks) the list's case as a click on it does, and answers OK
					Action<Func<Rallato.Controls.Tx.Helper_Forms.TxLinkedCases.CaseListItem, bool>, bool> link = (which, check) =>
						WhenShown<Rallato.Controls.Tx.Helper_Forms.TxLinkedCases>(dialog =>
						{
							CheckedListBox list = Field<CheckedListBox>(dialog, "LinkedCasesCheckedListBox");
							for (int i = 0; i < list.Items.Count; i++)
								if (which((Rallato.Controls.Tx.Helper_Forms.TxLinkedCases.CaseListItem)list.Items[i]) && list.GetItemChecked(i) != check)
								{
									list.SelectedIndex = i;
									list.SetItemChecked(i, check);
								}
							Field<UltraButton>(dialog, "okButton").PerformClick();
						});

					// the second case linked to the first as its alternate
					link(item => item.Case.CaseId == second.CaseId, true);
					ContextMenuClick(setup, firstNode(), "Link Alternate Cases…");
					Assert.Equal(new[] { first.CaseId, second.CaseId }, stored(first.CaseId).AlternateCaseSet.Cases.Select(c => c.CaseId).OrderBy(i => i));
					// every case unchecked: the link is taken away
					link(item => true, false);
					ContextMenuClick(setup, firstNode(), "Link Alternate Cases…");
					Assert.Null(stored(first.CaseId).AlternateCaseSet);
					Assert.Null(stored(second.CaseId).AlternateCaseSet);

					// Rejected from the case tree's status menu, with the comment of its dialog
					SelectCase(form, first.CaseId);
					WhenShown<UpdateCaseStatusDialog>(dialog =>
					{
						Field<TextBox>(dialog, "commentTB").Text = "Patient declined";
						Field<Button>(dialog, "okButton").PerformClick();
					});
					ClickTool(setup, "Rejected");
					Assert.Equal(ECaseStatus.Rejected, stored(first.CaseId).Status);
					Assert.Equal("Patient declined", stored(first.CaseId).MostRecentStatusHistoryRecord.Comment);

					// Follow-Up Made from the Case Status History group
					TxExplorerBar bar = Field<TxExplorerBar>(form, "txExplorerBar1");
					Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(bar, "ultraExplorerBar1").Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>()
						.Single(g => g.Text == "Case Status History").Selected = true;
					Application.DoEvents();
					TxCaseStatus status = Field<TxCaseStatus>(bar, "txCaseStatus1");
					SelectCase(form, second.CaseId);
					Assert.Contains(second.Description, Field<UltraLabel>(status, "CaseLabel").Text);
					Field<ComboBox>(status, "CSStatusCombo").SelectedIndex = (int)ECaseStatus.FollowUpMade;
					Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(status, "caseStatusCommentEB").Text = "Called on Monday";
					Field<UltraButton>(status, "UpdateBtn").PerformClick();
					Application.DoEvents();
					Assert.Equal(ECaseStatus.FollowUpMade, stored(second.CaseId).Status);
					Assert.Equal("Called on Monday", stored(second.CaseId).MostRecentStatusHistoryRecord.Comment);
				});
			}
			finally
			{
				DeleteCasesExcept(3, cases);
			}
		}

		[Fact]
		public void KeepsTheLinkDialogOpenWhenFewerThanTwoCasesAreChecked()
		{
			int[] cases = new Patient(3).Progress.TreatmentCases.AllCases.Cast<TxCase>().Select(c => c.CaseId).ToArray();
			try
			{
				WithPlanner(new[] { "/ID3" }, form =>
				{
					TxCaseSetup setup = Field<TxCaseSetup>(Field<TxExplorerBar>(form, "txExplorerBar1"), "txCaseSetup1");
					TxCase only = NewCase(setup, 3);
					bool stayedOpen = false;
					// OK with the case alone checked: the warning, and the dialog is still there to correct
					WhenShown<Rallato.Controls.Tx.Helper_Forms.TxLinkedCases>(dialog =>
					{
						AnswerMessageBox("OK");
						Field<UltraButton>(dialog, "okButton").PerformClick();
						stayedOpen = dialog.DialogResult == DialogResult.None;
						Field<UltraButton>(dialog, "cancelButton").PerformClick();
					});
					ContextMenuClick(setup, Field<Infragistics.Win.UltraWinTree.UltraTree>(setup, "ultraTree1").Nodes
						.OfType<RallatoCaseNode>().Single(n => n.Case.CaseId == only.CaseId), "Link Alternate Cases…");
					Assert.True(stayedOpen);
					Assert.Null(new Patient(3).Progress.TreatmentCases.FindCaseById(only.CaseId).AlternateCaseSet);
				});
			}
			finally
			{
				DeleteCasesExcept(3, cases);
			}
		}

		[Fact]
		public void DatesTheFirstOfNextMonthInADayFirstCulture()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			try
			{
				DateTime next;
				Assert.True(TxCaseHelper.CalcFutureDate.GetFutureDate(new DateTime(2024, 6, 10), out next, EFutureDateRange.BeginningOfNextMonth, 1));
				Assert.Equal(new DateTime(2024, 7, 1), next);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void UpdatesThePlannedFeesOfAllPatientsForACodeRange()
		{
			// John's planned crown at a fee off the fee schedule, while Maria is open in the planner
			Func<ProcedureContainer> crown = () => new Patient(1).Progress.Items.TreatmentPlan.OfType<ProcedureContainer>().First(p => p.AdaCode.StartsWith("D2740") && p.TxCaseId != 0);
			ProcedureContainer offFee = crown();
			decimal fee = offFee.Amount;
			offFee.Amount = 1.00m;
			offFee.DbUpdate(new Patient(1));
			try
			{
				WithPlanner(new[] { "/ID4" }, form =>
				{
					WhenShown<UpdateFeesForm>(dialog =>
					{
						Field<ComboBox>(dialog, "SelComboBox").SelectedItem = "All Patients";
						Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(dialog, "ProcCodeFromTextEditor").Text = "D2740";
						Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(dialog, "ProcCodeToTextEditor").Text = "D2740";
						Field<UltraButton>(dialog, "UpdateButton").PerformClick();
					});
					Click(form, "Edit_Update Treatment Plan Fees. . .");
				});
				ProcedureContainer updated = crown();
				// the fee of John's plan's fee schedule (the PPO's: 80 percent of $1150)
				Assert.Equal(920.00m, updated.Amount);
				Assert.StartsWith("Fees updated on " + DateTime.Today.ToShortDateString(),
					new Patient(1).Progress.TreatmentCases.FindCaseById(updated.TxCaseId).MostRecentStatusHistoryRecord.Comment);
			}
			finally
			{
				ProcedureContainer restore = crown();
				restore.Amount = fee;
				restore.DbUpdate(new Patient(1));
			}
		}
	}
}
