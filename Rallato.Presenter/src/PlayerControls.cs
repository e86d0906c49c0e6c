/*
 * Groups the host form's labels, Infragistics buttons, track bar and timer into three holders that
 * MPplayercontrol copies in and then updates as the player changes state. Every field starts null
 * until assigned.
 */
using System.Windows.Forms;

namespace Rallato.Presenter
{
	public class playerstatus
	{
		public Label presentation		= null;
		public Label currentmedia		= null;
		public Label position			= null;
		public Label duration			= null;
		public Label currentstatus		= null;	
	
		public	playerstatus()                                                           
		{
		}
	}

	public class playerbuttons
	{
		public Infragistics.Win.Misc.UltraButton playButton		= null;
		public Infragistics.Win.Misc.UltraButton stopButton		= null;
		public Infragistics.Win.Misc.UltraButton prevButton		= null;
		public Infragistics.Win.Misc.UltraButton nextButton		= null;
		public Infragistics.Win.Misc.UltraButton rewindButton	= null;
		public Infragistics.Win.Misc.UltraButton ffButton		= null;
		public Infragistics.Win.Misc.UltraButton pauseButton	= null;
		
		public	playerbuttons()                                                           
		{
		}
	}

	public class playertrackcontrols
	{
		public TrackBar	mediaposition	= null;
		/// <summary>
		/// With only System.Windows.Forms imported, this is the Windows Forms timer, which raises
		/// Tick on the UI thread.
		/// </summary>
		public Timer	timer			= null;
	
		public	playertrackcontrols()                                                           
		{
		}
	}
}
