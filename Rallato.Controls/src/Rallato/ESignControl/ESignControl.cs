/*
 * Hosts a signature area that takes a signature in one of two ways: pen ink drawn directly on a
 * picture box, or a request to an external signature device that returns either an image or
 * serialized ink together with the size of the surface it was drawn on. Every input path ends by
 * setting HasSignature, which enables the Clear button and raises SignatureChanged only when the
 * flag actually flips. UpdateInkState chooses the path: with no device, direct inking is on and
 * the Sign button is hidden; with a device, the reverse. SignatureData reads and writes the stored
 * form, using _signatureType to choose between ink and image. InkData carries the ink bytes
 * together with the size needed to rescale them.
 */
using System;
using System.Windows.Forms;
using PMTS.PMTSTo3rdParty.Interfaces.Signature;
using System.Drawing.Drawing2D;
using Microsoft.Ink;




namespace Rallato.ESignControl
{
	/// <summary>
	/// Summary description for ESignControl.
	/// </summary>
	public class ESignControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Lower bounds enforced by the Resize handler, computed once in the constructor from the
        /// designer-set button sizes.
        /// </summary>
        private int _minHeight;
        private int _minWidth;
        /// <summary>
        /// When false, OnSignatureChanged stays silent; the SignatureData setter lowers it only
        /// around its own clear, so loading a value does not report the intermediate empty state.
        /// </summary>
        private bool _fireChangedEvent = true;

        private IESignatureDevice _signatureDevice;
        private InkOverlay _inkOverlay;
		/// <summary>
		/// Decides what SignatureData returns; only the device path and the SignatureData setter
		/// assign it, so strokes drawn by hand do not change it.
		/// </summary>
		private ESignReturnObjectType _signatureType;

