/*
 * Shows a modal provider-picker dialog and turns the user's choice into a result code. The static
 * Launch methods build the form, fill one of two list controls, wait on ShowDialog and then read
 * the selection back. A voice helper attached to the form sends the fixed commands and the visible
 * provider names as its vocabulary, and turns recognized phrases into button clicks, list movement
 * or a selection. The file also starts a referral lookup chosen by the referral object's type, and
 * asks a server to start on a background worker while a wait dialog stays modal until that work
 * completes.
 */
using System;
using System.Drawing;
 
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.Misc;
using Rallato.Controls;
using Rallato.Controls.Core.DataProviders;
using Rallato.POAssist;
using Rallato.SettingsEngine;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;

namespace Rallato.Shared.Forms
{
	#region	SelectProviderForm
	//-----------------------
	//	SelectProviderForm
	//-----------------------
	[Obsolete("Use SelectProviderStaffForm Instead")]
	public class SelectProviderForm : System.Windows.Forms.Form, ISettingEngineAware
	{
		/// <summary>
		/// The numeric values are what matter. Every alias equals either ValidProviderSelected (3)
		/// or AllPlaceHolderSelected (2), so comparing a result with Ok or ManualEntry matches the
		/// same value. ToString on such a value may print any of the names that share it.
		/// </summary>
		public enum EProvSelectResult
		{
			NoProviderSelected = 0,
			SelectionCanceled = 1,
			AllPlaceHolderSelected = 2,
			ValidProviderSelected = 3,
			// Other names callers use for the same results.
			Ok = ValidProviderSelected,
			Selected = ValidProviderSelected,
			Success = ValidProviderSelected,
			ProviderSelected = ValidProviderSelected,
			UserSelectedProvider = ValidProviderSelected,
			ClearAll = AllPlaceHolderSelected,
			ManualEntry = AllPlaceHolderSelected,
			ProviderAddressSelected = AllPlaceHolderSelected,
			AutoSelectedProvider = AllPlaceHolderSelected
		}

		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		/// <summary>
		/// Used when _useAllString is false. It stays in Controls but is hidden when the extended
		/// list takes over.
		/// </summary>
		internal Rallato.Controls.SelectProviderList selectProviderList1;
		/// <summary>
		/// Chooses which list control is live for the whole life of the form. Every later access to
		/// selectProviderListEx1 is guarded by this flag, because that control exists only when the
		/// flag is true.
		/// </summary>
		internal bool _useAllString;
		internal Rallato.Controls.SelectProviderListEx selectProviderListEx1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null unless voice is initialized, and then no voice events are wired.
		/// </summary>
		private SelectProviderVoice spv;

		// Make sure we aren't created other than explicitly...
		private SelectProviderForm()
		{
			ConstructorCode(false);
		}

		private SelectProviderForm(bool useAllString)
		{
			ConstructorCode(useAllString);
		}

		/// <summary>
		/// The order matters. InitializeComponent must create the plain list before it can be
		/// hidden, the extended list must exist before its double-click event is hooked, and voice
		/// wiring uses the plain list in both modes.
		/// </summary>
		private void ConstructorCode(bool useAllString)
		{
			_useAllString = useAllString;
			// Standard Windows Form Designer Initialization
			InitializeComponent();
			if (_useAllString)
			{
                this.selectProviderList1.Visible = false;
				// The extended list is added after the designer controls at the same origin and
				// size, so it fills the space of the hidden plain list.
				InitializeSelectProviderListEx();
			}

            this.InitializeVoice();

            if (_useAllString)
            {
                this.selectProviderListEx1.OnProviderDoubleClick += new SelectProviderListEx.ProviderDoubleClickHandler(Prov_OnProviderDoubleClick);
                // In extended mode the form is also widened by 17 pixels.
                this.Width += 17;
            }
            else
            {
                this.selectProviderList1.GroupBoxTitle = string.Empty;
                this.selectProviderList1.OnProviderDoubleClick += new SelectProviderList.ProviderDoubleClickHandler(Prov_OnProviderDoubleClick);
            }

        }

