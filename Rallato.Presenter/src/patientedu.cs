/*
 * Lists patient education topics in an explorer bar, one group per sorted category record and then
 * a final group for category 100, and runs topic setup, deletion, display and case presentation
 * additions from a toolbar. buildPresentationList fills the groups and activates the first topic.
 * Item clicks and toolbar handlers keep TopicID in step with the active item by loading a
 * PETopicRecord from the item's key. Showing a topic raises ItemDoubleClickedEvent with a pe_args
 * whose URL joins the lazily created content folder and the topic's file name, and deleting raises
 * removeItemEvent before the record goes. The four topic-specific buttons are switched on and off
 * together as topics are listed or selected and as the active item's group collapses or expands.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Rallato.Persist;
using Rallato.PORep.PatientEd;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;

using Rallato.Shared.Nondb;


namespace Rallato.Presenter {
	// public delegate void ItemClicked(object sender, pe_args args);  // one declaration each: patientedu.Delegates.cs, with the signatures the handlers take
	// public delegate void ItemDoubleClicked(object sender, pe_args args);
	// public delegate void RemoveItem(pe_args args);

	/// <summary>
	/// Lists patient education topics as explorer-bar groups, one group per category. The toolbar
	/// acts on the active item, and the control raises events for showing and removing a topic.
	/// </summary>
	public class patientedu : System.Windows.Forms.UserControl
    {
        private UltraToolbarsManager ultraToolbarsManager1;
        private UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _TxCaseSetup_Toolbars_Dock_Area_Right;
        private UltraExplorerBar patEduExplore;
        private IContainer components;

        // Private Members
        private PlayerItemArray m_PlayerItemArray = null;
        /// <summary>
        /// Starts at -1 and is overwritten whenever a topic is listed first, clicked, double
        /// clicked or shown; Edit Topic and Delete Topic act on this id rather than on the active
        /// item.
        /// </summary>
        private int m_topicId = -1;
        /// <summary>
        /// Cache for PatientEducationFolder. Null means not yet resolved. The path is stored before
        /// the directory is created, so after a failed creation later reads return the path instead
        /// of an empty string.
        /// </summary>
        private string m_PatEdFolder = null;
				/// <summary>
				/// Folder built in the constructor from the registry value. It travels as
				/// PatEdFolder in show events, separate from the database-path folder used to build
				/// each URL.
				/// </summary>
				private string patedfolder;
        ///** @property */
				public PlayerItemArray PlayerItems {
            get { return m_PlayerItemArray; }
            set {
                if (m_PlayerItemArray != value) {
                    m_PlayerItemArray = value;
                }
            }
        }
        ///** @property */
				public int TopicID {
            get { return m_topicId; }
            set { m_topicId = value; }
        }

				/// <summary>
				/// Raised by both a double click and the Show Selected Topic button with the same
				/// kind of arguments, so one handler serves both.
				/// </summary>
				public event ItemClicked ItemClickedEvent;
				public event ItemDoubleClicked ItemDoubleClickedEvent;
				 /// <summary>
				 /// Takes only the args, with no sender, and is raised while the topic's record
				 /// still exists.
				 /// </summary>
				 public event RemoveItem removeItemEvent;


				public patientedu() {
            
						InitializeComponent();
						// The exepath value has "Patient Education" appended directly, so it must
						// end with a path separator for this to name a subfolder.
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Pelnero Dental Systems, Inc.\Dentrix\General");
						// GetValue returns an object that is cast to string. If the value is
						// absent the cast gives null, and concatenating null yields just "Patient
						// Education".
						string regPath = (string)key.GetValue("exepath");
						patedfolder = regPath + @"Patient Education";
            // The list is built first because SetTopicID reads the active item that
            // buildPresentationList selects.
            buildPresentationList("");
            SetTopicID();

				}

        /** @method */
				public void SetTopicID() {
					PETopicRecord currTopic;
					// Reads the active item's key back into a topic record so that TopicID matches
					// it. Any exception, such as no active item when nothing was listed, is
					// swallowed and leaves TopicID as it was.
					try {
					currTopic = new PETopicRecord();
        	currTopic.Load(patEduExplore.ActiveItem.Key);
					TopicID = currTopic.TopicId;
					}
					catch (Exception e1) {
					}
				}

        /** @property */
        private string PatientEducationFolder {
            // Lazily resolves the "pated" folder under the database path and creates it if it is
            // missing. On an access or IO error it shows a message and returns "", so callers'
            // URLs hold only the file name.
            get {
                // The path is resolved once. Later calls return the cached string without checking
                // the disk again.
                if(m_PatEdFolder == null) {
                    // The database path is joined without adding a separator, and the result
                    // always ends in one, so callers can append a file name directly.
                    m_PatEdFolder = RegFuncs.GetDatabasePath() + "pated\\";
                    if(!Directory.Exists(m_PatEdFolder)) {
                        try {
                            Directory.CreateDirectory(m_PatEdFolder);
                        }
                        catch(UnauthorizedAccessException e) {
                            Console.WriteLine("Error" + e.Message);
                            String msg = "Not authorized to create the directory " + m_PatEdFolder + ".";
                            System.Windows.Forms.MessageBox.Show(msg, "Pelnero Dental Systems", 
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return "";
                        }
                        catch(IOException e) {
                            Console.WriteLine("Error" + e.Message);
                            System.Windows.Forms.MessageBox.Show(e.Message, "Pelnero Dental Systems", 
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return "";
                        }
                        catch {
                            Console.WriteLine("Something bad and unexpected happened in PatientEducationFolder");
                        }

                    }
                }
                return m_PatEdFolder;
            }
        }

		/** @dispid */
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
                
				// The designer container owns the toolbars manager, which was created with it, so
				// disposing the container releases that manager too.
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/** @method */
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar _TxCaseSetup_Toolbar;
            Infragistics.Win.UltraWinToolbars.ButtonTool _NewTopic_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _EditTopic_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _DeleteTopic_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _ExpandAll_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _CollapseAll_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _AddToCasePresenter_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _ShowSelectedTopic_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _NewTopic_ButtonTool1;
            Infragistics.Win.Appearance Appearance77 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(patientedu));
            Infragistics.Win.Appearance Appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _Delete_ButtonTool1;
            Infragistics.Win.Appearance Appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _MoveCaseUp_ButtonTool;
            Infragistics.Win.Appearance Appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _MoveCaseDown_ButtonTool;
            Infragistics.Win.Appearance Appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _CasePres_ButtonTool;
            Infragistics.Win.Appearance Appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _StatusMenu_PopupMenuTool;
            Infragistics.Win.Appearance Appearance254 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusCreated_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPrinted_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPreAuthP_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPreAuthS_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusFollowUp_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusUpdateFees_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusReferred_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusProposed_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusAccepted_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusRejected_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusCompleted_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusCreated_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPrinted_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPreAuthP_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusPreAuthS_ButtonTool1;
						Infragistics.Win.UltraWinToolbars.ButtonTool _StatusUpdateFees_ButtonTool1;
						Infragistics.Win.UltraWinToolbars.ButtonTool _StatusExpired_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusAccepted_ButtonTool1;
            Infragistics.Win.Appearance Appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusRejected_ButtonTool1;
            Infragistics.Win.Appearance Appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusCompleted_ButtonTool1;
            Infragistics.Win.Appearance Appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusProposed_ButtonTool3;
            Infragistics.Win.Appearance Appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _PriorityPopupMenuTool1;
            Infragistics.Win.Appearance Appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityImmediate_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityEventual_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityOptional_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityNone_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityImmediate_ButtonTool1;
            Infragistics.Win.Appearance Appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityEventual_ButtonTool1;
            Infragistics.Win.Appearance Appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityOptional_ButtonTool1;
            Infragistics.Win.Appearance Appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _PriorityNone_ButtonTool;
            Infragistics.Win.Appearance Appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _LinkedCases_PopupMenuTool;
            Infragistics.Win.Appearance Appearance241 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance242 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _Link_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _RecommendCases_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _UnLink_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _Link_ButtonTool1;
            Infragistics.Win.Appearance Appearance236 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance237 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _UnLink_ButtonTool1;
            Infragistics.Win.Appearance Appearance243 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance246 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _RecommendCases_ButtonTool1;
            Infragistics.Win.Appearance Appearance247 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance248 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusEmailed_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusFollowMade_ButtonTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _StatusReferred_ButtonTool1;
            Infragistics.Win.Appearance Appearance220 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance Appearance221 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _CaseMenu_PopupMenuTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _NewTopic_ButtonTool2;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _StatusMenu_PopupMenuTool1;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _PriorityPopupMenuTool;
            Infragistics.Win.UltraWinToolbars.ButtonTool _MoveCaseUp_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _MoveCaseDown_ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _ButtonTool1;
            Infragistics.Win.UltraWinToolbars.ButtonTool _EditTopic_ButtonTool1;
            Infragistics.Win.Appearance appearance131 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance132 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _DeleteTopic_ButtonTool2;
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _AddToCasePresenter_ButtonTool1;
            Infragistics.Win.Appearance appearance135 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance136 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _ShowSelectedTopic_ButtonTool1;
            Infragistics.Win.Appearance appearance137 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance138 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _ExpandAll_ButtonTool1;
            Infragistics.Win.Appearance appearance139 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _CollapseAll_ButtonTool1;
            Infragistics.Win.Appearance appearance140 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._TxCaseSetup_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TxCaseSetup_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.patEduExplore = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patEduExplore)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            _TxCaseSetup_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _TxCaseSetup_Toolbar});
            _NewTopic_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Topic");
            _EditTopic_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Topic");
            _DeleteTopic_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Topic");
            _ExpandAll_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            _ExpandAll_ButtonTool.InstanceProps.IsFirstInGroup = true;
            _CollapseAll_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            _AddToCasePresenter_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddToCasePresenter");
            _AddToCasePresenter_ButtonTool.InstanceProps.IsFirstInGroup = true;
            _ShowSelectedTopic_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowSelectedTopic");
            _TxCaseSetup_Toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _NewTopic_ButtonTool,
            _EditTopic_ButtonTool,
            _DeleteTopic_ButtonTool,
            _ExpandAll_ButtonTool,
            _CollapseAll_ButtonTool,
            _AddToCasePresenter_ButtonTool,
            _ShowSelectedTopic_ButtonTool});
            _TxCaseSetup_Toolbar.DockedColumn = 0;
            _TxCaseSetup_Toolbar.DockedRow = 0;
            _TxCaseSetup_Toolbar.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            _TxCaseSetup_Toolbar.Text = "Case Setup";
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            Appearance77.Image = ((object)(resources.GetObject("appearance1.Image")));
            _NewTopic_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Topic");
            _NewTopic_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance77;
            Appearance78.Image = ((object)(resources.GetObject("appearance2.Image")));
            _NewTopic_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance78;
            _NewTopic_ButtonTool1.SharedProps.Caption = "New Topic";
            Appearance79.Image = ((object)(resources.GetObject("appearance3.Image")));
            _Delete_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Case");
            _Delete_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance79;
            Appearance80.Image = ((object)(resources.GetObject("appearance4.Image")));
            _Delete_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance80;
            _Delete_ButtonTool1.SharedProps.Caption = "Delete Topic";
            Appearance81.Image = ((object)(resources.GetObject("appearance5.Image")));
            _MoveCaseUp_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
            _MoveCaseUp_ButtonTool.SharedProps.AppearancesLarge.Appearance = Appearance81;
            Appearance82.Image = ((object)(resources.GetObject("appearance6.Image")));
            _MoveCaseUp_ButtonTool.SharedProps.AppearancesSmall.Appearance = Appearance82;
            _MoveCaseUp_ButtonTool.SharedProps.Caption = "Move Up";
            Appearance83.Image = ((object)(resources.GetObject("appearance7.Image")));
            _MoveCaseDown_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
            _MoveCaseDown_ButtonTool.SharedProps.AppearancesLarge.Appearance = Appearance83;
            Appearance84.Image = ((object)(resources.GetObject("appearance8.Image")));
            _MoveCaseDown_ButtonTool.SharedProps.AppearancesSmall.Appearance = Appearance84;
            _MoveCaseDown_ButtonTool.SharedProps.Caption = "Move Down";
            Appearance85.Image = ((object)(resources.GetObject("appearance9.Image")));
            _CasePres_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Presentation");
            _CasePres_ButtonTool.SharedProps.AppearancesLarge.Appearance = Appearance85;
            Appearance86.Image = ((object)(resources.GetObject("appearance10.Image")));
            _CasePres_ButtonTool.SharedProps.AppearancesSmall.Appearance = Appearance86;
            _CasePres_ButtonTool.SharedProps.Caption = "Case Presentation";
            _StatusMenu_PopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CaseStatusMenu");
            _StatusMenu_PopupMenuTool.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            Appearance254.Image = ((object)(resources.GetObject("appearance11.Image")));
            _StatusMenu_PopupMenuTool.SharedProps.AppearancesSmall.Appearance = Appearance254;
            _StatusMenu_PopupMenuTool.SharedProps.Caption = "Update Case Status";
            _StatusMenu_PopupMenuTool.SharedProps.Category = "Case Status";
            _StatusMenu_PopupMenuTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            _StatusCreated_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Created");
            _StatusPrinted_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Printed");
            _StatusPreAuthP_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Prim)");
            _StatusPreAuthS_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Sec)");
            _StatusFollowUp_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Follow-Up Made");
            _StatusUpdateFees_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fees Updated");
            _StatusReferred_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Referred");
            _StatusReferred_ButtonTool.InstanceProps.IsFirstInGroup = true;
            _StatusProposed_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Proposed");
            _StatusAccepted_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Accepted");
            _StatusRejected_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rejected");
            _StatusCompleted_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Completed");
            _StatusMenu_PopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _StatusCreated_ButtonTool,
            _StatusPrinted_ButtonTool,
            _StatusPreAuthP_ButtonTool,
            _StatusPreAuthS_ButtonTool,
            _StatusFollowUp_ButtonTool,
            _StatusUpdateFees_ButtonTool,
            _StatusReferred_ButtonTool,
            _StatusProposed_ButtonTool,
            _StatusAccepted_ButtonTool,
            _StatusRejected_ButtonTool,
            _StatusCompleted_ButtonTool});
            _StatusCreated_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Created");
            _StatusCreated_ButtonTool1.SharedProps.Caption = "Created";
            _StatusCreated_ButtonTool1.SharedProps.Category = "Case Status";
            _StatusPrinted_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Printed");
            _StatusPrinted_ButtonTool1.SharedProps.Caption = "Printed";
            _StatusPrinted_ButtonTool1.SharedProps.Category = "Case Status";
            _StatusPreAuthP_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Prim)");
            _StatusPreAuthP_ButtonTool1.SharedProps.Caption = "Pre-Auth (Prim)";
            _StatusPreAuthP_ButtonTool1.SharedProps.Category = "Case Status";
            _StatusPreAuthS_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pre-Auth (Sec)");
            _StatusPreAuthS_ButtonTool1.SharedProps.Caption = "Pre-Auth (Sec)";
            _StatusPreAuthS_ButtonTool1.SharedProps.Category = "Case Status";
            _StatusUpdateFees_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fees Updated");
            _StatusUpdateFees_ButtonTool1.SharedProps.Caption = "Fees Updated";
            _StatusUpdateFees_ButtonTool1.SharedProps.Category = "Case Status";
            _StatusExpired_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Case Expired");
            _StatusExpired_ButtonTool.SharedProps.Caption = "Case Expired";
            _StatusExpired_ButtonTool.SharedProps.Category = "Case Status";
            Appearance87.Image = ((object)(resources.GetObject("appearance12.Image")));
            _StatusAccepted_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Accepted");
            _StatusAccepted_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance87;
            Appearance5.Image = ((object)(resources.GetObject("appearance13.Image")));
            _StatusAccepted_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance5;
            _StatusAccepted_ButtonTool1.SharedProps.Caption = "Accepted";
            _StatusAccepted_ButtonTool1.SharedProps.Category = "Case Status";
            Appearance88.Image = ((object)(resources.GetObject("appearance14.Image")));
            _StatusRejected_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rejected");
            _StatusRejected_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance88;
            Appearance89.Image = ((object)(resources.GetObject("appearance15.Image")));
            _StatusRejected_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance89;
            _StatusRejected_ButtonTool1.SharedProps.Caption = "Rejected";
            _StatusRejected_ButtonTool1.SharedProps.Category = "Case Status";
            Appearance90.Image = ((object)(resources.GetObject("appearance16.Image")));
            _StatusCompleted_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Completed");
            _StatusCompleted_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance90;
            Appearance91.Image = ((object)(resources.GetObject("appearance17.Image")));
            _StatusCompleted_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance91;
            _StatusCompleted_ButtonTool1.SharedProps.Caption = "Completed";
            _StatusCompleted_ButtonTool1.SharedProps.Category = "Case Status";
            Appearance92.Image = ((object)(resources.GetObject("appearance18.Image")));
            _StatusProposed_ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Proposed");
            _StatusProposed_ButtonTool3.SharedProps.AppearancesLarge.Appearance = Appearance92;
            Appearance93.Image = ((object)(resources.GetObject("appearance19.Image")));
            _StatusProposed_ButtonTool3.SharedProps.AppearancesSmall.Appearance = Appearance93;
            _StatusProposed_ButtonTool3.SharedProps.Caption = "Proposed";
            _StatusProposed_ButtonTool3.SharedProps.Category = "Case Status";
            _PriorityPopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set Case Priority");
            _PriorityPopupMenuTool1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            Appearance103.Image = ((object)(resources.GetObject("appearance20.Image")));
            _PriorityPopupMenuTool1.SharedProps.AppearancesSmall.Appearance = Appearance103;
            _PriorityPopupMenuTool1.SharedProps.Caption = "Set Case Priority";
            _PriorityPopupMenuTool1.SharedProps.Category = "Case Priority";
            _PriorityPopupMenuTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            _PriorityImmediate_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Immediate");
            _PriorityEventual_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eventual");
            _PriorityOptional_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Optional");
            _PriorityNone_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NONE");
            _PriorityNone_ButtonTool1.InstanceProps.IsFirstInGroup = true;
            _PriorityPopupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _PriorityImmediate_ButtonTool,
            _PriorityEventual_ButtonTool,
            _PriorityOptional_ButtonTool,
            _PriorityNone_ButtonTool1});
            Appearance99.Image = ((object)(resources.GetObject("appearance21.Image")));
            _PriorityImmediate_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Immediate");
            _PriorityImmediate_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance99;
            _PriorityImmediate_ButtonTool1.SharedProps.Caption = "Immediate";
            _PriorityImmediate_ButtonTool1.SharedProps.Category = "Case Priority";
            Appearance100.Image = ((object)(resources.GetObject("appearance22.Image")));
            _PriorityEventual_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eventual");
            _PriorityEventual_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance100;
            _PriorityEventual_ButtonTool1.SharedProps.Caption = "Eventual (Future)";
            _PriorityEventual_ButtonTool1.SharedProps.Category = "Case Priority";
            Appearance101.Image = ((object)(resources.GetObject("appearance23.Image")));
            _PriorityOptional_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Optional");
            _PriorityOptional_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance101;
            _PriorityOptional_ButtonTool1.SharedProps.Caption = "Optional";
            _PriorityOptional_ButtonTool1.SharedProps.Category = "Case Priority";
            Appearance102.Image = ((object)(resources.GetObject("appearance24.Image")));
            _PriorityNone_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("NONE");
            _PriorityNone_ButtonTool.SharedProps.AppearancesSmall.Appearance = Appearance102;
            _PriorityNone_ButtonTool.SharedProps.Caption = "NONE";
            _PriorityNone_ButtonTool.SharedProps.Category = "Case Priority";
            _LinkedCases_PopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Link Cases");
            _LinkedCases_PopupMenuTool.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            Appearance241.Image = ((object)(resources.GetObject("appearance25.Image")));
            _LinkedCases_PopupMenuTool.SharedProps.AppearancesLarge.Appearance = Appearance241;
            Appearance242.Image = ((object)(resources.GetObject("appearance26.Image")));
            _LinkedCases_PopupMenuTool.SharedProps.AppearancesSmall.Appearance = Appearance242;
            _LinkedCases_PopupMenuTool.SharedProps.Caption = "Link Cases";
            _LinkedCases_PopupMenuTool.SharedProps.Category = "Link Cases";
            _LinkedCases_PopupMenuTool.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            _Link_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Link Selected Cases");
            _RecommendCases_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set as Recommended Case");
            _UnLink_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Selected Link");
            _LinkedCases_PopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _Link_ButtonTool,
            _RecommendCases_ButtonTool,
            _UnLink_ButtonTool});
            Appearance236.Image = ((object)(resources.GetObject("appearance27.Image")));
            _Link_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Link Selected Cases");
            _Link_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance236;
            Appearance237.Image = ((object)(resources.GetObject("appearance28.Image")));
            _Link_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance237;
            _Link_ButtonTool1.SharedProps.Caption = "Linked Cases...";
            _Link_ButtonTool1.SharedProps.Category = "Link Cases";
            Appearance243.Image = ((object)(resources.GetObject("appearance29.Image")));
            _UnLink_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Selected Link");
            _UnLink_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance243;
            Appearance246.Image = ((object)(resources.GetObject("appearance30.Image")));
            _UnLink_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance246;
            _UnLink_ButtonTool1.SharedProps.Caption = "Clear Selected Link";
            _UnLink_ButtonTool1.SharedProps.Category = "Link Cases";
            Appearance247.Image = ((object)(resources.GetObject("appearance31.Image")));
            _RecommendCases_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set as Recommended Case");
            _RecommendCases_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance247;
            Appearance248.Image = ((object)(resources.GetObject("appearance32.Image")));
            _RecommendCases_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance248;
            _RecommendCases_ButtonTool1.SharedProps.Caption = "Set as Recommended Case";
            _RecommendCases_ButtonTool1.SharedProps.Category = "Link Cases";
            _StatusEmailed_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("E-mailed");
            _StatusEmailed_ButtonTool.SharedProps.Caption = "E-mailed";
            _StatusEmailed_ButtonTool.SharedProps.Category = "Case Status";
            _StatusFollowMade_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Follow-Up Made");
            _StatusFollowMade_ButtonTool.SharedProps.Caption = "Follow-Up Made";
            _StatusFollowMade_ButtonTool.SharedProps.Category = "Case Status";
            Appearance220.Image = ((object)(resources.GetObject("appearance33.Image")));
            _StatusReferred_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Referred");
            _StatusReferred_ButtonTool1.SharedProps.AppearancesLarge.Appearance = Appearance220;
            Appearance221.Image = ((object)(resources.GetObject("appearance34.Image")));
            _StatusReferred_ButtonTool1.SharedProps.AppearancesSmall.Appearance = Appearance221;
            _StatusReferred_ButtonTool1.SharedProps.Caption = "Referred";
            _StatusReferred_ButtonTool1.SharedProps.Category = "Case Status";
            _CaseMenu_PopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Case");
            _CaseMenu_PopupMenuTool.SharedProps.Caption = "Case";
            _CaseMenu_PopupMenuTool.SharedProps.Category = "Case Menu";
            _NewTopic_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Topic");
            _StatusMenu_PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CaseStatusMenu");
            _PriorityPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set Case Priority");
            _MoveCaseUp_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
            _MoveCaseDown_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
            _CaseMenu_PopupMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _NewTopic_ButtonTool2,
            _StatusMenu_PopupMenuTool1,
            _PriorityPopupMenuTool,
            _MoveCaseUp_ButtonTool1,
            _MoveCaseDown_ButtonTool1});
            _ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            _ButtonTool1.SharedProps.Caption = "ButtonTool1";
            appearance131.Image = ((object)(resources.GetObject("appearance35.Image")));
            _EditTopic_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Topic");
            _EditTopic_ButtonTool1.SharedProps.AppearancesLarge.Appearance = appearance131;
            appearance132.Image = ((object)(resources.GetObject("appearance36.Image")));
            _EditTopic_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance132;
            _EditTopic_ButtonTool1.SharedProps.Enabled = false;
            _EditTopic_ButtonTool1.SharedProps.ToolTipText = "Edit Topic";
            appearance133.Image = ((object)(resources.GetObject("appearance37.Image")));
            _DeleteTopic_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Topic");
            _DeleteTopic_ButtonTool2.SharedProps.AppearancesLarge.Appearance = appearance133;
            appearance134.Image = ((object)(resources.GetObject("appearance38.Image")));
            _DeleteTopic_ButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance134;
            _DeleteTopic_ButtonTool2.SharedProps.Enabled = false;
            _DeleteTopic_ButtonTool2.SharedProps.ToolTipText = "Delete Topic";
            appearance135.Image = ((object)(resources.GetObject("appearance39.Image")));
            _AddToCasePresenter_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddToCasePresenter");
            _AddToCasePresenter_ButtonTool1.SharedProps.AppearancesLarge.Appearance = appearance135;
            appearance136.Image = ((object)(resources.GetObject("appearance40.Image")));
            _AddToCasePresenter_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance136;
            _AddToCasePresenter_ButtonTool1.SharedProps.Caption = "Add to Case Presentation Outline";
            _AddToCasePresenter_ButtonTool1.SharedProps.Enabled = false;
            appearance137.Image = ((object)(resources.GetObject("appearance41.Image")));
            _ShowSelectedTopic_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowSelectedTopic");
            _ShowSelectedTopic_ButtonTool1.SharedProps.AppearancesLarge.Appearance = appearance137;
            appearance138.Image = ((object)(resources.GetObject("appearance42.Image")));
            _ShowSelectedTopic_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance138;
            _ShowSelectedTopic_ButtonTool1.SharedProps.Caption = "Show Selected Topic";
            _ShowSelectedTopic_ButtonTool1.SharedProps.Enabled = false;
            appearance139.Image = ((object)(resources.GetObject("appearance43.Image")));
            _ExpandAll_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            _ExpandAll_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance139;
            _ExpandAll_ButtonTool1.SharedProps.Caption = "Expand All";
            appearance140.Image = ((object)(resources.GetObject("appearance44.Image")));
            _CollapseAll_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            _CollapseAll_ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance140;
            _CollapseAll_ButtonTool1.SharedProps.Caption = "Collapse All";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _NewTopic_ButtonTool1,
            _Delete_ButtonTool1,
            _MoveCaseUp_ButtonTool,
            _MoveCaseDown_ButtonTool,
            _CasePres_ButtonTool,
            _StatusMenu_PopupMenuTool,
            _StatusCreated_ButtonTool1,
            _StatusPrinted_ButtonTool1,
            _StatusPreAuthP_ButtonTool1,
            _StatusPreAuthS_ButtonTool1,
            _StatusUpdateFees_ButtonTool1,
            _StatusExpired_ButtonTool,
            _StatusAccepted_ButtonTool1,
            _StatusRejected_ButtonTool1,
            _StatusCompleted_ButtonTool1,
            _StatusProposed_ButtonTool3,
            _PriorityPopupMenuTool1,
            _PriorityImmediate_ButtonTool1,
            _PriorityEventual_ButtonTool1,
            _PriorityOptional_ButtonTool1,
            _PriorityNone_ButtonTool,
            _LinkedCases_PopupMenuTool,
            _Link_ButtonTool1,
            _UnLink_ButtonTool1,
            _RecommendCases_ButtonTool1,
            _StatusEmailed_ButtonTool,
            _StatusFollowMade_ButtonTool,
            _StatusReferred_ButtonTool1,
            _CaseMenu_PopupMenuTool,
            _ButtonTool1,
            _EditTopic_ButtonTool1,
            _DeleteTopic_ButtonTool2,
            _AddToCasePresenter_ButtonTool1,
            _ShowSelectedTopic_ButtonTool1,
            _ExpandAll_ButtonTool1,
            _CollapseAll_ButtonTool1});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarManagerClick);
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Top
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._TxCaseSetup_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Name = "_TxCaseSetup_Toolbars_Dock_Area_Top";
            this._TxCaseSetup_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(318, 33);
            this._TxCaseSetup_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Bottom
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 664);
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Name = "_TxCaseSetup_Toolbars_Dock_Area_Bottom";
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(318, 0);
            this._TxCaseSetup_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Left
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._TxCaseSetup_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 33);
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Name = "_TxCaseSetup_Toolbars_Dock_Area_Left";
            this._TxCaseSetup_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 631);
            this._TxCaseSetup_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TxCaseSetup_Toolbars_Dock_Area_Right
            // 
            this._TxCaseSetup_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._TxCaseSetup_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(318, 33);
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Name = "_TxCaseSetup_Toolbars_Dock_Area_Right";
            this._TxCaseSetup_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 631);
            this._TxCaseSetup_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // patEduExplore
            // 
            appearance41.BackColor = System.Drawing.Color.White;
            this.patEduExplore.Appearance = appearance41;
            this.patEduExplore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patEduExplore.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImages;
            appearance42.BackColor = System.Drawing.Color.Khaki;
            appearance42.BackColor2 = System.Drawing.Color.Orange;
            this.patEduExplore.ItemSettings.AppearancesLarge.ActiveAppearance = appearance42;
            appearance43.Image = ((object)(resources.GetObject("appearance47.Image")));
            this.patEduExplore.ItemSettings.AppearancesLarge.Appearance = appearance43;
            appearance44.BackColor = System.Drawing.Color.Khaki;
            appearance44.BackColor2 = System.Drawing.Color.Orange;
            appearance44.Image = ((object)(resources.GetObject("appearance48.Image")));
            this.patEduExplore.ItemSettings.AppearancesSmall.ActiveAppearance = appearance44;
            appearance45.Image = ((object)(resources.GetObject("appearance49.Image")));
            this.patEduExplore.ItemSettings.AppearancesSmall.Appearance = appearance45;
            this.patEduExplore.ItemSettings.Indent = 10;
            this.patEduExplore.Location = new System.Drawing.Point(0, 33);
            this.patEduExplore.Name = "patEduExplore";
            this.patEduExplore.ShowDefaultContextMenu = false;
            this.patEduExplore.Size = new System.Drawing.Size(318, 631);
            this.patEduExplore.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Toolbox;
            this.patEduExplore.TabIndex = 0;
            this.patEduExplore.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XPExplorerBar;
            this.patEduExplore.GroupCollapsed += new Infragistics.Win.UltraWinExplorerBar.GroupCollapsedEventHandler(this.disableMenuItems);
            this.patEduExplore.ItemDoubleClick += new Infragistics.Win.UltraWinExplorerBar.ItemDoubleClickEventHandler(this.patEduExplore_ItemDoubleClick);
            this.patEduExplore.GroupClick += new Infragistics.Win.UltraWinExplorerBar.GroupClickEventHandler(this.patEduExplore_GroupClick);
            this.patEduExplore.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.patEduExplore_ItemClick);
            this.patEduExplore.GroupExpanding += new Infragistics.Win.UltraWinExplorerBar.GroupExpandingEventHandler(this.enableMenuItems);
            // 
            // patientedu
            // 
            this.Controls.Add(this.patEduExplore);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TxCaseSetup_Toolbars_Dock_Area_Bottom);
            this.Name = "patientedu";
            this.Size = new System.Drawing.Size(318, 664);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patEduExplore)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

         /** @method */
        public void invalidatePresentationList() {
          // Ends an update batch on the explorer bar, passing true. Nothing in this control begins
          // such a batch itself.
          patEduExplore.EndUpdate(true);
        }
        /** @method */
        internal void buildPresentationList(String filetypes) {
            // Rebuilds every group from scratch. Group keys are category DefIds and item keys are
            // TopicIds, both as strings. ItemClick and AddToCasePresenter rely on an item's Key
            // parsing back to a topic id.
            EntityCollection patEdCats = DefPatEdCatRecord.LoadAll();
            // Clearing drops the old active item along with the groups, so selection always
            // restarts at the first topic listed.
            patEduExplore.Groups.Clear();

            // The first topic added becomes the active item and TopicID. Zero at the end means no
            // topic was listed.
            int count = 0;

            // Categories are ordered by their sorter before any group is added, so the group order
            // follows that sort and topics keep their sorter's order within each group.
            patEdCats.Sort(new Rallato.PORep.PatientEd.DefPatEdCatRecordSorter());
            EntityCollection topics;
            foreach (DefPatEdCatRecord cat in patEdCats) {

                patEduExplore.Groups.Add(cat.DefId.ToString(), cat.Description);
               
                // A category with no topics still keeps its empty group.
                topics = Rallato.PORep.PatientEd.PETopicRecord.LoadByCategory(cat.DefId);
                if (topics.Count > 0) {
                    topics.Sort(new Rallato.PORep.PatientEd.PETopicRecordSorter());
                    foreach (Rallato.PORep.PatientEd.PETopicRecord topic in topics) {
                        patEduExplore.Groups[cat.DefId.ToString()].Items.Add(topic.TopicId.ToString(), topic.Title);

                        // Activation is attempted only while count is 0. If it throws, count stays
                        // 0 and the next topic tries again, while EnableMenuItems(true) still runs
                        // on each attempt.
                        if (count == 0) {
                            TopicID = topic.TopicId;
                            try {
                                patEduExplore.Groups[cat.DefId.ToString()].Active = true;
                                patEduExplore.Groups[cat.DefId.ToString()].Items[topic.TopicId.ToString()].Active = true;
                                patEduExplore.ActiveItem = patEduExplore.Groups[cat.DefId.ToString()].Items[topic.TopicId.ToString()];
                                count++;
                            }
                            catch (Exception e1) {
                            }

                            EnableMenuItems(true);
                        }

                        // Each topic is drawn in the button style. Items in the Uncategorized
                        // group do not get this setting.
                        patEduExplore.Groups[cat.DefId.ToString()].Items[topic.TopicId.ToString()].Settings.Style = ItemStyle.Button;
                    }
                }

            }

            // Category 100 is always added last as "Uncategorized", even when empty. Its topics
            // are not sorted.
            patEduExplore.Groups.Add("100", "Uncategorized");
            EntityCollection topicsUncategorized = Rallato.PORep.PatientEd.PETopicRecord.LoadByCategory(100);
            if (topicsUncategorized.Count > 0) {
                foreach (Rallato.PORep.PatientEd.PETopicRecord topic in topicsUncategorized) {
                        patEduExplore.Groups["100"].Items.Add(topic.TopicId.ToString(), topic.Title);

                        // This runs only if no categorized topic was activated. In that case the
                        // first uncategorized topic becomes the active item and TopicID.
                        if (count == 0) {
                            TopicID = topic.TopicId;
                            try {
                                patEduExplore.Groups["100"].Active = true;
                                patEduExplore.Groups["100"].Items[topic.TopicId.ToString()].Active = true;
                                patEduExplore.ActiveItem = patEduExplore.Groups["100"].Items[topic.TopicId.ToString()];
                            }
                            catch {
                            }

                            EnableMenuItems(true);
                        }
                        // Here count rises for every topic, not only on a successful activation as
                        // in the category loop.
                        count++;
                    }
                }
            // No topics anywhere, so the topic-specific buttons stay disabled.
            if (count == 0) {
                EnableMenuItems(false);
            }


        }

        /// <summary>
        /// These keys must match the tool keys registered in InitializeComponent. SharedProps
        /// changes every instance of each tool.
        /// </summary>
        private void EnableMenuItems(bool enable) {
            this.ultraToolbarsManager1.Tools["Edit Topic"].SharedProps.Enabled = enable;
            this.ultraToolbarsManager1.Tools["Delete Topic"].SharedProps.Enabled = enable;
            this.ultraToolbarsManager1.Tools["AddToCasePresenter"].SharedProps.Enabled = enable;
            this.ultraToolbarsManager1.Tools["ShowSelectedTopic"].SharedProps.Enabled = enable;
        }

				private void patEduExplore_GroupClick(object sender, GroupEventArgs e)
				{

				}

        private void patEduExplore_ItemClick(object sender, ItemEventArgs e)
        {
            // Makes the clicked item active, then loads its topic by key so that TopicID follows
            // the click. Enabling the buttons here restores them if a collapse had disabled them.
            patEduExplore.ActiveItem = e.Item;
					PETopicRecord currTopic = new PETopicRecord();
        	currTopic.Load(patEduExplore.ActiveItem.Key);
					TopicID = currTopic.TopicId;
                    EnableMenuItems(true);
        }

        /// <summary>
        /// The topic is loaded and args built only when someone handles ItemDoubleClickedEvent.
        /// Here the file name is not checked for blanks, unlike in ShowSelectedTopic.
        /// </summary>
        private void patEduExplore_ItemDoubleClick(object sender, ItemEventArgs e)
        {
            patEduExplore.ActiveItem = e.Item;
            if (ItemDoubleClickedEvent != null) {
                pe_args args = new pe_args();
                // Handlers receive both folders: PatEdFolder from the registry and, inside URL,
                // the database-path folder.
                args.PatEdFolder = patedfolder;
                PETopicRecord currTopic = new PETopicRecord();
                currTopic.Load(patEduExplore.ActiveItem.Key);
                TopicID = currTopic.TopicId;
                args.URL = PatientEducationFolder + currTopic.MultimediaFileName;
                args.Name = patEduExplore.ActiveItem.ToString();
                args.Group = patEduExplore.ActiveItem.Group.ToString();
                // Index is the item's position inside its own group, not across the whole bar.
                args.Index = patEduExplore.ActiveItem.Index;
                ItemDoubleClickedEvent(this, args);
            }
        }


				/// <summary>
				/// Dispatches on tool keys, which must match those registered in
				/// InitializeComponent.
				/// </summary>
				private void ToolbarManagerClick(object sender, ToolClickEventArgs e)
				{
					switch(e.Tool.Key)
          {

          case "New Topic":
            // A new topic passes -1, the same value TopicID holds before any topic is chosen.
            PatEdTopicSetupForm patEduTopicForm = new PatEdTopicSetupForm(-1);
            patEduTopicForm.ShowDialog();
            // The list is rebuilt whatever the dialog result, which resets the selection to the
            // first topic.
            buildPresentationList("");
          break;

          case "Edit Topic":
             // The edit dialog opens on TopicID, which the last click, double click, show or
             // rebuild set.
             patEduTopicForm = new PatEdTopicSetupForm(TopicID);
            patEduTopicForm.ShowDialog();
            buildPresentationList("");
          break;

          // Deletion uses TopicID, so it depends on TopicID tracking the active item.
          case "Delete Topic":
            // The args built below read ActiveItem, so a selection is required before anything is
            // deleted.
            if (patEduExplore.ActiveItem == null)
              System.Windows.Forms.MessageBox.Show("Please select a Topic to delete.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (System.Windows.Forms.MessageBox.Show(this, "This topic will be deleted, and all " +
              "related content files will remain in the content directory." +
              "  Proceed with deleting this topic?", "Pelnero Dental Systems", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              // remove links to cases
              Rallato.Persist.EntityCollection links = Rallato.PORep.PatientEd.PELinkRecord.LoadAllByTopic(TopicID);
              // Case links are removed before the topic record itself.
              foreach (Rallato.PORep.PatientEd.PELinkRecord link in links) {
                link.Delete();
              }

              // remove the topic
              Rallato.PORep.PatientEd.PETopicRecord topicRec = new PETopicRecord(TopicID);
              if (topicRec != null)
              {
                pe_args args = new pe_args();
                args.URL = PatientEducationFolder + topicRec.MultimediaFileName;
                args.Name = patEduExplore.ActiveItem.ToString();
                args.Group = patEduExplore.ActiveItem.Group.ToString();
                args.Index = patEduExplore.ActiveItem.Index;
                // removeItemEvent is invoked without a null check, so a handler must be attached
                // before a delete. It fires while the topic record still exists.
                removeItemEvent(args);
                topicRec.Delete();
              }

              buildPresentationList("");
            }
          break;

          case "AddToCasePresenter":
            // The origin is set before the checks, but the item reaches the outline only in the
            // final branch.
            PlayerItem tmpItem = new PlayerItem();
            tmpItem.PlayerItemOrigin = EPlayerItemOrigin.PatEducation;
            if (patEduExplore.ActiveItem == null)
              System.Windows.Forms.MessageBox.Show("Please select a topic from the list.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (!patEduExplore.ActiveItem.Group.Expanded)
            { /* Ignore click */ }
            else {
              tmpItem.Description = patEduExplore.ActiveItem.ToString();
              tmpItem.PlayerItemType = EPlayerItemType.Topic;
              // Item keys are topic ids as text, so parsing gives the id directly without loading
              // the record.
              tmpItem.TopicID = int.Parse(patEduExplore.ActiveItem.Key);
              // The new item is appended at the end. For example, with 3 items already present it
              // gets position 3. m_PlayerItemArray must be set before this runs.
              tmpItem.VisiblePosition = (PlayerItems != null) ? PlayerItems.Count : 0;
              m_PlayerItemArray.Add(tmpItem);
            }
          break;

          case "ExpandAll":
            // Every group is expanded one at a time, while collapsing uses the group collection's
            // own CollapseAll.
            foreach (UltraExplorerBarGroup myGroup in patEduExplore.Groups) {
              myGroup.Expanded = true;
            }
          break;

          case "CollapseAll":
            patEduExplore.Groups.CollapseAll();
          break;

          case "ShowSelectedTopic":
            // This path tells the user when nothing is selected and checks for blank content
            // before raising the show event.
            if (patEduExplore.ActiveItem != null)
            {
              pe_args args = new pe_args();
              args.PatEdFolder = patedfolder;
              PETopicRecord currTopic = new PETopicRecord();
              currTopic.Load(patEduExplore.ActiveItem.Key);
              if (currTopic != null)
              {
                TopicID = currTopic.TopicId;
                // Content is shown only when a non-blank multimedia file name is stored.
                if (currTopic.MultimediaFileName.Trim().Length > 0)
                {
                  args.URL = PatientEducationFolder + currTopic.MultimediaFileName;
                  args.Name = patEduExplore.ActiveItem.ToString();
                  args.Group = patEduExplore.ActiveItem.Group.ToString();
                  args.Index = patEduExplore.ActiveItem.Index;
                  // The null-conditional call means that with no handler attached the click shows
                  // nothing and raises no error.
                  ItemDoubleClickedEvent?.Invoke(this, args);
                }
                else
                {
                  System.Windows.Forms.MessageBox.Show(this, "No multimedia presentation content has been associated with this topic.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
              }
            }
            else
            {
              System.Windows.Forms.MessageBox.Show("Please select a topic from the list.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          break;

          }
				}

        /// <summary>
        /// Fires on GroupCollapsed. The buttons are disabled only when the collapsed group holds
        /// the active item.
        /// </summary>
        private void disableMenuItems(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
          // Groups are compared by key, which holds the category id string set in
          // buildPresentationList.
          if ((patEduExplore.ActiveItem != null) && (patEduExplore.ActiveItem.Group.Key == e.Group.Key))
            EnableMenuItems(false);
        }

        /// <summary>
        /// Fires on GroupExpanding and re-enables the buttons when the expanding group holds the
        /// active item.
        /// </summary>
        private void enableMenuItems(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableGroupEventArgs e)
        {
          // This handler never cancels the expansion; it only re-enables the topic buttons.
          if ((patEduExplore.ActiveItem != null) && (patEduExplore.ActiveItem.Group.Key == e.Group.Key))
            EnableMenuItems(true);
        }


    }
}
