/*
 * Edits the procedure buttons shown on a parent ProcButtons control through a list box that
 * mirrors the tools on the parent's first toolbar. Each NewProcButtonInfo in the list is keyed to
 * its toolbar tool by Code, so adding, deleting, moving or editing a button changes the list and
 * the toolbar together and then marks the button set modified. The theme base class supplies a
 * combo of saved button sets; choosing one rebuilds the list from that set and repopulates the
 * parent. A classic import builds a set from the "Chart" IconButton settings. On close, the list,
 * in its current order, becomes a ButtonSetTheme that is applied to the setting manager.
 */
namespace Rallato.Controls.ProcButtons
{
    #region usings ...

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using Pelnero.Common.Helpers;
    using Rallato.Common.Interfaces.Settings;
    using Rallato.POAssist;
    using Rallato.PORep;
    using Rallato.SettingsEngine.Themes;
    using Rallato.Shared.Nondb;

    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinToolbars;

    using ButtonTool = Infragistics.Win.UltraWinToolbars.ButtonTool;

    #endregion usings ...

    public class ProcButtonsSetup : ThemeFormBase
    {
        #region Private Data Members ...

        private UltraButton AddButton;
        private UltraButton DeleteButton;
        private UltraButton MoveUpButton;
        private UltraButton MoveDownButton;
        private UltraButton ModifySelectionButton;
        private UltraButton CloseButton;
        private Container components = null;

        /// <summary>
        /// _buttonList - List of buttons to be added to the ProcedureButtons Control.
        /// </summary>
        private ListBox _buttonList = null;
        private Label label1;

        /// <summary>
        /// The parent's toolbars manager, whose Tools collection holds every tool; a code must
        /// exist there, added through the parent's AddProcTool, before it is placed on _toolBar.
        /// </summary>
        private UltraToolbarsManager _procButtonsToolbarMgr;
        /// <summary>
        /// The manager's first toolbar, whose tool order is kept in step with the order of the list
        /// items.
        /// </summary>
        private UltraToolbar _toolBar;
        /// <summary>
        /// Hidden and disabled on load when no classic IconButton1 setting exists.
        /// </summary>
        private UltraButton _use11SettingsBtn;
        /// <summary>
        /// The control being edited; it adds missing tools to the manager and is repopulated when
        /// the set changes.
        /// </summary>
        private ProcButtons _parentControl;
        /// <summary>
        /// Pixels of padding around each row's icon; with a 16x16 small image, a row is 16 + 2*2 =
        /// 20 pixels high and the icon strip is 20 wide.
        /// </summary>
        private int _imageBorderSize = 2;
        /// <summary>
        /// Pixel gap between a row's icon and its text.
        /// </summary>
        private int _imageTextSpacing = 4;

        #endregion Private Data Members ...

        #region Construction ...

        /// <summary>
        /// The parent's images are loaded before its image list is taken for drawing. The first
        /// toolbar must already exist, because Toolbars[0] is read before any controls are built.
        /// </summary>
        public ProcButtonsSetup(ProcButtons PBControl, ButtonSetManager bsm) : base("ProcedureButtons",
            typeof (ButtonSetTheme),
            bsm,
            Rallato.Common.Interfaces.Settings.EThemeManagerFlavor.SaveRestore)
        {
            _parentControl = PBControl;
            PBControl.LoadImages();
            _procButtonsToolbarMgr = PBControl.ToolbarManager;
            _toolBar = PBControl.ToolbarManager.Toolbars[0];
            ImageList = PBControl.ImageList;
            InitializeComponent();

            // Set extra construction stuff for base classes.
            DoExtraContructionStuff();
        }

        #endregion Construction ...

        #region Private Methods ...

