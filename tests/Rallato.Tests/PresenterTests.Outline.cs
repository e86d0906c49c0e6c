/*
 * Drives Presenter through its toolbar tools, outline groups and dialogs to check switching
 * patient and case, the chart pages, insurance benefits, informed consent, snapshots and images.
 * Each test opens the form through WithPresenter with patient 1 and case 1 on the command line. It
 * then acts through reflection helpers and pumps messages so that handlers finish before the
 * asserts. Dialogs are answered by WhenShown callbacks, which are set up before the action that
 * opens them. Rows and files a test creates are removed in a finally block, so the next tests see
 * the seeded data again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Presenter;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// Selecting another patient and case from within Presenter, and the case outline's pages
	/// (arch and model views, insurance benefits, informed consent, snapshots and images).
	/// </summary>
	public partial class PresenterTests
	{
		[Fact]
		public void SelectsAnotherPatientAndCaseFromThePresentation()
		{
			// The two cases are created before Presenter opens, so the second one can be found in
			// the case combo below; the try block makes sure both are deleted again.
			TreatmentCases cases = new Patient(4).Progress.TreatmentCases;
			TxCase first = cases.CreateNewCase("", DateTime.Today.AddMonths(3), null, null);
			TxCase second = cases.CreateNewCase("", DateTime.Today.AddMonths(3), null, null);
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					// This callback is registered before the Select Patient click, which then
					// blocks in the dialog. It searches, selects the single row whose tag is
					// patient 4, and presses OK.
					WhenShown<Rallato.Shared.Forms.SelectPatientForm>(dialog =>
					{
						Field<TextBox>(dialog, "_searchTextBox").Text = "Lopez";
						// Single throws if the search shows no row or several rows for patient 4.
						Field<ListView>(dialog, "_patientList").Items.Cast<ListViewItem>().Single(i => ((Rallato.PORep.Misc.SelectPatient.SelectPatientRecord)i.Tag).PatientId == 4).Selected = true;
						Field<Button>(dialog, "_okButton").PerformClick();
					});
					Click(form, "SelectPatient");
					Assert.Equal(4, form.Patient.PatientId);
					Assert.Contains("Lopez", form.Text);

					// The combo is found the same way Click finds a tool: a ToolStripComboBox
					// whose Tag is the toolbar tool keyed CaseDetailsCombo.
					ToolStripComboBox combo = Descendants(form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripComboBox>())
						.First(c => c.Tag is Infragistics.Win.UltraWinToolbars.ToolBase tool && tool.Key == "CaseDetailsCombo");
					// If the second case were not listed, FindIndex gives -1, nothing is selected,
					// and the asserts below fail.
					int index = combo.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => ((TxCase)i.Tag).CaseId == second.CaseId);
					combo.SelectedIndex = index;
					// Pumping messages lets the selection handler run, so both the form and the
					// outline can be checked for the new case.
					Application.DoEvents();
					Assert.Equal(second.CaseId, form.CurrentCase.CaseId);
					Assert.Equal(second.CaseId, Outline(form).CurrentCase.CaseId);
				});
			}
			finally
			{
				// This runs even when the presenter body throws, so patient 4 is not left with the
				// extra cases.
				second.DbDelete();
				first.DbDelete();
			}
		}

		/// <summary>
		/// Another program's select-patient message (LParam the patient, WParam the case) opens
		/// Maria Lopez; the Select Patient tool then asks once, as before the message.
		/// </summary>
		[Fact]
		public void SelectsThePatientOfTheSelectPatientMessage()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				// WParam is zero and LParam is 4, so the message names patient 4 with case zero.
				Message select = Message.Create(form.Handle, (int)Rallato.Shared.StartupInfo.SelectPatRegisteredMsgId, IntPtr.Zero, (IntPtr)4);
				// WndProc is protected, so it is invoked by reflection; the handling is
				// synchronous, so the patient can be checked right away.
				Call(form, "WndProc", select);
				Assert.Equal(4, form.Patient.PatientId);

				// Every 50 ms tick cancels each visible Select Patient dialog that has not been
				// seen yet. The set stops a dialog that is still closing from being clicked twice,
				// and its size counts the separate dialogs that appeared.
				HashSet<Form> asked = new HashSet<Form>();
				Timer cancel = new Timer { Interval = 50 };
				cancel.Tick += delegate
				{
					foreach (Rallato.Shared.Forms.SelectPatientForm dialog in Application.OpenForms.OfType<Rallato.Shared.Forms.SelectPatientForm>().Where(f => f.Visible).ToList())
						if (asked.Add(dialog))
							Field<Button>(dialog, "_cancelButton").PerformClick();
				};
				cancel.Start();
				// Click blocks in the dialog's modal loop, and the timer keeps ticking inside that
				// loop.
				Click(form, "SelectPatient");
				cancel.Stop();
				cancel.Dispose();
				// Exactly one dialog was asked, not one per earlier selection.
				Assert.Single(asked);
			});
		}

		[Fact]
		public void ShowsTheArchAndModelViewsOfTheCase()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				// The pages added from the outline's Add Case Presentation Item menu.
				Click(Outline(form), "Patient Chart (Arch View)");
				Click(Outline(form), "Patient Chart (Model View)");

				// John's case: the planned occlusal composite on #30 is painted on the teeth shown.
				ClickOutline(form, "Patient Chart (Arch View)");
				// Assert.IsType both checks and casts, so the chart engine field must hold the 3D
				// control here.
				Rallato.Chart.Engine3D.Teeth3DControl chart = Assert.IsType<Rallato.Chart.Engine3D.Teeth3DControl>(Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl"));
				Assert.True(chart.Visible);
				Assert.Equal(Rallato.Shared.EEngineFlavor.Arch, chart.EngineMode);
				// Index 29 is zero-based, which is tooth #30 from the comment above.
				Assert.Equal(Rallato.Chart.Engine3D.TreatmentFillType.Solid, chart.Teeth[29][0].FillType);

				ClickOutline(form, "Patient Chart (Model View)");
				// Assert.Same shows that the model view reuses the arch view's control and only
				// switches EngineMode.
				Assert.Same(chart, Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl"));
				Assert.Equal(Rallato.Shared.EEngineFlavor.Model, chart.EngineMode);
				Assert.Equal(Rallato.Chart.Engine3D.TreatmentFillType.Solid, chart.Teeth[29][0].FillType);
			});
		}

		[Fact]
		public void ShowsTheInsuranceBenefitsAndRecordsAnInformedConsent()
		{
			Rallato.PORep.Consents.ConsentFormRecord consent = new Rallato.PORep.Consents.ConsentFormRecord();
			// The Ticks suffix makes the name unique, so the prefix match in the consent combo
			// hits only this form.
			consent.Name = "Crown consent " + DateTime.Now.Ticks;
			consent.Text = "I consent to the crown.";
			consent.Active = true;
			Assert.True(consent.Save());
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					// John's plan 1: $1500 a year per person.
					Click(Outline(form), "Insurance Benefit Information");
					// The text is captured inside the callback because the benefits form is closed
					// before the assert.
					string annual = null;
					WhenShown<Rallato.Controls.TxPresenter.Helper_Forms.TxInsuranceBenefitsDetailsForm>(benefits =>
					{
						annual = Descendants(benefits).Single(c => c.Name == "PatPriAnnualBenL").Text;
						benefits.Close();
					});
					ClickOutline(form, "Insurance Benefit Information");
					// Only the part before a decimal point is compared, so "1500" and "1500.00"
					// both pass.
					Assert.Equal("1500", annual.Split('.')[0]);

					// The consent recorded for the case carries the case's procedures.
					WhenShown<PresInformedConsentForm>(dialog =>
					{
						ComboBox forms = Descendants(dialog).OfType<ComboBox>().Single(c => c.Name == "formCombo");
						forms.SelectedIndex = forms.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(consent.Name));
						Descendants(dialog).OfType<Button>().Single(b => b.Name == "consentButton").PerformClick();
						dialog.Close();
					});
					ClickOutline(form, "Informed Consent Form(s)");
					// The owner is case 1. Single requires exactly one signed record for the
					// freshly saved form.
					Rallato.PORep.Consents.SignedConsentRecord signed = Rallato.PORep.Consents.SignedConsentRecord.LoadAllByOwnerAndForm(Rallato.PORep.Consents.EConsentType.TreatmentCaseConsent, 1, consent.ConsentFormId)
						.Cast<Rallato.PORep.Consents.SignedConsentRecord>().Single();
					// The record is deleted before the assert, so a failing assert does not leave
					// it in the database.
					signed.Delete();
					Assert.Contains("D2740", signed.AdditionalInfo);
				});
			}
			finally
			{
				consent.Delete();
			}
		}

		[Fact]
		public void ShowsTheSnapshotAndTheImageOfTheOutline()
		{
			// A red picture in the patient's image folder, where the image module keeps it.
			string folder = Path.Combine(Rallato.Shared.Nondb.RegFuncs.GetPelneroExePath(), "Images", "1");
			string source = Path.Combine(folder, "T3_bitewing.png");
			Directory.CreateDirectory(folder);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 30))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
					g.Clear(System.Drawing.Color.Red);
				bitmap.Save(source, System.Drawing.Imaging.ImageFormat.Png);
			}
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					SnapshotPictureBox picture = Field<SnapshotPictureBox>(form, "SnapShotPicture");
					Panel display = Field<Panel>(form, "SnapShotDisplay");

					// A snapshot of the chart, added to the presentation from the snapshot pane.
					ClickOutline(form, "Patient Chart (Charting View)");
					Field<Button>(form, "snapshotButton").PerformClick();
					// Single holds because this is the only snapshot taken in the session.
					Snapshot shot = form.SnapshotList.Cast<Snapshot>().Single();
					shot.Select();
					Click(Field<Snapshots>(form, "SnapshotsPanel"), "Add To Presentation");
					// The outline group added for the snapshot is captioned with the snapshot's
					// name.
					ClickOutline(form, shot.Name);
					Assert.True(display.Visible);
					Assert.Equal(shot.Picture.Size, picture.Picture.Size);

					// The picture listed in the Image pane, clicked and added from the pane's toolbar.
					Img.Control.ImagePane pane = Field<Img.Control.ImagePane>(form, "ImagePane");
					Control list = Field<Control>(pane, "ImagePanePanel");
					// The pane is rendered to a bitmap to prove that pixel (30,30) is red, meaning
					// the test image's thumbnail is drawn there. The mouse-down below then hits
					// that same point.
					using (System.Drawing.Bitmap shown = new System.Drawing.Bitmap(list.Width, list.Height))
					{
						list.DrawToBitmap(shown, new System.Drawing.Rectangle(System.Drawing.Point.Empty, list.Size));
						Assert.Equal(System.Drawing.Color.Red.ToArgb(), shown.GetPixel(30, 30).ToArgb());
					}
					Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
					Click(pane, "AddToCasePresentationOutline");
					PlayerItem image = Outline(form).PlayerItems.Cast<PlayerItem>().Single(i => i.PlayerItemType == EPlayerItemType.Image);
					// Switching to the chart first hides the display, so the visibility checked
					// next can only come from clicking the image item.
					ClickOutline(form, "Patient Chart (Charting View)");
					Assert.False(display.Visible);
					ClickOutline(form, image.Description);
					Assert.True(display.Visible);
					// The full 40x30 size shows that the original picture is displayed, not a
					// thumbnail.
					Assert.Equal(new System.Drawing.Size(40, 30), picture.Picture.Size);
				});
			}
			finally
			{
				File.Delete(source);
			}
		}
	}
}
