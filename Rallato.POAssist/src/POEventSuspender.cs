using System.Collections;

using Rallato.POAssist;


namespace Rallato.POAssist
{
	/// <summary>
	/// This class cache the events raised by the POAssist object. The expectation is that a POAssistObject
	/// will use this class to cache events while doing some thing big at a time when it doesn't wants other classes
	/// to answer the changed events. A big change in the value of properties of an item that typically raises 
	/// multiple InfoChanged  event at a given time.
	/// </summary>
	/// <remarks>
	/// This class caches the events raised by a POAssist object when it's being directed to do so.
	/// </remarks>
	internal class POEventSuspender
	{
		/// <summary>
		/// Nesting depth of SuspendEvents calls; events are held back while it is above zero and
		/// flushed when it returns to zero.
		/// </summary>
		int _suspendEventCount = 0;		// Reference Count for the number of time events are suspended. This takes care of nested supends of Events.
		IPOSuspendEnabled _actualPOAssistObject;
		/// <summary>
		/// Holds the merged reason of all events cached while suspended; Reserved means nothing is
		/// pending.
		/// </summary>
		POAEventArgs _eventInfo = new POAEventArgs( EInfoChangedReason.Reserved );
		ArrayList _modifiedItems = new ArrayList();
		
		
		internal POEventSuspender( IPOSuspendEnabled actualObject )
		{
			_actualPOAssistObject = actualObject;
		}

		
		internal void SuspendEvents()
		{
			// No upper guard; each call must be matched by one ResumeEvents before cached events
			// are released.
			_suspendEventCount += 1;
		}

		
		internal void ResumeEvents()
		{
			// Extra ResumeEvents calls never drive the count below zero.
			if ( _suspendEventCount > 0 )
				_suspendEventCount -= 1;
			
			// Fires only when the outermost resume is reached and something was cached; otherwise
			// the call is silent.
			if ( _suspendEventCount == 0 && _eventInfo.Reason != EInfoChangedReason.Reserved )
			{
				// Any cached reason without its own case is reported as a plain refresh.
				POAEventArgs e = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
				switch ( _eventInfo.Reason )
				{
					case EInfoChangedReason.Undefined:
						break;

					case EInfoChangedReason.ObjectRefreshed:
						break;

					case EInfoChangedReason.ObjectCleared:
						e = new POAEventArgs( EInfoChangedReason.ObjectCleared );
						break;

					case EInfoChangedReason.SpecificDataModified:
						e = new POAEventArgs( EInfoChangedReason.SpecificDataModified, _eventInfo.Specifics );
						e.ModifiedObjects = _modifiedItems.ToArray();
						break;

					case EInfoChangedReason.NewObjectSelected:
						e = new POAEventArgs( EInfoChangedReason.NewObjectSelected, _eventInfo.Specifics );
						e.ModifiedObjects = _modifiedItems.ToArray();
						break;

					default:
						_eventInfo = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
						break;
				}

				// Pending state is reset before the handler runs, so events raised from inside the
				// handler start a fresh cache.
				_modifiedItems.Clear();
				_eventInfo.Reason = EInfoChangedReason.Reserved;
				_eventInfo.Specifics = EPOAEventSpecifics.Reserved;
				_actualPOAssistObject.OnInfoChanged( e);
			}
		}


		/// <summary>
		/// Indicated if the events are supended or active.
		/// </summary>
		/// <value>True indicates that events have been suspended, false indicates that the events are active.</value>
		internal bool IsSupsended
		{
			get	{	return _suspendEventCount > 0; }			
		}


		internal void CacheEvent( POAEventArgs e)
		{
			if ( this.IsSupsended == true )
			{
				// The last non-data event wins, replacing whatever was cached before it.
				switch ( e.Reason )
				{
					case EInfoChangedReason.ObjectRefreshed:
					case EInfoChangedReason.ObjectCleared:
					case EInfoChangedReason.NewObjectSelected:
					default:
						_eventInfo.Reason = e.Reason;
						_eventInfo.Specifics = e.Specifics;
						_modifiedItems.Clear();
						if ( e.ModifiedObjects != null )
							foreach ( object o in e.ModifiedObjects )
								_modifiedItems.Add( o );
						break;

					case EInfoChangedReason.SpecificDataModified:
						// Data-modified events merge only when nothing else is pending or the
						// specifics match; the modified objects then accumulate.
						if ( _eventInfo.Reason == EInfoChangedReason.Reserved )
						{
							_eventInfo.Reason = e.Reason;
							_eventInfo.Specifics = e.Specifics;
							
							if ( e.ModifiedObjects != null )
								foreach ( object o in e.ModifiedObjects )
									_modifiedItems.Add( o );
						}
						else if ( _eventInfo.Reason == EInfoChangedReason.SpecificDataModified && e.Specifics == _eventInfo.Specifics )
						{
							if ( e.ModifiedObjects != null )
								foreach ( object o in e.ModifiedObjects )
									_modifiedItems.Add( o );
						}
						else
						{
							// Mixed kinds of data change collapse into one refresh with no
							// modified objects listed.
							_eventInfo.Reason = EInfoChangedReason.ObjectRefreshed;
							_eventInfo.Specifics = EPOAEventSpecifics.NoAdditionalInfo;
							_modifiedItems.Clear();
						}
						break;
				}
			}
			else
			{
				// Not suspended, so the event is passed straight through.
				_actualPOAssistObject.OnInfoChanged( e );
			}
		}
	}
}
