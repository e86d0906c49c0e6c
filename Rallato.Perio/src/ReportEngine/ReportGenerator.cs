using System;
using System.Reflection;
using System.Windows.Forms;

namespace Rallato.ReportEngine
{
	/// <summary>
	/// A report the generator can run: its Name is the name callers ask for ("PerioExamReports",
	/// "ExamComparison", "PerioLetters").
	/// </summary>
	public interface IReportRunner
	{
		string Name { get; }
		void Run(string options, object data);
	}

	/// <summary>
	/// Runs a report by name: the first class with a default constructor that implements
	/// IReportRunner under that name, in the assemblies loaded in the program. A report that is
	/// not installed is reported to the user and nothing is printed.
	/// </summary>
	public class ReportGenerator
	{
		public void RunReport(string reportName, string options, object data)
		{
			IReportRunner runner = FindReport(reportName);
			if (runner == null)
			{
				MessageBox.Show("The report \"" + reportName + "\" is not installed.", "Perio",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			runner.Run(options, data);
		}

		public static IReportRunner FindReport(string reportName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type type in types)
				{
					if (type == null || type.IsAbstract || !typeof(IReportRunner).IsAssignableFrom(type)
						|| type.GetConstructor(Type.EmptyTypes) == null)
					{
						continue;
					}
					IReportRunner runner = (IReportRunner)Activator.CreateInstance(type);
					if (string.Equals(runner.Name, reportName, StringComparison.Ordinal))
					{
						return runner;
					}
				}
			}
			return null;
		}
	}
}
