/*
 * Drives the chart form's startup, the ink-notation overlay on the 2D graphic chart, and the
 * enabled state and icons of the form's toolbar menu items. The overlay lives in the single field
 * m_chartNotation: OpenNotations first tears down any existing overlay through CloseNotations,
 * which saves strokes for the current patient, and then builds either an editing overlay with its
 * own toolbar or a display-only overlay, depending on which of three state buttons is checked.
 * Patient changes pass through SetStartupPatient, which saves and closes the old patient's
 * notations before selecting the new one. The menu-state methods recompute Enabled flags and icons
 * from patient and image state, and LaunchPelneroFlagExit starts companion executables and hooks
 * their exit to refresh the matching icon.
 */
namespace Rallato.Chart
{
    #region Namespaces

    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Infragistics.Win.UltraWinToolbars;

    using Rallato.Chart.Engine2D;
    using Rallato.Chart.Engine3D;
    using Rallato.Controls;
    using Rallato.Controls.Notation;
    using Rallato.Controls.ProgressNotes;
    using Rallato.POAssist;
    using Rallato.POAssist.Progress;
    using Rallato.Shared;
    using Rallato.Shared.Nondb;
    using Rallato.Shared.Nondb.MemoryMap;
    using Rallato.Shared.Legacy;
    using Rallato.Shared.Forms;

    using Img.Image;

    #endregion

    public partial class ChartForm : System.Windows.Forms.Form, Rallato.Customizer.ILayoutMananger, Rallato.Customizer.ICustomizable
    {
        /// <summary>
        /// Runs the startup layout before applying the saved ProcButtons settings, and starts
        /// CachedProcCodes as an empty array rather than null.
        /// </summary>
        private void ChartForm_Load(object sender, System.EventArgs e)
        {
            m_layoutManager.ApplyStarupLayout();
            Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(ProcButtons, "ProcButtons");
            CachedProcCodes = new string[0];

            // Blanks the patient name caption and the provider combo text; only the tooltip keeps
            // a fixed label.
            ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.Caption = "";
            ToolbarsManager.Tools["PatientNameToolbarItem"].SharedProps.ToolTipText = "Patient Name";
            (ToolbarsManager.Tools["ProviderComboToolbarItem"] as ComboBoxTool).Text = "";
            // Only panes that are currently open receive the patient; a closed pane is skipped
            // entirely.
            if (!DockManager.PaneFromKey(PRESENTERPANE_KEY).Closed)
            {
                ChartTxExplorerBar.SelectedPatient = m_selectedPatient;
            }

            if (!DockManager.PaneFromKey(CLINICALNOTESPANE_KEY).Closed)
            {
                clinicalNotesControl1.UseProvider = ChartUseProvider;
                clinicalNotesControl1.PatientProgressItems = m_selectedPatient.Progress.Items;
            }

            // OpenImage runs before ImageIsInstalled is read, so the image items are shown or
            // hidden according to the state after the open attempt.
            OpenImage();
            // The edit-notations button is forced unchecked at load, so the form always starts
            // without the editing overlay.
            int idx = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbTool = (StateButtonTool)ToolbarsManager.Tools.GetItem(idx);
            sbTool.Checked = false;
            ShowImageItems(ImageIsInstalled);

			// Publishes this form's window handle in the shared memory-map factory under the key
			// "3dcharthandle", where other readers of the map can find it by that key.
			MMFactory pMemFactory = MMFactory.Instance;
			pMemFactory.AddObject("3dcharthandle", this.Handle);

            Activate();
        }

        /// <summary>
        /// Saves first, while the strokes are still loaded, then unloads them and closes the
        /// toolbar; resetting the field to null makes a second call a no-op.
        /// </summary>
        private void CloseNotations()
        {
            if (m_chartNotation != null)
            {
                SaveNotations();
                m_chartNotation.UnloadStrokes();
                m_chartNotation.CloseToolbar(false);
                m_chartNotation = null;
            }
        }

