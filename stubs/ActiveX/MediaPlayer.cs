// Stand-in for the Windows Media Player ActiveX control (AxWMPLib, WMPLib). No player exists here:
// the control shows the name of the media it is given; play, pause and stop change its play state
// and raise PlayStateChange as the player does, with no sound or picture; the media has no length.
using System;
using System.IO;
using ActiveXStandIns;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0, wmppsStopped = 1, wmppsPaused = 2, wmppsPlaying = 3, wmppsScanForward = 4,
        wmppsScanReverse = 5, wmppsBuffering = 6, wmppsWaiting = 7, wmppsMediaEnded = 8,
        wmppsTransitioning = 9, wmppsReady = 10, wmppsReconnecting = 11, wmppsLast = 12
    }

    public class IWMPMedia
    {
        internal IWMPMedia(string url) { name = Path.GetFileNameWithoutExtension(url ?? string.Empty); }

        public string name { get; private set; }
        /// <summary>
        /// Always 0 in this stub, whatever the media, where the real player gives the media's
        /// length in seconds.
        /// </summary>
        public double duration { get { return 0; } }
        public string durationString { get { return "00:00"; } }
    }

    public class IWMPPlaylist
    {
        public string name { get; internal set; }
    }

    public class IWMPSettings
    {
        public bool autoStart { get; set; } = true;
        public bool mute { get; set; }
        public double rate { get; set; } = 1.0;
        public int volume { get; set; } = 50;
    }

    public class IWMPControls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;

        internal IWMPControls(AxWMPLib.AxWindowsMediaPlayer player) { this.player = player; }

        /// <summary>
        /// Only setting it or stop changes the position here. In the real player it advances while
        /// media plays.
        /// </summary>
        public double currentPosition { get; set; }
        public string currentPositionString { get { return TimeSpan.FromSeconds(currentPosition).ToString(@"mm\:ss"); } }
        public IWMPMedia currentItem { get { return player.currentMedia; } }

        /// <summary>Stop, pause and play are available once there is media; the rest never are.</summary>
        public bool get_isAvailable(string bstrItem)
        {
            if (player.currentMedia == null) return false;
            return bstrItem == "play" || bstrItem == "pause" || bstrItem == "stop";
        }

        public void play() { if (player.currentMedia != null) player.SetPlayState(WMPPlayState.wmppsPlaying); }
        public void pause() { if (player.playState == WMPPlayState.wmppsPlaying) player.SetPlayState(WMPPlayState.wmppsPaused); }
        public void stop() { currentPosition = 0; if (player.currentMedia != null) player.SetPlayState(WMPPlayState.wmppsStopped); }
        /// <summary>
        /// next, previous, fastForward and fastReverse do nothing in this stub, where the real
        /// player moves through the playlist or scans through the media.
        /// </summary>
        public void next() { }
        public void previous() { }
        public void fastForward() { }
        public void fastReverse() { }
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent { public int newState; public _WMPOCXEvents_PlayStateChangeEvent(int newState) { this.newState = newState; } }
    public class _WMPOCXEvents_ModeChangeEvent { }
    public class _WMPOCXEvents_PlaylistChangeEvent { }
    public class _WMPOCXEvents_EndOfStreamEvent { }
    public class _WMPOCXEvents_DurationUnitChangeEvent { }
    public class _WMPOCXEvents_MediaErrorEvent { }
    public class _WMPOCXEvents_MarkerHitEvent { }
    public class _WMPOCXEvents_MediaChangeEvent { }
    public class _WMPOCXEvents_CurrentItemChangeEvent { }
    public class _WMPOCXEvents_PositionChangeEvent { }
    public class _WMPOCXEvents_ClickEvent { }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);
    public delegate void _WMPOCXEvents_ModeChangeEventHandler(object sender, _WMPOCXEvents_ModeChangeEvent e);
    public delegate void _WMPOCXEvents_PlaylistChangeEventHandler(object sender, _WMPOCXEvents_PlaylistChangeEvent e);
    public delegate void _WMPOCXEvents_EndOfStreamEventHandler(object sender, _WMPOCXEvents_EndOfStreamEvent e);
    public delegate void _WMPOCXEvents_DurationUnitChangeEventHandler(object sender, _WMPOCXEvents_DurationUnitChangeEvent e);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);
    public delegate void _WMPOCXEvents_MarkerHitEventHandler(object sender, _WMPOCXEvents_MarkerHitEvent e);
    public delegate void _WMPOCXEvents_MediaChangeEventHandler(object sender, _WMPOCXEvents_MediaChangeEvent e);
    public delegate void _WMPOCXEvents_CurrentItemChangeEventHandler(object sender, _WMPOCXEvents_CurrentItemChangeEvent e);
    public delegate void _WMPOCXEvents_PositionChangeEventHandler(object sender, _WMPOCXEvents_PositionChangeEvent e);
    public delegate void _WMPOCXEvents_ClickEventHandler(object sender, _WMPOCXEvents_ClickEvent e);

    public class AxWindowsMediaPlayer : AxHostControl
    {
        private string url = string.Empty;

        public AxWindowsMediaPlayer() : base("Media player (no player here)")
        {
            settings = new IWMPSettings();
            Ctlcontrols = new IWMPControls(this);
            currentPlaylist = new IWMPPlaylist();
        }

        /// <summary>
        /// Of these events, this stub raises only PlayStateChange, MediaChange and StatusChange.
        /// The real player raises the others as well.
        /// </summary>
        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_ModeChangeEventHandler ModeChange;
        public event _WMPOCXEvents_PlaylistChangeEventHandler PlaylistChange;
        public event _WMPOCXEvents_EndOfStreamEventHandler EndOfStream;
        public event _WMPOCXEvents_DurationUnitChangeEventHandler DurationUnitChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
        public event _WMPOCXEvents_MarkerHitEventHandler MarkerHit;
        public event _WMPOCXEvents_MediaChangeEventHandler MediaChange;
        public event _WMPOCXEvents_CurrentItemChangeEventHandler CurrentItemChange;
        public event _WMPOCXEvents_PositionChangeEventHandler PositionChange;
        public event _WMPOCXEvents_ClickEventHandler ClickEvent;
        public event EventHandler StatusChange;

        public IWMPSettings settings { get; private set; }
        public IWMPControls Ctlcontrols { get; private set; }
        public IWMPPlaylist currentPlaylist { get; private set; }
        public IWMPMedia currentMedia { get; private set; }
        public WMPPlayState playState { get; private set; }
        public string uiMode { get; set; } = "full";
        public bool stretchToFit { get; set; }
        public bool Ctlenabled { get; set; } = true;

        /// <summary>Opening media makes it current (Ready); with autoStart it starts playing.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? string.Empty;
                currentMedia = url.Length == 0 ? null : new IWMPMedia(url);
                currentPlaylist.name = currentMedia == null ? string.Empty : currentMedia.name;
                Caption = currentMedia == null ? "Media player (no player here)" : currentMedia.name + " (no player here)";
                Invalidate();
                if (MediaChange != null) MediaChange(this, new _WMPOCXEvents_MediaChangeEvent());
                SetPlayState(currentMedia == null ? WMPPlayState.wmppsUndefined : WMPPlayState.wmppsReady);
                if (currentMedia != null && settings.autoStart) Ctlcontrols.play();
            }
        }

        /// <summary>The player raises PlayStateChange only when the state changes.</summary>
        internal void SetPlayState(WMPPlayState state)
        {
            if (state == playState) return;
            playState = state;
            if (PlayStateChange != null) PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state));
            if (StatusChange != null) StatusChange(this, EventArgs.Empty);
        }
    }
}
