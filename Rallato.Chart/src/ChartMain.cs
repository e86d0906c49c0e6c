/*
 * Starts Chart inside a dummy session after a Chart permission check. It reads a patient ID from
 * the command line, builds the main form with or without a splash screen, preselects that patient
 * and runs the message loop.
 */
using System;
using System.Windows.Forms;
using Rallato.Shared.Nondb;
namespace Rallato.Chart
{
	/// <summary>
	/// This is the main Chart program.
	/// </summary>
	public class ChartMain
	{
		[STAThread]
		private static void Main(string[] args)
		{
			using(Rallato.Shared.Legacy.OpenDummySession odc = new Rallato.Shared.Legacy.OpenDummySession())
			{
				// Without a viable session or the Chart right, the program ends silently.
				if(odc.IsViable && Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.Chart, 1))
				{
					try
					{
						int iIDTrack = ProcessCommandLine(args);		
						ChartForm frmMain;		
						if(RegFuncs.GetAppSettingsBool("Chart", "ShowSplash", true))
							frmMain = (ChartForm)Rallato.Splash.SplashForm.LaunchForm(Rallato.Splash.SplashForm.ESplashFormFlavor.Fast, typeof(ChartForm), iIDTrack);
						else
							frmMain = new ChartForm();
						if(frmMain != null)
						{
							if(iIDTrack != 0)
								frmMain.SetStartupPatient(iIDTrack);
							Application.Run(frmMain);
						}
					}
					catch(Exception e)
					{
						MessageBox.Show(e.StackTrace, e.Message);
					}
				}
			}
		}

		private static int ProcessCommandLine(string[] args)
		{
			int iIDTrack = 0;
			int x = args.Length;
			// Scans from the last argument backward, so the last /ID found wins.
			while(x-- > 0)
			{
				string strShort = args[x].Trim();
				if(String.Compare("/ID", 0, strShort, 0, 3, true) == 0)
				{
					try
					{
						// Accepts both "/ID 42" (value in the next argument) and "/ID42"; either
						// gives 42.
						if(strShort.Length == 3 && (x + 1) <= args.Length)
							iIDTrack = Convert.ToInt32(args[x+1]);
						else
							iIDTrack = Convert.ToInt32(strShort.Substring(3));
					}
					catch
					{
						// On a parse failure the ID stays 0, which means no startup patient.
						Console.WriteLine("Unable to parse command line");
					}
					break;
				}			
			}
			return iIDTrack;
		}

	}
}
