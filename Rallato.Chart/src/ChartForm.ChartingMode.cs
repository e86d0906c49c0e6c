using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Rallato.Shared;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;

using Rallato.Chart.SelectForms;

using Rallato.Shared.Legacy;
using Infragistics.Shared;
using Infragistics.Win;

using Rallato.PORep;
using Rallato.Controls.Notation;
using Rallato.Controls.Tx;
using Rallato.Customizer;

using Rallato.Shared.Nondb;

using Rallato.Controls.ProgressNotes;
using Rallato.Controls;

using Img.Control;

using Infragistics.Win.UltraWinToolbars;

using Rallato.Controls.ClinicalNotes;
using Patient = Rallato.POAssist.Patient;
using ToolBase=Infragistics.Win.UltraWinToolbars.ToolBase; //Type names are same so fix it
using Rectangle=System.Drawing.Rectangle; //Type name same as img
using Image=Img.Image; //Type name overlap

namespace Rallato.Chart
{
	public partial class ChartForm : Form, ILayoutMananger,
		ICustomizable
	{
		#region Treatment plan image methods

		private void ResetTreatmentPlanIcons( Patient updateInfo )
		{
			if (updateInfo.HasTreatmentPlan)
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[11];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[11];
			}
			else
			{
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[12];
				ToolbarsManager.Tools["TreatmentPlannerMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[12];
			}

		}

		#endregion

		#region Questionaire image methods

		private void ResetQuestionaireIcons( Patient updateInfo )
		{
			if (updateInfo.HasQuestionaire)
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[7];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[7];
			}
			else
			{
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[8];
				ToolbarsManager.Tools["SwitchToPatQuestMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[8];
			}

		}

		#endregion

		#region Perio image methods

		private void ResetPerioIcons( Patient updateInfo )
		{

            if (updateInfo.HasPerio)
			{
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[13];
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[13];
			}
			else
			{
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesSmall.Appearance.Image = m_ImagesSmall[14];
				ToolbarsManager.Tools["PerioMenuItem"].SharedProps.AppearancesLarge.Appearance.Image = m_ImagesLarge[14];
			}
			
		}

		#endregion

		#region Imaging System related methods
		/// <summary>
		/// Visible hides a tool where it sits, while ShowInCustomizer false keeps it out of the
		/// customize dialog so a user cannot drag it back; each imaging item sets one or both.
		/// </summary>
		private void ShowImageItems(bool IsVisible)
		{
			ToolbarsManager.Toolbars["Chart Main Menu"].Tools["ImageSubMenu"].SharedProps.Visible = IsVisible;
			ToolbarsManager.Tools["ImageAquireIntraoralMenuItem"].SharedProps.ShowInCustomizer   = IsVisible;
			ToolbarsManager.Tools["ImageAquireXrayBySensorMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
			ToolbarsManager.Tools["ImageAquireXrayByScannerMenuItem"].SharedProps.ShowInCustomizer = IsVisible;
		
			ToolbarsManager.Tools["ImageViewBySelectTeethMenuItem"].SharedProps.ShowInCustomizer   = IsVisible;
			ToolbarsManager.Tools["ImageAssignTeethToImagesMenuItem"].SharedProps.ShowInCustomizer   = IsVisible;
			ToolbarsManager.Tools["ImageToggleImagePaneMenuItem"].SharedProps.ShowInCustomizer   = IsVisible;
		
			ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.Visible      = IsVisible;
			ToolbarsManager.Tools["ImageSwitchToSubMenuItem"].SharedProps.ShowInCustomizer      = IsVisible;
			ToolbarsManager.Tools["ImageSwitchEasyIntraoralMenuItem"].SharedProps.ShowInCustomizer     = IsVisible;
			ToolbarsManager.Tools["ImageSwitchAdvIntraoralMenuItem"].SharedProps.ShowInCustomizer      = IsVisible;
			ToolbarsManager.Tools["ImageSwitchCosmeticMenuItem"].SharedProps.ShowInCustomizer     = IsVisible;
			ToolbarsManager.Tools["ImageSwitchVideoConfMenuItem"].SharedProps.ShowInCustomizer    = IsVisible;
			ToolbarsManager.Tools["ImageSwitchMoviesMenuItem"].SharedProps.ShowInCustomizer  = IsVisible;
			ToolbarsManager.Tools["ImageSwitchPatEdMenuItem"].SharedProps.ShowInCustomizer  = IsVisible;
			ToolbarsManager.Tools["ImageSwitchSlideShowMenuItem"].SharedProps.ShowInCustomizer     = IsVisible;
			ToolbarsManager.Tools["ImageSwitchDigitalXrayMenuItem"].SharedProps.ShowInCustomizer   = IsVisible;

			ToolbarsManager.Tools["ViewImageWindowMenuItem"].SharedProps.Visible				 = IsVisible;
			ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.Visible						 = IsVisible; 
			ToolbarsManager.Tools["SetupImageMenuItem"].SharedProps.ShowInCustomizer			 = IsVisible;

			ToolbarsManager.Tools["ViewImageToolbarMenuItem"].SharedProps.Visible				 = IsVisible;
			// AllowCustomize is a DefaultableBoolean, so the bool is mapped explicitly to True or
			// False.
			ToolbarsManager.Toolbars["Image"].Settings.AllowCustomize							 = IsVisible ? DefaultableBoolean.True : DefaultableBoolean.False;
			ToolbarsManager.Toolbars["Image"].ShowInToolbarList									 = IsVisible;

			// With imaging installed, the Image toolbar is only forced visible and docked at the
			// top, and the pane unhidden, when the saved layout was stored without imaging;
			// otherwise the user's saved layout stands.
			if(ImageIsInstalled)
			{
				if( !ImagePane.ImageInstalledWhenSaved )
				{
					ToolbarsManager.Toolbars["Image"].Visible							 = true;
					ToolbarsManager.Toolbars["Image"].ShowInToolbarList					 = true;
					ToolbarsManager.Toolbars["Image"].DockedPosition					 = DockedPosition.Top;
					if( this.ImagePaneHidden )
						this.UnhideImagePane();
				}
			}
			else
			{
				// The final state here is hidden, floating and absent from the toolbar list;
				// Visible is true only while DockedPosition is changed.
				ToolbarsManager.Toolbars["Image"].Visible							 = true;
				ToolbarsManager.Toolbars["Image"].ShowInToolbarList					 = false;
				ToolbarsManager.Toolbars["Image"].DockedPosition					 = DockedPosition.Floating;

				ToolbarsManager.Toolbars["Image"].Visible							 = false;

				// if "show image pane on open" is set while the image
				// system is disabled, the image pane will reopen off screen because the state is
				// saved before the image system is disabled...
				if( !this.ImagePaneHidden )
				{
					this.HideImagePane();
				}
			}
		}
		#endregion

		#region ToolBar related methods
        /// <summary>
        /// Each created toolbar is linked both ways: the toolbar's Tag holds its StateButtonTool
        /// and the tool's SharedProps.Tag holds the toolbar. Show, Hide and Delete rely on that
        /// link and ignore toolbars without it.
        /// </summary>
        private void ToolbarsManager_ToolbarModified(object sender, 
			ToolbarModifiedEventArgs e)
		{
			switch( e.ToolbarChangeType )
			{
				# region toolbar shown
				case ToolbarChangeType.Show:
				case ToolbarChangeType.Hide:
					// by setting the state button linked with this toolbar we 
					// prevent ToolbarsManager from reexecution of
					// VisibleChange method
                    if( null != e.Toolbar.Tag && 
						e.Toolbar.Tag is StateButtonTool )
					{
						if( ToolbarChangeType.Show == e.ToolbarChangeType )
						{
							(e.Toolbar.Tag as StateButtonTool).Checked = true;
						}
						else
						{
							(e.Toolbar.Tag as StateButtonTool).Checked = false;
						}
					}
					break;
				# endregion
				# region toolbar created
				case ToolbarChangeType.Create:
					// add new tool into Tools collection
					StateButtonTool tool = new StateButtonTool(
						e.Toolbar.Text + "_" + "TBSTATEBUTTON");
					tool.SharedProps.Caption = e.Toolbar.Text;
					tool.Checked = true;
					tool.MenuDisplayStyle = 
						StateButtonMenuDisplayStyle.DisplayToolImage;
					// Generated buttons stay out of the customizer and are grouped under the
					// "Toolbars" category.
					tool.SharedProps.ShowInCustomizer = false;
					tool.SharedProps.Tag = e.Toolbar;
					tool.SharedProps.Category = "Toolbars";
					this.ToolbarsManager.Tools.Add(tool);
					e.Toolbar.Tag = tool;

					// add menu item
					PopupMenuTool menuItem = 
						this.ToolbarsManager.Tools["ViewToolbarsSubMenu"] 
							as PopupMenuTool;
					// New buttons go just before "CustomizeToolbarsMenuItem" so that entry stays
					// after them; if it is absent the button is appended.
					int index = 
						menuItem.Tools.IndexOf("CustomizeToolbarsMenuItem");
					if( -1 == index )
					{
						menuItem.Tools.AddTool(e.Toolbar.Text + 
							"_" + "TBSTATEBUTTON");
					}
					else
					{
						menuItem.Tools.InsertTool(index, e.Toolbar.Text + 
							"_" + "TBSTATEBUTTON");
					}
					break;
				# endregion
				# region toolbar deleted
				case ToolbarChangeType.Delete:
					// delete menu item
					if( null != e.Toolbar.Tag && 
						e.Toolbar.Tag is StateButtonTool )
					{
						// The tool is removed from the View Toolbars submenu before it is removed
						// from the manager's Tools collection.
						StateButtonTool tool1 = 
							e.Toolbar.Tag as StateButtonTool;
						(this.ToolbarsManager.Tools["ViewToolbarsSubMenu"] 
							as PopupMenuTool).Tools.Remove(tool1);
						this.ToolbarsManager.Tools.Remove(tool1);
					}
					break;
				# endregion
				default:
					break;
			}
		}
        #endregion

		#region Charting mode related methods

		private void PopulateChartingProviderCombo()
		{
			ComboBoxTool providers = (ComboBoxTool)
				ToolbarsManager.Tools["ProviderComboToolbarItem"];
			
			// Cleared first so repeated calls do not duplicate providers; the order shown comes
			// from the ascending sort, not the load order.
			providers.ValueList.ValueListItems.Clear();

			providers.ValueList.SortStyle = ValueListSortStyle.Ascending;
			foreach( Provider p in RallatoSysCache.Users.LoadByFilter(Rallato.Common.Progress.EUserFilter.Status_AciveProvider) )
				providers.ValueList.ValueListItems.Add(p.ProviderId);
		}
		private Provider ChartUseProvider
		{
			get{ return m_chartUseProvider; }
			// A null value is ignored, and a provider whose id is not in the combo changes
			// nothing. Select runs only when the id differs from the current one.
			set
			{
				if( null != value )
				{
					ComboBoxTool providers = (ComboBoxTool) ToolbarsManager.Tools["ProviderComboToolbarItem"];
					foreach( ValueListItem i in providers.ValueList.ValueListItems )
					{
						if( i.DisplayText == value.ProviderId )
						{
							providers.SelectedItem = i;
							if( value.ProviderId != m_chartUseProvider.ProviderId )
								m_chartUseProvider.Select( value );
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Tell if a menu item is checked
		/// </summary>
		/// <param name="key">The tools key</param>
		/// <returns></returns>
		private bool MenuItemIsChecked( string key )
		{
			bool checkState = false;
			// Returns false for any tool that is not a StateButtonTool.
			if( ToolbarsManager.Tools[key] is StateButtonTool)
                checkState = (ToolbarsManager.Tools[key] as 
					StateButtonTool).Checked;

			return checkState;
		}

		/// <summary>
		/// Check a menu item
		/// </summary>
		/// <param name="key">The tools key</param>
		/// <param name="checkState">true for checked, false for not checked</param>
		private void CheckMenuItem( string key, bool checkState )
		{
			CheckMenuItem(key, checkState, true);
		}
		/// <summary>
		/// With initializeOnly, ToolClick is detached while Checked is set, so a programmatic
		/// change does not run the click handler. The two-argument overload always takes this path.
		/// </summary>
		private void CheckMenuItem( string key, bool checkState, bool initializeOnly )
		{
			if( ToolbarsManager.Tools[key] is StateButtonTool )
			{
				if(initializeOnly)
				{
					ToolbarsManager.ToolClick -= new ToolClickEventHandler(ultraToolbarsManager_ToolClick);
					(ToolbarsManager.Tools[key] as StateButtonTool).Checked	= checkState;
					ToolbarsManager.ToolClick += new ToolClickEventHandler(ultraToolbarsManager_ToolClick);
				}
				else
					(ToolbarsManager.Tools[key] as StateButtonTool).Checked	= checkState;
			}
		}

		/// <summary>
		/// This property tells you the current state of the Auto State Discrimination
		/// functionality.  When disabled, the toggle and submitted state buttons are used
		/// for all procedures...When enabled, the clinical notes will determine the state
		/// of the chart based on treatment and existing other states.
		/// </summary>
		private bool AutoChartingStateOn
		{
			// Sets the check without firing ToolClick, then reapplies the last remembered state
			// button.
			set
			{
				this.CheckMenuItem( "AutoStateButton", value );
				this.ResetAutoStateButtons();
			}
			get
			{
				return this.MenuItemIsChecked( "AutoStateButton" );
			}
		}

		/// <summary>
		/// This method resets the auto state button state to the latest state we know of
		/// </summary>
		private void ResetAutoStateButtons()
		{
			if( this.AutoChartingStateOn )
			{
				// An m_elastState with no matching case leaves the state buttons as they are.
				switch(m_elastState)
				{
					case EAutoStateButtons.Completed:
						(ToolbarsManager.Tools["CompletedStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked	= true;
                        break;
					case EAutoStateButtons.Existing:
						(ToolbarsManager.Tools["ExistingStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked		= true;
                        break;
					case EAutoStateButtons.TreatementPlan:
						(ToolbarsManager.Tools["TreatmentPlanStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked	= true;
                        break;
					case EAutoStateButtons.ExistingOther:
						(ToolbarsManager.Tools["ExistingOtherStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked	= true;
                        break;
				}
			}
		}

		/// <summary>
		/// This method is the event called when the procedures manager changes the
		/// cached procedures.  This is typically fired from the clinical notes, but
		/// could be fired from any place from which procedure codes are entered.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="adaCodes"></param>
		private void ProcessProceduresEvent( object sender, string[] adaCodes )
		{
			// Events are ignored while PatientId is 0. Otherwise the codes are always cached, but
			// submitted only in auto mode.
			if( this.m_selectedPatient.PatientId != 0 )
			{
				this.CachedProcCodes = adaCodes;

				if( this.AutoChartingStateOn )
				{
					this.SubmitCachedProcCodeRequest(this.GetCurrentlySelectedState());
				}
			}
		}

		/// <summary>
		/// Get the currently selected mode...
		/// </summary>
		/// <returns>An EChartStatus that has the currently selected chart state</returns>
		private EChartStatus GetCurrentlySelectedState()
		{
			EChartStatus ret = EChartStatus.Null;
			// Checked in this order, so Treatment wins if more than one button is checked; Null
			// means none is checked.
			if( (ToolbarsManager.Tools["TreatmentPlanStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked )
				ret = EChartStatus.Treatment;
			else if( (ToolbarsManager.Tools["CompletedStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked )
				ret = EChartStatus.Complete;
			else if( (ToolbarsManager.Tools["ExistingStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked )
				ret = EChartStatus.Existing;
			else if( (ToolbarsManager.Tools["ExistingOtherStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked )
				ret = EChartStatus.ExistingOther;

			return ret;
		}

		/// <summary>
		/// This property stores the most recently cached set of procedure
		/// codes.  Setting this property will cause this code to be put into the
		/// combo box in the toolbar... Getting this property will get a string
		/// array of the procedure codes in the combo box.  though this is possible, it
		/// is typically a better idea to simply monitor the events from the procedure
		/// manager.
		/// </summary>
		private string[] CachedProcCodes
		{
			set
			{
				ComboBoxTool procCodes = (ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"];

				// The ValueList is replaced rather than cleared. A null value throws in the
				// foreach, so callers pass an empty array instead.
				procCodes.ValueList = new ValueList();

				foreach( string s in value )
					procCodes.ValueList.ValueListItems.Add(s,s);

				if( value.Length > 0 )
					procCodes.SelectedIndex = 0;
				else
					procCodes.Text = "";
			}
			get
			{
				// Returns the display texts in list order, or an empty array when the combo is
				// empty.
				ArrayList ret = new System.Collections.ArrayList();;
				ComboBoxTool procCodes = (ComboBoxTool)ToolbarsManager.Tools["ChartingProcedureCodes"];

				foreach( ValueListItem i in procCodes.ValueList.ValueListItems )
					ret.Add(i.DisplayText);
				
				return (string[])ret.ToArray(typeof(string));
			}
		}


		/// <summary>
		/// This method takes the selected procedure codes, the selected state,
		/// and the currently selected tooth/teeth and creates progress notes...
		/// </summary>
		/// <param name="esubmitStatus"></param>
		private void SubmitCachedProcCodeRequest(EChartStatus esubmitStatus)
		{

            // Needs a patient, at least one cached code and a non-Null state. Otherwise only the
            // toggle reset and icon refresh below run.
            if (this.m_selectedPatient.PatientId != 0 &&
				this.CachedProcCodes.Length > 0 &&
				esubmitStatus != EChartStatus.Null)
			{
				short[] selectedTooth = this.m_chartingControl.SelectedToothPositions;

				//let's automatically save the current note, so that
				//the order of procs in the clinical notes is the same
				//as the order of procedures selected
				if (this.clinicalNotesControl1 != null 
					&& this.clinicalNotesControl1.SelectedNote != null)
				{
					this.clinicalNotesControl1.SaveCurrentNote();
				}//End if

				Password.EPermission permission;
				// Treatment variants need the treatment right and both existing states the
				// existing right. Every other state, Complete included, needs the completed right.
				switch (esubmitStatus)
				{
					case EChartStatus.Treatment:
					case EChartStatus.Treatment_outstanding:
					case EChartStatus.Treatment_referral:
						permission = Password.EPermission.EntProcTreatSelRepair;
						break;

					case EChartStatus.ExistingOther:
					case EChartStatus.Existing:
						permission = Password.EPermission.EntProcExistSelRepair;
						break;

					default:
						permission = Password.EPermission.EntProcCompltSelRepair;
						break;                    
				}//End switch

				// When the right is denied, the cached codes and tooth selection are left in
				// place.
				if(Password.CheckRights(permission))
				{
					//remove nmc so notes processing doesnt get confused
					ProgressNotes.ClearSelections();
                    
                    ArrayList al = new ArrayList();
                    bool removeTooth = false;
                    // Unknown codes show an error and are dropped. Codes with RemoveTooth == 2 are
                    // not charted; each one flips removeTooth, so two such codes cancel and teeth
                    // are removed only for an odd count.
                    foreach(string adaCode in this.CachedProcCodes)
                    {
                        ProcedureCodeRecord procCode = RallatoSysCache.ProcedureCodes.LookUpByADACode(adaCode);
                        if(procCode != null)
                        {
                            //Remove tooth used to indicate missing tooth procedures
                            if(procCode.RemoveTooth == 2)
                            {
                                removeTooth = !removeTooth;
                            }
                            else
                            {
                                al.Add(adaCode);
                            }
                        }
                        else
                        {
                            MessageBox.Show("\"" + adaCode + "\" is not a valid procedure code.\rPlease enter a valid procedure code.", "Pelnero Dental Systems", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    if(removeTooth)
                    {
                        // A message is shown for each tooth whose dentition cannot be changed, so
                        // it may appear more than once.
                        foreach(short position in m_chartingControl.SelectedToothPositions)
                        {
                            if(!m_selectedPatient.Progress.Dentition.SetDentition(position, EDentitionChangeRequest.Removed))
                            {
                                MessageBox.Show("Unable to change dentition state on one or more teeth.");
                            }
                        }
                    }
                    // The cache is rewritten to the remaining codes before CreateNewProcedures
                    // reads it. If only removal codes were entered, no procedure is created.
                    this.CachedProcCodes = (string[])al.ToArray(typeof(string));
                    if(this.CachedProcCodes.Length > 0)
                    {
					    // Tooth numbers are read here, after any dentition change above, using the
					    // state as of m_chartPaintFilter.ToDate.
					    ProcedureAdder.CreateNewProcedures(
                            this.CachedProcCodes,
						    this.m_selectedPatient,
						    ChartUseProvider.ProviderId,
						    this.SelectedRallatoToothNumbers,
						    esubmitStatus);
                    }
					// Selection and codes are cleared after every permitted attempt, whether or
					// not procedures were created.
					this.m_chartingControl.SelectedToothPositions = new short[0];
					this.CachedProcCodes = new string[0];
				}
			}

			// In manual mode the toggle button is rechecked on every call, including calls that
			// submitted nothing.
			if(!this.AutoChartingStateOn)
			{
				(this.ToolbarsManager.Tools["ToggleStateButton"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = true;
			}

			// Runs on every call, including when nothing was submitted.
			this.ResetTreatmentPlanIcons(this.m_selectedPatient);
			}


		/// <summary>
		/// Tells you if the patient selected is valid.
		/// </summary>
		private bool ValidPatient
		{
			get
			{
				return null != this.m_selectedPatient && this.m_selectedPatient.PatientId != 0;
			}
		}

		/// <summary>
		/// Get the selected tooth number strings
		/// </summary>
		private string[] SelectedTeeth
		{
			get
			{
				ArrayList ret = new System.Collections.ArrayList();

				// Returns an empty array without a valid patient or selection. Positions whose
				// tooth string is empty are skipped, so the result can be shorter than the
				// selection.
				if( this.ValidPatient &&
					this.m_chartingControl.SelectedToothPositions != null &&
					this.m_chartingControl.SelectedToothPositions.Length > 0 )
				{
					string toothString;
					ERallatoToothNumber rallatoTooth;
					foreach( short pos in this.m_chartingControl.SelectedToothPositions )
					{
						// This handles tooth migration to the right spot
						// in the progress.
						rallatoTooth = MouthFilter.RallatoToothNumber(pos, this.m_selectedPatient.Progress.Dentition.GetDentitionState(pos, m_chartPaintFilter.ToDate));
						toothString = MouthFilter.GetToothString(rallatoTooth);
						if(toothString.Length > 0)
							ret.Add(toothString);
					}
				}

				return (string[])ret.ToArray(typeof(string));
			}
		}
		
		private ERallatoToothNumber[] SelectedRallatoToothNumbers
		{
			get
			{
				ArrayList ret = new System.Collections.ArrayList();

				// Unlike SelectedTeeth there is no patient check, so m_selectedPatient must be
				// set. Every position yields one entry, in selection order.
				if( this.m_chartingControl.SelectedToothPositions != null )
				{
					ERallatoToothNumber rallatoTooth;
					foreach( short pos in this.m_chartingControl.SelectedToothPositions )
					{
						// This handles tooth migration to the right spot
						// in the progress.
						rallatoTooth = MouthFilter.RallatoToothNumber(pos, this.m_selectedPatient.Progress.Dentition.GetDentitionState(pos, m_chartPaintFilter.ToDate));
						ret.Add(rallatoTooth);
					}
				}

				return (ERallatoToothNumber[])ret.ToArray(typeof(ERallatoToothNumber));
			}
		}

		#endregion

        #region Help Methods

        /// <summary>
        /// PelneroProfessor and unlisted values do nothing. The DentalTerms path is a plain
        /// concatenation, so GetPelneroExePath must end with a separator.
        /// </summary>
        private void LaunchHelp(EChartHelpType eType)
		{
			switch( eType )
			{
				case EChartHelpType.About:
					Rallato.Shared.Forms.HelpAboutForm.Launch(this, Rallato.Shared.Forms.EHelpAboutModule.Chart);
					break;
				case EChartHelpType.Contents:
					WinHelp(base.Handle, this.m_helpProvider.HelpNamespace, (uint)EWinHelpCommand.HELP_INDEX, 0);
					break;
				case EChartHelpType.DentalTerms:
					WinHelp(base.Handle, RegFuncs.GetPelneroExePath() + "DTXTERMS.HLP", (uint)EWinHelpCommand.HELP_INDEX, 800);
					break;
				case EChartHelpType.UsingHelp:
					WinHelp(base.Handle, "WINHELP.HLP", (uint)EWinHelpCommand.HELP_INDEX, 0);
					break;
				case EChartHelpType.PelneroProfessor:
						break;
			}
			return;
		}

        #endregion
	}
}
