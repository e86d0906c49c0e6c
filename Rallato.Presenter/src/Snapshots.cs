/*
 * Keeps a vertical strip of screen captures and the actions on them. Capture writes a numbered
 * JPEG into a temp folder and adds a Snapshot tile to the pane. Toolbar and popup clicks pass
 * through one key switch to display, copy, delete, export, print or add-to-outline methods, which
 * mostly act on the pane's selected tile. The shared state is the capture counter, the lazily
 * resolved folder path and the pane's selection. UpdateToolbar reads that selection to enable
 * tools. The constructor resolves the folder before any capture, Load clears earlier snapshot
 * files, and the host must supply PlayerItems before tiles can be added to an outline.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinToolbars;
using Rallato.RptArchitect;
using Rallato.RptArchitect.Snapshots;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Rallato.Presenter
{
	/// <summary>
	/// Summary description for Snapshots.
	/// </summary>
	public class Snapshots : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The host supplies this list. AddToCaseOutline appends to it and adds nothing while it is
		/// null.
		/// </summary>
		public PlayerItemArray PlayerItems
		{
			get { return m_PlayerItemArray; }
			set { m_PlayerItemArray = value; }
		}
		#region Declarations
		private System.Windows.Forms.Panel ScrollbarPanel;
		private Infragistics.Win.Misc.UltraFlowLayoutManager SnapshotsLayoutManager;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Snapshots_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Snapshots_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Snapshots_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Snapshots_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager SnapshotsToolbarsManager;
		
		/// <summary>
		/// Filled on first read of SnapshotsFolder. Capture and SaveSnapshot use this field as is,
		/// so it must already hold the path when they run.
		/// </summary>
		private string m_SnapshotsFolder = null;
		private string m_ExportFolder = null;
		private string m_ExportFile = null;
		/// <summary>
		/// Number for the next capture file name. It starts at 1 and only a successful Capture
		/// advances it.
		/// </summary>
		private int m_SnapshotFileNumber = 1;
		private Snapshot m_ActiveSnapshot = null;
		/// <summary>
		/// Created on the first Capture and reused for every later one.
		/// </summary>
		private ScreenCapture sc = null;
		private SnapshotsPane SnapshotsPanel;
		private PlayerItemArray m_PlayerItemArray = null;
		#endregion
		#region Constructor
		public Snapshots()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must run before UpdateToolbar and any Capture, because Capture reads the field
			// directly rather than the property.
			string snapshotsFolder = SnapshotsFolder;
			UpdateToolbar();
			// The handler is attached after the first UpdateToolbar, so that call sees no
			// selection and leaves the single-item tools disabled.
			SnapshotsPanel.SnapshotSelectedChanged += new SnapshotsPane.SnapshotSelectedChangedHandler(SnapshotSelectedChanged);
		}
		#endregion
		#region Properties
		public System.Collections.ArrayList SnapshotsList
		{
			get
			{
				// This returns a new list on each call. Adding to or removing from it does not
				// change the panel.
				System.Collections.ArrayList Snapshots = new ArrayList();
				// The typed foreach casts each child of the pane to Snapshot, so any other control
				// there would throw InvalidCastException. An empty pane gives an empty list.
				foreach (Snapshot snapshot in SnapshotsPanel.Controls)
                {
                    Snapshots.Add(snapshot);
                }
				return Snapshots;
			}
		}
		private string SnapshotsFolder
		{
			get
			{
				// Setup Presentation Spot
				if(m_SnapshotsFolder == null)
				{
					// The field is set before the directory is created, so if creation fails, only
					// that call returns "" and later calls return this path without retrying.
					m_SnapshotsFolder = RegFuncs.GetPelneroExePath() + @"\Show\Temp\pated\Snapshots";
					// Directory.CreateDirectory also creates any missing parent folders along this
					// path.
					if(!Directory.Exists(m_SnapshotsFolder))
					{
						try
						{
							Directory.CreateDirectory(m_SnapshotsFolder);
						}
						catch(UnauthorizedAccessException)
						{
							string msg = "Not authorized to create the directory " + m_SnapshotsFolder + ".";
							MessageBox.Show(msg, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch(IOException ex)
						{
							MessageBox.Show(ex.Message);
							return "";
						}
					}
				}
				return m_SnapshotsFolder;
			}
		}
		#endregion
		#region Events
		private void Snapshots_Load(object sender, System.EventArgs e)
		{
			// Files left from an earlier session are cleared on load, so numbering from 1 cannot
			// collide with stale files that tiles no longer show.
			DeleteSnapshots();
		}
		#endregion
		#region Methods
		public void Capture(IntPtr handle)
		{
			if(sc == null)
			{
				sc = new ScreenCapture();
			}
			// The counter is padded to three digits, so 7 gives "Snapshot007" and the file becomes
			// "Snapshot007.Jpeg", because ImageFormat.Jpeg.ToString() yields "Jpeg". Past 999 the
			// name simply grows to four digits.
			string imgName = "Snapshot" + m_SnapshotFileNumber.ToString().PadLeft(3, '0');
			string fileName = m_SnapshotsFolder + @"\" + imgName + "." + ImageFormat.Jpeg.ToString();
			sc.CaptureWindowToFile(handle, fileName, ImageFormat.Jpeg);
			// The counter advances and the tile is added only when the file really exists, so a
			// failed capture reuses the same number on the next try.
			if(File.Exists(fileName))
			{
                Snapshot snapshot = new Snapshot(imgName, fileName);
				// Tiles join the pane in capture order, and the export and print loops visit them
				// in this same order.
				SnapshotsPanel.Controls.Add(snapshot);
				m_SnapshotFileNumber++;
				// After the first tile exists this enables Export All and Print All, even with
				// nothing selected.
				UpdateToolbar();
			}
		}

		public void CopySnapshotToClipboard()
		{
			// With no selection this does nothing, the same as DisplaySnapshot and
			// ExportSelectedSnapshots.
			if(SnapshotsPanel.SelectedSnapshot != null)
			{
				SnapshotsPanel.SelectedSnapshot.CopyToClipboard();
			}
		}
		private void DeleteSelectedSnapshots()
		{
			Snapshot snapshot = SnapshotsPanel.SelectedSnapshot;
			if(snapshot != null)
			{
				snapshot.Select();
				// Remove from SnapshotsPanel
				SnapshotsPanel.Controls.Remove(snapshot);
				UpdateToolbar();
			}
		}
		private void DeleteSnapshots()
		{
			// Delete existing Snapshot files
			DirectoryInfo di = new DirectoryInfo(SnapshotsFolder);
			if(!di.Exists) { return; }
			// This pattern matches the names Capture and SaveSnapshot write, so only snapshot
			// files are removed from the shared folder.
			FileInfo[] files = di.GetFiles("Snapshot*." + ImageFormat.Jpeg.ToString());
			foreach(FileInfo fi in files)
			{
				// If a file is in use, Delete throws and the loop stops, so later files in the
				// array stay on disk.
				fi.Delete();
			}
		}
		public void DisplaySnapshot()
		{
			if (SnapshotsPanel.SelectedSnapshot != null)
			{
				SnapshotsPanel.SelectedSnapshot.Display();
			}
		}
		public void ExportSelectedSnapshots(string exportFolder, ImageFormat format)
		{
			if (SnapshotsPanel.SelectedSnapshot != null)
			{
				SnapshotsPanel.SelectedSnapshot.Export(exportFolder, format);
			}
		}
		public void ExportSelectedSnapshotsForCasePresenter(string exportFolder)
		{
			Snapshot snapshot = SnapshotsPanel.SelectedSnapshot;
			if(snapshot != null)
			{
				// For example, a tile named Snapshot004 and the folder C:\Out give
				// C:\Out\Snapshot004.Jpeg.
				string exportFile = exportFolder + @"\" + snapshot.Name + "." + ImageFormat.Jpeg.ToString();
				snapshot.Export(exportFile, ImageFormat.Jpeg);
			}
		}
		public void ExportAllSnapshots(string exportFolder)
		{
			string exportFile;
			// Each tile maps to one path built from its Name, so two tiles with the same Name
			// target the same file.
			foreach(Snapshot snapshot in SnapshotsPanel.Controls)
			{
                exportFile = exportFolder + @"\" + snapshot.Name + "." + ImageFormat.Jpeg.ToString();
				// Export stops at the first failure. Files already written for earlier snapshots
				// are kept.
				if(!snapshot.Export(exportFile, ImageFormat.Jpeg))
					return;
			}
		}
		public void ExportSnapshotDialog()
		{
			Snapshot snapshot = SnapshotsPanel.SelectedSnapshot;
			if (snapshot != null)
			{
				SaveFileDialog dialog = new SaveFileDialog();
				string myPictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				// When the Pictures folder is missing, the dialog opens in the Documents folder.
				if(!Directory.Exists(myPictures))
				{
					myPictures = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				dialog.InitialDirectory = myPictures;
				dialog.FileName = "Snapshot";
				dialog.FileName = snapshot.Name;
				dialog.Filter = "Bitmap (*.bmp;*.dib)|*.bmp;*.dib|JPEG (*.JPEG;*.JPG;*.JPE;*.JFIF)|*.JPEG;*.JPG;*.JPE;*.JFIF|GIF (*.GIF)|*.gif|TIFF (*.TIF,*.TIFF)|*.tif|PNG (*.PNG)|*.png";
				// The filter has five entries, numbered 1 to 5. Index 2 preselects JPEG, which
				// matches the default in the switch below.
				dialog.FilterIndex = 2;
				dialog.DefaultExt = ".jpeg";
				dialog.Title = "Save As";
				dialog.AddExtension = true;
				dialog.CheckPathExists = true;
				dialog.ValidateNames = true;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					string fileName = dialog.FileName;
					if (fileName != "")
					{
						ImageFormat imgFormat = ImageFormat.Jpeg;
						// FilterIndex is 1-based and follows the order of the Filter string. Index
						// 2 (JPEG) and any unexpected index fall to the default.
						switch (dialog.FilterIndex)
						{
							case 1:
								imgFormat = ImageFormat.Bmp;
								break;
							default:
								imgFormat = ImageFormat.Jpeg;
								break;
							case 3:
								imgFormat = ImageFormat.Gif;
								break;
							case 4:
								imgFormat = ImageFormat.Tiff;
								break;
							case 5:
								imgFormat = ImageFormat.Png;
								break;
						}
						// The full path the user chose, not a folder, goes to Export together with
						// the format picked above. For example, PNG at index 5 gives
						// ImageFormat.Png.
						ExportSelectedSnapshots(fileName, imgFormat);
					}
				}
			}
		}
		public void ExportSnapshotsDialog()
		{
			System.Windows.Forms.FolderBrowserDialog dialog = new FolderBrowserDialog();
			string myPictures = @"%HOMEPATH%\My Pictures";
			if(!Directory.Exists(myPictures))
			{
				myPictures = @"%HOMEPATH%\My Documents";
			}
			// On the first use this is null, so the dialog opens at its own default folder.
			dialog.SelectedPath = m_ExportFolder;
			dialog.Description = "Browse For Folder";
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				string exportFolder = dialog.SelectedPath;
				// Export All always writes JPEG, with one file per tile in the chosen folder.
				ExportAllSnapshots(exportFolder);
			}
		}
		public void PrintSelectedSnapshots()
		{
			Snapshot snapshot = SnapshotsPanel.SelectedSnapshot;
			if(snapshot != null)
			{
				ArrayList snapshotList = new ArrayList();
				// The report list holds Bitmaps. The cast throws if Picture holds another Image
				// type.
				snapshotList.Add((Bitmap)snapshot.Picture);
				PrintSnapshotList(snapshotList);
			}
		}
		public void PrintSnapshots()
		{
			ArrayList snapshotList = new ArrayList();
			foreach(Snapshot snapshot in SnapshotsPanel.Controls)
			{
				// Every tile is included in pane order, whatever the selection.
				snapshotList.Add((Bitmap)snapshot.Picture);
			}
			PrintSnapshotList(snapshotList);
		}
		public void PrintSnapshotList(ArrayList snapshotList)
		{
			// An empty list never starts a report, for example when Print All is used with no
			// snapshots.
			if (snapshotList.Count > 0)
			{
				SnapshotsBiz objReport = new SnapshotsBiz();
				Patient p = (this.ParentForm as PresenterMainForm).Patient;
				if (p != null && p.IsValidPatient && (this.ParentForm as PresenterMainForm).CurrentCase != null)
				{
					// A report runs only when the parent is a PresenterMainForm with a valid
					// patient and a current case. Otherwise the request is silently dropped.
					objReport.RunReport(p, (this.ParentForm as PresenterMainForm).CurrentCase, snapshotList);
				}
			}
		}
		protected override void OnClick(EventArgs e)
		{
			try
			{
				// Any click on the control opens the popup menu. Failures are only written to the
				// console, so a click never throws.
				SnapshotsToolbarsManager.ShowPopup("SnapshotsPopupMenu");
			}
			catch(Exception ex)
			{
				System.Console.WriteLine("Error in mouse up:" + ex.Message);
			}
		}
		/// <summary>
		/// The selected tile passed in is not used, because UpdateToolbar reads the selection from
		/// the pane itself.
		/// </summary>
		public void SnapshotSelectedChanged(object o, Snapshot snapshotSelected)
		{
			UpdateToolbar();
		}
		public void SaveSnapshot(Bitmap bitmap)
		{
			// Uses the current counter without advancing it, so the name is the same one the next
			// Capture will write.
			string snapshotFile = m_SnapshotsFolder + @"\" + "Snapshot" + m_SnapshotFileNumber.ToString().PadLeft(3, '0') + "." + ImageFormat.Jpeg.ToString();
			// This adds no tile and does not advance the counter. A file already at this path is
			// replaced.
			bitmap.Save(snapshotFile, ImageFormat.Jpeg);
		}
		#endregion
		
		#region Dispose and Initialize Component
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The handler is detached before disposing so the pane no longer calls back into a
			// disposed control.
			SnapshotsPanel.SnapshotSelectedChanged -= new SnapshotsPane.SnapshotSelectedChangedHandler(SnapshotSelectedChanged);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("SnapshotsToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAddToPresentation = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add To Presentation");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDisplay = new Infragistics.Win.UltraWinToolbars.ButtonTool("Display");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCopySnapshotToClipboard = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy to Clipboard");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolDeleteSnapshot = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Snapshots));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSnapshotsExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSnapshotsExportAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export All");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSnapshotsPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPrintAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print All");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuToolSnapshots = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SnapshotsPopupMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolM_Snapshots_Display = new Infragistics.Win.UltraWinToolbars.ButtonTool("Display");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolM_Snapshot_Copy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy to Clipboard");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMnuSnapshotsAddToCasePresentation = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add To Presentation");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolM_Snapshot_Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolM_Snapshot_Export = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolM_Snapshots_ExportAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export All");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSnapshotsPrintAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print All");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolMnuSnapshotAddToCaseOutline = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add To Presentation");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ScrollbarPanel = new System.Windows.Forms.Panel();
			this.SnapshotsPanel = new Rallato.Presenter.SnapshotsPane();
			this.SnapshotsLayoutManager = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
			this.SnapshotsToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._Snapshots_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Snapshots_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Snapshots_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Snapshots_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ScrollbarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SnapshotsLayoutManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SnapshotsToolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// ScrollbarPanel
			// 
			this.ScrollbarPanel.Controls.Add(this.SnapshotsPanel);
			this.ScrollbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScrollbarPanel.Location = new System.Drawing.Point(0, 91);
			this.ScrollbarPanel.Name = "ScrollbarPanel";
			this.ScrollbarPanel.Size = new System.Drawing.Size(150, 59);
			this.ScrollbarPanel.TabIndex = 0;
			// 
			// SnapshotsPanel
			// 
			this.SnapshotsPanel.AutoScroll = true;
			this.SnapshotsToolbarsManager.SetContextMenuUltra(this.SnapshotsPanel, "SnapshotsPopupMenu");
			this.SnapshotsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SnapshotsPanel.Location = new System.Drawing.Point(0, 0);
			this.SnapshotsPanel.Name = "SnapshotsPanel";
			this.SnapshotsPanel.Size = new System.Drawing.Size(150, 59);
			this.SnapshotsPanel.TabIndex = 2;
			// 
			// SnapshotsLayoutManager
			// 
			this.SnapshotsLayoutManager.Alignment = Infragistics.Win.Layout.FlowLayoutAlignment.Top;
			this.SnapshotsLayoutManager.ContainerControl = this.SnapshotsPanel;
			this.SnapshotsLayoutManager.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.SnapshotsLayoutManager.WrapItems = false;
			// 
			// SnapshotsToolbarsManager
			// 
			this.SnapshotsToolbarsManager.AlwaysShowFullMenus = true;
			this.SnapshotsToolbarsManager.DesignerFlags = 1;
			this.SnapshotsToolbarsManager.DockWithinContainer = this;
			this.SnapshotsToolbarsManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.SnapshotsToolbarsManager.MenuSettings.IsSideStripVisible = Infragistics.Win.DefaultableBoolean.False;
			this.SnapshotsToolbarsManager.ShowFullMenusDelay = 0;
			this.SnapshotsToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.Text = "SnapshotsToolbar";
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                        buttonToolAddToPresentation,
                                                                                        buttonToolDelete});
			this.SnapshotsToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
                                                                                                               ultraToolbar1});
			this.SnapshotsToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.SnapshotsToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			buttonToolDisplay.SharedProps.Caption = "Display";
			buttonToolCopySnapshotToClipboard.SharedProps.Caption = "Copy to Clipboard";
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonToolDeleteSnapshot.SharedProps.AppearancesLarge.Appearance = appearance1;
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonToolDeleteSnapshot.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonToolDeleteSnapshot.SharedProps.Caption = "Delete";
			buttonToolDeleteSnapshot.SharedProps.ToolTipText = "Delete Snapshot";
			buttonToolSnapshotsExport.SharedProps.Caption = "Export ...";
			buttonToolSnapshotsExportAll.SharedProps.Caption = "Export All ...";
			buttonToolSnapshotsPrint.SharedProps.Caption = "Print ...";
			buttonToolPrintAll.SharedProps.Caption = "Print All Snapshots ...";
			popupMenuToolSnapshots.SharedProps.Caption = "SnapshotsPopupMenu";
			buttonToolM_Snapshot_Export.InstanceProps.IsFirstInGroup = true;
			buttonToolSnapshotsPrintAll.InstanceProps.IsFirstInGroup = true;
			popupMenuToolSnapshots.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                            buttonToolM_Snapshots_Display,
                                                                                            buttonToolM_Snapshot_Copy,
                                                                                            buttonToolMnuSnapshotsAddToCasePresentation,
                                                                                            buttonToolM_Snapshot_Delete,
                                                                                            buttonToolM_Snapshot_Export,
                                                                                            buttonToolM_Snapshots_ExportAll,
                                                                                            buttonToolSnapshotsPrintAll});
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonToolMnuSnapshotAddToCaseOutline.SharedProps.AppearancesSmall.Appearance = appearance3;
			buttonToolMnuSnapshotAddToCaseOutline.SharedProps.Caption = "Add to Case Presentation Outline";
			buttonToolMnuSnapshotAddToCaseOutline.SharedProps.CustomizerCaption = "Add to Case Presentation Outline";
			buttonToolMnuSnapshotAddToCaseOutline.SharedProps.ToolTipText = "Add to Case Presentation Outline";
			this.SnapshotsToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                                                                                                    buttonToolDisplay,
                                                                                                    buttonToolCopySnapshotToClipboard,
                                                                                                    buttonToolDeleteSnapshot,
                                                                                                    buttonToolSnapshotsExport,
                                                                                                    buttonToolSnapshotsExportAll,
                                                                                                    buttonToolSnapshotsPrint,
                                                                                                    buttonToolPrintAll,
                                                                                                    popupMenuToolSnapshots,
                                                                                                    buttonToolMnuSnapshotAddToCaseOutline});
			this.SnapshotsToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.SnapshotsToolbarsManager_ToolClick);
			// 
			// Snapshots_Toolbars_Dock_Area_Left
			// 
			this._Snapshots_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
			this._Snapshots_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._Snapshots_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._Snapshots_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Snapshots_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 91);
			this._Snapshots_Toolbars_Dock_Area_Left.Name = "_Snapshots_Toolbars_Dock_Area_Left";
			this._Snapshots_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 59);
			this._Snapshots_Toolbars_Dock_Area_Left.ToolbarsManager = this.SnapshotsToolbarsManager;
			// 
			// Snapshots_Toolbars_Dock_Area_Right
			// 
			this._Snapshots_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
			this._Snapshots_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._Snapshots_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._Snapshots_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Snapshots_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(150, 91);
			this._Snapshots_Toolbars_Dock_Area_Right.Name = "_Snapshots_Toolbars_Dock_Area_Right";
			this._Snapshots_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 59);
			this._Snapshots_Toolbars_Dock_Area_Right.ToolbarsManager = this.SnapshotsToolbarsManager;
			// 
			// Snapshots_Toolbars_Dock_Area_Top
			// 
			this._Snapshots_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
			this._Snapshots_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._Snapshots_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._Snapshots_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Snapshots_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._Snapshots_Toolbars_Dock_Area_Top.Name = "_Snapshots_Toolbars_Dock_Area_Top";
			this._Snapshots_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(150, 91);
			this._Snapshots_Toolbars_Dock_Area_Top.ToolbarsManager = this.SnapshotsToolbarsManager;
			// 
			// Snapshots_Toolbars_Dock_Area_Bottom
			// 
			this._Snapshots_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
			this._Snapshots_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._Snapshots_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._Snapshots_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Snapshots_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 150);
			this._Snapshots_Toolbars_Dock_Area_Bottom.Name = "_Snapshots_Toolbars_Dock_Area_Bottom";
			this._Snapshots_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(150, 0);
			this._Snapshots_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.SnapshotsToolbarsManager;
			// 
			// Snapshots
			// 
			this.SnapshotsToolbarsManager.SetContextMenuUltra(this, "SnapshotsPopupMenu");
			this.Controls.Add(this.ScrollbarPanel);
			this.Controls.Add(this._Snapshots_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._Snapshots_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._Snapshots_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._Snapshots_Toolbars_Dock_Area_Bottom);
			this.Name = "Snapshots";
			this.Load += new System.EventHandler(this.Snapshots_Load);
			this.ScrollbarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SnapshotsLayoutManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SnapshotsToolbarsManager)).EndInit();
			this.ResumeLayout(false);

		}
		private void SnapshotsToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// The toolbar and popup instances share keys, so one case handles both. For example,
			// "Delete" covers both delete buttons.
			string key = e.Tool.Key.Trim();
			// Keys are trimmed before matching. The popup menu's own key and any other unlisted
			// key fall through and do nothing.
			switch (key)
			{
				case "Add To Presentation":
					AddToPresentation();
					break;
				case "Display":
					DisplaySnapshot();
					break;
				case "Copy to Clipboard":
					CopySnapshotToClipboard();
					break;
				case "Delete":
					DeleteSelectedSnapshots();
					break;
				case "Export":
					ExportSnapshotDialog();
					break;
				case "Export All":
					ExportSnapshotsDialog();
					break;
				case "Print":
					PrintSelectedSnapshots();
					break;
				case "Print All":
					PrintSnapshots();
					break;
			}

		}
		#endregion
		#endregion
		private void UpdateToolbar()
		{
			// Single-item actions need a selection, while Export All and Print All only need at
			// least one snapshot.
			int totalSnapshots = SnapshotsPanel.Controls.Count;
			bool snapshotSelected = SnapshotsPanel.SelectedSnapshot != null;
			
			// Tools are looked up by key among the manager's shared tools, so setting
			// SharedProps.Enabled changes every instance with that key, on both the toolbar and
			// the popup.
			SnapshotsToolbarsManager.Tools["Add To Presentation"].SharedProps.Enabled
                = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Display"].SharedProps.Enabled = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Copy to Clipboard"].SharedProps.Enabled = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Delete"].SharedProps.Enabled = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Export"].SharedProps.Enabled = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Export All"].SharedProps.Enabled = totalSnapshots > 0;
			SnapshotsToolbarsManager.Tools["Print"].SharedProps.Enabled = snapshotSelected;
			SnapshotsToolbarsManager.Tools["Print All"].SharedProps.Enabled = totalSnapshots > 0;

		}
		#region Add to art presentation
		public void AddToPresentation()
		{
			// Only the selected tile is added. With no selection nothing changes.
			Snapshot snapshot = SnapshotsPanel.SelectedSnapshot;
			if(snapshot != null)
			{
                AddToCaseOutline(snapshot);
			}
		}
		public void AddToCaseOutline(Snapshot snapshot)
		{
			// The item refers to the snapshot by folder and file name rather than holding the
			// image.
			PlayerItem old2 = new PlayerItem();
			old2.PlayerItemType = EPlayerItemType.SnapShot;
			// The outline item points at the temp snapshot folder, so the file is removed by the
			// next load's cleanup.
			old2.Folder = SnapshotsFolder;
			// For example, a tile named Snapshot002 gives the file Snapshot002.Jpeg. That is the
			// file Capture wrote, provided the tile's Name is the imgName it was built with.
			old2.File = snapshot.Name + "." + ImageFormat.Jpeg.ToString();
			old2.Description = snapshot.Name;
			old2.PlayerItemOrigin = EPlayerItemOrigin.SnapShot;
			old2.ImageIndex = (int)EPlayerItemImageIndex.SnapShot;
			// Appends the new item at the end. With 3 items already in the outline, it gets
			// position 3. Without a list from the host there is no outline to add it to.
			old2.VisiblePosition = PlayerItems != null ? PlayerItems.Count : 0;
			if (PlayerItems != null)
				PlayerItems.Add(old2);
		}
		#endregion
	}
}
