/*
 * A modal dialog that captures a provider's electronic signature for a clinical note and, once
 * confirmed, stores it and stamps the note. Launch checks the signing right and the provider.
 * Populate then loads any signature already linked to the note, locks the form if one exists, and
 * looks for a signing device. When a new signature is confirmed, ApplySettings copies the pen
 * strokes or bitmap into the shared SignatureRecord, inserts it, links it to the note, appends a
 * signed-by line and saves the note.
 */
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep.Signature;
using Rallato.Shared.Forms.SelectProvider;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Security;
using Rallato.ESignControl;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    public class SignClinicalNotesForm : Form
    {
        #region Constructor

        /// <summary>
        /// The single record this dialog works on: Load fills it in Populate, and ApplySettings
        /// fills and inserts it.
        /// </summary>
        private readonly SignatureRecord _signature = new SignatureRecord();
        /// <summary>
        /// Set in Populate from whether Load found a stored signature. It decides both whether the
        /// form is locked and whether ApplySettings runs.
        /// </summary>
        private bool _signatureExistsAtCreateTime;

        private SignClinicalNotesForm()
        {
            InitializeComponent();
            // Ties the OK button's enabled state to whether the signature control currently holds
            // a signature.
            this.eSignControl1.SignatureChanged +=
                new Rallato.ESignControl.SignatureChangedHandler(this.ESignControl1_SignatureChanged);
        }

        /// <summary>
        /// Returns false, showing nothing, when the user lacks the SignClinicalNotes right. It also
        /// returns false, after a stop message, when defaultProviderId matches no user. Otherwise
        /// it returns true whenever the dialog closes with OK, even for a note that was already
        /// signed, where nothing new is written.
        /// </summary>
        public static bool Launch(
            ClinicalNoteContainer signMe,
            Patient patient,
            string defaultProviderId)
        {
            bool doSigning = false;
            if (Password.CheckRights(EPermission.SignClinicalNotes))
            {
                Provider defaultProvider = RallatoSysCache.Users.FindById(defaultProviderId);
                if (defaultProvider == null)
                {
                    MessageBox.Show(
                        "A clinical note without a valid provider may not be signed.",
                        SetupPromptsForm.PELNERO_DENTAL_SYSTEMS,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    return false;
                }
                SignClinicalNotesForm sDialog = new SignClinicalNotesForm();
                sDialog.Populate(signMe, defaultProviderId);
                if (sDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!sDialog._signatureExistsAtCreateTime)
                    {
                        sDialog.ApplySettings(signMe, patient, defaultProviderId);
                    }
                    doSigning = true;
                }
            }
            return doSigning;
        }
        #endregion

        #region Private Methods
        private void Populate(
            ClinicalNoteContainer signMe,
            string defaultProviderId)
        {
            this._currentUser = RallatoSysCache.Users.FindById(defaultProviderId);
            this.providerEditBox.Text = this._currentUser.Name_FMLT;
            // The date is stamped before Load, so when no stored signature is found, the date
            // shown and later inserted is the current server time.
            _signature.SignedDate = ServerTime.Now;
            // A successful Load means the note is already signed. The stored signer name replaces
            // the provider's name, and the form is locked just below.
            if (this._signature.Load<SignatureRecord>(signMe.SignatureId))
            {
                _signatureExistsAtCreateTime = true;
                this.providerEditBox.Text = this._signature.SignerName;
            }
            else
            {
                _signatureExistsAtCreateTime = false;
            }
            this.Lock(_signatureExistsAtCreateTime);
            this.dateTextBox.Text = this._signature.SignedDate.ToShortDateString();

            GetSigningDevice();
            // Stored data is redisplayed by its type: pen strokes are rebuilt from the saved
            // width, height and raw data, and image data is decoded from its bytes into a Bitmap.
            if (_signature.Data != null)
            {
                if (_signature.DataType == ESignatureDataType.PenStroke)
                {
                    this.eSignControl1.SignatureData = new InkData(new System.Drawing.Size(_signature.Width, _signature.Height), _signature.Data);
                }
                else if (_signature.DataType == ESignatureDataType.Image)
                {
                    Bitmap bmp = new Bitmap(new System.IO.MemoryStream(_signature.Data));
                    this.eSignControl1.SignatureData = bmp;
                }
            }
        }

        /// <summary>
        /// Called from Launch only when no signature existed at creation. It turns the signature
        /// control's contents into record fields, inserts the record and updates the note.
        /// </summary>
        private void ApplySettings(
            ClinicalNoteContainer signMe,
            Patient patient,
            string defaultProviderId)
        {
            // Only InkData and Bitmap values are copied into the record. Any other value, or null,
            // copies no signature data.
            if (this.eSignControl1.SignatureData != null &&
                this.eSignControl1.SignatureData is InkData)
            {
                InkData sigInk = ((InkData)this.eSignControl1.SignatureData);
                _signature.Data = sigInk.Data;
                _signature.Width = sigInk.Size.Width;
                _signature.Height = sigInk.Size.Height;
                _signature.DataType = ESignatureDataType.PenStroke;
            }
            else if (this.eSignControl1.SignatureData != null &&
               this.eSignControl1.SignatureData is Bitmap)
            {
                // The bitmap is saved in BMP format, so Populate can later rebuild it by wrapping
                // the same bytes in a new Bitmap.
                System.IO.MemoryStream sigStream = new System.IO.MemoryStream();
                Bitmap sigBmp = ((Bitmap)this.eSignControl1.SignatureData);
                sigBmp.Save(sigStream, System.Drawing.Imaging.ImageFormat.Bmp);
                _signature.Data = sigStream.ToArray();
                _signature.Width = sigBmp.Width;
                _signature.Height = sigBmp.Height;
                _signature.DataType = ESignatureDataType.Image;
            }
            _signature.SignerName = this.providerEditBox.Text;
            // The record is inserted only for a new signature with non-empty data. If Insert
            // fails, the note is left unchanged.
            if (!_signatureExistsAtCreateTime && _signature.Data != null && _signature.Data.Length > 0)
            {
                if (_signature.Insert())
                {
                    signMe.SignatureId = _signature.SignatureId;
                    // The footer name falls back in order: the typed signer name, then the
                    // provider id, then the date alone. For example, a blank name with provider id
                    // "DR1" gives "Signed on <long date> by DR1" between dashed runs.
                    if (_signature.SignerName.Trim().Length > 0)
                    {
                        signMe.Note += string.Format("\r\n---------------- Signed on {0} by {1} ----------------\r\n",
                            _signature.SignedDate.ToLongDateString(),
                            _signature.SignerName);
                    }
                    else
                    {
                        if (defaultProviderId.Trim().Length > 0)
                        {
                            signMe.Note += string.Format("\r\n---------------- Signed on {0} by {1} ----------------\r\n",
                                _signature.SignedDate.ToLongDateString(),
                                defaultProviderId);
                        }
                        else
                        {
                            signMe.Note += string.Format("\r\n---------------- Signed on {0} ----------------\r\n",
                                _signature.SignedDate.ToLongDateString());
                        }
                    }

                    // The note is capped at 32,000 characters after the footer is added. A
                    // 31,950-character note that gains a 90-character footer is cut to 32,000,
                    // losing the footer's last 40 characters.
                    if (signMe.Note.Length > 32000)
                    {
                        signMe.Note = signMe.Note.Substring(0, 32000);
                    }

                    // A failed update only shows an error message; the signature inserted and
                    // linked above stays in place.
                    if (signMe.DbUpdate(patient).Result != EDBResult.Succeeded)
                    {
                        MessageBox.Show(
                            "Error: Unable to save note",
                            "Pelnero Dental Systems, Inc.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                    }
                }
            }
        }

        /// <summary>
        /// When loadMe is true, the name box, provider picker, signature pad and OK button are
        /// disabled, the picker and OK are hidden, and Cancel is relabelled Close. When it is
        /// false, all of them are enabled and shown.
        /// </summary>
        private void Lock(bool loadMe)
        {
            this.providerEditBox.Enabled = !loadMe;
            this.providerButton.Enabled = !loadMe;
            this.providerButton.Visible = !loadMe;
            this.eSignControl1.Enabled = !loadMe;
            this.okButton.Enabled = !loadMe;
            this.okButton.Visible = !loadMe;
            if (loadMe)
            {
                this.cancelButton.Text = "Close";
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        private Rallato.ESignControl.ESignControl eSignControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox3;
        private Infragistics.Win.Misc.UltraButton okButton;
        private Infragistics.Win.Misc.UltraButton cancelButton;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor providerEditBox;
        private Infragistics.Win.Misc.UltraButton providerButton;
        /// <summary>
        /// Looked up again in Populate from defaultProviderId, to fill the name box with the
        /// provider's formatted name.
        /// </summary>
        private Provider _currentUser;
        private System.Windows.Forms.TextBox dateTextBox;
        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eSignControl1 = new Rallato.ESignControl.ESignControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.providerEditBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.providerButton = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.providerEditBox)).BeginInit();
            this.SuspendLayout();
            // 
            // eSignControl1
            // 
            this.eSignControl1.Location = new System.Drawing.Point(8, 8);
            this.eSignControl1.Name = "eSignControl1";
            this.eSignControl1.SignatureDevice = null;
            this.eSignControl1.Size = new System.Drawing.Size(424, 80);
            this.eSignControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(320, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Date:";
            // 
            // dateTextBox
            // 
            this.dateTextBox.Location = new System.Drawing.Point(352, 96);
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.ReadOnly = true;
            this.dateTextBox.Size = new System.Drawing.Size(80, 20);
            this.dateTextBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(248, 136);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 24);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(344, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 24);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(8, 128);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(232, 32);
            this.textBox3.TabIndex = 8;
            this.textBox3.Text = "WARNING: Adding a signature to Clinical Note will prohibit any editing of the Cli" +
                "nical Note.";
            // 
            // providerEditBox
            // 
            this.providerEditBox.Location = new System.Drawing.Point(48, 96);
            this.providerEditBox.MaxLength = 60;
            this.providerEditBox.Name = "providerEditBox";
            this.providerEditBox.Size = new System.Drawing.Size(256, 21);
            this.providerEditBox.TabIndex = 9;
            // 
            // providerButton
            // 
            this.providerButton.Location = new System.Drawing.Point(272, 98);
            this.providerButton.Name = "providerButton";
            this.providerButton.Size = new System.Drawing.Size(28, 18);
            this.providerButton.TabIndex = 10;
            this.providerButton.Text = ">...";
            this.providerButton.Click += new System.EventHandler(this.ProviderButton_Click);
            // 
            // SignClinicalNotesForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 168);
            this.ControlBox = false;
            this.Controls.Add(this.providerButton);
            this.Controls.Add(this.providerEditBox);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.eSignControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "SignClinicalNotesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sign Clinical Note";
            ((System.ComponentModel.ISupportInitialize)(this.providerEditBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void ProviderButton_Click(object sender, EventArgs e)
        {
            // The picker is limited to providers. A null id keeps the current name, and an id not
            // found in the cache sets the box's text to null through the null-conditional access.
            string tempProviderId = SelectProviderStaffForm.Launch(
                EUserFilter.Providers,
                false,
                null,
                false);
            if (tempProviderId != null)
            {
                this.providerEditBox.Text = RallatoSysCache.Users.FindById(tempProviderId)?.Name_FMLT;
            }
        }

        private void ESignControl1_SignatureChanged(bool HasSignature)
        {
            // OK stays disabled while the pad is empty, so a new signature cannot be confirmed
            // blank.
            this.okButton.Enabled = HasSignature;
        }

        /// <summary>
        /// The device is cleared first and set only if every step succeeds. An empty id, the
        /// DEFAULT id, an empty or missing DLL path, a null instance or an unconnected device each
        /// leave the signature control with no device.
        /// </summary>
        private void GetSigningDevice()
        {
            SignatureDevice device = new SignatureDevice();
            string DeviceID = device.GetCurrentSigningDeviceId();
            this.eSignControl1.SignatureDevice = null;

            if (DeviceID != string.Empty && DeviceID != "DEFAULT")
            {
                string DevicePath = device.GetSigningDeviceDllPath(DeviceID);
                if (DevicePath != string.Empty)
                {
                    if (System.IO.File.Exists(DevicePath))
                    {
                        this.eSignControl1.SignatureDevice = device.CreateDeviceInstance(DevicePath);
                        if (this.eSignControl1.SignatureDevice != null)
                        {
                            if (!this.eSignControl1.SignatureDevice.Connected)
                            {
                                this.eSignControl1.SignatureDevice = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
