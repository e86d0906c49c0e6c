using System;
using System.Diagnostics;
using System.IO;
using Rallato.Shared.Nondb;

namespace Brivino.Logging
{
	/// <summary>A logger of one class: lines go to the process log file (see Logging).</summary>
	public interface ILog
	{
		void Info(string message);
		void Error(string message);
		void Error(string message, Exception exception);
	}

	/// <summary>
	/// Makes the loggers. Every line goes to the log file set by Pelnero.Common.Main.IocContainer
	/// (by default Rallato.log in the ExePath folder), stamped with time, level and class.
	/// </summary>
	public static class Logging
	{
		private static readonly object s_sync = new object();
		private static string s_logFile;

		public static ILog MakeLogger(Type type)
		{
			return new FileLog(type.FullName);
		}

		public static ILog MakeLogger<T>()
		{
			return MakeLogger(typeof(T));
		}

		/// <summary>The file the lines go to.</summary>
		public static string LogFile
		{
			get
			{
				lock (s_sync)
				{
					if (s_logFile == null)
						s_logFile = RegFuncs.GetPelneroExePath() + "Rallato.log";
					return s_logFile;
				}
			}
			set { lock (s_sync) { s_logFile = value; } }
		}

		internal static void Write(string level, string source, string message, Exception exception)
		{
			string line = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} - {3}{4}", DateTime.Now, level, source, message,
				exception == null ? "" : Environment.NewLine + exception);
			lock (s_sync)
			{
				try
				{
					File.AppendAllText(LogFile, line + Environment.NewLine);
				}
				catch (Exception ex)
				{
					// the log must never break its caller; the line still reaches the debugger
					Trace.WriteLine(line + " (log file not written: " + ex.Message + ")");
				}
			}
		}

		private sealed class FileLog : ILog
		{
			private readonly string m_source;

			public FileLog(string source) { m_source = source; }

			public void Info(string message) { Write("INFO", m_source, message, null); }
			public void Error(string message) { Write("ERROR", m_source, message, null); }
			public void Error(string message, Exception exception) { Write("ERROR", m_source, message, exception); }
		}
	}
}

namespace Pelnero.Common.Main
{
	/// <summary>Start-up wiring of a program.</summary>
	public static class IocContainer
	{
		/// <summary>Sends the Brivino.Logging lines to the program's log file in the ExePath folder.</summary>
		public static void InitializeLogging()
		{
			string program = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
			if (String.Equals(program, "mono", StringComparison.OrdinalIgnoreCase) || String.IsNullOrEmpty(program))
				program = "Rallato";
			Brivino.Logging.Logging.LogFile = RegFuncs.GetPelneroExePath() + program + ".errors.log";
		}
	}
}
