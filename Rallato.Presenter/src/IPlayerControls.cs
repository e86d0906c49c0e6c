/*
 * Defines the contract for a media player control: transport commands, position syncing through
 * TimerTick and JumpToPosition, and state properties for play, pause, volume and mute.
 */
namespace Rallato.Presenter
{
    /// <summary>
    /// Because the interface is internal, only types in this assembly can implement it.
    /// </summary>
    internal interface IPlayerControls
    {
        void URL(string url);
        void Play();
        void Pause();
        void Stop();
        void Next();
        void Previous();
        void FastForward();
        void FastReverse();
        void SlowForward();
        void SlowReverse();
        int TimerTick(int position);
        int JumpToPosition(int position);
        void SetPlayerActive(bool playeractive);

        /// <summary>
        /// These three properties are set-only, so callers can hand the objects in but cannot read
        /// them back through this interface.
        /// </summary>
        playerstatus the_playerstatus { set; }

        playerbuttons the_playerbuttons { set; }

        playertrackcontrols the_playertrackcontrols { set; }

        bool paused { get; set; }

        bool playing { get; set; }

        string PlayListFileType { get; }

        string url { get; set; }

        int volume { get; set; }

        bool mute { get; set; }
    }
}