        /// <summary>
        /// The parent's image list, indexed by NewProcButtonInfo.ImageIndex when drawing rows and
        /// by the classic import when picking faces.
        /// </summary>
        public RallatoImageList ImageList { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds this dialog's controls and adjusts the base class's controls. OK and Cancel are
        /// disabled and hidden, so Close, which is both AcceptButton and CancelButton and returns
        /// OK, is the only way out. The list is owner drawn with variable row heights, so
        /// MeasureItem and DrawItem decide how each row looks. Each SetChildIndex call moves a
        /// control to the front, so the last one set, themesLabel, ends up front-most.
        /// </summary>
        private void InitializeComponent()
        {
            AddButton = new Infragistics.Win.Misc.UltraButton();
            DeleteButton = new Infragistics.Win.Misc.UltraButton();
            MoveUpButton = new Infragistics.Win.Misc.UltraButton();
            MoveDownButton = new Infragistics.Win.Misc.UltraButton();
            ModifySelectionButton = new Infragistics.Win.Misc.UltraButton();
            CloseButton = new Infragistics.Win.Misc.UltraButton();
            _buttonList = new System.Windows.Forms.ListBox();
            label1 = new System.Windows.Forms.Label();
            _use11SettingsBtn = new Infragistics.Win.Misc.UltraButton();
            SuspendLayout();
            //
            // saveThemeButton
            //
            saveThemeButton.Location = new System.Drawing.Point(4, 447);
            saveThemeButton.Size = new System.Drawing.Size(123, 24);
            saveThemeButton.Text = "S&ave Button Set...";
            //
            // manageThemeButton
            //
            manageThemeButton.Location = new System.Drawing.Point(129, 447);
            manageThemeButton.Size = new System.Drawing.Size(123, 24);
            manageThemeButton.Text = "&Manage Button Set...";
            //
            // cancelButton
            //
            cancelButton.Enabled = false;
            cancelButton.Location = new System.Drawing.Point(256, 386);
            cancelButton.Visible = false;
            //
            // themeComboBox
            //
            themeComboBox.SelectedIndexChanged += new System.EventHandler(ThemeComboBox_SelectedIndexChanged);
            //
            // themesLabel
            //
            themesLabel.Size = new System.Drawing.Size(60, 13);
            themesLabel.Text = "&Button Set:";
            //
            // OKButton
            //
            OKButton.Enabled = false;
            OKButton.Location = new System.Drawing.Point(182, 386);
            OKButton.Visible = false;
            //
            // AddButton
            //
            AddButton.Location = new System.Drawing.Point(184, 69);
            AddButton.Name = "AddButton";
            AddButton.Size = new System.Drawing.Size(144, 23);
            AddButton.TabIndex = 2;
            AddButton.Text = "&New...";
            AddButton.Click += new System.EventHandler(AddButton_Click);
            //
            // DeleteButton
            //
            DeleteButton.Location = new System.Drawing.Point(184, 133);
            DeleteButton.Name = "DeleteButton";
            DeleteButton.Size = new System.Drawing.Size(144, 23);
            DeleteButton.TabIndex = 3;
            DeleteButton.Text = "&Delete";
            DeleteButton.Click += new System.EventHandler(DeleteButton_Click);
            //
            // MoveUpButton
            //
            MoveUpButton.Location = new System.Drawing.Point(184, 205);
            MoveUpButton.Name = "MoveUpButton";
            MoveUpButton.Size = new System.Drawing.Size(144, 23);
            MoveUpButton.TabIndex = 4;
            MoveUpButton.Text = "Move U&p";
            MoveUpButton.Click += new System.EventHandler(MoveUpButton_Click);
            //
            // MoveDownButton
            //
            MoveDownButton.Location = new System.Drawing.Point(184, 237);
            MoveDownButton.Name = "MoveDownButton";
            MoveDownButton.Size = new System.Drawing.Size(144, 23);
            MoveDownButton.TabIndex = 5;
            MoveDownButton.Text = "Move Do&wn";
            MoveDownButton.Click += new System.EventHandler(MoveDownButton_Click);
            //
            // ModifySelectionButton
            //
            ModifySelectionButton.Location = new System.Drawing.Point(184, 101);
            ModifySelectionButton.Name = "ModifySelectionButton";
            ModifySelectionButton.Size = new System.Drawing.Size(144, 23);
            ModifySelectionButton.TabIndex = 6;
            ModifySelectionButton.Text = "&Edit...";
            ModifySelectionButton.Click += new System.EventHandler(ModifySelectionButton_Click);
            //
            // CloseButton
            //
            CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseButton.Location = new System.Drawing.Point(258, 448);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(75, 23);
            CloseButton.TabIndex = 8;
            CloseButton.Text = "Close";
            //
            // _buttonList
            //
            _buttonList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            _buttonList.ItemHeight = 30;
            _buttonList.Location = new System.Drawing.Point(5, 69);
            _buttonList.Name = "ButtonList";
            _buttonList.Size = new System.Drawing.Size(171, 360);
            _buttonList.TabIndex = 1;
            _buttonList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ButtonList_DrawItem);
            _buttonList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(ButtonList_MeasureItem);
            _buttonList.SelectedIndexChanged += new System.EventHandler(ButtonList_SelectedIndexChanged);
            _buttonList.DoubleClick += new System.EventHandler(ButtonList_DoubleClick);
            //
            // label1
            //
            label1.Location = new System.Drawing.Point(2, 51);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 16);
            label1.TabIndex = 0;
            label1.Text = "Buttons:";
            //
            // Use11SettingsBtn
            //
            _use11SettingsBtn.Location = new System.Drawing.Point(184, 357);
            _use11SettingsBtn.Name = "Use11SettingsBtn";
            _use11SettingsBtn.Size = new System.Drawing.Size(144, 23);
            _use11SettingsBtn.TabIndex = 7;
            _use11SettingsBtn.Text = "&Use Classic Buttons";
            _use11SettingsBtn.Click += new System.EventHandler(Use11SettingsBtn_Click);
            //
            // ProcButtonsSetup
            //
            AcceptButton = CloseButton;
            CancelButton = CloseButton;
            ClientSize = new System.Drawing.Size(338, 478);
            Controls.Add(_buttonList);
            Controls.Add(AddButton);
            Controls.Add(DeleteButton);
            Controls.Add(MoveUpButton);
            Controls.Add(MoveDownButton);
            Controls.Add(ModifySelectionButton);
            Controls.Add(label1);
            Controls.Add(_use11SettingsBtn);
            Controls.Add(CloseButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "ProcButtonsSetup";
            Text = "Procedure Buttons Setup";
            Load += new System.EventHandler(ProcButtonsSetup_Load);
            Controls.SetChildIndex(CloseButton, 0);
            Controls.SetChildIndex(_use11SettingsBtn, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(ModifySelectionButton, 0);
            Controls.SetChildIndex(MoveDownButton, 0);
            Controls.SetChildIndex(MoveUpButton, 0);
            Controls.SetChildIndex(DeleteButton, 0);
            Controls.SetChildIndex(AddButton, 0);
            Controls.SetChildIndex(cancelButton, 0);
            Controls.SetChildIndex(manageThemeButton, 0);
            Controls.SetChildIndex(OKButton, 0);
            Controls.SetChildIndex(_buttonList, 0);
            Controls.SetChildIndex(saveReserveButton, 0);
            Controls.SetChildIndex(manageReserveButton, 0);
            Controls.SetChildIndex(saveThemeButton, 0);
            Controls.SetChildIndex(themeComboBox, 0);
            Controls.SetChildIndex(themesLabel, 0);
            ResumeLayout(false);
            PerformLayout();
            ToolStripPendoHelper.InitToolbarManager(_procButtonsToolbarMgr);
        }

        /// <summary>
        /// The classic button appears only when the first setting the import reads, IconButton1,
        /// holds text. The list is then filled from the toolbar.
        /// </summary>
        private void ProcButtonsSetup_Load(object sender, System.EventArgs e)
        {
            if (RegFuncs.GetAppSettingsString("Chart", "IconButton1", "").Length == 0)
            {
                _use11SettingsBtn.Enabled = false;
                _use11SettingsBtn.Visible = false;
            }
            LoadButtonList();
        }

        /// <summary>
        /// Fills the list from the toolbar's tools, using each tool's InstanceProps.Tag as the
        /// item; DrawItem and the edit paths expect those tags to be NewProcButtonInfo objects.
        /// </summary>
        private void LoadButtonList()
        {
            // With an empty toolbar the list keeps its items and nothing is selected; the move
            // and delete buttons follow that empty selection.
            if (_toolBar.Tools.Count == 0)
            {
                ButtonList_SelectedIndexChanged(_buttonList, EventArgs.Empty);
                return;
            }

            // The list is cleared first so that a reload after an import or a reset does not
            // duplicate items.
            _buttonList.Items.Clear();

            foreach (ToolBase t in _toolBar.Tools)
            {
                _buttonList.Items.Add(t.InstanceProps.Tag);
            }

            //Select 1st Item
            _buttonList.SelectedIndex = 0;

            // Item 0 has nothing above it, so Move Up stays off.
            MoveUpButton.Enabled = false;
        }

        /// <summary>
        /// Paints one row. A selected row gets a highlight fill and border; any other row gets the
        /// default background and a horizontal gradient strip behind the icon. The icon is drawn
        /// inset by the border size, and the Code text is centred vertically to its right. For a
        /// 16x16 image in a row at X=0, Y=30, 20 high, the strip is 20 wide, the icon sits at
        /// (2,32), and text 13 high starts at X = 0 + 18 + 4 = 22, Y = 30 + (20-13)/2 = 33.5.
        /// </summary>
        private void ButtonList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // The list can ask to draw index -1, for example when it is empty; nothing is drawn
            // then.
            if (e.Index < 0 || e.Index >= _buttonList.Items.Count)
            {
                return;
            }

            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

            if (selected)
            {
                SolidBrush hlightBrush = new SolidBrush(Office2003ColorTable.Colors.HighlightPopupMenuItem);
                e.Graphics.FillRectangle(hlightBrush, e.Bounds);
                hlightBrush.Dispose();

                // DrawRectangle covers one pixel more than the height it is given, so the height
                // is reduced by one to keep the bottom edge inside this row.
                Rectangle borderRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);
                e.Graphics.DrawRectangle(SystemPens.Highlight, borderRect);
            }
            else
            {
                e.DrawBackground();
            }

