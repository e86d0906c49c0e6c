using System;
using System.Diagnostics;

namespace Rallato.Common.Tracker
{
    /// <summary>
    /// Usage tracking of a module session: events are written to the trace, tagged with the
    /// application and serial number the session was started with; nothing is sent anywhere.
    /// </summary>
    public static class Tracker
    {
        private static string _application;
        private static string _serialNumber;

        public static void Start(string application, string serialNumber)
        {
            _application = application;
            _serialNumber = serialNumber;
            TrackEvent("Start", null);
        }

        public static void TrackEvent(string eventName, string data)
        {
            Trace.WriteLine(string.Format("{0:u} track [{1} {2}] {3} {4}", DateTime.Now, _application ?? "-", _serialNumber ?? "-",
                eventName, data ?? string.Empty).TrimEnd());
        }

        public static void StopTracking()
        {
            TrackEvent("Stop", null);
            _application = null;
            _serialNumber = null;
        }
    }
}