        /// <summary>
        /// Writes strokes only when a patient is selected, its id is positive and an overlay
        /// exists; with no patient, an id of 0 or below, or no overlay, it silently does nothing.
        /// </summary>
        public void SaveNotations()
        {
            if (m_selectedPatient != null)
            {
                if (m_selectedPatient.PatientId > 0)
                {
                    if (m_chartNotation != null)
                    {
                        m_chartNotation.SaveStrokes(m_selectedPatient.PatientId);
                    }
                }
            }
        }

        /// <summary>
        /// Without the ViewProgressNotes right the filter keeps its previous option and the user
        /// gets no message.
        /// </summary>
        private void SetInvalidCondViewOption(EViewInvalidCondition eViewOption)
        {
            if (Password.CheckRights(Password.EPermission.ViewProgressNotes))
            {
                m_progressFilter.ViewInvalidCondition = eViewOption;
            }
        }

        // we want this to work with clinical intregration
        // but do not want it to remove the tooth cursor
        // so only the notes gets drawn in the editor, user can't hit the graphic chart

        private void DisplayNotationsOnly()
        {
            // Outside the graphical-only view this returns at once and any existing overlay is
            // left in place.
            if (m_chartingControl.ChartView != EChartViewFlavor.GraphicalViewOnly)
                return;

            // Any previous overlay is unloaded and its toolbar closed before the replacement is
            // built, so two overlays never share the field.
            if (m_chartNotation != null)
            {
                m_chartNotation.UnloadStrokes();
                m_chartNotation.CloseToolbar(false);
                m_chartNotation = null;
            }

            // Uses the same 0.65 float value as the editing overlay; the final false argument and
            // the absence of a Show call are what make this one display-only.
            m_chartNotation = new Notation(this, (Control)m_chartingControl,
                                            (float).65, m_selectedPatient.PatientId,
                                            false);
        }