            // The assert runs only in debug builds; in other builds a non-matching item fails at
            // the next line.
            var btnInfo = _buttonList.Items[e.Index] as NewProcButtonInfo;
            Debug.Assert(btnInfo is { }, $"Item not of expected type '_buttonList.Items[{e.Index}]'");

            // The text is measured so that it can be centred in the row.
            SizeF strSize = e.Graphics.MeasureString(btnInfo.Code, _buttonList.Font);

            RectangleF imageHolderRect = new RectangleF(e.Bounds.Location.X,
                e.Bounds.Y,
                _procButtonsToolbarMgr.ImageSizeSmall.Width + (_imageBorderSize*2),
                e.Bounds.Height);

            RectangleF imageRect = new RectangleF(e.Bounds.X + _imageBorderSize,
                e.Bounds.Y + _imageBorderSize,
                _procButtonsToolbarMgr.ImageSizeSmall.Width,
                _procButtonsToolbarMgr.ImageSizeSmall.Height);

            RectangleF textRect = new RectangleF(e.Bounds.X + imageRect.Right + _imageTextSpacing,
                e.Bounds.Y + ((e.Bounds.Height - strSize.Height)/2),
                strSize.Width,
                strSize.Height);

            if (!selected)
            {
                LinearGradientBrush backBrush = new LinearGradientBrush(imageHolderRect,
                    Office2003Colors.MenuIconAreaGradientLight,
                    Office2003Colors.MenuIconAreaGradientDark,
                    System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

                e.Graphics.FillRectangle(backBrush, imageHolderRect);
                backBrush.Dispose();
            }

            Bitmap cbImage = null;
            // An ImageIndex of -1, or an index past the end of the image list, draws the row
            // without an icon.
            if (btnInfo.ImageIndex != -1 && btnInfo.ImageIndex < ImageList.Count)
            {
                cbImage = ImageList[btnInfo.ImageIndex];
            }

            if (cbImage is { })
            {
                e.Graphics.DrawImage(cbImage, imageRect);
            }

            e.Graphics.DrawString(btnInfo.Code, _buttonList.Font, new SolidBrush(_buttonList.ForeColor), textRect);
        }