        private bool _hasSignature = false;
		/// <summary>
		/// Last ink exported or received; SetStrokes reads it and ClearSignature nulls it.
		/// </summary>
		private InkData _inkData;
        private System.Windows.Forms.Panel _buttonsPanel;
		private Infragistics.Win.Misc.UltraButton _signButton;
		private Infragistics.Win.Misc.UltraButton _clearButton;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox _signaturePictureBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ESignControl()
		{
			InitializeComponent();

            // With the designer's 60x23 buttons this gives a minimum height of 23 + 23 + 15 = 61
            // and a minimum width of 60 + 10 + 100 = 170.
            _minHeight = _signButton.Height + _clearButton.Height + 15;
            _minWidth = _signButton.Width + 10 + 100;

            // Slap the InkOverlay onto the picture box 
            _inkOverlay = new InkOverlay(_signaturePictureBox, true);
            
            _inkOverlay.CollectionMode = CollectionMode.InkOnly;
            // Each finished stroke marks the control as signed; deletions unmark it only once no
            // strokes are left.
            _inkOverlay.Stroke += new InkCollectorStrokeEventHandler(InkOverlay_Stroke);
            _inkOverlay.StrokesDeleted += new InkOverlayStrokesDeletedEventHandler(InkOverlay_StrokesDeleted);

            // Disable the clear button initially.
            _clearButton.Enabled = false;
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._buttonsPanel = new System.Windows.Forms.Panel();
            this._clearButton = new Infragistics.Win.Misc.UltraButton();
            this._signButton = new Infragistics.Win.Misc.UltraButton();
            this._signaturePictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this._buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonsPanel
            // 
            this._buttonsPanel.BackColor = System.Drawing.Color.Transparent;
            this._buttonsPanel.Controls.Add(this._clearButton);
            this._buttonsPanel.Controls.Add(this._signButton);
            this._buttonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this._buttonsPanel.Location = new System.Drawing.Point(265, 0);
            this._buttonsPanel.Name = "ButtonsPanel";
            this._buttonsPanel.Size = new System.Drawing.Size(70, 90);
            this._buttonsPanel.TabIndex = 5;
            // 
            // ClearButton
            // 
            this._clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._clearButton.Location = new System.Drawing.Point(5, 62);
            this._clearButton.Name = "ClearButton";
            this._clearButton.Size = new System.Drawing.Size(60, 23);
            this._clearButton.TabIndex = 5;
            this._clearButton.Text = "Clear";
            this._clearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // SignButton
            // 
            this._signButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._signButton.Location = new System.Drawing.Point(5, 5);
            this._signButton.Name = "SignButton";
            this._signButton.Size = new System.Drawing.Size(60, 23);
            this._signButton.TabIndex = 6;
            this._signButton.Text = "Sign";
            this._signButton.Click += new System.EventHandler(this.SignButton_Click);
            // 
            // SignaturePictureBox
            // 
            this._signaturePictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            this._signaturePictureBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._signaturePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._signaturePictureBox.ImageTransparentColor = System.Drawing.Color.White;
            this._signaturePictureBox.Location = new System.Drawing.Point(0, 0);
            this._signaturePictureBox.Name = "SignaturePictureBox";
            this._signaturePictureBox.Size = new System.Drawing.Size(265, 90);
            this._signaturePictureBox.TabIndex = 4;
            // 
            // ESignControl
            // 
            this.Controls.Add(this._signaturePictureBox);
            this.Controls.Add(this._buttonsPanel);
            this.Name = "ESignControl";
            this.Size = new System.Drawing.Size(335, 90);
            this.Resize += new System.EventHandler(this.ESignControl_Resize);
            this.Load += new System.EventHandler(this.ESignControl_Load);
            this._buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void SignButton_Click(object sender, System.EventArgs e)
		{
			if(_signatureDevice != null)
			{				
				// A null result, or a return type other than the two handled here, leaves the
				// current signature untouched.
				IESignReturnObject result = _signatureDevice.GetSignature();
				if(result != null)
				{
					if(result.ReturnType == ESignReturnObjectType.SIGNATURE_IMAGE)
					{
						if(result.Signature is System.Drawing.Image)
						{
							_signaturePictureBox.Image = (System.Drawing.Image)result.Signature;
							HasSignature = true;
							_signatureType = result.ReturnType;
						}
						else
						{
							// A payload of the wrong type clears the flag but leaves any previous
							// picture or ink on screen.
							HasSignature = false;
						}
					}
					else if(result.ReturnType == ESignReturnObjectType.INK_DATA)
					{
						if(result.Signature is byte[])
						{
							// The device reports the size of the surface the ink was drawn on, so
							// SetStrokes can rescale the strokes to this picture box.
							_inkData = new InkData(result.Size, (byte[])result.Signature);

                            // Strokes can have been "animated" from another device, now 
                            // we need to anchor them again using this device's representation 
                            // version. 

                            SetStrokes();
                            HasSignature = true;
							_signatureType = result.ReturnType;
						}
						else
						{
							HasSignature = false;
						}
					}
				}
			}
		}

		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			ClearSignature();
		}

		private void ESignControl_Resize(object sender, System.EventArgs e)
		{
            // Ensure the control is not resized to less than a predetermined value.

            if (this.Height < _minHeight)
            {
                // Setting Height or Width raises Resize again, but the second pass finds both
                // values within bounds and stops.
                this.Height = _minHeight;
            }

            if (this.Width < _minWidth)
            {
                this.Width = _minWidth;
            }
		}

        /// <summary>
        /// Run at Load rather than in the constructor, because DesignMode is not yet reliable while
        /// the control is being constructed.
        /// </summary>
        private void ESignControl_Load(object sender, System.EventArgs e)
        {
            // Handle component's load

            UpdateInkState();
        }

        private void InkOverlay_Stroke(object sender, InkCollectorStrokeEventArgs e)
        {
            HasSignature = true;
        }

