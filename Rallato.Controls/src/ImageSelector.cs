using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Shared.Nondb;

namespace Rallato.Controls
{
	/// <summary>
	/// Displays the available images as toolbar buttons and lets the user pick one.
	/// </summary>
	public class ImageSelector : UserControl
	{
        #region Private Data Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The image list that will be rendered
        /// </summary>
        private RallatoImageList m_ImageList;

        /// <summary>
        /// The parent button which will display the image
        /// </summary>
        private UltraDropDownButton m_ParentButton;

        /// <summary>
        /// The currently selected image index
        /// </summary>
        private int m_ImageSelectedIndex = -1;

        private System.Windows.Forms.Panel ImageSelector_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImageSelector_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImageSelector_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImageSelector_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ImageSelector_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ImagesToolbarsManager;

        #endregion

        #region Constructor

        /// <summary>
        /// This constructor never calls InitializeComponent, so ImagesToolbarsManager stays null
        /// and no buttons exist. Only the two-argument constructor builds the toolbar and its image
        /// buttons.
        /// </summary>
        public ImageSelector()
        {
            m_ImageList = new RallatoImageList();
            m_ParentButton = null;
            // This instance starts visible, while the two-argument constructor starts hidden until
            // its parent shows it.
            this.Visible = true;
        }

        /// <summary>
        /// Images must not be null, because its ImageSize is read right away. ImageSizeSmall is set
        /// before LoadImages so the buttons are made at the list's image size. LoadImages fills
        /// Toolbars[0], the toolbar created in InitializeComponent.
        /// </summary>
        public ImageSelector(UltraDropDownButton ParentButton, RallatoImageList Images)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // Set button reference
            m_ParentButton = ParentButton;

            // Initially hidden
            this.Visible = false;

            // Set image list
            m_ImageList = Images;

            // Set size of image list
            ImagesToolbarsManager.ImageSizeSmall = m_ImageList.ImageSize;

            // Add toolbar
            ImagesToolbarsManager.Toolbars.AddToolbar("Main");

            // Load images
            LoadImages();
        }


        #endregion

