/*
 * Runs a patient presentation: docked panes for the case outline, patient education, snapshots,
 * images and player controls surround a central area that shows one view at a time, either a media
 * player, an HTML case-detail view, a picture panel or a 2D or 3D chart. Main and the
 * select-patient window message both load a patient, wire the panels and pick a case. Outline and
 * topic click handlers swap the central view and record it in activeWindow, which the snapshot and
 * annotation code read to find their target. One PlayerItemArray, ia, is shared by the panels.
 * Closing saves the layout and may offer a case report.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win.UltraWinDock;

using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine3D;
using Rallato.Controls.Notation;
using Rallato.Customizer;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
// using Rallato.POAssist.Progress.Teeth; (a namespace no part declares; nothing here uses it)
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep.PatientEd;
using Rallato.RptArchitect.TxPlanner;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.Nondb.MemoryMap;
using Rallato.Common;
using Rallato.Splash;

using Progress=Rallato.POAssist.Progress;
using Infralib=Infragistics.Win;
namespace Rallato.Presenter
{
	/// <summary>
	/// This is the Form for the Patient Presentation and contains a lot 
	/// of the logic for how to run Patient Presentation applicaiton.
	/// </summary>
	public class PresenterMainForm : System.Windows.Forms.Form, ICustomizable
	{
		/// <summary>
		/// Key of the dock pane that holds ImagePane; InitializeComponent gives that pane the same
		/// key, and every show, hide, pin and hidden check finds the pane through it.
		/// </summary>
		private const string IMAGEPANE_KEY = "ImagePane";
		/// <summary>
		/// Toolbar key for Pelnero's old toolbar.
		/// </summary>
		private const string m_ToolbarMgrKey = "PRESENT.0";
		/// <summary>
		/// Form position/size key for the customizer.
		/// </summary>
		private const string FORMPOSANDSIZE_KEY = "PRE";
		/// <summary>
		/// Form state key for the customizer.
		/// </summary>
		private const string FORMSTATE_KEY = "PRE_STATE";
		#region member variables for media player

		//control for the player MP,Flash,img,html
		private IPlayerControls player;

		/// <summary>
		/// Holds the status, duration and position labels; SetActivePlayer hands it to the active
		/// player, which then writes the labels itself.
		/// </summary>
		private playerstatus m_playerstatus;
		/// <summary>
		/// Holds the transport buttons that SetActivePlayer passes to the player, so the player can
		/// change their state during playback.
		/// </summary>
		private playerbuttons m_playerbuttons;
		/// <summary>
		/// Holds the position slider and the timer, given to the player so each tick and drag can
		/// be mapped to a clip position.
		/// </summary>
		private playertrackcontrols m_playertrackcontrols;
		#endregion 
		/// <summary>
		/// Owns all dock panes; its layout is saved and restored through the customizer under the
		/// "PRES_DOCK" key, and the image pane is found in it by IMAGEPANE_KEY.
		/// </summary>
		private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PresenterMainFormUnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PresenterMainFormUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PresenterMainFormUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _PresenterMainFormUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.AutoHideControl _PresenterMainFormAutoHideControl;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
		/// <summary>
		/// Hosts the case presentation control and its case outline; navigation, the title and most
		/// view switches read or drive the outline's explorer bar groups through this control.
		/// </summary>
		private presentcontrol presentcontrol1;
		private System.Windows.Forms.Panel playercontrols;
		private patientedu patientedu1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region media player components
		private Infragistics.Win.Misc.UltraButton playButton;
		private Infragistics.Win.Misc.UltraButton stopButton;
		private Infragistics.Win.Misc.UltraButton prevButton;
		private Infragistics.Win.Misc.UltraButton nextButton;
		private Infragistics.Win.Misc.UltraButton rewindButton;
		private Infragistics.Win.Misc.UltraButton ffButton;
		private Infragistics.Win.Misc.UltraButton snapshotButton;
		private Infragistics.Win.Misc.UltraButton annotateButton;
		private Infragistics.Win.Misc.UltraButton volumeButton;
		/// <summary>
		/// Slider with a range of 0 to 100 that mediapositionChanged treats as a percentage of the
		/// clip length shown in duration_label.
		/// </summary>
		private System.Windows.Forms.TrackBar mediaposition;
		/// <summary>
		/// Handed to the player in SetActivePlayer; each Tick replaces the slider value with what
		/// the player returns.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Context menu shown over the media player at the click point by
		/// MPplayercontrol1_ControlClickedEvent.
		/// </summary>
		internal System.Windows.Forms.ContextMenu mediaContext;
		private System.Windows.Forms.MenuItem mediaSnapshot;
		private System.Windows.Forms.MenuItem mediaAnnotate;
		private System.Windows.Forms.MenuItem mediaCopyClipbrd;
		private System.Windows.Forms.MenuItem mediaExport;
		private System.Windows.Forms.MenuItem mediaPrint;
		private System.Windows.Forms.MenuItem separator1;
		private System.Windows.Forms.MenuItem mediaView;
		private System.Windows.Forms.MenuItem mediaviewPlayerCtrl;
		private System.Windows.Forms.MenuItem mediaviewPatEd;
		private System.Windows.Forms.MenuItem mediaviewPresent;
		private System.Windows.Forms.MenuItem mediaviewImages;
		private System.Windows.Forms.MenuItem separator2;
		private System.Windows.Forms.MenuItem mediaPlayerSettings;
		internal System.Windows.Forms.ContextMenu presentationContext;
		private System.Windows.Forms.MenuItem presentDisplay;
		private System.Windows.Forms.MenuItem presentCopyClipbrd;
		private System.Windows.Forms.MenuItem presentExport;
		private System.Windows.Forms.MenuItem presentPrint;
		private System.Windows.Forms.MenuItem separator3;
		private System.Windows.Forms.MenuItem presentView;
		private System.Windows.Forms.MenuItem presentviewPlayerCtrl;
		private System.Windows.Forms.MenuItem presentviewPatEd;
		private System.Windows.Forms.MenuItem presentviewPresent;
		private System.Windows.Forms.MenuItem presentviewImages;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Shows the current clip position as text set by the player; it starts as "00 : 00".
		/// </summary>
		private System.Windows.Forms.Label position_label;
		/// <summary>
		/// Its "mm : ss" text is parsed again, spaces removed, by duration_label_TextChanged and by
		/// mediapositionChanged.
		/// </summary>
		private System.Windows.Forms.Label duration_label;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label playerstatus_label;
		#endregion 
		// declaration for the media player control
		private MPplayercontrol MPplayercontrol1;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Hosts the HTML case detail; it fills the centre for the CaseDetails view, and snapshots
		/// and notations target it in that view.
		/// </summary>
		private Rallato.Controls.Tx.PanelBControl axWebBrowser1;
		/// <summary>
		/// Captures a window into a snapshot when given a handle; its list is read back through
		/// SnapshotList when the case report is printed.
		/// </summary>
		private Snapshots SnapshotsPanel;
		// Need a Panel to hold the Flash player controls
		private System.Windows.Forms.Panel FlashPlayerControls;
		// Need an object for the Shockwave Flash player
		private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
		/// <summary>
		/// Panel that fills the centre for still pictures (snapshots, images and .jpg topics) and
		/// for the empty start view; it also holds the Flash control panel.
		/// </summary>
		private System.Windows.Forms.Panel SnapShotDisplay;
		/// <summary>
		/// Patient education list; its click, double-click and remove events are wired in
		/// InitializeOtherControls.
		/// </summary>
		private Rallato.Presenter.patientedu patientedu3;
		/// <summary>
		/// Picture box inside SnapShotDisplay; the handlers set Picture to null before loading a
		/// new file into it.
		/// </summary>
		private Rallato.Presenter.SnapshotPictureBox SnapShotPicture;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
		/// <summary>
		/// Sits at the same location as playButton; Play hides playButton to reveal this one, and
		/// Pause and Stop show playButton again on top.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton pauseButton;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Range 0 to 100, copied straight into the player's volume on each scroll.
		/// </summary>
		private System.Windows.Forms.TrackBar volumeBar;
		/// <summary>
		/// Image control docked in the pane keyed by IMAGEPANE_KEY; its Add-to-outline event feeds
		/// AddToCasePresentationOutline.
		/// </summary>
		private Img.Control.ImagePane ImagePane;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;

		/// <summary>
		/// Image count reported by the image service through ImageCountChanged.
		/// </summary>
		private int m_ImageCount = 0;
		/// <summary>
		/// Window message id used by the image service for refreshes; ConnectImage copies it from
		/// the service and DisconnectImage sets it back to 0.
		/// </summary>
		private int m_ImgRefreshMsg = 0;
		/// <summary>
		/// Number of images selected in the image service, kept by ImagesSelectedChanged and reset
		/// to 0 on disconnect.
		/// </summary>
		private int m_ImagesSelected = 0;

		/// <summary>
		/// Names the view that fills the centre; stored as an int in activeWindow and switched on
		/// by snapshot and DisplayNotationsToolbar, where None, WebView, InsBenefit and
		/// InformedConsent have no case.
		/// </summary>
		private enum CurrentWindow
		{
			None,
			ChartView,
			ArchView,
			ThreeDChart,

			CaseDetails,
			InsBenefit,
			InformedConsent,

			MediaView,
			WebView,
			ImageView,
			SnapShot
		}

		
		/// <summary>
		/// 3D chart control, created on the first Arch or Model request with that flavor and reused
		/// afterwards for both, with only its EngineMode changed.
		/// </summary>
		private Rallato.Shared.IChartEngine m_teeth3dControl = null;
		/// <summary>
		/// Chart control in use, either m_teeth2dControl or m_teeth3dControl; it is also passed to
		/// the image service as its Chart on each ConnectImage.
		/// </summary>
		private Rallato.Shared.IChartEngine m_chartingControl = null;
		private ProgressFilter m_chartPaintFilter = null;
		private EEngineFlavor m_chartingEngine = EEngineFlavor.Null;
		
		/// <summary>
		/// 2D chart control, created on the first Linear request and used as the fallback when the
		/// 3D control cannot be created.
		/// </summary>
		private Rallato2DTeethControl m_teeth2dControl = null;		

		/// <summary>
		/// Patient in use; written by the Patient setter, by OnPatientInfoChanged and, by
		/// reference, by SelectPatientForm.Launch.
		/// </summary>
		private POAssist.Patient m_selectedPatient = null;

		/// <summary>
		/// Variable to hold the Mode of the chartingControl 
		/// </summary>
		private EEngineFlavor m_chartingEngineMode = EEngineFlavor.Null;
		
		/// <summary>
		/// The one notation overlay that can be open; CloseNotations unloads its strokes, closes
		/// its toolbar and sets it back to null.
		/// </summary>
		Notation m_presenterNotation = null;

		private TxCase m_case = null;

		/// <summary>
		/// Current CurrentWindow value as an int; each view-switch handler sets it before showing
		/// its control.
		/// </summary>
		int activeWindow = (int)CurrentWindow.None;

		/// <summary>
		/// Item array shared by reference with the outline, patient education, presentation and
		/// snapshots panels, so an item added here is seen by all of them.
		/// </summary>
		PlayerItemArray ia = new PlayerItemArray();

		/// <summary>
		/// Folder to use for PatEducation, Snapshots, Images 
		/// </summary>
		private string m_WorkingFolder = null;

		/// <summary>
		/// The treatment case shown in the presentation.
		/// </summary>
		public TxCase CurrentCase
		{
			get { return m_case; }
			set { m_case = value; }
		}

		/// <summary>
		/// Creates the folder if it does not exist yet. Returns false if it could not be created.
		/// </summary>
		public bool MakeFolder(string folder)
		{
			// An existing folder returns true at once; on failure the user gets a message and
			// false, and AddToCasePresentationOutline then skips that image.
			if (!Directory.Exists(folder))
			{
				try
				{
					// CreateDirectory also creates any absent parent folders on the path.
					Directory.CreateDirectory(folder);
				}
				catch(System.UnauthorizedAccessException)
				{
					string msg = "Not authorized to create the directory " + folder + ".";
					MessageBox.Show(msg, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				catch(System.IO.IOException e)
				{
					MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Property to get the Folder to use for Snapshots, Images and PatEducation:
		/// </summary>
		private string WorkingFolder
		{
			get
			{
				// Computed on first use only; the path ends with a backslash, so callers append
				// "Images" directly.
				if (m_WorkingFolder == null)
				{
					// The field is set before the create attempt, so after a failure here later
					// calls return this path without trying to create it again.
					m_WorkingFolder = RegFuncs.GetPelneroExePath() + "Show\\Temp\\PATED\\";

					if(!Directory.Exists(m_WorkingFolder))
					{
						try
						{
							Directory.CreateDirectory(m_WorkingFolder);
						}
						catch(System.UnauthorizedAccessException e)
						{
							System.Console.WriteLine( "Error" + e.Message);
							string msg = "Not authorized to create the directory " + m_WorkingFolder + ".";
							MessageBox.Show(msg, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							// Both the access and I/O failures return an empty string for this
							// call instead of the path.
							return "";
						}
						catch(System.IO.IOException e)
						{
							System.Console.WriteLine( "Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";

						}
						catch
						{
							// Any other exception is only logged, and the path is still returned
							// below.
							System.Console.WriteLine("Error in Flash Presenter folder");
						}
					}
				}
				return m_WorkingFolder;
			}
		}

		/// <summary>
		/// Returns the Patient associated with this Presentation.
		/// </summary>
		/// <remarks>
		/// Returns <i>null</i> if no Patient has been selected.  
		/// Development should then use the <see cref="SelectPatient"/>
		/// method to select a valid Patient.
		/// </remarks>
		public POAssist.Patient Patient
		{
			get { return m_selectedPatient;  }

			// A PatientId of 0 counts as no patient and calls ClearPatient.
			set
			{
				// check for new patient:
				if (value == null)
				{
					// The handler is removed from the old patient first so it stops calling back
					// once the field is cleared.
					if (m_selectedPatient != null)
						m_selectedPatient.InfoChangedEvent -= new POAssist.InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					// ClearPatient has an empty body, so a null patient only clears the field and
					// the subscription.
					ClearPatient();
				}
				
				// check for new patient:
				else if (m_selectedPatient == null)
				{
					// The first non-null patient assigned while the field is null is subscribed
					// to InfoChanged. Later replacements move the subscription in the last branch.
					value.InfoChangedEvent += new POAssist.InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					// A patient with PatientId 0 counts as none: the field is kept but
					// ClearPatient runs instead of NewPatient.
					if (m_selectedPatient.PatientId == 0)
						ClearPatient();
					else
						NewPatient();
				}
				else
				{
                    // When SelectPatient passes the same object that Launch already wrote into the
                    // field, this removes and re-adds the handler on that one object, leaving a
                    // single subscription.
                    m_selectedPatient.InfoChangedEvent -= new POAssist.InfoChanged(OnPatientInfoChanged);
                    value.InfoChangedEvent += new POAssist.InfoChanged(OnPatientInfoChanged);
                    m_selectedPatient = value;
					if (m_selectedPatient.PatientId == 0)
						ClearPatient();
					else
						ChangePatient();
				}
			}
		}
		/// <summary>
		/// Handles a change in the selected patient.
		/// </summary>
		/// <param name="changedObject"><see cref="POAssist.Patient"/> object that has been updated.</param>
		/// <param name="e"><see cref="POAEventArgs"/> for this event.</param>
		private void OnPatientInfoChanged(object changedObject, POAEventArgs e)
		{
			// Saved maps to ClearPatient, Loaded to NewPatient and Updated to ChangePatient, which
			// also runs NewPatient; the sender replaces the field without moving the subscription.
			switch (e.Reason)
			{
				case EInfoChangedReason.Saved:
					m_selectedPatient = (POAssist.Patient) changedObject;
					ClearPatient();
					break;
				case EInfoChangedReason.Loaded:
					m_selectedPatient = (POAssist.Patient) changedObject;
					NewPatient();
					break;
				case EInfoChangedReason.Updated:
					m_selectedPatient = (POAssist.Patient) changedObject;
					ChangePatient();
					break;
				default:
					// nothing: probably a Teeth info changed event
					break;
			}
		}
		private void ClearPatient()
		{
		}
		/// <summary>
		/// Delegates to NewPatient, so an updated patient refreshes the title and the presentation
		/// control the same way a newly loaded one does.
		/// </summary>
		private void ChangePatient()
		{
			NewPatient();
		}

		/// <summary>
		/// On each new patient, repopulate the outline.
		/// </summary>
		private void NewPatient()
		{
			// GetTitleString reads the outline control's patient and case, so the title is built
			// from what the outline holds before the next line passes the new patient on.
			Text = GetTitleString();
			presentcontrol1.CasePresentationControl.Patient = m_selectedPatient;
		}

		#region ICustomizable Members
		/// <summary>
		/// Default Constructor
		/// </summary>
		public PresenterMainForm()
		{
			
			// Any exception from building the controls or applying the user's saved layout only
			// shows a generic message, and the form is still returned to the caller.
			try
			{
				InitializeComponent();
				// Kept hidden here; ShowEmptyWindow later docks it to fill the centre and shows
				// it.
				SnapShotDisplay.Hide();
				// Get the preferences for the logged on user to apply them
				Customization.Apply(Password.GetLoggedUserId(), this);
			}
			catch (Exception)
			{
				string msg = "Error in Presenter";
				MessageBox.Show(msg, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// This method has replaced the Patient setter method for having the treeview and STG displayng details
		/// of the selected case.
		/// </summary>
		public void InitializeOtherControls()
		{

            // Try to open the Image module each time a case is selected
            OpenImage();

            // Runs after OpenImage so that the pane is shown or closed according to whether the
            // image module is installed.
            ShowImageItems();

			// Each handler is removed before it is added, so a later call (a select-patient
			// message) leaves it subscribed once.
			patientedu3.ItemClickedEvent			 -=new ItemClicked(patientedu1_ItemClickedEvent);
			patientedu3.ItemClickedEvent			 +=new ItemClicked(patientedu1_ItemClickedEvent); 
			patientedu3.ItemDoubleClickedEvent       -=new ItemDoubleClicked(patientedu1_ItemDoubleClickedEvent);
			patientedu3.ItemDoubleClickedEvent       +=new ItemDoubleClicked(patientedu1_ItemDoubleClickedEvent); 
			patientedu3.removeItemEvent              -=new RemoveItem(patientEducationTopicDeleted);
			patientedu3.removeItemEvent              +=new RemoveItem(patientEducationTopicDeleted); 

			// These outline events drive the central view; each handler closes notations, sets
			// activeWindow and shows its own control.
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartViewClickedEvent -=new PictureChartViewClicked(patientChart_ItemClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartViewClickedEvent +=new PictureChartViewClicked(patientChart_ItemClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartArchViewClickedEvent -=new PictureChartArchViewClicked(patientChartArchView_ItemClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartArchViewClickedEvent +=new PictureChartArchViewClicked(patientChartArchView_ItemClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartMouthViewClickedEvent -=new PictureChartMouthViewClicked(pictureChartMouthViewClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.pictureChartMouthViewClickedEvent +=new PictureChartMouthViewClicked(pictureChartMouthViewClickedEvent); 
			presentcontrol1.CasePresentationControl.SelectPatientClickedEvent        -=new SelectPatientClicked(SelectPatientClickedEvent);
			presentcontrol1.CasePresentationControl.SelectPatientClickedEvent        +=new SelectPatientClicked(SelectPatientClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseDetailsClickedEvent -=new CaseDetailsClicked(CaseDetailsClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseDetailsClickedEvent +=new CaseDetailsClicked(CaseDetailsClickedEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatEducationClickedEvent -=new CasePresenterPatEducationClicked(CasePresenterPatEducation_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatEducationClickedEvent +=new CasePresenterPatEducationClicked(CasePresenterPatEducation_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatSnapShotClickedEvent  -=new CasePresenterSnapShotClicked(CasePresenterSnapShot_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatSnapShotClickedEvent  +=new CasePresenterSnapShotClicked(CasePresenterSnapShot_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatImageClickedEvent     -=new CasePresenterImageClicked(CasePresenterImage_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatImageClickedEvent     +=new CasePresenterImageClicked(CasePresenterImage_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatMovieClickedEvent     -=new CasePresenterMovieClicked(CasePresenterMovie_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.PatMovieClickedEvent     +=new CasePresenterMovieClicked(CasePresenterMovie_ClickEvent);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.removeItemEvent -=new RemoveItem(patientEducationTopicDeleted);
			presentcontrol1.CasePresentationControl.CaseOutlineControl.removeItemEvent +=new RemoveItem(patientEducationTopicDeleted); 	


			// With a loaded patient the outline rebuilds its items from its XML file; otherwise ia
			// is assigned here. In Main and WndProc a non-zero id has already gone through
			// SetPatientIdAndCaseIdInAllPanels, which assigns ia too.
			if (Patient != null && Patient.PatientId != 0)
			{
				presentcontrol1.CasePresentationControl.CaseOutlineControl.ReadFromXMLFile(); 
			}
			else
			{
				presentcontrol1.CasePresentationControl.CaseOutlineControl.PlayerItems = ia;
				patientedu3.PlayerItems = ia;
				presentcontrol1.CasePresentationControl.PlayerItems = ia;
				SnapshotsPanel.PlayerItems = ia;

			}


			// The media player becomes the active player; SetActivePlayer builds new label, button
			// and track structs on every call.
			MPplayercontrol1.ControlClickedEvent -= new MPControlClicked(MPplayercontrol1_ControlClickedEvent);
			MPplayercontrol1.ControlClickedEvent += new MPControlClicked(MPplayercontrol1_ControlClickedEvent);
			SetActivePlayer(MPplayercontrol1);


			// Starts from the blank view with no outline group active, prev and next disabled and
			// the player controls hidden.
			ShowEmptyWindow();
			prevButton.Enabled = false;
			nextButton.Enabled = false;
			EnableMediaButtons(false);
			this.BringToFront();
			// Maximized last, after the controls and handlers are in place.
			this.WindowState = FormWindowState.Maximized;


		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Create the Html code for the Case detail.
		/// </summary>
		public void CreateCaseDetailHTML(Progress.TxCases.TxCase currentCase, string xmlFilePath)
		{
			// Passes true for its second argument, as CaseDetailsClickedEvent does when it builds
			// the same HTML with an empty path.
			axWebBrowser1.CreateCaseDetailHTML(currentCase, true, xmlFilePath);
			return;
		}


		/// <summary>
		/// Handles two registered messages, image refresh and select patient, and then always
		/// passes every message on to base.WndProc.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{	
			// read/refresh image messages:
			if (msg.Msg == m_ImgRefreshMsg)
			{
				// image message:
				if (Img.Image.RallatoImage.Service.ImageIsInitialized)
					Img.Image.RallatoImage.Service.RefreshImages(msg.WParam, msg.LParam);
			}
			// select patient message:
			else if (msg.Msg == StartupInfo.SelectPatRegisteredMsgId)
			{
				// LParam carries the patient id and WParam the case id; for example LParam 42 and
				// WParam 7 load patient 42 and then look up case 7.
				int patientID = msg.LParam.ToInt32();
				if(patientID !=0)
				{
					// The panels and Patient are set before InitializeOtherControls, so it sees a
					// valid patient, reads the outline XML, and OpenImage points the image service
					// at the new patient.
					SetPatientIdAndCaseIdInAllPanels(patientID, (int)msg.WParam);
				}
				InitializeOtherControls();
				if(patientID !=0)
				{
					// Patient here is the object SetPatientIdAndCaseIdInAllPanels created; it is
					// selected by id again once the controls are wired.
					Patient.Select(patientID);
				}
				if (Patient != null && Patient.PatientId != 0)
				{
					this.Text = GetTitleString();

					// A case id above 0 is looked up; if it is not found the form's CurrentCase
					// becomes null while the presentation control keeps its case. Zero or less
					// clears CurrentCase.
					int caseId = (int)msg.WParam;
					if (caseId > 0)
					{
						CurrentCase = Patient.Progress.TreatmentCases.FindCaseById(caseId);
						if (CurrentCase != null)
							presentcontrol1.CasePresentationControl.CurrentCase = CurrentCase;
						
						presentcontrol1.CasePresentationControl.AddItemsToCaseDetailSelectionBox();
					}
					else
					{
						CurrentCase = null;
						presentcontrol1.CasePresentationControl.AddItemsToCaseDetailSelectionBox();
					}
				}
			}

			base.WndProc(ref msg);	
		}

		#endregion
		void InitializeSnapshots()
		{
		}

		/// <summary>
		///  Returns a list of jpg file names (full paths).
		/// </summary>
		public System.Collections.ArrayList SnapshotList
		{
			get
			{
				// The closing handler enumerates these elements as Snapshot objects and reads each
				// one's Picture.
				return SnapshotsPanel.SnapshotsList;
			}
		}

		#region Ultra Image
		/// <summary>
		/// Returns if Image is installed
		/// </summary>
		private bool ImageIsInstalled
		{
			get
			{
				return Img.Image.RallatoImage.Service.ImageIsInstalled;
			}
		}
		/// <summary>
		/// Returns if Image is initialized
		/// </summary>
		private bool ImageIsInitialized
		{
			get
			{
				return Img.Image.RallatoImage.Service.ImageIsInitialized;
			}
		}

		/// <summary>
		/// Attempts to load the ultraimage module
		/// </summary>
		private bool CanDoImaging
		{
			get
			{
				// Reading this property calls OpenImage, so it can initialize the image service or
				// reconnect it to another patient.
				return OpenImage();
			}
		}
		/// <summary>
		/// Handles a changed at the Image level.  Currently, we just store this information.
		/// </summary>
		public void ImagesSelectedChanged(object o, int imagesSelected)
		{
			m_ImagesSelected = imagesSelected;
			// The Add-to-outline button is enabled only while at least one image is selected.
			ImagePane.EnableAddToCasePresentationOutlineButton = (imagesSelected > 0);
		}
		/// <summary>
		/// Returns the total number of images for the open Patient
		/// </summary>
		private int ImageCount
		{
			get
			{
				return m_ImageCount;
			}
			set
			{
				m_ImageCount = value;
			}
		}
	
		/// <summary>
		/// Handles a change in the image count.
		/// </summary>
		/// <param name="o"></param>
		/// <param name="imageCount"></param>
		public void ImageCountChanged(object o, int imageCount)
		{
			ImageCount = imageCount;
		}

		/// <summary>
		/// Returns whether the image pane is missing or closed.
		/// </summary>
		public bool ImagePaneHidden
		{
			get
			{
				// An absent pane counts as hidden, so ShowImageItems never tries to close a pane
				// that is not there.
				DockablePaneBase pane = ultraDockManager1.PaneFromKey(IMAGEPANE_KEY);
				return (pane == null || pane.Closed);
			}
		}

		/// <summary>
		/// Starts the new ultraimage module.
		/// </summary>
		public bool OpenImage()
		{
			// Returns false when the module is not installed; otherwise it returns whether the
			// service ended up initialized.
			if (ImageIsInstalled)
			{
				// Initializes only from the uninitialized state. Later calls reconnect when the
				// form holds another patient (a select-patient message makes a new one), so the
				// service shows that patient's images.
				if (Img.Image.RallatoImage.Service.ImageIsUninitialized)
				{
					// ImagePane is initialized before connecting; ConnectImage does its work only
					// if the service reports initialized afterwards.
					ImagePane.Init();
					ConnectImage();
					if (ImageIsInitialized)
					{
					}
				}
				else if (Img.Image.RallatoImage.Service.Patient != this.Patient)
					ConnectImage();
				return ImageIsInitialized;
			}
			
			return false;
		}

		/// <summary>
		/// Connects the Image.  
		/// </summary>
		private void ConnectImage()
		{
			if (ImageIsInitialized)
			{
				// Copies the refresh message id, the patient and the chart control into the
				// service. The chart can be null before any engine has been chosen, and
				// SetChartingEngine calls this again after each switch.
				m_ImgRefreshMsg = Img.Image.RallatoImage.Service.ImgRefreshMsg;
				Img.Image.RallatoImage.Service.Patient = this.Patient;
				Img.Image.RallatoImage.Service.Chart = m_chartingControl;
				// Each handler is removed before it is added, so connecting again without a
				// disconnect in between leaves it subscribed once.
				Img.Image.RallatoImage.Service.ImagesSelectedChanged -= new Img.Image.RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);
				Img.Image.RallatoImage.Service.ImagesSelectedChanged += new Img.Image.RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);
				ImagePane.AddToCasePresentationOutline -= new Img.Control.ImagePane.AddToCasePresentationOutlineHandler(AddToCasePresentationOutline);
				ImagePane.AddToCasePresentationOutline += new Img.Control.ImagePane.AddToCasePresentationOutlineHandler(AddToCasePresentationOutline);
			}
		}

		/// <summary>
		/// Hides or shows the ImagePane of the Docking Manager
		/// depending on whether or not we have an installation of Image.
		/// </summary>
		private void ShowImageItems()
		{
			// When installed, a pane whose saved state says the module was not installed and that
			// is now hidden is reopened and unpinned, so it shows as a tab. When not installed, a
			// visible pane is closed.
			if (ImageIsInstalled)
			{
                if (!ImagePane.ImageInstalledWhenSaved && ImagePaneHidden)
                {
                    UnhideImagePane();
                    UnpinImagePane();
                }
                ImagePane.ShowAddToCasePresentationOutlineButton = true;
			}
			else
			{
				if (!ImagePaneHidden)
					HideImagePane();
			}
		}
		/// <summary>
		/// Shows the image pane.
		/// </summary>
		private void ShowImagePane()
		{
			UnhideImagePane();
		}
		/// <summary>
		/// Closes the image pane.
		/// </summary>
		private void HideImagePane()
		{
			// Each pane helper looks the pane up by key and does nothing when the dock manager has
			// no such pane.
			DockablePaneBase pane = ultraDockManager1.PaneFromKey(IMAGEPANE_KEY);
			if (pane != null)
				pane.Close();
		}

		/// <summary>
		/// Pins the image pane.
		/// </summary>
		private void PinImagePane()
		{
			DockablePaneBase pane = ultraDockManager1.PaneFromKey(IMAGEPANE_KEY);
			if (pane != null)
				pane.Pin();
		}

		/// <summary>
		/// Attempts to unhide ImagePane if it is hidden.  If ImagePane is not hidden,
		/// this does nothing.
		/// </summary>
		private void UnhideImagePane()
		{
			DockablePaneBase pane = ultraDockManager1.PaneFromKey(IMAGEPANE_KEY);
			// Setting Closed to false reopens a closed pane and has no effect on one that is
			// already open.
			if (pane != null)
				pane.Closed = false;
		}

		/// <summary>
		/// Unpins the image pane.
		/// </summary>
		private void UnpinImagePane()
		{
			DockablePaneBase pane = ultraDockManager1.PaneFromKey(IMAGEPANE_KEY);
			if (pane != null)
				pane.Unpin();
		}

		/// <summary>
		/// Disconnects the  image.  It does not set this.Image or m_imagingCtrl to null.
		/// </summary>
		private void DisconnectImage()
		{
			// Undoes ConnectImage: removes both handlers, zeroes the message id and selection
			// count, and clears the service's patient and chart. Nothing happens while the service
			// is not initialized.
			if (ImageIsInitialized)
			{
				Img.Image.RallatoImage.Service.ImagesSelectedChanged -= new Img.Image.RallatoImage.ImagesSelectedChangedHandler(ImagesSelectedChanged);

				ImagePane.AddToCasePresentationOutline -= new Img.Control.ImagePane.AddToCasePresentationOutlineHandler(AddToCasePresentationOutline);
				m_ImgRefreshMsg = 0;
				m_ImagesSelected = 0;
				Img.Image.RallatoImage.Service.Patient = null;
				Img.Image.RallatoImage.Service.Chart = null; 
			}
		}
		/// <summary>
		/// Rather than enforcing a policy of disabled image module, we will simply 
		/// shut down the module gracefully after item selection.
		/// </summary>
		private void CloseImage()
		{
			// Only disconnects the form from the service; the service itself stays initialized.
			if (ImageIsInstalled)
			{
				DisconnectImage();
			}
		}
		#endregion

		#region AddToCasePresentationOutline
		/// <summary>
		/// Event Handler when the Presentation Toolbar button in the Add-on is clicked.
		/// Will add all images selected to the Case Presentation.
		/// </summary>
		public void AddToCasePresentationOutline(object o, System.Collections.ArrayList imageList, bool fromCaseOutline)
		{
			// For each still image type the file is copied as a JPEG into the Images subfolder and
			// appended to ia as an Image item. Other image types add no item.
			foreach (Img.Image.RallatoImage.ImageInfo imageInfo in imageList)
			{
				switch (imageInfo.Type)
				{
					case Img.Image.RallatoImage.ImageType.MergeImage:
					case Img.Image.RallatoImage.ImageType.DirectCaptureImage:
					case Img.Image.RallatoImage.ImageType.ScannedImage:
						// WorkingFolder already ends with a backslash, so this yields the
						// PATED\Images folder.
						String folder = this.WorkingFolder + "Images";
						if (MakeFolder(folder) == false)
							continue;

						// The name is the image's local time as year-month-day hour-minute-second
						// with hyphens in place of colons, so two images from the same second get
						// the same file name.
						String file = imageInfo.DateTime.ToLocalTime().ToString("yyyy'-'MM'-'dd' 'HH'-'mm'-'ss") + ".jpg";
						String desc = imageInfo.DateTime.ToLocalTime().ToString("MM'/'dd'/'yyyy' 'HH':'mm':'ss");
						string sourcefilename   = imageInfo.Filepath;
						string destfile = folder + "\\" + file;
						bool imagesaved = false;  

						string existsFile = destfile;

						// An existing file counts as saved, so adding an image again reuses the
						// earlier copy instead of converting it a second time.
						if(File.Exists(existsFile))
						{
							imagesaved = true;
						}else
						{

							// A failed JPEG conversion leaves imagesaved false, and the image is
							// skipped below.
							if (Img.Image.RallatoImage.Service.SaveImageFileAsJPEGFile(destfile, sourcefilename))
								imagesaved = true;
							
						}
						if (imagesaved == false)
							continue;

						PlayerItem newItem = new PlayerItem();
						newItem.PlayerItemType =EPlayerItemType.Image;
						newItem.Folder = folder;
						newItem.File = file; 
						newItem.Description = desc;
						// The new item's position is the count before adding, so with 3 items
						// already present it gets position 3, the end of the list.
						newItem.VisiblePosition = (ia != null ? ia.Count : 0);
						
						// Records whether the request came from the case outline or from the image
						// pane.
						if (fromCaseOutline)
							newItem.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
						else
							newItem.PlayerItemOrigin = EPlayerItemOrigin.Image;
						newItem.ImageIndex =(int)EPlayerItemImageIndex.Image;
						ia.Add(newItem);
						break;
					case Img.Image.RallatoImage.ImageType.DirectCaptureMovie:
						String folder1 =  WorkingFolder + "\\Movies";
						if (MakeFolder(folder1) == false)
							continue;

						String file1 = imageInfo.DateTime.ToLocalTime().ToString("yyyy'-'MM'-'dd' 'HH'-'mm'-'ss") + ".wmv";
						String desc1 = imageInfo.DateTime.ToLocalTime().ToString("MM'/'dd'/'yyyy' 'HH':'mm':'ss");
						string sourcefilename1   = imageInfo.Filepath;
						string destfile1 = folder1 + "\\" + file1;

						break;
				}
			}

		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PresenterMainForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("play_up", 16758579);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance("play_press", 16795626);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance("pause_up", 16818454);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance("pause_press", 16838641);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance("play_up", 16758579);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance("play_press", 16795626);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance("pause_up", 16818454);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance("pause_press", 16838641);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance("nomute", 8106641);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance("mute", 8162641);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockableGroupPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("72ba53ec-41f1-4bef-b005-b3592d13e2f9"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4775b602-84f7-4a78-bdb3-05cf32fe8206"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("72ba53ec-41f1-4bef-b005-b3592d13e2f9"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockableGroupPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("9d016836-3bdd-4d75-b01f-443ecdc1a2f9"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("15df6da9-31b1-47c0-b0be-28a3bc797c44"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("9d016836-3bdd-4d75-b01f-443ecdc1a2f9"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockableGroupPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("1da510af-de09-4885-9681-9fa036a2c64e"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("7b168e90-e3c4-495b-bd22-ea6d9ad0fc3a"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("1da510af-de09-4885-9681-9fa036a2c64e"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("08b850d6-a333-4f77-a0d3-57534e452585"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockableGroupPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("f60cdbc5-58d1-4fbe-b25e-43e83d6880e0"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("84c7e5d0-bc7b-4ad1-a543-2cea14f2e889"), new System.Guid("08b850d6-a333-4f77-a0d3-57534e452585"), 0, new System.Guid("f60cdbc5-58d1-4fbe-b25e-43e83d6880e0"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockableGroupPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("24b3420d-a724-486d-b71f-281443f6f9f8"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("615c04f2-1323-43dd-89d9-bcc66a01ed3e"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("24b3420d-a724-486d-b71f-281443f6f9f8"), -1);
            this.presentcontrol1 = new Rallato.Presenter.presentcontrol();
            this.SnapshotsPanel = new Rallato.Presenter.Snapshots();
            this.panel2 = new System.Windows.Forms.Panel();
            this.patientedu3 = new Rallato.Presenter.patientedu();
            this.playercontrols = new System.Windows.Forms.Panel();
            this.volumeBar = new System.Windows.Forms.TrackBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.playButton = new Infragistics.Win.Misc.UltraButton();
            this.pauseButton = new Infragistics.Win.Misc.UltraButton();
            this.volumeButton = new Infragistics.Win.Misc.UltraButton();
            this.position_label = new System.Windows.Forms.Label();
            this.duration_label = new System.Windows.Forms.Label();
            this.ffButton = new Infragistics.Win.Misc.UltraButton();
            this.rewindButton = new Infragistics.Win.Misc.UltraButton();
            this.playerstatus_label = new System.Windows.Forms.Label();
            this.mediaposition = new System.Windows.Forms.TrackBar();
            this.stopButton = new Infragistics.Win.Misc.UltraButton();
            this.prevButton = new Infragistics.Win.Misc.UltraButton();
            this.nextButton = new Infragistics.Win.Misc.UltraButton();
            this.snapshotButton = new Infragistics.Win.Misc.UltraButton();
            this.annotateButton = new Infragistics.Win.Misc.UltraButton();
            this.label2 = new System.Windows.Forms.Label();
            this.ImagePane = new Img.Control.ImagePane();
            this.presentationContext = new System.Windows.Forms.ContextMenu();
            this.presentDisplay = new System.Windows.Forms.MenuItem();
            this.presentCopyClipbrd = new System.Windows.Forms.MenuItem();
            this.presentExport = new System.Windows.Forms.MenuItem();
            this.presentPrint = new System.Windows.Forms.MenuItem();
            this.separator3 = new System.Windows.Forms.MenuItem();
            this.presentView = new System.Windows.Forms.MenuItem();
            this.presentviewPlayerCtrl = new System.Windows.Forms.MenuItem();
            this.presentviewPatEd = new System.Windows.Forms.MenuItem();
            this.presentviewPresent = new System.Windows.Forms.MenuItem();
            this.presentviewImages = new System.Windows.Forms.MenuItem();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._PresenterMainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenterMainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenterMainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenterMainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._PresenterMainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.mediaContext = new System.Windows.Forms.ContextMenu();
            this.mediaSnapshot = new System.Windows.Forms.MenuItem();
            this.mediaAnnotate = new System.Windows.Forms.MenuItem();
            this.mediaCopyClipbrd = new System.Windows.Forms.MenuItem();
            this.mediaExport = new System.Windows.Forms.MenuItem();
            this.mediaPrint = new System.Windows.Forms.MenuItem();
            this.separator1 = new System.Windows.Forms.MenuItem();
            this.mediaView = new System.Windows.Forms.MenuItem();
            this.mediaviewPlayerCtrl = new System.Windows.Forms.MenuItem();
            this.mediaviewPatEd = new System.Windows.Forms.MenuItem();
            this.mediaviewPresent = new System.Windows.Forms.MenuItem();
            this.mediaviewImages = new System.Windows.Forms.MenuItem();
            this.separator2 = new System.Windows.Forms.MenuItem();
            this.mediaPlayerSettings = new System.Windows.Forms.MenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.MPplayercontrol1 = new Rallato.Presenter.MPplayercontrol();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.axWebBrowser1 = new Rallato.Controls.Tx.PanelBControl();
            this.FlashPlayerControls = new System.Windows.Forms.Panel();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.SnapShotDisplay = new System.Windows.Forms.Panel();
            this.SnapShotPicture = new Rallato.Presenter.SnapshotPictureBox();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.panel2.SuspendLayout();
            this.playercontrols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaposition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this._PresenterMainFormAutoHideControl.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            this.FlashPlayerControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            this.SnapShotDisplay.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow7.SuspendLayout();
            this.windowDockingArea8.SuspendLayout();
            this.SuspendLayout();
            // 
            // presentcontrol1
            // 
            this.presentcontrol1.Location = new System.Drawing.Point(0, 25);
            this.presentcontrol1.Name = "presentcontrol1";
            this.presentcontrol1.Size = new System.Drawing.Size(336, 621);
            this.presentcontrol1.TabIndex = 12;
            // 
            // SnapshotsPanel
            // 
            this.SnapshotsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SnapshotsPanel.BackgroundImage")));
            this.SnapshotsPanel.Location = new System.Drawing.Point(0, 25);
            this.SnapshotsPanel.Name = "SnapshotsPanel";
            this.SnapshotsPanel.PlayerItems = null;
            this.SnapshotsPanel.Size = new System.Drawing.Size(314, 621);
            this.SnapshotsPanel.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.patientedu3);
            this.panel2.Location = new System.Drawing.Point(0, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(262, 530);
            this.panel2.TabIndex = 22;
            // 
            // patientedu3
            // 
            this.patientedu3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patientedu3.Location = new System.Drawing.Point(0, 0);
            this.patientedu3.Name = "patientedu3";
            this.patientedu3.PlayerItems = null;
            this.patientedu3.Size = new System.Drawing.Size(262, 530);
            this.patientedu3.TabIndex = 0;
            this.patientedu3.TopicID = 1;
            // 
            // playercontrols
            // 
            this.playercontrols.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.playercontrols.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("playercontrols.BackgroundImage")));
            this.playercontrols.Controls.Add(this.volumeBar);
            this.playercontrols.Controls.Add(this.pictureBox2);
            this.playercontrols.Controls.Add(this.pictureBox1);
            this.playercontrols.Controls.Add(this.playButton);
            this.playercontrols.Controls.Add(this.pauseButton);
            this.playercontrols.Controls.Add(this.volumeButton);
            this.playercontrols.Controls.Add(this.position_label);
            this.playercontrols.Controls.Add(this.duration_label);
            this.playercontrols.Controls.Add(this.ffButton);
            this.playercontrols.Controls.Add(this.rewindButton);
            this.playercontrols.Controls.Add(this.playerstatus_label);
            this.playercontrols.Controls.Add(this.mediaposition);
            this.playercontrols.Controls.Add(this.stopButton);
            this.playercontrols.Controls.Add(this.prevButton);
            this.playercontrols.Controls.Add(this.nextButton);
            this.playercontrols.Controls.Add(this.snapshotButton);
            this.playercontrols.Controls.Add(this.annotateButton);
            this.playercontrols.Controls.Add(this.label2);
            this.playercontrols.Location = new System.Drawing.Point(0, 0);
            this.playercontrols.Name = "playercontrols";
            this.playercontrols.Size = new System.Drawing.Size(907, 48);
            this.playercontrols.TabIndex = 0;
            // 
            // volumeBar
            // 
            this.volumeBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeBar.LargeChange = 10;
            this.volumeBar.Location = new System.Drawing.Point(694, 8);
            this.volumeBar.Maximum = 100;
            this.volumeBar.Name = "volumeBar";
            this.volumeBar.Size = new System.Drawing.Size(136, 45);
            this.volumeBar.TabIndex = 13;
            this.volumeBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.volumeBar.Value = 100;
            this.volumeBar.Scroll += new System.EventHandler(this.volumeBar_Scroll);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(360, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(7, 48);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(217, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(7, 48);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // playButton
            // 
            this.playButton.Appearance = new Infragistics.Win.LinkedAppearance(16758579);
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            this.playButton.Appearances.Add(appearance1);
            this.playButton.Appearances.Add(appearance2);
            this.playButton.Appearances.Add(appearance3);
            this.playButton.Appearances.Add(appearance4);
            this.playButton.BackColor = System.Drawing.Color.Transparent;
            this.playButton.Enabled = false;
            this.playButton.FlatMode = true;
            this.playButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.playButton.ImageSize = new System.Drawing.Size(40, 40);
            this.playButton.Location = new System.Drawing.Point(8, 4);
            this.playButton.Name = "playButton";
            this.playButton.PressedAppearance = new Infragistics.Win.LinkedAppearance(16795626);
            this.playButton.ShowFocusRect = false;
            this.playButton.ShowOutline = false;
            this.playButton.Size = new System.Drawing.Size(34, 35);
            this.playButton.TabIndex = 0;
            this.toolTip.SetToolTip(this.playButton, "Play/Pause");
            this.playButton.WrapText = false;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            this.playButton.EnabledChanged += new System.EventHandler(this.EnablePlayBtn);
            // 
            // pauseButton
            // 
            this.pauseButton.Appearance = new Infragistics.Win.LinkedAppearance(16818454);
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            this.pauseButton.Appearances.Add(appearance5);
            this.pauseButton.Appearances.Add(appearance6);
            this.pauseButton.Appearances.Add(appearance7);
            this.pauseButton.Appearances.Add(appearance8);
            this.pauseButton.BackColor = System.Drawing.Color.Transparent;
            this.pauseButton.Enabled = false;
            this.pauseButton.FlatMode = true;
            this.pauseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pauseButton.ImageSize = new System.Drawing.Size(40, 40);
            this.pauseButton.Location = new System.Drawing.Point(8, 4);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.PressedAppearance = new Infragistics.Win.LinkedAppearance(16838641);
            this.pauseButton.ShowFocusRect = false;
            this.pauseButton.ShowOutline = false;
            this.pauseButton.Size = new System.Drawing.Size(34, 35);
            this.pauseButton.TabIndex = 1;
            this.toolTip.SetToolTip(this.pauseButton, "Play/Pause");
            this.pauseButton.WrapText = false;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // volumeButton
            // 
            this.volumeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            this.volumeButton.Appearance = appearance9;
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            this.volumeButton.Appearances.Add(appearance10);
            this.volumeButton.Appearances.Add(appearance11);
            this.volumeButton.BackColor = System.Drawing.Color.Transparent;
            this.volumeButton.FlatMode = true;
            this.volumeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.volumeButton.ImageSize = new System.Drawing.Size(32, 32);
            this.volumeButton.Location = new System.Drawing.Point(659, 8);
            this.volumeButton.Name = "volumeButton";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            this.volumeButton.PressedAppearance = appearance12;
            this.volumeButton.ShowFocusRect = false;
            this.volumeButton.ShowOutline = false;
            this.volumeButton.Size = new System.Drawing.Size(26, 28);
            this.volumeButton.TabIndex = 12;
            this.toolTip.SetToolTip(this.volumeButton, "Mute");
            this.volumeButton.Click += new System.EventHandler(this.volumeButton_Click);
            // 
            // position_label
            // 
            this.position_label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.position_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.position_label.ForeColor = System.Drawing.Color.Black;
            this.position_label.Location = new System.Drawing.Point(224, 0);
            this.position_label.Name = "position_label";
            this.position_label.Size = new System.Drawing.Size(56, 24);
            this.position_label.TabIndex = 7;
            this.position_label.Text = "00 : 00";
            this.position_label.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.position_label, "position in media clip");
            // 
            // duration_label
            // 
            this.duration_label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.duration_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.duration_label.ForeColor = System.Drawing.Color.Black;
            this.duration_label.Location = new System.Drawing.Point(304, 0);
            this.duration_label.Name = "duration_label";
            this.duration_label.Size = new System.Drawing.Size(56, 24);
            this.duration_label.TabIndex = 9;
            this.duration_label.Text = "00 : 00";
            this.duration_label.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.duration_label, "length of media clip playing");
            this.duration_label.TextChanged += new System.EventHandler(this.duration_label_TextChanged);
            // 
            // ffButton
            // 
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            this.ffButton.Appearance = appearance13;
            this.ffButton.BackColor = System.Drawing.Color.Transparent;
            this.ffButton.Enabled = false;
            this.ffButton.FlatMode = true;
            this.ffButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ffButton.ImageSize = new System.Drawing.Size(32, 32);
            this.ffButton.Location = new System.Drawing.Point(152, 8);
            this.ffButton.Name = "ffButton";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            this.ffButton.PressedAppearance = appearance14;
            this.ffButton.ShowFocusRect = false;
            this.ffButton.ShowOutline = false;
            this.ffButton.Size = new System.Drawing.Size(26, 28);
            this.ffButton.TabIndex = 5;
            this.toolTip.SetToolTip(this.ffButton, "Forward");
            this.ffButton.Click += new System.EventHandler(this.ffButton_Click);
            this.ffButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ffButton_MouseUp);
            this.ffButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ffButton_MouseDown);
            // 
            // rewindButton
            // 
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            this.rewindButton.Appearance = appearance15;
            this.rewindButton.BackColor = System.Drawing.Color.Transparent;
            this.rewindButton.Enabled = false;
            this.rewindButton.FlatMode = true;
            this.rewindButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rewindButton.ImageSize = new System.Drawing.Size(32, 32);
            this.rewindButton.Location = new System.Drawing.Point(88, 8);
            this.rewindButton.Name = "rewindButton";
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            this.rewindButton.PressedAppearance = appearance16;
            this.rewindButton.ShowFocusRect = false;
            this.rewindButton.ShowOutline = false;
            this.rewindButton.Size = new System.Drawing.Size(27, 28);
            this.rewindButton.TabIndex = 3;
            this.toolTip.SetToolTip(this.rewindButton, "Rewind");
            this.rewindButton.Click += new System.EventHandler(this.rewindButton_Click);
            this.rewindButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rewindButton_MouseUp);
            this.rewindButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rewindButton_MouseDown);
            // 
            // playerstatus_label
            // 
            this.playerstatus_label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.playerstatus_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.playerstatus_label.ForeColor = System.Drawing.Color.Black;
            this.playerstatus_label.Location = new System.Drawing.Point(224, 24);
            this.playerstatus_label.Name = "playerstatus_label";
            this.playerstatus_label.Size = new System.Drawing.Size(136, 24);
            this.playerstatus_label.TabIndex = 10;
            this.playerstatus_label.Text = "Ready";
            this.playerstatus_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.playerstatus_label, "status of player");
            // 
            // mediaposition
            // 
            this.mediaposition.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mediaposition.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.mediaposition.Enabled = false;
            this.mediaposition.LargeChange = 20;
            this.mediaposition.Location = new System.Drawing.Point(384, 8);
            this.mediaposition.Maximum = 100;
            this.mediaposition.Name = "mediaposition";
            this.mediaposition.Size = new System.Drawing.Size(265, 45);
            this.mediaposition.TabIndex = 11;
            this.mediaposition.TickFrequency = 2;
            this.mediaposition.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip.SetToolTip(this.mediaposition, "change position in current media clip");
            this.mediaposition.ValueChanged += new System.EventHandler(this.mediapositionChanged);
            this.mediaposition.Scroll += new System.EventHandler(this.mediaposition_Scroll);
            // 
            // stopButton
            // 
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            this.stopButton.Appearance = appearance17;
            this.stopButton.BackColor = System.Drawing.Color.Transparent;
            this.stopButton.Enabled = false;
            this.stopButton.FlatMode = true;
            this.stopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.stopButton.ImageSize = new System.Drawing.Size(32, 32);
            this.stopButton.Location = new System.Drawing.Point(120, 8);
            this.stopButton.Name = "stopButton";
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            this.stopButton.PressedAppearance = appearance18;
            this.stopButton.ShowFocusRect = false;
            this.stopButton.ShowOutline = false;
            this.stopButton.Size = new System.Drawing.Size(27, 28);
            this.stopButton.TabIndex = 4;
            this.toolTip.SetToolTip(this.stopButton, "Stop");
            this.stopButton.WrapText = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // prevButton
            // 
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            this.prevButton.Appearance = appearance19;
            this.prevButton.BackColor = System.Drawing.Color.Transparent;
            this.prevButton.Enabled = false;
            this.prevButton.FlatMode = true;
            this.prevButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.prevButton.ImageSize = new System.Drawing.Size(32, 32);
            this.prevButton.Location = new System.Drawing.Point(56, 8);
            this.prevButton.Name = "prevButton";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            this.prevButton.PressedAppearance = appearance20;
            this.prevButton.ShowFocusRect = false;
            this.prevButton.ShowOutline = false;
            this.prevButton.Size = new System.Drawing.Size(26, 28);
            this.prevButton.TabIndex = 2;
            this.toolTip.SetToolTip(this.prevButton, "Previous");
            this.prevButton.Click += new System.EventHandler(this.prevButton_Click);
            // 
            // nextButton
            // 
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            this.nextButton.Appearance = appearance21;
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.Enabled = false;
            this.nextButton.FlatMode = true;
            this.nextButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nextButton.ImageSize = new System.Drawing.Size(32, 32);
            this.nextButton.Location = new System.Drawing.Point(184, 8);
            this.nextButton.Name = "nextButton";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            this.nextButton.PressedAppearance = appearance22;
            this.nextButton.ShowFocusRect = false;
            this.nextButton.ShowOutline = false;
            this.nextButton.Size = new System.Drawing.Size(27, 28);
            this.nextButton.TabIndex = 6;
            this.toolTip.SetToolTip(this.nextButton, "Next");
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // snapshotButton
            // 
            this.snapshotButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            this.snapshotButton.Appearance = appearance23;
            this.snapshotButton.BackColor = System.Drawing.Color.Transparent;
            this.snapshotButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.snapshotButton.FlatMode = true;
            this.snapshotButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.snapshotButton.ImageSize = new System.Drawing.Size(32, 32);
            this.snapshotButton.Location = new System.Drawing.Point(840, 8);
            this.snapshotButton.Name = "snapshotButton";
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            this.snapshotButton.PressedAppearance = appearance24;
            this.snapshotButton.ShowFocusRect = false;
            this.snapshotButton.ShowOutline = false;
            this.snapshotButton.Size = new System.Drawing.Size(27, 28);
            this.snapshotButton.TabIndex = 14;
            this.toolTip.SetToolTip(this.snapshotButton, "take a snapshot of current media");
            this.snapshotButton.Click += new System.EventHandler(this.snapshotButton_Click);
            // 
            // annotateButton
            // 
            this.annotateButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            this.annotateButton.Appearance = appearance25;
            this.annotateButton.BackColor = System.Drawing.Color.Transparent;
            this.annotateButton.Enabled = false;
            this.annotateButton.FlatMode = true;
            this.annotateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.annotateButton.ImageSize = new System.Drawing.Size(32, 32);
            this.annotateButton.Location = new System.Drawing.Point(870, 8);
            this.annotateButton.Name = "annotateButton";
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            this.annotateButton.PressedAppearance = appearance26;
            this.annotateButton.ShowFocusRect = false;
            this.annotateButton.ShowOutline = false;
            this.annotateButton.Size = new System.Drawing.Size(26, 28);
            this.annotateButton.TabIndex = 15;
            this.toolTip.SetToolTip(this.annotateButton, "annotate current media");
            this.annotateButton.Click += new System.EventHandler(this.annotateButton_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(180)), ((System.Byte)(180)));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(280, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 24);
            this.label2.TabIndex = 8;
            this.label2.Text = "/";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ImagePane
            // 
            this.ImagePane.EnableAddToCasePresentationOutlineButton = false;
            this.ImagePane.Location = new System.Drawing.Point(0, 25);
            this.ImagePane.Name = "ImagePane";
            this.ImagePane.ShowAddToCasePresentationOutlineButton = false;
            this.ImagePane.Size = new System.Drawing.Size(389, 621);
            this.ImagePane.TabIndex = 25;
            // 
            // presentationContext
            // 
            this.presentationContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.presentDisplay,
            this.presentCopyClipbrd,
            this.presentExport,
            this.presentPrint,
            this.separator3,
            this.presentView});
            // 
            // presentDisplay
            // 
            this.presentDisplay.Index = 0;
            this.presentDisplay.Text = "Display";
            // 
            // presentCopyClipbrd
            // 
            this.presentCopyClipbrd.Index = 1;
            this.presentCopyClipbrd.Text = "Copy to Clipboard";
            // 
            // presentExport
            // 
            this.presentExport.Index = 2;
            this.presentExport.Text = "Export...";
            // 
            // presentPrint
            // 
            this.presentPrint.Index = 3;
            this.presentPrint.Text = "Print...";
            // 
            // separator3
            // 
            this.separator3.Index = 4;
            this.separator3.Text = "-";
            // 
            // presentView
            // 
            this.presentView.Index = 5;
            this.presentView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.presentviewPlayerCtrl,
            this.presentviewPatEd,
            this.presentviewPresent,
            this.presentviewImages});
            this.presentView.Text = "View";
            // 
            // presentviewPlayerCtrl
            // 
            this.presentviewPlayerCtrl.Index = 0;
            this.presentviewPlayerCtrl.Text = "Player Controls";
            this.presentviewPlayerCtrl.Visible = false;
            // 
            // presentviewPatEd
            // 
            this.presentviewPatEd.Index = 1;
            this.presentviewPatEd.Text = "Patient Education";
            // 
            // presentviewPresent
            // 
            this.presentviewPresent.Enabled = false;
            this.presentviewPresent.Index = 2;
            this.presentviewPresent.Text = "Presentation";
            // 
            // presentviewImages
            // 
            this.presentviewImages.Index = 3;
            this.presentviewImages.Text = "Images";
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.AnimationEnabled = false;
            this.ultraDockManager1.AnimationSpeed = Infragistics.Win.UltraWinDock.AnimationSpeed.StandardSpeedPlus10;
            this.ultraDockManager1.AutoHideDelay = 100;
            dockableGroupPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableGroupPane6.DockedBefore = new System.Guid("9d016836-3bdd-4d75-b01f-443ecdc1a2f9");
            dockableControlPane6.Control = this.presentcontrol1;
            dockableControlPane6.FlyoutSize = new System.Drawing.Size(403, -1);
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(560, 104, 248, 272);
            dockableControlPane6.Pinned = false;
            dockableControlPane6.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            dockableControlPane6.Text = "Case Presentation";
            dockableGroupPane6.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane6});
            dockableGroupPane6.Size = new System.Drawing.Size(300, 584);
            dockableGroupPane7.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableGroupPane7.DockedBefore = new System.Guid("1da510af-de09-4885-9681-9fa036a2c64e");
            dockableControlPane1.Control = this.SnapshotsPanel;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(153, -1);
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(656, 264, 200, 100);
            dockableControlPane1.Pinned = false;
            dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Snapshots";
            dockableGroupPane7.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockableGroupPane7.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane7.Size = new System.Drawing.Size(211, 572);
            dockableGroupPane8.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableGroupPane8.DockedBefore = new System.Guid("08b850d6-a333-4f77-a0d3-57534e452585");
            dockableControlPane2.Control = this.panel2;
            dockableControlPane2.FlyoutSize = new System.Drawing.Size(314, -1);
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(480, 264, 200, 100);
            dockableControlPane2.Pinned = false;
            dockableControlPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            dockableControlPane2.Text = "Patient Education";
            dockableGroupPane8.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockableGroupPane8.Size = new System.Drawing.Size(312, 584);
            dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockAreaPane6.DockedBefore = new System.Guid("f60cdbc5-58d1-4fbe-b25e-43e83d6880e0");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(1302, 422);
            dockAreaPane6.Size = new System.Drawing.Size(907, 110);
            dockableGroupPane9.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableGroupPane9.DefaultPaneSettings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DefaultPaneSettings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
            dockableGroupPane9.DockedBefore = new System.Guid("24b3420d-a724-486d-b71f-281443f6f9f8");
            dockableGroupPane9.FloatingLocation = new System.Drawing.Point(1302, 422);
            dockableControlPane4.Control = this.playercontrols;
            dockableControlPane4.FlyoutSize = new System.Drawing.Size(-1, 60);
            dockableControlPane4.MaximumSize = new System.Drawing.Size(92, 0);
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(184, 544, 200, 100);
            dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            dockableControlPane4.Text = "Player Controls";
            dockableControlPane4.TextTab = "";
            dockableGroupPane9.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4});
            dockableGroupPane9.Size = new System.Drawing.Size(907, 48);
            dockableGroupPane10.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
            dockableControlPane5.Closed = true;
            dockableControlPane5.Control = this.ImagePane;
            dockableControlPane5.FlyoutSize = new System.Drawing.Size(467, -1);
            dockableControlPane5.Key = "ImagePane";
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(896, 296, 432, 300);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "Image";
            dockableGroupPane10.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane5});
            dockableGroupPane10.Size = new System.Drawing.Size(463, 692);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockableGroupPane6,
            dockableGroupPane7,
            dockableGroupPane8,
            dockAreaPane6,
            dockableGroupPane9,
            dockableGroupPane10});
            this.ultraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2003;
            // 
            // _PresenterMainFormUnpinnedTabAreaLeft
            // 
            this._PresenterMainFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._PresenterMainFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._PresenterMainFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._PresenterMainFormUnpinnedTabAreaLeft.Name = "_PresenterMainFormUnpinnedTabAreaLeft";
            this._PresenterMainFormUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._PresenterMainFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 646);
            this._PresenterMainFormUnpinnedTabAreaLeft.TabIndex = 1;
            // 
            // _PresenterMainFormUnpinnedTabAreaRight
            // 
            this._PresenterMainFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._PresenterMainFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._PresenterMainFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(907, 0);
            this._PresenterMainFormUnpinnedTabAreaRight.Name = "_PresenterMainFormUnpinnedTabAreaRight";
            this._PresenterMainFormUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._PresenterMainFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(21, 646);
            this._PresenterMainFormUnpinnedTabAreaRight.TabIndex = 2;
            // 
            // _PresenterMainFormUnpinnedTabAreaTop
            // 
            this._PresenterMainFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._PresenterMainFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._PresenterMainFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._PresenterMainFormUnpinnedTabAreaTop.Name = "_PresenterMainFormUnpinnedTabAreaTop";
            this._PresenterMainFormUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._PresenterMainFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(907, 0);
            this._PresenterMainFormUnpinnedTabAreaTop.TabIndex = 3;
            // 
            // _PresenterMainFormUnpinnedTabAreaBottom
            // 
            this._PresenterMainFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._PresenterMainFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._PresenterMainFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 646);
            this._PresenterMainFormUnpinnedTabAreaBottom.Name = "_PresenterMainFormUnpinnedTabAreaBottom";
            this._PresenterMainFormUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._PresenterMainFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(907, 0);
            this._PresenterMainFormUnpinnedTabAreaBottom.TabIndex = 4;
            // 
            // _PresenterMainFormAutoHideControl
            // 
            this._PresenterMainFormAutoHideControl.Controls.Add(this.dockableWindow4);
            this._PresenterMainFormAutoHideControl.Controls.Add(this.dockableWindow3);
            this._PresenterMainFormAutoHideControl.Controls.Add(this.dockableWindow6);
            this._PresenterMainFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this._PresenterMainFormAutoHideControl.Location = new System.Drawing.Point(569, 0);
            this._PresenterMainFormAutoHideControl.Name = "_PresenterMainFormAutoHideControl";
            this._PresenterMainFormAutoHideControl.Owner = this.ultraDockManager1;
            this._PresenterMainFormAutoHideControl.Size = new System.Drawing.Size(340, 646);
            this._PresenterMainFormAutoHideControl.TabIndex = 5;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.presentcontrol1);
            this.dockableWindow4.Location = new System.Drawing.Point(4, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.ultraDockManager1;
            this.dockableWindow4.Size = new System.Drawing.Size(324, 646);
            this.dockableWindow4.TabIndex = 0;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.SnapshotsPanel);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 4);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.ultraDockManager1;
            this.dockableWindow3.Size = new System.Drawing.Size(314, 646);
            this.dockableWindow3.TabIndex = 0;
            this.dockableWindow3.Visible = false;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.panel2);
            this.dockableWindow6.Location = new System.Drawing.Point(4, 0);
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.ultraDockManager1;
            this.dockableWindow6.Size = new System.Drawing.Size(262, 555);
            this.dockableWindow6.TabIndex = 0;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.playercontrols);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            this.dockableWindow2.Size = new System.Drawing.Size(907, 48);
            this.dockableWindow2.TabIndex = 0;
            // 
            // mediaContext
            // 
            this.mediaContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mediaSnapshot,
            this.mediaAnnotate,
            this.mediaCopyClipbrd,
            this.mediaExport,
            this.mediaPrint,
            this.separator1,
            this.mediaView,
            this.separator2,
            this.mediaPlayerSettings});
            this.mediaContext.Popup += new System.EventHandler(this.mediaContext_Popup);
            // 
            // mediaSnapshot
            // 
            this.mediaSnapshot.DefaultItem = true;
            this.mediaSnapshot.Index = 0;
            this.mediaSnapshot.Text = "Snapshot";
            this.mediaSnapshot.Click += new System.EventHandler(this.mediaSnapshot_Click);
            // 
            // mediaAnnotate
            // 
            this.mediaAnnotate.Index = 1;
            this.mediaAnnotate.Text = "Annotate";
            this.mediaAnnotate.Click += new System.EventHandler(this.mediaAnnotate_Click);
            // 
            // mediaCopyClipbrd
            // 
            this.mediaCopyClipbrd.Index = 2;
            this.mediaCopyClipbrd.Text = "Copy to Clipboard";
            this.mediaCopyClipbrd.Click += new System.EventHandler(this.mediaCopyClipbrd_Click);
            // 
            // mediaExport
            // 
            this.mediaExport.Index = 3;
            this.mediaExport.Text = "Export...";
            this.mediaExport.Click += new System.EventHandler(this.mediaExport_Click);
            // 
            // mediaPrint
            // 
            this.mediaPrint.Index = 4;
            this.mediaPrint.Text = "Print...";
            this.mediaPrint.Click += new System.EventHandler(this.mediaPrint_Click);
            // 
            // separator1
            // 
            this.separator1.Index = 5;
            this.separator1.Text = "-";
            // 
            // mediaView
            // 
            this.mediaView.Index = 6;
            this.mediaView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mediaviewPlayerCtrl,
            this.mediaviewPatEd,
            this.mediaviewPresent,
            this.mediaviewImages});
            this.mediaView.Text = "View";
            // 
            // mediaviewPlayerCtrl
            // 
            this.mediaviewPlayerCtrl.Index = 0;
            this.mediaviewPlayerCtrl.Text = "Player Controls";
            this.mediaviewPlayerCtrl.Visible = false;
            this.mediaviewPlayerCtrl.Click += new System.EventHandler(this.mediaviewPlayerCtrl_Click);
            // 
            // mediaviewPatEd
            // 
            this.mediaviewPatEd.Index = 1;
            this.mediaviewPatEd.Text = "Patient Education";
            this.mediaviewPatEd.Click += new System.EventHandler(this.mediaviewPatEd_Click);
            // 
            // mediaviewPresent
            // 
            this.mediaviewPresent.Index = 2;
            this.mediaviewPresent.Text = "Presentation";
            this.mediaviewPresent.Click += new System.EventHandler(this.mediaviewPresent_Click);
            // 
            // mediaviewImages
            // 
            this.mediaviewImages.Index = 3;
            this.mediaviewImages.Text = "Images";
            this.mediaviewImages.Click += new System.EventHandler(this.mediaviewImages_Click);
            // 
            // separator2
            // 
            this.separator2.Index = 7;
            this.separator2.Text = "-";
            // 
            // mediaPlayerSettings
            // 
            this.mediaPlayerSettings.Index = 8;
            this.mediaPlayerSettings.Text = "Media Player settings";
            this.mediaPlayerSettings.Click += new System.EventHandler(this.mediaPlayerSettings_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 300;
            this.toolTip.AutoPopDelay = 6000;
            this.toolTip.InitialDelay = 300;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(672, 0);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(305, 584);
            this.windowDockingArea1.TabIndex = 16;
            // 
            // MPplayercontrol1
            // 
            this.MPplayercontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MPplayercontrol1.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.MPplayercontrol1.Location = new System.Drawing.Point(0, 0);
            this.MPplayercontrol1.mute = false;
            this.MPplayercontrol1.Name = "MPplayercontrol1";
            this.MPplayercontrol1.paused = false;
            this.MPplayercontrol1.playing = false;
            this.MPplayercontrol1.Size = new System.Drawing.Size(907, 593);
            this.MPplayercontrol1.TabIndex = 17;
            this.MPplayercontrol1.url = "";
            this.MPplayercontrol1.volume = 100;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea4.Location = new System.Drawing.Point(535, 0);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.ultraDockManager1;
            this.windowDockingArea4.Size = new System.Drawing.Size(216, 572);
            this.windowDockingArea4.TabIndex = 19;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Enabled = true;
            this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            this.axWebBrowser1.OtherFeeScheduleName = "";
            this.axWebBrowser1.Size = new System.Drawing.Size(907, 593);
            this.axWebBrowser1.TabIndex = 20;
            // 
            // FlashPlayerControls
            // 
            this.FlashPlayerControls.Controls.Add(this.axShockwaveFlash1);
            this.FlashPlayerControls.Location = new System.Drawing.Point(0, 448);
            this.FlashPlayerControls.Name = "FlashPlayerControls";
            this.FlashPlayerControls.Size = new System.Drawing.Size(910, 57);
            this.FlashPlayerControls.TabIndex = 21;
            this.FlashPlayerControls.Visible = false;
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.ContainingControl = this;
            this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = new System.Drawing.Point(0, 0);
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = new System.Drawing.Size(910, 57);
            this.axShockwaveFlash1.TabIndex = 0;
            this.axShockwaveFlash1.Enter += new System.EventHandler(this.axShockwaveFlash1_Enter);
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(644, 0);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            this.windowDockingArea2.Size = new System.Drawing.Size(317, 584);
            this.windowDockingArea2.TabIndex = 23;
            // 
            // SnapShotDisplay
            // 
            this.SnapShotDisplay.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.SnapShotDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SnapShotDisplay.BackgroundImage")));
            this.SnapShotDisplay.Controls.Add(this.SnapShotPicture);
            this.SnapShotDisplay.Controls.Add(this.FlashPlayerControls);
            this.SnapShotDisplay.Location = new System.Drawing.Point(0, 0);
            this.SnapShotDisplay.Name = "SnapShotDisplay";
            this.SnapShotDisplay.Size = new System.Drawing.Size(780, 506);
            this.SnapShotDisplay.TabIndex = 24;
            // 
            // SnapShotPicture
            // 
            this.SnapShotPicture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SnapShotPicture.BackgroundImage")));
            this.SnapShotPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SnapShotPicture.Location = new System.Drawing.Point(0, 0);
            this.SnapShotPicture.Name = "SnapShotPicture";
            this.SnapShotPicture.Picture = null;
            this.SnapShotPicture.Size = new System.Drawing.Size(780, 506);
            this.SnapShotPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.SnapShotPicture.TabIndex = 0;
            this.SnapShotPicture.TabStop = false;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(0, 692);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.ultraDockManager1;
            this.windowDockingArea5.Size = new System.Drawing.Size(907, 110);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow2);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 593);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.ultraDockManager1;
            this.windowDockingArea3.Size = new System.Drawing.Size(907, 53);
            this.windowDockingArea3.TabIndex = 0;
            this.windowDockingArea3.Visible = false;
            // 
            // dockableWindow7
            // 
            this.dockableWindow7.Controls.Add(this.ImagePane);
            this.dockableWindow7.Location = new System.Drawing.Point(4, 0);
            this.dockableWindow7.Name = "dockableWindow7";
            this.dockableWindow7.Owner = this.ultraDockManager1;
            this.dockableWindow7.Size = new System.Drawing.Size(389, 646);
            this.dockableWindow7.TabIndex = 0;
            // 
            // windowDockingArea8
            // 
            this.windowDockingArea8.Controls.Add(this.dockableWindow7);
            this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.windowDockingArea8.Location = new System.Drawing.Point(826, 0);
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.ultraDockManager1;
            this.windowDockingArea8.Size = new System.Drawing.Size(468, 692);
            this.windowDockingArea8.TabIndex = 25;
            // 
            // PresenterMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(928, 646);
            this.Controls.Add(this.SnapShotDisplay);
            this.Controls.Add(this.axWebBrowser1);
            this.Controls.Add(this._PresenterMainFormAutoHideControl);
            this.Controls.Add(this.MPplayercontrol1);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea8);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this._PresenterMainFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._PresenterMainFormUnpinnedTabAreaTop);
            this.Controls.Add(this._PresenterMainFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._PresenterMainFormUnpinnedTabAreaRight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(936, 680);
            this.Name = "PresenterMainForm";
            this.Text = "Pelnero Presenter";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CheckForPrintPrompt_OnClosing);
            this.Load += new System.EventHandler(this.PresenterMainForm_Load);
            this.Move += new System.EventHandler(this.mainform_Move);
            this.panel2.ResumeLayout(false);
            this.playercontrols.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.volumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaposition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this._PresenterMainFormAutoHideControl.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            this.FlashPlayerControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.SnapShotDisplay.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow7.ResumeLayout(false);
            this.windowDockingArea8.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Main() and utility funcs

		[DllImport("user32.dll")]
		private static extern IntPtr GetActiveWindow();

		/// <summary>
		/// Message filter that swallows right mouse button presses so that
		/// no context menu pops up from embedded players.
		/// </summary>
		public class FlashMessageFilter : IMessageFilter
		{
			/// <summary>
			/// Returning true consumes the message. The filter is registered application-wide in
			/// Main, so it applies to every window on the UI thread, not only to the players.
			/// </summary>
			public bool PreFilterMessage(ref Message m)
			{
				// WM_RBUTTONDOWN
				if (m.Msg == 0x0204)
					return true;
				return false;
			}
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// When the "ShowLog" setting is on, console output goes to a file, which is closed
			// after the form's message loop ends.
			StreamWriter sOut = null;
			
			if(RegFuncs.GetAppSettingsBool("Presenter", "ShowLog", false))
			{
				sOut = new StreamWriter(@"c:\presenterlog.txt");
				Console.SetOut(sOut);
			}
			// The session is opened before any other work and disposed at the end whether or not
			// the form was launched.
			OpenDummySession session = new OpenDummySession();

            // filter right mouse button presses to avoid context menu pop-ups
            Application.AddMessageFilter(new FlashMessageFilter());


			
			// the database must be viable for this application to start:
			if (session.IsViable 
				// if the password has been set and the logged on users
				// do not have rights to this module, don't launch it
				&& Password.CheckRights(Password.EPermission.ClinicalCaseStudyAndPatientEducation))
			{
				try
				{
					
					// The arguments are scanned twice, once for "/ID" and once for "/CASEID"; an
					// absent switch gives 0.
					int selectedPatientID = ProcessCommandLine(args, true);
          int selectedCaseID = ProcessCommandLine(args, false);
				// A null result means no form was launched, and Main goes straight on to disposing
				// the session.
				PresenterMainForm presentMainForm = (PresenterMainForm)SplashForm.LaunchForm(SplashForm.ESplashFormFlavor.Presenter, typeof(PresenterMainForm), selectedPatientID, selectedCaseID);
					
					// only continue if we have a valid application instance
					if (presentMainForm != null)
					{
						// Same order as the select-patient branch of WndProc: load the panels and
						// patient, wire the controls, select the patient again, then choose the
						// case.
						if (selectedPatientID != 0)
						{
							presentMainForm.SetPatientIdAndCaseIdInAllPanels(selectedPatientID, selectedCaseID);
						}
						presentMainForm.InitializeOtherControls();
						if (selectedPatientID != 0)
						{
							presentMainForm.Patient.Select(selectedPatientID);
							
						}
						if (presentMainForm.Patient != null && presentMainForm.Patient.PatientId != 0)
						{
							// With a case id above 0 the case is looked up and handed to the
							// presentation control when found; either way the case detail
							// selection box is filled.
							if (selectedCaseID > 0)
							{
								presentMainForm.CurrentCase = presentMainForm.Patient.Progress.TreatmentCases.FindCaseById(selectedCaseID);
								if (presentMainForm.CurrentCase != null)
									presentMainForm.presentcontrol1.CasePresentationControl.CurrentCase = presentMainForm.CurrentCase;
								presentMainForm.presentcontrol1.CasePresentationControl.AddItemsToCaseDetailSelectionBox();
							}
							else
							{
								presentMainForm.presentcontrol1.CasePresentationControl.AddItemsToCaseDetailSelectionBox();
							}
							
							// The title is built after the case is chosen, so it can include the
							// case description.
							presentMainForm.Text = presentMainForm.GetTitleString();
						}
		
						// Blocks until the form is closed.
						Application.Run(presentMainForm);
					}
				}
				catch(Exception e)
				{
					// Any exception during startup is shown as a message, after which the session
					// is still disposed.
					MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// close our db session
			session.Dispose();
			if (sOut != null)
			{
				sOut.Close();
			}
		}
		/// <summary>
		/// This method sets the Patient ID on All Panel widgets.
		/// </summary>
		void SetPatientIdAndCaseIdInAllPanels(int patientID, int caseId)
		{
			try
			{
				// All four panels receive the same ia instance.
				presentcontrol1.CasePresentationControl.CaseOutlineControl.PlayerItems = ia;
				patientedu3.PlayerItems = ia;
				presentcontrol1.CasePresentationControl.PlayerItems = ia;
				SnapshotsPanel.PlayerItems = ia;
				
				// Assigning a new object runs the Patient setter, which moves the InfoChanged
				// subscription to it before Select loads the id.
				this.Patient = new POAssist.Patient();
				this.Patient.Select(patientID);
			
				// The presentation control gets the patient only after it has been selected.
				presentcontrol1.CasePresentationControl.Patient = this.Patient;
				
			}
			catch(Exception)
			{
				String msg = "Error in SetPatientIdAndCaseIdInAllPanes";
				MessageBox.Show(msg, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ShowEmptyWindow()
		{
			// Deactivates any active outline group, so no item is left highlighted, then fills the
			// centre with the blank picture panel.
			if (presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.Count > 0)
			{
				if (presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup != null)
					presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup.Active = false;
			}
			SnapShotDisplay.Dock = DockStyle.Fill;
			SnapShotDisplay.Show();
		}

		/// <summary>
		/// Processes the command line looking for "/ID" (patient ID)
		/// or "/CASEID" (case ID).
		/// </summary>
		private static int ProcessCommandLine(string[] args, bool needPatientID)
		{
			// Scans the arguments from last to first, so the last matching switch wins; prefixes
			// are compared case-insensitively, and the same variable returns the case id when
			// needPatientID is false.
			int patientID = 0;
			int c = args.Length;
			while (c-- > 0)
			{
				string arg = args[c].Trim();
				if (needPatientID)
				{
					if (String.Compare("/ID", 0, arg, 0, 3, true) == 0)
					{
						try
						{
							// "/ID" on its own takes the next argument as the value, as in "/ID
							// 42"; a joined form such as "/ID42" is read from after the third
							// character.
							if ( arg.Length == 3 && (c + 1) <= args.Length)
							{
								patientID = Convert.ToInt32(args[c + 1]);
							}
							else
							{
								patientID = Convert.ToInt32(arg.Substring(3));
							}
							
						}
						catch
						{
							Console.WriteLine("Unable to parse command line");
						}
						// Stops at the first match; any conversion failure is logged and leaves 0.
						break;
					}
				}
				else
				{
					// Only the joined "/CASEID7" form is read; with "/CASEID 7" the substring is
					// empty, the conversion throws, and the catch leaves 0.
					if (String.Compare("/CASEID", 0, arg, 0, 7, true) == 0)
					{
						try
						{
							patientID = Convert.ToInt32(arg.Substring(7));
						}
						catch
						{
							Console.WriteLine("Unable to parse command line");
						}
						break;
					}
				}
			}
			return patientID;
		}
		#endregion

		 
		private void SetActivePlayer(UserControl newplayer)
		{
			// A control that does not implement IPlayerControls is ignored and the previous player
			// stays active.
			if ((newplayer as IPlayerControls) != null)
			{
				player = (IPlayerControls) newplayer;
				player.SetPlayerActive(true);        // let player know it is now active

				// The player receives the form's own labels, buttons, slider and timer, so it
				// updates them directly during playback.
				m_playerstatus = new playerstatus();
				m_playerstatus.currentstatus = playerstatus_label;
				m_playerstatus.duration = duration_label;
				m_playerstatus.position = position_label;
				player.the_playerstatus = m_playerstatus;

				
				// create our struct to help handle clicking items in the playercontrol toolbar
				m_playerbuttons = new playerbuttons();
				m_playerbuttons.playButton = playButton;
				m_playerbuttons.stopButton = stopButton;
				m_playerbuttons.prevButton = prevButton;
				m_playerbuttons.nextButton = nextButton;
				m_playerbuttons.rewindButton = rewindButton;
				m_playerbuttons.ffButton = ffButton;
				player.the_playerbuttons = m_playerbuttons;

				m_playertrackcontrols = new playertrackcontrols();
				m_playertrackcontrols.mediaposition = mediaposition;
				m_playertrackcontrols.timer = timer;
				player.the_playertrackcontrols = m_playertrackcontrols;
			}
		}


		//Launches the Select Patient Form and the other applications:
		//Later versions of Presenter application can use this method to reload another patient.

		public void SelectPatient()
		{

			// Set by the patient selection dialog; nothing below runs unless the user confirmed a
			// patient.
			bool ok = false;
			// Launch gets m_selectedPatient by ref and may replace it. The setter below then sees
			// a non-null field and takes its last branch, which moves the InfoChanged subscription.
			SelectPatientForm.Launch(this, ref m_selectedPatient, ref ok, Password.GetLoggedUserId(), EPelneroModule.Presenter);
			
			if (ok)
			{
				// Runs the setter with the object Launch returned, so the title and presentation
				// control are refreshed through NewPatient or ChangePatient.
				Patient = m_selectedPatient;
				//The following to select the original chart image:
				if (Patient.Progress.TreatmentCases.AllCases.Count > 0)
				{
				 	// The first case in AllCases becomes the presentation control's case; the
				 	// form's CurrentCase is left as it was.
				 	TxCase txc = Patient.Progress.TreatmentCases.AllCases[0];
					presentcontrol1.CasePresentationControl.CurrentCase = txc;
				}
				this.Text = GetTitleString();
			}

		}
				
		/// <summary>
		/// Closes any notation first. With no URL it returns before touching the buttons; otherwise
		/// the play button is hidden, and playback starts only if it is not already running.
		/// </summary>
		private void Play()
		{
			// if there is an open notation closing it...
			if (m_presenterNotation != null)
				CloseNotations();
			if (player.url == "") // no file for audio so just return;
				return;
			// hide the play button:
			playButton.Visible = false;
			if (player.playing == true)    // media is already playing
				return;
			player.Play();                 // else start playing
			player.playing = true;                 // set the flag
			
		}

		private void playButton_Click(object sender, System.EventArgs e)
		{

			Play();
	
		}

		/// <summary>
		/// Shows the play button again and pauses only media that is playing.
		/// </summary>
		private void Pause()
		{
			playButton.Visible = true;
			if (player.playing == true)
			{
				player.Pause();
				player.playing = false; 
			}
        
		}

		/// <summary>
		/// Stops unconditionally and clears the playing flag.
		/// </summary>
		private void Stop()
		{
			playButton.Visible = true; 
            player.Stop();
			player.playing = false;
    
		}
		private void stopButton_Click(object sender, System.EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// Handles event for user draging the slider..
		/// </summary>
		private void mediaposition_Scroll(object sender, System.EventArgs e)
		{
			// The player returns the slider value it accepts, and setting it raises ValueChanged,
			// which runs mediapositionChanged.
			mediaposition.Value = player.JumpToPosition(mediaposition.Value);
		}	 
		
		//timer event. used to update the slider and labels during media playback
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Each tick the player maps the current slider value to a new one as playback
			// advances.
			mediaposition.Value = player.TimerTick(mediaposition.Value);
		}

		private void prevButton_Click(object sender, System.EventArgs e)
		{
			// The Previous button stops the media and moves the outline back one group through
			// Rewind; the rewind button itself calls FastReverse.
			if ((player.paused == true) || (player.playing == true))
			{
				player.Stop();
			}
			Rewind(sender);
		}

		private void nextButton_Click(object sender, System.EventArgs e)
		{
			// The Next button stops the media and moves the outline forward one group through
			// FastForward.
			if ((player.paused == true) || 	(player.playing == true))
			{
				player.Stop();
			}
			FastForward(sender);
		}

		/// <summary>
		/// This will enable the FF button if there is a next item, else it will disable it
		/// </summary>
		private void EnableFF()
		{
			// Next is enabled while another group follows the active item; with 5 groups, position
			// 3 enables it and position 4 disables it. With no active item, or one not in ia, the
			// button is left unchanged.
			PlayerItem activeGroupPlayerItem = presentcontrol1.CasePresentationControl.CaseOutlineControl.GetActiveGroupPlayerItem();

			//Find current position:
			if (activeGroupPlayerItem != null && ia.Contains(activeGroupPlayerItem))
			{
				int currentVisiblePosition = activeGroupPlayerItem.VisiblePosition;

				//Case Outline
				int totalCount = presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.Count;
				if (totalCount > 1 && currentVisiblePosition + 1 < totalCount)
				{
					nextButton.Enabled = true;
				}
				else
				{
					nextButton.Enabled = false;
				}
			}


		}

		private void EnableBack()
		{
			

			// Previous is disabled for one group or fewer and enabled from position 1 on; with no
			// active item in ia the button is left unchanged.
			PlayerItem activeGroupPlayerItem = presentcontrol1.CasePresentationControl.CaseOutlineControl.GetActiveGroupPlayerItem();

			//Find current position:
			if (activeGroupPlayerItem != null && ia.Contains(activeGroupPlayerItem))
			{
				int currentVisiblePosition = activeGroupPlayerItem.VisiblePosition;

				//Case Outline
				int totalCount = presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.Count;
				if (totalCount <= 1)
				{
					prevButton.Enabled = false;

				}
				else if (currentVisiblePosition > 0)
				{
					prevButton.Enabled = true;
				}
				else
				{
					prevButton.Enabled = false;

				}
			}
		}

		private void FastForward(object sender)
		{
			// Activates the next explorer bar group and runs the outline's group click handler on
			// it, so the view switches as if the user had clicked. With 5 groups, position 3 moves
			// to group 4, and 4 + 1 equals 5, which disables Next.
			PlayerItem activeGroupPlayerItem = presentcontrol1.CasePresentationControl.CaseOutlineControl.GetActiveGroupPlayerItem();

			//Find current position:
			if (activeGroupPlayerItem != null && ia.Contains(activeGroupPlayerItem))
			{
				int currentVisiblePosition = activeGroupPlayerItem.VisiblePosition;

				//Case Outline
				int totalCount = presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.Count;
				if (currentVisiblePosition + 1 < totalCount)
				{
					if (currentVisiblePosition >= 0)
					{
						prevButton.Enabled = true;
						nextButton.Enabled = true;
					}

					try
					{
						presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup = 
							(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup)
							presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.GetItem(currentVisiblePosition + 1) ;
					}
					catch(Exception exception)
					{
							
						MessageBox.Show("An exception was thrown" + exception.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// The click arguments carry whatever group is active, so if the activation
					// above threw, the handler runs for the group that was active before.
					Infragistics.Win.UltraWinExplorerBar.GroupEventArgs gcargs = new Infragistics.Win.UltraWinExplorerBar.GroupEventArgs(presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup);
					
					presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutLineGroupClick(sender, gcargs);
					
					currentVisiblePosition++;
				}
				if (currentVisiblePosition + 1 == totalCount)
				{
					nextButton.Enabled = false;
					prevButton.Enabled = true;
				}

			}
		}

		private void Rewind(object sender)
		{
			// Moves to the group one position back and runs the outline's click handler on it;
			// from position 1 it reaches group 0, and Previous is then disabled.
			PlayerItem activeGroupPlayerItem = presentcontrol1.CasePresentationControl.CaseOutlineControl.GetActiveGroupPlayerItem();

			//Find current position:
			if (activeGroupPlayerItem != null && ia.Contains(activeGroupPlayerItem))
			{
				int currentVisiblePosition = activeGroupPlayerItem.VisiblePosition;

				//Case Outline
				int totalCount = presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.Count;
				// For any position below the group count plus one, both buttons are enabled before
				// the move.
				if (currentVisiblePosition - 1 < totalCount)
				{
					nextButton.Enabled = true;
					prevButton.Enabled = true;
				}
				if (currentVisiblePosition - 1 >= 0)
				{
					try
					{
						presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup) presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.Groups.GetItem(currentVisiblePosition - 1);
					}
					catch(Exception exception)
					{
						Console.WriteLine("An exception was thrown in rewind :" + exception.Message);
					}
					Infragistics.Win.UltraWinExplorerBar.GroupEventArgs gcargs = new Infragistics.Win.UltraWinExplorerBar.GroupEventArgs(presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutlineExplorerBar.ActiveGroup);
					presentcontrol1.CasePresentationControl.CaseOutlineControl.CaseOutLineGroupClick(sender, gcargs);
					currentVisiblePosition--;
				}
				if (currentVisiblePosition - 1 < 0)
				{
					prevButton.Enabled = false;

				}
			}
		}

		private void rewindButton_Click(object sender, System.EventArgs e)
		{
			// FastReverse also runs on MouseDown; MouseUp returns the player to its paused,
			// playing or stopped state.
			player.FastReverse();
		}

		
		private void snapshot()
		{
		 	// Picks the handle of whatever fills the centre: the three chart views use the chart
		 	// control, and ImageView and SnapShot share SnapShotDisplay. Other views leave the
		 	// handle zero, and nothing is captured.
		 	IntPtr ptr = new IntPtr(0);
			switch ((CurrentWindow)activeWindow)
			{
				
				case CurrentWindow.ArchView:
					ptr = ((UserControl)m_chartingControl).Handle;
					break;   
			
				case CurrentWindow.ChartView:
					ptr = ((UserControl)m_chartingControl).Handle;
					break;

				case CurrentWindow.ThreeDChart :
					ptr = ((UserControl)m_chartingControl).Handle;
					break;
				case CurrentWindow.CaseDetails :
					ptr = (axWebBrowser1).Handle;
					break;                          
		
				case CurrentWindow.MediaView:

					ptr = MPplayercontrol1.Handle;
					break;
				case CurrentWindow.ImageView:

					ptr = SnapShotDisplay.Handle;

					break;
				case CurrentWindow.SnapShot:

					ptr = SnapShotDisplay.Handle;
			
					break;
			}
			if (ptr != System.IntPtr.Zero)
			{
				SnapshotsPanel.Capture(ptr);
			}
		}		

		private void DisplayNotationsOnly()
		{
			// Acts only when the chart shows the XRay view, and replaces any open notation with
			// one whose fourth argument is false, unlike the toolbar version, which passes true.
			if (m_chartingControl.ChartView != EChartViewFlavor.XRay)
				return;
			
			if (m_presenterNotation != null)
			{
				m_presenterNotation.UnloadStrokes();
				m_presenterNotation.CloseToolbar(false);
				m_presenterNotation = null;
			}
			m_presenterNotation = new Notation(this, (Control) m_chartingControl, 0.65f, m_selectedPatient.PatientId, false, true);
		}

		private void DisplayNotationsToolbar()
		{
			IntPtr ptr = new IntPtr(0);
			// Stays -1 when no patient is selected; otherwise it is the selected patient's id.
			int patientID = -1;

			if (m_selectedPatient != null)
				patientID = m_selectedPatient.PatientId; 
			
			// Builds the overlay on the control that fills the centre for the recorded view; in
			// MediaView a playing clip is paused first.
			switch ((CurrentWindow)activeWindow)
			{
				
				case CurrentWindow.ArchView:
				case CurrentWindow.ChartView:
				case CurrentWindow.ThreeDChart :
					
					ptr = ((UserControl)m_chartingControl).Handle;
					m_presenterNotation = new Notation(this, m_chartingControl as UserControl, 0.65f, patientID, true, true);
					break;
                          
				case CurrentWindow.CaseDetails :
					
					m_presenterNotation = new Notation(this, axWebBrowser1, 0.65f, patientID, true, true);

					break;                          

				case CurrentWindow.ImageView:
					
					m_presenterNotation = new Notation(this, SnapShotDisplay, 0.65f, patientID, true, true);

					break;
					
				case CurrentWindow.SnapShot:

					m_presenterNotation = new Notation(this, SnapShotDisplay, 0.65f, patientID, true, true);
				
					break;
				
				case CurrentWindow.MediaView:

					if (player.playing)
					{
						player.paused = true;
						playButton.Text = "P L A Y";    // toggle text on playbutton
						player.Pause();
					}
					ptr = MPplayercontrol1.Handle;
					m_presenterNotation = new Notation(this, MPplayercontrol1, 0.65f, patientID, true, true);
			

					break;
				
			}
			m_presenterNotation.Show();
		}		

		private void CloseNotations()
		{
			// Does nothing when no overlay is open; every view switch calls it first, so an
			// overlay never stays on after its view is replaced.
			if (m_presenterNotation != null)
			{
				m_presenterNotation.UnloadStrokes();
				m_presenterNotation.CloseToolbar(false);
				m_presenterNotation = null;
			}
		}

		private void OpenNotations()
		{
			// Toggles the overlay: an open one is closed, otherwise a new one is built and shown.
			if (m_presenterNotation != null)
			{
				CloseNotations();
			}
			else
			{
					DisplayNotationsToolbar();
			}
		}

		private void annotate()
		{
			// Pauses a playing clip before the overlay opens.
			if (player.playing)
				Pause();

			OpenNotations();
		}

		private void snapshotButton_Click(object sender, System.EventArgs e)
		{
			snapshot();
		}

		private void annotateButton_Click(object sender, System.EventArgs e)
		{
			annotate();
		}

		private void volumeButton_Click(object sender, System.EventArgs e)
		{
			// Swaps between the two appearances added in InitializeComponent, index 0 for unmuted
			// and index 1 for muted, and flips the player's mute flag.
			if (player.mute == true)
			{
				volumeButton.Appearance = volumeButton.Appearances[0];
				player.mute = false;
			}
			else
			{
				volumeButton.Appearance = volumeButton.Appearances[1];
				player.mute = true;
			}
		}

		private void patientedu1_ItemClickedEvent(patientedu instance, pe_args info)
		{
			// A single click loads the topic but stops it at once, so it waits for Play; a double
			// click goes through PatientEducationClick, which starts playback.
			CloseNotations();
			
			// enable the media buttons
			EnableMediaButtons(true);
			// set the current Charting Engine to null because it's not visible anymore.
			SetChartingEngine(EEngineFlavor.Null); 
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.MediaView;
			MPplayercontrol1.Show();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();
			// on the instance event make sure player is still there

			if (instance != null)
			{
				//problem  if user clicks another video before current clip is finished...player error
				//now just stop current clip and then display new clip selected.
				if (player.playing == true)
					player.Stop();
			
				// The URL is loaded and then stopped, leaving the clip ready without playing.
				player.URL(info.URL);
				playButton.Focus();
				player.Stop();
			}

		}

		private void patientChart_ItemClickedEvent(CaseOutlineControl instance, pe_args info)
		{
			// The linear 2D chart allows annotation; the arch and mouth handlers below disable it.
			CloseNotations();
			annotateButton.Enabled = true;
			snapshotButton.Enabled = true;
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.ChartView;

			MPplayercontrol1.Hide();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();

			// SetChartingEngine docks the chosen chart control to fill the form and hides the
			// previous one.
			SetChartingEngine(EEngineFlavor.Linear);

			EnableMediaButtons(false);
			SnapshotsPanel.Select();
		}

		private void patientChartArchView_ItemClickedEvent(CaseOutlineControl instance, pe_args info)
		{
			CloseNotations();
			annotateButton.Enabled = false;
			snapshotButton.Enabled = true;
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.ArchView;
			MPplayercontrol1.Hide();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();
			
			SetChartingEngine(EEngineFlavor.Arch);

			EnableMediaButtons(false);

			SnapshotsPanel.Select();
		}

		private void pictureChartMouthViewClickedEvent(CaseOutlineControl instance, pe_args info)
		{
			CloseNotations();
			annotateButton.Enabled = false;
			snapshotButton.Enabled = true;
			activeWindow = (int) CurrentWindow.ThreeDChart;
			MPplayercontrol1.Hide();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();
			
			SetChartingEngine(EEngineFlavor.Model);

			EnableMediaButtons(false);

			SnapshotsPanel.Select();
		}

		private void SelectPatientClickedEvent(CasePresentationControl instance, pe_args info)
		{
			CloseNotations();
			SelectPatient();
		}

		private void CaseDetailsClickedEvent(CaseOutlineControl instance, TxCase currentCase)
		{
			// Shows the case detail HTML; with a null case the previous HTML stays, and the title
			// is rebuilt afterwards.
			CloseNotations();
			EnableMediaButtons(false);
			SetChartingEngine(EEngineFlavor.Null); 
			annotateButton.Enabled = true;
			snapshotButton.Enabled = true;
			activeWindow = (int) CurrentWindow.CaseDetails;
			SnapShotDisplay.Hide();
			axWebBrowser1.Show();
			if (currentCase != null)
				axWebBrowser1.CreateCaseDetailHTML(currentCase,true, "");  
			this.Text = GetTitleString();
			SnapshotsPanel.Select();
		}

		private void CasePresenterPatEducation_ClickEvent(CaseOutlineControl instance, pe_args info)
		{
			// Forwards to PatientEducationClick only when the event came from an outline instance.
			if (instance != null)
			{
				PatientEducationClick(info);
				
			}
		}

		private void CasePresenterSnapShot_ClickEvent(CaseOutlineControl instance, pe_args info)
		{
			// Shows a snapshot file the same way PatientEducationClick shows a .jpg topic; the
			// snapshot button keeps its previous state here.
			CloseNotations();
			annotateButton.Enabled = true;
			// disable the media buttons
			EnableMediaButtons(false);
			// set the current Charting Engine to null because it's not visible anymore.
			SetChartingEngine(EEngineFlavor.Null); 
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.SnapShot;  
			MPplayercontrol1.Hide();
			axWebBrowser1.Hide();

			SnapShotPicture.Picture = null;

			SnapShotDisplay.Parent = this;
			SnapShotDisplay.Show();
			SnapShotDisplay.Dock = DockStyle.Fill;
			SnapShotPicture.Picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(info.URL)));

			SnapshotsPanel.Select();
		}

		private void CasePresenterImage_ClickEvent(CaseOutlineControl instance, pe_args info)
		{
			CloseNotations();
			// Same picture loading as the snapshot handler, but also enables the snapshot button
			// and records ImageView.
			annotateButton.Enabled = true;
			snapshotButton.Enabled = true;
			// disable the media buttons
			EnableMediaButtons(false);
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.ImageView;  
			MPplayercontrol1.Hide();

			// set the current Charting Engine to null because it's not visible anymore.
			SetChartingEngine(EEngineFlavor.Null); 
			
			axWebBrowser1.Hide();

			SnapShotPicture.Picture = null;

			SnapShotDisplay.Parent = this;
			SnapShotDisplay.Show();
			SnapShotDisplay.Dock = DockStyle.Fill;
			SnapShotPicture.Picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(info.URL)));

			SnapshotsPanel.Select();
		}

		private void CasePresenterMovie_ClickEvent(CaseOutlineControl instance, pe_args info)
		{
			// Unlike a single click in patient education, an outline movie starts playing at once;
			// the chart engine is not reset here.
			CloseNotations();
			
			// enable the media buttons
			EnableMediaButtons(true);
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.MediaView;  
			MPplayercontrol1.Show();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();
			// on the instance event make sure player is still there

			if (instance != null)
			{
				//problem  if user clicks another video before current clip is finished...player error
				//now just stop current clip and then display new clip selected.
				if (player.playing == true)
					player.Stop();
			
				player.URL(info.URL);
				playButton.Focus();
				player.Play();

			}
		}
		private void patientedu1_ItemDoubleClickedEvent(patientedu instance, pe_args info)
		{
			if (instance != null)
			{
				PatientEducationClick(info);
			}
		}

		private void PatientEducationClick(pe_args info)
		{
			// Stops any playing clip. A ".JPG" extension, checked case-insensitively, is shown as
			// a still picture and returns early; ".MP3", ".WAV" and ".WMA" disable annotation and
			// snapshots; every other extension, such as ".jpeg", goes to the player and plays.
			CloseNotations();
			MPplayercontrol1.Show();
			axWebBrowser1.Hide();
			SnapShotDisplay.Hide();
			// remember which window we're doing...
			activeWindow = (int) CurrentWindow.MediaView; 

			if (player.playing == true)
				player.Stop();

			if (info.URL.Length > 0)
			{
				string extension = System.IO.Path.GetExtension(info.URL);
				if (extension.ToUpper().CompareTo(".JPG") == 0)
				{
					EnableMediaButtons(false);
					MPplayercontrol1.Hide();
					SnapShotPicture.Picture = null;
			
					SnapShotDisplay.Parent = this;
					SnapShotDisplay.Show();
					SnapShotDisplay.Dock = DockStyle.Fill;
					// The file is read whole, so it is not held open. Setting
					// Picture to null first leaves the view blank if loading throws.
					SnapShotPicture.Picture = Image.FromStream(new MemoryStream(File.ReadAllBytes(info.URL)));

					// remember which window we're doing...
					activeWindow = (int) CurrentWindow.SnapShot;  

					SnapshotsPanel.Select();
					annotateButton.Enabled = true;
					snapshotButton.Enabled = true;
					return;
				}
				else 
				{
					if (extension.ToUpper().CompareTo(".MP3") ==0 ||
						extension.ToUpper().CompareTo(".WAV") ==0 ||
						extension.ToUpper().CompareTo(".WMA") ==0)
					{
						annotateButton.Enabled = false;
						snapshotButton.Enabled = false;
					}
				}
		
				player.URL(info.URL);
				playButton.Focus();
				player.Play();

				EnableMediaButtons(true);
			}
			else // no URL associated with topic...must have been created internally
			{
				// A topic with no URL clears the player and tells the user that no content is
				// attached.
				player.URL("");
				MessageBox.Show(this,  "No multimedia presentation content has been associated with this topic.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void  MPplayercontrol1_ControlClickedEvent(MPplayercontrol instance,mp_args info)
		{	
			
			// Any click inside the player shows the player and enables the media buttons.
			EnableMediaButtons(true);
			
			MPplayercontrol1.Show();
			axWebBrowser1.Hide();

			// by looking at instance, we know that a  control within the MPplayer has been clicked
			// the mousebutton parameter tells us which button was clicked...1==left, 2=middle, 4=right
			if (instance != null && info.mouseButton==1 && info.shiftState==0)
			{
				// show context menu
				Point point = new Point(info.clickX,info.clickY);
				// The menu opens for mouseButton 1 with shiftState 0, at the click coordinates
				// relative to the clicked control.
				mediaContext.Show(instance, point);
			}
		}
		
		private void patientEducationTopicDeleted(pe_args info)
		{
			//check if topic is playing in the mediaplayer...if so should be stopped:
			if (player.playing == true && player.url == info.URL)
			{
				player.Stop();
				EnableMediaButtons(false);
			}


		}

		/// <summary>
		/// Handles enabling and disabling media-player buttons
		/// </summary>
		private void EnableMediaButtons(bool enable)
		{
			// Enables the five transport buttons and shows the labels, slider and volume controls,
			// or the reverse; snapshot and annotate are not touched here.
			if (enable)
			{
				playButton.Enabled = true;
				pauseButton.Enabled = true;
				rewindButton.Enabled = true;
				stopButton.Enabled = true;
				ffButton.Enabled = true;
				position_label.Visible = true;
				label2.Visible = true;
				duration_label.Visible = true;
				playerstatus_label.Visible = true;
				mediaposition.Visible = true;
				pictureBox1.Visible = true;
				pictureBox2.Visible = true;
				volumeButton.Visible = true;
				volumeBar.Visible = true;


			}
			else
			{
				playButton.Enabled = false;
				pauseButton.Enabled = false;
				rewindButton.Enabled = false;
				stopButton.Enabled = false;
				ffButton.Enabled = false;
				position_label.Visible = false;
				label2.Visible = false;
				duration_label.Visible = false;
				playerstatus_label.Visible = false;
				mediaposition.Visible = false;
				pictureBox1.Visible = false;
				pictureBox2.Visible = false;
				volumeButton.Visible = false;
				volumeBar.Visible = false;
			}
			// Prev and Next are recalculated after each change; they keep their state when no
			// outline item is active.
			EnableBack();
			EnableFF();

		}

		private void mediaContext_Popup(object sender, System.EventArgs e)
		{
			
		
		}

		private void mediaSnapshot_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaAnnotate_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaCopyClipbrd_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaExport_Click(object sender, System.EventArgs e)
		{
			saveFileDialog.ShowDialog();
		}

		private void mediaPrint_Click(object sender, System.EventArgs e)
		{
			printDialog.ShowDialog();
		}

		private void mediaviewPlayerCtrl_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaviewPatEd_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaviewPresent_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaviewImages_Click(object sender, System.EventArgs e)
		{
		
		}

		private void mediaPlayerSettings_Click(object sender, System.EventArgs e)
		{
	
		}



		/// <summary>
		/// Configures a new chartingControl.  Creates the new control, and
		/// disconnects the image for the old control.
		/// </summary>
		private bool SetChartingEngine(EEngineFlavor eengine)
		{
			// Returns true at once when the requested mode is already set. Otherwise it
			// disconnects the image service from the old chart, picks or creates the new control,
			// carries over the selected teeth, applies the patient's mouth filter, swaps the
			// visible control and reconnects the image service.
			bool success = true;

			// The caller's cursor is restored at the end, since the catch below does not rethrow.
			Cursor cursor = Cursor.Current;

			Cursor.Current = Cursors.WaitCursor;
			short[] selectedPositions = null;
			try
			{
				Console.Write("Begin SetCharting Engine");
				if (m_chartingEngineMode != eengine)
				{
					IChartEngine oldControl = m_chartingControl;

					if (m_chartingControl != null)
						DisconnectImage();				

					switch (eengine)
					{
						case EEngineFlavor.Linear:
						{
							Console.Write("Begin SetCharting EngineFlavor Linear");
							// Created once, sized to the form at that moment; docking later makes
							// it fill the form.
							if (m_teeth2dControl == null)
							{
								m_teeth2dControl = new Rallato2DTeethControl();
                                m_teeth2dControl.Height = this.Height;
								m_teeth2dControl.Width = this.Width;
							
							}
							m_chartingControl = m_teeth2dControl;
							
							// The selected tooth positions are read from the old control here and
							// applied to the new one after the switch.
							if (oldControl != null)
								selectedPositions = oldControl.SelectedToothPositions;

							// Tooth selection is allowed only for a valid patient.
							if (m_selectedPatient != null && m_selectedPatient.IsValidPatient)
								m_chartingControl.SelectionEnabled = true;
							else
								m_chartingControl.SelectionEnabled = false;
							Console.Write("End SetCharting EngineFlavor Linear");
							break;
						}
						case EEngineFlavor.Arch:
						{
							Console.Write("Begin SetCharting EngineFlavor Arch");
							if (m_teeth3dControl == null)
							{
								try
								{
                                    // The 3D control keeps the flavor it was created with until
                                    // EngineMode is set below; a failure shows a message and falls
                                    // back to the 2D control with the Linear mode.
                                    m_teeth3dControl = new Teeth3DControl(this, EEngineFlavor.Arch); 
								}
								catch(Exception e)
								{
									MessageBox.Show("Unable to switch to 3D mode", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
									m_teeth3dControl = null;
									Console.WriteLine("Error creating 3D engine: ", e.Message);
								}
							}
							
							if (m_teeth3dControl != null)
								m_chartingControl = m_teeth3dControl;
							else
							{
								m_chartingControl = m_teeth2dControl;
								eengine = EEngineFlavor.Linear;
							}

							if (oldControl != null)
								selectedPositions = oldControl.SelectedToothPositions;

							if ( m_selectedPatient != null && m_selectedPatient.IsValidPatient)
								m_chartingControl.SelectionEnabled = true;
							else
								m_chartingControl.SelectionEnabled = false;
							Console.Write("End SetCharting EngineFlavor Arch");	
							break;
						}
						// The Model case does not read the old selection, so selectedPositions
						// stays null and the selection is cleared below.
						case EEngineFlavor.Model:
						{
							Console.Write("Begin SetCharting EngineFlavor Model");
							if (m_teeth3dControl == null)
							{
								try
								{
                                    m_teeth3dControl = new Teeth3DControl(this, EEngineFlavor.Model);
								}
								catch(Exception e)
								{
									MessageBox.Show("Unable to switch to 3D mode", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
									m_teeth3dControl = null;
									Console.WriteLine("Error creating 3D engine: ", e.Message);
								}
							}
							
							if (m_teeth3dControl != null)
							{
								m_chartingControl = m_teeth3dControl;
								m_chartingControl.SelectionEnabled = false;	// never let user select on 3d
							}
							else
							{
								m_chartingControl = m_teeth2dControl;
								eengine = EEngineFlavor.Linear;
							}

							break;
						}
					}

					// A Null request has no case in the switch, so the current control stays
					// assigned and is given the Null mode; with no control yet, this call throws
					// and the method returns false.
					m_chartingEngineMode = eengine;
					m_chartingControl.EngineMode = m_chartingEngineMode;

					// Without a valid patient the chart is shown without the patient's Mouth, as its
					// selection is disabled above. Any exception in this block is caught and makes
					// the method return false.
					if (m_selectedPatient != null && m_selectedPatient.IsValidPatient)
					{
						// The filter is built from the patient's progress items, and its mouth
						// filter becomes what the chart draws.
						PresenterProgressFilter filter = new PresenterProgressFilter(m_selectedPatient.Progress.Items);

						m_chartingControl.Mouth = filter.MouthFilter;
					}
					m_chartingControl.SelectedToothPositions = selectedPositions;

					// Switching between Arch and Model reuses the same 3D control, so nothing is
					// reparented or hidden and only its mode changes.
					if (m_chartingControl != oldControl)
					{
						(m_chartingControl as UserControl).Parent = this;
						(m_chartingControl as UserControl).Dock = DockStyle.Fill;
						(m_chartingControl as UserControl).Show();
						if (oldControl != null)
						{	
							// The old control's mouth is cleared before it is hidden.
							oldControl.Mouth = null;
							(oldControl as UserControl).Hide();
						}
					}

					// The image service gets the new chart control.
					ConnectImage();
					Console.Write("End SetCharting EngineFlavor Model");
				}
			}
			catch(Exception e)
			{
				// Fields assigned before the exception keep their new values, and the method
				// returns false.
				Console.Write("Error switching engines", e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
				success = false;

			}
			
			Cursor.Current = cursor;
			Console.Write("End SetCharting Engine");
			return success;
		}

		#region Initialization and termination
		/// <summary> 
		///     Subscriptions
		/// </summary> 
		private void PresenterMainForm_Load(object sender, System.EventArgs e)
		{
			// register the mainform handle with the mmf so we can send messages
			MMFactory mmFactory = MMFactory.Instance;	
			// The form handle is stored under the "3dcharthandle" key in the shared memory map.
			mmFactory.AddObject("3dcharthandle", this.Handle);	
			// Starts the Flash movie, whose control sits inside the hidden FlashPlayerControls
			// panel.
			axShockwaveFlash1.Play();
		}
		#endregion Initialization and termination

		#region Main application

		
		/// <summary>
		/// Saves the layout first, so it is kept whether or not the user prints. Then it decides,
		/// from a setup XML file, whether to offer a report for an unprinted case.
		/// </summary>
		private void CheckForPrintPrompt_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Save the dock manager setup so the next time the use brings up the patient presentation
			// it is in the same place as last time.
			Customization.Save(Password.GetLoggedUserId(), this);
		
			
			string xmlFilePath = RegFuncs.GetDatabasePath() + "pated\\caseOutlineSetup.xml";
				// If xml document exists and the user selected the print case on change or selecting a different patient prompt the user to print
				XmlDocument xDoc = new XmlDocument();
				// With no resolver the document loads without resolving any external resource it
				// references.
				xDoc.XmlResolver = null;
				bool xmlFileExists = false;
			try
			{
				xDoc.Load(xmlFilePath);
				xmlFileExists = true;
			}
			catch(Exception)
			{
				// An absent or unreadable file counts as "true", so the user is asked.
				xmlFileExists = false;
			}
			try
			{
				string promptUserToPrint = "false";
				if (xmlFileExists)
				{
				
					XmlNodeList results = xDoc.GetElementsByTagName("PromptUserToPrint");
					if (results != null)
					{
						// With no PromptUserToPrint element this node is null, reading InnerText
						// throws, and the outer catch skips the prompt; only the exact text "true"
						// prompts.
						XmlNode node = results[0];
						promptUserToPrint = node.InnerText;
					}
				}
				else
				{
					promptUserToPrint = "true";
				}
				//check if the user is sure they want to exit!
				if (promptUserToPrint == "true" && presentcontrol1.CasePresentationControl.CaseOutlineControl.CurrentCase.CaseId > 0 && presentcontrol1.CasePresentationControl.CaseOutlineControl.PrintedCaseId != presentcontrol1.CasePresentationControl.CaseOutlineControl.CurrentCase.CaseId)
				{
					
					// Asks only when the outline's case has an id above 0 that differs from the
					// last printed case id; a null outline case throws and is swallowed.
					if (MessageBox.Show("The selected Case has not yet been printed.  Print selected Case?", "Pelnero Dental Systems", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// The report uses the form's CurrentCase, not the outline's, and prints
						// nothing when it is null.
						if (CurrentCase != null)
						{
							ArrayList snaps = new ArrayList();
							foreach (Snapshot snap in SnapshotList)
							{
								snaps.Add((System.Drawing.Bitmap)snap.Picture);
							}
						
							PlayerItemArray parentItems = presentcontrol1.CasePresentationControl.CaseOutlineControl.PlayerItems;

							ArrayList patientEducationTopics = null;
							// Only topic items that came from patient education go into the
							// report; each is loaded by TopicID, and topics that fail to load are
							// left out.
							if (parentItems != null && parentItems.Count > 0)
							{
								patientEducationTopics = new ArrayList();

								PlayerItem pItem = null;
								for (int i = 0; i < parentItems.Count; i++)
								{
									pItem = (PlayerItem)parentItems[i];
									if ( pItem != null 
										&&  pItem.PlayerItemOrigin == EPlayerItemOrigin.PatEducation 
										&& pItem.PlayerItemType == EPlayerItemType.Topic)
									{
										Rallato.PORep.PatientEd.PETopicRecord record = new Rallato.PORep.PatientEd.PETopicRecord();
										if (record.Load(pItem.TopicID))
										{
											patientEducationTopics.Add(record);
										}
									}
								}
							}
							TreatmentCaseBiz txCaseBiz = new TreatmentCaseBiz(EPelneroModule.TreatmentPlanner);
							txCaseBiz.RunReport(Patient, this.CurrentCase, snaps, patientEducationTopics);
						
						
						}
					}
					else
					{
						// No path sets e.Cancel, so the form closes whether the user prints or
						// not.
						return;
					}

				}

			}
			catch{}
					
				
			
		}
		#endregion 

		#region ICustomizable members

		/// <summary>
		/// Applies the resource settings.
		/// </summary>
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			// Reads back the three entries GetSaveSetting writes, under the same keys; null
			// settings leave the defaults.
			CustomizerCollection resources = (CustomizerCollection) savedSettings;
			if (resources != null)
			{
				resources.ApplyFormPosAndSize(FORMPOSANDSIZE_KEY, this);
				resources.ApplyFormState(FORMSTATE_KEY, this);
				resources.ApplyUltraDockManager("PRES_DOCK", this.ultraDockManager1);
			}
		}

		/// <summary>
		/// Returns whether to save or not. Always save for now.
		/// </summary>
		public bool SkipSave(CustomizationInfo CustInfo)
		{
			// Returning false makes the customizer save on every close.
			return false;
		}

		/// <summary>
		/// Saves the resource settings.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			// Saves the form position and size, the window state and the dock layout under the
			// keys ApplyResourceSetting reads.
			CustomizerCollection resources = new CustomizerCollection();

			resources.AddFormPosAndSize(FORMPOSANDSIZE_KEY, this);
			resources.AddFormState(FORMSTATE_KEY, this);
			resources.AddUltraDockManager("PRES_DOCK", this.ultraDockManager1);

			return resources;
		}

		#endregion

		private void axShockwaveFlash1_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Name of the toolbar to pick up and use.
		/// </summary>
		public string LookupKey
		{
			get { return "PRESENTER"; }
		}


		private void duration_label_TextChanged(object sender, System.EventArgs e)
		{
			// With spaces removed, "12 : 05" becomes "12:05": the last two characters give the
			// seconds "05" and everything before the colon gives the minutes "12". Text of three
			// characters or fewer leaves the minutes at "0".
			string sSec, sMin;
			string sDur = duration_label.Text.Replace(" ", "");;

			if (sDur.Length > 2)
			{
				sSec = sDur.Substring(sDur.Length-2, 2);
			}
			else if (sDur.Length > 0)
			{
				sSec = sDur;
			}
			else 
			{
				sSec = "0";
				
			}
			
			if (sDur.Length > 3)
			{
				sMin = sDur.Substring(0, sDur.Length-3);
			}
			else
			{
				sMin = "0";
			}


			// int.Parse throws if either part is not numeric.
			int test;
			int test2;
			 test = int.Parse(sMin);
			 test2 = int.Parse(sSec);

            
		}

		private void EnablePlayBtn(object sender, System.EventArgs e)
		{
			// Play button visibility follows its enabled state, so EnableMediaButtons also shows
			// or hides it.
			if (playButton.Enabled == true)
				playButton.Visible = true;
			else
				playButton.Visible = false;
		}

		private void mediapositionChanged(object sender, System.EventArgs e)
		{
			string sSec, sMin;
			string sDur = duration_label.Text.Replace(" ", "");;

			if (sDur.Length > 2)
			{
				sSec = sDur.Substring(sDur.Length-2, 2);
			}
			else if (sDur.Length > 0)
			{
				sSec = sDur;
			}
			else 
			{
				sSec = "0";
				
			}
			
			if (sDur.Length > 3)
			{
				sMin = sDur.Substring(0, sDur.Length-3);
			}
			else
			{
				sMin = "0";
			}

			// Converts the slider percentage into milliseconds: "02:30" is 150 seconds, so a
			// slider value of 40 gives 40 * 150 * 1000 / 100 = 60000. At a slider value of 100 the
			// product stays in int range up to 21474 seconds.
			int current = mediaposition.Value * (int.Parse(sMin) * 60 + int.Parse(sSec)) * 1000/100;
		}


		private void mainform_Move(object sender, System.EventArgs e)
		{
			// Passing true invalidates the child controls as well as the form.
			this.Invalidate(true);
		}

		private void pauseButton_Click(object sender, System.EventArgs e)
		{
			Pause();
		}

		private void ffButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Fast-forwards while the button is held down; MouseUp returns the player to its
			// paused, playing or stopped state from its flags.
			player.FastForward();
		}

		private void ffButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The player's flags decide the state after the button is released: paused resumes
			// Pause, playing resumes Play, and otherwise the player stops.
			if (player.paused == true)
			{
				player.Pause();
			}
			else if (player.playing == true)
			{
				player.Play();
			}
			else
			{
				player.Stop();
			}
		}

		private void rewindButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (player.paused == true)
			{
				player.Pause();
			}
			else if (player.playing == true)
			{
				player.Play();
			}
			else
			{
				player.Stop();
			}
		}

		private void rewindButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			player.FastReverse();
		}

		private void volumeBar_Scroll(object sender, System.EventArgs e)
		{
			// The bar's 0 to 100 value becomes the player volume directly.
			player.volume = volumeBar.Value;
		}

		private void ffButton_Click(object sender, System.EventArgs e)
		{
		
		}

		public string GetTitleString()
		{

			// Starts with the fixed product prefix; with no outline patient only a space follows,
			// and with no current case the description part is left out.
			string titleString = "Pelnero Presenter ";
			// Produces "Pelnero Presenter <Name_LFMP> [<ChartNumber>] -<case description>"; the
			// patient and case parts are left out when there is no patient or current case.
			titleString += presentcontrol1.CasePresentationControl.CaseOutlineControl.Patient != null ? presentcontrol1.CasePresentationControl.CaseOutlineControl.Patient.Name_LFMP + " " : " ";
			if (presentcontrol1.CasePresentationControl.CaseOutlineControl.Patient != null)
				titleString += "[" + presentcontrol1.CasePresentationControl.CaseOutlineControl.Patient.ChartNumber + "] ";
			if (presentcontrol1.CasePresentationControl.CaseOutlineControl.CurrentCase != null)
			{
				titleString += "-" + presentcontrol1.CasePresentationControl.CaseOutlineControl.CurrentCase.Description;
			}	
			return titleString;
		}
	}	// end of PresenterMainForm class
}   // end of namespace