        private void InkOverlay_StrokesDeleted(object sender, System.EventArgs e)
        {
            // Deleting only some strokes keeps the signature; only an empty collection counts as
            // unsigned.
            if (_inkOverlay.Ink.Strokes.Count == 0)
            {
                HasSignature = false;
            }
        }

        /// <summary>
        /// Resets the ink, the stored ink data and the picture; HasSignature raises
        /// SignatureChanged here only if a signature was present and _fireChangedEvent is true.
        /// _signatureType is left as it was.
        /// </summary>
        private void ClearSignature()
        {
            // Clear strokes from the InkOverlay
            if (_inkOverlay.Ink.Strokes.Count > 0)
            {
                _inkOverlay.Ink.DeleteStrokes();
            }

            _inkData = null;

            // Clear image from the PictureBox
            _signaturePictureBox.Image = null;

            HasSignature = false;

            // Force the display to update.
            _signaturePictureBox.Invalidate();
        }

        /// <summary>
        /// Outside design mode and without a device, the user writes directly on the picture box;
        /// in design mode or with a device, ink input is disabled and only the Sign button supplies
        /// a signature.
        /// </summary>
        private void UpdateInkState()
        {
            // Handle the ink configuration state based on diplay mode
            if (_signatureDevice == null && !this.DesignMode)
            {
                _signButton.Visible = false;
                _inkOverlay.Enabled = true;                
            }
            else
            {
                _signButton.Visible = true;
                _inkOverlay.Enabled = false;
            }
        }

        private void ScaleStrokesToControlSize(System.Drawing.Size StrokesSize)
        {
            // Example: ink saved from a 265x90 box and shown in a 530x90 box gives ratios of 2 and
            // 1, which doubles horizontal positions and leaves vertical ones unchanged.
            float xRatio = (float)_signaturePictureBox.Width / (float)StrokesSize.Width;
            float yRatio = (float)_signaturePictureBox.Height / (float)StrokesSize.Height;

            // The view transform is reset first so that repeated loads do not compound earlier
            // scaling.
            _inkOverlay.Renderer.SetViewTransform(new Matrix());
            _inkOverlay.Renderer.Scale(xRatio, yRatio);
        }

        /// <summary>
        /// Add the strokes present in the InkData object, assigned to the private member, 
        /// to this control's ink object.
        /// </summary>
        private void SetStrokes()
        {
            // The overlay must be disabled while its Ink is replaced, so its previous enabled
            // state is saved here and restored at the end.
            bool inkOverlayEnabledState = _inkOverlay.Enabled;

            _inkOverlay.Enabled = false;

            if (_inkData == null || _inkData.Data == null)
            {
                // No ink data was passed to this method. Delete any strokes in the current collection. 
                if (_inkOverlay.Ink.Strokes.Count > 0)
                {
                    _inkOverlay.Ink.DeleteStrokes();
                }
            }
            else
            {
                // Load the ink data into a new, temp ink collector, then replace this control's
                // ink collector with it.

                Ink ink = new Ink();

                ink.Load(_inkData.Data);

                // Assigning a new Ink object replaces the previous strokes wholesale rather than
                // merging them.
                _inkOverlay.Ink = ink;

                // Scale the strokes to fit the signature control's size:            
                ScaleStrokesToControlSize(_inkData.Size);
            }

            _inkOverlay.Enabled = inkOverlayEnabledState;
        }

        /// <summary>
        /// Gets or sets whether the signature control has a signature
        /// </summary>
        public bool HasSignature
        {
            get { return _hasSignature; }
            set 
            {
                // Unchanged values are ignored, so repeated sets raise no event and do not touch
                // the Clear button.
                if (value != _hasSignature)
                {
                    _clearButton.Enabled = value;
                    _hasSignature = value;
                    OnSignatureChanged();
                }
            }
        }

