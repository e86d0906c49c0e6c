using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls
{
	public class RallatoMessageBox : System.Windows.Forms.Form, IReceiveFromVoice
	{
		private Label label_text;

		// Buttons
		private Button button_ok;
		private Button button_cancel;
		private Button button_yes;
		private Button button_no;
		private Button button_abort;
		private Button button_retry;
		private Button button_ignore;
		private Button default_button;

		private PictureBox icon_display;
		private System.ComponentModel.IContainer components;
		private DialogResult defaultResponse;
		private DialogResult response;

		private long TimeoutPeriod;
		private long timeout;
		private string default_button_text;

		private CommandList _CmdLst = new CommandList();

		/// <summary>
		/// Static, so one provider injected through InjectVoiceProvider serves every message box;
		/// while it is null the box has no voice behaviour.
		/// </summary>
		private static IVoiceProvider _vp;
		private System.Windows.Forms.ImageList imageList1;

		protected System.Windows.Forms.Panel _buttonPanel;

		private const int BUTTON_WIDTH = 75;
		private const int BUTTON_HEIGHT = 23;
		private const int BUTTON_SPACE_BETWEEN = 6;
		protected const int BUTTON_BOTTOM_MARGIN = 70;
		private const int SIDE_MARGIN = 20;
		// Width of the icon if an icon is being
		private const int ICON_SIZE = 32;
		// Maximum width of the dialog
		private const int MAX_DLG_WIDTH = 750;

		/// <summary>
		/// Builds the whole dialog: label, size, voice image, buttons, icon and optional countdown.
		/// The parent argument is not used here; ShowRallatoDlg takes it again.
		/// </summary>
		internal RallatoMessageBox(IWin32Window parent, string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, long Timeout)
		{
			InitializeComponent();
			// The message is spoken before the form is built, so speech starts as soon as the box
			// is created.
			if (_vp != null && _vp.VoiceIsInitialized())
			{
				_vp.Voice.Speak(Text);
			}

			// Draw the Label
			label_text = new Label();

			// Set a max width for the message box, the height we'll calculate
			label_text.MaximumSize = new Size(MAX_DLG_WIDTH, MAX_DLG_WIDTH);
			label_text.AutoSize = true;

			// Set the location
			label_text.Location = new System.Drawing.Point(SIDE_MARGIN + (Icon == MessageBoxIcon.None ? 0 : ICON_SIZE + 10), SIDE_MARGIN);

			// Get the pased text in
			label_text.Text = Text;

			// Add the label to the form
			try
			{
				Controls.Add(label_text);
			}
			catch
			{
				// A failure while building the box is recorded as Abort, which is what ShowRallatoDlg
				// returns if no button later sets another response.
				response = DialogResult.Abort;
			}

			// Set the border for the message box
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
            
			// Count the buttons
			int count = 2;
			if(Buttons == MessageBoxButtons.OK) count = 1;
			if((Buttons == MessageBoxButtons.AbortRetryIgnore) || 
				(Buttons == MessageBoxButtons.YesNoCancel)) count = 3;
			// Size of the text at the top.;

			// Create a tmp label so we can check our width equations
			Label tmpLabel = new Label();
			tmpLabel.Text = Title;
			// Starts the width from the title: its preferred width plus three side margins and the
			// icon width, capped at MAX_DLG_WIDTH. A 200 pixel title gives 200 + 60 + 32 = 292.
			int minTmp = ((MAX_DLG_WIDTH < (tmpLabel.PreferredWidth + SIDE_MARGIN + SIDE_MARGIN + SIDE_MARGIN+ ICON_SIZE)) ?
				MAX_DLG_WIDTH : (tmpLabel.PreferredWidth + SIDE_MARGIN + SIDE_MARGIN + SIDE_MARGIN + ICON_SIZE));
			tmpLabel = null; // clean up

			// See if the text size is wider
			minTmp = (minTmp >= (label_text.Size.Width + SIDE_MARGIN + SIDE_MARGIN)) ? minTmp : (label_text.Size.Width + SIDE_MARGIN + SIDE_MARGIN);

			// Size of the area for the buttons
			minTmp = (minTmp < ((count * (BUTTON_WIDTH + BUTTON_SPACE_BETWEEN)) + SIDE_MARGIN)) ? ((count * (BUTTON_WIDTH + BUTTON_SPACE_BETWEEN)) + SIDE_MARGIN) : minTmp;
            
			// Don't account for the icon if we don't have one, and are not on a SmartRep.
			minTmp = ((Icon != MessageBoxIcon.None) || (_vp != null)) ? minTmp + SIDE_MARGIN + ICON_SIZE : minTmp;

			// Size of the actual window
			this.Size = new System.Drawing.Size(minTmp, (label_text.Size.Height + 100 + (Icon == MessageBoxIcon.None ? 0: 14 + 2) ) );

			// Set the start position to show in the center of the screen
			StartPosition = FormStartPosition.CenterScreen;

			// Set the title to the passed in title
			this.Text = Title;

			// Deled Min and Max Windows buttons
			MaximizeBox = false;
			MinimizeBox = false;

			// Default response should the system abort
			defaultResponse = DialogResult.Cancel;
            
			// Tell the form we'll have a look at that
			Closing += new System.ComponentModel.CancelEventHandler(RallatoMessageBox_Closing);

			// SmartRep system
			if (_vp != null)
			{
				// The voice provider is told when this box gains or loses focus, so spoken
				// commands are listened for only while it is active.
				Activated += new EventHandler(RallatoMessageBox_Activated);
				Deactivate += new EventHandler(RallatoMessageBox_Deactivate);

				// Draw the Picture Box
				icon_display = new PictureBox();

				// Set the location
				icon_display.Location = new System.Drawing.Point(3, this.ClientSize.Height - this.imageList1.Images[0].Size.Height - 3);
                
				// Set the size
				icon_display.Size = this.imageList1.Images[0].Size;

				Dock = DockStyle.Top;

				// Add the Image icon
				icon_display.Image = this.imageList1.Images[0];

				// Add the display icon to the control
				Controls.Add(icon_display);
			}//__if (_vp != null)

			try
			{
				// Draw the Buttons
				switch (Buttons)
				{
					// In every case the rightmost button sits one side margin in from the form's
					// right edge, and each button to its left is moved by 81 (75 + 6). Vertically
					// it is centred in the panel: (40 - 23) / 2 = 8.
					case MessageBoxButtons.OK :
						// Calculate the location
						Point loc = new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);
						InitOKButton(loc);
						// Set this button as the cancelable button
						this.default_button = this.button_ok;
						// Esc presses OK here, since it is the only button.
						this.CancelButton = this.button_ok;
		// An OK-only box answers OK on any close, not Cancel.
		defaultResponse = DialogResult.OK;
						break;
					case MessageBoxButtons.OKCancel :
						// Calculate the location
						loc =  new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);

						InitOKButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitCancelButton(loc);

						// Set this button as the cancelable button
						this.CancelButton = this.button_cancel;

						// Set the default button
						if(DefaultButton == MessageBoxDefaultButton.Button2)
						{
							this.default_button = this.button_cancel;
						}
						else
						{
							this.default_button = this.button_ok;
						}
						break;

					// YesNo sets no CancelButton, so Esc does nothing and the box can only close
					// through Yes or No.
					case MessageBoxButtons.YesNo :
						// Calculate the location
						loc =  new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);

						InitYesButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitNoButton(loc);

						// Deleted Menu and stuff
						this.ControlBox = false;

						// Set the default button
						if(DefaultButton == MessageBoxDefaultButton.Button2)
						{
							this.default_button = this.button_no;
						}
						else
						{
							this.default_button = this.button_yes;
						}
						break;

					case MessageBoxButtons.RetryCancel :
						// Calculate the location
						loc =  new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);

						InitRetryButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitCancelButton(loc);

						// Set this button as the cancelable button
						this.CancelButton = this.button_cancel;

						// Set the default button
						if(DefaultButton == MessageBoxDefaultButton.Button2)
						{
							this.default_button = this.button_cancel;
						}
						else
						{
							this.default_button = this.button_retry;
						}
						break;

					case MessageBoxButtons.AbortRetryIgnore :
						// Calculate the location
						loc =  new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);

						InitAbortButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitRetryButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitIgnoreButton(loc);

						// Deled Menu and stuff
						this.ControlBox = false;

						// Set the default button
						if(DefaultButton == MessageBoxDefaultButton.Button3)
						{
							this.default_button = this.button_ignore;
						}
						else if(DefaultButton == MessageBoxDefaultButton.Button2)
						{
							this.default_button = this.button_retry;
						}
						else
						{
							this.default_button = this.button_abort;
						}
						break;

					case MessageBoxButtons.YesNoCancel :
						// Calculate the location
						loc =  new Point(this.Width - BUTTON_WIDTH - SIDE_MARGIN, (this._buttonPanel.Height - BUTTON_HEIGHT)/2);

						InitYesButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitNoButton(new Point(loc.X - BUTTON_WIDTH - BUTTON_SPACE_BETWEEN, loc.Y) );
						InitCancelButton(loc);

						// Set this button as the cancelable button
						this.CancelButton = this.button_cancel;

						// Set the default button
						if(DefaultButton == MessageBoxDefaultButton.Button3)
						{
							this.default_button = this.button_cancel;
						}
						else if(DefaultButton == MessageBoxDefaultButton.Button2)
						{
							this.default_button = this.button_no;
						}
						else
						{
							this.default_button = this.button_yes;
						}
						break;
				}//__switch(int)Buttons

			}//__try
			catch
			{
				response = DialogResult.Abort;
			}

			// Only display icons if the user has one configured
			if(Icon != MessageBoxIcon.None)
			{
				// Draw the Picture Box
				icon_display = new PictureBox();

				// Set the location
				icon_display.Location = new System.Drawing.Point(SIDE_MARGIN, label_text.Size.Height/2+2);

				// Set the size
				icon_display.Size = new System.Drawing.Size(ICON_SIZE, ICON_SIZE);

				Dock = DockStyle.Top;

				try
				{
					// Display the correct kind of icon
					switch (Icon)
					{
						case MessageBoxIcon.Hand :
							// Draw the icon
							icon_display.Image = SystemIcons.Hand.ToBitmap();
							break;

						case MessageBoxIcon.Question :
							// Draw the icon
							icon_display.Image = SystemIcons.Question.ToBitmap();
							break;

						case MessageBoxIcon.Exclamation :
							// Draw the icon
							icon_display.Image = SystemIcons.Exclamation.ToBitmap();
							break;

						case MessageBoxIcon.Asterisk :
							icon_display.Image = SystemIcons.Information.ToBitmap();
							break;

						case MessageBoxIcon.None : break;
					}//__switch(Icon)
				}//__try
				catch
				{
					response = DialogResult.Abort;
				}

				// Stretches the system icon bitmap to ICON_SIZE by ICON_SIZE.
				icon_display.SizeMode = PictureBoxSizeMode.StretchImage;

				// Add the display icon to the control
				try
				{
					Controls.Add(icon_display);
				}//__try
				catch
				{
					response = DialogResult.Abort;
				}
			}//__if none

			// Every case of the switch sets default_button, so the chosen default gets first
			// focus; Buttons must be one of the six handled values.
			default_button.TabIndex = 0;

			// The timer only starts when Timeout is not 0, so Show overloads without a timeout
			// never count down.
			System.Timers.Timer t = new System.Timers.Timer();
			// Timed
			if (Timeout != 0)
			{
				try
				{
					// Catch the one second events for appending to the default button
					t.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent);

					// One second intervals
					t.Interval = 1000;

					// Raise the ticks on the dialog's own thread
					t.SynchronizingObject = this;

					// TimeoutPeriod is the number of whole seconds; timeout counts the ticks seen
					// so far.
					TimeoutPeriod = Timeout;
					timeout = 0;
					
					// String to put back on the default buttons 
					// (Must avoid Button.Text + "-count" on very count, results in double '-' on timed boxes)
					default_button_text = default_button.Text;

					t.Start();
					// The countdown ends with the box, however it is closed
					FormClosed += delegate { t.Stop(); t.Dispose(); };
					// Initial intervals
					default_button.Text =  default_button_text + " - " + Convert.ToString(TimeoutPeriod - timeout, 10);
				}//__try
				catch
				{
					response = DialogResult.Abort;
				}
            }//__if Timeout
        }//__ RallatoMessageBox()

        /// <summary>
        /// Must be called before a box is created for the voice behaviour to apply to it.
        /// </summary>
        public static void InjectVoiceProvider(IVoiceProvider vp)
        {
            _vp = vp;
        }

		/// <summary>
		/// Shows the box modally and returns the chosen result.
		/// </summary>
		protected DialogResult ShowRallatoDlg(IWin32Window parent)
		{
		try
		{
			if (_vp != null)
			{
				// Registers the buttons' command list with the voice provider before the modal
				// loop starts.
				_vp.Voice.SendCommand("Message Box", this, "MessageBox", (long)VoiceRequest.NotifyForeground, _CmdLst);
			}
			// With a parent the box is shown as owned by that window; otherwise it has no owner.
			if (parent == null)
				ShowDialog();
			else
				ShowDialog(parent);
		}//__try
		catch
		{
			response = DialogResult.Abort;
		}

            // response is set by a button click or by the Closing handler, or is Abort if building
            // or showing the box failed.
            return response;
        }//__ ShowRallatoDlg()

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, Icon, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		/// <summary>
		/// Re-registers the command list each time the box comes to the foreground.
		/// </summary>
		private void RallatoMessageBox_Activated(object sender, EventArgs e)
		{
			if (_vp != null)
			{
				_vp.Voice.SendCommand("Message Box", this, "MessageBox", (long)VoiceRequest.NotifyForeground, _CmdLst);
			}
		}

		/// <summary>
		/// Asks the voice provider to stop acting on this box's commands while another window has
		/// focus.
		/// </summary>
		private void RallatoMessageBox_Deactivate(object sender, EventArgs e)
		{
			if (_vp != null)
			{
				_vp.Voice.SendCommand("Message Box", this, "MessageBox", (long)VoiceRequest.Desensitize, _CmdLst);
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RallatoMessageBox));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this._buttonPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// _buttonPanel
			// 
			this._buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._buttonPanel.BackColor = System.Drawing.SystemColors.Control;
			this._buttonPanel.Location = new System.Drawing.Point(-4, 230);
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.Size = new System.Drawing.Size(300, 40);
			this._buttonPanel.TabIndex = 0;
			// 
			// RallatoMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this._buttonPanel);
			this.Name = "RallatoMessageBox";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}//__InitializeComponent()

		/****************************************************************************
		* This is the rest of the function prototypes that the MessageBox has. They
		* either call into the ShowRallatoDlg, or directly into the constructor. Because
		* I do not need them all I have typed only the ones I use.
		*****************************************************************************/
		public static DialogResult Show(string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, Icon, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, MessageBoxButtons Buttons)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(string Text, string Title, MessageBoxButtons Buttons)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, String Title)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, Icon, DefaultButton, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, String Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, Icon, DefaultButton, 0);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, Icon, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, String Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, Icon, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, MessageBoxButtons Buttons, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, String Title, MessageBoxButtons Buttons, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, string Title, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, String Title, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(IWin32Window Owner, string Text, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		public static DialogResult Show(String Text, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

		public static DialogResult Show(String Text, String Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(null, Text, Title, Buttons, Icon, DefaultButton, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(null);
		}//__Show

        /*******************************Private Functions***********************************/
		/*
		 * InitOKButton -- Create the OK Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitOKButton(Point loc)
		{
			// Initialize the button
			button_ok = new Button();

			// Set some of its properties
			button_ok.Text       = "OK";
			button_ok.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_ok.Location   = loc;

			// Tell it what to do on click
			button_ok.Click     += new System.EventHandler(this.Button_ok_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_ok);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_OK, "OK"),
									"Voice_OK"));
		}//OK

		/*
		 * InitCancelButton -- Create the Cancel Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitCancelButton(Point loc)
		{
			// Initialize
			button_cancel = new Button();

			// Set some of its properties
			button_cancel.Text      ="Cancel";
			button_cancel.Size      = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_cancel.Location  = loc;

			// Tell it what to do on click
			button_cancel.Click    += new System.EventHandler(this.Button_cancel_Click);
         
			// Add it to the form
			_buttonPanel.Controls.Add(button_cancel);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_Cancel, "Cancel"),
									"Voice_Cancel"));
		}//Cancel

		/*
		 * InitRetryButton -- Create the Retry Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitRetryButton(Point loc)
		{
			// Initialize
			button_retry = new Button();

			// Set some of its properties
			button_retry.Text       = "&Retry";
			button_retry.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_retry.Location   = loc;

			// Tell it what to do on click
			button_retry.Click     += new System.EventHandler(this.Button_retry_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_retry);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_Retry, "Retry"),
									"Voice_Retry"));
		}//Retry

		/*
		 * InitAbortButton -- Create the Abort Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitAbortButton(Point loc)
		{
			// Initialize
			button_abort = new Button();

			// Set some of its properties
			button_abort.Text       = "&Abort";
			button_abort.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_abort.Location   = loc;

			// Tell it what to do on click
			button_abort.Click     += new System.EventHandler(this.Button_abort_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_abort);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_Abort, "Abort"),
									"Voice_Abort"));
		}//Abort

		/*
		 * InitYesButton -- Create the Yes Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitYesButton(Point loc)
		{
			// Initialize
			button_yes = new Button();

			// Set some of its properties
			button_yes.Text       = "&Yes";
			button_yes.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_yes.Location   = loc;

			// Tell it what to do on click
			button_yes.Click     += new System.EventHandler(this.Button_yes_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_yes);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_Yes, "Yes"),
									"Voice_Yes"));
		}//Yes

		/*
		 * InitNoButton -- Create the No Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitNoButton(Point loc)
		{
			// Initialize
			button_no = new Button();

			// Set some of its properties
			button_no.Text       = "&No";
			button_no.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_no.Location   = loc;

			// Tell it what to do on click
			button_no.Click     += new System.EventHandler(this.Button_no_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_no);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_No, "No"),
									"Voice_No"));
		}//No

		/*
		 * InitIgnoreButton -- Create the Ignore Button
		 * PARAM:  Point loc -- location of the button
		 * RETURN: none
		 */
		private void InitIgnoreButton(Point loc)
		{
			// Initialize
			button_ignore = new Button();

			// Set some of its properties
			button_ignore.Text       = "&Ignore";
			button_ignore.Size       = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			button_ignore.Location   = loc;

			// Tell it what to do on click
			button_ignore.Click     += new System.EventHandler(this.Button_ignore_Click);

			// Add it to the form
			_buttonPanel.Controls.Add(button_ignore);

			// Add it to the smartrep
			_CmdLst.Add(new Command(new VocabItem((long)VoiceConstants.SpokenTerms.Dialog_Ignore, "Ignore"),
									"Voice_Ignore"));
		}//Ignore

		/* Event functions for all the buttons, set a response, and close the message box */
		private void Button_ok_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.OK;
			Close();
		}//__Button_ok_Click

		private void Button_cancel_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.Cancel;
			Close();
		}//__Button_cancel_Click

		private void Button_yes_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.Yes;
			Close();
		}//__Button_yes_Click

		private void Button_no_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.No;
			Close();
		}//__Button_no_Click

		private void Button_abort_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.Abort;
			Close();
		}//__Button_abort_Click

		private void Button_retry_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.Retry;
			Close();
		}//__Button_retry_Click

		private void Button_ignore_Click(object sender, System.EventArgs e)
		{
			response = DialogResult.Ignore;
			Close();
		}//__Button_ignore_Click

		/*
		 * RallatoMessageBox_Closing -- called upon on closing of the message
		 *							box, Check to see if the message box was
		 *							trying to try to be funny and shut itself
		 *							down, then set a return value, and dispose
		 *							of the window.
		 */
		private void RallatoMessageBox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// We don't have the control box let them close it
			if((response == DialogResult.None) && (ControlBox == false))
			{
				e.Cancel = true;
				return;
			}

			// Won't let them close w/o a result if allowed
			if(response == DialogResult.None)
			{
				response = defaultResponse;
			}
		}//__RallatoMessageBox_Closing

		/// <summary>
		/// Runs once a second on the dialog's thread because the timer's SynchronizingObject is the
		/// form. The button shows the seconds left; for Timeout 5 it reads "OK - 5" at start, then
		/// 4, 3, 2, 1, 0, and the default button is clicked on the fifth tick.
		/// </summary>
		private void OnTimedEvent(Object source, ElapsedEventArgs e)
		{
			timeout++;
			default_button.Text = default_button_text + " - " + Convert.ToString(TimeoutPeriod - timeout, 10);
			// The click goes through the default button's own handler, so a timed-out box returns
			// the same result as a user pressing that button.
			if(timeout == TimeoutPeriod)
			{
				default_button.PerformClick();
			}	
		}

        public static DialogResult Show(IWin32Window Owner, String Text, String Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, long Timeout)
		{
			RallatoMessageBox dlg = new RallatoMessageBox(Owner, Text, Title, Buttons, Icon, DefaultButton, Timeout);

			// Display the dialog
			return dlg.ShowRallatoDlg(Owner);
		}//__Show

		#region IReceiveFromVoice Members

		/// <summary>
		/// Voice handlers are matched by name to the command strings added in the Init methods and
		/// act exactly like a click on that button; returning true reports the command as handled.
		/// </summary>
		public bool Voice_OK(Command vri, String Context, String RecogTxt)
		{
			Button_ok_Click(this, null);
			return true;
		}//__Voice_OK

		public bool Voice_Cancel(Command vri, String Context, String RecogTxt)
		{
			Button_cancel_Click(this, null);
			return true;
		}//__Voice_Cancel

		public bool Voice_Abort(Command vri, String Context, String RecogTxt)
		{
			Button_abort_Click(this, null);
			return true;
		}//__Voice_Abort

		public bool Voice_Retry(Command vri, String Context, String RecogTxt)
		{
			Button_retry_Click(this, null);
			return true;
		}//__Voice_Retry

		public bool Voice_Ignore(Command vri, String Context, String RecogTxt)
		{
			Button_ignore_Click(this, null);
			return true;
		}//__Voice_Ignore

		public bool Voice_Yes(Command vri, String Context, String RecogTxt)
		{
			Button_yes_Click(this, null);
			return true;
		}//__Voice_Yes

		public bool Voice_No(Command vri, String Context, String RecogTxt)
		{
			Button_no_Click(this, null);
			return true;
		}//__Voice_No

		/// <summary>
		/// DoingForeground brings this window to the front through the provider; Faded registers
		/// the command list again.
		/// </summary>
		public void ReceiveCommand(String Context, long RetCode, String RecognizedText)
		{
			switch (RetCode)
			{
				case (long)VoiceResult.DoingForeground:
					if (_vp != null)
					{
						_vp.ActivateWindow(this.Handle);
					}
					break;
				case (long)VoiceResult.Faded:
					{
						if (_vp != null)
						{
							_vp.Voice.SendCommand("Message Box", this, "MessageBox", (long)VoiceRequest.NotifyForeground, _CmdLst);
						}
						break;
					}
			}
		}//__ReceiveCommand

		#endregion
	}//public class RallatoMessageBox
}//namespace Rallato.Controls
