/*
 * Lets the user choose which provider is the default signer for clinical notes and stores that
 * choice in ClinicalNotesControl's static settings. Launch builds the form, then InitalizeMe loads
 * the current setting into five radio buttons and fills a drop-down of active users, and only then
 * is the dialog shown modally. The RadioButtonOption property maps between the radio buttons and
 * the EClinicalNoteSignatureProvider value in both directions, so both loading and saving go
 * through it. OK writes the choice back, including the specific provider id when that option is
 * chosen; Cancel closes without writing anything.
 */
#region Using Directives

using System;

#endregion

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    #region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using Rallato.Controls.ClinicalNotes;
using Rallato.POAssist;

    #endregion

    public class DefaultProviderSetupForm : System.Windows.Forms.Form
    {
        #region Private Data Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button theCancelButton;
        private System.Windows.Forms.Button theOKButton;
        private RallatoGroupBox rallatoGroupBox1;
        private System.Windows.Forms.RadioButton SpecificProvRB;
        private System.Windows.Forms.RadioButton PrimaryProviderRB;
        private System.Windows.Forms.RadioButton LoggedInUserRB;
        private System.Windows.Forms.RadioButton ChartProviderRB;
        private System.Windows.Forms.RadioButton ClinicalNoteProvRB;
        /// <summary>
        /// Lists active users by ProviderId. It is enabled only while the Specific Provider button
        /// is checked, and its text is what OK saves as the specific provider id.
        /// </summary>
        private System.Windows.Forms.ComboBox SpecificProvCB;

        #endregion // Private Data Members

        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultProviderSetupForm"/>;
        /// </summary>
        public DefaultProviderSetupForm()
        {
            InitializeComponent();
        }

        #endregion // Constructors 

        #region Private Methods

        /// <summary>
        /// Initalizes UI for setup form
        /// </summary>
        private void InitalizeMe()
        {
            //Get Setting
            this.RadioButtonOption = ClinicalNotesControl.DefaultSigningProvider;

            // When passwords are not enabled, the logged-in option is disabled and a stored
            // LoggedIn setting is shown as PatientPrimary. The stored setting itself changes only
            // if the user then presses OK.
            if (Rallato.Shared.Legacy.Password.Enabled() == false)
            {
                LoggedInUserRB.Enabled = false;

                if (this.RadioButtonOption == EClinicalNoteSignatureProvider.LoggedIn)
                    this.RadioButtonOption = EClinicalNoteSignatureProvider.PatientPrimary;
            }

            // Showing ProviderId makes the combo's Text equal the selected user's id, which is the
            // value theOKButton_Click saves.
            this.SpecificProvCB.DisplayMember = "ProviderId";
            this.SpecificProvCB.DataSource = RallatoSysCache.Users.LoadByFilter(Rallato.Common.Progress.EUserFilter.Active);

            string selectedProvider = ClinicalNotesControl.DefaultSpecficSigningProviderId;
            // With no saved id the first listed user is selected. Otherwise the list is searched
            // for an exact ProviderId match, and if none matches, the combo keeps whatever
            // selection it already had.
            if (String.IsNullOrEmpty(selectedProvider))
                SpecificProvCB.SelectedIndex = 0;
            else
            {
                foreach (Provider prov in SpecificProvCB.Items)
                {
                    if (prov.ProviderId == selectedProvider)
                    {
                        SpecificProvCB.SelectedItem = prov;
                        break;
                    }
                }
            }
        }

        #endregion // Private Methods
        
        #region public static Methods

        /// <summary>
        /// Opens the dialog
        /// </summary>
        public static void Launch()
        {
            DefaultProviderSetupForm frm = new DefaultProviderSetupForm();
            // InitalizeMe must run before ShowDialog. The constructor only builds the controls, so
            // without this call no radio button would reflect the saved setting and the provider
            // list would be empty.
            frm.InitalizeMe();
            frm.ShowDialog();
        }

        #endregion // public static Methods
    
        #region Properties (Private)

        /// <summary>
        /// Gets or sets the option of what radio button is set
        /// </summary>
        /// <value>The radio button option.</value>
        private EClinicalNoteSignatureProvider RadioButtonOption
        {
            // Buttons are tested in a fixed order and the first checked one wins. Undefined comes
            // back only when none is checked, as on a freshly built form where the designer checks
            // none.
            get
            {
                //I know this is kinda dumb - but I like the parity
                if (this.SpecificProvRB.Checked == true)
                    return EClinicalNoteSignatureProvider.Specific;

                else if (this.PrimaryProviderRB.Checked == true)
                    return EClinicalNoteSignatureProvider.PatientPrimary;

                else if (this.LoggedInUserRB.Checked == true)
                    return EClinicalNoteSignatureProvider.LoggedIn;

                else if (this.ChartProviderRB.Checked == true)
                    return EClinicalNoteSignatureProvider.Chart;

                else if (this.ClinicalNoteProvRB.Checked == true)
                    return EClinicalNoteSignatureProvider.Note;
                else
                    return EClinicalNoteSignatureProvider.Undefined;
            }
            set
            {
                // The setter does nothing when the value already matches. For example, assigning
                // Undefined to a fresh form finds Undefined already, so all buttons stay
                // unchecked.
                if (value != this.RadioButtonOption)
                {
                    switch (value)
                    {
                        case EClinicalNoteSignatureProvider.Chart:
                        // Chart shares its branch with default, so any value not listed below
                        // selects Chart Provider. This includes Undefined when another button is
                        // currently checked.
                        default:
                            // All five buttons share the group box as parent, so checking one
                            // unchecks the others.
                            ChartProviderRB.Checked = true;
                            break;

                        case EClinicalNoteSignatureProvider.LoggedIn:
                            LoggedInUserRB.Checked = true;
                            break;

                        case EClinicalNoteSignatureProvider.Note:
                            ClinicalNoteProvRB.Checked = true;
                            break;

                        case EClinicalNoteSignatureProvider.PatientPrimary:
                            PrimaryProviderRB.Checked = true;
                            break;

                        case EClinicalNoteSignatureProvider.Specific:
                            SpecificProvRB.Checked = true;
                            break;
                    }
                }
            }
        }
        #endregion // Properties (Private)

        #region Event Handlers

        /// <summary>
        /// Handles the CheckedChanged event of the SpecificProvRB control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SpecificProvRB_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached to all five buttons, so any change of selection
            // re-evaluates whether the provider list can be used.
            SpecificProvCB.Enabled = SpecificProvRB.Checked;
        }

        /// <summary>
        /// Handles the Click event of the theOKButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void theOKButton_Click(object sender, EventArgs e)
        {
            // The specific id is overwritten only when Specific is chosen; for any other choice, a
            // previously stored id stays as it was.
            ClinicalNotesControl.DefaultSigningProvider = this.RadioButtonOption;
            if (this.RadioButtonOption == EClinicalNoteSignatureProvider.Specific)
                ClinicalNotesControl.DefaultSpecficSigningProviderId = this.SpecificProvCB.Text;
            
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the theCancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void theCancelButton_Click(object sender, EventArgs e)
        {
            // Nothing is written to the settings, so the stored provider choice stays as it was
            // before the dialog opened.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        #endregion // Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.theCancelButton = new System.Windows.Forms.Button();
            this.theOKButton = new System.Windows.Forms.Button();
            this.rallatoGroupBox1 = new RallatoGroupBox();
            this.SpecificProvCB = new System.Windows.Forms.ComboBox();
            this.SpecificProvRB = new System.Windows.Forms.RadioButton();
            this.PrimaryProviderRB = new System.Windows.Forms.RadioButton();
            this.LoggedInUserRB = new System.Windows.Forms.RadioButton();
            this.ChartProviderRB = new System.Windows.Forms.RadioButton();
            this.ClinicalNoteProvRB = new System.Windows.Forms.RadioButton();
            this.rallatoGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // theCancelButton
            // 
            this.theCancelButton.Location = new System.Drawing.Point(192, 167);
            this.theCancelButton.Name = "theCancelButton";
            this.theCancelButton.Size = new System.Drawing.Size(75, 23);
            this.theCancelButton.TabIndex = 0;
            this.theCancelButton.Text = "Cancel";
            this.theCancelButton.UseVisualStyleBackColor = true;
            this.theCancelButton.Click += new System.EventHandler(this.theCancelButton_Click);
            // 
            // theOKButton
            // 
            this.theOKButton.Location = new System.Drawing.Point(109, 167);
            this.theOKButton.Name = "theOKButton";
            this.theOKButton.Size = new System.Drawing.Size(75, 22);
            this.theOKButton.TabIndex = 1;
            this.theOKButton.Text = "OK";
            this.theOKButton.UseVisualStyleBackColor = true;
            this.theOKButton.Click += new System.EventHandler(this.theOKButton_Click);
            // 
            // rallatoGroupBox1
            // 
            this.rallatoGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.rallatoGroupBox1.Controls.Add(this.SpecificProvCB);
            this.rallatoGroupBox1.Controls.Add(this.SpecificProvRB);
            this.rallatoGroupBox1.Controls.Add(this.PrimaryProviderRB);
            this.rallatoGroupBox1.Controls.Add(this.LoggedInUserRB);
            this.rallatoGroupBox1.Controls.Add(this.ChartProviderRB);
            this.rallatoGroupBox1.Controls.Add(this.ClinicalNoteProvRB);
            this.rallatoGroupBox1.GradientColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(209)))), ((int)(((byte)(209)))));
            this.rallatoGroupBox1.GradientColor2 = System.Drawing.Color.White;
            this.rallatoGroupBox1.GroupBoxStyle = ERallatoBackgroundStyle.Default;
            this.rallatoGroupBox1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.rallatoGroupBox1.Location = new System.Drawing.Point(12, 10);
            this.rallatoGroupBox1.Name = "rallatoGroupBox1";
            this.rallatoGroupBox1.Size = new System.Drawing.Size(255, 151);
            this.rallatoGroupBox1.TabIndex = 2;
            this.rallatoGroupBox1.TabStop = false;
            this.rallatoGroupBox1.Text = "Default Provider for Clinical Note Signatures:";
            this.rallatoGroupBox1.TextOrientation = ETextOrientation.Horizontal;
            this.rallatoGroupBox1.TitleBarColor = System.Drawing.SystemColors.ControlDark;
            this.rallatoGroupBox1.UseBackgroundGradientInTitle = false;
            // 
            // SpecificProvCB
            // 
            this.SpecificProvCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpecificProvCB.Location = new System.Drawing.Point(127, 115);
            this.SpecificProvCB.Name = "SpecificProvCB";
            this.SpecificProvCB.Size = new System.Drawing.Size(64, 21);
            this.SpecificProvCB.Sorted = true;
            this.SpecificProvCB.TabIndex = 7;
            // 
            // SpecificProvRB
            // 
            this.SpecificProvRB.AutoSize = true;
            this.SpecificProvRB.Location = new System.Drawing.Point(16, 115);
            this.SpecificProvRB.Name = "SpecificProvRB";
            this.SpecificProvRB.Size = new System.Drawing.Size(105, 17);
            this.SpecificProvRB.TabIndex = 4;
            this.SpecificProvRB.Text = "Specific Provider";
            this.SpecificProvRB.UseVisualStyleBackColor = true;
            this.SpecificProvRB.CheckedChanged += new System.EventHandler(this.SpecificProvRB_CheckedChanged);
            // 
            // PrimaryProviderRB
            // 
            this.PrimaryProviderRB.AutoSize = true;
            this.PrimaryProviderRB.Location = new System.Drawing.Point(16, 92);
            this.PrimaryProviderRB.Name = "PrimaryProviderRB";
            this.PrimaryProviderRB.Size = new System.Drawing.Size(96, 17);
            this.PrimaryProviderRB.TabIndex = 3;
            this.PrimaryProviderRB.Text = "Patient's Prov1";
            this.PrimaryProviderRB.UseVisualStyleBackColor = true;
            this.PrimaryProviderRB.CheckedChanged += new System.EventHandler(this.SpecificProvRB_CheckedChanged);
            // 
            // LoggedInUserRB
            // 
            this.LoggedInUserRB.AutoSize = true;
            this.LoggedInUserRB.Location = new System.Drawing.Point(16, 69);
            this.LoggedInUserRB.Name = "LoggedInUserRB";
            this.LoggedInUserRB.Size = new System.Drawing.Size(141, 17);
            this.LoggedInUserRB.TabIndex = 2;
            this.LoggedInUserRB.Text = "Currently Logged in User";
            this.LoggedInUserRB.UseVisualStyleBackColor = true;
            this.LoggedInUserRB.CheckedChanged += new System.EventHandler(this.SpecificProvRB_CheckedChanged);
            // 
            // ChartProviderRB
            // 
            this.ChartProviderRB.AutoSize = true;
            this.ChartProviderRB.Location = new System.Drawing.Point(16, 46);
            this.ChartProviderRB.Name = "ChartProviderRB";
            this.ChartProviderRB.Size = new System.Drawing.Size(92, 17);
            this.ChartProviderRB.TabIndex = 1;
            this.ChartProviderRB.Text = "Chart Provider";
            this.ChartProviderRB.UseVisualStyleBackColor = true;
            this.ChartProviderRB.CheckedChanged += new System.EventHandler(this.SpecificProvRB_CheckedChanged);
            // 
            // ClinicalNoteProvRB
            // 
            this.ClinicalNoteProvRB.AutoSize = true;
            this.ClinicalNoteProvRB.Location = new System.Drawing.Point(16, 23);
            this.ClinicalNoteProvRB.Name = "ClinicalNoteProvRB";
            this.ClinicalNoteProvRB.Size = new System.Drawing.Size(126, 17);
            this.ClinicalNoteProvRB.TabIndex = 0;
            this.ClinicalNoteProvRB.Text = "Clinical Note Provider";
            this.ClinicalNoteProvRB.UseVisualStyleBackColor = true;
            this.ClinicalNoteProvRB.CheckedChanged += new System.EventHandler(this.SpecificProvRB_CheckedChanged);
            // 
            // DefaultProviderSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 197);
            this.Controls.Add(this.rallatoGroupBox1);
            this.Controls.Add(this.theOKButton);
            this.Controls.Add(this.theCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultProviderSetupForm";
            this.ShowInTaskbar = false;
            this.Text = "Clinical Note Defaults";
            this.rallatoGroupBox1.ResumeLayout(false);
            this.rallatoGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