        #region Class Destructor
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container owns ImagesToolbarsManager, so it is disposed only on an
            // explicit Dispose and not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            this.ImagesToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ImageSelector_Fill_Panel = new System.Windows.Forms.Panel();
            this._ImageSelector_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ImageSelector_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ImageSelector_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ImageSelector_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ImagesToolbarsManager
            // 
            appearance18.BackColor = System.Drawing.Color.White;
            this.ImagesToolbarsManager.Appearance = appearance18;
            this.ImagesToolbarsManager.DesignerFlags = 0;
            this.ImagesToolbarsManager.DockWithinContainer = this;
            this.ImagesToolbarsManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ImagesToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ImagesToolbarsManager.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.ToolSpacing = 2;
            ultraToolbar1.Text = "MainToolbar";
            this.ImagesToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ImagesToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.ImagesToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ImagesToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            this.ImagesToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ImagesToolbarsManager_ToolClick);
            // 
            // ImageSelector_Fill_Panel
            // 
            this.ImageSelector_Fill_Panel.BackColor = System.Drawing.Color.White;
            this.ImageSelector_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ImageSelector_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImageSelector_Fill_Panel.Location = new System.Drawing.Point(0, 18);
            this.ImageSelector_Fill_Panel.Name = "ImageSelector_Fill_Panel";
            this.ImageSelector_Fill_Panel.Size = new System.Drawing.Size(476, 294);
            this.ImageSelector_Fill_Panel.TabIndex = 0;
            // 
            // _ImageSelector_Toolbars_Dock_Area_Left
            // 
            this._ImageSelector_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ImageSelector_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._ImageSelector_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ImageSelector_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ImageSelector_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 18);
            this._ImageSelector_Toolbars_Dock_Area_Left.Name = "_ImageSelector_Toolbars_Dock_Area_Left";
            this._ImageSelector_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 294);
            this._ImageSelector_Toolbars_Dock_Area_Left.ToolbarsManager = this.ImagesToolbarsManager;
            // 
            // _ImageSelector_Toolbars_Dock_Area_Right
            // 
            this._ImageSelector_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ImageSelector_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._ImageSelector_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ImageSelector_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ImageSelector_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(476, 18);
            this._ImageSelector_Toolbars_Dock_Area_Right.Name = "_ImageSelector_Toolbars_Dock_Area_Right";
            this._ImageSelector_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 294);
            this._ImageSelector_Toolbars_Dock_Area_Right.ToolbarsManager = this.ImagesToolbarsManager;
            // 
            // _ImageSelector_Toolbars_Dock_Area_Top
            // 
            this._ImageSelector_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ImageSelector_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._ImageSelector_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ImageSelector_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ImageSelector_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ImageSelector_Toolbars_Dock_Area_Top.Name = "_ImageSelector_Toolbars_Dock_Area_Top";
            this._ImageSelector_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(476, 18);
            this._ImageSelector_Toolbars_Dock_Area_Top.ToolbarsManager = this.ImagesToolbarsManager;
            // 
            // _ImageSelector_Toolbars_Dock_Area_Bottom
            // 
            this._ImageSelector_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ImageSelector_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._ImageSelector_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ImageSelector_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ImageSelector_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 312);
            this._ImageSelector_Toolbars_Dock_Area_Bottom.Name = "_ImageSelector_Toolbars_Dock_Area_Bottom";
            this._ImageSelector_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(476, 0);
            this._ImageSelector_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ImagesToolbarsManager;
            // 
            // ImageSelector
            // 
            this.Controls.Add(this.ImageSelector_Fill_Panel);
            this.Controls.Add(this._ImageSelector_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ImageSelector_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ImageSelector_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ImageSelector_Toolbars_Dock_Area_Bottom);
            this.Name = "ImageSelector";
            this.Size = new System.Drawing.Size(476, 312);
            ((System.ComponentModel.ISupportInitialize)(this.ImagesToolbarsManager)).EndInit();
            this.ResumeLayout(false);

            Pelnero.Common.Helpers.ToolStripPendoHelper.InitToolbarManager(this.ImagesToolbarsManager);
        }
		#endregion

        #region Properties

        /// <summary>
        /// Returns/sets the currently selected image index
        /// </summary>
        public int SelectedIndex
        {
            // Setting this does not change the parent button or raise ImageSelected. It is not
            // checked against the image count, and -1 means nothing has been chosen.
            get { return m_ImageSelectedIndex; }
            set { m_ImageSelectedIndex = value;}
        }

        /// <summary>
        /// Set the image lis
        /// </summary>
        public RallatoImageList ImageList
        {
            // Setting a new list does not rebuild the buttons, which keep the images loaded by the
            // constructor. Later clicks and changes index into the new list.
            set { m_ImageList = value; }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Writes the user images to the custom image file.
        /// </summary>
        public void WriteImagesToFile()
        {

            // Create (or overwrite) the file. We want the default images and the
            // used enighanced/selected images from other formulations.
            System.IO.FileStream stream = System.IO.File.Open(RegFuncs.GetDatabasePath() + "Cust\\ProcButtonImages", FileMode.Create, FileAccess.ReadWrite);
            // Set write pointer to start
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            // Get binary output
            MemoryStream OutputStream = m_ImageList.SaveUserImagesToBinary();

            // Write if not null
            if (OutputStream != null)
                OutputStream.WriteTo(stream);

            // Close file
            stream.Close();

            // Close memory stream
            if (OutputStream != null)
                OutputStream.Close();

        }
        /// <summary>
        /// Overwrite the image file
        /// </summary>
        /// <param name="ImageIndex">External image index to overwrite</param>
        /// <param name="NewImage">Bitmap image to replace with</param>
        public void ChangeImage(int ImageIndex, Bitmap NewImage)
        {
            // Set the image
            m_ImageList[ImageIndex] = NewImage;
            // The tool key must be ImageIndex.ToString() to find the button built for this index.
            // The list entry changes first, so the saved file and the button show the same bitmap.
            ImagesToolbarsManager.Tools[ImageIndex.ToString()].SharedProps.AppearancesSmall.Appearance.Image = NewImage;

            // Every change rewrites the whole custom image file, because WriteImagesToFile opens
            // it with FileMode.Create and truncates it.
            WriteImagesToFile();

        }

        /// <summary>
        /// Add a new image to the image collections. Called when a user defined image
        /// is loaded.
        /// </summary>
        /// <param name="ImageIndex">The image index to add</param>
        public void ImageAdded(int ImageIndex)
        {

            // Stop thusly, if we are exceeding image library size
            if (ImageIndex > m_ImageList.Count)
                return;

            // Get image name
            string ImageName = ImageIndex.ToString();

            // Return if image tool already exists
            if (ImagesToolbarsManager.Tools.Exists(ImageName))
                return;

            // Create a tool
            ButtonTool Tool = new ButtonTool(ImageName);
            
            // Set bitmap
            Tool.SharedProps.AppearancesSmall.Appearance.Image = m_ImageList[ImageIndex];
            
            // Add image as a tool to library
            ImagesToolbarsManager.Tools.Add(Tool);
                       
            // Add to prodedure table buttons toolbar control
            ImagesToolbarsManager.Toolbars[0].Tools.AddTool(ImageName);

            // Change the height so that all images are displayed
            this.Height = ImagesToolbarsManager.Toolbars[0].Height + 4;

            // Save to custom directory
            WriteImagesToFile();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Event raised when image is selected
        /// </summary>
        [Description("Raised when image is selected")]
        public event EventHandler ImageSelected;

        /// <summary>
        /// The method that fires the ImageSelected event
        /// </summary>
        protected virtual void OnImageSelected(EventArgs e)
        {
            // The delegate is null while nothing is subscribed, so invoking it without this check
            // would throw.
            if (ImageSelected != null)
            {
                ImageSelected(this, e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Load available images in toolbar control
        /// </summary>
        private void LoadImages()
        {
            // Clear the tools
            ImagesToolbarsManager.Tools.Clear();

            // Iterate over all the images
            for (int ImageIndex = 0; ImageIndex < m_ImageList.Count; ImageIndex++)
            {
                
                // Create a tool
                ButtonTool Tool = new ButtonTool(ImageIndex.ToString());
                
                // Set bitmap
                Tool.SharedProps.AppearancesSmall.Appearance.Image = m_ImageList[ImageIndex];
                
                // Add image as a tool to library
                ImagesToolbarsManager.Tools.Add(Tool);
                
                // Add to prodedure table buttons toolbar control
                ImagesToolbarsManager.Toolbars[0].Tools.AddTool(ImageIndex.ToString());
            }

            // Change the height so that all images are displayed
            this.Height = ImagesToolbarsManager.Toolbars[0].Height + 4;
        }

        #endregion

        /// <summary>
        /// Tool keys are the decimal image indices given by LoadImages and ImageAdded, so the key
        /// parses back to the list index, for example key "7" selects m_ImageList[7]. The parent
        /// button's picture is set before ImageSelected is raised, so handlers already see the new
        /// image.
        /// </summary>
        private void ImagesToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Get index
            m_ImageSelectedIndex = Convert.ToInt32(e.Tool.Key, 10);

            // Change parent button image
            if (m_ParentButton != null)
                m_ParentButton.Appearance.Image = m_ImageList[m_ImageSelectedIndex];

            // Raise vent to inform parent button to take down this control
            OnImageSelected(EventArgs.Empty);
        }
    }
}
