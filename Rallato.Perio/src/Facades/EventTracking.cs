/*
 * Publishes one named tracking event for the Perio module.
 */
using Pelnero.Tracing.EventTracking;
using Pelnero.Tracing.EventTracking.Pendo;
using Pelnero.Tracing.EventTracking.Pendo.Enums;
using Rallato.Common;
using Rallato.Perio.Common;

namespace Rallato.Perio.Facades
{
    public class EventTracking : IEventTracking
    {
        public void PublishPerioTrackingEvent(PendoTrackingEventEnum trackingEventEnum)
        {
            // A new factory and service are built on every call, so nothing is cached between
            // events.
            TrackingEventServiceFactory factory = new TrackingEventServiceFactory();
            ITrackingEventService trackingEventService = factory.CreatePendoTrackingEventService(EPelneroModule.Perio);
            // Only the event name is set before the event is built and published.
            TrackingEvent trackingEvent = trackingEventService.GetEventBuilder()
                .SetEventName(trackingEventEnum.GetDescription())
                .Build();

            trackingEventService.Publish(trackingEvent);
        }
    }
}
