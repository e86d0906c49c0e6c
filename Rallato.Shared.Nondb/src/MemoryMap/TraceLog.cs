/*
 * Sends Trace output to a file named log.csv in the executing assembly's folder, registering one
 * listener the first time the class is touched.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Rallato.Shared.Nondb.MemoryMap
{
	public sealed class TraceLog
	{
		static public CustomTextWriterTraceListener myWriter;
		static TraceLog()
		{
			// CodeBase is a file URI; cutting after the last '/' keeps the folder, and removing
			// the file scheme prefix leaves a local path.
			string file = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
			file = file.Substring(0, file.LastIndexOf("/") + 1);
			file += "log.csv";
			file = file.Replace(@"file:///","");
			myWriter = new CustomTextWriterTraceListener(file);
			Trace.Listeners.Add(myWriter);
		}
	}
}