		private void InitializeSelectProviderListEx()
		{
			this.selectProviderListEx1 = new SelectProviderListEx();
			// 
			// selectProviderListEx1
			// 
			this.selectProviderListEx1.AllowInactive = false;
			this.selectProviderListEx1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.selectProviderListEx1.Location = new System.Drawing.Point(0, 0);
			this.selectProviderListEx1.MultiSelectType = Rallato.Controls.EProvListMultiSelect.Normal;
			this.selectProviderListEx1.Name = "selectProviderListEx1";
			this.selectProviderListEx1.SelectedProvider = null;
			this.selectProviderListEx1.SelectedProviders = new Rallato.POAssist.Provider[0];
			this.selectProviderListEx1.ShowOnlyProvidersWithPhone = false;
			this.selectProviderListEx1.Size = new System.Drawing.Size(288, 240);
			this.selectProviderListEx1.TabIndex = 2;
			// Default filter matching the designer's filter for the plain list. Populate replaces
			// it with the caller's filter.
			Rallato.POAssist.UsersFilter usersFilter = new Rallato.POAssist.UsersFilter();
			usersFilter.ExcludeUsersWithoutPhone = false;
			usersFilter.Filter = Rallato.Common.Progress.EUserFilter.AllProvidersWithOutputFlagEnabled;
			usersFilter.IncludeInactived = false;
			usersFilter.PrimaryProviders = true;
			usersFilter.SecondaryProviders = true;
			usersFilter.StaffMember = false;
			this.selectProviderListEx1.UsersFilter = usersFilter;
			this.Controls.Add(this.selectProviderListEx1);
		}

		private void SelectProviderForm_Load(object sender, System.EventArgs e)
		{
			// Restores layout saved under the key "selprov". okButton_Click writes under the same
			// key, so only dialogs closed with OK update what is restored next time.
			Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(this, "selprov", ESettingFileType.Form);
		}

		#region Overloaded Launch methods
		public static EProvSelectResult Launch(Rallato.POAssist.Provider [] defaultSelections, out Rallato.POAssist.Provider [] selectedProviders)
		{
			// An empty UsersFilter is passed when the caller gives none.
			return Launch(defaultSelections, out selectedProviders, new UsersFilter());
		}

		public static EProvSelectResult Launch(Rallato.POAssist.Provider [] defaultSelections, out Rallato.POAssist.Provider [] selectedProviders, UsersFilter filter)
		{
			// Stays NoProviderSelected if the dialog closes with any result other than OK or
			// Cancel, or if OK returns an empty selection.
			EProvSelectResult	ret = EProvSelectResult.NoProviderSelected;
			selectedProviders = null;
			
			try
			{
				// Create our form and display for selection...
				SelectProviderForm	prov = new SelectProviderForm();
                prov.Text = "Select Providers";
				// Set our Provider filter...
				prov.Populate(filter, defaultSelections, EProvListMultiSelect.Enable);
				// Process the data...
				DialogResult	dr = prov.ShowDialog();
				if (dr == DialogResult.Cancel)
				{
					ret = EProvSelectResult.SelectionCanceled;
				}
				else if (dr == DialogResult.OK)
				{
					selectedProviders = prov.SelectedProviders;
					// A placeholder "all" choice reported by the list wins over any individual
					// rows.
					if (prov._useAllString ? prov.selectProviderListEx1.AllSelected : prov.selectProviderList1.AllSelected)
					{
						ret = EProvSelectResult.AllPlaceHolderSelected;
                    } // IF
					else if (selectedProviders != null && selectedProviders.Length > 0)
                    {
                        ret = EProvSelectResult.ValidProviderSelected;
      				    foreach (Rallato.POAssist.Provider provider in selectedProviders)
      				    {
							// If the "<ALL>" row appears anywhere in a multi-selection, the whole
							// array is replaced with a single entry. For example, {A, <ALL>, B}
							// becomes {FakeAllGuy} and the result is AllPlaceHolderSelected.
							if(provider.ProviderId == "<ALL>") 
							{
								// The ALL 'Dummy User' was selected, report it as the AllPlaceholderSelected
	            				ret = EProvSelectResult.AllPlaceHolderSelected;
                                selectedProviders = new Provider[] { RallatoSysCache.Users.FakeAllGuy };
							    break;
							} // IF
	      				} // FOREACH
					} // ELSE IF
                } // else if
			}
			catch (System.Exception e)
			{
				// The exception is only written to the console. The method returns whatever ret
				// held at that point, which is NoProviderSelected if the failure came before the
				// dialog closed.
				System.Console.WriteLine("Error In select Provider:" + e.Message);
			}
			return ret;
		}

		public static EProvSelectResult Launch(ref Rallato.POAssist.Provider provider)
		{
			return Launch(ref provider, new UsersFilter(), EProvListMultiSelect.Normal);
		}

