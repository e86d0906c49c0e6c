/*
 * A modal dialog that edits one procedure-button settings object in place: its code, its tooltip
 * source and its face, which is either an image or code text in a chosen font. The constructor
 * takes a lock on the shared button-image folder unless someone already holds it, and Load builds
 * the image selector and the two code trees and copies the object's values into the controls.
 * Image actions go through a toolbars-manager popup with New, Edit and Choose entries, and they
 * change m_ImageIndex and the parent's shared ImageList. OK checks the code against the
 * procedure-code cache and the parent's existing tools, then writes the choices into the same
 * object. FormClosed, or Dispose as a fallback, releases the lock.
 */
using Rallato.Common;
using Pelnero.Common.Helpers;
using Rallato.Controls.Properties;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.SettingsEngine.Themes;
using Rallato.Shared.Nondb;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Controls.ProcButtons
{
	public class AddEditProcBtn : Form
	{
		private UltraGroupBox ultraGroupBox1;
		private RadioButton UseProcDescRadioBtn;
		private RadioButton UseCustomTextRadioBtn;

		private UltraTextEditor CustomTextEditBox;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
		private System.Windows.Forms.RadioButton ProcRadioButton;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor ProcEditBox;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor DiagEditBox;
		private Infragistics.Win.Misc.UltraGroupBox SelectButtonImageGroupBox;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private System.Windows.Forms.RadioButton DiagRadioButton;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraFontNameEditor FontNameCombo;
		private System.Windows.Forms.RadioButton ImageFaceRadioButton;
		private System.Windows.Forms.RadioButton UseCodeRadioButton;
		private Infragistics.Win.Misc.UltraDropDownButton ImageSelectButton;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AddEditProcBtn_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AddEditProcBtn_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AddEditProcBtn_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AddEditProcBtn_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ImageSelectButtonToolbarsManager;

		#region Private Properties
		/// <summary>
		/// The object passed in by the caller, or a fresh one in add mode. It is read by Load and
		/// written only by OKButton_Click after validation.
		/// </summary>
		private NewProcButtonInfo m_EditButtonInfo;
		/// <summary>
		/// The working image index, -1 for none. It is copied to the button info only when OK is
		/// pressed with the image face selected.
		/// </summary>
		private int m_ImageIndex;
		/// <summary>
		/// Created in Load, so it stays null until the form has loaded.
		/// </summary>
		private ImageSelector m_ImageSelector;
		/// <summary>
		/// Guards the Cust\ProcButtonImages folder under the database path, where button images are
		/// kept.
		/// </summary>
		private FileLocker _fileLocker;
		private bool _fileLockedBySomeoneElse = false;
		#endregion

		#region Parent Dialog
		/// <summary>
		/// Supplies the shared ImageList, reloads it, and answers ToolExists for the duplicate-code
		/// check on OK.
		/// </summary>
		private ProcButtonsSetup m_ParentDlg;
		#endregion

		public AddEditProcBtn(ProcButtonsSetup PBSetupDialog, NewProcButtonInfo EditBtnInfo)
		{
			_fileLocker = new FileLocker(RegFuncs.GetDatabasePath() + @"Cust\ProcButtonImages");
			// Read before this dialog takes its own lock, so a true value never comes from this
			// dialog. When another holder has the lock, no lock is taken here, and Load disables
			// New Image and Edit Image.
			_fileLockedBySomeoneElse = _fileLocker.IsLockedAnywhere;
			// Runs before any line below touches DiagEditBox or the toolbars manager, since the
			// designer code creates those controls.
			InitializeComponent();
			if (_fileLocker.IsLockedAnywhere == false)
			{
				_fileLocker.Lock();
			}
			m_ParentDlg = PBSetupDialog;

			// After this branch the field is non-null in both cases, so the Load branch that reads
			// it always runs.
			if (EditBtnInfo == null)
				m_EditButtonInfo = new NewProcButtonInfo();
			else
				m_EditButtonInfo = EditBtnInfo;
			// The image list is reloaded before the stored index is checked against its Count.
			m_ParentDlg.ReloadProcButtonsImages();

			//I don't have a base copy of this; I have to work directly with the passed button info object unless
			//the user decides to keep her changes
			m_ImageIndex = m_EditButtonInfo.ImageIndex;

			// An out-of-range index is treated as "no image", so Load shows no face image and
			// disables Edit Image.
			if (m_ImageIndex < 0 || m_ImageIndex >= m_ParentDlg.ImageList.Count)
				m_ImageIndex = -1;

            // Hiding the diagnostic controls does not change which radio button is checked.
            if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.Standard)
            {
                // Hide DiagEditBox controls
                this.DiagEditBox.Visible = false;
                this.DiagRadioButton.Visible = false;
            }

            ToolStripPendoHelper.InitToolbarManager(ImageSelectButtonToolbarsManager);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Covers a form disposed without FormClosed having released the lock.
				if (_fileLocker.IsLocked)
				{
					_fileLocker.Unlock();
				}

				// The toolbars manager was built with this container, so disposing the container
				// also disposes it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Handlers look up the keys "New Image...", "EditImageMenuItem" and
		/// "ChooseImage" as strings. ProcRadioButton, UseProcDescRadioBtn and ImageFaceRadioButton
		/// start checked. DiagEditBox and CustomTextEditBox start disabled, and custom text is
		/// capped at 30 characters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton1 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("SelectProcButton");
			Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton2 = new Infragistics.Win.UltraWinEditors.DropDownEditorButton("SelectDiagButton");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance("ImageSelectButton");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ImagePopupMenuTool");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Image...");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditImageMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ChooseImage");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditImageMenuItem");
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ChooseImage");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Image...");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.CustomTextEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.UseProcDescRadioBtn = new System.Windows.Forms.RadioButton();
			this.UseCustomTextRadioBtn = new System.Windows.Forms.RadioButton();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ProcEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ProcRadioButton = new System.Windows.Forms.RadioButton();
			this.DiagEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.DiagRadioButton = new System.Windows.Forms.RadioButton();
			this.SelectButtonImageGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.ImageSelectButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ImageSelectButtonToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ImageFaceRadioButton = new System.Windows.Forms.RadioButton();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.FontNameCombo = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
			this.UseCodeRadioButton = new System.Windows.Forms.RadioButton();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this._AddEditProcBtn_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AddEditProcBtn_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AddEditProcBtn_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CustomTextEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.ultraGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DiagEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SelectButtonImageGroupBox)).BeginInit();
			this.SelectButtonImageGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ImageSelectButtonToolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FontNameCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.CustomTextEditBox);
			this.ultraGroupBox1.Controls.Add(this.UseProcDescRadioBtn);
			this.ultraGroupBox1.Controls.Add(this.UseCustomTextRadioBtn);
			this.ultraGroupBox1.Location = new System.Drawing.Point(168, 8);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(208, 128);
			this.ultraGroupBox1.TabIndex = 1;
			this.ultraGroupBox1.Text = "Select Tooltip Text";
			// 
			// CustomTextEditBox
			// 
			this.CustomTextEditBox.Enabled = false;
			this.CustomTextEditBox.Location = new System.Drawing.Point(24, 88);
			this.CustomTextEditBox.MaxLength = 30;
			this.CustomTextEditBox.Name = "CustomTextEditBox";
			this.CustomTextEditBox.Size = new System.Drawing.Size(176, 21);
			this.CustomTextEditBox.TabIndex = 2;
			// 
			// UseProcDescRadioBtn
			// 
			this.UseProcDescRadioBtn.Checked = true;
			this.UseProcDescRadioBtn.Location = new System.Drawing.Point(8, 24);
			this.UseProcDescRadioBtn.Name = "UseProcDescRadioBtn";
			this.UseProcDescRadioBtn.Size = new System.Drawing.Size(160, 24);
			this.UseProcDescRadioBtn.TabIndex = 0;
			this.UseProcDescRadioBtn.TabStop = true;
			this.UseProcDescRadioBtn.Text = "Use Procedure Description";
			this.UseProcDescRadioBtn.CheckedChanged += new System.EventHandler(this.UseProcDescRadioBtn_CheckedChanged);
			// 
			// UseCustomTextRadioBtn
			// 
			this.UseCustomTextRadioBtn.Location = new System.Drawing.Point(8, 64);
			this.UseCustomTextRadioBtn.Name = "UseCustomTextRadioBtn";
			this.UseCustomTextRadioBtn.Size = new System.Drawing.Size(152, 24);
			this.UseCustomTextRadioBtn.TabIndex = 1;
			this.UseCustomTextRadioBtn.Text = "Use Custom Text";
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Controls.Add(this.ProcEditBox);
			this.ultraGroupBox2.Controls.Add(this.ProcRadioButton);
			this.ultraGroupBox2.Controls.Add(this.DiagEditBox);
			this.ultraGroupBox2.Controls.Add(this.DiagRadioButton);
			this.ultraGroupBox2.Location = new System.Drawing.Point(8, 8);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(152, 128);
			this.ultraGroupBox2.TabIndex = 0;
			this.ultraGroupBox2.Text = "Select Code";

			dropDownEditorButton1.Key = "SelectProcButton";
			this.ProcEditBox.ButtonsRight.Add(dropDownEditorButton1);
			this.ProcEditBox.Location = new System.Drawing.Point(24, 40);
			this.ProcEditBox.Name = "ProcEditBox";
			this.ProcEditBox.Size = new System.Drawing.Size(100, 21);
			this.ProcEditBox.TabIndex = 2;
			this.ProcEditBox.AfterEditorButtonCloseUp += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.ProcEditBox_AfterEditorButtonCloseUp);
			this.ProcEditBox.BeforeEditorButtonDropDown += new Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler(this.EditBox_BeforeEditorButtonDropDown);
			// 
			// ProcRadioButton
			// 
			this.ProcRadioButton.Checked = true;
			this.ProcRadioButton.Location = new System.Drawing.Point(8, 16);
			this.ProcRadioButton.Name = "ProcRadioButton";
			this.ProcRadioButton.Size = new System.Drawing.Size(104, 24);
			this.ProcRadioButton.TabIndex = 0;
			this.ProcRadioButton.TabStop = true;
			this.ProcRadioButton.Text = "Procedure:";
			this.ProcRadioButton.CheckedChanged += new System.EventHandler(this.ProcRadioButton_CheckedChanged);
			// 
			// DiagEditBox
			// 
			dropDownEditorButton2.Key = "SelectDiagButton";
			this.DiagEditBox.ButtonsRight.Add(dropDownEditorButton2);
            this.DiagEditBox.Enabled = false;
			this.DiagEditBox.Location = new System.Drawing.Point(24, 88);
			this.DiagEditBox.Name = "DiagEditBox";
			this.DiagEditBox.Size = new System.Drawing.Size(100, 21);
			this.DiagEditBox.TabIndex = 3;
			this.DiagEditBox.BeforeEditorButtonDropDown += new Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler(this.EditBox_BeforeEditorButtonDropDown);
			// 
			// DiagRadioButton
			// 
			this.DiagRadioButton.Location = new System.Drawing.Point(8, 64);
			this.DiagRadioButton.Name = "DiagRadioButton";
			this.DiagRadioButton.Size = new System.Drawing.Size(128, 24);
			this.DiagRadioButton.TabIndex = 1;
			this.DiagRadioButton.Text = "Dental Diagnostic:";
			this.DiagRadioButton.CheckedChanged += new System.EventHandler(this.DiagRadioButton_CheckedChanged);
			// 
			// SelectButtonImageGroupBox
			// 
			this.SelectButtonImageGroupBox.Controls.Add(this.ImageSelectButton);
			this.SelectButtonImageGroupBox.Controls.Add(this.ImageFaceRadioButton);
			this.SelectButtonImageGroupBox.Controls.Add(this.ultraLabel1);
			this.SelectButtonImageGroupBox.Controls.Add(this.FontNameCombo);
			this.SelectButtonImageGroupBox.Controls.Add(this.UseCodeRadioButton);
			this.SelectButtonImageGroupBox.Location = new System.Drawing.Point(8, 144);
			this.SelectButtonImageGroupBox.Name = "SelectButtonImageGroupBox";
			this.SelectButtonImageGroupBox.Size = new System.Drawing.Size(368, 96);
			this.SelectButtonImageGroupBox.TabIndex = 2;
			this.SelectButtonImageGroupBox.Text = "Select Button Face";
			// 
			// ImageSelectButton
			// 
			appearance15.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.ImageSelectButton.Appearance = appearance15;
			this.ImageSelectButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
			this.ImageSelectButton.ImageSize = new System.Drawing.Size(26, 26);
			this.ImageSelectButton.Location = new System.Drawing.Point(40, 48);
			this.ImageSelectButton.Name = "ImageSelectButton";
			this.ImageSelectButton.PopupItemKey = "ImagePopupMenuTool";
			this.ImageSelectButton.PopupItemProvider = this.ImageSelectButtonToolbarsManager;
			this.ImageSelectButton.Size = new System.Drawing.Size(56, 40);
			this.ImageSelectButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
			this.ImageSelectButton.TabIndex = 1;
			this.ImageSelectButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ImageSelectButtonToolbarsManager
			// 
			this.ImageSelectButtonToolbarsManager.DesignerFlags = 1;
			this.ImageSelectButtonToolbarsManager.DockWithinContainer = this;
			this.ImageSelectButtonToolbarsManager.ShowFullMenusDelay = 500;
			popupMenuTool2.SharedProps.Caption = "ImagePopupMenuTool";
			popupMenuTool2.SharedProps.CustomizerCaption = "ImageSelectButton Popup Menu";
			popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool15,
            buttonTool16,
            popupControlContainerTool1});
			buttonTool17.SharedProps.Caption = "Edit Image...";
			popupControlContainerTool2.SharedProps.Caption = "Choose Image";
			buttonTool18.SharedProps.Caption = "New Image...";
			this.ImageSelectButtonToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool17,
            popupControlContainerTool2,
            buttonTool18});
			this.ImageSelectButtonToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ImageSelectButtonToolbarsManager_ToolClick);
			// 
			// ImageFaceRadioButton
			// 
			this.ImageFaceRadioButton.Checked = true;
			this.ImageFaceRadioButton.Location = new System.Drawing.Point(16, 22);
			this.ImageFaceRadioButton.Name = "ImageFaceRadioButton";
			this.ImageFaceRadioButton.Size = new System.Drawing.Size(104, 16);
			this.ImageFaceRadioButton.TabIndex = 0;
			this.ImageFaceRadioButton.TabStop = true;
			this.ImageFaceRadioButton.Text = "Use Image";
			this.ImageFaceRadioButton.CheckedChanged += new System.EventHandler(this.ImageFaceRadioButton_CheckedChanged);
			// 
			// ultraLabel1
			// 
			appearance17.TextHAlignAsString = "Right";
			this.ultraLabel1.Appearance = appearance17;
			this.ultraLabel1.Location = new System.Drawing.Point(168, 43);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(32, 16);
			this.ultraLabel1.TabIndex = 3;
			this.ultraLabel1.Text = "Font:";
			// 
			// FontNameCombo
			// 
			this.FontNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.FontNameCombo.Location = new System.Drawing.Point(200, 40);
			this.FontNameCombo.Name = "FontNameCombo";
			this.FontNameCombo.Size = new System.Drawing.Size(160, 21);
			this.FontNameCombo.TabIndex = 4;
			// 
			// UseCodeRadioButton
			// 
			this.UseCodeRadioButton.Location = new System.Drawing.Point(160, 22);
			this.UseCodeRadioButton.Name = "UseCodeRadioButton";
			this.UseCodeRadioButton.Size = new System.Drawing.Size(104, 16);
			this.UseCodeRadioButton.TabIndex = 2;
			this.UseCodeRadioButton.Text = "Use Code Text";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(208, 248);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 3;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(296, 248);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// _AddEditProcBtn_Toolbars_Dock_Area_Left
			// 
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.Name = "_AddEditProcBtn_Toolbars_Dock_Area_Left";
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 280);
			this._AddEditProcBtn_Toolbars_Dock_Area_Left.ToolbarsManager = this.ImageSelectButtonToolbarsManager;
			// 
			// _AddEditProcBtn_Toolbars_Dock_Area_Right
			// 
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(386, 0);
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.Name = "_AddEditProcBtn_Toolbars_Dock_Area_Right";
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 280);
			this._AddEditProcBtn_Toolbars_Dock_Area_Right.ToolbarsManager = this.ImageSelectButtonToolbarsManager;
			// 
			// _AddEditProcBtn_Toolbars_Dock_Area_Top
			// 
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.Name = "_AddEditProcBtn_Toolbars_Dock_Area_Top";
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(386, 0);
			this._AddEditProcBtn_Toolbars_Dock_Area_Top.ToolbarsManager = this.ImageSelectButtonToolbarsManager;
			// 
			// _AddEditProcBtn_Toolbars_Dock_Area_Bottom
			// 
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 280);
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.Name = "_AddEditProcBtn_Toolbars_Dock_Area_Bottom";
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(386, 0);
			this._AddEditProcBtn_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ImageSelectButtonToolbarsManager;
			// 
			// AddEditProcBtn
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(386, 280);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.SelectButtonImageGroupBox);
			this.Controls.Add(this.ultraGroupBox2);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this._AddEditProcBtn_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._AddEditProcBtn_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._AddEditProcBtn_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._AddEditProcBtn_Toolbars_Dock_Area_Bottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEditProcBtn";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Procedure Button Setup";
			this.Load += new System.EventHandler(this.AddEditProcBtn_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddEditProcBtn_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CustomTextEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.ultraGroupBox2.ResumeLayout(false);
			this.ultraGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DiagEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SelectButtonImageGroupBox)).EndInit();
			this.SelectButtonImageGroupBox.ResumeLayout(false);
			this.SelectButtonImageGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ImageSelectButtonToolbarsManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FontNameCombo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#region GUI Methods
		/// <summary>
		/// Proc and Diag share a group box, so checking one unchecks the other. Both handlers fire,
		/// and each edit box follows its own button.
		/// </summary>
		private void ProcRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			ProcEditBox.Enabled = ProcRadioButton.Checked;
		}

		private void DiagRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			DiagEditBox.Enabled = DiagRadioButton.Checked;
		}

		/// <summary>
		/// Leaves m_EditButtonInfo untouched. Escape reaches this button too, because it is the
		/// form's CancelButton.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}


		/// <summary>
		/// The checked code radio button picks both the button type and which edit box supplies the
		/// code. The code is then validated before anything is written.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			ProcButtonType btnType;
			UltraTextEditor codeEdit;
			if (ProcRadioButton.Checked)
			{
				btnType = ProcButtonType.ProcedureButtonType;
				codeEdit = ProcEditBox;
			}
			else
			{
				btnType = ProcButtonType.DiagnosticButtonType;
				codeEdit = DiagEditBox;
			}
			// The trimmed text is used for the lookup and the duplicate check, but Code is later
			// set from the editor's own Text. For example, "  X1 " is looked up as "X1".
			string newCode = codeEdit.Text.Trim();
			// validate the code
			ProcedureCodeRecord detail = null;
			// An empty or blank code skips the lookup, leaves detail null and is reported as an
			// invalid code.
			if (newCode.Length > 0)
			{
				detail = RallatoSysCache.ProcedureCodes.LookUpByADACode(newCode);
			}
			if (detail == null)
			{
				string msg = Resources.InvalidProcCode;
				string title = Resources.ErrorMessageBoxTitle;
				MessageBox.Show(this, msg, title);
				codeEdit.Focus();
				return;
			}
			else if (m_EditButtonInfo.Code != detail.ADACode
				&& m_ParentDlg.ToolExists(detail.ADACode))
			{
				// This is reached only when the code differs from the button's current code and
				// the parent already has a tool for it. Keeping the same code while editing skips
				// ToolExists, so a button never clashes with itself.
				string msg = Resources.ProcCodeAlreadyExists;
				string title = Resources.ErrorMessageBoxTitle;
				MessageBox.Show(this, msg, title);
				codeEdit.Focus();
				return;
			}
			// Only reached after both checks pass. Cancel leaves the passed object unchanged, but
			// images added or edited in the shared ImageList during this dialog stay in that list.
			m_EditButtonInfo.ButtonType = btnType;
			m_EditButtonInfo.Code = codeEdit.Text;
			if (UseProcDescRadioBtn.Checked)
			{
				m_EditButtonInfo.TooltipType = ProcButtonTooltipType.ProcedureDescriptionTTType;
				// With the description option, the looked-up description is stored in
				// CustomToolTip as well.
				m_EditButtonInfo.CustomToolTip = detail.Description;
			}
			else
			{
				m_EditButtonInfo.TooltipType = ProcButtonTooltipType.CustomTTType;
				m_EditButtonInfo.CustomToolTip = CustomTextEditBox.Text;
			}
			// Only the field for the chosen face is written. The other face's stored value is left
			// as it was.
			if (ImageFaceRadioButton.Checked)
			{
				m_EditButtonInfo.FaceType = ProcButtonFaceType.ImageButtonFaceType;
				// May still be -1 when no image was chosen; it is stored as is.
				m_EditButtonInfo.ImageIndex = m_ImageIndex;
			}
			else
			{
				m_EditButtonInfo.FaceType = ProcButtonFaceType.TextButtonFaceType;
				m_EditButtonInfo.FontName = FontNameCombo.Text;
			}
			// The caller reads DialogResult OK as the sign that the passed object now holds the
			// new values.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Initialize Methods

		/// <summary>
		/// This must run after the constructor, which has already set m_ImageIndex. It builds the
		/// controls that depend on the parent's ImageList, then mirrors the button info into the
		/// radio buttons and edit boxes.
		/// </summary>
		private void AddEditProcBtn_Load(object sender, EventArgs e)
		{
			m_ImageSelector = new ImageSelector(ImageSelectButton, m_ParentDlg.ImageList);
			this.Controls.Add(m_ImageSelector);
			// Places the selector inside the root "ChooseImage" tool, which backs the Choose Image
			// entry in the popup menu.
			this.ImageSelectButtonToolbarsManager.Tools["ChooseImage"].Control = m_ImageSelector;
			this.m_ImageSelector.AutoScroll = true;
			this.m_ImageSelector.ImageSelected += new EventHandler(this.m_ImageSelector_ImageSelected);

			//This adds the code tree so we can pick codes.
			RallatoProcCodeTree procCodeTree = new RallatoProcCodeTree(RallatoProcCodeTreeType.ProcedurePlusMultiCode);
			procCodeTree.Size = new Size(275, 225);
			this.Controls.Add(procCodeTree);
			// The key matches the drop-down button added to ProcEditBox in InitializeComponent.
			// Each code tree is added to the form and then handed to its editor button as the
			// drop-down content.
			DropDownEditorButton ddButton = this.ProcEditBox.ButtonsRight["SelectProcButton"] as DropDownEditorButton;
			ddButton.Control = procCodeTree;
			ddButton.RightAlignDropDown = DefaultableBoolean.False;

			//This adds the code tree so we can pick Diagnostic codes.
			RallatoProcCodeTree diagCodeTree = new RallatoProcCodeTree(RallatoProcCodeTreeType.DiagnosticTree);
			diagCodeTree.Size = new Size(275,225);
			this.Controls.Add(diagCodeTree);
			ddButton = this.DiagEditBox.ButtonsRight["SelectDiagButton"] as DropDownEditorButton;
			ddButton.Control = diagCodeTree;
			ddButton.RightAlignDropDown = DefaultableBoolean.False;

			//adjust if we have a button already
			if (m_EditButtonInfo != null)
			{
				// Any button type other than procedure is shown through the diagnostic box.
				if (m_EditButtonInfo.ButtonType == ProcButtonType.ProcedureButtonType)
				{
					// ProcRadioButton is already checked by the designer, so this raises no
					// CheckedChanged event. The enable lines below set the state directly.
					ProcRadioButton.Checked = true;
					ProcEditBox.Enabled = true;
					DiagEditBox.Enabled = false;
					ProcEditBox.Text = m_EditButtonInfo.Code;
				}
				else
				{
					DiagRadioButton.Checked = true;
					ProcEditBox.Enabled = false;
					DiagEditBox.Enabled = true;
					DiagEditBox.Text = m_EditButtonInfo.Code;
				}
				if (m_EditButtonInfo.TooltipType == ProcButtonTooltipType.ProcedureDescriptionTTType)
				{
					UseProcDescRadioBtn.Checked = true;
					CustomTextEditBox.Enabled = false;
					// With an empty code, the tooltip box keeps its empty designer text.
					if (m_EditButtonInfo.Code.Length > 0)
					{
						ProcedureCodeRecord procCode = RallatoSysCache.ProcedureCodes.LookUpByADACode(m_EditButtonInfo.Code);
						if (procCode != null)
						{
							CustomTextEditBox.Text = procCode.Description;
						}
						else
						{
							CustomTextEditBox.Text = string.Empty;
						}
					}
				}
				else
				{
					UseCustomTextRadioBtn.Checked = true;
					CustomTextEditBox.Enabled = true;
					CustomTextEditBox.Text = m_EditButtonInfo.CustomToolTip;
				}
				// The current image is shown even when the face is text, so switching back to an
				// image keeps it.
				if (m_ImageIndex != -1)
					ImageSelectButton.Appearance.Image = m_ParentDlg.ImageList[m_ImageIndex];

				// The font is shown even when the face is an image, so switching to code text
				// starts from the stored font.
				FontNameCombo.Text = m_EditButtonInfo.FontName;
				// Edit needs both a current image and the lock. New only needs the lock.
				if (m_ImageIndex == -1 || _fileLockedBySomeoneElse)
					ImageSelectButtonToolbarsManager.Tools["EditImageMenuItem"].SharedProps.Enabled = false;
                if (_fileLockedBySomeoneElse)
                    ImageSelectButtonToolbarsManager.Tools["New Image..."].SharedProps.Enabled = false;
				if (m_EditButtonInfo.FaceType == ProcButtonFaceType.ImageButtonFaceType)
				{
					// ImageFaceRadioButton starts checked, so setting it again fires no handler.
					// FontNameCombo, which the designer leaves enabled, is disabled here.
					ImageFaceRadioButton.Checked = true;
					FontNameCombo.Enabled = false;
				}
				else
				{
					// This unchecks ImageFaceRadioButton, whose handler already disables
					// ImageSelectButton. The next line sets the same state.
					UseCodeRadioButton.Checked = true;
					ImageSelectButton.Enabled = false;
				}
			}
		}

        /// <summary>
        /// UseCustomTextRadioBtn has no handler. It relies on this one firing when the pair
        /// changes.
        /// </summary>
        private void UseProcDescRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			CustomTextEditBox.Enabled = !UseProcDescRadioBtn.Checked;
		}
		#endregion

		#region ImageChooser Methods
		/// <summary>
		/// UseCodeRadioButton has no handler of its own. Checking it unchecks this button in the
		/// same group, which fires this handler and flips both controls.
		/// </summary>
		private void ImageFaceRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ImageSelectButton.Enabled = ImageFaceRadioButton.Checked;
			(this.FontNameCombo as UltraFontNameEditor).Enabled = !ImageFaceRadioButton.Checked;
		}

		/// <summary>
		/// Only the New and Edit entries are handled here. Clicks on Choose Image fall through with
		/// no action.
		/// </summary>
		private void ImageSelectButtonToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			CustomizeDialogImageEditor imageEditor;
			string key = e.Tool.Key;
			if (key == "New Image..." || key == "EditImageMenuItem")
			{
				// A new image, or an edit with no current image, opens a blank canvas sized to the
				// list. Otherwise the editor starts from the current image.
				if (m_ImageIndex == -1 || e.Tool.Key == "New Image...")
					imageEditor = new Infragistics.Win.UltraWinToolbars.CustomizeDialogImageEditor(m_ParentDlg.ImageList.ImageSize);
				else
					imageEditor = new Infragistics.Win.UltraWinToolbars.CustomizeDialogImageEditor((Image)m_ParentDlg.ImageList[m_ImageIndex]);
				// The editor cannot grow an image beyond the list's image size. For example, a
				// list of 26x26 images caps edits at 26x26.
				imageEditor.MaximumImageSize = m_ParentDlg.ImageList.ImageSize;
				imageEditor.ToolbarStyle = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
				imageEditor.ShowDialog(this);
				if (imageEditor.IsModified)
				{
					if (e.Tool.Key == "New Image..." || m_ImageIndex == -1)
					{
						if (MessageBox.Show(this, Rallato.Controls.Properties.Resources.SaveNewImage, Rallato.Controls.Properties.Resources.ErrorMessageBoxTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// Add returns the new entry's index, which becomes the current image.
							// The selector is told so it can show the new entry.
							m_ImageIndex = this.m_ParentDlg.ImageList.Add(imageEditor.Image as Bitmap, false);
							m_ImageSelector.ImageAdded(m_ImageIndex);
						}
					}
					else if (m_ParentDlg.ImageList.IsImageSystem(m_ImageIndex))
					{
						//Let the user know that she's editing a system image
						if (MessageBox.Show(this, Rallato.Controls.Properties.Resources.EditedSystemImageText, Rallato.Controls.Properties.Resources.ErrorMessageBoxTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// A changed system image is saved as a new entry, leaving the system
							// image at its old index. Declining keeps the old index.
							m_ImageIndex = this.m_ParentDlg.ImageList.Add(imageEditor.Image as Bitmap, false);
							m_ImageSelector.ImageAdded(m_ImageIndex);
						}
					}
					else
					{
						// A non-system image is replaced in place at the same index, and the
						// selector is told to redraw that entry.
						if (MessageBox.Show(this, Rallato.Controls.Properties.Resources.SaveEditedImageText, Rallato.Controls.Properties.Resources.ErrorMessageBoxTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							this.m_ParentDlg.ImageList[m_ImageIndex] = (Bitmap)imageEditor.Image;
							m_ImageSelector.ChangeImage(m_ImageIndex, m_ParentDlg.ImageList[m_ImageIndex]);
						}
					}
					// Still -1 when a new image was declined and no image was chosen before. The
					// face and the Edit item are then left as they were.
					if (m_ImageIndex != -1)
					{
						ImageSelectButton.Appearance.Image = m_ParentDlg.ImageList[m_ImageIndex];
						ImageSelectButtonToolbarsManager.Tools["EditImageMenuItem"].SharedProps.Enabled = true;
					}

				}
				else
				{
					//if new image, go ahead and add it into the list without asking the user.
					if (e.Tool.Key == "New Image...")
					{
						// Closing the editor unchanged after New still adds the blank canvas. An
						// unchanged Edit does nothing.
						m_ImageIndex = this.m_ParentDlg.ImageList.Add(imageEditor.Image as Bitmap, false);
						m_ImageSelector.ImageAdded(m_ImageIndex);
						if (m_ImageIndex != -1)
						{
							ImageSelectButton.Appearance.Image = m_ParentDlg.ImageList[m_ImageIndex];
							ImageSelectButtonToolbarsManager.Tools["EditImageMenuItem"].SharedProps.Enabled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// A selection of -1 keeps the previous index, but the popup is still closed.
		/// </summary>
		private void m_ImageSelector_ImageSelected(object sender, System.EventArgs e)
		{
			//If the index was previously -1, then it now is active
			if (m_ImageSelector.SelectedIndex != -1)
			{
				m_ImageIndex = m_ImageSelector.SelectedIndex;
				// Edit is offered for the picked image only when no other holder has the
				// image-folder lock.
				ImageSelectButtonToolbarsManager.Tools["EditImageMenuItem"].SharedProps.Enabled = !_fileLockedBySomeoneElse;
			}
			//Close the popup, since we've chosen an image
			((ImageSelectButtonToolbarsManager.Tools["ChooseImage"] as PopupControlContainerTool)).ClosePopup();

			//Force the button to close the popup
			ImageSelectButton.CloseUp();
		}


		#endregion

		#region Editor Code Changes

		/// <summary>
		/// Shared by both code boxes. It collapses the tree first so that it opens showing only the
		/// path to the code already typed.
		/// </summary>
		private void EditBox_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			// The as-casts yield null for any other drop-down content, and that case is skipped.
			RallatoProcCodeTree codeTree = (e.Button as DropDownEditorButton).Control as RallatoProcCodeTree;
			if (codeTree != null)
			{
				codeTree.CollapseAll();
				// Uses the text currently typed in the editor that owns the button, so the tree
				// opens at the code the user has already entered.
				codeTree.SelectCode(e.Button.Editor.CurrentEditText);
			}
		}

		/// <summary>
		/// Wired only to the procedure box. It refreshes the tooltip text from the picked code, and
		/// empty text leaves the tooltip box unchanged.
		/// </summary>
		private void ProcEditBox_AfterEditorButtonCloseUp(object sender, EditorButtonEventArgs e)
		{
			if (e.Button.Editor.CurrentEditText.Length > 0)
			{
				// A code that is not in the cache clears the tooltip box instead of keeping a
				// stale description.
				ProcedureCodeRecord procCode = RallatoSysCache.ProcedureCodes.LookUpByADACode(e.Button.Editor.CurrentEditText);
				if (procCode != null)
				{
					CustomTextEditBox.Text = procCode.Description;
				}
				else
				{
					CustomTextEditBox.Text = string.Empty;
				}
			}
		}

		#endregion

		/// <summary>
		/// This handler runs on every close path (OK, Cancel and the window's close box), so the
		/// lock is normally released before Dispose.
		/// </summary>
		private void AddEditProcBtn_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Both this handler and Dispose release the lock, each only when IsLocked reports it
			// held.
			if (_fileLocker.IsLocked)
			{
				_fileLocker.Unlock();
			}
		}
	}
}
