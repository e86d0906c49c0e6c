/*
 * Routes clicks from the chart form's toolbar manager to the matching action, keyed by each tool's
 * Key. State buttons whose tag is a toolbar only show or hide that toolbar and stop there. Every
 * other click goes through one large switch that reads and changes shared form state: the selected
 * patient, the charting control, the chart notation object, the progress filter and the layout
 * manager. The notation-related cases look up the View, AlwaysView and Edit notation state buttons
 * and pass all three to OpenNotations, often after CloseNotations. The
 * m_SettingStateButtonProgramatically flag keeps code-driven check changes from being handled as
 * user clicks.
 */
using System;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using System.Drawing;
using System.Windows.Forms;
using RallatoShared = Rallato.Shared;
using System.Diagnostics;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using static Img.Image.RallatoImage;
using Rallato.Controls.ProgressNotes;
using Rallato.Chart.SelectForms;
using Rallato.Chart.Print;
using Rallato.Chart.DisplaySetup;
using RallatoImage = Img.Image.RallatoImage;
using DocV = DocVStripLib;

// [BEGIN RALLATO-SPECIFIC UTILITY]

using SelectPatientForm = Rallato.Shared.Forms.SelectPatientForm;
using Password=Rallato.Shared.Legacy.Password;
using Rallato.Shared.Nondb;
using Rallato.Controls.Tx;
using Rallato.Controls.Notation;
using Rallato.Shared.Forms;

// [END RALLATO-SPECIFIC UTILITY]

namespace Rallato.Chart
{
    public partial class ChartForm : Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
	{
        
		/// <summary>
		/// Handles every tool click raised by the toolbars manager and acts on the clicked tool's
		/// Key; it returns nothing and shows its results through form fields, panes, dialogs and
		/// launched programs.
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Holds the tool's Key string, not its SharedProps.Tag; the switch below compares it
			// against the literal keys and key constants.
			string clickedToolTag;

			#region Extra clicks

			// A state button whose SharedProps.Tag is an UltraToolbar works as a show/hide switch
			// for that toolbar, so its Checked value is copied straight to the toolbar's Visible.
			if ( e.Tool is Infragistics.Win.UltraWinToolbars.StateButtonTool )
			{
				Infragistics.Win.UltraWinToolbars.StateButtonTool tool = e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool;

				if (tool.SharedProps.Tag != null && tool.SharedProps.Tag is Infragistics.Win.UltraWinToolbars.UltraToolbar)
				{
					((Infragistics.Win.UltraWinToolbars.UltraToolbar)tool.SharedProps.Tag).Visible = tool.Checked;
					// Returning here keeps toolbar-toggle buttons out of the key switch, even if
					// their key matches one of the cases below.
					return;
				}
			}

			#endregion		

			// Keys that match no case end up in the default branch, which only reacts to
			// custom-layout tools.
			clickedToolTag = e.Tool.Key;


            switch (clickedToolTag)
            {
            // Picks a patient through the select-patient dialog; on a change it resets selection
            // and notations for the new patient, otherwise it restores edit mode if it was on.
            case "SelectPatMenuItem":
                {
                    // The three notation state buttons are found by key, first with IndexOf and
                    // then with GetItem; the same lookup is repeated in every case that calls
                    // OpenNotations.
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    // Edit mode turns off tooth selection and right-click on the charting control,
                    // so both are turned back on and notations are closed before the dialog can
                    // change the patient.
                    if (editNotationMenuItem.Checked)
                    {
                        // The guard needs both a live notation object and a valid patient; if
                        // either is missing, selection and right-click stay as they are.
                        if (m_chartNotation != null && m_selectedPatient.IsValidPatient)
                        {
                            //Turn on tooth selection and right click behavior again
                            m_chartingControl.SelectionEnabled = true;
                            m_chartingControl.RightClickEnabled = true;

                            CloseNotations();
                        }

                    }

                    // Launch sets this flag through its ref argument, and it may also replace
                    // m_selectedPatient, which is passed by ref.
                    bool changedPatId = false;
                    // launch the SelectPatientForm

                    Rallato.Shared.Forms.SelectPatientForm.Launch(this, ref m_selectedPatient, ref changedPatId, Rallato.Shared.Legacy.Password.GetLoggedUserId(), Rallato.Common.EPelneroModule.Chart);

                    // check to see what has happened to the user - did they change?
                    if (changedPatId && m_selectedPatient.IsValidPatient)
                    {
                        // These warnings only inform the user; the patient stays selected and the
                        // rest of the switch still runs.
                        if (m_selectedPatient.PatientStatus == Rallato.PORep.EPatientStatus.nopatient)
                            System.Windows.Forms.MessageBox.Show("Selected Patient has a Non-Patient Status", "Warning");

                        if(m_selectedPatient.PatientStatus == Rallato.PORep.EPatientStatus.inactive)
                            System.Windows.Forms.MessageBox.Show("Selected Patient has an Inactive Status", "Warning");


                        // Setting the positions to null clears any tooth selection left over from
                        // the previous patient.
                        m_chartingControl.SelectedToothPositions = null;

                        editNotationMenuItem.Checked = false; // Needed if view Notation is checked and user decided to change patient while in charting notations. Otherwise no notations will not be seen if notations are opened.
                        viewNotationMenuItem.Checked = false; // Needed if view Notation is checked and user decided to change patient while in charting notations. Otherwise no notations will not be seen if notations are opened.

                        // The clinical notes control is given the new patient's full progress
                        // list, with no filter on done status.
                        clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items; // for right now, we don't care about done status.

                        // The old notation object is dropped: its strokes are unloaded and its
                        // toolbar closed before the field is cleared, so no strokes of the
                        // previous patient stay on screen.
                        if (m_chartNotation != null){
                            m_chartNotation.UnloadStrokes();
                            m_chartNotation.CloseToolbar(false);
                            m_chartNotation = null;
                        }

                        // OpenNotations runs with Edit and View both unchecked, so what it shows
                        // for the new patient depends on the AlwaysView button and on the buttons'
                        // states.
                        OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);                      

                        // Picture and clinical record are refreshed last, after the patient swap
                        // and notation reset are done.
                        UpdatePatientPicture();
                        UpdateClinicalRecord();
                    }
                    else if (!changedPatId && m_selectedPatient.IsValidPatient && editNotationMenuItem.Checked == true)
                    {
                        // The same patient is kept while Edit is still checked: selection and
                        // right-click are turned off again, because the block above turned them
                        // on, and then notations reopen in edit mode.
                        m_chartingControl.SelectionEnabled = false;
                        m_chartingControl.RightClickEnabled = false;
                      
                        OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);

                    }

                }
                break;