		public static EProvSelectResult Launch(ref Rallato.POAssist.Provider provider, UsersFilter filter)
		{
			return Launch(ref provider, filter, EProvListMultiSelect.Normal);
		}

		/// <summary>
		/// Only NoneButAllAllowed switches to the extended list. The caller's provider object is
		/// given the chosen provider through its Select method instead of being replaced, except
		/// that a null ref is first replaced with a new empty Provider so that Select has a target.
		/// </summary>
		public static EProvSelectResult Launch(ref Rallato.POAssist.Provider provider, UsersFilter filter, Rallato.Controls.EProvListMultiSelect eMultiType)
		{
			EProvSelectResult ret = EProvSelectResult.NoProviderSelected;
			try
			{
				SelectProviderForm prov;

				if (eMultiType == EProvListMultiSelect.NoneButAllAllowed)
				{
					prov = new SelectProviderForm(true);
				}
				else
				{
					prov = new SelectProviderForm();
				}

				if (provider == null)
				{
					provider = new Rallato.POAssist.Provider();
				}

                prov.Text = GetHeaderText(filter, eMultiType);
				// The selection is seeded before Populate so the list can start on the caller's
				// current provider.
				prov.SelectedProvider = provider;
				prov.Populate(filter, provider, eMultiType);

				DialogResult dr = prov.ShowDialog();
				if (dr == DialogResult.Cancel)
				{
					ret = EProvSelectResult.SelectionCanceled;
				}
				else if (dr == DialogResult.OK)
				{
					if (prov._useAllString ? prov.selectProviderListEx1.AllSelected : prov.selectProviderList1.AllSelected)
					{
						ret = EProvSelectResult.AllPlaceHolderSelected;
						// Even for the "all" placeholder, the list's current selection is passed
						// to the caller's object.
						provider.Select(prov.SelectedProvider);
					} // IF
					else if (prov.SelectedProvider.ProviderId.Length > 0)
					{
						Cursor cache_cursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;

						provider.Select(prov.SelectedProvider);

						ret = EProvSelectResult.ValidProviderSelected;

						Cursor.Current = cache_cursor;

                    } // ELSE IF
                } // IF
            }
			catch (System.Exception e)
			{
				System.Console.WriteLine("Error In select Provider:" + e.Message);
			} // CATCH

            return ret;
		} // LAUNCH

        /// <summary>
        /// eMultiType is not read. Example: StaffMember true with PrimaryProviders true gives
        /// "Select Provider/Staff", while StaffMember true with both provider flags false keeps
        /// "Select Provider".
        /// </summary>
        private static string GetHeaderText(UsersFilter filter, EProvListMultiSelect eMultiType)
        {
            string headerText = "Select Provider";
            if (filter.StaffMember)
            {
                if (filter.PrimaryProviders || filter.SecondaryProviders)
                {
					headerText = "Select Provider/Staff";
				}
			}

			return headerText;
		}

		#endregion

		/// <summary>
		/// Sets the filter and multi-select mode before calling Populate on the live list, so the
		/// rows are loaded under the new settings.
		/// </summary>
		private void Populate(UsersFilter filter, Rallato.POAssist.Provider provider, Rallato.Controls.EProvListMultiSelect eMultiType)
		{
			if (_useAllString)
			{
				selectProviderListEx1.UsersFilter = filter;
				selectProviderListEx1.MultiSelectType = eMultiType;
				selectProviderListEx1.Populate(provider);
			}
			else
			{
				selectProviderList1.UsersFilter = filter;
				selectProviderList1.MultiSelectType = eMultiType;
				selectProviderList1.Populate(provider);
			}
		}

		/// <summary>
		/// Same sequence as the single-provider overload, but seeds the list with several default
		/// selections.
		/// </summary>
		private void Populate(Rallato.POAssist.UsersFilter filter, Rallato.POAssist.Provider [] defaultProviders, Rallato.Controls.EProvListMultiSelect eMultiType)
		{
			if (_useAllString)
			{
				selectProviderListEx1.UsersFilter = filter;
				selectProviderListEx1.MultiSelectType = eMultiType;
				selectProviderListEx1.Populate(defaultProviders);
			}
			else
			{
				selectProviderList1.UsersFilter = filter;
				selectProviderList1.MultiSelectType = eMultiType;
				selectProviderList1.Populate(defaultProviders);
			}
		}

