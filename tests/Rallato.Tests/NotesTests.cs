/*
 * Drives the procedure-code tree and list, the prompt setup control, progress notes and clinical
 * notes as the chart uses them, on seeded patients 1 and 2. Dialogs opened inside these calls are
 * answered by the local WhenShown. Its WinForms timer polls for a visible form of the given type,
 * optionally with the given name. The local WhenShown takes precedence over the static Ui import
 * and must be registered before the opening call. The clinical-note test creates its own prompt,
 * template, note and signature, with time-stamped names, and deletes them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Controls;
using Rallato.Controls.ClinicalNotes;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.Controls.ProgressNotes;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;
using Rallato.PORep.CNSupport;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// Progress notes, clinical notes and the procedure-code pickers (Rallato.Controls), driven as
	/// the chart drives them, on the seeded database (patient 1, John Smith: D0120 and D1110
	/// completed on 2026-01-15, D2391 and D2740 planned).
	/// </summary>
	[Collection("Controls")]
	public class NotesTests
	{
		/// <summary>Runs act on the first visible form of type T once a modal loop shows it.</summary>
		private static void WhenShown<T>(Action<T> act, string name = null) where T : Form
		{
			// A WinForms timer ticks through the message loop, so it keeps polling even inside the
			// modal loop of the dialog being waited for.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// The name filter matters when T is Form itself, which would otherwise match the
				// host form too.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (name == null || f.Name == name));
				if (form == null)
					return;
				// The timer is stopped before act runs, so a nested message loop started by act
				// cannot tick into act a second time.
				timer.Stop();
				timer.Dispose();
				act(form);
			};
			timer.Start();
		}

		/// <summary>Clicks the toolbar tool with the key, as the user clicks its button.</summary>
		private static void ClickTool(Control host, string key)
		{
			// First throws when no tool has this key, which names the missing button as the
			// failure.
			Descendants(host).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>())
				.First(i => (i.Tag as Infragistics.Win.UltraWinToolbars.ToolBase)?.Key == key).PerformClick();
		}

		/// <summary>Sets the range in the progress notes' date-range dialog and presses OK.</summary>
		private static void SetRange(ProgressNotes notes, DateTime from, DateTime to)
		{
			// The handler is registered before SetDateRange, which opens "DateRangeForm"; the
			// handler then sets both dates and presses the OK button.
			WhenShown<Form>(f =>
			{
				RallatoDateRangePickerControl picker = Descendants(f).OfType<RallatoDateRangePickerControl>().Single();
				picker.FromDate = from;
				picker.ToDate = to;
				((Button)Descendants(f).Single(c => c.Name == "ultraButton2")).PerformClick();
			}, "DateRangeForm");
			notes.SetDateRange();
		}

		[Fact]
		public void ProcedureCodeIsPickedFromTheCategoryTreeAndPostedFromTheCodeList()
		{
			using (Form host = new Form())
			using (RallatoProcCodeTree tree = new RallatoProcCodeTree(RallatoProcCodeTreeType.ProcedureTree))
			using (Rallato.Controls.ProcCodeList.ProcCodeList list = new Rallato.Controls.ProcCodeList.ProcCodeList())
			{
				host.Controls.Add(tree);
				host.Controls.Add(list);
				host.Show();

				// Selecting a code must also make its node active and expand the category above
				// it.
				tree.SelectCode("D2391");
				Assert.Equal("D2391", tree.ActiveNode.Key);
				Assert.True(tree.ActiveNode.Parent.Expanded);

				list.ReLoadProcCodeList();
				string[] posted = null;
				// Subscribed after the reload, so only the post below can fill the array.
				list.ProcessProceduresEvent += (sender, codes) => posted = codes;
				ClickTool(host, "ExpandAllButton");
				// Lets the expanded groups lay out their item labels before they are searched.
				Application.DoEvents();
				Label item = Descendants(list).OfType<Label>().First(l => (l.Tag as Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem)?.Key == "D2740");
				// OnClick is protected on Control, so it is invoked by reflection to select the
				// item as a click would.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { EventArgs.Empty });
				ClickTool(host, "PostButton");
				Assert.Equal(new[] { "D2740" }, posted);
			}
		}

		[Fact]
		public void PromptSetupKeepsATextDefaultAndTheTypedListEntriesAsTheyAre()
		{
			using (Form host = new Form())
			using (Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls.PromptSetupControl setup = new Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls.PromptSetupControl())
			{
				host.Controls.Add(setup);
				host.Show();

				// A stored text default is shown and read back unchanged, edit after edit.
				setup.ControlType = EPromptControlTypes.TEXT;
				// Assigning the getter's result back checks that one save-and-load round trip
				// leaves the default unchanged.
				setup.Values = new[] { "No findings" };
				setup.Values = setup.Values;
				Assert.Equal(new[] { "No findings" }, setup.Values);

				// The responses typed for a list survive a switch to another type and back.
				ComboBox types = Descendants(setup).OfType<ComboBox>().Single();
				// The combo items expose a Type property that is read by reflection to find the
				// entry for each prompt type.
				void Pick(EPromptControlTypes type) => types.SelectedItem = types.Items.Cast<object>()
					.First(i => (EPromptControlTypes)i.GetType().GetProperty("Type").GetValue(i) == type);
				Pick(EPromptControlTypes.ONE_FROM_LIST);
				// The CR-LF separated text must come back as two entries.
				Descendants(setup).OfType<TextBox>().Single().Text = "Mild\r\nSevere";
				Pick(EPromptControlTypes.DATE);
				Pick(EPromptControlTypes.ONE_FROM_LIST);
				Assert.Equal(new[] { "Mild", "Severe" }, setup.Values);
			}
		}

		[Fact]
		public void ProgressNotesOfAPatientAreFilteredLimitedToADateRangeAndCopiedAsText()
		{
			using (new OpenDummySession())
			using (Form host = new Form())
			using (ProgressNotes notes = new ProgressNotes())
			{
				host.Controls.Add(notes);
				host.Show();
				// The flavor is set before the patient, so the notes load as the chart shows them.
				notes.Flavor = ProgressNotes.EProgressFlavor.Chart;
				notes.SelectedPatient = new Patient(1);
				string all = notes.GetTabDelimitedTextVersion();
				Assert.Contains("D0120", all);
				Assert.Contains("D2391", all);

				// Treatment-plan items off: the planned composite goes, the completed exam stays.
				ClickTool(host, "ViewTxPlanProc");
				string completed = notes.GetTabDelimitedTextVersion();
				Assert.Contains("D0120", completed);
				Assert.DoesNotContain("D2391", completed);

				// The range ends on 14 January 2026, one day before the exam dated 15 January, so
				// D0120 is excluded.
				SetRange(notes, new DateTime(2025, 1, 1), new DateTime(2026, 1, 14));
				Assert.DoesNotContain("D0120", notes.GetTabDelimitedTextVersion());
				// A range from 15 January to 15 January includes D0120, so both ends of the range
				// are inclusive.
				SetRange(notes, new DateTime(2026, 1, 15), new DateTime(2026, 1, 15));
				Assert.Contains("D0120", notes.GetTabDelimitedTextVersion());

				// The invalid-condition view kept in the saved settings comes back when they are applied.
				notes.Filter.ViewInvalidCondition = Rallato.POAssist.Progress.EViewInvalidCondition.ViewWithConditions;
				Rallato.SettingsEngine.SettingsArray saved = notes.GetSaveSettings();
				notes.Filter.ViewInvalidCondition = Rallato.POAssist.Progress.EViewInvalidCondition.DoNotView;
				// The view is changed after the save, so only ApplySavedSettings can bring
				// ViewWithConditions back.
				notes.ApplySavedSettings(null, saved);
				Assert.Equal(Rallato.POAssist.Progress.EViewInvalidCondition.ViewWithConditions, notes.Filter.ViewInvalidCondition);
			}
		}

		[Fact]
		public void ProgressNotesShowingReferralsListTheNextPatientsItems()
		{
			using (new OpenDummySession())
			using (Form host = new Form())
			using (ProgressNotes notes = new ProgressNotes())
			{
				host.Controls.Add(notes);
				host.Show();
				notes.Flavor = ProgressNotes.EProgressFlavor.Chart;
				notes.SelectedPatient = new Patient(2);
				notes.ShowReferrals = true;
				Assert.DoesNotContain("D2391", notes.GetTabDelimitedTextVersion());
				// Clearing to null before patient 1 is loaded checks that the referral view
				// changes its list along with the patient.
				notes.SelectedPatient = null;
				notes.SelectedPatient = new Patient(1);
				Assert.Contains("D2391", notes.GetTabDelimitedTextVersion());
			}
		}

		[Fact]
		public void ClinicalNoteIsCreatedFromATemplateWithItsPromptSavedAndSigned()
		{
			// Ticks make the prompt and template names unique for each run, so leftovers from an
			// earlier run cannot match.
			string stamp = DateTime.Now.Ticks.ToString();
			ClinicalNoteTemplates templates = RallatoSysCache.ClinicalNoteTemplates;
			CNPrompt prompt = templates.CreateNewPrompt(new CNPromptRecord { Description = "Finding " + stamp });
			prompt.DisplayText = "Finding";
			prompt.PromptControl.Type = EPromptControlTypes.Text;
			Assert.Equal(EDBResult.Success, prompt.DbUpdate().Result);
			// Uses the first category id, or the id type's default when there are no categories.
			CNTemplate template = templates.CreateNewTemplate("Exam " + stamp, templates.Categories.Select(c => c.Id).FirstOrDefault());
			template.Prompts = new[] { prompt };
			template.RegenerateRawText("Findings: " + CNTemplate.GeneratePromptLabel(prompt) + ".");
			Assert.Equal(EDBResult.Success, template.DbUpdate().Result);
			// A reload reads the template afresh: its one prompt once, not added again to the one it held.
			Assert.Equal(EDBResult.Success, template.Reload().Result);
			Assert.StartsWith("Findings: ", template.DisplayText);
			Assert.Single(template.Prompts);

			// Stays null until a note exists, so the finally block deletes a note and signature
			// only when one was made.
			ClinicalNoteContainer note = null;
			try
			{
				using (new OpenDummySession())
				using (Form host = new Form())
				using (ClinicalNotesControl control = new ClinicalNotesControl())
				{
					host.Controls.Add(control);
					host.Show();
					// before a patient is loaded a template has nowhere to go
					control.AppendendTemplateByDiscription("Exam " + stamp, CalledContext.DoubleClick);
					Patient patient = new Patient(1);
					control.UseProvider = new Provider("DR1");
					control.PatientProgressItems = patient.Progress.Items;

					// The prompt asks for the finding; its answer takes the prompt's place.
					WhenShown<PromptForm>(f =>
					{
						Descendants(f).OfType<RichTextBox>().Single().Text = "caries on #19";
						((Button)Descendants(f).Single(c => c.Name == "okayButton")).PerformClick();
					});
					Assert.True(control.AppendendTemplateByDiscription("Exam " + stamp, CalledContext.DoubleClick));
					note = control.SelectedNote;
					Assert.NotNull(note);
					// The note is read back from the database by its key, so the check covers what
					// was saved, not what the control shows.
					Assert.Equal("Findings: caries on #19.", new ClinicalNoteRecord(note.Key).Text.Trim());

					// Signing stores the signature and stamps and locks the note.
					WhenShown<SignClinicalNotesForm>(f =>
					{
						Descendants(f).OfType<Rallato.ESignControl.ESignControl>().Single().SignatureData = new Bitmap(120, 40);
						// Presses whichever button carries the OK dialog result, after a blank
						// bitmap has been set as the signature.
						Descendants(f).OfType<Infragistics.Win.Misc.UltraButton>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
					});
					// The stored record must now hold a nonzero signature id and the signed text,
					// and the note must be locked.
					ClickTool(host, "Signature");
					ClinicalNoteRecord stored = new ClinicalNoteRecord(note.Key);
					Assert.NotEqual(0, stored.SignatureId);
					Assert.Contains("---------------- Signed on", stored.Text);
					Assert.True(note.NoteIsLocked);
				}
			}
			finally
			{
				if (note != null)
				{
					ClinicalNoteRecord stored = new ClinicalNoteRecord(note.Key);
					var signature = new Rallato.PORep.Signature.SignatureRecord();
					// The signature is deleted only if the note has an id and the record loads.
					if (stored.SignatureId != 0 && signature.Load<Rallato.PORep.Signature.SignatureRecord>(stored.SignatureId))
						signature.Delete(null);
					stored.Delete(null);
				}
				// Runs whether or not a note was created, so the prompt and template made above
				// never outlive the test.
				template.DbDelete();
				prompt.DbDelete();
			}
		}
	}
}