        private void DisplayNotationsToolbar()
        {
			// Like DisplayNotationsOnly, this is silent outside the graphical-only view: it
			// returns before the fallback message below.
			if (m_chartingControl.ChartView != EChartViewFlavor.GraphicalViewOnly)
				return;

            // The editing overlay is built only for the 2D engine and only when the client area is
            // strictly larger than both minimums; a height exactly equal to MINIMUM_HEIGHT already
            // fails and falls through to the message.
            if (m_chartingEngineMode == EEngineFlavor.Engine2D)
            {
                Rallato2DTeethControl teethControl = (Rallato2DTeethControl)m_chartingControl;

                if (teethControl.ClientSize.Height > MINIMUM_HEIGHT)
                {
                    if (teethControl.ClientSize.Width > MINIMUM_WIDTH)
                    {
                        // Turning off selection and right-click keeps clicks on the chart from
                        // selecting teeth or opening its menu while the pen overlay is in use.
                        m_chartingControl.SelectionEnabled = false;
                        m_chartingControl.RightClickEnabled = false;
                        if (m_chartNotation != null)
                        {
                            m_chartNotation = null;
                        }

                        // The final true argument selects the editing overlay, as opposed to the
                        // false passed by DisplayNotationsOnly.
                        m_chartNotation = new Notation(this, (Control)m_chartingControl,
                        (float).65, m_selectedPatient.PatientId, true);

                        // Shown first and then made TopMost so the notation window stays above the
                        // form.
                        m_chartNotation.Show();
                        m_chartNotation.TopMost = true;

                        // tell notation not to open from notation form
                        // just set notation from the chart and make sure the notations get drawn in the graphic chart
                        m_chartNotation.SetFromNotation(false);
                        m_chartNotation.SetFocusToBoundControl();

                        // Returning here is what skips the uncheck-and-warn fallback below.
                        return;
                    }
                }
            }

            // waking the user up if the chart notation toolbar is too small to appear
            int idx = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            // Unchecking the edit button keeps the menu from claiming an editing overlay that was
            // never created.
            StateButtonTool sbTool = (StateButtonTool)ToolbarsManager.Tools.GetItem(idx);
            if (sbTool.Checked == true)
                sbTool.Checked = false;

            MessageBox.Show("Chart Notations are not available when the graphic chart is too small to view.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void SwitchToModule(string ModuleName)
        {
            // The argument is "/ID" plus the current patient id, so patient 1234 gives "/ID1234".
            string dMS = "/ID" + m_selectedPatient.PatientId.ToString();

            // Only "apptbook.exe" gets a second attempt, as "Appt.exe"; a failed launch of any
            // other module is dropped without a message.
            if (RallatoLauncherFuncs.LaunchPelneroApp(ModuleName, dMS) == false)
            {
                if (ModuleName == "apptbook.exe")
                    RallatoLauncherFuncs.LaunchPelneroApp("Appt.exe", dMS);
            }
        }

        public void SetStartupPatient(int patientId)
        {
            int controlIndex;

            // All three notation state buttons are looked up by key; their Checked state is not
            // consulted here, only whether each lookup produced a button.
            controlIndex = ToolbarsManager.Tools.IndexOf("ViewChartNotationsMenuItem");
            StateButtonTool sbView = (StateButtonTool)ToolbarsManager.Tools.GetItem(controlIndex);

            controlIndex = ToolbarsManager.Tools.IndexOf("AlwaysViewChartNotationsMenuItem");
            StateButtonTool sbAlways = (StateButtonTool)ToolbarsManager.Tools.GetItem(controlIndex);

            controlIndex = ToolbarsManager.Tools.IndexOf("EditChartNotationsMenuItem");
            StateButtonTool sbEdit = (StateButtonTool)ToolbarsManager.Tools.GetItem(controlIndex);

            // Notations are saved and closed only when a patient is already loaded and the
            // requested id differs; asking for the current id leaves the overlay open.
            if ((m_selectedPatient != null) && (m_selectedPatient.PatientId != patientId))
            {
                // save if we're editing
                if (sbEdit != null)
                {
                    SaveNotations();
                }

                if (sbEdit != null || sbView != null || sbAlways != null)
                {
                    CloseNotations();
                }
            }

            // An id of 0 leaves the selection untouched, yet still closes the notations when the
            // current patient is not 0; for example, current 17 and a request for 0 closes the
            // overlay but selects nobody.
            if (patientId != 0)
            {
                // Selects on the existing patient object, so m_selectedPatient must already be set
                // whenever a nonzero id is passed.
                m_selectedPatient.Select(patientId);
            }
        }

        private void OpenNotations(StateButtonTool sbEdit, StateButtonTool sbView, StateButtonTool sbAlways)
        {
            // Always closes (and so saves) any current overlay first; outside the 2D engine
            // nothing is reopened, so the chart is left without notations.
            CloseNotations();

            if (m_chartingEngineMode == EEngineFlavor.Engine2D)
            {
                // The three checks below are independent and run in order, so when edit and view
                // are both checked, DisplayNotationsOnly replaces the editing overlay just built
                // and the display-only one is what remains.
                if (sbEdit != null && sbEdit.Checked == true)
                {
                    m_chartingControl.SelectionEnabled = false;
                    m_chartingControl.RightClickEnabled = false;

                    // Clears the tooth selection and the cached procedure codes so editing starts
                    // with nothing selected.
                    m_chartingControl.SelectedToothPositions = new short[0];
                    CachedProcCodes = new string[0];

                    sbEdit.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;

                    // when clicked, will show toolbar, not graphic chart
                    DisplayNotationsToolbar();
                }
                if (sbView != null && sbView.Checked == true)
                {
                    m_chartingControl.SelectionEnabled = true;
                    // View mode keeps selection and right-click on, so the chart stays usable
                    // under the drawn notes.
                    m_chartingControl.RightClickEnabled = true; // alows user to alter ChartState and ProgNotes

                    sbView.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;

                    // when clicked, will display notation in the graphic chart
                    DisplayNotationsOnly();
                }
                if (sbAlways != null && sbAlways.Checked == true)
                {
                    // Always-view only acts when the edit button exists and is unchecked; if the
                    // edit button lookup produced nothing, always-view does nothing at all.
                    if (sbEdit != null && sbEdit.Checked == false)
                    {
                        m_chartingControl.SelectionEnabled = true;
                        m_chartingControl.RightClickEnabled = true; // alows user to alter ChartState and ProgNotes

                        sbAlways.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;

                        // when clicked, will display notation in the graphic chart
                        DisplayNotationsOnly();
                    }
                }
            }
        }

        private void SetImageRelatedMenuItemState()
        {
            // True when the image service is uninitialized or this form's image side is
            // initialized; patientIsValid additionally needs a valid patient.
            bool imageManagerPresent = (RallatoImage.Service.ImageIsUninitialized || this.ImageIsInitialized);
            bool patientIsValid = imageManagerPresent && m_selectedPatient.IsValidPatient;
            bool imageIsSelected = (m_ImagesSelected > 0);
            // SelectedTeeth must be non-null here, since its Length is read directly.
            bool teethAreSelected = this.SelectedTeeth.Length > 0;

            // Icons are refreshed before any Enabled flags are set.
            this.SetImageRelatedMenuIcons();
            // Same condition as imageManagerPresent, written out again.
            ToolbarsManager.Tools["ViewImageWindowMenuItem"].SharedProps.Enabled = 
                (RallatoImage.Service.ImageIsUninitialized || this.ImageIsInitialized);
            ToolbarsManager.Tools["ImageSubMenu"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageAquireIntraoralMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageAquireXrayBySensorMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageViewBySelectTeethMenuItem"].SharedProps.Enabled = patientIsValid;
            
            // Needs all three: a valid patient, at least one selected tooth and at least one
            // selected image; for example, a valid patient with 2 teeth and 0 images leaves it
            // disabled.
            ToolbarsManager.Tools["ImageAssignTeethToImagesMenuItem"].SharedProps.Enabled = 
                (patientIsValid && teethAreSelected) ? imageIsSelected : false;
            ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.Enabled = imageManagerPresent;

            //New Image Menu Item Validation
            ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchEasyIntraoralMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchAdvIntraoralMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchCosmeticMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchVideoConfMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchMoviesMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchPatEdMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchSlideShowMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["ImageSwitchDigitalXrayMenuItem"].SharedProps.Enabled = patientIsValid;
            ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.Enabled = imageManagerPresent;
        }

        private void SetPatientRelatedMenuItemState(bool patientSelected)
        {
            // The image items follow their own patient-validity check, not the patientSelected
            // flag passed in.
            this.SetImageRelatedMenuItemState();
            ToolbarsManager.Tools[CLINICALRECORD_KEY].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["FilePrintSubMenu"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["CopyMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["CopyGraphicChartMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["ClearPatMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["RefreshMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["ChangeProvMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SetRelatedRefMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SendRefByWebMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["PrintProgNotesWithChartMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["RefRecapMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["RefSlipMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToQuickLettersMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToQuickLabelsMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["SwitchToMoreInformation"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["PerioMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["OptionsSubMenu"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["PrimPermMenuItem"].SharedProps.Enabled = patientSelected;
            ToolbarsManager.Tools["ViewProgNotesBySelectedTeethMenuItem"].SharedProps.Enabled = patientSelected;
            this.SetSurfacePaintMenuItemEnabledState();

            // The notations submenu can only be enabled under the 2D engine; under any other
            // engine it is disabled even with a patient selected.
            if (m_chartingEngineMode == EEngineFlavor.Engine2D)
            {
                ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = patientSelected;
            }
            else
            {
                ToolbarsManager.Tools["ChartNotationsSubMenu"].SharedProps.Enabled = false;
            }

            // This sets selection and right-click to the flag, so whichever of this method and
            // OpenNotations runs last decides whether the chart accepts clicks.
            if (m_chartingControl != null)
            {
                m_chartingControl.SelectionEnabled = patientSelected;
                m_chartingControl.RightClickEnabled = patientSelected;
            }

            ProcButtons.Enabled = patientSelected;
            ProcCodeList.Enabled = patientSelected;
            ToolbarsManager.Tools["ChartingProcedureCodes"].SharedProps.Enabled = patientSelected;
        }

        /// <summary>
        /// Returns true only when Process.Start reports a new process; any exception, such as a
        /// missing executable, is swallowed and yields false.
        /// </summary>
        private bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString)
        {
            // The path is joined by plain concatenation, so the setting must end with a backslash.
            // A null setting falls back to C:\Pelnero\.
            string exePath = RegFuncs.GetAppSettingsString("General", "Exepath", "C:\\Pelnero\\");
            bool started = false;

            // A null setting gets the same folder as the default passed above.
            if (exePath == null)
            {
                exePath = "C:\\Pelnero\\";
            }

            try
            {
                // For the patient picture, any running PatPict windows are asked to close first so
                // the new instance starts for the current id.
                if (ExitEvent == "PatientPicture_Exited")
                {
                    ClosePatientPicture();
                }

                Process process = new Process();
                process.StartInfo.FileName = exePath + a_Application;
                process.StartInfo.Arguments = a_ParamString;
                process.StartInfo.WorkingDirectory = exePath;
                // EnableRaisingEvents is required for Exited to fire, and SynchronizingObject
                // marshals that handler onto this form's UI thread.
                process.EnableRaisingEvents = true;
                process.SynchronizingObject = this;

                // Only these four event names attach a handler; any other string still launches
                // the program but nothing runs when it exits.
                switch (ExitEvent)
                {
                    case "PatientPicture_Exited":
                        process.Exited += new System.EventHandler(PatientPicture_Exited);
                        break;
                    case "Rx_Exited":
                        process.Exited += new System.EventHandler(Rx_Exited);
                        break;
                    case "Questionaire_Exited":
                        process.Exited += new System.EventHandler(Questionaire_Exited);
                        break;
                    case "Perio_Exited":
                        process.Exited += new System.EventHandler(Perio_Exited);
                        break;
                }

                started = process.Start();
            }
            catch
            {
            }

            return started;
        }

        /// <summary>
        /// Each exit handler refreshes its icon for whichever patient is selected when the process
        /// exits, not necessarily the patient it was launched for.
        /// </summary>
        private void PatientPicture_Exited(object sender, System.EventArgs e)
        {
            ResetPatientPictureIcons(m_selectedPatient);
        }

        private void Rx_Exited(object sender, System.EventArgs e)
        {
            ResetRxIcons(m_selectedPatient);
        }

        private void Questionaire_Exited(object sender, System.EventArgs e)
        {
            ResetQuestionaireIcons(m_selectedPatient);
        }

        private void Perio_Exited(object sender, System.EventArgs e)
        {
            ResetPerioIcons(m_selectedPatient);
        }

        private void SetImageRelatedMenuIcons()
        {
            // When the image side is not initialized the toggle icon keeps whatever image it
            // already had.
            if (this.ImageIsInitialized)
            {
                // Slot 15 is used when ImageCount is above zero and slot 16 otherwise, with the
                // same index in the small and large lists.
                if (ImageCount > 0)
                {
                    ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[15];
                    ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[15];
                }
                else
                {
                    ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[16];
                    ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[16];
                }
            }
        }

        private void ClosePatientPicture()
        {
            Process[] processes;

            // Every process named PatPict is asked to close its main window; CloseMainWindow only
            // requests the close and does not wait for the process to end.
            processes = Process.GetProcessesByName("PatPict");
            foreach (Process patientPicture in processes)
            {
                patientPicture.CloseMainWindow();
            }
        }

        private void UpdatePatientPicture()
        {
            Process[] processes;

            processes = Process.GetProcessesByName("PatPict");
            // Relaunches only when a PatPict instance is running, and the launch path closes that
            // instance before starting one with the new "/ID" argument; with none running nothing
            // happens.
            if (processes.Length > 0)
            {
                string dMS = "/ID" + m_selectedPatient.PatientId.ToString();
                this.LaunchPelneroFlagExit("PatientPicture_Exited", "PatPict.exe", dMS);
            }
        }

        private void UpdateClinicalRecord()
        {
            Process[] processes;
            processes = Process.GetProcessesByName("ClStart");
            // Only when a ClStart process is running is the clinical record relaunched, with this
            // form's handle and the current patient id.
            if (processes.Length > 0)
            {
                LegacyFuncs.LaunchClinicalRecord(this.Handle, m_selectedPatient.PatientId);
            }
        }

        private void CloseClinicalRecord()
        {
            IntPtr hwnd;
            // A zero handle means no matching window was found, and then no message is sent.
            hwnd = FindWindow("ClStart", null);
            if (hwnd != IntPtr.Zero)
            {
                // Sends RALLATO_CLREC_DESTROY with both message parameters zero.
                SendMessage(hwnd, RALLATO_CLREC_DESTROY, 0, 0);
            }
        }

        /// <summary>
        /// Refreshes every patient-state icon from one Patient object; each reset chooses between a
        /// fixed pair of image-list slots, using the same index in the small and large lists.
        /// </summary>
        private void SetPatientRelatedMenuIcons(Rallato.POAssist.Patient updateInfo)
        {
            this.ResetMedicalAlertIcons(updateInfo);
            this.ResetPatientAlertIcons(updateInfo);
            this.ResetPatientPictureIcons(updateInfo);
            this.ResetRxIcons(updateInfo);
            this.ResetReferralIcons(updateInfo);
            this.ResetTreatmentPlanIcons(updateInfo);
            this.ResetQuestionaireIcons(updateInfo);
            this.ResetPerioIcons(updateInfo);
        }

        private void ResetMedicalAlertIcons(Rallato.POAssist.Patient updateInfo)
        {
            // Slot 0 when the patient has medical alerts, slot 1 otherwise.
            if (updateInfo.HasMedicalAlerts == true)
            {
                ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[0];
                ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[0];
            }
            else
            {
                ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[1];
                ToolbarsManager.Tools["MedAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[1];
            }
        }

        private void ResetPatientAlertIcons(Rallato.POAssist.Patient updateInfo)
        {
            // PatientAlert is compared with zero, so any nonzero value, negative included, selects
            // slot 2 and only exactly zero selects slot 3.
            if (updateInfo.PatientAlert != 0)
            {
                ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[2];
                ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[2];
            }
            else
            {
                ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[3];
                ToolbarsManager.Tools["SwitchToPatAlertsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[3];
            }
        }

        private void ResetPatientPictureIcons(Rallato.POAssist.Patient updateInfo)
        {
            Image patientPicture = null;

            // Asks for a 32 by 32 picture and uses that one image for both the small and large
            // appearances.
            patientPicture = updateInfo.GetPatientPicture(32, 32);

            if (patientPicture != null)
            {
                ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = patientPicture;
                ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = patientPicture;
            }
            else
            {
                ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[4];
                ToolbarsManager.Tools["SwitchToPatPictMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[4];
            }
        }

        private void ResetRxIcons(Rallato.POAssist.Patient updateInfo)
        {
            // Slot 9 when the patient has a prescription, slot 10 otherwise.
            if (updateInfo.HasRx == true)
            {
                ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[9];
                ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[9];
            }
            else
            {
                ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[10];
                ToolbarsManager.Tools["SwitchToRxMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[10];
            }
        }

        private void ResetReferralIcons(Rallato.POAssist.Patient updateInfo)
        {
            // Slot 5 when the patient has a referral, slot 6 otherwise.
            if (updateInfo.HasReferral == true)
            {
                ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[5];
                ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[5];
            }
            else
            {
                ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[6];
                ToolbarsManager.Tools["SwitchToPatRefsMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[6];
            }
        }
    }
}
