using System;
using System.Collections.Generic;

namespace Rallato.Common.Misc
{
    /// <summary>
    /// The outcome a task run logs; Warning and both errors count as failures.
    /// </summary>
    public enum ELogStatus : short
    {
        Unknown = 0,
        Success = 1,
        Warning = 2,
        Error = 3,
        UnExpectedErr = 4,
    }
}

namespace Rallato.Common.RecurringTasks
{
    /// <summary>
    /// Whether a range end is a fixed date or counted in units from a reference date.
    /// </summary>
    public enum EDateOption
    {
        AbsoluteDate = 0,
        RelativeDateRange = 1,
    }

    /// <summary>
    /// The unit a relative range end is counted in.
    /// </summary>
    public enum ERelativeDateOffset
    {
        Days = 0,
        Weeks = 1,
    }

    /// <summary>
    /// The date range of a scheduled report: each end either a fixed date or a number of units.
    /// </summary>
    public interface ISpecificDateOrRangeData
    {
        DateTime FromAbsoluteDate { get; set; }
        DateTime ToAbsoluteDate { get; set; }
        EDateOption FromDateOption { get; set; }
        EDateOption ToDateOption { get; set; }
        int FromUnitValue { get; set; }
        int ToUnitValue { get; set; }
        ERelativeDateOffset FromRelativeDateOffset { get; set; }
        ERelativeDateOffset ToRelativeDateOffset { get; set; }
    }

    public static class SpecificDateOrRangeDataExtensions
    {
        /// <summary>
        /// The range as of a date: a relative start lies the given units before that date, and a
        /// relative end the given units after the start.
        /// </summary>
        public static Tuple<DateTime, DateTime> CalculateDateRange(this ISpecificDateOrRangeData data, DateTime asOf)
        {
            DateTime from = data.FromDateOption == EDateOption.AbsoluteDate
                ? data.FromAbsoluteDate.Date
                : asOf.Date.AddDays(-Days(data.FromUnitValue, data.FromRelativeDateOffset));
            DateTime to = data.ToDateOption == EDateOption.AbsoluteDate
                ? data.ToAbsoluteDate.Date
                : from.AddDays(Days(data.ToUnitValue, data.ToRelativeDateOffset));
            return Tuple.Create(from, to);
        }

        private static int Days(int units, ERelativeDateOffset offset)
        {
            return offset == ERelativeDateOffset.Weeks ? units * 7 : units;
        }
    }
}

namespace Rallato.Common.Broker
{
    public enum EViewOperationType
    {
        Integration = 0,
        Update = 1,
    }

    public enum EOperationType
    {
        Add = 0,
        Update = 1,
        Remove = 2,
        Reload = 3,
        Modify = 4,
    }

    public enum EEntityType
    {
        Unknown = 0,
        GenericData = 1,
    }

    /// <summary>
    /// What a broker notification is about: the view, the operation and the kind of entity.
    /// </summary>
    public struct SubscriptionKey
    {
        public SubscriptionKey(EViewOperationType view, EOperationType operation, EEntityType entity)
        {
            View = view;
            Operation = operation;
            Entity = entity;
        }

        public EViewOperationType View { get; private set; }
        public EOperationType Operation { get; private set; }
        public EEntityType Entity { get; private set; }
    }

    /// <summary>
    /// Tells the subscribers of a key when the broker executes it.
    /// </summary>
    public abstract class BaseIntegrationBroker
    {
        private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SubscriptionKey, Action<SubscriptionKey, object>>> _subscribers =
            new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<SubscriptionKey, Action<SubscriptionKey, object>>>();

        public void Subscribe(SubscriptionKey key, Action<SubscriptionKey, object> handler)
        {
            lock (_subscribers)
                _subscribers.Add(new System.Collections.Generic.KeyValuePair<SubscriptionKey, Action<SubscriptionKey, object>>(key, handler));
        }

        /// <summary>
        /// Calls every handler subscribed to the key with the data.
        /// </summary>
        public void Execute(SubscriptionKey key, object data)
        {
            System.Collections.Generic.List<Action<SubscriptionKey, object>> handlers;
            lock (_subscribers)
                handlers = _subscribers.FindAll(s => s.Key.Equals(key)).ConvertAll(s => s.Value);
            foreach (var handler in handlers)
                handler(key, data);
        }
    }
}