		/// <summary>
		/// Forwards to whichever list is live, so callers never need to check _useAllString.
		/// </summary>
		public Rallato.POAssist.Provider SelectedProvider
		{
			get
			{
				if (_useAllString)
				{
					return selectProviderListEx1.SelectedProvider;
				}
				else
				{
					return selectProviderList1.SelectedProvider;
				}
			}
			set
			{
				if (_useAllString)
				{
					selectProviderListEx1.SelectedProvider = value;
				}
				else
				{
					selectProviderList1.SelectedProvider = value;
				}
			}
		}

		public Rallato.POAssist.Provider [] SelectedProviders
		{
			get
			{
				if (_useAllString)
				{
					return selectProviderListEx1.SelectedProviders;
				}
				else
				{
					return selectProviderList1.SelectedProviders;
				}
			}
			set
			{
				if (_useAllString)
				{
					selectProviderListEx1.SelectedProviders = value;
				}
				else
				{
					selectProviderList1.SelectedProviders = value;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			Rallato.POAssist.UsersFilter usersFilter1 = new Rallato.POAssist.UsersFilter();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.selectProviderList1 = new Rallato.Controls.SelectProviderList();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.Location = new System.Drawing.Point(128, 240);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(208, 240);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// selectProviderList1
			// 
			this.selectProviderList1.AllowInactive = false;
			this.selectProviderList1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.selectProviderList1.GroupBoxTitle = "";
			this.selectProviderList1.Location = new System.Drawing.Point(0, 0);
			this.selectProviderList1.MultiSelectType = Rallato.Controls.EProvListMultiSelect.Normal;
			this.selectProviderList1.Name = "selectProviderList1";
			this.selectProviderList1.SelectedProvider = null;
			this.selectProviderList1.SelectedProviders = new Rallato.POAssist.Provider[0];
			this.selectProviderList1.ShowOnlyProvidersWithPhone = false;
			this.selectProviderList1.Size = new System.Drawing.Size(288, 240);
			this.selectProviderList1.TabIndex = 2;
			usersFilter1.ExcludeUsersWithoutPhone = false;
			usersFilter1.Filter = Rallato.Common.Progress.EUserFilter.AllProvidersWithOutputFlagEnabled;
			usersFilter1.IncludeInactived = false;
			usersFilter1.PrimaryProviders = true;
			usersFilter1.SecondaryProviders = true;
			usersFilter1.StaffMember = false;
			this.selectProviderList1.UsersFilter = usersFilter1;
			// 
			// SelectProviderForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 274);
			this.ControlBox = false;
			this.Controls.Add(this.selectProviderList1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "SelectProviderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Provider";
			this.Load += new System.EventHandler(this.SelectProviderForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Internal so the voice helper can trigger it. Unlike a double-click, this path saves the
		/// form settings before closing.
		/// </summary>
		internal void okButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(this, "selprov", ESettingFileType.Form);
			this.Close();
		}

		/// <summary>
		/// The designer also sets DialogResult.Cancel on this button, so either path ends
		/// ShowDialog with Cancel.
		/// </summary>
		internal void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Double-clicking a row selects it and closes the dialog with OK, without writing the
		/// settings file.
		/// </summary>
		private void Prov_OnProviderDoubleClick( object sender, Rallato.POAssist.Provider selectedItem )
		{
			if (_useAllString)
			{
				selectProviderListEx1.SelectedProvider = selectedItem;
			}
			else
			{
				selectProviderList1.SelectedProvider = selectedItem;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// When the voice provider is not initialized, nothing is wired and spv stays null.
		/// Activation loads the vocabulary and deactivation unloads it. Layout and scroll events on
		/// the plain list send it again, so the spoken names follow the rows currently visible.
		/// </summary>
		private void InitializeVoice()
		{
            BRIVINO.Interfaces.Voice.IVoiceProvider vp = VoiceDynLoad.vp;
            if (vp.VoiceIsInitialized())
            {
                spv = new SelectProviderVoice();
                spv.InjectSelectProviderForm(this);
                spv.InjectVoiceSend(vp);
                Activated += spv.SendVocab;
                Deactivate += spv.UnloadVocab;
                selectProviderList1.OnProviderRowScrollRegion += new Rallato.Controls.SelectProviderList.ProviderRowScrollRegionHandler(selectProviderList1_OnProviderRowScrollRegion);
                selectProviderList1.Layout += new LayoutEventHandler(selectProviderList1_Layout);
            }
		}

        private void selectProviderList1_Layout(object sender, LayoutEventArgs e)
        {
            spv.SendVocab(sender, e);
        }

        private void selectProviderList1_OnProviderRowScrollRegion(object sender)
        {
            spv.SendVocab(sender, null);
        }

        #endregion

        #region ISaveableForm Members

        public SettingsArray GetSaveSettings()
        {
            SettingsArray settings = new SettingsArray();
            settings.AddFormInfo(this, true, false);

            return settings;
        }

        public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
        {
            // At this time we always want centered...no need to adjust the location...
            settings.ApplyFormInfo(this);
        }
		#endregion

    }

	#endregion

    public class SelectProviderVoice : BRIVINO.Interfaces.Voice.IReceiveFromVoice
    {
        /// <summary>
        /// A return code that ReceiveCommand handles besides ACTIVATE_CMND.
        /// </summary>
        private const long ActivateWindowRetCode = 7;

        BRIVINO.Interfaces.Voice.IVoiceProvider _voiceSender = null;
        SelectProviderForm _ViewForm = null;
        /// <summary>
        /// Fixed commands that are copied into every vocabulary. Each command's string argument
        /// matches the name of a handler method below.
        /// </summary>
        BRIVINO.Interfaces.Voice.CommandList _CmdLst = new BRIVINO.Interfaces.Voice.CommandList();

        public SelectProviderVoice()
        {
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(100, "OK"), "Voice_OK"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(101, "Cancel"), "Voice_Cancel"));
            // The second phrase form makes the number optional, so "Move Up" alone is also
            // recognized.
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(201, "Move Up <1-9>", "Move Up <[opt]1-9>"), "Voice_ProviderMoveUpNum"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(202, "Move Down <1-9>", "Move Down <[opt]1-9>"), "Voice_ProviderMoveDownNum"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(203, "Top"), "Voice_ProviderTop"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(204, "Bottom"), "Voice_ProviderBottom"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(205, "Page Up"), "Voice_ProviderPageUp"));
            _CmdLst.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(206, "Page Down"), "Voice_ProviderPageDown"));
        }

