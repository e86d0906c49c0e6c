/*
 * Shows the tooth navigation scripts held by an IPathSetupData in a list box, and lets the user
 * add, edit, copy and delete them. The selected script's measurement order is drawn on a 4×3 grid
 * of picture boxes as numbered images. LoadPaths rebuilds the bound list from _data. A selection
 * change runs EnableButtons and ResetScriptButtons, which clear the grid and number each cell in
 * measurement order, counting in m_count. GetMeasurements reads the grid back by matching image
 * references, and Save writes the result through _data.Update. m_Dirty, m_oldName, m_count and the
 * updatingSelection guard are shared by these steps. Twelve fixed names are treated as default
 * scripts and cannot be edited or deleted.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Rallato.Controls;

using Rallato.Perio.Common;
using Rallato.Perio.Trails;
using Rallato.PerioResources;
using System.Collections.Generic;

namespace Rallato.Perio
{
    public class ToothNavigationSetupView : Form
    {
        /// <summary>
        /// Shared logger; the constructor uses it to record any exception thrown during setup.
        /// </summary>
        private static readonly Brivino.Logging.ILog log = Brivino.Logging.Logging.MakeLogger(typeof(ToothNavigationSetupView));

        #region Private Members
        /// <summary>
        /// Source and sink of all script data: LoadPaths reads Paths and GetPathFromName, while
        /// Save and copy call Update and delete calls Delete.
        /// </summary>
        private IPathSetupData _data;
    	/// <summary>
    	/// Number of grid cells showing an order number. ResetScriptButtons raises it by one per
    	/// placed measurement, ClearBmps resets it to 0, and GetMeasurements reads steps 1..m_count
    	/// back. For example, a script of three measurements leaves it at 3, with images 1 to 3
    	/// shown.
    	/// </summary>
    	private int m_count;
		/// <summary>
		/// When true, changing the selection or closing the form offers to save the grid first. It
		/// is cleared after a save, a delete and each grid reload.
		/// </summary>
		private bool m_Dirty = false;
        /// <summary>
        /// Set while the code changes the list selection itself, so SelectedIndexChanged does not
        /// rerun ResetScriptButtons in the middle of a delete or rollback.
        /// </summary>
        private bool updatingSelection = false;
		/// <summary>
		/// Name of the script currently drawn in the grid; Save uses it as the key of the record to
		/// update. An empty name makes Save do nothing.
		/// </summary>
		private PathName m_oldName;
		/// <summary>
		/// Holds the twelve grid boxes in grid order so they can be reached by index.
		/// </summary>
		private PictureBox[] m_ButtonArray;
		System.ComponentModel.IContainer components;
		int[] m_BtnImage = new int[12];
		private Label m_lblMucogingivalJunction;
		private Label m_lblClinicalAttachmentLevel;
		private Label m_lblGingivalMargin;
		private Label m_lblProbingDepth;
		private Label m_lblName;
		private TextBox m_txtName;
		private Button AddBtn;
		private Button DeleteBtn;
		private Button CloseBtn;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private ListBox ScriptListListBox;
		/// <summary>
		/// Grid cells: rows are probing, gingival margin, clinical attachment and mucogingival
		/// junction; columns are L, C, R. The mapping in GetMeasurements and ResetScriptButtons
		/// depends on this order.
		/// </summary>
		private PictureBox button1;
		private PictureBox button2;
		private PictureBox button3;
		private PictureBox button4;
		private PictureBox button5;
		private PictureBox button6;
		private PictureBox button7;
		private PictureBox button8;
		private PictureBox button9;
		private PictureBox button10;
		private PictureBox button11;
		private PictureBox button12;
        /// <summary>
        /// Index 0 is the unselected image and indexes 1–12 are the order numbers. GetMeasurements
        /// compares images by reference, so grid cells must show these exact instances.
        /// </summary>
        private ArrayList numberimages;
        private Button m_btnEdit;
        private Button m_btnCopy;

        /// <summary>
        /// Backing list bound as the list box DataSource; it is refilled by each LoadPaths call.
        /// </summary>
        private ArrayList m_Paths;
        /// <summary>
        /// Script names supplied by the caller. Delete refuses a script whose name is found here,
        /// and edit treats it as in use.
        /// </summary>
        private ArrayList m_OnDeckToothPaths;

    
        #endregion 

        /// <summary>
        /// Order matters: controls must exist before LoadPaths binds the list, and images must be
        /// loaded before any selection change draws the grid. Any exception is logged and
        /// swallowed, which can leave the form partly set up.
        /// </summary>
        public ToothNavigationSetupView(IPathSetupData data, ArrayList onDeck) {
            try {
                this._data = data;
                m_OnDeckToothPaths = onDeck;
                InitializeComponent();
                LoadImages();

                m_Paths = new ArrayList();
                LoadPaths();

			    m_oldName = new PathName(String.Empty);

                // So we can loop through them in code
                m_ButtonArray = new PictureBox[12];
                m_ButtonArray[0] = button1;
                m_ButtonArray[1] = button2;
                m_ButtonArray[2] = button3;
                m_ButtonArray[3] = button4;
                m_ButtonArray[4] = button5;
                m_ButtonArray[5] = button6;
                m_ButtonArray[6] = button7;
                m_ButtonArray[7] = button8;
                m_ButtonArray[8] = button9;
                m_ButtonArray[9] = button10;
                m_ButtonArray[10] = button11;
                m_ButtonArray[11] = button12;

                // Setting the index raises SelectedIndexChanged, which fills the grid for the
                // first script. With an empty list this assignment throws, and the catch below
                // handles it.
                this.ScriptListListBox.SelectedIndex = 0;
            } catch(Exception e) {
                log.Error("Caught exception in ToothNavigationSetupView : ",e);
            }
        }

        /// <summary>
        /// DataSource is detached first so the rebinding reads the refilled m_Paths afresh. A name
        /// whose lookup is not an IPath adds a null entry.
        /// </summary>
        public void LoadPaths() {
            this.ScriptListListBox.SuspendLayout();
            this.ScriptListListBox.DataSource = null;

            m_Paths.Clear();
            foreach(string path in _data.Paths) {
                m_Paths.Add(_data.GetPathFromName(path) as IPath);
            }

            this.ScriptListListBox.DataSource = m_Paths;
            this.ScriptListListBox.DisplayMember = "Name";

            this.ScriptListListBox.ResumeLayout();
        }

		/// <summary>
		/// Builds the image table: the blank marker first, then numbers 1 to 12. Because only 12
		/// numbers exist, the grid can show at most 12 steps.
		/// </summary>
		public void LoadImages() {
			this.numberimages = new ArrayList();

			this.numberimages.Add(SharedResources.NavNotSel());
			this.numberimages.Add(SharedResources.Nav001());
			this.numberimages.Add(SharedResources.Nav002()); 
			this.numberimages.Add(SharedResources.Nav003()); 
			this.numberimages.Add(SharedResources.Nav004()); 
			this.numberimages.Add(SharedResources.Nav005()); 
			this.numberimages.Add(SharedResources.Nav006());
			this.numberimages.Add(SharedResources.Nav007());
			this.numberimages.Add(SharedResources.Nav008());
			this.numberimages.Add(SharedResources.Nav009());
			this.numberimages.Add(SharedResources.Nav010());
			this.numberimages.Add(SharedResources.Nav011()); 
			this.numberimages.Add(SharedResources.Nav012());
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Releases designer components only on explicit disposal, then lets the base form
			// clean up.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	
		#region Form Initialization

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToothNavigationSetupView));
			this.m_lblMucogingivalJunction = new System.Windows.Forms.Label();
			this.m_lblClinicalAttachmentLevel = new System.Windows.Forms.Label();
			this.m_lblGingivalMargin = new System.Windows.Forms.Label();
			this.m_lblProbingDepth = new System.Windows.Forms.Label();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.AddBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ScriptListListBox = new System.Windows.Forms.ListBox();
			this.DeleteBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.PictureBox();
			this.button2 = new System.Windows.Forms.PictureBox();
			this.button3 = new System.Windows.Forms.PictureBox();
			this.button4 = new System.Windows.Forms.PictureBox();
			this.button5 = new System.Windows.Forms.PictureBox();
			this.button6 = new System.Windows.Forms.PictureBox();
			this.button7 = new System.Windows.Forms.PictureBox();
			this.button8 = new System.Windows.Forms.PictureBox();
			this.button9 = new System.Windows.Forms.PictureBox();
			this.button10 = new System.Windows.Forms.PictureBox();
			this.button11 = new System.Windows.Forms.PictureBox();
			this.button12 = new System.Windows.Forms.PictureBox();
			this.m_btnEdit = new System.Windows.Forms.Button();
			this.m_btnCopy = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.button12)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblMucogingivalJunction
			// 
			this.m_lblMucogingivalJunction.AutoSize = true;
			this.m_lblMucogingivalJunction.Location = new System.Drawing.Point(213, 187);
			this.m_lblMucogingivalJunction.Name = "m_lblMucogingivalJunction";
			this.m_lblMucogingivalJunction.Size = new System.Drawing.Size(116, 13);
			this.m_lblMucogingivalJunction.TabIndex = 10;
			this.m_lblMucogingivalJunction.Text = "Mucogingival Junction:";
			// 
			// m_lblClinicalAttachmentLevel
			// 
			this.m_lblClinicalAttachmentLevel.AutoSize = true;
			this.m_lblClinicalAttachmentLevel.Location = new System.Drawing.Point(213, 150);
			this.m_lblClinicalAttachmentLevel.Name = "m_lblClinicalAttachmentLevel";
			this.m_lblClinicalAttachmentLevel.Size = new System.Drawing.Size(129, 13);
			this.m_lblClinicalAttachmentLevel.TabIndex = 9;
			this.m_lblClinicalAttachmentLevel.Text = "Clinical Attachment Level:";
			// 
			// m_lblGingivalMargin
			// 
			this.m_lblGingivalMargin.AutoSize = true;
			this.m_lblGingivalMargin.Location = new System.Drawing.Point(213, 110);
			this.m_lblGingivalMargin.Name = "m_lblGingivalMargin";
			this.m_lblGingivalMargin.Size = new System.Drawing.Size(83, 13);
			this.m_lblGingivalMargin.TabIndex = 8;
			this.m_lblGingivalMargin.Text = "Gingival Margin:";
			// 
			// m_lblProbingDepth
			// 
			this.m_lblProbingDepth.AutoSize = true;
			this.m_lblProbingDepth.Location = new System.Drawing.Point(213, 71);
			this.m_lblProbingDepth.Name = "m_lblProbingDepth";
			this.m_lblProbingDepth.Size = new System.Drawing.Size(78, 13);
			this.m_lblProbingDepth.TabIndex = 4;
			this.m_lblProbingDepth.Text = "Probing Depth:";
			// 
			// m_lblName
			// 
			this.m_lblName.AutoSize = true;
			this.m_lblName.Location = new System.Drawing.Point(218, 13);
			this.m_lblName.Name = "m_lblName";
			this.m_lblName.Size = new System.Drawing.Size(38, 13);
			this.m_lblName.TabIndex = 2;
			this.m_lblName.Text = "&Name:";
			// 
			// m_txtName
			// 
			this.m_txtName.Location = new System.Drawing.Point(262, 10);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.ReadOnly = true;
			this.m_txtName.Size = new System.Drawing.Size(195, 20);
			this.m_txtName.TabIndex = 3;
			// 
			// AddBtn
			// 
			this.AddBtn.Location = new System.Drawing.Point(8, 228);
			this.AddBtn.Name = "AddBtn";
			this.AddBtn.Size = new System.Drawing.Size(61, 23);
			this.AddBtn.TabIndex = 1;
			this.AddBtn.Text = "&Add...";
			this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(358, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(13, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "L";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(397, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "C";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(438, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(15, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "R";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(9, 13);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 15);
			this.label4.TabIndex = 0;
			this.label4.Text = "&Tooth Navigation Scripts";
			// 
			// ScriptListListBox
			// 
			this.ScriptListListBox.Location = new System.Drawing.Point(8, 42);
			this.ScriptListListBox.Name = "ScriptListListBox";
			this.ScriptListListBox.Size = new System.Drawing.Size(195, 173);
            this.ScriptListListBox.Sorted = true;
			this.ScriptListListBox.TabIndex = 0;
			this.ScriptListListBox.SelectedIndexChanged += new System.EventHandler(this.ScriptListListBox_SelectedIndexChanged);
			// 
			// DeleteBtn
			// 
			this.DeleteBtn.Location = new System.Drawing.Point(142, 228);
			this.DeleteBtn.Name = "DeleteBtn";
			this.DeleteBtn.Size = new System.Drawing.Size(61, 23);
			this.DeleteBtn.TabIndex = 3;
			this.DeleteBtn.Text = "&Delete";
			this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.Location = new System.Drawing.Point(382, 257);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(75, 23);
			this.CloseBtn.TabIndex = 5;
			this.CloseBtn.Text = "Close";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			// 
			// button1
			// 
			this.button1.ForeColor = System.Drawing.SystemColors.Control;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(345, 62);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(35, 34);
			this.button1.TabIndex = 20;
			this.button1.TabStop = false;
			// 
			// button2
			// 
			this.button2.ForeColor = System.Drawing.SystemColors.Control;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.Location = new System.Drawing.Point(385, 62);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(35, 34);
			this.button2.TabIndex = 21;
			this.button2.TabStop = false;
			// 
			// button3
			// 
			this.button3.ForeColor = System.Drawing.SystemColors.Control;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
			this.button3.Location = new System.Drawing.Point(425, 62);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(35, 34);
			this.button3.TabIndex = 22;
			this.button3.TabStop = false;
			// 
			// button4
			// 
			this.button4.ForeColor = System.Drawing.SystemColors.Control;
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
			this.button4.Location = new System.Drawing.Point(345, 100);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(35, 34);
			this.button4.TabIndex = 23;
			this.button4.TabStop = false;
			// 
			// button5
			// 
			this.button5.ForeColor = System.Drawing.SystemColors.Control;
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
			this.button5.Location = new System.Drawing.Point(385, 100);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(35, 34);
			this.button5.TabIndex = 24;
			this.button5.TabStop = false;
			// 
			// button6
			// 
			this.button6.ForeColor = System.Drawing.SystemColors.Control;
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
			this.button6.Location = new System.Drawing.Point(425, 100);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(35, 34);
			this.button6.TabIndex = 25;
			this.button6.TabStop = false;
			// 
			// button7
			// 
			this.button7.ForeColor = System.Drawing.SystemColors.Control;
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
			this.button7.Location = new System.Drawing.Point(345, 138);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(35, 34);
			this.button7.TabIndex = 26;
			this.button7.TabStop = false;
			// 
			// button8
			// 
			this.button8.ForeColor = System.Drawing.SystemColors.Control;
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
			this.button8.Location = new System.Drawing.Point(385, 138);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(35, 34);
			this.button8.TabIndex = 27;
			this.button8.TabStop = false;
			// 
			// button9
			// 
			this.button9.ForeColor = System.Drawing.SystemColors.Control;
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
			this.button9.Location = new System.Drawing.Point(425, 138);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(35, 34);
			this.button9.TabIndex = 28;
			this.button9.TabStop = false;
			// 
			// button10
			// 
			this.button10.ForeColor = System.Drawing.SystemColors.Control;
			this.button10.Image = ((System.Drawing.Image)(resources.GetObject("button10.Image")));
			this.button10.Location = new System.Drawing.Point(345, 178);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(35, 34);
			this.button10.TabIndex = 29;
			this.button10.TabStop = false;
			// 
			// button11
			// 
			this.button11.ForeColor = System.Drawing.SystemColors.Control;
            this.button11.Image = ((System.Drawing.Image)(resources.GetObject("button11.Image")));
			this.button11.Location = new System.Drawing.Point(385, 178);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(35, 34);
			this.button11.TabIndex = 30;
			this.button11.TabStop = false;
			// 
			// button12
			// 
			this.button12.ForeColor = System.Drawing.SystemColors.Control;
            this.button12.Image = ((System.Drawing.Image)(resources.GetObject("button12.Image")));
			this.button12.Location = new System.Drawing.Point(425, 178);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(35, 34);
			this.button12.TabIndex = 31;
			this.button12.TabStop = false;
			// 
			// m_btnEdit
			// 
			this.m_btnEdit.Location = new System.Drawing.Point(75, 228);
			this.m_btnEdit.Name = "m_btnEdit";
			this.m_btnEdit.Size = new System.Drawing.Size(61, 23);
			this.m_btnEdit.TabIndex = 2;
			this.m_btnEdit.Text = "&Edit...";
			this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
			// 
			// m_btnCopy
			// 
			this.m_btnCopy.Location = new System.Drawing.Point(9, 257);
			this.m_btnCopy.Name = "m_btnCopy";
			this.m_btnCopy.Size = new System.Drawing.Size(194, 23);
			this.m_btnCopy.TabIndex = 4;
			this.m_btnCopy.Text = "&Copy Selected Navigation Script...";
			this.m_btnCopy.Click += new System.EventHandler(this.m_btnCopy_Click);
			// 
			// ToothNavigationSetupView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 285);
			this.Controls.Add(this.m_btnEdit);
			this.Controls.Add(this.m_btnCopy);
			this.Controls.Add(this.button12);
			this.Controls.Add(this.button11);
			this.Controls.Add(this.button10);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.CloseBtn);
			this.Controls.Add(this.DeleteBtn);
			this.Controls.Add(this.ScriptListListBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_txtName);
			this.Controls.Add(this.m_lblName);
			this.Controls.Add(this.m_lblMucogingivalJunction);
			this.Controls.Add(this.m_lblClinicalAttachmentLevel);
			this.Controls.Add(this.m_lblGingivalMargin);
			this.Controls.Add(this.m_lblProbingDepth);
			this.Controls.Add(this.AddBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToothNavigationSetupView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tooth Navigation Scripts Setup";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToothNavigationSetupView_Paint);
			((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.button12)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#endregion

		#region Button Click Events

        /// <summary>
        /// Closing with unsaved changes asks once. Answering No closes without saving. Answering
        /// Yes refuses an empty grid or a standard path and stays open; otherwise it saves under
        /// m_oldName, renamed to the text box name.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e) {
            if (m_Dirty && RallatoMessageBox.Show(
                "The selected Tooth Navigation Script has not been saved.  Would you like to save it before closing?"
                ,"Warning"
                ,MessageBoxButtons.YesNo
                ,MessageBoxIcon.Question) == DialogResult.Yes) {
                if (GetMeasurements().Count <= 0) {
                        RallatoMessageBox.Show(
                                "There is no information to save for this Tooth Navigation Script.  Please enter the script order or delete the selected Tooth Navigation Script."
                                ,"Dentrix"
                                ,MessageBoxButtons.OK
                                ,MessageBoxIcon.Exclamation);
                        return;
                }
                else {
                    // Looks up the script by the name shown in the text box to check whether it is
                    // a standard path before overwriting it.
                    if (!((IPath)_data.GetPathFromName(m_txtName.Text)).IsStandardPath()) {
                        Save(m_oldName, new PathName(m_txtName.Text));
                        m_Dirty = false;
                    }
                    else {
                        RallatoMessageBox.Show(
                                "You can not save over one of the default paths"
                                ,"Dentrix"
                                ,MessageBoxButtons.OK
                                ,MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }
            this.Close();
        }

		/// <summary>
		/// Opens the creation dialog modally with no existing path and not-in-use, then reloads the
		/// list so any new script appears.
		/// </summary>
		private void AddBtn_Click(object sender, EventArgs e) {
			NavigationSetup.ToothNavigationCreationView create = new NavigationSetup.ToothNavigationCreationView(this._data, null, false);
            create.Text = "Add Tooth Navigation Scripts Setup";
			create.ShowDialog();
            LoadPaths();
		}

        /// <summary>
        /// updatingSelection stays true for the whole handler so the reload and reselection do not
        /// trigger ResetScriptButtons through the event; the handler calls it directly instead.
        /// </summary>
        private void DeleteBtn_Click(object sender, EventArgs e) {
            this.updatingSelection = true;
            Path selectedPath = (Path)ScriptListListBox.SelectedItem;
            const string exceptionMsg = "Delete the {0} Tooth Navigation Script";
            // These twelve default names also appear in EnableButtons and m_btnEdit_Click; all
            // three lists must match.
            if (selectedPath.Name != "PD Forward" && selectedPath.Name != "PD Back" && 
                selectedPath.Name != "GM Forward" && selectedPath.Name != "GM Back" && 
                selectedPath.Name != "CAL Forward" && selectedPath.Name != "CAL Back" && 
                selectedPath.Name != "MGJ Forward" && selectedPath.Name != "MGJ Back" && 
                selectedPath.Name != "1" && selectedPath.Name != "2" &&
                selectedPath.Name != "3" && selectedPath.Name != "4") {

                PathName pathName = ((Path)ScriptListListBox.SelectedItem).PathName;
                // Deletion requires that _data does not report the script in use and that its
                // script name is absent from the on-deck list.
                if (!_data.InUse(pathName) && m_OnDeckToothPaths.IndexOf(pathName.GetScriptName()) < 0) {
                    StringBuilder exceptionStringBuilder = new StringBuilder(500);
                    exceptionStringBuilder.AppendFormat(exceptionMsg, selectedPath.Name);
                    if (RallatoMessageBox.Show(exceptionStringBuilder.ToString(), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) { 
                        // Remembers the position so a nearby item can be reselected. For example,
                        // deleting index 4 of 5 items leaves 4 items; 4 is not below 4, so index 3
                        // is chosen.
                        int index = ScriptListListBox.SelectedIndex;
                        
                        // Both the record and its entry in Paths are removed before LoadPaths, so
                        // the reload no longer lists the script.
                        _data.Delete(pathName);
                        _data.Paths.Remove(pathName);
                        LoadPaths();
                        this.ScriptListListBox.Refresh();

                        if (index < ScriptListListBox.Items.Count) {
                            ScriptListListBox.SelectedIndex = index;
                        }
                        else {
                            ScriptListListBox.SelectedIndex = ScriptListListBox.Items.Count - 1;
                        }

                        ScriptListListBox.Focus();
                        this.ResetScriptButtons();
                        this.EnableButtons();
                        // Reads the selection again after reselecting so the name box shows the
                        // newly selected script.
                        selectedPath = (Path)ScriptListListBox.SelectedItem;
                        if (selectedPath != null) {
                            m_txtName.Text = selectedPath.Name;
                        }
                        m_Dirty = false;
                    }
                }
                else {
                    RallatoMessageBox.Show(
                        "This Tooth Navigation Script is in use by a Mouth Navigation Script and cannot be deleted. Please remove this Tooth Navigation Script from any Mouth Navigation Scripts which are using it before attempting to delete this Tooth Navigation Script."
                        ,"Warning", MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
            }
            else {
                RallatoMessageBox.Show(
                    "This Tooth Navigation Script is one of the default scripts and may not be deleted"
                    ,"Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.updatingSelection = false;
        }

		#endregion Button Click Events

		#region Public Methods

		/// <summary>
		/// If either name compares equal to the empty string, nothing is saved. On a rename, the
		/// new name must not already appear in the list and must be at most 75 characters. The
		/// record under oldName is then replaced, the list reloaded and the index restored. An
		/// unchanged name updates in place without reloading.
		/// </summary>
		public void Save(PathName oldName, PathName newName) {
			if (oldName == String.Empty || newName == String.Empty) {
				return;
			}

            ArrayList tempmeasurements = GetMeasurements();

			if (oldName != newName) {
                // FindStringExact searches the displayed names, so any listed script with that
                // text blocks the rename.
                int index = ScriptListListBox.FindStringExact(newName.Value);
                if (index > -1) {
                    RallatoMessageBox.Show(
                            "The script name specified must be unique. Please enter a unique script name."
                            ,"Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_txtName.Focus();
                    return;
                }
                else if (newName.Value.Length > 75) {
                    RallatoMessageBox.Show(
                            "The name specified must no longer than 75 characters in length."
                            ,"Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    m_txtName.Focus();
                    return;
                }
                else {
                    PathInfo info = new PathInfo(new PathName(newName.Value), tempmeasurements);

                    _data.Update(oldName, info);
                    m_Dirty = false;
                    index = ScriptListListBox.SelectedIndex;
                    LoadPaths();
                    ScriptListListBox.SelectedIndex = index;
                }
			}
			else {
				PathInfo info = new PathInfo(newName, tempmeasurements);
				_data.Update(oldName, info);
                m_Dirty = false;
			}
		}

		/// <summary>
		/// For each order number i from 1 to m_count, finds the grid cell showing numberimages[i]
		/// and turns its row and column into a measurement, so the result follows the numbering.
		/// For example, image 1 on button5 and image 2 on button1 give [Center/Gingival,
		/// Left/Probing]. A number shown on no cell is skipped.
		/// </summary>
		private ArrayList GetMeasurements() {
    		ArrayList measurements = new ArrayList();
			for (int i = 1; i < m_count + 1; i++) {
				Measurement data = new Measurement();
				if (button1.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Left;
					data.Measuring = Measure.Probing;  // 0
					measurements.Add(data);
				}
				else if (button2.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Center;
					data.Measuring = Measure.Probing;
					measurements.Add(data);
				}
				else if (button3.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Right;
					data.Measuring = Measure.Probing;
					measurements.Add(data);
				}
				else if (button4.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Left;
					data.Measuring = Measure.Gingival;  // 6
					measurements.Add(data);
				}
				else if (button5.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Center;
					data.Measuring = Measure.Gingival;
					measurements.Add(data);
				}
				else if (button6.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Right;
					data.Measuring = Measure.Gingival;
					measurements.Add(data);
				}
				else if (button7.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Left;
					data.Measuring = Measure.Clinical;  // 9
					measurements.Add(data);
				}
				else if (button8.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Center;
					data.Measuring = Measure.Clinical;
					measurements.Add(data);
				}
				else if (button9.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Right;
					data.Measuring = Measure.Clinical;
					measurements.Add(data);
				}
				else if (button10.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Left;
					data.Measuring = Measure.Mucogingival;  // 12
					measurements.Add(data);
				}
				else if (button11.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Center;
					data.Measuring = Measure.Mucogingival;
					measurements.Add(data);
				}
				else if (button12.Image == (Image)numberimages[i]) {
					data.Position = Laterality.Right;
					data.Measuring = Measure.Mucogingival;
					measurements.Add(data);
				}
			}
			return measurements;
		}

		#endregion Public Methods

        /// <summary>
        /// Default scripts get Edit and Delete disabled. Custom scripts, and the no-selection case,
        /// enable both; Add and Copy are not changed here.
        /// </summary>
        private void EnableButtons() {
            Path selectedPath = (Path)ScriptListListBox.SelectedItem;

            if (selectedPath != null) {
                if (selectedPath.Name == "PD Forward" || selectedPath.Name == "PD Back" ||
                   selectedPath.Name == "GM Forward" || selectedPath.Name == "GM Back" ||
                   selectedPath.Name == "CAL Forward" || selectedPath.Name == "CAL Back" ||
                   selectedPath.Name == "MGJ Forward" || selectedPath.Name == "MGJ Back" ||
                   selectedPath.Name == "1" || selectedPath.Name == "2" ||
                   selectedPath.Name == "3" || selectedPath.Name == "4") {
                    m_btnEdit.Enabled = false;
                    DeleteBtn.Enabled = false;
                }
                else {
                    m_btnEdit.Enabled = true;
                    DeleteBtn.Enabled = true;
                }
            }
            else {
                m_btnEdit.Enabled = true;
                DeleteBtn.Enabled = true;
            }
        }

		/// <summary>
		/// Skips the refresh while the code itself is changing the selection.
		/// </summary>
		private void ScriptListListBox_SelectedIndexChanged(object sender, EventArgs e) {
			if (this.updatingSelection) {
				return;
			}
            EnableButtons();
			ResetScriptButtons();
		}

		/// <summary>
		/// Before drawing the newly selected script, deals with unsaved grid changes. An empty grid
		/// shows a warning, tries to restore the previous selection and returns without redrawing.
		/// Otherwise it offers to save and clears m_Dirty either way.
		/// </summary>
		private void ResetScriptButtons() {
			if (m_Dirty) {
				if (GetMeasurements().Count <= 0) {
					RallatoMessageBox.Show(
				"There is no information to save for this Tooth Navigation Script.  Please enter the script order or delete the selected Tooth Navigation Script.",
						"Dentrix", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.updatingSelection = true;
                    this.ScriptListListBox.SelectedItem = m_oldName.Value;
                    this.updatingSelection = false;
					return;
				}
				if (m_txtName.Text.Length > 0) {
					if (RallatoMessageBox.Show(
						"The selected Tooth Navigation Script has not been saved.  Would you like to save it?"
						,"Warning"
						,MessageBoxButtons.YesNo
						,MessageBoxIcon.Question) == DialogResult.Yes) {
						Save(m_oldName, new PathName(m_txtName.Text));
					}
                    m_Dirty = false;
				}
			}

			// The grid must be blanked and m_count reset before numbering starts again from 1.
			ClearBmps();
            IPathInformation data = (IPathInformation)ScriptListListBox.SelectedItem;
            if (data != null) {
                m_txtName.Text = data.PathName.Value;
                // Cell index = row base (Probing 0, Gingival 3, Clinical 6, Mucogingival 9) +
                // column (Left 0, Center 1, Right 2). For example, Clinical/Right gives 6 + 2 = 8,
                // so button9 gets the next number. An unknown measure falls into the probing row.
                for (int i = 0; i < data.Length; i++) {
                    Measurement temp = (Measurement)data[i];
                    // Null entries are skipped and take no number. Two measurements mapping to one
                    // cell both raise m_count, and the later image replaces the earlier.
                    if (temp != null) {
                        int j;
                        switch (temp.Measuring) {
                            case Measure.Probing: j = 0; break;
                            case Measure.Gingival: j = 3; break;
                            case Measure.Clinical: j = 6; break;
                            case Measure.Mucogingival: j = 9; break;
                            default: j = 0; break;
                        }
                        switch (temp.Position) {
                            case Laterality.Left: j = j + 0; break;
                            case Laterality.Center: j = j + 1; break;
                            case Laterality.Right: j = j + 2; break;
                        }
                        switch (j) {
                            case 0: button1.Image = (Image)numberimages[++m_count]; break;
                            case 1: button2.Image = (Image)numberimages[++m_count]; break;
                            case 2: button3.Image = (Image)numberimages[++m_count]; break;
                            case 3: button4.Image = (Image)numberimages[++m_count]; break;
                            case 4: button5.Image = (Image)numberimages[++m_count]; break;
                            case 5: button6.Image = (Image)numberimages[++m_count]; break;
                            case 6: button7.Image = (Image)numberimages[++m_count]; break;
                            case 7: button8.Image = (Image)numberimages[++m_count]; break;
                            case 8: button9.Image = (Image)numberimages[++m_count]; break;
                            case 9: button10.Image = (Image)numberimages[++m_count]; break;
                            case 10: button11.Image = (Image)numberimages[++m_count]; break;
                            case 11: button12.Image = (Image)numberimages[++m_count]; break;
                        }
                    }
                }
				// Records which script the grid now shows, so a later Save updates that record.
				m_oldName = new PathName(((IPath)ScriptListListBox.SelectedItem).Name);
			}
            else {
                m_txtName.Text = String.Empty;
                button1.Image = (Image)numberimages[0];
                button2.Image = (Image)numberimages[0];
                button3.Image = (Image)numberimages[0];
                button4.Image = (Image)numberimages[0];
                button5.Image = (Image)numberimages[0];
                button6.Image = (Image)numberimages[0];
                button7.Image = (Image)numberimages[0];
                button8.Image = (Image)numberimages[0];
                button9.Image = (Image)numberimages[0];
                button10.Image = (Image)numberimages[0];
                button11.Image = (Image)numberimages[0];
                button12.Image = (Image)numberimages[0];

                // With no selection an empty name is kept, so Save returns without writing.
                m_oldName = new PathName();
            }
            // The grid now matches the stored script, so there is nothing to save.
            m_Dirty = false;
		}

        /// <summary>
        /// Draws a silver vertical line at x = 210, between the script list and the detail controls
        /// that start at x = 213.
        /// </summary>
        private void ToothNavigationSetupView_Paint(object sender, PaintEventArgs e) {
            e.Graphics.DrawLine(Pens.Silver, 210, 10, 210, 283);
        }

        /// <summary>
        /// Resets the order counter, shows the unselected image in all twelve cells and zeroes
        /// m_BtnImage.
        /// </summary>
        private void ClearBmps() {
			m_count = 0;
			button1.Image = (Image)numberimages[0];
			button2.Image = (Image)numberimages[0];
			button3.Image = (Image)numberimages[0];
			button4.Image = (Image)numberimages[0];
			button5.Image = (Image)numberimages[0];
			button6.Image = (Image)numberimages[0];
			button7.Image = (Image)numberimages[0];
			button8.Image = (Image)numberimages[0];
			button9.Image = (Image)numberimages[0];
			button10.Image = (Image)numberimages[0];
			button11.Image = (Image)numberimages[0];
			button12.Image = (Image)numberimages[0];
			for (int i = 0; i < 12; i++) {
				m_BtnImage[i] = 0;
			}
		}

        /// <summary>
        /// Only custom scripts open in the editor. It is opened as in use when _data reports the
        /// script in use or its name is in the on-deck list. The list is reloaded afterwards so
        /// edits appear.
        /// </summary>
        private void m_btnEdit_Click(object sender, EventArgs e) {
            Path selectedPath = (Path)ScriptListListBox.SelectedItem;
            if (selectedPath.Name != "PD Forward" && selectedPath.Name != "PD Back" &&
                selectedPath.Name != "GM Forward" && selectedPath.Name != "GM Back" &&
                selectedPath.Name != "CAL Forward" && selectedPath.Name != "CAL Back" &&
                selectedPath.Name != "MGJ Forward" && selectedPath.Name != "MGJ Back" &&
                selectedPath.Name != "1" && selectedPath.Name != "2" &&
                selectedPath.Name != "3" && selectedPath.Name != "4") { 
                /* only allow editing of custom paths */
                bool isOnDeck = _data.InUse(selectedPath.PathName) || m_OnDeckToothPaths.IndexOf(selectedPath.Name) >= 0;            
                NavigationSetup.ToothNavigationCreationView editView = new NavigationSetup.ToothNavigationCreationView(_data, ScriptListListBox.SelectedItem as IPath, isOnDeck);
                editView.Text = "Edit Tooth Navigation Scripts Setup";
                editView.ShowDialog();
                LoadPaths();
                this.ScriptListListBox.Refresh();
            }
            else {
                RallatoMessageBox.Show(
                    "This Tooth Navigation Script is one of the default scripts and may not be editted"
                    ,"Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Builds a unique name: "Copy of X" first, then "Copy (1) of X", "Copy (2) of X" and so on
        /// until no exact list match is found. For example, if "Copy of PD Forward" and "Copy (1)
        /// of PD Forward" exist, the result is "Copy (2) of PD Forward". Default scripts can be
        /// copied too.
        /// </summary>
        private void m_btnCopy_Click(object sender, EventArgs e) {
            int copyOfNum = 1;
            string selPathName = ((IPath)ScriptListListBox.SelectedItem).Name;
            const string copyOfStr = "Copy of {0}";
            const string copiedStr = "Copy ({0}) of {1}";

            string newName = String.Format(copyOfStr, selPathName);

            //Verify that the name is unique.
            while (ScriptListListBox.FindStringExact(newName) >= 0) {
                newName = String.Format(copiedStr, copyOfNum++, selPathName);
            }

            // The copy takes the selected script's measurements under the new name; the new name
            // serves as both the update key and the record name.
            PathInfo info = new PathInfo(new PathName(newName), (ScriptListListBox.SelectedItem as IPath).Measurements);
            _data.Update(info.PathName, info);
            // Adding to Paths makes LoadPaths include the copy; it is then found by name and
            // selected, which draws it in the grid.
            _data.Paths.Add(info);
            LoadPaths();
            this.ScriptListListBox.Refresh();
            int listIndex = this.ScriptListListBox.FindStringExact(newName);
            this.ScriptListListBox.SelectedIndex = listIndex;
        }
    }
}