		/// <summary>
		/// Gets or sets the device to be used to capture the signature
		/// </summary>
		public IESignatureDevice SignatureDevice
        {
			get{return _signatureDevice;}
			set
            {
                // Clear out the current signature image to avoid saving the wrong
                // signature if the dentist switches devices between doctors.
                ClearSignature();

                // The clear above runs even when the same device is assigned again; only an actual
                // change re-evaluates the ink state.
                if (_signatureDevice != value)
                {
                    _signatureDevice = value;
                    UpdateInkState();
                }
            }
		}

		/// <summary>
		/// Gets or sets the signature data
		/// </summary>
		public object SignatureData
		{
			get
			{
				if(_signatureType == ESignReturnObjectType.INK_DATA)
				{
					// Each read re-serializes the overlay's current strokes with the picture box's
					// current size and replaces _inkData.
					_inkData = new InkData( _inkOverlay);
					return _inkData;
				}
				else if(_signatureType == ESignReturnObjectType.SIGNATURE_IMAGE)
				{
					return _signaturePictureBox.Image;
				}
				// Returned when no device result or SignatureData value has ever set the type.
				return null;
			}
			set
			{
                // Don't fire off the changed event while we're clearing away the old signature
                _fireChangedEvent = false;
                ClearSignature();

                // Thaw the signature changed event.
                _fireChangedEvent = true;

				// Values other than InkData or Bitmap leave the control cleared, so a null value
				// acts as a silent clear.
				if(value is InkData)
				{
					_inkData = (InkData)value;
					SetStrokes();
					_signatureType = ESignReturnObjectType.INK_DATA;
					// Derived from the loaded strokes, so ink data with no strokes leaves the
					// control unsigned.
					HasSignature = _inkOverlay.Ink.Strokes.Count > 0;
				}
				else if(value is System.Drawing.Bitmap)
				{
					_signaturePictureBox.Image = (System.Drawing.Bitmap) value;
					_signatureType = ESignReturnObjectType.SIGNATURE_IMAGE;
					HasSignature = true;
				}
			}
		}

        public event SignatureChangedHandler SignatureChanged;
        internal void OnSignatureChanged()
        {
            // Handlers receive the new flag value.
            if (this.SignatureChanged != null && _fireChangedEvent)
            {
                this.SignatureChanged(_hasSignature);
            }
        }        
	}

    // A simple class to contain a stroke collection (as represented in ink data,
    // native to a Microsoft.Ink.InkOverlay object), and an InkOverlay-object-dependent 
    // size (dimensions) value.
    //
    // Portability requires that we know something about the size of an InkOverlay/InkCollector/InkEdit
    // when it was last used to anchor some ink data. If the size on creation and the size on 
    // later use are not the same, the strokes will be mismatched to locations perceived by the user. 

    public class InkData
    {
        private System.Drawing.Size m_Size;

        /// <summary>
        /// Construct an InkData object encapsulating the provided InkcInkOverlay. 
        /// Used to export signature data for storage.
        /// </summary>
        /// <param name="InkOverlay">The Microsoft.Ink.InkOverlay owner of the 
        /// stroke collection to be exported.</param>
        public InkData(Microsoft.Ink.InkOverlay InkOverlay)
        {
            // Serialized in ink serialized format with default compression.
            Data = InkOverlay.Ink.Save(Microsoft.Ink.PersistenceFormat.InkSerializedFormat,
                                                       Microsoft.Ink.CompressionMode.Default);


            // Recording the surface size at export lets a later SetStrokes scale the strokes to a
            // box of a different size.
            m_Size = InkOverlay.AttachedControl.Size;
        }

        /// <summary>
        /// Construct an InkData object from anchored ink data. Used to receive stroke data from a signature device. 
        /// </summary>
        /// <param name="size"></param>The System.Drawing.Size of the Overlay or InkCollector control 
        /// that created the anchored ink.
        /// <param name="data"></param>The anchored ink data.
        public InkData(System.Drawing.Size size, byte[] data)
        {
            Data = data;
            m_Size = size;
        }

        public System.Drawing.Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public byte[] Data { get; set; }               

    }
}
