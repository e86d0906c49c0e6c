/*
 * Wraps an embedded Windows Media Player ActiveX control in a Windows Forms user control, hides
 * the player's own interface, and drives it through transport, rate and seek methods that catch
 * COM errors and report them in a message box instead of rethrowing. The host hands over its
 * labels, buttons, track bar and timer through the write-only the_ setters, and the player's
 * events then rewrite those controls' text, enabled and visible states. The holders start with
 * null fields, so those setters must run before any player event fires. TimerTick and
 * JumpToPosition convert between the player's position in seconds and a 0–100 percentage for the
 * track bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Presenter
{
	/// <summary>
	/// Plain data holder whose string fields start null and whose Index starts at zero.
	/// </summary>
	public class pe_args
	{
		public string PatEdFolder	= null;
		public string URL			= null;
		public string Name			= null;
		public string Group			= null;
		public int Index;

		public	pe_args()                                                           
		{
		}
	}

	/// <summary>
	/// Plain data holder for mouse button, shift state and click coordinates, each defaulting to
	/// zero.
	/// </summary>
	public class mp_args
	{
		public int mouseButton = 0;
		public int shiftState= 0;
		public int clickX = 0;
		public int clickY = 0;

		public	mp_args()                                                           
		{
		}
	}

	/// <summary>
	/// The playing and paused flags are written both by the transport methods, through guarded
	/// setters, and by the play-state handler, which sets the fields directly.
	/// </summary>
	public class MPplayercontrol : System.Windows.Forms.UserControl, IPlayerControls
	{			
		#region Private Data

		/// <summary>
		/// Created empty in the constructor; its Label fields stay null until the_playerstatus
		/// copies the host's labels in, and the event handlers write to them.
		/// </summary>
		private playerstatus					m_playerstatus;
		private playerbuttons					m_playerbuttons;
		private playertrackcontrols				m_playertrackcontrols;
		private bool							m_playerplaying;
		private bool							m_playerpaused;
		/// <summary>
		/// Fixed at construction and only read back through PlayListFileType.
		/// </summary>
		private string							m_playerfiletype;

		#endregion Private Data
		
		private AxWMPLib.AxWindowsMediaPlayer WMediaPlayer;
		public event MPControlClicked ControlClickedEvent;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the volume setter and the player settings
		/// below dereference WMediaPlayer, which is null until it is created there.
		/// </summary>
		public MPplayercontrol()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Set member details.
			m_playerfiletype			 = "*.wpl";
			m_playerstatus				 = new playerstatus();
			m_playerbuttons				 = new playerbuttons();
			m_playertrackcontrols		 = new playertrackcontrols();
			// Goes through the volume property, so it writes straight into the player's settings.
			volume						 = 100;

			// With uiMode "none" the player shows no controls of its own, so only the host's
			// buttons drive it, and with autoStart off, setting a URL loads media without starting
			// playback until Play is called.
			WMediaPlayer.uiMode          = "none";
			WMediaPlayer.settings.autoStart = false;
			WMediaPlayer.stretchToFit	 = true;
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
			// WMediaPlayer was added to Controls, so the base dispose also disposes it.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MPplayercontrol));
			this.WMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
			((System.ComponentModel.ISupportInitialize)(this.WMediaPlayer)).BeginInit();
			this.SuspendLayout();
			// 
			// WMediaPlayer
			// 
			this.WMediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WMediaPlayer.Enabled = true;
			this.WMediaPlayer.Location = new System.Drawing.Point(0, 0);
			this.WMediaPlayer.Name = "WMediaPlayer";
			this.WMediaPlayer.Size = new System.Drawing.Size(336, 248);
			this.WMediaPlayer.TabIndex = 0;
			this.WMediaPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.WMediaPlayer_PlayStateChange);
			this.WMediaPlayer.ModeChange += new AxWMPLib._WMPOCXEvents_ModeChangeEventHandler(this.WMediaPlayer_ModeChange);
			this.WMediaPlayer.PlaylistChange += new AxWMPLib._WMPOCXEvents_PlaylistChangeEventHandler(this.WMediaPlayer_PlaylistChange);
			this.WMediaPlayer.EndOfStream += new AxWMPLib._WMPOCXEvents_EndOfStreamEventHandler(this.WMediaPlayer_EndOfStream);
			this.WMediaPlayer.DurationUnitChange += new AxWMPLib._WMPOCXEvents_DurationUnitChangeEventHandler(this.WMediaPlayer_DurationUnitChange);
			this.WMediaPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(this.WMediaPlayer_MediaError);
			this.WMediaPlayer.MarkerHit += new AxWMPLib._WMPOCXEvents_MarkerHitEventHandler(this.WMediaPlayer_MarkerHit);
			this.WMediaPlayer.MediaChange += new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(this.WMediaPlayer_MediaChange);
			this.WMediaPlayer.CurrentItemChange += new AxWMPLib._WMPOCXEvents_CurrentItemChangeEventHandler(this.WMediaPlayer_CurrentItemChange);
			this.WMediaPlayer.PositionChange += new AxWMPLib._WMPOCXEvents_PositionChangeEventHandler(this.WMediaPlayer_PositionChange);
			this.WMediaPlayer.ClickEvent += new AxWMPLib._WMPOCXEvents_ClickEventHandler(this.WMediaPlayer_ClickEvent);
			this.WMediaPlayer.StatusChange += new System.EventHandler(this.WMediaPlayer_StatusChange);
			// 
			// MPplayercontrol
			// 
			this.Controls.Add(this.WMediaPlayer);
			this.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.Name = "MPplayercontrol";
			this.Size = new System.Drawing.Size(336, 248);
			((System.ComponentModel.ISupportInitialize)(this.WMediaPlayer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Members

		/// <summary>
		/// A failed load only shows a message box, so callers get no signal that the URL was
		/// rejected.
		/// </summary>
		public void URL(string url)
		{
			try
			{
				WMediaPlayer.URL					= url;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void Play()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.play();
				// playing must be set before paused, because the paused setter stores its value
				// only while playing is true, and the playing setter forces false when the URL is
				// empty.
				this.playing						= true;
				this.paused							= false;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		/// <summary>
		/// Pauses the player.
		/// </summary>
		public void Pause()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.pause();
				// With playing cleared on this line, the paused setter below ignores its value, so
				// the paused flag is left to the wmppsPaused branch of the play-state handler.
				this.playing						= false;
				this.paused							= true;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		/// <summary>
		/// Stops the player.
		/// </summary>
		public void Stop()
		{
			try
			{
				// No flags are changed here; the wmppsStopped branch of the play-state handler
				// resets them and the track controls.
				WMediaPlayer.Ctlcontrols.stop();
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void Next()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.next();
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void Previous()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.previous();
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void FastForward()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.fastForward();
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void FastReverse()
		{
			try
			{
				// Checking availability first makes the call a silent no-op when the current media
				// cannot reverse.
				if(WMediaPlayer.Ctlcontrols.get_isAvailable("fastReverse"))
				{
					WMediaPlayer.Ctlcontrols.fastReverse();
				}
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void SlowForward()
		{
			try
			{
				// The rate is set once playback has started.
				WMediaPlayer.Ctlcontrols.play();
				// Rate 0.25 plays at a quarter of normal speed, and it is set after play so that
				// playback is already running.
				WMediaPlayer.settings.rate		= 0.25;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		public void SlowReverse()
		{
			try
			{
				WMediaPlayer.Ctlcontrols.play();
				// A negative rate plays backwards, here at a quarter of normal speed.
				WMediaPlayer.settings.rate		= -0.25;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
		}

		/// <summary>
		/// Returns the position as a percentage of the duration; when the duration is not positive
		/// or a COM error occurs, the caller's value comes back unchanged.
		/// </summary>
		public int TimerTick(int position)
		{
			try
			{
				// Both values are in milliseconds; curpos * 100 below is int arithmetic, so it
				// fits only while the position stays under 21,474,836 ms.
				int curpos			= Convert.ToInt32(WMediaPlayer.Ctlcontrols.currentPosition * 1000);
				int duration		= Convert.ToInt32(WMediaPlayer.currentMedia.duration * 1000);
				if (duration > 0)
				{
					// Integer division truncates, so 30,000 ms into a 120,000 ms item gives
					// 3,000,000 / 120,000 = 25.
					position		= Convert.ToInt32((curpos * 100) / duration);
				}	
				m_playerstatus.position.Text		= WMediaPlayer.Ctlcontrols.currentPositionString;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
			
			return(position);
		}

		/// <summary>
		/// Converts a 0–100 percentage into seconds and seeks there, returning the percentage
		/// applied, or 0 when the media reports no duration.
		/// </summary>
		public int JumpToPosition(int position)
		{	
			try
			{
				if (WMediaPlayer.currentMedia.duration != 0)
				{
					double posfloat				= Convert.ToDouble(position) / 100;
					int duration				= Convert.ToInt32(WMediaPlayer.currentMedia.duration * 1000);
					
					// For position 25 and a 120 s item, posfloat is 0.25, duration is 120,000 ms,
					// and the new position is 30,000 / 1000 = 30 seconds.
					double new_position			= (duration * posfloat) / 1000;			
					WMediaPlayer.Ctlcontrols.currentPosition		= new_position;
					// Moves the host's track bar to match, so the slider and the player agree
					// straight after the seek.
					m_playertrackcontrols.mediaposition.Value		= position;
				}
				else
				{
					position					= 0;
				}
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
			}
			return(position);
		}

		/// <summary>
		/// Sets whether the player can be controlled.
		/// </summary>
		/// <param name="playeractive">Whether the player should be controllable.</param>
		public void SetPlayerActive(bool playeractive)
		{
			// Hiding the player together with disabling its controls means an inactive player
			// neither shows video nor accepts input.
			WMediaPlayer.Ctlenabled			= playeractive;
			WMediaPlayer.Visible			= playeractive;
		}

		#endregion Members

		#region Events

		#endregion Events

		#region Getters/Setters
		
		/// <summary>
		/// Copies each reference into the existing holder rather than replacing it, so the event
		/// handlers keep writing to the host's labels.
		/// </summary>
		public playerstatus	the_playerstatus
		{
			set
			{
				m_playerstatus.currentmedia		= value.currentmedia;
				m_playerstatus.currentstatus	= value.currentstatus;
				m_playerstatus.duration			= value.duration;
				m_playerstatus.position			= value.position;
				m_playerstatus.presentation		= value.presentation;
			}
		}

		public playerbuttons the_playerbuttons
		{
			set
			{
				m_playerbuttons.playButton		= value.playButton;
				m_playerbuttons.stopButton		= value.stopButton;
				m_playerbuttons.prevButton		= value.prevButton;
				m_playerbuttons.nextButton		= value.nextButton;
				m_playerbuttons.rewindButton	= value.rewindButton;
				m_playerbuttons.ffButton		= value.ffButton;
				m_playerbuttons.pauseButton		= value.pauseButton;
			}
		}

		public playertrackcontrols the_playertrackcontrols
		{
			set
			{
				m_playertrackcontrols.mediaposition		= value.mediaposition;
				m_playertrackcontrols.timer				= value.timer;
			}
		}	
		
		public bool paused
		{
			get
			{
				return(m_playerpaused);
			}

			// Writes are ignored while playing is false, so paused can only become true during
			// playback.
			set
			{
				if(this.playing == true)
				{
					m_playerpaused				= value;
				}
			}
		}

		public bool playing
		{
			get
			{
				return(m_playerplaying);
			}

			set
			{
				// With an empty URL nothing is loaded, so playing is forced to false whatever
				// value is assigned.
				if (WMediaPlayer.URL != "")
				{
					m_playerplaying				= value;
				}
				else
				{
					m_playerplaying				= false;
				}
			}
		}

		public string PlayListFileType
		{
			get
			{
				return(m_playerfiletype);
			}
		}

        public string url
        {
            get
            {
                return WMediaPlayer.URL;
            }
            // Unlike URL(), this assignment has no COMException handling, so errors reach the
            // caller.
            set
            {
                WMediaPlayer.URL = value;
            }
        }

		public int volume
		{
			get
			{
				return(WMediaPlayer.settings.volume);
			}

			set
			{
				WMediaPlayer.settings.volume	= value;
			}
		}

		public bool mute
		{
			get
			{
				return(WMediaPlayer.settings.mute);
			}

			set
			{
				WMediaPlayer.settings.mute		= value;
			}
		}
		#endregion Getters/Setters

		#region Event Handlers

		#region Media Player

		private void WMediaPlayer_ClickEvent(object sender, AxWMPLib._WMPOCXEvents_ClickEvent e)
		{
		}

		private void WMediaPlayer_CurrentItemChange(object sender, AxWMPLib._WMPOCXEvents_CurrentItemChangeEvent e)
		{
			// Shows the name of the item that has just become current, which matters when a
			// playlist moves from item to item.
			m_playerstatus.currentmedia.Text = WMediaPlayer.Ctlcontrols.currentItem.name;
		}

		private void WMediaPlayer_DurationUnitChange(object sender, AxWMPLib._WMPOCXEvents_DurationUnitChangeEvent e)
		{
			m_playerstatus.duration.Text = WMediaPlayer.Ctlcontrols.currentItem.durationString;
		}

		private void WMediaPlayer_EndOfStream(object sender, AxWMPLib._WMPOCXEvents_EndOfStreamEvent e)
		{
		}

		private void WMediaPlayer_MarkerHit(object sender, AxWMPLib._WMPOCXEvents_MarkerHitEvent e)
		{
		}

		private void WMediaPlayer_MediaChange(object sender, AxWMPLib._WMPOCXEvents_MediaChangeEvent e)
		{
		}

		private void WMediaPlayer_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
		{
		}

		private void WMediaPlayer_ModeChange(object sender, AxWMPLib._WMPOCXEvents_ModeChangeEvent e)
		{
		}

		private void WMediaPlayer_PlaylistChange(object sender, AxWMPLib._WMPOCXEvents_PlaylistChangeEvent e)
		{
			// Shows the current playlist's name as the presentation title.
			m_playerstatus.presentation.Text = WMediaPlayer.currentPlaylist.name;
		}

		private void WMediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
		{
			bool fast_forward_available;
			bool fast_reverse_available;
			bool stop_available;
			double duration;
			bool position_available;
			
			// All availability flags and the duration are read before the switch; on a COM error
			// the handler returns and the buttons keep their previous state.
			try
			{
				stop_available						= WMediaPlayer.Ctlcontrols.get_isAvailable("stop");
				fast_forward_available				= WMediaPlayer.Ctlcontrols.get_isAvailable("fastForward");
				fast_reverse_available				= WMediaPlayer.Ctlcontrols.get_isAvailable("fastReverse");
				position_available					= WMediaPlayer.Ctlcontrols.get_isAvailable("currentPosition");
				duration							= WMediaPlayer.currentMedia.duration;
			
				m_playerstatus.duration.Text					= WMediaPlayer.currentMedia.durationString;
			}
			catch(System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(string.Format("There was an error in the player.\n\n\tHRESULT = {0}\n\n{1}", 
					ex.ErrorCode.ToString(),ex.Message),"COM Exception");
				return;
			}

			// Switches on the player's current playState rather than on the event's argument.
			switch(WMediaPlayer.playState)
			{
				case WMPLib.WMPPlayState.wmppsUndefined:
					break;

				case WMPLib.WMPPlayState.wmppsBuffering:
					m_playerstatus.currentstatus.Text = "Buffering...";
					break;

				case WMPLib.WMPPlayState.wmppsLast:
					m_playerstatus.currentstatus.Text = "";
					break;

				case WMPLib.WMPPlayState.wmppsMediaEnded:
					// The fields are set directly, bypassing the guarded setters, so paused is
					// true even though playing is false.
					m_playerpaused					= true;
					m_playerplaying					= false;
					m_playerstatus.currentstatus.Text			= "Media ended";
					m_playerbuttons.playButton.Visible			= true;
					break;
				
				case WMPLib.WMPPlayState.wmppsPaused:
					m_playerpaused					= true;
					m_playerstatus.currentstatus.Text			= "Player Paused";
					m_playerbuttons.ffButton.Enabled			= fast_forward_available;
					m_playerbuttons.rewindButton.Enabled		= fast_reverse_available;
					m_playerbuttons.playButton.Visible			= true;
					m_playerbuttons.stopButton.Enabled			= stop_available;
					m_playertrackcontrols.mediaposition.Enabled	= position_available;
					// Stopping the timer freezes the track bar at the paused position.
					m_playertrackcontrols.timer.Stop();
					break;

				case WMPLib.WMPPlayState.wmppsPlaying:
					m_playerpaused					= false;
					m_playerplaying					= true;
					m_playerstatus.currentstatus.Text			= "Playing";
					m_playerbuttons.ffButton.Enabled			= fast_forward_available;
					m_playerbuttons.rewindButton.Enabled		= fast_reverse_available;
					m_playerbuttons.stopButton.Enabled			= stop_available;
					m_playerbuttons.playButton.Visible			= false;
					m_playertrackcontrols.mediaposition.Enabled	= position_available;
					// The timer starts only for media with a positive duration, since TimerTick
					// cannot compute a percentage for zero.
					if (duration > 0)
					{
						m_playertrackcontrols.timer.Start();
					}
					break;

				// Ready means media is loaded but not started, so the position display, slider and
				// stop button are reset.
				case WMPLib.WMPPlayState.wmppsReady:
					m_playerpaused					= false;
					m_playerplaying					= false;
					m_playerstatus.currentstatus.Text			= "Ready";
					m_playerbuttons.stopButton.Enabled			= false;
					m_playerstatus.position.Text				= "00:00";
					m_playertrackcontrols.mediaposition.Enabled	= false;
					m_playertrackcontrols.mediaposition.Value	= 0;
					m_playertrackcontrols.timer.Stop();
					break;

				case WMPLib.WMPPlayState.wmppsReconnecting:
					m_playerstatus.currentstatus.Text = "Reconnecting...";
					break;

				case WMPLib.WMPPlayState.wmppsScanForward:
					m_playerstatus.currentstatus.Text			= "Scanning forward...";
					m_playerbuttons.stopButton.Enabled			= stop_available;
					m_playertrackcontrols.mediaposition.Enabled	= position_available;
					if (duration > 0)
					{
						m_playertrackcontrols.timer.Start();
					}
					break;

				case WMPLib.WMPPlayState.wmppsScanReverse:
					m_playerstatus.currentstatus.Text			= "Scanning backwards...";
					m_playerbuttons.stopButton.Enabled			= stop_available;
					m_playertrackcontrols.mediaposition.Enabled	= position_available;
					if (duration > 0)
					{
						m_playertrackcontrols.timer.Start();
					}
					break;

				// Stopping returns the position to the start, so the label and slider go back to
				// zero and the timer stops.
				case WMPLib.WMPPlayState.wmppsStopped:
					m_playerpaused					= false;
					m_playerplaying					= false;
					m_playerstatus.currentstatus.Text			= "Player Stopped";
					m_playerbuttons.ffButton.Enabled			= fast_forward_available;
					m_playerbuttons.rewindButton.Enabled		= fast_reverse_available;
					m_playerbuttons.playButton.Visible			= true;
					m_playerbuttons.stopButton.Enabled			= stop_available;
					m_playerstatus.position.Text				= "00:00";
					m_playertrackcontrols.mediaposition.Enabled	= position_available;
					m_playertrackcontrols.mediaposition.Value	= 0;
					m_playertrackcontrols.timer.Stop();
					break;
				
				case WMPLib.WMPPlayState.wmppsTransitioning:
					m_playerstatus.currentstatus.Text = "Transitioning...";
					break;
				
				case WMPLib.WMPPlayState.wmppsWaiting:
					m_playerstatus.currentstatus.Text = "Waiting...";
					break;
			}
		}

		private void WMediaPlayer_PositionChange(object sender, AxWMPLib._WMPOCXEvents_PositionChangeEvent e)
		{
			// Keeps the position label in step with seeks, including those made by JumpToPosition.
			m_playerstatus.position.Text = WMediaPlayer.Ctlcontrols.currentPositionString;
		}

		private void WMediaPlayer_StatusChange(object sender, EventArgs e)
		{
		}
		#endregion Media Player
		
		#endregion Event Handlers
	}
}
