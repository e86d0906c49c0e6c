using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Rallato.Common;

namespace Pelnero.Tracing
{
	/// <summary>
	/// Start-up and timing trace of a program: InitializeTracing opens the trace file,
	/// StartTimer/StopTimer write how long a named step took, Close ends the file.
	/// </summary>
	public static class RallatoTracer
	{
		private static readonly object s_sync = new object();
		private static readonly Dictionary<string, Stopwatch> s_timers = new Dictionary<string, Stopwatch>();
		private static readonly Stack<string> s_started = new Stack<string>();
		private static TextWriter s_writer;

		public static void InitializeTracing(string traceFile)
		{
			lock (s_sync)
			{
				Close();
				try
				{
					s_writer = TextWriter.Synchronized(new StreamWriter(traceFile, true) { AutoFlush = true });
				}
				catch (Exception ex)
				{
					Trace.WriteLine("Tracing not started (" + traceFile + "): " + ex.Message);
				}
			}
		}

		public static void StartTimer(string name)
		{
			lock (s_sync)
			{
				s_timers[name] = Stopwatch.StartNew();
				s_started.Push(name);
				Write("start " + name);
			}
		}

		/// <summary>Stops the last timer started and writes its time under this label.</summary>
		public static void StopTimer(string label)
		{
			lock (s_sync)
			{
				if (s_started.Count == 0)
				{
					Write(label);
					return;
				}
				string name = s_started.Pop();
				Stopwatch watch = s_timers[name];
				s_timers.Remove(name);
				watch.Stop();
				Write(String.Format("{0}: {1} ms", label, watch.ElapsedMilliseconds));
			}
		}

		public static void Close()
		{
			lock (s_sync)
			{
				if (s_writer != null)
				{
					s_writer.Close();
					s_writer = null;
				}
			}
		}

		internal static void Write(string text)
		{
			string line = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, text);
			lock (s_sync)
			{
				if (s_writer != null)
					s_writer.WriteLine(line);
				else
					Trace.WriteLine(line);
			}
		}
	}
}

namespace Pelnero.Tracing.EventTracking
{
	/// <summary>One usage event: its name and the module it happened in.</summary>
	public class TrackingEvent
	{
		public string EventName { get; internal set; }
		public EPelneroModule Module { get; internal set; }
		public DateTime Time { get; internal set; }
	}

	public class TrackingEventBuilder
	{
		private readonly TrackingEvent m_event;

		internal TrackingEventBuilder(EPelneroModule module)
		{
			m_event = new TrackingEvent { Module = module };
		}

		public TrackingEventBuilder SetEventName(string name)
		{
			m_event.EventName = name;
			return this;
		}

		public TrackingEvent Build()
		{
			m_event.Time = DateTime.Now;
			return m_event;
		}
	}

	public interface ITrackingEventService
	{
		TrackingEventBuilder GetEventBuilder();
		void Publish(TrackingEvent trackingEvent);
	}

	public interface ITrackingEventServiceFactory
	{
		ITrackingEventService CreatePendoTrackingEventService(EPelneroModule module);
	}
}

namespace Pelnero.Tracing.EventTracking.Pendo
{
	using Pelnero.Tracing.EventTracking;

	/// <summary>
	/// Makes the usage-event services. Events are kept on this machine: each one is written to
	/// the trace (RallatoTracer) and nothing is sent anywhere.
	/// </summary>
	public class TrackingEventServiceFactory : ITrackingEventServiceFactory
	{
		public ITrackingEventService CreatePendoTrackingEventService(EPelneroModule module)
		{
			return new LocalTrackingEventService(module);
		}

		private sealed class LocalTrackingEventService : ITrackingEventService
		{
			private readonly EPelneroModule m_module;

			public LocalTrackingEventService(EPelneroModule module) { m_module = module; }

			public TrackingEventBuilder GetEventBuilder() { return new TrackingEventBuilder(m_module); }

			public void Publish(TrackingEvent trackingEvent)
			{
				RallatoTracer.Write(String.Format("event {0} in {1}", trackingEvent.EventName, trackingEvent.Module));
			}
		}
	}
}

namespace Pelnero.Tracing.EventTracking.Pendo.Enums
{
	/// <summary>The usage events of Perio; the description is the event name.</summary>
	public enum PendoTrackingEventEnum
	{
		[Description("Perio Chart Opened")] PERIO_CHART_OPENED,
		[Description("Perio Ham Probe")] Perio_Ham_Probe,
		[Description("Perio Graphic Results")] Perio_Graphic_Results,
		[Description("Perio Previous Exam Open Clear All Bleeding Yes Control Clicked")] PerioPreviousExamOpenClearAllBleedingYesControlClicked,
		[Description("Perio Previous Exam Open Clear All Bleeding No Control Clicked")] PerioPreviousExamOpenClearAllBleedingNoControlClicked
	}

	public static class EnumDescriptionExtensions
	{
		/// <summary>The [Description] of an enum value, or its name.</summary>
		public static string GetDescription(this Enum value)
		{
			var field = value.GetType().GetField(value.ToString());
			var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
		}
	}
}