        /// <summary>
        /// Because the list is OwnerDrawVariable, this height replaces the ItemHeight of 30; a
        /// 16-pixel image gives 16 + 2*2 = 20.
        /// </summary>
        private void ButtonList_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            e.ItemHeight = _procButtonsToolbarMgr.ImageSizeSmall.Height + (2*_imageBorderSize);
        }

        /// <summary>
        /// Clears the list, has the parent load its default buttons, and rebuilds the list from the
        /// toolbar.
        /// </summary>
        [Obsolete]
        private void ResetButton_Click(object sender, System.EventArgs e)
        {
            _buttonList.Items.Clear();
            _parentControl.LoadDefaultButtons(true);
            LoadButtonList();
        }

        /// <summary>
        /// After a Yes to the confirmation, removes the selected item and the toolbar tool with the
        /// same Code, then selects the item now at that position, or the one before it if the last
        /// item was removed. With 5 items, deleting index 4 leaves 4 items, so index 4 becomes 3.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            string warningMsg = Rallato.Controls.Properties.Resources.DeleteProcButtonConfirmText;
            string errorDisplayTitle = Rallato.Controls.Properties.Resources.ErrorMessageBoxTitle;

            if (MessageBox.Show(this, warningMsg, errorDisplayTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The index is saved before removal so that the next selection can be chosen from
                // it.
                int currentIndex = _buttonList.SelectedIndex;

                var deleteProcButtonInfo = _buttonList.SelectedItem as NewProcButtonInfo;
                Debug.Assert(deleteProcButtonInfo is { }, $"Item not of expected type '_buttonList.SelectedItem'");

                _buttonList.Items.RemoveAt(_buttonList.SelectedIndex);

                // And remove the tool from the toolbar...
                _toolBar.Tools.Remove(_toolBar.Tools[deleteProcButtonInfo.Code]);

                // Once the list is empty, all editing buttons are turned off and the method
                // returns before any reselection.
                if (_buttonList.Items.Count == 0)
                {
                    DeleteButton.Enabled = false;
                    MoveUpButton.Enabled = false;
                    MoveDownButton.Enabled = false;
                    ModifySelectionButton.Enabled = false;
                }

                if (_buttonList.Items.Count == 0)
                {
                    // Nothing left to delete...
                    return;
                }

                if (currentIndex >= _buttonList.Items.Count) currentIndex--;

                SetThemeModifiedBit();
                // Setting SelectedIndex raises SelectedIndexChanged, which sets the move buttons
                // for the new position.
                _buttonList.SelectedIndex = currentIndex;
            }
        }

