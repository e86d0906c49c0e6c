using Infragistics.Win.UltraWinToolbars;
using Pelnero.Tracing.EventTracking;
using Pelnero.Tracing.EventTracking.Pendo;
using Rallato.Common;

namespace Pelnero.Common.Helpers
{
    /// <summary>Reports the use of a toolbar's tools as usage events (one per tool click, named by the tool key).</summary>
    public static class ToolStripPendoHelper
    {
        private static readonly ITrackingEventService TrackingService = new TrackingEventServiceFactory().CreatePendoTrackingEventService(EPelneroModule.Undefined);

        public static void InitToolbarManager(UltraToolbarsManager toolbarsManager)
        {
            if (toolbarsManager == null)
                return;
            toolbarsManager.ToolClick += (sender, e) =>
                TrackingService.Publish(TrackingService.GetEventBuilder().SetEventName("Tool " + e.Tool.Key).Build());
        }
    }
}
