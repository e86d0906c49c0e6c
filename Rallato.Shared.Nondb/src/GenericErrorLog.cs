/*
 * While an instance lives, everything written through Console goes to a log file named after the
 * module in the exports folder. Logging happens only when the ShowErrorLog setting is on or the
 * caller passes alwaysLog. Dispose writes a footer with the elapsed time, restores the console
 * writer saved at construction and closes the file. It then turns the setting off again. Use the
 * instance in a using block so the console is restored even when the logged work throws.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Rallato.Shared.Nondb
{
	public class GenericErrorLog : IDisposable
	{
		private StreamWriter _stream;
		/// <summary>
		/// Taken when the object is built; Dispose subtracts it, so 90 seconds of work prints as
		/// 00:01:30 (plus any fractional seconds).
		/// </summary>
		private DateTime _start = DateTime.Now;
		private string _module = "";
		/// <summary>
		/// Captured by the field initializer before SetOut replaces it, so Dispose can hand the
		/// console back to whatever writer was active before.
		/// </summary>
		private TextWriter _previousOut = Console.Out;
		
		[Obsolete]
		public GenericErrorLog(string pathName, string moduleName)
		{
			if (RegFuncs.GetAppSettingsBool("General", "ShowErrorLog", false))
				{
				_module = moduleName;
			
				try
				{
					_stream = new StreamWriter(RegFuncs.GetExportsPath() + _module + ".log");
					Console.SetOut(_stream);
					Console.WriteLine("----------------------------------------");
					Console.WriteLine("--Log File for Pelnero" + moduleName + "--");
					Console.WriteLine(DateTime.Now.ToLongDateString());
					Console.WriteLine(DateTime.Now.ToShortTimeString());
					Console.WriteLine("----------------------------------------");
				}
				catch (Exception e)
				{
					MessageBox.Show(e.StackTrace, e.Message);
				}
			}
		}

		public GenericErrorLog(string moduleName) : this(moduleName, false)
		{
		}

		/// <summary>
		/// With <paramref name="alwaysLog"/> the log is written even when the ShowErrorLog setting is off.
		/// </summary>
		public GenericErrorLog(string moduleName, bool alwaysLog)
		{
			// alwaysLog short-circuits the setting read, so forced logs don't depend on the
			// setting.
			if (alwaysLog || RegFuncs.GetAppSettingsBool("General", "ShowErrorLog", false))
			{
				_module = moduleName;

				try
				{
					_stream = new StreamWriter(RegFuncs.GetExportsPath() + _module + ".log");
					// From here until Dispose, every Console.WriteLine in the process lands in
					// this file.
					Console.SetOut(_stream);
					Console.WriteLine("----------------------------------------");
					Console.WriteLine("-- Log File for Pelnero " + moduleName);
					Console.WriteLine("-- " + DateTime.Now.ToLongDateString());
					Console.WriteLine("-- " + DateTime.Now.ToShortTimeString());
					Console.WriteLine("----------------------------------------");
				}
				catch (Exception e)
				{
					// If the file can't be opened, _stream stays null and Dispose skips both the
					// footer and the setting reset.
					MessageBox.Show(e.StackTrace, e.Message);
				}
			}
		}


		public void Dispose()
		{
			TimeSpan elapsed = DateTime.Now.Subtract(_start);
			if(  _stream != null )
			{
				Console.WriteLine("----------------------------------------");
				Console.WriteLine("-- End of Log File for Pelnero" + _module);
				Console.WriteLine("-- Elapsed Time:  " + elapsed.ToString());
				Console.WriteLine("----------------------------------------");
				// The console is restored before the stream closes, so later Console writes never
				// target a closed writer.
				Console.SetOut(_previousOut);
				_stream.Close();
				_stream.Dispose();
				// Only reached when a log was actually opened; the next constructor without
				// alwaysLog will not log unless the setting is switched on again.
				RegFuncs.WriteAppSettings("General", "ShowErrorLog", false);
			}
		}
	}
}