        /// <summary>
        /// Any selection turns on Move Up, Move Down and Delete. Move Up is then turned off on the
        /// first item and Move Down on the last. With 3 items and index 2 selected, Up is on and
        /// Down is off; with a single item, both are off.
        /// </summary>
        private void ButtonList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Check Selected Index
            if (_buttonList.SelectedIndex < 0)
            {
                MoveDownButton.Enabled = false;
                MoveUpButton.Enabled = false;
                DeleteButton.Enabled = false;
            }
            else
            {
                MoveDownButton.Enabled = true;
                MoveUpButton.Enabled = true;
                DeleteButton.Enabled = true;
            }

            // An empty list stops here, before the position checks.
            if (_buttonList.Items.Count == 0) return;

            //Check Position
            if (_buttonList.SelectedIndex == 0)
            {
                MoveUpButton.Enabled = false;
            }
            else
            {
                MoveUpButton.Enabled = true;
            }

            if (_buttonList.SelectedIndex == _buttonList.Items.Count - 1)
            {
                MoveDownButton.Enabled = false;
            }
            else
            {
                MoveDownButton.Enabled = true;
            }
        }

        /// <summary>
        /// Moves the selected item one place up in the list and on the toolbar, so that the two
        /// orders stay matched. The tool is removed and inserted again under the same Code, so the
        /// new tool instance gets its look back from Apply. The button is off at index 0, which
        /// would otherwise give an insert at -1. Index 3 moves to 2.
        /// </summary>
        private void MoveUpButton_Click(object sender, System.EventArgs e)
        {
            int currentIndex = _buttonList.SelectedIndex;
            NewProcButtonInfo pbi = _buttonList.SelectedItem as NewProcButtonInfo;

            _buttonList.Items.RemoveAt(_buttonList.SelectedIndex);

            // And remove the tool from the toolbar...
            _toolBar.Tools.Remove(_toolBar.Tools[pbi.Code]);

            currentIndex--;

            _buttonList.Items.Insert(currentIndex, pbi);

            // Now add the new tool to the toolbar...
            ToolBase myTool = _toolBar.Tools.InsertTool(currentIndex, pbi.Code);
            // The inserted tool is a new instance, so the button's face, image and tooltip are
            // applied again.
            pbi.Apply(myTool as ButtonTool, ImageList);

            // Marks the set modified so that it can be saved.
            SetThemeModifiedBit();

            //Set the selected item
            _buttonList.SelectedIndex = currentIndex;
        }

        /// <summary>
        /// Moves the selected item one place down, mirroring Move Up. The item is removed before
        /// the insert, so with 4 items and index 1 selected, 3 items remain and the insert at 2
        /// places the item after the one that was at index 2.
        /// </summary>
        private void MoveDownButton_Click(object sender, System.EventArgs e)
        {
            int currentIndex = _buttonList.SelectedIndex;
            NewProcButtonInfo pbi = _buttonList.SelectedItem as NewProcButtonInfo;

            _buttonList.Items.RemoveAt(_buttonList.SelectedIndex);

            // And remove the tool from the toolbar...
            _toolBar.Tools.Remove(_toolBar.Tools[pbi.Code]);

            currentIndex++;

            _buttonList.Items.Insert(currentIndex, pbi);

            // Now add the new tool to the toolbar...
            ToolBase myTool = _toolBar.Tools.InsertTool(currentIndex, pbi.Code);
            pbi.Apply(myTool as ButtonTool, ImageList);

            SetThemeModifiedBit();

            //Set the selected item
            _buttonList.SelectedIndex = currentIndex;
        }

        /// <summary>
        /// Opens the add dialog on a new NewProcButtonInfo. On OK, and only if the toolbar does not
        /// already hold that Code, the tool is first created in the manager if needed, then added
        /// to the end of the toolbar, configured from the info, appended to the list and selected.
        /// Cancelling, or choosing a Code that is already there, adds nothing.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            NewProcButtonInfo pbi = new NewProcButtonInfo();
            AddEditProcBtn aeProc = new AddEditProcBtn(this, pbi);
            aeProc.Text = "New Procedure Button Setup";
            if (aeProc.ShowDialog(this) == DialogResult.OK)
            {
                //Make sure this code is not already on the button list...
                if (!ToolExists(pbi.Code))
                {
                    //Check to see if it exists in the Main Procedure Toolbar as well...
                    if (!_procButtonsToolbarMgr.Tools.Exists(pbi.Code))
                    {
                        //We need to first add it down there...
                        _parentControl.AddProcTool(pbi.Code);
                    }

                    //Add to Toolbar first, and then the ListBox...
                    ToolBase myTool = _toolBar.Tools.AddTool(pbi.Code);
                    // Only a ButtonTool result is configured and given a list entry.
                    if (myTool is ButtonTool)
                    {
                        pbi.Apply(myTool as ButtonTool, ImageList);
                        // Items.Add returns the new item's index, which is used to select it.
                        _buttonList.SelectedIndex = _buttonList.Items.Add(pbi);

                        //Force refresh...
                        _buttonList.Invalidate(_buttonList.GetItemRectangle(_buttonList.SelectedIndex));
                    }
                }
            }

            SetThemeModifiedBit();
        }

        /// <summary>
        /// Checks only this toolbar's tools, by key. Add uses it to turn away a Code that is
        /// already on the toolbar.
        /// </summary>
        public bool ToolExists(string Code)
        {
            return _toolBar.Tools.Exists(Code);
        }

        /// <summary>
        /// Edits the selected item in place: the dialog changes the same object the list holds, so
        /// redrawing its row shows the change. If the Code changed, the old tool is removed and a
        /// tool for the new Code is inserted at the same index, so the toolbar order holds.
        /// Otherwise the existing tool is looked up and configured again.
        /// </summary>
        private void ModifySelection()
        {
            int currentIndex = _buttonList.SelectedIndex;
            // With nothing selected there is no button to edit.
            if (currentIndex < 0) return;
            // The dialog changes this object directly, so the old Code must be read before it
            // opens.
            NewProcButtonInfo pbi = _buttonList.SelectedItem as NewProcButtonInfo;
            //Hold onto the original Code value...
            string origCode = pbi.Code;

            AddEditProcBtn aeProc = new AddEditProcBtn(this, pbi);
            aeProc.Text = "Edit Procedure Button Setup";
            if (aeProc.ShowDialog(this) == DialogResult.OK)
            {
                ButtonTool t;

                if (pbi.Code != origCode)
                {
                    //Original Code has been changed...
                    _toolBar.Tools.Remove(_toolBar.Tools[origCode]);

                    //Check to see if it exists in the Main Procedure Toolbar as well...
                    if (!_procButtonsToolbarMgr.Tools.Exists(pbi.Code))
                    {
                        //We need to first add it down there...
                        _parentControl.AddProcTool(pbi.Code);
                    }

                    // Now add the new tool to the toolbar...
                    t = _toolBar.Tools.InsertTool(currentIndex, pbi.Code) as ButtonTool;
                }
                else
                {
                    // The Code is unchanged, so the existing tool is still under that key.
                    t = _toolBar.Tools[pbi.Code] as ButtonTool;
                }
                pbi.Apply(t, ImageList);

                // Only the edited row is redrawn.
                _buttonList.Invalidate(_buttonList.GetItemRectangle(_buttonList.SelectedIndex));
            }
            SetThemeModifiedBit();
        }

        /// <summary>
        /// The Edit button and a double-click both use the same edit path, which does nothing when
        /// no item is selected.
        /// </summary>
        private void ModifySelectionButton_Click(object sender, System.EventArgs e)
        {
            ModifySelection();
        }

        private void ButtonList_DoubleClick(object sender, System.EventArgs e)
        {
            ModifySelection();
        }

        /// <summary>
        /// Builds a button set from the classic "Chart" IconButton settings. Each setting is a
        /// comma-separated record: field 0 chooses between text and image, field 1 is the code,
        /// field 2 is the classic image number, field 4 is the tooltip, and an optional field 5 is
        /// the font. The new set is named after the current combo text. It becomes the current set,
        /// the parent is repopulated from it, and the list is reloaded from the toolbar.
        /// </summary>
        private void Use11SettingsBtn_Click(object sender, EventArgs e)
        {
            // Couple things to keep in mind.
            //
            // First, we are only considering the first two columns of procedures on the
            // 1.1 toolbar -- there are 3 columns, making at total of 24 buttons, but there
            // is a space between the first two and the third columns.
            //
            // Second, when a procedure is deleted using the 1.1 procedure buttons chart
            // form, Procs 7-24 change. This fact is also captured in the table below.
            //
            // Third, the procedure images on the 1.1 toolbar are not the same as the 
            // 2.0 procedure images. Below is a table that gives what images we will
            // need to use.
            int[] buttonsIndex = {1, 9, 17, 2, 10, 18, 3, 11, 19, 4, 12, 20, 5, 13, 21, 6, 14, 22, 7, 15, 23, 8, 16, 24};
            int[] imageNums =
            {
                98, 99, 101, 124, 125, 103, 104, 105, 106, 108, 109, 110, 111, 112, 113, 16, 23, 24, 25, 26, 114, 37, 38,
                39, 40, 115, 51, 52, 53, 54, 116, 117, 118, 119, 120, 121, 122, 123, 100, 126, 127, 128, 129, 130, 131,
                132, 133, 134, 107, 136, 137, 135, 138, 139, 140, 141, 142, 143, 144, 145, 146, 147, 95, 96, 97
            };
            string proc;
            ArrayList butInfoColl = new ArrayList();

            // Settings are read in buttonsIndex order: i=0 reads IconButton1 and i=1 reads
            // IconButton9, so the new set follows that table's order.
            for (int i = 0; i < 24; i++)
            {
                proc = RegFuncs.GetAppSettingsString("Chart", "IconButton" + buttonsIndex[i], "");

                // An empty setting adds no button.
                if (proc.Length != 0)
                {
                    string[] parts = proc.Split(new char[] {','});

                    // A record with fewer than five fields is skipped entirely.
                    if (parts.Length >= 5)
                    {
                        // Validate the ProcedureCode.
                        ProcedureCodeRecord pocr = POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(parts[1]);
                        if (pocr == null) continue; // Code is NOT valid...

                        NewProcButtonInfo pbi = new NewProcButtonInfo();
                        // A code with a DiagnosisCode of 0 becomes a procedure button; any other
                        // code becomes a diagnostic button.
                        if (pocr.DiagnosisCode == 0)
                            pbi.ButtonType = ProcButtonType.ProcedureButtonType;
                        else
                            pbi.ButtonType = ProcButtonType.DiagnosticButtonType;
                        
                        pbi.Code = parts[1];

                        // The marker "<PCDesc>" means the tooltip shows the procedure description;
                        // any other text becomes the custom tooltip.
                        if (parts[4] == "<PCDesc>")
                        {
                            pbi.TooltipType = ProcButtonTooltipType.ProcedureDescriptionTTType;
                            pbi.CustomToolTip = string.Empty;
                        }
                        else
                        {
                            pbi.TooltipType = ProcButtonTooltipType.CustomTTType;
                            pbi.CustomToolTip = parts[4];
                        }

                        // Buttons default to a text face; they get an image only when every check
                        // below passes.
                        pbi.FaceType = ProcButtonFaceType.TextButtonFaceType;
                        // The font name is the sixth field; a five-field setting names none.
                        if (parts.Length > 5) pbi.FontName = parts[5];

                        // A first field of "2" keeps the text face.
                        if (parts[0] != "2")
                        {
                            // Show an image.
                            int imageNum = Convert.ToInt16(parts[2], 10);
                            // A classic image number past the end of the table keeps the text
                            // face. Image number 2 reads the table's third entry, which is used
                            // only if the image list holds more images than that entry's value.
                            if (imageNum < imageNums.Length)
                            {
                                int imageInd = imageNums[imageNum];
                                if (imageInd < ImageList.Count)
                                {
                                    // We have enough pictures. Show on face.
                                    pbi.FaceType = ProcButtonFaceType.ImageButtonFaceType;
                                    pbi.ImageIndex = imageInd;
                                }
                            }
                        }

                        // Valid buttons are collected in reading order.
                        butInfoColl.Add(pbi);
                    }
                }
            }

            // We got info for 24 possible buttons. 
            _buttonList.Items.Clear();

            // The collected buttons become the current set, which the parent control is rebuilt
            // from and the list then mirrors.
            ButtonSetTheme classic = new ButtonSetTheme(themeComboBox.Text, Rallato.Common.Interfaces.Settings.EThemeType.Personal);
            // Buttons enter the new set in the order they were collected.
            foreach (NewProcButtonInfo pbi in butInfoColl) classic.PBList.Add(pbi);
            ApplyThemeToSettingManager(classic);
            SetThemeModifiedBit();

            // Update the parentControl.
            _parentControl.PopulateControl();
            LoadButtonList();
        }

        #endregion Private Methods ...

        #region ThemeFormBase Implementations ...

        /// <summary>
        /// FindString selects the first entry that starts with the set's name. Setting
        /// SelectedIndex raises ThemeComboBox_SelectedIndexChanged, which rebuilds the list and the
        /// parent. If no entry matches, the index is -1, and that handler does nothing because
        /// SelectedItem is null.
        /// </summary>
        protected override void ApplyThemeToDialog(ITheme theme)
        {
            themeComboBox.SelectedIndex = themeComboBox.FindString(((ButtonSetTheme)theme).ThemeName);
        }

        /// <summary>
        /// Builds a Personal set named after the combo text, holding the list's buttons in display
        /// order.
        /// </summary>
        protected override void GetThemeFromDialog(ref ITheme outTheme)
        {
            //Create the Theme...
            ITheme theme = new ButtonSetTheme(themeComboBox.Text, Rallato.Common.Interfaces.Settings.EThemeType.Personal);

            foreach (object item in _buttonList.Items)
            {
                ((ButtonSetTheme)theme).PBList.Add(item as NewProcButtonInfo);
            }

            //Pass it back...
            outTheme = theme;
        }

        /// <summary>
        /// The dialog has no OK: the set as it leaves it, which the pane already shows, becomes the
        /// current set, the one the pane's settings save.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ITheme theme = null;
            // The set is built from the list, so codes that ApplyDisplayTheme left out are not in
            // the set that is applied.
            GetThemeFromDialog(ref theme);
            ApplyThemeToSettingManager(theme);
            base.OnFormClosed(e);
        }

        #endregion ThemeFormBase Implementations ...

        #region events

        /// <summary>
        /// When a set is chosen, the list is rebuilt from it and the parent is repopulated, with
        /// layout suspended so that it is redone once at the end. Then the first item is selected,
        /// or none if the list is empty.
        /// </summary>
        private void ThemeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ITheme theme = (ITheme)themeComboBox.SelectedItem;
            if (theme != null)
            {
                ApplyDisplayTheme((ButtonSetTheme)theme);
                _parentControl.SuspendLayout();
                _parentControl.PopulateControl();
                _parentControl.ResumeLayout();
                if (_buttonList.Items.Count > 0)
                {
                    _buttonList.SelectedIndex = 0;
                }
                else
                {
                    _buttonList.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Lists only those buttons whose Code is found in the procedure code cache; the set's own
        /// PBList is left unchanged.
        /// </summary>
        private void ApplyDisplayTheme(ButtonSetTheme applyMe)
        {
            _buttonList.Items.Clear();

            //Build the list...
            foreach (NewProcButtonInfo info in applyMe.PBList)
            {
                if (POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(info.Code) != null)
                {
                    //Only add to the list if the Code exists in the OfflineData tables...
                    _buttonList.Items.Add(info);
                }
            }
        }

        #endregion events

        #region Events

        /// <summary>
        /// Asks the parent to reload its button images.
        /// </summary>
        public void ReloadProcButtonsImages()
        {
            _parentControl.LoadImages();
        }

        #endregion Events
    }
}