        /// <summary>
        /// The vocabulary actually sent. GetCurVocab rebuilds it on each send, so it holds the
        /// fixed commands plus the names visible at that moment.
        /// </summary>
        BRIVINO.Interfaces.Voice.CommandList WithNames = new BRIVINO.Interfaces.Voice.CommandList();

        public void InjectVoiceSend(BRIVINO.Interfaces.Voice.IVoiceProvider voiceSender)
        {
            _voiceSender = voiceSender;
        }

        /// <summary>
        /// Provider names get ids starting at 1100, and a name is skipped when its text matches
        /// anything already added, including fixed phrases such as "Top". Example: visible names
        /// "Smith, Ann" twice and then "Lee, Bo" give 1100 and 1101 only. A skipped name does not
        /// use up an id.
        /// </summary>
        private void GetCurVocab()
        {
            WithNames.Clear();
            foreach (BRIVINO.Interfaces.Voice.Command c in _CmdLst)
                WithNames.Add(c);

            int itmIndex = 1000;
            foreach (Rallato.POAssist.Provider p in _ViewForm.selectProviderList1.GetVisibleProviders())
            {
                // A single Replace pass turns each pair of spaces into one space. Three spaces in
                // a row therefore still leave two, so names here and in Voice_Name must be
                // normalized the same way to match.
                string name = p.Name_LFM.Trim().Replace("  ", " ");

                bool bFound = false;
                foreach (BRIVINO.Interfaces.Voice.Command c in WithNames)
                    if (c.TItm.ArrRecogText[0] == name)
                        bFound = true;

                if (!bFound)
                {
                    WithNames.Add(new BRIVINO.Interfaces.Voice.Command(new BRIVINO.Interfaces.Voice.VocabItem(100 + itmIndex, name), "Voice_Name"));
                    itmIndex++;
                }
            }
        }

        /// <summary>
        /// Uses the same context string as UnloadVocab and differs from it only in the activate
        /// code.
        /// </summary>
        public void SendVocab(object sender, System.EventArgs e)
        {
            GetCurVocab();
            _voiceSender.Voice.SendCommand("Select Provider", this, "SelectProvider", (long)BRIVINO.Interfaces.Voice.IVoiceProvider.ACTIVATE.ACTIVATE_CMND, WithNames);
        }

