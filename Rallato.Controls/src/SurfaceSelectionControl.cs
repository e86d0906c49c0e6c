/*
 * Builds a comma-separated list of surface letter codes, either from check boxes added with the
 * add button or from text typed into the editor. AddSelectedSurfacesToString turns the checked
 * boxes into one code, appends it with a trailing comma and clears the boxes.
 * ValidateSurfaceString calls it first, then checks the text as one entry or, under the second
 * posting option, as separate entries. Check box, text and posting option changes are each passed
 * on through the control's events. ShowProcPostingOptions hides the option set and widens the
 * editor, caching its starting width.
 */
namespace Rallato.Controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	using Rallato.Controls.Core;
	using Rallato.Controls.Core.Buttons;

	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;

	/// <summary>
	/// Summary description for SurfaceSelectionControl.
	/// </summary>
	public class SurfaceSelectionControl : System.Windows.Forms.UserControl
	{
		private Rallato.Controls.Core.Buttons.AddButton AddButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor surfaceTextBox;
		public System.Windows.Forms.CheckBox MesialCheckEditor;
		public System.Windows.Forms.CheckBox IncisalCheckEditor;
		public System.Windows.Forms.CheckBox DistalCheckEditor;
		public System.Windows.Forms.CheckBox LingualCheckEditor;
		public System.Windows.Forms.CheckBox FacialCheckEditor;
		public System.Windows.Forms.CheckBox ClassFiveCheckEditor;

		public event ProcPostOptionEventHandler ProcPostOptionChanged;
		/// <summary>
		/// When true, AddSelectedSurfacesToString writes the combined codes "I/O" and "F/B" and
		/// ignores UseIncisorSurfaces.
		/// </summary>
		public bool IsForClinicalNote { get; set; } 
		private Infragistics.Win.Misc.UltraGroupBox SurfacesGroupBox;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet ProcPostOptionSet;
		/// <summary>
		/// Starts true, matching the option set, which is visible until ShowProcPostingOptions is
		/// set.
		/// </summary>
		private bool m_ShowPostingOptions = true;
		private bool m_UseIncisorSurfaces;
		private int m_SurfaceTextBoxSmallWidth;

		public event System.EventHandler CheckedChangedEvent;
		public event System.EventHandler SurfacesTextChangedEvent;

		public SurfaceSelectionControl()
		{
			InitializeComponent();
			this.IsForClinicalNote = false;
		}

		public string SurfacesString 
		{
			get
			{
				// Only trailing commas are removed, after the whitespace, so "MO,DO, " gives
				// "MO,DO".
				return surfaceTextBox.Text.Trim().TrimEnd(new char[]{','});
			}
			set
			{
				surfaceTextBox.Text = value;
			}
		}

		public string[] SurfacesStrings 
		{
			get
			{
				string[] surfStrings;
				// Index 0 is "For One Procedure", so the whole text comes back as a single entry.
				if(this.ProcPostOptionSet.CheckedIndex == 0)
				{
					string tempSurfString = this.surfaceTextBox.Text.Trim();
					return new string[] {tempSurfString.TrimEnd(new char[]{','})};
				}
				else
				{
					// Example: "MO, ,DL," splits into "MO", " ", "DL" and "". Each empty entry is
					// removed by rebuilding the array without index i. The index does not advance,
					// because the next entry has moved into slot i. The result is "MO" and "DL".
					surfStrings = this.surfaceTextBox.Text.Split(',');
					int i=0;
					while(i < surfStrings.Length)
					{
						surfStrings[i] = surfStrings[i].Trim();
						if(surfStrings[i].Length <= 0)
						{
							ArrayList tempArray = new ArrayList(surfStrings.Length - 1);
							for(int j=0; j<surfStrings.Length; j++)
								if(j != i) //if this index s not the one we're removing, add it to the list result
									tempArray.Add(surfStrings[j]);
							surfStrings = (string[])tempArray.ToArray(typeof(string));
						}
						else
							i++;
					}
				}
				// If every entry was empty, one empty string is returned so callers always get at
				// least one element. Validation then rejects it as having no surface.
				if(surfStrings.Length == 0) surfStrings = new string[] {""};
				return surfStrings;
			}
		}

		public bool UseIncisorSurfaces
		{
			get
			{
				return m_UseIncisorSurfaces;
			}	
			set
			{
				m_UseIncisorSurfaces = value;
			}
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfaceSelectionControl));
			Infragistics.Win.ValueListItem valueListItemGetter = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItemGetter1 = new Infragistics.Win.ValueListItem();
			this.AddButton = new Rallato.Controls.Core.Buttons.AddButton();
			this.surfaceTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.MesialCheckEditor = new System.Windows.Forms.CheckBox();
			this.IncisalCheckEditor = new System.Windows.Forms.CheckBox();
			this.DistalCheckEditor = new System.Windows.Forms.CheckBox();
			this.LingualCheckEditor = new System.Windows.Forms.CheckBox();
			this.FacialCheckEditor = new System.Windows.Forms.CheckBox();
			this.ClassFiveCheckEditor = new System.Windows.Forms.CheckBox();
			this.SurfacesGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.ProcPostOptionSet = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			((System.ComponentModel.ISupportInitialize)(this.surfaceTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SurfacesGroupBox)).BeginInit();
			this.SurfacesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcPostOptionSet)).BeginInit();
			this.SuspendLayout();
			// 
			// AddButton
			// 
			this.AddButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 2.25F);
			this.AddButton.ForeColor = System.Drawing.SystemColors.Control;
			this.AddButton.Location = new System.Drawing.Point(3, 119);
			this.AddButton.Margin = new System.Windows.Forms.Padding(0);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(44, 24);
			this.AddButton.TabIndex = 6;
			this.AddButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// surfaceTextBox
			// 
			this.surfaceTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.surfaceTextBox.Location = new System.Drawing.Point(4, 23);
			this.surfaceTextBox.MaxLength = 19;
			this.surfaceTextBox.Name = "surfaceTextBox";
			this.surfaceTextBox.Size = new System.Drawing.Size(84, 21);
			this.surfaceTextBox.TabIndex = 0;
			this.surfaceTextBox.TextChanged += new System.EventHandler(this.surfaceTextBox_TextChanged);
			// 
			// MesialCheckEditor
			// 
			this.MesialCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MesialCheckEditor.Location = new System.Drawing.Point(4, -2);
			this.MesialCheckEditor.Name = "MesialCheckEditor";
			this.MesialCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.MesialCheckEditor.TabIndex = 0;
			this.MesialCheckEditor.Text = "&Mesial";
			this.MesialCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// IncisalCheckEditor
			// 
			this.IncisalCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.IncisalCheckEditor.Location = new System.Drawing.Point(4, 18);
			this.IncisalCheckEditor.Name = "IncisalCheckEditor";
			this.IncisalCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.IncisalCheckEditor.TabIndex = 1;
			this.IncisalCheckEditor.Text = "&Incisal/Occlusal";
			this.IncisalCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// DistalCheckEditor
			// 
			this.DistalCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DistalCheckEditor.Location = new System.Drawing.Point(4, 38);
			this.DistalCheckEditor.Name = "DistalCheckEditor";
			this.DistalCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.DistalCheckEditor.TabIndex = 2;
			this.DistalCheckEditor.Text = "&Distal";
			this.DistalCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// LingualCheckEditor
			// 
			this.LingualCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.LingualCheckEditor.Location = new System.Drawing.Point(4, 58);
			this.LingualCheckEditor.Name = "LingualCheckEditor";
			this.LingualCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.LingualCheckEditor.TabIndex = 3;
			this.LingualCheckEditor.Text = "&Lingual";
			this.LingualCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// FacialCheckEditor
			// 
			this.FacialCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.FacialCheckEditor.Location = new System.Drawing.Point(4, 78);
			this.FacialCheckEditor.Name = "FacialCheckEditor";
			this.FacialCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.FacialCheckEditor.TabIndex = 4;
			this.FacialCheckEditor.Text = "&Facial/Buccal";
			this.FacialCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// ClassFiveCheckEditor
			// 
			this.ClassFiveCheckEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ClassFiveCheckEditor.Location = new System.Drawing.Point(4, 98);
			this.ClassFiveCheckEditor.Name = "ClassFiveCheckEditor";
			this.ClassFiveCheckEditor.Size = new System.Drawing.Size(120, 20);
			this.ClassFiveCheckEditor.TabIndex = 5;
			this.ClassFiveCheckEditor.Text = "&Class Five";
			this.ClassFiveCheckEditor.CheckedChanged += new System.EventHandler(this.CheckChanged);
			// 
			// SurfacesGroupBox
			// 
			this.SurfacesGroupBox.Controls.Add(this.ProcPostOptionSet);
			this.SurfacesGroupBox.Controls.Add(this.surfaceTextBox);
			this.SurfacesGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.SurfacesGroupBox.Location = new System.Drawing.Point(0, 143);
			this.SurfacesGroupBox.Name = "SurfacesGroupBox";
			this.SurfacesGroupBox.Size = new System.Drawing.Size(208, 56);
			this.SurfacesGroupBox.TabIndex = 7;
			this.SurfacesGroupBox.Text = "&Surfaces";
			// 
			// ProcPostOptionSet
			// 
			this.ProcPostOptionSet.BackColor = System.Drawing.Color.Transparent;
			this.ProcPostOptionSet.BackColorInternal = System.Drawing.Color.Transparent;
			this.ProcPostOptionSet.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ProcPostOptionSet.CheckedIndex = 0;
			valueListItemGetter.DataValue = "Default Item";
			valueListItemGetter.DisplayText = "For &One Procedure";
			valueListItemGetter1.DataValue = "ValueListItem1";
			valueListItemGetter1.DisplayText = "For Sepa&rate Proc.";
			this.ProcPostOptionSet.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItemGetter,
            valueListItemGetter1});
			this.ProcPostOptionSet.ItemSpacingVertical = 3;
			this.ProcPostOptionSet.Location = new System.Drawing.Point(94, 16);
			this.ProcPostOptionSet.Name = "ProcPostOptionSet";
			this.ProcPostOptionSet.Size = new System.Drawing.Size(116, 37);
			this.ProcPostOptionSet.TabIndex = 1;
			this.ProcPostOptionSet.Text = "For &One Procedure";
			this.ProcPostOptionSet.UseMnemonics = true;
			this.ProcPostOptionSet.ValueChanged += new System.EventHandler(this.ProcPostOptionSet_ValueChanged);
			// 
			// SurfaceSelectionControl
			// 
			this.Controls.Add(this.SurfacesGroupBox);
			this.Controls.Add(this.ClassFiveCheckEditor);
			this.Controls.Add(this.FacialCheckEditor);
			this.Controls.Add(this.LingualCheckEditor);
			this.Controls.Add(this.DistalCheckEditor);
			this.Controls.Add(this.IncisalCheckEditor);
			this.Controls.Add(this.MesialCheckEditor);
			this.Controls.Add(this.AddButton);
			this.Name = "SurfaceSelectionControl";
			this.Size = new System.Drawing.Size(208, 199);
			((System.ComponentModel.ISupportInitialize)(this.surfaceTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SurfacesGroupBox)).EndInit();
			this.SurfacesGroupBox.ResumeLayout(false);
			this.SurfacesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProcPostOptionSet)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void CheckChanged(object sender, System.EventArgs e)
		{
			if(this.CheckedChangedEvent != null)
				this.CheckedChangedEvent(sender, e);
		}
		
		protected virtual void OnProcOptionChanged(ProcPostingOptionChangedEventArgs e)
		{
			if(this.ProcPostOptionChanged != null)
				this.ProcPostOptionChanged(this, e);
		}

		public bool ShowProcPostingOptions
		{
			get
			{
				return this.m_ShowPostingOptions;
			}
			set
			{
				// Zero means the width has not yet been cached, so the narrow width is taken from
				// the editor only on the first set.
				if(m_SurfaceTextBoxSmallWidth == 0)	//we haven't cached the initial width will need to next time the width needs to change
					m_SurfaceTextBoxSmallWidth = this.surfaceTextBox.Width;
				if(value)
				{
					this.ProcPostOptionSet.Enabled = true;
					this.ProcPostOptionSet.Visible = true;
					this.surfaceTextBox.Width = m_SurfaceTextBoxSmallWidth;
				}
				else
				{
					// Hiding the options forces the single-procedure choice, so
					// ProcedurePostingOption and SurfacesStrings then read as one entry.
					this.ProcPostOptionSet.CheckedIndex = 0;
					this.ProcPostOptionSet.Enabled = false;
					this.ProcPostOptionSet.Visible = false;
					// Fills the group box with the same margin on both sides. With a group width
					// of 208 and X of 4, the width is 200.
					this.surfaceTextBox.Width = this.SurfacesGroupBox.Width - surfaceTextBox.Location.X * 2; 

				}
				this.m_ShowPostingOptions = value;
			}
		}

		public ProcPostingOption ProcedurePostingOption
		{
			get
			{
				if(this.ProcPostOptionSet.CheckedIndex == 0)
					return ProcPostingOption.SingleProcPost;
				else
					return ProcPostingOption.MultipleProcsPost;
			}
			set
			{
				if(value == ProcPostingOption.MultipleProcsPost)
					this.ProcPostOptionSet.CheckedIndex = 1;
				else
					this.ProcPostOptionSet.CheckedIndex = 0;
			}
		}

		public void AddSelectedSurfacesToString()
		{
			string tempStr = string.Empty;

			if(this.MesialCheckEditor.Checked)
				tempStr += "M";
			if(this.IncisalCheckEditor.Checked)
				if(IsForClinicalNote)
					tempStr += "I/O";
				else
					 tempStr += UseIncisorSurfaces ? "I":"O";
			if(this.DistalCheckEditor.Checked)
				tempStr += "D";
			if(this.LingualCheckEditor.Checked)
				tempStr += "L";
			if(this.FacialCheckEditor.Checked)
				if(IsForClinicalNote)
					tempStr += "F/B";
				else
					tempStr += UseIncisorSurfaces ? "F":"B";
			if(this.ClassFiveCheckEditor.Checked)
				tempStr += "5";

			if(tempStr.Length > 0)
			{
				// A leading "OD" is rewritten as "DO". With Incisal and Distal checked and
				// UseIncisorSurfaces false, "OD" becomes "DO". This can only happen when Mesial is
				// unchecked, since M would otherwise come first.
				if(tempStr.Length > 1 && tempStr.Substring(0,2) == "OD")
					tempStr = "DO" + tempStr.Substring(2);
				tempStr += ",";
				// The code is appended only if the total stays below 19, the editor's MaxLength.
				// With 15 characters present, "MOD," (4) makes 19 and is not added.
				if(surfaceTextBox.Text.Length + tempStr.Length < 19)
					surfaceTextBox.Text += tempStr;
			}
			
			// The boxes are cleared whether or not anything was appended. Each box that actually
			// changes raises CheckedChangedEvent through CheckChanged.
			this.MesialCheckEditor.Checked = false;
			this.IncisalCheckEditor.Checked = false;
			this.DistalCheckEditor.Checked = false;
			this.LingualCheckEditor.Checked = false;
			this.FacialCheckEditor.Checked = false;
			this.ClassFiveCheckEditor.Checked = false;
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			this.AddSelectedSurfacesToString();
		}

		private void surfaceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if(this.SurfacesTextChangedEvent != null)
			{
				this.SurfacesTextChangedEvent(sender, e);
			}

		}
		/// <summary>
		/// Get the index of the first char not in the SetString, or -1 if there is none
		/// </summary>
		private int FindFirstCharNotInSet(string SearchString, string SetString)
		{
			// Counts positions as it scans; an empty search string returns -1.
			int index=0;
			foreach(char SearchChar in SearchString.ToCharArray())
			{
				if(SetString.IndexOf(SearchChar)==-1)
				{
					return index;
				}
				index++;
			}
			return -1;
		}

		private bool ValidateSurfaceString(string surfString)
		{
			string AllowedCharString = "MOIDLPFB5, ";
			string NonZeroCharString = "5, ";
			// Lowercase letters fail this check, though the editor uppercases typed input.
			if(FindFirstCharNotInSet(surfString, AllowedCharString)!=-1)
			{
				RallatoMessageBox.Show(this,"Invalid surface entry.","Example Clinic Software");
				surfaceTextBox.Select();
				return false;
			}
					
			// The entry is rejected when it holds only 5, commas and spaces, including when it is
			// empty. For example, "5," fails and "M5," passes.
			if(FindFirstCharNotInSet(surfString, NonZeroCharString)==-1)
			{
				RallatoMessageBox.Show(this,"A surface(s) must be selected for this procedure.","Example Clinic Software");
				surfaceTextBox.Select();
				return false;
			}

			return true;
		}

		public bool ValidateSurfaceString()
		{
			// Any still-checked boxes are appended first so they are counted; this changes the
			// text and clears the boxes.
			this.AddSelectedSurfacesToString();
			if(this.ProcedurePostingOption == ProcPostingOption.SingleProcPost)
			{
				return ValidateSurfaceString(SurfacesString);
			}
			else
			{
				// Stops at the first bad entry, so at most one message box is shown.
				foreach(string surfString in this.SurfacesStrings)
				{
					if(!this.ValidateSurfaceString(surfString))
						return false;
				}
			}
			return true;
		}

		private void ProcPostOptionSet_ValueChanged(object sender, System.EventArgs e)
		{
			// Maps the option index to the enum the same way the ProcedurePostingOption getter
			// does.
			if(this.ProcPostOptionSet.CheckedIndex == 0)
				this.OnProcOptionChanged(new ProcPostingOptionChangedEventArgs(ProcPostingOption.SingleProcPost));
			else
				this.OnProcOptionChanged(new ProcPostingOptionChangedEventArgs(ProcPostingOption.MultipleProcsPost));
		
		}
	}

	/// <summary>
	/// Event arguments used in "ProcPostOptionChanged" event handler.
	/// </summary>
	public class ProcPostingOptionChangedEventArgs : System.EventArgs
	{
		private ProcPostingOption m_ProcOption;

		/// <summary>
		/// Carries the posting option chosen at the moment ProcPostOptionSet changed.
		/// </summary>
		public ProcPostingOptionChangedEventArgs(ProcPostingOption option)
		{
			this.m_ProcOption = option;
		}
		public ProcPostingOption ProcOption
		{
			get
			{
				return this.m_ProcOption;
			}
			set
			{
				this.m_ProcOption = value;
			}
		}
	}
}
