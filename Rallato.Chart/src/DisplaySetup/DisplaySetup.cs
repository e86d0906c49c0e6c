/*
 * Stores chart display themes and provides the dialog that saves, renames and deletes them.
 * DisplayTheme holds a snapshot of the chart appearance settings, which it can read from
 * ChartAppearance and write back to it. DisplayThemeCollection is a serializable list of such
 * snapshots. Launch gives SaveThemeForm a collection and a theme, shows the dialog modally, and
 * the dialog edits that same collection in place and sets the theme's Title. Names in systemThemes
 * never appear in the list and cannot be overwritten through OK, but a user theme with the same
 * name can be replaced after the user confirms. The rename, delete, OK and Cancel handlers share
 * the renamingTheme flag and the text in themeNameEditor, so the order in which Leave and Click
 * events arrive decides the outcome.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Rallato;
using Rallato.Chart;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Shared.Forms;
using Rallato.Shared.Settings;
using Rallato.Controls;

using Rallato.Chart;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine2D.Blocks;
using Rallato.Chart.Engine3D;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Misc;

namespace Rallato.Chart.DisplaySetup
{
   /// <summary>
   /// Marked Serializable and made only of public fields, so its stored form is its field set.
   /// Renaming or removing a field changes the shape of saved themes.
   /// </summary>
   [Serializable]
   public class DisplayTheme
   {
      /// <summary>
      /// Identifies the theme inside a collection. FindThemeByName and IsSystemTheme compare it
      /// exactly and case-sensitively.
      /// </summary>
      public string Title;
      public bool UseColorsInProgressNotes;
      public Color TreatmentPlanColor;
      public Color CompletedWorkColor;
      public Color ExistingWorkColor;
      public Color ExistingOtherWorkColor;
      public Color ConditionColor;
      public Color ClinicalNotesColor;
      public Color ExamsColor;
      public Color SelectionColor;
      public Color InnerColor;
      public Color GingivaColor;
      public Color NumberColor;
      public Rallato.Shared.Settings.Chart.EToothSets TeethSet;
      public Rallato.Shared.Settings.Chart.EBackgroundStyle BackgroundStyle;
      public bool ShowGingivaLines;
      public bool ShowLandRLegend;

      /// <summary>
      /// Copies each current ChartAppearance value into the matching field, with LandRLegends going
      /// into ShowLandRLegend. Title is left as it was.
      /// </summary>
      public void LoadRegistrySettings()
      {
         this.UseColorsInProgressNotes = Rallato.Shared.Settings.Chart.ChartAppearance.UseColorsInProgressNotes;
         this.TreatmentPlanColor = Rallato.Shared.Settings.Chart.ChartAppearance.TreatmentPlanColor;
         this.CompletedWorkColor = Rallato.Shared.Settings.Chart.ChartAppearance.CompletedWorkColor;
         this.ExistingWorkColor = Rallato.Shared.Settings.Chart.ChartAppearance.ExistingWorkColor;
         this.ExistingOtherWorkColor = Rallato.Shared.Settings.Chart.ChartAppearance.ExistingOtherWorkColor;
         this.ConditionColor = Rallato.Shared.Settings.Chart.ChartAppearance.ConditionColor;
         this.ClinicalNotesColor = Rallato.Shared.Settings.Chart.ChartAppearance.ClinicalNotesColor;
         this.ExamsColor = Rallato.Shared.Settings.Chart.ChartAppearance.ExamsColor;
         this.SelectionColor = Rallato.Shared.Settings.Chart.ChartAppearance.SelectionColor;
         this.InnerColor = Rallato.Shared.Settings.Chart.ChartAppearance.InnerColor;
         this.GingivaColor = Rallato.Shared.Settings.Chart.ChartAppearance.GingivaColor;
         this.NumberColor = Rallato.Shared.Settings.Chart.ChartAppearance.NumberColor;
         this.TeethSet = Rallato.Shared.Settings.Chart.ChartAppearance.TeethSet;
         this.BackgroundStyle = Rallato.Shared.Settings.Chart.ChartAppearance.BackgroundStyle;
         this.ShowGingivaLines = Rallato.Shared.Settings.Chart.ChartAppearance.ShowGingivaLines;
         this.ShowLandRLegend = Rallato.Shared.Settings.Chart.ChartAppearance.LandRLegends;
      }

      /// <summary>
      /// Exact inverse of LoadRegistrySettings: it pushes every field except Title back into
      /// ChartAppearance.
      /// </summary>
      public void ApplyRegistrySettings()
      {
         Rallato.Shared.Settings.Chart.ChartAppearance.UseColorsInProgressNotes = this.UseColorsInProgressNotes;
         Rallato.Shared.Settings.Chart.ChartAppearance.TreatmentPlanColor = this.TreatmentPlanColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.CompletedWorkColor = this.CompletedWorkColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.ExistingWorkColor = this.ExistingWorkColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.ExistingOtherWorkColor = this.ExistingOtherWorkColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.ConditionColor = this.ConditionColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.ClinicalNotesColor = this.ClinicalNotesColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.ExamsColor = this.ExamsColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.SelectionColor = this.SelectionColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.InnerColor = this.InnerColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.GingivaColor = this.GingivaColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.NumberColor = this.NumberColor;
         Rallato.Shared.Settings.Chart.ChartAppearance.TeethSet = this.TeethSet;
         Rallato.Shared.Settings.Chart.ChartAppearance.BackgroundStyle = this.BackgroundStyle;
         Rallato.Shared.Settings.Chart.ChartAppearance.ShowGingivaLines = this.ShowGingivaLines;
         Rallato.Shared.Settings.Chart.ChartAppearance.LandRLegends = this.ShowLandRLegend;
      }
   }

   /// <summary>
   /// Uses custom serialization, writing each theme under its list index as the key and rebuilding
   /// the list from those entries in the deserialization constructor.
   /// </summary>
   [Serializable]
   public class DisplayThemeCollection : System.Runtime.Serialization.ISerializable, System.Collections.IList
   {
      System.Collections.ArrayList m_themes = new System.Collections.ArrayList();

      public DisplayThemeCollection()
      {
      }
      /// <summary>
      /// Deserialization constructor. It appends the entries in the order the enumerator yields
      /// them; the key text is read but not used to reorder anything. Every stored value must be a
      /// DisplayTheme, or the cast throws.
      /// </summary>
      public DisplayThemeCollection(SerializationInfo info, StreamingContext context)
      {
         SerializationInfoEnumerator enumerator = info.GetEnumerator();
         while(enumerator.MoveNext())
         {
            string key = enumerator.Name;
            DisplayTheme theme = (DisplayTheme)enumerator.Value;
            Add(theme);
         }
      }
      public int Count
      {
         get { return m_themes.Count; }
      }		
      public void Add(DisplayTheme element)
      {
         m_themes.Add(element);
      }
      /// <summary>
      /// The public indexer is read-only and returns object, so callers must cast. Assignment goes
      /// only through the explicit IList indexer below.
      /// </summary>
      public object this[int index]
      {
         get { return m_themes[index]; }
      }
      public IEnumerator GetEnumerator()
      {
         return m_themes.GetEnumerator();
      }
      /// <summary>
      /// Writes keys "0", "1", "2" and so on. For example, three themes become entries "0", "1" and
      /// "2", each holding one DisplayTheme. Every element must be a DisplayTheme, or the cast
      /// throws.
      /// </summary>
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         IEnumerator enumerator = m_themes.GetEnumerator();
         int i=0;
         while(enumerator.MoveNext())
         {
            DisplayTheme theme = (DisplayTheme) enumerator.Current;
            info.AddValue(i.ToString(), theme);
            i++;
         }
      }

      public bool IsReadOnly
      {
         get
         {
            return m_themes.IsReadOnly;
         }
      }

      /// <summary>
      /// The setter stores any object without a type check. A non-DisplayTheme placed here makes
      /// the casts in GetObjectData and in the dialog's foreach loops throw.
      /// </summary>
      object IList.this[int index]
      {
         get
         {
            return m_themes[index];
         }
         set
         {
            m_themes[index] = value;
         }
      }

      public void RemoveAt(int index)
      {
         m_themes.RemoveAt(index);
      }

      /// <summary>
      /// Accepts any object at any valid index. The rename path uses it to put a renamed theme back
      /// at the position it read from the list box.
      /// </summary>
      public void Insert(int index, Object value)
      {
         m_themes.Insert(index,value);
      }

      public void Remove(Object value)
      {
         m_themes.Remove(value);
      }

      public bool Contains(Object value)
      {
         return m_themes.Contains(value);
      }

      public void Clear()
      {
         m_themes.Clear();
      }

      public int IndexOf(Object value)
      {
         return m_themes.IndexOf(value);
      }

      /// <summary>
      /// Returns the index of the appended item, as the ArrayList does.
      /// </summary>
      int IList.Add(Object value)
      {
         return m_themes.Add(value);
      }

      public bool IsFixedSize
      {
         get
         {
            return m_themes.IsFixedSize;
         }
      }

      public bool IsSynchronized
      {
         get
         {
            return false;
         }
      }

      public void CopyTo(Array array, int index)
      {
      }

      public object SyncRoot
      {
         get
         {
            return null;
         }
      }
   }

	/// <summary>
	/// Modal dialog for choosing a name under which to store a theme. It also offers a context menu
	/// to delete or rename user themes in place.
	/// </summary>
	class SaveThemeForm : System.Windows.Forms.Form
	{
		UltraLabel ultraLabel1;
		UltraTextEditor themeNameEditor;
		UltraButton okButton;
		UltraButton cancelButton;
		UltraLabel ultraLabel2;
      DisplayThemeCollection m_displayCollection;
      DisplayTheme m_newTheme;
      ListBox themesListBox;
		private ContextMenu contextMenu1;
		private MenuItem deleteMenuItem;
		private MenuItem renameMenuItem;
      private TextBox renameEditBox;

      /// <summary>
      /// Built-in theme names. They are left out of the list box, refused as targets for
      /// replacement on OK, and given a " [Modified]" suffix when Launch is passed one of them.
      /// </summary>
      string[] systemThemes = {"Blue Haven Default", "Blue Sky", "Classic Chart", "Parchment", 
         "Seashore", "Silver Bells", "Snow Day", "Steel Monkey"};

      /// <summary>
      /// Holds the new name when the theme being saved is renamed through the list, so Cancel can
      /// hand that name back instead of an empty Title.
      /// </summary>
      string renamedTheCurrentlyDisplayedTheme = "";

      /// <summary>
      /// Guard shared by the rename handlers. While renameEditBox_Leave runs, it is set so that any
      /// Leave arriving during its message boxes is ignored. The Cancel-focus path also sets it so
      /// that the following Cancel click only ends the rename and does not close the dialog.
      /// </summary>
      private bool renamingTheme = false;

      private System.ComponentModel.Container components = null;

	  public SaveThemeForm()
	  {
		 InitializeComponent();
      }

      /// <summary>
      /// Prefills the name box, lists the user themes and blocks until the dialog closes. For
      /// example, a Title of "Blue Sky" starts the editor at "Blue Sky [Modified]". The returned
      /// Title is the saved name, or an empty string after Cancel unless the current theme was
      /// renamed first.
      /// </summary>
      public static string Launch(DisplayThemeCollection currentItems, DisplayTheme newTheme)
      {
         SaveThemeForm form = new SaveThemeForm();
         form.m_displayCollection = currentItems;
         form.m_newTheme = newTheme;

         if(form.IsSystemTheme(newTheme.Title))
         {
            form.themeNameEditor.Text = newTheme.Title + " [Modified]";
         }
         else
         {
            form.themeNameEditor.Text = newTheme.Title;
         }
         form.PopulateListBox();
         form.ShowDialog();
         currentItems = form.m_displayCollection;
         newTheme.Title = form.m_newTheme.Title;
         return form.m_newTheme.Title;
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
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.themeNameEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.themesListBox = new System.Windows.Forms.ListBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.deleteMenuItem = new System.Windows.Forms.MenuItem();
			this.renameMenuItem = new System.Windows.Forms.MenuItem();
			this.renameEditBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.themeNameEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(8, 184);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel1.TabIndex = 2;
			this.ultraLabel1.Text = "Theme &Name:";
			// 
			// themeNameEditor
			// 
			this.themeNameEditor.Location = new System.Drawing.Point(8, 200);
			this.themeNameEditor.Name = "themeNameEditor";
			this.themeNameEditor.Size = new System.Drawing.Size(160, 21);
			this.themeNameEditor.TabIndex = 3;
			this.themeNameEditor.TextChanged += new System.EventHandler(this.themeNameEditor_TextChanged);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(8, 232);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(96, 232);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(48, 16);
			this.ultraLabel2.TabIndex = 0;
			this.ultraLabel2.Text = "&Themes:";
			// 
			// themesListBox
			// 
			this.themesListBox.ContextMenu = this.contextMenu1;
			this.themesListBox.Location = new System.Drawing.Point(8, 24);
			this.themesListBox.Name = "themesListBox";
			this.themesListBox.Size = new System.Drawing.Size(160, 147);
			this.themesListBox.Sorted = true;
			this.themesListBox.TabIndex = 1;
			this.themesListBox.SelectedIndexChanged += new System.EventHandler(this.themesListBox_SelectedIndexChanged);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.deleteMenuItem,
																						 this.renameMenuItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Index = 0;
			this.deleteMenuItem.Text = "&Delete";
			this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
			// 
			// renameMenuItem
			// 
			this.renameMenuItem.Index = 1;
			this.renameMenuItem.Text = "&Rename";
			this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
			// 
			// renameEditBox
			// 
			this.renameEditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.renameEditBox.Enabled = false;
			this.renameEditBox.Location = new System.Drawing.Point(88, 8);
			this.renameEditBox.MaxLength = 50;
			this.renameEditBox.Name = "renameEditBox";
			this.renameEditBox.Size = new System.Drawing.Size(72, 20);
			this.renameEditBox.TabIndex = 6;
			this.renameEditBox.Text = "";
			this.renameEditBox.Visible = false;
			this.renameEditBox.Leave += new System.EventHandler(this.renameEditBox_Leave);
			this.renameEditBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.renameEditBox_KeyUp);
			// 
			// SaveThemeForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(178, 266);
			this.ControlBox = false;
			this.Controls.Add(this.renameEditBox);
			this.Controls.Add(this.themesListBox);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.themeNameEditor);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveThemeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Theme";
			((System.ComponentModel.ISupportInitialize)(this.themeNameEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Puts the selected name into both captions, e.g. "&amp;Delete Evening". When nothing is
		/// selected, both items are disabled and read just "&amp;Delete " and "&amp;Rename ".
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			string selectedItem = "";
			if(this.themesListBox.SelectedItem != null)
			{	
				selectedItem = (string) this.themesListBox.SelectedItem;
			}

			this.contextMenu1.MenuItems[0].Text = "&Delete " + selectedItem;
			this.contextMenu1.MenuItems[1].Text = "&Rename " + selectedItem;
			this.contextMenu1.MenuItems[0].Enabled = (selectedItem != "");
			this.contextMenu1.MenuItems[1].Enabled = (selectedItem != "");
		}

		/// <summary>
		/// The button's DialogResult is OK, so the form closes unless a path sets DialogResult back
		/// to None. An empty name after trimming, a system-theme name, or declining to replace all
		/// keep the dialog open.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
         string newThemeName = this.themeNameEditor.Text.Trim();
         if(newThemeName.Length == 0)
         {
            MessageBox.Show("A Theme name must be entered", "Sample Clinic Suite", 
               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
            this.themeNameEditor.Focus();
            this.DialogResult = DialogResult.None;
         }
         else
         {
            DisplayTheme themeFound;
            // The name is matched after trimming, so " Evening " finds a theme titled "Evening".
            if(FindThemeByName(out themeFound, newThemeName))
            {
                  bool found = false;
                  foreach(String sysTile in this.systemThemes)
                  {
                     if(themeFound.Title.Equals(sysTile))
                     {
                        MessageBox.Show(newThemeName + " already exists.", "Sample Clinic Suite", 
                              MessageBoxButtons.OK);  
                        found = true;
                        this.themeNameEditor.Focus();
                        this.DialogResult = DialogResult.None;
                        break;
                     }
                  }
                  if(!found)
                  {
                     if(MessageBox.Show(newThemeName + " already exists. Do you want to replace it?", "Sample Clinic Suite", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                     {
                        // The old theme is removed and the new one is appended at the end, so the
                        // replaced theme's position in the collection is not kept.
                        this.m_displayCollection.Remove(themeFound);
                        m_newTheme.Title = newThemeName;
                        this.m_displayCollection.Add(this.m_newTheme);
                        this.Close();  
                        return;
                     }
                     else
                     {
                        this.themeNameEditor.Focus();
                        this.DialogResult = DialogResult.None;
                        return;
                     }
                  }
            }
            else
            {
               m_newTheme.Title = newThemeName;
               this.m_displayCollection.Add(this.m_newTheme);
               this.Close();  
            }
         }
		}

		/// <summary>
		/// Without a rename in progress, this clears Title, or restores the renamed title, so that
		/// Launch reports nothing saved. With a rename in progress, the click only ends the rename
		/// mode and leaves the dialog open.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if(!this.renamingTheme)
			{
				if(this.renamedTheCurrentlyDisplayedTheme.Length > 0)
				{
					m_newTheme.Title = this.renamedTheCurrentlyDisplayedTheme;
				}
				else
				{
					m_newTheme.Title = "";
				}
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			else
			{
				this.renamingTheme = false;
				this.DialogResult = DialogResult.None;
			}

		}

		/// <summary>
		/// Stores the old name in themeNameEditor, which renameEditBox_Leave later uses as the
		/// lookup key. It disables OK, then lays the edit box over the selected row so the user can
		/// type the new name in place.
		/// </summary>
		private void renameMenuItem_Click(object sender, System.EventArgs e)
		{
         int oldIndex = this.themesListBox.SelectedIndex;
			this.themeNameEditor.Text = this.themesListBox.SelectedItem.ToString();
			this.okButton.Enabled = false;

			
			if(oldIndex >= 0)
			{
				// Parenting the box to the list box lets the item rectangle, which is in list
				// client coordinates, place it directly over the row.
				this.renameEditBox.Parent = this.themesListBox;
				this.renameEditBox.Location = this.themesListBox.GetItemRectangle(oldIndex).Location;
				this.renameEditBox.Width = this.themesListBox.GetItemRectangle(oldIndex).Width;
				this.renameEditBox.Text = (string) this.themesListBox.SelectedItem;
				this.renameEditBox.SelectionStart = 0;
				this.renameEditBox.SelectionLength = this.renameEditBox.Width;  
				this.renameEditBox.Enabled = true;
				this.renameEditBox.Visible = true;
				this.renameEditBox.Focus();
			}
		}

		/// <summary>
		/// make sure newer name not exists, if not just names it
		/// </summary>
		private void renameEditBox_Leave(object sender, System.EventArgs e)
		{

         // Leave has three outcomes: it abandons the rename when Cancel took focus, rejects an
         // empty or duplicate name, or applies the new title to the theme found by the old name.
         int oldIndex = this.themesListBox.SelectedIndex;

         // Focus has already moved to Cancel, so the rename is discarded. Setting renamingTheme
         // here makes the pending cancelButton_Click only end the rename instead of closing the
         // form.
         if(this.cancelButton.Focused)
         {
            // Cancel
            this.PopulateListBox();
            this.themesListBox.SelectedIndex = oldIndex;
            this.themeNameEditor.Text = "";
            this.renameEditBox.Enabled = false;
            this.renameEditBox.Visible = false;
            this.renamingTheme = true;
            return;
         }
         else
         {
            if(!this.renamingTheme)
            {
               this.renamingTheme = true;
               this.renameEditBox.Text = this.renameEditBox.Text.Trim();
               if(this.renameEditBox.Text.Length == 0)
               {
                  MessageBox.Show("You must Enter a name!", "Sample Clinic Suite", 
                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
                  this.PopulateListBox();
                  this.themesListBox.SelectedIndex = oldIndex;
                  this.renameEditBox.Enabled = false;
                  this.renameEditBox.Visible = false;
               }
               else
               {
                  DisplayTheme themeFound;
                  // A name left unchanged is not treated as a clash with itself; only a different
                  // existing title is rejected.
                  if(!this.renameEditBox.Text.Equals(this.themeNameEditor.Text) 
                     && FindThemeByName(out themeFound, this.renameEditBox.Text))
                  {
                     MessageBox.Show(this.renameEditBox.Text + " already exists.", "Sample Clinic Suite", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
                     this.themesListBox.SelectedIndex = oldIndex;
                     this.renameEditBox.Enabled = false;
                     this.renameEditBox.Visible = false;
                  }
                  else
                  {
                     // The editor holds the old name, so a match means the theme being saved was
                     // renamed. The new name is kept for the Cancel path.
                     if(this.themeNameEditor.Text.Equals(this.m_newTheme.Title))
                     {
                        this.renamedTheCurrentlyDisplayedTheme = this.renameEditBox.Text;
                     }
                  
                     // Looks up the theme by its old name, retitles it, and reinserts it at the
                     // list box index it came from. The list is then rebuilt, and its sorting puts
                     // the row in alphabetical position.
                     if(FindThemeByName(out themeFound, this.themeNameEditor.Text))
                     {
                        m_displayCollection.Remove(themeFound);
                        themeFound.Title = this.renameEditBox.Text;
                        m_displayCollection.Insert(oldIndex, themeFound);
                        this.PopulateListBox();
                        this.renameEditBox.Enabled = false;
                        this.renameEditBox.Visible = false;
                     }
                  }
               }
               // Clearing the editor disables OK through themeNameEditor_TextChanged until a theme
               // is chosen or a name is typed.
               themeNameEditor.Text = "";
               this.renamingTheme = false;
            }
         }
		}

		/// <summary>
		/// Removes the selected user theme after confirmation and then reselects a neighbouring
		/// row, so the name box follows the selection.
		/// </summary>
		private void deleteMenuItem_Click(object sender, System.EventArgs e)
		{
         int oldIndex = this.themesListBox.SelectedIndex;

         if(this.themesListBox.SelectedItem != null)
         {
			  string selectedTile = (string) this.themesListBox.SelectedItem;
			  if( MessageBox.Show("Delete " + selectedTile + "?", "Sample Clinic Suite", 
				 MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			  {
				  DisplayTheme themeFound;
				  if(FindThemeByName(out themeFound, selectedTile))
				  {
					 m_displayCollection.Remove(themeFound);
					 this.PopulateListBox();
					 themeNameEditor.Text = "";
				  }
			  }
         }

			// Keeps the selection at the same slot, clamped to the new end. For example, with four
			// rows, deleting index 3 leaves three rows, 3 >= 3 holds, and index 2 is selected.
			if(themesListBox.Items.Count != 0)
			{
				if(oldIndex >= themesListBox.Items.Count)
				{
					this.themesListBox.SelectedIndex = themesListBox.Items.Count-1;
				}
				else
				{
					this.themesListBox.SelectedIndex = oldIndex;
				}
				this.themeNameEditor.Text = themesListBox.SelectedItem.ToString();
			}
			else
			{
				this.themeNameEditor.Text = "";
			}
			// Leaves the dialog open after a delete.
			this.DialogResult = DialogResult.None;
		}

		/// <summary>
		/// Returns the first theme whose Title equals the name exactly. On a miss, the out value is
		/// a new empty DisplayTheme, never null.
		/// </summary>
		private bool FindThemeByName(out DisplayTheme foundTheme, string name)
		{
			foundTheme = new DisplayTheme();
			foreach(DisplayTheme theme in m_displayCollection)
			{
            if(theme.Title == name)
            {
					foundTheme = theme;
					return true;
            }
			}
			return false;
		}

		/// <summary>
		/// Choosing a row copies its name into the editor, which enables OK and makes OK target
		/// that theme through the replace prompt.
		/// </summary>
		private void themesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.themesListBox.SelectedItem == null)
				return;
			this.themeNameEditor.Text = this.themesListBox.SelectedItem.ToString();
		}

		/// <summary>
		/// OK is enabled whenever the text is not empty. A name of only spaces enables it, and
		/// okButton_Click then rejects that name after trimming.
		/// </summary>
		private void themeNameEditor_TextChanged(object sender, System.EventArgs e)
		{
			if(this.themeNameEditor.Text.Equals(""))
			{
				this.okButton.Enabled = false;
			}
			else
			{	
				this.okButton.Enabled = true;
			}
		}

		/// <summary>
		/// Exact, case-sensitive membership test against systemThemes. "blue sky" is therefore not
		/// treated as a system theme.
		/// </summary>
		private bool IsSystemTheme(string newThemeName)
		{
			bool found = false;
			foreach(String sysTile in this.systemThemes)
			{
				if(sysTile == newThemeName)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Rebuilds the list from the collection and skips system themes. Because the list box is
		/// Sorted, the rows appear alphabetically whatever order the collection holds.
		/// </summary>
		private void PopulateListBox()
		{
			bool found = false;
			this.themesListBox.Items.Clear();

			foreach(DisplayTheme newTheme in m_displayCollection)
			{
				found = false;
				foreach(String sysTile in this.systemThemes)
				{
					if(newTheme.Title.Equals(sysTile))
					{
						found = true;
						break;
					}
				}
				if(!found)
				{
					themesListBox.Items.Add(newTheme.Title);
				}
			}
		}

		/// <summary>
		/// Alt+T (lowercased, so either case works) selects the first row if one exists and focuses
		/// the list, and Alt+N focuses the name box. Any other key returns false, reporting the
		/// mnemonic as unhandled by this override.
		/// </summary>
		protected override bool ProcessMnemonic ( char charCode )
		{
			//handle accelerators..
			char key = Char.ToLower(charCode);
         bool success = true;

			switch(key)
			{
				case 't':
				{
                if(!themesListBox.Items.Count.Equals(0))
                {
                    themesListBox.SelectedIndex = 0;
                }
					themesListBox.Focus();
					break;
				}
				case 'n':
				{
					themeNameEditor.Focus();
					break;
				}
            default:
            {
               success = false;
               break;
            }
			}
			return success;
		}

		/// <summary>
		/// A key value of 13 is Enter. Moving focus to the name editor raises renameEditBox_Leave,
		/// which commits the rename.
		/// </summary>
		private void renameEditBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//handle the enter key
			int intValue = 13;
			if(e.KeyValue == intValue)
			{
            themeNameEditor.Focus();
			}
		}
	}
}