        public void UnloadVocab(object sender, System.EventArgs e)
        {
            GetCurVocab();
            _voiceSender.Voice.SendCommand("Select Provider", this, "SelectProvider", (long)BRIVINO.Interfaces.Voice.IVoiceProvider.ACTIVATE.DEACTIVATE_CMND, WithNames);
        }

        public void InjectSelectProviderForm(SelectProviderForm form)
        {
            _ViewForm = form;
        }

        #region IReceiveFromVoice Members

        /// <summary>
        /// Codes other than the two handled here are ignored.
        /// </summary>
        public virtual void ReceiveCommand(string Context, long RetCode, string RecognizedText)
        {
            switch (RetCode)
            {
                case (long)BRIVINO.Interfaces.Voice.IVoiceProvider.ACTIVATE.ACTIVATE_CMND:
                    // The vocabulary is rebuilt before it is re-sent.
                    SendVocab(_ViewForm, null);
                    break;
                case ActivateWindowRetCode:
                    _voiceSender.ActivateWindow(_ViewForm.Handle);
                    break;
            }
        }

        public bool Voice_OK(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.okButton_Click(this, null);
            return true;
        }
        public bool Voice_Cancel(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.cancelButton_Click(this, null);
            return true;
        }
        /// <summary>
        /// "Move Up 3" parses the text after the prefix and moves by -3, while plain "Move Up"
        /// moves by 1. The phrase is spoken back only when ProviderMove reports success. Text after
        /// the prefix that is not a number makes int.Parse throw.
        /// </summary>
        public bool Voice_ProviderMoveUpNum(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            int AmmAdd = 1;
            if (RecogTxt.Length > "Move Up ".Length)
                AmmAdd = int.Parse(RecogTxt.Substring("Move Up ".Length));
            if (_ViewForm.selectProviderList1.ProviderMove(-AmmAdd))
                _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }
        /// <summary>
        /// Mirrors the move-up handler with a positive step, so "Move Down 2" calls
        /// ProviderMove(2).
        /// </summary>
        public bool Voice_ProviderMoveDownNum(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            int AmmAdd = 1;
            if (RecogTxt.Length > "Move Down ".Length)
                AmmAdd = int.Parse(RecogTxt.Substring("Move Down ".Length));
            if (_ViewForm.selectProviderList1.ProviderMove(AmmAdd))
                _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }
        public bool Voice_ProviderTop(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.selectProviderList1.ProviderTop();
            return true;
        }
        public bool Voice_ProviderBottom(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.selectProviderList1.ProviderBottom();
            return true;
        }
        public bool Voice_ProviderPageUp(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.selectProviderList1.ProviderPage(-1);
            return true;
        }
        public bool Voice_ProviderPageDown(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            _ViewForm.selectProviderList1.ProviderPage(1);
            return true;
        }
        /// <summary>
        /// Matches the recognized text against the visible names using the same normalization as
        /// GetCurVocab, and takes the first match. The selection changes but the dialog stays open.
        /// False is returned when no visible row matches, for example after the list has scrolled.
        /// </summary>
        public bool Voice_Name(BRIVINO.Interfaces.Voice.Command vri, string Context, string RecogTxt)
        {
            Rallato.POAssist.Provider sel = null;
            foreach (Rallato.POAssist.Provider p in _ViewForm.selectProviderList1.GetVisibleProviders())
            {
                if ((p.Name_LFM).Trim().Replace("  ", " ") == RecogTxt)
                {
                    sel = p;
                    break;
                }
            }
            if (sel != null)
            {
                _ViewForm.selectProviderList1.SelectedProvider = sel;
                return true;
            }
            return false;
        }

        #endregion
    }

    public abstract class SelectReferralEntity
    {
		/// <summary>
		/// Uses the default find option.
		/// </summary>
		public static int Launch( ref Rallato.POAssist.ReferredEntityBase referral, string searchString = "")
		{
			return Launch(ref referral, ReferralFuncs.ReferralFindOption.Default, searchString);
		} // LAUNCH