            // Clears the current patient: empties the tooth selection, closes notations and the
            // patient picture, clears the patient object and blanks the patient-name tool.
            case "ClearPatMenuItem":
                {

                    // clear the chart if we need it
                    if (this.m_chartingControl != null)
                        this.m_chartingControl.SelectedToothPositions = new short[]{ };

                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);


                    // As in patient selection, leaving edit mode must turn tooth selection and
                    // right-click back on, or the chart would stay locked after the patient is
                    // cleared.
                    if (editNotationMenuItem.Checked)
                    {
                        if (m_chartNotation != null && m_selectedPatient.IsValidPatient)
                        {
                            //Turn on tooth selection and right click behavior again
                            m_chartingControl.SelectionEnabled = true;
                            m_chartingControl.RightClickEnabled = true;

                        }
                    }

                    // CloseNotations runs whether or not Edit was checked, so any open notation
                    // view is closed too.
                    CloseNotations();
                    ClosePatientPicture();

                    // Patient data is cleared only after notations and picture are closed, so
                    // those closers still see the old patient.
                    m_selectedPatient.Clear(true);

                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PatientNameToolbarItem"].SharedProps.Caption = "";
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";


                }
                break;

            // Reloads the current patient: closes notations, refreshes the patient object, then
            // reopens notations under the same button states.
            case "RefreshMenuItem":
                {
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    // If Edit was on, selection and right-click are turned back on before the
                    // close; the Edit button stays checked, so OpenNotations may lock them again.
                    if (editNotationMenuItem.Checked)
                    {
                        if (m_chartNotation != null && m_selectedPatient.IsValidPatient)
                        {
                            //Turn on tooth selection and right click behavior again
                            m_chartingControl.SelectionEnabled = true;
                            m_chartingControl.RightClickEnabled = true;
                          
                        }
                    }

                    // Notations are closed before Refresh and reopened after it, so the reopened
                    // view uses the reloaded patient data.
                    CloseNotations();

                    m_selectedPatient.Refresh();
                    OpenNotations(editNotationMenuItem,viewNotationMenuItem, alwaysViewNotationMenuItem);
                }
                break;

            case "ChangeProvMenuItem":
                // The dialog may replace m_chartUseProvider through its ref argument; the clinical
                // notes pane reads this field when it is shown.
                Rallato.Shared.Forms.SelectProviderForm.Launch(ref m_chartUseProvider);
                break;

            case "SetRelatedRefMenuItem":
                {
                    // The referral info comes from the patient's progress data; the dialog is
                    // opened with the patient id only.
                    RelatedReferralInfo refNode = m_selectedPatient.Progress.ReferralInfo;
                    refNode.LaunchSetRelatedDlg(m_selectedPatient.PatientId);
                }
                break;

            case "SendRefByWebMenuItem":
                // Sending a referral over the web needs the professional-communications right;
                // without it the click does nothing.
                if(Password.CheckRights(Password.EPermission.ePerm_Dxw_ProfessionalCommunications))
                    Rallato.Shared.Legacy.DxWebFuncs.LaunchSendReferralViaDxWebDlg(this.Handle, m_selectedPatient.PatientId);
                break;

            // Prints the progress notes; when a notation object exists its strokes go to Print as
            // well, otherwise Print gets null.
            case "PrintProgNotesWithChartMenuItem":
                //Check if chart notation is open
                if (m_chartNotation == null)
                {
                    //If it's not, then only print text of progress note
                    ProgressNotes.Print(null);
                }
                else
                {
                    //If it is, print both text and image of progress note
                    ProgressNotes.Print(m_chartNotation.GetStrokes()); 
                }
                break;

            case "RefRecapMenuItem":

                    // The legacy report takes the form's window handle as its owner along with the
                    // patient id.
                    Rallato.Shared.Legacy.LegacyFuncs.ReferralRecapReport( 	this.Handle, 
                                                                    m_selectedPatient.PatientId);
                break;

            case "RefSlipMenuItem":

                    Rallato.Shared.Legacy.LegacyFuncs.ReferralSlipReport( 	this.Handle, 
                                                                        m_selectedPatient.PatientId);
                break;

            case "MedAlertsMenuItem":
                // DisplayMedAlerts returns true when the alerts may have changed, and only then
                // are the patient's cached medical alerts reloaded.
                if (Rallato.Shared.Legacy.LegacyFuncs.DisplayMedAlerts(this.Handle, m_selectedPatient.PatientId))
                {
                    m_selectedPatient.Klugde_RefreshMedicalAlerts();
                }
                break;

            case "SwitchToLedgerMenuItem":
                // The Switch-to cases hand an executable name to SwitchToModule; Office Manager,
                // Journal and some others go to the launcher directly instead.
                SwitchToModule("Ledger.exe");
                break;

            case "SwitchToFamFileMenuItem":
                SwitchToModule("FamFile.exe");
                break;

            case "SwitchToApptsMenuItem":
                SwitchToModule("apptbook.exe");
                break;

            case "SwitchToOfficeManagerMenuItem":    // removed from pelnero and caused a crash..
                // Office Manager is started through the launcher with an empty argument string
                // instead of SwitchToModule.
                Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("office.exe", ""); 
                break;

            case "SwitchToQuickLettersMenuItem":
                SwitchToModule("query.exe");
                break;

            case "SwitchToQuickLabelsMenuItem":
                // Prints a quick label for the current patient, tagging the request with the Chart
                // module.
                Rallato.Shared.Legacy.LegacyFuncs.PrintQuickLabel(	this.Handle,
                                                                m_selectedPatient.PatientId,
                                                                Rallato.Common.EPelneroModule.Chart );
                break;

            case "SwitchToSendMsgMenuItem":

                // Opens the patient e-mail dialog, wrapping the patient id in a
                // SelectPatientRecord and naming the e-mail alert display area.
                Rallato.Shared.Legacy.EmailFuncs.SendPatientEMail(  this.Handle,
                                                                new Rallato.PORep.Misc.SelectPatient.SelectPatientRecord( m_selectedPatient.PatientId     ),
                                                                Rallato.Common.EPelneroModule.Chart,
                                                                Rallato.Common.EPatientAlertDisplayAreas.rmAssignEmailToPatient );
                break;

            case "SwitchToCCMenuItem":

                // The recall display is keyed by the guarantor id, not the patient id.
                Rallato.Shared.Legacy.LegacyFuncs.CreateRecallDisplay(  this.Handle,
                                                                    m_selectedPatient.GuarantorId );
                break;

            case "SwitchToPatQuestMenuItem":
                {
                    // Arguments are the patient id and window handle separated by a space; patient
                    // 42 with handle 1234 gives "42 1234".
                    string pelneroArgumentString = String.Format("{0} {1}", m_selectedPatient.PatientId, this.Handle);

                    // LaunchPelneroFlagExit gets an exit-flag name as well as the program and its
                    // arguments.
                    LaunchPelneroFlagExit("Questionaire_Exited",
                                                        "PatQues.exe",
                                                        pelneroArgumentString);
                }
                break;

            case "SwitchToRxMenuItem":
                // With no patient (id 0) the break leaves the switch and nothing is launched.
                if (m_selectedPatient.PatientId == 0)
                    break;
                {
                    string pelneroArgumentString = String.Format("/1 /H={0} /P={1}", this.Handle, m_selectedPatient.PatientId);  // ex.: /1 /H=2560 /P=1 
                    // Launched with the "Rx_Exited" exit-flag name, like the other flagged
                    // launches in this switch.
                    LaunchPelneroFlagExit("Rx_Exited",
                                                        "RallatoRx.exe",
                                                        pelneroArgumentString);
                }
                break;

            case "SwitchToOfficeJournalMenuItem":
                {
                    // The journal key is always passed; the patient switch is added only for a
                    // real patient and with no space, so patient 42 gives "/K=DTXOJ/V=42".
                    string pelneroArgumentString = "/K=DTXOJ";

                    if (m_selectedPatient.PatientId != 0)
                    {
                        pelneroArgumentString += "/V=" + m_selectedPatient.PatientId;
                    }
                    Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Journal.exe", pelneroArgumentString);

                }
                break;

            case "SwitchToPatPictMenuItem":
                {
                    // The id follows "/ID" directly, so patient 42 gives "/ID42"; no check for id
                    // 0 is made here.
                    string pelneroArgumentString = "/ID" + m_selectedPatient.PatientId;
                    LaunchPelneroFlagExit("PatientPicture_Exited",
                                                        "PatPict.exe",
                                                        pelneroArgumentString);
                }
                break;

            case "SwitchToPatAlertsMenuItem":

                // SetupPatientAlert returns true when alerts may have changed, and only then are
                // the cached patient alerts reloaded.
                if (Rallato.Shared.Legacy.LegacyFuncs.SetupPatientAlert(this.Handle, m_selectedPatient.PatientId))
                {
                    m_selectedPatient.Klugde_RefreshPatientAlerts();
                }

                break;

            case "SwitchToMoreInformation":
                // The More Information form needs its own right; the false argument goes to Launch
                // unchanged.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_MoreInformation))
                    Rallato.Shared.Forms.MoreInformationForm.Launch(this, m_selectedPatient.PatientId, false);

                break;

            case "SwitchToPatRefsMenuItem":

                // The referral dialog result is not checked; the patient's referral data is
                // reloaded after every use.
                Rallato.Shared.Legacy.ReferralFuncs.LaunchPatientNameReferralDlg(m_selectedPatient.PatientId);
                m_selectedPatient.Kludge_RefreshPatientReferral();


                break;

            case "SwitchToDocCenterMenuItem":
                // Arguments join the DocCenter switch and the patient id, so patient 42 gives
                // "/DTXDC /ID42".
                Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("DocCenter.exe", "/DTXDC /ID" + m_selectedPatient.PatientId);
                break;

            case "ImageSwitchEasyIntraoralMenuItem":
                // Each image-module switch needs both the imaging right and CanDoImaging; if
                // either fails, the module stays unchanged and no message is shown.
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.EasyIntraoral;
                break;

            case "ImageSwitchAdvIntraoralMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.AdvancedIntraoral;
                break;

            case "ImageSwitchCosmeticMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.Cosmetic;
                break;

            case "ImageSwitchVideoConfMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.VideoConference;
                break;

            case "ImageSwitchMoviesMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.Movies;
                break;

            case "ImageSwitchPatEdMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.PatientEducation;
                break;

            case "ImageSwitchSlideShowMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.SlideShow;
                break;

            case "ImageSwitchDigitalXrayMenuItem":
                if ( Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.ImageModule = ModuleType.DigitalXray;
                break;

            case "SwitchToDxWebMenuItem":
                // DxWeb goes through SwitchToModule like the other module switches.
                SwitchToModule("DxWeb.exe");
                break;
            case "SwitchTopelneRolinkMenuItem":
                // The link program is started through its own launcher call, with no arguments
                // from this form.
                Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroLink();
                break;

            case "SwitchToTreatmentMgrMenuItem":

                // Treatment Manager and Lab Track are both started with the single "/s" switch and
                // no patient id.
                Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("TPMan.exe", //progId
                    "/s");
                break;

            case "SwitchToLCMgrMenuItem":

                Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("LabTrack.exe", //progId
                    "/s");
                break;

            // Opens Presenter on the current treatment case, if there is one; caseId is -1 when
            // the explorer bar has no current case.
            case "SwitchToPresenterMenuItem":
                {
                    // make the case
                    TxCase txCase = this.ChartTxExplorerBar.CurrentCase;
                    int caseId = (txCase != null) ? txCase.CaseId : -1;

                    // if we have a case, we must change its status to proposed
                    if (txCase != null)
                        Rallato.Controls.Tx.TxCaseHelper.CreateProposedStatus(txCase);

                    //
                    // create the call - use /DATE0 so that we dont get confirmation
                    // messages about the readyness of the procedures, etc.
                    //

                    Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("Presenter.exe", //progId
                        "/ID" + m_selectedPatient.PatientId + " /CHND" + this.Handle + "/DATE0 " + "/CASEID" + caseId); 
                }
                break;

            case "ExitMenuItem":
                // Closing the form runs its normal close handling; this case does nothing else.
                this.Close();
                break;

            case "CopyMenuItem":
                // Puts a tab-delimited text copy of the progress notes on the clipboard.
                System.Windows.Forms.Clipboard.SetDataObject(this.ProgressNotes.GetTabDelimitedTextVersion());
                break;

            case "SurfacePaintMenuItem":

                // Surface painting needs exactly one selected tooth; zero or several selected
                // teeth leave the switch with no change.
                if (m_chartingControl.SelectedToothPositions.Length != 1)
                    break;

                {
                    // The chart position is turned into a tooth number using the tooth's dentition
                    // state as of now, so the same position can map to a primary or a permanent
                    // tooth.
                    Rallato.PORep.ERallatoToothNumber rallatoTooth = Rallato.POAssist.Progress.Mouth.MouthFilter.RallatoToothNumber(m_chartingControl.SelectedToothPositions[0], this.m_selectedPatient.Progress.Dentition.GetDentitionState(m_chartingControl.SelectedToothPositions[0], DateTime.Now));
                    Rallato.Chart.SelectForms.ESPProcSelect.EditSurfaceRestoration(m_selectedPatient, rallatoTooth);

                    // The selection is cleared after the surface editor returns, so the next
                    // action starts with no teeth selected.
                    m_chartingControl.SelectedToothPositions = null;
                }
                break;

            // Toggles notation viewing; the click has already flipped the button's Checked value
            // before this runs.
            case "ViewChartNotationsMenuItem":
                {
                    // While the form itself is changing a notation button's check state, the
                    // resulting click is ignored here.
                    if (m_SettingStateButtonProgramatically == true)
                        break;

                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    // Unchecking View is always allowed; checking it needs the
                    // edit-chart-notations right.
                    if (viewNotationMenuItem.Checked == false || Password.CheckRights(Password.EPermission.ePerm_Ch_EditChartNotations))
                    {
                      
                        // View and Edit are kept exclusive: turning View on unchecks Edit before
                        // OpenNotations runs.
                        if (viewNotationMenuItem.Checked)
                        {
                            //Uncheck Edit toggle button if it's checked. 
                            if (editNotationMenuItem.Checked)
                            {
                                editNotationMenuItem.Checked = false;
                            }
                        }
                        OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);
                    }
                    else if (viewNotationMenuItem.Checked == true)
                    {                      
                        // Without the right, the new check is undone under the flag, so the change
                        // made by code is not handled again as a user click.
                        m_SettingStateButtonProgramatically = true;
                        viewNotationMenuItem.Checked = false;
                        m_SettingStateButtonProgramatically = false;
                    }

                }
                break;

            case "AlwaysViewChartNotationsMenuItem":
                
                // Same guard as for the View button, so code-driven check changes never reach the
                // permission logic.
                if (m_SettingStateButtonProgramatically == true)
                    break;

                // AlwaysView needs the edit-chart-notations right; without it the toggle is
                // reversed, which keeps the button at its previous state.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_EditChartNotations))
                {
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    // While AlwaysView is on, the View button is disabled, so the user cannot turn
                    // viewing off separately.
                    if (alwaysViewNotationMenuItem.Checked == true)
                    {
                        viewNotationMenuItem.SharedProps.Enabled = false;

                        // The flag is set around the display-style change on the clicked tool, so
                        // any click this raises is ignored by the guard above.
                        m_SettingStateButtonProgramatically = true;

                        (e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool).MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
                        m_SettingStateButtonProgramatically = false;
                    }
                    else
                    {
                        // Turning AlwaysView off enables View again, but View's check state is
                        // left as it was.
                        viewNotationMenuItem.SharedProps.Enabled = true;
                    }


                    // OpenNotations runs after the button states are settled, so it reads the
                    // final AlwaysView and View values.
                    OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);
                }
                else
                {
                    // The negation restores the value the button had before this click flipped it.
                    m_SettingStateButtonProgramatically = true;
                    (e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = !(e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked;
                    m_SettingStateButtonProgramatically = false;
                }

                break;

            case "EditChartNotationsMenuItem":

                // Same reentry guard as the other notation buttons.
                if (m_SettingStateButtonProgramatically == true)
                    break;

                {
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    // Entering edit mode is checked against the edit-progress-notes right; without
                    // it Edit is unchecked under the guard flag and the case ends at once.
                    if (editNotationMenuItem.Checked == true && !Password.CheckRights(Password.EPermission.ePerm_Ch_EditProgressNotes))
                    {
                        m_SettingStateButtonProgramatically = true;
                        editNotationMenuItem.Checked = false;
                        m_SettingStateButtonProgramatically = false;
                        break;
                    }

                    // can't be in notation view if in edit mode
                    if (editNotationMenuItem.Checked == true && viewNotationMenuItem.Checked == true)
                    {
                        // This assignment is not wrapped in the guard flag, so any click it raises
                        // on the View button goes through the View case.
                        viewNotationMenuItem.Checked = false;
                    }

                    // Leaving edit mode with a notation object turns tooth selection and
                    // right-click back on and saves the strokes under the current patient id.
                    if (editNotationMenuItem.Checked == false && m_chartNotation != null)
                    {
                        //Turn on tooth selection and right click behavior again
                        m_chartingControl.SelectionEnabled = true;
                        m_chartingControl.RightClickEnabled = true;

                        // save the graphics - patient could have gone away
                        m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);
                    }

                    OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);


                }
                break;

            // Sets every tooth to mixed dentition; the method returns false when one or more teeth
            // could not change, which only brings up a message.
            case "ChangeAllMenuItem":

                if (m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.ToMix) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to change dentition state on one or more teeth.");
                }

                // Selection is cleared because the selected positions may point at teeth whose
                // dentition has just changed.
                m_chartingControl.SelectedToothPositions = null;
				
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
                if (m_chartNotation != null){
                    // Invalidating the notation input control repaints the notations over the
                    // changed chart; it is skipped when no notation object exists.
                    m_chartNotation.NotationInputControl.Invalidate(); 
                }

                break;

            case "PrimPermChangeAllPrimMenuItem":

                // Same flow as the change-all case, but every tooth is asked to become primary.
                if (m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.ToPrimary) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to change dentition state on one or more teeth.");
                }

                m_chartingControl.SelectedToothPositions = null;
				
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
                	m_chartNotation.NotationInputControl.Invalidate(); 
				}

                break;

            case "PrimPermChangeAllPermMenuItem":

                // Same flow again, with every tooth asked to become permanent.
                if (m_selectedPatient.Progress.Dentition.SetDentitionForAllTeeth(Rallato.POAssist.Progress.EDentitionChangeRequest.ToPermanent) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to change dentition state on one or more teeth.");
                }

                m_chartingControl.SelectedToothPositions = null;
				
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
                	m_chartNotation.NotationInputControl.Invalidate(); 
				}

                break;
                
            // Sets only the selected teeth to mixed dentition, one position at a time.
            case "PrimPermChangeSelectedMenuItem":
				{
					short[] vs = m_chartingControl.SelectedToothPositions;

					foreach ( short chartPosition in vs )
					{
						// The message is shown once for each tooth that fails, so three failing
						// teeth give three message boxes.
						if (m_selectedPatient.Progress.Dentition.SetDentition(chartPosition, Rallato.POAssist.Progress.EDentitionChangeRequest.ToMix) == false)
						{
							System.Windows.Forms.MessageBox.Show("Unable to change dentition state on one or more teeth.");
						}
					}

					// Selection is cleared after the loop, so every selected position is tried
					// before it is dropped.
					m_chartingControl.SelectedToothPositions = null;
					
					//This is to prevent notation from being null reference when saving after selecting Prim Perm.
					if (m_chartNotation != null){
						m_chartNotation.NotationInputControl.Invalidate(); 
					}
				}

                break;

                case "TreatmentPlannerMenuItem":

                    // For patient 42 and handle 1234 the argument string is "/ID42
                    // /CHND1234/DATE0".
                    Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPelneroApp("TxPlanner.exe", //progId
                        "/ID"+ m_selectedPatient.PatientId+ " /CHND" + this.Handle + "/DATE0"); 
                    break;

                case "PerioMenuItem":

                    {

                        // FindPerio(true) looks for a Perio window that is already running; a zero
                        // handle means none was found, and only then is Perio launched.
                        IntPtr perioHWND = FindPerio(true);
                        if (perioHWND == IntPtr.Zero)
                        {
                            // Uses the same ID/CHND/DATE0 argument layout as the treatment planner
                            // launch.
                            string pelneroArgumentString = "/ID" + m_selectedPatient.PatientId + " /CHND" + this.Handle + "/DATE0";
                            LaunchPelneroFlagExit("Perio_Exited", "Perio.exe", pelneroArgumentString);
                        }
                        break;
                    }

                case "PatientEducationItem":

                    // Patient education is launched with an empty argument string, so no patient
                    // id is passed.
                    string arg = "";

                    Rallato.Shared.Nondb.RallatoLauncherFuncs.LaunchPatientEducation("Pated.exe",arg ); 
                    break;


            case "CopyGraphicChartMenuItem":
                {
                    // GetChartImage may return null, and then nothing is copied.
                    Image img = GetChartImage();

                    if (img == null)
                        break;

                    // Passing true keeps the image on the clipboard after this application exits.
                    System.Windows.Forms.Clipboard.SetDataObject(img, true);

                }
                break;

			// The pane is un-closed first, then given the patient, then activated, so the explorer
			// bar has its data before it becomes the active pane.
			case VIEW_PRESENTERPANE_KEY:
				this.DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed = false;
				ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
				this.DockManager.PaneFromKey(PRESENTERPANE_KEY).Activate();
				break;

                case "ViewPerioWindowMenuItem":
                    
                    // Each View-pane case reopens the pane and then activates it; activation alone
                    // would not bring back a closed pane.
                    DockManager.PaneFromKey("PerioPane").Closed = false;
                    DockManager.PaneFromKey("PerioPane").Activate();

                    break;

                case "ViewImageWindowMenuItem":
                // The image pane is shown only for users with the imaging right.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging))
                    DoShowImagePane();
                break;

            case "ViewProgNotesWindowMenuItem":
                DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Closed = false;
                DockManager.PaneFromKey(PROGRESSNOTESPANE_KEY).Activate();
                break;

            case "ViewProcCodesWindowMenuItem":
                DockManager.PaneFromKey("ProcCodesPane").Closed = false;
                DockManager.PaneFromKey("ProcCodesPane").Activate();
                break;

            case "ViewProcBtnsWindowMenuItem":
                DockManager.PaneFromKey("ProcButtonsPane").Closed = false;
                DockManager.PaneFromKey("ProcButtonsPane").Activate();
                break;

            case "ViewClinNotesWindowMenuItem":
                // Without the clinical-notes right the pane is left closed.
                if( ! Password.CheckRights(Password.EPermission.ePerm_ClinicalNotes)){
                	break;
                }
                DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed = false;
                // The control gets the current progress items and chart provider before
                // activation, so it shows up to date data when it comes to the front.
                this.clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
                this.clinicalNotesControl1.UseProvider = m_chartUseProvider;
                DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Activate();                        
                break;

            case "ViewGraphicChartWindowMenuItem":
                DockManager.PaneFromKey("GraphicChartPane").Closed = false;
                DockManager.PaneFromKey("GraphicChartPane").Activate();
                break;

            case "CustomizeToolbarsMenuItem":
                // Opens the toolbar manager's own customize dialog.
                ToolbarsManager.Customize();
                break;

            case "UpperArchZoomMenuItem":
                // Zooming to a part of the mouth closes notations and disables the notation
                // submenu; only the full-chart views, the work-chart layout and the 2D switch
                // enable it again.
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.Upper;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "LowerArchZoomMenuItem":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.Lower;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "ULQuadZoomMenuItem":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.UpperLeft;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "URQuadZoomMenuItem":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.UpperRight;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "LLQuadZoomMenuItem":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.LowerLeft;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "LRQuadZoomMenuItem":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.LowerRight;
                
                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "ZoomAllMenuItem":
                {
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = (m_selectedPatient.PatientId > 0);
                
                int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = (m_selectedPatient.PatientId > 0);

                // The view goes back to the full chart before OpenNotations, so notations reopen
                // over the whole mouth.
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.All;

                OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);
                }
                break;

            case "ViewGraphicChartLeftZoom":
                // The left and right half views follow the same rule as the arch and quadrant
                // zooms: notations close and their submenu is disabled.
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.Left;

                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "ViewGraphicChartRightZoom":
                m_chartingControl.ChartView = Rallato.POAssist.Progress.EChartViewFlavor.Right;
                
                this.CloseNotations();
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                break;

            case "TreatmentPlanMenuItem":
                // Each filter toggle copies the menu check into the progress filter only when they
                // differ, so the filter setter is not run for an unchanged value.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewTreatementPlan)
                    this.m_progressFilter.ViewTreatementPlan = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ViewConditionsMenuItem":
                // Same pattern, for conditions.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewConditions)
                    this.m_progressFilter.ViewConditions = MenuItemIsChecked(e.Tool.Key);
                break;

            case "CompletedMenuItem":
                // Same pattern, for completed work.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewCompletedWork)
                    this.m_progressFilter.ViewCompletedWork = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ViewExistingMenuItem":
                // Same pattern, for existing work.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewExistingWork)
                    this.m_progressFilter.ViewExistingWork = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ExamsMenuItem":
                // Same pattern, for exams.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewExams)
                    this.m_progressFilter.ViewExams = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ProcedureNotesMenuItem":
                // Same pattern, for procedure notes.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewProgressNotes)
                    this.m_progressFilter.ViewProgressNotes = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ViewClinicalNotesMenuItem":
                // Same pattern, for clinical notes.
                if (MenuItemIsChecked(e.Tool.Key) != this.m_progressFilter.ViewClinicalNotes)
                    this.m_progressFilter.ViewClinicalNotes = MenuItemIsChecked(e.Tool.Key);
                break;

            case "ReferralsMenuItem":
                {
                    // we have registered to receive notifications every time we alter the Prog Notes pane. This
                    // is necessary because we have a toolbar setting as well. The only time we set this value 
                    // ourselves is when we dont want to launch another notificaiton.
                    ProgressNotes.ShowReferralStateChanged -= new Rallato.Controls.ProgressNotes.ProgressNotes.ShowReferralState(ShowReferralStateEvent);
                    ProgressNotes.ShowReferrals = MenuItemIsChecked(e.Tool.Key);
                    ProgressNotes.ShowReferralStateChanged += new Rallato.Controls.ProgressNotes.ProgressNotes.ShowReferralState(ShowReferralStateEvent);
                }

                break;

            case "ViewProgNotesByProviderMenuItem":

                {
                    // Inactive providers are included, so filters can name providers who are no
                    // longer active.
                    Rallato.POAssist.UsersFilter usersFilter = new Rallato.POAssist.UsersFilter();
                    usersFilter.IncludeInactived = true;
                    // The dialog starts from the current provider filter and returns the picked
                    // providers through provArray.
                    Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult providerSelectResult = Rallato.Shared.Forms.SelectProviderForm.Launch(this.m_progressFilter.ViewProviders, out Rallato.POAssist.Provider[] provArray, usersFilter);

                    // ClearAll drops the provider filter and resyncs the menu checks with the
                    // filter, so the provider item shows as off.
                    if (providerSelectResult == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.ClearAll)
                    {
                        // uncheck custom provider
                        this.m_progressFilter.ViewProviders = null;
                        SetProgressFilterMenuItems(this.m_progressFilter);
                    }
                    else if (providerSelectResult == Rallato.Shared.Forms.SelectProviderForm.EProvSelectResult.Ok)
                    {
                        // Ok stores the picked providers; the menu item keeps the check the click
                        // gave it.
                        this.m_progressFilter.ViewProviders = provArray;
                    }
                    else
                    {
                        // switch it back on
                        SetProgressFilterMenuItems(this.m_progressFilter);
                    }

                }
                break;

            case "ViewProgNotesByDateMenuItem":
                // The date-range dialog belongs to the progress notes control; afterwards menu
                // checks and title bar are resynced with the filter.
                ProgressNotes.SetDateRange();
                SetProgressFilterMenuItems(this.m_progressFilter);
                SetTitleBarText();
                break;

            case "ViewProgNotesBySelectedTeethMenuItem":
                if (MenuItemIsChecked(e.Tool.Key))
                {
                    // Checking the item subscribes to tooth selection changes and starts the
                    // filter from the currently selected teeth.
                    m_chartingControl.SelectionChanged += new Rallato.Shared.SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                    m_progressFilter.ViewBySelectedTeeth = this.SelectedRallatoToothNumbers;
                }
                else   // we have to turn off selection change if not selected because when fitler causes Tx Explorer up
                {   // indirectly we will get all selections deleted and if still listening
                    // want to go into infinite loop
                    this.m_chartingControl.SelectionChanged -= new Rallato.Shared.SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                    // Turning the item off both detaches the handler and clears the tooth filter,
                    // so selection changes no longer reach the filter.
                    this.m_progressFilter.ViewBySelectedTeeth = null;
                }

                break;

            case "ViewAllProgressNotesMenuItem":

                // check
                if (MenuItemIsChecked(e.Tool.Key) == true)
                {
                    // all the normal
                    this.m_progressFilter.ToDate = DateTime.MaxValue;
                    this.m_progressFilter.FromDate = DateTime.MinValue;
                    this.m_progressFilter.ViewProviders = null;

                    // special stuff
                    this.m_chartingControl.SelectionChanged -= new Rallato.Shared.SelectionChangedHandler(this.ChartingControl_SelectionChanged);
                    this.m_progressFilter.ViewBySelectedTeeth = null;
                }

                break;

            case "ViewWorkChartViewMenuItem":
                {
                    (m_chartingControl as UserControl).Focus();
                    m_layoutManager.ApplyDefaultLayout(RESERVED_WORKCHART);

                    // If a progress notes pane exists, its tab is brought to the front through its
                    // group's SelectedTabIndex, since the group is reached only through
                    // DockAreaPane.
                    if (this.DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
                    {
                        Infragistics.Win.UltraWinDock.DockableControlPane dPane = this.DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
                        // call the property as we can not address the group itself
                        ((Infragistics.Win.UltraWinDock.DockableGroupPane)dPane.DockAreaPane).SelectedTabIndex = dPane.Index;
                    }
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = (m_selectedPatient.PatientId > 0);
                    
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = (m_selectedPatient.PatientId > 0);
                    // After the layout change, notations reopen under the current button states,
                    // as in the full-chart zoom.
                    OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);
                }
                break;

            case "ViewFullScrChartViewMenuItem":
                {
                    (m_chartingControl as UserControl).Focus();
                    m_layoutManager.ApplyDefaultLayout(RESERVED_FULLSCREEN);
                    // The full-screen layout also hides the image pane.
                    HideImagePane();
                }
                break;

            case "ViewProgNotesViewMenuItem":
                {
                    (m_chartingControl as UserControl).Focus();
                    // Applies the reserved progress-notes layout and brings the progress notes tab
                    // to the front.
                    m_layoutManager.ApplyDefaultLayout(RESERVED_PROGRESSNOTES);

                    if (this.DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
                    {
                        Infragistics.Win.UltraWinDock.DockableControlPane dPane = this.DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
                        // call the property as we can not address the group itself
                        ((Infragistics.Win.UltraWinDock.DockableGroupPane)dPane.DockAreaPane).SelectedTabIndex = dPane.Index;
                    }
                }

                break;

            case "ViewPresenterLayoutMenuItem":
                {
                    (m_chartingControl as UserControl).Focus();
                    // The presenter layout uses the same tab-selection step as the progress-notes
                    // layout.
                    m_layoutManager.ApplyDefaultLayout(RESERVED_PRESENTER);

                    if (this.DockManager.ControlPanes.Exists(PROGRESSNOTESPANE_KEY))
                    {
                        Infragistics.Win.UltraWinDock.DockableControlPane dPane = this.DockManager.ControlPanes[PROGRESSNOTESPANE_KEY];
                        // call the property as we can not address the group itself
                        ((Infragistics.Win.UltraWinDock.DockableGroupPane)dPane.DockAreaPane).SelectedTabIndex = dPane.Index;
                    }
                }
                break;

            case "SaveCurrentLayoutMenuItem":
                // Saving and managing layouts are left to the layout manager.
                m_layoutManager.SaveAsNewLayout();
                break;

            case "ManageViewsMenuItem":

                // switch to the custom tab
                m_layoutManager.ManageCustomLayouts();
                break;

            case "RestoreDefaultStartupMenuItem":
                (m_chartingControl as UserControl).Focus();
                // Restores the user's startup layout.
                m_layoutManager.ApplyStarupLayout();
                break;

            case "RestoreDefaultSystemMenuItem":
                (m_chartingControl as UserControl).Focus();
                // Restoring the system default also puts the chart back on the D2 engine and
                // checks the matching menu item, so menu and engine stay in step.
                m_layoutManager.ApplyDefaultLayout(RESERVED_RESTORE);

                SetChartingEngine(Rallato.Shared.EEngineFlavor.D2);
                CheckMenuItem("View2DTeethMenuItem", true);
                break;

            case "View2DTeethMenuItem":
                // The switch to 2D acts only when a 3D engine is active; in any other engine mode
                // the click does nothing.
                if (this.m_chartingEngineMode == Rallato.Shared.EEngineFlavor.POGL3 || this.m_chartingEngineMode == Rallato.Shared.EEngineFlavor.POGL3Graphics)
                {
                    int toolId = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool viewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool alwaysViewNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    toolId = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
                    Infragistics.Win.UltraWinToolbars.StateButtonTool editNotationMenuItem = (Infragistics.Win.UltraWinToolbars.StateButtonTool)ToolbarsManager.Tools.GetItem(toolId);

                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = (m_selectedPatient.PatientId > 0);
                    
					//Update charting engine info and open notations.
					SetChartingEngine(Rallato.Shared.EEngineFlavor.D2);
					OpenNotations(editNotationMenuItem, viewNotationMenuItem, alwaysViewNotationMenuItem);


                    // The mouth graphic view disables these tooth-level items, so switching back
                    // with a patient loaded enables them again.
                    if (m_selectedPatient.PatientId > 0) //If downgrading with patient name: reset available charting selection/ progress note options.
                    {
                        ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermMenuItem"].SharedProps.Enabled = true;
                        ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = true;
                        ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = true;
                    }                             
                }
                break;
            case "ArchGraphicView":

                // The arch view only changes the engine; notation buttons are left alone, and the
                // tooth-level items are enabled when a patient is loaded.
                SetChartingEngine(Rallato.Shared.EEngineFlavor.POGL3);
                if (m_selectedPatient.PatientId > 0) //If upgrading with patient name: enable available charting selection/ progress note options.
                {
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermMenuItem"].SharedProps.Enabled = true;
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = true;
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = true;
                }
                break;
            case "MouthGraphicView":

                // The mouth graphic view turns notations off completely: the submenu is disabled
                // and Edit and View are unchecked.
                SetChartingEngine(Rallato.Shared.EEngineFlavor.POGL3Graphics);

                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartNotationsSubMenu"].SharedProps.Enabled = false;
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools["EditChartNotationsMenuItem"]).Checked = false;
                ((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools["ViewChartNotationsMenuItem"]).Checked = false;

                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermChangeSelectedMenuItem"].SharedProps.Enabled = false;
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = false;

                // Whole-mouth dentition changes stay available in this view, but only when a
                // patient is loaded.
                if (m_selectedPatient.PatientId > 0) //If upgrading with patient name: enable dentition change options.
                {
                    ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["PrimPermMenuItem"].SharedProps.Enabled = true;
                }
                break;
            case "PaintBySelectViewMenuItem":
                if (MenuItemIsChecked(e.Tool.Key))
                {
                    // When checked, the chart paints with the progress filter's mouth filter;
                    // otherwise it uses the separate chart-paint filter.
                    m_chartingControl.Mouth =  m_progressFilter.MouthFilter;
                }
                else
                {
                    m_chartingControl.Mouth = m_chartPaintFilter.MouthFilter;
                }
                // The title bar is refreshed after each switch.
                SetTitleBarText();
                break;

            case "ImageAquireIntraoralMenuItem":
                // The image acquisition cases need both the imaging right and CanDoImaging; the
                // X-ray ones pass the currently selected teeth.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.DoAcquireIntraoralImage();
                break;

            case "ImageAquireXrayBySensorMenuItem":
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.DoAcquireDigitalXray(this.SelectedTeeth);
                break;

            case "ImageAquireXrayByScannerMenuItem":
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.DoAcquirePhosphorPlate(this.SelectedTeeth);
                break;

            case "ImageViewBySelectTeethMenuItem":
                // This case checks ImageIsInstalled instead of CanDoImaging, and copies the menu
                // check into the image service's by-selected-teeth flag.
                if(Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && ImageIsInstalled){
                	RallatoImage.Service.ViewBySelectedTeeth = MenuItemIsChecked(e.Tool.Key);
                }
                break;

            case "ImageAssignTeethToImagesMenuItem":
                // Assigns the currently selected teeth to images, under the same right and
                // CanDoImaging check.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging) && CanDoImaging)
                    RallatoImage.Service.DoAssignTeethToImages(this.SelectedTeeth);
                break;

            case "ImageToggleImagePaneMenuItem":
                // Shows or hides the image pane for users with the imaging right.
                if (Password.CheckRights(Password.EPermission.ePerm_Ch_Imaging))
                    DoToggleImagePane();
                break;

            case "SetupPrinterMenuItem":
                // The printer setup dialog is shown modally; its result is not read.
                PrinterSetup ps = new PrinterSetup();
                ps.ShowDialog();
                break;

            case "SetupProcBtnsMenuItem":
                // Procedure-button setup and chart display setup both need the app-customization
                // right.
                if (Password.CheckRights(Password.EPermission.ePerm_AppCustomization))
                    ProcButtons.Setup();
                break;

            case "SetupChartColorsMenuItem":
                {
                    if (Password.CheckRights(Password.EPermission.ePerm_AppCustomization))
                    {
                        Rallato.Chart.DisplaySetup.SetupChartDisplayForm.Launch();
                    }
                }
                break;

            case "SetupImageMenuItem":
                if (CanDoImaging)
                {
                    // A hidden image pane is unhidden and hidden again before setup runs, so it is
                    // hidden again when setup starts.
                    if (ImagePaneHidden)
                    {
                        UnhideImagePane();
                        HideImagePane();
                    }

                    RallatoImage.Service.DoSetupImage();
                }

                break;

            case "SetupViewWithExistingMenuItem":
                // The three setup choices set the invalid-condition view option to existing
                // restorative, completed restorative or none.
                this.SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.ExistingRestorative);
                break;

            case "SetupViewWithConditionsMenuItem":
                this.SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.CompletedRestorative);
                break;

            case "SetupDoNotViewCondDiagMenuItem":
                this.SetInvalidCondViewOption(Rallato.POAssist.Progress.EViewInvalidCondition.None);
                break;
                
            case "HelpContentsMenuItem":                
                // Both help entries open the table of contents, one in the main help file and one
                // in the dental terms file.
                HelpNavigator hToc = HelpNavigator.TableOfContents;
                Help.ShowHelp(this,MainHelp, hToc);
                break;

            case "HelpDentalTermsMenuItem":                
                HelpNavigator hTerms = HelpNavigator.TableOfContents;
                Help.ShowHelp(this, DTXTERMShelp, hTerms);
                break;

            case "HelpUsingHelpMenuItem":
                // The remaining help items go through LaunchHelp with the matching help type.
                LaunchHelp(EChartHelpType.UsingHelp);
                break;

            case "HelpPelneroProfMenuItem":
                LaunchHelp(EChartHelpType.PelneroProfessor);
                break;

            case "HelpAboutMenuItem":
                LaunchHelp(EChartHelpType.About);
                break;

            case "ClearSelectedTeethButton":

                // Clears both the tooth selection and the cached procedure codes, so a later
                // status button has nothing left to submit.
                this.m_chartingControl.SelectedToothPositions = new short[]{};
                this.CachedProcCodes = new string[]{};

                break;
            case "AutoStateButton":
                ((Infragistics.Win.UltraWinToolbars.ToolsCollectionBase)this.ToolbarsManager.Tools)["ChartingProcedureCodes"].SharedProps.Visible = !AutoChartingStateOn;
                if (!AutoChartingStateOn)
                {
                    ((Infragistics.Win.UltraWinToolbars.StateButtonTool)this.ToolbarsManager.Tools["ToggleStateButton"]).Checked = true;
                }
                this.ResetAutoStateButtons();
                break;

            case "TreatmentPlanStateButton":

                // With auto charting on, the chosen status is remembered as the last state; in
                // every case the cached procedure codes are submitted with this status.
                if (AutoChartingStateOn)
                {
                    m_elastState = EAutoStateButtons.TreatementPlan;
                }
                SubmitCachedProcCodeRequest(Rallato.PORep.EChartStatus.TreatmentPlan);
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
					// Notations are repainted after the submit, so they draw over the updated
					// chart.
					m_chartNotation.NotationInputControl.Invalidate(); 
				}
                break;

            case "CompletedStateButton":

                // Same flow as the treatment-plan button, with the completed status.
                if (AutoChartingStateOn)
                {
                    m_elastState = EAutoStateButtons.Completed;
                }
                SubmitCachedProcCodeRequest(Rallato.PORep.EChartStatus.Completed);
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
					m_chartNotation.NotationInputControl.Invalidate(); 
				}
                break;

            case "ExistingStateButton":

                // Same flow, with the existing status.
                if (AutoChartingStateOn)
                {
                    m_elastState = EAutoStateButtons.Existing;
                }
                SubmitCachedProcCodeRequest(Rallato.PORep.EChartStatus.Existing);
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
					m_chartNotation.NotationInputControl.Invalidate(); 
				}
                break;

            case "ExistingOtherStateButton":

                // Same flow, with the existing-other status.
                if (AutoChartingStateOn)
                {
                    m_elastState = EAutoStateButtons.ExistingOther;
                }
                SubmitCachedProcCodeRequest(Rallato.PORep.EChartStatus.ExistingOther);
				//This is to prevent notation from being null reference when saving after selecting Prim Perm.
				if (m_chartNotation != null){
					m_chartNotation.NotationInputControl.Invalidate(); 
				}
                break;

            case CLINICALRECORD_KEY:
                // Opens the legacy clinical record for the current patient, owned by this form's
                // window.
                Rallato.Shared.Legacy.LegacyFuncs.LaunchClinicalRecord(this.Handle,
                                                                m_selectedPatient.PatientId);
                break;

            default:
                // Tools for saved layouts are found by their tag string, not their key; the key
                // holds the layout name, which is applied for the logged-in user as a custom
                // layout.
                if (e.Tool.SharedProps.Tag is string && (string)e.Tool.SharedProps.Tag == CUST_LAYOUT_TAGIDENTIFIER)
                {
                    (m_chartingControl as UserControl).Focus();
                    m_layoutManager.ApplyLayout(Password.GetLoggedUserId(), e.Tool.Key, Rallato.Customizer.ECustomizationType.Custom, true);
                }
                break;
            }		
        
        
		}
	}


 
}
