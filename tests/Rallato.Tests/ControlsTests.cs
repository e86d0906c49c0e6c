/*
 * Drives the WinForms controls and shared dialogs directly, through their own properties, events
 * and protected handlers, and checks what their callers read back. Modal dialogs are answered by
 * callbacks registered before the call that opens them. Those callbacks find the dialog among the
 * open forms once it is visible, change it, then accept it with OK or close it. Private fields and
 * protected methods are reached by reflection where no public member exposes them. Every class in
 * the Controls collection shares the seeded database and the application's open forms, so these
 * tests run one at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Common.Mouth;
using Rallato.Controls;
using Rallato.Controls.Core.Misc;
using Rallato.PORep.Misc;
using Rallato.Shared.Forms;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// The controls and dialogs of Rallato.Controls and Rallato.Shared.Forms, driven as their callers drive them (under Xvfb, the
	/// dialogs on the seeded database).
	/// </summary>
	[Collection("Controls")]
	public class ControlsTests
	{
		/// <summary>Closes the first open form of type T with OK once the modal loop shows it.</summary>
		private static void AcceptWhenShown<T>(Action<T> beforeOk = null) where T : Form
		{
			// The callback runs while the dialog's modal loop is active. Setting DialogResult to
			// OK there ends ShowDialog with OK, so it must be registered before the call that
			// opens the dialog.
			WhenShown<T>(form =>
			{
				// Runs the caller's changes before OK is set, so they are in place when the dialog
				// reports its result.
				beforeOk?.Invoke(form);
				form.DialogResult = DialogResult.OK;
			});
		}

		[Fact]
		public void PicksQuadrantSextantAndArchOneAtATime()
		{
			// Single-selection mode on all three controls: checking a second box must replace the
			// first choice rather than add to it.
			using (QuadrantSelectionControl quadrants = new QuadrantSelectionControl { AllowMultipleSelection = false })
			using (SextantSelectionControl sextants = new SextantSelectionControl { AllowMultipleSelection = false })
			using (ArchSelectionControl arches = new ArchSelectionControl { AllowMultipleSelection = false })
			{
				quadrants.upperLeftCB.Checked = true;
				quadrants.lowerRightCB.Checked = true;
				// Upper-left was checked first and lower-right second; only Lower_Right remains,
				// so the second check cleared the first.
				Assert.Equal(new[] { EMouthQuadrant.Lower_Right }, quadrants.SelectedQuadrants);

				sextants.sex2CB.Checked = true;
				sextants.sex5CB.Checked = true;
				Assert.Equal(new[] { EMouthSextant.Sextant_5 }, sextants.SelectedSextants);

				arches.upperArchCB.Checked = true;
				Assert.Equal(new[] { EMouthArch.Upper }, arches.SelectedArches);
			}
		}

		[Fact]
		public void DateRangePickerRefusesAReversedRangeWithItsMessage()
		{
			using (Form host = new Form())
			using (RallatoDateRangePickerControl range = new RallatoDateRangePickerControl())
			{
				host.Controls.Add(range);
				// The error provider is a private designer field, read by reflection. If the field
				// is renamed, GetField returns null and the test fails on GetValue.
				RallatoErrorProvider errors = (RallatoErrorProvider)typeof(RallatoDateRangePickerControl)
					.GetField("rallatoErrorProvider1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(range);

				// The From date is 1 March and the To date 1 February, so the range ends before it
				// starts.
				range.FromDate = new DateTime(2026, 3, 1);
				range.ToDate = new DateTime(2026, 2, 1);
				Assert.False(range.IsValidRange);
				// The exact message text is compared, so any change to the control's wording
				// breaks this assertion.
				Assert.Equal("Please  choose a valid radio button option.", errors.GetError(range));

				// A To date of 31 March now falls after the 1 March From date. The range turns
				// valid and the error is cleared to an empty string.
				range.ToDate = new DateTime(2026, 3, 31);
				Assert.True(range.IsValidRange);
				Assert.Equal(string.Empty, errors.GetError(range));
			}
		}

		[Fact]
		public void AdjustmentTypeDialogLaunchedByWindowHandleReturnsTheChosenType()
		{
			using (Form parent = new Form())
			{
				// The parent is shown so the dialog opened by its window handle has a live owner
				// window.
				parent.Show();
				// The credit types (description starting with "-") are offered, and id 3 is preselected.
				AcceptWhenShown<Rallato.Controls.Core.Range.SelectEntityForm>();
				// The dialog is accepted without changes, so the record returned is the one
				// preselected by the second argument, 3.
				DefAdjustmentRecord chosen = new SelectAdjustmentTypeDialog(AdjustmentTypeSelection.Credit).Launch(parent.Handle, 3);
				Assert.NotNull(chosen);
				Assert.Equal(3, chosen.DefId);
				Assert.Equal("-Insurance write-off", chosen.Description);
			}
		}

		[Fact]
		public void DaySheetTypesDialogLaunchedByWindowHandleReturnsTheChosenAdjustments()
		{
			using (Form parent = new Form())
			{
				parent.Show();
				// The callback asserts, changes the selection and then accepts, all before
				// DaySheetSelectPaymentAdjustmentTypesDialog.Launch returns.
				AcceptWhenShown<Rallato.Shared.Forms.ReportForms.DaySheet._selectPaymentAdjustmentTypesForm>(form =>
				{
					// The dialog opens on the adjustment types; one is chosen instead of all.
					Assert.Equal(new[] { "1", "2", "3" }, form.AdjustmentTypes.Select(t => t.Id).OrderBy(id => id));
					// Select-all must be switched off first; otherwise the explicit list set below
					// would not be the one returned.
					form.IsSelectAllAdjustments = false;
					form.SelectedAdjustmentTypes = form.AdjustmentTypes.Where(t => t.Id == "2").ToList();
				});
				SelectPaymentAdjustmentTypesResult result;
				Assert.True(DaySheetSelectPaymentAdjustmentTypesDialog.Launch(parent.Handle, out result));
				// The type chosen by its string id "2" comes back as the byte 2 in the result.
				Assert.Equal(new byte[] { 2 }, result.SelectedAdjustments);
			}
		}

		[Fact]
		public void FeeScheduleDialogListsTheScheduleNamesAndReturnsTheChosenOne()
		{
			using (Rallato.Shared.Forms.SelectFeeSchedule.SelectFeeScheduleForm dialog = new Rallato.Shared.Forms.SelectFeeSchedule.SelectFeeScheduleForm())
			{
				// Position 1 among the schedules is shown at index 2, after the None entry.
				Assert.Equal(1, dialog.FindStringInList("2 - Insurance PPO", 0));
				// The handler finds this same dialog once ShowDialog shows it, and moves the
				// selection to index 2 before accepting.
				AcceptWhenShown<Rallato.Shared.Forms.SelectFeeSchedule.SelectFeeScheduleForm>(form => form.SelectedItemIndex = 2);
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				// Index 2 yields fee id 2 and the bare name "Insurance PPO", without the "2 - "
				// prefix shown in the list.
				Assert.Equal(2, dialog.SelectedFeeID);
				Assert.Equal("Insurance PPO", dialog.SelectedItem);
			}
		}

		[Fact]
		public void SelectsAProviderFromTheProviderAndStaffList()
		{
			// The list opens on the providers the filter names with the given one selected; OK returns its id.
			AcceptWhenShown<Rallato.Shared.Forms.SelectProvider.SelectProviderStaffForm>();
			// Accepted unchanged, Launch returns the id that was preselected, here "DR1".
			string id = Rallato.Shared.Forms.SelectProvider.SelectProviderStaffForm.Launch(Rallato.Common.Progress.EUserFilter.Provider, false, "DR1");
			Assert.Equal("DR1", id);
		}

		[Fact]
		public void GroupBoxRaisesItsDropOnceWhenSomethingIsDropped()
		{
			using (RallatoGroupBox box = new RallatoGroupBox { AllowDrop = true })
			{
				int drops = 0;
				// Counts each DragDrop the box raises; the test expects exactly one.
				box.DragDrop += (s, e) => drops++;
				// dropped on a thread of its own with a small stack, so a drop that recurses without end fails the test
				// instead of stopping the run
				System.Threading.Thread drop = new System.Threading.Thread(() =>
				{
					// Any exception from the handler is dropped, so the drop count alone decides
					// the result. An unhandled exception on a worker thread would end the whole
					// test process.
					try
					{
						// OnDragDrop is protected on Control and is invoked by reflection, because
						// a real drag needs mouse and OLE input. The data is "text", with Copy
						// both allowed and chosen.
						typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
							.Invoke(box, new object[] { new DragEventArgs(new DataObject("text"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
					}
					catch (Exception)
					{
					}
				}, 256 * 1024);
				drop.Start();
				// Waits at most 10 seconds. A drop that has not finished by then leaves the count
				// as it stands, and the assertion below judges it.
				drop.Join(10000);
				Assert.Equal(1, drops);
			}
		}

		[Fact]
		public void ProcedureButtonPaletteRaisesTheCodeOfTheClickedButton()
		{
			using (Form host = new Form())
			using (Rallato.Controls.ProcButtons.ProcButtons palette = new Rallato.Controls.ProcButtons.ProcButtons())
			{
				host.Controls.Add(palette);
				host.Show();
				// Loads the default buttons before subscribing, so only the click below can set
				// the array raised.
				palette.LoadDefaultButtons(true);
				string[] raised = null;
				palette.ProcessProceduresEvent += (sender, codes) => raised = codes;
				// Takes the first tool item with text from any ToolStrip under the palette; First
				// throws if the palette has none.
				ToolStripItem button = Descendants(palette).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
					.First(i => !string.IsNullOrEmpty(i.Text));
				button.PerformClick();
				// The event must carry an array holding just the clicked button's text.
				Assert.Equal(new[] { button.Text }, raised);
			}
		}

		[Fact]
		public void ProcedureCodeListToolbarClickReachesItsHandler()
		{
			using (Form host = new Form())
			using (Rallato.Controls.ProcCodeList.ProcCodeList list = new Rallato.Controls.ProcCodeList.ProcCodeList())
			{
				host.Controls.Add(list);
				host.Show();
				list.ReLoadProcCodeList();
				var explorerBar = Descendants(list).OfType<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>().Single();
				Assert.NotEmpty(explorerBar.Groups);
				// Finds a toolbar item by the key of the Infragistics tool held in its Tag; First
				// throws when no item has that key.
				ToolStripItem Tool(string key) => Descendants(host).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
					.First(i => (i.Tag as Infragistics.Win.UltraWinToolbars.ToolBase)?.Key == key);

				Tool("CollapseAllButton").PerformClick();
				// Collapse must close every group, and the next step must open every one again.
				Assert.All(explorerBar.Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>(), g => Assert.False(g.Expanded));
				Tool("ExpandAllButton").PerformClick();
				Assert.All(explorerBar.Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>(), g => Assert.True(g.Expanded));
			}
		}

		[Fact]
		public void ProcedureCodeListShowsEachCodeOnceAfterAReload()
		{
			using (Form host = new Form())
			using (Rallato.Controls.ProcCodeList.ProcCodeList list = new Rallato.Controls.ProcCodeList.ProcCodeList())
			{
				host.Controls.Add(list);
				host.Show();
				list.ReLoadProcCodeList();
				// The second reload must replace the groups and items rather than append to them.
				list.ReLoadProcCodeList();
				var explorerBar = Descendants(list).OfType<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>().Single();
				// Keys are built as group/item, so the same code listed in two different groups is
				// not counted as a duplicate.
				var keys = explorerBar.Groups.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup>()
					.SelectMany(g => g.Items.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem>().Select(i => g.Key + "/" + i.Key)).ToList();
				Assert.Contains(keys, k => k.EndsWith("/D2740"));
				// The keys must equal their Distinct sequence in order, which holds only when no
				// key repeats.
				Assert.Equal(keys.Distinct(), keys);
			}
		}

		[Fact]
		public void SurfacePaintSelectionOffersOnlyTheCuspsOfTheSelectedSurfacesWhenPitsAreUnavailable()
		{
			// Pit selection is off, so only cusp flags may be offered.
			using (SurfacePaintSelection selection = new SurfacePaintSelection { PitsSelectionEnabled = false })
			{
				selection.EnableCheckBoxes(SurfacePaintSelection.SelectedSurfacesFlags.Mesial | SurfacePaintSelection.SelectedSurfacesFlags.Facial);
				// A raw value is cast to the flag type and assigned; the getter keeps only the
				// three cusp flags that the Mesial and Facial surfaces allow.
				selection.SurfacePaintFlags = (Rallato.PORep.Progress.SurfaceRestorationFlags)0x3FF;
				Assert.Equal(Rallato.PORep.Progress.SurfaceRestorationFlags.MesiobuccalCusp
					| Rallato.PORep.Progress.SurfaceRestorationFlags.MesiolingualCusp
					| Rallato.PORep.Progress.SurfaceRestorationFlags.DistobuccalCusp, selection.SurfacePaintFlags);
			}
		}

		[Fact]
		public void SignaturePadShowsAStoredImageSignatureAndGivesItBackAsAnImage()
		{
			using (Rallato.ESignControl.ESignControl pad = new Rallato.ESignControl.ESignControl())
			using (System.Drawing.Bitmap stored = new System.Drawing.Bitmap(120, 40))
			{
				pad.SignatureData = stored;
				Assert.True(pad.HasSignature);
				// Assert.Same checks that the getter gives back the very Bitmap assigned, not a
				// copy.
				Assert.Same(stored, pad.SignatureData);
			}
		}

		[Fact]
		public void ToothBoxReadsTheTeethAfterALeadingCommaAndFlagsWhatItCannotRead()
		{
			using (Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox box = new Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox { SplitTextBox = false, ToothNationality = "us" })
			{
				// Teeth 3 and 5 are still read after the leading comma, yet the error flag is
				// raised for the comma.
				box.ToothSelectionTextboxText = ",3,5";
				Assert.Equal(new[] { Rallato.PORep.ERallatoToothNumber.Permanent3, Rallato.PORep.ERallatoToothNumber.Permanent5 }, box.GetTeeth);
				Assert.True(box.ToothTxbError);

				box.SplitTextBox = true;
				// In split mode, "x9" on the left cannot be read and the right side is empty, so
				// no teeth result and the error is raised.
				box.ToothSelectionTextboxSplitLeftText = "x9";
				box.ToothSelectionTextboxSplitRightText = "";
				Assert.Empty(box.GetTeeth);
				Assert.True(box.ToothTxbError);
			}
		}

		[Fact]
		public void SearchableComboBoxFiltersItsItemsAsTextIsTypedAndDropsItsListDown()
		{
			using (Form host = new Form())
			using (SearchableComboBox combo = new SearchableComboBox())
			{
				combo.Items.AddRange(new object[] { "Carter", "Nguyen", "Office" });
				host.Controls.Add(combo);
				host.Show();
				combo.Focus();
				// Setting Text in code does not raise TextUpdate, which WinForms raises only for
				// user edits; it is raised by reflection below.
				combo.Text = "gu";    // typed into the edit box, which then raises TextUpdate
				typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
				// Processes queued window messages so the drop-down and the refreshed item list
				// take effect before the checks.
				Application.DoEvents();
				Assert.True(combo.DroppedDown);
				// "gu" sits in the middle of "Nguyen", so matching is by substring, not by prefix;
				// "Carter" and "Office" are removed.
				Assert.Equal(new object[] { "Nguyen" }, combo.Items.Cast<object>());
			}
		}
	}

	/// <summary>
	/// FormsTests and NotesTests join this collection as well. With parallelization disabled, none
	/// of its tests run alongside another test collection.
	/// </summary>
	[CollectionDefinition("Controls", DisableParallelization = true)]
	public class ControlsCollection
	{
	}
}