		public static int Launch( ref Rallato.POAssist.ReferredEntityBase referral, ReferralFuncs.ReferralFindOption option, string searchString = "" )
		{
			// Launch Our referral block using the passed in referral object type to 
			//		determine which type of block to be launched...
			int iSelected = 0;

			// A ReferredToEntity starts a "To" search, and any other referral type starts a "From"
			// search.
			if (referral is Rallato.POAssist.ReferredToEntity)
			{
				iSelected = ReferralFuncs.LaunchRefFind(Rallato.Common.Referral.EProviderReferralType.To, searchString, option);
			} 
			else
			{
				iSelected = ReferralFuncs.LaunchRefFind(Rallato.Common.Referral.EProviderReferralType.From, searchString, option);
			} // ELSE


            // Zero means nothing was chosen, and the referral is left unchanged.
            if (iSelected != 0)
			{
                // -1 is returned to the caller only with the Disable option. With any other
                // option, -1 is passed to Select like an ordinary id.
                if (iSelected == -1 && option == ReferralFuncs.ReferralFindOption.Disable)
                    return -1;
                referral.Select(iSelected);
			} // IF

            return 0;
		} // LAUNCH
	} // CLASS SelectReferralEntity

	// Wrapper class used to assure the proper startup of the A.C.E. Server 
	//	routine...	
	public class SrvrStartup
	{
		#region private members
		/// <summary>
		/// Connects to fixed port 6603 at the address read by GetServerIpAddress.
		/// </summary>
		Rallato.Shared.Nondb.RallatoTCPProxy<Rallato.AdminCore.Interface.IACEServerControl> ServerInfoProxy;
		PleaseWaitForm loadingForm;
		/// <summary>
		/// Written on the worker thread and read by StartUpServer only after the wait dialog has
		/// closed.
		/// </summary>
		bool bServerStarted;
		/// <summary>
		/// Left false if the constructor throws, and StartUpServer then gives up before starting
		/// any work.
		/// </summary>
		bool bInitialized;
		#endregion

		private SrvrStartup()
		{
			// Attempt to create our Server proxy...return status var...
			bInitialized = false;

			try
			{
				// Attempt to create our Server proxy...
				string strAddress = Shared.Nondb.RegFuncs.GetServerIpAddress();
				ServerInfoProxy = new RallatoTCPProxy<Rallato.AdminCore.Interface.IACEServerControl>(strAddress, 6603, "ACEServerControl");

				bServerStarted = false;
				loadingForm = new PleaseWaitForm("Pelnero Dental Systems, Inc.", 
					"Attempting to start server service.  Please wait...");
			
				// Set our iniitilize to true!
				bInitialized = true;
			}
			catch
			{
				// NOP
			}
		} // CTOR

		/// <summary>
		/// Creates a fresh instance for each call. ShowDialog blocks until the completion handler
		/// closes the wait form, so the returned flag reflects the finished attempt. Any failure in
		/// setting up the worker or dialog is swallowed, and the flag is returned as it stands.
		/// </summary>
		public static bool StartUpServer()
		{
			// Create our Validate & Start up instance...
			SrvrStartup srvr = new SrvrStartup();
			// IF not initialize we cannot start...
			if (!srvr.bInitialized)
			{
				return false;
			}

			try
			{
				// Attempt to start up the server...
				BackgroundWorker bw = new BackgroundWorker();
				bw.DoWork += new DoWorkEventHandler(srvr.bw_DoWork);
				bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(srvr.bw_RunWorkerCompleted);
				bw.RunWorkerAsync();
                srvr.loadingForm.ShowDialog();
			}
			catch(System.Exception )
			{
				// NOP
			}
	
			return srvr.bServerStarted;
		}

		/// <summary>
		/// Runs on a worker thread. BackgroundWorker stores an exception thrown here in the
		/// completion arguments rather than letting it escape, so the wait form still closes and
		/// bServerStarted stays false.
		/// </summary>
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			// Make sure our admin interface is valid...
			if (ServerInfoProxy != null)
			{
				// Create our Proxy..
				ServerInfoProxy.CreateProxy();
				// IF proxy is valid...
				if (ServerInfoProxy.ProxyIsValid)
				{
					// attempt to Start the Server...
					if (ServerInfoProxy.Proxy.StartServer())
					{
						bServerStarted = true;
					}
					// Close the connection...aka, Deinitialize...
					ServerInfoProxy.CloseProxy();
				}
			} // IF
		} // bw_DoWork

		/// <summary>
		/// Closing the wait form ends the modal ShowDialog in StartUpServer.
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			loadingForm.Close();
		} // bw_RunWorkerCompleted
	} // CLASS SrvrStartup
} // NAMESPACE Rallato.Shared.Forms
