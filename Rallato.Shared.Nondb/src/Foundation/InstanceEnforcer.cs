using System;
using System.IO;
using System.Threading;
using Rallato.Common;
using Rallato.Shared.Nondb;

namespace Pelnero.SingleInstance
{
	public class NextInstanceStartedEventArgs : EventArgs
	{
		/// <summary>The command line of the instance that was started.</summary>
		public readonly string[] args;

		public NextInstanceStartedEventArgs(string[] args)
		{
			this.args = args;
		}
	}

	public delegate void NextInstanceStartedEventHandler(NextInstanceStartedEventArgs e);

	/// <summary>
	/// Keeps a module to the number of instances RallatoInstanceEnforcementFunctions allows. The
	/// first instance holds the module's mutex and watches a hand-over folder; a later launch
	/// leaves its command line there and ends, and the running instance raises
	/// NextInstanceStarted with it.
	/// </summary>
	public class InstanceEnforcer
	{
		private static readonly InstanceEnforcer s_enforcer = new InstanceEnforcer();

		private Mutex m_mutex;
		private FileSystemWatcher m_watcher;
		private string m_handOverDir;

		public static InstanceEnforcer Enforcer
		{
			get { return s_enforcer; }
		}

		public event NextInstanceStartedEventHandler NextInstanceStarted;

		/// <summary>
		/// Claims an instance slot of the module. False when the module already runs as often
		/// as it may: the command line has then been handed to the running instance.
		/// </summary>
		public bool Register(EPelneroModule module, string[] args)
		{
			int maxCount = RallatoInstanceEnforcementFunctions.GetMaxAllowedInstanceCount(module);
			if (maxCount == RallatoInstanceEnforcementFunctions.NO_RESTRICTION_COUNT)
				return true;

			string baseName = RallatoInstanceEnforcementFunctions.GenerateMutexBaseName(module);
			m_handOverDir = Path.Combine(Path.GetTempPath(), "RallatoMMF", baseName);
			Directory.CreateDirectory(m_handOverDir);

			for (int i = 1; i <= maxCount; i++)
			{
				bool createdNew;
				Mutex mutex = new Mutex(true, baseName + i.ToString(), out createdNew);
				if (createdNew)
				{
					m_mutex = mutex;
					Watch();
					return true;
				}
				mutex.Close();
			}

			// every slot is taken: hand the command line over
			string file = Path.Combine(m_handOverDir, Guid.NewGuid().ToString("N") + ".tmp");
			File.WriteAllLines(file, args ?? new string[0]);
			File.Move(file, Path.ChangeExtension(file, ".args"));
			return false;
		}

		private void Watch()
		{
			m_watcher = new FileSystemWatcher(m_handOverDir, "*.args");
			m_watcher.Created += (sender, e) => HandOver(e.FullPath);
			m_watcher.Renamed += (sender, e) => HandOver(e.FullPath);
			m_watcher.EnableRaisingEvents = true;
		}

		private void HandOver(string file)
		{
			if (!file.EndsWith(".args", StringComparison.OrdinalIgnoreCase) || !File.Exists(file))
				return;
			string[] args;
			try
			{
				args = File.ReadAllLines(file);
				File.Delete(file);
			}
			catch (IOException)
			{
				return;
			}
			NextInstanceStartedEventHandler handler = NextInstanceStarted;
			if (handler != null)
				handler(new NextInstanceStartedEventArgs(args));
		}
	}
}
