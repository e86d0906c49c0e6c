/*
 * Shows clinical note templates in an explorer bar, with one group per cached category and one
 * item per template, each ordered by Position. The constructor fills the bar from the template
 * cache and then subscribes to the cache's change event. That handler applies inserts and deletes
 * in place, or rebuilds the whole list while keeping expansion and selection. When items or groups
 * are dropped after a drag, the new order is passed to the data layer. Expanded group keys are
 * saved and restored through GetSaveSettings and ApplySavedSettings, and RunTemplate fills a
 * template's prompts through dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Rallato.SettingsEngine;

namespace Rallato.Controls.ClinicalNotes
{
	/// <summary>
	/// Lists clinical note templates grouped by category. It keeps the list in step with the
	/// template cache and saves expanded categories through the settings engine.
	/// </summary>
	public class CNTemplateListControl : UserControl, ISettingEngineAware
	{
		/// <summary>
		/// Raised when an item or a group drag starts. Setting Cancel stops the drag.
		/// </summary>
		[Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public event CancelEventHandler				SelectionDrag;
		/// <summary>
		/// Raised with the explorer bar as sender and the bar's own event arguments, not with this
		/// control as sender.
		/// </summary>
		public event ActiveItemChangedEventHandler	ActiveItemChanged;
		public event ActiveGroupChangedEventHandler	ActiveGroupChanged;
		/// <summary>
		/// Handlers receive the CNTemplate held in the double-clicked item's Tag.
		/// </summary>
		public event TemplateItemDoubleClickEvent	TemplateItemDoubleClicked;

		public CNTemplateListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The first fill reads the cache before the change subscription below is made.
			Populate();

			_ultraExplorerBar.ItemDoubleClick += new ItemDoubleClickEventHandler(ultraExplorerBar1_ItemDoubleClick);
			_ultraExplorerBar.ActiveItemChanged += new ActiveItemChangedEventHandler(ultraExplorerBar1_ActiveItemChanged);
			_ultraExplorerBar.ActiveGroupChanged += new ActiveGroupChangedEventHandler(ultraExplorerBar1_ActiveGroupChanged);
			_ultraExplorerBar.GroupCollapsed += new GroupCollapsedEventHandler(UltraExplorerBar_GroupCollapsed);
			// Subscribed after Populate, so a change raised during the first fill does not reach
			// the handler. Dispose removes this subscription.
			Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent += new Rallato.POAssist.InfoChanged(ClinicalCNTemplates_InfoChangedEvent);

			// set up toolbar appearance
			Pelnero.Common.Helpers.ToolStripPendoHelper.InitToolbarManager(ultraToolbarsManager1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate for the same method and target compares equal to the one added in
				// the constructor, so this removes it. Without the removal, the cache would keep a
				// reference to the control and keep calling the handler after disposal.
				Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.InfoChangedEvent -= new Rallato.POAssist.InfoChanged(ClinicalCNTemplates_InfoChangedEvent);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Contained Component Designer generated code
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar _ultraExplorerBar;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CNTemplate_Toolbars_Dock_Area_Bottom;

		/// <summary>
		/// The tool keys set here (ExpandAll, CollapseAll, TemplateSetup, NewTemplate) are the
		/// strings that UltraToolbarsManager_ToolClick switches on and that HideSetupButton looks
		/// up. Renaming a key here breaks those lookups. imageList1 supplies the images whose count
		/// bounds the category and template ImageIndex checks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CNTemplateListControl));
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TemplateSetup");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TemplateSetup");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewTemplate");
			this._ultraExplorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this._CNTemplate_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CNTemplate_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CNTemplate_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CNTemplate_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this._ultraExplorerBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// _ultraExplorerBar
			// 
			this._ultraExplorerBar.AnimationSpeed = Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Fast;
			appearance1.BackColor = System.Drawing.SystemColors.Control;
			appearance1.BackColor2 = System.Drawing.SystemColors.ControlLight;
			this._ultraExplorerBar.Appearance = appearance1;
			this._ultraExplorerBar.Dock = System.Windows.Forms.DockStyle.Fill;
			appearance7.BackColor = System.Drawing.SystemColors.ControlLight;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			this._ultraExplorerBar.GroupSettings.AppearancesSmall.HeaderAppearance = appearance7;
			this._ultraExplorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithText;
			this._ultraExplorerBar.ImageListLarge = this.imageList1;
			this._ultraExplorerBar.ImageListSmall = this.imageList1;
			this._ultraExplorerBar.ImageSizeSmall = new System.Drawing.Size(8, 8);
			appearance9.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlLight;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this._ultraExplorerBar.ItemSettings.AppearancesLarge.Appearance = appearance9;
			this._ultraExplorerBar.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
			this._ultraExplorerBar.Location = new System.Drawing.Point(0, 29);
			this._ultraExplorerBar.Name = "ultraExplorerBar1";
			this._ultraExplorerBar.NavigationAllowGroupReorder = false;
			this._ultraExplorerBar.ShowDefaultContextMenu = false;
			this._ultraExplorerBar.Size = new System.Drawing.Size(304, 379);
			this._ultraExplorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this._ultraExplorerBar.TabIndex = 0;
			this._ultraExplorerBar.GroupDragging += new Infragistics.Win.UltraWinExplorerBar.GroupDraggingEventHandler(this.UltraExplorerBar_GroupDragging);
			this._ultraExplorerBar.GroupDropped += new Infragistics.Win.UltraWinExplorerBar.GroupDroppedEventHandler(this.UltraExplorerBar_GroupDropped);
			this._ultraExplorerBar.ItemDragging += new Infragistics.Win.UltraWinExplorerBar.ItemDraggingEventHandler(this.UltraExplorerBar_ItemDragging);
			this._ultraExplorerBar.ItemDropped += new Infragistics.Win.UltraWinExplorerBar.ItemDroppedEventHandler(this.UltraExplorerBar_ItemDropped);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// _CNTemplate_Toolbars_Dock_Area_Left
			// 
			this._CNTemplate_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CNTemplate_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.ButtonFace;
			this._CNTemplate_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CNTemplate_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CNTemplate_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 29);
			this._CNTemplate_Toolbars_Dock_Area_Left.Name = "_CNTemplate_Toolbars_Dock_Area_Left";
			this._CNTemplate_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 379);
			this._CNTemplate_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CNTemplate_Toolbars_Dock_Area_Right
			// 
			this._CNTemplate_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CNTemplate_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.ButtonFace;
			this._CNTemplate_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CNTemplate_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CNTemplate_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(304, 29);
			this._CNTemplate_Toolbars_Dock_Area_Right.Name = "_CNTemplate_Toolbars_Dock_Area_Right";
			this._CNTemplate_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 379);
			this._CNTemplate_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CNTemplate_Toolbars_Dock_Area_Top
			// 
			this._CNTemplate_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CNTemplate_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.ButtonFace;
			this._CNTemplate_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CNTemplate_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CNTemplate_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._CNTemplate_Toolbars_Dock_Area_Top.Name = "_CNTemplate_Toolbars_Dock_Area_Top";
			this._CNTemplate_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(304, 29);
			this._CNTemplate_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _CNTemplate_Toolbars_Dock_Area_Bottom
			// 
			this._CNTemplate_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CNTemplate_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.ButtonFace;
			this._CNTemplate_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CNTemplate_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CNTemplate_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 408);
			this._CNTemplate_Toolbars_Dock_Area_Bottom.Name = "_CNTemplate_Toolbars_Dock_Area_Bottom";
			this._CNTemplate_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(304, 0);
			this._CNTemplate_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraToolbarsManager1
			// 
			appearance15.BackColor = System.Drawing.SystemColors.ButtonFace;
			appearance15.BackColor2 = System.Drawing.SystemColors.ControlLight;
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraToolbarsManager1.Appearance = appearance15;
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			buttonTool3.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3});
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance16.BackColor = System.Drawing.SystemColors.ButtonFace;
			appearance16.BackColor2 = System.Drawing.SystemColors.ControlLight;
			appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			ultraToolbar1.Settings.Appearance = appearance16;
			ultraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance17.Image = resources.GetObject("appearance1.Image");
			buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance17;
			appearance18.Image = resources.GetObject("appearance2.Image");
			buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance18;
			buttonTool4.SharedProps.Caption = "Expand All";
			appearance19.Image = resources.GetObject("appearance3.Image");
			buttonTool5.SharedProps.AppearancesLarge.Appearance = appearance19;
			appearance20.Image = resources.GetObject("appearance4.Image");
			buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance20;
			buttonTool5.SharedProps.Caption = "Collapse All";
			appearance21.Image = resources.GetObject("appearance5.Image");
			buttonTool6.SharedProps.AppearancesLarge.Appearance = appearance21;
			appearance22.Image = resources.GetObject("appearance6.Image");
			buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonTool6.SharedProps.Caption = "Template Setup";
			buttonTool6.SharedProps.Category = "TemplateSetup";
			buttonTool14.SharedProps.Caption = "NewTemplate";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool14});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager_ToolClick);
			// 
			// CNTemplateListControl
			// 
			this.AutoScroll = true;
			this.Controls.Add(this._ultraExplorerBar);
			this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._CNTemplate_Toolbars_Dock_Area_Bottom);
			this.Name = "CNTemplateListControl";
			this.Size = new System.Drawing.Size(304, 408);
			((System.ComponentModel.ISupportInitialize)(this._ultraExplorerBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Design Time Support
		/// <summary>
		/// This property hides the inherited DesignMode, so code in this class reads the
		/// process-name test instead of the site-based one.
		/// </summary>
		public bool DesignMode
		{
			get
			{
				// True only when running inside a process named devenv. Populate uses it to skip
				// the template cache while the designer hosts the control.
				return Process.GetCurrentProcess().ProcessName == "devenv";
			}
		}
		#endregion
		#region Public/Private Methods
		/// <summary>
		/// Clearing the groups drops every item, expanded state and checked item. Callers that need
		/// these kept must capture them first, as the change handler does.
		/// </summary>
		private void Populate()
		{
			_ultraExplorerBar.Groups.Clear();
			if(!DesignMode)
			{
				foreach(Rallato.POAssist.CNSupport.CNCategory cat in Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.Categories)
				{
					AddCategory(cat);
				}
			}
		}
		/// <summary>
		/// Precondition: the group's Tag must be a CNCategory. AddCategory sets the Tag before
		/// calling this method.
		/// </summary>
		private void PopulateGroup(UltraExplorerBarGroup populateMe)
		{
			foreach(Rallato.POAssist.CNSupport.CNTemplate template in (populateMe.Tag as Rallato.POAssist.CNSupport.CNCategory).Templates)
			{
				AddTemplate(populateMe, template);
			}
		}
		private void AddCategory(Rallato.POAssist.CNSupport.CNCategory cat)
		{
			// The group key is the category Id as text. ExpandedGroupKeys stores these keys, so
			// remembered expansion holds across rebuilds and sessions only while Ids stay the
			// same.
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup(cat.Id.ToString());
			newGroup.Text = cat.Description;
			newGroup.Tag = cat;
			// -1 means no image. An index beyond the image list is ignored rather than set.
			if(cat.ImageIndex != -1 && cat.ImageIndex < imageList1.Images.Count)
			{
				newGroup.Settings.AppearancesSmall.HeaderAppearance.Image = cat.ImageIndex;
			}
			// Categories always start collapsed. Any expansion comes from ExpandedGroupKeys or the
			// toolbar.
			newGroup.Expanded = false;
			bool inserted = false;
			// Inserts before the first group with a larger Position. Equal positions keep arrival
			// order: with positions 1, 3, 5, a new 3 goes after the existing 3 and before 5.
			foreach(UltraExplorerBarGroup group in _ultraExplorerBar.Groups)
			{
				if((group.Tag as Rallato.POAssist.CNSupport.CNCategory).Position > cat.Position)
				{
					_ultraExplorerBar.Groups.Insert(group.Index, newGroup);
					inserted = true;
					break;
				}
			}
			if(!inserted)
			{
				_ultraExplorerBar.Groups.Add(newGroup);
			}
			// The group is placed before its items are filled. Each template then goes through
			// AddTemplate's own Position ordering.
			PopulateGroup(newGroup);
		}
		private void AddTemplate(UltraExplorerBarGroup populateMe, Rallato.POAssist.CNSupport.CNTemplate template)
		{
			// The item key is the template Id as text. The Tag holds the template object itself,
			// which SelectedTemplate, RemoveTemplate, the double-click handler and the drop
			// handler all read back.
			UltraExplorerBarItem newItem = new UltraExplorerBarItem(template.Id.ToString());
			// Appearance Settings
			newItem.Text		= template.Description;
			newItem.Tag			= template;
			if(template.ImageIndex != -1 && template.ImageIndex < imageList1.Images.Count)
			{
				newItem.Settings.AppearancesSmall.Appearance.Image = template.ImageIndex;
			}
			newItem.ToolTipText	= template.Description;

			bool inserted = false;
			// Same ordering rule as categories, applied within one group by template Position.
			foreach(UltraExplorerBarItem item in populateMe.Items)
			{
				if((item.Tag as Rallato.POAssist.CNSupport.CNTemplate).Position > template.Position)
				{
					populateMe.Items.Insert(item.Index, newItem);
					inserted = true;
					break;
				}
			}
			if(!inserted)
			{
				populateMe.Items.Add(newItem);
			}
		}
		/// <summary>
		/// Uses the first group whose category Id matches the template's CategoryId.
		/// </summary>
		private void AddTemplate(Rallato.POAssist.CNSupport.CNTemplate template)
		{
			// A template whose category has no group here is not added.
			foreach(UltraExplorerBarGroup group in _ultraExplorerBar.Groups)
			{
				// Found Category
				if((group.Tag as Rallato.POAssist.CNSupport.CNCategory).Id == template.CategoryId)
				{
					AddTemplate(group, template);
					return;
				}
			}
		}
		private void RemoveCategory(Rallato.POAssist.CNSupport.CNCategory cat)
		{
			foreach(UltraExplorerBarGroup group in _ultraExplorerBar.Groups)
			{
				if((group.Tag as Rallato.POAssist.CNSupport.CNCategory).Id == cat.Id)
				{
					_ultraExplorerBar.Groups.Remove(group);
					// Returning at once matters, because removing from Groups and then continuing
					// the foreach would enumerate a modified collection. Only the first group with
					// a matching Id is removed.
					return;
				}
			}
		}
		private void RemoveTemplate(Rallato.POAssist.CNSupport.CNTemplate template)
		{
			foreach(UltraExplorerBarGroup group in _ultraExplorerBar.Groups)
			{
				foreach(UltraExplorerBarItem item in group.Items)
				{
					if((item.Tag as Rallato.POAssist.CNSupport.CNTemplate).Id == template.Id)
					{
						group.Items.Remove(item);
						// Break leaves the inner loop right after the removal, which avoids
						// enumerating the modified Items collection. The outer loop goes on, so
						// each group loses at most one matching item.
						break;
					}
				}
			}
		}
		/// <summary>
		/// SharedProps is shared by all instances of the tool, so the button is hidden wherever the
		/// tool is placed.
		/// </summary>
		public void HideSetupButton()
		{
			// index = Toolbars[0] and key = TemplateSetup
			ultraToolbarsManager1.Toolbars[0].Tools["TemplateSetup"].SharedProps.Visible = false;
		}
		public void Setup()
		{
			Rallato.Controls.ClinicalNotes.Helper_Forms.EditTemplateForm.Launch();
		}
		/// <summary>
		/// Builds the result from DisplayText by answering the prompts one at a time in list order.
		/// With two prompts, the text after both replacements is returned. A cancel on the second
		/// prompt returns an empty string, even though the first answer was already applied.
		/// </summary>
		public string RunTemplate(Rallato.POAssist.CNSupport.CNTemplate runMe, Rallato.POAssist.Patient patient, CalledContext howCalled)
		{
			string WorkingText = string.Empty;
			try
			{
				// bring up prompts...
				WorkingText = runMe.DisplayText;
				// The same launch point is used for every prompt in this run.
				Point launchPoint = Cursor.Position;
				// Voice calls place prompts at the centre of the primary screen instead of at the
				// cursor.
				if(howCalled == CalledContext.Voice)
				{
					//Center screen
					launchPoint = new Point(Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2);
				}
				foreach(Rallato.POAssist.CNSupport.CNPrompt promptForMe in runMe.Prompts)
				{
					string Return;
					DialogResult result = Rallato.Controls.ClinicalNotes.Helper_Forms.PromptForm.Launch(promptForMe,
						patient, launchPoint, out Return);
					// if the user bailed out...
					if(result == DialogResult.Abort || result == DialogResult.Cancel)
					{
						return string.Empty;
					}
					// Replace substitutes every occurrence of this prompt's label with the answer.
					// Cancel or Abort on any prompt discards all answers and returns an empty
					// string.
					WorkingText = WorkingText.Replace(Rallato.POAssist.CNSupport.CNTemplate.GeneratePromptLabel(promptForMe), Return);
				}
			}
			catch
			{
				// An exception from a prompt form or from a replacement also yields an empty
				// string, so callers cannot tell a failure from a cancel.
				return string.Empty;
			}
			return WorkingText;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The setter visits items group by group. Each non-matching item it passes is unchecked
		/// and deactivated. The break leaves only the inner loop, so later items in the matching
		/// group are not touched, while items in later groups are still cleared. Setting null
		/// clears every item, because each Tag holds a template.
		/// </summary>
		public Rallato.POAssist.CNSupport.CNTemplate SelectedTemplate
		{
			set
			{
				try
				{
					foreach(UltraExplorerBarGroup group in _ultraExplorerBar.Groups)
					{
						foreach(UltraExplorerBarItem item in group.Items)
						{
							// Matched by reference, so value must be the same object as an item's
							// Tag.
							if(item.Tag != value)
							{
								item.Checked = false;
								item.Active = false;
							}
							else
							{
								item.Checked = true;
								item.Active = true;
								break;
							}
						}
					}
				}
				catch(Exception exc)
				{
					// Failures are only written to the console, and the selection may be left
					// partly changed.
					Console.WriteLine("Error unable to set selection in CNTemplateListControl:" + exc.Message);
				}
			}
			get
			{
				// Reports the checked item, not the active one. Null when nothing is checked.
				UltraExplorerBarItem checkedItem = _ultraExplorerBar.CheckedItem;
				if(null != checkedItem)
				{
					return (Rallato.POAssist.CNSupport.CNTemplate)checkedItem.Tag;
				}
				return null;
			}
		}
		public Rallato.POAssist.CNSupport.CNCategory SelectedCategory
		{
			get
			{
				UltraExplorerBarItem checkedItem = _ultraExplorerBar.CheckedItem;
				if(null != checkedItem)
				{	
					// The category comes from the checked item's group, not from the active group.
					return (Rallato.POAssist.CNSupport.CNCategory)checkedItem.Group.Tag;
				}
				return null;
			}
		}
		/// <summary>
		/// The getter returns keys in the groups' display order and rebuilds the array on each
		/// read.
		/// </summary>
		private string[] ExpandedGroupKeys
		{
			get
			{
				ArrayList expandGroups = new ArrayList();
				foreach(UltraExplorerBarGroup Group in _ultraExplorerBar.Groups)
				{
					if(Group.Expanded)
					{
						expandGroups.Add(Group.Key);
					}
				}
				return (string[])expandGroups.ToArray(typeof(string));
			}
			set
			{
				// A null array leaves all groups as they are. An empty array collapses every
				// group.
				if(null != value)
				{
					// Each group is compared with every key. Keys that match no group are ignored.
					foreach(UltraExplorerBarGroup Group in _ultraExplorerBar.Groups)
					{
						bool found = false;
						foreach(string key in value)
						{
							if(Group.Key == key)
							{
								Group.Expanded = true;
								found = true;
								break;
							}
						}
						if(!found)
						{
							Group.Expanded = false;
						}
					}
				}
			}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Tool keys not listed here are ignored.
		/// </summary>
		private void UltraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "ExpandAll":
				{
					foreach(UltraExplorerBarGroup Group in _ultraExplorerBar.Groups)
					{
						Group.Expanded = true;
					}
					break;
				}
				case "CollapseAll":
				{
					foreach(UltraExplorerBarGroup Group in _ultraExplorerBar.Groups)
					{
						Group.Expanded = false;
					}
					break;
				}
				case "TemplateSetup":
				{
					Setup();
					break;
				}
				case "NewTemplate":
				{
					// This opens the same editor that Setup opens for the TemplateSetup button.
					Rallato.Controls.ClinicalNotes.Helper_Forms.EditTemplateForm.Launch();
					break;
				}

			}
		}
		private void ClinicalCNTemplates_InfoChangedEvent(object changedObject, Rallato.POAssist.POAEventArgs e)
		{
			// Only DaoUpdated inserts and deletes are applied one by one. Any other reason or
			// specific falls through to the full rebuild below.
			if(e.Reason == Rallato.POAssist.EInfoChangedReason.DaoUpdated)
			{
				switch(e.Specifics)
				{
					case Rallato.POAssist.EPOAEventSpecifics.ItemsInserted:
					{
						foreach(object dataItem in e.ModifiedObjects)
						{
							if(dataItem is Rallato.POAssist.CNSupport.CNCategory)
							{
								// A new category is added with all its templates, in collapsed
								// state.
								AddCategory((Rallato.POAssist.CNSupport.CNCategory)dataItem);
							}
							else if(dataItem is Rallato.POAssist.CNSupport.CNTemplate)
							{
								AddTemplate((Rallato.POAssist.CNSupport.CNTemplate)dataItem);
							}
						}
						return;
					}
					case Rallato.POAssist.EPOAEventSpecifics.ItemsDeleted:
					{
						foreach(object dataItem in e.ModifiedObjects)
						{
							if(dataItem is Rallato.POAssist.CNSupport.CNCategory)
							{
								RemoveCategory((Rallato.POAssist.CNSupport.CNCategory)dataItem);
							}
							else if(dataItem is Rallato.POAssist.CNSupport.CNTemplate)
							{
								RemoveTemplate((Rallato.POAssist.CNSupport.CNTemplate)dataItem);
							}
						}
						return;
					}
				}
			}
			// Every change other than a DaoUpdated insert or delete rebuilds the whole list.
			// Populate creates all groups collapsed, so expansion and selection must be captured
			// before it and reapplied after.
			Rallato.POAssist.CNSupport.CNTemplate currentSelection = SelectedTemplate;
			string[] expKeys = this.ExpandedGroupKeys;
			Populate();
			this.ExpandedGroupKeys = expKeys;
			if(currentSelection != null)
			{
				// Because the setter matches by reference, the selection comes back only if the
				// cache still holds the same template object after the rebuild.
				this.SelectedTemplate = currentSelection;
			}
		}
		private void ultraExplorerBar1_ActiveItemChanged(object sender, ItemEventArgs e)
		{
			// forward the event
			ActiveItemChanged?.Invoke(sender, e);
		}
		private void ultraExplorerBar1_ActiveGroupChanged(object sender, GroupEventArgs e)
		{
			// forward the event
			ActiveGroupChanged?.Invoke(sender, e);
		}
		/// <summary>
		/// The cast assumes that the item's Tag is a CNTemplate, as AddTemplate sets it.
		/// </summary>
		private void ultraExplorerBar1_ItemDoubleClick(object sender, ItemEventArgs e)
		{
			// forward the event
			TemplateItemDoubleClicked?.Invoke(sender, (Rallato.POAssist.CNSupport.CNTemplate)e.Item.Tag);
		}
		private void UltraExplorerBar_ItemDragging(object sender, CancelableItemEventArgs e)
		{
			if (SelectionDrag != null)
			{
				// The current Cancel state is passed in and copied back, so any SelectionDrag
				// handler can veto a drag. With no handler, the drag goes ahead.
				CancelEventArgs args = new CancelEventArgs(e.Cancel);
				SelectionDrag(sender, args);
				e.Cancel = args.Cancel;
			}
		}
		/// <summary>
		/// Group drags raise the same SelectionDrag event as item drags, and in both cases the
		/// sender is the explorer bar. Handlers cannot tell the two kinds of drag apart from the
		/// arguments.
		/// </summary>
		private void UltraExplorerBar_GroupDragging(object sender, CancelableGroupEventArgs e)
		{
			if (SelectionDrag != null)
			{
				CancelEventArgs args = new CancelEventArgs(e.Cancel);
				SelectionDrag(sender, args);
				e.Cancel = args.Cancel;
			}
		}
		#endregion

		#region ISettingEngineAware Members

		/// <summary>
		/// Writes ExpCount and then one ExpKeyN entry per expanded group. ApplySavedSettings reads
		/// back that same layout.
		/// </summary>
		public Rallato.SettingsEngine.SettingsArray GetSaveSettings()
		{
			// this is an array of settings exceptions
			Rallato.SettingsEngine.SettingsArray customSettings = new SettingsArray();

			// this code just saves the expanded category groups
			int expCount = this.ExpandedGroupKeys.Length;
			// The count is taken once. ExpandedGroupKeys is read again in each loop pass, so the
			// list of expanded groups must not change while this runs.
			customSettings.AddItem(@"ExpCount", expCount,false);
			// Post-decrement runs the body for indexes count-1 down to 0. With three expanded
			// groups this writes ExpCount=3, then ExpKey2, ExpKey1 and ExpKey0.
			while(expCount --> 0)
			{
				customSettings.AddItem(@"ExpKey" + expCount.ToString(),
					this.ExpandedGroupKeys[expCount], false);
			}

			return customSettings;
		}

		public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
		{
			int expCount = 0;

			// get expanded group keys
			settings.TryGetItem("ExpCount", out expCount);
			List<string> expKeyList = new List<string>();
			// Keys are read back in the same descending order, so the list is reversed. That is
			// harmless because the setter only tests membership.
			while(expCount --> 0)
			{
				// Entries that are missing or not strings are skipped, so the list can be shorter
				// than ExpCount.
				string savedKey = settings.GetItem(@"ExpKey" + expCount.ToString())
					as string;
				if(null != savedKey)
				{
					expKeyList.Add(savedKey);
				}
			}
			this.ExpandedGroupKeys = expKeyList.ToArray();
		}

		#endregion

		#region Group Collapse Handling
		/// <summary>
		/// Attached in the constructor. The check compares the active item's group with the
		/// collapsed one.
		/// </summary>
		private void UltraExplorerBar_GroupCollapsed(object sender, GroupEventArgs e)
		{
			// if the selected item is in the group collapsed, lower
			// the highlight level
			if ( _ultraExplorerBar.ActiveItem != null &&
				 _ultraExplorerBar.ActiveItem.Group == e.Group )
			{
				// Clears the highlight when the active item's group collapses. The checked item is
				// left unchanged.
				_ultraExplorerBar.ActiveItem = null;
			}
		}
		#endregion

		/// <summary>
		/// Handles when an item is dragged in the explorer bar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UltraExplorerBar_ItemDropped(object sender, ItemDroppedEventArgs e)
		{
			// Only moves are handled. Other drag actions change nothing in the data layer.
			if (e.DragAction == ItemDragAction.Move)
			{
				int itemIndex = e.Item.Index;
				if(itemIndex != -1)
				{
					Rallato.POAssist.CNSupport.CNTemplate template = (Rallato.POAssist.CNSupport.CNTemplate)e.Item.Tag;
					// Example: an item dropped at index 2 of group B gets the template at index 1
					// of B as its reference. An item dropped at index 0 of a different group gets
					// group B's Id as its CategoryId and a null reference. An item dropped at
					// index 0 of its own group keeps its CategoryId and also gets a null
					// reference.
					Rallato.POAssist.CNSupport.CNTemplate refTemplate = null;
					// refTemplate is the item now just above the dropped one. Null means the
					// template moves to the top of the group.
					if (itemIndex != 0)
					{
						refTemplate = (Rallato.POAssist.CNSupport.CNTemplate)e.Item.Group.Items[itemIndex - 1].Tag;
					}
					else if (e.OriginalGroup != e.Item.Group)
					{
						// wants to move to the top
						template.CategoryId =
							((Rallato.POAssist.CNSupport.CNCategory)e.Item.Group.Tag).Id;
					}

					// The call goes through the template's Category object, and the destination
					// group's category is passed as the third argument.
					template.Category.MoveTemplateAfter(template, refTemplate,
						e.Item.Group.Tag as Rallato.POAssist.CNSupport.CNCategory);
				}
			}
		}

		/// <summary>
		/// Handles when a template category is dragged in the explorer bar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UltraExplorerBar_GroupDropped(object sender, GroupDroppedEventArgs e)
		{
			// Index is the group's position after the drop. Example: a group dropped at index 3
			// takes the category of group 2 as its reference, and one dropped at index 0 takes
			// null.
			int groupIndex = e.Group.Index;
			if(groupIndex != -1)
			{
				Rallato.POAssist.CNSupport.CNCategory category =
					(Rallato.POAssist.CNSupport.CNCategory)e.Group.Tag;
				Rallato.POAssist.CNSupport.CNCategory refCategory = null;
				// refCategory is the group now above the dropped one. Null means the category
				// moves to the top.
				if(groupIndex != 0)
				{
					refCategory = (Rallato.POAssist.CNSupport.CNCategory)
						_ultraExplorerBar.Groups[groupIndex - 1].Tag;
				}
				// call the Data layer function
				Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.MoveCategoryAfter(
					category, refCategory);
			}
		}
	}
}
