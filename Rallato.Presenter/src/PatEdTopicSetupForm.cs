/*
 * Runs a dialog that creates or edits one patient-education topic: its title, category, up to
 * three content files and the procedure codes linked to it. A topic id of -1 means a new topic; an
 * id of 0 or more makes the constructor load that topic and its links. listView1 and procCodeArray
 * hold the linked codes in matching order. OK checks the inputs, copies any chosen files into the
 * folder given by PatientEducationFolder, updates or saves the topic, then saves one link record
 * per listed code. Remove deletes matching link records from storage straight away, while added
 * codes are stored only when OK is pressed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Rallato.Controls;
using Rallato.Persist;
using Rallato.PORep.PatientEd;
using Rallato.PORep;
using Rallato.POAssist;
using Rallato.Shared.Nondb;

namespace Rallato.Presenter
{
	public class PatEdTopicSetupForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox2;
		private Infragistics.Win.Misc.UltraButton categorySetupButton;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor topicTitleInput;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancleButton;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor presentationFileInput;
		private Infragistics.Win.Misc.UltraButton presentationFileBrowse;
		private Infragistics.Win.Misc.UltraButton imageFileBrowse;
		private Infragistics.Win.Misc.UltraButton textFileBrowse;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor imageFileInput;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textFileInput;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.Misc.UltraButton addButton;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader procCodeColumn;
		private System.Windows.Forms.ColumnHeader descriptionColumn;
		/// <summary>
		/// Holds one CodeId per row of listView1, at the same index. okButton_Click reads
		/// procCodeArray[i] for row i, and removeButton_Click removes the same index from both, so
		/// any change to one list must also be made to the other.
		/// </summary>
		private System.Collections.ArrayList procCodeArray;
		private Infragistics.Win.Misc.UltraLabel dataPath;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcCodeTextEditor;
		private System.Windows.Forms.ComboBox categoryCombo;
		private Infragistics.Win.Misc.UltraButton removeProcCode;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// -1 marks a new topic. The constructor, okButton_Click and the title check all branch on
		/// this value.
		/// </summary>
		private int m_topicId = -1;
		/// <summary>
		/// Null until PatientEducationFolder is first read, which then builds and keeps the path.
		/// </summary>
		private string m_PatEdFolder = null;

		public int TopicID
		{
			get
			{
				return m_topicId;
			}
			set
			{
				m_topicId = value;
			}
		}
		
		/// <summary>
		/// InitializeComponent has to run before AddItemsToCategoryCombo, because that method fills
		/// categoryCombo, which InitializeComponent creates.
		/// </summary>
		public PatEdTopicSetupForm(int topicId)
		{
			this.TopicID = topicId;
			InitializeComponent();
			procCodeArray = new ArrayList();
			AddItemsToCategoryCombo();

			RallatoProcCodeTree procCodeTree = new RallatoProcCodeTree(RallatoProcCodeTreeType.Shared);
			procCodeTree.Size = new System.Drawing.Size(275, 225);
			this.Controls.Add(procCodeTree);
			
			if(topicId >= 0)
			{
				PETopicRecord topicRec =  new PETopicRecord();
				topicRec.Load(topicId);

				topicTitleInput.Text = topicRec.Title;
				// A null or empty stored name becomes "", so okButton_Click sees a length of 0 and
				// skips that file.
				presentationFileInput.Text = (topicRec.MultimediaFileName != null && topicRec.MultimediaFileName.Length > 0 ) ? topicRec.MultimediaFileName: "";
				imageFileInput.Text = (topicRec.PrintGraphicFileName != null && topicRec.PrintGraphicFileName.Length > 0 ) ? topicRec.PrintGraphicFileName: "";
				textFileInput.Text = (topicRec.PrintTextFileName != null &&topicRec.PrintTextFileName.Length > 0) ? topicRec.PrintTextFileName: "";
				DefPatEdCatRecord category = new DefPatEdCatRecord(topicRec.CategoryId);
				ValueList valueList = new ValueList();
				// The stored category is shown by setting the combo's Text to its description, not
				// by choosing an index.
				categoryCombo.Text = category.Description;
				
				// Each link record carries a ProcId that is looked up in the system cache to get
				// its ADA code. Ids the cache doesn't know are skipped, and the add is called with
				// displayMessage false, so no message box appears while loading.
				EntityCollection coll = PELinkRecord.LoadAllByTopic(topicId);
				foreach(PELinkRecord rec in coll)
				{
					 ProcedureCodeRecord adaCodeRec = POAssist.RallatoSysCache.ProcedureCodes.LookUpById(rec.ProcId);
					 if(adaCodeRec != null)
					 {
						 AddAdaCodeToListAndPrcCodeArray(adaCodeRec.ADACode, false);
					 }
				}
			}
			// Reading PatientEducationFolder here creates the folder if it is missing and shows an
			// error box if that fails.
			this.dataPath.Text = this.PatientEducationFolder;
			topicTitleInput.Focus();	
			// Add stays disabled until DisableAddButton sees text in ProcCodeTextEditor.
			this.addButton.Enabled = false;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PatEdTopicSetupForm));
			Infragistics.Win.UltraWinEditors.DropDownEditorButton ProcCodeButton = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("ProcCodeButton");
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.presentationFileInput = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.presentationFileBrowse = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.categorySetupButton = new Infragistics.Win.Misc.UltraButton();
			this.topicTitleInput = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.textFileInput = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textFileBrowse = new Infragistics.Win.Misc.UltraButton();
			this.imageFileBrowse = new Infragistics.Win.Misc.UltraButton();
			this.imageFileInput = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraPictureBox2 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancleButton = new Infragistics.Win.Misc.UltraButton();
			this.dataPath = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.removeProcCode = new Infragistics.Win.Misc.UltraButton();
			this.listView1 = new System.Windows.Forms.ListView();
			this.procCodeColumn = new System.Windows.Forms.ColumnHeader();
			this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.addButton = new Infragistics.Win.Misc.UltraButton();
			this.ProcCodeTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.categoryCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.presentationFileInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topicTitleInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textFileInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageFileInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(72, 24);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Topic Title:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(424, 8);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ultraLabel2.Size = new System.Drawing.Size(64, 24);
			this.ultraLabel2.TabIndex = 1;
			this.ultraLabel2.Text = "Category:";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.ultraPictureBox1);
			this.ultraGroupBox1.Controls.Add(this.presentationFileInput);
			this.ultraGroupBox1.Controls.Add(this.presentationFileBrowse);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 48);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(408, 152);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 2;
			this.ultraGroupBox1.Text = "Case Presentation Media Content";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(64, 32);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.TabIndex = 1;
			this.ultraLabel4.Text = "Select File:";
			// 
			// ultraPictureBox1
			// 
			this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
			this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
			this.ultraPictureBox1.Location = new System.Drawing.Point(16, 48);
			this.ultraPictureBox1.Name = "ultraPictureBox1";
			this.ultraPictureBox1.Size = new System.Drawing.Size(40, 40);
			this.ultraPictureBox1.TabIndex = 0;
			// 
			// presentationFileInput
			// 
			this.presentationFileInput.Location = new System.Drawing.Point(64, 56);
			this.presentationFileInput.MaxLength = 140;
			this.presentationFileInput.Name = "presentationFileInput";
			this.presentationFileInput.Size = new System.Drawing.Size(256, 24);
			this.presentationFileInput.TabIndex = 2;
			// 
			// presentationFileBrowse
			// 
			this.presentationFileBrowse.Location = new System.Drawing.Point(328, 56);
			this.presentationFileBrowse.Name = "presentationFileBrowse";
			this.presentationFileBrowse.Size = new System.Drawing.Size(72, 23);
			this.presentationFileBrowse.TabIndex = 3;
			this.presentationFileBrowse.Text = "Browse";
			this.presentationFileBrowse.Click += new System.EventHandler(this.presentationFileBrowse_Click);
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Location = new System.Drawing.Point(64, 88);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(320, 48);
			this.ultraLabel5.TabIndex = 9;
			this.ultraLabel5.Text = "NOTE: Content must be one of these files formats: AVI, MPG, MPEG, WMV, WMA, WAV, " +
				"MP3, MIDI, JPG, BMP, PNG or GIF";
			// 
			// categorySetupButton
			// 
			this.categorySetupButton.Location = new System.Drawing.Point(624, 8);
			this.categorySetupButton.Name = "categorySetupButton";
			this.categorySetupButton.Size = new System.Drawing.Size(120, 24);
			this.categorySetupButton.TabIndex = 9;
			this.categorySetupButton.Text = "Category Setup";
			this.categorySetupButton.Click += new System.EventHandler(this.categorySetupButton_Click);
			// 
			// topicTitleInput
			// 
			this.topicTitleInput.Location = new System.Drawing.Point(80, 8);
			this.topicTitleInput.MaxLength = 80;
			this.topicTitleInput.Name = "topicTitleInput";
			this.topicTitleInput.Size = new System.Drawing.Size(304, 24);
			this.topicTitleInput.TabIndex = 1;
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
			this.ultraGroupBox2.Controls.Add(this.textFileInput);
			this.ultraGroupBox2.Controls.Add(this.textFileBrowse);
			this.ultraGroupBox2.Controls.Add(this.imageFileBrowse);
			this.ultraGroupBox2.Controls.Add(this.imageFileInput);
			this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
			this.ultraGroupBox2.Controls.Add(this.ultraPictureBox2);
			this.ultraGroupBox2.Location = new System.Drawing.Point(8, 208);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(408, 168);
			this.ultraGroupBox2.SupportThemes = false;
			this.ultraGroupBox2.TabIndex = 3;
			this.ultraGroupBox2.Text = "Case Presentation Printed Content";
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.Location = new System.Drawing.Point(64, 88);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(192, 16);
			this.ultraLabel7.TabIndex = 13;
			this.ultraLabel7.Text = "Select Text File:";
			// 
			// textFileInput
			// 
			this.textFileInput.Location = new System.Drawing.Point(64, 112);
			this.textFileInput.MaxLength = 140;
			this.textFileInput.Name = "textFileInput";
			this.textFileInput.Size = new System.Drawing.Size(256, 24);
			this.textFileInput.TabIndex = 6;
			// 
			// textFileBrowse
			// 
			this.textFileBrowse.Location = new System.Drawing.Point(328, 112);
			this.textFileBrowse.Name = "textFileBrowse";
			this.textFileBrowse.Size = new System.Drawing.Size(72, 23);
			this.textFileBrowse.TabIndex = 7;
			this.textFileBrowse.Text = "Browse";
			this.textFileBrowse.Click += new System.EventHandler(this.textFileBrowse_Click);
			// 
			// imageFileBrowse
			// 
			this.imageFileBrowse.Location = new System.Drawing.Point(328, 48);
			this.imageFileBrowse.Name = "imageFileBrowse";
			this.imageFileBrowse.Size = new System.Drawing.Size(72, 23);
			this.imageFileBrowse.TabIndex = 5;
			this.imageFileBrowse.Text = "Browse";
			this.imageFileBrowse.Click += new System.EventHandler(this.imageFileBrowse_Click);
			// 
			// imageFileInput
			// 
			this.imageFileInput.Location = new System.Drawing.Point(64, 48);
			this.imageFileInput.MaxLength = 140;
			this.imageFileInput.Name = "imageFileInput";
			this.imageFileInput.Size = new System.Drawing.Size(256, 24);
			this.imageFileInput.TabIndex = 4;
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(64, 24);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(192, 16);
			this.ultraLabel6.TabIndex = 9;
			this.ultraLabel6.Text = "Select Image File:";
			// 
			// ultraPictureBox2
			// 
			this.ultraPictureBox2.BorderShadowColor = System.Drawing.Color.Empty;
			this.ultraPictureBox2.Image = ((object)(resources.GetObject("ultraPictureBox2.Image")));
			this.ultraPictureBox2.Location = new System.Drawing.Point(16, 32);
			this.ultraPictureBox2.Name = "ultraPictureBox2";
			this.ultraPictureBox2.Size = new System.Drawing.Size(40, 40);
			this.ultraPictureBox2.TabIndex = 10;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(8, 384);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(400, 24);
			this.ultraLabel3.TabIndex = 6;
			this.ultraLabel3.Text = "NOTE:  Content files will be copied into the main content directory:";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(616, 432);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(72, 24);
			this.okButton.TabIndex = 13;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancleButton
			// 
			this.cancleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancleButton.Location = new System.Drawing.Point(704, 432);
			this.cancleButton.Name = "cancleButton";
			this.cancleButton.Size = new System.Drawing.Size(72, 24);
			this.cancleButton.TabIndex = 14;
			this.cancleButton.Text = "Cancel";
			this.cancleButton.Click += new System.EventHandler(this.cancleButton_Click);
			// 
			// dataPath
			// 
			this.dataPath.Location = new System.Drawing.Point(8, 408);
			this.dataPath.Name = "dataPath";
			this.dataPath.Size = new System.Drawing.Size(736, 16);
			this.dataPath.TabIndex = 9;
			this.dataPath.Text = "Path_to_pated_directory";
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.Controls.Add(this.removeProcCode);
			this.ultraGroupBox3.Controls.Add(this.listView1);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel9);
			this.ultraGroupBox3.Controls.Add(this.addButton);
			this.ultraGroupBox3.Controls.Add(this.ProcCodeTextEditor);
			this.ultraGroupBox3.Location = new System.Drawing.Point(424, 48);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(352, 328);
			this.ultraGroupBox3.SupportThemes = false;
			this.ultraGroupBox3.TabIndex = 10;
			this.ultraGroupBox3.Text = "Associated Procedure Codes";
			// 
			// removeProcCode
			// 
			this.removeProcCode.Enabled = false;
			this.removeProcCode.Location = new System.Drawing.Point(240, 296);
			this.removeProcCode.Name = "removeProcCode";
			this.removeProcCode.Size = new System.Drawing.Size(96, 23);
			this.removeProcCode.TabIndex = 12;
			this.removeProcCode.Text = "Remove";
			this.removeProcCode.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.procCodeColumn,
																						this.descriptionColumn});
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(8, 64);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(328, 224);
			this.listView1.TabIndex = 18;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.Click += new System.EventHandler(this.ListViewItemActivate);
			this.listView1.ItemActivate += new System.EventHandler(this.ListViewItemActivate);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.ListViewItemActivate);
			// 
			// procCodeColumn
			// 
			this.procCodeColumn.Text = "Code";
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.Text = "Description";
			this.descriptionColumn.Width = 247;
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.Location = new System.Drawing.Point(8, 32);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(72, 24);
			this.ultraLabel9.TabIndex = 11;
			this.ultraLabel9.Text = "Procedure:";
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(256, 32);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(80, 24);
			this.addButton.TabIndex = 11;
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// ProcCodeTextEditor
			// 
			ProcCodeButton.Key = "ProcCodeButton";
			this.ProcCodeTextEditor.ButtonsRight.Add(ProcCodeButton);
			this.ProcCodeTextEditor.Location = new System.Drawing.Point(80, 32);
			this.ProcCodeTextEditor.Name = "ProcCodeTextEditor";
			this.ProcCodeTextEditor.Size = new System.Drawing.Size(168, 24);
			this.ProcCodeTextEditor.TabIndex = 15;
			this.ProcCodeTextEditor.ValueChanged += new System.EventHandler(this.DisableAddButton);
			// 
			// categoryCombo
			// 
			this.categoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.categoryCombo.Location = new System.Drawing.Point(488, 8);
			this.categoryCombo.Name = "categoryCombo";
			this.categoryCombo.Size = new System.Drawing.Size(128, 24);
			this.categoryCombo.Sorted = true;
			this.categoryCombo.TabIndex = 15;
			// 
			// PatEdTopicSetupForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(786, 466);
			this.Controls.Add(this.categoryCombo);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.dataPath);
			this.Controls.Add(this.cancleButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.topicTitleInput);
			this.Controls.Add(this.categorySetupButton);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ultraGroupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PatEdTopicSetupForm";
			this.Text = "Patient Education Topic Setup";
			this.Load += new System.EventHandler(this.PatEdTopicSetupForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.presentationFileInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topicTitleInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textFileInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageFileInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ProcCodeTextEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Rebuilds the combo from every category record. The combo is Sorted, so index 0 is the
		/// alphabetically first description. With no categories, nothing is selected and Text stays
		/// empty, and okButton_Click then uses category 100.
		/// </summary>
		private void AddItemsToCategoryCombo()
		{
			categoryCombo.Items.Clear();
			EntityCollection coll = DefPatEdCatRecord.LoadAll();
			if(coll.Count > 0)
			{
				foreach(DefPatEdCatRecord rec in coll)
				{
					categoryCombo.Items.Add(rec.Description); 
				}
				categoryCombo.SelectedIndex = 0;
			}
			
		}
		
		/// <summary>
		/// The dialog starts in the folder of the current entry, or in the patient-education folder
		/// when the entry is empty or a bare file name. The working directory is saved first and
		/// restored afterward, because the file dialog can change it.
		/// </summary>
		private void presentationFileBrowse_Click(object sender, System.EventArgs e)
		{
			string currentDir = System.IO.Directory.GetCurrentDirectory();
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.InitialDirectory = GetWorkingPatientEducationFolder(this.presentationFileInput.Text.ToString());

			openFileDlg.Filter = "Media Files|*.AVI;*.MPG;*.MPEG;*.WMV;*.WMA;*.WAV;*.MP3;*.MIDI;*.JPG;*.BMP;*.PNG;*.GIF";

			DialogResult res = openFileDlg.ShowDialog();
			if(res == DialogResult.OK)
			{
				presentationFileInput.Text = openFileDlg.FileName;
			}
			System.IO.Directory.SetCurrentDirectory(currentDir);

		}

		/// <summary>
		/// The category list is reloaded only when the setup dialog closes with Cancel.
		/// </summary>
		private void categorySetupButton_Click(object sender, System.EventArgs e)
		{
			CategorySetupForm categorySetupForm = new CategorySetupForm();
			if(categorySetupForm.ShowDialog() == DialogResult.Cancel)
			{
				AddItemsToCategoryCombo();
			}
		}

		/// <summary>
		/// Each check shows a message, focuses the field at fault and returns without saving. The
		/// three file blocks copy files before the "at least one file" check and before the record
		/// is saved, so a later check can stop the save after files were already copied.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(topicTitleInput.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "A Topic Title must be entered.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				topicTitleInput.Focus();
				return;
			}

			// verify the topic title is a unique title
			bool foundMatch = false;
			// A new topic is compared with every stored title. An existing topic leaves out its
			// own id, so keeping its current title passes.
			if(TopicID == -1)
			{
				foundMatch = LookupTopic(topicTitleInput.Text.Trim());
				if(foundMatch == true)
				{
					MessageBox.Show(this, "A Topic by the name of " + topicTitleInput.Text + " already exists.  Please enter a unique Topic Title", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					topicTitleInput.Focus();
					return;
				}
			}
			else
			{
				 foundMatch = LookupTopic(topicTitleInput.Text.Trim(), TopicID);
				 if(foundMatch == true)
				 {
					MessageBox.Show(this, "A Topic by the name of " + topicTitleInput.Text + " already exists.  Please enter a unique Topic Title", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					topicTitleInput.Focus();
					return;
				 }
			}

			if(categoryCombo.Text.Length > 0)
			{
				// FindString returns the first item that starts with the text, ignoring case. With
				// a DropDownList combo the text is always an item, so this normally finds a match.
				int matchIndex = categoryCombo.FindString(categoryCombo.Text);
				if(matchIndex >= 0)
				{
					categoryCombo.SelectedIndex = matchIndex;
				}
				else
				{
					MessageBox.Show(this, "Please enter a valid category.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					categoryCombo.Focus();
					return;
				}
			}
			PETopicRecord topicRec = new PETopicRecord();
			topicRec.Title = topicTitleInput.Text;
			if(categoryCombo.Text.Length > 0)
			{
				// GetCategoryID returns -1 when no category has that exact description.
				topicRec.CategoryId = this.GetCategoryID(categoryCombo.SelectedItem.ToString());
			}
			else
			{
				topicRec.CategoryId = 100;
			}

			// Only the file name is stored, while the full path in the box is the copy source. For
			// example, "C:\clips\brush.avi" stores "brush.avi" and copies it to the folder path +
			// "brush.avi".
			topicRec.MultimediaFileName = System.IO.Path.GetFileName(presentationFileInput.Text);
			if(topicRec.MultimediaFileName.Length > 140)
			{
				MessageBox.Show(this, "File names for images and text files may not exceed 140 characters.  Please select a different file or rename the file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
				presentationFileInput.Focus();
				return;
			}
			topicRec.PrintGraphicFileName = System.IO.Path.GetFileName(imageFileInput.Text);
			if(topicRec.PrintGraphicFileName.Length > 140)
			{
				MessageBox.Show(this, "File names for images and text files may not exceed 140 characters.  Please select a different file or rename the file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
				imageFileInput.Focus();
				return;
			}
			topicRec.PrintTextFileName = System.IO.Path.GetFileName(textFileInput.Text);
			if(topicRec.PrintTextFileName.Length > 140)
			{
				MessageBox.Show(this, "File names for images and text files may not exceed 140 characters.  Please select a different file or rename the file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
				textFileInput.Focus();
				return;
			}

			// For a new topic, the source path must exist. For an existing topic, the stored name
			// is looked for in the folder first, because a loaded topic shows only the bare name.
			// If it isn't there, the box text is treated as a source path. An existing file of the
			// same name in the folder is kept and not overwritten.
			if(presentationFileInput.Text.Length > 0)
			{
				bool fileExists = false;
				if(TopicID == -1)// this is a new topic; check if the source file exists
				{
					fileExists = System.IO.File.Exists(presentationFileInput.Text);
				}
				else // check if the target file already exists
				{
					fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.MultimediaFileName);
				}

				if(TopicID != -1 && fileExists == false) // this is an existing topic with a nonmatching file; check if the file exists
				{
					fileExists = System.IO.File.Exists(presentationFileInput.Text);
				}
				
				if(fileExists == true)
				{
					 fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.MultimediaFileName);
					 if(fileExists == false)
					 {
						System.IO.File.Copy(presentationFileInput.Text, PatientEducationFolder + topicRec.MultimediaFileName, true);
					 }
				}
				else
				{
					MessageBox.Show("The file " + topicRec.MultimediaFileName + " does not exist.  Please select a valid content file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					presentationFileInput.Focus();
					return;
				}
			}

			// Same rules as the media file, applied to the printed image.
			if(imageFileInput.Text.Length > 0)
			{
				bool fileExists = false;
				if(TopicID == -1)// this is a new topic; check if the source file exists
				{
					fileExists = System.IO.File.Exists(imageFileInput.Text);
				}
				else // check if the target file already exists
				{
					fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.PrintGraphicFileName);
				}

				if(TopicID != -1 && fileExists == false) // this is an existing topic with a nonmatching file; check if the file exists
				{
					fileExists = System.IO.File.Exists(imageFileInput.Text);
				}
				
				if(fileExists == true)
				{
					fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.PrintGraphicFileName);
					if(fileExists == false)
					{
						System.IO.File.Copy(imageFileInput.Text, PatientEducationFolder + topicRec.PrintGraphicFileName, true);
					}
				}
				else
				{
					MessageBox.Show(this, "The file " + topicRec.PrintGraphicFileName + " does not exist.  Please select a valid content file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					imageFileInput.Focus();
					return;
				}
			}

			// Same rules again, applied to the printed text file.
			if(textFileInput.Text.Length > 0)
			{
				bool fileExists = false;
				if(TopicID == -1)// this is a new topic; check if the source file exists
				{
					fileExists = System.IO.File.Exists(textFileInput.Text);
				}
				else // check if the target file already exists
				{
					fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.PrintTextFileName);
				}

				if(TopicID != -1 && fileExists == false) // this is an existing topic with a nonmatching file; check if the file exists
				{
					fileExists = System.IO.File.Exists(textFileInput.Text);
				}
				
				if(fileExists == true)
				{
					 fileExists = System.IO.File.Exists(PatientEducationFolder + topicRec.PrintTextFileName);
					if(fileExists == false)
					{
						System.IO.File.Copy(textFileInput.Text, PatientEducationFolder + topicRec.PrintTextFileName, true);
					}
				}
				else
				{
					MessageBox.Show(this, "The file " + topicRec.PrintTextFileName + " does not exist.  Please select a valid content file.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					textFileInput.Focus();
					return;
				}
			}

			// At least one of the three content boxes must be filled.
			if(presentationFileInput.Text.Length == 0 && imageFileInput.Text.Length == 0 && textFileInput.Text.Length == 0)
			{
				MessageBox.Show(this, "No content files have been selected for this Patient Education topic.  Please select at least one content file for this topic.", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				presentationFileInput.Focus();
				return;
			}

			// For an existing topic, a record is built from TopicID and its fields are set again,
			// with the title trimmed, then Update is called. A new topic is saved from the record
			// built above, whose title is not trimmed.
			if(this.TopicID >= 0)
			{
				// no external file copying necessary, just reassign the fields
				topicRec = new PETopicRecord(TopicID);
				topicRec.Title = topicTitleInput.Text.Trim();
				topicRec.CategoryId = (categoryCombo.Text.Length > 0) ? this.GetCategoryID(categoryCombo.SelectedItem.ToString()) : (short)100;
				topicRec.MultimediaFileName = System.IO.Path.GetFileName(presentationFileInput.Text);
				topicRec.PrintGraphicFileName = System.IO.Path.GetFileName(imageFileInput.Text);
				topicRec.PrintTextFileName = System.IO.Path.GetFileName(textFileInput.Text);

				topicRec.Update();
			}
			else
			{
				// new topic record
				topicRec.Save();
			}

			// Saves a link for every row, including rows that were loaded from existing links.
			for(int i=0; i < listView1.Items.Count; i++)
			{
				PELinkRecord rec = new PELinkRecord(); 
				rec.TopicId = topicRec.TopicId;
				rec.ProcId = (int)procCodeArray[i];
				rec.Save();
			}
			this.Close();
		}

		/// <summary>
		/// Returns the directory part of filepath when it has one. For example, "C:\media\a.avi"
		/// gives "C:\media", while "a.avi" gives an empty directory and so falls back to the
		/// patient-education folder.
		/// </summary>
		private string GetWorkingPatientEducationFolder(string filepath)
		{
			string workingFolder = this.PatientEducationFolder;
			if(filepath != string.Empty)
			{
				string tempFolder = System.IO.Path.GetDirectoryName(filepath);
				if(tempFolder != string.Empty)
				{
					workingFolder = tempFolder;
				}
			}
			return workingFolder;
		}

		/// <summary>
		/// The path is the database path plus "pated\\", and the folder is created if it doesn't
		/// exist. An access or IO error shows a message and returns "" for this call. m_PatEdFolder
		/// is already set by then, so later reads return the path without trying again. Any other
		/// exception is only written to the console, and the path is returned.
		/// </summary>
		private string PatientEducationFolder
		{
			get 
			{
				if(m_PatEdFolder == null)
				{
					m_PatEdFolder = RegFuncs.GetDatabasePath()+"pated\\";
					if (!System.IO.Directory.Exists(m_PatEdFolder))
					{
						try
						{
							System.IO.Directory.CreateDirectory(m_PatEdFolder);
						}
						catch(UnauthorizedAccessException e)
						{
							Console.WriteLine("Error"+e.Message);
							string msg="Not authorized to create the directory "+m_PatEdFolder+".";
							MessageBox.Show(msg, "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return "";
						}
						catch(System.IO.IOException e)
						{
							Console.WriteLine("Error"+e.Message);
							MessageBox.Show(e.Message, "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
		/// Same pattern as the media browse, limited to image files.
		/// </summary>
		private void imageFileBrowse_Click(object sender, System.EventArgs e)
		{
			string currentDir = System.IO.Directory.GetCurrentDirectory();
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.InitialDirectory = GetWorkingPatientEducationFolder(this.imageFileInput.Text.ToString());
			openFileDlg.Filter = "Image Files (*.jpg;*.bmp;*.png;*.gif)|*.JPG;*.BMP;*.PNG;*.GIF";
			DialogResult res = openFileDlg.ShowDialog();
			if(res == DialogResult.OK)
			{
				imageFileInput.Text = openFileDlg.FileName;
			}
			System.IO.Directory.SetCurrentDirectory(currentDir);			
		}

		/// <summary>
		/// Same pattern, limited to .txt files.
		/// </summary>
		private void textFileBrowse_Click(object sender, System.EventArgs e)
		{
			string currentDir = System.IO.Directory.GetCurrentDirectory();
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.InitialDirectory = this.GetWorkingPatientEducationFolder(this.textFileInput.Text.ToString());
			openFileDlg.Filter = "Text Files (*.txt)|*.txt";
			DialogResult res = openFileDlg.ShowDialog();
			if(res == DialogResult.OK)
			{
				textFileInput.Text = openFileDlg.FileName;
			}
			System.IO.Directory.SetCurrentDirectory(currentDir);			
		}

		private void ProcedureComboClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// An empty or whitespace-only code shows an error. Otherwise the code is looked up and
		/// added, with messages enabled.
		/// </summary>
		private void addButton_Click(object sender, System.EventArgs e)
		{
			string adaCode = ProcCodeTextEditor.Text.Trim();
			if(adaCode.Length == 0)
			{
				MessageBox.Show(this, "Please enter a Procedure Code", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			AddAdaCodeToListAndPrcCodeArray(adaCode, true);
		}

		/// <summary>
		/// Looks the ADA code up in the system cache. An unknown code shows a message, clears the
		/// editor and disables Add only when displayMessage is true, and is dropped silently
		/// otherwise. A code whose CodeId is already listed is not added again, but the editor is
		/// still cleared.
		/// </summary>
		public void AddAdaCodeToListAndPrcCodeArray(string adaCode, bool displayMessage)
		{
			ProcedureCodeRecord procRec = POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(adaCode);
			if(procRec == null)
			{
				if(displayMessage == true)
				{					
					MessageBox.Show(this, "Please enter a Valid Procedure Code", "Northwind Practice Software", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.ProcCodeTextEditor.Clear();
					this.addButton.Enabled = false;
					ProcCodeTextEditor.Focus();
				}
				return;
			}
			
			string[] strings = new string[2];
			strings[0]= procRec.ADACode;
			strings[1] = procRec.Description;
			ListViewItem item = new ListViewItem(strings);
			// removeButton_Click compares this Tag with each link's ProcId.
			item.Tag = procRec.CodeId;
				
			if(procCodeArray.Contains(procRec.CodeId) == false)
			{
				listView1.Items.Add(item);
				procCodeArray.Add(procRec.CodeId);
				// Remove is disabled after an add, and ListViewItemActivate turns it on again at
				// the next selection.
				removeProcCode.Enabled = false;
			}
			ProcCodeTextEditor.Clear();
			this.addButton.Enabled = false;
		}
	
		/// <summary>
		/// Walks the selection from last to first, because the live SelectedItems collection
		/// shrinks as rows are removed. For each row, the first stored link for this topic with the
		/// same ProcId is deleted at once, whether or not OK is later pressed.
		/// </summary>
		private void removeButton_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
			for(int i = items.Count - 1; i >= 0; i--)
			{
				int id = (int)items[i].Tag;
				EntityCollection coll = PELinkRecord.LoadAllByTopic(TopicID);
				foreach(PELinkRecord rec in coll)
				{
					if(rec.ProcId == id)
					{
						rec.Delete();
						break;
					}
				}

				// procCodeArray must be trimmed first, because the item's Index is read here while
				// the row is still in listView1.
				procCodeArray.RemoveAt(items[i].Index);
				listView1.Items.RemoveAt(items[i].Index);
			}
			if(listView1.SelectedItems.Count == 0)
			{
				removeProcCode.Enabled = false;
			}
		}

		private void KeyPressEvent(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

		}

		private void cancleButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Connects a procedure-code tree to the "ProcCodeButton" drop-down that
		/// InitializeComponent added. Setting RightAlignDropDown to False lines the drop-down up
		/// with the left edge.
		/// </summary>
		private void PatEdTopicSetupForm_Load(object sender, System.EventArgs e)
		{
			RallatoProcCodeTree procCodeTree = new RallatoProcCodeTree(RallatoProcCodeTreeType.Shared);
			procCodeTree.Size = new System.Drawing.Size(275, 225);
			this.Controls.Add(procCodeTree);
				
			DropDownEditorButton procCodeButton = ProcCodeTextEditor.ButtonsRight["ProcCodeButton"] as DropDownEditorButton;
			procCodeButton.Control = procCodeTree;
			procCodeButton.RightAlignDropDown = DefaultableBoolean.False;
		}

		/// <summary>
		/// Searches every category for an exact, case-sensitive match on description and returns -1
		/// when none matches.
		/// </summary>
		private short GetCategoryID(string description)
		{
			EntityCollection coll = DefPatEdCatRecord.LoadAll();
			if(coll.Count > 0)
			{
				foreach(DefPatEdCatRecord rec in coll)
				{
					if(rec.Description == description)
					{
						return rec.DefId;
					}
				}
			}
			return (-1);
		}

		/// <summary>
		/// Returns true when any stored title equals topicTitle once both are lowercased and
		/// trimmed. For example, " Flossing" matches "flossing".
		/// </summary>
		private bool LookupTopic(string topicTitle) 
		{
			EntityCollection coll = PETopicRecord.LoadAll();
			
			foreach(PETopicRecord rec in coll) 
			{ 
				string newTopic = topicTitle.ToLower();
				string oldTopic = rec.Title.ToLower();
				if (newTopic.Trim() == oldTopic.Trim())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only turns Add on when there is text. Clearing the editor does not disable it here;
		/// AddAdaCodeToListAndPrcCodeArray disables it instead.
		/// </summary>
		private void DisableAddButton(object sender, System.EventArgs e)
		{
			if(ProcCodeTextEditor.Text.Length > 0)
			{
				this.addButton.Enabled = true;
			}
		}

		/// <summary>
		/// Wired to Click, ItemActivate and SelectedIndexChanged, so Remove is enabled exactly when
		/// rows are selected.
		/// </summary>
		private void ListViewItemActivate(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count > 0)
			{
				this.removeProcCode.Enabled = true;
			}
			else
			{
				this.removeProcCode.Enabled = false;
			}
		}

		/// <summary>
		/// Same comparison as the one-argument overload, but skips the record whose TopicId equals
		/// topicID.
		/// </summary>
		private bool LookupTopic(string topicTitle, int topicID) 
		{
			EntityCollection coll = PETopicRecord.LoadAll();
			
			foreach(PETopicRecord rec in coll) 
			{ 
				if(rec.TopicId != topicID)
				{
					string newTopic = topicTitle.ToLower();
					string oldTopic = rec.Title.ToLower();
					if (newTopic.Trim() == oldTopic.Trim())
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
