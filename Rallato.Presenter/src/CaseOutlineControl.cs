/*
 * Shows a treatment case's presentation outline as groups in an Infragistics explorer bar, one
 * group per PlayerItem in a shared PlayerItemArray. Toolbar clicks and the outline setup file
 * append items to the array, and the handler on the array's change event adds or removes groups
 * for the items it reports. Clicking a group makes its item active, then raises one of the public
 * events or opens a dialog, depending on the item type. Launching or burning writes show.xml and
 * stages media into a per-patient (and per-case) folder under a temporary working folder, then
 * starts show.exe there or records that folder to disc. Folder paths are built lazily and cached
 * in fields that patient and case changes reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;
using Img.Image;
using static Img.Image.RallatoImage;
using Rallato.Chart.Engine2D;
using Rallato.Controls;
using Rallato.Controls.TxPresenter.Helper_Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Guestimate;
using Rallato.Persist;
using Rallato.RptArchitect.TxPlanner;
using Rallato.PORep;
using Rallato.PORep.PatientEd;
using Rallato.PORep.Practice;
using Rallato.PORep.Misc;
using Rallato.PORep.FamilyFile;
using XPBurn;
using Rallato.Shared;
using Rallato.Shared.Nondb;

namespace Rallato.Presenter
{
	#region delegates
	// public delegate void PictureChartViewClicked(object sender, pe_args e);  // one declaration each: CaseOutlineControl.Delegates.cs / patientedu.Delegates.cs, with the signatures the handlers take
	// public delegate void PictureChartArchViewClicked(object sender, pe_args e);
	// public delegate void PictureChartMouthViewClicked(object sender, pe_args e);
	// public delegate void CaseDetailsClicked(object sender, TxCase txcase);
	// public delegate void CasePresenterPatEducationClicked(object sender, pe_args e);
    // public delegate void CasePresenterSnapShotClicked(object sender, pe_args e);
    // public delegate void CasePresenterImageClicked(object sender, pe_args e);
    // public delegate void CasePresenterMovieClicked(object sender, pe_args e);
    // public delegate void RemoveItem(pe_args e);
	#endregion

	public class CaseOutlineControl : System.Windows.Forms.UserControl
	{		
		#region Member variables
		/// <summary>
		/// Designer container that owns the toolbars manager; Dispose disposes it together with the
		/// control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds every toolbar tool. Other methods find tools by key string, so those strings must
		/// match the keys given in InitializeComponent or the lookups fail at run time.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private System.Windows.Forms.Panel CaseOutlineControl_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CaseOutlineControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CaseOutlineControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CaseOutlineControl_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CaseOutlineControl_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Each group carries its PlayerItem in Tag and uses the item's trimmed Description as Key.
		/// AddPlayerItem and RemoveItemsFromExplorerBar find groups again through that key.
		/// </summary>
		public Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar CaseOutlineExplorerBar;

		/// <summary>
		/// Case being presented. When its CaseId is above zero, the names of the show and pated
		/// temp folders include it.
		/// </summary>
		private TxCase m_case = null;
		/// <summary>
		/// Starts as an empty Patient rather than null. The first assignment through the Patient
		/// property therefore takes the branch that moves the event subscription and resets the
		/// cached folders.
		/// </summary>
		private Patient m_selectedPatient = new Patient();
		/// <summary>
		/// Images for the group headers, loaded from resources in the constructor and indexed by
		/// PlayerItem.ImageIndex.
		/// </summary>
		private RallatoImageList m_Images = new RallatoImageList();
		/// <summary>
		/// List that the bar mirrors. Assign it through PlayerItems, which also manages the
		/// change-event subscription.
		/// </summary>
		private PlayerItemArray m_PlayerItemArray = null;
		/// <summary>
		/// Cached root temp folder; null until WorkingFolder first runs.
		/// </summary>
		private string m_WorkingFolder = null;
		private string m_PatEdFolder = null;
		private string m_FlashFolder = null;
		/// <summary>
		/// Lazily built folder caches. Null means the next getter call rebuilds the path from the
		/// current patient and case and creates the folder.
		/// </summary>
		private string m_PatEdTempFolder = null;
        private string m_PatEdTempFolderBin = null;
		private string m_PatEdTempPatEdFolder = null;
        private string m_PatEdTempCDFolder = null;
		/// <summary>
		/// Backing flag for DisplayPatEdTopics.
		/// </summary>
		private bool m_displayPatEdTopics = false;
        /// <summary>
        /// Set true just around LaunchBurnCD's call to itself after the user agreed to insert a
        /// disc, so that retry skips the second confirmation prompt.
        /// </summary>
        private bool messageShown = false;
		private string m_PatEdTempPatEdSnapshotFolder = null;
		/// <summary>
		/// Item of the group last clicked. GroupDoubleClick reads it to decide what to show.
		/// </summary>
		private PlayerItem m_activePlayerItem = null;
		/// <summary>
		/// Id of the last case whose report was printed or previewed from the toolbar; 0 until
		/// then.
		/// </summary>
		private int printedCaseId = 0;
		#endregion

		#region Events
		/// <summary>
		/// The chart click helpers raise this and the next two events with empty pe_args when a
		/// group of the matching chart type is clicked.
		/// </summary>
		public event PictureChartViewClicked pictureChartViewClickedEvent;
		public event PictureChartArchViewClicked pictureChartArchViewClickedEvent;
		public event PictureChartMouthViewClicked pictureChartMouthViewClickedEvent;
		/// <summary>
		/// Receives the current case when a Case Detail group is clicked.
		/// </summary>
		public event CaseDetailsClicked CaseDetailsClickedEvent;
		/// <summary>
		/// Raised for topic groups, with the media path in URL and the topic title in Name.
		/// </summary>
		public event CasePresenterPatEducationClicked PatEducationClickedEvent;
        /// <summary>
        /// Snapshot, image and movie groups pass the item's FilePath and Description in the
        /// arguments.
        /// </summary>
        public event CasePresenterSnapShotClicked PatSnapShotClickedEvent;
        public event CasePresenterImageClicked PatImageClickedEvent;
        public event CasePresenterMovieClicked PatMovieClickedEvent;
        /// <summary>
        /// Raised before a topic item is deleted, with URL set to that topic's media path in the
        /// patient education folder.
        /// </summary>
        public event RemoveItem removeItemEvent;
		#endregion

		#region Properties
		/// <summary>
		/// The Print Case tool sets this after the report returns Printed or Previewed.
		/// </summary>
		public int PrintedCaseId 
		{
			get {return printedCaseId;}
			set {printedCaseId = value;}
		}
		private PlayerItem ActivePlayerItem
		{
			get {return m_activePlayerItem;}
			set {m_activePlayerItem = value;}
		}

		/// <summary>
		/// ReadFromXMLFile sets this to true before it adds the procedure topics.
		/// </summary>
		public bool DisplayPatEdTopics
		{
			get {return m_displayPatEdTopics;}
			set {m_displayPatEdTopics = true;}
		}

		/// <summary>
		/// Returns true when the folder already exists or was created. On an access or IO failure
		/// it shows the error and returns false, and callers then skip the work that needed the
		/// folder.
		/// </summary>
		public bool MakeFolder(string folder)
		{
			if (!Directory.Exists(folder))
			{
				try
				{
					Directory.CreateDirectory(folder);
				}
				catch (UnauthorizedAccessException)
				{
					string str = "Not authorized to create the directory " +	folder + ".";
					MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (System.IO.IOException e)
				{
					MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			return true;
		}

		private string WorkingFolder
		{
			get
			{
				// The path is stored before the folder is created. If creation fails, the first
				// call returns an empty string, but later calls return the cached path without
				// trying again.
				if (m_WorkingFolder==null)
				{
					// Every per-patient show, CD and pated temp folder is built under this path,
					// and the constructor deletes it with all its contents.
					m_WorkingFolder = RegFuncs.GetPelneroExePath() +  "Show\\Temp\\PATED\\";
					if (!Directory.Exists(m_WorkingFolder))
					{
						try
						{
							Directory.CreateDirectory(m_WorkingFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_WorkingFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							// Any other failure is only logged, and the path is still returned.
							Console.WriteLine("Error in Flash Presenter folder");
						}
					}
				}
				return m_WorkingFolder;
			}
		}

		private string FlashPresenterFolder
		{
			get
			{
				if (m_FlashFolder==null)
				{
					// Source of the show program files (autorun.inf, show.exe, show.bin,
					// bin\flashplayer) and of the default welcome.bin and insurance.bin that are
					// copied out.
					m_FlashFolder = RegFuncs.GetPelneroExePath() +  "Show\\";
					if (!Directory.Exists(m_FlashFolder))
					{
						try
						{
							Directory.CreateDirectory(m_FlashFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_FlashFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Error in Flash Presenter folder");
						}
					}
				}
				return m_FlashFolder;
			}
		}

		private string PatientEducationFolder
		{
			get
			{					
				if (m_PatEdFolder==null)
				{
					// Lives under the database path rather than the program path. It holds
					// caseOutlineSetup.xml, Welcome.xml, welcome.bin, insurance.bin and the topic
					// media files.
					m_PatEdFolder = RegFuncs.GetDatabasePath() + "pated\\";
					if (!Directory.Exists(m_PatEdFolder))
					{
						try
						{
							Directory.CreateDirectory(m_PatEdFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_PatEdFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
						}
					}
				}
				return m_PatEdFolder;
			}
		}
		/// <summary>
		/// Assigning a patient moves the InfoChangedEvent handler to it. When a previous patient
		/// existed, the cached temp folders are cleared. The menu is then updated through
		/// ClearPatient, NewPatient or ChangePatient, and a PatientId of 0 counts as no patient.
		/// </summary>
		public Patient Patient
		{
			get {return m_selectedPatient;}
			set 
			{
				// A null patient drops the subscription and leaves m_selectedPatient null. Any
				// folder getter that rebuilds its path while no patient is set then uses the
				// working folder.
				if (value == null)
				{
					if (m_selectedPatient != null)
						m_selectedPatient.InfoChangedEvent -= new InfoChanged(OnPatientInfoChanged);
					m_selectedPatient = value;
					ClearPatient();
				}
				else
				{
					if (m_selectedPatient == null)
					{
						// The handler is attached here when moving from no patient to a patient.
						// Assigning a different non-null patient moves the subscription to it.
						value.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);
						m_selectedPatient = value;
						if (m_selectedPatient.PatientId == 0)
						{
							ClearPatient();
						}
						else
						{
							NewPatient();
						}
					}
					else
					{
						m_selectedPatient.InfoChangedEvent -= new InfoChanged(OnPatientInfoChanged);
						value.InfoChangedEvent += new InfoChanged(OnPatientInfoChanged);
						// The cached folder paths embed the old patient's id. They are cleared so
						// the getters rebuild them under the new id.
						m_PatEdTempFolder = null;
						m_PatEdTempFolderBin = null;
						m_PatEdTempPatEdFolder = null;
						m_PatEdTempCDFolder = null;
						m_PatEdTempPatEdSnapshotFolder = null;
						m_selectedPatient = value;
						if (m_selectedPatient.PatientId == 0)
						{
							ClearPatient();
						}
						else
						{
							ChangePatient();
						}
					}
				}
			}
		}

		/// <summary>
		/// Keeps the stored patient in step with changes the patient object reports. The reported
		/// object replaces m_selectedPatient without moving the event subscription, and the menu is
		/// then updated according to the reason.
		/// </summary>
		private void OnPatientInfoChanged(object changedObject, POAEventArgs e)
		{			
			switch (e.Reason)
			{
				case EInfoChangedReason.ObjectRemoved:
					m_selectedPatient = (Patient)changedObject;
					ClearPatient();
					break;
				case EInfoChangedReason.NewObject:
					m_selectedPatient = (Patient)changedObject;
					NewPatient();
					break;
				case EInfoChangedReason.CurrentObjectChanged:
					m_selectedPatient = (Patient)changedObject;
					ChangePatient();
					break;
				default:
					break;
			}
		}

		
		/// <summary>
		/// Only a saved patient (id above zero) enables the patient-dependent tools. ChangePatient
		/// and the patient setter both route here.
		/// </summary>
		public void NewPatient()
		{	
			if (m_selectedPatient.PatientId > 0)
			{
				SetPatientRelatedMenuItemState(true);
			}
			else
			{
				SetPatientRelatedMenuItemState(false);
			}
		}

		/// <summary>
		/// The six add-item tools follow the flag. Delete and Print are turned off until a group
		/// click or an added group turns them on again. Launch Show and Burn CD stay enabled either
		/// way.
		/// </summary>
		private void SetPatientRelatedMenuItemState(bool patientSelected)
		{						
			ultraToolbarsManager1.Tools["Patient Chart (Charting View)"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Patient Chart (Arch View)"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Patient Chart (Model View)"].SharedProps.Enabled = patientSelected;		
			ultraToolbarsManager1.Tools["Insurance Benefit Information"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Informed Consent Form(s)"].SharedProps.Enabled = patientSelected;
			ultraToolbarsManager1.Tools["Case Detail"].SharedProps.Enabled = patientSelected;

			ultraToolbarsManager1.Tools["DeleteCasePresentationItem"].SharedProps.Enabled = false;
			ultraToolbarsManager1.Tools["PrintCasePresentationItem"].SharedProps.Enabled = false;
			ultraToolbarsManager1.Tools["Launch Show"].SharedProps.Enabled = true;
			ultraToolbarsManager1.Tools["Burn CD"].SharedProps.Enabled = true;
		}

		private void ChangePatient()
		{
			NewPatient();
		}

		private void ClearPatient()
		{
		}

		/// <summary>
		/// Assigning the same array does nothing. A different array is handled in three steps:
		/// unsubscribe from the old one, rebuild the bar with Populate, then subscribe to the new
		/// one. Null leaves the bar empty.
		/// </summary>
		public PlayerItemArray PlayerItems
		{
			get {return m_PlayerItemArray;}
			set
			{
				if (m_PlayerItemArray!=value)
				{
					if (m_PlayerItemArray!=null)
					{
						m_PlayerItemArray.InfoChangedEvent -= new InfoChanged(PlayerItem_InfoChangedEvent);
					}
					m_PlayerItemArray = value;
					Populate();
					if (m_PlayerItemArray!=null)
					{
						m_PlayerItemArray.InfoChangedEvent += new InfoChanged(PlayerItem_InfoChangedEvent);
					}
				}
			}
		}

		private bool CanDoImaging
		{
			// Asks the hosting PresenterMainForm to open imaging. The cast assumes the control
			// sits on that form.
			get {return ((PresenterMainForm)this.ParentForm).OpenImage();}
		}

		public TxCase CurrentCase
		{
			get {return m_case;}
			// A different case enables or disables the two case-only tools. It also clears the two
			// cached folders whose names include the case id, so the next show is staged in the
			// new case's folder.
			set 
			{
				if (m_case!=value)
				{
					m_case = value;
					m_PatEdTempFolder = null;
					m_PatEdTempPatEdFolder = null;
					if (m_case != null)
					{
						ultraToolbarsManager1.Tools["Case Detail"].SharedProps.Enabled = true;
						ultraToolbarsManager1.Tools["Informed Consent Form(s)"].SharedProps.Enabled = true;
					}
					else
					{
						ultraToolbarsManager1.Tools["Case Detail"].SharedProps.Enabled = false;
						ultraToolbarsManager1.Tools["Informed Consent Form(s)"].SharedProps.Enabled = false;
					}
				}
			}
		}
		#endregion

		public CaseOutlineControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			System.Resources.ResourceManager resManager = new 
				System.Resources.ResourceManager("Rallato.Presenter.PresenterCaseOutline", 
				System.Reflection.Assembly.GetExecutingAssembly());

			// Group header images come from this assembly's PresenterCaseOutline resources;
			// Color.Silver is passed to Load along with them.
			m_Images.Load(resManager, Color.Silver);

			// No case is set yet at this point, so the case-only tools start disabled.
			if (CurrentCase == null)
			{
				ultraToolbarsManager1.Tools["Case Detail"].SharedProps.Enabled = false;
				ultraToolbarsManager1.Tools["Informed Consent Form(s)"].SharedProps.Enabled = false;
			}

			// Clears the whole temp working folder left from a previous run.
			DeleteTempFiles();
		}

		/// <summary>
		/// Going through WorkingFolder first creates the folder if missing and caches its path. The
		/// later folder getters use Directory.CreateDirectory, which makes missing parent folders,
		/// so they still work after this removal. Failures are only logged.
		/// </summary>
		private void DeleteTempFiles()
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(WorkingFolder);
				di.Delete(true);				
			}
			catch (Exception e)
			{
                Console.WriteLine("Error deleting temporary files " + e.Message);
			}
		}

		public void SetSelectedPatient(Patient inPatient)
		{
			// Same as assigning the Patient property.
			Patient = inPatient;
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Disposing the container also disposes the toolbars manager that was created with it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Designer-generated layout. Each tool is created twice. The copies added to the manager's
		/// Tools hold the shared caption, image and enabled state, while the toolbar and the popup
		/// menu hold instances with the same keys. Those keys are the strings matched in
		/// CaseOutlineToolClickEvent and enabled elsewhere. The explorer bar's group click and drop
		/// events are wired here to CaseOutLineGroupClick and GroupDroppedClick.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("caseOutlineToolbarManager");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AddPresentationItemPopulMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteCasePresentationItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintCasePresentationItem");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WelcomePageSetup");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CasePresentationOutlineSetup");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Launch Show");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Burn CD");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddCasePresentationItem");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CaseOutlineControl));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteCasePresentationItem");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintCasePresentationItem");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WelcomePageSetup");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AddPresentationItemPopulMenu");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Charting View)");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Arch View)");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Model View)");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insurance Benefit Information");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Informed Consent Form(s)");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Detail");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Charting View)");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Arch View)");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Patient Chart (Model View)");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Insurance Benefit Information");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Informed Consent Form(s)");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Detail");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CasePresentationOutlineSetup");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Launch Show");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Burn CD");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.CaseOutlineControl_Fill_Panel = new System.Windows.Forms.Panel();
			this.CaseOutlineExplorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this._CaseOutlineControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CaseOutlineControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CaseOutlineControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.CaseOutlineControl_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CaseOutlineExplorerBar)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Text = "Case Outline Toolbar Manager";
			buttonTool2.InstanceProps.IsFirstInGroup = true;
			buttonTool5.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			popupMenuTool1,
			buttonTool1,
			buttonTool2,
			buttonTool3,
			buttonTool4,
			buttonTool5,
			buttonTool6});
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			ultraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonTool7.SharedProps.Caption = "Add Case Presentation Item";
			appearance2.BackColor = System.Drawing.Color.Orange;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonTool8.SharedProps.AppearancesLarge.Appearance = appearance2;
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BackColor2 = System.Drawing.Color.Transparent;
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance3;
			buttonTool8.SharedProps.Caption = "Remove Case Presentation Item";
			buttonTool8.SharedProps.Enabled = false;
			appearance4.BackColor = System.Drawing.Color.Orange;
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonTool9.SharedProps.AppearancesLarge.Appearance = appearance4;
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance5;
			buttonTool9.SharedProps.Caption = "Print Case";
			buttonTool9.SharedProps.Enabled = false;
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonTool10.SharedProps.AppearancesLarge.Appearance = appearance6;
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance7;
			buttonTool10.SharedProps.Caption = "Welcome Page Setup";
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			popupMenuTool2.Settings.Appearance = appearance8;
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			popupMenuTool2.SharedProps.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			popupMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance10;
			popupMenuTool2.SharedProps.Caption = "Add Case Presentation Item";
			popupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool14.InstanceProps.IsFirstInGroup = true;
			popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool11,
			buttonTool12,
			buttonTool13,
			buttonTool14,
			buttonTool15,
			buttonTool16});
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance11;
			buttonTool17.SharedProps.Caption = "Patient Chart (Charting View)";
			buttonTool17.SharedProps.Enabled = false;
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance12;
			buttonTool18.SharedProps.Caption = "Patient Chart (Arch View)";
			buttonTool18.SharedProps.Enabled = false;
			appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
			buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance13;
			buttonTool19.SharedProps.Caption = "Patient Chart (Model View)";
			buttonTool19.SharedProps.Enabled = false;
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance14;
			buttonTool20.SharedProps.Caption = "Insurance Benefit Information";
			buttonTool20.SharedProps.Enabled = false;
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance15;
			buttonTool21.SharedProps.Caption = "Informed Consent Form(s)";
			buttonTool21.SharedProps.Enabled = false;
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance16;
			buttonTool22.SharedProps.Caption = "Case Detail";
			buttonTool22.SharedProps.Enabled = false;
			appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
			buttonTool23.SharedProps.AppearancesLarge.Appearance = appearance17;
			appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
			buttonTool23.SharedProps.AppearancesSmall.Appearance = appearance18;
			buttonTool23.SharedProps.Caption = "Case Presentation Outline Setup";
			appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
			buttonTool24.SharedProps.AppearancesSmall.Appearance = appearance19;
			buttonTool24.SharedProps.Caption = "Launch Show";
			appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
			buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance20;
			buttonTool25.SharedProps.Caption = "Burn Show to CD";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool7,
			buttonTool8,
			buttonTool9,
			buttonTool10,
			popupMenuTool2,
			buttonTool17,
			buttonTool18,
			buttonTool19,
			buttonTool20,
			buttonTool21,
			buttonTool22,
			buttonTool23,
			buttonTool24,
			buttonTool25});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.CaseOutlineToolClickEvent);
			// 
			// CaseOutlineControl_Fill_Panel
			// 
			this.CaseOutlineControl_Fill_Panel.Controls.Add(this.CaseOutlineExplorerBar);
			this.CaseOutlineControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.CaseOutlineControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CaseOutlineControl_Fill_Panel.Location = new System.Drawing.Point(0, 91);
			this.CaseOutlineControl_Fill_Panel.Name = "CaseOutlineControl_Fill_Panel";
			this.CaseOutlineControl_Fill_Panel.Size = new System.Drawing.Size(288, 509);
			this.CaseOutlineControl_Fill_Panel.TabIndex = 0;
			// 
			// CaseOutlineExplorerBar
			// 
			this.CaseOutlineExplorerBar.AcceptsFocus = Infragistics.Win.DefaultableBoolean.True;
			appearance21.BackColor = System.Drawing.Color.White;
			appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
			this.CaseOutlineExplorerBar.Appearance = appearance21;
			this.CaseOutlineExplorerBar.Dock = System.Windows.Forms.DockStyle.Fill;
			appearance22.BackColor = System.Drawing.Color.Orange;
			appearance22.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesLarge.ActiveAppearance = appearance22;
			appearance23.BackColor = System.Drawing.Color.Transparent;
			appearance23.BackColor2 = System.Drawing.Color.Transparent;
			appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesLarge.ActiveHeaderAppearance = appearance23;
			appearance24.BackColor = System.Drawing.Color.Orange;
			appearance24.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesSmall.ActiveAppearance = appearance24;
			appearance25.BackColor = System.Drawing.Color.Khaki;
			appearance25.BackColor2 = System.Drawing.Color.Orange;
			appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesSmall.ActiveHeaderAppearance = appearance25;
			appearance26.BackColor = System.Drawing.Color.Orange;
			appearance26.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesSmall.SelectedAppearance = appearance26;
			appearance27.BackColor = System.Drawing.Color.Khaki;
			appearance27.BackColor2 = System.Drawing.Color.Orange;
			this.CaseOutlineExplorerBar.GroupSettings.AppearancesSmall.SelectedHeaderAppearance = appearance27;
			this.CaseOutlineExplorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithText;
			this.CaseOutlineExplorerBar.Location = new System.Drawing.Point(0, 0);
			this.CaseOutlineExplorerBar.Name = "CaseOutlineExplorerBar";
			this.CaseOutlineExplorerBar.ShowDefaultContextMenu = false;
			this.CaseOutlineExplorerBar.Size = new System.Drawing.Size(288, 509);
			this.CaseOutlineExplorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.VisualStudio2005Toolbox;
			this.CaseOutlineExplorerBar.SupportThemes = false;
			this.CaseOutlineExplorerBar.TabIndex = 0;
			this.CaseOutlineExplorerBar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
			this.CaseOutlineExplorerBar.GroupClick += new Infragistics.Win.UltraWinExplorerBar.GroupClickEventHandler(this.CaseOutLineGroupClick);
			this.CaseOutlineExplorerBar.GroupDropped += new Infragistics.Win.UltraWinExplorerBar.GroupDroppedEventHandler(this.GroupDroppedClick);
			// 
			// _CaseOutlineControl_Toolbars_Dock_Area_Left
			// 
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 91);
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.Name = "_CaseOutlineControl_Toolbars_Dock_Area_Left";
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 509);
			this._CaseOutlineControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CaseOutlineControl_Toolbars_Dock_Area_Right
			// 
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(288, 91);
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.Name = "_CaseOutlineControl_Toolbars_Dock_Area_Right";
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 509);
			this._CaseOutlineControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CaseOutlineControl_Toolbars_Dock_Area_Top
			// 
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.Name = "_CaseOutlineControl_Toolbars_Dock_Area_Top";
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(288, 91);
			this._CaseOutlineControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CaseOutlineControl_Toolbars_Dock_Area_Bottom
			// 
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 600);
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.Name = "_CaseOutlineControl_Toolbars_Dock_Area_Bottom";
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(288, 0);
			this._CaseOutlineControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// CaseOutlineControl
			// 
			this.Controls.Add(this.CaseOutlineControl_Fill_Panel);
			this.Controls.Add(this._CaseOutlineControl_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._CaseOutlineControl_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._CaseOutlineControl_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._CaseOutlineControl_Toolbars_Dock_Area_Bottom);
			this.Name = "CaseOutlineControl";
			this.Size = new System.Drawing.Size(288, 600);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.CaseOutlineControl_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CaseOutlineExplorerBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		/// <summary>
		/// Re-runs the click handling for whichever group is currently active. AddPlayerItem makes
		/// the top group active when it is the first group or is inserted at index 0. Does nothing
		/// while the array or the bar is empty, or while no group is active.
		/// </summary>
		public void SetFirstItemOnListActive()
		{
			if (PlayerItems!=null &&
				PlayerItems.Count > 0 &&
				CaseOutlineExplorerBar.Groups.Count > 0 &&
				CaseOutlineExplorerBar.ActiveGroup!= null)
			{
				GroupEventArgs g = new GroupEventArgs(CaseOutlineExplorerBar.ActiveGroup);
				this.CaseOutLineGroupClick(CaseOutlineExplorerBar, g);
			}
		}
		/// <summary>
		/// Fills PlayerItems from caseOutlineSetup.xml in the patient education folder, appending
		/// in file order. Each new item's VisiblePosition is the array count before it is added:
		/// with three items present the next gets 3, so positions continue the existing sequence.
		/// When the file is missing, a default outline is added instead. Load failures other than a
		/// missing file reach the caller.
		/// </summary>
		public void ReadFromXMLFile()
		{
			if (m_selectedPatient == null) return;
			//check to see if a custom xml file exists, if so use those settings.
			//if not create a default xml settings file.
			if (PatientEducationFolder != null)
			{
				string xmlFile = PatientEducationFolder + "caseOutlineSetup.xml";
				XmlDocument xmlDoc = new XmlDocument();					
				// With no resolver, DTDs and external entities named in the file are not fetched.
				xmlDoc.XmlResolver = null;
				try 
				{
					xmlDoc.Load(xmlFile);
				} 
				catch (System.IO.FileNotFoundException) 
				{
					//define default PlayerItems if the xml does not exist.
					PlayerItem pi1 = new PlayerItem();
					// The default outline is used when no setup file exists: chart view, the
					// case's procedure topics, Case Detail when a case is set, then informed
					// consent. This path returns before the file-driven loop below.
					pi1.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
					pi1.PlayerItemType = EPlayerItemType.Charting;
					pi1.Description = "Patient Chart (Charting View)";
					pi1.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi1.ImageIndex = (int)EPlayerItemImageIndex.Charting;					
					PlayerItems.Add(pi1);

					//add the default pated topics to the player list.
					DisplayPatEdTopics = true;
					// Topics land between the chart item and the case and consent items, because
					// each item takes the count at the moment it is added.
					AddProcedureTopicsToPlayerList();  

					if (CurrentCase != null)
					{
						pi1 = new PlayerItem();
						pi1.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
						pi1.PlayerItemType = EPlayerItemType.CaseDetial;
						pi1.Description = "Case Detail";
						pi1.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
						pi1.ImageIndex = (int)EPlayerItemImageIndex.CaseDetial;
						PlayerItems.Add(pi1);
					}

					pi1 = new PlayerItem();
					pi1.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
					pi1.PlayerItemType = EPlayerItemType.InformedConsent;
					pi1.Description = "Informed Consent Form(s)";
					pi1.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi1.ImageIndex = (int)EPlayerItemImageIndex.InformedConsent;
					PlayerItems.Add(pi1);
					return;
				}

				// The loop walks every child of every top-level node. Setup entries are therefore
				// read as direct children of the document element; nodes at other depths are not
				// read.
				XmlNodeList PatientChartNode = xmlDoc.ChildNodes;
				if (PatientChartNode != null)
				{					
					for (int i = 0; i < PatientChartNode.Count; i++)
					{
						if (PatientChartNode[i].ChildNodes != null)
						{
							for (int j = 0; j<PatientChartNode[i].ChildNodes.Count; j++)
							{
								bool selected = false;
								try 
								{
									// An entry without a selected attribute, or a node with no
									// attributes such as text or a comment, throws here and is
									// skipped. Only the exact text "true" selects an entry.
									selected = PatientChartNode[i].ChildNodes[j].Attributes.GetNamedItem("selected").InnerText == "true";											
								}
								catch (Exception)
								{
									continue;
								}

								if (selected) 
								{
									// The entry's text must equal one of the captions below
									// exactly. Any other text falls to the default and adds
									// nothing.
									string CaseString = PatientChartNode[i].ChildNodes[j].InnerText;
									switch (CaseString)
									{	
										case "Patient Chart (Charting View)":

											PlayerItem pi1 = new PlayerItem();
											pi1.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi1.PlayerItemType = EPlayerItemType.Charting;
											pi1.Description = "Patient Chart (Charting View)";
											pi1.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi1.ImageIndex = (int)EPlayerItemImageIndex.Charting;					
											PlayerItems.Add(pi1);
											break;											
										case "Patient Chart (Arch View)":
											PlayerItem pi2 = new PlayerItem();
											pi2.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi2.PlayerItemType = EPlayerItemType.ChartArch;
											pi2.Description = "Patient Chart (Arch View)";
											pi2.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi2.ImageIndex = (int)EPlayerItemImageIndex.ChartArch;					
											PlayerItems.Add(pi2);											
											break;
										case "Patient Chart (Model View)":
											PlayerItem pi3 = new PlayerItem();
											pi3.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi3.PlayerItemType = EPlayerItemType.ChartArch3;
											pi3.Description = "Patient Chart (Model View)";
											pi3.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi3.ImageIndex = (int)EPlayerItemImageIndex.ChartArch3;					
											PlayerItems.Add(pi3);															
											break;
										case "Informed Consent Form(s)":
											PlayerItem pi4 = new PlayerItem();
											pi4.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi4.PlayerItemType = EPlayerItemType.InformedConsent;
											pi4.Description = "Informed Consent Form(s)";
											pi4.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi4.ImageIndex = (int)EPlayerItemImageIndex.InformedConsent;					
											PlayerItems.Add(pi4);											
											break;
										case "Insurance Benefit Information":
											PlayerItem pi5 = new PlayerItem();
											pi5.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi5.PlayerItemType = EPlayerItemType.InsuranceBenefits;
											pi5.Description = "Insurance Benefit Information";
											pi5.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi5.ImageIndex = (int)EPlayerItemImageIndex.InsuranceBenefits;					
											PlayerItems.Add(pi5);												
											break;
										case "Case Detail":
											if (CurrentCase == null)
											{
												// Without a case, the Case Detail entry is skipped
												// and the loop moves on to the next entry.
												continue;
											}
											PlayerItem pi6 = new PlayerItem();
											pi6.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
											pi6.PlayerItemType = EPlayerItemType.CaseDetial;
											pi6.Description = "Case Detail";
											pi6.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
											pi6.ImageIndex = (int)EPlayerItemImageIndex.CaseDetial;					
											PlayerItems.Add(pi6);											
											break;
										case "Patient Education Topics":
											DisplayPatEdTopics = true;
											AddProcedureTopicsToPlayerList();
											break;
										case "Patient Images-Most Recent Exam":
											// Needs imaging to open and a saved patient. Each
											// merged, captured or scanned image of the most recent
											// exam is saved as a JPEG under the working folder's
											// Images folder and added as an Image item.
											if (CanDoImaging && m_selectedPatient.PatientId>0)
											{
												ArrayList imageList = RallatoImage.Service.MostRecentImagesInfoList;
												foreach (ImageInfo ii in imageList)
												{
													switch (ii.Type)
													{
														case ImageType.MergeImage:
														case ImageType.DirectCaptureImage:
														case ImageType.ScannedImage:
															string destinationDirectory = WorkingFolder + @"Images";
															if (!MakeFolder(destinationDirectory))
															{
																// If the Images folder cannot be made, this image is
																// skipped and the loop moves on to the next one.
																continue;
															}
															// The file name is the image's local capture time as
															// year-month-day hour-minute-second with dashes, so
															// names sort by time. The description shows the same
															// time as month/day/year with colons.
															string fileName = (ii.DateTime.ToLocalTime()).ToString(@"yyyy'-'MM'-'dd' 'HH'-'mm'-'ss") + ".jpg";
															string dateTime = (ii.DateTime.ToLocalTime()).ToString(@"MM'/'dd'/'yyyy' 'HH':'mm':'ss");
															string filePath = ii.Filepath;
															string destinationFilePath = destinationDirectory + @"\" + fileName;
															// An item is added only when the JPEG save reports
															// success.
															if (RallatoImage.Service.SaveImageFileAsJPEGFile(destinationFilePath,filePath))
															{
																PlayerItem pi = new PlayerItem(); 
																pi.PlayerItemType = EPlayerItemType.Image;
																pi.Folder = destinationDirectory;
																pi.File = fileName;
																pi.Description = dateTime;
																pi.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
																pi.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
																pi.ImageIndex = (int)EPlayerItemImageIndex.Image;
																PlayerItems.Add(pi);
															}															
															break;
														case ImageType.DirectCaptureMovie:															
															string destinationDirectoryMovie = WorkingFolder + @"Movies";
															MakeFolder(destinationDirectoryMovie);
															break;
                                                        default:
                                                            break;
													}
												}
											}
											break;
										case "Patient Images-Affected Teeth in Case":
											if (RallatoImage.Service.CanDoGetImagesForTeethInfo)
											{
												// Tooth strings from the case's procedures select
												// the images, and the hosting form adds them to this
												// outline itself.
												string[] teethList = GetTeethForProceduresInCase();
												ArrayList teethImages = RallatoImage.Service.GetImagesForTeethInfoList(new ArrayList(teethList));												
												((PresenterMainForm)ParentForm).AddToCasePresentationOutline(this,teethImages, true);
											}
											break;
										default:
											break;
									}
								}
							}
						}				
					}					
				}
			}
		}
		/// <summary>
		/// Returns the item of the last clicked group, or null before any click.
		/// </summary>
		public PlayerItem GetActiveGroupPlayerItem()
		{
			if (ActivePlayerItem != null)
			{
				return ActivePlayerItem;
			}
			return null;
		}

		/// <summary>
		/// Also called directly by SetFirstItemOnListActive and after a delete, with arguments
		/// built from the active group. Delete is enabled before the Tag check, so a group without
		/// an item still enables it.
		/// </summary>
		public void CaseOutLineGroupClick(object sender, GroupEventArgs e)
		{			
			ultraToolbarsManager1.Tools["DeleteCasePresentationItem"].SharedProps.Enabled = true;
			PlayerItem pItem = (PlayerItem)e.Group.Tag;
			if (pItem == null)
			{
				return;
			}
			CaseOutlineExplorerBar.ActiveGroup = e.Group;
			ActivePlayerItem = (PlayerItem)e.Group.Tag;			
			GroupDoubleClick();
		}

		/// <summary>
		/// Shows the active item according to its type. Chart, insurance, consent and case items
		/// need a patient object; the media types run only when a handler is attached.
		/// ActivePlayerItem must already be set, as it is after a group click.
		/// </summary>
		public void GroupDoubleClick()
		{		
			switch (ActivePlayerItem.PlayerItemType)
			{
				case EPlayerItemType.Charting:
					if (m_selectedPatient != null)
					{
						patientChartView_click();
					}
					break;
				case EPlayerItemType.ChartArch:
					if (m_selectedPatient != null)
					{
						patientChartArchView_click();					
					}
					break;
				case EPlayerItemType.ChartArch3:
					if (m_selectedPatient != null)
					{
						patientChart3DView_click();
					}
					break;
				case EPlayerItemType.InsuranceBenefits:
					if (m_selectedPatient != null)
					{					
						insBenefitInfo_click();
					}
					break;
				case EPlayerItemType.InformedConsent:
					if (m_selectedPatient != null)
					{					
						infConsentForm_click();
					}
					break;
				case EPlayerItemType.CaseDetial:
					if (m_selectedPatient != null)
					{					
						caseDetail_click();					
					}
					break;
				case EPlayerItemType.Topic:
					if (PatEducationClickedEvent!=null)
					{						
						pe_args args = new pe_args();
						PETopicRecord pert = new PETopicRecord();
						pert.Load(ActivePlayerItem.TopicID);						
						// A topic without a media file still raises the event, with an empty URL.
						if (pert.MultimediaFileName.Length>0)
						{
							args.URL = PatientEducationFolder + pert.MultimediaFileName;
						}
						else
						{
							args.URL = "";
						}
						args.Name = pert.Title;
						PatEducationClickedEvent(this, args);
					}
					break;
				case EPlayerItemType.SnapShot:
					if (PatSnapShotClickedEvent != null)
					{						
						pe_args args = new pe_args();						
						args.URL = ActivePlayerItem.FilePath;
						args.Name = ActivePlayerItem.Description;
						PatSnapShotClickedEvent(this, args);
					}
					break;
				case EPlayerItemType.Image:
					if (PatImageClickedEvent != null)
					{						
						pe_args args = new pe_args();						
						args.URL = ActivePlayerItem.FilePath;
						args.Name = ActivePlayerItem.Description;
						PatImageClickedEvent(this, args);
					}
					break;
				case EPlayerItemType.Movie:
					if (PatMovieClickedEvent != null)
					{						
						pe_args args = new pe_args();						
						args.URL = ActivePlayerItem.FilePath;
						args.Name = ActivePlayerItem.Description;
						PatMovieClickedEvent(this, args);
					}
					break;
				default:
					break;
			}
		}

		private void caseDetail_click()
		{	
			// Needs both a listener and a current case.
			if (CaseDetailsClickedEvent !=null && CurrentCase!=null)
			{
				CaseDetailsClickedEvent(this, CurrentCase);				
			}
		}

		private void insBenefitInfo_click()
		{			
			// Opens the insurance benefits form modally for the current patient.
			TxInsuranceBenefitsDetailsForm.LaunchModal(m_selectedPatient);
		}

		private void infConsentForm_click()
		{
			// Modal consent form for the current patient and case; the case may be null here.
			PresInformedConsentForm info = new PresInformedConsentForm(Patient, CurrentCase);
			info.ShowDialog();
		}

		private void patientChartArchView_click()
		{
			if (pictureChartArchViewClickedEvent !=null)
			{
				pe_args args = new pe_args();
				pictureChartArchViewClickedEvent(this, args);
			}
		}
		
		private void patientChart3DView_click()
		{
			if (pictureChartMouthViewClickedEvent !=null)
			{
				pe_args args = new pe_args();
				pictureChartMouthViewClickedEvent(this, args);
			}
		}

		private void patientChartView_click()
		{			
			if (pictureChartViewClickedEvent !=null)
			{
				pe_args args = new pe_args();
				pictureChartViewClickedEvent(this, args);
			}
		}

		/// <summary>
		/// Keeps the bar in step with the array. A removed array clears every group; a list change
		/// adds or removes groups for the reported objects only. Other reasons are just logged.
		/// </summary>
		private void PlayerItem_InfoChangedEvent(object changedObject, POAEventArgs e)
		{	
			switch (e.Reason) 
			{
				case EInfoChangedReason.ObjectRemoved:
					CaseOutlineExplorerBar.Groups.Clear();
					break;
				case EInfoChangedReason.CompositeListChanged:
					if (e.Specifics == EPOAEventSpecifics.Added)
					{
						AddPlayerItems(e.ModifiedObjects);		
					}
					else if (e.Specifics == EPOAEventSpecifics.Removed)
					{
						RemoveItemsFromExplorerBar(e.ModifiedObjects);
					}
					break;
				default:
					Console.WriteLine("UnexpectedType encountered in PlayerItem_InfoChangedEvent");
					break;
			}
		}

		/// <summary>
		/// Rebuilds the bar from the array. AddPlayerItem places groups by VisiblePosition, so the
		/// bar order follows the positions rather than the array order.
		/// </summary>
		private void Populate()
		{
			CaseOutlineExplorerBar.Groups.Clear();
			if (m_PlayerItemArray!=null)
			{
				foreach (PlayerItem pi in m_PlayerItemArray)
				{
					AddPlayerItem(pi);					
				}
			}
		}

		private void AddPlayerItems(object[] items)
		{
			foreach (PlayerItem pi in items)
			{
				AddPlayerItem(pi);
			}
		}

		/// <summary>
		/// Finds each group by Description. Any exception stops the loop for the remaining items
		/// and shows a single error message.
		/// </summary>
		private void RemoveItemsFromExplorerBar(object[] items)
		{	
			try 
			{			
				foreach (PlayerItem pi in items)
				{
					UltraExplorerBarGroup g = CaseOutlineExplorerBar.Groups[pi.Description];
					if (g!=null)
					{
						CaseOutlineExplorerBar.Groups.Remove(g);							
					}				
				}
			}
			catch (Exception) 
			{
				MessageBox.Show("Unable to delete a group.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
		}

		/// <summary>
		/// Adds one group for an item, placed before the first existing group whose item has a
		/// larger VisiblePosition; equal positions go after. For example, groups at positions 0, 1
		/// and 3 plus a new item at 2 put the new group at index 2. An item whose Description
		/// matches an existing group key is ignored, so two items with the same description show
		/// only once.
		/// </summary>
		private void AddPlayerItem(PlayerItem pi)
		{		
			try 
			{
				if (pi == null)
				{
					return;
				}            

				//check to see if a group with that name already exists
				try 
				{
					// The empty catch below treats a failed lookup as meaning no group exists.
					UltraExplorerBarGroup existingGroup = CaseOutlineExplorerBar.Groups[pi.Description];
					if (existingGroup != null)
					{
						return;
					}
				}
				catch (Exception)
				{
				}

				// Adding a group while a case is set enables Print Case.
				if (CurrentCase != null)
				{
					ultraToolbarsManager1.Tools["PrintCasePresentationItem"].SharedProps.Enabled = true;
				}
				UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup();
				// Key is the trimmed description. Tag keeps the item so that clicks and drag
				// reordering can read it back.
				newGroup.Key = pi.Description.Trim();
				newGroup.Text = pi.Description;
				newGroup.Tag = pi;
				newGroup.Settings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
				newGroup.Settings.AppearancesSmall.HeaderAppearance.Image = m_Images[pi.ImageIndex];

				bool isInserted = false;                
				foreach (UltraExplorerBarGroup aGroup in CaseOutlineExplorerBar.Groups)
				{
					if (aGroup.Tag != null) //should never be false
					{
						if ((aGroup.Tag as PlayerItem).VisiblePosition > pi.VisiblePosition)
						{
							// Inserting before that group shifts it and every later group down by
							// one index.
							CaseOutlineExplorerBar.Groups.Insert(aGroup.Index, newGroup);
							CaseOutlineExplorerBar.Groups[newGroup.Key].Settings.AppearancesSmall.Appearance.Image = m_Images[pi.ImageIndex];
							CaseOutlineExplorerBar.Groups[newGroup.Key].Settings.ShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;							
							isInserted = true;						
							// When the group is inserted at the top, it becomes active and
							// selected, so SetFirstItemOnListActive reaches it.
							if (aGroup.Index == 0)
							{
								CaseOutlineExplorerBar.ActiveGroup = newGroup;
								CaseOutlineExplorerBar.SelectedGroup = newGroup;	
							}
							break;
						}
					}
				}
				// If no group with a later position was found, the new group goes at the end. When
				// it is then the only group, it becomes active and selected and Delete is enabled.
				if (!isInserted)
				{
					CaseOutlineExplorerBar.Groups.Add(newGroup);
					if (CaseOutlineExplorerBar.Groups.Count == 1)
					{
						UltraExplorerBarGroup firstGroup = null;
						try 
						{
							firstGroup = (UltraExplorerBarGroup)(CaseOutlineExplorerBar.Groups.GetItem(0));
							if (firstGroup != null)
							{								
								ultraToolbarsManager1.Tools["DeleteCasePresentationItem"].SharedProps.Enabled = true;
								CaseOutlineExplorerBar.ActiveGroup = firstGroup;
								CaseOutlineExplorerBar.SelectedGroup = firstGroup;
							}
						}
						catch (Exception e)
						{	
							Console.WriteLine("Something wrong in setting active group, Exception:" + e.Message);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any other failure while building the group is only logged.
				Console.WriteLine("Group exists in the Presenter Outline.", "Pelnero Dental Systems, Exception:" + e.Message);
			}			
		}
		
		/// <summary>
		/// Maps the clicked tool's key to a case number. The table is rebuilt on every click, and
		/// keys not in it, such as the popup menu itself, are ignored.
		/// </summary>
		private void CaseOutlineToolClickEvent(object sender, ToolClickEventArgs e)
		{
			Hashtable ht = new Hashtable(26);
			ht.Add("Patient Chart (Charting View)", 0);
			ht.Add("Patient Chart (Arch View)", 1);
			ht.Add("Patient Chart (Model View)", 2);
			ht.Add("Informed Consent Form(s)", 3);
			ht.Add("Insurance Benefit Information", 4);
			ht.Add("Case Detail", 5);
			ht.Add("PrintCasePresentationItem", 6);     
			ht.Add("DeleteCasePresentationItem", 7);
			ht.Add("WelcomePageSetup", 8);
			ht.Add("CasePresentationOutlineSetup", 9);
			ht.Add("Launch Show", 10);
			ht.Add("Burn CD", 11);

			if (e.Tool.Key == null)
			{
				return;
			}
			object toolIndex = ht[e.Tool.Key];
			if (toolIndex == null)
			{
				return;
			}

			switch ((int)toolIndex)
			{
				// Toolbar items take the next position after the current count and set no
				// PlayerItemOrigin, unlike the items read from the setup file.
				case 0:
					PlayerItem pi1 = new PlayerItem();
					pi1.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi1.PlayerItemType = EPlayerItemType.Charting;
					pi1.Description = "Patient Chart (Charting View)";
					pi1.ImageIndex = (int)EPlayerItemImageIndex.Charting;
					PlayerItems.Add(pi1);
					break;
				case 1:
					PlayerItem pi2 = new PlayerItem();
					pi2.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi2.PlayerItemType = EPlayerItemType.ChartArch;
					pi2.Description = "Patient Chart (Arch View)";
					pi2.ImageIndex = (int)EPlayerItemImageIndex.ChartArch;
					PlayerItems.Add(pi2);
					break;
				case 2:
					PlayerItem pi3 = new PlayerItem();
					pi3.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi3.PlayerItemType = EPlayerItemType.ChartArch3;
					pi3.Description = "Patient Chart (Model View)";
					pi3.ImageIndex = (int)EPlayerItemImageIndex.ChartArch3;
					PlayerItems.Add(pi3);
					break;
				case 3:
					PlayerItem pi4 = new PlayerItem();
					pi4.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi4.PlayerItemType = EPlayerItemType.InformedConsent;
					pi4.Description = "Informed Consent Form(s)";
					pi4.ImageIndex = (int)EPlayerItemImageIndex.InformedConsent;
					PlayerItems.Add(pi4);
					break;
				case 4:
					PlayerItem pi5 = new PlayerItem();
					pi5.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi5.PlayerItemType = EPlayerItemType.InsuranceBenefits;
					pi5.Description = "Insurance Benefit Information";
					pi5.ImageIndex = (int)EPlayerItemImageIndex.InsuranceBenefits;
					PlayerItems.Add(pi5);
					break;
				case 5:
					PlayerItem pi6 = new PlayerItem();
					pi6.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
					pi6.PlayerItemType = EPlayerItemType.CaseDetial;
					pi6.Description = "Case Detail";
					pi6.ImageIndex = (int)EPlayerItemImageIndex.CaseDetial;
					PlayerItems.Add(pi6);
					break;
				// Print Case runs the treatment case report with the hosting form's snapshot
				// pictures and the topic records of items whose origin is PatEducation. Topics
				// added from the outline setup have CaseOutline origin and are not passed. With no
				// items, the topic list stays null.
				case 6:
					if (CurrentCase == null)
					{
						break;
					}
					ArrayList ssList = new ArrayList();
					foreach (Snapshot sShot in ((PresenterMainForm)this.ParentForm).SnapshotList) 
					{	
						ssList.Add(sShot.Picture);
					}

					ArrayList pedList = null;
					if (PlayerItems != null && PlayerItems.Count > 0)
					{
						pedList = new ArrayList();
						PlayerItem pi = null;
						for (int j = 0; j < PlayerItems.Count; j++) 
						{
							pi = ((PlayerItem)PlayerItems[j]);
							if (pi != null && 
								pi.PlayerItemOrigin == EPlayerItemOrigin.PatEducation &&
								pi.PlayerItemType == EPlayerItemType.Topic)
							{
								PETopicRecord ptr = new PETopicRecord();
								if (ptr.Load(pi.TopicID))
								{
									pedList.Add(ptr);
								}
							}
						}
					}
	
					TreatmentCaseBiz txCaseBiz = new TreatmentCaseBiz(Rallato.Common.EPelneroModule.TreatmentPlanner);

					// Both Printed and Previewed count as printing this case.
					EPrintStatus printStatus = txCaseBiz.RunReport(m_selectedPatient, CurrentCase, ssList, pedList);
					if (printStatus == EPrintStatus.Printed || printStatus == EPrintStatus.Previewed)
					{
						this.PrintedCaseId = CurrentCase.CaseId;
					}
					break;
				// Delete removes the active group's item and closes the gap in VisiblePosition. It
				// then activates and clicks the group now at the same index, or the previous one
				// when the last was removed. For example, with five items at positions 0 to 4,
				// deleting position 2 decrements the items now at indexes 2 and 3 from 3 and 4 to
				// 2 and 3.
				case 7:
            
					int i = 0;
					if (CaseOutlineExplorerBar.Groups.Count > 0 && CaseOutlineExplorerBar.ActiveGroup != null)
					{                                
						// Index of the active group's item in the array. The position fix below
						// assumes array index and VisiblePosition agree, as they do after a sort
						// or a drag reorder.
						i = PlayerItems.IndexOf(CaseOutlineExplorerBar.ActiveGroup.Tag);                
						PlayerItem pi = (PlayerItem)PlayerItems[i];
						if (pi != null && pi.PlayerItemType == EPlayerItemType.Topic)
						{
							PETopicRecord ptr = new PETopicRecord();
							ptr.Load(pi.TopicID);
							if (ptr != null)
							{
								pe_args args = new pe_args();
								args.URL = PatientEducationFolder + ptr.MultimediaFileName;
								// For a topic, listeners are told about its media file before the
								// item goes.
								removeItemEvent(args);
							}
						}
						int topItemsVisiblePosition = pi.VisiblePosition;
						PlayerItems.Remove(CaseOutlineExplorerBar.ActiveGroup.Tag);
						if (topItemsVisiblePosition >= 0)
						{
							// Decrements every item from the removed item's position to the end of
							// the array.
							for (int count = topItemsVisiblePosition; count < PlayerItems.Count; count++)
							{
								PlayerItem itemToModify = (PlayerItem)PlayerItems[count];
								PlayerItem itemToModify2 = (PlayerItem)PlayerItems[count];
								itemToModify.VisiblePosition = itemToModify2.VisiblePosition = itemToModify2.VisiblePosition - 1;
							}						
						}
					}

					// With the bar empty, Delete is turned off.
					if (CaseOutlineExplorerBar.Groups.Count <= 0)
					{
						ultraToolbarsManager1.Tools["DeleteCasePresentationItem"].SharedProps.Enabled = false;
					}
					else if (i < PlayerItems.Count)
					{
						CaseOutlineExplorerBar.ActiveGroup = (UltraExplorerBarGroup)(CaseOutlineExplorerBar.Groups.GetItem(i));
						if (CaseOutlineExplorerBar.Groups.Count > 0 && CaseOutlineExplorerBar.ActiveGroup != null)
						{
							GroupEventArgs g = new GroupEventArgs(CaseOutlineExplorerBar.ActiveGroup);
							this.CaseOutLineGroupClick(CaseOutlineExplorerBar, g);
						}
					}
					else if (i == PlayerItems.Count)
					{
						// The removed item was the last one, so selection steps back one, e.g.
						// from index 2 to 1 when three items become two. With none left, nothing
						// is activated.
						i = i - 1;
						if (i < 0)
						{
							break;
						}
						CaseOutlineExplorerBar.ActiveGroup = (UltraExplorerBarGroup)(CaseOutlineExplorerBar.Groups.GetItem(i));
						if (CaseOutlineExplorerBar.Groups.Count > 0 && CaseOutlineExplorerBar.ActiveGroup != null)
						{
							GroupEventArgs g = new GroupEventArgs(CaseOutlineExplorerBar.ActiveGroup);
							this.CaseOutLineGroupClick(CaseOutlineExplorerBar, g);
						}
					}
					break;
				case 8:		
					// Opens the welcome page setup form for the current patient.
					WelcomePageSetup.LaunchForm(m_selectedPatient);
					break;
				case 9:
					// Once the setup dialog is accepted for a saved patient, the outline items are
					// rebuilt from the new setup and the active group is shown again.
					CaseOutlineSetup outsetup = new CaseOutlineSetup();
					if (outsetup.ShowDialog() == DialogResult.OK && m_selectedPatient.PatientId > 0)
					{						
						RecreatePlayerList();
						SetFirstItemOnListActive();
					}
					break;
				case 10:
					// Launch Show writes show.xml and starts the show; Burn CD does the same
					// staging and then records the disc.
					LaunchShow_click(false);
					break;
				case 11:
					LaunchShow_click(true);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Replaces only the items that came from the outline setup. Those are collected first and
		/// removed afterwards, so the array is not changed while it is being enumerated. The
		/// remaining items are renumbered from 0, the setup file is read again so its items get
		/// positions after them, and the array is sorted. For example, a snapshot and an education
		/// topic left behind take positions 0 and 1, and the re-read items start at 2.
		/// </summary>
		public void RecreatePlayerList()
		{						
			//make a list of the case outline player items to remove.
			ArrayList pi_list = new ArrayList();
			foreach (PlayerItem pi in PlayerItems)
			{
				if (pi.PlayerItemOrigin == EPlayerItemOrigin.CaseOutline)
				{
					pi_list.Add(pi);
				}
			}

			//remove the case outline player items from the playerItemList.
			foreach (PlayerItem pi in pi_list)
			{
				PlayerItems.Remove(pi);
			}
			
			//set the new visible position and then re-add the items from the xml file.
			int visPos = 0;
			foreach (PlayerItem pi in PlayerItems)
			{
				pi.VisiblePosition = visPos;
				visPos++;
			}

			ReadFromXMLFile();	
			SortPlayerItemsByVisiblePosition();
		}

		/// <summary>
		/// Empties the array entirely and reads the setup again, so positions restart at 0. Then
		/// shows the active group.
		/// </summary>
		public void RefreshPlayerList()
		{						
			//make a list of the player items to remove.
			ArrayList pi_list = new ArrayList();
			foreach (PlayerItem pi in PlayerItems)
			{
				pi_list.Add(pi);
			}

			//remove the player items from the playerItemList.
			foreach (PlayerItem pi in pi_list)
			{
				PlayerItems.Remove(pi);
			}
			
			ReadFromXMLFile();	
			SetFirstItemOnListActive();
		}

		/// <summary>
		/// Collects each distinct, non-empty tooth string from every procedure of the current case,
		/// in first-seen order. Returns an empty array when no case is set. Every procedure item is
		/// cast to ProcedureContainer.
		/// </summary>
		public string[] GetTeethForProceduresInCase()
		{
			ArrayList al = new ArrayList();
			if (CurrentCase != null)
			{
				foreach (IProgressItemContainer item in this.CurrentCase.AllProcedures)
				{
					ProcedureContainer procCont = (ProcedureContainer)item;					
					foreach (ERallatoToothNumber num in procCont.AffectedTeeth)
					{
						string teethCode = MouthFilter.GetToothString(num);
						if (teethCode.Length > 0 && !al.Contains(teethCode))
						{
							al.Add(teethCode);						
						}
					}					
				}
			}			
			return (string[])al.ToArray(typeof(string));
		}

		/// <summary>
		/// Appends one Topic item per patient education topic linked to any procedure code in the
		/// current case. Topics already gathered, as judged by ArrayList.Contains, are skipped.
		/// Positions continue from the array count: with three items present and two topics found,
		/// the topics get 3 and 4. Without a case nothing is added.
		/// </summary>
		public void AddProcedureTopicsToPlayerList()
		{
			ArrayList al = new ArrayList();
			if (CurrentCase != null)
			{
				foreach (IProgressItemContainer item in this.CurrentCase.AllProcedures)
				{
					ProcedureContainer procCont = (ProcedureContainer)item;
					EntityCollection peles = PELinkRecord.LoadAllByProc(procCont.ProcedureCodeId);
					foreach (PELinkRecord pel in peles)
					{
						PETopicRecord ptr = new PETopicRecord(pel.TopicId);
						if (ptr != null && !al.Contains(ptr))
						{
							al.Add(ptr);						
						}
					}					
				}
			}

			int visPos = (PlayerItems != null) ? PlayerItems.Count : 0;
			foreach (PETopicRecord ptr in al)
			{				
				PlayerItem item = new PlayerItem();						
				item.PlayerItemOrigin = EPlayerItemOrigin.CaseOutline;
				item.Description = ptr.Title;
				item.VisiblePosition = visPos;
				item.PlayerItemType = EPlayerItemType.Topic;
				item.TopicID = ptr.TopicId;
				item.ImageIndex = (int)EPlayerItemImageIndex.Topic;
				PlayerItems.Add(item);
				visPos++;
			}						
		}

		/// <summary>
		/// After a drag in the bar, writes the bar's order back into the array and sets each item's
		/// VisiblePosition to its new index. Later sorts and the show then keep the dragged order.
		/// Only the first min(groups, items) slots are rewritten, and the active item is then shown
		/// again.
		/// </summary>
		private void GroupDroppedClick(object sender, GroupDroppedEventArgs e)
		{			
			int exploreCount = CaseOutlineExplorerBar.Groups.Count;
			int pItemCount = PlayerItems.Count;
			for(int i=0; i<exploreCount && i<pItemCount;i++)
			{			
				PlayerItems[i] = (PlayerItem)CaseOutlineExplorerBar.Groups[i].Tag;
				((PlayerItem)PlayerItems[i]).VisiblePosition = i;				
			}
			GroupDoubleClick();
		}

		private void LaunchShow_click(bool burnCD)
		{
			// Everything runs only when there is a patient object, and show.xml is written before
			// the files are staged.
			if (Patient != null)
			{				
				WriteXML();
				LaunchBurnCD(burnCD);						
			}
		}
		
		/// <summary>
		/// With showToGo, the burner is checked first: it must have free space, must not be
		/// burning, and must hold a blank disc. Each failed check explains the problem and returns.
		/// The method then copies the show program, welcome and insurance files and program images
		/// into the patient's show folder and stages each item's media. Finally it either records
		/// the folder to disc or starts show.exe.
		/// </summary>
		public void LaunchBurnCD(bool showToGo)
		{
			XPBurn.XPBurnCD cd = null;
			if (showToGo)
			{
				try
				{
					// Any failure creating the burner object is reported as an unsupported system.
					cd = new XPBurn.XPBurnCD();
					if (cd.RecorderDrives.Count <= 0)
					{
						MessageBox.Show("This feature is only available on Windows XP operating systems.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}					
                    try 
					{
						// Zero free space, or an error while reading it, is taken to mean no
						// writable disc is present.
						if (cd.FreeDiscSpace <= 0)
						{
                            MessageBox.Show("Please insert a blank CD into your recordable media drive and click the \"Burn Show to CD\" button again.  When the recording process is complete, the CD will be ejected.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
					catch (Exception)
					{						
						MessageBox.Show("Please insert a blank CD into your recordable media drive and click the \"Burn Show to CD\" button again.  When the recording process is complete, the CD will be ejected.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				catch (Exception)
				{
					MessageBox.Show("This feature is only available on Windows XP operating systems.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				try 
				{										
					if (cd.IsBurning)
					{
						MessageBox.Show(this, "The CD burner is currently in use.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);						
						return;
					}
					Media media = cd.MediaInfo;					
					// A disc that is not blank is refused.
					if (!media.isBlank)
					{
					  MessageBox.Show(this, "The CD that is currently in the drive is not blank.  Please insert a blank CD into your recordable media drive and select Burn to CD.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
					  return;
					}
				}
				catch (Exception)
				{					
					// When the disc state cannot be read, the user may insert a disc. On OK the
					// calling thread waits 20 seconds under a wait cursor, then the whole method
					// runs again with messageShown set, which skips the later confirmation once.
					if (MessageBox.Show(this, "Please insert a blank CD into your recordable media drive.  When the recording process is complete, the CD will be ejected.", "Pelnero Dental Systems", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
					{
						Cursor saveCursor = this.Cursor;
						this.Cursor = Cursors.WaitCursor;
						Thread.Sleep(20000);
						this.Cursor = saveCursor;
						messageShown = true;
						LaunchBurnCD(true);
						messageShown = false;
					}
					return;
				}
			}

			bool fileExists = System.IO.File.Exists(FlashPresenterFolder + "autorun.inf");
			if (fileExists)
			{
				// The source's attributes are set to Normal before copying, and each copy
				// overwrites any file already staged.
				System.IO.File.SetAttributes(FlashPresenterFolder + "autorun.inf", FileAttributes.Normal);
				System.IO.File.Copy(FlashPresenterFolder + "autorun.inf", PatientEdTempFolder + "autorun.inf",true);				
			}

			fileExists = System.IO.File.Exists(FlashPresenterFolder + "show.exe");
			if (fileExists)
			{
				System.IO.File.SetAttributes(FlashPresenterFolder + "show.exe", FileAttributes.Normal);
				try
				{
					System.IO.File.Copy(FlashPresenterFolder + "show.exe", PatientEdTempFolder + "show.exe",true);
				}
				catch (Exception e)
				{
					Console.WriteLine("File Error : " + e.Message);
				}
			}

			fileExists = System.IO.File.Exists(FlashPresenterFolder + "show.bin");
			if (fileExists)
			{
				System.IO.File.SetAttributes(FlashPresenterFolder + "show.bin", FileAttributes.Normal);
				try
				{
					System.IO.File.Copy(FlashPresenterFolder + "show.bin", PatientEdTempFolder + "show.bin",true);
				}
				catch (Exception)
				{					
				}
			}

			// The Flash player installer goes to the bin folder under PatShow_<patientId>, whose
			// name carries no case id.
			fileExists = System.IO.File.Exists(FlashPresenterFolder + @"\bin\flashplayer7_winax.exe");
            if (fileExists)
            {
                System.IO.File.SetAttributes(FlashPresenterFolder + @"\bin\flashplayer7_winax.exe", FileAttributes.Normal);
				try
				{
					System.IO.File.Copy(FlashPresenterFolder + @"\bin\flashplayer7_winax.exe", PatientEdTempFolderBin + "flashplayer7_winax.exe",true);
				}
				catch (Exception e)
				{
					Console.WriteLine("Unalbe to write file: " + e.Message);
				}
            }

			// welcome.xml, welcome.bin and insurance.bin are copied from the patient education
			// folder into the staged pated folder, each only when present.
			fileExists = System.IO.File.Exists(PatientEducationFolder + "welcome.xml");
			if (fileExists)
			{
				try
				{
					System.IO.File.Copy(PatientEducationFolder + "welcome.xml", PatientEdTempPatEdFolder + "welcome.xml",true);
				}
				catch (Exception e)
				{
					Console.WriteLine("File Error : " + e.Message);
				}
			}

			// Copy welcome.bin to pated temp folder
			fileExists = System.IO.File.Exists(PatientEducationFolder + "welcome.bin");
			if (fileExists)
			{
				System.IO.File.SetAttributes(PatientEducationFolder + "welcome.bin", FileAttributes.Normal);
				try
				{
					System.IO.File.Copy(PatientEducationFolder + "welcome.bin", PatientEdTempPatEdFolder + "welcome.bin",true);
				}
				catch (Exception e)
				{
					Console.WriteLine("File Error : " + e.Message);
				}
			}

			fileExists = System.IO.File.Exists(PatientEducationFolder + "insurance.bin");
			if (fileExists)
			{
				System.IO.File.SetAttributes(PatientEducationFolder + "insurance.bin", FileAttributes.Normal);
				try
				{
					System.IO.File.Copy(PatientEducationFolder + "insurance.bin", PatientEdTempPatEdFolder + "insurance.bin",true);
				}
				catch (Exception)
				{					
				}
			}

			try
			{
				// Copies the program's images folder into pated\images; any failure here is
				// ignored.
				System.IO.Directory.CreateDirectory(PatientEdTempPatEdFolder + "images");
                string[] files = System.IO.Directory.GetFiles(RegFuncs.GetPelneroExePath() + "images\\");
                
                DirectoryInfo imageDir = new DirectoryInfo(RegFuncs.GetPelneroExePath() + "images");                
                FileInfo[] imageFiles = imageDir.GetFiles();
                foreach (FileInfo imgFile in imageFiles)
                {                    
                    string fileName = System.IO.Path.Combine(PatientEdTempPatEdFolder + "images", imgFile.Name);
                    imgFile.CopyTo(fileName, true);
                }
            }
			catch
			{			  
			}            
            
      	    // Stages the chart image, case details, topic media, snapshots and images that the
      	    // current items need.
      	    AddPlayerItemsToCDArrayList(cd, showToGo);

			if (showToGo) 
			{		
				try 
				{			
                // Maps the NT version to a name. Major 5 with minor 0 is Windows 2000, other
                // minors of 5 are XP, 6 is Vista, and 3 and 4 give the NT names. Any other
                // platform or version stays Unknown, which leads to the manual-copy message below.
                OperatingSystem system = System.Environment.OSVersion;
				string winVersion = "Unknown";
				

				switch (system.Platform) 
				{				
					case PlatformID.Win32NT:
						switch (system.Version.Major) 
						{
							case 3:
								winVersion = "Windows NT 3.51";
								break;
							case 4:
								winVersion = "Windows NT 4.0";
								break;
							case 5:
								if (system.Version.Minor == 0)
								{
									winVersion = "Windows 2000";
								}
								else
								{
									winVersion = "Windows XP";
								}
								break;
							case 6:
								winVersion = "Windows Vista";
								break;
						}							
						break;
				}
                            
                // Under Mono (Unix) the recorder drives come from the XPBurn stand-in, as IMAPI gives them on XP and later.
                if (winVersion == "Windows XP" || winVersion == "Windows Vista" || system.Platform == PlatformID.Unix)
                {
                    if (cd.RecorderDrives.Count > 0)
                    {                        
                        // messageShown skips this prompt on the retry, after the user has already
                        // agreed to insert a disc.
                        if (messageShown || MessageBox.Show("When the recording process is complete, the CD will be ejected.  Do you wish to continue?", "Pelnero Dental Systems", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            XPBurn.XPBurnCD xpBurn = new XPBurn.XPBurnCD();
							DirectoryInfo downloadsDirectory = new DirectoryInfo(this.PatientEdTempFolder);
							DirectoryInfo cdDirectory = new DirectoryInfo(this.PatientEdTempCDFolder);
							// The CD copy is rebuilt from scratch unless both folders resolve to
							// the same path, as when both fall back to the working folder without
							// a patient. In that case nothing is deleted.
							if (cdDirectory.Exists && cdDirectory.FullName != downloadsDirectory.FullName)
							{
								cdDirectory.Delete(true);
								cdDirectory.Refresh();
							}
							// Copies the whole show folder, with all subfolders and overwriting,
							// into the CD staging folder. That tree is then added to the burn
							// list, rooted at the burner's drive letter.
							Copy(downloadsDirectory, cdDirectory, null, null, true);
							DirectoryInfo cdDir = new DirectoryInfo(this.PatientEdTempCDFolder);							
							AddFolder(cdDir, xpBurn, xpBurn.DriveLetter(xpBurn.BurnerDrive));                            
                            xpBurn.RecordDisc(false, true);
                        }                    
                    }
                    else
                    {
                        // No recorder was found, so the same wait-and-retry as above is offered.
                        if (MessageBox.Show(this, "Please insert a blank CD into your recordable media drive.  When the recording process is complete, the CD will be ejected.", "Pelnero Dental Systems", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            Cursor saveCursor = this.Cursor;
                            this.Cursor = Cursors.WaitCursor;
                            Thread.Sleep(20000);
                            this.Cursor = saveCursor;
                            messageShown = true;
                            LaunchBurnCD(true);
                            messageShown = false;
                        }
                    }                    
                }
                else
                {
                    // On unsupported versions the user is given the show folder path, so a disc
                    // can be made by hand.
                    MessageBox.Show(this, "This feature is only available on Windows XP operating systems.  You may copy the contents of the " + PatientEdTempFolder + " directory to manually create your own CD.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }                            
            }
            catch (Exception)
            {
                 // Any exception during version detection, copying or recording shows this
                 // message.
                 MessageBox.Show(this, "Error writing CD, there may be a hardware failure.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
			}
			else
			{
				LaunchShowFromPresenter();
			}		
		}		

		/// <summary>
		/// Adds every file under di to the burn list, recursing into subfolders before the files of
		/// the current folder. Each file's place on the disc is root plus its relative folder names
		/// and file name, so pated\welcome.xml under di becomes root\pated\welcome.xml.
		/// </summary>
		static void AddFolder(DirectoryInfo di, XPBurn.XPBurnCD cd, string root)
		{			
			DirectoryInfo[] dis = di.GetDirectories();
			for (int i=0;i<dis.Length;i++)
			{				
				// the folder's Name: under Mono a listed folder's ToString() is its full path, not its name
				Console.WriteLine("AddFolder: " + root + @"\" + dis[i].Name);
				AddFolder(dis[i], cd, root + @"\" + dis[i].Name);
			}

			FileInfo[] fis = di.GetFiles();
			for (int i=0;i<fis.Length;i++)
			{				
				Console.WriteLine(string.Format("AddFile: {0}, \t{1}", fis[i].FullName, root + @"\" + fis[i].Name));
				cd.AddFile(fis[i].FullName, root + @"\" + fis[i].Name);
			}
		}
		
		/// <summary>
		/// Recursively copies a folder tree. A non-null file or folder filter is trimmed and
		/// applied at every level, so a subfolder that fails the folder filter is not copied at
		/// all. The destination is created when missing, and subfolders are copied before files.
		/// With Overwrite false, an existing file makes CopyTo throw.
		/// </summary>
		public static void Copy(DirectoryInfo SourceDirectory, 
			DirectoryInfo DestinationDirectory, 
			string SourceDirectoryFilter, 
			string SourceFileFilter, 
			bool Overwrite)
		{			

			DirectoryInfo[] DirectoriesInSourceDir;
			FileInfo[] FilesInSourceDir;

			if (SourceFileFilter != null)
				FilesInSourceDir = SourceDirectory.GetFiles(SourceFileFilter.Trim());
			else
				FilesInSourceDir = SourceDirectory.GetFiles();

			if (SourceDirectoryFilter != null)
				DirectoriesInSourceDir = SourceDirectory.GetDirectories(SourceDirectoryFilter.Trim());
			else
				DirectoriesInSourceDir = SourceDirectory.GetDirectories();

			if (DestinationDirectory.Exists == false)
				DestinationDirectory.Create();

			foreach (DirectoryInfo DirectoryInSourceDir in DirectoriesInSourceDir)
			{
				Copy(DirectoryInSourceDir,
					new DirectoryInfo(DestinationDirectory.FullName + @"\" + DirectoryInSourceDir.Name),
					SourceDirectoryFilter,
					SourceFileFilter,
					Overwrite);
			}

			foreach (FileInfo FileInSourceDir in FilesInSourceDir)
			{
				FileInSourceDir.CopyTo(DestinationDirectory.FullName + @"\" + FileInSourceDir.Name, Overwrite);
			}

		}
		/// <summary>
		/// Starts the staged show.exe maximized from the patient's show folder. Any failure to
		/// start shows the same message, which speaks of a burn in progress.
		/// </summary>
		public void LaunchShowFromPresenter()
		{
            try 
            {
                // The working directory is the show folder, so relative paths in show.xml (such as
                // datapath "pated") resolve against it. The folder is named with this system's
                // separator: a new process is not started in a folder named with backslashes on Unix.
                Process showProcess = new Process();
                showProcess.StartInfo.FileName = PatientEdTempFolder + "show.exe";	
                showProcess.StartInfo.WorkingDirectory = PatientEdTempFolder.Replace('\\', Path.DirectorySeparatorChar);
                showProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                showProcess.StartInfo.CreateNoWindow = false;
                showProcess.Start();
            }
            catch (Exception)
            {
               MessageBox.Show("Unable to launch the Show while a CD is being burned.  Please wait for the CD burning process to finish before launching the Show.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }		
		}

		/// <summary>
		/// Renders the patient's chart for the show as a 1024 by 768 JPEG named
		/// &lt;patientId&gt;Chart.JPG in the staged pated folder. An existing file is kept, so the
		/// image is made once per patient folder until the working folder is cleared at the next
		/// construction. The view shows the treatment plan, limited to the current case when one is
		/// set. Errors show the full exception text.
		/// </summary>
		public void GetChartImage()
		{		
			try 
			{				
				string jPegFile = this.PatientEdTempPatEdFolder + m_selectedPatient.PatientId + "Chart.JPG";
				if (System.IO.File.Exists(jPegFile))
				{ 
					return;
				}
			
				IChartEngine chart = new Rallato2DTeethControl();
				int imageW = 1024;
				int imageH = 768;
				Bitmap bitmap = new Bitmap(imageW, imageH);
				PresenterProgressFilter ppf = new PresenterProgressFilter(m_selectedPatient.Progress.Items);
				ppf.ViewTreatementPlan = true;
				if (CurrentCase != null)
				{
					ppf.ViewByCase = CurrentCase;
				}
				else
				{					
					ppf.ViewByCase = null;
				}
				// The mouth filter is given to the chart before the filter is reset to the default
				// charting state, and painting comes last.
				chart.Mouth = ppf.MouthFilter;			
				ppf.SetToDefaultChartingState();			
				chart.PaintToBitmap(bitmap);
				using (FileStream jPegStream = File.Create(jPegFile)) bitmap.Save(jPegStream, System.Drawing.Imaging.ImageFormat.Jpeg);
			}			
			catch(Exception e)
			{				
				string msg = e.ToString();
				string caption = "error";
				MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Writes casedetails.htm for the current case into the staged pated folder through the
		/// hosting form. Does nothing without a case.
		/// </summary>
		public void CreateCaseDetailsXML()
		{
			if (CurrentCase != null)
			{
				string caseDetailsHTM = PatientEdTempPatEdFolder + "casedetails.htm";		
				((PresenterMainForm)this.ParentForm).CreateCaseDetailHTML(CurrentCase, caseDetailsHTM);
			}
		}

		/// <summary>
		/// Appends a treatmentplan element with insurance details to the document root. Without a
		/// saved patient the element stays empty. Carrier names come first; then, for primary and
		/// separately for secondary coverage, eight patient values and eight family values follow.
		/// </summary>
		public void GetInsuranceBenefitsDetails(XmlDocument xmlDoc)
		{		
			XmlElement node = xmlDoc.CreateElement("treatmentplan");							
			XmlNode dataRoot = xmlDoc.DocumentElement;
			dataRoot.AppendChild(node);			

			if (m_selectedPatient != null && m_selectedPatient.PatientId > 0)
			{							
				InsCarrierRecord carrier = new InsCarrierRecord(Patient.PrimInsured.InsPlanId);
				XmlElement insCompany1 = xmlDoc.CreateElement( "InsuranceCompany1" );
				XmlText insCompany1_value = xmlDoc.CreateTextNode( carrier.CompanyName );
				node.AppendChild( insCompany1 );
				insCompany1.AppendChild( insCompany1_value );

				carrier = new InsCarrierRecord(Patient.SecInsured.InsPlanId);
				XmlElement insCompany2 = xmlDoc.CreateElement( "InsuranceCompany2" );
				XmlText insCompany2_value = xmlDoc.CreateTextNode( carrier.CompanyName );
				node.AppendChild( insCompany2 );
				insCompany2.AppendChild( insCompany2_value );

				InsuranceEstimator insEstimator = new InsuranceEstimator(Patient.PatientId);
				// A fixed en-US culture makes annual benefits read as US currency on every
				// machine, so 1500 becomes $1,500.00. The other amounts are rounded to two
				// decimals with to-even rounding and invariant format, so 2.345 becomes 2.34 and
				// 2.355 becomes 2.36.
				System.Globalization.NumberFormatInfo nmi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

				if (insEstimator.HasPrimaryInsurance())
				{					
					InsuranceBenefits insBenefits = insEstimator.PatientPrimInsBenefits;
					XmlElement pat1st_BE_entry = xmlDoc.CreateElement( "PatPriBenExpL" );
					XmlText pat1st_BE_value = xmlDoc.CreateTextNode( DateUtilities.DateToString(insBenefits.benefitsExpire));
					node.AppendChild( pat1st_BE_entry );
					pat1st_BE_entry.AppendChild( pat1st_BE_value );						

					XmlElement pat1st_Bal = xmlDoc.CreateElement( "PatPriAnnualBenL" );
					XmlText pat1st_Bal_value = xmlDoc.CreateTextNode( insBenefits.AnnualPlanBenefits.ToString("C",nmi));
					node.AppendChild( pat1st_Bal );
					pat1st_Bal.AppendChild( pat1st_Bal_value );

					XmlElement pat1st_paid = xmlDoc.CreateElement( "PatPriPaidBenYTDL" );
					XmlText pat1st_paid_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.paidBenefitsYTD , 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_paid );
					pat1st_paid.AppendChild( pat1st_paid_value );

					XmlElement pat1st_PendIns = xmlDoc.CreateElement( "PatPriPendInsEstYTDL" );
					XmlText pat1st_PendIns_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_PendIns );
					pat1st_PendIns.AppendChild( pat1st_PendIns_value );

					XmlElement pat1st_Est = xmlDoc.CreateElement( "PatPriEstBenYTDL" );
					XmlText pat1st_Est_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_Est );
					pat1st_Est.AppendChild( pat1st_Est_value );

					XmlElement pat1st_StdDed = xmlDoc.CreateElement( "PatPriStandardL" );
					XmlText pat1st_StdDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_StdDed );
					pat1st_StdDed.AppendChild( pat1st_StdDed_value );

					XmlElement pat1st_PrevDed = xmlDoc.CreateElement( "PatPriPreventiveL" );
					XmlText pat1st_PrevDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_PrevDed );
					pat1st_PrevDed.AppendChild( pat1st_PrevDed_value );

					XmlElement pat1st_OthDed = xmlDoc.CreateElement( "PatPriOtherL" );
					XmlText pat1st_OthDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_OthDed );
					pat1st_OthDed.AppendChild( pat1st_OthDed_value );	
						
				
					// The family block repeats the same element pattern with a Fam prefix.
					insBenefits = insEstimator.FamilyPrimInsBenefits;
					XmlElement fam1st_BE_entry = xmlDoc.CreateElement( "FamPriBenExpL" );
					XmlText fam1st_BE_value = xmlDoc.CreateTextNode( DateUtilities.DateToString(insBenefits.benefitsExpire));
					node.AppendChild( fam1st_BE_entry );
					fam1st_BE_entry.AppendChild( fam1st_BE_value );						

					XmlElement fam1st_Bal = xmlDoc.CreateElement( "FamPriAnnualBenL" );
					XmlText fam1st_Bal_value = xmlDoc.CreateTextNode( insBenefits.AnnualPlanBenefits.ToString("C",nmi));
					node.AppendChild( fam1st_Bal );
					fam1st_Bal.AppendChild( fam1st_Bal_value );

					XmlElement fam1st_paid = xmlDoc.CreateElement( "FamPriPaidBenYTDL" );
					XmlText fam1st_paid_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.paidBenefitsYTD , 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_paid );
					fam1st_paid.AppendChild( fam1st_paid_value );

					XmlElement fam1st_PendIns = xmlDoc.CreateElement( "FamPriPendInsEstYTDL" );
					XmlText fam1st_PendIns_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_PendIns );
					fam1st_PendIns.AppendChild( fam1st_PendIns_value );

					XmlElement fam1st_Est = xmlDoc.CreateElement( "FamPriEstBenYTDL" );
					XmlText fam1st_Est_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_Est );
					fam1st_Est.AppendChild( fam1st_Est_value );

					XmlElement fam1st_StdDed = xmlDoc.CreateElement( "FamPriStandardL" );
					XmlText fam1st_StdDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_StdDed );
					fam1st_StdDed.AppendChild( fam1st_StdDed_value );

					XmlElement fam1st_PrevDed = xmlDoc.CreateElement( "FamPriPreventiveL" );
					XmlText fam1st_PrevDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_PrevDed );
					fam1st_PrevDed.AppendChild( fam1st_PrevDed_value );

					XmlElement fam1st_OthDed = xmlDoc.CreateElement( "FamPriOtherL" );
					XmlText fam1st_OthDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_OthDed );
					fam1st_OthDed.AppendChild( fam1st_OthDed_value );	
				}

				// Secondary coverage uses the Sec element names, and its blocks are written only
				// when the estimator reports secondary insurance.
				if (insEstimator.HasSecondaryInsurance())
				{										
					InsuranceBenefits insBenefits = insEstimator.PatientSecondaryInsBenefits;
					XmlElement pat1st_BE_entry = xmlDoc.CreateElement( "PatSecBenExpL" );
					XmlText pat1st_BE_value = xmlDoc.CreateTextNode( DateUtilities.DateToString(insBenefits.benefitsExpire));
					node.AppendChild( pat1st_BE_entry );
					pat1st_BE_entry.AppendChild( pat1st_BE_value );						

					XmlElement pat1st_Bal = xmlDoc.CreateElement( "PatSecAnnualBenL" );
					XmlText pat1st_Bal_value = xmlDoc.CreateTextNode( insBenefits.AnnualPlanBenefits.ToString("C",nmi));
					node.AppendChild( pat1st_Bal );
					pat1st_Bal.AppendChild( pat1st_Bal_value );

					XmlElement pat1st_paid = xmlDoc.CreateElement( "PatSecPaidBenYTDL" );
					XmlText pat1st_paid_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.paidBenefitsYTD , 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_paid );
					pat1st_paid.AppendChild( pat1st_paid_value );

					XmlElement pat1st_PendIns = xmlDoc.CreateElement( "PatSecPendInsEstYTDL" );
					XmlText pat1st_PendIns_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_PendIns );
					pat1st_PendIns.AppendChild( pat1st_PendIns_value );

					XmlElement pat1st_Est = xmlDoc.CreateElement( "PatSecEstBenYTDL" );
					XmlText pat1st_Est_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_Est );
					pat1st_Est.AppendChild( pat1st_Est_value );

					XmlElement pat1st_StdDed = xmlDoc.CreateElement( "PatSecStandardL" );
					XmlText pat1st_StdDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_StdDed );
					pat1st_StdDed.AppendChild( pat1st_StdDed_value );

					XmlElement pat1st_PrevDed = xmlDoc.CreateElement( "PatSecPreventiveL" );
					XmlText pat1st_PrevDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_PrevDed );
					pat1st_PrevDed.AppendChild( pat1st_PrevDed_value );

					XmlElement pat1st_OthDed = xmlDoc.CreateElement( "PatSecOtherL" );
					XmlText pat1st_OthDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( pat1st_OthDed );
					pat1st_OthDed.AppendChild( pat1st_OthDed_value );	
						
				
					insBenefits = insEstimator.FamilySecondaryInsBenefits;
					XmlElement fam1st_BE_entry = xmlDoc.CreateElement( "FamSecBenExpL" );
					XmlText fam1st_BE_value = xmlDoc.CreateTextNode( DateUtilities.DateToString(insBenefits.benefitsExpire));
					node.AppendChild( fam1st_BE_entry );
					fam1st_BE_entry.AppendChild( fam1st_BE_value );						

					XmlElement fam1st_Bal = xmlDoc.CreateElement( "FamSecAnnualBenL" );
					XmlText fam1st_Bal_value = xmlDoc.CreateTextNode( insBenefits.AnnualPlanBenefits.ToString("C",nmi));
					node.AppendChild( fam1st_Bal );
					fam1st_Bal.AppendChild( fam1st_Bal_value );

					XmlElement fam1st_paid = xmlDoc.CreateElement( "FamSecPaidBenYTDL" );
					XmlText fam1st_paid_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.paidBenefitsYTD , 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_paid );
					fam1st_paid.AppendChild( fam1st_paid_value );

					XmlElement fam1st_PendIns = xmlDoc.CreateElement( "FamSecPendInsEstYTDL" );
					XmlText fam1st_PendIns_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.pendingInsEstYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_PendIns );
					fam1st_PendIns.AppendChild( fam1st_PendIns_value );

					XmlElement fam1st_Est = xmlDoc.CreateElement( "FamSecEstBenYTDL" );
					XmlText fam1st_Est_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.EstBenefitsRemainingYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_Est );
					fam1st_Est.AppendChild( fam1st_Est_value );

					XmlElement fam1st_StdDed = xmlDoc.CreateElement( "FamSecStandardL" );
					XmlText fam1st_StdDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.StandardDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_StdDed );
					fam1st_StdDed.AppendChild( fam1st_StdDed_value );

					XmlElement fam1st_PrevDed = xmlDoc.CreateElement( "FamSecPreventiveL" );
					XmlText fam1st_PrevDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.PreventiveDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_PrevDed );
					fam1st_PrevDed.AppendChild( fam1st_PrevDed_value );

					XmlElement fam1st_OthDed = xmlDoc.CreateElement( "FamSecOtherL" );
					XmlText fam1st_OthDed_value = xmlDoc.CreateTextNode( decimal.Round(insBenefits.OtherDeductibleOwedYTD, 2).ToString(System.Globalization.NumberFormatInfo.InvariantInfo) );
					node.AppendChild( fam1st_OthDed );
					fam1st_OthDed.AppendChild( fam1st_OthDed_value );						
				}
			}
		}

		/// <summary>
		/// Builds show.xml in the patient's show folder. Its Root holds dentistinfo, patientinfo, a
		/// pated element with the welcome entry and item entries, treatmentplan, and datapath
		/// "pated". Dentist and patient details are filled only for a saved patient. insurance.bin
		/// is then copied from the show program folder into the patient education folder,
		/// overwriting it. With the Presenter ShowLog setting on, console output goes to a log file
		/// for the duration.
		/// </summary>
		private void WriteXML()
		{
			StreamWriter log = null;
			TextWriter consoleOut = Console.Out;
			if (RegFuncs.GetAppSettingsBool("Presenter", "ShowLog", false)) 
			{
				log = new StreamWriter(@"c:\caseoutlinelog.txt");			
				Console.SetOut(log);
			}
			try 
			{			
				string xmlSettingsFile = PatientEdTempFolder + "show.xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				try 
				{
					// An existing file is replaced with an empty Root skeleton and reloaded; a
					// missing file is created the same way.
					xmlDoc.Load(xmlSettingsFile);
					xmlDoc.RemoveAll();
					XmlTextWriter writer = new XmlTextWriter(xmlSettingsFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;             
					writer.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root");
					writer.Close();
					xmlDoc.Load(xmlSettingsFile);
				} 
				catch (System.IO.FileNotFoundException) 
				{
					Console.WriteLine("In file not found exception");
					XmlTextWriter writer = new XmlTextWriter(xmlSettingsFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;             
					writer.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root");
					writer.Close();
					xmlDoc.Load(xmlSettingsFile);
				}
				catch (Exception)
				{
					// Any other load failure leaves the document without a root. The first append
					// below then throws, and the outer catch ends the method.
					Console.WriteLine("General exception");
				}							
							
				Console.WriteLine("After file creation");
				XmlNode dataRoot = xmlDoc.DocumentElement;
				XmlElement dentistInfo = xmlDoc.CreateElement("dentistinfo");							
				dataRoot.AppendChild(dentistInfo);
				if (m_selectedPatient != null && m_selectedPatient.PatientId > 0) 
				{			
					AddDentistInfoToXMLFile(dentistInfo, xmlDoc); 
				}
				Console.WriteLine("After dentist info to xml file");
				XmlElement patientInfo = xmlDoc.CreateElement("patientinfo");							
				dataRoot.AppendChild(patientInfo);
				if (m_selectedPatient != null && m_selectedPatient.PatientId > 0) 
				{								
					AddPatientInfoToXMLFile(patientInfo, xmlDoc); 
				}
				Console.WriteLine("After Patient info to xml file");
				XmlElement mediaChild = xmlDoc.CreateElement("pated");			
				dataRoot.AppendChild(mediaChild);				
				AddWelcomePageToXMLFile(mediaChild, xmlDoc);
				Console.WriteLine("After welcome page setup to xml file");
				AddPlayerItemsToXMLFile(mediaChild, xmlDoc);
				Console.WriteLine("After add playerItems to xml file");
				GetInsuranceBenefitsDetails(xmlDoc);
				Console.WriteLine("After Get Insurance benefits");
				XmlElement datapath = xmlDoc.CreateElement("datapath");
				dataRoot.AppendChild(datapath);
				datapath.InnerText = "pated";
				xmlDoc.Save(xmlSettingsFile);
				Console.WriteLine("After save xml file");
				System.IO.File.Copy(FlashPresenterFolder + "insurance.bin", PatientEducationFolder + "insurance.bin",true);				
			}
			catch (Exception e)
			{				
				Console.WriteLine("In main exception:" + e.Message);
				WriteError(e.ToString());
			}
			// Console output is restored after the try, so it is restored on both the success path
			// and the handled-error path.
			if (log != null) 
			{
				Console.SetOut(consoleOut);
				log.Close();
			}
		}

		/// <summary>
		/// Same document layout as WriteXML, but without the logging and the patient checks.
		/// insurance.bin is copied only when the patient education folder lacks it.
		/// </summary>
		private void WriteXMLOld()
		{
			try 
			{			
				string xmlSettingsFile = PatientEdTempFolder + "show.xml";
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				try 
				{
					xmlDoc.Load(xmlSettingsFile);
					xmlDoc.RemoveAll();
					XmlTextWriter writer = new XmlTextWriter(xmlSettingsFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;             
					writer.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root");
					writer.Close();
					xmlDoc.Load(xmlSettingsFile);
				} 
				catch (System.IO.FileNotFoundException) 
				{
					XmlTextWriter writer = new XmlTextWriter(xmlSettingsFile,System.Text.Encoding.UTF8);
					writer.Formatting = System.Xml.Formatting.Indented;             
					writer.WriteProcessingInstruction("xml","version='1.0' encoding='UTF-8'");
					writer.WriteStartElement("Root");
					writer.Close();
					xmlDoc.Load(xmlSettingsFile);
				}
				
								
				XmlNode dataRoot = xmlDoc.DocumentElement;
				XmlElement dentistInfo = xmlDoc.CreateElement("dentistinfo");							
				dataRoot.AppendChild(dentistInfo);
				AddDentistInfoToXMLFile(dentistInfo, xmlDoc); 
				XmlElement patientInfo = xmlDoc.CreateElement("patientinfo");							
				dataRoot.AppendChild(patientInfo);
				AddPatientInfoToXMLFile(patientInfo, xmlDoc); 

				XmlElement mediaChild = xmlDoc.CreateElement("pated");			
				dataRoot.AppendChild(mediaChild);				
				AddWelcomePageToXMLFile(mediaChild, xmlDoc);
				AddPlayerItemsToXMLFile(mediaChild, xmlDoc);
				GetInsuranceBenefitsDetails(xmlDoc);
				XmlElement datapath = xmlDoc.CreateElement("datapath");
				dataRoot.AppendChild(datapath);
				datapath.InnerText = "pated";
				xmlDoc.Save(xmlSettingsFile);

				bool fileExists = System.IO.File.Exists(PatientEducationFolder + "insurance.bin");
				if (!fileExists)
				{
					System.IO.File.Copy(FlashPresenterFolder + "insurance.bin", PatientEducationFolder + "insurance.bin",true);				
				}
			}
			catch (Exception e)
			{
				WriteError(e.ToString());
			}
		}

		/// <summary>
		/// Reads Welcome.xml from the patient education folder. When its first enableWelcomePage
		/// element reads exactly "true", welcome.bin is copied there from the show program folder
		/// if missing, and a nameWelcome entry pointing at it is added. The first image element
		/// names a file that is copied into the staged pated folder if not already there. Any
		/// error, such as a missing Welcome.xml, leaves the show without a welcome entry.
		/// </summary>
		public void AddWelcomePageToXMLFile(XmlElement mediaNode, XmlDocument xmlDoc)
		{						
			// Check welcome settings
			string welcomeXML = PatientEducationFolder + "Welcome.xml";			
			try
			{
				XmlDocument xmlDoc2 = new XmlDocument();
				xmlDoc2.XmlResolver = null;
				xmlDoc2.Load(welcomeXML);
				XmlNodeList nodelist = xmlDoc2.GetElementsByTagName("enableWelcomePage");
				if (nodelist != null && nodelist[0] != null)
				{
					string enableWelcome = nodelist[0].InnerText;
					if (enableWelcome == "true")
					{						
						if (!System.IO.File.Exists(PatientEducationFolder + "welcome.bin"))
						{
							System.IO.File.Copy(FlashPresenterFolder + "welcome.bin", PatientEducationFolder + "welcome.bin",true);									
						}						

						XmlElement mediaChild = xmlDoc.CreateElement("nameWelcome");
						mediaNode.AppendChild(mediaChild);
						mediaChild.SetAttribute("display","WELCOME");
						mediaChild.SetAttribute("file","welcome.bin");						
					}
				}
				nodelist = xmlDoc2.GetElementsByTagName("image");
				if (nodelist != null && nodelist[0] != null)
				{
					string useDefaultImg = nodelist[0].InnerText;
					if (!File.Exists(PatientEdTempPatEdFolder + useDefaultImg))
					{
						if (System.IO.File.Exists(PatientEducationFolder + useDefaultImg))
						{
							System.IO.File.Copy(PatientEducationFolder + useDefaultImg, PatientEdTempPatEdFolder + useDefaultImg, true);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public void AddDentistInfoToXMLFile(XmlElement dentistInfo, XmlDocument xmlDoc)
		{				
			// Details come from the patient's primary provider record. Elements are appended in
			// the order company, phone1, address1, address2, address3, and address3 joins city,
			// state and zip with spaces.
			ProviderRecord dentist = new ProviderRecord(m_selectedPatient.PrimaryProviderId);
			XmlElement phone1 = xmlDoc.CreateElement("phone1");
			XmlElement address1 = xmlDoc.CreateElement("address1");
			XmlElement address2 = xmlDoc.CreateElement("address2");
			XmlElement address3 = xmlDoc.CreateElement("address3");
			XmlElement company = xmlDoc.CreateElement("company");
			XmlText companyValue = xmlDoc.CreateTextNode(dentist.Name_FML);
			dentistInfo.AppendChild(company);
			company.AppendChild(companyValue);						
			XmlText phone1Value = xmlDoc.CreateTextNode(dentist.Phone);
			dentistInfo.AppendChild(phone1);
			phone1.AppendChild(phone1Value);			
			XmlText address1Value = xmlDoc.CreateTextNode(dentist.Street);
			dentistInfo.AppendChild(address1);
			address1.AppendChild(address1Value);
			XmlText address2Value = xmlDoc.CreateTextNode(dentist.Street);
			dentistInfo.AppendChild(address2);
			address2.AppendChild(address2Value);
			XmlText address3Value = xmlDoc.CreateTextNode(dentist.City + " " + dentist.State + " " + dentist.Zip);		
			dentistInfo.AppendChild(address3);
			address3.AppendChild(address3Value);
		}

		public void AddPatientInfoToXMLFile(XmlElement patientInfo, XmlDocument xmlDoc)
		{				
			// The patient's address and phone come from the address record linked to the extra
			// patient information. address3 is the city, a comma, then state and zip.
			MorePatientInfoRecord mpi = new MorePatientInfoRecord(m_selectedPatient.PatientId);
			if (mpi == null) { return; }
			
			XmlElement name = xmlDoc.CreateElement("name");
			XmlText nameValue = xmlDoc.CreateTextNode(m_selectedPatient.Name_FML);
			patientInfo.AppendChild(name);
			name.AppendChild(nameValue);
			XmlElement address1 = xmlDoc.CreateElement("address1");

			AddressRecord a = new AddressRecord(mpi.AddressId);
			XmlText address1Value = xmlDoc.CreateTextNode(a.Street);
			XmlText address2Value = xmlDoc.CreateTextNode(a.Street);
			XmlText address3Value = xmlDoc.CreateTextNode(a.City + ", " + a.State + " " + a.Zip);

			patientInfo.AppendChild(address1);
			address1.AppendChild(address1Value);

			XmlElement address2 = xmlDoc.CreateElement("address2");
			patientInfo.AppendChild(address2);
			address2.AppendChild(address2Value);

			XmlElement address3 = xmlDoc.CreateElement("address3");
			patientInfo.AppendChild(address3);
			address3.AppendChild(address3Value);

			XmlElement phone1 = xmlDoc.CreateElement("phone1");
			XmlText phone1Value = xmlDoc.CreateTextNode(a.Phone);
			patientInfo.AppendChild(phone1);
			phone1.AppendChild(phone1Value);			
		}

		/// <summary>
		/// Sorts the items first so entries follow the outline order, then writes one entry per
		/// item the show can play. Those are the chart image (rendered on the spot), insurance.bin,
		/// casedetails.htm (created if missing), a topic's media file when it has one, a snapshot
		/// under snapshots, and an image file. Arch, model, consent and movie items add no entry.
		/// </summary>
		public void AddPlayerItemsToXMLFile(XmlElement mediaNode, XmlDocument xmlDoc)
		{						
			SortPlayerItemsByVisiblePosition();
			int count = 0;
			foreach (PlayerItem pi in PlayerItems)
			{				
				switch (pi.PlayerItemType) 
				{
					case EPlayerItemType.Charting:
						if (m_selectedPatient != null)
						{
							GetChartImage();
							XmlElement mediaChild = xmlDoc.CreateElement("name" + count);
							mediaNode.AppendChild(mediaChild);
							mediaChild.SetAttribute("display","Chart");
							mediaChild.SetAttribute("file", m_selectedPatient.PatientId + "Chart.JPG");
						}
						break;
					case EPlayerItemType.InsuranceBenefits:
						if (m_selectedPatient != null)
						{							
							XmlElement mediaChild = xmlDoc.CreateElement("name" + count);
							mediaNode.AppendChild(mediaChild);
							mediaChild.SetAttribute("display","Insurance Benefit Information");
							mediaChild.SetAttribute("file", "insurance.bin");						
						}
						break;
					case EPlayerItemType.CaseDetial:
						if (m_selectedPatient != null)
						{	
							if (!System.IO.File.Exists(PatientEdTempPatEdFolder + "casedetails.htm"))
							{							
								CreateCaseDetailsXML();
							}
							XmlElement mediaChild = xmlDoc.CreateElement("name" + count);
							mediaNode.AppendChild(mediaChild);
							mediaChild.SetAttribute("display","Case Detail");
							mediaChild.SetAttribute("file", "casedetails.htm");						
							// Clears the attributes of any casedetails.htm in the show program
							// folder.
							if (System.IO.File.Exists(FlashPresenterFolder + "casedetails.htm"))
							{ 
								System.IO.File.SetAttributes(FlashPresenterFolder + "casedetails.htm", FileAttributes.Normal);			
							}
						}
						break;
					case EPlayerItemType.Topic:
						PETopicRecord ptr = new PETopicRecord();
						ptr.Load(pi.TopicID);
						if (ptr.MultimediaFileName.Length>0)
						{
							XmlElement mediaChild = xmlDoc.CreateElement("name" + count);
							mediaNode.AppendChild(mediaChild);
							mediaChild.SetAttribute("display",ptr.Title);						
							mediaChild.SetAttribute("file", ptr.MultimediaFileName);						
						}
						break;
					case EPlayerItemType.SnapShot:
						XmlElement snapShotChild = xmlDoc.CreateElement("name" + count);
						mediaNode.AppendChild(snapShotChild);
						snapShotChild.SetAttribute("display", pi.Description);						
						snapShotChild.SetAttribute("file", @"\snapshots\" + pi.File);
						break;
					case EPlayerItemType.Image:
						XmlElement imgChild = xmlDoc.CreateElement("name" + count);
						mediaNode.AppendChild(imgChild);
						imgChild.SetAttribute("display", pi.Description);						
						imgChild.SetAttribute("file", pi.File);
						break;
				}
			}
		}

		/// <summary>
		/// Bubble sort on VisiblePosition. Items swap only when the later one has a strictly
		/// smaller position, so items with equal positions keep their order. For example, positions
		/// 2, 0, 1 become 0, 2, 1 and then 0, 1, 2 within the first pass.
		/// </summary>
		private void SortPlayerItemsByVisiblePosition()
		{
			int n = PlayerItems.Count;
			for(int i=0;i<n-1;++i)
			{
				for(int j=0;j<n-1-i;++j)
				{
					PlayerItem p2 = (PlayerItem)PlayerItems[j+1];
					PlayerItem p1 = (PlayerItem)PlayerItems[j];
					if (p2.VisiblePosition < p1.VisiblePosition)
					{
						PlayerItem temp = (PlayerItem)PlayerItems[j];
						PlayerItems[j] = PlayerItems[j+1];
						PlayerItems[j+1] = temp;
					}
				}
			}
		}

		private void WriteError(string str)
		{
		}

		/// <summary>
		/// Bin folder for the Flash player installer under PatShow_&lt;patientId&gt;; null when no
		/// patient is set.
		/// </summary>
		private string PatientEdTempFolderBin
		{
			get
			{
				if(m_PatEdTempFolderBin==null && m_selectedPatient!=null)
				{
					m_PatEdTempFolderBin = WorkingFolder + @"\PatShow_" + m_selectedPatient.PatientId + @"\bin\";
					if (!Directory.Exists(m_PatEdTempFolderBin))
					{
						try
						{
							Directory.CreateDirectory(m_PatEdTempFolderBin);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_PatEdTempFolderBin + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Something bad and unexpected happened in PatientEducationFolderBin");
						}
					}
				}
				return m_PatEdTempFolderBin;
			}
		}

		/// <summary>
		/// The pated data folder inside the show folder. It is
		/// PatShow_&lt;patientId&gt;_&lt;caseId&gt;\pated\ when the case id is above zero,
		/// PatShow_&lt;patientId&gt;\pated\ otherwise, and the working folder itself without a
		/// patient. Cached until a patient or case change clears it.
		/// </summary>
		public string PatientEdTempPatEdFolder
		{
			get
			{
				if (m_PatEdTempPatEdFolder==null)
				{
					if (m_selectedPatient != null)
					{				
						if (CurrentCase != null && CurrentCase.CaseId > 0)
						{
							m_PatEdTempPatEdFolder = WorkingFolder + @"PatShow_" + m_selectedPatient.PatientId + "_" + CurrentCase.CaseId + @"\pated\";
						}
						else
						{
							m_PatEdTempPatEdFolder = WorkingFolder + @"PatShow_" + m_selectedPatient.PatientId + @"\pated\";
						}
					}
					else
					{
						m_PatEdTempPatEdFolder = this.WorkingFolder;
					}

					if (!Directory.Exists(m_PatEdTempPatEdFolder))
					{
						try
						{
							Directory.CreateDirectory(m_PatEdTempPatEdFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_PatEdTempPatEdFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Something bad and unexpected happened in PatientEducationTempPatEdFolder");
						}
					}
				}
				return m_PatEdTempPatEdFolder;
			}
		}

        /// <summary>
        /// Snapshot folder inside the pated folder; without a patient it is a Snapshots folder in
        /// the working folder. Only a patient change clears this cache.
        /// </summary>
        public string PatientEdTempPatEdSnapshotsFolder
        {
            get
            {
                if (m_PatEdTempPatEdSnapshotFolder == null)
                {
                    if (m_selectedPatient != null)
                    {
                        m_PatEdTempPatEdSnapshotFolder = PatientEdTempPatEdFolder + @"SnapShots\";
                    }
                    else
                    {
						m_PatEdTempPatEdSnapshotFolder = WorkingFolder + @"Snapshots\";
                    }

                    if (!Directory.Exists(m_PatEdTempPatEdSnapshotFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(m_PatEdTempPatEdSnapshotFolder);
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            Console.WriteLine("Error" + e.Message);
                            string str = "Not authorized to create the directory " + m_PatEdTempPatEdSnapshotFolder + ".";
                            MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return "";
                        }
                        catch (System.IO.IOException e)
                        {
                            Console.WriteLine("Error" + e.Message);
                            MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return "";
                        }
                        catch
                        {
                            Console.WriteLine("Something bad and unexpected happened in m_PatEdTempPatEdSnapshotFolder");
                        }
                    }
                }
                return m_PatEdTempPatEdSnapshotFolder;
            }
        }
		
		/// <summary>
		/// CD staging folder PatShowCD_&lt;patientId&gt;\, keyed by patient only, so burns for
		/// different cases of one patient reuse it. LaunchBurnCD deletes it before copying whenever
		/// it differs from the show folder.
		/// </summary>
		public string PatientEdTempCDFolder
		{
			get
			{
				if (m_PatEdTempCDFolder==null)
				{
					if (m_selectedPatient != null)
					{
						m_PatEdTempCDFolder = WorkingFolder + @"PatShowCD_" + m_selectedPatient.PatientId + @"\";
					}
					else
					{
						m_PatEdTempCDFolder = this.WorkingFolder;
					}

					if (!Directory.Exists(m_PatEdTempCDFolder))
					{
						try
						{
							Directory.CreateDirectory(m_PatEdTempCDFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_PatEdTempCDFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
						}
					}
				}
				return m_PatEdTempCDFolder;
			}
		}

		/// <summary>
		/// Root of the staged show. show.exe, show.xml, autorun.inf and the pated subfolder live
		/// here; LaunchShowFromPresenter starts from it, and it is what gets copied for a disc.
		/// </summary>
		public string PatientEdTempFolder
		{
			get
			{
				if (m_PatEdTempFolder==null)
				{
					if (m_selectedPatient != null)
					{										
						if (CurrentCase != null && CurrentCase.CaseId > 0)
						{
							// The case id is appended after the patient id with an underscore
							// separator. For example, patient 12 with case 3 gives "PatShow_12_3\",
							// and patient 1 with case 23 gives "PatShow_1_23\".
							m_PatEdTempFolder = WorkingFolder + @"PatShow_" + m_selectedPatient.PatientId + "_" + CurrentCase.CaseId + @"\";
						}
						else
						{
                            m_PatEdTempFolder = WorkingFolder + @"PatShow_" + m_selectedPatient.PatientId + @"\";
						}
					}
					else
					{
						m_PatEdTempFolder = this.WorkingFolder;
					}

					if (!Directory.Exists(m_PatEdTempFolder))
					{
						try
						{
							Directory.CreateDirectory(m_PatEdTempFolder);
						}
						catch (UnauthorizedAccessException e)
						{
							Console.WriteLine("Error" + e.Message);
							string str = "Not authorized to create the directory " +	m_PatEdTempFolder + ".";
							MessageBox.Show(str, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch (System.IO.IOException e)
						{
							Console.WriteLine("Error" + e.Message);
							MessageBox.Show(e.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch
						{
							Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
						}
					}
				}
				return m_PatEdTempFolder;
			}
		}

        /// <summary>
        /// Puts the media each item needs into the staged folders: the rendered chart,
        /// casedetails.htm, each topic's media from the patient education folder, snapshots into
        /// the snapshot folder, and images into the pated folder. Copies overwrite, and sources
        /// that do not exist are skipped.
        /// </summary>
        public void AddPlayerItemsToCDArrayList(XPBurn.XPBurnCD xpBurnCD, bool showToGo)
        {
            foreach (PlayerItem pi in PlayerItems)
            {
                switch (pi.PlayerItemType)
                {
                    case EPlayerItemType.Charting:
                        if (m_selectedPatient != null)
                        {					
                            GetChartImage();
                        }
                        break;
                    case EPlayerItemType.CaseDetial:
                        if (m_selectedPatient != null)
                        {	
                            if (!System.IO.File.Exists(this.PatientEdTempPatEdFolder + "casedetails.htm"))
                            {							
                                this.CreateCaseDetailsXML();
                            }						
                            if (File.Exists(FlashPresenterFolder + "casedetails.htm"))
                            { 
                                System.IO.File.SetAttributes(FlashPresenterFolder + "casedetails.htm", FileAttributes.Normal);			
                            }
                        }
                        break;
                    case EPlayerItemType.Topic:
                        PETopicRecord ptr = new PETopicRecord();
                        ptr.Load(pi.TopicID);
                        if (ptr != null)
                        {                            
                            if (System.IO.File.Exists(PatientEducationFolder + ptr.MultimediaFileName))
                            {                           
                                System.IO.File.Copy(PatientEducationFolder + ptr.MultimediaFileName, PatientEdTempPatEdFolder + ptr.MultimediaFileName, true);
                            }
                        }
                        break;
                    case EPlayerItemType.SnapShot:
                        if (System.IO.File.Exists(pi.FilePath))
                        {
                            System.IO.File.Copy(pi.FilePath, this.PatientEdTempPatEdSnapshotsFolder + pi.File, true);
                        }
                        break;
                    case EPlayerItemType.Image:
                        if (System.IO.File.Exists(pi.FilePath))
                        {
                            System.IO.File.Copy(pi.FilePath, this.PatientEdTempPatEdFolder + pi.File, true);
                        }
                        break;
                }
            }        
        }
		#endregion
	}
}
